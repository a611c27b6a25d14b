using System;
using System.Collections;
using System.Diagnostics;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.EncapsulatedDocumentDirectoryRecord.SourceInstanceSequence
{
	/// <summary>
	/// Ordered list of SourceInstanceSequence items; Read appends to what is already held, so call
	/// Clear first to replace the contents.
	/// </summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Conditional; the value is only stored here and nothing in this class reads it.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public Item this[int index]
		{
			get
			{
				// Both accessors reject any index outside 0..Count-1, so the setter only replaces
				// an existing item and never grows the list.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence SourceInstanceSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence SourceInstanceSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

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

		//****************************** Append *************************************
		// Adds a new item to the array of Items
		//****************************************************************************
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}

		/// <summary>
		/// No null or duplicate check: a null stored here later breaks Dump, Validate and Write.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		//****************** Count *******************
		public int Count 
		{
			get {return m_Items.Count;}
		}

		//****************** Dump *******************
		// Writes the contents of this object and all it's children to a string
		//
		// Input:
		//  margin - A constant amount to indent each line
		//*******************************************
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder str = new System.Text.StringBuilder();
				str.Append(margin + "SourceInstanceSequence\r\n");
				int i = 0;
				foreach(Item o in this.m_Items)
				{
					str.Append(margin + "  Item " + i.ToString() + "\r\n");
					++i;
					// Item.Dump returns a fixed text, so each entry shows its index header and
					// that text rather than the identifiers.
					str.Append(margin + "  " + o.Dump(margin + "    "));
				}
								
				return str.ToString();
			}
			catch(System.Exception e)
			{
				// Dump never throws: any failure is logged at Error level and a fixed marker
				// string is returned.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		//******************* Validate ***********************
		// Validates this object and all it's child objects;
		//  throws an exception if anything is found to be invalid
		//*****************************************************
		public void Validate()
		{
			// The first item that throws ends validation.
			int n = m_Items.Count;
			for (int i = 0; i < n; ++i)
			{
				//Recursively validate every item in the collection
				//Note errors from child collections are bubbled up as exceptions so they are not checked here
				this[i].Validate();
			}
		}

		//********** Read **********
		// Reads data from a LorbeRio.Common.Lib.DataElement.SQ object (presumeably obtained from data read
		//  off of the network)
		//
		// Throws an exception if inputSQ is invalid
		// Note that DataElement is the base class for data read off the network or a file
		//**************************
		public void Read(SQ inputSq)
		{
			foreach(Sequence msg in inputSq)
			{
				Item item = new Item();
				item.Read(msg);
				m_Items.Add(item);
			}
		}

		//********** Write **********
		// Writes data to a LorbeRio.Common.Lib.DataElement.SQ object (presumeably to later be written to the
		//  network)
		//
		// Throws an exception if the object is invalid
		// Note that DataElement is the base class for data written to the network or a file
		//**************************
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
				item.Write(outputSq);
		}

		/// <summary>
		/// Always adds the sequence element, even when empty; DupFlag.Error refuses a second
		/// SourceInstanceSequence in outputMsg.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(DicomTag.SourceInstanceSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Error);
		}

		//********************* CopyTo ******************
		// Copies the contents of this into the to variable
		//************************************************
		public Collection CopyTo(Collection to)
		{
			// Appends copies from Item.Copy, so the target keeps its existing items and shares no
			// Item instance with this collection.
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
			return to;
		}

		//********************* Copy ******************
		// Returns a copy of this object
		//************************************************
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		//********************* Clear ******************
		// Removes ALL the items from this object
		//************************************************
		public void Clear()
		{
			m_Items.Clear();
		}

		//-nested-class----------nested-class----------nested-class----------nested-class----------*
		//         Enumerator
		//*--------------------nested-class---------nested-class----------nested-class----------*/
		public class Enumerator
		{
			//******************* Constructor ***********************
			// Constructor: Initializes the index value used to walk the collection elements
			//********************************************************
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts at -1 so that foreach, which calls MoveNext before Current, sees item 0
				// first.
				nIndex = -1;
			}

			//******************* MoveNext ***********************
			// Increments the index value by one
			// Returns false if index is greater than the number of elements
			// Returns true otherwise
			// Message Pump MUST call MoveNext first to begin iterating over 
			// elements in the collection
			//*****************************************************
			public bool MoveNext()
			{
				nIndex += 1;
				// Count is read on every step, so items appended while iterating are also visited.
				return nIndex < m_Collection.Count;
			}

			//******************* Current ***********************
			// Returns a pointer to the current element
			// Message pump should call MoveNext first
			//*****************************************************
			public Item Current 
			{
				// Before MoveNext or after the end the indexer throws ArgumentOutOfRangeException.
				get {return m_Collection[nIndex];}
			}
		}

		public Enumerator GetEnumerator() 
		{
			return new Enumerator(this);
		}
	}
}
