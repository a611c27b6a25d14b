using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.Activation;

namespace Reviewer.Configuration.User
{
    [Serializable]
    public class AttributesContentConfiguration
    {
        #region Constants

        public const string AttributesConfigurationFileName = "Reviewer.Attributes.config";

        #endregion

        public bool AllCBsChecked { get; set; }
        public bool PatientNameChecked { get; set; }
        public bool PatientIdChecked { get; set; }
        public bool PatientDOBChecked { get; set; }
        public bool PatientSexChecked { get; set; }
        public bool StudyDateChecked { get; set; }
        public bool StudyDescChecked { get; set; }
        public bool AccNumChecked { get; set; }
        public bool ApplyToAllChecked { get; set; }
        public bool SaveOriginalChecked { get; set; }
        public bool UserLocationSettingsChecked { get; set; }

        public AttributesContentConfiguration()
        {
            // Apply-to-all starts on; every other checkbox starts off.
            this.ApplyToAllChecked = true;
        }

        #region Serialization Methods
        private static AttributesContentConfiguration DeSerialize(string path)
        {
            AttributesContentConfiguration returnVal = null;

            System.Xml.XmlReaderSettings settings
				= new System.Xml.XmlReaderSettings();
            // Fragment conformance lets the reader accept the file without requiring a full
            // document prolog.
            settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = false;

            using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (XmlReader xr = XmlReader.Create(fs, settings))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AttributesContentConfiguration));
                    returnVal = xs.Deserialize(xr) as AttributesContentConfiguration;

                }
            }

            return returnVal;
        }
        #endregion

        /// <summary>
        /// Tries the user file first, then the shipped default, then built-in defaults, so it never
        /// returns null.
        /// </summary>
        public static AttributesContentConfiguration Load()
        {
            AttributesContentConfiguration returnVal = null;
            Debug.WriteLine("Loading Attributes Configuration...");

            string path = ConfigPath();
            string defaultPath = Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(), AttributesConfigurationFileName);

            // A broken user file is logged and skipped, so the default file is tried next.
            try
            {
                if (File.Exists(path))
                {
                    Debug.WriteLine("Loading user attribute configuration");
                    ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Loading user attribute configuration");
                    returnVal = DeSerialize(path);
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Failed to load user attributes content configuration: {0}.  Reason: {1}", path, ex.Message);
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, ex);
            }

            try
            {
                if (returnVal == null && File.Exists(defaultPath))
                {
                    Debug.WriteLine("Loading default attribute configuration");
                    ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Loading default attribute configuration");
                    returnVal = DeSerialize(defaultPath);
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Failed to load default attributes content configuration: {0}.  Reason: {1}", defaultPath, ex.Message);
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, ex);
            }

            if (returnVal == null)
            {
                Debug.WriteLine("Creating new attributes configuration");
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Creating new attributes configuration");
                returnVal = new AttributesContentConfiguration();               
            }

            return returnVal;
        }

        private static string ConfigPath()
        {
            return Path.Combine(UserConfiguration.UserConfigurationDirectory
                 , AttributesConfigurationFileName);
        }

        /// <summary>
        /// Nothing is written when DynamicConfiguration reports false; errors are logged and not
        /// passed on.
        /// </summary>
        public void Save()
        {
            string path = ConfigPath();

            try
            {
                if (!ActivationManager.Activation.DynamicConfiguration())
                    return;

                using (FileStream fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AttributesContentConfiguration));
                    xs.Serialize(fs, this);
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Unable to save application configuration.  Reason: {0}", ex.Message);
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, ex);
            }
        }
    }
}
