/*
 * Holds an ordered list of GraphicCoordinatesDataSequence items and moves it between this model
 * and the library's SQ and Sequence types. Read builds and appends one Item per incoming sequence
 * entry. Write(SQ) asks every item to add its own entry, and Write(Sequence) first wraps the
 * result in a new SQ with a fixed tag, then adds that SQ to the message. Copying, validation and
 * enumeration all go item by item.
 */
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence
{
	using LorbeRio.Common.Lib.DataElement;
	using System.Text;
	public class Collection
	{
		System.Collections.ArrayList	m_Items = new System.Collections.ArrayList();
		private Mandatories		m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Indexes must lie in 0..Count-1 for both reading and writing, so assignment never extends
		/// the list; with 3 items, index 3 or -1 raises ArgumentOutOfRangeException.
		/// </summary>
		public Item this[int index] 
		{
			get 
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence GraphicCoordinatesDataSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			set 
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence GraphicCoordinatesDataSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append()
		{
			Item item = new LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item();
			return Append(item);
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get { return m_Items.Count; }
		}
		/// <summary>
		/// Dump the contents of the collection.
		/// </summary>
		/// <returns>The dump as one long string.</returns>
		public string Dump(string margin)
		{
			// The result is the sequence name, then for each item an "Item n" header indented two
			// spaces and that item's dump with four extra spaces of margin.
			try 
			{ 
				System.Text.StringBuilder dump = new StringBuilder();
				dump.Append(margin + "GraphicCoordinatesDataSequence\r\n");
				int i = 0;
				foreach(Item val in m_Items)
				{
					dump.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					dump.Append(margin + "  " + val.Dump(margin + "    "));
				}
				return dump.ToString();
			}
			catch(System.Exception ex) 
			{
				// Errors are logged only when the error level is on; the caller then receives the
				// fixed error marker instead of partial text.
				if(LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
				{
					Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int nCount = m_Items.Count;
			// Goes through the bounds-checked indexer; the first item whose Validate throws ends
			// the loop, and the exception reaches the caller.
			for(int nIndex = 0;nIndex < nCount;nIndex++)
			{
				(this[nIndex]).Validate();
			}
		}

		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Appends to whatever is already stored, so a caller that needs a fresh load must call
			// Clear first.
			foreach(Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// A fresh SQ with this sequence's fixed tag is filled by Write(SQ) and then added with
			// the Replace duplicate flag; an empty collection still produces an empty SQ here.
			SQ	newMg = new SQ((DicomTag)7340824);
			Write(newMg);
			outputMsg.Add(newMg, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copies the entire Collection to another.
		/// </summary>
		/// <param name="to">The Collection to copy the data to.</param>
		/// <returns>The copied Collection.</returns>
		public Collection CopyTo(Collection to)
		{
			// Each item is deep-copied with Item.Copy and added after any items 'to' already has;
			// 'to' keeps its own Mandatory value.
			foreach(Item val in m_Items)
			{
				to.m_Items.Add(val.Copy());
			}
			return to;
		}

		/// <summary>
		/// Copy this instance of a Collection.
		/// </summary>
		/// <returns>The copied Collection</returns>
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

		public class Enumerator
		{
			private int nIndex;
			private LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Collection m_Collection;
			public Enumerator(LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Compares against the live Count on every call, so items appended partway through
				// the walk are still visited.
				return (nIndex < m_Collection.Count);
			}

			public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}

	}
}
