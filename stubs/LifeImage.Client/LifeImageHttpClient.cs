// Stand-in for the LifeImage upload service client. No LifeImage server exists here: the service
// is a folder on this machine, which the configured base URL names as a file URL (file:///...).
// Its sub-folders are the inboxes; an upload copies the export folder's manifest, DICOMDIR and
// files into a folder of its own under the chosen inbox. Login is a plain sign-in stand-in: it
// succeeds only when the base URL names such a local service folder, and checks no credentials.
// Any other base URL cannot be reached, and every call fails with LifeImageClientException.
using System;
using System.Collections;
using System.IO;

namespace LifeImage.Client
{
    public class LifeImageHttpClient
    {
        readonly string _baseUrl;

        public LifeImageHttpClient(string baseUrl, int timeout)
        {
            _baseUrl = baseUrl;
        }

        LifeImageClientException unavailable()
        {
            return new LifeImageClientException(String.Format("The LifeImage service at {0} cannot be reached", _baseUrl));
        }

        public SecurityContext Login(string username, string password)
        {
            Uri url;
            if (!Uri.TryCreate(_baseUrl, UriKind.Absolute, out url) || !url.IsFile || !Directory.Exists(url.LocalPath))
                throw unavailable();
            return new SecurityContext { Root = url.LocalPath };
        }

        public void Logout(SecurityContext context)
        {
        }

        public IList GetBoxesForUpload(SecurityContext context)
        {
            ArrayList boxes = new ArrayList();
            foreach (string folder in Directory.GetDirectories(context.Root))
                boxes.Add(new LifeImageBox { Name = Path.GetFileName(folder), Type = LifeImageBox.LIBoxType.DropBox, Folder = folder });
            return boxes;
        }

        public ImportContext BeginImport(SecurityContext context, LifeImageBox box, string description, string directory)
        {
            if (!Directory.Exists(box.Folder))
                throw new LifeImageClientException("No inbox " + box.Name);
            return new ImportContext { Source = Path.GetFullPath(directory), Folder = Directory.CreateDirectory(Path.Combine(box.Folder, Path.GetFileName(directory))).FullName };
        }

        public void UploadManifest(SecurityContext context, ImportContext importContext, LifeImageManifest manifest)
        {
            using (StreamWriter writer = new StreamWriter(Path.Combine(importContext.Folder, "manifest.txt")))
                foreach (ImportFileInfo file in manifest.FileInfoList)
                    writer.WriteLine(importContext.RelativePath(file));
        }

        public void UploadDICOMDIR(SecurityContext context, ImportContext importContext, ImportFileInfo dicomdir)
        {
            if (dicomdir != null)
                UploadFile(context, importContext, -1, dicomdir);
        }

        public void UploadFile(SecurityContext context, ImportContext importContext, int index, ImportFileInfo file)
        {
            string target = Path.Combine(importContext.Folder, importContext.RelativePath(file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file.FileName, target, true);
        }

        public void EndImport(SecurityContext context, ImportContext importContext)
        {
        }
    }

    public class LifeImageClientException : Exception
    {
        public LifeImageClientException(string message) : base(message) { }
    }

    /// <summary>A logged-in session: the service folder.</summary>
    public class SecurityContext
    {
        internal SecurityContext() { }

        internal string Root { get; set; }
    }

    /// <summary>An open upload: the export folder and the folder it goes to.</summary>
    public class ImportContext
    {
        internal ImportContext() { }

        internal string Source { get; set; }
        internal string Folder { get; set; }

        internal string RelativePath(ImportFileInfo file)
        {
            return Path.GetFullPath(file.FileName).Substring(Source.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length + 1);
        }
    }

    /// <summary>An inbox files can be uploaded to.</summary>
    public class LifeImageBox
    {
        public enum LIBoxType
        {
            DropBox,
            Group,
            User
        }

        internal LifeImageBox() { }

        public string Name { get; set; }

        public LIBoxType Type { get; set; }

        internal string Folder { get; set; }
    }
}
