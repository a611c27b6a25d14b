/*
 * Holds one entry of a coded context list as a set of typed data elements in group 0x0040, plus
 * four nested sequence collections, and moves that entry to and from a generic sequence container.
 * The constructor builds every field with its tag and requirement level. Callers then fill values
 * through the Set_ methods, the GetAppend_ methods and the collection properties, or load them
 * with Read, which walks the input groups and routes each element by its element number. Write
 * appends a fresh item to an SQ, and DoWrite emits each member in fixed field order, skipping
 * empty ones unless they are flagged ReqEmpty. CopyTo and Copy duplicate every member one element
 * at a time.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence {
    /// <summary>
    /// Derives from ItemBase, whose SetDataElement is what Read uses to load each scalar element.
    /// Every field below is assigned in Create, so none is null once the constructor has run.
    /// </summary>
    public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase {
        /// <summary>
        /// Backing field for the value type element. Create makes it the only member marked Req;
        /// every other scalar element is marked Optional.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_ValueType;
        public LorbeRio.Common.Lib.DataElement.CS ValueType { get { return m_ValueType; } }
        /// <summary>
        /// Replaces whatever values the element held with exactly one: Empty clears it, Count = 1
        /// sizes it, then slot 0 takes the value. Each Set_ method in this class follows the same
        /// three steps, so calling one twice leaves only the second value.
        /// </summary>
        public void Set_ValueType(string value) {
            m_ValueType.Empty();
            m_ValueType.Count = 1;
            m_ValueType[0] = value;
        }
        /// <summary>
        /// Returns the first stored value, or defaultValue when the element has no values. Only
        /// slot 0 is read, so any further values are ignored.
        /// </summary>
        public string GetFirst_ValueType(string defaultValue) {
            if( m_ValueType.Count == 0) { return defaultValue; }
            return m_ValueType[0];
        }
        /// <summary>
        /// Use this form only when the caller knows the value was set or read. With Count 0 it
        /// throws ApplicationException instead of returning a fallback.
        /// </summary>
        public string GetFirst_ValueType() {
            if( m_ValueType.Count == 0) { throw new System.ApplicationException("ValueType is empty"); }
            return m_ValueType[0];
        }
        /// <summary>
        /// Collection for the concept name code sequence. Unlike the scalar elements, it is
        /// constructed without a tag argument, and DoWrite hands it the output sequence so that it
        /// writes itself.
        /// </summary>
        private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence { get { return m_ConceptNameCodeSequence; } }
        /// <summary>
        /// Get-or-create accessor: it appends an item only when the collection is empty, then
        /// returns slot 0. A call on a non-empty collection never appends, so repeated calls return
        /// whatever item already sits first and never add a second.
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence() {
            if( m_ConceptNameCodeSequence.Count == 0) { m_ConceptNameCodeSequence.Append(); }
            return m_ConceptNameCodeSequence[0];
        }
        /// <summary>
        /// Throwing form: with an empty collection it raises ApplicationException instead of
        /// creating an item. Unlike GetAppend_, reading through it never changes the collection.
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence() {
            if( m_ConceptNameCodeSequence.Count == 0) { throw new System.ApplicationException("ConceptNameCodeSequence is empty"); }
            return m_ConceptNameCodeSequence[0];
        }
        /// <summary>
        /// Non-throwing form: it returns the caller's defaultValue, which may be null, when the
        /// collection is empty, and otherwise slot 0.
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item defaultValue) {
            if( m_ConceptNameCodeSequence.Count == 0) { return defaultValue; }
            return m_ConceptNameCodeSequence[0];
        }
        /// <summary>
        /// Date-time element. Its Set_ and GetFirst_ methods take and return DicomDateTime, the
        /// same value type that the date and time elements below use.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DT m_DateTime;
        public LorbeRio.Common.Lib.DataElement.DT DateTime { get { return m_DateTime; } }
        public void Set_DateTime(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
            m_DateTime.Empty();
            m_DateTime.Count = 1;
            m_DateTime[0] = value;
        }
        /// <summary>
        /// Default-returning form, shared in shape by the date and time accessors. The value comes
        /// back as stored, with no conversion between date, time and date-time.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
            if( m_DateTime.Count == 0) { return defaultValue; }
            return m_DateTime[0];
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime() {
            if( m_DateTime.Count == 0) { throw new System.ApplicationException("DateTime is empty"); }
            return m_DateTime[0];
        }
        /// <summary>
        /// Date element of type DA, but held as DicomDateTime like its neighbours. These accessors
        /// do no formatting of their own.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DA m_Date;
        public LorbeRio.Common.Lib.DataElement.DA Date { get { return m_Date; } }
        public void Set_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
            m_Date.Empty();
            m_Date.Count = 1;
            m_Date[0] = value;
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
            if( m_Date.Count == 0) { return defaultValue; }
            return m_Date[0];
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date() {
            if( m_Date.Count == 0) { throw new System.ApplicationException("Date is empty"); }
            return m_Date[0];
        }
        /// <summary>
        /// Time element of type TM, also exchanged as DicomDateTime through the same Set_/GetFirst_
        /// pattern.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.TM m_Time;
        public LorbeRio.Common.Lib.DataElement.TM Time { get { return m_Time; } }
        public void Set_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
            m_Time.Empty();
            m_Time.Count = 1;
            m_Time[0] = value;
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
            if( m_Time.Count == 0) { return defaultValue; }
            return m_Time[0];
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time() {
            if( m_Time.Count == 0) { throw new System.ApplicationException("Time is empty"); }
            return m_Time[0];
        }
        /// <summary>
        /// Person name element. Its accessors work on PersonName values rather than on strings.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.PN m_PersonName;
        public LorbeRio.Common.Lib.DataElement.PN PersonName { get { return m_PersonName; } }
        public void Set_PersonName(LorbeRio.Common.Lib.DataElement.PersonName value) {
            m_PersonName.Empty();
            m_PersonName.Count = 1;
            m_PersonName[0] = value;
        }
        public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue) {
            if( m_PersonName.Count == 0) { return defaultValue; }
            return m_PersonName[0];
        }
        public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName() {
            if( m_PersonName.Count == 0) { throw new System.ApplicationException("PersonName is empty"); }
            return m_PersonName[0];
        }
        /// <summary>
        /// UID element. Values go in and come out as plain strings, and these accessors do no
        /// checking.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.UI m_UID;
        public LorbeRio.Common.Lib.DataElement.UI UID { get { return m_UID; } }
        public void Set_UID(string value) {
            m_UID.Empty();
            m_UID.Count = 1;
            m_UID[0] = value;
        }
        public string GetFirst_UID(string defaultValue) {
            if( m_UID.Count == 0) { return defaultValue; }
            return m_UID[0];
        }
        public string GetFirst_UID() {
            if( m_UID.Count == 0) { throw new System.ApplicationException("UID is empty"); }
            return m_UID[0];
        }
        /// <summary>
        /// Text value element of type UT, handled as string in and string out through the same
        /// Set_/GetFirst_ pattern.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.UT m_TextValue;
        public LorbeRio.Common.Lib.DataElement.UT TextValue { get { return m_TextValue; } }
        public void Set_TextValue(string value) {
            m_TextValue.Empty();
            m_TextValue.Count = 1;
            m_TextValue[0] = value;
        }
        public string GetFirst_TextValue(string defaultValue) {
            if( m_TextValue.Count == 0) { return defaultValue; }
            return m_TextValue[0];
        }
        public string GetFirst_TextValue() {
            if( m_TextValue.Count == 0) { throw new System.ApplicationException("TextValue is empty"); }
            return m_TextValue[0];
        }
        /// <summary>
        /// Collection for the concept code sequence. Its three accessors follow the same
        /// get-or-create, throwing and default-returning forms as the concept name collection.
        /// </summary>
        private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection ConceptCodeSequence { get { return m_ConceptCodeSequence; } }
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence() {
            if( m_ConceptCodeSequence.Count == 0) { m_ConceptCodeSequence.Append(); }
            return m_ConceptCodeSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence() {
            if( m_ConceptCodeSequence.Count == 0) { throw new System.ApplicationException("ConceptCodeSequence is empty"); }
            return m_ConceptCodeSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item defaultValue) {
            if( m_ConceptCodeSequence.Count == 0) { return defaultValue; }
            return m_ConceptCodeSequence[0];
        }
        /// <summary>
        /// Numeric value element of type DS. The value is kept as a string, so these accessors
        /// neither parse nor format numbers.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DS m_NumericValue;
        public LorbeRio.Common.Lib.DataElement.DS NumericValue { get { return m_NumericValue; } }
        public void Set_NumericValue(string value) {
            m_NumericValue.Empty();
            m_NumericValue.Count = 1;
            m_NumericValue[0] = value;
        }
        public string GetFirst_NumericValue(string defaultValue) {
            if( m_NumericValue.Count == 0) { return defaultValue; }
            return m_NumericValue[0];
        }
        public string GetFirst_NumericValue() {
            if( m_NumericValue.Count == 0) { throw new System.ApplicationException("NumericValue is empty"); }
            return m_NumericValue[0];
        }
        /// <summary>
        /// Collection for the measurement units code sequence. DoWrite emits it between
        /// NumericValue and ContentItemModifierSequence, following field order rather than element
        /// number.
        /// </summary>
        private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence { get { return m_MeasurementUnitsCodeSequence; } }
        /// <summary>
        /// Like the other GetAppend_ methods, this creates at most one item per call, and only when
        /// none exists yet.
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence() {
            if( m_MeasurementUnitsCodeSequence.Count == 0) { m_MeasurementUnitsCodeSequence.Append(); }
            return m_MeasurementUnitsCodeSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence() {
            if( m_MeasurementUnitsCodeSequence.Count == 0) { throw new System.ApplicationException("MeasurementUnitsCodeSequence is empty"); }
            return m_MeasurementUnitsCodeSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item defaultValue) {
            if( m_MeasurementUnitsCodeSequence.Count == 0) { return defaultValue; }
            return m_MeasurementUnitsCodeSequence[0];
        }
        /// <summary>
        /// Collection for content item modifiers. It is the last member handled in Create, CopyTo,
        /// DoWrite and Validate alike.
        /// </summary>
        private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection m_ContentItemModifierSequence;
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection ContentItemModifierSequence { get { return m_ContentItemModifierSequence; } }
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetAppend_ContentItemModifierSequence() {
            if( m_ContentItemModifierSequence.Count == 0) { m_ContentItemModifierSequence.Append(); }
            return m_ContentItemModifierSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence() {
            if( m_ContentItemModifierSequence.Count == 0) { throw new System.ApplicationException("ContentItemModifierSequence is empty"); }
            return m_ContentItemModifierSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item defaultValue) {
            if( m_ContentItemModifierSequence.Count == 0) { return defaultValue; }
            return m_ContentItemModifierSequence[0];
        }
        // Constructor
        public Item() { Create(); }
        /// <summary>
        /// Builds a fresh element for every field. Each scalar tag is a 32-bit value with the group
        /// in the high 16 bits and the element in the low 16 bits. For example, 0x40A040 is 0x0040
        /// &lt;&lt; 16 | 0xA040, which is the value that ReadGroup0040 later sees split into group
        /// 0x0040 and element 0xA040.
        /// </summary>
        private void Create() {
            // Under DoWrite's rule, a Req element is still skipped while its Count is 0. Marking
            // it Req here therefore does not by itself force it into the output.
            m_ValueType = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x40A040); m_ValueType.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;   // (0040,A040)
            // Sequence collections take no tag argument and get no Mandatory level here, so their
            // level is whatever the collection type itself sets.
            m_ConceptNameCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection();            // (0040,A043) 
            // Optional elements pass DoWrite's gate only while they hold at least one value.
            m_DateTime = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x40A120); m_DateTime.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;   // (0040,A120)
            m_Date = new LorbeRio.Common.Lib.DataElement.DA((LorbeRio.Common.Lib.DataElement.DicomTag)0x40A121); m_Date.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;   // (0040,A121)
            m_Time = new LorbeRio.Common.Lib.DataElement.TM((LorbeRio.Common.Lib.DataElement.DicomTag)0x40A122); m_Time.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;   // (0040,A122)
            m_PersonName = new LorbeRio.Common.Lib.DataElement.PN((LorbeRio.Common.Lib.DataElement.DicomTag)0x40A123); m_PersonName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;   // (0040,A123)
            m_UID = new LorbeRio.Common.Lib.DataElement.UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x40A124); m_UID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;   // (0040,A124)
            m_TextValue = new LorbeRio.Common.Lib.DataElement.UT((LorbeRio.Common.Lib.DataElement.DicomTag)0x40A160); m_TextValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;   // (0040,A160)
            m_ConceptCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection();            // (0040,A168) 
            m_NumericValue = new LorbeRio.Common.Lib.DataElement.DS((LorbeRio.Common.Lib.DataElement.DicomTag)0x40A30A); m_NumericValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;   // (0040,A30A)
            m_MeasurementUnitsCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection();            // (0040,08EA) 
            m_ContentItemModifierSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection();            // (0040,0441) 
        }
        // Write
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
            // AddItem supplies the item container and DoWrite then fills it, so these two steps
            // must run in this order.
            LorbeRio.Common.Lib.DataElement.Sequence outputItem = outputSq.AddItem();
            DoWrite(outputItem);
        }
        // Dump
        public string Dump(string margin) {
            string	s = "Unimplemented";
            return s;
        }
        /// <summary>
        /// Replaces each of the target's twelve members with the result of Copy on this instance's
        /// matching member. The target's earlier elements are discarded rather than merged, and the
        /// target is returned for chaining.
        /// </summary>
        public Item CopyTo(Item to) {
            // Element Copy returns a base type, hence the cast back to the concrete element class.
            // The collections' Copy needs no cast.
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
        /// Builds a new Item, whose constructor-made elements CopyTo then overwrites, and returns
        /// it typed as object, so callers must cast it back to Item.
        /// </summary>
        public object Copy() {
            Item to = new Item();
            CopyTo(to);
            return to;
        }
        // DoWrite
        public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
            // Each member passes two gates. DontSend suppresses it outright. Otherwise it is
            // written when it holds values, or when it is flagged ReqEmpty, which emits it even
            // with Count 0. For example, an Optional element with no values is left out, while the
            // same element with one value is written.
            if(m_ValueType.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_ValueType.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ValueType.Count > 0) {
                    // Every scalar add in DoWrite passes this same duplicate flag, whereas each
                    // collection member writes itself through its own Write.
                    outputMsg.Add(m_ValueType, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_ConceptNameCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_ConceptNameCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0) {
                    // A collection writes itself into outputMsg rather than being added as a
                    // single element like the scalars, so the gate above checks the item count of
                    // the collection.
                    m_ConceptNameCodeSequence.Write(outputMsg);
                }
            }
            if(m_DateTime.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_DateTime.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_DateTime.Count > 0) {
                    outputMsg.Add(m_DateTime, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_Date.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_Date.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_Date.Count > 0) {
                    outputMsg.Add(m_Date, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_Time.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_Time.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_Time.Count > 0) {
                    outputMsg.Add(m_Time, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_PersonName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_PersonName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PersonName.Count > 0) {
                    outputMsg.Add(m_PersonName, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_UID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_UID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_UID.Count > 0) {
                    outputMsg.Add(m_UID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_TextValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_TextValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TextValue.Count > 0) {
                    outputMsg.Add(m_TextValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_ConceptCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_ConceptCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0) {
                    m_ConceptCodeSequence.Write(outputMsg);
                }
            }
            if(m_NumericValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_NumericValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_NumericValue.Count > 0) {
                    outputMsg.Add(m_NumericValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_MeasurementUnitsCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_MeasurementUnitsCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0) {
                    m_MeasurementUnitsCodeSequence.Write(outputMsg);
                }
            }
            // This is the last gate, so members leave DoWrite in the same order in which they are
            // declared and created.
            if(m_ContentItemModifierSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if(m_ContentItemModifierSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContentItemModifierSequence.Count > 0) {
                    m_ContentItemModifierSequence.Write(outputMsg);
                }
            }
        }
        /// <summary>
        /// Walks every element in the group and routes it by its 16-bit element number. Numbers not
        /// listed fall through the switch and are ignored.
        /// </summary>
        private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group) {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group) {
                // TypeV lists the element class each case accepts. It is passed to SetDataElement
                // together with the field by ref, which lets the base class assign a new element
                // object to the field itself.
                System.Type[] TypeV;
                // Only the low half of the tag is compared here. The group half needs no check
                // because Read passes this method only groups numbered 0x0040.
                switch (de.Tag.Element) {
                    case 0xA040:	// VT (1) CS
                        TypeV = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        base.SetDataElement(ref m_ValueType, de, TypeV);
                        break;
                    case 0xA043:	// FS (1) SQ
                        // Sequence members are read only when the incoming element really is an
                        // SQ. Any other element carrying this number is skipped without error,
                        // leaving the collection as it was.
                        if (de is LorbeRio.Common.Lib.DataElement.SQ)
                            m_ConceptNameCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)de);
                        break;
                    case 0xA120:	// VT (2C) DT
                        TypeV = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) };
                        base.SetDataElement(ref m_DateTime, de, TypeV);
                        break;
                    case 0xA121:	// VT (2C) DA
                        TypeV = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.DA) };
                        base.SetDataElement(ref m_Date, de, TypeV);
                        break;
                    case 0xA122:	// VT (2C) TM
                        TypeV = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.TM) };
                        base.SetDataElement(ref m_Time, de, TypeV);
                        break;
                    case 0xA123:	// VT (2C) PN
                        TypeV = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.PN) };
                        base.SetDataElement(ref m_PersonName, de, TypeV);
                        break;
                    case 0xA124:	// VT (2C) UI
                        TypeV = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) };
                        base.SetDataElement(ref m_UID, de, TypeV);
                        break;
                    case 0xA160:	// VT (2C) UT
                        TypeV = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.UT) };
                        base.SetDataElement(ref m_TextValue, de, TypeV);
                        break;
                    case 0xA168:	// FS (2C) SQ
                        if (de is LorbeRio.Common.Lib.DataElement.SQ)
                            m_ConceptCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)de);
                        break;
                    case 0xA30A:	// VT (2C) DS
                        TypeV = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.DS) };
                        base.SetDataElement(ref m_NumericValue, de, TypeV);
                        break;
                    case 0x08EA:	// FS (2C) SQ
                        if (de is LorbeRio.Common.Lib.DataElement.SQ)
                            m_MeasurementUnitsCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)de);
                        break;
                    case 0x0441:	// FS (2C) SQ
                        if (de is LorbeRio.Common.Lib.DataElement.SQ)
                            m_ContentItemModifierSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)de);
                        break;
                }
            }
        }
        /// <summary>
        /// Dispatches only group 0x0040, and elements in every other group are skipped. Members
        /// absent from the input are not touched, so reading into an Item that already holds data
        /// keeps its earlier values for those members.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg) {
            foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg) {
                switch (group.GroupNumber) {
                    case 0x0040:
                        ReadGroup0040(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Checks each member in declaration order: scalar elements through ValidateCount and
        /// collections through their own Validate. Nothing here catches exceptions, so if one check
        /// throws, the members after it go unchecked.
        /// </summary>
        public void Validate() {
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
