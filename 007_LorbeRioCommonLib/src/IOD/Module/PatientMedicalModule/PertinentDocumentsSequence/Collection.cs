/*
 * Holds the ordered items of one DICOM sequence and moves them between this object model and the
 * DataElement layer. Read turns each Sequence of an incoming SQ into a new Item. Write does the
 * reverse: either straight into a given SQ, or wrapped in a new SQ that is added to a parent
 * Sequence. Validate, Copy and Dump each walk the list and hand every item to the matching Item
 * method. The foreach-ready Enumerator reads through the bounds-checked indexer, so it follows the
 * live list.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using System.Text;

namespace LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence
{
    public class Collection
    {
        /// <summary>
        /// Items are kept in insertion order. Read, Append and CopyTo add at the end, and only
        /// Clear removes items.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Gets or replaces an existing item but never grows the list. Any index outside
        /// 0..Count-1, for example 2 in a two-item list, throws ArgumentOutOfRangeException with
        /// the sequence name in the message.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence {0} element #{1} does not exist", "PertinentDocumentsSequence", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence {0} element #{1} does not exist", "PertinentDocumentsSequence", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }



        /// <summary>
        /// Starts as Unspecified. Copy and CopyTo do not carry it over.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        public Collection()
        {
        }
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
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
        /// Creates an empty item, adds it at the end and returns it, so the caller fills it in
        /// place.
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }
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
        /// Writes a header line, then for each item an "Item n" line numbered from 0 and that
        /// item's own dump, indented four more spaces. Any exception is logged at Error level, when
        /// that level is enabled, and replaced by a fixed marker string.
        /// </summary>
        public string Dump(String margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "PertinentDocumentsSequence"+"\r\n");
        
                int count = 0;
            	foreach(Item item in m_Items)
            	{
                    sb.Append(margin + "  Item " + count.ToString()+"\r\n");
            		++count;
            		sb.Append(margin + "  " + item.Dump(margin + "    "));
            	}           
                return (sb.ToString());
            }
            catch (Exception error)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, error);
                }
                return("*** Dump Error ***");
            }
        }

		public void Validate()
		{
			int count = m_Items.Count;
			for(int i=0; i<count; i++)
			{
                this[i].Validate();
			}
		}
		/// <summary>
		/// Appends one new Item per Sequence in inputSq and keeps existing items, so reading twice
		/// into the same collection doubles the list.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach (LorbeRio.Common.Lib.DataElement.Sequence sequence in inputSq)
			{
                Item item = new Item();
                item.Read(sequence);
                m_Items.Add(item);
			}
		}

		/// <summary>
		/// Each item adds its own entry to outputSq in list order. An empty collection leaves
		/// outputSq untouched.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Builds a fresh SQ with a fixed tag, fills it and adds it to outputMsg with the Replace
		/// duplicate flag. An empty collection still adds an SQ with no items.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ(new LorbeRio.Common.Lib.DataElement.DicomTag(0x00380100));
			Write(outputSq);
			outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
        /// <summary>
        /// Adds a copy of each item to the target's list without clearing it first, then returns
        /// the target for chaining.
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
            this.m_Items.Clear();
        }
        public Collection.Enumerator GetEnumerator()
        {
            return new Enumerator( this );
        }
        /// <summary>
        /// Supports foreach through the C# GetEnumerator pattern. It implements no interface and
        /// has no Reset.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;
            public Enumerator( Collection collection )
            {
                m_Collection = collection;
                // Starting at -1 makes the first MoveNext land on index 0. On an empty collection
                // that first call returns false.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                ++nIndex;
                return nIndex < m_Collection.Count;
            }
                    
            /// <summary>
            /// Reads through the indexer, so using Current before the first MoveNext, or after
            /// MoveNext returned false, throws ArgumentOutOfRangeException.
            /// </summary>
            public Item Current
            {
                get
                {
                    return(m_Collection[nIndex]);
                }
            }
        }
    }
}
