/*
 * Models one item of the participant's InstitutionCodeSequence as ten typed data elements. Each
 * element has a property returning the element itself, a setter that stores a single value, and
 * getters for the first value that either fall back to a default or throw. Create, called from the
 * constructor, gives every element its tag and the Optional setting. Read fills elements from
 * group 8 of an input item, while Write obtains a new item from an output SQ and DoWrite adds the
 * elements that qualify. CopyTo, Copy and Validate serve the owning collection.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence {
	/// <summary>
	/// Relies on ItemBase for SetDataElement, which ReadGroup0008 uses to store incoming elements.
	/// Every field is assigned in Create, so none is null after construction.
	/// </summary>
	public class Item : ItemBase {
		/* Member variables ///////////////////////////////////////// */
		private SH			m_CodeValue;
		private SH			m_CodingSchemeDesignator;
		private SH			m_CodingSchemeVersion;
		private LO			m_CodeMeaning;
		private CS			m_ContextIdentifier;
		private CS			m_MappingResource;
		private DT			m_ContextGroupVersion;
		private CS			m_ContextGroupExtensionFlag;
		private DT			m_ContextGroupLocalVersion;
		private UI			m_ContextGroupExtensionCreatorUID;

		/// <summary>
		/// Each property hands out the element object stored in the field itself. Changing its
		/// values or its Mandatory setting through it alters what DoWrite adds. Once CopyTo has
		/// written into another Item, element references fetched from that Item beforehand are
		/// detached from it.
		/// </summary>
		public SH CodeValue {
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Clears the element, sets its count to 1 and puts the value at index 0, so whatever it
		/// held before is gone. For example, three stored values become the single new one. The
		/// other Set_ methods in this class work the same way.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1 ;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Falls back to the caller's default when the element is empty. Otherwise it returns index
		/// 0 and ignores any further values.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if (m_CodeValue.Count == 0) {
				return defaultValue ;
			}
			return m_CodeValue[0] ;
		}
		/// <summary>
		/// Does the same lookup without a fallback: an empty element raises ApplicationException,
		/// so callers must know a value exists or catch it.
		/// </summary>
		public string GetFirst_CodeValue() {
			if (m_CodeValue.Count == 0) {
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		public SH CodingSchemeDesignator {
			get { return m_CodingSchemeDesignator; }
		}
		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1 ;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0) {
				return defaultValue ;
			}
			return m_CodingSchemeDesignator[0] ;
		}
		public string GetFirst_CodingSchemeDesignator() {
			if (m_CodingSchemeDesignator.Count == 0) {
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		public SH CodingSchemeVersion {
			get { return m_CodingSchemeVersion; }
		}
		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1 ;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0) {
				return defaultValue ;
			}
			return m_CodingSchemeVersion[0] ;
		}
		public string GetFirst_CodingSchemeVersion() {
			if (m_CodingSchemeVersion.Count == 0) {
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		public LO CodeMeaning {
			get { return m_CodeMeaning; }
		}
		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1 ;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue) {
			if (m_CodeMeaning.Count == 0) {
				return defaultValue ;
			}
			return m_CodeMeaning[0] ;
		}
		public string GetFirst_CodeMeaning() {
			if (m_CodeMeaning.Count == 0) {
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		public CS ContextIdentifier {
			get { return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1 ;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue) {
			if (m_ContextIdentifier.Count == 0) {
				return defaultValue ;
			}
			return m_ContextIdentifier[0] ;
		}
		public string GetFirst_ContextIdentifier() {
			if (m_ContextIdentifier.Count == 0) {
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		public CS MappingResource {
			get { return m_MappingResource; }
		}
		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1 ;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue) {
			if (m_MappingResource.Count == 0) {
				return defaultValue ;
			}
			return m_MappingResource[0] ;
		}
		public string GetFirst_MappingResource() {
			if (m_MappingResource.Count == 0) {
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		public DT ContextGroupVersion {
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// This setter and its getters use DicomDateTime instead of string, as does the other DT
		/// field. Emptiness and replacement behave exactly as for the string elements.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1 ;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupVersion.Count == 0) {
				return defaultValue ;
			}
			return m_ContextGroupVersion[0] ;
		}
		public DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		public CS ContextGroupExtensionFlag {
			get { return m_ContextGroupExtensionFlag; }
		}
		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1 ;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0) {
				return defaultValue ;
			}
			return m_ContextGroupExtensionFlag[0] ;
		}
		public string GetFirst_ContextGroupExtensionFlag() {
			if (m_ContextGroupExtensionFlag.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		public DT ContextGroupLocalVersion {
			get { return m_ContextGroupLocalVersion; }
		}
		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1 ;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupLocalVersion.Count == 0) {
				return defaultValue ;
			}
			return m_ContextGroupLocalVersion[0] ;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		public UI ContextGroupExtensionCreatorUID {
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1 ;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				return defaultValue ;
			}
			return m_ContextGroupExtensionCreatorUID[0] ;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}


		/// <summary>
		/// Running Create here guarantees that the accessors, Read, DoWrite and Validate always
		/// find an element object in every field.
		/// </summary>
		public Item() {
			Create() ;
		}

		/// <summary>
		/// Builds each element with its own fixed tag value and the Optional setting. Under that
		/// setting, DoWrite includes an element only when its Count is above zero. Any Set_ call
		/// leaves a count of one, so the element it filled is always included.
		/// </summary>
		private void Create() {
			/* SH */
			m_CodeValue = new SH((524544u));
			m_CodeValue.Mandatory = Mandatories.Optional ;
			/* SH */
			m_CodingSchemeDesignator = new SH((524546u));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional ;
			/* SH */
			m_CodingSchemeVersion = new SH((524547u));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional ;
			/* LO */
			m_CodeMeaning = new LO((524548u));
			m_CodeMeaning.Mandatory = Mandatories.Optional ;
			/* CS */
			m_ContextIdentifier = new CS((524559u));
			m_ContextIdentifier.Mandatory = Mandatories.Optional ;
			/* CS */
			m_MappingResource = new CS((524549u));
			m_MappingResource.Mandatory = Mandatories.Optional ;
			/* DT */
			m_ContextGroupVersion = new DT((524550u));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional ;
			/* CS */
			m_ContextGroupExtensionFlag = new CS((524555u));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional ;
			/* DT */
			m_ContextGroupLocalVersion = new DT((524551u));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional ;
			/* UI */
			m_ContextGroupExtensionCreatorUID = new UI((524557u));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional ;
		}
		/// <summary>
		/// Write to output DICOM message.
		/// </summary>
		public void Write(SQ outputSq) {
			// Obtains a new item from outputSq via AddItem and lets DoWrite fill it. The elements
			// are therefore grouped under their own item of the sequence.
			Sequence ds = outputSq.AddItem() ;
			DoWrite(ds);
		}
		/// <summary>
		/// Get dump string
		/// </summary>
		public string Dump(string margin)
		{
			return "Unimplemented" ;
		}		
		
		/// <summary>
		/// Copy this value into an existing Item.
		/// </summary>
		/// <param name="to">The existing Item to copy to.</param>
		/// <returns>A reference to the to item being copied to.</returns>
		public Item CopyTo(Item to) {
			// Overwrites every field of the target with the matching element's Copy, cast to its
			// element type. The target's previous element objects are replaced, so anything still
			// holding them no longer reaches the target's data.
			to.m_CodeValue							= (SH)m_CodeValue.Copy() ;
			to.m_CodingSchemeDesignator				= (SH)m_CodingSchemeDesignator.Copy() ;
			to.m_CodingSchemeVersion				= (SH)m_CodingSchemeVersion.Copy() ;
			to.m_CodeMeaning						= (LO)m_CodeMeaning.Copy() ;
			to.m_ContextIdentifier					= (CS)m_ContextIdentifier.Copy() ;
			to.m_MappingResource					= (CS)m_MappingResource.Copy() ;
			to.m_ContextGroupVersion				= (DT)m_ContextGroupVersion.Copy() ;
			to.m_ContextGroupExtensionFlag			= (CS)m_ContextGroupExtensionFlag.Copy() ;
			to.m_ContextGroupLocalVersion			= (DT)m_ContextGroupLocalVersion.Copy() ;
			to.m_ContextGroupExtensionCreatorUID	= (UI)m_ContextGroupExtensionCreatorUID.Copy() ;
			return to ;
		}
		/// <summary>
		/// Get a copy of this data element
		/// </summary>
		public object Copy() {
			// The result is typed as object. The owning Collection puts it straight into its
			// ArrayList and casts it back to Item in its indexer.
			return CopyTo(new Item());
		}

		
		/// <summary>
		/// Walks the elements in declaration order with the same rule for each. DontSend leaves it
		/// out. ReqEmpty adds it even with no values. Any other setting, Optional included, adds it
		/// only when Count is above zero. For example, after Set_CodeValue and
		/// Set_CodingSchemeDesignator on a new Item, exactly those two elements are added. Each Add
		/// uses Sequence.DupFlag.Replace.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty 
					|| m_CodeValue.Count > 0) {
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty 
					|| m_CodingSchemeDesignator.Count > 0) {
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty 
					|| m_CodingSchemeVersion.Count > 0) {
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty 
					|| m_CodeMeaning.Count > 0) {
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty 
					|| m_ContextIdentifier.Count > 0) {
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend) {
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty 
					|| m_MappingResource.Count > 0) {
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty 
					|| m_ContextGroupVersion.Count > 0) {
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty 
					|| m_ContextGroupExtensionFlag.Count > 0) {
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty 
					|| m_ContextGroupLocalVersion.Count > 0) {
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty 
					|| m_ContextGroupExtensionCreatorUID.Count > 0) {
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Selects a field by the element number inside group 8. That field is passed by reference
		/// to ItemBase's SetDataElement along with the one element class allowed for it, which lets
		/// the call assign a different element object. An element number without a case is skipped.
		/// The cases are matched by value, so their order carries no meaning.
		/// </summary>
		private void ReadGroup0008(Group group) {
			foreach (DataElementBase de in group) {
				switch (de.Tag.Element)
				{
					case 0x0100 : {
						Type[] allowedTypes = {typeof(SH)} ;
						SetDataElement(ref m_CodeValue, de, allowedTypes);
						break;
					}
					case 0x0102 : {
						Type[] allowedTypes = {typeof(SH)} ;
						SetDataElement(ref m_CodingSchemeDesignator, de, allowedTypes);
						break;
					}
					case 0x0103 : {
						Type[] allowedTypes = {typeof(SH)} ;
						SetDataElement(ref m_CodingSchemeVersion, de, allowedTypes);
						break;
					}
					case 0x0104 : {
						Type[] allowedTypes = {typeof(LO)} ;
						SetDataElement(ref m_CodeMeaning, de, allowedTypes);
						break;
					}
					case 0x010F : {
						Type[] allowedTypes = {typeof(CS)} ;
						SetDataElement(ref m_ContextIdentifier, de, allowedTypes);
						break;
					}
					case 0x0105 : {
						Type[] allowedTypes = {typeof(CS)} ;
						SetDataElement(ref m_MappingResource, de, allowedTypes);
						break;
					}
					case 0x0106 : {
						Type[] allowedTypes = {typeof(DT)} ;
						SetDataElement(ref m_ContextGroupVersion, de, allowedTypes);
						break;
					}
					case 0x010B : {
						Type[] allowedTypes = {typeof(CS)} ;
						SetDataElement(ref m_ContextGroupExtensionFlag, de, allowedTypes);
						break;
					}
					case 0x0107 : {
						Type[] allowedTypes = {typeof(DT)} ;
						SetDataElement(ref m_ContextGroupLocalVersion, de, allowedTypes);
						break;
					}
					case 0x010D : {
						Type[] allowedTypes = {typeof(UI)} ;
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, allowedTypes);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Read from input DICOM message.
		/// </summary>
		public void Read(Sequence inputMsg) {
			// Only group 8 reaches ReadGroup0008; every other group is skipped. Existing values
			// are not cleared before reading, so elements absent from inputMsg keep what they
			// held. Reading twice into one Item therefore combines the results.
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber)
				{
					case 8: {
						ReadGroup0008(group);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Validate the value counts in this module.
		/// </summary>
		public void Validate() {
			// Runs ValidateCount on each element in declaration order. No exception is caught
			// here, so a failure on one element skips all the elements after it. The owning
			// Collection's Validate reaches this method once for every item it holds.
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
