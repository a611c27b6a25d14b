/*
 * Keeps the items of the concept name code sequence in an ArrayList and converts them to and from
 * an SQ data element. Read builds one Item per nested data set in the input SQ. Write(Sequence)
 * puts every item into a new SQ tagged 0x40A043 and adds that SQ to the output. Copy, Dump and
 * Validate each walk the items in order, and the nested Enumerator lets foreach step through them
 * via the range-checked indexer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LogSystem = LorbeRio.Logger.LogMsg;
using System.Collections;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentModule.ConceptNameCodeSequence {
    public class Collection {
        private ArrayList m_Items = new ArrayList();
        public Item this[int index] {
            get {
                // Indexes outside 0 to Count-1 raise ArgumentOutOfRangeException carrying the
                // index, so the setter can only replace an existing item and never extend the
                // list.
                if (index < 0 || index >= m_Items.Count) {
                    string szMsg = string.Format("Sequence ConceptNameCodeSequence element #" + "{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, szMsg);
                }
                return (Item)m_Items[index];
            }
            set {
                if (index < 0 || index >= m_Items.Count) {
                    string szMsg = string.Format("Sequence ConceptNameCodeSequence element #" + "{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, szMsg);
                }
                m_Items[index] = value;
            }
        }
        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Adds a new empty Item and returns it so the caller can fill it in place.
        /// </summary>
        public Item Append() {
            Item item = new Item();
            return Append(item);
        }
        public Item Append(Item value) {
            m_Items.Add(value);
            return value;
        }

        public int Count {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Items are numbered from 0 under the heading, and each item's own dump is indented two
        /// spaces deeper than its Item line.
        /// </summary>
        public string Dump(string margin) {
            try {
                StringBuilder ioDmp = new StringBuilder();
                ioDmp.Append(margin + "ConceptNameCodeSequence\r\n");
                int nCnt = 0;
                foreach (Item item in m_Items) {
                    ioDmp.Append(margin + "  Item " + nCnt.ToString() + "\r\n");
                    nCnt = nCnt + 1;
                    ioDmp.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return ioDmp.ToString();
            }
            catch (Exception ex) {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) { LogSystem.Error(LogInfo.Subsystem, ex); }
            }
            return "*** Dump Error ***";
        }

        public void Validate() {
            int nCnt = m_Items.Count;
            for (int i = 0; i < nCnt; i++)
                this[i].Validate();
        }

        public void Read(SQ inputSq) {
            Item item;
            foreach (Sequence cs in inputSq) {
                item = new Item();
                item.Read(cs);
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Writes the items in list order into the given SQ; an empty collection leaves the SQ
        /// without items.
        /// </summary>
        public void Write(SQ outputSq) {
            foreach (Item item in m_Items)
                item.Write(outputSq);
        }

        public void Write(Sequence outputMsg) {
            // Tag 0x40A043 is group 0x0040, element 0xA043, the pair that the module's
            // ReadGroup0040 reads back.
            SQ sq = new SQ(0x40A043);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies of each item after whatever to already holds, and returns to.
        /// </summary>
        public Collection CopyTo(Collection to) {
            foreach (Item item in m_Items)
                to.m_Items.Add(item.Copy());
            return to;
        }
        public Collection Copy() {
            return this.CopyTo(new Collection());
        }

        public void Clear() { m_Items.Clear(); }

        public  class Enumerator {
            int nIndex;
            Collection m_Collection;

            public Enumerator(Collection collection) {
                m_Collection = collection;
                nIndex = -1;
            }

            /// <summary>
            /// The index starts at -1, so the first MoveNext lands on item 0. With 3 items it
            /// returns true for 0, 1 and 2 and false at 3.
            /// </summary>
            public  bool MoveNext() {
                nIndex++; // advance next by one...
                return (nIndex < m_Collection.Count);
            }

            public Item Current { get { return m_Collection[nIndex]; } }
        }

        public Collection.Enumerator GetEnumerator() {
            return new Enumerator(this);
        }
    }
}
