/*
 * Holds the items of a ConceptCodeSequence in an untyped list and moves them to and from the SQ
 * data element that carries them. Read turns each nested Sequence of an incoming SQ into an Item.
 * Write goes the other way: it puts every item into a new SQ tagged ConceptCodeSequence and adds
 * that SQ to an output message. Validate, Dump and Copy walk the same list and hand each step to
 * the matching method of Item. GetEnumerator lets callers loop over the items with foreach.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using DataElement = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
	//#############################################################
	public class Collection
	{
		//=================================================
		public Item this [int index] 
		{
			get
			{
				// The getter and the setter both check the index against the current count, so the
				// indexer can only replace an item and never grow the list. With two items, index
				// 2 throws ArgumentOutOfRangeException, so new items must go through Append.
				if (index < 0 || index >= m_Items.Count)
				{
					String err = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, err);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					String err = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, err);
				}
				m_Items[index] = value;
			}
		}

		//=================================================
		public DataElement.Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}

		//=================================================
		// Add an sequence item to tail of list and return just-added item.
		public Item Append()
		{
			Item to = new Item();
			return Append(to);
		}

		//=================================================
		// Append a given item and return it.
		public Item Append(Item value)
		{
			// The same instance that is stored is also returned, so changes made through the
			// return value show up in the collection.
			m_Items.Add(value);
			return value;
		}

		//=================================================
		public int Count
		{
			get {return m_Items.Count;}
		}

		//=================================================
		public String Dump(String margin)
		{
			try
			{
				StringBuilder str = new StringBuilder();
				str.Append(margin + "ConceptCodeSequence\r\n");
				int index = 0;
				foreach (Item item in m_Items)
				{
					// Items are numbered from 0. Each header gets two extra spaces of indent and
					// each item's own dump gets four, which nests the output under the sequence
					// name.
					str.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					str.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return str.ToString();
			}
			catch (Exception ex)
			{
				// Any exception raised while building the text is logged when the error level is
				// enabled and replaced by a marker string, instead of being thrown to the caller.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}

		//=================================================
		// Throws exception if invalid
		public void Validate()
		{
			int count = m_Items.Count;
			for (int i = 0; i < count; i++)
			{
				// Checking stops at the first item whose Validate throws, so items after it are
				// not checked.
				Item item = (Item) this[i];
				item.Validate();
			}
		}
		
		//=================================================
		public void Read(SQ inputSq) 
		{
			// Each nested Sequence is appended after any items already held, because Read does not
			// clear the list first; reading twice doubles the entries.
			foreach (Sequence msg in inputSq)
			{
				Item item = new Item();
				item.Read(msg);
				m_Items.Add(item);
			}
		}

		//=================================================
		public void Write(SQ outputSq)
		{
			// write each item
			foreach (Item i in m_Items)
			{
				i.Write(outputSq);
			}
		}

		//=================================================
		// Add SQ to output segment
		public void Write(Sequence outputMsg) 
		{
			SQ outputSq = new SQ(DicomTag.ConceptCodeSequence);
			Write(outputSq);				// will not write anything if collection is empty
			// The SQ is added even when the collection is empty, so an empty ConceptCodeSequence
			// element still appears in the message.
			outputMsg.Add(outputSq, Sequence.DupFlag.Error);
		}

		//=================================================
		// Copy content of this collection to given collection
		public Collection CopyTo(Collection to)
		{
			foreach (Item i in m_Items)
			{
				// Copies are appended after the target's existing items, and the target is
				// returned so calls can be chained.
				to.m_Items.Add(i.Copy());
			}
			return to;
		}
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		//=================================================
		// Clear all sequences
		public void Clear()
		{
			m_Items.Clear();
		}

		// Declare the collection enumerator class:
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext land on index 0. Current goes through
				// the checked indexer, so reading it before MoveNext, or after MoveNext has
				// returned false, throws.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					return(m_Collection[nIndex]);
				}
			}
		} // End of nested class.
		/// <summary>
		/// This method lets foreach work on the collection through the pattern, even though the
		/// class does not implement IEnumerable.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		//===================================================
		private System.Collections.ArrayList	m_Items = new System.Collections.ArrayList();
		private DataElement.Mandatories			m_Mandatory = DataElement.Mandatories.Unspecified;
	}
}
