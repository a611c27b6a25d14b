/*
 * Result of one C-FIND request: Rsp and Message end up holding the last reply received, while
 * IntermediateResponses keeps every pending reply in order. All three start as empty objects, so
 * they are not null unless a caller sets them so.
 */
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// Summary description for FindResponse.
	/// </summary>
	public class FindResponse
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

		FindIntermediateResponses m_IntermediateResponses = new FindIntermediateResponses();
		public FindIntermediateResponses IntermediateResponses
		{
			get { return m_IntermediateResponses; }
			set { m_IntermediateResponses = value; }
		}
	}
}
