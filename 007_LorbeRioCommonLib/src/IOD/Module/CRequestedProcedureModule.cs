/*
 * Holds the fields of a DICOM requested procedure module as typed data elements and sequence
 * collections, and moves them between those fields and a DataElement.Sequence message. The
 * constructor builds every field through Create and marks each scalar element Optional. Read walks
 * the message's groups and sends each element, by group number and element number, into the
 * matching field. DoWrite adds back only the fields whose Mandatory setting and value count allow
 * it. Set_, GetFirst_ and GetAppend_ give single-value access to fields that can hold many values,
 * and Validate, DoWrite, CopyTo and Dump visit the fields in the same declaration order.
 */
using System;
using System.Text;

using LorbeRio.Config.Lib;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Requested Procedure Module
	/// </summary>
	public class CRequestedProcedureModule : IODModuleBase
	{
		/// <summary>
		/// Short-string element holding the procedure ID. Like every field in this class it stays
		/// null until Create runs from the constructor, so every accessor below depends on
		/// construction having finished.
		/// </summary>
		private DataElement.SH m_RequestedProcedureID;
		/// <summary>
		/// Returns the live element object, not a copy, so values changed through this property are
		/// the ones DoWrite, Validate and Dump later see.
		/// </summary>
		public DataElement.SH RequestedProcedureID { get { return m_RequestedProcedureID;} }
		/// <summary>
		/// Empty clears all held values and Count = 1 makes room for exactly one, so index 0 exists
		/// for the assignment. Any earlier multi-value content is dropped: a field holding "A" and
		/// "B" holds only the new value after this call.
		/// </summary>
		public void Set_RequestedProcedureID(string value) {
			m_RequestedProcedureID.Empty();
			m_RequestedProcedureID.Count = 1;
			m_RequestedProcedureID[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element holds no values, so absence is not an error here.
		/// When several values are held, only the first one is returned and the rest are ignored.
		/// </summary>
		public string GetFirst_RequestedProcedureID(string defaultValue) {
			if (m_RequestedProcedureID.Count == 0) { return defaultValue; }
			return m_RequestedProcedureID[0];
		}
		/// <summary>
		/// Throws ApplicationException naming the field when no value is held. Callers for whom
		/// absence is normal should use the defaultValue overload instead of catching this.
		/// </summary>
		public string GetFirst_RequestedProcedureID() {
			if (m_RequestedProcedureID.Count == 0) { throw new ApplicationException("RequestedProcedureID is empty"); }
			return m_RequestedProcedureID[0];
		}
		/// <summary>
		/// Long-string element for the reason text. Read fills it from group 0040 element 0x1002
		/// and DoWrite emits it only while its Mandatory rule allows.
		/// </summary>
		private DataElement.LO m_ReasonForTheRequestedProcedure;
		public DataElement.LO ReasonForTheRequestedProcedure { get { return m_ReasonForTheRequestedProcedure;} }
		public void Set_ReasonForTheRequestedProcedure(string value) {
			m_ReasonForTheRequestedProcedure.Empty();
			m_ReasonForTheRequestedProcedure.Count = 1;
			m_ReasonForTheRequestedProcedure[0] = value;
		}
		public string GetFirst_ReasonForTheRequestedProcedure(string defaultValue) {
			if (m_ReasonForTheRequestedProcedure.Count == 0) { return defaultValue; }
			return m_ReasonForTheRequestedProcedure[0];
		}
		public string GetFirst_ReasonForTheRequestedProcedure() {
			if (m_ReasonForTheRequestedProcedure.Count == 0) { throw new ApplicationException("ReasonForTheRequestedProcedure is empty"); }
			return m_ReasonForTheRequestedProcedure[0];
		}
		/// <summary>
		/// Long-text element for free comments. It is read from group 0040 element 0x1400 and
		/// follows the same Set_ and GetFirst_ pattern as the other string fields.
		/// </summary>
		private DataElement.LT m_RequestedProcedureComments;
		public DataElement.LT RequestedProcedureComments { get { return m_RequestedProcedureComments;} }
		public void Set_RequestedProcedureComments(string value) {
			m_RequestedProcedureComments.Empty();
			m_RequestedProcedureComments.Count = 1;
			m_RequestedProcedureComments[0] = value;
		}
		public string GetFirst_RequestedProcedureComments(string defaultValue) {
			if (m_RequestedProcedureComments.Count == 0) { return defaultValue; }
			return m_RequestedProcedureComments[0];
		}
		public string GetFirst_RequestedProcedureComments() {
			if (m_RequestedProcedureComments.Count == 0) { throw new ApplicationException("RequestedProcedureComments is empty"); }
			return m_RequestedProcedureComments[0];
		}
		/// <summary>
		/// Collection of coded-reason items. Unlike the scalar fields it has no Set_ method: items
		/// are reached through GetAppend_ and GetFirst_, and filled by Read from an SQ element.
		/// </summary>
		private RequestedProcedureModule.ReasonForRequestedProcedureCodeSequence.Collection m_ReasonForRequestedProcedureCodeSequence;
		public RequestedProcedureModule.ReasonForRequestedProcedureCodeSequence.Collection ReasonForRequestedProcedureCodeSequence { get { return m_ReasonForRequestedProcedureCodeSequence;} }
		/// <summary>
		/// Appends only when the collection is empty, then returns item 0. An empty collection gets
		/// one new item, which is returned; a second call finds Count 1, appends nothing and
		/// returns that same item. Adding a second item therefore needs the collection's own
		/// Append.
		/// </summary>
		public RequestedProcedureModule.ReasonForRequestedProcedureCodeSequence.Item GetAppend_ReasonForRequestedProcedureCodeSequence() {
			if (m_ReasonForRequestedProcedureCodeSequence.Count == 0) { m_ReasonForRequestedProcedureCodeSequence.Append(); }
			return m_ReasonForRequestedProcedureCodeSequence[0];
		}
		/// <summary>
		/// Throwing overload: raises ApplicationException when no item exists, and never creates
		/// one, unlike GetAppend_.
		/// </summary>
		public RequestedProcedureModule.ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence() {
			if (m_ReasonForRequestedProcedureCodeSequence.Count == 0) { throw new ApplicationException("ReasonForRequestedProcedureCodeSequence is empty"); }
			return m_ReasonForRequestedProcedureCodeSequence[0];
		}
		/// <summary>
		/// Returns defaultValue unchanged when the collection is empty. The default is not added to
		/// the collection, so later reads still find it empty.
		/// </summary>
		public RequestedProcedureModule.ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence(RequestedProcedureModule.ReasonForRequestedProcedureCodeSequence.Item defaultValue) {
			if (m_ReasonForRequestedProcedureCodeSequence.Count == 0) { return defaultValue; }
			return m_ReasonForRequestedProcedureCodeSequence[0];
		}
		/// <summary>
		/// Collection of procedure code items. Unlike most fields here, Read fills it from group
		/// 0032 (element 0x1064) rather than group 0040.
		/// </summary>
		private RequestedProcedureModule.RequestedProcedureCodeSequence.Collection m_RequestedProcedureCodeSequence;
		public RequestedProcedureModule.RequestedProcedureCodeSequence.Collection RequestedProcedureCodeSequence { get { return m_RequestedProcedureCodeSequence;} }
		public RequestedProcedureModule.RequestedProcedureCodeSequence.Item GetAppend_RequestedProcedureCodeSequence() {
			if (m_RequestedProcedureCodeSequence.Count == 0) { m_RequestedProcedureCodeSequence.Append(); }
			return m_RequestedProcedureCodeSequence[0];
		}
		public RequestedProcedureModule.RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence() {
			if (m_RequestedProcedureCodeSequence.Count == 0) { throw new ApplicationException("RequestedProcedureCodeSequence is empty"); }
			return m_RequestedProcedureCodeSequence[0];
		}
		public RequestedProcedureModule.RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence(RequestedProcedureModule.RequestedProcedureCodeSequence.Item defaultValue) {
			if (m_RequestedProcedureCodeSequence.Count == 0) { return defaultValue; }
			return m_RequestedProcedureCodeSequence[0];
		}
		/// <summary>
		/// UID element for the study. Read takes it from group 0020 element 0x000d, the only
		/// element read from that group.
		/// </summary>
		private DataElement.UI m_StudyInstanceUID;
		public DataElement.UI StudyInstanceUID { get { return m_StudyInstanceUID;} }
		public void Set_StudyInstanceUID(string value) {
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			m_StudyInstanceUID[0] = value;
		}
		public string GetFirst_StudyInstanceUID(string defaultValue) {
			if (m_StudyInstanceUID.Count == 0) { return defaultValue; }
			return m_StudyInstanceUID[0];
		}
		public string GetFirst_StudyInstanceUID() {
			if (m_StudyInstanceUID.Count == 0) { throw new ApplicationException("StudyInstanceUID is empty"); }
			return m_StudyInstanceUID[0];
		}
		/// <summary>
		/// Date element whose values are DicomDateTime objects rather than strings. Read takes it
		/// and StudyTime from group 0008.
		/// </summary>
		private DataElement.DA m_StudyDate;
		public DataElement.DA StudyDate { get { return m_StudyDate;} }
		/// <summary>
		/// Same replace-with-one-value rule as the string setters, but the value is a
		/// DicomDateTime, so date content is held in that type rather than as raw text.
		/// </summary>
		public void Set_StudyDate(DataElement.DicomDateTime value) {
			m_StudyDate.Empty();
			m_StudyDate.Count = 1;
			m_StudyDate[0] = value;
		}
		public DataElement.DicomDateTime GetFirst_StudyDate(DataElement.DicomDateTime defaultValue) {
			if (m_StudyDate.Count == 0) { return defaultValue; }
			return m_StudyDate[0];
		}
		public DataElement.DicomDateTime GetFirst_StudyDate() {
			if (m_StudyDate.Count == 0) { throw new ApplicationException("StudyDate is empty"); }
			return m_StudyDate[0];
		}
		/// <summary>
		/// Time element, also typed as DicomDateTime. Date and time are kept as two separate
		/// elements, each with its own DicomDateTime value, and they are not combined anywhere in
		/// this class.
		/// </summary>
		private DataElement.TM m_StudyTime;
		public DataElement.TM StudyTime { get { return m_StudyTime;} }
		public void Set_StudyTime(DataElement.DicomDateTime value) {
			m_StudyTime.Empty();
			m_StudyTime.Count = 1;
			m_StudyTime[0] = value;
		}
		public DataElement.DicomDateTime GetFirst_StudyTime(DataElement.DicomDateTime defaultValue) {
			if (m_StudyTime.Count == 0) { return defaultValue; }
			return m_StudyTime[0];
		}
		public DataElement.DicomDateTime GetFirst_StudyTime() {
			if (m_StudyTime.Count == 0) { throw new ApplicationException("StudyTime is empty"); }
			return m_StudyTime[0];
		}
		/// <summary>
		/// Collection of referenced-study items, read from group 0008 element 0x1110 only when that
		/// element arrives as an SQ.
		/// </summary>
		private RequestedProcedureModule.ReferencedStudySequence.Collection m_ReferencedStudySequence;
		public RequestedProcedureModule.ReferencedStudySequence.Collection ReferencedStudySequence { get { return m_ReferencedStudySequence;} }
		public RequestedProcedureModule.ReferencedStudySequence.Item GetAppend_ReferencedStudySequence() {
			if (m_ReferencedStudySequence.Count == 0) { m_ReferencedStudySequence.Append(); }
			return m_ReferencedStudySequence[0];
		}
		public RequestedProcedureModule.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence() {
			if (m_ReferencedStudySequence.Count == 0) { throw new ApplicationException("ReferencedStudySequence is empty"); }
			return m_ReferencedStudySequence[0];
		}
		public RequestedProcedureModule.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence(RequestedProcedureModule.ReferencedStudySequence.Item defaultValue) {
			if (m_ReferencedStudySequence.Count == 0) { return defaultValue; }
			return m_ReferencedStudySequence[0];
		}
		/// <summary>
		/// Long-string description, read from group 0032 element 0x1060 together with the procedure
		/// code sequence.
		/// </summary>
		private DataElement.LO m_RequestedProcedureDescription;
		public DataElement.LO RequestedProcedureDescription { get { return m_RequestedProcedureDescription;} }
		public void Set_RequestedProcedureDescription(string value) {
			m_RequestedProcedureDescription.Empty();
			m_RequestedProcedureDescription.Count = 1;
			m_RequestedProcedureDescription[0] = value;
		}
		public string GetFirst_RequestedProcedureDescription(string defaultValue) {
			if (m_RequestedProcedureDescription.Count == 0) { return defaultValue; }
			return m_RequestedProcedureDescription[0];
		}
		public string GetFirst_RequestedProcedureDescription() {
			if (m_RequestedProcedureDescription.Count == 0) { throw new ApplicationException("RequestedProcedureDescription is empty"); }
			return m_RequestedProcedureDescription[0];
		}
		/// <summary>
		/// Short-string procedure priority, read from group 0040 element 0x1003. It is a separate
		/// element from ReportingPriority, with its own tag and value.
		/// </summary>
		private DataElement.SH m_RequestedProcedurePriority;
		public DataElement.SH RequestedProcedurePriority { get { return m_RequestedProcedurePriority;} }
		public void Set_RequestedProcedurePriority(string value) {
			m_RequestedProcedurePriority.Empty();
			m_RequestedProcedurePriority.Count = 1;
			m_RequestedProcedurePriority[0] = value;
		}
		public string GetFirst_RequestedProcedurePriority(string defaultValue) {
			if (m_RequestedProcedurePriority.Count == 0) { return defaultValue; }
			return m_RequestedProcedurePriority[0];
		}
		public string GetFirst_RequestedProcedurePriority() {
			if (m_RequestedProcedurePriority.Count == 0) { throw new ApplicationException("RequestedProcedurePriority is empty"); }
			return m_RequestedProcedurePriority[0];
		}
		/// <summary>
		/// Long-string transport arrangements, read from group 0040 element 0x1004.
		/// </summary>
		private DataElement.LO m_PatientTransportArrangements;
		public DataElement.LO PatientTransportArrangements { get { return m_PatientTransportArrangements;} }
		public void Set_PatientTransportArrangements(string value) {
			m_PatientTransportArrangements.Empty();
			m_PatientTransportArrangements.Count = 1;
			m_PatientTransportArrangements[0] = value;
		}
		public string GetFirst_PatientTransportArrangements(string defaultValue) {
			if (m_PatientTransportArrangements.Count == 0) { return defaultValue; }
			return m_PatientTransportArrangements[0];
		}
		public string GetFirst_PatientTransportArrangements() {
			if (m_PatientTransportArrangements.Count == 0) { throw new ApplicationException("PatientTransportArrangements is empty"); }
			return m_PatientTransportArrangements[0];
		}
		/// <summary>
		/// Long-string location, read from group 0040 element 0x1005.
		/// </summary>
		private DataElement.LO m_RequestedProcedureLocation;
		public DataElement.LO RequestedProcedureLocation { get { return m_RequestedProcedureLocation;} }
		public void Set_RequestedProcedureLocation(string value) {
			m_RequestedProcedureLocation.Empty();
			m_RequestedProcedureLocation.Count = 1;
			m_RequestedProcedureLocation[0] = value;
		}
		public string GetFirst_RequestedProcedureLocation(string defaultValue) {
			if (m_RequestedProcedureLocation.Count == 0) { return defaultValue; }
			return m_RequestedProcedureLocation[0];
		}
		public string GetFirst_RequestedProcedureLocation() {
			if (m_RequestedProcedureLocation.Count == 0) { throw new ApplicationException("RequestedProcedureLocation is empty"); }
			return m_RequestedProcedureLocation[0];
		}
		/// <summary>
		/// Long-string confidentiality value, read from group 0040 element 0x1008.
		/// </summary>
		private DataElement.LO m_ConfidentialityCode;
		public DataElement.LO ConfidentialityCode { get { return m_ConfidentialityCode;} }
		public void Set_ConfidentialityCode(string value) {
			m_ConfidentialityCode.Empty();
			m_ConfidentialityCode.Count = 1;
			m_ConfidentialityCode[0] = value;
		}
		public string GetFirst_ConfidentialityCode(string defaultValue) {
			if (m_ConfidentialityCode.Count == 0) { return defaultValue; }
			return m_ConfidentialityCode[0];
		}
		public string GetFirst_ConfidentialityCode() {
			if (m_ConfidentialityCode.Count == 0) { throw new ApplicationException("ConfidentialityCode is empty"); }
			return m_ConfidentialityCode[0];
		}
		/// <summary>
		/// Short-string reporting priority, read from group 0040 element 0x1009. It is independent
		/// of RequestedProcedurePriority, so setting one leaves the other unchanged.
		/// </summary>
		private DataElement.SH m_ReportingPriority;
		public DataElement.SH ReportingPriority { get { return m_ReportingPriority;} }
		public void Set_ReportingPriority(string value) {
			m_ReportingPriority.Empty();
			m_ReportingPriority.Count = 1;
			m_ReportingPriority[0] = value;
		}
		public string GetFirst_ReportingPriority(string defaultValue) {
			if (m_ReportingPriority.Count == 0) { return defaultValue; }
			return m_ReportingPriority[0];
		}
		public string GetFirst_ReportingPriority() {
			if (m_ReportingPriority.Count == 0) { throw new ApplicationException("ReportingPriority is empty"); }
			return m_ReportingPriority[0];
		}
		/// <summary>
		/// Person-name element whose values are PersonName objects, so its Set_ and GetFirst_
		/// methods take and return PersonName rather than string.
		/// </summary>
		private DataElement.PN m_NamesOfIntendedRecipientsOfResults;
		public DataElement.PN NamesOfIntendedRecipientsOfResults { get { return m_NamesOfIntendedRecipientsOfResults;} }
		public void Set_NamesOfIntendedRecipientsOfResults(DataElement.PersonName value) {
			m_NamesOfIntendedRecipientsOfResults.Empty();
			m_NamesOfIntendedRecipientsOfResults.Count = 1;
			m_NamesOfIntendedRecipientsOfResults[0] = value;
		}
		public DataElement.PersonName GetFirst_NamesOfIntendedRecipientsOfResults(DataElement.PersonName defaultValue) {
			if (m_NamesOfIntendedRecipientsOfResults.Count == 0) { return defaultValue; }
			return m_NamesOfIntendedRecipientsOfResults[0];
		}
		public DataElement.PersonName GetFirst_NamesOfIntendedRecipientsOfResults() {
			if (m_NamesOfIntendedRecipientsOfResults.Count == 0) { throw new ApplicationException("NamesOfIntendedRecipientsOfResults is empty"); }
			return m_NamesOfIntendedRecipientsOfResults[0];
		}
		/// <summary>
		/// Collection of recipient identification items, read from group 0040 element 0x1011 when
		/// that element is an SQ.
		/// </summary>
		private RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.Collection m_IntendedRecipientsOfResultsIdentificationSequence;
		public RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.Collection IntendedRecipientsOfResultsIdentificationSequence { get { return m_IntendedRecipientsOfResultsIdentificationSequence;} }
		public RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.Item GetAppend_IntendedRecipientsOfResultsIdentificationSequence() {
			if (m_IntendedRecipientsOfResultsIdentificationSequence.Count == 0) { m_IntendedRecipientsOfResultsIdentificationSequence.Append(); }
			return m_IntendedRecipientsOfResultsIdentificationSequence[0];
		}
		public RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.Item GetFirst_IntendedRecipientsOfResultsIdentificationSequence() {
			if (m_IntendedRecipientsOfResultsIdentificationSequence.Count == 0) { throw new ApplicationException("IntendedRecipientsOfResultsIdentificationSequence is empty"); }
			return m_IntendedRecipientsOfResultsIdentificationSequence[0];
		}
		public RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.Item GetFirst_IntendedRecipientsOfResultsIdentificationSequence(RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.Item defaultValue) {
			if (m_IntendedRecipientsOfResultsIdentificationSequence.Count == 0) { return defaultValue; }
			return m_IntendedRecipientsOfResultsIdentificationSequence[0];
		}

		/// <summary>
		/// The base constructor runs first and then Create. Without Create every field would be
		/// null, and the first accessor call, Read or DoWrite would fail on a null reference.
		/// </summary>
		public CRequestedProcedureModule()
			: base() {
			Create();
		}
		// Create
		private void Create()
		{
			// Each scalar element is constructed with its DicomTag and then set to Optional. Under
			// Optional, DoWrite emits the element only when it holds at least one value.
			m_RequestedProcedureID = new DataElement.SH(DataElement.DicomTag.RequestedProcedureID);
			m_RequestedProcedureID.Mandatory = DataElement.Mandatories.Optional;
			m_ReasonForTheRequestedProcedure = new DataElement.LO(DataElement.DicomTag.ReasonForTheRequestedProcedure);
			m_ReasonForTheRequestedProcedure.Mandatory = DataElement.Mandatories.Optional;
			m_RequestedProcedureComments = new DataElement.LT(DataElement.DicomTag.RequestedProcedureComments);
			m_RequestedProcedureComments.Mandatory = DataElement.Mandatories.Optional;
			// Collections are built with no arguments and get no Mandatory setting here, so their
			// write behaviour depends on the Mandatory value the collection type itself carries.
			m_ReasonForRequestedProcedureCodeSequence = new RequestedProcedureModule.ReasonForRequestedProcedureCodeSequence.Collection( );
			m_RequestedProcedureCodeSequence = new RequestedProcedureModule.RequestedProcedureCodeSequence.Collection( );
			m_StudyInstanceUID = new DataElement.UI(DataElement.DicomTag.StudyInstanceUID);
			m_StudyInstanceUID.Mandatory = DataElement.Mandatories.Optional;
			m_StudyDate = new DataElement.DA(DataElement.DicomTag.StudyDate);
			m_StudyDate.Mandatory = DataElement.Mandatories.Optional;
			m_StudyTime = new DataElement.TM(DataElement.DicomTag.StudyTime);
			m_StudyTime.Mandatory = DataElement.Mandatories.Optional;
			m_ReferencedStudySequence = new RequestedProcedureModule.ReferencedStudySequence.Collection( );
			m_RequestedProcedureDescription = new DataElement.LO(DataElement.DicomTag.RequestedProcedureDescription);
			m_RequestedProcedureDescription.Mandatory = DataElement.Mandatories.Optional;
			m_RequestedProcedurePriority = new DataElement.SH(DataElement.DicomTag.RequestedProcedurePriority);
			m_RequestedProcedurePriority.Mandatory = DataElement.Mandatories.Optional;
			m_PatientTransportArrangements = new DataElement.LO(DataElement.DicomTag.PatientTransportArrangements);
			m_PatientTransportArrangements.Mandatory = DataElement.Mandatories.Optional;
			m_RequestedProcedureLocation = new DataElement.LO(DataElement.DicomTag.RequestedProcedureLocation);
			m_RequestedProcedureLocation.Mandatory = DataElement.Mandatories.Optional;
			m_ConfidentialityCode = new DataElement.LO(DataElement.DicomTag.ConfidentialityCode);
			m_ConfidentialityCode.Mandatory = DataElement.Mandatories.Optional;
			m_ReportingPriority = new DataElement.SH(DataElement.DicomTag.ReportingPriority);
			m_ReportingPriority.Mandatory = DataElement.Mandatories.Optional;
			m_NamesOfIntendedRecipientsOfResults = new DataElement.PN(DataElement.DicomTag.NamesOfIntendedRecipientsOfResults);
			m_NamesOfIntendedRecipientsOfResults.Mandatory = DataElement.Mandatories.Optional;
			m_IntendedRecipientsOfResultsIdentificationSequence = new RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.Collection( );
		}

		// Validate
		public void Validate( ) {
			// Scalar elements are checked with ValidateCount and collections with Validate, in
			// declaration order. If one check throws, the later fields are not checked.
			m_RequestedProcedureID.ValidateCount();
			m_ReasonForTheRequestedProcedure.ValidateCount();
			m_RequestedProcedureComments.ValidateCount();
			// Sequence fields hand validation to the collection, which checks its own items rather
			// than a value count.
			m_ReasonForRequestedProcedureCodeSequence.Validate();
			m_RequestedProcedureCodeSequence.Validate();
			m_StudyInstanceUID.ValidateCount();
			m_StudyDate.ValidateCount();
			m_StudyTime.ValidateCount();
			m_ReferencedStudySequence.Validate();
			m_RequestedProcedureDescription.ValidateCount();
			m_RequestedProcedurePriority.ValidateCount();
			m_PatientTransportArrangements.ValidateCount();
			m_RequestedProcedureLocation.ValidateCount();
			m_ConfidentialityCode.ValidateCount();
			m_ReportingPriority.ValidateCount();
			m_NamesOfIntendedRecipientsOfResults.ValidateCount();
			m_IntendedRecipientsOfResultsIdentificationSequence.Validate();
		}

		// Read
		private void ReadGroup0040 (Group group) {
			// The group number is already fixed by the caller, so each switch here matches on the
			// element number alone. Elements with no matching case fall through, because there is
			// no default branch.
			foreach (DataElementBase el in group) {
				switch (el.Tag.Element) {
				// The field is passed by ref, so SetDataElement can replace the field's object
				// with the incoming element. The type array lists the element classes accepted for
				// this tag.
				case 0x1001: { Type[] elType = {typeof( DataElement.SH )}; SetDataElement(ref m_RequestedProcedureID, el, elType); } break; // RequestedProcedureID
				case 0x1002: { Type[] elType = {typeof( DataElement.LO )}; SetDataElement(ref m_ReasonForTheRequestedProcedure, el, elType); } break; // ReasonForTheRequestedProcedure
				case 0x1400: { Type[] elType = {typeof( DataElement.LT )}; SetDataElement(ref m_RequestedProcedureComments, el, elType); } break; // RequestedProcedureComments
				// The collection reads its items only when the element really is an SQ. An element
				// of any other class under this tag is skipped silently and leaves the collection
				// unchanged.
				case 0x100a: { if (el is DataElement.SQ) { m_ReasonForRequestedProcedureCodeSequence.Read((DataElement.SQ)el); } } break; // ReasonForRequestedProcedureCodeSequence
				case 0x1003: { Type[] elType = {typeof( DataElement.SH )}; SetDataElement(ref m_RequestedProcedurePriority, el, elType); } break; // RequestedProcedurePriority
				case 0x1004: { Type[] elType = {typeof( DataElement.LO )}; SetDataElement(ref m_PatientTransportArrangements, el, elType); } break; // PatientTransportArrangements
				case 0x1005: { Type[] elType = {typeof( DataElement.LO )}; SetDataElement(ref m_RequestedProcedureLocation, el, elType); } break; // RequestedProcedureLocation
				case 0x1008: { Type[] elType = {typeof( DataElement.LO )}; SetDataElement(ref m_ConfidentialityCode, el, elType); } break; // ConfidentialityCode
				case 0x1009: { Type[] elType = {typeof( DataElement.SH )}; SetDataElement(ref m_ReportingPriority, el, elType); } break; // ReportingPriority
				case 0x1010: { Type[] elType = {typeof( DataElement.PN )}; SetDataElement(ref m_NamesOfIntendedRecipientsOfResults, el, elType); } break; // NamesOfIntendedRecipientsOfResults
				case 0x1011: { if (el is DataElement.SQ) { m_IntendedRecipientsOfResultsIdentificationSequence.Read((DataElement.SQ)el); } } break; // IntendedRecipientsOfResultsIdentificationSequence
				// These element numbers are matched explicitly and ignored. The result is the same
				// as for unmatched elements: nothing in this module changes.
				case 0x1006: break;
				case 0x1007: break;
				case 0x100b: break;
				case 0x100c: break;
				case 0x100d: break;
				case 0x100e: break;
				case 0x100f: break;
				}
			}
		}
		/// <summary>
		/// Group 0032 supplies only the description and the procedure code sequence; other elements
		/// in the group are ignored.
		/// </summary>
		private void ReadGroup0032 (Group group) {
			foreach (DataElementBase el in group) {
				switch (el.Tag.Element) {
				case 0x1060: { Type[] elType = {typeof( DataElement.LO )}; SetDataElement(ref m_RequestedProcedureDescription, el, elType); } break; // RequestedProcedureDescription
				case 0x1064: { if (el is DataElement.SQ) { m_RequestedProcedureCodeSequence.Read((DataElement.SQ)el); } } break; // RequestedProcedureCodeSequence
				}
			}
		}
		/// <summary>
		/// Only element 0x000d is taken from group 0020; every other element in that group falls
		/// through the switch.
		/// </summary>
		private void ReadGroup0020 (Group group) {
			foreach (DataElementBase el in group) {
				switch (el.Tag.Element) {
				case 0x000d: { Type[] elType = {typeof( DataElement.UI )}; SetDataElement(ref m_StudyInstanceUID, el, elType); } break; // StudyInstanceUID
				}
			}
		}
		/// <summary>
		/// Group 0008 supplies the study date, the study time and the referenced-study sequence.
		/// Date and time go through SetDataElement with their DA and TM types.
		/// </summary>
		private void ReadGroup0008 (Group group) {
			foreach (DataElementBase el in group) {
				switch (el.Tag.Element) {
				case 0x0020: { Type[] elType = {typeof( DataElement.DA )}; SetDataElement(ref m_StudyDate, el, elType); } break; // StudyDate
				case 0x0030: { Type[] elType = {typeof( DataElement.TM )}; SetDataElement(ref m_StudyTime, el, elType); } break; // StudyTime
				case 0x1110: { if (el is DataElement.SQ) { m_ReferencedStudySequence.Read((DataElement.SQ)el); } } break; // ReferencedStudySequence
				}
			}
		}
		/// <summary>
		/// base.Read runs first and then each group is routed by its number. Groups other than
		/// 0x0040, 0x0032, 0x0020 and 0x0008 are ignored. Fields whose tags are absent from
		/// inputMsg are not cleared, so they keep any earlier values.
		/// </summary>
		public override void Read (DataElement.Sequence inputMsg) {
			base.Read(inputMsg);
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber) {
				case 0x0040: ReadGroup0040(group); break;
				case 0x0032: ReadGroup0032(group); break;
				case 0x0020: ReadGroup0020(group); break;
				case 0x0008: ReadGroup0008(group); break;
				}
			}
		}


		// Write
		public override void DoWrite(DataElement.Sequence outputMsg) {
			// base.DoWrite adds its elements first, and then this module's fields are written in
			// declaration order.
			base.DoWrite(outputMsg);
			// Each field passes two gates. DontSend never writes it. Otherwise ReqEmpty writes it
			// even with no values, and any other setting writes it only when Count > 0. Examples:
			// Optional with Count 0 is skipped, Optional with Count 1 is added, and ReqEmpty with
			// Count 0 is added as an empty element.
			if (m_RequestedProcedureID.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_RequestedProcedureID.Mandatory == DataElement.Mandatories.ReqEmpty || m_RequestedProcedureID.Count > 0) {
					// The Replace duplicate flag is passed on each Add, so a scalar element whose
					// tag is already in outputMsg is handled under that flag rather than added
					// blindly.
					outputMsg.Add(m_RequestedProcedureID, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ReasonForTheRequestedProcedure.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_ReasonForTheRequestedProcedure.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReasonForTheRequestedProcedure.Count > 0) {
					outputMsg.Add(m_ReasonForTheRequestedProcedure, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_RequestedProcedureComments.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_RequestedProcedureComments.Mandatory == DataElement.Mandatories.ReqEmpty || m_RequestedProcedureComments.Count > 0) {
					outputMsg.Add(m_RequestedProcedureComments, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Sequence collections follow the same two gates but write themselves into outputMsg
			// through Write instead of outputMsg.Add.
			if (m_ReasonForRequestedProcedureCodeSequence.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_ReasonForRequestedProcedureCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReasonForRequestedProcedureCodeSequence.Count > 0) {
					m_ReasonForRequestedProcedureCodeSequence.Write(outputMsg);
				}
			}
			if (m_RequestedProcedureCodeSequence.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_RequestedProcedureCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_RequestedProcedureCodeSequence.Count > 0) {
					m_RequestedProcedureCodeSequence.Write(outputMsg);
				}
			}
			if (m_StudyInstanceUID.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_StudyInstanceUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_StudyInstanceUID.Count > 0) {
					outputMsg.Add(m_StudyInstanceUID, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_StudyDate.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_StudyDate.Mandatory == DataElement.Mandatories.ReqEmpty || m_StudyDate.Count > 0) {
					outputMsg.Add(m_StudyDate, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_StudyTime.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_StudyTime.Mandatory == DataElement.Mandatories.ReqEmpty || m_StudyTime.Count > 0) {
					outputMsg.Add(m_StudyTime, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedStudySequence.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_ReferencedStudySequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReferencedStudySequence.Count > 0) {
					m_ReferencedStudySequence.Write(outputMsg);
				}
			}
			if (m_RequestedProcedureDescription.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_RequestedProcedureDescription.Mandatory == DataElement.Mandatories.ReqEmpty || m_RequestedProcedureDescription.Count > 0) {
					outputMsg.Add(m_RequestedProcedureDescription, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_RequestedProcedurePriority.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_RequestedProcedurePriority.Mandatory == DataElement.Mandatories.ReqEmpty || m_RequestedProcedurePriority.Count > 0) {
					outputMsg.Add(m_RequestedProcedurePriority, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_PatientTransportArrangements.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_PatientTransportArrangements.Mandatory == DataElement.Mandatories.ReqEmpty || m_PatientTransportArrangements.Count > 0) {
					outputMsg.Add(m_PatientTransportArrangements, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_RequestedProcedureLocation.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_RequestedProcedureLocation.Mandatory == DataElement.Mandatories.ReqEmpty || m_RequestedProcedureLocation.Count > 0) {
					outputMsg.Add(m_RequestedProcedureLocation, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ConfidentialityCode.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_ConfidentialityCode.Mandatory == DataElement.Mandatories.ReqEmpty || m_ConfidentialityCode.Count > 0) {
					outputMsg.Add(m_ConfidentialityCode, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ReportingPriority.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_ReportingPriority.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReportingPriority.Count > 0) {
					outputMsg.Add(m_ReportingPriority, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_NamesOfIntendedRecipientsOfResults.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_NamesOfIntendedRecipientsOfResults.Mandatory == DataElement.Mandatories.ReqEmpty || m_NamesOfIntendedRecipientsOfResults.Count > 0) {
					outputMsg.Add(m_NamesOfIntendedRecipientsOfResults, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_IntendedRecipientsOfResultsIdentificationSequence.Mandatory != DataElement.Mandatories.DontSend) {
				if (m_IntendedRecipientsOfResultsIdentificationSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_IntendedRecipientsOfResultsIdentificationSequence.Count > 0) {
					m_IntendedRecipientsOfResultsIdentificationSequence.Write(outputMsg);
				}
			}
		}

		// Copy
		public CRequestedProcedureModule CopyTo(CRequestedProcedureModule to) {
			// base.CopyTo copies the base state first. Each field of the target is then replaced
			// by the object that field's Copy returns, and the cast requires that object to be of
			// the field's class, otherwise an InvalidCastException is thrown.
			base.CopyTo(to);
			to.m_RequestedProcedureID = (DataElement.SH) m_RequestedProcedureID.Copy();
			to.m_ReasonForTheRequestedProcedure = (DataElement.LO) m_ReasonForTheRequestedProcedure.Copy();
			to.m_RequestedProcedureComments = (DataElement.LT) m_RequestedProcedureComments.Copy();
			// Collection Copy methods already return the typed collection, so no cast is needed
			// for the sequence fields.
			to.m_ReasonForRequestedProcedureCodeSequence = m_ReasonForRequestedProcedureCodeSequence.Copy();
			to.m_RequestedProcedureCodeSequence = m_RequestedProcedureCodeSequence.Copy();
			to.m_StudyInstanceUID = (DataElement.UI) m_StudyInstanceUID.Copy();
			to.m_StudyDate = (DataElement.DA) m_StudyDate.Copy();
			to.m_StudyTime = (DataElement.TM) m_StudyTime.Copy();
			to.m_ReferencedStudySequence = m_ReferencedStudySequence.Copy();
			to.m_RequestedProcedureDescription = (DataElement.LO) m_RequestedProcedureDescription.Copy();
			to.m_RequestedProcedurePriority = (DataElement.SH) m_RequestedProcedurePriority.Copy();
			to.m_PatientTransportArrangements = (DataElement.LO) m_PatientTransportArrangements.Copy();
			to.m_RequestedProcedureLocation = (DataElement.LO) m_RequestedProcedureLocation.Copy();
			to.m_ConfidentialityCode = (DataElement.LO) m_ConfidentialityCode.Copy();
			to.m_ReportingPriority = (DataElement.SH) m_ReportingPriority.Copy();
			to.m_NamesOfIntendedRecipientsOfResults = (DataElement.PN) m_NamesOfIntendedRecipientsOfResults.Copy();
			to.m_IntendedRecipientsOfResultsIdentificationSequence = m_IntendedRecipientsOfResultsIdentificationSequence.Copy();
			// Returns the same target that was passed in, which lets Copy build and return a copy
			// in one expression.
			return to;
		}
		public override object Copy() {
			// The new module's constructor runs Create, and CopyTo then overwrites every one of
			// those fresh fields. The result is returned as object, so callers must cast it back
			// to CRequestedProcedureModule.
			return CopyTo(new CRequestedProcedureModule());
		}

		// Dump
		public string Dump(string margin)
		{
			// For each field it writes a name line prefixed by margin plus two spaces, then that
			// element's own dump at the same deeper margin. With margin "  ", the first line is "
			// RequestedProcedureID\r\n". Any exception from any element's Dump is logged at Error
			// level when that level is enabled, and the method returns "*** Dump Error ***"
			// instead of partial text.
			try {
				StringBuilder strBuilder = new StringBuilder();
				strBuilder.Append(margin + "  RequestedProcedureID\r\n");
				strBuilder.Append(m_RequestedProcedureID.Dump(margin + "  "));
				strBuilder.Append(margin + "  ReasonForTheRequestedProcedure\r\n");
				strBuilder.Append(m_ReasonForTheRequestedProcedure.Dump(margin + "  "));
				strBuilder.Append(margin + "  RequestedProcedureComments\r\n");
				strBuilder.Append(m_RequestedProcedureComments.Dump(margin + "  "));
				strBuilder.Append(margin + "  ReasonForRequestedProcedureCodeSequence\r\n");
				strBuilder.Append(m_ReasonForRequestedProcedureCodeSequence.Dump(margin + "  "));
				strBuilder.Append(margin + "  RequestedProcedureCodeSequence\r\n");
				strBuilder.Append(m_RequestedProcedureCodeSequence.Dump(margin + "  "));
				strBuilder.Append(margin + "  StudyInstanceUID\r\n");
				strBuilder.Append(m_StudyInstanceUID.Dump(margin + "  "));
				strBuilder.Append(margin + "  StudyDate\r\n");
				strBuilder.Append(m_StudyDate.Dump(margin + "  "));
				strBuilder.Append(margin + "  StudyTime\r\n");
				strBuilder.Append(m_StudyTime.Dump(margin + "  "));
				strBuilder.Append(margin + "  ReferencedStudySequence\r\n");
				strBuilder.Append(m_ReferencedStudySequence.Dump(margin + "  "));
				strBuilder.Append(margin + "  RequestedProcedureDescription\r\n");
				strBuilder.Append(m_RequestedProcedureDescription.Dump(margin + "  "));
				strBuilder.Append(margin + "  RequestedProcedurePriority\r\n");
				strBuilder.Append(m_RequestedProcedurePriority.Dump(margin + "  "));
				strBuilder.Append(margin + "  PatientTransportArrangements\r\n");
				strBuilder.Append(m_PatientTransportArrangements.Dump(margin + "  "));
				strBuilder.Append(margin + "  RequestedProcedureLocation\r\n");
				strBuilder.Append(m_RequestedProcedureLocation.Dump(margin + "  "));
				strBuilder.Append(margin + "  ConfidentialityCode\r\n");
				strBuilder.Append(m_ConfidentialityCode.Dump(margin + "  "));
				strBuilder.Append(margin + "  ReportingPriority\r\n");
				strBuilder.Append(m_ReportingPriority.Dump(margin + "  "));
				strBuilder.Append(margin + "  NamesOfIntendedRecipientsOfResults\r\n");
				strBuilder.Append(m_NamesOfIntendedRecipientsOfResults.Dump(margin + "  "));
				strBuilder.Append(margin + "  IntendedRecipientsOfResultsIdentificationSequence\r\n");
				strBuilder.Append(m_IntendedRecipientsOfResultsIdentificationSequence.Dump(margin + "  "));
				// Only a completed pass returns the built text; a failure at any field goes to the
				// catch, so partial output is never returned.
				return strBuilder.ToString();
			} catch (Exception e) { if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {LogMsg.Error(LogInfo.Subsystem, e);} return "*** Dump Error ***";}
		}
	}
}
