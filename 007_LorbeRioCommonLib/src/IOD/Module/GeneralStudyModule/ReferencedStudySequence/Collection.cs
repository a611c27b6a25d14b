using System;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LogInfo=LorbeRio.Common.Lib.LogInfo;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferencedStudySequence {
    
    
    /// <summary>
    /// 0008,1110 - .
    /// </summary>
    public class Collection 
    {
        /// <summary>
        /// Create a item by the index
        /// </summary>
        /// <param name="index">The index</param>
        /// <returns>The item</returns>
        public Item this[int index]
        {
            // Indices run from 0 to Count - 1. Anything outside that range throws
            // ArgumentOutOfRangeException, so an empty sequence rejects every index.
            get {
                if (index < 0 || index >= m_Items.Count) {
                    string error_message = String.Format(
                        "Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException(
                        "index", (object) index, error_message);
                }
                return (Item) m_Items[index];
            }
            // The setter only replaces an existing slot and never grows the list, so new items
            // must go through Append.
            set {
                if (index < 0 || index >= m_Items.Count) {
                    string error_message = String.Format(
                        "Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException(
                        "index", (object) index, error_message);
                }
                // The value is stored as given, not copied, so later edits through either
                // reference show up in the other.
                m_Items[index] = value;
            }
        }
        
        /// <summary>
        /// The mandatory for the Sequence (use for send check)
        /// </summary>
        public Mandatories Mandatory
        {
            // This flag is only stored here. Neither Write nor Validate in this class reads it.
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }
        
        /// <summary>
        /// Create and append a new item
        /// </summary>
        /// <returns>The item</returns>
        public Item Append()
        {
            // The new item starts with every element empty and Optional, as set by the Item
            // constructor.
            Item newItem = new Item();
            return Append(newItem);
        }
        
        /// <summary>
        /// Append a new item
        /// </summary>
        /// <param name="value">The new item</param>
        /// <returns>the item</returns>
        public Item Append(Item value)
        {
            // The same reference is kept and returned, so the caller can keep filling the item
            // after appending it. Appending one item twice adds it twice.
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// The number of items in the sequence.
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }
        #region Methods

        /// <summary>
        /// Dump message for debuging
        /// </summary>
        /// <param name="margin">Margin for message</param>
        public string Dump(string margin)
        {
            // A failure inside an item's dump is logged, not rethrown, and the caller gets a fixed
            // error string instead of partial text.
            try {
                StringBuilder result = new StringBuilder();
                result.Append(margin + "ReferencedStudySequence\r\n");
                int n = 0;
                foreach(Item item in m_Items)
                {
                    // Items are numbered from 0 in the order they were appended or read.
                    result.Append(margin + "  Item " + n + "\r\n");
                    n++;
                    result.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return result.ToString();
            }
            catch (Exception ee)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ee);
                }
            }
            return "*** Dump Error ***";
        }

        /// <summary>
        /// Validate message
        /// </summary>
        public void Validate() {
            // Validation stops at the first item whose check throws, so later items are not
            // checked.
            int n = m_Items.Count;
            for(int i=0; i<n; i++) {
                this[i].Validate();
            }
        }
            
        /// <summary>
        /// Read from file
        /// </summary>
        /// <param name="inputSq">Data read from file</param>
        public void Read(SQ inputSq)
        {
            // Each nested data set in the input becomes one new item, appended after any items
            // already held. Call Clear first to replace the contents instead of adding to them.
            foreach(Sequence sq in inputSq)
            {
                Item item = new Item();
                item.Read(sq);
                m_Items.Add(item);
            }
        }
        
        /// <summary>
        /// Write to file
        /// </summary>
        /// <param name="outputSq">Data write to file</param>
        public void Write(SQ outputSq)
        {
            // Each item adds its own nested data set to outputSq, in list order.
            foreach(Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        
        /// <summary>
        /// Write to data set
        /// </summary>
        /// <param name="outputMsg">Data</param>
        public void Write(Sequence outputMsg) {
            // The sequence is built fresh on every call. Replace swaps out any earlier copy in the
            // data set, and an empty collection still writes an empty sequence.
            SQ outputSq = new SQ(DicomTag.ReferencedStudySequence);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Copy into
        /// </summary>
        /// <param name="to">Data</param>
        public Collection CopyTo(Collection to) {
            // Items are deep copies, but they are added after whatever "to" already holds. Copying
            // into a non-empty target therefore merges the two lists.
            foreach(Item item in m_Items) {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        /// <summary>
        /// Copy
        /// </summary>
        public Collection Copy() {
            return CopyTo(new Collection());
        }
        
        /// <summary>
        /// Remove all items
        /// </summary>
        public void Clear() {
            m_Items.Clear();
        }
        
        /// <summary>
        /// Get an enumerator over the items
        /// </summary>
        /// <returns>The enumerator</returns>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        
        /// <summary>
        /// Enumerator over the items of the collection
        /// </summary>
        public class Enumerator
        {
            /// <summary>
            /// The index starts at -1, so Current is only valid after the first MoveNext returns
            /// true.
            /// </summary>
            int nIndex;
            Collection m_Collection;
            
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="collection">The collection to enumerate</param>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }
            
            /// <summary>
            /// Move to the next item
            /// </summary>
            /// <returns>True while an item is available</returns>
            public bool MoveNext()
            {
                nIndex++;
                // Count is read on every step, so items appended during the walk are visited too.
                return (nIndex < m_Collection.Count);
            }
            
            /// <summary>
            /// The current item
            /// </summary>
            public Item Current 
            {
                get {
                    // Reading Current before MoveNext, or after it has returned false, throws
                    // through the indexer's range check.
                    return m_Collection[nIndex];
                }
            }
            
        } // end Enumerator class
        
        #endregion // Methods
        
        #region Private Members

        /// <summary>
        /// The list is untyped. The casts in the indexer hold only because every add path stores an
        /// Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

        private Mandatories m_Mandatory = Mandatories.Unspecified;

        #endregion // Private Members
            
    } // end Collection class
} // end LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferencedStudySequence namespace
