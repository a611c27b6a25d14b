/*
 * Keeps an ordered list of ContentItemModifierSequence items and moves them to and from SQ data
 * elements. Read adds one Item per nested Sequence of the input SQ, and Write emits each item in
 * list order. Write(Sequence) wraps the items in a new SQ with the ContentItemModifierSequence tag
 * and adds it to the message using DupFlag.Error. Copy fills a fresh collection with item copies.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public Collection()
		{
		}

		public Item this[int index]
		{
			get
			{
				// Valid indices run from 0 to Count-1, so an empty collection rejects every index.
				if(index < 0 || index >= m_Items.Count)
				{
					string str = String.Format("Sequence ContentItemModifierSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,str);
				}

				return (Item)m_Items[index];

			}
			set
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string str = String.Format("Sequence ContentItemModifierSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,str);
				}

				// The setter only replaces an existing slot; Append is the way to grow the list.
				m_Items[index] = value;
			}
		}


		public Mandatories Mandatory
		{
			get{return m_Mandatory;}
			set{m_Mandatory = value;}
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
			get{return m_Items.Count;}
		}


		public string Dump(string margin)
		{
			try
			{
				StringBuilder strBldr = new StringBuilder();
				strBldr.Append(margin+"ContentItemModifierSequence\r\n");
				int ix = 0;

				foreach(Item item in m_Items)
				{
					strBldr.Append(margin+"  Item "+ix.ToString()+"\r\n");
					ix++;
					// Nested items get a margin four spaces deeper: with margin "" the "Item 0"
					// line sits at two spaces and the item's own text at four.
					strBldr.Append(margin+"  "+item.Dump(margin+"    "));
				}

				string str = strBldr.ToString();
				return str;
			}
			catch(Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
				{
					Logger.LogMsg.Error(LogInfo.Subsystem,e);
				}

				// A failed dump is logged when Error level is enabled, and a marker string is
				// returned instead of partial text.
				return "*** Dump Error ***";
			}
		}


		public void Validate()
		{
			foreach(Item item in this)
			{
				item.Validate();
			}
		}


		public void Read(SQ inputSq)
		{
			// Items are added after any existing ones, so call Clear first to replace the
			// contents.
			foreach(LorbeRio.Common.Lib.DataElement.Sequence msg in inputSq)
			{
				Item item = new Item();
				item.Read(msg);
				m_Items.Add(item);
			}
		}


		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}


		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			SQ outputSq = new SQ(DicomTag.ContentItemModifierSequence);
			Write(outputSq);
			outputMsg.Add(outputSq,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
		}


		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				// Copies are appended to whatever "to" already holds, and Mandatory is not copied.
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


		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection){m_Collection = collection; nIndex = -1;}
			/// <summary>
			/// nIndex starts at -1, so the first MoveNext lands on 0; reading Current before that
			/// throws through the indexer.
			/// </summary>
			public bool MoveNext(){nIndex++; return nIndex < m_Collection.Count;}
			public Item Current{get{return m_Collection[nIndex];}}
		}

		public Enumerator GetEnumerator(){return new Enumerator(this);}
	}
}
