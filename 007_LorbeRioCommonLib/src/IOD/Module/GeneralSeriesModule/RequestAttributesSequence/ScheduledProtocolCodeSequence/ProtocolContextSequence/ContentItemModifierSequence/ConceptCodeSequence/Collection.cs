using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
    /// <summary>
    /// Sequence ConceptCodeSequence collection
    /// </summary>
	public class Collection
	{

        /// <summary>
        /// Held in an untyped ArrayList, so only the typed indexer and Append methods keep the
        /// contents limited to Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// this[int index] -- indexer to get the specified Sequence ConceptCodeSequence
        /// </summary>
        public Item this[int index]
        {
            get
            {

                // Both accessors reject out-of-range indexes with ArgumentOutOfRangeException; the
                // setter cannot grow the list, so new items must go through Append.
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index,  msg);
                }
                return (Item)m_Items[index];
            }
            set
            {

                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index,  msg);
                }
                m_Items[index] =  value;
            }
        }

        /// <summary>
        /// This flag is stored for callers but is not consulted by Write, which always emits the
        /// sequence element.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        public Mandatories Mandatory
        {
            get { return m_Mandatory;}
            set { m_Mandatory = value;}
        }
        
       /// <summary>
        /// Create new empty sequence item and add it to the Items
        /// </summary>
        public Item Append()
        {
            Item newItem = new Item();
            // The new item is returned so the caller can fill it after it is already in the list.
            return Append(newItem);
        }
        /// <summary>
        /// Add the specified item to the Items
        /// </summary>
        /// <param name="value">An Item to add to the Items</param>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;

        }
        /// <summary>
        /// Get the count of Sequence ConceptCodeSequence
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Dump its contents in a tree-like format for easier visual debugging.
        /// </summary>
        /// <param name="margin">left margin indentation</param>
        /// <returns>the dump string</returns>
        public string Dump(string margin)
        {
            // Any exception while building the dump is logged and turned into a marker string, so
            // dumping never throws to the caller.
            try
            {
                StringBuilder dumpLog = new StringBuilder();
                dumpLog.Append(margin + "ConceptCodeSequence\r\n");

                int i = 0;
                foreach(Item item in m_Items)
                {
                    // Items are numbered from 0 in list order.
                    dumpLog.Append(margin + "  Item " + i.ToString()+"\r\n");
                    ++i;
                    dumpLog.Append(margin + "  " + item.Dump(margin  + "    "));
                }
                return dumpLog.ToString();
            }
            catch(Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
                    Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
            int count = m_Items.Count;
            for(int i = 0; i < count; i++)
            {
                this[i].Validate();
            }
        }
        /// <summary>
        /// Read the contents of each sequence item in the collection.
        /// </summary>
        /// <param name="inputSq">The owning sequence</param>
        public void Read(SQ inputSq)
        {
            // Items are added after any already present, so reading twice without Clear duplicates
            // the contents.
            foreach(Sequence elem in inputSq)
            {
                Item item = new Item();
                item.Read(elem);
                m_Items.Add(item);
            }
        }
        /// <summary>
        /// Write the contents of each SQ (sequence) item 
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach(Item elem in m_Items)
            {
                elem.Write(outputSq);
            }
        }
        /// <summary>
        /// Write the contents of the SQ (sequence) collection to the Msg
        /// </summary>
        public  void Write(Sequence outputMsg)
        {
            // The sequence element is written even when the collection is empty, giving an empty
            // sequence, and Replace overwrites any earlier one under the same tag.
            SQ seq = new SQ(DataElement.DicomTag.ConceptCodeSequence);
            Write(seq);
            outputMsg.Add(seq, Sequence.DupFlag.Replace);
        }
        public Collection CopyTo(Collection to)
        {
            // Each item is deep-copied, and items are appended to what the target already holds.
            foreach(Item item in m_Items)
                to.m_Items.Add(item.Copy());
            return to;
        }
        public Collection Copy()
        {
            return this.CopyTo(new Collection());
        }
        public void Clear()
        {
            m_Items.Clear();
        }
        #region Enumerator support
        /// <summary>
        /// A helper class for the Collection
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }
            
            /// <summary>
            /// Gets the 'current' item in the enumeration.
            /// </summary>
            public Item Current { get { return m_Collection[nIndex];} }

            /// <summary>
            /// Moves the 'current' to the next item in the enumeration.
            /// </summary>
            public  bool MoveNext()
            {
                // The index starts at -1, so Current is valid only after MoveNext returns true;
                // the collection is read live, and changes during enumeration change what is
                // returned.
                ++nIndex;
                return (nIndex < m_Collection.Count);
            }

        }
        /// <summary>
        /// Gets an instance of the Collection.Enumerator
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        #endregion
    }
} // End namespace
