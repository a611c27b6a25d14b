using System;
using LorbeRio.Common.Lib.DataElement;

namespace                 LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence {
    /// <summary>
    /// This class wraps the Iod module structures.
    /// </summary>
    public class Item : ItemBase 
    {
        /// <summary>
        /// Each attribute field is created in Create and replaced by CopyTo, so a reference taken
        /// from a property getter can stop tracking this item after a copy into it.
        /// </summary>
        private SH m_CodeValue;
        /// <summary>
        /// This is the CodeValue attribute property.
        /// </summary>
        public SH CodeValue {
            get {
                return m_CodeValue;
            } 
        }
        /// <summary>
        /// This method is used to set the CodeValue attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_CodeValue(string value) {
            // Set clears first and then sizes to one, so any earlier multiple values are dropped
            // and the attribute ends with exactly one value, even when the given string is null or
            // empty.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the CodeValue attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public string GetFirst_CodeValue(string defaultValue) {
            // An attribute that was read as present with zero values is treated the same as an
            // absent one here and yields the default.
            if (m_CodeValue.Count == 0) {
                return defaultValue;
            }            
            return m_CodeValue[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the CodeValue attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public string GetFirst_CodeValue() {
            // This overload throws rather than returning null, so callers that must tolerate
            // absence should use the defaulting overload.
            if (m_CodeValue.Count == 0) {
                throw new ApplicationException("CodeValue is empty");
            }            
            return m_CodeValue[0];
        }
        private SH m_CodingSchemeDesignator;
        /// <summary>
        /// This is the CodingSchemeDesignator attribute property.
        /// </summary>
        public SH CodingSchemeDesignator {
            get {
                return m_CodingSchemeDesignator;
            } 
        }
        /// <summary>
        /// This method is used to set the CodingSchemeDesignator attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_CodingSchemeDesignator(string value) {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the CodingSchemeDesignator attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public string GetFirst_CodingSchemeDesignator(string defaultValue) {
            if (m_CodingSchemeDesignator.Count == 0) {
                return defaultValue;
            }            
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the CodingSchemeDesignator attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public string GetFirst_CodingSchemeDesignator() {
            if (m_CodingSchemeDesignator.Count == 0) {
                throw new ApplicationException("CodingSchemeDesignator is empty");
            }            
            return m_CodingSchemeDesignator[0];
        }
        private SH m_CodingSchemeVersion;
        /// <summary>
        /// This is the CodingSchemeVersion attribute property.
        /// </summary>
        public SH CodingSchemeVersion {
            get {
                return m_CodingSchemeVersion;
            } 
        }
        /// <summary>
        /// This method is used to set the CodingSchemeVersion attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_CodingSchemeVersion(string value) {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the CodingSchemeVersion attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public string GetFirst_CodingSchemeVersion(string defaultValue) {
            if (m_CodingSchemeVersion.Count == 0) {
                return defaultValue;
            }            
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the CodingSchemeVersion attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public string GetFirst_CodingSchemeVersion() {
            if (m_CodingSchemeVersion.Count == 0) {
                throw new ApplicationException("CodingSchemeVersion is empty");
            }            
            return m_CodingSchemeVersion[0];
        }
        private LO m_CodeMeaning;
        /// <summary>
        /// This is the CodeMeaning attribute property.
        /// </summary>
        public LO CodeMeaning {
            get {
                return m_CodeMeaning;
            } 
        }
        /// <summary>
        /// This method is used to set the CodeMeaning attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_CodeMeaning(string value) {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the CodeMeaning attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public string GetFirst_CodeMeaning(string defaultValue) {
            if (m_CodeMeaning.Count == 0) {
                return defaultValue;
            }            
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the CodeMeaning attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public string GetFirst_CodeMeaning() {
            if (m_CodeMeaning.Count == 0) {
                throw new ApplicationException("CodeMeaning is empty");
            }            
            return m_CodeMeaning[0];
        }
        private CS m_ContextIdentifier;
        /// <summary>
        /// This is the ContextIdentifier attribute property.
        /// </summary>
        public CS ContextIdentifier {
            get {
                return m_ContextIdentifier;
            } 
        }
        /// <summary>
        /// This method is used to set the ContextIdentifier attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_ContextIdentifier(string value) {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextIdentifier attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public string GetFirst_ContextIdentifier(string defaultValue) {
            if (m_ContextIdentifier.Count == 0) {
                return defaultValue;
            }            
            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextIdentifier attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public string GetFirst_ContextIdentifier() {
            if (m_ContextIdentifier.Count == 0) {
                throw new ApplicationException("ContextIdentifier is empty");
            }            
            return m_ContextIdentifier[0];
        }
        private CS m_MappingResource;
        /// <summary>
        /// This is the MappingResource attribute property.
        /// </summary>
        public CS MappingResource {
            get {
                return m_MappingResource;
            } 
        }
        /// <summary>
        /// This method is used to set the MappingResource attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_MappingResource(string value) {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the MappingResource attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public string GetFirst_MappingResource(string defaultValue) {
            if (m_MappingResource.Count == 0) {
                return defaultValue;
            }            
            return m_MappingResource[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the MappingResource attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public string GetFirst_MappingResource() {
            if (m_MappingResource.Count == 0) {
                throw new ApplicationException("MappingResource is empty");
            }            
            return m_MappingResource[0];
        }
        private DT m_ContextGroupVersion;
        /// <summary>
        /// This is the ContextGroupVersion attribute property.
        /// </summary>
        public DT ContextGroupVersion {
            get {
                return m_ContextGroupVersion;
            } 
        }
        /// <summary>
        /// This method is used to set the ContextGroupVersion attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_ContextGroupVersion(DicomDateTime value) {
            // The version attributes hold DicomDateTime values rather than strings, so both setter
            // and getters take and return that type.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextGroupVersion attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
            if (m_ContextGroupVersion.Count == 0) {
                return defaultValue;
            }            
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextGroupVersion attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public DicomDateTime GetFirst_ContextGroupVersion() {
            if (m_ContextGroupVersion.Count == 0) {
                throw new ApplicationException("ContextGroupVersion is empty");
            }            
            return m_ContextGroupVersion[0];
        }
        private CS m_ContextGroupExtensionFlag;
        /// <summary>
        /// This is the ContextGroupExtensionFlag attribute property.
        /// </summary>
        public CS ContextGroupExtensionFlag {
            get {
                return m_ContextGroupExtensionFlag;
            } 
        }
        /// <summary>
        /// This method is used to set the ContextGroupExtensionFlag attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_ContextGroupExtensionFlag(string value) {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextGroupExtensionFlag attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
            if (m_ContextGroupExtensionFlag.Count == 0) {
                return defaultValue;
            }            
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextGroupExtensionFlag attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public string GetFirst_ContextGroupExtensionFlag() {
            if (m_ContextGroupExtensionFlag.Count == 0) {
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            }            
            return m_ContextGroupExtensionFlag[0];
        }
        private DT m_ContextGroupLocalVersion;
        /// <summary>
        /// This is the ContextGroupLocalVersion attribute property.
        /// </summary>
        public DT ContextGroupLocalVersion {
            get {
                return m_ContextGroupLocalVersion;
            } 
        }
        /// <summary>
        /// This method is used to set the ContextGroupLocalVersion attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_ContextGroupLocalVersion(DicomDateTime value) {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextGroupLocalVersion attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
            if (m_ContextGroupLocalVersion.Count == 0) {
                return defaultValue;
            }            
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextGroupLocalVersion attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public DicomDateTime GetFirst_ContextGroupLocalVersion() {
            if (m_ContextGroupLocalVersion.Count == 0) {
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            }            
            return m_ContextGroupLocalVersion[0];
        }
        private UI m_ContextGroupExtensionCreatorUID;
        /// <summary>
        /// This is the ContextGroupExtensionCreatorUID attribute property.
        /// </summary>
        public UI ContextGroupExtensionCreatorUID {
            get {
                return m_ContextGroupExtensionCreatorUID;
            } 
        }
        /// <summary>
        /// This method is used to set the ContextGroupExtensionCreatorUID attribute replacing any existing value(s).
        /// It will always make the attribute present with just the provided single value.
        /// </summary>
        /// <param name="value">This is what to set.</param>
        public void Set_ContextGroupExtensionCreatorUID(string value) {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextGroupExtensionCreatorUID attribute property.
        /// </summary>
        /// <param name="defaultValue">The value to return if no value is present.</param>
        /// <returns>The Value if any else the specified default.</returns>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) {
                return defaultValue;
            }            
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// This method gets the first elements value, if present, of the ContextGroupExtensionCreatorUID attribute property.
        /// </summary>
        /// <returns>The value.</returns>
        /// <exception> Throws an exception if value missing.</exception>
        public string GetFirst_ContextGroupExtensionCreatorUID() {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) {
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }            
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// The nested sequence collection starts empty, and its Mandatory setting governs whether
        /// DoWrite emits it.
        /// </summary>
        private ProtocolContextSequence.Collection m_ProtocolContextSequence;
        /// <summary>
        /// This is the ProtocolContextSequence attribute property.
        /// </summary>
        public ProtocolContextSequence.Collection ProtocolContextSequence {
            get {
                return m_ProtocolContextSequence;
            } 
        }
        /// <summary>
        /// This method makes sure at least one ProtocolContextSequence exists and returns the first one.
        /// It should be used with extreme care because it can cause attributes to be brought into existence.
        /// </summary>
        public ProtocolContextSequence.Item GetAppend_ProtocolContextSequence() {
            // Calling this on an empty collection adds an item that DoWrite will then write, so
            // even a read-only caller changes the output.
            if (m_ProtocolContextSequence.Count == 0) {
                m_ProtocolContextSequence.Append();
            }
            // Only the first item is returned; any further items already present are left
            // untouched and ignored here.
            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// This method gets the first ProtocolContextSequence item and throws an exception if it is missing.
        /// </summary>
        /// <returns>The property value.</returns>
        /// <exception> ApplicationException if missing.</exception>
        public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence() {
            if (m_ProtocolContextSequence.Count == 0) {
                throw new ApplicationException("ProtocolContextSequence is empty");
            }            
            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// This method gets the first ProtocolContextSequence item or the default if it is missing.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The property value or the default if missing.</returns>
        public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(ProtocolContextSequence.Item defaultValue) {
            if (m_ProtocolContextSequence.Count == 0) {
                return defaultValue;
            }            
            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// The constructor.
        /// </summary>
        public Item() {
            // All attribute fields are built here, so every field is non-null for the other
            // members to use.
            Create();
        }
        private void Create() {
            // Every attribute starts optional and empty; with that setting DoWrite emits an
            // attribute only once it holds at least one value.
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
            // The full namespace is spelled out because the property named ProtocolContextSequence
            // would hide the nested namespace of the same name inside this class.
            m_ProtocolContextSequence = new Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Collection();
        }
        /// <summary>
        /// This method writes the item into the output Sequence.
        /// </summary>
        /// <param name="outputSq">The Sequence.</param>
        public void Write(SQ outputSq) {
            // A new item is added to the sequence on every call, so writing the same object twice
            // gives two items.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
        /// <summary>
        /// This method dumps the contents of this object.
        /// </summary>
        public string Dump(string margin) {
            return "Unimplemented";
        }
        /// <summary>
        /// Copy this object to the provided object.
        /// </summary>
        /// <param name="to">Copy to here.</param>
        /// <returns>Object copied to.</returns>
        public Item CopyTo(Item to) {
            // Each attribute is replaced by a copy in the target rather than shared, so later Set
            // calls on either object leave the other unchanged.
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
            // The nested collection copy deep-copies its items through their own Copy, but its
            // Mandatory setting starts at the collection default.
            to.m_ProtocolContextSequence = m_ProtocolContextSequence.Copy();
            return to;        
        }
        /// <summary>
        /// This method returns a copy of this object.
        /// </summary>
        /// <returns>A copy.</returns>
        public object Copy() {
            // Copy returns object, so callers must cast the result back to Item.
            return CopyTo(new Item());
        }
        /// <summary>
        /// This method writes the object to the output message.
        /// </summary>
        /// <param name="outputMsg">The output message.</param>
        public void DoWrite(Sequence outputMsg) {
            // DontSend suppresses an attribute even when it holds values; ReqEmpty forces it out
            // even when empty; any other setting writes it only when it has values.
            if (m_CodeValue.Mandatory != Mandatories.DontSend) {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
                    // Replace means an attribute already in the output message with the same tag
                    // is overwritten instead of duplicated.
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
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
            // The nested sequence follows the same send rules but writes its own sequence element
            // instead of being added directly.
            if (m_ProtocolContextSequence.Mandatory != Mandatories.DontSend) {
                if (m_ProtocolContextSequence.Mandatory == Mandatories.ReqEmpty || m_ProtocolContextSequence.Count > 0) {
                   m_ProtocolContextSequence.Write(outputMsg);
                }
            }
        }
        private void ReadGroup0008(Group group) {
            // Elements not matched below are skipped silently, so unknown tags in group 0x0008 are
            // dropped on read and are not written back.
            foreach (DataElementBase dataElement in group) {
                ushort elemNbr = dataElement.Tag.Element;
                switch (elemNbr) {
                    case 256: {
                        // Only an element already of the listed type is meant to replace the
                        // field; the check itself happens in SetDataElement.
                        Type[] supported = { typeof(SH) };
                        SetDataElement(ref m_CodeValue, dataElement, supported);
                    }
                    break;
                    case 258: {
                        Type[] supported = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeDesignator, dataElement, supported);
                    }
                    break;
                    case 259: {
                        Type[] supported = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeVersion, dataElement, supported);
                    }
                    break;
                    case 260: {
                        Type[] supported = { typeof(LO) };
                        SetDataElement(ref m_CodeMeaning, dataElement, supported);
                    }
                    break;
                    // Element 271 is hex 010F; the cases follow the element numbers in decimal,
                    // not the declaration order of the fields.
                    case 271: {
                        Type[] supported = { typeof(CS) };
                        SetDataElement(ref m_ContextIdentifier, dataElement, supported);
                    }
                    break;
                    case 261: {
                        Type[] supported = { typeof(CS) };
                        SetDataElement(ref m_MappingResource, dataElement, supported);
                    }
                    break;
                    case 262: {
                        Type[] supported = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupVersion, dataElement, supported);
                    }
                    break;
                    case 267: {
                        Type[] supported = { typeof(CS) };
                        SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, supported);
                    }
                    break;
                    case 263: {
                        Type[] supported = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupLocalVersion, dataElement, supported);
                    }
                    break;
                    case 269: {
                        Type[] supported = { typeof(UI) };
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, supported);
                    }
                    break;
                }
            }
        }
        private void ReadGroup0040(Group group) {
            foreach (DataElementBase dataElement in group) {
                ushort elemNbr = dataElement.Tag.Element;
                switch (elemNbr) {
                    // Element 1088 is hex 0440; a non-sequence element with that number is ignored
                    // instead of raising an error.
                    case 1088: {
                        if (dataElement is SQ) {
                            // Read appends to the existing nested collection, so reading into an
                            // item that already has entries keeps them.
                            m_ProtocolContextSequence.Read((SQ)dataElement);
                        }
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// This method reads the input message to this object.
        /// </summary>
        /// <param name="inputMsg">The input message.</param>
        public void Read(Sequence inputMsg) {
            // Group numbers are compared in decimal, so 64 here is group 0x0040; all other groups
            // are ignored.
            foreach (Group group in inputMsg) {
                switch (group.GroupNumber) {
                    case 8: {
                        ReadGroup0008(group);
                    }
                    break;
                    case 64: {
                        ReadGroup0040(group);
                    }
                    break;
                }                
            }
        }
        /// <summary>
        /// This method validates the object data. Throws an exception if data bad.
        /// </summary>
        public void Validate() {
            // Each attribute checks its own value count; the first failure throws and the
            // remaining attributes are not checked.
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
            m_ProtocolContextSequence.Validate();
        }
    }
}
