/*
 * Represents one coded item of a sequence as ten data elements, each created with its own tag and
 * marked Optional in Create when the Item is constructed. Each element has a getter for the
 * element object, a Set_ method that leaves it holding exactly one value, and two GetFirst_
 * readers that differ only in what they do when the element is empty. Read walks the groups of an
 * input Sequence and hands group 0x0008 to ReadGroup0008, which matches each element number to a
 * field. Write adds a new item to an SQ, and DoWrite fills it according to each element's
 * Mandatory setting. CopyTo and Copy make copies element by element, and Validate runs every
 * element's count check.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule.AdmittingDiagnosesCodeSequence
{
    /// <summary>
    /// ItemBase supplies the SetDataElement helper that ReadGroup0008 calls with each field by ref.
    /// </summary>
    public class Item : ItemBase
    {
        #region Fields
        /// <summary>
        /// Create assigns all ten fields at construction. CopyTo, run on a source item, and the
        /// by-ref call to SetDataElement can swap in other instances, so an element object fetched
        /// earlier through a getter may no longer be the one this item writes.
        /// </summary>
        private SH m_CodeValue;
        private SH m_CodingSchemeDesignator;
        private SH m_CodingSchemeVersion;
        private LO m_CodeMeaning;
        private CS m_ContextIdentifier;
        private CS m_MappingResource;
        private DT m_ContextGroupVersion;
        private CS m_ContextGroupExtensionFlag;
        private DT m_ContextGroupLocalVersion;
        private UI m_ContextGroupExtensionCreatorUID;
        #endregion

        #region Public Accessors

        /// <summary>
        /// Returns the live element, so changes made through it, to values or Mandatory, affect
        /// what DoWrite sends.
        /// </summary>
        public SH CodeValue
        {
            get { return m_CodeValue;}
        }

        /// <summary>
        /// Empty clears any earlier values, and setting Count to 1 makes room for index 0, so
        /// afterwards the element holds exactly this one value. For example, an element that held
        /// two values ends up holding only the new one.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }

        /// <summary>
        /// Returns defaultValue instead of throwing when the element has no values; otherwise
        /// returns only the first value, even if the element holds several.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if(m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];

        }
        /// <summary>
        /// Throws ApplicationException naming the element when it holds no values, so use it only
        /// where a value must already be present.
        /// </summary>
        public string GetFirst_CodeValue ()
        {
            if(m_CodeValue.Count == 0)
                throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }

        // CodingSchemeDesignator:
        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator;}
        }

        /// <summary>
        /// Leaves this element alone from CodeValue. None of the setters checks or changes any
        /// other element.
        /// </summary>
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }

        /// <summary>
        /// With no values stored this returns the caller's default, which may be null if the caller
        /// passes null.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if(m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            return m_CodingSchemeDesignator[0];

        }
        public string GetFirst_CodingSchemeDesignator ()
        {
            if(m_CodingSchemeDesignator.Count == 0)
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }

        // CodingSchemeVersion:
        public SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion;}
        }

        /// <summary>
        /// Replaces all earlier version values with this single one.
        /// </summary>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }

        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if(m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            return m_CodingSchemeVersion[0];

        }
        /// <summary>
        /// This throwing form suits callers that treat an absent version as an error; the
        /// defaulting overload above suits callers that do not.
        /// </summary>
        public string GetFirst_CodingSchemeVersion ()
        {
            if(m_CodingSchemeVersion.Count == 0)
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }

        // CodeMeaning:
        public LO CodeMeaning
        {
            get { return m_CodeMeaning;}
        }

        /// <summary>
        /// Works like the SH setters, but on an LO element.
        /// </summary>
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }

        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if(m_CodeMeaning.Count == 0)
                return defaultValue;
            return m_CodeMeaning[0];

        }
        /// <summary>
        /// Throws when no meaning is stored. Setting CodeValue alone does not fill this element.
        /// </summary>
        public string GetFirst_CodeMeaning ()
        {
            if(m_CodeMeaning.Count == 0)
                throw new System.ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }

        // ContextIdentifier:
        public CS ContextIdentifier
        {
            get { return m_ContextIdentifier;}
        }

        /// <summary>
        /// Stored into a CS element as the one and only value.
        /// </summary>
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }

        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if(m_ContextIdentifier.Count == 0)
                return defaultValue;
            return m_ContextIdentifier[0];

        }
        public string GetFirst_ContextIdentifier ()
        {
            if(m_ContextIdentifier.Count == 0)
                throw new System.ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }

        // MappingResource:
        public CS MappingResource
        {
            get { return m_MappingResource;}
        }

        /// <summary>
        /// Replaces any earlier mapping value with exactly one.
        /// </summary>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }

        public string GetFirst_MappingResource(string defaultValue)
        {
            if(m_MappingResource.Count == 0)
                return defaultValue;
            return m_MappingResource[0];

        }
        public string GetFirst_MappingResource ()
        {
            if(m_MappingResource.Count == 0)
                throw new System.ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }

        // ContextGroupVersion:
        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion;}
        }

        /// <summary>
        /// Takes a DicomDateTime rather than a string because the element is a DT. The same
        /// single-value rule applies.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }

        /// <summary>
        /// Here the fallback is a DicomDateTime supplied by the caller, returned unchanged when
        /// nothing is stored.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if(m_ContextGroupVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupVersion[0];

        }
        public DicomDateTime GetFirst_ContextGroupVersion ()
        {
            if(m_ContextGroupVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }

        // ContextGroupExtensionFlag:
        public CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag;}
        }

        /// <summary>
        /// The flag string is stored as given; this method makes no check on its content.
        /// </summary>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }

        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if(m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionFlag[0];

        }
        public string GetFirst_ContextGroupExtensionFlag ()
        {
            if(m_ContextGroupExtensionFlag.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }

        // ContextGroupLocalVersion:
        public DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion;}
        }

        /// <summary>
        /// Also DT-typed, so it takes a DicomDateTime, and after the call the element holds exactly
        /// one value.
        /// </summary>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if(m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupLocalVersion[0];

        }
        /// <summary>
        /// Throws ApplicationException when the local version element is empty.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion ()
        {
            if(m_ContextGroupLocalVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }

        // ContextGroupExtensionCreatorUID:
        public UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID;}
        }

        /// <summary>
        /// The UID string is stored as passed; this method does not check its form.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }

        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];

        }
        /// <summary>
        /// Throws when no UID is stored, which is the state of every freshly constructed Item.
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID ()
        {
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Every new Item gets its ten elements from Create before anything else. This includes the
        /// blank items from Collection.Append and the targets made by Copy.
        /// </summary>
        public Item()
        {
            Create();
        }
        /// <summary>
        /// Each element is built with its own tag and marked Optional. By DoWrite's rule, an
        /// element is therefore written only once it holds at least one value, unless a caller
        /// changes its Mandatory setting.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH((DicomTag)0x00080100);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO((DicomTag)0x00080104);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS((DicomTag)0x0008010F);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS((DicomTag)0x00080105);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT((DicomTag)0x00080106);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010B);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// AddItem yields a new item in the SQ, so each call adds one more item rather than
        /// updating an earlier one.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence itemSequence = outputSq.AddItem();
            DoWrite(itemSequence);
        }
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces every element of to with a copy of this item's element, so the element objects
        /// to held before are dropped rather than merged.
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
        /// Returns object, so callers must cast to Item. The freshly created elements of the new
        /// Item are overwritten right away by CopyTo.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Elements go out in field order, each added with DupFlag.Replace. For example, CodeValue
        /// left Optional with no values is skipped, the same element set to ReqEmpty is added even
        /// though it is empty, and set to DontSend it is skipped even when it holds a value.
        /// </summary>
        public void DoWrite (Sequence outputMsg)
        {
            if(m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                // ReqEmpty forces the element out with zero values. Any other setting except
                // DontSend sends it only when it has values.
                if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }
            if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
            if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
            if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }
            if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
            if(m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }
            if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
            if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }
            if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }
            if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }

        }
    /// <summary>
    /// Only the ten element numbers below are taken; any other element of group 0x0008 is ignored.
    /// Each case passes the field by ref with the single type allowed for it, so the helper may put
    /// the element read from input in place of the field.
    /// </summary>
    private void ReadGroup0008 (Group group)
    {
        Type[] typesSH;
        Type[] typesSH1;
        Type[] typesSH2;
        Type[] typesLO;
        Type[] typesCS;
        Type[] typesCS1;
        Type[] typesDT;
        Type[] typesCS2;
        Type[] typesDT1;
        Type[] typesUI;

        foreach (DataElementBase dr in group)
        {
            // Only the element half of the tag is compared. That is enough because Read passes
            // only group 0x0008 here, and these numbers match the low halves of the tags used in
            // Create.
            ushort nElement = dr.Tag.Element;
            switch(nElement)
            {
                case 0x0100:
                    typesSH = new Type[] { typeof(SH) };
                    SetDataElement(ref m_CodeValue, dr, typesSH);
                    break;
                case 0x0102:
                    typesSH1 = new Type[] { typeof(SH) };
                    SetDataElement(ref m_CodingSchemeDesignator, dr, typesSH1);
                    break;
                case 0x0103:
                    typesSH2 = new Type[] { typeof(SH) };
                    SetDataElement(ref m_CodingSchemeVersion, dr, typesSH2);
                    break;
                case 0x0104:
                    typesLO = new Type[] { typeof(LO) };
                    SetDataElement(ref m_CodeMeaning, dr, typesLO);
                    break;
                case 0x010F:
                    typesCS = new Type[] { typeof(CS) };
                    SetDataElement(ref m_ContextIdentifier, dr, typesCS);
                    break;
                case 0x0105:
                    typesCS1 = new Type[] { typeof(CS) };
                    SetDataElement(ref m_MappingResource, dr, typesCS1);
                    break;
                case 0x0106:
                    typesDT = new Type[] { typeof(DT) };
                    SetDataElement(ref m_ContextGroupVersion, dr, typesDT);
                    break;
                case 0x010B:
                    typesCS2 = new Type[] { typeof(CS) };
                    SetDataElement(ref m_ContextGroupExtensionFlag, dr, typesCS2);
                    break;
                case 0x0107:
                    typesDT1 = new Type[] { typeof(DT) };
                    SetDataElement(ref m_ContextGroupLocalVersion, dr, typesDT1);
                    break;
                case 0x010D:
                    typesUI = new Type[] { typeof(UI) };
                    SetDataElement(ref m_ContextGroupExtensionCreatorUID, dr, typesUI);
                    break;

            }
        }
    }
    /// <summary>
    /// Each group in the input is checked by number. Only 0x0008 is read, and every other group
    /// falls through to the empty default case. Fields whose elements are absent from the input
    /// keep their current values.
    /// </summary>
    public void Read (Sequence inputMsg)
    {
            foreach(Group group in inputMsg)
            {
                ushort grp = group.GroupNumber;
                switch(grp)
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
    /// Collection.Validate calls this for each item in turn. It runs ValidateCount on all ten
    /// elements in field order.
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
        #endregion
    }
}
