using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence
{
	/// <summary>
	/// Unit of IOD or Module that defines an individual attribute.
	/// </summary>
	public class Item : ItemBase
	{
		// Data Elements

    /// <summary>
    /// DICOM Tag for CodeValue SH>
		/// (Type 2) Defined Term from context group AnatomicPoseSubmammary	</summary>
		private Common.Lib.DataElement.SH m_CodeValue; // Type 2

		/// <summary>
		/// (Type 2) CodingSchemeDesignator of the coding scheme that provides the definition of the values in Code Value (0008,0100).	</summary>
		private Common.Lib.DataElement.SH m_CodingSchemeDesignator; // Type 2

		/// <summary>
		/// (Type 3) CodingSchemeVersion of the coding scheme that provides the definition of the values in Code Value (0008,0100).	</summary>
		private Common.Lib.DataElement.SH m_CodingSchemeVersion; // Type 3

		/// <summary>
		/// (Type 2) User readable Definition of Code Value (0008,0100) and Context Identifier (0008,010F)	</summary>
		private Common.Lib.DataElement.LO m_CodeMeaning; // Type 2

		/// <summary>
		/// (Type 2) 30 ContextIdentifier of the coding scheme or Context Group defined outside this Standard. Shall be one and only one value	</summary>
		private Common.Lib.DataElement.CS m_ContextIdentifier; // Type 2

		/// <summary>
		/// (Type 3) Mapping Resource that defines the coding scheme or Context Group that contains the values specified in this sequence. Mapping resource: DCMR	</summary>
		private Common.Lib.DataElement.CS m_MappingResource; // Type 3

		/// <summary>
		/// (Type 2) Version of the Context Group defining this attribute inside Mapping Resource (0008,0105)	</summary>
		private Common.Lib.DataElement.DT m_ContextGroupVersion; // Type 2

		/// <summary>
		/// (Type 2) 101130 Indication whether Basic Coding Scheme or the Context Group has been extended. Enumerated Values: Y - extension used N - no extension used	</summary>
		private Common.Lib.DataElement.CS m_ContextGroupExtensionFlag; // Type 2

		/// <summary>
		/// (Type 3) Local Version of the Context Group defining this attribute inside Mapping Resource inside Mapping Resource (0008,0105), that is a locally extended version of Context Identifier (0008,010F).	</summary>
		private Common.Lib.DataElement.DT m_ContextGroupLocalVersion; // Type 3

		/// <summary>
		/// (Type 3) UID of the person or institution that created this extension for Context Identifier.	</summary>
		private Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID; // Type 3


		/// <summary>
		/// (0008,0100) SH Type 2 CodeValue 
		/// </summary>
		/// <value>
		/// Defined Term from context group AnatomicPoseSubmammary
		/// </value>
		public Common.Lib.DataElement.SH CodeValue
		{
			get { return m_CodeValue; }
		}
		public void Set_CodeValue(string value)
		{
			// Empty, then Count 1, then slot 0: whatever values were held before are dropped, and
			// exactly one value remains. The same three-step pattern is used by every Set_ method
			// below.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		public string GetFirst_CodeValue(string defaultValue)
		{
			// A missing or emptied element gives defaultValue instead of an exception. The same
			// holds for every GetFirst_ overload that takes a default.
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}
		public string GetFirst_CodeValue()
		{
			// Without a default, an empty element throws ApplicationException naming the
			// attribute. Callers that can see empty data should use the default overload.
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		/// <summary>
		/// (0008,0102) SH Type 2 CodingSchemeDesignator 
		/// </summary>
		/// <value>
		/// a CodingSchemeDesignator of the coding scheme that provides the definition of the values in Code Value (0008,0100).
		/// </value>
		public Common.Lib.DataElement.SH CodingSchemeDesignator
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
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// (0008,0103) SH Type 3 CodingSchemeVersion 
		/// </summary>
		/// <value>
		/// a CodingSchemeVersion of the coding scheme that provides the definition of the values in Code Value (0008,0100).
		/// </value>
		public Common.Lib.DataElement.SH CodingSchemeVersion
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
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// (0008,0104) LO Type 2 CodeMeaning 
		/// </summary>
		/// <value>
		/// a User readable Definition of Code Value (0008,0100) and Context Identifier (0008,010F)
		/// </value>
		public Common.Lib.DataElement.LO CodeMeaning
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
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// (0008,010F) CS Type 2 ContextIdentifier 
		/// </summary>
		/// <value>
		/// a 30 ContextIdentifier of the coding scheme or Context Group defined outside this Standard. Shall be one and only one value
		/// </value>
		public Common.Lib.DataElement.CS ContextIdentifier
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
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// (0008,0105) CS Type 3 MappingResource 
		/// </summary>
		/// <value>
		/// a Mapping Resource that defines the coding scheme or Context Group that contains the values specified in this sequence. Mapping resource: DCMR
		/// </value>
		public Common.Lib.DataElement.CS MappingResource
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
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		/// <summary>
		/// (0008,0106) DT Type 2 ContextGroupVersion 
		/// </summary>
		/// <value>
		/// a Version of the Context Group defining this attribute inside Mapping Resource (0008,0105)
		/// </value>
		public Common.Lib.DataElement.DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// Takes a DicomDateTime rather than a string, because the element is DT. Like the others,
		/// it leaves exactly one value.
		/// </summary>
		public void Set_ContextGroupVersion(Common.Lib.DataElement.DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// (0008,010B) CS Type 2 ContextGroupExtensionFlag 
		/// </summary>
		/// <value>
		/// a 101130 Indication whether Basic Coding Scheme or the Context Group has been extended. Enumerated Values: Y - extension used N - no extension used
		/// </value>
		public Common.Lib.DataElement.CS ContextGroupExtensionFlag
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
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// (0008,0107) DT Type 3 ContextGroupLocalVersion 
		/// </summary>
		/// <value>
		/// a Local Version of the Context Group defining this attribute inside Mapping Resource inside Mapping Resource (0008,0105), that is a locally extended version of Context Identifier (0008,010F).
		/// </value>
		public Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}
		/// <summary>
		/// Like ContextGroupVersion, this is DT and so takes a DicomDateTime. Any earlier values
		/// are dropped.
		/// </summary>
		public void Set_ContextGroupLocalVersion(Common.Lib.DataElement.DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// (0008,010D) UI Type 3 ContextGroupExtensionCreatorUID 
		/// </summary>
		/// <value>
		/// a UID of the person or institution that created this extension for Context Identifier.
		/// </value>
		public Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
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
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Create must run here. Every accessor, Read, Write, Copy and Validate dereference the
		/// element fields without a null check.
		/// </summary>
		public Item()
			: base()
		{
			Create();
		}
			/// <summary>
			/// Create Data Elements
			/// </summary>
			private void Create()
			{
			// Each element is bound to its tag at construction, and each gets a Mandatory level
			// that DoWrite later reads.
			m_CodeValue = new Common.Lib.DataElement.SH(Common.Lib.DataElement.DicomTag.CodeValue);
			m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new Common.Lib.DataElement.SH(Common.Lib.DataElement.DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new Common.Lib.DataElement.SH(Common.Lib.DataElement.DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodeMeaning = new Common.Lib.DataElement.LO(Common.Lib.DataElement.DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextIdentifier = new Common.Lib.DataElement.CS(Common.Lib.DataElement.DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_MappingResource = new Common.Lib.DataElement.CS(Common.Lib.DataElement.DicomTag.MappingResource);
			m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new Common.Lib.DataElement.DT(Common.Lib.DataElement.DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new Common.Lib.DataElement.CS(Common.Lib.DataElement.DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new Common.Lib.DataElement.DT(Common.Lib.DataElement.DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new Common.Lib.DataElement.UI(Common.Lib.DataElement.DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			}

		// Methods

		/// <summary>
		/// Write Module or Message from dataset into DICOM dataset
		/// Write SQ, add to dataset
		/// </summary>
		public void Write(Common.Lib.DataElement.SQ outputSq)
		{
			// Every call adds a new item to outputSq, so writing the same Item twice gives two
			// sequence items.
			Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// Dumps the contents of the Attribute
		/// </summary>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copy to a new instance
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Each target field is replaced by a copy of this item's element, so later changes on
			// either side don't reach the other. Whatever 'to' held before is discarded.
			to.m_CodeValue = (Common.Lib.DataElement.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (Common.Lib.DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		/// <summary>
		/// Copy to a new instance
		/// </summary>
		public object Copy()
		{
			// The result is typed object, so callers must cast back to Item. The new Item's
			// freshly created elements are replaced right away by CopyTo.
			return (object)CopyTo(new Item());
		}

		/// <summary>
		/// Write Module or Message from dataset into DICOM dataset
		/// Write IOD or Module contents
		/// </summary>
		public void DoWrite(Common.Lib.DataElement.Sequence outputMsg)
		{
			// Write Data Elements
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// DontSend never writes. ReqEmpty writes the element even with no value. Any other
				// level writes only when at least one value is held. Replace keeps one entry per
				// tag in outputMsg, and all later elements follow the same rule.
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}
		}
		
		/// <summary>
		/// Read Data Elements from group 0008.
		/// </summary>
		private void ReadGroup0008(Common.Lib.DataElement.Group group)
		{
			// Each array names the element class expected for that attribute and is passed with
			// the field to SetDataElement.
			System.Type[] SH_VR = { typeof(Common.Lib.DataElement.SH) };
			System.Type[] LO_VR = { typeof(Common.Lib.DataElement.LO) };
			System.Type[] CS_VR = { typeof(Common.Lib.DataElement.CS) };
			System.Type[] DT_VR = { typeof(Common.Lib.DataElement.DT) };
			System.Type[] UI_VR = { typeof(Common.Lib.DataElement.UI) };
			foreach(Common.Lib.DataElement.DataElementBase de in group)
			{
				// Only the element number is switched on. Read has already limited this to group
				// 0008, so the pair identifies the tag.
				ushort element = de.Tag.Element;
				switch(element)
				{
					// Cases are matched by value, so their order doesn't matter, and 0x010F may
					// sit among the others.
					case 0x0100: SetDataElement(ref m_CodeValue, de, SH_VR); break; // SH
					case 0x0102: SetDataElement(ref m_CodingSchemeDesignator, de, SH_VR); break; // SH
					case 0x0103: SetDataElement(ref m_CodingSchemeVersion, de, SH_VR); break; // SH
					case 0x0104: SetDataElement(ref m_CodeMeaning, de, LO_VR); break; // LO
					case 0x010F: SetDataElement(ref m_ContextIdentifier, de, CS_VR); break; // CS
					case 0x0105: SetDataElement(ref m_MappingResource, de, CS_VR); break; // CS
					case 0x0106: SetDataElement(ref m_ContextGroupVersion, de, DT_VR); break; // DT
					case 0x010B: SetDataElement(ref m_ContextGroupExtensionFlag, de, CS_VR); break; // CS
					case 0x0107: SetDataElement(ref m_ContextGroupLocalVersion, de, DT_VR); break; // DT
					case 0x010D: SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, UI_VR); break; // UI
				} // switch
			} // foreach
		}

		/// <summary>
		/// Read Data Elements.
		/// </summary>
		public void Read(Common.Lib.DataElement.Sequence inputMsg)
		{
			// Groups other than 0008 are ignored. Reading only sets the fields for elements
			// present, and leaves the others as they were.
			foreach(Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupnum = group.GroupNumber;
				switch(groupnum)
				{
					// 0008 is a decimal literal equal to 8, the same group number as 0x0008.
					case 0008: ReadGroup0008(group); break;
				} // switch
			} // foreach
		}

		/// <summary>
		/// Validation of IOD or Module after being parsed
		/// </summary>
		public void Validate()
		{
			// Counts are checked for all ten elements in a fixed order, whether or not DoWrite
			// would send them.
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

	} // class Item
} // namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence
