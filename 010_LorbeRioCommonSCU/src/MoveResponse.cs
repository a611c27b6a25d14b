/*
 * Result of one C-MOVE request. Rsp and Message hold the latest reply, and SCUMove copies the
 * three counters from every reply, so after the final reply they show its sub-operation totals.
 * The counters stay 0 until the first reply arrives.
 */
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// Summary description for MoveResponse.
	/// </summary>
	public class MoveResponse
	{
		LorbeRio.Common.Lib.DIMSE.CMoveRsp m_Rsp = new LorbeRio.Common.Lib.DIMSE.CMoveRsp();
		public LorbeRio.Common.Lib.DIMSE.CMoveRsp Rsp
		{
			get { return m_Rsp; }
			set { m_Rsp = value; }
		}

		LorbeRio.Common.Lib.DataElement.Sequence m_Message = new LorbeRio.Common.Lib.DataElement.Sequence();
		public LorbeRio.Common.Lib.DataElement.Sequence Message
		{
			get { return m_Message; }
			set { m_Message = value; }
		}

		private uint m_CompletedCount = 0;
		public uint CompletedCount
		{
			get { return m_CompletedCount; }
			set { m_CompletedCount = value; }
		}
	
		private uint m_FailedCount = 0;
		public uint FailedCount
		{
			get { return m_FailedCount; }
			set { m_FailedCount = value; }
		}

		private uint m_WarningCount = 0;
		public uint WarningCount
		{
			get { return m_WarningCount; }
			set { m_WarningCount = value; }
		}
	}
}
