/*
 * Holds one item of a ProtocolContextSequence nested under the encapsulated document series
 * request attributes, keeping each attribute either as a typed single-valued data element or as a
 * collection of nested items. The constructor runs Create, which tags every element, marks
 * ValueType required and the other single-valued elements optional. Read walks the groups of an
 * incoming sequence item and sends each group 0x0040 element, by element number, into the matching
 * field. Write adds a fresh item to an SQ and DoWrite fills it in a fixed field order. The Set_,
 * GetFirst_ and GetAppend_ helpers treat every attribute as holding one value or one first item,
 * and Validate asks each field to check itself.
 */
using System;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence
{
    /// <summary>
    /// Every field is assigned in Create, which the constructor calls, so the properties and
    /// helpers below can be used on a newly built item without null checks.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Bound to tag 0x0040A040 and marked Req in Create; ReadGroup0040 passes this field by ref
        /// for element 0xA040, so the object returned by ValueType can be a different one after
        /// Read.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_ValueType;

        /// <summary>
        /// Returns the field itself rather than a copy, so changing it, for example its Mandatory
        /// setting, changes what DoWrite emits for this item.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS ValueType { get { return m_ValueType; } }

        /// <summary>
        /// Clears any earlier values, sets the count to one and then stores value in slot 0, so a
        /// second call replaces the first value instead of adding to it. Count is raised to 1
        /// before the assignment so that slot 0 exists to be written.
        /// </summary>
        public void Set_ValueType(string value)
        {
            m_ValueType.Empty();
            m_ValueType.Count = 1;
            m_ValueType[0] = value;
        }

        /// <summary>
        /// Returns defaultValue when the element holds no values and slot 0 otherwise; any values
        /// after the first are ignored. With Count 0, GetFirst_ValueType("X") returns "X".
        /// </summary>
        public string GetFirst_ValueType(string defaultValue)
        {
            if (m_ValueType.Count == 0)
            {
                return defaultValue;
            }

            return m_ValueType[0];
        }

        /// <summary>
        /// Throwing form of the getter above: with Count 0 it raises ApplicationException naming
        /// the attribute instead of returning a fallback, so callers that need a value fail at the
        /// point of access.
        /// </summary>
        public string GetFirst_ValueType()
        {
            if (m_ValueType.Count == 0)
            {
                throw new ApplicationException("ValueType is empty");
            }

            return m_ValueType[0];
        }

        /// <summary>
        /// Nested items read from element 0xA043 of group 0x0040; unlike the single-valued fields
        /// it gets no tag or Mandatory value in Create and is filled by its own Read from an SQ.
        /// </summary>
        private LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;

        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence { get { return m_ConceptNameCodeSequence; } }

        /// <summary>
        /// Get-or-create access to the first nested item: appends one only when the collection is
        /// empty, then returns index 0. Repeated calls return that same first item and never add a
        /// second, so building a second item needs Append on the collection itself.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
        {
            if (m_ConceptNameCodeSequence.Count == 0)
            {
                m_ConceptNameCodeSequence.Append();
            }

            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Throws ApplicationException when the collection has no items, instead of creating one as
        /// GetAppend_ConceptNameCodeSequence does; reading never changes the collection.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
        {
            if (m_ConceptNameCodeSequence.Count == 0)
            {
                throw new ApplicationException("ConceptNameCodeSequence is empty");
            }

            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Returns defaultValue when the collection is empty and the first item otherwise; like the
        /// throwing form it adds nothing to the collection.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item defaultValue)
        {
            if (m_ConceptNameCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Optional DT element for tag 0x0040A120; Set_DateTime, both GetFirst_DateTime overloads
        /// and ReadGroup0040 case 0xA120 all act on this field.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DT m_DateTime;

        public LorbeRio.Common.Lib.DataElement.DT DateTime { get { return m_DateTime; } }

        /// <summary>
        /// Empties the element and stores the single given value in slot 0, the same clear, size
        /// and assign order as Set_ValueType.
        /// </summary>
        public void Set_DateTime(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            m_DateTime.Empty();
            m_DateTime.Count = 1;
            m_DateTime[0] = value;
        }

        /// <summary>
        /// Falls back to defaultValue only when Count is 0; otherwise the stored first value is
        /// returned, whatever its content.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (m_DateTime.Count == 0)
            {
                return defaultValue;
            }

            return m_DateTime[0];
        }

        /// <summary>
        /// With no stored value this raises ApplicationException with the message "DateTime is
        /// empty" rather than returning a fallback.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime()
        {
            if (m_DateTime.Count == 0)
            {
                throw new ApplicationException("DateTime is empty");
            }

            return m_DateTime[0];
        }

        /// <summary>
        /// Optional DA element for tag 0x0040A121, filled from element 0xA121 on Read; it takes the
        /// same DicomDateTime value type as the DateTime and Time fields.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DA m_Date;

        public LorbeRio.Common.Lib.DataElement.DA Date { get { return m_Date; } }

        /// <summary>
        /// Replaces whatever Date held with this one value.
        /// </summary>
        public void Set_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            m_Date.Empty();
            m_Date.Count = 1;
            m_Date[0] = value;
        }

        /// <summary>
        /// Gives defaultValue back unchanged when Date is empty.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (m_Date.Count == 0)
            {
                return defaultValue;
            }

            return m_Date[0];
        }

        /// <summary>
        /// Throws ApplicationException when Date holds no value.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date()
        {
            if (m_Date.Count == 0)
            {
                throw new ApplicationException("Date is empty");
            }

            return m_Date[0];
        }

        /// <summary>
        /// Optional TM element for tag 0x0040A122, matched by case 0xA122 in ReadGroup0040.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.TM m_Time;

        public LorbeRio.Common.Lib.DataElement.TM Time { get { return m_Time; } }

        /// <summary>
        /// Keeps only the given value, dropping any values read or set before.
        /// </summary>
        public void Set_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            m_Time.Empty();
            m_Time.Count = 1;
            m_Time[0] = value;
        }

        /// <summary>
        /// Returns slot 0, or defaultValue when Time has no values.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (m_Time.Count == 0)
            {
                return defaultValue;
            }

            return m_Time[0];
        }

        /// <summary>
        /// Raises ApplicationException "Time is empty" when Count is 0.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time()
        {
            if (m_Time.Count == 0)
            {
                throw new ApplicationException("Time is empty");
            }

            return m_Time[0];
        }

        /// <summary>
        /// Optional PN element for tag 0x0040A123; its values are PersonName objects rather than
        /// strings.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.PN m_PersonName;

        public LorbeRio.Common.Lib.DataElement.PN PersonName { get { return m_PersonName; } }

        /// <summary>
        /// Clears PersonName and stores the given PersonName as its only value.
        /// </summary>
        public void Set_PersonName(LorbeRio.Common.Lib.DataElement.PersonName value)
        {
            m_PersonName.Empty();
            m_PersonName.Count = 1;
            m_PersonName[0] = value;
        }

        /// <summary>
        /// Falls back to defaultValue only when no name is stored.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
        {
            if (m_PersonName.Count == 0)
            {
                return defaultValue;
            }

            return m_PersonName[0];
        }

        /// <summary>
        /// Throws ApplicationException when no name is stored.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName()
        {
            if (m_PersonName.Count == 0)
            {
                throw new ApplicationException("PersonName is empty");
            }

            return m_PersonName[0];
        }

        /// <summary>
        /// Optional UI element for tag 0x0040A124, holding its value as a string.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.UI m_UID;

        public LorbeRio.Common.Lib.DataElement.UI UID { get { return m_UID; } }

        /// <summary>
        /// Stores the string as given; this class does no format check on it.
        /// </summary>
        public void Set_UID(string value)
        {
            m_UID.Empty();
            m_UID.Count = 1;
            m_UID[0] = value;
        }

        /// <summary>
        /// Returns the first UID string, or defaultValue when there is none.
        /// </summary>
        public string GetFirst_UID(string defaultValue)
        {
            if (m_UID.Count == 0)
            {
                return defaultValue;
            }

            return m_UID[0];
        }

        /// <summary>
        /// Throws ApplicationException when the UID element is empty.
        /// </summary>
        public string GetFirst_UID()
        {
            if (m_UID.Count == 0)
            {
                throw new ApplicationException("UID is empty");
            }

            return m_UID[0];
        }

        /// <summary>
        /// Optional UT element for tag 0x0040A160, read from element 0xA160.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.UT m_TextValue;

        public LorbeRio.Common.Lib.DataElement.UT TextValue { get { return m_TextValue; } }

        /// <summary>
        /// Replaces any earlier text with the single given string.
        /// </summary>
        public void Set_TextValue(string value)
        {
            m_TextValue.Empty();
            m_TextValue.Count = 1;
            m_TextValue[0] = value;
        }

        /// <summary>
        /// Returns the stored text, or defaultValue when TextValue holds nothing.
        /// </summary>
        public string GetFirst_TextValue(string defaultValue)
        {
            if (m_TextValue.Count == 0)
            {
                return defaultValue;
            }

            return m_TextValue[0];
        }

        /// <summary>
        /// Throws ApplicationException "TextValue is empty" when nothing is stored.
        /// </summary>
        public string GetFirst_TextValue()
        {
            if (m_TextValue.Count == 0)
            {
                throw new ApplicationException("TextValue is empty");
            }

            return m_TextValue[0];
        }

        /// <summary>
        /// Nested items read from element 0xA168; like the other collections it is written by its
        /// own Write inside DoWrite.
        /// </summary>
        private LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;

        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection ConceptCodeSequence { get { return m_ConceptCodeSequence; } }

        /// <summary>
        /// Appends a first item only if none exists and returns index 0, so two calls give back the
        /// same item.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
        {
            if (m_ConceptCodeSequence.Count == 0)
            {
                m_ConceptCodeSequence.Append();
            }

            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// Throws ApplicationException when ConceptCodeSequence has no items.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
        {
            if (m_ConceptCodeSequence.Count == 0)
            {
                throw new ApplicationException("ConceptCodeSequence is empty");
            }

            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// Returns the first item, or defaultValue when the collection is empty, without adding
        /// anything.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item defaultValue)
        {
            if (m_ConceptCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// Optional DS element for tag 0x0040A30A; the value is kept as text, so nothing in this
        /// class parses it as a number.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DS m_NumericValue;

        public LorbeRio.Common.Lib.DataElement.DS NumericValue { get { return m_NumericValue; } }

        /// <summary>
        /// Stores the string as passed; "12.5" is kept and later returned as "12.5", with no
        /// numeric conversion here.
        /// </summary>
        public void Set_NumericValue(string value)
        {
            m_NumericValue.Empty();
            m_NumericValue.Count = 1;
            m_NumericValue[0] = value;
        }

        /// <summary>
        /// Returns the first stored string, or defaultValue when NumericValue is empty.
        /// </summary>
        public string GetFirst_NumericValue(string defaultValue)
        {
            if (m_NumericValue.Count == 0)
            {
                return defaultValue;
            }

            return m_NumericValue[0];
        }

        /// <summary>
        /// Throws ApplicationException when NumericValue holds no value.
        /// </summary>
        public string GetFirst_NumericValue()
        {
            if (m_NumericValue.Count == 0)
            {
                throw new ApplicationException("NumericValue is empty");
            }

            return m_NumericValue[0];
        }

        /// <summary>
        /// Nested items matched by element 0x08EA of group 0x0040 in ReadGroup0040.
        /// </summary>
        private LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;

        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence { get { return m_MeasurementUnitsCodeSequence; } }

        /// <summary>
        /// Creates the first item on demand and returns it; later calls return that same item.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0)
            {
                m_MeasurementUnitsCodeSequence.Append();
            }

            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Throws ApplicationException when there is no first item.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0)
            {
                throw new ApplicationException("MeasurementUnitsCodeSequence is empty");
            }

            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Returns the first item, or defaultValue when the collection is empty.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item defaultValue)
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Nested items matched by element 0x0441 of group 0x0040; this is the last field DoWrite
        /// emits and the last one Validate checks.
        /// </summary>
        private LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection m_ContentItemModifierSequence;

        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection ContentItemModifierSequence { get { return m_ContentItemModifierSequence; } }

        /// <summary>
        /// Creates the first item only when the collection is empty, then returns index 0.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetAppend_ContentItemModifierSequence()
        {
            if (m_ContentItemModifierSequence.Count == 0)
            {
                m_ContentItemModifierSequence.Append();
            }

            return m_ContentItemModifierSequence[0];
        }

        /// <summary>
        /// Throws ApplicationException when no item exists.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence()
        {
            if (m_ContentItemModifierSequence.Count == 0)
            {
                throw new ApplicationException("ContentItemModifierSequence is empty");
            }

            return m_ContentItemModifierSequence[0];
        }

        /// <summary>
        /// Returns the first item, or defaultValue when there are none.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence(LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item defaultValue)
        {
            if (m_ContentItemModifierSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_ContentItemModifierSequence[0];
        }

        /// <summary>
        /// Builds every field through Create, so the item is ready for the Set_ helpers, Read or
        /// CopyTo.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Assigns every field. Each single-valued element gets a tag whose low 16 bits are the
        /// element number that ReadGroup0040 switches on, so 0x0040A040u pairs with case 0xA040.
        /// Only ValueType is marked Req here; the collections receive no Mandatory value in this
        /// method.
        /// </summary>
        private void Create()
        {
            m_ValueType = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A040u);
            m_ValueType.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            // The collections are built with no tag argument; their Read and Write calls act on an
            // SQ or on the output item directly.
            m_ConceptNameCodeSequence = new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection();
            m_DateTime = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A120u);
            m_DateTime.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_Date = new LorbeRio.Common.Lib.DataElement.DA((LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A121u);
            m_Date.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_Time = new LorbeRio.Common.Lib.DataElement.TM((LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A122u);
            m_Time.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_PersonName = new LorbeRio.Common.Lib.DataElement.PN((LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A123u);
            m_PersonName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_UID = new LorbeRio.Common.Lib.DataElement.UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A124u);
            m_UID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_TextValue = new LorbeRio.Common.Lib.DataElement.UT((LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A160u);
            m_TextValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ConceptCodeSequence = new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection();
            m_NumericValue = new LorbeRio.Common.Lib.DataElement.DS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A30Au);
            m_NumericValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_MeasurementUnitsCodeSequence = new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection();
            m_ContentItemModifierSequence = new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection();
        }

        /// <summary>
        /// Adds a new item to outputSq and fills it through DoWrite; each call adds one more item,
        /// so writing the same Item twice yields two items in the SQ.
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Assigns to each of to's fields the result of calling Copy on this item's matching field,
        /// overwriting what to held, and returns to so calls can be chained. Element results are
        /// cast back to their concrete types because their Copy returns a more general type, while
        /// the collections' Copy needs no cast.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_ValueType = (LorbeRio.Common.Lib.DataElement.CS)m_ValueType.Copy();
            to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
            to.m_DateTime = (LorbeRio.Common.Lib.DataElement.DT)m_DateTime.Copy();
            to.m_Date = (LorbeRio.Common.Lib.DataElement.DA)m_Date.Copy();
            to.m_Time = (LorbeRio.Common.Lib.DataElement.TM)m_Time.Copy();
            to.m_PersonName = (LorbeRio.Common.Lib.DataElement.PN)m_PersonName.Copy();
            to.m_UID = (LorbeRio.Common.Lib.DataElement.UI)m_UID.Copy();
            to.m_TextValue = (LorbeRio.Common.Lib.DataElement.UT)m_TextValue.Copy();
            to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
            to.m_NumericValue = (LorbeRio.Common.Lib.DataElement.DS)m_NumericValue.Copy();
            to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
            to.m_ContentItemModifierSequence = m_ContentItemModifierSequence.Copy();

            return to;
        }

        /// <summary>
        /// Creates a new Item, whose constructor first builds default fields, then overwrites all
        /// of them through CopyTo; the result is returned typed as object.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Emits fields in a fixed order, the same as their declaration. For each field, DontSend
        /// suppresses it; otherwise it is written when marked ReqEmpty, even with no values, or
        /// when it holds at least one value. So an Optional element with Count 0 is left out, while
        /// a ReqEmpty one with Count 0 is still added.
        /// </summary>
        public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // ValueType
            if (m_ValueType.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                // Req alone does not force output: with Mandatory Req, as Create sets it, and
                // Count 0 this test is false and ValueType is not added.
                if (m_ValueType.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ValueType.Count > 0)
                {
                    // Single-valued elements are added straight to the output item with
                    // DupFlag.Replace, whereas the sequence fields write themselves through their
                    // collection's Write.
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)(m_ValueType),
                        LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // ConceptNameCodeSequence
            if (m_ConceptNameCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                // Collections carry their own Mandatory and Count, so the same DontSend, ReqEmpty
                // or non-empty rule applies to them.
                if (m_ConceptNameCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0)
                {
                    // The collection writes its items into outputMsg itself instead of being added
                    // as a single element.
                    m_ConceptNameCodeSequence.Write(outputMsg);
                }
            }

            // DateTime
            if (m_DateTime.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                // DateTime, Date and Time are tested separately, so any mix of them that holds
                // values is written.
                if (m_DateTime.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_DateTime.Count > 0)
                {
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)(m_DateTime),
                        LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // Date
            if (m_Date.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (m_Date.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_Date.Count > 0)
                {
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)(m_Date),
                        LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // Time
            if (m_Time.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (m_Time.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_Time.Count > 0)
                {
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)(m_Time),
                        LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // PersonName
            if (m_PersonName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                // A PersonName with at least one value is written; with none it is skipped unless
                // marked ReqEmpty.
                if (m_PersonName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PersonName.Count > 0)
                {
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)(m_PersonName),
                        LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // UID
            if (m_UID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (m_UID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_UID.Count > 0)
                {
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)(m_UID),
                        LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // TextValue
            if (m_TextValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (m_TextValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TextValue.Count > 0)
                {
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)(m_TextValue),
                        LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // ConceptCodeSequence
            if (m_ConceptCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (m_ConceptCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0)
                {
                    // Written only when it has items or is marked ReqEmpty, in the same way as
                    // ConceptNameCodeSequence.
                    m_ConceptCodeSequence.Write(outputMsg);
                }
            }

            // NumericValue
            if (m_NumericValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (m_NumericValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_NumericValue.Count > 0)
                {
                    // Added in its stored text form.
                    outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)(m_NumericValue),
                        LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // MeasurementUnitsCodeSequence
            if (m_MeasurementUnitsCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (m_MeasurementUnitsCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0)
                {
                    m_MeasurementUnitsCodeSequence.Write(outputMsg);
                }
            }

            // ContentItemModifierSequence
            if (m_ContentItemModifierSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (m_ContentItemModifierSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContentItemModifierSequence.Count > 0)
                {
                    // Last field written, after MeasurementUnitsCodeSequence.
                    m_ContentItemModifierSequence.Write(outputMsg);
                }
            }

        }

        /// <summary>
        /// Routes each element of the group to its field by element number; any other number falls
        /// through the switch and is dropped. Scalar cases hand SetDataElement a one-entry array of
        /// accepted types along with the field by ref. Sequence cases read only when the element is
        /// an SQ, so an element with a matching number but another type is skipped without error.
        /// </summary>
        private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                ushort elementNumber = dataElement.Tag.Element;
                switch (elementNumber)
                {
                    case 0xA040: // ValueType
                        // The accepted-type list holds only CS; a new array is built each time
                        // this case matches.
                        Type[] valueTypeTypesAllowed = new Type[1];
                        valueTypeTypesAllowed[0] = typeof(LorbeRio.Common.Lib.DataElement.CS);
                        SetDataElement(ref m_ValueType, dataElement, valueTypeTypesAllowed);
                        break;
                    case 0xA043: // ConceptNameCodeSequence
                        // The type test keeps the cast below from failing; a non-SQ element at
                        // 0xA043 leaves the collection untouched.
                        if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
                        {
                            m_ConceptNameCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
                        }
                        break;
                    case 0xA120: // DateTime
                        // Only DT is accepted for element 0xA120.
                        Type[] timeTypesAllowed = new Type[1];
                        timeTypesAllowed[0] = typeof(LorbeRio.Common.Lib.DataElement.DT);
                        SetDataElement(ref m_DateTime, dataElement, timeTypesAllowed);
                        break;
                    case 0xA121: // Date
                        // Only DA is accepted for element 0xA121.
                        Type[] dateTypesAllowed = new Type[1];
                        dateTypesAllowed[0] = typeof(LorbeRio.Common.Lib.DataElement.DA);
                        SetDataElement(ref m_Date, dataElement, dateTypesAllowed);
                        break;
                    case 0xA122: // Time
                        // Only TM is accepted for element 0xA122.
                        Type[] tmTypesAllowed = new Type[1];
                        tmTypesAllowed[0] = typeof(LorbeRio.Common.Lib.DataElement.TM);
                        SetDataElement(ref m_Time, dataElement, tmTypesAllowed);
                        break;
                    case 0xA123: // PersonName
                        // Only PN is accepted for element 0xA123.
                        Type[] personNameAllowed = new Type[1];
                        personNameAllowed[0] = typeof(LorbeRio.Common.Lib.DataElement.PN);
                        SetDataElement(ref m_PersonName, dataElement, personNameAllowed);
                        break;
                    case 0xA124: // UID
                        // Only UI is accepted for element 0xA124.
                        Type[] uidTypesAllowed = new Type[1];
                        uidTypesAllowed[0] = typeof(LorbeRio.Common.Lib.DataElement.UI);
                        SetDataElement(ref m_UID, dataElement, uidTypesAllowed);
                        break;
                    case 0xA160: // TextValue
                        // Only UT is accepted for element 0xA160.
                        Type[] textValueTypesAllowed = new Type[1];
                        textValueTypesAllowed[0] = typeof(LorbeRio.Common.Lib.DataElement.UT);
                        SetDataElement(ref m_TextValue, dataElement, textValueTypesAllowed);
                        break;
                    case 0xA168: // ConceptCodeSequence
                        // A non-SQ element at 0xA168 is ignored.
                        if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
                        {
                            m_ConceptCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
                        }
                        break;
                    case 0xA30A: // NumericValue
                        // Only DS is accepted for element 0xA30A.
                        Type[] numericValueTypesAllowed = new Type[1];
                        numericValueTypesAllowed[0] = typeof(LorbeRio.Common.Lib.DataElement.DS);
                        SetDataElement(ref m_NumericValue, dataElement, numericValueTypesAllowed);
                        break;
                    // Both of the last two cases sit in group 0x0040, since only that group
                    // reaches this method.
                    case 0x08EA: // MeasurementUnitsCodeSequence
                        if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
                        {
                            m_MeasurementUnitsCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
                        }
                        break;
                    case 0x0441: // ContentItemModifierSequence
                        if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
                        {
                            m_ContentItemModifierSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Iterates the groups of the incoming item and handles only group 0x0040; every other
        /// group is ignored. Fields are merged rather than cleared first: a field whose element is
        /// absent from inputMsg keeps its earlier value, set or read before.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            foreach (LorbeRio.Common.Lib.DataElement.Group inputGroup in inputMsg)
            {
                ushort groupNo = inputGroup.GroupNumber;
                switch (groupNo)
	    	    {
		            case 0x0040: // CommonSVAttributes_0040 Group
                        ReadGroup0040(inputGroup);
                        break;
		        }
            }
        }

        /// <summary>
        /// Runs the count check on each single-valued element and Validate on each nested
        /// collection, in declaration order; it returns nothing, so any failure can only surface
        /// from those calls.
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
