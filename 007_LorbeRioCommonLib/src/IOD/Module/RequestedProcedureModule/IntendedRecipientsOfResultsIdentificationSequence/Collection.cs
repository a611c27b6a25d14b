/*
 * Keeps the entries of one sequence element as an ordered list of Item objects and moves them to
 * and from DataElement.SQ structures. Read turns each incoming sequence entry into a new Item and
 * appends it. Write has each Item add its own entry to an SQ, and the Sequence overload wraps that
 * SQ under a fixed tag and adds it to an outer message. Copy, Validate and Dump walk the same list
 * in order, and the nested Enumerator lets foreach run over it through the bounds-checked indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence
{
    public class Collection
    {
        /// <summary>
        /// Untyped list: every entry must be an Item, because the indexer, Dump, Write and Copy all
        /// cast each entry to Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Starts as Unspecified, and CopyTo does not carry it over, so a copy made by Copy is
        /// Unspecified again.
        /// </summary>
        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;


        /// <summary>
        /// The bounds are checked before the list is touched, so a bad index fails with an
        /// ArgumentOutOfRangeException that names this sequence. The setter only replaces an
        /// existing position; the list grows only through Append or Read.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    System.String errStr = System.String.Format("Sequence IntendedRecipientsOfResultsIdentificationSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errStr);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    System.String errStr = System.String.Format("Sequence IntendedRecipientsOfResultsIdentificationSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errStr);
                }
                m_Items[index] = value;
            }
        }

        public DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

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
        /// Writes a header at the margin, then for each item an "Item n" line two spaces in and the
        /// item's own dump at the margin plus four. For example, margin "" with two items gives the
        /// header, "  Item 0", the first dump, "  Item 1" and the second dump. Any exception is
        /// logged at Error level when that level is enabled, and the method returns a fixed marker
        /// string instead of throwing.
        /// </summary>
        public string Dump(string margin)
        {
            string retVal;
            try
            {
                StringBuilder buff = new StringBuilder();
                buff.Append(margin + "IntendedRecipientsOfResultsIdentificationSequence\r\n");
                int i = 0;
                foreach (Item item in m_Items)
                {
                    buff.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    buff.Append(margin + "  " + item.Dump(margin + "    "));
                }
                retVal = buff.ToString();
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                retVal = "*** Dump Error ***";
            }

            return retVal;
        }

        public void Validate()
        {
            int count = m_Items.Count;
            for (int i = 0; i < count; i++)
                this[i].Validate();
        }

        /// <summary>
        /// New items are appended after any already held, so reading into a non-empty collection
        /// keeps the old items.
        /// </summary>
        public void Read(DataElement.SQ inputSq)
        {
            foreach (DataElement.Sequence msg in inputSq)
            {
                Item item = new Item();
                item.Read(msg);
                m_Items.Add(item);
            }
        }

        public void Write(DataElement.SQ outputSq)
        {
            foreach (Item item in m_Items)
                item.Write(outputSq);
        }

        /// <summary>
        /// An empty collection still produces an SQ under the fixed tag, which is added with
        /// DupFlag.Replace.
        /// </summary>
        public void Write(DataElement.Sequence outputMsg)
        {
            DataElement.SQ newSq = new DataElement.SQ((DataElement.DicomTag)0x00401011);
            Write(newSq);
            outputMsg.Add(newSq, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Each item is copied through Item.Copy and appended to the target's existing items; the
        /// target is not cleared first.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
                to.m_Items.Add(item.Copy());

            return to;
        }

        public Collection Copy()
        {
            return this.CopyTo(new Collection());
        }

        public void Clear()
        {
            this.m_Items.Clear();
        }

        public Enumerator GetEnumerator()
        { return new Enumerator(this); }
        /// <summary>
        /// Works with foreach through the MoveNext and Current pattern rather than IEnumerator. The
        /// index starts at -1, so the first MoveNext lands on 0. Reading Current before that, or
        /// after MoveNext returns false, goes through the indexer and throws.
        /// </summary>
        public class Enumerator
        {
            private int nIndex = 0;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_Collection.Count;
            }

            public Item Current
            { get { return m_Collection[nIndex]; } }
        }
    }
}
