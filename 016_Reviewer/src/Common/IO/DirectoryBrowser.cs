using System.Collections.Generic;
using System.IO;
using LorbeRio.Common.Media;

namespace Reviewer.Common.IO
{
    /// <summary>
    /// The removable drives the study explorer shows, keyed by drive letter, with the password
    /// of an encrypted disc.
    /// </summary>
    public static class DirectoryBrowser
    {
        private const string DicomDirFileName = "DICOMDIR";
        private static readonly Dictionary<char, RemovableDrive> _removableDrives = new Dictionary<char, RemovableDrive>();

        public static Dictionary<char, RemovableDrive> RemovableDrives
        {
            get { return _removableDrives; }
        }

        /// <summary>
        /// The registered drive the path lies on, or null.
        /// </summary>
        public static RemovableDrive GetRemovableDriveFromPath(string path)
        {
            string root = Path.GetPathRoot(Path.GetFullPath(path));
            RemovableDrive drive;
            if (string.IsNullOrEmpty(root) || !_removableDrives.TryGetValue(char.ToUpperInvariant(root[0]), out drive))
            {
                return null;
            }
            return drive;
        }

        /// <summary>
        /// True when the path lies on a registered removable drive whose DICOMDIR is an
        /// encrypted Part 10 file (one without the plain "DICM" prefix).
        /// </summary>
        public static bool DicomDirEncrypted(string path)
        {
            if (GetRemovableDriveFromPath(path) == null)
            {
                return false;
            }

            string dicomDir = Path.Combine(Path.GetPathRoot(Path.GetFullPath(path)), DicomDirFileName);
            if (!File.Exists(dicomDir))
            {
                return false;
            }

            using (FileStream stream = File.Open(dicomDir, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                byte[] prefix = new byte[4];
                stream.Seek(128, SeekOrigin.Begin);
                bool plain = stream.Read(prefix, 0, 4) == 4 && prefix[0] == 'D' && prefix[1] == 'I' && prefix[2] == 'C' && prefix[3] == 'M';
                stream.Seek(0, SeekOrigin.Begin);
                return !plain && DicomFile.IsAPart10File(stream);
            }
        }
    }
}
