/*
 * Represents one sequence item as ten optional DICOM data elements of group 0008, each with its
 * tag, value representation and Mandatory setting fixed in Create. The constructor runs Create so
 * that every field is non-null before the accessors, DoWrite, CopyTo and Validate use it. Read
 * walks the groups of an incoming Sequence and hands group 0008 to ReadGroup0008, which matches
 * each element number to its field. Write adds a new item to an SQ and fills it through DoWrite.
 * Each element has a property returning the field, a setter that leaves exactly one value, and two
 * first-value readers that differ only when the element is empty.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using DM=LorbeRio.Logger.LogMsg;

namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Each field is built in Create with the tag shown in its comment and Mandatory set to
		/// Optional. Because Read passes the field by ref to SetDataElement, the field object may
		/// be replaced.
		/// </summary>
		private SH m_CodeValue;			// (0008,0100) - SH - 1 items (Optional)
		private SH m_CodingSchemeDesignator;			// (0008,0102) - SH - 1 items (Optional)
		private SH m_CodingSchemeVersion;			// (0008,0103) - SH - 1 items (Optional)
		private LO m_CodeMeaning;			// (0008,0104) - LO - 1 items (Optional)
		private CS m_ContextIdentifier;			// (0008,010F) - CS - 1 items (Optional)
		private CS m_MappingResource;			// (0008,0105) - CS - 1 items (Optional)
		/// <summary>
		/// The DT fields take and return DicomDateTime in their Set_ and GetFirst_ methods, while
		/// the SH, LO, CS and UI fields use string.
		/// </summary>
		private DT m_ContextGroupVersion;			// (0008,0106) - DT - 1 items (Optional)
		private CS m_ContextGroupExtensionFlag;			// (0008,010B) - CS - 1 items (Optional)
		private DT m_ContextGroupLocalVersion;			// (0008,0107) - DT - 1 items (Optional)
		private UI m_ContextGroupExtensionCreatorUID;			// (0008,010D) - UI - 1 items (Optional)

		/// <summary>
		/// Returns the stored element; the Set_ and GetFirst_ methods below are shortcuts over it.
		/// </summary>
		public SH CodeValue {
			get {
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Replaces all existing values with exactly one: Empty clears the element, Count = 1 makes
		/// one slot, and index 0 receives value. Example: an element holding two values ends with
		/// Count 1, holding only value.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns defaultValue instead of throwing when the element holds no values; otherwise it
		/// returns only the first value and ignores any later ones.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if (m_CodeValue.Count == 0) {
				return defaultValue;
			}
			return m_CodeValue[0];
		}

		/// <summary>
		/// For callers that require a value: an empty element raises ApplicationException naming
		/// the field.
		/// </summary>
		public string GetFirst_CodeValue() {
			if (m_CodeValue.Count == 0) {
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

		public SH CodingSchemeDesignator {
			get {
				return m_CodingSchemeDesignator;
			}
		}

		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator() {
			if (m_CodingSchemeDesignator.Count == 0) {
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

		public SH CodingSchemeVersion {
			get {
				return m_CodingSchemeVersion;
			}
		}

		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion() {
			if (m_CodingSchemeVersion.Count == 0) {
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

		public LO CodeMeaning {
			get {
				return m_CodeMeaning;
			}
		}

		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning(string defaultValue) {
			if (m_CodeMeaning.Count == 0) {
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning() {
			if (m_CodeMeaning.Count == 0) {
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

		public CS ContextIdentifier {
			get {
				return m_ContextIdentifier;
			}
		}

		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier(string defaultValue) {
			if (m_ContextIdentifier.Count == 0) {
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier() {
			if (m_ContextIdentifier.Count == 0) {
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

		public CS MappingResource {
			get {
				return m_MappingResource;
			}
		}

		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource(string defaultValue) {
			if (m_MappingResource.Count == 0) {
				return defaultValue;
			}
			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource() {
			if (m_MappingResource.Count == 0) {
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

		public DT ContextGroupVersion {
			get {
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Same one-value replacement as Set_CodeValue, but the value is a DicomDateTime because
		/// this element is a DT.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Returns defaultValue when the element holds no values; otherwise it returns the first
		/// DicomDateTime.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

		public CS ContextGroupExtensionFlag {
			get {
				return m_ContextGroupExtensionFlag;
			}
		}

		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag() {
			if (m_ContextGroupExtensionFlag.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

		public DT ContextGroupLocalVersion {
			get {
				return m_ContextGroupLocalVersion;
			}
		}

		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupLocalVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

		public UI ContextGroupExtensionCreatorUID {
			get {
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Create must run here because every accessor, DoWrite, CopyTo and Validate dereference
		/// the fields without null checks.
		/// </summary>
		public Item () 
		{
			Create();
		}

		/// <summary>
		/// The element numbers used here must agree with the cases in ReadGroup0008, so that a
		/// value read from a tag is written back under the same tag.
		/// </summary>
		private void Create() {
			m_CodeValue = new SH(new DicomTag(0x0008,0x0100));
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(new DicomTag(0x0008,0x0102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(new DicomTag(0x0008,0x0103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(new DicomTag(0x0008,0x0104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(new DicomTag(0x0008,0x010F));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(new DicomTag(0x0008,0x0105));
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(new DicomTag(0x0008,0x0106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008,0x010B));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008,0x0107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008,0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Each call creates one new item inside outputSq and fills it through DoWrite;
		/// Collection.Write calls this once per held Item.
		/// </summary>
		public void Write(SQ outputSq) {
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin) {
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces every field of to with the result of that field's Copy, cast back to its
		/// element type, so none of to's earlier field objects remain. Returns to so the call can
		/// be chained.
		/// </summary>
		public Item CopyTo(Item to) {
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
		/// Builds a fresh Item whose Create-made fields CopyTo then overwrites. The return type is
		/// object, so callers cast it to Item.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}

		/// <summary>
		/// Each field follows the same rule. DontSend always skips the field. ReqEmpty writes it
		/// even when it holds no values. Any other setting writes it only when it holds at least
		/// one value. Example: the default Optional with Count 0 is left out, while Optional with
		/// Count 1 is written.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) {
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) {
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) {
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) {
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend) {
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) {
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) {
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) {
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) {
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Dispatches each element of the group on its element number alone. Each case passes the
		/// field by ref, together with the accepted element types, to the inherited SetDataElement.
		/// Element numbers without a case are skipped without error.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase nextElement in group) {
				// Only the element half of the tag is compared, because Read sends only group 0008
				// here.
				ushort element = nextElement.Tag.Element;
				switch (element) {
					case 0x0100: {//(0008,0100)
							Type[] elementTypes = {typeof(SH)};
							SetDataElement(ref m_CodeValue, nextElement, elementTypes);
							break;
						}
					case 0x0102: {//(0008,0102)
							Type[] elementTypes = {typeof(SH)};
							SetDataElement(ref m_CodingSchemeDesignator, nextElement, elementTypes);
							break;
						}
					case 0x0103: {//(0008,0103)
							Type[] elementTypes = {typeof(SH)};
							SetDataElement(ref m_CodingSchemeVersion, nextElement, elementTypes);
							break;
						}
					case 0x0104: {//(0008,0104)
							Type[] elementTypes = {typeof(LO)};
							SetDataElement(ref m_CodeMeaning, nextElement, elementTypes);
							break;
						}
					// The case for 0x010F sits between 0x0104 and 0x0105 to follow the field
					// order. A switch matches by value, so case order has no effect.
					case 0x010F: {//(0008,010F)
							Type[] elementTypes = {typeof(CS)};
							SetDataElement(ref m_ContextIdentifier, nextElement, elementTypes);
							break;
						}
					case 0x0105: {//(0008,0105)
							Type[] elementTypes = {typeof(CS)};
							SetDataElement(ref m_MappingResource, nextElement, elementTypes);
							break;
						}
					case 0x0106: {//(0008,0106)
							Type[] elementTypes = {typeof(DT)};
							SetDataElement(ref m_ContextGroupVersion, nextElement, elementTypes);
							break;
						}
					case 0x010B: {//(0008,010B)
							Type[] elementTypes = {typeof(CS)};
							SetDataElement(ref m_ContextGroupExtensionFlag, nextElement, elementTypes);
							break;
						}
					case 0x0107: {//(0008,0107)
							Type[] elementTypes = {typeof(DT)};
							SetDataElement(ref m_ContextGroupLocalVersion, nextElement, elementTypes);
							break;
						}
					case 0x010D: {//(0008,010D)
							Type[] elementTypes = {typeof(UI)};
							SetDataElement(ref m_ContextGroupExtensionCreatorUID, nextElement, elementTypes);
							break;
						}
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is examined, and elements of any other group are ignored. Fields whose
		/// tags do not appear keep their current values, so reading into an Item that already holds
		/// data merges into it rather than resetting it.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach (Group nextGroup in inputMsg) {
				ushort groupNum = nextGroup.GroupNumber;
				switch (groupNum) {
					case 0x0008:
						ReadGroup0008(nextGroup);
						break;
				}
			}
		}

		/// <summary>
		/// Throws an exception if this module is invalid.  This method verifies
		/// that all of the contained data elements are valid using the ValidateCount()
		/// method.  
		/// </summary>
		public void Validate() {
			// Checks run in field order, so an exception from one field stops the checks of every
			// field after it.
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
