/*
 * Holds one coded entry as ten group-0x0008 data elements (Item) and an ordered list of such
 * entries (Collection), and converts them to and from the library's SQ, Sequence and Group
 * structures. Reading runs from Collection.Read(SQ) through one new Item per Sequence, then
 * Item.Read, then ReadGroup0008, which dispatches on the element number. Writing runs from
 * Collection.Write(Sequence), which builds an SQ tagged 0x00080082, through Item.Write and then
 * DoWrite, which filters each element by its Mandatory setting and value count. Each Item owns its
 * element objects, and the copy methods build new ones through each element's Copy. Validation is
 * delegated item by item and element by element.
 */
namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.PerformingPhysicianIdentificationSequence.InstitutionCodeSequence
{
    using System;
    using System.Collections;
    using System.Text;
    using LorbeRio.Common.Lib.DataElement;

    public class Item : ItemBase
    {
        /// <summary>
        /// Each field holds one data element object built in Create with its fixed tag. The Set_
        /// methods change its values in place, while ReadGroup0008 and CopyTo may swap in a
        /// different object, so a reference taken earlier from a property can go stale.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
        private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
        private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
        private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
        private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
        private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
        private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
        private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
        private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
        private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;


        public LorbeRio.Common.Lib.DataElement.SH CodeValue
        {
            get { return m_CodeValue; }
        }

        /// <summary>
        /// Empty then Count = 1 makes the element hold exactly one value. Whatever values it had
        /// before, including several read from input, are dropped rather than kept alongside the
        /// new one.
        /// </summary>
        public void Set_CodeValue( string value )
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[ 0 ] = value;
        }

        /// <summary>
        /// Returns the caller's fallback instead of throwing when no value is present. Use this
        /// overload where the element may be absent after Read.
        /// </summary>
        public string GetFirst_CodeValue( string defaultValue )
        {
            if ( m_CodeValue.Count == 0 ) return defaultValue;
            return m_CodeValue[ 0 ];
        }

        /// <summary>
        /// Throws ApplicationException on an empty element, so call it only when a value is known
        /// to exist, for example after a Set_CodeValue call.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if ( m_CodeValue.Count == 0 ) throw new ApplicationException( "CodeValue is empty" );
            return m_CodeValue[ 0 ];
        }



        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }

        /// <summary>
        /// Same replace-with-one-value pattern as Set_CodeValue: any earlier values of this element
        /// are cleared first.
        /// </summary>
        public void Set_CodingSchemeDesignator( string value )
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[ 0 ] = value;
        }

        /// <summary>
        /// Empty element returns defaultValue; otherwise only the first of possibly several values
        /// is returned.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator( string defaultValue )
        {
            if ( m_CodingSchemeDesignator.Count == 0 ) return defaultValue;
            return m_CodingSchemeDesignator[ 0 ];
        }

        /// <summary>
        /// Throws ApplicationException when the element holds no value.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if ( m_CodingSchemeDesignator.Count == 0 ) throw new ApplicationException( "CodingSchemeDesignator is empty" );
            return m_CodingSchemeDesignator[ 0 ];
        }



        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }

        /// <summary>
        /// Clears the element, then stores this single value at index 0.
        /// </summary>
        public void Set_CodingSchemeVersion( string value )
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[ 0 ] = value;
        }

        public string GetFirst_CodingSchemeVersion( string defaultValue )
        {
            if ( m_CodingSchemeVersion.Count == 0 ) return defaultValue;
            return m_CodingSchemeVersion[ 0 ];
        }

        public string GetFirst_CodingSchemeVersion()
        {
            if ( m_CodingSchemeVersion.Count == 0 ) throw new ApplicationException( "CodingSchemeVersion is empty" );
            return m_CodingSchemeVersion[ 0 ];
        }



        public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }

        /// <summary>
        /// The element type here is LO rather than SH, but the replace-with-one-value behaviour is
        /// the same.
        /// </summary>
        public void Set_CodeMeaning( string value )
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[ 0 ] = value;
        }

        public string GetFirst_CodeMeaning( string defaultValue )
        {
            if ( m_CodeMeaning.Count == 0 ) return defaultValue;
            return m_CodeMeaning[ 0 ];
        }

        public string GetFirst_CodeMeaning()
        {
            if ( m_CodeMeaning.Count == 0 ) throw new ApplicationException( "CodeMeaning is empty" );
            return m_CodeMeaning[ 0 ];
        }



        public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }

        /// <summary>
        /// Stores one CS value after clearing any existing ones.
        /// </summary>
        public void Set_ContextIdentifier( string value )
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[ 0 ] = value;
        }

        public string GetFirst_ContextIdentifier( string defaultValue )
        {
            if ( m_ContextIdentifier.Count == 0 ) return defaultValue;
            return m_ContextIdentifier[ 0 ];
        }

        public string GetFirst_ContextIdentifier()
        {
            if ( m_ContextIdentifier.Count == 0 ) throw new ApplicationException( "ContextIdentifier is empty" );
            return m_ContextIdentifier[ 0 ];
        }



        public LorbeRio.Common.Lib.DataElement.CS MappingResource
        {
            get { return m_MappingResource; }
        }

        /// <summary>
        /// Stores one CS value after clearing any existing ones.
        /// </summary>
        public void Set_MappingResource( string value )
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[ 0 ] = value;
        }

        public string GetFirst_MappingResource( string defaultValue )
        {
            if ( m_MappingResource.Count == 0 ) return defaultValue;
            return m_MappingResource[ 0 ];
        }

        public string GetFirst_MappingResource()
        {
            if ( m_MappingResource.Count == 0 ) throw new ApplicationException( "MappingResource is empty" );
            return m_MappingResource[ 0 ];
        }



        public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }

        /// <summary>
        /// This element is DT, so it takes and returns DicomDateTime rather than string. Otherwise
        /// it follows the same clear-then-set-one pattern.
        /// </summary>
        public void Set_ContextGroupVersion( DicomDateTime value )
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[ 0 ] = value;
        }

        /// <summary>
        /// Returns the caller's DicomDateTime fallback when the element is empty.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue )
        {
            if ( m_ContextGroupVersion.Count == 0 ) return defaultValue;
            return m_ContextGroupVersion[ 0 ];
        }

        /// <summary>
        /// Throws ApplicationException when empty; otherwise returns the first DicomDateTime.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if ( m_ContextGroupVersion.Count == 0 ) throw new ApplicationException( "ContextGroupVersion is empty" );
            return m_ContextGroupVersion[ 0 ];
        }



        public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }

        /// <summary>
        /// Stores one CS value after clearing any existing ones.
        /// </summary>
        public void Set_ContextGroupExtensionFlag( string value )
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[ 0 ] = value;
        }

        public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
        {
            if ( m_ContextGroupExtensionFlag.Count == 0 ) return defaultValue;
            return m_ContextGroupExtensionFlag[ 0 ];
        }

        public string GetFirst_ContextGroupExtensionFlag()
        {
            if ( m_ContextGroupExtensionFlag.Count == 0 ) throw new ApplicationException( "ContextGroupExtensionFlag is empty" );
            return m_ContextGroupExtensionFlag[ 0 ];
        }



        public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }

        /// <summary>
        /// DicomDateTime setter. It replaces any prior values with this one.
        /// </summary>
        public void Set_ContextGroupLocalVersion( DicomDateTime value )
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[ 0 ] = value;
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue )
        {
            if ( m_ContextGroupLocalVersion.Count == 0 ) return defaultValue;
            return m_ContextGroupLocalVersion[ 0 ];
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if ( m_ContextGroupLocalVersion.Count == 0 ) throw new ApplicationException( "ContextGroupLocalVersion is empty" );
            return m_ContextGroupLocalVersion[ 0 ];
        }



        public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }

        /// <summary>
        /// Stores one UI value after clearing any existing ones.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID( string value )
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[ 0 ] = value;
        }

        public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 ) return defaultValue;
            return m_ContextGroupExtensionCreatorUID[ 0 ];
        }

        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 ) throw new ApplicationException( "ContextGroupExtensionCreatorUID is empty" );
            return m_ContextGroupExtensionCreatorUID[ 0 ];
        }



        /// <summary>
        /// Create runs here, so every element field is non-null once construction ends. The other
        /// methods dereference the fields without null checks and depend on this.
        /// </summary>
        public Item()
        {
            Create();
        }


        /// <summary>
        /// Each tag packs the group in the high 16 bits and the element in the low 16. For example,
        /// 0x00080100 is group 0x0008, element 0x0100, which matches the case ReadGroup0008 uses to
        /// route input back into this field. Every element starts as Optional, so DoWrite emits it
        /// only after it receives at least one value.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH( 0x00080100 );
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH( 0x00080102 );
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH( 0x00080103 );
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO( 0x00080104 );
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS( 0x0008010F );
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS( 0x00080105 );
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT( 0x00080106 );
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS( 0x0008010B );
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT( 0x00080107 );
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI( 0x0008010D );
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }


        /// <summary>
        /// AddItem appends a new item to the given SQ, and DoWrite fills it. Calling Write twice on
        /// the same SQ therefore produces two items.
        /// </summary>
        public void Write( LorbeRio.Common.Lib.DataElement.SQ outputSq )
        {
            LorbeRio.Common.Lib.DataElement.Sequence outputSeq = outputSq.AddItem();
            DoWrite( outputSeq );
        }

        public string Dump( string margin )
        {
            return ( "Unimplemented" );
        }


        /// <summary>
        /// Replaces each of the target's element objects with a copy of this item's element, cast
        /// back to its concrete type. The target's previous element objects are discarded rather
        /// than updated. Returns the target so the call can be chained, as Copy does.
        /// </summary>
        public Item CopyTo( Item to )
        {
            to.m_CodeValue = ( SH )m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = ( SH )m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = ( SH )m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = ( LO )m_CodeMeaning.Copy();
            to.m_ContextIdentifier = ( CS )m_ContextIdentifier.Copy();
            to.m_MappingResource = ( CS )m_MappingResource.Copy();
            to.m_ContextGroupVersion = ( DT )m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = ( CS )m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = ( DT )m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = ( UI )m_ContextGroupExtensionCreatorUID.Copy();
            return ( to );
        }

        /// <summary>
        /// Returns object, not Item, so a caller needing Item must cast.
        /// </summary>
        public object Copy()
        {
            return ( CopyTo( new Item() ) );
        }


        /// <summary>
        /// Per element: DontSend suppresses it entirely. ReqEmpty sends it even with no values. Any
        /// other setting sends it only when it has at least one value. For example, a new Item with
        /// only Set_CodeValue("X") called writes just the 0x0100 element, since the other nine are
        /// Optional with Count 0. Each Add passes the Replace duplicate flag.
        /// </summary>
        public void DoWrite( LorbeRio.Common.Lib.DataElement.Sequence outputMsg )
        {
            if ( m_CodeValue.Mandatory != Mandatories.DontSend ) {
                if ( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 ) outputMsg.Add( m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
            if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend ) {
                if ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 ) outputMsg.Add( m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
            if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend ) {
                if ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 ) outputMsg.Add( m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
            if ( m_CodeMeaning.Mandatory != Mandatories.DontSend ) {
                if ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 ) outputMsg.Add( m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
            if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend ) {
                if ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 ) outputMsg.Add( m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
            if ( m_MappingResource.Mandatory != Mandatories.DontSend ) {
                if ( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 ) outputMsg.Add( m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
            if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend ) {
                if ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 ) outputMsg.Add( m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
            if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend ) {
                if ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 ) outputMsg.Add( m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
            if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend ) {
                if ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 ) outputMsg.Add( m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
            if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend ) {
                if ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 ) outputMsg.Add( m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
            }
        }



        /// <summary>
        /// The caller has already filtered to group 0x0008, so only the element half of the tag is
        /// checked. Element numbers with no case fall through to default and are ignored.
        /// </summary>
        private void ReadGroup0008( LorbeRio.Common.Lib.DataElement.Group group )
        {
            foreach ( DataElementBase dataElementBase in group ) {
                ushort element = dataElementBase.Tag.Element;
                switch ( element ) {
                    case 0x0100:
                        // The field is passed by ref so the ItemBase helper can assign a new
                        // element object to it. The Type array lists the element class accepted
                        // for this tag.
                        SetDataElement( ref m_CodeValue, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.SH ) } );
                        break;
                    case 0x0102:
                        SetDataElement( ref m_CodingSchemeDesignator, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.SH ) } );
                        break;
                    case 0x0103:
                        SetDataElement( ref m_CodingSchemeVersion, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.SH ) } );
                        break;
                    case 0x0104:
                        SetDataElement( ref m_CodeMeaning, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.LO ) } );
                        break;
                    case 0x010F:
                        SetDataElement( ref m_ContextIdentifier, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.CS ) } );
                        break;
                    case 0x0105:
                        SetDataElement( ref m_MappingResource, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.CS ) } );
                        break;
                    case 0x0106:
                        SetDataElement( ref m_ContextGroupVersion, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.DT ) } );
                        break;
                    case 0x010B:
                        SetDataElement( ref m_ContextGroupExtensionFlag, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.CS ) } );
                        break;
                    case 0x0107:
                        SetDataElement( ref m_ContextGroupLocalVersion, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.DT ) } );
                        break;
                    case 0x010D:
                        SetDataElement( ref m_ContextGroupExtensionCreatorUID, dataElementBase, new Type[] { typeof( LorbeRio.Common.Lib.DataElement.UI ) } );
                        break;
                    default:
                        break;
                }
            }
        }



        /// <summary>
        /// Only group 0x0008 is read, and other groups are skipped. Read does not clear anything
        /// first: elements absent from the input keep whatever values they already had, and present
        /// ones are handed to SetDataElement.
        /// </summary>
        public void Read( LorbeRio.Common.Lib.DataElement.Sequence inputMsg )
        {
            ushort groupNumber;

            foreach ( LorbeRio.Common.Lib.DataElement.Group group in inputMsg ) {
                groupNumber = group.GroupNumber;
                if ( groupNumber == 0x0008 ) ReadGroup0008( group );

            }
        }


        /// <summary>
        /// Each element checks its own value count in ValidateCount. What happens on a bad count is
        /// decided there, not here.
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

    }


    /// <summary>
    /// Ordered list of Item entries, plus a Mandatory setting for the list as a whole. The list is
    /// built by Append or Read and emitted in insertion order by Write.
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Untyped ArrayList. The indexer and enumerator cast entries to Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Starts as Unspecified until a caller sets it.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// Both get and set reject indices outside 0..Count-1 with ArgumentOutOfRangeException. The
        /// setter can only replace an existing entry; use Append to grow the list.
        /// </summary>
        public Item this[ int index ]
        {
            get
            {
                if ( index < 0 || index >= m_Items.Count ) {
                    string badness = String.Format( "Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString() );
                    throw new ArgumentOutOfRangeException( "index", index, badness );
                }
                else {
                    return ( ( Item )m_Items[ index ] );
                }
            }
            set
            {
                if ( index < 0 || index >= m_Items.Count ) {
                    string badness = String.Format( "Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString() );
                    throw new ArgumentOutOfRangeException( "index", index, badness );
                }
                else {
                    m_Items[ index ] = value;
                }
            }
        }

        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Creates an Item whose elements are all empty and Optional, adds it, and returns it so
        /// the caller can fill it with Set_ calls.
        /// </summary>
        public Item Append()
        {
            Item newValue = new Item();
            return ( Append( newValue ) );
        }

        /// <summary>
        /// Stores the caller's reference itself, not a copy, so later changes through that
        /// reference show up in the collection.
        /// </summary>
        public Item Append( Item value )
        {
            m_Items.Add( value );
            return ( value );
        }

        public int Count { get { return ( m_Items.Count ); } }

        /// <summary>
        /// With margin "" and one item, the output begins "InstitutionCodeSequence\r\n  Item 0\r\n
        /// " followed by that item's Dump called with a four-space margin. Any exception is logged
        /// if the Error level is enabled, and a fixed error marker string is returned instead of
        /// the partial text.
        /// </summary>
        public string Dump( string margin )
        {
            try {
                StringBuilder sb = new StringBuilder();
                string newMargin;
                int n = 0;
                sb.Append( margin );
                sb.Append( "InstitutionCodeSequence\r\n" );
                foreach ( Item m_Item in m_Items ) {
                    sb.Append( margin );
                    sb.Append( "  Item " );
                    sb.Append( n.ToString() );
                    sb.Append( "\r\n" );
                    n++;
                    sb.Append( margin );
                    sb.Append( "  " );
                    newMargin = margin + "    ";
                    sb.Append( m_Item.Dump( newMargin ) );
                }
                return ( sb.ToString() );
            } catch ( Exception ex ) {
                if ( LogInfo.Subsystem.CheckLevel( LorbeRio.Logger.LogLevel.Error ) )
                    LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem, ex );
                return ( "*** Dump Error ***" );
            }
        }

        /// <summary>
        /// Goes through the bounds-checked indexer and validates items in list order.
        /// </summary>
        public void Validate()
        {
            int n = m_Items.Count;
            for ( int ii = 0; ii < n; ii++ ) {
                this[ ii ].Validate();

            }
        }


        /// <summary>
        /// Appends one new Item per Sequence in the SQ, keeping any items already present. Reading
        /// twice doubles the list, so call Clear first for a fresh read.
        /// </summary>
        public void Read( LorbeRio.Common.Lib.DataElement.SQ inputSq )
        {
            Item item;
            foreach ( Sequence seq in inputSq ) {
                item = new Item();
                item.Read( seq );
                m_Items.Add( item );
            }
        }

        /// <summary>
        /// Each item adds its own entry to the SQ in list order. An empty collection adds nothing.
        /// </summary>
        public void Write( LorbeRio.Common.Lib.DataElement.SQ outputSq )
        {
            foreach ( Item item in m_Items ) {
                item.Write( outputSq );
            }
        }

        /// <summary>
        /// Wraps the items in a new SQ tagged 0x00080082 (group 0x0008, element 0x0082) and adds it
        /// with the Replace flag. The SQ is added even when the collection is empty, giving a
        /// sequence with zero items.
        /// </summary>
        public void Write( LorbeRio.Common.Lib.DataElement.Sequence outputMsg )
        {
            LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ( 0x00080082 );
            Write( outputSq );
            outputMsg.Add( outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
        }



        /// <summary>
        /// Appends deep copies to the target's existing items without clearing them first. Only the
        /// items are copied: the target's Mandatory is left as it was.
        /// </summary>
        public Collection CopyTo( Collection to )
        {
            foreach ( Item item in m_Items ) {
                to.m_Items.Add( item.Copy() );
            }
            return ( to );
        }

        /// <summary>
        /// The new collection keeps the default Unspecified Mandatory, not this one's setting.
        /// </summary>
        public Collection Copy()
        { return ( CopyTo( new Collection() ) ); }

        public void Clear()
        {
            m_Items.Clear();
        }
        /// <summary>
        /// The public GetEnumerator with MoveNext and Current is enough for foreach to yield typed
        /// Item values without IEnumerable.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return ( new Enumerator( this ) );
        }

        /// <summary>
        /// Reads through the collection's indexer and checks Count on each step, so entries
        /// appended during a loop are visited too. Nothing detects other changes to the list.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator( Collection collection )
            {
                m_Collection = collection;
                // Starting at -1 means the first MoveNext lands on index 0. Reading Current before
                // that throws from the indexer's bounds check.
                nIndex = -1;
            }

            /// <summary>
            /// Increments before comparing. With 2 items, the calls return true at 0, true at 1 and
            /// false at 2, and nIndex stays at 2.
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                return ( nIndex < m_Collection.Count );
            }

            /// <summary>
            /// After MoveNext has returned false, nIndex equals Count, so reading Current throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public Item Current { get { return ( m_Collection[ nIndex ] ); } }
        }

    }
}
