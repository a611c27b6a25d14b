/*
 * Holds one item of a ProtocolContextSequence as a set of typed data elements plus four nested
 * code-sequence collections, and moves that item to and from a DE.Sequence. The constructor builds
 * every element with its tag and Mandatory level, so each accessor can be used at once. Setters
 * replace an element's contents with one value. The GetFirst and GetAppend accessors read the
 * first value or item, or create the first item on demand. Read walks the groups of an input
 * sequence and hands group 0x0040 to ReadGroup0040, which routes each element by its element
 * number to the matching field; DoWrite sends each field back out according to its Mandatory
 * level, and Write wraps that in a new item of an SQ. CopyTo and Copy duplicate every field, and
 * Validate asks each field to check itself.
 */
using System;
using LorbeRio.Common.Lib;
using DE = LorbeRio.Common.Lib.DataElement;

using CodeSequence = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item;
using CollectionValueContentSegeneEvidenceSegeneSeq03 = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection;
using SCS = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item;
using CollectionDigitalSignatureSequence = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection;
using MeasuredUnitsSequences = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item;
using CollectionSigCertificateSequence = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection;
using MacItemIdSequence = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item;
using CollectionSOPInstanceMACSequence = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence
{
    #region Item
    /// <summary>
    /// Description for Item
    /// </summary>
    public class Item : ItemBase
    {
        #region Read/Write Property

        #region ValueType
        /// <summary>
        /// Created in Create as the only element of this item marked Mandatories.Req. It is filled
        /// either by Set_ValueType or by ReadGroup0040 when an element numbered 0xA040 arrives.
        /// </summary>
        private DE.CS m_ValueType;
        /// <summary>
        /// Getter for ValueType
        /// 
        /// </summary>
        public DE.CS ValueType
        {
            // Returns the element object held in the field rather than a value, so a caller that
            // changes it through this property changes what DoWrite will later send.
            get { return m_ValueType; }
        }

        /// <summary>
        /// Setter for ValueType
        /// 
        /// </summary>
        /// <param name="value">Value to be set</param>
        public void Set_ValueType(string value)
        {
            // Every setter in this class uses the same three steps: Empty, then Count = 1, then
            // index 0. The element therefore ends up holding the single value passed in, even if
            // it held several values before.
            m_ValueType.Empty();
            m_ValueType.Count = 1;
            m_ValueType[0] = value;
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public string GetFirst_ValueType(string defaultValue)
        {
            // Returns the caller's default only when the element holds no values. If it holds any,
            // index 0 is returned, so for an element holding "A" and "B", GetFirst_ValueType("X")
            // yields "A".
            if (m_ValueType.Count == 0) { return defaultValue; }
            return m_ValueType[0];
        }

        /// <summary>
        /// Getter to get Type-1 argument only
        /// 
        /// </summary>
        public string GetFirst_ValueType()
        {
            // For values the caller needs to exist: an empty element raises ApplicationException
            // instead of returning null, so a missing value fails at the read site rather than
            // later.
            if (m_ValueType.Count == 0) { throw new ApplicationException("ValueType is empty"); }
            return m_ValueType[0];
        }

        #endregion

        #region ConceptNameCodeSequence
        /// <summary>
        /// Collection of CodeSequence items, filled by ReadGroup0040 from an element numbered
        /// 0xA043 when that element is an SQ. Its Mandatory level is not set in Create and comes
        /// from the collection type, and DoWrite checks it.
        /// </summary>
        private CollectionValueContentSegeneEvidenceSegeneSeq03 m_ConceptNameCodeSequence;
        /// <summary>
        /// Getter for ConceptNameCodeSequence
        /// 
        /// </summary>
        public CollectionValueContentSegeneEvidenceSegeneSeq03 ConceptNameCodeSequence
        {
            get { return m_ConceptNameCodeSequence; }
        }

        /// <summary>
        /// Generator to append (or get first) Type-1, becareful for infinit roop
        /// </summary>
        public CodeSequence GetAppend_ConceptNameCodeSequence()
        {
            // Appends only when the collection is empty, then always returns index 0. Repeated
            // calls therefore hand back the same first item and do not add more. To get a second
            // item, the caller must work with the ConceptNameCodeSequence collection directly.
            if (m_ConceptNameCodeSequence.Count == 0) { m_ConceptNameCodeSequence.Append(); }
            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Getter to get Type-2 argument only
        /// 
        /// </summary>
        public CodeSequence GetFirst_ConceptNameCodeSequence()
        {
            // Same lookup as GetAppend_ConceptNameCodeSequence, but it throws ApplicationException
            // on an empty collection instead of appending, so calling it leaves the collection
            // unchanged.
            if (m_ConceptNameCodeSequence.Count == 0) { throw new ApplicationException("ConceptNameCodeSequence is empty"); }
            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public CodeSequence GetFirst_ConceptNameCodeSequence(CodeSequence defaultValue)
        {
            // Returns the caller's default when the collection is empty, without appending;
            // otherwise it returns the first item.
            if (m_ConceptNameCodeSequence.Count == 0) { return defaultValue; }
            return m_ConceptNameCodeSequence[0];
        }

        #endregion

        #region DateTime
        /// <summary>
        /// Filled by ReadGroup0040 from element 0xA120 with DE.DT as the only accepted type. Its
        /// values, like those of Date and Time, are handled as DE.DicomDateTime.
        /// </summary>
        private DE.DT m_DateTime;
        /// <summary>
        /// Getter for DateTime
        /// 
        /// </summary>
        public DE.DT DateTime
        {
            get { return m_DateTime; }
        }

        /// <summary>
        /// Setter for DateTime
        /// 
        /// </summary>
        /// <param name="value">Value to be set</param>
        public void Set_DateTime(DE.DicomDateTime value)
        {
            // The value is stored as given into the DE.DT element; nothing here trims or checks
            // it, so any format rules are left to the element class.
            m_DateTime.Empty();
            m_DateTime.Count = 1;
            m_DateTime[0] = value;
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public DE.DicomDateTime GetFirst_DateTime(DE.DicomDateTime defaultValue)
        {
            // Returns the default DicomDateTime when no value is held, which lets callers treat
            // this optional element without catching exceptions.
            if (m_DateTime.Count == 0) { return defaultValue; }
            return m_DateTime[0];
        }

        /// <summary>
        /// Getter to get Type-1 argument only
        /// 
        /// </summary>
        public DE.DicomDateTime GetFirst_DateTime()
        {
            if (m_DateTime.Count == 0) { throw new ApplicationException("DateTime is empty"); }
            return m_DateTime[0];
        }

        #endregion

        #region Date
        /// <summary>
        /// Filled by ReadGroup0040 from element 0xA121 with DE.DA as the only accepted type.
        /// Although it is a DA element, the values read and written here are DE.DicomDateTime.
        /// </summary>
        private DE.DA m_Date;
        /// <summary>
        /// Getter for Date
        /// 
        /// </summary>
        public DE.DA Date
        {
            get { return m_Date; }
        }

        /// <summary>
        /// Setter for Date
        /// 
        /// </summary>
        /// <param name="value">Value to be set</param>
        public void Set_Date(DE.DicomDateTime value)
        {
            // Takes a full DE.DicomDateTime even though the element is DE.DA; this class passes it
            // to the element unchanged.
            m_Date.Empty();
            m_Date.Count = 1;
            m_Date[0] = value;
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public DE.DicomDateTime GetFirst_Date(DE.DicomDateTime defaultValue)
        {
            // Empty element gives the default; otherwise index 0.
            if (m_Date.Count == 0) { return defaultValue; }
            return m_Date[0];
        }

        /// <summary>
        /// Getter to get Type-1 argument only
        /// 
        /// </summary>
        public DE.DicomDateTime GetFirst_Date()
        {
            if (m_Date.Count == 0) { throw new ApplicationException("Date is empty"); }
            return m_Date[0];
        }

        #endregion

        #region Time
        /// <summary>
        /// Filled by ReadGroup0040 from element 0xA122 with DE.TM as the only accepted type; values
        /// are DE.DicomDateTime, as for Date and DateTime.
        /// </summary>
        private DE.TM m_Time;
        /// <summary>
        /// Getter for Time
        /// 
        /// </summary>
        public DE.TM Time
        {
            get { return m_Time; }
        }

        /// <summary>
        /// Setter for Time
        /// 
        /// </summary>
        /// <param name="value">Value to be set</param>
        public void Set_Time(DE.DicomDateTime value)
        {
            // Takes a DE.DicomDateTime for a DE.TM element and passes it through unchanged.
            m_Time.Empty();
            m_Time.Count = 1;
            m_Time[0] = value;
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public DE.DicomDateTime GetFirst_Time(DE.DicomDateTime defaultValue)
        {
            // Empty element gives the default; otherwise index 0.
            if (m_Time.Count == 0) { return defaultValue; }
            return m_Time[0];
        }

        /// <summary>
        /// Getter to get Type-1 argument only
        /// 
        /// </summary>
        public DE.DicomDateTime GetFirst_Time()
        {
            if (m_Time.Count == 0) { throw new ApplicationException("Time is empty"); }
            return m_Time[0];
        }

        #endregion

        #region PersonName
        /// <summary>
        /// Filled by ReadGroup0040 from element 0xA123 with DE.PN as the only accepted type; values
        /// are DE.PersonName objects rather than strings.
        /// </summary>
        private DE.PN m_PersonName;
        /// <summary>
        /// Getter for PersonName
        /// 
        /// </summary>
        public DE.PN PersonName
        {
            get { return m_PersonName; }
        }

        /// <summary>
        /// Setter for PersonName
        /// 
        /// </summary>
        /// <param name="value">Value to be set</param>
        public void Set_PersonName(DE.PersonName value)
        {
            // Stores the given DE.PersonName object as the single value.
            m_PersonName.Empty();
            m_PersonName.Count = 1;
            m_PersonName[0] = value;
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public DE.PersonName GetFirst_PersonName(DE.PersonName defaultValue)
        {
            // Empty element gives the default; otherwise index 0.
            if (m_PersonName.Count == 0) { return defaultValue; }
            return m_PersonName[0];
        }

        /// <summary>
        /// Getter to get Type-1 argument only
        /// 
        /// </summary>
        public DE.PersonName GetFirst_PersonName()
        {
            if (m_PersonName.Count == 0) { throw new ApplicationException("PersonName is empty"); }
            return m_PersonName[0];
        }

        #endregion

        #region UID
        /// <summary>
        /// Filled by ReadGroup0040 from element 0xA124 with DE.UI as the only accepted type; values
        /// are plain strings.
        /// </summary>
        private DE.UI m_UID;
        /// <summary>
        /// Getter for UID
        /// 
        /// </summary>
        public DE.UI UID
        {
            get { return m_UID; }
        }

        /// <summary>
        /// Setter for UID
        /// 
        /// </summary>
        /// <param name="value">Value to be set</param>
        public void Set_UID(string value)
        {
            // The string is stored as given; no UID syntax is checked in this class.
            m_UID.Empty();
            m_UID.Count = 1;
            m_UID[0] = value;
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public string GetFirst_UID(string defaultValue)
        {
            // Empty element gives the default; otherwise index 0.
            if (m_UID.Count == 0) { return defaultValue; }
            return m_UID[0];
        }

        /// <summary>
        /// Getter to get Type-1 argument only
        /// 
        /// </summary>
        public string GetFirst_UID()
        {
            if (m_UID.Count == 0) { throw new ApplicationException("UID is empty"); }
            return m_UID[0];
        }

        #endregion

        #region TextValue
        /// <summary>
        /// Filled by ReadGroup0040 from element 0xA160 with DE.UT as the only accepted type.
        /// </summary>
        private DE.UT m_TextValue;
        /// <summary>
        /// Getter for TextValue
        /// ST or LT VR types not appropriate for long values
        /// 
        /// </summary>
        public DE.UT TextValue
        {
            get { return m_TextValue; }
        }

        /// <summary>
        /// Setter for TextValue
        /// ST or LT VR types not appropriate for long values
        /// 
        /// </summary>
        /// <param name="value">Value to be set</param>
        public void Set_TextValue(string value)
        {
            // Stores the whole string as one value; this class adds no length limit.
            m_TextValue.Empty();
            m_TextValue.Count = 1;
            m_TextValue[0] = value;
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public string GetFirst_TextValue(string defaultValue)
        {
            // Empty element gives the default; otherwise index 0.
            if (m_TextValue.Count == 0) { return defaultValue; }
            return m_TextValue[0];
        }

        /// <summary>
        /// Getter to get Type-1 argument only
        /// 
        /// </summary>
        public string GetFirst_TextValue()
        {
            if (m_TextValue.Count == 0) { throw new ApplicationException("TextValue is empty"); }
            return m_TextValue[0];
        }

        #endregion

        #region ConceptCodeSequence
        /// <summary>
        /// Collection of SCS items, filled by ReadGroup0040 from element 0xA168 when that element
        /// is an SQ.
        /// </summary>
        private CollectionDigitalSignatureSequence m_ConceptCodeSequence;
        /// <summary>
        /// Getter for ConceptCodeSequence
        /// 
        /// </summary>
        public CollectionDigitalSignatureSequence ConceptCodeSequence
        {
            get { return m_ConceptCodeSequence; }
        }

        /// <summary>
        /// Generator to append (or get first) Type-1, becareful for infinit roop
        /// </summary>
        public SCS GetAppend_ConceptCodeSequence()
        {
            // Appends only while the collection is empty and then returns index 0. As with the
            // other GetAppend methods, a second call returns the same item instead of adding one.
            if (m_ConceptCodeSequence.Count == 0) { m_ConceptCodeSequence.Append(); }
            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// Getter to get Type-2 argument only
        /// 
        /// </summary>
        public SCS GetFirst_ConceptCodeSequence()
        {
            // Throws on an empty collection and does not append.
            if (m_ConceptCodeSequence.Count == 0) { throw new ApplicationException("ConceptCodeSequence is empty"); }
            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public SCS GetFirst_ConceptCodeSequence(SCS defaultValue)
        {
            // Returns the default on an empty collection and does not append.
            if (m_ConceptCodeSequence.Count == 0) { return defaultValue; }
            return m_ConceptCodeSequence[0];
        }

        #endregion

        #region NumericValue
        /// <summary>
        /// Filled by ReadGroup0040 from element 0xA30A with DE.DS as the only accepted type. The
        /// number is kept as text, so "12.5" stays the string "12.5" and callers must parse it
        /// themselves.
        /// </summary>
        private DE.DS m_NumericValue;
        /// <summary>
        /// Getter for NumericValue
        /// 
        /// </summary>
        public DE.DS NumericValue
        {
            get { return m_NumericValue; }
        }

        /// <summary>
        /// Setter for NumericValue
        /// 
        /// </summary>
        /// <param name="value">Value to be set</param>
        public void Set_NumericValue(string value)
        {
            // No numeric parsing or range check happens here; whatever string is given becomes the
            // single value.
            m_NumericValue.Empty();
            m_NumericValue.Count = 1;
            m_NumericValue[0] = value;
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public string GetFirst_NumericValue(string defaultValue)
        {
            // Empty element gives the default string; otherwise the first value as text.
            if (m_NumericValue.Count == 0) { return defaultValue; }
            return m_NumericValue[0];
        }

        /// <summary>
        /// Getter to get Type-1 argument only
        /// 
        /// </summary>
        public string GetFirst_NumericValue()
        {
            if (m_NumericValue.Count == 0) { throw new ApplicationException("NumericValue is empty"); }
            return m_NumericValue[0];
        }

        #endregion

        #region MeasurementUnitsCodeSequence
        /// <summary>
        /// Collection of MeasuredUnitsSequences items, filled by ReadGroup0040 from element 0x08EA
        /// when that element is an SQ.
        /// </summary>
        private CollectionSigCertificateSequence m_MeasurementUnitsCodeSequence;
        /// <summary>
        /// Getter for MeasurementUnitsCodeSequence
        /// 
        /// </summary>
        public CollectionSigCertificateSequence MeasurementUnitsCodeSequence
        {
            get { return m_MeasurementUnitsCodeSequence; }
        }

        /// <summary>
        /// Generator to append (or get first) Type-1, becareful for infinit roop
        /// </summary>
        public MeasuredUnitsSequences GetAppend_MeasurementUnitsCodeSequence()
        {
            // Appends only while the collection is empty and then returns index 0, so repeated
            // calls share one item.
            if (m_MeasurementUnitsCodeSequence.Count == 0) { m_MeasurementUnitsCodeSequence.Append(); }
            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Getter to get Type-2 argument only
        /// 
        /// </summary>
        public MeasuredUnitsSequences GetFirst_MeasurementUnitsCodeSequence()
        {
            // Throws on an empty collection and does not append.
            if (m_MeasurementUnitsCodeSequence.Count == 0) { throw new ApplicationException("MeasurementUnitsCodeSequence is empty"); }
            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public MeasuredUnitsSequences GetFirst_MeasurementUnitsCodeSequence(MeasuredUnitsSequences defaultValue)
        {
            // Returns the default on an empty collection and does not append.
            if (m_MeasurementUnitsCodeSequence.Count == 0) { return defaultValue; }
            return m_MeasurementUnitsCodeSequence[0];
        }

        #endregion

        #region ContentItemModifierSequence
        /// <summary>
        /// Collection of MacItemIdSequence items, filled by ReadGroup0040 from element 0x0441 when
        /// that element is an SQ.
        /// </summary>
        private CollectionSOPInstanceMACSequence m_ContentItemModifierSequence;
        /// <summary>
        /// Getter for ContentItemModifierSequence
        /// 
        /// </summary>
        public CollectionSOPInstanceMACSequence ContentItemModifierSequence
        {
            get { return m_ContentItemModifierSequence; }
        }

        /// <summary>
        /// Generator to append (or get first) Type-1, becareful for infinit roop
        /// </summary>
        public MacItemIdSequence GetAppend_ContentItemModifierSequence()
        {
            // Appends only while the collection is empty and then returns index 0, so repeated
            // calls share one item.
            if (m_ContentItemModifierSequence.Count == 0) { m_ContentItemModifierSequence.Append(); }
            return m_ContentItemModifierSequence[0];
        }

        /// <summary>
        /// Getter to get Type-2 argument only
        /// 
        /// </summary>
        public MacItemIdSequence GetFirst_ContentItemModifierSequence()
        {
            // Throws on an empty collection and does not append.
            if (m_ContentItemModifierSequence.Count == 0) { throw new ApplicationException("ContentItemModifierSequence is empty"); }
            return m_ContentItemModifierSequence[0];
        }

        /// <summary>
        /// Getter to get optional argument only
        /// 
        /// </summary>
        public MacItemIdSequence GetFirst_ContentItemModifierSequence(MacItemIdSequence defaultValue)
        {
            // Returns the default on an empty collection and does not append.
            if (m_ContentItemModifierSequence.Count == 0) { return defaultValue; }
            return m_ContentItemModifierSequence[0];
        }

        #endregion


        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public Item()
        {
            // Create runs before any accessor can be reached, so every field is non-null. The
            // accessors, DoWrite, CopyTo and Validate all rely on this, because none of them
            // checks for null.
            Create();
        }

        /// <summary>
        /// Create
        /// </summary>
        private void Create()
        {

            // ValueType
            {
                // Each element is built with its DicomTag and given a Mandatory level. ValueType
                // gets Req and every other element gets Optional. DoWrite sends an element with no
                // values only when its level is ReqEmpty, so with these levels an empty ValueType
                // is not sent either.
                DE.DataElementBase de = new DE.CS(DE.DicomTag.ValueType);
                de.Mandatory = DE.Mandatories.Req;
                m_ValueType = ((DE.CS)(de));
            }
            // ConceptNameCodeSequence
            {
                // The collections get no Mandatory level here; they keep whatever their own type
                // sets, which DoWrite reads the same way it reads the elements' levels.
                m_ConceptNameCodeSequence = new CollectionValueContentSegeneEvidenceSegeneSeq03();
            }
            // DateTime
            {
                DE.DataElementBase de = new DE.DT(DE.DicomTag.DateTime);
                de.Mandatory = DE.Mandatories.Optional;
                m_DateTime = ((DE.DT)(de));
            }
            // Date
            {
                DE.DataElementBase de = new DE.DA(DE.DicomTag.Date);
                de.Mandatory = DE.Mandatories.Optional;
                m_Date = ((DE.DA)(de));
            }
            // Time
            {
                DE.DataElementBase de = new DE.TM(DE.DicomTag.Time);
                de.Mandatory = DE.Mandatories.Optional;
                m_Time = ((DE.TM)(de));
            }
            // PersonName
            {
                DE.DataElementBase de = new DE.PN(DE.DicomTag.PersonName);
                de.Mandatory = DE.Mandatories.Optional;
                m_PersonName = ((DE.PN)(de));
            }
            // UID
            {
                DE.DataElementBase de = new DE.UI(DE.DicomTag.UID);
                de.Mandatory = DE.Mandatories.Optional;
                m_UID = ((DE.UI)(de));
            }
            // TextValue
            {
                DE.DataElementBase de = new DE.UT(DE.DicomTag.TextValue);
                de.Mandatory = DE.Mandatories.Optional;
                m_TextValue = ((DE.UT)(de));
            }
            // ConceptCodeSequence
            {
                m_ConceptCodeSequence = new CollectionDigitalSignatureSequence();
            }
            // NumericValue
            {
                DE.DataElementBase de = new DE.DS(DE.DicomTag.NumericValue);
                de.Mandatory = DE.Mandatories.Optional;
                m_NumericValue = ((DE.DS)(de));
            }
            // MeasurementUnitsCodeSequence
            {
                m_MeasurementUnitsCodeSequence = new CollectionSigCertificateSequence();
            }
            // ContentItemModifierSequence
            {
                m_ContentItemModifierSequence = new CollectionSOPInstanceMACSequence();
            }

        }
        #endregion

        #region Functions
        /// <summary>
        /// Writer
        /// </summary>
        /// <param name=ioSeq>Writer Sequence</param>

        public void Write(DE.SQ outputSq)
        {
            // Each call adds one new item to outputSq and fills it through DoWrite, so calling
            // Write twice on the same SQ produces two items with the same content.
            DE.Sequence eachItem = outputSq.AddItem();
            DoWrite(eachItem);
        }
        /// <summary>
        /// Dumper
        /// </summary>
        /// <param name=ioMsg>Dump Sequence</param>

        public string Dump(string margin) { return "Unimplemented"; }
        /// <summary>
        /// Copy
        /// </summary>
        /// <parma name=to>Copy to here</parma>
        public Item CopyTo(Item to)
        {
            // Overwrites every field of the target with a copy of this item's field and returns
            // the target, so any values the target held before are lost. The Copy results are cast
            // back to each field's concrete element type.
            to.m_ValueType = ((DE.CS)(m_ValueType.Copy()));
            //ConceptNameCodeSequence
            to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
            to.m_DateTime = ((DE.DT)(m_DateTime.Copy()));
            to.m_Date = ((DE.DA)(m_Date.Copy()));
            to.m_Time = ((DE.TM)(m_Time.Copy()));
            to.m_PersonName = ((DE.PN)(m_PersonName.Copy()));
            to.m_UID = ((DE.UI)(m_UID.Copy()));
            to.m_TextValue = ((DE.UT)(m_TextValue.Copy()));
            //ConceptCodeSequence
            to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
            to.m_NumericValue = ((DE.DS)(m_NumericValue.Copy()));
            //MeasurementUnitsCodeSequence
            to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
            //ContentItemModifierSequence
            to.m_ContentItemModifierSequence = m_ContentItemModifierSequence.Copy();
            // Returning the same object lets Copy use CopyTo on a fresh Item in a single
            // expression.
            return to;
        }
        /// <summary>
        /// Copy self
        /// <returns>Copied object</returns>
        /// </summary>
        public object Copy() { return CopyTo(new Item());}
        /// <summary>
        /// Writer body
        /// </summary>
        public void DoWrite(DE.Sequence outputMsg)
        {
            // Each field follows the same rule. A level of DontSend is never written. Otherwise
            // the field is written when its level is ReqEmpty, even with no values, or when it
            // holds at least one value. For example, an Optional DateTime with Count 0 is skipped,
            // while one with Count 1 is added. Elements are added with DupFlag.Replace.
            if (m_ValueType.Mandatory != DE.Mandatories.DontSend) if ((m_ValueType.Mandatory == DE.Mandatories.ReqEmpty) || (m_ValueType.Count > 0)) outputMsg.Add(m_ValueType, DE.Sequence.DupFlag.Replace);
            // Collections write themselves into outputMsg through their own Write, under the same
            // DontSend, ReqEmpty and Count test that the plain elements use.
            if (m_ConceptNameCodeSequence.Mandatory != DE.Mandatories.DontSend) {
                if ((m_ConceptNameCodeSequence.Mandatory == DE.Mandatories.ReqEmpty) || (m_ConceptNameCodeSequence.Count > 0)) {
                    m_ConceptNameCodeSequence.Write(outputMsg);
                }
            }
            // The plain elements are added in field order.
            if (m_DateTime.Mandatory != DE.Mandatories.DontSend) if ((m_DateTime.Mandatory == DE.Mandatories.ReqEmpty) || (m_DateTime.Count > 0)) outputMsg.Add(m_DateTime, DE.Sequence.DupFlag.Replace);
            if (m_Date.Mandatory != DE.Mandatories.DontSend) if ((m_Date.Mandatory == DE.Mandatories.ReqEmpty) || (m_Date.Count > 0)) outputMsg.Add(m_Date, DE.Sequence.DupFlag.Replace);
            if (m_Time.Mandatory != DE.Mandatories.DontSend) if ((m_Time.Mandatory == DE.Mandatories.ReqEmpty) || (m_Time.Count > 0)) outputMsg.Add(m_Time, DE.Sequence.DupFlag.Replace);
            if (m_PersonName.Mandatory != DE.Mandatories.DontSend) if ((m_PersonName.Mandatory == DE.Mandatories.ReqEmpty) || (m_PersonName.Count > 0)) outputMsg.Add(m_PersonName, DE.Sequence.DupFlag.Replace);
            if (m_UID.Mandatory != DE.Mandatories.DontSend) if ((m_UID.Mandatory == DE.Mandatories.ReqEmpty) || (m_UID.Count > 0)) outputMsg.Add(m_UID, DE.Sequence.DupFlag.Replace);
            if (m_TextValue.Mandatory != DE.Mandatories.DontSend) if ((m_TextValue.Mandatory == DE.Mandatories.ReqEmpty) || (m_TextValue.Count > 0)) outputMsg.Add(m_TextValue, DE.Sequence.DupFlag.Replace);
            // Same rule as the other collections, applied to ConceptCodeSequence.
            if (m_ConceptCodeSequence.Mandatory != DE.Mandatories.DontSend) {
                if ((m_ConceptCodeSequence.Mandatory == DE.Mandatories.ReqEmpty) || (m_ConceptCodeSequence.Count > 0)) {
                    m_ConceptCodeSequence.Write(outputMsg);
                }
            }
            // Same rule for NumericValue. Its text value goes out exactly as it was set or read.
            if (m_NumericValue.Mandatory != DE.Mandatories.DontSend) if ((m_NumericValue.Mandatory == DE.Mandatories.ReqEmpty) || (m_NumericValue.Count > 0)) outputMsg.Add(m_NumericValue, DE.Sequence.DupFlag.Replace);
            // Same rule as the other collections, applied to MeasurementUnitsCodeSequence.
            if (m_MeasurementUnitsCodeSequence.Mandatory != DE.Mandatories.DontSend) {
                if ((m_MeasurementUnitsCodeSequence.Mandatory == DE.Mandatories.ReqEmpty) || (m_MeasurementUnitsCodeSequence.Count > 0)) {
                    m_MeasurementUnitsCodeSequence.Write(outputMsg);
                }
            }
            // Same rule as the other collections, applied to ContentItemModifierSequence.
            if (m_ContentItemModifierSequence.Mandatory != DE.Mandatories.DontSend) {
                if ((m_ContentItemModifierSequence.Mandatory == DE.Mandatories.ReqEmpty) || (m_ContentItemModifierSequence.Count > 0)) {
                    m_ContentItemModifierSequence.Write(outputMsg);
                }
            }
        }
        /// <summary>
        /// Reader for Group 0040
        /// </summary>
        /// <parma name=group>Group data</parma>

        private void ReadGroup0040(DE.Group group)
        {
            // Dispatches on the element number alone; the group is already known to be 0x0040.
            // Element numbers with no case fall through the switch and are ignored, and a repeated
            // number is simply handled again when it is met.
            foreach (DE.DataElementBase de in group)
            {
                System.UInt16 elemNo = de.Tag.Element;
                switch (elemNo)
                {
                    case 0xA040:
                        {
                            // Each scalar case passes the field by ref to SetDataElement, the
                            // base-class helper, together with a one-entry list of the element
                            // class it accepts for that field.
                            System.Type[] okTypes = { typeof(DE.CS) };
                            SetDataElement(ref m_ValueType, de, okTypes);
                            break;
                        }
                    case 0xA043:
                        // The incoming element is type-tested before the cast, so an element with
                        // this number that is not an SQ is skipped instead of raising a cast
                        // exception.
                        if ((de is DE.SQ))
                        {
                            m_ConceptNameCodeSequence.Read(((DE.SQ)(de)));
                        }
                        break;
                    case 0xA120:
                        {
                            System.Type[] okTypes = { typeof(DE.DT) };
                            SetDataElement(ref m_DateTime, de, okTypes);
                            break;
                        }
                    case 0xA121:
                        {
                            System.Type[] okTypes = { typeof(DE.DA) };
                            SetDataElement(ref m_Date, de, okTypes);
                            break;
                        }
                    case 0xA122:
                        {
                            System.Type[] okTypes = { typeof(DE.TM) };
                            SetDataElement(ref m_Time, de, okTypes);
                            break;
                        }
                    case 0xA123:
                        {
                            System.Type[] okTypes = { typeof(DE.PN) };
                            SetDataElement(ref m_PersonName, de, okTypes);
                            break;
                        }
                    case 0xA124:
                        {
                            System.Type[] okTypes = { typeof(DE.UI) };
                            SetDataElement(ref m_UID, de, okTypes);
                            break;
                        }
                    case 0xA160:
                        {
                            System.Type[] okTypes = { typeof(DE.UT) };
                            SetDataElement(ref m_TextValue, de, okTypes);
                            break;
                        }
                    case 0xA168:
                        // Same SQ test as for 0xA043, here feeding ConceptCodeSequence.
                        if ((de is DE.SQ))
                        {
                            m_ConceptCodeSequence.Read(((DE.SQ)(de)));
                        }
                        break;
                    case 0xA30A:
                        {
                            System.Type[] okTypes = { typeof(DE.DS) };
                            SetDataElement(ref m_NumericValue, de, okTypes);
                            break;
                        }
                    // This element number sits outside the 0xA0xx range of the other cases; it is
                    // still matched within group 0x0040 and only taken when it is an SQ.
                    case 0x08EA:
                        if ((de is DE.SQ))
                        {
                            m_MeasurementUnitsCodeSequence.Read(((DE.SQ)(de)));
                        }
                        break;
                    // Also matched within group 0x0040, and only taken when it is an SQ.
                    case 0x0441:
                        if ((de is DE.SQ))
                        {
                            m_ContentItemModifierSequence.Read(((DE.SQ)(de)));
                        }
                        break;

                }
            }
        }
        /// <summary>
        /// Reader
        /// </summary>
        /// <parma name=inputMsg>Sequence</parma>
        /// 
        public void Read(DE.Sequence inputMsg)
        {
            // Only group 0x0040 is handled; elements of every other group in inputMsg are ignored.
            // Fields are not reset first, so a field whose element is absent from inputMsg keeps
            // what it held before Read was called.
            foreach (DE.Group group in inputMsg)
            {
                System.UInt16 gNo = group.GroupNumber;
                switch (gNo)
                {
                    case 0x0040:
                        ReadGroup0040(group);
                        break;

                }
            }
        }

        /// <summary>
        /// Checks every field in declaration order: ValidateCount for each plain element and
        /// Validate for each collection. What each check enforces and how it reports failure belong
        /// to those element and collection types.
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
        #endregion
    }
    #endregion
}
