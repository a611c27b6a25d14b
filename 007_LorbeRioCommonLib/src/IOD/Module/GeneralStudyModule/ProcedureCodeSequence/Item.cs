/*
 * Holds one item of the procedure code sequence as ten group 0008 data elements and moves them
 * between that item's Sequence and the SQ it belongs to. Item() calls Create, which builds every
 * element with its tag and marks it Optional. Read sends group 0008 to ReadGroup0008, which picks
 * the field by element number and hands it to SetDataElement by ref. Write asks the SQ for a new
 * item, and DoWrite adds each element that its Mandatory value and Count allow. The Collection in
 * the same namespace drives Read, Write, Copy and Validate for each item it holds.
 */
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ProcedureCodeSequence {
    /// <summary>
    /// 0008,1032 - .
    /// </summary>
    public class Item : ItemBase {
        
        /// <summary>
        /// 0008,0100 - CodeValue.
        /// </summary>
        private SH m_CodeValue;
        
        /// <summary>
        /// CodeValue.
        /// </summary>
        public SH CodeValue {
            // There is no setter and the field is private, so the element in m_CodeValue is
            // replaced only by Create, by CopyTo writing into another Item, or by SetDataElement
            // during Read. Callers reach its values through this getter or through the Set_ and
            // GetFirst_ methods.
            get {
                return m_CodeValue;
            }
        }
        
        /// <summary>
        /// Set value for CodeValue
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_CodeValue(string value) {
            // Empty runs before Count is set, and Count is set to 1 before index 0 is written, so
            // slot 0 exists and the element ends with just the one value given. A Count of 1 also
            // means DoWrite will send the element, because Create marks it Optional.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        
        /// <summary>
        /// Get value for CodeValue
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public string GetFirst_CodeValue(string defaultValue) {
            // Only the first value is returned, and with no values defaultValue comes back without
            // an exception. Example: with Count 0, GetFirst_CodeValue("none") returns "none";
            // after Set_CodeValue("A") it returns "A".
            if (m_CodeValue.Count == 0) {
                return defaultValue;
            }
            return m_CodeValue[0];
        }
        
        /// <summary>
        /// Get value for CodeValue
        /// </summary>
        public string GetFirst_CodeValue() {
            // Does the same lookup as the overload with a default, but a Count of 0 throws
            // ApplicationException. Call it only where a value must be present.
            if (m_CodeValue.Count == 0) {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }
        
        /// <summary>
        /// 0008,0102 - CodingSchemeDesignator.
        /// </summary>
        private SH m_CodingSchemeDesignator;
        
        /// <summary>
        /// CodingSchemeDesignator.
        /// </summary>
        public SH CodingSchemeDesignator {
            get {
                return m_CodingSchemeDesignator;
            }
        }
        
        /// <summary>
        /// Set value for CodingSchemeDesignator
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_CodingSchemeDesignator(string value) {
            // Like every Set_ method here, this replaces what the element held with one value. A
            // null value is passed on to the element's indexer unchanged.
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        
        /// <summary>
        /// Get value for CodingSchemeDesignator
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public string GetFirst_CodingSchemeDesignator(string defaultValue) {
            if (m_CodingSchemeDesignator.Count == 0) {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }
        
        /// <summary>
        /// Get value for CodingSchemeDesignator
        /// </summary>
        public string GetFirst_CodingSchemeDesignator() {
            // The exception message names the element, so a caller can tell which of the ten
            // fields was empty.
            if (m_CodingSchemeDesignator.Count == 0) {
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }
        
        /// <summary>
        /// 0008,0103 - CodingSchemeVersion.
        /// </summary>
        private SH m_CodingSchemeVersion;
        
        /// <summary>
        /// CodingSchemeVersion.
        /// </summary>
        public SH CodingSchemeVersion {
            get {
                return m_CodingSchemeVersion;
            }
        }
        
        /// <summary>
        /// Set value for CodingSchemeVersion
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_CodingSchemeVersion(string value) {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        
        /// <summary>
        /// Get value for CodingSchemeVersion
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public string GetFirst_CodingSchemeVersion(string defaultValue) {
            if (m_CodingSchemeVersion.Count == 0) {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }
        
        /// <summary>
        /// Get value for CodingSchemeVersion
        /// </summary>
        public string GetFirst_CodingSchemeVersion() {
            if (m_CodingSchemeVersion.Count == 0) {
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }
        
        /// <summary>
        /// 0008,0104 - CodeMeaning.
        /// </summary>
        private LO m_CodeMeaning;
        
        /// <summary>
        /// CodeMeaning.
        /// </summary>
        public LO CodeMeaning {
            // CodeMeaning is the one LO field, and ReadGroup0008 passes typeof(LO) for element
            // 0x0104 to match it.
            get {
                return m_CodeMeaning;
            }
        }
        
        /// <summary>
        /// Set value for CodeMeaning
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_CodeMeaning(string value) {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        
        /// <summary>
        /// Get value for CodeMeaning
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public string GetFirst_CodeMeaning(string defaultValue) {
            if (m_CodeMeaning.Count == 0) {
                return defaultValue;
            }
            return m_CodeMeaning[0];
        }
        
        /// <summary>
        /// Get value for CodeMeaning
        /// </summary>
        public string GetFirst_CodeMeaning() {
            if (m_CodeMeaning.Count == 0) {
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }
        
        /// <summary>
        /// 0008,010F - ContextIdentifier.
        /// </summary>
        private CS m_ContextIdentifier;
        
        /// <summary>
        /// ContextIdentifier.
        /// </summary>
        public CS ContextIdentifier {
            // ContextIdentifier, MappingResource and ContextGroupExtensionFlag are the CS
            // elements, and each is read under its own case in ReadGroup0008.
            get {
                return m_ContextIdentifier;
            }
        }
        
        /// <summary>
        /// Set value for ContextIdentifier
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_ContextIdentifier(string value) {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            // A ContextIdentifier value set here is stored at index 0 as given, and this method
            // itself performs no check on it.
            m_ContextIdentifier[0] = value;
        }
        
        /// <summary>
        /// Get value for ContextIdentifier
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public string GetFirst_ContextIdentifier(string defaultValue) {
            if (m_ContextIdentifier.Count == 0) {
                return defaultValue;
            }
            return m_ContextIdentifier[0];
        }
        
        /// <summary>
        /// Get value for ContextIdentifier
        /// </summary>
        public string GetFirst_ContextIdentifier() {
            if (m_ContextIdentifier.Count == 0) {
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }
        
        /// <summary>
        /// 0008,0105 - MappingResource.
        /// </summary>
        private CS m_MappingResource;
        
        /// <summary>
        /// MappingResource.
        /// </summary>
        public CS MappingResource {
            get {
                return m_MappingResource;
            }
        }
        
        /// <summary>
        /// Set value for MappingResource
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_MappingResource(string value) {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        
        /// <summary>
        /// Get value for MappingResource
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public string GetFirst_MappingResource(string defaultValue) {
            if (m_MappingResource.Count == 0) {
                return defaultValue;
            }
            return m_MappingResource[0];
        }
        
        /// <summary>
        /// Get value for MappingResource
        /// </summary>
        public string GetFirst_MappingResource() {
            if (m_MappingResource.Count == 0) {
                throw new System.ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];
        }
        
        /// <summary>
        /// 0008,0106 - ContextGroupVersion.
        /// </summary>
        private DT m_ContextGroupVersion;
        
        /// <summary>
        /// ContextGroupVersion.
        /// </summary>
        public DT ContextGroupVersion {
            // ContextGroupVersion holds DicomDateTime values instead of strings, so its Set_ and
            // GetFirst_ methods take and return DicomDateTime.
            get {
                return m_ContextGroupVersion;
            }
        }
        
        /// <summary>
        /// Set value for ContextGroupVersion
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
            // Follows the same Empty, Count, index order as the string setters, and the
            // DicomDateTime passed in is stored at index 0.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        
        /// <summary>
        /// Get value for ContextGroupVersion
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
            // When Count is 0 this returns the caller's own DicomDateTime; the method builds no
            // value of its own.
            if (m_ContextGroupVersion.Count == 0) {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }
        
        /// <summary>
        /// Get value for ContextGroupVersion
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion() {
            if (m_ContextGroupVersion.Count == 0) {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }
        
        /// <summary>
        /// 0008,010B - ContextGroupExtensionFlag.
        /// </summary>
        private CS m_ContextGroupExtensionFlag;
        
        /// <summary>
        /// ContextGroupExtensionFlag.
        /// </summary>
        public CS ContextGroupExtensionFlag {
            get {
                return m_ContextGroupExtensionFlag;
            }
        }
        
        /// <summary>
        /// Set value for ContextGroupExtensionFlag
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_ContextGroupExtensionFlag(string value) {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        
        /// <summary>
        /// Get value for ContextGroupExtensionFlag
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
            if (m_ContextGroupExtensionFlag.Count == 0) {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }
        
        /// <summary>
        /// Get value for ContextGroupExtensionFlag
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag() {
            if (m_ContextGroupExtensionFlag.Count == 0) {
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }
        
        /// <summary>
        /// 0008,0107 - ContextGroupLocalVersion.
        /// </summary>
        private DT m_ContextGroupLocalVersion;
        
        /// <summary>
        /// ContextGroupLocalVersion.
        /// </summary>
        public DT ContextGroupLocalVersion {
            // ContextGroupLocalVersion is the second DT field, and it is read under case 0x0107.
            get {
                return m_ContextGroupLocalVersion;
            }
        }
        
        /// <summary>
        /// Set value for ContextGroupLocalVersion
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        
        /// <summary>
        /// Get value for ContextGroupLocalVersion
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
            if (m_ContextGroupLocalVersion.Count == 0) {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }
        
        /// <summary>
        /// Get value for ContextGroupLocalVersion
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion() {
            if (m_ContextGroupLocalVersion.Count == 0) {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }
        
        /// <summary>
        /// 0008,010D - ContextGroupExtensionCreatorUID.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;
        
        /// <summary>
        /// ContextGroupExtensionCreatorUID.
        /// </summary>
        public UI ContextGroupExtensionCreatorUID {
            // ContextGroupExtensionCreatorUID is the only UI element, and ReadGroup0008 passes
            // typeof(UI) for 0x010D.
            get {
                return m_ContextGroupExtensionCreatorUID;
            }
        }
        
        /// <summary>
        /// Set value for ContextGroupExtensionCreatorUID
        /// </summary>
        /// <param name="value">Value</param>
        public void Set_ContextGroupExtensionCreatorUID(string value) {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        
        /// <summary>
        /// Get value for ContextGroupExtensionCreatorUID
        /// </summary>
        /// <param name="defaultValue">Default</param>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        
        /// <summary>
        /// Get value for ContextGroupExtensionCreatorUID
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID() {
            // This is the last of the ten throwing getters. All ten share the Count == 0 check and
            // differ only in the field and the message.
            if (m_ContextGroupExtensionCreatorUID.Count == 0) {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public Item() {
            // Create must run here so that every field holds an element before any accessor, Read,
            // Write, CopyTo or Validate touches it. Copy relies on this too, because it builds its
            // target with new Item().
            Create();
        }
        
        /// <summary>
        /// Create
        /// Create each of the DICOM Data Elements that are directly contained in this module.
        /// </summary>
        private void Create() {
            // 0008,0100 - CodeValue.
            m_CodeValue = new SH(DicomTag.CodeValue);
            // Every element is created Optional, so under DoWrite's rule an element is sent only
            // once it has a value: Count 0 is skipped and Count 1 is added. Setting an element's
            // Mandatory to ReqEmpty or DontSend changes that outcome.
            m_CodeValue.Mandatory = Mandatories.Optional;
            
            // 0008,0102 - CodingSchemeDesignator.
            m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            
            // 0008,0103 - CodingSchemeVersion.
            m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            
            // 0008,0104 - CodeMeaning.
            m_CodeMeaning = new LO(DicomTag.CodeMeaning);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            
            // 0008,010F - ContextIdentifier.
            m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            
            // 0008,0105 - MappingResource.
            m_MappingResource = new CS(DicomTag.MappingResource);
            m_MappingResource.Mandatory = Mandatories.Optional;
            
            // 0008,0106 - ContextGroupVersion.
            m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
            // The two DT fields get the same Optional setting as the string fields. Create sets
            // only the tag and Mandatory of each element and stores no value.
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            
            // 0008,010B - ContextGroupExtensionFlag.
            m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            
            // 0008,0107 - ContextGroupLocalVersion.
            m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            
            // 0008,010D - ContextGroupExtensionCreatorUID.
            m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        
        #endregion // Constructor
        #region Write
        
        /// <summary>
        /// Write to file
        /// </summary>
        /// <param name="outputSq">Data write to file</param>
        public void Write(SQ outputSq) {
            // AddItem is called unconditionally, before any element is checked, and DoWrite then
            // fills the Sequence it returns. Collection.Write calls this once per item, in list
            // order.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        /// <summary>
        /// Dump message for debug purpose
        /// </summary>
        /// <param name="margin">Margin</param>
        public string Dump(string margin) {
            return "Unimplemented";
        }

        #endregion // Write

        #region Copy
        /// <summary>
        /// Copy into
        /// </summary>
        /// <param name="to">Data</param>
        public Item CopyTo(Item to) {
            // Each element is copied through its own Copy and cast back to its type, and the
            // result replaces the field on to. The elements that to's Create had built are
            // dropped, not merged. Returning to lets Copy return the filled target directly.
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
        /// Copy
        /// </summary>
        public object Copy() {
            // Returns object rather than Item. Collection.CopyTo stores the result in its
            // ArrayList, and its indexer casts it back to Item.
            return CopyTo(new Item());
        }
        #endregion // Copy
        
        #region DataSet
        
        /// <summary>
        /// Write to file
        /// </summary>
        /// <param name="outputMsg">Data write to file</param>
        public void DoWrite(Sequence outputMsg) {
            // Each block applies one rule: DontSend is never added, ReqEmpty is added even with no
            // values, and any other setting is added only when Count is above 0. Example: an
            // Optional element with Count 0 is skipped, and with Count 1 it is added with
            // DupFlag.Replace.
            if (m_CodeValue.Mandatory != Mandatories.DontSend) {
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0)) {
                    outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0)) {
                    outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0)) {
                    outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0)) {
                    outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            // Elements are added in field order, so 0008,010F goes in before 0008,0105. Nothing in
            // this method sorts them.
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0)) {
                    outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend) {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0)) {
                    outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0)) {
                    outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0)) {
                    outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0)) {
                    outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            // This is the last block. An element added to Create needs its own block here, plus a
            // case in ReadGroup0008, a line in CopyTo and a line in Validate; otherwise it will
            // not be written, read, copied or checked.
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0)) {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        }
        
        /// <summary>
        /// Read from file
        /// </summary>
        /// <param name="group">Group read from file</param>
        private void ReadGroup0008(Group group) {
            // Read passes only group 0008 here, so the switch looks at the element number alone.
            foreach(DataElementBase element in group) {
                ushort elementnum = element.Tag.Element;
                // An element number with no case falls out of the switch and is ignored, and the
                // fields stay unchanged.
                switch (elementnum) {
                    case 0x0100:
                    {
                        // Each case passes a one-entry array holding the same type as its field,
                        // and the field goes in by ref so SetDataElement can assign a new element
                        // to it. Example: element 0x0100 selects m_CodeValue with typeof(SH).
                        Type[] types = {typeof(SH)};
                        SetDataElement(ref m_CodeValue, element, types);
                        break;
                    }
                    case 0x0102:
                    {
                        Type[] types = {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, element, types);
                        break;
                    }
                    case 0x0103:
                    {
                        Type[] types = {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeVersion, element, types);
                        break;
                    }
                    case 0x0104:
                    {
                        Type[] types = {typeof(LO)};
                        SetDataElement(ref m_CodeMeaning, element, types);
                        break;
                    }
                    // Case order does not matter to a switch. 0x010F sits here in field order,
                    // ahead of 0x0105.
                    case 0x010F:
                    {
                        Type[] types = {typeof(CS)};
                        SetDataElement(ref m_ContextIdentifier, element, types);
                        break;
                    }
                    case 0x0105:
                    {
                        Type[] types = {typeof(CS)};
                        SetDataElement(ref m_MappingResource, element, types);
                        break;
                    }
                    case 0x0106:
                    {
                        Type[] types = {typeof(DT)};
                        SetDataElement(ref m_ContextGroupVersion, element, types);
                        break;
                    }
                    case 0x010B:
                    {
                        Type[] types = {typeof(CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, element, types);
                        break;
                    }
                    case 0x0107:
                    {
                        Type[] types = {typeof(DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, element, types);
                        break;
                    }
                    case 0x010D:
                    {
                        Type[] types = {typeof(UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, types);
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Read from file
        /// </summary>
        /// <param name="inputMsg">Data read from file</param>
        public void Read(Sequence inputMsg) {
            // Groups other than 0x0008 are skipped, because all ten elements belong to group 0008.
            // Collection.Read builds a new Item, so Create has already run, and then calls this
            // once for each item in the input SQ.
            foreach(Group group in inputMsg) {
                ushort groupnum = group.GroupNumber;
                switch (groupnum) {
                    case 0x0008: ReadGroup0008(group); break;
                }
            }
        }
        
        #endregion // DataSet
        
        #region Validate
        /// <summary>
        /// Validate message
        /// </summary>
        public void Validate() {
            // Collection.Validate calls this for each item by index. The ten ValidateCount calls
            // run in field order, and if one throws, the calls after it are not reached.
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
            
        #endregion // Validate
    }
}
