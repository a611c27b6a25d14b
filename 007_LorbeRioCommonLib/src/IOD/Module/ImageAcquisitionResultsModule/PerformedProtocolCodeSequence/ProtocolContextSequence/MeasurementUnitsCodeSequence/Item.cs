/*
 * Holds one item of a coded-entry sequence as ten optional data elements, each kept in a typed
 * field that Create builds with its tag, so no field is null once the constructor has run. Callers
 * fill the fields through the Set_ methods or through Read, which walks a Sequence's groups and
 * hands matching elements to SetDataElement. DoWrite and Write push the filled fields back out,
 * and Validate checks each field's count. Collection wraps a list of these items: it reads one
 * Item per Sequence found in an SQ and writes them all back under a single SQ it creates. It also
 * provides copy, dump and an enumerator for foreach.
 */
#pragma warning disable 1591
namespace LorbeRio.Common.Lib.IOD.Module.
    ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.
    ProtocolContextSequence.MeasurementUnitsCodeSequence
{
    using System;
    using DataElement;

    /// <summary>
    /// Create marks every field Optional, so DoWrite emits a field only when it holds at least one
    /// value, unless that element's Mandatory is changed later.
    /// </summary>
    public class Item : ItemBase
    {
        //--- Private data elements
        private SH  m_CodeValue;
        /// <summary>
        /// Each field is one data element whose tag is fixed in Create. ReadGroup0008 may put a new
        /// instance into a field through its ref argument, and CopyTo overwrites the fields of the
        /// target with copies.
        /// </summary>
        private SH  m_CodingSchemeDesignator;
        private SH  m_CodingSchemeVersion;
        private LO  m_CodeMeaning;
        private CS  m_ContextIdentifier;
        private CS  m_MappingResource;
        /// <summary>
        /// The two DT fields hold DicomDateTime values, so their setters and getters take and
        /// return DicomDateTime instead of string.
        /// </summary>
        private DT  m_ContextGroupVersion;
        private CS  m_ContextGroupExtensionFlag;
        private DT  m_ContextGroupLocalVersion;
        private UI  m_ContextGroupExtensionCreatorUID;

        //--- Private data element functions
        //--- Attribute: Code Value
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Replaces whatever values the element held with exactly one: Empty clears it, Count = 1
        /// makes index 0 present, and the assignment fills that slot. For example, an element
        /// holding two values ends with Count 1 and only the new string.
        /// </summary>
        public void Set_CodeValue( string value )
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[ 0 ] = value;
        }

        /// <summary>
        /// Returns the value at index 0, or defaultValue when Count is 0. Values after index 0 are
        /// never returned by either getter.
        /// </summary>
        public string GetFirst_CodeValue( string defaultValue )
        {
            if ( m_CodeValue.Count == 0 )
            {
                return defaultValue;
            }
            return m_CodeValue[ 0 ];
        }


        public string GetFirst_CodeValue()
        {
            if ( m_CodeValue.Count == 0 )
            {
                throw new ApplicationException( "CodeValue is empty" );
            }
            return m_CodeValue[0];
        }

        //--- Attribute: Coding Scheme Designator
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        /// <summary>
        /// Uses the same single-value replacement as Set_CodeValue; calling it twice keeps only the
        /// second value.
        /// </summary>
        public void Set_CodingSchemeDesignator( string value )
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[ 0 ] = value;
        }

        /// <summary>
        /// Returns defaultValue when the element has no values, so an absent designator never
        /// throws here.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator( string defaultValue )
        {
            if ( m_CodingSchemeDesignator.Count == 0 )
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[ 0 ];
        }


        /// <summary>
        /// Raises ApplicationException when Count is 0; use the overload with a default when
        /// absence is acceptable.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if ( m_CodingSchemeDesignator.Count == 0 )
            {
                throw new ApplicationException( "CodingSchemeDesignator is empty" );
            }
            return m_CodingSchemeDesignator[0];
        }

        //--- Attribute: Coding Scheme Version
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        /// <summary>
        /// The earlier values are cleared before the single new value is stored, so this cannot
        /// append a second value.
        /// </summary>
        public void Set_CodingSchemeVersion( string value )
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[ 0 ] = value;
        }

        public string GetFirst_CodingSchemeVersion( string defaultValue )
        {
            if ( m_CodingSchemeVersion.Count == 0 )
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[ 0 ];
        }


        public string GetFirst_CodingSchemeVersion()
        {
            if ( m_CodingSchemeVersion.Count == 0 )
            {
                throw new ApplicationException( "CodingSchemeVersion is empty" );
            }
            return m_CodingSchemeVersion[0];
        }

        //--- Attribute: Code Meaning
        public LO CodeMeaning { get { return m_CodeMeaning; } }
        /// <summary>
        /// Code Meaning is an LO element rather than SH, but it is set the same way: cleared, sized
        /// to one value, then filled.
        /// </summary>
        public void Set_CodeMeaning( string value )
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[ 0 ] = value;
        }

        public string GetFirst_CodeMeaning( string defaultValue )
        {
            if ( m_CodeMeaning.Count == 0 )
            {
                return defaultValue;
            }
            return m_CodeMeaning[ 0 ];
        }


        public string GetFirst_CodeMeaning()
        {
            if ( m_CodeMeaning.Count == 0 )
            {
                throw new ApplicationException( "CodeMeaning is empty" );
            }
            return m_CodeMeaning[0];
        }

        //--- Attribute: Context Identifier
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        /// <summary>
        /// Leaves the element with exactly one value, whatever it held before.
        /// </summary>
        public void Set_ContextIdentifier( string value )
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[ 0 ] = value;
        }

        public string GetFirst_ContextIdentifier( string defaultValue )
        {
            if ( m_ContextIdentifier.Count == 0 )
            {
                return defaultValue;
            }
            return m_ContextIdentifier[ 0 ];
        }


        public string GetFirst_ContextIdentifier()
        {
            if ( m_ContextIdentifier.Count == 0 )
            {
                throw new ApplicationException( "ContextIdentifier is empty" );
            }
            return m_ContextIdentifier[0];
        }

        //--- Attribute: Mapping Resource
        public CS MappingResource { get { return m_MappingResource; } }
        /// <summary>
        /// Calling this on an element that Read filled with several values discards all of them
        /// except the new one.
        /// </summary>
        public void Set_MappingResource( string value )
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[ 0 ] = value;
        }

        public string GetFirst_MappingResource( string defaultValue )
        {
            if ( m_MappingResource.Count == 0 )
            {
                return defaultValue;
            }
            return m_MappingResource[ 0 ];
        }


        public string GetFirst_MappingResource()
        {
            if ( m_MappingResource.Count == 0 )
            {
                throw new ApplicationException( "MappingResource is empty" );
            }
            return m_MappingResource[0];
        }

        //--- Attribute: Context Group Version
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// Takes a DicomDateTime rather than a string; the element keeps that object as its single
        /// value and drops any earlier ones.
        /// </summary>
        public void Set_ContextGroupVersion( DicomDateTime value )
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[ 0 ] = value;
        }

        /// <summary>
        /// Returns the stored DicomDateTime at index 0, or the supplied default when the element is
        /// empty.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue )
        {
            if ( m_ContextGroupVersion.Count == 0 )
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[ 0 ];
        }


        /// <summary>
        /// Throws ApplicationException instead of returning a DicomDateTime when no value is
        /// present.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if ( m_ContextGroupVersion.Count == 0 )
            {
                throw new ApplicationException( "ContextGroupVersion is empty" );
            }
            return m_ContextGroupVersion[0];
        }

        //--- Attribute: Context Group Extension Flag
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        /// <summary>
        /// Stores the flag as a single CS string value.
        /// </summary>
        public void Set_ContextGroupExtensionFlag( string value )
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[ 0 ] = value;
        }

        public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
        {
            if ( m_ContextGroupExtensionFlag.Count == 0 )
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[ 0 ];
        }


        public string GetFirst_ContextGroupExtensionFlag()
        {
            if ( m_ContextGroupExtensionFlag.Count == 0 )
            {
                throw new ApplicationException( "ContextGroupExtensionFlag is empty" );
            }
            return m_ContextGroupExtensionFlag[0];
        }

        //--- Attribute: Context Group Local Version
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        /// <summary>
        /// Uses the same replacement rule as the other DT setter, with a DicomDateTime as its
        /// single value.
        /// </summary>
        public void Set_ContextGroupLocalVersion( DicomDateTime value )
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[ 0 ] = value;
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue )
        {
            if ( m_ContextGroupLocalVersion.Count == 0 )
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[ 0 ];
        }


        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if ( m_ContextGroupLocalVersion.Count == 0 )
            {
                throw new ApplicationException( "ContextGroupLocalVersion is empty" );
            }
            return m_ContextGroupLocalVersion[0];
        }

        //--- Attribute: Context Group Extension Creator UID
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        /// <summary>
        /// The UID is stored as given, as the element's only value.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID( string value )
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[ 0 ] = value;
        }

        public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[ 0 ];
        }


        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
            {
                throw new ApplicationException( "ContextGroupExtensionCreatorUID is empty" );
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }

        //--- Public Constructors
        public Item() : base()
        {
            // Create must run before any accessor, because every method of the class dereferences
            // the element fields it builds.
            Create();
        }

        /// <summary>
        /// Builds each element with its fixed tag and sets it to Optional. Read matches group
        /// 0x0008, and ReadGroup0008's cases match the last four hex digits of these tags. A tag
        /// changed here must therefore change in the switch too, or Read stops filling that field.
        /// </summary>
        private void Create()
        {
            //--- Initialize Private Data Elements
            m_CodeValue = new SH(( ( DicomTag ) 0x00080100 ) );
            m_CodeValue.Mandatory                                   = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(( ( DicomTag ) 0x00080102 ) );
            m_CodingSchemeDesignator.Mandatory                      = Mandatories.Optional;
            m_CodingSchemeVersion    = new SH(( ( DicomTag ) 0x00080103 ) );
            m_CodingSchemeVersion.Mandatory                         = Mandatories.Optional;
            m_CodeMeaning            = new LO(( ( DicomTag ) 0x00080104 ) );
            m_CodeMeaning.Mandatory                                 = Mandatories.Optional;
            m_ContextIdentifier      = new CS(( ( DicomTag ) 0x0008010F ) );
            m_ContextIdentifier.Mandatory                           = Mandatories.Optional;
            m_MappingResource        = new CS(( ( DicomTag ) 0x00080105 ) );
            m_MappingResource.Mandatory                             = Mandatories.Optional;
            m_ContextGroupVersion    = new DT(( ( DicomTag ) 0x00080106 ) );
            m_ContextGroupVersion.Mandatory                         = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(( ( DicomTag ) 0x0008010B ) );
            m_ContextGroupExtensionFlag.Mandatory                   = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(( ( DicomTag ) 0x00080107 ) );
            m_ContextGroupLocalVersion.Mandatory                    = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(( ( DicomTag ) 0x0008010D ) );
            m_ContextGroupExtensionCreatorUID.Mandatory             = Mandatories.Optional;
        }

        //--- Item (Public) Methods
        public void Write( SQ outputSq )
        {
            // Adds a fresh item to the output SQ and writes this item's fields into it. Each call
            // adds another item, so writing the same Item twice yields two items.
            Sequence    item = outputSq.AddItem();

            DoWrite( ( Sequence ) item );
        }

        public string Dump( string margin )
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Overwrites every field of the target with a copy of this item's element, cast back to
        /// its declared type. The target keeps none of its own element objects, and returning the
        /// target lets Copy hand back the filled new Item in one expression.
        /// </summary>
        public Item CopyTo( Item to )
        {
            to.m_CodeValue = ( SH ) m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = ( SH ) m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = ( SH ) m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = ( LO ) m_CodeMeaning.Copy();
            to.m_ContextIdentifier = ( CS ) m_ContextIdentifier.Copy();
            to.m_MappingResource = ( CS ) m_MappingResource.Copy();
            to.m_ContextGroupVersion = ( DT ) m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = ( CS ) m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = ( DT ) m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = ( UI ) m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }

        public object Copy()
        {
            // Returns object rather than Item, so callers other than Collection.CopyTo, which
            // stores it in an untyped list, must cast the result.
            return CopyTo( new Item() );
        }

        //--- Item (Private/Protected) Methods
        public void DoWrite( Sequence outputMsg )
        {
            // Every field passes through the same two gates. DontSend skips it outright; otherwise
            // it is added when it holds a value, or when Mandatory is ReqEmpty, which writes it
            // even with Count 0. Each add passes the Replace duplicate flag.
            if ( m_CodeValue.Mandatory != Mandatories.DontSend )
            {
                // For example, an Optional field with Count 0 fails both tests and is left out,
                // while a ReqEmpty field with Count 0 passes the first test and is written empty.
                if ( ( m_CodeValue.Mandatory == Mandatories.ReqEmpty ) || ( m_CodeValue.Count > 0 ) )
                {
                    outputMsg.Add( m_CodeValue
                    , Sequence.DupFlag.Replace );
                }
            }

            if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
            {
                if ( ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ) || ( m_CodingSchemeDesignator.Count > 0 ) )
                {
                    outputMsg.Add( m_CodingSchemeDesignator
                    , Sequence.DupFlag.Replace );
                }
            }

            if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
            {
                if ( ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ) || ( m_CodingSchemeVersion.Count > 0 ) )
                {
                    outputMsg.Add( m_CodingSchemeVersion
                    , Sequence.DupFlag.Replace );
                }
            }

            if ( m_CodeMeaning.Mandatory != Mandatories.DontSend )
            {
                if ( ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ) || ( m_CodeMeaning.Count > 0 ) )
                {
                    outputMsg.Add( m_CodeMeaning
                    , Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
            {
                if ( ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextIdentifier.Count > 0 ) )
                {
                    outputMsg.Add( m_ContextIdentifier
                    , Sequence.DupFlag.Replace );
                }
            }

            if ( m_MappingResource.Mandatory != Mandatories.DontSend )
            {
                if ( ( m_MappingResource.Mandatory == Mandatories.ReqEmpty ) || ( m_MappingResource.Count > 0 ) )
                {
                    outputMsg.Add( m_MappingResource
                    , Sequence.DupFlag.Replace );
                }
            }

            // The DT fields follow the identical rule; nothing here converts or checks their
            // DicomDateTime values.
            if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
            {
                if ( ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextGroupVersion.Count > 0 ) )
                {
                    outputMsg.Add( m_ContextGroupVersion
                    , Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
            {
                if ( ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextGroupExtensionFlag.Count > 0 ) )
                {
                    outputMsg.Add( m_ContextGroupExtensionFlag
                    , Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
            {
                if ( ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextGroupLocalVersion.Count > 0 ) )
                {
                    outputMsg.Add( m_ContextGroupLocalVersion
                    , Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
            {
                if ( ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextGroupExtensionCreatorUID.Count > 0 ) )
                {
                    outputMsg.Add( m_ContextGroupExtensionCreatorUID
                    , Sequence.DupFlag.Replace );
                }
            }
        }

        /// <summary>
        /// Routes each element of the group to its field by element number. Numbers that are not
        /// listed fall through the switch and are dropped, and a field whose element is absent
        /// keeps whatever it held before.
        /// </summary>
        private void ReadGroup0008( Group group )
        {
            foreach ( DataElementBase  dataElement in group )
            {
                // Only the element half of the tag is checked here, because Read passes in only
                // group 0x0008.
                ushort  element = dataElement.Tag.Element;

                switch ( element )
                {
                  case 0x0100:
                    // Each case builds a one-entry Type array naming the element class that
                    // SetDataElement is given for this field.
                    Type[] type0100 = new Type[] { typeof( SH) };
                    // The field is passed by ref, so SetDataElement can store a new element
                    // instance in it rather than only change the existing one.
                    SetDataElement( ref m_CodeValue, dataElement, type0100 );
                    break;
                  case 0x0102:
                    Type[] type0102 = new Type[] { typeof( SH) };
                    SetDataElement( ref m_CodingSchemeDesignator, dataElement, type0102 );
                    break;
                  case 0x0103:
                    Type[] type0103 = new Type[] { typeof( SH) };
                    SetDataElement( ref m_CodingSchemeVersion, dataElement, type0103 );
                    break;
                  case 0x0104:
                    Type[] type0104 = new Type[] { typeof( LO) };
                    SetDataElement( ref m_CodeMeaning, dataElement, type0104 );
                    break;
                  case 0x010F:
                    Type[] type010F = new Type[] { typeof( CS) };
                    SetDataElement( ref m_ContextIdentifier, dataElement, type010F );
                    break;
                  case 0x0105:
                    Type[] type0105 = new Type[] { typeof( CS) };
                    SetDataElement( ref m_MappingResource, dataElement, type0105 );
                    break;
                  case 0x0106:
                    Type[] type0106 = new Type[] { typeof( DT) };
                    SetDataElement( ref m_ContextGroupVersion, dataElement, type0106 );
                    break;
                  case 0x010B:
                    Type[] type010B = new Type[] { typeof( CS) };
                    SetDataElement( ref m_ContextGroupExtensionFlag, dataElement, type010B );
                    break;
                  case 0x0107:
                    Type[] type0107 = new Type[] { typeof( DT) };
                    SetDataElement( ref m_ContextGroupLocalVersion, dataElement, type0107 );
                    break;
                  case 0x010D:
                    Type[] type010D = new Type[] { typeof( UI) };
                    SetDataElement( ref m_ContextGroupExtensionCreatorUID, dataElement, type010D );
                    break;
                }
            }
        }

        /// <summary>
        /// Visits each group of the incoming item and passes only group 0x0008 on; all other groups
        /// are ignored. Fields are not cleared first, so on a used Item any attribute missing from
        /// the input keeps its earlier contents.
        /// </summary>
        public void Read( Sequence inputMsg )
        {
            foreach ( Group  group in inputMsg )
            {
                ushort  groupNumber = group.GroupNumber;

                switch ( groupNumber )
                {
                  case 0x0008:
                    ReadGroup0008( group );
                    break;
                }
            }
        }

        /// <summary>
        /// Calls ValidateCount on the ten elements in order. The element classes decide what is
        /// invalid; if ValidateCount throws, the elements after the failing one are not checked.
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
	/// Keeps the items in an untyped ArrayList, and the indexer and enumerator cast entries back to
	/// Item. Append and Read are the ways in which entries are added.
	/// </summary>
	public class Collection
	{
        //--- Private Data Elements
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Starts as Unspecified and is read or written only through the Mandatory property; no
        /// method of the collection consults it.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;

        //--- Attribute: Item Collection
        public Item this[int index]
        {
            get
            {
                // Both bounds are checked, so an index of -1 or of Count raises
                // ArgumentOutOfRangeException with the position in the message. With three items,
                // only indexes 0 to 2 are accepted.
                if (index < 0 || index >= m_Items.Count)
                {
                    string  message = String.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist",
                        index.ToString());

                    throw new ArgumentOutOfRangeException("index", index, message);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string  message = String.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist",
                        index.ToString());

                    throw new ArgumentOutOfRangeException("index", index, message);
                }
                // The setter only replaces an existing slot and cannot grow the list; Append is
                // the way to add items.
                m_Items[index] = value;
            }
        }

        //--- Attribute: Mandatory
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }
        
        //--- Public Methods
        public Item Append()
        {
            // Appends a new empty Item and returns it, so the caller can fill it with Set_ calls.
            // Because Item is a class, changes made through the returned reference show in the
            // list.
            Item        innerItem   = new Item();

            return Append(innerItem);
        }
        
        public Item Append(Item value)
        {
            // The same instance is stored, not a copy. Adding one Item twice therefore makes two
            // entries that share state.
            m_Items.Add(value);
            return value;
        }

        public int Count { get {return m_Items.Count;} }

        /// <summary>
        /// Writes a header line, then for each item an index line followed by that item's own dump
        /// text, with margins growing by two spaces per level. Any exception is logged and replaced
        /// by a fixed marker string, so callers always get a string back.
        /// </summary>
        public string Dump(string margin)
        {
            System.Text.StringBuilder   result;

            try
            {
                //--- First, dump all of the sequence data
                result = new System.Text.StringBuilder();
                result.Append(margin + "MeasurementUnitsCodeSequence\r\n");
                int             sequenceNo = 0;

                foreach (Item seqItem in m_Items)
                {
                    // Numbering starts at 0 to match the indexer; with two items the lines read
                    // Item 0 and Item 1.
                    result.Append(margin + "  Item " + sequenceNo.ToString() + "\r\n");
                    sequenceNo++;
                    result.Append(margin + "  " + seqItem.Dump(margin + "    "));
                }

                return result.ToString();
            }
            catch (Exception e)
            {
                // The entry is logged only when the subsystem has the Error level enabled; the
                // marker string is returned either way.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
            // Count is read once before the loop. Each item is reached through the range-checked
            // indexer and runs its own Validate over its ten elements.
            int         count = m_Items.Count;

            for (int i = 0; i < count; i++)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Creates one new Item per Sequence in the SQ and appends the items in input order.
        /// Existing items are kept, so call Clear first to replace the contents instead of adding
        /// to them.
        /// </summary>
        public void Read(SQ inputSq)
        {
            Item    seqItem;

            foreach (Sequence sequence in inputSq)
            {
                seqItem = new Item();
                seqItem.Read(sequence);
                m_Items.Add(seqItem);
            }
        }

        /// <summary>
        /// Each item adds its own new entry to outputSq through Item.Write, so the output keeps
        /// list order.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (Item seqItem in m_Items)
            {
                seqItem.Write(outputSq);
            }
        }

        /// <summary>
        /// Builds a new SQ with a fixed tag, fills it with all the items, and adds it to the
        /// message with the Replace flag. With no items, the SQ is still added, but empty.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ  newSq = new SQ((DicomTag)0x004008EA);

            Write(newSq);
            outputMsg.Add(newSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies made by Item.Copy after whatever the target already holds. The target's
        /// Mandatory is not touched, so Copy gives a new collection whose Mandatory is Unspecified.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item seqItem in m_Items)
            {
                to.m_Items.Add(seqItem.Copy());
            }
            return to;
        }
        
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        /// <summary>
        /// Removes all items but leaves Mandatory unchanged.
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Returning a class with MoveNext and Current is enough for foreach to loop over the
        /// collection without IEnumerable.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        //--- Class for supporting enumeration
        public class Enumerator
        {
            //--- Private Data Elements
            private int         nIndex;
            private Collection  m_Collection;

            //--- Constructor
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // The enumerator starts before the first item, so Current is valid only after
                // MoveNext has returned true; reading it earlier goes through the indexer with -1
                // and throws.
                nIndex = -1;
            }

            //--- Public Method: MoveNext
            public bool MoveNext()
            {
                nIndex++;
                // Count is read on each call, so items appended during a loop are also visited;
                // there is no Reset, so a new enumerator is needed to start over.
                return nIndex < m_Collection.Count;
            }
            
            //--- Public Data Properties
            public Item Current
            {
                // Goes through the range-checked indexer, so reading Current after MoveNext has
                // returned false throws ArgumentOutOfRangeException.
                get { return m_Collection[nIndex]; }
            }
        }
	}
}
