// Stand-in for the IMAPI2 disc recorder (a device): the IMAPI2 COM objects are only registered on
// Windows and cannot be created under Mono, and this machine has no disc burner. A recorder is
// offered only when the environment variable REVIEWER_DISC_RECORDER names an existing folder on
// this machine: that folder is the recorder's disc, its path the drive's volume path, blank while
// the folder is empty, and a burn copies the disc image's files into it. Without the variable the
// recorder stays uninitialized and lists no writable device, so the callers take their
// no-recorder path; a burn asked of it anyway ends in WriteError.
using System;
using System.Collections.Generic;
using System.IO;
using Reviewer.DataStructure;

namespace Reviewer.Nmsdvd
{
    public class ImapiDiscRecorder : IDiscRecorder
    {
        public const string FolderVariable = "REVIEWER_DISC_RECORDER";

        private class FolderRecorderInfo : IDiscRecorderInfo
        {
            public FolderRecorderInfo(string folder) { VolumePathNames = new[] { folder }; }
            public string VendorId { get { return "Folder"; } }
            public string ProductId { get { return "Disc folder"; } }
            public string ProductRevision { get { return "1"; } }
            public string VolumeName { get { return VolumePathNames[0]; } }
            public string[] VolumePathNames { get; private set; }
        }

        private readonly List<IDiscRecorderInfo> devices = new List<IDiscRecorderInfo>();
        private readonly List<KeyValuePair<string, string>> discImage = new List<KeyValuePair<string, string>>();
        private bool initialized;
        private string disc;

        public bool Initialized { get { return initialized; } }
        public bool DVDWriter { get { return false; } }

        public bool Initialize()
        {
            devices.Clear();
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                devices.Add(new FolderRecorderInfo(Path.GetFullPath(folder)));
            initialized = devices.Count > 0;
            return initialized;
        }

        public IList<IDiscRecorderInfo> GetAvailableWritingDevices() { return devices; }
        public int GetNumberOfAvailableWritableDevices() { return devices.Count; }

        public void AddDirectoryToDiscImage(string sourceDir, string imageDir)
        {
            discImage.Add(new KeyValuePair<string, string>(sourceDir, imageDir));
        }

        public void ResetDiscImage() { discImage.Clear(); }

        public void BurnDisc(uint writeSpeed, string volumeId)
        {
            string target = disc;
            try
            {
                if (target == null || !ContainsBlankMedia())
                    throw new IOException("No blank disc in the recorder");
                List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
                foreach (KeyValuePair<string, string> entry in discImage)
                    foreach (string file in Directory.GetFiles(entry.Key, "*", SearchOption.AllDirectories))
                        files.Add(new KeyValuePair<string, string>(file, Path.Combine(target, entry.Value.Trim('\\', '/'), file.Substring(entry.Key.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length + 1))));
                for (int i = 0; i < files.Count; i++)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(files[i].Value));
                    File.Copy(files[i].Key, files[i].Value);
                    if (WriteStatus != null)
                        WriteStatus(this, new WriteStatusEventArgs(Nmsdvd.WriteStatus.WritingData, i + 1, files.Count));
                }
                if (WriteStatus != null)
                    WriteStatus(this, new WriteStatusEventArgs(Nmsdvd.WriteStatus.Completed, files.Count, files.Count));
            }
            catch (Exception e)
            {
                if (WriteError != null)
                    WriteError(this, new WriteErrorEventArgs(Nmsdvd.WriteError.Unknown, ImapiReturnCodes.E_FAIL, e.Message));
            }
        }

        public void CancelWrite() { }
        public void Close() { devices.Clear(); initialized = false; disc = null; }
        public bool ContainsBlankMedia() { return disc != null && Directory.GetFileSystemEntries(disc).Length == 0; }
        public bool ContainsCDMedia() { return disc != null; }
        public bool ContainsDVDMedia() { return false; }
        public void Eject() { }
        public DiscType GetMediaType() { return DiscType.CD_R; }
        public bool Lock() { return false; }
        public bool Unlock() { return false; }

        public bool SetDeviceByLetter(string driveLetter)
        {
            disc = null;
            foreach (IDiscRecorderInfo device in devices)
                if (device.VolumePathNames[0].StartsWith(driveLetter))
                    disc = device.VolumePathNames[0];
            return disc != null;
        }

        public bool SetDeviceByString(string deviceString) { return SetDeviceByLetter(deviceString); }
        public void Dispose() { Close(); }

        public event EventHandler<WriteErrorEventArgs> WriteError;
        public event EventHandler<WriteStatusEventArgs> WriteStatus;
    }
}
