using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.Resources;
using System.Diagnostics;
using Reviewer.Common.Activation;
using Reviewer.Common.Diagnostics;

namespace Reviewer.Configuration.User
{
    [Serializable]
    public abstract class ConfigurationBase
    {
        public abstract string GetConfigPath();

        public void Save()
        {
            try
            {
                string path = GetConfigPath();

                System.Xml.XmlWriterSettings settings
                    = new System.Xml.XmlWriterSettings();
                settings.NewLineChars = Environment.NewLine;
                settings.Indent = true;

                // Checked before the file is opened, so an existing file is left alone when saving
                // is turned off.
                if (!ActivationManager.Activation.DynamicConfiguration()) 
                    return;

                // The file is truncated before writing, so an exception during serialization
                // leaves it partly written.
                using (FileStream fs = File.Open(path,
					FileMode.Create,
					FileAccess.Write,
					FileShare.None))
                {
                    using (XmlWriter xw = XmlWriter.Create(fs, settings))
                    {
						XmlSerializer xs = new XmlSerializer(this.GetType());

                        // Serializes straight to the stream, not through the XmlWriter, so the
                        // indent settings are not used.
                        xs.Serialize(fs, this);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Unable to save {0} configuration.  Reason: {1}", this.GetType().Name, ex.Message);
            }
        }
    }
}
