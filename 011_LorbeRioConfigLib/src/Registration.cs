using System;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Windows;
using System.Threading;

namespace LorbeRio.Config.Lib
{
	/// <summary>
    /// Summary description for Registration.
	/// </summary>
    public class Registration
	{
        private const bool TraceFlag = true;
        private const string RegFile = "LorbeRio.License.xml";
        private const string RegistrationIdStr = "registrationid";
        private const string LogonIdStr        = "logonid";
        private const string MacAddressesStr   = "macaddresses";
        private const string LicenseDateRange  = "licensedaterange";

		/// <summary>
        /// Set RequireRegistration to false to allow  computers to be run 
		/// without performing a registration.  Administrative parameters
        /// setting are still required for all computers.  Registration is a special list of
        /// additional paramters to be applied to named computers.
        /// Set RequireRegistration to true to cause the  application  to terminate
		/// when the special computer registration is not present.
		/// </summary>
        public static bool RequireRegistration
		{ 
			// Always false, so a missing or invalid license only leaves Valid false and nothing
			// here terminates the application.
			get { return false; }
		} // requireRegistration

        /// <summary>
        /// Set RequitreEncryption to false to not validate parameter files.
        /// No sense decrypting file if not being validated.
        /// </summary>
        public static bool RequireEncryption
        {
            get { return true; }
        } // RequireEncryption

	    /// <summary>
        /// Valid is set to true when there exists a valid LorbeRio.License.xml file
        /// </summary>
        public static bool Valid
        {
            get { return s_Valid; }
        } // Valid

        //----[ public static functions ]----

        /// <summary>
        /// Get Xml Document for this object
        /// </summary>
        public static XmlDocument Doc
        {
            get { return s_ConfigXml.Doc; }
        } // Doc

        /// <summary>
		/// Returns the logon id guid for logon registration
		/// </summary>
        public static Guid LogonId
		{
			get 
			{
                return s_ConfigXml.GetCustomGuid( LogonIdStr, Guid.Empty ); 
			}
			
			set 
			{ 
                s_ConfigXml.SetCustomGuid( LogonIdStr, value );
			}
		}

        /// <summary>
        /// Returns the registration id guid for logon registration
        /// </summary>
        public static Guid RegistrationId
        {
            get
            {
                return s_ConfigXml.GetCustomGuid( RegistrationIdStr, Guid.Empty );
            }

            set
            {
                s_ConfigXml.SetCustomGuid( RegistrationIdStr, value );
            }
        }

        /// <summary>
        /// Get MacAddresses node.
        /// </summary>
        public static string MacAddresses
        {
            get
            {
                return s_ConfigXml.GetCustomString( MacAddressesStr, "" );
            }

            set
            {
                s_ConfigXml.SetCustomString( MacAddressesStr, value );
            }
        } // MacAddresses

        /// <summary>
        /// Get path for configuration files, e.g.
        /// E:/TrialsCode/LorbeRio/src/DicomReader/bin/Debug/../Config/LorbeRio.License.xml
        /// </summary>
        /// <returns></returns>
        public static string ConfigPath()
        {
            AppDomain currDomain = AppDomain.CurrentDomain;
            string appBase = currDomain.SetupInformation.ApplicationBase;
            appBase = appBase.TrimEnd( '\\' );
            // The license file sits in a Config folder that is a sibling of the application base
            // directory.
            string regPath = Path.Combine( appBase, "..", "Config", RegFile );
            return regPath;
        } // ConfigPath

        /// <summary>
		/// Stores the MAC addresses of this machine in the registration data.
		/// </summary>
		public static void SaveMacAddrs()
        {
            ManagementObjectCollection adapters = SelectMacAddrs();
            string macAddresses = "";
            foreach (ManagementObject o in adapters)
            {
                string macAddr = (string)o["MACAddress"];
                // A null MACAddress would throw here, unlike in CompareMacAddrs, which skips such
                // adapters.
                macAddr        = macAddr.ToUpper().Trim();
                // The list is comma separated with no spaces, for example
                // "00-11-22-33-44-55,66-77-88-99-AA-BB", the same form CompareMacAddrs splits on.
                if (macAddresses.Length > 0)
                {
                    macAddresses += ",";
                }
                macAddresses += macAddr;
            }

            // Only the in-memory registration data is changed; nothing here writes the license
            // file back to disk.
            MacAddresses = macAddresses;
        } // SaveMacAddrs

		/// <summary>
        /// Constructor.
		/// </summary>
        public Registration()
		{
		} // Registration

        /// <summary>
        /// Static Constructor initializes static fields.
        /// </summary>
        static Registration()
        {
            FileStream inputStream = null;
            s_Valid = false;
            try
            {
                s_ConfigXml = new ConfigXml();
                string regPath = ConfigPath();
                XmlDocument doc = null;
                if (File.Exists(regPath))
                {
                    try
                    {
                        inputStream = File.Open(regPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        // RequireEncryption is a constant true, so the plain XmlDocument branch
                        // below is never taken.
                        if (RequireEncryption)
                        {
                            string rsaParms =
                                "" +
                                "<RSAKeyValue>" +
                                "<Modulus>...</Modulus>" +
                                "<Exponent>...</Exponent>" +
                                "<P>...</P>" +
                                "<Q>...</Q>" +
                                "<DP>...</DP>" +
                                "<DQ>...</DQ>" +
                                "<InverseQ>...</InverseQ>" +
                                "<D>...</D>" +
                                "</RSAKeyValue>";
                            Cryptography crypto = new Cryptography( rsaParms );
                            doc = crypto.ReadEncryptedXml( inputStream );
                        }
                        else
                        {
                            doc = new XmlDocument();
                            doc.Load( inputStream );
                        }

                        // Set XmlNode for registration data in this node
                        XmlNode ident = doc.DocumentElement["ident"];
                        s_ConfigXml.Load( doc, ident );

                        // The date check runs before the address check, so an expired license
                        // fails without querying WMI.
                        CheckDateRange();
                        CompareMacAddrs();
                        // Valid becomes true only when decryption, loading, the date range and the
                        // address comparison all succeed; any exception leaves it false.
                        s_Valid = true;
                    }
                    catch
                    {
                        // Clearing doc makes the fallback below replace whatever was partially
                        // loaded, so the accessors always read from a well-formed empty
                        // registration on failure.
                        doc = null;
                    }
                }
                if (doc == null)
                {
                    // If file not found, or access error, then set 
                    // s_ConfigXml to an empty document.
                    doc = new XmlDocument();
                    // This skeleton has the same root, nodes and ident elements that
                    // RegistrationNode and the Guid and string accessors look up, so lookups
                    // return their defaults instead of failing.
                    doc.LoadXml( "<registration><nodes></nodes><ident></ident></registration>" );
                    s_ConfigXml.Load( doc, doc.DocumentElement["ident"] );
                }
            } // try
            finally
            {
                if (inputStream != null)
                {
                    inputStream.Close();
                }
            }
        } // Registration

		/// <summary>
		/// Get collection of MAC addresses for this machine.
		/// </summary>
		private static ManagementObjectCollection SelectMacAddrs()
		{
            // On a system booting after a crash, the system has to download and install the
            // network administration software, exit and restart, and then look for mac addrs.
            // On slower systems, this exceeds the default 20 second timeout intervals.

            DateTime start = DateTime.Now;

            // Loops until the WMI query succeeds or the retry window runs out; the last failure is
            // rethrown unchanged to the caller.
            for(;;)
            {
                try
                {
                    string selectPhrase = "select MACAddress,AdapterType,DeviceID,NetConnectionID,ProductName,ServiceName\r\n";
                    selectPhrase       += "from Win32_NetworkAdapter\r\n";
                    selectPhrase       += "WHERE\r\n";
                    selectPhrase       += "(\r\n";
                    // AdapterTypeId 0 selects only adapters of that type, so other adapter types
                    // never appear in the saved or compared address lists.
                    selectPhrase       += "(AdapterTypeId=0)\r\n";            // exclude phone line AdapterTypeId=3
                    selectPhrase       += ")\r\n";
                    ObjectQuery oq = new ObjectQuery( selectPhrase );
                    ManagementObjectSearcher bios = new ManagementObjectSearcher(oq);  
                    ManagementObjectCollection adapters = bios.Get();
                    return adapters;
                }
                catch
                {
                    TimeSpan elapsed = DateTime.Now - start;
                    // Only the Minutes component of the TimeSpan is tested, so the retry loop
                    // gives up once at least five minutes have passed since the first attempt,
                    // sleeping 30 seconds between tries (about ten attempts).
                    if (elapsed.Minutes >= 5)
                    {
                        throw;
                    }
                    System.Threading.Thread.Sleep( new TimeSpan( 0, 0, 0, 30, 0 ) );
                }
            } // for(;;)
		} // SelectMacAddrs

        /// <summary>
        /// Throws an application exception if the license dates do not
        /// encompass the current date.
        /// </summary>
        private static void CheckDateRange()
        {
            // A license with no licensedaterange element under the root has no time limit.
            XmlNode dateRange = s_ConfigXml.Doc.DocumentElement[LicenseDateRange];
            if (dateRange == null)
                return;
            // A range element missing start or end, or holding text DateTime.Parse rejects, throws
            // here and marks the license invalid.
            DateTime start = DateTime.Parse(dateRange["start"].InnerText);
            DateTime end = DateTime.Parse(dateRange["end"].InnerText);
            DateTime now = DateTime.Now;
            // Both bounds are inclusive and are compared in local time.
            if (now < start || now > end)
                throw new ApplicationException("license period is expired.");
        } // CheckDateRange

        /// <summary>
        /// Throws an exception if none of the registered MAC addresses
        /// belongs to this machine.
        /// </summary>
        private static void CompareMacAddrs()
        {
            char[] valuesSplit = new char[] { ',' };
            // The registered list is uppercased here while each adapter address is uppercased and
            // trimmed below, so entries saved with spaces around the commas will not match.
            string[] macAddrs = MacAddresses.ToUpper().Split(valuesSplit);
            ManagementObjectCollection adapters = SelectMacAddrs();
            foreach (ManagementObject o in adapters)
            {
                foreach (string macAddr in macAddrs)
                {
                    // Adapters that report no MACAddress are skipped rather than treated as a
                    // mismatch.
                    string regMacAddr = (string)o["MACAddress"];
                    if (regMacAddr != null)
                    {
                        regMacAddr = regMacAddr.ToUpper().Trim();
                        if (regMacAddr == macAddr)
                        {
                            // One matching address is enough; the machine does not need to carry
                            // every registered address.
                            return;
                        }
                    }
                }
            }
            int index;
            string addrsMsg = "MacAddresses for this machine:  ";
            index = 1;
            // The adapter query is run a second time to build the diagnostic text, which can again
            // wait up to the retry window.
            adapters = SelectMacAddrs();
            foreach (ManagementObject o in adapters)
            {
                string addr = (string)o["MACAddress"];
                if (addr == null)
                {
                    addr = "null";
                }
                addrsMsg += string.Format( "{0}. {1} ", index.ToString(), addr );
                addr = (string)o["AdapterType"];
                if (addr == null)
                {
                    addr = "null";
                }
                addrsMsg += string.Format( "['{0}' ", addr );
                addr = (string)o["DeviceID"];
                if (addr == null)
                {
                    addr = "null";
                }
                addrsMsg += string.Format( "'{0}' ", addr );
                addr = (string)o["NetConnectionID"];
                if (addr == null)
                {
                    addr = "null";
                }
                addrsMsg += string.Format( "'{0}' ", addr );
                addr = (string)o["ProductName"];
                if (addr == null)
                {
                    addr = "null";
                }
                addrsMsg += string.Format( "'{0}' ", addr );
                addr = (string)o["ServiceName"];
                if (addr == null)
                {
                    addr = "null";
                }
                addrsMsg += string.Format( "'{0}'] ", addr );
                index++;
            }
            index = 1;
            addrsMsg += "Registered MacAddresses:  ";
            foreach (string macAddr in macAddrs)
            {
                addrsMsg += string.Format( "{0}. {1}. ", index.ToString(), macAddr );
                index++;
            }
            // The text assembled in addrsMsg is not part of the thrown exception, and the static
            // constructor catches this exception, so the only visible effect is that Valid stays
            // false.
            throw new Exception( "Invalid Mac Addr" );
        } // CompareMacAddrs

        private static XmlNode RegistrationNode(string registrationPath)
        {
            XmlElement currNode = s_ConfigXml.Doc.DocumentElement;
            if (currNode == null)
                return null;

            const char c_sep = '/';
            char[] sep = { c_sep };
            string[] levels = registrationPath.Split(sep);

            // Each level of a path such as "a/b" is looked up under a nodes child, so "a/b"
            // resolves root/nodes/a/nodes/b; any missing step returns null.
            for (int i = 0; i < levels.Length; ++i)
            {
                // The cast throws if a nodes or level entry is not an element, for example a
                // comment.
                currNode = (XmlElement)currNode[ "nodes" ];
                if (currNode == null)
                    return null;

                currNode = (XmlElement)currNode[ levels[ i ] ];
                if (currNode == null)
                    return null;
            }
            return currNode;
        } // RegistrationNode

        public static bool Registered( string registrationPath, string requiredRegistrationValue )
        {
            XmlNode currNode = RegistrationNode( registrationPath );
            if (currNode == null )
                return false;

            XmlNode regInfo = currNode[ "setting" ];
            if (regInfo == null)
                return false;

            // A setting element with no value attribute throws here instead of returning false.
            string regValueStr = (string)regInfo.Attributes[ "value" ].Value;
            // The comparison ignores case, so "Yes" and "yes" both match.
            if (regValueStr.ToLower() != requiredRegistrationValue.ToLower())
                return false;
            return true;
        } // Registered

        public static int RegisteredValueInt32( string registrationPath, int defaultValue )
        {
            XmlNode currNode = RegistrationNode( registrationPath );
            if (currNode == null)
                return defaultValue;

            XmlNode regInfo = currNode[ "setting" ];
            if (regInfo == null)
                return defaultValue;

            string regValueStr = (string)regInfo.Attributes[ "value" ].Value;
            // A value that does not parse as an Int32, or overflows it, yields defaultValue.
            try
            {
                return Convert.ToInt32( regValueStr ); ;
            }
            catch
            {
            }
            return defaultValue;
        } // RegisteredValueInt32

        //----[ private static fields ]----

        private static bool s_Valid;
        private static ConfigXml s_ConfigXml; // The XML that is the configuration file

    } // Registration
} // LorbeRio.Config.Lib
