using System;
using System.IO;
using System.Xml.Serialization;
using Reviewer.Common.Diagnostics;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// Branding: the program name (which also names the per-user settings folder), the About
    /// text lines and copyright, and the About and splash image files (relative to the program
    /// folder). Kept in its own file beside the application configuration.
    /// </summary>
    [Serializable]
    public class OemConfiguration
    {
        private const string OemConfigurationFileName = "Reviewer.Oem.config";

        private string _programName;
        private string _oemLine1;
        private string _oemLine2;
        private string _oemLine3;
        private string _oemLine4;
        private string _oemCopyright;
        private string _aboutImage;
        private string _splashImage;

        public string ProgramName
        {
            get { return _programName; }
            set { _programName = value; }
        }

        public string OemLine1
        {
            get { return _oemLine1; }
            set { _oemLine1 = value; }
        }

        public string OemLine2
        {
            get { return _oemLine2; }
            set { _oemLine2 = value; }
        }

        public string OemLine3
        {
            get { return _oemLine3; }
            set { _oemLine3 = value; }
        }

        public string OemLine4
        {
            get { return _oemLine4; }
            set { _oemLine4 = value; }
        }

        public string OemCopyright
        {
            get { return _oemCopyright; }
            set { _oemCopyright = value; }
        }

        public string AboutImage
        {
            get { return _aboutImage; }
            set { _aboutImage = value; }
        }

        public string SplashImage
        {
            get { return _splashImage; }
            set { _splashImage = value; }
        }

        public OemConfiguration()
        {
            _programName = "Reviewer";
            _oemLine1 = string.Empty;
            _oemLine2 = string.Empty;
            _oemLine3 = string.Empty;
            _oemLine4 = string.Empty;
            _oemCopyright = string.Empty;
            _aboutImage = string.Empty;
            _splashImage = string.Empty;
        }

        public static string ConfigPath()
        {
            return Path.Combine(ConfigurationManager.GetApplicationSettingsPath(), OemConfigurationFileName);
        }

        /// <summary>
        /// Reads the settings file, else the shipped default, else uses the built-in defaults.
        /// </summary>
        public static OemConfiguration Load()
        {
            string[] paths = { ConfigPath(), Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(), OemConfigurationFileName) };
            foreach (string path in paths)
            {
                try
                {
                    if (File.Exists(path))
                    {
                        using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            OemConfiguration config = new XmlSerializer(typeof(OemConfiguration)).Deserialize(fs) as OemConfiguration;
                            if (config != null)
                            {
                                return config;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Failed to load OEM configuration: {0}.  Reason: {1}", path, ex.Message);
                }
            }

            return new OemConfiguration();
        }

        public void Save()
        {
            string path = ConfigPath();
            try
            {
                using (FileStream fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    new XmlSerializer(typeof(OemConfiguration)).Serialize(fs, this);
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Unable to save OEM configuration: {0}.  Reason: {1}", path, ex.Message);
            }
        }
    }
}
