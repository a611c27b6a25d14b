/*
 * Holds the ordered list of ReferencedSeriesSequence items inside one predecessor document item
 * and converts it to and from DICOM sequence elements. Read turns each item of an input SQ into a
 * new Item. Write(Sequence) wraps all items in an SQ tagged 0x00081115 and adds it to a parent
 * dataset. Copy, Validate and Dump walk the list and call each Item. The predecessor Item checks
 * this collection's Mandatory and Count before calling Write.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence
{
    public class Collection
    {
        private ArrayList m_Items = new ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
        /// <summary>
        /// Both get and set are bounds-checked. Setting at index Count throws instead of appending;
        /// for example, on an empty list every index throws.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = $"Sequence ReferencedSeriesSequence element #{index.ToString()} does not exist";
                    throw new ArgumentOutOfRangeException("index", (object) index, msg);
                }
                return (Item) (m_Items[index]);
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = $"Sequence ReferencedSeriesSequence element #{index.ToString()} does not exist";
                    throw new ArgumentOutOfRangeException("index", (object) index, msg);
                }
                m_Items[index] = (object)value;
            }
        }
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory 
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
        /// <summary>
        /// GetAppend_ReferencedSeriesSequence in the predecessor item relies on this to create item
        /// 0 on demand.
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }
        public Item Append(Item value)
        {
            m_Items.Add (value);
            return value;
        }
        public int Count
		{
			get { return m_Items.Count; }
		}
        /// <summary>
        /// Writes a "ReferencedSeriesSequence" header, then an "Item n" line per item followed by
        /// its nested dump with four more spaces of margin. Failures are logged at Error level when
        /// enabled, and a marker string is returned.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append (margin+"ReferencedSeriesSequence\r\n");
                int i = 0;
                foreach (Item item in m_Items)
                {
                    builder.Append (margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    builder.Append (margin + "  " + item.Dump(margin + "    "));
                }
                return builder.ToString();
            }
            catch (System.Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }
        /// <summary>
        /// Validates each item in index order through the checked indexer; an empty list does
        /// nothing.
        /// </summary>
        public void Validate()
        {
            int n = m_Items.Count;
			for (int i = 0; i < n; ++i)
			{
    			this[i].Validate();
			}
        }
        /// <summary>
        /// Adds the new items after the existing ones and does not clear the list first.
        /// </summary>
        public void Read(SQ inputSq)
        {
            Item item;
            foreach (Sequence seq in inputSq)
            {
                item = new Item();
                item.Read(seq);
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
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
        	// The tag is group 0x0008, element 0x1115, the same element number that ReadGroup0008
        	// in the predecessor item matches when reading.
        	SQ o = new SQ(new DicomTag(0x00081115));
        	Write(o);
        	outputMsg.Add(o, Sequence.DupFlag.Replace);
        }
		/// <summary>
		/// The target keeps the items and Mandatory value it already had; each appended entry is a
		/// new Item produced by Copy.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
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
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Used by foreach. nIndex starts at -1, MoveNext advances it and then compares it against
		/// the live Count, and Current reads through the checked indexer.
		/// </summary>
		public class Enumerator 
		{
			int nIndex;

			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				this.m_Collection = collection;
				this.nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_Collection.Count;
			}
			public Item Current 
			{
				get
				{
					return (Item)m_Collection[nIndex];
				}
			}
		}
    }
}
