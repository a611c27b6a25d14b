/*
 * Keeps an ordered list of breed code items and moves them between that list and an SQ element.
 * Read turns each Sequence of an incoming SQ into a new Item. The Write overloads hand each item
 * to Item.Write, either into a given SQ or into a new SQ that is then added to an outgoing
 * Sequence. The nested Enumerator walks the list by index through the range-checked indexer, so
 * foreach works without IEnumerable.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.PatientBreedCodeSequence
{
    public class Collection
    {
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1; with Count 3, index 3 or -1 throws.
                if ( index < 0 || index >= m_Items.Count )
                {
                    string error = String.Format("Sequence PatientBreedCodeSequence element #{0} does not exist",index.ToString());
                    throw (new ArgumentOutOfRangeException("index",index,error));
                }
                return (Item)m_Items[index];
            }
            set
            {
                // The setter only replaces an existing slot and cannot grow the list, so new items
                // must go through Append.
                if ( index < 0 || index >= m_Items.Count )
                {
                    string error = String.Format("Sequence PatientBreedCodeSequence element #{0} does not exist",index.ToString());
                    throw (new ArgumentOutOfRangeException("index",index,error));
                }
                m_Items[index] = value;
            }
        }

        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

        /// <summary>
        /// Stores the given instance itself, so later changes made to it show in the collection.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count { get { return m_Items.Count;} }

        /// <summary>
        /// foreach finds GetEnumerator by pattern, and nIndex starts at -1 so the first MoveNext
        /// lands on 0. With Count 2, MoveNext returns true, true, then false.
        /// </summary>
        public class Enumerator {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection) {
                m_Collection = collection;
                nIndex = -1;
            }
            public bool MoveNext() {
                nIndex ++;
                // Count is read on every call, so items appended during a walk are still visited.
                return nIndex < m_Collection.Count;
            }
            
            public Item Current {
                get {
                    // Reads through the indexer, so asking for Current before the first MoveNext,
                    // or after it returned false, throws ArgumentOutOfRangeException.
                    return m_Collection[nIndex];
                }
            }
        }

        public string Dump(string margin)
        {
            StringBuilder dump;
            int i;
            string rVal;
            try {
                dump = new StringBuilder();
                dump.Append(margin + "PatientBreedCodeSequence\r\n");

                i = 0;
                foreach ( Item item in m_Items )
                {
                    dump.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i ++;

                    // Each item's own dump is nested four spaces deeper than the margin passed in.
                    dump.Append(margin + "  " + item.Dump(margin + "    "));
                }
                rVal = dump.ToString();
            } catch (Exception e) {
                // A failure while building the text is logged at Error level when that level is
                // enabled, and the marker string is returned instead.
                if ( LogInfo.Subsystem.CheckLevel(LogLevel.Error) ) LogMsg.Error(LogInfo.Subsystem,e);
                rVal = "*** Dump Error ***";
            }

            return rVal;
        }

        public void Validate()
        {
            int c = m_Items.Count;
            // If one item's Validate throws, the items after it are not checked.
            for ( int i = 0; i < c; i ++ )
                this[i].Validate();
        }

        /// <summary>
        /// Appends to the items already held, so reading twice without Clear doubles the list.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach ( Sequence sequence in inputSq )
            {
                Item item = new Item();
                item.Read(sequence);
                m_Items.Add(item);
            }
        }

        public void Write(SQ outputSq)
        {
            foreach ( Item item in m_Items )
            {
                item.Write(outputSq);
            }
        }

        public void Write(Sequence outputMsg)
        {
            // A new SQ with this sequence's fixed tag number is filled with every item and then
            // added to outputMsg with the Replace flag.
            SQ sq = new SQ(1057427u);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies after whatever to already holds rather than clearing it first, and
        /// returns to so calls can be chained.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach ( Item item in m_Items )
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

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }
}
