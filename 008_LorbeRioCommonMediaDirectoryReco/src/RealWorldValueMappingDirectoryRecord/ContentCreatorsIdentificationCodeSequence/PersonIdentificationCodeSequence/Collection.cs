/*
 * Holds an ordered, growable list of Item entries for a nested sequence and moves them to and from
 * the library's SQ and Sequence data elements. Read appends one Item per entry of an input SQ.
 * Write either fills a given SQ or builds a new SQ tagged PersonIdentificationCodeSequence and
 * adds it to a Sequence with the Replace duplicate flag. Copy builds a new collection from
 * per-item copies, Dump renders an indented text tree, and a nested enumerator supports foreach.
 * Mandatory is stored beside the items, but none of the shown methods reads it.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
{
    public class Collection
    {
        #region Private members
        /// <summary>
        /// Untyped list: every entry added by the shown methods is an Item, and the indexer casts
        /// it back to Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory =
            LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
        #endregion Private members

        #region Public properties

        /// <summary>
        /// Both accessors accept only 0 to Count-1. With 3 items, index 3 throws
        /// ArgumentOutOfRangeException rather than growing the list, so new entries must go through
        /// Append.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if ((index < 0) ||
                    (index >= m_Items.Count))
                {
                    string strExceptionMessage = string.Format(
                        "Sequence PersonIdentificationCodeSequence element #{0} does not exist",
                        index.ToString()
                        );
                    throw new System.ArgumentOutOfRangeException(
                        "index",
                        index,
                        strExceptionMessage);
                }

                return (Item)m_Items[index];
            }
            set
            {
                if ((index < 0) ||
                    (index >= m_Items.Count))
                {
                    string strExceptionMessage = string.Format(
                        "Sequence PersonIdentificationCodeSequence element #{0} does not exist",
                        index.ToString()
                        );
                    throw new System.ArgumentOutOfRangeException(
                        "index",
                        index,
                        strExceptionMessage);
                }

                m_Items[index] = value;
            }
        }// Item property

        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get
            {
                return m_Mandatory;
            }
            set
            {
                m_Mandatory = value;
            }
        }// Mandatory property

        #endregion Public properties

        #region Public methods

        public Item Append()
        {
            Item newItem = new Item();
            // Appends a fresh empty Item and returns it, so the caller can fill it in place.
            return Append(newItem);
        }// Append()

        public Item Append(Item value)
        {
            // Stores the given reference itself, so later changes to that object show in the
            // collection.
            m_Items.Add(value);
            return value;
        }// Append()

        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }// Count

        // Dump element and all its nested items to
        // string and return it
        public string Dump(string margin)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(margin + "PersonIdentificationCodeSequence\r\n");
                int i = 0;
                foreach (Item item in m_Items)
                {
                    // Items are numbered from 0. With margin "", this writes "  Item 0", then the
                    // item's own dump, prefixed by two spaces and called with margin "    ".
                    sb.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return sb.ToString();
            }
            catch (System.Exception ex)
            {
                // Any failure is logged only if the Error level is enabled. A fixed marker string
                // is returned instead of partial output, so Dump never throws.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                }

                return "*** Dump Error ***";
            }
        }// Dump()

        public void Validate()
        {
            // Items are checked in list order. If one item's Validate throws, the items after it
            // are not checked.
            int Count = m_Items.Count;
            for (int i = 0; i < Count; i++)
            {
                this[i].Validate();
            }
        }// Validate()

        public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
        {
            // Adds to the items already held rather than replacing them, so call Clear first to
            // load fresh data.
            foreach (LorbeRio.Common.Lib.DataElement.Sequence sqItem in inputSq)
            {
                Item item = new Item();
                item.Read(sqItem);

                m_Items.Add(item);
            }
        }// Read()

        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                // Every item writes into the same SQ, in list order.
                item.Write(outputSq);
            }
        } // Write()

        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // A new SQ is built on each call, so repeated writes do not accumulate items inside
            // one SQ.
            LorbeRio.Common.Lib.DataElement.SQ newSq =
                new LorbeRio.Common.Lib.DataElement.SQ(LorbeRio.Common.Lib.DataElement.DicomTag.PersonIdentificationCodeSequence);

            this.Write(newSq);

            outputMsg.Add(
                newSq,
                LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace
                );
        }// Write()

        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Each item is copied through its Copy method and added after whatever the target
                // already holds.
                to.m_Items.Add(item.Copy());
            }

            return to;
        }// CopyTo()

        public Collection Copy()
        {
            return this.CopyTo(new Collection());
        }// Copy()

        public void Clear()
        {
            m_Items.Clear();
        }// Clear()

        #endregion Public methods

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }// GetEnumerator()

        public class Enumerator
        {
            /// <summary>
            /// Starts at -1 so the first MoveNext lands on index 0. Reading Current before
            /// MoveNext, or after MoveNext returns false, goes through the indexer and throws.
            /// </summary>
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_Collection.Count;
            }

            public Item Current
            {
                get
                {
                    return m_Collection[nIndex];
                }
            }
        }// class Enumerator
    }// class Collection

}// namespace LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
