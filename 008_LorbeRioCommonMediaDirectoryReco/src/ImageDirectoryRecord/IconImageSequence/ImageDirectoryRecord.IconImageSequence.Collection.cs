using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.IconImageSequence
{
	/////////////////////////////////////////
	// The IconImageSequence Collection Class
	//
	public class Collection
	{
		#region Private Properties

		/// <summary>
		/// Items are kept in insertion order and stored by reference, so an item given to Append or
		/// the indexer setter is shared with the caller, not copied.
		/// </summary>
		ArrayList m_Items = new ArrayList();	//!< The Item List

		/// <summary>
		/// Starts as Undefined, and neither Read nor CopyTo sets it, so a copy always has Undefined
		/// here. The owning item checks this flag to decide whether the sequence is written when it
		/// has no items.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets and sets the item collection based on the given index.  This
		/// is called if the class has been invoked like an array.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// The indexer only replaces existing slots and never grows the list; use Append to
				// add items.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string str = string.Format("Sequence IconImageSequence element #{0} does not exist", 
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, str);
				}

				return (Item) m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string str = string.Format("Sequence IconImageSequence element #{0} does not exist", 
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, str);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Gets or sets the sequence's status type.  It indicates whether the
		/// element is mandatory and/or must have a non zero-length.
		/// </summary>
		public Mandatories Mandatory
		{
			get{return m_Mandatory;}
			set{m_Mandatory = value;}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Appends a new item to the collection
		/// </summary>
		public Item Append()
		{
			Item item = new Item();

			return Append(item);
		}
		/// <summary>
		/// Appends an existing item to the collection
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Gets the actual number of items in the collection.
		/// </summary>
		public int Count
		{
			get{return m_Items.Count;}
		}

		/// <summary>
		/// Displays the class' debug information.
		/// </summary>
		/// <param name="margin">Left white spaces for indentation</param>
		/// <returns>The dump string</returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "IconImageSequence\r\n");
			
				// Items are numbered from 0. With margin "" the output is "IconImageSequence",
				// then "  Item 0", then the item's own dump indented by four spaces.
				int index = 0;
				foreach (Item element in m_Items)
				{
					sb.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;

					sb.Append(margin + "  " + element.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception e)
			{
				// Any failure while dumping is logged (only if error level is enabled), and the
				// caller gets a marker string instead of the exception.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(
						LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validates the class (and its items) in terms of value range,
		/// VM count, etc.
		/// </summary>
		public void Validate()
		{
			int n_Items = m_Items.Count;
			// Items are checked in order; an exception from one item stops the check of the rest.
			for (int i=0; i<n_Items; i++)
				this[i].Validate();
		}

		/// <summary>
		/// Reads a sequence data element (SQ) for the sequence items and de-serializes
		/// it into the class.
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Read adds to the existing items and never clears them, so reading twice gives
			// duplicates.
			foreach (Sequence inputMsg in inputSq)
			{
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Writes the class into a sequence data element (SQ) including
		/// all sequence items.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Writes the sequence into a sequence data element.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			// The tag packs the group in the high 16 bits and the element in the low 16, here
			// (0088,0200). The SQ is added even when there are no items.
			SQ outputSq = new SQ((DicomTag) 0x00880200);
			Write(outputSq);
			outputMsg.Add(outputSq);
		}

		/// <summary>
		/// Copies all the class' items to another class, and returns
		/// the copied class
		/// </summary>
		/// <param name="to">the class to copy to</param>
		/// <returns>The end class, now a copy of the source</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Each item is copied, so source and target share no items. Copied items are
				// appended after any items the target already has.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		/// <summary>
		/// Copies a class into a new, separate, instance.
		/// </summary>
		/// <returns>A copy of the source class</returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clears all items by emptying the list
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Gets the associated item iterator instantiated with the list of items.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			// foreach uses this by pattern, without IEnumerable, so each loop gets a fresh
			// enumerator.
			return new Enumerator(this);
		}

		#endregion

		#region Iterator Enumerator Class
		/////////////////////////////////////
		// The Enumerator Iterator Class
		//
		public class Enumerator
		{
			/// <summary>
			/// Constructs the enumerator.
			/// </summary>
			/// <param name="collection">the list on which the iterator works</param>
			public Enumerator(Collection collection)
			{
				// Starting at -1 makes the first MoveNext land on 0. Reading Current before that,
				// or past the end, throws ArgumentOutOfRangeException through the indexer.
				m_Collection = collection; nIndex = -1;
			}

			int nIndex;
			Collection m_Collection;

			/// <summary>
			/// Tries moving to the next element in the list.  This function
			/// must be called first!
			/// </summary>
			/// <returns>true if next element exists</returns>
			public bool MoveNext()
			{
				// Count is read on every call, so items appended during the walk are also visited.
				nIndex++; return nIndex < m_Collection.Count;
			}

			/// <summary>
			/// Gets the next object in the list.  Be sure to call
			/// MoveNext first.
			/// </summary>
			public Item Current { get {return m_Collection[nIndex];} }
		}
		#endregion
	}
}
