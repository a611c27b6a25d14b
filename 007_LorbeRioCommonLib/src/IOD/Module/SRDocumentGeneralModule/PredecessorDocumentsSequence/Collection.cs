/*
 * Holds the ordered list of PredecessorDocumentsSequence items and moves it between the in-memory
 * model and DICOM sequence elements. Read builds one Item for each item of an incoming SQ.
 * Write(Sequence) wraps all items in a new SQ under tag 0x0040a360 and adds it to a parent
 * dataset. Copy, Validate and Dump each walk the list and call the matching Item method on every
 * entry. The Mandatory value is only stored here, for whichever owner decides whether to write the
 * sequence.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence
{
    public class Collection
    {
        /// <summary>
        /// Untyped list; every entry is an Item and is cast back on each read.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified; CopyTo does not carry it over to the target collection.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
        /// <summary>
        /// Only existing slots can be read or replaced. With Count 2, index 2 or -1 throws
        /// ArgumentOutOfRangeException, so new items must go through Append.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = $"Sequence PredecessorDocumentsSequence element #{index.ToString()} does not exist";
                    throw new ArgumentOutOfRangeException("index", (object) index, msg);
                }
                return (Item) (m_Items[index]);
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = $"Sequence PredecessorDocumentsSequence element #{index.ToString()} does not exist";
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
        /// Creates an empty Item, adds it at the end and returns it so the caller can fill it in
        /// place.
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
        /// Output is a header line, then for each item an "Item n" line with n counting from 0,
        /// followed by that item's own dump with four more spaces of margin.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append (margin+"PredecessorDocumentsSequence\r\n");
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
                // Any exception while dumping is logged at Error level when that level is enabled,
                // and a marker string is returned instead of propagating.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }
        public void Validate()
        {
            // Goes through the checked indexer in order; an empty list does nothing.
            int n = m_Items.Count;
			for (int i = 0; i < n; ++i)
			{
    			this[i].Validate();
			}
        }
        /// <summary>
        /// Appends to the current items without clearing them, so reading twice into the same
        /// collection keeps both sets.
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
        /// <summary>
        /// Adds an SQ even when there are no items, passing DupFlag.Replace for the case where
        /// outputMsg already holds that tag.
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
        	SQ o = new SQ(new DicomTag(0x0040a360));
        	Write(o);
        	outputMsg.Add(o, Sequence.DupFlag.Replace);
        }
		/// <summary>
		/// Appends a Copy of each item after whatever the target already holds and returns the
		/// target; each copy is a new Item object.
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
		/// Lets foreach run over the collection with Item-typed elements through the GetEnumerator,
		/// MoveNext and Current pattern.
		/// </summary>
		public class Enumerator 
		{
			int nIndex;

			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				this.m_Collection = collection;
				// Starts before the first item, so MoveNext must be called before Current.
				this.nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during a loop are visited. On an
				// empty list the first call returns false.
				return nIndex < m_Collection.Count;
			}
			public Item Current 
			{
				get
				{
					// Reads through the checked indexer, so using Current before MoveNext or past
					// the end throws.
					return (Item)m_Collection[nIndex];
				}
			}
		}
    }
}
