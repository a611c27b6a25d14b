/*
 * Builds the identifier for a modality worklist C-FIND query, with patient, study and request keys
 * at the top level and the scheduled procedure step keys nested in one sequence item. It also
 * supplies the query's SOP class UID through the FindSopClass override.
 */
namespace Reviewer.Query {
    using LorbeRio.Common.Lib;
    using LorbeRio.Common.Lib.DataElement;

    public class ModalityWorklistUser
        : CFindUser {

        /// <summary>
        /// Each call builds a new Sequence, so a caller can fill in or change values without
        /// affecting later queries. Every element is made from its tag alone. In a C-FIND
        /// identifier, an attribute sent without a value is a return key, and the responder is
        /// asked to fill it in.
        /// </summary>
        public override Sequence GetDefaultRequestValues() {

            Sequence requestValues = new Sequence();
            requestValues.Add(new SH(DicomTag.AccessionNumber));
            requestValues.Add(new PN(DicomTag.ReferringPhysicianName));
            requestValues.Add(new PN(DicomTag.PatientName));
            requestValues.Add(new LO(DicomTag.PatientID));
            requestValues.Add(new DA(DicomTag.PatientBirthDate));
            requestValues.Add(new CS(DicomTag.PatientSex));
            requestValues.Add(new LO(DicomTag.OtherPatientIDs));
            requestValues.Add(new DS(DicomTag.PatientWeight));
            requestValues.Add(new LO(DicomTag.MedicalAlerts));
            requestValues.Add(new LO(DicomTag.Allergies));
            requestValues.Add(new UI(DicomTag.StudyInstanceUID));
            requestValues.Add(new CS(DicomTag.StudyStatusID));
            requestValues.Add(new PN(DicomTag.RequestingPhysician));
            requestValues.Add(new LO(DicomTag.RequestedProcedureDescription));
            requestValues.Add(new LO(DicomTag.AdmissionID));
            requestValues.Add(new LO(DicomTag.SpecialNeeds));
            requestValues.Add(new LO(DicomTag.CurrentPatientLocation));
            requestValues.Add(new LO(DicomTag.PatientState));
            // The step keys go inside a single item of this sequence. A DICOM query with one
            // sequence item matches and returns those keys within each scheduled step.
            SQ spsSQ = new SQ(DicomTag.ScheduledProcedureStepSequence);
            Sequence spsItem = new Sequence();
            spsItem.Add(new CS(DicomTag.Modality));
            spsItem.Add(new LO(DicomTag.RequestedContrastAgent));
            spsItem.Add(new AE(DicomTag.ScheduledStationAETitle));
            spsItem.Add(new DA(DicomTag.ScheduledProcedureStepStartDate));
            spsItem.Add(new TM(DicomTag.ScheduledProcedureStepStartTime));
            spsItem.Add(new PN(DicomTag.ScheduledPerformingPhysicianName));
            spsItem.Add(new LO(DicomTag.ScheduledProcedureStepDescription));
            spsItem.Add(new SH(DicomTag.ScheduledProcedureStepID));
            spsItem.Add(new SH(DicomTag.ScheduledStationName));
            spsItem.Add(new SH(DicomTag.ScheduledProcedureStepLocation));
            spsItem.Add(new LO(DicomTag.PreMedication));
            spsSQ.AddItem(spsItem);
            requestValues.Add(spsSQ);
            // These requested-procedure keys come after the step sequence. Callers that look up
            // elements by position depend on this order.
            requestValues.Add(new SH(DicomTag.RequestedProcedureID));
            requestValues.Add(new SH(DicomTag.RequestedProcedurePriority));
            requestValues.Add(new LO(DicomTag.PatientTransportArrangements));
            return requestValues;
        }

        protected override string FindSopClass {
            get {
                // This is the DICOM Modality Worklist Information Model FIND SOP class UID.
                return "1.2.840.10008.5.1.4.31";
            }
        }
    }
}
