/*
 * Holds an ordered list of MeasurementUnitsCodeSequence items and moves them between Item objects
 * and SQ data elements. Read builds one Item per nested Sequence of an incoming SQ, while
 * Write(Sequence) wraps all items in a new SQ and adds it to an outgoing message. Validate, Dump
 * and Copy walk the items in order and hand each one to the Item's own method. The nested
 * Enumerator lets foreach run over the collection through the bounds-checked indexer.
 */
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
    public class Collection
    {
        /// <summary>
        /// Entries are stored untyped, and the indexer, Dump, Validate, Write and CopyTo all cast
        /// them to Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// A bad index raises ArgumentOutOfRangeException naming the sequence; for example, index 3
        /// on a 3-item collection fails. The setter only replaces existing slots, so growing the
        /// list needs Append.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }
        //
        // Get or set mandatory level of this Item Sequence
        //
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
        /// Creates an empty Item, adds it at the end and returns it, so the caller can fill it in
        /// place.
        /// </summary>
        public Item Append()
        {
            Item temp = new Item();
            return Append(temp);
        }
        /// <summary>
        /// The same instance is stored and returned, so later changes made through the caller's
        /// reference show up in the collection.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }
        //
        // Get number of items
        //
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        /// <summary>
        /// Any exception is logged at Error level, when that level is enabled, and the method then
        /// returns the marker text instead of a partial dump.
        /// </summary>
        public string Dump(string margin)
        {
            string strDump;

            try
            {
                System.Text.StringBuilder dump = new System.Text.StringBuilder();
                dump.Append(margin + "MeasurementUnitsCodeSequence\r\n");
                int n = 0;
                foreach (Item item in m_Items)
                {
                    dump.Append(margin + "  Item " + n.ToString() + "\r\n");
                    n++;
                    // The item's first line gets a two-space indent, and the margin passed to it
                    // is four spaces deeper.
                    dump.Append(margin + "  " + item.Dump(margin + "    "));
                }
                strDump = dump.ToString();
            }
            catch (System.Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
                    Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                strDump = "*** Dump Error ***";
            }
            return strDump;
        }
        //
        // Verify data elements in Item Seqence
        //
        public void Validate()
        {
            int count = m_Items.Count;
            for (int n = 0; n < count; n++)
            {
                ((Item)m_Items[n]).Validate();
            }
        }
        //
        // Read from acrnema message
        //
        public void Read(SQ inputSq)
        {
            Item item;

            // New items are appended after any that are already present, because the list is not
            // cleared first.
            foreach (Sequence itemMsg in inputSq)
            {
                item = new Item();
                item.Read(itemMsg);
                m_Items.Add(item);
            }
        }
        //
        // Write DICOM data elements
        //
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        //
        // Write DICOM acrnema message
        //
        public void Write(Sequence outputMsg)
        {
            // Each call builds a fresh SQ with this fixed tag and fills it. Only then is it added
            // to the message, with the Error duplicate flag.
            LorbeRio.Common.Lib.DataElement.SQ entries = new SQ((DicomTag)0x004008EAu);
            Write(entries);
            outputMsg.Add(entries, Sequence.DupFlag.Error);
        }
        //
        // Copy items into another collection
        //
        public Collection CopyTo(Collection to)
        {
            // The target keeps its existing items, and each copied item goes after them. Mandatory
            // is not copied, so a collection from Copy stays Unspecified.
            foreach (Item element in m_Items)
            {
                to.m_Items.Add(element.Copy());
            }
            return to;
        }
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }
        //
        // Clear parameters
        //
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
            /// Starts at -1, so the first MoveNext moves to 0. Reading Current before that, or
            /// after MoveNext returns false, fails the indexer's range check. Count is read on
            /// every step.
            /// </summary>
            int nIndex;
            Collection m_Collection;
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
                    return (m_Collection[nIndex]);
                }
            }
        }
    }
}
