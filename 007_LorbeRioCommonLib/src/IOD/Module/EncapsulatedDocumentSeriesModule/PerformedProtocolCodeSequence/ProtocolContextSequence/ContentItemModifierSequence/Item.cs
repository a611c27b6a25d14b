/*
 * Holds one content item modifier entry: eight single data elements plus three nested
 * code-sequence collections. The constructor builds them all with their tags and mandatory
 * settings. Read passes only group 0x0040 on to ReadGroup0040, which chooses the target field by
 * element number. DoWrite emits each field by the same rule: skip it when marked DontSend,
 * otherwise write it when marked ReqEmpty or holding at least one value. CopyTo deep-copies every
 * field into another Item, and Validate asks each field to check itself.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
  public class Item : ItemBase
  {
    #region Private Instance Properties
    /// <summary>
    /// Every field starts null and is only filled by Create, which the constructor always runs, so
    /// the accessors below rely on construction having happened.
    /// </summary>
    CS m_ValueType = null;
    /// <summary>
    /// This collection type comes from the GeneralSeriesModule namespace, unlike the other two
    /// nested collections here.
    /// </summary>
    IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence = null;
    DT m_DateTime = null;
    DA m_Date = null;
    TM m_Time = null;
    PN m_PersonName = null;
    UI m_UID = null;
    UT m_TextValue = null;
    IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence = null;
    DS m_NumericValue = null;
    IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence = null;
    #endregion

    #region Public Instance Properties
    public CS ValueType
    {
      get {return m_ValueType;}
    }

    /// <summary>Clear and set</summary>
    public void Set_ValueType(string value)
    {
      // Empty drops any existing values and Count = 1 makes room for the single value written at
      // index 0, so after this call the element holds exactly one value; the same three steps are
      // used by every Set_ method below.
      m_ValueType.Empty();
      m_ValueType.Count = 1;
      m_ValueType[0] = value;
    }

    /// <summary>Get first if exists else return default</summary>
    public string GetFirst_ValueType(string defaultValue)
    {
      // Only the first value is returned; for example, a ValueType holding two values yields the
      // first, and an empty one yields defaultValue. Every GetFirst_ overload with a default
      // argument follows this pattern.
      if (m_ValueType.Count == 0)
        return defaultValue;
      return m_ValueType[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public string GetFirst_ValueType()
    {
      // The overload without a default fails with ApplicationException on an empty element, so
      // callers must be sure a value exists or use the defaulting overload.
      if (m_ValueType.Count == 0)
        throw new System.ApplicationException("ValueType is empty");
      return m_ValueType[0];
    }

    public IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence
    {
      get {return m_ConceptNameCodeSequence;}
    }

    /// <summary>Append empty and return if does not exist</summary>
    public IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
    {
      // Appends a fresh empty item only when the collection is empty, so repeated calls return the
      // same first item and never add a second one.
      if (m_ConceptNameCodeSequence.Count == 0)
        m_ConceptNameCodeSequence.Append();
      return m_ConceptNameCodeSequence[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
    {
      if (m_ConceptNameCodeSequence.Count == 0)
        throw new System.ApplicationException("ConceptNameCodeSequence is empty");
      return m_ConceptNameCodeSequence[0];
    }

    /// <summary>Get first if exists else return default</summary>
    public IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item defaultValue)
    {
      // An empty collection yields defaultValue, which may be null; otherwise the existing first
      // item is returned and later items are ignored.
      if (m_ConceptNameCodeSequence.Count == 0)
        return defaultValue;
      return m_ConceptNameCodeSequence[0];
    }

    public DT DateTime
    {
      get {return m_DateTime;}
    }

    /// <summary>Clear and set</summary>
    public void Set_DateTime(DicomDateTime value)
    {
      // Date, Time and DateTime all take a DicomDateTime; which part of it is kept is up to the
      // DT, DA and TM element types.
      m_DateTime.Empty();
      m_DateTime.Count = 1;
      m_DateTime[0] = value;
    }

    /// <summary>Get first if exists else return default</summary>
    public DicomDateTime GetFirst_DateTime(DicomDateTime defaultValue)
    {
      if (m_DateTime.Count == 0)
        return defaultValue;
      return m_DateTime[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public DicomDateTime GetFirst_DateTime()
    {
      if (m_DateTime.Count == 0)
        throw new System.ApplicationException("DateTime is empty");
      return m_DateTime[0];
    }

    public DA Date
    {
      get {return m_Date;}
    }

    /// <summary>Clear and set</summary>
    public void Set_Date(DicomDateTime value)
    {
      m_Date.Empty();
      m_Date.Count = 1;
      m_Date[0] = value;
    }

    /// <summary>Get first if exists else return default</summary>
    public DicomDateTime GetFirst_Date(DicomDateTime defaultValue)
    {
      if (m_Date.Count == 0)
        return defaultValue;
      return m_Date[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public DicomDateTime GetFirst_Date()
    {
      if (m_Date.Count == 0)
        throw new System.ApplicationException("Date is empty");
      return m_Date[0];
    }

    public TM Time
    {
      get {return m_Time;}
    }

    /// <summary>Clear and set</summary>
    public void Set_Time(DicomDateTime value)
    {
      m_Time.Empty();
      m_Time.Count = 1;
      m_Time[0] = value;
    }

    /// <summary>Get first if exists else return default</summary>
    public DicomDateTime GetFirst_Time(DicomDateTime defaultValue)
    {
      if (m_Time.Count == 0)
        return defaultValue;
      return m_Time[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public DicomDateTime GetFirst_Time()
    {
      if (m_Time.Count == 0)
        throw new System.ApplicationException("Time is empty");
      return m_Time[0];
    }

    public PN PersonName
    {
      get {return m_PersonName;}
    }

    /// <summary>Clear and set</summary>
    public void Set_PersonName(PersonName value)
    {
      m_PersonName.Empty();
      m_PersonName.Count = 1;
      m_PersonName[0] = value;
    }

    /// <summary>Get first if exists else return default</summary>
    public PersonName GetFirst_PersonName(PersonName defaultValue)
    {
      if (m_PersonName.Count == 0)
        return defaultValue;
      return m_PersonName[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public PersonName GetFirst_PersonName()
    {
      if (m_PersonName.Count == 0)
        throw new System.ApplicationException("PersonName is empty");
      return m_PersonName[0];
    }

    public UI UID
    {
      get {return m_UID;}
    }

    /// <summary>Clear and set</summary>
    public void Set_UID(string value)
    {
      m_UID.Empty();
      m_UID.Count = 1;
      m_UID[0] = value;
    }

    /// <summary>Get first if exists else return default</summary>
    public string GetFirst_UID(string defaultValue)
    {
      if (m_UID.Count == 0)
        return defaultValue;
      return m_UID[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public string GetFirst_UID()
    {
      if (m_UID.Count == 0)
        throw new System.ApplicationException("UID is empty");
      return m_UID[0];
    }

    public UT TextValue
    {
      get {return m_TextValue;}
    }

    /// <summary>Clear and set</summary>
    public void Set_TextValue(string value)
    {
      m_TextValue.Empty();
      m_TextValue.Count = 1;
      m_TextValue[0] = value;
    }

    /// <summary>Get first if exists else return default</summary>
    public string GetFirst_TextValue(string defaultValue)
    {
      if (m_TextValue.Count == 0)
        return defaultValue;
      return m_TextValue[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public string GetFirst_TextValue()
    {
      if (m_TextValue.Count == 0)
        throw new System.ApplicationException("TextValue is empty");
      return m_TextValue[0];
    }

    public IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection ConceptCodeSequence
    {
      get {return m_ConceptCodeSequence;}
    }

    /// <summary>Append empty and return if does not exist</summary>
    public IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
    {
      // Same get-or-create pattern as GetAppend_ConceptNameCodeSequence: the first call on an
      // empty collection adds one item, later calls return that item.
      if (m_ConceptCodeSequence.Count == 0)
        m_ConceptCodeSequence.Append();
      return m_ConceptCodeSequence[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
    {
      if (m_ConceptCodeSequence.Count == 0)
        throw new System.ApplicationException("ConceptCodeSequence is empty");
      return m_ConceptCodeSequence[0];
    }

    /// <summary>Get first if exists else return default</summary>
    public IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item defaultValue)
    {
      if (m_ConceptCodeSequence.Count == 0)
        return defaultValue;
      return m_ConceptCodeSequence[0];
    }

    public DS NumericValue
    {
      get {return m_NumericValue;}
    }

    /// <summary>Clear and set</summary>
    public void Set_NumericValue(string value)
    {
      // The numeric value is stored as a string in the DS element; this method does not parse or
      // check the number.
      m_NumericValue.Empty();
      m_NumericValue.Count = 1;
      m_NumericValue[0] = value;
    }

    /// <summary>Get first if exists else return default</summary>
    public string GetFirst_NumericValue(string defaultValue)
    {
      if (m_NumericValue.Count == 0)
        return defaultValue;
      return m_NumericValue[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public string GetFirst_NumericValue()
    {
      if (m_NumericValue.Count == 0)
        throw new System.ApplicationException("NumericValue is empty");
      return m_NumericValue[0];
    }

    public IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
    {
      get {return m_MeasurementUnitsCodeSequence;}
    }

    /// <summary>Append empty and return if does not exist</summary>
    public IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
    {
      // Works the same way: an item is added only when the collection is empty, and item 0 is
      // returned.
      if (m_MeasurementUnitsCodeSequence.Count == 0)
        m_MeasurementUnitsCodeSequence.Append();
      return m_MeasurementUnitsCodeSequence[0];
    }

    /// <summary>Get first - throw an exception if none</summary>
    public IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
    {
      if (m_MeasurementUnitsCodeSequence.Count == 0)
        throw new System.ApplicationException("MeasurementUnitsCodeSequence is empty");
      return m_MeasurementUnitsCodeSequence[0];
    }

    /// <summary>Get first if exists else return default</summary>
    public IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item defaultValue)
    {
      if (m_MeasurementUnitsCodeSequence.Count == 0)
        return defaultValue;
      return m_MeasurementUnitsCodeSequence[0];
    }
    #endregion

    #region Constructors
    public Item()
    {
      // Create must run before any accessor, because every Set_, GetFirst_ and GetAppend_ method
      // dereferences the fields without a null check.
      Create();
    }
    #endregion

    #region Public Instance Methods
    /// <summary>
    /// Each simple element is built with its full 32-bit tag; the low 16 bits (A040, A120 and so
    /// on) are the element numbers that ReadGroup0040 switches on. ValueType is marked Req and the
    /// other simple elements Optional, while the three collections keep their own default
    /// Mandatory.
    /// </summary>
    private void Create()
    {
      m_ValueType = new CS(0x0040A040);
      m_ValueType.Mandatory = Mandatories.Req;
      m_ConceptNameCodeSequence = new IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection();
      m_DateTime = new DT(0x0040A120);
      m_DateTime.Mandatory = Mandatories.Optional;
      m_Date = new DA(0x0040A121);
      m_Date.Mandatory = Mandatories.Optional;
      m_Time = new TM(0x0040A122);
      m_Time.Mandatory = Mandatories.Optional;
      m_PersonName = new PN(0x0040A123);
      m_PersonName.Mandatory = Mandatories.Optional;
      m_UID = new UI(0x0040A124);
      m_UID.Mandatory = Mandatories.Optional;
      m_TextValue = new UT(0x0040A160);
      m_TextValue.Mandatory = Mandatories.Optional;
      m_ConceptCodeSequence = new IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection();
      m_NumericValue = new DS(0x0040A30A);
      m_NumericValue.Mandatory = Mandatories.Optional;
      m_MeasurementUnitsCodeSequence = new IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection();
    }

    /// <summary>
    /// AddItem opens a new nested item in the target sequence, and DoWrite fills it, so each call
    /// adds exactly one item to outputSq.
    /// </summary>
    public void Write(SQ outputSq)
    {
      Sequence outputFile = outputSq.AddItem();
      DoWrite(outputFile);
    }

    public string Dump(string margin)
    {
      return "Unimplemented";
    }

    /// <summary>
    /// Each simple element is copied and cast back to its concrete type, and each collection is
    /// copied item by item. The target's fields are replaced rather than merged, so the target ends
    /// up independent of this instance.
    /// </summary>
    public Item CopyTo(Item to)
    {
      to.m_ValueType = (CS)m_ValueType.Copy();
      to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
      to.m_DateTime = (DT)m_DateTime.Copy();
      to.m_Date = (DA)m_Date.Copy();
      to.m_Time = (TM)m_Time.Copy();
      to.m_PersonName = (PN)m_PersonName.Copy();
      to.m_UID = (UI)m_UID.Copy();
      to.m_TextValue = (UT)m_TextValue.Copy();
      to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
      to.m_NumericValue = (DS)m_NumericValue.Copy();
      to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
      return to;
    }

    /// <summary>
    /// Returns object rather than Item; callers such as Collection.CopyTo store the result without
    /// casting.
    /// </summary>
    public object Copy()
    {
      return CopyTo(new Item());
    }

    /// <summary>
    /// Rule traced for each field: DontSend suppresses it; ReqEmpty writes it even with zero
    /// values; any other setting writes it only when Count &gt; 0. For example, ValueType (Req)
    /// with no value is not written, an Optional Date holding one value is written, and a ReqEmpty
    /// element with no values is written empty. Simple elements are added directly with the Replace
    /// flag; collections write themselves, each wrapping its items in its own SQ.
    /// </summary>
    public void DoWrite(Sequence outputMsg)
    {
      if (m_ValueType.Mandatory != Mandatories.DontSend)
        if (m_ValueType.Mandatory == Mandatories.ReqEmpty || m_ValueType.Count > 0)
          outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
      if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
        if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0)
          m_ConceptNameCodeSequence.Write(outputMsg);
      if (m_DateTime.Mandatory != Mandatories.DontSend)
        if (m_DateTime.Mandatory == Mandatories.ReqEmpty || m_DateTime.Count > 0)
          outputMsg.Add(m_DateTime, Sequence.DupFlag.Replace);
      if (m_Date.Mandatory != Mandatories.DontSend)
        if (m_Date.Mandatory == Mandatories.ReqEmpty || m_Date.Count > 0)
          outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
      if (m_Time.Mandatory != Mandatories.DontSend)
        if (m_Time.Mandatory == Mandatories.ReqEmpty || m_Time.Count > 0)
          outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
      if (m_PersonName.Mandatory != Mandatories.DontSend)
        if (m_PersonName.Mandatory == Mandatories.ReqEmpty || m_PersonName.Count > 0)
          outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
      if (m_UID.Mandatory != Mandatories.DontSend)
        if (m_UID.Mandatory == Mandatories.ReqEmpty || m_UID.Count > 0)
          outputMsg.Add(m_UID, Sequence.DupFlag.Replace);
      if (m_TextValue.Mandatory != Mandatories.DontSend)
        if (m_TextValue.Mandatory == Mandatories.ReqEmpty || m_TextValue.Count > 0)
          outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
      if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
        if (m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0)
          m_ConceptCodeSequence.Write(outputMsg);
      if (m_NumericValue.Mandatory != Mandatories.DontSend)
        if (m_NumericValue.Mandatory == Mandatories.ReqEmpty || m_NumericValue.Count > 0)
          outputMsg.Add(m_NumericValue, Sequence.DupFlag.Replace);
      if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
        if (m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0)
          m_MeasurementUnitsCodeSequence.Write(outputMsg);
    }

    /// <summary>
    /// Only the element number is examined because Read routes just group 0x0040 here. Element
    /// numbers not listed in the switch are ignored.
    /// </summary>
    void ReadGroup0040(Group group)
    {
      
      foreach (DataElementBase element in group)
      {
        ushort element_number = element.Tag.Element;
        switch (element_number)
        {
          case 0xA040:
          {
            Type[] element_types = { typeof(CS) };
            // SetDataElement receives the field by ref together with the single element type it
            // accepts, so it can place the incoming element into m_ValueType; the same call is
            // used for each simple element below.
            SetDataElement(ref m_ValueType, element, element_types);
          }
          break;
          case 0xA043:
          {
            // A non-SQ element carrying this number is ignored, and the collection's Read appends
            // to any items it already holds.
            if (element is SQ)
              m_ConceptNameCodeSequence.Read((SQ)element);
          }
          break;
          case 0xA120:
          {
            Type[] element_types = { typeof(DT) };
            SetDataElement(ref m_DateTime, element, element_types);
          }
          break;
          case 0xA121:
          {
            Type[] element_types = { typeof(DA) };
            SetDataElement(ref m_Date, element, element_types);
          }
          break;
          case 0xA122:
          {
            Type[] element_types = { typeof(TM) };
            SetDataElement(ref m_Time, element, element_types);
          }
          break;
          case 0xA123:
          {
            Type[] element_types = { typeof(PN) };
            SetDataElement(ref m_PersonName, element, element_types);
          }
          break;
          case 0xA124:
          {
            Type[] element_types = { typeof(UI) };
            SetDataElement(ref m_UID, element, element_types);
          }
          break;
          case 0xA160:
          {
            Type[] element_types = { typeof(UT) };
            SetDataElement(ref m_TextValue, element, element_types);
          }
          break;
          case 0xA168:
          {
            if (element is SQ)
              m_ConceptCodeSequence.Read((SQ)element);
          }
          break;
          case 0xA30A:
          {
            Type[] element_types = { typeof(DS) };
            SetDataElement(ref m_NumericValue, element, element_types);
          }
          break;
          // This is the only case here whose element number is not in the A0xx range; the element
          // is read only when it arrives as an SQ.
          case 0x08EA:
          {
            if (element is SQ)
              m_MeasurementUnitsCodeSequence.Read((SQ)element);
          }
          break;
        } // switch
      } // foreach
    } // ReadGroup0040

    /// <summary>
    /// Walks every group of the incoming sequence item, but only group 0x0040 is read; all other
    /// groups are ignored. Fields missing from the input keep whatever they held before.
    /// </summary>
    public void Read(Sequence inputMsg)
    {
      foreach (Group group in inputMsg)
      {
        ushort group_number = group.GroupNumber;
        switch (group_number)
        {
        case 0x0040: ReadGroup0040(group); break;
        } // switch
      } // foreach
    }

    /// <summary>
    /// Simple elements check their value counts with ValidateCount, and collections validate each
    /// of their items in turn; an exception from one of them stops the checks that follow.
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
    }
    #endregion
  }
}
