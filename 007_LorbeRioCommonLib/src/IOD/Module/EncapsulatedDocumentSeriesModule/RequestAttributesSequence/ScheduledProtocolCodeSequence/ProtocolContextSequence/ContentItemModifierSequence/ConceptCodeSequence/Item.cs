using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
    /// <summary>
    /// <para>A Code Sequence that identifies a concept about this Content Item Value.</para>
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Each field below holds one coded attribute of this item. Create assigns every field, so
        /// after construction none of them is null, even if no value was ever set or read.
        /// </summary>
        SH m_CodeValue;
        SH m_CodingSchemeDesignator;
        SH m_CodingSchemeVersion;
        LO m_CodeMeaning;
        CS m_ContextIdentifier;
        CS m_MappingResource;
        DT m_ContextGroupVersion;
        CS m_ContextGroupExtensionFlag;
        DT m_ContextGroupLocalVersion;
        UI m_ContextGroupExtensionCreatorUID;

        #region Attribute Accessors
        /// <summary>
        /// Returns the live SH object, not a copy. Changing its Count or values changes what
        /// DoWrite sends and what Validate checks.
        /// </summary>
        public SH CodeValue
        {
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Clear and set 1st element of type SH
        /// </summary>
        /// <param name="value"></param>
        public void Set_CodeValue( string value)
        {
            // Empty runs before Count is set so that a value from an earlier call cannot survive.
            // Calling this twice leaves exactly one value, the last one.
            m_CodeValue.Empty() ;
            // The count must be at least 1 before index 0 is assigned. Without this step, the
            // assignment below would write past the value list.
            m_CodeValue.Count = 1 ;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type SH
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public string GetFirst_CodeValue( string defaultValue)
        {
            // A count of zero means the attribute was never set, or was read as empty. In that
            // case the caller's fallback is returned instead of throwing.
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type SH if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public string GetFirst_CodeValue()
        {
            // This overload is for callers that treat an absent value as an error. A count of zero
            // raises ApplicationException here; it is never turned into null or an empty string.
            if (m_CodeValue.Count == 0)
            {
                throw new ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0] ;
        }
        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }
        /// <summary>
        /// Clear and set 1st element of type SH
        /// </summary>
        /// <param name="value"></param>
        public void Set_CodingSchemeDesignator( string value)
        {
            m_CodingSchemeDesignator.Empty() ;
            m_CodingSchemeDesignator.Count = 1 ;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type SH
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public string GetFirst_CodingSchemeDesignator( string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type SH if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0] ;
        }
        public SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }
        /// <summary>
        /// Clear and set 1st element of type SH
        /// </summary>
        /// <param name="value"></param>
        public void Set_CodingSchemeVersion( string value)
        {
            m_CodingSchemeVersion.Empty() ;
            m_CodingSchemeVersion.Count = 1 ;
            m_CodingSchemeVersion[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type SH
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public string GetFirst_CodingSchemeVersion( string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type SH if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0] ;
        }
        public LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }
        /// <summary>
        /// Clear and set 1st element of type LO
        /// </summary>
        /// <param name="value"></param>
        public void Set_CodeMeaning( string value)
        {
            m_CodeMeaning.Empty() ;
            m_CodeMeaning.Count = 1 ;
            m_CodeMeaning[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type LO
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public string GetFirst_CodeMeaning( string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type LO if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0] ;
        }
        public CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }
        /// <summary>
        /// Clear and set 1st element of type CS
        /// </summary>
        /// <param name="value"></param>
        public void Set_ContextIdentifier( string value)
        {
            m_ContextIdentifier.Empty() ;
            m_ContextIdentifier.Count = 1 ;
            m_ContextIdentifier[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type CS
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public string GetFirst_ContextIdentifier( string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextIdentifier[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type CS if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            {
                throw new ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0] ;
        }
        public CS MappingResource
        {
            get { return m_MappingResource; }
        }
        /// <summary>
        /// Clear and set 1st element of type CS
        /// </summary>
        /// <param name="value"></param>
        public void Set_MappingResource( string value)
        {
            m_MappingResource.Empty() ;
            m_MappingResource.Count = 1 ;
            m_MappingResource[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type CS
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public string GetFirst_MappingResource( string defaultValue)
        {
            if (m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            return m_MappingResource[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type CS if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0] ;
        }
        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }
        /// <summary>
        /// Clear and set 1st element of type DT
        /// </summary>
        /// <param name="value"></param>
        public void Set_ContextGroupVersion( DicomDateTime value)
        {
            m_ContextGroupVersion.Empty() ;
            m_ContextGroupVersion.Count = 1 ;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type DT
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue)
        {
            // For the DT fields, the fallback is returned unchanged. Passing a DicomDateTime here
            // never stores it into the attribute.
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type DT if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0] ;
        }
        public CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }
        /// <summary>
        /// Clear and set 1st element of type CS
        /// </summary>
        /// <param name="value"></param>
        public void Set_ContextGroupExtensionFlag( string value)
        {
            m_ContextGroupExtensionFlag.Empty() ;
            m_ContextGroupExtensionFlag.Count = 1 ;
            m_ContextGroupExtensionFlag[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type CS
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public string GetFirst_ContextGroupExtensionFlag( string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type CS if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0] ;
        }
        public DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }
        /// <summary>
        /// Clear and set 1st element of type DT
        /// </summary>
        /// <param name="value"></param>
        public void Set_ContextGroupLocalVersion( DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty() ;
            m_ContextGroupLocalVersion.Count = 1 ;
            m_ContextGroupLocalVersion[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type DT
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type DT if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0] ;
        }
        public UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        /// <summary>
        /// Clear and set 1st element of type UI
        /// </summary>
        /// <param name="value"></param>
        public void Set_ContextGroupExtensionCreatorUID( string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty() ;
            m_ContextGroupExtensionCreatorUID.Count = 1 ;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        /// <summary>
        /// Retrieve 1st element of type UI
        /// </summary>
        /// <param name="defaultValue">Value if attribute has zero elements</param>
        /// <returns>First element of value type or defaultValue if attribute has zero elements</returns>
        public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0] ;
        }
        /// <summary>
        /// Retrieve 1st element of type UI if it exists
        /// </summary>
        /// <returns>First element of value type</returns>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0] ;
        }
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public Item() {
            // All fields are created here, so every accessor, Set_ method and DoWrite can assume
            // non-null members from the moment construction ends.
            Create();
        }
        /// <summary>
        /// Create all data elements and sequences and attach them to parent attributes.
        /// Private members are created last.
        /// </summary>
        private void Create() {
            // Each tag is cast from a 32-bit group/element pair. For example, 0x00080100u is group
            // 0x0008 and element 0x0100, which ReadGroup0008 matches by element number alone.
            m_CodeValue = new SH((DicomTag)0x00080100u);
            // Optional means DoWrite sends this attribute only when it holds at least one value.
            // ReqEmpty would send it even when empty, and DontSend would never send it.
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO((DicomTag)0x00080104u);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            // The tags are not created in ascending element order. Create, CopyTo and DoWrite all
            // follow this same field order, so a new field has to be added to each of them.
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
        /// Write Item to DICOM dataset stream
        /// </summary>
        /// <param name="outputSq">DICOM dataset to write item to</param>
        public void Write( SQ outputSq) {
            // Each call appends a new item to the sequence rather than replacing one. Writing the
            // same Item twice therefore produces two sequence items.
            Sequence item = outputSq.AddItem();
            DoWrite(item);
        }
        /// <summary>
        /// Dump Item to a string with indentation
        /// </summary>
        /// <param name="margin">string of blank characters that precedes each line</param>
        /// <returns>string containing formatted Item</returns>
        public string Dump( string margin ) {
            return "Unimplemented";
        }
        /// <summary>
        /// Copy this Item to another one
        /// </summary>
        /// <param name="to">Destination of Copy</param>
        /// <returns>Item with everything copied</returns>
        public Item CopyTo( Item to) {
            // Every field is replaced with a copy of its own, so later changes on either Item do
            // not reach the other. Fields that exist in the target only are overwritten, not
            // merged.
            to.m_CodeValue = (SH)m_CodeValue.Copy() ;
            to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy() ;
            to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy() ;
            to.m_CodeMeaning = (LO)m_CodeMeaning.Copy() ;
            to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy() ;
            to.m_MappingResource = (CS)m_MappingResource.Copy() ;
            to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy() ;
            to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy() ;
            to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy() ;
            to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy() ;
            // Returns the same object that was passed in, so calls can be chained. A null target
            // fails at the first assignment.
            return to;
        }
        /// <summary>
        /// Copy this Item
        /// </summary>
        /// <returns>An exact copy of this Item</returns>
        public object Copy() 
        {
            // The new Item already has its own fields from Create, and CopyTo replaces all ten of
            // them. The return type is object, so callers need a cast to Item.
            return CopyTo(new Item());
        }
        /// <summary>
        /// Write this Item to a Sequence object (dataset or data item)
        /// </summary>
        /// <param name="outputMsg">Output dataset or data item</param>
        public void DoWrite( Sequence outputMsg ) {
            // An attribute is written only if it is not DontSend and it is either ReqEmpty or
            // holds at least one value. With the Optional setting from Create, empty attributes
            // are left out.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                {
					// Replace overwrites an element with the same tag that is already in
					// outputMsg. Calling DoWrite again on the same target therefore does not
					// duplicate elements.
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                {
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                {
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                {
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                {
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                {
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                {
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                {
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                {
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                {
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }
        #region Read Methods
        /// <summary>
        /// Read objects that belong to the group
        /// </summary>
        /// <param name="group">Group of data elements to read</param>
        private void ReadGroup0008( Group group) {
            // Elements in this group that are not listed below are skipped without any error. Only
            // the element number is compared, because Read sends this method group 0x0008 only.
            foreach (DataElementBase dataElement in group)
            {    
                ushort element = dataElement.Tag.Element;
                switch ( element ) {
                case 0x0100: /* CodeValue */
                    // The allowed-type array is passed to SetDataElement so that the incoming
                    // element is accepted as SH. The ref argument lets SetDataElement replace the
                    // field object itself.
                    Type[] types = new Type[] {typeof( SH)};
                    SetDataElement( ref m_CodeValue, dataElement, types);
                break;
                case 0x0102: /* CodingSchemeDesignator */
                    Type[] types1 = new Type[] {typeof( SH)};
                    SetDataElement( ref m_CodingSchemeDesignator, dataElement, types1);
                break;
                case 0x0103: /* CodingSchemeVersion */
                    Type[] types2 = new Type[] {typeof( SH)};
                    SetDataElement( ref m_CodingSchemeVersion, dataElement, types2);
                break;
                case 0x0104: /* CodeMeaning */
                    Type[] types3 = new Type[] {typeof( LO)};
                    SetDataElement( ref m_CodeMeaning, dataElement, types3);
                break;
                case 0x010F: /* ContextIdentifier */
                    Type[] types4 = new Type[] {typeof( CS)};
                    SetDataElement( ref m_ContextIdentifier, dataElement, types4);
                break;
                case 0x0105: /* MappingResource */
                    Type[] types5 = new Type[] {typeof( CS)};
                    SetDataElement( ref m_MappingResource, dataElement, types5);
                break;
                case 0x0106: /* ContextGroupVersion */
                    Type[] types6 = new Type[] {typeof( DT)};
                    SetDataElement( ref m_ContextGroupVersion, dataElement, types6);
                break;
                case 0x010B: /* ContextGroupExtensionFlag */
                    Type[] types7 = new Type[] {typeof( CS)};
                    SetDataElement( ref m_ContextGroupExtensionFlag, dataElement, types7);
                break;
                case 0x0107: /* ContextGroupLocalVersion */
                    Type[] types8 = new Type[] {typeof( DT)};
                    SetDataElement( ref m_ContextGroupLocalVersion, dataElement, types8);
                break;
                case 0x010D: /* ContextGroupExtensionCreatorUID */
                    Type[] types9 = new Type[] {typeof( UI)};
                    SetDataElement( ref m_ContextGroupExtensionCreatorUID, dataElement, types9);
                break;
                } /* switch */
            } /* Group */
        }
        /// <summary>
        /// Read the data from a sequence item or dataset
        /// </summary>
        /// <param name="inputMsg">dataset or sequence item to read</param>
        public void Read( Sequence inputMsg) {
            // Only group 0x0008 is read. Elements in any other group of the input are ignored, and
            // fields with no matching element keep whatever they held before.
            foreach (Group group in inputMsg) {
                ushort groupNumber = group.GroupNumber;
                switch ( groupNumber ) {
                case 0x0008:
                    ReadGroup0008(group);
                break;
                }/* switch */
            } /* foreach group */
        }
        #endregion
        /// <summary>
        /// Validate all data elements in this Item
        /// </summary>
        public void Validate()
        {
            // Each attribute's value count is checked on its own. What a failed check does is up
            // to ValidateCount, and nothing here catches it.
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
