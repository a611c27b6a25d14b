/*
 * Holds the ten coded-entry elements of one sequence item, each a typed data element with a fixed
 * group 0008 tag, and converts them to and from a Sequence. The constructor builds every element
 * empty and Optional, Read fills them from the incoming groups, and DoWrite adds each one to an
 * output item according to its Mandatory setting and value count. The Set_ and GetFirst_ methods
 * give single-value access over the multi-valued elements. CopyTo copies every element into
 * another Item, and Validate runs each element's count check.
 */
using System;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// Each element below follows one pattern. A read-only property exposes the element object,
        /// a setter replaces all values with one value, and two readers return the first value and
        /// differ only in how they handle an empty element.
        /// </summary>
        private SH	m_CodeValue;
        public SH	CodeValue { get {return m_CodeValue;} }
        /// <summary>
        /// Empty and then Count = 1 drop any earlier values before storing, so an element that held
        /// two values ends up with just the new one at index 0.
        /// </summary>
        public void Set_CodeValue(string value) { m_CodeValue.Empty(); m_CodeValue.Count = 1; m_CodeValue[0] = value; }
        /// <summary>
        /// When there are no values, the caller's default comes back unchanged; an empty CodeValue
        /// with default "X" returns "X".
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue) { if(m_CodeValue.Count == 0) return defaultValue; return m_CodeValue[0]; }
        /// <summary>
        /// This form requires a value and throws ApplicationException naming the element when it
        /// holds none.
        /// </summary>
        public string GetFirst_CodeValue() { if(m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty"); return m_CodeValue[0]; }

        private SH	m_CodingSchemeDesignator;
        public SH	CodingSchemeDesignator { get {return m_CodingSchemeDesignator;} }
        public void Set_CodingSchemeDesignator(string value) { m_CodingSchemeDesignator.Empty(); m_CodingSchemeDesignator.Count = 1; m_CodingSchemeDesignator[0] = value; }
        public string GetFirst_CodingSchemeDesignator(string defaultValue) { if(m_CodingSchemeDesignator.Count == 0) return defaultValue; return m_CodingSchemeDesignator[0]; }
        public string GetFirst_CodingSchemeDesignator() { if(m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty"); return m_CodingSchemeDesignator[0]; }

        private SH	m_CodingSchemeVersion;
        public SH	CodingSchemeVersion { get {return m_CodingSchemeVersion;} }
        public void Set_CodingSchemeVersion(string value) { m_CodingSchemeVersion.Empty(); m_CodingSchemeVersion.Count = 1; m_CodingSchemeVersion[0] = value; }
        public string GetFirst_CodingSchemeVersion(string defaultValue) { if(m_CodingSchemeVersion.Count == 0) return defaultValue; return m_CodingSchemeVersion[0]; }
        public string GetFirst_CodingSchemeVersion() { if(m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty"); return m_CodingSchemeVersion[0]; }

        /// <summary>
        /// CodeMeaning is the only LO element; its accessors still take and return string like the
        /// SH and CS ones.
        /// </summary>
        private LO	m_CodeMeaning;
        public LO	CodeMeaning { get {return m_CodeMeaning;} }
        public void Set_CodeMeaning(string value) { m_CodeMeaning.Empty(); m_CodeMeaning.Count = 1; m_CodeMeaning[0] = value; }
        public string GetFirst_CodeMeaning(string defaultValue) { if(m_CodeMeaning.Count == 0) return defaultValue; return m_CodeMeaning[0]; }
        public string GetFirst_CodeMeaning() { if(m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty"); return m_CodeMeaning[0]; }

        private CS	m_ContextIdentifier;
        public CS	ContextIdentifier { get {return m_ContextIdentifier;} }
        public void Set_ContextIdentifier(string value) { m_ContextIdentifier.Empty(); m_ContextIdentifier.Count = 1; m_ContextIdentifier[0] = value; }
        public string GetFirst_ContextIdentifier(string defaultValue) { if(m_ContextIdentifier.Count == 0) return defaultValue; return m_ContextIdentifier[0]; }
        public string GetFirst_ContextIdentifier() { if(m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty"); return m_ContextIdentifier[0]; }

        private CS	m_MappingResource;
        public CS	MappingResource { get {return m_MappingResource;} }
        public void Set_MappingResource(string value) { m_MappingResource.Empty(); m_MappingResource.Count = 1; m_MappingResource[0] = value; }
        public string GetFirst_MappingResource(string defaultValue) { if(m_MappingResource.Count == 0) return defaultValue; return m_MappingResource[0]; }
        public string GetFirst_MappingResource() { if(m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty"); return m_MappingResource[0]; }

        /// <summary>
        /// The two DT elements take and return DicomDateTime rather than string, but follow the
        /// same single-value rule.
        /// </summary>
        private DT	m_ContextGroupVersion;
        public DT	ContextGroupVersion { get {return m_ContextGroupVersion;} }
        public void Set_ContextGroupVersion(DicomDateTime value) { m_ContextGroupVersion.Empty(); m_ContextGroupVersion.Count = 1; m_ContextGroupVersion[0] = value; }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) { if(m_ContextGroupVersion.Count == 0) return defaultValue; return m_ContextGroupVersion[0]; }
        public DicomDateTime GetFirst_ContextGroupVersion() { if(m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty"); return m_ContextGroupVersion[0]; }

        private CS	m_ContextGroupExtensionFlag;
        public CS	ContextGroupExtensionFlag { get {return m_ContextGroupExtensionFlag;} }
        public void Set_ContextGroupExtensionFlag(string value) { m_ContextGroupExtensionFlag.Empty(); m_ContextGroupExtensionFlag.Count = 1; m_ContextGroupExtensionFlag[0] = value; }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue) { if(m_ContextGroupExtensionFlag.Count == 0) return defaultValue; return m_ContextGroupExtensionFlag[0]; }
        public string GetFirst_ContextGroupExtensionFlag() { if(m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty"); return m_ContextGroupExtensionFlag[0]; }

        private DT	m_ContextGroupLocalVersion;
        public DT	ContextGroupLocalVersion { get {return m_ContextGroupLocalVersion;} }
        public void Set_ContextGroupLocalVersion(DicomDateTime value) { m_ContextGroupLocalVersion.Empty(); m_ContextGroupLocalVersion.Count = 1; m_ContextGroupLocalVersion[0] = value; }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) { if(m_ContextGroupLocalVersion.Count == 0) return defaultValue; return m_ContextGroupLocalVersion[0]; }
        public DicomDateTime GetFirst_ContextGroupLocalVersion() { if(m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty"); return m_ContextGroupLocalVersion[0]; }

        /// <summary>
        /// The UI element is set and read as a plain string like the text elements.
        /// </summary>
        private UI	m_ContextGroupExtensionCreatorUID;
        public UI	ContextGroupExtensionCreatorUID { get {return m_ContextGroupExtensionCreatorUID;} }
        public void Set_ContextGroupExtensionCreatorUID(string value) { m_ContextGroupExtensionCreatorUID.Empty(); m_ContextGroupExtensionCreatorUID.Count = 1; m_ContextGroupExtensionCreatorUID[0] = value; }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) { if(m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue; return m_ContextGroupExtensionCreatorUID[0]; }
        public string GetFirst_ContextGroupExtensionCreatorUID() { if(m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty"); return m_ContextGroupExtensionCreatorUID[0]; }


        /// <summary>
        /// Create runs on every construction, so all ten fields are non-null before any setter,
        /// Read, DoWrite or CopyTo touches them.
        /// </summary>
        public Item()
        {
            Create();
        }
        private void Create()
        {

            // Each element is created with its fixed tag and marked Optional. DoWrite reads that
            // setting, so an Optional element is written only once it holds at least one value.
            m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));
            m_CodeValue.Mandatory = Mandatories.Optional;



            m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;



            m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;



            m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));
            m_CodeMeaning.Mandatory = Mandatories.Optional;



            m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010F));
            m_ContextIdentifier.Mandatory = Mandatories.Optional;



            m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));
            m_MappingResource.Mandatory = Mandatories.Optional;



            m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;



            m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010B));
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;



            m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;



            m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;



        }// Create()
        public void Write(SQ outputSq)
        {
            // AddItem supplies the Sequence that DoWrite fills. Calling Write once per Item
            // therefore yields one new sequence item each.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Every field of the target is replaced by a copy made through that element's own Copy, so
        /// the target's earlier element objects are replaced, not merged.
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
        public object Copy()
        {
            // Returns the new Item typed as object, so callers cast it back when they need Item
            // members.
            return this.CopyTo(new Item());
        }
        /// <summary>
        /// Public so that an existing Sequence can be filled directly, without AddItem creating a
        /// new item for it.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {

            // Each element passes two checks. DontSend always suppresses it. Otherwise it is
            // written when it has a value, or when ReqEmpty asks for it even while empty. For
            // example, an Optional CodeValue with Count 0 is skipped, while a ReqEmpty one with
            // Count 0 is still added.
            if(m_CodeValue.Mandatory != Mandatories.DontSend) {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }

            if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }

            if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }

            if(m_CodeMeaning.Mandatory != Mandatories.DontSend) {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }

            if(m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }

            if(m_MappingResource.Mandatory != Mandatories.DontSend) {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }

            if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }

            if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }

            if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }

            if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }

        }//DoWrite()
        /// <summary>
        /// Dispatches on the element number alone, because Read routes only group 0008 here;
        /// element numbers not listed in the switch are passed over without error.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            // Import Elements from group
            foreach(DataElementBase de in group) {
                ushort ushortElement = de.Tag.Element;
                switch(ushortElement)
                {

                case 0x0100: // Tag: (0008,0100) CodeValue
                    // Each case passes its field by ref together with the accepted element types,
                    // here only SH, so SetDataElement can put the incoming element into that
                    // field.
                    Type[]  codeValueTypes  = new Type[] { typeof(SH) };
                    SetDataElement(ref m_CodeValue, de,
                        codeValueTypes);
                    break;
                case 0x0102: // Tag: (0008,0102) CodingSchemeDesignator
                    Type[]  codingSchemeDesignatorTypes  = new Type[] { typeof(SH) };
                    SetDataElement(ref m_CodingSchemeDesignator, de,
                        codingSchemeDesignatorTypes);
                    break;
                case 0x0103: // Tag: (0008,0103) CodingSchemeVersion
                    Type[]  codingSchemeVersionTypes  = new Type[] { typeof(SH) };
                    SetDataElement(ref m_CodingSchemeVersion, de,
                        codingSchemeVersionTypes);
                    break;
                case 0x0104: // Tag: (0008,0104) CodeMeaning
                    Type[]  codeMeaningTypes  = new Type[] { typeof(LO) };
                    SetDataElement(ref m_CodeMeaning, de,
                        codeMeaningTypes);
                    break;
                // The cases are not in numeric order (010F comes before 0105), which has no effect
                // because each case matches one exact element number.
                case 0x010F: // Tag: (0008,010F) ContextIdentifier
                    Type[]  contextIdentifierTypes  = new Type[] { typeof(CS) };
                    SetDataElement(ref m_ContextIdentifier, de,
                        contextIdentifierTypes);
                    break;
                case 0x0105: // Tag: (0008,0105) MappingResource
                    Type[]  mappingResourceTypes  = new Type[] { typeof(CS) };
                    SetDataElement(ref m_MappingResource, de,
                        mappingResourceTypes);
                    break;
                // DT is the only accepted type for both version cases, in line with the
                // DicomDateTime values their accessors use.
                case 0x0106: // Tag: (0008,0106) ContextGroupVersion
                    Type[]  contextGroupVersionTypes  = new Type[] { typeof(DT) };
                    SetDataElement(ref m_ContextGroupVersion, de,
                        contextGroupVersionTypes);
                    break;
                case 0x010B: // Tag: (0008,010B) ContextGroupExtensionFlag
                    Type[]  contextGroupExtensionFlagTypes  = new Type[] { typeof(CS) };
                    SetDataElement(ref m_ContextGroupExtensionFlag, de,
                        contextGroupExtensionFlagTypes);
                    break;
                case 0x0107: // Tag: (0008,0107) ContextGroupLocalVersion
                    Type[]  contextGroupLocalVersionTypes  = new Type[] { typeof(DT) };
                    SetDataElement(ref m_ContextGroupLocalVersion, de,
                        contextGroupLocalVersionTypes);
                    break;
                case 0x010D: // Tag: (0008,010D) ContextGroupExtensionCreatorUID
                    Type[]  contextGroupExtensionCreatorUIDTypes  = new Type[] { typeof(UI) };
                    SetDataElement(ref m_ContextGroupExtensionCreatorUID, de,
                        contextGroupExtensionCreatorUIDTypes);
                    break;

                }//switch
            }//foreach
        }//ReadGroup0008()
        public void Read(Sequence inputMsg)
        {
            // Only group 0008 is read; any other group in the item is ignored. Fields whose tags
            // are absent keep what they held before Read, which is empty and Optional for a fresh
            // Item.
            foreach(Group group in inputMsg) {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber) {
                    case 0x0008: ReadGroup0008(group); break;

                }//switch
            }//foreach
        }
        /// <summary>
        /// Runs ValidateCount on all ten elements in declaration order; if one check throws, the
        /// elements after it are not checked.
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
    }//class item
}// namespace
