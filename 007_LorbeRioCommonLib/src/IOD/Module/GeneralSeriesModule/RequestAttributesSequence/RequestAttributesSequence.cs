/*
 * Maps one item of a request-attributes sequence to and from the library's data-element model.
 * Eleven private fields hold the item's values: seven plain elements (SH, UI, LO) and four nested
 * sequence collections. Callers fill the fields through the Set_ and GetAppend_ methods, or
 * through Read, which walks an incoming Sequence group by group and dispatches each element to its
 * field by group and element number. Write appends a new item to an SQ and DoWrite emits each
 * field into it, subject to the field's Mandatory setting. Copy and CopyTo clone an item, and
 * Validate runs each field's own check in field order.
 */
using System;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence
{
  #region class RequestAttributesSequence.Item
  /// <summary>
  /// One item of the sequence; the constructor calls Create, so every field holds an object before
  /// any accessor, Read or Write runs.
  /// </summary>
  public class Item : ItemBase
  {
    #region Private members
    /// <summary>
    /// Plain elements hold a list of string values addressed by index and sized through Count; the
    /// accessors below treat index 0 as the item's value.
    /// </summary>
    SH                 m_RequestedProcedureID;
    SH                 m_AccessionNumber;
    UI                 m_StudyInstanceUID;
    /// <summary>
    /// Nested sequences are stored as collections of their own Item type; they are read and written
    /// through the collection's Read and Write rather than through SetDataElement and
    /// outputMsg.Add.
    /// </summary>
    ReferencedStudySequence.Collection  m_ReferencedStudySequence;
    LO                 m_RequestedProcedureDescription;
    RequestedProcedureCodeSequence.Collection  m_RequestedProcedureCodeSequence;
    LO                 m_ReasonForTheRequestedProcedure;
    ReasonForRequestedProcedureCodeSequence.Collection  m_ReasonForRequestedProcedureCodeSequence;
    SH                 m_ScheduledProcedureStepID;
    LO                 m_ScheduledProcedureStepDescription;
    ScheduledProtocolCodeSequence.Collection  m_ScheduledProtocolCodeSequence;

    #endregion

    #region Public Properties
  	/// <summary>
  	/// Returns the live field object, so changes made through it show up in later DoWrite and
  	/// Validate calls; CopyTo and Read can swap the object out, so a reference held from earlier
  	/// may stop being the item's field.
  	/// </summary>
  	public  SH  RequestedProcedureID
    {
      get{   return m_RequestedProcedureID; }
    }
    /// <summary>
    /// Clears all existing values and then stores exactly one, so an element that held two values
    /// ends with Count 1 and value [0] equal to the argument; a null argument is passed on to the
    /// indexer unchecked.
    /// </summary>
    public void Set_RequestedProcedureID(string value)
    {
  		m_RequestedProcedureID.Empty();
  		m_RequestedProcedureID.Count = 1;
  		m_RequestedProcedureID[0] = value;
    }
    /// <summary>
    /// Returns defaultValue when Count is 0; otherwise returns the first value and ignores any
    /// later ones.
    /// </summary>
    public string GetFirst_RequestedProcedureID(string defaultValue)
    {
      if (m_RequestedProcedureID.Count == 0)
      {
        return defaultValue;
      }
      return m_RequestedProcedureID[0];
    }
    /// <summary>
    /// Same lookup as the overload above, but an empty element raises ApplicationException instead
    /// of returning a default, so callers must be sure the field was set or read first.
    /// </summary>
    public string GetFirst_RequestedProcedureID()
    {
      if (m_RequestedProcedureID.Count == 0)
      {
        throw new System.ApplicationException("RequestedProcedureID is empty");
      }
      return m_RequestedProcedureID[0];
    }
    
  	public  SH  AccessionNumber
    {
      get{   return m_AccessionNumber; }
    }
    public void Set_AccessionNumber(string value)
    {
  		m_AccessionNumber.Empty();
  		m_AccessionNumber.Count = 1;
  		m_AccessionNumber[0] = value;
    }
    public string GetFirst_AccessionNumber(string defaultValue)
    {
      if (m_AccessionNumber.Count == 0)
      {
        return defaultValue;
      }
      return m_AccessionNumber[0];
    }
    public string GetFirst_AccessionNumber()
    {
      if (m_AccessionNumber.Count == 0)
      {
        throw new System.ApplicationException("AccessionNumber is empty");
      }
      return m_AccessionNumber[0];
    }
    
  	/// <summary>
  	/// Same set and get pattern as the SH fields, over a UI element.
  	/// </summary>
  	public  UI  StudyInstanceUID
    {
      get{   return m_StudyInstanceUID; }
    }
    public void Set_StudyInstanceUID(string value)
    {
  		m_StudyInstanceUID.Empty();
  		m_StudyInstanceUID.Count = 1;
  		m_StudyInstanceUID[0] = value;
    }
    public string GetFirst_StudyInstanceUID(string defaultValue)
    {
      if (m_StudyInstanceUID.Count == 0)
      {
        return defaultValue;
      }
      return m_StudyInstanceUID[0];
    }
    public string GetFirst_StudyInstanceUID()
    {
      if (m_StudyInstanceUID.Count == 0)
      {
        throw new System.ApplicationException("StudyInstanceUID is empty");
      }
      return m_StudyInstanceUID[0];
    }
    
  	public  ReferencedStudySequence.Collection  ReferencedStudySequence
    {
      get{   return m_ReferencedStudySequence; }
    }
    /// <summary>
    /// Appends a new entry only when the collection is empty and then returns entry 0, so repeated
    /// calls hand back the same entry and never grow the collection past one; to add further
    /// entries, use the collection property directly.
    /// </summary>
    public ReferencedStudySequence.Item  GetAppend_ReferencedStudySequence()
    {
      if (m_ReferencedStudySequence.Count == 0)
      {
        m_ReferencedStudySequence.Append();
      }
      return m_ReferencedStudySequence[0];
    }
    public ReferencedStudySequence.Item GetFirst_ReferencedStudySequence()
    {
      if (m_ReferencedStudySequence.Count == 0)
      {
        throw new System.ApplicationException("ReferencedStudySequence is empty");
      }
      return m_ReferencedStudySequence[0];
    }
    /// <summary>
    /// The default is returned as given and is not added to the collection, so edits to it never
    /// reach DoWrite.
    /// </summary>
    public ReferencedStudySequence.Item GetFirst_ReferencedStudySequence(ReferencedStudySequence.Item defaultValue)
    {
      if (m_ReferencedStudySequence.Count == 0)
      {
        return defaultValue;
      }
      return m_ReferencedStudySequence[0];
    }
    
  	public  LO  RequestedProcedureDescription
    {
      get{   return m_RequestedProcedureDescription; }
    }
    public void Set_RequestedProcedureDescription(string value)
    {
  		m_RequestedProcedureDescription.Empty();
  		m_RequestedProcedureDescription.Count = 1;
  		m_RequestedProcedureDescription[0] = value;
    }
    public string GetFirst_RequestedProcedureDescription(string defaultValue)
    {
      if (m_RequestedProcedureDescription.Count == 0)
      {
        return defaultValue;
      }
      return m_RequestedProcedureDescription[0];
    }
    public string GetFirst_RequestedProcedureDescription()
    {
      if (m_RequestedProcedureDescription.Count == 0)
      {
        throw new System.ApplicationException("RequestedProcedureDescription is empty");
      }
      return m_RequestedProcedureDescription[0];
    }
    
  	/// <summary>
  	/// Same GetAppend and GetFirst pattern as ReferencedStudySequence, over the requested procedure
  	/// code collection.
  	/// </summary>
  	public  RequestedProcedureCodeSequence.Collection  RequestedProcedureCodeSequence
    {
      get{   return m_RequestedProcedureCodeSequence; }
    }
    public RequestedProcedureCodeSequence.Item  GetAppend_RequestedProcedureCodeSequence()
    {
      if (m_RequestedProcedureCodeSequence.Count == 0)
      {
        m_RequestedProcedureCodeSequence.Append();
      }
      return m_RequestedProcedureCodeSequence[0];
    }
    public RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence()
    {
      if (m_RequestedProcedureCodeSequence.Count == 0)
      {
        throw new System.ApplicationException("RequestedProcedureCodeSequence is empty");
      }
      return m_RequestedProcedureCodeSequence[0];
    }
    public RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence(RequestedProcedureCodeSequence.Item defaultValue)
    {
      if (m_RequestedProcedureCodeSequence.Count == 0)
      {
        return defaultValue;
      }
      return m_RequestedProcedureCodeSequence[0];
    }
    
  	public  LO  ReasonForTheRequestedProcedure
    {
      get{   return m_ReasonForTheRequestedProcedure; }
    }
    public void Set_ReasonForTheRequestedProcedure(string value)
    {
  		m_ReasonForTheRequestedProcedure.Empty();
  		m_ReasonForTheRequestedProcedure.Count = 1;
  		m_ReasonForTheRequestedProcedure[0] = value;
    }
    public string GetFirst_ReasonForTheRequestedProcedure(string defaultValue)
    {
      if (m_ReasonForTheRequestedProcedure.Count == 0)
      {
        return defaultValue;
      }
      return m_ReasonForTheRequestedProcedure[0];
    }
    public string GetFirst_ReasonForTheRequestedProcedure()
    {
      if (m_ReasonForTheRequestedProcedure.Count == 0)
      {
        throw new System.ApplicationException("ReasonForTheRequestedProcedure is empty");
      }
      return m_ReasonForTheRequestedProcedure[0];
    }
    
  	public  ReasonForRequestedProcedureCodeSequence.Collection  ReasonForRequestedProcedureCodeSequence
    {
      get{   return m_ReasonForRequestedProcedureCodeSequence; }
    }
    public ReasonForRequestedProcedureCodeSequence.Item  GetAppend_ReasonForRequestedProcedureCodeSequence()
    {
      if (m_ReasonForRequestedProcedureCodeSequence.Count == 0)
      {
        m_ReasonForRequestedProcedureCodeSequence.Append();
      }
      return m_ReasonForRequestedProcedureCodeSequence[0];
    }
    public ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence()
    {
      if (m_ReasonForRequestedProcedureCodeSequence.Count == 0)
      {
        throw new System.ApplicationException("ReasonForRequestedProcedureCodeSequence is empty");
      }
      return m_ReasonForRequestedProcedureCodeSequence[0];
    }
    public ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence(ReasonForRequestedProcedureCodeSequence.Item defaultValue)
    {
      if (m_ReasonForRequestedProcedureCodeSequence.Count == 0)
      {
        return defaultValue;
      }
      return m_ReasonForRequestedProcedureCodeSequence[0];
    }
    
  	/// <summary>
  	/// This field and RequestedProcedureID are the only two that Create marks Req; all other plain
  	/// elements are Optional.
  	/// </summary>
  	public  SH  ScheduledProcedureStepID
    {
      get{   return m_ScheduledProcedureStepID; }
    }
    public void Set_ScheduledProcedureStepID(string value)
    {
  		m_ScheduledProcedureStepID.Empty();
  		m_ScheduledProcedureStepID.Count = 1;
  		m_ScheduledProcedureStepID[0] = value;
    }
    public string GetFirst_ScheduledProcedureStepID(string defaultValue)
    {
      if (m_ScheduledProcedureStepID.Count == 0)
      {
        return defaultValue;
      }
      return m_ScheduledProcedureStepID[0];
    }
    public string GetFirst_ScheduledProcedureStepID()
    {
      if (m_ScheduledProcedureStepID.Count == 0)
      {
        throw new System.ApplicationException("ScheduledProcedureStepID is empty");
      }
      return m_ScheduledProcedureStepID[0];
    }
    
  	public  LO  ScheduledProcedureStepDescription
    {
      get{   return m_ScheduledProcedureStepDescription; }
    }
    public void Set_ScheduledProcedureStepDescription(string value)
    {
  		m_ScheduledProcedureStepDescription.Empty();
  		m_ScheduledProcedureStepDescription.Count = 1;
  		m_ScheduledProcedureStepDescription[0] = value;
    }
    public string GetFirst_ScheduledProcedureStepDescription(string defaultValue)
    {
      if (m_ScheduledProcedureStepDescription.Count == 0)
      {
        return defaultValue;
      }
      return m_ScheduledProcedureStepDescription[0];
    }
    public string GetFirst_ScheduledProcedureStepDescription()
    {
      if (m_ScheduledProcedureStepDescription.Count == 0)
      {
        throw new System.ApplicationException("ScheduledProcedureStepDescription is empty");
      }
      return m_ScheduledProcedureStepDescription[0];
    }
    
  	/// <summary>
  	/// The last sequence field; like the other three collections, its Mandatory value is never set
  	/// here, so DoWrite uses whatever the collection starts with.
  	/// </summary>
  	public  ScheduledProtocolCodeSequence.Collection  ScheduledProtocolCodeSequence
    {
      get{   return m_ScheduledProtocolCodeSequence; }
    }
    public ScheduledProtocolCodeSequence.Item  GetAppend_ScheduledProtocolCodeSequence()
    {
      if (m_ScheduledProtocolCodeSequence.Count == 0)
      {
        m_ScheduledProtocolCodeSequence.Append();
      }
      return m_ScheduledProtocolCodeSequence[0];
    }
    public ScheduledProtocolCodeSequence.Item GetFirst_ScheduledProtocolCodeSequence()
    {
      if (m_ScheduledProtocolCodeSequence.Count == 0)
      {
        throw new System.ApplicationException("ScheduledProtocolCodeSequence is empty");
      }
      return m_ScheduledProtocolCodeSequence[0];
    }
    public ScheduledProtocolCodeSequence.Item GetFirst_ScheduledProtocolCodeSequence(ScheduledProtocolCodeSequence.Item defaultValue)
    {
      if (m_ScheduledProtocolCodeSequence.Count == 0)
      {
        return defaultValue;
      }
      return m_ScheduledProtocolCodeSequence[0];
    }
    
    #endregion

    /// <summary>
    /// Building the fields in the constructor is what lets the accessors, Read and DoWrite use them
    /// without null checks.
    /// </summary>
    public Item()
    {
      Create();
    }

    #region Private methods


    /// <summary>
    /// Creates each plain element with its DicomTag and sets its Mandatory level, which DoWrite
    /// later consults. It also creates an empty collection for each nested sequence.
    /// </summary>
    void  Create()
    {
      m_RequestedProcedureID = new SH(DicomTag.RequestedProcedureID);
      // Marked Req, yet DoWrite still leaves it out while its Count is 0; only ReqEmpty forces
      // output of an empty element.
      m_RequestedProcedureID.Mandatory = DataElement.Mandatories.Req;
      m_AccessionNumber = new SH(DicomTag.AccessionNumber);
      m_AccessionNumber.Mandatory = DataElement.Mandatories.Optional;
      m_StudyInstanceUID = new UI(DicomTag.StudyInstanceUID);
      m_StudyInstanceUID.Mandatory = DataElement.Mandatories.Optional;
      // Collections are created without a Mandatory assignment.
      m_ReferencedStudySequence = new ReferencedStudySequence.Collection();
      m_RequestedProcedureDescription = new LO(DicomTag.RequestedProcedureDescription);
      m_RequestedProcedureDescription.Mandatory = DataElement.Mandatories.Optional;
      m_RequestedProcedureCodeSequence = new RequestedProcedureCodeSequence.Collection();
      m_ReasonForTheRequestedProcedure = new LO(DicomTag.ReasonForTheRequestedProcedure);
      m_ReasonForTheRequestedProcedure.Mandatory = DataElement.Mandatories.Optional;
      m_ReasonForRequestedProcedureCodeSequence = new ReasonForRequestedProcedureCodeSequence.Collection();
      m_ScheduledProcedureStepID = new SH(DicomTag.ScheduledProcedureStepID);
      m_ScheduledProcedureStepID.Mandatory = DataElement.Mandatories.Req;
      m_ScheduledProcedureStepDescription = new LO(DicomTag.ScheduledProcedureStepDescription);
      m_ScheduledProcedureStepDescription.Mandatory = DataElement.Mandatories.Optional;
      m_ScheduledProtocolCodeSequence = new ScheduledProtocolCodeSequence.Collection();
    }


    #endregion



    #region ItemBase members
    /// <summary>
    /// Adds a fresh item to the output SQ and fills it through DoWrite, so each call adds one more
    /// item to outputSq even if this object was written before.
    /// </summary>
    public void  Write(DataElement.SQ outputSq)
    {
      DataElement.Sequence    outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    }
    public string Dump(string margin)
    {
      return "Unimplemented";
    }


    /// <summary>
    /// Reassigns every field of the target to the result of this item's field Copy, so the target's
    /// earlier field objects are dropped rather than filled. The target is returned for chaining.
    /// </summary>
    public  Item  CopyTo(Item to)
    {
      // Plain elements' Copy results are cast back to the element's concrete type; the collection
      // Copy calls need no cast.
      to.m_RequestedProcedureID = (SH)m_RequestedProcedureID.Copy();
      to.m_AccessionNumber = (SH)m_AccessionNumber.Copy();
      to.m_StudyInstanceUID = (UI)m_StudyInstanceUID.Copy();
      to.m_ReferencedStudySequence = m_ReferencedStudySequence.Copy();
      to.m_RequestedProcedureDescription = (LO)m_RequestedProcedureDescription.Copy();
      to.m_RequestedProcedureCodeSequence = m_RequestedProcedureCodeSequence.Copy();
      to.m_ReasonForTheRequestedProcedure = (LO)m_ReasonForTheRequestedProcedure.Copy();
      to.m_ReasonForRequestedProcedureCodeSequence = m_ReasonForRequestedProcedureCodeSequence.Copy();
      to.m_ScheduledProcedureStepID = (SH)m_ScheduledProcedureStepID.Copy();
      to.m_ScheduledProcedureStepDescription = (LO)m_ScheduledProcedureStepDescription.Copy();
      to.m_ScheduledProtocolCodeSequence = m_ScheduledProtocolCodeSequence.Copy();
      
      return to;
    }
    /// <summary>
    /// The new Item's Create has already built fields, and CopyTo immediately replaces all of them.
    /// </summary>
    public  object  Copy()
    {
      return CopyTo(new Item());
    }
        
    /// <summary>
    /// Emits the fields in declaration order, not in tag order. Each field goes through the same
    /// two tests: a DontSend field is never written, and otherwise it is written when marked
    /// ReqEmpty or when it holds at least one value.
    /// </summary>
    public void DoWrite(DataElement.Sequence outputMsg)
    {
      #region [RequestedProcedureID].Write
      if (m_RequestedProcedureID.Mandatory != DataElement.Mandatories.DontSend)
      {
        // For example, Optional with Count 0 is skipped, ReqEmpty with Count 0 is written empty,
        // Req with Count 2 is written, and DontSend with Count 3 is skipped by the outer test.
        if (m_RequestedProcedureID.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_RequestedProcedureID.Count > 0)
        {
          // Plain elements go into outputMsg with the Replace duplicate flag.
          outputMsg.Add(m_RequestedProcedureID, DataElement.Sequence.DupFlag.Replace);
        }
      }
      #endregion
      #region [AccessionNumber].Write
      if (m_AccessionNumber.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_AccessionNumber.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_AccessionNumber.Count > 0)
        {
          outputMsg.Add(m_AccessionNumber, DataElement.Sequence.DupFlag.Replace);
        }
      }
      #endregion
      #region [StudyInstanceUID].Write
      if (m_StudyInstanceUID.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_StudyInstanceUID.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_StudyInstanceUID.Count > 0)
        {
          outputMsg.Add(m_StudyInstanceUID, DataElement.Sequence.DupFlag.Replace);
        }
      }
      #endregion
      #region [ReferencedStudySequence].Write
      if (m_ReferencedStudySequence.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_ReferencedStudySequence.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_ReferencedStudySequence.Count > 0)
        {
          // A sequence writes itself into outputMsg through its collection's Write instead of
          // being passed to outputMsg.Add.
          m_ReferencedStudySequence.Write(outputMsg);
        }
      }
      #endregion
      #region [RequestedProcedureDescription].Write
      if (m_RequestedProcedureDescription.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_RequestedProcedureDescription.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_RequestedProcedureDescription.Count > 0)
        {
          outputMsg.Add(m_RequestedProcedureDescription, DataElement.Sequence.DupFlag.Replace);
        }
      }
      #endregion
      #region [RequestedProcedureCodeSequence].Write
      if (m_RequestedProcedureCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_RequestedProcedureCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_RequestedProcedureCodeSequence.Count > 0)
        {
          m_RequestedProcedureCodeSequence.Write(outputMsg);
        }
      }
      #endregion
      #region [ReasonForTheRequestedProcedure].Write
      if (m_ReasonForTheRequestedProcedure.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_ReasonForTheRequestedProcedure.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_ReasonForTheRequestedProcedure.Count > 0)
        {
          outputMsg.Add(m_ReasonForTheRequestedProcedure, DataElement.Sequence.DupFlag.Replace);
        }
      }
      #endregion
      #region [ReasonForRequestedProcedureCodeSequence].Write
      if (m_ReasonForRequestedProcedureCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_ReasonForRequestedProcedureCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_ReasonForRequestedProcedureCodeSequence.Count > 0)
        {
          m_ReasonForRequestedProcedureCodeSequence.Write(outputMsg);
        }
      }
      #endregion
      #region [ScheduledProcedureStepID].Write
      if (m_ScheduledProcedureStepID.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepID.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_ScheduledProcedureStepID.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepID, DataElement.Sequence.DupFlag.Replace);
        }
      }
      #endregion
      #region [ScheduledProcedureStepDescription].Write
      if (m_ScheduledProcedureStepDescription.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepDescription.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_ScheduledProcedureStepDescription.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepDescription, DataElement.Sequence.DupFlag.Replace);
        }
      }
      #endregion
      #region [ScheduledProtocolCodeSequence].Write
      if (m_ScheduledProtocolCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_ScheduledProtocolCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty ||
            m_ScheduledProtocolCodeSequence.Count > 0)
        {
          m_ScheduledProtocolCodeSequence.Write(outputMsg);
        }
      }
      #endregion
    }

    /// <summary>
    /// Handles group 0x0040, which holds four of this item's elements. By the switch below, element
    /// 0x1001 goes to RequestedProcedureID, 0x1002 to ReasonForTheRequestedProcedure, 0x0009 to
    /// ScheduledProcedureStepID and 0x0007 to ScheduledProcedureStepDescription. Elements 0x100a
    /// and 0x0008 go to the two code sequences.
    /// </summary>
    private void ReadGroup0040(DataElement.Group group)
    {
      foreach(DataElement.DataElementBase element in group)
      {
        // Only the element number is switched on; the group is already fixed by the caller's
        // dispatch in Read.
        ushort elementId = element.Tag.Element;
        switch(elementId)
        {
          case 0x1001:
          {
            // The field is passed by ref with SH as the single listed type, so SetDataElement may
            // replace the field object itself.
            SetDataElement(ref m_RequestedProcedureID, element, new Type[]{typeof(SH)});
          }
          break;
          case 0x1002:
          {
            SetDataElement(ref m_ReasonForTheRequestedProcedure, element, new Type[]{typeof(LO)});
          }
          break;
          case 0x100a:
          {
            // An element at a sequence's number that is not an SQ is ignored, leaving the
            // collection as it was.
            if (element is DataElement.SQ)
            {
              m_ReasonForRequestedProcedureCodeSequence.Read((DataElement.SQ)element);
            }
          }
          break;
          case 0x0009:
          {
            SetDataElement(ref m_ScheduledProcedureStepID, element, new Type[]{typeof(SH)});
          }
          break;
          case 0x0007:
          {
            SetDataElement(ref m_ScheduledProcedureStepDescription, element, new Type[]{typeof(LO)});
          }
          break;
          case 0x0008:
          {
            if (element is DataElement.SQ)
            {
              m_ScheduledProtocolCodeSequence.Read((DataElement.SQ)element);
            }
          }
          break;
          // Element numbers not listed here are skipped without error.
          default: break;
        }
      }
    }
    /// <summary>
    /// Group 0x0008 supplies AccessionNumber at 0x0050 and the referenced study sequence at 0x1110.
    /// </summary>
    private void ReadGroup0008(DataElement.Group group)
    {
      foreach(DataElement.DataElementBase element in group)
      {
        ushort elementId = element.Tag.Element;
        switch(elementId)
        {
          case 0x0050:
          {
            SetDataElement(ref m_AccessionNumber, element, new Type[]{typeof(SH)});
          }
          break;
          case 0x1110:
          {
            if (element is DataElement.SQ)
            {
              m_ReferencedStudySequence.Read((DataElement.SQ)element);
            }
          }
          break;
          default: break;
        }
      }
    }
    /// <summary>
    /// Group 0x0020 supplies StudyInstanceUID at 0x000d, the only element of this item read from
    /// this group.
    /// </summary>
    private void ReadGroup0020(DataElement.Group group)
    {
      foreach(DataElement.DataElementBase element in group)
      {
        ushort elementId = element.Tag.Element;
        switch(elementId)
        {
          case 0x000d:
          {
            SetDataElement(ref m_StudyInstanceUID, element, new Type[]{typeof(UI)});
          }
          break;
          default: break;
        }
      }
    }
    /// <summary>
    /// Group 0x0032 supplies RequestedProcedureDescription at 0x1060 and the requested procedure
    /// code sequence at 0x1064.
    /// </summary>
    private void ReadGroup0032(DataElement.Group group)
    {
      foreach(DataElement.DataElementBase element in group)
      {
        ushort elementId = element.Tag.Element;
        switch(elementId)
        {
          case 0x1060:
          {
            SetDataElement(ref m_RequestedProcedureDescription, element, new Type[]{typeof(LO)});
          }
          break;
          case 0x1064:
          {
            if (element is DataElement.SQ)
            {
              m_RequestedProcedureCodeSequence.Read((DataElement.SQ)element);
            }
          }
          break;
          default: break;
        }
      }
    }

    /// <summary>
    /// Reads into the existing fields without clearing them first, so fields whose elements are
    /// absent from inputMsg keep their earlier values. Each group is dispatched to the helper for
    /// its group number.
    /// </summary>
    public void Read(DataElement.Sequence inputMsg)
    {
      foreach(DataElement.Group group in inputMsg)
      {
        // Groups other than 0x0040, 0x0008, 0x0020 and 0x0032 fall to the default case and are
        // ignored.
        switch(group.GroupNumber)
        {
          case 0x0040:
          {
            ReadGroup0040(group);
          }
          break;
          case 0x0008:
          {
            ReadGroup0008(group);
          }
          break;
          case 0x0020:
          {
            ReadGroup0020(group);
          }
          break;
          case 0x0032:
          {
            ReadGroup0032(group);
          }
          break;
          default: break;
        }
      }
    }
    #endregion

    #region Validate
    /// <summary>
    /// Calls ValidateCount on each plain element and Validate on each collection, in field order.
    /// Any exception raised by one of those calls stops the remaining checks.
    /// </summary>
    public void Validate()
    {
      m_RequestedProcedureID.ValidateCount();
      m_AccessionNumber.ValidateCount();
      m_StudyInstanceUID.ValidateCount();
      // Collections validate themselves, which includes their own entries as far as their Validate
      // goes.
      m_ReferencedStudySequence.Validate();
      m_RequestedProcedureDescription.ValidateCount();
      m_RequestedProcedureCodeSequence.Validate();
      m_ReasonForTheRequestedProcedure.ValidateCount();
      m_ReasonForRequestedProcedureCodeSequence.Validate();
      m_ScheduledProcedureStepID.ValidateCount();
      m_ScheduledProcedureStepDescription.ValidateCount();
      m_ScheduledProtocolCodeSequence.Validate();
    }
    #endregion
  }
  #endregion

}
