/*
 * Rebuilds the indexed store from the files under one folder, as a queue item. It drops and
 * recreates the store's tables, then walks every file below the folder. Each readable DICOM Part
 * 10 file is stored with its SOP class UID, SOP instance UID and source AE title. Progress, state
 * and a localized description are kept in fields that the queue reads through the IQueueItem
 * getters, and every change is announced through StatusChanged. Queue, Run and Cancel move the
 * item between its states. Run works on the calling thread, and a Cancel made during a run is only
 * seen between files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Reviewer.Common.Storage;
using System.Diagnostics;
using Reviewer.Localization;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;
using Reviewer.Common.Diagnostics;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Media;
using System.IO;
namespace Reviewer.Queue
{
    public class DatabaseRebuilder: IQueueItem
    {
        #region Class Level Variables
        private int percent = 0;
        private string description = String.Empty;
        private QueueItemStatus status = QueueItemStatus.Idle;
        /// <summary>
        /// Set once when the object is built. QueueItemComparer orders items by this value, so
        /// items created earlier sort first.
        /// </summary>
        private DateTime creationTime = DateTime.Now;
        private HashedDataStore store = null;
        private string path = string.Empty;
        #endregion

        #region Constructors and Initialization
        /// <summary>
        /// Only keeps the store and the root folder; nothing is touched until Run. thePath is later
        /// searched with all of its subfolders.
        /// </summary>
        public DatabaseRebuilder(HashedDataStore theStore, string thePath)
        {
            store = theStore;
            path = thePath;
        }
        #endregion

        #region Properties
        public int SubErrorCount { get; set; }
        #endregion

        #region IQueueItem - Run() Method
        /// <summary>
        /// Does the whole rebuild on the calling thread and returns only after it has completed,
        /// been cancelled or failed. doRebuild sets Running itself, whatever the current status is.
        /// </summary>
        public void Run()
        {
            doRebuild();
        }
        #endregion

        #region IQueueItem - Cancel() Method
        /// <summary>
        /// A running job is only flagged PendingCancel here; doRebuild checks that flag before each
        /// file and then ends as Cancelled. A job that has not started is cancelled at once.
        /// Finished or already cancelled jobs are left as they are, so a second call changes
        /// nothing.
        /// </summary>
        public void Cancel()
        {
            switch (status)
            {
                case QueueItemStatus.Running:
                    status = QueueItemStatus.PendingCancel;
                    description = LocalizationHelper.GetString("CancelPending");
                    OnStatusChanged(this);
                    break;

                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                    status = QueueItemStatus.Cancelled;
                    description = LocalizationHelper.GetString("DatabaseRebuild0", LocalizationHelper.GetString("Cancelled"));
                    OnStatusChanged(this);
                    break;

                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                default:
                    break;
            }
        }
        #endregion

        #region IQueueItem - Queue() Method
        /// <summary>
        /// Every listed state, Running and Complete included, goes back to Queued with progress
        /// reset to 0, so a finished or failed job can be queued again. Only a value outside these
        /// eight is ignored.
        /// </summary>
        public void Queue()
        {
            switch (status)
            {
                case QueueItemStatus.Idle:
                case QueueItemStatus.Running:
                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                case QueueItemStatus.PendingCancel:
                case QueueItemStatus.Paused:
                case QueueItemStatus.Failed:
                case QueueItemStatus.Queued:

                    status = QueueItemStatus.Queued;
                    percent = 0;
                    description = LocalizationHelper.GetString("Waiting");
                    OnStatusChanged(this);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region IQueueItem- GetStatus() Method
        public QueueItemStatus GetStatus()
        {
            return status;
        }
        #endregion

        #region IQueueItem - GetPercent() Method
        public int GetPercent()
        {
            return percent;
        }
        #endregion

        #region IQueueItem - GetStatusDescription() Method
        public string GetStatusDescription()
        {
            return description;
        }
        #endregion

        #region IQueueItem - GetCreationTime() Method
        public DateTime GetCreationTime()
        {
            return creationTime;
        }
        #endregion

        #region IQueueItem - GetStatus() Method
        /// <summary>
        /// Picks the status icon from embedded resources. Running, PendingCancel and Paused have no
        /// case of their own and share the rebuild icon with Idle and Queued.
        /// </summary>
        public System.Drawing.Bitmap GetStatusBitmap()
        {
            System.Drawing.Bitmap result;
            switch (status)
            {
                case QueueItemStatus.Cancelled:
                    result = ResourceHelper.GetBitmap(typeof(DatabaseRebuilder), "Reviewer.Resources.ThirtyTwo.cancel.png");
                    break;

                case QueueItemStatus.Complete:
                    result = ResourceHelper.GetBitmap(typeof(DatabaseRebuilder), "Reviewer.Resources.ThirtyTwo.configTabs_generalTab.png");
                    break;

                case QueueItemStatus.Failed:
                    result = ResourceHelper.GetBitmap(typeof(DatabaseRebuilder), "Reviewer.Resources.ThirtyTwo.clear.png");
                    break;

                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                default:
                    result = ResourceHelper.GetBitmap(typeof(DatabaseRebuilder), "Reviewer.Resources.ThirtyTwo.icon_rebuildDb.png");
                    break;
            }

            return result;
        }
        #endregion

        #region Status Changed Event
        public event QueueItemStatusChangedHandler StatusChanged;
        /// <summary>
        /// Order matters: the tables are dropped and recreated before any file is read. From then
        /// on the store holds only what this run has indexed, so a cancel or failure part-way
        /// leaves it with just the files reached so far.
        /// </summary>
        private void doRebuild()
        {
            DicomUtility dicomUtility = new DicomUtility();
            try
            {
                percent = 0;
                status = QueueItemStatus.Running;
                description = LocalizationHelper.GetString("Preparing");
                OnStatusChanged(this);

                ApplicationTracer.WriteFormatted(TraceLevel.Info, "Starting database rebuild...");
                DateTime start = DateTime.Now;
                store.DropTables();
                store.CreateTables();

                // Collects the whole tree up front. A missing or unreadable folder throws here,
                // and the catch below marks the job Failed with the exception message.
                string[] files = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
                for (int i = 0; i < files.Length; i++)
                {
                    // Checked once per file, before that file is read, so a cancel takes effect
                    // only between files.
                    if (status == QueueItemStatus.PendingCancel)
                    {
                        status = QueueItemStatus.Cancelled;
                        description = LocalizationHelper.GetString("DatabaseRebuild0", LocalizationHelper.GetString("Cancelled"));
                        OnStatusChanged(this);
                        return;
                    }

                    Sequence meta = null;
                    Sequence dataset = null;

                    // A file named reviewer.db is skipped in any folder; every other file is tried
                    // as a DICOM Part 10 file.
                    if(Path.GetFileName(files[i]) != "reviewer.db")
                    {
                        dicomUtility.GetSequenceFromPart10File(files[i], out dataset, out meta);
                        // A read that aborts further reads (the password prompt's Abort) calls
                        // Cancel, which sets PendingCancel while the job is Running, so the loop
                        // stops at the next file with Cancelled status. Any other failed read,
                        // such as a file that is no DICOM file, just skips that file.
                        if(dicomUtility.Completion == ReadFileCompletions.AbortFurtherReads)
                        {
                            this.Cancel();
                            continue;
                        }
                        else if (dicomUtility.Completion != ReadFileCompletions.Success)
                        {
                            continue;
                        }

                        // Each file gets new module readers, so no value read from the previous
                        // file can carry over into this one.
                        CSOPCommon sopCommon = new CSOPCommon() as CSOPCommon;
                        CMetaInformation metaInfo = new CMetaInformation();
                        CGeneralStudyModule generalstudyModule = new CGeneralStudyModule();
                        sopCommon.Read(dataset);
                        metaInfo.Read(meta);
                        generalstudyModule.Read(dataset);

                        // A missing source AE title is stored as an empty string. An exception
                        // from Store ends the whole rebuild as Failed; it does not just skip this
                        // file.
                        store.Store(dataset, sopCommon.GetFirst_SOPClassUID(), sopCommon.GetFirst_SOPInstanceUID(), metaInfo.GetFirst_SourceApplicationEntityTitle(string.Empty), false);
                        description = LocalizationHelper.GetString("Indexing0", generalstudyModule.GetFirst_StudyDescription(string.Empty));
                        // Progress is taken before this file counts as done, so it stays below 100
                        // inside the loop. With 200 files, index 49 gives 49 / 200 * 100 = 24.5,
                        // truncated to 24. Skipped files raise no event and leave the percent
                        // unchanged.
                        percent = (int) ((((float) i) / files.Length) * 100.0f);
                        OnStatusChanged(this);
                    }
                }

                DateTime end = DateTime.Now;
                
                // Reached only after every file was visited without a cancel. The percent is
                // forced to 100 because the loop stops short of it.
                status = QueueItemStatus.Complete;
                percent = 100;
                description = LocalizationHelper.GetString("DatabaseRebuild0", LocalizationHelper.GetString("Complete"));
                OnStatusChanged(this);
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "Database rebuild complete.  Total Time {0}", end - start);
            }
            catch (Exception ex)
            {
                // Any exception from the folder walk, the store or a module read lands here. The
                // tables may already be dropped, so the store can be left empty or partly filled.
                status = QueueItemStatus.Failed;
                description = LocalizationHelper.GetString("Error0", ex.Message);
                OnStatusChanged(this);
            }
        }

        /// <summary>
        /// Raises StatusChanged only when a handler is attached. Every state, percent or
        /// description change in this class goes through here.
        /// </summary>
        public void OnStatusChanged(IQueueItem sender)
        {
            if (StatusChanged != null)
                StatusChanged(sender);
        }
        #endregion

        public System.Collections.Generic.IList<ReviewerStudy> Subjects
        {
            get { return null; }
        }
    }
}
