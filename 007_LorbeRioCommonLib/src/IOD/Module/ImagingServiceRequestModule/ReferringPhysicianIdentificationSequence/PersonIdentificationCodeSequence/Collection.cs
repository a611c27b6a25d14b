namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// Collection of PersonIdentificationCodeSequence Items
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Class to enumerate the collection
		/// </summary>
		public class Enumerator
		{
        
			/// <summary>
			/// Construct the enumerator for the supplied collection
			/// </summary>
			/// <param name="collection">Collection to enumerate</param>
			public Enumerator(Collection collection) 
			{
				m_Collection = collection;
				// The index starts at -1 so that the first MoveNext lands on item 0. Reading
				// Current before that first call, or after MoveNext returns false, goes through
				// the range-checked indexer and throws ArgumentOutOfRangeException.
				nIndex = -1;
			}
        
			/// <summary>
			/// Move to the next item in the collection
			/// </summary>
			/// <returns></returns>
			public bool MoveNext() { nIndex++; return nIndex < m_Collection.Count; }
        
			/// <summary>
			/// Get the currently referenced object
			/// </summary>
			public Item Current { get { return m_Collection[nIndex]; } }
        
			/// <summary>
			/// The item index in the collection
			/// </summary>
			private int nIndex;
        
			/// <summary>
			/// The collection being enumerated
			/// </summary>
			private Collection m_Collection;

		}
    
		/// <summary>
		/// Array list of PersonIdentificationCodeSequence Items
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
    
		/// <summary>
		/// Property to access the PersonIdentificationCodeSequence items
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// Valid indices run from 0 to Count - 1. An empty collection rejects every index.
				if (index < 0 || index >= m_Items.Count)
				{
					string exceptionError = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, exceptionError);
				}
				else
					return (Item) m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot. To add a slot, use Append.
				if (index < 0 || index >= m_Items.Count)
				{
					string exceptionError = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, exceptionError);
				}
				else
					m_Items[index] = value;
			}
		}

		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
		public DataElement.Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }

		/// <summary>
		/// Append a new item
		/// </summary>
		/// <returns>The item added</returns>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
    
		/// <summary>
		/// Append an existing item
		/// </summary>
		/// <param name="value">The item to append</param>
		/// <returns>value</returns>
		public Item Append(Item value)
		{
			// Neither null nor duplicates are checked. The same Item can be appended twice and
			// will then be written twice.
			m_Items.Add(value);
			return value;
		}
    
		/// <summary>
		/// The number of items in the collection
		/// </summary>
		public int Count { get { return m_Items.Count; } }
    
		/// <summary>
		/// Dump the contents of this collection
		/// </summary>
		/// <param name="margin">The indentation level of this collection</param>
		/// <returns>The output string for this collection</returns>
		public string Dump(string margin)
		{
			// Any exception is logged at Error level, when that level is enabled, and swallowed.
			// The caller receives a marker string instead of an exception.
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "PersonIdentificationCodeSequence\r\n");
				int nItemNumber = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item " + nItemNumber.ToString() + "\r\n");
					nItemNumber++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(System.Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
    
		/// <summary>
		/// Validate all items in the collection
		/// </summary>
		public void Validate()
		{
			// The count is taken once before the loop. Validation stops at the first item whose
			// check throws.
			int nNumberOfItems = m_Items.Count;
			for (int idx = 0; idx < nNumberOfItems; idx++) 
				this[idx].Validate();
		}
    
		/// <summary>
		/// Read each item from the inputSq SQ
		/// </summary>
		/// <param name="inputSq">The list of elements to read for each sequence</param>
		public void Read(DataElement.SQ inputSq) 
		{
			// Read each sequence in the SQ
			Item value;
			// Items read from the SQ are appended after any items already held, in SQ order. Call
			// Clear() first if the collection should mirror the input exactly.
			foreach (DataElement.Sequence seq in inputSq)
			{
				// A new Item is built for every sequence, so a field absent from that sequence
				// stays empty rather than inheriting a value from a previous item.
				value = new Item();
				value.Read(seq);
				m_Items.Add(value);
			}
		}
    
		/// <summary>
		/// Write each item to the outputSq SQ
		/// </summary>
		/// <param name="outputSq">The list of elements to write for each sequence</param>
		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				// Write each sequence to the SQ
				item.Write(outputSq);
			}
		}
    
		/// <summary>
		/// Wrap a DataElement around the sequence and write it to outputMsg
		/// </summary>
		/// <param name="outputMsg">The sequence to write to</param>
		public void Write(DataElement.Sequence outputMsg)
		{
			// Wrap an SQ around the sequences
			DataElement.SQ seq = new DataElement.SQ(0x00401101);
			// Write this sequence
			Write(seq);
			// Add the SQ to the message
			outputMsg.Add(seq, DataElement.Sequence.DupFlag.Replace);
		}
    
		/// <summary>
		/// The CopyTo routine which copies a collection to another collection
		/// </summary>
		/// <param name="to">The sequence collection to populate</param>
		/// <returns></returns>
		public Collection CopyTo(Collection to)
		{
			// Copy each item in this list to the new list
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
			// Copies are appended after whatever the target already holds. The target is not
			// cleared first.
			return to;
		}
    
		/// <summary>
		/// Copy this collection
		/// </summary>
		/// <returns>The copied collection.</returns>
		public Collection Copy() 
		{ 
			return this.CopyTo(new Collection()); 
		}
    
		/// <summary>
		/// Clear the list
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
    
		/// <summary>
		/// Enumerator for this list of items
		/// </summary>
		/// <returns></returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	}
}
