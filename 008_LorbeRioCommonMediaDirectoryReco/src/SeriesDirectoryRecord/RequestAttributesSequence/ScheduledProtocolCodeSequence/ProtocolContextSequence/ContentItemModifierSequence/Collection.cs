/*
 * Keeps an ordered list of Item entries for one sequence element and moves them to and from SQ and
 * Sequence data elements. Read makes one Item per Sequence found in an input SQ, and Write hands
 * each Item to an SQ in list order. The Sequence overload of Write wraps the items in a new SQ
 * with a fixed tag. Copy gives the target new Item copies, not shared objects.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
	public class Collection
	{
		/// <summary>
		/// Every path that adds to this list passes an Item, so the casts in the indexer and the
		/// loops hold.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Item this[int index]
		{
			get
			{
				// Only existing slots can be read or replaced, and growth goes through Append;
				// with 3 items, index 3 throws.
				if (index < 0 || index >= m_Items.Count)
				{
					string description = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException ("index", index, description);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string description = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, description);
				}
				m_Items[index] = value; 
			}
		}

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

		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}

		public Item Append(Item value)
		{
			// The caller's own instance is stored and returned, so later changes made through that
			// reference show in the list.
			m_Items.Add(value); 
			return (value);
		}


		public int Count { get { return (m_Items.Count); } }

		public string Dump(string margin)
		{ 
			try
			{ 
				System.Text.StringBuilder info = new System.Text.StringBuilder();
				info.Append(margin + "ContentItemModifierSequence\r\n");
				int nIndex = 0;
				foreach (Item item in m_Items)
				{
					// With margin "", this gives "  Item 0", and the item's own dump is indented
					// with a "    " margin.
					info.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					nIndex++;
					info.Append(margin + "  " + item.Dump(margin+"    "));
				}
				return(info.ToString()); 
			}
			catch (System.Exception ex)
			{ 
				// A failure is logged only when the Error level is enabled, and the method then
				// returns a marker string instead of throwing.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{ LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem,ex); }
				return("*** Dump Error ***"); 
			}
		}

		public void Validate()
		{
			int n = m_Items.Count;
			for (int i = 0;i < n;i++)
			{
				this[i].Validate();
			}
		}

		public void Read(SQ inputSq)
		{
			// Read appends to any items already held, so Clear must come first to replace them.
			foreach (Sequence sq in inputSq)
			{
				Item dr = new Item();
				dr.Read(sq);
				m_Items.Add(dr);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach (Item dr in m_Items)
			{
				dr.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ((DicomTag)0x00400441u);
			Write(sq);
			// The Replace flag makes the new SQ take the place of any element with the same tag
			// already in the message.
			outputMsg.Add (sq, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
			foreach (Item dr in m_Items)
			{
				// Copies are appended after whatever the target already holds.
				to.m_Items.Add(dr.Copy());
			}
			return (to);
		}

		public Collection Copy()
		{
			return(CopyTo(new Collection()));
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		// (plus foreach support)
		public Enumerator GetEnumerator()
		{ return new Enumerator(this); }

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
            public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext land on index 0; reading Current before
				// that, or after the end, throws through the indexer.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return(nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return(m_Collection[nIndex]); }
			}
		}
	}
}
