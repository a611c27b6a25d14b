/*
 * Holds one item of the person identification code sequence as ten DICOM data elements of group
 * 0008, each a field that Create builds with its tag when the item is constructed. Collection.Read
 * makes a new Item for each input sequence entry and calls Read, which sends group 0008 to
 * ReadGroup0008; there each recognised element number is stored in its field through
 * SetDataElement, and other groups and elements are ignored. On output, Collection.Write calls
 * Write for each item, which appends a new SQ item and lets DoWrite add every element that its
 * Mandatory setting and value count allow. Setters, first-value getters, Copy and Validate all
 * work on these same field objects.
 */
using System;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	public class Item : ItemBase
	{
	// member variables
		private DataElement.SH m_CodeValue;
		private DataElement.SH m_CodingSchemeDesignator;
		private DataElement.SH m_CodingSchemeVersion;
		private DataElement.LO m_CodeMeaning;
		private DataElement.CS m_ContextIdentifier;
		private DataElement.CS m_MappingResource;
		/// <summary>
		/// The two DT fields hold DicomDateTime values, so their setters and getters take and
		/// return DataElement.DicomDateTime where the other elements use string.
		/// </summary>
		private DataElement.DT m_ContextGroupVersion;
		private DataElement.CS m_ContextGroupExtensionFlag;
		private DataElement.DT m_ContextGroupLocalVersion;
		private DataElement.UI m_ContextGroupExtensionCreatorUID;

	// access methods

		//<summary>Type 1</summary>
		public DataElement.SH CodeValue
		{
			// The property has no setter; the field is replaced only by Create, by CopyTo on a
			// target item, or by SetDataElement during Read.
			get {
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Replaces whatever the element held with a single value: Empty clears it, Count is set to
		/// 1, and index 0 receives the value. For example, an element holding two values ends up
		/// holding just the new one.
		/// </summary>
		public void Set_CodeValue( string value )
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns only the first value, even when the element holds several, and returns
		/// defaultValue when Count is 0 instead of indexing an empty element.
		/// </summary>
		public string GetFirst_CodeValue( string defaultValue )
		{
			if( m_CodeValue.Count == 0 ) {
				return( defaultValue );
			}
			return( m_CodeValue[0] );
		}

		/// <summary>
		/// Same lookup without a fallback: an empty element raises ApplicationException naming the
		/// element, so use the defaulting overload where absence is normal.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if( m_CodeValue.Count == 0 ) {
				throw new ApplicationException( "CodeValue is empty" );
			}
			return( m_CodeValue[0] );
		}

		//<summary>Type 1</summary>
		public DataElement.SH CodingSchemeDesignator
		{
			get {
				return m_CodingSchemeDesignator;
			}
		}

		public void Set_CodingSchemeDesignator( string value )
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator( string defaultValue )
		{
			if( m_CodingSchemeDesignator.Count == 0 ) {
				return( defaultValue );
			}
			return( m_CodingSchemeDesignator[0] );
		}

		public string GetFirst_CodingSchemeDesignator()
		{
			if( m_CodingSchemeDesignator.Count == 0 ) {
				throw new ApplicationException( "CodingSchemeDesignator is empty" );
			}
			return( m_CodingSchemeDesignator[0] );
		}

		//<summary>Type 2C</summary>
		public DataElement.SH CodingSchemeVersion
		{
			get {
				return m_CodingSchemeVersion;
			}
		}

		public void Set_CodingSchemeVersion( string value )
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion( string defaultValue )
		{
			if( m_CodingSchemeVersion.Count == 0 ) {
				return( defaultValue );
			}
			return( m_CodingSchemeVersion[0] );
		}

		public string GetFirst_CodingSchemeVersion()
		{
			if( m_CodingSchemeVersion.Count == 0 ) {
				throw new ApplicationException( "CodingSchemeVersion is empty" );
			}
			return( m_CodingSchemeVersion[0] );
		}

		//<summary>Type 1</summary>
		public DataElement.LO CodeMeaning
		{
			get {
				return m_CodeMeaning;
			}
		}

		public void Set_CodeMeaning( string value )
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning( string defaultValue )
		{
			if( m_CodeMeaning.Count == 0 ) {
				return( defaultValue );
			}
			return( m_CodeMeaning[0] );
		}

		public string GetFirst_CodeMeaning()
		{
			if( m_CodeMeaning.Count == 0 ) {
				throw new ApplicationException( "CodeMeaning is empty" );
			}
			return( m_CodeMeaning[0] );
		}

		//<summary>Type 3</summary>
		public DataElement.CS ContextIdentifier
		{
			get {
				return m_ContextIdentifier;
			}
		}

		public void Set_ContextIdentifier( string value )
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier( string defaultValue )
		{
			if( m_ContextIdentifier.Count == 0 ) {
				return( defaultValue );
			}
			return( m_ContextIdentifier[0] );
		}

		public string GetFirst_ContextIdentifier()
		{
			if( m_ContextIdentifier.Count == 0 ) {
				throw new ApplicationException( "ContextIdentifier is empty" );
			}
			return( m_ContextIdentifier[0] );
		}

		//<summary>Type 2C</summary>
		public DataElement.CS MappingResource
		{
			get {
				return m_MappingResource;
			}
		}

		public void Set_MappingResource( string value )
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource( string defaultValue )
		{
			if( m_MappingResource.Count == 0 ) {
				return( defaultValue );
			}
			return( m_MappingResource[0] );
		}

		public string GetFirst_MappingResource()
		{
			if( m_MappingResource.Count == 0 ) {
				throw new ApplicationException( "MappingResource is empty" );
			}
			return( m_MappingResource[0] );
		}

		//<summary>Type 2C</summary>
		public DataElement.DT ContextGroupVersion
		{
			get {
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Takes a DicomDateTime because the field is a DT element; otherwise it follows the same
		/// clear, set count, assign order as the string setters.
		/// </summary>
		public void Set_ContextGroupVersion( DataElement.DicomDateTime value )
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// When no version is stored, the caller's defaultValue is returned unchanged.
		/// </summary>
		public DataElement.DicomDateTime GetFirst_ContextGroupVersion( DataElement.DicomDateTime defaultValue )
		{
			if( m_ContextGroupVersion.Count == 0 ) {
				return( defaultValue );
			}
			return( m_ContextGroupVersion[0] );
		}

		public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if( m_ContextGroupVersion.Count == 0 ) {
				throw new ApplicationException( "ContextGroupVersion is empty" );
			}
			return( m_ContextGroupVersion[0] );
		}

		//<summary>Type 1C</summary>
		public DataElement.CS ContextGroupExtensionFlag
		{
			get {
				return m_ContextGroupExtensionFlag;
			}
		}

		public void Set_ContextGroupExtensionFlag( string value )
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
		{
			if( m_ContextGroupExtensionFlag.Count == 0 ) {
				return( defaultValue );
			}
			return( m_ContextGroupExtensionFlag[0] );
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if( m_ContextGroupExtensionFlag.Count == 0 ) {
				throw new ApplicationException( "ContextGroupExtensionFlag is empty" );
			}
			return( m_ContextGroupExtensionFlag[0] );
		}

		//<summary>Type 1C</summary>
		public DataElement.DT ContextGroupLocalVersion
		{
			get {
				return m_ContextGroupLocalVersion;
			}
		}

		public void Set_ContextGroupLocalVersion( DataElement.DicomDateTime value )
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion( DataElement.DicomDateTime defaultValue )
		{
			if( m_ContextGroupLocalVersion.Count == 0 ) {
				return( defaultValue );
			}
			return( m_ContextGroupLocalVersion[0] );
		}

		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if( m_ContextGroupLocalVersion.Count == 0 ) {
				throw new ApplicationException( "ContextGroupLocalVersion is empty" );
			}
			return( m_ContextGroupLocalVersion[0] );
		}

		//<summary>Type 1C</summary>
		public DataElement.UI ContextGroupExtensionCreatorUID
		{
			get {
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		public void Set_ContextGroupExtensionCreatorUID( string value )
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
		{
			if( m_ContextGroupExtensionCreatorUID.Count == 0 ) {
				return( defaultValue );
			}
			return( m_ContextGroupExtensionCreatorUID[0] );
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if( m_ContextGroupExtensionCreatorUID.Count == 0 ) {
				throw new ApplicationException( "ContextGroupExtensionCreatorUID is empty" );
			}
			return( m_ContextGroupExtensionCreatorUID[0] );
		}

	// constructor

		public Item()
		{
			// Create runs first so that every field is non-null; the accessors, DoWrite, Validate
			// and CopyTo all dereference the fields without checking.
			Create();
		}

	// methods
		private void Create()
		{
			// Each element is built with its tag and marked Optional, so by default DoWrite writes
			// it only when it holds at least one value; setting Mandatory through the element
			// properties changes that.
			m_CodeValue = new DataElement.SH( new DataElement.DicomTag( 0x0008, 0x0100 ) ) ;
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new DataElement.SH( new DataElement.DicomTag( 0x0008, 0x0102 ) ) ;
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new DataElement.SH( new DataElement.DicomTag( 0x0008, 0x0103 ) ) ;
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new DataElement.LO( new DataElement.DicomTag( 0x0008, 0x0104 ) ) ;
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new DataElement.CS( new DataElement.DicomTag( 0x0008, 0x010f ) ) ;
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new DataElement.CS( new DataElement.DicomTag( 0x0008, 0x0105 ) ) ;
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DataElement.DT( new DataElement.DicomTag( 0x0008, 0x0106 ) ) ;
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new DataElement.CS( new DataElement.DicomTag( 0x0008, 0x010b ) ) ;
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DataElement.DT( new DataElement.DicomTag( 0x0008, 0x0107 ) ) ;
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new DataElement.UI( new DataElement.DicomTag( 0x0008, 0x010d ) ) ;
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}

		public void Write( DataElement.SQ outputSq )
		{
			// AddItem adds a new item to outputSq and DoWrite fills it, so each call appends one
			// more item; Collection.Write calls this once per stored item, in list order.
			DataElement.Sequence sequenceItem = outputSq.AddItem();
			DoWrite( sequenceItem );
		}

		//<summary>Dump placeholder for data values</summary>
		//<param name="margin">Margin to be placed before lines</param>
		public string Dump( string margin )
		{
			string strTemp;
			strTemp = "Unimplemented";
			return( strTemp );
		}

		//<summary>Copy sequence object</summary>
		public Item CopyTo( Item to )
		{
			// Each element is copied with Copy and cast back to its own type, and the result
			// replaces the target's field; the target's previous field objects are replaced, not
			// merged.
			to.m_CodeValue = (DataElement.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
			return( to );
		}

		//<summary>Copy sequence object</summary>
		public object Copy()
		{
			// Copies into a new Item; the return type is object, so callers such as
			// Collection.CopyTo get it back untyped, and the ArrayList stores it as it is.
			return( this.CopyTo( new Item() ) );
		}

		//<summary>Write all supported data elements</summary>
		public void DoWrite( DataElement.Sequence outputMsg )
		{
			// The same two-step test repeats for all ten elements. DontSend suppresses the
			// element; otherwise it is added when Mandatory is ReqEmpty, even with no values, or
			// when it holds at least one value. For example, Optional with Count 0 is skipped,
			// ReqEmpty with Count 0 is written empty, and DontSend with Count 2 is skipped.
			if( m_CodeValue.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0 ) {
					outputMsg.Add( m_CodeValue, DataElement.Sequence.DupFlag.Replace );
				}
			}
			// Each block looks only at its own element's Mandatory and Count, so suppressing one
			// element has no effect on whether another is written.
			if( m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 ) {
					outputMsg.Add( m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if( m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 ) {
					outputMsg.Add( m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if( m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 ) {
					outputMsg.Add( m_CodeMeaning, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 ) {
					outputMsg.Add( m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if( m_MappingResource.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0 ) {
					outputMsg.Add( m_MappingResource, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 ) {
					outputMsg.Add( m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 ) {
					outputMsg.Add( m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 ) {
					outputMsg.Add( m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend ) {
				// optional, check to see if we have any values
				if( m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 ) {
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace );
				}
			}
		}

		//<summary>Read all known data elements from group 0008</summary>
		private void ReadGroup0008( DataElement.Group group )
		{
			// Every element in the group is visited; the switch keys on the element number alone
			// because Read has already matched the group as 0008, and numbers with no case are
			// ignored.
			foreach( DataElement.DataElementBase i in group ) {
				ushort element = i.Tag.Element;
				switch( element ) {
					case 0x100 :
						// The field is passed by ref together with an array naming its expected
						// element class, which lets SetDataElement assign a different element
						// object to the field.
						SetDataElement( ref m_CodeValue, i, new Type[] { typeof( DataElement.SH ) } );
					break;

					case 0x102 :
						SetDataElement( ref m_CodingSchemeDesignator, i, new Type[] { typeof( DataElement.SH ) } );
					break;

					case 0x103 :
						SetDataElement( ref m_CodingSchemeVersion, i, new Type[] { typeof( DataElement.SH ) } );
					break;

					case 0x104 :
						SetDataElement( ref m_CodeMeaning, i, new Type[] { typeof( DataElement.LO ) } );
					break;

					// The cases do not follow element number order; a switch matches by value, so
					// their order has no effect.
					case 0x10f :
						SetDataElement( ref m_ContextIdentifier, i, new Type[] { typeof( DataElement.CS ) } );
					break;

					case 0x105 :
						SetDataElement( ref m_MappingResource, i, new Type[] { typeof( DataElement.CS ) } );
					break;

					case 0x106 :
						SetDataElement( ref m_ContextGroupVersion, i, new Type[] { typeof( DataElement.DT ) } );
					break;

					case 0x10b :
						SetDataElement( ref m_ContextGroupExtensionFlag, i, new Type[] { typeof( DataElement.CS ) } );
					break;

					case 0x107 :
						SetDataElement( ref m_ContextGroupLocalVersion, i, new Type[] { typeof( DataElement.DT ) } );
					break;

					case 0x10d :
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, i, new Type[] { typeof( DataElement.UI ) } );
					break;

				}
			}
		}

		//<summary>Read all known data elements</summary>
		//<param name="inputMsg">Data set holding the information used to fill this.</param>
		public void Read( DataElement.Sequence inputMsg )
		{
			// Only group 0008 is handled and other groups in inputMsg are skipped. Fields whose
			// elements are absent from the input keep their prior contents, because nothing is
			// cleared first.
			foreach( DataElement.Group g in inputMsg ) {
				ushort groupNum = g.GroupNumber;
				switch( groupNum ) {
					case 0x0008 :
						ReadGroup0008( g );
					break;
				}
			}
		}

		public void Validate()
		{
			// Runs ValidateCount on each element in field order; if one throws, the later elements
			// are not checked. Collection.Validate calls this for every stored item in turn.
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
