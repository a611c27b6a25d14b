using System;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Export of JPEG files to a folder on the file system.
    /// </summary>
    [Serializable]
    public class JpegFileSystemExportContentPageConfiguration : ExportContentPageConfigurationBase
    {
        /// <summary>
        /// These fields are public, so XmlSerializer writes them as elements in addition to the
        /// properties.
        /// </summary>
        public String _exportFolderPath;
        public int _imageQuality;
        public bool _writeAllFilesToSameFolder;

        public String ExportFolderPath
        {
            get { return _exportFolderPath; }
            set { _exportFolderPath = value; }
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
        /// Quality 100 is the top of the 0 to 100 JPEG range. The folder starts empty, so nothing
        /// is chosen yet.
        /// </summary>
        public JpegFileSystemExportContentPageConfiguration()
        {
            this.ExportFolderPath = String.Empty;
            this.ImageQuality = 100;
            this.WriteAllFilesToSameFolder = false;
        }
    } //end of class
}
