using System;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Export of JPEG files to a removable drive.
    /// </summary>
    [Serializable]
    public class RemoveableDiskJpegExportContentPageConfiguration : ExportContentPageConfigurationBase
    {
        /// <summary>
        /// Public fields are serialized alongside the properties.
        /// </summary>
        public String _driveLetter;
        public String _exportFolderName;
        public int _imageQuality;
        public bool _writeAllFilesToSameFolder;

        public String DriveLetter
        {
            get { return _driveLetter; }
            set { _driveLetter = value; }
        }

        public String ExportFolderName
        {
            get { return _exportFolderName; }
            set { _exportFolderName = value; }
        }

        public int ImageQuality
        {
            get { return _imageQuality; }
            set { _imageQuality = value; }
        }

        public bool WriteAllFilesToSameFolder
        {
            get { return _writeAllFilesToSameFolder; }
            set { _writeAllFilesToSameFolder = value; }
        }

        /// <summary>
        /// Quality 100 is the top of the JPEG range. The drive and folder start empty.
        /// </summary>
        public RemoveableDiskJpegExportContentPageConfiguration()
        {
            this.DriveLetter = String.Empty;
            this.ExportFolderName = String.Empty;
            this.ImageQuality = 100;
            this.WriteAllFilesToSameFolder = false;
        }
    }
}
