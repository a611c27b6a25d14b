/*
 * Ordered list of the pending replies collected for one C-FIND request. AddNew creates an empty
 * entry, appends it and returns it for the caller to fill.
 */
using System;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// Summary description for FindIntermediateResponses.
	/// </summary>
	public class FindIntermediateResponses
	{
		ArrayList m_IntermediateResponses = new ArrayList();

		public int Count
		{
			get { return m_IntermediateResponses.Count; }
		}
		public FindIntermediateResponse this[int index]
		{
			get { return (FindIntermediateResponse)m_IntermediateResponses[index]; }
		}
		public void Clear()
		{
			m_IntermediateResponses.Clear();
		}
    public FindIntermediateResponse AddNew()
    {
      FindIntermediateResponse Response = new FindIntermediateResponse();
			m_IntermediateResponses.Add(Response);
			return Response;
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}		
		
		/// <summary>
		/// Enumerator for foreach by pattern. Its index starts at -1, it reads Count on every
		/// MoveNext, and it does not detect changes made to the list while iterating.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			FindIntermediateResponses m_Collection;
			public Enumerator(FindIntermediateResponses collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return(nIndex < m_Collection.Count);
			}

			public FindIntermediateResponse Current
			{
				get
				{
					return(m_Collection[nIndex]);
				}
			}	
		}
	}
}
