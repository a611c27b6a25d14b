/*
 * Models one coded entry of the sequence as ten data elements from group 0x0008, each created
 * empty and Optional by the constructor. Callers fill the elements through the Set_ methods or
 * through Read. Read walks the groups of an input Sequence and hands each known element number to
 * the inherited SetDataElement, along with the one element class accepted for it. DoWrite puts
 * each element into an output Sequence unless it is marked DontSend, or is empty and not ReqEmpty.
 * Write first opens a new entry in an SQ for this item, and CopyTo replaces every element with its
 * own copy.
 */
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformingPhysicianIdentificationSequence.PersonIdentificationCodeSequence {

#region Item

    /// <summary>
    /// Derives from ItemBase, which supplies the SetDataElement call used by ReadGroup0008.
    /// </summary>
    public class Item : ItemBase {
        /// <summary>
        /// Each field's element class (SH, LO, CS, DT, UI) fixes the type accepted in ReadGroup0008
        /// and the cast in CopyTo; Create sets all ten before any other member runs.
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

        /// <summary>
        /// Every element follows the same four-member pattern. The property exposes the element
        /// object itself, so callers can change its Mandatory or values directly. The setter
        /// empties the element, sets Count to 1 and stores the value in slot 0, so earlier values
        /// are dropped. Of the two readers of value 0, one returns the given default when the
        /// element holds no values and the other throws ApplicationException.
        /// </summary>
        public SH CodeValue { get { return m_CodeValue; } }
        public void Set_CodeValue(string value) { m_CodeValue.Empty(); m_CodeValue.Count = 1; m_CodeValue[0] = value; }
        public string GetFirst_CodeValue(string defaultValue) { if (m_CodeValue.Count == 0) return defaultValue; else return m_CodeValue[0]; }
        public string GetFirst_CodeValue() { if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty"); else return m_CodeValue[0]; }

        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        public void Set_CodingSchemeDesignator(string value) { m_CodingSchemeDesignator.Empty(); m_CodingSchemeDesignator.Count = 1; m_CodingSchemeDesignator[0] = value; }
        public string GetFirst_CodingSchemeDesignator(string defaultValue) { if (m_CodingSchemeDesignator.Count == 0) return defaultValue; else return m_CodingSchemeDesignator[0]; }
        public string GetFirst_CodingSchemeDesignator() { if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty"); else return m_CodingSchemeDesignator[0]; }

        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        public void Set_CodingSchemeVersion(string value) { m_CodingSchemeVersion.Empty(); m_CodingSchemeVersion.Count = 1; m_CodingSchemeVersion[0] = value; }
        public string GetFirst_CodingSchemeVersion(string defaultValue) { if (m_CodingSchemeVersion.Count == 0) return defaultValue; else return m_CodingSchemeVersion[0]; }
        public string GetFirst_CodingSchemeVersion() { if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty"); else return m_CodingSchemeVersion[0]; }

        public LO CodeMeaning { get { return m_CodeMeaning; } }
        public void Set_CodeMeaning(string value) { m_CodeMeaning.Empty(); m_CodeMeaning.Count = 1; m_CodeMeaning[0] = value; }
        public string GetFirst_CodeMeaning(string defaultValue) { if (m_CodeMeaning.Count == 0) return defaultValue; else return m_CodeMeaning[0]; }
        public string GetFirst_CodeMeaning() { if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty"); else return m_CodeMeaning[0]; }

        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        public void Set_ContextIdentifier(string value) { m_ContextIdentifier.Empty(); m_ContextIdentifier.Count = 1; m_ContextIdentifier[0] = value; }
        public string GetFirst_ContextIdentifier(string defaultValue) { if (m_ContextIdentifier.Count == 0) return defaultValue; else return m_ContextIdentifier[0]; }
        public string GetFirst_ContextIdentifier() { if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty"); else return m_ContextIdentifier[0]; }

        public CS MappingResource { get { return m_MappingResource; } }
        public void Set_MappingResource(string value) { m_MappingResource.Empty(); m_MappingResource.Count = 1; m_MappingResource[0] = value; }
        public string GetFirst_MappingResource(string defaultValue) { if (m_MappingResource.Count == 0) return defaultValue; else return m_MappingResource[0]; }
        public string GetFirst_MappingResource() { if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty"); else return m_MappingResource[0]; }

        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// The two DT elements take and return DicomDateTime rather than string; otherwise they
        /// behave like the string elements.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value) { m_ContextGroupVersion.Empty(); m_ContextGroupVersion.Count = 1; m_ContextGroupVersion[0] = value; }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) { if (m_ContextGroupVersion.Count == 0) return defaultValue; else return m_ContextGroupVersion[0]; }
        public DicomDateTime GetFirst_ContextGroupVersion() { if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty"); else return m_ContextGroupVersion[0]; }

        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        public void Set_ContextGroupExtensionFlag(string value) { m_ContextGroupExtensionFlag.Empty(); m_ContextGroupExtensionFlag.Count = 1; m_ContextGroupExtensionFlag[0] = value; }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue) { if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue; else return m_ContextGroupExtensionFlag[0]; }
        public string GetFirst_ContextGroupExtensionFlag() { if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty"); else return m_ContextGroupExtensionFlag[0]; }

        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        public void Set_ContextGroupLocalVersion(DicomDateTime value) { m_ContextGroupLocalVersion.Empty(); m_ContextGroupLocalVersion.Count = 1; m_ContextGroupLocalVersion[0] = value; }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) { if (m_ContextGroupLocalVersion.Count == 0) return defaultValue; else return m_ContextGroupLocalVersion[0]; }
        public DicomDateTime GetFirst_ContextGroupLocalVersion() { if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty"); else return m_ContextGroupLocalVersion[0]; }

        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        public void Set_ContextGroupExtensionCreatorUID(string value) { m_ContextGroupExtensionCreatorUID.Empty(); m_ContextGroupExtensionCreatorUID.Count = 1; m_ContextGroupExtensionCreatorUID[0] = value; }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) { if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue; else return m_ContextGroupExtensionCreatorUID[0]; }
        public string GetFirst_ContextGroupExtensionCreatorUID() { if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"); else return m_ContextGroupExtensionCreatorUID[0]; }



        /// <summary>
        /// Every accessor dereferences an element field, so Create has to run here before anything
        /// else.
        /// </summary>
        public Item() {
            Create();
        }

        /// <summary>
        /// Each tag's element number must match its case label in ReadGroup0008. For example,
        /// CodeValue gets 0x00080100 and is read under case 0x0100 of group 0x0008. All elements
        /// start Optional, so DoWrite skips each one until it holds a value.
        /// </summary>
        private void Create() {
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
        /// Adds a new entry at the end of outputSq and fills it, so two calls give two entries with
        /// the same content.
        /// </summary>
        public void Write(SQ outputSq) {
            Sequence seqItem = outputSq.AddItem();
            DoWrite(seqItem);
        }

        public string Dump(string margin) {
            return "Unimplemented";
        }
        
        /// <summary>
        /// The target's elements are swapped for copies made by each element's own Copy and cast
        /// back to the field type; the target's previous element objects are dropped.
        /// </summary>
        public Item CopyTo(Item to) {
            to.m_CodeValue = (SH) m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
            to.m_MappingResource = (CS) m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
        
        /// <summary>
        /// Returns object, so callers cast; Collection.CopyTo stores the result in its ArrayList,
        /// and its indexer does the cast on read.
        /// </summary>
        public object Copy() { return CopyTo(new Item()); }

        /// <summary>
        /// An element marked DontSend is never written. Otherwise it is written when marked
        /// ReqEmpty, even with no values, or when it holds at least one value. Example: with only
        /// CodeValue set and the rest untouched and Optional, only CodeValue is added. Elements are
        /// added in the order listed, using the Replace duplicate flag. DoWrite is public, so it
        /// can also fill an entry the caller already opened.
        /// </summary>
        public void DoWrite(Sequence outputMsg) {
            if (m_CodeValue.Mandatory        != Mandatories.DontSend)   if (m_CodeValue.Mandatory        == Mandatories.ReqEmpty || m_CodeValue.Count        > 0) outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)   if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            if (m_CodingSchemeVersion.Mandatory   != Mandatories.DontSend)   if (m_CodingSchemeVersion.Mandatory   == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count   > 0) outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            if (m_CodeMeaning.Mandatory       != Mandatories.DontSend)   if (m_CodeMeaning.Mandatory       == Mandatories.ReqEmpty || m_CodeMeaning.Count       > 0) outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            if (m_ContextIdentifier.Mandatory     != Mandatories.DontSend)   if (m_ContextIdentifier.Mandatory     == Mandatories.ReqEmpty || m_ContextIdentifier.Count     > 0) outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            if (m_MappingResource.Mandatory     != Mandatories.DontSend)   if (m_MappingResource.Mandatory     == Mandatories.ReqEmpty || m_MappingResource.Count     > 0) outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            if (m_ContextGroupVersion.Mandatory   != Mandatories.DontSend)   if (m_ContextGroupVersion.Mandatory   == Mandatories.ReqEmpty || m_ContextGroupVersion.Count   > 0) outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)   if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)   if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)   if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Dispatches on the element number alone, since Read passes only group 0x0008. Element
        /// numbers without a case are ignored. Each case hands over the field by reference with a
        /// one-entry array naming the accepted element class.
        /// </summary>
        private void ReadGroup0008(Group group) {
            foreach (DataElementBase baseElement in group) {
                ushort ushortElement = baseElement.Tag.Element;
                switch (ushortElement) {
                    case 0x0100: { System.Type[] arrTypes = { typeof(SH) }; SetDataElement(ref m_CodeValue, baseElement, arrTypes); break; }
                    case 0x0102: { System.Type[] arrTypes = { typeof(SH) }; SetDataElement(ref m_CodingSchemeDesignator, baseElement, arrTypes); break; }
                    case 0x0103: { System.Type[] arrTypes = { typeof(SH) }; SetDataElement(ref m_CodingSchemeVersion, baseElement, arrTypes); break; }
                    case 0x0104: { System.Type[] arrTypes = { typeof(LO) }; SetDataElement(ref m_CodeMeaning, baseElement, arrTypes); break; }
                    case 0x010F: { System.Type[] arrTypes = { typeof(CS) }; SetDataElement(ref m_ContextIdentifier, baseElement, arrTypes); break; }
                    case 0x0105: { System.Type[] arrTypes = { typeof(CS) }; SetDataElement(ref m_MappingResource, baseElement, arrTypes); break; }
                    case 0x0106: { System.Type[] arrTypes = { typeof(DT) }; SetDataElement(ref m_ContextGroupVersion, baseElement, arrTypes); break; }
                    case 0x010B: { System.Type[] arrTypes = { typeof(CS) }; SetDataElement(ref m_ContextGroupExtensionFlag, baseElement, arrTypes); break; }
                    case 0x0107: { System.Type[] arrTypes = { typeof(DT) }; SetDataElement(ref m_ContextGroupLocalVersion, baseElement, arrTypes); break; }
                    case 0x010D: { System.Type[] arrTypes = { typeof(UI) }; SetDataElement(ref m_ContextGroupExtensionCreatorUID, baseElement, arrTypes); break; }
                }
            }
        }

        /// <summary>
        /// Groups other than 0x0008 are skipped. Fields with no matching element in the input keep
        /// what they held before, so reading into an already filled Item mixes old and new values.
        /// </summary>
        public void Read(Sequence inputMsg) {
            foreach (Group group in inputMsg) {
                ushort usGroup = group.GroupNumber;
                switch (usGroup) {
                    case 0x0008: { ReadGroup0008( group) ; break; }
                }
            }
        }

        /// <summary>
        /// Runs each element's count check in declaration order; the element classes decide what
        /// happens on a bad count.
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

#endregion Item
}
