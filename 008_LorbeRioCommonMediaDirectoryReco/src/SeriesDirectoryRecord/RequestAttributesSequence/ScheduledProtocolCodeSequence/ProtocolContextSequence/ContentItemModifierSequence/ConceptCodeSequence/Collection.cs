using System;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
    public class Collection
    {
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            /// <summary>
            /// Initializes a new instance of the <see cref="Enumerator"/> class.
            /// </summary>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts one before the first item so the first MoveNext lands on index 0, which
                // lets foreach work through the duck-typed GetEnumerator without IEnumerable.
                nIndex = -1;
            }

            /// <summary>
            /// Move/Increment the index to the next Sequence item.
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                // Count is read on every step, so items appended during a walk are visited and
                // clearing ends it; there is no version check as with the framework enumerators.
                return (nIndex < m_Collection.Count);
            }

            /// <summary>
            /// Returns the current Sequence.Item.
            /// </summary>
            public  Item Current
            {
                // Reading before the first MoveNext or after it returns false hits the indexer's
                // range check and throws ArgumentOutOfRangeException.
                get { return m_Collection[nIndex]; }
            }
        }

        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        private Mandatories m_Mandatory = Mandatories.Optional;

        /// <summary>
        /// Get/Set a Sequence Item by its index.
        /// </summary>
        public Item this[int index] 
        {
            get
            {
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string dtl = String.Format(
                        "Sequence ConceptCodeSequence element #{0} does not exist",
                        index.ToString()
                    );
                    throw new ArgumentOutOfRangeException(
                        "index", index, dtl
                    );
                }

                return (Item)m_Items[index];
            }
            set
            {
                // The setter only replaces existing slots; growing the list goes through Append,
                // so index == Count is rejected here too.
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string dtl = String.Format(
                        "Sequence ConceptCodeSequence element #{0} does not exist", 
                        index.ToString()
                    );
                    throw new ArgumentOutOfRangeException(
                        "index", index, dtl
                    );
                }

                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Get/Set Sequence Mandatory status. Used to specify whether the entire Sequence is mandatory.
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }
        
        /// <summary>
        /// Convenience method to Append a Sequence Item.
        /// </summary>
        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

        /// <summary>
        /// Convenience method to Append a Item to a Sequence.
        /// </summary>
        /// <param name="value"></param>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Get the number of Items in the Sequence.
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Dump formatted Sequence contents.
        /// </summary>
        /// <param name="margin"></param>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(margin + "ConceptCodeSequence\r\n");
                int nItemNum = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + nItemNum.ToString() + "\r\n");
                    nItemNum++;
                    // The item is indented two spaces past the "Item n" header and passes a
                    // four-space margin down, e.g. margin "" gives "  Item 0" then content at four
                    // spaces.
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return sb.ToString();
            }
            catch (Exception e)
            {
                // Any failure while dumping is logged and turned into a marker string, so
                // diagnostic output never throws to the caller.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validate the Sequence - calls validate on each of its Items.
        /// </summary>
        public void Validate(  )
        {
            int nItems = m_Items.Count;
            for (int n = 0; n < nItems; n++)
            {
                // Items are checked in order and the first exception from an item stops the rest;
                // an empty sequence passes, since Mandatory is not consulted here.
                this[n].Validate();
            }
        }

        /// <summary>
        /// Read Sequence Items from a DCM formatted Message Stream.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence seq in inputSq)
            {
                Item newItem = new Item();
                // Items are appended after any already present, so reading into a non-empty
                // collection keeps the old entries in front.
                newItem.Read(seq);
                m_Items.Add(newItem);
            }
        }

        /// <summary>
        /// Write Sequence to a DCM formatted Message Stream.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                // Each item writes itself into the given SQ in list order, which sets the item
                // order in the output.
                item.Write(outputSq);
            }
        }

        /// <summary>
        /// Write Sequence to a DCM formatted Message Stream.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            // The SQ element is built and filled before being added, so the parent only ever
            // receives a complete sequence; adding a second ConceptCodeSequence to the same parent
            // throws instead of replacing or merging.
            SQ dataElemSq=new SQ(DicomTag.ConceptCodeSequence);
            Write(dataElemSq);
            outputMsg.Add(dataElemSq, Sequence.DupFlag.Error);
        }

        /// <summary>
        /// Copy the Sequence Items to a specified Collection.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Each item is copied with Item.Copy, not shared, and appended after whatever the
                // target already holds; copying into the same collection would change m_Items
                // while it is being walked and fail.
                to.m_Items.Add(item.Copy());
            }

            return to;
        }

        /// <summary>
        /// Copy entire Sequence.
        /// </summary>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        /// <summary>
        /// Clear the Sequence.
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Returns an instance of Enumerator.Enumerator class.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator( this );
        }


    }
}
