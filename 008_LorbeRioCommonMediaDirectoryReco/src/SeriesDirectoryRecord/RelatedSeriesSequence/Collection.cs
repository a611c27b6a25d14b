using System;
using System.Collections;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence
{
	///<summary>
	/// Collection class for Sequence RelatedSeriesSequence element, whose Items
	/// are Item class objects.
	///</summary>
	public class Collection
	{
		///<summary>
		/// Indexer returns the Item item by ordinal value.
		///</summary>
		public Item this[int index]
		{
			get	// this[]
			{
				// Valid indexes run from 0 to Count-1. An empty collection rejects every index,
				// including 0.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format(
						"Sequence RelatedSeriesSequence element #{0} does not exist", 
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item) m_Items[index];
			}	// this[]
			set
			{
				// The setter replaces an existing item only. Append is the way to add one.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format(
						"Sequence RelatedSeriesSequence element #{0} does not exist", 
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}	// indexer - this[]
		///<summary>
		/// The Mandatory property determines whether or not its elements should always be
		/// written to a binary message. This property is initially set based on whether the 
		/// element is mandatory in the standard.
		///</summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}	// Mandatory
		///<summary>
		/// Appends a new Item to end of collection
		///</summary>
		public Item	Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
		///<summary>
		/// Appends Item value to Item collection
		///</summary>
		///<param name="value">Item value, which is being appended</param>
		///<return>The appended Item</return>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		///<summary>Number of Item(s) in the Collection</summary>
		public int Count
		{
			get {return m_Items.Count;}
		}
		///<summary>
		/// Dumps the Item in a readable format using the
		/// margin for indenting each line.  The margin usually
		/// starts as an empty string and is incremented as the
		/// values go deeper into and interior sequence.
		///</summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "RelatedSeriesSequence\r\n");
				int itemNumber = 0;
				// Numbering starts at zero, and each item's lines are indented four spaces beyond
				// the margin.
				foreach (Item item in this.m_Items)
				{
					sb.Append(margin + "  Item " + itemNumber.ToString() + "\r\n");
					++itemNumber;
					sb.Append(margin + "  ");
					sb.Append(item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception excp)
			{
				// Failures are logged at Error level and turned into a marker string instead of
				// being thrown.
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, excp);
				return "*** Dump Error ***";
			}
		}	// Item.Dump()
		///<summary>
		/// Validate that all the Item(s) are consistent with the
		/// associated DataDictionary items
		///</summary>
		public void Validate()
		{
			int max = this.m_Items.Count;
			for (int i = 0; i < max; ++i)
				this[i].Validate();
		}
		///<summary>
		/// Read reads the incoming element and adds it to the Item
		///</summary>
		///<param name="inputSq">Sequence containing this item</param>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Each read item is appended after any existing ones. Nested sequences are read by
			// each item.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq)
			{
				Item item = new Item();
				item.Read(inputMsg);
				this.m_Items.Add(item);
			}
		}	// Item.Read()
		///<summary>Writes Item to an array of bytes</summary>
		///<param name=outputSq>This Item is written to the outputSq</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Output order matches the collection order, with one child of outputSq per item.
			foreach (Item item in this.m_Items)
				item.Write(outputSq);
		}	// RelatedSeriesSequence.Write()
		///<summary>
		/// Write the Item to the outputMsg.
		///</summary>
		///<param name=outputMsg>Target sequence to which the element is written</param>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			LorbeRio.Common.Lib.DataElement.SQ outputSq;
			// A new SQ is built per call. DUP_REPLACE overwrites any RelatedSeriesSequence already
			// in outputMsg.
			outputSq = new LorbeRio.Common.Lib.DataElement.SQ(LorbeRio.Common.Lib.DataElement.DicomTag.RelatedSeriesSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}	// Collection.Write()
		///<summary>Copies the collection to a new destination collection</summary>
		///<param name="to">New collection to which values are copied</param>
		public Collection CopyTo(Collection to)
		{
			// Each item, including its nested sequence, is copied, so the two collections share no
			// items. Items already in "to" are kept ahead of the copies.
			foreach (Item item in this.m_Items)
				to.m_Items.Add(item.Copy());
			return to;
		}	// Collection.CopyTo()
		///<summary>Copies the collection to a new collection object</summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}	// Collection.Copy()
		///<summary>Removes all of the Item(s) from the collection</summary>
		public void Clear()
		{
			m_Items.Clear();
		}	// Clear()
		///<summary>Get an Enumerator object for the Item collection</summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}	// GetEnumerator()
		///<summary>Collection is maintained as an ArrayList</summary>
		private ArrayList m_Items = new ArrayList();
		///<summary>Mandatory property is used for all Item in this collection</summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory =
			LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		///<summary>
		/// Nested public class that allows Collection to be enumerated in a foreach statement.
		///</summary>
		public class Enumerator
		{
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The enumerator starts before the first item. Current throws unless the last
				// MoveNext returned true.
				nIndex = -1;
			}	// constructor
			public bool MoveNext()
			{
				++nIndex;
				return nIndex < m_Collection.Count;
			}	// MoveNext()
			public Item Current
			{
				get	{return m_Collection[nIndex];}
			}	// Current
			int nIndex;
			Collection m_Collection;
		}	// nested class - Enumerator
	}	// class - Collection
}	// namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence
