/*
 * Runs C-MOVE requests that ask the remote side to send matching instances to the AE title in
 * MoveAPTitle. Move checks that title and connects unless Open was called. It then sends each
 * QueryRequest as a move command plus identifier and reads replies until a non-pending status
 * arrives. Each request gets a MoveResponse whose counters follow the latest reply, and
 * ResponseCallBack, when set, is told on every reply whether it was the last. Requests is cleared
 * after every Move, even on failure, and the association is closed at that point unless Open holds
 * it.
 */
using System;

using LorbeRio.Logger;

using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.PDU;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.SCU 
{
	/// <summary>
	/// Summary description for SCUMove.
	/// </summary>
	public class SCUMove : SCUBaseSimple
	{
		private MoveResponses m_Responses = new MoveResponses();
		public MoveResponses Responses
		{
			get { return m_Responses; }
			set { m_Responses = value; }
		}

		public delegate void ResponseCallBackDelegate(QueryRequest request, MoveResponse response, bool complete);
		ResponseCallBackDelegate m_ResponseCallBack;
		public ResponseCallBackDelegate ResponseCallBack
		{
			get { return m_ResponseCallBack; }
			set { m_ResponseCallBack = value; }
		}

		QueryRequests m_QueryRequests = new QueryRequests();
		public QueryRequests Requests
		{
			get { return m_QueryRequests; }
			set { m_QueryRequests = value; }
		}

		string m_MoveAPTitle = "AE_Move";
		public string MoveAPTitle
		{
			get { return m_MoveAPTitle; }
			set { m_MoveAPTitle = value; }
		}

		/// <summary>
		/// Set by Open and cleared by Close; while true, Move leaves the association open.
		/// </summary>
		private bool m_OpenFlag = false;



		public SCUMove(string host, ushort port, TlsConfiguration tlsConfig, string callingAeTitle, string calledAeTitle, string moveAeTitle) : base (host, port, tlsConfig, callingAeTitle, calledAeTitle)
		{
			SOPClass = "1.2.840.10008.5.1.4.1.2.1.2";   // patient root level SOP class by default
			m_MoveAPTitle = moveAeTitle;
		}
		public void Open()
		{
			Connect();
			m_OpenFlag = true;
		}

		public void Close()
		{
			m_OpenFlag = false;
			Disconnect();
		}

		public void Move()
		{
			try
			{
				// An empty title is rejected before any connection is made; a null title throws
				// here instead.
				if (m_MoveAPTitle.Length <= 0)
				{
					throw new ApplicationException("Invalid MoveAPTitle");
				}
				if (m_OpenFlag == false)
				{
					Connect();
				}
				// Responses is cleared only after Connect succeeds, so a failed connection leaves
				// the previous results in place.
				Responses.Clear();
				foreach(QueryRequest request in Requests)
				{
					SendCMove(request);
				}
			}
			finally
			{
				if (m_OpenFlag == false)
				{
					Disconnect();
				}
				Requests.Clear();
			}
		}
		private void SendCMove(QueryRequest request)
		{
			Sequence RawData = request.Msg;

			MoveResponse response = Responses.AddNew();

			CMoveRq Cmd = new CMoveRq();
			Cmd.Set_AffectedSOPClassUID(SOPClass); 
			Cmd.Set_MessageID(1);
			Cmd.Set_Priority(Priorities.Medium);
			Cmd.Set_MoveDestination(m_MoveAPTitle);

			Sequence Msg = new Sequence();
			Cmd.Write(Msg);

			// add raw data
			Msg.Add(RawData);

			SelectPresentationContext();
			PDUUser.SendData(Msg);

			while (m_StopFlag == false)
			{
				// look for incoming response
				Sequence PData = PDUUser.ExpectPDataTFPdu((ushort)0x8021);

				response.Rsp = new CMoveRsp();
				response.Rsp.Read(PData);
				response.Message = PData;
				if (response.Rsp.Status.Count < 1)
				{
					throw new ApplicationException("Invalid Response status from destination SCP");
				}
				switch(response.Rsp.Status[0])
				{
					case CMoveRsp.StatusPending:
						// Pending replies update the counters so the callback can report progress,
						// and the loop then waits for the next reply.
						response.CompletedCount = response.Rsp.GetFirst_NumberOfCompletedSubOperations(0);
						response.FailedCount = response.Rsp.GetFirst_NumberOfFailedSubOperations(0);
						response.WarningCount = response.Rsp.GetFirst_NumberOfWarningSubOperations(0);
						if (m_ResponseCallBack != null)
						{
							m_ResponseCallBack(request, response, false);
						}
						break;
					case CMoveRsp.StatusSubOperationsCompleteNoFailures:
					case CMoveRsp.StatusSubOperationsCompleteOneOrMoreFailures:
					// The two completion statuses and every other status all end the request the
					// same way, with complete set to true.
					default:
						response.CompletedCount = response.Rsp.GetFirst_NumberOfCompletedSubOperations(0);
						response.FailedCount = response.Rsp.GetFirst_NumberOfFailedSubOperations(0);
						response.WarningCount = response.Rsp.GetFirst_NumberOfWarningSubOperations(0);
						if (m_ResponseCallBack != null)
						{
							m_ResponseCallBack(request, response, true);
						}
						return;
				}
			}
		}
	}
}
