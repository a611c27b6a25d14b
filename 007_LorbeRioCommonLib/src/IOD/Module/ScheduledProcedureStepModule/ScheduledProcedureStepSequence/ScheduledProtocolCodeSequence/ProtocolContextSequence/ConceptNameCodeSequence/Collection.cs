using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
	/// <summary>
	/// ConceptNameCodeSequence
	/// 
	/// Container class for Item's which represent the Command's within the message 
	/// data set.
	/// 
	/// </summary>

	public class Collection
	{

		/// <summary>
		/// Items are kept in insertion order, which is also the order Write emits them and the
		/// order Read appends them in.
		/// </summary>
		private ArrayList m_Items = new ArrayList();

		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Public Index Property.
		/// </summary>
		/// 
		public Item this[int index]
		{
			get
			{
				// Negative and past-the-end indexes are rejected with a message naming the
				// sequence, rather than the plain ArrayList error.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index",index,msg);
				}
				else
					return (Item)m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot; it never grows the list, so new items
				// must go through Append.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index",index,msg);
				}
				else
					m_Items[index] = value;
			}
		}


		/// <summary>
		/// Mandatory Property
		/// </summary>
		/// 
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
		/// AppendItem
		/// </summary>
		/// 
		public Item Append()
		{
			// Create a new element
			Item obj = new Item();

			// Add it to the array
			return Append(obj);
		}


		/// <summary>
		/// Append
		/// 
		/// Append an Item object on the end of the collection.
		/// </summary>
		/// 
		public Item Append(Item value)
		{
			// The same Item instance is stored, not a copy, so later changes through the returned
			// reference show up in this collection.
			m_Items.Add(value);
			return value;
		}


		/// <summary>
		/// Count
		/// 
		/// Return the number of items in the collection
		/// </summary>
		/// 
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}


		/// <summary>
		/// Dump
		/// </summary>
		/// 
		public string Dump(string margin)
		{
			// This method does not exceptions of its own.
			try
			{

			// Create a StringBuilder in which we will generate the iod dump
			StringBuilder dmpBuffer = new StringBuilder();

			// Append the leader
			dmpBuffer.Append(margin + "ConceptNameCodeSequence\r\n");

			// Process each Item
			int iIndex = 0;
			// Each item gets a zero-based header, so a three-item sequence lists Item 0, Item 1
			// and Item 2.
			foreach (Item iItem in m_Items)
			{

				// Append the element header
				dmpBuffer.Append(margin + "  Item " + iIndex.ToString() + "\r\n");
				++iIndex;

				// Append the item itself
				dmpBuffer.Append(margin + "  " + iItem.Dump(margin + "    "));

			}

			// Return the completed dump
			return dmpBuffer.ToString();

			}
			catch (Exception e)
			{
				// Any failure while building the dump is logged and replaced by a fixed marker, so
				// dumping never throws to the caller.
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validate
		/// 
		/// Ensure the object is ready for writing
		/// </summary>
		/// 
		public void Validate()
		{

			// Validate all the included items
			int count = m_Items.Count;
			// The count is taken once before the loop, and each item's own Validate may throw,
			// stopping at the first failing item.
			for (int n = 0; n < count; ++n)
				this[n].Validate();

		}


		/// <summary>
		/// Read
		///
		/// Read the contents of the message from a serial stream.
		/// 
		/// </summary>
		/// 
		public void Read(SQ inputSq)
		{

			// Iterate the items in the SQ and copy them into the local SQ
			foreach (Sequence seqItem in inputSq)
			{
				// Read them into an SQ Item
				Item sqItem = new Item();
				// Read appends to whatever is already held; call Clear first to replace the
				// contents instead of adding to them.
				sqItem.Read(seqItem);

				// Add it to this sequence
				m_Items.Add(sqItem);

			}
			
		}


		/// <summary>
		/// Write
		/// 
		/// Write the contents of the sequence to a serial stream.
		/// </summary>
		/// 
		public void Write(SQ outputSq)
		{
			foreach (Item obj in m_Items)
				obj.Write(outputSq);
		}



		/// <summary>
		/// Write
		///
		/// Write the sequence to a dataset or group
		/// </summary>
		/// 
		public void Write(Sequence outputMsg)
		{
			// Write the buffer into an SQ of the parent message
			SQ sq = new SQ(0x0040a043);
			// Items are written into the new SQ first, and the SQ is then added with Replace so an
			// existing element with the same tag is overwritten, not duplicated.
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}


		/// <summary>
		/// CopyTo
		/// 
		/// Copy the object contents into another Collection
		/// </summary>
		/// 
		public Collection CopyTo(Collection to)
		{
			// Iterate through the collection and copy each item
			foreach (Item obj in m_Items)
				to.m_Items.Add(obj.Copy());

			// Return the newly copied collection
			return to;
		}


		/// <summary>
		/// Copy
		/// 
		/// Make a copy of the collection object
		/// </summary>
		/// 
		public Collection Copy()
		{
			// Each item is copied through Item.Copy, so the new collection shares no Item objects
			// with this one.
			return CopyTo(new Collection());
		}



		/// <summary>
		/// Clear
		/// 
		/// Delete all items from the collection
		/// </summary>
		/// 
		public void Clear()
		{
			m_Items.Clear();
		}



		/// <summary>
		/// GetEnumerator
		/// 
		/// Return a type safe enumerator pointing to the start of the collection
		/// </summary>
		/// 
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}


		/// <summary>
		/// Enumerator
		/// 
		/// Public class to use as a type safe enumerator on the collection
		/// </summary>
		public class Enumerator
		{

			// member variables
			private int nIndex;
			private Collection	m_Collection;


			// Constructor
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means MoveNext must be called once before Current is valid, as
				// foreach does.
				nIndex = -1;
			}


			// Operating methods

			//Advance the enumerated item by one element.
			// Return true unless we are past the end of the collection.
			public bool MoveNext()
			{
				nIndex ++;
				// The count is read on every step, so items appended during enumeration are
				// visited as well.
				return (nIndex < m_Collection.Count);
			}


			//Current property

			public Item Current
			{
				get
				{
					// Current goes through the checked indexer, so reading it before the first
					// MoveNext or after the end throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}


		}

	}		
}
