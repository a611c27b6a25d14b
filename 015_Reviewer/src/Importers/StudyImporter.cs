/*
 * Imports the instances of a set of studies into a data store as a queue item that reports
 * progress and can be cancelled. doImport first fills in series stubs through
 * DicomPhiProviderImportAdapter. It then walks every instance of every series, reads its Part 10
 * file, and stores the dataset with its SOP class, SOP instance UID and source AE title. Status,
 * percent and description are held in private fields read through the Get methods, and each change
 * is announced through StatusChanged. Cancel only marks a running import as pending; the loop
 * checks that mark before each file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Queue;
using Reviewer.Common.Storage;
using System.Drawing;
using Reviewer.Helpers;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using Reviewer.Common.Diagnostics;
using LorbeRio.Common.Media;

namespace Reviewer.Importers
{
    public class StudyImporter : ImporterBase, IQueueItem
    {
        /// <summary>
        /// Returned by GetResult; created empty in the constructor.
        /// </summary>
        private List<ReviewerStudy> _result;
        private int percent;
        private string description;
        private DateTime creationTime;
        private QueueItemStatus status;

        public StudyImporter(List<ReviewerStudy> source, IDataStore dest) : base(dest)
        {
            _result = new List<ReviewerStudy>();
            this.Studies = source;
            status = QueueItemStatus.Idle;
            description = "";
            creationTime = DateTime.Now;
        }

        private List<ReviewerStudy> Studies { get; set; }
        public int SubErrorCount { get; set; }
        /// <summary>
        /// Run and Import both perform the same import on the calling thread.
        /// </summary>
        public void Run()
        {
            doImport();
        }

        /// <summary>
        /// A running import is only marked PendingCancel; doImport sees this before the next file
        /// and switches to Cancelled. Idle or Queued items are cancelled at once, and any other
        /// state is left unchanged.
        /// </summary>
        public void Cancel()
        {
            switch (status)
            {
                case QueueItemStatus.Running:
                    status = QueueItemStatus.PendingCancel;
                    description = Localization.LocalizationHelper.GetString("CancelPending");
                    OnStatusChanged(this);
                    return;
                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                    status = QueueItemStatus.Cancelled;
                    description = Localization.LocalizationHelper.GetString("Cancelled");
                    OnStatusChanged(this);
                    return;
                // Done, terminal states
                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                default:
                    return;
            }
        }

        /// <summary>
        /// Every named status, terminal ones included, resets the item to Queued with zero percent,
        /// so a finished or failed import can be queued again.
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
                    description = Localization.LocalizationHelper.GetString("Waiting");
                    OnStatusChanged(this);
                    return;
                default:
                    return;
            }
        }


        public QueueItemStatus GetStatus()
        {
            return status;
        }

        public int GetPercent()
        {
            return percent;
        }
       
        public string GetStatusDescription()
        {
            return description;
        }


        public DateTime GetCreationTime()
        {
            return creationTime;
        }

        public Bitmap GetStatusBitmap()
        {
            return ResourceHelper.GetBitmap(typeof(StudyImporter), "Reviewer.Resources.ThirtyTwo.database.png");
        }

        public event QueueItemStatusChangedHandler StatusChanged;


        public override void Import()
        {
            doImport();
        }

        public override List<ReviewerStudy> GetResult()
        {
            return _result;
        }
        private void doImport()
        {
            Sequence sequence = null;
            Sequence metaInfoSequence = null;
            CPatientModule patientModule;
            CGeneralStudyModule generalStudyModule;
            CMetaInformation metaInformation;
            CSOPCommon sopCommon;
            DicomUtility du = new DicomUtility();
            try
            {
                status = QueueItemStatus.Running;
                description = Localization.LocalizationHelper.GetString("ReadingFiles");
                OnStatusChanged(this);

                foreach (var study in Studies)
                {
                    // Stubs are completed in place, so the query below sees the replaced series.
                    DicomPhiProviderImportAdapter.CompleteStubs(study);
                }
                
                // Lazy query that flattens studies to series to instances. Each files.Count() call
                // enumerates it again.
                var files = Studies.SelectMany(study => study.Series, (study, series) => new { study, series })
                    .SelectMany(a => a.series.Instances, (a, instance) => instance);

                int currentFileCount = 0;
                foreach(ReviewerInstance instance in files)
                {
                    if(status == QueueItemStatus.PendingCancel)
                    {
                        status = QueueItemStatus.Cancelled;
                        description = Localization.LocalizationHelper.GetString("Cancelled");
                        OnStatusChanged(this);
                        return;
                    }
                    sequence = null;
                    metaInfoSequence = null;
                    du.GetSequenceFromPart10File(instance, out sequence, out metaInfoSequence, DicomReadMode.Normal);
                    // Failure throws into the catch, ending the whole import as Failed.
                    // AbortFurtherReads calls Cancel, which sets PendingCancel while Running, so
                    // the check at the top of the next iteration ends the import as Cancelled;
                    // that instance is not stored.
                    switch (du.Completion)
                    {
                        case ReadFileCompletions.Failure:
                            throw new ApplicationException(string.Format("Error importing instance '{0}'", instance.SOPInstanceUID));
                        case ReadFileCompletions.AbortFurtherReads:
                            this.Cancel();
                            break;
                        case ReadFileCompletions.Success:
                            sopCommon = new CSOPCommon();
                            metaInformation = new CMetaInformation();
                            patientModule = new CPatientModule();
                            generalStudyModule = new CGeneralStudyModule();
                            sopCommon.Read(sequence);
                            metaInformation.Read(metaInfoSequence);
                            patientModule.Read(sequence);
                            generalStudyModule.Read(sequence);

                            // A missing SOP class, instance UID or AE title is passed as an empty
                            // string.
                            dataStore.Store(sequence, sopCommon.GetFirst_SOPClassUID(string.Empty), sopCommon.GetFirst_SOPInstanceUID(string.Empty), metaInformation.GetFirst_SourceApplicationEntityTitle(string.Empty));
                            description = Localization.LocalizationHelper.GetString("ImportingStudy0", string.Format("{0} - {1}", Formatting.DicomFormatter.FormatPersonName(patientModule.GetFirst_PatientsName(new PersonName())), generalStudyModule.GetFirst_StudyDescription(string.Empty)));
                            // The count is incremented before dividing. The 3rd of 8 instances
                            // gives 3/8*100 = 37.5, truncated to 37, and the last instance reaches
                            // 100.
                            percent = (int)(((float)++currentFileCount / (float)files.Count()) * 100);
                            OnStatusChanged(this);
                            sequence = null;
                            metaInfoSequence = null;

                            break;
                    }
                }
                
                status = QueueItemStatus.Complete;
                percent = 100;
                // Reports the number of studies, not instances, using the singular text for
                // exactly one.
                if (Studies.Count == 1)
                {
                    description = Localization.LocalizationHelper.GetString("Imported0Study", Studies.Count);
                }
                else
                {
                    description = Localization.LocalizationHelper.GetString("Imported0Studies", Studies.Count);
                }

                OnStatusChanged(this);
                return;
            }
            catch (Exception e)
            {
                // Any exception, including a read Failure, sets Failed and appends its message to
                // the localized text.
                description = Localization.LocalizationHelper.GetString("Failed Importing Files:") + " " + e.Message;
                status = QueueItemStatus.Failed;
                OnStatusChanged(this);
                return;
            }
            finally
            {
                // Disposes any sequences still referenced on exit, for example when an exception
                // occurs after a file was read.
                if (sequence != null)
                {
                    sequence.Dispose();
                    sequence = null;
                }
                if (metaInfoSequence != null)
                {
                    metaInfoSequence.Dispose();
                    metaInfoSequence = null;
                }
            }
        }





        /// <summary>
        /// Raises StatusChanged only when a handler is attached.
        /// </summary>
        public void OnStatusChanged(IQueueItem sender)
        {
            if (this.StatusChanged != null)
                this.StatusChanged(sender);
        }
        /// <summary>
        /// Always returns null.
        /// </summary>
        public IList<ReviewerStudy> Subjects
        {
            get { return null; }
        }
    }
}
