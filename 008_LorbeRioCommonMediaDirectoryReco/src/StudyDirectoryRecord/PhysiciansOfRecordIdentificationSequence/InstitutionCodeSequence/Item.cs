/*
 * Holds one item of ten optional data elements, all in group 0x0008, covering a code value, its
 * coding scheme, its meaning and context-group details. The constructor builds every element
 * through Create, so the properties and setters can rely on non-null fields. Read walks an input
 * Sequence and routes each group 0x0008 element by its element number into the matching field.
 * Write appends a fresh item to an SQ and fills it through DoWrite, which emits each element
 * according to its Mandatory setting and value count. CopyTo and Copy duplicate the element
 * fields, and Validate runs a count check on all ten.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence
{
	/// <summary>
	/// Each field is a typed element object rather than a raw value. The public properties hand out
	/// that same object, so callers can change it in place, while the Set_ methods reset it to a
	/// single value.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Create assigns these fields, but CopyTo and SetDataElement can put a different object
		/// into a field. A reference taken earlier from a property can then point at an object this
		/// Item no longer writes.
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

		public SH CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// Empty clears any existing values before Count is set to 1, so a multi-valued element
		/// collapses to this one value; for example, values {"A","B"} become {value}.
		/// </summary>
		public void Set_CodeValue( string value ) { m_CodeValue.Empty(); m_CodeValue.Count = 1; m_CodeValue[0] = value; }
		/// <summary>
		/// Returns the caller's default when the element holds no values, and otherwise only the
		/// first of possibly several values.
		/// </summary>
		public string GetFirst_CodeValue( string defaultValue ) { if ( m_CodeValue.Count == 0 ) return defaultValue; return m_CodeValue[0]; }
		/// <summary>
		/// Throws ApplicationException instead of returning a default, so use this overload only
		/// where an empty element counts as an error.
		/// </summary>
		public string GetFirst_CodeValue() { if ( m_CodeValue.Count == 0 ) throw new System.ApplicationException("CodeValue is empty"); return m_CodeValue[0]; }

		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		public void Set_CodingSchemeDesignator( string value ) { m_CodingSchemeDesignator.Empty(); m_CodingSchemeDesignator.Count = 1; m_CodingSchemeDesignator[0] = value; }
		public string GetFirst_CodingSchemeDesignator( string defaultValue ) { if ( m_CodingSchemeDesignator.Count == 0 ) return defaultValue; return m_CodingSchemeDesignator[0]; }
		public string GetFirst_CodingSchemeDesignator() { if ( m_CodingSchemeDesignator.Count == 0 ) throw new System.ApplicationException("CodingSchemeDesignator is empty"); return m_CodingSchemeDesignator[0]; }

		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
		public void Set_CodingSchemeVersion( string value ) { m_CodingSchemeVersion.Empty(); m_CodingSchemeVersion.Count = 1; m_CodingSchemeVersion[0] = value; }
		public string GetFirst_CodingSchemeVersion( string defaultValue ) { if ( m_CodingSchemeVersion.Count == 0 ) return defaultValue; return m_CodingSchemeVersion[0]; }
		public string GetFirst_CodingSchemeVersion() { if ( m_CodingSchemeVersion.Count == 0 ) throw new System.ApplicationException("CodingSchemeVersion is empty"); return m_CodingSchemeVersion[0]; }

		public LO CodeMeaning { get { return m_CodeMeaning; } }
		public void Set_CodeMeaning( string value ) { m_CodeMeaning.Empty(); m_CodeMeaning.Count = 1; m_CodeMeaning[0] = value; }
		public string GetFirst_CodeMeaning( string defaultValue ) { if ( m_CodeMeaning.Count == 0 ) return defaultValue; return m_CodeMeaning[0]; }
		public string GetFirst_CodeMeaning() { if ( m_CodeMeaning.Count == 0 ) throw new System.ApplicationException("CodeMeaning is empty"); return m_CodeMeaning[0]; }

		public CS ContextIdentifier { get { return m_ContextIdentifier; } }
		public void Set_ContextIdentifier( string value ) { m_ContextIdentifier.Empty(); m_ContextIdentifier.Count = 1; m_ContextIdentifier[0] = value; }
		public string GetFirst_ContextIdentifier( string defaultValue ) { if ( m_ContextIdentifier.Count == 0 ) return defaultValue; return m_ContextIdentifier[0]; }
		public string GetFirst_ContextIdentifier() { if ( m_ContextIdentifier.Count == 0 ) throw new System.ApplicationException("ContextIdentifier is empty"); return m_ContextIdentifier[0]; }

		public CS MappingResource { get { return m_MappingResource; } }
		public void Set_MappingResource( string value ) { m_MappingResource.Empty(); m_MappingResource.Count = 1; m_MappingResource[0] = value; }
		public string GetFirst_MappingResource( string defaultValue ) { if ( m_MappingResource.Count == 0 ) return defaultValue; return m_MappingResource[0]; }
		public string GetFirst_MappingResource() { if ( m_MappingResource.Count == 0 ) throw new System.ApplicationException("MappingResource is empty"); return m_MappingResource[0]; }

		public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		/// <summary>
		/// Uses the same single-value replacement as the string setters, but takes a DicomDateTime
		/// because the field is a DT element.
		/// </summary>
		public void Set_ContextGroupVersion( DicomDateTime value ) { m_ContextGroupVersion.Empty(); m_ContextGroupVersion.Count = 1; m_ContextGroupVersion[0] = value; }
		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue ) { if ( m_ContextGroupVersion.Count == 0 ) return defaultValue; return m_ContextGroupVersion[0]; }
		public DicomDateTime GetFirst_ContextGroupVersion() { if ( m_ContextGroupVersion.Count == 0 ) throw new System.ApplicationException("ContextGroupVersion is empty"); return m_ContextGroupVersion[0]; }

		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		public void Set_ContextGroupExtensionFlag( string value ) { m_ContextGroupExtensionFlag.Empty(); m_ContextGroupExtensionFlag.Count = 1; m_ContextGroupExtensionFlag[0] = value; }
		public string GetFirst_ContextGroupExtensionFlag( string defaultValue ) { if ( m_ContextGroupExtensionFlag.Count == 0 ) return defaultValue; return m_ContextGroupExtensionFlag[0]; }
		public string GetFirst_ContextGroupExtensionFlag() { if ( m_ContextGroupExtensionFlag.Count == 0 ) throw new System.ApplicationException("ContextGroupExtensionFlag is empty"); return m_ContextGroupExtensionFlag[0]; }

		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion( DicomDateTime value ) { m_ContextGroupLocalVersion.Empty(); m_ContextGroupLocalVersion.Count = 1; m_ContextGroupLocalVersion[0] = value; }
		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue ) { if ( m_ContextGroupLocalVersion.Count == 0 ) return defaultValue; return m_ContextGroupLocalVersion[0]; }
		public DicomDateTime GetFirst_ContextGroupLocalVersion() { if ( m_ContextGroupLocalVersion.Count == 0 ) throw new System.ApplicationException("ContextGroupLocalVersion is empty"); return m_ContextGroupLocalVersion[0]; }

		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
		public void Set_ContextGroupExtensionCreatorUID( string value ) { m_ContextGroupExtensionCreatorUID.Empty(); m_ContextGroupExtensionCreatorUID.Count = 1; m_ContextGroupExtensionCreatorUID[0] = value; }
		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue ) { if ( m_ContextGroupExtensionCreatorUID.Count == 0 ) return defaultValue; return m_ContextGroupExtensionCreatorUID[0]; }
		public string GetFirst_ContextGroupExtensionCreatorUID() { if ( m_ContextGroupExtensionCreatorUID.Count == 0 ) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"); return m_ContextGroupExtensionCreatorUID[0]; }

		/// <summary>
		/// Create must run before anything else touches the fields, since every property, getter
		/// and Set_ method dereferences them.
		/// </summary>
		public Item()
		{
			Create();
		}

		private void Create()
		{
			// The 32-bit tag carries group 0x0008 in its high half and the element number in its
			// low half. For example, 0x00080100 gives element 0x0100, which is the case
			// ReadGroup0008 matches for this field, so the two lists must be kept in step.
			m_CodeValue = new SH((DicomTag)0x00080100);
			// Every element starts Optional, so DoWrite leaves it out until it holds at least one
			// value.
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO((DicomTag)0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS((DicomTag)0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS((DicomTag)0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT((DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// AddItem returns the new item as a Sequence, which DoWrite then fills. Each call appends
		/// another item, so writing the same Item twice yields two items in outputSq.
		/// </summary>
		public void Write( SQ outputSq )
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite( outputMsg );
		}

		public string Dump( string margin )
		{
			String msg;
			msg = "Unimplemented";
			return msg;
		}

		/// <summary>
		/// Overwrites every element field of to with the result of its own field's Copy, cast back
		/// to the field type. It returns to so that calls can be chained. Any reference a caller
		/// took earlier from to's properties is left pointing at the replaced objects.
		/// </summary>
		public Item CopyTo( Item to )
		{
			to.m_CodeValue = (SH)(m_CodeValue.Copy());
			to.m_CodingSchemeDesignator = (SH)(m_CodingSchemeDesignator.Copy());
			to.m_CodingSchemeVersion = (SH)(m_CodingSchemeVersion.Copy());
			to.m_CodeMeaning = (LO)(m_CodeMeaning.Copy());
			to.m_ContextIdentifier = (CS)(m_ContextIdentifier.Copy());
			to.m_MappingResource = (CS)(m_MappingResource.Copy());
			to.m_ContextGroupVersion = (DT)(m_ContextGroupVersion.Copy());
			to.m_ContextGroupExtensionFlag = (CS)(m_ContextGroupExtensionFlag.Copy());
			to.m_ContextGroupLocalVersion = (DT)(m_ContextGroupLocalVersion.Copy());
			to.m_ContextGroupExtensionCreatorUID = (UI)(m_ContextGroupExtensionCreatorUID.Copy());
			return to;
		}

		public object Copy()
		{
			// The fresh Item's Create output is replaced at once by the copied fields. The result
			// comes back typed as object, so callers must cast it to Item.
			return (object)CopyTo( new Item() );
		}

		/// <summary>
		/// An element is written when it is required, even with no values, or when it holds at
		/// least one value. Prohibited elements are never written. Since Create marks every element
		/// Mandatories.Optional, only non-empty elements go out unless Mandatory is changed later.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			// An element marked DontSend is skipped, whatever values it holds.
			if ( m_CodeValue.Mandatory != Mandatories.DontSend )
			{
				// For example, an Optional element with Count 0 is skipped, while the same element
				// after Set_CodeValue("X") has Count 1 and is added. Sequence.DupFlag.Error is
				// handed to Add as the policy for a tag that is already present.
				if ( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Error );
			}

			if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Error );
			}

			if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Error );
			}

			if ( m_CodeMeaning.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Error );
			}

			// Elements are added in field order, not tag order, so ContextIdentifier (element
			// 0x010F) goes in before MappingResource (element 0x0105).
			if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Error );
			}

			if ( m_MappingResource.Mandatory != Mandatories.DontSend )
			{
				if ( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Error );
			}

			if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Error );
			}

			if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Error );
			}

			if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Error );
			}

			if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Error );
			}
		}

		/// <summary>
		/// Switches only on the element number, because Read has already selected group 0x0008.
		/// Element numbers not listed here are ignored without error.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			foreach ( DataElementBase dataElement in group )
			{
				ushort element = dataElement.Tag.Element;
				switch( element )
				{
					// SetDataElement receives the field by ref, so it can store a new object in
					// the field. The element's class is passed alongside the field.
					case 0x0100 : SetDataElement( ref m_CodeValue, dataElement, typeof(SH) ); break;
					case 0x0102 : SetDataElement( ref m_CodingSchemeDesignator, dataElement, typeof(SH) ); break;
					case 0x0103 : SetDataElement( ref m_CodingSchemeVersion, dataElement, typeof(SH) ); break;
					case 0x0104 : SetDataElement( ref m_CodeMeaning, dataElement, typeof(LO) ); break;
					case 0x010F : SetDataElement( ref m_ContextIdentifier, dataElement, typeof(CS) ); break;
					case 0x0105 : SetDataElement( ref m_MappingResource, dataElement, typeof(CS) ); break;
					case 0x0106 : SetDataElement( ref m_ContextGroupVersion, dataElement, typeof(DT) ); break;
					case 0x010B : SetDataElement( ref m_ContextGroupExtensionFlag, dataElement, typeof(CS) ); break;
					case 0x0107 : SetDataElement( ref m_ContextGroupLocalVersion, dataElement, typeof(DT) ); break;
					case 0x010D : SetDataElement( ref m_ContextGroupExtensionCreatorUID, dataElement, typeof(UI) ); break;
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is handled, and other groups are passed over. Fields are not cleared
		/// first, so an element absent from inputMsg keeps whatever value this Item already held.
		/// </summary>
		public void Read( Sequence inputMsg )
		{
			foreach ( Group group in inputMsg )
			{
				ushort groupNumber = group.GroupNumber;
				switch( groupNumber )
				{
					case 0x0008 : ReadGroup0008( group ); break;
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on all ten elements in field order. What counts as a valid number of
		/// values is decided by each element's own ValidateCount.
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
