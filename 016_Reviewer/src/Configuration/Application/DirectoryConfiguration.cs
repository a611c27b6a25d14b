using System;
using System.IO;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// Folder settings: the local DICOM database, the XDS documents put on discs, the folder
    /// JPEG exports to removable disks go to, and the label, viewer and editor paths. Equality is by value.
    /// </summary>
    [Serializable]
    public class DirectoryConfiguration
    {
        private string _localDatabasePath;
        private string _xdsDocumentPath;
        private string _removableJpegExportFolder;

        public string LocalDatabasePath
        {
            get { return _localDatabasePath; }
            set { _localDatabasePath = value; }
        }

        public string XdsDocumentPath
        {
            get { return _xdsDocumentPath; }
            set { _xdsDocumentPath = value; }
        }

        public string RemovableJpegExportFolder
        {
            get { return _removableJpegExportFolder; }
            set { _removableJpegExportFolder = value; }
        }

        // The label files, viewers and Sony editor that the Folders page sets.
        public string StandardSureThingLabelFilePath { get; set; }
        public string MyBabyCdSureThingLabelFilePath { get; set; }
        public string StandardEverestLabelFilePath { get; set; }
        public string MyBabyCdEverestLabelFilePath { get; set; }
        public string DicomViewerPath { get; set; }
        public string PatientViewerPath { get; set; }
        public string MyBabyCDViewerPath { get; set; }
        public string SonyLabelFilePath { get; set; }
        public string SonyEditorFilePath { get; set; }

        /// <summary>
        /// Defaults: the database in the application data folder, XDS documents in its "Xds"
        /// subfolder, and JPEG exports to the root of the removable disk.
        /// </summary>
        public DirectoryConfiguration()
        {
            _localDatabasePath = ConfigurationManager.GetApplicationDatapath();
            _xdsDocumentPath = Path.Combine(_localDatabasePath, "Xds");
            _removableJpegExportFolder = string.Empty;
        }

        public override bool Equals(object obj)
        {
            DirectoryConfiguration dc = obj as DirectoryConfiguration;
            if ((object)dc == null)
            {
                return false;
            }

            return AreEqual(this, dc);
        }

        public override int GetHashCode()
        {
            return (_localDatabasePath ?? string.Empty).GetHashCode();
        }

        public static bool operator ==(DirectoryConfiguration dcA, DirectoryConfiguration dcB)
        {
            if (ReferenceEquals(dcA, dcB))
            {
                return true;
            }

            if (((object)dcA == null) || ((object)dcB == null))
            {
                return false;
            }

            return AreEqual(dcA, dcB);
        }

        public static bool operator !=(DirectoryConfiguration dcA, DirectoryConfiguration dcB)
        {
            return !(dcA == dcB);
        }

        private static bool AreEqual(DirectoryConfiguration a, DirectoryConfiguration b)
        {
            return a._localDatabasePath == b._localDatabasePath &&
                a._xdsDocumentPath == b._xdsDocumentPath &&
                a._removableJpegExportFolder == b._removableJpegExportFolder &&
                a.StandardSureThingLabelFilePath == b.StandardSureThingLabelFilePath &&
                a.MyBabyCdSureThingLabelFilePath == b.MyBabyCdSureThingLabelFilePath &&
                a.StandardEverestLabelFilePath == b.StandardEverestLabelFilePath &&
                a.MyBabyCdEverestLabelFilePath == b.MyBabyCdEverestLabelFilePath &&
                a.DicomViewerPath == b.DicomViewerPath && a.PatientViewerPath == b.PatientViewerPath &&
                a.MyBabyCDViewerPath == b.MyBabyCDViewerPath &&
                a.SonyLabelFilePath == b.SonyLabelFilePath && a.SonyEditorFilePath == b.SonyEditorFilePath;
        }
    }
}
