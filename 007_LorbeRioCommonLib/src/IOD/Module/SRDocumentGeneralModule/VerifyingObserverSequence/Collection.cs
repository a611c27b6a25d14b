/*
 * Keeps an ordered list of Item objects for one nested sequence, plus a Mandatory flag that the
 * owning Item checks before writing. Read turns each nested Sequence of an SQ element into an
 * appended Item. Write hands each Item to an SQ that goes into the message under a fixed tag.
 * Validate, Copy and Dump walk the items in order, and the nested Enumerator lets foreach visit
 * them by index.
 */
using LorbeRio.Common.Lib.DataElement;
using DicomSequence = LorbeRio.Common.Lib.DataElement.Sequence;
using ApplicationException = System.ApplicationException;
using System;
using System.Text;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.VerifyingObserverSequence
{
	public class Collection
	{
				private System.Collections.ArrayList	m_Items = new System.Collections.ArrayList(); 
		/// <summary>
		/// Stays Unspecified unless a caller sets it; with that value, the owning Item writes this
		/// sequence only when it has items.
		/// </summary>
		private Mandatories		m_Mandatory = Mandatories.Unspecified;

		public Item this [int index] 
		{
			get 
			{
				// Valid indexes run from 0 to Count-1, so with two items, index 2 throws
				// ArgumentOutOfRangeException.
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = System.String.Format("Sequence VerifyingObserverSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object) index, msg);
				}
		
				return (Item) m_Items[index];
			}
			set 
			{
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = System.String.Format("Sequence VerifyingObserverSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object) index, msg);
				}
				
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Specifies whether this Sequence must or may contain items 
		/// </summary>
		/// <returns>The value of Mandatory</returns>	
		public Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}
		
		/// <summary>
		/// Appends a new empty Item and returns it, so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		
		/// <summary>
		/// Returns number of items in Sequence
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public string Dump(string margin) 
		{ 
			try
			{
				StringBuilder dump = new StringBuilder();
				dump.Append(margin + "VerifyingObserverSequence\r\n");
				int i = 0;
				foreach ( Item item in m_Items )
				{
					dump.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					// Item numbers start at 0, and each item's own text is indented four spaces
					// deeper than the margin.
					dump.Append(margin + "  " + item.Dump(margin+"    "));
				}
				return dump.ToString();
			}
			catch(Exception e)
			{
				if ( LogInfo.Subsystem.CheckLevel(LogLevel.Error)) 
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				} 
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int l = m_Items.Count;
			for ( int i = 0; i < l; i++ )
			{
				this[i].Validate();
			}
		}
		
		public void Read(SQ inputSq)
		{
			// Items are appended after any already present, so reading twice leaves both sets;
			// call Clear first to replace them.
			foreach ( DicomSequence seq in inputSq)
			{
				/* create Item */
				Item item = new Item ();
				/* build Item */
				item.Read(seq);
				/* add Item to collection */
				m_Items.Add (item);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach ( Item item in m_Items )
			{
				item.Write(outputSq);
			}
		}
		
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// The new SQ carries the tag 0x0040A073 and is added to outputMsg with the Replace
			// duplicate flag.
			SQ outputSq = new SQ(0x0040A073);
			Write(outputSq);
			outputMsg.Add(outputSq, DicomSequence.DupFlag.Replace);
		}
		
		public Collection CopyTo(Collection to)
		{
			// Copies are appended after any items that to already holds.
			foreach(Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy ()
		{
			return CopyTo(new Collection ());
		}

		public void Clear() 
		{
			m_Items.Clear();
		}
		

		public Enumerator GetEnumerator() 
		{
			return new Enumerator(this);
		}
	
		public class Enumerator 
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection) 
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext lands on index 0; reading Current before
				// MoveNext throws through the indexer's range check.
				nIndex = -1;
			}
			public bool MoveNext() 
			{
				nIndex++;
				return(nIndex < m_Collection.Count);
			}
			public Item Current 
			{
				get 
				{
					return(m_Collection[nIndex]);
				}
			}
		}
	}
}
