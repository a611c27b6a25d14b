/*
 * Holds one pending C-FIND reply: the parsed command and the received data sequence, which SCUFind
 * fills for each pending reply before passing it to the callback.
 */
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// Summary description for FindIntermediateResponse.
	/// </summary>
	public class FindIntermediateResponse
	{
		LorbeRio.Common.Lib.DIMSE.CFindRsp m_Rsp = new LorbeRio.Common.Lib.DIMSE.CFindRsp();
		public LorbeRio.Common.Lib.DIMSE.CFindRsp Rsp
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
	}
}
