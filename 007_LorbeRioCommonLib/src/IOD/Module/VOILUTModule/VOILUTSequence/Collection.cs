using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using System;

namespace LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence
{
    /// <summary>
    /// Manages a dynamic array of item instances
    /// </summary>
    public class Collection
    {
        #region Member Variables

        /// <summary>
        /// Holds Item instances only. The indexer casts each entry back to Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Return an item defined by its array index
        /// </summary>
        /// <param name="index">array index</param>
        /// <returns>item at index</returns>
        public Item this[int index]
        {
            get
            {
                // Both get and set reject indexes outside 0 to Count-1. This indexer cannot
                // append; use Append to add items.
                if (index < 0 || index >= m_Items.Count)
                {
                    string strMessage = string.Format("Sequence VOILUTSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, strMessage);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string strMessage = string.Format("Sequence VOILUTSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, strMessage);
                }
                m_Items[index] = value;
            }
        }

        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        #region Append
        /// <summary>
        /// Add a new, empty, VOILUTSequence item to end of the collection
        /// </summary>
        /// <returns>newly created item</returns>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Add a new VOILUTSequence item to the end of the collection
        /// </summary>
        /// <param name="value">item to add</param>
        /// <returns>newly added item</returns>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        #endregion Append

        /// <summary>
        /// Number of items in the collection
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }
        #endregion Properties

        #region Construction and Destruction
        public Collection()
        {
        }
        #endregion Construction and Destruction

        #region Public Services

        public string Dump(string margin)
        {
            try
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append(margin + "VOILUTSequence\r\n");
                int i = 0;
                foreach (Item item in m_Items)
                {
                    builder.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    // The margin is added in front of each item's dump, so items are indented
                    // under their number.
                    builder.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }

                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
            int count = m_Items.Count;
            for (int i = 0; i < count; i++)
            {
                // Items are validated in index order, and validation stops at the first exception
                // that escapes.
                this[i].Validate();
            }
        }

        public void Read(SQ inputSq)
        {
            foreach (Sequence Sequence in inputSq)
            {
                // Figure out the data element type of the LUT from the items

                DataElementBase deLUTData = Sequence.FindElement(0x283006);
                Type t = deLUTData.GetType();

                // Create a new item
                Item item = new Item(t);

                // Let it read its attributes
                item.Read(Sequence);
                // Items are appended after anything already held, so calling Read twice without
                // Clear accumulates items.
                m_Items.Add(item);
            }
        }

        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        /// <summary>
        /// Write sequence into outputMsg
        /// </summary>
        /// <param name="outputMsg">dicom message to write sequence into</param>
        public void Write(Sequence outputMsg)
        {
            // create new sequence and write item list to it
            SQ outputSq = new SQ(0x283010);
            Write(outputSq);

            // Add the generated sequence
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Copy function
        /// </summary>
        /// <param name="to">target of copy operation</param>
        /// <returns>ref to target</returns>
        public Collection CopyTo(Collection to)
        {
            // Items are appended to whatever the target already holds. Mandatory is not carried
            // over to the target.
            foreach (Item item in m_Items)
                to.m_Items.Add(item.Copy());

            return to;
        }

        /// <summary>
        /// copy operation
        /// </summary>
        /// <returns>reference to new copy</returns>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        /// <summary>
        /// Clear the list of items
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        #endregion Public Services

        #region inner class:Enumerator
        /// <summary>
        /// Provides iteration over Collection class
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts at -1 so that the first MoveNext moves to index 0. Reading Current before
                // MoveNext, or after it returns false, throws ArgumentOutOfRangeException.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_Collection.Count;
            }

            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
        }

        #endregion inner class:Enumerator
    }
}
