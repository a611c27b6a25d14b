/*
 * Keeps the items of a ScheduledPerformingPhysicianIdentificationSequence in one ArrayList and
 * converts them to and from SQ data elements. Read creates a fresh Item for each Sequence in the
 * input SQ and appends it. Write lets every Item add its own entry to a given SQ, and the Sequence
 * overload first builds a new SQ with 0x0040000B to hold them. Indexer, Append, Count, Clear, Copy
 * and the Enumerator all work on that same list, and Validate and Dump visit the items in index
 * order.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledPerformingPhysicianIdentificationSequence
{
    public class Collection   // MODULE [ScheduledProcedureStepModule] sequence from 0040:000B       CODE:0128HX
    {
        // +1 indexer property for access to sequence item
        // This index property must throw an exception if the item does not exist

        private ArrayList m_Items = new ArrayList();

        /// <summary>
        /// Both accessors reject an index below 0 or at or above Count with
        /// ArgumentOutOfRangeException, so assignment replaces an item but never adds one; use
        /// Append to grow the list.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ScheduledPerformingPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ScheduledPerformingPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }


        // +2 Mandatory property
        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

        /// <summary>
        /// Read by Item.DoWrite: DontSend suppresses the sequence, ReqEmpty writes it even with no
        /// items. A new collection starts as Unspecified.
        /// </summary>
        public DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        // +4 Methods Append() and Append(Item val) to add long sequence items to the collection
        //    callable from the module.

        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Returns the very object it stored, so the caller can keep filling it; no check stops
        /// null or the same item being added twice.
        /// </summary>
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


        // + 5 - Dump function
        public string Dump(string margin)
        {
            StringBuilder sb;
            int nItemCount;
            try
            {
                sb = new StringBuilder();
                sb.Append(margin + "ScheduledPerformingPhysicianIdentificationSequence\r\n");
                nItemCount = 0;
                foreach (Item item in m_Items)
                {
                    // Items are labelled from 0 and each one's own Dump gets four more spaces than
                    // the margin, so nested sequences indent further at each level.
                    sb.Append(margin + "  Item " + nItemCount.ToString() + "\r\n");
                    nItemCount++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
            }
            catch (Exception e)
            {
                // On any exception the partial text is dropped and a fixed marker is returned,
                // with the exception logged only if Error level is on for the subsystem.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
            return sb.ToString();
        }


        // +6 - Calls validate for every sequence item
        public void Validate()
        {
            // Count is taken once before the loop, and each item is reached through the checked
            // indexer, so Validate runs on items 0 to Count-1 in order.
            int nCount = m_Items.Count;
            for (int i = 0; i < nCount; ++i)
                this[i].Validate();
        }



        // Low level functions
        public void Read(DataElement.SQ inputSq)
        {
            Item item;
            // Each Sequence in the SQ becomes one Item, added after any items already present;
            // reading the same SQ twice doubles the list unless Clear runs in between.
            foreach (Sequence seq in inputSq) // Input message is a sequence of items
            {
                item = new Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }

        public void Write(DataElement.SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        public void Write(Sequence outputMsg)
        {
            // 0x0040000B is the 0040:000B from the class comment. The SQ is built and added even
            // when there are no items, which is why DoWrite checks Count and Mandatory before
            // calling here.
            SQ sq = new SQ(0x0040000B);

            Write(sq);

            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Deep-copies by adding Item.Copy results after the target's current items; Copy starts
        /// from an empty collection, leaving its Mandatory at Unspecified.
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

        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Gives foreach a typed MoveNext and Current without IEnumerable. Starting at -1 makes the
        /// first MoveNext select item 0, and Current goes through the indexer, so it throws if read
        /// before MoveNext or after MoveNext has returned false.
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
                    return m_Collection[nIndex];
                }
            }
        }

        public Collection.Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }
}
