// Conversion of type C.12.1.1.8 CONTENT CREATOR'S IDENTIFICATION CODE SEQUENCE Macro
// Table C.12.1.1.8-1 CONTENT CREATOR'S IDENTIFICATION CODE SEQUENCE MACRO ATTRIBUTES
// that is defined as:
// CCID Code Sequence
// Sequence of Items containing all Attributes of the Categorized Content Creator's Identification Code 
// Sequence Macro except for Anatomic Region Macro Attributes.
// One or more Items are included in this Sequence.
// Table C.12.1.1.8-2 ADDITIONAL CCID ATTRIBUTES
// A subset of Attributes that are present in the Content Identification Sequence Items depending
// on the Item’s Code Value (0040,A168) or Coding Scheme Designator (0008,0102):
// Person Identification Code Sequence (0040,1101) Type 3
// Sequence of Items containing all Attributes required to identify the Person involved in the
// content creation represented by the following Attributes. One or more Items are included in
// this Sequence. Only a single Item shall be included in this Sequence.
// Institution Name (0008,0080) Type 2
// Institution Address (0008,0081) Type 3
// Institution Code Sequence (0008,0082) Type 3
// Sequence that uniquely identifies the institution at which the content was created.
// See Section 8.8 for further explanation. Zero or more Items shall be included in this Sequence.
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD.Module;
using DataElement = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence
{
	#region Class Item ****************************************************************

	/// <summary>
	/// Encapsulation of  CONTENT CREATOR'S IDENTIFICATION CODE SEQUENCE MACRO ATTRIBUTES
	/// </summary>
	public class Item: ItemBase
	{
		//***********************************************************************
		// Data members
		//***********************************************************************
		// Additional CCID attributes
		// Person Identification Code Sequence (0040,1101) Type 3
		private PersonIdentificationCodeSequence.Collection	m_PersonIdentificationCodeSequence;
		/// <summary>
		/// Exposes the live collection, not a copy, so callers can append or replace items directly
		/// and the changes are what DoWrite and Validate later see.
		/// </summary>
		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
		{
			get { return m_PersonIdentificationCodeSequence; }
		}
		/// <summary>
		/// Lazily creates the single item: an item is appended only while the sequence is empty, so
		/// repeated calls return the same first item and never grow the sequence past one entry
		/// this way.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
		{
			if(m_PersonIdentificationCodeSequence.Count == 0)
				m_PersonIdentificationCodeSequence.Append();
			return m_PersonIdentificationCodeSequence[0];
		}
		/// <summary>
		/// Use this overload when the first item must exist; on an empty sequence it throws
		/// ApplicationException instead of returning a placeholder.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
		{
			if(m_PersonIdentificationCodeSequence.Count == 0)
				throw new ApplicationException("PersonIdentificationCodeSequence is empty");
			return m_PersonIdentificationCodeSequence[0];
		}
		/// <summary>
		/// Non-throwing variant: on an empty sequence the caller's defaultValue comes back
		/// unchanged, which may be null; otherwise it returns index 0.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
		{
			if(m_PersonIdentificationCodeSequence.Count == 0)
				return defaultValue;
			return m_PersonIdentificationCodeSequence[0];
		}
		
		// Person's Address (0040,1102)
		private DataElement.ST m_PersonsAddress;
		public DataElement.ST PersonsAddress
		{
			get { return m_PersonsAddress; }
		}
		/// <summary>
		/// Stores value as the element's only value: the element is emptied, then sized to one so
		/// that index 0 exists before it is assigned; any earlier values are not kept.
		/// </summary>
		public void Set_PersonsAddress(string value)
		{
			m_PersonsAddress.Empty();
			m_PersonsAddress.Count = 1;
			m_PersonsAddress[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element holds no values, otherwise only the first value;
		/// later values, if any, are ignored.
		/// </summary>
		public string GetFirst_PersonsAddress(string defaultValue)
		{
			if(m_PersonsAddress.Count == 0)
				return defaultValue;
			return m_PersonsAddress[0];
		}
		/// <summary>
		/// Throwing counterpart of the overload above, for callers that treat a missing address as
		/// an error rather than supplying a fallback.
		/// </summary>
		public string GetFirst_PersonsAddress()
		{
			if(m_PersonsAddress.Count == 0)
				throw new ApplicationException("PersonsAddress is empty");
			return m_PersonsAddress[0];
		}
		
		// Person's Telephone Numbers (0040,1103)
		private DataElement.LO m_PersonsTelephoneNumbers;
		public DataElement.LO PersonsTelephoneNumbers
		{
			get { return m_PersonsTelephoneNumbers; }
		}
		/// <summary>
		/// Same single-value replace pattern as Set_PersonsAddress, applied to the LO telephone
		/// element.
		/// </summary>
		public void Set_PersonsTelephoneNumbers(string value)
		{
			m_PersonsTelephoneNumbers.Empty();
			m_PersonsTelephoneNumbers.Count = 1;
			m_PersonsTelephoneNumbers[0] = value;
		}
		public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
		{
			if(m_PersonsTelephoneNumbers.Count == 0)
				return defaultValue;
			return m_PersonsTelephoneNumbers[0];
		}
		public string GetFirst_PersonsTelephoneNumbers()
		{
			if(m_PersonsTelephoneNumbers.Count == 0)
				throw new ApplicationException("PersonsTelephoneNumbers is empty");
			return m_PersonsTelephoneNumbers[0];
		}
		
		// Institution Name (0008,0080) Type 2
		private DataElement.LO m_InstitutionName;
		public DataElement.LO InstitutionName
		{
			get { return m_InstitutionName; }
		}
		/// <summary>
		/// Same single-value replace pattern; afterwards the element has a count of 1, so DoWrite
		/// will emit it.
		/// </summary>
		public void Set_InstitutionName(string value)
		{
			m_InstitutionName.Empty();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value;
		}
		public string GetFirst_InstitutionName(string defaultValue)
		{
			if(m_InstitutionName.Count == 0)
				return defaultValue;
			return m_InstitutionName[0];
		}
		public string GetFirst_InstitutionName()
		{
			if(m_InstitutionName.Count == 0)
				throw new ApplicationException("InstitutionName is empty");
			return m_InstitutionName[0];
		}
		
		// Institution Address (0008,0081) Type 3
		private DataElement.ST m_InstitutionAddress;
		public DataElement.ST InstitutionAddress
		{
			get { return m_InstitutionAddress; }
		}
		public void Set_InstitutionAddress(string value)
		{
			m_InstitutionAddress.Empty();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0] = value;
		}
		public string GetFirst_InstitutionAddress(string defaultValue)
		{
			if(m_InstitutionAddress.Count == 0)
				return defaultValue;
			return m_InstitutionAddress[0];
		}
		public string GetFirst_InstitutionAddress()
		{
			if(m_InstitutionAddress.Count == 0)
				throw new ApplicationException("InstitutionAddress is empty");
			return m_InstitutionAddress[0];
		}
		
		// Institution Code Sequence (0008,0082) Type 3
		private InstitutionCodeSequence.Collection	m_InstitutionCodeSequence;
		public InstitutionCodeSequence.Collection InstitutionCodeSequence
		{
			get { return m_InstitutionCodeSequence; }
		}
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
		{
			if(m_InstitutionCodeSequence.Count == 0)
				m_InstitutionCodeSequence.Append();
			return m_InstitutionCodeSequence[0];
		}
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
		{
			if(m_InstitutionCodeSequence.Count == 0)
				throw new ApplicationException("InstitutionCodeSequence is empty");
			return m_InstitutionCodeSequence[0];
		}
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
		{
			if(m_InstitutionCodeSequence.Count == 0)
				return defaultValue;
			return m_InstitutionCodeSequence[0];
		}
		//***********************************************************************
		// Constructors
		//***********************************************************************
		public Item()
		{ Create(); }
		
		/// <summary>
		/// Builds every member with its fixed tag and value representation; called only from the
		/// constructor, so a fresh Item starts with empty elements and empty sequences, and DoWrite
		/// skips empty Optional elements.
		/// </summary>
		private void Create()
		{
			// Additional CCID attributes
			// Person Identification Code Sequence (0040,1101) Type 3
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();

			// Person's Address (0040,1102)
			m_PersonsAddress = new DataElement.ST((DataElement.DicomTag)0x00401102u);
			// Optional makes DoWrite emit this element only when it holds at least one value.
			m_PersonsAddress.Mandatory = DataElement.Mandatories.Optional;

			// Person's Telephone Numbers (0040,1103)
			m_PersonsTelephoneNumbers = new DataElement.LO((DataElement.DicomTag)0x00401103u);
			m_PersonsTelephoneNumbers.Mandatory = DataElement.Mandatories.Optional;

			// Institution Name (0008,0080) Type 2
			m_InstitutionName = new DataElement.LO((DataElement.DicomTag)0x00080080u);
			m_InstitutionName.Mandatory = DataElement.Mandatories.Optional;

			// Institution Address (0008,0081) Type 3
			m_InstitutionAddress = new DataElement.ST((DataElement.DicomTag)0x00080081u);
			m_InstitutionAddress.Mandatory = DataElement.Mandatories.Optional;
			
			// Institution Code Sequence (0008,0082) Type 3
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
		}
		
		//***********************************************************************
		// class methods
		//***********************************************************************
		//**** Public Write ****
		public void Write(DataElement.SQ outputSq)
		{
			// Each call opens a new item in outputSq and fills it, so writing the same Item twice
			// yields two items in the sequence.
			DataElement.Sequence el = outputSq.AddItem();
			DoWrite(el);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Overwrites each field of to with copies of this item's members; the returned object is
		/// the same instance that was passed in, which lets Copy chain on a new Item.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();
			to.m_PersonsAddress =  (DataElement.ST)m_PersonsAddress.Copy();
			to.m_PersonsTelephoneNumbers =  (DataElement.LO)m_PersonsTelephoneNumbers.Copy();
			to.m_InstitutionName =  (DataElement.LO)m_InstitutionName.Copy();
			to.m_InstitutionAddress =  (DataElement.ST)m_InstitutionAddress.Copy();
			to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
			return to;
		}

		/// <summary>
		/// Returns object rather than Item, so callers must cast; Collection.CopyTo stores the
		/// result directly in its ArrayList.
		/// </summary>
		public object Copy() { return CopyTo(new Item()); }
		

		/// <summary>
		/// Writes into an existing item sequence without opening a new item, which is why Write
		/// calls it after AddItem. Each member follows the same rule: nothing is written when its
		/// Mandatory is DontSend; otherwise it is written when it is ReqEmpty or non-empty. For
		/// example, an Optional element with count 0 is skipped, while a ReqEmpty one with count 0
		/// is written empty.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			//***** Additional CCID attributes
			if(m_PersonIdentificationCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
				if(m_PersonIdentificationCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty ||
					m_PersonIdentificationCodeSequence.Count > 0)
					m_PersonIdentificationCodeSequence.Write(outputMsg);
			// Output order follows the order of these blocks, not tag order, so reordering them
			// changes the order in which elements are added to outputMsg.
			if(m_PersonsAddress.Mandatory != DataElement.Mandatories.DontSend)
				if(m_PersonsAddress.Mandatory == DataElement.Mandatories.ReqEmpty ||
					m_PersonsAddress.Count > 0)
					outputMsg.Add(m_PersonsAddress);
			if(m_PersonsTelephoneNumbers.Mandatory != DataElement.Mandatories.DontSend)
				if(m_PersonsTelephoneNumbers.Mandatory == DataElement.Mandatories.ReqEmpty ||
					m_PersonsTelephoneNumbers.Count > 0)
					outputMsg.Add(m_PersonsTelephoneNumbers);
			if(m_InstitutionName.Mandatory != DataElement.Mandatories.DontSend)
				if(m_InstitutionName.Mandatory == DataElement.Mandatories.ReqEmpty ||
					m_InstitutionName.Count > 0)
					outputMsg.Add(m_InstitutionName);
			if(m_InstitutionAddress.Mandatory != DataElement.Mandatories.DontSend)
				if(m_InstitutionAddress.Mandatory == DataElement.Mandatories.ReqEmpty ||
					m_InstitutionAddress.Count > 0)
					outputMsg.Add(m_InstitutionAddress);
			if(m_InstitutionCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
				if(m_InstitutionCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty ||
					m_InstitutionCodeSequence.Count > 0)
					m_InstitutionCodeSequence.Write(outputMsg);
		}
		
		// Read methods
		private void ReadGroup0040(DataElement.Group group)
		{
			// Dispatches each element of group 0040 on its element number; unlisted element
			// numbers in this group are ignored.
			foreach (DataElement.DataElementBase el in group)
			{
				ushort tag = el.Tag.Element;
				switch(tag)
				{
					case 0x1101:	// Person Identification Code Sequence (0040,1101)
						// A 1101 element that is not an SQ is silently skipped, leaving the
						// collection as it was.
						if(el is DataElement.SQ)
							m_PersonIdentificationCodeSequence.Read((DataElement.SQ)el);
						break;
					case 0x1102:	// Person's Address (0040,1102)
						// SetDataElement receives the field by ref together with the accepted
						// types, so the field can be replaced by the element that was read.
						SetDataElement(ref m_PersonsAddress, el, new Type[1]{typeof(DataElement.ST)});
						break;
					case 0x1103:	// Person's Telephone Numbers (0040,1103)
						SetDataElement(ref m_PersonsTelephoneNumbers, el, new Type[1]{typeof(DataElement.LO)});
						break;
				}
			}
		}
		
		private void ReadGroup0008(DataElement.Group group)
		{
			foreach (DataElement.DataElementBase el in group)
			{
				// Only the element half of the tag is switched on; the group was already fixed by
				// Read, so 0x0080 here means (0008,0080).
				ushort tag = el.Tag.Element;
				switch(tag)
				{
					case 0x0080:	// Institution Name (0008,0080)
						SetDataElement(ref m_InstitutionName, el, new Type[1]{typeof(DataElement.LO)});
						break;
					case 0x0081:	// Institution Address (0008,0081)
						SetDataElement(ref m_InstitutionAddress, el, new Type[1]{typeof(DataElement.ST)});
						break;
					case 0x0082:	// Institution Code Sequence (0008,0082)
						if(el is DataElement.SQ)
							m_InstitutionCodeSequence.Read((DataElement.SQ)el);
						break;
				}
			}
		}
		//******* Public Read ********
		public void Read(DataElement.Sequence inputMsg)
		{
			// Walks the item's groups and routes only groups 0040 and 0008; elements in any other
			// group are dropped without error.
			foreach (DataElement.Group group in inputMsg)
			{
				ushort gn = group.GroupNumber;
				switch(gn)
				{
					case 0x0040: ReadGroup0040(group); break;
					case 0x0008: ReadGroup0008(group); break;
				}
			}
		}
		
		/// <summary>
		/// Checks each member in declaration order; element checks go through ValidateCount and the
		/// nested sequences through their own Validate, so the first failure stops the remaining
		/// checks.
		/// </summary>
		public void Validate()
		{
			//***** Additional CCID attributes
			m_PersonIdentificationCodeSequence.Validate();
			m_PersonsAddress.ValidateCount();
			m_PersonsTelephoneNumbers.ValidateCount();
			m_InstitutionName.ValidateCount();
			m_InstitutionAddress.ValidateCount();
			m_InstitutionCodeSequence.Validate();
		}
		
	}
	#endregion

	#region Class Collection *****************************************************
	/// <summary>
	/// List of Items, that represents a CONTENT CREATOR'S IDENTIFICATION CODE SEQUENCE MACRO ATTRIBUTES
	/// </summary>
	public class Collection
	{
		//**********************************************************************
		// Data members
		//**********************************************************************
		private ArrayList				m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified; DoWrite in the owning item compares this value with DontSend and
		/// ReqEmpty to decide whether the sequence is emitted.
		/// </summary>
		private	DataElement.Mandatories	m_Mandatory = DataElement.Mandatories.Unspecified;
		/// <summary>
		/// Bounds are checked here so that a bad index raises ArgumentOutOfRangeException naming
		/// the sequence and the index, instead of the ArrayList's own message.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if(index < 0 || index >= m_Items.Count)
					throw new ArgumentOutOfRangeException("index", index,
														  "Sequence ContentCreatorsIdentificationCodeSequence element #" +
														  index.ToString() + " does not exist");
				return (Item) m_Items[index];
			}
			// The setter only replaces an existing slot; index Count is rejected, so growing the
			// list has to go through Append.
			set
			{
				if(index < 0 || index >= m_Items.Count)
					throw new ArgumentOutOfRangeException("index", index,
														  "Sequence ContentCreatorsIdentificationCodeSequence element #" +
														  index.ToString() + " does not exist");
				m_Items[index] = value;
			}
		}
		
		public DataElement.Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}
		//**********************************************************************
		// Class methods
		//**********************************************************************
		//**** Append Item
		public Item Append()
		{
			// Appends a freshly constructed, empty Item and returns it so the caller can fill it
			// in place.
			Item it = new Item();
			return Append(it);
		}

		//**** Append Item
		public Item Append(Item value)
		{
			// No null or duplicate check is made: the same Item instance can be appended twice and
			// will then be written twice.
			m_Items.Add(value);
			return value;
		}

		//**** Item count
		public int Count { get { return m_Items.Count; } }
		
		//**** Dump
		public string Dump(string margin)
		{
			// Output is a header line followed, for each item, by an "Item n" line and that item's
			// dump, with the margin growing by two and then four spaces per level.
			try
			{
				StringBuilder buff = new StringBuilder();

				buff.Append(margin + "ContentCreatorsIdentificationCodeSequence" + "\r\n");
				int i = 0;
				foreach(Item item in m_Items)
				{
					buff.Append(margin + "  Item " + i.ToString()+ "\r\n");
					++i;
					// Numbering starts at 0 because i is printed before it is incremented.
					buff.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return buff.ToString();
			}
			catch(Exception e)
			{
				// Any exception during dumping is logged at Error level only when that level is
				// enabled, and the method returns a fixed marker string instead of rethrowing.
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		//**** Check that all elements are valid
		public void Validate()
		{
			// Goes through the indexer, so each item's Validate runs in list order and the first
			// exception ends the loop.
			int n = m_Items.Count;
			for(int i = 0; i < n;++i)
				this[i].Validate();
		}

		/// <summary>
		/// Appends one new Item per input item without clearing first, so reading into a non-empty
		/// collection keeps the old items; for example, 2 existing items plus 3 read gives 5.
		/// </summary>
		public void Read(DataElement.SQ inputSq)
		{
			foreach (DataElement.Sequence sqel in inputSq)
			{
				Item item = new Item();
				item.Read(sqel);
				m_Items.Add(item);
			}			
		}

		/// <summary>
		/// Delegates to Item.Write, which opens one item per entry in outputSq; an empty collection
		/// leaves outputSq unchanged.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			foreach(Item item in m_Items)
				item.Write(outputSq);
		}
		
		/// <summary>
		/// Wraps the items in a newly created SQ with a fixed tag and adds that SQ to outputMsg,
		/// even when the collection has no items.
		/// </summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			DataElement.SQ outputSq = new DataElement.SQ((DataElement.DicomTag)0x00700086u);
			Write(outputSq);
			outputMsg.Add(outputSq);
		}

		/// <summary>
		/// Deep-copies item by item via Item.Copy into to, appending after whatever to already
		/// holds; Mandatory is not carried over.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item it in m_Items)
				to.m_Items.Add(it.Copy());
			return to;
		}

		/// <summary>
		/// Because the target is a new Collection, the copy's Mandatory is Unspecified whatever
		/// this collection's setting is.
		/// </summary>
		public Collection Copy() { return CopyTo(new Collection()); }

		//**** Clear
		public void Clear()
		{ m_Items.Clear(); }

		//**** Get enumerator
		public Enumerator GetEnumerator()
		{ return new Enumerator(this); }

		#region Class Enumerator *****************************************

		/// <summary>
		/// Supplies the MoveNext and Current members that foreach looks for, so foreach over a
		/// Collection yields typed Items through GetEnumerator.
		/// </summary>
		public class Enumerator
		{
			int	nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to index 0; reading Current before
				// that call goes through the indexer and throws ArgumentOutOfRangeException.
				nIndex = -1;
			}

			/// <summary>
			/// Increments first and then compares, so on a collection of 2 the calls return true,
			/// true and then false once nIndex reaches 2.
			/// </summary>
			public bool MoveNext()
			{
				nIndex ++;
				return nIndex < m_Collection.Count;
			}

			/// <summary>
			/// Reads through the indexer on every access, so Current reflects items replaced during
			/// iteration and throws once enumeration has passed the end.
			/// </summary>
			public Item Current
			{ get { return m_Collection[nIndex]; } }
		}
		#endregion
	}
	#endregion
}
