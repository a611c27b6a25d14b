/*
 * Holds the items of a PrimaryAnatomicStructureSequence as a growable list and moves them between
 * that list and the data element layer. Read turns each Sequence inside an SQ into a new Item.
 * Write does the reverse, either into a caller's SQ or into a new SQ that it adds to a message.
 * Items are created through Append or Read, reached by index or foreach, and checked, copied or
 * dumped one by one through the Item methods of the same name.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence
{
    public class Collection
{
        /// <summary>
        /// Items are kept in the order they were appended or read. That order is the index used by
        /// the indexer, the "Item n" number in Dump and the order in which Write emits them.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Both accessors reject an index outside 0..Count-1 with ArgumentOutOfRangeException
        /// rather than letting ArrayList throw. The setter can only overwrite an existing slot and
        /// never grows the list.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string exceptionMessage = 
                        string.Format("Sequence PrimaryAnatomicStructureSequence element #{0} does not exist", 
                        index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, exceptionMessage);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string exceptionMessage = 
                        string.Format("Sequence PrimaryAnatomicStructureSequence element #{0} does not exist", 
                        index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, exceptionMessage);
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Starts as Unspecified. No method of this class reads it, so it only matters to code that
        /// consults it from outside.
        /// </summary>
        private DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;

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
        /// The new Item's constructor has already created every data element, so the returned item
        /// can be filled at once through its Set_ methods.
        /// </summary>
        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

        /// <summary>
        /// Stores the given reference as is and returns that same object, so later changes made
        /// through it show up in this collection.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.Item Append(LorbeRio.Common.Lib.IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.Item value)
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
        /// For two items and margin "", the output is the header line, then "  Item 0", then "  "
        /// followed by item 0's dump at margin "    ", then the same for "  Item 1". Any exception
        /// is logged at Error level when that level is enabled, and a fixed marker string is
        /// returned instead of throwing.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
				StringBuilder builder = new StringBuilder();
                builder.Append(margin + "PrimaryAnatomicStructureSequence\r\n");
                int counter = 0;
                foreach (LorbeRio.Common.Lib.IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.Item item in m_Items)
                {
                    builder.Append(margin + "  Item " + counter.ToString() + "\r\n");
                    counter++;
                    builder.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return builder.ToString();
            }
            catch (Exception error)
            {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, error);
				}
                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
			// Count is read once before the loop. Each item is reached through the bounds-checked
			// indexer.
			for (int count = m_Items.Count, index = 0; index < count; index++)
			{
				this[index].Validate();
			}
        }
        /// <summary>
        /// New items are appended after any that are already held. Reading twice without Clear
        /// doubles the contents.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence seq in inputSq)
            {
                PrimaryAnatomicStructureSequence.Item item = new PrimaryAnatomicStructureSequence.Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }
        /// <summary>
        /// Each item adds its own new entry to outputSq, so the SQ gets one entry per held item, in
        /// list order.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (LorbeRio.Common.Lib.IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.Item item in m_Items)
            {
				item.Write(outputSq);
            }
        }

        /// <summary>
        /// Always adds the SQ to the message, even when the collection is empty. The caller decides
        /// whether an empty sequence should be written.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ outputSq = 
					new SQ(DicomTag.PrimaryAnatomicStructureSequence);
            Write(outputSq);
            outputMsg.Add(outputSq, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies to whatever `to` already holds and returns `to`, so Copy gets a fresh
        /// collection with the same number of items.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (PrimaryAnatomicStructureSequence.Item item in m_Items)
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

        /// <summary>
        /// Supports foreach through the GetEnumerator pattern. Count is checked live, so items
        /// appended during a loop are visited.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private PrimaryAnatomicStructureSequence.Collection m_Collection;
            public Enumerator(PrimaryAnatomicStructureSequence.Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }
            /// <summary>
            /// The index starts at -1, so the first call moves to item 0. With an empty collection,
            /// the first call returns false.
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }

            /// <summary>
            /// Goes through the checked indexer, so reading Current before MoveNext or after it has
            /// returned false throws ArgumentOutOfRangeException.
            /// </summary>
            public PrimaryAnatomicStructureSequence.Item Current
            {
                get { return m_Collection[nIndex]; }
            }
        }

		#region Enumerator Methods

		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}

		#endregion
    }
}
