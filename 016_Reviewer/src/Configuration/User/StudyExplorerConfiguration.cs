using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Reviewer.Common.Diagnostics;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Per-user study browser settings, stored beside the other user configuration files.
    /// </summary>
    [Serializable]
    public class StudyExplorerConfiguration : ConfigurationBase
    {        
        public const string StudyExplorerConfigurationFileName = @"Reviewer.StudyExplorer.config";

        private DirectoryBrowseStudyExplorerContentPageConfiguration _directoryBrowser;

        public DirectoryBrowseStudyExplorerContentPageConfiguration DirectoryBrowser
        {
            get { return _directoryBrowser; }
            set { _directoryBrowser = value; }
        }

        /// <summary>
        /// The browser page is created here so a new instance never holds a null page.
        /// </summary>
        public StudyExplorerConfiguration()
        {
            _directoryBrowser = new DirectoryBrowseStudyExplorerContentPageConfiguration();
        }

    #region Static Member

        static public string ConfigPath
        {
            get { return Path.Combine(UserConfiguration.UserConfigurationDirectory, StudyExplorerConfigurationFileName); }
        }


        public override string GetConfigPath()
        {
            return StudyExplorerConfiguration.ConfigPath;
        }

        
        /// <summary>
        /// Throws if the file is missing or invalid. Returns null if the root object is of another
        /// type.
        /// </summary>
        static private StudyExplorerConfiguration DeSerialize(string path)
        {
            StudyExplorerConfiguration seConfig = null;
            XmlReaderSettings xrSettings = new XmlReaderSettings();
            xrSettings.ConformanceLevel = ConformanceLevel.Fragment;
            xrSettings.IgnoreWhitespace = false;

            using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (XmlReader xr = XmlReader.Create(fs, xrSettings))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(StudyExplorerConfiguration));
                    seConfig = xs.Deserialize(xr) as StudyExplorerConfiguration;
                }
            }
            return seConfig;
        }


        /// <summary>
        /// Tries the user file, then the default file.
        /// </summary>
        static public StudyExplorerConfiguration Load()
        {
            StudyExplorerConfiguration seConfig = null;
            string configPath;
            string defaultConfigPath;

            configPath = ConfigPath;
            defaultConfigPath = Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(), StudyExplorerConfigurationFileName);


            try
            {
                // A missing user file falls through to the default file without a warning.
                if (File.Exists(configPath))
                {
                    ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Loading user StudyExplorer configuration");
                    seConfig = DeSerialize(configPath);
                }
            }
            catch (Exception e)
            {
                // This logs the whole exception, stack trace included, not just its message.
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Unable to load StudyExplorer user configuration: {0}.  Reason: {1}", configPath, e);
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, e);
            }


            //we cant find the file or failed to read the configuration so try to load the default one
            if (seConfig == null)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Loading default StudyExplorer configuration");
                // Reading the default file here sits outside any try block, so a failure here
                // propagates to the caller.
                seConfig = DeSerialize(defaultConfigPath);
            }

            return seConfig;
        }

    #endregion
    }
}
