/*
 * Holds one item of a coded entry: ten group 0008 data elements, each created in Create with its
 * own tag and marked Optional. Read walks the groups of an input sequence and passes only group
 * 0x0008 to ReadGroup0008, which routes each element into the matching field by its element
 * number. Write asks the output SQ for a new nested item and lets DoWrite add each field that
 * should be sent. Create, ReadGroup0008, DoWrite, CopyTo and Validate each list the same ten
 * fields, so a field added to the class needs an entry in all five.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
namespace LorbeRio.Common.Lib.IOD.Module.PatientStudyModule.AdmittingDiagnosesCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Every field gets an element object in Create. CopyTo on another item, and ReadGroup0008
		/// through its ref argument, can later put a different object in its place.
		/// </summary>
		private SH m_CodeValue;
		private SH m_CodingSchemeDesignator;
		private SH m_CodingSchemeVersion;
		private LO m_CodeMeaning;
		private CS m_ContextIdentifier;
		private CS m_MappingResource;
		/// <summary>
		/// ContextGroupVersion and ContextGroupLocalVersion are the only DT fields, so their
		/// setters and getters work with DicomDateTime instead of string.
		/// </summary>
		private DT m_ContextGroupVersion;
		private CS m_ContextGroupExtensionFlag;
		private DT m_ContextGroupLocalVersion;
		private UI m_ContextGroupExtensionCreatorUID;
		#region Properties
		/// <summary>
		/// Exposes the element itself, including all its values and its Mandatory setting.
		/// GetFirst_CodeValue reads just the first value as a string.
		/// </summary>
		public SH CodeValue
		{
			get { return m_CodeValue;}
		}
		#region Set_CodeValue
		/// <summary>
		/// Resets CodeValue to a single value. If it held "A" and "B", then after
		/// Set_CodeValue("C") the Count is set to 1 and GetFirst_CodeValue() returns "C". Each Set_
		/// method below takes the same three steps.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		#endregion
		#region GetFirst_CodeValue
		/// <summary>
		/// Reads only index 0 and ignores any further values. An empty field returns defaultValue
		/// instead of raising the exception thrown by the overload below.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// Throws ApplicationException naming the field when it holds no values. Callers that can
		/// live without the value should pass a default instead.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
			{
				throw new ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		#endregion
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator;}
		}
		#region Set_CodingSchemeDesignator
		/// <summary>
		/// Same reset as Set_CodeValue: whatever the field held before, one value is left at index
		/// 0.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		#endregion
		#region GetFirst_CodingSchemeDesignator
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		#endregion
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion;}
		}
		#region Set_CodingSchemeVersion
		/// <summary>
		/// Set_CodingSchemeVersion follows the same pattern.
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		#endregion
		#region GetFirst_CodingSchemeVersion
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		#endregion
		/// <summary>
		/// CodeMeaning is an LO element rather than SH, but it is set and read the same way as the
		/// string fields above.
		/// </summary>
		public LO CodeMeaning
		{
			get { return m_CodeMeaning;}
		}
		#region Set_CodeMeaning
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		#endregion
		#region GetFirst_CodeMeaning
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw new ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		#endregion
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier;}
		}
		#region Set_ContextIdentifier
		/// <summary>
		/// The CS fields (ContextIdentifier, MappingResource, ContextGroupExtensionFlag) take and
		/// return plain strings like the SH fields.
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		#endregion
		#region GetFirst_ContextIdentifier
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		#endregion
		public CS MappingResource
		{
			get { return m_MappingResource;}
		}
		#region Set_MappingResource
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		#endregion
		#region GetFirst_MappingResource
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				throw new ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		#endregion
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion;}
		}
		#region Set_ContextGroupVersion
		/// <summary>
		/// The DicomDateTime is stored at index 0 after the reset. Both getters for this field
		/// return the same type, and the default overload hands back the caller's value when the
		/// field is empty.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		#endregion
		#region GetFirst_ContextGroupVersion
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		#endregion
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag;}
		}
		#region Set_ContextGroupExtensionFlag
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		#endregion
		#region GetFirst_ContextGroupExtensionFlag
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		#endregion
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion;}
		}
		#region Set_ContextGroupLocalVersion
		/// <summary>
		/// Same DicomDateTime handling as Set_ContextGroupVersion, applied to the local-version
		/// element.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		#endregion
		#region GetFirst_ContextGroupLocalVersion
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		#endregion
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID;}
		}
		#region Set_ContextGroupExtensionCreatorUID
		/// <summary>
		/// The UI field is set with a string, like the SH and CS fields.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		#endregion
		#region GetFirst_ContextGroupExtensionCreatorUID
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion
		#endregion
		#region Constructor
		public Item ()
			: base()
		{
			Create();
		}
		#endregion
		#region Create
		/// <summary>
		/// Each tag's upper 16 bits are the group Read matches on, and its lower 16 bits the
		/// element ReadGroup0008 switches on. For example, 0x00080104 splits into group 0x0008 and
		/// element 0x0104, which is the CodeMeaning case. If a tag changes here without a matching
		/// case there, that field is never read.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH((DicomTag)0x00080100u);
			// Optional means DoWrite sends the field only when it has at least one value. ReqEmpty
			// would send it even when empty, and DontSend would never send it.
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new LO((DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new CS((DicomTag)0x0008010fu);
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new CS((DicomTag)0x00080105u);
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010bu);
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010du);
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}
		#endregion
		#region Write
		/// <summary>
		/// Each call adds exactly one nested item to outputSq and fills it. Collection.Write(SQ)
		/// calls this once per Item, so the SQ gets one item per Item, in list order.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			Sequence sequence = outputSq.AddItem();
			DoWrite(sequence);
		}
		#endregion
		#region Dump
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		#endregion
		#region CopyTo
		/// <summary>
		/// Only these ten fields are copied. A field left out here would keep whatever element the
		/// target's own Create gave it.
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
		#endregion
		#region Copy
		/// <summary>
		/// Returns object rather than Item. The collection stores it uncast and its indexer casts
		/// it back to Item.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		#endregion
		#region DoWrite
		/// <summary>
		/// Each block applies the same rule: a DontSend element is skipped, a ReqEmpty element is
		/// written even with no values, and any other element is written only when its Count is
		/// above 0. With the Optional setting from Create, a CodeValue holding one value is added,
		/// while a CodingSchemeVersion with Count 0 is left out of outputMsg.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			#region CodeValue
			if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);				}
			}
			#endregion
			#region CodingSchemeDesignator
			if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);				}
			}
			#endregion
			#region CodingSchemeVersion
			if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);				}
			}
			#endregion
			#region CodeMeaning
			if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);				}
			}
			#endregion
			#region ContextIdentifier
			if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);				}
			}
			#endregion
			#region MappingResource
			if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);				}
			}
			#endregion
			#region ContextGroupVersion
			if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);				}
			}
			#endregion
			#region ContextGroupExtensionFlag
			if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);				}
			}
			#endregion
			#region ContextGroupLocalVersion
			if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);				}
			}
			#endregion
			#region ContextGroupExtensionCreatorUID
			if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);				}
			}
			#endregion
		}
		#endregion
		#region Read
		/// <summary>
		/// Switches on the element half of the tag only. The group is already 0x0008, because Read
		/// calls this method for that group alone. Element numbers with no case are passed over.
		/// </summary>
		private void ReadGroup0008(DataElement.Group group)
		{			foreach(DataElement.DataElementBase dataElement in  group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x0100:
					#region CodeValue
						{
							// The field is passed by ref together with the allowed-type list, so
							// SetDataElement can put a different element object in the field. Each
							// case allows one type, the same type Create gives that field.
							Type[] allowableTypes = {typeof(SH)};
							SetDataElement(ref m_CodeValue, dataElement, allowableTypes);
						}
						break;
					#endregion
					case 0x0102:
					#region CodingSchemeDesignator
						{
							Type[] allowableTypes = {typeof(SH)};
							SetDataElement(ref m_CodingSchemeDesignator, dataElement, allowableTypes);
						}
						break;
					#endregion
					case 0x0103:
					#region CodingSchemeVersion
						{
							Type[] allowableTypes = {typeof(SH)};
							SetDataElement(ref m_CodingSchemeVersion, dataElement, allowableTypes);
						}
						break;
					#endregion
					case 0x0104:
					#region CodeMeaning
						{
							Type[] allowableTypes = {typeof(LO)};
							// Unlike the three SH cases above, CodeMeaning allows only LO.
							SetDataElement(ref m_CodeMeaning, dataElement, allowableTypes);
						}
						break;
					#endregion
					// The cases are not in numeric order: 0x010f is matched here and 0x0105 below.
					// Order doesn't matter, since each element number hits at most one case.
					case 0x010f:
					#region ContextIdentifier
						{
							Type[] allowableTypes = {typeof(CS)};
							SetDataElement(ref m_ContextIdentifier, dataElement, allowableTypes);
						}
						break;
					#endregion
					case 0x0105:
					#region MappingResource
						{
							Type[] allowableTypes = {typeof(CS)};
							SetDataElement(ref m_MappingResource, dataElement, allowableTypes);
						}
						break;
					#endregion
					case 0x0106:
					#region ContextGroupVersion
						{
							// Both version fields, 0x0106 here and 0x0107 below, allow only DT.
							Type[] allowableTypes = {typeof(DT)};
							SetDataElement(ref m_ContextGroupVersion, dataElement, allowableTypes);
						}
						break;
					#endregion
					case 0x010b:
					#region ContextGroupExtensionFlag
						{
							Type[] allowableTypes = {typeof(CS)};
							SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, allowableTypes);
						}
						break;
					#endregion
					case 0x0107:
					#region ContextGroupLocalVersion
						{
							Type[] allowableTypes = {typeof(DT)};
							SetDataElement(ref m_ContextGroupLocalVersion, dataElement, allowableTypes);
						}
						break;
					#endregion
					case 0x010d:
					#region ContextGroupExtensionCreatorUID
						{
							Type[] allowableTypes = {typeof(UI)};
							SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, allowableTypes);
						}
						break;
					#endregion
				}
			}
		}
		/// <summary>
		/// Groups other than 0x0008 are ignored. A field whose element is missing from inputMsg
		/// keeps its current value, but Collection.Read passes each nested sequence to a new Item,
		/// so nothing carries over there.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach(DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}
		#endregion
		#region Validate
		/// <summary>
		/// Runs ValidateCount on each of the ten elements in turn. Collection.Validate calls this
		/// once per item, and nothing here compares values across fields.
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
		#endregion
	}
}
