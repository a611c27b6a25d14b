/*
 * Holds one item type of a nested sequence and the collection of such items, and moves values
 * between typed fields and a generic element tree. Reading starts in Collection.Read, which builds
 * one Item for each sequence in an SQ and calls Item.Read. Item.Read sends group 0x0040 elements,
 * by element number, into the matching field or child collection. Writing runs the other way:
 * Collection.Write(Sequence) creates an SQ tagged 0x00400441, Collection.Write(SQ) has each Item
 * add a new entry with AddItem, and Item.DoWrite copies in every field that its Mandatory setting
 * and value count allow. Copy and CopyTo make copies field by field, and Validate walks every
 * field and child collection.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
    /// <summary>
    /// One entry of the sequence. It has eight single-element fields and three child code-sequence
    /// collections, and each gets the same trio of accessors: a Set_ that stores one value, and two
    /// GetFirst_ overloads. One overload returns a supplied default when the element or collection
    /// is empty; the other throws ApplicationException. All fields are created in Create, which the
    /// constructor runs, so the getters never see a null field unless CopyTo stores one.
    /// </summary>
    public class Item : ItemBase
    {
        private global::LorbeRio.Common.Lib.DataElement.CS m_ValueType;
        public  global::LorbeRio.Common.Lib.DataElement.CS ValueType
        {
            get { return m_ValueType; }
        }
        /// <summary>
        /// Calls Empty, then sets Count to 1 so that slot 0 exists for the assignment. After the
        /// call the element holds just the given value, and any earlier values are gone. The other
        /// Set_ methods in this class follow the same three steps.
        /// </summary>
        public  void Set_ValueType( string value)
        {
            m_ValueType.Empty();
            m_ValueType.Count = 1;
            m_ValueType[0] = value;
        }
        /// <summary>
        /// Reads only slot 0. For example, with values "A" and "B" stored it returns "A". With
        /// Count 0 it returns defaultValue unchanged, which may be null.
        /// </summary>
        public  string GetFirst_ValueType( string defaultValue)
        {
            if( m_ValueType.Count == 0) return defaultValue;
            return m_ValueType[0];
        }
        /// <summary>
        /// Use this overload when an empty element is an error for the caller. The exception
        /// message names the field, and the other throwing GetFirst_ methods below do the same for
        /// their fields.
        /// </summary>
        public  string GetFirst_ValueType()
        {
            if( m_ValueType.Count == 0) throw new System.ApplicationException("ValueType is empty");
            return m_ValueType[0];
        }

        private global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence
        {
            get { return m_ConceptNameCodeSequence; }
        }
        /// <summary>
        /// Returns the first child item and creates it only when the collection is empty, so
        /// repeated calls give back the same item. Example: with Count 0, Append adds one item and
        /// index 0 is returned; with Count 3, no item is added and index 0 is still returned. There
        /// is no way to reach a second item through this method.
        /// </summary>
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
        {
            if( m_ConceptNameCodeSequence.Count == 0)
            {
                m_ConceptNameCodeSequence.Append();
            }
            return m_ConceptNameCodeSequence[0];
        }
        /// <summary>
        /// Throws ApplicationException when the child collection has no items. Otherwise it returns
        /// the item at index 0 and never adds one.
        /// </summary>
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
        {
        if( m_ConceptNameCodeSequence.Count == 0) throw new System.ApplicationException("ConceptNameCodeSequence is empty");
            return m_ConceptNameCodeSequence[0];
        }
        /// <summary>
        /// Same as the throwing overload except that an empty collection yields defaultValue. No
        /// item is created, so the collection's Count stays at 0.
        /// </summary>
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence( global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item defaultValue)
        {
            if( m_ConceptNameCodeSequence.Count == 0) return defaultValue;
            return m_ConceptNameCodeSequence[0];
        }

        private global::LorbeRio.Common.Lib.DataElement.DT m_DateTime;
        public  global::LorbeRio.Common.Lib.DataElement.DT DateTime
        {
            get { return m_DateTime; }
        }
        /// <summary>
        /// The DT element receives a DicomDateTime. The DA and TM fields below take the same
        /// DicomDateTime type, so one value type serves the date, time and date-time fields.
        /// </summary>
        public  void Set_DateTime( global::LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            m_DateTime.Empty();
            m_DateTime.Count = 1;
            m_DateTime[0] = value;
        }
        public  global::LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime( global::LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if( m_DateTime.Count == 0) return defaultValue;
            return m_DateTime[0];
        }
        public  global::LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime()
        {
            if( m_DateTime.Count == 0) throw new System.ApplicationException("DateTime is empty");
            return m_DateTime[0];
        }

        private global::LorbeRio.Common.Lib.DataElement.DA m_Date;
        public  global::LorbeRio.Common.Lib.DataElement.DA Date
        {
            get { return m_Date; }
        }
        public  void Set_Date( global::LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            m_Date.Empty();
            m_Date.Count = 1;
            m_Date[0] = value;
        }
        public  global::LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date( global::LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if( m_Date.Count == 0) return defaultValue;
            return m_Date[0];
        }
        public  global::LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date()
        {
            if( m_Date.Count == 0) throw new System.ApplicationException("Date is empty");
            return m_Date[0];
        }

        private global::LorbeRio.Common.Lib.DataElement.TM m_Time;
        public  global::LorbeRio.Common.Lib.DataElement.TM Time
        {
            get { return m_Time; }
        }
        public  void Set_Time( global::LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            m_Time.Empty();
            m_Time.Count = 1;
            m_Time[0] = value;
        }
        public  global::LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time( global::LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if( m_Time.Count == 0) return defaultValue;
            return m_Time[0];
        }
        public  global::LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time()
        {
            if( m_Time.Count == 0) throw new System.ApplicationException("Time is empty");
            return m_Time[0];
        }

        private global::LorbeRio.Common.Lib.DataElement.PN m_PersonName;
        public  global::LorbeRio.Common.Lib.DataElement.PN PersonName
        {
            get { return m_PersonName; }
        }
        /// <summary>
        /// Stores a PersonName object, not a string. Like the other setters, it leaves exactly one
        /// value in the element.
        /// </summary>
        public  void Set_PersonName( global::LorbeRio.Common.Lib.DataElement.PersonName value)
        {
            m_PersonName.Empty();
            m_PersonName.Count = 1;
            m_PersonName[0] = value;
        }
        public  global::LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName( global::LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
        {
            if( m_PersonName.Count == 0) return defaultValue;
            return m_PersonName[0];
        }
        public  global::LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName()
        {
            if( m_PersonName.Count == 0) throw new System.ApplicationException("PersonName is empty");
            return m_PersonName[0];
        }

        private global::LorbeRio.Common.Lib.DataElement.UI m_UID;
        public  global::LorbeRio.Common.Lib.DataElement.UI UID
        {
            get { return m_UID; }
        }
        public  void Set_UID( string value)
        {
            m_UID.Empty();
            m_UID.Count = 1;
            m_UID[0] = value;
        }
        public  string GetFirst_UID( string defaultValue)
        {
            if( m_UID.Count == 0) return defaultValue;
            return m_UID[0];
        }
        public  string GetFirst_UID()
        {
            if( m_UID.Count == 0) throw new System.ApplicationException("UID is empty");
            return m_UID[0];
        }

        private global::LorbeRio.Common.Lib.DataElement.UT m_TextValue;
        public  global::LorbeRio.Common.Lib.DataElement.UT TextValue
        {
            get { return m_TextValue; }
        }
        public  void Set_TextValue( string value)
        {
            m_TextValue.Empty();
            m_TextValue.Count = 1;
            m_TextValue[0] = value;
        }
        public  string GetFirst_TextValue( string defaultValue)
        {
            if( m_TextValue.Count == 0) return defaultValue;
            return m_TextValue[0];
        }
        public  string GetFirst_TextValue()
        {
            if( m_TextValue.Count == 0) throw new System.ApplicationException("TextValue is empty");
            return m_TextValue[0];
        }

        private global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection ConceptCodeSequence
        {
            get { return m_ConceptCodeSequence; }
        }
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
        {
            if( m_ConceptCodeSequence.Count == 0)
            {
                m_ConceptCodeSequence.Append();
            }
            return m_ConceptCodeSequence[0];
        }
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
        {
        if( m_ConceptCodeSequence.Count == 0) throw new System.ApplicationException("ConceptCodeSequence is empty");
            return m_ConceptCodeSequence[0];
        }
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence( global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item defaultValue)
        {
            if( m_ConceptCodeSequence.Count == 0) return defaultValue;
            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// The DS element is filled from strings in Set_NumericValue and read back as strings. No
        /// parsing to a number takes place in this class.
        /// </summary>
        private global::LorbeRio.Common.Lib.DataElement.DS m_NumericValue;
        public  global::LorbeRio.Common.Lib.DataElement.DS NumericValue
        {
            get { return m_NumericValue; }
        }
        /// <summary>
        /// The string is stored as given. Nothing in this method checks or formats it.
        /// </summary>
        public  void Set_NumericValue( string value)
        {
            m_NumericValue.Empty();
            m_NumericValue.Count = 1;
            m_NumericValue[0] = value;
        }
        public  string GetFirst_NumericValue( string defaultValue)
        {
            if( m_NumericValue.Count == 0) return defaultValue;
            return m_NumericValue[0];
        }
        public  string GetFirst_NumericValue()
        {
            if( m_NumericValue.Count == 0) throw new System.ApplicationException("NumericValue is empty");
            return m_NumericValue[0];
        }

        /// <summary>
        /// Child collection filled by ReadGroup0040 from element 0x08EA. It is written through its
        /// own Write(Sequence) in DoWrite.
        /// </summary>
        private global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
        {
            get { return m_MeasurementUnitsCodeSequence; }
        }
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
        {
            if( m_MeasurementUnitsCodeSequence.Count == 0)
            {
                m_MeasurementUnitsCodeSequence.Append();
            }
            return m_MeasurementUnitsCodeSequence[0];
        }
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
        {
        if( m_MeasurementUnitsCodeSequence.Count == 0) throw new System.ApplicationException("MeasurementUnitsCodeSequence is empty");
            return m_MeasurementUnitsCodeSequence[0];
        }
        public  global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence( global::LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item defaultValue)
        {
            if( m_MeasurementUnitsCodeSequence.Count == 0) return defaultValue;
            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Every field is built by Create before any accessor can run, which is why the methods
        /// above can use the fields without null checks.
        /// </summary>
        public Item()
        {
            Create();
        }
        /// <summary>
        /// Builds each element with its tag and Mandatory setting. The low 16 bits of each tag
        /// match the element number that ReadGroup0040 switches on, so reading and writing address
        /// the same field: 0x0040A040 splits into group 0x0040 and element 0xA040.
        /// </summary>
        private void Create()
        {
            m_ValueType = new global::LorbeRio.Common.Lib.DataElement.CS((global::LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A040);
            // ValueType is the only element marked Req; every other single element below is marked
            // Optional. DoWrite still leaves out a Req element that has no values, because only
            // ReqEmpty is written when empty.
            m_ValueType.Mandatory = global::LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            // The three child collections get no Mandatory setting here. Whether DoWrite emits
            // them therefore depends on each collection's own Mandatory value and on its Count.
            m_ConceptNameCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection();
            m_DateTime = new global::LorbeRio.Common.Lib.DataElement.DT((global::LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A120);
            m_DateTime.Mandatory = global::LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_Date = new global::LorbeRio.Common.Lib.DataElement.DA((global::LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A121);
            m_Date.Mandatory = global::LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_Time = new global::LorbeRio.Common.Lib.DataElement.TM((global::LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A122);
            m_Time.Mandatory = global::LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_PersonName = new global::LorbeRio.Common.Lib.DataElement.PN((global::LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A123);
            m_PersonName.Mandatory = global::LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_UID = new global::LorbeRio.Common.Lib.DataElement.UI((global::LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A124);
            m_UID.Mandatory = global::LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_TextValue = new global::LorbeRio.Common.Lib.DataElement.UT((global::LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A160);
            m_TextValue.Mandatory = global::LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ConceptCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection();
            m_NumericValue = new global::LorbeRio.Common.Lib.DataElement.DS((global::LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A30A);
            m_NumericValue.Mandatory = global::LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_MeasurementUnitsCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection();
        }

        /// <summary>
        /// Adds one new entry to outputSq and fills it from this item. Calling it twice on the same
        /// item adds two entries with the same contents.
        /// </summary>
        public void Write( global::LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            var outputMsg = outputSq.AddItem();
            DoWrite( outputMsg);
        }

        public string Dump( string margin)
        {
                return "Unimplemented";

        }

        /// <summary>
        /// Puts copies into the target's fields, replacing whatever the target held, and returns
        /// the same target so that Copy can pass in a fresh Item. Single elements are cast back to
        /// their concrete types because Copy on them is typed more broadly.
        /// </summary>
        public Item CopyTo( Item to)
        {
            to.m_ValueType = (global::LorbeRio.Common.Lib.DataElement.CS)m_ValueType.Copy();
            // Child collections use their own Copy, so the target gets new collection objects and
            // does not share the source's.
            to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
            to.m_DateTime = (global::LorbeRio.Common.Lib.DataElement.DT)m_DateTime.Copy();
            to.m_Date = (global::LorbeRio.Common.Lib.DataElement.DA)m_Date.Copy();
            to.m_Time = (global::LorbeRio.Common.Lib.DataElement.TM)m_Time.Copy();
            to.m_PersonName = (global::LorbeRio.Common.Lib.DataElement.PN)m_PersonName.Copy();
            to.m_UID = (global::LorbeRio.Common.Lib.DataElement.UI)m_UID.Copy();
            to.m_TextValue = (global::LorbeRio.Common.Lib.DataElement.UT)m_TextValue.Copy();
            to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
            to.m_NumericValue = (global::LorbeRio.Common.Lib.DataElement.DS)m_NumericValue.Copy();
            to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
            return to;
        }

        /// <summary>
        /// Returns object rather than Item. Collection.CopyTo depends on this when it adds the
        /// result to its untyped list.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Applies the same two-step rule to every field, in the order Create builds them. A field
        /// marked DontSend is always skipped. Otherwise it is written when it is marked ReqEmpty or
        /// holds at least one value. Example: ValueType is Req; with Count 0 it is not written, and
        /// with Count 1 it is added to outputMsg.
        /// </summary>
        public void DoWrite( global::LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // DontSend wins over everything, so even a filled element is left out when it carries
            // this setting.
            if( m_ValueType.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_ValueType.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_ValueType.Count > 0)
                {
                    // Every single element is added with DupFlag.Replace.
                    outputMsg.Add( m_ValueType, global::LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            
            // Child collections pass the same Mandatory and Count test, but they write themselves
            // into outputMsg instead of being added directly.
            if( m_ConceptNameCodeSequence.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_ConceptNameCodeSequence.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_ConceptNameCodeSequence.Count > 0)
                {
                    // The child collection's Write(Sequence) wraps its items in its own SQ element
                    // and adds that to outputMsg.
                    m_ConceptNameCodeSequence.Write( outputMsg);
                }
            }
            
            if( m_DateTime.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_DateTime.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_DateTime.Count > 0)
                {
                    outputMsg.Add( m_DateTime, global::LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            
            if( m_Date.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_Date.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_Date.Count > 0)
                {
                    outputMsg.Add( m_Date, global::LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            
            if( m_Time.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_Time.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_Time.Count > 0)
                {
                    outputMsg.Add( m_Time, global::LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            
            if( m_PersonName.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_PersonName.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_PersonName.Count > 0)
                {
                    outputMsg.Add( m_PersonName, global::LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            
            if( m_UID.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_UID.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_UID.Count > 0)
                {
                    outputMsg.Add( m_UID, global::LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            
            if( m_TextValue.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_TextValue.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_TextValue.Count > 0)
                {
                    outputMsg.Add( m_TextValue, global::LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            
            if( m_ConceptCodeSequence.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_ConceptCodeSequence.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_ConceptCodeSequence.Count > 0)
                {
                    m_ConceptCodeSequence.Write( outputMsg);
                }
            }
            
            if( m_NumericValue.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_NumericValue.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_NumericValue.Count > 0)
                {
                    outputMsg.Add( m_NumericValue, global::LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            
            if( m_MeasurementUnitsCodeSequence.Mandatory != global::LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if( m_MeasurementUnitsCodeSequence.Mandatory == global::LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || m_MeasurementUnitsCodeSequence.Count > 0)
                {
                    // Same check as the other collections. With Unspecified or Optional and no
                    // items, nothing is written for this sequence.
                    m_MeasurementUnitsCodeSequence.Write( outputMsg);
                }
            }
}
        /// <summary>
        /// Maps each element in the group to a field by its element number alone, because Read only
        /// sends group 0x0040 here. Elements with numbers that have no case are ignored.
        /// </summary>
        void ReadGroup0040( global::LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach( var de in group)
            {
                System.UInt16 elementNo = de.Tag.Element;
                switch( elementNo)
                {
                    // SetDataElement gets the field by ref along with a list of accepted element
                    // types, so the field can be replaced by the incoming element. Each case
                    // allows exactly one type, matching the type Create used.
                    case (ushort)0xA040:
                        {
                            System.Type[] allowedDataElementTypes = { typeof( global::LorbeRio.Common.Lib.DataElement.CS)};
                            SetDataElement( ref m_ValueType, de, allowedDataElementTypes);
                            break;
                        }

                    // Sequence cases read only when the element really is an SQ; an element of any
                    // other type with this number is skipped without error. Read appends to the
                    // child collection rather than replacing it.
                    case (ushort)0xA043:
                        {
                            if( de is global::LorbeRio.Common.Lib.DataElement.SQ)
                            {
                            m_ConceptNameCodeSequence.Read( (global::LorbeRio.Common.Lib.DataElement.SQ)de);
                            }
                            break;
                        }

                    case (ushort)0xA120:
                        {
                            System.Type[] allowedDataElementTypes = { typeof( global::LorbeRio.Common.Lib.DataElement.DT)};
                            SetDataElement( ref m_DateTime, de, allowedDataElementTypes);
                            break;
                        }

                    case (ushort)0xA121:
                        {
                            System.Type[] allowedDataElementTypes = { typeof( global::LorbeRio.Common.Lib.DataElement.DA)};
                            SetDataElement( ref m_Date, de, allowedDataElementTypes);
                            break;
                        }

                    case (ushort)0xA122:
                        {
                            System.Type[] allowedDataElementTypes = { typeof( global::LorbeRio.Common.Lib.DataElement.TM)};
                            SetDataElement( ref m_Time, de, allowedDataElementTypes);
                            break;
                        }

                    case (ushort)0xA123:
                        {
                            System.Type[] allowedDataElementTypes = { typeof( global::LorbeRio.Common.Lib.DataElement.PN)};
                            SetDataElement( ref m_PersonName, de, allowedDataElementTypes);
                            break;
                        }

                    case (ushort)0xA124:
                        {
                            System.Type[] allowedDataElementTypes = { typeof( global::LorbeRio.Common.Lib.DataElement.UI)};
                            SetDataElement( ref m_UID, de, allowedDataElementTypes);
                            break;
                        }

                    case (ushort)0xA160:
                        {
                            System.Type[] allowedDataElementTypes = { typeof( global::LorbeRio.Common.Lib.DataElement.UT)};
                            SetDataElement( ref m_TextValue, de, allowedDataElementTypes);
                            break;
                        }

                    case (ushort)0xA168:
                        {
                            if( de is global::LorbeRio.Common.Lib.DataElement.SQ)
                            {
                            m_ConceptCodeSequence.Read( (global::LorbeRio.Common.Lib.DataElement.SQ)de);
                            }
                            break;
                        }

                    case (ushort)0xA30A:
                        {
                            System.Type[] allowedDataElementTypes = { typeof( global::LorbeRio.Common.Lib.DataElement.DS)};
                            SetDataElement( ref m_NumericValue, de, allowedDataElementTypes);
                            break;
                        }

                    // This element number differs in pattern from the others in this switch, but
                    // it lives in the same group and is routed to MeasurementUnitsCodeSequence.
                    case (ushort)0x08EA:
                        {
                            if( de is global::LorbeRio.Common.Lib.DataElement.SQ)
                            {
                            m_MeasurementUnitsCodeSequence.Read( (global::LorbeRio.Common.Lib.DataElement.SQ)de);
                            }
                            break;
                        }

                    // Unknown element numbers fall through to here and are dropped without
                    // changing any field.
                    default:
                        break;
                 }
            }
        }

        /// <summary>
        /// Walks the groups of one sequence entry. Only group 0x0040 carries fields of this item,
        /// so every other group number reaches the default branch and is ignored.
        /// </summary>
        public void Read( global::LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            foreach( global::LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
            {
                System.UInt16 groupNo = group.GroupNumber;
                switch( groupNo)
                {
                    case 0x0040:
                        {
                            ReadGroup0040( group);
                            break;
                        }

                    default:
                        break;
             }
            }
        }

        /// <summary>
        /// Checks value counts on each single element through ValidateCount and recurses into each
        /// child collection, which validates its own items in turn. Any failure comes from those
        /// calls, because this method adds no checks of its own.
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
        }
    }

    /// <summary>
    /// Ordered list of Items backed by an untyped ArrayList. Indexing is bounds-checked, and
    /// reading, writing, copying and validating are all delegated to each Item.
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Holds Item objects only. The indexer casts on the way out, so storing any other type
        /// through the list would fail there.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Starts as Unspecified and is changed only through the Mandatory property. The
        /// collection's own methods never read it.
        /// </summary>
        private global::LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = global::LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

        /// <summary>
        /// Both accessors accept indexes from 0 to Count minus 1. Example: with Count 2, index 2 or
        /// -1 throws ArgumentOutOfRangeException whose message includes that index.
        /// </summary>
        public Item this[ int index]
        {
            get
            {
                if( index < 0 || index >= m_Items.Count)
                {
                    string msg = System.String.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException( "index", index, msg);
                }
                return (Item)m_Items[ index];
            }
            // The setter cannot grow the list; new items must come from Append.
            set
            {
                if( index < 0 || index >= m_Items.Count)
                {
                    string msg = System.String.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException( "index", index, msg);
                }
                m_Items[ index] = value;
            }
        }
        public  global::LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Creates a default Item, adds it at the end and returns it so the caller can fill it in
        /// place.
        /// </summary>
        public Item Append()
        {
            Item newItem = new Item();
            return Append( newItem);
        }

        /// <summary>
        /// Adds the given object itself, not a copy, so later changes made through the caller's
        /// reference show up in this collection. Null is not rejected.
        /// </summary>
        public Item Append( Item value)
        {
            m_Items.Add( value);
            return value;
        }

        public int Count
        {
            get { return m_Items.Count;}
        }

        /// <summary>
        /// Builds an indented text listing with a header, then numbers items from 0, each followed
        /// by its own Dump output. Any exception is logged at Error level when that level is
        /// enabled, and a fixed error string is returned instead of being thrown.
        /// </summary>
        public string Dump( string margin)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append( margin + "ContentItemModifierSequence\r\n");
                int itemNo = 0;
                foreach( Item item in m_Items)
                {
                    sb.Append( margin + "  Item " + itemNo.ToString() + "\r\n");
                    itemNo++;
                    // Each item is indented four spaces deeper than the margin passed in, so
                    // nested dumps show the tree structure.
                    sb.Append( margin + "  " + item.Dump( margin + "    "));
                }
                return sb.ToString();
            }
            catch( System.Exception ex)
            {
                if( LogInfo.Subsystem.CheckLevel( LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Reads the count once and validates each item through the bounds-checked indexer, so an
        /// item's Validate failure stops the loop at that item.
        /// </summary>
        public void Validate()
        {
            int cntItems = m_Items.Count;
            for( int i = 0; i < cntItems; i++)
            {
                this[ i].Validate();
            }
        }

        /// <summary>
        /// Turns each sequence in the SQ into a new Item. Existing items are kept, so reading a
        /// second SQ adds to the list; call Clear first to replace the contents.
        /// </summary>
        public void Read( global::LorbeRio.Common.Lib.DataElement.SQ inputSq)
        {
            foreach( global::LorbeRio.Common.Lib.DataElement.Sequence sequence in inputSq)
            {
                Item item = new Item();
                item.Read( sequence);
                m_Items.Add( item);
            }
        }

        /// <summary>
        /// Each item adds its own entry to outputSq, in list order. With no items, outputSq is left
        /// unchanged.
        /// </summary>
        public void Write( global::LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            foreach( Item item in m_Items)
            {
                item.Write( outputSq);
            }
        }

        /// <summary>
        /// Always creates and adds an SQ element, even when the list is empty, so it writes an
        /// empty sequence in that case. Item.DoWrite's Mandatory and Count checks are what stop
        /// empty child collections from reaching this method.
        /// </summary>
        public void Write( global::LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // The tag is fixed for this collection type. Every call builds a new SQ and adds it
            // with DupFlag.Replace.
            var dataElement = new global::LorbeRio.Common.Lib.DataElement.SQ( (global::LorbeRio.Common.Lib.DataElement.DicomTag)0x00400441);
            Write( dataElement);
            outputMsg.Add( dataElement, global::LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies of every item to the target's existing items without clearing it first.
        /// Example: a target with 1 item and a source with 2 ends with 3. The target's Mandatory is
        /// not copied.
        /// </summary>
        public Collection CopyTo( Collection to)
        {
            foreach( Item item in m_Items)
            {
                to.m_Items.Add( item.Copy());
            }
            return to;
        }

        /// <summary>
        /// Starts from a new empty Collection, so the result holds only copies of this list's items
        /// and has Mandatory Unspecified.
        /// </summary>
        public Collection Copy()
        {
            return CopyTo( new Collection());
        }
        /// <summary>
        /// Removes all items. The Mandatory setting stays as it was.
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Minimal enumerator that lets foreach run over a Collection and get typed Items. It reads
        /// through the indexer, so it follows changes made to the list during iteration.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;
            public Enumerator( Collection collection)
            {
                m_Collection = collection;
                // Starting at -1 means the first MoveNext moves to index 0. Reading Current before
                // that call throws through the indexer's bounds check.
                nIndex = -1;
            }
            /// <summary>
            /// Returns false once the index reaches Count. Example: with 2 items, the calls move to
            /// 0 and 1 and return true, then to 2 and return false.
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_Collection.Count;
            }

            /// <summary>
            /// Goes through the bounds-checked indexer, so Current after MoveNext has returned
            /// false throws ArgumentOutOfRangeException.
            /// </summary>
            public Item Current
            {
                get { return m_Collection[ nIndex]; }
            }
        }
        /// <summary>
        /// Returns a new Enumerator on each call, so separate foreach loops have their own
        /// positions.
        /// </summary>
        public Collection.Enumerator GetEnumerator()
        {
            return new Collection.Enumerator( this);
        }
    }
}
