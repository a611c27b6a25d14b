/*
 * Holds one coded anatomic-region item as typed DICOM data elements: ten attributes in group 0008
 * plus a nested modifier sequence. It moves that item between these fields and a Sequence. The
 * constructor builds every element through Create, so the accessors, Read, DoWrite, CopyTo and
 * Validate all use the fields without null checks. Read walks the groups of an incoming Sequence
 * and passes group 0008 to ReadGroup0008, which hands each recognised element to SetDataElement
 * for its field. Write asks an SQ for a new item and DoWrite fills it, emitting each element by
 * its Mandatory setting and its value count.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.AnatomicRegionSequence
{
    /// <summary>
    /// Data representation of the Anatomic Region Sequence for mammography image storage
    /// </summary>
    public class Item : ItemBase
    {
        #region Private Members

        /// <summary>
        /// Create builds each field with the tag noted beside it. DoWrite adds these element
        /// objects directly and ReadGroup0008 matches incoming elements by the element half of that
        /// tag. Changing a tag in Create without changing the matching case in ReadGroup0008 means
        /// a written element is no longer read back into its field.
        /// </summary>
        private SH      m_CodeValue;                   // 0008 0100
        private SH      m_CodingSchemeDesignator;      // 0008 0102
        private SH      m_CodingSchemeVersion;         // 0008 0103
        private LO      m_CodeMeaning;                 // 0008 0104
        private CS      m_ContextIdentifier;           // 0008 010F
        private CS      m_MappingResource;             // 0008 0105
        private DT      m_ContextGroupVersion;         // 0008 0106
        private CS      m_ContextGroupExtensionFlag;   // 0008 010B
        private DT      m_ContextGroupLocalVersion;    // 0008 0107
        private UI      m_ContextGroupExtensionCreatorUID; // 0008 010D
        /// <summary>
        /// The nested sequence is the only field that Create does not give a Mandatory value, so
        /// DoWrite sees whatever the collection holds by default.
        /// </summary>
        private AnatomicRegionModifierSequence.Collection m_AnatomicRegionModifierSequence;	// 0008 2220

        #endregion Private Members

        #region Public Accessors


        /// <summary>
        /// Public accessor for CodeValue
        /// </summary>
        public SH CodeValue
        {
            get { return m_CodeValue; }
        }
        /// <summary>
        /// The order matters. Empty drops any earlier values, then Count = 1 makes room for slot 0
        /// before it is assigned. An element that held two codes ends up holding just the new one.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when Count is 0, so GetFirst_CodeValue("none") on an element with
        /// no values yields "none". Values after the first are never looked at.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0) return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Use this overload when a missing value is an error: Count 0 raises ApplicationException
        /// instead of falling back to a default.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }

        /// <summary>
        /// Public accessor for CodingSchemeDesignator
        /// </summary>
        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }
        /// <summary>
        /// Replaces whatever designator values were present with this single string, using the same
        /// Empty, Count, slot-0 sequence.
        /// </summary>
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>
        /// Falls back to defaultValue only when the element is empty; an element holding an empty
        /// string as its first value returns that string instead.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }

        /// <summary>
        /// Public accessor for CodingSchemeVersion
        /// </summary>
        public SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }
        /// <summary>
        /// Any earlier versions are discarded, leaving one value.
        /// </summary>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0) return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Throws rather than returning null when no version was set or read.
        /// </summary>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }

        /// <summary>
        /// Public accessor for CodeMeaning
        /// </summary>
        public LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }
        /// <summary>
        /// CodeMeaning is an LO element, unlike the SH code fields above, but it is set the same
        /// way from a plain string.
        /// </summary>
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0) return defaultValue;
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Throws ApplicationException when no meaning is present, for example after Read of a
        /// Sequence that lacked element 0104.
        /// </summary>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }

        /// <summary>
        /// Public accessor for ContextIdentifier
        /// </summary>
        public CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }
        /// <summary>
        /// Replaces any earlier identifiers with this one CS value.
        /// </summary>
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0) return defaultValue;
            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// Throws when the element has no value.
        /// </summary>
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }

        /// <summary>
        /// Public accessor for MappingResource
        /// </summary>
        public CS MappingResource
        {
            get { return m_MappingResource; }
        }
        /// <summary>
        /// Leaves exactly the given string in slot 0 after clearing the element.
        /// </summary>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0) return defaultValue;
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }

        /// <summary>
        /// Public accessor for ContextGroupVersion
        /// </summary>
        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }
        /// <summary>
        /// Takes a DicomDateTime rather than a string, stored as the single value of the DT
        /// element.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// The fallback is a caller-supplied DicomDateTime, returned untouched when the element has
        /// no values.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0) return defaultValue;
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Throws ApplicationException instead of returning a default DicomDateTime when the
        /// element is empty.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }

        /// <summary>
        /// Public accessor for ContextGroupExtensionFlag
        /// </summary>
        public CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }
        /// <summary>
        /// Stores the flag as one CS string after clearing the element.
        /// </summary>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }

        /// <summary>
        /// Public accessor for ContextGroupLocalVersion
        /// </summary>
        public DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }
        /// <summary>
        /// Same single-value replacement as Set_ContextGroupVersion, applied to the local version
        /// element.
        /// </summary>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Throws when no local version is held.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }

        /// <summary>
        /// Public accessor for ContextGroupExtensionCreatorUID
        /// </summary>
        public UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        /// <summary>
        /// The UI element is set from a plain string, replacing any earlier values.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>
        /// Public accessor for AnatomicRegionModifierSequence
        /// </summary>
        public AnatomicRegionModifierSequence.Collection AnatomicRegionModifierSequence
        {
            get { return m_AnatomicRegionModifierSequence; }
        }
        /// <summary>
        /// Appends one empty modifier item only when the sequence has none, then returns item 0. On
        /// an empty sequence the first call leaves Count at 1, and a second call appends nothing
        /// and returns item 0 again. This method therefore never adds a second item.
        /// </summary>
        public AnatomicRegionModifierSequence.Item GetAppend_AnatomicRegionModifierSequence()
        {
            if (m_AnatomicRegionModifierSequence.Count == 0) m_AnatomicRegionModifierSequence.Append();
            return m_AnatomicRegionModifierSequence[0];
        }
        /// <summary>
        /// Throws ApplicationException when the modifier sequence has no items.
        /// </summary>
        public AnatomicRegionModifierSequence.Item GetFirst_AnatomicRegionModifierSequence()
        {
            if (m_AnatomicRegionModifierSequence.Count == 0) throw new ApplicationException("AnatomicRegionModifierSequence is empty");
            return m_AnatomicRegionModifierSequence[0];
        }
        /// <summary>
        /// Returns defaultValue, which may be null, when the modifier sequence is empty; otherwise
        /// returns its first item.
        /// </summary>
        public AnatomicRegionModifierSequence.Item GetFirst_AnatomicRegionModifierSequence(AnatomicRegionModifierSequence.Item defaultValue)
        {
            if (m_AnatomicRegionModifierSequence.Count == 0) return defaultValue;
            return m_AnatomicRegionModifierSequence[0];
        }

        #endregion Public Accessors

        #region Constructors, Destructor, and Create()

        /// <summary>
        /// Create has to run here because every accessor and DoWrite dereference the fields with no
        /// null checks.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Each element gets its tag and is marked Optional. In DoWrite, Optional means the element
        /// is sent only when it holds at least one value.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH(0x00080100);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(0x00080102);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH(0x00080103);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO(0x00080104);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS(0x0008010F);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS(0x00080105);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT(0x00080106);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(0x0008010B);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(0x00080107);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(0x0008010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
            m_AnatomicRegionModifierSequence = new AnatomicRegionModifierSequence.Collection();
        }



        #endregion Constructors, Destructors, and Create()

        #region Main Member functions

        /// <summary>
        /// Each call asks outputSq for a new item through AddItem and fills it via DoWrite.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }


        /// <summary>
        /// Overwrites every field of to with a copy taken through the element's own Copy method,
        /// replacing rather than merging. The casts restore each field's concrete type from what
        /// Copy returns. The target is returned so Copy can pass it straight back.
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
            to.m_AnatomicRegionModifierSequence = m_AnatomicRegionModifierSequence.Copy();
			return to;
        }
        /// <summary>
        /// Returns object, so callers must cast. The elements that Create builds for the new Item
        /// are replaced in full by CopyTo.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Each element goes through the same two checks in field order. DontSend suppresses it;
        /// ReqEmpty writes it even with no values; any other setting writes it only when Count &gt;
        /// 0. For example, an Optional CodeValue with Count 0 is skipped, while the same element
        /// set to ReqEmpty is added with no value. Elements are added with DupFlag.Replace.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                {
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
            // The nested sequence writes itself into outputMsg rather than being added here.
            // Unless its Mandatory is ReqEmpty, it is written only when it holds at least one
            // item.
            if (m_AnatomicRegionModifierSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_AnatomicRegionModifierSequence.Mandatory == Mandatories.ReqEmpty || m_AnatomicRegionModifierSequence.Count > 0)
                {
                    m_AnatomicRegionModifierSequence.Write(outputMsg);
                }
            }
        }

        /// <summary>
        /// Dispatches on the element number only, because Read sends only group 0008 here; element
        /// numbers not listed are ignored. Each case passes its field by ref to SetDataElement,
        /// together with a one-entry array naming the type that element should have.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    case 0x0100:        // CodeValue
                        Type[] CodeValueExpectedType = {typeof(SH)};
                        SetDataElement(ref m_CodeValue, de, CodeValueExpectedType);
                        break;
                    case 0x0102:        // CodingSchemeDesignator
                        Type[] CodingSchemeDesignatorExpectedType = {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, de, CodingSchemeDesignatorExpectedType);
                        break;
                    case 0x0103:        // CodingSchemeVersion
                        Type[] CodingSchemeVersionExpectedType = {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeVersion, de, CodingSchemeVersionExpectedType);
                        break;
                    case 0x0104:        // CodeMeaning
                        Type[] CodeMeaningExpectedType = {typeof(LO)};
                        SetDataElement(ref m_CodeMeaning, de, CodeMeaningExpectedType);
                        break;
                    case 0x010F:        // ContextIdentifier
                        Type[] ContextIdentifierExpectedType = {typeof(CS)};
                        SetDataElement(ref m_ContextIdentifier, de, ContextIdentifierExpectedType);
                        break;
                    case 0x0105:        // MappingResource
                        Type[] MappingResourceExpectedType = {typeof(CS)};
                        SetDataElement(ref m_MappingResource, de, MappingResourceExpectedType);
                        break;
                    case 0x0106:        // ContextGroupVersion
                        Type[] ContextGroupVersionExpectedType = {typeof(DT)};
                        SetDataElement(ref m_ContextGroupVersion, de, ContextGroupVersionExpectedType);
                        break;
                    case 0x010B:        // ContextGroupExtensionFlag
                        Type[] ContextGroupExtensionFlagExpectedType = {typeof(CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, ContextGroupExtensionFlagExpectedType);
                        break;
                    case 0x0107:        // ContextGroupLocalVersion
                        Type[] ContextGroupLocalVersionExpectedType = {typeof(DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, de, ContextGroupLocalVersionExpectedType);
                        break;
                    case 0x010D:        // ContextGroupExtensionCreatorUID
                        Type[] ContextGroupExtensionCreatorUIDExpectedType = {typeof(UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, ContextGroupExtensionCreatorUIDExpectedType);
                        break;
                    case 0x2220:        // AnatomicRegionModifierSequence
                        // Only an SQ is read into the modifier collection; an element with tag
                        // 2220 of any other type is skipped silently.
                        if (de is SQ)
                        {
                            m_AnatomicRegionModifierSequence.Read((SQ)de);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Only group 0x0008 is examined; every other group is passed over unread. Fields are not
        /// reset first, so attributes absent from inputMsg keep their previous values.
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

        #endregion Main Member functions

        #region Validation Functions

        /// <summary>
        /// Calls ValidateCount on each element and Validate on the nested sequence, in field order.
        /// What counts as invalid is decided inside those methods.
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
            m_AnatomicRegionModifierSequence.Validate();
        }

        #endregion Validation Functions
    }
}
