/*
 * Keeps an ordered list of FiducialIdentifierCodeSequence items and converts it to and from the
 * library's SQ and Sequence types. Read turns each incoming entry into a new Item and appends it.
 * Write(SQ) lets each item add its own entry, and Write(Sequence) wraps that output in a fresh SQ
 * before adding it to a message. Copy, Validate and the nested Enumerator all work one item at a
 * time.
 */
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence
{
	using LorbeRio.Common.Lib.DataElement;
	using System.Text;
	public class Collection
	{
		System.Collections.ArrayList	m_Items = new System.Collections.ArrayList();
		private Mandatories		m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Get and set both reject indexes outside 0..Count-1, so the setter can only replace an
		/// existing slot; with 2 items, index 2 throws ArgumentOutOfRangeException and Append must
		/// be used to grow the list.
		/// </summary>
		public Item this[int index] 
		{
			get 
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence FiducialIdentifierCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			set 
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence FiducialIdentifierCodeSequence element #{0} does not exist", index.ToString());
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
			Item item = new LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item();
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
			// The output starts with the sequence name; then each item gets an "Item n" line two
			// spaces in, counting from 0, and its own dump is given a margin four spaces deeper.
			try 
			{ 
				System.Text.StringBuilder dump = new StringBuilder();
				dump.Append(margin + "FiducialIdentifierCodeSequence\r\n");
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
				// A failure is logged only if the error level is enabled, and a fixed marker
				// string replaces the whole dump, so no partial text is returned.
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
			for(int nIndex = 0;nIndex < nCount;nIndex++)
			{
				(this[nIndex]).Validate();
			}
		}

		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Existing items are kept, so reading the same SQ twice appends a second set; call
			// Clear first to replace the contents.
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
			// Builds a new SQ under this sequence's fixed tag and fills it through Write(SQ), then
			// adds it with DupFlag.Replace governing any same-tag element already in the message.
			SQ	newMg = new SQ((DicomTag)7340817);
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
			// Items are deep-copied through Item.Copy and appended after whatever 'to' already
			// holds; the Mandatory setting is not carried over.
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
			private LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Collection m_Collection;
			public Enumerator(LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item so the first MoveNext reaches index 0; reading
				// Current before that call hits the indexer with -1 and throws.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}

	}
}
