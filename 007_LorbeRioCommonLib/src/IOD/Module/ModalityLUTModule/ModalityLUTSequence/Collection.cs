/*
 * Keeps the items of a modality LUT sequence in an ArrayList and moves them to and from SQ
 * elements. Read appends one Item per sub-sequence of an incoming SQ. Write turns every item into
 * an entry of a new ModalityLUTSequence SQ that it adds to a message. Validate, Copy and Dump go
 * through the items in order, and the nested Enumerator lets foreach walk them through the
 * bounds-checked indexer.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ModalityLUTModule.ModalityLUTSequence
{
    public class Collection
    {
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Starts as Unspecified until a caller sets it.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// Both get and set reject an index outside 0 to Count-1 with ArgumentOutOfRangeException
        /// naming the sequence and index; the setter cannot grow the list, which is what Append is
        /// for.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string msg = string.Format("Sequence {0} element #{1} does not exist",
                       "ModalityLUTSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }

                return ((Item)m_Items[index]);
            }
            set
            {
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string msg = string.Format("Sequence {0} element #{1} does not exist",
                       "ModalityLUTSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }

                m_Items[index] = value;
            }
        }

        public Mandatories Mandatory
        {

            get
            {
                return (m_Mandatory);
            }
            set
            {
                m_Mandatory = value;
            }
        }

        /// <summary>
        /// Creates an empty Item, appends it and returns it so the caller can fill it in place.
        /// </summary>
        public Item Append()
        {
            var item = new Item();
            return (Append(item));
        }

        public Item Append(Item value)
        {
            m_Items.Add(value);
            return (value);
        }

        public int Count
        {
            get
            {
                return (m_Items.Count);
            }
        }

        /// <summary>
        /// Items get numbered headers counted from 0 at margin plus two spaces, each followed by
        /// the item's own dump; with margin "" and one item the text starts
        /// "ModalityLUTSequence\r\n  Item 0\r\n". Errors are logged and replaced by a fixed
        /// message.
        /// </summary>
        public string Dump(string margin)
        {
            StringBuilder sb;
            int nCnt;
            try
            {
                sb = new StringBuilder();
                sb.Append(margin + "ModalityLUTSequence\r\n");
                nCnt = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + nCnt.ToString() + "\r\n");
                    nCnt++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return (sb.ToString());
            }
            catch (Exception ee)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, ee);
                }
                return (string)("*** Dump Error ***");
            }

        }

        public void Validate()
        {
            int nCnt = m_Items.Count;
            for (int i = 0; i < nCnt; i++)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Existing items are kept, and each sub-sequence becomes a new Item appended after them,
        /// so reading twice without Clear doubles the list.
        /// </summary>
        public void Read(SQ inputSq)
        {
            Item item;
            foreach (Sequence subMsg in inputSq)
            {
                item = new Item();
                item.Read(subMsg);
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
        /// Always adds an SQ tagged ModalityLUTSequence to outputMsg, which is empty when there are
        /// no items.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ outSq;
            outSq = new SQ(DataElement.DicomTag.ModalityLUTSequence);
            Write(outSq);
            outputMsg.Add(outSq, Sequence.DupFlag.Replace);
        }
        
        /// <summary>
        /// Appends copies of this collection's items after any items already in to; only the items
        /// are copied, not Mandatory.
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
        /// Starts at -1, before the first item, so MoveNext must be called before Current. Current
        /// goes through the indexer, so reading it too early or past the end throws. Count is
        /// reread on every MoveNext, so items appended during a loop are also visited.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;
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
                get
                {
                    return (m_Collection[nIndex]);
                }
            }
        }
    }
}
