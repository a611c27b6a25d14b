/*
 * Holds an ordered list of Item objects for one sequence, with bounds-checked index access, and
 * moves them between this in-memory form and SQ data elements. Read turns each entry of an
 * incoming SQ into a new Item and appends it. Write emits one SQ entry per Item in list order, and
 * its Sequence overload wraps them in a fresh SQ tagged (0008,1115). Copy duplicates the list
 * through each Item's own Copy, and the nested Enumerator lets foreach walk the items by index.
 */
using System;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.IdenticalDocumentsSequence.ReferencedSeriesSequence
{
    public class Collection
    {
        /// <summary>
        /// Backing store kept in append order; it holds only Item instances, since every add path
        /// (Append, Read, CopyTo, indexer setter) inserts an Item and the getter casts back to
        /// Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Both accessors reject any index outside 0..Count-1 with ArgumentOutOfRangeException, so
        /// the setter can only replace an existing item and never grows the list. Example: with 2
        /// items, index 2 throws; use Append to add a third.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string m = string.Format("Sequence ReferencedSeriesSequence element #{0} does not exist",index.ToString() );
                    throw new ArgumentOutOfRangeException("index",index,m);                    
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string m = string.Format("Sequence ReferencedSeriesSequence element #{0} does not exist",index.ToString() );
                    throw new ArgumentOutOfRangeException("index",index,m);                    
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Requirement level for the sequence as a whole, defaulting to Unspecified; nothing in
        /// this class reads it, so it only matters to callers that decide whether to write the
        /// sequence.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        public Mandatories Mandatory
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
        /// <summary>
        /// Creates an empty Item, appends it at the end and returns it so the caller can fill it in
        /// place.
        /// </summary>
        public Item Append()
        {
            Item value = new Item();
            return Append(value);
        }
        
        /// <summary>
        /// Adds the given reference itself, without copying, and returns it; a duplicate or a null
        /// is not rejected.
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

        /// <summary>
        /// Builds an indented listing: a header line, then for each item an "Item n" line followed
        /// by that item's own dump at a deeper margin. Any exception is logged at Error level when
        /// that level is enabled, and placeholder text is returned instead of throwing.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append(margin+"ReferencedSeriesSequence\r\n");
                int Index = 0;
                foreach (Item item in m_Items)
                {
                    builder.Append(margin+"  Item "+Index+"\r\n");
                    Index++;
                    builder.Append(margin+"  "+item.Dump(margin+"    "));
                }
                return builder.ToString();
            }
            catch(Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem,ex);
                }
                return "*** Dump Error ***";
            }
        }
        /// <summary>
        /// Validates each item in index order; an exception from one item stops the loop and
        /// propagates to the caller.
        /// </summary>
        public void Validate()
        {
            int cnt = m_Items.Count;
            for (int Index=0; Index<cnt; Index++)
            {
                this[Index].Validate();
            }
        }
        /// <summary>
        /// Appends one new Item per entry of the input SQ without clearing first, so earlier items
        /// are kept. Example: 2 existing items plus an SQ with 3 entries gives Count 5.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach(Sequence inputMsg in inputSq)
            {
                Item value = new Item();
                value.Read(inputMsg);
                m_Items.Add(value);
            }
        }

        /// <summary>
        /// Each Item adds its own entry to outputSq, so the written order matches the list order.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (Item value in m_Items)
            {
                value.Write(outputSq);
            }
        }

        /// <summary>
        /// Writes the items into a new SQ tagged (0008,1115) and adds it to outputMsg with
        /// DupFlag.Replace; this also runs when the collection is empty, producing an empty SQ.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ nSq = new SQ(new DicomTag(0x0008, 0x1115));
            Write(nSq);
            outputMsg.Add(nSq, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Appends a copy of each item after the target's existing items rather than replacing
        /// them, and returns the target so Copy can chain it.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach(Item item in m_Items)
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
        /// <summary>
        /// Index-based enumerator used by foreach over the collection. It starts before the first
        /// item, and Current reads through the bounds-checked indexer, so reading Current before
        /// MoveNext or after the end throws ArgumentOutOfRangeException.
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

            public Item Current
            {
                get
                {
                    return m_Collection[nIndex];
                }
            }

            /// <summary>
            /// Advances first and then reports whether the new index is still inside the list.
            /// Count is read on each call, so items appended during enumeration are also visited.
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }

        }
    }
}
