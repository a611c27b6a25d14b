using System;

using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Reviewer.DataStructure;
using Reviewer.Common.Diagnostics;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Per-user export settings: one settings object per export destination page, plus the last
    /// chosen destination device and type. Loaded through Load(), which never returns null.
    /// </summary>
    [Serializable]
    public class ExportConfiguration : ConfigurationBase
    {        
        public const string ExportConfigurationFileName = @"Reviewer.Export.config";

        private DataDestinationDevice _dataDestinationDevice;
        private DataDestinationType _dataDestinationType;

        private BurnAndPrintExportContentPageConfiguration _burnAndPrint;
        private BurnDiscExportContentPageConfiguration _burnDisc;
        private DicomFileSystemExportContentPageConfiguration _dicomFileSystem;
        private DicomPeerExportContentPageConfiguration _dicomPeer;
        private JpegFileSystemExportContentPageConfiguration _jpegFileSystem;
        private RemoveableDiskDicomExportContentPageConfiguration _removeableDiskDicom;
        private RemoveableDiskJpegExportContentPageConfiguration _removeableDiskJpeg;
        private IrwfExportContentPageConfiguration _irwf;
        private EldetecExportContentPageConfiguration _eldetec;

        #region Public Properties

        public BurnAndPrintExportContentPageConfiguration BurnAndPrint
        {
            get { return _burnAndPrint; }
            set { _burnAndPrint = value; }
        }

        public BurnDiscExportContentPageConfiguration BurnDisc
        {
            get { return _burnDisc; }
            set { _burnDisc = value; }
        }

        public DicomFileSystemExportContentPageConfiguration DicomFileSystem
        {
            get { return _dicomFileSystem; }
            set { _dicomFileSystem = value; }
        }

        public DicomPeerExportContentPageConfiguration DicomPeer
        {
            get { return _dicomPeer; }
            set { _dicomPeer = value; }
        }

        public JpegFileSystemExportContentPageConfiguration JpegFileSystem
        {
            get { return _jpegFileSystem; }
            set { _jpegFileSystem = value; }
        }

        public RemoveableDiskDicomExportContentPageConfiguration RemoveableDiskDicom
        {
            get { return _removeableDiskDicom; }
            set { _removeableDiskDicom = value; }
        }

        public RemoveableDiskJpegExportContentPageConfiguration RemoveableDiskJpeg
        {
            get { return _removeableDiskJpeg; }
            set { _removeableDiskJpeg = value; }
        }

        public IrwfExportContentPageConfiguration Irwf
        {
            get { return _irwf; }
            set { _irwf = value; }
        }

        public EldetecExportContentPageConfiguration Eldetec
        {
            get { return _eldetec; }
            set { _eldetec = value; }
        }

        public DataDestinationDevice DestinationDevice
        {
            get { return _dataDestinationDevice; }
            set { _dataDestinationDevice = value; }
        }

        public DataDestinationType DestinationType
        {
            get { return _dataDestinationType; }
            set { _dataDestinationType = value; }
        }
        #endregion

        /// <summary>
        /// Every page is created here, so a new instance never holds a null page. A deserialized
        /// file that leaves an element out keeps the default created here.
        /// </summary>
        public ExportConfiguration()
        {
            BurnAndPrint = new BurnAndPrintExportContentPageConfiguration();
            BurnDisc = new BurnDiscExportContentPageConfiguration();
            DicomFileSystem = new DicomFileSystemExportContentPageConfiguration();
            DicomPeer = new DicomPeerExportContentPageConfiguration();
            JpegFileSystem = new JpegFileSystemExportContentPageConfiguration();
            RemoveableDiskDicom = new RemoveableDiskDicomExportContentPageConfiguration();
            RemoveableDiskJpeg = new RemoveableDiskJpegExportContentPageConfiguration();
            Eldetec = new EldetecExportContentPageConfiguration();
            Irwf = new IrwfExportContentPageConfiguration();
            
            // None for both means no destination has been picked yet.
            DestinationDevice = DataDestinationDevice.None;
            DestinationType = DataDestinationType.None;

        }

    #region Static Members

        /// <summary>
        /// The user copy lives in the user configuration directory. The default copy uses the same
        /// file name under the default configuration root.
        /// </summary>
        static public string ConfigPath()
        {
            return Path.Combine(UserConfiguration.UserConfigurationDirectory, ExportConfigurationFileName);
        }


        /// <summary>
        /// Throws if the file is missing, unreadable or not valid XML for this type. Callers catch
        /// this. Returns null if the root object is not an ExportConfiguration.
        /// </summary>
        static private ExportConfiguration DeSerialize(string path)
        {
            ExportConfiguration econfig = null;
            XmlReaderSettings xrSettings = new XmlReaderSettings();
            // Fragment conformance lets the reader accept input without a full document prolog.
            xrSettings.ConformanceLevel = ConformanceLevel.Fragment;
            xrSettings.IgnoreWhitespace = false;

            using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (XmlReader xr = XmlReader.Create(fs, xrSettings))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ExportConfiguration));
                    econfig = xs.Deserialize(xr) as ExportConfiguration;
                }
            }
            return econfig;
        }


        /// <summary>
        /// Tries the user file first, then the shipped default file, then a new instance. Each
        /// failure is traced and the next source is tried, so the result is never null.
        /// </summary>
        static public ExportConfiguration Load()
        {
            ExportConfiguration eConfig = null;
            string configPath;
            string defaultConfigPath;

            configPath = ConfigPath();
            defaultConfigPath = Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(), ExportConfigurationFileName);

            try
            {
                // A missing user file is not an error. It falls through to the default file
                // without a warning.
                if (File.Exists(configPath) == true)
                {
                    ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Loading user export configuration");
                    eConfig = DeSerialize(configPath);
                }
            }
            catch (Exception e)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Failed to load user export configuration: {0}.  Reason: {1}", configPath, e.Message);
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, e);
            }


            //we failed to load the user's configuration so load the defaults
            try
            {
                // The default is read only when the user file was absent or failed to deserialize.
                if (eConfig == null && File.Exists(defaultConfigPath) == true)
                {
                    ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Loading default export configuration");
                    eConfig = DeSerialize(defaultConfigPath);
                }
            }
            catch (Exception e)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Failed to load default export configuration: {0}.  Reason: {1}", defaultConfigPath, e.Message);
            }

            //everything failed so just create a new one
            if (eConfig == null)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Creating new export configuration");
                eConfig = new ExportConfiguration();
            }

            return eConfig;
        }

    #endregion


        /// <summary>
        /// Instance access to the user file path, used through ConfigurationBase.
        /// </summary>
        public override string GetConfigPath()
        {
            return ExportConfiguration.ConfigPath();
        }

    } //end of class
}
