using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence
{
	/// <summary>
	/// One coded entry of a sequence item in a series directory record. All ten elements are
	/// single-valued through the Set_ methods and are read and written as group 0008 elements.
	/// </summary>
	public class Item : ItemBase
	{
		/* CS3 */
		private SH m_CodeValue;

		/* CS3 */
		private SH m_CodingSchemeDesignator;

		/* CS3 */
		private SH m_CodingSchemeVersion;

		/* CS3 */
		private LO m_CodeMeaning;

		/* CS3 */
		private CS m_ContextIdentifier;

		/* CS3 */
		private CS m_MappingResource;

		/* CS3 */
		private DT m_ContextGroupVersion;

		/* CS3 */
		private CS m_ContextGroupExtensionFlag;

		/* CS3 */
		private DT m_ContextGroupLocalVersion;

		/* CS3 */
		private UI m_ContextGroupExtensionCreatorUID;

		/* CS; SH; Code Value; (0008,0100);
		The code value when Context Group Extension Flag Y; or the (0008,0100) DICOM Code Value form the Context ID.
		 */
		public SH CodeValue
		{
			get
			{ return m_CodeValue;}
		}

		/* CS; SH; Code Value; (0008,0100);
		The code value when Context Group Extension Flag Y; or the (0008,0100) DICOM Code Value form the Context ID.
		 */
		public void Set_CodeValue(string value)
		{
			// Emptying before setting Count to 1 makes this a replace, not an append. Whatever was
			// read or set before is dropped, and the element ends with exactly one value. Doing
			// the two steps in the other order would clear the slot just made.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;

			m_CodeValue[0] = value;

			return;
		}

		/* CS; SH; Code Value; (0008,0100);
		The code value when Context Group Extension Flag Y; or the (0008,0100) DICOM Code Value form the Context ID.
		 */
		public string GetFirst_CodeValue(string defaultValue)
		{
			// This returns the default only when the element holds no values at all. A stored
			// empty string is still a value and is returned as is.
			if ( m_CodeValue.Count==0 )
				// no value
				return defaultValue;

			return m_CodeValue[0];
		}

		/* CS; SH; Code Value; (0008,0100);
		The code value when Context Group Extension Flag Y; or the (0008,0100) DICOM Code Value form the Context ID.
		 */
		public string GetFirst_CodeValue()
		{
			// Use the overload with a default when the element may legitimately be absent. This
			// one turns absence into an ApplicationException.
			if ( m_CodeValue.Count==0 )
				// no value
				throw new ApplicationException("CodeValue is empty");

			return m_CodeValue[0];
		}

		/* CS; SH; CVS; (0008,0102);
		Identifier for the coding scheme when Context Group Extension Flag Y; or the (0008,0102) DICOM Coding Scheme Designator which defines and gives context to the Code Value.
		 */
		public SH CodingSchemeDesignator
		{
			get
			{ return m_CodingSchemeDesignator;}
		}

		/* CS; SH; CVS; (0008,0102);
		Identifier for the coding scheme when Context Group Extension Flag Y; or the (0008,0102) DICOM Coding Scheme Designator which defines and gives context to the Code Value.
		 */
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;

			m_CodingSchemeDesignator[0] = value;

			return;
		}

		/* CS; SH; CVS; (0008,0102);
		Identifier for the coding scheme when Context Group Extension Flag Y; or the (0008,0102) DICOM Coding Scheme Designator which defines and gives context to the Code Value.
		 */
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if ( m_CodingSchemeDesignator.Count==0 )
				// no value
				return defaultValue;

			return m_CodingSchemeDesignator[0];
		}

		/* CS; SH; CVS; (0008,0102);
		Identifier for the coding scheme when Context Group Extension Flag Y; or the (0008,0102) DICOM Coding Scheme Designator which defines and gives context to the Code Value.
		 */
		public string GetFirst_CodingSchemeDesignator()
		{
			if ( m_CodingSchemeDesignator.Count==0 )
				// no value
				throw new ApplicationException("CodingSchemeDesignator is empty");

			return m_CodingSchemeDesignator[0];
		}

		/* CS; SH; CVS; (0008,0103);
		Coding Scheme Version when Context Group Extension Flag Y.
		 */
		public SH CodingSchemeVersion
		{
			get
			{ return m_CodingSchemeVersion;}
		}

		/* CS; SH; CVS; (0008,0103);
		Coding Scheme Version when Context Group Extension Flag Y.
		 */
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;

			m_CodingSchemeVersion[0] = value;

			return;
		}

		/* CS; SH; CVS; (0008,0103);
		Coding Scheme Version when Context Group Extension Flag Y.
		 */
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if ( m_CodingSchemeVersion.Count==0 )
				// no value
				return defaultValue;

			return m_CodingSchemeVersion[0];
		}

		/* CS; SH; CVS; (0008,0103);
		Coding Scheme Version when Context Group Extension Flag Y.
		 */
		public string GetFirst_CodingSchemeVersion()
		{
			if ( m_CodingSchemeVersion.Count==0 )
				// no value
				throw new ApplicationException("CodingSchemeVersion is empty");

			return m_CodingSchemeVersion[0];
		}

		/* CS; LO; Code Meaning; (0008,0104);
		The code meaning or literal transliteration when Context Group Extension Flag Y; or the (0008,0104) DICOM Code Meaning.
		 */
		public LO CodeMeaning
		{
			get
			{ return m_CodeMeaning;}
		}

		/* CS; LO; Code Meaning; (0008,0104);
		The code meaning or literal transliteration when Context Group Extension Flag Y; or the (0008,0104) DICOM Code Meaning.
		 */
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;

			m_CodeMeaning[0] = value;

			return;
		}

		/* CS; LO; Code Meaning; (0008,0104);
		The code meaning or literal transliteration when Context Group Extension Flag Y; or the (0008,0104) DICOM Code Meaning.
		 */
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if ( m_CodeMeaning.Count==0 )
				// no value
				return defaultValue;

			return m_CodeMeaning[0];
		}

		/* CS; LO; Code Meaning; (0008,0104);
		The code meaning or literal transliteration when Context Group Extension Flag Y; or the (0008,0104) DICOM Code Meaning.
		 */
		public string GetFirst_CodeMeaning()
		{
			if ( m_CodeMeaning.Count==0 )
				// no value
				throw new ApplicationException("CodeMeaning is empty");

			return m_CodeMeaning[0];
		}

		/* CS; CS; Context Identifier; (0008,010F);
		An identifier assigned to a Context Group (see PS 3.16).
		 */
		public CS ContextIdentifier
		{
			get
			{ return m_ContextIdentifier;}
		}

		/* CS; CS; Context Identifier; (0008,010F);
		An identifier assigned to a Context Group (see PS 3.16).
		 */
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;

			m_ContextIdentifier[0] = value;

			return;
		}

		/* CS; CS; Context Identifier; (0008,010F);
		An identifier assigned to a Context Group (see PS 3.16).
		 */
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if ( m_ContextIdentifier.Count==0 )
				// no value
				return defaultValue;

			return m_ContextIdentifier[0];
		}

		/* CS; CS; Context Identifier; (0008,010F);
		An identifier assigned to a Context Group (see PS 3.16).
		 */
		public string GetFirst_ContextIdentifier()
		{
			if ( m_ContextIdentifier.Count==0 )
				// no value
				throw new ApplicationException("ContextIdentifier is empty");

			return m_ContextIdentifier[0];
		}

		/* CS; CS; Mapping Resource; (0008,0105);
		Identification (name, acronym) of the mapping resource (see PS 3.16).
		 */
		public CS MappingResource
		{
			get
			{ return m_MappingResource;}
		}

		/* CS; CS; Mapping Resource; (0008,0105);
		Identification (name, acronym) of the mapping resource (see PS 3.16).
		 */
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;

			m_MappingResource[0] = value;

			return;
		}

		/* CS; CS; Mapping Resource; (0008,0105);
		Identification (name, acronym) of the mapping resource (see PS 3.16).
		 */
		public string GetFirst_MappingResource(string defaultValue)
		{
			if ( m_MappingResource.Count==0 )
				// no value
				return defaultValue;

			return m_MappingResource[0];
		}

		/* CS; CS; Mapping Resource; (0008,0105);
		Identification (name, acronym) of the mapping resource (see PS 3.16).
		 */
		public string GetFirst_MappingResource()
		{
			if ( m_MappingResource.Count==0 )
				// no value
				throw new ApplicationException("MappingResource is empty");

			return m_MappingResource[0];
		}

		/* CS; DT; Context Group Version; (0008,0106);
		Version of the (0008,0100)-(0008,0104) Code Values defined. Shall be equal to the value of  the Context Group Extension Creator UID (0008,010D), if present. 
		 */
		public DT ContextGroupVersion
		{
			get
			{ return m_ContextGroupVersion;}
		}

		/* CS; DT; Context Group Version; (0008,0106);
		Version of the (0008,0100)-(0008,0104) Code Values defined. Shall be equal to the value of  the Context Group Extension Creator UID (0008,010D), if present. 
		 */
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// Date-time values take the library's DicomDateTime rather than a string. Format
			// checking, if any, is left to that type and to DT.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;

			m_ContextGroupVersion[0] = value;

			return;
		}

		/* CS; DT; Context Group Version; (0008,0106);
		Version of the (0008,0100)-(0008,0104) Code Values defined. Shall be equal to the value of  the Context Group Extension Creator UID (0008,010D), if present. 
		 */
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if ( m_ContextGroupVersion.Count==0 )
				// no value
				return defaultValue;

			return m_ContextGroupVersion[0];
		}

		/* CS; DT; Context Group Version; (0008,0106);
		Version of the (0008,0100)-(0008,0104) Code Values defined. Shall be equal to the value of  the Context Group Extension Creator UID (0008,010D), if present. 
		 */
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if ( m_ContextGroupVersion.Count==0 )
				// no value
				throw new ApplicationException("ContextGroupVersion is empty");

			return m_ContextGroupVersion[0];
		}

		/* CS; CS; Context Group Extension Flag; (0008,010B);
		Flag indicating that a site-defined extension of Context Group was used for some of the (0008,0100)-(0008,0104) Code sequence values (see PS 3.16).
		 */
		public CS ContextGroupExtensionFlag
		{
			get
			{ return m_ContextGroupExtensionFlag;}
		}

		/* CS; CS; Context Group Extension Flag; (0008,010B);
		Flag indicating that a site-defined extension of Context Group was used for some of the (0008,0100)-(0008,0104) Code sequence values (see PS 3.16).
		 */
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;

			m_ContextGroupExtensionFlag[0] = value;

			return;
		}

		/* CS; CS; Context Group Extension Flag; (0008,010B);
		Flag indicating that a site-defined extension of Context Group was used for some of the (0008,0100)-(0008,0104) Code sequence values (see PS 3.16).
		 */
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if ( m_ContextGroupExtensionFlag.Count==0 )
				// no value
				return defaultValue;

			return m_ContextGroupExtensionFlag[0];
		}

		/* CS; CS; Context Group Extension Flag; (0008,010B);
		Flag indicating that a site-defined extension of Context Group was used for some of the (0008,0100)-(0008,0104) Code sequence values (see PS 3.16).
		 */
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if ( m_ContextGroupExtensionFlag.Count==0 )
				// no value
				throw new ApplicationException("ContextGroupExtensionFlag is empty");

			return m_ContextGroupExtensionFlag[0];
		}

		/* CS; DT; Context Group Local Version; (0008,0107);
		Version of site-defined extension of Context Group. Shall be equal to the value of the Context Group Extension Creator UID (0008,010D), if present.
		 */
		public DT ContextGroupLocalVersion
		{
			get
			{ return m_ContextGroupLocalVersion;}
		}

		/* CS; DT; Context Group Local Version; (0008,0107);
		Version of site-defined extension of Context Group. Shall be equal to the value of the Context Group Extension Creator UID (0008,010D), if present.
		 */
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;

			m_ContextGroupLocalVersion[0] = value;

			return;
		}

		/* CS; DT; Context Group Local Version; (0008,0107);
		Version of site-defined extension of Context Group. Shall be equal to the value of the Context Group Extension Creator UID (0008,010D), if present.
		 */
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if ( m_ContextGroupLocalVersion.Count==0 )
				// no value
				return defaultValue;

			return m_ContextGroupLocalVersion[0];
		}

		/* CS; DT; Context Group Local Version; (0008,0107);
		Version of site-defined extension of Context Group. Shall be equal to the value of the Context Group Extension Creator UID (0008,010D), if present.
		 */
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if ( m_ContextGroupLocalVersion.Count==0 )
				// no value
				throw new ApplicationException("ContextGroupLocalVersion is empty");

			return m_ContextGroupLocalVersion[0];
		}

		/* CS; UI; Context Group Extension Creator UID; (0008,010D);
		Unique identifier of person or organization or site who created or maintains this extension of Context Group. Zero-length value, if no extension was created.
		 */
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{ return m_ContextGroupExtensionCreatorUID;}
		}

		/* CS; UI; Context Group Extension Creator UID; (0008,010D);
		Unique identifier of person or organization or site who created or maintains this extension of Context Group. Zero-length value, if no extension was created.
		 */
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			// A zero-length UID is a meaningful state here. Setting an empty string stores one
			// empty value, whereas never setting it leaves the element with no values, so DoWrite
			// omits it while it is Optional.
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;

			m_ContextGroupExtensionCreatorUID[0] = value;

			return;
		}

		/* CS; UI; Context Group Extension Creator UID; (0008,010D);
		Unique identifier of person or organization or site who created or maintains this extension of Context Group. Zero-length value, if no extension was created.
		 */
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if ( m_ContextGroupExtensionCreatorUID.Count==0 )
				// no value
				return defaultValue;

			return m_ContextGroupExtensionCreatorUID[0];
		}

		/* CS; UI; Context Group Extension Creator UID; (0008,010D);
		Unique identifier of person or organization or site who created or maintains this extension of Context Group. Zero-length value, if no extension was created.
		 */
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if ( m_ContextGroupExtensionCreatorUID.Count==0 )
				// no value
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// default constructor for Item module
		/// </summary>
		public Item()
		{
			// Create must run before any accessor, because every getter and setter dereferences
			// the element fields without a null check.
			Create();
		}

		/// <summary>
		/// Initialize this
		/// </summary>
		private void Create()
		{
			// Each tag packs the group in the high 16 bits and the element in the low 16 bits. For
			// example, 0x00080100 is group 0x0008, element 0x0100. These numbers must match the
			// cases in ReadGroup0008, or read and write will disagree.
			m_CodeValue = new SH( 0x00080100 );
			// Every element starts Optional. This decides what DoWrite emits and what
			// ValidateCount checks. A caller may raise an element to Mandatory or lower it to
			// Excluded after construction.
			this.m_CodeValue.Mandatory = Mandatories.Optional ;
			m_CodingSchemeDesignator = new SH( 0x00080102 );
			this.m_CodingSchemeDesignator.Mandatory = Mandatories.Optional ;
			m_CodingSchemeVersion = new SH( 0x00080103 );
			this.m_CodingSchemeVersion.Mandatory = Mandatories.Optional ;
			m_CodeMeaning = new LO( 0x00080104 );
			this.m_CodeMeaning.Mandatory = Mandatories.Optional ;
			m_ContextIdentifier = new CS( 0x0008010F );
			this.m_ContextIdentifier.Mandatory = Mandatories.Optional ;
			m_MappingResource = new CS( 0x00080105 );
			this.m_MappingResource.Mandatory = Mandatories.Optional ;
			m_ContextGroupVersion = new DT( 0x00080106 );
			this.m_ContextGroupVersion.Mandatory = Mandatories.Optional ;
			m_ContextGroupExtensionFlag = new CS( 0x0008010B );
			this.m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional ;
			m_ContextGroupLocalVersion = new DT( 0x00080107 );
			this.m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional ;
			m_ContextGroupExtensionCreatorUID = new UI( 0x0008010D );
			this.m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional ;

		}

		/* Write DataElements as a new item of the output sequence
		 * @param outputSq Output sequence
		 */
		public void Write( SQ outputSq )
		{
			// Each call appends a fresh item to the sequence, so writing the same Item twice
			// yields two identical items rather than updating the first.
			Sequence aSeqMsg = outputSq.AddItem();
			this.DoWrite( aSeqMsg );
		}

		/// <summary>
		/// Not implemented; returns a fixed text
		/// </summary>
		/// <param name="margin">prefix margin for each line</param>
		public string Dump( string margin )
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copies all primitive elements from this to another.
		/// Sequence is not copied
		/// </summary>
		/// <param name="to">copies to this field</param>
		/// <returns>'to'</returns>
		public Item CopyTo( Item to )
		{
			// The target's element objects are replaced by copies rather than filled in place. Any
			// Mandatory setting or values the target had are overwritten by this Item's.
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
		/// A new Item is built by the constructor and then has every field overwritten. Its fresh
		/// elements serve only as placeholders until CopyTo runs.
		/// </summary>
		public object Copy()
		{
			// The return type is object, so callers must cast back to Item.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Writes this to output stream. Only valid elements will sent to stream
		/// </summary>
		/// <param name="outputMsg">output stream</param>
		public void DoWrite( Sequence outputMsg )
		{
			// Elements are written in field order, not tag order: Context Identifier (0008,010F)
			// comes before Mapping Resource (0008,0105), and so on. Change this order only if the
			// receiving Sequence is known to sort or not to care.
			if( this.m_CodeValue.Mandatory != Mandatories.DontSend )
			{
				// An Excluded element is never written. A Mandatory element is written even with
				// no values, which gives a zero-length element. Every other element is written
				// only when it holds at least one value. Because Create marks all ten Optional, an
				// untouched Item writes nothing.
				if( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
				{
					// The same element object is handed to the output. Any later change to this
					// Item's element may therefore show through in the written sequence, depending
					// on how Sequence.Add stores it.
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
				}
			}
			if( this.m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
			{
				if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
				{
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
				}
			}
			if( this.m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
				{
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
				}
			}
			if( this.m_CodeMeaning.Mandatory != Mandatories.DontSend )
			{
				if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
				{
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
				}
			}
			if( this.m_ContextIdentifier.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
				{
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
				}
			}
			if( this.m_MappingResource.Mandatory != Mandatories.DontSend )
			{
				if( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
				{
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
				}
			}
			if( this.m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
				}
			}
			if( this.m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
				}
			}
			if( this.m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
				}
			}
			if( this.m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
				}
			}

		}

		/// <summary>
		/// Reads all group 0008 element from stream
		/// </summary>
		/// <param name="group">group to read</param>
		private void ReadGroup0008( Group group )
		{
			foreach( DataElementBase de in group )
			{
				// The switch uses the element part of the tag only. That is enough because Read
				// passes only group 0008 here. Element 0x0100 with group 0x0008 is the tag
				// 0x00080100 given to Code Value in Create.
				ushort			eNumber = de.Tag.Element;

				// Elements not listed here are skipped without error. Their values are not kept
				// and will not appear in a later Write.
				switch( eNumber )
				{
					case 0x00000100:
					{
						// Each array lists the element classes accepted for this tag. The expected
						// class must stay in step with the field's declared type and with the
						// class constructed in Create.
						Type[] types = new System.Type[] { typeof(SH) };
						// The field is passed by ref, so the element object held by this Item may
						// be replaced by one taken from the input.
						SetDataElement( ref m_CodeValue, de, types );
						break;
					}
					case 0x00000102:
					{
						Type[] types = new System.Type[] { typeof(SH) };
						SetDataElement( ref m_CodingSchemeDesignator, de, types );
						break;
					}
					case 0x00000103:
					{
						Type[] types = new System.Type[] { typeof(SH) };
						SetDataElement( ref m_CodingSchemeVersion, de, types );
						break;
					}
					case 0x00000104:
					{
						Type[] types = new System.Type[] { typeof(LO) };
						SetDataElement( ref m_CodeMeaning, de, types );
						break;
					}
					case 0x0000010f:
					{
						Type[] types = new System.Type[] { typeof(CS) };
						SetDataElement( ref m_ContextIdentifier, de, types );
						break;
					}
					case 0x00000105:
					{
						Type[] types = new System.Type[] { typeof(CS) };
						SetDataElement( ref m_MappingResource, de, types );
						break;
					}
					case 0x00000106:
					{
						Type[] types = new System.Type[] { typeof(DT) };
						SetDataElement( ref m_ContextGroupVersion, de, types );
						break;
					}
					case 0x0000010b:
					{
						Type[] types = new System.Type[] { typeof(CS) };
						SetDataElement( ref m_ContextGroupExtensionFlag, de, types );
						break;
					}
					case 0x00000107:
					{
						Type[] types = new System.Type[] { typeof(DT) };
						SetDataElement( ref m_ContextGroupLocalVersion, de, types );
						break;
					}
					case 0x0000010d:
					{
						Type[] types = new System.Type[] { typeof(UI) };
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, de, types );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Read from stream
		/// </summary>
		/// <param name="inputMsg">input stream</param>
		public void Read( Sequence inputMsg )
		{
			// Only group 0008 is read, because every element of this item lies in that group.
			// Other groups in the input are ignored.
			foreach( Group group in inputMsg )
			{
				ushort val = group.GroupNumber;

				switch( val )
				{
					case 0x00000008:
					{
						// Group 0008 elements may arrive in any order. Each is matched by element
						// number, so input order does not matter.
						ReadGroup0008( group );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Validates all DataElements counts in Required or Mandatory state
		/// </summary>
		public void Validate()
		{
			// The check is delegated to each element, one after another. Any failure raised by
			// ValidateCount stops the remaining checks.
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
