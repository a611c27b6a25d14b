/*
 * Holds one item of a coded-entry sequence as ten typed data elements, each from group 0008. The
 * constructor builds every element with its tag and marks it Optional, so a new item has no values
 * and nothing to send. Read fills the fields from a parsed Sequence by group and element number.
 * Write appends a new item to an SQ and DoWrite fills it with the elements that hold values or are
 * marked ReqEmpty. CopyTo and Copy give per-element copies, and Validate checks each element's
 * value count; the sibling Collection calls Read, Write, Validate and Copy once per item.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence {
	/// <summary>
	/// Measurement units coded sequence.
	/// </summary>
	public class Item : ItemBase {

		/// <summary>
		/// The ten element fields are made non-null by Create in the constructor. The read-only
		/// properties below hand out these same objects, so callers can change values or Mandatory
		/// directly. CopyTo and SetDataElement can swap the objects themselves, which leaves any
		/// reference a caller took earlier pointing at the old element.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;

		public LorbeRio.Common.Lib.DataElement.SH CodeValue => m_CodeValue;
		/// <summary>
		/// Calls Empty, sets Count to exactly 1, then stores value in slot 0. The element therefore
		/// ends with a single value however many it had before, for example three values become
		/// one.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Reads only the first value, even when the element holds more. On an empty element it
		/// returns the caller's fallback: with no CodeValue, GetFirst_CodeValue("X") returns "X".
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if(m_CodeValue.Count == 0) {
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// Use this overload when absence is an error. An empty element throws ApplicationException
		/// with the text "CodeValue is empty" instead of returning a fallback.
		/// </summary>
		public string GetFirst_CodeValue() {
			if(m_CodeValue.Count == 0) {
				throw new ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

		/// <summary>
		/// CodingSchemeDesignator follows the same set and get pattern as CodeValue. The setter
		/// leaves one value, and the getters return slot 0, the fallback, or throw when empty.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator => m_CodingSchemeDesignator;
		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if(m_CodingSchemeDesignator.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator() {
			if(m_CodingSchemeDesignator.Count == 0) {
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion => m_CodingSchemeVersion;
		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if(m_CodingSchemeVersion.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion() {
			if(m_CodingSchemeVersion.Count == 0) {
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// CodeMeaning is the only LO element here; its accessors follow the same single-value
		/// pattern.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning => m_CodeMeaning;
		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue) {
			if(m_CodeMeaning.Count == 0) {
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning() {
			if(m_CodeMeaning.Count == 0) {
				throw new ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier => m_ContextIdentifier;
		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue) {
			if(m_ContextIdentifier.Count == 0) {
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier() {
			if(m_ContextIdentifier.Count == 0) {
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

		public LorbeRio.Common.Lib.DataElement.CS MappingResource => m_MappingResource;
		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue) {
			if(m_MappingResource.Count == 0) {
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource() {
			if(m_MappingResource.Count == 0) {
				throw new ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

		/// <summary>
		/// The two DT elements take and return DicomDateTime instead of string. Their empty-element
		/// rules match the string accessors: the fallback overload returns the default, the other
		/// throws.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion => m_ContextGroupVersion;
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if(m_ContextGroupVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion() {
			if(m_ContextGroupVersion.Count == 0) {
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag => m_ContextGroupExtensionFlag;
		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if(m_ContextGroupExtensionFlag.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag() {
			if(m_ContextGroupExtensionFlag.Count == 0) {
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// ContextGroupLocalVersion is the second DT element and uses the same DicomDateTime
		/// accessors as ContextGroupVersion.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion => m_ContextGroupLocalVersion;
		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
			if(m_ContextGroupLocalVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if(m_ContextGroupLocalVersion.Count == 0) {
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// ContextGroupExtensionCreatorUID is a UI element but is still set and read as a plain
		/// string.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID => m_ContextGroupExtensionCreatorUID;
		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if(m_ContextGroupExtensionCreatorUID.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if(m_ContextGroupExtensionCreatorUID.Count == 0) {
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Create must run before any accessor, since every accessor dereferences the element
		/// fields without a null check.
		/// </summary>
		public Item() {
			Create();
		}

		/// <summary>
		/// Every element starts as Optional. Given DoWrite's rules, an element left this way is
		/// written only once it has at least one value. Change Mandatory to ReqEmpty to force an
		/// empty element out, or to DontSend to suppress it.
		/// </summary>
		private void Create() {
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(DicomTag.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Each call adds a new item to outputSq through AddItem and fills only that item.
		/// Collection.Write therefore produces one SQ item per Item, in list order.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
			LorbeRio.Common.Lib.DataElement.Sequence seq;
			seq = outputSq.AddItem();
			DoWrite(seq);
		}

		/// <summary>
		/// Generates a dump text of all the data in this class and it's children and grandchildren.
		/// </summary>
		/// <param name="margin">Output string should begin with the margin string.</param>
		/// <returns>The margin should be inserted after each line ending.</returns>
		public string Dump(string margin) {
			return "Unimplemented";
		}

		/// <summary>
		/// Copies all the data in this class to the destination.
		/// </summary>
		/// <param name="to">The destination to which to copy.</param>
		/// <returns>The destination with all the copied data.</returns>
		public Item CopyTo(Item to) {
			// Replaces each destination element with a copy of this item's element rather than
			// merging values. Whatever the destination held before is dropped, and the result
			// shares no element objects with this item.
			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		/// <summary>
		/// Makes a new copy of all the data.
		/// </summary>
		/// <returns>A new instance will all the same data in it.</returns>
		public object Copy() {
			// Returns object, so callers that need an Item must cast the result. Collection.CopyTo
			// stores it untyped in its ArrayList.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Applies the same two checks to every element. DontSend always skips it. Otherwise the
		/// element is added when it is ReqEmpty or has at least one value. Examples: Optional with
		/// Count 0 is skipped, ReqEmpty with Count 0 is written empty, and DontSend with Count 2 is
		/// skipped.
		/// </summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
			if(m_CodeValue.Mandatory != Mandatories.DontSend) {
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
					// DupFlag.Replace is passed for each element, so an element with the same tag
					// already in outputMsg is handled by the Replace rule instead of being added a
					// second time.
					outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) {
					outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) {
					outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) {
					outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) {
					outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory != Mandatories.DontSend) {
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) {
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) {
					outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) {
					outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) {
					outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Dispatches on the element number within group 0008. Numbers that match no case are
		/// ignored. The cases are not in numeric order, for example 0x010f comes before 0x0105,
		/// which is harmless in a switch.
		/// </summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group @group) {
			foreach(LorbeRio.Common.Lib.DataElement.DataElementBase ele in group) {
				switch(ele.Tag.Element) {
					case 0x0100: // (0008,0100) VR=SH, VM=1, CodeValue
					// SetDataElement receives the field by ref along with the expected element
					// types. The field may therefore be replaced by the incoming element, which is
					// why the field references cannot be treated as fixed.
					SetDataElement(ref this.m_CodeValue, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.SH)});
					break;
					case 0x0102: // (0008,0102) VR=SH, VM=1, CodingSchemeDesignator
					SetDataElement(ref this.m_CodingSchemeDesignator, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.SH)});
					break;
					case 0x0103: // (0008,0103) VR=SH, VM=1, CodingSchemeVersion
					SetDataElement(ref this.m_CodingSchemeVersion, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.SH)});
					break;
					case 0x0104: // (0008,0104) VR=LO, VM=1, CodeMeaning
					SetDataElement(ref this.m_CodeMeaning, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO)});
					break;
					case 0x010f: // (0008,010F) VR=CS, VM=1, ContextIdentifier
					SetDataElement(ref this.m_ContextIdentifier, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS)});
					break;
					case 0x0105: // (0008,0105) VR=CS, VM=1, MappingResource
					SetDataElement(ref this.m_MappingResource, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS)});
					break;
					case 0x0106: // (0008,0106) VR=DT, VM=1, ContextGroupVersion
					SetDataElement(ref this.m_ContextGroupVersion, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.DT)});
					break;
					case 0x010b: // (0008,010B) VR=CS, VM=1, ContextGroupExtensionFlag
					SetDataElement(ref this.m_ContextGroupExtensionFlag, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS)});
					break;
					case 0x0107: // (0008,0107) VR=DT, VM=1, ContextGroupLocalVersion
					SetDataElement(ref this.m_ContextGroupLocalVersion, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.DT)});
					break;
					case 0x010d: // (0008,010D) VR=UI, VM=1, ContextGroupExtensionCreatorUID
					SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, ele, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.UI)});
					break;
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is read; every other group in the item is skipped. Fields whose tags
		/// are absent from inputMsg are not touched. Reading into an item that already has values
		/// therefore keeps those values for any tag the input lacks.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg) {
			foreach(LorbeRio.Common.Lib.DataElement.Group group in inputMsg) {
				switch(group.GroupNumber) {
					case 0x0008: // (0008,xxxx)
					ReadGroup0008(group);
					break;
				}
			}
		}

		/// <summary>
		/// Checks the ten elements in declaration order. If ValidateCount throws for one element,
		/// the elements after it are not checked.
		/// </summary>
		public void Validate() {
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
