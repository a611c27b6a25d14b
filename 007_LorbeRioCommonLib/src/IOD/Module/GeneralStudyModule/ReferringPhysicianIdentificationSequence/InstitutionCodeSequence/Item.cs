/*
 * Holds one item of a coded-entry sequence as ten typed data elements (SH, LO, CS, DT, UI) that
 * are built in the constructor and marked Optional. Read walks the groups of an input Sequence
 * and, for group 0x0008 only, routes each element by its element number into the matching field.
 * DoWrite puts each element into an output Sequence when its Mandatory flag and value count allow
 * it, and Write(SQ) first adds a fresh item to the SQ so that each call makes exactly one SQ item.
 * CopyTo, Copy and Validate run over the same ten fields, and each field also has a pair of
 * first-value getters and a single-value setter.
 */
using System;
using System.Collections.Generic;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence
{
	/// <summary>
	/// The collection creates one Item for each Sequence it reads, calls Read on it, and calls
	/// Write(SQ) once for each stored Item when writing.
	/// </summary>
	public class Item : ItemBase
	{
		public SH				CodeValue		{ get { return m_CodeValue; } }
		/// <summary>
		/// Returns the first value when the element holds at least one value. Otherwise it returns
		/// defaultValue unchanged, so an empty element never throws here; for example, an empty
		/// CodeValue with "N/A" passed in yields "N/A".
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0) {
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// This is the strict form of the getter. An empty element throws ApplicationException
		/// rather than returning a fallback, so callers must check CodeValue.Count first or catch
		/// the exception.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// throw an exception if not exists.
			if (m_CodeValue.Count == 0) {
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// Empty, then Count = 1, then assignment: any earlier values are dropped and the element
		/// ends with exactly one value. For example, ["A","B"] followed by Set_CodeValue("C")
		/// leaves ["C"].
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		public SH				CodingSchemeDesignator		{ get { return m_CodingSchemeDesignator; } }
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			// throw an exception if not exists.
			if (m_CodingSchemeDesignator.Count == 0) {
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public SH				CodingSchemeVersion		{ get { return m_CodingSchemeVersion; } }
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			// throw an exception if not exists.
			if (m_CodingSchemeVersion.Count == 0) {
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public LO				CodeMeaning		{ get { return m_CodeMeaning; } }
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0) {
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			// throw an exception if not exists.
			if (m_CodeMeaning.Count == 0) {
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// ContextIdentifier, MappingResource and ContextGroupExtensionFlag are CS elements, but
		/// their getters and setters still work in plain strings.
		/// </summary>
		public CS ContextIdentifier	{ get { return m_ContextIdentifier; } }
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0) {
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			// throw an exception if not exists.
			if (m_ContextIdentifier.Count == 0) {
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public CS			MappingResource		{ get { return m_MappingResource; } }
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0) {
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			// throw an exception if not exists.
			if (m_MappingResource.Count == 0) {
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public DT			ContextGroupVersion		{ get { return m_ContextGroupVersion; } }
		/// <summary>
		/// The DT fields return and accept DicomDateTime instead of string, but they keep the same
		/// rule: the default is returned only when the count is zero.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			// throw an exception if not exists.
			if (m_ContextGroupVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Replaces all existing values with the single DicomDateTime given, in the same way as the
		/// string setters.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public CS			ContextGroupExtensionFlag		{ get { return m_ContextGroupExtensionFlag; } }
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			// throw an exception if not exists.
			if (m_ContextGroupExtensionFlag.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public DT			ContextGroupLocalVersion		{ get { return m_ContextGroupLocalVersion; } }
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			// throw an exception if not exists.
			if (m_ContextGroupLocalVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public UI			ContextGroupExtensionCreatorUID		{ get { return m_ContextGroupExtensionCreatorUID; } }
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			// throw an exception if not exists.
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		// Data Element Data Members
		private SH				m_CodeValue;
		private SH				m_CodingSchemeDesignator;
		private SH				m_CodingSchemeVersion;
		private LO				m_CodeMeaning;
		private CS				m_ContextIdentifier;
		private CS				m_MappingResource;
		private DT				m_ContextGroupVersion;
		private CS				m_ContextGroupExtensionFlag;
		private DT				m_ContextGroupLocalVersion;
		private UI				m_ContextGroupExtensionCreatorUID;
		
		/// <summary>
		/// Construct
		/// </summary>
		public Item()
		{
			// Create runs inside the constructor, so every element field is non-null before any
			// getter, setter or DoWrite runs. None of them check for null.
			Create();
		}

		/// <summary>
		/// Handle construction
		/// </summary>
		private void Create()
		{
			// Each element is bound to its tag and marked Optional. Because Optional is neither
			// DontSend nor ReqEmpty, DoWrite emits these elements only while they hold at least
			// one value; changing an element's Mandatory property after construction changes that
			// rule.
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
		/// <summary>
		/// Copy all data elements to a sequence's item.
		/// </summary>
		/// <param name="outputSq"></param>
		public void Write(SQ outputSq)
		{
			// AddItem gives back the new item Sequence inside outputSq, and DoWrite fills it.
			// Calling Write twice on the same SQ therefore adds two items.
			Sequence itemTo = outputSq.AddItem();
			DoWrite(itemTo);
		}
		/// <summary>
		/// Contents of the IOD into a string.
		/// </summary>
		/// <param name="margin"></param>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Copy this component to another.
		/// </summary>
		/// <param name="to"></param>
		public Item CopyTo(Item to)
		{
			// Each field of the target is reassigned to the object returned by Copy, cast back to
			// its specific class, and the target's old element objects are replaced rather than
			// changed in place. Element references taken earlier from the target's properties are
			// no longer the ones it stores.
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
		/// Copy this component.
		/// </summary>
		public object Copy()
		{
			// Returns object, so callers other than the collection's CopyTo, which hands the
			// result straight to ArrayList.Add, must cast it to Item.
			return this.CopyTo(new Item());
		}
		/// <summary>
		/// Copy all data elements to a sequence.
		/// </summary>
		/// <param name="outputMsg"></param>
		public void DoWrite(Sequence outputMsg)
		{
			// Write rule for every field: DontSend always suppresses the element, ReqEmpty writes
			// it even when it holds no values, and any other flag writes it only when Count > 0.
			// For example, an Optional CodeValue with 0 values is skipped, while a ReqEmpty one
			// with 0 values is added empty.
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
			// The order of output follows the order of the fields, not the element numbers (0x010D
			// comes after 0x0107 here). Add each element in the same place when a field is added.
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Matches each element of group 0x0008 by its element number. Numbers not listed here are
		/// skipped silently. The types array lists which element classes SetDataElement should
		/// accept for that field.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group) {
				switch (dataElement.Tag.Element) {
				case 0x0100:
				{
					Type[] types = {
						typeof(SH),
					};
					// The field is passed by ref, so SetDataElement can put a different element
					// object into it. A reference taken from the CodeValue property before Read
					// may then no longer match what the Item stores.
					SetDataElement(ref m_CodeValue, dataElement, types);
				}
				break;
				case 0x0102:
				{
					Type[] types = {
						typeof(SH),
					};
					SetDataElement(ref m_CodingSchemeDesignator, dataElement, types);
				}
				break;
				case 0x0103:
				{
					Type[] types = {
						typeof(SH),
					};
					SetDataElement(ref m_CodingSchemeVersion, dataElement, types);
				}
				break;
				case 0x0104:
				{
					Type[] types = {
						typeof(LO),
					};
					SetDataElement(ref m_CodeMeaning, dataElement, types);
				}
				break;
				// Case order has no effect in a switch. 0x010F sits here only to follow the order
				// of the fields, and each element number must still appear only once.
				case 0x010F:
				{
					Type[] types = {
						typeof(CS),
					};
					SetDataElement(ref m_ContextIdentifier, dataElement, types);
				}
				break;
				case 0x0105:
				{
					Type[] types = {
						typeof(CS),
					};
					SetDataElement(ref m_MappingResource, dataElement, types);
				}
				break;
				case 0x0106:
				{
					Type[] types = {
						typeof(DT),
					};
					SetDataElement(ref m_ContextGroupVersion, dataElement, types);
				}
				break;
				case 0x010B:
				{
					Type[] types = {
						typeof(CS),
					};
					SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, types);
				}
				break;
				case 0x0107:
				{
					Type[] types = {
						typeof(DT),
					};
					SetDataElement(ref m_ContextGroupLocalVersion, dataElement, types);
				}
				break;
				case 0x010D:
				{
					Type[] types = {
						typeof(UI),
					};
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, types);
				}
				break;
				}
			}
		}
		/// <summary>
		/// Extract all data elements.
		/// </summary>
		/// <param name="inputMsg"></param>
		public void Read(Sequence inputMsg)
		{
			// Only group 0x0008 is read; every other group is ignored. Read does not reset fields
			// first, so fields with no matching element in the input keep their current contents,
			// which for a freshly built Item means empty Optional elements.
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber) {
				case 0x0008:
					ReadGroup0008(group);
					break;
				}
			}
		}
		/// <summary>
		/// Check for missing mandatory elements
		/// </summary>
		public void Validate() 
		{
			// Validate Single VM data elements
			m_CodeValue.ValidateCount();
			// Each element checks only its own value count through ValidateCount. The Item adds no
			// rules across fields, and the collection's Validate calls this method for each item
			// in index order.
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
