/*
 * Holds one entry of the physicians-of-record identification sequence, made of four text elements
 * and two nested code-sequence collections, and converts it to and from a DataElement.Sequence.
 * Create runs from the constructor and builds every field empty, so the getters, setters and Read
 * can assume no field is null. Read walks the input's groups and sends groups 0x0008 and 0x0040 to
 * ReadGroup0008 and ReadGroup0040, which pick fields by element number. DoWrite goes the other
 * way, adding each field whose Mandatory setting and content call for it. Collection reads, writes
 * and copies whole lists of these items through Read, Write and Copy.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence
{
    public class Item : ItemBase
    {
        //	(0040,1101) Collection SQ 1# PersonIdentificationCodeSequence
        private LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
        //	(0040,1102) PersonsAddress ST 0-1
        private LorbeRio.Common.Lib.DataElement.ST m_PersonsAddress;
        //	(0040,1103) PersonsTelephoneNumbers LO 0-1
        private LorbeRio.Common.Lib.DataElement.LO m_PersonsTelephoneNumbers;
        //	(0008,0080) InstitutionName LO 0-1
        private LorbeRio.Common.Lib.DataElement.LO m_InstitutionName;
        //	(0008,0081) InstitutionAddress ST 0-1
        private LorbeRio.Common.Lib.DataElement.ST m_InstitutionAddress;
        //	(0008,0082) Collection SQ 0-1 InstitutionCodeSequence
        private LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence.Collection m_InstitutionCodeSequence;

        /// <summary>
        /// Returns the live collection, so appending to it changes what DoWrite later writes.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
        {
            get { return (m_PersonIdentificationCodeSequence); }
        }

        /// <summary>
        /// Returns the first nested item, appending an empty one first when the list is empty.
        /// Repeat calls return that same item and never add a second.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
        {
            if (m_PersonIdentificationCodeSequence.Count == 0)
            {
                m_PersonIdentificationCodeSequence.Append();
            }
            return (m_PersonIdentificationCodeSequence[0]);
        }

        /// <summary>
        /// Throws ApplicationException on an empty list; the overload below returns its
        /// defaultValue argument instead.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
        {
            if (m_PersonIdentificationCodeSequence.Count == 0)
            {
                throw (new ApplicationException("PersonIdentificationCodeSequence is empty"));
            }
            return (m_PersonIdentificationCodeSequence[0]);
        }

        public LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence.Item defaultValue)
        {
            if (m_PersonIdentificationCodeSequence.Count == 0)
            {
                return (defaultValue);
            }
            return (m_PersonIdentificationCodeSequence[0]);
        }

        /// <summary>
        /// Exposes the element object itself, so callers can change its values or its Mandatory
        /// setting directly, and DoWrite honors those changes.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.ST PersonsAddress
        {
            get { return (m_PersonsAddress); }
        }

        /// <summary>
        /// Clears any existing values and leaves exactly one. For example, an element holding two
        /// values holds only value afterwards. Every Set_ method in this class uses these same
        /// three steps.
        /// </summary>
        public void Set_PersonsAddress(string value)
        {
            m_PersonsAddress.Empty();
            m_PersonsAddress.Count = 1;
            m_PersonsAddress[0] = value;
        }

        /// <summary>
        /// Looks only at the first value and returns defaultValue when there is none; the
        /// parameterless overload throws ApplicationException in that case.
        /// </summary>
        public string GetFirst_PersonsAddress(string defaultValue)
        {
            if (m_PersonsAddress.Count == 0)
            {
                return (defaultValue);
            }
            return (m_PersonsAddress[0]);
        }

        public string GetFirst_PersonsAddress()
        {
            if (m_PersonsAddress.Count == 0)
            {
                throw (new ApplicationException("PersonsAddress is empty"));
            }
            return (m_PersonsAddress[0]);
        }

        public LorbeRio.Common.Lib.DataElement.LO PersonsTelephoneNumbers
        {
            get { return (m_PersonsTelephoneNumbers); }
        }

        public void Set_PersonsTelephoneNumbers(string value)
        {
            m_PersonsTelephoneNumbers.Empty();
            m_PersonsTelephoneNumbers.Count = 1;
            m_PersonsTelephoneNumbers[0] = value;
        }

        public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
        {
            if (m_PersonsTelephoneNumbers.Count == 0)
            {
                return (defaultValue);
            }
            return (m_PersonsTelephoneNumbers[0]);
        }

        public string GetFirst_PersonsTelephoneNumbers()
        {
            if (m_PersonsTelephoneNumbers.Count == 0)
            {
                throw (new ApplicationException("PersonsTelephoneNumbers is empty"));
            }
            return (m_PersonsTelephoneNumbers[0]);
        }

        public LorbeRio.Common.Lib.DataElement.LO InstitutionName
        {
            get { return (m_InstitutionName); }
        }

        public void Set_InstitutionName(string value)
        {
            m_InstitutionName.Empty();
            m_InstitutionName.Count = 1;
            m_InstitutionName[0] = value;
        }

        public string GetFirst_InstitutionName(string defaultValue)
        {
            if (m_InstitutionName.Count == 0)
            {
                return (defaultValue);
            }
            return (m_InstitutionName[0]);
        }

        public string GetFirst_InstitutionName()
        {
            if (m_InstitutionName.Count == 0)
            {
                throw (new ApplicationException("InstitutionName is empty"));
            }
            return (m_InstitutionName[0]);
        }

        public LorbeRio.Common.Lib.DataElement.ST InstitutionAddress
        {
            get { return (m_InstitutionAddress); }
        }

        public void Set_InstitutionAddress(string value)
        {
            m_InstitutionAddress.Empty();
            m_InstitutionAddress.Count = 1;
            m_InstitutionAddress[0] = value;
        }

        public string GetFirst_InstitutionAddress(string defaultValue)
        {
            if (m_InstitutionAddress.Count == 0)
            {
                return (defaultValue);
            }
            return (m_InstitutionAddress[0]);
        }

        public string GetFirst_InstitutionAddress()
        {
            if (m_InstitutionAddress.Count == 0)
            {
                throw (new ApplicationException("InstitutionAddress is empty"));
            }
            return (m_InstitutionAddress[0]);
        }

        public LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence.Collection InstitutionCodeSequence
        {
            get { return (m_InstitutionCodeSequence); }
        }

        /// <summary>
        /// Same get-or-create rule as GetAppend_PersonIdentificationCodeSequence, applied to the
        /// institution code list.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
        {
            if (m_InstitutionCodeSequence.Count == 0)
            {
                m_InstitutionCodeSequence.Append();
            }
            return (m_InstitutionCodeSequence[0]);
        }

        public LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
        {
            if (m_InstitutionCodeSequence.Count == 0)
            {
                throw (new ApplicationException("InstitutionCodeSequence is empty"));
            }
            return (m_InstitutionCodeSequence[0]);
        }

        public LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence.Item defaultValue)
        {
            if (m_InstitutionCodeSequence.Count == 0)
            {
                return (defaultValue);
            }
            return (m_InstitutionCodeSequence[0]);
        }

        public Item()
        {
            Create();
        }

        /// <summary>
        /// The four text elements are marked Optional and the two collections keep their default
        /// setting. DoWrite treats both alike and sends a field only when it holds values.
        /// </summary>
        private void Create()
        {
            m_PersonIdentificationCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence.Collection();
            m_PersonsAddress = new DataElement.ST(DicomTag.PersonAddress);
            m_PersonsAddress.Mandatory = Mandatories.Optional;
            m_PersonsTelephoneNumbers = new DataElement.LO(DicomTag.PersonTelephoneNumbers);
            m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
            m_InstitutionName = new DataElement.LO(DicomTag.InstitutionName);
            m_InstitutionName.Mandatory = Mandatories.Optional;
            m_InstitutionAddress = new DataElement.ST(DicomTag.InstitutionAddress);
            m_InstitutionAddress.Mandatory = Mandatories.Optional;
            m_InstitutionCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence.Collection();
        }

		/// <summary>
		/// AddItem creates a new entry in outputSq and DoWrite fills it, so each call adds exactly
		/// one entry to the SQ.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return ("Unimplemented");
		}

		/// <summary>
		/// Replaces every field of to with a copy of this item's field, so whatever to held before
		/// is dropped. The casts rely on each element's Copy returning the same element class.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_PersonIdentificationCodeSequence = this.m_PersonIdentificationCodeSequence.Copy();
			to.m_PersonsAddress = (DataElement.ST)(this.m_PersonsAddress.Copy());
			to.m_PersonsTelephoneNumbers = (DataElement.LO)(this.m_PersonsTelephoneNumbers.Copy());
			to.m_InstitutionName = (DataElement.LO)(this.m_InstitutionName.Copy());
			to.m_InstitutionAddress = (DataElement.ST)(this.m_InstitutionAddress.Copy());
			to.m_InstitutionCodeSequence = this.m_InstitutionCodeSequence.Copy();
			return (to);
		}

		/// <summary>
		/// Returns object, so callers must cast the result back to Item.
		/// </summary>
		public object Copy()
		{
			return (CopyTo(new Item()));
		}

		/// <summary>
		/// Applies the same rule to each field in a fixed order. DontSend suppresses the field.
		/// ReqEmpty writes it even with no values. Any other setting writes it only when Count is
		/// above zero. For example, an Optional InstitutionName that was never set is skipped, but
		/// the same field set to ReqEmpty is added empty. Text elements are added with the Replace
		/// flag, while nested collections are handed outputMsg to add themselves.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if ((m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_PersonIdentificationCodeSequence.Count > 0))
				{
					m_PersonIdentificationCodeSequence.Write(outputMsg);
				}
			}
			if (m_PersonsAddress.Mandatory != Mandatories.DontSend)
			{
				if ((m_PersonsAddress.Mandatory == Mandatories.ReqEmpty) || (m_PersonsAddress.Count > 0))
				{
					outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace);
				}
			}
			if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
			{
				if ((m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty) || (m_PersonsTelephoneNumbers.Count > 0))
				{
					outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
				}
			}
			if (m_InstitutionName.Mandatory != Mandatories.DontSend)
			{
				if ((m_InstitutionName.Mandatory == Mandatories.ReqEmpty) || (m_InstitutionName.Count > 0))
				{
					outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
				}
			}
			if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
			{
				if ((m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty) || (m_InstitutionAddress.Count > 0))
				{
					outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
				}
			}
			if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if ((m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_InstitutionCodeSequence.Count > 0))
				{
					m_InstitutionCodeSequence.Write(outputMsg);
				}
			}
		}

        /// <summary>
        /// Dispatches on the element number within group 0x0040. The cases 4353, 4354 and 4355 are
        /// 0x1101, 0x1102 and 0x1103, and any other element is ignored.
        /// </summary>
        private void ReadGroup0040(DataElement.Group group)
        {
            foreach (DataElement.DataElementBase dataElement in group)
            {
                ushort element = dataElement.Tag.Element;
                switch (element)
                {
                    case 4353:  //	(0040,1101) Collection SQ  PersonIdentificationCodeSequence
                        // An element with this tag that is not an SQ is skipped without error. A
                        // valid one is appended to the existing nested list rather than replacing
                        // it.
                        if (dataElement is DataElement.SQ)
                        {
                            m_PersonIdentificationCodeSequence.Read((DataElement.SQ)dataElement);
                        }
                        break;
                    case 4354:  //	(0040,1102) ST  PersonsAddress
                        // The one-entry type array names the element class accepted for this
                        // field. The field is passed by ref so SetDataElement can replace the
                        // field's instance itself.
                        System.Type[] typeArray5 = { typeof(DataElement.ST) };
                        SetDataElement(ref m_PersonsAddress, dataElement, typeArray5);
                        break;
                    case 4355:  //	(0040,1103) LO  PersonsTelephoneNumbers
                        System.Type[] typeArray6 = { typeof(DataElement.LO) };
                        SetDataElement(ref m_PersonsTelephoneNumbers, dataElement, typeArray6);
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same scheme for group 0x0008, where the cases 128, 129 and 130 are element
        /// numbers 0x0080, 0x0081 and 0x0082.
        /// </summary>
        private void ReadGroup0008(DataElement.Group group)
        {
            foreach (DataElement.DataElementBase dataElement in group)
            {
                ushort element = dataElement.Tag.Element;
                switch (element)
                {
                    case 128:   //	(0008,0080) LO  InstitutionName
                        System.Type[] typeArray1 = { typeof(DataElement.LO) };
                        SetDataElement(ref m_InstitutionName, dataElement, typeArray1);
                        break;
                    case 129:   //	(0008,0081) ST  InstitutionAddress
                        System.Type[] typeArray2 = { typeof(DataElement.ST) };
                        SetDataElement(ref m_InstitutionAddress, dataElement, typeArray2);
                        break;
                    case 130:   //	(0008,0082) Collection SQ  InstitutionCodeSequence
                        if (dataElement is DataElement.SQ)
                        {
                            m_InstitutionCodeSequence.Read((DataElement.SQ)dataElement);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Group numbers 8 and 64 are 0x0008 and 0x0040, the only groups holding this item's
        /// fields; every other group is skipped. Nested entries read here are appended to any
        /// already present.
        /// </summary>
        public void Read(DataElement.Sequence inputMsg)
        {
            foreach (DataElement.Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 8:
                        ReadGroup0008(group);
                        break;
                    case 64:
                        ReadGroup0040(group);
                        break;
                }
            }
        }

        /// <summary>
        /// Each nested collection validates its items one by one, while the four text elements only
        /// have their value counts checked.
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
