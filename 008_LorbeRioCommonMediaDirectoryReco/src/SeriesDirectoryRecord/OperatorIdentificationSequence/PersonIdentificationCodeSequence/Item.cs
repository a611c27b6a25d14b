using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.PersonIdentificationCodeSequence
{
	///<summary>
	///item of person identification code sequence
	///</summary>
	public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
	{
		private SH		m_CodeValue;
		private SH		m_CodingSchemeDesignator;
		private SH		m_CodingSchemeVersion;
		private LO		m_CodeMeaning;
		private CS		m_ContextIdentifier;
		private CS		m_MappingResource;
		private DT		m_ContextGroupVersion;
		private CS		m_ContextGroupExtensionFlag;
		private DT		m_ContextGroupLocalVersion;
		private UI		m_ContextGroupExtensionCreatorUID;
		///<summary>
		///code value
		///</summary>
		public SH CodeValue
		{
			// Returns the live field, not a copy, so changes made through it act on this item
			// directly.
			get
			{
				return m_CodeValue;
			}
		}
		///<summary>
		///Initialize and set value to CodeValue
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_CodeValue(string value)
		{
			// Empty clears earlier values and Count = 1 makes room for exactly one, so the field
			// always ends with one value, this one, even if it held several before.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			// A null or empty value is stored as given; it still counts as one value, so DoWrite
			// will emit the element.
			m_CodeValue[0] = value;
		}
		///<summary>
		///Get CodeValue of first value.
		///If not have CodeValue, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// A field with several values yields only its first; further values are ignored by
			// both GetFirst_ forms.
			if(m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		///<summary>
		///Get CodeValue of first value.
		///If not have CodeValue, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public string GetFirst_CodeValue()
		{
			// Use this form when the value must exist; it throws ApplicationException on a field
			// with no values instead of returning a fallback.
			if(m_CodeValue.Count == 0)
			{
				throw new ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		///<summary>
		///coding scheme designator
		///</summary>
		public SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}
		///<summary>
		///Initialize and set value to CodingSchemeDesignator
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		///<summary>
		///Get CodingSchemeDesignator of first value.
		///If not have CodingSchemeDesignator, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		///<summary>
		///Get CodingSchemeDesignator of first value.
		///If not have CodingSchemeDesignator, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		///<summary>
		///coding scheme version
		///</summary>
		public SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}
		///<summary>
		///Initialize and set value to CodingSchemeVersion
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		///<summary>
		///Get CodingSchemeVersion of first value.
		///If not have CodingSchemeVersion, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		///<summary>
		///Get CodingSchemeVersion of first value.
		///If not have CodingSchemeVersion, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		///<summary>
		///code meaning
		///</summary>
		public LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}
		///<summary>
		///Initialize and set value to CodeMeaning
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		///<summary>
		///Get CodeMeaning of first value.
		///If not have CodeMeaning, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		///<summary>
		///Get CodeMeaning of first value.
		///If not have CodeMeaning, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0)
			{
				throw new ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		///<summary>
		///context identifier
		///</summary>
		public CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}
		///<summary>
		///Initialize and set value to ContextIdentifier
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		///<summary>
		///Get ContextIdentifier of first value.
		///If not have ContextIdentifier, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		///<summary>
		///Get ContextIdentifier of first value.
		///If not have ContextIdentifier, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0)
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		///<summary>
		///Mapping Resource
		///</summary>
		public CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}
		///<summary>
		///Initialize and set value to MappingResource
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		///<summary>
		///Get MappingResource of first value.
		///If not have MappingResource, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		///<summary>
		///Get MappingResource of first value.
		///If not have MappingResource, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0)
			{
				throw new ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		///<summary>
		///context group version
		///</summary>
		public DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}
		///<summary>
		///Initialize and set value to ContextGroupVersion
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		///<summary>
		///Get ContextGroupVersion of first value.
		///If not have ContextGroupVersion, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		///<summary>
		///Get ContextGroupVersion of first value.
		///If not have ContextGroupVersion, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		///<summary>
		///context group extension flag
		///</summary>
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}
		///<summary>
		///Initialize and set value to ContextGroupExtensionFlag
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		///<summary>
		///Get ContextGroupExtensionFlag of first value.
		///If not have ContextGroupExtensionFlag, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		///<summary>
		///Get ContextGroupExtensionFlag of first value.
		///If not have ContextGroupExtensionFlag, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		///<summary>
		///context group local version
		///</summary>
		public DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}
		///<summary>
		///Initialize and set value to ContextGroupLocalVersion
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		///<summary>
		///Get ContextGroupLocalVersion of first value.
		///If not have ContextGroupLocalVersion, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		///<summary>
		///Get ContextGroupLocalVersion of first value.
		///If not have ContextGroupLocalVersion, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		///<summary>
		///context group extension creator UID
		///</summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		///<summary>
		///Initialize and set value to ContextGroupExtensionCreatorUID
		///</summary>
		///<param name = "value"> value to set</param>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		///<summary>
		///Get ContextGroupExtensionCreatorUID of first value.
		///If not have ContextGroupExtensionCreatorUID, then return default value.
		///</summary>
		///<param name = "defaultValue">default value</param>
		///<returns> retrieved data</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		///<summary>
		///Get ContextGroupExtensionCreatorUID of first value.
		///If not have ContextGroupExtensionCreatorUID, then throw exception.
		///</summary>
		///<returns> retrieved data</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		///<summary>
		///initializing
		///</summary>
		public Item()
		{
			// Create must run before any accessor, since every getter and setter dereferences the
			// fields it builds.
			Create();
		}
		///<summary>
		///Apply initial value to declared variable, 
		///and create a instance of variable with zero-length.
		///Type of items which have fixed type, decide it.
		///</summary>
		private void Create()
		{
			// Every field gets its fixed tag in group 0x0008 and starts with zero values; Read and
			// DoWrite rely on these tags and on the value representation chosen here.
			m_CodeValue = new SH((DicomTag)0x00080100);
			// All ten fields are Conditional, so DoWrite emits only those that hold a value and
			// Validate leaves the presence rules to the caller.
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO((DicomTag)0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS((DicomTag)0x0008010f);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS((DicomTag)0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT((DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010b);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010d);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		///<summary>
		///write
		///</summary>
		///<param name = "outputSq"> sequence for output</param>
		public void Write(SQ outputSq)
		{
			// Each call appends a new item to the output sequence, so calling Write twice produces
			// two items, not one updated item.
			Sequence sqItem;
			sqItem = outputSq.AddItem();
			DoWrite(sqItem);
		}
		///<summary>
		///Dump
		///</summary>
		///<param name = "margin"> margin</param>
		///<returns> result</returns>
		public string Dump(string margin)
		{
			// Returns a fixed text and ignores the margin argument.
			return "Unimplemented";
		}
		///<summary>
		///copy to the variable which value is set
		///</summary>
		///<param name = "to"> copy destination</param>
		///<returns> result of copying</returns>
		public Item CopyTo(Item to)
		{
			// Each field gets its own copy, so later Set_ calls on either item do not change the
			// other.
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
		///<summary>
		///duplication
		///</summary>
		///<returns> result of duplication</returns>
		public object Copy()
		{
			// Builds a fresh Item, whose Create result is then replaced field by field by CopyTo.
			return CopyTo(new Item());
		}
		///<summary>
		///Write all of variable which apply initial value.
		///</summary>
		///<param name = "outputMsg"> sequence for output</param>
		public void DoWrite(Sequence outputMsg)
		{
			// An element is written when it is mandatory, or when it is conditional or optional
			// and holds at least one value; NoNeed suppresses it even if values are set. Since
			// Create marks every field Conditional, an empty field is left out of the output.
			if(m_CodeValue.Mandatory != Mandatories.DontSend &&(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0))
			{
				// Overwrite replaces an element with the same tag already in the target, so
				// writing twice into one sequence item leaves one copy of each element.
				outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend &&(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0))
			{
				outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend &&(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0))
			{
				outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend &&(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0))
			{
				outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend &&(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0))
			{
				outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}
			if(m_MappingResource.Mandatory != Mandatories.DontSend &&(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0))
			{
				outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend &&(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0))
			{
				outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend &&(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0))
			{
				outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend &&(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0))
			{
				outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend &&(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0))
			{
				outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}
		}
		///<summary>
		///read group0008
		///</summary>
		///<param name = "group"> group to read</param>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			// One single-type array per field, listed in the same order as the cases below; the
			// letter prefixes only pair each array with its case, so keep array type and field
			// type equal when editing.
			Type[] i_RequestedTypes = new Type[] {typeof(SH)};
			Type[] j_RequestedTypes = new Type[] {typeof(SH)};
			Type[] k_RequestedTypes = new Type[] {typeof(SH)};
			Type[] l_RequestedTypes = new Type[] {typeof(LO)};
			Type[] m_RequestedTypes = new Type[] {typeof(CS)};
			Type[] n_RequestedTypes = new Type[] {typeof(CS)};
			Type[] o_RequestedTypes = new Type[] {typeof(DT)};
			Type[] p_RequestedTypes = new Type[] {typeof(CS)};
			Type[] q_RequestedTypes = new Type[] {typeof(DT)};
			Type[] r_RequestedTypes = new Type[] {typeof(UI)};
			foreach(DataElementBase element in group)
			{
				// Dispatches on the element number alone, since Read only passes group 0x0008
				// here; each case must match the tag given to the same field in Create, or a read
				// element lands in the wrong field.
				switch(element.Tag.Element)
				{
					case 0x0100:
						// SetDataElement takes the field by ref, so the read value may replace the
						// instance built in Create; the requested type array names the value
						// representation the field expects.
						SetDataElement(ref m_CodeValue, element, i_RequestedTypes);
						break;
					case 0x0102:
						SetDataElement(ref m_CodingSchemeDesignator, element, j_RequestedTypes);
						break;
					case 0x0103:
						SetDataElement(ref m_CodingSchemeVersion, element, k_RequestedTypes);
						break;
					case 0x0104:
						SetDataElement(ref m_CodeMeaning, element, l_RequestedTypes);
						break;
					// 0x010f sits out of numeric order between 0x0104 and 0x0105; the order of
					// cases does not matter, only that each element number appears once.
					case 0x010f:
						SetDataElement(ref m_ContextIdentifier, element, m_RequestedTypes);
						break;
					case 0x0105:
						SetDataElement(ref m_MappingResource, element, n_RequestedTypes);
						break;
					case 0x0106:
						SetDataElement(ref m_ContextGroupVersion, element, o_RequestedTypes);
						break;
					case 0x010b:
						SetDataElement(ref m_ContextGroupExtensionFlag, element, p_RequestedTypes);
						break;
					case 0x0107:
						SetDataElement(ref m_ContextGroupLocalVersion, element, q_RequestedTypes);
						break;
					case 0x010d:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, r_RequestedTypes);
						break;
				}
			}
		}
		///<summary>
		///read
		///</summary>
		///<param name = "inputMsg"> sequence which get</param>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach(LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					// Only group 8 carries data for this item; elements of any other group in the
					// input sequence are passed over without error.
					case 8:
						ReadGroup0008(group);
						break;
				}
			}
		}
		///<summary>
		///validate
		///</summary>
		public void Validate()
		{
			// Checks only the number of values in each field against its own rule; it does not
			// check the conditions that tie the fields to one another.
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
