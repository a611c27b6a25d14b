/*
 * Holds the ten coded-entry fields of one sequence item, each as a typed data element object, and
 * moves them between that object form and a message Sequence. The constructor creates every
 * element with its tag and marks each one Optional. Read then fills the elements from group 0x0008
 * of an input Sequence. Write adds a new item to an SQ and calls DoWrite, which adds each element
 * that its Mandatory setting and value count allow. Callers change values through the Set_ methods
 * and read them through the GetFirst_ methods. CopyTo and Copy build a separate Item from copies
 * of every element.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Each of the ten fields has the same set of members: a getter for the element object, a
		/// Set_ that stores one value, and two GetFirst_ variants. The element objects are created
		/// in Create and replaced in CopyTo and Read.
		/// </summary>
		private SH m_CodeValue; 

		public SH CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// Empties the element, sets Count to 1, then writes slot 0. Any earlier values are
		/// dropped, so the element holds exactly one value afterwards.
		/// </summary>
		public void Set_CodeValue(string value) { m_CodeValue.Empty(); m_CodeValue.Count = 1; m_CodeValue[0] = value; }
		/// <summary>
		/// Returns the caller's default when the element has no values, for example after
		/// construction before any Set_ or Read. Otherwise it returns only the first value.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) { if (m_CodeValue.Count == 0) { return defaultValue; } else { return m_CodeValue[0]; } }
		/// <summary>
		/// The no-argument form throws ApplicationException on an empty element instead of
		/// returning a default, so callers must be sure the value was set or read.
		/// </summary>
		public string GetFirst_CodeValue() { if (m_CodeValue.Count == 0) { throw new System.ApplicationException("CodeValue is empty"); } else { return m_CodeValue[0];} }
		private SH m_CodingSchemeDesignator; 

		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		public void Set_CodingSchemeDesignator(string value) { m_CodingSchemeDesignator.Empty(); m_CodingSchemeDesignator.Count = 1; m_CodingSchemeDesignator[0] = value; }
		public string GetFirst_CodingSchemeDesignator(string defaultValue) { if (m_CodingSchemeDesignator.Count == 0) { return defaultValue; } else { return m_CodingSchemeDesignator[0]; } }
		public string GetFirst_CodingSchemeDesignator() { if (m_CodingSchemeDesignator.Count == 0) { throw new System.ApplicationException("CodingSchemeDesignator is empty"); } else { return m_CodingSchemeDesignator[0];} }
		private SH m_CodingSchemeVersion; 

		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
		public void Set_CodingSchemeVersion(string value) { m_CodingSchemeVersion.Empty(); m_CodingSchemeVersion.Count = 1; m_CodingSchemeVersion[0] = value; }
		public string GetFirst_CodingSchemeVersion(string defaultValue) { if (m_CodingSchemeVersion.Count == 0) { return defaultValue; } else { return m_CodingSchemeVersion[0]; } }
		public string GetFirst_CodingSchemeVersion() { if (m_CodingSchemeVersion.Count == 0) { throw new System.ApplicationException("CodingSchemeVersion is empty"); } else { return m_CodingSchemeVersion[0];} }
		private LO m_CodeMeaning; 

		public LO CodeMeaning { get { return m_CodeMeaning; } }
		public void Set_CodeMeaning(string value) { m_CodeMeaning.Empty(); m_CodeMeaning.Count = 1; m_CodeMeaning[0] = value; }
		public string GetFirst_CodeMeaning(string defaultValue) { if (m_CodeMeaning.Count == 0) { return defaultValue; } else { return m_CodeMeaning[0]; } }
		public string GetFirst_CodeMeaning() { if (m_CodeMeaning.Count == 0) { throw new System.ApplicationException("CodeMeaning is empty"); } else { return m_CodeMeaning[0];} }
		private CS m_ContextIdentifier; 

		public CS ContextIdentifier { get { return m_ContextIdentifier; } }
		public void Set_ContextIdentifier(string value) { m_ContextIdentifier.Empty(); m_ContextIdentifier.Count = 1; m_ContextIdentifier[0] = value; }
		public string GetFirst_ContextIdentifier(string defaultValue) { if (m_ContextIdentifier.Count == 0) { return defaultValue; } else { return m_ContextIdentifier[0]; } }
		public string GetFirst_ContextIdentifier() { if (m_ContextIdentifier.Count == 0) { throw new System.ApplicationException("ContextIdentifier is empty"); } else { return m_ContextIdentifier[0];} }
		private CS m_MappingResource; 

		public CS MappingResource { get { return m_MappingResource; } }
		public void Set_MappingResource(string value) { m_MappingResource.Empty(); m_MappingResource.Count = 1; m_MappingResource[0] = value; }
		public string GetFirst_MappingResource(string defaultValue) { if (m_MappingResource.Count == 0) { return defaultValue; } else { return m_MappingResource[0]; } }
		public string GetFirst_MappingResource() { if (m_MappingResource.Count == 0) { throw new System.ApplicationException("MappingResource is empty"); } else { return m_MappingResource[0];} }
		private DT m_ContextGroupVersion; 

		public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		/// <summary>
		/// The two DT fields follow the same pattern as the string fields but store and return
		/// DicomDateTime values.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) { m_ContextGroupVersion.Empty(); m_ContextGroupVersion.Count = 1; m_ContextGroupVersion[0] = value; }
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) { if (m_ContextGroupVersion.Count == 0) { return defaultValue; } else { return m_ContextGroupVersion[0]; } }
		public DicomDateTime GetFirst_ContextGroupVersion() { if (m_ContextGroupVersion.Count == 0) { throw new System.ApplicationException("ContextGroupVersion is empty"); } else { return m_ContextGroupVersion[0];} }
		private CS m_ContextGroupExtensionFlag; 

		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		public void Set_ContextGroupExtensionFlag(string value) { m_ContextGroupExtensionFlag.Empty(); m_ContextGroupExtensionFlag.Count = 1; m_ContextGroupExtensionFlag[0] = value; }
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) { if (m_ContextGroupExtensionFlag.Count == 0) { return defaultValue; } else { return m_ContextGroupExtensionFlag[0]; } }
		public string GetFirst_ContextGroupExtensionFlag() { if (m_ContextGroupExtensionFlag.Count == 0) { throw new System.ApplicationException("ContextGroupExtensionFlag is empty"); } else { return m_ContextGroupExtensionFlag[0];} }
		private DT m_ContextGroupLocalVersion; 

		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion(DicomDateTime value) { m_ContextGroupLocalVersion.Empty(); m_ContextGroupLocalVersion.Count = 1; m_ContextGroupLocalVersion[0] = value; }
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) { if (m_ContextGroupLocalVersion.Count == 0) { return defaultValue; } else { return m_ContextGroupLocalVersion[0]; } }
		public DicomDateTime GetFirst_ContextGroupLocalVersion() { if (m_ContextGroupLocalVersion.Count == 0) { throw new System.ApplicationException("ContextGroupLocalVersion is empty"); } else { return m_ContextGroupLocalVersion[0];} }
		private UI m_ContextGroupExtensionCreatorUID; 

		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
		public void Set_ContextGroupExtensionCreatorUID(string value) { m_ContextGroupExtensionCreatorUID.Empty(); m_ContextGroupExtensionCreatorUID.Count = 1; m_ContextGroupExtensionCreatorUID[0] = value; }
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) { if (m_ContextGroupExtensionCreatorUID.Count == 0) { return defaultValue; } else { return m_ContextGroupExtensionCreatorUID[0]; } }
		public string GetFirst_ContextGroupExtensionCreatorUID() { if (m_ContextGroupExtensionCreatorUID.Count == 0) { throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"); } else { return m_ContextGroupExtensionCreatorUID[0];} }
	
		/// <summary>
		/// Create has to run here, because every member dereferences the element fields and would
		/// fail on nulls.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// The tag passed to each constructor is the one that DoWrite sends and that ReadGroup0008
		/// matches by its element part. Every element starts as Optional, so an empty element is
		/// left out on write until a caller sets its Mandatory to ReqEmpty.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH(0x00080100); 
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(0x00080102); 
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(0x00080103); 
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(0x00080104); 
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(0x0008010F); 
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(0x00080105); 
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(0x00080106); 
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(0x0008010B); 
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(0x00080107); 
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(0x0008010D); 
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// AddItem gives a new item inside the SQ, and DoWrite fills it. Each call therefore adds
		/// one more item to outputSq.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence itemSequence = outputSq.AddItem();
			DoWrite(itemSequence);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}
	
		/// <summary>
		/// Replaces each field of the target with a copy of this item's element, so changes made to
		/// the copy do not reach this item. The casts rely on each element's Copy returning its own
		/// type.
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
		/// Returns object, so callers such as Collection.CopyTo receive an Item that needs a cast
		/// to use as one.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Adds elements to outputMsg in a fixed field order, each through DupFlag.Replace. The
		/// same two checks are applied to every field.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// DontSend stops the element from being written at all, even when it has values.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// An element is written when it is ReqEmpty, even with no values, or when it holds
				// at least one value. Example: CodeValue left Optional with Count 0 is skipped,
				// set to ReqEmpty with Count 0 it is written empty, and Optional with Count 1 is
				// written with its value.
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Each allowed-types array holds the single element class that field is declared with.
		/// SetDataElement from ItemBase receives the field by ref, so it can replace the element
		/// object.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			System.Type[] allowedCs;
			System.Type[] allowedSh;
			System.Type[] allowedLo;
			System.Type[] allowedDt;
			System.Type[] allowedUi;
			foreach (DataElementBase dataElement in group)
			{
				// Matches only the element part of the tag, which is why the caller routes only
				// group 0x0008 here. Elements in this group that are not listed fall through and
				// are ignored.
				switch (dataElement.Tag.Element)
				{
					case 0x00000100:
						allowedSh = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodeValue, dataElement, allowedSh);
						break;
					case 0x00000102:
						allowedSh = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, allowedSh);
						break;
					case 0x00000103:
						allowedSh = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodingSchemeVersion, dataElement, allowedSh);
						break;
					case 0x00000104:
						allowedLo = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.LO)};
						SetDataElement(ref m_CodeMeaning, dataElement, allowedLo);
						break;
					case 0x0000010F:
						allowedCs = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_ContextIdentifier, dataElement, allowedCs);
						break;
					case 0x00000105:
						allowedCs = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_MappingResource, dataElement, allowedCs);
						break;
					case 0x00000106:
						allowedDt = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement(ref m_ContextGroupVersion, dataElement, allowedDt);
						break;
					case 0x0000010B:
						allowedCs = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, allowedCs);
						break;
					case 0x00000107:
						allowedDt = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, allowedDt);
						break;
					case 0x0000010D:
						allowedUi = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, allowedUi);
						break;
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is read, and every other group in inputMsg is skipped. Fields whose
		/// elements are absent keep their current content and are not cleared first.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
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

		/// <summary>
		/// Calls ValidateCount on each of the ten elements in turn. Collection.Validate runs this
		/// once for every item it holds.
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
