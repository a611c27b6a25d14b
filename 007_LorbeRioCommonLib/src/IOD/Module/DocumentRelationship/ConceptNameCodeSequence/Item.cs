// --------------------------------------------------------------------------------
// ClassName: Item
// Date: 2012/08/23
// --------------------------------------------------------------------------------

using System;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

// --------------------------------------------------------------------------------
// Contains: Item
// --------------------------------------------------------------------------------
namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ConceptNameCodeSequence
{
	/// <summary>
	/// Holder of a sequence item of IOD.Module.DocumentRelationship.ConceptNameCodeSequence
	/// </summary>
	public class Item : ItemBase
	{
		// ----------------------------------------------------------------------------
		// Member variables
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Instance property field
		/// </summary>
		private SH m_CodeValue;
		/// <summary>
		/// Instance property field
		/// </summary>
		private SH m_CodingSchemeDesignator;
		/// <summary>
		/// Instance property field
		/// </summary>
		private SH m_CodingSchemeVersion;
		/// <summary>
		/// Instance property field
		/// </summary>
		private LO m_CodeMeaning;
		/// <summary>
		/// Instance property field
		/// </summary>
		private CS m_ContextIdentifier;
		/// <summary>
		/// Instance property field
		/// </summary>
		private CS m_MappingResource;
		/// <summary>
		/// Instance property field
		/// </summary>
		private DT m_ContextGroupVersion;
		/// <summary>
		/// Instance property field
		/// </summary>
		private CS m_ContextGroupExtensionFlag;
		/// <summary>
		/// Instance property field
		/// </summary>
		private DT m_ContextGroupLocalVersion;
		/// <summary>
		/// Instance property field
		/// </summary>
		private UI m_ContextGroupExtensionCreatorUID;

		// ----------------------------------------------------------------------------
		// Accessor methods.
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Gets CodeValue instance property.
		/// </summary>
		/// <remarks>
		/// Code
		/// Type 1
		/// </remarks>
		public SH CodeValue
		{ get { return m_CodeValue; } }
		/// <summary>
		/// Sets CodeValue instance property.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Set always leaves exactly one value, replacing any values the element held before.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Gets CodeValue instance property.
		/// </summary>
		/// <remarks>
		/// Code
		/// Type 1
		/// </remarks>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// Every field in this item starts as Optional, even the ones the remarks call Type 1,
			// so the element may be empty and this overload returns the default.
			if( m_CodeValue.Count == 0 )
			{ return defaultValue; }
			return m_CodeValue[0];
		}
		/// <summary>
		/// Gets CodeValue instance property.
		/// </summary>
		/// <remarks>
		/// Code
		/// Type 1
		/// </remarks>
		public string GetFirst_CodeValue()
		{
			// This throws when CodeValue is empty; nothing in this class forces a value to be
			// present before it is read.
			if( m_CodeValue.Count == 0 )
			{ throw( new ApplicationException("CodeValue is empty") ); }
			return m_CodeValue[0];
		}

		/// <summary>
		/// Gets CodingSchemeDesignator instance property.
		/// </summary>
		/// <remarks>
		/// Scheme in which the code is defined.
		/// Type 1
		/// </remarks>
		public SH CodingSchemeDesignator
		{ get { return m_CodingSchemeDesignator; } }
		/// <summary>
		/// Sets CodingSchemeDesignator instance property.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Gets CodingSchemeDesignator instance property.
		/// </summary>
		/// <remarks>
		/// Scheme in which the code is defined.
		/// Type 1
		/// </remarks>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if( m_CodingSchemeDesignator.Count == 0 )
			{ return defaultValue; }
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Gets CodingSchemeDesignator instance property.
		/// </summary>
		/// <remarks>
		/// Scheme in which the code is defined.
		/// Type 1
		/// </remarks>
		public string GetFirst_CodingSchemeDesignator()
		{
			// This throws on an empty element; the overload with a default avoids an exception for
			// items that lack a designator.
			if( m_CodingSchemeDesignator.Count == 0 )
			{ throw( new ApplicationException("CodingSchemeDesignator is empty") ); }
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Gets CodingSchemeVersion instance property.
		/// </summary>
		/// <remarks>
		/// Version of scheme in which the code is defined.
		/// </remarks>
		public SH CodingSchemeVersion
		{ get { return m_CodingSchemeVersion; } }
		/// <summary>
		/// Sets CodingSchemeVersion instance property.
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		/// Gets CodingSchemeVersion instance property.
		/// </summary>
		/// <remarks>
		/// Version of scheme in which the code is defined.
		/// </remarks>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if( m_CodingSchemeVersion.Count == 0 )
			{ return defaultValue; }
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Gets CodingSchemeVersion instance property.
		/// </summary>
		/// <remarks>
		/// Version of scheme in which the code is defined.
		/// </remarks>
		public string GetFirst_CodingSchemeVersion()
		{
			if( m_CodingSchemeVersion.Count == 0 )
			{ throw( new ApplicationException("CodingSchemeVersion is empty") ); }
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Gets CodeMeaning instance property.
		/// </summary>
		/// <remarks>
		/// Text that describes the meaning of the code.
		/// Type 1
		/// </remarks>
		public LO CodeMeaning
		{ get { return m_CodeMeaning; } }
		/// <summary>
		/// Sets CodeMeaning instance property.
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		/// <summary>
		/// Gets CodeMeaning instance property.
		/// </summary>
		/// <remarks>
		/// Text that describes the meaning of the code.
		/// Type 1
		/// </remarks>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if( m_CodeMeaning.Count == 0 )
			{ return defaultValue; }
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Gets CodeMeaning instance property.
		/// </summary>
		/// <remarks>
		/// Text that describes the meaning of the code.
		/// Type 1
		/// </remarks>
		public string GetFirst_CodeMeaning()
		{
			if( m_CodeMeaning.Count == 0 )
			{ throw( new ApplicationException("CodeMeaning is empty") ); }
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// Gets ContextIdentifier instance property.
		/// </summary>
		/// <remarks>
		/// Identifier of the Context Group.
		/// When this element is absent, the Code Sequence (0008,0100) and Coding Scheme 
		/// Designator (0008,0102) shall be used to uniquely identify the meaning of the Enumerated Value.
		/// </remarks>
		public CS ContextIdentifier
		{ get { return m_ContextIdentifier; } }
		/// <summary>
		/// Sets ContextIdentifier instance property.
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		/// <summary>
		/// Gets ContextIdentifier instance property.
		/// </summary>
		/// <remarks>
		/// Identifier of the Context Group.
		/// When this element is absent, the Code Sequence (0008,0100) and Coding Scheme 
		/// Designator (0008,0102) shall be used to uniquely identify the meaning of the Enumerated Value.
		/// </remarks>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if( m_ContextIdentifier.Count == 0 )
			{ return defaultValue; }
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Gets ContextIdentifier instance property.
		/// </summary>
		/// <remarks>
		/// Identifier of the Context Group.
		/// When this element is absent, the Code Sequence (0008,0100) and Coding Scheme 
		/// Designator (0008,0102) shall be used to uniquely identify the meaning of the Enumerated Value.
		/// </remarks>
		public string GetFirst_ContextIdentifier()
		{
			// An empty ContextIdentifier is a normal case, so prefer the overload with a default
			// over this one, which throws.
			if( m_ContextIdentifier.Count == 0 )
			{ throw( new ApplicationException("ContextIdentifier is empty") ); }
			return m_ContextIdentifier[0];
		}

		/// <summary>
		/// Gets MappingResource instance property.
		/// </summary>
		/// <remarks>
		/// Defines the where to check.
		/// DCMR, HL7, ... etc.
		/// </remarks>
		public CS MappingResource
		{ get { return m_MappingResource; } }
		/// <summary>
		/// Sets MappingResource instance property.
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>
		/// Gets MappingResource instance property.
		/// </summary>
		/// <remarks>
		/// Defines the where to check.
		/// DCMR, HL7, ... etc.
		/// </remarks>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if( m_MappingResource.Count == 0 )
			{ return defaultValue; }
			return m_MappingResource[0];
		}
		/// <summary>
		/// Gets MappingResource instance property.
		/// </summary>
		/// <remarks>
		/// Defines the where to check.
		/// DCMR, HL7, ... etc.
		/// </remarks>
		public string GetFirst_MappingResource()
		{
			if( m_MappingResource.Count == 0 )
			{ throw( new ApplicationException("MappingResource is empty") ); }
			return m_MappingResource[0];
		}

		/// <summary>
		/// Gets ContextGroupVersion instance property.
		/// </summary>
		/// <remarks>
		/// Temporal version of Context Group.
		/// </remarks>
		public DT ContextGroupVersion
		{ get { return m_ContextGroupVersion; } }
		/// <summary>
		/// Sets ContextGroupVersion instance property.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// The DicomDateTime value is stored as the single value of the DT element, and
			// anything held before is cleared.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Gets ContextGroupVersion instance property.
		/// </summary>
		/// <remarks>
		/// Temporal version of Context Group.
		/// </remarks>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if( m_ContextGroupVersion.Count == 0 )
			{ return defaultValue; }
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Gets ContextGroupVersion instance property.
		/// </summary>
		/// <remarks>
		/// Temporal version of Context Group.
		/// </remarks>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if( m_ContextGroupVersion.Count == 0 )
			{ throw( new ApplicationException("ContextGroupVersion is empty") ); }
			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Gets ContextGroupExtensionFlag instance property.
		/// </summary>
		/// <remarks>
		/// Indicates whether or not coded entry uses an extension.
		/// </remarks>
		public CS ContextGroupExtensionFlag
		{ get { return m_ContextGroupExtensionFlag; } }
		/// <summary>
		/// Sets ContextGroupExtensionFlag instance property.
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		/// Gets ContextGroupExtensionFlag instance property.
		/// </summary>
		/// <remarks>
		/// Indicates whether or not coded entry uses an extension.
		/// </remarks>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if( m_ContextGroupExtensionFlag.Count == 0 )
			{ return defaultValue; }
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Gets ContextGroupExtensionFlag instance property.
		/// </summary>
		/// <remarks>
		/// Indicates whether or not coded entry uses an extension.
		/// </remarks>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if( m_ContextGroupExtensionFlag.Count == 0 )
			{ throw( new ApplicationException("ContextGroupExtensionFlag is empty") ); }
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Gets ContextGroupLocalVersion instance property.
		/// </summary>
		/// <remarks>
		/// Implementation-specific version number, associated with an individual coded entry extension.
		/// </remarks>
		public DT ContextGroupLocalVersion
		{ get { return m_ContextGroupLocalVersion; } }
		/// <summary>
		/// Sets ContextGroupLocalVersion instance property.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		/// Gets ContextGroupLocalVersion instance property.
		/// </summary>
		/// <remarks>
		/// Implementation-specific version number, associated with an individual coded entry extension.
		/// </remarks>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if( m_ContextGroupLocalVersion.Count == 0 )
			{ return defaultValue; }
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Gets ContextGroupLocalVersion instance property.
		/// </summary>
		/// <remarks>
		/// Implementation-specific version number, associated with an individual coded entry extension.
		/// </remarks>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if( m_ContextGroupLocalVersion.Count == 0 )
			{ throw( new ApplicationException("ContextGroupLocalVersion is empty") ); }
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Gets ContextGroupExtensionCreatorUID instance property.
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{ get { return m_ContextGroupExtensionCreatorUID; } }
		/// <summary>
		/// Sets ContextGroupExtensionCreatorUID instance property.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		/// Gets ContextGroupExtensionCreatorUID instance property.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if( m_ContextGroupExtensionCreatorUID.Count == 0 )
			{ return defaultValue; }
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Gets ContextGroupExtensionCreatorUID instance property.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if( m_ContextGroupExtensionCreatorUID.Count == 0 )
			{ throw( new ApplicationException("ContextGroupExtensionCreatorUID is empty") ); }
			return m_ContextGroupExtensionCreatorUID[0];
		}

		// --------------------------------------------------
		// Constructor of Item
		// --------------------------------------------------
		/// <summary>
		/// Default constructor
		/// </summary>
		public Item()
		{
			// Every element is built before any use, so the getters never return null.
			Create();
		}

		// --------------------------------------------------
		// Create instance values
		// --------------------------------------------------
		/// <summary>
		/// Create instance for each fields
		/// </summary>
		private void Create()
		{
			// CodeValue
			m_CodeValue = new SH( (DicomTag)0x00080100 );
			// Every element in this item starts as Optional, so DoWrite sends only the elements
			// that hold values; change this to Req or ReqEmpty to force one out.
			m_CodeValue.Mandatory = Mandatories.Optional;

			// CodingSchemeDesignator
			m_CodingSchemeDesignator = new SH( (DicomTag)0x00080102 );
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			// CodingSchemeVersion
			m_CodingSchemeVersion = new SH( (DicomTag)0x00080103 );
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			// CodeMeaning
			m_CodeMeaning = new LO( (DicomTag)0x00080104 );
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			// ContextIdentifier
			m_ContextIdentifier = new CS( (DicomTag)0x0008010F );
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			// MappingResource
			m_MappingResource = new CS( (DicomTag)0x00080105 );
			m_MappingResource.Mandatory = Mandatories.Optional;

			// ContextGroupVersion
			m_ContextGroupVersion = new DT( (DicomTag)0x00080106 );
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			// ContextGroupExtensionFlag
			m_ContextGroupExtensionFlag = new CS( (DicomTag)0x0008010B );
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			// ContextGroupLocalVersion
			m_ContextGroupLocalVersion = new DT( (DicomTag)0x00080107 );
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			// ContextGroupExtensionCreatorUID
			m_ContextGroupExtensionCreatorUID = new UI( (DicomTag)0x0008010D );
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		// --------------------------------------------------
		// Append to SQ
		// --------------------------------------------------
		/// <summary>
		/// Append this Item to a DataElement.SQ item.
		/// </summary>
		public void Write( SQ outputSq )
		{
			// AddItem starts a new item in the sequence and DoWrite fills it, so each call adds
			// one more item even if this item was written before.
			Sequence msg = outputSq.AddItem();
			DoWrite( msg );
		}

		// --------------------------------------------------
		// Dump all this class 
		// --------------------------------------------------
		/// <summary>
		/// Dump all this class.
		/// </summary>
		public string Dump( string margin )
		{
			// This returns a fixed string and prints none of the item's fields.
			return "Unimplemented";
		}

		/// <summary>
		/// Copy all fields.
		/// Child class fields will be copied in each class.
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Base-class fields are not copied here, only the ten elements of this item, and each
			// is given a new element object.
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
		/// Shallow copy.
		/// </summary>
		public object Copy()
		{
			// Copying into a new Item means the copy has its own elements, built by the
			// constructor and then overwritten.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Write data to send message of the association.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			// CodeValue
			if( m_CodeValue.Mandatory != Mandatories.DontSend )
			{
				// Each element follows the same rule: never sent when DontSend, sent empty only
				// when ReqEmpty, otherwise sent only if it holds a value.
				if( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
				{
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
				}
			}

			// CodingSchemeDesignator
			if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
			{
				if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
				{
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
				}
			}

			// CodingSchemeVersion
			if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
				{
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
				}
			}

			// CodeMeaning
			if( m_CodeMeaning.Mandatory != Mandatories.DontSend )
			{
				if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
				{
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
				}
			}

			// ContextIdentifier
			if( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
				{
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
				}
			}

			// MappingResource
			if( m_MappingResource.Mandatory != Mandatories.DontSend )
			{
				if( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
				{
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
				}
			}

			// ContextGroupVersion
			if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
				}
			}

			// ContextGroupExtensionFlag
			if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
				}
			}

			// ContextGroupLocalVersion
			if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
				}
			}

			// ContextGroupExtensionCreatorUID
			if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
				}
			}
		}

		// --------------------------------------------------
		// DataElement read private method
		// --------------------------------------------------
		/// <summary>
		/// Read data from received message of the association.
		/// [GroupNumber:0008] Read private method.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			// The allowed-type array is built again for each matching element and handed to
			// SetDataElement, which may put a new element object in the field.
			Type[]	writtenType;
			foreach( DataElementBase element in group )
			{
				// Cases are matched by element number inside group 0008; the order of the cases
				// does not matter because each number appears once.
				switch( element.Tag.Element )
				{
					case 0x0100:	// CodeValue
						writtenType = new Type[]{ typeof(SH) };
						SetDataElement( ref m_CodeValue, element, writtenType );
						break;
					case 0x0102:	// CodingSchemeDesignator
						writtenType = new Type[]{ typeof(SH) };
						SetDataElement( ref m_CodingSchemeDesignator, element, writtenType );
						break;
					case 0x0103:	// CodingSchemeVersion
						writtenType = new Type[]{ typeof(SH) };
						SetDataElement( ref m_CodingSchemeVersion, element, writtenType );
						break;
					case 0x0104:	// CodeMeaning
						writtenType = new Type[]{ typeof(LO) };
						SetDataElement( ref m_CodeMeaning, element, writtenType );
						break;
					case 0x010F:	// ContextIdentifier
						writtenType = new Type[]{ typeof(CS) };
						SetDataElement( ref m_ContextIdentifier, element, writtenType );
						break;
					case 0x0105:	// MappingResource
						writtenType = new Type[]{ typeof(CS) };
						SetDataElement( ref m_MappingResource, element, writtenType );
						break;
					case 0x0106:	// ContextGroupVersion
						writtenType = new Type[]{ typeof(DT) };
						SetDataElement( ref m_ContextGroupVersion, element, writtenType );
						break;
					case 0x010B:	// ContextGroupExtensionFlag
						writtenType = new Type[]{ typeof(CS) };
						SetDataElement( ref m_ContextGroupExtensionFlag, element, writtenType );
						break;
					case 0x0107:	// ContextGroupLocalVersion
						writtenType = new Type[]{ typeof(DT) };
						SetDataElement( ref m_ContextGroupLocalVersion, element, writtenType );
						break;
					case 0x010D:	// ContextGroupExtensionCreatorUID
						writtenType = new Type[]{ typeof(UI) };
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, element, writtenType );
						break;
				}
			}
		}
		// --------------------------------------------------
		// Read from data message
		// --------------------------------------------------
		/// <summary>
		/// Read data from received message of the association.
		/// </summary>
		public void Read( Sequence inputMsg )
		{
			// Unlike the module classes, this Read has no base call; only group 0008 is read, and
			// all other groups are ignored.
			foreach( Group group in inputMsg )
			{
				switch( group.GroupNumber )
				{
					case 0x0008:
						ReadGroup0008( group );
						break;
				}
			}
		}

		// --------------------------------------------------
		// Validate group values
		// --------------------------------------------------
		/// <summary>
		/// Check count and validate error in the class fields.
		/// </summary>
		public void Validate()
		{
			// Each of the ten elements is checked only for its value count; a field added to the
			// class has to be added here as well.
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
