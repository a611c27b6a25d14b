namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.InstitutionCodeSequence
{
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD.Module;
	using LorbeRio.Common.Lib;
	using System;
	 
	///<summary>
	///
	///Section 6.2.1.3
	///
	///Table 5-1. Conventional (Enhanced) DCM Directory Records
	///
	///Data Element Value Multiplicity  Element Name
	///
	///&lt;&lt;0008,0100&gt; Code Value type 1  Code Value
	///&lt;&lt;0008,0102&gt; Coding Scheme Designator type 1   Coding Scheme Designator
	///&lt;&lt;0008,0103&gt; Coding Scheme Version type 2    Coding Scheme Version
	///&lt;&lt;0008,0104&gt; Code Meaning type 1      Code Meaning
	///&lt;0008,010f&gt; Context Identifier type 2   Context Identifier
	///&lt;0008,0105&gt; Mapping Resource type 2    Mapping Resource
	///&lt;0008,0106&gt; Context Group Version type 2   Context Group Version
	///&lt;0008,010B&gt; Context Group Extension Flag type 1C   Context Group Extension Flag
	///&lt;0008,0107&gt; Context Group Local Version type 1C   Context Group Local Version
	///&lt;0008,010D&gt; Context Group Extension Creator UID type 1C   Context Group Extension Creator UID
	///
	///</summary>
	
	public class Item : ItemBase 
	{
	    //Code Value
		private SH m_CodeValue = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public SH CodeValue 
		{
			// This hands out the element object held by this item, not a copy, so changes made
			// through it show up in later writes and copies.
			get { return m_CodeValue; }
		}
		
		///<summary>
		/// Set the Value of Data Element Code Value
		///</summary>
		public void Set_CodeValue( string value )
		{
			// Emptying first and then setting Count to 1 leaves exactly one slot, so any earlier
			// values are dropped and index 0 exists before it is assigned.
			m_CodeValue.Empty();
			// Count must be set before the assignment below, since index 0 is not there on an
			// emptied element.
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		public string GetFirst_CodeValue( string defaultValue )
		{
			// An element with no values yields the caller's default instead of throwing, which
			// suits optional fields that are often absent.
			if( m_CodeValue.Count == 0 )
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		
		public string GetFirst_CodeValue()
		{
			// Use this overload only when a value is required; an empty element raises
			// ApplicationException rather than returning null.
			if( m_CodeValue.Count == 0 )
			{
				throw new System.ApplicationException( "CodeValue is empty" );
			}
			return m_CodeValue[0];
		}

		//Coding Scheme Designator
		private SH m_CodingSchemeDesignator = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public SH CodingSchemeDesignator 
		{
			get { return m_CodingSchemeDesignator; }
		}
		
		///<summary>
		/// Set the Value of Data Element Coding Scheme Designator
		///</summary>
		public void Set_CodingSchemeDesignator( string value )
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator( string defaultValue )
		{
			if( m_CodingSchemeDesignator.Count == 0 )
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		
		public string GetFirst_CodingSchemeDesignator()
		{
			if( m_CodingSchemeDesignator.Count == 0 )
			{
				throw new System.ApplicationException( "CodingSchemeDesignator is empty" );
			}
			return m_CodingSchemeDesignator[0];
		}

		//Coding Scheme Version
		private SH m_CodingSchemeVersion = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public SH CodingSchemeVersion 
		{
			get { return m_CodingSchemeVersion; }
		}
		
		///<summary>
		/// Set the Value of Data Element Coding Scheme Version
		///</summary>
		public void Set_CodingSchemeVersion( string value )
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion( string defaultValue )
		{
			if( m_CodingSchemeVersion.Count == 0 )
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		
		public string GetFirst_CodingSchemeVersion()
		{
			if( m_CodingSchemeVersion.Count == 0 )
			{
				throw new System.ApplicationException( "CodingSchemeVersion is empty" );
			}
			return m_CodingSchemeVersion[0];
		}

		//Code Meaning
		private LO m_CodeMeaning = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public LO CodeMeaning 
		{
			get { return m_CodeMeaning; }
		}
		
		///<summary>
		/// Set the Value of Data Element Code Meaning
		///</summary>
		public void Set_CodeMeaning( string value )
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning( string defaultValue )
		{
			if( m_CodeMeaning.Count == 0 )
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		
		public string GetFirst_CodeMeaning()
		{
			if( m_CodeMeaning.Count == 0 )
			{
				throw new System.ApplicationException( "CodeMeaning is empty" );
			}
			return m_CodeMeaning[0];
		}

		//Context Identifier
		private CS m_ContextIdentifier = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public CS ContextIdentifier 
		{
			get { return m_ContextIdentifier; }
		}
		
		///<summary>
		/// Set the Value of Data Element Context Identifier
		///</summary>
		public void Set_ContextIdentifier( string value )
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier( string defaultValue )
		{
			if( m_ContextIdentifier.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		
		public string GetFirst_ContextIdentifier()
		{
			if( m_ContextIdentifier.Count == 0 )
			{
				throw new System.ApplicationException( "ContextIdentifier is empty" );
			}
			return m_ContextIdentifier[0];
		}

		//Mapping Resource
		private CS m_MappingResource = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public CS MappingResource 
		{
			get { return m_MappingResource; }
		}
		
		///<summary>
		/// Set the Value of Data Element Mapping Resource
		///</summary>
		public void Set_MappingResource( string value )
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource( string defaultValue )
		{
			if( m_MappingResource.Count == 0 )
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		
		public string GetFirst_MappingResource()
		{
			if( m_MappingResource.Count == 0 )
			{
				throw new System.ApplicationException( "MappingResource is empty" );
			}
			return m_MappingResource[0];
		}

		//Context Group Version
		private DT m_ContextGroupVersion = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public DT ContextGroupVersion 
		{
			get { return m_ContextGroupVersion; }
		}
		
		///<summary>
		/// Set the Value of Data Element Context Group Version
		///</summary>
		public void Set_ContextGroupVersion( DicomDateTime value )
		{
			// Same replace-with-one-value pattern as the string setters, here storing a
			// DicomDateTime.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue )
		{
			if( m_ContextGroupVersion.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if( m_ContextGroupVersion.Count == 0 )
			{
				throw new System.ApplicationException( "ContextGroupVersion is empty" );
			}
			return m_ContextGroupVersion[0];
		}

		//Context Group Extension Flag
		private CS m_ContextGroupExtensionFlag = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public CS ContextGroupExtensionFlag 
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		
		///<summary>
		/// Set the Value of Data Element Context Group Extension Flag
		///</summary>
		public void Set_ContextGroupExtensionFlag( string value )
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
		{
			if( m_ContextGroupExtensionFlag.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if( m_ContextGroupExtensionFlag.Count == 0 )
			{
				throw new System.ApplicationException( "ContextGroupExtensionFlag is empty" );
			}
			return m_ContextGroupExtensionFlag[0];
		}

		//Context Group Local Version
		private DT m_ContextGroupLocalVersion = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public DT ContextGroupLocalVersion 
		{
			get { return m_ContextGroupLocalVersion; }
		}
		
		///<summary>
		/// Set the Value of Data Element Context Group Local Version
		///</summary>
		public void Set_ContextGroupLocalVersion( DicomDateTime value )
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue )
		{
			if( m_ContextGroupLocalVersion.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if( m_ContextGroupLocalVersion.Count == 0 )
			{
				throw new System.ApplicationException( "ContextGroupLocalVersion is empty" );
			}
			return m_ContextGroupLocalVersion[0];
		}

		//Context Group Extension Creator UID
		private UI m_ContextGroupExtensionCreatorUID = null;
		
		///<summary>
		/// Return the Value of Data Element, Primitive Elements have a get method that
		/// returns the actual value of the element instead of returning the data element 
		/// itself. 
		///</summary>
		public UI ContextGroupExtensionCreatorUID 
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		
		///<summary>
		/// Set the Value of Data Element Context Group Extension Creator UID
		///</summary>
		public void Set_ContextGroupExtensionCreatorUID( string value )
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
		{
			if( m_ContextGroupExtensionCreatorUID.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if( m_ContextGroupExtensionCreatorUID.Count == 0 )
			{
				throw new System.ApplicationException( "ContextGroupExtensionCreatorUID is empty" );
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// The constructor builds every element up front, so the fields are never null once an Item
		/// exists and the setters and getters can use them directly.
		/// </summary>
		public Item() 
		{
			Create();
		}
		
		private void Create() 
		{
            // Every element is built as Optional, so DoWrite emits an element only once it holds
            // at least one value; an item with nothing set writes no elements at all.
            m_CodeValue = new SH( 0x00080100 );	//Code Value
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH( 0x00080102 );	//Coding Scheme Designator
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH( 0x00080103 );	//Coding Scheme Version
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO( 0x00080104 );	//Code Meaning
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS( 0x0008010F );	//Context Identifier
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS( 0x00080105 );	//Mapping Resource
            m_MappingResource.Mandatory = Mandatories.Optional;
            // Both version fields are DT elements and their setters and getters work in
            // DicomDateTime rather than string.
            m_ContextGroupVersion = new DT( 0x00080106 );	//Context Group Version
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS( 0x0008010B );	//Context Group Extension Flag
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT( 0x00080107 );	//Context Group Local Version
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI( 0x0008010D );	//Context Group Extension Creator UID
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

    
		///<summary>
		/// Write will write out the element data as it exists in the current class instance
		/// to the Sequences Collection.
		///</summary>
		public void Write( SQ outputSq )
		{
		    // Each call appends a fresh item to the sequence, so writing the same Item twice
		    // yields two entries.
		    Sequence s = outputSq.AddItem();
            DoWrite( s );
        }
		
		///<summary>
		/// Generate a text based dump of this class, useful for dump routines
		///</summary>
		public string Dump( string margin )
		{
			string dump = "Unimplemented";
			return dump;
		}
		
		///<summary>
		/// Copy this instance to a new instance
		///</summary>
		public Item CopyTo( Item to ) 
		{
            // Every field in the target is replaced by a copy of this item's element, so the
            // target keeps nothing of its own values and shares no element objects with this one.
            to.m_CodeValue = (SH)m_CodeValue.Copy( );	//Code Value
            to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy( );	//Coding Scheme Designator
            to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy( );	//Coding Scheme Version
            to.m_CodeMeaning = (LO)m_CodeMeaning.Copy( );	//Code Meaning
            to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy( );	//Context Identifier
            to.m_MappingResource = (CS)m_MappingResource.Copy( );	//Mapping Resource
            to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy( );	//Context Group Version
            to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy( );	//Context Group Extension Flag
            to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy( );	//Context Group Local Version
            to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy( );	//Context Group Extension Creator UID
			// Returning the target lets Copy build and fill a new Item in one expression.
			return( to );
		}
		
		public object Copy( ) 
		{
			// The result is typed object, so callers cast it back to Item.
			return( CopyTo( new Item() ) );
		}
		
		
    	///<summary>
        /// Output all of the data to the specifiec Sequence
		///</summary>
        public void DoWrite( Sequence outputMsg )
		{
            // An element is skipped entirely when NotAllowed, written even when empty when
            // Mandatory, and otherwise written only when it has values.
            if( m_CodeValue.Mandatory != Mandatories.DontSend )
            {
                if( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
                {
                    // Elements are added in field order, not tag order, so any tag ordering in the
                    // output is left to Sequence.Add.
                    outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
                }
            }
            if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
            {
                if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
                {
                    outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
                }
            }
            if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
            {
                if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
                {
                    outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
                }
            }
            if( m_CodeMeaning.Mandatory != Mandatories.DontSend )
            {
                if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
                {
                    outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
                }
            }
            if( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
            {
                if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
                {
                    outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
                }
            }
            if( m_MappingResource.Mandatory != Mandatories.DontSend )
            {
                if( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
                {
                    outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
                }
            }
            if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
            {
                if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
                {
                    outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
                }
            }
            if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
            {
                if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
                {
                    outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
                }
            }
            if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
            {
                if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
                {
                    outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
                }
            }
            if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
            {
                if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
                {
                    outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
                }
            }
 		}
		
        /// <summary>
        /// Each element is matched on its number within group 0x0008, for example 0x0104 fills Code
        /// Meaning and 0x010D fills the extension creator UID.
        /// </summary>
        private void ReadGroup0008( Group group )
        {
            foreach( DataElementBase de in group )
            {
		        // The switch looks only at the element half of the tag, which is enough because
		        // Read passes in nothing but group 0x0008; an element number not listed here is
		        // ignored.
		        switch( de.Tag.Element )
		        {
		            case 0x0100:	//	Code Value
            		    // SetDataElement takes the field by ref, so it may replace the element
            		    // object itself, and the type array lists the representations accepted for
            		    // this tag.
            		    SetDataElement( ref m_CodeValue, de, new Type[] { typeof( SH ) } );
		                break;
		            case 0x0102:	//	Coding Scheme Designator
            		    SetDataElement( ref m_CodingSchemeDesignator, de, new Type[] { typeof( SH ) } );
		                break;
		            case 0x0103:	//	Coding Scheme Version
            		    SetDataElement( ref m_CodingSchemeVersion, de, new Type[] { typeof( SH ) } );
		                break;
		            case 0x0104:	//	Code Meaning
            		    SetDataElement( ref m_CodeMeaning, de, new Type[] { typeof( LO ) } );
		                break;
		            case 0x010F:	//	Context Identifier
            		    SetDataElement( ref m_ContextIdentifier, de, new Type[] { typeof( CS ) } );
		                break;
		            case 0x0105:	//	Mapping Resource
            		    SetDataElement( ref m_MappingResource, de, new Type[] { typeof( CS ) } );
		                break;
		            case 0x0106:	//	Context Group Version
            		    SetDataElement( ref m_ContextGroupVersion, de, new Type[] { typeof( DT ) } );
		                break;
		            case 0x010B:	//	Context Group Extension Flag
            		    SetDataElement( ref m_ContextGroupExtensionFlag, de, new Type[] { typeof( CS ) } );
		                break;
		            case 0x0107:	//	Context Group Local Version
            		    SetDataElement( ref m_ContextGroupLocalVersion, de, new Type[] { typeof( DT ) } );
		                break;
		            case 0x010D:	//	Context Group Extension Creator UID
            		    SetDataElement( ref m_ContextGroupExtensionCreatorUID, de, new Type[] { typeof( UI ) } );
		                break;
		        }
            }
        }
		
		///<summary>
		/// Read will read in the elements from the message's Group0008 and construct this class
		/// with the data found in the Message given to us.
		///</summary>
		public void Read( Sequence inputMsg ) 
		{
		    // Only group 0x0008 is read; every element in any other group is skipped without
		    // error.
		    foreach( Group g in inputMsg )
            {
		        switch( g.GroupNumber )
		        {
		            case 0x0008:
		                ReadGroup0008( g );
		                break;
		        }
            }
		}

        /// <summary>
        /// This checks only the number of values each element holds against its own rules, not
        /// their content or their relations to each other.
        /// </summary>
        public void Validate()
        {
            //	Code Value
            m_CodeValue.ValidateCount();
            //	Coding Scheme Designator
            m_CodingSchemeDesignator.ValidateCount();
            //	Coding Scheme Version
            m_CodingSchemeVersion.ValidateCount();
            //	Code Meaning
            m_CodeMeaning.ValidateCount();
            //	Context Identifier
            m_ContextIdentifier.ValidateCount();
            //	Mapping Resource
            m_MappingResource.ValidateCount();
            //	Context Group Version
            m_ContextGroupVersion.ValidateCount();
            //	Context Group Extension Flag
            m_ContextGroupExtensionFlag.ValidateCount();
            //	Context Group Local Version
            m_ContextGroupLocalVersion.ValidateCount();
            //	Context Group Extension Creator UID
            m_ContextGroupExtensionCreatorUID.ValidateCount();
        }

	}


}
