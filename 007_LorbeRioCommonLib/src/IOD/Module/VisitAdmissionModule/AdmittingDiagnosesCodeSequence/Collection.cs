/*
 * Holds an ordered list of sequence items and moves them between the Item objects and the
 * library's SQ and Sequence data elements. Read turns each Sequence in an input SQ into a new Item
 * and appends it at the end. Write(SQ) has each item add itself to the SQ in list order, and
 * Write(Sequence) builds a fresh SQ with a fixed tag, fills it that way and adds it to the
 * message. Items can also be appended directly, reached by checked index, walked with foreach
 * through the nested Enumerator, deep-copied, validated and dumped as indented text.
 */
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule.AdmittingDiagnosesCodeSequence
{
    public class Collection
    {
        #region Fields
        /// <summary>
        /// Untyped list. Every path that adds to it (Append, Read, CopyTo and the indexer setter)
        /// adds Item instances, and the casts in the indexer, Dump and foreach rely on that.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Starts as Unspecified. Only the Mandatory property reads or changes it, and Copy does
        /// not carry it to the new collection.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
        #endregion

        #region Public Accessors
        /// <summary>
        /// Both get and set check the index against the current count, so the setter can only
        /// overwrite an existing slot and never grows the list. With 3 items, index 3 or -1 throws
        /// ArgumentOutOfRangeException carrying the bad index.
        /// </summary>
        public AdmittingDiagnosesCodeSequence.Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = System.String.Format(
                        "Sequence AdmittingDiagnosesCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                return (AdmittingDiagnosesCodeSequence.Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = System.String.Format(
                        "Sequence AdmittingDiagnosesCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }

        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Creates a blank Item whose elements are all Optional and empty, appends it at the end
        /// and returns it so the caller can fill it in.
        /// </summary>
        public Item Append ()
        {
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Adds the given instance itself, not a copy, so later changes made through the caller's
        /// reference show up in the collection.
        /// </summary>
        public Item Append (Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Writes a header line, then for each item an "Item n" line numbered from 0, followed by
        /// that item's own dump indented further. Any exception is logged at Error level when that
        /// level is enabled, and the whole result becomes the fixed error text instead of a partial
        /// dump.
        /// </summary>
        public string Dump (string margin)
        {
            string dumpStr;
            System.Text.StringBuilder sb;
            int i;

            try
            {
                sb = new System.Text.StringBuilder();
                sb.Append(margin + "AdmittingDiagnosesCodeSequence\r\n");
                i = 0;
                foreach (AdmittingDiagnosesCodeSequence.Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + i.ToString() + "\r\n");
                    ++i;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                dumpStr = sb.ToString();
            }
            catch(System.Exception ex)
            {
                if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                dumpStr = "*** Dump Error ***";
            }
            return dumpStr;
        }

        /// <summary>
        /// Goes through the checked indexer so each entry is cast to Item before its Validate runs.
        /// The count is read once, before the loop starts.
        /// </summary>
        public void Validate()
        {
            int c = m_Items.Count;
            for (int i = 0; i < c; ++i)
                this[i].Validate();
        }

        /// <summary>
        /// Appends to whatever is already held and does not clear first, so reading twice into the
        /// same collection doubles the items. Each Sequence in the SQ becomes one new Item, in SQ
        /// order.
        /// </summary>
        public void Read (SQ inputSq)
        {
            AdmittingDiagnosesCodeSequence.Item item;

            foreach (Sequence itemDE in inputSq)
            {
                item = new AdmittingDiagnosesCodeSequence.Item();
                item.Read(itemDE);
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Each item adds itself as a new item of outputSq, in list order.
        /// </summary>
        public void Write (SQ outputSq)
        {
            foreach (AdmittingDiagnosesCodeSequence.Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        public void Write (Sequence outputMsg)
        {
            // A new SQ with this fixed tag is created on every call and filled from all items,
            // then added to outputMsg with DupFlag.Replace. An empty collection still adds an SQ
            // that has no items.
            SQ sq = new SQ((DicomTag)0x00081084);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends a deep copy of each item, made by Item.Copy, after any items already in to, and
        /// returns to. The Mandatory setting is not copied.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (AdmittingDiagnosesCodeSequence.Item item in m_Items)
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
        /// foreach works over this class through this public GetEnumerator and the nested
        /// Enumerator's MoveNext and Current, even though the class implements no enumerable
        /// interface.
        /// </summary>
        public AdmittingDiagnosesCodeSequence.Collection.Enumerator GetEnumerator()
        {
            return new AdmittingDiagnosesCodeSequence.Collection.Enumerator(this);
        }
        #endregion

    #region Enumerator
        /// <summary>
        /// Starts before the first item. MoveNext reads the collection's live Count each time, so
        /// items appended during a loop are also visited.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private AdmittingDiagnosesCodeSequence.Collection m_Collection;
            public Enumerator(AdmittingDiagnosesCodeSequence.Collection collection)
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
                    // Reads through the collection's checked indexer, so reading Current before
                    // the first MoveNext (index -1) or after the last item throws
                    // ArgumentOutOfRangeException.
                    return (Item)m_Collection[nIndex];
                }
            }
        }
        #endregion
    }
}
