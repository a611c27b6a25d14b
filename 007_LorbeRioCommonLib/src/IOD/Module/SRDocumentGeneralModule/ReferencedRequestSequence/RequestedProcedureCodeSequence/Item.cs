/*
 * Models one RequestedProcedureCodeSequence item: ten coded-entry elements, all in group 0x0008
 * and all created as Optional. Each element has a getter, a single-value setter and two GetFirst
 * accessors, one returning a default and one throwing when empty. Read hands group 0x0008 to
 * ReadGroup0008, which matches element numbers to fields and ignores any other element. Write
 * appends an item to an SQ, and DoWrite adds only the fields that pass the DontSend and ReqEmpty
 * checks. CopyTo, Validate and DoWrite each cover the same ten fields, so a new field must be
 * added to each of them as well as to Create and ReadGroup0008.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedRequestSequence.RequestedProcedureCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// CopyTo assigns new instances to a target's fields, and ReadGroup0008 passes this field
		/// by ref, so an object obtained earlier from the getter may no longer be the one in use.
		/// </summary>
		private SH			m_CodeValue;
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Empties the element and sets exactly one value, so any values already held, including
		/// ones read from input, are discarded; an element holding two values ends with Count 1 and
		/// only the new string.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Falls back to defaultValue only when Count is 0; when several values are present, only
		/// the first is returned.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if(m_CodeValue.Count == 0)
				return defaultValue;
			else
				return m_CodeValue[0];
		}
		/// <summary>
		/// Same lookup as the overload above, but an empty element is treated as an error and
		/// raises an ApplicationException that names the field.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if(m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");
			else
				return m_CodeValue[0];
		}
		private SH			m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			else
				return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");
			else
				return m_CodingSchemeDesignator[0];
		}
		private SH			m_CodingSchemeVersion;
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			else
				return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");
			else
				return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Unlike the neighbouring fields this one is an LO element, and ReadGroup0008 accepts only
		/// that type for element 0x0104.
		/// </summary>
		private LO			m_CodeMeaning;
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count == 0)
				return defaultValue;
			else
				return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");
			else
				return m_CodeMeaning[0];
		}
		/// <summary>
		/// Context identifier, mapping resource and extension flag are CS elements; their setters
		/// and accessors follow the same single-value pattern with string values.
		/// </summary>
		private CS			m_ContextIdentifier;
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count == 0)
				return defaultValue;
			else
				return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");
			else
				return m_ContextIdentifier[0];
		}
		private CS			m_MappingResource;
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count == 0)
				return defaultValue;
			else
				return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");
			else
				return m_MappingResource[0];
		}
		/// <summary>
		/// This element and ContextGroupLocalVersion hold DicomDateTime values rather than strings,
		/// so their setters and GetFirst accessors take and return that type.
		/// </summary>
		private DT			m_ContextGroupVersion;
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// The default must be supplied as a DicomDateTime; nothing here converts from text.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");
			else
				return m_ContextGroupVersion[0];
		}
		private CS			m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			else
				return m_ContextGroupExtensionFlag[0];
		}
		private DT			m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			else
				return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// The only UI element in this item; ReadGroup0008 stores element 0x010D here.
		/// </summary>
		private UI			m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			else
				return m_ContextGroupExtensionCreatorUID[0];
		}
public Item()
        {
            Create();
        }

		/// <summary>
		/// Creates one element per field with the tag of its group 0x0008 element, for example
		/// 0x80100 for the element ReadGroup0008 reads at 0x0100, and marks each one Optional. Copy
		/// depends on this running in the constructor, since CopyTo then overwrites every field.
		/// </summary>
		private void Create()
        {
            m_CodeValue = new SH(0x80100);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(0x80102);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH(0x80103);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO(0x80104);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS(0x8010F);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS(0x80105);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT(0x80106);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(0x8010B);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(0x80107);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(0x8010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Gets an item Sequence from outputSq.AddItem and fills it through DoWrite. Validate is
        /// not called first, so items that would fail it can still be written.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite( outputMsg);
        }

        public string Dump(String margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces all ten fields of the target with copies taken from this item, leaving none of
        /// the target's earlier values, and returns the same target.
        /// </summary>
        public Item CopyTo(Item to)
        {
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
        /// Returns object rather than Item, so callers that need an Item must cast. The new Item
        /// runs Create, and CopyTo then replaces those fields.
        /// </summary>
        public object Copy()
        {
            Item to = new Item();
            return CopyTo(to);
        }

        #region DoWrite
		/// <summary>
		/// Since every field is Optional by default, an empty field is left out. Only a field whose
		/// Mandatory is changed to ReqEmpty is written without values, and DontSend suppresses a
		/// field even when it has values. For example, setting only CodeValue and CodeMeaning
		/// writes just those two elements.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if( m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if( m_CodeValue.Mandatory == Mandatories.ReqEmpty
				||  m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}
			if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty
				||  m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}
			if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty
				||  m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}
			if( m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty
				||  m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}
			if( m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty
				||  m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}
			if( m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if( m_MappingResource.Mandatory == Mandatories.ReqEmpty
				||  m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}
			if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty
				||  m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}
			if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty
				||  m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}
			if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty
				||  m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}
			if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty
				||  m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}
		}
		#endregion
		#region Read methods

		#region ReadGroup0008
		/// <summary>
		/// Dispatches on element number only, since Read has already limited the group to 0x0008.
		/// Element numbers not listed in the cases, such as 0x0108, fall through the switch and are
		/// dropped.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase element in group)
			{
				ushort elementNumber;

				elementNumber = element.Tag.Element;
				switch( elementNumber)
				{
					// Code Value
					case 0x0100:
						// Each case names the single type its field accepts. The helper receives
						// the field by ref, so it can put a new element object in place of the one
						// Create built.
						SetDataElement(
							ref m_CodeValue,
							element,
							new Type[]{typeof( SH)});
						break;
					// Coding Scheme Designator
					case 0x0102:
						SetDataElement(
							ref m_CodingSchemeDesignator,
							element,
							new Type[]{typeof( SH)});
						break;
					// Coding Scheme Version
					case 0x0103:
						SetDataElement(
							ref m_CodingSchemeVersion,
							element,
							new Type[]{typeof( SH)});
						break;
					// Code Meaning
					case 0x0104:
						SetDataElement(
							ref m_CodeMeaning,
							element,
							new Type[]{typeof( LO)});
						break;
					// Context Identifier
					case 0x010F:
						SetDataElement(
							ref m_ContextIdentifier,
							element,
							new Type[]{typeof( CS)});
						break;
					// Mapping Resource
					case 0x0105:
						SetDataElement(
							ref m_MappingResource,
							element,
							new Type[]{typeof( CS)});
						break;
					// Context Group Version
					case 0x0106:
						SetDataElement(
							ref m_ContextGroupVersion,
							element,
							new Type[]{typeof( DT)});
						break;
					// Context Group Extension Flag
					case 0x010B:
						SetDataElement(
							ref m_ContextGroupExtensionFlag,
							element,
							new Type[]{typeof( CS)});
						break;
					// Context Group Local Version
					case 0x0107:
						SetDataElement(
							ref m_ContextGroupLocalVersion,
							element,
							new Type[]{typeof( DT)});
						break;
					// Context Group Extension Creator UID
					case 0x010D:
						SetDataElement(
							ref m_ContextGroupExtensionCreatorUID,
							element,
							new Type[]{typeof( UI)});
						break;
				}
			}
		}
		#endregion

		/// <summary>
		/// Groups other than 0x0008 are ignored, and fields with no matching element in the input
		/// keep their current values, since nothing is cleared first.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				ushort group_number = group.GroupNumber;

				switch( group_number)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		#endregion
		/// <summary>
		/// Checks each field's value count through ValidateCount in a fixed order; if ValidateCount
		/// throws, the fields after the failing one are not checked.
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
