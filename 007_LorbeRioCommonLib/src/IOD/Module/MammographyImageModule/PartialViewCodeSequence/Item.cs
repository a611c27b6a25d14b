/*
 * Holds one sequence item made of ten code and context-group data elements from group 0x0008. Read
 * walks the groups of an item Sequence and passes group 0x0008 to ReadGroup0008, which matches
 * each element by number to a field. DoWrite puts the fields back into a Sequence, and Write first
 * adds a new item to an SQ and then writes into it. The constructor creates every field and marks
 * it Optional, so DoWrite sends an element only when it holds a value. Each element has a setter
 * that replaces its values and two getters for the first value: one takes a default, the other
 * throws.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.PartialViewCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Create assigns all ten fields, so none is null after construction. CopyTo replaces a
		/// target's fields with copies.
		/// </summary>
		private SH m_CodeValue;
		private SH m_CodingSchemeDesignator;
		private SH m_CodingSchemeVersion;
		private LO m_CodeMeaning;
		private CS m_ContextIdentifier;
		private CS m_MappingResource;
		private DT m_ContextGroupVersion;
		private CS m_ContextGroupExtensionFlag;
		private DT m_ContextGroupLocalVersion;
		private UI m_ContextGroupExtensionCreatorUID;

		// Code Value
		public SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}
		/// <summary>
		/// Empties the element, then sets its count to one and stores the value, so any earlier
		/// values are dropped. For example, ["A","B"] becomes ["X"]. Every setter in this class
		/// follows the same pattern.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;


		}
		/// <summary>
		/// Returns defaultValue when Count is 0; otherwise returns element 0. Any further values
		/// are never returned by this getter.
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
		/// Throws ApplicationException naming the element when it is empty. Callers without a
		/// default should check Count first or use the overload that takes one.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			else
			{
				return m_CodeValue[0];
			}

		}

		// Coding Scheme Designator
		public SH CodingSchemeDesignator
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
			else
			{
				return m_CodingSchemeDesignator[0];
			}

		}

		// Coding Scheme Version
		public SH CodingSchemeVersion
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
			else
			{
				return m_CodingSchemeVersion[0];
			}

		}

		// Code Meaning
		public LO CodeMeaning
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
			else
			{
				return m_CodeMeaning[0];
			}

		}

		// Context Identifier
		public CS ContextIdentifier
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
			else
			{
				return m_ContextIdentifier[0];
			}

		}
		// Mapping Resource
		public CS MappingResource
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
			else
			{
				return m_MappingResource[0];
			}

		}
		// Context Group Version
		public DT ContextGroupVersion 
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// Takes a DicomDateTime instead of a string, matching what the DT element stores at index
		/// 0. Set_ContextGroupLocalVersion does the same.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;

		}
		/// <summary>
		/// For an empty element the caller's default comes back unchanged. For example, default d
		/// with Count 0 returns d, and with Count 1 it returns the stored date-time.
		/// </summary>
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
			else
			{
				return m_ContextGroupVersion[0];
			}

		}
		// Context Group Extension Flag 
		public CS ContextGroupExtensionFlag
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
			else
			{
				return m_ContextGroupExtensionFlag[0];
			}

		}
		// Context Group Local Version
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
			else
			{
				return m_ContextGroupLocalVersion[0];
			}

		}
		// Context Group Extension Creator UID
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		/// <summary>
		/// Takes the UID as a plain string and stores it as the single value.
		/// </summary>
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
			else
			{
				return m_ContextGroupExtensionCreatorUID[0];
			}

		}
		/// <summary>
		/// Create runs in the constructor, so every element exists before any accessor, Read,
		/// DoWrite, CopyTo or Validate uses it.
		/// </summary>
		public Item()
		{
			Create();
		}

		private void Create()
		{
			// Each element is built with its tag and marked Optional. DoWrite therefore adds it
			// only when Count is above zero and never sends it as an empty element.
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
		/// AddItem returns the Sequence of a new item inside the SQ, and DoWrite fills that
		/// Sequence with the elements that pass its checks.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence item = outputSq.AddItem();
			DoWrite(item);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces each of the target's ten fields with the result of that element's Copy, cast
		/// back to the field's type. Returns the target so Copy can return it directly.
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
		/// Builds a new Item, whose constructor creates default elements, and then lets CopyTo
		/// overwrite all ten of them.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Handles the elements in field order. An element set to DontSend is skipped. Otherwise it
		/// is added when it is ReqEmpty or has at least one value. With the Optional setting from
		/// Create, an element with Count 0 is skipped and one with Count 1 is added.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					// The Replace duplicate flag is passed here and for every element below.
					outputMsg.Add((DataElementBase)m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}


		/// <summary>
		/// Elements are matched only by number, so the order of the cases does not matter, for
		/// example 0x010F coming before 0x0105. Numbers not listed are ignored.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElement.DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x0100:
						// Each case passes the field by ref with the single type listed for it.
						// That is SH here and for 0x0102 and 0x0103, LO for 0x0104, CS for 0x010F,
						// 0x0105 and 0x010B, DT for 0x0106 and 0x0107, and UI for 0x010D.
						SetDataElement(ref m_CodeValue, dataElement, new Type[] { typeof(DataElement.SH) });
						break;
					case 0x0102:
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, new Type[] { typeof(DataElement.SH) });
						break;
					case 0x0103:
						SetDataElement(ref m_CodingSchemeVersion, dataElement, new Type[] { typeof(DataElement.SH) });
						break;
					case 0x0104:
						SetDataElement(ref m_CodeMeaning, dataElement, new Type[] { typeof(DataElement.LO) });
						break;
					case 0x010F:
						SetDataElement(ref m_ContextIdentifier, dataElement, new Type[] { typeof(DataElement.CS) });
						break;
					case 0x0105:
						SetDataElement(ref m_MappingResource, dataElement, new Type[] { typeof(DataElement.CS) });
						break;
					case 0x0106:
						SetDataElement(ref m_ContextGroupVersion, dataElement, new Type[] { typeof(DataElement.DT) });
						break;
					case 0x010B:
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new Type[] { typeof(DataElement.CS) });
						break;
					case 0x0107:
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new Type[] { typeof(DataElement.DT) });
						break;
					case 0x010D:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new Type[] { typeof(DataElement.UI) });
						break;

				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is read and other groups are skipped. A field whose element is missing
		/// from the input keeps its current value, so reading into a used Item can mix old and new
		/// values.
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
		/// Checks value counts only, calling ValidateCount on each of the ten elements in field
		/// order.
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
