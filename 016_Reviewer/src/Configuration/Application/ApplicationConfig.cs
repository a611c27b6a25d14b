using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Reviewer.Common.Activation;
using Reviewer.Common.Diagnostics;
using System.Diagnostics;
using Reviewer.DataStructure;
using System.Collections.Generic;

namespace Reviewer.Configuration.Application
{
    [Serializable()]
    public class AdvancedConfiguration
    {
        public const int DefaultActivationServerPort = 7384;
        private const string DefaultActivationHost = "203.0.113.6";
        private const int DefaultDuetPrintWaitTime = 15000;

        private string _activationServerHost;
        private int _activationServerPort;
        private bool _encryptNetworkTraffic;
        private bool _ignoreCustomPacsErrors;
        
        private string _eXpedoServer;
        private int _duetPrintWaitTime;
        private bool _enableRestrictedAccess;
        private EncryptedSerializableString _restrictedAccessPassword = new EncryptedSerializableString();

        private int _serialNumber;

        private int _memLoadThreshold;

        private bool _failExportOnError;
        private PatientMatchingSensitivity _patientMatchingSensitivity;

        private int _minPasswordLength;
        private bool _enforceMinPasswordLength;

        public int MemLoadThreshold
        {
            get { return _memLoadThreshold; }
            set { _memLoadThreshold = value; }
        }

        /// <summary>
        /// Gets or sets whether or not to fail exports that have errors
        /// </summary>
        public bool FailExportOnError
        {
            get { return _failExportOnError; }
            set { _failExportOnError = value; }
        }

        /// <summary>
        /// Gets or sets the host name of the license activation server
        /// </summary>
        public string ActivationServerHost
        {
            get
            {
                // A null or empty host, for example one read back from XML as an empty element, is
                // replaced by the built-in default, and that default is then stored in the field.
                if (string.IsNullOrEmpty(_activationServerHost))
                {
                    _activationServerHost = DefaultActivationHost;
                }

                return _activationServerHost;
            }
            set { _activationServerHost = value; }
        }

        /// <summary>
        /// Gets or sets the port of the license activation server
        /// </summary>
        public int ActivationServerPort
        {
            get
            {
                // Port 0 is treated as "not set" and replaced by the default port, so port 0
                // itself can never be configured.
                if (_activationServerPort == 0)
                {
                    _activationServerPort = DefaultActivationServerPort;
                }

                return _activationServerPort;
            }
            set { _activationServerPort = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating if the application should encrypt all network traffic
        /// </summary>
        public bool EncryptNetworkTraffic
        {
            get { return _encryptNetworkTraffic; }
            set { _encryptNetworkTraffic = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating if the application suppress any EWS DICOM Upload errors
        /// </summary>
        public bool IngoreCustomPacsErrors
        {
            get { return _ignoreCustomPacsErrors; }
            set { _ignoreCustomPacsErrors = value; }
        }

        /// <summary>
        /// Gets or sets the expedo server name
        /// </summary>
        public string ExpedoServer
        {
            get { return _eXpedoServer; }
            set { _eXpedoServer = value; }
        }

        /// <summary>
        /// Gets or sets the duet print wait time 
        /// </summary>
        public int DuetPrintWaitTime
        {
            get { return _duetPrintWaitTime; }
            set { _duetPrintWaitTime = value; }
        }

        /// <summary>
        /// Gets or sets whether or not to enable the restricted access mode
        /// </summary>
        public bool EnableRestrictedAccess
        {
            get { return _enableRestrictedAccess; }
            set { _enableRestrictedAccess = value; }
        }

        /// <summary>
        /// Gets or sets the restricted access mode password
        /// </summary>
        public EncryptedSerializableString RestrictedAccessPassword
        {
            get { return _restrictedAccessPassword; }
            set { _restrictedAccessPassword = value; }
        }


        /// <summary>
        /// Setting for How exactly patient compare should be performed when deciding a patient is already exist in database
        /// </summary>
        public PatientMatchingSensitivity PatientMatchingSensitivity
        {
            get { return _patientMatchingSensitivity; }
            set { _patientMatchingSensitivity = value; }
        }

        /// <summary>
        /// Serial number of the envision device
        /// </summary>
        public int SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        /// <summary>
        /// Minimum password length when changing patient password.
        /// </summary>
        public int MinPasswordLength
        {
            get { return _minPasswordLength; }
            set { _minPasswordLength = value; }
        }

        /// <summary>
        /// Check if the password meets the min password length when changing a patient's password.
        /// </summary>
        public bool EnforceMinPasswordLength
        {
            get { return _enforceMinPasswordLength; }
            set { _enforceMinPasswordLength = value; }
        }


        /// <summary>
        /// Defaults used when nothing is deserialized over them: memory threshold 90, password
        /// minimum 4, print wait 15000.
        /// </summary>
        public AdvancedConfiguration()
        {
            _memLoadThreshold = 90;  
            _activationServerHost = DefaultActivationHost;
            _activationServerPort = DefaultActivationServerPort;
            _eXpedoServer = string.Empty;
            _duetPrintWaitTime = DefaultDuetPrintWaitTime;
            _patientMatchingSensitivity = PatientMatchingSensitivity.Somewhat;
            _minPasswordLength = 4;
        }


        #region Comparison methods

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            AdvancedConfiguration ac = obj as AdvancedConfiguration;
            if ((object)ac == null)
            {
                return false;
            }

            return AdvancedConfiguration.AreEqual(this, ac);
        }

        public bool Equals(AdvancedConfiguration ac)
        {
            if ((object)ac == null)
            {
                return false;
            }

            return AdvancedConfiguration.AreEqual(this, ac);
        }

        public static bool operator ==(AdvancedConfiguration acA, AdvancedConfiguration acB)
        {
            // ReferenceEquals comes first so two null references compare equal without calling
            // AreEqual.
            if (ReferenceEquals(acA, acB))
            {
                return true;
            }

            if (((object)acA == null) || ((object)acB == null))
            {
                return false;
            }

            return AdvancedConfiguration.AreEqual(acA, acB);
        }

        /// <summary>
        /// The null tests here call the overridden ==, which handles nulls before it reaches
        /// AreEqual.
        /// </summary>
        public static bool operator !=(AdvancedConfiguration acA, AdvancedConfiguration acB)
        {
            if ((acA == null) && (acB == null))
            {
                return false;
            }

            if ((acA == null) || (acB == null))
            {
                return true;
            }

            return !AdvancedConfiguration.AreEqual(acA, acB);
        }

        /// <summary>
        /// Only the fields listed below take part in comparison. The memory threshold,
        /// fail-on-export flag and password-length settings are not compared.
        /// </summary>
        private static bool AreEqual(AdvancedConfiguration a, AdvancedConfiguration b)
        {
            if (a == (AdvancedConfiguration)null || b == (AdvancedConfiguration)null)
                {
                    return false;
                }

            if (a._activationServerHost == b._activationServerHost &&
                a._activationServerPort == b._activationServerPort &&
                a._duetPrintWaitTime == b._duetPrintWaitTime &&
                a._enableRestrictedAccess == b._enableRestrictedAccess &&
                a._encryptNetworkTraffic == b._encryptNetworkTraffic &&
                a._eXpedoServer == b._eXpedoServer &&
                a._ignoreCustomPacsErrors == b._ignoreCustomPacsErrors &&
                a._patientMatchingSensitivity == b._patientMatchingSensitivity &&
                (object)a._restrictedAccessPassword == (object)b._restrictedAccessPassword &&
                a._serialNumber == b._serialNumber)
             {
                return true;
            }

            return false;
        }
        #endregion  // Comparison methods
    }

    [Serializable()]
    public class ApplicationConfiguration
    {
        private const string ApplicationConfigurationFileName = "Reviewer.Application.config";
        private const string OverlayTagConfigFolderName = "OverlayTag";

        private AdvancedConfiguration _advancedConfig;
        private DirectoryConfiguration _directoryConfig;
        private GeneralConfiguration _generalConfig;
        private EldetecConfiguration _eldetecConfig;
        private SoundConfiguration _soundConfig;
        private DicomizeConfiguration _dicomizeConfig;
        private OemConfiguration _oemConfig;
        private SortedList<string, OverlayTagConfiguration> _overlayTagConfigurations;

        /// <summary>
        /// Gets or sets a list of device configurations
        /// </summary>
        [XmlArray("Devices")]
        [XmlArrayItem("Device", typeof(DicomDeviceConfiguration))]
        [XmlArrayItem("AcuoHisRisDevice", typeof(WcfServiceConfiguration))]
        public List<DeviceConfiguration> Devices { get; set; }

        /// <summary>
        /// Gets directory path the overlay tag configurations
        /// </summary>
        public static string OverlayTagConfigurationDirectory
        {
            // Overlay tag overrides live in a subfolder of the per-user settings path; the shipped
            // defaults sit under the default configuration root.
            get { return Path.Combine(ConfigurationManager.GetApplicationSettingsPath(), OverlayTagConfigFolderName); }
        }

        /// <summary>
        /// Gets or sets the advanced configuration
        /// </summary>
        public AdvancedConfiguration AdvancedConfig
        {
            get { return _advancedConfig; }
            set { _advancedConfig = value; }
        }

        /// <summary>
        /// Gets or sets the directory configuration
        /// </summary>
        public DirectoryConfiguration DirectoryConfig
        {
            get { return _directoryConfig; }
            set { _directoryConfig = value; }
        }

        /// <summary>
        /// Gets or sets the general configuration
        /// </summary>
        public GeneralConfiguration GeneralConfig
        {
            get { return _generalConfig; }
            set { _generalConfig = value; }
        }

        /// <summary>
        /// Gets or sets the EldeTec configuration
        /// </summary>
        public EldetecConfiguration EldetecConfig
        {
            get { return _eldetecConfig; }
            set { _eldetecConfig = value; }
        }

        /// <summary>
        /// Gets or sets the sound configuration
        /// </summary>
        public SoundConfiguration SoundConfig
        {
            get { return _soundConfig; }
            set { _soundConfig = value; }
        }

        /// <summary>
        /// Gets or sets the dicomize configuration
        /// </summary>
        public DicomizeConfiguration DicomizeConfig
        {
            get { return _dicomizeConfig; }
            set { _dicomizeConfig = value; }
        }

        [XmlIgnore()]
        public OemConfiguration OemConfig
        {
            get
            {
                // The OEM settings are loaded lazily on first access. They are ignored by the XML
                // serializer and saved separately.
                if (_oemConfig == null)
                {
                    _oemConfig = OemConfiguration.Load();
                }
                return _oemConfig;
            }
        }

        public ApplicationConfiguration()
        {
            _advancedConfig = new AdvancedConfiguration();
            _directoryConfig = new DirectoryConfiguration();
            _generalConfig = new GeneralConfiguration();
            _eldetecConfig = new EldetecConfiguration();
            _soundConfig = new SoundConfiguration();
            _dicomizeConfig = new DicomizeConfiguration();

            // Devices starts as an empty list so the serializer has a list to fill, and callers
            // never see null when the file has no Devices element.
            this.Devices = new List<DeviceConfiguration>();
            _overlayTagConfigurations = new SortedList<string, OverlayTagConfiguration>();
        }

        public static ApplicationConfiguration Load()
        {
            ApplicationConfiguration config = null;

            string configPath = ConfigPath();
            try
            {
                // A user settings file that is missing is not an error; config stays null and the
                // default is used.
                if (File.Exists(configPath))
                {
                    // DeSerialize may return null when the root element is not an
                    // ApplicationConfiguration, and that also falls through to the default.
                    config = DeSerialize(configPath);
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Failed to load application configuration: {0}.  Reason: {1}", configPath, ex.Message);
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
            }

            // If no custom configuration was present, use the default one
            if (config == null)
            {
                // The shipped default is read without a catch, so a missing or unreadable default
                // file throws out of Load. A user file that exists but fails to parse is logged,
                // and then the default is used.
                config = DeSerialize(Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(), ApplicationConfigurationFileName));
            }
           
            return config;
        }

        public static string ConfigPath()
        {
           return Path.Combine(ConfigurationManager.GetApplicationSettingsPath(), ApplicationConfigurationFileName);
        }

        private static ApplicationConfiguration DeSerialize(string path)
        {
            ApplicationConfiguration instance = null;

            // Fragment conformance lets the reader accept input with no XML declaration.
            // Whitespace is kept so string values are read back exactly as they were written.
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings()
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                IgnoreWhitespace = false
            };

            using (FileStream fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (XmlReader xmlReader = XmlReader.Create(fileStream, xmlReaderSettings))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ApplicationConfiguration));

                instance = serializer.Deserialize(xmlReader) as ApplicationConfiguration;
            }

            return instance;
        }

        public static OverlayTagConfiguration DeserializeOverlayTagConfig(string path)
        {
            OverlayTagConfiguration instance = null;

            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings()
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                IgnoreWhitespace = false
            };

            using (FileStream fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (XmlReader xmlReader = XmlReader.Create(fileStream, xmlReaderSettings))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(OverlayTagConfiguration));

                instance = serializer.Deserialize(xmlReader) as OverlayTagConfiguration;
            }

            return instance;
        }

        /// <summary>
        /// For example, modality "CT" gives "Reviewer.OverlayTag.CT.config".
        /// </summary>
        public static string GetOverlayTagConfigFileName(string modality)
        {
            return "Reviewer.OverlayTag." + modality + ".config";
        }

        public List<OverlayTag> FindOverlayTagsForModality(string modality)
        {
            List<OverlayTag> tags = null;
            try
            {
                // First, look to see if we have already loaded the overlay configuration
                if (_overlayTagConfigurations.ContainsKey(modality))
                {
                    return _overlayTagConfigurations[modality].OverlayTags;
                }

                // If we haven't loaded it yet, look to see if it exists in the applciation settings path
                OverlayTagConfiguration overlayTagConfiguration = null;

                string defaultOverlayTagConfigDir = Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(), OverlayTagConfigFolderName);
                string customModalityOverlayTagConfigPath = Path.Combine(ApplicationConfiguration.OverlayTagConfigurationDirectory, GetOverlayTagConfigFileName(modality));
                Path.Combine(defaultOverlayTagConfigDir, GetOverlayTagConfigFileName(modality));
                string defaultConfigOverlayTagConfigPath = Path.Combine(defaultOverlayTagConfigDir, GetOverlayTagConfigFileName("Default"));

                // Look to see if a custom configuration for the modality exists and deserialize it
                try
                {
                    if (File.Exists(customModalityOverlayTagConfigPath))
                    {
                        overlayTagConfiguration = DeserializeOverlayTagConfig(customModalityOverlayTagConfigPath);
                    }
                }
                catch (Exception e)
                {
                    ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Failed to load overlay configuration: {0}.  Reason: {1}", customModalityOverlayTagConfigPath, e.Message);
                    ApplicationTracer.WriteFormatted(TraceLevel.Verbose, e);
                }

                // If the custom configuration didn't exist, look to see if the default Default configuration exists and deserialize it
                if (overlayTagConfiguration == null && File.Exists(defaultConfigOverlayTagConfigPath))
                {
                    // An exception thrown while reading the "Default" file is not caught by the
                    // inner handler. The outer handler logs it and returns an empty list, and
                    // nothing is cached, so the next call tries the files again.
                    overlayTagConfiguration = DeserializeOverlayTagConfig(defaultConfigOverlayTagConfigPath);

                    //Update the modality to the current modality
                    overlayTagConfiguration.Modality = modality;
                }

                if (overlayTagConfiguration != null)
                {
                    // Add is only reached when the key is absent, which was checked above. When
                    // neither file exists, nothing is cached and every call for that modality goes
                    // back to disk.
                    _overlayTagConfigurations.Add(modality, overlayTagConfiguration);
                    tags = overlayTagConfiguration.OverlayTags;
                }
            }
            catch (Exception e)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Error, "Exception thrown in ApplicationConfiguration.FindOverlayTagsForModality: {0}", e.Message);
            }

            // Callers always get a list, never null, even when no file was found or reading
            // failed.
            return tags ?? new List<OverlayTag>();
        }

        public void Save()
        {
            string configPath = ConfigPath();
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings()
            {
                NewLineChars = Environment.NewLine
            };

            try
            {
                // When the activation reports no dynamic configuration, the main file is left
                // untouched and the step ends here, but the OEM settings and the overlay tag files
                // below are still written.
                if (!ActivationManager.Activation.DynamicConfiguration())
                {
                    return;
                }

                // FileMode.Create truncates any existing file first, so an exception during
                // serialization leaves the settings file partly written or empty, and the next
                // Load will drop back to the shipped defaults.
                using (FileStream fileStream = File.Open(configPath, FileMode.Create, FileAccess.Write, FileShare.None))
                using (XmlWriter xmlWriter = XmlWriter.Create(fileStream, xmlWriterSettings))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ApplicationConfiguration));
                    serializer.Serialize(xmlWriter, this);
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Unable to save application configuration: {0}.  Reason: {1}", configPath, ex.Message);
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
            }

            // The OEM settings are saved only if they were ever read through OemConfig.
            if (_oemConfig != null)
            {
                _oemConfig.Save();
            }

            //Save all the configs to the app config directory
            //Do not save a config if it is null, if it is null it means it was never loaded so there is no sense saving to it
            if (!Directory.Exists(OverlayTagConfigurationDirectory))
            {
                Directory.CreateDirectory(OverlayTagConfigurationDirectory);
            }

            // Only modalities that FindOverlayTagsForModality has loaded are in the cache, so only
            // those files are written back. A modality that was served from "Default" gets its own
            // per-modality file from here on, and later loads take that file instead of "Default".
            foreach (OverlayTagConfiguration ot in _overlayTagConfigurations.Values)
            {
                if (ot != null)
                {
                    try
                    {
                        // The file name comes from ot.Modality, not the cache key. This is why the
                        // loader overwrites Modality when it borrows the "Default" file; otherwise
                        // the copy would be saved over a "Reviewer.OverlayTag.Default.config" file
                        // in the settings folder.
                        configPath = Path.Combine(OverlayTagConfigurationDirectory, GetOverlayTagConfigFileName(ot.Modality));
                        using (FileStream fileStream = File.Open(configPath, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(OverlayTagConfiguration));
                            serializer.Serialize(fileStream, ot);
                        }
                    }
                    catch (Exception ex)
                    {
                        ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Unable to save overlay configuration: {0}.  Reason: {1}", ot.Modality, ex.Message);
                        ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
                    }
                }
            }
        }
    }
}
