/*
 * Represents one coded entry of the discontinuation reason sequence as ten typed data elements.
 * Each element is built in Create, marked Optional, and exposed three ways: a property returning
 * the element, a Set_ method storing one value, and GetFirst_ methods reading value 0. Read walks
 * a Sequence, handles only group 0x0008 and routes each known element number into its field
 * through the inherited SetDataElement. Write adds a new item to an SQ and DoWrite copies into it
 * each element whose Mandatory setting and value count allow it.
 */
using System;
using System.Reflection;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepInformationModule.PerformedProcedureStepDiscontinuationReasonCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Like every element field here, this is assigned in Create during construction and later
		/// replaced by Read or CopyTo, never left unset.
		/// </summary>
		private SH	m_CodeValue;
		public SH	CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}
		/// <summary>
		/// Clears the element and sizes it to one value before writing slot 0, so earlier content,
		/// including several values, gives way to the single given value.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Only value 0 is returned; any further values are ignored. An element with Count 0 yields
		/// the caller's default.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodeValue[0];
			}
		}
		/// <summary>
		/// Unlike the overload above, an empty element is treated as an error and raises
		/// ApplicationException.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

		private SH	m_CodingSchemeDesignator;
		public SH	CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeDesignator[0];
			}
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

		private SH	m_CodingSchemeVersion;
		public SH	CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeVersion[0];
			}
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

		private LO	m_CodeMeaning;
		public LO	CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodeMeaning[0];
			}
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

		private CS	m_ContextIdentifier;
		public CS	ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextIdentifier[0];
			}
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

		private CS	m_MappingResource;
		public CS	MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_MappingResource[0];
			}
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

		/// <summary>
		/// This element and ContextGroupLocalVersion hold DicomDateTime values, so their Set_ and
		/// GetFirst_ methods take and return DicomDateTime rather than string.
		/// </summary>
		private DT	m_ContextGroupVersion;
		public DT	ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupVersion[0];
			}
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

		private CS	m_ContextGroupExtensionFlag;
		public CS	ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupExtensionFlag[0];
			}
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

		private DT	m_ContextGroupLocalVersion;
		public DT	ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupLocalVersion[0];
			}
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Held as a UI element; the accessors below still exchange plain strings.
		/// </summary>
		private UI	m_ContextGroupExtensionCreatorUID;
		public UI	ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupExtensionCreatorUID[0];
			}
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}


		/// <summary>
		/// Create runs here so every field exists before any accessor, Read or DoWrite touches it.
		/// </summary>
		public Item()
		{
			Create();
		}


		/// <summary>
		/// Every element is tied to its DicomTag and starts as Optional, which makes DoWrite emit
		/// it only once it holds a value.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH(DicomTag.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}


		public void Write(SQ outputSq)
		{
			// AddItem gives a new nested Sequence, so each call appends another item to the SQ
			// rather than updating one.
			Sequence outputMsg = outputSq.AddItem();

			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			// Each field of the target is replaced by a Copy of this item's element, cast back to
			// its concrete type, so the two items no longer share element objects.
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
		/// Returns object, so callers that want an Item must cast the result.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// The same two-step test is applied to each of the ten elements in turn. DontSend
		/// suppresses an element entirely; ReqEmpty sends it even with no values; any other setting
		/// sends it only when Count is above 0. Example: a fresh item has Optional CodeValue with
		/// Count 0 and is skipped; after Set_CodeValue("X") Count is 1 and it is added.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					// DupFlag.Replace is passed as the duplicate policy for an element already
					// present in outputMsg.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		private void ReadGroup0008(Group group)
		{
			// Elements are matched on their element number alone; group 0x0008 is already known
			// from Read.
			foreach (DataElementBase dataElement in group)
			{
				ushort element = dataElement.Tag.Element;
				// Element numbers not listed fall through without effect, so unknown attributes in
				// the group are dropped.
				switch (element)
				{
					case 0x0100:   // CodeValue
						// The field is passed by ref so SetDataElement can assign it, together
						// with the single type it accepts for this element.
						SetDataElement(ref m_CodeValue, dataElement, new Type[] {typeof(SH)});
						break;

					case 0x0102:   // CodingSchemeDesignator
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, new Type[] {typeof(SH)});
						break;

					case 0x0103:   // CodingSchemeVersion
						SetDataElement(ref m_CodingSchemeVersion, dataElement, new Type[] {typeof(SH)});
						break;

					case 0x0104:   // CodeMeaning
						SetDataElement(ref m_CodeMeaning, dataElement, new Type[] {typeof(LO)});
						break;

					case 0x010F:   // ContextIdentifier
						SetDataElement(ref m_ContextIdentifier, dataElement, new Type[] {typeof(CS)});
						break;

					case 0x0105:   // MappingResource
						SetDataElement(ref m_MappingResource, dataElement, new Type[] {typeof(CS)});
						break;

					case 0x0106:   // ContextGroupVersion
						SetDataElement(ref m_ContextGroupVersion, dataElement, new Type[] {typeof(DT)});
						break;

					case 0x010B:   // ContextGroupExtensionFlag
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new Type[] {typeof(CS)});
						break;

					case 0x0107:   // ContextGroupLocalVersion
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new Type[] {typeof(DT)});
						break;

					case 0x010D:   // ContextGroupExtensionCreatorUID
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new Type[] {typeof(UI)});
						break;
				}
			}
		}

		/// <summary>
		/// Fields absent from the input keep their current contents, since only elements found in
		/// group 0x0008 are assigned.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort gn = group.GroupNumber;
				switch (gn)
				{
					// Groups other than 0x0008 have no case and are skipped.
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Runs ValidateCount on all ten elements in order; the checks themselves live in the
		/// element types.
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

	} // end Item class
} // end Namespace
