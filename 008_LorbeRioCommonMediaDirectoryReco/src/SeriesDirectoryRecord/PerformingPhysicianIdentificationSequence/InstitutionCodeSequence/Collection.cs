using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.InstitutionCodeSequence
{
    /// <summary>
    /// SeriesDirectoryRecord / PerformingPhysicianIdentificationSequence / InstitutionCodeSequence
    /// PS 3.3-2003
    /// </summary>
    public class Collection
    {
        // Properties
        //////////
        /// <summary>
        /// Return item by nIndex number
        /// </summary>
        public Item this[int index]
        {
            get 
            {
                // Valid indexes run from 0 to Count-1; an empty collection rejects every index,
                // including 0.
                if (index < 0 || index >= m_Items.Count)
                {
                    string text = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException ("index", index, text);
                }
                return (Item)m_Items[index]; 
            }
            set 
            { 
                // The setter only replaces an existing slot and never grows the collection, so new
                // items must go through Append.
                if (index < 0 || index >= m_Items.Count)
                {
                    string text = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException ("index", index, text);
                }
                m_Items[index] = value; 
            }
        }

        /// <summary>
        /// Descript if a item must be present into the collection or not
        /// taking values from DataElement.Mandatory enum
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        // Methods
        //////////

        /// <summary>
        /// Append an item to the collection using added Item instance
        /// </summary>
        public Item Append()
        {
            // Builds a fresh item whose own elements are created empty in its constructor.
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Append an item to the collection
        /// </summary>
        public Item Append(Item value)
        {
            // Adds the instance itself, not a copy, so later changes by the caller show up in this
            // collection.
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Returns number of items contained into the collection
        /// </summary>
        public int Count 
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Returns a string version of the object data values
        /// </summary>
        /// <param name="margin">indent line string separator</param>
        public string Dump(string margin)
        {
            try
            {
                var dumpText = new StringBuilder();
                // Header line first, then one "Item n" line per entry, numbered from 0.
                dumpText.Append(margin + "InstitutionCodeSequence" + "\r\n");
                var i=0;
                foreach (Item item in m_Items)
                {
                    dumpText.Append(margin + "  Item " + i.ToString() + "\r\n");
                    ++i;

                    dumpText.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return dumpText.ToString();
            }
            catch(Exception ex)
            {
                // A failing item Dump is logged and turned into a marker string, so printing never
                // throws.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validate sequence for table 3.10-3 mandatory checking
        /// </summary>
        public void Validate()
        {
            // Stops at the first item that fails its own check, because item Validate is allowed
            // to throw.
            int forLimit = m_Items.Count;
            
            for (int i=0; i<forLimit; ++i)
            {
                this[i].Validate();        
            }
        }

        /// <summary>
        /// Reads sequence data values from incoming sequence element
        /// </summary>
        /// <param name="inputSq">sequence from where reads values</param>
        public void Read(SQ inputSq)
        {
            // Each nested item becomes a new Item appended after any already held, so reading
            // twice doubles the entries.
            foreach (Sequence value in inputSq)
            {
                Item item = new Item();
                item.Read(value);
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Encapsulates collection content writting an Sequence element
        /// into message passed as parameter
        /// </summary>
        public void Write(SQ outputSq)
        {
            // Every item adds its own new item to outputSq, in collection order.
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Encapsulates collection content writting an Sequence element
        /// into message passed as parameter
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            // Wraps the items in a sequence element with this tag and replaces any element with
            // the same tag already in outputMsg.
            var outputSq = new SQ(0x00080082);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Duplicate this collection and all conatining objects
        /// </summary>
        /// <param name="to">target object</param>
        public Collection CopyTo (Collection to)
        {
            foreach(Item item in m_Items)
            {
                // Copies each item deeply, so the target shares no Item with this collection;
                // existing items in "to" are kept.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        /// <summary>
        /// Duplicate this item
        /// </summary>
        public Collection Copy ()
        {
            return CopyTo(new Collection());
        }
        /// <summary>
        /// Remove all elements from this sequence
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Gets a sequence enumerator
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator (this);
        }

        // Private stuff

        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Defaults to optional, so DoWrite in the owning item writes this sequence only when it
        /// holds items.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// Sequence enumerator
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts before the first item; Current is only valid after MoveNext has returned
                // true.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_Collection.Count;
            }

            public Item Current
            {
                // Goes through the range-checked indexer, so reading Current past the end throws
                // ArgumentOutOfRangeException.
                get { return m_Collection[nIndex]; }
            }
        }
    }
}
