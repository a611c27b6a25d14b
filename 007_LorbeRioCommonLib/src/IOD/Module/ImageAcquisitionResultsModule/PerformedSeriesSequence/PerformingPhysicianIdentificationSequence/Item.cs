#region using

using System;
using LorbeRio.Common.Lib.DataElement;

#endregion

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.PerformingPhysicianIdentificationSequence
{
	/// <summary>
	/// One entry of the performing-physician identification sequence, holding two code
	/// sub-sequences and four single-string elements.
	/// </summary>
	public class Item : ItemBase
	{
		#region Private declarations

		private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
		private ST m_PersonsAddress;
		private LO m_PersonsTelephoneNumbers;
		private LO m_InstitutionName;
		private ST m_InstitutionAddress;
		private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;

		#endregion

		#region Public properties

		#region PersonIdentificationCodeSequence

		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence{get{return m_PersonIdentificationCodeSequence;}}
		/// <summary>
		/// Get the first Item in Collection PersonIdentificationCodeSequence, appending a new Item if the Collection is empty
		/// </summary> 
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
		{
			// The Append ensures index 0 exists, so this never throws; calling it on an empty
			// collection changes it.
			if(m_PersonIdentificationCodeSequence.Count == 0) m_PersonIdentificationCodeSequence.Append();
			return m_PersonIdentificationCodeSequence[0];
		}
		/// <summary>
		/// Get the first Item in Collection PersonIdentificationCodeSequence, throwing an exception if it doesn't exist
		/// </summary> 
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
		{
			// Unlike the defaultValue overload, an empty collection is treated as an error here.
			if(m_PersonIdentificationCodeSequence.Count == 0) throw new System.ApplicationException("PersonIdentificationCodeSequence is empty");
			return m_PersonIdentificationCodeSequence[0];
		}
		/// <summary>
		/// Get the first Item in Collection PersonIdentificationCodeSequence if it exists otherwise defaultValue
		/// </summary> 
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
		{
			if (m_PersonIdentificationCodeSequence.Count == 0) return defaultValue;
			else return m_PersonIdentificationCodeSequence[0];
		}

		#endregion PersonIdentificationCodeSequence

		#region PersonsAddress
		public ST PersonsAddress {get{return m_PersonsAddress;}}
		/// <summary>
		/// Clear the value and then set it to value
		/// </summary>
		public void Set_PersonsAddress(string value) 
		{
			// Empty runs before Count is set, so any earlier values are gone and exactly one value
			// remains.
			m_PersonsAddress.Empty(); m_PersonsAddress.Count = 1; m_PersonsAddress[0] = value;
		}
		/// <summary>
		/// Get the first string of the PersonsAddress, returning the defaultValue if it doesn't exist
		/// </summary> 
		public string GetFirst_PersonsAddress(string defaultValue) 
		{
			if (m_PersonsAddress.Count == 0) return defaultValue;
			else return m_PersonsAddress[0];
		}
		/// <summary>
		/// Get the first string of the PersonsAddress, throwing an exception if it doesn't exist
		/// </summary> 
		public string GetFirst_PersonsAddress() 
		{
			if (m_PersonsAddress.Count == 0) throw new System.ApplicationException("PersonsAddress is empty");
			return m_PersonsAddress[0];
		}
		#endregion
	
		#region PersonsTelephoneNumbers
		public LO PersonsTelephoneNumbers {get{return m_PersonsTelephoneNumbers;}}
		/// <summary>
		/// Clear the value and then set it to value
		/// </summary>
		public void Set_PersonsTelephoneNumbers(string value) 
		{
			m_PersonsTelephoneNumbers.Empty(); m_PersonsTelephoneNumbers.Count = 1; m_PersonsTelephoneNumbers[0] = value;
		}
		/// <summary>
		/// Get the first string of the PersonsTelephoneNumbers, returning the defaultValue if it doesn't exist
		/// </summary> 
		public string GetFirst_PersonsTelephoneNumbers(string defaultValue) 
		{
			if (m_PersonsTelephoneNumbers.Count == 0) return defaultValue;
			else return m_PersonsTelephoneNumbers[0];
		}
		/// <summary>
		/// Get the first string of the PersonsTelephoneNumbers, throwing an exception if it doesn't exist
		/// </summary> 
		public string GetFirst_PersonsTelephoneNumbers() 
		{
			if (m_PersonsTelephoneNumbers.Count == 0) throw new System.ApplicationException("PersonsTelephoneNumbers is empty");
			return m_PersonsTelephoneNumbers[0];
		}
		#endregion
	
		#region InstitutionName
		public LO InstitutionName {get{return m_InstitutionName;}}
		/// <summary>
		/// Clear the value and then set it to value
		/// </summary>
		public void Set_InstitutionName(string value) 
		{
			m_InstitutionName.Empty(); m_InstitutionName.Count = 1; m_InstitutionName[0] = value;
		}
		/// <summary>
		/// Get the first string of the InstitutionName, returning the defaultValue if it doesn't exist
		/// </summary> 
		public string GetFirst_InstitutionName(string defaultValue) 
		{
			if (m_InstitutionName.Count == 0) return defaultValue;
			else return m_InstitutionName[0];
		}
		/// <summary>
		/// Get the first string of the InstitutionName, throwing an exception if it doesn't exist
		/// </summary> 
		public string GetFirst_InstitutionName() 
		{
			if (m_InstitutionName.Count == 0) throw new System.ApplicationException("InstitutionName is empty");
			return m_InstitutionName[0];
		}
		#endregion
	
		#region InstitutionAddress
		public ST InstitutionAddress {get{return m_InstitutionAddress;}}
		/// <summary>
		/// Clear the value and then set it to value
		/// </summary>
		public void Set_InstitutionAddress(string value) 
		{
			m_InstitutionAddress.Empty(); m_InstitutionAddress.Count = 1; m_InstitutionAddress[0] = value;
		}
		/// <summary>
		/// Get the first string of the InstitutionAddress, returning the defaultValue if it doesn't exist
		/// </summary> 
		public string GetFirst_InstitutionAddress(string defaultValue) 
		{
			if (m_InstitutionAddress.Count == 0) return defaultValue;
			else return m_InstitutionAddress[0];
		}
		/// <summary>
		/// Get the first string of the InstitutionAddress, throwing an exception if it doesn't exist
		/// </summary> 
		public string GetFirst_InstitutionAddress() 
		{
			if (m_InstitutionAddress.Count == 0) throw new System.ApplicationException("InstitutionAddress is empty");
			return m_InstitutionAddress[0];
		}
		#endregion

		#region InstitutionCodeSequence

		public InstitutionCodeSequence.Collection InstitutionCodeSequence{get{return m_InstitutionCodeSequence;}}
		/// <summary>
		/// Get the first Item in Collection InstitutionCodeSequence, appending a new Item if the Collection is empty
		/// </summary> 
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
		{
			if(m_InstitutionCodeSequence.Count == 0) m_InstitutionCodeSequence.Append();
			return m_InstitutionCodeSequence[0];
		}
		/// <summary>
		/// Get the first Item in Collection InstitutionCodeSequence, throwing an exception if it doesn't exist
		/// </summary> 
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
		{
			if(m_InstitutionCodeSequence.Count == 0) throw new System.ApplicationException("InstitutionCodeSequence is empty");
			return m_InstitutionCodeSequence[0];
		}
		/// <summary>
		/// Get the first Item in Collection InstitutionCodeSequence if it exists otherwise defaultValue
		/// </summary> 
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
		{
			if (m_InstitutionCodeSequence.Count == 0) return defaultValue;
			else return m_InstitutionCodeSequence[0];
		}

		#endregion InstitutionCodeSequence

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public Item() { Create();}

		#endregion

		#region Methods

		#region Private methods

		/// <summary>
		/// Create this Sequence object
		/// </summary>
		private void Create() 
		{
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
			m_PersonsAddress = new ST(DataElement.DicomTag.PersonAddress);
			// All four string elements start as Optional, so by default they are written only when
			// they hold a value.
			m_PersonsAddress.Mandatory = Mandatories.Optional;
			m_PersonsTelephoneNumbers = new LO(DataElement.DicomTag.PersonTelephoneNumbers);
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
			m_InstitutionName = new LO(DataElement.DicomTag.InstitutionName);
			m_InstitutionName.Mandatory = Mandatories.Optional;
			m_InstitutionAddress = new ST(DataElement.DicomTag.InstitutionAddress);
			m_InstitutionAddress.Mandatory = Mandatories.Optional;
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Write this Sequence to the outputSq
		/// </summary>
		public void Write(SQ outputSq) 
		{
			// Each Write adds a new item to outputSq, so calling it twice produces two entries.
			Sequence msg = outputSq.AddItem();
			DoWrite(msg);
		}

		/// <summary>
		/// Dump contents of Item to a string
		/// </summary>
		/// <param name="margin">The indentation level at the left margin.  Dump will add 2 spaces for each additional level of tags.</param>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copy this object to another same type
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Each field is replaced with a copy, so the target shares no element or collection
			// instance with this Item; whatever the target held before is discarded.
			to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();
			to.m_PersonsAddress = (ST)m_PersonsAddress.Copy();
			to.m_PersonsTelephoneNumbers = (LO)m_PersonsTelephoneNumbers.Copy();
			to.m_InstitutionName = (LO)m_InstitutionName.Copy();
			to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();
			to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
			return to;
		}
		/// <summary>
		/// Make a deep copy of this object.
		/// </summary>
		public object Copy()
		{
			// The new Item is fully built by Create, then every field is overwritten by CopyTo.
			return CopyTo(new Item());
		}
		#endregion

		#region Internal (used but cannot be overridden) methods
		/// <summary>
		/// Write contents to output Sequence message
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg) 
		{
			// Group 0x0040 Elements
			if(m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
			{
				// A sub-sequence is written when it has items, or when it is flagged ReqEmpty, in
				// which case an empty sequence is still written; DontSend suppresses it even when
				// items exist.
				if(m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)
					m_PersonIdentificationCodeSequence.Write(outputMsg);
			}

			if(m_PersonsAddress.Mandatory != Mandatories.DontSend)
			{
				// Same rule as the sequences: ReqEmpty forces an empty element out; otherwise an
				// element with zero values is left out of the message entirely.
				if(m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
					outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace);
			}

			if(m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
			{
				if(m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
					outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
			}

			// Group 0x0008 Elements
			if(m_InstitutionName.Mandatory != Mandatories.DontSend)
			{
				if(m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
					outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
			}

			if(m_InstitutionAddress.Mandatory != Mandatories.DontSend)
			{
				if(m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
					outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
			}

			if(m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)
					m_InstitutionCodeSequence.Write(outputMsg);
			}

		}

		private void ReadGroup0040(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				// The switch statement switches based on the lower 2 bytes of the tag (the element portion)
				switch(dataElement.Tag.Element)
				{
					// A 0x1101 element that is not an SQ breaks out of the switch and is ignored,
					// leaving the collection unchanged.
					case 0x1101:
						// The type test comes before the cast, so a mismatched element is skipped
						// rather than throwing InvalidCastException.
						if(!(dataElement is SQ)) break;
						// Read appends to the existing collection, so reading into an already
						// populated Item adds items after the old ones.
						m_PersonIdentificationCodeSequence.Read((SQ)dataElement);
						continue;
		
					case 0x1102:
						// The accepted-type list limits which element classes may replace the
						// field; it is passed by ref because the stored instance itself is
						// swapped.
						SetDataElement(ref m_PersonsAddress, dataElement, new Type[]{typeof(ST)});
						continue;
	
					case 0x1103:
						SetDataElement(ref m_PersonsTelephoneNumbers, dataElement, new Type[]{typeof(LO)});
						continue;
	
				} // End of switch on tag element
			} // End of foreach loop
		} // End of function

		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				// The switch statement switches based on the lower 2 bytes of the tag (the element portion)
				switch(dataElement.Tag.Element)
				{
					case 0x0080:
						SetDataElement(ref m_InstitutionName, dataElement, new Type[]{typeof(LO)});
						continue;
	
					case 0x0081:
						SetDataElement(ref m_InstitutionAddress, dataElement, new Type[]{typeof(ST)});
						continue;
	
					case 0x0082:
						// As with 0x1101, a non-SQ element under this tag is silently ignored.
						if(!(dataElement is SQ)) break;
						m_InstitutionCodeSequence.Read((SQ)dataElement);
						continue;
	
				} // End of switch on tag element
			} // End of foreach loop
		} // End of function
		/// <summary>
		/// Read contents from input Sequence
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				// The switch statement switches based on the upper 2 bytes of the tag (the group number)
				switch(group.GroupNumber)
				{
					// Only groups 0x0008 and 0x0040 are read; elements in any other group are
					// dropped without error.
					case    0x08:
						ReadGroup0008(group);
						break;
					case    0x40:
						ReadGroup0040(group);
						break;

				} // End of switch on tag group number
			} // End of foreach loop
		}

		/// <summary>
		/// Validation is recursive for the two sequences, while the string elements are checked
		/// only for their value count.
		/// </summary>
		public void Validate() {
			m_PersonIdentificationCodeSequence.Validate();
			m_PersonsAddress.ValidateCount();
			m_PersonsTelephoneNumbers.ValidateCount();
			m_InstitutionName.ValidateCount();
			m_InstitutionAddress.ValidateCount();
			m_InstitutionCodeSequence.Validate();
		}
		
		#endregion

		#endregion
	}
}
