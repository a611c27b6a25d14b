/*
 * Keeps the ordered list of icon items for one directory record, together with the requirement
 * level that decides whether DoWrite in the record sends it. Read builds one Item per nested
 * Sequence of an incoming SQ. Write emits the items into a fresh SQ, whose tag has group 0x0088
 * and element 0x0200 as tested in ReadGroup0088. The Enumerator supplies GetEnumerator, MoveNext
 * and Current, which is the pattern foreach needs.
 */
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.RTDoseDirectoryRecord.IconImageSequence
{
	public class Collection
	{
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private Mandatories m_Mandatory = Mandatories.Optional;

		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count - 1. With two items, index 2 throws
				// ArgumentOutOfRangeException.
				if (index < 0 || index >= m_Items.Count)
				{
					string text = $"Sequence IconImageSequence element #{index} does not exist";
					throw new System.ArgumentOutOfRangeException("index", index, text);
				}

				return (Item) m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string text = $"Sequence IconImageSequence element #{index} does not exist";
					throw new System.ArgumentOutOfRangeException("index", index, text);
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
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Adds the given item at the end and returns that same item for chaining.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				text.Append($"{margin}IconImageSequence\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					text.Append($"{margin}  Item {i}\r\n");
					i++;
					// Each item's text starts two spaces in, after its numbered heading, and the
					// item's own lines use a four-space margin.
					text.Append($"{margin}  {item.Dump($"{margin}    ")}");
				}

				return text.ToString();
			}
			catch (System.Exception exception)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exception);
				}

				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			for (int i = 0; i < count; ++i)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Adds to the existing items without clearing them, so reading twice keeps both sets.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence sq in inputSq)
			{
				Item item = new Item();
				item.Read(sq);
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
		/// Adds the new SQ to outputMsg even when it has no items.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ((DicomTag) 0x00880200);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Each item is copied with its own Copy, so the target shares no items with this
		/// collection.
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

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext land on index 0. Count is read again on
				// every step.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				// Goes through the bounds-checked indexer, so reading Current before MoveNext or
				// after the end throws.
				get { return m_Collection[nIndex]; }
			}
		}
	}
}
