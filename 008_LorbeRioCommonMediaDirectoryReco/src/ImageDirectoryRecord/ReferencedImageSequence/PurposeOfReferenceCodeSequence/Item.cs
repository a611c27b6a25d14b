/*
 * Holds one item of a DICOM code sequence as ten group 0008 data elements, each a
 * value-representation object (SH, LO, CS, DT, UI) that Create builds with its tag and marks
 * Optional. Values come in through the Set_ methods or through Read, which sends each group 0008
 * element to its matching field by element number. The GetFirst_ methods return the first value,
 * falling back to a default or throwing when the element is empty. Write appends a new item to an
 * output SQ, and DoWrite fills that item according to each element's Mandatory setting. CopyTo
 * replaces every field of another Item, and Validate runs the count check on all ten elements.
 */
using System;

using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedImageSequence.PurposeOfReferenceCodeSequence
{
	/// <summary>
	/// Purpose of Reference Code Sequence Item.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Each of the ten element fields is assigned in Create and fully replaced on the target by
		/// CopyTo, so a reference taken from the property before that call no longer belongs to the
		/// Item afterwards.
		/// </summary>
		private SH m_CodeValue;
		/// <summary>
		/// Get Code Value (0008,0100).
		/// </summary>
		public SH CodeValue { get { return m_CodeValue; } }

		/// <summary>
		/// Empty runs first and Count is set to 1 before index 0 is written, so the element ends up
		/// holding just the given value, whatever it held before, including several values from
		/// Read.
		/// </summary>
		public void Set_CodeValue( string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// An empty element (Count zero) returns defaultValue unchanged, which may be null;
		/// otherwise only index 0 is returned and any further values are ignored.
		/// </summary>
		public string GetFirst_CodeValue( string defaultValue)
		{
			if ( m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
	
			return m_CodeValue[0];
		}

		/// <summary>
		/// Throws ApplicationException when the element has no values, so call it only after
		/// Set_CodeValue or a Read that supplied tag 0x00080100.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if ( m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException( "CodeValue is empty");
			}
	
			return m_CodeValue[0];
		}

		/// <summary>
		/// Same empty-then-set and first-value pattern as CodeValue, backed by tag 0x00080102.
		/// </summary>
		private SH m_CodingSchemeDesignator;
		/// <summary>
		/// Get Coding Scheme Designator (0008,0102).
		/// </summary>
		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }

		public void Set_CodingSchemeDesignator( string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator( string defaultValue)
		{
			if ( m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
	
			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator()
		{
			if ( m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException( "CodingSchemeDesignator is empty");
			}
	
			return m_CodingSchemeDesignator[0];
		}

		private SH m_CodingSchemeVersion;
		/// <summary>
		/// Get Coding Scheme Version (0008,0103).
		/// </summary>
		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }

		public void Set_CodingSchemeVersion( string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion( string defaultValue)
		{
			if ( m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
	
			return m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion()
		{
			if ( m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException( "CodingSchemeVersion is empty");
			}
	
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// CodeMeaning is the only LO element here; the others in this item are SH, CS, DT or UI.
		/// </summary>
		private LO m_CodeMeaning;
		/// <summary>
		/// Get Code Meaning (0008,0104).
		/// </summary>
		public LO CodeMeaning { get { return m_CodeMeaning; } }

		public void Set_CodeMeaning( string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning( string defaultValue)
		{
			if ( m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
	
			return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning()
		{
			if ( m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException( "CodeMeaning is empty");
			}
	
			return m_CodeMeaning[0];
		}

		private CS m_ContextIdentifier;
		/// <summary>
		/// Get Context Identifier (0008,010F).
		/// </summary>
		public CS ContextIdentifier { get { return m_ContextIdentifier; } }

		public void Set_ContextIdentifier( string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier( string defaultValue)
		{
			if ( m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
	
			return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier()
		{
			if ( m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException( "ContextIdentifier is empty");
			}
	
			return m_ContextIdentifier[0];
		}

		private CS m_MappingResource;
		/// <summary>
		/// Get Mapping Resource (0008,0105).
		/// </summary>
		public CS MappingResource { get { return m_MappingResource; } }

		public void Set_MappingResource( string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource( string defaultValue)
		{
			if ( m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
	
			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource()
		{
			if ( m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException( "MappingResource is empty");
			}
	
			return m_MappingResource[0];
		}

		/// <summary>
		/// The two DT elements take and return DicomDateTime rather than string, but follow the
		/// same single-value set and first-value get rules.
		/// </summary>
		private DT m_ContextGroupVersion;
		/// <summary>
		/// Get Context Group Version (0008,0106).
		/// </summary>
		public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }

		/// <summary>
		/// The DicomDateTime is stored as value 0, and earlier values are cleared first, as in the
		/// string setters.
		/// </summary>
		public void Set_ContextGroupVersion( DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue)
		{
			if ( m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
	
			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if ( m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException( "ContextGroupVersion is empty");
			}
	
			return m_ContextGroupVersion[0];
		}

		private CS m_ContextGroupExtensionFlag;
		/// <summary>
		/// Get Context Group Extension Flag (0008,010B).
		/// </summary>
		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }

		public void Set_ContextGroupExtensionFlag( string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag( string defaultValue)
		{
			if ( m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
	
			return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if ( m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException( "ContextGroupExtensionFlag is empty");
			}
	
			return m_ContextGroupExtensionFlag[0];
		}

		private DT m_ContextGroupLocalVersion;
		/// <summary>
		/// Get Context Group Local Version (0008,0107).
		/// </summary>
		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }

		public void Set_ContextGroupLocalVersion( DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue)
		{
			if ( m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
	
			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if ( m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException( "ContextGroupLocalVersion is empty");
			}
	
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// UI element for tag 0x0008010D, handled with the same string set and get pattern.
		/// </summary>
		private UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Get Context Group Extension Creator UID (0008,010D).
		/// </summary>
		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }

		public void Set_ContextGroupExtensionCreatorUID( string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue)
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
	
			return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException( "ContextGroupExtensionCreatorUID is empty");
			}
	
			return m_ContextGroupExtensionCreatorUID[0];
		}


		/// <summary>
		/// The constructor.
		/// </summary>
		public Item()
		{
			// Create must run here because every getter, Set_, Read, DoWrite and Validate
			// dereferences the element fields without a null check.
			Create();
		}

		/// <summary>
		/// Create all DataElement instances.
		/// </summary>
		void Create()
		{
			// The constructor argument packs group and element into one 32-bit tag: 0x00080100 is
			// group 0x0008, element 0x0100, the same element number ReadGroup0008 switches on.
			m_CodeValue = new SH( 0x00080100);
			// Optional means DoWrite includes the element only when it has at least one value;
			// ReqEmpty would include it even with zero values, and DontSend would always leave it
			// out.
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH( 0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH( 0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO( 0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			// Field order is not ascending tag order: 0x010F is created before 0x0105, and DoWrite
			// adds elements in this same field order.
			m_ContextIdentifier = new CS( 0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS( 0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT( 0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS( 0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT( 0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI( 0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		/// <summary>
		/// Write the instance.
		/// </summary>
		/// <param name="outputSq">The output SQ that will contain Item.</param>
		public void Write( SQ outputSq)
		{
			// AddItem supplies a fresh item in the output SQ and DoWrite fills it, so each call to
			// Write appends one more item; writing twice gives two items.
			Sequence outputMsg = outputSq.AddItem();

			DoWrite( outputMsg);
		}

		/// <summary>
		/// Dump will write elements ( tag, value) pair per each line.
		/// </summary>
		/// <param name="margin">The preceding heading space.</param>
		/// <returns>The dump string.
		/// </returns>
		public string Dump( string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copy the Item into the target.
		/// </summary>
		/// <param name="to">The target Item.</param>
		/// <returns>The target Item.</returns>
		public Item CopyTo( Item to)
		{
			// Each element is duplicated through its Copy method and cast back to its
			// value-representation class, and the target's earlier element objects are dropped, so
			// the Mandatory setting travels with the copied element.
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
		/// Copies an instance.
		/// </summary>
		/// <returns>Copied object.</returns>
		public object Copy()
		{
			// The new Item first gets its own elements from the constructor, and CopyTo then
			// overwrites all ten; the result is typed object, so callers cast it back to Item.
			return CopyTo( new Item());
		}

		/// <summary>
		/// Write Item into the target message.
		/// </summary>
		/// <param name="outputMsg">The target message.</param>
		public void DoWrite( Sequence outputMsg)
		{
			// write DataElement CodeValue.
			if ( m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// Rule for each element: DontSend always leaves it out; otherwise it is added when
				// it has values or when it is ReqEmpty. With Create's Optional setting, an empty
				// CodeValue (Count 0) is skipped, and one with Count 1 is added.
				if ( m_CodeValue.Mandatory == Mandatories.ReqEmpty ||
					m_CodeValue.Count > 0)
				{
					// The element object itself is added, so this item's field and the output
					// message share it.
					outputMsg.Add( m_CodeValue);
				}
			}

			// write DataElement CodingSchemeDesignator.
			if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ||
					m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add( m_CodingSchemeDesignator);
				}
			}

			// write DataElement CodingSchemeVersion.
			if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ||
					m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add( m_CodingSchemeVersion);
				}
			}

			// write DataElement CodeMeaning.
			if ( m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ||
					m_CodeMeaning.Count > 0)
				{
					outputMsg.Add( m_CodeMeaning);
				}
			}

			// write DataElement ContextIdentifier.
			if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ||
					m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add( m_ContextIdentifier);
				}
			}

			// write DataElement MappingResource.
			if ( m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ( m_MappingResource.Mandatory == Mandatories.ReqEmpty ||
					m_MappingResource.Count > 0)
				{
					outputMsg.Add( m_MappingResource);
				}
			}

			// write DataElement ContextGroupVersion.
			if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				// The DT elements go through the same checks; an empty ContextGroupVersion marked
				// Optional is omitted from the item.
				if ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add( m_ContextGroupVersion);
				}
			}

			// write DataElement ContextGroupExtensionFlag.
			if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add( m_ContextGroupExtensionFlag);
				}
			}

			// write DataElement ContextGroupLocalVersion.
			if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add( m_ContextGroupLocalVersion);
				}
			}

			// write DataElement ContextGroupExtensionCreatorUID.
			if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				// Last element written; elements are added in field order, so ContextIdentifier
				// (0x010F) precedes MappingResource (0x0105) in the add sequence.
				if ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add( m_ContextGroupExtensionCreatorUID);
				}
			}

		}

		/// <summary>
		/// Read calls this only for group 0x0008, so matching on the element number alone is
		/// enough; elements whose numbers match no case are silently ignored.
		/// </summary>
		private void ReadGroup0008( Group group)
		{
			foreach ( DataElementBase de in group)
			{
				// Example: an incoming element with tag 0x00080104 has element number 0x0104 and
				// lands in m_CodeMeaning with expected type LO.
				switch ( de.Tag.Element)
				{
				case 0x0100:
					// The field is passed by ref together with the expected type, so
					// SetDataElement can store the incoming element into this Item's field.
					SetDataElement( ref m_CodeValue, de, typeof( SH));
					break;

				case 0x0102:
					SetDataElement( ref m_CodingSchemeDesignator, de, typeof( SH));
					break;

				case 0x0103:
					SetDataElement( ref m_CodingSchemeVersion, de, typeof( SH));
					break;

				case 0x0104:
					SetDataElement( ref m_CodeMeaning, de, typeof( LO));
					break;

				// Case order follows field order rather than numeric order; since each case is an
				// exact match, the order has no effect.
				case 0x010F:
					SetDataElement( ref m_ContextIdentifier, de, typeof( CS));
					break;

				case 0x0105:
					SetDataElement( ref m_MappingResource, de, typeof( CS));
					break;

				case 0x0106:
					SetDataElement( ref m_ContextGroupVersion, de, typeof( DT));
					break;

				case 0x010B:
					SetDataElement( ref m_ContextGroupExtensionFlag, de, typeof( CS));
					break;

				case 0x0107:
					SetDataElement( ref m_ContextGroupLocalVersion, de, typeof( DT));
					break;

				case 0x010D:
					// Any element from 0x0100 to 0x010F without a case here, such as 0x0101, is
					// dropped without an error.
					SetDataElement( ref m_ContextGroupExtensionCreatorUID, de, typeof( UI));
					break;

				}
			}
		}

		/// <summary>
		/// Read the input message into the instance.
		/// </summary>
		/// <param name="inputMsg">The source message.</param>
		public void Read( Sequence inputMsg)
		{
			// Only group 0x0008 is read and other groups are skipped. Fields with no matching
			// element in the input keep their current values, so reading into an Item that already
			// holds values merges the two.
			foreach ( Group group in inputMsg)
			{
				switch ( group.GroupNumber)
				{
				case 0x0008:
					ReadGroup0008( group);
					break;
				}
			}
		}

		/// <summary>
		/// There will be an exception thrown, if there is an invalid data.
		/// </summary>
		public void Validate()
		{
			// Each element checks its own value count in field order, and the first one that
			// throws stops the rest from being checked.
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
