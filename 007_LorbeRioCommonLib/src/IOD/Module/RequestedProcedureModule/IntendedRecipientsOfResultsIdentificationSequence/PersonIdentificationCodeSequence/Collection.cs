/*
 * Holds an ordered, growable list of Item entries for the PersonIdentificationCodeSequence and
 * moves them to and from the SQ and Sequence containers of the DataElement library. Read turns
 * each nested Sequence of an input SQ into a new Item. Write works the other way, adding one SQ
 * item per stored Item, and can also wrap the result in a new SQ and put it into a parent
 * Sequence. Copy makes per-item copies rather than sharing the Item instances. The nested
 * Enumerator walks the list through the bounds-checked indexer, which lets callers use foreach.
 */
using LorbeRio.Logger;
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.PersonIdentificationCodeSequence
{
    public class Collection
    {
        #region Data Store
        /// <summary>
        /// Untyped ArrayList, so every read casts back to Item; holds the items in the order they
        /// were appended or read.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        #endregion // Data Store
        
        /// <summary>
        /// Starts as Unspecified and changes only through the Mandatory accessor; nothing else in
        /// this class sets it.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        #region Item Accessor
        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count-1. On an empty collection every index fails
                // here, so index 0 throws rather than returning null.
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
                }
                
                return (Item) m_Items[index];
            }
            set
            {
                // The setter only replaces an existing slot; to add one, use Append.
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
                }
                
                m_Items[index] = value;
            }
        }
        #endregion // Item Accessor
        
        #region Mandatory Flag Accessor
        public Mandatories Mandatory
        {
            get
            {
                return m_Mandatory;
            }
            
            set
            {
                m_Mandatory = value;
            }
        }
        #endregion    // Mandatory Flag Accessor
        
        #region Append Item #1
        /// <summary>
        /// Appends a freshly constructed Item, whose ten elements all start empty and Optional, and
        /// returns it so the caller can fill it in place.
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }
        #endregion // Append Item #1
        
        #region Append Item #2
        /// <summary>
        /// Stores the given reference without a null or duplicate check, so the same Item instance
        /// can sit in two slots, and later edits to it show up in the collection.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }
        #endregion // Append Item #2
        
        #region Property Count
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        #endregion // Property Count
        
        #region Dumping Data
        /// <summary>
        /// For margin "" and two items the text begins "PersonIdentificationCodeSequence\r\n  Item
        /// 0\r\n  ", followed by the first item's own dump indented by four spaces.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                System.Text.StringBuilder dump = new System.Text.StringBuilder();
                dump.Append(margin + "PersonIdentificationCodeSequence\r\n");
                
                int index = 0;
                foreach (Item item in m_Items)
                {
                    dump.Append(margin + "  " + "Item " + index.ToString() + "\r\n");
                    index++;
                    dump.Append(margin + "  " + item.Dump(margin + "    "));
                }
                
                return dump.ToString();
            }
            catch (Exception x)
            {
                // Any exception during the dump is logged only when the subsystem's Error level is
                // enabled, and the caller always gets a marker string instead of an exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, x);
                return "*** Dump Error ***";
            }
        }
        #endregion // Dumping Data

        #region Validation
        /// <summary>
        /// Calls Validate on each item in order through the indexer, so the first item that throws
        /// stops the loop.
        /// </summary>
        public void Validate()
        {
            int imax = m_Items.Count;
            for (int i = 0; i < imax; i++)
                this[i].Validate();
        }
        #endregion    // Validation
        
        #region Reader/Writer
        /// <summary>
        /// Adds items to whatever is already stored, without clearing first, so calling Read twice
        /// on the same SQ doubles the item count.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence seq in inputSq)
            {
                Item item = new Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }
        
        /// <summary>
        /// Each Item.Write adds its own new item to outputSq, so the output keeps this collection's
        /// order.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        
        /// <summary>
        /// Builds a fresh SQ with tag 0x00401101, fills it through Write(SQ), and hands it to the
        /// parent with the Replace duplicate flag.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ sq = new SQ(0x00401101);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }
        #endregion // Reader/Writer
        
        #region Copying Data
        /// <summary>
        /// Appends copies after any items that are already in the target; the target is not
        /// cleared, and the returned reference is the same object as to.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
                to.m_Items.Add(item.Copy());
            
            return to;
        }
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }
        #endregion // Copying Data

        #region Function clear
        /// <summary>
        /// Removes all items from list
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }
        #endregion // Function clear
        
        #region GetEnumerator
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        #endregion // GetEnumerator
        
        #region Implementation of IEnumerator
        /// <summary>
        /// Supports foreach through the GetEnumerator pattern rather than the IEnumerator
        /// interface. The index starts at -1, so reading Current before the first MoveNext, or
        /// after MoveNext returns false, throws ArgumentOutOfRangeException from the indexer.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;
            public Enumerator(Collection collection)
            {
                this.m_Collection = collection;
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
        #endregion // Implementation of IEnumerator
    }
}
