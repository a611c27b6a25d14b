/*
 * Holds an ordered list of MeasurementUnitsCodeSequence items and moves them between the DICOM
 * data model and this typed form. Read turns each item of an incoming SQ element into an Item and
 * appends it. Write asks each Item to add itself to an SQ, and the Sequence overload wraps that SQ
 * under tag (0040,08EA) inside a parent message. Items sit in an untyped ArrayList and are cast
 * back to Item on access. The nested Enumerator lets foreach walk them by index.
 */
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
    public class Collection
    {


        /// <summary>
        /// Untyped backing store; every read casts to Item, and list order is the order items are
        /// read, written and dumped.
        /// </summary>
        System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        public Item this [int index]
        {
            get
            {
                // Only existing slots are valid: with 3 items, indexes 0 to 2 pass, while 3 or -1
                // throw with the index in the message.
                if ((index < 0) || (index >= this.m_Items.Count))
                {
                    string error = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, error);
                }
                return (Item)m_Items[index];
            }
            set
            {
                // The setter only replaces an existing item and cannot grow the list; Append adds
                // new ones.
                if ((index < 0) || (index >= this.m_Items.Count))
                {
                    string error = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, error);
                }
                m_Items[index] = value;
            }
        }
        DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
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

        /// <summary>
        /// Adds a freshly constructed Item, with all its elements Optional, and returns it so the
        /// caller can fill it in place.
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }
        /// <summary>
        /// Stores the given reference itself, so later changes to value are seen through the
        /// collection.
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
        /// With margin "" and two items, the text starts with the sequence name, then "  Item 0"
        /// followed by that item's text, then "  Item 1". Any exception is logged at Error level
        /// when that level is enabled, and a fixed marker string replaces the partial text.
        /// </summary>
        public string Dump(string margin)
        {
            System.Text.StringBuilder writer = null;
            try
            {
                writer = new System.Text.StringBuilder();
                writer.Append(margin + "MeasurementUnitsCodeSequence" + "\r\n");
                int nIndex = 0;
                foreach (Item msg in m_Items)
                {
                    writer.Append(margin + "  " + "Item " + nIndex.ToString() + "\r\n");
                    nIndex++;
                    writer.Append(margin + "  " + msg.Dump(margin + "    "));
                }
                string s = writer.ToString();
                return s;
            }
            catch (System.Exception ex)
            {
                if (LorbeRio.Common.Lib.LogInfo.Subsystem.CheckLevel (LorbeRio.Logger.LogLevel.Error	))
                {
                    LorbeRio.Logger.LogMsg.Error(LorbeRio.Common.Lib.LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
        }
        /// <summary>
        /// Items are checked in list order; anything one throws propagates and later items go
        /// unchecked.
        /// </summary>
        public void Validate()
        {
            int nCount = m_Items.Count;
            for (int i = 0; i < nCount; i++)
            {
                this[i].Validate();
            }
        }
        /// <summary>
        /// Appends to whatever is already held, so reading into a non-empty collection keeps the
        /// old items ahead of the new ones; Clear first to replace them.
        /// </summary>
        public void Read(DataElement.SQ inputSq)
        {
            foreach (DataElement.Sequence sequence in inputSq)
            {
                Item item = new Item();
                item.Read(sequence);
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
        /// <summary>
        /// Builds a fresh SQ for tag (0040,08EA), fills it from the items and adds it with the
        /// Replace duplicate flag; an empty collection still yields an SQ with no items.
        /// </summary>
        public void Write(DataElement.Sequence outputMsg)
        {
            DataElement.SQ sq = new DataElement.SQ(new DataElement.DicomTag(0x0040,0x08EA));
            this.Write(sq);
            outputMsg.Add(sq, DataElement.Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Appends a copy of every item to the target without clearing it, and returns the target
        /// for chaining.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item value in m_Items)
            {
                to.m_Items.Add(value.Copy());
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
        /// Public GetEnumerator lets foreach yield typed Item values without casts at the call
        /// site.
        /// </summary>
        public Collection.Enumerator GetEnumerator()
        {
            return new Collection.Enumerator(this);
        }


        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts before the first item, so the first MoveNext lands on index 0.
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                // Count is read on every call, so items appended during enumeration are also
                // visited.
                return (nIndex < m_Collection.Count);
            }
            public Item Current
            {
                get
                {
                    // Goes through the bounds-checked indexer, so reading Current before MoveNext
                    // or after it returned false throws ArgumentOutOfRangeException.
                    return m_Collection[nIndex];
                }
            }
        }
    }
}
