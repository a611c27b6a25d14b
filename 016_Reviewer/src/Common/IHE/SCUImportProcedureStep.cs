/*
 * Builds one DICOM Modality Performed Procedure Step record for an import and reports it to a
 * remote peer in two stages. Callers pass each imported image dataset, with its worklist dataset,
 * to LoadSOPInstance. That call copies patient, scheduled-step, procedure-code, modality, study
 * and series data into a single shared IOD, and throws when a later dataset conflicts with a value
 * already loaded. SendInProgress then sends that IOD as an N-CREATE with a start time and status,
 * and SendCompleted or SendDiscontinued sends it as an N-SET with an end time and status. Both
 * sends use the same SOP Instance UID, which is made on the first send when none was set.
 */
using System;
using System.Collections.Generic;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.SCU;
using LorbeRio.Common.SCU.NSet;
using LorbeRio.Common.SCU.NCreate;
using Reviewer.Common.Utility;
using ImageAcquisitionResults = LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule;
using PerformedProcedureStepInformation = LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepInformationModule;
using PerformedProcedureStepRelationship = LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule;
using GeneralSeries = LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule;
using ScheduledProcedureStep = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule;
using RequestedProcedure = LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule;

namespace Reviewer.Common.IHE
{
	/// <summary>
	/// Each send rewrites the Mandatory flags on the shared modules, and those flags stay in place
	/// until the next send sets them again.
	/// </summary>
	public class SCUImportProcedureStep : IHEMessageBase
	{
		/// <summary>
		/// Stays null until a send generates one, unless a caller sets it first, for example to
		/// N-SET a step whose N-CREATE was sent by another object.
		/// </summary>
		private string m_SOPInstanceUID;
		public string SOPInstanceUID { get { return m_SOPInstanceUID; } set { m_SOPInstanceUID = value; } }
		/// <summary>
		/// Created once per object and never replaced, so the three module properties below always
		/// point into this same IOD that loads fill and sends serialize.
		/// </summary>
		private ModalityPerformedProcedureStepIOD m_ModalityPerformedProcedureStepIOD = new ModalityPerformedProcedureStepIOD();
		public ModalityPerformedProcedureStepIOD ModalityPerformedProcedureStepIOD { get { return m_ModalityPerformedProcedureStepIOD; } }
		public CPerformedProcedureStepInformationModule PerformedProcedureStepInformationModule { get { return m_ModalityPerformedProcedureStepIOD.PerformedProcedureStepInformationModule; } }
		public CImageAcquisitionResultsModule ImageAcquisitionResultsModule { get { return m_ModalityPerformedProcedureStepIOD.ImageAcquisitionResultsModule; } }
		public CPerformedProcedureStepRelationshipModule PerformedProcedureStepRelationshipModule { get { return m_ModalityPerformedProcedureStepIOD.PerformedProcedureStepRelationshipModule; } }
		/// <summary>
		/// The connection settings are kept by the base class; each send reads them back as m_Host,
		/// m_Port and the two AE title fields.
		/// </summary>
		public SCUImportProcedureStep(string host, ushort port, string callingAeTitle, string calledAeTitle) : base(host, port, callingAeTitle, calledAeTitle)
		{
		}
		/// <summary>
		/// Only defers to the base, because each send opens and disposes its own association object
		/// inside a using block.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		/// <summary>
		/// Clearing before appending leaves exactly one protocol code item, so repeated sends do
		/// not pile up duplicate items.
		/// </summary>
		private void SetPerformedProtocolCodeSequence()
		{
			ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.Clear();
			ImageAcquisitionResults.PerformedProtocolCodeSequence.Item item = ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.Append();
			item.Set_CodeValue("IRWF001");
			item.Set_CodingSchemeDesignator("IHETFRAD");
			item.Set_CodeMeaning("Import");
		}
		/// <summary>
		/// Sends the final state as an update to the existing record. The Mandatory flags set below
		/// decide which attributes are carried in this message. Patient, relationship, start time
		/// and station attributes are marked DontSend, because they were already sent with the
		/// create message and only the end state, end time, codes and series list are reported
		/// here.
		/// </summary>
		private uint SendCompletedOrDiscontinued(bool validate, string status)
		{
			// The association lives only for this one message and is disposed when the block ends,
			// including when Validate or the send throws.
			using (SCUNSet scu = new SCUNSet(m_Host, m_Port, new TlsConfiguration(), m_CallingAeTitle, m_CalledAeTitle))
			{
				PerformedProcedureStepInformationModule.Set_PerformedProcedureStepStatus(status);
				// A single clock read feeds both the date and the time, so the two cannot fall on
				// different sides of midnight, as a date read at 23:59:59.999 and a time read at
				// 00:00:00 would.
				DateTime dt = DateTime.Now;
				PerformedProcedureStepInformationModule.Set_PerformedProcedureStepEndDate(new DicomDateTime(dt));
				PerformedProcedureStepInformationModule.Set_PerformedProcedureStepEndTime(new DicomDateTime(dt));
				CPerformedProcedureStepRelationshipModule relationshipModule = PerformedProcedureStepRelationshipModule;
				relationshipModule.ScheduledStepAttributesSequence.Mandatory = Mandatories.DontSend;
				relationshipModule.PatientsName.Mandatory = Mandatories.DontSend;
				relationshipModule.PatientID.Mandatory = Mandatories.DontSend;
				relationshipModule.IssuerOfPatientID.Mandatory = Mandatories.DontSend;
				relationshipModule.PatientsBirthDate.Mandatory = Mandatories.DontSend;
				relationshipModule.PatientsSex.Mandatory = Mandatories.DontSend;
				relationshipModule.ReferencedPatientSequence.Mandatory = Mandatories.DontSend;
				CPerformedProcedureStepInformationModule infoModule = PerformedProcedureStepInformationModule;
				infoModule.PerformedProcedureStepID.Mandatory = Mandatories.DontSend;
				infoModule.PerformedStationAETitle.Mandatory = Mandatories.DontSend;
				infoModule.PerformedStationName.Mandatory = Mandatories.DontSend;
				infoModule.PerformedLocation.Mandatory = Mandatories.DontSend;
				infoModule.PerformedProcedureStepStartDate.Mandatory = Mandatories.DontSend;
				infoModule.PerformedProcedureStepStartTime.Mandatory = Mandatories.DontSend;
				// These end-state fields, codes and comments are flagged ReqEmpty, in contrast to
				// the DontSend group above.
				infoModule.PerformedProcedureStepStatus.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedProcedureStepDescription.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedProcedureTypeDescription.Mandatory = Mandatories.ReqEmpty;
				infoModule.ProcedureCodeSequence.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedProcedureStepEndDate.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedProcedureStepEndTime.Mandatory = Mandatories.ReqEmpty;
				infoModule.CommentsOnThePerformedProcedureStep.Mandatory = Mandatories.ReqEmpty;
				// The item is fetched through the same GetAppend call that SendDiscontinued uses
				// to fill the reason code; only its flags change here, not its values.
				infoModule.PerformedProcedureStepDiscontinuationReasonCodeSequence.Mandatory = Mandatories.Optional;
				PerformedProcedureStepInformation.PerformedProcedureStepDiscontinuationReasonCodeSequence.Item reasonItem = infoModule.GetAppend_PerformedProcedureStepDiscontinuationReasonCodeSequence();
				reasonItem.CodeValue.Mandatory = Mandatories.ReqEmpty;
				reasonItem.CodingSchemeDesignator.Mandatory = Mandatories.ReqEmpty;
				reasonItem.CodingSchemeVersion.Mandatory = Mandatories.ReqEmpty;
				reasonItem.CodeMeaning.Mandatory = Mandatories.ReqEmpty;
				CImageAcquisitionResultsModule imageModule = ImageAcquisitionResultsModule;
				imageModule.Modality.Mandatory = Mandatories.DontSend;
				imageModule.StudyID.Mandatory = Mandatories.DontSend;
				imageModule.PerformedProtocolCodeSequence.Mandatory = Mandatories.ReqEmpty;
				imageModule.PerformedSeriesSequence.Mandatory = Mandatories.ReqEmpty;
				// Called for its effect on m_MessageId, which is copied to scu.MessageId below.
				GetMessageId();
				// A null UID here means no earlier send on this object and no UID set by a caller,
				// so a fresh one is made to give the message an instance to name.
				if (m_SOPInstanceUID == null)
				{
					m_SOPInstanceUID = Unique.CreateUniqueUID();
				}
				SetPerformedProtocolCodeSequence();
				// This is the Modality Performed Procedure Step SOP Class UID from the DICOM
				// standard, and the same UID is used to negotiate the association below.
				m_ModalityPerformedProcedureStepIOD.SOPCommon.Set_SOPClassUID("1.2.840.10008.3.1.2.3.3");
				m_ModalityPerformedProcedureStepIOD.SOPCommon.Set_SOPInstanceUID(m_SOPInstanceUID);
				scu.MessageId = m_MessageId;
				scu.Connect("1.2.840.10008.3.1.2.3.3");
				// Here validation runs after Connect, so a failing IOD throws while the
				// association is open, and the using block then closes it.
				if (validate)
				{
					m_ModalityPerformedProcedureStepIOD.Validate();
				}
				// The uint result of SendNSet is returned unchanged.
				return scu.SendNSet(m_SOPInstanceUID, m_ModalityPerformedProcedureStepIOD);
			}
		}
		/// <summary>
		/// Sets no discontinuation code values itself; the reason item keeps whatever values it
		/// already holds.
		/// </summary>
		public uint SendCompleted(bool validate)
		{
			return SendCompletedOrDiscontinued(validate, "COMPLETED");
		}
		/// <summary>
		/// Copies the reason's code value, scheme designator and meaning into the discontinuation
		/// item before the shared N-SET; no coding scheme version is set, and a null reason throws
		/// on its first member access.
		/// </summary>
		public uint SendDiscontinued(bool validate, DcmrContextGroup reason)
		{
			PerformedProcedureStepInformation.PerformedProcedureStepDiscontinuationReasonCodeSequence.Item reasonItem = PerformedProcedureStepInformationModule.GetAppend_PerformedProcedureStepDiscontinuationReasonCodeSequence();
			reasonItem.Set_CodeValue(reason.CodeValue);
			reasonItem.Set_CodingSchemeDesignator(reason.CodeSchemeDesingator);
			reasonItem.Set_CodeMeaning(reason.CodeMeaning);
			return SendCompletedOrDiscontinued(validate, "DISCONTINUED");
		}
		/// <summary>
		/// Sends the first message for the step as an N-CREATE carrying the start date and time and
		/// the IN PROGRESS status.
		/// </summary>
		public uint SendInProgress(bool validate)
		{
			using (SCUNCreate scu = new SCUNCreate(m_Host, m_Port, new TlsConfiguration(), m_CallingAeTitle, m_CalledAeTitle))
			{
				// The same single clock read is used for the start date and time, for the reason
				// given in the N-SET.
				DateTime dt = DateTime.Now;
				PerformedProcedureStepInformationModule.Set_PerformedProcedureStepStartDate(new DicomDateTime(dt));
				PerformedProcedureStepInformationModule.Set_PerformedProcedureStepStartTime(new DicomDateTime(dt));
				PerformedProcedureStepInformationModule.Set_PerformedProcedureStepStatus("IN PROGRESS");
				CPerformedProcedureStepRelationshipModule relationshipModule = PerformedProcedureStepRelationshipModule;
				// Unlike the N-SET, every patient, scheduled-step and station attribute is flagged
				// for sending, and each GetAppend call makes sure a nested item exists whose flags
				// can be set.
				relationshipModule.ScheduledStepAttributesSequence.Mandatory = Mandatories.Optional;
				PerformedProcedureStepRelationship.ScheduledStepAttributesSequence.Item attributesItem = relationshipModule.GetAppend_ScheduledStepAttributesSequence();
				attributesItem.StudyInstanceUID.Mandatory = Mandatories.Optional;
				attributesItem.ReferencedStudySequence.Mandatory = Mandatories.Optional;
				PerformedProcedureStepRelationship.ScheduledStepAttributesSequence.ReferencedStudySequence.Item studyItem = attributesItem.GetAppend_ReferencedStudySequence();
				studyItem.ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
				studyItem.ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
				attributesItem.AccessionNumber.Mandatory = Mandatories.ReqEmpty;
				attributesItem.PlacerOrderNumberImagingServiceRequest.Mandatory = Mandatories.ReqEmpty;
				attributesItem.FillerOrderNumberImagingServiceRequest.Mandatory = Mandatories.ReqEmpty;
				attributesItem.RequestedProcedureID.Mandatory = Mandatories.ReqEmpty;
				attributesItem.RequestedProcedureCodeSequence.Mandatory = Mandatories.ReqEmpty;
				attributesItem.RequestedProcedureDescription.Mandatory = Mandatories.ReqEmpty;
				attributesItem.ScheduledProcedureStepID.Mandatory = Mandatories.ReqEmpty;
				attributesItem.ScheduledProcedureStepDescription.Mandatory = Mandatories.ReqEmpty;
				attributesItem.ScheduledProtocolCodeSequence.Mandatory = Mandatories.Optional;
				PerformedProcedureStepRelationship.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item codeItem = attributesItem.GetAppend_RequestedProcedureCodeSequence();
				codeItem.CodeValue.Mandatory = Mandatories.ReqEmpty;
				codeItem.CodingSchemeDesignator.Mandatory = Mandatories.ReqEmpty;
				codeItem.CodingSchemeVersion.Mandatory = Mandatories.ReqEmpty;
				codeItem.CodeMeaning.Mandatory = Mandatories.ReqEmpty;
				relationshipModule.PatientsName.Mandatory = Mandatories.ReqEmpty;
				relationshipModule.PatientID.Mandatory = Mandatories.ReqEmpty;
				relationshipModule.IssuerOfPatientID.Mandatory = Mandatories.ReqEmpty;
				relationshipModule.PatientsBirthDate.Mandatory = Mandatories.ReqEmpty;
				relationshipModule.PatientsSex.Mandatory = Mandatories.ReqEmpty;
				relationshipModule.ReferencedPatientSequence.Mandatory = Mandatories.Optional;
				PerformedProcedureStepRelationship.ReferencedPatientSequence.Item patientItem = relationshipModule.GetAppend_ReferencedPatientSequence();
				patientItem.ReferencedSOPClassUID.Mandatory = Mandatories.ReqEmpty;
				patientItem.ReferencedSOPInstanceUID.Mandatory = Mandatories.ReqEmpty;
				CPerformedProcedureStepInformationModule infoModule = PerformedProcedureStepInformationModule;
				infoModule.PerformedProcedureStepID.Mandatory = Mandatories.Optional;
				infoModule.PerformedStationAETitle.Mandatory = Mandatories.Optional;
				infoModule.PerformedStationName.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedLocation.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedProcedureStepStartDate.Mandatory = Mandatories.Optional;
				infoModule.PerformedProcedureStepStartTime.Mandatory = Mandatories.Optional;
				infoModule.PerformedProcedureStepStatus.Mandatory = Mandatories.Optional;
				infoModule.PerformedProcedureStepDescription.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedProcedureTypeDescription.Mandatory = Mandatories.ReqEmpty;
				infoModule.ProcedureCodeSequence.Mandatory = Mandatories.Optional;
				PerformedProcedureStepInformation.ProcedureCodeSequence.Item procedureItem = infoModule.GetAppend_ProcedureCodeSequence();
				procedureItem.CodeValue.Mandatory = Mandatories.ReqEmpty;
				procedureItem.CodingSchemeDesignator.Mandatory = Mandatories.ReqEmpty;
				procedureItem.CodingSchemeVersion.Mandatory = Mandatories.ReqEmpty;
				procedureItem.CodeMeaning.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedProcedureStepEndDate.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedProcedureStepEndTime.Mandatory = Mandatories.ReqEmpty;
				infoModule.CommentsOnThePerformedProcedureStep.Mandatory = Mandatories.ReqEmpty;
				infoModule.PerformedProcedureStepDiscontinuationReasonCodeSequence.Mandatory = Mandatories.Optional;
				PerformedProcedureStepInformation.PerformedProcedureStepDiscontinuationReasonCodeSequence.Item discontinuationItem = infoModule.GetAppend_PerformedProcedureStepDiscontinuationReasonCodeSequence();
				discontinuationItem.CodeValue.Mandatory = Mandatories.ReqEmpty;
				discontinuationItem.CodingSchemeDesignator.Mandatory = Mandatories.ReqEmpty;
				discontinuationItem.CodingSchemeVersion.Mandatory = Mandatories.ReqEmpty;
				discontinuationItem.CodeMeaning.Mandatory = Mandatories.ReqEmpty;
				CImageAcquisitionResultsModule imageModule = ImageAcquisitionResultsModule;
				imageModule.Modality.Mandatory = Mandatories.Optional;
				imageModule.StudyID.Mandatory = Mandatories.ReqEmpty;
				imageModule.PerformedProtocolCodeSequence.Mandatory = Mandatories.ReqEmpty;
				imageModule.PerformedSeriesSequence.Mandatory = Mandatories.ReqEmpty;
				// Refreshes m_MessageId before it is handed to scu, as in the N-SET.
				GetMessageId();
				if (m_SOPInstanceUID == null)
				{
					m_SOPInstanceUID = Unique.CreateUniqueUID();
				}
				// An ID loaded or set by the caller is kept; the fixed default is used only when
				// the ID element is still empty.
				if (PerformedProcedureStepInformationModule.PerformedProcedureStepID.Count == 0)
				{
					PerformedProcedureStepInformationModule.Set_PerformedProcedureStepID("PRIRIREN Reviewer Import");
				}
				SetPerformedProtocolCodeSequence();
				m_ModalityPerformedProcedureStepIOD.SOPCommon.Set_SOPClassUID("1.2.840.10008.3.1.2.3.3");
				m_ModalityPerformedProcedureStepIOD.SOPCommon.Set_SOPInstanceUID(m_SOPInstanceUID);
				// The station AE title is always this side's calling AE title and replaces any
				// value set earlier.
				PerformedProcedureStepInformationModule.Set_PerformedStationAETitle(m_CallingAeTitle);
				scu.MessageId = m_MessageId;
				// Here validation runs before Connect, so a failing IOD throws before any network
				// connection is opened.
				if (validate)
				{
					m_ModalityPerformedProcedureStepIOD.Validate();
				}
				scu.Connect("1.2.840.10008.3.1.2.3.3");
				return scu.SendNCreate(m_SOPInstanceUID, m_ModalityPerformedProcedureStepIOD);
			}
		}
		/// <summary>
		/// First non-empty value wins: the method copies it and returns true when the module field
		/// is empty, returns false when the value matches, and throws on a different value. For
		/// names A, A, B this gives true, false, then an exception; a missing or empty element
		/// gives false and changes nothing.
		/// </summary>
		private bool LoadPatientName(Sequence s)
		{
			bool changed = false;
			// 0x00100010 is Patient's Name; an element found under that tag that is not a PN
			// throws InvalidCastException.
			PN ele = (PN)s.FindElement(0x00100010);
			if (ele != null && ele.Count > 0)
			{
				if (PerformedProcedureStepRelationshipModule.PatientsName.Count == 0)
				{
					ele.CopyTo(PerformedProcedureStepRelationshipModule.PatientsName);
					changed = true;
				}
				else if (!PerformedProcedureStepRelationshipModule.PatientsName.CompareTo(ele))
				{
					throw new ApplicationException("SCUImportProcedureStep.LoadPatientName. PatientName Mismatch");
				}
			}
			return changed;
		}
		/// <summary>
		/// Same first-wins rule as LoadPatientName, applied to Patient ID (0010,0020).
		/// </summary>
		private bool LoadPatientID(Sequence s)
		{
			bool changed = false;
			LO ele = (LO)s.FindElement(0x00100020);
			if (ele != null && ele.Count > 0)
			{
				if (PerformedProcedureStepRelationshipModule.PatientID.Count == 0)
				{
					ele.CopyTo(PerformedProcedureStepRelationshipModule.PatientID);
					changed = true;
				}
				else if (!PerformedProcedureStepRelationshipModule.PatientID.CompareTo(ele))
				{
					throw new ApplicationException("SCUImportProcedureStep.LoadPatientID. PatientID Mismatch");
				}
			}
			return changed;
		}
		/// <summary>
		/// Same first-wins rule, applied to Patient's Birth Date (0010,0030).
		/// </summary>
		private bool LoadPatientsBirthDate(Sequence s)
		{
			bool changed = false;
			DA ele = (DA)s.FindElement(0x00100030);
			if (ele != null && ele.Count > 0)
			{
				if (PerformedProcedureStepRelationshipModule.PatientsBirthDate.Count == 0)
				{
					ele.CopyTo(PerformedProcedureStepRelationshipModule.PatientsBirthDate);
					changed = true;
				}
				else if (!PerformedProcedureStepRelationshipModule.PatientsBirthDate.CompareTo(ele))
				{
					throw new ApplicationException("SCUImportProcedureStep.LoadPatientsBirthDate. PatientsBirthDate Mismatch");
				}
			}
			return changed;
		}
		/// <summary>
		/// Same first-wins rule, applied to Patient's Sex (0010,0040).
		/// </summary>
		private bool LoadPatientsSex(Sequence s)
		{
			bool changed = false;
			CS ele = (CS)s.FindElement(0x00100040);
			if (ele != null && ele.Count > 0)
			{
				if (PerformedProcedureStepRelationshipModule.PatientsSex.Count == 0)
				{
					ele.CopyTo(PerformedProcedureStepRelationshipModule.PatientsSex);
					changed = true;
				}
				else if (!PerformedProcedureStepRelationshipModule.PatientsSex.CompareTo(ele))
				{
					throw new ApplicationException("SCUImportProcedureStep.LoadPatientsSex. PatientsSex Mismatch");
				}
			}
			return changed;
		}
		/// <summary>
		/// Rebuilds the sequence as one item from the dataset's SOP Class UID (0008,0016) and SOP
		/// Instance UID (0008,0018); both elements must be present in s. It is only called from the
		/// load that first sets the patient name.
		/// </summary>
		private void LoadReferencedPatientSequence(Sequence s)
		{
			PerformedProcedureStepRelationshipModule.ReferencedPatientSequence.Clear();
			PerformedProcedureStepRelationship.ReferencedPatientSequence.Item item = PerformedProcedureStepRelationshipModule.ReferencedPatientSequence.Append();
			((UI)s.FindElement(0x00080016)).CopyDataTo(item.ReferencedSOPClassUID);
			((UI)s.FindElement(0x00080018)).CopyDataTo(item.ReferencedSOPInstanceUID);
		}
		/// <summary>
		/// Same first-wins rule, applied to Modality (0008,0060) in the image acquisition results
		/// module.
		/// </summary>
		private bool LoadModality(Sequence s)
		{
			bool changed = false;
			CS ele = (CS)s.FindElement(0x00080060);
			if (ele != null && ele.Count > 0)
			{
				if (ImageAcquisitionResultsModule.Modality.Count == 0)
				{
					ele.CopyTo(ImageAcquisitionResultsModule.Modality);
					changed = true;
				}
				else if (!ImageAcquisitionResultsModule.Modality.CompareTo(ele))
				{
					throw new ApplicationException("SCUImportProcedureStep.LoadModality. Modality Mismatch");
				}
			}
			return changed;
		}
		/// <summary>
		/// Same first-wins rule, applied to Study ID (0020,0010).
		/// </summary>
		private bool LoadStudyID(Sequence s)
		{
			bool changed = false;
			SH ele = (SH)s.FindElement(0x00200010);
			if (ele != null && ele.Count > 0)
			{
				if (ImageAcquisitionResultsModule.StudyID.Count == 0)
				{
					ele.CopyTo(ImageAcquisitionResultsModule.StudyID);
					changed = true;
				}
				else if (!ImageAcquisitionResultsModule.StudyID.CompareTo(ele))
				{
					throw new ApplicationException("SCUImportProcedureStep.LoadStudyID. StudyID Mismatch");
				}
			}
			return changed;
		}
		/// <summary>
		/// Fills the scheduled step item only while the sequence is empty, so only the first loaded
		/// dataset supplies it and later calls change nothing. It always returns true. Study
		/// Instance UID (0020,000D) and Accession Number (0008,0050) are cast and copied directly,
		/// so both must be present.
		/// </summary>
		private bool LoadScheduledStepAttributesSequence(Sequence iodSeq, Sequence worklistSeq)
		{
			PerformedProcedureStepRelationship.ScheduledStepAttributesSequence.Item myItem = null;
			if (PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.Count == 0)
			{
				myItem = PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.Append();
				((UI)iodSeq.FindElement(0x0020000D)).CopyTo(myItem.StudyInstanceUID);
				((SH)iodSeq.FindElement(0x080050)).CopyTo(myItem.AccessionNumber);
				// The requested and scheduled procedure IDs and descriptions come from the request
				// attributes item of the dataset's General Series module, not from the worklist.
				CGeneralSeriesModule mod = new CGeneralSeriesModule();
				mod.Read(iodSeq);
				GeneralSeries.RequestAttributesSequence.Item attributesItem = mod.GetAppend_RequestAttributesSequence();
				attributesItem.RequestedProcedureID.CopyDataTo(myItem.RequestedProcedureID);
				attributesItem.RequestedProcedureDescription.CopyDataTo(myItem.RequestedProcedureDescription);
				attributesItem.ScheduledProcedureStepID.CopyDataTo(myItem.ScheduledProcedureStepID);
				attributesItem.ScheduledProcedureStepDescription.CopyDataTo(myItem.ScheduledProcedureStepDescription);
				PerformedProcedureStepRelationship.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.Item codeItem = null;
				// The protocol code comes from the worklist's scheduled procedure step. Code
				// value, scheme designator and meaning are copied, but the coding scheme version
				// is not.
				if (myItem.ScheduledProtocolCodeSequence.Count == 0)
				{
					codeItem = myItem.ScheduledProtocolCodeSequence.Append();
					CScheduledProcedureStepModule schedMod = new CScheduledProcedureStepModule();
					schedMod.Read(worklistSeq);
					ScheduledProcedureStep.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.Item protocolItem = schedMod.GetAppend_ScheduledProcedureStepSequence().GetAppend_ScheduledProtocolCodeSequence();
					protocolItem.CodeValue.CopyDataTo(codeItem.CodeValue);
					protocolItem.CodingSchemeDesignator.CopyDataTo(codeItem.CodingSchemeDesignator);
					protocolItem.CodeMeaning.CopyDataTo(codeItem.CodeMeaning);
				}
				PerformedProcedureStepRelationship.ScheduledStepAttributesSequence.ReferencedStudySequence.Item refItem = null;
				// A referenced study item is appended only when the worklist's requested procedure
				// module has a first referenced study; otherwise the sequence stays empty.
				if (myItem.ReferencedStudySequence.Count == 0)
				{
					CRequestedProcedureModule reqMod = new CRequestedProcedureModule();
					reqMod.Read(worklistSeq);
					RequestedProcedure.ReferencedStudySequence.Item rsItem = reqMod.GetFirst_ReferencedStudySequence(null);
					if (rsItem != null)
					{
						refItem = myItem.ReferencedStudySequence.Append();
						rsItem.ReferencedSOPClassUID.CopyDataTo(refItem.ReferencedSOPClassUID);
						rsItem.ReferencedSOPInstanceUID.CopyDataTo(refItem.ReferencedSOPInstanceUID);
					}
				}
			}
			else
			{
				myItem = PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence[0];
			}
			return true;
		}
		/// <summary>
		/// Keeps one series item for each series UID, in the order first loaded. Each call appends
		/// the image to the item of its own series, unless that item already lists it.
		/// </summary>
		private bool LoadPerformedSeriesSequence(Sequence s)
		{
			// Example: loading image a1 of series S1, then a2 of S1, then b1 of S2, then a1 again
			// gives S1 with [a1, a2] and S2 with [b1]; the repeated a1 returns at the duplicate
			// check.
			ImageAcquisitionResults.PerformedSeriesSequence.Item mine = null;
			for (int i = 0; i < ImageAcquisitionResultsModule.PerformedSeriesSequence.Count; i++)
			{
				// Matches series by Series Instance UID (0020,000E) across all items; a new series
				// item is appended only when none matches.
				if (ImageAcquisitionResultsModule.PerformedSeriesSequence[i].SeriesInstanceUID.CompareTo(s.FindElement(0x0020000E)))
				{
					mine = ImageAcquisitionResultsModule.PerformedSeriesSequence[i];
				}
			}
			if (mine == null)
			{
				mine = ImageAcquisitionResultsModule.PerformedSeriesSequence.Append();
				((UI)s.FindElement(0x0020000E)).CopyTo(mine.SeriesInstanceUID);
			}
			foreach (ImageAcquisitionResults.PerformedSeriesSequence.ReferencedImageSequence.Item listed in mine.ReferencedImageSequence)
			{
				// Duplicates are found by comparing the string forms of the listed and incoming
				// SOP Instance UIDs (0008,0018).
				if (listed.ReferencedSOPInstanceUID.ToString() == s.FindElement(0x00080018).ToString())
				{
					return true;
				}
			}
			ImageAcquisitionResults.PerformedSeriesSequence.ReferencedImageSequence.Item refImgItem = null;
			refImgItem = mine.ReferencedImageSequence.Append();
			((UI)s.FindElement(0x00080016)).CopyDataTo(refImgItem.ReferencedSOPClassUID);
			((UI)s.FindElement(0x00080018)).CopyDataTo(refImgItem.ReferencedSOPInstanceUID);
			return true;
		}
		/// <summary>
		/// Only the first call fills the procedure code, copying value, designator and meaning from
		/// the worklist's requested procedure code; later calls leave it as is and still return
		/// true.
		/// </summary>
		private bool LoadProcedureCodeSequence(Sequence worklistSeq)
		{
			PerformedProcedureStepInformation.ProcedureCodeSequence.Item mine = null;
			if (PerformedProcedureStepInformationModule.ProcedureCodeSequence.Count == 0)
			{
				mine = PerformedProcedureStepInformationModule.ProcedureCodeSequence.Append();
				CRequestedProcedureModule m = new CRequestedProcedureModule();
				m.Read(worklistSeq);
				RequestedProcedure.RequestedProcedureCodeSequence.Item rpc = m.GetAppend_RequestedProcedureCodeSequence();
				rpc.CodeValue.CopyTo(mine.CodeValue);
				rpc.CodingSchemeDesignator.CopyTo(mine.CodingSchemeDesignator);
				rpc.CodeMeaning.CopyTo(mine.CodeMeaning);
			}
			else
			{
				mine = PerformedProcedureStepInformationModule.ProcedureCodeSequence[0];
			}
			return true;
		}
		/// <summary>
		/// Unlike the patient fields, this has no mismatch check: each call copies the dataset's
		/// Performed Procedure Step Description into the info module.
		/// </summary>
		private bool LoadPerformedProcedureStepDescription(Sequence resultantSeq)
		{
			CGeneralSeriesModule mod = new CGeneralSeriesModule();
			mod.Read(resultantSeq);
			mod.PerformedProcedureStepDescription.CopyDataTo(PerformedProcedureStepInformationModule.PerformedProcedureStepDescription);
			return true;
		}
		/// <summary>
		/// Call once per imported image, before the send that should carry its data. A mismatch
		/// exception stops the rest of that call, while fields copied earlier in the same call stay
		/// in the IOD.
		/// </summary>
		public void LoadSOPInstance(Sequence resultantSeq, Sequence worklistSeq)
		{
			// The referenced patient sequence is rebuilt only on the call that first stores a
			// patient name, so it always describes that first named dataset.
			if (LoadPatientName(resultantSeq))
			{
				LoadReferencedPatientSequence(resultantSeq);
			}
			LoadPatientID(resultantSeq);
			LoadPatientsBirthDate(resultantSeq);
			LoadPatientsSex(resultantSeq);
			// IRWF001
			LoadScheduledStepAttributesSequence(resultantSeq, worklistSeq);
			// Like the scheduled step attributes above, the procedure code is taken from the
			// worklist of the first call only.
			LoadProcedureCodeSequence(worklistSeq);

			LoadModality(resultantSeq);
			LoadStudyID(resultantSeq);
			// The series list grows with every call, while modality and study ID stay fixed after
			// the first non-empty values.
			LoadPerformedSeriesSequence(resultantSeq);
			LoadPerformedProcedureStepDescription(resultantSeq);
		}
	}
}
