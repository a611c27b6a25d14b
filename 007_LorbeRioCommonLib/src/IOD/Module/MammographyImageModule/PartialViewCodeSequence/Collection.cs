/*
 * Keeps an ordered list of PartialViewCodeSequence items and moves them to and from an SQ element.
 * Read makes one Item per incoming Sequence and appends it; Write(Sequence) wraps all items in a
 * new SQ under a fixed tag and adds it to the message. Mandatory is only stored here for callers
 * to read. The nested Enumerator lets foreach walk the items through the bounds-checked indexer.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.PartialViewCodeSequence
{
    public class Collection
    {
        /// <summary>
        /// Untyped list; every read casts back to Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

        public Item this[int index]
        {
            get
            {
                // Negative or past-end indices raise ArgumentOutOfRangeException carrying the
                // index; for example, index 2 on a two-item list fails.
                if (index < 0 || index >= m_Items.Count)
                {
                    string errMsg = string.Format("Sequence PartialViewCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errMsg);
                }
                return ((Item)m_Items[index]);
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string errMsg = string.Format("Sequence PartialViewCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errMsg);
                }
                m_Items[index] = value;
            }
        }
        
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get {return m_Mandatory;}
            set {m_Mandatory = value;}
        }

        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

        /// <summary>
        /// Adds value at the end and returns it, so callers can fill it in after appending.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count { get { return m_Items.Count; } }

        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(margin + "PartialViewCodeSequence\r\n");

                int itemCount = 0;
                // Items are numbered from 0 in the text, in list order.
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + itemCount.ToString() + "\r\n");
                    ++itemCount;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (System.Exception exc)
            {
                // An exception while building the text is logged at Error level when that level is
                // enabled, and a marker string is returned in place of the dump.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, exc);
                }
                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
            int count = m_Items.Count;
            for (int ii = 0; ii < count; ++ii)
            {
                this[ii].Validate();
            }
        }

        /// <summary>
        /// Appends to the items already held, so reading twice doubles the list; call Clear first
        /// to replace the contents.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence sequence in inputSq)
            {
                Item newItem = new Item();
                newItem.Read(sequence);
                m_Items.Add(newItem);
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
        /// Builds a fresh SQ holding every item and adds it with the Replace flag. An empty
        /// collection still adds an SQ, with no items.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ sq = new SQ(0x00281352);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies of each item to to without clearing it first.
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

        public void Clear()
        {
            m_Items.Clear();
        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// Serves foreach by pattern. nIndex starts at -1 so the first MoveNext lands on item 0.
        /// Current reads through the indexer, so reading it before MoveNext or past the end throws
        /// ArgumentOutOfRangeException.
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
                ++nIndex;
                return nIndex < m_Collection.Count;
            }
            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
        }
    }
}
