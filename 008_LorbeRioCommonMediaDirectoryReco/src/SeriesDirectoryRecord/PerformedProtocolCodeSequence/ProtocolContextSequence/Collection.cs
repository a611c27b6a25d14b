/*
 * Holds an ordered list of ProtocolContextSequence items and moves them between that list and
 * DICOM sequence data. Read turns each Sequence in an SQ into a new Item and appends it. Write
 * sends each item into an SQ. The Sequence overload of Write first wraps the items in a new SQ
 * tagged ProtocolContextSequence. Copy, Dump and Validate walk the items in order and hand each
 * one to the item's own method.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence
{
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Valid indices run from 0 to Count-1. Any other index throws ArgumentOutOfRangeException
		/// on both get and set, so every index fails on an empty collection.
		/// </summary>
		public Item this[int index]
		{
			get 
			{
				if ((index<0) || (index >= m_Items.Count)) 
				{
					string msg = $"Sequence ProtocolContextSequence element #{index} does not exist";
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)(m_Items[index]);
			}

			set 
			{
				if ((index<0) || (index >= m_Items.Count)) 
				{
					string msg = $"Sequence ProtocolContextSequence element #{index} does not exist";
					throw new ArgumentOutOfRangeException("index", index, msg);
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

		/// <summary>
		/// Creates an empty Item, adds it at the end and returns it so the caller can fill it in
		/// place.
		/// </summary>
		public Item Append()
		{
			Item temp = new Item();
			return Append(temp);
		}

		public Item Append(Item value)
		{
			this.m_Items.Add(value);
			return value;
		}

		public Int32 Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Items are labelled from Item 0, and each item's dump is indented four spaces past
		/// margin. If anything throws, the error is logged when the Error level is enabled, and the
		/// marker text is returned in place of partial output.
		/// </summary>
		public String Dump(String margin)
		{
			try
			{
				StringBuilder dumpMsg = new StringBuilder();
				dumpMsg.Append(margin + "ProtocolContextSequence\r\n");
				Int32 nItemIndex = 0;
				foreach( Item item in m_Items )
				{
					dumpMsg.Append(margin +("  Item " + nItemIndex + "\r\n"));
					nItemIndex++;
					dumpMsg.Append(margin +("  " + item.Dump(margin +("    "))));
				}
				return dumpMsg.ToString();
			}
            catch (Exception ex)
            {
                var collectionDump = "*** Dump Error ***";
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                }
				return collectionDump;
			}
		}

		public void Validate()
		{
			int nCount = m_Items.Count;
			for (int i = 0; i < nCount; i++)
			{
				this[i].Validate();
			}
		}

        /// <summary>
        /// Items already held are kept, and the read items are appended after them, so call Clear
        /// first to replace the contents.
        /// </summary>
        public void Read(SQ inputSq)
		{
			foreach(Sequence dseItem in inputSq)
			{
				Item item = new Item();
				item.Read(dseItem);
				m_Items.Add(item);
			}
		}

        public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
            SQ outputSq = new SQ(DicomTag.ProtocolContextSequence);
            this.Write(outputSq);
			outputMsg.Add( outputSq );
		}

		/// <summary>
		/// Copies made by Item.Copy are appended after any items the target already holds.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
			return to;
		}

		public Collection Copy()
		{
			return this.CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// The enumerator starts before the first item. Current goes through the indexer, so
		/// reading it before MoveNext, or after MoveNext returns false, throws.
		/// </summary>
		public class Enumerator
		{
			private int nIndex; 
			private Collection m_Collection;
			public Enumerator(Collection collection) 
			{
				m_Collection = collection; 
				nIndex = -1;
			}
			public bool MoveNext() 
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{ 
				get { return m_Collection[nIndex]; } 
			}
		}
    }
}
