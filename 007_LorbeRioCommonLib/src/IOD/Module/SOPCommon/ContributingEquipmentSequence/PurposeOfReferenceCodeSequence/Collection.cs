/*
 * Holds the items of a PurposeOfReferenceCodeSequence in an ordered list and moves them between
 * that list and SQ elements. Read makes a new Item for each sequence item and lets Item.Read fill
 * it from group 0x0008. Write(Sequence) creates an SQ with the PurposeOfReferenceCodeSequence tag,
 * and each Item.Write adds one item to it via AddItem and DoWrite. The SQ then goes into the
 * message. Validate, Dump and Copy iterate in list order and hand each item its part of the work.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence
{
    public class Collection
    {
        /// <summary>
        /// Valid indexes run from 0 to Count-1; on an empty collection every index throws
        /// ArgumentOutOfRangeException. Setting an index swaps one entry and never adds one.
        /// </summary>
        public  Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence {0} element #{1} does not exist"
                            , "PurposeOfReferenceCodeSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object) index, message);
                }
                return (Item) m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence {0} element #{1} does not exist"
                            , "PurposeOfReferenceCodeSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object) index, message);
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Default Unspecified. Nothing in this class reads it, and Copy starts the new collection
        /// at Unspecified again.
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value;  }
        }

        /// <summary>
        /// Appends a fresh Item whose ten attributes all start Optional and empty, and returns it
        /// for filling.
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return Append (item);
        }
        public Item Append (Item value)
        {
            m_Items.Add (value);
            return value;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// A non-generic ArrayList, so each foreach here casts its entries back to Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// Nesting adds two spaces per level: the header uses margin, each "Item n" line uses
        /// margin plus two spaces, and the item's own text is built with margin plus four. Any
        /// exception replaces the whole result with "*** Dump Error ***" after an optional log at
        /// Error level.
        /// </summary>
        public string Dump (string margin)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append (margin + "PurposeOfReferenceCodeSequence\r\n");
                int i = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append (margin + "  Item " + i.ToString() + "\r\n"); ++i;
                    sb.Append (margin + "  " + item.Dump (margin + "    "));
                }
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel (LogLevel.Error))
                {
                    LogMsg.Error (LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
            return sb.ToString();
        }
        public void Validate()
        {
            foreach (Item item in m_Items)
            {
                item.Validate();
            }
        }
        /// <summary>
        /// Appends without clearing, so reading the same SQ twice doubles the items.
        /// </summary>
        public void Read (DataElement.SQ inputSq)
        {
            foreach (DataElement.Sequence iSeq in inputSq)
            {
                Item item = new Item();
                item.Read (iSeq);
                m_Items.Add (item);
            }
        }
        public void Write (DataElement.SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write (outputSq);
            }
        }
        /// <summary>
        /// Each call creates its own SQ, fills it and adds it to outputMsg with DupFlag.Replace.
        /// Zero items still yield an SQ with no items.
        /// </summary>
        public void Write (DataElement.Sequence outputMsg)
        {
            DataElement.SQ sq = new DataElement.SQ (DicomTag.PurposeOfReferenceCodeSequence);
            Write (sq);
            outputMsg.Add (sq, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Adds Item copies to the target after its existing entries and returns it. Mandatory is
        /// left as the target already had it.
        /// </summary>
        public Collection CopyTo (Collection to)
        {
            foreach (Item item in m_Items)
            {
                to.m_Items.Add (item.Copy());
            }
            return to;
        }
        public Collection Copy()
        {
            return CopyTo (new Collection());
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Enumerator starts at -1, so foreach's first MoveNext lands on index 0 and stops once the
        /// index reaches Count.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator (this);
        }
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator (Collection collection)
            {
                m_Collection = collection;
                nIndex       = -1;
            }
            public Boolean MoveNext()
            {
                ++nIndex;
                return (nIndex < m_Collection.Count);
            }
            /// <summary>
            /// Uses the bounds-checked indexer: before the first MoveNext, or past the end, it
            /// throws ArgumentOutOfRangeException.
            /// </summary>
            public Item Current
            {
                get
                {
                    return (Item) m_Collection[nIndex];
                }
            }
        }

    }
}
