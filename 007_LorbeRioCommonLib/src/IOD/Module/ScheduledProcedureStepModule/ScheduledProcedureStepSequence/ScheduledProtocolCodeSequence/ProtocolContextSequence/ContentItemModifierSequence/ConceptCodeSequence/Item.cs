/*
 * Models one coded-concept item made of ten optional attributes, each held as a typed data element
 * that Create builds with its tag. Read walks the groups of an incoming Sequence and hands group
 * 0x0008 to ReadGroup0008, which routes each element by its element number to the matching field.
 * Write adds a new item to an SQ and lets DoWrite emit the fields whose Mandatory setting allows
 * it. Every field has the same three accessors: Set_ stores a single value, one GetFirst_ falls
 * back to a default, and the other GetFirst_ throws when the element is empty.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
	/// <summary>
	/// A concrete representation of the Sequence Item Macro.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Backing element for CodeValue. The getter exposes this live element rather than a copy
		/// of its values, so changes made through it change what DoWrite sends.
		/// </summary>
		private SH m_CodeValue;
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}

		/// <summary>
		/// Clears the element, sizes it to one slot and fills slot 0; Count has to be set before
		/// slot 0 is written. After the call the element holds exactly one value.
		/// </summary>
		public void Set_CodeValue( string value )
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element holds no value, otherwise the first value; any
		/// later values are ignored.
		/// </summary>
		public string GetFirst_CodeValue( string defaultValue )
		{
			if ( m_CodeValue.Count == 0 )
				return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Same as the overload above, but throws ApplicationException instead of falling back, for
		/// callers that treat a missing value as an error.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if ( m_CodeValue.Count == 0 )
				throw new ApplicationException( "CodeValue is empty");
			return m_CodeValue[0];
		}
		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}

		public void Set_CodingSchemeDesignator( string value )
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator( string defaultValue )
		{
			if ( m_CodingSchemeDesignator.Count == 0 )
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if ( m_CodingSchemeDesignator.Count == 0 )
				throw new ApplicationException( "CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}

		public void Set_CodingSchemeVersion( string value )
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion( string defaultValue )
		{
			if ( m_CodingSchemeVersion.Count == 0 )
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if ( m_CodingSchemeVersion.Count == 0 )
				throw new ApplicationException( "CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		private LO m_CodeMeaning;
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}

		public void Set_CodeMeaning( string value )
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning( string defaultValue )
		{
			if ( m_CodeMeaning.Count == 0 )
				return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if ( m_CodeMeaning.Count == 0 )
				throw new ApplicationException( "CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		private CS m_ContextIdentifier;
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}

		public void Set_ContextIdentifier( string value )
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier( string defaultValue )
		{
			if ( m_ContextIdentifier.Count == 0 )
				return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if ( m_ContextIdentifier.Count == 0 )
				throw new ApplicationException( "ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		private CS m_MappingResource;
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}

		public void Set_MappingResource( string value )
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource( string defaultValue )
		{
			if ( m_MappingResource.Count == 0 )
				return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if ( m_MappingResource.Count == 0 )
				throw new ApplicationException( "MappingResource is empty");
			return m_MappingResource[0];
		}
		/// <summary>
		/// The two DT fields take and return DicomDateTime rather than string in their Set_ and
		/// GetFirst_ accessors, matching their element type.
		/// </summary>
		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}

		public void Set_ContextGroupVersion( DicomDateTime value )
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue )
		{
			if ( m_ContextGroupVersion.Count == 0 )
				return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if ( m_ContextGroupVersion.Count == 0 )
				throw new ApplicationException( "ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		public void Set_ContextGroupExtensionFlag( string value )
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
		{
			if ( m_ContextGroupExtensionFlag.Count == 0 )
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if ( m_ContextGroupExtensionFlag.Count == 0 )
				throw new ApplicationException( "ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}

		public void Set_ContextGroupLocalVersion( DicomDateTime value )
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue )
		{
			if ( m_ContextGroupLocalVersion.Count == 0 )
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if ( m_ContextGroupLocalVersion.Count == 0 )
				throw new ApplicationException( "ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		public void Set_ContextGroupExtensionCreatorUID( string value )
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
				throw new ApplicationException( "ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// The constructor builds every element through Create, so no field is null after
		/// construction and the accessors can use them directly.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Each element gets its tag and is marked Optional. Each tag set here must match the case
		/// label in ReadGroup0008 and the group handled in Read; otherwise a value read from a
		/// message lands in no field. Because of the Optional setting, DoWrite sends a field only
		/// when it holds at least one value, unless a caller changes its Mandatory setting.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH( ( DicomTag )0x00080100 );
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH( ( DicomTag )0x00080102 );
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH( ( DicomTag )0x00080103 );
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO( ( DicomTag )0x00080104 );
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS( ( DicomTag )0x0008010F );
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS( ( DicomTag )0x00080105 );
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT( ( DicomTag )0x00080106 );
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS( ( DicomTag )0x0008010B );
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT( ( DicomTag )0x00080107 );
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI( ( DicomTag )0x0008010D );
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Adds a new, empty item to outputSq and fills it through DoWrite. Each call therefore
		/// adds one more item to outputSq, even when no field qualifies to be sent.
		/// </summary>
		public void Write(
			SQ outputSq )
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite( outputMsg );
		}

		public string Dump( string margin )
		{
			return( "Unimplemented" );
		}

		/// <summary>
		/// Copies each element with its own Copy and casts the result back to its concrete type.
		/// This replaces the target's elements outright rather than merging values into them, and
		/// returns the target.
		/// </summary>
		public Item CopyTo(Item to )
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
			return( to );
		}
		/// <summary>
		/// Copies into a freshly constructed Item but returns it as object, so callers such as
		/// Collection.CopyTo receive an untyped result.
		/// </summary>
		public object Copy()
		{
			return( CopyTo( new Item() ) );
		}

		/// <summary>
		/// Each field is handled the same way. DontSend suppresses the field entirely. Otherwise
		/// the field is added when it holds values, or when Mandatory is ReqEmpty, which sends it
		/// even with zero values. For example, a field left Optional with Count 0 is skipped, while
		/// the same field set to ReqEmpty goes out empty. Every add passes the Replace flag.
		/// </summary>
		public void DoWrite(
			Sequence outputMsg )
		{
			if ( m_CodeValue.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_CodeValue.Mandatory == Mandatories.ReqEmpty )
				 || ( m_CodeValue.Count > 0 ) )
				{
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
				}
			}
			if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty )
				 || ( m_CodingSchemeDesignator.Count > 0 ) )
				{
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
				}
			}
			if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty )
				 || ( m_CodingSchemeVersion.Count > 0 ) )
				{
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
				}
			}
			if ( m_CodeMeaning.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty )
				 || ( m_CodeMeaning.Count > 0 ) )
				{
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
				}
			}
			if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty )
				 || ( m_ContextIdentifier.Count > 0 ) )
				{
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
				}
			}
			if ( m_MappingResource.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_MappingResource.Mandatory == Mandatories.ReqEmpty )
				 || ( m_MappingResource.Count > 0 ) )
				{
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
				}
			}
			if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty )
				 || ( m_ContextGroupVersion.Count > 0 ) )
				{
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
				}
			}
			if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty )
				 || ( m_ContextGroupExtensionFlag.Count > 0 ) )
				{
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
				}
			}
			if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty )
				 || ( m_ContextGroupLocalVersion.Count > 0 ) )
				{
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
				}
			}
			if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty )
				 || ( m_ContextGroupExtensionCreatorUID.Count > 0 ) )
				{
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
				}
			}
		}

		/// <summary>
		/// Routes each element of group 0x0008 by its element number, and passes over any element
		/// with no case here. SetDataElement receives the field by ref together with the single
		/// type accepted for it, so it may put a different element object in that field.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			foreach ( DataElementBase dataElt in group )
			{
				switch ( dataElt.Tag.Element )
				{
					case 0x0100 :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.SH ), };
						SetDataElement( ref m_CodeValue, dataElt, permittedTypes );
						break;
					}
					case 0x0102 :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.SH ), };
						SetDataElement( ref m_CodingSchemeDesignator, dataElt, permittedTypes );
						break;
					}
					case 0x0103 :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.SH ), };
						SetDataElement( ref m_CodingSchemeVersion, dataElt, permittedTypes );
						break;
					}
					case 0x0104 :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.LO ), };
						SetDataElement( ref m_CodeMeaning, dataElt, permittedTypes );
						break;
					}
					case 0x010F :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.CS ), };
						SetDataElement( ref m_ContextIdentifier, dataElt, permittedTypes );
						break;
					}
					case 0x0105 :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.CS ), };
						SetDataElement( ref m_MappingResource, dataElt, permittedTypes );
						break;
					}
					case 0x0106 :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.DT ), };
						SetDataElement( ref m_ContextGroupVersion, dataElt, permittedTypes );
						break;
					}
					case 0x010B :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.CS ), };
						SetDataElement( ref m_ContextGroupExtensionFlag, dataElt, permittedTypes );
						break;
					}
					case 0x0107 :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.DT ), };
						SetDataElement( ref m_ContextGroupLocalVersion, dataElt, permittedTypes );
						break;
					}
					case 0x010D :
					{
						Type[] permittedTypes = new Type[]
						{ typeof( DataElement.UI ), };
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, dataElt, permittedTypes );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is read; every other group in the item is ignored. Fields whose
		/// elements are absent from the message keep the values they already had.
		/// </summary>
		public void Read(
			Sequence inputMsg )
		{
			foreach ( Group group in inputMsg )
			{
				switch ( group.GroupNumber )
				{
					case 0x0008 :
					{
						ReadGroup0008( group );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on all ten elements in declaration order. If one call throws, the
		/// elements after it are not checked.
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
}
