/*
 * Retrieves a list of studies from a remote DICOM device as a queue item. It sends one study-level
 * C-MOVE per study, using the calling device's AE title, and asks the remote to send the images to
 * a given destination AE title. Run goes through doMove, which loops over the studies and calls
 * doRetrieveStudy for each one. doRetrieveStudy opens an association, sends the request and turns
 * the first C-MOVE response's status into the item's status and description. While a move is
 * running, mover_ResponseCallback turns each response into a progress line and aborts the move
 * once a cancel has been asked for. cancelFlag and status are shared by all of these methods.
 * StatusChanged and RetrieveComplete report to listeners.
 */
using System;
using System.Diagnostics;

using Reviewer.Configuration.Application;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.SCU;
using LorbeRio.Common.Lib.DataElement;
using Reviewer.Common.Diagnostics;
using Reviewer.Localization;
using Reviewer.Common.IOD;
using LorbeRio.Common.Lib.Sockets;

namespace Reviewer.Queue
{
    public class DicomRetriever : IQueueItem
    {
        #region Class Level Variables
        /// <summary>
        /// Reset to 0 before each study. It is filled from the first response whose sub-operation
        /// counts add up to more than zero.
        /// </summary>
        private uint totalImageCount = 0;       // The Count of images to transfer.
        /// <summary>
        /// Set by Cancel while the item is running. It is read between studies by doMove, on each
        /// response by the callback, and by the status switch to turn an otherwise unlisted status
        /// into a cancel.
        /// </summary>
        private bool cancelFlag = false;
        private string moveAeTitle = string.Empty;
        private DicomDeviceConfiguration callingDevice = null;
        private DicomDeviceConfiguration calledDevice = null;
        private System.Collections.Generic.List<CGeneralStudyModule> studies = null;
        /// <summary>
        /// The current study's SCUMove. It is set to null before each new one, so the finally block
        /// and the callback can tell whether one was built.
        /// </summary>
        private SCUMove mover = null;
        private int percent = 0;
        private QueueItemStatus status = QueueItemStatus.Idle;
        private string description = String.Empty;
        private DateTime creationTime = DateTime.Now;
        /// <summary>
        /// The description of the study now being moved, used in the progress text built by the
        /// callback.
        /// </summary>
        private string currentRetrieveDescription = string.Empty;
        #endregion

        #region Status Changed Event
        public event QueueItemStatusChangedHandler StatusChanged;
        #endregion

        #region RetrieveComplete Delegate/Event
        /// <summary>
        /// Raised once per study after its move attempt, with that study's instance UID, whether
        /// the move succeeded, failed or was cancelled.
        /// </summary>
        public delegate void RetrieveCompleteDelegate(DicomRetriever retriever, string studyInstanceUid);
        public event RetrieveCompleteDelegate RetrieveComplete;
        public void OnRetrieveComplete(string studyInstanceUid)
        {
            if (RetrieveComplete != null)
                RetrieveComplete(this, studyInstanceUid);
        }
        #endregion

        #region Constructors And Initialization
        /// <summary>
        /// performer supplies the calling AE title. remote supplies the host, port and called AE
        /// title. destAeTitle is the move destination. The study list is kept by reference, not
        /// copied.
        /// </summary>
        public DicomRetriever(DicomDeviceConfiguration performer, DicomDeviceConfiguration remote, string destAeTitle, System.Collections.Generic.List<CGeneralStudyModule> studies)
        {
            callingDevice = performer;
            calledDevice = remote;
            moveAeTitle = destAeTitle;
            this.studies = studies;
            totalImageCount = 0;
            currentRetrieveDescription = string.Empty;
            cancelFlag = false;
            percent = 0;
            status = QueueItemStatus.Idle;
            description = string.Empty;
            creationTime = DateTime.Now;
        }
        #endregion

        #region Properties
        public int SubErrorCount { get; set; }
        #endregion

        #region IQueueItem - Run() Method
        /// <summary>
        /// Clears the counters left by an earlier run, so a re-queued item that was cancelled
        /// before starts fresh. It then calls doMove directly.
        /// </summary>
        public void Run()
        {
            this.totalImageCount = 0;
            this.cancelFlag = false;
            doMove();
        }
        #endregion

        #region IQueueItem - Cancel() Method
        /// <summary>
        /// For a running item this only sets cancelFlag and PendingCancel. The response callback
        /// aborts the current move, and doMove stops before the next study. An item that has not
        /// started is cancelled at once; finished or cancelled items are left unchanged.
        /// </summary>
        public void Cancel()
        {
            switch (status)
            {
                case QueueItemStatus.Running:
                    this.cancelFlag = true;
                    status = QueueItemStatus.PendingCancel;
                    description = LocalizationHelper.GetString("CancelPending");
                    OnStatusChanged(this);
                    break;

                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                    status = QueueItemStatus.Cancelled;
                    description = LocalizationHelper.GetString("RetrieveCancelled");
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
        /// Any of the eight listed states returns to Queued with progress 0, so a completed, failed
        /// or cancelled retrieval can be run again.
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
        /// Running, Idle and Queued share the transfer icon. PendingCancel and Paused have no case
        /// of their own and get the same icon through the default.
        /// </summary>
        public System.Drawing.Bitmap GetStatusBitmap()
        {
            System.Drawing.Bitmap result;
            switch (status)
            {
                case QueueItemStatus.Cancelled:
                    result = ResourceHelper.GetBitmap(typeof(DicomRetriever), "Reviewer.Resources.ThirtyTwo.cancel.png");
                    break;

                case QueueItemStatus.Complete:
                    result = ResourceHelper.GetBitmap(typeof(DicomRetriever), "Reviewer.Resources.ThirtyTwo.configTabs_generalTab.png");
                    break;

                case QueueItemStatus.Failed:
                    result = ResourceHelper.GetBitmap(typeof(DicomRetriever), "Reviewer.Resources.ThirtyTwo.clear.png");
                    break;

                case QueueItemStatus.Running:
                    result = ResourceHelper.GetBitmap(typeof(DicomRetriever), "Reviewer.Resources.ThirtyTwo.dataTransfer.png");
                    break;

                case QueueItemStatus.Queued:
                case QueueItemStatus.Idle:
                default:
                    result = ResourceHelper.GetBitmap(typeof(DicomRetriever), "Reviewer.Resources.ThirtyTwo.dataTransfer.png");
                    break;
            }

            return result;
        }
        #endregion
                
        #region Event Handlers - SCUMove Events
        
        //  Move Request Progress
        private void TraceCMoveRspResponse(string header, MoveResponse rsp)
        {
            // Writes one verbose trace line from the response's counters, for example "header.
            // Completed 3. Failed 0. Warn 1."
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(header);
            sb.Append(string.Format(". Completed {0}.", rsp.CompletedCount));
            sb.Append(string.Format(" Failed {0}.", rsp.FailedCount));
            sb.Append(string.Format(" Warn {0}.", rsp.WarningCount));
            ApplicationTracer.WriteFormatted(TraceLevel.Verbose, sb.ToString());
        }

        /// <summary>
        /// Called for each C-MOVE response during a move. Each call traces the counts, aborts the
        /// move if a cancel was asked for, and raises a progress event. Once a mover exists,
        /// nothing after the null check is skipped.
        /// </summary>
        private void mover_ResponseCallback(LorbeRio.Common.SCU.Common.QueryRequest rq, MoveResponse rsp, bool complete)
        {
            TraceCMoveRspResponse("Received C-MOVE-RSP", rsp);

            if (mover == null)
                return;

            // This is where a cancel reaches the network: the move is aborted on the next response
            // after Cancel, not at the moment Cancel is called.
            if (this.cancelFlag == true)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Cancel flag is set. Cancelling move request");
                mover.Abort();
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "C-MOVE-RQ was aborted");
            }

            // The total is fixed from the first response whose four sub-operation counts add up to
            // more than zero, and it is kept for the rest of this study. For example, completed 3,
            // remaining 7, failed 0 and warning 0 give 10. Missing counts are read as 0.
            if (totalImageCount == 0)
            {
                totalImageCount = (uint)(
                    rsp.Rsp.GetFirst_NumberOfCompletedSubOperations(0) +
                    rsp.Rsp.GetFirst_NumberOfRemainingSubOperations(0) +
                    rsp.Rsp.GetFirst_NumberOfFailedSubOperations(0) +
                    rsp.Rsp.GetFirst_NumberOfWarningSubOperations(0));
            }

            // With a known total, the text carries the completed count, the total and the study
            // description. Without one, only the study description is shown.
            if (totalImageCount > 0)
            {
                description = LocalizationHelper.GetString("ReceivingImage0of1for2", rsp.CompletedCount, totalImageCount, currentRetrieveDescription);
            }
            else
            {
                description = LocalizationHelper.GetString("ReceivingImage0", string.Format("for {0}", currentRetrieveDescription));
            }
            OnStatusChanged(this);
        }
        #endregion

        #region Move Handler
        /// <summary>
        /// Moves the studies one at a time in list order and counts progress in whole studies. An
        /// empty list returns at once, without changing the status or raising any event.
        /// </summary>
        private void doMove()
        {
            float retrievedCount = 0.0f;
            float retrieveCount = 0.0f;

            retrieveCount = studies.Count;

            if (retrieveCount == 0)
                return;

            foreach (CGeneralStudyModule study in studies)
            {
                // Checked before each study, so a cancel asked for during a study is seen here
                // only before the next one.
                if (cancelFlag == true)
                {
                    status = QueueItemStatus.Cancelled;
                    description = LocalizationHelper.GetString("RetrieveCancelled");
                    OnStatusChanged(this);
                    break;
                }

                // A failed study stops the remaining ones. A study whose PACS error was ignored
                // leaves the status Running, and the loop goes on.
                if (status == QueueItemStatus.Failed)
                    break;

                currentRetrieveDescription = study.GetFirst_StudyDescription(string.Empty);
                doRetrieveStudy(study);
                // Raised after every attempt, even when that study failed. The failure check only
                // runs at the top of the next pass.
                OnRetrieveComplete(study.GetFirst_StudyInstanceUID());
                retrievedCount++;

                // Progress counts whole studies: with 3 studies, 2 done gives (2 / 3) * 100 =
                // 66.67, truncated to 66, and the last study gives 100.
                percent = (int)((retrievedCount / retrieveCount) * 100);
                OnStatusChanged(this);
            }

            // Complete is set only when no study failed and no cancel was recorded. The message
            // uses the singular form for exactly one study.
            if (status != QueueItemStatus.Failed && status != QueueItemStatus.Cancelled)
            { 
                percent = 100;

                if (retrieveCount == 1)
                {
                    description = LocalizationHelper.GetString("Received0StudyFrom1", retrieveCount, calledDevice.Name);
                }
                else
                {
                    description = LocalizationHelper.GetString("Received0StudiesFrom1", retrieveCount, calledDevice.Name);
                }
                status = QueueItemStatus.Complete;        
                OnStatusChanged(this);
            }
        }

        /// <summary>
        /// Handles creating the actual move request.
        /// </summary>
        private void doRetrieveStudy(CGeneralStudyModule study)
        {
            // Reset for each study, so the callback works out the total from this study's
            // responses. mover is cleared so that the finally block closes only a mover built for
            // this study.
            totalImageCount = 0;
            mover = null;

            try
            {
                status = QueueItemStatus.Running;
                description = LocalizationHelper.GetString("RequestingStudy0", study.GetFirst_StudyDescription(string.Empty));
                OnStatusChanged(this);

                // One association per study. The host, port and called AE title come from the
                // remote device, the calling AE title comes from the performer, and moveAeTitle is
                // where the remote sends the images. A default TlsConfiguration is passed.
                mover = new SCUMove(
                    calledDevice.Host,
                    (ushort)(calledDevice.Port),
                    new TlsConfiguration(),
                    callingDevice.AeTitle,
                    calledDevice.AeTitle,
                    moveAeTitle);
                
                // The request carries a single study-level identifier, which holds only the Study
                // Instance UID.
                mover.Requests.AddStudyRootStudyLevel();
                mover.Requests[0].Add(new UI(DicomTag.StudyInstanceUID, study.GetFirst_StudyInstanceUID()));
                mover.SOPClass = "1.2.840.10008.5.1.4.1.2.2.2";
                // The handler is attached before Open and Move, so the responses that arrive
                // during the move reach mover_ResponseCallback.
                mover.ResponseCallBack += new SCUMove.ResponseCallBackDelegate(mover_ResponseCallback);

                ApplicationTracer.WriteFormatted(TraceLevel.Info, "Opening Association for C-MOVE to {0}", calledDevice.AeTitle);
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "Host: {0}", calledDevice.Host);
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "Port: {0}{1}", calledDevice.Port, Environment.NewLine);

                mover.Open();

                ApplicationTracer.WriteFormatted(TraceLevel.Info, "Sending C-MOVE Request");
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "Level: STUDY");
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "Study Instance UID: {0}{1}", study.GetFirst_StudyInstanceUID(string.Empty), Environment.NewLine);
                mover.Move();

                // With no response at all, the study fails with the NoCMoveRsp error text.
                if(mover.Responses.Count < 1)
                {
                    ApplicationTracer.WriteFormatted(TraceLevel.Error, string.Format("Error {0}", ((uint)LErrorCodes.NoCMoveRsp)));
                    ApplicationTracer.WriteFormatted(TraceLevel.Error, "No C-MOVE repsonses were received {0}", Environment.NewLine);
                    status = QueueItemStatus.Failed;
                    description = LocalizationHelper.GetString(LErrorCodes.NoCMoveRsp);
                    OnStatusChanged(this);
                }
                else
                {
                    // Only the first stored response is checked, and its status decides the
                    // outcome of this study.
                    TraceCMoveRspResponse(string.Format("C-MOVE Complete with code 0x{0:x}", mover.Responses[0].Rsp.GetFirst_Status()), mover.Responses[0]);

                    switch (mover.Responses[0].Rsp.GetFirst_Status())
                    {
                        case 0x0000: // Success
                            break;

                        // These four statuses jump into the 0xb000 handling below, which marks the
                        // study Failed.
                        case 0xa801:
                            description = LocalizationHelper.GetString(LErrorCodes.MoveOutOfResources);
                            goto case 0xb000;
                        case 0xc000: // Unable to process
                            description = LocalizationHelper.GetString(LErrorCodes.MoveUnableToProcess);
                            goto case 0xb000;
                        case 0xa900: // SOP class mistmatch
                            description = LocalizationHelper.GetString("SOPClassMismatch");
                            goto case 0xb000;
                        case 0xa701:
                            description = LocalizationHelper.GetString(LErrorCodes.MoveDestiniationUnknown);
                            goto case 0xb000;

                        // The description is rebuilt here. If the response has an Error Comment,
                        // it is that comment with the status in hex, for example "text (0xB000)".
                        // Otherwise it is the localized retrieve error with the hex status.
                        case 0xb000:
                            LO errorComment = (LO)mover.Responses[0].Message.FindElement(DicomTag.ErrorComment);
                            if (errorComment != null && errorComment.Count > 0)
                                description = string.Format("{0} (0x{1:X})", errorComment[0], mover.Responses[0].Rsp.GetFirst_Status());
                            else
                            {
                                description = LocalizationHelper.GetString("RetrieveError0", string.Format("(0x{0:X})", mover.Responses[0].Rsp.GetFirst_Status()));
                            }
                            status = QueueItemStatus.Failed;
                            OnStatusChanged(this);
                            break;

                        // Canceled
                        case 0xFE00:
                            // Reached for status 0xFE00, and also for any unlisted status while
                            // cancelFlag is set; the item then ends Cancelled.
                            description = LocalizationHelper.GetString("RetrieveCancelled");
                            status = QueueItemStatus.Cancelled;
                            OnStatusChanged(this);
                            break;

                        default:
                            // A recorded cancel turns any status not listed above into a cancel.
                            if (cancelFlag == true)
                            {
                                goto case 0xFE00;
                            }
                            else if (mover.Responses[0].Rsp.GetFirst_Status() >= 0xC000 && mover.Responses[0].Rsp.GetFirst_Status() <= 0xCFFF)
                            {
                                // Statuses from 0xC000 to 0xCFFF, apart from 0xC000 itself, fail
                                // the study unless the IngoreCustomPacsErrors setting is on. In
                                // that case the status is only traced, and the study is treated
                                // like a success.
                                if (!Configuration.ConfigurationManager.AppConfig.AdvancedConfig.IngoreCustomPacsErrors)
                                {
                                    status = QueueItemStatus.Failed;
                                    errorComment = (LO)mover.Responses[0].Message.FindElement(DicomTag.ErrorComment);
                                    if (errorComment != null && errorComment.Count > 0)
                                        description = string.Format("{0} (0x{1:X})", errorComment[0], mover.Responses[0].Rsp.GetFirst_Status());
                                    else
                                    {
                                        description = LocalizationHelper.GetString(LErrorCodes.MoveUnableToProcess);
                                        description += string.Format(" (0x{0:X})", mover.Responses[0].Rsp.GetFirst_Status());
                                    }
                                    OnStatusChanged(this);
                                }
                                else
                                {
                                    ApplicationTracer.WriteFormatted(TraceLevel.Info, "Ignoring PACS Error 0x{0:X}", mover.Responses[0].Rsp.GetFirst_Status());
                                }
                            }
                            else
                            {
                                // Every other status, for example 0xA700 with no cancel recorded,
                                // fails the study with the status in hex.
                                status = QueueItemStatus.Failed;
                                description = LocalizationHelper.GetString("RetrieveError0",
                                    string.Format("0x{0:X}", mover.Responses[0].Rsp.GetFirst_Status()));
                                OnStatusChanged(this);
                            }
                            break;
                    } // switch(mover.Responses[0].rsp.Status)
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as one from Open or Move, fails this study with the
                // exception's message. doMove then stops before the next study.
                ApplicationTracer.WriteFormatted(TraceLevel.Error, "Error performing C-MOVE");
                ApplicationTracer.WriteFormatted(TraceLevel.Error, ex);
                status = QueueItemStatus.Failed;
                description = LocalizationHelper.GetString("RetrieveError0", ex.Message);
                OnStatusChanged(this);
            }
            finally
            {
                // Closes the association whenever a mover was constructed, whatever the outcome,
                // even when Open itself threw.
                if (this.mover != null)
                {
                    ApplicationTracer.WriteFormatted(TraceLevel.Info, "Closing Association");
                    this.mover.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Raises StatusChanged only when a handler is attached.
        /// </summary>
        public void OnStatusChanged(IQueueItem sender)
        {
            if (StatusChanged != null)
                StatusChanged(sender);
        }

        public System.Collections.Generic.IList<ReviewerStudy> Subjects
        {
            get { return null; }
        }
    }
}
