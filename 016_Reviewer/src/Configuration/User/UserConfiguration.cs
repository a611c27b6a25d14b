using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Reviewer.Common.Activation;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.Utility;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Per-user settings root, read and written with XmlSerializer. Only Toolstrips,
    /// DicomizeFormConfig and MouseConfig go into the user file; the [XmlIgnore] sections are
    /// loaded lazily from their own files.
    /// </summary>
    [System.Serializable]
    public class UserConfiguration
    {
        private const string ConfigurationFileName = "Reviewer.User.config";
        private const string ModalityConfigFolderName = "Modality";

        private DicomizeFormConfiguration _dicomizeFormConfig;
		[XmlArray("Toolstrips")]
		[XmlArrayItem("Toolstrip", typeof(ReviewerToolstripConfiguration))]
		public List<ReviewerToolstripConfiguration> Toolstrips;
		private MouseConfiguration _mouseConfig;

		private DisplayConfiguration _displayConfig;
		private StudyExplorerConfiguration _studyExplorerConfig;
		private ExportConfiguration _exportConfig;
    	private AttributesContentConfiguration _attributesConfig;

    	/// <summary>
    	/// Names of modalities that have a config file in the user or admin Modality folder, filled
    	/// by Load; it is not serialized.
    	/// </summary>
    	private List<string> _modalities;
        /// <summary>
        /// Cache of modality configs already loaded, keyed by modality name. Only successful loads
        /// are added, so a failed lookup is retried on the next call.
        /// </summary>
        private SortedList<string, ModalityConfiguration> _modalityConfigurations;

        /// <summary>
        /// Per-user folder under LocalApplicationData, named after the OEM program name, so each
        /// branding keeps separate settings.
        /// </summary>
        public static string UserConfigurationDirectory
        {
            get 
            { 
				return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), ConfigurationManager.AppConfig.OemConfig.ProgramName);
            }
        }

        public static string ModalityConfigurationDirectory
        {
            get { return Path.Combine(UserConfigurationDirectory, ModalityConfigFolderName); }
        }

        [XmlIgnore]
        public List<string> Modalities
        {
            get { return _modalities; }
        }

        public DicomizeFormConfiguration DicomizeFormConfig
        {
            get { return _dicomizeFormConfig; }
            set { _dicomizeFormConfig = value; }
        }

        public MouseConfiguration MouseConfig
        {
            get { return _mouseConfig; }
            set { _mouseConfig = value; }
        }

        /// <summary>
        /// Loaded on first access from its own file. Save writes this section only if it was
        /// touched, so an unread section is never rewritten.
        /// </summary>
        [XmlIgnore]
        public DisplayConfiguration DisplayConfig
        {
            get
            {
                if (_displayConfig == null)
                {
                    _displayConfig = DisplayConfiguration.Load();
                }
                return _displayConfig;
            }
        }

        [XmlIgnore]
        public StudyExplorerConfiguration StudyExplorerConfig
        {
            get
            {
                if (_studyExplorerConfig == null)
                {
                    _studyExplorerConfig = StudyExplorerConfiguration.Load();
                }

                return _studyExplorerConfig;
            }
        }

        [XmlIgnore]
        public ExportConfiguration ExportConfig
        {
            get
            {
                if (_exportConfig == null)
                {
                    _exportConfig = ExportConfiguration.Load();
                }

                return _exportConfig;
            }
        }

        [XmlIgnore]
        public AttributesContentConfiguration AttributesConfig
        {
            get
            {
                if (_attributesConfig == null)
                {
                    _attributesConfig = AttributesContentConfiguration.Load();
                }

                return _attributesConfig;
            }
        }
        
        /// <summary>
        /// The XmlSerializer needs this parameterless constructor. The collections start empty,
        /// never null, so a file that omits an element still yields usable lists.
        /// </summary>
        public UserConfiguration()
        {
            _dicomizeFormConfig = new DicomizeFormConfiguration();
			Toolstrips = new List<ReviewerToolstripConfiguration>();
			_mouseConfig = new MouseConfiguration();
            _modalities = new List<string>();
            _modalityConfigurations = new SortedList<string, ModalityConfiguration>();
        }

        public static string ConfigPath()
        {
            return Path.Combine(UserConfigurationDirectory, ConfigurationFileName);
        }

        /// <summary>
        /// Reads the user settings file while letting other processes read it too. A file whose
        /// root is not a UserConfiguration returns null.
        /// </summary>
        private static UserConfiguration DeSerialize(string path)
        {
			UserConfiguration config = null;
            XmlReaderSettings settings = new XmlReaderSettings {ConformanceLevel = ConformanceLevel.Fragment, IgnoreWhitespace = false};
			using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (XmlReader reader = XmlReader.Create(fs, settings))
                {
                    XmlSerializer serial = new XmlSerializer(typeof(UserConfiguration));
                    config = serial.Deserialize(reader) as UserConfiguration;
                }
            }

		    return config;
        }

        /// <summary>
        /// Gets modality names from file names. For example, "Reviewer.Modality.CT.config" becomes
        /// "CT". Only the top folder is scanned.
        /// </summary>
        private static List<string> GetModalityListFromDirectory(string path)
        {
            List<string> list = new List<string>();
            string modality;

            DirectoryInfo dir = new DirectoryInfo(path);
            foreach(FileInfo file in dir.GetFiles("Reviewer.Modality.*.config", SearchOption.TopDirectoryOnly))
            {
                modality = file.Name.Replace("Reviewer.Modality.", "");
                modality = modality.Replace(".config", "");

                list.Add(modality);
            }

            return list;
        }

        private static ModalityConfiguration DeSerializeModalityConfig(string path)
        {
            ModalityConfiguration config = null;
            XmlReaderSettings settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, IgnoreWhitespace = false };
            
			using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (XmlReader reader = XmlReader.Create(fs, settings))
                {
                    XmlSerializer serial = new XmlSerializer(typeof(ModalityConfiguration));
                    config = serial.Deserialize(reader) as ModalityConfiguration;
                }
            }

            return config;
		}       

        private static void WriteExceptionInfo(System.Exception ex)
        { 
            // Display information about the exception. 
            ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Message: {0}", ex.Message);
            ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Exception Type: {0}", ex.GetType().FullName);
            ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Source: {0}", ex.Source);
            ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "StackTrace: {0}", ex.StackTrace);
            ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "TargetSite: {0}", ex.TargetSite);
        }

        /// <summary>
        /// Must match the pattern in GetModalityListFromDirectory, or saved files will not be
        /// listed on the next Load.
        /// </summary>
        public static string GetModalityConfigFileName(string modality)
        {
            return "Reviewer.Modality." + modality + ".config";
        }

        /// <summary>
        /// Lookup order: cache, then the user file, then the admin file for this modality, then the
        /// admin "Default" file. The Default copy is renamed to this modality and saved into the
        /// user folder, so later runs find it there. Returns null for a null or empty modality, or
        /// when every source fails; exceptions are traced, not thrown.
        /// </summary>
        public ModalityConfiguration FindModalityConfig(string modality)
        {
            ModalityConfiguration modalityConfig = null;

            try
            {
                if (string.IsNullOrEmpty(modality)) // unable to find a modality to find a config to
                {
                    return null;
                }

                // check if the config is already loaded before looking into the file system
                if (_modalityConfigurations.ContainsKey(modality))
                {
                    return _modalityConfigurations[modality];
                }

                string userConfigPath = ConfigPath();
                string adminConfigPath = Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(), ModalityConfigFolderName);
                string userModalityConfigPath = Path.Combine(ModalityConfigurationDirectory, GetModalityConfigFileName(modality));
                string adminModalityConfigPath = Path.Combine(adminConfigPath, GetModalityConfigFileName(modality));
                string adminDefaultConfigPath = Path.Combine(adminConfigPath, GetModalityConfigFileName("Default"));

                // Each source has its own try block, so a corrupt user file falls through to the
                // admin copy and does not abort the lookup.
                try
                {
                    if (File.Exists(userModalityConfigPath))
                    {
                        modalityConfig = DeSerializeModalityConfig(userModalityConfigPath);
                    }
                }
                catch (System.Exception de)
                {
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Failed to load user modality configuration: {0}.  Reason: {1}", userModalityConfigPath, de.Message);
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, de);
                }
                
                try
                {
                    if(modalityConfig == null && File.Exists(adminModalityConfigPath))
                    {
                        modalityConfig = DeSerializeModalityConfig(adminModalityConfigPath);
                    }
                }
                catch (System.Exception de)
                {
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Failed to load default selected modality configuration: {0}.  Reason: {1}", adminModalityConfigPath, de.Message);
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, de);
                }

                try
                {
                    if (modalityConfig == null && File.Exists(adminDefaultConfigPath))
                    {
                        modalityConfig = DeSerializeModalityConfig(adminDefaultConfigPath);
                        // The Default file carries its own modality name. Without this rename, the
                        // save below would overwrite Reviewer.Modality.Default.config instead of
                        // creating a file for this modality.
                        modalityConfig.Modality = modality;

                        if (!Directory.Exists(ModalityConfigurationDirectory))
                        {
                            Directory.CreateDirectory(ModalityConfigurationDirectory);
                        }

                        SaveModalityConfiguration(modalityConfig);
                    }
                }
                catch (System.Exception de)
                {
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Failed to load user modality configuration: {0}.  Reason: {1}", userModalityConfigPath, de.Message);
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, de);
                }
                
                // don't add a failed load
                if (modalityConfig != null)
                {
                    // Add throws on a duplicate key. The ContainsKey check at the top keeps this
                    // to one load per modality.
                    _modalityConfigurations.Add(modality, modalityConfig);
                }
            }
            catch (System.Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Exception thrown in UserConfiguration.FindModalityConfig: {0}", ex.Message);
            }

            return modalityConfig;
        }

        /// <summary>
        /// Writes the user file, then each section that was loaded, then every cached modality
        /// config. A failure in the first block is only traced and does not stop the section saves.
        /// </summary>
        public void Save()
        {
            string path = ConfigPath();

            try
            {
                // FileMode.Create truncates the existing file before the activation check. If
                // dynamic configuration is off, the early return leaves the user file empty.
                using (FileStream fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {

                    // only save config file if activated
                    if (!ActivationManager.Activation.DynamicConfiguration()) return;

                    XmlSerializer serial = new XmlSerializer(typeof (UserConfiguration));
                    serial.Serialize(fs, this);
                }
            }
            catch (System.Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Unable to save display configuration.  Reason: {0}", ex.Message);
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
            }

            try
            {
                if (_studyExplorerConfig != null)
                {
                    _studyExplorerConfig.Save();
                }
                if (_exportConfig != null)
                {
                    _exportConfig.Save();
                }
                if (_displayConfig != null)
                {
                    _displayConfig.Save();
                }
                // SaveModalityConfiguration does not create the folder itself, so it must exist
                // before the loop.
                if (!Directory.Exists(ModalityConfigurationDirectory))
                {
                    Directory.CreateDirectory(ModalityConfigurationDirectory);
                }
                foreach (ModalityConfiguration modalityConfig in _modalityConfigurations.Values)
                {
                    if (modalityConfig != null)
                    {
                        SaveModalityConfiguration(modalityConfig);
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Writes one modality to its file, named from modality.Modality and overwriting any
        /// existing file. Failures are traced and do not reach the caller.
        /// </summary>
        private void SaveModalityConfiguration(ModalityConfiguration modality)
        {
            string path = Path.Combine(ModalityConfigurationDirectory, GetModalityConfigFileName(modality.Modality));
            try
            {
                using (FileStream fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    XmlSerializer serial = new XmlSerializer(typeof(ModalityConfiguration));
                    serial.Serialize(fs, modality);
                }
            }
            catch (System.Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Unable to save modality configuration: {0}.  Reason: {1}", path, ex.Message);
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
            }
        }

        /// <summary>
        /// Uses the user file if it exists and deserializes. Otherwise it falls back to the admin
        /// default file. Modality names from the user folder are added first, then any admin-only
        /// names, each listed once.
        /// </summary>
        public static UserConfiguration Load()
        {
            string userConfigFilePath, adminConfigFilePath, userModalityConfigPath, adminModalityConfigPath;
			UserConfiguration config = null;

            userConfigFilePath = ConfigPath();
            adminConfigFilePath = Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(), ConfigurationFileName);

            try
            {
                if(File.Exists(userConfigFilePath))
                {
                    config = DeSerialize(userConfigFilePath);
                }
            }
            catch(System.Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Failed to load user configuration: {0}.  Reason: {1}", userConfigFilePath, ex.Message);
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
            }
            if(config == null)
            {
                // Not inside a try block: a missing or invalid admin file throws to the caller.
                config = DeSerialize(adminConfigFilePath);
            }

            userModalityConfigPath = Path.Combine(UserConfigurationDirectory, ModalityConfigFolderName);
            adminModalityConfigPath = Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(), ModalityConfigFolderName);

            // User modality files are listed only when dynamic configuration is active, the same
            // condition under which Save writes the user file.
            if(ActivationManager.Activation.DynamicConfiguration() && Directory.Exists(userModalityConfigPath))
            {
                foreach(string modality in GetModalityListFromDirectory(userModalityConfigPath))
                {
                    config.Modalities.Add(modality);
                }
            }

            if(Directory.Exists(adminModalityConfigPath))
            {
                foreach(string modality in GetModalityListFromDirectory(adminModalityConfigPath))
                {
                    if(!config.Modalities.Contains(modality))
                    {
                        config.Modalities.Add(modality);
                    }
                }
            }


            return config;
		}
    }

    [System.Serializable]
    public class WindowPresetConfiguration
    {
		private float _windowCenter;
		private float _windowWidth;
        private string _bodyPart;

        public float WindowCenter
        {
            get { return _windowCenter; }
            set { _windowCenter = value; }
        }

        public float WindowWidth
        {
            get { return _windowWidth; }
            set { _windowWidth = value; }
        }

        public string BodyPart
        {
            get { return _bodyPart; }
            set { _bodyPart = value; }
        }

        /// <summary>
        /// Defaults for a new preset: center 500, width 1000, body part CHEST.
        /// </summary>
        public WindowPresetConfiguration()
        {
            _windowCenter = 500;
            _windowWidth = 1000;
            this.BodyPart = "CHEST";
        }
    }
}
