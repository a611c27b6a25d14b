namespace LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
{
	public class Collection
	{
		/// <summary>indexer for objects in the collection(by order in collection)</summary>
		public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item this[int index]
		{
			get
			{
				// Valid indexes are 0 to Count - 1; an empty collection rejects every index.
				if (index < 0 || index >= m_Items.Count)
				{
					string sErrorMessage = string.Format(
						"Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, sErrorMessage);
				}
				return (LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item)m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot and cannot grow the list; use Append
				// to add.
				if (index < 0 || index >= m_Items.Count)
				{
					string sErrorMessage = string.Format(
						"Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, sErrorMessage);
				}
				m_Items[index] = value;
			}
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

		//////////////////////////////////////////////////////////////////
		/// <summary>
		/// This method adds a new 'LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item' object to the collection
		/// </summary>
		/// <returns>a new 'LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item' object</returns>
		public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item Append()
		{
			LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item newItem =
				new LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item();
			return Append(newItem);
		}
		/// <summary>
		/// This method copies a passed object of type 'Item' to the end of the collection
		/// </summary>
		/// <param name="value">the object to copy</param>
		/// <returns>the added object</returns>
		public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item Append(LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item value)
		{
			// The passed object itself is stored, not a copy, so changes made to it afterwards
			// show up in the collection. The same object is returned so callers can chain on it.
			m_Items.Add(value);
			return value;
		}
		/// <summary>number of elements in the sequence</summary>
		public int Count { get { return m_Items.Count; } }
		///////////////////////////////////////////////
		/// <summary>
		/// This method gets the content of the message as String
		/// </summary>
		/// <param name="margin">the margin to add to each line of the created string</param>
		/// <returns>the created String</returns>
        public string Dump(string margin)
        {
            // Any exception while building the text is logged and turned into a marker string, so
            // a bad item never makes Dump throw to the caller.
            try
            {
                System.Text.StringBuilder outString = new System.Text.StringBuilder();
                outString.Append(margin + "PersonIdentificationCodeSequence\r\n");
                int nIndex = 0;
                foreach (Item item in m_Items)
                {
                    // Items are numbered from 0. With an empty margin the output starts with
                    // "PersonIdentificationCodeSequence", then "  Item 0", then that item's dump
                    // with its margin four spaces deep.
                    outString.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
                    ++nIndex;
                    outString.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return outString.ToString();
            }
            catch (System.Exception err)
            {
                // The error is logged only when the subsystem has ERROR level enabled; the marker
                // is returned either way.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, err);
                return "*** Dump Error ***";
            }
        }

		/////////////////////////////////////////////////////////////////////
		/// <summary>This method checks internal state and throw exception
		/// if decode state is not valid</summary>
		public void Validate()
		{
			int nItemsNum = m_Items.Count;
			// Items are checked in order through the indexer; the first item that fails stops the
			// loop with its exception, and later items are not checked.
			for (int nIndex = 0; nIndex < nItemsNum; ++nIndex)
				this[nIndex].Validate();
		}
		////////////////////////////////////////////
		/// <summary>
		/// Reads and parses a Sequence from DataElement
		/// </summary>
		/// <param name="inputSq">An SQ which is added to containing DataElement as part of its value. The content of inputSq is parsed and loaded into the message members.</param>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Parsed items are appended after any existing ones; the list is not cleared first, so
			// reading twice into the same collection doubles the entries. Source order is kept.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence val in inputSq)
			{
				LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item msg = new LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item();
				msg.Read((LorbeRio.Common.Lib.DataElement.Sequence)val);
				m_Items.Add(msg);
			}
		}
		////////////////////////////////////////////
		/// <summary>
		/// Adds a Sequence into SQ
		/// </summary>
		/// <param name="outputSq">The SQ into which the message structure is written to.</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each item writes itself into the given SQ in collection order, so the written order
			// matches the indexer order.
			foreach (LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item msg in m_Items)
				msg.Write(outputSq);
		}
		////////////////////////////////////////////
		/// <summary>
		/// Adds a Sequence into LorbeRio.Common.Lib.DataElement.Sequence
		/// </summary>
		/// <param name="outputMsg">The LorbeRio.Common.Lib.DataElement.Sequence into which a new DataElement holding the value of the message structure is written to.</param>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// The fixed tag identifies this sequence inside the parent; do not change it or the
			// written data is read back under a different element. The items are first written
			// into the new SQ, then the filled SQ is added to the parent with AllowDups passed to
			// Add.
			LorbeRio.Common.Lib.DataElement.SQ val = new LorbeRio.Common.Lib.DataElement.SQ((LorbeRio.Common.Lib.DataElement.DicomTag)0x401101u);
			Write(val);
			outputMsg.Add(val, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}

		/////////////////////////////////////
		/// <summary>
		/// Creates a copy of the message
		/// </summary>
		/// <param name="to">The copy destination</param>
		/// <returns>The copy</returns>
		public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Collection CopyTo(LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Collection to)
		{
			foreach (LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item msg in m_Items)
			{
				// Each item is stored as the result of its own Copy, so later edits to the copy
				// leave this collection's items untouched. Items already in the destination are
				// kept, and the copies are appended after them.
				to.m_Items.Add(msg.Copy());
			}
			return to;
		}
		/// <summary>
		/// Creates a copy of the message
		/// </summary>
		/// <returns>The copy</returns>
		public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Collection Copy()
		{
			// The new collection receives copies of every item.
			return this.CopyTo(new LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Collection());
		}

		/// <summary>This method used to clear the collection.</summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		///////////////////////////////////////////////
		/// <summary>This method gets an enumerator for the collection</summary>
		/// <returns>A prepared enumerator</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		///////////////////////////////////////////////
		/// <summary>member used to enumerate the collection</summary>
		public class Enumerator
		{
			private int nIndex;
			private LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Collection m_Collection;
			public Enumerator(LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to index 0. Reading Current before
				// that call, or after MoveNext has returned false, goes through the indexer and
				// throws ArgumentOutOfRangeException.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				++nIndex;
				// Count is read on each step, so items appended during enumeration are also
				// visited.
				return (nIndex < m_Collection.Count);
			}
			public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence.Item Current { get { return m_Collection[nIndex]; } }
		}

		//	Member variables
		//////////////////////////////////////////
		/// <summary>member holding the objects collection</summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
	}
}
