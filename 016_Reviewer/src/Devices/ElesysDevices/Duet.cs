/*
 * Connects to an Elesys disc printer and drive through the ElesysMgrLib COM manager, polls its
 * status bitfield and ink level on a timer, and forwards commands to it. StartListening calls
 * connect, which selects a device, decodes its status, unlocks the drive, blocks autorun, and
 * clears any pending response or print job before marking the wrapper connected. It then starts a
 * 1500 ms timer. Each tick decodes the status into a list of flags and raises StatusChanged or
 * InkLevelChanged when something differs. Any exception during a tick drops the device and stops
 * polling. Command methods do nothing unless connected, and print jobs are kept in a list whose
 * positions serve as job handles.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Reviewer.Common.Diagnostics;
using ElesysMgrLib;

namespace Reviewer.Devices.ElesysDevices
{
    /// <summary>
    /// Thrown by connect when the manager reports no devices; StartListening catches it, so callers
    /// of StartListening never see it.
    /// </summary>
    public class ElesysDeviceNotFoundException : Exception
    {
        public ElesysDeviceNotFoundException()
            : base()
        {
        }

        public ElesysDeviceNotFoundException(string message)
            : base(message)
        {
        }
    }
    
    /// <summary>
    /// Holds one device reference, a status list and an ink level, all updated from the timer's
    /// thread-pool callback and read through the public properties.
    /// </summary>
    public class Duet : IDisposable
    {
        /// <summary>
        /// Each member except Unknown matches one bit of the device's integer Status, which
        /// getStatusList tests bit by bit; Unknown (0) is only a placeholder for "no decoded
        /// flags", and bit 0x200000 has no member, so it is dropped during decoding.
        /// </summary>
        public enum DuetStatus
        {
            Unknown = 0x0,
            LowInkWarning = 0x1,
            LowInkError = 0x2,
            CartridgeMissing = 0x4,
            CartridgeBad = 0x8,
            CartridgeDoorOpen = 0x10,
            DiscDoorOpen = 0x20,
            NoDiscMedia = 0x40,
            IncorrectDiscMedia = 0x80,
            PrintingCancelled = 0x100,
            MultiplePrintFinished = 0x200,
            LastPrintFinished = 0x400,
            NonRecordableMedia = 0x800,
            PrinterFailure = 0x1000,
            DriveTrayOpen = 0x2000,
            DriveError = 0x4000,
            PrintJobInProgess = 0x8000,
            DeviceIntialized = 0x10000,
            TestPrintInProgress = 0x20000,
            CartridgeCleanInProgress = 0x40000,
            DriveIsLocked = 0x80000,
            PrintJobIsWaiting = 0x100000,
            TestPrintFailed = 0x400000,
            WaitingForResponse = 0x800000,
            NotReady = 0x1000000,
        }

        /// <summary>
        /// The numeric value is cast to short and passed straight to the device's CleanCartridge.
        /// </summary>
        public enum InkCleanLevel
        {
            Light = 1,
            Medium = 2,
            Heavy = 3,
        }

        /// <summary>
        /// True unless the NotReady flag is present, so it is also true while the status is still
        /// the [Unknown] placeholder before any device is reached.
        /// </summary>
        public bool Available
        {
            get { return !currentStatus.Contains(DuetStatus.NotReady); } 
        }

        /// <summary>
        /// Returns the live list, not a copy: connect and disconnect clear and refill it in place,
        /// while a tick with changes swaps in a new list instance.
        /// </summary>
        public List<DuetStatus> CurrentStatus
        {
            get { return currentStatus; } 
        }

        /// <summary>
        /// The fourth value from GetInkLevels; 0 until the first tick reads a different value.
        /// </summary>
        public int CurrentInkLevel
        {
            get { return currentInkLevel; }
        }

        /// <summary>
        /// This and the following device-information properties return an empty string while
        /// disconnected instead of touching the COM object.
        /// </summary>
        public string PrinterName
        {
            get
            { 
                if (isConnected && (duet != null))
                    return duet.PrinterName;
                
                else
                    return "";
            }
        }

        public string DriverVersion
        {
            get
            {
                if (isConnected && (duet != null))
                    return duet.DriverVersionStr;

                else
                    return "";
            }
        }

        public string FirmwareVersion
        {
            get
            {
                if (isConnected && (duet != null))
                    return duet.FirmwareVersionStr;

                else
                    return "";
            }
        }

        public string PrinterSN
        {
            get
            {
                if (isConnected && (duet != null))
                    return duet.PrinterSNStr;

                else
                    return "";
            }
        }

        /// <summary>
        /// Always asks for drive index 0, not duetDeviceNumber.
        /// </summary>
        public string DriveSN
        {
            get
            {
                if (isConnected && (duet != null))
                    return duet.get_DriveSNStr(0);

                else
                    return "";
            }
        }

        public string DriveLetter
        {
            get
            {
                if (isConnected && (duet != null))
                    return duet.get_DriveLetter(0);

                else
                    return "";
            }
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }

        /// <summary>
        /// Both events are raised with no arguments, so handlers must read the properties; during
        /// polling they run on the timer's thread-pool thread.
        /// </summary>
        public delegate void StatusChangedEventHandler();

        public event StatusChangedEventHandler StatusChanged;

        public delegate void InkLevelChangedEventHandler();

        public event InkLevelChangedEventHandler InkLevelChanged;

        /// <summary>
        /// Due time and period of -1 create the timer disabled, so nothing polls until
        /// StartListening; status starts as the single placeholder [Unknown].
        /// </summary>
        public Duet()
        {
            timerCallback = new System.Threading.TimerCallback(timerCallbackAction);
            timer = new System.Threading.Timer(timerCallback, null, -1, -1);
            currentStatus = new List<DuetStatus>();
            currentStatus.Clear();
            currentStatus.Add(DuetStatus.Unknown);
            currentInkLevel = 0;
            elesys = null;
            duet = null;
            printJobs = new System.Collections.Generic.List<ElesysPrintJob>();
        }

        /// <summary>
        /// One poll: it pauses the timer, reads and compares status and ink, and restarts the timer
        /// only if no exception occurred.
        /// </summary>
        private void timerCallbackAction(object state)
        {
            // Returning here leaves the timer schedule untouched, so an unconnected wrapper keeps
            // ticking and returning.
            if (duet == null || !isConnected)
                return;

            // Disabling the timer first keeps a slow COM call from overlapping with the next tick.
            timer.Change(-1, -1);

            try
            {
                List<DuetStatus> latestStatus = getStatusList(duet.Status);
                // When the DeviceIntialized bit (0x10000 = 65536) is set, that same bit is passed
                // to ChangeStatus with 0, and status is read again so the list reflects the device
                // after the call.
                if (latestStatus.Contains(DuetStatus.DeviceIntialized))
                {
                    duet.ChangeStatus(65536, 0);
                    latestStatus = getStatusList(duet.Status);
                }
                // A status of 0 decodes to an empty list; substituting Unknown makes it compare
                // equal to the initial [Unknown], so no event fires.
                if (latestStatus.Count == 0)
                    latestStatus.Add(DuetStatus.Unknown);

                // The comparison ignores order, so [LowInkWarning, NoDiscMedia] against
                // [NoDiscMedia, LowInkWarning] raises nothing.
                if (checkForStatusDifferences(this.CurrentStatus, latestStatus))
                {
                    currentStatus = latestStatus;
                    OnStatusChanged();
                }

                // Only the fourth ink value, o, is kept and compared; r, g and b are discarded.
                short r, g, b, o;
                duet.GetInkLevels(out r, out g, out b, out o);
                if (currentInkLevel != o)
                {
                    currentInkLevel = o;
                    OnInkLevelChanged();
                }
            }
            catch (COMException ce)
            {
                // Both catch blocks act the same: they log, drop the device and notify listeners,
                // and return before the reschedule, so polling stays stopped until StartListening
                // is called again.
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, ce);
                isConnected = false;
                duet = null;
                OnStatusChanged();
                return;
            }
            catch (Exception exception)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, exception);
                isConnected = false;
                duet = null;
                OnStatusChanged();
                return;
            }

            // Restores the periodic 1500 ms schedule after a successful poll.
            timer.Change(DefaultCheckInterval, DefaultCheckInterval);
        }

        /// <summary>
        /// Decodes each known bit independently into a list in ascending bit order; for example
        /// 0x8041 yields LowInkWarning, NoDiscMedia and PrintJobInProgess.
        /// </summary>
        private List<DuetStatus> getStatusList(int duetStatus)
        {
            List<DuetStatus> statusList = new List<DuetStatus>();

            if ((duetStatus & 0x1) == 1)
                statusList.Add(DuetStatus.LowInkWarning);

            if ((duetStatus & 0x2) == 2)
                statusList.Add(DuetStatus.LowInkError);

            if ((duetStatus & 0x4) == 4)
                statusList.Add(DuetStatus.CartridgeMissing);

            if ((duetStatus & 0x8) == 8)
                statusList.Add(DuetStatus.CartridgeBad);

            if ((duetStatus & 0x10) == 0x10)
                statusList.Add(DuetStatus.CartridgeDoorOpen);

            if ((duetStatus & 0x20) == 0x20)
                statusList.Add(DuetStatus.DiscDoorOpen);

            if ((duetStatus & 0x40) == 0x40)
                statusList.Add(DuetStatus.NoDiscMedia);

            if ((duetStatus & 0x80) == 0x80)
                statusList.Add(DuetStatus.IncorrectDiscMedia);

            if ((duetStatus & 0x100) == 0x100)
                statusList.Add(DuetStatus.PrintingCancelled);

            if ((duetStatus & 0x200) == 0x200)
                statusList.Add(DuetStatus.MultiplePrintFinished);

            if ((duetStatus & 0x400) == 0x400)
                statusList.Add(DuetStatus.LastPrintFinished);

            if ((duetStatus & 0x800) == 0x800)
                statusList.Add(DuetStatus.NonRecordableMedia);

            if ((duetStatus & 0x1000) == 0x1000)
                statusList.Add(DuetStatus.PrinterFailure);

            if ((duetStatus & 0x2000) == 0x2000)
                statusList.Add(DuetStatus.DriveTrayOpen);

            if ((duetStatus & 0x4000) == 0x4000)
                statusList.Add(DuetStatus.DriveError);

            if ((duetStatus & 0x8000) == 0x8000)
                statusList.Add(DuetStatus.PrintJobInProgess);

            if ((duetStatus & 0x10000) == 0x10000)
                statusList.Add(DuetStatus.DeviceIntialized);

            if ((duetStatus & 0x20000) == 0x20000)
                statusList.Add(DuetStatus.TestPrintInProgress);

            if ((duetStatus & 0x40000) == 0x40000)
                statusList.Add(DuetStatus.CartridgeCleanInProgress);

            if ((duetStatus & 0x80000) == 0x80000)
                statusList.Add(DuetStatus.DriveIsLocked);

            if ((duetStatus & 0x100000) == 0x100000)
                statusList.Add(DuetStatus.PrintJobIsWaiting);

            if ((duetStatus & 0x400000) == 0x400000)
                statusList.Add(DuetStatus.TestPrintFailed);

            if ((duetStatus & 0x800000) == 0x800000)
                statusList.Add(DuetStatus.WaitingForResponse);

            if ((duetStatus & 0x1000000) == 0x1000000)
                statusList.Add(DuetStatus.NotReady);

            return statusList;
        }

        /// <summary>
        /// Returns true if any flag in either list is missing from the other, treating both as
        /// sets: [A] against [A, C] is true, while duplicates do not count.
        /// </summary>
        private bool checkForStatusDifferences(List<DuetStatus> statusListA, List<DuetStatus> statusListB)
        {
            foreach (DuetStatus status in statusListB)
            {
                if (!statusListA.Contains(status))
                    return true;
            }
            foreach (DuetStatus status in statusListA)
            {
                if (!statusListB.Contains(status))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Does nothing when already connected; on success it leaves duet, duetDeviceNumber and
        /// currentStatus set and isConnected true.
        /// </summary>
        protected void connect()
        {
            if (!isConnected)
            {
                try
                {
                    elesys = new Elesys();
                    // This exception is not a COMException, so it passes the catch below and
                    // reaches StartListening.
                    if ((elesys.DeviceCount) < 1)
                        throw new ElesysDeviceNotFoundException();

                    for (short i = 0; i < elesys.DeviceCount; i++)
                    {
                        duet = elesys.get_Device(i);
                        // The test is against the exact value 0x1000000, so a device reporting
                        // NotReady plus other bits is still selected, then rejected by the
                        // Contains check below. If every device is rejected, duet is left at the
                        // last one queried.
                        if (duet.Status != (int)DuetStatus.NotReady)
                        {
                            duetDeviceNumber = i;
                            break;
                        }
                    }

                    // Clear and AddRange refill the existing list instance rather than replacing
                    // it.
                    currentStatus.Clear();
                    currentStatus.AddRange(getStatusList(duet.Status));

                    if (currentStatus.Contains(DuetStatus.NotReady))
                    {
                        isConnected = false;
                    }
                    else
                    {
                        // isConnected is still false here, so the drive is unlocked and autorun
                        // blocked by calling the device directly.
                        duet.LockDrive(duetDeviceNumber, 0);
                        duet.BlockAutoRun(duetDeviceNumber, 1);

                        // A pending device prompt is aborted and the status is read again so the
                        // next check sees the result.
                        if (currentStatus.Contains(DuetStatus.WaitingForResponse))
                        {
                            duet.SendSDKResponseAbort();
                            currentStatus.Clear();
                            currentStatus.AddRange(getStatusList(duet.Status));
                        }

                        // A print job that is still running is cancelled, and the status is
                        // refreshed again afterward.
                        if (currentStatus.Contains(DuetStatus.PrintJobInProgess))
                        {
                            duet.CancelPrinting();
                            currentStatus.Clear();
                            currentStatus.AddRange(getStatusList(duet.Status));
                        }

                        // Set last so the public command methods stay inert while setup is in
                        // progress.
                        isConnected = true;
                    }
                }
                catch (COMException)
                { }
            }
        }

        /// <summary>
        /// Drops the COM references and resets the status to [Unknown] without raising
        /// StatusChanged.
        /// </summary>
        protected void disconnect()
        {
            if (isConnected)
            {
                duet = null;
                elesys = null;
                currentStatus.Clear();
                currentStatus.Add(DuetStatus.Unknown);
                isConnected = false;
            }
        }

        /// <summary>
        /// Invokes handlers synchronously on the calling thread.
        /// </summary>
        protected void OnStatusChanged()
        {
            if (StatusChanged != null)
                StatusChanged();
        }

        protected void OnInkLevelChanged()
        {
            if (InkLevelChanged != null)
                InkLevelChanged();
        }

        /// <summary>
        /// The timer is started even if connect failed or found no device; those ticks then return
        /// early.
        /// </summary>
        public void StartListening()
        {
            if (!isConnected)
            {
                try
                {
                    connect();
                }
                catch (ElesysDeviceNotFoundException)
                { }
            }

            timer.Change(DefaultCheckInterval, DefaultCheckInterval);
        }

        /// <summary>
        /// Disables further ticks before releasing the device.
        /// </summary>
        public void StopListening()
        {
            timer.Change(-1, -1);
            if (isConnected)
                disconnect();
        }

        /// <summary>
        /// This and the following commands are forwarded only while connected with a device;
        /// otherwise the call is silently ignored.
        /// </summary>
        public void BlockAutoRun()
        {
            if (isConnected && (duet != null))
                duet.BlockAutoRun(duetDeviceNumber, 1);
        }

        public void AllowAutoRun()
        {
            if (isConnected && (duet != null))
                duet.BlockAutoRun(duetDeviceNumber, 0);
        }

        /// <summary>
        /// Lock passes 1 and Unlock passes 0 to LockDrive for the selected device number.
        /// </summary>
        public void Lock()
        {
            if (isConnected && (duet != null))
                duet.LockDrive(duetDeviceNumber, 1);
        }

        public void Unlock()
        {
            if (isConnected && (duet != null))
                duet.LockDrive(duetDeviceNumber, 0);
        }

        public void CleanCartridge(InkCleanLevel level)
        {
            if (isConnected && (duet != null))
                duet.CleanCartridge((short)level);
        }

        public void CancelPrinting()
        {
            if (isConnected && (duet != null))
                duet.CancelPrinting();
        }

        public void PrintSelfTest()
        {
            if (isConnected && (duet != null))
                duet.PrintSelfTest();
        }

        public void ResetPrinter()
        {
            if (isConnected && (duet != null))
                duet.Reset();
        }

        public void SendResponseRetry()
        {
            if (isConnected && (duet != null))
                duet.SendSDKResponseRetry();
        }

        public void SendResponseAbort()
        {
            if (isConnected && (duet != null))
                duet.SendSDKResponseAbort();
        }

        public void SendResponseIgnore()
        {
            if (isConnected && (duet != null))
                duet.SendSDKResponseIgnore();
        }

        public void OpenDiscTray()
        {
            if (isConnected && (duet != null))
                duet.OpenDiscTray();
        }

        public void CloseDiscTray()
        {
            if (isConnected && (duet != null))
                duet.CloseDiscTray();
        }

        /// <summary>
        /// Returns the new job's position in printJobs as its handle, or -1 when disconnected; the
        /// label image is loaded from imagePath and rendered to renderedFilePath.
        /// </summary>
        public int PrintToRenderedFile(string imagePath, string renderedFilePath)
        {
            int printJobIndex = -1;

            if (isConnected && (duet != null))
            {
                printJobs.Add(duet.CreatePrintJob());
                // The list only grows, so an index handed out stays valid for the object's
                // lifetime.
                printJobIndex = printJobs.Count - 1;

                printJobs[printJobIndex].DiscLabel.CreateFromFile(imagePath, 7);
                printJobs[printJobIndex].PrintSettings.OpenDoorWhenComplete = 1;
                printJobs[printJobIndex].PrintToRenderedFile(renderedFilePath);
            }

            return printJobIndex;
        }

        /// <summary>
        /// printJobIndex must come from PrintToRenderedFile. The list indexer throws
        /// ArgumentOutOfRangeException for -1 or any index past the end before the null check runs.
        /// </summary>
        public void PrintFromRenderedFile(int printJobIndex, string renderedFilePath)
        {
            if (isConnected && (duet != null) && (printJobs[printJobIndex] != null))
            {
                printJobs[printJobIndex].PrintFromRenderedFile(renderedFilePath);
            }
        }

        /// <summary>
        /// Reads progress without checking the connection; the same index precondition applies, and
        /// -1 is returned only for a null entry.
        /// </summary>
        public int GetPrintJobProgress(int index)
        {
            if (printJobs[index] != null)
                return printJobs[index].Progress;
            else 
                return -1;    
        }

        #region IDisposable Members

        /// <summary>
        /// Unlock must run before StopListening, because disconnect clears isConnected and Unlock
        /// would then do nothing.
        /// </summary>
        public void Dispose()
        { 
            Unlock();
            StopListening();
        }

        #endregion

        /// <summary>
        /// Polling period in milliseconds, used as both the due time and the period of the timer.
        /// </summary>
        private const int DefaultCheckInterval = 1500;
        private const int DefaultTimeout = 250;
        private bool isConnected;
        private ElesysMgrLib.Elesys elesys;
        private ElesysMgrLib.ElesysDevice duet;
        /// <summary>
        /// Index of the chosen device, passed to LockDrive and BlockAutoRun.
        /// </summary>
        private short duetDeviceNumber;
        /// <summary>
        /// Every job created by PrintToRenderedFile, kept at the position returned to the caller.
        /// </summary>
        private List<ElesysMgrLib.ElesysPrintJob> printJobs;
        private List<DuetStatus> currentStatus;
        private int currentInkLevel;
        protected System.Threading.Timer timer;
        protected System.Threading.TimerCallback timerCallback;
    }
}
