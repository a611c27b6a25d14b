/*
 * Exports a list of studies as a disc job: it stages study content in a fresh temporary folder,
 * adds a label and a merge file, submits a job to MainForm.Se and polls it until the job ends.
 * export() runs the steps in order: a DicomFileProcessor or PatientFileProcessor fills the folder,
 * and an optional XdmProcessor adds documents. Then the label is copied, a new serial number is
 * taken and the merge text is written before the job request. Progress is split so staging reports
 * 0 to 25 percent and the job reports 25 to 100. Status is shared by export(), the processor
 * handlers, updateJobStatus and Cancel. A Cancelled, Complete or Failed status raised through
 * OnStatusChanged triggers clean(), which removes every path recorded in the two cleanup lists.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Reviewer.Queue;
using Reviewer.Common.IOD;
using static Reviewer.Common.Devices.Se;
using Reviewer.Common.Diagnostics;
using Reviewer.Processors;
using Reviewer.DataStructure;
using Reviewer.Configuration;
using Reviewer.Labeling;
using Reviewer.Localization;
using System.IO;
using LorbeRio.Common.Lib.DataElement;
using System.Globalization;
using System.Threading;


namespace Reviewer.Exporters
{
    class SeExporter : ExporterBase
    {
        #region Const Var
        /// <summary>
        /// Width and height handed to PatientFileProcessor, together with the patientInfo.js path
        /// under the js folder of the staging directory.
        /// </summary>
        private const int TARGET_PATIENT_IMAGE_WIDTH = 512;
        private const int TARGET_PATIENT_IMAGE_HEIGHT = 512;
        private const string DEFAULT_JS_FOLDER = "js";
        private const string DEFAULT_JS_FILENAME = "patientInfo.js";
        /// <summary>
        /// Subfolder created in each staging directory to hold the label copy (print.std) and the
        /// merge text (merge.txt).
        /// </summary>
        private const string LABEL_FILE_DIR = "Label";
        private const string TempMergeFileName = "merge.txt";
        private const string TempPrintFileName = "print.std";
        #endregion

        #region Private Vars
        /// <summary>
        /// Chooses the staging route in export(). Disc and DiscTemplate use PatientFileProcessor
        /// when a display application is set; every other value uses DicomFileProcessor.
        /// </summary>
        private DataDestinationType type;
        /// <summary>
        /// Added to the job's includes at the root when not empty. An empty value also forces the
        /// DicomFileProcessor route.
        /// </summary>
        private string displayApplicationPath;
        private string labelFilePath;
        /// <summary>
        /// Passed to DicomFileProcessor and to the merge text. When not empty, the label and merge
        /// files handed to the job are written to a second temporary folder outside the staged
        /// content.
        /// </summary>
        private string password;
        private bool includeXdsDocs;
        private DiscType discType;
        /// <summary>
        /// Paths removed by clean(). Files are deleted before directories, and a failure on one
        /// entry is logged without stopping the rest.
        /// </summary>
        private ArrayList filesToDeleteOnCleanUp;
        private ArrayList directoriesToDeleteOnCleanUp;
        /// <summary>
        /// Read from the configuration after export() increments it. Its string form is the job id
        /// for CreateJobRequest, GetJobStatus and SendAbortCommand.
        /// </summary>
        private int serialNumber;

        private DicomFileProcessor dicomFileProcessor;
        private PatientFileProcessor patientFileProcessor;
        private XdmProcessor xdmProcessor;

        /// <summary>
        /// True from the job request until updateJobStatus sees Complete, Error or an exception. It
        /// ends the poll loop and tells Cancel whether an abort must be sent.
        /// </summary>
        private bool isProcessing;

        /// <summary>
        /// Passed unchanged to DicomFileProcessor on either DICOM route.
        /// </summary>
        List<SQ> savedAttrs;
        #endregion

        #region Force LEE
        /// <summary>
        /// Passed unchanged to DicomFileProcessor, like savedAttrs.
        /// </summary>
        bool forceLEE;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instance of SeExporter.
        /// </summary>
        /// <param name="studies">List of studies to export</param>
        public SeExporter(List<ReviewerStudy> studies, DiscType discType, DataDestinationType type, string displayApplicationPath, string labelFilePath, string password, bool includeXdsDocs,
            bool forceLEE, //force LEE
            List<SQ> savedAttrs
            )
        {
            // Only studies and labelFilePath are checked; the other arguments are stored as given.
            if (studies == null)
            {
                throw new ArgumentNullException("studies");
            }

            if (labelFilePath == null)
            {
                throw new ArgumentNullException("labelFilePath");
            }

            timeCreated = DateTime.Now;
            Status = QueueItemStatus.Idle;
            StatusDescription = string.Empty;
            this.studies = studies;
            this.discType = discType;
            this.type = type;
            this.displayApplicationPath = displayApplicationPath;
            this.labelFilePath = labelFilePath;
            this.password = password;
            this.includeXdsDocs = includeXdsDocs;

            filesToDeleteOnCleanUp = new ArrayList();
            directoriesToDeleteOnCleanUp = new ArrayList();

            this.forceLEE = forceLEE; //Force LEE

            this.savedAttrs = savedAttrs;

            // Ties cleanup to status changes, so temporary files are removed once the item is
            // reported Cancelled, Complete or Failed.
            StatusChanged += new QueueItemStatusChangedHandler(SeExporter_StatusChanged);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Runs on every status raise, so clean() may run more than once. Each delete there first
        /// checks that the path still exists.
        /// </summary>
        private void SeExporter_StatusChanged(IQueueItem sender)
        {
            switch (Status)
            {
                case QueueItemStatus.Cancelled:
                case QueueItemStatus.Complete:
                case QueueItemStatus.Failed:
                    clean();
                    break;
            }
        }

        private void dicomFileProcessor_StatusChanged(IProcessor sender)
        {
            StatusDescription = dicomFileProcessor.GetStatusDescription();
            // Staging fills the first quarter of the bar: a processor at 80 percent shows 20
            // overall.
            PercentComplete = (int)(dicomFileProcessor.GetPercentComplete() * .25);

            if (dicomFileProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                Status = QueueItemStatus.Failed;
            }
            else
            {
                // Cancellation is forwarded only while the export is still Running. If cancelling
                // the processor leads back here, Status is already PendingCancel, so Cancel is not
                // called again. Any processor state not tested here leaves Status unchanged.
                if (dicomFileProcessor.GetStatus() == ProcessorStatus.Cancelled || dicomFileProcessor.GetStatus() == ProcessorStatus.PendingCancel)
                {
                    if (Status == QueueItemStatus.Running)
                    {
                        Cancel();
                    }
                }
                else if (dicomFileProcessor.GetStatus() == ProcessorStatus.Idle)
                {
                    Status = QueueItemStatus.Idle;
                }
                else if (dicomFileProcessor.GetStatus() == ProcessorStatus.Paused)
                {
                    Status = QueueItemStatus.Paused;
                }
            }
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, String.Format(StatusDescription + " Percent: {0}", PercentComplete));
            OnStatusChanged(this);
        }

        private void patientFileProcessor_StatusChanged(IProcessor sender)
        {
            StatusDescription = patientFileProcessor.GetStatusDescription();
            PercentComplete = (int)(patientFileProcessor.GetPercentComplete() * .25);

            if (patientFileProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                Status = QueueItemStatus.Failed;
            }
            else if (patientFileProcessor.GetStatus() == ProcessorStatus.Cancelled || patientFileProcessor.GetStatus() == ProcessorStatus.PendingCancel)
            {
                // Cancel is called whatever the current status. Cancel itself acts only from
                // Running, Idle or Queued.
                Cancel();
            }
            else if (patientFileProcessor.GetStatus() == ProcessorStatus.Idle)
            {
                Status = QueueItemStatus.Idle;
            }
            else if (patientFileProcessor.GetStatus() == ProcessorStatus.Paused)
            {
                Status = QueueItemStatus.Paused;
            }
            else
            {
                // Any other processor state marks the export Running.
                Status = QueueItemStatus.Running;
            }
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, String.Format(StatusDescription + " Percent: {0}", PercentComplete));
            OnStatusChanged(this);
        }
        private void xdmProcessor_StatusChanged(IProcessor sender)
        {
            StatusDescription = xdmProcessor.GetStatusDescription();
            PercentComplete = (int)(xdmProcessor.GetPercentComplete() * .25);

            // Failed is checked on its own. The cancel, Idle and Paused tests below form a
            // separate chain.
            if (xdmProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                Status = QueueItemStatus.Failed;
            }
            if (xdmProcessor.GetStatus() == ProcessorStatus.Cancelled || xdmProcessor.GetStatus() == ProcessorStatus.PendingCancel)
            {
                Cancel();
            }

            else if (xdmProcessor.GetStatus() == ProcessorStatus.Idle)
            {
                Status = QueueItemStatus.Idle;
            }

            else if (xdmProcessor.GetStatus() == ProcessorStatus.Paused)
            {
                Status = QueueItemStatus.Paused;
            }
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, String.Format(StatusDescription + " Percent: {0}", PercentComplete));
            OnStatusChanged(this);
        }

        #endregion

        #region Abstract Methods
        protected override void export()
        {
            string tempDir;
            string tempLabelDir = null;
            string mergeFilePath, labelPath;
            string mergeFile;
            StreamWriter mergeStream = null;

            try
            {
                // Maps each folder to include onto the job root "\\". StringDictionary compares
                // keys without case, so adding the same folder twice throws.
                StringDictionary includes = new StringDictionary();
                // Set before staging, so the processor handlers and the later Status checks can
                // show whether anything cancelled or failed in the meantime.
                Status = QueueItemStatus.Running;
                StatusDescription = LocalizationHelper.GetString("ReadingFiles");
                OnStatusChanged(this);

                tempDir = Path.GetTempPath();
                // 加入此，是為了避免磁碟片內容抄錄錯誤程式報錯，以致燒錄icon一直轉不停止狀態。
                tempDir = Path.Combine(tempDir, Path.GetRandomFileName().Replace(".", ""));
                if (Directory.Exists(tempDir))
                {
                    Directory.Delete(tempDir, true);
                }
                Directory.CreateDirectory(tempDir);
                Directory.CreateDirectory(Path.Combine(tempDir, LABEL_FILE_DIR));
                // Registering tempDir lets clean() remove everything staged inside it, including
                // the Label subfolder.
                directoriesToDeleteOnCleanUp.Add(tempDir);

                // With a display application, Disc and DiscTemplate stage patient files; every
                // other destination, and an empty display path, stages DICOM files.
                if (displayApplicationPath.Length > 0)
                {
                    //inject patient data if we are not burning DICOM discs
                    if (type == DataDestinationType.Disc || type == DataDestinationType.DiscTemplate)
                    {
                        patientFileProcessor = new PatientFileProcessor(studies, tempDir, Path.Combine(DEFAULT_JS_FOLDER, DEFAULT_JS_FILENAME),
                                                TARGET_PATIENT_IMAGE_WIDTH, TARGET_PATIENT_IMAGE_HEIGHT);
                        patientFileProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(patientFileProcessor_StatusChanged);
                        patientFileProcessor.Process();
                    }
                    else
                    {
                        dicomFileProcessor = new DicomFileProcessor(studies, tempDir, tempDir, false, true, forceLEE, password, savedAttrs);
                        dicomFileProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(dicomFileProcessor_StatusChanged);
                        dicomFileProcessor.Process();
                    }
                }
                else
                {
                    dicomFileProcessor = new DicomFileProcessor(studies, tempDir, tempDir, false, true, forceLEE, password, savedAttrs);
                    dicomFileProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(dicomFileProcessor_StatusChanged);
                    dicomFileProcessor.Process();
                }

                // Handlers may have moved Status off Running during staging. PendingCancel becomes
                // Cancelled here, while Failed, Idle or Paused simply end the export with no job
                // submitted.
                if (Status != QueueItemStatus.Running)
                {
                    if (Status == QueueItemStatus.PendingCancel)
                    {
                        Status = QueueItemStatus.Cancelled;
                        StatusDescription = LocalizationHelper.GetString("Cancelled");
                        OnStatusChanged(this);
                    }
                    return;
                }
                //add any XDS documents if necessary
                if (includeXdsDocs)
                {
                    // Each patient ID is collected once, so two studies of one patient yield a
                    // single entry for XdmProcessor.
                    StringCollection patientIds = new StringCollection();
                    foreach (ReviewerStudy study in studies)
                    {
                        if (!patientIds.Contains(study.Patient.GetPatientID()))
                        {
                            patientIds.Add(study.Patient.GetPatientID());
                        }
                    }
                    xdmProcessor = new XdmProcessor(patientIds, ConfigurationManager.AppConfig.DirectoryConfig.XdsDocumentPath, tempDir);
                    xdmProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(xdmProcessor_StatusChanged);
                    xdmProcessor.Process();
                }

                includes.Add(tempDir, "\\");

                //include display application if it's not empty
                if (!string.IsNullOrEmpty(displayApplicationPath))
                {
                    includes.Add(displayApplicationPath, "\\");
                }

                // Without a password, the label and merge files sit in tempDir\Label and so go
                // into the job with the rest of tempDir.
                if (string.IsNullOrEmpty(password))
                {
                    labelPath = Path.Combine(tempDir, LABEL_FILE_DIR);
                    labelPath = Path.Combine(labelPath, TempPrintFileName);
                    mergeFilePath = Path.Combine(tempDir, LABEL_FILE_DIR);
                    mergeFilePath = Path.Combine(mergeFilePath, TempMergeFileName);
                }
                else
                {
                    // With a password, the label is still copied into tempDir\Label, which is
                    // included. The label and merge paths given to the job point into a second
                    // random folder that is not in includes.
                    tempLabelDir = Path.Combine(tempDir, LABEL_FILE_DIR);
                    tempLabelDir = Path.Combine(tempLabelDir, TempPrintFileName);

                    string tmpDir = Path.GetTempPath();
                    tmpDir = Path.Combine(tmpDir, Path.GetRandomFileName().Replace(".", ""));
                    // Registered before the folder is created, so clean() removes it even if a
                    // later step throws.
                    directoriesToDeleteOnCleanUp.Add(tmpDir);
                    if (Directory.Exists(tmpDir))
                    {
                        Directory.Delete(tmpDir, true);
                    }
                    Directory.CreateDirectory(tmpDir);
                    Directory.CreateDirectory(Path.Combine(tmpDir, LABEL_FILE_DIR));
                    labelPath = Path.Combine(tmpDir, LABEL_FILE_DIR);
                    labelPath = Path.Combine(labelPath, TempPrintFileName);
                    mergeFilePath = Path.Combine(tmpDir, LABEL_FILE_DIR);
                    mergeFilePath = Path.Combine(mergeFilePath, TempMergeFileName);
                }

                // File.Copy does not overwrite, so any old file at labelPath is deleted first. A
                // missing labelFilePath throws, and the outer catch marks the export Failed.
                filesToDeleteOnCleanUp.Add(labelPath);
                if (File.Exists(labelPath))
                {
                    File.Delete(labelPath);
                }
                File.Copy(labelFilePath, labelPath);

                if (!string.IsNullOrEmpty(tempLabelDir))
                {
                    File.Copy(labelFilePath, tempLabelDir);
                }

                // The counter is incremented and saved before it is read, so each export gets a
                // new number even if its job never starts. For example, a stored 41 is saved as 42
                // and the job id is "42".
                ConfigurationManager.AppConfig.AdvancedConfig.SerialNumber++;
                ConfigurationManager.SetConfig(ConfigurationManager.AppConfig, null);

                serialNumber = ConfigurationManager.AppConfig.AdvancedConfig.SerialNumber;
                // The last argument tells the merge text whether the disc carries a password.
                mergeFile = MergeText.CreateMergeText(studies, Reviewer.Common.ReviewerGlobal.DiscTypeToString(discType), serialNumber.ToString(CultureInfo.CurrentCulture), !string.IsNullOrEmpty(password));

                if (File.Exists(mergeFilePath))
                {
                    File.Delete(mergeFilePath);
                }
                // A failure while writing the merge file is only logged. The export goes on and
                // submits the job with that path.
                try
                {
                    Reviewer.Common.Diagnostics.ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Creating merger stream");
                    mergeStream = File.CreateText(mergeFilePath);
                    Reviewer.Common.Diagnostics.ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Writing merge text: " + mergeFile);
                    mergeStream.Write(mergeFile);
                    // Registered only after the write succeeds. The file lies inside a registered
                    // directory, so directory cleanup also covers it.
                    filesToDeleteOnCleanUp.Add(mergeFilePath);
                }
                catch (Exception e)
                {
                    Reviewer.Common.Diagnostics.ExporterTracer.WriteFormatted(TraceLevel.Error, String.Format("Error creating merge file. {0}", e.Message));
                }
                finally
                {
                    if (mergeStream != null)
                    {
                        Reviewer.Common.Diagnostics.ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Closing mergeStream");
                        mergeStream.Close();
                    }
                }

                // Checked again because the XDS step or a Cancel call may have changed Status
                // since the staging check.
                if (Status == QueueItemStatus.Running)
                {
                    isProcessing = true;
                    // The serial number is the job id; includes, the label path and the merge path
                    // are handed over as built above.
                    MainForm.Se.CreateJobRequest(serialNumber.ToString(), discType, includes, labelPath, mergeFilePath);
                    // Polls every 500 ms. The loop ends only when updateJobStatus clears
                    // isProcessing, on job Complete, on Error or on a failed status query. A
                    // Cancel sends an abort but leaves the loop polling until the job reports one
                    // of those.
                    while (isProcessing)
                    {
                        updateJobStatus(serialNumber.ToString());
                        Thread.Sleep(500);
                    }
                }
                else if (Status == QueueItemStatus.PendingCancel)
                {
                    Status = QueueItemStatus.Cancelled;
                    StatusDescription = LocalizationHelper.GetString("Cancelled");
                    OnStatusChanged(this);
                }
            }
            catch (Exception e)
            {
                // Any exception in staging, copying or job submission ends here. Failed then
                // triggers clean() through the status handler.
                Status = QueueItemStatus.Failed;
                StatusDescription = LocalizationHelper.GetString("Error0", e.Message);
                OnStatusChanged(this);
            }
        }

        protected override void clean()
        {
            ExporterTracer.WriteFormatted(TraceLevel.Error, "Se Exporter: Cleaning up files");
            // Each entry gets its own try, so one locked path does not stop the rest. Directories
            // are removed recursively, together with anything left inside.
            foreach (string file in filesToDeleteOnCleanUp)
            {
                try
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
                catch
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, String.Format("Error Deleting file {0}", file));
                }
            }

            foreach (string directory in directoriesToDeleteOnCleanUp)
            {
                try
                {
                    if (Directory.Exists(directory))
                    {
                        Directory.Delete(directory, true);
                    }
                }
                catch
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, String.Format("Error Deleting directory {0}", directory));
                }
            }
        }

        /// <summary>
        /// Maps one job status query onto the queue item. Pending and Processing keep Status at
        /// Running unless a cancel is pending, so an abort in progress is not overwritten. Complete
        /// and Error end the poll loop.
        /// </summary>
        private void updateJobStatus(string jobId)
        {
            try
            {
                JobStatus jobStatus = MainForm.Se.GetJobStatus(serialNumber.ToString());
                switch (jobStatus.JobState)
                {
                    case JobState.Pending:
                        if (Status != QueueItemStatus.PendingCancel)
                        {
                            Status = QueueItemStatus.Running;
                        }
                        break;
                    case JobState.Processing:
                        if (Status != QueueItemStatus.PendingCancel)
                        {
                            Status = QueueItemStatus.Running;
                        }
                        break;
                    case JobState.Complete:
                        Status = QueueItemStatus.Complete;
                        isProcessing = false;
                        break;
                    case JobState.Error:
                        Status = QueueItemStatus.Failed;
                        isProcessing = false;
                        break;
                }

                StatusDescription = jobStatus.CurrentStatus;
                // The job fills the remaining three quarters: 0 percent shows 25, 40 percent shows
                // 55, and 100 shows 100.
                PercentComplete = 25 + (int)(jobStatus.PercentComplete * 0.75);
                OnStatusChanged(this);
            }
            catch (Exception e)
            {
                Status = QueueItemStatus.Failed;
                isProcessing = false;
                StatusDescription = LocalizationHelper.GetString("Error0", e.Message);
                OnStatusChanged(this);
            }
        }

        #endregion

        #region Override Methods
        public override void Cancel()
        {
            // From Running, the item moves to PendingCancel and each processor created so far is
            // cancelled. The abort goes to the job only once the job has been submitted. Idle or
            // Queued items never started, so they go straight to Cancelled. Any other status is
            // left alone.
            switch (Status)
            {
                case QueueItemStatus.Running:
                    Status = QueueItemStatus.PendingCancel;
                    if (dicomFileProcessor != null)
                    {
                        dicomFileProcessor.Cancel();
                    }
                    if (patientFileProcessor != null)
                    {
                        patientFileProcessor.Cancel();
                    }
                    if (xdmProcessor != null)
                    {
                        xdmProcessor.Cancel();
                    }
                    StatusDescription = LocalizationHelper.GetString("CancelPending");
                    if (isProcessing)
                    {
                        // Uses the same serial-number job id as the request and the polls.
                        MainForm.Se.SendAbortCommand(serialNumber.ToString());
                    }
                    OnStatusChanged(this);

                    break;

                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                    {
                        Status = QueueItemStatus.Cancelled;
                        StatusDescription = LocalizationHelper.GetString("Cancelled");
                        OnStatusChanged(this);

                        break;
                    }
                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                default:
                    break;
            }
        }

        public override Bitmap GetStatusBitmap()
        {
            Bitmap toReturn = null;

            // Resources are looked up through DuetExporter's type. Idle, Queued, Paused and
            // PendingCancel all fall to the default cd icon.
            switch (Status)
            {
                case QueueItemStatus.Cancelled:
                    toReturn = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.cancel.png");
                    break;

                case QueueItemStatus.Complete:
                    toReturn = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.configTabs_generalTab.png");
                    break;

                case QueueItemStatus.Failed:
                    toReturn = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.clear.png");
                    break;

                case QueueItemStatus.Running:
                    toReturn = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.cdBurn.png");
                    break;

                default:
                    toReturn = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.cd.png");
                    break;
            }

            return toReturn;
        }

        #endregion
    }
}
