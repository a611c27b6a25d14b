/*
 * Ordered list of MoveResponse objects, one per C-MOVE request. SCUMove clears it once connected
 * and adds an entry through AddNew before each request is sent.
 */
using System;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// Summary description for MoveResponses.
	/// </summary>
	public class MoveResponses
	{
		ArrayList m_Responses = new ArrayList();

		public int Count
		{
			get { return m_Responses.Count; }
		}
		public MoveResponse this[int index]
		{
			get { return (MoveResponse)m_Responses[index]; }
		}
		public void Clear()
		{
			m_Responses.Clear();
		}
		public MoveResponse AddNew()
		{
			MoveResponse Response = new MoveResponse();
			m_Responses.Add(Response);
			return Response;
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}		
		
		/// <summary>
		/// Foreach enumerator by pattern; its index starts at -1 and is checked against the current
		/// Count on each MoveNext.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			MoveResponses m_Collection;
			public Enumerator(MoveResponses collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return(nIndex < m_Collection.Count);
			}

			public MoveResponse Current
			{
				get
				{
					return(m_Collection[nIndex]);
				}
			}	
		}
	}
}
