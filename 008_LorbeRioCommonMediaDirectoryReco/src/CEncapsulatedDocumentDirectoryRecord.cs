/*
 * Models one directory record of type "ENCAP DOC" for an encapsulated document. It keeps each
 * attribute as a typed data element or a sequence collection, fills them from an incoming
 * Sequence, checks them, writes them back out, copies them and dumps them as text. The constructor
 * passes the record type to the base and then runs Create, which binds every element to its tag
 * and sets its Mandatory level. Read hands each group to a per-group method, chosen by group
 * number, which routes each element by element number. DoWrite later uses Mandatory and Count to
 * decide which fields are emitted.
 */
using LorbeRio.Common.Lib.DataElement;
using System;
using System.Text;

namespace LorbeRio.Common.Media.DirectoryRecords
{
  /// <summary>
  /// Each single-valued attribute follows the same pattern: a private element field, a read-only
  /// property exposing that element, a setter that replaces all values with one, and two getters
  /// for the first value.
  /// </summary>
  public class CEncapsulatedDocumentDirectoryRecord : DirectoryRecordBase
  {
    // Type 1	(0008,0023)	ContentDate
    private DA m_ContentDate;
    public DA ContentDate { get { return m_ContentDate; } }
    /// <summary>
    /// Empty, then Count = 1, then slot 0 is filled, so any earlier values are discarded and the
    /// element always ends up holding exactly this one value; for example, an element that held two
    /// dates holds only the new one afterwards.
    /// </summary>
    public void Set_ContentDate(DicomDateTime value) { m_ContentDate.Empty(); m_ContentDate.Count = 1; m_ContentDate[0] = value; }
    /// <summary>
    /// Returns the caller's fallback instead of failing when the element holds no values; when it
    /// holds several, only index 0 is returned.
    /// </summary>
    public DicomDateTime GetFirst_ContentDate(DicomDateTime defaultValue) { if (m_ContentDate.Count == 0) return defaultValue; return m_ContentDate[0]; }
    /// <summary>
    /// Throwing counterpart of the getter above, for callers that treat an empty ContentDate as an
    /// error rather than supplying a fallback.
    /// </summary>
    public DicomDateTime GetFirst_ContentDate() { if (m_ContentDate.Count == 0) throw new ApplicationException("ContentDate is empty"); return m_ContentDate[0]; }

    // Type 1	(0008,0033)	ContentTime
    private TM m_ContentTime;
    public TM ContentTime { get { return m_ContentTime; } }
    public void Set_ContentTime(DicomDateTime value) { m_ContentTime.Empty(); m_ContentTime.Count = 1; m_ContentTime[0] = value; }
    public DicomDateTime GetFirst_ContentTime(DicomDateTime defaultValue) { if (m_ContentTime.Count == 0) return defaultValue; return m_ContentTime[0]; }
    public DicomDateTime GetFirst_ContentTime() { if (m_ContentTime.Count == 0) throw new ApplicationException("ContentTime is empty"); return m_ContentTime[0]; }

    // Type 2	(0020,0013)	InstanceNumber
    private IS m_InstanceNumber;
    public IS InstanceNumber { get { return m_InstanceNumber; } }
    /// <summary>
    /// InstanceNumber is an IS element but is set and read as a String, so no numeric parsing
    /// happens in these accessors.
    /// </summary>
    public void Set_InstanceNumber(String value) { m_InstanceNumber.Empty(); m_InstanceNumber.Count = 1; m_InstanceNumber[0] = value; }
    public String GetFirst_InstanceNumber(String defaultValue) { if (m_InstanceNumber.Count == 0) return defaultValue; return m_InstanceNumber[0]; }
    public String GetFirst_InstanceNumber() { if (m_InstanceNumber.Count == 0) throw new ApplicationException("InstanceNumber is empty"); return m_InstanceNumber[0]; }

    // Type 1	(0042,0010)	DocumentTitle
    private ST m_DocumentTitle;
    public ST DocumentTitle { get { return m_DocumentTitle; } }
    public void Set_DocumentTitle(String value) { m_DocumentTitle.Empty(); m_DocumentTitle.Count = 1; m_DocumentTitle[0] = value; }
    public String GetFirst_DocumentTitle(String defaultValue) { if (m_DocumentTitle.Count == 0) return defaultValue; return m_DocumentTitle[0]; }
    public String GetFirst_DocumentTitle() { if (m_DocumentTitle.Count == 0) throw new ApplicationException("DocumentTitle is empty"); return m_DocumentTitle[0]; }

    /// <summary>
    /// Concept name codes are read from group 0x0040, element 0xA043, and only when that element
    /// arrives as an SQ.
    /// </summary>
    private EncapsulatedDocumentDirectoryRecord.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
    public EncapsulatedDocumentDirectoryRecord.ConceptNameCodeSequence.Collection ConceptNameCodeSequence { get { return m_ConceptNameCodeSequence; } }
    /// <summary>
    /// Appends an item only when the collection is empty and then returns item 0, so repeated calls
    /// return the same first item and never add a second one.
    /// </summary>
    public EncapsulatedDocumentDirectoryRecord.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence() { if (m_ConceptNameCodeSequence.Count == 0) { m_ConceptNameCodeSequence.Append(); } return m_ConceptNameCodeSequence[0]; }
    public EncapsulatedDocumentDirectoryRecord.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence() { if (m_ConceptNameCodeSequence.Count == 0) { throw new ApplicationException("ConceptNameCodeSequence is empty"); } return m_ConceptNameCodeSequence[0]; }
    /// <summary>
    /// Unlike the parameterless overload, this returns the caller's fallback item on an empty
    /// collection instead of throwing.
    /// </summary>
    public EncapsulatedDocumentDirectoryRecord.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(EncapsulatedDocumentDirectoryRecord.ConceptNameCodeSequence.Item defaultValue) { if (m_ConceptNameCodeSequence.Count == 0) { return defaultValue; } return m_ConceptNameCodeSequence[0]; }

    // Type 2	(giving non Part-X mime type of the encapsulated document)
    private LO m_MIMETypeOfEncapsulatedDocument;
    public LO MIMETypeOfEncapsulatedDocument { get { return m_MIMETypeOfEncapsulatedDocument; } }
    public void Set_MIMETypeOfEncapsulatedDocument(String value) { m_MIMETypeOfEncapsulatedDocument.Empty(); m_MIMETypeOfEncapsulatedDocument.Count = 1; m_MIMETypeOfEncapsulatedDocument[0] = value; }
    public String GetFirst_MIMETypeOfEncapsulatedDocument(String defaultValue) { if (m_MIMETypeOfEncapsulatedDocument.Count == 0) return defaultValue; return m_MIMETypeOfEncapsulatedDocument[0]; }
    public String GetFirst_MIMETypeOfEncapsulatedDocument() { if (m_MIMETypeOfEncapsulatedDocument.Count == 0) throw new ApplicationException("MIMETypeOfEncapsulatedDocument is empty"); return m_MIMETypeOfEncapsulatedDocument[0]; }

    // Type 1	(0008,002a)	AcquisitionDatetime
    private DT m_AcquisitionDatetime;
    public DT AcquisitionDatetime { get { return m_AcquisitionDatetime; } }
    public void Set_AcquisitionDatetime(DicomDateTime value) { m_AcquisitionDatetime.Empty(); m_AcquisitionDatetime.Count = 1; m_AcquisitionDatetime[0] = value; }
    public DicomDateTime GetFirst_AcquisitionDatetime(DicomDateTime defaultValue) { if (m_AcquisitionDatetime.Count == 0) return defaultValue; return m_AcquisitionDatetime[0]; }
    public DicomDateTime GetFirst_AcquisitionDatetime() { if (m_AcquisitionDatetime.Count == 0) throw new ApplicationException("AcquisitionDatetime is empty"); return m_AcquisitionDatetime[0]; }

    // Type 2	(0028,0301)	BurnedInAnnotation
    private CS m_BurnedInAnnotation;
    public CS BurnedInAnnotation { get { return m_BurnedInAnnotation; } }
    public void Set_BurnedInAnnotation(String value) { m_BurnedInAnnotation.Empty(); m_BurnedInAnnotation.Count = 1; m_BurnedInAnnotation[0] = value; }
    public String GetFirst_BurnedInAnnotation(String defaultValue) { if (m_BurnedInAnnotation.Count == 0) return defaultValue; return m_BurnedInAnnotation[0]; }
    public String GetFirst_BurnedInAnnotation() { if (m_BurnedInAnnotation.Count == 0) throw new ApplicationException("BurnedInAnnotation is empty"); return m_BurnedInAnnotation[0]; }

    /// <summary>
    /// Source instances are read from group 0x0042, element 0x0013, and only when that element is
    /// an SQ.
    /// </summary>
    private EncapsulatedDocumentDirectoryRecord.SourceInstanceSequence.Collection m_SourceInstanceSequence;
    public EncapsulatedDocumentDirectoryRecord.SourceInstanceSequence.Collection SourceInstanceSequence { get { return m_SourceInstanceSequence; } }
    /// <summary>
    /// Same get-or-create rule as GetAppend_ConceptNameCodeSequence: at most one item is ever
    /// appended by this call, and always item 0 is returned.
    /// </summary>
    public EncapsulatedDocumentDirectoryRecord.SourceInstanceSequence.Item GetAppend_SourceInstanceSequence() { if (m_SourceInstanceSequence.Count == 0) { m_SourceInstanceSequence.Append(); } return m_SourceInstanceSequence[0]; }
    public EncapsulatedDocumentDirectoryRecord.SourceInstanceSequence.Item GetFirst_SourceInstanceSequence() { if (m_SourceInstanceSequence.Count == 0) { throw new ApplicationException("SourceInstanceSequence is empty"); } return m_SourceInstanceSequence[0]; }
    public EncapsulatedDocumentDirectoryRecord.SourceInstanceSequence.Item GetFirst_SourceInstanceSequence(EncapsulatedDocumentDirectoryRecord.SourceInstanceSequence.Item defaultValue) { if (m_SourceInstanceSequence.Count == 0) { return defaultValue; } return m_SourceInstanceSequence[0]; }

    // Type 2C	(0040,a493)	VerificationFlag
    private CS m_VerificationFlag;
    public CS VerificationFlag { get { return m_VerificationFlag; } }
    public void Set_VerificationFlag(String value) { m_VerificationFlag.Empty(); m_VerificationFlag.Count = 1; m_VerificationFlag[0] = value; }
    public String GetFirst_VerificationFlag(String defaultValue) { if (m_VerificationFlag.Count == 0) return defaultValue; return m_VerificationFlag[0]; }
    public String GetFirst_VerificationFlag() { if (m_VerificationFlag.Count == 0) throw new ApplicationException("VerificationFlag is empty"); return m_VerificationFlag[0]; }

    // Type 2	(encapsulated binary representation of the document)
    private OB m_EncapsulatedDocument;
    public OB EncapsulatedDocument { get { return m_EncapsulatedDocument; } }

    /// <summary>
    /// Passes the record type "ENCAP DOC" to the base, then calls Create, because every element
    /// field stays null until Create has run and all accessors dereference them.
    /// </summary>
    public CEncapsulatedDocumentDirectoryRecord()
      : base("ENCAP DOC")
    {
      Create();
    }

    /// <summary>
    /// Binds each element to its DICOM tag and sets the Mandatory level that DoWrite consults:
    /// ReqEmpty elements are written even when they hold no value, and Optional elements are
    /// written only when Count &gt; 0. The two sequence collections get no Mandatory assignment
    /// here, so they keep the collection's own setting.
    /// </summary>
    private void Create()
    {
      m_ContentDate = new DA(DicomTag.ContentDate);
      m_ContentDate.Mandatory = Mandatories.ReqEmpty;

      m_ContentTime = new TM(DicomTag.ContentTime);
      m_ContentTime.Mandatory = Mandatories.ReqEmpty;

      m_InstanceNumber = new IS(DicomTag.InstanceNumber);
      m_InstanceNumber.Mandatory = Mandatories.Optional;

      m_DocumentTitle = new ST(DicomTag.DocumentTitle);
      m_DocumentTitle.Mandatory = Mandatories.ReqEmpty;

      m_ConceptNameCodeSequence = new EncapsulatedDocumentDirectoryRecord.ConceptNameCodeSequence.Collection();

      m_MIMETypeOfEncapsulatedDocument = new LO(DicomTag.MIMETypeOfEncapsulatedDocument);
      m_MIMETypeOfEncapsulatedDocument.Mandatory = Mandatories.Optional;

      m_AcquisitionDatetime = new DT(DicomTag.AcquisitionDateTime);
      m_AcquisitionDatetime.Mandatory = Mandatories.ReqEmpty;

      m_BurnedInAnnotation = new CS(DicomTag.BurnedInAnnotation);
      m_BurnedInAnnotation.Mandatory = Mandatories.Optional;

      m_SourceInstanceSequence = new EncapsulatedDocumentDirectoryRecord.SourceInstanceSequence.Collection();

      m_VerificationFlag = new CS(DicomTag.VerificationFlag);
      m_VerificationFlag.Mandatory = Mandatories.Optional;

      m_EncapsulatedDocument = new OB(DicomTag.EncapsulatedDocument);
      m_EncapsulatedDocument.Mandatory = Mandatories.Optional;
    }

    /// <summary>
    /// Each call creates a new private record, adds it to this record's inherited Children list and
    /// returns it, so the caller fills it in place afterwards.
    /// </summary>
    public CPrivateDirectoryRecord AppendPrivate() { CPrivateDirectoryRecord item = new CPrivateDirectoryRecord(); Children.Add(item); return item; }

    /// <summary>
    /// Runs the base checks first, then asks every element to check its value count and each
    /// sequence collection to validate itself; a failure in any call propagates and stops the
    /// remaining checks.
    /// </summary>
    public override void Validate()
    {
      base.Validate();

      m_ContentDate.ValidateCount();
      m_ContentTime.ValidateCount();
      m_InstanceNumber.ValidateCount();
      m_DocumentTitle.ValidateCount();
      m_ConceptNameCodeSequence.Validate();
      m_MIMETypeOfEncapsulatedDocument.ValidateCount();
      m_AcquisitionDatetime.ValidateCount();
      m_BurnedInAnnotation.ValidateCount();
      m_SourceInstanceSequence.Validate();
      m_VerificationFlag.ValidateCount();
      m_EncapsulatedDocument.ValidateCount();
    }
    /// <summary>
    /// Routes each element of group 0x0008 by its element number; for example, tag (0008,0023) has
    /// element 0x0023 and goes to m_ContentDate. Element numbers not listed are ignored.
    /// </summary>
    private void ReadGroup0008(Group group)
    {
      foreach (DataElementBase element in group)
      {
        // Holds the element types accepted for the field being set; the array is passed to
        // SetDataElement together with the incoming element.
        Type[] cs;
        switch (element.Tag.Element)
        {
          case 0x0023:
            cs = new Type[] { typeof(DA) };
            // The field is passed by ref, so the call may assign a different element object to
            // m_ContentDate rather than only changing its values.
            SetDataElement(ref m_ContentDate, element, cs);
            break;
          case 0x0033:
            cs = new Type[] { typeof(TM) };
            SetDataElement(ref m_ContentTime, element, cs);
            break;
          case 0x002A:
            cs = new Type[] { typeof(DT) };
            SetDataElement(ref m_AcquisitionDatetime, element, cs);
            break;
        }
      }
    }

    /// <summary>
    /// Only element 0x0013 (InstanceNumber) is taken from group 0x0020; every other element of that
    /// group is skipped.
    /// </summary>
    private void ReadGroup0020(Group group)
    {
      foreach (DataElementBase element in group)
      {
        Type[] cs;
        switch (element.Tag.Element)
        {
          case 0x0013:
            cs = new Type[] { typeof(IS) };
            SetDataElement(ref m_InstanceNumber, element, cs);
            break;
        }
      }
    }

    /// <summary>
    /// Group 0x0042 carries the document itself, its title, its MIME type and the source instance
    /// sequence; the order of the cases does not affect which field an element reaches.
    /// </summary>
    private void ReadGroup0042(Group group)
    {
      foreach (DataElementBase element in group)
      {
        Type[] cs;
        switch (element.Tag.Element)
        {
          case 0x0010:
            cs = new Type[] { typeof(ST) };
            SetDataElement(ref m_DocumentTitle, element, cs);
            break;
          case 0x0012:
            cs = new Type[] { typeof(LO) };
            SetDataElement(ref m_MIMETypeOfEncapsulatedDocument, element, cs);
            break;
          case 0x0013:
            // A non-SQ element with this number is silently ignored, so the collection keeps
            // whatever items it already held.
            if (element is SQ) m_SourceInstanceSequence.Read((SQ)element);
            break;
          case 0x0011:
            cs = new Type[] { typeof(OB) };
            SetDataElement(ref m_EncapsulatedDocument, element, cs);
            break;
        }
      }
    }

    /// <summary>
    /// Group 0x0040 supplies the concept name code sequence, read only from an SQ, and the
    /// verification flag.
    /// </summary>
    private void ReadGroup0040(Group group)
    {
      foreach (DataElementBase element in group)
      {
        Type[] cs;
        switch (element.Tag.Element)
        {
          case 0xA043:
            if (element is SQ) m_ConceptNameCodeSequence.Read((SQ)element);
            break;

          case 0xA493:
            cs = new Type[] { typeof(CS) };
            SetDataElement(ref m_VerificationFlag, element, cs);
            break;
        }
      }
    }

    /// <summary>
    /// Only BurnedInAnnotation (0x0301) is taken from group 0x0028.
    /// </summary>
    private void ReadGroup0028(Group group)
    {
      foreach (DataElementBase element in group)
      {
        Type[] cs;
        switch (element.Tag.Element)
        {
          case 0x0301:
            cs = new Type[] { typeof(CS) };
            SetDataElement(ref m_BurnedInAnnotation, element, cs);
            break;
        }
      }
    }

    /// <summary>
    /// The base reads first; afterwards each group is dispatched by group number, and groups not
    /// listed fall to the default case and are skipped here. Fields whose elements are absent from
    /// the input keep their current objects and values, which after construction are the empty
    /// elements made by Create.
    /// </summary>
    public override void Read(Sequence inputMsg)
    {
      base.Read(inputMsg);
      foreach (Group group in inputMsg)
      {
        switch (group.GroupNumber)
        {
          case 0x0008:
            ReadGroup0008(group);
            break;
          case 0x0020:
            ReadGroup0020(group);
            break;
          case 0x0042:
            ReadGroup0042(group);
            break;
          case 0x0040:
            ReadGroup0040(group);
            break;
          case 0x0028:
            ReadGroup0028(group);
            break;
          default:
            break;
        }
      }
    }

    /// <summary>
    /// After the base writes its part, each field is tested twice: it is skipped when Mandatory is
    /// DontSend, and otherwise it is written only if Mandatory is ReqEmpty or it holds at least one
    /// value. For example, an empty ContentDate (ReqEmpty) is still written, while an empty
    /// InstanceNumber (Optional) is left out.
    /// </summary>
    public override void DoWrite(Sequence outputMsg)
    {
      base.DoWrite(outputMsg);
      if ((m_ContentDate.Mandatory != Mandatories.DontSend))
      {
        if ((m_ContentDate.Mandatory == Mandatories.ReqEmpty || m_ContentDate.Count > 0))
        {
          // Added with DupFlag.Replace; the same flag is used for every plain element written by
          // this method.
          outputMsg.Add((DataElementBase)m_ContentDate, Sequence.DupFlag.Replace);
        }
      }

      if ((m_ContentTime.Mandatory != Mandatories.DontSend))
      {
        if ((m_ContentTime.Mandatory == Mandatories.ReqEmpty || m_ContentTime.Count > 0))
        {
          outputMsg.Add((DataElementBase)m_ContentTime, Sequence.DupFlag.Replace);
        }
      }

      if ((m_InstanceNumber.Mandatory != Mandatories.DontSend))
      {
        if ((m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0))
        {
          outputMsg.Add((DataElementBase)m_InstanceNumber, Sequence.DupFlag.Replace);
        }
      }

      if ((m_DocumentTitle.Mandatory != Mandatories.DontSend))
      {
        if ((m_DocumentTitle.Mandatory == Mandatories.ReqEmpty || m_DocumentTitle.Count > 0))
        {
          outputMsg.Add((DataElementBase)m_DocumentTitle, Sequence.DupFlag.Replace);
        }
      }

      if ((m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend))
      {
        if ((m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0))
        {
          // Sequence collections add themselves to outputMsg through their own Write instead of
          // being added as a single element.
          m_ConceptNameCodeSequence.Write(outputMsg);
        }
      }

      if ((m_MIMETypeOfEncapsulatedDocument.Mandatory != Mandatories.DontSend))
      {
        if ((m_MIMETypeOfEncapsulatedDocument.Mandatory == Mandatories.ReqEmpty || m_MIMETypeOfEncapsulatedDocument.Count > 0))
        {
          outputMsg.Add((DataElementBase)m_MIMETypeOfEncapsulatedDocument, Sequence.DupFlag.Replace);
        }
      }

      if ((m_AcquisitionDatetime.Mandatory != Mandatories.DontSend))
      {
        if ((m_AcquisitionDatetime.Mandatory == Mandatories.ReqEmpty || m_AcquisitionDatetime.Count > 0))
        {
          outputMsg.Add((DataElementBase)m_AcquisitionDatetime, Sequence.DupFlag.Replace);
        }
      }

      if ((m_BurnedInAnnotation.Mandatory != Mandatories.DontSend))
      {
        if ((m_BurnedInAnnotation.Mandatory == Mandatories.ReqEmpty || m_BurnedInAnnotation.Count > 0))
        {
          outputMsg.Add((DataElementBase)m_BurnedInAnnotation, Sequence.DupFlag.Replace);
        }
      }

      if ((m_SourceInstanceSequence.Mandatory != Mandatories.DontSend))
      {
        if ((m_SourceInstanceSequence.Mandatory == Mandatories.ReqEmpty || m_SourceInstanceSequence.Count > 0))
        {
          m_SourceInstanceSequence.Write(outputMsg);
        }
      }

      if ((m_VerificationFlag.Mandatory != Mandatories.DontSend))
      {
        if ((m_VerificationFlag.Mandatory == Mandatories.ReqEmpty || m_VerificationFlag.Count > 0))
        {
          outputMsg.Add((DataElementBase)m_VerificationFlag, Sequence.DupFlag.Replace);
        }
      }

      if ((m_EncapsulatedDocument.Mandatory != Mandatories.DontSend))
      {
        if ((m_EncapsulatedDocument.Mandatory == Mandatories.ReqEmpty || m_EncapsulatedDocument.Count > 0))
        {
          outputMsg.Add((DataElementBase)m_EncapsulatedDocument, Sequence.DupFlag.Replace);
        }
      }
    }

    /// <summary>
    /// The base copies its part first; then every field of the target is assigned the object
    /// returned by the matching Copy, cast back to its concrete element type. It returns the target
    /// so that calls can be chained, as Copy does.
    /// </summary>
    public CEncapsulatedDocumentDirectoryRecord CopyTo(CEncapsulatedDocumentDirectoryRecord to)
    {
      base.CopyTo(to);
      to.m_ContentDate = (DA)m_ContentDate.Copy();
      to.m_ContentTime = (TM)m_ContentTime.Copy();
      to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();
      to.m_DocumentTitle = (ST)m_DocumentTitle.Copy();
      to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
      to.m_MIMETypeOfEncapsulatedDocument = (LO)m_MIMETypeOfEncapsulatedDocument.Copy();
      to.m_AcquisitionDatetime = (DT)m_AcquisitionDatetime.Copy();
      to.m_BurnedInAnnotation = (CS)m_BurnedInAnnotation.Copy();
      to.m_SourceInstanceSequence = m_SourceInstanceSequence.Copy();
      to.m_VerificationFlag = (CS)m_VerificationFlag.Copy();
      to.m_EncapsulatedDocument = (OB)m_EncapsulatedDocument.Copy();
      return to;
    }
    /// <summary>
    /// The new record's constructor runs Create, and CopyTo then overwrites each of those fresh
    /// fields with copies of this record's fields.
    /// </summary>
    public override object Copy()
    {
      return CopyTo(new CEncapsulatedDocumentDirectoryRecord());
    }

    /// <summary>
    /// For each attribute, writes its name on its own CRLF-terminated line indented by margin plus
    /// two spaces, followed by that element's own dump at the same indent. If any step throws, the
    /// partial text is discarded and a fixed error marker is returned instead of the exception.
    /// </summary>
    public string Dump(string margin)
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        sb.Append(margin + "  ContentDate\r\n"); sb.Append(m_ContentDate.Dump(margin + "  "));
        sb.Append(margin + "  ContentTime\r\n"); sb.Append(m_ContentTime.Dump(margin + "  "));
        sb.Append(margin + "  InstanceNumber\r\n"); sb.Append(m_InstanceNumber.Dump(margin + "  "));
        sb.Append(margin + "  DocumentTitle\r\n"); sb.Append(m_DocumentTitle.Dump(margin + "  "));
        sb.Append(margin + "  ConceptNameCodeSequence\r\n"); sb.Append(m_ConceptNameCodeSequence.Dump(margin + "  "));
        sb.Append(margin + "  MIMETypeOfEncapsulatedDocument\r\n"); sb.Append(m_MIMETypeOfEncapsulatedDocument.Dump(margin + "  "));
        sb.Append(margin + "  AcquisitionDatetime\r\n"); sb.Append(m_AcquisitionDatetime.Dump(margin + "  "));
        sb.Append(margin + "  BurnedInAnnotation\r\n"); sb.Append(m_BurnedInAnnotation.Dump(margin + "  "));
        sb.Append(margin + "  SourceInstanceSequence\r\n"); sb.Append(m_SourceInstanceSequence.Dump(margin + "  "));
        sb.Append(margin + "  VerificationFlag\r\n"); sb.Append(m_VerificationFlag.Dump(margin + "  "));
        sb.Append(margin + "  EncapsulatedDocument\r\n"); sb.Append(m_EncapsulatedDocument.Dump(margin + "  "));
        return sb.ToString();
      }
      catch (Exception ex)
      {
        // The exception is logged only when the subsystem has Error level enabled; the marker
        // string is returned in either case.
        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
        {
          LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
        }
        return "*** Dump Error ***";
      }
    }
  }
}
