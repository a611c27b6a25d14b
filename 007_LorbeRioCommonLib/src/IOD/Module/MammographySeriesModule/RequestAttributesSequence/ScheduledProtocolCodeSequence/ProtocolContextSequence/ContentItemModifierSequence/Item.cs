using System;
using ConceptNameCode = LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence;
using ConceptCode = LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence;
using MeasurementUnitsCode = LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
    /// <summary>
    /// Represents an Item in the Collection - Sequence ContentItemModifierSequence of IOD Module MammographySeriesModule  
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Every element field starts null and is only filled by Create, so any getter or setter
        /// used before construction completes would dereference null.
        /// </summary>
        private DataElement.CS m_ValueType = null;
        /// <summary>
        /// Gets the DataElement ValueType 
        /// </summary>
        public DataElement.CS ValueType
        {
            get
            {
                return m_ValueType;
            }
        }
        /// <summary>
        /// Sets the first value of the DataElement ValueType 
        /// </summary>
        public void Set_ValueType(string value)
        {
            // Set_ replaces the whole element: existing values are cleared first, so after the
            // call Count is exactly 1 whatever it held before.
            m_ValueType.Empty();
            m_ValueType.Count = 1;
            m_ValueType[0] = value;
        }
        /// <summary>
        /// Gets the first value of the DataElement or defaultValue if empty 
        /// </summary>
        public string GetFirst_ValueType(string defaultValue)
        {
            // Both GetFirst_ overloads look only at index 0; any further values held by a
            // multi-valued element are ignored here.
            if(m_ValueType.Count == 0)
                return defaultValue;
            return m_ValueType[0];
        }
        /// <summary>
        /// Gets the first value of the DataElement or throw an application exception if empty 
        /// </summary>
        public string GetFirst_ValueType()
        {
            // The parameterless GetFirst_ variants throw on an empty element rather than returning
            // null, so callers that may meet empty data should use the defaultValue overload.
            if(m_ValueType.Count == 0)
                throw new System.ApplicationException("ValueType is empty");
            return m_ValueType[0];
        }
        private ConceptNameCode.Collection m_ConceptNameCodeSequence = null;
        /// <summary>
        /// Gets the Collection from ConceptNameCodeSequence 
        /// </summary>
        public ConceptNameCode.Collection ConceptNameCodeSequence
        {
            get
            {
                return m_ConceptNameCodeSequence;
            }
        }
        /// <summary>
        /// Gets the first item from the Collection ConceptNameCodeSequence, or appends an new one if the collection is empty  
        /// </summary>
        public ConceptNameCode.Item GetAppend_ConceptNameCodeSequence()
        {
            // GetAppend_ never adds a second item: when the collection already holds one, the
            // existing first item is returned and no new one is made.
            if(m_ConceptNameCodeSequence.Count == 0)
            {
                m_ConceptNameCodeSequence.Append();
            }
            return m_ConceptNameCodeSequence[0];
        }
        /// <summary>
        /// Gets the first item from the Collection ConceptNameCodeSequence or Throw an ApplicationException if empty 
        /// </summary>
        public ConceptNameCode.Item GetFirst_ConceptNameCodeSequence()
        {
            if(m_ConceptNameCodeSequence.Count == 0)
                throw new System.ApplicationException("ConceptNameCodeSequence is empty");
            return m_ConceptNameCodeSequence[0];
        }
        /// <summary>
        /// Gets the first item from the Collection ConceptNameCodeSequence or defaultValue if empty 
        /// </summary>
        public ConceptNameCode.Item GetFirst_ConceptNameCodeSequence(ConceptNameCode.Item defaultValue)
        {
            // The defaultValue overloads return the caller's object unchanged and add nothing to
            // the collection.
            if(m_ConceptNameCodeSequence.Count == 0)
                return defaultValue;
            return m_ConceptNameCodeSequence[0];
        }
        private DataElement.DT m_DateTime = null;
        /// <summary>
        /// Gets the DataElement DateTime 
        /// </summary>
        public DataElement.DT DateTime
        {
            get
            {
                return m_DateTime;
            }
        }
        /// <summary>
        /// Sets the first value of the DataElement DateTime 
        /// </summary>
        public void Set_DateTime(DataElement.DicomDateTime value)
        {
            // Same clear-then-set pattern as Set_ValueType, so DateTime ends with exactly one
            // value.
            m_DateTime.Empty();
            m_DateTime.Count = 1;
            m_DateTime[0] = value;
        }
        /// <summary>
        /// Gets the first value of the DataElement or defaultValue if empty 
        /// </summary>
        public DataElement.DicomDateTime GetFirst_DateTime(DataElement.DicomDateTime defaultValue)
        {
            if(m_DateTime.Count == 0)
                return defaultValue;
            return m_DateTime[0];
        }
        /// <summary>
        /// Gets the first value of the DataElement or throw an application exception if empty 
        /// </summary>
        public DataElement.DicomDateTime GetFirst_DateTime()
        {
            if(m_DateTime.Count == 0)
                throw new System.ApplicationException("DateTime is empty");
            return m_DateTime[0];
        }
        private DataElement.DA m_Date = null;
        /// <summary>
        /// Gets the DataElement Date 
        /// </summary>
        public DataElement.DA Date
        {
            get
            {
                return m_Date;
            }
        }
        /// <summary>
        /// Sets the first value of the DataElement Date 
        /// </summary>
        public void Set_Date(DataElement.DicomDateTime value)
        {
            m_Date.Empty();
            m_Date.Count = 1;
            m_Date[0] = value;
        }
        /// <summary>
        /// Gets the first value of the DataElement or defaultValue if empty 
        /// </summary>
        public DataElement.DicomDateTime GetFirst_Date(DataElement.DicomDateTime defaultValue)
        {
            if(m_Date.Count == 0)
                return defaultValue;
            return m_Date[0];
        }
        /// <summary>
        /// Gets the first value of the DataElement or throw an application exception if empty 
        /// </summary>
        public DataElement.DicomDateTime GetFirst_Date()
        {
            if(m_Date.Count == 0)
                throw new System.ApplicationException("Date is empty");
            return m_Date[0];
        }
        private DataElement.TM m_Time = null;
        /// <summary>
        /// Gets the DataElement Time 
        /// </summary>
        public DataElement.TM Time
        {
            get
            {
                return m_Time;
            }
        }
        /// <summary>
        /// Sets the first value of the DataElement Time 
        /// </summary>
        public void Set_Time(DataElement.DicomDateTime value)
        {
            m_Time.Empty();
            m_Time.Count = 1;
            m_Time[0] = value;
        }
        /// <summary>
        /// Gets the first value of the DataElement or defaultValue if empty 
        /// </summary>
        public DataElement.DicomDateTime GetFirst_Time(DataElement.DicomDateTime defaultValue)
        {
            if(m_Time.Count == 0)
                return defaultValue;
            return m_Time[0];
        }
        /// <summary>
        /// Gets the first value of the DataElement or throw an application exception if empty 
        /// </summary>
        public DataElement.DicomDateTime GetFirst_Time()
        {
            if(m_Time.Count == 0)
                throw new System.ApplicationException("Time is empty");
            return m_Time[0];
        }
        private DataElement.PN m_PersonName = null;
        /// <summary>
        /// Gets the DataElement PersonName 
        /// </summary>
        public DataElement.PN PersonName
        {
            get
            {
                return m_PersonName;
            }
        }
        /// <summary>
        /// Sets the first value of the DataElement PersonName 
        /// </summary>
        public void Set_PersonName(DataElement.PersonName  value)
        {
            m_PersonName.Empty();
            m_PersonName.Count = 1;
            m_PersonName[0] = value;
        }
        /// <summary>
        /// Gets the first value of the DataElement or defaultValue if empty 
        /// </summary>
        public DataElement.PersonName GetFirst_PersonName(DataElement.PersonName defaultValue)
        {
            if(m_PersonName.Count == 0)
                return defaultValue;
            return m_PersonName[0];
        }
        /// <summary>
        /// Gets the first value of the DataElement or throw an application exception if empty 
        /// </summary>
        public DataElement.PersonName GetFirst_PersonName()
        {
            if(m_PersonName.Count == 0)
                throw new System.ApplicationException("PersonName is empty");
            return m_PersonName[0];
        }
        private DataElement.UI m_UID = null;
        /// <summary>
        /// Gets the DataElement UID 
        /// </summary>
        public DataElement.UI UID
        {
            get
            {
                return m_UID;
            }
        }
        /// <summary>
        /// Sets the first value of the DataElement UID 
        /// </summary>
        public void Set_UID(string value)
        {
            m_UID.Empty();
            m_UID.Count = 1;
            m_UID[0] = value;
        }
        /// <summary>
        /// Gets the first value of the DataElement or defaultValue if empty 
        /// </summary>
        public string GetFirst_UID(string defaultValue)
        {
            if(m_UID.Count == 0)
                return defaultValue;
            return m_UID[0];
        }
        /// <summary>
        /// Gets the first value of the DataElement or throw an application exception if empty 
        /// </summary>
        public string GetFirst_UID()
        {
            if(m_UID.Count == 0)
                throw new System.ApplicationException("UID is empty");
            return m_UID[0];
        }
        private DataElement.UT m_TextValue = null;
        /// <summary>
        /// Gets the DataElement TextValue 
        /// </summary>
        public DataElement.UT TextValue
        {
            get
            {
                return m_TextValue;
            }
        }
        /// <summary>
        /// Sets the first value of the DataElement TextValue 
        /// </summary>
        public void Set_TextValue(string value)
        {
            m_TextValue.Empty();
            m_TextValue.Count = 1;
            m_TextValue[0] = value;
        }
        /// <summary>
        /// Gets the first value of the DataElement or defaultValue if empty 
        /// </summary>
        public string GetFirst_TextValue(string defaultValue)
        {
            if(m_TextValue.Count == 0)
                return defaultValue;
            return m_TextValue[0];
        }
        /// <summary>
        /// Gets the first value of the DataElement or throw an application exception if empty 
        /// </summary>
        public string GetFirst_TextValue()
        {
            if(m_TextValue.Count == 0)
                throw new System.ApplicationException("TextValue is empty");
            return m_TextValue[0];
        }
        private ConceptCode.Collection m_ConceptCodeSequence = null;
        /// <summary>
        /// Gets the Collection from ConceptCodeSequence 
        /// </summary>
        public ConceptCode.Collection ConceptCodeSequence
        {
            get
            {
                return m_ConceptCodeSequence;
            }
        }
        /// <summary>
        /// Gets the first item from the Collection ConceptCodeSequence, or appends an new one if the collection is empty  
        /// </summary>
        public ConceptCode.Item GetAppend_ConceptCodeSequence()
        {
            if(m_ConceptCodeSequence.Count == 0)
            {
                m_ConceptCodeSequence.Append();
            }
            return m_ConceptCodeSequence[0];
        }
        /// <summary>
        /// Gets the first item from the Collection ConceptCodeSequence or Throw an ApplicationException if empty 
        /// </summary>
        public ConceptCode.Item GetFirst_ConceptCodeSequence()
        {
            if(m_ConceptCodeSequence.Count == 0)
                throw new System.ApplicationException("ConceptCodeSequence is empty");
            return m_ConceptCodeSequence[0];
        }
        /// <summary>
        /// Gets the first item from the Collection ConceptCodeSequence or defaultValue if empty 
        /// </summary>
        public ConceptCode.Item GetFirst_ConceptCodeSequence(ConceptCode.Item defaultValue)
        {
            if(m_ConceptCodeSequence.Count == 0)
                return defaultValue;
            return m_ConceptCodeSequence[0];
        }
        private DataElement.DS m_NumericValue = null;
        /// <summary>
        /// Gets the DataElement NumericValue 
        /// </summary>
        public DataElement.DS NumericValue
        {
            get
            {
                return m_NumericValue;
            }
        }
        /// <summary>
        /// Sets the first value of the DataElement NumericValue 
        /// </summary>
        public void Set_NumericValue(string value)
        {
            m_NumericValue.Empty();
            m_NumericValue.Count = 1;
            m_NumericValue[0] = value;
        }
        /// <summary>
        /// Gets the first value of the DataElement or defaultValue if empty 
        /// </summary>
        public string GetFirst_NumericValue(string defaultValue)
        {
            if(m_NumericValue.Count == 0)
                return defaultValue;
            return m_NumericValue[0];
        }
        /// <summary>
        /// Gets the first value of the DataElement or throw an application exception if empty 
        /// </summary>
        public string GetFirst_NumericValue()
        {
            if(m_NumericValue.Count == 0)
                throw new System.ApplicationException("NumericValue is empty");
            return m_NumericValue[0];
        }
        private MeasurementUnitsCode.Collection m_MeasurementUnitsCodeSequence = null;
        /// <summary>
        /// Gets the Collection from MeasurementUnitsCodeSequence 
        /// </summary>
        public MeasurementUnitsCode.Collection MeasurementUnitsCodeSequence
        {
            get
            {
                return m_MeasurementUnitsCodeSequence;
            }
        }
        /// <summary>
        /// Gets the first item from the Collection MeasurementUnitsCodeSequence, or appends an new one if the collection is empty  
        /// </summary>
        public MeasurementUnitsCode.Item GetAppend_MeasurementUnitsCodeSequence()
        {
            if(m_MeasurementUnitsCodeSequence.Count == 0)
            {
                m_MeasurementUnitsCodeSequence.Append();
            }
            return m_MeasurementUnitsCodeSequence[0];
        }
        /// <summary>
        /// Gets the first item from the Collection MeasurementUnitsCodeSequence or Throw an ApplicationException if empty 
        /// </summary>
        public MeasurementUnitsCode.Item GetFirst_MeasurementUnitsCodeSequence()
        {
            if(m_MeasurementUnitsCodeSequence.Count == 0)
                throw new System.ApplicationException("MeasurementUnitsCodeSequence is empty");
            return m_MeasurementUnitsCodeSequence[0];
        }
        /// <summary>
        /// Gets the first item from the Collection MeasurementUnitsCodeSequence or defaultValue if empty 
        /// </summary>
        public MeasurementUnitsCode.Item GetFirst_MeasurementUnitsCodeSequence(MeasurementUnitsCode.Item defaultValue)
        {
            if(m_MeasurementUnitsCodeSequence.Count == 0)
                return defaultValue;
            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public Item()
        {
            // Construction must run Create so every element and collection exists before any
            // accessor, Read or Write touches it.
            Create();
        }

        private void Create()
        {
            // ValueType is the only element marked Req; every other element here is Optional, and
            // the three code collections keep their own default Mandatory flag.
            m_ValueType = new DataElement.CS((DataElement.DicomTag)0x0040A040);
            m_ValueType.Mandatory = DataElement.Mandatories.Req;
            // The code collections get no tag here; each Collection writes its own sequence tag
            // when it is written into a data set.
            m_ConceptNameCodeSequence = new ConceptNameCode.Collection();
            m_DateTime = new DataElement.DT((DataElement.DicomTag)0x0040A120);
            m_DateTime.Mandatory = DataElement.Mandatories.Optional;
            m_Date = new DataElement.DA((DataElement.DicomTag)0x0040A121);
            m_Date.Mandatory = DataElement.Mandatories.Optional;
            m_Time = new DataElement.TM((DataElement.DicomTag)0x0040A122);
            m_Time.Mandatory = DataElement.Mandatories.Optional;
            m_PersonName = new DataElement.PN((DataElement.DicomTag)0x0040A123);
            m_PersonName.Mandatory = DataElement.Mandatories.Optional;
            m_UID = new DataElement.UI((DataElement.DicomTag)0x0040A124);
            m_UID.Mandatory = DataElement.Mandatories.Optional;
            m_TextValue = new DataElement.UT((DataElement.DicomTag)0x0040A160);
            m_TextValue.Mandatory = DataElement.Mandatories.Optional;
            m_ConceptCodeSequence = new ConceptCode.Collection();
            m_NumericValue = new DataElement.DS((DataElement.DicomTag)0x0040A30A);
            m_NumericValue.Mandatory = DataElement.Mandatories.Optional;
            m_MeasurementUnitsCodeSequence = new MeasurementUnitsCode.Collection();

        }
        /// <summary>
        /// Write this object on the DataSet.
        /// Parameter outputSq : DataSet.
        /// </summary>
        public void Write(DataElement.SQ outputSq)
        {
            // A new dataset item is always added to the output sequence, even when DoWrite then
            // puts no elements into it, so an empty Item still shows up as an empty sequence item.
            DataElement.Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        /// <summary>
        /// Return a string representation of this data.
        /// Param margin: a margin string to place in front of each printed lines.
        /// </summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Create an identical copy of this object 
        /// </summary>
        public Item CopyTo(Item to)
        {
            // CopyTo replaces every field of the target with copies made by each element's own
            // Copy, so anything the target held before is dropped rather than merged.
            to.m_ValueType = (DataElement.CS)m_ValueType.Copy();
            // Sequence collections are copied with Collection.Copy, which copies each item in
            // turn, so nested items are not shared between source and target.
            to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
            to.m_DateTime = (DataElement.DT)m_DateTime.Copy();
            to.m_Date = (DataElement.DA)m_Date.Copy();
            to.m_Time = (DataElement.TM)m_Time.Copy();
            to.m_PersonName = (DataElement.PN)m_PersonName.Copy();
            to.m_UID = (DataElement.UI)m_UID.Copy();
            to.m_TextValue = (DataElement.UT)m_TextValue.Copy();
            to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
            to.m_NumericValue = (DataElement.DS)m_NumericValue.Copy();
            to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
            return to;
        }

        /// <summary>
        /// Copy returns object, so callers must cast the result back to Item, as Collection.CopyTo
        /// relies on.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        public void DoWrite(DataElement.Sequence outputMsg)
        {
            // DontSend always suppresses an element. Otherwise it is written when it has values,
            // or when it is ReqEmpty even with no values, so required-but-empty elements still
            // appear in the output.
            if(m_ValueType.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_ValueType.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_ValueType.Count > 0)
                {
                    // Replace means an element with the same tag already in outputMsg is
                    // overwritten, so writing twice into one dataset does not produce duplicates.
                    outputMsg.Add(m_ValueType, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_ConceptNameCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_ConceptNameCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_ConceptNameCodeSequence.Count > 0)
                {
                    // Sequences are written through the collection, which wraps its items in its
                    // own SQ element under its own tag.
                    m_ConceptNameCodeSequence.Write(outputMsg);
                }
            }
            if(m_DateTime.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_DateTime.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_DateTime.Count > 0)
                {
                    outputMsg.Add(m_DateTime, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_Date.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_Date.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_Date.Count > 0)
                {
                    outputMsg.Add(m_Date, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_Time.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_Time.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_Time.Count > 0)
                {
                    outputMsg.Add(m_Time, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_PersonName.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_PersonName.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_PersonName.Count > 0)
                {
                    outputMsg.Add(m_PersonName, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_UID.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_UID.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_UID.Count > 0)
                {
                    outputMsg.Add(m_UID, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_TextValue.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_TextValue.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_TextValue.Count > 0)
                {
                    outputMsg.Add(m_TextValue, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_ConceptCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_ConceptCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_ConceptCodeSequence.Count > 0)
                {
                    m_ConceptCodeSequence.Write(outputMsg);
                }
            }
            if(m_NumericValue.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_NumericValue.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_NumericValue.Count > 0)
                {
                    outputMsg.Add(m_NumericValue, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_MeasurementUnitsCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
            {
                if(m_MeasurementUnitsCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty ||
                   m_MeasurementUnitsCodeSequence.Count > 0)
                {
                    m_MeasurementUnitsCodeSequence.Write(outputMsg);
                }
            }
        }
        /// <summary>
        /// Only element numbers listed here are taken; any other element in group 0x0040 is skipped
        /// without error.
        /// </summary>
        private void ReadGroup0040(DataElement.Group group)
        {
            foreach(DataElement.DataElementBase elem in group)
            {
                // The switch uses only the element half of the tag; this is correct only because
                // Read hands over nothing but group 0x0040.
                System.UInt16 nElement = elem.Tag.Element;
                switch(nElement)
                {
                    case 0xA040 : // ValueType
                        // SetDataElement is given the accepted element type, so the stored element
                        // stays the type Write and Validate expect.
                        SetDataElement(ref m_ValueType, elem, new Type[] {typeof(DataElement.CS)});
                        break;
                    case 0xA043 : // ConceptNameCodeSequence
                        // A sequence tag is read only when the incoming element really is an SQ;
                        // otherwise the collection is left as it was.
                        if(elem is DataElement.SQ)
                        {
                            // Read appends to the existing collection instead of clearing it, so
                            // reading into a filled Item adds items after the ones already there.
                            m_ConceptNameCodeSequence.Read(elem as DataElement.SQ);
                        }
                        break;
                    case 0xA120 : // DateTime
                        SetDataElement(ref m_DateTime, elem, new Type[] {typeof(DataElement.DT)});
                        break;
                    case 0xA121 : // Date
                        SetDataElement(ref m_Date, elem, new Type[] {typeof(DataElement.DA)});
                        break;
                    case 0xA122 : // Time
                        SetDataElement(ref m_Time, elem, new Type[] {typeof(DataElement.TM)});
                        break;
                    case 0xA123 : // PersonName
                        SetDataElement(ref m_PersonName, elem, new Type[] {typeof(DataElement.PN)});
                        break;
                    case 0xA124 : // UID
                        SetDataElement(ref m_UID, elem, new Type[] {typeof(DataElement.UI)});
                        break;
                    case 0xA160 : // TextValue
                        SetDataElement(ref m_TextValue, elem, new Type[] {typeof(DataElement.UT)});
                        break;
                    case 0xA168 : // ConceptCodeSequence
                        if(elem is DataElement.SQ)
                        {
                            m_ConceptCodeSequence.Read(elem as DataElement.SQ);
                        }
                        break;
                    case 0xA30A : // NumericValue
                        SetDataElement(ref m_NumericValue, elem, new Type[] {typeof(DataElement.DS)});
                        break;
                    // MeasurementUnitsCodeSequence is read here too, so it has to sit in group
                    // 0x0040 for Read to pick it up, since only that group is dispatched.
                    case 0x08EA : // MeasurementUnitsCodeSequence
                        if(elem is DataElement.SQ)
                        {
                            m_MeasurementUnitsCodeSequence.Read(elem as DataElement.SQ);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Read DataElements of the DataSet into the related attributes.
        /// Parameter inputMsg : DataSet DataElement read from the stream.
        /// </summary>
        public void Read(DataElement.Sequence inputMsg)
        {
            // Groups other than 0x0040 are ignored, so elements from other groups are not kept and
            // will not come back out on Write.
            foreach(DataElement.Group group in inputMsg)
            {
                //---------------------------------
                // Dispatch group
                System.UInt16 nGroupNumber = group.GroupNumber;
                switch(nGroupNumber)
                {
                    case 0x0040:
                        ReadGroup0040(group);
                        break;
                }
            }
        }

        //////////////////////////////////////////////////////////////////////
        // Validate count (number of values), formats, and errors
        public void Validate()
        {
            // Plain elements check only their value count here; each code collection validates
            // every one of its own items.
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
