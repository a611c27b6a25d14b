/*
 * Keeps an ordered list of Item entries for the FiducialSequence element and checks every index
 * before use. Read adds one Item for each nested Sequence in an input SQ. Write(Sequence) puts the
 * items into a new FiducialSequence SQ and adds it to the message with the Replace duplicate flag.
 * Copy, Dump and Validate go through the items in order and hand each step to the matching Item
 * method.
 */
using System;
using System.Collections.Generic;
using System.Text;


using LorbeRio.Common.Lib;

using Logger = LorbeRio.Logger;

using C = LorbeRio.Common.Lib.DataElement;
using DataElement = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence
{
	public class Collection
	{
		/// <summary>
		/// The list is untyped, and the indexer casts each entry back to Item.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count) 
				{
					string errMsg = string.Format("Sequence FiducialSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errMsg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count) 
				{
					string errMsg = string.Format("Sequence FiducialSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errMsg);
				}
				m_Items[index] = value;
			}
		}


		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

		public DataElement.Mandatories Mandatory 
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

					
		/// <summary>
		/// Creates an empty Item, appends it and returns it, so the caller can fill it in place.
		/// </summary>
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
			get 
			{
				return m_Items.Count;
			}
		}

		/// <summary>
		/// Writes a header line, then an "Item n" line for each item followed by that item's dump,
		/// indented four more spaces. Any exception is logged at Error level and returns a marker
		/// string in place of the dump.
		/// </summary>
		public string Dump(string margin)  
		{
			try
			{
				StringBuilder    result = new StringBuilder();
				result.Append(margin + "FiducialSequence\r\n");
				int nItem = 0;
				foreach(Item item in m_Items)
				{
					result.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					nItem++;
					result.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return result.ToString();
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
				{
					Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}

		}

		public void Validate()
		{
			int iMax = this.m_Items.Count;
			for (int nItem = 0; nItem < iMax ; nItem++)
			{
				this[nItem].Validate();
			}
		}

		public void Read(C.SQ inputSq)
		{
			 // Adds to the items already held without clearing them, so reading twice gives
			 // duplicate entries.
			 foreach (C.Sequence sq in inputSq)
			{
				Item item = new Item();
				item.Read(sq);
				m_Items.Add(item);
			}
		}

		public void Write(C.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				// Every item writes into the same SQ, so the output keeps the list order.
				item.Write(outputSq);
			}
		}

		public void Write(C.Sequence outputMsg)
		{
			C.SQ outputSq = new C.SQ(C.DicomTag.FiducialSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, C.Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Adds copies after any items the target already holds, then returns the target so calls
		/// can be chained.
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
			return(this.CopyTo(new Collection()));
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}

		/// <summary>
		/// Lets foreach work through the pattern-based GetEnumerator. The index starts at -1, so
		/// the first MoveNext moves to 0. Current reads through the checked indexer, so using it
		/// before MoveNext or past the end throws ArgumentOutOfRangeException.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current 
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
	}
}
