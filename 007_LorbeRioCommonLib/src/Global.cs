using System;
using System.Collections.Specialized;
using System.IO;
using LorbeRio.Common.Lib.Configuration;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;


namespace LorbeRio.Common.Lib
{
	/// <summary>Server.Lib global constants and interface</summary>
    public class Global
    {
        #region Server.Lib Global Constants

        private const int c_ImplementationUIDLength = 64;
        private const int c_ImplementationNameLength = 16;
        /// <summary>Set to true to prevent Configuration files from being writen out or updated.</summary>
        private static bool s_ReadOnlyConfigurationFiles = false;
        /// <summary>Implementation class UID.</summary>
        private static string s_ImplementationClassUID = "2.16.840.1.114444";

        /// <summary>Dicom string version name</summary>
        private static string s_ImplementationVersionName = "LorbeRio";

        /// <summary>ParseError object for passing parse error info from inner object</summary>
        private static ParseError m_ParseError = new ParseError();

        /// <summary>app start-up name</summary>
        private static string s_AppName = "?";

        
        /// <summary>Configuration Manager</summary>
        private static ConfigurationManager s_ConfigurationManager = null;

        /// <summary>Data Dictionary</summary>
        private static DataDictionary s_DataDictionary = new DataDictionary();

        /// <summary>Configuration File Directory</summary>
        private static string s_ConfigDir;

        private static bool s_Started = false;
        private static StringDictionary s_Paths = new StringDictionary();

        #endregion Server.Lib Global Constants

        #region Server.Lib Global Properties

		/// <summary>Set to true to prevent Configuration files from being writen out or updated.</summary>
		public static bool ReadOnlyConfigurationFiles
		{
			get { return s_ReadOnlyConfigurationFiles; }
		}


        /// <summary>Implementation class UID.</summary>
        public static string ImplementationClassUID
        {
            get { return s_ImplementationClassUID; }
            set
            {
                // Limits are 64 characters for the UID and 16 for the version name; longer values
                // are rejected and the old value is kept.
                if (value.Length > c_ImplementationUIDLength)
                {
                    throw new ArgumentOutOfRangeException("ImplementationClassUID");
                }
                s_ImplementationClassUID = value;
            }
        }


        /// <summary>Dicom string version name</summary>
        public static string ImplementationVersionName
        {
            get { return s_ImplementationVersionName; }
            set
            {
                if (value.Length > c_ImplementationNameLength)
                {
                    throw new ArgumentOutOfRangeException("ImplementationVersionName");
                }
                s_ImplementationVersionName = value;
            }
        }

		/// <summary>ParseError object for passing parse error info from inner object</summary>
		public static ParseError ParseError
		{
			get { return m_ParseError; }
		}

		/// <summary>app start-up name</summary>
		public static string AppName
		{
			get { return s_AppName; }
		}
		/// <summary>Configuration Manager</summary>
		public static ConfigurationManager ConfigurationManager
        {
            get { return s_ConfigurationManager; }
        }

        /// <summary>Data Dictionary - Master dictionary. Must be initialized at startup.</summary>
        public static DataDictionary DataDictionary
        {
            get { return s_DataDictionary; }
        }


        /// <summary>Configuration File Directory</summary>
        public static string ConfigDir
        {
            get { return s_ConfigDir; }
        }


        /// <summary>Add to global path dictionary (overwrite similar named if exists)</summary>
        public static void AddPath(string name,string path)
        {
            // Keys are lowercased and wrapped in braces so that Path can look up a "{name}" token
            // without regard to case.
            string key = "{" + name.ToLower() + "}";
            // Removing first lets a later AddPath overwrite an existing key, because
            // StringDictionary.Add throws on duplicates.
            s_Paths.Remove(key);
            s_Paths.Add(key,path);
        }
        #endregion Server.Lib Global Properties


        #region Server.Lib Global Variables

        /// <summary>Global initialization - should be called once at application startup</summary>
        ///<param name="appName">Application name string</param>
        ///<param name="configurationDir">Configuration directory. May contain '{xxx} name</param>
        ///<param name="readOnlyConfigurationFiles">true to prevent Configuration files from being writen out or updated</param>
        ///<exception cref="FileNotFoundException"/>
        ///<exception cref="ArgumentOutOfRangeException"/>
        ///<exception cref="FileNotFoundException"> if ApplicationBase not found</exception>
		public static void Start(string appName,string configurationDir, bool readOnlyConfigurationFiles)
        {
            // Later calls return at once, so arguments passed after the first call are ignored;
            // the flag is set before any work, so if startup throws partway, later calls still do
            // nothing.
            if (s_Started) { return; }
            s_Started = true;
            s_AppName = appName;
			
			// All User Directory - directory that anyone running on machine can see (persists app version changes)
			string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			// Falls back to ALLUSERSPROFILE when the common data folder is not reported; if both
			// are empty, startup fails.
			if (appDataPath == null || appDataPath == string.Empty)
			{
				appDataPath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
			}
			// User defined data area. Works for ALL Windows OS.
			if (appDataPath == null || appDataPath == string.Empty)
			{
				throw new ApplicationException("Error finding common application data directory");
			}
			appDataPath = System.IO.Path.Combine(appDataPath, "Pririren");
			
			appDataPath = System.IO.Path.Combine(appDataPath, appName);
			AddPath("CommonApplicationData", appDataPath);



			AppDomain domain = AppDomain.CurrentDomain;
            string appPath = domain.SetupInformation.ApplicationBase;

			// Most paths override with a standard trailing '\' and strange things break in option code,
			// so make sure that appbase has no trailing '\'.
			appPath = appPath.TrimEnd('\\');
			if (!Directory.Exists(appPath))
            {
                string msg = string.Format("ApplicationBase directory not found!. AppBase {0}", appPath);
                throw new ApplicationException(msg);
            }
			AddPath("ApplicationBase", appPath);

            // configurationDir may use {CommonApplicationData} or {ApplicationBase}, because both
            // are registered above.
            s_ConfigDir = Path(configurationDir);
			AddPath("Config", s_ConfigDir);
			s_ReadOnlyConfigurationFiles = readOnlyConfigurationFiles;

			// In read-only mode the folder is never created, so the config directory must already
			// exist.
			if (!s_ReadOnlyConfigurationFiles)
            {
                if (!Directory.Exists(s_ConfigDir))
                {
                    Directory.CreateDirectory(s_ConfigDir);
                }
            }
            // Logging starts only after the config directory is known, since that directory is
            // passed to the logger.
            LogMsg.Start(s_ConfigDir,"Reliable.LorbeRio");


            // Start Configuration Manager here and load in its config file.
            s_ConfigurationManager = new ConfigurationManager();
            string fileName = Path("{Config}\\LorbeRio.Config.xml");
            if (!File.Exists(fileName))
            {
                s_ConfigurationManager.Create();
            }
            else
            {
                s_ConfigurationManager.Load(); // Load Config.Lib configuration file and create paths
				// Paths from the config file are added after the built-in ones, so an entry with
				// the same name replaces a built-in path.
				foreach (PathItem item in s_ConfigurationManager.Paths)
				{
					AddPath(item.Name, item.Location);

				}
            }
			// Runs in both branches, so newly created and loaded configurations are both checked
			// before they are stored.
			s_ConfigurationManager.CheckForMissingNodes();
			if (!readOnlyConfigurationFiles)
            {
                s_ConfigurationManager.Store("Storing possible changes from Loading");
            }

            string dataDictName = Path(@"{Config}\DataDictionary.ImplicitVR.xml");
            // A missing dictionary file is not an error; the dictionary simply stays as
            // constructed.
            if (File.Exists(dataDictName))
            {
                s_DataDictionary.LoadDataDictionary(dataDictName);
            }
			DicomStreamManager.Load();
		}


		/// <summary>Expand {appbase} class path, returning new path.</summary>
		///<exception cref="ArgumentOutOfRangeException"/>
		public static string Path(string path)
        {
            for (;;)
            {
                // Expands one token per pass until no '{' is left, and then returns the full path.
                int nLeft = path.IndexOf('{');
                if (nLeft < 0)
                {
                    return System.IO.Path.GetFullPath(path);
                }
                // This searches for the first '}' anywhere, not the one after nLeft, so a stray
                // '}' earlier in the path gives a wrong key or a negative length.
                int nRight = path.IndexOf('}');
                if (nRight < 0)
                {
                    throw new ApplicationException(string.Format("Error expanding path '{0}'. Missing '}}'", path));
                }
                string key = path.Substring(nLeft, nRight - nLeft + 1);
				string keyLower = key.ToLower();  // in case someone uses {appbase} wrongly, we will still run
				string val = s_Paths[keyLower];
                if (val == null)
                {
                    throw new ApplicationException(string.Format("Error expanding path '{0}'. '{1}' not in dictionary", path, key));
                }
                // Replace substitutes every occurrence of the token at once; a value that itself
                // contains an unknown '{...}' token makes a later pass throw.
                path = path.Replace(key, val);
            }
        }
        #endregion Server.Lib Global Variables
	}

}
