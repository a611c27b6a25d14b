namespace Reviewer.Common.IHE
{
	using System;
	using System.IO;
	using System.Threading;
	using System.Diagnostics;
	using LorbeRio.Common.Media;
	using Reviewer.Common.Diagnostics;
	using LorbeRio.Common.Lib.Misc;
	using LorbeRio.Common.Lib.Exceptions;
	using LorbeRio.Common.Lib.Sockets;
	using LorbeRio.Common.Lib.DIMSE;
	using LorbeRio.Common.Lib.PDU;
	using Reviewer.Common.Utility;
	using LorbeRio.Common.Lib.IOD.Module;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.DicomStreams;
	using LorbeRio.Common.SCU.NAction;


	/// <summary>   Reviewer SCU StoreClass Commit. </summary>
	public class SCUStoreClassCommitPush : IHEMessageBase
	{
		private SCUNAction						m_SCUAction;
		private Thread							m_ReviewerServiceEventThread;
		private bool							m_ReviewerServiceEventThreadQuitFlag;
		private string							m_TransactionUID;
		/// <summary>
		/// Named system-wide event, so a separate process can signal it when it drops a report
		/// file; manual reset means it stays set until the waiting thread resets it.
		/// </summary>
		private EventWaitHandle					m_StorageEvent			= new EventWaitHandle(false, EventResetMode.ManualReset, "Reviewer.SCPStorageCommit.StorageCommitEvent");


		/// <summary>   Gets the request. </summary>
		/// <value> (optional) the request. </value>
		public CStorageCommitmentRequest StorageCommitmentRequest
		{
			get { return m_StorageCommitmentRequest; }
		}
		private CStorageCommitmentRequest m_StorageCommitmentRequest	= new CStorageCommitmentRequest();

		/// <summary>   Gets the response. </summary>
		/// <value> (optional) the response. </value>
		public CStorageCommitmentResult StorageCommitmentResult
		{
			get { return m_StorageCommitmentResult; }
		}

		/// <summary>   Gets the response. </summary>
		/// <value> (optional) the response. </value>
		public Sequence Response
		{
			get { return m_Response; }
		}

		/// <summary>   (Immutable) the storage commitment push model SOP class UID. </summary>
		private const string StorageCommitmentPushModelUID = "1.2.840.10008.1.20.1";

		/// <summary>   (Immutable) the well-known storage commitment push model SOP instance UID. </summary>
		private const string StorageCommitmentPushModelInstanceUID = "1.2.840.10008.1.20.1.1";

		/// <summary>   (Immutable) the action code store commit. </summary>
		private const UInt16 ActionCode_StoreCommit = (1);

		/// <summary>   (Immutable) the event code store commit successfull. </summary>
		private const UInt16 EventCode_StoreCommitSuccessfull	= (1);
		/// <summary>   (Immutable) the event code store commit errors. </summary>
		private const UInt16 EventCode_StoreCommitErrors		= (2);

		/// <summary>   A storage commitment result cs. </summary>
		private CStorageCommitmentResult m_StorageCommitmentResult = new CStorageCommitmentResult();
		/// <summary>   The response. </summary>
		private Sequence m_Response = null;



		/// <summary>   Constructor. </summary>
		/// <param name="host">				  	The host. </param>
		/// <param name="port">				  	The port. </param>
		/// <param name="callingAeTitle">	  	The calling ae title. </param>
		/// <param name="calledAeTitle">   	  	The called ae title. </param>
		public SCUStoreClassCommitPush(string host, UInt16 port, string callingAeTitle, string calledAeTitle) 
			: base(host, port, callingAeTitle, calledAeTitle)
		{
			// A fresh TLS configuration object is passed for every instance; the association is
			// only opened later in Commit.
			m_SCUAction = new SCUNAction(host, port, new TlsConfiguration(), callingAeTitle, calledAeTitle);
		}


		/// <summary>   Releases the unmanaged resources used by the
		/// 			Reviewer.Common.IHE.SCUStoreClassCommitPush and optionally releases the managed
		/// 			resources. </summary>
		/// <param name="disposing">	true to release both managed and unmanaged resources; false to
		/// 							release only unmanaged resources. </param>
		protected override void Dispose(bool disposing) 
		{
			// Abort runs first so the file-watching thread is stopped and the connection closed
			// before the base and the action object are released.
			Abort();
			base.Dispose (disposing);
			m_SCUAction.Dispose();
		}


		/// <summary>   Receive nEvent report from service. </summary>
		private void ReceiveNReportFromService()
		{
			// Polls every 10 seconds even without a signal, so report files dropped without
			// setting the event are still picked up.
			while (true)
			{
				ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Checking for files in ReceiveNReportFromService");

				m_StorageEvent.WaitOne(new TimeSpan(0, 0, 10), true);
				// Reset right after the wait so a signal that arrives during the scan below
				// triggers another pass instead of being lost.
				m_StorageEvent.Reset();

				// Set by the connection path once it has a report, or by Abort; either way this
				// thread stops before touching any files.
				if (m_ReviewerServiceEventThreadQuitFlag)
				{
					return;
				}

				if (m_AbortFlag)
				{
					return;
				}

				// Look for any event reporting files
				string[] eventReportFiles = Directory.GetFiles(AppInfo.GetStoreCommitDir());

				foreach (string filename in eventReportFiles)
				{
					try
					{
						// Make sure it is ready for reading
						bool ready = true;
						int count = 0;

						// Retries opening with exclusive access until the writer has let go of the
						// file: up to 100 retries at 250 ms, about 25 seconds, before the
						// IOException is rethrown.
						while (ready)
						{
							FileStream testStream = null;
							try
							{
								testStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None);
								ready = false;
							}
							catch (IOException ioEx)
							{
								if (++count > 100)
								{
									throw ioEx;
								}

								ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Trying again");
								ready = true;
								System.Threading.Thread.Sleep(250);
							}
							finally
							{
								if (testStream != null)
								{
									testStream.Close();
								}
							}
						}

						// Open
						Sequence item = null;

						// Open to open for READ but allow other processes to read as well - Without readonly sharing we get
						// an exception sharing violation thrown
						using (FileStream fileStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
						{
							// The FileStream above is held open with read sharing while the file
							// is read again by path.
							item = new DicomFile() { FileType = default(DicomFile.FileTypes) }.ReadDicomFile(filename, DicomReadMode.Normal);
						}

						// Process
						NEventReportRq rq = new NEventReportRq();
						rq.Read(item);
						CStorageCommitmentResult fileResult = new CStorageCommitmentResult();
						fileResult.Read(item);

						// Check transaction uid
						if (fileResult.GetFirst_TransactionUID(String.Empty) == m_TransactionUID)
						{
							lock (this)
							{
								// Save response
								m_Response = item;
								m_StorageCommitmentResult = fileResult;

								try
								{
									// Closing the connection makes the pending receive in
									// ReceiveNReportLocal return, so Commit can continue; errors
									// from the close are ignored.
									m_SCUAction.Close();
								}
								catch (Exception)
								{
								}
							}
							return;
						}
					}

					// Exception
					catch (Exception ex)
					{
						ApplicationTracer.WriteFormatted(TraceLevel.Warning, ex);

						// Delete if it is old
						FileInfo fi = new FileInfo(filename);
						// Files that keep failing are deleted only once they are more than 10
						// minutes old, so a file still being written is not removed.
						if (fi.CreationTime < DateTime.Now - new TimeSpan(0, 10, 0))
						{
							try
							{
								File.Delete(filename);
							}
							catch
							{}
						}
					}
				}
			}
		}


		/// <summary>   Receive nEvent report local. </summary>
		private void ReceiveNReportLocal()
		{
			// Expect commit result
			Sequence seq = m_SCUAction.PDUUser.ExpectPDataTFPdu(0x0100);

			// A null sequence means nothing was received, for example because the file thread
			// closed the connection.
			if (seq == null)
			{
				// An error occurred
				return;
			}

			lock (this)
			{
				// Stops the file thread and wakes it at once instead of waiting out its 10 second
				// poll.
				m_ReviewerServiceEventThreadQuitFlag = true;
				m_StorageEvent.Set();

				// Save response
				m_Response = seq;

				// Check response
				NEventReportRq rq = new NEventReportRq();
				rq.Read(m_Response);
				m_StorageCommitmentResult.Read(m_Response);

				// Return commit
				Sequence rspItem = new Sequence();
				NEventReportRsp rsp = new NEventReportRsp();
				try
				{
					rsp.Set_AffectedSOPClassUID(StorageCommitmentPushModelUID);
					rsp.Set_AffectedSOPInstanceUID(StorageCommitmentPushModelInstanceUID);
					// Set before validation, so the error reply also carries the message id it
					// answers.
					rsp.Set_MessageIDBeingRespondedTo(rq.GetFirst_MessageID());

					UInt16 eventTypeId = rq.GetFirst_EventTypeID();
					// Only event types 1 (success) and 2 (with failures) are accepted as
					// commitment reports.
					if (eventTypeId != EventCode_StoreCommitSuccessfull && eventTypeId != EventCode_StoreCommitErrors)
					{
						throw DicomException.FailInvalidAttributeValue(DicomTag.EventTypeID, "Invalid EventTypeId");
					}

					if (rq.GetFirst_AffectedSOPClassUID(String.Empty) != StorageCommitmentPushModelUID)
					{
						throw DicomException.FailInvalidAttributeValue(DicomTag.SOPClassUID, "Invalid SOPClassUID");
					}

					if (rq.GetFirst_AffectedSOPInstanceUID(String.Empty) != StorageCommitmentPushModelInstanceUID)
					{
						throw DicomException.FailInvalidAttributeValue(DicomTag.SOPInstanceUID, "Invalid SOPInstanceUID");
					}

					// The transaction UID must match the one that Commit created for this request.
					if (m_StorageCommitmentResult.GetFirst_TransactionUID(String.Empty) != m_TransactionUID)
					{
						throw DicomException.FailInvalidAttributeValue(DicomTag.TransactionUID, "Invalid TransactionUID");
					}

					rsp.Set_Status(0x0000);
					rsp.Write(rspItem);

				}
				catch (DicomException ex)
				{
					// On a validation error the exception's response fields are merged into the
					// reply and written again, so the reply carries the error status.
					rsp.Write(rspItem);
					ex.Response.CopyTo(rspItem);
					rsp.Write(rspItem);
				}

				// Send response
				m_SCUAction.PDUUser.SendData(rspItem);
			}
		}


		/// <summary>   Receive an nEvent Report. </summary>
		private void ReceiveNReport()
		{
			// Cleared so that a response left over from an earlier commit is not mistaken for this
			// one.
			m_Response = null;

			// Establish report receiver service
			m_ReviewerServiceEventThread = new Thread(new ThreadStart(ReceiveNReportFromService));
			m_ReviewerServiceEventThread.Name = "ReviewerServiceEventThread";
			m_ReviewerServiceEventThreadQuitFlag = false;
			// Started before the blocking receive so a report delivered through the local service
			// can end the wait.
			m_ReviewerServiceEventThread.Start();

			// Receive report from storage server
			ReceiveNReportLocal();

			// Wait on thread
			m_ReviewerServiceEventThread.Join(new TimeSpan(0, 15, 0));

			lock (this)
			{
				if (m_Response == null)
				{
					m_ReviewerServiceEventThreadQuitFlag = true;
					m_StorageEvent.Set();
					throw new ApplicationException("No storage commitment report received");
				}
			}
		}


		/// <summary>   Appends the.  </summary>
		/// <param name="sopClassUID">		 	The sop class UID. </param>
		/// <param name="sopInstanceUID">  	The sop instance UID. </param>
		public void AddSopInstance(string sopClassUID, string sopInstanceUID)
		{
			LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Item item = m_StorageCommitmentRequest.ReferencedSOPSequence.Append();
			item.Set_ReferencedSOPClassUID(sopClassUID);
			item.Set_ReferencedSOPInstanceUID(sopInstanceUID);
		}


		/// <summary>   Appends the.  </summary>
		/// <param name="seq">	The sequence. </param>
		public void AddSopInstance(Sequence seq)
		{
			UI classUID = (UI)seq.FindElement(DicomTag.SOPClassUID);
			UI instanceUID = (UI)seq.FindElement(DicomTag.SOPInstanceUID);
			// Only the first value of each element is used; the cast throws if the element is not
			// a UI.
			AddSopInstance(classUID[0], instanceUID[0]);
		}


		/// <summary>   Commits this object. </summary>
		public Result Commit()
		{
			// Initialize
			GetMessageId();
			// Each commit gets a new transaction UID, which the incoming report must echo back.
			m_TransactionUID = Unique.CreateUniqueUID();
			m_StorageCommitmentRequest.Set_TransactionUID(m_TransactionUID);

			// Checked before connecting, so an empty request never opens an association.
			if (m_StorageCommitmentRequest.ReferencedSOPSequence.Count == 0)
			{
				throw new ApplicationException("No SOP Instances to commit");
			}

			// Connect
			m_SCUAction.Connect(StorageCommitmentPushModelUID);

			try
			{
				// The result moves up in steps, so the value returned shows how far the exchange
				// got.
				Result result = Result.NActionFailed;

				// Request action
				try
				{
					UInt16 status = m_SCUAction.SendNAction(ActionCode_StoreCommit, StorageCommitmentPushModelInstanceUID, m_StorageCommitmentRequest);
					if (status != 0x0000)
					{
						throw new ApplicationException(String.Format("SCUStoreClassCommitPush.Commit. NAction returned error code {0}", status));
					}
				}
				catch (Exception ex)
				{
					ApplicationTracer.WriteFormatted(TraceLevel.Warning, ex);
					return result;
				}

				// Receive report
				result = Result.NActionCompleted;
				try
				{
					ReceiveNReport();
				}
				catch (Exception ex)
				{
					ApplicationTracer.WriteFormatted(TraceLevel.Warning, ex);
					return result;
				}

				result = Result.NEventReportCompleted;

				return result;
			}

			finally
			{
				// Always closes the association, including after the early failure returns.
				m_SCUAction.Close();
			}
		}


		/// <summary>   Abortes this object. </summary>
		public override void Abort()
		{
			base.Abort ();

			if (m_SCUAction != null)
			{
				m_SCUAction.Close();
			}

			if (m_ReviewerServiceEventThread != null)
			{
				m_ReviewerServiceEventThreadQuitFlag = true;
				m_StorageEvent.Set();
				// Waits up to 30 seconds; the file thread can also stall for about 25 seconds
				// retrying one file.
				m_ReviewerServiceEventThread.Join(new TimeSpan(0, 0, 30));
			}
		}


		/// <summary>   Values that represent Commit results. </summary>
		public enum Result
		{
			/// <summary>   An enum constant representing the store commit failed option. </summary>
			NActionFailed = 0,
			/// <summary>   An enum constant representing the store commit completed option. </summary>
			NActionCompleted,
			/// <summary>   An enum constant representing the store report completed option. </summary>
			NEventReportCompleted
		}
	}
}
