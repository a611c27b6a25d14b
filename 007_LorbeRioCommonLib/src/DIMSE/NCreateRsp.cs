/*
 * Holds the seven command elements of an N-CREATE response as typed element fields, each with the
 * same set, get-first and throwing get-first accessors, and moves them between this object and a
 * Sequence of groups. The constructor runs Create, which gives every field its tag and a Mandatory
 * setting. Read and DoWrite both call the DIMSEBase version before handling the fields here, so
 * base elements are read and written ahead of these. Read hands group 0x0000 to ReadGroup0000,
 * which stores matching elements by element number. CopyTo, Copy, Dump and Validate visit the
 * fields in one fixed order.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Exceptions;                       // For LorbeRio MissingRequired exception
using LogMsg = LorbeRio.Logger.LogMsg;
using LogLevel = LorbeRio.Logger.LogLevel;

namespace LorbeRio.Common.Lib.DIMSE {
  /// <summary>
  /// Every m_ field is allocated in Create before any accessor can run, and the Mandatory value set
  /// there decides whether DoWrite emits a field that holds no values.
  /// </summary>
  public class NCreateRsp : DIMSEBase {

    // Public accessors for element: 'AffectedSOPClassUID'
    // Dicom Tag: '(0000, 0002)', Type: '1'
    UI m_AffectedSOPClassUID;
    public UI AffectedSOPClassUID {
      get { return m_AffectedSOPClassUID; }
    }
    /// <summary>
    /// Replaces whatever values the element held with exactly one: Empty clears it, Count = 1 sizes
    /// it, then slot 0 is filled, so an element holding two values ends with Count 1 holding only
    /// value.
    /// </summary>
    public void Set_AffectedSOPClassUID(string value) {
      m_AffectedSOPClassUID.Empty();
      m_AffectedSOPClassUID.Count = 1;
      m_AffectedSOPClassUID[0] = value;
    }
    /// <summary>
    /// Returns defaultValue instead of throwing when the element has no values; when there are
    /// several values, only the first is returned.
    /// </summary>
    public string GetFirst_AffectedSOPClassUID(string defaultValue) {
      if (m_AffectedSOPClassUID.Count == 0)
        return defaultValue;
       return m_AffectedSOPClassUID[0];
    }
    /// <summary>
    /// Throwing variant: with Count 0 it raises ApplicationException naming the element, so callers
    /// that treat absence as normal should use the defaulting overload.
    /// </summary>
    public string GetFirst_AffectedSOPClassUID() {
      if (m_AffectedSOPClassUID.Count == 0)
        throw new ApplicationException("AffectedSOPClassUID is empty");
       return m_AffectedSOPClassUID[0];
    }



    // Public accessors for element: 'AffectedSOPInstanceUID'
    // Dicom Tag: '(0000, 1000)', Type: '1C'
    UI m_AffectedSOPInstanceUID;
    public UI AffectedSOPInstanceUID {
      get { return m_AffectedSOPInstanceUID; }
    }
    public void Set_AffectedSOPInstanceUID(string value) {
      m_AffectedSOPInstanceUID.Empty();
      m_AffectedSOPInstanceUID.Count = 1;
      m_AffectedSOPInstanceUID[0] = value;
    }
    public string GetFirst_AffectedSOPInstanceUID(string defaultValue) {
      if (m_AffectedSOPInstanceUID.Count == 0)
        return defaultValue;
       return m_AffectedSOPInstanceUID[0];
    }
    public string GetFirst_AffectedSOPInstanceUID() {
      if (m_AffectedSOPInstanceUID.Count == 0)
        throw new ApplicationException("AffectedSOPInstanceUID is empty");
       return m_AffectedSOPInstanceUID[0];
    }



    // Public accessors for element: 'MessageIDBeingRespondedTo'
    // Dicom Tag: '(0000, 0120)', Type: '1'
    US m_MessageIDBeingRespondedTo;
    public US MessageIDBeingRespondedTo {
      get { return m_MessageIDBeingRespondedTo; }
    }
    /// <summary>
    /// Follows the same replace-with-one rule for a ushort; for example,
    /// Set_MessageIDBeingRespondedTo(7) leaves Count 1 and [0] == 7, which DoWrite then writes.
    /// </summary>
    public void Set_MessageIDBeingRespondedTo(ushort value) {
      m_MessageIDBeingRespondedTo.Empty();
      m_MessageIDBeingRespondedTo.Count = 1;
      m_MessageIDBeingRespondedTo[0] = value;
    }
    public ushort GetFirst_MessageIDBeingRespondedTo(ushort defaultValue) {
      if (m_MessageIDBeingRespondedTo.Count == 0)
        return defaultValue;
       return m_MessageIDBeingRespondedTo[0];
    }
    public ushort GetFirst_MessageIDBeingRespondedTo() {
      if (m_MessageIDBeingRespondedTo.Count == 0)
        throw new ApplicationException("MessageIDBeingRespondedTo is empty");
       return m_MessageIDBeingRespondedTo[0];
    }



    // Public accessors for element: 'Status'
    // Dicom Tag: '(0000, 0900)', Type: '1'
    US m_Status;
    public US Status {
      get { return m_Status; }
    }
    /// <summary>
    /// Setting Status, even to 0, makes Count 1, so DoWrite writes it; a Status that was never set
    /// or read stays at Count 0 and is left out of the output.
    /// </summary>
    public void Set_Status(ushort value) {
      m_Status.Empty();
      m_Status.Count = 1;
      m_Status[0] = value;
    }
    public ushort GetFirst_Status(ushort defaultValue) {
      if (m_Status.Count == 0)
        return defaultValue;
       return m_Status[0];
    }
    public ushort GetFirst_Status() {
      if (m_Status.Count == 0)
        throw new ApplicationException("Status is empty");
       return m_Status[0];
    }



    // Public accessors for element: 'OffendingElement'
    // Dicom Tag: '(0000, 0901)', Type: '3'
    AT m_OffendingElement;
    public AT OffendingElement {
      get { return m_OffendingElement; }
    }
    /// <summary>
    /// Only one tag can be set through this method; because Empty runs first, any tags read into
    /// this element earlier are dropped.
    /// </summary>
    public void Set_OffendingElement(AT.AttributeTag value) {
      m_OffendingElement.Empty();
      m_OffendingElement.Count = 1;
      m_OffendingElement[0] = value;
    }
    public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_OffendingElement(LorbeRio.Common.Lib.DataElement.AT.AttributeTag defaultValue) {
      if (m_OffendingElement.Count == 0)
        return defaultValue;
       return m_OffendingElement[0];
    }
    public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_OffendingElement() {
      if (m_OffendingElement.Count == 0)
        throw new ApplicationException("OffendingElement is empty");
       return m_OffendingElement[0];
    }



    // Public accessors for element: 'ErrorComment'
    // Dicom Tag: '(0000, 0902)', Type: '3'
    LO m_ErrorComment;
    public LO ErrorComment {
      get { return m_ErrorComment; }
    }
    public void Set_ErrorComment(string value) {
      m_ErrorComment.Empty();
      m_ErrorComment.Count = 1;
      m_ErrorComment[0] = value;
    }
    public string GetFirst_ErrorComment(string defaultValue) {
      if (m_ErrorComment.Count == 0)
        return defaultValue;
       return m_ErrorComment[0];
    }
    public string GetFirst_ErrorComment() {
      if (m_ErrorComment.Count == 0)
        throw new ApplicationException("ErrorComment is empty");
       return m_ErrorComment[0];
    }



    // Public accessors for element: 'AttributeIdentifierList'
    // Dicom Tag: '(0000, 1005)', Type: '3'
    AT m_AttributeIdentifierList;
    public AT AttributeIdentifierList {
      get { return m_AttributeIdentifierList; }
    }
    /// <summary>
    /// Like Set_OffendingElement, this keeps a single tag and drops any list read in earlier.
    /// </summary>
    public void Set_AttributeIdentifierList(AT.AttributeTag value) {
      m_AttributeIdentifierList.Empty();
      m_AttributeIdentifierList.Count = 1;
      m_AttributeIdentifierList[0] = value;
    }
    public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList(LorbeRio.Common.Lib.DataElement.AT.AttributeTag defaultValue) {
      if (m_AttributeIdentifierList.Count == 0)
        return defaultValue;
       return m_AttributeIdentifierList[0];
    }
    public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList() {
      if (m_AttributeIdentifierList.Count == 0)
        throw new ApplicationException("AttributeIdentifierList is empty");
       return m_AttributeIdentifierList[0];
    }


    /// <summary>
    /// Passes 0x8140 and false to DIMSEBase, then builds the fields. Create must run before any
    /// accessor, Read or DoWrite, since those use the fields without null checks.
    /// </summary>
    public NCreateRsp() : base(0x8140, false) {
      Create();
    }


    // Create Item
    private void Create() {
      // Each field gets its DicomTag here. Four are marked Req and three Optional, and DoWrite
      // reads these settings when it decides what to emit.
      m_AffectedSOPClassUID = new UI(DicomTag.AffectedSOPClassUID);
       m_AffectedSOPClassUID.Mandatory = Mandatories.Req;
      m_AffectedSOPInstanceUID = new UI(DicomTag.AffectedSOPInstanceUID);
       m_AffectedSOPInstanceUID.Mandatory = Mandatories.Req;
      m_MessageIDBeingRespondedTo = new US(DicomTag.MessageIDBeingRespondedTo);
       m_MessageIDBeingRespondedTo.Mandatory = Mandatories.Req;
      m_Status = new US(DicomTag.Status);
       m_Status.Mandatory = Mandatories.Req;
      m_OffendingElement = new AT(DicomTag.OffendingElement);
       m_OffendingElement.Mandatory = Mandatories.Optional;
      m_ErrorComment = new LO(DicomTag.ErrorComment);
       m_ErrorComment.Mandatory = Mandatories.Optional;
      m_AttributeIdentifierList = new AT(DicomTag.AttributeIdentifierList);
       m_AttributeIdentifierList.Mandatory = Mandatories.Optional;
    }



    // Validate
    public void Validate() {
      // Calls ValidateCount on each field, one after another in declaration order; what counts as
      // valid is decided inside ValidateCount.
      m_AffectedSOPClassUID.ValidateCount();
      m_AffectedSOPInstanceUID.ValidateCount();
      m_MessageIDBeingRespondedTo.ValidateCount();
      m_Status.ValidateCount();
      m_OffendingElement.ValidateCount();
      m_ErrorComment.ValidateCount();
      m_AttributeIdentifierList.ValidateCount();
   }



    // ReadGroup0000 - NCreateRsp
    void ReadGroup0000(Group group) {
      // Elements are matched by element number alone, because Read passes only group 0x0000 here.
      // Element numbers not listed fall through the switch and are ignored.
      foreach (DataElementBase dataElement in group) {
        switch(dataElement.Tag.Element) {
          // T1:(0000, 0002) 'AffectedSOPClassUID'
          //  TagName: 'AffectedSOPClassUID'
          //  ElementVR: 'UI'
          //  ValueMult: '1'
          case 0x0002: {
             // SetDataElement receives the field by ref, so it can assign a new element object to
             // it, along with the types accepted for this tag.
             Type[] dataTypes = {typeof(UI)};
             SetDataElement(ref m_AffectedSOPClassUID, dataElement, dataTypes);
            break;
          }



          // T1:(0000, 1000) 'AffectedSOPInstanceUID'
          //  TagName: 'AffectedSOPInstanceUID'
          //  ElementVR: 'UI'
          //  ValueMult: '1'
          case 0x1000: {
             Type[] dataTypes = {typeof(UI)};
             SetDataElement(ref m_AffectedSOPInstanceUID, dataElement, dataTypes);
            break;
          }



          // T1:(0000, 0120) 'MessageIDBeingRespondedTo'
          //  TagName: 'MessageIDBeingRespondedTo'
          //  ElementVR: 'US'
          //  ValueMult: '1'
          case 0x0120: {
             Type[] dataTypes = {typeof(US)};
             SetDataElement(ref m_MessageIDBeingRespondedTo, dataElement, dataTypes);
            break;
          }



          // T1:(0000, 0900) 'Status'
          //  TagName: 'Status'
          //  ElementVR: 'US'
          //  ValueMult: '1'
          case 0x0900: {
             Type[] dataTypes = {typeof(US)};
             SetDataElement(ref m_Status, dataElement, dataTypes);
            break;
          }



          // T3:(0000, 0901) 'OffendingElement'
          //  TagName: 'OffendingElement'
          //  ElementVR: 'AT'
          //  ValueMult: '1-n'
          case 0x0901: {
             // OffendingElement may carry several tags, so the element read here can hold more
             // values than the single one Set_OffendingElement writes.
             Type[] dataTypes = {typeof(AT)};
             SetDataElement(ref m_OffendingElement, dataElement, dataTypes);
            break;
          }



          // T3:(0000, 0902) 'ErrorComment'
          //  TagName: 'ErrorComment'
          //  ElementVR: 'LO'
          //  ValueMult: '1'
          case 0x0902: {
             Type[] dataTypes = {typeof(LO)};
             SetDataElement(ref m_ErrorComment, dataElement, dataTypes);
            break;
          }



          // T3:(0000, 1005) 'AttributeIdentifierList'
          //  TagName: 'AttributeIdentifierList'
          //  ElementVR: 'AT'
          //  ValueMult: '1-n'
          case 0x1005: {
             Type[] dataTypes = {typeof(AT)};
             SetDataElement(ref m_AttributeIdentifierList, dataElement, dataTypes);
            break;
          }
        }
      }
    }



    public override void Read(
       Sequence inputMsg, bool checkDataFlag) {
      // Base elements are read first. After that, only group 0x0000 is scanned here, and every
      // other group number is skipped.
      base.Read(inputMsg, checkDataFlag);
      foreach (Group group in inputMsg) {
        switch (group.GroupNumber) {
          case 0x0000: {
            ReadGroup0000(group);
            break;
          }
        }
      }
     }



  public override void DoWrite(Sequence outputMsg) {
       // The base elements go into outputMsg before this class's fields. Each field below follows
       // one rule: DontSend is never written, ReqEmpty is written even with no values, and any
       // other setting is written only when Count > 0. For example, Status set to 0 has Count 1
       // and is written, while an ErrorComment never set stays at Count 0 and is skipped.
       base.DoWrite(outputMsg);

       // AffectedSOPClassUID
       if (m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
         if (m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty
           || m_AffectedSOPClassUID.Count > 0)
             outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
       
       // AffectedSOPInstanceUID
       if (m_AffectedSOPInstanceUID.Mandatory != Mandatories.DontSend)
         if (m_AffectedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty
           || m_AffectedSOPInstanceUID.Count > 0)
             outputMsg.Add(m_AffectedSOPInstanceUID, Sequence.DupFlag.Replace);
       
       // MessageIDBeingRespondedTo
       if (m_MessageIDBeingRespondedTo.Mandatory != Mandatories.DontSend)
         if (m_MessageIDBeingRespondedTo.Mandatory == Mandatories.ReqEmpty
           || m_MessageIDBeingRespondedTo.Count > 0)
             outputMsg.Add(m_MessageIDBeingRespondedTo, Sequence.DupFlag.Replace);
       
       // Status
       if (m_Status.Mandatory != Mandatories.DontSend)
         if (m_Status.Mandatory == Mandatories.ReqEmpty
           || m_Status.Count > 0)
             outputMsg.Add(m_Status, Sequence.DupFlag.Replace);
       
       // OffendingElement
       if (m_OffendingElement.Mandatory != Mandatories.DontSend)
         if (m_OffendingElement.Mandatory == Mandatories.ReqEmpty
           || m_OffendingElement.Count > 0)
             outputMsg.Add(m_OffendingElement, Sequence.DupFlag.Replace);
       
       // ErrorComment
       if (m_ErrorComment.Mandatory != Mandatories.DontSend)
         if (m_ErrorComment.Mandatory == Mandatories.ReqEmpty
           || m_ErrorComment.Count > 0)
             outputMsg.Add(m_ErrorComment, Sequence.DupFlag.Replace);
       
       // AttributeIdentifierList
       if (m_AttributeIdentifierList.Mandatory != Mandatories.DontSend)
         if (m_AttributeIdentifierList.Mandatory == Mandatories.ReqEmpty
           || m_AttributeIdentifierList.Count > 0)
             outputMsg.Add(m_AttributeIdentifierList, Sequence.DupFlag.Replace);
       
    }


    public NCreateRsp CopyTo(NCreateRsp to) {
       // The base part is copied first. Each field is then replaced by the result of its own
       // Copy(), cast back to the field's type.
       base.CopyTo(to);
       to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
       to.m_AffectedSOPInstanceUID = (UI)m_AffectedSOPInstanceUID.Copy();
       to.m_MessageIDBeingRespondedTo = (US)m_MessageIDBeingRespondedTo.Copy();
       to.m_Status = (US)m_Status.Copy();
       to.m_OffendingElement = (AT)m_OffendingElement.Copy();
       to.m_ErrorComment = (LO)m_ErrorComment.Copy();
       to.m_AttributeIdentifierList = (AT)m_AttributeIdentifierList.Copy();
       return to;
    }


    public override object Copy() {
      // The new object's constructor builds fields through Create, and CopyTo then overwrites
      // every one of them.
      return CopyTo(new NCreateRsp());
    }


  public string Dump(string margin) {
    try {
      // Each field gets a label line at margin plus two spaces, ending in CRLF, followed by its
      // own Dump indented by the same extra two spaces.
      StringBuilder sb = new StringBuilder();
      sb.Append(margin + "  AffectedSOPClassUID\r\n");
      sb.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
      sb.Append(margin + "  AffectedSOPInstanceUID\r\n");
      sb.Append(m_AffectedSOPInstanceUID.Dump(margin + "  "));
      sb.Append(margin + "  MessageIDBeingRespondedTo\r\n");
      sb.Append(m_MessageIDBeingRespondedTo.Dump(margin + "  "));
      sb.Append(margin + "  Status\r\n");
      sb.Append(m_Status.Dump(margin + "  "));
      sb.Append(margin + "  OffendingElement\r\n");
      sb.Append(m_OffendingElement.Dump(margin + "  "));
      sb.Append(margin + "  ErrorComment\r\n");
      sb.Append(m_ErrorComment.Dump(margin + "  "));
      sb.Append(margin + "  AttributeIdentifierList\r\n");
      sb.Append(m_AttributeIdentifierList.Dump(margin + "  "));
      return (sb.ToString());
    }
    catch (Exception ex) {
      // Any exception raised while building the text is logged when the Error level is on, and the
      // caller receives a fixed marker string instead of a partial dump.
      if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, ex);
      return ("*** Dump Error ***");
    }
  }
  }
}
