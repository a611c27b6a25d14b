// Stand-in for the LifeImage upload service client: no LifeImage server exists here, so every call to the service fails with LifeImageClientException.
using System;
using System.Collections;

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
            return new LifeImageClientException(String.Format("The LifeImage service at {0} cannot be reached: no LifeImage client is available on this system", _baseUrl));
        }

        public SecurityContext Login(string username, string password)
        {
            throw unavailable();
        }

        public void Logout(SecurityContext context)
        {
            throw unavailable();
        }

        public IList GetBoxesForUpload(SecurityContext context)
        {
            throw unavailable();
        }

        public ImportContext BeginImport(SecurityContext context, LifeImageBox box, string description, string directory)
        {
            throw unavailable();
        }

        public void UploadManifest(SecurityContext context, ImportContext importContext, LifeImageManifest manifest)
        {
            throw unavailable();
        }

        public void UploadDICOMDIR(SecurityContext context, ImportContext importContext, ImportFileInfo dicomdir)
        {
            throw unavailable();
        }

        public void UploadFile(SecurityContext context, ImportContext importContext, int index, ImportFileInfo file)
        {
            throw unavailable();
        }

        public void EndImport(SecurityContext context, ImportContext importContext)
        {
            throw unavailable();
        }
    }

    public class LifeImageClientException : Exception
    {
        public LifeImageClientException(string message) : base(message) { }
    }

    /// <summary>A logged-in session; never handed out here.</summary>
    public class SecurityContext
    {
        internal SecurityContext() { }
    }

    /// <summary>An open upload; never handed out here.</summary>
    public class ImportContext
    {
        internal ImportContext() { }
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
    }
}
