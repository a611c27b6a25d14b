/*
 * Holds one sequence item made of four single-valued text elements and two nested sequences. The
 * constructor builds every field empty, with its tag and Optional status. Read then sends the
 * incoming item's groups and elements to those fields, and DoWrite emits each field back according
 * to its Mandatory status. Write adds a new item to a parent SQ and fills it through DoWrite,
 * which is how Collection.Write drives it. CopyTo and Copy rebuild an item field by field.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence
{
	public class Item : ItemBase
	{
      
		private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
		private ST m_PersonsAddress;		
		private LO m_PersonsTelephoneNumbers;		
		private LO m_InstitutionName;		
		private ST m_InstitutionAddress;		
		private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;		

		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence { get { return m_PersonIdentificationCodeSequence; } }		
		/// <summary>
		/// Returns the first nested item, appending an empty one first when the sequence is empty.
		/// Repeated calls therefore return the same item, and Count stays at 1.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
		{
			if (m_PersonIdentificationCodeSequence.Count==0)
				m_PersonIdentificationCodeSequence.Append();
			return m_PersonIdentificationCodeSequence[0];
		}
		/// <summary>
		/// Throws ApplicationException on an empty sequence; the overload below returns the given
		/// default instead.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
		{
			if (m_PersonIdentificationCodeSequence.Count==0)
				throw new ApplicationException("PersonIdentificationCodeSequence is empty");
			return m_PersonIdentificationCodeSequence[0];
		}
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
		{
			if (m_PersonIdentificationCodeSequence.Count==0)
				return defaultValue;
			return m_PersonIdentificationCodeSequence[0];
		}



		public ST PersonsAddress { get { return m_PersonsAddress; } }		
		/// <summary>
		/// Calling Empty and then setting Count to 1 leaves exactly one value, so an element that
		/// held two addresses afterwards holds only the new one. The other Set_ methods follow the
		/// same pattern.
		/// </summary>
		public void Set_PersonsAddress(string value)
		{
			m_PersonsAddress.Empty();
			m_PersonsAddress.Count = 1;
			m_PersonsAddress[0] = value;
		}
		/// <summary>
		/// Only value 0 is returned; any later values of a multi-valued element are ignored here.
		/// </summary>
		public string GetFirst_PersonsAddress(string defaultValue)
		{
			if (m_PersonsAddress.Count==0)
				return defaultValue;
			return m_PersonsAddress[0];
		}
		public string GetFirst_PersonsAddress()
		{
			if (m_PersonsAddress.Count==0)
				throw new ApplicationException("PersonsAddress is empty");
			return m_PersonsAddress[0];
		}



		public LO PersonsTelephoneNumbers { get { return m_PersonsTelephoneNumbers; } }		
		public void Set_PersonsTelephoneNumbers(string value)
		{
			m_PersonsTelephoneNumbers.Empty();
			m_PersonsTelephoneNumbers.Count = 1;
			m_PersonsTelephoneNumbers[0] = value;
		}
		public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
		{
			if (m_PersonsTelephoneNumbers.Count==0)
				return defaultValue;
			return m_PersonsTelephoneNumbers[0];
		}
		public string GetFirst_PersonsTelephoneNumbers()
		{
			if (m_PersonsTelephoneNumbers.Count==0)
				throw new ApplicationException("PersonsTelephoneNumbers is empty");
			return m_PersonsTelephoneNumbers[0];
		}



		public LO InstitutionName { get { return m_InstitutionName; } }		
		public void Set_InstitutionName(string value)
		{
			m_InstitutionName.Empty();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value;
		}
		public string GetFirst_InstitutionName(string defaultValue)
		{
			if (m_InstitutionName.Count==0)
				return defaultValue;
			return m_InstitutionName[0];
		}
		public string GetFirst_InstitutionName()
		{
			if (m_InstitutionName.Count==0)
				throw new ApplicationException("InstitutionName is empty");
			return m_InstitutionName[0];
		}



		public ST InstitutionAddress { get { return m_InstitutionAddress; } }		
		public void Set_InstitutionAddress(string value)
		{
			m_InstitutionAddress.Empty();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0] = value;
		}
		public string GetFirst_InstitutionAddress(string defaultValue)
		{
			if (m_InstitutionAddress.Count==0)
				return defaultValue;
			return m_InstitutionAddress[0];
		}
		public string GetFirst_InstitutionAddress()
		{
			if (m_InstitutionAddress.Count==0)
				throw new ApplicationException("InstitutionAddress is empty");
			return m_InstitutionAddress[0];
		}



		public InstitutionCodeSequence.Collection InstitutionCodeSequence { get { return m_InstitutionCodeSequence; } }		
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
		{
			if (m_InstitutionCodeSequence.Count==0)
				m_InstitutionCodeSequence.Append();
			return m_InstitutionCodeSequence[0];
		}
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
		{
			if (m_InstitutionCodeSequence.Count==0)
				throw new ApplicationException("InstitutionCodeSequence is empty");
			return m_InstitutionCodeSequence[0];
		}
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
		{
			if (m_InstitutionCodeSequence.Count==0)
				return defaultValue;
			return m_InstitutionCodeSequence[0];
		}


		public Item() 
		{
			Create();
		}
		
		/// <summary>
		/// Each text element gets its fixed tag and Optional status, so DoWrite skips it while it
		/// holds no value. The nested collections keep their default Mandatory.
		/// </summary>
		private void Create()
		{
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
			m_PersonsAddress = new ST(new DicomTag(0x40,0x1102));
			m_PersonsAddress.Mandatory = Mandatories.Optional;
			m_PersonsTelephoneNumbers = new LO(new DicomTag(0x40,0x1103));
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
			m_InstitutionName = new LO(new DicomTag(0x8,0x80));
			m_InstitutionName.Mandatory = Mandatories.Optional;
			m_InstitutionAddress = new ST(new DicomTag(0x8,0x81));
			m_InstitutionAddress.Mandatory = Mandatories.Optional;
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
		}


		/// <summary>
		/// Adds a new empty item to the SQ first and then writes this item's fields into it, so
		/// each call produces one more item in outputSq.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence item = outputSq.AddItem();
			DoWrite(item);
		}
		
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		
		/// <summary>
		/// Overwrites every field of the target with the result of that field's Copy.
		/// Collection.CopyTo copies items only, so the copied nested sequences have Mandatory back
		/// at Unspecified.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();
			to.m_PersonsAddress = (ST)m_PersonsAddress.Copy();
			to.m_PersonsTelephoneNumbers = (LO)m_PersonsTelephoneNumbers.Copy();
			to.m_InstitutionName = (LO)m_InstitutionName.Copy();
			to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();
			to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
			return to;
		}
		
		/// <summary>
		/// CopyTo replaces the new Item's freshly created fields. The result is typed object, so
		/// callers must cast it.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		
		/// <summary>
		/// Fields are written in a fixed order, each by one rule. DontSend never writes, ReqEmpty
		/// always writes even with no values, and any other status writes only when Count &gt; 0.
		/// For example, an Optional address with no value is left out, while a ReqEmpty one is
		/// written empty. Nested sequences go through Collection.Write, which builds their SQ.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PersonIdentificationCodeSequence.Mandatory==Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count>0)
					m_PersonIdentificationCodeSequence.Write(outputMsg);
			}

			if (m_PersonsAddress.Mandatory != Mandatories.DontSend)
			{
				if (m_PersonsAddress.Mandatory==Mandatories.ReqEmpty || m_PersonsAddress.Count>0)
					outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace);
			}

			if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
			{
				if (m_PersonsTelephoneNumbers.Mandatory==Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count>0)
					outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
			}

			if (m_InstitutionName.Mandatory != Mandatories.DontSend)
			{
				if (m_InstitutionName.Mandatory==Mandatories.ReqEmpty || m_InstitutionName.Count>0)
					outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
			}

			if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
			{
				if (m_InstitutionAddress.Mandatory==Mandatories.ReqEmpty || m_InstitutionAddress.Count>0)
					outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
			}

			if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_InstitutionCodeSequence.Mandatory==Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count>0)
					m_InstitutionCodeSequence.Write(outputMsg);
			}
		}






		/// <summary>
		/// Element numbers other than the three below are ignored. A sequence element that is not
		/// an SQ is skipped, and the nested Read appends to the items already held.
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x1101: //  ( 0040,1101 ) PersonIdentificationCodeSequence
						if (dataElement is SQ)
							m_PersonIdentificationCodeSequence.Read((SQ)dataElement);
						break;
					case 0x1102: //  ( 0040,1102 ) PersonsAddress
						// Passed by ref so SetDataElement can replace the field itself, with ST
						// given as the expected type.
						SetDataElement(ref m_PersonsAddress, dataElement, new Type[] {typeof(ST)});
						break;
					case 0x1103: //  ( 0040,1103 ) PersonsTelephoneNumbers
						SetDataElement(ref m_PersonsTelephoneNumbers, dataElement, new Type[] {typeof(LO)});
						break;
				}
			}
		}


		/// <summary>
		/// Same dispatch as ReadGroup0040, here for group 0008 elements 0080, 0081 and 0082; all
		/// other elements are ignored.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x80: //  ( 0008,0080 ) InstitutionName
						SetDataElement(ref m_InstitutionName, dataElement, new Type[] {typeof(LO)});
						break;
					case 0x81: //  ( 0008,0081 ) InstitutionAddress
						SetDataElement(ref m_InstitutionAddress, dataElement, new Type[] {typeof(ST)});
						break;
					case 0x82: //  ( 0008,0082 ) InstitutionCodeSequence
						if (dataElement is SQ)
							m_InstitutionCodeSequence.Read((SQ)dataElement);
						break;
				}
			}
		}


		/// <summary>
		/// Groups other than 0040 and 0008 are ignored, so unknown elements in the item are dropped
		/// without error. Fields that are not present keep their current values.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0040:
						ReadGroup0040(group);
						break;
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Nested sequences validate each of their items in turn, while the text elements only
		/// check their value count, in the same field order as DoWrite.
		/// </summary>
		public void Validate()
		{
			m_PersonIdentificationCodeSequence.Validate();
			m_PersonsAddress.ValidateCount();
			m_PersonsTelephoneNumbers.ValidateCount();
			m_InstitutionName.ValidateCount();
			m_InstitutionAddress.ValidateCount();
			m_InstitutionCodeSequence.Validate();
		}
	}
}
