/*
 * Keeps an ordered list of Item objects for the MeasurementUnitsCodeSequence, with bounds-checked
 * indexing, appending, validation, deep copy and an indented text dump. Read appends one Item for
 * each DataElement.Sequence found in an SQ. Write turns each Item back into SQ content. The
 * Sequence overload of Write wraps that content in a new SQ tagged MeasurementUnitsCodeSequence
 * before adding it to the message. The nested Enumerator lets foreach walk the items through the
 * same bounds-checked indexer.
 */
using System;
using System.Text;
using System.Collections;
using System.Resources;

using LorbeRio.Logger;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using DataElement = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

		#region Methods
		/// <summary>
		/// Both accessors accept only indexes from 0 to Count-1 and throw
		/// ArgumentOutOfRangeException otherwise, so the setter can only replace an item; use
		/// Append to grow the list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				Item item;
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = String.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				item = (Item) m_Items[index];
				return item;
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = String.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value; 
			}
		}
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
		public Item Append()
		{
			Item item = new Item();
			// Returns the item that was added, so the caller can fill it in place.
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
		public string Dump(string margin)
		{
			string strDumpContent;

			try
			{
				StringBuilder sbDump = new StringBuilder();
				sbDump.Append(margin  + "MeasurementUnitsCodeSequence" + "\r\n");

				int nItemCounter = 0;
				// Items are numbered from 0; two items give lines "Item 0" and "Item 1", each
				// followed by that item's own dump indented four more spaces.
				foreach(Item currentItem in m_Items)
				{
					sbDump.Append(margin  + "  " + "Item "+nItemCounter.ToString() + "\r\n");
					nItemCounter++;
					sbDump.Append(margin  + "  " + currentItem.Dump(margin  + "    "));
				}

				strDumpContent = sbDump.ToString();
			}
			catch (Exception e)
			{
				// Any exception is logged when Error level is enabled and replaced by a fixed
				// marker string, so one failing item does not propagate out of Dump.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem,  e);
				}
				strDumpContent = "*** Dump Error ***";
			}

			return strDumpContent;
		}

		public void Validate()
		{
			for (int nItemCounter = 0, nItemUpperBounds = m_Items.Count; nItemCounter < nItemUpperBounds ; nItemCounter++)
			{
				this[nItemCounter].Validate();
			}
		}

		#region IO		
		public void Read(SQ inputSq)
		{
			// Existing items are kept and new ones appended; call Clear first to replace the
			// contents.
			foreach(DataElement.Sequence inputItem in inputSq)
			{			
				Item outputItem = new Item();
				outputItem.Read(inputItem);
				m_Items.Add(outputItem);		
			}
		}
		public void Write(SQ outputSq)
		{
			foreach(Item inputItem in m_Items)
			{			
				inputItem.Write(outputSq);
			}
		}
		public void Write(DataElement.Sequence outputMsg)
		{
			SQ outputSeq = new SQ(Tags.MeasurementUnitsCodeSequence);
			Write(outputSeq);
			// Passes DupFlag.Replace for the case where outputMsg already holds an element with
			// this tag.
			outputMsg.Add(outputSeq, DataElement.Sequence.DupFlag.Replace);
		}
		#endregion

		#region Copy
		public Collection CopyTo(Collection to)
		{
			foreach(Item i in m_Items)
			{
				// Each item is copied with Item.Copy and appended after any items already in the
				// target; Mandatory is not carried over.
				to.m_Items.Add(i.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		#endregion

		public void Clear()
		{
			m_Items.Clear();
		}
		#endregion

		#region FOREACH
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection) 
			{ 
				m_Collection = collection;
				// Starts before the first item, so the first MoveNext moves to index 0.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during a foreach are also
				// visited.
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}  // Enumerator

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		#endregion
	}
}
