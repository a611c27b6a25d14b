/*
 * Holds one item of a nested content sequence and moves its twelve attributes between typed fields
 * and the generic sequence and group containers. The twelve are one coded value type, four code
 * sequences, and date-time, date, time, person name, UID, text and numeric elements. Read walks an
 * incoming Sequence group by group and routes each element to the matching field by its element
 * number. DoWrite emits the fields back in declaration order, filtered by each field's Mandatory
 * setting. The constructor must build every field first, because every accessor, setter, Read,
 * DoWrite, CopyTo and Validate dereferences the fields without a null check.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence
{
    /// <summary>
    /// Each attribute is exposed three ways: a property returning the stored element or collection,
    /// a Set_ or GetAppend_ method that fills it, and two GetFirst_ overloads that read its first
    /// entry, either with a fallback or with an exception.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>ValueType</summary>
        private CS m_ValueType;

        /// <summary>ConceptNameCodeSequence</summary>
        private LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;

        /// <summary>DateTime</summary>
        private DT m_DateTime;

        /// <summary>Date</summary>
        private DA m_Date;

        /// <summary>Time</summary>
        private TM m_Time;

        /// <summary>PersonName</summary>
        private PN m_PersonName;

        /// <summary>UID</summary>
        private UI m_UID;

        /// <summary>TextValue</summary>
        private UT m_TextValue;

        /// <summary>ConceptCodeSequence</summary>
        private LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;

        /// <summary>NumericValue</summary>
        private DS m_NumericValue;

        /// <summary>MeasurementUnitsCodeSequence</summary>
        private LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;

        /// <summary>ContentItemModifierSequence</summary>
        private LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection m_ContentItemModifierSequence;

        /// <summary>
        /// Returns the stored element itself, so callers can inspect Count or Mandatory directly;
        /// Set_ValueType and Read are the ways the content changes in this class.
        /// </summary>
        public CS ValueType
        {
            get{
                return m_ValueType;
            }
        }

        /// <summary>
        /// Clears before setting, so the element ends with exactly one value whatever it held
        /// before: two stored values plus Set_ValueType("X") leaves Count 1 and entry 0 equal to
        /// "X".
        /// </summary>
        public void Set_ValueType(string value)
        {
            m_ValueType.Empty();
            m_ValueType.Count = 1;
            m_ValueType[0] = value;
        }

        /// <summary>
        /// Checks Count before indexing, so an empty element yields defaultValue instead of an
        /// index failure; with more than one value only entry 0 is returned.
        /// </summary>
        public string GetFirst_ValueType(string defaultValue)
        {
            if(m_ValueType.Count == 0)
            {
                return defaultValue;
            }

            return m_ValueType[0];
        }

        /// <summary>
        /// Strict form of the getter: used when the value must be present, it turns an empty
        /// element into an ApplicationException that names the attribute.
        /// </summary>
        public string GetFirst_ValueType()
        {
            if(m_ValueType.Count == 0)
            {
                throw new ApplicationException("ValueType is empty");
            }

            return m_ValueType[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence
        {
            get{
                return m_ConceptNameCodeSequence;
            }
        }

        /// <summary>
        /// Get-or-create for the first nested item: on an empty collection it appends one item and
        /// returns it, otherwise it returns the existing item 0. Calling it twice returns the same
        /// item and never adds a second one.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
        {
            if(m_ConceptNameCodeSequence.Count == 0)
            {
                m_ConceptNameCodeSequence.Append();
            }

            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Unlike GetAppend_ConceptNameCodeSequence this never creates an item; an empty collection
        /// raises an ApplicationException.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
        {
            if(m_ConceptNameCodeSequence.Count == 0)
            {
                throw new ApplicationException("ConceptNameCodeSequence is empty");
            }

            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Non-throwing variant: returns the caller's defaultValue, which may be null, when the
        /// collection has no items.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item defaultValue)
        {
            if(m_ConceptNameCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_ConceptNameCodeSequence[0];
        }

        public DT DateTime
        {
            get{
                return m_DateTime;
            }
        }

        /// <summary>
        /// Takes a DicomDateTime and, like the other setters, leaves exactly one value in the
        /// element.
        /// </summary>
        public void Set_DateTime(DicomDateTime value)
        {
            m_DateTime.Empty();
            m_DateTime.Count = 1;
            m_DateTime[0] = value;
        }

        public DicomDateTime GetFirst_DateTime(DicomDateTime defaultValue)
        {
            if(m_DateTime.Count == 0)
            {
                return defaultValue;
            }

            return m_DateTime[0];
        }

        public DicomDateTime GetFirst_DateTime()
        {
            if(m_DateTime.Count == 0)
            {
                throw new ApplicationException("DateTime is empty");
            }

            return m_DateTime[0];
        }

        public DA Date
        {
            get{
                return m_Date;
            }
        }

        /// <summary>
        /// The date element uses the same DicomDateTime value type as the date-time and time
        /// elements, so all three setters and getters share one signature shape.
        /// </summary>
        public void Set_Date(DicomDateTime value)
        {
            m_Date.Empty();
            m_Date.Count = 1;
            m_Date[0] = value;
        }

        public DicomDateTime GetFirst_Date(DicomDateTime defaultValue)
        {
            if(m_Date.Count == 0)
            {
                return defaultValue;
            }

            return m_Date[0];
        }

        public DicomDateTime GetFirst_Date()
        {
            if(m_Date.Count == 0)
            {
                throw new ApplicationException("Date is empty");
            }

            return m_Date[0];
        }

        public TM Time
        {
            get{
                return m_Time;
            }
        }

        /// <summary>
        /// Replaces every time value with the single given one, following the Empty, Count, index
        /// order used by each setter here.
        /// </summary>
        public void Set_Time(DicomDateTime value)
        {
            m_Time.Empty();
            m_Time.Count = 1;
            m_Time[0] = value;
        }

        public DicomDateTime GetFirst_Time(DicomDateTime defaultValue)
        {
            if(m_Time.Count == 0)
            {
                return defaultValue;
            }

            return m_Time[0];
        }

        public DicomDateTime GetFirst_Time()
        {
            if(m_Time.Count == 0)
            {
                throw new ApplicationException("Time is empty");
            }

            return m_Time[0];
        }

        public PN PersonName
        {
            get{
                return m_PersonName;
            }
        }

        /// <summary>
        /// Stores a PersonName object; any earlier names in the element are discarded by Empty
        /// first.
        /// </summary>
        public void Set_PersonName(PersonName value)
        {
            m_PersonName.Empty();
            m_PersonName.Count = 1;
            m_PersonName[0] = value;
        }

        public PersonName GetFirst_PersonName(PersonName defaultValue)
        {
            if(m_PersonName.Count == 0)
            {
                return defaultValue;
            }

            return m_PersonName[0];
        }

        public PersonName GetFirst_PersonName()
        {
            if(m_PersonName.Count == 0)
            {
                throw new ApplicationException("PersonName is empty");
            }

            return m_PersonName[0];
        }

        public UI UID
        {
            get{
                return m_UID;
            }
        }

        /// <summary>
        /// The UID is passed and stored as a plain string; this setter does no format check on it.
        /// </summary>
        public void Set_UID(string value)
        {
            m_UID.Empty();
            m_UID.Count = 1;
            m_UID[0] = value;
        }

        public string GetFirst_UID(string defaultValue)
        {
            if(m_UID.Count == 0)
            {
                return defaultValue;
            }

            return m_UID[0];
        }

        public string GetFirst_UID()
        {
            if(m_UID.Count == 0)
            {
                throw new ApplicationException("UID is empty");
            }

            return m_UID[0];
        }

        public UT TextValue
        {
            get{
                return m_TextValue;
            }
        }

        /// <summary>
        /// Same single-value replacement as the other string setters, applied to the text value
        /// element.
        /// </summary>
        public void Set_TextValue(string value)
        {
            m_TextValue.Empty();
            m_TextValue.Count = 1;
            m_TextValue[0] = value;
        }

        public string GetFirst_TextValue(string defaultValue)
        {
            if(m_TextValue.Count == 0)
            {
                return defaultValue;
            }

            return m_TextValue[0];
        }

        public string GetFirst_TextValue()
        {
            if(m_TextValue.Count == 0)
            {
                throw new ApplicationException("TextValue is empty");
            }

            return m_TextValue[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection ConceptCodeSequence
        {
            get{
                return m_ConceptCodeSequence;
            }
        }

        /// <summary>
        /// Get-or-create for the concept code item, with the same one-item behaviour as the concept
        /// name variant.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
        {
            if(m_ConceptCodeSequence.Count == 0)
            {
                m_ConceptCodeSequence.Append();
            }

            return m_ConceptCodeSequence[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
        {
            if(m_ConceptCodeSequence.Count == 0)
            {
                throw new ApplicationException("ConceptCodeSequence is empty");
            }

            return m_ConceptCodeSequence[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item defaultValue)
        {
            if(m_ConceptCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_ConceptCodeSequence[0];
        }

        public DS NumericValue
        {
            get{
                return m_NumericValue;
            }
        }

        /// <summary>
        /// The numeric value is set and read as a string, not a number, so the caller chooses its
        /// textual form.
        /// </summary>
        public void Set_NumericValue(string value)
        {
            m_NumericValue.Empty();
            m_NumericValue.Count = 1;
            m_NumericValue[0] = value;
        }

        public string GetFirst_NumericValue(string defaultValue)
        {
            if(m_NumericValue.Count == 0)
            {
                return defaultValue;
            }

            return m_NumericValue[0];
        }

        public string GetFirst_NumericValue()
        {
            if(m_NumericValue.Count == 0)
            {
                throw new ApplicationException("NumericValue is empty");
            }

            return m_NumericValue[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
        {
            get{
                return m_MeasurementUnitsCodeSequence;
            }
        }

        /// <summary>
        /// Creates the first measurement units item only when none exists, then returns item 0.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
        {
            if(m_MeasurementUnitsCodeSequence.Count == 0)
            {
                m_MeasurementUnitsCodeSequence.Append();
            }

            return m_MeasurementUnitsCodeSequence[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
        {
            if(m_MeasurementUnitsCodeSequence.Count == 0)
            {
                throw new ApplicationException("MeasurementUnitsCodeSequence is empty");
            }

            return m_MeasurementUnitsCodeSequence[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item defaultValue)
        {
            if(m_MeasurementUnitsCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_MeasurementUnitsCodeSequence[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection ContentItemModifierSequence
        {
            get{
                return m_ContentItemModifierSequence;
            }
        }

        /// <summary>
        /// Returns item 0 of the modifier collection, appending an empty one first when the
        /// collection is empty; later items, if any were read in, are left untouched.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetAppend_ContentItemModifierSequence()
        {
            if(m_ContentItemModifierSequence.Count == 0)
            {
                m_ContentItemModifierSequence.Append();
            }

            return m_ContentItemModifierSequence[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence()
        {
            if(m_ContentItemModifierSequence.Count == 0)
            {
                throw new ApplicationException("ContentItemModifierSequence is empty");
            }

            return m_ContentItemModifierSequence[0];
        }

        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence(LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item defaultValue)
        {
            if(m_ContentItemModifierSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_ContentItemModifierSequence[0];
        }

        /// <summary>
        /// Running Create here guarantees every field exists before any other member is used.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Each value element is built with its own DicomTag, which DoWrite then writes out; the
        /// sequence collections are built without a tag argument.
        /// </summary>
        private void Create()
        {
            m_ValueType = new CS(DicomTag.ValueType);
            // ValueType is set to Req; every other value element below is set to Optional, and the
            // collections keep whatever Mandatory value they start with.
            m_ValueType.Mandatory = Mandatories.Req;
            m_ConceptNameCodeSequence = new LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection();
            m_DateTime = new DT(DicomTag.DateTime);
            m_DateTime.Mandatory = Mandatories.Optional;
            m_Date = new DA(DicomTag.Date);
            m_Date.Mandatory = Mandatories.Optional;
            m_Time = new TM(DicomTag.Time);
            m_Time.Mandatory = Mandatories.Optional;
            m_PersonName = new PN(DicomTag.PersonName);
            m_PersonName.Mandatory = Mandatories.Optional;
            m_UID = new UI(DicomTag.UID);
            m_UID.Mandatory = Mandatories.Optional;
            m_TextValue = new UT(DicomTag.TextValue);
            m_TextValue.Mandatory = Mandatories.Optional;
            m_ConceptCodeSequence = new LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection();
            m_NumericValue = new DS(DicomTag.NumericValue);
            m_NumericValue.Mandatory = Mandatories.Optional;
            m_MeasurementUnitsCodeSequence = new LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection();
            m_ContentItemModifierSequence = new LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection();
        }

        /// <summary>
        /// Each call appends a fresh item to outputSq through AddItem before filling it, so writing
        /// the same Item twice produces two items in the sequence.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();

            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces every field of the target with the result of the source field's Copy, casting
        /// the value elements back to their concrete types, and returns the target so the call can
        /// be chained; the target's own earlier field objects are discarded.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Item CopyTo(LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Item to)
        {
            to.m_ValueType = (CS)m_ValueType.Copy();
            to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
            to.m_DateTime = (DT)m_DateTime.Copy();
            to.m_Date = (DA)m_Date.Copy();
            to.m_Time = (TM)m_Time.Copy();
            to.m_PersonName = (PN)m_PersonName.Copy();
            to.m_UID = (UI)m_UID.Copy();
            to.m_TextValue = (UT)m_TextValue.Copy();
            to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
            to.m_NumericValue = (DS)m_NumericValue.Copy();
            to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
            to.m_ContentItemModifierSequence = m_ContentItemModifierSequence.Copy();
            return to;
        }

        /// <summary>
        /// Builds a new Item, whose constructor already creates empty fields, then lets CopyTo
        /// overwrite all of them; the result is returned as object, so callers must cast it.
        /// </summary>
        public object Copy()
        {
            return this.CopyTo(new LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.Item());
        }

        /// <summary>
        /// Writes fields in declaration order under one rule per field: DontSend always skips it,
        /// ReqEmpty always writes it even with no values, and any other setting writes it only when
        /// Count is above zero. For example an Optional date with Count 0 is skipped, while the
        /// same date marked ReqEmpty is written empty.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // The Req setting on ValueType is not checked at this point: with Count 0 it falls
            // through both conditions and is simply not written.
            if(m_ValueType.Mandatory != Mandatories.DontSend)
            {
                // Value elements are added with the Replace duplicate flag, while the sequence
                // collections below write themselves into outputMsg through their own Write.
                if(m_ValueType.Mandatory == Mandatories.ReqEmpty || m_ValueType.Count > 0)
                {
                    outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
                }
            }

            // The collection Mandatory values come from the collection type, since Create never
            // sets them.
            if(m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if(m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0)
                {
                    m_ConceptNameCodeSequence.Write(outputMsg);
                }
            }

            if(m_DateTime.Mandatory != Mandatories.DontSend)
            {
                if(m_DateTime.Mandatory == Mandatories.ReqEmpty || m_DateTime.Count > 0)
                {
                    outputMsg.Add(m_DateTime, Sequence.DupFlag.Replace);
                }
            }

            if(m_Date.Mandatory != Mandatories.DontSend)
            {
                if(m_Date.Mandatory == Mandatories.ReqEmpty || m_Date.Count > 0)
                {
                    outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
                }
            }

            if(m_Time.Mandatory != Mandatories.DontSend)
            {
                if(m_Time.Mandatory == Mandatories.ReqEmpty || m_Time.Count > 0)
                {
                    outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
                }
            }

            if(m_PersonName.Mandatory != Mandatories.DontSend)
            {
                if(m_PersonName.Mandatory == Mandatories.ReqEmpty || m_PersonName.Count > 0)
                {
                    outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
                }
            }

            if(m_UID.Mandatory != Mandatories.DontSend)
            {
                if(m_UID.Mandatory == Mandatories.ReqEmpty || m_UID.Count > 0)
                {
                    outputMsg.Add(m_UID, Sequence.DupFlag.Replace);
                }
            }

            if(m_TextValue.Mandatory != Mandatories.DontSend)
            {
                if(m_TextValue.Mandatory == Mandatories.ReqEmpty || m_TextValue.Count > 0)
                {
                    outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
                }
            }

            if(m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if(m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0)
                {
                    m_ConceptCodeSequence.Write(outputMsg);
                }
            }

            if(m_NumericValue.Mandatory != Mandatories.DontSend)
            {
                if(m_NumericValue.Mandatory == Mandatories.ReqEmpty || m_NumericValue.Count > 0)
                {
                    outputMsg.Add(m_NumericValue, Sequence.DupFlag.Replace);
                }
            }

            if(m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if(m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0)
                {
                    m_MeasurementUnitsCodeSequence.Write(outputMsg);
                }
            }

            if(m_ContentItemModifierSequence.Mandatory != Mandatories.DontSend)
            {
                if(m_ContentItemModifierSequence.Mandatory == Mandatories.ReqEmpty || m_ContentItemModifierSequence.Count > 0)
                {
                    m_ContentItemModifierSequence.Write(outputMsg);
                }
            }

        }

        private void ReadGroup0040(Group group)
        {
            // Elements are dispatched by the element half of their tag only; the group is already
            // known to be 0x0040 from Read, and any element number not listed falls through the
            // switch and is ignored.
            foreach(DataElementBase dataObj in group)
            {
                // Each case label is the decimal form of the element number written in its region,
                // for example 0xA040 is 10 × 4096 + 4 × 16 = 41024 for ValueType.
                ushort element = dataObj.Tag.Element;
                switch(element)
                {
                    #region ValueType : 0x0040A040

                    // SetDataElement gets the field by reference together with the single element
                    // type accepted for this tag, so the helper is able to replace the field
                    // itself.
                    case 41024:// 0040A040
                    {
                        Type[] allowedTypes = {typeof(CS)};
                        SetDataElement(ref m_ValueType, dataObj, allowedTypes);
                    }
                        break;
                    #endregion

                    #region ConceptNameCodeSequence : 0x0040A043

                    // Sequence tags take a different route: the incoming element is handed to the
                    // collection's Read instead of replacing the field.
                    case 41027:// 0040A043

                        // An element with this tag that is not an SQ is skipped, leaving the
                        // collection as it was.
                        if(dataObj is SQ)
                        {
                            m_ConceptNameCodeSequence.Read((SQ)dataObj);
                        }
                        break;
                    #endregion

                    #region DateTime : 0x0040A120

                    case 41248:// 0040A120
                    {
                        Type[] allowedTypes = {typeof(DT)};
                        SetDataElement(ref m_DateTime, dataObj, allowedTypes);
                    }
                        break;
                    #endregion

                    #region Date : 0x0040A121

                    case 41249:// 0040A121
                    {
                        Type[] allowedTypes = {typeof(DA)};
                        SetDataElement(ref m_Date, dataObj, allowedTypes);
                    }
                        break;
                    #endregion

                    #region Time : 0x0040A122

                    case 41250:// 0040A122
                    {
                        Type[] allowedTypes = {typeof(TM)};
                        SetDataElement(ref m_Time, dataObj, allowedTypes);
                    }
                        break;
                    #endregion

                    #region PersonName : 0x0040A123

                    case 41251:// 0040A123
                    {
                        Type[] allowedTypes = {typeof(PN)};
                        SetDataElement(ref m_PersonName, dataObj, allowedTypes);
                    }
                        break;
                    #endregion

                    #region UID : 0x0040A124

                    case 41252:// 0040A124
                    {
                        Type[] allowedTypes = {typeof(UI)};
                        SetDataElement(ref m_UID, dataObj, allowedTypes);
                    }
                        break;
                    #endregion

                    #region TextValue : 0x0040A160

                    case 41312:// 0040A160
                    {
                        Type[] allowedTypes = {typeof(UT)};
                        SetDataElement(ref m_TextValue, dataObj, allowedTypes);
                    }
                        break;
                    #endregion

                    #region ConceptCodeSequence : 0x0040A168

                    case 41320:// 0040A168

                        if(dataObj is SQ)
                        {
                            m_ConceptCodeSequence.Read((SQ)dataObj);
                        }
                        break;
                    #endregion

                    #region NumericValue : 0x0040A30A

                    case 41738:// 0040A30A
                    {
                        Type[] allowedTypes = {typeof(DS)};
                        SetDataElement(ref m_NumericValue, dataObj, allowedTypes);
                    }
                        break;
                    #endregion

                    #region MeasurementUnitsCodeSequence : 0x004008EA

                    // 0x08EA is 8 × 256 + 14 × 16 + 10 = 2282, so this case matches the element
                    // number shown in the region.
                    case 2282:// 004008EA

                        if(dataObj is SQ)
                        {
                            m_MeasurementUnitsCodeSequence.Read((SQ)dataObj);
                        }
                        break;
                    #endregion

                    #region ContentItemModifierSequence : 0x00400441

                    // 0x0441 is 4 × 256 + 4 × 16 + 1 = 1089, the element number for the modifier
                    // sequence.
                    case 1089:// 00400441

                        if(dataObj is SQ)
                        {
                            m_ContentItemModifierSequence.Read((SQ)dataObj);
                        }
                        break;
                    #endregion

                }
            }
        }

        /// <summary>
        /// Reads only group 0x0040, where every attribute of this item lives; groups with any other
        /// number are skipped without error. Fields whose tags are absent from inputMsg keep their
        /// current contents, so reading into a used Item mixes old and new values.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach(Group group in inputMsg)
            {
                ushort group_number = group.GroupNumber;
                // Switching on the group number first means ReadGroup0040 can rely on the group
                // being correct and switch on element numbers alone.
                switch(group_number)
                {
                    #region Comparison Group 0040
                    case 0x0040:
                        ReadGroup0040(group);
                        break;
                    #endregion

                }
            }
        }

        /// <summary>
        /// Runs the count check of each value element and the Validate of each collection, in the
        /// same field order as DoWrite; the rules applied live in those element and collection
        /// types.
        /// </summary>
        public void Validate()
        {
            m_ValueType.ValidateCount();
            m_ConceptNameCodeSequence.Validate();
            m_DateTime.ValidateCount();
            m_Date.ValidateCount();
            m_Time.ValidateCount();
            m_PersonName.ValidateCount();
            m_UID.ValidateCount();
            m_TextValue.ValidateCount();
            m_ConceptCodeSequence.Validate();
            m_NumericValue.ValidateCount();
            m_MeasurementUnitsCodeSequence.Validate();
            m_ContentItemModifierSequence.Validate();
        }
    }
}
