/*
 * Holds an ordered list of Item entries for a ConceptCodeSequence and moves them to and from an SQ
 * element. Read appends one Item per Sequence in the input SQ. Write(Sequence) builds a new SQ
 * with the ConceptCodeSequence tag, has each item write into it, and then puts it in the message.
 * Copy and CopyTo copy each item through Item.Copy. The nested Enumerator walks the items through
 * the bounds-checked indexer, which lets foreach work without IEnumerable.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
    public class Collection
    {
        /// <summary>
        /// Untyped list whose entries are cast to Item when read, so only Item values belong here.
        /// </summary>
        private ArrayList  m_Items          = new ArrayList();
        private Mandatories m_Mandatory     = Mandatories.Unspecified;

        /// <summary>
        /// Both accessors reject indexes outside 0..Count-1. With 2 items, index 2 throws
        /// ArgumentOutOfRangeException rather than appending.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = $"Sequence ConceptCodeSequence element #{index} does not exist";
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = $"Sequence ConceptCodeSequence element #{index} does not exist";
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }

        public Mandatories Mandatory
        {
            get { return m_Mandatory; } 
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Creates an empty Item, appends it and returns it so the caller can fill it in place.
        /// </summary>
        public Item Append()
        {
            Item i = new Item();
            return Append(i);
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
        /// Each item gets a header line "  Item n", numbered from 0, followed by its own dump
        /// indented four more spaces. On any exception the error is logged if Error level is
        /// enabled, and a fixed error string is returned instead of a partial dump.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "ConceptCodeSequence" + "\r\n");
                int nCount = 0;
                foreach (Item i in m_Items)
                {
                    sb.Append(margin + "  Item " + nCount + "\r\n");
                    nCount++;
                    sb.Append(margin + "  " + i.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
            var nCount = m_Items.Count;
            for (int i=0;i<nCount;i++)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Appends to the items already held rather than replacing them, so call Clear first to
        /// reload.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence seq in inputSq)
            {
                var i = new Item();
                i.Read(seq);
                m_Items.Add(i);
            }
        }

        public void Write(SQ outputSq)
        {
            foreach (Item i in m_Items)
            {
                i.Write(outputSq);
            }
        }

        public void Write(Sequence outputMsg)
        {
            SQ msqSq = new SQ(DicomTag.ConceptCodeSequence);
            Write(msqSq);
            // The Replace flag makes the new sequence take the place of an existing one in the
            // message rather than being added beside it.
            outputMsg.Add(msqSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Adds the copies after the target's existing items without clearing it, then returns the
        /// target.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item i in m_Items)
            {
                to.m_Items.Add(i.Copy());
            }
            return to;
        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Starts before the first item, so MoveNext must be called before Current. Count is read
        /// on every step, so items appended during iteration are reached.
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
            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }
            public Item Current
            {
                get
                {
                    // Before the first MoveNext, or after it returns false, the indexer throws
                    // ArgumentOutOfRangeException.
                    return m_Collection[nIndex];
                }
            }
        }
    }
}
