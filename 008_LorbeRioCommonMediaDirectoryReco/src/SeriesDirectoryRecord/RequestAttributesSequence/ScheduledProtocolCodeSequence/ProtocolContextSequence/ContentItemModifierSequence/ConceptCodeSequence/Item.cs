/*
 * Holds the ten code-related data elements of group 0008 for one sequence item, each kept in its
 * own typed element object that Create builds with its tag and marks optional. Callers fill
 * elements through the Set_ methods or through Read, which walks the groups of an incoming
 * Sequence and hands each recognised element to SetDataElement. Values are read back through the
 * GetFirst_ methods, which look only at the first value. Write and DoWrite go the other way: they
 * emit each element that holds values or is marked ReqEmpty into an item of an output sequence.
 * CopyTo and Copy duplicate every element into another Item.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;



namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence {
    /// <summary>
    /// All ten fields are assigned only in Create and CopyTo, so every accessor depends on the
    /// constructor having run Create first.
    /// </summary>
    public class Item : ItemBase {
        //(0008,0100)
        private SH m_CodeValue;
        public SH                      CodeValue                        { get { return m_CodeValue; } }
        /// <summary>
        /// Empty runs first, then Count is set to 1, then index 0 is written. Whatever values the
        /// element held before, it ends up with exactly this one value. Calling it twice keeps only
        /// the second value.
        /// </summary>
        public void Set_CodeValue(string value) {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[ 0 ] = value;
        }
        /// <summary>
        /// Looks only at index 0, so any further values the element holds are ignored. When Count
        /// is 0 the caller's fallback is returned unchanged. For example, an element emptied by
        /// Empty() gives back the defaultValue argument.
        /// </summary>
        public string GetFirst_CodeValue( string defaultValue ) {
            if ( m_CodeValue.Count == 0 )
                return defaultValue;
            return m_CodeValue[ 0 ];
        }
        /// <summary>
        /// Use this overload where an empty element is an error. It throws ApplicationException
        /// naming the element instead of returning a fallback.
        /// </summary>
        public string GetFirst_CodeValue() {
            if ( m_CodeValue.Count == 0 )
                throw new ApplicationException( "CodeValue is empty" );
            return m_CodeValue[ 0 ];
        }

        //(0008,0102)
        private SH m_CodingSchemeDesignator;
        public SH                      CodingSchemeDesignator                        { get { return m_CodingSchemeDesignator; } }
        /// <summary>
        /// Follows the same pattern as Set_CodeValue: the element is cleared and left holding only
        /// this value.
        /// </summary>
        public void Set_CodingSchemeDesignator(string value) {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[ 0 ] = value;
        }
        public string GetFirst_CodingSchemeDesignator( string defaultValue ) {
            if ( m_CodingSchemeDesignator.Count == 0 )
                return defaultValue;
            return m_CodingSchemeDesignator[ 0 ];
        }
        public string GetFirst_CodingSchemeDesignator() {
            if ( m_CodingSchemeDesignator.Count == 0 )
                throw new ApplicationException( "CodingSchemeDesignator is empty" );
            return m_CodingSchemeDesignator[ 0 ];
        }

        //(0008,0103)
        private SH m_CodingSchemeVersion;
        public SH                      CodingSchemeVersion                        { get { return m_CodingSchemeVersion; } }
        /// <summary>
        /// Any earlier values are replaced by this single value.
        /// </summary>
        public void Set_CodingSchemeVersion(string value) {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[ 0 ] = value;
        }
        public string GetFirst_CodingSchemeVersion( string defaultValue ) {
            if ( m_CodingSchemeVersion.Count == 0 )
                return defaultValue;
            return m_CodingSchemeVersion[ 0 ];
        }
        public string GetFirst_CodingSchemeVersion() {
            if ( m_CodingSchemeVersion.Count == 0 )
                throw new ApplicationException( "CodingSchemeVersion is empty" );
            return m_CodingSchemeVersion[ 0 ];
        }

        //(0008,0104)
        private LO m_CodeMeaning;
        public LO                      CodeMeaning                        { get { return m_CodeMeaning; } }
        /// <summary>
        /// The element is typed LO, not SH like the three before it, but the replace-with-one-value
        /// steps are the same.
        /// </summary>
        public void Set_CodeMeaning(string value) {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[ 0 ] = value;
        }
        public string GetFirst_CodeMeaning( string defaultValue ) {
            if ( m_CodeMeaning.Count == 0 )
                return defaultValue;
            return m_CodeMeaning[ 0 ];
        }
        public string GetFirst_CodeMeaning() {
            if ( m_CodeMeaning.Count == 0 )
                throw new ApplicationException( "CodeMeaning is empty" );
            return m_CodeMeaning[ 0 ];
        }

        //(0008,010F)
        private CS m_ContextIdentifier;
        /// <summary>
        /// Tag 0x010F is declared ahead of 0x0105. This same order is kept in Create, DoWrite,
        /// ReadGroup0008 and Validate.
        /// </summary>
        public CS                      ContextIdentifier                        { get { return m_ContextIdentifier; } }
        public void Set_ContextIdentifier(string value) {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[ 0 ] = value;
        }
        public string GetFirst_ContextIdentifier( string defaultValue ) {
            if ( m_ContextIdentifier.Count == 0 )
                return defaultValue;
            return m_ContextIdentifier[ 0 ];
        }
        public string GetFirst_ContextIdentifier() {
            if ( m_ContextIdentifier.Count == 0 )
                throw new ApplicationException( "ContextIdentifier is empty" );
            return m_ContextIdentifier[ 0 ];
        }

        //(0008,0105)
        private CS m_MappingResource;
        public CS                      MappingResource                        { get { return m_MappingResource; } }
        public void Set_MappingResource(string value) {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[ 0 ] = value;
        }
        public string GetFirst_MappingResource( string defaultValue ) {
            if ( m_MappingResource.Count == 0 )
                return defaultValue;
            return m_MappingResource[ 0 ];
        }
        public string GetFirst_MappingResource() {
            if ( m_MappingResource.Count == 0 )
                throw new ApplicationException( "MappingResource is empty" );
            return m_MappingResource[ 0 ];
        }

        //(0008,0106)
        private DT m_ContextGroupVersion;
        public DT                      ContextGroupVersion                        { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// This setter takes a DicomDateTime, not a string, to match the DT element. The getters
        /// below return that type as well.
        /// </summary>
        public void Set_ContextGroupVersion( DicomDateTime value ) {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[ 0 ] = value;
        }
        /// <summary>
        /// With Count 0 this returns the supplied DicomDateTime. Otherwise it returns the first
        /// stored value.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue ) {
            if ( m_ContextGroupVersion.Count == 0 )
                return defaultValue;
            return m_ContextGroupVersion[ 0 ];
        }
        public DicomDateTime GetFirst_ContextGroupVersion() {
            if ( m_ContextGroupVersion.Count == 0 )
                throw new ApplicationException( "ContextGroupVersion is empty" );
            return m_ContextGroupVersion[ 0 ];
        }

        //(0008,010B)
        private CS m_ContextGroupExtensionFlag;
        public CS                      ContextGroupExtensionFlag                        { get { return m_ContextGroupExtensionFlag; } }
        public void Set_ContextGroupExtensionFlag(string value) {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[ 0 ] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag( string defaultValue ) {
            if ( m_ContextGroupExtensionFlag.Count == 0 )
                return defaultValue;
            return m_ContextGroupExtensionFlag[ 0 ];
        }
        public string GetFirst_ContextGroupExtensionFlag() {
            if ( m_ContextGroupExtensionFlag.Count == 0 )
                throw new ApplicationException( "ContextGroupExtensionFlag is empty" );
            return m_ContextGroupExtensionFlag[ 0 ];
        }

        //(0008,0107)
        private DT m_ContextGroupLocalVersion;
        public DT                      ContextGroupLocalVersion                        { get { return m_ContextGroupLocalVersion; } }
        /// <summary>
        /// Uses the same DT-typed pattern as Set_ContextGroupVersion, with tag 0x0107 instead of
        /// 0x0106.
        /// </summary>
        public void Set_ContextGroupLocalVersion( DicomDateTime value ) {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[ 0 ] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue ) {
            if ( m_ContextGroupLocalVersion.Count == 0 )
                return defaultValue;
            return m_ContextGroupLocalVersion[ 0 ];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion() {
            if ( m_ContextGroupLocalVersion.Count == 0 )
                throw new ApplicationException( "ContextGroupLocalVersion is empty" );
            return m_ContextGroupLocalVersion[ 0 ];
        }

        //(0008,010D)
        private UI m_ContextGroupExtensionCreatorUID;
        public UI                      ContextGroupExtensionCreatorUID                        { get { return m_ContextGroupExtensionCreatorUID; } }
        /// <summary>
        /// After this call the UI element holds exactly one value, as with the string setters
        /// above.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value) {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[ 0 ] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue ) {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[ 0 ];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID() {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
                throw new ApplicationException( "ContextGroupExtensionCreatorUID is empty" );
            return m_ContextGroupExtensionCreatorUID[ 0 ];
        }

        /// <summary>
        /// Create must run here because no field has an initializer. Without it, every property,
        /// setter, getter, DoWrite and Validate would touch an unassigned element.
        /// </summary>
        public Item() {
            Create();
        }

        /// <summary>
        /// Each tag number packs the group into the high 16 bits and the element into the low 16.
        /// For example, 0x00080104 is group 0x0008, element 0x0104, which is the pair Read and
        /// ReadGroup0008 match on. Every element is marked Optional, so DoWrite sends it only once
        /// it holds at least one value.
        /// </summary>
        private void Create() {

            m_CodeValue                          = new SH( 0x00080100 );
            m_CodeValue.Mandatory                = Mandatories.Optional;

            m_CodingSchemeDesignator             = new SH( 0x00080102 );
            m_CodingSchemeDesignator.Mandatory   = Mandatories.Optional;

            m_CodingSchemeVersion                = new SH( 0x00080103 );
            m_CodingSchemeVersion.Mandatory      = Mandatories.Optional;

            m_CodeMeaning                        = new LO( 0x00080104 );
            m_CodeMeaning.Mandatory              = Mandatories.Optional;

            m_ContextIdentifier                  = new CS( 0x0008010F );
            m_ContextIdentifier.Mandatory        = Mandatories.Optional;

            m_MappingResource                    = new CS( 0x00080105 );
            m_MappingResource.Mandatory          = Mandatories.Optional;

            m_ContextGroupVersion                = new DT( 0x00080106 );
            m_ContextGroupVersion.Mandatory      = Mandatories.Optional;

            m_ContextGroupExtensionFlag          = new CS( 0x0008010B );
            m_ContextGroupExtensionFlag.Mandatory      = Mandatories.Optional;

            m_ContextGroupLocalVersion           = new DT( 0x00080107 );
            m_ContextGroupLocalVersion.Mandatory      = Mandatories.Optional;

            m_ContextGroupExtensionCreatorUID    = new UI( 0x0008010D );
            m_ContextGroupExtensionCreatorUID.Mandatory      = Mandatories.Optional;

        }
        /// <summary>
        /// AddItem appends a new item to outputSq on every call, so writing the same Item twice
        /// produces two items. DoWrite then fills the new item.
        /// </summary>
        public void Write(SQ outputSq) {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite( outputMsg );
        }
        public string Dump(string margin) {
            return "Unimplemented";
        }

        /// <summary>
        /// Each of the ten fields of the target is replaced with a Copy() of this item's element.
        /// The elements that the target's own Create built are dropped. It returns the target, so
        /// Copy can hand back the filled Item in one expression.
        /// </summary>
        public Item CopyTo( Item to ) {
            to.m_CodeValue                          = (SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator             = (SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion                = (SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning                        = (LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier                  = (CS)m_ContextIdentifier.Copy();
            to.m_MappingResource                    = (CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion                = (DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag          = (CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion           = (DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID    = (UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
        /// <summary>
        /// Builds a new Item, which first runs Create, then overwrites all its fields through
        /// CopyTo. The result is typed object, so callers must cast it back to Item.
        /// </summary>
        public object Copy() {
            return CopyTo( new Item() );
        }
        
        /// <summary>
        /// Each element goes through the same two checks. An element marked DontSend is never
        /// written, even when it holds values. Otherwise it is written when it is marked ReqEmpty
        /// or when its Count is above 0. For example, CodeValue is Optional from Create: with Count
        /// 0 it is skipped, and after Set_CodeValue it is written. Every Add passes
        /// Sequence.DupFlag.Replace.
        /// </summary>
        public void DoWrite(Sequence outputMsg) {
            if (m_CodeValue.Mandatory != Mandatories.DontSend) {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty ||
                    m_CodeValue.Count > 0)
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ||
                    m_CodingSchemeDesignator.Count > 0)
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ||
                    m_CodingSchemeVersion.Count > 0)
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ||
                    m_CodeMeaning.Count > 0)
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ||
                    m_ContextIdentifier.Count > 0)
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend) {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty ||
                    m_MappingResource.Count > 0)
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }
            // The two DT elements use the same rule. Whether an element is written depends only on
            // Mandatory and Count, never on the kind of value it holds.
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ||
                    m_ContextGroupVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
            if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
                if ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ||
                    m_ContextGroupExtensionFlag.Count > 0 )
                    outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
            }
            if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
                if ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ||
                    m_ContextGroupLocalVersion.Count > 0)
                    outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
            }
            // This is the last of the ten checks. Elements reach outputMsg in the field order, not
            // in ascending tag order.
            if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
                if ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ||
                    m_ContextGroupExtensionCreatorUID.Count > 0 )
                    outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
            }
        }
        /// <summary>
        /// Read has already picked group 0x0008, so only the low 16-bit element number is matched
        /// here. Elements with any other number fall out of the switch untouched. If the same
        /// element number appears twice, the later SetDataElement call runs last.
        /// </summary>
        private void ReadGroup0008(Group group) {
            foreach (DataElementBase de in group) {
                switch (de.Tag.Element) {
                    // Each field is passed by ref together with the type it holds, so the helper
                    // can assign straight into the field.
                    case 0x0100:    SetDataElement( ref m_CodeValue, de, typeof(SH) ); break;
                    case 0x0102:    SetDataElement( ref m_CodingSchemeDesignator, de, typeof(SH) ); break;
                    case 0x0103:    SetDataElement( ref m_CodingSchemeVersion, de, typeof(SH) ); break;
                    case 0x0104:    SetDataElement( ref m_CodeMeaning, de, typeof(LO) ); break;
                    case 0x010F:    SetDataElement( ref m_ContextIdentifier, de, typeof(CS) ); break;
                    case 0x0105:    SetDataElement( ref m_MappingResource, de, typeof(CS) ); break;
                    case 0x0106:    SetDataElement( ref m_ContextGroupVersion, de, typeof(DT) ); break;
                    case 0x010B:    SetDataElement( ref m_ContextGroupExtensionFlag, de, typeof(CS) ); break;
                    case 0x0107:    SetDataElement( ref m_ContextGroupLocalVersion, de, typeof(DT) ); break;
                    case 0x010D:    SetDataElement( ref m_ContextGroupExtensionCreatorUID, de, typeof(UI) ); break;
                }
            }
        }
        /// <summary>
        /// Only group 0x0008 is read, and every other group is skipped. Fields are not cleared
        /// first, so an element missing from inputMsg keeps whatever value it had from Set_ calls
        /// or an earlier Read.
        /// </summary>
        public void Read(Sequence inputMsg) {
            foreach (Group group in inputMsg) {
                switch (group.GroupNumber) {
                    case 0x0008:    ReadGroup0008( group ); break;
                }
            }
        }
        /// <summary>
        /// Runs ValidateCount on all ten elements in the same order as DoWrite. Call it after Read
        /// or the Set_ methods to check the counts that were loaded.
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
