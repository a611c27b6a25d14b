/*
 * Builds the nested sequences for a DICOM worklist query, one class per sequence. Each class holds
 * element objects created with a fixed DicomTag, and its Get method packs them into a new
 * Sequence. The classes share no state. A caller fills or replaces the public fields first, then
 * calls the Get method, which reads the fields as they stand at that moment. The two code classes
 * use identical tags and field types, so they differ only in class and method name.
 */
using LorbeRio.Common.Lib.DataElement;
namespace Reviewer.Common {
    /// <summary>
    /// Each of the eleven fields starts as an element bound to its own scheduled-step tag. They are
    /// plain public fields, not readonly, so a caller can swap an instance, and the next sequence
    /// build picks up the swap.
    /// </summary>
    public class WorklistScheduledProcedureStepQueryParameters {
        public AE ScheduledStationAETitle = new AE(LorbeRio.Common.Lib.DataElement.DicomTag.ScheduledStationAETitle);
        public DA ScheduledProcedureStepStartDate = new DA(LorbeRio.Common.Lib.DataElement.DicomTag.ScheduledProcedureStepStartDate);
        public TM ScheduledProcedureStepStartTime = new TM(LorbeRio.Common.Lib.DataElement.DicomTag.ScheduledProcedureStepStartTime);
        public CS Modality = new CS(LorbeRio.Common.Lib.DataElement.DicomTag.Modality);
        public PN ScheduledPerformingPhysiciansName = new PN(LorbeRio.Common.Lib.DataElement.DicomTag.ScheduledPerformingPhysicianName);
        public LO ScheduledProcedureStepDescription = new LO(LorbeRio.Common.Lib.DataElement.DicomTag.ScheduledProcedureStepDescription);
        public SH ScheduledStationName = new SH(LorbeRio.Common.Lib.DataElement.DicomTag.ScheduledStationName);
        public SH ScheduledProcedureStepLocation = new SH(LorbeRio.Common.Lib.DataElement.DicomTag.ScheduledProcedureStepLocation);
        public LO PreMedication = new LO(LorbeRio.Common.Lib.DataElement.DicomTag.PreMedication);
        public SH ScheduledProcedureStepID = new SH(LorbeRio.Common.Lib.DataElement.DicomTag.ScheduledProcedureStepID);
        public LO RequestedContrastAgent = new LO(LorbeRio.Common.Lib.DataElement.DicomTag.RequestedContrastAgent);
        /// <summary>
        /// Creates a fresh Sequence on every call and adds the eleven fields in declaration order,
        /// from station AE title to requested contrast agent. Two calls yield two separate Sequence
        /// objects, each given the same field objects.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Sequence GetScheduledProcedureStepSequence() {
            LorbeRio.Common.Lib.DataElement.Sequence sequence = new LorbeRio.Common.Lib.DataElement.Sequence();
            sequence.Add(this.ScheduledStationAETitle);
            sequence.Add(this.ScheduledProcedureStepStartDate);
            sequence.Add(this.ScheduledProcedureStepStartTime);
            sequence.Add(this.Modality);
            sequence.Add(this.ScheduledPerformingPhysiciansName);
            sequence.Add(this.ScheduledProcedureStepDescription);
            sequence.Add(this.ScheduledStationName);
            sequence.Add(this.ScheduledProcedureStepLocation);
            sequence.Add(this.PreMedication);
            sequence.Add(this.ScheduledProcedureStepID);
            sequence.Add(this.RequestedContrastAgent);
            return sequence;
        }

    }

    /// <summary>
    /// Holds the code triple of value, scheme designator and meaning. The same three tags appear in
    /// WorklistRequestedProcedureCodeQueryParameters.
    /// </summary>
    public class WorklistScheduledProtocolCodeQueryParmeters {
        public SH CodeValue = new SH(LorbeRio.Common.Lib.DataElement.DicomTag.CodeValue);
        public LO CodingSchemeDesignator = new LO(LorbeRio.Common.Lib.DataElement.DicomTag.CodingSchemeDesignator);
        public LO CodeMeaning = new LO(LorbeRio.Common.Lib.DataElement.DicomTag.CodeMeaning);

        /// <summary>
        /// Adds value, designator and meaning, in that order, to a new Sequence on each call.
        /// Fields the caller never touched are still added.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Sequence GetSceduledProtocolCodeSequence() {
            LorbeRio.Common.Lib.DataElement.Sequence sequence = new LorbeRio.Common.Lib.DataElement.Sequence();
            sequence.Add(this.CodeValue);
            sequence.Add(this.CodingSchemeDesignator);
            sequence.Add(this.CodeMeaning);
            return sequence;
        }
    }

    /// <summary>
    /// Has the same three tags and field types as the protocol code class, kept as a separate type
    /// for the requested procedure code sequence.
    /// </summary>
    public class WorklistRequestedProcedureCodeQueryParameters {
        public SH CodeValue = new SH(LorbeRio.Common.Lib.DataElement.DicomTag.CodeValue);
        public LO CodingSchemeDesignator = new LO(LorbeRio.Common.Lib.DataElement.DicomTag.CodingSchemeDesignator);
        public LO CodeMeaning = new LO(LorbeRio.Common.Lib.DataElement.DicomTag.CodeMeaning);

        /// <summary>
        /// Mirrors the protocol code builder: a new Sequence per call, holding value, designator
        /// and meaning in that order.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Sequence GetRequestedProcedureCodeSequence() {
            LorbeRio.Common.Lib.DataElement.Sequence sequence = new LorbeRio.Common.Lib.DataElement.Sequence();
            sequence.Add(this.CodeValue);
            sequence.Add(this.CodingSchemeDesignator);
            sequence.Add(this.CodeMeaning);
            return sequence;
        }
    }

    /// <summary>
    /// Pairs the referenced SOP class and instance UIDs with priority and transport arrangements.
    /// The first two tags are shared with WorklistReferencedPatientQueryParameters.
    /// </summary>
    public class WorklistReferencedStudyQueryParameters {
        public UI ReferencedSOPClassUID = new UI(LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPClassUID);
        public UI ReferencedSOPInstanceUID = new UI(LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPInstanceUID);
        public SH RequestedProcedurePriority = new SH(LorbeRio.Common.Lib.DataElement.DicomTag.RequestedProcedurePriority);
        public LO PatientTransportArrangements = new LO(LorbeRio.Common.Lib.DataElement.DicomTag.PatientTransportArrangements);

        /// <summary>
        /// Adds the two UIDs first, then priority and transport arrangements, into a new Sequence
        /// on each call.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Sequence GetReferencedStudySequence() {
            LorbeRio.Common.Lib.DataElement.Sequence sequence = new LorbeRio.Common.Lib.DataElement.Sequence();
            sequence.Add(this.ReferencedSOPClassUID);
            sequence.Add(this.ReferencedSOPInstanceUID);
            sequence.Add(this.RequestedProcedurePriority);
            sequence.Add(this.PatientTransportArrangements);
            return sequence;
        }
    }

    /// <summary>
    /// Holds only the referenced SOP class and instance UID pair, the same two tags that open the
    /// referenced study sequence.
    /// </summary>
    public class WorklistReferencedPatientQueryParameters {
        public UI ReferencedSOPClassUID = new UI(LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPClassUID);
        public UI ReferencedSOPInstanceUID = new UI(LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPInstanceUID);

        /// <summary>
        /// Builds a new two-element Sequence, with the class UID before the instance UID.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Sequence GetReferencedPatientSequence() {
            LorbeRio.Common.Lib.DataElement.Sequence sequence = new LorbeRio.Common.Lib.DataElement.Sequence();
            sequence.Add(this.ReferencedSOPClassUID);
            sequence.Add(this.ReferencedSOPInstanceUID);
            return sequence;
        }
    }
}
