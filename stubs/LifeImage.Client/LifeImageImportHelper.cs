// Stand-in for the LifeImage client's upload helpers: the manifest and the files of an export folder, found on disk.
using System;
using System.Collections;
using System.IO;

namespace LifeImage.Client
{
    public class LifeImageManifest
    {
        public LifeImageManifest()
        {
            FileInfoList = new ArrayList();
        }

        public IList FileInfoList { get; set; }
    }

    public class ImportFileInfo
    {
        public string FileName { get; set; }
    }

    public static class LifeImageImportHelper
    {
        /// <summary>Every file under the folder but the DICOMDIR, which goes up on its own.</summary>
        public static IList BuildImportFileList(string location)
        {
            ArrayList files = new ArrayList();
            foreach (string file in Directory.GetFiles(location, "*", SearchOption.AllDirectories))
            {
                if (!isDicomdir(file))
                    files.Add(new ImportFileInfo { FileName = file });
            }
            return files;
        }

        /// <summary>The DICOMDIR under the folder, or null when there is none.</summary>
        public static ImportFileInfo FindDICOMDIRFromLocation(string location)
        {
            foreach (string file in Directory.GetFiles(location, "*", SearchOption.AllDirectories))
            {
                if (isDicomdir(file))
                    return new ImportFileInfo { FileName = file };
            }
            return null;
        }

        static bool isDicomdir(string file)
        {
            return String.Equals(Path.GetFileName(file), "DICOMDIR", StringComparison.OrdinalIgnoreCase);
        }
    }
}
