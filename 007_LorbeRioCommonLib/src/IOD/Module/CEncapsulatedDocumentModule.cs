/*
 * Holds the values of an encapsulated-document module as typed DICOM data elements and moves them
 * between this object and a DICOM data set. The constructor builds each element with its tag and
 * Mandatory setting. Read walks the incoming data set group by group and hands each recognised
 * element to SetDataElement, or to the collection's own Read for the two sequences. DoWrite sends
 * the values back out, using each field's Mandatory setting and value count to decide what to
 * emit. CopyTo and Copy duplicate the module field by field, and Dump renders an indented text
 * listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LogSystem = LorbeRio.Logger.LogMsg;

namespace LorbeRio.Common.Lib.IOD.Module {
    public class CEncapsulatedDocumentModule : IODModuleBase {
       /// <summary>
       /// Each value field below follows one pattern: it is created in Create, exposed through a
       /// read-only property so callers can reach the element itself, and managed through a Set_
       /// method and two GetFirst_ overloads.
       /// </summary>
       DataElement.IS m_InstanceNumber;
       public DataElement.IS InstanceNumber { get { return m_InstanceNumber; } }
       /// <summary>
       /// Replaces whatever values the element held with exactly one. Empty clears it, Count = 1
       /// makes room for slot 0, and the value is stored there, so calling it twice leaves only the
       /// second value.
       /// </summary>
       public void Set_InstanceNumber(string value) { 
         m_InstanceNumber.Empty();
         m_InstanceNumber.Count = 1;
         m_InstanceNumber[0] = value;
       }
       /// <summary>
       /// Returns the first value, or defaultValue when the element has no values, so callers can
       /// read an optional element without catching an exception.
       /// </summary>
       public string GetFirst_InstanceNumber(string defaultValue) { 
         if (m_InstanceNumber.Count == 0) return(defaultValue);
         return m_InstanceNumber[0];
       }
       /// <summary>
       /// For values the caller requires: an element with Count 0 raises ApplicationException
       /// naming the element instead of returning a default.
       /// </summary>
       public string GetFirst_InstanceNumber() { 
         if (m_InstanceNumber.Count == 0) throw new ApplicationException("InstanceNumber is empty");
         return m_InstanceNumber[0];
       }

       DataElement.DA m_ContentDate;
       public DataElement.DA ContentDate { get { return m_ContentDate; } }
       /// <summary>
       /// Same replace-with-one-value pattern, taking a DicomDateTime. The ContentTime (TM) and
       /// AcquisitionDatetime (DT) setters below take the same DicomDateTime type.
       /// </summary>
       public void Set_ContentDate(DataElement.DicomDateTime value) { 
         m_ContentDate.Empty();
         m_ContentDate.Count = 1;
         m_ContentDate[0] = value;
       }
       public DataElement.DicomDateTime GetFirst_ContentDate(DataElement.DicomDateTime defaultValue) { 
         if (m_ContentDate.Count == 0) return(defaultValue);
         return m_ContentDate[0];
       }
       public DataElement.DicomDateTime GetFirst_ContentDate() { 
         if (m_ContentDate.Count == 0) throw new ApplicationException("ContentDate is empty");
         return m_ContentDate[0];
       }

       DataElement.TM m_ContentTime;
       public DataElement.TM ContentTime { get { return m_ContentTime; } }
       public void Set_ContentTime(DataElement.DicomDateTime value) { 
         m_ContentTime.Empty();
         m_ContentTime.Count = 1;
         m_ContentTime[0] = value;
       }
       public DataElement.DicomDateTime GetFirst_ContentTime(DataElement.DicomDateTime defaultValue) { 
         if (m_ContentTime.Count == 0) return(defaultValue);
         return m_ContentTime[0];
       }
       public DataElement.DicomDateTime GetFirst_ContentTime() { 
         if (m_ContentTime.Count == 0) throw new ApplicationException("ContentTime is empty");
         return m_ContentTime[0];
       }

       DataElement.DT m_AcquisitionDatetime;
       public DataElement.DT AcquisitionDatetime { get { return m_AcquisitionDatetime; } }
       public void Set_AcquisitionDatetime(DataElement.DicomDateTime value) { 
         m_AcquisitionDatetime.Empty();
         m_AcquisitionDatetime.Count = 1;
         m_AcquisitionDatetime[0] = value;
       }
       public DataElement.DicomDateTime GetFirst_AcquisitionDatetime(DataElement.DicomDateTime defaultValue) { 
         if (m_AcquisitionDatetime.Count == 0) return(defaultValue);
         return m_AcquisitionDatetime[0];
       }
       public DataElement.DicomDateTime GetFirst_AcquisitionDatetime() { 
         if (m_AcquisitionDatetime.Count == 0) throw new ApplicationException("AcquisitionDatetime is empty");
         return m_AcquisitionDatetime[0];
       }

       DataElement.CS m_BurnedInAnnotation;
       public DataElement.CS BurnedInAnnotation { get { return m_BurnedInAnnotation; } }
       public void Set_BurnedInAnnotation(string value) { 
         m_BurnedInAnnotation.Empty();
         m_BurnedInAnnotation.Count = 1;
         m_BurnedInAnnotation[0] = value;
       }
       public string GetFirst_BurnedInAnnotation(string defaultValue) { 
         if (m_BurnedInAnnotation.Count == 0) return(defaultValue);
         return m_BurnedInAnnotation[0];
       }
       public string GetFirst_BurnedInAnnotation() { 
         if (m_BurnedInAnnotation.Count == 0) throw new ApplicationException("BurnedInAnnotation is empty");
         return m_BurnedInAnnotation[0];
       }

       /// <summary>
       /// Sequence-valued attribute held as a collection of items rather than a data element, so it
       /// has no Set_ method; Create does not assign its Mandatory setting.
       /// </summary>
       EncapsulatedDocumentModule.SourceInstanceSequence.Collection m_SourceInstanceSequence;
       public EncapsulatedDocumentModule.SourceInstanceSequence.Collection SourceInstanceSequence { get { return m_SourceInstanceSequence; } }

       /// <summary>
       /// Returns item 0, appending a new empty item only when the collection is empty. Repeated
       /// calls return that same item and never add a second, so further items have to be added
       /// through the collection's Append.
       /// </summary>
       public EncapsulatedDocumentModule.SourceInstanceSequence.Item GetAppend_SourceInstanceSequence() { 
         if (m_SourceInstanceSequence.Count == 0)
           m_SourceInstanceSequence.Append();
         return m_SourceInstanceSequence[0];
       }
       public EncapsulatedDocumentModule.SourceInstanceSequence.Item GetFirst_SourceInstanceSequence() { 
         if (m_SourceInstanceSequence.Count == 0) throw new ApplicationException("SourceInstanceSequence is empty");
         return m_SourceInstanceSequence[0];
       }
       public EncapsulatedDocumentModule.SourceInstanceSequence.Item GetFirst_SourceInstanceSequence(EncapsulatedDocumentModule.SourceInstanceSequence.Item defaultValue) { 
         if (m_SourceInstanceSequence.Count == 0) return(defaultValue);
         return m_SourceInstanceSequence[0];
       }

       DataElement.ST m_DocumentTitle;
       public DataElement.ST DocumentTitle { get { return m_DocumentTitle; } }
       public void Set_DocumentTitle(string value) { 
         m_DocumentTitle.Empty();
         m_DocumentTitle.Count = 1;
         m_DocumentTitle[0] = value;
       }
       public string GetFirst_DocumentTitle(string defaultValue) { 
         if (m_DocumentTitle.Count == 0) return(defaultValue);
         return m_DocumentTitle[0];
       }
       public string GetFirst_DocumentTitle() { 
         if (m_DocumentTitle.Count == 0) throw new ApplicationException("DocumentTitle is empty");
         return m_DocumentTitle[0];
       }

       EncapsulatedDocumentModule.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
       public EncapsulatedDocumentModule.ConceptNameCodeSequence.Collection ConceptNameCodeSequence { get { return m_ConceptNameCodeSequence; } }

       /// <summary>
       /// Same get-or-create behaviour for the concept name code sequence: an empty collection
       /// gains one new Item, otherwise the existing item 0 is returned unchanged.
       /// </summary>
       public EncapsulatedDocumentModule.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence() { 
         if (m_ConceptNameCodeSequence.Count == 0)
           m_ConceptNameCodeSequence.Append();
         return m_ConceptNameCodeSequence[0];
       }
       public EncapsulatedDocumentModule.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence() { 
         if (m_ConceptNameCodeSequence.Count == 0) throw new ApplicationException("ConceptNameCodeSequence is empty");
         return m_ConceptNameCodeSequence[0];
       }
       public EncapsulatedDocumentModule.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(EncapsulatedDocumentModule.ConceptNameCodeSequence.Item defaultValue) { 
         if (m_ConceptNameCodeSequence.Count == 0) return(defaultValue);
         return m_ConceptNameCodeSequence[0];
       }

       DataElement.CS m_VerificationFlag;
       public DataElement.CS VerificationFlag { get { return m_VerificationFlag; } }
       public void Set_VerificationFlag(string value) { 
         m_VerificationFlag.Empty();
         m_VerificationFlag.Count = 1;
         m_VerificationFlag[0] = value;
       }
       public string GetFirst_VerificationFlag(string defaultValue) { 
         if (m_VerificationFlag.Count == 0) return(defaultValue);
         return m_VerificationFlag[0];
       }
       public string GetFirst_VerificationFlag() { 
         if (m_VerificationFlag.Count == 0) throw new ApplicationException("VerificationFlag is empty");
         return m_VerificationFlag[0];
       }

       DataElement.LO m_MIMETypeOfEncapsulatedDocument;
       public DataElement.LO MIMETypeOfEncapsulatedDocument { get { return m_MIMETypeOfEncapsulatedDocument; } }
       public void Set_MIMETypeOfEncapsulatedDocument(string value) { 
         m_MIMETypeOfEncapsulatedDocument.Empty();
         m_MIMETypeOfEncapsulatedDocument.Count = 1;
         m_MIMETypeOfEncapsulatedDocument[0] = value;
       }
       public string GetFirst_MIMETypeOfEncapsulatedDocument(string defaultValue) { 
         if (m_MIMETypeOfEncapsulatedDocument.Count == 0) return(defaultValue);
         return m_MIMETypeOfEncapsulatedDocument[0];
       }
       public string GetFirst_MIMETypeOfEncapsulatedDocument() { 
         if (m_MIMETypeOfEncapsulatedDocument.Count == 0) throw new ApplicationException("MIMETypeOfEncapsulatedDocument is empty");
         return m_MIMETypeOfEncapsulatedDocument[0];
       }

       /// <summary>
       /// Holds the document bytes. Unlike the other value fields it has no Set_ or GetFirst_
       /// helpers, so callers work on the OB element through the property.
       /// </summary>
       DataElement.OB m_EncapsulatedDocument;
       public DataElement.OB EncapsulatedDocument { get { return m_EncapsulatedDocument; } }
    /// <summary>
    /// Builds each element with a combined tag whose high part is the group and whose low 16 bits
    /// are the element number. For example, 0x420011 is group 0x0042, element 0x0011, the pair that
    /// ReadGroup0042 matches. Mandatory is set on every data element here and later decides what
    /// DoWrite emits; the two sequence collections are created without setting it.
    /// </summary>
    private void Create(){
           m_InstanceNumber = new DataElement.IS(0x200013);
           m_InstanceNumber.Mandatory = DataElement.Mandatories.Req;
           m_ContentDate = new DataElement.DA(0x080023);
           m_ContentDate.Mandatory = DataElement.Mandatories.ReqEmpty;
           m_ContentTime = new DataElement.TM(0x080033);
           m_ContentTime.Mandatory = DataElement.Mandatories.ReqEmpty;
           m_AcquisitionDatetime = new DataElement.DT(0x08002A);
           m_AcquisitionDatetime.Mandatory = DataElement.Mandatories.ReqEmpty;
           m_BurnedInAnnotation = new DataElement.CS(0x280301);
           m_BurnedInAnnotation.Mandatory = DataElement.Mandatories.Req;
           m_SourceInstanceSequence = new EncapsulatedDocumentModule.SourceInstanceSequence.Collection();
           m_DocumentTitle = new DataElement.ST(0x420010);
           m_DocumentTitle.Mandatory = DataElement.Mandatories.ReqEmpty;
           m_ConceptNameCodeSequence = new EncapsulatedDocumentModule.ConceptNameCodeSequence.Collection();
           m_VerificationFlag = new DataElement.CS(0x40A493);
           m_VerificationFlag.Mandatory = DataElement.Mandatories.Optional;
           m_MIMETypeOfEncapsulatedDocument = new DataElement.LO(0x420012);
           m_MIMETypeOfEncapsulatedDocument.Mandatory = DataElement.Mandatories.Req;
           m_EncapsulatedDocument = new DataElement.OB(0x420011);
           m_EncapsulatedDocument.Mandatory = DataElement.Mandatories.Req;
    }
    /// <summary>
    /// Every field is created before the object is returned, so the accessors and Read never meet a
    /// null field.
    /// </summary>
    public CEncapsulatedDocumentModule() { 
      Create();
    }
    /// <summary>
    /// Checks each element through its own ValidateCount and each sequence through its collection's
    /// Validate, which validates every item in turn. This method returns nothing itself, so any
    /// failure can only come out of those calls.
    /// </summary>
    public void Validate(){
       m_InstanceNumber.ValidateCount();
       m_ContentDate.ValidateCount();
       m_ContentTime.ValidateCount();
       m_AcquisitionDatetime.ValidateCount();
       m_BurnedInAnnotation.ValidateCount();
       m_SourceInstanceSequence.Validate();
       m_DocumentTitle.ValidateCount();
       m_ConceptNameCodeSequence.Validate();
       m_VerificationFlag.ValidateCount();
       m_MIMETypeOfEncapsulatedDocument.ValidateCount();
       m_EncapsulatedDocument.ValidateCount();
    }
  /// <summary>
  /// Copies the element numbered 0x0013 in this group into m_InstanceNumber and skips every other
  /// element in the group. SetDataElement is given the array of element classes accepted for that
  /// field.
  /// </summary>
  private void ReadGroup0020(DataElement.Group group){
   ushort us;
   foreach (DataElement.DataElementBase de in group) {
     DataElement.DicomTag tag = de.Tag;
     us = tag.Element;
     if (us == 0x0013){
      Type[] theTypes = { typeof(DataElement.IS) };
       SetDataElement(ref m_InstanceNumber, de, theTypes);
     }
   }
 }
 /// <summary>
 /// Group 0x0008 carries three of the module's values, and the switch picks each one by element
 /// number. Each case declares its own type array under a distinct name because all sections of a
 /// C# switch share one scope.
 /// </summary>
 private void ReadGroup0008(DataElement.Group group){
   ushort us;
   foreach (DataElement.DataElementBase de in group) {
     DataElement.DicomTag tag = de.Tag;
     us = tag.Element;
     switch(us){
     case 0x0023:
      Type[] theTypes = { typeof(DataElement.DA) };
       SetDataElement(ref m_ContentDate, de, theTypes);
       break;
     case 0x0033:
      Type[] theTypes2 = { typeof(DataElement.TM) };
       SetDataElement(ref m_ContentTime, de, theTypes2);
       break;
     case 0x002A:
      Type[] theTypes3 = { typeof(DataElement.DT) };
       SetDataElement(ref m_AcquisitionDatetime, de, theTypes3);
       break;
     }
   }
 }
 /// <summary>
 /// Only element 0x0301 of group 0x0028 belongs to this module; everything else in the group is
 /// ignored.
 /// </summary>
 private void ReadGroup0028(DataElement.Group group){
   ushort us;
   foreach (DataElement.DataElementBase de in group) {
     DataElement.DicomTag tag = de.Tag;
     us = tag.Element;
     if (us == 0x0301){
      Type[] theTypes = { typeof(DataElement.CS) };
       SetDataElement(ref m_BurnedInAnnotation, de, theTypes);
     }
   }
 }
 /// <summary>
 /// Group 0x0042 mixes one sequence with three plain elements. Element 0x0013 is read only when it
 /// really is an SQ; an element of any other class at that tag is dropped rather than passed to
 /// SetDataElement.
 /// </summary>
 private void ReadGroup0042(DataElement.Group group){
   ushort us;
   foreach (DataElement.DataElementBase de in group) {
     DataElement.DicomTag tag = de.Tag;
     us = tag.Element;
     switch(us){
     case 0x0013:
      if (de is DataElement.SQ) {
        m_SourceInstanceSequence.Read((DataElement.SQ)de);                                                                    
    }
       break;
     case 0x0010:
      Type[] theTypes = { typeof(DataElement.ST) };
       SetDataElement(ref m_DocumentTitle, de, theTypes);
       break;
     case 0x0012:
      Type[] theTypes2 = { typeof(DataElement.LO) };
       SetDataElement(ref m_MIMETypeOfEncapsulatedDocument, de, theTypes2);
       break;
     case 0x0011:
      Type[] theTypes3 = { typeof(DataElement.OB) };
       SetDataElement(ref m_EncapsulatedDocument, de, theTypes3);
       break;
     }
   }
 }
 /// <summary>
 /// Group 0x0040 carries the concept name code sequence at 0xA043 and the verification flag at
 /// 0xA493.
 /// </summary>
 private void ReadGroup0040(DataElement.Group group){
   ushort us;
   foreach (DataElement.DataElementBase de in group) {
     DataElement.DicomTag tag = de.Tag;
     us = tag.Element;
     switch(us){
     case 0xA043:
      if (de is DataElement.SQ) {
        // Collection.Read adds one Item per nested data set and keeps the items already present,
        // so reading into an already filled module accumulates entries unless Clear is called
        // first.
        m_ConceptNameCodeSequence.Read((DataElement.SQ)de);                                                                    
    }
       break;
     case 0xA493:
      Type[] theTypes = { typeof(DataElement.CS) };
       SetDataElement(ref m_VerificationFlag, de, theTypes);
       break;
     }
   }
 }
 /// <summary>
 /// Entry point for parsing. The base class reads its share first, then each group is dispatched by
 /// group number to its ReadGroup method. Groups with other numbers are skipped, and fields whose
 /// tags are absent from the input keep their current values.
 /// </summary>
 public override void Read(DataElement.Sequence inputMsg){
   base.Read(inputMsg);
   ushort us;
   foreach (DataElement.Group group in inputMsg) {
     us = group.GroupNumber;
     switch(us){
     case 0x0020:
      ReadGroup0020(group);
       break;
     case 0x0008:
      ReadGroup0008(group);
       break;
     case 0x0028:
      ReadGroup0028(group);
       break;
     case 0x0042:
      ReadGroup0042(group);
       break;
     case 0x0040:
      ReadGroup0040(group);
       break;
     }
   }
 }
 /// <summary>
 /// Writes after the base class, applying one rule per field. Nothing is written when Mandatory is
 /// DontSend; otherwise the field is written when Mandatory is ReqEmpty, even with no values, or
 /// when it holds at least one value. With the settings from Create, ContentDate (ReqEmpty) goes
 /// out even when empty, VerificationFlag (Optional) only once set, and an empty InstanceNumber
 /// (Req) is not added.
 /// </summary>
 public override void DoWrite(DataElement.Sequence outputMsg){
     base.DoWrite(outputMsg);
     if (m_InstanceNumber.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_InstanceNumber.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_InstanceNumber.Count > 0))
         outputMsg.Add(m_InstanceNumber, DataElement.Sequence.DupFlag.Replace);
     }
     if (m_ContentDate.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_ContentDate.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContentDate.Count > 0))
         outputMsg.Add(m_ContentDate, DataElement.Sequence.DupFlag.Replace);
     }
     if (m_ContentTime.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_ContentTime.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContentTime.Count > 0))
         outputMsg.Add(m_ContentTime, DataElement.Sequence.DupFlag.Replace);
     }
     if (m_AcquisitionDatetime.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_AcquisitionDatetime.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_AcquisitionDatetime.Count > 0))
         outputMsg.Add(m_AcquisitionDatetime, DataElement.Sequence.DupFlag.Replace);
     }
     if (m_BurnedInAnnotation.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_BurnedInAnnotation.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_BurnedInAnnotation.Count > 0))
         outputMsg.Add(m_BurnedInAnnotation, DataElement.Sequence.DupFlag.Replace);
     }
     // The sequence collections follow the same rule but add themselves to the output through
     // their own Write method instead of outputMsg.Add.
     if (m_SourceInstanceSequence.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_SourceInstanceSequence.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_SourceInstanceSequence.Count > 0))
         m_SourceInstanceSequence.Write(outputMsg);
     }
     if (m_DocumentTitle.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_DocumentTitle.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_DocumentTitle.Count > 0))
         outputMsg.Add(m_DocumentTitle, DataElement.Sequence.DupFlag.Replace);
     }
     if (m_ConceptNameCodeSequence.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_ConceptNameCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ConceptNameCodeSequence.Count > 0))
         m_ConceptNameCodeSequence.Write(outputMsg);
     }
     if (m_VerificationFlag.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_VerificationFlag.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_VerificationFlag.Count > 0))
         outputMsg.Add(m_VerificationFlag, DataElement.Sequence.DupFlag.Replace);
     }
     if (m_MIMETypeOfEncapsulatedDocument.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_MIMETypeOfEncapsulatedDocument.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_MIMETypeOfEncapsulatedDocument.Count > 0))
         outputMsg.Add(m_MIMETypeOfEncapsulatedDocument, DataElement.Sequence.DupFlag.Replace);
     }
     if (m_EncapsulatedDocument.Mandatory != DataElement.Mandatories.DontSend) {
       if ((m_EncapsulatedDocument.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_EncapsulatedDocument.Count > 0))
         outputMsg.Add(m_EncapsulatedDocument, DataElement.Sequence.DupFlag.Replace);
     }
 }
 /// <summary>
 /// Fills an existing module. Base state is copied first, then each field of to is replaced with
 /// the result of Copy on this module's field, so to no longer holds the elements it had before.
 /// The same to object is returned so calls can be chained.
 /// </summary>
 public CEncapsulatedDocumentModule CopyTo(CEncapsulatedDocumentModule to){
            base.CopyTo(to);
           to.m_InstanceNumber = (DataElement.IS) m_InstanceNumber.Copy();
           to.m_ContentDate = (DataElement.DA) m_ContentDate.Copy();
           to.m_ContentTime = (DataElement.TM) m_ContentTime.Copy();
           to.m_AcquisitionDatetime = (DataElement.DT) m_AcquisitionDatetime.Copy();
           to.m_BurnedInAnnotation = (DataElement.CS) m_BurnedInAnnotation.Copy();
           to.m_SourceInstanceSequence = m_SourceInstanceSequence.Copy();
           to.m_DocumentTitle = (DataElement.ST) m_DocumentTitle.Copy();
           to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
           to.m_VerificationFlag = (DataElement.CS) m_VerificationFlag.Copy();
           to.m_MIMETypeOfEncapsulatedDocument = (DataElement.LO) m_MIMETypeOfEncapsulatedDocument.Copy();
           to.m_EncapsulatedDocument = (DataElement.OB) m_EncapsulatedDocument.Copy();
           return to; 
     }
     /// <summary>
     /// The new module runs Create in its constructor, and CopyTo then overwrites every field that
     /// Create built.
     /// </summary>
     public override object Copy() { 
       return this.CopyTo(new CEncapsulatedDocumentModule()); 
     }
        /// <summary>
        /// Produces an indented listing: each field's name on its own line at margin plus two
        /// spaces, followed by that field's own Dump at the same deeper margin.
        /// </summary>
        public string Dump(string margin) {
            try {
                StringBuilder ioDmp = new StringBuilder();
                ioDmp.Append(margin + "  InstanceNumber\r\n");
                ioDmp.Append(m_InstanceNumber.Dump(margin + "  "));
                ioDmp.Append(margin + "  ContentDate\r\n");
                ioDmp.Append(m_ContentDate.Dump(margin + "  "));
                ioDmp.Append(margin + "  ContentTime\r\n");
                ioDmp.Append(m_ContentTime.Dump(margin + "  "));
                ioDmp.Append(margin + "  AcquisitionDatetime\r\n");
                ioDmp.Append(m_AcquisitionDatetime.Dump(margin + "  "));
                ioDmp.Append(margin + "  BurnedInAnnotation\r\n");
                ioDmp.Append(m_BurnedInAnnotation.Dump(margin + "  "));
                ioDmp.Append(margin + "  SourceInstanceSequence\r\n");
                ioDmp.Append(m_SourceInstanceSequence.Dump(margin + "  "));
                ioDmp.Append(margin + "  DocumentTitle\r\n");
                ioDmp.Append(m_DocumentTitle.Dump(margin + "  "));
                ioDmp.Append(margin + "  ConceptNameCodeSequence\r\n");
                ioDmp.Append(m_ConceptNameCodeSequence.Dump(margin + "  "));
                ioDmp.Append(margin + "  VerificationFlag\r\n");
                ioDmp.Append(m_VerificationFlag.Dump(margin + "  "));
                ioDmp.Append(margin + "  MIMETypeOfEncapsulatedDocument\r\n");
                ioDmp.Append(m_MIMETypeOfEncapsulatedDocument.Dump(margin + "  "));
                ioDmp.Append(margin + "  EncapsulatedDocument\r\n");
                ioDmp.Append(m_EncapsulatedDocument.Dump(margin + "  "));
                return ioDmp.ToString();
                }
             catch (Exception ex) {
                // Any exception is logged when error-level logging is enabled, and the fixed error
                // text below is returned instead of a partial listing.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) { LogSystem.Error(LogInfo.Subsystem, ex); }
            }
            return "*** Dump Error ***";
        }}
}
