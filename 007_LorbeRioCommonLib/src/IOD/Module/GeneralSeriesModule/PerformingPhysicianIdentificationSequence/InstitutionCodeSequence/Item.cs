/*
 * Represents one sequence item that holds ten elements of group 0x0008 as typed element objects,
 * each created with its tag and marked Optional. Read walks the groups of an incoming Sequence,
 * and ReadGroup0008 routes each element by number to its field through SetDataElement. DoWrite
 * adds the elements that should be sent to a Sequence. Write first creates that Sequence as a new
 * item of an SQ. CopyTo replaces every element of another Item with a copy of this one's.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformingPhysicianIdentificationSequence.InstitutionCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Each element property returns the element object held in its field, so callers can reach
		/// all its values or its Mandatory setting. The Set_ and GetFirst_ methods below cover only
		/// the single-value case.
		/// </summary>
		private SH m_CodeValue;
		public SH CodeValue {
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Empties the element and then stores exactly one value. A CodeValue that held two values
		/// holds only the new one afterwards.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element has no values; otherwise it returns the first
		/// value and ignores any others.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Same lookup as the overload above, but an empty element raises ApplicationException
		/// instead of yielding a default.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator {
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
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion {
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
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		private LO m_CodeMeaning;
		public LO CodeMeaning {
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
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		private CS m_ContextIdentifier;
		public CS ContextIdentifier {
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
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		private CS m_MappingResource;
		public CS MappingResource {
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
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion {
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// The DT setters take a DicomDateTime rather than a string, but follow the same
		/// empty-then-one-value replacement as the string setters.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag {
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
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion {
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
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID {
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
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Create must run here, because every property, setter, DoWrite, Validate and CopyTo
		/// dereferences the element fields.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Every element starts as Optional, which DoWrite treats as written only when it holds at
		/// least one value.
		/// </summary>
		private void Create()
		{
			// Each tag is a 32-bit value with the group 0x0008 in the high half and the element
			// number in the low half, matching the element numbers ReadGroup0008 switches on.
			m_CodeValue = new SH((DicomTag) 0x00080100u);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH((DicomTag) 0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH((DicomTag) 0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO((DicomTag) 0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS((DicomTag) 0x0008010Fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS((DicomTag) 0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT((DicomTag) 0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS((DicomTag) 0x0008010Bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT((DicomTag) 0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag) 0x0008010Du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Adds a new nested item to the given SQ and fills it, so each call contributes exactly
		/// one item. Collection.Write makes this call once per Item.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence sequence = outputSq.AddItem();
			DoWrite(sequence);
		}
		/// <summary>
		/// Ignores the margin and returns fixed text, which Collection.Dump places after each
		/// item's header line.
		/// </summary>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Overwrites all ten element fields of the target with copies of this item's elements,
		/// discarding the element objects the target held before.
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Copy is cast back to each field's own element type before assignment.
			to.m_CodeValue = (SH) this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH) this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH) this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO) this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS) this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS) this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT) this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS) this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT) this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI) this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// Returns object, so callers that need an Item must cast. Collection.CopyTo passes the
		/// result straight into its untyped list.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		#region Object-specific Implemented Methods
		/// <summary>
		/// For each element, DontSend suppresses it even when values exist. Otherwise the element
		/// is written when it holds at least one value or is ReqEmpty, which writes it with zero
		/// values. For example, an Optional CodeMeaning with Count 0 is skipped, while the same
		/// element set to ReqEmpty is added empty.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)	// SH
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}

			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)	// SH
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}

			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)	// SH
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}

			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)	// LO
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}

			// Elements are added in field order, not tag order, so element 0x010F is added before
			// 0x0105.
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)	// CS
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}

			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)	// CS
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)	// DT
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)	// CS
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)	// DT
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)	// UI
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Element numbers other than the ten listed fall through the switch and are ignored. Each
		/// case passes its field by reference together with the single type accepted for it, so
		/// SetDataElement is able to replace the field's element.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
				case 0x0100: // CodeValue SH
					Type[] classes_0008_0100 = new Type[1] { typeof(SH) };
					SetDataElement(ref m_CodeValue, dataElement, classes_0008_0100);
					break;
				case 0x0102: // CodingSchemeDesignator SH
					Type[] classes_0008_0102 = new Type[1] { typeof(SH) };
					SetDataElement(ref m_CodingSchemeDesignator, dataElement, classes_0008_0102);
					break;
				case 0x0103: // CodingSchemeVersion SH
					Type[] classes_0008_0103 = new Type[1] { typeof(SH) };
					SetDataElement(ref m_CodingSchemeVersion, dataElement, classes_0008_0103);
					break;
				case 0x0104: // CodeMeaning LO
					Type[] classes_0008_0104 = new Type[1] { typeof(LO) };
					SetDataElement(ref m_CodeMeaning, dataElement, classes_0008_0104);
					break;
				case 0x010F: // ContextIdentifier CS
					Type[] classes_0008_010F = new Type[1] { typeof(CS) };
					SetDataElement(ref m_ContextIdentifier, dataElement, classes_0008_010F);
					break;
				case 0x0105: // MappingResource CS
					Type[] classes_0008_0105 = new Type[1] { typeof(CS) };
					SetDataElement(ref m_MappingResource, dataElement, classes_0008_0105);
					break;
				case 0x0106: // ContextGroupVersion DT
					Type[] classes_0008_0106 = new Type[1] { typeof(DT) };
					SetDataElement(ref m_ContextGroupVersion, dataElement, classes_0008_0106);
					break;
				case 0x010B: // ContextGroupExtensionFlag CS
					Type[] classes_0008_010B = new Type[1] { typeof(CS) };
					SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, classes_0008_010B);
					break;
				case 0x0107: // ContextGroupLocalVersion DT
					Type[] classes_0008_0107 = new Type[1] { typeof(DT) };
					SetDataElement(ref m_ContextGroupLocalVersion, dataElement, classes_0008_0107);
					break;
				case 0x010D: // ContextGroupExtensionCreatorUID UI
					Type[] classes_0008_010D = new Type[1] { typeof(UI) };
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, classes_0008_010D);
					break;
				}
			}
		}
		/// <summary>
		/// Only group 0x0008 is read, and other groups are skipped. Fields are not reset first, so
		/// an element missing from the input keeps whatever it held before, such as a value from an
		/// earlier Set_ call or Read.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(DataElement.Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
				case 0x0008:
					ReadGroup0008(group);
					break;

				}
			}
		}
		/// <summary>
		/// Runs each element's count check in field order. Collection.Validate makes this call for
		/// every item it holds.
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
		#endregion Object-specific Implemented Methods
	}
}
