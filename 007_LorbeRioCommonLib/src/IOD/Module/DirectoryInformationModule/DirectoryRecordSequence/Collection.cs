/*
 * Holds an ordered list of directory record items and moves it to and from a sequence data
 * element. Read appends one Item per nested sequence of an input SQ, and Write does the reverse,
 * adding one output item per stored Item in list order. The Sequence overload of Write wraps this
 * in a new SQ built with tag group 0x0004, element 0x1220, and adds it to a message. Copy and
 * CopyTo deep-copy each Item through Item.Copy. The nested Enumerator lets foreach run over the
 * list by index.
 */
using System;
using System.Collections;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence {
    public class Collection {
        #region Properties
        /// <summary>
        /// Valid indexes run from 0 to Count - 1. Any other index, including every index on an
        /// empty collection, throws ArgumentOutOfRangeException with the element number in the
        /// message. This applies to both get and set.
        /// </summary>
        public Item this[int index] {
            get {
                if (index < 0 || index >= m_Items.Count) {
                    string msg = String.Format("Sequence DirectoryRecordSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }

                return (Item)m_Items[index];
            }

            set {
                if (index < 0 || index >= m_Items.Count) {
                    string msg = String.Format("Sequence DirectoryRecordSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }

                m_Items[index] = value;
            }
        }
        #endregion
        #region Private members
        /// <summary>
        /// Stores Item objects without type checking, so each read through the indexer casts back
        /// to Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

        #endregion
        #region Public Enumerator class
        /// <summary>
        /// Gives foreach the MoveNext/Current pattern it needs. It starts at -1, so the first
        /// MoveNext moves to 0. Count is read again on every step, so items appended during the
        /// loop are also visited. Current goes through the indexer, so reading it before the first
        /// MoveNext or after the end throws ArgumentOutOfRangeException.
        /// </summary>
        public class Enumerator {
            // Enumerates the items of the collection
            private int nIndex;
            private Collection m_Collection;
            public Enumerator(Collection collection) {
                m_Collection = collection;
                nIndex = -1;
            }

            public bool MoveNext() {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }

            public Item Current {
                get {
                    return (m_Collection[nIndex]);
                }
            }
        }

        #endregion
        #region Public Properties
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory {
            get       { return m_Mandatory; }
            set       { m_Mandatory = value; }
        }

        #endregion
        #region Public methods
        public Item Append() {
            Item value                         = new Item();
            return Append(value);
        }

        public Item Append(Item value) {
            m_Items.Add(value);
            return value;
        }

        public int Count {
            get {
                return m_Items.Count;
            }
        }

        /// <summary>
        /// Each item adds a numbered header and then its own dump at a deeper margin. Any exception
        /// is logged when the Error level is enabled and replaced by a fixed marker string.
        /// </summary>
        public string Dump(String margin) {
            try {
                System.Text.StringBuilder sb   = new System.Text.StringBuilder();
                sb.Append(margin + "DirectoryRecordSequence\r\n");
                int n                          = 0;
                foreach (Item item in m_Items) {
                    sb.Append(margin + "  Item " + n.ToString() + "\r\n");
                    n++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return sb.ToString();
            } catch (Exception e) {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }

        public void Validate() {
            // The count is taken once before the loop, and every item's Validate runs in index
            // order.
            for (int n = m_Items.Count, i = 0; i < n; i++) {
                this[i].Validate();
            }
        }

        #endregion
        #region Read/Write methods

        /// <summary>
        /// Read items from SQ
        /// </summary>
        /// <param name="inputSq"></param>
        public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq) {
           // Adds to the items already present without clearing them, so reading twice doubles the
           // list.
           foreach (LorbeRio.Common.Lib.DataElement.Sequence item in inputSq) {
               Item newItem = new Item();
               newItem.Read(item);
               m_Items.Add(newItem);
           }
        }

        /// <summary>
        /// Write the collection of items out in the SQ the item is created on
        /// </summary>
        /// <param name="outputSq"></param>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
            foreach (Item item in m_Items) {
               item.Write(outputSq);
            }
        }

        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
            // Builds a new SQ on each call and fills it through Write(SQ). It is then added with
            // the Replace flag.
            LorbeRio.Common.Lib.DataElement.SQ sq = new LorbeRio.Common.Lib.DataElement.SQ((LorbeRio.Common.Lib.DataElement.DicomTag)0x00041220u);
            Write(sq);
            outputMsg.Add(sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }
        #endregion
        #region Support methods

        public Collection CopyTo(Collection to) {
            foreach (Item i in m_Items) {
                // Each item is copied through Item.Copy and appended after whatever the target
                // already holds. The target is then returned.
                to.m_Items.Add(i.Copy());
            }

            return to;
        }

        public Collection Copy() {
            return CopyTo(new Collection());
        }

        public void Clear() {
            m_Items.Clear();
        }

        public Enumerator GetEnumerator() {
            return new Enumerator(this);
        }

        #endregion
    }
}
