/*
 * Maps nine single-valued patient medical data elements and two item sequences between a message
 * Sequence and typed fields. The constructor builds every element with its tag and an Optional
 * setting. Read first lets the base class read, then routes each group by number and each element
 * by element number into the matching field. DoWrite goes the other way, adding each element to
 * the output according to its Mandatory setting and value count. CopyTo and Copy fill another
 * module from each element's own Copy, and Dump renders all fields as indented text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Derives from IODModuleBase, and every override here calls the base version first, so
	/// base-class content is handled before this module's own elements.
	/// </summary>
	public class CPatientMedicalModule : IODModuleBase
	{
		/// <summary>
		/// Each scalar element follows the same pattern: a private field, a read-only property
		/// returning the current field object, a Set_ that stores one value, and two GetFirst_
		/// readers that look only at index 0.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.LO m_MedicalAlerts;
		public LorbeRio.Common.Lib.DataElement.LO MedicalAlerts { get { return m_MedicalAlerts; } }
		/// <summary>
		/// Clears the element, sizes it to one slot and stores the value there, so any earlier
		/// values are discarded rather than appended to.
		/// </summary>
		public void Set_MedicalAlerts(string value) {m_MedicalAlerts.Empty(); m_MedicalAlerts.Count = 1; m_MedicalAlerts[0] = value;}
		/// <summary>
		/// Returns defaultValue when the element holds no values; otherwise returns the first value
		/// and ignores any later ones.
		/// </summary>
		public string GetFirst_MedicalAlerts(string defaultValue) {if (m_MedicalAlerts.Count == 0) return defaultValue;return m_MedicalAlerts[0];}
		/// <summary>
		/// Strict form of the reader: an empty element raises ApplicationException instead of
		/// yielding a default, so call it only when a value must be present.
		/// </summary>
		public string GetFirst_MedicalAlerts() {if (m_MedicalAlerts.Count == 0) throw new System.ApplicationException("MedicalAlerts is empty");return m_MedicalAlerts[0];}
		
		private LorbeRio.Common.Lib.DataElement.LO m_ContrastAllergies;
		public LorbeRio.Common.Lib.DataElement.LO ContrastAllergies { get { return m_ContrastAllergies; } }
		public void Set_ContrastAllergies(string value) {m_ContrastAllergies.Empty(); m_ContrastAllergies.Count = 1; m_ContrastAllergies[0] = value;}
		public string GetFirst_ContrastAllergies(string defaultValue) {if (m_ContrastAllergies.Count == 0) return defaultValue;return m_ContrastAllergies[0];}
		public string GetFirst_ContrastAllergies() {if (m_ContrastAllergies.Count == 0) throw new System.ApplicationException("ContrastAllergies is empty");return m_ContrastAllergies[0];}
		
		private LorbeRio.Common.Lib.DataElement.CS m_SmokingStatus;
		public LorbeRio.Common.Lib.DataElement.CS SmokingStatus { get { return m_SmokingStatus; } }
		public void Set_SmokingStatus(string value) {m_SmokingStatus.Empty(); m_SmokingStatus.Count = 1; m_SmokingStatus[0] = value;}
		public string GetFirst_SmokingStatus(string defaultValue) {if (m_SmokingStatus.Count == 0) return defaultValue;return m_SmokingStatus[0];}
		public string GetFirst_SmokingStatus() {if (m_SmokingStatus.Count == 0) throw new System.ApplicationException("SmokingStatus is empty");return m_SmokingStatus[0];}
		
		private LorbeRio.Common.Lib.DataElement.LT m_AdditionalPatientHistory;
		public LorbeRio.Common.Lib.DataElement.LT AdditionalPatientHistory { get { return m_AdditionalPatientHistory; } }
		public void Set_AdditionalPatientHistory(string value) {m_AdditionalPatientHistory.Empty(); m_AdditionalPatientHistory.Count = 1; m_AdditionalPatientHistory[0] = value;}
		public string GetFirst_AdditionalPatientHistory(string defaultValue) {if (m_AdditionalPatientHistory.Count == 0) return defaultValue;return m_AdditionalPatientHistory[0];}
		public string GetFirst_AdditionalPatientHistory() {if (m_AdditionalPatientHistory.Count == 0) throw new System.ApplicationException("AdditionalPatientHistory is empty");return m_AdditionalPatientHistory[0];}
		
		private LorbeRio.Common.Lib.DataElement.US m_PregnancyStatus;
		public LorbeRio.Common.Lib.DataElement.US PregnancyStatus { get { return m_PregnancyStatus; } }
		/// <summary>
		/// Unlike the string elements, this one holds ushort values, so both the setter and the
		/// default-taking reader use ushort.
		/// </summary>
		public void Set_PregnancyStatus(ushort value) {m_PregnancyStatus.Empty(); m_PregnancyStatus.Count = 1; m_PregnancyStatus[0] = value;}
		public ushort GetFirst_PregnancyStatus(ushort defaultValue) {if (m_PregnancyStatus.Count == 0) return defaultValue;return m_PregnancyStatus[0];}
		public ushort GetFirst_PregnancyStatus() {if (m_PregnancyStatus.Count == 0) throw new System.ApplicationException("PregnancyStatus is empty");return m_PregnancyStatus[0];}
		
		private LorbeRio.Common.Lib.DataElement.DA m_LastMenstrualDate;
		public LorbeRio.Common.Lib.DataElement.DA LastMenstrualDate { get { return m_LastMenstrualDate; } }
		/// <summary>
		/// Values here are DicomDateTime objects rather than strings, which the DA element stores
		/// directly.
		/// </summary>
		public void Set_LastMenstrualDate(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {m_LastMenstrualDate.Empty(); m_LastMenstrualDate.Count = 1; m_LastMenstrualDate[0] = value;}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_LastMenstrualDate(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {if (m_LastMenstrualDate.Count == 0) return defaultValue;return m_LastMenstrualDate[0];}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_LastMenstrualDate() {if (m_LastMenstrualDate.Count == 0) throw new System.ApplicationException("LastMenstrualDate is empty");return m_LastMenstrualDate[0];}
		
		private LorbeRio.Common.Lib.DataElement.CS m_PatientsSexNeutered;
		public LorbeRio.Common.Lib.DataElement.CS PatientsSexNeutered { get { return m_PatientsSexNeutered; } }
		public void Set_PatientsSexNeutered(string value) {m_PatientsSexNeutered.Empty(); m_PatientsSexNeutered.Count = 1; m_PatientsSexNeutered[0] = value;}
		public string GetFirst_PatientsSexNeutered(string defaultValue) {if (m_PatientsSexNeutered.Count == 0) return defaultValue;return m_PatientsSexNeutered[0];}
		public string GetFirst_PatientsSexNeutered() {if (m_PatientsSexNeutered.Count == 0) throw new System.ApplicationException("PatientsSexNeutered is empty");return m_PatientsSexNeutered[0];}
		
		private LorbeRio.Common.Lib.DataElement.LO m_SpecialNeeds;
		public LorbeRio.Common.Lib.DataElement.LO SpecialNeeds { get { return m_SpecialNeeds; } }
		public void Set_SpecialNeeds(string value) {m_SpecialNeeds.Empty(); m_SpecialNeeds.Count = 1; m_SpecialNeeds[0] = value;}
		public string GetFirst_SpecialNeeds(string defaultValue) {if (m_SpecialNeeds.Count == 0) return defaultValue;return m_SpecialNeeds[0];}
		public string GetFirst_SpecialNeeds() {if (m_SpecialNeeds.Count == 0) throw new System.ApplicationException("SpecialNeeds is empty");return m_SpecialNeeds[0];}
		
		private LorbeRio.Common.Lib.DataElement.LO m_PatientState;
		public LorbeRio.Common.Lib.DataElement.LO PatientState { get { return m_PatientState; } }
		public void Set_PatientState(string value) {m_PatientState.Empty(); m_PatientState.Count = 1; m_PatientState[0] = value;}
		public string GetFirst_PatientState(string defaultValue) {if (m_PatientState.Count == 0) return defaultValue;return m_PatientState[0];}
		public string GetFirst_PatientState() {if (m_PatientState.Count == 0) throw new System.ApplicationException("PatientState is empty");return m_PatientState[0];}
		
		/// <summary>
		/// Sequence elements have no Set_; callers add items through GetAppend_ or work on the
		/// exposed collection.
		/// </summary>
		private LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence.Collection m_PertinentDocumentsSequence;
		public LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence.Collection PertinentDocumentsSequence { get { return m_PertinentDocumentsSequence; } }
		/// <summary>
		/// Appends an item only when the collection is empty, then returns item 0. With Count 0 one
		/// item is created and returned. With Count 3 nothing is added and the existing first item
		/// comes back, so repeated calls keep editing the same item.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence.Item GetAppend_PertinentDocumentsSequence() {if (m_PertinentDocumentsSequence.Count == 0) m_PertinentDocumentsSequence.Append();return m_PertinentDocumentsSequence[0]; }
		public LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence.Item GetFirst_PertinentDocumentsSequence() { if (m_PertinentDocumentsSequence.Count == 0) throw new System.ApplicationException("PertinentDocumentsSequence is empty");return m_PertinentDocumentsSequence[0]; }
		/// <summary>
		/// Returns defaultValue for an empty collection, so it never adds items, unlike GetAppend_.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence.Item GetFirst_PertinentDocumentsSequence(LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence.Item defaultValue) { if (m_PertinentDocumentsSequence.Count == 0) return defaultValue;return m_PertinentDocumentsSequence[0]; }
		
		private LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PatientClinicalTrialParticipationSequence.Collection m_PatientClinicalTrialParticipationSequence;
		public LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PatientClinicalTrialParticipationSequence.Collection PatientClinicalTrialParticipationSequence { get { return m_PatientClinicalTrialParticipationSequence; } }
		public LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PatientClinicalTrialParticipationSequence.Item GetAppend_PatientClinicalTrialParticipationSequence() {if (m_PatientClinicalTrialParticipationSequence.Count == 0) m_PatientClinicalTrialParticipationSequence.Append();return m_PatientClinicalTrialParticipationSequence[0]; }
		public LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PatientClinicalTrialParticipationSequence.Item GetFirst_PatientClinicalTrialParticipationSequence() { if (m_PatientClinicalTrialParticipationSequence.Count == 0) throw new System.ApplicationException("PatientClinicalTrialParticipationSequence is empty");return m_PatientClinicalTrialParticipationSequence[0]; }
		public LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PatientClinicalTrialParticipationSequence.Item GetFirst_PatientClinicalTrialParticipationSequence(LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PatientClinicalTrialParticipationSequence.Item defaultValue) { if (m_PatientClinicalTrialParticipationSequence.Count == 0) return defaultValue;return m_PatientClinicalTrialParticipationSequence[0]; }
		
		/// <summary>
		/// Read, DoWrite, Validate and every accessor dereference the element fields, so Create
		/// runs here before anything else can touch them.
		/// </summary>
		public CPatientMedicalModule() : base() {Create(); }
		private void Create()
		{
			// The tag value splits into group 0x0010 and element 0x2000, which are the numbers
			// Read and ReadGroup0010 match on when this element comes in.
			m_MedicalAlerts = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00102000u);
			// With Optional, DoWrite takes the inner test's Count branch: an element with no
			// values is left out of the output, and one with at least one value is written.
			m_MedicalAlerts.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContrastAllergies = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00102110u);
			m_ContrastAllergies.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_SmokingStatus = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x001021A0u);
			m_SmokingStatus.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_AdditionalPatientHistory = new LorbeRio.Common.Lib.DataElement.LT((LorbeRio.Common.Lib.DataElement.DicomTag)0x001021B0u);
			m_AdditionalPatientHistory.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PregnancyStatus = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x001021C0u);
			m_PregnancyStatus.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_LastMenstrualDate = new LorbeRio.Common.Lib.DataElement.DA((LorbeRio.Common.Lib.DataElement.DicomTag)0x001021D0u);
			m_LastMenstrualDate.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PatientsSexNeutered = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00102203u);
			m_PatientsSexNeutered.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			// This element and the one after it sit in group 0x0038, so they are read by
			// ReadGroup0038 and not by ReadGroup0010.
			m_SpecialNeeds = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00380050u);
			m_SpecialNeeds.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PatientState = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00380500u);
			m_PatientState.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			// The two collections get no tag or Mandatory value here; DoWrite relies on whatever
			// Mandatory each Collection carries on its own.
			m_PertinentDocumentsSequence = new LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence.Collection();
			m_PatientClinicalTrialParticipationSequence = new LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PatientClinicalTrialParticipationSequence.Collection();
		}
		
		/// <summary>
		/// Returns nothing, so any count or sequence problem is reported only by what ValidateCount
		/// and the collections' Validate do. Each element is checked in field order.
		/// </summary>
		public void Validate()
		{
			m_MedicalAlerts.ValidateCount();
			m_ContrastAllergies.ValidateCount();
			m_SmokingStatus.ValidateCount();
			m_AdditionalPatientHistory.ValidateCount();
			m_PregnancyStatus.ValidateCount();
			m_LastMenstrualDate.ValidateCount();
			m_PatientsSexNeutered.ValidateCount();
			m_SpecialNeeds.ValidateCount();
			m_PatientState.ValidateCount();
			m_PertinentDocumentsSequence.Validate();
			m_PatientClinicalTrialParticipationSequence.Validate();
		}
		
		/// <summary>
		/// Handles group 0x0010 only. Each element is matched on its element number, and numbers
		/// not listed are skipped without error.
		/// </summary>
		private void ReadGroup0010(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group) {
			switch(dataElement.Tag.Element) {
			case 0x00002000:
				// A one-entry list of accepted element types, handed to SetDataElement so the base
				// helper can decide whether the incoming element fits this field.
				Type[] reading_RequireTypes_MedicalAlerts = {
				typeof(LorbeRio.Common.Lib.DataElement.LO)};
				// The field is passed by ref, so the base helper may put the incoming element into
				// this module's field.
				SetDataElement(ref m_MedicalAlerts, dataElement, reading_RequireTypes_MedicalAlerts);
				break;
			case 0x00002110:
				Type[] reading_RequireTypes_ContrastAllergies = {
				typeof(LorbeRio.Common.Lib.DataElement.LO)};
				SetDataElement(ref m_ContrastAllergies, dataElement, reading_RequireTypes_ContrastAllergies);
				break;
			case 0x000021A0:
				Type[] reading_RequireTypes_SmokingStatus = {
				typeof(LorbeRio.Common.Lib.DataElement.CS)};
				SetDataElement(ref m_SmokingStatus, dataElement, reading_RequireTypes_SmokingStatus);
				break;
			case 0x000021B0:
				Type[] reading_RequireTypes_AdditionalPatientHistory = {
				typeof(LorbeRio.Common.Lib.DataElement.LT)};
				SetDataElement(ref m_AdditionalPatientHistory, dataElement, reading_RequireTypes_AdditionalPatientHistory);
				break;
			case 0x000021C0:
				Type[] reading_RequireTypes_PregnancyStatus = {
				typeof(LorbeRio.Common.Lib.DataElement.US)};
				SetDataElement(ref m_PregnancyStatus, dataElement, reading_RequireTypes_PregnancyStatus);
				break;
			case 0x000021D0:
				Type[] reading_RequireTypes_LastMenstrualDate = {
				typeof(LorbeRio.Common.Lib.DataElement.DA)};
				SetDataElement(ref m_LastMenstrualDate, dataElement, reading_RequireTypes_LastMenstrualDate);
				break;
			case 0x00002203:
				Type[] reading_RequireTypes_PatientsSexNeutered = {
				typeof(LorbeRio.Common.Lib.DataElement.CS)};
				SetDataElement(ref m_PatientsSexNeutered, dataElement, reading_RequireTypes_PatientsSexNeutered);
				break;
			}
			}
		}
		
		/// <summary>
		/// Handles group 0x0038, which mixes plain LO elements with two sequences that are read
		/// into their collections instead of through SetDataElement.
		/// </summary>
		private void ReadGroup0038(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group) {
			switch(dataElement.Tag.Element) {
			case 0x00000050:
				Type[] reading_RequireTypes_SpecialNeeds = {
				typeof(LorbeRio.Common.Lib.DataElement.LO)};
				SetDataElement(ref m_SpecialNeeds, dataElement, reading_RequireTypes_SpecialNeeds);
				break;
			case 0x00000500:
				Type[] reading_RequireTypes_PatientState = {
				typeof(LorbeRio.Common.Lib.DataElement.LO)};
				SetDataElement(ref m_PatientState, dataElement, reading_RequireTypes_PatientState);
				break;
			case 0x00000100:
				// Only an SQ element is read into the collection. An element with this number but
				// another type leaves the collection unchanged, because both branches just break.
				if (dataElement is LorbeRio.Common.Lib.DataElement.SQ) {
					m_PertinentDocumentsSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
					break;
				} else {
					break;
				}
			case 0x00000502:
				// Same type guard as the other sequence: a non-SQ element numbered 0x0502 is
				// silently ignored.
				if (dataElement is LorbeRio.Common.Lib.DataElement.SQ) {
					m_PatientClinicalTrialParticipationSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
					break;
				} else {
					break;
				}
			case 0x00000501:
				break;
			}
			}
		}
		
		/// <summary>
		/// Nothing is cleared before reading, so any field whose element is missing from inputMsg
		/// keeps the value the module already held.
		/// </summary>
		public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			base.Read(inputMsg);
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg) {
			// Only groups 0x0010 and 0x0038 carry this module's elements. All other groups pass
			// through here untouched after base.Read has seen them.
			switch(group.GroupNumber) {
			case 0x0010:
				ReadGroup0010(group);
				break;
			case 0x0038:
				ReadGroup0038(group);
				break;
			}
			}
		}
		
		/// <summary>
		/// Writes the base content first, then this module's elements in field order, so the base
		/// class can set up outputMsg before these elements are added.
		/// </summary>
		public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			// Each element follows one rule: DontSend is never written, ReqEmpty is written even
			// with no values, and any other setting is written only when Count > 0. For example,
			// ReqEmpty with Count 0 adds an empty element, while Optional with Count 0 adds
			// nothing.
			if (m_MedicalAlerts.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				// Added with the Replace duplicate flag, so writing the same module twice into one
				// message goes through that flag instead of the default add behaviour.
				if (m_MedicalAlerts.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_MedicalAlerts.Count > 0) outputMsg.Add(m_MedicalAlerts, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContrastAllergies.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_ContrastAllergies.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContrastAllergies.Count > 0) outputMsg.Add(m_ContrastAllergies, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_SmokingStatus.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_SmokingStatus.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_SmokingStatus.Count > 0) outputMsg.Add(m_SmokingStatus, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_AdditionalPatientHistory.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_AdditionalPatientHistory.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_AdditionalPatientHistory.Count > 0) outputMsg.Add(m_AdditionalPatientHistory, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PregnancyStatus.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_PregnancyStatus.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PregnancyStatus.Count > 0) outputMsg.Add(m_PregnancyStatus, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_LastMenstrualDate.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_LastMenstrualDate.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_LastMenstrualDate.Count > 0) outputMsg.Add(m_LastMenstrualDate, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientsSexNeutered.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_PatientsSexNeutered.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PatientsSexNeutered.Count > 0) outputMsg.Add(m_PatientsSexNeutered, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_SpecialNeeds.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_SpecialNeeds.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_SpecialNeeds.Count > 0) outputMsg.Add(m_SpecialNeeds, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientState.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_PatientState.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PatientState.Count > 0) outputMsg.Add(m_PatientState, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			// Sequences follow the same send rule but write themselves into outputMsg through
			// their own Write, not through outputMsg.Add.
			if (m_PertinentDocumentsSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_PertinentDocumentsSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PertinentDocumentsSequence.Count > 0) m_PertinentDocumentsSequence.Write(outputMsg);
			}
			if (m_PatientClinicalTrialParticipationSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if (m_PatientClinicalTrialParticipationSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PatientClinicalTrialParticipationSequence.Count > 0) m_PatientClinicalTrialParticipationSequence.Write(outputMsg);
			}
		}
		
		/// <summary>
		/// Fills an existing target: base fields first, then each element field on the target is
		/// given a new object from the source element's Copy. Objects taken earlier from the
		/// target's properties are no longer its fields afterwards.
		/// </summary>
		public CPatientMedicalModule CopyTo(CPatientMedicalModule to) {
			base.CopyTo(to);
			// Copy returns a general object, so each result is cast back to the element's own type
			// before it is assigned.
			to.m_MedicalAlerts = (LorbeRio.Common.Lib.DataElement.LO)m_MedicalAlerts.Copy();
			to.m_ContrastAllergies = (LorbeRio.Common.Lib.DataElement.LO)m_ContrastAllergies.Copy();
			to.m_SmokingStatus = (LorbeRio.Common.Lib.DataElement.CS)m_SmokingStatus.Copy();
			to.m_AdditionalPatientHistory = (LorbeRio.Common.Lib.DataElement.LT)m_AdditionalPatientHistory.Copy();
			to.m_PregnancyStatus = (LorbeRio.Common.Lib.DataElement.US)m_PregnancyStatus.Copy();
			to.m_LastMenstrualDate = (LorbeRio.Common.Lib.DataElement.DA)m_LastMenstrualDate.Copy();
			to.m_PatientsSexNeutered = (LorbeRio.Common.Lib.DataElement.CS)m_PatientsSexNeutered.Copy();
			to.m_SpecialNeeds = (LorbeRio.Common.Lib.DataElement.LO)m_SpecialNeeds.Copy();
			to.m_PatientState = (LorbeRio.Common.Lib.DataElement.LO)m_PatientState.Copy();
			to.m_PertinentDocumentsSequence = m_PertinentDocumentsSequence.Copy();
			to.m_PatientClinicalTrialParticipationSequence = m_PatientClinicalTrialParticipationSequence.Copy();
			// Returns the same target it was given, which lets Copy build and fill a module in one
			// expression.
			return to;
		}
		
		/// <summary>
		/// Builds a fresh module, whose constructor runs Create, then lets CopyTo overwrite every
		/// element field with copies from this one.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CPatientMedicalModule());
		}
		
		/// <summary>
		/// Emits a label line and then the element's own dump for each field, with both indented
		/// two spaces past margin and lines ended by CRLF. With margin "  ", the first line is "
		/// MedicalAlerts\r\n" and that element dumps with margin "    ".
		/// </summary>
		public string Dump(string margin) {
			try {
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "  MedicalAlerts\r\n");sb.Append(m_MedicalAlerts.Dump(margin + "  "));
				sb.Append(margin + "  ContrastAllergies\r\n");sb.Append(m_ContrastAllergies.Dump(margin + "  "));
				sb.Append(margin + "  SmokingStatus\r\n");sb.Append(m_SmokingStatus.Dump(margin + "  "));
				sb.Append(margin + "  AdditionalPatientHistory\r\n");sb.Append(m_AdditionalPatientHistory.Dump(margin + "  "));
				sb.Append(margin + "  PregnancyStatus\r\n");sb.Append(m_PregnancyStatus.Dump(margin + "  "));
				sb.Append(margin + "  LastMenstrualDate\r\n");sb.Append(m_LastMenstrualDate.Dump(margin + "  "));
				sb.Append(margin + "  PatientsSexNeutered\r\n");sb.Append(m_PatientsSexNeutered.Dump(margin + "  "));
				sb.Append(margin + "  SpecialNeeds\r\n");sb.Append(m_SpecialNeeds.Dump(margin + "  "));
				sb.Append(margin + "  PatientState\r\n");sb.Append(m_PatientState.Dump(margin + "  "));
				sb.Append(margin + "  PertinentDocumentsSequence\r\n");sb.Append(m_PertinentDocumentsSequence.Dump(margin + "  "));
				sb.Append(margin + "  PatientClinicalTrialParticipationSequence\r\n");sb.Append(m_PatientClinicalTrialParticipationSequence.Dump(margin + "  "));
				return sb.ToString();
			} catch (Exception err) {
				// The error is logged only when the subsystem's log level allows Error. Either way
				// the method returns normally instead of rethrowing.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, err);
				return "*** Dump Error ***";
			}
		}
	}
}
