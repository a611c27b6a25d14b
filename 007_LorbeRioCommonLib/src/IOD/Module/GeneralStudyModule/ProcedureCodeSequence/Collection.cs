using System;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LogInfo=LorbeRio.Common.Lib.LogInfo;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ProcedureCodeSequence {
    
    
    /// <summary>
    /// 0008,1032 - .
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
            get {
                // Indices run from 0 to Count - 1. Anything outside that range throws
                // ArgumentOutOfRangeException, so an empty sequence rejects every index.
                if (index < 0 || index >= m_Items.Count) {
                    string error_message = String.Format(
                        "Sequence ProcedureCodeSequence element #{0} does not exist", index.ToString());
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
                        "Sequence ProcedureCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException(
                        "index", (object) index, error_message);
                }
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
                result.Append(margin + "ProcedureCodeSequence\r\n");
                int n = 0;
                foreach(Item item in m_Items)
                {
                    result.Append(margin + "  Item " + n + "\r\n");
                    n++;
                    // Item.Dump currently returns a fixed placeholder, so each entry shows only
                    // its index line followed by that text.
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
            SQ outputSq = new SQ(DicomTag.ProcedureCodeSequence);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Copy into
        /// </summary>
        /// <param name="to">Data</param>
        public Collection CopyTo(Collection to) {
            foreach(Item item in m_Items) {
                // Item.Copy returns object, and the untyped list accepts it without a cast. The
                // indexer's cast later depends on it being an Item.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        /// <summary>
        /// Copy
        /// </summary>
        public Collection Copy() {
            // The new collection's Mandatory stays Unspecified. Only the items are copied, not the
            // flag.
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
            int nIndex;
            Collection m_Collection;
            
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="collection">The collection to enumerate</param>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // The index starts at -1, so Current is only valid after the first MoveNext
                // returns true.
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

        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

        private Mandatories m_Mandatory = Mandatories.Unspecified;

        #endregion // Private Members
            
    } // end Collection class
} // end LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ProcedureCodeSequence namespace
