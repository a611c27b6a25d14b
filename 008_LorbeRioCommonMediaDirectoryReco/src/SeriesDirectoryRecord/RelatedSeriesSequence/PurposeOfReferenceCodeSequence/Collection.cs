/*
 * Holds an ordered list of PurposeOfReferenceCodeSequence items. Read builds one Item per nested
 * Sequence of an SQ, and Write has each Item write itself into an SQ in list order. The
 * bounds-checked indexer is also used by Validate and by the nested Enumerator, so foreach reads
 * items through the same range check. Copy fills a fresh Collection through CopyTo, and Dump
 * renders an indented text tree.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace   LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.PurposeOfReferenceCodeSequence
{
    public class Collection
    {
        public Collection()
        {
        }
        #region Class Member Variables

        /// <summary>
        /// Every path that adds to this list takes an Item, so the casts back to Item in the
        /// indexer hold.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;
        #endregion /* Class Member Variables */
        #region Instance Methods //////////////////(

        /// <summary>
        /// Valid indexes run from 0 to Count-1; with three items, index 3 or -1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                else
                    return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                else
                {
                    // Replaces an existing slot only; the setter cannot grow the list, so new
                    // items go through Append.
                    m_Items[index] = value;
                }
            }
        }
        /// <summary>
        /// Mandatory
        /// </summary>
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
        /// Append 
        /// </summary>
        public Item Append()
        {
            // Creates an empty Item and routes it through Append(Item), returning it so the caller
            // can fill it in place.
            Item item = new Item();
            return Append(item);

        }   /* End Append() */
        /// <summary>
        /// Append 
        /// </summary>
        public Item Append(Item value)
        {
            // No null or duplicate check is made, so the same instance can be added twice.
            m_Items.Add(value);
            return value;
        }   /* End Append() */

        /// <summary>
        /// Count
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }   /* End Count */

        /// <summary>
        /// Dump
        /// </summary>
        public string Dump(
            string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "PurposeOfReferenceCodeSequence\r\n");
                // Labels are zero-based, so two items print as "Item 0" and "Item 1".
                int i = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i ++;
                    // Each item's text is indented two spaces deeper than its label line, and its
                    // own nested lines get margin plus four spaces.
                    sb.Append(margin + "  " + item.Dump(margin + "    "));

                }
                return sb.ToString();
            }
            catch (Exception Ex)
            {
                // Any exception replaces the whole dump with a marker string, and it is logged
                // only when Error level is enabled.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, Ex);
                return "*** Dump Error ***";
            }
        }   /* End Dump */
        /// <summary>
        /// Validate 
        /// </summary>
        public void Validate()
        {
            int nCount = m_Items.Count;

            // Items are validated in list order, and an exception from one item stops the loop
            // before later items are checked.
            for (int i = 0; i < nCount; i++)
            {
                this[i].Validate();
            }

        }   /* End Validate() */

        /// <summary>
        /// Read
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
        {
            Item item;
            // Items are appended to whatever is already held, so reading the same SQ twice doubles
            // the list.
            foreach (Sequence itemSequence in inputSq)
            {
                item = new Item();
                item.Read(itemSequence);
                m_Items.Add(item);
            }
        }
        /// <summary>
        /// Write
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Write
        /// </summary>
        public void Write(
            LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // Wraps all items in a new SQ under the PurposeOfReferenceCodeSequence tag and adds it
            // to the message with DupFlag.Replace.
            LorbeRio.Common.Lib.DataElement.SQ sq = new LorbeRio.Common.Lib.DataElement.SQ(
                DicomTag.PurposeOfReferenceCodeSequence);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Copy
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Items already in the target are kept, and the copies are appended after them.
                to.m_Items.Add(item.Copy());
            }

            return to;
        }   /* End CopyTo() */

        /// <summary>
        /// Copy
        /// </summary>
        public Collection Copy()
        {
            // The new Collection keeps its default Mandatory of Unspecified, because CopyTo copies
            // items only.
            return CopyTo(new Collection());

        }   /* End Copy() */

        public void Clear()
        {
            m_Items.Clear();

        }   /* End Clear() */

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }   /* End GetEnumerator () */

        /// <summary>
        /// Supplies MoveNext and Current, which is all the C# foreach pattern needs.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;

            public Enumerator(
                Collection collection)
            {
                m_Collection = collection;
                // Starts at -1 so the first MoveNext lands on index 0.
                nIndex = -1;
            }   /* End ctor */
            public bool MoveNext()
            {
                nIndex ++;
                // Count is read on every call, so a Clear during enumeration ends the loop at the
                // next step.
                return nIndex < m_Collection.Count;

            }   /* End MoveNext */
            public Item Current
            {
                get
                {
                    // Reading Current before the first MoveNext or past the end goes through the
                    // indexer and throws ArgumentOutOfRangeException.
                    return (Item)m_Collection[nIndex];
                }
            }   /* End of Current */

        }   /* End of Class Enumerator */

        #endregion /* Instance Methods )))))) */

    }   /* End of Class Collection */

}   /* End of Namespace */
