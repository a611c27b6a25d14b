using System.Collections;
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence {
    /// <summary>
    /// This class wraps the type ScheduledProtocolCodeSequence into a collection.
    /// It is primarily for internal use that allows the collection of several
    /// macro items to be constructed into a module.
    /// </summary>
    public class Collection {
        /// <summary>
        /// The untyped list holds Item objects only as long as every add goes through Append, Read
        /// or CopyTo.
        /// </summary>
        ArrayList m_Items = new ArrayList();
        /// <summary>
        /// This method gets the nth Item of the Collection.
        /// </summary>
        public Item this[int index] {
            get {
                // Both accessors reject out-of-range indexes with a message naming the sequence,
                // so an empty collection throws for index 0.
                if (index < 0 || index >= m_Items.Count) {
                    string msg = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set {
                if (index < 0 || index >= m_Items.Count) {
                    string msg = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// The mandatory setting of this collection.
        /// </summary>
        public Mandatories Mandatory {
            get {
                return m_Mandatory;
            }
            set {
                m_Mandatory = value;
            }
        }
        /// <summary>
        /// Unspecified is neither DontSend nor ReqEmpty, so an owner writes this collection only
        /// when it holds items.
        /// </summary>
        Mandatories m_Mandatory = Mandatories.Unspecified;
        /// <summary>
        /// This method appends a new Item to the Collection and returns it.
        /// </summary>
        /// <returns>The new Item to fill.</returns>
        public Item Append() {
            Item newItem = new Item();
            // The appended instance itself is stored and returned, so later edits to it change the
            // collection.
            return Append(newItem);
        }
        /// <summary>
        /// This method appends the Item to the Collection and returns it.
        /// </summary>
        /// <param name="value">The new value to fill.</param>
        /// <returns>The new Item to fill.</returns>
        public Item Append(Item value) {
            m_Items.Add(value);
            return value;
        }
        /// <summary>
        /// This method returns the number of item instances in the specified collection.
        /// </summary>
        public int Count {
            get
            {
                return m_Items.Count;
            }
        }
        /// <summary>
        /// Dumps the specified collection.
        /// </summary>
        public string Dump(string margin)
        {
            // A failure while dumping is logged only at stack-dump level and turned into a marker
            // string, so Dump itself never throws.
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(margin + "ScheduledProtocolCodeSequence\r\n");
                int index = 0;
                foreach (Item module in m_Items)
                {
                    builder.Append(margin + "  Item " + index + "\r\n");
                    ++index;
                    builder.Append(margin + "  " + module.Dump(margin + "    "));
                }
                return builder.ToString();
            }
            catch(Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Dump))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }
            }
            return "*** Dump Error ***";
        }
        /// <summary>
        /// This method validates the object contents.
        /// </summary>
        public void Validate() {
            int count = m_Items.Count;
            // The count is taken once; an item added during validation would be skipped.
            for (int index = 0; index != count; ++index) {
                this[index].Validate();
            }
        }
        /// <summary>
        /// This method reads from an SQ structure.
        /// </summary>
        /// <param name="inputSq">The message to read from.</param>
        public void Read(SQ inputSq) {
            // Items are appended after any existing ones, so reading twice into one collection
            // doubles the entries.
            foreach (Sequence inputMsg in inputSq) {
                Item newItem = new Item();
                newItem.Read(inputMsg);
                m_Items.Add(newItem);
            }
        }
        /// <summary>
        /// This method writes the object into outputSq.
        /// </summary>
        /// <param name="outputSq">Where to write to.</param>
        public void Write(SQ outputSq) {
            foreach (Item item in m_Items) {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// This method writes the entire collection into
        /// the provided output message.
        /// </summary>
        /// <param name="outputMsg">Where to write to.</param>
        public void Write(Sequence outputMsg) {
            // A fresh sequence element is built and replaces any sequence already in the message
            // under the same tag; an empty collection still writes an empty sequence.
            SQ outputSq = new SQ(DicomTag.ScheduledProtocolCodeSequence);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// This method copies this object into the provided object.
        /// </summary>
        /// <param name="to">Where to copy to.</param>
        /// <returns>The object copied to.</returns>
        public Collection CopyTo(Collection to) {
            foreach (Item item in m_Items) {
                // Item.Copy returns object, so the untyped list accepts it without a cast.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        /// <summary>
        /// This method makes a copy of this object.
        /// </summary>
        /// <returns>The new copy.</returns>
        public Collection Copy() {
            return CopyTo(new Collection());
        }
        /// <summary>
        /// This method clears the collection.
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }
        /// <summary>
        /// An enumerator for this collection.
        /// </summary>
        public class Enumerator {
            private int nIndex;
            private Collection m_Collection;
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="collection">This one.</param>
            public Enumerator(Collection collection) {
                m_Collection = collection;
                // Starting at -1 makes the first MoveNext land on index 0; reading Current before
                // that throws through the indexer.
                nIndex = -1;
            }
            /// <summary>
            /// Get the next element.
            /// </summary>
            /// <returns>Returns true if there is a next element.</returns>
            public bool MoveNext() {
                nIndex++;
                return nIndex < m_Collection.Count;
            }
            /// <summary>
            /// The current element (valid when MoveNext returns true).
            /// </summary>
            public Item Current {
                get {
                    return m_Collection[nIndex];
                }
            }
        }
        /// <summary>
        /// This method facilitates enumeration.
        /// </summary>
        /// <returns>The collection as an enumeration.</returns>
        public Enumerator GetEnumerator() {
            // This public GetEnumerator lets foreach run over the collection without implementing
            // IEnumerable.
            return new Enumerator(this);
        }
    }
}
