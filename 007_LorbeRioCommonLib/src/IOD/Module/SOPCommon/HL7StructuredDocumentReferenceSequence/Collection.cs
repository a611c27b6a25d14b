/*
 * Keeps an ordered list of Item objects for one sequence and moves them to and from the
 * DataElement layer. Read turns every item of an incoming SQ into a new Item and appends it. Write
 * hands each stored Item, in order, to the target SQ, and the Sequence overload wraps that in a
 * fresh SQ under a fixed tag. Copy builds a collection of per-item copies, and the nested
 * Enumerator lets foreach walk the items through the bounds-checked indexer.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.HL7StructuredDocumentReferenceSequence
{
    public class Collection
    {
        // Attributes:
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Starts as Unspecified; none of the reading, writing, copying or validating methods here
        /// consult it, and Copy does not carry it over.
        /// </summary>
        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

        // Properties:
        /// <summary>Returns Indexes references in Items</summary>
        /// <param name="index">The index number which is zero based</param>
        public Item this[int index]
        {
            get
            {
                // Both accessors check bounds first so the exception names this sequence and the
                // index; with three items, index 3 or -1 throws ArgumentOutOfRangeException.
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = String.Format("Sequence HL7StructuredDocumentReferenceSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = String.Format("Sequence HL7StructuredDocumentReferenceSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                // The setter only replaces an existing slot and never grows the list; new items go
                // through Append.
                m_Items[index] = value;
            }
        }
        /// <summary>Get and Set the Mandatory flag</summary>
        public DataElement.Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }

        // Methods:
        /// <summary>Append a new item to the end of the collection and return it</summary>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }

        /// <summary>Append an existing item to the end of the collection and return it</summary>
        public Item Append(Item value)
        {
            // Stores and returns the same reference, so later changes through the returned Item
            // show up in the collection.
            m_Items.Add(value);
            return value;
        }

        /// <summary>Return the count of items in this collection</summary>
        public int Count { get { return m_Items.Count; } }

        /// <summary>Dump to a string for debugging</summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "HL7StructuredDocumentReferenceSequence\r\n");
                int nItemNumber = 0;
                foreach (Item item in m_Items)
                {
                    // Item numbers start at 0, each line ends with CRLF, and the item's own dump
                    // is indented four spaces deeper than the margin.
                    sb.Append(margin + "  Item " + nItemNumber.ToString() + "\r\n");
                    ++nItemNumber;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return sb.ToString();
            }
            catch (Exception exp)
            {
                // An exception while dumping is logged at Error level when that level is enabled,
                // and the caller gets this marker string instead of the exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, exp);
                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
            int nCount = m_Items.Count;
            // Validates items in index order through the indexer; if one item's Validate throws,
            // later items are not checked.
            for (int i = 0; i < nCount; i++)
                this[i].Validate();
        }

        /// <summary>Read from inputSq</summary>
        public void Read(DataElement.SQ inputSq)
        {
            // Appends without clearing first, so reading into a non-empty collection keeps the old
            // items ahead of the new ones.
            foreach (DataElement.Sequence sequence in inputSq)
            {
                Item item = new Item();
                item.Read(sequence);
                m_Items.Add(item);
            }
        }

        /// <summary>Write to outputSq</summary>
        public void Write(DataElement.SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        /// <summary>Write to outputMsg</summary>
        public void Write(DataElement.Sequence outputMsg)
        {
            // Builds a new SQ under this sequence's fixed tag, fills it with every item, then adds
            // it to outputMsg with DupFlag.Replace.
            DataElement.SQ sq = new DataElement.SQ((DataElement.DicomTag)0x0040A390u);
            Write(sq);
            outputMsg.Add(sq, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends a copy of each item to the target without clearing it and leaves the target's
        /// Mandatory unchanged; Copy passes a new collection, so its result holds only the copies.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        /// <summary>Make a copy of this object</summary>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        /// <summary>Clear this collection</summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// The index starts at -1 so the first MoveNext lands on item 0; Current goes through the
        /// bounds-checked indexer, so reading it before MoveNext or after the end throws.
        /// </summary>
        public class Enumerator
        {
            // Attributes:
            private int nIndex = -1;
            private Collection m_Collection;

            // Construction:
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
            }

            // Methods:
            public bool MoveNext()
            {
                ++nIndex;
                // Compares against the live Count, so items appended during a foreach loop are
                // also visited.
                return (nIndex < m_Collection.Count);
            }

            // Properties:
            public Item Current { get { return (Item)m_Collection[nIndex]; } }

        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

    }

}
