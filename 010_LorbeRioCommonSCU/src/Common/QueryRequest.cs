/*
 * Wraps one query identifier sequence. Elements added through it go into that sequence with the
 * Replace duplicate flag, and the image-level builders in QueryRequests rely on that flag.
 */
using System;

  using LorbeRio.Common.Lib.DataElement;



namespace LorbeRio.Common.SCU.Common
{
	/// <summary>
	/// Summary description for QueryRequest.
	/// </summary>
	public class QueryRequest
	{
		Sequence m_Msg;
		public Sequence Msg
		{
			get { return m_Msg; }
			set { m_Msg = value; }
		}
		public QueryRequest(Sequence msg)
		{
			m_Msg = msg;
		}
		public void Add(DataElementBase element)
		{
			m_Msg.Add(element, Sequence.DupFlag.Replace);
		}
	}
}
