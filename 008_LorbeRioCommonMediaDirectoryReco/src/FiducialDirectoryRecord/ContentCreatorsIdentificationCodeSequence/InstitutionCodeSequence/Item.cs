/*
 * Holds one sequence item of ten data elements, all tagged in group 0x0008, each kept in a typed
 * element object (SH, LO, CS, DT or UI). The constructor builds every element with its tag and
 * marks it Optional. Values arrive through the Set_ methods or through Read, which walks an
 * incoming Sequence and routes group 0x0008 elements to fields by element number. Write appends a
 * new item to an SQ, and DoWrite fills it with only the elements that their Mandatory setting and
 * value count allow. CopyTo, Copy and Validate each work field by field over the same ten members.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence {
    /// <summary>
    /// Every field is exposed three ways: a property returning the element object itself, a Set_
    /// method that replaces its values with a single one, and two GetFirst_ overloads that read
    /// value 0 and differ only in how they treat an empty element.
    /// </summary>
    public class  Item : ItemBase {
        /// <summary>
        /// The getter hands out the live field object, so changing its Count or values through this
        /// reference changes what DoWrite later emits.
        /// </summary>
        public SH CodeValue {
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Clears the element, sets Count to 1, then writes slot 0, so any earlier values are
        /// dropped. For example, an element holding two values "A" and "B" holds only "X" with
        /// Count 1 after Set_CodeValue("X").
        /// </summary>
        public void Set_CodeValue( string  value ) { m_CodeValue.Empty(); m_CodeValue.Count = 1; m_CodeValue[0] = value; }
        /// <summary>
        /// Never throws on an empty element. When Count is 0 it returns the caller's defaultValue,
        /// which may itself be null; otherwise it returns value 0 and ignores any further values.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue) {
             return m_CodeValue.Count == 0 ? defaultValue : m_CodeValue[0];
        }
        /// <summary>
        /// Unlike the overload above, this one throws ApplicationException naming the field when
        /// Count is 0, so use it only where a value must already be present.
        /// </summary>
        public string GetFirst_CodeValue() {
            if ( m_CodeValue.Count == 0 ) throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        /// <summary>
        /// The members from here through ContextGroupExtensionCreatorUID repeat the CodeValue
        /// pattern for their own field and element type.
        /// </summary>
        public SH CodingSchemeDesignator {
            get { return m_CodingSchemeDesignator; }
        }
        public void Set_CodingSchemeDesignator( string  value ) { m_CodingSchemeDesignator.Empty(); m_CodingSchemeDesignator.Count = 1; m_CodingSchemeDesignator[0] = value; }
        public string GetFirst_CodingSchemeDesignator(string defaultValue) {
             return m_CodingSchemeDesignator.Count == 0 ? defaultValue : m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator() {
            if ( m_CodingSchemeDesignator.Count == 0 ) throw new ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        public SH CodingSchemeVersion {
            get { return m_CodingSchemeVersion; }
        }
        public void Set_CodingSchemeVersion( string  value ) { m_CodingSchemeVersion.Empty(); m_CodingSchemeVersion.Count = 1; m_CodingSchemeVersion[0] = value; }
        public string GetFirst_CodingSchemeVersion(string defaultValue) {
             return m_CodingSchemeVersion.Count == 0 ? defaultValue : m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion() {
            if ( m_CodingSchemeVersion.Count == 0 ) throw new ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        public LO CodeMeaning {
            get { return m_CodeMeaning; }
        }
        public void Set_CodeMeaning( string  value ) { m_CodeMeaning.Empty(); m_CodeMeaning.Count = 1; m_CodeMeaning[0] = value; }
        public string GetFirst_CodeMeaning(string defaultValue) {
             return m_CodeMeaning.Count == 0 ? defaultValue : m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning() {
            if ( m_CodeMeaning.Count == 0 ) throw new ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        public CS ContextIdentifier {
            get { return m_ContextIdentifier; }
        }
        public void Set_ContextIdentifier( string  value ) { m_ContextIdentifier.Empty(); m_ContextIdentifier.Count = 1; m_ContextIdentifier[0] = value; }
        public string GetFirst_ContextIdentifier(string defaultValue) {
             return m_ContextIdentifier.Count == 0 ? defaultValue : m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier() {
            if ( m_ContextIdentifier.Count == 0 ) throw new ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        public CS MappingResource {
            get { return m_MappingResource; }
        }
        public void Set_MappingResource( string  value ) { m_MappingResource.Empty(); m_MappingResource.Count = 1; m_MappingResource[0] = value; }
        public string GetFirst_MappingResource(string defaultValue) {
             return m_MappingResource.Count == 0 ? defaultValue : m_MappingResource[0];
        }
        public string GetFirst_MappingResource() {
            if ( m_MappingResource.Count == 0 ) throw new ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        public DT ContextGroupVersion {
            get { return m_ContextGroupVersion; }
        }
        /// <summary>
        /// The DT fields take and return DicomDateTime rather than string; otherwise the set and
        /// get rules match the string fields.
        /// </summary>
        public void Set_ContextGroupVersion( DicomDateTime  value ) { m_ContextGroupVersion.Empty(); m_ContextGroupVersion.Count = 1; m_ContextGroupVersion[0] = value; }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
             return m_ContextGroupVersion.Count == 0 ? defaultValue : m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion() {
            if ( m_ContextGroupVersion.Count == 0 ) throw new ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        public CS ContextGroupExtensionFlag {
            get { return m_ContextGroupExtensionFlag; }
        }
        public void Set_ContextGroupExtensionFlag( string  value ) { m_ContextGroupExtensionFlag.Empty(); m_ContextGroupExtensionFlag.Count = 1; m_ContextGroupExtensionFlag[0] = value; }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
             return m_ContextGroupExtensionFlag.Count == 0 ? defaultValue : m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag() {
            if ( m_ContextGroupExtensionFlag.Count == 0 ) throw new ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        public DT ContextGroupLocalVersion {
            get { return m_ContextGroupLocalVersion; }
        }
        public void Set_ContextGroupLocalVersion( DicomDateTime  value ) { m_ContextGroupLocalVersion.Empty(); m_ContextGroupLocalVersion.Count = 1; m_ContextGroupLocalVersion[0] = value; }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
             return m_ContextGroupLocalVersion.Count == 0 ? defaultValue : m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion() {
            if ( m_ContextGroupLocalVersion.Count == 0 ) throw new ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        public UI ContextGroupExtensionCreatorUID {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        public void Set_ContextGroupExtensionCreatorUID( string  value ) { m_ContextGroupExtensionCreatorUID.Empty(); m_ContextGroupExtensionCreatorUID.Count = 1; m_ContextGroupExtensionCreatorUID[0] = value; }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
             return m_ContextGroupExtensionCreatorUID.Count == 0 ? defaultValue : m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID() {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 ) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Create fills these fields. CopyTo later replaces them on its target object, and Read
        /// passes them by ref to SetDataElement.
        /// </summary>
        private SH   m_CodeValue;
        private SH   m_CodingSchemeDesignator;
        private SH   m_CodingSchemeVersion;
        private LO   m_CodeMeaning;
        private CS   m_ContextIdentifier;
        private CS   m_MappingResource;
        private DT   m_ContextGroupVersion;
        private CS   m_ContextGroupExtensionFlag;
        private DT   m_ContextGroupLocalVersion;
        private UI   m_ContextGroupExtensionCreatorUID;
        /// <summary>
        /// Building the element objects up front means no getter, setter or DoWrite call meets a
        /// null field on a fresh Item.
        /// </summary>
        public Item()   { Create();  }
        /// <summary>
        /// Each element number here matches a case in ReadGroup0008, so a field built with a given
        /// tag is the one Read fills for that tag. Marking every element Optional means DoWrite
        /// sends an element only once it has at least one value, unless a caller changes Mandatory
        /// through the property.
        /// </summary>
        private void Create() {
            m_CodeValue = new SH( new DicomTag(0x0008,0x0100) );
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH( new DicomTag(0x0008,0x0102) );
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH( new DicomTag(0x0008,0x0103) );
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO( new DicomTag(0x0008,0x0104) );
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS( new DicomTag(0x0008,0x010F) );
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS( new DicomTag(0x0008,0x0105) );
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT( new DicomTag(0x0008,0x0106) );
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS( new DicomTag(0x0008,0x010B) );
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT( new DicomTag(0x0008,0x0107) );
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI( new DicomTag(0x0008,0x010D) );
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// AddItem supplies the item Sequence that DoWrite fills. The item is appended before any
        /// element is checked, so an Item with every field empty and Optional still adds an empty
        /// item to outputSq.
        /// </summary>
        public void Write( SQ outputSq ) {
            Sequence  x = outputSq.AddItem();
            DoWrite(x);
        }
        public string Dump(string margin) {
            return "Unimplemented";
        }
        /// <summary>
        /// Assigns the result of each source element's Copy to the matching field of the target and
        /// returns the target for chaining. Because the target's fields are replaced rather than
        /// filled, an element object taken from the target's property before the call is no longer
        /// the one the target writes or reads.
        /// </summary>
        public Item   CopyTo(Item to) {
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
        /// Passes a freshly constructed Item, so the target's own Create-built fields are
        /// overwritten at once. The result is typed as object, and callers must cast it back to
        /// Item.
        /// </summary>
        public object Copy() {
            return CopyTo( new Item() );
        }
        /// <summary>
        /// Each element passes through two checks. DontSend always skips it. ReqEmpty always adds
        /// it, even with Count 0. Any other setting adds it only when Count is above 0. For
        /// example, a fresh Optional CodeValue is skipped, and after Set_CodeValue it is added.
        /// Elements are added in field order, not tag order, so 0x010F goes in before 0x0105.
        /// </summary>
        public void DoWrite( Sequence outputMsg ) {
            if ( m_CodeValue.Mandatory != Mandatories.DontSend )
                if( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)               outputMsg.Add(m_CodeValue);
            if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
                if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)               outputMsg.Add(m_CodingSchemeDesignator);
            if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
                if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)               outputMsg.Add(m_CodingSchemeVersion);
            if ( m_CodeMeaning.Mandatory != Mandatories.DontSend )
                if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)               outputMsg.Add(m_CodeMeaning);
            if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
                if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)               outputMsg.Add(m_ContextIdentifier);
            if ( m_MappingResource.Mandatory != Mandatories.DontSend )
                if( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)               outputMsg.Add(m_MappingResource);
            if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
                if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)               outputMsg.Add(m_ContextGroupVersion);
            if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
                if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)               outputMsg.Add(m_ContextGroupExtensionFlag);
            if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
                if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)               outputMsg.Add(m_ContextGroupLocalVersion);
            if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
                if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)               outputMsg.Add(m_ContextGroupExtensionCreatorUID);
        }
        /// <summary>
        /// Dispatches on the element number alone, because Read routes only group 0x0008 here.
        /// Element numbers with no case are ignored. If the same number appears twice,
        /// SetDataElement runs once per occurrence, and the later one is handled last. Each call
        /// passes the type that field expects, alongside the field by ref.
        /// </summary>
        private void ReadGroup0008(Group group) {
            foreach( DataElementBase d in group ) {
                switch( d.Tag.Element ) {
                    case 0x0100 :
                        SetDataElement( ref m_CodeValue, d, typeof(SH) );
                        break;
                    case 0x0102 :
                        SetDataElement( ref m_CodingSchemeDesignator, d, typeof(SH) );
                        break;
                    case 0x0103 :
                        SetDataElement( ref m_CodingSchemeVersion, d, typeof(SH) );
                        break;
                    case 0x0104 :
                        SetDataElement( ref m_CodeMeaning, d, typeof(LO) );
                        break;
                    case 0x010F :
                        SetDataElement( ref m_ContextIdentifier, d, typeof(CS) );
                        break;
                    case 0x0105 :
                        SetDataElement( ref m_MappingResource, d, typeof(CS) );
                        break;
                    case 0x0106 :
                        SetDataElement( ref m_ContextGroupVersion, d, typeof(DT) );
                        break;
                    case 0x010B :
                        SetDataElement( ref m_ContextGroupExtensionFlag, d, typeof(CS) );
                        break;
                    case 0x0107 :
                        SetDataElement( ref m_ContextGroupLocalVersion, d, typeof(DT) );
                        break;
                    case 0x010D :
                        SetDataElement( ref m_ContextGroupExtensionCreatorUID, d, typeof(UI) );
                        break;
                }
            }
        }
        /// <summary>
        /// Only group 0x0008 is read, and every other group is skipped. A field whose tag is absent
        /// from the input is never touched, so it keeps whatever value it held before Read, whether
        /// from Create, a Set_ call or an earlier Read.
        /// </summary>
        public void Read( Sequence inputMsg ) {
            foreach( Group g in inputMsg ) {            // Enum Datasets at each group
                switch( g.GroupNumber ) {
                    case 0x0008 :
                        ReadGroup0008( g );
                        break;
                }
            }
        }
        /// <summary>
        /// Runs ValidateCount on all ten elements in field order. What counts as valid and what
        /// happens on a failure are decided by the element classes, not by this method.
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
