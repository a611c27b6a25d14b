//============================================================================
//
//  Do not modify this generated file!
//
//============================================================================

using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
    //==========================================================================
    //
    //  Public Class: Item
    //
    //==========================================================================
    public class Item : ItemBase
    {
        //------------------------------------------------------------------------
        //  DataElement: ValueType (CS)
        //------------------------------------------------------------------------
        public CS ValueType
        {
            // The raw CS element is exposed so callers can change its values or its Mandatory flag
            // directly. The Set_ and GetFirst_ helpers below cover the single-value case.
            get { return m_ValueType; }
        }

        /// <summary>
        /// Empty drops any earlier values, and Count is set to 1 before index 0 is assigned, so
        /// afterwards the element holds exactly the one given value. Every Set_ method in this
        /// class uses these same three steps.
        /// </summary>
        public void Set_ValueType(string value)
        {
            m_ValueType.Empty();
            m_ValueType.Count = 1;
            m_ValueType[0] = value;
        }

        /// <summary>
        /// Returns the caller's fallback when the element holds no values; otherwise it returns the
        /// first value, and any further values are ignored.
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
        /// Unlike the overload above, an empty element throws ApplicationException naming the
        /// element, so use this only where a value must be present.
        /// </summary>
        public string GetFirst_ValueType()
        {
            if (m_ValueType.Count == 0)
            {
                throw new ApplicationException("ValueType is empty");
            }
            return m_ValueType[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: ConceptNameCodeSequence (SQ)
        //------------------------------------------------------------------------
        public ConceptNameCodeSequence.Collection ConceptNameCodeSequence
        {
            get { return m_ConceptNameCodeSequence; }
        }

        /// <summary>
        /// Returns the first code item, creating an empty one first if the sequence has none.
        /// Repeated calls return that same first item rather than adding more, which suits filling
        /// in a single-item code sequence.
        /// </summary>
        public ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
        {
            if (m_ConceptNameCodeSequence.Count == 0)
            {
                m_ConceptNameCodeSequence.Append();
            }
            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Throws ApplicationException when the sequence has no items; the overload below returns
        /// the caller's fallback instead.
        /// </summary>
        public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
        {
            if (m_ConceptNameCodeSequence.Count == 0)
            {
                throw new ApplicationException("ConceptNameCodeSequence is empty");
            }
            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// The fallback is returned exactly as given and is not added to the sequence, so an empty
        /// sequence stays empty.
        /// </summary>
        public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(ConceptNameCodeSequence.Item defaultValue)
        {
            if (m_ConceptNameCodeSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ConceptNameCodeSequence[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: DateTime (DT)
        //------------------------------------------------------------------------
        public DT DateTime
        {
            get { return m_DateTime; }
        }

        /// <summary>
        /// DateTime, Date and Time all take a DicomDateTime value, but each is stored in its own
        /// element type: DT, DA or TM respectively.
        /// </summary>
        public void Set_DateTime(DicomDateTime value)
        {
            m_DateTime.Empty();
            m_DateTime.Count = 1;
            m_DateTime[0] = value;
        }

        /// <summary>
        /// Returns the caller's fallback only when no value is held; a DT element with several
        /// values yields just the first.
        /// </summary>
        public DicomDateTime GetFirst_DateTime(DicomDateTime defaultValue)
        {
            if (m_DateTime.Count == 0)
            {
                return defaultValue;
            }
            return m_DateTime[0];
        }

        public DicomDateTime GetFirst_DateTime()
        {
            if (m_DateTime.Count == 0)
            {
                throw new ApplicationException("DateTime is empty");
            }
            return m_DateTime[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: Date (DA)
        //------------------------------------------------------------------------
        public DA Date
        {
            get { return m_Date; }
        }

        public void Set_Date(DicomDateTime value)
        {
            m_Date.Empty();
            m_Date.Count = 1;
            m_Date[0] = value;
        }

        public DicomDateTime GetFirst_Date(DicomDateTime defaultValue)
        {
            if (m_Date.Count == 0)
            {
                return defaultValue;
            }
            return m_Date[0];
        }

        public DicomDateTime GetFirst_Date()
        {
            if (m_Date.Count == 0)
            {
                throw new ApplicationException("Date is empty");
            }
            return m_Date[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: Time (TM)
        //------------------------------------------------------------------------
        public TM Time
        {
            get { return m_Time; }
        }

        public void Set_Time(DicomDateTime value)
        {
            m_Time.Empty();
            m_Time.Count = 1;
            m_Time[0] = value;
        }

        public DicomDateTime GetFirst_Time(DicomDateTime defaultValue)
        {
            if (m_Time.Count == 0)
            {
                return defaultValue;
            }
            return m_Time[0];
        }

        public DicomDateTime GetFirst_Time()
        {
            if (m_Time.Count == 0)
            {
                throw new ApplicationException("Time is empty");
            }
            return m_Time[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: PersonName (PN)
        //------------------------------------------------------------------------
        public PN PersonName
        {
            get { return m_PersonName; }
        }

        /// <summary>
        /// The PersonName value is placed into the PN element as the single value, replacing
        /// anything held before.
        /// </summary>
        public void Set_PersonName(PersonName value)
        {
            m_PersonName.Empty();
            m_PersonName.Count = 1;
            m_PersonName[0] = value;
        }

        public PersonName GetFirst_PersonName(PersonName defaultValue)
        {
            if (m_PersonName.Count == 0)
            {
                return defaultValue;
            }
            return m_PersonName[0];
        }

        public PersonName GetFirst_PersonName()
        {
            if (m_PersonName.Count == 0)
            {
                throw new ApplicationException("PersonName is empty");
            }
            return m_PersonName[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: UID (UI)
        //------------------------------------------------------------------------
        public UI UID
        {
            get { return m_UID; }
        }

        /// <summary>
        /// The UID string is stored as passed, and this method makes no format check on it.
        /// </summary>
        public void Set_UID(string value)
        {
            m_UID.Empty();
            m_UID.Count = 1;
            m_UID[0] = value;
        }

        public string GetFirst_UID(string defaultValue)
        {
            if (m_UID.Count == 0)
            {
                return defaultValue;
            }
            return m_UID[0];
        }

        public string GetFirst_UID()
        {
            if (m_UID.Count == 0)
            {
                throw new ApplicationException("UID is empty");
            }
            return m_UID[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: TextValue (UT)
        //------------------------------------------------------------------------
        public UT TextValue
        {
            get { return m_TextValue; }
        }

        /// <summary>
        /// The text is stored as one UT value, and any earlier text is dropped by Empty.
        /// </summary>
        public void Set_TextValue(string value)
        {
            m_TextValue.Empty();
            m_TextValue.Count = 1;
            m_TextValue[0] = value;
        }

        public string GetFirst_TextValue(string defaultValue)
        {
            if (m_TextValue.Count == 0)
            {
                return defaultValue;
            }
            return m_TextValue[0];
        }

        public string GetFirst_TextValue()
        {
            if (m_TextValue.Count == 0)
            {
                throw new ApplicationException("TextValue is empty");
            }
            return m_TextValue[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: ConceptCodeSequence (SQ)
        //------------------------------------------------------------------------
        public ConceptCodeSequence.Collection ConceptCodeSequence
        {
            get { return m_ConceptCodeSequence; }
        }

        /// <summary>
        /// Uses the same get-or-create rule as GetAppend_ConceptNameCodeSequence: at most one item
        /// is added, and only the first item is ever returned.
        /// </summary>
        public ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
        {
            if (m_ConceptCodeSequence.Count == 0)
            {
                m_ConceptCodeSequence.Append();
            }
            return m_ConceptCodeSequence[0];
        }

        public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
        {
            if (m_ConceptCodeSequence.Count == 0)
            {
                throw new ApplicationException("ConceptCodeSequence is empty");
            }
            return m_ConceptCodeSequence[0];
        }

        public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(ConceptCodeSequence.Item defaultValue)
        {
            if (m_ConceptCodeSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ConceptCodeSequence[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: NumericValue (DS)
        //------------------------------------------------------------------------
        public DS NumericValue
        {
            get { return m_NumericValue; }
        }

        /// <summary>
        /// NumericValue is held as a DS string and stored as passed, with no parsing here, so
        /// callers convert it to a number themselves.
        /// </summary>
        public void Set_NumericValue(string value)
        {
            m_NumericValue.Empty();
            m_NumericValue.Count = 1;
            m_NumericValue[0] = value;
        }

        public string GetFirst_NumericValue(string defaultValue)
        {
            if (m_NumericValue.Count == 0)
            {
                return defaultValue;
            }
            return m_NumericValue[0];
        }

        public string GetFirst_NumericValue()
        {
            if (m_NumericValue.Count == 0)
            {
                throw new ApplicationException("NumericValue is empty");
            }
            return m_NumericValue[0];
        }

        //------------------------------------------------------------------------
        //  DataElement: MeasurementUnitsCodeSequence (SQ)
        //------------------------------------------------------------------------
        public MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
        {
            get { return m_MeasurementUnitsCodeSequence; }
        }

        /// <summary>
        /// The first call on an empty units sequence adds one empty item; later calls return that
        /// same item.
        /// </summary>
        public MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0)
            {
                m_MeasurementUnitsCodeSequence.Append();
            }
            return m_MeasurementUnitsCodeSequence[0];
        }

        public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0)
            {
                throw new ApplicationException("MeasurementUnitsCodeSequence is empty");
            }
            return m_MeasurementUnitsCodeSequence[0];
        }

        public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(MeasurementUnitsCodeSequence.Item defaultValue)
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_MeasurementUnitsCodeSequence[0];
        }

        //------------------------------------------------------------------------
        //  Public Method: Create
        //      This builds initial elements
        //------------------------------------------------------------------------
        public Item()
        {
            // Every element and nested collection is built in the constructor, so on a newly
            // constructed Item the properties return live objects that Read, Write and Validate
            // can use directly.
            Create();
        }

        private void Create()
        {
            // Each element is bound to its tag at creation. ValueType is marked Req and the scalar
            // elements after it Optional, while the three nested collections keep the Collection
            // default of Unspecified.
            m_ValueType = new CS(DicomTag.ValueType);
            m_ValueType.Mandatory = Mandatories.Req;
            m_ConceptNameCodeSequence = new ConceptNameCodeSequence.Collection();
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
            m_ConceptCodeSequence = new ConceptCodeSequence.Collection();
            m_NumericValue = new DS(DicomTag.NumericValue);
            m_NumericValue.Mandatory = Mandatories.Optional;
            m_MeasurementUnitsCodeSequence = new MeasurementUnitsCodeSequence.Collection();
        }

        //------------------------------------------------------------------------
        //  Method: Write
        //------------------------------------------------------------------------
        public void Write(SQ outputSq)
        {
            // AddItem opens a new item inside the SQ and DoWrite fills it, so one call adds
            // exactly one sequence item to outputSq.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        //------------------------------------------------------------------------
        //  Method: Dump
        //------------------------------------------------------------------------
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        //------------------------------------------------------------------------
        //  Method: Copy
        //------------------------------------------------------------------------
        public Item CopyTo(Item to)
        {
            // Each member of the target is replaced by the result of that member's Copy, so
            // whatever the target held before is dropped rather than merged. The casts restore the
            // concrete types.
            to.m_ValueType = (CS)m_ValueType.Copy();
            to.m_ConceptNameCodeSequence = (ConceptNameCodeSequence.Collection)m_ConceptNameCodeSequence.Copy();
            to.m_DateTime = (DT)m_DateTime.Copy();
            to.m_Date = (DA)m_Date.Copy();
            to.m_Time = (TM)m_Time.Copy();
            to.m_PersonName = (PN)m_PersonName.Copy();
            to.m_UID = (UI)m_UID.Copy();
            to.m_TextValue = (UT)m_TextValue.Copy();
            to.m_ConceptCodeSequence = (ConceptCodeSequence.Collection)m_ConceptCodeSequence.Copy();
            to.m_NumericValue = (DS)m_NumericValue.Copy();
            to.m_MeasurementUnitsCodeSequence = (MeasurementUnitsCodeSequence.Collection)m_MeasurementUnitsCodeSequence.Copy();

            return to;
        }

        /// <summary>
        /// Returns object rather than Item, so callers such as Collection.CopyTo store it untyped.
        /// It copies into a freshly constructed Item whose initial elements are then overwritten.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        //------------------------------------------------------------------------
        //  Method: DoWrite
        //------------------------------------------------------------------------
        public void DoWrite(Sequence outputMsg)
        {
            // All eleven members are tested in field order with the same two-step rule. DontSend
            // never writes; ReqEmpty writes even when empty; any other flag writes only when a
            // value exists. For example, a new Item's ValueType (Req, no value) writes nothing,
            // while one set by Set_ValueType is added with the Replace flag.
            if (m_ValueType.Mandatory != Mandatories.DontSend)
            {
                if (m_ValueType.Mandatory == Mandatories.ReqEmpty ||
                    m_ValueType.Count > 0)
                {
                    outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
                }
            }
            // Nested sequences go through Collection.Write(Sequence), which wraps their items in a
            // new SQ carrying that collection's tag before adding it to outputMsg.
            if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty ||
                    m_ConceptNameCodeSequence.Count > 0)
                {
                    m_ConceptNameCodeSequence.Write(outputMsg);
                }
            }
            if (m_DateTime.Mandatory != Mandatories.DontSend)
            {
                if (m_DateTime.Mandatory == Mandatories.ReqEmpty ||
                    m_DateTime.Count > 0)
                {
                    outputMsg.Add(m_DateTime, Sequence.DupFlag.Replace);
                }
            }
            if (m_Date.Mandatory != Mandatories.DontSend)
            {
                if (m_Date.Mandatory == Mandatories.ReqEmpty ||
                    m_Date.Count > 0)
                {
                    outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
                }
            }
            if (m_Time.Mandatory != Mandatories.DontSend)
            {
                if (m_Time.Mandatory == Mandatories.ReqEmpty ||
                    m_Time.Count > 0)
                {
                    outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
                }
            }
            if (m_PersonName.Mandatory != Mandatories.DontSend)
            {
                if (m_PersonName.Mandatory == Mandatories.ReqEmpty ||
                    m_PersonName.Count > 0)
                {
                    outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
                }
            }
            if (m_UID.Mandatory != Mandatories.DontSend)
            {
                if (m_UID.Mandatory == Mandatories.ReqEmpty ||
                    m_UID.Count > 0)
                {
                    outputMsg.Add(m_UID, Sequence.DupFlag.Replace);
                }
            }
            if (m_TextValue.Mandatory != Mandatories.DontSend)
            {
                if (m_TextValue.Mandatory == Mandatories.ReqEmpty ||
                    m_TextValue.Count > 0)
                {
                    outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty ||
                    m_ConceptCodeSequence.Count > 0)
                {
                    m_ConceptCodeSequence.Write(outputMsg);
                }
            }
            if (m_NumericValue.Mandatory != Mandatories.DontSend)
            {
                if (m_NumericValue.Mandatory == Mandatories.ReqEmpty ||
                    m_NumericValue.Count > 0)
                {
                    outputMsg.Add(m_NumericValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty ||
                    m_MeasurementUnitsCodeSequence.Count > 0)
                {
                    m_MeasurementUnitsCodeSequence.Write(outputMsg);
                }
            }
        }

        /// <summary>
        /// The switch matches on the element number alone, which is right only because Read passes
        /// only groups numbered 0x0040 here. Element numbers not listed in the switch are skipped
        /// without notice.
        /// </summary>
        private void ReadGroup0040(Group group)
        {
            foreach (DataElementBase de in group)
            {
                ushort nElement = de.Tag.Element;
                switch (nElement)
                {
                //--- 0040 A040 ValueType - CS
                case(0xA040):
                    // SetDataElement receives the allowed element types, here only CS, and the
                    // field by ref, so the field itself can be reassigned from the incoming
                    // element.
                    Type[] anDE0040A040 = new Type[1] { typeof(CS) };
                    SetDataElement(ref m_ValueType, de, anDE0040A040);
                    break;
                //--- 0040 A043 ConceptNameCodeSequence - SQ
                case(0xA043):
                    // A sequence is read only when the incoming element really is an SQ; any other
                    // element type under this tag is ignored. Collection.Read appends, so items
                    // already held are kept.
                    if (de is SQ)
                    {
                        m_ConceptNameCodeSequence.Read((SQ)de);
                    }
                    break;
                //--- 0040 A120 DateTime - DT
                case(0xA120):
                    Type[] anDE0040A120 = new Type[1] { typeof(DT) };
                    SetDataElement(ref m_DateTime, de, anDE0040A120);
                    break;
                //--- 0040 A121 Date - DA
                case(0xA121):
                    Type[] anDE0040A121 = new Type[1] { typeof(DA) };
                    SetDataElement(ref m_Date, de, anDE0040A121);
                    break;
                //--- 0040 A122 Time - TM
                case(0xA122):
                    Type[] anDE0040A122 = new Type[1] { typeof(TM) };
                    SetDataElement(ref m_Time, de, anDE0040A122);
                    break;
                //--- 0040 A123 PersonName - PN
                case(0xA123):
                    Type[] anDE0040A123 = new Type[1] { typeof(PN) };
                    SetDataElement(ref m_PersonName, de, anDE0040A123);
                    break;
                //--- 0040 A124 UID - UI
                case(0xA124):
                    Type[] anDE0040A124 = new Type[1] { typeof(UI) };
                    SetDataElement(ref m_UID, de, anDE0040A124);
                    break;
                //--- 0040 A160 TextValue - UT
                case(0xA160):
                    Type[] anDE0040A160 = new Type[1] { typeof(UT) };
                    SetDataElement(ref m_TextValue, de, anDE0040A160);
                    break;
                //--- 0040 A168 ConceptCodeSequence - SQ
                case(0xA168):
                    if (de is SQ)
                    {
                        m_ConceptCodeSequence.Read((SQ)de);
                    }
                    break;
                //--- 0040 A30A NumericValue - DS
                case(0xA30A):
                    Type[] anDE0040A30A = new Type[1] { typeof(DS) };
                    SetDataElement(ref m_NumericValue, de, anDE0040A30A);
                    break;
                //--- 0040 08EA MeasurementUnitsCodeSequence - SQ
                case(0x08EA):
                    // Case order has no effect in a switch, so this lower element number, listed
                    // last, still matches.
                    if (de is SQ)
                    {
                        m_MeasurementUnitsCodeSequence.Read((SQ)de);
                    }
                    break;

                }
            }
        }
        //------------------------------------------------------------------------
        //  Method: Read
        //------------------------------------------------------------------------
        public void Read(Sequence inputMsg)
        {
            // Only group 0x0040 is handed on, and elements of any other group are ignored. The
            // three nested collections append to what they already hold, so reading into an Item
            // that already has sequence items mixes old and new ones.
            foreach (Group group in inputMsg)
            {
                ushort nGroup = group.GroupNumber;
                switch (nGroup)
                {
                //----------------------------------------------------------------
                case (0x0040):
                    ReadGroup0040(group);
                    break;

                }
            }
        }

        //------------------------------------------------------------------------
        //  Method: Validate
        //------------------------------------------------------------------------
        public void Validate()
        {
            // Scalar elements check their value counts through ValidateCount, and the nested
            // collections recurse into each of their items. If any check throws, the checks after
            // it do not run.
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

        //------------------------------------------------------------------------
        //  Attribute: DataElements
        //------------------------------------------------------------------------
        private CS m_ValueType;
        /// <summary>
        /// Each field is assigned in Create and replaced wholesale by CopyTo, and the public
        /// properties hand out these same instances, not copies.
        /// </summary>
        private ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
        private DT m_DateTime;
        private DA m_Date;
        private TM m_Time;
        private PN m_PersonName;
        private UI m_UID;
        private UT m_TextValue;
        private ConceptCodeSequence.Collection m_ConceptCodeSequence;
        private DS m_NumericValue;
        private MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
    }
}
