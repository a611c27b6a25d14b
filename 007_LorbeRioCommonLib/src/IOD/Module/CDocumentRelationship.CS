using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.DocumentRelationship;
using LorbeRio.Logger;
using ConceptCodeSequence = LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ConceptCodeSequence;
using ConceptNameCodeSequence = LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ConceptNameCodeSequence;
using ContentTemplateSequence = LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ContentTemplateSequence;
using MeasuredValueSequence = LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence;
using NumericValueQualifierCodeSequence = LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.NumericValueQualifierCodeSequence;
using ReferencedSOPSequence = LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ReferencedSOPSequence;

namespace LorbeRio.Common.Lib.IOD.Module;

public class CDocumentRelationship : IODModuleBase
{
  //---------------------- c cm routines ------------------------------------//

  #region Class CDocumentRelationship, CDocumentRelationship Multi-value Accessors

  private DT m_ObservationDateTime;

  public DT ObservationDateTime
  {
    get { return m_ObservationDateTime; }
  }
  public void Set_ObservationDateTime(
    DicomDateTime value)
  {
    m_ObservationDateTime.Empty();
    m_ObservationDateTime.Count = 1;
    m_ObservationDateTime[0] = value;
  }
  public DicomDateTime GetFirst_ObservationDateTime(
    DicomDateTime defaultValue)
  {
    if (m_ObservationDateTime.Count == 0) 
      return defaultValue;
    else
      return m_ObservationDateTime[0];
  }
  public DicomDateTime GetFirst_ObservationDateTime()
    {
    if (m_ObservationDateTime.Count == 0) 
      throw new ApplicationException("ObservationDateTime is empty");
    else
      return m_ObservationDateTime[0];
  }

  private SQ m_ContentSequence;

  public SQ ContentSequence
  {
    get { return m_ContentSequence; }
  }
  private CS m_RelationshipType;

  public CS RelationshipType
  {
    get { return m_RelationshipType; }
  }
  public void Set_RelationshipType(
    String value)
  {
    m_RelationshipType.Empty();
    m_RelationshipType.Count = 1;
    m_RelationshipType[0] = value;
  }
  public String GetFirst_RelationshipType(
    String defaultValue)
  {
    if (m_RelationshipType.Count == 0) 
      return defaultValue;
    else
      return m_RelationshipType[0];
  }
  public String GetFirst_RelationshipType()
    {
    if (m_RelationshipType.Count == 0) 
      throw new ApplicationException("RelationshipType is empty");
    else
      return m_RelationshipType[0];
  }

  private CS m_ValueType;

  public CS ValueType
  {
    get { return m_ValueType; }
  }
  public void Set_ValueType(
    String value)
  {
    m_ValueType.Empty();
    m_ValueType.Count = 1;
    m_ValueType[0] = value;
  }
  public String GetFirst_ValueType(
    String defaultValue)
  {
    if (m_ValueType.Count == 0) 
      return defaultValue;
    else
      return m_ValueType[0];
  }
  public String GetFirst_ValueType()
    {
    if (m_ValueType.Count == 0) 
      throw new ApplicationException("ValueType is empty");
    else
      return m_ValueType[0];
  }

  private ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;

  public ConceptNameCodeSequence.Collection ConceptNameCodeSequence
  {
    get { return m_ConceptNameCodeSequence; }
  }
  public ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
  {
    if (m_ConceptNameCodeSequence.Count == 0) 
      m_ConceptNameCodeSequence.Append();
    return m_ConceptNameCodeSequence[0];
  }
  public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
  {
    if (m_ConceptNameCodeSequence.Count == 0) 
      throw new ApplicationException("ConceptNameCodeSequence is empty");
    else
      return m_ConceptNameCodeSequence[0];
  }
  public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(
    ConceptNameCodeSequence.Item defaultValue)
  {
    if (m_ConceptNameCodeSequence.Count == 0)
      return defaultValue;
    else
      return m_ConceptNameCodeSequence[0];
  }

  private UT m_TextValue;

  public UT TextValue
  {
    get { return m_TextValue; }
  }
  public void Set_TextValue(
    String value)
  {
    m_TextValue.Empty();
    m_TextValue.Count = 1;
    m_TextValue[0] = value;
  }
  public String GetFirst_TextValue(
    String defaultValue)
  {
    if (m_TextValue.Count == 0) 
      return defaultValue;
    else
      return m_TextValue[0];
  }
  public String GetFirst_TextValue()
    {
    if (m_TextValue.Count == 0) 
      throw new ApplicationException("TextValue is empty");
    else
      return m_TextValue[0];
  }

  private DT m_DateTime;

  public DT DateTime
  {
    get { return m_DateTime; }
  }
  public void Set_DateTime(
    DicomDateTime value)
  {
    m_DateTime.Empty();
    m_DateTime.Count = 1;
    m_DateTime[0] = value;
  }
  public DicomDateTime GetFirst_DateTime(
    DicomDateTime defaultValue)
  {
    if (m_DateTime.Count == 0) 
      return defaultValue;
    else
      return m_DateTime[0];
  }
  public DicomDateTime GetFirst_DateTime()
    {
    if (m_DateTime.Count == 0) 
      throw new ApplicationException("DateTime is empty");
    else
      return m_DateTime[0];
  }

  private DA m_Date;

  public DA Date
  {
    get { return m_Date; }
  }
  public void Set_Date(
    DicomDateTime value)
  {
    m_Date.Empty();
    m_Date.Count = 1;
    m_Date[0] = value;
  }
  public DicomDateTime GetFirst_Date(
    DicomDateTime defaultValue)
  {
    if (m_Date.Count == 0) 
      return defaultValue;
    else
      return m_Date[0];
  }
  public DicomDateTime GetFirst_Date()
    {
    if (m_Date.Count == 0) 
      throw new ApplicationException("Date is empty");
    else
      return m_Date[0];
  }

  private TM m_Time;

  public TM Time
  {
    get { return m_Time; }
  }
  public void Set_Time(
    DicomDateTime value)
  {
    m_Time.Empty();
    m_Time.Count = 1;
    m_Time[0] = value;
  }
  public DicomDateTime GetFirst_Time(
    DicomDateTime defaultValue)
  {
    if (m_Time.Count == 0) 
      return defaultValue;
    else
      return m_Time[0];
  }
  public DicomDateTime GetFirst_Time()
    {
    if (m_Time.Count == 0) 
      throw new ApplicationException("Time is empty");
    else
      return m_Time[0];
  }

  private PN m_PersonName;

  public PN PersonName
  {
    get { return m_PersonName; }
  }
  public void Set_PersonName(
    PersonName value)
  {
    m_PersonName.Empty();
    m_PersonName.Count = 1;
    m_PersonName[0] = value;
  }
  public PersonName GetFirst_PersonName(
    PersonName defaultValue)
  {
    if (m_PersonName.Count == 0) 
      return defaultValue;
    else
      return m_PersonName[0];
  }
  public PersonName GetFirst_PersonName()
    {
    if (m_PersonName.Count == 0) 
      throw new ApplicationException("PersonName is empty");
    else
      return m_PersonName[0];
  }

  private UI m_UID;

  public UI UID
  {
    get { return m_UID; }
  }
  public void Set_UID(
    String value)
  {
    m_UID.Empty();
    m_UID.Count = 1;
    m_UID[0] = value;
  }
  public String GetFirst_UID(
    String defaultValue)
  {
    if (m_UID.Count == 0) 
      return defaultValue;
    else
      return m_UID[0];
  }
  public String GetFirst_UID()
    {
    if (m_UID.Count == 0) 
      throw new ApplicationException("UID is empty");
    else
      return m_UID[0];
  }

  private MeasuredValueSequence.Collection m_MeasuredValueSequence;

  public MeasuredValueSequence.Collection MeasuredValueSequence
  {
    get { return m_MeasuredValueSequence; }
  }
  public MeasuredValueSequence.Item GetAppend_MeasuredValueSequence()
  {
    if (m_MeasuredValueSequence.Count == 0) 
      m_MeasuredValueSequence.Append();
    return m_MeasuredValueSequence[0];
  }
  public MeasuredValueSequence.Item GetFirst_MeasuredValueSequence()
  {
    if (m_MeasuredValueSequence.Count == 0) 
      throw new ApplicationException("MeasuredValueSequence is empty");
    else
      return m_MeasuredValueSequence[0];
  }
  public MeasuredValueSequence.Item GetFirst_MeasuredValueSequence(
    MeasuredValueSequence.Item defaultValue)
  {
    if (m_MeasuredValueSequence.Count == 0)
      return defaultValue;
    else
      return m_MeasuredValueSequence[0];
  }

  private NumericValueQualifierCodeSequence.Collection m_NumericValueQualifierCodeSequence;

  public NumericValueQualifierCodeSequence.Collection NumericValueQualifierCodeSequence
  {
    get { return m_NumericValueQualifierCodeSequence; }
  }
  public NumericValueQualifierCodeSequence.Item GetAppend_NumericValueQualifierCodeSequence()
  {
    if (m_NumericValueQualifierCodeSequence.Count == 0) 
      m_NumericValueQualifierCodeSequence.Append();
    return m_NumericValueQualifierCodeSequence[0];
  }
  public NumericValueQualifierCodeSequence.Item GetFirst_NumericValueQualifierCodeSequence()
  {
    if (m_NumericValueQualifierCodeSequence.Count == 0) 
      throw new ApplicationException("NumericValueQualifierCodeSequence is empty");
    else
      return m_NumericValueQualifierCodeSequence[0];
  }
  public NumericValueQualifierCodeSequence.Item GetFirst_NumericValueQualifierCodeSequence(
    NumericValueQualifierCodeSequence.Item defaultValue)
  {
    if (m_NumericValueQualifierCodeSequence.Count == 0)
      return defaultValue;
    else
      return m_NumericValueQualifierCodeSequence[0];
  }

  private ConceptCodeSequence.Collection m_ConceptCodeSequence;

  public ConceptCodeSequence.Collection ConceptCodeSequence
  {
    get { return m_ConceptCodeSequence; }
  }
  public ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
  {
    if (m_ConceptCodeSequence.Count == 0) 
      m_ConceptCodeSequence.Append();
    return m_ConceptCodeSequence[0];
  }
  public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
  {
    if (m_ConceptCodeSequence.Count == 0) 
      throw new ApplicationException("ConceptCodeSequence is empty");
    else
      return m_ConceptCodeSequence[0];
  }
  public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(
    ConceptCodeSequence.Item defaultValue)
  {
    if (m_ConceptCodeSequence.Count == 0)
      return defaultValue;
    else
      return m_ConceptCodeSequence[0];
  }

  private ReferencedSOPSequence.Collection m_ReferencedSOPSequence;

  public ReferencedSOPSequence.Collection ReferencedSOPSequence
  {
    get { return m_ReferencedSOPSequence; }
  }
  public ReferencedSOPSequence.Item GetAppend_ReferencedSOPSequence()
  {
    if (m_ReferencedSOPSequence.Count == 0) 
      m_ReferencedSOPSequence.Append();
    return m_ReferencedSOPSequence[0];
  }
  public ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence()
  {
    if (m_ReferencedSOPSequence.Count == 0) 
      throw new ApplicationException("ReferencedSOPSequence is empty");
    else
      return m_ReferencedSOPSequence[0];
  }
  public ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence(
    ReferencedSOPSequence.Item defaultValue)
  {
    if (m_ReferencedSOPSequence.Count == 0)
      return defaultValue;
    else
      return m_ReferencedSOPSequence[0];
  }

  private FL m_GraphicData;

  public FL GraphicData
  {
    get { return m_GraphicData; }
  }
  public void Set_GraphicData(
    float value)
  {
    m_GraphicData.Empty();
    m_GraphicData.Count = 1;
    m_GraphicData[0] = value;
  }
  public float GetFirst_GraphicData(
    float defaultValue)
  {
    if (m_GraphicData.Count == 0) 
      return defaultValue;
    else
      return m_GraphicData[0];
  }
  public float GetFirst_GraphicData()
    {
    if (m_GraphicData.Count == 0) 
      throw new ApplicationException("GraphicData is empty");
    else
      return m_GraphicData[0];
  }

  private CS m_GraphicType;

  public CS GraphicType
  {
    get { return m_GraphicType; }
  }
  public void Set_GraphicType(
    String value)
  {
    m_GraphicType.Empty();
    m_GraphicType.Count = 1;
    m_GraphicType[0] = value;
  }
  public String GetFirst_GraphicType(
    String defaultValue)
  {
    if (m_GraphicType.Count == 0) 
      return defaultValue;
    else
      return m_GraphicType[0];
  }
  public String GetFirst_GraphicType()
    {
    if (m_GraphicType.Count == 0) 
      throw new ApplicationException("GraphicType is empty");
    else
      return m_GraphicType[0];
  }

  private CS m_TemporalRangeType;

  public CS TemporalRangeType
  {
    get { return m_TemporalRangeType; }
  }
  public void Set_TemporalRangeType(
    String value)
  {
    m_TemporalRangeType.Empty();
    m_TemporalRangeType.Count = 1;
    m_TemporalRangeType[0] = value;
  }
  public String GetFirst_TemporalRangeType(
    String defaultValue)
  {
    if (m_TemporalRangeType.Count == 0) 
      return defaultValue;
    else
      return m_TemporalRangeType[0];
  }
  public String GetFirst_TemporalRangeType()
    {
    if (m_TemporalRangeType.Count == 0) 
      throw new ApplicationException("TemporalRangeType is empty");
    else
      return m_TemporalRangeType[0];
  }

  private DS m_ReferencedTimeOffsets;

  public DS ReferencedTimeOffsets
  {
    get { return m_ReferencedTimeOffsets; }
  }
  public void Set_ReferencedTimeOffsets(
    String value)
  {
    m_ReferencedTimeOffsets.Empty();
    m_ReferencedTimeOffsets.Count = 1;
    m_ReferencedTimeOffsets[0] = value;
  }
  public String GetFirst_ReferencedTimeOffsets(
    String defaultValue)
  {
    if (m_ReferencedTimeOffsets.Count == 0) 
      return defaultValue;
    else
      return m_ReferencedTimeOffsets[0];
  }
  public String GetFirst_ReferencedTimeOffsets()
    {
    if (m_ReferencedTimeOffsets.Count == 0) 
      throw new ApplicationException("ReferencedTimeOffsets is empty");
    else
      return m_ReferencedTimeOffsets[0];
  }

  private CS m_ContinuityOfContent;

  public CS ContinuityOfContent
  {
    get { return m_ContinuityOfContent; }
  }
  public void Set_ContinuityOfContent(
    String value)
  {
    m_ContinuityOfContent.Empty();
    m_ContinuityOfContent.Count = 1;
    m_ContinuityOfContent[0] = value;
  }
  public String GetFirst_ContinuityOfContent(
    String defaultValue)
  {
    if (m_ContinuityOfContent.Count == 0) 
      return defaultValue;
    else
      return m_ContinuityOfContent[0];
  }
  public String GetFirst_ContinuityOfContent()
    {
    if (m_ContinuityOfContent.Count == 0) 
      throw new ApplicationException("ContinuityOfContent is empty");
    else
      return m_ContinuityOfContent[0];
  }

  private ContentTemplateSequence.Collection m_ContentTemplateSequence;

  public ContentTemplateSequence.Collection ContentTemplateSequence
  {
    get { return m_ContentTemplateSequence; }
  }
  public ContentTemplateSequence.Item GetAppend_ContentTemplateSequence()
  {
    if (m_ContentTemplateSequence.Count == 0) 
      m_ContentTemplateSequence.Append();
    return m_ContentTemplateSequence[0];
  }
  public ContentTemplateSequence.Item GetFirst_ContentTemplateSequence()
  {
    if (m_ContentTemplateSequence.Count == 0) 
      throw new ApplicationException("ContentTemplateSequence is empty");
    else
      return m_ContentTemplateSequence[0];
  }
  public ContentTemplateSequence.Item GetFirst_ContentTemplateSequence(
    ContentTemplateSequence.Item defaultValue)
  {
    if (m_ContentTemplateSequence.Count == 0)
      return defaultValue;
    else
      return m_ContentTemplateSequence[0];
  }

  private UL m_ReferencedContentItemIdentifier;

  public UL ReferencedContentItemIdentifier
  {
    get { return m_ReferencedContentItemIdentifier; }
  }
  public void Set_ReferencedContentItemIdentifier(
    UInt32 value)
  {
    m_ReferencedContentItemIdentifier.Empty();
    m_ReferencedContentItemIdentifier.Count = 1;
    m_ReferencedContentItemIdentifier[0] = value;
  }
  public UInt32 GetFirst_ReferencedContentItemIdentifier(
    UInt32 defaultValue)
  {
    if (m_ReferencedContentItemIdentifier.Count == 0) 
      return defaultValue;
    else
      return m_ReferencedContentItemIdentifier[0];
  }
  public UInt32 GetFirst_ReferencedContentItemIdentifier()
    {
    if (m_ReferencedContentItemIdentifier.Count == 0) 
      throw new ApplicationException("ReferencedContentItemIdentifier is empty");
    else
      return m_ReferencedContentItemIdentifier[0];
  }

  #endregion Class CDocumentRelationship, CDocumentRelationship Multi-value Accessors
  //---------------------- c cm constructors --------------------------------//

  #region Class CDocumentRelationship, CDocumentRelationship Constructors


  public CDocumentRelationship()
  {
    Create();
  }

  #endregion Class CDocumentRelationship, CDocumentRelationship Constructors
  //---------------------- c cm create --------------------------------------//

  #region Class CDocumentRelationship, CDocumentRelationship Private Create

  /// <summary>
  /// Create the data elements of this module
  /// </summary>
  private void Create()
  {
    //--Date and Time of the Observation--//
    m_ObservationDateTime = new DT((DicomTag) 0x40a032u);
#pragma warning disable 0618
    m_ObservationDateTime.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Uniquely identifies a CONTENT SEQUENCE macro--//
    m_ContentSequence = new SQ((DicomTag) 0x40a730u);
#pragma warning disable 0618
    m_ContentSequence.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Type of relationship with Target Content--//
    m_RelationshipType = new CS((DicomTag) 0x40a010u);
#pragma warning disable 0618
    m_RelationshipType.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Data type of the SR Value--//
    m_ValueType = new CS((DicomTag) 0x40a040u);
#pragma warning disable 0618
    m_ValueType.Mandatory = Mandatories.Req;
#pragma warning restore 0618

    //--Concept name, meaning or identification of the value--//
    m_ConceptNameCodeSequence = new ConceptNameCodeSequence.Collection();

    //--Text characteristics of observed variables--//
    m_TextValue = new UT((DicomTag) 0x40a160u);
#pragma warning disable 0618
    m_TextValue.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Date and Time of the Observation--//
    m_DateTime = new DT((DicomTag) 0x40a120u);
#pragma warning disable 0618
    m_DateTime.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Date of the Observation--//
    m_Date = new DA((DicomTag) 0x40a121u);
#pragma warning disable 0618
    m_Date.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Time of the Observation--//
    m_Time = new TM((DicomTag) 0x40a122u);
#pragma warning disable 0618
    m_Time.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Name of person making or otherwise associated with Observation--//
    m_PersonName = new PN((DicomTag) 0x40a123u);
#pragma warning disable 0618
    m_PersonName.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Unique identifier for the referenced Composite object--//
    m_UID = new UI((DicomTag) 0x40a124u);
#pragma warning disable 0618
    m_UID.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Measured numeric value of observation--//
    m_MeasuredValueSequence = new MeasuredValueSequence.Collection();

    //--Type of numeric qualifier of observation--//
    m_NumericValueQualifierCodeSequence = new NumericValueQualifierCodeSequence.Collection();

    //--Concept value, meaning or identification of the value--//
    m_ConceptCodeSequence = new ConceptCodeSequence.Collection();

    //--Single SOP Instance reference contained in the SOP Instance, or Item in a Baseline Context Group Item--//
    m_ReferencedSOPSequence = new ReferencedSOPSequence.Collection();

    //--X,Y and (optional) Z coordinates of the vertices of a graphic object--//
    m_GraphicData = new FL((DicomTag) 0x700022u);
#pragma warning disable 0618
    m_GraphicData.Mandatory = Mandatories.Req;
#pragma warning restore 0618

    //--Type of graphic in which the object is displayed--//
    m_GraphicType = new CS((DicomTag) 0x700023u);
#pragma warning disable 0618
    m_GraphicType.Mandatory = Mandatories.Req;
#pragma warning restore 0618

    //--Temporal Range Type of the Observation--//
    m_TemporalRangeType = new CS((DicomTag) 0x40a130u);
#pragma warning disable 0618
    m_TemporalRangeType.Mandatory = Mandatories.Req;
#pragma warning restore 0618

    //--Offset within the referenced image or multiframe object, of the observation--//
    m_ReferencedTimeOffsets = new DS((DicomTag) 0x40a138u);
#pragma warning disable 0618
    m_ReferencedTimeOffsets.Mandatory = Mandatories.Optional;
#pragma warning restore 0618

    //--Does the content within this content sequence have content of continuous data meanings--//
    m_ContinuityOfContent = new CS((DicomTag) 0x40a050u);
#pragma warning disable 0618
    m_ContinuityOfContent.Mandatory = Mandatories.Req;
#pragma warning restore 0618

    //--Uniquely identifies a CONTENT TEMPLATE SEQUENCE macro--//
    m_ContentTemplateSequence = new ContentTemplateSequence.Collection();

    //--Identifier is unique for each content item within the SR IOD--//
    m_ReferencedContentItemIdentifier = new UL((DicomTag) 0x40db73u);
#pragma warning disable 0618
    m_ReferencedContentItemIdentifier.Mandatory = Mandatories.Optional;
#pragma warning restore 0618
  }

  #endregion Class CDocumentRelationship, CDocumentRelationship Private Create

  //---------------------- c cm validate ------------------------------------//

  #region Class CDocumentRelationship, CDocumentRelationship Client Methods

  public void Validate()
  {
    m_ObservationDateTime.ValidateCount();
    m_ContentSequence.ValidateCount();
    m_RelationshipType.ValidateCount();
    m_ValueType.ValidateCount();
    m_ConceptNameCodeSequence.Validate();
    m_TextValue.ValidateCount();
    m_DateTime.ValidateCount();
    m_Date.ValidateCount();
    m_Time.ValidateCount();
    m_PersonName.ValidateCount();
    m_UID.ValidateCount();
    m_MeasuredValueSequence.Validate();
    m_NumericValueQualifierCodeSequence.Validate();
    m_ConceptCodeSequence.Validate();
    m_ReferencedSOPSequence.Validate();
    m_GraphicData.ValidateCount();
    m_GraphicType.ValidateCount();
    m_TemporalRangeType.ValidateCount();
    m_ReferencedTimeOffsets.ValidateCount();
    m_ContinuityOfContent.ValidateCount();
    m_ContentTemplateSequence.Validate();
    m_ReferencedContentItemIdentifier.ValidateCount();
  }

  #endregion Class CDocumentRelationship, CDocumentRelationship Client Methods

  //---------------------- c cm read ----------------------------------------//

  #region Class CDocumentRelationship, CDocumentRelationship Read and Group Read

  private void ReadGroup0040(Group group)
  {
    foreach (DataElementBase de in group)
    {
      switch (de.Tag.Element)
      {
        case 0xa010:
          SetDataElement(ref m_RelationshipType, de, typeof (CS));
          break;
        case 0xa032:
          SetDataElement(ref m_ObservationDateTime, de, typeof (DT));
          break;
        case 0xa050:
          SetDataElement(ref m_ContinuityOfContent, de, typeof (CS));
          break;
        case 0xa040:
          SetDataElement(ref m_ValueType, de, typeof (CS));
          break;
        case 0xa043:
          if (de is SQ)
            m_ConceptNameCodeSequence.Read((SQ) de);
          break;
        case 0xa160:
          SetDataElement(ref m_TextValue, de, typeof (UT));
          break;
        case 0xa120:
          SetDataElement(ref m_DateTime, de, typeof (DT));
          break;
        case 0xa121:
          SetDataElement(ref m_Date, de, typeof (DA));
          break;
        case 0xa122:
          SetDataElement(ref m_Time, de, typeof (TM));
          break;
        case 0xa123:
          SetDataElement(ref m_PersonName, de, typeof (PN));
          break;
        case 0xa124:
          SetDataElement(ref m_UID, de, typeof (UI));
          break;
        case 0xa300:
          if (de is SQ)
            m_MeasuredValueSequence.Read((SQ) de);
          break;
        case 0xa301:
          if (de is SQ)
            m_NumericValueQualifierCodeSequence.Read((SQ) de);
          break;
        case 0xa168:
          if (de is SQ)
            m_ConceptCodeSequence.Read((SQ) de);
          break;
        case 0xa730:
          SetDataElement(ref m_ContentSequence, de, typeof (SQ));
          break;
        case 0xa138:
          SetDataElement(ref m_ReferencedTimeOffsets, de, typeof (DS));
          break;
        case 0xa130:
          SetDataElement(ref m_TemporalRangeType, de, typeof (CS));
          break;
        case 0xa504:
          if (de is SQ)
            m_ContentTemplateSequence.Read((SQ) de);
          break;
        case 0xdb73:
          SetDataElement(ref m_ReferencedContentItemIdentifier, de, typeof (UL));
          break;
      }
    }
  }

  private void ReadGroup0070(Group group)
  {
    foreach (DataElementBase de in group)
    {
      switch (de.Tag.Element)
      {
        case 0x22:
          SetDataElement(ref m_GraphicData, de, typeof (FL));
          break;
        case 0x23:
          SetDataElement(ref m_GraphicType, de, typeof (CS));
          break;
      }
    }
  }

  private void ReadGroup0008(Group group)
  {
    foreach (DataElementBase de in group)
    {
      switch (de.Tag.Element)
      {
        case 0x1199:
          if (de is SQ)
            m_ReferencedSOPSequence.Read((SQ) de);
          break;
      }
    }
  }

  /// <summary>
  /// Read Group 
  /// 
  /// </summary>
  public override void Read(Sequence inputMsg)
  {
    base.Read(inputMsg);
    foreach (Group group in inputMsg)
    {
      switch (group.GroupNumber)
      {
        case 0x40:
          ReadGroup0040(group);
          break;
        case 8:
          ReadGroup0008(group);
          break;
        case 0x70:
          ReadGroup0070(group);
          break;
        default:
          break;
      }
    }
  }

  #endregion Class CDocumentRelationship, CDocumentRelationship Read and Group Read

  //---------------------- c cm write ---------------------------------------//

  #region Class CDocumentRelationship, WriteGroup Operations

  public override void DoWrite(Sequence outputMsg)
  {
    base.DoWrite(outputMsg);

    if (m_ObservationDateTime.Mandatory != Mandatories.DontSend)
    {
      if ( m_ObservationDateTime.Mandatory == Mandatories.ReqEmpty
        || m_ObservationDateTime.Count > 0) 
        outputMsg.Add(m_ObservationDateTime, Sequence.DupFlag.Replace);
    }
    if (m_ContentSequence.Mandatory != Mandatories.DontSend)
    {
      if ( m_ContentSequence.Mandatory == Mandatories.ReqEmpty
        || m_ContentSequence.Count > 0) 
        outputMsg.Add(m_ContentSequence, Sequence.DupFlag.Replace);
    }
    if (m_RelationshipType.Mandatory != Mandatories.DontSend)
    {
      if ( m_RelationshipType.Mandatory == Mandatories.ReqEmpty
        || m_RelationshipType.Count > 0) 
        outputMsg.Add(m_RelationshipType, Sequence.DupFlag.Replace);
    }
    if (m_ValueType.Mandatory != Mandatories.DontSend)
    {
      if ( m_ValueType.Mandatory == Mandatories.ReqEmpty
        || m_ValueType.Count > 0) 
        outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
    }
    if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
    {
      if ( m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty
        || m_ConceptNameCodeSequence.Count > 0) 
        m_ConceptNameCodeSequence.Write(outputMsg);
    }
    if (m_TextValue.Mandatory != Mandatories.DontSend)
    {
      if ( m_TextValue.Mandatory == Mandatories.ReqEmpty
        || m_TextValue.Count > 0) 
        outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
    }
    if (m_DateTime.Mandatory != Mandatories.DontSend)
    {
      if ( m_DateTime.Mandatory == Mandatories.ReqEmpty
        || m_DateTime.Count > 0) 
        outputMsg.Add(m_DateTime, Sequence.DupFlag.Replace);
    }
    if (m_Date.Mandatory != Mandatories.DontSend)
    {
      if ( m_Date.Mandatory == Mandatories.ReqEmpty
        || m_Date.Count > 0) 
        outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
    }
    if (m_Time.Mandatory != Mandatories.DontSend)
    {
      if ( m_Time.Mandatory == Mandatories.ReqEmpty
        || m_Time.Count > 0) 
        outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
    }
    if (m_PersonName.Mandatory != Mandatories.DontSend)
    {
      if ( m_PersonName.Mandatory == Mandatories.ReqEmpty
        || m_PersonName.Count > 0) 
        outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
    }
    if (m_UID.Mandatory != Mandatories.DontSend)
    {
      if ( m_UID.Mandatory == Mandatories.ReqEmpty
        || m_UID.Count > 0) 
        outputMsg.Add(m_UID, Sequence.DupFlag.Replace);
    }
    if (m_MeasuredValueSequence.Mandatory != Mandatories.DontSend)
    {
      if ( m_MeasuredValueSequence.Mandatory == Mandatories.ReqEmpty
        || m_MeasuredValueSequence.Count > 0) 
        m_MeasuredValueSequence.Write(outputMsg);
    }
    if (m_NumericValueQualifierCodeSequence.Mandatory != Mandatories.DontSend)
    {
      if ( m_NumericValueQualifierCodeSequence.Mandatory == Mandatories.ReqEmpty
        || m_NumericValueQualifierCodeSequence.Count > 0) 
        m_NumericValueQualifierCodeSequence.Write(outputMsg);
    }
    if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
    {
      if ( m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty
        || m_ConceptCodeSequence.Count > 0) 
        m_ConceptCodeSequence.Write(outputMsg);
    }
    if (m_ReferencedSOPSequence.Mandatory != Mandatories.DontSend)
    {
      if ( m_ReferencedSOPSequence.Mandatory == Mandatories.ReqEmpty
        || m_ReferencedSOPSequence.Count > 0) 
        m_ReferencedSOPSequence.Write(outputMsg);
    }
    if (m_GraphicData.Mandatory != Mandatories.DontSend)
    {
      if ( m_GraphicData.Mandatory == Mandatories.ReqEmpty
        || m_GraphicData.Count > 0) 
        outputMsg.Add(m_GraphicData, Sequence.DupFlag.Replace);
    }
    if (m_GraphicType.Mandatory != Mandatories.DontSend)
    {
      if ( m_GraphicType.Mandatory == Mandatories.ReqEmpty
        || m_GraphicType.Count > 0) 
        outputMsg.Add(m_GraphicType, Sequence.DupFlag.Replace);
    }
    if (m_TemporalRangeType.Mandatory != Mandatories.DontSend)
    {
      if ( m_TemporalRangeType.Mandatory == Mandatories.ReqEmpty
        || m_TemporalRangeType.Count > 0) 
        outputMsg.Add(m_TemporalRangeType, Sequence.DupFlag.Replace);
    }
    if (m_ReferencedTimeOffsets.Mandatory != Mandatories.DontSend)
    {
      if ( m_ReferencedTimeOffsets.Mandatory == Mandatories.ReqEmpty
        || m_ReferencedTimeOffsets.Count > 0) 
        outputMsg.Add(m_ReferencedTimeOffsets, Sequence.DupFlag.Replace);
    }
    if (m_ContinuityOfContent.Mandatory != Mandatories.DontSend)
    {
      if ( m_ContinuityOfContent.Mandatory == Mandatories.ReqEmpty
        || m_ContinuityOfContent.Count > 0) 
        outputMsg.Add(m_ContinuityOfContent, Sequence.DupFlag.Replace);
    }
    if (m_ContentTemplateSequence.Mandatory != Mandatories.DontSend)
    {
      if ( m_ContentTemplateSequence.Mandatory == Mandatories.ReqEmpty
        || m_ContentTemplateSequence.Count > 0) 
        m_ContentTemplateSequence.Write(outputMsg);
    }
    if (m_ReferencedContentItemIdentifier.Mandatory != Mandatories.DontSend)
    {
      if ( m_ReferencedContentItemIdentifier.Mandatory == Mandatories.ReqEmpty
        || m_ReferencedContentItemIdentifier.Count > 0) 
        outputMsg.Add(m_ReferencedContentItemIdentifier, Sequence.DupFlag.Replace);
    }
  }

  #endregion Class CDocumentRelationship, WriteGroup Operations

  //---------------------- c cm copy ----------------------------------------//

  #region Class CDocumentRelationship, CDocumentRelationship Copy

  public CDocumentRelationship CopyTo(CDocumentRelationship to)
  {
    base.CopyTo(to);

    to.m_ObservationDateTime = (DT) m_ObservationDateTime.Copy();
    to.m_ContentSequence = (SQ) m_ContentSequence.Copy();
    to.m_RelationshipType = (CS) m_RelationshipType.Copy();
    to.m_ValueType = (CS) m_ValueType.Copy();
    to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
    to.m_TextValue = (UT) m_TextValue.Copy();
    to.m_DateTime = (DT) m_DateTime.Copy();
    to.m_Date = (DA) m_Date.Copy();
    to.m_Time = (TM) m_Time.Copy();
    to.m_PersonName = (PN) m_PersonName.Copy();
    to.m_UID = (UI) m_UID.Copy();
    to.m_MeasuredValueSequence = m_MeasuredValueSequence.Copy();
    to.m_NumericValueQualifierCodeSequence = m_NumericValueQualifierCodeSequence.Copy();
    to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
    to.m_ReferencedSOPSequence = m_ReferencedSOPSequence.Copy();
    to.m_GraphicData = (FL) m_GraphicData.Copy();
    to.m_GraphicType = (CS) m_GraphicType.Copy();
    to.m_TemporalRangeType = (CS) m_TemporalRangeType.Copy();
    to.m_ReferencedTimeOffsets = (DS) m_ReferencedTimeOffsets.Copy();
    to.m_ContinuityOfContent = (CS) m_ContinuityOfContent.Copy();
    to.m_ContentTemplateSequence = m_ContentTemplateSequence.Copy();
    to.m_ReferencedContentItemIdentifier = (UL) m_ReferencedContentItemIdentifier.Copy();
    return to;
  }

  /// <summary>
  /// Copy 
  /// </summary>
  public override object Copy()
  {
    return CopyTo(new CDocumentRelationship());
  }

  #endregion Class CDocumentRelationship, CDocumentRelationship Copy

  //---------------------- c cm dump ----------------------------------------//

  #region Class CDocumentRelationship, CDocumentRelationship Dump

  public string Dump(string margin)
  {
    try
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(margin + "  ObservationDateTime\r\n");
      sb.Append(m_ObservationDateTime.Dump(margin + "  "));

      sb.Append(margin + "  ContentSequence\r\n");
      sb.Append(m_ContentSequence.Dump(margin + "  "));

      sb.Append(margin + "  RelationshipType\r\n");
      sb.Append(m_RelationshipType.Dump(margin + "  "));

      sb.Append(margin + "  ValueType\r\n");
      sb.Append(m_ValueType.Dump(margin + "  "));

      sb.Append(margin + "  ConceptNameCodeSequence\r\n");
      sb.Append(m_ConceptNameCodeSequence.Dump(margin + "  "));

      sb.Append(margin + "  TextValue\r\n");
      sb.Append(m_TextValue.Dump(margin + "  "));

      sb.Append(margin + "  DateTime\r\n");
      sb.Append(m_DateTime.Dump(margin + "  "));

      sb.Append(margin + "  Date\r\n");
      sb.Append(m_Date.Dump(margin + "  "));

      sb.Append(margin + "  Time\r\n");
      sb.Append(m_Time.Dump(margin + "  "));

      sb.Append(margin + "  PersonName\r\n");
      sb.Append(m_PersonName.Dump(margin + "  "));

      sb.Append(margin + "  UID\r\n");
      sb.Append(m_UID.Dump(margin + "  "));

      sb.Append(margin + "  MeasuredValueSequence\r\n");
      sb.Append(m_MeasuredValueSequence.Dump(margin + "  "));

      sb.Append(margin + "  NumericValueQualifierCodeSequence\r\n");
      sb.Append(m_NumericValueQualifierCodeSequence.Dump(margin + "  "));

      sb.Append(margin + "  ConceptCodeSequence\r\n");
      sb.Append(m_ConceptCodeSequence.Dump(margin + "  "));

      sb.Append(margin + "  ReferencedSOPSequence\r\n");
      sb.Append(m_ReferencedSOPSequence.Dump(margin + "  "));

      sb.Append(margin + "  GraphicData\r\n");
      sb.Append(m_GraphicData.Dump(margin + "  "));

      sb.Append(margin + "  GraphicType\r\n");
      sb.Append(m_GraphicType.Dump(margin + "  "));

      sb.Append(margin + "  TemporalRangeType\r\n");
      sb.Append(m_TemporalRangeType.Dump(margin + "  "));

      sb.Append(margin + "  ReferencedTimeOffsets\r\n");
      sb.Append(m_ReferencedTimeOffsets.Dump(margin + "  "));

      sb.Append(margin + "  ContinuityOfContent\r\n");
      sb.Append(m_ContinuityOfContent.Dump(margin + "  "));

      sb.Append(margin + "  ContentTemplateSequence\r\n");
      sb.Append(m_ContentTemplateSequence.Dump(margin + "  "));

      sb.Append(margin + "  ReferencedContentItemIdentifier\r\n");
      sb.Append(m_ReferencedContentItemIdentifier.Dump(margin + "  "));

      return sb.ToString();

    }
    catch (Exception exp)
    {
      if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
        LogMsg.Error(LogInfo.Subsystem, exp);
      return "*** Dump Error ***";
    }
  }

  #endregion Class CDocumentRelationship, CDocumentRelationship Dump

}
