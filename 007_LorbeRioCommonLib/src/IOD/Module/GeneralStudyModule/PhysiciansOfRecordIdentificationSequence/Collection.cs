/*
 * Holds an ordered list of PhysiciansOfRecordIdentificationSequence items and converts them to and
 * from DataElement SQ elements. Read turns each entry of an input SQ into a new Item and appends
 * it. Write has each Item add its own entry to an SQ, and the Sequence overload wraps that SQ
 * under the PhysiciansOfRecordIdentificationSequence tag. Copy, Dump and Validate each walk the
 * items in order and delegate to the matching Item method.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence
{
    public class Collection
    {
        /// <summary>
        /// Untyped list of Item objects kept in append order; the indexer casts each entry back to
        /// Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Starts as Unspecified; this class only stores and returns it and never reads it itself.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// Both accessors reject indexes outside 0..Count-1, so the setter can only replace an
        /// existing item; the list grows only through Append or Read.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string message = string.Format("Sequence PhysiciansOfRecordIdentificationSequence element #{0} does not exist", index.ToString());
                    throw (new ArgumentOutOfRangeException("index", index, message));
                }
                return ((Item)(m_Items[index]));
            }
            set
            {
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string message = string.Format("Sequence PhysiciansOfRecordIdentificationSequence element #{0} does not exist", index.ToString());
                    throw (new ArgumentOutOfRangeException("index", index, message));
                }
                m_Items[index] = value;
            }
        }

        public Mandatories Mandatory
        {
            get { return (m_Mandatory); }
            set { m_Mandatory = value; }
        }

        public Item Append()
        {
            LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.Item item = new LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.Item();
            return (Append(item));
        }

        /// <summary>
        /// Stores the given instance itself and returns it, so later edits to value show through
        /// the collection.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return (value);
        }

        public int Count
        {
            get { return (m_Items.Count); }
        }

        /// <summary>
        /// Emits a heading line, then for each item an "Item n" line numbered from 0 followed by
        /// that item's Dump output with a deeper margin. Any exception is logged at Error level
        /// when that level is enabled, and a fixed marker string is returned instead of a partial
        /// dump.
        /// </summary>
        public string Dump(string margin)
        {
            string value;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "PhysiciansOfRecordIdentificationSequence\r\n");
                int n = 0;
                foreach (LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + n.ToString() + "\r\n");
                    n++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                value = sb.ToString();
            }
            catch (Exception exception)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, exception);
                }
                value = "*** Dump Error ***";
            }
            return (value);
        }

        public void Validate()
        {
            int n = m_Items.Count;
            for (int i = 0; i < n; i++)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Adds one new Item per entry in inputSq after any items already held, so reading into a
        /// non-empty collection keeps the old items ahead of the new ones.
        /// </summary>
        public void Read(DataElement.SQ inputSq)
        {
            foreach (Sequence readItem in inputSq)
            {
                Item msg = new Item();
                msg.Read(readItem);
                m_Items.Add(msg);
            }
        }

        public void Write(DataElement.SQ outputSq)
        {
            foreach (Item msg1 in m_Items)
            {
                msg1.Write(outputSq);
            }
        }

        public void Write(DataElement.Sequence outputMsg)
        {
            DataElement.SQ sq = new DataElement.SQ(DicomTag.PhysiciansOfRecordIdentificationSequence);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Deep-copies each item through Item.Copy into to and returns to. Only items are copied,
        /// so to keeps its own Mandatory value and any items it already had, which stay ahead of
        /// the copies.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return (to);
        }

        public Collection Copy()
        {
            return (CopyTo(new Collection()));
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        public Enumerator GetEnumerator()
        {
            return (new Enumerator(this));
        }

        /// <summary>
        /// Supports foreach through the GetEnumerator, MoveNext and Current pattern. The index
        /// starts at -1, and MoveNext compares it against the live Count, so items appended during
        /// a loop are visited too. Current reads through the indexer and throws if called before
        /// the first MoveNext.
        /// </summary>
        public class Enumerator
        {
            Collection m_Collection = null;
            int nIndex;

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
                get { return (m_Collection[nIndex]); }
            }
        }
    }
}
