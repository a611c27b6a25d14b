// Stand-in for the IMAPI2 disc recorder (a device): the IMAPI2 COM objects are only registered on
// Windows and cannot be created under Mono, and this machine has no disc burner. The recorder
// stays uninitialized and lists no writable device, so the callers take their no-recorder path;
// a burn asked of it anyway ends in WriteError.
using System;
using System.Collections.Generic;
using Reviewer.DataStructure;

namespace Reviewer.Nmsdvd
{
    public class ImapiDiscRecorder : IDiscRecorder
    {
        private readonly List<IDiscRecorderInfo> devices = new List<IDiscRecorderInfo>();
        private readonly List<KeyValuePair<string, string>> discImage = new List<KeyValuePair<string, string>>();
        private bool initialized;

        public bool Initialized { get { return initialized; } }
        public bool DVDWriter { get { return false; } }

        public bool Initialize()
        {
            // No IMAPI2 disc master here, so no recorder can be enumerated or driven.
            devices.Clear();
            initialized = false;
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
            if (WriteError != null)
            {
                WriteError(this, new WriteErrorEventArgs(Nmsdvd.WriteError.Unknown, ImapiReturnCodes.E_FAIL, "No disc recorder"));
            }
        }

        public void CancelWrite() { }
        public void Close() { devices.Clear(); initialized = false; }
        public bool ContainsBlankMedia() { return false; }
        public bool ContainsCDMedia() { return false; }
        public bool ContainsDVDMedia() { return false; }
        public void Eject() { }
        public DiscType GetMediaType() { return DiscType.CD_R; }
        public bool Lock() { return false; }
        public bool Unlock() { return false; }
        public bool SetDeviceByLetter(string driveLetter) { return false; }
        public bool SetDeviceByString(string deviceString) { return false; }
        public void Dispose() { Close(); }

        public event EventHandler<WriteErrorEventArgs> WriteError;
        public event EventHandler<WriteStatusEventArgs> WriteStatus;
    }
}
