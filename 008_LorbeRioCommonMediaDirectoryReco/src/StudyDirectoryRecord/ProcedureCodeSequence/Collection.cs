/*
 * Holds an ordered list of Item objects for a ProcedureCodeSequence and converts them to and from
 * SQ data elements. Read turns each Sequence of an SQ into an Item, and Write puts every item back
 * into an SQ, which can be wrapped under a fixed tag and added to a message. Copy and CopyTo
 * duplicate items through Item.Copy, and the nested Enumerator lets callers use foreach.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ProcedureCodeSequence
{
	using LorbeRio.Common.Lib.DataElement;
	

	public class Collection
	{
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so the first MoveNext lands on index 0, and reading Current before that
			/// throws through the indexer.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Count is read on each call, so items appended during a loop are still visited.
				return nIndex < m_Collection.Count;
			}

			public Item Current
			{
				get => m_Collection[nIndex];
			}
		}


		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private Mandatories m_Mandatory = Mandatories.Optional;


		public Item this[int index]
		{
			get
			{
				Item nReturn;

				// The indexer only replaces existing slots and never grows the list, so new items
				// must go through Append.
				if ((index < 0) || (index >= m_Items.Count)) {
					string message = string.Format("Sequence ProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException(nameof(index), index, message);
				}

				nReturn = (Item) m_Items[index];

				return nReturn;
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count)) {
					string message = string.Format("Sequence ProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException(nameof(index), index, message);
				}


				m_Items[index] = value;
			}
		}


		public Mandatories Mandatory
		{
			get => m_Mandatory;
			set => m_Mandatory = value;
		}

		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}

		/// <summary>
		/// Stores the given instance itself, not a copy.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get => m_Items.Count;
		}
		

		public string Dump(string margin)
		{
			int nIndex;
			string nReturn;

			try {
				System.Text.StringBuilder theDump = new System.Text.StringBuilder();
				theDump.Append(margin + "ProcedureCodeSequence\r\n");

				nIndex = 0;
				foreach (Item item in m_Items) {
					// With margin "" the first item gets the header "  Item 0", and its own dump
					// is indented four spaces.
					theDump.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					nIndex++;
					theDump.Append(margin + "  " + item.Dump(margin + "    "));
				}

				nReturn = theDump.ToString();
			}
			catch (System.Exception excep) {
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error)) {
					Logger.LogMsg.Error(LogInfo.Subsystem, excep);
				}
				// Any exception while dumping is logged at Error level and returned as placeholder
				// text instead of being thrown.
				nReturn = "*** Dump Error ***";
			}
			return nReturn;
		}

		public void Validate()
		{
			int itemCount, itemIndex;

			itemCount = m_Items.Count;
			for (itemIndex = 0; itemIndex < itemCount; itemIndex++) {
				this[itemIndex].Validate();
			}
		}
		

		public void Read(SQ inputSq)
		{
			Item item;

			// Appends to any items already held, so call Clear first to reload.
			foreach (Sequence sequence in inputSq) {
				item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		}
		
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items) {
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ seq1 = new SQ((DicomTag) 0x00081032u);
			Write(seq1);
			outputMsg.Add(seq1, Sequence.DupFlag.Error);
		}
		

		
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items) {
				// Items already in the target are kept, and the copies go after them.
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

	}
}
