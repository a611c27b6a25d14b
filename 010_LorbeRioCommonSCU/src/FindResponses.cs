/*
 * Ordered list of FindResponse objects, one per request sent. SCUFind clears it at the start of
 * each Query and appends an entry through AddNew before sending each request.
 */
using System;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// Summary description for FindResponses.
	/// </summary>
	public class FindResponses
	{
		ArrayList m_Responses = new ArrayList();

		public int Count
		{
			get { return m_Responses.Count; }
		}
		public FindResponse this[int index]
		{
			get { return (FindResponse)m_Responses[index]; }
		}
		public void Clear()
		{
			m_Responses.Clear();
		}
		public FindResponse AddNew()
		{
			FindResponse Response = new FindResponse();
			m_Responses.Add(Response);
			return Response;
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Foreach enumerator that starts before the first item; Current reads the live list by
		/// index.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			FindResponses m_Collection;
			public Enumerator(FindResponses collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return(nIndex < m_Collection.Count);
			}

			public FindResponse Current
			{
				get
				{
					return(m_Collection[nIndex]);
				}
			}	
		}
	}
}
