/*
 * Models one coded entry of the scheduled protocol code sequence as ten typed DICOM elements plus
 * a nested Protocol Context Sequence collection. Create builds each element with its fixed tag and
 * marks it Optional. Read fills the fields from an incoming dataset, working through groups 0x0008
 * and 0x0040. DoWrite sends back only the elements whose Mandatory setting and value count allow
 * it. Every element has the same trio of helpers: Set_ stores exactly one value, and the two
 * GetFirst_ forms read the first value with or without a fallback. CopyTo gives deep copies, so a
 * copy and its source share no element objects.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence {
	public class Item : ItemBase {
		/// <summary>
		/// Created in Create with tag (0008,0100); ReadGroup0008 may swap it for the element read
		/// from input, and CopyTo swaps it for a copy, so callers should not hold the object from
		/// the CodeValue getter across those calls.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
        public LorbeRio.Common.Lib.DataElement.SH CodeValue {
            get {
                return m_CodeValue;
            }
        }
        /// <summary>
        /// Clears any values the element already holds before storing this one, so afterwards the
        /// count is always 1; for example an element holding two values ends up holding just the
        /// new one.
        /// </summary>
        public void Set_CodeValue(string value) {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Falls back only when the element holds no values at all; if it holds several, only index
        /// 0 is returned and the rest are ignored.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue) {
            if (m_CodeValue.Count == 0) {
                return defaultValue;
            }
            return m_CodeValue[0];
        }
        /// <summary>
        /// Strict form for callers that require a value: an empty element raises
        /// ApplicationException naming the element instead of returning a fallback.
        /// </summary>
        public string GetFirst_CodeValue() {
            if (m_CodeValue.Count == 0) {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }
		/// <summary>
		/// Same Set_/GetFirst_ pattern as CodeValue, on an SH element with tag (0008,0102).
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator {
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
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion {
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
		/// <summary>
		/// Same pattern, but typed LO with tag (0008,0104), so it takes the longer string value
		/// representation used for the human-readable meaning.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
        public LorbeRio.Common.Lib.DataElement.LO CodeMeaning {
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
		/// <summary>
		/// CS element with tag (0008,010F); note that DoWrite emits it before Mapping Resource
		/// (0008,0105), following field order rather than tag order.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
        public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier {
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
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
        public LorbeRio.Common.Lib.DataElement.CS MappingResource {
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
		/// <summary>
		/// DT element, so its setter and getters take DicomDateTime values rather than strings, but
		/// the empty-check and single-value rules match the string elements.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion {
            get {
                return m_ContextGroupVersion;
            }
        }
        /// <summary>
        /// Like the string setters, this leaves exactly one DicomDateTime value in the element.
        /// </summary>
        public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
            if (m_ContextGroupVersion.Count == 0) {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion() {
            if (m_ContextGroupVersion.Count == 0) {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }
		/// <summary>
		/// CS element with tag (0008,010B), with the same single-value setter and two getters.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
        public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag {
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
		/// <summary>
		/// Second DT element, tag (0008,0107); it follows the same DicomDateTime rules as
		/// ContextGroupVersion.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion {
            get {
                return m_ContextGroupLocalVersion;
            }
        }
        public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
            if (m_ContextGroupLocalVersion.Count == 0) {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion() {
            if (m_ContextGroupLocalVersion.Count == 0) {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }
		/// <summary>
		/// UI element with tag (0008,010D); the setter stores the string as given.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
        public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID {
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
		/// Nested collection rather than a single element; Read fills it from element (0040,0440),
		/// and CopyTo replaces it with a copy of the source's collection.
		/// </summary>
		private LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Collection m_ProtocolContextSequence;
        public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Collection ProtocolContextSequence {
            get {
                return m_ProtocolContextSequence;
            }
        }
        /// <summary>
        /// Lazily creates the first nested item when none exists and returns item 0; repeated calls
        /// return the same item, so callers can fill it field by field without checking Count
        /// first.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Item GetAppend_ProtocolContextSequence() {
            if (m_ProtocolContextSequence.Count == 0) {
                m_ProtocolContextSequence.Append();
            }
            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// Unlike GetAppend_, this never adds an item; an empty nested collection raises
        /// ApplicationException.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Item GetFirst_ProtocolContextSequence() {
            if (m_ProtocolContextSequence.Count == 0) {
                throw new System.ApplicationException("ProtocolContextSequence is empty");
            }
            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// Returns the caller's fallback unchanged when the nested collection is empty, without
        /// adding it to the collection.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Item defaultValue) {
            if (m_ProtocolContextSequence.Count == 0) {
                return defaultValue;
            }
            return m_ProtocolContextSequence[0];
        }
		/// <summary>
		/// Every field is built here before any other method can run, so Read, DoWrite, Validate
		/// and the getters can rely on non-null elements.
		/// </summary>
		public Item() { 
			Create();
		}
		/// <summary>
		/// Each element is constructed with its fixed DICOM tag, which is what DoWrite later emits
		/// and what Read matches against; all start Optional, so with no values set none of them is
		/// written.
		/// </summary>
		private void Create() {
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080100);// Code Value
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080102);// Coding Scheme Designator
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080103);// Coding Scheme Version
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((DicomTag)0x00080104);// Code Meaning
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x0008010F);// Context Identifier
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x00080105);// Mapping Resource
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x00080106);// Context Group Version
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x0008010B);// Context Group Extension Flag
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x00080107);// Context Group Local Version
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((DicomTag)0x0008010D);// Context Group Extension Creator UID
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

			// The nested collection gets no Mandatory assignment here, so its write behaviour
			// depends on that collection's own default.
			m_ProtocolContextSequence = new LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Collection();// Protocol Context Sequence

		}
		/// <summary>
		/// Appends a new nested dataset to the given SQ and fills it, so each call adds one more
		/// item to that SQ.
		/// </summary>
		public void Write(SQ outputSq) {
			Sequence sequence = outputSq.AddItem();
			DoWrite(sequence);
		}
		public string Dump(string margin) {
			string dump = "Unimplemented";

			return dump;
		}
		/// <summary>
		/// Overwrites every field of the target, discarding the elements its constructor created,
		/// and returns the target so Copy can wrap it.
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
			// Copies the nested collection too, so changes to the copy's protocol contexts do not
			// reach the source.
			to.m_ProtocolContextSequence = m_ProtocolContextSequence.Copy();
			return to;
		}

		/// <summary>
		/// Returns object, so callers must cast the result back to Item.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}
		/// <summary>
		/// Each element follows the same two-step rule: DontSend suppresses it entirely; otherwise
		/// it is written if it is ReqEmpty or holds values. For example, an Optional element with
		/// Count 0 is omitted, while a ReqEmpty element with Count 0 is written with no value.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
					// The Replace flag is passed so that an element with the same tag already in
					// the dataset is not kept alongside this one.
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

			// The nested sequence obeys the same DontSend/ReqEmpty/count rule, reading Mandatory
			// and Count from the collection itself.
			if (m_ProtocolContextSequence.Mandatory != Mandatories.DontSend) {
				if (m_ProtocolContextSequence.Mandatory == Mandatories.ReqEmpty || m_ProtocolContextSequence.Count > 0) {
					// Hands the whole dataset to the collection, which builds its own SQ and adds
					// it.
					m_ProtocolContextSequence.Write(outputMsg);
				}
			}

		}
		/// <summary>
		/// Matches only on the element number, since the caller has already routed group 0x0008
		/// here; elements of that group not listed below are skipped without error.
		/// </summary>
		private void ReadGroup0008(Group group) {
			foreach (DataElementBase elem in group) {
				ushort usElement = elem.Tag.Element;

				switch (usElement) {
					case 0x0100:// Code Value
						// Passes the field by reference together with the single element type
						// accepted for it.
						SetDataElement(ref m_CodeValue, elem, new Type[]{typeof(SH)});
						break;
					case 0x0102:// Coding Scheme Designator
						SetDataElement(ref m_CodingSchemeDesignator, elem, new Type[]{typeof(SH)});
						break;
					case 0x0103:// Coding Scheme Version
						SetDataElement(ref m_CodingSchemeVersion, elem, new Type[]{typeof(SH)});
						break;
					case 0x0104:// Code Meaning
						SetDataElement(ref m_CodeMeaning, elem, new Type[]{typeof(LO)});
						break;
					case 0x010F:// Context Identifier
						SetDataElement(ref m_ContextIdentifier, elem, new Type[]{typeof(CS)});
						break;
					case 0x0105:// Mapping Resource
						SetDataElement(ref m_MappingResource, elem, new Type[]{typeof(CS)});
						break;
					case 0x0106:// Context Group Version
						SetDataElement(ref m_ContextGroupVersion, elem, new Type[]{typeof(DT)});
						break;
					case 0x010B:// Context Group Extension Flag
						SetDataElement(ref m_ContextGroupExtensionFlag, elem, new Type[]{typeof(CS)});
						break;
					case 0x0107:// Context Group Local Version
						SetDataElement(ref m_ContextGroupLocalVersion, elem, new Type[]{typeof(DT)});
						break;
					case 0x010D:// Context Group Extension Creator UID
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, elem, new Type[]{typeof(UI)});
						break;
				}
			}
		}
		/// <summary>
		/// Only element 0x0440 is taken, and only when it actually arrived as an SQ; a non-sequence
		/// element with that number is ignored.
		/// </summary>
		private void ReadGroup0040(Group group) {
			foreach (DataElementBase elem in group) {
				ushort usElement = elem.Tag.Element;

				if (usElement == 0x0440 && elem is SQ) {// Protocol Context Sequence
					m_ProtocolContextSequence.Read((SQ)elem);
				}
			}
		}
		/// <summary>
		/// Sends each group of the incoming dataset to its reader by group number; groups other
		/// than 0x0008 and 0x0040 are skipped.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber) {
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0040:
						ReadGroup0040(group);
						break;
				}

			}

		}
		/// <summary>
		/// Checks each element's value count in field order, then validates every nested protocol
		/// context item.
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
			m_ProtocolContextSequence.Validate();

		}
	}
}
