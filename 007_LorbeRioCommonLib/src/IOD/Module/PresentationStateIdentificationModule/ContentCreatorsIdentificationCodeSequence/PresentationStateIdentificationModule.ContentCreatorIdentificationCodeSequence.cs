#define SUPPRESS_UNUSED_WARNING
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.PresentationStateIdentificationModule.ContentCreatorsIdentificationCodeSequence
{
	/// <summary>
	/// ITEM of sequence "ContentCreatorsIdentificationCodeSequence"
	/// </summary>
	public class Item : ItemBase
	{

		/// <summary>
		/// Attribute "PersonIdentificationCodeSequence"
		/// </summary>
		// type: Sequence   VM: 1
		private PersonIdentificationCodeSequence.Collection	m_PersonIdentificationCodeSequence;
		/// <summary>
		/// Accessor Property returning the Sequence
		/// </summary>
		/// <returns></returns>
		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
		{
			// This returns the live collection; items added through it are written out by DoWrite.
			get { return m_PersonIdentificationCodeSequence; }
		}
		/// <summary>
		/// if exists, return the first one.  otherwise create a new one and returns it.
		/// </summary>
		/// <returns></returns>
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
		{
			// Appending when the sequence is empty means this never throws, and repeated calls
			// keep returning the same first item.
			if (m_PersonIdentificationCodeSequence.Count == 0) { m_PersonIdentificationCodeSequence.Append(); }
			return m_PersonIdentificationCodeSequence[0];
		}
		/// <summary>
		/// if exists, return the first one.
		/// </summary>
		/// <returns></returns>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
		{
			// This throws when the sequence is empty; use the overload with a default value when
			// absence is expected.
			if (m_PersonIdentificationCodeSequence.Count == 0) { throw new ApplicationException("PersonIdentificationCodeSequence is empty"); }
			return m_PersonIdentificationCodeSequence[0];
		}
		/// <summary>
		/// If First one exists, returns it.
		/// else returns the defaultValue.
		/// </summary>
		/// <param name="defaultValue">Default Value</param>
		/// <returns></returns>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue )
		{
			// The default value is returned unchanged, including null.
			if (m_PersonIdentificationCodeSequence.Count == 0) { return defaultValue; }
			return m_PersonIdentificationCodeSequence[0];
		}
		/// <summary>
		/// Attribute "PersonsAddress"
		/// </summary>
		// type: ST   VM: 0..1
		private LorbeRio.Common.Lib.DataElement.ST	m_PersonsAddress;
		/// <summary>
		/// Accessor Property returning DataElement
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.ST PersonsAddress
		{
			get { return m_PersonsAddress; }
		}
		/// <summary>
		/// Set Data to the 1st field
		/// </summary>
		/// <param name="value"></param>
		public void Set_PersonsAddress(string value)
		{
			// Emptying first leaves exactly one value, whatever the element held before.
			m_PersonsAddress.Empty();
			m_PersonsAddress.Count = 1;
			m_PersonsAddress[0] = value;
		}
		/// <summary>
		///  If value exists, returns it.
		///  otherwise returns defaultValue.
		/// </summary>
		/// <param name="defaultValue">Default Value</param>
		/// <returns></returns>
		public string GetFirst_PersonsAddress(string defaultValue)
		{
			// An empty element returns the default instead of throwing.
			if (m_PersonsAddress.Count == 0) { return defaultValue; }
			return m_PersonsAddress[0];
		}
		/// <summary>
		/// Get the first value if exists.
		/// </summary>
		/// <returns></returns>
		public string GetFirst_PersonsAddress()
		{
			// This throws when the address was never set or read.
			if (m_PersonsAddress.Count == 0) { throw new ApplicationException("PersonsAddress is empty"); }
			return m_PersonsAddress[0];
		}
		/// <summary>
		/// Attribute "PersonsTelephoneNumbers"
		/// </summary>
		// type: LO   VM: 0..3
		private LorbeRio.Common.Lib.DataElement.LO	m_PersonsTelephoneNumbers;
		/// <summary>
		/// Accessor Property returning DataElement
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO PersonsTelephoneNumbers
		{
			get { return m_PersonsTelephoneNumbers; }
		}
		/// <summary>
		/// Set Data to the 1st field
		/// </summary>
		/// <param name="value"></param>
		public void Set_PersonsTelephoneNumbers(string value)
		{
			// Emptying first discards any other numbers, so this leaves one number although up to
			// three are allowed; add more through the PersonsTelephoneNumbers property.
			m_PersonsTelephoneNumbers.Empty();
			m_PersonsTelephoneNumbers.Count = 1;
			m_PersonsTelephoneNumbers[0] = value;
		}
		/// <summary>
		///  If value exists, returns it.
		///  otherwise returns defaultValue.
		/// </summary>
		/// <param name="defaultValue">Default Value</param>
		/// <returns></returns>
		public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
		{
			// Only the first of up to three numbers is returned.
			if (m_PersonsTelephoneNumbers.Count == 0) { return defaultValue; }
			return m_PersonsTelephoneNumbers[0];
		}
		/// <summary>
		/// Get the first value if exists.
		/// </summary>
		/// <returns></returns>
		public string GetFirst_PersonsTelephoneNumbers()
		{
			// This throws when no number is present.
			if (m_PersonsTelephoneNumbers.Count == 0) { throw new ApplicationException("PersonsTelephoneNumbers is empty"); }
			return m_PersonsTelephoneNumbers[0];
		}
		/// <summary>
		/// Attribute "InstitutionName"
		/// </summary>
		// type: LO   VM: 0..1
		private LorbeRio.Common.Lib.DataElement.LO	m_InstitutionName;
		/// <summary>
		/// Accessor Property returning DataElement
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO InstitutionName
		{
			get { return m_InstitutionName; }
		}
		/// <summary>
		/// Set Data to the 1st field
		/// </summary>
		/// <param name="value"></param>
		public void Set_InstitutionName(string value)
		{
			// Emptying first leaves exactly one value.
			m_InstitutionName.Empty();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value;
		}
		/// <summary>
		///  If value exists, returns it.
		///  otherwise returns defaultValue.
		/// </summary>
		/// <param name="defaultValue">Default Value</param>
		/// <returns></returns>
		public string GetFirst_InstitutionName(string defaultValue)
		{
			// An empty element returns the default instead of throwing.
			if (m_InstitutionName.Count == 0) { return defaultValue; }
			return m_InstitutionName[0];
		}
		/// <summary>
		/// Get the first value if exists.
		/// </summary>
		/// <returns></returns>
		public string GetFirst_InstitutionName()
		{
			// This throws when no name is present.
			if (m_InstitutionName.Count == 0) { throw new ApplicationException("InstitutionName is empty"); }
			return m_InstitutionName[0];
		}
		/// <summary>
		/// Attribute "InstitutionAddress"
		/// </summary>
		// type: ST   VM: 0..1
		private LorbeRio.Common.Lib.DataElement.ST	m_InstitutionAddress;
		/// <summary>
		/// Accessor Property returning DataElement
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.ST InstitutionAddress
		{
			get { return m_InstitutionAddress; }
		}
		/// <summary>
		/// Set Data to the 1st field
		/// </summary>
		/// <param name="value"></param>
		public void Set_InstitutionAddress(string value)
		{
			// Emptying first leaves exactly one value.
			m_InstitutionAddress.Empty();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0] = value;
		}
		/// <summary>
		///  If value exists, returns it.
		///  otherwise returns defaultValue.
		/// </summary>
		/// <param name="defaultValue">Default Value</param>
		/// <returns></returns>
		public string GetFirst_InstitutionAddress(string defaultValue)
		{
			// An empty element returns the default instead of throwing.
			if (m_InstitutionAddress.Count == 0) { return defaultValue; }
			return m_InstitutionAddress[0];
		}
		/// <summary>
		/// Get the first value if exists.
		/// </summary>
		/// <returns></returns>
		public string GetFirst_InstitutionAddress()
		{
			// This throws when no address is present.
			if (m_InstitutionAddress.Count == 0) { throw new ApplicationException("InstitutionAddress is empty"); }
			return m_InstitutionAddress[0];
		}
		/// <summary>
		/// Attribute "InstitutionCodeSequence"
		/// </summary>
		// type: Sequence   VM: 0..1
		private InstitutionCodeSequence.Collection	m_InstitutionCodeSequence;
		/// <summary>
		/// Accessor Property returning the Sequence
		/// </summary>
		/// <returns></returns>
		public InstitutionCodeSequence.Collection InstitutionCodeSequence
		{
			get { return m_InstitutionCodeSequence; }
		}
		/// <summary>
		/// if exists, return the first one.  otherwise create a new one and returns it.
		/// </summary>
		/// <returns></returns>
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
		{
			// Appending when the sequence is empty means this never throws; the attribute allows
			// at most one item.
			if (m_InstitutionCodeSequence.Count == 0) { m_InstitutionCodeSequence.Append(); }
			return m_InstitutionCodeSequence[0];
		}
		/// <summary>
		/// if exists, return the first one.
		/// </summary>
		/// <returns></returns>
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
		{
			// This throws when the sequence is empty.
			if (m_InstitutionCodeSequence.Count == 0) { throw new ApplicationException("InstitutionCodeSequence is empty"); }
			return m_InstitutionCodeSequence[0];
		}
		/// <summary>
		/// If First one exists, returns it.
		/// else returns the defaultValue.
		/// </summary>
		/// <param name="defaultValue">Default Value</param>
		/// <returns></returns>
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue )
		{
			// The default value is returned unchanged, including null.
			if (m_InstitutionCodeSequence.Count == 0) { return defaultValue; }
			return m_InstitutionCodeSequence[0];
		}

		/// <summary>
		/// Creating every member here keeps the read, write and copy paths free of null checks.
		/// </summary>
		public Item() : base()
		{
			Create();
		}

		/// <summary>
		/// the items are created
		/// </summary>
		private void Create()
		{
			// m_PersonIdentificationCodeSequence is a DataElement (type:Sequence VM:1)
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
			// m_PersonsAddress is a DataElement (type:ST VM:0..1)
			m_PersonsAddress = new LorbeRio.Common.Lib.DataElement.ST((0x00401102));
			// Optional fields are written only when they hold a value.
			m_PersonsAddress.Mandatory = Mandatories.Optional;
			// m_PersonsTelephoneNumbers is a DataElement (type:LO VM:0..3)
			m_PersonsTelephoneNumbers = new LorbeRio.Common.Lib.DataElement.LO((0x00401103));
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
			// m_InstitutionName is a DataElement (type:LO VM:0..1)
			m_InstitutionName = new LorbeRio.Common.Lib.DataElement.LO((0x00080080));
			m_InstitutionName.Mandatory = Mandatories.Optional;
			// m_InstitutionAddress is a DataElement (type:ST VM:0..1)
			m_InstitutionAddress = new LorbeRio.Common.Lib.DataElement.ST((0x00080081));
			m_InstitutionAddress.Mandatory = Mandatories.Optional;
			// m_InstitutionCodeSequence is a DataElement (type:Sequence VM:0..1)
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
		}

		/// <summary>
		/// Write a Collection to Output Sequence of DataElements
		/// </summary>
		/// <param name="outputSq">Sequence</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each call adds a new item to the sequence, so calling it twice writes this item
			// twice.
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// Returns string of all attributes
		/// </summary>
		/// <param name="margin">margin is added at the beginning of every line</param>
		/// <returns>String that contains attributes</returns>
		public string Dump(string margin)
		{
			// Item dumps are not produced, so the collection Dump prints this text under each item
			// heading.
			return "Unimplemented";
		}

		/// <summary>
		/// Copy all the values from the current object's members to the target object.  
		/// This function performs shallow copy.
		/// </summary>
		/// <param name="to">The target object to copy all the members to</param>
		/// <returns>Same object as "to" object</returns>
		public Item	CopyTo(Item to)
		{
			// perform copy for m_PersonIdentificationCodeSequence
			to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();
			// perform copy for m_PersonsAddress
			to.m_PersonsAddress = (LorbeRio.Common.Lib.DataElement.ST)m_PersonsAddress.Copy();
			// perform copy for m_PersonsTelephoneNumbers
			to.m_PersonsTelephoneNumbers = (LorbeRio.Common.Lib.DataElement.LO)m_PersonsTelephoneNumbers.Copy();
			// perform copy for m_InstitutionName
			to.m_InstitutionName = (LorbeRio.Common.Lib.DataElement.LO)m_InstitutionName.Copy();
			// perform copy for m_InstitutionAddress
			to.m_InstitutionAddress = (LorbeRio.Common.Lib.DataElement.ST)m_InstitutionAddress.Copy();
			// perform copy for m_InstitutionCodeSequence
			to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
			// Every member is replaced with a fresh copy, so the target shares no element or
			// collection with this item.
			return	to;
		}
		/// <summary>
		/// Clone this object
		/// </summary>
		/// <returns>Cloned Object</returns>
		public object Copy()
		{
			// The result is typed object; callers must cast it back to Item.
			return this.CopyTo(new Item());
		}

		/// <summary>
		/// Write the module to a sequence
		/// </summary>
		/// <param name="outputMsg">Sequence</param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			/////////////
			// writes m_PersonIdentificationCodeSequence : Attribute: PersonIdentificationCodeSequence
			//
			if( m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend )
			{
				// The two sequences in this item are written only when they hold items, unless
				// they are marked ReqEmpty.
				if ( m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0 ) { m_PersonIdentificationCodeSequence.Write(outputMsg); }
			}
			/////////////
			// writes m_PersonsAddress : Attribute: PersonsAddress
			if( m_PersonsAddress.Mandatory != Mandatories.DontSend )
			{
				if ( m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0 ) { outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace); }
			}
			/////////////
			// writes m_PersonsTelephoneNumbers : Attribute: PersonsTelephoneNumbers
			if( m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend )
			{
				if ( m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0 ) { outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace); }
			}
			/////////////
			// writes m_InstitutionName : Attribute: InstitutionName
			if( m_InstitutionName.Mandatory != Mandatories.DontSend )
			{
				if ( m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0 ) { outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace); }
			}
			/////////////
			// writes m_InstitutionAddress : Attribute: InstitutionAddress
			if( m_InstitutionAddress.Mandatory != Mandatories.DontSend )
			{
				if ( m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0 ) { outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace); }
			}
			/////////////
			// writes m_InstitutionCodeSequence : Attribute: InstitutionCodeSequence
			if( m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if ( m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0 ) { m_InstitutionCodeSequence.Write(outputMsg); }
			}
		}

		/// <summary>
		/// Attribute Reading routine for Group 0040
		/// </summary>
		private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(LorbeRio.Common.Lib.DataElement.DataElementBase element in group)
			{
				switch((UInt16)element.Tag.Element)
				{
					// Elements 1101 to 1103 of group 0040 map to the person code sequence, the
					// person's address and the telephone numbers; tags with other element numbers
					// are ignored.
					case 0x1101:
						// A non-sequence element with this tag is skipped silently.
						if (element is LorbeRio.Common.Lib.DataElement.SQ) m_PersonIdentificationCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)element);
						break;
					case 0x1102:
						// The element is accepted only if it is an ST, matching the type built in
						// Create.
						SetDataElement(ref m_PersonsAddress, element, new System.Type[] { typeof(ST) });
						break;
					case 0x1103:
						SetDataElement(ref m_PersonsTelephoneNumbers, element, new System.Type[] { typeof(LO) });
						break;
				}
			}
		}
		/// <summary>
		/// Attribute Reading routine for Group 0008
		/// </summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(LorbeRio.Common.Lib.DataElement.DataElementBase element in group)
			{
				switch((UInt16)element.Tag.Element)
				{
					// Elements 80 to 82 of group 0008 carry the institution name, the institution
					// address and the institution code sequence.
					case 0x80:
						SetDataElement(ref m_InstitutionName, element, new System.Type[] { typeof(LO) });
						break;
					case 0x81:
						SetDataElement(ref m_InstitutionAddress, element, new System.Type[] { typeof(ST) });
						break;
					case 0x82:
						// A non-sequence element with this tag is skipped silently.
						if (element is LorbeRio.Common.Lib.DataElement.SQ) m_InstitutionCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)element);
						break;
				}
			}
		}
		/// <summary>
		/// Reads Sequence
		/// </summary>
		/// <param name="inputMsg">Sequence Object which contains data elements</param>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Only groups 0040 and 0008 are read; elements in any other group are left out of this
			// item.
			foreach(LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				switch((UInt16)group.GroupNumber)
				{
					case 0x00000040:
						ReadGroup0040(group);
						break;
					case 0x00000008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Validate function to check the current object is valid or not
		/// </summary>
		public void Validate()
		{
			// m_PersonIdentificationCodeSequence: Attribute "PersonIdentificationCodeSequence"
			m_PersonIdentificationCodeSequence.Validate();
			// m_PersonsAddress: Attribute "PersonsAddress"
			m_PersonsAddress.ValidateCount();
			// m_PersonsTelephoneNumbers: Attribute "PersonsTelephoneNumbers"
			m_PersonsTelephoneNumbers.ValidateCount();
			// m_InstitutionName: Attribute "InstitutionName"
			m_InstitutionName.ValidateCount();
			// m_InstitutionAddress: Attribute "InstitutionAddress"
			m_InstitutionAddress.ValidateCount();
			// m_InstitutionCodeSequence: Attribute "InstitutionCodeSequence"
			m_InstitutionCodeSequence.Validate();
		}
	}

	/// <summary>
	/// This collection holds the items of the content creator identification code sequence; the
	/// order in which items are added is the order in which they are written.
	/// </summary>
	public class Collection
	{

		private ArrayList			m_Items = new ArrayList();
		/// <summary>
		/// Indexer to access each item as a Item
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// The index is checked against the list, so a bad index gives a message naming the
				// sequence instead of a bare list error.
				if (index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format("Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist",index.ToString() );
					throw new ArgumentOutOfRangeException("index",index,msg);
				}
				return ((Item)(m_Items[index]));
			}
			set
			{
				if (index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format("Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist",index.ToString() );
					throw new ArgumentOutOfRangeException("index",index,msg);
				}
				// Setting replaces an existing item; use Append to grow the list.
				m_Items[index] = value;
			}
		}
		/// <summary>
		/// Mandatory flag for this Sequence.
		/// When the owner object writes out the sequence, this will be checked to determine how to write it out
		/// </summary>
		private Mandatories			m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// Mandatory flag for this Sequence.
		/// When the owner object writes out the sequence, this will be checked to determine how to write it out
		/// </summary>
		public Mandatories	Mandatory
		{
			get { return m_Mandatory;}
			set { m_Mandatory = value;}
		}

		/// <summary>
		/// This creates an empty item, adds it at the end and returns it so the caller can fill it
		/// in.
		/// </summary>
		public Item	Append()
		{
			Item child;
			child = new Item();
			return Append(child);
		}
		/// <summary>
		/// Append a value to Items
		/// </summary>
		/// <param name="value">Value to be appended</param>
		/// <returns>Value</returns>
		public Item	Append(Item value)
		{
			// Null and duplicate references are not rejected, so the same item can appear twice.
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Number of Items
		/// </summary>
		public int Count { get { return m_Items.Count;} }

		/// <summary>
		/// Returns string of all attributes
		/// </summary>
		/// <param name="margin">margin is added at the beginning of every line</param>
		/// <returns>String that contains attributes</returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder str = new StringBuilder();
				str.Append(margin + "ContentCreatorsIdentificationCodeSequence" + "\r\n");
				int index = 0;
				foreach( Item item in m_Items )
				{
					{
						str.Append(margin + "  Item " + index.ToString() + "\r\n");
						index ++;
						// Each item's text is indented two levels below the item heading.
						str.Append(margin + "  " + item.Dump(margin + "    "));
					}
				}
				return str.ToString();
			}
			catch(Exception ex)
			{
				if( LogInfo.Subsystem.CheckLevel(LogLevel.Error) ) LogMsg.Error(LogInfo.Subsystem, ex);
				// Any error is logged and a marker returned, so Dump never throws.
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validate function to check the current object is valid or not
		/// </summary>
		public void Validate()
		{
			// The count is taken once, so items must not be added during validation.
			int count = m_Items.Count;
			for( int idx = 0; idx < count; idx ++ )
			{
				this[idx].Validate();
			}
		}

		/// <summary>
		/// Reads Sequence
		/// </summary>
		/// <param name="inputSq">Sequence Object which contains data elements</param>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach(LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq)
			{
				// Each input item becomes a new Item and is appended after the existing ones, so
				// reading twice doubles the contents.
				Item wk = new Item();
				wk.Read(inputMsg);
				m_Items.Add(wk);
			}
		}
		/// <summary>
		/// Writes Module to the Sequence.
		/// </summary>
		/// <param name="outputSq">Sequence Object. All the module attributes are added to the sequnece as data elements</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Writes Module to the Sequence.
		/// </summary>
		/// <param name="outputMsg">Sequence Object. All the module attributes are added to the sequnece as data elements</param>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// The sequence is always wrapped under tag 0x00700086, and Replace overwrites an
			// existing sequence with that tag in the output.
			LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ((LorbeRio.Common.Lib.DataElement.DicomTag)0x00700086);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy all the values from the current object's members to the target object.  
		/// </summary>
		/// <param name="to">The target object to copy all the members to</param>
		/// <returns>Same object as "to" object</returns>
		public Collection	CopyTo(Collection to)
		{
			foreach (Item from in m_Items)
			{
				// The items are copied and appended to the target's list, so a target that already
				// holds items keeps them.
				to.m_Items.Add(from.Copy());
			}
			return to;
		}
		/// <summary>
		/// Clone this object
		/// </summary>
		/// <returns>cloned Object</returns>
		public Collection	Copy()
		{
			return this.CopyTo(new Collection());
		}

		/// <summary>
		/// Clear empties the list but leaves the Mandatory flag as it was.
		/// </summary>
		public void Clear() { m_Items.Clear();}

		/// <summary>
		/// returns this Collection as IEnumertors
		/// </summary>
		/// <returns></returns>
		public Enumerator GetEnumerator()
		{
			// This enumerator makes foreach work over the collection without exposing the
			// ArrayList.
			return new Enumerator(this);
		}
		/// <summary>
		/// Enumerator implementation to support Enumerator when this Collection is called by foreach statement.
		/// </summary>
		public class Enumerator
		{
			private int				nIndex;
			private Collection	m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The index starts before the first item, so the first call to MoveNext moves to
				// item 0.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex ++;
				// The count is checked on every step, so items appended during iteration are also
				// visited.
				return	(nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					// Reading Current before MoveNext, or after MoveNext has returned false, goes
					// through the indexer and throws ArgumentOutOfRangeException.
					return(m_Collection[nIndex]);
				}
			}
		}
	}
}
