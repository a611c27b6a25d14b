// Stand-in for the Elesys disc publisher COM library: no publisher can be attached here, so the manager reports no devices and none can be opened.
using System;

namespace ElesysMgrLib
{
    public class Elesys
    {
        /// <summary>Disc publishers attached: none on this system.</summary>
        public short DeviceCount
        {
            get { return 0; }
        }

        public ElesysDevice get_Device(short index)
        {
            throw new ArgumentOutOfRangeException("index", index, "No disc publisher is attached");
        }
    }

    /// <summary>An attached disc publisher; never handed out, as none is attached.</summary>
    public class ElesysDevice
    {
        internal ElesysDevice()
        {
        }

        static Exception absent()
        {
            return new InvalidOperationException("No disc publisher is attached");
        }

        public int Status { get { throw absent(); } }
        public string DriverVersionStr { get { throw absent(); } }
        public string FirmwareVersionStr { get { throw absent(); } }
        public string PrinterName { get { throw absent(); } }
        public string PrinterSNStr { get { throw absent(); } }

        public string get_DriveLetter(int drive) { throw absent(); }
        public string get_DriveSNStr(int drive) { throw absent(); }
        public void BlockAutoRun(short device, int block) { throw absent(); }
        public void LockDrive(short device, int locked) { throw absent(); }
        public void CancelPrinting() { throw absent(); }
        public void ChangeStatus(int status, int value) { throw absent(); }
        public void CleanCartridge(short level) { throw absent(); }
        public void OpenDiscTray() { throw absent(); }
        public void CloseDiscTray() { throw absent(); }
        public ElesysPrintJob CreatePrintJob() { throw absent(); }
        public void GetInkLevels(out short c, out short m, out short y, out short k) { throw absent(); }
        public void PrintSelfTest() { throw absent(); }
        public void Reset() { throw absent(); }
        public void SendSDKResponseAbort() { throw absent(); }
        public void SendSDKResponseIgnore() { throw absent(); }
        public void SendSDKResponseRetry() { throw absent(); }
    }

    /// <summary>A label print job of a publisher; never made, as no publisher is attached.</summary>
    public class ElesysPrintJob
    {
        internal ElesysPrintJob()
        {
        }

        public ElesysDiscLabel DiscLabel { get; private set; }
        public ElesysPrintSettings PrintSettings { get; private set; }
        public int Progress { get; private set; }

        public void PrintToRenderedFile(string renderedFile) { throw new InvalidOperationException("No disc publisher is attached"); }
        public void PrintFromRenderedFile(string renderedFile) { throw new InvalidOperationException("No disc publisher is attached"); }
    }

    public class ElesysDiscLabel
    {
        internal ElesysDiscLabel()
        {
        }

        public void CreateFromFile(string imageFile, int options) { throw new InvalidOperationException("No disc publisher is attached"); }
    }

    public class ElesysPrintSettings
    {
        internal ElesysPrintSettings()
        {
        }

        public int OpenDoorWhenComplete { get; set; }
    }
}
