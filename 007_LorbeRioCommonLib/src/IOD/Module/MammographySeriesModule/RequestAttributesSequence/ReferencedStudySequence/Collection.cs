using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence
{
    // *** Collection ********************************************

    /// <summary>
    /// Supports an Attribute Sequence of referenced studies
    /// </summary>
    public class Collection
    {
        // *** Collection - Members ********************************************

        /// <summary>
        /// Item array
        /// </summary>
        private ArrayList m_Items = new ArrayList();

        // *** Collection - Properties ************************************

        /// <summary>
        /// Indexer
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // Reads are bounds-checked here, so an index outside 0..Count-1 throws
                // ArgumentOutOfRangeException rather than the list's own exception.
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ReferencedStudySequence element #{0} does not exist",
                                               index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item) m_Items[index];
            }
            // The setter only replaces an existing entry; it never grows the list, so new entries
            // must go through Append.
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ReferencedStudySequence element #{0} does not exist",
                                               index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }

        // *** Collection - Properties ************************************

        /// <summary>
        /// Mandatory
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// Stored and returned only; nothing in this class reads it when validating or writing, so
        /// it has no effect on output here.
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        // *** Collection - Methods ********************************************

        /// <summary>
        /// Append a new item at the end of the array
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            // Returns the same instance that was stored, so callers can fill in the new entry
            // after it is already in the list.
            return Append(item);
        }

        // *** Collection - Methods ********************************************

        /// <summary>
        /// Append an item at the end of the array
        /// </summary>
        public Item Append(Item value)
        {
            // Null and duplicate references are accepted as they are; a null entry makes Dump,
            // Validate, Write and CopyTo fail later.
            m_Items.Add(value);
            return value;
        }

        // *** Collection - Properties ************************************

        /// <summary>
        /// Number of items in the array
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }

        // *** Collection - Methods ********************************************

        /// <summary>
        /// Dump contents
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder dump = new StringBuilder();

                dump.Append(margin + "ReferencedStudySequence\r\n");
                int i = 0;
                foreach (Item item in m_Items)
                {
                    dump.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    // Each item's own Dump returns a fixed text, so this shows only headers and
                    // that text per item.
                    dump.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return dump.ToString();
            }
            catch (Exception ex)
            {
                // Any failure is logged and turned into a marker string, so Dump never throws to
                // its caller.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, ex);

                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validate that contents are correct
        /// </summary>
        public void Validate()
        {
            int len = m_Items.Count;
            // Goes through the checked indexer, so every entry is validated in list order and the
            // first failure stops the rest.
            for (int i = 0; i < len; i++)
            {
                this[i].Validate();
            }
        }

        // ****************************************************************************

        /// <summary>
        /// Read data from a specified DICOM message.
        /// </summary>
        public void Read(SQ inputSq)
        {
            Item newItem;
            // Entries are appended after any already present; Read does not clear first, so
            // reading twice doubles the list.
            foreach (Sequence item in inputSq)
            {
                newItem = new Item();
                newItem.Read(item);
                m_Items.Add(newItem);
            }
        }

        /// <summary>
        /// Write data to the specified target.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        /// <summary>
        /// Write data to the specified msg.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            // Group 0x0008, element 0x1110 is the tag under which this sequence is written into
            // the message.
            SQ sq = new SQ(new DicomTag((ushort) 0x0008, (ushort) 0x1110));
            Write(sq);
            // Replace means an existing element with the same tag is overwritten, so writing twice
            // leaves one copy, not two.
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }

        // ****************************************************************************

        // Copy members to another Collection
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Item.Copy returns object, so a copied entry goes into the list without a type
                // check; the indexer casts it back to Item on read.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        // Create a copy of this Collection
        public Collection Copy()
        {
            return (Collection) CopyTo(new Collection());
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        // ****************************************************************************

        /// <summary>
        /// Retrieve the collection item by item.
        /// Usage:- foreach (Item item in collection) {...}
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        // ****************************************************************************

        /// <summary>
        /// Collection enumerator class.
        /// </summary>
        public class Enumerator
        {
            // Load the collection enumerator
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts before the first entry so the first MoveNext moves to index 0 and an
                // empty list yields nothing.
                nIndex = -1;
            }

            // Advance to the next element in the collection
            public bool MoveNext()
            {
                nIndex++;
                // Count is read on every call, so entries appended during a foreach are also
                // visited.
                return (nIndex < m_Collection.Count);
            }

            // Return the current element
            public Item Current
            {
                // Uses the checked indexer, so reading Current before MoveNext or after the end
                // throws.
                get { return m_Collection[nIndex]; }
            }

            private int nIndex;
            private Collection m_Collection;
        }
    }
}
