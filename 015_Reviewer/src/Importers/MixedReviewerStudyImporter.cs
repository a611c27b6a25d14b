using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;

using Reviewer.Common.IOD;
using Reviewer.Common.Storage;
using Reviewer.Configuration;
using Reviewer.DicomizeHelpers;
using Reviewer.Localization;
using Reviewer.Queue;

namespace Reviewer.Importers
{
    /// <summary>
    /// Local twin of MixedReviewerStudyExporter: converts each series of the dicomized study to
    /// DICOM, tagged with the given modality, stores every instance in the data store, and then
    /// deletes the caller's temporary directories.
    /// </summary>
    public class MixedReviewerStudyImporter : ImporterBase, IQueueItem
    {
        private ReviewerStudy study;
        private string modality;
        private List<string> directoriesToDelete;
        private List<ReviewerStudy> _result = new List<ReviewerStudy>();
        private int percent;
        private string description = string.Empty;
        private DateTime creationTime = DateTime.Now;
        private QueueItemStatus status = QueueItemStatus.Idle;

        public MixedReviewerStudyImporter(IDataStore dest, ReviewerStudy study, string modality, List<string> directoriesToDelete) : base(dest)
        {
            if (study == null)
                throw new ArgumentNullException("study");
            this.study = study;
            this.modality = modality;
            this.directoriesToDelete = directoriesToDelete;
        }

        public int SubErrorCount { get; set; }

        public IList<ReviewerStudy> Subjects
        {
            get { return new List<ReviewerStudy> { study }; }
        }

        public event QueueItemStatusChangedHandler StatusChanged;

        public void Run()
        {
            Import();
        }

        public override void Import()
        {
            int total = study.Series.Sum(series => series.Instances.Count);
            int stored = 0;
            try
            {
                status = QueueItemStatus.Running;
                description = LocalizationHelper.GetString("ReadingFiles");
                OnStatusChanged(this);

                Dicomizer dicomizer = new Dicomizer();
                foreach (ReviewerSeries series in study.Series)
                {
                    series.Set_Modality(modality);
                    if (string.IsNullOrEmpty(series.GetFirst_SeriesInstanceUID(string.Empty)))
                        series.Set_SeriesInstanceUID(Unique.CreateUniqueUID());
                    dicomizer.DicomizeSeries(series);
                    foreach (ReviewerInstance instance in series.Instances)
                    {
                        if (status == QueueItemStatus.PendingCancel)
                        {
                            status = QueueItemStatus.Cancelled;
                            description = LocalizationHelper.GetString("Cancelled");
                            OnStatusChanged(this);
                            return;
                        }
                        // Patient, study, series and instance attributes, the instance's last.
                        Sequence dicomMsg = instance.DicomMsg;
                        study.Patient.Write(dicomMsg);
                        study.Write(dicomMsg);
                        series.Write(dicomMsg);
                        instance.Write(dicomMsg);
                        dataStore.Store(dicomMsg, instance.GetFirst_SOPClassUID(string.Empty), instance.GetFirst_SOPInstanceUID(string.Empty), ConfigurationManager.AppConfig.GeneralConfig.AeTitle);
                        percent = (int)(++stored * 100.0 / total);
                        OnStatusChanged(this);
                    }
                }

                _result.Add(study);
                status = QueueItemStatus.Complete;
                percent = 100;
                description = LocalizationHelper.GetString("Imported0Study", 1);
                OnStatusChanged(this);
            }
            catch (Exception e)
            {
                status = QueueItemStatus.Failed;
                description = LocalizationHelper.GetString("Error0", e.Message);
                OnStatusChanged(this);
            }
            finally
            {
                if (directoriesToDelete != null)
                    foreach (string directory in directoriesToDelete)
                        if (Directory.Exists(directory))
                            Directory.Delete(directory, true);
            }
        }

        public override List<ReviewerStudy> GetResult()
        {
            return _result;
        }

        public void Cancel()
        {
            if (status == QueueItemStatus.Running)
            {
                status = QueueItemStatus.PendingCancel;
                description = LocalizationHelper.GetString("CancelPending");
                OnStatusChanged(this);
            }
            else if (status == QueueItemStatus.Idle || status == QueueItemStatus.Queued)
            {
                status = QueueItemStatus.Cancelled;
                description = LocalizationHelper.GetString("Cancelled");
                OnStatusChanged(this);
            }
        }

        public void Queue()
        {
            status = QueueItemStatus.Queued;
            percent = 0;
            description = LocalizationHelper.GetString("Waiting");
            OnStatusChanged(this);
        }

        public QueueItemStatus GetStatus() { return status; }

        public int GetPercent() { return percent; }

        public string GetStatusDescription() { return description; }

        public DateTime GetCreationTime() { return creationTime; }

        public Bitmap GetStatusBitmap()
        {
            return ResourceHelper.GetBitmap(typeof(MixedReviewerStudyImporter), "Reviewer.Resources.ThirtyTwo.database.png");
        }

        public void OnStatusChanged(IQueueItem sender)
        {
            if (StatusChanged != null)
                StatusChanged(sender);
        }
    }
}
