/*
 * Keeps an ordered list of referenced image items, with bounds-checked indexing, appending and a
 * minimal enumerator that foreach can use. Read turns each incoming sequence item into a new Item.
 * Write puts all the items into one sequence element and adds it to the message.
 */
using System;
using System.Text;
namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.ReferencedImageSequence {
	public class Collection {
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count-1; with two items, index 2 throws
				// ArgumentOutOfRangeException.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				else
					return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				else
					m_Items[index] = value;
			}
		}
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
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
			get { return m_Items.Count; }
		}
		public string Dump(string margin)
		{
			string r;
			try {
				StringBuilder sb = new StringBuilder();
				int i;
				sb.Append(margin+"ReferencedImageSequence\r\n");
				i = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin+"  Item "+i.ToString()+"\r\n");
					i++;
					sb.Append(margin+"  "+item.Dump(margin+"    "));
				}
				r = sb.ToString();
			} catch(Exception e) {

				// Any failure while dumping is logged, when the error level is enabled, and turned
				// into a marker string instead of being thrown.
				if (LorbeRio.Common.Media.LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error)) Logger.LogMsg.Error(LorbeRio.Common.Media.LogInfo.Subsystem, e);

				r = "*** Dump Error ***";
			}
			return r;
		}
		public void Validate()
		{
			int numberOfItems = m_Items.Count;
			for (int i = 0; i < numberOfItems; i++)
				this[i].Validate();
		}
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// New items go after any already held, so reading twice accumulates items.
			foreach(LorbeRio.Common.Lib.DataElement.Sequence msg in inputSq)
			{
				Item item = new Item();
				item.Read(msg);
				m_Items.Add(item);
			}
		}
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach(Item item in m_Items)
				item.Write(outputSq);
		}
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Every call builds a new sequence element holding all items and adds it to the
			// message with the Replace flag.
			LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ(0x81140);
			Write(outputSq);
			outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		public Collection CopyTo(Collection to)
		{
			// Copies are appended after the target's existing items, and Mandatory is not carried
			// over to the target.
			foreach(Item item in m_Items)
				to.m_Items.Add(item.Copy());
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
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}
			/// <summary>
			/// Count is read on every step, so items appended during enumeration are visited too;
			/// reading Current before the first MoveNext or past the end throws through the
			/// indexer.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}
		public Enumerator GetEnumerator() { return new Enumerator(this); }
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		public Collection()
		{
		}
	} //class Collection
} //namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.ReferencedImageSequence
