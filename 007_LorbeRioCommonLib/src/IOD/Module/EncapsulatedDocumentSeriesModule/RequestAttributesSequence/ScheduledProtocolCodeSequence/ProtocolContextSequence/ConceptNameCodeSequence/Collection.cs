using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
    /// <summary> 
    /// A sequence of Item objects.
    /// </summary>
    public class Collection
    {
        /// <summary>Member variable: ArrayList containing the groups of the IOD.</summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Defaults to Unspecified; this collection never reads the value itself, it only holds it
        /// for callers.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// Gets a Item instance from the collection and can be used to set a Item instance in the collection.
        /// </summary>
        /// <value>Item object at position index in the collection.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// if index is less than zero or larger then the size of the collection.
        /// </exception>
        public Item this[int index]
        {
            get
            {
                // Index range is 0 to Count-1; the setter can only replace an existing slot, so
                // Append is the only way to grow the list.
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string message = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",
                                                    index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
                }
                return (Item) m_Items[index];
            }
            set
            {
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string message = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",
                                                    index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
                }
                // The ArrayList accepts any object, including null; a null stored here fails later
                // in Dump, Validate, Write or CopyTo when its members are used.
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Sets/Gets the mandatory property of the data element
        /// </summary>
        public Mandatories Mandatory
        {
            set { m_Mandatory = value; }
            get { return m_Mandatory; }
        }

        /// <summary>
        /// Create a new Item and append it to the sequence
        /// </summary>
        /// <returns>A new instance of a group.</returns>
        public Item Append()
        {
            // Returns the same instance that was stored, so a caller can fill in the new item
            // after appending it.
            var newItem = new Item();
            return Append(newItem);
        }

        /// <summary>
        /// Add Item to collection. Only appends Item 
        /// </summary>
        public Item Append(Item value)
        {
            // Adds the reference as given with no copy and no duplicate check; the same Item
            // appended twice is written twice.
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Number of Groups in the IOD.
        /// </summary>
        /// <value>Groups in the DataSetBase.</value>
        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Description<br/>
        /// </summary>
        /// <param name="margin">Left margin of printed documentation. Typically this should be empty
        /// margin length.</param>
        /// <returns>String dump of object.</returns>
        public string Dump(string margin)
        {
            // Any exception raised while building the text is logged and turned into a marker
            // string, so Dump never throws to its caller.
            try
            {
                var sb = new StringBuilder();
                sb.Append(margin + "ConceptNameCodeSequence" + "\r\n");
                int ii = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  " + "Item " + ii.ToString() + "\r\n");
                    ii++;
                    // Item.Dump in this namespace returns a fixed placeholder, so each item prints
                    // as that text.
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
            // Goes through the bounds-checked indexer; each item's Validate checks only the value
            // counts of its own fields.
            int count = m_Items.Count;
            for (int ii = 0; ii < count; ii++)
            {
                this[ii].Validate();
            }
        }

        public void Read(SQ inputSq)
        {
            // Read appends and never clears first, so reading into a collection that already has
            // items keeps the old ones ahead of the new.
            foreach (Sequence inputMsg in inputSq)
            {
                var item = new Item();
                item.Read(inputMsg);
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

        public void Write(Sequence outputMsg)
        {
            // Builds a fresh sequence element each time; Replace then overwrites any element with
            // this tag already in outputMsg, even when the list is empty.
            var outputSq = new SQ(0x0040A043);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Item.Copy returns object, but CopyTo always builds an Item, so the stored entry
                // is an Item.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        /// <summary>
        /// Make a copy of this group.
        /// </summary>
        /// <returns>The new copy of this group.</returns>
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
            /// <summary>
            /// Starts at -1 so the first MoveNext moves to index 0; reading Current before MoveNext
            /// hits the indexer's range check.
            /// </summary>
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
                // Count is read on every call, so items appended during a foreach are also
                // visited.
                return (nIndex < m_Collection.Count);
            }

            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
        }
    }
}
