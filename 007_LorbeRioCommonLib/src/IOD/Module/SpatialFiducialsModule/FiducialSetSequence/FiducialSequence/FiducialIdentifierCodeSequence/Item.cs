using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DataElement;

// Note editing agreement. If you want to provide customization for this C# source code,
// put hand-written code between those markers (GENERATED_CODE_BEGINS,GENERATED_CODE_ENDS,
// USER_CODE_BEGINS,USER_CODE_ENDS) manually.
// Do not make any manual change between generated markers.
// Before/after markers, add your additional code as you want.
namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence
{
	/// <summary>
	/// One coded identifier entry of a fiducial. It holds ten single-valued elements, all in group
	/// 0008. Each element can be set, read, copied, written to a sequence item or read back from
	/// one.
	/// </summary>
	public class Item : ItemBase
	{
// GENERATED_CODE_BELOW(Generate)
		// (0008,0100) VR=SH VM=1 CodeValue
		private SH m_CodeValue;

		// (0008,0102) VR=SH VM=1 CodingSchemeDesignator
		private SH m_CodingSchemeDesignator;

		// (0008,0103) VR=SH VM=1 CodingSchemeVersion
		private SH m_CodingSchemeVersion;

		// (0008,0104) VR=LO VM=1 CodeMeaning
		private LO m_CodeMeaning;

		// (0008,010f) VR=CS VM=1 ContextIdentifier
		private CS m_ContextIdentifier;

		// (0008,0105) VR=CS VM=1 MappingResource
		private CS m_MappingResource;

		// (0008,0106) VR=DT VM=1 ContextGroupVersion
		private DT m_ContextGroupVersion;

		// (0008,010b) VR=CS VM=1 ContextGroupExtensionFlag
		private CS m_ContextGroupExtensionFlag;

		// (0008,0107) VR=DT VM=1 ContextGroupLocalVersion
		private DT m_ContextGroupLocalVersion;

		// (0008,010d) VR=UI VM=1 ContextGroupExtensionCreatorUID
		private UI m_ContextGroupExtensionCreatorUID;

		// CodeValue (0008,0100) VR=SH VM=1 
		public SH CodeValue
		{
			get
			{ return m_CodeValue; }
		}

		// Set value to CodeValue property
		public void Set_CodeValue(string value)
		{
			// The value is emptied before Count is set to 1, so a set always leaves exactly one
			// value. Calling a setter twice replaces the first value and never appends a second.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		// Get value from CodeValue property with default value
		public string GetFirst_CodeValue(string defaultValue)
		{
			// This getter never throws on an empty element; it returns the caller's default. An
			// element that has not been set, or that was absent when read, has Count 0 and takes
			// this path.
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		// Get value from CodeValue property. Exception is throwed when the property is empty.
		public string GetFirst_CodeValue()
		{
			// Use this form only where the value must be present. An empty element raises
			// ApplicationException rather than returning null.
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		// CodingSchemeDesignator (0008,0102) VR=SH VM=1 
		public SH CodingSchemeDesignator
		{
			get
			{ return m_CodingSchemeDesignator; }
		}

		// Set value to CodingSchemeDesignator property
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		// Get value from CodingSchemeDesignator property with default value
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		// Get value from CodingSchemeDesignator property. Exception is throwed when the property is empty.
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		// CodingSchemeVersion (0008,0103) VR=SH VM=1 
		public SH CodingSchemeVersion
		{
			get
			{ return m_CodingSchemeVersion; }
		}

		// Set value to CodingSchemeVersion property
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		// Get value from CodingSchemeVersion property with default value
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		// Get value from CodingSchemeVersion property. Exception is throwed when the property is empty.
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		// CodeMeaning (0008,0104) VR=LO VM=1 
		public LO CodeMeaning
		{
			get
			{ return m_CodeMeaning; }
		}

		// Set value to CodeMeaning property
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		// Get value from CodeMeaning property with default value
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}

		// Get value from CodeMeaning property. Exception is throwed when the property is empty.
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		// ContextIdentifier (0008,010f) VR=CS VM=1 
		public CS ContextIdentifier
		{
			get
			{ return m_ContextIdentifier; }
		}

		// Set value to ContextIdentifier property
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		// Get value from ContextIdentifier property with default value
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}

		// Get value from ContextIdentifier property. Exception is throwed when the property is empty.
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		// MappingResource (0008,0105) VR=CS VM=1 
		public CS MappingResource
		{
			get
			{ return m_MappingResource; }
		}

		// Set value to MappingResource property
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		// Get value from MappingResource property with default value
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}

		// Get value from MappingResource property. Exception is throwed when the property is empty.
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		// ContextGroupVersion (0008,0106) VR=DT VM=1 
		public DT ContextGroupVersion
		{
			get
			{ return m_ContextGroupVersion; }
		}

		// Set value to ContextGroupVersion property
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// The DT elements take and return DicomDateTime rather than string. This is the only
			// difference from the string-valued elements around them.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		// Get value from ContextGroupVersion property with default value
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}

		// Get value from ContextGroupVersion property. Exception is throwed when the property is empty.
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		// ContextGroupExtensionFlag (0008,010b) VR=CS VM=1 
		public CS ContextGroupExtensionFlag
		{
			get
			{ return m_ContextGroupExtensionFlag; }
		}

		// Set value to ContextGroupExtensionFlag property
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		// Get value from ContextGroupExtensionFlag property with default value
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		// Get value from ContextGroupExtensionFlag property. Exception is throwed when the property is empty.
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		// ContextGroupLocalVersion (0008,0107) VR=DT VM=1 
		public DT ContextGroupLocalVersion
		{
			get
			{ return m_ContextGroupLocalVersion; }
		}

		// Set value to ContextGroupLocalVersion property
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		// Get value from ContextGroupLocalVersion property with default value
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		// Get value from ContextGroupLocalVersion property. Exception is throwed when the property is empty.
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		// ContextGroupExtensionCreatorUID (0008,010d) VR=UI VM=1 
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{ return m_ContextGroupExtensionCreatorUID; }
		}

		// Set value to ContextGroupExtensionCreatorUID property
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		// Get value from ContextGroupExtensionCreatorUID property with default value
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		// Get value from ContextGroupExtensionCreatorUID property. Exception is throwed when the property is empty.
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Create runs in the constructor, so every element field is non-null from the start. The
		/// getters, CopyTo, DoWrite and Validate rely on that and do not check for null.
		/// </summary>
		public Item()
		{
			Create();
		}

		private void Create()
		{
			// Each element is built with its full group and element tag, such as 0x00080100 for
			// CodeValue. Every element is marked Optional, so by default DoWrite emits an element
			// only once it holds a value.
			m_CodeValue = new SH(0x00080100u);
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH(0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH(0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO(0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS(0x0008010fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS(0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT(0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS(0x0008010bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT(0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI(0x0008010du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		// Write all defined element into the sequence of the DICOM output message
		// Parameter :
        // outputSq	The DICOM output message is wrote. The instance of SQ to contain item.
		// Remarks : A new item is add to the sequence and all defined elements in 
		//           this class is written.
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to outputSq. Writing the same Item twice therefore gives
			// two identical items in the sequence, not one replaced item.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		//
		// Return a formatted string (for debug purpose)
		//
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		// CopyTo
		public Item CopyTo(Item to)
		{
			// The target's element fields are replaced by copies of this item's elements. Any
			// value the target held before is lost, including its Mandatory settings. The target
			// is returned so that Copy can pass a fresh Item straight through.
			to.m_CodeValue = (SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();

			return to;
		}

		// Copy
		public object Copy()
		{
			// The return type is object, so callers must cast the result back to Item.
			return CopyTo(new Item());
		}

		/// <summary>
		/// The rule for each element is the same. DontSend never writes the element. ReqEmpty
		/// writes it even with Count 0, so it goes out as an empty element. Any other setting
		/// writes it only when it holds at least one value. For example, an Optional CodeValue that
		/// was never set is skipped. DupFlag.Replace means an element with the same tag already in
		/// outputMsg is overwritten, not duplicated.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// CodeValue (0008,0100) VR=SH VM=1 
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// CodingSchemeDesignator (0008,0102) VR=SH VM=1 
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// CodingSchemeVersion (0008,0103) VR=SH VM=1 
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// CodeMeaning (0008,0104) VR=LO VM=1 
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ContextIdentifier (0008,010f) VR=CS VM=1 
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// MappingResource (0008,0105) VR=CS VM=1 
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ContextGroupVersion (0008,0106) VR=DT VM=1 
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ContextGroupExtensionFlag (0008,010b) VR=CS VM=1 
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ContextGroupLocalVersion (0008,0107) VR=DT VM=1 
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ContextGroupExtensionCreatorUID (0008,010d) VR=UI VM=1 
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

		}

		//
		//----------------------------------------------------------------
		//
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase de in group)
			{
				// Only the element number is switched on, because Read passes in group 0008 alone.
				// Elements of the group not listed here are ignored without error.
				switch (de.Tag.Element)
				{
					case 0x0100:	// CodeValue
						// The array lists the element types SetDataElement accepts for this field.
						// It is built fresh for each matching element.
						Type[] Type_CodeValue = {typeof(SH)};
						SetDataElement(ref m_CodeValue, de, Type_CodeValue);
						break;

					case 0x0102:	// CodingSchemeDesignator
						Type[] Type_CodingSchemeDesignator = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, de, Type_CodingSchemeDesignator);
						break;

					case 0x0103:	// CodingSchemeVersion
						Type[] Type_CodingSchemeVersion = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, de, Type_CodingSchemeVersion);
						break;

					case 0x0104:	// CodeMeaning
						Type[] Type_CodeMeaning = {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, de, Type_CodeMeaning);
						break;

					case 0x010f:	// ContextIdentifier
						Type[] Type_ContextIdentifier = {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, de, Type_ContextIdentifier);
						break;

					case 0x0105:	// MappingResource
						Type[] Type_MappingResource = {typeof(CS)};
						SetDataElement(ref m_MappingResource, de, Type_MappingResource);
						break;

					case 0x0106:	// ContextGroupVersion
						Type[] Type_ContextGroupVersion = {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, de, Type_ContextGroupVersion);
						break;

					case 0x010b:	// ContextGroupExtensionFlag
						Type[] Type_ContextGroupExtensionFlag = {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, de, Type_ContextGroupExtensionFlag);
						break;

					case 0x0107:	// ContextGroupLocalVersion
						Type[] Type_ContextGroupLocalVersion = {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, de, Type_ContextGroupLocalVersion);
						break;

					case 0x010d:	// ContextGroupExtensionCreatorUID
						Type[] Type_ContextGroupExtensionCreatorUID = {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, Type_ContextGroupExtensionCreatorUID);
						break;

				}
			}

		}

		// Read 
		public void Read(Sequence inputMsg)
		{
			// Only group 0x0008 is read; every other group in the item is skipped. Reading into an
			// existing Item overwrites only the elements found in the input and leaves the others
			// as they were.
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;

				}
			}
		}

		// 
		// Only carry out for Type 1 and Type 2 attributes
		// Note that we cannot valdate Type3 attributes as we cannot judge the conditions.
		public void Validate()
		{
			// Each element checks its own value count. Since Create marks every element Optional,
			// what these checks enforce depends on any Mandatory value a caller sets afterwards.
			m_CodeValue.ValidateCount();	// CodeValue
			m_CodingSchemeDesignator.ValidateCount();	// CodingSchemeDesignator
			m_CodingSchemeVersion.ValidateCount();	// CodingSchemeVersion
			m_CodeMeaning.ValidateCount();	// CodeMeaning
			m_ContextIdentifier.ValidateCount();	// ContextIdentifier
			m_MappingResource.ValidateCount();	// MappingResource
			m_ContextGroupVersion.ValidateCount();	// ContextGroupVersion
			m_ContextGroupExtensionFlag.ValidateCount();	// ContextGroupExtensionFlag
			m_ContextGroupLocalVersion.ValidateCount();	// ContextGroupLocalVersion
			m_ContextGroupExtensionCreatorUID.ValidateCount();	// ContextGroupExtensionCreatorUID
		}

// GENERATED_CODE_ABOVE(Generate)
// USER_CODE_BELOW(Generate)
// USER_CODE_ABOVE(Generate)
	}
}
