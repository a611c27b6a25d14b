/*
 * Holds the items of one SourceImageSequence as an ordered list and converts them to and from
 * DICOM sequence elements. Read creates one Item per nested Sequence in the input SQ and appends
 * it. Write(Sequence) wraps the items in a new SQ tagged 0x00082112, with each Item writing itself
 * as one nested item, and adds that SQ to the outer message. Dump, Validate and Copy go through
 * the list in the same order.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence 
{
	public class Collection 
	{
		/// <summary>
		/// Out-of-range indexes, negative or at least Count, throw ArgumentOutOfRangeException
		/// carrying the index rather than returning null.
		/// </summary>
		public Item this[int index] 
		{
			get
			{
				if((index >= 0)&&(index < m_Items.Count)) 
				{
					return (Item)m_Items[index];
				}

				string Error = String.Format("Sequence SourceImageSequence element #{0} does not exist",index.ToString());
				throw new ArgumentOutOfRangeException("index",index,Error);
			}
			// Assignment can only overwrite a slot that already exists; use Append to add one.
			set
			{
				if((index >= 0)&&(index < m_Items.Count)) 
				{
					m_Items[index] = value;
				}
				else
				{
					string Error = String.Format("Sequence SourceImageSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,Error);
				}
			}
		}

		public Mandatories Mandatory
		{
			set
			{
				m_Mandatory = value;
			}
			get
			{
				return m_Mandatory;
			}
		}

		public Item Append()
		{
			Item Item = new Item();
			return Append(Item);
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		/// <summary>
		/// Item headers count from 0, and each item's text is produced with a margin four spaces
		/// deeper.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder Dmp = new StringBuilder();
				Dmp.Append(margin + "SourceImageSequence\r\n");
				int ItemNumber = 0;

				foreach(Item item in m_Items)
				{
					Dmp.Append(margin + "  Item " + ItemNumber.ToString() + "\r\n");
					++ItemNumber;
					Dmp.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return Dmp.ToString();
			}
			catch (System.Exception Exception)
			{
				// Errors while dumping are logged if error level is enabled and replaced by a
				// marker string, so the caller still gets text.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem,Exception);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int n = m_Items.Count;

			for(int index = 0;index < n;++index)
			{
				this[index].Validate();
			}
		}

		/// <summary>
		/// Read does not clear first: new items follow any existing ones, in the order the input SQ
		/// yields them.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach(Sequence sequence in inputSq)
			{
				Item i = new Item();
				i.Read(sequence);

				m_Items.Add(i);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach(Item i in m_Items)
			{
				i.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ Sq = new SQ((DicomTag)0x00082112u);
			Write(Sq);
			outputMsg.Add(Sq,Sequence.DupFlag.Error);
		}

		/// <summary>
		/// Every item is duplicated via its Copy and appended to the target's current items; the
		/// target's Mandatory setting is left as it was.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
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
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>
			/// The index begins at -1, so the first call moves to item 0; comparing against the
			/// live Count means items added during iteration are reached.
			/// </summary>
			public bool MoveNext()
			{
				++nIndex;
				return nIndex < m_Collection.Count;
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}

			private int nIndex;
			private Collection m_Collection;
		}

		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
	}
}
