/*
 * Holds the items of a ConceptCodeSequence in an untyped ArrayList and moves them between Item
 * objects and an SQ data element. Read turns each nested Sequence of an input SQ into a new Item.
 * Write lets each Item add its own child to an SQ, and the Sequence overload wraps that in a fresh
 * SQ tagged 0x0040A168. Copy, Validate and Dump walk the list in order and hand each item to its
 * own method.
 */
using System;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
    public class Collection
    {
        public Item this[int index] 
        {
            get 
            {
                // Both accessors reject indexes outside 0..Count-1. On an empty collection every
                // index throws, so new entries must go through Append, not the setter.
                if (index < 0 || index >= m_Items.Count)
                {
                    string error = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
				    throw (new ArgumentOutOfRangeException("index", index, error));
                }
				else
				    return (Item) m_Items[index];
            }
            set 
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string error = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
				    throw (new ArgumentOutOfRangeException("index", index, error));
				}
				else
				    m_Items[index] = value;
            }
        }
        /// <summary>
        /// Starting at -1 makes the first MoveNext land on index 0. Count is rechecked on every
        /// step, so items appended during a loop are visited too.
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
            /// <summary>
            /// Reading Current before the first MoveNext, or after it returned false, goes through
            /// the indexer and throws ArgumentOutOfRangeException.
            /// </summary>
            public Item Current { get { return m_Collection[nIndex]; } }
        }
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        public Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }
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
        public int Count { get { return m_Items.Count; } }
        public string Dump(string margin) 
        {
            string s = null;
            try 
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(margin +
                          "ConceptCodeSequence" +
                          "\r\n");
                // Items are numbered from 0 in list order, each under an "Item n" line two spaces
                // past the margin, with the item's own dump indented four.
                int i = 0;
                foreach (Item item in m_Items) 
                {
                    sb.Append(margin +
                              "  Item " + i.ToString() +
                              "\r\n");
                    i++;
                    sb.Append(margin +
                              "  " +
                              item.Dump(margin +
                                        "    "));
                }
                s = sb.ToString();
            } 
            catch (Exception exception) 
            {
                if(LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
                    Logger.LogMsg.Error(LogInfo.Subsystem, exception);
                s = "*** Dump Error ***";
            }
            return s;
        }
        public void Validate()
        {
            int nItems = m_Items.Count;
            for (int i=0; i<nItems; i++)
                this[i].Validate();
        }
        public
        void Read(SQ inputSq)
        {
            // Items are appended after any already held, so call Clear first to replace the
            // contents rather than extend them.
            foreach (Sequence inputMsg in inputSq)
            {
                Item item = new Item();
                item.Read(inputMsg);
                m_Items.Add(item);
            }
        }
        public
        void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
                item.Write(outputSq);
        }
        public
        void Write(Sequence outputMsg)
        {
            SQ outputSq = new SQ((DicomTag) 0x0040A168u);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Deep-copies through each Item's Copy and appends to the target's list; the target's
        /// existing items and its Mandatory value are kept.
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

        public void Clear() {
            m_Items.Clear();
        }

        public Enumerator GetEnumerator(){
            return new Enumerator(this);
        }
    }
}
