using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

//Not auto-generated
using Item = LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence.Item;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence
{
	/// <summary>
	/// sequence of element (0008,0082)
	/// </summary>
	public class Collection
	{
        /// <summary>
        /// List of items
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Item by index
        /// </summary>
        /// <param name="index">0-based index</param>
        /// <returns>The Item in the specified position</returns>
        public Item this[int index]
        {
            get
            {
                // The range is checked here so the message names the sequence and index, instead
                // of relying on ArrayList's generic error.
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                // The cast is needed because the list is an untyped ArrayList; it would throw only
                // if something other than an Item had been stored.
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                // The setter replaces an item but cannot grow the list; use Append to add new
                // items.
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// App's requirement for inclusion of this sequence in a message.  All, some, or none of the
        /// attributes may be required according to this value.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        /// <summary>
        /// Get/Set App's requirement for inclusion of this sequence in a message. All, some, or none of the
        /// attributes may be required according to this value.
        /// </summary>
        public Mandatories Mandatory 
        { 
            get { return m_Mandatory; } 
            set { m_Mandatory = value; } 
        }

        /// <summary>
        /// Append a default Item to this collection.
        /// </summary>
        /// <returns>Created Item</returns>
        public Item Append()
        {
            Item newItem = new Item();
            // The new default item is returned so callers can fill it in after it has been added
            // to the list.
            return Append(newItem);
        }
        /// <summary>
        /// Append an Item to this collection.
        /// </summary>
        /// <param name="value">Item to append</param>
        /// <returns>Created Item</returns>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Get number of items in this collection
        /// </summary>
        /// <value>Number of items</value>
        public int Count 
        { 
            get { return m_Items.Count; } 
        }
        /// <summary>
        /// Dump data in this collection to a string, straight.
        /// </summary>
        /// <param name="margin">First part of every line</param>
        /// <returns>String of dump</returns>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder(); //Answer string
                sb.Append(margin + "InstitutionCodeSequence\r\n");
                int index = 0;
                foreach (Item item in m_Items)
                {
                    // The counter is only for the heading text; it gives item numbers from 0 in
                    // list order.
                    sb.Append(margin + "  Item " + index + "\r\n");
                    index++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (System.Exception e)
            {
                // Errors are logged only if the Fatal level is enabled; either way the caller gets
                // a marker string and no exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }
        /// <summary>
        /// Validate all items
        /// </summary>
        public void Validate()
        {
            int count = m_Items.Count;
            for (int index = 0; index < count; index++)
            {
                // This goes through the indexer, so every element is cast back to Item; the count
                // is taken once, so the list must not change while validating.
                this[index].Validate();
            }
        }
        /// <summary>
        /// This collection is added to an existing parent's SQ element. 
        /// </summary>
        /// <param name="inputSq">Parent's SQ element to read from</param>
        public void Read(SQ inputSq)
        {
            foreach (LorbeRio.Common.Lib.DataElement.Sequence seq in inputSq)
            {
                // One new Item is made for each nested sequence in the SQ, in the same order;
                // existing items are kept, so reading into a non-empty collection appends.
                Item newItem = new Item();
                newItem.Read(seq);
                m_Items.Add(newItem);
            }
        }
        /// <summary>
        /// This collection is written to an existing SQ that belongs to a parent.
        /// </summary>
        /// <param name="outputSq">Parent's SQ element to write to</param>
        public void Write(SQ outputSq)
        {
            // An empty collection writes no items; the SQ is left as the caller passed it.
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// This collection is written to a parent's Sequence that contains an SQ.
        /// </summary>
        /// <param name="outputMsg">Sequence to write into</param>
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // The SQ is built with this sequence's tag and filled before it is added, and Replace
            // overwrites any earlier element with the same tag in the message.
            SQ outputSq = new SQ(0x00080082); //InstitutionCodeSequence
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }


        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Items are deep-copied through Item.Copy, so the two collections share no Item
                // instances; items already in the target are kept.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        /// <summary>
        /// Clear the collection
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }
        /// <summary>
        /// Enumerator
        /// </summary>
        /// <returns>Enumerator</returns>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// Enumerator
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            /// <summary>
            /// Collection we operate on.
            /// </summary>
            private Collection m_Collection;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="collection">Collection to enumerate</param>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // The index starts before the first item, so the first MoveNext moves to index 0;
                // an empty collection returns false at once.
                nIndex = -1;
            }
            /// <summary>
            /// Get to next
            /// </summary>
            /// <returns>True if there is a next</returns>
            public bool MoveNext()
            {
                nIndex++;
                // The count is read on every step, so items appended during enumeration are also
                // visited.
                return (nIndex < m_Collection.Count);
            }
            /// <summary>
            /// Get the current item
            /// </summary>
            /// <value>Current item</value>
            public Item Current
            {
                // Reading Current before the first MoveNext or after MoveNext returns false throws
                // from the indexer's range check.
                get { return m_Collection[nIndex]; }
            }
        }
	}
}
