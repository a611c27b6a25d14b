using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using DataElement = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence {
    /// <summary>
    /// Collection of Item objects
    /// </summary>
    public class Collection {
        /// <summary>
        /// Items are kept in insertion order. Read appends them in input order and Write emits them
        /// in the same order, so item positions survive a read/write round trip.
        /// </summary>
        ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Defaults to Constrained, so the owning item writes this sequence only when it holds at
        /// least one item. Mandatory forces an empty sequence to be written, and None suppresses it
        /// entirely.
        /// </summary>
        DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
        /// <summary>
        /// Gets or sets the item at the specified index.
        /// </summary>
        public Item this[int index] {
            get {
                // Both accessors reject an index outside 0 to Count - 1 with a message naming this
                // sequence. The setter can replace an existing item but never grows the list; use
                // Append for that.
                if (index < 0 || index >= m_Items.Count) {
                    string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set {
                if (index < 0 || index >= m_Items.Count) {
                    string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                // The value is stored as given, with no null check.
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// Gets or sets the mandatory requirement.
        /// </summary>
        public DataElement.Mandatories Mandatory {
            get {
                return m_Mandatory;
            }
            set {
                m_Mandatory = value;
            }
        }
        /// <summary>
        /// Creates a new item and appends it to the collection.
        /// </summary>
        public Item Append() {
            Item value = new Item();
            return this.Append(value);
        }
        /// <summary>
        /// Appends an existing item to the collection.
        /// </summary>
        public Item Append(Item value) {
            // The same Item instance can be appended more than once, in which case both positions
            // share one object.
            m_Items.Add(value);
            return value;
        }
        /// <summary>
        /// Gets the number of item objects in the collection.
        /// </summary>
        public int Count {
            get {
                return m_Items.Count;
            }
        }
        /// <summary>
        /// Returns a human readable dump of the element.
        /// </summary>
        /// <param name="margin">A string to insert at the beginning of each line.</param>
        /// <returns>A string containing a multi-line human readable dump of the element value.</returns>
        public string Dump(string margin) {
            try {
                StringBuilder builder = new StringBuilder();
                builder.Append(margin + "InstitutionCodeSequence" + "\r\n");
                int i = 0;
                // Each item is headed by its zero-based index; for example, the second item prints
                // "  Item 1" after the margin.
                foreach (Item item in m_Items) {
                    builder.Append(margin + "  Item " + i.ToString() + "\r\n");
                    ++i;
                    builder.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return builder.ToString();
            }
            catch (Exception e) {
                if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error)) {
                    Logger.LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }
        /// <summary>
        /// Called after the instance has been completely read in.
        /// </summary>
        public void Validate() {
            // Items are validated in order, and the first item that throws stops validation of the
            // rest.
            int count = m_Items.Count;
            for (int i = 0; i < count; ++i) {
                this[i].Validate();
            }
        }

        #region Input Output
        /// <summary>
        /// Fills the instance from an input source.
        /// </summary>
        /// <param name="inputSq">The input sequence element.</param>
        public void Read(SQ inputSq) {
            // New items are appended after any existing ones rather than replacing them, so Clear
            // must be called first to reread from scratch.
            foreach (Sequence seq in inputSq) {
                Item item = new Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }
        /// <summary>
        /// Writes the instance to a stream.
        /// </summary>
        /// <param name="outputSq">The SQ element that will receive our contents.</param>
        public void Write(SQ outputSq) {
            foreach (Item item in m_Items) {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Writes the instance to a stream.
        /// </summary>
        /// <param name="outputMsg">The target message.</param>
        public void Write(Sequence outputMsg) {
            // The SQ element is added to the message even when the collection is empty; the owning
            // item decides whether to call this.
            SQ sq = new SQ(DicomTag.InstitutionCodeSequence);
            Write(sq);
            outputMsg.Add(sq);
        }
        #endregion

        #region Copy
        /// <summary>
        /// Copies the instance to another instance.
        /// </summary>
        /// <param name="to">The instance to copy to</param>
        /// <returns>The target instance</returns>
        public Collection CopyTo(Collection to) {
            // Each item is deep copied through Item.Copy. Items already in the target are kept, so
            // copying into a nonempty collection appends.
            foreach (Item item in m_Items) {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        /// <summary>
        /// Clones the instance.
        /// </summary>
        public Collection Copy() {
            return CopyTo(new Collection());
        }
        #endregion
        #region Clear
        /// <summary>
        /// Resets the instance to an empty state.
        /// </summary>
        public void Clear() {
            m_Items.Clear();
        }
        #endregion
        #region Enumerator
        /// <summary>
        /// This public GetEnumerator is what lets foreach walk the collection. It reads through the
        /// indexer, so items appended during the loop are also visited.
        /// </summary>
        public Enumerator GetEnumerator() {
            return new Enumerator(this);
        }
        /// <summary>
        /// Enumerator object
        /// </summary>
        public class Enumerator {
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection) {
                m_Collection = collection;
                // Starts one before the first item; Current is valid only after MoveNext has
                // returned true.
                nIndex = -1;
            }
            public bool MoveNext() {
                ++nIndex;
                return nIndex < m_Collection.Count;
            }
            public Item Current {
                get {
                    return m_Collection[nIndex];
                }
            }
        }
        #endregion
    }
}
