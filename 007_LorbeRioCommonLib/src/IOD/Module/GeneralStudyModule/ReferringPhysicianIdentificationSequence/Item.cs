/*
 * Holds one item of the referring physician identification sequence: two nested code-sequence
 * collections and four text elements (two ST, two LO). The constructor builds every member through
 * Create, so all fields are non-null from the start and the four text elements are marked
 * Optional. Read sends each group of an incoming nested Sequence to a per-group reader, which
 * picks members by element number. Write adds a new nested Sequence to an SQ, and DoWrite fills it
 * under each member's Mandatory setting. CopyTo replaces every member of the target with a copy.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence;
using LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence
{
    public class Item : ItemBase
    {
        PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence = null;
		ST m_PersonsAddress = null;
		LO m_PersonsTelephoneNumbers = null;
		LO m_InstitutionName = null;
		ST m_InstitutionAddress = null;
		InstitutionCodeSequence.Collection m_InstitutionCodeSequence = null;


        public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
        {
            get { return m_PersonIdentificationCodeSequence; }
        }

        /// <summary>
        /// Returns the first code item, creating it only when the collection is empty; repeated
        /// calls never add a second item.
        /// </summary>
        public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
        {
            if (m_PersonIdentificationCodeSequence.Count == 0)
            {
                m_PersonIdentificationCodeSequence.Append();
            }

            return m_PersonIdentificationCodeSequence[0];
        }

        /// <summary>
        /// Unlike the overload taking a default, an empty collection here throws
        /// ApplicationException.
        /// </summary>
        public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
        {
            if (m_PersonIdentificationCodeSequence.Count == 0)
            {
                throw new ApplicationException("PersonIdentificationCodeSequence is empty");
            }

            return m_PersonIdentificationCodeSequence[0];
        }

        public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
        {
            if (m_PersonIdentificationCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_PersonIdentificationCodeSequence[0];
        }

        public ST PersonsAddress
        {
            get { return m_PersonsAddress; }
        }


        /// <summary>
        /// Clears any existing values and stores exactly one, so an element that held two addresses
        /// ends up with just value at index 0.
        /// </summary>
        public void Set_PersonsAddress(string value)
        { 
            m_PersonsAddress.Empty();
            m_PersonsAddress.Count = 1;
            m_PersonsAddress[0] = value;
        }

        /// <summary>
        /// Only the first value is returned; any further values are ignored.
        /// </summary>
        public string GetFirst_PersonsAddress(string defaultValue)
        {
            if (m_PersonsAddress.Count == 0)
            {
                return defaultValue;
            }

            return m_PersonsAddress[0];
        }

        /// <summary>
        /// Throws ApplicationException when no value is present, so callers that accept absence
        /// should use the overload with a default.
        /// </summary>
        public string GetFirst_PersonsAddress()
        {
            if (m_PersonsAddress.Count == 0)
            {
                throw new ApplicationException("PersonsAddress is empty");
            }

            return m_PersonsAddress[0];
        }

        public LO PersonsTelephoneNumbers
        {
            get { return m_PersonsTelephoneNumbers; }
        }


        /// <summary>
        /// Same one-value replacement as Set_PersonsAddress: Empty, then Count = 1, then slot 0.
        /// </summary>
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
                return defaultValue;
            }

            return m_PersonsTelephoneNumbers[0];
        }

        public string GetFirst_PersonsTelephoneNumbers()
        {
            if (m_PersonsTelephoneNumbers.Count == 0)
            {
                throw new ApplicationException("PersonsTelephoneNumbers is empty");
            }

            return m_PersonsTelephoneNumbers[0];
        }

        public LO InstitutionName
        {
            get { return m_InstitutionName; }
        }


        /// <summary>
        /// Replaces any existing institution names with the single given value.
        /// </summary>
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
                return defaultValue;
            }

            return m_InstitutionName[0];
        }

        public string GetFirst_InstitutionName()
        {
            if (m_InstitutionName.Count == 0)
            {
                throw new ApplicationException("InstitutionName is empty");
            }

            return m_InstitutionName[0];
        }

        public ST InstitutionAddress
        {
            get { return m_InstitutionAddress; }
        }


        /// <summary>
        /// Leaves the element holding exactly one value, whatever it held before.
        /// </summary>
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
                return defaultValue;
            }

            return m_InstitutionAddress[0];
        }

        public string GetFirst_InstitutionAddress()
        {
            if (m_InstitutionAddress.Count == 0)
            {
                throw new ApplicationException("InstitutionAddress is empty");
            }

            return m_InstitutionAddress[0];
        }

        public InstitutionCodeSequence.Collection InstitutionCodeSequence
        {
            get { return m_InstitutionCodeSequence; }
        }

        /// <summary>
        /// Creates the first institution code item on demand and returns it, so it can be filled in
        /// directly.
        /// </summary>
        public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
        {
            if (m_InstitutionCodeSequence.Count == 0)
            {
                m_InstitutionCodeSequence.Append();
            }

            return m_InstitutionCodeSequence[0];
        }

        public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
        {
            if (m_InstitutionCodeSequence.Count == 0)
            {
                throw new ApplicationException("InstitutionCodeSequence is empty");
            }

            return m_InstitutionCodeSequence[0];
        }

        public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
        {
            if (m_InstitutionCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_InstitutionCodeSequence[0];
        }

        /// <summary>
        /// Create runs here so that every accessor, Set_ method and DoWrite can dereference members
        /// without null checks.
        /// </summary>
        public Item() : base()
        {
            Create();
        }

        /// <summary>
        /// Text elements are tagged with their DICOM tags and marked Optional; DoWrite then omits
        /// them while they hold no values.
        /// </summary>
        private void Create()
        { 
            m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
            m_PersonsAddress = new ST(DicomTag.PersonAddress);
            m_PersonsAddress.Mandatory = Mandatories.Optional;
            m_PersonsTelephoneNumbers = new LO(DicomTag.PersonTelephoneNumbers);
            m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
            m_InstitutionName = new LO(DicomTag.InstitutionName);
            m_InstitutionName.Mandatory = Mandatories.Optional;
            m_InstitutionAddress = new ST(DicomTag.InstitutionAddress);
            m_InstitutionAddress.Mandatory = Mandatories.Optional;
            m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
		}

        
        /// <summary>
        /// Each call appends a new nested Sequence to outputSq, so writing the same item twice
        /// yields two entries.
        /// </summary>
        public void Write(SQ outputSq)
        { 
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        { 
            string	Buf;

            Buf = "Unimplemented";

            return Buf;
        }

        /// <summary>
        /// The target's members are replaced, not merged, and the copies are cast back to their
        /// element types because Copy returns a base type. Returns the target so Copy can hand it
        /// back.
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

        public object Copy()
        { 
            Item to = new Item();
            return CopyTo(to);
        }

        /// <summary>
        /// Applies one rule to each of the six members in turn. DontSend skips the member; ReqEmpty
        /// writes it even with no values; anything else writes it only when Count &gt; 0. For
        /// example, InstitutionName left Optional and unset is omitted, but it is added after
        /// Set_InstitutionName is called. Text elements are added with the Replace duplicate flag,
        /// and the collections add their own SQ through Collection.Write.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        { 
            if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
            { 
                if (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty ||
                    m_PersonIdentificationCodeSequence.Count > 0)
                {
                    m_PersonIdentificationCodeSequence.Write(outputMsg);
                }
            }
            if (m_PersonsAddress.Mandatory != Mandatories.DontSend)
            { 
                if (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty ||
                    m_PersonsAddress.Count > 0)
                {
                    outputMsg.Add(m_PersonsAddress,
                                  Sequence.DupFlag.Replace);
                }
            }
            if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
            { 
                if (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty ||
                    m_PersonsTelephoneNumbers.Count > 0)
                {
                    outputMsg.Add(m_PersonsTelephoneNumbers,
                                  Sequence.DupFlag.Replace);
                }
            }
            if (m_InstitutionName.Mandatory != Mandatories.DontSend)
            { 
                if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty ||
                    m_InstitutionName.Count > 0)
                {
                    outputMsg.Add(m_InstitutionName,
                                  Sequence.DupFlag.Replace);
                }
            }
            if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
            { 
                if (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty ||
                    m_InstitutionAddress.Count > 0)
                {
                    outputMsg.Add(m_InstitutionAddress,
                                  Sequence.DupFlag.Replace);
                }
            }
            if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
            { 
                if (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty ||
                    m_InstitutionCodeSequence.Count > 0)
                {
                    m_InstitutionCodeSequence.Write(outputMsg);
                }
            }
        }

        /// <summary>
        /// Element 0x1101 is read only when it arrives as an SQ, and any other representation is
        /// skipped. Elements 0x1102 and 0x1103 go through SetDataElement with the field passed by
        /// reference and the list of accepted element types. Element numbers not listed are
        /// ignored.
        /// </summary>
        private void ReadGroup0040(Group group)
        { 
            foreach (DataElementBase dde in @group)
            { 
                switch (dde.Tag.Element)
                {
                    case 0x1101:
                        if (dde is SQ)
                        {
                            m_PersonIdentificationCodeSequence.Read((SQ)dde);
                        }
                        break;
                    case 0x1102:
                        System.Type[] stTypes = { typeof(ST) };
                        SetDataElement(ref m_PersonsAddress, dde, stTypes);
                        break;
                    case 0x1103:
                        System.Type[] loTypes = { typeof(LO) };
                        SetDataElement(ref m_PersonsTelephoneNumbers, dde, loTypes);
                        break;
                }
            }
        }

        /// <summary>
        /// Group 0x0008 carries the institution members: 0x0080 name (LO), 0x0081 address (ST) and
        /// 0x0082 code sequence, which is read only when it is an SQ.
        /// </summary>
        private void ReadGroup0008(Group group)
        { 
            foreach (DataElementBase dde in @group)
            { 
                switch (dde.Tag.Element)
                {
                    case 0x0080:
                        System.Type[] loTypes = { typeof(LO) };
                        SetDataElement(ref m_InstitutionName, dde, loTypes);
                        break;
                    case 0x0081:
                        System.Type[] stTypes = { typeof(ST) };
                        SetDataElement(ref m_InstitutionAddress, dde, stTypes);
                        break;
                    case 0x0082:
                        if (dde is SQ)
                        {
                            m_InstitutionCodeSequence.Read((SQ)dde);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Only groups 0x0040 and 0x0008 are read; elements in any other group are silently
        /// ignored.
        /// </summary>
        public void Read(Sequence inputMsg)
        { 
            foreach (Group group in inputMsg)
            {
                switch(group.GroupNumber)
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
        /// Nested collections validate each of their items, while the four text elements are
        /// checked only through ValidateCount.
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
