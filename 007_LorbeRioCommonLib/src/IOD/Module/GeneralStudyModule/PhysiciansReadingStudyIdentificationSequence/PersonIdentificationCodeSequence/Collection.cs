using System;
using System.Text;
using System.Collections;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansReadingStudyIdentificationSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// PersonIdentificationCodeSequence SQ class
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Accessor method
		/// </summary>
		public Item this [int index]
		{
			get
			{
				// Valid indices are 0 to Count-1. Any other index throws, with the index in the
				// message, before the list is touched.
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index",index, msg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot. New items must go through Append.
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index",index, msg);
				}
				m_Items[index] = value;
			}
		}
		
		/// <summary>
		/// Write through flag of the sequence
		/// </summary>
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Append an empty item to the collection
		/// </summary>
		/// <returns>The item just appended</returns>
		public Item Append()
		{
			Item item = new Item();
			// The new item starts with all attributes Optional and empty, so it writes nothing
			// until values are set.
			return this.Append(item);
		}
		
		/// <summary>
		/// Append an item to the collection
		/// </summary>
		/// <returns>The item just appended</returns>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// The number of items in this collection
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}

		public string Dump(string margin)
		{
            try
            {
                StringBuilder sb = new StringBuilder();
                
                // Each item appears as an "Item n" line with n counted from 0. Its dump is
                // indented two spaces further than that line.
                sb.Append(margin + "PersonIdentificationCodeSequence\r\n");
                int index = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + index.ToString() + "\r\n");
                    index++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // A failure is logged only at Detail level. In every case a marker string is
                // returned, so the caller never sees an exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
		}

		/// <summary>
		/// Check the number of the current values versus the Multiplicity constraint
		/// </summary>
		public void Validate()
		{
			// Number of the values of this attribute
			int nItems = m_Items.Count;
			for(int i = 0; i < nItems; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Getting items(Sequence) from a sequence
		/// </summary>
		/// <param name="inputSq">a sequence</param>
		public void Read(SQ inputSq)
		{
			// Items are appended to the existing list; call Clear first to replace the contents.
			foreach(Sequence sq in inputSq)
			{
				Item item = new Item();
				item.Read(sq);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Writing the values in this object to the DICOM sequence
		/// </summary>
		/// <param name="outputSq">output DICOM sequence</param>
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Write to a DICOM message object
		/// </summary>
		/// <param name="outputMsg">output DICOM message</param>
		public void Write(Sequence outputMsg)
		{
			// The sequence is always written under tag (0040,1101), replacing any sequence already
			// there. An empty collection still writes an empty SQ.
			SQ sq = new SQ((DicomTag)0x00401101);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy to the specified item
		/// </summary>
		/// <param name="to">destination item</param>
		/// <returns>The destination item</returns>
		public Collection CopyTo(Collection to)
		{
			foreach(Item v in m_Items)
			{
				// Each item is copied separately, so later changes to the source items do not
				// reach the destination. The copies are appended after whatever the destination
				// already holds.
				to.m_Items.Add(v.Copy());
			}
			return to;
		}
		
		/// <summary>
		/// Copy
		/// </summary>
		/// <returns>Copied value</returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Remove items(Sequence) all
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Get enumerator
		/// </summary>
		/// <returns>enumerator</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to item 0. Reading Current before
				// that goes through the indexer and throws.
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
				get { return m_Collection[nIndex]; }
			}
		}

		///<summary>
		///List of the items in this SQ
		///</summary>
		private ArrayList m_Items = new ArrayList();

		///<summary>
		///Write through flag of this sequence
		///</summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
	}
}
