/*
 * Holds one item of a scheduled procedure step sequence as a set of typed data elements, and moves
 * it between in-memory fields and a Sequence of grouped elements. Create builds every element with
 * its tag and marks it Optional, and the Set_, GetFirst_ and GetAppend_ members then read and
 * change those fields in place. Read walks an input Sequence group by group and hands each
 * recognized tag to the matching field. DoWrite emits the fields back in declaration order, and
 * Write wraps that output in a new item of an SQ. CopyTo and Copy duplicate every field, and
 * Validate checks each one in turn.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using PhysicianIdSeq = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledPerformingPhysicianIdentificationSequence;
using ProtocolCodeSeq = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence
{
  /// <summary>
  /// Item keeps fifteen plain data elements and two nested item collections. All seventeen are
  /// private fields reachable only through getters, so callers change values through the element
  /// objects rather than by replacing fields.
  /// </summary>
  public class Item : ItemBase
  {
    /// <summary>
    /// Each plain field is created once in Create. After that it is replaced only by CopyTo, or by
    /// Read's SetDataElement calls, which take it by ref and so may swap it.
    /// </summary>
    private AE m_ScheduledStationAETitle;
    private SH m_ScheduledStationName;
    private SH m_ScheduledProcedureStepLocation;
    private DA m_ScheduledProcedureStepStartDate;
    private TM m_ScheduledProcedureStepStartTime;
    private DA m_ScheduledProcedureStepEndDate;
    private TM m_ScheduledProcedureStepEndTime;
    private PN m_ScheduledPerformingPhysiciansName;
    /// <summary>
    /// The two collection fields hold nested sequence items; unlike the plain elements, they are
    /// read, written and validated through the collection's own Read, Write and Validate calls.
    /// </summary>
    private PhysicianIdSeq.Collection m_ScheduledPerformingPhysicianIdentificationSequence;
    private LO m_ScheduledProcedureStepDescription;
    private ProtocolCodeSeq.Collection m_ScheduledProtocolCodeSequence;
    private SH m_ScheduledProcedureStepID;
    private CS m_ScheduledProcedureStepStatus;
    private LT m_CommentsOnTheScheduledProcedureStep;
    private CS m_Modality;
    private LO m_RequestedContrastAgent;
    private LO m_PreMedication;
    /// <summary>
    /// The getter hands out the live element, so edits made through it, such as to Count, an index
    /// or Mandatory, change what this item writes later.
    /// </summary>
    public AE ScheduledStationAETitle { get { return m_ScheduledStationAETitle; } }
    /// <summary>
    /// Set_ drops whatever values the element held and leaves exactly one. For example, an element
    /// holding two titles ends with Count 1 and the new value at index 0. Every other Set_ member
    /// below follows the same three steps in the same order.
    /// </summary>
    public void Set_ScheduledStationAETitle(string value) { m_ScheduledStationAETitle.Empty(); m_ScheduledStationAETitle.Count = 1; m_ScheduledStationAETitle[0] = value; }
    /// <summary>
    /// Returns defaultValue only when the element has no values; with several values only index 0
    /// is returned and the rest are ignored.
    /// </summary>
    public string GetFirst_ScheduledStationAETitle(string defaultValue){ if (m_ScheduledStationAETitle.Count==0){return defaultValue;} return m_ScheduledStationAETitle[0]; }
    /// <summary>
    /// This overload has no fallback: on Count 0 it throws ApplicationException naming the element,
    /// so it suits only places where the value must be present. The same pair of overloads repeats
    /// for every plain element.
    /// </summary>
    public string GetFirst_ScheduledStationAETitle(){ if (m_ScheduledStationAETitle.Count==0){throw new System.ApplicationException("ScheduledStationAETitle is empty");} return m_ScheduledStationAETitle[0]; }
    public SH ScheduledStationName { get { return m_ScheduledStationName; } }
    public void Set_ScheduledStationName(string value) { m_ScheduledStationName.Empty(); m_ScheduledStationName.Count = 1; m_ScheduledStationName[0] = value; }
    public string GetFirst_ScheduledStationName(string defaultValue){ if (m_ScheduledStationName.Count==0){return defaultValue;} return m_ScheduledStationName[0]; }
    public string GetFirst_ScheduledStationName(){ if (m_ScheduledStationName.Count==0){throw new System.ApplicationException("ScheduledStationName is empty");} return m_ScheduledStationName[0]; }
    public SH ScheduledProcedureStepLocation { get { return m_ScheduledProcedureStepLocation; } }
    public void Set_ScheduledProcedureStepLocation(string value) { m_ScheduledProcedureStepLocation.Empty(); m_ScheduledProcedureStepLocation.Count = 1; m_ScheduledProcedureStepLocation[0] = value; }
    public string GetFirst_ScheduledProcedureStepLocation(string defaultValue){ if (m_ScheduledProcedureStepLocation.Count==0){return defaultValue;} return m_ScheduledProcedureStepLocation[0]; }
    public string GetFirst_ScheduledProcedureStepLocation(){ if (m_ScheduledProcedureStepLocation.Count==0){throw new System.ApplicationException("ScheduledProcedureStepLocation is empty");} return m_ScheduledProcedureStepLocation[0]; }
    public DA ScheduledProcedureStepStartDate { get { return m_ScheduledProcedureStepStartDate; } }
    /// <summary>
    /// Date and time elements take and return DicomDateTime instead of string. Start date and start
    /// time are separate DA and TM elements, so a full start moment needs both setters, and the
    /// same holds for the end.
    /// </summary>
    public void Set_ScheduledProcedureStepStartDate(DicomDateTime value) { m_ScheduledProcedureStepStartDate.Empty(); m_ScheduledProcedureStepStartDate.Count = 1; m_ScheduledProcedureStepStartDate[0] = value; }
    public DicomDateTime GetFirst_ScheduledProcedureStepStartDate(DicomDateTime defaultValue){ if (m_ScheduledProcedureStepStartDate.Count==0){return defaultValue;} return m_ScheduledProcedureStepStartDate[0]; }
    public DicomDateTime GetFirst_ScheduledProcedureStepStartDate(){ if (m_ScheduledProcedureStepStartDate.Count==0){throw new System.ApplicationException("ScheduledProcedureStepStartDate is empty");} return m_ScheduledProcedureStepStartDate[0]; }
    public TM ScheduledProcedureStepStartTime { get { return m_ScheduledProcedureStepStartTime; } }
    public void Set_ScheduledProcedureStepStartTime(DicomDateTime value) { m_ScheduledProcedureStepStartTime.Empty(); m_ScheduledProcedureStepStartTime.Count = 1; m_ScheduledProcedureStepStartTime[0] = value; }
    public DicomDateTime GetFirst_ScheduledProcedureStepStartTime(DicomDateTime defaultValue){ if (m_ScheduledProcedureStepStartTime.Count==0){return defaultValue;} return m_ScheduledProcedureStepStartTime[0]; }
    public DicomDateTime GetFirst_ScheduledProcedureStepStartTime(){ if (m_ScheduledProcedureStepStartTime.Count==0){throw new System.ApplicationException("ScheduledProcedureStepStartTime is empty");} return m_ScheduledProcedureStepStartTime[0]; }
    public DA ScheduledProcedureStepEndDate { get { return m_ScheduledProcedureStepEndDate; } }
    public void Set_ScheduledProcedureStepEndDate(DicomDateTime value) { m_ScheduledProcedureStepEndDate.Empty(); m_ScheduledProcedureStepEndDate.Count = 1; m_ScheduledProcedureStepEndDate[0] = value; }
    public DicomDateTime GetFirst_ScheduledProcedureStepEndDate(DicomDateTime defaultValue){ if (m_ScheduledProcedureStepEndDate.Count==0){return defaultValue;} return m_ScheduledProcedureStepEndDate[0]; }
    public DicomDateTime GetFirst_ScheduledProcedureStepEndDate(){ if (m_ScheduledProcedureStepEndDate.Count==0){throw new System.ApplicationException("ScheduledProcedureStepEndDate is empty");} return m_ScheduledProcedureStepEndDate[0]; }
    public TM ScheduledProcedureStepEndTime { get { return m_ScheduledProcedureStepEndTime; } }
    public void Set_ScheduledProcedureStepEndTime(DicomDateTime value) { m_ScheduledProcedureStepEndTime.Empty(); m_ScheduledProcedureStepEndTime.Count = 1; m_ScheduledProcedureStepEndTime[0] = value; }
    public DicomDateTime GetFirst_ScheduledProcedureStepEndTime(DicomDateTime defaultValue){ if (m_ScheduledProcedureStepEndTime.Count==0){return defaultValue;} return m_ScheduledProcedureStepEndTime[0]; }
    public DicomDateTime GetFirst_ScheduledProcedureStepEndTime(){ if (m_ScheduledProcedureStepEndTime.Count==0){throw new System.ApplicationException("ScheduledProcedureStepEndTime is empty");} return m_ScheduledProcedureStepEndTime[0]; }
    public PN ScheduledPerformingPhysiciansName { get { return m_ScheduledPerformingPhysiciansName; } }
    /// <summary>
    /// The physician name is stored as a PersonName value rather than a plain string, unlike the
    /// other text elements.
    /// </summary>
    public void Set_ScheduledPerformingPhysiciansName(PersonName value) { m_ScheduledPerformingPhysiciansName.Empty(); m_ScheduledPerformingPhysiciansName.Count = 1; m_ScheduledPerformingPhysiciansName[0] = value; }
    public PersonName GetFirst_ScheduledPerformingPhysiciansName(PersonName defaultValue){ if (m_ScheduledPerformingPhysiciansName.Count==0){return defaultValue;} return m_ScheduledPerformingPhysiciansName[0]; }
    public PersonName GetFirst_ScheduledPerformingPhysiciansName(){ if (m_ScheduledPerformingPhysiciansName.Count==0){throw new System.ApplicationException("ScheduledPerformingPhysiciansName is empty");} return m_ScheduledPerformingPhysiciansName[0]; }
    /// <summary>
    /// The collection getter exposes the whole sequence, including any items beyond the first that
    /// Read or direct edits added.
    /// </summary>
    public PhysicianIdSeq.Collection ScheduledPerformingPhysicianIdentificationSequence { get { return m_ScheduledPerformingPhysicianIdentificationSequence; } }
    /// <summary>
    /// GetAppend_ appends an item only when the collection is empty and always returns index 0. For
    /// example, Count 0 becomes Count 1 and the new item comes back, while Count 2 returns the
    /// existing first item and appends nothing. Repeated calls therefore never grow the collection
    /// beyond one item on their own.
    /// </summary>
    public PhysicianIdSeq.Item GetAppend_ScheduledPerformingPhysicianIdentificationSequence() { if (m_ScheduledPerformingPhysicianIdentificationSequence.Count==0){m_ScheduledPerformingPhysicianIdentificationSequence.Append();} return m_ScheduledPerformingPhysicianIdentificationSequence[0]; }
    /// <summary>
    /// Throws ApplicationException when the collection is empty, unlike GetAppend_, which creates
    /// the item instead.
    /// </summary>
    public PhysicianIdSeq.Item GetFirst_ScheduledPerformingPhysicianIdentificationSequence(){ if (m_ScheduledPerformingPhysicianIdentificationSequence.Count==0){throw new System.ApplicationException("ScheduledPerformingPhysicianIdentificationSequence is empty");} return m_ScheduledPerformingPhysicianIdentificationSequence[0];}
    /// <summary>
    /// Returns defaultValue without changing the collection when it is empty.
    /// </summary>
    public PhysicianIdSeq.Item GetFirst_ScheduledPerformingPhysicianIdentificationSequence(PhysicianIdSeq.Item defaultValue){ if (m_ScheduledPerformingPhysicianIdentificationSequence.Count==0){return defaultValue;} return m_ScheduledPerformingPhysicianIdentificationSequence[0];}
    public LO ScheduledProcedureStepDescription { get { return m_ScheduledProcedureStepDescription; } }
    public void Set_ScheduledProcedureStepDescription(string value) { m_ScheduledProcedureStepDescription.Empty(); m_ScheduledProcedureStepDescription.Count = 1; m_ScheduledProcedureStepDescription[0] = value; }
    public string GetFirst_ScheduledProcedureStepDescription(string defaultValue){ if (m_ScheduledProcedureStepDescription.Count==0){return defaultValue;} return m_ScheduledProcedureStepDescription[0]; }
    public string GetFirst_ScheduledProcedureStepDescription(){ if (m_ScheduledProcedureStepDescription.Count==0){throw new System.ApplicationException("ScheduledProcedureStepDescription is empty");} return m_ScheduledProcedureStepDescription[0]; }
    public ProtocolCodeSeq.Collection ScheduledProtocolCodeSequence { get { return m_ScheduledProtocolCodeSequence; } }
    /// <summary>
    /// Same create-on-empty behaviour as the physician identification accessor: the first call on
    /// an empty collection appends one item, and later calls return that same item.
    /// </summary>
    public ProtocolCodeSeq.Item GetAppend_ScheduledProtocolCodeSequence() { if (m_ScheduledProtocolCodeSequence.Count==0){m_ScheduledProtocolCodeSequence.Append();} return m_ScheduledProtocolCodeSequence[0]; }
    public ProtocolCodeSeq.Item GetFirst_ScheduledProtocolCodeSequence(){ if (m_ScheduledProtocolCodeSequence.Count==0){throw new System.ApplicationException("ScheduledProtocolCodeSequence is empty");} return m_ScheduledProtocolCodeSequence[0];}
    public ProtocolCodeSeq.Item GetFirst_ScheduledProtocolCodeSequence(ProtocolCodeSeq.Item defaultValue){ if (m_ScheduledProtocolCodeSequence.Count==0){return defaultValue;} return m_ScheduledProtocolCodeSequence[0];}
    public SH ScheduledProcedureStepID { get { return m_ScheduledProcedureStepID; } }
    public void Set_ScheduledProcedureStepID(string value) { m_ScheduledProcedureStepID.Empty(); m_ScheduledProcedureStepID.Count = 1; m_ScheduledProcedureStepID[0] = value; }
    public string GetFirst_ScheduledProcedureStepID(string defaultValue){ if (m_ScheduledProcedureStepID.Count==0){return defaultValue;} return m_ScheduledProcedureStepID[0]; }
    public string GetFirst_ScheduledProcedureStepID(){ if (m_ScheduledProcedureStepID.Count==0){throw new System.ApplicationException("ScheduledProcedureStepID is empty");} return m_ScheduledProcedureStepID[0]; }
    public CS ScheduledProcedureStepStatus { get { return m_ScheduledProcedureStepStatus; } }
    public void Set_ScheduledProcedureStepStatus(string value) { m_ScheduledProcedureStepStatus.Empty(); m_ScheduledProcedureStepStatus.Count = 1; m_ScheduledProcedureStepStatus[0] = value; }
    public string GetFirst_ScheduledProcedureStepStatus(string defaultValue){ if (m_ScheduledProcedureStepStatus.Count==0){return defaultValue;} return m_ScheduledProcedureStepStatus[0]; }
    public string GetFirst_ScheduledProcedureStepStatus(){ if (m_ScheduledProcedureStepStatus.Count==0){throw new System.ApplicationException("ScheduledProcedureStepStatus is empty");} return m_ScheduledProcedureStepStatus[0]; }
    public LT CommentsOnTheScheduledProcedureStep { get { return m_CommentsOnTheScheduledProcedureStep; } }
    public void Set_CommentsOnTheScheduledProcedureStep(string value) { m_CommentsOnTheScheduledProcedureStep.Empty(); m_CommentsOnTheScheduledProcedureStep.Count = 1; m_CommentsOnTheScheduledProcedureStep[0] = value; }
    public string GetFirst_CommentsOnTheScheduledProcedureStep(string defaultValue){ if (m_CommentsOnTheScheduledProcedureStep.Count==0){return defaultValue;} return m_CommentsOnTheScheduledProcedureStep[0]; }
    public string GetFirst_CommentsOnTheScheduledProcedureStep(){ if (m_CommentsOnTheScheduledProcedureStep.Count==0){throw new System.ApplicationException("CommentsOnTheScheduledProcedureStep is empty");} return m_CommentsOnTheScheduledProcedureStep[0]; }
    public CS Modality { get { return m_Modality; } }
    public void Set_Modality(string value) { m_Modality.Empty(); m_Modality.Count = 1; m_Modality[0] = value; }
    public string GetFirst_Modality(string defaultValue){ if (m_Modality.Count==0){return defaultValue;} return m_Modality[0]; }
    public string GetFirst_Modality(){ if (m_Modality.Count==0){throw new System.ApplicationException("Modality is empty");} return m_Modality[0]; }
    public LO RequestedContrastAgent { get { return m_RequestedContrastAgent; } }
    public void Set_RequestedContrastAgent(string value) { m_RequestedContrastAgent.Empty(); m_RequestedContrastAgent.Count = 1; m_RequestedContrastAgent[0] = value; }
    public string GetFirst_RequestedContrastAgent(string defaultValue){ if (m_RequestedContrastAgent.Count==0){return defaultValue;} return m_RequestedContrastAgent[0]; }
    public string GetFirst_RequestedContrastAgent(){ if (m_RequestedContrastAgent.Count==0){throw new System.ApplicationException("RequestedContrastAgent is empty");} return m_RequestedContrastAgent[0]; }
    public LO PreMedication { get { return m_PreMedication; } }
    public void Set_PreMedication(string value) { m_PreMedication.Empty(); m_PreMedication.Count = 1; m_PreMedication[0] = value; }
    public string GetFirst_PreMedication(string defaultValue){ if (m_PreMedication.Count==0){return defaultValue;} return m_PreMedication[0]; }
    public string GetFirst_PreMedication(){ if (m_PreMedication.Count==0){throw new System.ApplicationException("PreMedication is empty");} return m_PreMedication[0]; }

    #region constructor
    /// <summary>
    /// The constructor builds every field, so no accessor on a new Item meets a null element.
    /// </summary>
    public Item()
    {
      Create();
    }

    /// <summary>
    /// Each plain element is built with its DicomTag and then marked Optional. Under DoWrite's
    /// rule, an Optional element is written only when it holds at least one value.
    /// </summary>
    private void Create()
    {
      // Each constructor receives the DicomTag for its element, and the class chosen here, such as
      // AE, SH, DA, TM, PN, LO, CS or LT, is the same one Read names in its type array for that
      // element.
      m_ScheduledStationAETitle = new AE(DicomTag.ScheduledStationAETitle);
      m_ScheduledStationAETitle.Mandatory = Mandatories.Optional;
      m_ScheduledStationName = new SH(DicomTag.ScheduledStationName);
      m_ScheduledStationName.Mandatory = Mandatories.Optional;
      m_ScheduledProcedureStepLocation = new SH(DicomTag.ScheduledProcedureStepLocation);
      m_ScheduledProcedureStepLocation.Mandatory = Mandatories.Optional;
      m_ScheduledProcedureStepStartDate = new DA(DicomTag.ScheduledProcedureStepStartDate);
      m_ScheduledProcedureStepStartDate.Mandatory = Mandatories.Optional;
      m_ScheduledProcedureStepStartTime = new TM(DicomTag.ScheduledProcedureStepStartTime);
      m_ScheduledProcedureStepStartTime.Mandatory = Mandatories.Optional;
      m_ScheduledProcedureStepEndDate = new DA(DicomTag.ScheduledProcedureStepEndDate);
      m_ScheduledProcedureStepEndDate.Mandatory = Mandatories.Optional;
      m_ScheduledProcedureStepEndTime = new TM(DicomTag.ScheduledProcedureStepEndTime);
      m_ScheduledProcedureStepEndTime.Mandatory = Mandatories.Optional;
      m_ScheduledPerformingPhysiciansName = new PN(DicomTag.ScheduledPerformingPhysicianName);
      m_ScheduledPerformingPhysiciansName.Mandatory = Mandatories.Optional;
      // The collections get no Mandatory value here, so whether DoWrite emits them depends on the
      // Mandatory the collection type starts with.
      m_ScheduledPerformingPhysicianIdentificationSequence = new PhysicianIdSeq.Collection();
      m_ScheduledProcedureStepDescription = new LO(DicomTag.ScheduledProcedureStepDescription);
      m_ScheduledProcedureStepDescription.Mandatory = Mandatories.Optional;
      m_ScheduledProtocolCodeSequence = new ProtocolCodeSeq.Collection();
      m_ScheduledProcedureStepID = new SH(DicomTag.ScheduledProcedureStepID);
      m_ScheduledProcedureStepID.Mandatory = Mandatories.Optional;
      m_ScheduledProcedureStepStatus = new CS(DicomTag.ScheduledProcedureStepStatus);
      m_ScheduledProcedureStepStatus.Mandatory = Mandatories.Optional;
      m_CommentsOnTheScheduledProcedureStep = new LT(DicomTag.CommentsOnTheScheduledProcedureStep);
      m_CommentsOnTheScheduledProcedureStep.Mandatory = Mandatories.Optional;
      m_Modality = new CS(DicomTag.Modality);
      m_Modality.Mandatory = Mandatories.Optional;
      m_RequestedContrastAgent = new LO(DicomTag.RequestedContrastAgent);
      m_RequestedContrastAgent.Mandatory = Mandatories.Optional;
      m_PreMedication = new LO(DicomTag.PreMedication);
      m_PreMedication.Mandatory = Mandatories.Optional;
    }
    #endregion

    /// <summary>
    /// Each call adds one new item to outputSq and fills it, so calling Write twice on the same SQ
    /// yields two items with the same contents.
    /// </summary>
    public void Write(SQ outputSq)
    {
      // AddItem supplies the empty item Sequence that DoWrite fills; Write itself adds nothing
      // else to it.
      Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    }

		#region Dump
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		#endregion

    #region CopyTo
    /// <summary>
    /// Assigns every field of to from the result of Copy on the matching field here, replacing each
    /// of to's element objects. It returns to, so calls can be chained.
    /// </summary>
    public Item CopyTo(Item to)
    {
      to.m_ScheduledStationAETitle = (AE)m_ScheduledStationAETitle.Copy();
      to.m_ScheduledStationName = (SH)m_ScheduledStationName.Copy();
      to.m_ScheduledProcedureStepLocation = (SH)m_ScheduledProcedureStepLocation.Copy();
      to.m_ScheduledProcedureStepStartDate = (DA)m_ScheduledProcedureStepStartDate.Copy();
      to.m_ScheduledProcedureStepStartTime = (TM)m_ScheduledProcedureStepStartTime.Copy();
      to.m_ScheduledProcedureStepEndDate = (DA)m_ScheduledProcedureStepEndDate.Copy();
      to.m_ScheduledProcedureStepEndTime = (TM)m_ScheduledProcedureStepEndTime.Copy();
      to.m_ScheduledPerformingPhysiciansName = (PN)m_ScheduledPerformingPhysiciansName.Copy();
      // The collections' Copy results are assigned without a cast, whereas each plain element's
      // Copy result is cast back to its field type.
      to.m_ScheduledPerformingPhysicianIdentificationSequence = m_ScheduledPerformingPhysicianIdentificationSequence.Copy();
      to.m_ScheduledProcedureStepDescription = (LO)m_ScheduledProcedureStepDescription.Copy();
      to.m_ScheduledProtocolCodeSequence = m_ScheduledProtocolCodeSequence.Copy();
      to.m_ScheduledProcedureStepID = (SH)m_ScheduledProcedureStepID.Copy();
      to.m_ScheduledProcedureStepStatus = (CS)m_ScheduledProcedureStepStatus.Copy();
      to.m_CommentsOnTheScheduledProcedureStep = (LT)m_CommentsOnTheScheduledProcedureStep.Copy();
      to.m_Modality = (CS)m_Modality.Copy();
      to.m_RequestedContrastAgent = (LO)m_RequestedContrastAgent.Copy();
      to.m_PreMedication = (LO)m_PreMedication.Copy();
      return to;
    }

    /// <summary>
    /// Returns a fresh Item filled by CopyTo, so every field that Create built for it is replaced
    /// at once. The result is typed object, so callers cast it back to Item.
    /// </summary>
    public object Copy()
    {
      return CopyTo(new Item());
    }
    #endregion CopyTo

    #region DoWrite
    /// <summary>
    /// Emits the fields into outputMsg in declaration order, each guarded by the same two tests.
    /// </summary>
    public void DoWrite(Sequence outputMsg)
    {
      // Outer test: DontSend suppresses the element entirely, even when it holds values.
      if (m_ScheduledStationAETitle.Mandatory != Mandatories.DontSend)
      {
        // Inner test: ReqEmpty forces the element out even with no values, while any other setting
        // needs Count above zero. For example, Modality left Optional with Count 0 is skipped, and
        // after Set_Modality it has Count 1 and is added.
        if (m_ScheduledStationAETitle.Mandatory == Mandatories.ReqEmpty || m_ScheduledStationAETitle.Count > 0)
        {
          // Each plain element is added with Sequence.DupFlag.Replace, the only duplicate flag
          // this method passes.
          outputMsg.Add(m_ScheduledStationAETitle, Sequence.DupFlag.Replace);
        }
      }
      if (m_ScheduledStationName.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledStationName.Mandatory == Mandatories.ReqEmpty || m_ScheduledStationName.Count > 0)
        {
          outputMsg.Add(m_ScheduledStationName, Sequence.DupFlag.Replace);
        }
      }
      if (m_ScheduledProcedureStepLocation.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepLocation.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepLocation.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepLocation, Sequence.DupFlag.Replace);
        }
      }
      if (m_ScheduledProcedureStepStartDate.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepStartDate.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepStartDate.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepStartDate, Sequence.DupFlag.Replace);
        }
      }
      if (m_ScheduledProcedureStepStartTime.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepStartTime.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepStartTime.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepStartTime, Sequence.DupFlag.Replace);
        }
      }
      if (m_ScheduledProcedureStepEndDate.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepEndDate.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepEndDate.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepEndDate, Sequence.DupFlag.Replace);
        }
      }
      if (m_ScheduledProcedureStepEndTime.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepEndTime.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepEndTime.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepEndTime, Sequence.DupFlag.Replace);
        }
      }
      if (m_ScheduledPerformingPhysiciansName.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledPerformingPhysiciansName.Mandatory == Mandatories.ReqEmpty || m_ScheduledPerformingPhysiciansName.Count > 0)
        {
          outputMsg.Add(m_ScheduledPerformingPhysiciansName, Sequence.DupFlag.Replace);
        }
      }
      // The sequences go through the same Mandatory and Count tests, but they read Mandatory and
      // Count from the collection itself.
      if (m_ScheduledPerformingPhysicianIdentificationSequence.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledPerformingPhysicianIdentificationSequence.Mandatory == Mandatories.ReqEmpty || m_ScheduledPerformingPhysicianIdentificationSequence.Count > 0)
        {
          // A collection writes itself into outputMsg instead of being added as a single element.
          m_ScheduledPerformingPhysicianIdentificationSequence.Write(outputMsg);
        }
      }
      if (m_ScheduledProcedureStepDescription.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepDescription.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepDescription.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepDescription, Sequence.DupFlag.Replace);
        }
      }
      // The protocol code sequence is written at this point in the field order, between the
      // description and the step ID.
      if (m_ScheduledProtocolCodeSequence.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledProtocolCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ScheduledProtocolCodeSequence.Count > 0)
        {
          m_ScheduledProtocolCodeSequence.Write(outputMsg);
        }
      }
      if (m_ScheduledProcedureStepID.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepID.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepID.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepID, Sequence.DupFlag.Replace);
        }
      }
      if (m_ScheduledProcedureStepStatus.Mandatory != Mandatories.DontSend)
      {
        if (m_ScheduledProcedureStepStatus.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepStatus.Count > 0)
        {
          outputMsg.Add(m_ScheduledProcedureStepStatus, Sequence.DupFlag.Replace);
        }
      }
      if (m_CommentsOnTheScheduledProcedureStep.Mandatory != Mandatories.DontSend)
      {
        if (m_CommentsOnTheScheduledProcedureStep.Mandatory == Mandatories.ReqEmpty || m_CommentsOnTheScheduledProcedureStep.Count > 0)
        {
          outputMsg.Add(m_CommentsOnTheScheduledProcedureStep, Sequence.DupFlag.Replace);
        }
      }
      // Output order follows field declaration, not tag order. Modality, from group 0x0008, is
      // emitted after the group 0x0040 elements above it.
      if (m_Modality.Mandatory != Mandatories.DontSend)
      {
        if (m_Modality.Mandatory == Mandatories.ReqEmpty || m_Modality.Count > 0)
        {
          outputMsg.Add(m_Modality, Sequence.DupFlag.Replace);
        }
      }
      if (m_RequestedContrastAgent.Mandatory != Mandatories.DontSend)
      {
        if (m_RequestedContrastAgent.Mandatory == Mandatories.ReqEmpty || m_RequestedContrastAgent.Count > 0)
        {
          outputMsg.Add(m_RequestedContrastAgent, Sequence.DupFlag.Replace);
        }
      }
      if (m_PreMedication.Mandatory != Mandatories.DontSend)
      {
        if (m_PreMedication.Mandatory == Mandatories.ReqEmpty || m_PreMedication.Count > 0)
        {
          outputMsg.Add(m_PreMedication, Sequence.DupFlag.Replace);
        }
      }
    }

    #endregion

    #region Read
    #region 64
    /// <summary>
    /// Handles group 0x0040; the region label 64 is that number in decimal, and likewise the labels
    /// 8 and 50 below are 0x0008 and 0x0032. Elements are matched by element number alone, because
    /// the group is already fixed.
    /// </summary>
    private void ReadGroup0040(Group group)
    {
      // The loop visits every element of the group in the group's own order, so a tag that appears
      // twice is handed to SetDataElement twice.
      foreach (DataElementBase inputDE in group)
      {
        ushort element = inputDE.Tag.Element;
        switch (element)
        {
          // Each case passes the field by ref, with a one-entry type array naming the element
          // class that field holds. Elements whose numbers are not listed here are skipped.
          case 0x0001: SetDataElement(ref m_ScheduledStationAETitle, inputDE, new System.Type[] { typeof(AE) }); break;
          case 0x0010: SetDataElement(ref m_ScheduledStationName, inputDE, new System.Type[] { typeof(SH) }); break;
          case 0x0011: SetDataElement(ref m_ScheduledProcedureStepLocation, inputDE, new System.Type[] { typeof(SH) }); break;
          // The date and time cases name DA and TM, matching the field types, so the start and end
          // moments are read as four separate elements.
          case 0x0002: SetDataElement(ref m_ScheduledProcedureStepStartDate, inputDE, new System.Type[] { typeof(DA) }); break;
          case 0x0003: SetDataElement(ref m_ScheduledProcedureStepStartTime, inputDE, new System.Type[] { typeof(TM) }); break;
          case 0x0004: SetDataElement(ref m_ScheduledProcedureStepEndDate, inputDE, new System.Type[] { typeof(DA) }); break;
          case 0x0005: SetDataElement(ref m_ScheduledProcedureStepEndTime, inputDE, new System.Type[] { typeof(TM) }); break;
          case 0x0006: SetDataElement(ref m_ScheduledPerformingPhysiciansName, inputDE, new System.Type[] { typeof(PN) }); break;
          // The two sequence tags are read only when the incoming element is an SQ. Any other
          // element under these numbers is dropped without error, and the collection keeps its
          // contents.
          case 0x000b:
            if (inputDE is SQ)
            {
              m_ScheduledPerformingPhysicianIdentificationSequence.Read((SQ)inputDE);
            }
            break;
          case 0x0007: SetDataElement(ref m_ScheduledProcedureStepDescription, inputDE, new System.Type[] { typeof(LO) }); break;
          // Element 0x0008 here is an element within group 0x0040, not group 0x0008; the same
          // number appears as a group number in Read, but the two are unrelated.
          case 0x0008:
            if (inputDE is SQ)
            {
              m_ScheduledProtocolCodeSequence.Read((SQ)inputDE);
            }
            break;
          case 0x0009: SetDataElement(ref m_ScheduledProcedureStepID, inputDE, new System.Type[] { typeof(SH) }); break;
          case 0x0020: SetDataElement(ref m_ScheduledProcedureStepStatus, inputDE, new System.Type[] { typeof(CS) }); break;
          case 0x0400: SetDataElement(ref m_CommentsOnTheScheduledProcedureStep, inputDE, new System.Type[] { typeof(LT) }); break;
          // PreMedication is read from group 0x0040. Modality and RequestedContrastAgent, which
          // belong to the same item, live in other groups and are handled by the two methods
          // below.
          case 0x0012: SetDataElement(ref m_PreMedication, inputDE, new System.Type[] { typeof(LO) }); break;
        }
      }
    }
    #endregion 64
    #region 8
    private void ReadGroup0008(Group group)
    {
      foreach (DataElementBase inputDE in group)
      {
        ushort element = inputDE.Tag.Element;
        switch (element)
        {
          // Modality is the only element taken from group 0x0008; any other element of that group
          // is ignored.
          case 0x0060: SetDataElement(ref m_Modality, inputDE, new System.Type[] { typeof(CS) }); break;
        }
      }
    }
    #endregion 8
    #region 50
    private void ReadGroup0032(Group group)
    {
      foreach (DataElementBase inputDE in group)
      {
        ushort element = inputDE.Tag.Element;
        switch (element)
        {
          // RequestedContrastAgent is the only element taken from group 0x0032; any other element
          // of that group is ignored.
          case 0x1070: SetDataElement(ref m_RequestedContrastAgent, inputDE, new System.Type[] { typeof(LO) }); break;
        }
      }
    }
    #endregion 50

    /// <summary>
    /// Read dispatches each group of inputMsg by its number to one of three handlers and ignores
    /// every other group. Fields whose tags are absent from inputMsg keep the values they had
    /// before the call.
    /// </summary>
    public void Read(Sequence inputMsg)
    {
      foreach (Group inputGroup in inputMsg)
      {
        ushort groupNumber = inputGroup.GroupNumber;
        // The switch compares the group number alone, and each handler then switches on the
        // element number. A tag is recognized only when both halves match, for example group
        // 0x0008 with element 0x0060 for Modality.
        switch (groupNumber)
        {
          case 0x0008: ReadGroup0008(inputGroup); break;
          case 0x0040: ReadGroup0040(inputGroup); break;
          case 0x0032: ReadGroup0032(inputGroup); break;
        }
      }
    }
    #endregion Read

    #region Validate
    /// <summary>
    /// Runs ValidateCount on each plain element and Validate on each collection, in declaration
    /// order. What a failed check does is decided inside those calls; if one throws, the remaining
    /// checks do not run.
    /// </summary>
    public void Validate()
    {
      m_ScheduledStationAETitle.ValidateCount();
      m_ScheduledStationName.ValidateCount();
      m_ScheduledProcedureStepLocation.ValidateCount();
      m_ScheduledProcedureStepStartDate.ValidateCount();
      m_ScheduledProcedureStepStartTime.ValidateCount();
      m_ScheduledProcedureStepEndDate.ValidateCount();
      m_ScheduledProcedureStepEndTime.ValidateCount();
      m_ScheduledPerformingPhysiciansName.ValidateCount();
      // Collections are checked through their own Validate rather than ValidateCount.
      m_ScheduledPerformingPhysicianIdentificationSequence.Validate();
      m_ScheduledProcedureStepDescription.ValidateCount();
      m_ScheduledProtocolCodeSequence.Validate();
      m_ScheduledProcedureStepID.ValidateCount();
      m_ScheduledProcedureStepStatus.ValidateCount();
      m_CommentsOnTheScheduledProcedureStep.ValidateCount();
      m_Modality.ValidateCount();
      m_RequestedContrastAgent.ValidateCount();
      m_PreMedication.ValidateCount();
    }
    #endregion Validate
  }
}
