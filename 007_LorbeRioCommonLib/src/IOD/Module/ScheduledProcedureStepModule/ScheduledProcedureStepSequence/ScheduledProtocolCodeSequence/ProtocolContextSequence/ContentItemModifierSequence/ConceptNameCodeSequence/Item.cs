/*
 * Holds the ten group 0008 code elements of one sequence item, each created in the constructor
 * with a fixed tag and marked Optional. Read sends only group 8 of an input Sequence to
 * ReadGroup0008, which matches element numbers to fields and stores them through SetDataElement.
 * Write first appends a new item to an SQ and then calls DoWrite, which uses each element's
 * Mandatory setting and value count to decide whether to emit it. Every element has the same
 * accessors: a setter that leaves exactly one value and two GetFirst forms that handle an empty
 * element in different ways.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// The same accessor pattern repeats for all ten elements: a read-only property that
		/// exposes the element object, a Set_ method and two GetFirst methods.
		/// </summary>
		private SH m_CodeValue;
		public SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}
		/// <summary>
		/// Empty, then Count = 1, then the assignment: whatever values the element held before, it
		/// ends up holding only this one, so an element that held two values holds one after the
		/// call.
		/// </summary>
		public void Set_CodeValue(String value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns defaultValue only when the element has no values; otherwise it returns value 0
		/// and ignores any further values.
		/// </summary>
		public String GetFirst_CodeValue(String defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// For callers that need a value: an empty element throws ApplicationException instead of
		/// returning a default.
		/// </summary>
		public String GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}
		public void Set_CodingSchemeDesignator(String value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public String GetFirst_CodingSchemeDesignator(String defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public String GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}
		public void Set_CodingSchemeVersion(String value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public String GetFirst_CodingSchemeVersion(String defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public String GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		private LO m_CodeMeaning;
		public LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}
		public void Set_CodeMeaning(String value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public String GetFirst_CodeMeaning(String defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}
		public String GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		private CS m_ContextIdentifier;
		public CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}
		public void Set_ContextIdentifier(String value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public String GetFirst_ContextIdentifier(String defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}
		public String GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		private CS m_MappingResource;
		public CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}
		public void Set_MappingResource(String value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public String GetFirst_MappingResource(String defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}
		public String GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// The date-time elements follow the same pattern but take and return DicomDateTime instead
		/// of String.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}
		public void Set_ContextGroupExtensionFlag(String value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public String GetFirst_ContextGroupExtensionFlag(String defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public String GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion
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
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		public void Set_ContextGroupExtensionCreatorUID(String value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public String GetFirst_ContextGroupExtensionCreatorUID(String defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public String GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Every element field is assigned before the constructor returns, so the accessors,
		/// DoWrite and Validate can use the fields without null checks.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Each element gets its tag here, and that tag is the one written out. Marking all of them
		/// Optional means DoWrite emits an element only when it holds at least one value.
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
		/// The item is added to the SQ before its elements are written, so the elements go into
		/// that item's new Sequence and not into the SQ itself.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputMsg;
			outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		public String Dump(String margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Replaces every element field on the target with a Copy of this item's element, cast back
		/// to its own type, so the two items do not share element objects afterwards.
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
		/// Returns object; Collection.CopyTo adds the result straight into its untyped list.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// For each element: DontSend is never written; ReqEmpty is always written, even with no
		/// values; any other setting is written only when Count &gt; 0. For example, an Optional
		/// element with no values is skipped, and the same element after one Set_ call is added.
		/// Elements are added in field order, so Context Identifier (010F) comes before Mapping
		/// Resource (0105); each Add uses the Replace duplicate flag.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Only the element number of the tag is matched, because the caller passes only group 8;
		/// element numbers with no case are skipped. Each case passes SetDataElement the field by
		/// ref together with a single-entry array of the type accepted for that element.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase rElem in group)
			{
				switch (rElem.Tag.Element)
				{
					case (ushort)0x0100:
						// Code Value (0008,0100)
						Type[] type256 = {typeof(SH)};
						SetDataElement(ref m_CodeValue, rElem, type256);
						break;
					case (ushort)0x0102:
						// Coding Scheme Designator (0008,0102)
						Type[] type258 = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, rElem, type258);
						break;
					case (ushort)0x0103:
						// Coding Scheme Version (0008,0103)
						Type[] type259 = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, rElem, type259);
						break;
					case (ushort)0x0104:
						// Code Meaning (0008,0104)
						Type[] type260 = {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, rElem, type260);
						break;
					case (ushort)0x010F:
						// Context Identifier (0008,010F)
						Type[] type271 = {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, rElem, type271);
						break;
					case (ushort)0x0105:
						// Mapping Resource (0008,0105)
						Type[] type261 = {typeof(CS)};
						SetDataElement(ref m_MappingResource, rElem, type261);
						break;
					case (ushort)0x0106:
						// Context Group Version (0008,0106)
						Type[] type262 = {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, rElem, type262);
						break;
					case (ushort)0x010B:
						// Context Group Extension Flag (0008,010B)
						Type[] type267 = {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, rElem, type267);
						break;
					case (ushort)0x0107:
						// Context Group Local Version (0008,0107)
						Type[] type263 = {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, rElem, type263);
						break;
					case (ushort)0x010D:
						// Context Group Extension Creator UID (0008,010D)
						Type[] type269 = {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, rElem, type269);
						break;
				}
			}
		}
		/// <summary>
		/// Groups other than 8 are ignored, so data in any other group is dropped when the item is
		/// read.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			ushort groupNum;
			foreach (Group group in inputMsg)
			{
				groupNum = group.GroupNumber;
				if (groupNum == 8)
					ReadGroup0008(group);
			}
		}
		/// <summary>
		/// Runs ValidateCount on all ten elements in field order.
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
