/*
 * Burns the given studies to a DVD and prints its label through a disc publisher that watches a
 * shared jobs folder. export builds a fresh temporary folder holding the label, its optional
 * _ltdobj folder, an optional viewer application and the DICOM output of DicomFileProcessor. It
 * then writes a merge-field file for the label and drops a job file into the share. Run performs
 * export on a pool thread and then blocks on an AutoResetEvent until the status reaches Complete,
 * Cancelled or Failed. Progress first comes from the processor, scaled to a quarter, then from
 * device status events raised through the main form's device object.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections;
using System.Threading;
using System.Text;
using System.Diagnostics;
using System.Windows;

using Reviewer.Common.IOD;
using Reviewer.Queue;
using Reviewer.Common.Diagnostics;
using Reviewer.Common;
using Reviewer.Common.Devices;

using Reviewer.Formatting;
using Reviewer.Localization;
using Reviewer.Processors;

using System.Runtime.CompilerServices;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using Microsoft.Win32;
using System.Security.Cryptography;


namespace Reviewer.Exporters
{
    public class SonyUPBExporter : ExporterBase, IDisposable
    {
        // physical job file info
        private const string SonyJobFileExt = ".jbf";
        /// <summary>
        /// Subfolder of the temporary folder that receives the label file, its _ltdobj folder and
        /// Merge.dat.
        /// </summary>
        private const string LABEL_FILE_DIR = "Label";

        /// <summary>
        /// Written into the label folder and named as the job's PrintItem; it carries the key=value
        /// tokens from GetMergeText.
        /// </summary>
        private const string MergeTextFile = "Merge.dat";

        /// <summary>
        /// Job files go to the publisher's share on this machine (LocalShare), where its service
        /// picks them up.
        /// </summary>
        private string SonyJobsDir = Path.Combine(LocalShare.GetPath("UPB_ShareFolder"), "Jobs");

        /// <summary>
        /// Job file lines built by CreateJobRequest. A non-empty collection is what lets device
        /// events be handled during a pending cancel.
        /// </summary>
        private StringCollection jobFileStrings = new StringCollection();

        /// <summary>
        /// Last five digits of the clock ticks at construction; it names the job file and is
        /// written as the job's Id.
        /// </summary>
        private string jobId;
        public string JobId { get { return jobId; } }
        // end physical job file info

        private string labelFileName;
        private string sourceLabelFilePath;
        private string sourceLabelFileDir;
        private string targetLabelFileDir;

        private string targetDir;
        private string displayApplicationPath;

        private string password;
        private bool forceLEE;
        private bool includeXDS;

        public const string SonyLayoutApp = "LabelLayout.exe";

        /// <summary>
        /// Signalled by SonyUPBExporter_StatusChanged on Complete, Cancelled or Failed, and waited
        /// on by Run; because it auto-resets, one signal releases one wait.
        /// </summary>
        private AutoResetEvent exportAutoResetEvent;

        private DicomFileProcessor dicomFileProcessor;

        /// <summary>
        /// Directories registered by export and AllocateTempDirectory.
        /// </summary>
        StringCollection directoriesToDeleteOnCleanUp = new StringCollection();
        List<SQ> savedOriginalAttrs;
        /// <summary>
        /// The last value of device record progress divided by three that was already added to
        /// PercentComplete, so each D001 event adds only the increase.
        /// </summary>
        int percentWritten;

        /// <summary>
        /// Both studies and labelFilePath must be non-null; displayApplicationPath and password may
        /// be null. The new job id is published as the device status's active job, and the item
        /// subscribes to the device's status events as well as to its own StatusChanged.
        /// </summary>
        public SonyUPBExporter(List<ReviewerStudy> studies, string displayApplicationPath, string labelFilePath
                    , string password, bool forceLEE, bool includeXDS, List<SQ> savedAttrs)
        {
            
            if(studies == null)
            {
                throw new ArgumentNullException("studies");
            }

            if(labelFilePath == null)
            {
                throw new ArgumentNullException("labelFilePath");
            }

            this.timeCreated = DateTime.Now;
            Status = QueueItemStatus.Idle;
            StatusDescription = String.Empty;

            this.studies = studies;
            this.displayApplicationPath = displayApplicationPath;
            this.sourceLabelFilePath = labelFilePath;
            // Only the file name is kept; export copies the file under this name into the label
            // folder.
            this.labelFileName = System.IO.Path.GetFileName(sourceLabelFilePath);

            this.password = password;
            this.forceLEE = forceLEE;
            this.includeXDS = includeXDS;
            savedOriginalAttrs = savedAttrs;
            this.jobId = GetNewJobId();
            SonyUPB.SonyUPBStatus.ActiveJobId = this.jobId;

            //instantiate autoresetevent
            exportAutoResetEvent = new AutoResetEvent(false);

            //Hook status change events
            MainForm.SonyUPB.SonyStatusChangedEvent += new SonyUPB.SonyStatusChangedEventHandler(SonyUPB_StatusChangedEvent);
            StatusChanged += new QueueItemStatusChangedHandler(SonyUPBExporter_StatusChanged);
        }

        #region IDisposable Members

        /// <summary>
        /// Only resets the status to Idle.
        /// </summary>
        public void Dispose() {
            Status = QueueItemStatus.Idle;
        }

        #endregion

        #region Sony Specific Stuff

        /// <summary>
        /// Raised for every device status change, but acts only while this item is Running, or
        /// cancelling after its job was submitted, so events that arrive before the job starts or
        /// after it finishes are ignored.
        /// </summary>
        public void SonyUPB_StatusChangedEvent()
        {

            if (this.Status == QueueItemStatus.Running
                || (this.Status == QueueItemStatus.PendingCancel && jobFileStrings.Count > 0))
            {
                
                // Each branch sets a description. Only J000 and the listed failure codes change
                // Status, and those statuses make SonyUPBExporter_StatusChanged release Run when
                // OnStatusChanged fires below.
                switch (MainForm.SonyUPB.SonyStatus.CurrentJobStatus)
                {
                   
                    case JobStatusEnums.P001:
                        {
                            StatusDescription = "Label is being printed";
                            // dont step the overall percentage, we are waiting
                            break;
                        }
                    case JobStatusEnums.P002:
                        {
                            StatusDescription = "Label printing complete";
                            // Adds 10 points each time this code arrives.
                            this.PercentComplete += 10;
                            break;
                        }
                    case JobStatusEnums.J000:
                        {
                            StatusDescription = "Job Complete";
                            PercentComplete = 100;
                            Status = QueueItemStatus.Complete;
                            break;
                        }
                    case JobStatusEnums.D001:
                        {
                            // is this supposed to be percent complete?
                            if ((MainForm.SonyUPB.SonyStatus.CurrentRecordProgress / 3) - percentWritten <= 100)
                            {
                                // Progress is divided by three using integer division, and only
                                // the increase since the last event is added. For example, with
                                // percentWritten at 10 and progress at 60, the item gains 20 - 10
                                // = 10 points and percentWritten becomes 20.
                                this.PercentComplete = this.PercentComplete + ((MainForm.SonyUPB.SonyStatus.CurrentRecordProgress / 3) - percentWritten);
                                percentWritten = MainForm.SonyUPB.SonyStatus.CurrentRecordProgress / 3;
                            }
                            StatusDescription = "Recording Disc";

                            break;
                        }
                    case JobStatusEnums.D002:
                        {
                            // is this supposed to be percent complete?
                            StatusDescription = "Recording Complete";

                            break;
                        }
                    case JobStatusEnums.D003:
                        {
                            StatusDescription = "Verifying";
                            // is this supposed to be percent complete?
                            break;
                        }
                    case JobStatusEnums.D004:
                        {
                            StatusDescription = "Finalizing";
                            break;
                        }
                    #region errors continued

                    // Every listed code is treated as a failure: the device's own text becomes the
                    // description and Status becomes Failed, which ends Run's wait.
                    case JobStatusEnums.J001:
                    case JobStatusEnums.J002:
                    case JobStatusEnums.J003:
                    case JobStatusEnums.J004:
                    case JobStatusEnums.J005:
                    case JobStatusEnums.J011:
                    case JobStatusEnums.J012:
                    case JobStatusEnums.J021:
                    case JobStatusEnums.J104:
                    case JobStatusEnums.J105:
                    case JobStatusEnums.J106:
                    case JobStatusEnums.D011:
                    case JobStatusEnums.D012:
                    case JobStatusEnums.D013:
                    case JobStatusEnums.D014:
                    case JobStatusEnums.D015:
                    case JobStatusEnums.D016:
                    case JobStatusEnums.D101:
                    case JobStatusEnums.D102:
                    case JobStatusEnums.P011:
                    case JobStatusEnums.P013:
                    case JobStatusEnums.P014:
                    case JobStatusEnums.P103:
                        {
                            StatusDescription = SonyUPB.UPBEnumToStr(MainForm.SonyUPB.SonyStatus.CurrentJobStatus);
                            this.Status = QueueItemStatus.Failed;
                            break;
                        }
                        #endregion

                    default:
                        {
                            // decode the enum and place it here
                            StatusDescription = SonyUPB.UPBEnumToStr(MainForm.SonyUPB.SonyStatus.CurrentJobStatus);

                            // Not sure what could be wrong.
                            break;
                        }
                }

                // Raised for every handled code, so the queue sees each new description even when
                // Status did not change.
                OnStatusChanged(this);
            }
        }
        #endregion

        /// <summary>
        /// Runs on the pool thread started by Run, and its steps keep a fixed order. The folder
        /// tree must exist before the processor writes into it, and Merge.dat must be written
        /// before the job file that names it is submitted. Any exception is caught here and turns
        /// the item Failed.
        /// </summary>
        protected override void export()
        {
            Status = Reviewer.Queue.QueueItemStatus.Running;
            StatusDescription = LocalizationHelper.GetString("ReadingFiles");
            OnStatusChanged(this);

            /*
             * 1. Create a temporary directory to build image
             * 2. Copy img printing label
             * 3. Call dicom file processor to write dicom images and reports (and enhanced viewer)
             * 4. Burn Files.
             */

            try
            {

                //Create and/or clean temp dir
                targetDir = Path.GetTempPath();
                // GetRandomFileName returns a name containing a dot; removing it gives a plain
                // folder name, so "abcd1234.xyz" becomes "abcd1234xyz".
                targetDir = Path.Combine(targetDir, Path.GetRandomFileName().Replace(".", ""));
                // A leftover folder of the same name is removed, so the copies below, which do not
                // overwrite, start from an empty tree.
                if (Directory.Exists(targetDir))
                {
                    Directory.Delete(targetDir, true);
                }
                Directory.CreateDirectory(targetDir);
                targetLabelFileDir = System.IO.Path.Combine(targetDir, LABEL_FILE_DIR);
                Directory.CreateDirectory(targetLabelFileDir);

                // copy label file to temp location.
                File.Copy(sourceLabelFilePath, Path.Combine(targetLabelFileDir, labelFileName));

                // copy ltdobj label folder
                string sourceLptdObjDir = System.IO.Path.GetFileNameWithoutExtension(sourceLabelFilePath);
                // The label's companion folder is looked for beside it, named after the label file
                // without its extension plus _ltdobj; a label named Study.x looks for a sibling
                // folder Study_ltdobj.
                sourceLptdObjDir = sourceLptdObjDir + "_ltdobj";
                sourceLabelFileDir = System.IO.Path.GetDirectoryName(sourceLabelFilePath);
                if (Directory.Exists(Path.Combine(sourceLabelFileDir, sourceLptdObjDir)))
                {
                    Directory.CreateDirectory(Path.Combine(targetLabelFileDir, sourceLptdObjDir));
                    CopyDirectory(Path.Combine(sourceLabelFileDir, sourceLptdObjDir), Path.Combine(targetLabelFileDir, sourceLptdObjDir));
                }


                // Registered only after the copies succeed, so a failure above leaves this folder
                // unregistered.
                directoriesToDeleteOnCleanUp.Add(targetDir);

                // A Cancel that arrives between setting Running above and this point skips copying
                // the viewer application.
                if (Status == QueueItemStatus.Running)
                {
                    if (!string.IsNullOrEmpty(displayApplicationPath))
                        CopyDirectory(displayApplicationPath, targetDir);
                }


                // The processor writes into the same folder that later becomes the job's Data
                // root; forceLEE, password and the saved attributes pass straight through.
                dicomFileProcessor = new DicomFileProcessor(studies, targetDir, targetDir, false, true,
                                                            forceLEE, password, savedOriginalAttrs);

                // Subscribed before Process, so every status change the processor reports updates
                // this item's percent and status.
                dicomFileProcessor.StatusChanged += dicomFileProcessor_StatusChanged;
                dicomFileProcessor.Process();

                // Processing may end in Failed, Cancelled, PendingCancel, Idle or Paused through
                // dicomFileProcessor_StatusChanged or Cancel; no job is submitted in those cases. A
                // pending cancel ends as Cancelled and Idle or Paused as Failed, so Run is released.
                if (Status != QueueItemStatus.Running)
                {
                    if (Status == QueueItemStatus.PendingCancel)
                    {
                        Status = QueueItemStatus.Cancelled;
                        StatusDescription = LocalizationHelper.GetString("Cancelled");
                        OnStatusChanged(this);
                    }
                    else if (Status == QueueItemStatus.Idle || Status == QueueItemStatus.Paused)
                    {
                        Status = QueueItemStatus.Failed;
                        OnStatusChanged(this);
                    }
                    return;
                }

                // This first list is replaced at once by the one GetMergeText builds.
                List<string> mergetTextInfo = new List<string>();
                mergetTextInfo = GetMergeText();
                WriteMergetText(mergetTextInfo);

                // Once CreateJobRequest has filled jobFileStrings, device events are also handled
                // during a pending cancel.
                CreateJobRequest();
                SubmitJobRequest();
                
            }
            catch (Exception ex)
            {
                // Setting Failed and raising the event signals exportAutoResetEvent, so Run's wait
                // is released without any device event.
                Status = QueueItemStatus.Failed;
                StatusDescription = LocalizationHelper.GetString("Error0", ex.Message);
                OnStatusChanged(this);
                ExporterTracer.WriteFormatted(TraceLevel.Error, String.Format("Failure in SonyUPBExporter.Export() {0}", ex.Message));
            }
        }

        /// <summary>
        /// Builds the job file as key=value lines between START and END. The job writes the data
        /// folder to a DVD and prints the copied label, merging fields from Merge.dat. Lines are
        /// appended to jobFileStrings.
        /// </summary>
        private void CreateJobRequest()
        {
           
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Creating Job Request");
            try
            {
                jobFileStrings.Add("START");
                jobFileStrings.Add(String.Format("Id={0}", this.jobId));
                jobFileStrings.Add("Action=Write&Print");
                jobFileStrings.Add("DiscType=DVD");
                jobFileStrings.Add("Speed=16");
                jobFileStrings.Add("Verify=No");
                jobFileStrings.Add("Eject=Yes");
                jobFileStrings.Add("Format=UD102");
                jobFileStrings.Add("AtOnce=Yes");
                jobFileStrings.Add(String.Format("Data={0}", targetDir));
                jobFileStrings.Add(String.Format("PrintData={0}", Path.Combine(targetLabelFileDir, labelFileName)));
                jobFileStrings.Add(String.Format("PrintItem={0}", Path.Combine(targetLabelFileDir, MergeTextFile)));
                jobFileStrings.Add("END");
            
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Failure in CreateJobRequest", ex);
            }
        }

        /// <summary>
        /// Keeps only the last five digits of DateTime.Now.Ticks; ticks ending in ...12345 give
        /// "12345".
        /// </summary>
        private string GetNewJobId()
        {
            string returnJob = DateTime.Now.Ticks.ToString();
            int start = returnJob.Length - 5;
            return returnJob.Substring(start);
        }

        /// <summary>
        /// Write to network folder. Sony UPB drivers will pick these up 
        /// </summary>
        private void SubmitJobRequest()
        {
           
            try
            {
                // Creates or overwrites <jobId>.jbf in the share's Jobs folder, one collection
                // entry per line. Any failure is rethrown wrapped, so export marks the item
                // Failed.
                using (StreamWriter sw = new StreamWriter(Path.Combine(this.SonyJobsDir, this.jobId + SonyJobFileExt)))
                {
                    foreach (string line in jobFileStrings)
                    {
                        sw.WriteLine(line);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Failure in SubmitJobRequest", ex);
            }
        }



        /// <summary>
        /// Builds the label merge tokens: a study count, the Encrypted and ForceLEE flags, then
        /// eleven tokens per study numbered from 1. Encrypted is Y whenever password is non-null.
        /// Failures while reading study or patient attributes are wrapped in an
        /// ApplicationException.
        /// </summary>
        public  List<string> GetMergeText()
        {
           

            List<string> mergetTextLines = new List<string>(); 
            
            try
            {
               
                string encryptCount = string.Empty;
                string forceLEECount = string.Empty;

                // With no studies the NoOfStudies token is left out; one study gives "1 Study" and
                // three give "3 Studies".
                if (studies.Count == 1)
                {
                    mergetTextLines.Add(string.Format("{0}={1}", "NoOfStudies", studies.Count + " Study"));

                }
                else if (studies.Count > 1)
                {
                    mergetTextLines.Add(string.Format("{0}={1}", "NoOfStudies", studies.Count + " Studies"));

                }

                encryptCount = (password == null ? "N" : "Y");
                mergetTextLines.Add(string.Format("{0}={1}", "Encrypted", encryptCount));

                forceLEECount = (forceLEE ? "Y" : "N");
                mergetTextLines.Add(string.Format("{0}={1}", "ForceLEE", forceLEECount));

                int studyindex = 0;
                string strstundyindex = string.Empty;

                foreach (ReviewerStudy study in studies)
                {
                    studyindex = studyindex + 1;
                    strstundyindex = studyindex.ToString();

                    var patient = study.Patient;
                    // A study without a patient still gets its four patient tokens, left blank, so
                    // every index carries the same keys.
                    if (patient == null)
                    {

                        mergetTextLines.Add(string.Format("{0}{1}={2}", "Patient", strstundyindex, ""));
                        mergetTextLines.Add(string.Format("{0}{1}={2}", "PatientID", strstundyindex, ""));
                        mergetTextLines.Add(string.Format("{0}{1}={2}", "Sex", strstundyindex, ""));
                        mergetTextLines.Add(string.Format("{0}{1}={2}", "DOB", strstundyindex, ""));

                    }
                    else
                    {
                        mergetTextLines.Add(string.Format("{0}{1}={2}", "Patient", strstundyindex, DicomFormatter.FormatPersonName(patient.GetPatientsName())));
                        mergetTextLines.Add(string.Format("{0}{1}={2}", "PatientID", strstundyindex, patient.GetPatientID()));
                        mergetTextLines.Add(string.Format("{0}{1}={2}", "Sex", strstundyindex, patient.GetPatientsSex()));
                        // Dates use the current localization's short date pattern.
                        mergetTextLines.Add(string.Format("{0}{1}={2}", "DOB", strstundyindex, patient.GetPatientsBirthDate().Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern)));

                    }

                    // Missing study values fall back to the given defaults: empty strings for ID
                    // and description, and empty DicomDateTime and PersonName objects for date,
                    // time and physician.
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "StudyID", strstundyindex, study.GetFirst_StudyID("")));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Date", strstundyindex, study.GetFirst_StudyDate(new DicomDateTime()).Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern)));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Time", strstundyindex, DicomFormatter.FormatTime(study.GetFirst_StudyTime(new DicomDateTime()))));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Desc", strstundyindex, study.GetFirst_StudyDescription("")));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "AccessNo", strstundyindex, study.AccessionNumber));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Mod", strstundyindex, study.DetermineStudyModality()));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "RefPhysName", strstundyindex, DicomFormatter.FormatPersonName(study.GetFirst_ReferringPhysiciansName(new PersonName()))));

                }
                //loop count is 5 sowe we can populate all tokens. 
                for (int stundyindex = studyindex; stundyindex < 5; stundyindex++)
                {
                    // Pads with blank token sets up to index 5, so every field the label may
                    // reference has a value. Two studies add indices 3, 4 and 5; five or more
                    // studies add none.
                    studyindex = studyindex + 1;
                    strstundyindex = studyindex.ToString();

                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Patient", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "PatientID", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Sex", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "DOB", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "StudyID", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Date", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Time", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Desc", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "AccessNo", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "Mod", strstundyindex, ""));
                    mergetTextLines.Add(string.Format("{0}{1}={2}", "RefPhysName", strstundyindex, ""));
                }


            }
            catch (Exception ex)
            {
                throw new ApplicationException("Failure in CreateMergeText", ex);
            }

            return mergetTextLines;
        }

        /// <summary>
        /// Creates or overwrites Merge.dat in the label folder, one token per line; the label
        /// folder must already exist, which export guarantees.
        /// </summary>
        private  void WriteMergetText(List<string> mergeText)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(targetLabelFileDir, MergeTextFile)))
                {
                    foreach (string line in mergeText)
                    {
                        sw.WriteLine(line);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Failure in WriteMergeText", ex);
            }
        }
    
        /// <summary>
        /// Creates an empty, randomly named folder under the temp path, keeping the dot that
        /// GetRandomFileName puts in the name, and registers it in directoriesToDeleteOnCleanUp.
        /// </summary>
        private string AllocateTempDirectory()
        {
            string tempDir = string.Empty;
            try
            {
                tempDir = System.IO.Path.GetTempPath();
                tempDir = System.IO.Path.Combine(tempDir, System.IO.Path.GetRandomFileName());

                if (Directory.Exists(tempDir))
                {
                    Directory.Delete(tempDir, true);
                }
                Directory.CreateDirectory(tempDir);
                directoriesToDeleteOnCleanUp.Add(tempDir);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Failure in AllocateTempDirectory", ex);
            }

            return tempDir;
        }

        /// <summary>
        /// Recursively copies every file and subfolder of source into target, creating target if
        /// needed and overwriting files that already exist. A failure deep in the tree is wrapped
        /// once for each level of recursion.
        /// </summary>
        private void CopyDirectory(string source, string target)
        {
            try
            {
                if (!Directory.Exists(target))
                {
                    Directory.CreateDirectory(target);
                }

                foreach (string s in Directory.GetFileSystemEntries(source))
                {
                    string fileName = Path.GetFileName(s);
                    string tempDestName = Path.Combine(target, fileName);

                    if (Directory.Exists(s))
                    {
                        CopyDirectory(s, tempDestName);
                    }
                    else
                    {
                        File.Copy(s, tempDestName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Failure in CopyDirectory", ex);
            }
        }

 

        /// <summary>
        /// Blocks the caller until the job ends. export runs through the delegate's BeginInvoke and
        /// EndInvoke, which rethrows anything export did not catch, and the wait then lasts until a
        /// Complete, Cancelled or Failed status signals exportAutoResetEvent.
        /// </summary>
        public override void Run()
        {
            ExporterMethod exporterMethod = new ExporterMethod(export);
            IAsyncResult result = exporterMethod.BeginInvoke(null, null);
            exporterMethod.EndInvoke(result);

            // Export ends the item as Failed or Cancelled when it returns without submitting, so
            // only a submitted job waits here for the device.
            exportAutoResetEvent.WaitOne();
            // Reached only after the wait is released.
            clean();
        }

        /// <summary>
        /// Statuses not listed here, namely Failed, PendingCancel and Paused, are left unchanged.
        /// </summary>
        public override void Cancel()
        {
            switch (Status)
            {

                case QueueItemStatus.Running:
                    {
                        // PendingCancel does not release Run; the processor's own cancel status, or
                        // export once processing is over, is what later ends the item.
                        Status = QueueItemStatus.PendingCancel;
                        if (dicomFileProcessor != null)
                        {
                            dicomFileProcessor.Cancel();
                        }
                        StatusDescription = LocalizationHelper.GetString("CancelPending");
                        OnStatusChanged(this);

                        break;
                    }
                case QueueItemStatus.Queued:
                case QueueItemStatus.Idle:
                    {
                        // An item that has not started is cancelled at once, without touching the
                        // processor.
                        Status = QueueItemStatus.Cancelled;
                        StatusDescription = LocalizationHelper.GetString("Cancelled");
                        OnStatusChanged(this);
                    }
                    break;
                case QueueItemStatus.Cancelled:
                case QueueItemStatus.Complete: { }
                    break;

 	
            } 
        }

        /// <summary>
        /// Listens to this item's own StatusChanged. Every terminal status forces the percent to
        /// 100 and signals the event that Run waits on; other statuses leave both alone.
        /// </summary>
        private void SonyUPBExporter_StatusChanged(IQueueItem sender)
        {
            switch (Status)
            {

                case QueueItemStatus.Complete:
                    {
                        PercentComplete = 100;
                        exportAutoResetEvent.Set();
                        break;

                    }
                case QueueItemStatus.Cancelled:
                        {
                            PercentComplete = 100;
                            exportAutoResetEvent.Set();
                            break;
                        }
                case QueueItemStatus.Failed:
                    {
                        PercentComplete = 100;
                        exportAutoResetEvent.Set();
                        break;
                    }
                case QueueItemStatus.PendingCancel:
                case QueueItemStatus.Paused:
                    {
                        // do nothing, pending something else
                        break;
                    }

            }
        }

        /// <summary>
        /// Mirrors the processor into this item: the description is copied and its percent scaled
        /// to a quarter, so 81 percent gives (int)20.25 = 20. A processor cancel seen while Running
        /// first goes through Cancel, which sets PendingCancel, passes the cancel back to the
        /// processor and raises an event. The item then becomes Cancelled once the processor
        /// reports Cancelled.
        /// </summary>
        private void dicomFileProcessor_StatusChanged(IProcessor sender)
        {
            StatusDescription = dicomFileProcessor.GetStatusDescription();
            this.PercentComplete = (int)(dicomFileProcessor.GetPercentComplete() * .25);

            if (dicomFileProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                this.Status = QueueItemStatus.Failed;
            }
            else
            {

                if ((dicomFileProcessor.GetStatus() == ProcessorStatus.Cancelled) || (dicomFileProcessor.GetStatus() == ProcessorStatus.PendingCancel))
                {
                    if (this.Status == QueueItemStatus.Running)
                    {
                        this.Cancel();
                    }
                    if (dicomFileProcessor.GetStatus() == ProcessorStatus.Cancelled)
                    {
                        this.Status = QueueItemStatus.Cancelled;
                    }
                }
                else
                {
                    // Idle and Paused are copied as they are; export turns either into Failed once
                    // processing returns.
                    if (dicomFileProcessor.GetStatus() == ProcessorStatus.Idle)
                    {
                        this.Status = QueueItemStatus.Idle;
                    }
                    else if (dicomFileProcessor.GetStatus() == ProcessorStatus.Paused)
                    {
                        this.Status = QueueItemStatus.Paused;
                    }
                }
            }
            
            
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, String.Format(StatusDescription + " Percent: {0}", PercentComplete));
            // Raised after every processor change, so a Failed or Cancelled status set here
            // signals exportAutoResetEvent immediately.
            OnStatusChanged(this);

        }


        /// <summary>
        /// Signature of export, used by Run to start it through BeginInvoke.
        /// </summary>
        private delegate void ExporterMethod();


    }
}
