/*
 * Holds the items of one BillingItemSequence in an ArrayList and converts them to and from the SQ
 * element form. Read turns each Sequence of an incoming SQ into a new Item and appends it.
 * Write(SQ) has each Item add its own entry to the given SQ, and Write(Sequence) wraps that in a
 * new SQ built with tag 0x00400296 and adds it to the parent message. Copy, Validate and Dump walk
 * the same list in index order and hand each step to the item. A nested Enumerator lets foreach
 * walk the collection through the bounds-checked indexer.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.BillingItemSequence
{
    /// <summary>
    /// Element Collection for Sequence BillingItemSequence
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Both accessors accept only 0 to Count-1; with two items, index 2 or -1 throws
        /// ArgumentOutOfRangeException, so the setter can replace an item but never grow the list,
        /// which only Append and Read do.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence BillingItemSequence" + " element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (int)index, msg);
                }
                return (Item)(m_Items[index]);
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence BillingItemSequence" + " element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (int)index, msg);
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Items in append order; an item's position here is its position in the written SQ and the
        /// number Dump prints for it.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

        /// <summary>
        /// Defaults to Unspecified; this class only stores and returns it.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set
            {
                m_Mandatory = value;

            }
        }

        /// <summary>
        /// Creates a blank Item, whose constructor builds all its elements, and appends it,
        /// returning it so the caller can fill it in place.
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Appends the given instance itself rather than a copy and returns it, so later changes
        /// through either reference show up in the collection.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Writes a header line, then for each item an "Item n" line numbered from 0 followed by
        /// that item's own dump indented four more spaces; any exception is logged when Error level
        /// is enabled and replaced by a fixed error string.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder strDump = new StringBuilder();
                strDump.Append(margin + "BillingItemSequence" +
                                "\r\n");
                int item = 0;
                foreach (Item i in m_Items)
                {
                    strDump.Append(margin + "  Item " + item + "\r\n");
                    item++;
                    strDump.Append(margin + "  " + i.Dump(margin + "    "));
                }
                return (strDump.ToString());
            }
            catch (System.Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return ("*** Dump Error ***");
            }

        }


        /// <summary>
        /// Validates items in index order; if one item throws, the later items are not checked.
        /// </summary>
        public void Validate()
        {
            int numItems = m_Items.Count;
            for (int i = 0; i < numItems; i++)
            {
                this[i].Validate();
            }
        }


        /// <summary>
        /// Appends to the existing items without clearing them, so reading two SQs into one
        /// collection yields their items one after the other.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
        {
            foreach (Sequence seq in inputSq)
            {
                Item item = new Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }


        /// <summary>
        /// Each item adds its own new entry to outputSq, so the SQ gains one entry per item, in
        /// list order.
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        /// <summary>
        /// Builds a new SQ even when the list is empty and adds it with the Replace flag, so an
        /// empty collection still produces an empty sequence element.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ sq = new SQ((DicomTag)0x00400296u); // BillingItemSequence
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }


        /// <summary>
        /// Appends a copy of each item to 'to' without clearing it first, and returns 'to' so the
        /// call can be chained.
        /// </summary>
        public Collection CopyTo(Collection to)
        {

            foreach (Item item in m_Items)
            {
                to.m_Items.Add (item.Copy() );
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
		/// GetEnumerator
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

        /// <summary>
        /// Supports foreach through the C# pattern of MoveNext plus Current. The index starts at -1
        /// so the first MoveNext lands on 0, and Count is read again on every call, so items
        /// appended during the loop are also visited. Reading Current before the first MoveNext or
        /// after it returned false goes through the indexer and throws.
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
