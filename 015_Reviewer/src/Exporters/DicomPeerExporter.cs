/*
 * Sends the instances of a list of studies to a DICOM storage peer as C-STORE requests and reports
 * progress through the queue item's status, description and percentage. export reads each
 * instance's Part 10 file into a copied data set and writes patient, study and series attributes
 * into it. When original attributes sequences are given, it also adds the sequence for that study,
 * then queues a request on one SCUStore. It sends all requests in a single blocking Store call,
 * during which handleResponse runs as the response callback and updates the counters and the
 * second half of the progress bar. Cancel, export and handleResponse share Status, _storer and the
 * counters, and a requested cancel is turned into Cancelled at the next instance or response they
 * check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using LorbeRio.Common.Lib.DataElement; // for DataElementBase
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module; // for IODModuleBase
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.Media;
using LorbeRio.Common.SCU;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Helpers;
using Reviewer.Localization;
using Reviewer.Queue;
using Pririren.Client;

namespace Reviewer.Exporters
{
    /// <summary>
    /// Exports <see cref="ReviewerStudy"/> objects to a DICOM peer device
    /// </summary>
    internal class DicomPeerExporter : ExporterBase
    {
        #region Private members

        /// <summary>
        /// Peer information
        /// </summary>
        private DicomDeviceConfiguration _dicomPeer;

        /// <summary>
        /// Number of successfully exported instances
        /// </summary>
        private int _storeCount;

        /// <summary>
        /// <see cref="SCUStore"/>
        /// </summary>
        private SCUStore _storer;

        /// <summary>
        /// Number of instances to be exported
        /// </summary>
        private int _exportFileCount;

        /// <summary>
        /// Number of instances failed to export
        /// </summary>
        private int _failedFileCount;

        /// <summary>
        /// Indexed by the position of a study in the studies list during export, so when not null
        /// it needs at least one entry per study.
        /// </summary>
        private List<SQ> _originalAttributeSequences;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the DICOM peer exporter
        /// </summary>
        /// <param name="studies">The studies to be exported</param>
        /// <param name="peer">DICOM peer device to export to</param>
        /// <param name="originalAttributesSequences">Original attributes sequence</param>
        public DicomPeerExporter(List<ReviewerStudy> studies, DicomDeviceConfiguration peer,
                                 List<SQ> originalAttributesSequences)
        {
            // Only studies and peer are required; the original attributes sequences may be null,
            // in which case none are added to the requests.
            if (studies == null)
            {
                throw new ArgumentNullException("studies");
            }

            if (peer == null)
            {
                throw new ArgumentNullException("peer");
            }

            // The peer must be configured as a storage SCP, since the exporter only issues C-STORE
            // requests to it.
            if (!peer.IsStorageSCP)
            {
                throw new ArgumentException("Invalid peer configuration", "peer");
            }

            // A new exporter starts Idle, so a Cancel before it runs moves it straight to
            // Cancelled without touching a store.
            timeCreated = DateTime.Now;
            Status = QueueItemStatus.Idle;
            StatusDescription = string.Empty;

            this.studies = studies;
            _dicomPeer = peer;
            _originalAttributeSequences = originalAttributesSequences;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Eval <see cref="StoreResponse"/> messages and store state for C-STORE-RSP DIMSE messages.
        /// Perform error handling, if necessary.
        /// </summary>
        /// <param name="request"><see cref="StoreRequest"/></param>
        /// <param name="response"><see cref="StoreResponse"/></param>
        private void handleResponse(StoreRequest request, StoreResponse response)
        {
            //is pending cancel
            if (Status == QueueItemStatus.PendingCancel)
            {
                // Runs on the first response after Cancel set PendingCancel: the store is aborted
                // and the response is returned from without being counted.
                ExporterTracer.WriteFormatted(TraceLevel.Info, "Aborting Store");
                _storer.Abort();
                Status = QueueItemStatus.Cancelled;
                OnStatusChanged(this);
                return;
            }

            //export abort. transfer failure && cancel on transfer failure
            if (ConfigurationManager.AppConfig.AdvancedConfig.FailExportOnError && _failedFileCount > 0)
            {
                // Once any earlier response was a failure and FailExportOnError is set, later
                // responses are not evaluated and the item stays Failed.
                Status = QueueItemStatus.Failed;
                OnStatusChanged(this);
                return;
            }

            switch (response.StoreResponseState)
            {
                case StoreResponseState.Success:
                    if (ConfigurationManager.AppConfig.AdvancedConfig.FailExportOnError && _failedFileCount > 0)
                    {
                        Status = QueueItemStatus.Failed;
                        OnStatusChanged(this);
                    }

                    // Only Success responses increase _storeCount; warnings and failures go to
                    // _failedFileCount instead.
                    _storeCount++;

                    // The success text uses the number of responses received so far, which also
                    // includes warning and failure responses, not _storeCount.
                    if (_storer.Responses.Count == 1)
                    {
                        StatusDescription = LocalizationHelper.GetString(
                            "Sent0ImageSuccessfullyTo1", _storer.Responses.Count,
                            _dicomPeer.Name);
                    }

                    else
                    {
                        StatusDescription = LocalizationHelper.GetString(
                            "Sent0ImagesSuccessfullyTo1", _storer.Responses.Count,
                            _dicomPeer.Name);
                    }

                    // The "sent" text is raised first, then replaced by the progress text below
                    // and raised again at the end of this case.
                    OnStatusChanged(this);

                    if (_failedFileCount == 0)
                    {
                        StatusDescription = LocalizationHelper.GetString(
                            "SendingImage0Of1To2", _storeCount,
                            _exportFileCount, _dicomPeer.Name);
                    }

                    else
                    {
                        StatusDescription = LocalizationHelper.GetString(
                            "_Warning0Of1To2Exported3Failed", _storeCount,
                            _exportFileCount, _dicomPeer.Name, _failedFileCount);
                    }

                    // The sending phase fills 50 to 100 percent, measured against the instances
                    // not yet known to have failed; for example, 3 stored of 10 queued with 3
                    // failed gives 3 / 7 * 100 * 0.5 = 21.43, rounded up to 22, so PercentComplete
                    // is 72.
                    var percent =
                        (_storeCount /
                         (Convert.ToSingle(_exportFileCount) - Convert.ToSingle(_failedFileCount))) *
                        100f * .5f;

                    PercentComplete = (int)(50 + Math.Ceiling(percent));
                    OnStatusChanged(this);
                    break;

                case StoreResponseState.Warning:
                    // A warning status from the peer is counted as a failed instance, not as a
                    // stored one.
                    _failedFileCount++;

                    // Without FailExportOnError the export keeps going and the sub-error count and
                    // warning text are updated; with it the whole item fails at once.
                    if (!ConfigurationManager.AppConfig.AdvancedConfig.FailExportOnError)
                    {
                        SubErrorCount = _failedFileCount;
                        StatusDescription = LocalizationHelper.GetString(
                            "_Warning0Of1To2Exported3Failed", _storeCount,
                            _exportFileCount, _dicomPeer.Name, _failedFileCount);
                        OnStatusChanged(this);
                    }

                    else
                    {
                        Status = QueueItemStatus.Failed;
                        OnStatusChanged(this);
                    }

                    // The trace names the operation by the text after the last '.' of the
                    // request's string form; with no '.', LastIndexOf gives -1 and the whole
                    // string is used.
                    var operation = request != null
                                        ? request.ToString().Substring(request.ToString().LastIndexOf('.') + 1)
                                        : "Operation";

                    ApplicationTracer.WriteFormatted(TraceLevel.Error, "WARNING: {0} failed with {1} error", operation, response.StoreResponseState.ToString());
                    break;

                // Failures and lost communication are only counted here unless FailExportOnError
                // is set; otherwise the final status is decided in export after Store returns.
                case StoreResponseState.Failure:
                case StoreResponseState.NoCommunication:
                    _failedFileCount++;

                    if (ConfigurationManager.AppConfig.AdvancedConfig.FailExportOnError)
                    {
                        Status = QueueItemStatus.Failed;
                        OnStatusChanged(this);
                    }
                    break;

                // Any other response state fails the item whatever FailExportOnError says.
                default:
                    _failedFileCount++;
                    Status = QueueItemStatus.Failed;
                    OnStatusChanged(this);
                    break;
            }
        }

        #endregion

        #region ExporterBase Members

        /// <summary>
        /// Cancels the export, changes status accordingly
        /// </summary>
        public override void Cancel()
        {
            // Idle or Queued items are cancelled at once; a Running item is aborted and left
            // PendingCancel, which export or handleResponse turns into Cancelled; other statuses
            // are left unchanged.
            switch (Status)
            {
                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                    Status = QueueItemStatus.Cancelled;
                    StatusDescription = LocalizationHelper.GetString("Cancelled");
                    OnStatusChanged(this);
                    break;

                case QueueItemStatus.Running:
                    // The store only exists once export has started, so a Running item may not
                    // have one yet.
                    if (_storer != null)
                    {
                        _storer.Abort();
                    }

                    Status = QueueItemStatus.PendingCancel;
                    StatusDescription = LocalizationHelper.GetString("CancelPending");
                    OnStatusChanged(this);
                    break;
            }
        }

        /// <summary>
        /// Gets a <see cref="System.Drawing.Bitmap"/> representing the status of an actively running
        /// ExporterBase
        /// </summary>
        /// <returns></returns>
        public override Bitmap GetStatusBitmap()
        {
            Bitmap bmp;

            // Each status maps to an icon embedded in the assembly; Idle, Queued and PendingCancel
            // all fall to the default icon.
            switch (Status)
            {
                case QueueItemStatus.Cancelled:

                    bmp = ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.cancel.png");
                    break;

                case QueueItemStatus.Complete:

                    // A Complete item shows the plain success icon only if nothing failed and at
                    // least one instance was stored; otherwise it shows the warning icon.
                    if (_failedFileCount == 0 && _storeCount > 0)
                    {
                        bmp = ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.configTabs_generalTab.png");
                    }
                    else
                    {
                        bmp = ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.warning.png");
                    }
                    
                    break;

                case QueueItemStatus.Failed:

                    bmp = ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.clear.png");
                    break;

                case QueueItemStatus.Running:

                    bmp = ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.dataTransfer.png");
                    break;

                default:

                    bmp = ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.database.png");
                    break;
            }

            return bmp;
        }

        #endregion

        #region Override ExporterBase members

        /// <summary>
        /// Performs the export to a DICOM peer device (C-STORE SCU)
        /// </summary>
        protected override void export()
        {
            // Holds the total number of instances across all studies, counted before any file is
            // read; it is the divisor of the reading progress and the empty-export check.
            var processed = 0;

            PercentComplete = 0;

            // Only the store count is reset here; the export and failure counts are reset once the
            // item is marked Running.
            _storeCount = 0;

            try
            {
                //create storer
                _storer = new SCUStore(
                    _dicomPeer.Host,
                    (ushort)_dicomPeer.Port,
                    new TlsConfiguration(),
                    ConfigurationManager.AppConfig.GeneralConfig.AeTitle,
                    _dicomPeer.AeTitle);
              

                // A positive SendDelay is a pause in whole seconds between images during Store.
                if (AppInfo.SendDelay > 0)
                {
                    _storer.PauseBetweenImages = new TimeSpan(0,0, AppInfo.SendDelay);
                }

                // The callback is attached before any request is sent, so every response that
                // arrives during Store passes through handleResponse.
                _storer.ResponseCallBack += handleResponse;

                Status = QueueItemStatus.Running;
                StatusDescription = LocalizationHelper.GetString("ReadingFiles");
                OnStatusChanged(this);

                _exportFileCount = 0;
                _failedFileCount = 0;

                //gets the entire file array
                foreach (var study in studies)
                {
                    // Every study goes through CompleteStubs before instances are counted, so the
                    // count and the reading loop both see the studies as that call leaves them.
                    DicomPhiProviderImportAdapter.CompleteStubs(study);
                }

                foreach (var study in studies)
                {
                    foreach (var series in study.Series)
                    {
                        foreach (var instance in series.Instances)
                        {
                            processed++;
                        }
                    }
                }

                ExporterTracer.WriteFormatted(TraceLevel.Info, "Reading files started");
                var du = new DicomUtility();

                // An index loop is used because studyIndex also selects the matching entry of the
                // original attributes sequences.
                for (var studyIndex = 0; studyIndex < studies.Count; studyIndex++)
                {
                    foreach (var series in studies[studyIndex].Series)
                    {
                        foreach (var instance in series.Instances)
                        {
                            // The fail and cancel checks run before each instance, so a failure or
                            // cancel stops reading at the next file, and nothing read so far is
                            // sent.
                            if (ConfigurationManager.AppConfig.AdvancedConfig.FailExportOnError && _failedFileCount > 0)
                            {
                                Status = QueueItemStatus.Failed;
                                OnStatusChanged(this);
                                return;
                            }

                            if (Status == QueueItemStatus.PendingCancel)
                            {
                                Status = QueueItemStatus.Cancelled;
                                StatusDescription = LocalizationHelper.GetString("Cancelled");
                                OnStatusChanged(this);
                                return;
                            }

                            ExporterTracer.WriteFormatted(TraceLevel.Verbose,
                                                          "Reading file: '{0}'",
                                                          instance.DataPath);

                            //while this is a blocking operation it is being performed on a background thread with a wait cursor
                            //so we don't want to call application.doevents
                            var currentSequence = du.GetSequenceFromPart10File(instance, DicomReadMode.Normal).Copy();

                            // The copied data set becomes the request's message, and the writes
                            // below change that message rather than the instance's own data.
                            var newRequest = _storer.Requests.Add(currentSequence);

                            // Patient, study and series data are written into each request's
                            // message after the file is loaded. The message is a copy: the
                            // instance's data set is shared with the program's own study (copies
                            // share it, see ReviewerInstance.CopyTo) and keeps its values.
                            if (studies[studyIndex].Patient != null)
                            {
                                // Patient data is written only when the study has a patient; study
                                // and series data are always written, in the order patient, study,
                                // series.
                                studies[studyIndex].Patient.Write(newRequest.Message);
                            }
                            studies[studyIndex].Write(newRequest.Message);
                            series.Write(newRequest.Message);

                            // The whole per-study sequence is added to every instance of that
                            // study.
                            if (_originalAttributeSequences != null)
                            {
                                //this adds a sequence that wasn't existing
                                //in the original query root
                                newRequest.Message.Add(_originalAttributeSequences[studyIndex]);
                            }

                            // _exportFileCount ends as the number of queued requests and is the
                            // base of the sending progress in handleResponse.
                            _exportFileCount++;

                            // Reading fills 0 to 50 percent; for example, after the first of 4
                            // instances (1 + 1) / 4 * 100 / 2 = 25, floored to 25.
                            var percentComplate = ((_exportFileCount + 1) / Convert.ToSingle(processed)) * 100 / 2;

                            PercentComplete = (int)Math.Floor(percentComplate);

                            OnStatusChanged(this);
                        }
                    }
                }

                ExporterTracer.WriteFormatted(TraceLevel.Info, "Reading files done");

                //inject peer name since SCUStore doesn't appear to be thread-safe and is populated and sent in a blocking operation
                StatusDescription = LocalizationHelper.GetString("ConnectiongTo0", _dicomPeer.Name);
                OnStatusChanged(this);

                ExporterTracer.WriteFormatted(TraceLevel.Info, "Sending messages started");

                // When no study has any instance, the loops above queue nothing and the item fails
                // with a no-studies message before any connection is made.
                if (processed == 0)
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, "No data found.");
                    Status = QueueItemStatus.Failed;
                    StatusDescription = LocalizationHelper.GetString("ErrorNoStudies");
                    OnStatusChanged(this);
                    return;
                }

                // Store blocks until the requests are sent or the store is aborted, calling
                // handleResponse for each response along the way.
                _storer.Store();

                //this is the only condition where we can't check for the last known event in the log
                //all other responses generate an event in the trace log that we can step through later
                if (_storer.Responses.Count < 1)
                {
                    // With no response at all the peer is taken as unreachable, unless a cancel
                    // already marked the item Cancelled.
                    ExporterTracer.WriteFormatted(TraceLevel.Warning, "No C-Store-Rsp found");

                    if (Status != QueueItemStatus.Cancelled)
                    {
                        Status = QueueItemStatus.Failed;
                        StatusDescription = LocalizationHelper.GetString("CouldNotConnectTo0", _dicomPeer.Host);
                        OnStatusChanged(this);
                    }
                }

                    //warnings or failures
                else if (_failedFileCount > 0)
                {
                    // Some instances failed: the item fails under FailExportOnError or when
                    // nothing was stored, and otherwise completes, which GetStatusBitmap shows
                    // with the warning icon.
                    ExporterTracer.WriteFormatted(TraceLevel.Warning,
                                                  "Instance storage failures: '{0}'",
                                                  _failedFileCount);

                    if (Status != QueueItemStatus.Cancelled)
                    {
                        if (ConfigurationManager.AppConfig.AdvancedConfig.FailExportOnError || _storeCount < 1)
                        {
                            StatusDescription = LocalizationHelper.GetString("JobFailedOnExportError");
                            Status = QueueItemStatus.Failed;
                        }
                        else
                        {
                            Status = QueueItemStatus.Complete;
                        }

                        OnStatusChanged(this);
                    }
                }

                else if (Status != QueueItemStatus.Cancelled)
                {
                    // No failures and not cancelled: the item completes, and with no failures and
                    // at least one store GetStatusBitmap shows the success icon.
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Sending messages done");
                    Status = QueueItemStatus.Complete;
                    OnStatusChanged(this);
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // Raised while reading an instance's file; the message names the missing file.
                ExporterTracer.WriteFormatted(TraceLevel.Error, ex);
                Status = QueueItemStatus.Failed;
                StatusDescription = LocalizationHelper.GetString("File0NotFound", ex.FileName);
                OnStatusChanged(this);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // Socket errors while connecting or sending are reported against the peer's host.
                ExporterTracer.WriteFormatted(TraceLevel.Error, ex);
                Status = QueueItemStatus.Failed;
                StatusDescription = LocalizationHelper.GetString("CouldNotConnectTo0", _dicomPeer.Host);
                OnStatusChanged(this);
            }
            catch (Exception ex)
            {
                // A PendingCancel item is first turned into Cancelled, so the later check leaves
                // it as Cancelled rather than Failed.
                ExporterTracer.WriteFormatted(TraceLevel.Error, ex);

                //the exception was likely due to an abort from the outside
                if (Status == QueueItemStatus.PendingCancel)
                {
                    Status = QueueItemStatus.Cancelled;
                    StatusDescription = LocalizationHelper.GetString("Cancelled");
                    OnStatusChanged(this);
                }

                //otherwise it is an error
                if (Status != QueueItemStatus.Cancelled)
                {
                    Status = QueueItemStatus.Failed;
                    StatusDescription = LocalizationHelper.GetString("Error0", ex.Message);
                    OnStatusChanged(this);
                }
            }
            finally
            {
                //log storage status for each response
                foreach (var thisResponse in _storer.Responses)
                {
                    // Responses that were never made are skipped, so Rsp is only read for
                    // responses the peer actually sent.
                    if (thisResponse.StoreResponseState != StoreResponseState.ResponseNotMade)
                    {
                        try
                        {
                            ExporterTracer.WriteFormatted(TraceLevel.Verbose,
                                                          "Instance UID: '{0}'; Status: '{1}'; SOP Class: '{2}'",
                                                          thisResponse.Rsp.AffectedSOPInstanceUID,
                                                          thisResponse.StoreResponseState,
                                                          thisResponse.Rsp.AffectedSOPClassUID);
                        }
                        catch (Exception ex)
                        {
                            // Tracing errors are caught per response, so one bad entry neither
                            // stops the loop nor leaves the finally block with an exception.
                            ExporterTracer.WriteFormatted(TraceLevel.Error,
                                                          "Error tracing storage status.  Reason: '{0}'", ex.Message);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
