/*
 * Holds one sequence item as ten optional data elements, each a typed wrapper built with its own
 * tag in Create. Read walks the groups of an incoming Sequence and hands each recognised element
 * of group 0x0008 to SetDataElement, which receives the field by ref and so may swap it for a new
 * instance. Write adds a fresh item to an SQ, and DoWrite fills it with only those elements whose
 * Mandatory setting and value count call for output. The Set_ and GetFirst_ accessors treat every
 * element as single-valued, and CopyTo and Copy carry all ten elements over to another Item.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.RequestedProcedureCodeSequence {
    /// <summary>
    /// Every field is assigned in Create, which the only constructor calls, so the accessors, Read,
    /// DoWrite, CopyTo and Validate can rely on non-null fields once construction finishes.
    /// </summary>
    public class Item : ItemBase {
        /// <summary>
        /// The getter returns whatever instance the field holds now, and both Read (through the ref
        /// in SetDataElement) and CopyTo on a target replace that instance. A reference taken from
        /// CodeValue before either call may therefore no longer be the one that gets written.
        /// </summary>
        private SH m_CodeValue;
        public SH CodeValue {
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Empty is called first and Count is then set to 1, so any values already there are
        /// discarded rather than added to. Index 0 is assigned only after Count is 1. Example:
        /// after Set_CodeValue("A1"), GetFirst_CodeValue() returns "A1" and DoWrite emits the
        /// element because Count is above zero.
        /// </summary>
        public void Set_CodeValue(string value) {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// This overload gives a fallback for absent data. If Read found no element 0x0100,
        /// GetFirst_CodeValue("n/a") returns "n/a". When several values are present, only the first
        /// is returned.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue) {
            if (m_CodeValue.Count == 0) { return defaultValue; }
            return m_CodeValue[0];
        }
        /// <summary>
        /// This overload throws ApplicationException instead of returning a default when Count is
        /// 0. Callers must either know the element was set or read, or use the default-taking
        /// overload.
        /// </summary>
        public string GetFirst_CodeValue() {
            if (m_CodeValue.Count == 0) { throw new ApplicationException("CodeValue is empty"); }
            return m_CodeValue[0];
        }

        /// <summary>
        /// The same Set_/GetFirst_ pattern as CodeValue, here for the element with tag 0x00080102.
        /// </summary>
        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator {
            get { return m_CodingSchemeDesignator; }
        }
        public void Set_CodingSchemeDesignator(string value) {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue) {
            if (m_CodingSchemeDesignator.Count == 0) { return defaultValue; }
            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator() {
            if (m_CodingSchemeDesignator.Count == 0) { throw new ApplicationException("CodingSchemeDesignator is empty"); }
            return m_CodingSchemeDesignator[0];
        }

        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion {
            get { return m_CodingSchemeVersion; }
        }
        public void Set_CodingSchemeVersion(string value) {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue) {
            if (m_CodingSchemeVersion.Count == 0) { return defaultValue; }
            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion() {
            if (m_CodingSchemeVersion.Count == 0) { throw new ApplicationException("CodingSchemeVersion is empty"); }
            return m_CodingSchemeVersion[0];
        }

        /// <summary>
        /// This element uses the LO wrapper rather than SH, but its string accessors behave like
        /// the SH ones above.
        /// </summary>
        private LO m_CodeMeaning;
        public LO CodeMeaning {
            get { return m_CodeMeaning; }
        }
        public void Set_CodeMeaning(string value) {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue) {
            if (m_CodeMeaning.Count == 0) { return defaultValue; }
            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning() {
            if (m_CodeMeaning.Count == 0) { throw new ApplicationException("CodeMeaning is empty"); }
            return m_CodeMeaning[0];
        }

        /// <summary>
        /// This is a CS-typed element for tag 0x0008010F. Note that this tag sorts after
        /// 0x00080105, but the field is declared, created, copied and written before
        /// MappingResource.
        /// </summary>
        private CS m_ContextIdentifier;
        public CS ContextIdentifier {
            get { return m_ContextIdentifier; }
        }
        public void Set_ContextIdentifier(string value) {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue) {
            if (m_ContextIdentifier.Count == 0) { return defaultValue; }
            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier() {
            if (m_ContextIdentifier.Count == 0) { throw new ApplicationException("ContextIdentifier is empty"); }
            return m_ContextIdentifier[0];
        }

        private CS m_MappingResource;
        public CS MappingResource {
            get { return m_MappingResource; }
        }
        public void Set_MappingResource(string value) {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue) {
            if (m_MappingResource.Count == 0) { return defaultValue; }
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource() {
            if (m_MappingResource.Count == 0) { throw new ApplicationException("MappingResource is empty"); }
            return m_MappingResource[0];
        }

        /// <summary>
        /// Unlike the string-valued elements, this DT element stores and returns DicomDateTime
        /// values, so both the setter and the default in GetFirst_ use that type.
        /// </summary>
        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion {
            get { return m_ContextGroupVersion; }
        }
        public void Set_ContextGroupVersion(DicomDateTime value) {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// The defaultValue passed here must be a DicomDateTime, and it is returned unchanged when
        /// Count is 0.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
            if (m_ContextGroupVersion.Count == 0) { return defaultValue; }
            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion() {
            if (m_ContextGroupVersion.Count == 0) { throw new ApplicationException("ContextGroupVersion is empty"); }
            return m_ContextGroupVersion[0];
        }

        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag {
            get { return m_ContextGroupExtensionFlag; }
        }
        public void Set_ContextGroupExtensionFlag(string value) {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
            if (m_ContextGroupExtensionFlag.Count == 0) { return defaultValue; }
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag() {
            if (m_ContextGroupExtensionFlag.Count == 0) { throw new ApplicationException("ContextGroupExtensionFlag is empty"); }
            return m_ContextGroupExtensionFlag[0];
        }

        /// <summary>
        /// This is the second DT element; it follows the same DicomDateTime pattern as
        /// ContextGroupVersion, here for tag 0x00080107.
        /// </summary>
        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion {
            get { return m_ContextGroupLocalVersion; }
        }
        public void Set_ContextGroupLocalVersion(DicomDateTime value) {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
            if (m_ContextGroupLocalVersion.Count == 0) { return defaultValue; }
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion() {
            if (m_ContextGroupLocalVersion.Count == 0) { throw new ApplicationException("ContextGroupLocalVersion is empty"); }
            return m_ContextGroupLocalVersion[0];
        }

        /// <summary>
        /// The value is kept in a UI wrapper, while its accessors take and return plain strings
        /// like the SH, LO and CS ones.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        public void Set_ContextGroupExtensionCreatorUID(string value) {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) { return defaultValue; }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID() {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) { throw new ApplicationException("ContextGroupExtensionCreatorUID is empty"); }
            return m_ContextGroupExtensionCreatorUID[0];
        }



        /// <summary>
        /// Create runs here so that every element exists before any accessor or Read call touches
        /// it.
        /// </summary>
        public Item() {
            Create();
        }
        /// <summary>
        /// Each element is given its tag and set to Mandatories.Optional. Under that setting
        /// DoWrite writes an element only when it holds at least one value. Setting Mandatory to
        /// ReqEmpty forces output even when empty, and DontSend suppresses it entirely.
        /// </summary>
        private void Create() {
            // Each tag's low 16 bits are what ReadGroup0008 switches on. For example, 0x00080100
            // has element 0x0100, so the two places must stay in step when a tag changes.
            m_CodeValue = new SH((DicomTag)0x00080100u);
            m_CodeValue.Mandatory = Mandatories.Optional;

            m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

            m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

            m_CodeMeaning = new LO((DicomTag)0x00080104u);
            m_CodeMeaning.Mandatory = Mandatories.Optional;

            m_ContextIdentifier = new CS((DicomTag)0x0008010Fu);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;

            m_MappingResource = new CS((DicomTag)0x00080105u);
            m_MappingResource.Mandatory = Mandatories.Optional;

            m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;

            m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010Bu);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

            m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

            m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010Du);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Each call appends a new item to outputSq through AddItem, so calling Write twice on one
        /// Item yields two items in the sequence rather than one updated item.
        /// </summary>
        public void Write(SQ outputSq) {
            Sequence seq = outputSq.AddItem();
            DoWrite(seq);
        }
        public string Dump(string margin) {
            return "Unimplemented";
        }

        /// <summary>
        /// Each field of the target is overwritten with the result of that element's Copy, cast
        /// back to its wrapper type. The target's earlier element instances, and any references to
        /// them, are then detached from it. The target is returned so that Copy can hand it back
        /// directly.
        /// </summary>
        public Item CopyTo(Item to) {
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
        /// A new Item first runs Create and builds its own elements, and CopyTo then replaces all
        /// ten of them. The result is returned as object, so callers cast it back to Item.
        /// </summary>
        public object Copy() {
            return CopyTo(new Item());
        }
        /// <summary>
        /// The elements are added in field order, each with Sequence.DupFlag.Replace. An element is
        /// skipped when its Mandatory is DontSend, or when it is neither ReqEmpty nor holding any
        /// value.
        /// </summary>
        public void DoWrite(Sequence outputMsg) {
            if (m_CodeValue.Mandatory != Mandatories.DontSend) {
                // With the Optional setting that Create assigns, this comes down to Count > 0.
                // Example: a fresh Item on which only Set_CodeValue("A1") was called reaches Add
                // for CodeValue, and for no other element whose Count is still 0.
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend) {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            // This is the last of the ten elements. A new element needs a matching block here, or
            // it will never be written.
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }
        /// <summary>
        /// Elements are matched on Tag.Element alone, which is safe only because Read calls this
        /// just for group 0x0008. Element numbers not listed in the switch are ignored without
        /// error.
        /// </summary>
        private void ReadGroup0008(Group group) {
            foreach (DataElementBase de1 in group) {
                // Each case passes the field by ref together with the expected wrapper type, so
                // SetDataElement can install the incoming element in place of the instance built
                // in Create.
                switch (de1.Tag.Element) {
                    case 0x0100: {
                            SetDataElement(ref m_CodeValue, de1, typeof(SH));
                            break;
                        }
                    case 0x0102: {
                            SetDataElement(ref m_CodingSchemeDesignator, de1, typeof(SH));
                            break;
                        }
                    case 0x0103: {
                            SetDataElement(ref m_CodingSchemeVersion, de1, typeof(SH));
                            break;
                        }
                    case 0x0104: {
                            SetDataElement(ref m_CodeMeaning, de1, typeof(LO));
                            break;
                        }
                    // The cases follow field order rather than numeric order, and 0x010f comes
                    // before 0x0105. A switch does not depend on case order, so any reordering is
                    // cosmetic.
                    case 0x010f: {
                            SetDataElement(ref m_ContextIdentifier, de1, typeof(CS));
                            break;
                        }
                    case 0x0105: {
                            SetDataElement(ref m_MappingResource, de1, typeof(CS));
                            break;
                        }
                    case 0x0106: {
                            SetDataElement(ref m_ContextGroupVersion, de1, typeof(DT));
                            break;
                        }
                    case 0x010b: {
                            SetDataElement(ref m_ContextGroupExtensionFlag, de1, typeof(CS));
                            break;
                        }
                    case 0x0107: {
                            SetDataElement(ref m_ContextGroupLocalVersion, de1, typeof(DT));
                            break;
                        }
                    case 0x010d: {
                            SetDataElement(ref m_ContextGroupExtensionCreatorUID, de1, typeof(UI));
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Only group 0x0008 is looked at; every other group in inputMsg is skipped. Elements
        /// absent from the input keep whatever the fields already held, so reading into a used Item
        /// does not clear old values.
        /// </summary>
        public void Read(Sequence inputMsg) {
            foreach (Group group in inputMsg) {
                // To read elements from another group, a new case and a matching ReadGroup method
                // are needed here.
                switch (group.GroupNumber) {
                    case 0x0008: {
                            ReadGroup0008(group);
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// ValidateCount is called on all ten elements in field order. If one call throws, the
        /// elements after it are not checked.
        /// </summary>
        public void Validate() {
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
