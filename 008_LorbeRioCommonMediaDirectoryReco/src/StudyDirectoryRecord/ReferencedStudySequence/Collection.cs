/*
 * Holds the ordered items of the sequence element with tag (0008,1110), each an Item carrying two
 * UI elements. Read adds a new Item for every item in the incoming SQ and lets Item.Read pick its
 * group 0008 elements. Write(SQ) has each Item add its own SQ item and fill it. Write(Sequence)
 * builds the SQ for this tag and adds it to the message. Copy, Dump and Validate walk the list in
 * order and delegate to each Item.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferencedStudySequence {
    // THIS IS A GENERATED FILE - DO NOT MODIFY

    using System;
    using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Logger;

    public class Collection
    {
        /// <summary>
        /// Bounds are checked before every get or set, so assigning through the indexer only
        /// replaces an existing entry and never extends the list.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string format = "Sequence ReferencedStudySequence element #{0} does not exist";
                    string msg = string.Format(format, index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string format = "Sequence ReferencedStudySequence element #{0} does not exist";
                    string msg = string.Format(format, index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Stored as an untyped ArrayList; the indexer, Dump, Write and CopyTo all cast entries to
        /// Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        private Mandatories m_Mandatory = Mandatories.Optional;

        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Appends a new Item whose two UIDs are created empty and marked Req, and returns it for
        /// filling.
        /// </summary>
        public Item Append()
        {
            Item item = new Item();

            return Append(item);
        }

        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        /// <summary>
        /// Indents "Item n" headers by two spaces and passes margin plus four spaces to each item.
        /// If any step throws, the error is logged when the Error level is enabled and "*** Dump
        /// Error ***" is returned instead of partial text.
        /// </summary>
        public string Dump(string margin)
        {
            #pragma warning disable 0168
            try
            {
                #pragma warning restore 0168

                System.Text.StringBuilder dumpMsg = new System.Text.StringBuilder();

                dumpMsg.Append(margin + "ReferencedStudySequence\r\n");
                int item = 0;
                foreach (Item itemObj in m_Items)
                {
                    dumpMsg.Append(margin + "  Item " + item.ToString() + "\r\n");
                    item++;
                    dumpMsg.Append(margin + "  " + itemObj.Dump(margin + "    "));
                }

                return dumpMsg.ToString();
            }

            #pragma warning disable 0168
            catch (Exception ex)
            {
                #pragma warning restore 0168

                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Calls Item.Validate in list order, which checks the value count of both UIDs.
        /// </summary>
        public void Validate()
        {
            for (int item = 0, max = m_Items.Count; item < max; item++)
            {
                this[item].Validate();
            }
        }

        /// <summary>
        /// Does not clear first, so reading into a non-empty collection keeps the old items ahead
        /// of the new ones.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence inputItem in inputSq)
            {
                Item itemObj = new Item();
                itemObj.Read(inputItem);
                m_Items.Add(itemObj);
            }
        }

        public void Write(SQ outputSq)
        {
            foreach (Item itemObj in m_Items)
            {
                itemObj.Write(outputSq);
            }
        }

        /// <summary>
        /// Passes the Error duplicate flag when adding to outputMsg. The SQ is built and added even
        /// with zero items.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ outputSq = new SQ((DicomTag)0x81110);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Error);
        }

        /// <summary>
        /// Each copy comes from Item.Copy, which gives a new Item holding copies of both UI
        /// elements. The target keeps its existing entries.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        public class Enumerator
        {
            /// <summary>
            /// Begins before the first element; MoveNext must be called once before Current is
            /// valid.
            /// </summary>
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }

            public Boolean MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }

            /// <summary>
            /// Goes through the collection's indexer, so an out-of-range position throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
        }
    }
}
