/*=========================================================================

  File:   IOD\Module\GeneralSeriesModule\PerformingPhysicianIdentificationSequence\Item.cs
  Purpose:	Database sequence item for PerformingPhysicianIdentificationSequence.

=========================================================================*/

using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformingPhysicianIdentificationSequence {
	#region Posted documentation
    /// <summary>
    /// Identification of the physician administering the examination.
    /// </summary>
	#endregion
	public class Item : ItemBase {

		#region Implementation of Module Table Attributes

		/// <summary>
		/// All six attributes are optional. The scalar ones are marked Optional in Create, and the
		/// two sequences keep their collection's default Mandatory. So DoWrite emits each one only
		/// when it holds at least one value or item.
		/// </summary>
		private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence; // Type 3
		private ST m_PersonsAddress;// Type 3
		private LO m_PersonsTelephoneNumbers;// Type 3
		private LO m_InstitutionName;// Type 3
		private ST m_InstitutionAddress;// Type 3
		private InstitutionCodeSequence.Collection m_InstitutionCodeSequence; // Type 3

		#endregion

		#region Public Interface

		#region PersonIdentificationCodeSequence

		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
		{
			get { return m_PersonIdentificationCodeSequence; }
		}
		#region Posted documentation
		/// <summary>
		///  Return the first item, appending a new one if the collection is empty.
		/// </summary>
		#endregion		
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence() {
			// This changes the item as well as reading it. On an empty collection it appends a
			// blank item, so DoWrite will then emit the sequence even if the caller never fills
			// that item in.
			if (m_PersonIdentificationCodeSequence.Count == 0) {
				m_PersonIdentificationCodeSequence.Append();
			}
			return m_PersonIdentificationCodeSequence[0];
		}
		#region Posted documentation
		/// <summary>
		///  The first item in PersonIdentificationCodeSequence.  If the collection is empty, an exception is thrown.
		/// </summary>
		#endregion		
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence() {
			if (m_PersonIdentificationCodeSequence.Count == 0) {
				throw new ApplicationException("PersonIdentificationCodeSequence is empty");
			}
			return m_PersonIdentificationCodeSequence[0];
		}
		#region Posted documentation
		/// <summary>
		///  The first item in PersonIdentificationCodeSequence.  If the collection is empty, the given value is returned.
		/// </summary>
		#endregion		
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue) {
			if (m_PersonIdentificationCodeSequence.Count == 0) {
				return defaultValue;
			}
			return m_PersonIdentificationCodeSequence[0];
		}
		
		#endregion

		#region PersonsAddress

		public ST
		PersonsAddress
		{
			get { return m_PersonsAddress; }
		}
		#region Posted documentation
		/// <summary>
		///  Set the first value in the PersonsAddress collection.
		/// </summary>
		#endregion		
		public void Set_PersonsAddress(string value) {
			// Emptying first and then fixing Count at 1 leaves exactly one value. Any earlier
			// multi-valued content is dropped, not just slot 0.
			m_PersonsAddress.Empty();
			m_PersonsAddress.Count = 1;
			m_PersonsAddress[0] = value;
		}
		#region Posted documentation
		/// <summary>
		///  The first value in PersonsAddress.  If the collection is empty, the given value is returned.
		/// </summary>
		#endregion		
		public string GetFirst_PersonsAddress(string defaultValue) {
			if (m_PersonsAddress.Count == 0) {
				return defaultValue;
			}
			return m_PersonsAddress[0];
		}
		#region Posted documentation
		/// <summary>
		///  The first value in PersonsAddress.  If the collection is empty, an exception is thrown.
		/// </summary>
		#endregion		
		public string GetFirst_PersonsAddress() {
			if (m_PersonsAddress.Count == 0) {
				throw new ApplicationException("PersonsAddress is empty");
			}
			return m_PersonsAddress[0];
		}
		
		#endregion

		#region PersonsTelephoneNumbers

		public LO
		PersonsTelephoneNumbers
		{
			get { return m_PersonsTelephoneNumbers; }
		}
		#region Posted documentation
		/// <summary>
		///  Set the first value in the PersonsTelephoneNumbers collection.
		/// </summary>
		#endregion		
		public void Set_PersonsTelephoneNumbers(string value) {
			// Replaces every existing value with this single one. Count is always 1 afterwards.
			m_PersonsTelephoneNumbers.Empty();
			m_PersonsTelephoneNumbers.Count = 1;
			m_PersonsTelephoneNumbers[0] = value;
		}
		#region Posted documentation
		/// <summary>
		///  The first value in PersonsTelephoneNumbers.  If the collection is empty, the given value is returned.
		/// </summary>
		#endregion		
		public string GetFirst_PersonsTelephoneNumbers(string defaultValue) {
			if (m_PersonsTelephoneNumbers.Count == 0) {
				return defaultValue;
			}
			return m_PersonsTelephoneNumbers[0];
		}
		#region Posted documentation
		/// <summary>
		///  The first value in PersonsTelephoneNumbers.  If the collection is empty, an exception is thrown.
		/// </summary>
		#endregion		
		public string GetFirst_PersonsTelephoneNumbers() {
			if (m_PersonsTelephoneNumbers.Count == 0) {
				throw new ApplicationException("PersonsTelephoneNumbers is empty");
			}
			return m_PersonsTelephoneNumbers[0];
		}
		
		#endregion

		#region InstitutionName

		public LO
		InstitutionName
		{
			get { return m_InstitutionName; }
		}
		#region Posted documentation
		/// <summary>
		///  Set the first value in the InstitutionName collection.
		/// </summary>
		#endregion		
		public void Set_InstitutionName(string value) {
			// Replaces every existing value with this single one. Count is always 1 afterwards.
			m_InstitutionName.Empty();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value;
		}
		#region Posted documentation
		/// <summary>
		///  The first value in InstitutionName.  If the collection is empty, the given value is returned.
		/// </summary>
		#endregion		
		public string GetFirst_InstitutionName(string defaultValue) {
			if (m_InstitutionName.Count == 0) {
				return defaultValue;
			}
			return m_InstitutionName[0];
		}
		#region Posted documentation
		/// <summary>
		///  The first value in InstitutionName.  If the collection is empty, an exception is thrown.
		/// </summary>
		#endregion		
		public string GetFirst_InstitutionName() {
			if (m_InstitutionName.Count == 0) {
				throw new ApplicationException("InstitutionName is empty");
			}
			return m_InstitutionName[0];
		}
		
		#endregion

		#region InstitutionAddress

		public ST
		InstitutionAddress
		{
			get { return m_InstitutionAddress; }
		}
		#region Posted documentation
		/// <summary>
		///  Set the first value in the InstitutionAddress collection.
		/// </summary>
		#endregion		
		public void Set_InstitutionAddress(string value) {
			// Replaces every existing value with this single one. Count is always 1 afterwards.
			m_InstitutionAddress.Empty();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0] = value;
		}
		#region Posted documentation
		/// <summary>
		///  The first value in InstitutionAddress.  If the collection is empty, the given value is returned.
		/// </summary>
		#endregion		
		public string GetFirst_InstitutionAddress(string defaultValue) {
			if (m_InstitutionAddress.Count == 0) {
				return defaultValue;
			}
			return m_InstitutionAddress[0];
		}
		#region Posted documentation
		/// <summary>
		///  The first value in InstitutionAddress.  If the collection is empty, an exception is thrown.
		/// </summary>
		#endregion		
		public string GetFirst_InstitutionAddress() {
			if (m_InstitutionAddress.Count == 0) {
				throw new ApplicationException("InstitutionAddress is empty");
			}
			return m_InstitutionAddress[0];
		}
		
		#endregion

		#region InstitutionCodeSequence

		public InstitutionCodeSequence.Collection InstitutionCodeSequence
		{
			get { return m_InstitutionCodeSequence; }
		}
		#region Posted documentation
		/// <summary>
		///  Return the first item, appending a new one if the collection is empty.
		/// </summary>
		#endregion		
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence() {
			// On an empty collection this appends a blank item, which makes DoWrite emit the
			// sequence from then on.
			if (m_InstitutionCodeSequence.Count == 0) {
				m_InstitutionCodeSequence.Append();
			}
			return m_InstitutionCodeSequence[0];
		}
		#region Posted documentation
		/// <summary>
		///  The first item in InstitutionCodeSequence.  If the collection is empty, an exception is thrown.
		/// </summary>
		#endregion		
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence() {
			if (m_InstitutionCodeSequence.Count == 0) {
				throw new ApplicationException("InstitutionCodeSequence is empty");
			}
			return m_InstitutionCodeSequence[0];
		}
		#region Posted documentation
		/// <summary>
		///  The first item in InstitutionCodeSequence.  If the collection is empty, the given value is returned.
		/// </summary>
		#endregion		
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue) {
			if (m_InstitutionCodeSequence.Count == 0) {
				return defaultValue;
			}
			return m_InstitutionCodeSequence[0];
		}
		
		#endregion

		#endregion

		#region Private and Internal Implementation

		public Item() {
			Create();
		}

		/// <summary>
		/// Only the attributes whose Mandatory is set here start as Optional. The two sequence
		/// collections are left at their own default.
		/// </summary>
		void Create() {
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
			m_PersonsAddress = new ST(Tags.PersonAddress);
			m_PersonsAddress.Mandatory = Mandatories.Optional;
			m_PersonsTelephoneNumbers = new LO(Tags.PersonTelephoneNumbers);
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
			m_InstitutionName = new LO(Tags.InstitutionName);
			m_InstitutionName.Mandatory = Mandatories.Optional;
			m_InstitutionAddress = new ST(Tags.InstitutionAddress);
			m_InstitutionAddress.Mandatory = Mandatories.Optional;
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
		}

	    public void Write(SQ outputSq)
	    {
            // Each call adds a new item to outputSq, so writing the same Item twice yields two
            // items in the sequence.
            Sequence item = outputSq.AddItem();
	        DoWrite(item);
	    }


		public string Dump(string margin) {
			return "Unimplemented";
		}
		public Item CopyTo(Item to)
		{
			// Each field is replaced by a fresh copy, so the target shares no element or
			// collection with this item. Whatever the target held before is discarded.
			to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();
			to.m_PersonsAddress = (ST)m_PersonsAddress.Copy();
			to.m_PersonsTelephoneNumbers = (LO)m_PersonsTelephoneNumbers.Copy();
			to.m_InstitutionName = (LO)m_InstitutionName.Copy();
			to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();
			to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
			return to;
		}
		public object Copy()
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// The same rule applies to every attribute. DontSend never writes. ReqEmpty writes even
		/// when there are zero values. Any other setting writes only when Count &gt; 0. Replace
		/// overwrites an element with the same tag already present in outputMsg.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend) {
				// For sequences the collection writes its own SQ wrapper under the sequence tag.
				if (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0) {
					m_PersonIdentificationCodeSequence.Write(outputMsg);
				}
			} 
			if (m_PersonsAddress.Mandatory != Mandatories.DontSend) {
				if (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0) {
					outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace);
				}
			} 
			if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend) {
				if (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0) {
					outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
				}
			} 
			if (m_InstitutionName.Mandatory != Mandatories.DontSend) {
				if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0) {
					outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
				}
			} 
			if (m_InstitutionAddress.Mandatory != Mandatories.DontSend) {
				if (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0) {
					outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
				}
			} 
			if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend) {
				if (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0) {
					m_InstitutionCodeSequence.Write(outputMsg);
				}
			} 
		}
		/// <summary>
		/// Element numbers other than the three listed are skipped without notice. A sequence tag
		/// whose element is not an SQ is skipped too.
		/// </summary>
		void ReadGroup0040(Group group) {
			foreach (DataElementBase element in group) {
				switch (element.Tag.Element) {
					case 0x1101:// PersonIdentificationCodeSequence
						if (element is SQ) {
							// Collection.Read appends, so reading into an item that already has
							// codes adds to them rather than replacing them.
							m_PersonIdentificationCodeSequence.Read((SQ)element);
						}
						break;
					case 0x1102:// PersonsAddress
						// The element is only accepted as one of these value representations.
						Type[] PersonsAddressTypes = {typeof(ST)};
						SetDataElement(ref m_PersonsAddress, element, PersonsAddressTypes);
						break;
					case 0x1103:// PersonsTelephoneNumbers
						Type[] PersonsTelephoneNumbersTypes = {typeof(LO)};
						SetDataElement(ref m_PersonsTelephoneNumbers, element, PersonsTelephoneNumbersTypes);
						break;
				}
			}
		}
		void ReadGroup0008(Group group) {
			foreach (DataElementBase element in group) {
				switch (element.Tag.Element) {
					case 0x0080:// InstitutionName
						Type[] InstitutionNameTypes = {typeof(LO)};
						SetDataElement(ref m_InstitutionName, element, InstitutionNameTypes);
						break;
					case 0x0081:// InstitutionAddress
						Type[] InstitutionAddressTypes = {typeof(ST)};
						SetDataElement(ref m_InstitutionAddress, element, InstitutionAddressTypes);
						break;
					case 0x0082:// InstitutionCodeSequence
						// A non-SQ element under this tag is ignored, not reported.
						if (element is SQ) {
							m_InstitutionCodeSequence.Read((SQ)element);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Groups other than 0x0008 and 0x0040 are ignored. Which group arrives first does not
		/// matter, because each reader touches separate fields.
		/// </summary>
		public void Read (Sequence inputMsg)
		{
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber) {
					case 0x0008: ReadGroup0008(group); break;
					case 0x0040: ReadGroup0040(group); break;
				}
			}
		}
		/// <summary>
		/// Scalar attributes are checked for value count only. Nested sequences are validated item
		/// by item, recursively.
		/// </summary>
		public void Validate()
		{
			// Validate each attribute
			m_PersonIdentificationCodeSequence.Validate();
			m_PersonsAddress.ValidateCount();
			m_PersonsTelephoneNumbers.ValidateCount();
			m_InstitutionName.ValidateCount();
			m_InstitutionAddress.ValidateCount();
			m_InstitutionCodeSequence.Validate();
		}

		#endregion
	}
}
