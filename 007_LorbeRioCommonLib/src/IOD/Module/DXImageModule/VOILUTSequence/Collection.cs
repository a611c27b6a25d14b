/*
 * Keeps an ordered list of VOILUTSequence items and converts it to and from an SQ element. Read
 * turns each nested Sequence of an SQ into a new Item and appends it. Write asks each Item to add
 * itself to an SQ, and the Sequence overload wraps this in a fresh SQ tagged VOILUTSequence. The
 * nested Enumerator lets foreach run over the items by index through the range-checked indexer.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.DXImageModule.VOILUTSequence
{
	public class Collection
	{
        /// <summary>
        /// Checks bounds itself, so a bad index raises ArgumentOutOfRangeException naming the
        /// sequence and the position. The setter only replaces an existing slot; it cannot grow the
        /// list.
        /// </summary>
        public Item this[int index] {
            get {
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence VOILUTSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
                }
                return (Item)m_Items[index];
            }
            set {
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence VOILUTSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Untyped list; entries arrive through Item-typed parameters, and the indexer casts them
        /// back to Item.
        /// </summary>
        ArrayList m_Items = new ArrayList();

        Mandatories m_Mandatory = Mandatories.Unspecified;
        public Mandatories Mandatory {
            get {
                return m_Mandatory;
            }
            set {
                m_Mandatory = value;
            }
        }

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
    
        public int Count {
            get {
                return m_Items.Count;
            }
        }

        public string Dump(string margin)
        {
            string result;
            try
            {
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                buffer.Append(margin + "VOILUTSequence\r\n");
                int nIndex = 0;
                foreach (Item item in m_Items)
                {
                    buffer.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
                    ++nIndex;
                    buffer.Append(margin + "  " + item.Dump(margin + "    "));
                }
                result = buffer.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }

                result = "*** Dump Error ***";
            }
            return result;
        }

        public void Validate()
        {
            int nItems = m_Items.Count;
            for (int i = 0; i < nItems; ++i)
            {
                Item item = this[i];
                item.Validate();
            }
        }

        /// <summary>
        /// Appends to any items already present instead of clearing first, so reading twice doubles
        /// the list.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence sequence in inputSq)
            {
                Item item = new Item();
                item.Read(sequence);
                m_Items.Add(item);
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
        /// Adds an SQ even when the collection is empty, using the Replace duplicate flag.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ sq = new SQ(DicomTag.VOILUTSequence);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Adds a copy of each item to the target's list without clearing that list first.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
			foreach(Item item in m_Items)
			{
                to.m_Items.Add(item.Copy());
			}
            return to;
        }

        public Collection Copy()
        {
            return CopyTo(new Collection());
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
				nIndex = -1;
			}

			/// <summary>
			/// The index starts at -1, so the first MoveNext lands on item 0. Count is read on each
			/// call, so items appended during a loop are visited. Reading Current before MoveNext
			/// or past the end hits the indexer's range check and throws.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_Collection.Count;
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
	}
}
