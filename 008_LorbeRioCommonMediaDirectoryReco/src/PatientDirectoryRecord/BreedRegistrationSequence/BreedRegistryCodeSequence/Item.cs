/*
 * Holds the ten coded-entry data elements of one item, each typed by its value representation, and
 * moves them between a DICOM sequence item and typed accessors. Create builds every element with
 * its tag and an Optional flag. Read walks the groups of an input sequence item and passes each
 * matching group 0008 element to SetDataElement, which receives the field by ref. Write asks the
 * output sequence for a new item, and DoWrite adds each element whose Mandatory flag and value
 * count allow it. The Set_, GetFirst_, CopyTo and Validate members all work on the same fields, so
 * Create must run before any of them, as the constructor ensures.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.BreedRegistryCodeSequence
{
	/// <summary>
	/// CID 7460 contains the entire set of defined breed registries. This Content Item (with
	/// CSD = DCM) identifies the breed registry, the UID of which is then used to identify
	/// the breed (0010,2292) of a dog (the biological subject of interest). This method of
	/// encoding the breed registry definition allows for the addition of additional registries
	/// without changing the DICOM Part 3 standard, but does assure that only well-defined
	/// registries are used.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Each of the ten elements follows the same pattern: a private field, and a read-only
		/// property that hands out that same object. A setter empties the element and stores
		/// exactly one value. Two GetFirst_ readers differ only on an element with no values: one
		/// returns the caller's default and the other throws ApplicationException.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		public LorbeRio.Common.Lib.DataElement.SH CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// Empty clears any earlier values before Count is set to one, so after the call the
		/// element holds only the given string at index 0. Calling it twice keeps only the second
		/// value.
		/// </summary>
		public void Set_CodeValue(string value)  { m_CodeValue.Empty(); m_CodeValue.Count = 1; m_CodeValue[0] = value; }
		/// <summary>
		/// Only index 0 is read, and any further values are ignored. For example, with Count 0 and
		/// a default of "none", this returns "none".
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) { if (m_CodeValue.Count == 0) return defaultValue; return m_CodeValue[0]; }
		/// <summary>
		/// Suits callers that treat a missing Code Value as an error. The exception message names
		/// the element.
		/// </summary>
		public string GetFirst_CodeValue() { if (m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty"); return m_CodeValue[0]; }

		LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		public void Set_CodingSchemeDesignator(string value)  { m_CodingSchemeDesignator.Empty(); m_CodingSchemeDesignator.Count = 1; m_CodingSchemeDesignator[0] = value; }
		public string GetFirst_CodingSchemeDesignator(string defaultValue) { if (m_CodingSchemeDesignator.Count == 0) return defaultValue; return m_CodingSchemeDesignator[0]; }
		public string GetFirst_CodingSchemeDesignator() { if (m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty"); return m_CodingSchemeDesignator[0]; }

		LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
		public void Set_CodingSchemeVersion(string value)  { m_CodingSchemeVersion.Empty(); m_CodingSchemeVersion.Count = 1; m_CodingSchemeVersion[0] = value; }
		public string GetFirst_CodingSchemeVersion(string defaultValue) { if (m_CodingSchemeVersion.Count == 0) return defaultValue; return m_CodingSchemeVersion[0]; }
		public string GetFirst_CodingSchemeVersion() { if (m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty"); return m_CodingSchemeVersion[0]; }

		/// <summary>
		/// Code Meaning uses the LO representation, unlike the three SH fields above it, but its
		/// accessors follow the same rules.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning { get { return m_CodeMeaning; } }
		public void Set_CodeMeaning(string value)  { m_CodeMeaning.Empty(); m_CodeMeaning.Count = 1; m_CodeMeaning[0] = value; }
		public string GetFirst_CodeMeaning(string defaultValue) { if (m_CodeMeaning.Count == 0) return defaultValue; return m_CodeMeaning[0]; }
		public string GetFirst_CodeMeaning() { if (m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty"); return m_CodeMeaning[0]; }

		LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier { get { return m_ContextIdentifier; } }
		public void Set_ContextIdentifier(string value)  { m_ContextIdentifier.Empty(); m_ContextIdentifier.Count = 1; m_ContextIdentifier[0] = value; }
		public string GetFirst_ContextIdentifier(string defaultValue) { if (m_ContextIdentifier.Count == 0) return defaultValue; return m_ContextIdentifier[0]; }
		public string GetFirst_ContextIdentifier() { if (m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty"); return m_ContextIdentifier[0]; }

		LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		public LorbeRio.Common.Lib.DataElement.CS MappingResource { get { return m_MappingResource; } }
		public void Set_MappingResource(string value)  { m_MappingResource.Empty(); m_MappingResource.Count = 1; m_MappingResource[0] = value; }
		public string GetFirst_MappingResource(string defaultValue) { if (m_MappingResource.Count == 0) return defaultValue; return m_MappingResource[0]; }
		public string GetFirst_MappingResource() { if (m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty"); return m_MappingResource[0]; }

		/// <summary>
		/// The DT fields take and return DicomDateTime rather than string, but keep the same empty
		/// and one-value rules.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)  { m_ContextGroupVersion.Empty(); m_ContextGroupVersion.Count = 1; m_ContextGroupVersion[0] = value; }
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) { if (m_ContextGroupVersion.Count == 0) return defaultValue; return m_ContextGroupVersion[0]; }
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion() { if (m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty"); return m_ContextGroupVersion[0]; }

		/// <summary>
		/// Context Group Extension Flag is a CS element with the same single-value setter. The code
		/// does not tie its value to the local version or creator UID fields.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		public void Set_ContextGroupExtensionFlag(string value)  { m_ContextGroupExtensionFlag.Empty(); m_ContextGroupExtensionFlag.Count = 1; m_ContextGroupExtensionFlag[0] = value; }
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) { if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue; return m_ContextGroupExtensionFlag[0]; }
		public string GetFirst_ContextGroupExtensionFlag() { if (m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty"); return m_ContextGroupExtensionFlag[0]; }

		LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)  { m_ContextGroupLocalVersion.Empty(); m_ContextGroupLocalVersion.Count = 1; m_ContextGroupLocalVersion[0] = value; }
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) { if (m_ContextGroupLocalVersion.Count == 0) return defaultValue; return m_ContextGroupLocalVersion[0]; }
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion() { if (m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty"); return m_ContextGroupLocalVersion[0]; }

		/// <summary>
		/// UI element whose setter stores the string exactly as given, with the same replace-all
		/// behaviour as the other setters.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
		public void Set_ContextGroupExtensionCreatorUID(string value)  { m_ContextGroupExtensionCreatorUID.Empty(); m_ContextGroupExtensionCreatorUID.Count = 1; m_ContextGroupExtensionCreatorUID[0] = value; }
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) { if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue; return m_ContextGroupExtensionCreatorUID[0]; }
		public string GetFirst_ContextGroupExtensionCreatorUID() { if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty"); return m_ContextGroupExtensionCreatorUID[0]; }

		/// <summary>
		/// The fields are built here rather than in initializers, so Create runs once per instance,
		/// before any accessor can be used.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Create this instance.
		/// </summary>
		void Create()
		{
			// Each tag packs group number 0x0008 in its upper 16 bits and the element number in
			// its lower 16. ReadGroup0008 matches on those lower halves, so 0x00080100 is read
			// back under case 0x0100. Every element starts as Optional, which DoWrite treats as
			// "write only when there is a value".
			m_CodeValue = new SH((DicomTag)0x00080100u);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO((DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS((DicomTag)0x0008010fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS((DicomTag)0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;
			// The DT elements are built the same way as the string ones. Create lists all ten in
			// the same order as DoWrite, CopyTo and Validate.
			m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Makes one AddItem call per Write, so writing the same Item twice yields two items in
		/// outputSq.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// CopyTo the specified to.
		/// </summary>
		/// <param name="to">To.</param>
		public Item CopyTo(Item to)
		{
			// Each field of to is replaced by the object that Copy returns, cast back to its
			// representation type. The elements that to's own Create built are no longer held by
			// to.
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
			// Returning to lets Copy chain the call onto a fresh instance.
			return to;
		}
		public object Copy()
		{
			// The new Item runs Create first, and CopyTo then overwrites all ten of its fields.
			// The return type is object, so callers cast the result to Item.
			return this.CopyTo(new Item());
		}

		/// <summary>
		/// Writes the elements in a fixed order, starting with Code Value. DontSend suppresses an
		/// element outright, and ReqEmpty writes it even with no values. Any other flag, such as
		/// the Optional set by Create, writes it only when Count is above zero. For example, on a
		/// fresh item where only Set_CodeValue("X") was called, only Code Value is added if the
		/// others hold no values.
		/// </summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Replace is passed as the duplicate flag, so Sequence's Replace rule governs a tag
			// that outputMsg already holds.
			if (m_CodeValue.Mandatory != Mandatories.DontSend && (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)) 
				outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend && (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)) 
				outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend && (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)) 
				outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend && (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)) 
				outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend && (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)) 
				outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if (m_MappingResource.Mandatory != Mandatories.DontSend && (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)) 
				outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend && (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)) 
				outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend && (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)) 
				outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend && (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)) 
				outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend && (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)) 
				outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Element numbers not listed in the switch fall through with no action, so other group
		/// 0008 elements are dropped. Each matched element is passed with its field by ref and a
		/// one-entry array naming the accepted type, which lets SetDataElement place the read
		/// element in that field.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase de in group)
			{
				// Only the element half of the tag is checked here, because Read routes only group
				// 0x0008 into this method.
				ushort elementNumber = de.Tag.Element;
				switch(elementNumber)
				{
					case 0x0100:
						this.SetDataElement(ref m_CodeValue, de, new Type[] { typeof(SH)});
						break;
					case 0x0102:
						this.SetDataElement(ref m_CodingSchemeDesignator, de, new Type[] { typeof(SH)});
						break;
					case 0x0103:
						this.SetDataElement(ref m_CodingSchemeVersion, de, new Type[] { typeof(SH)});
						break;
					case 0x0104:
						this.SetDataElement(ref m_CodeMeaning, de, new Type[] { typeof(LO)});
						break;
					case 0x010f:
						this.SetDataElement(ref m_ContextIdentifier, de, new Type[] { typeof(CS)});
						break;
					case 0x0105:
						this.SetDataElement(ref m_MappingResource, de, new Type[] { typeof(CS)});
						break;
					case 0x0106:
						this.SetDataElement(ref m_ContextGroupVersion, de, new Type[] { typeof(DT)});
						break;
					case 0x010b:
						this.SetDataElement(ref m_ContextGroupExtensionFlag, de, new Type[] { typeof(CS)});
						break;
					case 0x0107:
						this.SetDataElement(ref m_ContextGroupLocalVersion, de, new Type[] { typeof(DT)});
						break;
					case 0x010d:
						this.SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new Type[] { typeof(UI)});
						break;
				}
			}
		}
		/// <summary>
		/// Groups other than 0x0008 are skipped. Fields with no matching element keep whatever they
		/// held before, so reading into an item that already has values leaves the unmatched fields
		/// unchanged.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch(groupNumber)
				{
					case 0x0008:
						this.ReadGroup0008(group);
						break;
				}
			}
		}
		/// <summary>
		/// Calls ValidateCount on all ten elements in the same order as DoWrite. The checks
		/// themselves belong to the element classes, and Validate adds none of its own.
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
