using System;

namespace Reviewer.Configuration.User
{
    [Serializable]
    public class DicomFileSystemExportContentPageConfiguration : ExportContentPageConfigurationBase
    {
        /// <summary>
        /// The fields are public as well as the properties, so the XML serializer writes each value
        /// twice, once under the field name and once under the property name.
        /// </summary>
        public string _exportFolderPath;
        public string ExportFolderPath
        {
            get { return _exportFolderPath; }
            set { _exportFolderPath = value; }
        }

        public bool _writeAllFilesToSameFolder;
        public bool WriteAllFilesToSameFolder
        {
            get { return _writeAllFilesToSameFolder; }
            set { _writeAllFilesToSameFolder = value; }
        }

        public bool _createDicomDir;
        public bool CreateDicomDir
        {
            get { return _createDicomDir; }
            set { _createDicomDir = value; }
        }


        /// <summary>
        /// A new configuration writes to an empty folder path, with one folder per item and no
        /// DICOMDIR.
        /// </summary>
        public DicomFileSystemExportContentPageConfiguration()
        {
            this.ExportFolderPath = string.Empty;
            this.WriteAllFilesToSameFolder = false;
            this.CreateDicomDir = false;
        }
    }
}
