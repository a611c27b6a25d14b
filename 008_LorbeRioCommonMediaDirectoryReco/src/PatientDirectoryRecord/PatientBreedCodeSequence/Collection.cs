/*
 * Keeps the breed code items of a patient directory record in insertion order in an ArrayList,
 * with typed, range-checked index access. Incoming SQ data is read by making one Item per item
 * sequence. Outgoing data is written by wrapping every Item's output in a new SQ tagged
 * PatientBreedCodeSequence and adding that SQ to the message. Validate and CopyTo visit every
 * stored item, and foreach uses the nested Enumerator, which reads through the indexer.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientBreedCodeSequence
{
    public class Collection
	{
		/// <summary>
		/// An index below 0, or at Count or above, throws ArgumentOutOfRangeException for both get
		/// and set; assigning replaces an existing item and never adds one.
		/// </summary>
		public Item this [int index]
		{
			get
			{
				if(index < 0  ||  index >= m_Items.Count)
				{
					string errmsg = String.Format("Sequence PatientBreedCodeSequence element #{0} does not exist", index.ToString()); 
                    throw new ArgumentOutOfRangeException("index", index, errmsg); 
				}
				return (Item) m_Items[index];
			}
			set
			{
				if(index < 0  ||  index >= m_Items.Count)
				{
					string errmsg = String.Format("Sequence PatientBreedCodeSequence element #{0} does not exist", index.ToString()); 
                    throw new ArgumentOutOfRangeException("index", index, errmsg); 
				}
				m_Items[index] = value;
			}
		}
		/// <summary>
		/// The value is only stored here; neither Write overload reads it.
		/// </summary>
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
			Item newitem = new Item();
			return Append(newitem);
		}
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
        /// <summary>
        /// Writes a heading line, then an Item line for each entry, numbered from 0, with that
        /// item's dump indented beneath; on any exception it logs when error logging is on and
        /// returns a fixed marker.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "PatientBreedCodeSequence\r\n");
                int i = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }
        }
        public void Validate()
        {
            int count = m_Items.Count;
            for (int i = 0; i < count; i++)
                this [i].Validate();
        }
        /// <summary>
        /// New items are appended after any already held; call Clear first to replace the contents.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence seq in inputSq)
            {
                Item newitem = new Item();
                newitem.Read(seq);
                m_Items.Add(newitem);
            }
        }
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// The SQ is built even when there are no items, so an empty collection writes an empty
        /// sequence element.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ sq = new SQ(DicomTag.PatientBreedCodeSequence);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Each item is copied through Item.Copy and added after the target's existing items.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;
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
				nIndex = -1;
			}
			/// <summary>
			/// Starting from -1, the first call selects item 0, and the method returns false once
			/// the index reaches Count.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
                    // Reading Current before the first MoveNext or after the end throws through
                    // the indexer's range check.
                    return m_Collection [nIndex];
				}
			}
		}
    }
}
