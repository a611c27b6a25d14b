using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedImageSequence
{
	/////////////////////////////////////////
	// The ReferencedImageSequence Collection Class
	//
	public class Collection
	{
		#region Private Properties

		/// <summary>
		/// Items are kept in insertion order and stored by reference. Append and the indexer setter
		/// share the caller's object rather than copying it.
		/// </summary>
		ArrayList m_Items = new ArrayList();	//!< The Item List

		/// <summary>
		/// Defaults to Undefined, and Read and CopyTo never change it; a copy made by Copy always
		/// has Undefined.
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
				// Get and set only touch existing slots; any index outside 0..Count-1 throws, even
				// on an empty list.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string str = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", 
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, str);
				}

				return (Item) m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string str = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", 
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
				sb.Append(margin + "ReferencedImageSequence\r\n");
			
				// Numbering starts at 0, and each item's dump is indented four spaces past the
				// margin.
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
				// Any exception is logged if error level is on, and a marker string is returned so
				// the caller sees no exception.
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
			// An exception from one item stops the checks on the later ones.
			for (int i=0; i<n_Items; i++)
				this[i].Validate();
		}

		/// <summary>
		/// Reads a sequence data element (SQ) for the sequence items and de-serializes
		/// it into the class.
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Read only adds; items already present stay, so reading the same SQ twice doubles
			// them.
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
			// Tag (0008,1140), with the group in the high 16 bits. The SQ is added to the message
			// even with zero items.
			SQ outputSq = new SQ((DicomTag) 0x00081140);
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
				// Items are copied one by one and appended after the target's existing items.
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
				// -1 places the cursor before the first item. Current throws
				// ArgumentOutOfRangeException until MoveNext has returned true.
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
				// Count is read on every step, so items added during the walk are visited too.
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
