/*
 * Keeps an ordered list of Item objects for the ContributingEquipmentSequence attribute and
 * converts it to and from the DICOM data-element model. Read turns each sequence item of an SQ
 * into a new Item and appends it. Write(Sequence) builds a fresh SQ tagged
 * ContributingEquipmentSequence, lets each Item add itself, and puts the SQ into the message.
 * Dump, Validate and Copy walk the list in order and delegate to each item. Only Clear empties the
 * list, so Read and CopyTo add to whatever it already holds.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence
{
    public class Collection
    {
        /// <summary>
        /// Both accessors accept only 0 to Count-1. With 3 items, index 3 or -1 throws
        /// ArgumentOutOfRangeException naming the sequence and the index. The setter replaces an
        /// existing entry and cannot grow the list; Append does that.
        /// </summary>
        public  Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence {0} element #{1} does not exist"
                            , "ContributingEquipmentSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object) index, message);
                }
                return (Item) m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence {0} element #{1} does not exist"
                            , "ContributingEquipmentSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object) index, message);
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Stored as given, with default Unspecified. Write, Validate and Copy in this class do not
        /// read it, and Copy does not carry it over to the new collection.
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value;  }
        }

        /// <summary>
        /// Returns the new empty Item so the caller can fill it in place after it is already in the
        /// list.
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

        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// With margin "" the text starts with "ContributingEquipmentSequence", then for each item
        /// a line "  Item 0", "  Item 1" and so on, followed by "  " and that item's own dump at
        /// margin "    ". If anything throws, the partial text is dropped and "*** Dump Error ***"
        /// is returned. The exception is logged only when Error level is enabled.
        /// </summary>
        public string Dump (string margin)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append (margin + "ContributingEquipmentSequence\r\n");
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
        /// New items go after any existing ones; call Clear first to replace the list.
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
        /// A new SQ is built on every call and added to outputMsg with DupFlag.Replace. An empty
        /// collection still adds an SQ that has no items.
        /// </summary>
        public void Write (DataElement.Sequence outputMsg)
        {
            DataElement.SQ sq = new DataElement.SQ (DicomTag.ContributingEquipmentSequence);
            Write (sq);
            outputMsg.Add (sq, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends a copy of each item to the target without clearing it, then returns the target.
        /// Copy therefore gets the same count in the same order.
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
            /// Goes through the indexer, so reading Current before the first MoveNext, or after
            /// MoveNext returned false, throws ArgumentOutOfRangeException.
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
