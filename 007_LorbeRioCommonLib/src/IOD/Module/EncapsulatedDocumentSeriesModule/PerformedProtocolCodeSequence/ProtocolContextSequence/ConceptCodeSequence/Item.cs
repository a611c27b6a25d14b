/*
 * Holds one item of the ConceptCodeSequence as ten code-related data elements, each created by
 * Create with its tag and marked Optional. Read fills the fields from the group 0008 elements of
 * an incoming Sequence, matching on element number. DoWrite copies the fields that qualify into a
 * Sequence, and Write first adds a new item to an SQ and then hands that item to DoWrite. The
 * Set_/GetFirst_ pairs work on the first value of each element, CopyTo and Copy duplicate every
 * field, and Validate asks each element to check its count.
 */
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence {
	public class Item : ItemBase
 {
		#region Fields
		/// <summary>
		/// Every field is assigned in Create before the constructor returns, so none is null when
		/// the accessors run; Read and CopyTo may later replace the objects.
		/// </summary>
		private SH m_CodeValue;
		private SH m_CodingSchemeDesignator;
		private SH m_CodingSchemeVersion;
		private LO m_CodeMeaning;
		private CS m_ContextIdentifier;
		private CS m_MappingResource;
		private DT m_ContextGroupVersion;
		private CS m_ContextGroupExtensionFlag;
		private DT m_ContextGroupLocalVersion;
		private UI m_ContextGroupExtensionCreatorUID;
		#endregion
		#region Properties
		#region Property CodeValue
		/// <summary>
		/// Returns the field object itself, so callers can change its values or its Mandatory
		/// setting directly, and DoWrite will see that change.
		/// </summary>
		public SH CodeValue {
			get { 
				return m_CodeValue; 
			}
		}
		/// <summary>
		/// Empties the element and sets its count to one before storing, so the new value ends up
		/// in slot 0. Other values the element held before are not kept as later slots.
		/// </summary>
		public void Set_CodeValue( string value ) {
			m_CodeValue .Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[ 0 ] = value;
		}
		/// <summary>
		/// Returns the given default when the element holds no values, for example right after
		/// construction or after a Read that had no matching element.
		/// </summary>
		public string GetFirst_CodeValue( string defaultValue ) {
			if( m_CodeValue.Count  == 0 )
				return defaultValue;
			else
				return m_CodeValue[ 0 ];
		}
		/// <summary>
		/// Same lookup as the overload above, but an empty element raises ApplicationException
		/// instead of returning a default.
		/// </summary>
		public string GetFirst_CodeValue() {
			if( m_CodeValue.Count  == 0 )
				throw new System.ApplicationException( "CodeValue is empty" );
			else
				return m_CodeValue[ 0 ];
		}
		#endregion
		#region Property CodingSchemeDesignator
		public SH CodingSchemeDesignator {
			get { 
				return m_CodingSchemeDesignator; 
			}
		}
		public void Set_CodingSchemeDesignator( string value ) {
			m_CodingSchemeDesignator .Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[ 0 ] = value;
		}
		public string GetFirst_CodingSchemeDesignator( string defaultValue ) {
			if( m_CodingSchemeDesignator.Count  == 0 )
				return defaultValue;
			else
				return m_CodingSchemeDesignator[ 0 ];
		}
		public string GetFirst_CodingSchemeDesignator() {
			if( m_CodingSchemeDesignator.Count  == 0 )
				throw new System.ApplicationException( "CodingSchemeDesignator is empty" );
			else
				return m_CodingSchemeDesignator[ 0 ];
		}
		#endregion
		#region Property CodingSchemeVersion
		public SH CodingSchemeVersion {
			get { 
				return m_CodingSchemeVersion; 
			}
		}
		public void Set_CodingSchemeVersion( string value ) {
			m_CodingSchemeVersion .Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[ 0 ] = value;
		}
		public string GetFirst_CodingSchemeVersion( string defaultValue ) {
			if( m_CodingSchemeVersion.Count  == 0 )
				return defaultValue;
			else
				return m_CodingSchemeVersion[ 0 ];
		}
		public string GetFirst_CodingSchemeVersion() {
			if( m_CodingSchemeVersion.Count  == 0 )
				throw new System.ApplicationException( "CodingSchemeVersion is empty" );
			else
				return m_CodingSchemeVersion[ 0 ];
		}
		#endregion
		#region Property CodeMeaning
		public LO CodeMeaning {
			get { 
				return m_CodeMeaning; 
			}
		}
		public void Set_CodeMeaning( string value ) {
			m_CodeMeaning .Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[ 0 ] = value;
		}
		public string GetFirst_CodeMeaning( string defaultValue ) {
			if( m_CodeMeaning.Count  == 0 )
				return defaultValue;
			else
				return m_CodeMeaning[ 0 ];
		}
		public string GetFirst_CodeMeaning() {
			if( m_CodeMeaning.Count  == 0 )
				throw new System.ApplicationException( "CodeMeaning is empty" );
			else
				return m_CodeMeaning[ 0 ];
		}
		#endregion
		#region Property ContextIdentifier
		public CS ContextIdentifier {
			get { 
				return m_ContextIdentifier; 
			}
		}
		public void Set_ContextIdentifier( string value ) {
			m_ContextIdentifier .Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[ 0 ] = value;
		}
		public string GetFirst_ContextIdentifier( string defaultValue ) {
			if( m_ContextIdentifier.Count  == 0 )
				return defaultValue;
			else
				return m_ContextIdentifier[ 0 ];
		}
		public string GetFirst_ContextIdentifier() {
			if( m_ContextIdentifier.Count  == 0 )
				throw new System.ApplicationException( "ContextIdentifier is empty" );
			else
				return m_ContextIdentifier[ 0 ];
		}
		#endregion
		#region Property MappingResource
		public CS MappingResource {
			get { 
				return m_MappingResource; 
			}
		}
		public void Set_MappingResource( string value ) {
			m_MappingResource .Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[ 0 ] = value;
		}
		public string GetFirst_MappingResource( string defaultValue ) {
			if( m_MappingResource.Count  == 0 )
				return defaultValue;
			else
				return m_MappingResource[ 0 ];
		}
		public string GetFirst_MappingResource() {
			if( m_MappingResource.Count  == 0 )
				throw new System.ApplicationException( "MappingResource is empty" );
			else
				return m_MappingResource[ 0 ];
		}
		#endregion
		#region Property ContextGroupVersion
		public DT ContextGroupVersion {
			get { 
				return m_ContextGroupVersion; 
			}
		}
		/// <summary>
		/// Unlike the string setters, this one takes a DicomDateTime, because the field is a DT
		/// element.
		/// </summary>
		public void Set_ContextGroupVersion( DicomDateTime value ) {
			m_ContextGroupVersion .Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[ 0 ] = value;
		}
		/// <summary>
		/// As with the string getters, an empty element yields the default passed in.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue ) {
			if( m_ContextGroupVersion.Count  == 0 )
				return defaultValue;
			else
				return m_ContextGroupVersion[ 0 ];
		}
		public DicomDateTime GetFirst_ContextGroupVersion() {
			if( m_ContextGroupVersion.Count  == 0 )
				throw new System.ApplicationException( "ContextGroupVersion is empty" );
			else
				return m_ContextGroupVersion[ 0 ];
		}
		#endregion
		#region Property ContextGroupExtensionFlag
		public CS ContextGroupExtensionFlag {
			get { 
				return m_ContextGroupExtensionFlag; 
			}
		}
		public void Set_ContextGroupExtensionFlag( string value ) {
			m_ContextGroupExtensionFlag .Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[ 0 ] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag( string defaultValue ) {
			if( m_ContextGroupExtensionFlag.Count  == 0 )
				return defaultValue;
			else
				return m_ContextGroupExtensionFlag[ 0 ];
		}
		public string GetFirst_ContextGroupExtensionFlag() {
			if( m_ContextGroupExtensionFlag.Count  == 0 )
				throw new System.ApplicationException( "ContextGroupExtensionFlag is empty" );
			else
				return m_ContextGroupExtensionFlag[ 0 ];
		}
		#endregion
		#region Property ContextGroupLocalVersion
		public DT ContextGroupLocalVersion {
			get { 
				return m_ContextGroupLocalVersion; 
			}
		}
		public void Set_ContextGroupLocalVersion( DicomDateTime value ) {
			m_ContextGroupLocalVersion .Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[ 0 ] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue ) {
			if( m_ContextGroupLocalVersion.Count  == 0 )
				return defaultValue;
			else
				return m_ContextGroupLocalVersion[ 0 ];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if( m_ContextGroupLocalVersion.Count  == 0 )
				throw new System.ApplicationException( "ContextGroupLocalVersion is empty" );
			else
				return m_ContextGroupLocalVersion[ 0 ];
		}
		#endregion
		#region Property ContextGroupExtensionCreatorUID
		public UI ContextGroupExtensionCreatorUID {
			get { 
				return m_ContextGroupExtensionCreatorUID; 
			}
		}
		public void Set_ContextGroupExtensionCreatorUID( string value ) {
			m_ContextGroupExtensionCreatorUID .Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[ 0 ] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue ) {
			if( m_ContextGroupExtensionCreatorUID.Count  == 0 )
				return defaultValue;
			else
				return m_ContextGroupExtensionCreatorUID[ 0 ];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if( m_ContextGroupExtensionCreatorUID.Count  == 0 )
				throw new System.ApplicationException( "ContextGroupExtensionCreatorUID is empty" );
			else
				return m_ContextGroupExtensionCreatorUID[ 0 ];
		}
		#endregion
		#endregion
		#region Constructors and Destructors
		/// <summary>
		/// Create must run here, because every Set_, GetFirst_, Write and Copy member dereferences
		/// the fields without a null check.
		/// </summary>
		public Item() {
			Create();
		}
		#endregion
		#region Member Functions
		/// <summary>
		/// Creates this message object
		/// </summary>
		private void Create() {
			// Each element gets its tag at construction. Its element number, here 0x0100, is the
			// low half of the tag and is the value ReadGroup0008 switches on. Marking every field
			// Optional means DoWrite leaves out any field that is still empty.
			m_CodeValue = new SH( (DicomTag)0x00080100u );
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH( (DicomTag)0x00080102u );
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH( (DicomTag)0x00080103u );
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO( (DicomTag)0x00080104u );
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS( (DicomTag)0x0008010Fu );
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS( (DicomTag)0x00080105u );
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT( (DicomTag)0x00080106u );
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS( (DicomTag)0x0008010Bu );
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT( (DicomTag)0x00080107u );
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI( (DicomTag)0x0008010Du );
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Writes the specified output SQ.
		/// </summary>
		public void Write( SQ outputSq ) {
			// AddItem creates a new item inside the output SQ, so each call to Write adds one more
			// item rather than overwriting an earlier one.
			Sequence sq = outputSq.AddItem();
			DoWrite( sq );
		}
		public string Dump( string margin ) {
			return "Unimplemented";
		}
		/// <summary>
		/// Makes a copy of the current object
		/// </summary>
		public Item CopyTo(Item to) {
			// Each field is replaced by its element's own Copy result, cast back to the field
			// type. The target then holds its own element objects, separate from this item's
			// objects.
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
			return to;
		}
		/// <summary>
		/// Returns object, so callers must cast the result. Collection.CopyTo adds it to its
		/// ArrayList without a cast.
		/// </summary>
		public object Copy() {
		
				return this.CopyTo(new Item());
		}
		/// <summary>
		/// Writes the elements of this item into the sequence.
		/// </summary>
		public void DoWrite( Sequence outputMsg ) {
			
			// Each field goes through the same two checks. DontSend suppresses the field entirely.
			// Otherwise it is written if it is marked ReqEmpty, even with zero values, or if it
			// holds at least one value. For example, after Set_CodeValue on a fresh item, only
			// CodeValue reaches the output, because the other nine fields are Optional and empty.
			if( m_CodeValue.Mandatory != Mandatories.DontSend ) {
				if( m_CodeValue.Mandatory == Mandatories.ReqEmpty || ( m_CodeValue.Count > 0 ) ) {
					// Replace is passed so that an element with the same tag already in outputMsg
					// is handled by replacement rather than by adding a second copy.
					outputMsg.Add( m_CodeValue , Sequence.DupFlag.Replace );
				}
			}
			if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend ) {
				if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || ( m_CodingSchemeDesignator.Count > 0 ) ) {
					outputMsg.Add( m_CodingSchemeDesignator , Sequence.DupFlag.Replace );
				}
			}
			if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend ) {
				if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || ( m_CodingSchemeVersion.Count > 0 ) ) {
					outputMsg.Add( m_CodingSchemeVersion , Sequence.DupFlag.Replace );
				}
			}
			if( m_CodeMeaning.Mandatory != Mandatories.DontSend ) {
				if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || ( m_CodeMeaning.Count > 0 ) ) {
					outputMsg.Add( m_CodeMeaning , Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextIdentifier.Mandatory != Mandatories.DontSend ) {
				if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || ( m_ContextIdentifier.Count > 0 ) ) {
					outputMsg.Add( m_ContextIdentifier , Sequence.DupFlag.Replace );
				}
			}
			if( m_MappingResource.Mandatory != Mandatories.DontSend ) {
				if( m_MappingResource.Mandatory == Mandatories.ReqEmpty || ( m_MappingResource.Count > 0 ) ) {
					outputMsg.Add( m_MappingResource , Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend ) {
				if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || ( m_ContextGroupVersion.Count > 0 ) ) {
					outputMsg.Add( m_ContextGroupVersion , Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend ) {
				if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || ( m_ContextGroupExtensionFlag.Count > 0 ) ) {
					outputMsg.Add( m_ContextGroupExtensionFlag , Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend ) {
				if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || ( m_ContextGroupLocalVersion.Count > 0 ) ) {
					outputMsg.Add( m_ContextGroupLocalVersion , Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend ) {
				if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || ( m_ContextGroupExtensionCreatorUID.Count > 0 ) ) {
					outputMsg.Add( m_ContextGroupExtensionCreatorUID , Sequence.DupFlag.Replace );
				}
			}
		}
		/// <summary>
		/// Elements whose number is not one of the ten cases fall through the switch and are
		/// ignored. Each case passes the single element type accepted for that field to the
		/// inherited SetDataElement, which receives the field by ref and so can assign a different
		/// object to it.
		/// </summary>
		private void ReadGroup0008( Group group ) {
			foreach( DataElementBase de in group ) {
				switch( de.Tag.Element ) {
					case 0x0100:
						// The type array is rebuilt inside each case on every matching element.
						// Only the type listed differs from case to case.
						Type[] pCodeValueTypes = { typeof( SH ) };
						SetDataElement( ref m_CodeValue , de , pCodeValueTypes);
						break;
					case 0x0102:
						Type[] pCodingSchemeDesignatorTypes = { typeof( SH ) };
						SetDataElement( ref m_CodingSchemeDesignator , de , pCodingSchemeDesignatorTypes);
						break;
					case 0x0103:
						Type[] pCodingSchemeVersionTypes = { typeof( SH ) };
						SetDataElement( ref m_CodingSchemeVersion , de , pCodingSchemeVersionTypes);
						break;
					case 0x0104:
						Type[] pCodeMeaningTypes = { typeof( LO ) };
						SetDataElement( ref m_CodeMeaning , de , pCodeMeaningTypes);
						break;
					case 0x010F:
						Type[] pContextIdentifierTypes = { typeof( CS ) };
						SetDataElement( ref m_ContextIdentifier , de , pContextIdentifierTypes);
						break;
					case 0x0105:
						Type[] pMappingResourceTypes = { typeof( CS ) };
						SetDataElement( ref m_MappingResource , de , pMappingResourceTypes);
						break;
					case 0x0106:
						Type[] pContextGroupVersionTypes = { typeof( DT ) };
						SetDataElement( ref m_ContextGroupVersion , de , pContextGroupVersionTypes);
						break;
					case 0x010B:
						Type[] pContextGroupExtensionFlagTypes = { typeof( CS ) };
						SetDataElement( ref m_ContextGroupExtensionFlag , de , pContextGroupExtensionFlagTypes);
						break;
					case 0x0107:
						Type[] pContextGroupLocalVersionTypes = { typeof( DT ) };
						SetDataElement( ref m_ContextGroupLocalVersion , de , pContextGroupLocalVersionTypes);
						break;
					case 0x010D:
						Type[] pContextGroupExtensionCreatorUIDTypes = { typeof( UI ) };
						SetDataElement( ref m_ContextGroupExtensionCreatorUID , de , pContextGroupExtensionCreatorUIDTypes);
						break;
				}

			}
		}
		/// <summary>
		/// Set the value of this message from the sequences in the message
		/// </summary>
		/// <param name="inputMsg">The message.</param>
		public void Read(  Sequence inputMsg ) {
			// Only group 0008 is read; elements in every other group are skipped. Fields with no
			// matching element keep whatever they held before, which for a new item is the empty
			// Optional element from Create.
			foreach ( Group group in inputMsg ) {
				switch( group.GroupNumber ) {
					case 0x0008:
						ReadGroup0008( group );
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Validates the counts in this message
		/// </summary>
		public void Validate() {
			// Each element checks its own value count. The Collection's Validate calls this method
			// once for each item in index order.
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
		#endregion
	}
}
