using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
{
	/// <summary>
	/// A collection of ConceptNameCodeSequence items contained within a (0040,A043) SQ
	/// </summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;


		/// <summary>
		/// Gets or sets a given item in the sequence
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string sz = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, sz);
				}

				return (Item)m_Items[index];
			}

			set
			{
				// The setter only replaces existing slots; it cannot grow the list, so new items
				// must go through Append.
				if(index < 0 || index >= m_Items.Count)
				{
					string sz = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, sz);
				}
				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}
		

		/// <summary>
		/// Append an empty item to the collection
		/// </summary>
		/// <returns>The new item</returns>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}


		/// <summary>
		/// Append a specified item to the collection
		/// </summary>
		/// <param name="value">The item to add</param>
		/// <returns>The newly added item</returns>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}


		/// <summary>
		/// How many items in the collection
		/// </summary>
		public int Count {get {return m_Items.Count;}}


		/// <summary>
		/// Dump the contents of the ConceptNameCodeSequence
		/// </summary>
		/// <param name="margin">A margin for the output line</param>
		/// <returns>Collection dumped as a string</returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ConceptNameCodeSequence\r\n");

				int index = 0;
				// Items are numbered from 0 in the output, so a collection of three items prints
				// "Item 0", "Item 1" and "Item 2" under the sequence heading.
				foreach(Item subitem in m_Items)
				{
					sb.Append(margin + "  Item " + index.ToString() + "\r\n");
					++index;
					sb.Append(margin + "  " + subitem.Dump(margin + "    "));
				}

				// Convert the dump results to a string
				return sb.ToString();
			}
			catch(Exception exception)
			{
				// Any failure while dumping is logged rather than rethrown, so a diagnostic dump
				// never aborts the caller; the caller only sees the marker string.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, exception);
				return "*** Dump Error ***";
			}
		}


		/// <summary>
		/// Require all items to be valid
		/// </summary>
		public void Validate()
		{
			foreach(Item item in m_Items)
				item.Validate();
		}


		/// <summary>
		/// Read the contents of a 0040,A043 sequence into this collection
		/// </summary>
		/// <param name="inputSq">The sequence to be read from</param>
		public void Read(SQ inputSq)
		{
			// Items read are appended after any already held, so reading into a non-empty
			// collection keeps the old items in front.
			foreach(Sequence sqMsg in inputSq)
			{
				Item thisItem = new Item();
				thisItem.Read(sqMsg);
				m_Items.Add(thisItem);
			}
		}


		/// <summary>
		/// Write the contents of the collection to a sequence (added to specified sequence)
		/// </summary>
		/// <param name="outputSq">Where collection will be written</param>
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
				item.Write(outputSq);
		}

		/// <summary>
		/// Write the contents of the collection to a sequence wrapped in SQ (added to specified sequence)
		/// </summary>
		/// <param name="outputMsg">Where collection will be written</param>
		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(0x0040A043);
			Write(outputSq);
			// Replace means an existing (0040,A043) element in the target sequence is overwritten,
			// so writing twice leaves one sequence rather than two.
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}


		/// <summary>
		/// Each item is copied before being added, so the two collections share no items; existing
		/// items in the target are kept.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
				to.m_Items.Add(item.Copy());

			return to;
		}

		public Collection Copy() {return CopyTo(new Collection());}
		public void Clear() {m_Items.Clear();}
		/// <summary>
		/// Returns an enumerator that can iterate through the items
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Enumerator
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so the first MoveNext lands on index 0; reading Current before that
			/// throws through the indexer's range check.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection= collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex+=1;
				// The count is read on every call, so items appended during a walk are visited and
				// no change check is made.
				return(nIndex < m_Collection.Count);
			}

			public Item Current 
			{
				get{ return (m_Collection[nIndex]); }
			}
		} // End of Enumerator class

    }
}
