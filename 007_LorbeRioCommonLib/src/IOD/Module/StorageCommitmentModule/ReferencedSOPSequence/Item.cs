/*
 * Represents one item of a referenced SOP sequence: five element fields from groups 0x0008 and
 * 0x0088, each with set, get-first and throwing get-first accessors. The constructor runs Create
 * to allocate the fields and mark them all Optional. Read walks the groups of an item's Sequence
 * and hands groups 0x0008 and 0x0088 to their own ReadGroup method, which stores elements by
 * element number. Write fills the Sequence that an SQ's AddItem returns through DoWrite. DoWrite
 * skips DontSend fields, writes ReqEmpty fields even when empty, and writes any other field only
 * when it holds values.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Exceptions;                       // For LorbeRio MissingRequired exception
using ItemBase = LorbeRio.Common.Lib.IOD.Module.ItemBase;
using LogMsg = LorbeRio.Logger.LogMsg;
using LogLevel = LorbeRio.Logger.LogLevel;

namespace LorbeRio.Common.Lib.IOD.Module.StorageCommitmentModule.ReferencedSOPSequence {
  /// <summary>
  /// Every field is allocated in Create with Mandatory set to Optional, so by default DoWrite emits
  /// only fields that hold at least one value.
  /// </summary>
  public class Item : ItemBase {

    // Public accessors for element: 'ReferencedSOPClassUID'
    // Dicom Tag: '(0008, 1150)', Type: '1C'
    UI m_ReferencedSOPClassUID;
    public UI ReferencedSOPClassUID {
      get { return m_ReferencedSOPClassUID; }
    }
    /// <summary>
    /// Replaces any existing values with this one: Empty, then Count = 1, then slot 0. A field
    /// holding two values ends up holding only value.
    /// </summary>
    public void Set_ReferencedSOPClassUID(string value) {
      m_ReferencedSOPClassUID.Empty();
      m_ReferencedSOPClassUID.Count = 1;
      m_ReferencedSOPClassUID[0] = value;
    }
    /// <summary>
    /// Returns defaultValue when Count is 0; when there are several values, only the first is
    /// returned.
    /// </summary>
    public string GetFirst_ReferencedSOPClassUID(string defaultValue) {
      if (m_ReferencedSOPClassUID.Count == 0)
        return defaultValue;
       return m_ReferencedSOPClassUID[0];
    }
    /// <summary>
    /// Throws ApplicationException naming the element when it holds no values.
    /// </summary>
    public string GetFirst_ReferencedSOPClassUID() {
      if (m_ReferencedSOPClassUID.Count == 0)
        throw new ApplicationException("ReferencedSOPClassUID is empty");
       return m_ReferencedSOPClassUID[0];
    }



    // Public accessors for element: 'ReferencedSOPInstanceUID'
    // Dicom Tag: '(0008, 1155)', Type: '1C'
    UI m_ReferencedSOPInstanceUID;
    public UI ReferencedSOPInstanceUID {
      get { return m_ReferencedSOPInstanceUID; }
    }
    public void Set_ReferencedSOPInstanceUID(string value) {
      m_ReferencedSOPInstanceUID.Empty();
      m_ReferencedSOPInstanceUID.Count = 1;
      m_ReferencedSOPInstanceUID[0] = value;
    }
    public string GetFirst_ReferencedSOPInstanceUID(string defaultValue) {
      if (m_ReferencedSOPInstanceUID.Count == 0)
        return defaultValue;
       return m_ReferencedSOPInstanceUID[0];
    }
    public string GetFirst_ReferencedSOPInstanceUID() {
      if (m_ReferencedSOPInstanceUID.Count == 0)
        throw new ApplicationException("ReferencedSOPInstanceUID is empty");
       return m_ReferencedSOPInstanceUID[0];
    }



    // Public accessors for element: 'RetrieveAETitle'
    // Dicom Tag: '(0008, 0054)', Type: '1C'
    AE m_RetrieveAETitle;
    public AE RetrieveAETitle {
      get { return m_RetrieveAETitle; }
    }
    /// <summary>
    /// RetrieveAETitle may be read in with several titles, but this setter always leaves exactly
    /// one and drops the rest.
    /// </summary>
    public void Set_RetrieveAETitle(string value) {
      m_RetrieveAETitle.Empty();
      m_RetrieveAETitle.Count = 1;
      m_RetrieveAETitle[0] = value;
    }
    public string GetFirst_RetrieveAETitle(string defaultValue) {
      if (m_RetrieveAETitle.Count == 0)
        return defaultValue;
       return m_RetrieveAETitle[0];
    }
    public string GetFirst_RetrieveAETitle() {
      if (m_RetrieveAETitle.Count == 0)
        throw new ApplicationException("RetrieveAETitle is empty");
       return m_RetrieveAETitle[0];
    }



    // Public accessors for element: 'StorageMediaFileSetID'
    // Dicom Tag: '(0088, 0130)', Type: '3'
    SH m_StorageMediaFileSetID;
    public SH StorageMediaFileSetID {
      get { return m_StorageMediaFileSetID; }
    }
    public void Set_StorageMediaFileSetID(string value) {
      m_StorageMediaFileSetID.Empty();
      m_StorageMediaFileSetID.Count = 1;
      m_StorageMediaFileSetID[0] = value;
    }
    public string GetFirst_StorageMediaFileSetID(string defaultValue) {
      if (m_StorageMediaFileSetID.Count == 0)
        return defaultValue;
       return m_StorageMediaFileSetID[0];
    }
    public string GetFirst_StorageMediaFileSetID() {
      if (m_StorageMediaFileSetID.Count == 0)
        throw new ApplicationException("StorageMediaFileSetID is empty");
       return m_StorageMediaFileSetID[0];
    }



    // Public accessors for element: 'StorageMediaFileSetUID'
    // Dicom Tag: '(0088, 0140)', Type: '3'
    UI m_StorageMediaFileSetUID;
    public UI StorageMediaFileSetUID {
      get { return m_StorageMediaFileSetUID; }
    }
    public void Set_StorageMediaFileSetUID(string value) {
      m_StorageMediaFileSetUID.Empty();
      m_StorageMediaFileSetUID.Count = 1;
      m_StorageMediaFileSetUID[0] = value;
    }
    public string GetFirst_StorageMediaFileSetUID(string defaultValue) {
      if (m_StorageMediaFileSetUID.Count == 0)
        return defaultValue;
       return m_StorageMediaFileSetUID[0];
    }
    public string GetFirst_StorageMediaFileSetUID() {
      if (m_StorageMediaFileSetUID.Count == 0)
        throw new ApplicationException("StorageMediaFileSetUID is empty");
       return m_StorageMediaFileSetUID[0];
    }


    /// <summary>
    /// Create must run before anything else touches the fields, since the accessors, Read and
    /// DoWrite use them without null checks.
    /// </summary>
    public Item() {
      Create();
    }


    // Create Item
    private void Create() {
      // All five fields are marked Optional here. Changing a field to ReqEmpty would make DoWrite
      // emit it even when empty, and DontSend would keep it out of the output.
      m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
       m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
      m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
       m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
      m_RetrieveAETitle = new AE(DicomTag.RetrieveAETitle);
       m_RetrieveAETitle.Mandatory = Mandatories.Optional;
      m_StorageMediaFileSetID = new SH(DicomTag.StorageMediaFileSetID);
       m_StorageMediaFileSetID.Mandatory = Mandatories.Optional;
      m_StorageMediaFileSetUID = new UI(DicomTag.StorageMediaFileSetUID);
       m_StorageMediaFileSetUID.Mandatory = Mandatories.Optional;
    }



    /// <summary>
    /// The fields are written into the Sequence that outputSq.AddItem returns, not into outputSq
    /// itself.
    /// </summary>
    public void Write(SQ outputSq) {
      Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    }


  public string Dump(string margin) {
  return("Unimplemented");
  }



    public Item CopyTo(Item to) {
            // Each field in the target is replaced by the result of its own Copy(), cast back to
            // the field type; the target's earlier field objects are dropped.
            to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
            to.m_RetrieveAETitle = (AE)m_RetrieveAETitle.Copy();
            to.m_StorageMediaFileSetID = (SH)m_StorageMediaFileSetID.Copy();
            to.m_StorageMediaFileSetUID = (UI)m_StorageMediaFileSetUID.Copy();
      return to;
    }


    public object Copy() {
      // new Item() allocates fields through Create, and CopyTo then overwrites them.
      return CopyTo(new Item());
    }


    // Do Item Write
    public void DoWrite(Sequence outputMsg) {
       
       // ReferencedSOPClassUID
       if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
         if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty
           || m_ReferencedSOPClassUID.Count > 0)
             outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
       
       // ReferencedSOPInstanceUID
       if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
         if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty
           || m_ReferencedSOPInstanceUID.Count > 0)
             outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
       
       // RetrieveAETitle
       if (m_RetrieveAETitle.Mandatory != Mandatories.DontSend)
         if (m_RetrieveAETitle.Mandatory == Mandatories.ReqEmpty
           || m_RetrieveAETitle.Count > 0)
             outputMsg.Add(m_RetrieveAETitle, Sequence.DupFlag.Replace);
       
       // StorageMediaFileSetID
       if (m_StorageMediaFileSetID.Mandatory != Mandatories.DontSend)
         if (m_StorageMediaFileSetID.Mandatory == Mandatories.ReqEmpty
           || m_StorageMediaFileSetID.Count > 0)
             outputMsg.Add(m_StorageMediaFileSetID, Sequence.DupFlag.Replace);
       
       // StorageMediaFileSetUID
       if (m_StorageMediaFileSetUID.Mandatory != Mandatories.DontSend)
         if (m_StorageMediaFileSetUID.Mandatory == Mandatories.ReqEmpty
           || m_StorageMediaFileSetUID.Count > 0)
             outputMsg.Add(m_StorageMediaFileSetUID, Sequence.DupFlag.Replace);
       
    }



    // ReadGroup0008 - Item
    void ReadGroup0008(Group group) {
      // Only elements 0x1150, 0x1155 and 0x0054 of group 0x0008 are kept; other element numbers in
      // this group are ignored.
      foreach (DataElementBase dataElement in group) {
        switch(dataElement.Tag.Element) {
          // T1C:(0008, 1150) 'ReferencedSOPClassUID'
          //  TagName: 'ReferencedSOPClassUID'
          //  ElementVR: 'UI'
          //  ValueMult: '1'
          case 0x1150: {
             Type[] dataTypes = {typeof(UI)};
             // SetDataElement receives the field by ref, so it can assign the incoming element to
             // it, along with the one type accepted for this tag.
             SetDataElement(ref m_ReferencedSOPClassUID, dataElement, dataTypes);
            break;
          }



          // T1C:(0008, 1155) 'ReferencedSOPInstanceUID'
          //  TagName: 'ReferencedSOPInstanceUID'
          //  ElementVR: 'UI'
          //  ValueMult: '1'
          case 0x1155: {
             Type[] dataTypes = {typeof(UI)};
             SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, dataTypes);
            break;
          }



          // T1C:(0008, 0054) 'RetrieveAETitle'
          //  TagName: 'RetrieveAETitle'
          //  ElementVR: 'AE'
          //  ValueMult: '1-n'
          case 0x0054: {
             Type[] dataTypes = {typeof(AE)};
             SetDataElement(ref m_RetrieveAETitle, dataElement, dataTypes);
            break;
          }
        }
      }
    }



    // ReadGroup0088 - Item
    void ReadGroup0088(Group group) {
      // Group 0x0088 supplies only the two storage media fields; any other element number is
      // skipped.
      foreach (DataElementBase dataElement in group) {
        switch(dataElement.Tag.Element) {
          // T3:(0088, 0130) 'StorageMediaFileSetID'
          //  TagName: 'StorageMediaFileSetID'
          //  ElementVR: 'SH'
          //  ValueMult: '1'
          case 0x0130: {
             Type[] dataTypes = {typeof(SH)};
             SetDataElement(ref m_StorageMediaFileSetID, dataElement, dataTypes);
            break;
          }



          // T3:(0088, 0140) 'StorageMediaFileSetUID'
          //  TagName: 'StorageMediaFileSetUID'
          //  ElementVR: 'UI'
          //  ValueMult: '1'
          case 0x0140: {
             Type[] dataTypes = {typeof(UI)};
             SetDataElement(ref m_StorageMediaFileSetUID, dataElement, dataTypes);
            break;
          }
        }
      }
    }



    // Read Item
    public void Read(Sequence inputMsg) {
      // Groups are dispatched by number, and other groups are skipped. Fields not present in
      // inputMsg keep whatever they held before, since Read clears nothing first.
      foreach (Group group in inputMsg) {
        switch (group.GroupNumber) {
          case 0x0008: {
            ReadGroup0008(group);
            break;
          }
          case 0x0088: {
            ReadGroup0088(group);
            break;
          }
        }
      }
     }



    // Validate
    public void Validate() {
      // ValidateCount is called on each field in declaration order; with all fields Optional, what
      // it accepts is decided inside ValidateCount.
      m_ReferencedSOPClassUID.ValidateCount();
      m_ReferencedSOPInstanceUID.ValidateCount();
      m_RetrieveAETitle.ValidateCount();
      m_StorageMediaFileSetID.ValidateCount();
      m_StorageMediaFileSetUID.ValidateCount();
   }


  }
}
