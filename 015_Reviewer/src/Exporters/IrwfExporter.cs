/*
 * Exports reviewed studies to a DICOM storage peer as an import workflow. Each instance file is
 * reread, the reviewed patient, study, series and instance values are merged into it, and the
 * values they replaced are recorded. The results are then stored with C-STORE, reported through a
 * procedure step and, optionally, storage-committed. export runs these stages in order: read and
 * coerce every file, send the step In Progress, store, optionally commit, then send Completed or
 * Discontinued. handleResponse runs for each store response and drives the second half of the
 * progress bar. Cancel sets PendingCancel and aborts the open services, and export and
 * handleResponse act on that at their checkpoints.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Reviewer.Exporters
{
	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.DicomStreams;
	using LorbeRio.Common.Lib.IOD.Module;
	using SOPCommon = LorbeRio.Common.Lib.IOD.Module.SOPCommon;
	using LorbeRio.Common.Lib.Sockets;
	using LorbeRio.Common.Media;
	using LorbeRio.Common.SCU;
	using Reviewer;
	using Reviewer.Common.Diagnostics;
	using Reviewer.Common.IHE;
	using Reviewer.Common.IOD;
	using Reviewer.Common.Utility;
	using Reviewer.Configuration;
	using Reviewer.Configuration.Application;
	using Reviewer.Helpers;
	using Reviewer.Localization;
	using Reviewer.Queue;

	/// <summary>
	/// Queue item whose Status, StatusDescription and PercentComplete are shared by export,
	/// handleResponse and Cancel; changes are announced through OnStatusChanged.
	/// </summary>
	internal class IrwfExporter : ExporterBase
	{
		/// <summary>
		/// UID assigned to the procedure step after each instance is loaded into it.
		/// </summary>
		private string _mppsSopInstanceUID;

		/// <summary>
		/// Count of success responses seen by handleResponse; export resets it to zero before
		/// reading any file.
		/// </summary>
		private int _storeCount;

		/// <summary>
		/// Created when export starts; Cancel checks it for null because a cancel can arrive before
		/// export has built it.
		/// </summary>
		private SCUStore _storer;

		/// <summary>
		/// Number of instances queued for storage and the denominator of the store progress, so it
		/// is final before Store is called.
		/// </summary>
		private int _exportFileCount;

		/// <summary>
		/// Created only when _doStorageCommit is true; otherwise it stays null and every use of it
		/// is guarded by the same flag.
		/// </summary>
		private SCUStoreClassCommitPush _storageCommit;

		/// <summary>
		/// Worklist item passed to the procedure step together with every instance.
		/// </summary>
		private Sequence _worklistSeq;

		private SCUImportProcedureStep _importProcedureStep;

		/// <summary>
		/// Turns on both the commitment request built while reading and the Commit call after a
		/// successful store.
		/// </summary>
		private bool _doStorageCommit;

		private DicomDeviceConfiguration _dicomPeer;

		private DicomDeviceConfiguration _worklistPeer;

		private DicomDeviceConfiguration _mppsPeer;

		/// <summary>
		/// Reason sent with Discontinued reports; it starts as the unspecified reason and is
		/// replaced by the reason picked in the cancel dialog.
		/// </summary>
		private DcmrContextGroup _cancelReason;

		/// <summary>
		/// Dialog shown by Cancel while the job runs; only an OK result turns the job into
		/// PendingCancel.
		/// </summary>
		private IrwfCancelReasonForm _cancelForm;

		/// <summary>
		/// peer must be a storage SCP and worklist a modality worklist. mpps and mppsSopInstanceUID
		/// are not checked here, and export reads the mpps host and port when it creates the
		/// procedure step.
		/// </summary>
		public IrwfExporter(List<ReviewerStudy> studies, DicomDeviceConfiguration peer, DicomDeviceConfiguration worklist, DicomDeviceConfiguration mpps, Sequence worklistSeq, string mppsSopInstanceUID, bool doStorageCommit) : base()
		{
			if (studies == null)
			{
				throw new ArgumentNullException("studies");
			}
			if (peer == null)
			{
				throw new ArgumentNullException("peer");
			}
			else if (peer.IsStorageSCP == false)
			{
				throw new ArgumentException("Invalid worklist configuration", "worklist");
			}
			if (worklist == null)
			{
				throw new ArgumentNullException("worklist");
			}
			else if (worklist.IsModalityWorklist == false)
			{
				throw new ArgumentException("Invalid worklist configuration", "worlist");
			}
			if (worklistSeq == null)
			{
				throw new ArgumentException("worklistSeq");
			}
			// The item starts Idle with an empty description; export moves it to Running.
			this.timeCreated = DateTime.Now;
			this.Status = QueueItemStatus.Idle;
			this.StatusDescription = string.Empty;
			this.studies = studies;
			this._dicomPeer = peer;
			_worklistPeer = worklist;
			_mppsPeer = mpps;
			this._worklistSeq = worklistSeq;
			_mppsSopInstanceUID = mppsSopInstanceUID;
			_doStorageCommit = doStorageCommit;

			_cancelForm = new IrwfCancelReasonForm();
			_cancelReason = new DcmrContextGroup(@"DCM", @"110513", @"Discontinued for unspecified reason");

			
		}

		/// <summary>
		/// Called by the storer for each response while Store runs. A pending cancel aborts the
		/// remaining sends and sets Cancelled, which export checks as soon as Store returns.
		/// </summary>
		private void handleResponse(StoreRequest request, StoreResponse response)
		{

			if (this.Status == QueueItemStatus.PendingCancel)
			{
				ExporterTracer.WriteFormatted(TraceLevel.Info, "Aborting Store");
				_storer.Abort();
				this.Status = QueueItemStatus.Cancelled;
				this.OnStatusChanged(this);
			}
			else
			{

				switch (response.StoreResponseState)
				{
					case StoreResponseState.Unknown:
						break;
					case StoreResponseState.Refused:
						break;
					case StoreResponseState.Success:
						break;
					case StoreResponseState.Warning:
						break;
				}
				ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Got Response {0} from {1}", response.Rsp.GetFirst_Status().ToString("X"), _storer.Host));

				float imagePercentage;

				switch (response.Rsp.GetFirst_Status())
				{
					case 0x0000: //			Success
						_storeCount++;
						// The store phase fills 50 to 100 percent. With 10 queued files, the 4th
						// success gives 4 / 10 * 100 * 0.5 = 20, shown as 50 + 20 = 70.
						imagePercentage = ((float)_storeCount / (float)_exportFileCount * 100) * 0.5f;
						this.StatusDescription = LocalizationHelper.GetString("SendingImage0Of1To2", this._storeCount, this._exportFileCount, this._dicomPeer.Name);
						this.PercentComplete = (int)(50 + Math.Ceiling(imagePercentage));
						this.OnStatusChanged(this);
						break;
					// Only these two codes set Failed here, and export then looks for them among
					// the responses. Other non-zero codes leave Status alone and are judged from
					// the first response.
					case 0xA700: //			Out of Resources 
					case 0xB000: //          Sub-operations Complete - One or more Failures 
						ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("C-STORE Failed {0}.", response.Rsp.GetFirst_Status().ToString()));
						this.Status = QueueItemStatus.Failed;
						break;
					default:
						break;

				}
			}
		}

		/// <summary>
		/// Merges sourceSequence into destinationSequence by tag and records in coercedSequence
		/// what the merge replaced. When the tag exists with a different value, the old destination
		/// element goes to coercedSequence and the source element is added to the destination.
		/// Equal values change nothing. When the tag is absent, the source element is added and an
		/// emptied copy is recorded, marking that the attribute had no earlier value. Lookups scan
		/// destinationElements, a snapshot taken before the loop, so elements added during the loop
		/// are never matched.
		/// </summary>
		private static void CoerceModifiedValues(Sequence destinationSequence, Sequence sourceSequence, Sequence coercedSequence)
		{
			DataElementBase[] destinationElements = destinationSequence.ToArray();

			DataElementBase[] sourceElements = sourceSequence.ToArray();

			foreach (DataElementBase sourceElement in sourceElements)
			{
				DataElementBase destinationElement = null;

				foreach (DataElementBase dataElement in destinationElements)
				{
					if (dataElement.Tag == sourceElement.Tag)
					{
						destinationElement = dataElement;
						break;
					}
				}
				if (sourceElement.Tag == (DicomTag)0x04000561u)	//Don't copy original attributes sequence.
				{
					continue;
				}

				if (destinationElement != null && sourceElement.Tag == destinationElement.Tag)
				{
					if (!destinationElement.CompareTo(sourceElement))
					{
						coercedSequence.Add(destinationElement);
						destinationSequence.Add(sourceElement);
					}
				}
				else
				{
					destinationSequence.Add(sourceElement);
					DataElementBase tbr = sourceElement.Copy();
					tbr.Empty();
					coercedSequence.Add(tbr);
				}
			}
		}

		/// <summary>
		/// Runs the whole job in one call. A failure while files are read lands in the outer
		/// catches. After In Progress is sent, the inner catch sends Discontinued before a pending
		/// cancel ends the job or the exception is rethrown.
		/// </summary>
		override protected void export()
		{
			float percentageAmount;
			float imageCount = 0;
			// The first half of the bar covers reading files and the second half covers store
			// responses.
			this.PercentComplete = 0;
			this._storeCount = 0;

			try
			{
				ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Creating SCUStore Host: {0}, Port {1}, Calling AE Title {2}, Called AE Title {3}", _dicomPeer.Host, (ushort)_dicomPeer.Port, _dicomPeer.AeTitle, ConfigurationManager.AppConfig.GeneralConfig.AeTitle));
				this._storer = new SCUStore(_dicomPeer.Host, (ushort)_dicomPeer.Port, new TlsConfiguration(), ConfigurationManager.AppConfig.GeneralConfig.AeTitle, _dicomPeer.AeTitle);
				// SendDelay is in whole seconds; zero or less leaves PauseBetweenImages unset.
				if (AppInfo.SendDelay > 0)
				{
					_storer.PauseBetweenImages = new TimeSpan(0, 0, AppInfo.SendDelay);
				}
				// Subscribed before any request is queued, so every response during Store reaches
				// handleResponse.
				this._storer.ResponseCallBack += this.handleResponse;

				ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Creating SCUImportProcedureStep Host: {0}, Port {1}, Calling AE Title {2}, Called AE Title {3}", _mppsPeer.Host, (ushort)_mppsPeer.Port, ConfigurationManager.AppConfig.GeneralConfig.AeTitle, _mppsPeer.AeTitle));
				// The step uses the mpps peer. A null mpps throws here and is reported by the
				// generic catch, which skips Discontinued because _importProcedureStep is still
				// null.
				_importProcedureStep = new SCUImportProcedureStep(_mppsPeer.Host, (ushort)_mppsPeer.Port, ConfigurationManager.AppConfig.GeneralConfig.AeTitle, _mppsPeer.AeTitle);

				if (_doStorageCommit)
				{
					ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Creating SCUStoreClassCommitPush Host: {0}, Port {1}, Calling AE Title {2}, Called AE Title {3}", _dicomPeer.Host, (ushort)_dicomPeer.Port, ConfigurationManager.AppConfig.GeneralConfig.AeTitle, _dicomPeer.AeTitle));
					_storageCommit = new SCUStoreClassCommitPush(_dicomPeer.Host, (ushort)_dicomPeer.Port, ConfigurationManager.AppConfig.GeneralConfig.AeTitle, _dicomPeer.AeTitle);
				}

				this.Status = QueueItemStatus.Running;
				this.StatusDescription = "Starting Modality Perfromed Procedure Step";
				this.OnStatusChanged(this);
				_exportFileCount = 0;

				foreach (ReviewerStudy reviewerStudy in studies)
				{
					DicomPhiProviderImportAdapter.CompleteStubs(reviewerStudy);
				}
				uint status;

				// The total is counted first so the read loop can report progress as a share of
				// all instances.
				foreach (ReviewerStudy reviewerStudy in studies)
				{
					foreach (ReviewerSeries reviewerSeries in reviewerStudy.Series)
					{
						foreach (ReviewerInstance reveiwerInstance in reviewerSeries.Instances)
						{
							imageCount++;
						}
					}
				}
				foreach (ReviewerStudy reviewerStudy in studies)
				{
					foreach (ReviewerSeries reviewerSeries in reviewerStudy.Series)
					{
						foreach (ReviewerInstance reviewerInstance in reviewerSeries.Instances)
						{
							// Checked before each file, so a cancel during reading ends the job
							// before In Progress is sent or any image is stored.
							if (Status == QueueItemStatus.PendingCancel)
							{
								Status = QueueItemStatus.Cancelled;
								StatusDescription = LocalizationHelper.GetString("Cancelled");
								OnStatusChanged(this);
								return;
							}

							ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Getting sequence from {0}.", reviewerInstance.DataPath));
							Sequence sourceSequence = null;
							// Opened read-only with shared read and closed once parsed;
							// sourceSequence then holds the whole instance in memory.
							using (FileStream fileStream = System.IO.File.Open(reviewerInstance.DataPath, FileMode.Open, FileAccess.Read, FileShare.Read))
							{
								sourceSequence = new DicomFile().ReadDicomFile(fileStream, DicomReadMode.Normal);
							}

							// dataSequence collects the reviewed values from the patient when
							// present, then the study, series and instance.
							Sequence dataSequence = new Sequence();
							Sequence coercedSequence = new Sequence();

							if (reviewerStudy.Patient != null)
							{
								reviewerStudy.Patient.Write(dataSequence);
							}

							reviewerStudy.Write(dataSequence);
							reviewerSeries.Write(dataSequence);

							reviewerInstance.Write(dataSequence);

							ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Coercing values."));
							// The file's sequence is the destination and the reviewed values are
							// the source. Changed or new values are added to the file's sequence,
							// and what they replaced goes into coercedSequence.
							CoerceModifiedValues(sourceSequence, dataSequence, coercedSequence);

							// A new Original Attributes item gets the instance creator UID as the
							// source of the previous values (empty when absent), the current time,
							// this application's AE title and the reason COERCE.
							SOPCommon.OriginalAttributesSequence.Item originalAttributesItem = (SOPCommon.OriginalAttributesSequence.Item)reviewerInstance.OriginalAttributesSequence.Append();
							originalAttributesItem.Set_SourceOfPreviousValues(reviewerInstance.GetFirst_InstanceCreatorUID(string.Empty));
							originalAttributesItem.Set_AttributeModificationDatetime(new DicomDateTime(DateTime.Now));
							originalAttributesItem.Set_ModifyingSystem(ConfigurationManager.AppConfig.GeneralConfig.AeTitle);
							originalAttributesItem.Set_ReasonForTheAttributeModification("COERCE");

							// ModifiedAttributesSequence

							SOPCommon.OriginalAttributesSequence.ModifiedAttributesSequence.Item modifiedAttributesSequenceItem = (SOPCommon.OriginalAttributesSequence.ModifiedAttributesSequence.Item)originalAttributesItem.ModifiedAttributesSequence.Append();
							// Cleared before coercedSequence is added, so the item carries only
							// this pass's replaced values.
							modifiedAttributesSequenceItem.ModifiedAttributes.Clear();
							modifiedAttributesSequenceItem.ModifiedAttributes.Add(coercedSequence);

							// The merge skips this sequence, so it reaches the file's sequence
							// only through this Write.
							reviewerInstance.OriginalAttributesSequence.Write(sourceSequence);

							//Contributing Equipment Sequence
							SOPCommon.ContributingEquipmentSequence.Item contributingEquipmentItem = (SOPCommon.ContributingEquipmentSequence.Item)reviewerInstance.ContributingEquipmentSequence.Append();
							// PurposeOfReferenceCodeSequence
							SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence.Item purposeOfReferenceCodeSequenceItem = (SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence.Item)contributingEquipmentItem.PurposeOfReferenceCodeSequence.Append();
							// Each stored instance gains a contributing-equipment item coded MEDIM
							// in scheme DCM, with this machine's name as the station and the
							// current time.
							purposeOfReferenceCodeSequenceItem.Set_CodeMeaning("Portable Media Importer Equipment");
							purposeOfReferenceCodeSequenceItem.Set_CodeValue("MEDIM");
							purposeOfReferenceCodeSequenceItem.Set_CodingSchemeDesignator("DCM");
							contributingEquipmentItem.Set_Manufacturer("Pririren Corporation");
							contributingEquipmentItem.Set_InstitutionName("Pririren Corporation");
							contributingEquipmentItem.Set_StationName(Process.GetCurrentProcess().MachineName);
							contributingEquipmentItem.Set_ContributionDateTime(new DicomDateTime(DateTime.Now));
							reviewerInstance.ContributingEquipmentSequence.Write(sourceSequence);

							//Do import procedure step here

							ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Loading import procedure step."));
							// Every instance is loaded into the step with the same worklist item,
							// and the step's UID is set again after each load.
							_importProcedureStep.LoadSOPInstance(sourceSequence, _worklistSeq);
							_importProcedureStep.SOPInstanceUID = _mppsSopInstanceUID;

							// Nothing is sent yet; requests accumulate here and go out together in
							// Store.
							_storer.Requests.Add(sourceSequence);

							if (_doStorageCommit)
							{
								ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Adding to storage commit request"));
								_storageCommit.AddSopInstance(sourceSequence);
							}

							// Counted before progress is shown, so the description reads 1 of N
							// after the first file.
							_exportFileCount++;

							this.StatusDescription = LocalizationHelper.GetString("ReadingImage0Of1", _exportFileCount, imageCount);
							// Float division because imageCount is a float. With 4 images, after
							// the first file _exportFileCount is 1 and the bar shows floor((1 + 1)
							// / 4 * 100 / 2) = 25.
							percentageAmount = ((_exportFileCount + 1) / imageCount * 100) / 2;
							this.PercentComplete = (int)Math.Floor(percentageAmount);

							this.OnStatusChanged(this);
						}
					}
				}

				// Catches a cancel that arrived after the last file was read but before In
				// Progress is sent.
				if (Status == QueueItemStatus.PendingCancel)
				{
					ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Canceled before any import complete."));
					Status = QueueItemStatus.Cancelled;
					StatusDescription = LocalizationHelper.GetString("Cancelled");
					OnStatusChanged(this);
					return;
				}


				//Status is happy at this point

				StatusDescription = LocalizationHelper.GetString("ConnectiongTo0", _worklistPeer.Name);
				OnStatusChanged(this);

				ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Sending MPPS In Progress."));
				// From here on, the cancel, store-failure, commit-failure and exception paths
				// below send Discontinued, and the success path sends Completed.
				_importProcedureStep.SendInProgress(true);


				try
				{
					// A cancel that came while In Progress was being sent is reported with the
					// reason picked in the dialog.
					if (Status == QueueItemStatus.PendingCancel)
					{
						ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Canceled during send. Sending discontinued to import procedure step.  Reason {0}.", _cancelReason.CodeMeaning));
						_importProcedureStep.SendDiscontinued(true, _cancelReason); //Have to send a reason
						Status = QueueItemStatus.Cancelled;
						StatusDescription = LocalizationHelper.GetString("Cancelled");
						OnStatusChanged(this);
						return;

					}


					this.StatusDescription = LocalizationHelper.GetString("ConnectiongTo0", _dicomPeer.Name);
					this.OnStatusChanged(this);

					
					// Sends every queued request; handleResponse runs per response and may abort
					// the rest when a cancel is pending.
					_storer.Store();

					// A cancel that arrived during the send ends the job as Cancelled, whatever the
					// responses say.
					if (Status == QueueItemStatus.PendingCancel || Status == QueueItemStatus.Cancelled)
					{
						ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Canceled during send. Sending discontinued to import procedure step.  Reason {0}.", _cancelReason.CodeMeaning));
						_importProcedureStep.SendDiscontinued(true, _cancelReason); //Have to send a reason
						Status = QueueItemStatus.Cancelled;
						StatusDescription = LocalizationHelper.GetString("Cancelled");
						OnStatusChanged(this);
						return;
					}

					// An empty response list is reported as a failure to connect to the peer host.
					if (this._storer.Responses.Count < 1)
					{
						if (Status != QueueItemStatus.Cancelled)
						{
							this.Status = QueueItemStatus.Failed;
							this.StatusDescription = LocalizationHelper.GetString("CouldNotConnectTo0", this._dicomPeer.Host);
							this.OnStatusChanged(this);
						}
					}
					else
					{
						// The first response's status decides overall success, unless handleResponse
						// marked a later image as failed.
						status = this._storer.Responses[0].Rsp.GetFirst_Status();
						// When handleResponse set Failed, the first 0xA700 or 0xB000 code replaces
						// the first response's status. For responses 0x0000, 0xA700, 0x0000 the
						// loop stops at index 1 with 0xA700. If neither code is found, the last
						// response's status is kept.
						if (Status == QueueItemStatus.Failed)
						{
							for (int i = 0; i < this._storer.Responses.Count; i++)
							{
								status = this._storer.Responses[i].Rsp.GetFirst_Status();
								if (status == 0xA700 || status == 0xB000)
								{
									break;
								}
							}
						}
						// Success is judged on this one status; the count shown is the number of
						// responses received.
						if (status == 0x0000)
						{
							if (this._storer.Responses.Count == 1)
							{
								this.StatusDescription = LocalizationHelper.GetString("Sent0ImageSuccessfullyTo1", this._storer.Responses.Count, this._dicomPeer.Name);
							}
							else
							{
								this.StatusDescription = LocalizationHelper.GetString("Sent0ImagesSuccessfullyTo1", this._storer.Responses.Count, this._dicomPeer.Name);
							}
							this.OnStatusChanged(this);
						}
						else
						{
							// Any other code reports the object set as incomplete and ends the job
							// as Failed, without commitment or Completed.
							_importProcedureStep.SendDiscontinued(true, new DcmrContextGroup(@"DCM", 110523.ToString(), @"Object Set Incomplete")); //Have to send a reason
							if (Status != QueueItemStatus.Cancelled)
							{
								ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("C-STORE failed {0}.", status.ToString()));
								this.Status = QueueItemStatus.Failed;
								this.StatusDescription = LocalizationHelper.GetString("DicomError0", status.ToString("X"));
								this.OnStatusChanged(this);
							}
							return;
						}
					}

					// Commitment runs only after a successful store; any result other than
					// NEventReportCompleted discontinues the step and fails the job.
					if (_doStorageCommit)
					{
						ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Performing Storage Committ."));
						SCUStoreClassCommitPush.Result result = _storageCommit.Commit();
						if (result != SCUStoreClassCommitPush.Result.NEventReportCompleted)
						{
							ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("Storage commit failed {0}.", result.ToString()));
							_importProcedureStep.SendDiscontinued(true, new DcmrContextGroup(@"DCM", 110523.ToString(), @"Object Set Incomplete")); //Have to send a reason
							this.Status = QueueItemStatus.Failed;
							this.StatusDescription = "Storage Commit Failed";
							this.OnStatusChanged(this);
							return;
						}
					}

					ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Sending MPPS Complete."));
					_importProcedureStep.SendCompleted(true);

				}
				catch (Exception ex)
				{
					// A pending cancel ends the job as Cancelled; any other exception goes on to
					// the outer handlers.
					ExporterTracer.WriteFormatted(TraceLevel.Error, ex);
					_importProcedureStep.SendDiscontinued(true, _cancelReason); //Have to send a reason
					if (Status == QueueItemStatus.PendingCancel)
					{
						Status = QueueItemStatus.Cancelled;
						StatusDescription = LocalizationHelper.GetString("Cancelled");
						OnStatusChanged(this);
						return;
					}
					else
					{
						throw ex;
					}
				}

				// Reached only when the store succeeded and, if asked for, commitment completed.
				this.Status = QueueItemStatus.Complete;
				this.StatusDescription = LocalizationHelper.GetString("Complete");
				this.OnStatusChanged(this);
			}
			catch (FileNotFoundException e)
			{
				// Raised when an instance file is missing; the job fails naming that file.
				ExporterTracer.WriteFormatted(TraceLevel.Error, e);
				this.Status = QueueItemStatus.Failed;
				this.StatusDescription = LocalizationHelper.GetString("File0NotFound", e.FileName);
				this.OnStatusChanged(this);
			}
			catch (SocketException e)
			{
				// Connection errors fail the job with the storage host name, whichever peer raised
				// them.
				ExporterTracer.WriteFormatted(TraceLevel.Error, e);
				this.Status = QueueItemStatus.Failed;
				this.StatusDescription = LocalizationHelper.GetString("CouldNotConnectTo0", this._dicomPeer.Host);
				this.OnStatusChanged(this);
			}
			catch (Exception e)
			{
				// An exception that arrives after the job is already Cancelled leaves the status
				// and description unchanged.
				if (Status != QueueItemStatus.Cancelled)
				{
					ExporterTracer.WriteFormatted(TraceLevel.Verbose, e);
					this.Status = QueueItemStatus.Failed;
					this.StatusDescription = LocalizationHelper.GetString("Error0", e.Message);
					this.OnStatusChanged(this);
					if (_importProcedureStep != null)
					{
						// A step peer that refuses this report too leaves the job failed as
						// reported above, and the queue goes on.
						try { _importProcedureStep.SendDiscontinued(true, _cancelReason); } //Have to send a reason
						catch (Exception) { }
					}
				}
			}
		}

		/// <summary>
		/// While running, the job becomes PendingCancel only after the dialog returns OK. The
		/// storer and the commitment, when created, are then aborted, and export finishes as
		/// Cancelled at its next check. Idle, Failed and Queued jobs are cancelled at once.
		/// </summary>
		override public void Cancel()
		{
			switch (this.Status)
			{
				case QueueItemStatus.Running:
					if (this._cancelForm.ShowDialog() == DialogResult.OK)
					{
						_cancelReason = _cancelForm.CancelReason;
						this.Status = QueueItemStatus.PendingCancel;
						this.StatusDescription = LocalizationHelper.GetString("CancelPending");
						this.OnStatusChanged(this);

						if (_storer != null)
						{
							_storer.Abort();
						}
						if (_storageCommit != null)
						{
							_storageCommit.Abort();
						}
					}
					break;
				case QueueItemStatus.Idle:
				case QueueItemStatus.Failed:
				case QueueItemStatus.Queued:
					this.Status = QueueItemStatus.Cancelled;
					this.StatusDescription = LocalizationHelper.GetString("Cancelled");
					this.OnStatusChanged(this);
					break;
				// Finished, already cancelling or paused jobs ignore the request.
				case QueueItemStatus.Complete:
				case QueueItemStatus.Cancelled:
				case QueueItemStatus.PendingCancel:
				case QueueItemStatus.Paused:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Maps Status to an embedded icon; every waiting state and any unlisted status share the
		/// database icon.
		/// </summary>
		public override Bitmap GetStatusBitmap()
		{
			Bitmap returnBitmap;
			switch (this.Status)
			{
				case QueueItemStatus.Cancelled:
					returnBitmap = ResourceHelper.GetBitmap(typeof(IrwfExporter), "Reviewer.Resources.ThirtyTwo.cancel.png");
					break;
				case QueueItemStatus.Complete:
					returnBitmap = ResourceHelper.GetBitmap(typeof(IrwfExporter), "Reviewer.Resources.ThirtyTwo.configTabs_generalTab.png");
					break;
				case QueueItemStatus.Failed:
					returnBitmap = ResourceHelper.GetBitmap(typeof(IrwfExporter), "Reviewer.Resources.ThirtyTwo.clear.png");
					break;
				case QueueItemStatus.Running:
					returnBitmap = ResourceHelper.GetBitmap(typeof(IrwfExporter), "Reviewer.Resources.ThirtyTwo.dataTransfer.png");
					break;
				case QueueItemStatus.Idle:
				case QueueItemStatus.Paused:
				case QueueItemStatus.PendingCancel:
				case QueueItemStatus.Queued:
				default:
					returnBitmap = ResourceHelper.GetBitmap(typeof(IrwfExporter), "Reviewer.Resources.ThirtyTwo.database.png");
					break;
			}
			return returnBitmap;
		}
	}
}
