/*
 * Keeps the entries of the referenced-study sequence as an ordered list of Item objects and
 * converts them to and from DataElement.SQ structures. Read turns each incoming entry into a new
 * Item, Write has each Item add its own entry to an SQ, and the Sequence overload wraps that SQ
 * under this collection's fixed tag. Copy, Validate and Dump visit the items in list order, and
 * the nested Enumerator supports foreach through the bounds-checked indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.ReferencedStudySequence
{
    public class Collection
    {
        /// <summary>
        /// Stored untyped; the indexer, Dump, Write and Copy all cast each entry to Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Left Unspecified unless set, and not copied by CopyTo.
        /// </summary>
        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;


        /// <summary>
        /// An index outside 0 to Count-1 raises ArgumentOutOfRangeException with the sequence name,
        /// both on read and on write. For example, with 2 items, index 2 fails rather than
        /// appending.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    System.String errStr = System.String.Format("Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errStr);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    System.String errStr = System.String.Format("Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errStr);
                }
                m_Items[index] = value;
            }
        }

        public DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Returns the new empty Item after appending it, so the caller fills it in place.
        /// </summary>
        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// A failure anywhere in building the text is logged at Error level when that level is
        /// enabled, and yields the marker string instead of an exception.
        /// </summary>
        public string Dump(string margin)
        {
            string retVal;
            try
            {
                StringBuilder buff = new StringBuilder();
                buff.Append(margin + "ReferencedStudySequence\r\n");
                int i = 0;
                foreach (Item item in m_Items)
                {
                    buff.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    buff.Append(margin + "  " + item.Dump(margin + "    "));
                }
                retVal = buff.ToString();
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                retVal = "*** Dump Error ***";
            }

            return retVal;
        }

        /// <summary>
        /// The item count is read once, and each item is reached through the indexer.
        /// </summary>
        public void Validate()
        {
            int count = m_Items.Count;
            for (int i = 0; i < count; i++)
                this[i].Validate();
        }

        /// <summary>
        /// Adds one Item per incoming entry, after any items already held.
        /// </summary>
        public void Read(DataElement.SQ inputSq)
        {
            foreach (DataElement.Sequence msg in inputSq)
            {
                Item item = new Item();
                item.Read(msg);
                m_Items.Add(item);
            }
        }

        public void Write(DataElement.SQ outputSq)
        {
            foreach (Item item in m_Items)
                item.Write(outputSq);
        }

        /// <summary>
        /// Builds a fresh SQ under its fixed tag, fills it from every item, and adds it with
        /// DupFlag.Replace; with no items the SQ is added empty.
        /// </summary>
        public void Write(DataElement.Sequence outputMsg)
        {
            DataElement.SQ newSq = new DataElement.SQ((DataElement.DicomTag)0x00081110);
            Write(newSq);
            outputMsg.Add(newSq, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies of this collection's items to the target without clearing it, then
        /// returns the target so calls can be chained.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
                to.m_Items.Add(item.Copy());

            return to;
        }

        /// <summary>
        /// The new collection starts with Mandatory at Unspecified, whatever this one holds.
        /// </summary>
        public Collection Copy()
        {
            return this.CopyTo(new Collection());
        }

        public void Clear()
        {
            this.m_Items.Clear();
        }

        public Enumerator GetEnumerator()
        { return new Enumerator(this); }
        public class Enumerator
        {
            private int nIndex = 0;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }

            /// <summary>
            /// Moves from -1 to 0 on the first call and returns false once the index reaches Count.
            /// Current then goes through the indexer, which throws at that position.
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_Collection.Count;
            }

            public Item Current
            { get { return m_Collection[nIndex]; } }
        }
    }
}
