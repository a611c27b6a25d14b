#region Using directives

using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.OperatorIdentificationSequence.PersonIdentificationCodeSequence;
using LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.OperatorIdentificationSequence.InstitutionCodeSequence;

#endregion

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.OperatorIdentificationSequence
{
	/// <summary>
	/// Sequence containing identifying information about the operator(s)
	/// who created the Instance.
	/// </summary>
	public class Item : ItemBase
	{
		#region Private data members

		private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
        
        private ST m_PersonsAddress;
        
        private LO m_PersonsTelephoneNumbers;
        
        private LO m_InstitutionName;
        
        private ST m_InstitutionAddress;
        
        private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
        
		#endregion

		#region Public properties

		/// <summary>
		/// Identification code sequence of the person who created the Instance.
		/// </summary>
		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
		{
			get {return m_PersonIdentificationCodeSequence;} 
		}

		/// <summary>
		/// Appends and returns a(n) "Item" item in the PersonIdentificationCodeSequence sequence.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
		{
			// Only appends when the sequence is empty, so repeated calls always return the same
			// first item and never grow the sequence past one. Items beyond index 0 are left
			// untouched.
			if (m_PersonIdentificationCodeSequence.Count == 0)
			{
				m_PersonIdentificationCodeSequence.Append();
			}

			// Index 0 exists here because of the append above, so the indexer's range check cannot
			// throw.
			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Returns the first "Item" item in the PersonIdentificationCodeSequence sequence.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
		{
			// Unlike the overload that takes a default, this throws ApplicationException on an
			// empty sequence. Callers that can meet an empty sequence should use the default
			// overload.
			if (m_PersonIdentificationCodeSequence.Count == 0) 
			{
				throw new ApplicationException("PersonIdentificationCodeSequence is empty");
			}
            
			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Returns the first "Item" item in the PersonIdentificationCodeSequence sequence.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
		{
			if (m_PersonIdentificationCodeSequence.Count == 0) 
			{
				return defaultValue;
			}
            
			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Mailing address of the person who created the Image.
		/// </summary>
		public ST PersonsAddress
		{
			get {return m_PersonsAddress;} 
		}

		/// <summary>
		/// Sets the first or only value in the 'PersonsAddress' data element.
		/// </summary>
		public void Set_PersonsAddress(string value)
		{
			// Empty the data element first
			m_PersonsAddress.Empty();

                        //Set Value counter
                        m_PersonsAddress.Count = 1;

			m_PersonsAddress[0] = value;
		}

		/// <summary>
		/// Returns the first value in the 'PersonsAddress' data element if any,
		/// otherwise return the specified default value.
		/// </summary>
		public string GetFirst_PersonsAddress(string defaultValue)
		{
			if( m_PersonsAddress.Count == 0)
			{
				return defaultValue;
			}

			return  m_PersonsAddress[0];
		}

		/// <summary>
		/// Returns the first value in the 'PersonsAddress' data element if any,
		/// otherwise throw an exception.
		/// </summary>
		public string GetFirst_PersonsAddress()
		{
			if( m_PersonsAddress.Count == 0)
			{
				throw new ApplicationException( "PersonsAddress is empty");
			}

			return  m_PersonsAddress[0];
		}

		/// <summary>
		/// Telephone number of the person who created the Image.
		/// </summary>
		public LO PersonsTelephoneNumbers
		{
			get {return m_PersonsTelephoneNumbers;} 
		}

		/// <summary>
		/// Sets the first or only value in the 'PersonsTelephoneNumbers' data element.
		/// </summary>
		public void Set_PersonsTelephoneNumbers(string value)
		{
			// Empty the data element first
			m_PersonsTelephoneNumbers.Empty();

                        //Set Value counter
                        m_PersonsTelephoneNumbers.Count = 1;

			m_PersonsTelephoneNumbers[0] = value;
		}

		/// <summary>
		/// Returns the first value in the 'PersonsTelephoneNumbers' data element if any,
		/// otherwise return the specified default value.
		/// </summary>
		public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
		{
			if( m_PersonsTelephoneNumbers.Count == 0)
			{
				return defaultValue;
			}

			return  m_PersonsTelephoneNumbers[0];
		}

		/// <summary>
		/// Returns the first value in the 'PersonsTelephoneNumbers' data element if any,
		/// otherwise throw an exception.
		/// </summary>
		public string GetFirst_PersonsTelephoneNumbers()
		{
			if( m_PersonsTelephoneNumbers.Count == 0)
			{
				throw new ApplicationException( "PersonsTelephoneNumbers is empty");
			}

			return  m_PersonsTelephoneNumbers[0];
		}

		/// <summary>
		/// Institution name of the person who created the Image.
		/// </summary>
		public LO InstitutionName
		{
			get {return m_InstitutionName;} 
		}

		/// <summary>
		/// Sets the first or only value in the 'InstitutionName' data element.
		/// </summary>
		public void Set_InstitutionName(string value)
		{
			// Empty the data element first
			m_InstitutionName.Empty();

                        //Set Value counter
                        m_InstitutionName.Count = 1;

			m_InstitutionName[0] = value;
		}

		/// <summary>
		/// Returns the first value in the 'InstitutionName' data element if any,
		/// otherwise return the specified default value.
		/// </summary>
		public string GetFirst_InstitutionName(string defaultValue)
		{
			if( m_InstitutionName.Count == 0)
			{
				return defaultValue;
			}

			return  m_InstitutionName[0];
		}

		/// <summary>
		/// Returns the first value in the 'InstitutionName' data element if any,
		/// otherwise throw an exception.
		/// </summary>
		public string GetFirst_InstitutionName()
		{
			if( m_InstitutionName.Count == 0)
			{
				throw new ApplicationException( "InstitutionName is empty");
			}

			return  m_InstitutionName[0];
		}

		/// <summary>
		/// Mailing address of the institution the person who created the Image belongs to.
		/// </summary>
		public ST InstitutionAddress
		{
			get {return m_InstitutionAddress;} 
		}

		/// <summary>
		/// Sets the first or only value in the 'InstitutionAddress' data element.
		/// </summary>
		public void Set_InstitutionAddress(string value)
		{
			// Empty the data element first
			m_InstitutionAddress.Empty();

                        //Set Value counter
                        m_InstitutionAddress.Count = 1;

			m_InstitutionAddress[0] = value;
		}

		/// <summary>
		/// Returns the first value in the 'InstitutionAddress' data element if any,
		/// otherwise return the specified default value.
		/// </summary>
		public string GetFirst_InstitutionAddress(string defaultValue)
		{
			if( m_InstitutionAddress.Count == 0)
			{
				return defaultValue;
			}

			return  m_InstitutionAddress[0];
		}

		/// <summary>
		/// Returns the first value in the 'InstitutionAddress' data element if any,
		/// otherwise throw an exception.
		/// </summary>
		public string GetFirst_InstitutionAddress()
		{
			if( m_InstitutionAddress.Count == 0)
			{
				throw new ApplicationException( "InstitutionAddress is empty");
			}

			return  m_InstitutionAddress[0];
		}

		/// <summary>
		/// Instutution coding of the person who created the Image.
		/// </summary>
		public InstitutionCodeSequence.Collection InstitutionCodeSequence
		{
			get {return m_InstitutionCodeSequence;} 
		}

		/// <summary>
		/// Appends and returns a(n) "Item" item in the InstitutionCodeSequence sequence.
		/// </summary>
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
		{
			// Same rule as the person code sequence: append only when empty, then return the first
			// item, so at most one item is ever created here.
			if (m_InstitutionCodeSequence.Count == 0)
			{
				m_InstitutionCodeSequence.Append();
			}

			return m_InstitutionCodeSequence[0];
		}

		/// <summary>
		/// Returns the first "Item" item in the InstitutionCodeSequence sequence.
		/// </summary>
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
		{
			if (m_InstitutionCodeSequence.Count == 0) 
			{
				throw new ApplicationException("InstitutionCodeSequence is empty");
			}
            
			return m_InstitutionCodeSequence[0];
		}

		/// <summary>
		/// Returns the first "Item" item in the InstitutionCodeSequence sequence.
		/// </summary>
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
		{
			if (m_InstitutionCodeSequence.Count == 0) 
			{
				return defaultValue;
			}
            
			return m_InstitutionCodeSequence[0];
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Item()
		{
			// All data elements are built here, so the getters and GetFirst methods never meet a
			// null field on a new Item.
			Create();
		}

		#endregion

		#region Public class methods

		/// <summary>
		/// Create the module data elements
		/// </summary>
		private void Create()
		{
			// Identification code sequence of the person who created the Instance.
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();

			// Mailing address of the person who created the Image.
			m_PersonsAddress = new ST (DicomTag.PersonAddress);
			// Every element starts Optional, so DoWrite sends it only once it holds a value.
			// Changing this to ReqEmpty would emit empty elements.
			m_PersonsAddress.Mandatory = Mandatories.Optional;

			// Telephone number of the person who created the Image.
			m_PersonsTelephoneNumbers = new LO (DicomTag.PersonTelephoneNumbers);
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;

			// Institution name of the person who created the Image.
			m_InstitutionName = new LO (DicomTag.InstitutionName);
			m_InstitutionName.Mandatory = Mandatories.Optional;

			// Mailing address of the institution the person who created the Image belongs to.
			m_InstitutionAddress = new ST (DicomTag.InstitutionAddress);
			m_InstitutionAddress.Mandatory = Mandatories.Optional;

			// Instutution coding of the person who created the Image.
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();

		}
		
		/// <summary>
		/// Write the item to the outputSq
		/// </summary>
		/// <param name="outputSq">The SQ where to write</param>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to outputSq, so writing the same Item twice produces two
			// sequence items.
			Sequence seqOutputMsg = outputSq.AddItem();
			DoWrite(seqOutputMsg);
		}

		/// <summary>
		/// Dump the contents of the fragments
		/// </summary>
		/// <param name="margin">The margin to use</param>
		public string Dump( string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copy this item to the 'to' item
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Identification code sequence of the person who created the Instance.
			to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();

			// Mailing address of the person who created the Image.
			to.m_PersonsAddress = (ST) m_PersonsAddress.Copy();

			// Telephone number of the person who created the Image.
			to.m_PersonsTelephoneNumbers = (LO) m_PersonsTelephoneNumbers.Copy();

			// Institution name of the person who created the Image.
			to.m_InstitutionName = (LO) m_InstitutionName.Copy();

			// Mailing address of the institution the person who created the Image belongs to.
			to.m_InstitutionAddress = (ST) m_InstitutionAddress.Copy();

			// Instutution coding of the person who created the Image.
			to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();

			return to;
		}

		/// <summary>
		/// Copies this item
		/// </summary>
		public object Copy()
		{
			// Returns object, so callers must cast the result back to Item, as Collection.CopyTo
			// does when it adds it to its list.
			return CopyTo(new Item());
		}

		#endregion

		#region Internal class methods

		/// <summary>
		/// Write elements
		/// </summary>
		/// <param name="outputMsg">Where to write to</param>
		public void DoWrite(Sequence outputMsg)
		{
			// Identification code sequence of the person who created the Instance.
			if( m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
			{
				// Written when the collection is ReqEmpty, even with zero items, so an empty
				// sequence element is still emitted; otherwise an empty collection is skipped.
				// DontSend suppresses it entirely.
				if( (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_PersonIdentificationCodeSequence.Count > 0))
				{
					m_PersonIdentificationCodeSequence.Write(outputMsg);
				}
			}

			// Mailing address of the person who created the Image.
			if( m_PersonsAddress.Mandatory != Mandatories.DontSend)
			{
				// An element is written if it holds at least one value, or if it is ReqEmpty, in
				// which case it goes out with no value. DontSend never writes it. Replace
				// overwrites any element already in outputMsg with the same tag.
				if( (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty) || (m_PersonsAddress.Count > 0))
				{
					outputMsg.Add( m_PersonsAddress, Sequence.DupFlag.Replace);
				}
			}

			// Telephone number of the person who created the Image.
			if( m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
			{
				if( (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty) || (m_PersonsTelephoneNumbers.Count > 0))
				{
					outputMsg.Add( m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
				}
			}

			// Institution name of the person who created the Image.
			if( m_InstitutionName.Mandatory != Mandatories.DontSend)
			{
				if( (m_InstitutionName.Mandatory == Mandatories.ReqEmpty) || (m_InstitutionName.Count > 0))
				{
					outputMsg.Add( m_InstitutionName, Sequence.DupFlag.Replace);
				}
			}

			// Mailing address of the institution the person who created the Image belongs to.
			if( m_InstitutionAddress.Mandatory != Mandatories.DontSend)
			{
				if( (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty) || (m_InstitutionAddress.Count > 0))
				{
					outputMsg.Add( m_InstitutionAddress, Sequence.DupFlag.Replace);
				}
			}

			// Instutution coding of the person who created the Image.
			if( m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if( (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_InstitutionCodeSequence.Count > 0))
				{
					m_InstitutionCodeSequence.Write(outputMsg);
				}
			}

		}

		/// <summary>
		/// Read group 0040 elements
		/// </summary>
		/// <param name="group">The group</param>
		private void ReadGroup0040( DataElement.Group group)
		{
			Type[] wantedTypes;

			foreach (DataElementBase de in group)
			{
				// Only the element number is switched on; Read has already routed by group number,
				// so 0x1101 here means (0040,1101) and never (0008,1101).
				switch(de.Tag.Element)
				{
					// PersonIdentificationCodeSequence
					case 0x1101:
						// An element with this tag that is not a sequence is skipped silently, so
						// the collection keeps whatever items it already had.
						if (de is SQ)
						{
							// Read appends to the existing items and does not clear them first, so
							// reading twice into the same Item duplicates its code sequence items.
							m_PersonIdentificationCodeSequence.Read((DataElement.SQ) de);
						}
					break;

					// PersonsAddress
					case 0x1102:
						// Only an ST element is wanted for this tag; the match itself is left to
						// SetDataElement, which takes the field by ref and can replace the element
						// object.
						wantedTypes = new Type[] { typeof(ST) };
						SetDataElement(ref m_PersonsAddress, de, wantedTypes);
					break;

					// PersonsTelephoneNumbers
					case 0x1103:
						wantedTypes = new Type[] { typeof(LO) };
						SetDataElement(ref m_PersonsTelephoneNumbers, de, wantedTypes);
					break;

				}
			}
		}

		/// <summary>
		/// Read group 0008 elements
		/// </summary>
		/// <param name="group">The group</param>
		private void ReadGroup0008( DataElement.Group group)
		{
			Type[] wantedTypes;

			foreach (DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					// InstitutionName
					case 0x0080:
						wantedTypes = new Type[] { typeof(LO) };
						SetDataElement(ref m_InstitutionName, de, wantedTypes);
					break;

					// InstitutionAddress
					case 0x0081:
						wantedTypes = new Type[] { typeof(ST) };
						SetDataElement(ref m_InstitutionAddress, de, wantedTypes);
					break;

					// InstitutionCodeSequence
					case 0x0082:
						if (de is SQ)
						{
							m_InstitutionCodeSequence.Read((DataElement.SQ) de);
						}
					break;

				}
			}
		}

		/// <summary>
		/// Read the elements
		/// </summary>
		/// <param name="inputMsg">The Dicom data to read from</param>
		public void Read(Sequence inputMsg)
		{
			foreach (DataElement.Group group in inputMsg)
			{
				// Groups other than 0040 and 0008 are ignored, so unknown elements read in are not
				// kept and are not written back by DoWrite.
				switch( group.GroupNumber)
				{
					case 0x0040:
						ReadGroup0040(group);
						break;

					// Institution name, address and code sequence live in group 0008 even though
					// they belong to this item, so both groups must be scanned.
					case 0x0008:
						ReadGroup0008(group);
						break;

				}
			}
		}

		/// <summary>
		/// Validate items 
		/// </summary>
		public void Validate()
		{
			// Identification code sequence of the person who created the Instance.
			m_PersonIdentificationCodeSequence.Validate();

			// Mailing address of the person who created the Image.
			m_PersonsAddress.ValidateCount();

			// Telephone number of the person who created the Image.
			m_PersonsTelephoneNumbers.ValidateCount();

			// Institution name of the person who created the Image.
			m_InstitutionName.ValidateCount();

			// Mailing address of the institution the person who created the Image belongs to.
			m_InstitutionAddress.ValidateCount();

			// Instutution coding of the person who created the Image.
			m_InstitutionCodeSequence.Validate();

		}

		#endregion

	} // Item

	/// <summary>
	/// A collection of "OperatorIdentificationSequence.Item" items
	/// </summary>
	public class Collection
	{
		#region Private data members

		private ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Starts as Unspecified, so Item.DoWrite writes this collection only when it has items,
		/// unless the caller sets ReqEmpty or DontSend.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		#endregion

		#region Public properties

		/// <summary>
		/// The Item at the specified index.
		/// </summary>
		public Item this[int index]
		{
			get 
			{ 
				// Both the getter and the setter reject an index outside 0 through Count minus one
				// with ArgumentOutOfRangeException, so the setter can replace an item but never
				// append one; use Append for that.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence OperatorIdentificationSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item) m_Items[index]; 
			}

			set
			{ 
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence OperatorIdentificationSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value; 
			}
		}

		/// <summary>
		/// The mandatory type of the element.
		/// </summary>
		public Mandatories Mandatory
		{
			get { return m_Mandatory;}
			set { m_Mandatory = value;}
		}

		#endregion

		#region Public class methods

		/// <summary>
		/// Append a new item
		/// </summary>
		/// <returns>The appended item</returns>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}

		/// <summary>
		/// Append a new item
		/// </summary>
		/// <param name="value">The item to append</param>
		/// <returns>The appended item</returns>
		public Item Append(Item value)
		{
			// Null and duplicate references are not rejected; the same Item added twice is written
			// twice.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// The number of elements in this collection
		/// </summary>
		public int Count
		{
			get{ return m_Items.Count;}
		}

		/// <summary>
		/// Dump the contents of the sequence items
		/// </summary>
		/// <param name="margin">The margin to use</param>
		public string Dump(string margin)
		{
			string retVal;
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "OperatorIdentificationSequence" + "\r\n");
				int itemIndex = 0;
				// Any exception thrown while building the text is logged at Error level and
				// replaced with a fixed marker string, so Dump never throws.
				foreach (Item item in (ArrayList) m_Items)
				{
					sb.Append(margin + "  Item " + itemIndex.ToString() + "\r\n");
					// Items are numbered from 0 in the order they sit in the list, which is read
					// order followed by appended items.
					itemIndex += 1;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				retVal = sb.ToString();
			}
			catch( Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}

				retVal = "*** Dump Error ***";
			}

			return retVal;
		}

		/// <summary>
		/// Validate items 
		/// </summary>
		public void Validate()
		{
			int count = m_Items.Count;
			// The count is read once before the loop; the indexer's range check still guards each
			// access.
			for (int i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Read the items and exit. on return the pointer to the data will be one byte
		/// past the end of the sequence.
		/// </summary>
		/// <param name="inputSq"></param>
		public void Read(SQ inputSq)
		{
			Item item;
			// Each sequence item in inputSq becomes a new Item appended after any existing items;
			// nothing is cleared first.
			foreach (Sequence seq in inputSq)
			{
				item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Write the item to the outputSq
		/// </summary>
		/// <param name="outputSq">The SQ where to write</param>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write( outputSq);
			}
		}

		/// <summary>
		/// Write the element to the output Dicom data object
		/// </summary>
		/// <param name="outputMsg">The Dicom data to write to</param>
		public void Write(Sequence outputMsg)
		{
			// Builds a fresh SQ with this sequence's tag and replaces any existing one in
			// outputMsg, so writing twice does not nest or duplicate the sequence.
			SQ sq = new SQ (DicomTag.OperatorIdentificationSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy this collection to the 'to' collection
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are deep copied and appended, so copying into a non-empty collection keeps
				// its existing items first. The Mandatory setting is not carried over; a new
				// Collection from Copy starts as Unspecified.
				to.m_Items.Add(item.Copy());
			}

			return to;
		}

		/// <summary>
		/// Copies this collection
		/// </summary>
		public Collection Copy()
		{
			return CopyTo( new Collection());
		}

		/// <summary>
		/// Clears the sequence collection
		/// </summary>
		public void Clear()
		{
			// Clears only the items; the Mandatory setting is kept.
			m_Items.Clear();
		}

		#endregion

		#region Other

		/// <summary>
		/// A class to enumerate through this collection
		/// </summary>
		public class Enumerator 
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="collection">The collection to enumerate through</param>
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so MoveNext must be called before Current, as
				// foreach does.
				nIndex = -1;
			}

			/// <summary>
			/// Advances to the next element of the collection. 
			/// </summary>
			/// <returns>true if the enumerator was successfully advanced 
			/// to the next element; false if the enumerator has passed 
			/// the end of the collection 
			/// </returns>
			public bool MoveNext()
			{
				nIndex ++;
				// Reads Count on every call, so items appended during enumeration are visited too.
				return (nIndex < m_Collection.Count);
			}

			/// <summary>
			/// Gets the current element in the collection. 
			/// </summary>
			public Item Current
			{
				// Uses the range checked indexer, so reading Current before MoveNext or after the
				// end throws ArgumentOutOfRangeException.
				get { return m_Collection[nIndex]; }
			}

			private int nIndex;
			private Collection m_Collection;
		}

		/// <summary>
		/// Gets an enumerator for this collection
		/// </summary>
		public Collection.Enumerator GetEnumerator()
		{
			// Supplies GetEnumerator so foreach can walk the collection, yielding typed Item
			// values without casting.
			return new Collection.Enumerator( this);
		}

		#endregion

	} // OperatorIdentificationSequence
}
