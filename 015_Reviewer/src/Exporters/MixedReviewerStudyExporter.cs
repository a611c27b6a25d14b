/*
 * Sends one study to a DICOM storage peer over a C-STORE association. export() first assigns the
 * configured modality to every series and gives a new Series Instance UID to any series without
 * one. It then dicomizes each series, writes the patient, study, series and instance attributes
 * into each instance's message, and queues that message on an SCUStore. After all messages are
 * queued, Store() sends them, handleResponse updates progress per response, and the final state
 * depends on whether any response came back and on the first response's status. Cancel() only sets
 * PendingCancel; building the messages and handling responses both check that flag and stop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.SCU;

using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.DicomizeHelpers;
using Reviewer.Localization;
using Reviewer.Queue;

namespace Reviewer.Exporters
{
    public class MixedReviewerStudyExporter : ExporterBase
    {
        #region Constructors
        /// <summary>
        /// The peer must be configured as a storage SCP; the directory list is kept by reference
        /// and deleted by clean(), including from the finalizer.
        /// </summary>
        public MixedReviewerStudyExporter(DicomDeviceConfiguration peer, ReviewerStudy study, string modality, List<string> directoriesToDelete)
        {
			if(study == null)
			{
				throw new ArgumentNullException("study");
			}

			if(peer == null)
				throw new ArgumentNullException("peer");

			if(!peer.IsStorageSCP)
				throw new ArgumentException("Invalid peer configuration", "peer");

			this.studies = new List<ReviewerStudy>();
			this.studies.Add(study);
			this.timeCreated = DateTime.Now;
			this.Status = QueueItemStatus.Idle;
			this.StatusDescription = string.Empty;
			this.dicomPeer = peer;
			this.directoriesToCleanUp = directoriesToDelete;
			this._modality = modality;
			this.PercentComplete = 0;
        }

        /// <summary>
        /// Runs clean() during garbage collection, so the caller's directories are removed even if
        /// export() never ran.
        /// </summary>
        ~MixedReviewerStudyExporter()
        {
            clean();
        }

        public override void Cancel()
        {
			switch(Status)
			{
				// A running export is not stopped here; export() or handleResponse notices
				// PendingCancel at its next check.
				case QueueItemStatus.Running:
					Status = QueueItemStatus.PendingCancel;
					StatusDescription = LocalizationHelper.GetString("CancelPending");
					OnStatusChanged(this);
					break;

				case QueueItemStatus.Idle:
				case QueueItemStatus.Queued:
					Status = QueueItemStatus.Cancelled;
					StatusDescription = LocalizationHelper.GetString("Cancelled");
					OnStatusChanged(this);
					break;

				case QueueItemStatus.Cancelled:
				case QueueItemStatus.Complete:
				default:
					break;
			}
		}

        /// <summary>
        /// Every listed state, including Complete and Failed, can be queued again, which resets
        /// progress to zero.
        /// </summary>
        public override void Queue()
        {
			switch(Status)
			{
				case QueueItemStatus.Idle:
				case QueueItemStatus.Running:
				case QueueItemStatus.Complete:
				case QueueItemStatus.Cancelled:
				case QueueItemStatus.PendingCancel:
				case QueueItemStatus.Paused:
				case QueueItemStatus.Failed:
				case QueueItemStatus.Queued:
					Status = QueueItemStatus.Queued;
					this.PercentComplete = 0;
					StatusDescription = LocalizationHelper.GetString("Waiting");
					OnStatusChanged(this);
					break;				

				default:
					break;
			}
        }

        private int TotalFiles { get; set; }

        public override Bitmap GetStatusBitmap()
        {
            switch (Status)
            {
                case QueueItemStatus.Cancelled:
                    // Icons are loaded from embedded resources, located relative to the
                    // DicomPeerExporter type.
                    return ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.cancel.png");

                case QueueItemStatus.Complete:
                    return ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.configTabs_generalTab.png");

                case QueueItemStatus.Failed:
                    return ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.clear.png");

                case QueueItemStatus.Running:
                    return ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.dataTransfer.png");

                case QueueItemStatus.Idle:
                case QueueItemStatus.Paused:
                case QueueItemStatus.PendingCancel:
                case QueueItemStatus.Queued:
                default:
                    return ResourceHelper.GetBitmap(typeof(DicomPeerExporter), "Reviewer.Resources.ThirtyTwo.database.png");
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The constructor adds exactly one study, so this is always that study.
        /// </summary>
        ReviewerStudy StudyToImport
        {
            get
            {
				return studies[0];
            }
        }
        
        protected override void export()
        {
			int completeFilesDelivered = 0;
			PercentComplete = 0;
			storeCount = 0;

			try
			{
				// Port is cast to ushort, so values above 65535 wrap around.
				storer = new SCUStore(dicomPeer.Host, (ushort)dicomPeer.Port, new TlsConfiguration(), ConfigurationManager.AppConfig.GeneralConfig.AeTitle, dicomPeer.AeTitle);

                if (AppInfo.SendDelay > 0)
                {
                    // SendDelay is used as whole seconds between images.
                    storer.PauseBetweenImages = new TimeSpan(0, 0, AppInfo.SendDelay);
                }

				storer.ResponseCallBack += new SCUStore.ResponseCallBackDelegate(this.handleResponse);

				Status = QueueItemStatus.Running;
				StatusDescription = LocalizationHelper.GetString("ReadingFiles");
				OnStatusChanged(this);

				// Counts instances in the study before dicomizing; this total drives both progress
				// formulas and the empty-study check.
				TotalFiles = studies[0].Series.Select(series => series.Instances.Count()).Sum();

				int filesDelivered = 0;

                Dicomizer dicomizer = new Dicomizer( );
				foreach (ReviewerSeries series in StudyToImport.Series)
				{
					series.Set_Modality(_modality);
					// Only series that have no Series Instance UID, or an empty one, get a new
					// UID.
					if (string.IsNullOrEmpty(series.GetFirst_SeriesInstanceUID(string.Empty)))
                    {
						series.Set_SeriesInstanceUID(Unique.CreateUniqueUID());
                    }
                    dicomizer.DicomizeSeries(series);
                    foreach (ReviewerInstance instance in series.Instances)
					{
                        // Cancellation before any send needs no abort; it just stops building
                        // messages.
                        if(Status == QueueItemStatus.PendingCancel)
                        {
							Status = QueueItemStatus.Cancelled;
                            StatusDescription = LocalizationHelper.GetString("Cancelled");
                            OnStatusChanged(this);
                            return;
                        }

						Sequence dicomMsg = instance.DicomMsg;
                        // Writes the higher levels first, so series and instance values are
                        // written after the study and patient values into the same message.
                        StudyToImport.Patient.Write(dicomMsg);
						StudyToImport.Write(dicomMsg);
						series.Write(dicomMsg);
						instance.Write(dicomMsg);
						storer.Requests.Add(dicomMsg);
                        filesDelivered++;
						// Updated without raising events, so listeners see 0 here and only see
						// progress from handleResponse once sending starts.
						PercentComplete = (int)((double)(filesDelivered + completeFilesDelivered) / (double)TotalFiles * 100.0);
					}
				}

				ExporterTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, "Reading files done");
				StatusDescription = LocalizationHelper.GetString("ConnectiongTo0", dicomPeer.Name);
				OnStatusChanged(this);
				ExporterTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ("Sending messages started"));

				// An empty study fails here, after all setup but before any association is opened.
				if (TotalFiles == 0)
				{
					Status = QueueItemStatus.Failed;
                    StatusDescription = LocalizationHelper.GetString("ErrorNoStudies");
					OnStatusChanged(this);
					return;
				}

                storer.Store();

				// No responses at all is reported as a connection failure, unless a cancel already
				// moved Status to Cancelled.
				if (storer.Responses.Count < 1)
				{
					if(Status != QueueItemStatus.Cancelled)
					{
						Status = QueueItemStatus.Failed;
						StatusDescription = LocalizationHelper.GetString("CouldNotConnectTo0", dicomPeer.Host);
						OnStatusChanged(this);
					}
                    return;
				}

				// Only the first response's status is checked, and 0x0000 is DICOM success; a
				// nonzero value is shown in hex.
				ushort status = storer.Responses[0].Rsp.GetFirst_Status();
				if (status != 0x0000)
				{
					if(Status != QueueItemStatus.Cancelled)
					{
						Status = QueueItemStatus.Failed;
						StatusDescription = LocalizationHelper.GetString("DicomError0", status.ToString("X"));
						OnStatusChanged(this);
					}
					return;
				}

				ExporterTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ("Sending messages done"));

				// handleResponse may already have marked Failed or Cancelled while Store() was
				// running.
				if (Status == QueueItemStatus.Failed || Status == QueueItemStatus.Cancelled)
				{
					return;
				}

				Status = QueueItemStatus.Complete;
				if (storer.Responses.Count == 1)
				{
					// The success message counts responses received, not instances queued.
					StatusDescription = LocalizationHelper.GetString("Sent0ImageSuccessfullyTo1", storer.Responses.Count, dicomPeer.Name);
				}
				else
				{
					StatusDescription = LocalizationHelper.GetString("Sent0ImagesSuccessfullyTo1", storer.Responses.Count, dicomPeer.Name);
				}
				OnStatusChanged(this);
			}
			catch (Exception e)
			{
				Status = QueueItemStatus.Failed;
				StatusDescription = LocalizationHelper.GetString("Error0", e.Message);
				OnStatusChanged(this);
			}
		}

        protected override void clean()
        {
			if(directoriesToCleanUp != null)
			{
				foreach(string directory in directoriesToCleanUp)
				{
					if(Directory.Exists(directory))
					{
						Directory.Delete(directory, true);
					}
				}
			}
        }
		/// <summary>
		/// Owned by the caller, who passes the list in; the same list is deleted on clean() and in
		/// the finalizer.
		/// </summary>
		private List<string> directoriesToCleanUp;

		SCUStore storer;
		private int storeCount;
		DicomDeviceConfiguration dicomPeer;
		/// <summary>
		/// The constructor always overwrites this value, even when it is given null.
		/// </summary>
		private string _modality = "OT";

        private void handleResponse(StoreRequest request, StoreResponse response)
        {
			// A pending cancel is acted on only when a response arrives: the store is aborted and
			// the state becomes Cancelled.
			if (Status == Reviewer.Queue.QueueItemStatus.PendingCancel)
			{
				ExporterTracer.WriteFormatted(System.Diagnostics.TraceLevel.Info, "Aborting Store");
                storer.Abort();

                Status = QueueItemStatus.Cancelled;
                OnStatusChanged(this);
                return;
			}

			ExporterTracer.WriteFormatted(System.Diagnostics.TraceLevel.Info, "Store Response {0} from {1}. Dicom response {2}", response.StoreResponseState.ToString(),
				storer.Host, response.Rsp.GetFirst_Status(65535).ToString("X"));

			switch (response.StoreResponseState)
			{
				case StoreResponseState.Success:
					storeCount++;
					// Sending fills the upper half of progress; with 10 files and 3 stored, prog
					// is 15 and PercentComplete is 65.
					float prog = (float)((float)storeCount / (float)TotalFiles * 100f * 0.5f);
                    StatusDescription = LocalizationHelper.GetString("SendingImage0Of1To2", storeCount, TotalFiles, dicomPeer.Name);
					PercentComplete = (int)(50 + (Math.Ceiling(prog)));
					OnStatusChanged(this);
					break;

				// Any non-success response marks the export Failed, and that state is kept after
				// Store() returns.
				default:
					Status = QueueItemStatus.Failed;
					OnStatusChanged(this);
					break;
			}
        }
    }

	#endregion
}
