/*
 * Converts the DICOM General Series attributes between typed data-element fields and a
 * data-element Sequence. The constructor runs Create, which builds each element with its packed
 * group-and-element tag and a Mandatory rule. Read passes groups 0x08, 0x18, 0x20, 0x28 and 0x40
 * to one ReadGroup method each, and those methods send each known element to its field through
 * SetDataElement, or to a sequence collection's Read. DoWrite writes each field according to its
 * Mandatory rule. CopyTo, Dump and Validate walk the same fields in declaration order, and the
 * public accessors get, set or append on them.
 */
namespace LorbeRio.Common.Lib.IOD.Module
{
    using LorbeRio.Common.Lib;
    using LorbeRio.Common.Lib.DataElement;
    using System;
    using System.Text;
    using LogInfo = LorbeRio.Common.Lib.LogInfo;

    /// <summary>
    /// The base class always acts first: CopyTo, Read and DoWrite each call their base version
    /// before handling this class's 25 fields. Every field listed below can be filled by one of the
    /// five ReadGroup methods.
    /// </summary>
    public class CGeneralSeriesModule : IODModuleBase
    {
        /// <summary>
        /// Modality and SeriesInstanceUID are the two fields that Create marks Req. After
        /// construction every element field here holds an object, because the constructor runs
        /// Create before any other member can reach them.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_Modality;
        private LorbeRio.Common.Lib.DataElement.UI m_SeriesInstanceUID;
        private LorbeRio.Common.Lib.DataElement.IS m_SeriesNumber;
        private LorbeRio.Common.Lib.DataElement.CS m_Laterality;
        private LorbeRio.Common.Lib.DataElement.DA m_SeriesDate;
        private LorbeRio.Common.Lib.DataElement.TM m_SeriesTime;
        private LorbeRio.Common.Lib.DataElement.PN m_PerformingPhysiciansName;
        /// <summary>
        /// Sequence fields hold collections of items rather than single elements. They are read
        /// only from SQ elements, written through their own Write, and grown by the GetAppend_
        /// accessors, which add at most one item.
        /// </summary>
        private GeneralSeriesModule.PerformingPhysicianIdentificationSequence.Collection m_PerformingPhysicianIdentificationSequence;
        private LorbeRio.Common.Lib.DataElement.LO m_ProtocolName;
        private LorbeRio.Common.Lib.DataElement.LO m_SeriesDescription;
        private LorbeRio.Common.Lib.DataElement.PN m_OperatorsName;
        private GeneralSeriesModule.OperatorIdentificationSequence.Collection m_OperatorIdentificationSequence;
        private GeneralSeriesModule.ReferencedPerformedProcedureStepSequence.Collection m_ReferencedPerformedProcedureStepSequence;
        private GeneralSeriesModule.RelatedSeriesSequence.Collection m_RelatedSeriesSequence;
        private LorbeRio.Common.Lib.DataElement.CS m_BodyPartExamined;
        private LorbeRio.Common.Lib.DataElement.CS m_PatientPosition;
        /// <summary>
        /// This field is typed DataElementBase because it may hold either a US or an SS element.
        /// Create starts it as US, ReadGroup0028 offers both types, and the setters have one
        /// overload for each.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DataElementBase m_SmallestPixelValueInSeries;
        private LorbeRio.Common.Lib.DataElement.DataElementBase m_LargestPixelValueInSeries;
        private GeneralSeriesModule.RequestAttributesSequence.Collection m_RequestAttributesSequence;
        private LorbeRio.Common.Lib.DataElement.SH m_PerformedProcedureStepID;
        private LorbeRio.Common.Lib.DataElement.DA m_PerformedProcedureStepStartDate;
        private LorbeRio.Common.Lib.DataElement.TM m_PerformedProcedureStepStartTime;
        private LorbeRio.Common.Lib.DataElement.LO m_PerformedProcedureStepDescription;
        private GeneralSeriesModule.PerformedProtocolCodeSequence.Collection m_PerformedProtocolCodeSequence;
        private LorbeRio.Common.Lib.DataElement.ST m_CommentsOnThePerformedProcedureStep;

        /// <summary>
        /// Create runs here, so a new module has every field built, tagged and given its Mandatory
        /// rule. Copy depends on this, because it first builds a fresh module and then overwrites
        /// that module's fields.
        /// </summary>
        public CGeneralSeriesModule()
        {
            this.Create();
        }

        /// <summary>
        /// Fills the given module from this one and returns that same module, so the call can be
        /// chained. Each of the 25 fields in to is replaced, in declaration order, by the result of
        /// calling Copy on the matching field here. Whatever objects to held before, including
        /// those made by its own Create, are dropped. to is dereferenced for every field, so it
        /// cannot be null.
        /// </summary>
        public CGeneralSeriesModule CopyTo(CGeneralSeriesModule to)
        {
            // Base-class state is copied before this class's fields, the same base-first order
            // that Read and DoWrite use.
            base.CopyTo(to);
            // The result of Copy is cast back to the field's element type. A result of any other
            // type would make the cast throw InvalidCastException instead of storing a mistyped
            // element.
            to.m_Modality = (LorbeRio.Common.Lib.DataElement.CS) this.m_Modality.Copy();
            to.m_SeriesInstanceUID = (LorbeRio.Common.Lib.DataElement.UI) this.m_SeriesInstanceUID.Copy();
            to.m_SeriesNumber = (LorbeRio.Common.Lib.DataElement.IS) this.m_SeriesNumber.Copy();
            to.m_Laterality = (LorbeRio.Common.Lib.DataElement.CS) this.m_Laterality.Copy();
            to.m_SeriesDate = (LorbeRio.Common.Lib.DataElement.DA) this.m_SeriesDate.Copy();
            to.m_SeriesTime = (LorbeRio.Common.Lib.DataElement.TM) this.m_SeriesTime.Copy();
            to.m_PerformingPhysiciansName = (LorbeRio.Common.Lib.DataElement.PN) this.m_PerformingPhysiciansName.Copy();
            // Collections are assigned without a cast, because their Copy already yields the
            // collection type the field is declared with.
            to.m_PerformingPhysicianIdentificationSequence = this.m_PerformingPhysicianIdentificationSequence.Copy();
            to.m_ProtocolName = (LorbeRio.Common.Lib.DataElement.LO) this.m_ProtocolName.Copy();
            to.m_SeriesDescription = (LorbeRio.Common.Lib.DataElement.LO) this.m_SeriesDescription.Copy();
            to.m_OperatorsName = (LorbeRio.Common.Lib.DataElement.PN) this.m_OperatorsName.Copy();
            to.m_OperatorIdentificationSequence = this.m_OperatorIdentificationSequence.Copy();
            to.m_ReferencedPerformedProcedureStepSequence = this.m_ReferencedPerformedProcedureStepSequence.Copy();
            to.m_RelatedSeriesSequence = this.m_RelatedSeriesSequence.Copy();
            to.m_BodyPartExamined = (LorbeRio.Common.Lib.DataElement.CS) this.m_BodyPartExamined.Copy();
            to.m_PatientPosition = (LorbeRio.Common.Lib.DataElement.CS) this.m_PatientPosition.Copy();
            // The two pixel-value fields need no cast: they are typed DataElementBase, so the copy
            // is stored as is, whether the element is US or SS.
            to.m_SmallestPixelValueInSeries = this.m_SmallestPixelValueInSeries.Copy();
            to.m_LargestPixelValueInSeries = this.m_LargestPixelValueInSeries.Copy();
            to.m_RequestAttributesSequence = this.m_RequestAttributesSequence.Copy();
            to.m_PerformedProcedureStepID = (LorbeRio.Common.Lib.DataElement.SH) this.m_PerformedProcedureStepID.Copy();
            to.m_PerformedProcedureStepStartDate = (LorbeRio.Common.Lib.DataElement.DA) this.m_PerformedProcedureStepStartDate.Copy();
            to.m_PerformedProcedureStepStartTime = (LorbeRio.Common.Lib.DataElement.TM) this.m_PerformedProcedureStepStartTime.Copy();
            to.m_PerformedProcedureStepDescription = (LorbeRio.Common.Lib.DataElement.LO) this.m_PerformedProcedureStepDescription.Copy();
            to.m_PerformedProtocolCodeSequence = this.m_PerformedProtocolCodeSequence.Copy();
            to.m_CommentsOnThePerformedProcedureStep = (LorbeRio.Common.Lib.DataElement.ST) this.m_CommentsOnThePerformedProcedureStep.Copy();
            // Returning to lets Copy below build and fill a new module in one expression.
            return to;
        }

        /// <summary>
        /// Overrides the base Copy, which returns object. The new module's constructor runs Create,
        /// and CopyTo then replaces all of those fresh fields with copies of this module's fields.
        /// Callers get the result typed as object and must cast it back to CGeneralSeriesModule.
        /// </summary>
        public override object Copy() => 
            this.CopyTo(new CGeneralSeriesModule());

        /// <summary>
        /// Builds every field with its tag and write rule. Each tag packs the group in the upper 16
        /// bits and the element in the lower 16, matching how Read dispatches. For example, 0x80060
        /// is group 0x0008, element 0x0060, which ReadGroup0008 sends to m_Modality. DoWrite later
        /// tests the Mandatory value chosen here, unless a caller changes it through the public
        /// element properties.
        /// </summary>
        private void Create()
        {
            // Group 0x0008, element 0x0060. Although it is marked Req, DoWrite still writes it
            // only when it holds at least one value, because the send test accepts only ReqEmpty
            // or Count > 0.
            this.m_Modality = new LorbeRio.Common.Lib.DataElement.CS(0x80060);
            this.m_Modality.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            this.m_SeriesInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(0x20000e);
            this.m_SeriesInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            this.m_SeriesNumber = new LorbeRio.Common.Lib.DataElement.IS(0x200011);
            // ReqEmpty is the only rule that makes DoWrite write an element with no values, so
            // SeriesNumber reaches the output even when it was never set. Every other element that
            // Create gives a rule is Req or Optional, and is left out while empty.
            this.m_SeriesNumber.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty;
            this.m_Laterality = new LorbeRio.Common.Lib.DataElement.CS(0x200060);
            // Optional, like most fields below: DoWrite writes it only after a value is set, and
            // Validate still calls ValidateCount on it.
            this.m_Laterality.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_SeriesDate = new LorbeRio.Common.Lib.DataElement.DA(0x80021);
            this.m_SeriesDate.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_SeriesTime = new LorbeRio.Common.Lib.DataElement.TM(0x80031);
            this.m_SeriesTime.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_PerformingPhysiciansName = new LorbeRio.Common.Lib.DataElement.PN(0x81050);
            this.m_PerformingPhysiciansName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            // Collections are built here with no tag and no Mandatory rule, so their rule in
            // DoWrite is whatever default the collection type carries.
            this.m_PerformingPhysicianIdentificationSequence = new GeneralSeriesModule.PerformingPhysicianIdentificationSequence.Collection();
            this.m_ProtocolName = new LorbeRio.Common.Lib.DataElement.LO(0x181030);
            this.m_ProtocolName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_SeriesDescription = new LorbeRio.Common.Lib.DataElement.LO(0x8103e);
            this.m_SeriesDescription.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_OperatorsName = new LorbeRio.Common.Lib.DataElement.PN(0x81070);
            this.m_OperatorsName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_OperatorIdentificationSequence = new GeneralSeriesModule.OperatorIdentificationSequence.Collection();
            this.m_ReferencedPerformedProcedureStepSequence = new GeneralSeriesModule.ReferencedPerformedProcedureStepSequence.Collection();
            this.m_RelatedSeriesSequence = new GeneralSeriesModule.RelatedSeriesSequence.Collection();
            this.m_BodyPartExamined = new LorbeRio.Common.Lib.DataElement.CS(0x180015);
            this.m_BodyPartExamined.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_PatientPosition = new LorbeRio.Common.Lib.DataElement.CS(0x185100);
            this.m_PatientPosition.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            // Created as US even though the field is typed DataElementBase. Read through
            // ReadGroup0028, or the SS setter, may later put an SS element in its place.
            this.m_SmallestPixelValueInSeries = new LorbeRio.Common.Lib.DataElement.US(0x280108);
            this.m_SmallestPixelValueInSeries.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_LargestPixelValueInSeries = new LorbeRio.Common.Lib.DataElement.US(0x280109);
            this.m_LargestPixelValueInSeries.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_RequestAttributesSequence = new GeneralSeriesModule.RequestAttributesSequence.Collection();
            this.m_PerformedProcedureStepID = new LorbeRio.Common.Lib.DataElement.SH(0x400253);
            this.m_PerformedProcedureStepID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_PerformedProcedureStepStartDate = new LorbeRio.Common.Lib.DataElement.DA(0x400244);
            this.m_PerformedProcedureStepStartDate.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_PerformedProcedureStepStartTime = new LorbeRio.Common.Lib.DataElement.TM(0x400245);
            this.m_PerformedProcedureStepStartTime.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_PerformedProcedureStepDescription = new LorbeRio.Common.Lib.DataElement.LO(0x400254);
            this.m_PerformedProcedureStepDescription.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_PerformedProtocolCodeSequence = new GeneralSeriesModule.PerformedProtocolCodeSequence.Collection();
            // Tag 0x400280 is group 0x0040, element 0x0280, which ReadGroup0040 matches under the
            // decimal label case 640.
            this.m_CommentsOnThePerformedProcedureStep = new LorbeRio.Common.Lib.DataElement.ST(0x400280);
            this.m_CommentsOnThePerformedProcedureStep.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        }

        /// <summary>
        /// Adds this module's elements to outputMsg after the base class has added its own. Each
        /// field passes the same two tests: a DontSend rule skips it outright, and otherwise it is
        /// written when its rule is ReqEmpty or it holds at least one value. Example: no rule
        /// changed, only Set_Modality("MR") called, other fields empty. Modality is written with
        /// one value, SeriesNumber is written empty because it is ReqEmpty, and Laterality,
        /// Optional with no value, is left out.
        /// </summary>
        public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // The base elements are added before any of this module's elements.
            base.DoWrite(outputMsg);
            // A caller can suppress any field by setting its Mandatory to DontSend through the
            // public element property, for example SeriesNumber.Mandatory. This test runs first,
            // so DontSend overrides even ReqEmpty.
            if (this.m_Modality.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                // Req and Optional behave alike here: both are written only when Count > 0, so an
                // empty Modality marked Req is left out rather than written empty.
                if ((this.m_Modality.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_Modality.Count > 0))
                {
                    // Elements are added with DupFlag.Replace. The Sequence receives this module's
                    // element object itself; no copy is made here.
                    outputMsg.Add(this.m_Modality, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_SeriesInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_SeriesInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_SeriesInstanceUID.Count > 0))
                {
                    outputMsg.Add(this.m_SeriesInstanceUID, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_SeriesNumber.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_SeriesNumber.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_SeriesNumber.Count > 0))
                {
                    outputMsg.Add(this.m_SeriesNumber, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_Laterality.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_Laterality.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_Laterality.Count > 0))
                {
                    outputMsg.Add(this.m_Laterality, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_SeriesDate.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_SeriesDate.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_SeriesDate.Count > 0))
                {
                    outputMsg.Add(this.m_SeriesDate, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_SeriesTime.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_SeriesTime.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_SeriesTime.Count > 0))
                {
                    outputMsg.Add(this.m_SeriesTime, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_PerformingPhysiciansName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_PerformingPhysiciansName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_PerformingPhysiciansName.Count > 0))
                {
                    outputMsg.Add(this.m_PerformingPhysiciansName, Sequence.DupFlag.Replace);
                }
            }
            // Sequence collections pass the same two tests, but they write themselves into
            // outputMsg through their own Write instead of a single Add.
            if (this.m_PerformingPhysicianIdentificationSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_PerformingPhysicianIdentificationSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_PerformingPhysicianIdentificationSequence.Count > 0))
                {
                    this.m_PerformingPhysicianIdentificationSequence.Write(outputMsg);
                }
            }
            if (this.m_ProtocolName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_ProtocolName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_ProtocolName.Count > 0))
                {
                    outputMsg.Add(this.m_ProtocolName, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_SeriesDescription.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_SeriesDescription.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_SeriesDescription.Count > 0))
                {
                    outputMsg.Add(this.m_SeriesDescription, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_OperatorsName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_OperatorsName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_OperatorsName.Count > 0))
                {
                    outputMsg.Add(this.m_OperatorsName, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_OperatorIdentificationSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_OperatorIdentificationSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_OperatorIdentificationSequence.Count > 0))
                {
                    this.m_OperatorIdentificationSequence.Write(outputMsg);
                }
            }
            if (this.m_ReferencedPerformedProcedureStepSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_ReferencedPerformedProcedureStepSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_ReferencedPerformedProcedureStepSequence.Count > 0))
                {
                    this.m_ReferencedPerformedProcedureStepSequence.Write(outputMsg);
                }
            }
            if (this.m_RelatedSeriesSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_RelatedSeriesSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_RelatedSeriesSequence.Count > 0))
                {
                    this.m_RelatedSeriesSequence.Write(outputMsg);
                }
            }
            if (this.m_BodyPartExamined.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_BodyPartExamined.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_BodyPartExamined.Count > 0))
                {
                    outputMsg.Add(this.m_BodyPartExamined, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_PatientPosition.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_PatientPosition.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_PatientPosition.Count > 0))
                {
                    outputMsg.Add(this.m_PatientPosition, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_SmallestPixelValueInSeries.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_SmallestPixelValueInSeries.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_SmallestPixelValueInSeries.Count > 0))
                {
                    // The field is typed DataElementBase, so Add receives the stored US or SS
                    // element through that base type.
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase) this.m_SmallestPixelValueInSeries, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_LargestPixelValueInSeries.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_LargestPixelValueInSeries.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_LargestPixelValueInSeries.Count > 0))
                {
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase) this.m_LargestPixelValueInSeries, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_RequestAttributesSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_RequestAttributesSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_RequestAttributesSequence.Count > 0))
                {
                    this.m_RequestAttributesSequence.Write(outputMsg);
                }
            }
            if (this.m_PerformedProcedureStepID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_PerformedProcedureStepID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_PerformedProcedureStepID.Count > 0))
                {
                    outputMsg.Add(this.m_PerformedProcedureStepID, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_PerformedProcedureStepStartDate.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_PerformedProcedureStepStartDate.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_PerformedProcedureStepStartDate.Count > 0))
                {
                    outputMsg.Add(this.m_PerformedProcedureStepStartDate, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_PerformedProcedureStepStartTime.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_PerformedProcedureStepStartTime.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_PerformedProcedureStepStartTime.Count > 0))
                {
                    outputMsg.Add(this.m_PerformedProcedureStepStartTime, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_PerformedProcedureStepDescription.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_PerformedProcedureStepDescription.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_PerformedProcedureStepDescription.Count > 0))
                {
                    outputMsg.Add(this.m_PerformedProcedureStepDescription, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_PerformedProtocolCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_PerformedProtocolCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_PerformedProtocolCodeSequence.Count > 0))
                {
                    this.m_PerformedProtocolCodeSequence.Write(outputMsg);
                }
            }
            // This is the last field in the write order, which matches the declaration order that
            // CopyTo, Dump and Validate also follow.
            if (this.m_CommentsOnThePerformedProcedureStep.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((this.m_CommentsOnThePerformedProcedureStep.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (this.m_CommentsOnThePerformedProcedureStep.Count > 0))
                {
                    outputMsg.Add(this.m_CommentsOnThePerformedProcedureStep, Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Returns an indented text listing of this module's fields only; no base-class dump is
        /// called. Each field gets a line with its name, indented by margin plus two spaces,
        /// followed by that field's own Dump called with the same deeper margin. With margin "" the
        /// text starts with "  Modality" and a CRLF, then the Modality element's dump at a
        /// two-space indent. Any exception while building the text discards the partial text and
        /// returns an error marker instead.
        /// </summary>
        public string Dump(string margin)
        {
            string str;
            try
            {
                // The builder is local to this call, so a failure partway through loses everything
                // appended so far, and the catch below returns only the marker.
                StringBuilder builder = new StringBuilder();
                builder.Append(margin + "  Modality\r\n");
                builder.Append(this.m_Modality.Dump(margin + "  "));
                builder.Append(margin + "  SeriesInstanceUID\r\n");
                builder.Append(this.m_SeriesInstanceUID.Dump(margin + "  "));
                builder.Append(margin + "  SeriesNumber\r\n");
                builder.Append(this.m_SeriesNumber.Dump(margin + "  "));
                builder.Append(margin + "  Laterality\r\n");
                builder.Append(this.m_Laterality.Dump(margin + "  "));
                builder.Append(margin + "  SeriesDate\r\n");
                builder.Append(this.m_SeriesDate.Dump(margin + "  "));
                builder.Append(margin + "  SeriesTime\r\n");
                builder.Append(this.m_SeriesTime.Dump(margin + "  "));
                builder.Append(margin + "  PerformingPhysiciansName\r\n");
                builder.Append(this.m_PerformingPhysiciansName.Dump(margin + "  "));
                builder.Append(margin + "  PerformingPhysicianIdentificationSequence\r\n");
                builder.Append(this.m_PerformingPhysicianIdentificationSequence.Dump(margin + "  "));
                builder.Append(margin + "  ProtocolName\r\n");
                builder.Append(this.m_ProtocolName.Dump(margin + "  "));
                builder.Append(margin + "  SeriesDescription\r\n");
                builder.Append(this.m_SeriesDescription.Dump(margin + "  "));
                builder.Append(margin + "  OperatorsName\r\n");
                builder.Append(this.m_OperatorsName.Dump(margin + "  "));
                builder.Append(margin + "  OperatorIdentificationSequence\r\n");
                builder.Append(this.m_OperatorIdentificationSequence.Dump(margin + "  "));
                builder.Append(margin + "  ReferencedPerformedProcedureStepSequence\r\n");
                builder.Append(this.m_ReferencedPerformedProcedureStepSequence.Dump(margin + "  "));
                builder.Append(margin + "  RelatedSeriesSequence\r\n");
                builder.Append(this.m_RelatedSeriesSequence.Dump(margin + "  "));
                builder.Append(margin + "  BodyPartExamined\r\n");
                builder.Append(this.m_BodyPartExamined.Dump(margin + "  "));
                builder.Append(margin + "  PatientPosition\r\n");
                builder.Append(this.m_PatientPosition.Dump(margin + "  "));
                // The pixel-value fields are dumped through DataElementBase, so Dump is called on
                // whichever US or SS element is stored.
                builder.Append(margin + "  SmallestPixelValueInSeries\r\n");
                builder.Append(this.m_SmallestPixelValueInSeries.Dump(margin + "  "));
                builder.Append(margin + "  LargestPixelValueInSeries\r\n");
                builder.Append(this.m_LargestPixelValueInSeries.Dump(margin + "  "));
                builder.Append(margin + "  RequestAttributesSequence\r\n");
                builder.Append(this.m_RequestAttributesSequence.Dump(margin + "  "));
                builder.Append(margin + "  PerformedProcedureStepID\r\n");
                builder.Append(this.m_PerformedProcedureStepID.Dump(margin + "  "));
                builder.Append(margin + "  PerformedProcedureStepStartDate\r\n");
                builder.Append(this.m_PerformedProcedureStepStartDate.Dump(margin + "  "));
                builder.Append(margin + "  PerformedProcedureStepStartTime\r\n");
                builder.Append(this.m_PerformedProcedureStepStartTime.Dump(margin + "  "));
                builder.Append(margin + "  PerformedProcedureStepDescription\r\n");
                builder.Append(this.m_PerformedProcedureStepDescription.Dump(margin + "  "));
                builder.Append(margin + "  PerformedProtocolCodeSequence\r\n");
                builder.Append(this.m_PerformedProtocolCodeSequence.Dump(margin + "  "));
                builder.Append(margin + "  CommentsOnThePerformedProcedureStep\r\n");
                builder.Append(this.m_CommentsOnThePerformedProcedureStep.Dump(margin + "  "));
                // Reached only when every field was dumped without throwing.
                str = builder.ToString();
            }
            catch (Exception exception)
            {
                // The error is logged only when the subsystem has the Error level enabled. The
                // marker is returned either way, and the caught exception is not rethrown.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exception);
                }
                // A fixed marker is returned in place of the listing, so it does not tell which
                // field failed.
                str = "*** Dump Error ***";
            }
            return str;
        }

        /// <summary>
        /// Routes group 0x0008 elements by element number, the low 16 bits of the tags Create
        /// assigned: for example 0x60 for Modality (0x80060) and 0x103e for SeriesDescription
        /// (0x8103e). Elements with unlisted numbers fall out of the switch and are ignored. Fields
        /// with no matching element keep whatever they already held, because nothing here empties
        /// them first.
        /// </summary>
        private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
        {
            // Elements are handled in the group's iteration order. If the same element number
            // appears twice, each occurrence is passed to the same field in turn.
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase base2 in group)
            {
                switch (base2.Tag.Element)
                {
                    // Each continue here moves on to the next element of the foreach. The other
                    // readers use break, which leaves only the switch; both end the same way
                    // because nothing follows the switch inside the loop.
                    case 0x60:
                    {
                        Type[] outTypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        // The field is passed by ref so SetDataElement can store a different
                        // element object in it. The one-entry type array offers CS as the only
                        // element type for Modality.
                        SetDataElement(ref this.m_Modality, base2, outTypes);
                        continue;
                    }
                    case 0x21:
                    {
                        Type[] typeArray2 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.DA) };
                        SetDataElement(ref this.m_SeriesDate, base2, typeArray2);
                        continue;
                    }
                    case 0x31:
                    {
                        Type[] typeArray3 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.TM) };
                        SetDataElement(ref this.m_SeriesTime, base2, typeArray3);
                        continue;
                    }
                    case 0x1050:
                    {
                        Type[] typeArray4 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.PN) };
                        SetDataElement(ref this.m_PerformingPhysiciansName, base2, typeArray4);
                        continue;
                    }
                    // Sequence cases do not go through SetDataElement. Only an SQ element is
                    // handed to the collection's Read; a non-SQ element with this number is
                    // skipped with no error and no log entry.
                    case 0x1052:
                    {
                        if (!(base2 is LorbeRio.Common.Lib.DataElement.SQ))
                        {
                            continue;
                        }
                        // This cast cannot fail, because the is test above has already confirmed
                        // that the element is SQ.
                        this.m_PerformingPhysicianIdentificationSequence.Read((SQ) base2);
                        continue;
                    }
                    case 0x103e:
                    {
                        Type[] typeArray5 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.LO) };
                        SetDataElement(ref this.m_SeriesDescription, base2, typeArray5);
                        continue;
                    }
                    case 0x1070:
                    {
                        Type[] typeArray6 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.PN) };
                        SetDataElement(ref this.m_OperatorsName, base2, typeArray6);
                        continue;
                    }
                    case 0x1072:
                    {
                        if (!(base2 is LorbeRio.Common.Lib.DataElement.SQ))
                        {
                            continue;
                        }
                        this.m_OperatorIdentificationSequence.Read((SQ) base2);
                        continue;
                    }
                    case 0x1250:
                    {
                        if (!(base2 is LorbeRio.Common.Lib.DataElement.SQ))
                        {
                            continue;
                        }
                        this.m_RelatedSeriesSequence.Read((SQ) base2);
                        continue;
                    }
                    case 0x1111:
                    {
                        if (!(base2 is LorbeRio.Common.Lib.DataElement.SQ))
                        {
                            continue;
                        }
                        this.m_ReferencedPerformedProcedureStepSequence.Read((SQ) base2);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Handles group 0x0018. Elements 0x1030, 0x15 and 0x5100 are the low halves of the tags
        /// 0x181030, 0x180015 and 0x185100 that Create assigns. These cases end in break rather
        /// than continue, which here has the same effect of moving on to the next element.
        /// </summary>
        private void ReadGroup0018(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase base2 in group)
            {
                switch (base2.Tag.Element)
                {
                    case 0x1030:
                    {
                        Type[] outTypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.LO) };
                        SetDataElement(ref this.m_ProtocolName, base2, outTypes);
                        break;
                    }
                    case 0x15:
                    {
                        Type[] typeArray2 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        SetDataElement(ref this.m_BodyPartExamined, base2, typeArray2);
                        break;
                    }
                    case 0x5100:
                    {
                        Type[] typeArray3 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        SetDataElement(ref this.m_PatientPosition, base2, typeArray3);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles group 0x0020. Case 14 is written in decimal and equals 0x0e, the low half of tag
        /// 0x20000e, which Create gives m_SeriesInstanceUID.
        /// </summary>
        private void ReadGroup0020(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase base2 in group)
            {
                switch (base2.Tag.Element)
                {
                    case 14:
                    {
                        Type[] outTypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) };
                        SetDataElement(ref this.m_SeriesInstanceUID, base2, outTypes);
                        break;
                    }
                    case 0x11:
                    {
                        Type[] typeArray2 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.IS) };
                        SetDataElement(ref this.m_SeriesNumber, base2, typeArray2);
                        break;
                    }
                    // Element 0x60 also appears in ReadGroup0008, for Modality. The group dispatch
                    // in Read keeps the two apart, so 0x200060 reaches Laterality here and 0x80060
                    // reaches Modality there.
                    case 0x60:
                    {
                        Type[] typeArray3 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        SetDataElement(ref this.m_Laterality, base2, typeArray3);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles group 0x0028 with an if chain instead of a switch. Element 0x108 skips the outer
        /// if and fills the smallest value below it; element 0x109 fills the largest value inside
        /// the inner if; any other element reaches continue and is ignored. The two numbers match
        /// tags 0x280108 and 0x280109 from Create.
        /// </summary>
        private void ReadGroup0028(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase base2 in group)
            {
                uint element = base2.Tag.Element;
                if (element != 0x108)
                {
                    if (element == 0x109)
                    {
                        // Both US and SS are offered here, unlike the single-type readers. That is
                        // why this field is typed DataElementBase and can end up holding either
                        // type.
                        Type[] outTypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.US), typeof(LorbeRio.Common.Lib.DataElement.SS) };
                        SetDataElement(ref this.m_LargestPixelValueInSeries, base2, outTypes);
                    }
                    continue;
                }
                Type[] typeArray2 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.US), typeof(LorbeRio.Common.Lib.DataElement.SS) };
                SetDataElement(ref this.m_SmallestPixelValueInSeries, base2, typeArray2);
            }
        }

        /// <summary>
        /// Handles group 0x0040 with seven cases: five single elements go through SetDataElement,
        /// and two sequences, 0x260 and 0x275, are read only from SQ elements. Case 640 is decimal
        /// for 0x280, the low half of tag 0x400280.
        /// </summary>
        private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase base2 in group)
            {
                switch (base2.Tag.Element)
                {
                    case 0x253:
                    {
                        Type[] outTypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
                        SetDataElement(ref this.m_PerformedProcedureStepID, base2, outTypes);
                        continue;
                    }
                    case 0x244:
                    {
                        Type[] typeArray2 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.DA) };
                        SetDataElement(ref this.m_PerformedProcedureStepStartDate, base2, typeArray2);
                        continue;
                    }
                    case 0x245:
                    {
                        Type[] typeArray3 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.TM) };
                        SetDataElement(ref this.m_PerformedProcedureStepStartTime, base2, typeArray3);
                        continue;
                    }
                    case 0x254:
                    {
                        Type[] typeArray4 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.LO) };
                        SetDataElement(ref this.m_PerformedProcedureStepDescription, base2, typeArray4);
                        continue;
                    }
                    case 0x260:
                    {
                        if (!(base2 is LorbeRio.Common.Lib.DataElement.SQ))
                        {
                            continue;
                        }
                        this.m_PerformedProtocolCodeSequence.Read((SQ) base2);
                        continue;
                    }
                    case 0x275:
                    {
                        if (!(base2 is LorbeRio.Common.Lib.DataElement.SQ))
                        {
                            continue;
                        }
                        this.m_RequestAttributesSequence.Read((SQ) base2);
                        continue;
                    }
                    case 640:
                    {
                        Type[] typeArray5 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.ST) };
                        SetDataElement(ref this.m_CommentsOnThePerformedProcedureStep, base2, typeArray5);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Fills this module from inputMsg after the base class has read its part. Groups are
        /// matched on GroupNumber and passed whole to one reader each; groups with any other number
        /// are skipped. Fields are not cleared first, so when a second message is read into the
        /// same module, any field whose element is absent keeps its earlier value.
        /// </summary>
        public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            base.Read(inputMsg);
            // Groups are handled in the order inputMsg yields them. Each group is passed whole, so
            // its reader sees every element in it, known or not.
            foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
            {
                // Case 40 is decimal for 0x28, the group of the pixel-value tags 0x280108 and
                // 0x280109; case 8 is the same value as 0x08.
                switch (group.GroupNumber)
                {
                    case 8:
                        this.ReadGroup0008(group);
                        break;

                    case 0x18:
                        this.ReadGroup0018(group);
                        break;

                    case 0x20:
                        this.ReadGroup0020(group);
                        break;

                    case 40:
                        this.ReadGroup0028(group);
                        break;

                    case 0x40:
                        this.ReadGroup0040(group);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the element and collection checks on every field in declaration order, without
        /// calling the base class. Nothing here catches, so if any check throws, the fields after
        /// it go unchecked and the exception reaches the caller. Any value the checks return is
        /// discarded.
        /// </summary>
        public void Validate()
        {
            this.m_Modality.ValidateCount();
            this.m_SeriesInstanceUID.ValidateCount();
            this.m_SeriesNumber.ValidateCount();
            this.m_Laterality.ValidateCount();
            this.m_SeriesDate.ValidateCount();
            this.m_SeriesTime.ValidateCount();
            this.m_PerformingPhysiciansName.ValidateCount();
            // Collections are checked through their own Validate rather than ValidateCount.
            this.m_PerformingPhysicianIdentificationSequence.Validate();
            this.m_ProtocolName.ValidateCount();
            this.m_SeriesDescription.ValidateCount();
            this.m_OperatorsName.ValidateCount();
            this.m_OperatorIdentificationSequence.Validate();
            this.m_ReferencedPerformedProcedureStepSequence.Validate();
            this.m_RelatedSeriesSequence.Validate();
            this.m_BodyPartExamined.ValidateCount();
            this.m_PatientPosition.ValidateCount();
            // The check runs on whichever element is stored: the US built by Create, or an SS put
            // in by Read or a setter.
            this.m_SmallestPixelValueInSeries.ValidateCount();
            this.m_LargestPixelValueInSeries.ValidateCount();
            this.m_RequestAttributesSequence.Validate();
            this.m_PerformedProcedureStepID.ValidateCount();
            this.m_PerformedProcedureStepStartDate.ValidateCount();
            this.m_PerformedProcedureStepStartTime.ValidateCount();
            this.m_PerformedProcedureStepDescription.ValidateCount();
            this.m_PerformedProtocolCodeSequence.Validate();
            this.m_CommentsOnThePerformedProcedureStep.ValidateCount();
        }

        /// <summary>
        /// Returns the field object, with no copy made here. Changes made through it, to its values
        /// or its Mandatory rule, affect what DoWrite, Dump and Validate see.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS Modality =>
            this.m_Modality;

        /// <summary>
        /// Replaces all current values with this single value. Empty clears the element, Count = 1
        /// sizes it for one value, and index 0 is then assigned. For example, after calls with "CT"
        /// and then "MR", GetFirst_Modality returns "MR" and Count is 1.
        /// </summary>
        public void Set_Modality(string value)
        {
            // Empty runs first, so values from an earlier set or read do not remain after the new
            // value is stored.
            this.m_Modality.Empty();
            this.m_Modality.Count = 1;
            this.m_Modality[0] = value;
        }

        /// <summary>
        /// Returns the first value, or defaultValue when Count is 0; any values after the first are
        /// ignored. For example, with no value held, GetFirst_Modality("OT") returns "OT".
        /// </summary>
        public string GetFirst_Modality(string defaultValue)
        {
            // Only Count decides between the default and the stored value, so a stored value at
            // index 0 is returned even if it is an empty string.
            if (this.m_Modality.Count == 0)
            {
                return defaultValue;
            }
            return this.m_Modality[0];
        }

        /// <summary>
        /// The throwing form of the getter: an empty element raises ApplicationException with the
        /// text "Modality is empty" instead of returning a default.
        /// </summary>
        public string GetFirst_Modality()
        {
            if (this.m_Modality.Count == 0)
            {
                throw new ApplicationException("Modality is empty");
            }
            return this.m_Modality[0];
        }

        /// <summary>
        /// Backed by tag 0x20000e and read in ReadGroup0020 under case 14. Create marks it Req, so
        /// DoWrite leaves it out while it is empty.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.UI SeriesInstanceUID =>
            this.m_SeriesInstanceUID;

        /// <summary>
        /// Same replace-with-one-value steps as Set_Modality. The string is stored as given, with
        /// no check on its form here.
        /// </summary>
        public void Set_SeriesInstanceUID(string value)
        {
            this.m_SeriesInstanceUID.Empty();
            this.m_SeriesInstanceUID.Count = 1;
            this.m_SeriesInstanceUID[0] = value;
        }

        public string GetFirst_SeriesInstanceUID(string defaultValue)
        {
            if (this.m_SeriesInstanceUID.Count == 0)
            {
                return defaultValue;
            }
            return this.m_SeriesInstanceUID[0];
        }

        public string GetFirst_SeriesInstanceUID()
        {
            if (this.m_SeriesInstanceUID.Count == 0)
            {
                throw new ApplicationException("SeriesInstanceUID is empty");
            }
            return this.m_SeriesInstanceUID[0];
        }

        /// <summary>
        /// This is the only field marked ReqEmpty, so DoWrite writes it even with Count 0. Set its
        /// Mandatory to DontSend to keep it out of the output.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.IS SeriesNumber =>
            this.m_SeriesNumber;

        /// <summary>
        /// Takes the number as a string, matching the string indexer of the IS element; no parsing
        /// or range check happens here.
        /// </summary>
        public void Set_SeriesNumber(string value)
        {
            this.m_SeriesNumber.Empty();
            this.m_SeriesNumber.Count = 1;
            this.m_SeriesNumber[0] = value;
        }

        public string GetFirst_SeriesNumber(string defaultValue)
        {
            if (this.m_SeriesNumber.Count == 0)
            {
                return defaultValue;
            }
            return this.m_SeriesNumber[0];
        }

        public string GetFirst_SeriesNumber()
        {
            if (this.m_SeriesNumber.Count == 0)
            {
                throw new ApplicationException("SeriesNumber is empty");
            }
            return this.m_SeriesNumber[0];
        }

        /// <summary>
        /// Tag 0x200060, read from group 0x20. It is Optional, so it is written only once a value
        /// is set.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS Laterality =>
            this.m_Laterality;

        public void Set_Laterality(string value)
        {
            this.m_Laterality.Empty();
            this.m_Laterality.Count = 1;
            this.m_Laterality[0] = value;
        }

        public string GetFirst_Laterality(string defaultValue)
        {
            if (this.m_Laterality.Count == 0)
            {
                return defaultValue;
            }
            return this.m_Laterality[0];
        }

        public string GetFirst_Laterality()
        {
            if (this.m_Laterality.Count == 0)
            {
                throw new ApplicationException("Laterality is empty");
            }
            return this.m_Laterality[0];
        }

        public LorbeRio.Common.Lib.DataElement.DA SeriesDate =>
            this.m_SeriesDate;

        /// <summary>
        /// Takes a DicomDateTime rather than a string, because that value is assigned directly to
        /// the DA element's indexer. The replace-with-one-value steps are the same as for the
        /// string fields.
        /// </summary>
        public void Set_SeriesDate(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            this.m_SeriesDate.Empty();
            this.m_SeriesDate.Count = 1;
            this.m_SeriesDate[0] = value;
        }

        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_SeriesDate(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (this.m_SeriesDate.Count == 0)
            {
                return defaultValue;
            }
            return this.m_SeriesDate[0];
        }

        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_SeriesDate()
        {
            if (this.m_SeriesDate.Count == 0)
            {
                throw new ApplicationException("SeriesDate is empty");
            }
            return this.m_SeriesDate[0];
        }

        public LorbeRio.Common.Lib.DataElement.TM SeriesTime =>
            this.m_SeriesTime;

        /// <summary>
        /// The TM element also takes a DicomDateTime, so the date and the time use the same value
        /// type but stay in separate elements, 0x80021 and 0x80031.
        /// </summary>
        public void Set_SeriesTime(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            this.m_SeriesTime.Empty();
            this.m_SeriesTime.Count = 1;
            this.m_SeriesTime[0] = value;
        }

        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_SeriesTime(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (this.m_SeriesTime.Count == 0)
            {
                return defaultValue;
            }
            return this.m_SeriesTime[0];
        }

        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_SeriesTime()
        {
            if (this.m_SeriesTime.Count == 0)
            {
                throw new ApplicationException("SeriesTime is empty");
            }
            return this.m_SeriesTime[0];
        }

        public LorbeRio.Common.Lib.DataElement.PN PerformingPhysiciansName =>
            this.m_PerformingPhysiciansName;

        /// <summary>
        /// Person-name fields take and return PersonName values. As with the other setters, a
        /// second call replaces the first value rather than adding another.
        /// </summary>
        public void Set_PerformingPhysiciansName(LorbeRio.Common.Lib.DataElement.PersonName value)
        {
            this.m_PerformingPhysiciansName.Empty();
            this.m_PerformingPhysiciansName.Count = 1;
            this.m_PerformingPhysiciansName[0] = value;
        }

        /// <summary>
        /// Returns the caller's defaultValue, whatever PersonName that is, when no name is held.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PerformingPhysiciansName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
        {
            if (this.m_PerformingPhysiciansName.Count == 0)
            {
                return defaultValue;
            }
            return this.m_PerformingPhysiciansName[0];
        }

        public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PerformingPhysiciansName()
        {
            if (this.m_PerformingPhysiciansName.Count == 0)
            {
                throw new ApplicationException("PerformingPhysiciansName is empty");
            }
            return this.m_PerformingPhysiciansName[0];
        }

        /// <summary>
        /// Exposes the whole collection, with no copy made here, for callers that need more than
        /// the first item or want to change its Mandatory rule.
        /// </summary>
        public GeneralSeriesModule.PerformingPhysicianIdentificationSequence.Collection PerformingPhysicianIdentificationSequence =>
            this.m_PerformingPhysicianIdentificationSequence;

        /// <summary>
        /// Returns the first item, appending one only when the collection is empty. Repeated calls
        /// keep returning that item, and this method never grows the collection past one. For
        /// example, on an empty collection the first call leaves Count at 1 and returns item 0, and
        /// a second call returns that same item 0.
        /// </summary>
        public GeneralSeriesModule.PerformingPhysicianIdentificationSequence.Item GetAppend_PerformingPhysicianIdentificationSequence()
        {
            if (this.m_PerformingPhysicianIdentificationSequence.Count == 0)
            {
                // Append is called only on this empty path, and it adds a single item.
                this.m_PerformingPhysicianIdentificationSequence.Append();
            }
            // Index 0 exists on both paths here, either from before or from the Append above.
            return this.m_PerformingPhysicianIdentificationSequence[0];
        }

        /// <summary>
        /// Throws ApplicationException when the collection is empty; unlike GetAppend, it never
        /// adds an item.
        /// </summary>
        public GeneralSeriesModule.PerformingPhysicianIdentificationSequence.Item GetFirst_PerformingPhysicianIdentificationSequence()
        {
            if (this.m_PerformingPhysicianIdentificationSequence.Count == 0)
            {
                throw new ApplicationException("PerformingPhysicianIdentificationSequence is empty");
            }
            return this.m_PerformingPhysicianIdentificationSequence[0];
        }

        /// <summary>
        /// The non-throwing form: defaultValue comes back when the collection has no items.
        /// </summary>
        public GeneralSeriesModule.PerformingPhysicianIdentificationSequence.Item GetFirst_PerformingPhysicianIdentificationSequence(GeneralSeriesModule.PerformingPhysicianIdentificationSequence.Item defaultValue)
        {
            if (this.m_PerformingPhysicianIdentificationSequence.Count == 0)
            {
                return defaultValue;
            }
            return this.m_PerformingPhysicianIdentificationSequence[0];
        }

        /// <summary>
        /// Tag 0x181030, read from group 0x18 under element 0x1030.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.LO ProtocolName =>
            this.m_ProtocolName;

        public void Set_ProtocolName(string value)
        {
            this.m_ProtocolName.Empty();
            this.m_ProtocolName.Count = 1;
            this.m_ProtocolName[0] = value;
        }

        public string GetFirst_ProtocolName(string defaultValue)
        {
            if (this.m_ProtocolName.Count == 0)
            {
                return defaultValue;
            }
            return this.m_ProtocolName[0];
        }

        public string GetFirst_ProtocolName()
        {
            if (this.m_ProtocolName.Count == 0)
            {
                throw new ApplicationException("ProtocolName is empty");
            }
            return this.m_ProtocolName[0];
        }

        /// <summary>
        /// Tag 0x8103e, element 0x103e of group 8. It is Optional, so DoWrite skips it until a
        /// value is set.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.LO SeriesDescription =>
            this.m_SeriesDescription;

        public void Set_SeriesDescription(string value)
        {
            this.m_SeriesDescription.Empty();
            this.m_SeriesDescription.Count = 1;
            this.m_SeriesDescription[0] = value;
        }

        public string GetFirst_SeriesDescription(string defaultValue)
        {
            if (this.m_SeriesDescription.Count == 0)
            {
                return defaultValue;
            }
            return this.m_SeriesDescription[0];
        }

        public string GetFirst_SeriesDescription()
        {
            if (this.m_SeriesDescription.Count == 0)
            {
                throw new ApplicationException("SeriesDescription is empty");
            }
            return this.m_SeriesDescription[0];
        }

        /// <summary>
        /// Tag 0x81070. Like PerformingPhysiciansName it is a PN element, with the same PersonName
        /// setter and getters.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.PN OperatorsName =>
            this.m_OperatorsName;

        public void Set_OperatorsName(LorbeRio.Common.Lib.DataElement.PersonName value)
        {
            this.m_OperatorsName.Empty();
            this.m_OperatorsName.Count = 1;
            this.m_OperatorsName[0] = value;
        }

        public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_OperatorsName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
        {
            if (this.m_OperatorsName.Count == 0)
            {
                return defaultValue;
            }
            return this.m_OperatorsName[0];
        }

        public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_OperatorsName()
        {
            if (this.m_OperatorsName.Count == 0)
            {
                throw new ApplicationException("OperatorsName is empty");
            }
            return this.m_OperatorsName[0];
        }

        public GeneralSeriesModule.OperatorIdentificationSequence.Collection OperatorIdentificationSequence =>
            this.m_OperatorIdentificationSequence;

        /// <summary>
        /// Follows the same first-item rule as the other GetAppend methods: at most one item is
        /// added, and only to an empty collection.
        /// </summary>
        public GeneralSeriesModule.OperatorIdentificationSequence.Item GetAppend_OperatorIdentificationSequence()
        {
            if (this.m_OperatorIdentificationSequence.Count == 0)
            {
                this.m_OperatorIdentificationSequence.Append();
            }
            return this.m_OperatorIdentificationSequence[0];
        }

        public GeneralSeriesModule.OperatorIdentificationSequence.Item GetFirst_OperatorIdentificationSequence()
        {
            if (this.m_OperatorIdentificationSequence.Count == 0)
            {
                throw new ApplicationException("OperatorIdentificationSequence is empty");
            }
            return this.m_OperatorIdentificationSequence[0];
        }

        public GeneralSeriesModule.OperatorIdentificationSequence.Item GetFirst_OperatorIdentificationSequence(GeneralSeriesModule.OperatorIdentificationSequence.Item defaultValue)
        {
            if (this.m_OperatorIdentificationSequence.Count == 0)
            {
                return defaultValue;
            }
            return this.m_OperatorIdentificationSequence[0];
        }

        public GeneralSeriesModule.ReferencedPerformedProcedureStepSequence.Collection ReferencedPerformedProcedureStepSequence =>
            this.m_ReferencedPerformedProcedureStepSequence;

        /// <summary>
        /// Read from element 0x1111 of group 8 when that element arrives as SQ. This accessor adds
        /// an item only when the collection is empty.
        /// </summary>
        public GeneralSeriesModule.ReferencedPerformedProcedureStepSequence.Item GetAppend_ReferencedPerformedProcedureStepSequence()
        {
            if (this.m_ReferencedPerformedProcedureStepSequence.Count == 0)
            {
                this.m_ReferencedPerformedProcedureStepSequence.Append();
            }
            return this.m_ReferencedPerformedProcedureStepSequence[0];
        }

        public GeneralSeriesModule.ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence()
        {
            if (this.m_ReferencedPerformedProcedureStepSequence.Count == 0)
            {
                throw new ApplicationException("ReferencedPerformedProcedureStepSequence is empty");
            }
            return this.m_ReferencedPerformedProcedureStepSequence[0];
        }

        public GeneralSeriesModule.ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence(GeneralSeriesModule.ReferencedPerformedProcedureStepSequence.Item defaultValue)
        {
            if (this.m_ReferencedPerformedProcedureStepSequence.Count == 0)
            {
                return defaultValue;
            }
            return this.m_ReferencedPerformedProcedureStepSequence[0];
        }

        public GeneralSeriesModule.RelatedSeriesSequence.Collection RelatedSeriesSequence =>
            this.m_RelatedSeriesSequence;

        /// <summary>
        /// Read from element 0x1250 of group 8. GetAppend returns item 0 even when several items
        /// exist, so later items are reachable only through the collection property.
        /// </summary>
        public GeneralSeriesModule.RelatedSeriesSequence.Item GetAppend_RelatedSeriesSequence()
        {
            if (this.m_RelatedSeriesSequence.Count == 0)
            {
                this.m_RelatedSeriesSequence.Append();
            }
            return this.m_RelatedSeriesSequence[0];
        }

        public GeneralSeriesModule.RelatedSeriesSequence.Item GetFirst_RelatedSeriesSequence()
        {
            if (this.m_RelatedSeriesSequence.Count == 0)
            {
                throw new ApplicationException("RelatedSeriesSequence is empty");
            }
            return this.m_RelatedSeriesSequence[0];
        }

        public GeneralSeriesModule.RelatedSeriesSequence.Item GetFirst_RelatedSeriesSequence(GeneralSeriesModule.RelatedSeriesSequence.Item defaultValue)
        {
            if (this.m_RelatedSeriesSequence.Count == 0)
            {
                return defaultValue;
            }
            return this.m_RelatedSeriesSequence[0];
        }

        /// <summary>
        /// Tag 0x180015, a CS element set and read as a string.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS BodyPartExamined =>
            this.m_BodyPartExamined;

        public void Set_BodyPartExamined(string value)
        {
            this.m_BodyPartExamined.Empty();
            this.m_BodyPartExamined.Count = 1;
            this.m_BodyPartExamined[0] = value;
        }

        public string GetFirst_BodyPartExamined(string defaultValue)
        {
            if (this.m_BodyPartExamined.Count == 0)
            {
                return defaultValue;
            }
            return this.m_BodyPartExamined[0];
        }

        public string GetFirst_BodyPartExamined()
        {
            if (this.m_BodyPartExamined.Count == 0)
            {
                throw new ApplicationException("BodyPartExamined is empty");
            }
            return this.m_BodyPartExamined[0];
        }

        /// <summary>
        /// Tag 0x185100, read from group 0x18. It is Optional, so it is written only once a value
        /// is set.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS PatientPosition =>
            this.m_PatientPosition;

        public void Set_PatientPosition(string value)
        {
            this.m_PatientPosition.Empty();
            this.m_PatientPosition.Count = 1;
            this.m_PatientPosition[0] = value;
        }

        public string GetFirst_PatientPosition(string defaultValue)
        {
            if (this.m_PatientPosition.Count == 0)
            {
                return defaultValue;
            }
            return this.m_PatientPosition[0];
        }

        public string GetFirst_PatientPosition()
        {
            if (this.m_PatientPosition.Count == 0)
            {
                throw new ApplicationException("PatientPosition is empty");
            }
            return this.m_PatientPosition[0];
        }

        /// <summary>
        /// Returned as DataElementBase, so callers must test for US or SS before reading its
        /// values.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DataElementBase SmallestPixelValueInSeries =>
            this.m_SmallestPixelValueInSeries;

        /// <summary>
        /// Unlike the string setters, this one stores the given element in the field instead of
        /// emptying and refilling the current one. The Optional rule that Create set on the old
        /// element therefore no longer applies; DoWrite then uses the Mandatory of the element
        /// passed in.
        /// </summary>
        public void Set_SmallestPixelValueInSeries(LorbeRio.Common.Lib.DataElement.US value)
        {
            this.m_SmallestPixelValueInSeries = value;
        }

        /// <summary>
        /// The SS overload makes the same assignment, so the field can hold a signed element in
        /// place of the US that Create built.
        /// </summary>
        public void Set_SmallestPixelValueInSeries(LorbeRio.Common.Lib.DataElement.SS value)
        {
            this.m_SmallestPixelValueInSeries = value;
        }

        public LorbeRio.Common.Lib.DataElement.DataElementBase LargestPixelValueInSeries =>
            this.m_LargestPixelValueInSeries;

        /// <summary>
        /// Tag 0x280109 in Create. These overloads mirror those for the smallest value and replace
        /// the field object in the same way.
        /// </summary>
        public void Set_LargestPixelValueInSeries(LorbeRio.Common.Lib.DataElement.US value)
        {
            this.m_LargestPixelValueInSeries = value;
        }

        public void Set_LargestPixelValueInSeries(LorbeRio.Common.Lib.DataElement.SS value)
        {
            this.m_LargestPixelValueInSeries = value;
        }

        public GeneralSeriesModule.RequestAttributesSequence.Collection RequestAttributesSequence =>
            this.m_RequestAttributesSequence;

        /// <summary>
        /// Read from element 0x275 of group 0x40. Like the other GetAppend methods, it returns item
        /// 0 and appends only when no item exists.
        /// </summary>
        public GeneralSeriesModule.RequestAttributesSequence.Item GetAppend_RequestAttributesSequence()
        {
            if (this.m_RequestAttributesSequence.Count == 0)
            {
                this.m_RequestAttributesSequence.Append();
            }
            return this.m_RequestAttributesSequence[0];
        }

        public GeneralSeriesModule.RequestAttributesSequence.Item GetFirst_RequestAttributesSequence()
        {
            if (this.m_RequestAttributesSequence.Count == 0)
            {
                throw new ApplicationException("RequestAttributesSequence is empty");
            }
            return this.m_RequestAttributesSequence[0];
        }

        public GeneralSeriesModule.RequestAttributesSequence.Item GetFirst_RequestAttributesSequence(GeneralSeriesModule.RequestAttributesSequence.Item defaultValue)
        {
            if (this.m_RequestAttributesSequence.Count == 0)
            {
                return defaultValue;
            }
            return this.m_RequestAttributesSequence[0];
        }

        /// <summary>
        /// Tag 0x400253, read from group 0x40 under element 0x253; an SH element set as a string.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.SH PerformedProcedureStepID =>
            this.m_PerformedProcedureStepID;

        public void Set_PerformedProcedureStepID(string value)
        {
            this.m_PerformedProcedureStepID.Empty();
            this.m_PerformedProcedureStepID.Count = 1;
            this.m_PerformedProcedureStepID[0] = value;
        }

        public string GetFirst_PerformedProcedureStepID(string defaultValue)
        {
            if (this.m_PerformedProcedureStepID.Count == 0)
            {
                return defaultValue;
            }
            return this.m_PerformedProcedureStepID[0];
        }

        public string GetFirst_PerformedProcedureStepID()
        {
            if (this.m_PerformedProcedureStepID.Count == 0)
            {
                throw new ApplicationException("PerformedProcedureStepID is empty");
            }
            return this.m_PerformedProcedureStepID[0];
        }

        public LorbeRio.Common.Lib.DataElement.DA PerformedProcedureStepStartDate =>
            this.m_PerformedProcedureStepStartDate;

        /// <summary>
        /// DicomDateTime setter for tag 0x400244, using the same replace-with-one-value steps as
        /// Set_SeriesDate.
        /// </summary>
        public void Set_PerformedProcedureStepStartDate(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            this.m_PerformedProcedureStepStartDate.Empty();
            this.m_PerformedProcedureStepStartDate.Count = 1;
            this.m_PerformedProcedureStepStartDate[0] = value;
        }

        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartDate(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (this.m_PerformedProcedureStepStartDate.Count == 0)
            {
                return defaultValue;
            }
            return this.m_PerformedProcedureStepStartDate[0];
        }

        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartDate()
        {
            if (this.m_PerformedProcedureStepStartDate.Count == 0)
            {
                throw new ApplicationException("PerformedProcedureStepStartDate is empty");
            }
            return this.m_PerformedProcedureStepStartDate[0];
        }

        public LorbeRio.Common.Lib.DataElement.TM PerformedProcedureStepStartTime =>
            this.m_PerformedProcedureStepStartTime;

        /// <summary>
        /// Tag 0x400245. It pairs with the start date above but is stored, written and dumped as a
        /// separate element.
        /// </summary>
        public void Set_PerformedProcedureStepStartTime(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            this.m_PerformedProcedureStepStartTime.Empty();
            this.m_PerformedProcedureStepStartTime.Count = 1;
            this.m_PerformedProcedureStepStartTime[0] = value;
        }

        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartTime(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (this.m_PerformedProcedureStepStartTime.Count == 0)
            {
                return defaultValue;
            }
            return this.m_PerformedProcedureStepStartTime[0];
        }

        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartTime()
        {
            if (this.m_PerformedProcedureStepStartTime.Count == 0)
            {
                throw new ApplicationException("PerformedProcedureStepStartTime is empty");
            }
            return this.m_PerformedProcedureStepStartTime[0];
        }

        public LorbeRio.Common.Lib.DataElement.LO PerformedProcedureStepDescription =>
            this.m_PerformedProcedureStepDescription;

        /// <summary>
        /// Tag 0x400254, read under case 0x254 in ReadGroup0040.
        /// </summary>
        public void Set_PerformedProcedureStepDescription(string value)
        {
            this.m_PerformedProcedureStepDescription.Empty();
            this.m_PerformedProcedureStepDescription.Count = 1;
            this.m_PerformedProcedureStepDescription[0] = value;
        }

        public string GetFirst_PerformedProcedureStepDescription(string defaultValue)
        {
            if (this.m_PerformedProcedureStepDescription.Count == 0)
            {
                return defaultValue;
            }
            return this.m_PerformedProcedureStepDescription[0];
        }

        public string GetFirst_PerformedProcedureStepDescription()
        {
            if (this.m_PerformedProcedureStepDescription.Count == 0)
            {
                throw new ApplicationException("PerformedProcedureStepDescription is empty");
            }
            return this.m_PerformedProcedureStepDescription[0];
        }

        public GeneralSeriesModule.PerformedProtocolCodeSequence.Collection PerformedProtocolCodeSequence =>
            this.m_PerformedProtocolCodeSequence;

        /// <summary>
        /// Read from element 0x260 of group 0x40. Item 0 is returned, and an item is appended only
        /// if the collection was empty.
        /// </summary>
        public GeneralSeriesModule.PerformedProtocolCodeSequence.Item GetAppend_PerformedProtocolCodeSequence()
        {
            if (this.m_PerformedProtocolCodeSequence.Count == 0)
            {
                this.m_PerformedProtocolCodeSequence.Append();
            }
            return this.m_PerformedProtocolCodeSequence[0];
        }

        public GeneralSeriesModule.PerformedProtocolCodeSequence.Item GetFirst_PerformedProtocolCodeSequence()
        {
            if (this.m_PerformedProtocolCodeSequence.Count == 0)
            {
                throw new ApplicationException("PerformedProtocolCodeSequence is empty");
            }
            return this.m_PerformedProtocolCodeSequence[0];
        }

        public GeneralSeriesModule.PerformedProtocolCodeSequence.Item GetFirst_PerformedProtocolCodeSequence(GeneralSeriesModule.PerformedProtocolCodeSequence.Item defaultValue)
        {
            if (this.m_PerformedProtocolCodeSequence.Count == 0)
            {
                return defaultValue;
            }
            return this.m_PerformedProtocolCodeSequence[0];
        }

        public LorbeRio.Common.Lib.DataElement.ST CommentsOnThePerformedProcedureStep =>
            this.m_CommentsOnThePerformedProcedureStep;

        /// <summary>
        /// ST element at tag 0x400280. Setting it replaces any earlier comment with this one value.
        /// </summary>
        public void Set_CommentsOnThePerformedProcedureStep(string value)
        {
            this.m_CommentsOnThePerformedProcedureStep.Empty();
            this.m_CommentsOnThePerformedProcedureStep.Count = 1;
            this.m_CommentsOnThePerformedProcedureStep[0] = value;
        }

        public string GetFirst_CommentsOnThePerformedProcedureStep(string defaultValue)
        {
            if (this.m_CommentsOnThePerformedProcedureStep.Count == 0)
            {
                return defaultValue;
            }
            return this.m_CommentsOnThePerformedProcedureStep[0];
        }

        /// <summary>
        /// The last accessor: it throws ApplicationException with the text
        /// "CommentsOnThePerformedProcedureStep is empty" when no value is held.
        /// </summary>
        public string GetFirst_CommentsOnThePerformedProcedureStep()
        {
            if (this.m_CommentsOnThePerformedProcedureStep.Count == 0)
            {
                throw new ApplicationException("CommentsOnThePerformedProcedureStep is empty");
            }
            return this.m_CommentsOnThePerformedProcedureStep[0];
        }
    }
}
