namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.OperatorIdentificationSequence.InstitutionCodeSequence
{
	using System;
	using System.Collections;

	/// <summary>A collection (ie. vector) of Item objects</summary>
	public class Collection
	{
		/// <summary>Get enumerator</summary>
		public class Enumerator
		{
			/// <summary>
			/// Index starts at -1, so the first MoveNext moves it onto item 0. Reading Current
			/// before that call throws through the bounds check in the indexer.
			/// </summary>
			int nIndex;
			Collection m_Collection;

			/// <summary> Constructor</summary>
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>Move to the next item.</summary>
			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during enumeration are also
				// visited.
				return (nIndex < m_Collection.Count);
			}

			/// <summary>Get the current item.</summary>
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}

		/// <summary>Get an item with specified index.</summary>
		public Item this[int index]
		{
			get
			{
				// Both the getter and the setter reject any index outside 0 to Count-1, so the
				// setter can replace an item but never add one.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>Mandatory status for this sequence</summary>
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
		/// <summary>
		/// This status is stored but nothing in this class reads it; Write and Read ignore it.
		/// </summary>
		public DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>Append a new empty item</summary>
		public Item Append()
		{
			// Create a new item
			Item item = new Item();
            
			// Add it to the end of the list
			return Append(item);
		}

		/// <summary>Append an item</summary>
		public Item Append(Item value)
		{
			// Add it to the end of the list
			m_Items.Add(value);
            
			// Return it as a convenience (since some calling code may wish to)
			return value;
		}

		/// <summary>Return count of number of items</summary>
		public int Count { get { return m_Items.Count; } }

		/// <summary>Dump themselves to a string, with optional indentation</summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "InstitutionCodeSequence\r\n");

				int nIndex = 0;
				// The item heading is written before the item's own dump, with the item text
				// indented one level deeper.
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					nIndex++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(System.Exception ex)
			{
				// Errors are logged only when the Error level is enabled, and the marker string is
				// returned in place of a partial dump.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}

		/// <summary>Validate themselves</summary>
		public void Validate()
		{
			int nCount = m_Items.Count;
			for (int i = 0; i < nCount; i++)
				this[i].Validate();
		}

		/// <summary>Read the element from a message. 
		/// Typically used for reading incoming files or messages.</summary>
		public void Read(DataElement.SQ inputSq)
		{
			// Read appends to whatever is already held, so reading into a filled collection keeps
			// the old items.
			foreach (DataElement.Sequence msg in inputSq)
			{
				Item item = new Item();
				item.Read(msg);
				m_Items.Add(item);
			}
		}

		/// <summary>Write the element as part of an outgoing message. 
		/// Typically used for writing outgoing files or messages.</summary>
		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
				item.Write(outputSq);
		}

		/// <summary>Write the element as part of an outgoing message. 
		/// Typically used for writing outgoing files or messages.</summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			// This wraps the items in a new SQ with tag 0x00080082, and Replace overwrites any
			// existing sequence with that tag in the message.
			DataElement.SQ outputSq = new DataElement.SQ((DataElement.DicomTag)0x00080082);
			Write(outputSq);
			outputMsg.Add(outputSq, DataElement.Sequence.DupFlag.Replace);
		}

		/// <summary>Copy to an existing instance.</summary>
		public Collection CopyTo(Collection to)
		{
			// Items are appended to the target, so copying into a non-empty collection keeps the
			// target's existing items ahead of the copies.
			foreach (Item item in m_Items)			// Copy each one
				to.m_Items.Add(item.Copy());

			return to;
		}

		/// <summary>Copy this object with .NET default method.</summary>
		public Collection Copy()
		{
			// This is the default copy. Calls copy constructor.
			return CopyTo(new Collection());
		}

		/// <summary>Clear the collection</summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>Get an enumerator for the list</summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>Private list of contained items</summary>
		private ArrayList m_Items = new ArrayList();
	}
}
