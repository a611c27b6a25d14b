using System;

using LorbeRio.Logger;

using LorbeRio.Config;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
	/// <summary>
	/// <br/>
	/// Sequence Module Items for ConceptNameCodeSequence
	/// <br/>
	/// Module Description: <b>Concept Name Coded Code Sequence</b>
	/// <br/>
	///
	/// Concept Name
	/// 
	/// Sequence that identifies the meaning of the protocol context; replaces and expands upon Comments on the Scheduled Protocol Context
	/// 
	/// See DICOM Standard for full details
	///
	/// </summary>
	public class Item: ItemBase
	{
		/// <summary>
		/// All ten elements are created in Create and are never left null after construction; the
		/// getters and setters rely on this.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH	m_CodeValue				= null;
		private LorbeRio.Common.Lib.DataElement.SH	m_CodingSchemeDesignator				= null;
		private LorbeRio.Common.Lib.DataElement.SH	m_CodingSchemeVersion				= null;
		private LorbeRio.Common.Lib.DataElement.LO	m_CodeMeaning				= null;
		private LorbeRio.Common.Lib.DataElement.CS	m_ContextIdentifier				= null;
		private LorbeRio.Common.Lib.DataElement.CS	m_MappingResource				= null;
		private LorbeRio.Common.Lib.DataElement.DT	m_ContextGroupVersion				= null;
		private LorbeRio.Common.Lib.DataElement.CS	m_ContextGroupExtensionFlag				= null;
		private LorbeRio.Common.Lib.DataElement.DT	m_ContextGroupLocalVersion				= null;
		private LorbeRio.Common.Lib.DataElement.UI	m_ContextGroupExtensionCreatorUID				= null;

/// <summary>
/// <br/>
/// Module Description: Coded Value, either CodeValue or LongCodeValue (not supported) shall be present.
/// <br/>
///
///  (0008,0100)
///  Code Value
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get { return m_CodeValue; }
		}

		
/// <summary>
/// <br/>
/// Setter for the CodeValue element
/// <br/>
/// </summary>
		public void Set_CodeValue( string  value )
		{
			// A set always leaves exactly one value: any earlier values, including a multi-valued
			// read, are discarded first.
			m_CodeValue.Empty();
			m_CodeValue.Count	= 1;
			m_CodeValue[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the CodeValue element
/// <br/>
/// </summary>
		public string GetFirst_CodeValue( string defaultValue )
		{
			// Only the first value is returned; any further values read from a data set can only
			// be reached through the element property.
			if ( m_CodeValue.Count == 0 )
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}

/// <summary>
/// <br/>
/// Getter for the CodeValue element
/// <br/>
/// </summary>
		public string GetFirst_CodeValue()
		{
			// Unlike the overload that takes a default, this one throws when no value is present,
			// so an absent element cannot pass silently.
			if ( m_CodeValue.Count == 0 )
			{
				string txt = string.Format ("CodeValue is empty");
				throw new ApplicationException (txt);
			}
			return m_CodeValue[0];
		}

/// <summary>
/// <br/>
/// Module Description: A scheme defines a set of Code Values. The organization defining the coding scheme shall provided a mechanism for determining unique Coding Scheme Designators. Coding Scheme Designator shall be present if a Code Value is present.
/// <br/>
///
///  (0008,0102)
///  Coding Scheme Designator
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}

		
/// <summary>
/// <br/>
/// Setter for the CodingSchemeDesignator element
/// <br/>
/// </summary>
		public void Set_CodingSchemeDesignator( string  value )
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count	= 1;
			m_CodingSchemeDesignator[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the CodingSchemeDesignator element
/// <br/>
/// </summary>
		public string GetFirst_CodingSchemeDesignator( string defaultValue )
		{
			if ( m_CodingSchemeDesignator.Count == 0 )
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}

/// <summary>
/// <br/>
/// Getter for the CodingSchemeDesignator element
/// <br/>
/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if ( m_CodingSchemeDesignator.Count == 0 )
			{
				string txt = string.Format ("CodingSchemeDesignator is empty");
				throw new ApplicationException (txt);
			}
			return m_CodingSchemeDesignator[0];
		}

/// <summary>
/// <br/>
/// Module Description: Version of the Coding Scheme (External to the Standard)
/// <br/>
///
///  (0008,0103)
///  Coding Scheme Version
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}

		
/// <summary>
/// <br/>
/// Setter for the CodingSchemeVersion element
/// <br/>
/// </summary>
		public void Set_CodingSchemeVersion( string  value )
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count	= 1;
			m_CodingSchemeVersion[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the CodingSchemeVersion element
/// <br/>
/// </summary>
		public string GetFirst_CodingSchemeVersion( string defaultValue )
		{
			if ( m_CodingSchemeVersion.Count == 0 )
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}

/// <summary>
/// <br/>
/// Getter for the CodingSchemeVersion element
/// <br/>
/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if ( m_CodingSchemeVersion.Count == 0 )
			{
				string txt = string.Format ("CodingSchemeVersion is empty");
				throw new ApplicationException (txt);
			}
			return m_CodingSchemeVersion[0];
		}

/// <summary>
/// <br/>
/// Module Description: Human readable meaning of the Coded Concept.
/// <br/>
///
///  (0008,0104)
///  Code Meaning
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}

		
/// <summary>
/// <br/>
/// Setter for the CodeMeaning element
/// <br/>
/// </summary>
		public void Set_CodeMeaning( string  value )
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count	= 1;
			m_CodeMeaning[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the CodeMeaning element
/// <br/>
/// </summary>
		public string GetFirst_CodeMeaning( string defaultValue )
		{
			if ( m_CodeMeaning.Count == 0 )
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}

/// <summary>
/// <br/>
/// Getter for the CodeMeaning element
/// <br/>
/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if ( m_CodeMeaning.Count == 0 )
			{
				string txt = string.Format ("CodeMeaning is empty");
				throw new ApplicationException (txt);
			}
			return m_CodeMeaning[0];
		}

/// <summary>
/// <br/>
/// Module Description: Identifier for the defined Concept Name, just as a Context Identifier (0072,002B) identifies the defined content.
/// <br/>
///
///  (0008,010F)
///  Context Identifier
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}

		
/// <summary>
/// <br/>
/// Setter for the ContextIdentifier element
/// <br/>
/// </summary>
		public void Set_ContextIdentifier( string  value )
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count	= 1;
			m_ContextIdentifier[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the ContextIdentifier element
/// <br/>
/// </summary>
		public string GetFirst_ContextIdentifier( string defaultValue )
		{
			if ( m_ContextIdentifier.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}

/// <summary>
/// <br/>
/// Getter for the ContextIdentifier element
/// <br/>
/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if ( m_ContextIdentifier.Count == 0 )
			{
				string txt = string.Format ("ContextIdentifier is empty");
				throw new ApplicationException (txt);
			}
			return m_ContextIdentifier[0];
		}

/// <summary>
/// <br/>
/// Module Description: Identifies the resource (table or look up service) in which the named concept is found.<br>
///e.g., SRT, MDC
/// <br/>
///
///  (0008,0105)
///  Mapping Resource
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get { return m_MappingResource; }
		}

		
/// <summary>
/// <br/>
/// Setter for the MappingResource element
/// <br/>
/// </summary>
		public void Set_MappingResource( string  value )
		{
			m_MappingResource.Empty();
			m_MappingResource.Count	= 1;
			m_MappingResource[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the MappingResource element
/// <br/>
/// </summary>
		public string GetFirst_MappingResource( string defaultValue )
		{
			if ( m_MappingResource.Count == 0 )
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}

/// <summary>
/// <br/>
/// Getter for the MappingResource element
/// <br/>
/// </summary>
		public string GetFirst_MappingResource()
		{
			if ( m_MappingResource.Count == 0 )
			{
				string txt = string.Format ("MappingResource is empty");
				throw new ApplicationException (txt);
			}
			return m_MappingResource[0];
		}

/// <summary>
/// <br/>
/// Module Description: The date that the template identified by Context Identifier was defined.
/// <br/>
///
///  (0008,0106)
///  Context Group Version
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}

		
/// <summary>
/// <br/>
/// Setter for the ContextGroupVersion element
/// <br/>
/// </summary>
		public void Set_ContextGroupVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime  value )
		{
			// The value is stored as a DicomDateTime, so the formatting of this DT element depends
			// on that type and not on a string.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count	= 1;
			m_ContextGroupVersion[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the ContextGroupVersion element
/// <br/>
/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue )
		{
			if ( m_ContextGroupVersion.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}

/// <summary>
/// <br/>
/// Getter for the ContextGroupVersion element
/// <br/>
/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if ( m_ContextGroupVersion.Count == 0 )
			{
				string txt = string.Format ("ContextGroupVersion is empty");
				throw new ApplicationException (txt);
			}
			return m_ContextGroupVersion[0];
		}

/// <summary>
/// <br/>
/// Module Description: Flag to indicate whether Context Group Extension Creator UID is present, and thus this template may be extended, or not. Specified values are:<br>
///"Y" = Extensible<br>
///"N" = Non-extensible
/// <br/>
///
///  (0008,010B)
///  Context Group Extension Flag
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		
/// <summary>
/// <br/>
/// Setter for the ContextGroupExtensionFlag element
/// <br/>
/// </summary>
		public void Set_ContextGroupExtensionFlag( string  value )
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count	= 1;
			m_ContextGroupExtensionFlag[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the ContextGroupExtensionFlag element
/// <br/>
/// </summary>
		public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
		{
			if ( m_ContextGroupExtensionFlag.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}

/// <summary>
/// <br/>
/// Getter for the ContextGroupExtensionFlag element
/// <br/>
/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if ( m_ContextGroupExtensionFlag.Count == 0 )
			{
				string txt = string.Format ("ContextGroupExtensionFlag is empty");
				throw new ApplicationException (txt);
			}
			return m_ContextGroupExtensionFlag[0];
		}

/// <summary>
/// <br/>
/// Module Description: For an extensible template, the date that the template was modified by the adding of local definitions. Retired.
/// <br/>
///
///  (0008,0107)
///  Context Group Local Version
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}

		
/// <summary>
/// <br/>
/// Setter for the ContextGroupLocalVersion element
/// <br/>
/// </summary>
		public void Set_ContextGroupLocalVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime  value )
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count	= 1;
			m_ContextGroupLocalVersion[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the ContextGroupLocalVersion element
/// <br/>
/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue )
		{
			if ( m_ContextGroupLocalVersion.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}

/// <summary>
/// <br/>
/// Getter for the ContextGroupLocalVersion element
/// <br/>
/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if ( m_ContextGroupLocalVersion.Count == 0 )
			{
				string txt = string.Format ("ContextGroupLocalVersion is empty");
				throw new ApplicationException (txt);
			}
			return m_ContextGroupLocalVersion[0];
		}

/// <summary>
/// <br/>
/// Module Description: Defined to distinguish additions to this template; each different set of extensions should be constructed by a different organization.
/// <br/>
///
///  (0008,010D)
///  Context Group Extension Creator UID
///
/// See DICOM Standard for full details
///
///
/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		
/// <summary>
/// <br/>
/// Setter for the ContextGroupExtensionCreatorUID element
/// <br/>
/// </summary>
		public void Set_ContextGroupExtensionCreatorUID( string  value )
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count	= 1;
			m_ContextGroupExtensionCreatorUID[0]		= value;
		}

/// <summary>
/// <br/>
/// TryGetter for the ContextGroupExtensionCreatorUID element
/// <br/>
/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

/// <summary>
/// <br/>
/// Getter for the ContextGroupExtensionCreatorUID element
/// <br/>
/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
			{
				string txt = string.Format ("ContextGroupExtensionCreatorUID is empty");
				throw new ApplicationException (txt);
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Performs initialization of the <see cref="Item"/> sequence item data elements
		/// </summary>
		public Item()
		{
			// Create must run before any accessor is used, because every getter and setter
			// dereferences the element fields without a null check.
			Create();
		}
		private void Create()
		{
			// Each element is bound to its group 0008 tag here. The tag must match the case label
			// in ReadGroup0008, or read values land on the wrong field.
			m_CodeValue	= new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x0008,0x0100));
			// Every element starts as Optional, so DoWrite sends it only when it holds a value
			// until a caller changes the flag.
			m_CodeValue.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator	= new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x0008,0x0102));
			m_CodingSchemeDesignator.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeVersion	= new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x0008,0x0103));
			m_CodingSchemeVersion.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodeMeaning	= new LorbeRio.Common.Lib.DataElement.LO(new DicomTag(0x0008,0x0104));
			m_CodeMeaning.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextIdentifier	= new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x0008,0x010f));
			m_ContextIdentifier.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_MappingResource	= new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x0008,0x0105));
			m_MappingResource.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupVersion	= new LorbeRio.Common.Lib.DataElement.DT(new DicomTag(0x0008,0x0106));
			m_ContextGroupVersion.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag	= new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x0008,0x010b));
			m_ContextGroupExtensionFlag.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion	= new LorbeRio.Common.Lib.DataElement.DT(new DicomTag(0x0008,0x0107));
			m_ContextGroupLocalVersion.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID	= new LorbeRio.Common.Lib.DataElement.UI(new DicomTag(0x0008,0x010d));
			m_ContextGroupExtensionCreatorUID.Mandatory	= LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}

		/// <summary>
		/// <br/> Used internally by the implementation <see cref="Collection"/> object
		/// <br/>
		/// Writes this <see cref="Item"/> sequence item to the <see cref="SQ " /> sequence
		/// </summary>
		/// <param name="outputSq">The<see cref="SQ " /> sequence the sequence item is to be written to</param>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to the target sequence, so writing the same Item twice
			// yields two sequence items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite( outputMsg);
		}

		/// <summary>
		/// Formatted string of the sequence item content
		/// </summary>
		public string Dump(string margin)
		{
			// This always returns a fixed text with no line break, so the collection's Dump shows
			// no element values.
			return "Unimplemented";
		}

		/// <summary>
		/// Copies all sequence item values to the supplied sequence item
		/// </summary>
		/// <param name="to">The sequence item that the values will be copied to</param>
		/// <returns>The values copied</returns>
		public Item CopyTo(Item to)
		{
			// Each element is replaced with its own copy, so later edits to either item do not
			// affect the other. The target's earlier elements are dropped.
			to.m_CodeValue	= (LorbeRio.Common.Lib.DataElement.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator	= (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion	= (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning	= (LorbeRio.Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier	= (LorbeRio.Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource	= (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion	= (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag	= (LorbeRio.Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion	= (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID	= (LorbeRio.Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
				return to;
		}

		/// <summary>
		/// Copies all sequence item values to a new sequence item object
		/// </summary>
		/// <returns>The new copy of the sequence item deep copy</returns>
		public object Copy()
		{
			// Returns object, so callers need a cast back to Item. The collection code stores the
			// result untyped.
			return CopyTo(new Item());
		}

		/// <summary>
		/// <br/> Used internally by the implementation <see cref="Collection"/> object
		/// <br/>
		/// Writes this <see cref="Item"/> sequence item to the <see cref="Sequence " /> sequence item message
		/// </summary>
		/// <param name="outputMsg">The <see cref="Sequence " /> sequence item the item is to be written to</param>
		public void DoWrite( Sequence outputMsg)
		{
			// An element flagged DontSend is never written. A ReqEmpty element is written even
			// with no value, and any other element only when it holds at least one value.
			if ( m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_CodeValue.Count > 0 )
				{
					// Replace overwrites an element with the same tag already in the output item
					// instead of adding a second one.
					outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if ( m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_CodingSchemeDesignator.Count > 0 )
				{
					outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if ( m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_CodingSchemeVersion.Count > 0 )
				{
					outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if ( m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_CodeMeaning.Count > 0 )
				{
					outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_ContextIdentifier.Count > 0 )
				{
					outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if ( m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_MappingResource.Count > 0 )
				{
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_ContextGroupVersion.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_ContextGroupExtensionFlag.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_ContextGroupLocalVersion.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
					|| m_ContextGroupExtensionCreatorUID.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		}

		private void ReadGroup0008( Group group )
		{
			System.Type[] types;
			// Only the element part of the tag is tested here; Read has already limited the loop
			// to group 0008.
			foreach (	DataElementBase dataElement in group )
			{
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					case 0x0100: //CodeValue	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.SH)};
						// The allowed types list the value representations accepted for this tag.
						// SetDataElement may swap in the read element by reference, replacing the
						// field that Create made.
						SetDataElement( ref m_CodeValue, dataElement, types); 
						break;
					case 0x0102: //CodingSchemeDesignator	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement( ref m_CodingSchemeDesignator, dataElement, types); 
						break;
					case 0x0103: //CodingSchemeVersion	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement( ref m_CodingSchemeVersion, dataElement, types); 
						break;
					case 0x0104: //CodeMeaning	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO)};
						SetDataElement( ref m_CodeMeaning, dataElement, types); 
						break;
					case 0x010F: //ContextIdentifier	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement( ref m_ContextIdentifier, dataElement, types); 
						break;
					case 0x0105: //MappingResource	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement( ref m_MappingResource, dataElement, types); 
						break;
					case 0x0106: //ContextGroupVersion	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement( ref m_ContextGroupVersion, dataElement, types); 
						break;
					case 0x010B: //ContextGroupExtensionFlag	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement( ref m_ContextGroupExtensionFlag, dataElement, types); 
						break;
					case 0x0107: //ContextGroupLocalVersion	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement( ref m_ContextGroupLocalVersion, dataElement, types); 
						break;
					case 0x010D: //ContextGroupExtensionCreatorUID	
						types = new System.Type[]{typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, dataElement, types); 
						// Elements in group 0008 not listed above fall through and are silently
						// ignored.
						break;
				}
			}
		}

		/// <summary>
		/// Reads this <see cref="Item" />' element values from the supplied data element
		/// </summary>
		/// <param name="inputMsg">The <see cref="Sequence" /> data element whose content(s) is to be read</param> 
		public void Read(Sequence inputMsg)
		{
			foreach (	Group group in inputMsg ) 
			{
				ushort groupNbr = group.GroupNumber;
				switch (groupNbr)
				{
					// Only group 0008 is read; data in any other group of the item is ignored.
					case (ushort)0x0008: //Code  
						ReadGroup0008(group );
						break;
				}
			}
		}

		/// <summary>
		/// Validates <see cref="Item" />' element values 
		/// </summary>
		public void Validate()
		{
			// Only value counts are checked, one element at a time in this order; value contents
			// are not checked here.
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
