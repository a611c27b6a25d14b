using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence
{
	/// <summary>
	/// Participant Sequence item
	/// </summary>
	public class Item : ItemBase
	{
		#region Private members
		private CS m_ParticipationType;
		private DT m_ParticipationDatetime;
		private CS m_ObserverType;
		private PN m_PersonName;
		private LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
		private SH m_StationName;
		private UI m_DeviceUID;
		private LO m_Manufacturer;
		private LO m_ManufacturersModelName;
		private LO m_InstitutionName;
		private LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
		#endregion

		#region Publicly exposed data members

		/// <summary>
		/// CS attribute stores Participation Type
		/// </summary>
		public CS ParticipationType { 
			get { return m_ParticipationType; }
		} 

		/// <summary>
		/// Set value for CS attribute stores Participation Type
		/// </summary>
		/// <param name="value">Value to set</param>
		public void Set_ParticipationType(string value) {
			// Setting a value discards every existing value, so the attribute always ends up with
			// exactly one value.
			m_ParticipationType.Empty();
			m_ParticipationType.Count = 1;
			m_ParticipationType[0] = value;
		}

		/// <summary>
		/// Get first value for CS attribute stores Participation Type
		/// </summary>
		/// <param name="defaultValue">Value to return if attribute is empty</param>
		/// <returns>First value of the attribute if one exists, otherwise return the supplied default value</returns>
		public string GetFirst_ParticipationType(string defaultValue) {
			// An empty attribute returns the caller's default rather than throwing. Use the
			// overload without a parameter when emptiness should be an error.
			if (m_ParticipationType.Count == 0) return defaultValue;
			return m_ParticipationType[0];
		}

		/// <summary>
		/// Get first value for CS attribute stores Participation Type
		/// </summary>
		/// <returns>First value of the attribute</returns>
		/// <exception cref="System.ApplicationException">Thrown if the attribute is empty</exception>
		public string GetFirst_ParticipationType() {
			// Zero values raises ApplicationException, so callers must check Count or use the
			// defaulting overload.
			if (m_ParticipationType.Count == 0) {
				throw new System.ApplicationException("ParticipationType is empty");
			}
			return m_ParticipationType[0];
		}

		/// <summary>
		/// DT attribute stores Participation Datetime
		/// </summary>
		public DT ParticipationDatetime { 
			get { return m_ParticipationDatetime; }
		} 

		/// <summary>
		/// Set value for DT attribute stores Participation Datetime
		/// </summary>
		/// <param name="value">Value to set</param>
		public void Set_ParticipationDatetime(DicomDateTime value) {
			m_ParticipationDatetime.Empty();
			m_ParticipationDatetime.Count = 1;
			m_ParticipationDatetime[0] = value;
		}

		/// <summary>
		/// Get first value for DT attribute stores Participation Datetime
		/// </summary>
		/// <param name="defaultValue">Value to return if attribute is empty</param>
		/// <returns>First value of the attribute if one exists, otherwise return the supplied default value</returns>
		public DicomDateTime GetFirst_ParticipationDatetime(DicomDateTime defaultValue) {
			if (m_ParticipationDatetime.Count == 0) return defaultValue;
			return m_ParticipationDatetime[0];
		}

		/// <summary>
		/// Get first value for DT attribute stores Participation Datetime
		/// </summary>
		/// <returns>First value of the attribute</returns>
		/// <exception cref="System.ApplicationException">Thrown if the attribute is empty</exception>
		public DicomDateTime GetFirst_ParticipationDatetime() {
			if (m_ParticipationDatetime.Count == 0) {
				throw new System.ApplicationException("ParticipationDatetime is empty");
			}
			return m_ParticipationDatetime[0];
		}

		/// <summary>
		/// CS attribute stores Observer Type
		/// </summary>
		public CS ObserverType { 
			get { return m_ObserverType; }
		} 

		/// <summary>
		/// Set value for CS attribute stores Observer Type
		/// </summary>
		/// <param name="value">Value to set</param>
		public void Set_ObserverType(string value) {
			m_ObserverType.Empty();
			m_ObserverType.Count = 1;
			m_ObserverType[0] = value;
		}

		/// <summary>
		/// Get first value for CS attribute stores Observer Type
		/// </summary>
		/// <param name="defaultValue">Value to return if attribute is empty</param>
		/// <returns>First value of the attribute if one exists, otherwise return the supplied default value</returns>
		public string GetFirst_ObserverType(string defaultValue) {
			if (m_ObserverType.Count == 0) return defaultValue;
			return m_ObserverType[0];
		}

		/// <summary>
		/// Get first value for CS attribute stores Observer Type
		/// </summary>
		/// <returns>First value of the attribute</returns>
		/// <exception cref="System.ApplicationException">Thrown if the attribute is empty</exception>
		public string GetFirst_ObserverType() {
			if (m_ObserverType.Count == 0) {
				throw new System.ApplicationException("ObserverType is empty");
			}
			return m_ObserverType[0];
		}

		/// <summary>
		/// PN attribute stores Person Name
		/// </summary>
		public PN PersonName { 
			get { return m_PersonName; }
		} 

		/// <summary>
		/// Set value for PN attribute stores Person Name
		/// </summary>
		/// <param name="value">Value to set</param>
		public void Set_PersonName(PersonName value) {
			m_PersonName.Empty();
			m_PersonName.Count = 1;
			m_PersonName[0] = value;
		}

		/// <summary>
		/// Get first value for PN attribute stores Person Name
		/// </summary>
		/// <param name="defaultValue">Value to return if attribute is empty</param>
		/// <returns>First value of the attribute if one exists, otherwise return the supplied default value</returns>
		public PersonName GetFirst_PersonName(PersonName defaultValue) {
			if (m_PersonName.Count == 0) return defaultValue;
			return m_PersonName[0];
		}

		/// <summary>
		/// Get first value for PN attribute stores Person Name
		/// </summary>
		/// <returns>First value of the attribute</returns>
		/// <exception cref="System.ApplicationException">Thrown if the attribute is empty</exception>
		public PersonName GetFirst_PersonName() {
			if (m_PersonName.Count == 0) {
				throw new System.ApplicationException("PersonName is empty");
			}
			return m_PersonName[0];
		}

		/// <summary>
		/// Type 3 (optional) collection of person identification code items
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence { 
			get { return m_PersonIdentificationCodeSequence; }
		} 

		/// <summary>
		/// Gets first (or only) Person Identification Code Sequence item and create the collection and/or item if required
		/// </summary>
		/// <returns>The first item if one already exists, otherwise returns a newly created item</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence() {
			// This only appends when the collection is empty. With one or more items already
			// present, it always returns item 0 and never adds another.
			if (m_PersonIdentificationCodeSequence.Count == 0) {
				m_PersonIdentificationCodeSequence.Append();
			}
			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Gets first (or only) Person Identification Code Sequence item
		/// </summary>
		/// <returns>First item</returns>
		/// <exception cref="System.ApplicationException">Thrown if the collection is empty</exception>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence() {
			// This throws on an empty collection instead of creating an item, unlike GetAppend.
			if (m_PersonIdentificationCodeSequence.Count == 0) {
				throw new System.ApplicationException("PersonIdentificationCodeSequence is empty");
			}
			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Gets first (or only) Person Identification Code Sequence item
		/// </summary>
		/// <param name="defaultValue">Item to return if collection is empty</param>
		/// <returns>First item if one exists, otherwise the supplied default value</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence.Item defaultValue) {
			// The default is returned as-is and is not added to the collection.
			if (m_PersonIdentificationCodeSequence.Count == 0) return defaultValue;
			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// SH attribute stores Station Name
		/// </summary>
		public SH StationName { 
			get { return m_StationName; }
		} 

		/// <summary>
		/// Set value for SH attribute stores Station Name
		/// </summary>
		/// <param name="value">Value to set</param>
		public void Set_StationName(string value) {
			m_StationName.Empty();
			m_StationName.Count = 1;
			m_StationName[0] = value;
		}

		/// <summary>
		/// Get first value for SH attribute stores Station Name
		/// </summary>
		/// <param name="defaultValue">Value to return if attribute is empty</param>
		/// <returns>First value of the attribute if one exists, otherwise return the supplied default value</returns>
		public string GetFirst_StationName(string defaultValue) {
			if (m_StationName.Count == 0) return defaultValue;
			return m_StationName[0];
		}

		/// <summary>
		/// Get first value for SH attribute stores Station Name
		/// </summary>
		/// <returns>First value of the attribute</returns>
		/// <exception cref="System.ApplicationException">Thrown if the attribute is empty</exception>
		public string GetFirst_StationName() {
			if (m_StationName.Count == 0) {
				throw new System.ApplicationException("StationName is empty");
			}
			return m_StationName[0];
		}

		/// <summary>
		/// UI attribute stores Device UID
		/// </summary>
		public UI DeviceUID { 
			get { return m_DeviceUID; }
		} 

		/// <summary>
		/// Set value for UI attribute stores Device UID
		/// </summary>
		/// <param name="value">Value to set</param>
		public void Set_DeviceUID(string value) {
			m_DeviceUID.Empty();
			m_DeviceUID.Count = 1;
			m_DeviceUID[0] = value;
		}

		/// <summary>
		/// Get first value for UI attribute stores Device UID
		/// </summary>
		/// <param name="defaultValue">Value to return if attribute is empty</param>
		/// <returns>First value of the attribute if one exists, otherwise return the supplied default value</returns>
		public string GetFirst_DeviceUID(string defaultValue) {
			if (m_DeviceUID.Count == 0) return defaultValue;
			return m_DeviceUID[0];
		}

		/// <summary>
		/// Get first value for UI attribute stores Device UID
		/// </summary>
		/// <returns>First value of the attribute</returns>
		/// <exception cref="System.ApplicationException">Thrown if the attribute is empty</exception>
		public string GetFirst_DeviceUID() {
			if (m_DeviceUID.Count == 0) {
				throw new System.ApplicationException("DeviceUID is empty");
			}
			return m_DeviceUID[0];
		}

		/// <summary>
		/// LO attribute stores Manufacturer
		/// </summary>
		public LO Manufacturer { 
			get { return m_Manufacturer; }
		} 

		/// <summary>
		/// Set value for LO attribute stores Manufacturer
		/// </summary>
		/// <param name="value">Value to set</param>
		public void Set_Manufacturer(string value) {
			m_Manufacturer.Empty();
			m_Manufacturer.Count = 1;
			m_Manufacturer[0] = value;
		}

		/// <summary>
		/// Get first value for LO attribute stores Manufacturer
		/// </summary>
		/// <param name="defaultValue">Value to return if attribute is empty</param>
		/// <returns>First value of the attribute if one exists, otherwise return the supplied default value</returns>
		public string GetFirst_Manufacturer(string defaultValue) {
			if (m_Manufacturer.Count == 0) return defaultValue;
			return m_Manufacturer[0];
		}

		/// <summary>
		/// Get first value for LO attribute stores Manufacturer
		/// </summary>
		/// <returns>First value of the attribute</returns>
		/// <exception cref="System.ApplicationException">Thrown if the attribute is empty</exception>
		public string GetFirst_Manufacturer() {
			if (m_Manufacturer.Count == 0) {
				throw new System.ApplicationException("Manufacturer is empty");
			}
			return m_Manufacturer[0];
		}

		/// <summary>
		/// LO attribute stores Manufacturers Model Name
		/// </summary>
		public LO ManufacturersModelName { 
			get { return m_ManufacturersModelName; }
		} 

		/// <summary>
		/// Set value for LO attribute stores Manufacturers Model Name
		/// </summary>
		/// <param name="value">Value to set</param>
		public void Set_ManufacturersModelName(string value) {
			m_ManufacturersModelName.Empty();
			m_ManufacturersModelName.Count = 1;
			m_ManufacturersModelName[0] = value;
		}

		/// <summary>
		/// Get first value for LO attribute stores Manufacturers Model Name
		/// </summary>
		/// <param name="defaultValue">Value to return if attribute is empty</param>
		/// <returns>First value of the attribute if one exists, otherwise return the supplied default value</returns>
		public string GetFirst_ManufacturersModelName(string defaultValue) {
			if (m_ManufacturersModelName.Count == 0) return defaultValue;
			return m_ManufacturersModelName[0];
		}

		/// <summary>
		/// Get first value for LO attribute stores Manufacturers Model Name
		/// </summary>
		/// <returns>First value of the attribute</returns>
		/// <exception cref="System.ApplicationException">Thrown if the attribute is empty</exception>
		public string GetFirst_ManufacturersModelName() {
			if (m_ManufacturersModelName.Count == 0) {
				throw new System.ApplicationException("ManufacturersModelName is empty");
			}
			return m_ManufacturersModelName[0];
		}

		/// <summary>
		/// Type 2 (mandatory without constraint) attribute stores Institution Name
		/// </summary>
		public LO InstitutionName { 
			get { return m_InstitutionName; }
		} 

		/// <summary>
		/// Set value for Type 2 (mandatory without constraint) attribute stores Institution Name
		/// </summary>
		/// <param name="value">Value to set</param>
		public void Set_InstitutionName(string value) {
			m_InstitutionName.Empty();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value;
		}

		/// <summary>
		/// Get first value for Type 2 (mandatory without constraint) attribute stores Institution Name
		/// </summary>
		/// <param name="defaultValue">Value to return if attribute is empty</param>
		/// <returns>First value of the attribute if one exists, otherwise return the supplied default value</returns>
		public string GetFirst_InstitutionName(string defaultValue) {
			if (m_InstitutionName.Count == 0) return defaultValue;
			return m_InstitutionName[0];
		}

		/// <summary>
		/// Get first value for Type 2 (mandatory without constraint) attribute stores Institution Name
		/// </summary>
		/// <returns>First value of the attribute</returns>
		/// <exception cref="System.ApplicationException">Thrown if the attribute is empty</exception>
		public string GetFirst_InstitutionName() {
			if (m_InstitutionName.Count == 0) {
				throw new System.ApplicationException("InstitutionName is empty");
			}
			return m_InstitutionName[0];
		}

		/// <summary>
		/// Type 3 (optional) collection of institution code items
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence.Collection InstitutionCodeSequence { 
			get { return m_InstitutionCodeSequence; }
		} 

		/// <summary>
		/// Gets first (or only) Institution Code Sequence item and create the collection and/or item if required
		/// </summary>
		/// <returns>The first item if one already exists, otherwise returns a newly created item</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence() {
			if (m_InstitutionCodeSequence.Count == 0) {
				m_InstitutionCodeSequence.Append();
			}
			return m_InstitutionCodeSequence[0];
		}

		/// <summary>
		/// Gets first (or only) Institution Code Sequence item
		/// </summary>
		/// <returns>First item</returns>
		/// <exception cref="System.ApplicationException">Thrown if the collection is empty</exception>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence() {
			if (m_InstitutionCodeSequence.Count == 0) {
				throw new System.ApplicationException("InstitutionCodeSequence is empty");
			}
			return m_InstitutionCodeSequence[0];
		}

		/// <summary>
		/// Gets first (or only) Institution Code Sequence item
		/// </summary>
		/// <param name="defaultValue">Item to return if collection is empty</param>
		/// <returns>First item if one exists, otherwise the supplied default value</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence.Item defaultValue) {
			if (m_InstitutionCodeSequence.Count == 0) return defaultValue;
			return m_InstitutionCodeSequence[0];
		}

		#endregion

		#region Constructor
		/// <summary>
		/// Blank constructor
		/// </summary>
		public Item() {
			// All element objects are created here, so the properties never return null for a
			// freshly built item.
			Create();
		}

		/// <summary>
		/// This is the single place where the presence rules are fixed. Participation Type and
		/// Observer Type are Req. Participation Datetime and Institution Name are ReqEmpty. The
		/// remaining elements are Optional. DoWrite relies on these settings to decide what is
		/// emitted.
		/// </summary>
		private void Create() {
			m_ParticipationType = new CS(DicomTag.ParticipationType);
			m_ParticipationType.Mandatory = Mandatories.Req;
			m_ParticipationDatetime = new DT(DicomTag.ParticipationDateTime);
			m_ParticipationDatetime.Mandatory = Mandatories.ReqEmpty;
			m_ObserverType = new CS(DicomTag.ObserverType);
			m_ObserverType.Mandatory = Mandatories.Req;
			m_PersonName = new PN(DicomTag.PersonName);
			m_PersonName.Mandatory = Mandatories.Optional;
			m_PersonIdentificationCodeSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence.Collection();
			m_StationName = new SH(DicomTag.StationName);
			m_StationName.Mandatory = Mandatories.Optional;
			m_DeviceUID = new UI(DicomTag.DeviceUID);
			m_DeviceUID.Mandatory = Mandatories.Optional;
			m_Manufacturer = new LO(DicomTag.Manufacturer);
			m_Manufacturer.Mandatory = Mandatories.Optional;
			m_ManufacturersModelName = new LO(DicomTag.ManufacturerModelName);
			m_ManufacturersModelName.Mandatory = Mandatories.Optional;
			m_InstitutionName = new LO(DicomTag.InstitutionName);
			m_InstitutionName.Mandatory = Mandatories.ReqEmpty;
			m_InstitutionCodeSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence.Collection();
		}
		#endregion

		#region Serialization methods

		/// <summary>
		/// Serialize the contents of this item into a message
		/// </summary>
		/// <param name="outputSq">Message to be written to</param>
		/// <remarks>This is normally only called by the containing collection's Write method</remarks>
		public void Write(SQ outputSq) {
			// A new item slot is added to the output sequence for each call, so calling Write
			// twice on the same item produces two entries.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// Serialize the contents of this item to a string usable for debugging etc
		/// </summary>
		/// <param name="margin">String to be used as the left margin for printing the item</param>
		/// <returns>An indented string containing each element</returns>
		/// <remarks>No trailing line termination is included</remarks>
		public string Dump(string margin) {
			return "Unimplemented";
		}
		#endregion

		#region ICopyable members
		/// <summary>
		/// Copy the contents of this item to another (existing) item
		/// </summary>
		/// <param name="to">Item to be copied to</param>
		/// <returns>Returns the destination item</returns>
		public Item CopyTo(Item to) {
			// Each field of the destination is replaced by a copy of this item's element, not
			// filled in place. Any element object a caller took earlier from the destination's
			// properties is therefore no longer the one the destination holds.
			to.m_ParticipationType = (LorbeRio.Common.Lib.DataElement.CS)this.m_ParticipationType.Copy();
			to.m_ParticipationDatetime = (LorbeRio.Common.Lib.DataElement.DT)this.m_ParticipationDatetime.Copy();
			to.m_ObserverType = (LorbeRio.Common.Lib.DataElement.CS)this.m_ObserverType.Copy();
			to.m_PersonName = (LorbeRio.Common.Lib.DataElement.PN)this.m_PersonName.Copy();
			// The nested sequences are copied through their own collection Copy, so the two items
			// do not share those collections.
			to.m_PersonIdentificationCodeSequence = this.m_PersonIdentificationCodeSequence.Copy();
			to.m_StationName = (LorbeRio.Common.Lib.DataElement.SH)this.m_StationName.Copy();
			to.m_DeviceUID = (LorbeRio.Common.Lib.DataElement.UI)this.m_DeviceUID.Copy();
			to.m_Manufacturer = (LorbeRio.Common.Lib.DataElement.LO)this.m_Manufacturer.Copy();
			to.m_ManufacturersModelName = (LorbeRio.Common.Lib.DataElement.LO)this.m_ManufacturersModelName.Copy();
			to.m_InstitutionName = (LorbeRio.Common.Lib.DataElement.LO)this.m_InstitutionName.Copy();
			to.m_InstitutionCodeSequence = this.m_InstitutionCodeSequence.Copy();
			return to;
		}

		/// <summary>
		/// Copy the contents of this item to a new item
		/// </summary>
		/// <returns>Returns the new item</returns>
		public object Copy() {
			// A fresh Item is built first so that every field exists before CopyTo overwrites it.
			return CopyTo(new Item());
		}
		#endregion

		#region IDicomIOD members
		/// <summary>
		/// Serialize the contents of this item into a message
		/// </summary>
		/// <param name="outputMsg">Message to be written to</param>
		/// <remarks>This is normally only called by the containing collection's Write method</remarks>
		public void DoWrite(Sequence outputMsg) {
			// ParticipationType (CS)
			if (m_ParticipationType.Mandatory != Mandatories.DontSend) {
				// An element marked ReqEmpty is written even when it holds no value, so the
				// attribute is present but empty. Any other rule writes the element only when it
				// holds at least one value, unless the rule is DontSend, which skips it entirely.
				if (m_ParticipationType.Mandatory == Mandatories.ReqEmpty ||
					m_ParticipationType.Count > 0) {
					// Replace means an element with the same tag already in the output message is
					// overwritten rather than duplicated.
					outputMsg.Add(m_ParticipationType, Sequence.DupFlag.Replace);
				}
			}
			// ParticipationDatetime (DT)
			if (m_ParticipationDatetime.Mandatory != Mandatories.DontSend) {
				// Participation Datetime is set to ReqEmpty in Create, so it is always written,
				// empty if no value was set.
				if (m_ParticipationDatetime.Mandatory == Mandatories.ReqEmpty ||
					m_ParticipationDatetime.Count > 0) {
					outputMsg.Add(m_ParticipationDatetime, Sequence.DupFlag.Replace);
				}
			}
			// ObserverType (CS)
			if (m_ObserverType.Mandatory != Mandatories.DontSend) {
				if (m_ObserverType.Mandatory == Mandatories.ReqEmpty ||
					m_ObserverType.Count > 0) {
					outputMsg.Add(m_ObserverType, Sequence.DupFlag.Replace);
				}
			}
			// PersonName (PN)
			if (m_PersonName.Mandatory != Mandatories.DontSend) {
				if (m_PersonName.Mandatory == Mandatories.ReqEmpty ||
					m_PersonName.Count > 0) {
					outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
				}
			}
			// PersonIdentificationCodeSequence (SQ)
			if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend) {
				// The nested sequences get no Mandatory value in Create, so they follow whatever
				// default their collection carries.
				if (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty ||
					m_PersonIdentificationCodeSequence.Count > 0) {
					m_PersonIdentificationCodeSequence.Write(outputMsg);
				}
			}
			// StationName (SH)
			if (m_StationName.Mandatory != Mandatories.DontSend) {
				if (m_StationName.Mandatory == Mandatories.ReqEmpty ||
					m_StationName.Count > 0) {
					outputMsg.Add(m_StationName, Sequence.DupFlag.Replace);
				}
			}
			// DeviceUID (UI)
			if (m_DeviceUID.Mandatory != Mandatories.DontSend) {
				if (m_DeviceUID.Mandatory == Mandatories.ReqEmpty ||
					m_DeviceUID.Count > 0) {
					outputMsg.Add(m_DeviceUID, Sequence.DupFlag.Replace);
				}
			}
			// Manufacturer (LO)
			if (m_Manufacturer.Mandatory != Mandatories.DontSend) {
				if (m_Manufacturer.Mandatory == Mandatories.ReqEmpty ||
					m_Manufacturer.Count > 0) {
					outputMsg.Add(m_Manufacturer, Sequence.DupFlag.Replace);
				}
			}
			// ManufacturersModelName (LO)
			if (m_ManufacturersModelName.Mandatory != Mandatories.DontSend) {
				if (m_ManufacturersModelName.Mandatory == Mandatories.ReqEmpty ||
					m_ManufacturersModelName.Count > 0) {
					outputMsg.Add(m_ManufacturersModelName, Sequence.DupFlag.Replace);
				}
			}
			// InstitutionName (LO)
			if (m_InstitutionName.Mandatory != Mandatories.DontSend) {
				// Institution Name is set to ReqEmpty in Create, so it is always written, empty if
				// no value was set.
				if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty ||
					m_InstitutionName.Count > 0) {
					outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
				}
			}
			// InstitutionCodeSequence (SQ)
			if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend) {
				if (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty ||
					m_InstitutionCodeSequence.Count > 0) {
					m_InstitutionCodeSequence.Write(outputMsg);
				}
			}
		}

		/// <summary>
		/// Elements are matched only by element number, because Read has already chosen the group.
		/// Tags not listed in the switch are silently ignored.
		/// </summary>
		private void ReadGroup0040(Group group) {
			foreach (DataElementBase de in group) {
				ushort element = de.Tag.Element;
				switch (element) {
					case 0xA080:	// 0040A080  CS 1  Participation Type
						System.Type[] args0 = { typeof(CS) };
						// The expected element class is passed so that SetDataElement can handle
						// an incoming element of the matching type.
						SetDataElement(ref this.m_ParticipationType, de, args0);
						break;
					case 0xA082:	// 0040A082  DT 1  Participation Datetime
						System.Type[] args1 = { typeof(DT) };
						SetDataElement(ref this.m_ParticipationDatetime, de, args1);
						break;
					case 0xA084:	// 0040A084  CS 1  Observer Type
						System.Type[] args2 = { typeof(CS) };
						SetDataElement(ref this.m_ObserverType, de, args2);
						break;
					case 0xA123:	// 0040A123  PN 1  Person Name
						System.Type[] args3 = { typeof(PN) };
						SetDataElement(ref this.m_PersonName, de, args3);
						break;
					case 0x1101:	// 00401101  SQ 1  PersonIdentificationCodeSequence
						// If the incoming element is not an SQ, it is skipped and the collection
						// is left unchanged. Read appends to the collection, so reading into an
						// item that already has code items adds to them.
						if (de is SQ) {
							this.m_PersonIdentificationCodeSequence.Read((SQ)de);
						}
						break;
					// These two tags are recognised but deliberately not kept, so they do not
					// round-trip through Read and DoWrite.
					case 0xA081:	// 0040A081  not stored
						break;
					case 0xA083:	// 0040A083  not stored
						break;
				}
			}
		}

		private void ReadGroup0008(Group group) {
			foreach (DataElementBase de in group) {
				ushort element = de.Tag.Element;
				switch (element) {
					case 0x1010:	// 00081010  SH 1  Station Name
						System.Type[] args4 = { typeof(SH) };
						SetDataElement(ref this.m_StationName, de, args4);
						break;
					case 0x1090:	// 00081090  LO 1  ManufacturersModelName
						System.Type[] args5 = { typeof(LO) };
						SetDataElement(ref this.m_ManufacturersModelName, de, args5);
						break;
					// Manufacturer and Institution Name live in group 0008 even though they belong
					// to a participant, so they are read here and not with the 0040 elements.
					case 0x0070:	// 00080070  LO 1  Manufacturer
						System.Type[] args6 = { typeof(LO) };
						SetDataElement(ref this.m_Manufacturer, de, args6);
						break;
					case 0x0080:	// 00080080  LO 1  Institution Name
						System.Type[] args7 = { typeof(LO) };
						SetDataElement(ref this.m_InstitutionName, de, args7);
						break;
					case 0x0082:	// 00080082  SQ 1  InstitutionCodeSequence
						if (de is SQ) {
							this.m_InstitutionCodeSequence.Read((SQ)de);
						}
						break;
				}
			}
		}

		private void ReadGroup0018(Group group) {
			foreach (DataElementBase de in group) {
				ushort element = de.Tag.Element;
				switch (element) {
					// Device UID is the only element taken from group 0018.
					case 0x1002:	// 00181002  UI 1  Device UID
						System.Type[] args8 = { typeof(UI) };
						SetDataElement(ref this.m_DeviceUID, de, args8);
						break;
				}
			}
		}


		/// <summary>
		/// Deserialize data into the contents of this item from a message
		/// </summary>
		/// <param name="inputMsg">Input data</param>
		/// <remarks>This is normally only called by the containing collection's Read method</remarks>
		public void Read(Sequence inputMsg) {
			// The message is walked group by group, and only groups 0008, 0018 and 0040 are
			// examined. All other groups are dropped.
			foreach (Group group in inputMsg) {
				ushort groupId = group.GroupNumber;
				switch (groupId) {
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0018:
						ReadGroup0018(group);
						break;
					case 0x0040:
						ReadGroup0040(group);
						break;
				}
			}
		}
		
		/// <summary>
		/// Check that the contents match their definition
		/// </summary>
		public void Validate() {
			// Each element checks its own value count. The nested sequences validate every one of
			// their items in turn.
			m_ParticipationType.ValidateCount();
			m_ParticipationDatetime.ValidateCount();
			m_ObserverType.ValidateCount();
			m_PersonName.ValidateCount();
			m_PersonIdentificationCodeSequence.Validate();
			m_StationName.ValidateCount();
			m_DeviceUID.ValidateCount();
			m_Manufacturer.ValidateCount();
			m_ManufacturersModelName.ValidateCount();
			m_InstitutionName.ValidateCount();
			m_InstitutionCodeSequence.Validate();
		}
		#endregion
	}
}
