using System;
using System.Collections.Generic;
using System.Threading;

using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Sockets;

namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// C-STORE SCU. Store() opens one association with a presentation context per SOP class and
	/// transfer syntax of the queued messages, sends each message, and releases the association.
	/// </summary>
	public class SCUStore : SCUBase
	{
		private List<StoreResponse> m_Responses = new List<StoreResponse>();
		/// <summary>
		/// One entry per request sent so far, in sending order.
		/// </summary>
		public List<StoreResponse> Responses
		{
			get { return m_Responses; }
		}

		public delegate void ResponseCallBackDelegate(StoreRequest request, StoreResponse response);
		ResponseCallBackDelegate m_ResponseCallBack;
		public ResponseCallBackDelegate ResponseCallBack
		{
			get { return m_ResponseCallBack; }
			set { m_ResponseCallBack = value; }
		}

		StoreRequests m_StoreRequests = new StoreRequests();
		public StoreRequests Requests
		{
			get { return m_StoreRequests; }
		}

		private TimeSpan m_PauseBetweenImages = TimeSpan.Zero;
		public TimeSpan PauseBetweenImages
		{
			get { return m_PauseBetweenImages; }
			set { m_PauseBetweenImages = value; }
		}

		private ushort m_MessageId = 0;

		public SCUStore(string host, ushort port, TlsConfiguration tlsConfig, string callingAeTitle, string calledAeTitle) : base (host, port, tlsConfig, callingAeTitle, calledAeTitle)
		{
		}

		/// <summary>
		/// Sends every queued request and blocks until the last response; the request list is
		/// cleared afterwards, even when sending throws.
		/// </summary>
		public void Store()
		{
			try
			{
				Responses.Clear();
				m_StopFlag = false;

				List<ASInfo> abstractSyntaxes = new List<ASInfo>();
				foreach (StoreRequest request in Requests)
				{
					string sopClass = SOPClassOf(request.Message);
					foreach (string syntax in TransferSyntaxesOf(request.Message))
					{
						if (!abstractSyntaxes.Exists(a => a.AbstractSyntaxUID == sopClass && a.TransferSyntax == syntax))
						{
							abstractSyntaxes.Add(new ASInfo(sopClass, syntax));
						}
					}
				}
				Connect(abstractSyntaxes, null);

				foreach (StoreRequest request in Requests)
				{
					if (m_StopFlag)
					{
						break;
					}
					SendCStore(request);
					if (m_PauseBetweenImages > TimeSpan.Zero)
					{
						Thread.Sleep(m_PauseBetweenImages);
					}
				}
			}
			finally
			{
				Disconnect();
				Requests.Clear();
			}
		}

		/// <summary>
		/// The message's own transfer syntax first; an uncompressed message may also go in the other
		/// uncompressed syntaxes, a compressed one only in its own.
		/// </summary>
		private static List<string> TransferSyntaxesOf(Sequence msg)
		{
			List<string> transferSyntaxes = new List<string> { msg.TransferSyntax.UID };
			List<string> uncompressed = DicomStreamManager.RequiredTransferSyntaxes();
			if (uncompressed.Contains(msg.TransferSyntax.UID))
			{
				transferSyntaxes.AddRange(uncompressed.FindAll(ts => ts != msg.TransferSyntax.UID));
			}
			return transferSyntaxes;
		}

		private static string SOPClassOf(Sequence msg)
		{
			UI sopClass = msg.FindElement(DicomTag.SOPClassUID) as UI;
			if (sopClass == null || sopClass.Count < 1)
			{
				throw new ApplicationException("Store request without SOP Class UID");
			}
			return sopClass[0].Trim();
		}

		private void SendCStore(StoreRequest request)
		{
			StoreResponse response = new StoreResponse();
			Responses.Add(response);

			string sopClass = SOPClassOf(request.Message);
			if (PDUUser.SelectPresentationContext(sopClass, TransferSyntaxesOf(request.Message)) != true)
			{
				throw new ApplicationException("Required presentation context not negotiated");
			}

			CStoreRq Cmd = new CStoreRq();
			Cmd.Set_AffectedSOPClassUID(sopClass);
			UI sopInstance = request.Message.FindElement(DicomTag.SOPInstanceUID) as UI;
			Cmd.Set_AffectedSOPInstanceUID(sopInstance != null && sopInstance.Count > 0 ? sopInstance[0].Trim() : "");
			Cmd.Set_MessageID(++m_MessageId);
			Cmd.Set_Priority(Priorities.Medium);

			Sequence Msg = new Sequence();
			Cmd.Write(Msg);
			Msg.Add(request.Message);

			try
			{
				PDUUser.SendData(Msg);
				Sequence PData = PDUUser.ExpectPDataTFPdu(Commands.CStoreRSP);
				response.Rsp = new CStoreRsp();
				response.Rsp.Read(PData);
			}
			catch
			{
				response.StoreResponseState = StoreResponseState.NoCommunication;
				if (m_ResponseCallBack != null)
				{
					m_ResponseCallBack(request, response);
				}
				throw;
			}
			response.StoreResponseState = StoreResponse.StateOf(response.Rsp.GetFirst_Status(0xFFFF));
			if (m_ResponseCallBack != null)
			{
				m_ResponseCallBack(request, response);
			}
		}
	}
}
