/*
 * Holds one item of a coded-entry sequence as ten single-valued data elements, each a typed
 * wrapper (SH, LO, CS, DT, UI) that the constructor builds and marks optional. Callers fill an
 * item through the Set_ methods, or through Read, which walks the groups of an incoming Sequence
 * and passes group 0x0008 to ReadGroup0008 to match elements by element number. Write appends a
 * new item to a parent SQ, and DoWrite emits each element that its Mandatory flag and value count
 * allow. GetFirst_ methods read the first value and fall back to a default or throw when it is
 * empty. Copy and CopyTo duplicate the element objects field by field, and Validate asks each
 * element to check its own value count.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence
{
	// Item of Sq "PersonIdentificationCodeSequence" of "PhysiciansOfRecordIdentificationSequence"
	public class Item : ItemBase
	{
        /// <summary>
        /// Create assigns every one of these fields, so none is null after construction. CopyTo
        /// swaps in new instances on the target instead of filling the existing ones. A reference
        /// taken earlier from the target's property getter therefore no longer belongs to that
        /// target after a copy.
        /// </summary>
        SH m_CodeValue;                         // SH 1
        SH m_CodingSchemeDesignator;            // SH 1
        SH m_CodingSchemeVersion;               // SH 1
        LO m_CodeMeaning;                       // LO 1
        CS m_ContextIdentifier;                 // CS 1
        CS m_MappingResource;                   // CS 1
        DT m_ContextGroupVersion;               // DT 1
        CS m_ContextGroupExtensionFlag;         // CS 1
        DT m_ContextGroupLocalVersion;          // DT 1
        UI m_ContextGroupExtensionCreatorUID;   // UI 1

        /// <summary>
        /// The property hands out the live element object, not a copy. Values changed through it
        /// are the ones DoWrite later emits and Validate checks.
        /// </summary>
        public SH  CodeValue  { get { return m_CodeValue; } }
        /// <summary>
        /// Every Set_ method follows this pattern: clear the element, set Count to 1, then assign
        /// index 0. Earlier values are discarded, and exactly one value remains afterwards.
        /// </summary>
        public void Set_CodeValue(String value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0]    = value;
        }
        /// <summary>
        /// Every defaulted getter returns defaultValue only when Count is 0. Otherwise it returns
        /// index 0 and ignores any further values the element may hold after a Read.
        /// </summary>
        public String GetFirst_CodeValue(String defaultValue)
        {
            if (m_CodeValue.Count == 0) { return defaultValue; }
            return m_CodeValue[0];
        }
        /// <summary>
        /// The non-defaulted getters throw an ApplicationException naming the field on an empty
        /// element. They suit callers that treat a missing value as an error rather than as a
        /// default.
        /// </summary>
        public String GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0) { throw new ApplicationException("CodeValue is empty"); }
            return m_CodeValue[0];
        }
        public SH  CodingSchemeDesignator  { get { return m_CodingSchemeDesignator; } }
        public void Set_CodingSchemeDesignator(String value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0]    = value;
        }
        public String GetFirst_CodingSchemeDesignator(String defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0) { return defaultValue; }
            return m_CodingSchemeDesignator[0];
        }
        public String GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0) { throw new ApplicationException("CodingSchemeDesignator is empty"); }
            return m_CodingSchemeDesignator[0];
        }
        public SH  CodingSchemeVersion  { get { return m_CodingSchemeVersion; } }
        public void Set_CodingSchemeVersion(String value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0]    = value;
        }
        public String GetFirst_CodingSchemeVersion(String defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0) { return defaultValue; }
            return m_CodingSchemeVersion[0];
        }
        public String GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0) { throw new ApplicationException("CodingSchemeVersion is empty"); }
            return m_CodingSchemeVersion[0];
        }
        public LO  CodeMeaning  { get { return m_CodeMeaning; } }
        public void Set_CodeMeaning(String value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0]    = value;
        }
        public String GetFirst_CodeMeaning(String defaultValue)
        {
            if (m_CodeMeaning.Count == 0) { return defaultValue; }
            return m_CodeMeaning[0];
        }
        public String GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0) { throw new ApplicationException("CodeMeaning is empty"); }
            return m_CodeMeaning[0];
        }
        public CS  ContextIdentifier  { get { return m_ContextIdentifier; } }
        public void Set_ContextIdentifier(String value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0]    = value;
        }
        public String GetFirst_ContextIdentifier(String defaultValue)
        {
            if (m_ContextIdentifier.Count == 0) { return defaultValue; }
            return m_ContextIdentifier[0];
        }
        public String GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0) { throw new ApplicationException("ContextIdentifier is empty"); }
            return m_ContextIdentifier[0];
        }
        public CS  MappingResource  { get { return m_MappingResource; } }
        public void Set_MappingResource(String value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0]    = value;
        }
        public String GetFirst_MappingResource(String defaultValue)
        {
            if (m_MappingResource.Count == 0) { return defaultValue; }
            return m_MappingResource[0];
        }
        public String GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0) { throw new ApplicationException("MappingResource is empty"); }
            return m_MappingResource[0];
        }
        public DT  ContextGroupVersion  { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// The two DT elements take and return DicomDateTime values instead of strings. Apart from
        /// that they follow the same set and get rules as the other fields.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0]    = value;
        }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0) { return defaultValue; }
            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0) { throw new ApplicationException("ContextGroupVersion is empty"); }
            return m_ContextGroupVersion[0];
        }
        public CS  ContextGroupExtensionFlag  { get { return m_ContextGroupExtensionFlag; } }
        public void Set_ContextGroupExtensionFlag(String value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0]    = value;
        }
        public String GetFirst_ContextGroupExtensionFlag(String defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0) { return defaultValue; }
            return m_ContextGroupExtensionFlag[0];
        }
        public String GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0) { throw new ApplicationException("ContextGroupExtensionFlag is empty"); }
            return m_ContextGroupExtensionFlag[0];
        }
        public DT  ContextGroupLocalVersion  { get { return m_ContextGroupLocalVersion; } }
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0]    = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0) { return defaultValue; }
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0) { throw new ApplicationException("ContextGroupLocalVersion is empty"); }
            return m_ContextGroupLocalVersion[0];
        }
        public UI  ContextGroupExtensionCreatorUID  { get { return m_ContextGroupExtensionCreatorUID; } }
        public void Set_ContextGroupExtensionCreatorUID(String value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0]    = value;
        }
        public String GetFirst_ContextGroupExtensionCreatorUID(String defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) { return defaultValue; }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public String GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) { throw new ApplicationException("ContextGroupExtensionCreatorUID is empty"); }
            return m_ContextGroupExtensionCreatorUID[0];
        }


        /// <summary>
        /// All construction goes through Create, so a new Item, including the one Copy makes,
        /// starts with ten empty optional elements.
        /// </summary>
        public Item() { Create(); }

        /// <summary>
        /// Each element is bound to its own DicomTag and marked Optional. Under DoWrite's rules an
        /// Optional element is written only once it holds at least one value, so a freshly built
        /// item writes nothing.
        /// </summary>
        void Create()
        {
            m_CodeValue = new SH(DicomTag.CodeValue);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO(DicomTag.CodeMeaning);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS(DicomTag.MappingResource);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

		/// <summary>
		/// AddItem returns a new Sequence inside outputSq, and DoWrite fills it. Calling Write
		/// twice on the same SQ therefore appends two separate items.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public String Dump(String margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Each element's Copy result is cast back to its concrete type before it replaces the
		/// target's field. Returning `to` lets Copy hand back the filled instance directly.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue = (SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		/// <summary>
		/// This returns Object, so callers must cast the result back to Item. The elements Create
		/// builds for the new Item are immediately replaced by CopyTo.
		/// </summary>
		public Object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Writes each element under the same two-step rule, in declaration order. An element
		/// marked DontSend is always skipped. Otherwise it is added if it is marked ReqEmpty, even
		/// with Count 0, or if it holds at least one value.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
            // Worked cases: Optional with Count 0 is skipped, Optional with Count 1 is added,
            // ReqEmpty with Count 0 is added empty, and DontSend with Count 1 is still skipped.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                {
                    // Every element is passed with Sequence.DupFlag.Replace, so adding one whose
                    // tag is already present in outputMsg is governed by that flag.
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
		}

		/// <summary>
		/// Dispatches on the element number alone, because Read only calls this for group 0x0008.
		/// The cases are not in numeric order, for example 0x010F comes before 0x0105, which a
		/// switch does not depend on. Element numbers not listed fall to default and are ignored.
		/// </summary>
		void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x0100:
						// Each call passes the field by ref together with an array holding the one
						// wrapper type expected for it. For example, element 0x0100 is offered to
						// m_CodeValue with SH as the allowed type.
						SetDataElement(ref m_CodeValue, dataElement, new Type[] { typeof(SH) });
						break;
					case 0x0102:
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, new Type[] { typeof(SH) });
						break;
					case 0x0103:
						SetDataElement(ref m_CodingSchemeVersion, dataElement, new Type[] { typeof(SH) });
						break;
					case 0x0104:
						SetDataElement(ref m_CodeMeaning, dataElement, new Type[] { typeof(LO) });
						break;
					// 0x010F feeds ContextIdentifier and 0x0105 feeds MappingResource. Keep each
					// case paired with its field if the list is edited.
					case 0x010F:
						SetDataElement(ref m_ContextIdentifier, dataElement, new Type[] { typeof(CS) });
						break;
					case 0x0105:
						SetDataElement(ref m_MappingResource, dataElement, new Type[] { typeof(CS) });
						break;
					case 0x0106:
						SetDataElement(ref m_ContextGroupVersion, dataElement, new Type[] { typeof(DT) });
						break;
					case 0x010B:
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new Type[] { typeof(CS) });
						break;
					case 0x0107:
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new Type[] { typeof(DT) });
						break;
					case 0x010D:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new Type[] { typeof(UI) });
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is read; every other group in inputMsg is skipped. Fields are not
		/// cleared first, so an element missing from the input keeps whatever value was set before
		/// Read was called.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
					default:
						break;
				}
			}
		}

        /// <summary>
        /// Calls ValidateCount on all ten elements in declaration order. This method applies no
        /// other check, such as value format or the Mandatory flag.
        /// </summary>
        public void Validate()
        {
            m_CodeValue.ValidateCount();
            m_CodingSchemeDesignator.ValidateCount();
            m_CodingSchemeVersion.ValidateCount();
            m_CodeMeaning.ValidateCount();
            m_ContextIdentifier.ValidateCount();
            m_MappingResource.ValidateCount();
            m_ContextGroupVersion.ValidateCount();
            m_ContextGroupExtensionFlag.ValidateCount();
            m_ContextGroupLocalVersion.ValidateCount();
            m_ContextGroupExtensionCreatorUID.ValidateCount();
        }

	}
}
