/*
 * Downloads DICOM images from a remote archive as one queue job. It first walks the study, series
 * and image levels with C-FIND, then fetches each image it found over WADO on several worker
 * threads. Run drives the job: doMove calls doFindStudy, which calls doFindSeries and
 * doFindInstances to fill a shared list of instances, and then starts workers that empty that list
 * through retrieveEntry and doRetrieveInstance. The workers, Cancel and the find steps all share
 * _status, the instance list and the progress counters, and lock(this) guards claiming items and
 * reaching the per-thread WADO clients. FindComplete fires once per found study, before any image
 * is downloaded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;

using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Configuration;
using LorbeRio.Common.Lib.DataElement;
using static LorbeRio.Common.Lib.DataElement.Sequence;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.SOP;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.SCU;
using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.WADO;

using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Storage;
using Reviewer.Configuration;
using ConfigurationManager = Reviewer.Configuration.ConfigurationManager;
using Reviewer.Localization;

namespace Reviewer.Queue {
    /// <summary>
    /// Query filters are gathered through the Add methods before Run is called; all three filter
    /// lists go into one study-level query, so they must be set before doFindStudy builds it.
    /// </summary>
    public class WadoRetriever : IQueueItem {
        #region "Private Class"

        /// <summary>
        /// Links one found image to the study and series it came from, so a worker holding only
        /// this item has all three UIDs a WADO request needs, plus the study description for
        /// progress text.
        /// </summary>
        private class InstanceRetrieveInfo {
            private ReviewerStudy _reviewerStudy;
            public ReviewerStudy ReviewerStudy {
                get {
                    return _reviewerStudy;
                }
            }

            private ReviewerSeries _reviewerSeries;
            public ReviewerSeries ReviewerSeries {
                get {
                    return _reviewerSeries;
                }
            }

            private ReviewerInstance _reviewerInstance;
            public ReviewerInstance ReviewerInstance {
                get {
                    return _reviewerInstance;
                }
            }

            public InstanceRetrieveInfo(ReviewerStudy reviewerStudy,
                                        ReviewerSeries reviewerSeries,
                                        ReviewerInstance reviewerInstance) {
                _reviewerStudy = reviewerStudy;
                _reviewerSeries = reviewerSeries;
                _reviewerInstance = reviewerInstance;
            }
        }

        #endregion

        /// <summary>
        /// Passed boxed through Thread.Start to retrieveEntry; each worker gets its own
        /// WadoRetrieve client, and ThreadNumber appears only in trace output.
        /// </summary>
        private struct ThreadInfo {
            public WadoRetrieve WadoRetrieve;
            public int ThreadNumber;
        }

        /// <summary>
        /// When true, each downloaded image is handed to the local data store; when false it is
        /// kept in a temporary file whose path is set on the instance.
        /// </summary>
        private bool _retrieveFlag;

        private string _localAeTitle;
        private int _remoteDicomPort;
        private string _remoteDicomHost;
        private string _remoteAeTitle;
        private string _remoteWadoUrl;

        /// <summary>
        /// Filters for the study-level C-FIND; values are added as given, so a duplicate is sent
        /// twice.
        /// </summary>
        private List<string> _studyUids = new List<string>();
        private List<string> _accessionNums = new List<string>();
        private List<string> _patientIds = new List<string>();

        private List<ReviewerStudy> _reviewerStudies;
        /// <summary>
        /// Work queue filled by doFindInstances and emptied by the worker threads; items are
        /// removed when claimed, not when their download finishes.
        /// </summary>
        private List<InstanceRetrieveInfo> _instanceRetrieveInfo;

        /// <summary>
        /// Counts claimed instances and is raised inside the lock before the download starts, so
        /// progress can run ahead of finished downloads by up to one image per worker.
        /// </summary>
        private int _numberOfInstancesRetrievedSoFar;
        private int _totalNumberOfInstancesToRetrieve;

        private int _percent;
        private QueueItemStatus _status;
        private string _description;
        private DateTime _creationTime;

        public delegate void FindCompleteDelegate(WadoRetriever retriever, ReviewerStudy study);
        public event FindCompleteDelegate FindComplete;
        /// <summary>
        /// Raised once per found study from doMove, after the whole C-FIND walk and before worker
        /// threads start, so subscribers get studies whose series and instance lists are already
        /// filled.
        /// </summary>
        public void OnFindComplete(ReviewerStudy study) {
            if (FindComplete == null) return;
            FindComplete(this, study);
        }

        #region "Constructors"

        /// <summary>
        /// Chains to the six-argument constructor, adds the study UIDs, and then calls initialize a
        /// second time, which sets the creation time again.
        /// </summary>
        public WadoRetriever(bool retrieveFlag,
                             string localAeTitle,
                             string remoteAeTitle,
                             string remoteDicomHost,
                             int remoteDicomPort,
                             string remoteWadoUrl,
                             List<CGeneralStudyModule> studies):this(retrieveFlag, localAeTitle, remoteAeTitle, remoteDicomHost, remoteDicomPort, remoteWadoUrl) {
            AddStudies(studies);
            initialize();
        }

        #endregion



        /// <summary>
        /// Holds the WADO clients of the running workers so Cancel can stop them; it is filled in
        /// doMove and cleared once every worker has joined, after which Cancel finds nothing to
        /// stop here.
        /// </summary>
        private List<WadoRetrieve> _WadoRetrievers = new List<WadoRetrieve>();

        public WadoRetriever(bool retrieveFlag,
                             string localAeTitle,
                             string remoteAeTitle,
                             string remoteDicomHost,
                             int remoteDicomPort,
                             string remoteWadoUrl) {

            _retrieveFlag = retrieveFlag;
            _localAeTitle = localAeTitle;
            _remoteAeTitle = remoteAeTitle;
            _remoteDicomHost = remoteDicomHost;
            _remoteDicomPort = remoteDicomPort;
            _remoteWadoUrl = remoteWadoUrl;
            initialize();
        }

        /// <summary>
        /// Takes the first StudyInstanceUID value of each module; any further values a module holds
        /// are not used.
        /// </summary>
        public void AddStudies(List <CGeneralStudyModule> studies) {
            foreach (CGeneralStudyModule study in studies) {
                _studyUids.Add(study.GetFirst_StudyInstanceUID());
            }
        }
        public void AddStudies(string[] studyUids){
            foreach (string studyInstanceUid in studyUids) {
                _studyUids.Add(studyInstanceUid);
            }
        }

        public void AddAccessionNums(string[] accessionNums) {
            foreach (string accessionNum in accessionNums) {
                _accessionNums.Add(accessionNum);
            }
        }

        public void AddPatientIds(string[] patientIds) {
            foreach (string patientId in patientIds) {
                _patientIds.Add(patientId);
            }
        }

        public int SubErrorCount { get; set; }

        /// <summary>
        /// Runs on the caller's thread and blocks until every worker has joined. Exceptions from
        /// the C-FIND steps land in the catch below and mark the job Failed; worker exceptions are
        /// handled inside the workers and show up here only as a Failed status.
        /// </summary>
        public void Run() {
            try{
                _status = QueueItemStatus.Running;
                OnStatusChanged(this);
                // Reset so that a re-queued item counts from zero again.
                _numberOfInstancesRetrievedSoFar = 0;
                doMove();

                // A Cancel during doMove leaves PendingCancel, which becomes Cancelled here; a
                // Failed status set by a worker is left as it stands, together with its error
                // text.
                if (_status == QueueItemStatus.PendingCancel) {
                    _status = QueueItemStatus.Cancelled;
                    _description = Localization.LocalizationHelper.GetString("RetrieveCancelled");
                    OnStatusChanged(this);
                } else if (_status != QueueItemStatus.Failed){
                    _percent = 100;
                    // The count used here is the number of requested study UIDs, not of studies
                    // found, so a job filtered only by accession number or patient ID reports
                    // zero.
                    if(_studyUids.Count == 1){
                        _description = Localization.LocalizationHelper.GetString("Received0StudyFrom1", _studyUids.Count, _remoteDicomHost);
                    } else {
                        _description = Localization.LocalizationHelper.GetString("Received0StudiesFrom1", _studyUids.Count, _remoteDicomHost);
                    }
                    _status = QueueItemStatus.Complete;
                    OnStatusChanged(this);
                }
            } catch (System.Exception e) {
                ApplicationTracer.WriteFormatted(TraceLevel.Error, "Error performing WADO Retrieve");
                ApplicationTracer.WriteFormatted(TraceLevel.Error, e);
                _status = QueueItemStatus.Failed;
                _description = Localization.LocalizationHelper.GetString("RetrieveError0", e.Message);
                OnStatusChanged(this);
            }
        }

        /// <summary>
        /// Stops every live WADO client under the same lock the workers use when claiming items,
        /// then moves the status. A running job becomes PendingCancel, which ends each worker loop
        /// before it claims another image; Idle or Queued jobs are cancelled at once; any other
        /// status is left unchanged.
        /// </summary>
        public void Cancel() {
            lock(this){
                foreach (WadoRetrieve wado in _WadoRetrievers) {
                    wado.Cancel();
                }
            }

            switch(_status){
                case QueueItemStatus.Running:
                    _status = QueueItemStatus.PendingCancel;
                    _description = LocalizationHelper.GetString("CancelPending");
                    OnStatusChanged(this);
                    break;
                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                    _status = QueueItemStatus.Cancelled;
                    _description = LocalizationHelper.GetString("RetrieveCancelled");
                    OnStatusChanged(this);
                    break;
                case QueueItemStatus.Cancelled:
                case QueueItemStatus.Complete:
                default:
                    break;
            }
        }

        /// <summary>
        /// Every listed status, Running and Complete included, resets the item to Queued with zero
        /// percent and the "Waiting" text; the default branch only catches values outside the
        /// listed ones.
        /// </summary>
        public void Queue(){
            switch (_status) {
                case QueueItemStatus.Idle:
                case QueueItemStatus.Running:
                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                case QueueItemStatus.PendingCancel:
                case QueueItemStatus.Paused:
                case QueueItemStatus.Failed:
                case QueueItemStatus.Queued:
                    _status = QueueItemStatus.Queued;
                    _percent = 0;
                    _description = LocalizationHelper.GetString("Waiting");
                    OnStatusChanged(this);
                    break;
                default:
                    return;
            }
        }

        public QueueItemStatus GetStatus() {
            return _status;
        }

        public int GetPercent() {
            return _percent;
        }

        public string GetStatusDescription() {
            return _description;
        }

        public DateTime GetCreationTime() {
            return _creationTime;
        }

        public Bitmap GetStatusBitmap() {
            return ResourceHelper.GetBitmap(typeof(WadoRetriever), "Reviewer.Resources.ThirtyTwo.dataTransfer.png");
        }

        public event QueueItemStatusChangedHandler StatusChanged;

        #region "Private Methods"

        /// <summary>
        /// Puts the item in Idle with no progress; it is called from the constructor, so a newly
        /// built item is not yet queued.
        /// </summary>
        private void initialize() {
            _percent = 0;
            _status = QueueItemStatus.Idle;
            _description = string.Empty;
            _creationTime = DateTime.Now;
        }

        /// <summary>
        /// The product is held in a float, so the division keeps its fraction until the final cast:
        /// 7 of 9 instances gives 700 / 9 = 77.7, stored as 77. Reached only after an instance was
        /// actually fetched, so the total is never zero here.
        /// </summary>
        private void SetPercent(){
            // Percent of instances retrieved so far.
            float percent = _numberOfInstancesRetrievedSoFar * 100;
            percent /= _totalNumberOfInstancesToRetrieve;
            _percent = (int)percent;
            OnStatusChanged(this);
        }

        /// <summary>
        /// Runs the whole C-FIND walk on the calling thread, then fans out the downloads and waits
        /// for them. The worker count is the configured ConcurrentWadoRetrives capped at the
        /// instance count: with a setting of 4 and 2 instances, 2 threads start; with no instances,
        /// or a setting of zero or less, none start and Run reports completion.
        /// </summary>
        private void doMove(){
            _percent = 0;
            _description = LocalizationHelper.GetString("Querying");
            OnStatusChanged(this);

            _reviewerStudies = new List<ReviewerStudy>();
            _instanceRetrieveInfo = new List<InstanceRetrieveInfo>();

            // Leaves with empty result lists if the item was cancelled or otherwise changed after
            // Run set it Running.
            if (_status != QueueItemStatus.Running) return;

            if(_status == QueueItemStatus.Failed) return;

            doFindStudy();

            // Raised only after all levels are queried, so the studies passed out already contain
            // their series and instances.
            foreach(var reviewerStudy in _reviewerStudies) {
                OnFindComplete(reviewerStudy);
            }

            List<Thread> retrieveThreads = new List<Thread>();

            int numberOfWadoThreads = ConfigurationManager.AppConfig.GeneralConfig.ConcurrentWadoRetrives;

            // Fixed before any worker starts, so later removals from the list do not change the
            // denominator used for progress.
            _totalNumberOfInstancesToRetrieve = _instanceRetrieveInfo.Count;

            if (numberOfWadoThreads > _totalNumberOfInstancesToRetrieve) {
                numberOfWadoThreads = _totalNumberOfInstancesToRetrieve;
            }

            for (int i = 0; i < numberOfWadoThreads; i++) {
                Thread thread = new Thread(retrieveEntry);
                thread.Name = "WadoThread";
                retrieveThreads.Add(thread);

                ThreadInfo t = new ThreadInfo();
                // Each worker gets its own client; registering it here lets Cancel reach it while
                // the thread runs.
                t.WadoRetrieve = new WadoRetrieve(_remoteWadoUrl);
                _WadoRetrievers.Add(t.WadoRetrieve);
                t.ThreadNumber = i;
                thread.Start(t);
            }

            // Join blocks until every worker has returned, so no worker still uses a client when
            // the list is cleared.
            foreach (Thread thread in retrieveThreads) thread.Join();
            _WadoRetrievers.Clear();
        }

        /// <summary>
        /// Worker loop: while the shared status stays Running, it claims one instance under the
        /// lock and downloads it outside the lock, so downloads on different threads overlap. Any
        /// exception marks the whole job Failed, which also stops the other workers after their
        /// current image.
        /// </summary>
        private void retrieveEntry(object o) {
            ThreadInfo info = (ThreadInfo)o;
            WadoRetrieve retrieve = info.WadoRetrieve;
            int counter = 0;
            string errorReason = null;
            InstanceRetrieveInfo instanceRetrieveInfo = null;

            while (_status == QueueItemStatus.Running) {
                try {
                    instanceRetrieveInfo = null;
                    lock (this) {
                        // An empty queue ends this worker at once and skips the marking below,
                        // since nothing is left to mark.
                        if (_instanceRetrieveInfo.Count == 0) return;

                        // The default pick is the head of the list, that is, the earliest queued
                        // instance in find order.
                        instanceRetrieveInfo = _instanceRetrieveInfo[0];

                        ThreadPriority priority = ThreadPriority.BelowNormal;
                        // The first instance with PriorityLoadFlag set is taken instead, and the
                        // thread runs above normal priority for it; otherwise the thread drops
                        // below normal. Priority is set again on every pass, so it follows the
                        // item just claimed.
                        foreach (var instanceInfo in _instanceRetrieveInfo) {
                            if (instanceInfo.ReviewerInstance.PriorityLoadFlag) {
                                priority = ThreadPriority.AboveNormal;
                                instanceRetrieveInfo = instanceInfo;
                                break;
                            }
                        }

                        Thread.CurrentThread.Priority = priority;

                        _instanceRetrieveInfo.Remove(instanceRetrieveInfo);
                        _numberOfInstancesRetrievedSoFar++;
                    }

                    ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "WADO Retrieve. Thread {0} SOP Inst. {1}", info.ThreadNumber, instanceRetrieveInfo.ReviewerInstance.GetFirst_SOPInstanceUID());

                    doRetrieveInstance(retrieve, instanceRetrieveInfo, info.ThreadNumber, ref counter);
                } catch (Exception _e) {
                    // Records the message on the instance that failed before the job is marked
                    // Failed for all workers.
                    instanceRetrieveInfo.ReviewerInstance.SetErrorReason(_e.Message);

                    ApplicationTracer.WriteFormatted(TraceLevel.Error, "Error performing WADO Retrieve");
                    ApplicationTracer.WriteFormatted(TraceLevel.Error, _e);
                    errorReason = _e.Message;
                    _status = QueueItemStatus.Failed;
                    _description = LocalizationHelper.GetString("RetrieveError0", _e.Message);
                    OnStatusChanged(this);
                }
            }

            // After the loop, images still left in the shared list are marked with this thread's
            // last error, if it had one. The list is copied under the lock, since other workers may
            // still be removing from it, and errors here are swallowed.
            List<InstanceRetrieveInfo> remainingInfo;
            lock (this) remainingInfo = new List<InstanceRetrieveInfo>(_instanceRetrieveInfo);
            foreach (InstanceRetrieveInfo info2 in remainingInfo) {
                try {
                    if (errorReason != null) info2.ReviewerInstance.SetErrorReason(errorReason);
                } catch {
                }
            }
        }

        /// <summary>
        /// A new SCUFind, and so a new association, is made for each query; the Study Root
        /// Query/Retrieve FIND class is used at every level.
        /// </summary>
        private SCUFind CreateFinder() {
            return new SCUFind(_remoteDicomHost, (ushort)_remoteDicomPort, new TlsConfiguration(), _localAeTitle, _remoteAeTitle, SOPClassUID.SOPQRStudyRootFind);
        }

        /// <summary>
        /// Image-level query for one series. Each response becomes a ReviewerInstance that is added
        /// both to the series and to the shared work queue, in the order the archive returns them.
        /// </summary>
        private void doFindInstances(ReviewerStudy study, ReviewerSeries series) {
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Opening Association for Image Level C-FIND to {0}", _remoteDicomHost);
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Host: {0}", _remoteDicomHost);
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Port: {0}{1}", _remoteDicomPort, Environment.NewLine);
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "SeriesUID: {0}{1}", series.SeriesInstanceUID, Environment.NewLine);
            SCUFind finder = CreateFinder();

            QueryRequest request = finder.Requests.AddStudyRootImageLevel(study.GetFirst_StudyInstanceUID(), series.GetFirst_SeriesInstanceUID());
            finder.SOPClass = SOPClassUID.SOPQRStudyRootFind;

            // Elements added with no value act as return keys, asking the archive to send these
            // attributes back for each image.
            request.Add(new DA((uint)Tags.InstanceCreationDate));
            request.Add(new TM((uint)Tags.InstanceCreationTime));
            request.Add(new UI((uint)Tags.InstanceCreatorUID));
            request.Add(new IS((uint)Tags.InstanceNumber));
            request.Add(new UI((uint)Tags.SOPClassUID));
            request.Add(new CS((uint)Tags.SOPInstanceStatus));
            request.Add(new UI((uint)Tags.SOPInstanceUID));
            request.Add(new CS((uint)Tags.SpecificCharacterSet));
            request.Add(new SH((uint)Tags.TimezoneOffsetFromUTC));


            finder.Query();

            // One request was added, so exactly one response is expected; any other count throws,
            // which ends the whole find walk and fails the job in Run.
            if (finder.Responses.Count != 1) {
                throw new ApplicationException("Internal error/ Invalid number of responses returned");
            }

            foreach (FindIntermediateResponse response in finder.Responses[0].IntermediateResponses) {
                Sequence seq = response.Message;

                ReviewerInstance instance = new ReviewerInstance();
                instance.Read(seq);
                series.Instances.Add(instance);

                InstanceRetrieveInfo instanceInfo = new InstanceRetrieveInfo(study, series, instance);
                _instanceRetrieveInfo.Add(instanceInfo);
            }
        }

        /// <summary>
        /// Series-level query for one study. For each series not already in the study's list, it
        /// adds the series and then queries its images, so series and image queries alternate.
        /// </summary>
        private void doFindSeries(ReviewerStudy study) {
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Opening Association for Image Level C-FIND to {0}", _remoteAeTitle);
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Host: {0}", _remoteDicomHost);
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Port: {0}{1}", _remoteDicomPort, Environment.NewLine);
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "StudyUID: {0}{1}", study.GetFirst_StudyInstanceUID(), Environment.NewLine);

            SCUFind finder = CreateFinder();

            QueryRequest request = finder.Requests.AddStudyRootSeriesLevel(study.GetFirst_StudyInstanceUID());
            finder.SOPClass = SOPClassUID.SOPQRStudyRootFind;

            // These elements carry no values; they list the series attributes the archive is asked
            // to return.
            request.Msg.Add(new CS((uint)Tags.Modality), DupFlag.Replace);
            request.Msg.Add(new UI((uint)Tags.SeriesInstanceUID), DupFlag.Replace);
            request.Msg.Add(new IS((uint)Tags.SeriesNumber), DupFlag.Replace);
            request.Msg.Add(new CS((uint)Tags.Laterality), DupFlag.Replace);
            request.Msg.Add(new DA((uint)Tags.SeriesDate), DupFlag.Replace);
            request.Msg.Add(new TM((uint)Tags.SeriesTime), DupFlag.Replace);
            request.Msg.Add(new PN((uint)Tags.PerformingPhysicianName), DupFlag.Replace);
            request.Msg.Add(new SQ((uint)Tags.PerformingPhysicianIdentificationSequence), DupFlag.Replace);
            request.Msg.Add(new LO((uint)Tags.ProtocolName), DupFlag.Replace);
            request.Msg.Add(new LO((uint)Tags.SeriesDescription), DupFlag.Replace);
            request.Msg.Add(new PN((uint)Tags.OperatorsName), DupFlag.Replace);
            request.Msg.Add(new SQ((uint)Tags.OperatorIdentificationSequence), DupFlag.Replace);
            request.Msg.Add(new SQ((uint)Tags.ReferencedPerformedProcedureStepSequence), DupFlag.Replace);
            request.Msg.Add(new SQ((uint)Tags.RelatedSeriesSequence), DupFlag.Replace);
            request.Msg.Add(new CS((uint)Tags.BodyPartExamined), DupFlag.Replace);
            request.Msg.Add(new CS((uint)Tags.PatientPosition), DupFlag.Replace);
            request.Msg.Add(new SQ((uint)Tags.RequestAttributesSequence), DupFlag.Replace);
            request.Msg.Add(new SH((uint)Tags.PerformedProcedureStepID), DupFlag.Replace);
            request.Msg.Add(new DA((uint)Tags.PerformedProcedureStepStartDate), DupFlag.Replace);
            request.Msg.Add(new TM((uint)Tags.PerformedProcedureStepStartTime), DupFlag.Replace);
            request.Msg.Add(new LO((uint)Tags.PerformedProcedureStepDescription), DupFlag.Replace);
            request.Msg.Add(new SQ((uint)Tags.PerformedProtocolCodeSequence), DupFlag.Replace);
            request.Msg.Add(new ST((uint)Tags.CommentsOnThePerformedProcedureStep), DupFlag.Replace);


            finder.Query();

            if (finder.Responses.Count != 1) {
                throw new ApplicationException("Internal error/ Invalid number of responses returned");
            }

            foreach (FindIntermediateResponse response in finder.Responses[0].IntermediateResponses) {
                Sequence seq = response.Message;

                // A response with no elements cannot supply a series UID, so the find walk stops
                // with an exception rather than adding an empty series.
                if (seq == null || seq.Count <= 0) {
                    throw new ApplicationException("Invalid SeriesInstanceUID element found in response");
                }

                ReviewerSeries series = new ReviewerSeries();
                series.Read(seq);

                // Uses the list's IndexOf, so a series equal to one already present is neither
                // added again nor queried for its images.
                if (study.Series.IndexOf(series) < 0) {
                    study.Series.Add(series);
                    doFindInstances(study, series);
                }
            }
        }

        /// <summary>
        /// Study-level query built from all three filter lists, followed by a series query for each
        /// study found; the collected studies are what FindComplete later reports.
        /// </summary>
        private void doFindStudy() {
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Opening Association for Image Level C-FIND to {0}", _remoteAeTitle);
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Host: {0}", _remoteDicomHost);
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Port: {0}{1}", _remoteDicomPort, Environment.NewLine);

            SCUFind finder = CreateFinder();

            QueryRequest request = finder.Requests.AddStudyRootStudyLevel();
            finder.SOPClass = SOPClassUID.SOPQRStudyRootFind;

            request.Add(new DA((uint)Tags.StudyDate));
            request.Add(new TM((uint)Tags.StudyTime));
            request.Add(new SH((uint)Tags.StudyID));
            request.Add(new PN((uint)Tags.PatientName));

            // Each collected value is appended to one multi-valued element. When a list is empty,
            // the element is sent with no value, which under DICOM matching asks for the attribute
            // back without filtering on it.
            SH accessionNums = new SH((uint)Tags.AccessionNumber);
            foreach (string a in _accessionNums) {
                accessionNums.Append(a);
            }
            request.Add(accessionNums);

            LO patientIds = new LO((uint)Tags.PatientID);
            foreach (string p in _patientIds) {
                patientIds.Append(p);
            }
            request.Add(patientIds);

            UI studyInstanceUids = new UI((uint)Tags.StudyInstanceUID);
            foreach (string s in _studyUids) {
                studyInstanceUids.Append(s);
            }
            request.Add(studyInstanceUids);

            request.Add(new PN((uint)Tags.ReferringPhysicianName));
            request.Add(new LO((uint)Tags.StudyDescription));
            request.Add(new PN((uint)Tags.NameOfPhysiciansReadingStudy));
            request.Add(new DA((uint)Tags.PatientBirthDate));
            request.Add(new CS((uint)Tags.PatientSex));
            request.Add(new CS((uint)Tags.ModalitiesInStudy));


            finder.Query();

            if (finder.Responses.Count != 1) {
                throw new ApplicationException("Internal error/ Invalid number of responses returned");
            }

            foreach (FindIntermediateResponse response in finder.Responses[0].IntermediateResponses) {
                Sequence seq = response.Message;
                ReviewerStudy study = new ReviewerStudy();
                ReviewerPatient patient = new ReviewerPatient();

                // The same response data set is read twice, once into the study and once into its
                // patient.
                study.Read(seq);
                patient.Read(seq);
                study.Patient = patient;

                _reviewerStudies.Add(study);
            }

            // Series queries start only after all study responses are read, so _reviewerStudies
            // holds every study before any deeper query runs.
            foreach (ReviewerStudy study in _reviewerStudies)
                doFindSeries(study); 
        }

        /// <summary>
        /// Downloads one claimed instance. The progress text is updated first, so the counter shows
        /// the number of claims including this one. An instance that already has a DataPath is
        /// skipped with no download and no SetPercent. Always returns true; failures come out as
        /// exceptions.
        /// </summary>
        private bool doRetrieveInstance(WadoRetrieve wadoRetrieve, InstanceRetrieveInfo info, int threadNumber, ref int counter) {
            string studyUid;
            string seriesUid;
            string instanceUid;

            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Retrieving WADO Image from {0}", _remoteWadoUrl);

            // Integer arithmetic: with 3 of 8 claimed, 300 / 8 gives 37.
            _percent = 100 * _numberOfInstancesRetrievedSoFar / _totalNumberOfInstancesToRetrieve;
            _description = LocalizationHelper.GetString("ReceivingImage0of1for2", _numberOfInstancesRetrievedSoFar, _totalNumberOfInstancesToRetrieve, info.ReviewerStudy.GetFirst_StudyDescription(string.Empty));
            OnStatusChanged(this);
            
            if (!string.IsNullOrWhiteSpace(info.ReviewerInstance.DataPath)) {
                return true;
            }

            studyUid = info.ReviewerStudy.GetFirst_StudyInstanceUID();
            seriesUid = info.ReviewerSeries.GetFirst_SeriesInstanceUID();
            instanceUid = info.ReviewerInstance.GetFirst_SOPInstanceUID();

            // Retrieve mode stores the returned data set in the local data store under its SOP
            // class and instance UIDs, tagged "WADO"; a null result is skipped without error.
            if (_retrieveFlag) {
                var seq = wadoRetrieve.RetrieveDicomSequence(studyUid, seriesUid, instanceUid);

                if (seq != null) {
                    StorageManager.LocalDataStore.Store(seq, info.ReviewerInstance.GetFirst_SOPClassUID(), info.ReviewerInstance.GetFirst_SOPInstanceUID(), "WADO");
                }

            } else {
                // Read mode streams the response into a temporary file. On success, Release is
                // called before Close, and the file path is then set on the instance with
                // DeleteDataPath turned on. A failed read throws with the client's error text.
                using (TempStream stream = new TempStream("RWado", false)) {
                    if (wadoRetrieve.ReadDicomSequence(stream, studyUid, seriesUid, instanceUid)) {
                        string path = stream.FilePath;
                        stream.Release();
                        stream.Close();
                        info.ReviewerInstance.SetDataPath(path);
                        info.ReviewerInstance.DeleteDataPath = true;
                    } else {
                        throw new ApplicationException(wadoRetrieve.ErrorText);
                    }
                }
            }

            SetPercent();

            return true;
        }

        #endregion

        /// <summary>
        /// Raises StatusChanged on whichever thread changed the status, worker threads included, so
        /// handlers may run concurrently.
        /// </summary>
        public void OnStatusChanged(IQueueItem sender) {
            if (StatusChanged != null) StatusChanged(sender);
        }


        /// <summary>
        /// Returns null for this item; the found studies are passed out through FindComplete
        /// instead.
        /// </summary>
        public IList<ReviewerStudy> Subjects {
            get { return null; }
        }
    }
}
