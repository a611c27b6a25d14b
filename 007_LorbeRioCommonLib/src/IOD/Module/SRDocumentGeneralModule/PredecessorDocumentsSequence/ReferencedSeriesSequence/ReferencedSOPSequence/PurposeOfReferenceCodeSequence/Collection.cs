/*
 * Models one nested sequence as an ordered list of Item objects, each a coded entry of the SR
 * document predecessor references. Items come in through Read from a parsed SQ element or through
 * Append, and go out through Write, which adds one SQ item per entry in list order. Validate, Dump
 * and CopyTo all walk the same list and hand each entry to the matching Item method. The nested
 * Enumerator lets foreach run over the collection directly, using the bounds-checked indexer for
 * every access.
 */
using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence
{
    public class Collection
    {
        /// <summary>
        /// Backing list holding Item references in insertion order; every member of this class
        /// reads or changes it, and entries are cast back to Item on the way out.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

        public Item this [int index]
        {
            get
            {
                // Get and set share the same range check, so the indexer can only replace existing
                // slots and never grows the list; with Count 2, index 2 or -1 throws
                // ArgumentOutOfRangeException carrying the bad index.
                if((index < 0) || (index >= m_Items.Count))
                {
                    string message = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw(new ArgumentOutOfRangeException("index",index, message));
                }
                return ((Item)m_Items[index]);
            }
            set
            {
                if((index < 0) || (index >= m_Items.Count))
                {
                    string message = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw(new ArgumentOutOfRangeException("index",index, message));
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Defaults to Unspecified; the collection keeps the value for its owner and does not read
        /// it in Write.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;    // does sequence need to be sent or not

        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Creates a fresh Item with all its elements built by its constructor and returns it so
        /// the caller can fill it in place after it is already in the list.
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return(Append(item));
        }

        /// <summary>
        /// Stores the given reference as is, with no copy, so later changes to the caller's Item
        /// show up in the collection; the same Item can be added twice.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return(value);
        }

        public int Count
        {
            get
            {
                return m_Items.Count;
            }

        }

        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "PurposeOfReferenceCodeSequence\r\n");
                int itemNo = 0;
                // Items are numbered from 0 and each item's text is indented two spaces deeper
                // than the header; any exception is logged at Error level when enabled and
                // replaced by a fixed marker string.
                foreach(Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + itemNo.ToString() + "\r\n");
                    itemNo++;
                    sb.Append(margin + "  " + item.Dump(margin+"    "));
                }
                return(sb.ToString());
            }
            catch(Exception ex)
            {
            	if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, ex);
                return("*** Dump Error ***");
            }
        }

        public void Validate()
        {
            int countItems = m_Items.Count;
            // Validates in index order through the indexer, so the first item whose check throws
            // stops the rest.
            for(int itemNo = 0; itemNo < countItems; itemNo++)
            {
                this[itemNo].Validate();
            }
        }

        public void Read(DataElement.SQ inputSq)
        {
            // Each child Sequence of the SQ becomes a new Item appended after any existing ones;
            // the list is not cleared first, so reading twice doubles the entries.
            foreach(Sequence seq in inputSq)
            {
                Item item = new Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }

        public void Write(DataElement.SQ outputSq)
        {
            // Each Item adds its own new item to the SQ, so the SQ item order matches this list's
            // order.
            foreach(Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        
        /// <param name="outputMsg">Message to receive sequence</param>
        public void Write(Sequence outputMsg)
        {
            // Builds a fresh SQ under this fixed tag, fills it from the list, then adds it with
            // the Replace flag, so an element already in outputMsg with the same tag is replaced
            // rather than duplicated.
            SQ target = new SQ((DataElement.DicomTag)0x0040A170u);
            Write(target);
            outputMsg.Add(target, DataElement.Sequence.DupFlag.Replace);
        }

        public Collection CopyTo(Collection to)
        {
            // Appends deep copies made by Item.Copy to the target without clearing it; copying two
            // items into a collection holding one leaves three there.
            foreach(Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return(to);
        }

        public Collection Copy()
        {
            return(CopyTo(new Collection()));
        }

        public void Clear()
        {
            m_Items.Clear();
        }

	public Enumerator GetEnumerator()
	{
	    return(new Enumerator(this));
	}

        public class Enumerator
        {
            private int nIndex;

            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts before the first item, so MoveNext must be called before Current; on an
                // empty collection the first MoveNext returns false.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return(nIndex < m_Collection.Count);
            }

            public Item Current
            {
                // Reads through the collection indexer, so Current outside the valid range throws
                // ArgumentOutOfRangeException rather than returning null.
                get { return(m_Collection[nIndex]); }
            }
        }
    }
}
