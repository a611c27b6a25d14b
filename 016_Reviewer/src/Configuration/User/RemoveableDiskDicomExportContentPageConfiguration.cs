using System;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Export of DICOM files to a removable drive, optionally with a DICOMDIR.
    /// </summary>
    [Serializable]
    public class RemoveableDiskDicomExportContentPageConfiguration : ExportContentPageConfigurationBase
    {
        /// <summary>
        /// Public fields are serialized alongside the properties.
        /// </summary>
        public String _driveLetter;
        public String _exportFolderName;
        public bool _writeAllFilesToSameFolder;
        public bool _createDicomDir;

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

        public bool WriteAllFilesToSameFolder
        {
            get { return _writeAllFilesToSameFolder; }
            set { _writeAllFilesToSameFolder = value; }
        }

        public bool CreateDicomDir
        {
            get { return _createDicomDir; }
            set { _createDicomDir = value; }
        }

        /// <summary>
        /// An empty drive letter and folder name mean nothing is chosen yet.
        /// </summary>
        public RemoveableDiskDicomExportContentPageConfiguration()
        {
            this.DriveLetter = String.Empty;
            this.ExportFolderName = String.Empty;
            this.WriteAllFilesToSameFolder = false;
            this.CreateDicomDir = false;
        }
    }
}
