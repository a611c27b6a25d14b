/*
 * Holds an ordered list of Item entries for the ScheduledProtocolCodeSequence and converts them to
 * and from SQ structures. Read adds one Item per Sequence found in an SQ. Write passes every item
 * into an SQ, and the Sequence overload wraps that SQ under a fixed tag. Copy and CopyTo duplicate
 * items through Item.Copy, and the nested Enumerator lets foreach walk items by index.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Holds items untyped; every read casts to Item, so only Item instances belong here.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Optional;

		public Item this[int index]
		{
			get
			{
				// The setter cannot grow the list (same check below); new entries go through
				// Append.
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,err);
				}
				else
					return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,err);
				}
				else
					m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}

		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Returns the same instance it adds, so callers can append and then fill fields in one
		/// expression.
		/// </summary>
		public Item Append(Item  value)
		{
			m_Items.Add(value);
			return value;
		}

		public Int32 Count
		{
			get {return m_Items.Count;}
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder  sb = new StringBuilder();
				// With margin "" the output reads "ScheduledProtocolCodeSequence", "  Item 0",
				// then item 0's dump prefixed "  " with inner margin "    ".
				sb.Append(margin + "ScheduledProtocolCodeSequence\r\n");
				Int32 nItem = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					nItem++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return sb.ToString();
			}
			catch (Exception DumpErr)
			{
				// Errors are logged (if Error level is enabled) and replaced by a marker string,
				// so Dump never throws.
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, DumpErr);
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validate the current object.
		/// </summary>
		public void Validate()
		{
			Int32 count = m_Items.Count;
			for (Int32 i = 0 ; i < count ; i++)
				this[i].Validate();
		}

		//	Read Sequence into "this"
		public void Read(SQ inputSq)
		{
			Item		newItem;
			// Existing items are kept, so reading into a non-empty collection appends.
			foreach(Sequence seq in inputSq)
			{
				//	Create new item
				newItem = new Item();
				//	Read sequence into this Item
				newItem.Read(seq);
				//	Add Item to "this" object
				m_Items.Add(newItem);
			}
		}

		//	Write "this" class to outputSq
		public	void		Write(SQ outputSq)
		{
			foreach(Item	ss in m_Items)
				ss.Write(outputSq);
		}

		//	Write "this" class to outputMsg
		public	void		Write(Sequence outputMsg)
		{
			// Writes under tag 0x00400008; Sequence.DupFlag.Error means adding fails if the target
			// message already holds that tag, so call this at most once per message.
			SQ	outputSq = new SQ((DicomTag)0x00400008);
			Write(outputSq);
			outputMsg.Add(outputSq,Sequence.DupFlag.Error);
		}

		public Collection CopyTo(Collection to)
		{
			// Appends to the target's current items rather than replacing them.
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

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public class Enumerator
		{
			int				nIndex;
			Collection		m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext land on 0; reading Current before that
				// throws via the indexer.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during iteration are also
				// visited.
				return nIndex < m_Collection.Count;
			}

			public Item	Current
			{
				get {return m_Collection[nIndex];}
			}

		}
	}
}
