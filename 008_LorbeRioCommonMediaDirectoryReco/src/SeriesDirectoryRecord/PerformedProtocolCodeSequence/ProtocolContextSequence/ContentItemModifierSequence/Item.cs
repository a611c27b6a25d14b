/*
 * Holds one nested sequence item as eight single-valued data elements and three nested item
 * collections, each built by Create with its tag and, for the elements, a Mandatory setting. Read
 * walks the groups of an incoming Sequence and routes each group 0x0040 element, by its element
 * number, into the matching field. Callers then query or change the fields through the Set_,
 * GetFirst_ and GetAppend_ methods. Write adds a fresh item to an SQ and DoWrite fills it in a
 * fixed order, filtered by each member's Mandatory setting and value count. CopyTo swaps every
 * field of a target item for a copy, and Validate runs each member's own check.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence;
using LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence;
using LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
    /// <summary>
    /// Class for managing DICOM Item
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Value type element, created in Create with full tag 0x0040A040 and marked Req. It is the
        /// only member marked Req; the other data elements are Optional. CopyTo assigns a new
        /// object to this field on the target item, so a reference taken earlier through that
        /// item's property no longer points at what the item writes.
        /// </summary>
        private CS m_ValueType;
        /// <summary>
        /// ValueType
        /// </summary>
        public CS ValueType
        {
            // auto
            get
            {
                // Returns the live element, not a snapshot, so changes made through the returned
                // object are what DoWrite later emits.
                return m_ValueType;
            }
        }
        /// <summary>
        /// ValueType
        /// </summary>
        public void Set_ValueType(string value)
        {
            // Empty discards every existing value, so Set_ replaces rather than appends: an
            // element holding two values holds only the new one afterwards.
            m_ValueType.Empty();
            // Sizing the element to one slot before the assignment leaves index 0 as the only
            // value in the element.
            m_ValueType.Count = 1;

            m_ValueType[0] = value;
        }
        /// <summary>
        /// ValueType
        /// </summary>
        public string GetFirst_ValueType(string defaultValue)
        {
            // This overload suits optional reads: an element with no values yields the caller's
            // default instead of failing.
            if (m_ValueType.Count == 0)
            {
                return defaultValue;
            }

            return m_ValueType[0];
        }
        /// <summary>
        /// ValueType
        /// </summary>
        public string GetFirst_ValueType()
        {
            if (m_ValueType.Count == 0)
            {
                // The overload without a default treats a missing value as an error and throws
                // ApplicationException when Count is 0.
                throw new System.ApplicationException("ValueType is empty");
            }

            return m_ValueType[0];
        }

        /// <summary>
        /// Nested collection read from element 0xA043 of group 0x0040. Create sets no Mandatory on
        /// it, so DoWrite's filter works from whatever setting the collection starts with.
        /// </summary>
        private ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
        /// <summary>
        /// ConceptNameCodeSequence
        /// </summary>
        public ConceptNameCodeSequence.Collection ConceptNameCodeSequence
        {
            // auto
            get
            {
                return m_ConceptNameCodeSequence;
            }
        }

        /// <summary>
        /// ConceptNameCodeSequence
        /// </summary>
        public ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
        {
            // Adds an item only when the collection is empty, then returns the first item. From
            // Count 0 it appends and returns the new item at index 0. From Count 2 it adds nothing
            // and returns the existing item at index 0, so repeated calls never grow the
            // collection past one.
            if (m_ConceptNameCodeSequence.Count == 0)
            {
                m_ConceptNameCodeSequence.Append();
            }

            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// ConceptNameCodeSequence
        /// </summary>
        public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
        {
            if (m_ConceptNameCodeSequence.Count == 0)
            {
                // Throws when the collection holds no items; callers that cannot be sure an item
                // exists should use GetAppend_ or the overload with a default.
                throw new System.ApplicationException("ConceptNameCodeSequence is empty");
            }

            return m_ConceptNameCodeSequence[0];
        }
        /// <summary>
        /// ConceptNameCodeSequence
        /// </summary>
        public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(ConceptNameCodeSequence.Item defaultValue)
        {
            // Returns the caller's default when the collection is empty, with no exception and
            // without adding an item.
            if (m_ConceptNameCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Date-time element with tag 0x0040A120. Set_ and GetFirst_ exchange DicomDateTime values,
        /// the same type used by the Date and Time members.
        /// </summary>
        private DT m_DateTime;
        /// <summary>
        /// DateTime
        /// </summary>
        public DT DateTime
        {
            // auto
            get
            {
                return m_DateTime;
            }
        }
        /// <summary>
        /// DateTime
        /// </summary>
        public void Set_DateTime(DicomDateTime value)
        {
            // Like the other setters, this leaves exactly one value, whatever the element held
            // before.
            m_DateTime.Empty();
            m_DateTime.Count = 1;

            m_DateTime[0] = value;
        }
        /// <summary>
        /// DateTime
        /// </summary>
        public DicomDateTime GetFirst_DateTime(DicomDateTime defaultValue)
        {
            if (m_DateTime.Count == 0)
            {
                return defaultValue;
            }

            return m_DateTime[0];
        }
        /// <summary>
        /// DateTime
        /// </summary>
        public DicomDateTime GetFirst_DateTime()
        {
            if (m_DateTime.Count == 0)
            {
                throw new System.ApplicationException("DateTime is empty");
            }

            return m_DateTime[0];
        }

        /// <summary>
        /// Date element with tag 0x0040A121. Its accessors also take and return DicomDateTime, so
        /// one value type serves all three date and time members.
        /// </summary>
        private DA m_Date;
        /// <summary>
        /// Date
        /// </summary>
        public DA Date
        {
            // auto
            get
            {
                return m_Date;
            }
        }
        /// <summary>
        /// Date
        /// </summary>
        public void Set_Date(DicomDateTime value)
        {
            m_Date.Empty();
            m_Date.Count = 1;

            m_Date[0] = value;
        }
        /// <summary>
        /// Date
        /// </summary>
        public DicomDateTime GetFirst_Date(DicomDateTime defaultValue)
        {
            if (m_Date.Count == 0)
            {
                return defaultValue;
            }

            return m_Date[0];
        }
        /// <summary>
        /// Date
        /// </summary>
        public DicomDateTime GetFirst_Date()
        {
            if (m_Date.Count == 0)
            {
                throw new System.ApplicationException("Date is empty");
            }

            return m_Date[0];
        }

        /// <summary>
        /// Time element with tag 0x0040A122, read and written through DicomDateTime like Date and
        /// DateTime.
        /// </summary>
        private TM m_Time;
        /// <summary>
        /// Time
        /// </summary>
        public TM Time
        {
            // auto
            get
            {
                return m_Time;
            }
        }
        /// <summary>
        /// Time
        /// </summary>
        public void Set_Time(DicomDateTime value)
        {
            m_Time.Empty();
            m_Time.Count = 1;

            m_Time[0] = value;
        }
        /// <summary>
        /// Time
        /// </summary>
        public DicomDateTime GetFirst_Time(DicomDateTime defaultValue)
        {
            if (m_Time.Count == 0)
            {
                return defaultValue;
            }

            return m_Time[0];
        }
        /// <summary>
        /// Time
        /// </summary>
        public DicomDateTime GetFirst_Time()
        {
            if (m_Time.Count == 0)
            {
                throw new System.ApplicationException("Time is empty");
            }

            return m_Time[0];
        }

        /// <summary>
        /// Person name element with tag 0x0040A123. Its accessors exchange PersonName values rather
        /// than strings.
        /// </summary>
        private PN m_PersonName;
        /// <summary>
        /// PersonName
        /// </summary>
        public PN PersonName
        {
            // auto
            get
            {
                return m_PersonName;
            }
        }
        /// <summary>
        /// PersonName
        /// </summary>
        public void Set_PersonName(PersonName value)
        {
            m_PersonName.Empty();
            m_PersonName.Count = 1;

            m_PersonName[0] = value;
        }
        /// <summary>
        /// PersonName
        /// </summary>
        public PersonName GetFirst_PersonName(PersonName defaultValue)
        {
            if (m_PersonName.Count == 0)
            {
                return defaultValue;
            }

            return m_PersonName[0];
        }
        /// <summary>
        /// PersonName
        /// </summary>
        public PersonName GetFirst_PersonName()
        {
            if (m_PersonName.Count == 0)
            {
                throw new System.ApplicationException("PersonName is empty");
            }

            return m_PersonName[0];
        }

        /// <summary>
        /// UID element with tag 0x0040A124, set and read as a plain string. This class does not
        /// check the string's format.
        /// </summary>
        private UI m_UID;
        /// <summary>
        /// UID
        /// </summary>
        public UI UID
        {
            // auto
            get
            {
                return m_UID;
            }
        }
        /// <summary>
        /// UID
        /// </summary>
        public void Set_UID(string value)
        {
            m_UID.Empty();
            m_UID.Count = 1;

            m_UID[0] = value;
        }
        /// <summary>
        /// UID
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
        /// UID
        /// </summary>
        public string GetFirst_UID()
        {
            if (m_UID.Count == 0)
            {
                throw new System.ApplicationException("UID is empty");
            }

            return m_UID[0];
        }

        /// <summary>
        /// Text element with tag 0x0040A160, exchanged as a single string.
        /// </summary>
        private UT m_TextValue;
        /// <summary>
        /// TextValue
        /// </summary>
        public UT TextValue
        {
            // auto
            get
            {
                return m_TextValue;
            }
        }
        /// <summary>
        /// TextValue
        /// </summary>
        public void Set_TextValue(string value)
        {
            m_TextValue.Empty();
            m_TextValue.Count = 1;

            m_TextValue[0] = value;
        }
        /// <summary>
        /// TextValue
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
        /// TextValue
        /// </summary>
        public string GetFirst_TextValue()
        {
            if (m_TextValue.Count == 0)
            {
                throw new System.ApplicationException("TextValue is empty");
            }

            return m_TextValue[0];
        }

        /// <summary>
        /// Nested collection read from element 0xA168 of group 0x0040. Like the other two
        /// collections, it gets no Mandatory setting in Create.
        /// </summary>
        private ConceptCodeSequence.Collection m_ConceptCodeSequence;
        /// <summary>
        /// ConceptCodeSequence
        /// </summary>
        public ConceptCodeSequence.Collection ConceptCodeSequence
        {
            // auto
            get
            {
                return m_ConceptCodeSequence;
            }
        }

        /// <summary>
        /// ConceptCodeSequence
        /// </summary>
        public ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
        {
            // Same rule as the other GetAppend_ methods: an item is appended only when none
            // exists, and the first item is always the one returned.
            if (m_ConceptCodeSequence.Count == 0)
            {
                m_ConceptCodeSequence.Append();
            }

            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// ConceptCodeSequence
        /// </summary>
        public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
        {
            if (m_ConceptCodeSequence.Count == 0)
            {
                throw new System.ApplicationException("ConceptCodeSequence is empty");
            }

            return m_ConceptCodeSequence[0];
        }
        /// <summary>
        /// ConceptCodeSequence
        /// </summary>
        public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(ConceptCodeSequence.Item defaultValue)
        {
            if (m_ConceptCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// Numeric element with tag 0x0040A30A. The value is held and returned as a string and is
        /// not parsed here, so the text passed to Set_NumericValue is what gets written.
        /// </summary>
        private DS m_NumericValue;
        /// <summary>
        /// NumericValue
        /// </summary>
        public DS NumericValue
        {
            // auto
            get
            {
                return m_NumericValue;
            }
        }
        /// <summary>
        /// NumericValue
        /// </summary>
        public void Set_NumericValue(string value)
        {
            m_NumericValue.Empty();
            m_NumericValue.Count = 1;

            m_NumericValue[0] = value;
        }
        /// <summary>
        /// NumericValue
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
        /// NumericValue
        /// </summary>
        public string GetFirst_NumericValue()
        {
            if (m_NumericValue.Count == 0)
            {
                throw new System.ApplicationException("NumericValue is empty");
            }

            return m_NumericValue[0];
        }

        /// <summary>
        /// Nested collection that ReadGroup0040 fills from element 0x08EA of group 0x0040.
        /// </summary>
        private MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
        /// <summary>
        /// MeasurementUnitsCodeSequence
        /// </summary>
        public MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
        {
            // auto
            get
            {
                return m_MeasurementUnitsCodeSequence;
            }
        }

        /// <summary>
        /// MeasurementUnitsCodeSequence
        /// </summary>
        public MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
        {
            // Appends only when the collection is empty and otherwise returns the item already at
            // index 0.
            if (m_MeasurementUnitsCodeSequence.Count == 0)
            {
                m_MeasurementUnitsCodeSequence.Append();
            }

            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// MeasurementUnitsCodeSequence
        /// </summary>
        public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0)
            {
                throw new System.ApplicationException("MeasurementUnitsCodeSequence is empty");
            }

            return m_MeasurementUnitsCodeSequence[0];
        }
        /// <summary>
        /// MeasurementUnitsCodeSequence
        /// </summary>
        public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(MeasurementUnitsCodeSequence.Item defaultValue)
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0)
            {
                return defaultValue;
            }

            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Create must run before any accessor is used, because every field starts as null until
        /// Create assigns it.
        /// </summary>
        public Item()
        {
            Create();
        }

        private void Create()
        {
            // The full tag packs group 0x0040 into the high half and element 0xA040 into the low
            // half. Read matches that group and ReadGroup0040 matches that element, so the tag
            // built here and the case used for reading must change together.
            m_ValueType = new CS((DicomTag)0x0040A040u);
            m_ValueType.Mandatory = Mandatories.Req;

            // Collections are built without a tag or Mandatory argument here, unlike the data
            // elements.
            m_ConceptNameCodeSequence = new ConceptNameCodeSequence.Collection();

            m_DateTime = new DT((DicomTag)0x0040A120u);
            m_DateTime.Mandatory = Mandatories.Optional;

            m_Date = new DA((DicomTag)0x0040A121u);
            m_Date.Mandatory = Mandatories.Optional;

            m_Time = new TM((DicomTag)0x0040A122u);
            m_Time.Mandatory = Mandatories.Optional;

            m_PersonName = new PN((DicomTag)0x0040A123u);
            m_PersonName.Mandatory = Mandatories.Optional;

            m_UID = new UI((DicomTag)0x0040A124u);
            m_UID.Mandatory = Mandatories.Optional;

            m_TextValue = new UT((DicomTag)0x0040A160u);
            m_TextValue.Mandatory = Mandatories.Optional;

            m_ConceptCodeSequence = new ConceptCodeSequence.Collection();

            m_NumericValue = new DS((DicomTag)0x0040A30Au);
            m_NumericValue.Mandatory = Mandatories.Optional;

            m_MeasurementUnitsCodeSequence = new MeasurementUnitsCodeSequence.Collection();
        }

        /// <summary>
        /// ItemBase interface method
        /// </summary>
        public void Write(SQ outputSq)
        {
            // AddItem runs before any filtering, so every Write call adds one item to the SQ, even
            // if DoWrite then emits no members into it.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        /// <summary>
        /// ItemBase interface method
        /// </summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Copy Item to the target
        /// </summary>
        public Item CopyTo(Item to)
        {
            // CopyTo writes into the target's private fields and assigns new objects instead of
            // changing the target's existing ones. The casts restore each element's concrete type
            // from the value Copy returns.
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

            // Returning the target lets Copy hand back the filled new item in a single expression.
            return to;
        }
        public object Copy()
        {
            // Copy returns object, so callers cast the result back to Item.
            return CopyTo(new Item());
        }
        /// <summary>
        /// Write this item
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // Each member passes two checks in turn. DontSend always suppresses it. Otherwise it
            // is written if it is ReqEmpty, even with no values, or if it has at least one value.
            // For example, an Optional element with Count 0 is skipped, a ReqEmpty one with Count
            // 0 is written empty, and a Req one with Count 0 is skipped here.
            if (m_ValueType.Mandatory != Mandatories.DontSend)
            {
                if (m_ValueType.Mandatory == Mandatories.ReqEmpty || m_ValueType.Count > 0)
                {
                    outputMsg.Add(m_ValueType, Sequence.DupFlag.Ignore);
                }
            }

            if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0)
                {
                    // Nested collections write themselves into the output item instead of being
                    // added as one element.
                    m_ConceptNameCodeSequence.Write(outputMsg);
                }
            }

            if (m_DateTime.Mandatory != Mandatories.DontSend)
            {
                if (m_DateTime.Mandatory == Mandatories.ReqEmpty || m_DateTime.Count > 0)
                {
                    outputMsg.Add(m_DateTime, Sequence.DupFlag.Ignore);
                }
            }

            if (m_Date.Mandatory != Mandatories.DontSend)
            {
                if (m_Date.Mandatory == Mandatories.ReqEmpty || m_Date.Count > 0)
                {
                    outputMsg.Add(m_Date, Sequence.DupFlag.Ignore);
                }
            }

            if (m_Time.Mandatory != Mandatories.DontSend)
            {
                if (m_Time.Mandatory == Mandatories.ReqEmpty || m_Time.Count > 0)
                {
                    outputMsg.Add(m_Time, Sequence.DupFlag.Ignore);
                }
            }

            if (m_PersonName.Mandatory != Mandatories.DontSend)
            {
                if (m_PersonName.Mandatory == Mandatories.ReqEmpty || m_PersonName.Count > 0)
                {
                    outputMsg.Add(m_PersonName, Sequence.DupFlag.Ignore);
                }
            }

            if (m_UID.Mandatory != Mandatories.DontSend)
            {
                if (m_UID.Mandatory == Mandatories.ReqEmpty || m_UID.Count > 0)
                {
                    outputMsg.Add(m_UID, Sequence.DupFlag.Ignore);
                }
            }

            if (m_TextValue.Mandatory != Mandatories.DontSend)
            {
                if (m_TextValue.Mandatory == Mandatories.ReqEmpty || m_TextValue.Count > 0)
                {
                    outputMsg.Add(m_TextValue, Sequence.DupFlag.Ignore);
                }
            }

            if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0)
                {
                    m_ConceptCodeSequence.Write(outputMsg);
                }
            }

            if (m_NumericValue.Mandatory != Mandatories.DontSend)
            {
                if (m_NumericValue.Mandatory == Mandatories.ReqEmpty || m_NumericValue.Count > 0)
                {
                    outputMsg.Add(m_NumericValue, Sequence.DupFlag.Ignore);
                }
            }

            if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0)
                {
                    m_MeasurementUnitsCodeSequence.Write(outputMsg);
                }
            }
        }

        /// <summary>
        /// Fills the fields from one group's elements. Elements whose numbers match no case are
        /// passed over without error.
        /// </summary>
        private void ReadGroup0040(Group group)
        {
            // Read all data elements

            foreach (DataElementBase element in group)
            {
                // Only the element part of the tag is compared, because Read already limits calls
                // to group 0x0040.
                switch (element.Tag.Element)
                {
                    case 0xA040:
                        // The field is passed by ref, so SetDataElement can assign a different
                        // object to it.
                        SetDataElement(ref m_ValueType, element, typeof(CS));
                        break;

                    case 0xA043:
                        // The collection is read only when the element really is a sequence; an
                        // element with this number but another type leaves the collection as it
                        // was.
                        if (element is SQ)
                        {
                            m_ConceptNameCodeSequence.Read((SQ)element);
                        }

                        break;

                    case 0xA120:
                        SetDataElement(ref m_DateTime, element, typeof(DT));
                        break;

                    case 0xA121:
                        SetDataElement(ref m_Date, element, typeof(DA));
                        break;

                    case 0xA122:
                        SetDataElement(ref m_Time, element, typeof(TM));
                        break;

                    case 0xA123:
                        SetDataElement(ref m_PersonName, element, typeof(PN));
                        break;

                    case 0xA124:
                        SetDataElement(ref m_UID, element, typeof(UI));
                        break;

                    case 0xA160:
                        SetDataElement(ref m_TextValue, element, typeof(UT));
                        break;

                    case 0xA168:
                        if (element is SQ)
                        {
                            m_ConceptCodeSequence.Read((SQ)element);
                        }

                        break;

                    case 0xA30A:
                        SetDataElement(ref m_NumericValue, element, typeof(DS));
                        break;

                    // The case order does not matter: each element number goes to exactly one
                    // member, so this element can follow the others.
                    case 0x08EA:
                        if (element is SQ)
                        {
                            m_MeasurementUnitsCodeSequence.Read((SQ)element);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// ItemBase interface method
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            // Walks every group in the incoming Sequence; only group 0x0040 carries this item's
            // members.
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0040:
                        ReadGroup0040(group);
                        break;

                    // Groups other than 0x0040 are skipped without raising an error.
                    default:
                        // Ignore
                        break;
                }
            }
        }
        /// <summary>
        /// Check all mandatories
        /// </summary>
        public void Validate()
        {
            // Each data element runs its own ValidateCount and each collection its own Validate.
            // What counts as a failure is decided by those types, not here.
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
        }
    }
}
