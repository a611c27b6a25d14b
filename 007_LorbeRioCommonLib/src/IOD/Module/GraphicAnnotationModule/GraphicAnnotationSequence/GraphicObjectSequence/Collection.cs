/*
 * Holds the items of a graphic object sequence in an untyped list and moves them to and from SQ
 * elements. Read turns each nested Sequence of an SQ into a new Item and appends it. Write has
 * each Item write itself into an SQ, and the Sequence overload wraps that in a fresh SQ tagged
 * GraphicObjectSequence. Copying, validation and dumping walk the items in list order, and a small
 * Enumerator lets foreach run over the collection through the bounds-checked indexer.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.GraphicObjectSequence
{
    using Lib.DataElement;
    using System;
    using System.Text;
    using LorbeRio.Logger;
    /// <summary>
    /// Collection of GraphicObjectSequence items.
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Every add path puts in values typed Item, and the indexer and Enumerator cast entries
        /// back to Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

        public Item this[int index]
        {
            get
            {
                // The indexer can only read or replace existing slots: index 3 in a two-item list
                // throws ArgumentOutOfRangeException naming that index. Use Append to grow the
                // list.
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence GraphicObjectSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object)index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence GraphicObjectSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object)index, msg);
                }
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// Starts as Unspecified. Nothing in this class reads it, and Copy does not carry it over
        /// to the new collection.
        /// </summary>
        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
        public DataElement.Mandatories Mandatory
        {
            get
            {
                return m_Mandatory;
            }
            set
            {
                m_Mandatory = value;
            }
        }

        public Item Append() 
        { 
            Item newItem = new Item();
            return Append(newItem);
        }
        /// <summary>
        /// Stores the given item as it is, without copying, so the caller and the collection share
        /// the same object.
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
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "GraphicObjectSequence\r\n");

                int i = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    // The item's own dump gets four extra spaces of margin while its first line
                    // gets two, so its text nests under the "Item n" header.
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (Exception exp)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, exp);
                }
                return ("*** Dump Error ***");
            }
        }
        public void Validate()
        {
            int count = m_Items.Count;
            for (int i = 0; i < count; i++)
            {
                this[i].Validate();
            }
        }
        /// <summary>
        /// Appends to any items already held, so call Clear first to replace the contents rather
        /// than add to them.
        /// </summary>
        public void Read(SQ inputSq)
        {
            Item temp;
            foreach (Sequence aMsg in inputSq)
            {
                temp = new Item();
                temp.Read(aMsg);
                m_Items.Add(temp);
            }
        }
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        public void Write(Sequence outputMsg)
        {
            SQ outputSq = new SQ(DicomTag.GraphicObjectSequence);
            Write(outputSq);
            // The SQ is built and added even when the list is empty, and it goes in with
            // DupFlag.Replace.
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Adds copies of each item after any items already in the target.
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
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starting at -1 makes the first MoveNext land on index 0. Reading Current before
                // that, or after MoveNext returns false, goes through the indexer and throws
                // ArgumentOutOfRangeException.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                // Count is read again on each call, so items appended during a foreach are also
                // visited.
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
    }
}
