/*
 * Holds process-wide application state in static fields: values taken from the command line or the
 * ClickOnce activation URL, PACS connection settings, whether the program runs from CD or
 * removable media, and a decrypted license XML document. The static constructor gives the license
 * document an empty root, then tries to load the license file and create the data directory,
 * ignoring any failure. ProcessCommandLine fills the command-line fields, decides the run-from-CD
 * flag, reloads the license and applies activation changes through ActivationManager. License
 * values (pdata and the uid list) are reached through GetNode, which adds missing elements under
 * the root. SaveLicenseFile copies the uid list into the XML before re-encrypting the whole
 * document.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections;
using System.Text;

using System.IO;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

using Reviewer.Common.Activation;
using System.Xml;
using LorbeRio.Common.Lib.DataElement;
using System.Deployment.Application;

namespace Reviewer.Common.Utility
{
	public static class AppInfo
	{
        /// <summary>
        /// Keys looked up in the ClickOnce query string and in SetClickOnceArgs to find the vertex
        /// directory and its comma-separated study UIDs.
        /// </summary>
        const string _vertexDir = "VertexDir";
        const string _vertexStudyUids = "VertexStudyUids";
		/// <summary>
		/// Element names inside the license XML: pdata and uids sit directly under the root, and
		/// each uid is a child element of uids.
		/// </summary>
		public const string License_PDataName = "pdata";
		public const string License_UidsName = "uids";
		public const string License_UidName = "uid";
		public const string LicenseFileName = "Pririren.License.exml";
		/// <summary>
		/// Replaced by each successful LoadLicenseFile; the static constructor first gives it an
		/// empty root so GetNode works even when no license file exists.
		/// </summary>
		static XmlDocument _licenseDoc = null;

        /// <summary>
        /// When non-null, ProcessCommandLine simulates running from CD and IsLicensedUid accepts
        /// every UID.
        /// </summary>
        static string _ForceRunFromCD = null;
        static string[] _CommandLineFiles = null;
		static string [] _CommandLineStudyUids = null;
		static string [] _CommandLinePatientIds = null;
		static string [] _CommandLineAccessionNums = null;
        static string _CommandVertexDir = null;
        static string[] _commandLineVertexStudyUIDs = null;

        static string _WadoUrl=string.Empty;
        static string _PacsHost=string.Empty;
        /// <summary>
        /// Stays -1 until a PACSPORT= argument is parsed.
        /// </summary>
        static int _PacsPort=-1;
        static string _ScuAeTitle=string.Empty;
        static string _PacsAeTitle=string.Empty;
        /// <summary>
        /// Set by the -senddelay option, which the usage text describes in seconds.
        /// </summary>
        static int _sendDelay = 0;
        /// <summary>
        /// Set by ProcessCommandLine from the drive type of the current directory; while true,
        /// SaveLicenseFile writes nothing and IsLicensedUid checks UID prefixes.
        /// </summary>
        static bool _isRunningFromCD = false;
        static string _nmsdvdLogPath = string.Empty;
		/// <summary>
		/// Only consulted when the RestrictedAccess feature is active.
		/// </summary>
		static bool _adminAuthenticated = false;



        public static string ForceRunFromCD { get { return _ForceRunFromCD; } }
        public static string [] CommandLineFiles { get { return _CommandLineFiles; } set { _CommandLineFiles = value; } }
		public static string [] CommandLineStudyUids { get { return _CommandLineStudyUids; } set { _CommandLineStudyUids = value; } }
		public static string [] CommandLinePatientIds { get { return _CommandLinePatientIds; } set { _CommandLinePatientIds = value; } }
		public static string [] CommandLineAccessionNums { get { return _CommandLineAccessionNums; } set { _CommandLineAccessionNums = value; } }
        public static string CommandLineVertexDir { get { return _CommandVertexDir; } set { _CommandVertexDir = value; } }
        public static string[] CommandLineVertexStudyUIDs { get { return _commandLineVertexStudyUIDs; } set { _commandLineVertexStudyUIDs = value; } }

        public static string WadoUrl { get { return _WadoUrl; } set { _WadoUrl = value; } }
        public static string PacsHost { get { return _PacsHost; } set { _PacsHost = value; } }
        public static int PacsPort { get { return _PacsPort; } set { _PacsPort = value; } }
        public static string ScuAeTitle { get { return _ScuAeTitle; } set { _ScuAeTitle = value; } }
        public static string PacsAeTitle { get { return _PacsAeTitle; } set { _PacsAeTitle = value; } }
        public static int SendDelay { get { return _sendDelay; } set { _sendDelay = value; } }
        public static bool IsRunningFromCD { get { return _isRunningFromCD; } }
        public static string NmsdvdLogPath 
        {
            get
            { return _nmsdvdLogPath; }
        }
        /// <summary>
        /// Evaluated on every read from the current activation: true whenever ExportSonyUPB is
        /// absent.
        /// </summary>
        public static bool SonyPrinterAuthenticated
        {
            get
            {
                return !(ActivationManager.Activation.HasFeature(Feature.ExportSonyUPB));
            }
        }
        /// <summary>
        /// Without the RestrictedAccess feature every user counts as admin; with it, only after the
        /// setter has stored true.
        /// </summary>
        public static bool AdminAuthenticated
        {
            get
            {
                return ((!(ActivationManager.Activation.HasFeature(Feature.RestrictedAccess)))
                              || (_adminAuthenticated)
                       );
            }
            set
            {
                _adminAuthenticated = value;
            }
        }


		/// <summary>
		/// The getter reloads and decrypts the license file on every read and turns any exception
		/// into null; if the file is absent, the in-memory document is read instead.
		/// </summary>
		public static string PData
		{
			get
			{
				try 
				{
					LoadLicenseFile();
					XmlNode node = GetNode(_licenseDoc, License_PDataName);
					return node.InnerText;                
				}
				catch
				{
					return null;
				}
			}
			// The setter reloads first so the change is made on the latest file contents, then
			// saves the uid list and the whole document; unlike the getter, it lets exceptions
			// propagate.
			set
			{
				LoadLicenseFile();
				XmlNode node = GetNode(_licenseDoc, License_PDataName);
				node.InnerText = value;
				SaveLicenseFile();
			}
		}
		/// <summary>
		/// Under an activated ClickOnce deployment the license lives in the application's base
		/// directory; otherwise it lives in the application settings folder given by
		/// ConfigurationManager.
		/// </summary>
		public static string LicenseFilePath
		{
			get 
			{
                string licFileDir = null;
                if ((AppDomain.CurrentDomain.ActivationContext != null)
                     && isNetworkDeployed())
                {
                    licFileDir = AppDomain.CurrentDomain.BaseDirectory;
                }
                else
                {
                    licFileDir = Reviewer.Configuration.ConfigurationManager.GetApplicationSettingsPath();
                }
                String path = Path.Combine(licFileDir, LicenseFileName);
				return path;
			}
		}
        /// <summary>
        /// In-memory copy of the license uid list. loadUidsFromLicenseFile replaces the list
        /// object, so a Uids reference taken before a reload keeps pointing at the old list.
        /// </summary>
        static List<string> _uids = new List<string>();
        public static List<string> Uids { get { return _uids; } }

		/// <summary>
		/// A missing file is only traced and leaves _licenseDoc and _uids as they were; decryption
		/// errors propagate to the caller.
		/// </summary>
		private static void LoadLicenseFile()
		{
            String path = LicenseFilePath;
			if (!File.Exists(path))
			{
				Trace.WriteLine(String.Format("License file '{0}' not found", LicenseFileName));
				return;
			}
			_licenseDoc = RSACrypt.DecryptXml(path);
			// Must follow decryption so the uid list matches the document just read.
			loadUidsFromLicenseFile();
    
		}
        /// <summary>
        /// Runs once before the first use of any AppInfo member.
        /// </summary>
        static AppInfo()
        {
            // The empty root gives GetNode a DocumentElement to attach to when no license file
            // loads.
            _licenseDoc = new XmlDocument();
            _licenseDoc.LoadXml("<root/>");
            // keep from crashing if no license will load
            try
            {
                LoadLicenseFile();
            }
            catch (Exception)
            {
            }
            try
            {
                // Failures while creating the data directory are ignored as well.
                string dpath = Reviewer.Configuration.ConfigurationManager.GetApplicationDatapath();
                if (!Directory.Exists(dpath))
                {
                    Directory.CreateDirectory(dpath);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Order matters: the uid list is copied into the XML before encryption; otherwise changes
        /// made to Uids would not reach the file.
        /// </summary>
        public static void SaveLicenseFile()
        {
            saveUidsToLicenseFile();
            SaveLicenseFile(_licenseDoc);
        }
		/// <summary>
		/// Does nothing while running from CD or removable media; otherwise the existing file is
		/// deleted before RSACrypt writes the new encrypted copy.
		/// </summary>
		public static void SaveLicenseFile(XmlDocument doc)
		{
            if (_isRunningFromCD)
                return;
			String path = LicenseFilePath;
			if (File.Exists(path))
				File.Delete(path);
			RSACrypt.EncryptXml(doc, path);
		}
		/// <summary>
		/// Clears every child of the uids element and rebuilds it from _uids in list order, so
		/// duplicate entries are written as duplicates.
		/// </summary>
		private static void saveUidsToLicenseFile()
		{
			XmlNode node = GetNode(_licenseDoc, License_UidsName);
			node.RemoveAll();
            foreach (String uid in _uids)
			{
				XmlNode child = _licenseDoc.CreateElement(License_UidName);
				child.InnerText = uid;
				node.AppendChild(child);
			}
		}
		/// <summary>
		/// Each child of uids contributes its InnerText whatever its element name; a license
		/// without uids gets an empty element added and yields an empty list.
		/// </summary>
		private static void loadUidsFromLicenseFile()
		{
            _uids = new List<string>();
            foreach (XmlNode node in GetNode(_licenseDoc, License_UidsName))
			    _uids.Add(node.InnerText);
		}

		/// <summary>
		/// Returns true only when this call created the directory; the Everyone full-control rule
		/// is applied in either case.
		/// </summary>
		public static bool CreateDirWithFullPermissions(string dir)
		{
			bool localCreated = false;

			// try to create the directory 
			if (! Directory.Exists(dir) )
			{
				Directory.CreateDirectory(dir);
				localCreated = true;
			}

			SetDirectoryAccessRuleFullControlAllUsers(dir);

			return localCreated;
		}


		/// <summary>
		/// Grants Everyone full control, inherited by subfolders and files; SetAccessRule replaces
		/// any existing allow rule for that account instead of adding a second one.
		/// </summary>
		public static void SetDirectoryAccessRuleFullControlAllUsers(string dir)
		{
			DirectorySecurity sec = Directory.GetAccessControl(dir);

			// Using this instead of the "Everyone" string means we work on non-English systems.
			SecurityIdentifier everyoneSID = 
				new SecurityIdentifier(WellKnownSidType.WorldSid, null);
 
			NTAccount everyone = (NTAccount)everyoneSID.Translate(typeof(NTAccount));
			
 
			sec.SetAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
				AccessControlType.Allow));
			Directory.SetAccessControl(dir, sec);
		}
		/// <summary>
		/// Looks up a direct child of the root by name and appends an empty one when it is absent,
		/// so callers always get a node; a document without a root element would throw.
		/// </summary>
		private static XmlNode GetNode(XmlDocument doc, String xmlNodeName)
		{
            XmlNode root = doc.DocumentElement;
			XmlNode node = root[xmlNodeName];
			if (node == null)
			{
				node = doc.CreateElement(xmlNodeName);
				doc.DocumentElement.AppendChild (node);

			}
			return node;
		}


        /// <summary>
        /// Tri-state value for an on/off option, where Unchanged leaves activation as it is.
        /// </summary>
        private enum OptionValue { On, Off, Unchanged };

		/// <summary>
		/// Reports usage by throwing ApplicationException with the help text, so each call ends
		/// ProcessCommandLine with that exception.
		/// </summary>
		private static void Usage()
		{
			StringBuilder sb = new StringBuilder ();
			sb.AppendLine("Command line arguments");
            sb.AppendLine("-help show help message box.");
            sb.AppendLine("-senddelay {seconds} Time in seconds to pause between C-STORE-RQs");
			sb.AppendLine("-cd {drive} Run program like it is on a cd. (debug version only)");
			sb.AppendLine("-activate Activate program license (debug version only)");
            sb.AppendLine("-edition {cd standard administrator obstetrics enterprise md} (debug version only)");
			sb.AppendLine("-option {duet se} {on off} (debug version only)");
			throw new ApplicationException(sb.ToString());
		}
        /// <summary>
        /// Arguments starting with '-' are options matched case-insensitively; NAME=value arguments
        /// set settings or collect study UIDs, accession numbers and patient IDs; any other
        /// argument is taken as a file path. Unknown NAME keys are ignored, while unknown or
        /// incomplete '-' options throw through Usage.
        /// </summary>
        public static void ProcessCommandLine(string[] args, bool skipClickOnceParsing = false)
        {
            List<string> files = new List<string>();
            List<string> studyInstanceUids = new List<string>();
            List<string> accessionNums = new List<string>();
            List<string> patientIds = new List<string>();
            int i = 0;
            OptionValue duetOption = OptionValue.Unchanged;
            OptionValue seOption = OptionValue.Unchanged;
            bool activate = false;
            bool setEdition = false;
            uint edition = 0;
            // For a ClickOnce launch the vertex values come from the activation URL query; a
            // missing VertexStudyUids gives an empty array rather than null.
            if (isNetworkDeployed() && !skipClickOnceParsing)
            {
                // Check if url has query string parameters
                IDictionary<string, string> parameters = GetQueryStringParameters();
                string vertexDir;
                string uids;
                // Dictionary lookups are case-sensitive, so the query must spell VertexDir and
                // VertexStudyUids exactly.
                parameters.TryGetValue(_vertexDir, out vertexDir);
                parameters.TryGetValue(_vertexStudyUids, out uids);

                CommandLineVertexDir = (vertexDir != null ? vertexDir : null);
                CommandLineVertexStudyUIDs = (uids != null ? uids.Split(",".ToCharArray()) : new string[] { });
            }

            while (i < args.Length)
            {
                string s = args[i++];
                // An empty string argument throws IndexOutOfRangeException here.
                if (s[0] == '-')
                {
                    switch (s.ToUpper().Trim())
                    {
                        case "-HELP":
                            Usage();
                            break;
                        case "-SENDDELAY":
                            // The option's value is the next argument, and i is advanced past it.
                            if (i < args.Length)
                            {
                                int delay;
                                if (int.TryParse(args[i++], out delay))
                                {
                                    SendDelay = delay;
                                }
                                else
                                    AppInfo.Usage();
                            }
                            else
                            {
                                AppInfo.Usage();
                            }
                            break;
                        case "-NMSDVDLOG":
                            if (i < args.Length)
                            {
                                _nmsdvdLogPath = args[i++];
                            }
                            else Usage();
                            break;
                        default:
                            Usage();
                            break;
                    }
                }
                else
                {
                    // Example: "PACSPORT=104" splits into two parts and sets PacsPort to 104,
                    // while "a=b=c" splits into three parts and is treated as a file.
                    string[] temp = s.Split(new char[] { '=' });
                    if (2 == temp.Length)
                    {
                        switch (temp[0].ToUpper().Trim())
                        {
                            case "WADOURL":
                                WadoUrl = temp[1];
                                break;
                            case "PACSHOST":
                                PacsHost = temp[1];
                                break;
                            case "PACSPORT":
                                // int.Parse throws FormatException for a non-numeric port, and
                                // nothing here catches it.
                                PacsPort = int.Parse(temp[1]);
                                break;
                            case "SCUAETITLE":
                                ScuAeTitle = temp[1];
                                break;
                            case "PACSAETITLE":
                                PacsAeTitle = temp[1];
                                break;
                            case "STUDYUID":
                                studyInstanceUids.Add(temp[1]);
                                break;
                            case "ACCESSIONNUM":
                                accessionNums.Add(temp[1]);
                                break;
                            case "PATIENTID":
                                patientIds.Add(temp[1]);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        files.Add(s);
                    }
                }
            }

            // These arrays are replaced on every call, so values from an earlier call are
            // discarded even when no matching arguments appear.
            CommandLineStudyUids = studyInstanceUids.ToArray();
            CommandLinePatientIds = patientIds.ToArray();
            CommandLineAccessionNums = accessionNums.ToArray();
            CommandLineFiles = files.ToArray();

            // simulation should cause license to be loaded. This mimics a real cd's behaviour (load license from exe's dir).
            // skip this step and we load cds license from data dir.
            if (_ForceRunFromCD != null)
            {
                Trace.WriteLine(String.Format("AppInfo() Simulating Running from CD {0}", ForceRunFromCD));
                _isRunningFromCD = true;
                LoadLicenseFile();
                ActivationManager.WriteInitialInstallationInformation(ActivationCodes.CDEditionCode);
            }
            else
            {
                // Uses the root of the current working directory, not the executable's location;
                // if the drive-type lookup throws, _isRunningFromCD keeps its previous value.
                string runningDir = System.IO.Path.GetPathRoot(Directory.GetCurrentDirectory());
                try
                {
                    DriveInfo di = new DriveInfo(runningDir);
                    DriveType type = di.DriveType;
                    if (DriveType.Removable == type || DriveType.CDRom == type)
                    {
                        Trace.WriteLine(String.Format("AppInfo() Running from CD/Removable"));
                        _isRunningFromCD = true;
                    }
                    else
                    {
                        _isRunningFromCD = false;
                    }
                }
                catch (Exception)
                {
                }
                LoadLicenseFile();
            }
            if (setEdition)
                ActivationManager.WriteInitialInstallationInformation(edition);

            switch (duetOption)
            {
                case OptionValue.On:
                    ActivationManager.Activation.ActivationEntries.Add(new ActivationEntryDuet());
                    break;
                case OptionValue.Off:
                    ActivationManager.Activation.RemoveFeature(Feature.ExportDuet);
                    break;
                case OptionValue.Unchanged:
                    break;
                default:
                    break;
            }
            switch (seOption)
            {
                case OptionValue.On:
                    ActivationManager.Activation.ActivationEntries.Add(new ActivationEntrySe());
                    break;
                case OptionValue.Off:
                    ActivationManager.Activation.RemoveFeature(Feature.ExportSe);
                    break;
                case OptionValue.Unchanged:
                    break;
                default:
                    break;
            }
            if (activate)
            {
                ActivationManager.Activation.ActivationEntries.Add(new ActivationEntryActivated());
            }
            if (setEdition)
                ActivationManager.WriteInitialInstallationInformation(edition);
        }
        /// <summary>
        /// Every UID is accepted unless the program runs from CD or removable media without
        /// simulation; in that case the first value of the UI element must start with one of the
        /// license uid prefixes.
        /// </summary>
        public static bool IsLicensedUid(LorbeRio.Common.Lib.DataElement.UI uid)
        {
            if (_ForceRunFromCD != null)
                return true;
            if (!_isRunningFromCD)
                return true;
            if (uid == null)
                return false;
            if (uid.Count < 1)
                return false;
            bool ret = false;

            // An empty uid list is seeded with the same two prefixes DicomInformation defines;
            // because this branch only runs from CD, SaveLicenseFile writes nothing and only the
            // in-memory list changes.
            if (Uids.Count == 0)
            {
                Uids.Add("2.16.840.1.114444");
                Uids.Add("1.2.840.114191");
                SaveLicenseFile();
            }
            foreach (string usid in Uids)
            {
                // This is a plain prefix test: "1.2.840.1141910" also matches the prefix
                // "1.2.840.114191".
                if (uid[0].StartsWith(usid))
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
        /// <summary>
        /// Resolves a StorageCommit folder in the parent of the application base directory,
        /// creating it if needed; for example, a base of C:\Prog\bin\ gives C:\Prog\StorageCommit.
        /// </summary>
        public static string GetStoreCommitDir()
        {
            string targetDir = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            targetDir = targetDir.TrimEnd("\\".ToCharArray());
            targetDir = Path.Combine(targetDir, "..");
            targetDir = Path.Combine(targetDir, "StorageCommit");
            // GetFullPath collapses the ".." into the real parent path.
            targetDir = Path.GetFullPath(targetDir);

            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            return targetDir;
        }

        /// <summary>
        /// ClickOnce (System.Deployment) does not exist under Mono, where its type fails to load
        /// when the method naming it is compiled: nothing counts as network deployed there.
        /// </summary>
        private static bool isNetworkDeployed()
        {
            try
            {
                return applicationIsNetworkDeployed();
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// NoInlining keeps the ApplicationDeployment reference inside this separate method, so a
        /// missing type shows up as a TypeLoadException in isNetworkDeployed's try block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool applicationIsNetworkDeployed()
        {
            return ApplicationDeployment.IsNetworkDeployed;
        }

        /// <summary>
        /// Builds a dictionary from the ClickOnce activation URL's query string. A bare value with
        /// no name lands under a null key and is dropped, and repeated keys come back from
        /// NameValueCollection as one comma-joined value. It is only called after
        /// isNetworkDeployed, since CurrentDeployment requires a ClickOnce launch.
        /// </summary>
        private static IDictionary<string, string> GetQueryStringParameters()
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            NameValueCollection nvc = new NameValueCollection();
            if (ApplicationDeployment.CurrentDeployment.ActivationUri != null)
            {
                string query = ApplicationDeployment.CurrentDeployment.ActivationUri.Query;

                if (!string.IsNullOrEmpty(query))
                {
                    nvc = System.Web.HttpUtility.ParseQueryString(query);
                }
                if (nvc != null
                    && nvc.AllKeys != null)
                {
                    foreach (string key in nvc.AllKeys)
                    {
                        if (key != null)
                            parameters.Add(key, nvc[key]);
                    }
                }
            }
            return parameters;
        }

        /// <summary>
        /// Each argument that contains a key name is split on '='; its second part is URL-unescaped
        /// and any further parts are ignored. For example, "VertexStudyUids=1.2%2C3.4" becomes the
        /// UIDs "1.2" and "3.4", while an argument with no '=' throws.
        /// </summary>
        public static void SetClickOnceArgs(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg.Contains(_vertexDir))
                {
                    string[] split = arg.Split(new char[] { '=' });
                    if (split.Length < 2)
                        throw new InvalidOperationException("ClickOnce command line VertexDir requires two components");
                    CommandLineVertexDir = Uri.UnescapeDataString(split[1]);
                }
                else if (arg.Contains(_vertexStudyUids))
                {
                    string[] split = arg.Split(new char[] { '=' });
                    if (split.Length < 2)
                        throw new InvalidOperationException("ClickOnce command line VertexStudyUids requires two components");
                    CommandLineVertexStudyUIDs = Uri.UnescapeDataString(split[1]).Split(",".ToCharArray());
                }
            }
        }
    }
}
