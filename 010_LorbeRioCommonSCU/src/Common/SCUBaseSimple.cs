/*
 * Adds single-SOP-class association handling on top of SCUBase: it keeps one SOP class and a list
 * of transfer syntaxes, starting from the library's required set. Connect offers one presentation
 * context per transfer syntax for that SOP class. After connecting, SelectPresentationContext must
 * pick a negotiated context before any data is sent, and it throws if none was accepted.
 */
using System;
using System.Collections.Generic;

using LorbeRio.Common.Lib.PDU;
using LorbeRio.Common.Lib.Sockets;


namespace LorbeRio.Common.SCU.Common
{
	/// <summary>
	/// Summary description for SCUBaseSimple.
	/// </summary>
	public abstract class SCUBaseSimple : SCUBase
	{
    protected string m_SOPClass;
		private List<string> m_TransferSyntaxes;
		public string SOPClass
		{
			get { return m_SOPClass; }
			set { m_SOPClass = value; }
		}

		public SCUBaseSimple(string host, ushort port, TlsConfiguration tlsConfig, string callingAeTitle, string calledAeTitle) : base (host, port, tlsConfig, callingAeTitle, calledAeTitle)
		{
			// build setup of supported transfer syntaxes
			m_TransferSyntaxes = LorbeRio.Common.Lib.DicomStreams.DicomStreamManager.RequiredTransferSyntaxes();
		}
		/// <summary>
		/// Replaces the default list rather than extending it; the new list applies to the next
		/// Connect and to later context selection.
		/// </summary>
		public void SetTransferSyntaxes(string[] transferSyntaxes)
		{
			m_TransferSyntaxes = new List<string>();
			foreach(string transferSyntax in transferSyntaxes)
			{
				m_TransferSyntaxes.Add(transferSyntax);
			}
		}

		public void Connect()
		{
			// layout requested presentation syntaxes in association
			List<ASInfo> transferSyntaxes = new List<ASInfo>();
			foreach(string transferSyntax in m_TransferSyntaxes)
			{
				ASInfo asInfo = new ASInfo(m_SOPClass, transferSyntax);
				transferSyntaxes.Add(asInfo);
			}
			// connect
			Connect(transferSyntaxes, null);
		}
		public void Connect(string sopClass)
		{
			SOPClass = sopClass;
			Connect();
		}
		protected void SelectPresentationContext()
		{
			if (PDUUser.SelectPresentationContext(m_SOPClass, m_TransferSyntaxes) != true)
			{
				throw new ApplicationException("Required presentation context not negotiated");
			}
		}
	}
}
