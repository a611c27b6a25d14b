using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
    /// <summary>
    /// One entry of the ConceptCodeSequence: a coded concept with its coding scheme, meaning and
    /// context group details, each kept as a typed data element.
    /// </summary>
    public class Item: ItemBase {
        //
        // Private Item Members
        //
        private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;        // #C ShortString - Coded values
        private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;        // #C ShortString - Scheme that defines code
        private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;        // #C ShortString - Version of coding scheme used to encode data
        private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;        // #C LongString - Meaning of value
        private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;        // #C CS - Uniquely identifies context group above
        private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;        // #C CS - Specifies that retired mapping resource that defines this context group.
        private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;        // #C DateTime - Version of Context Group. Defined by LE only.
        private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;        // #C CS - Indicates that Context Group has extension - 'Y' or 'N'
        private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;        // #C DateTime - Version of Context Group. Defined by LE only.
        private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;        // #C UID - Defines unique namespace for concept unique only within a DICOM context group.
        //
        // Constructor
        //
        public Item() {
            // Every data element exists from construction, so the getters and DoWrite never see a
            // null field.
            Create();
        }

        void Create() {
                    //
                    // Create each private
                    //
                    m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080100);
                // All ten elements start as Optional; with no value they are left out of the
                // written output.
                m_CodeValue.Mandatory = Mandatories.Optional;
        
                    m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080102);
                m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
        
                    m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080103);
                m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
        
                    m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080104);
                m_CodeMeaning.Mandatory = Mandatories.Optional;
        
                    m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010F);
                m_ContextIdentifier.Mandatory = Mandatories.Optional;
        
                    m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080105);
                m_MappingResource.Mandatory = Mandatories.Optional;
        
                    m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080106);
                m_ContextGroupVersion.Mandatory = Mandatories.Optional;
        
                    m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010B);
                m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
        
                    m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080107);
                m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
        
                    m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010D);
                m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        

        }
        //
        // Read
        //
        public void Read(Sequence inputMsg) {
            // Only group 0008 is handled; elements in any other group of the item are ignored on
            // read.
            foreach (Group group in inputMsg) {
                ushort groupNum = group.GroupNumber;
                switch (groupNum)
                {            case 8:
                    ReadGroup0008(group);
                    break;
                    
                }
            }
        }
        //
        // Write
        //
        public void Write(SQ outputSq) {
            // create the Item, and pass Item.Sequence interface to DoWrite for each element to write itself
            Sequence item = outputSq.AddItem();
            // Each call adds a new item to outputSq; writing the same Item twice produces two
            // entries.
            DoWrite(item);
        }

        public string Dump(string margin) 
        {
            // Returns the same fixed text for every item, so Collection.Dump prints no element
            // values.
            return "Unimplemented";
        }
        //
        // Validation
        //
        public void Validate() {
            
            // Validate the optionality of each data element
            m_CodeValue.ValidateCount();
            // Checks each element's value count against its optionality; any exception from an
            // element propagates and skips the checks after it.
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

        /// <summary>
        /// Copy each data element of this item into another item.
        /// </summary>
        /// <returns>the target item</returns>
        public Item CopyTo(Item to) {
            // Each element is copied and then cast back to its own type, so the target gets its
            // own instances and shares nothing with the source.
            to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        } // Copy
        /// <summary>
        /// Returns object, so callers need a cast to Item.
        /// </summary>
        public object Copy() {
            return CopyTo(new Item());
        } // Copy



        public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
            // DontSend suppresses the element even when it holds values.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                // ReqEmpty forces the element out even with no value; otherwise only elements that
                // hold at least one value are written.
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                {
                    // Replace means a second write into the same item overwrites this tag instead
                    // of adding a duplicate.
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
        
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
        
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
        
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
        
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
        
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
        
                }
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
        
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
        
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
        
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
        
                }
            }
        }
        /// <summary>
        /// Matches on the element number only, since the group is already known to be 0008.
        /// </summary>
        private void ReadGroup0008(Group group) {
            
        
            foreach (DataElementBase de in group) {
                ushort element = de.Tag.Element;
                // Element numbers not listed below are skipped without error.
                switch(@element) {
                    
                    
                    
                    case (ushort)0x0100:    // Code Value
                        
                        // SetDataElement receives the field by ref and the expected types, so the
                        // element read from the message can take the place of the field.
                        SetDataElement(ref m_CodeValue, de, new Type[]{typeof(DataElement.SH)});
                        
                        
                        break;
                    case (ushort)0x0102:    // Coding Scheme Designator
                        
                        SetDataElement(ref m_CodingSchemeDesignator, de, new Type[]{typeof(DataElement.SH)});
                        
                        
                        break;
                    case (ushort)0x0103:    // Coding Scheme Version
                        
                        SetDataElement(ref m_CodingSchemeVersion, de, new Type[]{typeof(DataElement.SH)});
                        
                        
                        break;
                    case (ushort)0x0104:    // Code Meaning
                        
                        SetDataElement(ref m_CodeMeaning, de, new Type[]{typeof(DataElement.LO)});
                        
                        
                        break;
                    // Listed out of numeric order; the switch does not depend on case order.
                    case (ushort)0x010F:    // Context Identifier
                        
                        SetDataElement(ref m_ContextIdentifier, de, new Type[]{typeof(DataElement.CS)});
                        
                        
                        break;
                    case (ushort)0x0105:    // Mapping Resource
                        
                        SetDataElement(ref m_MappingResource, de, new Type[]{typeof(DataElement.CS)});
                        
                        
                        break;
                    case (ushort)0x0106:    // Context Group Version
                        
                        SetDataElement(ref m_ContextGroupVersion, de, new Type[]{typeof(DataElement.DT)});
                        
                        
                        break;
                    case (ushort)0x010B:    // Context Group Extension Flag
                        
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, new Type[]{typeof(DataElement.CS)});
                        
                        
                        break;
                    case (ushort)0x0107:    // Context Group Local Version
                        
                        SetDataElement(ref m_ContextGroupLocalVersion, de, new Type[]{typeof(DataElement.DT)});
                        
                        
                        break;
                    case (ushort)0x010D:    // Context Group Extension Creator UID
                        
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new Type[]{typeof(DataElement.UI)});
                        
                        
                        break;
        
                }
            }
        }

        #region Item Properties
        
        
        
        /// <summary>
        /// Gives the live element, so edits through it change this item directly.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.SH CodeValue {
            get { return m_CodeValue; }
        }

        // Sets the first value in the CodeValue DE, clearing the DE, if needed
        public void Set_CodeValue(string value) 
        {
            // Clearing first, then setting the count to 1, leaves exactly one value: any earlier
            // values are dropped, not kept behind the new one.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public string GetFirst_CodeValue(string defaultValue) {
            // An element that has no value gives the default; only the first of several values is
            // ever returned.
            if (m_CodeValue.Count == 0)
                return defaultValue;
            
            return m_CodeValue[0];
        }
        
        // Return the first value, or throw an exception if missing
        public string GetFirst_CodeValue() 
        {
            // Use this overload when a missing value is an error; it throws ApplicationException
            // instead of returning a default.
            if (m_CodeValue.Count == 0)
                throw(new System.ApplicationException("CodeValue is empty"));
            
            return m_CodeValue[0];
        }

        
        

        
        
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator {
            get { return m_CodingSchemeDesignator; }
        }

        // Sets the first value in the CodingSchemeDesignator DE, clearing the DE, if needed
        public void Set_CodingSchemeDesignator(string value) 
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public string GetFirst_CodingSchemeDesignator(string defaultValue) {
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            
            return m_CodingSchemeDesignator[0];
        }
        
        // Return the first value, or throw an exception if missing
        public string GetFirst_CodingSchemeDesignator() 
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw(new System.ApplicationException("CodingSchemeDesignator is empty"));
            
            return m_CodingSchemeDesignator[0];
        }

        
        

        
        
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion {
            get { return m_CodingSchemeVersion; }
        }

        // Sets the first value in the CodingSchemeVersion DE, clearing the DE, if needed
        public void Set_CodingSchemeVersion(string value) 
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public string GetFirst_CodingSchemeVersion(string defaultValue) {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            
            return m_CodingSchemeVersion[0];
        }
        
        // Return the first value, or throw an exception if missing
        public string GetFirst_CodingSchemeVersion() 
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw(new System.ApplicationException("CodingSchemeVersion is empty"));
            
            return m_CodingSchemeVersion[0];
        }

        
        

        
        
        public LorbeRio.Common.Lib.DataElement.LO CodeMeaning {
            get { return m_CodeMeaning; }
        }

        // Sets the first value in the CodeMeaning DE, clearing the DE, if needed
        public void Set_CodeMeaning(string value) 
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public string GetFirst_CodeMeaning(string defaultValue) {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;
            
            return m_CodeMeaning[0];
        }
        
        // Return the first value, or throw an exception if missing
        public string GetFirst_CodeMeaning() 
        {
            if (m_CodeMeaning.Count == 0)
                throw(new System.ApplicationException("CodeMeaning is empty"));
            
            return m_CodeMeaning[0];
        }

        
        

        
        
        public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier {
            get { return m_ContextIdentifier; }
        }

        // Sets the first value in the ContextIdentifier DE, clearing the DE, if needed
        public void Set_ContextIdentifier(string value) 
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public string GetFirst_ContextIdentifier(string defaultValue) {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;
            
            return m_ContextIdentifier[0];
        }
        
        // Return the first value, or throw an exception if missing
        public string GetFirst_ContextIdentifier() 
        {
            if (m_ContextIdentifier.Count == 0)
                throw(new System.ApplicationException("ContextIdentifier is empty"));
            
            return m_ContextIdentifier[0];
        }

        
        

        
        
        public LorbeRio.Common.Lib.DataElement.CS MappingResource {
            get { return m_MappingResource; }
        }

        // Sets the first value in the MappingResource DE, clearing the DE, if needed
        public void Set_MappingResource(string value) 
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public string GetFirst_MappingResource(string defaultValue) {
            if (m_MappingResource.Count == 0)
                return defaultValue;
            
            return m_MappingResource[0];
        }
        
        // Return the first value, or throw an exception if missing
        public string GetFirst_MappingResource() 
        {
            if (m_MappingResource.Count == 0)
                throw(new System.ApplicationException("MappingResource is empty"));
            
            return m_MappingResource[0];
        }

        
        

        
        
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion {
            get { return m_ContextGroupVersion; }
        }

        // Sets the first value in the ContextGroupVersion DE, clearing the DE, if needed
        public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) 
        {
            // Date-time elements take a DicomDateTime value, not a string; it is stored as the
            // only value, as with the string setters.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
            // Returns the caller's default unchanged when the element has no value.
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            
            return m_ContextGroupVersion[0];
        }
        
        // Return the first value, or throw an exception if missing
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion() 
        {
            if (m_ContextGroupVersion.Count == 0)
                throw(new System.ApplicationException("ContextGroupVersion is empty"));
            
            return m_ContextGroupVersion[0];
        }

        
        

        
        
        public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag {
            get { return m_ContextGroupExtensionFlag; }
        }

        // Sets the first value in the ContextGroupExtensionFlag DE, clearing the DE, if needed
        public void Set_ContextGroupExtensionFlag(string value) 
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            
            return m_ContextGroupExtensionFlag[0];
        }
        
        // Return the first value, or throw an exception if missing
        public string GetFirst_ContextGroupExtensionFlag() 
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw(new System.ApplicationException("ContextGroupExtensionFlag is empty"));
            
            return m_ContextGroupExtensionFlag[0];
        }

        
        

        
        
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion {
            get { return m_ContextGroupLocalVersion; }
        }

        // Sets the first value in the ContextGroupLocalVersion DE, clearing the DE, if needed
        public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) 
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            
            return m_ContextGroupLocalVersion[0];
        }
        
        // Return the first value, or throw an exception if missing
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion() 
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw(new System.ApplicationException("ContextGroupLocalVersion is empty"));
            
            return m_ContextGroupLocalVersion[0];
        }

        
        

        
        
        public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID {
            get { return m_ContextGroupExtensionCreatorUID; }
        }

        // Sets the first value in the ContextGroupExtensionCreatorUID DE, clearing the DE, if needed
        public void Set_ContextGroupExtensionCreatorUID(string value) 
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
            
        }
        
        // Return the first value, or the defaultValue if not present
         public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            
            return m_ContextGroupExtensionCreatorUID[0];
        }
        
        // Return the first value, or throw an exception if missing
        public string GetFirst_ContextGroupExtensionCreatorUID() 
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw(new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"));
            
            return m_ContextGroupExtensionCreatorUID[0];
        }

        
        #endregion
    }
}
