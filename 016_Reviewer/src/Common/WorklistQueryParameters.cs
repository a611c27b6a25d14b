/*
 * Builds a modality worklist query. The constructor binds each top-level field to its DicomTag and
 * creates five nested parameter objects. GetQueryRequestSequence then gathers the fields into one
 * Sequence in a fixed order. It wraps each nested object's result in an SQ under that sequence's
 * tag, holding a single item. Callers set values on the fields, or on the nested objects, before
 * asking for the request.
 */
using LorbeRio.Common.Lib.DataElement;
namespace Reviewer.Common
{
    public class WorklistQueryParameters
    {
        //Scheduled Procedure Step Parameters
        public AE ScheduledStationAE;
        public SH RequestedProcedureID;
        public LO RequestedProcedureDescription;
        public UI StudyInstanceUID;
        public SH AccessionNumber;
        public PN RequestingPhysician;
        public PN ReferringPhysiciansName;

        //Visit Identification Parameters
        public LO AdmissionID;
        public LO CurrentPatientLocation;

        //Patient Identification Parameters
        public PN PatientsName;
        public LO PatientID;
        public LO OtherPatientIDs;
        public DA PatientsBirthDate;
        public CS PatientsSex;
        public DS PatientsWeight;
        public LO ConfidentialityConstraintOnPatientDataDescription;

        //Patient Status Parameters
        public LO PatientState;
        public US PregnancyStatus;
        public LO MedicalAlerts;
        public LO ContrastAllergies;
        public LO SpecialNeeds;

        public DA StudyDate;
        public TM StudyTime;

        //Query for scheduled procedure sequence
        public WorklistScheduledProcedureStepQueryParameters SPS;
        /// <summary>
        /// The result of SPC becomes its own top-level ScheduledProtocolCodeSequence in the
        /// request, beside SPS rather than inside the SPS item.
        /// </summary>
        public WorklistScheduledProtocolCodeQueryParmeters SPC;

        //Query for requested procedure sequence
        public WorklistRequestedProcedureCodeQueryParameters RPC;

        //Query for referenced study sequence
        public WorklistReferencedStudyQueryParameters RS;

        //Query for referenced patient sequence
        public WorklistReferencedPatientQueryParameters RP;

        /// <summary>
        /// Leaves no field null. GetQueryRequestSequence adds every one it uses and calls into all
        /// five nested objects without null checks, so setting any of them to null later makes that
        /// method fail.
        /// </summary>
        public WorklistQueryParameters()
        {
            ScheduledStationAE = new AE(DicomTag.ScheduledStationAETitle);
            RequestedProcedureID = new SH(DicomTag.RequestedProcedureID);
            RequestedProcedureDescription = new LO(DicomTag.RequestedProcedureDescription);
            StudyInstanceUID = new UI(DicomTag.StudyInstanceUID);
            AccessionNumber = new SH(DicomTag.AccessionNumber);
            RequestingPhysician = new PN(DicomTag.RequestingPhysician);
            ReferringPhysiciansName = new PN(DicomTag.ReferringPhysicianName);
            AdmissionID = new LO(DicomTag.AdmissionID);
            CurrentPatientLocation = new LO(DicomTag.CurrentPatientLocation);
            PatientsName = new PN(DicomTag.PatientName);
            PatientID = new LO(DicomTag.PatientID);
            OtherPatientIDs = new LO(DicomTag.OtherPatientIDs);
            PatientsBirthDate = new DA(DicomTag.PatientBirthDate);
            PatientsSex = new CS(DicomTag.PatientSex);
            PatientsWeight = new DS(DicomTag.PatientWeight);
            ConfidentialityConstraintOnPatientDataDescription = new LO(DicomTag.ConfidentialityConstraintOnPatientDataDescription);
            PatientState = new LO(DicomTag.PatientState);
            PregnancyStatus = new US(DicomTag.PregnancyStatus);
            MedicalAlerts = new LO(DicomTag.MedicalAlerts);
            ContrastAllergies = new LO(DicomTag.Allergies);
            SpecialNeeds = new LO(DicomTag.SpecialNeeds);
            StudyDate = new DA(DicomTag.StudyDate);
            StudyTime = new TM(DicomTag.StudyTime);
            SPS = new WorklistScheduledProcedureStepQueryParameters();
            SPC = new WorklistScheduledProtocolCodeQueryParmeters();
            RPC = new WorklistRequestedProcedureCodeQueryParameters();
            RS = new WorklistReferencedStudyQueryParameters();
            RP = new WorklistReferencedPatientQueryParameters();
        }

        /// <summary>
        /// Returns a newly built Sequence on each call, so changes made to fields between calls
        /// show up in the next request. The same field objects are added each time, not copies made
        /// here.
        /// </summary>
        public Sequence GetQueryRequestSequence()
        {
            Sequence request = new Sequence();
            // Top-level attributes are added first, in the order listed here; the five sequence
            // attributes follow after them.
            request.Add(ScheduledStationAE);
            request.Add(RequestedProcedureID);
            request.Add(RequestedProcedureDescription);
            request.Add(StudyInstanceUID);
            request.Add(AccessionNumber);
            request.Add(RequestingPhysician);
            request.Add(ReferringPhysiciansName);
            request.Add(AdmissionID);
            request.Add(CurrentPatientLocation);
            request.Add(PatientsName);
            request.Add(PatientID);
            request.Add(OtherPatientIDs);
            request.Add(PatientsBirthDate);
            request.Add(PatientsSex);
            request.Add(PatientsWeight);
            request.Add(ConfidentialityConstraintOnPatientDataDescription);
            request.Add(PatientState);
            request.Add(PregnancyStatus);
            request.Add(MedicalAlerts);
            request.Add(ContrastAllergies);
            request.Add(SpecialNeeds);
            // The local SQ is named SPS like the field, so the field has to be reached as
            // this.SPS; dropping "this." would refer to the local SQ.
            SQ SPS = new SQ(DicomTag.ScheduledProcedureStepSequence);
            // Each SQ gets exactly one item, the one its nested parameter object returns.
            SPS.AddItem(this.SPS.GetScheduledProcedureStepSequence());
            request.Add(SPS);
            SQ SPC = new SQ(DicomTag.ScheduledProtocolCodeSequence);
            SPC.AddItem(this.SPC.GetSceduledProtocolCodeSequence());
            request.Add(SPC);
            SQ RPC = new SQ(DicomTag.RequestedProcedureCodeSequence);
            RPC.AddItem(this.RPC.GetRequestedProcedureCodeSequence());
            request.Add(RPC);
            SQ RS = new SQ(DicomTag.ReferencedStudySequence);
            RS.AddItem(this.RS.GetReferencedStudySequence());
            request.Add(RS);
            SQ RP = new SQ(DicomTag.ReferencedPatientSequence);
            RP.AddItem(this.RP.GetReferencedPatientSequence());
            request.Add(RP);
            // The result is a flat Sequence whose last five entries are the SQ attributes.
            return request;
        }

    }
}
