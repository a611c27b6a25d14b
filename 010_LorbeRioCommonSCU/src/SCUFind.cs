/*
 * Runs C-FIND queries. Each QueryRequest in Requests is sent as a find command followed by its
 * identifier, and replies are read until a non-pending status arrives. Query connects and
 * disconnects around the batch unless Open was called first, in which case the association stays
 * up until Close. Results go into Responses, one FindResponse per request, and each reply also
 * goes to ResponseCallBack when one is set; Requests is cleared after every Query, even when it
 * throws.
 */
using System;

using LorbeRio.Logger;

using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.PDU;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.SCU 
{
	/// <summary>
	/// Summary description for SCUFind.
	/// </summary>
	public class SCUFind : SCUBaseSimple
	{
		private FindResponses m_Responses = new FindResponses();
		public FindResponses Responses
		{
			get { return m_Responses; }
			set { m_Responses = value; }
		}

		public delegate void ResponseCallBackDelegate(QueryRequest request, FindResponse response, FindIntermediateResponse intermediateResponse);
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

		/// <summary>
		/// True between Open and Close; it tells Query to reuse the existing association instead of
		/// connecting and disconnecting itself.
		/// </summary>
		private bool m_OpenFlag = false;



		public SCUFind(string host, ushort port, TlsConfiguration tlsConfig, string callingAeTitle, string calledAeTitle, string findSopClass) : base (host, port, tlsConfig, callingAeTitle, calledAeTitle)
		{
			SOPClass = findSopClass;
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

		public void Query()
		{
			try
			{
				Responses.Clear();

				if (m_OpenFlag == false)
				{
					Connect();
				}
				foreach(QueryRequest request in Requests)
				{
					SendCFind(request);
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
		private void SendCFind(QueryRequest request)
		{
			Sequence RawData = request.Msg;

			// The entry is added before sending, so a failed exchange still leaves a partly filled
			// response in the list.
			FindResponse response = Responses.AddNew();

			CFindRq Cmd = new CFindRq();
			Cmd.Set_AffectedSOPClassUID(SOPClass); 
			Cmd.Set_MessageID(1);
			Cmd.Set_Priority(Priorities.Medium);

			Sequence Msg = new Sequence();
			Cmd.Write(Msg);

			// add raw data
			Msg.Add(RawData);

			SelectPresentationContext();
			PDUUser.SendData(Msg);

			while (m_StopFlag == false)
			{
				// look for incoming response
				Sequence PData = PDUUser.ExpectPDataTFPdu((ushort)0x8020);

				// A new CFindRsp is created for each reply, so each intermediate entry keeps the
				// object from its own reply while response.Rsp moves on to the latest.
				response.Rsp = new CFindRsp();
				response.Rsp.Read(PData);
				response.Message = PData;
				if (response.Rsp.Status.Count < 1)
				{
					throw new ApplicationException("Invalid Response status from destination SCP");
				}
				FindIntermediateResponse intermediateResponse = null;

				switch(response.Rsp.Status[0])
				{
					case CFindRsp.StatusPending:
					case CFindRsp.StatusPendingWarning:
						intermediateResponse = response.IntermediateResponses.AddNew();
						intermediateResponse.Message = PData;
						intermediateResponse.Rsp = response.Rsp;
						if (m_ResponseCallBack != null)
						{
							m_ResponseCallBack(request, response, intermediateResponse);
						}
						break;
					default:
						// Any status other than the two pending ones ends this request; the
						// callback gets a null intermediate response to mark the final reply.
						if (m_ResponseCallBack != null)
						{
							m_ResponseCallBack(request, response, intermediateResponse);
						}
						return;
				}
			}
		}
	}
}
