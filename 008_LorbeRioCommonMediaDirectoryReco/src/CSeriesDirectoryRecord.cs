 /*
  * Models a series-level record of a DICOM directory. It holds one data element or item collection
  * per series attribute, each created with its tag in Create, and offers accessors to set a single
  * value or fetch the first one. Read lets the base read first, then routes each group and element
  * number to its field, while DoWrite walks the fields in a fixed order and emits those that hold
  * values or are flagged ReqEmpty. Child records live in Children: the Append methods add one
  * record per type, AddComposite picks the type from a SOP Class UID and fills its file
  * references, and SortImagesByInstanceNumber reorders the image children. CopyTo, Validate and
  * Dump visit every field in turn, so a new attribute has to be added to Create, Read, DoWrite,
  * CopyTo, Validate and Dump together.
  */
 namespace LorbeRio.Common.Media.DirectoryRecords {
     using System;
     using System.Text;
     using System.Collections;
     using LorbeRio.Logger;
     using LorbeRio.Common.Lib.DataElement;
 
     /// <summary>
     /// Series record that passes "SERIES" to its base. Every field below stays null until the
     /// constructor has run Create, and every accessor, Read, DoWrite, Validate and Dump
     /// dereferences the fields without a null check, so they all depend on Create having run.
     /// </summary>
     public class CSeriesDirectoryRecord : DirectoryRecordBase
     {
         /// <summary>
         /// Create builds this field with tag 0x00080005 and marks it Optional. ReadGroup0008 fills
         /// it from element 0x0005, and DoWrite emits it only once it holds at least one value.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.CS m_SpecificCharacterSet;
         /// <summary>
         /// Returns the live element object rather than a value, so a caller can change its values,
         /// Count or Mandatory directly. Such changes are what DoWrite, Validate, CopyTo and Dump
         /// later see.
         /// </summary>
         public LorbeRio.Common.Lib.DataElement.CS SpecificCharacterSet {
 			get { return m_SpecificCharacterSet; }
 		}
         /// <summary>
         /// Replaces whatever the element held with exactly one value: Empty clears it, Count = 1
         /// sizes it, and slot 0 takes the value. For example, an element that held two values ends
         /// with Count 1 and only the new value. Every Set_ method below that takes a value follows
         /// these same three steps.
         /// </summary>
         public void Set_SpecificCharacterSet (string value) {
             m_SpecificCharacterSet.Empty();
             m_SpecificCharacterSet.Count = 1;
             m_SpecificCharacterSet[0] = value;
         }
         /// <summary>
         /// Returns the first value, or the caller's fallback when Count is 0. Unlike the
         /// parameterless overload, it never throws for an empty element.
         /// </summary>
         public string GetFirst_SpecificCharacterSet (string defaultValue) {
             if (m_SpecificCharacterSet.Count == 0) {
                 return defaultValue;
             } else {
                 return m_SpecificCharacterSet[0];
             }
         }
         /// <summary>
         /// Strict form: an empty element raises ApplicationException naming the attribute. Use it
         /// only where a value must already be present, such as after a successful Read of a record
         /// known to carry it.
         /// </summary>
         public string GetFirst_SpecificCharacterSet () {
             if (m_SpecificCharacterSet.Count == 0) {
                 throw new System.ApplicationException("SpecificCharacterSet is empty");
             } else {
                 return m_SpecificCharacterSet[0];
             }
         }
         /// <summary>
         /// Create marks this field Req, as it does SeriesInstanceUID and SeriesNumber; every other
         /// single-valued element is Optional. DoWrite still leaves Modality out while Count is 0,
         /// because Req is not ReqEmpty.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.CS m_Modality;
         public LorbeRio.Common.Lib.DataElement.CS Modality {
 			get { return m_Modality; }
 		}
         /// <summary>
         /// Calling this twice leaves only the second value, because the element is emptied at the
         /// start of each call.
         /// </summary>
         public void Set_Modality (string value) {
             m_Modality.Empty();
             m_Modality.Count = 1;
             m_Modality[0] = value;
         }
         public string GetFirst_Modality (string defaultValue) {
             if (m_Modality.Count == 0) {
                 return defaultValue;
             } else {
                 return m_Modality[0];
             }
         }
         /// <summary>
         /// Throws when Modality has not been set or read yet, which is the normal state of a newly
         /// constructed record.
         /// </summary>
         public string GetFirst_Modality () {
             if (m_Modality.Count == 0) {
                 throw new System.ApplicationException("Modality is empty");
             } else {
                 return m_Modality[0];
             }
         }
         /// <summary>
         /// UI element with tag 0x0020000e, marked Req. ReadGroup0020 maps element 0x000e to it,
         /// and UI is the only element type it lists as accepted there.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.UI m_SeriesInstanceUID;
         public LorbeRio.Common.Lib.DataElement.UI SeriesInstanceUID {
 			get { return m_SeriesInstanceUID; }
 		}
         public void Set_SeriesInstanceUID (string value) {
             m_SeriesInstanceUID.Empty();
             m_SeriesInstanceUID.Count = 1;
             m_SeriesInstanceUID[0] = value;
         }
         /// <summary>
         /// Use this form where the UID may not be set yet: with Count 0 it returns defaultValue
         /// unchanged.
         /// </summary>
         public string GetFirst_SeriesInstanceUID (string defaultValue) {
             if (m_SeriesInstanceUID.Count == 0) {
                 return defaultValue;
             } else {
                 return m_SeriesInstanceUID[0];
             }
         }
         public string GetFirst_SeriesInstanceUID () {
             if (m_SeriesInstanceUID.Count == 0) {
                 throw new System.ApplicationException("SeriesInstanceUID is empty");
             } else {
                 return m_SeriesInstanceUID[0];
             }
         }
         /// <summary>
         /// IS element with tag 0x00200011, marked Req, read from group 0x0020 element 0x0011. Its
         /// accessors work in strings, so no number parsing happens here. Only
         /// ConvertInstanceNumber turns IS values into integers, and it does so for image records,
         /// not for this field.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.IS m_SeriesNumber;
         public LorbeRio.Common.Lib.DataElement.IS SeriesNumber {
 			get { return m_SeriesNumber; }
 		}
         /// <summary>
         /// Stores the text as given; this method neither checks it nor converts it to a number.
         /// </summary>
         public void Set_SeriesNumber (string value) {
             m_SeriesNumber.Empty();
             m_SeriesNumber.Count = 1;
             m_SeriesNumber[0] = value;
         }
         public string GetFirst_SeriesNumber (string defaultValue) {
             if (m_SeriesNumber.Count == 0) {
                 return defaultValue;
             } else {
                 return m_SeriesNumber[0];
             }
         }
         public string GetFirst_SeriesNumber () {
             if (m_SeriesNumber.Count == 0) {
                 throw new System.ApplicationException("SeriesNumber is empty");
             } else {
                 return m_SeriesNumber[0];
             }
         }
         /// <summary>
         /// Item collection for the icon sequence, created empty in Create, which assigns it no
         /// Mandatory. ReadGroup0088 fills it from element 0x0200, but only when that element is an
         /// SQ, and DoWrite passes it the output message so it can write itself.
         /// </summary>
         private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence.Collection m_IconImageSequence;
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence.Collection IconImageSequence {
 			get { return m_IconImageSequence; }
 		}
         /// <summary>
         /// Get-or-create for the first item: on an empty collection it appends one item, then
         /// returns item 0 in every case. A second call returns that same item, so this never
         /// produces a second item; further items have to be added through the collection property.
         /// </summary>
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence.Item GetAppend_IconImageSequence() {
             if (m_IconImageSequence.Count == 0)
                 m_IconImageSequence.Append();
             return m_IconImageSequence[0];
         }
         /// <summary>
         /// Throws ApplicationException when the collection has no items; otherwise it returns item
         /// 0 and ignores any later items.
         /// </summary>
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence.Item GetFirst_IconImageSequence() {
             if (m_IconImageSequence.Count == 0) {
                 throw new System.ApplicationException("IconImageSequence is empty");
             } else {
                 return m_IconImageSequence[0];
             }
         }
         /// <summary>
         /// Same as the strict form, but returns defaultValue, which may be null, when the
         /// collection is empty.
         /// </summary>
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence.Item GetFirst_IconImageSequence (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence.Item defaultValue) {
             if (m_IconImageSequence.Count == 0) {
                 return defaultValue;
             } else {
                 return m_IconImageSequence[0];
             }
         }
         /// <summary>
         /// CS element with tag 0x00200060, Optional, read from group 0x0020 element 0x0060. Group
         /// 0x0008 also has an element 0x0060, which goes to Modality, so the group decides which
         /// field an element number reaches.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.CS m_Laterality;
         public LorbeRio.Common.Lib.DataElement.CS Laterality {
 			get { return m_Laterality; }
 		}
         public void Set_Laterality (string value) {
             m_Laterality.Empty();
             m_Laterality.Count = 1;
             m_Laterality[0] = value;
         }
         public string GetFirst_Laterality (string defaultValue) {
             if (m_Laterality.Count == 0) {
                 return defaultValue;
             } else {
                 return m_Laterality[0];
             }
         }
         public string GetFirst_Laterality () {
             if (m_Laterality.Count == 0) {
                 throw new System.ApplicationException("Laterality is empty");
             } else {
                 return m_Laterality[0];
             }
         }
         /// <summary>
         /// DA element with tag 0x00080021, Optional. Unlike the string fields, its accessors take
         /// and return DicomDateTime values.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.DA m_SeriesDate;
         public LorbeRio.Common.Lib.DataElement.DA SeriesDate {
 			get { return m_SeriesDate; }
 		}
         /// <summary>
         /// Same replace-with-one-value steps as the string setters, with a DicomDateTime stored in
         /// slot 0.
         /// </summary>
         public void Set_SeriesDate (DicomDateTime value) {
             m_SeriesDate.Empty();
             m_SeriesDate.Count = 1;
             m_SeriesDate[0] = value;
         }
         /// <summary>
         /// Returns defaultValue when Count is 0. The fallback is typed DicomDateTime, so callers
         /// must supply one of that type rather than a string.
         /// </summary>
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_SeriesDate (LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
             if (m_SeriesDate.Count == 0) {
                 return defaultValue;
             } else {
                 return m_SeriesDate[0];
             }
         }
         /// <summary>
         /// Throws ApplicationException on an empty element; callers that tolerate a missing date
         /// should use the overload with a fallback.
         /// </summary>
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_SeriesDate () {
             if (m_SeriesDate.Count == 0) {
                 throw new System.ApplicationException("SeriesDate is empty");
             } else {
                 return m_SeriesDate[0];
             }
         }
         /// <summary>
         /// TM element with tag 0x00080031, Optional. It also stores DicomDateTime values, so date
         /// and time travel as separate elements, each read from its own element of group 0x0008
         /// (0x0021 for the date, 0x0031 for the time).
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.TM m_SeriesTime;
         public LorbeRio.Common.Lib.DataElement.TM SeriesTime {
 			get { return m_SeriesTime; }
 		}
         public void Set_SeriesTime (DicomDateTime value) {
             m_SeriesTime.Empty();
             m_SeriesTime.Count = 1;
             m_SeriesTime[0] = value;
         }
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_SeriesTime (LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
             if (m_SeriesTime.Count == 0) {
                 return defaultValue;
             } else {
                 return m_SeriesTime[0];
             }
         }
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_SeriesTime () {
             if (m_SeriesTime.Count == 0) {
                 throw new System.ApplicationException("SeriesTime is empty");
             } else {
                 return m_SeriesTime[0];
             }
         }
         /// <summary>
         /// PN element with tag 0x00081050, Optional. Its values are PersonName objects rather than
         /// strings.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.PN m_PerformingPhysiciansName;
         public LorbeRio.Common.Lib.DataElement.PN PerformingPhysiciansName { 
 			get { return m_PerformingPhysiciansName; }
 		}
         /// <summary>
         /// Replaces all names with one PersonName. To keep several names, work on the element
         /// returned by the property instead.
         /// </summary>
         public void Set_PerformingPhysiciansName (LorbeRio.Common.Lib.DataElement.PersonName value) {
             m_PerformingPhysiciansName.Empty();
             m_PerformingPhysiciansName.Count = 1;
             m_PerformingPhysiciansName[0] = value;
         }
         /// <summary>
         /// Returns the first PersonName, or defaultValue when no name is stored.
         /// </summary>
         public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PerformingPhysiciansName (LorbeRio.Common.Lib.DataElement.PersonName defaultValue) {
             if (m_PerformingPhysiciansName.Count == 0) {
                 return defaultValue;
             } else {
                 return m_PerformingPhysiciansName[0];
             }
         }
         public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PerformingPhysiciansName () {
             if (m_PerformingPhysiciansName.Count == 0) {
                 throw new System.ApplicationException("PerformingPhysiciansName is empty");
             } else {
                 return m_PerformingPhysiciansName[0];
             }
         }
         /// <summary>
         /// Item collection read from group 0x0008 element 0x1052 when that element is an SQ. An
         /// element with that number but any other type is skipped.
         /// </summary>
         private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.Collection m_PerformingPhysicianIdentificationSequence;
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.Collection PerformingPhysicianIdentificationSequence {
 			get { return m_PerformingPhysicianIdentificationSequence; }
 		}
         /// <summary>
         /// Like the other GetAppend_ methods, creates an item only when none exists and returns
         /// item 0.
         /// </summary>
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.Item GetAppend_PerformingPhysicianIdentificationSequence() {
             if (m_PerformingPhysicianIdentificationSequence.Count == 0)
                 m_PerformingPhysicianIdentificationSequence.Append();
             return m_PerformingPhysicianIdentificationSequence[0];
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.Item GetFirst_PerformingPhysicianIdentificationSequence() {
             if (m_PerformingPhysicianIdentificationSequence.Count == 0) {
                 throw new System.ApplicationException("PerformingPhysicianIdentificationSequence is empty");
             } else {
                 return m_PerformingPhysicianIdentificationSequence[0];
             }
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.Item GetFirst_PerformingPhysicianIdentificationSequence (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.Item defaultValue) {
             if (m_PerformingPhysicianIdentificationSequence.Count == 0) {
                 return defaultValue;
             } else {
                 return m_PerformingPhysicianIdentificationSequence[0];
             }
         }
         /// <summary>
         /// LO element with tag 0x00181030, Optional, read through ReadGroup0018 element 0x1030.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.LO m_ProtocolName;
         public LorbeRio.Common.Lib.DataElement.LO ProtocolName {
 			get { return m_ProtocolName; }
 		}
         public void Set_ProtocolName (string value) {
             m_ProtocolName.Empty();
             m_ProtocolName.Count = 1;
             m_ProtocolName[0] = value;
         }
         public string GetFirst_ProtocolName (string defaultValue) {
             if (m_ProtocolName.Count == 0) {
                 return defaultValue;
             } else {
                 return m_ProtocolName[0];
             }
         }
         public string GetFirst_ProtocolName () {
             if (m_ProtocolName.Count == 0) {
                 throw new System.ApplicationException("ProtocolName is empty");
             } else {
                 return m_ProtocolName[0];
             }
         }
         /// <summary>
         /// LO element with tag 0x0008103e, Optional; ReadGroup0008 routes element 0x103e here.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.LO m_SeriesDescription;
         public LorbeRio.Common.Lib.DataElement.LO SeriesDescription {
 			get { return m_SeriesDescription; }
 		}
         public void Set_SeriesDescription (string value) {
             m_SeriesDescription.Empty();
             m_SeriesDescription.Count = 1;
             m_SeriesDescription[0] = value;
         }
         public string GetFirst_SeriesDescription (string defaultValue) {
             if (m_SeriesDescription.Count == 0) {
                 return defaultValue;
             } else {
                 return m_SeriesDescription[0];
             }
         }
         public string GetFirst_SeriesDescription () {
             if (m_SeriesDescription.Count == 0) {
                 throw new System.ApplicationException("SeriesDescription is empty");
             } else {
                 return m_SeriesDescription[0];
             }
         }
         /// <summary>
         /// PN element with tag 0x00081070, Optional, holding PersonName values; it is read from
         /// group 0x0008 element 0x1070.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.PN m_OperatorsName;
         public LorbeRio.Common.Lib.DataElement.PN OperatorsName { 
 			get { return m_OperatorsName; }
 		}
         /// <summary>
         /// Leaves OperatorsName with exactly one PersonName, whatever it held before.
         /// </summary>
         public void Set_OperatorsName (LorbeRio.Common.Lib.DataElement.PersonName value) {
             m_OperatorsName.Empty();
             m_OperatorsName.Count = 1;
             m_OperatorsName[0] = value;
         }
         public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_OperatorsName (LorbeRio.Common.Lib.DataElement.PersonName defaultValue) {
             if (m_OperatorsName.Count == 0) {
                 return defaultValue;
             } else {
                 return m_OperatorsName[0];
             }
         }
         public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_OperatorsName () {
             if (m_OperatorsName.Count == 0) {
                 throw new System.ApplicationException("OperatorsName is empty");
             } else {
                 return m_OperatorsName[0];
             }
         }
         /// <summary>
         /// Item collection for group 0x0008 element 0x1072. It is filled only from an SQ element
         /// and written by its own Write method.
         /// </summary>
         private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.Collection m_OperatorIdentificationSequence;
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.Collection OperatorIdentificationSequence {
 			get { return m_OperatorIdentificationSequence; }
 		}
         /// <summary>
         /// Returns the first item, appending one only if the collection is empty.
         /// </summary>
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.Item GetAppend_OperatorIdentificationSequence() {
             if (m_OperatorIdentificationSequence.Count == 0)
                 m_OperatorIdentificationSequence.Append();
             return m_OperatorIdentificationSequence[0];
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.Item GetFirst_OperatorIdentificationSequence() {
             if (m_OperatorIdentificationSequence.Count == 0) {
                 throw new System.ApplicationException("OperatorIdentificationSequence is empty");
             } else {
                 return m_OperatorIdentificationSequence[0];
             }
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.Item GetFirst_OperatorIdentificationSequence (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.Item defaultValue) {
             if (m_OperatorIdentificationSequence.Count == 0) {
                 return defaultValue;
             } else {
                 return m_OperatorIdentificationSequence[0];
             }
         }
         /// <summary>
         /// Item collection read from group 0x0008 element 0x1111 when that element arrives as an
         /// SQ.
         /// </summary>
         private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence.Collection m_ReferencedPerformedProcedureStepSequence;
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence.Collection ReferencedPerformedProcedureStepSequence {
 			get { return m_ReferencedPerformedProcedureStepSequence; }
 		}
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence.Item GetAppend_ReferencedPerformedProcedureStepSequence() {
             if (m_ReferencedPerformedProcedureStepSequence.Count == 0)
                 m_ReferencedPerformedProcedureStepSequence.Append();
             return m_ReferencedPerformedProcedureStepSequence[0];
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence() {
             if (m_ReferencedPerformedProcedureStepSequence.Count == 0) {
                 throw new System.ApplicationException("ReferencedPerformedProcedureStepSequence is empty");
             } else {
                 return m_ReferencedPerformedProcedureStepSequence[0];
             }
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence.Item defaultValue) {
             if (m_ReferencedPerformedProcedureStepSequence.Count == 0) {
                 return defaultValue;
             } else {
                 return m_ReferencedPerformedProcedureStepSequence[0];
             }
         }
         /// <summary>
         /// Item collection read from group 0x0008 element 0x1250 when that element arrives as an
         /// SQ.
         /// </summary>
         private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.Collection m_RelatedSeriesSequence;
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.Collection RelatedSeriesSequence {
 			get { return m_RelatedSeriesSequence; }
 		}
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.Item GetAppend_RelatedSeriesSequence() {
             if (m_RelatedSeriesSequence.Count == 0)
                 m_RelatedSeriesSequence.Append();
             return m_RelatedSeriesSequence[0];
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.Item GetFirst_RelatedSeriesSequence() {
             if (m_RelatedSeriesSequence.Count == 0) {
                 throw new System.ApplicationException("RelatedSeriesSequence is empty");
             } else {
                 return m_RelatedSeriesSequence[0];
             }
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.Item GetFirst_RelatedSeriesSequence (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.Item defaultValue) {
             if (m_RelatedSeriesSequence.Count == 0) {
                 return defaultValue;
             } else {
                 return m_RelatedSeriesSequence[0];
             }
         }
         /// <summary>
         /// CS element with tag 0x00180015, Optional, read from group 0x0018 element 0x0015.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.CS m_BodyPartExamined;
         public LorbeRio.Common.Lib.DataElement.CS BodyPartExamined {
 			get { return m_BodyPartExamined; }
 		}
         public void Set_BodyPartExamined (string value) {
             m_BodyPartExamined.Empty();
             m_BodyPartExamined.Count = 1;
             m_BodyPartExamined[0] = value;
         }
         public string GetFirst_BodyPartExamined (string defaultValue) {
             if (m_BodyPartExamined.Count == 0) {
                 return defaultValue;
             } else {
                 return m_BodyPartExamined[0];
             }
         }
         public string GetFirst_BodyPartExamined () {
             if (m_BodyPartExamined.Count == 0) {
                 throw new System.ApplicationException("BodyPartExamined is empty");
             } else {
                 return m_BodyPartExamined[0];
             }
         }
         /// <summary>
         /// CS element with tag 0x00185100, Optional, read from group 0x0018 element 0x5100.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.CS m_PatientPosition;
         public LorbeRio.Common.Lib.DataElement.CS PatientPosition {
 			get { return m_PatientPosition; }
 		}
         public void Set_PatientPosition (string value) {
             m_PatientPosition.Empty();
             m_PatientPosition.Count = 1;
             m_PatientPosition[0] = value;
         }
         public string GetFirst_PatientPosition (string defaultValue) {
             if (m_PatientPosition.Count == 0) {
                 return defaultValue;
             } else {
                 return m_PatientPosition[0];
             }
         }
         public string GetFirst_PatientPosition () {
             if (m_PatientPosition.Count == 0) {
                 throw new System.ApplicationException("PatientPosition is empty");
             } else {
                 return m_PatientPosition[0];
             }
         }
         /// <summary>
         /// Typed as DataElementBase because it may hold either a US or an SS element. Create
         /// starts it as a US with tag 0x00280108, marked Optional, and ReadGroup0028 accepts
         /// either type for element 0x0108.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.DataElementBase m_SmallestPixelValueInSeries;
         /// <summary>
         /// This field has no GetFirst_ methods, so callers read its values through this property
         /// and must test whether it holds a US or an SS.
         /// </summary>
         public LorbeRio.Common.Lib.DataElement.DataElementBase SmallestPixelValueInSeries {
 			get { return m_SmallestPixelValueInSeries; }
 		}
         /// <summary>
         /// Swaps in the given element object instead of writing a value into the existing one. The
         /// tag and Mandatory that later reach DoWrite and Validate are therefore those carried by
         /// the passed element, not those set in Create.
         /// </summary>
         public void Set_SmallestPixelValueInSeries (US value) {
             m_SmallestPixelValueInSeries = value;
         }
         /// <summary>
         /// Signed overload of the same swap; afterwards the field holds an SS, and CopyTo casts
         /// only to DataElementBase, so either type survives a copy.
         /// </summary>
         public void Set_SmallestPixelValueInSeries (SS value) {
             m_SmallestPixelValueInSeries = value;
         }
         /// <summary>
         /// Mirror of the smallest value field: created as a US with tag 0x00280109, Optional, and
         /// read from group 0x0028 element 0x0109 as either a US or an SS.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.DataElementBase m_LargestPixelValueInSeries;
         public LorbeRio.Common.Lib.DataElement.DataElementBase LargestPixelValueInSeries {
 			get { return m_LargestPixelValueInSeries; }
 		}
         /// <summary>
         /// Replaces the whole element, like the smallest value setters.
         /// </summary>
         public void Set_LargestPixelValueInSeries (US value) {
             m_LargestPixelValueInSeries = value;
         }
         public void Set_LargestPixelValueInSeries (SS value) {
             m_LargestPixelValueInSeries = value;
         }
         /// <summary>
         /// Item collection read from group 0x0040 element 0x0275 when that element is an SQ.
         /// </summary>
         private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.Collection m_RequestAttributesSequence;
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.Collection RequestAttributesSequence {
 			get { return m_RequestAttributesSequence; }
 		}
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.Item GetAppend_RequestAttributesSequence() {
             if (m_RequestAttributesSequence.Count == 0)
                 m_RequestAttributesSequence.Append();
             return m_RequestAttributesSequence[0];
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.Item GetFirst_RequestAttributesSequence() {
             if (m_RequestAttributesSequence.Count == 0) {
                 throw new System.ApplicationException("RequestAttributesSequence is empty");
             } else {
                 return m_RequestAttributesSequence[0];
             }
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.Item GetFirst_RequestAttributesSequence (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.Item defaultValue) {
             if (m_RequestAttributesSequence.Count == 0) {
                 return defaultValue;
             } else {
                 return m_RequestAttributesSequence[0];
             }
         }
         /// <summary>
         /// SH element with tag 0x00400253, Optional, read from group 0x0040 element 0x0253.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.SH m_PerformedProcedureStepID;
         public LorbeRio.Common.Lib.DataElement.SH PerformedProcedureStepID {
 			get { return m_PerformedProcedureStepID; }
 		}
         public void Set_PerformedProcedureStepID (string value) {
             m_PerformedProcedureStepID.Empty();
             m_PerformedProcedureStepID.Count = 1;
             m_PerformedProcedureStepID[0] = value;
         }
         public string GetFirst_PerformedProcedureStepID (string defaultValue) {
             if (m_PerformedProcedureStepID.Count == 0) {
                 return defaultValue;
             } else {
                 return m_PerformedProcedureStepID[0];
             }
         }
         public string GetFirst_PerformedProcedureStepID () {
             if (m_PerformedProcedureStepID.Count == 0) {
                 throw new System.ApplicationException("PerformedProcedureStepID is empty");
             } else {
                 return m_PerformedProcedureStepID[0];
             }
         }
         /// <summary>
         /// DA element with tag 0x00400244, Optional, holding DicomDateTime values; it is read from
         /// group 0x0040 element 0x0244.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.DA m_PerformedProcedureStepStartDate;
         public LorbeRio.Common.Lib.DataElement.DA PerformedProcedureStepStartDate {
 			get { return m_PerformedProcedureStepStartDate; }
 		}
         public void Set_PerformedProcedureStepStartDate (DicomDateTime value) {
             m_PerformedProcedureStepStartDate.Empty();
             m_PerformedProcedureStepStartDate.Count = 1;
             m_PerformedProcedureStepStartDate[0] = value;
         }
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartDate (LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
             if (m_PerformedProcedureStepStartDate.Count == 0) {
                 return defaultValue;
             } else {
                 return m_PerformedProcedureStepStartDate[0];
             }
         }
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartDate () {
             if (m_PerformedProcedureStepStartDate.Count == 0) {
                 throw new System.ApplicationException("PerformedProcedureStepStartDate is empty");
             } else {
                 return m_PerformedProcedureStepStartDate[0];
             }
         }
         /// <summary>
         /// TM element with tag 0x00400245, Optional. It pairs with the start date field but is
         /// read and written as a separate element.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.TM m_PerformedProcedureStepStartTime;
         public LorbeRio.Common.Lib.DataElement.TM PerformedProcedureStepStartTime {
 			get { return m_PerformedProcedureStepStartTime; }
 		}
         public void Set_PerformedProcedureStepStartTime (DicomDateTime value) {
             m_PerformedProcedureStepStartTime.Empty();
             m_PerformedProcedureStepStartTime.Count = 1;
             m_PerformedProcedureStepStartTime[0] = value;
         }
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartTime (LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
             if (m_PerformedProcedureStepStartTime.Count == 0) {
                 return defaultValue;
             } else {
                 return m_PerformedProcedureStepStartTime[0];
             }
         }
         public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartTime () {
             if (m_PerformedProcedureStepStartTime.Count == 0) {
                 throw new System.ApplicationException("PerformedProcedureStepStartTime is empty");
             } else {
                 return m_PerformedProcedureStepStartTime[0];
             }
         }
         /// <summary>
         /// LO element with tag 0x00400254, Optional, read from group 0x0040 element 0x0254.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.LO m_PerformedProcedureStepDescription;
         public LorbeRio.Common.Lib.DataElement.LO PerformedProcedureStepDescription {
 			get { return m_PerformedProcedureStepDescription; }
 		}
         public void Set_PerformedProcedureStepDescription (string value) {
             m_PerformedProcedureStepDescription.Empty();
             m_PerformedProcedureStepDescription.Count = 1;
             m_PerformedProcedureStepDescription[0] = value;
         }
         public string GetFirst_PerformedProcedureStepDescription (string defaultValue) {
             if (m_PerformedProcedureStepDescription.Count == 0) {
                 return defaultValue;
             } else {
                 return m_PerformedProcedureStepDescription[0];
             }
         }
         public string GetFirst_PerformedProcedureStepDescription () {
             if (m_PerformedProcedureStepDescription.Count == 0) {
                 throw new System.ApplicationException("PerformedProcedureStepDescription is empty");
             } else {
                 return m_PerformedProcedureStepDescription[0];
             }
         }
         /// <summary>
         /// Item collection read from group 0x0040 element 0x0260 when that element is an SQ.
         /// </summary>
         private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.Collection m_PerformedProtocolCodeSequence;
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.Collection PerformedProtocolCodeSequence {
 			get { return m_PerformedProtocolCodeSequence; }
 		}
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.Item GetAppend_PerformedProtocolCodeSequence() {
             if (m_PerformedProtocolCodeSequence.Count == 0)
                 m_PerformedProtocolCodeSequence.Append();
             return m_PerformedProtocolCodeSequence[0];
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.Item GetFirst_PerformedProtocolCodeSequence() {
             if (m_PerformedProtocolCodeSequence.Count == 0) {
                 throw new System.ApplicationException("PerformedProtocolCodeSequence is empty");
             } else {
                 return m_PerformedProtocolCodeSequence[0];
             }
         }
         public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.Item GetFirst_PerformedProtocolCodeSequence (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.Item defaultValue) {
             if (m_PerformedProtocolCodeSequence.Count == 0) {
                 return defaultValue;
             } else {
                 return m_PerformedProtocolCodeSequence[0];
             }
         }
         /// <summary>
         /// ST element with tag 0x00400280, Optional, read from group 0x0040 element 0x0280;
         /// DoWrite emits it last.
         /// </summary>
         private LorbeRio.Common.Lib.DataElement.ST m_CommentsOnThePerformedProcedureStep;
         public LorbeRio.Common.Lib.DataElement.ST CommentsOnThePerformedProcedureStep {
 			get { return m_CommentsOnThePerformedProcedureStep; }
 		}
         public void Set_CommentsOnThePerformedProcedureStep (string value) {
             m_CommentsOnThePerformedProcedureStep.Empty();
             m_CommentsOnThePerformedProcedureStep.Count = 1;
             m_CommentsOnThePerformedProcedureStep[0] = value;
         }
         public string GetFirst_CommentsOnThePerformedProcedureStep (string defaultValue) {
             if (m_CommentsOnThePerformedProcedureStep.Count == 0) {
                 return defaultValue;
             } else {
                 return m_CommentsOnThePerformedProcedureStep[0];
             }
         }
         public string GetFirst_CommentsOnThePerformedProcedureStep () {
             if (m_CommentsOnThePerformedProcedureStep.Count == 0) {
                 throw new System.ApplicationException("CommentsOnThePerformedProcedureStep is empty");
             } else {
                 return m_CommentsOnThePerformedProcedureStep[0];
             }
         }
 		/// <summary>
 		/// Passes "SERIES" to the base and then runs Create. Copy depends on this: the record it
 		/// builds already has every field allocated before CopyTo overwrites them.
 		/// </summary>
 		public CSeriesDirectoryRecord()
         : base ("SERIES") {
             Create();
         }
         /// <summary>
         /// Allocates every field with its tag and sets Mandatory on each single-valued element;
         /// the item collections get no Mandatory here. This has to run before any accessor, Read,
         /// DoWrite or Validate.
         /// </summary>
         private void Create() {
             m_SpecificCharacterSet = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x00080005));
             m_SpecificCharacterSet.Mandatory = Mandatories.Optional;
             m_Modality = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x00080060));
             // Req means Validate checks Modality for its value count, while DoWrite still writes
             // it only once it has a value.
             m_Modality.Mandatory = Mandatories.Req;
             m_SeriesInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(new DicomTag(0x0020000e));
             m_SeriesInstanceUID.Mandatory = Mandatories.Req;
             m_SeriesNumber = new LorbeRio.Common.Lib.DataElement.IS(new DicomTag(0x00200011));
             m_SeriesNumber.Mandatory = Mandatories.Req;
             m_IconImageSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence.Collection();
             m_Laterality = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x00200060));
             m_Laterality.Mandatory = Mandatories.Optional;
             m_SeriesDate = new LorbeRio.Common.Lib.DataElement.DA(new DicomTag(0x00080021));
             m_SeriesDate.Mandatory = Mandatories.Optional;
             m_SeriesTime = new LorbeRio.Common.Lib.DataElement.TM(new DicomTag(0x00080031));
             m_SeriesTime.Mandatory = Mandatories.Optional;
             m_PerformingPhysiciansName = new LorbeRio.Common.Lib.DataElement.PN(new DicomTag(0x00081050));
             m_PerformingPhysiciansName.Mandatory = Mandatories.Optional;
             m_PerformingPhysicianIdentificationSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.Collection();
             m_ProtocolName = new LorbeRio.Common.Lib.DataElement.LO(new DicomTag(0x00181030));
             m_ProtocolName.Mandatory = Mandatories.Optional;
             m_SeriesDescription = new LorbeRio.Common.Lib.DataElement.LO(new DicomTag(0x0008103e));
             m_SeriesDescription.Mandatory = Mandatories.Optional;
             m_OperatorsName = new LorbeRio.Common.Lib.DataElement.PN(new DicomTag(0x00081070));
             m_OperatorsName.Mandatory = Mandatories.Optional;
             m_OperatorIdentificationSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.Collection();
             m_ReferencedPerformedProcedureStepSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence.Collection();
             m_RelatedSeriesSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.Collection();
             m_BodyPartExamined = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x00180015));
             m_BodyPartExamined.Mandatory = Mandatories.Optional;
             m_PatientPosition = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x00185100));
             m_PatientPosition.Mandatory = Mandatories.Optional;
             // Starts as a US element; the setters or ReadGroup0028 may later replace it with an
             // SS element.
             m_SmallestPixelValueInSeries = new LorbeRio.Common.Lib.DataElement.US(new DicomTag(0x00280108));
             m_SmallestPixelValueInSeries.Mandatory = Mandatories.Optional;
             m_LargestPixelValueInSeries = new LorbeRio.Common.Lib.DataElement.US(new DicomTag(0x00280109));
             m_LargestPixelValueInSeries.Mandatory = Mandatories.Optional;
             m_RequestAttributesSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.Collection();
             m_PerformedProcedureStepID = new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x00400253));
             m_PerformedProcedureStepID.Mandatory = Mandatories.Optional;
             m_PerformedProcedureStepStartDate = new LorbeRio.Common.Lib.DataElement.DA(new DicomTag(0x00400244));
             m_PerformedProcedureStepStartDate.Mandatory = Mandatories.Optional;
             m_PerformedProcedureStepStartTime = new LorbeRio.Common.Lib.DataElement.TM(new DicomTag(0x00400245));
             m_PerformedProcedureStepStartTime.Mandatory = Mandatories.Optional;
             m_PerformedProcedureStepDescription = new LorbeRio.Common.Lib.DataElement.LO(new DicomTag(0x00400254));
             m_PerformedProcedureStepDescription.Mandatory = Mandatories.Optional;
             m_PerformedProtocolCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.Collection();
             m_CommentsOnThePerformedProcedureStep = new LorbeRio.Common.Lib.DataElement.ST(new DicomTag(0x00400280));
             m_CommentsOnThePerformedProcedureStep.Mandatory = Mandatories.Optional;

         }

 		//-----------------------
 		//
 		// Child Record Creation
 		//
 		//----------------------

 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CImageDirectoryRecord that was appended</returns>
         public CImageDirectoryRecord AppendImage() {
             // Builds a new image record and adds it to the end of Children. The record starts
             // with all its own fields empty, so the caller fills it through the returned object.
             // AddComposite uses this for every SOP Class UID it does not list.
             CImageDirectoryRecord obj = new CImageDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CRTDoseDirectoryRecord that was appended</returns>
         public CRTDoseDirectoryRecord AppendRTDose() {
             // AddComposite calls this for one of its listed SOP Class UIDs. Like every Append
             // method, it adds at the end of Children, so child order follows call order until
             // SortImagesByInstanceNumber runs.
             CRTDoseDirectoryRecord obj = new CRTDoseDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CRTStructureSetDirectoryRecord that was appended</returns>
         public CRTStructureSetDirectoryRecord AppendRTStructureSet() {
             // AddComposite selects this type for one listed SOP Class UID.
             CRTStructureSetDirectoryRecord obj = new CRTStructureSetDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CRTPlanDirectoryRecord that was appended</returns>
         public CRTPlanDirectoryRecord AppendRTPlan() {
             // AddComposite selects this type for one listed SOP Class UID.
             CRTPlanDirectoryRecord obj = new CRTPlanDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CRTTreatmentDirectoryRecord that was appended</returns>
         public CRTTreatmentDirectoryRecord AppendRTTreatment() {
             // AddComposite selects this type for three of its listed SOP Class UIDs.
             CRTTreatmentDirectoryRecord obj = new CRTTreatmentDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CPresentationDirectoryRecord that was appended</returns>
         public CPresentationDirectoryRecord AppendPresentation() {
             // AddComposite selects this type for four of its listed SOP Class UIDs.
             CPresentationDirectoryRecord obj = new CPresentationDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CWaveformDirectoryRecord that was appended</returns>
         public CWaveformDirectoryRecord AppendWaveform() {
             // AddComposite selects this type for six of its listed SOP Class UIDs.
             CWaveformDirectoryRecord obj = new CWaveformDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CSRDocumentDirectoryRecord that was appended</returns>
         public CSRDocumentDirectoryRecord AppendSRDocument() {
             // AddComposite selects this type for six of its listed SOP Class UIDs.
             CSRDocumentDirectoryRecord obj = new CSRDocumentDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CKeyObjectDocumentDirectoryRecord that was appended</returns>
         public CKeyObjectDocumentDirectoryRecord AppendKeyObjectDocument() {
             // AddComposite selects this type for one listed SOP Class UID.
             CKeyObjectDocumentDirectoryRecord obj = new CKeyObjectDocumentDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CSpectroscopyDirectoryRecord that was appended</returns>
         public CSpectroscopyDirectoryRecord AppendSpectroscopy() {
             // AddComposite selects this type for one listed SOP Class UID.
             CSpectroscopyDirectoryRecord obj = new CSpectroscopyDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CRawDataDirectoryRecord that was appended</returns>
         public CRawDataDirectoryRecord AppendRawData() {
             // AddComposite selects this type for one listed SOP Class UID.
             CRawDataDirectoryRecord obj = new CRawDataDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CRegistrationDirectoryRecord that was appended</returns>
         public CRegistrationDirectoryRecord AppendRegistration() {
             // AddComposite selects this type for one listed SOP Class UID.
             CRegistrationDirectoryRecord obj = new CRegistrationDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CFiducialDirectoryRecord that was appended</returns>
         public CFiducialDirectoryRecord AppendFiducial() {
             // AddComposite selects this type for one listed SOP Class UID.
             CFiducialDirectoryRecord obj = new CFiducialDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CEncapsulatedDocumentDirectoryRecord that was appended</returns>
         public CEncapsulatedDocumentDirectoryRecord AppendEncapsulatedDocument() {
             // AddComposite selects this type for one listed SOP Class UID.
             CEncapsulatedDocumentDirectoryRecord obj = new CEncapsulatedDocumentDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CRealWorldValueMappingDirectoryRecord that was appended</returns>
         public CRealWorldValueMappingDirectoryRecord AppendRealWorldValueMapping() {
             // AddComposite selects this type for one listed SOP Class UID.
             CRealWorldValueMappingDirectoryRecord obj = new CRealWorldValueMappingDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CStereometricRelationshipDirectoryRecord that was appended</returns>
         public CStereometricRelationshipDirectoryRecord AppendStereometricRelationship() {
             // AddComposite selects this type for one listed SOP Class UID.
             CStereometricRelationshipDirectoryRecord obj = new CStereometricRelationshipDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }
 		/// <summary>
 		/// Append a new Directory Record to the list of children
 		/// and return it.
 		/// </summary>
 		/// <returns>The CPrivateDirectoryRecord that was appended</returns>
         public CPrivateDirectoryRecord AppendPrivate() {
             // AddComposite never selects this record type, so it is created only through a direct
             // call to this method.
             CPrivateDirectoryRecord obj = new CPrivateDirectoryRecord();
             this.Children.Add(obj);
             return obj;
         }

         /// <summary>
         /// Make sure no mandatory attributes are empty and the DataElement has the required
         /// number of values.
         /// </summary>
         /// <exception cref="LorbeRio.Common.Lib.DataElement.ValidationError">An attribute is invalid</exception>
 		public override void Validate() {
             // Base Validation
             base.Validate();
             // Base checks run first, so a base failure stops before any series field is looked
             // at. Each single-valued element then checks its own value count, and each item
             // collection validates its items, in the same field order that DoWrite uses. The
             // first failure raises and leaves the remaining fields unchecked.
             m_SpecificCharacterSet.ValidateCount();
             m_Modality.ValidateCount();
             m_SeriesInstanceUID.ValidateCount();
             m_SeriesNumber.ValidateCount();
             m_IconImageSequence.Validate();
             m_Laterality.ValidateCount();
             m_SeriesDate.ValidateCount();
             m_SeriesTime.ValidateCount();
             m_PerformingPhysiciansName.ValidateCount();
             m_PerformingPhysicianIdentificationSequence.Validate();
             m_ProtocolName.ValidateCount();
             m_SeriesDescription.ValidateCount();
             m_OperatorsName.ValidateCount();
             m_OperatorIdentificationSequence.Validate();
             m_ReferencedPerformedProcedureStepSequence.Validate();
             m_RelatedSeriesSequence.Validate();
             m_BodyPartExamined.ValidateCount();
             m_PatientPosition.ValidateCount();
             // Checks whichever element object the field holds at the time of the call, US or SS.
             m_SmallestPixelValueInSeries.ValidateCount();
             m_LargestPixelValueInSeries.ValidateCount();
             m_RequestAttributesSequence.Validate();
             m_PerformedProcedureStepID.ValidateCount();
             m_PerformedProcedureStepStartDate.ValidateCount();
             m_PerformedProcedureStepStartTime.ValidateCount();
             m_PerformedProcedureStepDescription.ValidateCount();
             m_PerformedProtocolCodeSequence.Validate();
             m_CommentsOnThePerformedProcedureStep.ValidateCount();
 		}

         /// <summary>
         /// Read from a DataElement Collection
         /// </summary>
         /// <param name="group">Group containing Data Elements</param>
         private void ReadGroup0008(Group group) {
             // Visits every element in the group and switches on the element number alone, because
             // Read has already matched the group number. Element numbers that are not listed are
             // ignored. Case order does not matter, since each case is an exact match.
             foreach(DataElementBase dataElement in group) {
                 switch((uint)dataElement.Tag.Element) {
                 // The field is passed by ref together with its one accepted type, CS, which lets
                 // SetDataElement assign the field itself.
                 case 0x0005u: SetDataElement(ref m_SpecificCharacterSet, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)}); break;
                 case 0x0021u: SetDataElement(ref m_SeriesDate, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.DA)}); break;
                 case 0x0031u: SetDataElement(ref m_SeriesTime, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.TM)}); break;
                 case 0x0060u: SetDataElement(ref m_Modality, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)}); break;
                 case 0x1050u: SetDataElement(ref m_PerformingPhysiciansName, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.PN)}); break;
                 case 0x1052u:
                     // Sequence elements are read only when the element really is an SQ; anything
                     // else with this number is dropped without an error.
                     if (dataElement is SQ)
                         m_PerformingPhysicianIdentificationSequence.Read((SQ)dataElement);
                     break;
                 case 0x103eu: SetDataElement(ref m_SeriesDescription, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.LO)}); break;
                 case 0x1070u: SetDataElement(ref m_OperatorsName, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.PN)}); break;
                 case 0x1072u:
                     if (dataElement is SQ)
                         m_OperatorIdentificationSequence.Read((SQ)dataElement);
                     break;
                 case 0x1111u:
                     if (dataElement is SQ)
                         m_ReferencedPerformedProcedureStepSequence.Read((SQ)dataElement);
                     break;
                 case 0x1250u:
                     if (dataElement is SQ)
                         m_RelatedSeriesSequence.Read((SQ)dataElement);
                     break;
                 }
             }
         }
         /// <summary>
         /// Read from a DataElement Collection
         /// </summary>
         /// <param name="group">Group containing Data Elements</param>
         private void ReadGroup0020(Group group) {
             // Handles the three series fields kept in group 0x0020: UID, number and laterality.
             foreach(DataElementBase dataElement in group) {
                 switch((uint)dataElement.Tag.Element) {
                 case 0x000eu: SetDataElement(ref m_SeriesInstanceUID, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)}); break;
                 case 0x0011u: SetDataElement(ref m_SeriesNumber, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.IS)}); break;
                 case 0x0060u: SetDataElement(ref m_Laterality, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)}); break;
                 }
             }
         }
         /// <summary>
         /// Read from a DataElement Collection
         /// </summary>
         /// <param name="group">Group containing Data Elements</param>
         private void ReadGroup0088(Group group) {
             // Only element 0x0200 matters here, and it feeds the icon item collection.
             foreach(DataElementBase dataElement in group) {
                 switch((uint)dataElement.Tag.Element) {
                 case 0x0200u:
                     if (dataElement is SQ)
                         m_IconImageSequence.Read((SQ)dataElement);
                     break;
                 }
             }
         }
         /// <summary>
         /// Read from a DataElement Collection
         /// </summary>
         /// <param name="group">Group containing Data Elements</param>
         private void ReadGroup0018(Group group) {
             // Handles the protocol name, body part and patient position elements of group 0x0018.
             foreach(DataElementBase dataElement in group) {
                 switch((uint)dataElement.Tag.Element) {
                 case 0x1030u: SetDataElement(ref m_ProtocolName, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.LO)}); break;
                 case 0x0015u: SetDataElement(ref m_BodyPartExamined, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)}); break;
                 case 0x5100u: SetDataElement(ref m_PatientPosition, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)}); break;
                 }
             }
         }
         /// <summary>
         /// Read from a DataElement Collection
         /// </summary>
         /// <param name="group">Group containing Data Elements</param>
         private void ReadGroup0028(Group group) {
             // Both US and SS are listed as accepted types, matching the two setter overloads of
             // each pixel value field.
             foreach(DataElementBase dataElement in group) {
                 switch((uint)dataElement.Tag.Element) {
                 case 0x0108u: SetDataElement(ref m_SmallestPixelValueInSeries, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.US), typeof(LorbeRio.Common.Lib.DataElement.SS)}); break;
                 case 0x0109u: SetDataElement(ref m_LargestPixelValueInSeries, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.US), typeof(LorbeRio.Common.Lib.DataElement.SS)}); break;
                 }
             }
         }
         /// <summary>
         /// Read from a DataElement Collection
         /// </summary>
         /// <param name="group">Group containing Data Elements</param>
         private void ReadGroup0040(Group group) {
             // Covers the procedure step fields and two item collections. The cases are not in
             // numeric order, which has no effect on a switch.
             foreach(DataElementBase dataElement in group) {
                 switch((uint)dataElement.Tag.Element) {
                 case 0x0253u: SetDataElement(ref m_PerformedProcedureStepID, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)}); break;
                 case 0x0244u: SetDataElement(ref m_PerformedProcedureStepStartDate, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.DA)}); break;
                 case 0x0245u: SetDataElement(ref m_PerformedProcedureStepStartTime, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.TM)}); break;
                 case 0x0254u: SetDataElement(ref m_PerformedProcedureStepDescription, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.LO)}); break;
                 case 0x0275u:
                     if (dataElement is SQ)
                         m_RequestAttributesSequence.Read((SQ)dataElement);
                     break;
                 case 0x0260u:
                     if (dataElement is SQ)
                         m_PerformedProtocolCodeSequence.Read((SQ)dataElement);
                     break;
                 case 0x0280u: SetDataElement(ref m_CommentsOnThePerformedProcedureStep, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.ST)}); break;
                 }
             }
         }
 		/// <summary>
         /// Read Component attributes from input message.
         /// </summary>
         /// <param name="inputMsg">Message containing Data Elements</param>
         public override void Read(Sequence inputMsg) {
             // The base reads its own attributes first. Each group of the message is then
             // dispatched by group number to one of the six ReadGroup methods, and groups with
             // other numbers are skipped. For example, an element with tag 0x00200011 arrives in
             // group 0x0020, goes to ReadGroup0020, and lands in SeriesNumber through case 0x0011.
             base.Read(inputMsg);
             foreach(Group group in inputMsg) {
                 switch((uint)group.GroupNumber) {
                 case 0x0008u: ReadGroup0008(group); break;
                 case 0x0020u: ReadGroup0020(group); break;
                 case 0x0088u: ReadGroup0088(group); break;
                 case 0x0018u: ReadGroup0018(group); break;
                 case 0x0028u: ReadGroup0028(group); break;
                 case 0x0040u: ReadGroup0040(group); break;
                 }
             }
         }
 		/// <summary>
 		/// Write Component attributes to output message.
 		/// </summary>
         /// <param name="outputMsg">Message containing Data Elements</param>
 		public override void DoWrite(Sequence outputMsg) {
             // Write base class first
 			base.DoWrite(outputMsg);

 			// Each block applies the same rule: DontSend never writes. Otherwise the element is
 			// written if it is flagged ReqEmpty or has at least one value. An Optional field with
 			// Count 0 is left out, an Optional field with one value is added, and a ReqEmpty field
 			// is added even when empty.
 			if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
 				if(m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
 					outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Ignore);

 			// Modality is marked Req, not ReqEmpty, so an empty Modality is skipped here just like
 			// an empty Optional field.
 			if (m_Modality.Mandatory != Mandatories.DontSend)
 				if(m_Modality.Mandatory == Mandatories.ReqEmpty || m_Modality.Count > 0)
 					outputMsg.Add(m_Modality, Sequence.DupFlag.Ignore);

 			// The UID follows the same rule; a record without one produces output that has no
 			// series UID element.
 			if (m_SeriesInstanceUID.Mandatory != Mandatories.DontSend)
 				if(m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty || m_SeriesInstanceUID.Count > 0)
 					outputMsg.Add(m_SeriesInstanceUID, Sequence.DupFlag.Ignore);

 			if (m_SeriesNumber.Mandatory != Mandatories.DontSend)
 				if(m_SeriesNumber.Mandatory == Mandatories.ReqEmpty || m_SeriesNumber.Count > 0)
 					outputMsg.Add(m_SeriesNumber, Sequence.DupFlag.Ignore);

 			// Item collections call their own Write with the whole message instead of being added
 			// as a single element.
 			if (m_IconImageSequence.Mandatory != Mandatories.DontSend)
 				if(m_IconImageSequence.Mandatory == Mandatories.ReqEmpty || m_IconImageSequence.Count > 0)
 					m_IconImageSequence.Write(outputMsg);

 			if (m_Laterality.Mandatory != Mandatories.DontSend)
 				if(m_Laterality.Mandatory == Mandatories.ReqEmpty || m_Laterality.Count > 0)
 					outputMsg.Add(m_Laterality, Sequence.DupFlag.Ignore);

 			if (m_SeriesDate.Mandatory != Mandatories.DontSend)
 				if(m_SeriesDate.Mandatory == Mandatories.ReqEmpty || m_SeriesDate.Count > 0)
 					outputMsg.Add(m_SeriesDate, Sequence.DupFlag.Ignore);

 			if (m_SeriesTime.Mandatory != Mandatories.DontSend)
 				if(m_SeriesTime.Mandatory == Mandatories.ReqEmpty || m_SeriesTime.Count > 0)
 					outputMsg.Add(m_SeriesTime, Sequence.DupFlag.Ignore);

 			if (m_PerformingPhysiciansName.Mandatory != Mandatories.DontSend)
 				if(m_PerformingPhysiciansName.Mandatory == Mandatories.ReqEmpty || m_PerformingPhysiciansName.Count > 0)
 					outputMsg.Add(m_PerformingPhysiciansName, Sequence.DupFlag.Ignore);

 			if (m_PerformingPhysicianIdentificationSequence.Mandatory != Mandatories.DontSend)
 				if(m_PerformingPhysicianIdentificationSequence.Mandatory == Mandatories.ReqEmpty || m_PerformingPhysicianIdentificationSequence.Count > 0)
 					m_PerformingPhysicianIdentificationSequence.Write(outputMsg);

 			if (m_ProtocolName.Mandatory != Mandatories.DontSend)
 				if(m_ProtocolName.Mandatory == Mandatories.ReqEmpty || m_ProtocolName.Count > 0)
 					outputMsg.Add(m_ProtocolName, Sequence.DupFlag.Ignore);

 			if (m_SeriesDescription.Mandatory != Mandatories.DontSend)
 				if(m_SeriesDescription.Mandatory == Mandatories.ReqEmpty || m_SeriesDescription.Count > 0)
 					outputMsg.Add(m_SeriesDescription, Sequence.DupFlag.Ignore);

 			if (m_OperatorsName.Mandatory != Mandatories.DontSend)
 				if(m_OperatorsName.Mandatory == Mandatories.ReqEmpty || m_OperatorsName.Count > 0)
 					outputMsg.Add(m_OperatorsName, Sequence.DupFlag.Ignore);

 			if (m_OperatorIdentificationSequence.Mandatory != Mandatories.DontSend)
 				if(m_OperatorIdentificationSequence.Mandatory == Mandatories.ReqEmpty || m_OperatorIdentificationSequence.Count > 0)
 					m_OperatorIdentificationSequence.Write(outputMsg);

 			if (m_ReferencedPerformedProcedureStepSequence.Mandatory != Mandatories.DontSend)
 				if(m_ReferencedPerformedProcedureStepSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedPerformedProcedureStepSequence.Count > 0)
 					m_ReferencedPerformedProcedureStepSequence.Write(outputMsg);

 			if (m_RelatedSeriesSequence.Mandatory != Mandatories.DontSend)
 				if(m_RelatedSeriesSequence.Mandatory == Mandatories.ReqEmpty || m_RelatedSeriesSequence.Count > 0)
 					m_RelatedSeriesSequence.Write(outputMsg);

 			if (m_BodyPartExamined.Mandatory != Mandatories.DontSend)
 				if(m_BodyPartExamined.Mandatory == Mandatories.ReqEmpty || m_BodyPartExamined.Count > 0)
 					outputMsg.Add(m_BodyPartExamined, Sequence.DupFlag.Ignore);

 			if (m_PatientPosition.Mandatory != Mandatories.DontSend)
 				if(m_PatientPosition.Mandatory == Mandatories.ReqEmpty || m_PatientPosition.Count > 0)
 					outputMsg.Add(m_PatientPosition, Sequence.DupFlag.Ignore);

 			// Writes whichever element object the field holds. After
 			// Set_SmallestPixelValueInSeries with an SS, the SS element goes out under its own tag
 			// and Mandatory.
 			if (m_SmallestPixelValueInSeries.Mandatory != Mandatories.DontSend)
 				if(m_SmallestPixelValueInSeries.Mandatory == Mandatories.ReqEmpty || m_SmallestPixelValueInSeries.Count > 0)
 					outputMsg.Add(m_SmallestPixelValueInSeries, Sequence.DupFlag.Ignore);

 			if (m_LargestPixelValueInSeries.Mandatory != Mandatories.DontSend)
 				if(m_LargestPixelValueInSeries.Mandatory == Mandatories.ReqEmpty || m_LargestPixelValueInSeries.Count > 0)
 					outputMsg.Add(m_LargestPixelValueInSeries, Sequence.DupFlag.Ignore);

 			if (m_RequestAttributesSequence.Mandatory != Mandatories.DontSend)
 				if(m_RequestAttributesSequence.Mandatory == Mandatories.ReqEmpty || m_RequestAttributesSequence.Count > 0)
 					m_RequestAttributesSequence.Write(outputMsg);

 			if (m_PerformedProcedureStepID.Mandatory != Mandatories.DontSend)
 				if(m_PerformedProcedureStepID.Mandatory == Mandatories.ReqEmpty || m_PerformedProcedureStepID.Count > 0)
 					outputMsg.Add(m_PerformedProcedureStepID, Sequence.DupFlag.Ignore);

 			if (m_PerformedProcedureStepStartDate.Mandatory != Mandatories.DontSend)
 				if(m_PerformedProcedureStepStartDate.Mandatory == Mandatories.ReqEmpty || m_PerformedProcedureStepStartDate.Count > 0)
 					outputMsg.Add(m_PerformedProcedureStepStartDate, Sequence.DupFlag.Ignore);

 			if (m_PerformedProcedureStepStartTime.Mandatory != Mandatories.DontSend)
 				if(m_PerformedProcedureStepStartTime.Mandatory == Mandatories.ReqEmpty || m_PerformedProcedureStepStartTime.Count > 0)
 					outputMsg.Add(m_PerformedProcedureStepStartTime, Sequence.DupFlag.Ignore);

 			if (m_PerformedProcedureStepDescription.Mandatory != Mandatories.DontSend)
 				if(m_PerformedProcedureStepDescription.Mandatory == Mandatories.ReqEmpty || m_PerformedProcedureStepDescription.Count > 0)
 					outputMsg.Add(m_PerformedProcedureStepDescription, Sequence.DupFlag.Ignore);

 			if (m_PerformedProtocolCodeSequence.Mandatory != Mandatories.DontSend)
 				if(m_PerformedProtocolCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PerformedProtocolCodeSequence.Count > 0)
 					m_PerformedProtocolCodeSequence.Write(outputMsg);

 			if (m_CommentsOnThePerformedProcedureStep.Mandatory != Mandatories.DontSend)
 				if(m_CommentsOnThePerformedProcedureStep.Mandatory == Mandatories.ReqEmpty || m_CommentsOnThePerformedProcedureStep.Count > 0)
 					outputMsg.Add(m_CommentsOnThePerformedProcedureStep, Sequence.DupFlag.Ignore);

 		}
 
        /// <summary>
 		/// Copy Component Attributes To The Specified Object
 		/// </summary>
 		/// <returns>The Same Object That Was Passed In</returns>
 		public CSeriesDirectoryRecord CopyTo(CSeriesDirectoryRecord to) {

            // Base attributes are copied first. Then each field of the target is replaced by the
            // result of the matching field's Copy, cast back to its declared type, so the target's
            // earlier fields are dropped.
            base.CopyTo(to);
 			to.m_SpecificCharacterSet = (CS)m_SpecificCharacterSet.Copy();
 			to.m_Modality = (CS)m_Modality.Copy();
 			to.m_SeriesInstanceUID = (UI)m_SeriesInstanceUID.Copy();
 			to.m_SeriesNumber = (IS)m_SeriesNumber.Copy();
 			to.m_IconImageSequence = (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence.Collection)m_IconImageSequence.Copy();
 			to.m_Laterality = (CS)m_Laterality.Copy();
 			to.m_SeriesDate = (DA)m_SeriesDate.Copy();
 			to.m_SeriesTime = (TM)m_SeriesTime.Copy();
 			to.m_PerformingPhysiciansName = (PN)m_PerformingPhysiciansName.Copy();
 			to.m_PerformingPhysicianIdentificationSequence = (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.Collection)m_PerformingPhysicianIdentificationSequence.Copy();
 			to.m_ProtocolName = (LO)m_ProtocolName.Copy();
 			to.m_SeriesDescription = (LO)m_SeriesDescription.Copy();
 			to.m_OperatorsName = (PN)m_OperatorsName.Copy();
 			to.m_OperatorIdentificationSequence = (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.Collection)m_OperatorIdentificationSequence.Copy();
 			to.m_ReferencedPerformedProcedureStepSequence = (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence.Collection)m_ReferencedPerformedProcedureStepSequence.Copy();
 			to.m_RelatedSeriesSequence = (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.Collection)m_RelatedSeriesSequence.Copy();
 			to.m_BodyPartExamined = (CS)m_BodyPartExamined.Copy();
 			to.m_PatientPosition = (CS)m_PatientPosition.Copy();
 			// Cast to DataElementBase rather than US, so an SS held here copies without an invalid
 			// cast.
 			to.m_SmallestPixelValueInSeries = (DataElementBase)m_SmallestPixelValueInSeries.Copy();
 			to.m_LargestPixelValueInSeries = (DataElementBase)m_LargestPixelValueInSeries.Copy();
 			to.m_RequestAttributesSequence = (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.Collection)m_RequestAttributesSequence.Copy();
 			to.m_PerformedProcedureStepID = (SH)m_PerformedProcedureStepID.Copy();
 			to.m_PerformedProcedureStepStartDate = (DA)m_PerformedProcedureStepStartDate.Copy();
 			to.m_PerformedProcedureStepStartTime = (TM)m_PerformedProcedureStepStartTime.Copy();
 			to.m_PerformedProcedureStepDescription = (LO)m_PerformedProcedureStepDescription.Copy();
 			to.m_PerformedProtocolCodeSequence = (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.Collection)m_PerformedProtocolCodeSequence.Copy();
 			to.m_CommentsOnThePerformedProcedureStep = (ST)m_CommentsOnThePerformedProcedureStep.Copy();

 			// Returns the same target object that was passed in, so calls can be chained.
 			return to;
 		}
 
 		/// <summary>
 		/// Copy So Base Class Can Create New Objects
 		/// </summary>
 		/// <returns>The New Object</returns>
 		public override Object Copy() {
 			// Builds a new record, whose constructor allocates default fields, and lets CopyTo
 			// overwrite them. The result is typed object, so callers cast it back.
 			return CopyTo(new CSeriesDirectoryRecord());
 		}
 
 
         /// <summary>
         /// Dump
         /// </summary>
         public string Dump(string margin) {
             // Builds an indented text listing. For each field it writes a header line of margin
             // plus two spaces and the field name, ending in a carriage return and line feed, then
             // that field's own Dump with the margin grown by two spaces. With an empty margin,
             // the first line is the field name indented by two spaces.
             try {
                 StringBuilder sb = new StringBuilder();
                 sb.Append(margin + "  SpecificCharacterSet\r\n");
 				sb.Append(m_SpecificCharacterSet.Dump(margin + "  "));
 				sb.Append(margin + "  Modality\r\n");
 				sb.Append(m_Modality.Dump(margin + "  "));
 				sb.Append(margin + "  SeriesInstanceUID\r\n");
 				sb.Append(m_SeriesInstanceUID.Dump(margin + "  "));
 				sb.Append(margin + "  SeriesNumber\r\n");
 				sb.Append(m_SeriesNumber.Dump(margin + "  "));
 				sb.Append(margin + "  IconImageSequence\r\n");
 				sb.Append(m_IconImageSequence.Dump(margin + "  "));
 				sb.Append(margin + "  Laterality\r\n");
 				sb.Append(m_Laterality.Dump(margin + "  "));
 				sb.Append(margin + "  SeriesDate\r\n");
 				sb.Append(m_SeriesDate.Dump(margin + "  "));
 				sb.Append(margin + "  SeriesTime\r\n");
 				sb.Append(m_SeriesTime.Dump(margin + "  "));
 				sb.Append(margin + "  PerformingPhysiciansName\r\n");
 				sb.Append(m_PerformingPhysiciansName.Dump(margin + "  "));
 				sb.Append(margin + "  PerformingPhysicianIdentificationSequence\r\n");
 				sb.Append(m_PerformingPhysicianIdentificationSequence.Dump(margin + "  "));
 				sb.Append(margin + "  ProtocolName\r\n");
 				sb.Append(m_ProtocolName.Dump(margin + "  "));
 				sb.Append(margin + "  SeriesDescription\r\n");
 				sb.Append(m_SeriesDescription.Dump(margin + "  "));
 				sb.Append(margin + "  OperatorsName\r\n");
 				sb.Append(m_OperatorsName.Dump(margin + "  "));
 				sb.Append(margin + "  OperatorIdentificationSequence\r\n");
 				sb.Append(m_OperatorIdentificationSequence.Dump(margin + "  "));
 				sb.Append(margin + "  ReferencedPerformedProcedureStepSequence\r\n");
 				sb.Append(m_ReferencedPerformedProcedureStepSequence.Dump(margin + "  "));
 				sb.Append(margin + "  RelatedSeriesSequence\r\n");
 				sb.Append(m_RelatedSeriesSequence.Dump(margin + "  "));
 				sb.Append(margin + "  BodyPartExamined\r\n");
 				sb.Append(m_BodyPartExamined.Dump(margin + "  "));
 				sb.Append(margin + "  PatientPosition\r\n");
 				sb.Append(m_PatientPosition.Dump(margin + "  "));
 				sb.Append(margin + "  SmallestPixelValueInSeries\r\n");
 				sb.Append(m_SmallestPixelValueInSeries.Dump(margin + "  "));
 				sb.Append(margin + "  LargestPixelValueInSeries\r\n");
 				sb.Append(m_LargestPixelValueInSeries.Dump(margin + "  "));
 				sb.Append(margin + "  RequestAttributesSequence\r\n");
 				sb.Append(m_RequestAttributesSequence.Dump(margin + "  "));
 				sb.Append(margin + "  PerformedProcedureStepID\r\n");
 				sb.Append(m_PerformedProcedureStepID.Dump(margin + "  "));
 				sb.Append(margin + "  PerformedProcedureStepStartDate\r\n");
 				sb.Append(m_PerformedProcedureStepStartDate.Dump(margin + "  "));
 				sb.Append(margin + "  PerformedProcedureStepStartTime\r\n");
 				sb.Append(m_PerformedProcedureStepStartTime.Dump(margin + "  "));
 				sb.Append(margin + "  PerformedProcedureStepDescription\r\n");
 				sb.Append(m_PerformedProcedureStepDescription.Dump(margin + "  "));
 				sb.Append(margin + "  PerformedProtocolCodeSequence\r\n");
 				sb.Append(m_PerformedProtocolCodeSequence.Dump(margin + "  "));
 				sb.Append(margin + "  CommentsOnThePerformedProcedureStep\r\n");
 				sb.Append(m_CommentsOnThePerformedProcedureStep.Dump(margin + "  "));
 				return sb.ToString();
             }
             catch(Exception e) {
                 // Any exception while building the text is logged at Error level, when that level
                 // is enabled. The method then returns a fixed marker string instead of a partial
                 // dump, so callers never get an exception from here.
                 if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, e);
                 return "*** Dump Error ***";
             }
         }
         /// <summary>
         /// Turns an instance number element into an int for sorting. An empty element counts as 0;
         /// otherwise the value comes from ToInt32 with argument 0, and any exception it throws
         /// reaches the caller.
         /// </summary>
         private int ConvertInstanceNumber(IS val) {
             if(val.Count == 0) {
                 return 0;
             }
             int newValue = val.ToInt32(0);
             return newValue;
         }
 
         /// <summary>
         /// Find proper place to insert image
         /// </summary>
         /// <param name="image">Image Record</param>
         /// <param name="imageList">Ordered List of Images</param>
         private void InsertSortedImage(CImageDirectoryRecord image, DirectoryRecordCollection imageList) {
             // Inserts into a list that is already ordered: the new image goes before the first
             // entry whose instance number is strictly greater, or at the end if there is none.
             // Because ties do not stop the scan, equal numbers keep their arrival order. For
             // example, inserting 3 into 1, 3, 5 stops at index 2 and gives 1, 3, 3, 5, with the
             // new 3 after the old one.
             int instanceNumber = ConvertInstanceNumber(image.InstanceNumber);
 
             // Insert before the first image with a larger instance number
             for(int i = 0; i < imageList.Count; ++i) {
                 // The cast holds because this list receives only image records while sorting is
                 // in progress; any other record type here would throw InvalidCastException.
                 CImageDirectoryRecord next = (CImageDirectoryRecord)imageList[i];
                 int nextInstanceNumber = ConvertInstanceNumber(next.InstanceNumber);
                 if(nextInstanceNumber > instanceNumber) {
                     // Returning right after the insert keeps the image from also being added at
                     // the end.
                     imageList.Insert(i, image);
                     return;
                 }
             }
 
             // Must go on end of list
             imageList.Add(image);
         }
 
         /// <summary>
         /// Add a new child record when adding a composite instance
         /// </summary>
         public DirectoryRecordBase AddComposite(string sopClassUid, string sopInstanceUid, string[] fileId, string fileTransferSyntax) {
             // Create child record based on actual instance type
             DirectoryRecordBase childRecord = null;
             // Chooses the child record type from the SOP Class UID by exact string match. Each
             // listed UID or group of UIDs maps to one Append method, and any UID not listed,
             // including null, falls to the default and becomes an image record. The child is
             // appended to Children before any of its references are set.
             switch (sopClassUid) {
             case "1.2.840.10008.5.1.4.1.1.88.11":
             case "1.2.840.10008.5.1.4.1.1.88.22":
             case "1.2.840.10008.5.1.4.1.1.88.33":
             case "1.2.840.10008.5.1.4.1.1.88.50":
             case "1.2.840.10008.5.1.4.1.1.88.65":
             case "1.2.840.10008.5.1.4.1.1.88.67":
                 childRecord = (DirectoryRecordBase)AppendSRDocument();
                 break;
             case "1.2.840.10008.5.1.4.1.1.481.2":
                 childRecord = (DirectoryRecordBase)AppendRTDose();
                 break;
             case "1.2.840.10008.5.1.4.1.1.481.3":
                 childRecord = (DirectoryRecordBase)AppendRTStructureSet();
                 break;
             case "1.2.840.10008.5.1.4.1.1.481.5":
                 childRecord = (DirectoryRecordBase)AppendRTPlan();
                 break;
             case "1.2.840.10008.5.1.4.1.1.481.4":
             case "1.2.840.10008.5.1.4.1.1.481.6":
             case "1.2.840.10008.5.1.4.1.1.481.7":
                 childRecord = (DirectoryRecordBase)AppendRTTreatment();
                 break;
             case "1.2.840.10008.5.1.4.1.1.11.1":
             case "1.2.840.10008.5.1.4.1.1.11.2":
             case "1.2.840.10008.5.1.4.1.1.11.3":
             case "1.2.840.10008.5.1.4.1.1.11.4":
                 childRecord = (DirectoryRecordBase)AppendPresentation();
                 break;
             case "1.2.840.10008.5.1.4.1.1.9.1.1":
             case "1.2.840.10008.5.1.4.1.1.9.1.2":
             case "1.2.840.10008.5.1.4.1.1.9.1.3":
             case "1.2.840.10008.5.1.4.1.1.9.2.1":
             case "1.2.840.10008.5.1.4.1.1.9.3.1":
             case "1.2.840.10008.5.1.4.1.1.9.4.1":
                 childRecord = (DirectoryRecordBase)AppendWaveform();
                 break;
             case "1.2.840.10008.5.1.4.1.1.88.59":
                 childRecord = (DirectoryRecordBase)AppendKeyObjectDocument();
                 break;
             case "1.2.840.10008.5.1.4.1.1.4.2":
                 childRecord = (DirectoryRecordBase)AppendSpectroscopy();
                 break;
             case "1.2.840.10008.5.1.4.1.1.66":
                 childRecord = (DirectoryRecordBase)AppendRawData();
                 break;
             case "1.2.840.10008.5.1.4.1.1.66.1":
                 childRecord = (DirectoryRecordBase)AppendRegistration();
                 break;
             case "1.2.840.10008.5.1.4.1.1.66.2":
                 childRecord = (DirectoryRecordBase)AppendFiducial();
                 break;
             case "1.2.840.10008.5.1.4.1.1.104.1":
                 childRecord = (DirectoryRecordBase)AppendEncapsulatedDocument();
                 break;
             case "1.2.840.10008.5.1.4.1.1.77.1.5.3":
                 childRecord = (DirectoryRecordBase)AppendStereometricRelationship();
                 break;
             case "1.2.840.10008.5.1.4.1.1.67":
                 childRecord = (DirectoryRecordBase)AppendRealWorldValueMapping();
                 break;
             default:
                 childRecord = (DirectoryRecordBase)AppendImage();
                 break;
             }
             // The log message is built only when Info level is enabled for the subsystem; it
             // names the concrete record type and the instance UID.
             if (LogInfo.Subsystem.CheckLevel(LogLevel.Info)) LogMsg.Info(LogInfo.Subsystem,
                 "Creating new {0} Record for ImageInstance '{1}'",
                 childRecord.GetType().ToString(),
                 sopInstanceUid
                 );
             // A null fileId leaves the referenced file ID unset, and a non-null array with more
             // than 8 entries is refused with ApplicationException. For example, 8 path parts are
             // accepted and 9 throw.
             if (fileId != null) {
                 if (fileId.Length > 8)
                     throw new System.ApplicationException(
                         string.Format("FileId can only contain {0} elements", 8)
                         );
                 // The whole array is passed to the child's ReferencedFileID element in a single
                 // Set call.
                 childRecord.DirectoryRecordSequenceItem.ReferencedFileID.Set(fileId);
             }
             // Each remaining reference is set on the child's directory record item only when its
             // argument is non-null, so a null argument leaves that attribute as the new record
             // created it.
             if(sopClassUid != null) {
                 childRecord.DirectoryRecordSequenceItem.Set_ReferencedSOPClassUIDInFile(sopClassUid);
             }
             if(sopInstanceUid != null) {
                 childRecord.DirectoryRecordSequenceItem.Set_ReferencedSOPInstanceUIDInFile(sopInstanceUid);
             }
             if (fileTransferSyntax != null) {
                 childRecord.DirectoryRecordSequenceItem.Set_ReferencedTransferSyntaxUIDInFile(fileTransferSyntax);
             }
             // Returns the record as its base type; callers that need type-specific fields cast it
             // according to the UID they passed.
             return childRecord;
         }
 
         /// <summary>
         /// Sorts the children in instance number order
         /// </summary>
         public void SortImagesByInstanceNumber() {
             // Rebuilds Children in two parts: image records that have an instance number, kept
             // ascending by InsertSortedImage, followed by every other child. The others are
             // images with no instance number and all non-image records, and they keep their
             // original relative order.
             ArrayList unsortableRecords = new ArrayList();
             DirectoryRecordCollection sortedRecords = new DirectoryRecordCollection();
             foreach (DirectoryRecordBase r in Children) {
                 if (r is CImageDirectoryRecord) {
                     CImageDirectoryRecord image = (CImageDirectoryRecord)r;
                     // Count below 1 means the image has no instance number at all. Such an image
                     // is not treated as number 0; it is moved after the sorted images.
                     if (image.InstanceNumber.Count < 1) {
                         unsortableRecords.Add(r);
                     } else {
                         InsertSortedImage(image, sortedRecords);
                     }
                 } else {
                     unsortableRecords.Add(r);
                 }
             }
             // Adding the held-back records after the loop puts them behind every sorted image.
             // For example, children image 2, a non-image record, then image 1 become image 1,
             // image 2, and then the non-image record.
             foreach (DirectoryRecordBase r in unsortableRecords)
                 sortedRecords.Add(r);
             // Children is assigned the newly built collection. The sort is quadratic in the
             // number of numbered images, since each insertion scans the list from its start.
             Children = sortedRecords;
         }
     }
 }
