using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.IconImageSequence
{
	/// <summary>
	/// Represents the collection of the IconImageSequences which belong to the spectroscopy directory record element.
	///	This class represents a set of structures containing an image intended to be used as an icon identifying
	/// a stored data set the directory entry references.
	/// </summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;


		/// <summary>
		/// The indexer of the collection.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string Msg = string.Format("Sequence IconImageSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, Msg);
				}

				return (Item)m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot and cannot grow the list. Use Append
				// for that.
				if (index < 0 || index >= m_Items.Count)
				{
					string Msg = string.Format("Sequence IconImageSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, Msg);
				}

				m_Items[index] = value;
			}
		}


		/// <summary>
		/// Mandatoriality of this element shall be automatically increased to type 2 if it is used.
		/// There may or may not be items available in this collection: the mandatoriality is set
		/// for the whole collection.
		/// </summary>
		public Mandatories Mandatory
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
		/// Appends the item which will be created directly to the list at the
		/// end and returns it.
		/// </summary>
		public Item Append()
		{
			Item NewItem = new Item();
			return Append(NewItem);
		}


		/// <summary>
		/// Appends the parameter value at the end of this collection and
		/// returns it.
		/// </summary>
		public Item Append(Item value)
		{
			// The item is stored by reference, so later changes made by the caller show up in this
			// collection.
			m_Items.Add(value);
			return value;
		}


		/// <summary>
		/// Returns the number of items in this list.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}


		/// <summary>
		/// Dumps the content of the Sequence, including the specific elements for generation
		/// of log files.
		/// </summary>
		/// <param name="margin">
		/// The content will be dumped with this left margin.
		/// </param>
		/// <returns>
		/// The string with the dumped content.
		/// </returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "IconImageSequence\r\n");
				
				int i=0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					// Item numbers start at 0 and match the indexer positions.
					++i;

					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return sb.ToString();
			}
			catch(Exception exc)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exc);
				}
				// Any failure is logged and replaced by this marker, so producing a log never
				// throws. Partial output is discarded.
				return "*** Dump Error ***";
			}
		}


		/// <summary>
		/// Validates the content of the sequence by checking it's type.
		/// This method validates all items of the collection as defined in all validate methods in all classes which
		/// belong to this class structure.
		/// </summary>
		public void Validate()
		{
			int iNum = m_Items.Count;
			for (int i=0; i < iNum; ++i)
			{
				this[i].Validate();
			}
		}


		/// <summary>
		/// Reads a sequence element.
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Items read here are appended to the existing ones. Call Clear first to replace the
			// content.
			foreach(Sequence element in inputSq)
			{
				Item NewItem = new Item();
				NewItem.Read(element);
				m_Items.Add(NewItem);
			}
		}


		/// <summary>
		/// Writes the content of the sequence to the output sequence sq element.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}


		/// <summary>
		/// Writes this sequence to the output message sequence item.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			// The tag holds the group in the high 16 bits and the element in the low 16 bits, so
			// 0x00880200u is (0088,0200). One sequence element is always added, even when the
			// collection is empty.
			SQ NewSq = new SQ((DicomTag)0x00880200u);
			Write(NewSq);
			outputMsg.Add(NewSq, Sequence.DupFlag.Error);
		}


		/// <summary>
		/// Copies the content of this object to the "to" object.
		/// </summary>
		/// <param name="to">
		/// The referenced object will be copied to this object. If the parameter
		/// is null a new object gets allocated and the content is copied
		/// to this new object.
		/// </param>
		/// <returns>
		/// If the input parameter to is null, the reference to the new object will
		/// be returned otherwise its the reference to the input parameter.
		/// </returns>
		public Collection CopyTo(Collection to)
		{
			if (to == null)
			{
				to = new Collection();
			}

			foreach(Item element in m_Items)
			{
				// Each item is copied rather than shared, and is appended after whatever the
				// target already holds. Mandatory is not copied, so the target keeps its own
				// value.
				to.m_Items.Add(element.Copy());
			}

			return to;
		}


		/// <summary>
		/// Copies the content of this object to a new Collection object
		/// and returns this object.
		/// </summary>
		/// <returns>
		///  A reference to the new Collection object, containing a copy of this object.
		/// </returns>
		public Collection Copy()
		{
			// A fresh target is passed, so the copy's Mandatory is the default Type3 whatever this
			// object's value is.
			return CopyTo(new Collection());
		}


		/// <summary>
		/// Clears the collection.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}


		/// <summary>
		/// Returns the Enumerator object for this collection.
		/// </summary>
		/// <returns>
		/// The reference to the Enumerator object for this collection.
		/// </returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}


		/// <summary>
		/// This Enumerator class implements the interfaces which are required
		/// to implement a "foreach loop" based on the Collection class.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
	
			/// <summary>
			/// Constructor of the enumerator.
			/// </summary>
			/// <param name="collection">
			/// The reference of the Collection class for which the enumerator is desired.
			/// </param>
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>
			/// Moves the enumerator to the next object in the collection.
			/// </summary>
			/// <returns>
			/// Is true, when a next record is available.
			/// </returns>
			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during a foreach are also
				// visited.
				return nIndex < m_Collection.Count;
			}

			/// <summary>
			/// Gets the reference of the current object.
			/// </summary>
			/// <value>
			/// The reference to the current object.
			/// </value>
			public Item Current
			{
				get
				{
					// Before the first MoveNext or after the last one, the index is out of range,
					// and the indexer throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
	}

}
