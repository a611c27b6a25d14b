/*
 * Holds the data elements of a directory record of kind "HANGING PROTOCOL" as typed fields and
 * moves them to and from a Sequence. The constructor runs Create, which builds every element with
 * its tag and Mandatory setting, so all fields are non-null before any other member is used. Read
 * routes groups 0x0008 and 0x0072 of an input Sequence into the fields, the Set_ and GetFirst_
 * methods edit and query single values, and DoWrite puts the elements back into an output Sequence
 * under their Mandatory rules. Validate, CopyTo and DoWrite call the base class first and then
 * visit the nine elements in the same order that Create builds them.
 */
using System;
using System.Collections.Generic;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using System.Text;



/** Hanging Protocol Directory Record.
 */
namespace LorbeRio.Common.Media.DirectoryRecords {
  /** Hanging Protocol Directory Record.
   */
  public class CHangingProtocolDirectoryRecord : DirectoryRecordBase {
    /* Specific Character Set.
     */
    private CS m_SpecificCharacterSet;
    /** Specific Character Set.
     */
    public CS SpecificCharacterSet { get {return m_SpecificCharacterSet;} }

    /** Set Specific Character Set.
     * @param value Specific Character Set value.
     */
    public void Set_SpecificCharacterSet(string value) {
      // Emptying first and then setting Count to 1 leaves exactly one value, so any earlier
      // values, for example two values read from input, are dropped rather than kept after the new
      // one; every Set_ method in this class follows the same three steps.
      m_SpecificCharacterSet.Empty();
      m_SpecificCharacterSet.Count = 1;
      m_SpecificCharacterSet[0] = value;
    }

    /// <summary>
    /// Returns only the first value and ignores any later ones; an element with no values gives
    /// back the caller's default instead of throwing.
    /// </summary>
    public string GetFirst_SpecificCharacterSet(string defaultValue) {
      if (m_SpecificCharacterSet.Count == 0) return defaultValue;
      return m_SpecificCharacterSet[0];}

    /// <summary>
    /// The throwing form suits callers that treat a missing value as an error; Count 0 gives an
    /// ApplicationException naming the field.
    /// </summary>
    public string GetFirst_SpecificCharacterSet() {
      if (m_SpecificCharacterSet.Count == 0) throw (new ApplicationException("SpecificCharacterSet is empty"));
      return m_SpecificCharacterSet[0];}

    /* Hanging Protocol Name.
     */
    private SH m_HangingProtocolName;
    /** Hanging Protocol Name.
     */
    public SH HangingProtocolName { get {return m_HangingProtocolName;} }

    /** Set Hanging Protocol Name.
     * @param value Hanging Protocol Name value.
     */
    public void Set_HangingProtocolName(string value) {
      m_HangingProtocolName.Empty();
      m_HangingProtocolName.Count = 1;
      m_HangingProtocolName[0] = value;
    }

    public string GetFirst_HangingProtocolName(string defaultValue) {
      if (m_HangingProtocolName.Count == 0) return defaultValue;
      return m_HangingProtocolName[0];}

    public string GetFirst_HangingProtocolName() {
      if (m_HangingProtocolName.Count == 0) throw (new ApplicationException("HangingProtocolName is empty"));
      return m_HangingProtocolName[0];}

    /* Hanging Protocol Description.
     */
    private LO m_HangingProtocolDescription;
    /** Hanging Protocol Description.
     */
    public LO HangingProtocolDescription { get {return m_HangingProtocolDescription;} }

    /** Set Hanging Protocol Description.
     * @param value Hanging Protocol Description value.
     */
    public void Set_HangingProtocolDescription(string value) {
      m_HangingProtocolDescription.Empty();
      m_HangingProtocolDescription.Count = 1;
      m_HangingProtocolDescription[0] = value;
    }

    public string GetFirst_HangingProtocolDescription(string defaultValue) {
      if (m_HangingProtocolDescription.Count == 0) return defaultValue;
      return m_HangingProtocolDescription[0];}

    public string GetFirst_HangingProtocolDescription() {
      if (m_HangingProtocolDescription.Count == 0) throw (new ApplicationException("HangingProtocolDescription is empty"));
      return m_HangingProtocolDescription[0];}

    /* Hanging Protocol Level.
     */
    private CS m_HangingProtocolLevel;
    /** Hanging Protocol Level.
     */
    public CS HangingProtocolLevel { get {return m_HangingProtocolLevel;} }

    /** Set Hanging Protocol Level.
     * @param value Hanging Protocol Level value.
     */
    public void Set_HangingProtocolLevel(string value) {
      m_HangingProtocolLevel.Empty();
      m_HangingProtocolLevel.Count = 1;
      m_HangingProtocolLevel[0] = value;
    }

    public string GetFirst_HangingProtocolLevel(string defaultValue) {
      if (m_HangingProtocolLevel.Count == 0) return defaultValue;
      return m_HangingProtocolLevel[0];}

    public string GetFirst_HangingProtocolLevel() {
      if (m_HangingProtocolLevel.Count == 0) throw (new ApplicationException("HangingProtocolLevel is empty"));
      return m_HangingProtocolLevel[0];}

    /* Hanging Protocol Creator.
     */
    private LO m_HangingProtocolCreator;
    /** Hanging Protocol Creator.
     */
    public LO HangingProtocolCreator { get {return m_HangingProtocolCreator;} }

    /** Set Hanging Protocol Creator.
     * @param value Hanging Protocol Creator value.
     */
    public void Set_HangingProtocolCreator(string value) {
      m_HangingProtocolCreator.Empty();
      m_HangingProtocolCreator.Count = 1;
      m_HangingProtocolCreator[0] = value;
    }

    public string GetFirst_HangingProtocolCreator(string defaultValue) {
      if (m_HangingProtocolCreator.Count == 0) return defaultValue;
      return m_HangingProtocolCreator[0];}

    public string GetFirst_HangingProtocolCreator() {
      if (m_HangingProtocolCreator.Count == 0) throw (new ApplicationException("HangingProtocolCreator is empty"));
      return m_HangingProtocolCreator[0];}

    /* Hanging Protocol Creation Datetime.
     */
    private DT m_HangingProtocolCreationDatetime;
    /** Hanging Protocol Creation Datetime.
     */
    public DT HangingProtocolCreationDatetime { get {return m_HangingProtocolCreationDatetime;} }

    /** Set Hanging Protocol Creation Datetime.
     * @param value Hanging Protocol Creation Datetime value.
     */
    public void Set_HangingProtocolCreationDatetime(DicomDateTime value) {
      // Same single-value replacement as the string setters, but it stores a DicomDateTime object
      // in the DT element instead of a string.
      m_HangingProtocolCreationDatetime.Empty();
      m_HangingProtocolCreationDatetime.Count = 1;
      m_HangingProtocolCreationDatetime[0] = value;
    }

    /// <summary>
    /// With Count 0 the caller's defaultValue is returned as passed, which may be null because
    /// DicomDateTime is taken by reference type here.
    /// </summary>
    public DicomDateTime GetFirst_HangingProtocolCreationDatetime(DicomDateTime defaultValue) {
      if (m_HangingProtocolCreationDatetime.Count == 0) return defaultValue;
      return m_HangingProtocolCreationDatetime[0];}

    public DicomDateTime GetFirst_HangingProtocolCreationDatetime() {
      if (m_HangingProtocolCreationDatetime.Count == 0) throw (new ApplicationException("HangingProtocolCreationDatetime is empty"));
      return m_HangingProtocolCreationDatetime[0];}

    /* Hanging Protocol Definition Sequence.
     */
    private SQ m_HangingProtocolDefinitionSequence;
    /** Hanging Protocol Definition Sequence.
     */
    public SQ HangingProtocolDefinitionSequence { get {return m_HangingProtocolDefinitionSequence;} }

    /* Number of Priors Referenced.
     */
    private US m_NumberOfPriorsReferenced;
    /** Number of Priors Referenced.
     */
    public US NumberOfPriorsReferenced { get {return m_NumberOfPriorsReferenced;} }

    /** Set Number of Priors Referenced.
     * @param value Number of Priors Referenced value.
     */
    public void Set_NumberOfPriorsReferenced(ushort value) {
      // Stores one ushort, so the accepted range is 0 to 65535, which the parameter type enforces
      // before the element sees it.
      m_NumberOfPriorsReferenced.Empty();
      m_NumberOfPriorsReferenced.Count = 1;
      m_NumberOfPriorsReferenced[0] = value;
    }

    public ushort GetFirst_NumberOfPriorsReferenced(ushort defaultValue) {
      if (m_NumberOfPriorsReferenced.Count == 0) return defaultValue;
      return m_NumberOfPriorsReferenced[0];}

    /// <summary>
    /// There is no neutral ushort to return for a missing value, so this form throws and the other
    /// form takes a caller-chosen default such as 0.
    /// </summary>
    public ushort GetFirst_NumberOfPriorsReferenced() {
      if (m_NumberOfPriorsReferenced.Count == 0) throw (new ApplicationException("NumberOfPriorsReferenced is empty"));
      return m_NumberOfPriorsReferenced[0];}

    /* Hanging Protocol User Identification Code Sequence.
     */
    private SQ m_HangingProtocolUserIdentificationCodeSequence;
    /** Hanging Protocol User Identification Code Sequence.
     */
    public SQ HangingProtocolUserIdentificationCodeSequence { get {return m_HangingProtocolUserIdentificationCodeSequence;} }

    /** Constructor.
      */
    public CHangingProtocolDirectoryRecord() : base("HANGING PROTOCOL") {
      // Create must run here because the getters, setters, Read, DoWrite and Dump all use the
      // fields without checking them for null.
      Create();}

    /** Create elements
      */
    private void Create() {
      // Each tag value pairs with a case in the Read switches: 0x80005 here and group 0x0008
      // element 0x0005 in ReadGroup0008 both belong to m_SpecificCharacterSet, and 0x720002 pairs
      // with group 0x0072 element 0x0002 in ReadGroup0072. Adding a field therefore needs a line
      // in Create, a case in a ReadGroup method, and a step in Validate, DoWrite, CopyTo and Dump.
      m_SpecificCharacterSet = new CS((DicomTag) 0x80005);
      m_SpecificCharacterSet.Mandatory = Mandatories.Optional;
      m_HangingProtocolName = new SH((DicomTag) 0x720002);
      m_HangingProtocolName.Mandatory = Mandatories.Optional;
      m_HangingProtocolDescription = new LO((DicomTag) 0x720004);
      m_HangingProtocolDescription.Mandatory = Mandatories.Optional;
      m_HangingProtocolLevel = new CS((DicomTag) 0x720006);
      m_HangingProtocolLevel.Mandatory = Mandatories.Optional;
      m_HangingProtocolCreator = new LO((DicomTag) 0x720008);
      m_HangingProtocolCreator.Mandatory = Mandatories.Optional;
      m_HangingProtocolCreationDatetime = new DT((DicomTag) 0x72000A);
      m_HangingProtocolCreationDatetime.Mandatory = Mandatories.Optional;
      // This sequence has no Set_ or GetFirst_ pair; callers change its content through the SQ
      // that the property returns.
      m_HangingProtocolDefinitionSequence = new SQ((DicomTag) 0x72000C);
      m_HangingProtocolDefinitionSequence.Mandatory = Mandatories.Optional;
      m_NumberOfPriorsReferenced = new US((DicomTag) 0x720014);
      m_NumberOfPriorsReferenced.Mandatory = Mandatories.Optional;
      // This is the only element marked ReqEmpty; each of the other eight is Optional, which
      // changes how DoWrite treats it when it holds no values.
      m_HangingProtocolUserIdentificationCodeSequence = new SQ((DicomTag) 0x72000E);
      m_HangingProtocolUserIdentificationCodeSequence.Mandatory = Mandatories.ReqEmpty;}

    /** Append PrivateDirectoryRecord
     * @return Appended PrivateDirectoryRecord.
     */
    public CPrivateDirectoryRecord AppendPrivate() {
      // The new private record joins this record's Children before it is filled, so the caller
      // edits the returned object in place and nothing further is needed to attach it.
      var r = new CPrivateDirectoryRecord();
      Children.Add(r);
      return r;}

    /** Validate the command elements.
      */
    public override void Validate() {
      // Base checks run first, then each element checks its own value count; the elements are
      // checked in the order Create builds them.
      base.Validate();
      m_SpecificCharacterSet.ValidateCount();
      m_HangingProtocolName.ValidateCount();
      m_HangingProtocolDescription.ValidateCount();
      m_HangingProtocolLevel.ValidateCount();
      m_HangingProtocolCreator.ValidateCount();
      m_HangingProtocolCreationDatetime.ValidateCount();
      m_HangingProtocolDefinitionSequence.ValidateCount();
      m_NumberOfPriorsReferenced.ValidateCount();
      m_HangingProtocolUserIdentificationCodeSequence.ValidateCount();}

    private void ReadGroup0008(Group group) {
      // Elements of group 0x0008 other than element 0x0005 fall through the switch and are not
      // kept by this class.
      foreach (var d in group) {
        var element = d.Tag.Element;
        switch (element) {
          // The field is passed by ref so SetDataElement can replace the element object itself
          // with one made from the input item, typed as the given VR class.
          case 0x0005: SetDataElement(ref m_SpecificCharacterSet,d,typeof(CS)); break;}}}

    private void ReadGroup0072(Group group) {
      foreach (var d in group) {
        var element = d.Tag.Element;
        switch (element) {
          // Any group 0x0072 element not listed in this switch is skipped, so unknown elements
          // from the input are not kept in these fields.
          case 0x0002: SetDataElement(ref m_HangingProtocolName,d,typeof(SH)); break;
          case 0x0004: SetDataElement(ref m_HangingProtocolDescription,d,typeof(LO)); break;
          case 0x0006: SetDataElement(ref m_HangingProtocolLevel,d,typeof(CS)); break;
          case 0x0008: SetDataElement(ref m_HangingProtocolCreator,d,typeof(LO)); break;
          case 0x000A: SetDataElement(ref m_HangingProtocolCreationDatetime,d,typeof(DT)); break;
          case 0x000C: SetDataElement(ref m_HangingProtocolDefinitionSequence,d,typeof(SQ)); break;
          case 0x0014: SetDataElement(ref m_NumberOfPriorsReferenced,d,typeof(US)); break;
          // Case order does not matter for a switch; 0x000E listed after 0x0014 still maps to the
          // user identification code sequence.
          case 0x000E: SetDataElement(ref m_HangingProtocolUserIdentificationCodeSequence,d,typeof(SQ)); break;}}}

    /** Read the DirectoryRecord.
       */
    public override void Read(Sequence inputMsg) {
      // The base class reads first, then every group in the input is scanned; groups other than
      // 0x0008 and 0x0072 are left to the base.
      base.Read(inputMsg);
      foreach (var group in inputMsg){switch (group.GroupNumber) {
        case 0x0008: ReadGroup0008(group); break;
        case 0x0072: ReadGroup0072(group); break;}}}

    /** Write all elements in this dicom object
     * @param outputMsg Destination Sequence
     */
    public override void DoWrite(Sequence outputMsg) {
      // Base elements are added to outputMsg before any element of this record.
      base.DoWrite(outputMsg);
       // An element is written only if it is not DontSend and either is ReqEmpty or holds a value.
       // For example, an Optional name with Count 0 is skipped, while the same name with Count 1
       // is added.
       if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend) 
        if ((m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty)
            ||(m_SpecificCharacterSet.Count > 0))
          outputMsg.Add(m_SpecificCharacterSet,Sequence.DupFlag.Replace);
      if (m_HangingProtocolName.Mandatory != Mandatories.DontSend) 
        if ((m_HangingProtocolName.Mandatory == Mandatories.ReqEmpty)
            ||(m_HangingProtocolName.Count > 0))
          outputMsg.Add(m_HangingProtocolName,Sequence.DupFlag.Replace);
      if (m_HangingProtocolDescription.Mandatory != Mandatories.DontSend) 
        if ((m_HangingProtocolDescription.Mandatory == Mandatories.ReqEmpty)
            ||(m_HangingProtocolDescription.Count > 0))
          outputMsg.Add(m_HangingProtocolDescription,Sequence.DupFlag.Replace);
      if (m_HangingProtocolLevel.Mandatory != Mandatories.DontSend) 
        if ((m_HangingProtocolLevel.Mandatory == Mandatories.ReqEmpty)
            ||(m_HangingProtocolLevel.Count > 0))
          outputMsg.Add(m_HangingProtocolLevel,Sequence.DupFlag.Replace);
      if (m_HangingProtocolCreator.Mandatory != Mandatories.DontSend) 
        if ((m_HangingProtocolCreator.Mandatory == Mandatories.ReqEmpty)
            ||(m_HangingProtocolCreator.Count > 0))
          outputMsg.Add(m_HangingProtocolCreator,Sequence.DupFlag.Replace);
      if (m_HangingProtocolCreationDatetime.Mandatory != Mandatories.DontSend) 
        if ((m_HangingProtocolCreationDatetime.Mandatory == Mandatories.ReqEmpty)
            ||(m_HangingProtocolCreationDatetime.Count > 0))
          outputMsg.Add(m_HangingProtocolCreationDatetime,Sequence.DupFlag.Replace);
      if (m_HangingProtocolDefinitionSequence.Mandatory != Mandatories.DontSend) 
        if ((m_HangingProtocolDefinitionSequence.Mandatory == Mandatories.ReqEmpty)
            ||(m_HangingProtocolDefinitionSequence.Count > 0))
          outputMsg.Add(m_HangingProtocolDefinitionSequence,Sequence.DupFlag.Replace);
      if (m_NumberOfPriorsReferenced.Mandatory != Mandatories.DontSend) 
        if ((m_NumberOfPriorsReferenced.Mandatory == Mandatories.ReqEmpty)
            ||(m_NumberOfPriorsReferenced.Count > 0))
          outputMsg.Add(m_NumberOfPriorsReferenced,Sequence.DupFlag.Replace);
      // Being ReqEmpty, this sequence is added even with Count 0, so the output always carries it,
      // empty or not.
      if (m_HangingProtocolUserIdentificationCodeSequence.Mandatory != Mandatories.DontSend) 
        if ((m_HangingProtocolUserIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty)
            ||(m_HangingProtocolUserIdentificationCodeSequence.Count > 0))
          outputMsg.Add(m_HangingProtocolUserIdentificationCodeSequence,Sequence.DupFlag.Replace);}

    /** Copy this dicom object.
     */
    public CHangingProtocolDirectoryRecord CopyTo(CHangingProtocolDirectoryRecord to) {
      // Base state is copied first; each field then gets its own copy of the element, so later
      // Set_ calls on the copy do not change this record's elements.
      base.CopyTo(to);
      // The cast uses "as", so a Copy result of another type would leave the target field null
      // rather than throwing here.
      to.m_SpecificCharacterSet = (m_SpecificCharacterSet.Copy() as CS);
      to.m_HangingProtocolName = (m_HangingProtocolName.Copy() as SH);
      to.m_HangingProtocolDescription = (m_HangingProtocolDescription.Copy() as LO);
      to.m_HangingProtocolLevel = (m_HangingProtocolLevel.Copy() as CS);
      to.m_HangingProtocolCreator = (m_HangingProtocolCreator.Copy() as LO);
      to.m_HangingProtocolCreationDatetime = (m_HangingProtocolCreationDatetime.Copy() as DT);
      to.m_HangingProtocolDefinitionSequence = (m_HangingProtocolDefinitionSequence.Copy() as SQ);
      to.m_NumberOfPriorsReferenced = (m_NumberOfPriorsReferenced.Copy() as US);
      to.m_HangingProtocolUserIdentificationCodeSequence = (m_HangingProtocolUserIdentificationCodeSequence.Copy() as SQ);
      return to;}

    public override object Copy() { 
      // The new record has already run Create in its constructor; CopyTo then overwrites each of
      // those fresh elements with the copies.
      return CopyTo(new CHangingProtocolDirectoryRecord());}

    /** Dump this dicom object.
     */
    public string Dump(string margin) { 
      // Builds one block per element: a label line indented by margin plus two spaces, then the
      // element's own dump at that same deeper margin, so nested dumps indent further with each
      // level.
      try {
        var info = new StringBuilder();
        // Lines end in "\r\n", so the text uses CRLF line breaks whatever the platform's default
        // is.
        info.Append(margin + "  SpecificCharacterSet\r\n");
        info.Append(m_SpecificCharacterSet.Dump(margin+"  "));
        info.Append(margin + "  HangingProtocolName\r\n");
        info.Append(m_HangingProtocolName.Dump(margin+"  "));
        info.Append(margin + "  HangingProtocolDescription\r\n");
        info.Append(m_HangingProtocolDescription.Dump(margin+"  "));
        info.Append(margin + "  HangingProtocolLevel\r\n");
        info.Append(m_HangingProtocolLevel.Dump(margin+"  "));
        info.Append(margin + "  HangingProtocolCreator\r\n");
        info.Append(m_HangingProtocolCreator.Dump(margin+"  "));
        info.Append(margin + "  HangingProtocolCreationDatetime\r\n");
        info.Append(m_HangingProtocolCreationDatetime.Dump(margin+"  "));
        info.Append(margin + "  HangingProtocolDefinitionSequence\r\n");
        info.Append(m_HangingProtocolDefinitionSequence.Dump(margin+"  "));
        info.Append(margin + "  NumberOfPriorsReferenced\r\n");
        info.Append(m_NumberOfPriorsReferenced.Dump(margin+"  "));
        info.Append(margin + "  HangingProtocolUserIdentificationCodeSequence\r\n");
        info.Append(m_HangingProtocolUserIdentificationCodeSequence.Dump(margin+"  "));
        return info.ToString();
      } catch (Exception err) {
        // The error is logged only when the subsystem has the Error level enabled, yet the marker
        // string below is returned either way, so callers always get a string back.
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, err);
        return "*** Dump Error ***";}} }}
