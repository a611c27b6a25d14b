/*
 * Models one item of the sequence as ten group 0008 data elements that describe a coded entry:
 * code value, scheme designator and version, meaning, context identifier, mapping resource, and
 * the context group fields. The constructor builds every element with its tag and marks each
 * Optional. Read hands group 0008 to ReadGroup0008, which maps element numbers onto fields.
 * DoWrite goes the other way, emitting each element into a Sequence according to its Mandatory
 * setting and value count. Per field, a getter exposes the element, Set_ replaces its values with
 * one value, and GetFirst_ returns the first value, falling back to a default or throwing.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PerformedProcedureCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Create builds every one of these, so none is null once the constructor has run.
		/// ReadGroup0008 and CopyTo may later swap the objects.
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

		/// <summary>
		/// Exposes the whole element, including its Mandatory setting and every value, not just the
		/// first value.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{ 
			get
			{
				return m_CodeValue;
			}
		}
	
		//Code Value
		public void Set_CodeValue( string value )
		{
			// Empties the element and sizes it to one value before assigning slot 0, so earlier
			// values are not kept alongside the new one.
			m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
		}
	
		public string GetFirst_CodeValue( string defaultValue )
		{
			// With no values, the caller's default comes back unchanged; for example,
			// GetFirst_CodeValue("n/a") on an empty element returns "n/a".
			if( m_CodeValue.Count == 0 )
				return defaultValue;

			return( m_CodeValue[0] );
		}

		public string GetFirst_CodeValue()
		{
			// Unlike the overload with a default, an empty element is an error here and throws
			// ApplicationException("CodeValue is empty").
			if( m_CodeValue.Count == 0 )
				throw new System.ApplicationException( "CodeValue is empty" );

			return( m_CodeValue[0] );
		}
	
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{ 
			get
			{
				return m_CodingSchemeDesignator;
			}
		}
	
		//Coding Scheme Designator
		public void Set_CodingSchemeDesignator( string value )
		{
			// Same one-value replacement as Set_CodeValue, applied to the designator element.
			m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
		}
	
		public string GetFirst_CodingSchemeDesignator( string defaultValue )
		{
			if( m_CodingSchemeDesignator.Count == 0 )
				return defaultValue;

			return( m_CodingSchemeDesignator[0] );
		}

		/// <summary>
		/// Throws when the designator holds no value, so callers that can meet an empty element
		/// should use the overload with a default.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if( m_CodingSchemeDesignator.Count == 0 )
				throw new System.ApplicationException( "CodingSchemeDesignator is empty" );

			return( m_CodingSchemeDesignator[0] );
		}
	
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{ 
			get
			{
				return m_CodingSchemeVersion;
			}
		}
	
		//Coding Scheme Version
		public void Set_CodingSchemeVersion( string value )
		{
			m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
		}
	
		public string GetFirst_CodingSchemeVersion( string defaultValue )
		{
			if( m_CodingSchemeVersion.Count == 0 )
				return defaultValue;

			return( m_CodingSchemeVersion[0] );
		}

		public string GetFirst_CodingSchemeVersion()
		{
			if( m_CodingSchemeVersion.Count == 0 )
				throw new System.ApplicationException( "CodingSchemeVersion is empty" );

			return( m_CodingSchemeVersion[0] );
		}
	
		/// <summary>
		/// Code Meaning is held as LO, while the code value, designator and version use SH.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{ 
			get
			{
				return m_CodeMeaning;
			}
		}
	
		//Code Meaning
		public void Set_CodeMeaning( string value )
		{
			m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
		}
	
		public string GetFirst_CodeMeaning( string defaultValue )
		{
			if( m_CodeMeaning.Count == 0 )
				return defaultValue;

			return( m_CodeMeaning[0] );
		}

		public string GetFirst_CodeMeaning()
		{
			if( m_CodeMeaning.Count == 0 )
				throw new System.ApplicationException( "CodeMeaning is empty" );

			return( m_CodeMeaning[0] );
		}
	
		/// <summary>
		/// Context Identifier, Mapping Resource and the extension flag are CS elements, read and
		/// written like the SH ones.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{ 
			get
			{
				return m_ContextIdentifier;
			}
		}
	
		//Context Identifier
		public void Set_ContextIdentifier( string value )
		{
			m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
		}
	
		public string GetFirst_ContextIdentifier( string defaultValue )
		{
			if( m_ContextIdentifier.Count == 0 )
				return defaultValue;

			return( m_ContextIdentifier[0] );
		}

		public string GetFirst_ContextIdentifier()
		{
			if( m_ContextIdentifier.Count == 0 )
				throw new System.ApplicationException( "ContextIdentifier is empty" );

			return( m_ContextIdentifier[0] );
		}
	
		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{ 
			get
			{
				return m_MappingResource;
			}
		}
	
		//Mapping Resource
		public void Set_MappingResource( string value )
		{
			m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
		}
	
		public string GetFirst_MappingResource( string defaultValue )
		{
			if( m_MappingResource.Count == 0 )
				return defaultValue;

			return( m_MappingResource[0] );
		}

		public string GetFirst_MappingResource()
		{
			if( m_MappingResource.Count == 0 )
				throw new System.ApplicationException( "MappingResource is empty" );

			return( m_MappingResource[0] );
		}
	
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{ 
			get
			{
				return m_ContextGroupVersion;
			}
		}
	
		//Context Group Version
		public void Set_ContextGroupVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime value )
		{
			// The two context group version fields take DicomDateTime values instead of strings,
			// but use the same empty, size, assign sequence.
			m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
		}
	
		/// <summary>
		/// The default has to be a DicomDateTime as well, and it is returned as given when the
		/// element is empty.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue )
		{
			if( m_ContextGroupVersion.Count == 0 )
				return defaultValue;

			return( m_ContextGroupVersion[0] );
		}

		/// <summary>
		/// Throws ApplicationException with "ContextGroupVersion is empty" when no value is
		/// present.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if( m_ContextGroupVersion.Count == 0 )
				throw new System.ApplicationException( "ContextGroupVersion is empty" );

			return( m_ContextGroupVersion[0] );
		}
	
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{ 
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}
	
		//Context Group Extension Flag
		public void Set_ContextGroupExtensionFlag( string value )
		{
			m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
		}
	
		public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
		{
			if( m_ContextGroupExtensionFlag.Count == 0 )
				return defaultValue;

			return( m_ContextGroupExtensionFlag[0] );
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if( m_ContextGroupExtensionFlag.Count == 0 )
				throw new System.ApplicationException( "ContextGroupExtensionFlag is empty" );

			return( m_ContextGroupExtensionFlag[0] );
		}
	
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{ 
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}
	
		//Context Group Local Version
		public void Set_ContextGroupLocalVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime value )
		{
			m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
		}
	
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue )
		{
			if( m_ContextGroupLocalVersion.Count == 0 )
				return defaultValue;

			return( m_ContextGroupLocalVersion[0] );
		}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if( m_ContextGroupLocalVersion.Count == 0 )
				throw new System.ApplicationException( "ContextGroupLocalVersion is empty" );

			return( m_ContextGroupLocalVersion[0] );
		}
	
		/// <summary>
		/// The extension creator UID is the only UI element in the item.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{ 
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
	
		//Context Group Extension Creator UID
		public void Set_ContextGroupExtensionCreatorUID( string value )
		{
			m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
		}
	
		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
		{
			if( m_ContextGroupExtensionCreatorUID.Count == 0 )
				return defaultValue;

			return( m_ContextGroupExtensionCreatorUID[0] );
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if( m_ContextGroupExtensionCreatorUID.Count == 0 )
				throw new System.ApplicationException( "ContextGroupExtensionCreatorUID is empty" );

			return( m_ContextGroupExtensionCreatorUID[0] );
		}
	
		//constructors
		public Item()
		{
			// Create must run before any other member, because every accessor and Set_ method
			// dereferences the element fields.
			Create();
		}
	
		//methods
		private void Create()
		{
			//Code Value
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH( new DicomTag( 0x0008, 0x0100 )  );
			// All ten elements start as Optional, so DoWrite sends one only once it holds at least
			// one value, unless a caller changes its Mandatory setting.
			m_CodeValue.Mandatory  = Mandatories.Optional;

			//Coding Scheme Designator
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH( new DicomTag( 0x0008, 0x0102 )  );
			m_CodingSchemeDesignator.Mandatory  = Mandatories.Optional;

			//Coding Scheme Version
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH( new DicomTag( 0x0008, 0x0103 )  );
			m_CodingSchemeVersion.Mandatory  = Mandatories.Optional;

			//Code Meaning
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO( new DicomTag( 0x0008, 0x0104 )  );
			m_CodeMeaning.Mandatory  = Mandatories.Optional;

			//Context Identifier
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS( new DicomTag( 0x0008, 0x010F )  );
			m_ContextIdentifier.Mandatory  = Mandatories.Optional;

			//Mapping Resource
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS( new DicomTag( 0x0008, 0x0105 )  );
			m_MappingResource.Mandatory  = Mandatories.Optional;

			//Context Group Version
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT( new DicomTag( 0x0008, 0x0106 )  );
			m_ContextGroupVersion.Mandatory  = Mandatories.Optional;

			//Context Group Extension Flag
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS( new DicomTag( 0x0008, 0x010B )  );
			m_ContextGroupExtensionFlag.Mandatory  = Mandatories.Optional;

			//Context Group Local Version
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT( new DicomTag( 0x0008, 0x0107 )  );
			m_ContextGroupLocalVersion.Mandatory  = Mandatories.Optional;

			//Context Group Extension Creator UID
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI( new DicomTag( 0x0008, 0x010D )  );
			m_ContextGroupExtensionCreatorUID.Mandatory  = Mandatories.Optional;
		}//Create
	
		public void Write( LorbeRio.Common.Lib.DataElement.SQ outputSq )
		{
			// AddItem appends a new item to the SQ and DoWrite fills it, so each call adds one
			// item; calling Write twice adds two.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite( outputMsg );
		}//Write
	
		public string Dump( string margin )
		{
			return "Unimplemented";
		}

		public Item CopyTo( Item to )
		{
			// Overwrites every element of the target with a Copy of this item's element,
			// discarding the target's previous objects. Each result is cast back to the field's
			// element type.
			to.m_CodeValue                      = ( LorbeRio.Common.Lib.DataElement.SH )m_CodeValue.Copy();
			to.m_CodingSchemeDesignator         = ( LorbeRio.Common.Lib.DataElement.SH )m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion            = ( LorbeRio.Common.Lib.DataElement.SH )m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning                    = ( LorbeRio.Common.Lib.DataElement.LO )m_CodeMeaning.Copy();
			to.m_ContextIdentifier              = ( LorbeRio.Common.Lib.DataElement.CS )m_ContextIdentifier.Copy();
			to.m_MappingResource                = ( LorbeRio.Common.Lib.DataElement.CS )m_MappingResource.Copy();
			to.m_ContextGroupVersion            = ( LorbeRio.Common.Lib.DataElement.DT )m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag      = ( LorbeRio.Common.Lib.DataElement.CS )m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion       = ( LorbeRio.Common.Lib.DataElement.DT )m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = ( LorbeRio.Common.Lib.DataElement.UI )m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}//CopyTo
		public object Copy()
		{
			// Returns object, so callers must cast to Item; Collection.CopyTo adds the result to
			// its list as it is.
			return CopyTo( new Item() );
		}

		/// <summary>
		/// The same rule applies to each element. DontSend suppresses it entirely; ReqEmpty sends
		/// it even with zero values; any other setting sends it only when Count &gt; 0. For
		/// example, an Optional element with no values is skipped, and the same element with one
		/// value is added.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			//Code Value
			if( m_CodeValue.Mandatory != Mandatories.DontSend )
			{
				if( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
				{
					// Passes DupFlag.Replace, the same flag Collection.Write uses when adding its
					// SQ to a message.
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
				}
			}

			//Coding Scheme Designator
			if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
			{
				if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
				{
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
				}
			}

			//Coding Scheme Version
			if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
				{
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
				}
			}

			//Code Meaning
			if( m_CodeMeaning.Mandatory != Mandatories.DontSend )
			{
				if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
				{
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
				}
			}

			//Context Identifier
			if( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
				{
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
				}
			}

			//Mapping Resource
			if( m_MappingResource.Mandatory != Mandatories.DontSend )
			{
				if( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
				{
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
				}
			}

			//Context Group Version
			if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
				{
					// The DateTime elements follow exactly the same Mandatory and Count rule as
					// the string elements.
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
				}
			}

			//Context Group Extension Flag
			if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
				}
			}

			//Context Group Local Version
			if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
				}
			}

			//Context Group Extension Creator UID
			if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
			{
				// The last of the ten checks; DoWrite writes no element other than these ten
				// fields.
				if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
				}
			}
		}//DoWrite

		/// <summary>
		/// Element numbers not listed in the switch are ignored, so other group 0008 attributes in
		/// the input are dropped.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			foreach( DataElementBase element in group )
			{
				switch( element.Tag.Element )
				{
				case 0x0100://Code Value
					{
						// Each case passes the field by ref together with the one element type it
						// accepts, so SetDataElement receives the field itself and may replace it.
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.SH ) };
						SetDataElement( ref m_CodeValue, element, arrTypes );
					}
					break;

				case 0x0102://Coding Scheme Designator
					{
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.SH ) };
						SetDataElement( ref m_CodingSchemeDesignator, element, arrTypes );
					}
					break;

				case 0x0103://Coding Scheme Version
					{
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.SH ) };
						SetDataElement( ref m_CodingSchemeVersion, element, arrTypes );
					}
					break;

				// Code Meaning is the only case that accepts LO; the other cases accept SH, CS, DT
				// or UI, matching the types built in Create.
				case 0x0104://CodeMeaning
					{
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.LO ) };
						SetDataElement( ref m_CodeMeaning, element, arrTypes );
					}
					break;

				case 0x010F://Context Identifier
					{
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.CS ) };
						SetDataElement( ref m_ContextIdentifier, element, arrTypes );
					}
					break;

				case 0x0105://Mapping Resource
					{
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.CS ) };
						SetDataElement( ref m_MappingResource, element, arrTypes );
					}
					break;

				case 0x0106://Context Group Version
					{
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.DT ) };
						SetDataElement( ref m_ContextGroupVersion, element, arrTypes );
					}
					break;

				case 0x010B://Context Group Extension Flag
					{
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.CS ) };
						SetDataElement( ref m_ContextGroupExtensionFlag, element, arrTypes );
					}
					break;

				case 0x0107://Context Group Local Version
					{
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.DT ) };
						SetDataElement( ref m_ContextGroupLocalVersion, element, arrTypes );
					}
					break;

				// The case list covers the same ten element numbers that Create assigns.
				case 0x010D://Context Group Extension Creator UID
					{
						System.Type[] arrTypes= new System.Type[] { typeof( LorbeRio.Common.Lib.DataElement.UI ) };
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, element, arrTypes );
					}
					break;

				}
			}
		}//ReadGroup0008
	
		public void Read( Sequence inputMsg )
		{
			// Only group 0008 is read and other groups are skipped. Fields absent from the input
			// keep whatever they held, because nothing is reset before reading.
			foreach( Group group  in inputMsg )
			{
				switch( group.GroupNumber )
				{
				case 0x0008:
					ReadGroup0008( group );
					break;

				}
			}
		}//Read

		public void Validate()
		{
			// Checks the value count of each of the ten elements in field order. Any exception
			// ValidateCount throws is not caught here, so it also escapes Collection.Validate at
			// the first failing item.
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

		}//Validate
	
	}//end class
}//end namespace
