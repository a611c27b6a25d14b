/*
 * Exports a list of studies to a recordable disc and reports progress and status to a queue. Run
 * executes export through a delegate, blocks until it returns, then waits on an auto-reset event
 * that is signalled once the job reaches an end state, and finally deletes its temporary
 * directories. The export checks for blank media and stages either patient files or DICOM files
 * into a random temporary directory through a processor, optionally adding XDM documents. It then
 * adds that directory and an optional display application to the disc image, increments a
 * configured serial number and starts the burn. Processor events fill the first quarter of
 * PercentComplete and recorder write events fill the rest; every change is raised through
 * OnStatusChanged. When the status becomes Complete, Cancelled or Failed, the exporter's own
 * status handler ejects the disc if requested, disposes the recorder and releases Run's wait.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Text;

using Reviewer.Nmsdvd;
using Reviewer.Configuration;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Localization;
using Reviewer.Queue;
using Reviewer.Processors;
using Reviewer.DataStructure;

using System.IO;
using System.Data;
using System.Globalization;
using System.Collections;
using System.Runtime.InteropServices;

using LorbeRio.Common.Lib.DataElement;


namespace Reviewer.Exporters
{
    public class DiscExporter : ExporterBase
    {
        private delegate void ExporterMethod();

        private const int BURNTIMEOUT = 120000;

        /// <summary>
        /// Patient images are produced at 512 by 512; both values go to PatientFileProcessor.
        /// </summary>
        private const int TARGET_PATIENT_IMAGE_WIDTH = 512;
        private const int TARGET_PATIENT_IMAGE_HEIGHT = 512;
        /// <summary>
        /// Combined into the relative path "js\patientInfo.js", which PatientFileProcessor receives
        /// beside the temporary directory.
        /// </summary>
        private const string DEFAULT_JS_FOLDER = "js";
        private const string DEFAULT_JS_FILENAME = "patientInfo.js";

        /// <summary>
        /// Owned by this exporter from construction: its events are subscribed in the constructor,
        /// and it is disposed when the job ends.
        /// </summary>
        private IDiscRecorder discRecorder;
        private Reviewer.DataStructure.DataDestinationType type;
        private string displayApplicationPath;
        /// <summary>
        /// Run passes both cleanup lists to clean; allocateTempDirectory adds each staging
        /// directory to the directory list for recursive deletion.
        /// </summary>
        private ArrayList filesToDeleteOnCleanUp;
        private ArrayList directoriesToDeleteOnCleanUp;
        private bool ejectOnCompletion;
        private bool forceLEE;
        /// <summary>
        /// Handed unchanged to DicomFileProcessor together with forceLEE and password.
        /// </summary>
        private List<SQ> savedOriginalAttrs;
        private string password;
        private bool includeXdsDocs;

        private Reviewer.Processors.DicomFileProcessor dicomFileProcessor;
        private Reviewer.Processors.PatientFileProcessor patientFileProcessor;
        private Reviewer.Processors.XdmProcessor xdmProcessor;


        DateTime lastBlockBurnTime;
        /// <summary>
        /// True only while the recorder reports a burning phase; Cancel uses it to decide whether
        /// to call CancelWrite.
        /// </summary>
        private bool isBurning;

        /// <summary>
        /// Starts unsignalled; Run waits on it after export returns. The end-state handler, the
        /// write error handler, the Completed write status and export's cancel branch each set it.
        /// Because it auto-resets, several Set calls made before the wait count as one signal.
        /// </summary>
        private System.Threading.AutoResetEvent exportAutoResetEvent;

        /// <summary>
        /// Throws ArgumentNullException for null studies or device. The other arguments are stored
        /// as given; displayApplicationPath must not be null, because export reads its Length.
        /// </summary>
        public DiscExporter(List<Reviewer.Common.IOD.ReviewerStudy> studies, IDiscRecorder device, Reviewer.DataStructure.DataDestinationType type, string displayApplicationPath,
                            bool ejectOnCompletion, string password, bool includeXdsDocs, bool forceLEE, List<SQ> savedOriginalAttrs)
        {
            if (studies == null)
                throw new ArgumentNullException("studies");

            if (device == null)
                throw new ArgumentNullException("device");

            this.timeCreated = System.DateTime.Now;
            this.Status = QueueItemStatus.Idle;
            this.StatusDescription = string.Empty;

            this.studies = studies;
            this.discRecorder = device;
            this.type = type;
            this.displayApplicationPath = displayApplicationPath;
            this.ejectOnCompletion = ejectOnCompletion;
            this.password = password;
            this.includeXdsDocs = includeXdsDocs;
            this.filesToDeleteOnCleanUp = new ArrayList();
            this.directoriesToDeleteOnCleanUp = new ArrayList();
            this.forceLEE = forceLEE;
            this.savedOriginalAttrs = savedOriginalAttrs;

            this.exportAutoResetEvent = new System.Threading.AutoResetEvent(false);

            // Recorder events update status and progress during the burn, and they may arrive on a
            // thread other than the one running export.
            this.discRecorder.WriteStatus += new EventHandler<WriteStatusEventArgs>(this.discRecorder_OnWriteStatusEvent);
            this.discRecorder.WriteError += new EventHandler<WriteErrorEventArgs>(this.discRecorder_OnWriteErrorEvent);

            // The exporter listens to its own StatusChanged so that any path reaching an end state
            // runs the same release logic.
            this.StatusChanged += new QueueItemStatusChangedHandler(DiscExporter_StatusChanged);
        }

        /// <summary>
        /// Blocks the caller for the whole job: first until export returns, then until the event
        /// reports an end state.
        /// </summary>
        public override void Run()
        {
            // BeginInvoke followed at once by EndInvoke runs export on another thread but still
            // waits for it; exceptions raised inside export are rethrown by EndInvoke.
            ExporterMethod proc = new ExporterMethod(this.export);
            System.IAsyncResult result = proc.BeginInvoke(null, null);
            proc.EndInvoke(result);
            // export can return while the burn is still in progress, so this wait keeps clean from
            // deleting the staged files before the recorder has finished with them.
            exportAutoResetEvent.WaitOne();
            this.clean();
        }

        /// <summary>
        /// A running job is only marked PendingCancel here. Any active processors and an active
        /// burn are asked to stop, and the final Cancelled state comes later from them or from
        /// export. Failed, Paused and PendingCancel fall through with no change.
        /// </summary>
        public override void Cancel()
        {
            switch (this.Status)
            {
                case QueueItemStatus.Running:
                    this.Status = QueueItemStatus.PendingCancel;
                    if (this.dicomFileProcessor != null)
                        this.dicomFileProcessor.Cancel();
                    if (this.patientFileProcessor != null)
                        this.patientFileProcessor.Cancel();
                    if(this.xdmProcessor != null)
                        this.xdmProcessor.Cancel();
                   
                    // CancelWrite is called only during a burning phase; before that, the
                    // processors and export handle the cancel.
                    if (this.isBurning)
                        discRecorder.CancelWrite();
                    this.StatusDescription = LocalizationHelper.GetString("CancelPending");
                    this.OnStatusChanged(this);
                    break;
                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                    break;
                // A job that has not started has nothing to stop, so it moves straight to
                // Cancelled, which triggers the end-state handler.
                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                    this.Status = QueueItemStatus.Cancelled;
                    this.StatusDescription = LocalizationHelper.GetString("Cancelled");
                    this.OnStatusChanged(this);
                    break;
            }
        }

        /// <summary>
        /// Chooses a queue icon by status; Idle, Queued, Paused and PendingCancel all use the
        /// default disc icon.
        /// </summary>
        public override System.Drawing.Bitmap GetStatusBitmap()
        {
            switch (this.Status)
            {
                case QueueItemStatus.Cancelled:
                    return ResourceHelper.GetBitmap(typeof(DiscExporter), "Reviewer.Resources.ThirtyTwo.cancel.png");

                case QueueItemStatus.Complete:
                    return ResourceHelper.GetBitmap(typeof(DiscExporter), "Reviewer.Resources.ThirtyTwo.configTabs_generalTab.png");

                case QueueItemStatus.Failed:
                    return ResourceHelper.GetBitmap(typeof(DiscExporter), "Reviewer.Resources.ThirtyTwo.clear.png");

                case QueueItemStatus.Running:
                    return ResourceHelper.GetBitmap(typeof(DiscExporter), "Reviewer.Resources.ThirtyTwo.cdBurn.png");

                default:
                    return ResourceHelper.GetBitmap(typeof(DiscExporter), "Reviewer.Resources.ThirtyTwo.cd.png");
            }
        }

        /// <summary>
        /// Runs on every status change but acts only on end states. A failure while ejecting or
        /// disposing is traced and does not stop the wait from being released.
        /// </summary>
        private void DiscExporter_StatusChanged(IQueueItem sender)
        {
            switch (this.Status)
            {
                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                case QueueItemStatus.Failed:
                    // Perform clean up tasks
                    try
                    {
                        if (this.ejectOnCompletion)
                        {
                            this.discRecorder.Eject();
                        }

                        // The recorder is disposed even when no eject was requested, so the
                        // exporter cannot burn again after an end state.
                        this.discRecorder.Dispose();
                    }
                    catch (Exception exc)
                    {
                        ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Error releasing drive.  Reason: {0}", exc.Message);
                        ApplicationTracer.WriteFormatted(TraceLevel.Verbose, exc);
                    }
                    this.PercentComplete = 100;
                    // Releases Run so it can go on to clean.
                    exportAutoResetEvent.Set();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Maps recorder phases to status text and progress. Only the preparation and data-writing
        /// phases set Running, and only WritingData changes the percentage.
        /// </summary>
        private void discRecorder_OnWriteStatusEvent(object sender, WriteStatusEventArgs e)
        {
            // Reset first, so Completed and any phase not listed below leave isBurning false.
            isBurning = false;

            switch (e.WriteStatus)
            {
                case WriteStatus.InitializingHardware:
                case WriteStatus.CalibratingPower:
                    this.isBurning = true;
                    this.StatusDescription = LocalizationHelper.GetString("PreparingCD");
                    this.StatusDescription += ".";
                    this.Status = QueueItemStatus.Running;
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
                    this.OnStatusChanged(this);
                    break;
                case WriteStatus.FormattingMedia:
                    this.isBurning = true;
                    this.StatusDescription = LocalizationHelper.GetString("WrittingLeadIn");
                    this.StatusDescription += ".";
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
                    this.OnStatusChanged(this);
                    break;
                case WriteStatus.WritingData:
                    this.isBurning = true;
                    this.StatusDescription = LocalizationHelper.GetString("RecordingBlock0Of1", e.BlocksWritten, e.TotalBlocks);
                    this.Status = QueueItemStatus.Running;
                    // The burn fills the range from 25 to 100. For example, a WriteProgress of 40
                    // gives 25 + (int)(40 * 0.75) = 25 + 30 = 55.
                    this.PercentComplete = 25 + ((int)(e.WriteProgress * 0.75));
                    this.lastBlockBurnTime = DateTime.Now;
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, this.StatusDescription + " " + LocalizationHelper.GetString("Percent0", this.PercentComplete));
                    this.OnStatusChanged(this);
                    break;
                case WriteStatus.Finalization:
                    this.isBurning = true;
                    this.StatusDescription = LocalizationHelper.GetString("WrittingLeadOut");
                    this.StatusDescription += ".";
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
                    this.OnStatusChanged(this);
                    break;
                case WriteStatus.Completed:
                    this.StatusDescription = LocalizationHelper.GetString("BurnComplete");
                    this.Status = QueueItemStatus.Complete;
                    this.PercentComplete = 100;
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, this.StatusDescription + " " + LocalizationHelper.GetString("Percent0", this.PercentComplete));
                    this.OnStatusChanged(this);
                    // Ends the wait in Run once the recorder reports completion; the Complete
                    // status also reaches the end-state handler through OnStatusChanged.
                    this.exportAutoResetEvent.Set();
                    break;
            }
        }

        /// <summary>
        /// Any write error ends the job. Known kinds set their own text and status, and for other
        /// kinds both stay as they were. In every case the handler traces, sets progress to 100,
        /// raises the change and releases Run's wait.
        /// </summary>
        private void discRecorder_OnWriteErrorEvent(object sender, WriteErrorEventArgs e)
        {
            switch (e.Error)
            {
                case WriteError.DamagedMedia:
                    this.StatusDescription = LocalizationHelper.GetString("ErrorDiscDamaged0", e.ErrorCode.ToString());
                    this.Status = QueueItemStatus.Failed;
                    break;
                case WriteError.MediaTooSmall:
                    this.StatusDescription = LocalizationHelper.GetString("ErrorDiscTooSmall");
                    this.Status = QueueItemStatus.Failed;
                    break;
                case WriteError.Cancelled:
                    this.StatusDescription = LocalizationHelper.GetString("Cancelled");
                    this.Status = QueueItemStatus.Cancelled;
                    break;
                case WriteError.Unknown:
                    this.StatusDescription = string.Format("Write Error: ({0}) - {1}", e.ErrorCode.ToString(), e.ErrorMessage);
                    this.Status = QueueItemStatus.Failed;
                    break;
            }

            ExporterTracer.WriteFormatted(TraceLevel.Warning, string.Format(this.StatusDescription));
            isBurning = false;
            this.PercentComplete = 100;
            this.OnStatusChanged(this);
            this.exportAutoResetEvent.Set();
        }

        /// <summary>
        /// Mirrors the DICOM processor's state onto the queue item while files are staged.
        /// </summary>
        private void dicomFileProcessor_StatusChanged(Processors.IProcessor sender)
        {
            this.StatusDescription = this.dicomFileProcessor.GetStatusDescription();
            // Staging fills the range from 0 to 25. For example, processor progress of 60 becomes
            // (int)(60 * 0.25) = 15.
            this.PercentComplete = (int)(this.dicomFileProcessor.GetPercentComplete() * 0.25);
            if (this.dicomFileProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                this.Status = QueueItemStatus.Failed;
            }
            else if (this.dicomFileProcessor.GetStatus() == ProcessorStatus.Cancelled || this.dicomFileProcessor.GetStatus() == ProcessorStatus.PendingCancel)
            {
                // The check keeps a cancel that starts in the processor from re-entering Cancel
                // once the exporter is already PendingCancel or in another state.
                if (this.Status == QueueItemStatus.Running)
                {
                    this.Cancel();
                }
            }
            else if (this.dicomFileProcessor.GetStatus() == ProcessorStatus.Idle)
            {
                this.Status = QueueItemStatus.Idle;
            }
            else if (this.dicomFileProcessor.GetStatus() == Processors.ProcessorStatus.Paused)
            {
                this.Status = QueueItemStatus.Paused;
            }

            // Following statuses are not included
            //
            //    Running
            //    Skipped
            //    Complete

            ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
            this.OnStatusChanged(this);
        }

        /// <summary>
        /// Same mapping as the DICOM handler, applied to the patient file processor used when a
        /// display application is burned.
        /// </summary>
        private void patientFileProcessor_StatusChanged(Processors.IProcessor sender)
        {
            this.StatusDescription = this.patientFileProcessor.GetStatusDescription();
            // Uses the same 0 to 25 scaling: 100 percent from the processor becomes 25.
            this.PercentComplete = (int)(this.patientFileProcessor.GetPercentComplete() * 0.25);
            if (this.patientFileProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                this.Status = QueueItemStatus.Failed;
            }
            else if (this.patientFileProcessor.GetStatus() == ProcessorStatus.Cancelled || this.patientFileProcessor.GetStatus() == ProcessorStatus.PendingCancel)
            {
                if (this.Status == QueueItemStatus.Running)
                {
                    this.Cancel();
                }
            }
            else if (this.patientFileProcessor.GetStatus() == ProcessorStatus.Idle)
            {
                this.Status = QueueItemStatus.Idle;
            }
            else if (this.patientFileProcessor.GetStatus() == Processors.ProcessorStatus.Paused)
            {
                this.Status = QueueItemStatus.Paused;
            }

            // Following statuses are not included
            //
            //    Running
            //    Skipped
            //    Complete

            ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
            this.OnStatusChanged(this);
        }
        /// <summary>
        /// Mirrors the XDM processor; it runs after file staging, so its percentage restarts within
        /// the 0 to 25 range.
        /// </summary>
        private void xdmProcessor_StatusChanged(Processors.IProcessor sender)
        {
            this.StatusDescription = this.xdmProcessor.GetStatusDescription();
            this.PercentComplete = (int)(this.xdmProcessor.GetPercentComplete() * 0.25);
            if (this.xdmProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                this.Status = QueueItemStatus.Failed;
            }
            
            // This test is separate from the Failed check above, and Cancel is called whatever the
            // exporter's status; Cancel itself does nothing for Complete or Cancelled.
            if (this.xdmProcessor.GetStatus() == ProcessorStatus.Cancelled || this.xdmProcessor.GetStatus() == ProcessorStatus.PendingCancel)
            {
                this.Cancel();
            }
            
            else if (this.xdmProcessor.GetStatus() == ProcessorStatus.Idle)
            {
                this.Status = QueueItemStatus.Idle;
            }
            else if (this.xdmProcessor.GetStatus() == Processors.ProcessorStatus.Paused)
            {
                this.Status = QueueItemStatus.Paused;
            }

            // Following statuses are not included
            //
            //    Running
            //    Skipped
            //    Complete
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
            this.OnStatusChanged(this);
        }

        /// <summary>
        /// Runs on the thread started by Run. Each stage runs only while the status is still
        /// Running, so a failure or cancel raised by a processor skips the later stages.
        /// </summary>
        protected override void export()
        {
            string path = string.Empty;

            try
            {
                // Without blank media the job fails at once, and OnStatusChanged triggers the
                // end-state handler that releases Run's wait.
                if (discRecorder.ContainsBlankMedia())
                {
                    this.Status = QueueItemStatus.Running;
                    this.StatusDescription = LocalizationHelper.GetString("ReadingFiles");
                }
                else
                {
                    this.Status = QueueItemStatus.Failed;
                    this.StatusDescription = LocalizationHelper.GetString("InsertBlank0", "Disc");
                }
                this.OnStatusChanged(this);

                // The directory is allocated even when the job has already failed; it is still
                // recorded for deletion in clean.
                path = this.allocateTempDirectory();
                // The patient file branch needs both a display application path and one of the two
                // patient parser destinations; every other case stages DICOM files.
                if (this.Status == QueueItemStatus.Running)
                {
                    // Patient files are only created when a display application is burned with a patient parser destination
                    if (this.displayApplicationPath.Length > 0 &&
                        (type == DataDestinationType.PatientParserDirect || type == DataDestinationType.PatientParserDownload))
                    {
                        this.retrievePatientFiles(path);
                    }
                    else
                        this.retrieveDicomFiles(path);
                }

                // XDM documents are written into the same staging directory, so they land on the
                // disc root together with the staged files.
                if (this.Status == QueueItemStatus.Running && includeXdsDocs)
                {
                    this.retrieveXdsDocuments(path);
                }

                if (this.Status == QueueItemStatus.Running)
                {
                    // Both the staged files and the display application are placed at the root of
                    // the disc image.
                    this.discRecorder.AddDirectoryToDiscImage(path, @"\");
                    if (!string.IsNullOrEmpty(this.displayApplicationPath))
                    {
                        this.discRecorder.AddDirectoryToDiscImage(this.displayApplicationPath, @"\");
                    }

                    // The serial number is incremented and the configuration saved before the burn
                    // starts, so a later failure still uses up that number.
                    Reviewer.Configuration.Application.AdvancedConfiguration parser = ConfigurationManager.AppConfig.AdvancedConfig;
                    parser.SerialNumber++;
                    ConfigurationManager.SetConfig(ConfigurationManager.AppConfig, null);
                    ConfigurationManager.AppConfig.Save();

                    // The burn continues after export returns; recorder events report its progress
                    // and its end.
                    discRecorder.BurnDisc(0, ConfigurationManager.AppConfig.AdvancedConfig.SerialNumber.ToString(CultureInfo.CurrentCulture));
                }
                else if (this.Status == QueueItemStatus.PendingCancel)
                {
                    // Turns a cancel requested during staging into the final Cancelled state and
                    // releases Run's wait, because no burn was started to report it.
                    this.Status = QueueItemStatus.Cancelled;
                    this.StatusDescription = LocalizationHelper.GetString("Cancelled");
                    this.OnStatusChanged(this);
                    this.exportAutoResetEvent.Set();
                }
            }
            catch (COMException com)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Error, com);
                this.Status = QueueItemStatus.Failed;
                // ErrorCode is a signed HRESULT; casting it to uint allows comparison with the
                // hexadecimal constant below.
                uint errCode = (uint)com.ErrorCode;
                switch (errCode)
                {
                    case 0xc0aab120: //No space on burning disc!
                        this.StatusDescription = LocalizationHelper.GetString("ErrorDiscTooSmall");
                        break;
                    default:
                        this.StatusDescription = LocalizationHelper.GetString("Error0", com.Message);
                        break;
                }
                this.OnStatusChanged(this);
            }
            catch (Exception e)
            {
                // Any other exception marks the job Failed with its message; the resulting status
                // change releases Run's wait.
                ApplicationTracer.WriteFormatted(TraceLevel.Error, e);
                this.Status = QueueItemStatus.Failed;
                this.StatusDescription = LocalizationHelper.GetString("Error0", e.Message);
                this.OnStatusChanged(this);
            }
        }

        /// <summary>
        /// Returns a new, empty directory under the system temporary path with a random name, and
        /// registers it so clean removes it and its contents recursively.
        /// </summary>
        private string allocateTempDirectory()
        {
            string path = System.IO.Path.GetTempPath();

            // Name the directory
            path = System.IO.Path.Combine(path, System.IO.Path.GetRandomFileName());

            // If it already exists (which is almost never the case), delete it
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }

            // Create the directory
            Directory.CreateDirectory(path);

            // Add the directory to the list of directories to delete if we were forced to abort at some random point in time
            this.directoriesToDeleteOnCleanUp.Add(path);

            return path;
        }

        /// <summary>
        /// Builds the patient files for the display application into the staging directory; the
        /// status handler is attached before Process so every update is mirrored.
        /// </summary>
        private void retrievePatientFiles(string tempDirectory)
        {
            this.patientFileProcessor = new PatientFileProcessor(this.studies, tempDirectory, Path.Combine(DEFAULT_JS_FOLDER, DEFAULT_JS_FILENAME),
                TARGET_PATIENT_IMAGE_WIDTH, TARGET_PATIENT_IMAGE_HEIGHT);
            this.patientFileProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(this.patientFileProcessor_StatusChanged);

            this.patientFileProcessor.Process();
        }

        private void retrieveDicomFiles(string tempDirectory)
        {
            // The staging directory is passed for both path arguments; the two flags, forceLEE,
            // password and savedOriginalAttrs are passed through unchanged.
            this.dicomFileProcessor = new DicomFileProcessor(this.studies, tempDirectory, tempDirectory, false, true, forceLEE, this.password, savedOriginalAttrs);
            this.dicomFileProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(this.dicomFileProcessor_StatusChanged);

            this.dicomFileProcessor.Process();

        }

        /// <summary>
        /// Collects each distinct patient ID once before asking the XDM processor for documents
        /// from the configured XDS document path.
        /// </summary>
        private void retrieveXdsDocuments(string tempDirectory)
        {
            StringCollection patientIdCollection = new StringCollection();
            // Duplicates are skipped by an exact string match. For example, studies for patients
            // A, A and B give the collection {A, B}.
            foreach (ReviewerStudy study in studies)
            {
                if (!patientIdCollection.Contains(study.Patient.GetPatientID()))
                {
                    patientIdCollection.Add(study.Patient.GetPatientID());
                }
            }
            this.xdmProcessor = new Processors.XdmProcessor(patientIdCollection, ConfigurationManager.AppConfig.DirectoryConfig.XdsDocumentPath, tempDirectory);
            this.xdmProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(this.xdmProcessor_StatusChanged);
            this.xdmProcessor.Process();
        }

        /// <summary>
        /// Called by Run only after the job has reached an end state; it removes every registered
        /// file and directory.
        /// </summary>
        protected override void clean()
        {
            // Perform clean up tasks
            ExporterTracer.WriteFormatted(TraceLevel.Error, "Cleaning up files");
            foreach (string fileToDelete in this.filesToDeleteOnCleanUp)
            {
                // Each deletion has its own try block, so one locked or missing entry does not
                // stop the rest from being removed.
                try
                {
                    if (File.Exists(fileToDelete))
                    {
                        File.Delete(fileToDelete);
                    }
                }
                catch
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("Error Deleting file {0}", fileToDelete));
                }
            }

            // Directories are deleted recursively, which also removes every staged file inside
            // them.
            foreach (string directoryToDelete in this.directoriesToDeleteOnCleanUp)
            {
                try
                {
                    if (Directory.Exists(directoryToDelete))
                        Directory.Delete(directoryToDelete, true);
                }
                catch (Exception)
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("Error Deleting directory {0}", directoryToDelete));
                }
            }
        }
    }
}
