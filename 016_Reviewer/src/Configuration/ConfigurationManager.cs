using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Management;
using Reviewer.Common.Diagnostics;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Reviewer.Common.Storage;

namespace Reviewer.Configuration
{
	public static class ConfigurationManager
	{       
        #region Delegates

        public delegate void AdvancedConfigurationChangedEventHandler(AdvancedConfiguration config);
        public delegate void DeviceConfigurationChangedEventHandler(ApplicationConfiguration config);
        public delegate void DirectoryConfigurationChangedEventHandler(DirectoryConfiguration config);
        public delegate void DisplayConfigurationChangedEventHandler(DisplayConfiguration config);
        public delegate void ModalityConfigurationChangedEventHandler(UserConfiguration config);
        public delegate void MouseConfigurationChangedEventHandler(MouseConfiguration config);

        #endregion

        #region Events

        public static event AdvancedConfigurationChangedEventHandler AdvancedConfigurationChanged;
        public static event DisplayConfigurationChangedEventHandler DisplayConfigurationChanged;
        public static event ModalityConfigurationChangedEventHandler ModalityConfigurationChanged;
        public static event DirectoryConfigurationChangedEventHandler DirectoryConfigurationChanged;
        public static event DeviceConfigurationChangedEventHandler DeviceConfigurationChanged;
        public static event MouseConfigurationChangedEventHandler MouseConfigurationChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Loaded on first access and cached; the setter replaces the cache without saving it.
        /// </summary>
        public static UserConfiguration UserConfig
        {
            get
            {
                if (_userConfig == null)
                    _userConfig = UserConfiguration.Load();

                return _userConfig;
            }

            set
            {
                _userConfig = value;
            }
        }

        public static ApplicationConfiguration AppConfig
        {
            get
            {
                if (_appConfig == null)
                    _appConfig = ApplicationConfiguration.Load();

                return _appConfig;
            }

            set
            {
                _appConfig = value;
            }
        }

        #endregion

        #region Constants

        const string ContentFolderName = "Content";
        const string DefaultConfigFolderName = "Default Config";

        #endregion

        #region Private Members

        private static UserConfiguration _userConfig = null;
        private static ApplicationConfiguration _appConfig = null;

        #endregion


        #region Event Methods

        private static void OnAdvancedConfigurationChanged(AdvancedConfiguration config)
        {
            if (AdvancedConfigurationChanged != null)
            {
                AdvancedConfigurationChanged(config);
            }
        }

        private static void OnDisplayConfigurationChanged(DisplayConfiguration config)
        {
            if (DisplayConfigurationChanged != null)
            {
                DisplayConfigurationChanged(config);
            }
        }

        private static void OnModalityConfigurationChanged(UserConfiguration config)
        {
            if (ModalityConfigurationChanged != null)
            {
                ModalityConfigurationChanged(config);
            }
        }

        private static void OnDirectoryConfigurationChanged(DirectoryConfiguration config)
        {
            if (DirectoryConfigurationChanged != null)
            {
                DirectoryConfigurationChanged(config);
            }
        }

        private static void OnDeviceConfigurationChagned(ApplicationConfiguration config)
        {
            if (DeviceConfigurationChanged != null)
            {
                DeviceConfigurationChanged(config);
            }
        }

        private static void OnMouseConfigurationChagned(MouseConfiguration config)
        {
            if (MouseConfigurationChanged != null)
            {
                MouseConfigurationChanged(config);
            }
        }

        #endregion

        #region Public Methods

        public static void SetConfig(ApplicationConfiguration ac, UserConfiguration uc)
        {
            if (ac != null)
            {
                // Taken from the cached field before it is replaced, to detect a change of the
                // database folder below; this needs AppConfig to have been loaded at least once.
                string oldPath = _appConfig.DirectoryConfig.LocalDatabasePath;

                // The stored copy is reloaded from disk to give a baseline, so each change event
                // fires only for sections that really differ from what was saved.
                ApplicationConfiguration current = ApplicationConfiguration.Load();
                AppConfig = ac;
                AppConfig.Save();

                if (current.DirectoryConfig != ac.DirectoryConfig) OnDirectoryConfigurationChanged(ac.DirectoryConfig);
                if (current.AdvancedConfig != ac.AdvancedConfig) OnAdvancedConfigurationChanged(ac.AdvancedConfig);
                // The device lists are compared by count first and then item by item in order, so
                // the same devices in a different order also count as a change.
                if (current.Devices.Count != ac.Devices.Count) OnDeviceConfigurationChagned(ac);
                else
                {
                    bool found = false;
                    for (int i = 0; i < ac.Devices.Count; i++)
                    {
                        if (!current.Devices[i].Equals(ac.Devices[i]))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        OnDeviceConfigurationChagned(ac);
                    }
                }

                if (ac.DirectoryConfig.LocalDatabasePath != oldPath)
                {
                    // A failure to create the new database folder is ignored; the storage reset
                    // still runs.
                    if (!Directory.Exists(_appConfig.DirectoryConfig.LocalDatabasePath))
                    {
                        try
                        {
                            Directory.CreateDirectory(_appConfig.DirectoryConfig.LocalDatabasePath);
                        }
                        catch { }
                    }
                    // Storage is reset after the new configuration is saved, so it picks up the
                    // new database path.
                    StorageManager.Reset();
                }
            }

            if (uc != null)
            {
                UserConfiguration current = UserConfiguration.Load();
                UserConfig = uc;
                UserConfig.Save();

                if (current.DisplayConfig != uc.DisplayConfig) OnDisplayConfigurationChanged(uc.DisplayConfig);
                if (current.MouseConfig != uc.MouseConfig) OnMouseConfigurationChagned(uc.MouseConfig);

                // Always raised when a user configuration is passed, whatever changed.
                OnModalityConfigurationChanged(uc);
            }
        }

        /// <summary>
        /// Writes the object as XML to "&lt;name&gt;.config" in the user configuration folder,
        /// replacing any older file; failures are only logged.
        /// </summary>
        public static void SaveObject(string name, object obj)
        {
            string fpath = createObjectFilePath(name);
            try
            {
                using (var fs = File.Open(fpath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    XmlSerializer xs = new XmlSerializer(obj.GetType());
                    xs.Serialize(fs, obj);
                }
            }
            catch (Exception e)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Unable to save configuration object: {0}.  Reason: {1}", fpath, e.Message);
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, e);
            }
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be read as the given type.
        /// </summary>
        public static object GetObject(string name, Type type)
        {
            object ret = null;
            string fpath = createObjectFilePath(name);
            try
            {
                if (File.Exists(fpath))
                {
                    XmlSerializer xs = new XmlSerializer(type);
                    using (var fs = File.Open(fpath, FileMode.Open, FileAccess.Read))
                    {
                        ret = xs.Deserialize(fs);
                    }
                }
            }
            catch (Exception e)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Unable to load configuration object: {0}.  Reason: {1}", fpath, e.Message);
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, e);
            }

            return ret;
        }

        public static string GetApplicationDatapath()
        {
            return Path.Combine(GetApplicationSettingsPath(), "Data");
        }

        public static string GetApplicationSettingsPath()
        {
            // Falls back to ALLUSERSPROFILE and throws if neither gives a folder.
            string pth = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            
            if (string.IsNullOrEmpty(pth))
            {
                pth = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
            }

            if(string.IsNullOrEmpty(pth))
            {
                throw new ApplicationException("Error finding common application data directory");
            }
            
            pth = Path.Combine(pth, "Pririren");
            pth = Path.Combine(pth, "Reviewer");
            return pth;
        }

        public static string GetDefaultConfigurationRootPath()
        {
            return Path.Combine(GetContentRootPath(), DefaultConfigFolderName);
        }

        public static string GetContentRootPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ContentFolderName);
        }
        #endregion


        private static string createObjectFilePath(string name)
        {
            return Path.Combine(UserConfiguration.UserConfigurationDirectory, name + ".config");
        }
	}
}
