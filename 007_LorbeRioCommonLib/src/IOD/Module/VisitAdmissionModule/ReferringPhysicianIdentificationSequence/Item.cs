/*
 * Holds one item of the referring physician identification sequence: four text elements plus two
 * nested code-sequence collections. The owning Collection creates an Item for each incoming
 * sequence item and calls Read, which routes group 0008 and 0040 elements into the fields. It also
 * calls Write for each stored item, which adds a new item to the SQ and fills it through DoWrite.
 * DoWrite applies the same skip/send rule to every field, but it writes the nested collections
 * with their own Write instead of adding them as plain elements. Copy, CopyTo and Validate are
 * reached through the Collection as well.
 */
using LorbeRio.Common.Lib.DataElement;
using System;

namespace LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule.ReferringPhysicianIdentificationSequence
{
	/// <summary>
	/// Item class
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Element 0040,1101. Read fills it only when the incoming element is an SQ.
		/// </summary>
		private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
		{
			get {return m_PersonIdentificationCodeSequence;}
		}
		/// <summary>
		/// Never adds a second item. With Count 0 it appends one and returns it; with Count 2 it
		/// returns index 0 and the collection stays unchanged.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence() { if (m_PersonIdentificationCodeSequence.Count == 0) m_PersonIdentificationCodeSequence.Append(); return m_PersonIdentificationCodeSequence[0]; }
		/// <summary>
		/// Throws ApplicationException on an empty collection, while the overload below returns the
		/// supplied fallback instead.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence() { if (m_PersonIdentificationCodeSequence.Count == 0) throw new ApplicationException("PersonIdentificationCodeSequence is empty"); return m_PersonIdentificationCodeSequence[0]; }
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue) { return m_PersonIdentificationCodeSequence.Count == 0 ? defaultValue : m_PersonIdentificationCodeSequence[0]; }

		private ST m_PersonsAddress;
		/// <summary>
		///  (IE) 
		/// </summary>
		public ST PersonsAddress
		{
			get {return m_PersonsAddress;}
		}
		/// <summary>
		/// Like every Set_ here, this replaces all existing values with exactly this one.
		/// </summary>
		public void Set_PersonsAddress(string value) { m_PersonsAddress.Empty(); m_PersonsAddress.Count = 1; m_PersonsAddress[0] = value; }
		public string GetFirst_PersonsAddress(string defaultValue) { return m_PersonsAddress.Count == 0 ? defaultValue : m_PersonsAddress[0]; }
		public string GetFirst_PersonsAddress() { if (m_PersonsAddress.Count == 0) throw new ApplicationException("PersonsAddress is empty"); return m_PersonsAddress[0]; }

		private LO m_PersonsTelephoneNumbers;
		/// <summary>
		///  (IE) 
		/// </summary>
		public LO PersonsTelephoneNumbers
		{
			get {return m_PersonsTelephoneNumbers;}
		}
		public void Set_PersonsTelephoneNumbers(string value) { m_PersonsTelephoneNumbers.Empty(); m_PersonsTelephoneNumbers.Count = 1; m_PersonsTelephoneNumbers[0] = value; }
		public string GetFirst_PersonsTelephoneNumbers(string defaultValue) { return m_PersonsTelephoneNumbers.Count == 0 ? defaultValue : m_PersonsTelephoneNumbers[0]; }
		public string GetFirst_PersonsTelephoneNumbers() { if (m_PersonsTelephoneNumbers.Count == 0) throw new ApplicationException("PersonsTelephoneNumbers is empty"); return m_PersonsTelephoneNumbers[0]; }

		private LO m_InstitutionName;
		/// <summary>
		///  (IE) 
		/// </summary>
		public LO InstitutionName
		{
			get {return m_InstitutionName;}
		}
		public void Set_InstitutionName(string value) { m_InstitutionName.Empty(); m_InstitutionName.Count = 1; m_InstitutionName[0] = value; }
		public string GetFirst_InstitutionName(string defaultValue) { return m_InstitutionName.Count == 0 ? defaultValue : m_InstitutionName[0]; }
		public string GetFirst_InstitutionName() { if (m_InstitutionName.Count == 0) throw new ApplicationException("InstitutionName is empty"); return m_InstitutionName[0]; }

		private ST m_InstitutionAddress;
		/// <summary>
		///  (IE) 
		/// </summary>
		public ST InstitutionAddress
		{
			get {return m_InstitutionAddress;}
		}
		public void Set_InstitutionAddress(string value) { m_InstitutionAddress.Empty(); m_InstitutionAddress.Count = 1; m_InstitutionAddress[0] = value; }
		public string GetFirst_InstitutionAddress(string defaultValue) { return m_InstitutionAddress.Count == 0 ? defaultValue : m_InstitutionAddress[0]; }
		public string GetFirst_InstitutionAddress() { if (m_InstitutionAddress.Count == 0) throw new ApplicationException("InstitutionAddress is empty"); return m_InstitutionAddress[0]; }

		private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
		public InstitutionCodeSequence.Collection InstitutionCodeSequence
		{
			get {return m_InstitutionCodeSequence;}
		}
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence() { if (m_InstitutionCodeSequence.Count == 0) m_InstitutionCodeSequence.Append(); return m_InstitutionCodeSequence[0]; }
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence() { if (m_InstitutionCodeSequence.Count == 0) throw new ApplicationException("InstitutionCodeSequence is empty"); return m_InstitutionCodeSequence[0]; }
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue) { return m_InstitutionCodeSequence.Count == 0 ? defaultValue : m_InstitutionCodeSequence[0]; }

		/// <summary>
		/// Create must run before any accessor, Read or DoWrite, since they all dereference the
		/// fields.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Tags combine group and element numbers. For example, 0x401102 is group 0x0040, element
		/// 0x1102, which is the pair ReadGroup0040 matches, and 0x080080 is group 0x0008, element
		/// 0x0080. The text elements are Optional, so each is sent only when it has a value. The
		/// nested collections keep the Mandatory value their own class gives them, and DoWrite
		/// reads that value.
		/// </summary>
		private void Create()
		{
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
			m_PersonsAddress = new ST(0x401102);
			m_PersonsAddress.Mandatory = Mandatories.Optional;

			m_PersonsTelephoneNumbers = new LO(0x401103);
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;

			m_InstitutionName = new LO(0x080080);
			m_InstitutionName.Mandatory = Mandatories.Optional;

			m_InstitutionAddress = new ST(0x080081);
			m_InstitutionAddress.Mandatory = Mandatories.Optional;

			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
		}

		/// <summary>
		/// The new item is added to the SQ before any field is checked. An item whose fields are
		/// all skipped still appears as an empty item, in the same position it holds in the owning
		/// Collection.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			// Output a new Item sequence 
			DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);

		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Each field is replaced by its own Copy, cast back to its type; the nested collections
		/// are copied through their Copy methods. Collection.CopyTo adds the returned object to its
		/// list.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_PersonIdentificationCodeSequence = (PersonIdentificationCodeSequence.Collection)m_PersonIdentificationCodeSequence.Copy();
			to.m_PersonsAddress = (ST)m_PersonsAddress.Copy();
			to.m_PersonsTelephoneNumbers = (LO)m_PersonsTelephoneNumbers.Copy();
			to.m_InstitutionName = (LO)m_InstitutionName.Copy();
			to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();
			to.m_InstitutionCodeSequence = (InstitutionCodeSequence.Collection)m_InstitutionCodeSequence.Copy();
			return to;
		}
		/// <summary>
		/// Returns object, so callers that need an Item must cast the result.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Fields are emitted in declaration order. A field is skipped when it is DontSend;
		/// otherwise it is sent when it has values or is ReqEmpty. For example, InstitutionName
		/// with Count 0 and Optional is left out. The nested collections are passed outputMsg and
		/// write their own SQ.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
				if (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)
					m_PersonIdentificationCodeSequence.Write(outputMsg);
			if (m_PersonsAddress.Mandatory != Mandatories.DontSend)
				if (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
					outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace);
			if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
				if (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
					outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
			if (m_InstitutionName.Mandatory != Mandatories.DontSend)
				if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
					outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
			if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
				if (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
					outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
			if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
				if (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)
					m_InstitutionCodeSequence.Write(outputMsg);
		}

		#region Read
		/// <summary>
		/// For element 0x1101 an element that is not an SQ is ignored. The text elements are
		/// replaced by ref through SetDataElement with their expected class. Unlisted element
		/// numbers are skipped, and fields with no matching element keep their earlier content.
		/// </summary>
		private void ReadGroup0040(DataElement.Group group)
		{
			// Read the Group 0040 datasets
			foreach (DataElement.DataElementBase item in group)
			{
				Type[] types;
				ushort element = (ushort)item.Tag.Element;
				switch (element)
				{
					case 0x1101:
						if (item is DataElement.SQ) m_PersonIdentificationCodeSequence.Read((DataElement.SQ)item);
						break;
					case 0x1102:
						types = new Type[]{typeof(ST)};
						SetDataElement(ref m_PersonsAddress, item, types);
						break;
					case 0x1103:
						types = new Type[]{typeof(LO)};
						SetDataElement(ref m_PersonsTelephoneNumbers, item, types);
						break;
				}
			}

		}
		/// <summary>
		/// Handles the institution fields. Element 0x0082 feeds the nested institution code
		/// collection only when it arrives as an SQ.
		/// </summary>
		private void ReadGroup0008(DataElement.Group group)
		{
			// Read the Group 0008 datasets
			foreach (DataElement.DataElementBase item in group)
			{
				Type[] types;
				ushort element = (ushort)item.Tag.Element;
				switch (element)
				{
					case 0x0080:
						types = new Type[]{typeof(LO)};
						SetDataElement(ref m_InstitutionName, item, types);
						break;
					case 0x0081:
						types = new Type[]{typeof(ST)};
						SetDataElement(ref m_InstitutionAddress, item, types);
						break;
					case 0x0082:
						if (item is DataElement.SQ) m_InstitutionCodeSequence.Read((DataElement.SQ)item);
						break;
				}
			}

		}
		/// <summary>
		/// Only groups 0008 and 0040 carry this item's fields; any other group is ignored.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach (DataElement.Group group in inputMsg)
			{
				ushort groupNo = group.GroupNumber;
				switch (groupNo)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0040:
						ReadGroup0040(group);
						break;
				}
			}

		}
		#endregion

		/// <summary>
		/// The text elements check their counts, and the nested collections run their own Validate.
		/// Collection.Validate calls this for each stored item.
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
