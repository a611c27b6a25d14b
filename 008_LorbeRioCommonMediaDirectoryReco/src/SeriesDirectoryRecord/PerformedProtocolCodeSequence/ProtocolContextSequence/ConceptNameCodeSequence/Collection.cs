/*
 * Keeps an ordered list of Item objects for the ConceptNameCodeSequence and converts it to and
 * from an SQ element. Read turns each Sequence of an incoming SQ into a new Item, and
 * Write(Sequence) wraps the items in a new SQ tagged ConceptNameCodeSequence and adds it to a
 * message. Items sit in a non-generic ArrayList and are cast back to Item when the indexer reads
 * them. Copy builds a new collection from each item's Copy result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using DataElement = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
    public class Collection
    {
        // This public indexer provides direct access to the list contents
        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1, so with three items index 3 throws here.
                if (index < 0 || index >= m_Items.Count)
                {
                    String a_Description = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, a_Description);
                }
                return (Item)m_Items[index];
            }
            set
            {
                // The setter only replaces an existing slot and cannot grow the list; new items go
                // through Append.
                if (index < 0 || index >= m_Items.Count)
                {
                    String a_Description = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, a_Description);
                }
                m_Items[index] = value;
            }
        }


        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        public DataElement.Mandatories Mandatory
        {
            get
            {
                return (this.m_Mandatory);
            }
            set
            {
                this.m_Mandatory = value;
            }
        }

        /// <summary>
        /// Returns the new empty Item so the caller can fill its fields in place after it is
        /// already in the list.
        /// </summary>
        public Item Append()
        {
            Item tempItem = new Item();
            return this.Append(tempItem);
        }

        public Item Append(Item value)
        {
            // The reference is stored without a copy or a duplicate check, so appending the same
            // Item twice lists it twice.
            this.m_Items.Add(value);
            return value;
        }


        public Int32 Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        public String Dump(String margin)
        {
            try
            {
                System.Text.StringBuilder text = new System.Text.StringBuilder();

                // With margin "" the output starts "ConceptNameCodeSequence", then "  Item 0"
                // followed by that item's own dump, indented four spaces deeper.
                text.Append(margin + "ConceptNameCodeSequence\r\n");
                Int32 index = 0;
                foreach (Item value in this.m_Items)
                {
                    text.Append(margin + "  Item " + index.ToString() + "\r\n");
                    index++;
                    text.Append(margin + "  " + value.Dump(margin + "    "));
                }
                return (text.ToString());
            }
            catch (Exception e)
            {
                // Any exception while dumping is logged at Error level, if that level is enabled,
                // and replaced by a fixed marker string rather than rethrown.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
                return ("*** Dump Error ***");
            }
        }


        public void Validate()
        {
            Int32 count = this.m_Items.Count;
            for (Int32 i = 0; i < count; i++)
                this[i].Validate();
        }

        /// <summary>
        /// Items are appended without clearing, so reading a second SQ adds to the items already
        /// held.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence value in inputSq)
            {
                Item tempItem = new Item();
                tempItem.Read(value);
                this.m_Items.Add(tempItem);
            }
        }


        public void Write(SQ outputSq)
        {
            foreach (Item value in this.m_Items)
                value.Write(outputSq);
        }

        public void Write(Sequence outputMsg)
        {
            SQ outputSq = new SQ(DicomTag.ConceptNameCodeSequence);
            this.Write(outputSq);
            // Sequence.DupFlag.Replace is passed so that Add decides how an existing element with
            // this tag is handled.
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }


        /// <summary>
        /// Appends copies to the target without clearing it and returns the target, which lets Copy
        /// hand back the new collection in one call.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item value in this.m_Items)
                to.m_Items.Add(value.Copy());
            return to;
        }

        public Collection Copy()
        {
            return (this.CopyTo(new Collection()));
        }

        public void Clear()
        {
            this.m_Items.Clear();
        }

        /// <summary>
        /// Supports foreach through the GetEnumerator pattern. The index starts at -1, so the first
        /// MoveNext moves to item 0. Count is read on every call. Current goes through the indexer,
        /// so reading it before MoveNext or after the end throws ArgumentOutOfRangeException.
        /// </summary>
        public class Enumerator
        {
            private Int32 nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                this.m_Collection = collection;
                this.nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < this.m_Collection.Count);
            }

            public Item Current
            {
                get
                {
                    return this.m_Collection[nIndex];
                }
            }
        }
        public Collection.Enumerator GetEnumerator()
        {
            return new Collection.Enumerator(this);
        }
    }
}
