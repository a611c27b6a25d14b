/*
 * Models one item of the ScheduledPerformingPhysicianIdentificationSequence: four single-text
 * fields of types ST and LO plus two nested code-sequence collections, all created by the
 * constructor. Read walks the incoming item's groups and routes elements of groups 0x0040 and
 * 0x0008 to the matching field. Write adds one new item to an SQ and fills it through DoWrite,
 * which decides per field from its Mandatory value and count whether to emit it. The Set_,
 * GetFirst_ and GetAppend_ accessors work on the first value or first nested item, and CopyTo and
 * Validate cover the six fields in the same order.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Config.Lib;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledPerformingPhysicianIdentificationSequence
{
    /// <summary>
    /// SetDataElement, used by the group readers, is not declared here and comes from ItemBase.
    /// </summary>
    public class Item : ItemBase //  Item sequence in ScheduledPerformingPhysicianIdentificationSequence
    {
        /// <summary>
        /// Every field is assigned in Create, so the accessors below use them without null checks
        /// once an Item is constructed.
        /// </summary>
        PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
        ST m_PersonsAddress;
        LO m_PersonsTelephoneNumbers;
        LO m_InstitutionName;
        ST m_InstitutionAddress;
        InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
        #region Access functions
        public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
        {
            get { return m_PersonIdentificationCodeSequence; }
        }
        /// <summary>
        /// Creates the first nested item only when the sequence is empty and always returns item 0,
        /// so repeated calls hand back the same item and never add a second one.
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
        /// Unlike the overload that takes a default, this one throws ApplicationException on an
        /// empty sequence rather than returning a fallback.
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
        /// Clears the element, sets its count to one and stores the value at index 0, so
        /// GetFirst_PersonsAddress then returns this value.
        /// </summary>
        public void Set_PersonsAddress(string value)
        {
            m_PersonsAddress.Empty();
            m_PersonsAddress.Count = 1;
            m_PersonsAddress[0] = value;
        }

        /// <summary>
        /// An element with Count 0 yields the caller's default; the overload without arguments
        /// below throws ApplicationException in that case instead.
        /// </summary>
        public string GetFirst_PersonsAddress(string defaultValue)
        {
            if (m_PersonsAddress.Count == 0)
            {
                return defaultValue;
            }
            return m_PersonsAddress[0];
        }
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
        /// Same single-value replace pattern as Set_PersonsAddress, on the LO element created with
        /// 0x00401103.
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
        /// Same single-value replace pattern, on the LO element created with 0x00080080 that
        /// ReadGroup0008 fills from element 0x0080.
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
        /// Same single-value replace pattern, on the ST element created with 0x00080081.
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
        /// Like GetAppend_PersonIdentificationCodeSequence: adds an item only if there is none and
        /// returns the first.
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
        #endregion

        #region Read/Write
        /// <summary>
        /// The constructor creates all the elements we can possibly have, even if we do not use them
        /// </summary>
        public Item()
        {
            // Building every field up front is what lets Read, DoWrite, CopyTo and Validate touch
            // all six without checks; the fields start empty.
            Create();
        }

        private void Create()
        {
            m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
            // 0x00401102 is group 0x0040 with element 0x1102, the pair ReadGroup0040 routes to
            // this field; the 0x00080080 and 0x00080081 tags below match elements 0x0080 and
            // 0x0081 in ReadGroup0008.
            m_PersonsAddress = new ST(0x00401102);
            // The text fields are marked Optional, so DoWrite emits them only when they hold a
            // value; the nested collections keep whatever Mandatory their own constructors give
            // them.
            m_PersonsAddress.Mandatory = DataElement.Mandatories.Optional;
            m_PersonsTelephoneNumbers = new LO(0x00401103);
            m_PersonsTelephoneNumbers.Mandatory = DataElement.Mandatories.Optional;
            m_InstitutionName = new LO(0x00080080);
            m_InstitutionName.Mandatory = DataElement.Mandatories.Optional;
            m_InstitutionAddress = new ST(0x00080081);
            m_InstitutionAddress.Mandatory = DataElement.Mandatories.Optional;
            m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
        }
        
		/// <summary>
		/// Each call adds exactly one item to the SQ, even when DoWrite then skips every field.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
            Sequence seq = outputSq.AddItem();
            DoWrite(seq);
		}

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces every field of the target with a copy, the nested collections item by item
        /// through their Copy, so the target's earlier contents are discarded and the two Items
        /// share no field objects.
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
        /// Returns object, so callers cast; Collection.CopyTo adds the result straight into its
        /// ArrayList.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Every field follows one rule: DontSend is never written, ReqEmpty is written even with
        /// no values, and anything else is written only when Count &gt; 0. So an Optional
        /// InstitutionName with no value is left out, while the same field set to ReqEmpty is added
        /// with no values.
        /// </summary>
        public void DoWrite(DataElement.Sequence outputMsg)
        {
            if (m_PersonIdentificationCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_PersonIdentificationCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_PersonIdentificationCodeSequence.Count > 0))
                {
                    // Goes through Collection.Write(Sequence), which wraps the nested items in a
                    // new SQ and adds it to this item's Sequence.
                    m_PersonIdentificationCodeSequence.Write(outputMsg);
                }
            }

            if (m_PersonsAddress.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_PersonsAddress.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_PersonsAddress.Count > 0))
                {
                    // Fields are added with DupFlag.Replace, the same flag the nested collections
                    // pass for their SQ.
                    outputMsg.Add(m_PersonsAddress, DataElement.Sequence.DupFlag.Replace);
                }
            }

            if (m_PersonsTelephoneNumbers.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_PersonsTelephoneNumbers.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_PersonsTelephoneNumbers.Count > 0))
                {
                    outputMsg.Add(m_PersonsTelephoneNumbers, DataElement.Sequence.DupFlag.Replace);
                }
            }

            if (m_InstitutionName.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_InstitutionName.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_InstitutionName.Count > 0))
                {
                    outputMsg.Add(m_InstitutionName, DataElement.Sequence.DupFlag.Replace);
                }
            }

            if (m_InstitutionAddress.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_InstitutionAddress.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_InstitutionAddress.Count > 0))
                {
                    outputMsg.Add(m_InstitutionAddress, DataElement.Sequence.DupFlag.Replace);
                }
            }

            if (m_InstitutionCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_InstitutionCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_InstitutionCodeSequence.Count > 0))
                {
                    m_InstitutionCodeSequence.Write(outputMsg);
                }
            }
        }

        /// <summary>
        /// Only elements 0x1101, 0x1102 and 0x1103 are taken; any other element in group 0x0040 is
        /// ignored. The one-type arrays list the types SetDataElement may accept, and passing the
        /// field by ref lets it replace the field object.
        /// </summary>
        private void ReadGroup0040(DataElement.Group group)
        {
            Type[] typesST;
            Type[] typesLO;
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x1101:
                        // An element 0x1101 that is not an SQ is skipped without error.
                        if (dataElement is DataElement.SQ)
                        {
                            // Collection.Read appends, but on an Item made by Collection.Read the
                            // nested sequence is still empty here.
                            m_PersonIdentificationCodeSequence.Read(dataElement as SQ);
                        }
                        break;
                    case 0x1102:
                        typesST = new Type[] { typeof(ST) };
                        SetDataElement(ref m_PersonsAddress, dataElement, typesST);
                        break;
                    case 0x1103:
                        typesLO = new Type[] { typeof(LO) };
                        SetDataElement(ref m_PersonsTelephoneNumbers, dataElement, typesLO);
                        break;
                }
            }
        }

        private void ReadGroup0008(DataElement.Group group)
        {
            Type[] typesLO;
            Type[] typesST;
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0080:
                        typesLO = new Type[] { typeof(LO) };
                        SetDataElement(ref m_InstitutionName, dataElement, typesLO);
                        break;
                    case 0x0081:
                        typesST = new Type[] { typeof(ST) };
                        SetDataElement(ref m_InstitutionAddress, dataElement, typesST);
                        break;
                    // Element 0x0082 is read only when it is an SQ; any other type under that
                    // element is ignored.
                    case 0x0082:
                        if (dataElement is DataElement.SQ)
                        {
                            m_InstitutionCodeSequence.Read(dataElement as SQ);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Groups other than 0x0040 and 0x0008 are ignored, and Read does not reset fields first,
        /// so any field absent from the input keeps its current state.
        /// </summary>
        public void Read(DataElement.Sequence inputMsg)
        {
            foreach (Group group in inputMsg) // Input message is a sequence of groups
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
            } // endforeach
        }

        /// <summary>
        /// Checks run in field order: nested sequences validate each of their items, while the text
        /// fields only have their value counts checked.
        /// </summary>
        public void Validate()
        {
            {
                m_PersonIdentificationCodeSequence.Validate();

                m_PersonsAddress.ValidateCount();

                m_PersonsTelephoneNumbers.ValidateCount();

                m_InstitutionName.ValidateCount();

                m_InstitutionAddress.ValidateCount();

                m_InstitutionCodeSequence.Validate();
            }
        }
        #endregion
    }
}
