/*
 * Holds one item of a content item modifier sequence as typed DICOM data elements, and moves it
 * between a Sequence and these fields. Read walks the groups of an incoming Sequence and hands
 * group 0x0040 to ReadGroup0040, which routes each element by its element number into the matching
 * field or nested code-sequence collection. Callers fill fields through the Set_ and GetAppend_
 * methods and read them back through the GetFirst_ pairs, which either fall back to a default or
 * throw when a field is empty. Write adds a new item to an SQ, and DoWrite emits the fields in a
 * fixed order, filtered by each field's Mandatory setting; CopyTo and Copy duplicate every field
 * into another Item.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence;
using LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence;
using LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence;

/// <summary>
/// Every field is built by the constructor, so the properties never return null on a new Item.
/// CopyTo replaces the field objects of its target, so a reference taken from a property of the
/// target before the copy still points at the replaced object.
/// </summary>
public class Item : ItemBase
{
   /// <summary>
   /// A single coded string under DicomTag.ValueType. Create marks it Req; every other plain
   /// element in this class is marked Optional.
   /// </summary>
   private CS m_ValueType;
   public CS ValueType
   {
      get { return m_ValueType; }
   }
   /// <summary>
   /// Empties the element, sizes it to one value, then fills slot 0. For example, if ValueType held
   /// two values, afterwards it holds only the new one.
   /// </summary>
   public void Set_ValueType(string value)
   {
      m_ValueType.Empty();
      m_ValueType.Count = 1;
      m_ValueType[0] = value;
   }
   /// <summary>
   /// Get first ValueType if has, else returns defaultValue.
   /// </summary>
   public string GetFirst_ValueType(string defaultValue)
   {
      // Only a Count of zero counts as empty. A blank string stored in slot 0 is still returned
      // instead of the default.
      if (m_ValueType.Count == 0)
      {
         return defaultValue;
      }
      return m_ValueType[0];
   }
   /// <summary>
   /// Get first ValueType if has, else exception occurred.
   /// </summary>
   public string GetFirst_ValueType()
   {
      // This is the strict form for callers that need the value to be present. It throws
      // ApplicationException instead of returning null or a default.
      if (m_ValueType.Count == 0)
      {
         throw new ApplicationException("ValueType is empty");
      }
      return m_ValueType[0];
   }
   /// <summary>
   /// The full global:: name is needed because, inside this class, the simple name
   /// ConceptNameCodeSequence resolves to the property of that name. Create sets no Mandatory on
   /// this collection, unlike the plain elements.
   /// </summary>
   private global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence
   {
      get { return m_ConceptNameCodeSequence; }
   }
   /// <summary>
   /// Appends only when the collection is empty, so repeated calls return the same first item. With
   /// Count 0 the first call appends and returns item 0; with Count 3 nothing is added and item 0
   /// is returned.
   /// </summary>
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
   {
      if (m_ConceptNameCodeSequence.Count == 0)
      {
         m_ConceptNameCodeSequence.Append();
      }
      return m_ConceptNameCodeSequence[0];
   }
   /// <summary>
   /// Get first ConceptNameCodeSequence if has, else exception occurred.
   /// </summary>
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
   {
      if (m_ConceptNameCodeSequence.Count == 0)
      {
         throw new ApplicationException("ConceptNameCodeSequence is empty");
      }
      return m_ConceptNameCodeSequence[0];
   }
   /// <summary>
   /// Get first ConceptNameCodeSequence if has, else returns defaultValue.
   /// </summary>
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item defaultValue)
   {
      // The default is returned as given and is not added to the collection, so changing it does
      // not change this Item.
      if (m_ConceptNameCodeSequence.Count == 0)
      {
         return defaultValue;
      }
      return m_ConceptNameCodeSequence[0];
   }
   /// <summary>
   /// A date-time element under DicomTag.DateTime, read from element 0xa120 and written after the
   /// concept name sequence.
   /// </summary>
   private DT m_DateTime;
   public DT DateTime
   {
      get { return m_DateTime; }
   }
   /// <summary>
   /// The DateTime, Date and Time setters all take a DicomDateTime and store it unchanged in slot
   /// 0. The three fields differ only in element class and tag.
   /// </summary>
   public void Set_DateTime(DicomDateTime value)
   {
      m_DateTime.Empty();
      m_DateTime.Count = 1;
      m_DateTime[0] = value;
   }
   /// <summary>
   /// Get first DateTime if has, else returns defaultValue.
   /// </summary>
   public DicomDateTime GetFirst_DateTime(DicomDateTime defaultValue)
   {
      if (m_DateTime.Count == 0)
      {
         return defaultValue;
      }
      return m_DateTime[0];
   }
   /// <summary>
   /// Get first DateTime if has, else exception occurred.
   /// </summary>
   public DicomDateTime GetFirst_DateTime()
   {
      if (m_DateTime.Count == 0)
      {
         throw new ApplicationException("DateTime is empty");
      }
      return m_DateTime[0];
   }
   /// <summary>
   /// A date element under DicomTag.Date, filled from element 0xa121 when reading.
   /// </summary>
   private DA m_Date;
   public DA Date
   {
      get { return m_Date; }
   }
   public void Set_Date(DicomDateTime value)
   {
      m_Date.Empty();
      m_Date.Count = 1;
      m_Date[0] = value;
   }
   /// <summary>
   /// Get first Date if has, else returns defaultValue.
   /// </summary>
   public DicomDateTime GetFirst_Date(DicomDateTime defaultValue)
   {
      if (m_Date.Count == 0)
      {
         return defaultValue;
      }
      return m_Date[0];
   }
   /// <summary>
   /// Get first Date if has, else exception occurred.
   /// </summary>
   public DicomDateTime GetFirst_Date()
   {
      if (m_Date.Count == 0)
      {
         throw new ApplicationException("Date is empty");
      }
      return m_Date[0];
   }
   /// <summary>
   /// A time element under DicomTag.Time, filled from element 0xa122 when reading.
   /// </summary>
   private TM m_Time;
   public TM Time
   {
      get { return m_Time; }
   }
   public void Set_Time(DicomDateTime value)
   {
      m_Time.Empty();
      m_Time.Count = 1;
      m_Time[0] = value;
   }
   /// <summary>
   /// Get first Time if has, else returns defaultValue.
   /// </summary>
   public DicomDateTime GetFirst_Time(DicomDateTime defaultValue)
   {
      if (m_Time.Count == 0)
      {
         return defaultValue;
      }
      return m_Time[0];
   }
   /// <summary>
   /// Get first Time if has, else exception occurred.
   /// </summary>
   public DicomDateTime GetFirst_Time()
   {
      if (m_Time.Count == 0)
      {
         throw new ApplicationException("Time is empty");
      }
      return m_Time[0];
   }
   /// <summary>
   /// The value type is spelled out with global:: because, inside this class, the simple name
   /// PersonName resolves to the property below rather than the type.
   /// </summary>
   private PN m_PersonName;
   public PN PersonName
   {
      get { return m_PersonName; }
   }
   public void Set_PersonName(global::LorbeRio.Common.Lib.DataElement.PersonName value)
   {
      m_PersonName.Empty();
      m_PersonName.Count = 1;
      m_PersonName[0] = value;
   }
   /// <summary>
   /// Get first PersonName if has, else returns defaultValue.
   /// </summary>
   public global::LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName(global::LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
   {
      if (m_PersonName.Count == 0)
      {
         return defaultValue;
      }
      return m_PersonName[0];
   }
   /// <summary>
   /// Get first PersonName if has, else exception occurred.
   /// </summary>
   public global::LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName()
   {
      if (m_PersonName.Count == 0)
      {
         throw new ApplicationException("PersonName is empty");
      }
      return m_PersonName[0];
   }
   /// <summary>
   /// Holds a UID as plain text. Nothing here checks its format; Validate checks only the value
   /// count.
   /// </summary>
   private UI m_UID;
   public UI UID
   {
      get { return m_UID; }
   }
   public void Set_UID(string value)
   {
      m_UID.Empty();
      m_UID.Count = 1;
      m_UID[0] = value;
   }
   /// <summary>
   /// Get first UID if has, else returns defaultValue.
   /// </summary>
   public string GetFirst_UID(string defaultValue)
   {
      if (m_UID.Count == 0)
      {
         return defaultValue;
      }
      return m_UID[0];
   }
   /// <summary>
   /// Get first UID if has, else exception occurred.
   /// </summary>
   public string GetFirst_UID()
   {
      if (m_UID.Count == 0)
      {
         throw new ApplicationException("UID is empty");
      }
      return m_UID[0];
   }
   /// <summary>
   /// Holds free text in a UT element, filled from element 0xa160 when reading.
   /// </summary>
   private UT m_TextValue;
   public UT TextValue
   {
      get { return m_TextValue; }
   }
   public void Set_TextValue(string value)
   {
      m_TextValue.Empty();
      m_TextValue.Count = 1;
      m_TextValue[0] = value;
   }
   /// <summary>
   /// Get first TextValue if has, else returns defaultValue.
   /// </summary>
   public string GetFirst_TextValue(string defaultValue)
   {
      if (m_TextValue.Count == 0)
      {
         return defaultValue;
      }
      return m_TextValue[0];
   }
   /// <summary>
   /// Get first TextValue if has, else exception occurred.
   /// </summary>
   public string GetFirst_TextValue()
   {
      if (m_TextValue.Count == 0)
      {
         throw new ApplicationException("TextValue is empty");
      }
      return m_TextValue[0];
   }
   /// <summary>
   /// The second nested code-sequence collection. Like the other two collections, it is read from
   /// an SQ, written through its own Write and checked with Validate rather than ValidateCount.
   /// </summary>
   private global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection ConceptCodeSequence
   {
      get { return m_ConceptCodeSequence; }
   }
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
   {
      if (m_ConceptCodeSequence.Count == 0)
      {
         m_ConceptCodeSequence.Append();
      }
      return m_ConceptCodeSequence[0];
   }
   /// <summary>
   /// Get first ConceptCodeSequence if has, else exception occurred.
   /// </summary>
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
   {
      if (m_ConceptCodeSequence.Count == 0)
      {
         throw new ApplicationException("ConceptCodeSequence is empty");
      }
      return m_ConceptCodeSequence[0];
   }
   /// <summary>
   /// Get first ConceptCodeSequence if has, else returns defaultValue.
   /// </summary>
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item defaultValue)
   {
      if (m_ConceptCodeSequence.Count == 0)
      {
         return defaultValue;
      }
      return m_ConceptCodeSequence[0];
   }
   /// <summary>
   /// The numeric value is kept as its decimal-string text and nothing here parses it, so "12.5" is
   /// stored and returned as those exact characters.
   /// </summary>
   private DS m_NumericValue;
   public DS NumericValue
   {
      get { return m_NumericValue; }
   }
   /// <summary>
   /// Takes a string rather than a number. Formatting a numeric value into text is left to the
   /// caller.
   /// </summary>
   public void Set_NumericValue(string value)
   {
      m_NumericValue.Empty();
      m_NumericValue.Count = 1;
      m_NumericValue[0] = value;
   }
   /// <summary>
   /// Get first NumericValue if has, else returns defaultValue.
   /// </summary>
   public string GetFirst_NumericValue(string defaultValue)
   {
      if (m_NumericValue.Count == 0)
      {
         return defaultValue;
      }
      return m_NumericValue[0];
   }
   /// <summary>
   /// Get first NumericValue if has, else exception occurred.
   /// </summary>
   public string GetFirst_NumericValue()
   {
      if (m_NumericValue.Count == 0)
      {
         throw new ApplicationException("NumericValue is empty");
      }
      return m_NumericValue[0];
   }
   /// <summary>
   /// Read from element 0x08ea of group 0x0040. Its case sits last in the read switch, after the
   /// 0xa0xx and 0xa1xx elements.
   /// </summary>
   private global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
   {
      get { return m_MeasurementUnitsCodeSequence; }
   }
   /// <summary>
   /// Same get-or-create rule as the other GetAppend_ methods: at most one item is added per call,
   /// and only to an empty collection.
   /// </summary>
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
   {
      if (m_MeasurementUnitsCodeSequence.Count == 0)
      {
         m_MeasurementUnitsCodeSequence.Append();
      }
      return m_MeasurementUnitsCodeSequence[0];
   }
   /// <summary>
   /// Get first MeasurementUnitsCodeSequence if has, else exception occurred.
   /// </summary>
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
   {
      if (m_MeasurementUnitsCodeSequence.Count == 0)
      {
         throw new ApplicationException("MeasurementUnitsCodeSequence is empty");
      }
      return m_MeasurementUnitsCodeSequence[0];
   }
   /// <summary>
   /// Get first MeasurementUnitsCodeSequence if has, else returns defaultValue.
   /// </summary>
   public global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item defaultValue)
   {
      if (m_MeasurementUnitsCodeSequence.Count == 0)
      {
         return defaultValue;
      }
      return m_MeasurementUnitsCodeSequence[0];
   }
   /// <summary>
   /// Builds every field before any accessor can run, since the Set_ and GetFirst_ methods
   /// dereference the fields without null checks.
   /// </summary>
   public Item()
   {
      Create();
   }
   /// <summary>
   /// Fields are created in the same order that DoWrite emits them and ReadGroup0040 lists their
   /// cases. Keeping these three in step makes a new field easy to place.
   /// </summary>
   private void Create()
   {
      m_ValueType = new CS(DicomTag.ValueType);
      // Req still writes nothing when the element is empty. DoWrite writes an empty element only
      // for ReqEmpty, so a ValueType with Count 0 is skipped.
      m_ValueType.Mandatory = Mandatories.Req;
      // The code-sequence collections get no Mandatory assignment here. DoWrite's filtering for
      // them uses whatever value the collection holds by default.
      m_ConceptNameCodeSequence = new global::LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection();
      m_DateTime = new DT(DicomTag.DateTime);
      m_DateTime.Mandatory = Mandatories.Optional;
      m_Date = new DA(DicomTag.Date);
      m_Date.Mandatory = Mandatories.Optional;
      m_Time = new TM(DicomTag.Time);
      m_Time.Mandatory = Mandatories.Optional;
      m_PersonName = new PN(DicomTag.PersonName);
      m_PersonName.Mandatory = Mandatories.Optional;
      m_UID = new UI(DicomTag.UID);
      m_UID.Mandatory = Mandatories.Optional;
      m_TextValue = new UT(DicomTag.TextValue);
      m_TextValue.Mandatory = Mandatories.Optional;
      m_ConceptCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection();
      m_NumericValue = new DS(DicomTag.NumericValue);
      m_NumericValue.Mandatory = Mandatories.Optional;
      m_MeasurementUnitsCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection();
   }
   /// <summary>
   /// Each call adds a fresh item to outputSq through AddItem and fills it, so writing the same
   /// Item twice yields two items in the sequence.
   /// </summary>
   public void Write(SQ outputSq)
   {
      Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
   }
   public string Dump(string margin)
   {
      return "Unimplemented";
   }
   /// <summary>
   /// Overwrites every field of the target with a copy of the matching field here, then returns the
   /// same target so the call can be chained. The casts restore the concrete element classes, while
   /// collection copies are assigned directly.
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
   /// Returns object, so callers must cast the result back to Item. It relies on the constructor's
   /// Create before CopyTo replaces each field.
   /// </summary>
   public object Copy()
   {
      return CopyTo(new Item());
   }
   /// <summary>
   /// Emits the fields into an existing Sequence in a fixed order, without creating an item. Write
   /// is the entry point that adds the item first.
   /// </summary>
   public void DoWrite(Sequence outputMsg)
   {
      // DontSend suppresses the element whatever it holds. This check runs before the content
      // test, so even a filled element is dropped.
      if (m_ValueType.Mandatory != Mandatories.DontSend)
      {
         // Writes when the element has values, or when it is empty but marked ReqEmpty. For
         // example, Optional with Count 0 is skipped, while ReqEmpty with Count 0 is written as an
         // empty element.
         if (m_ValueType.Mandatory == Mandatories.ReqEmpty || m_ValueType.Count > 0)
         {
            outputMsg.Add(m_ValueType, Sequence.DupFlag.Error);
         }
      }
      // Sequence collections write themselves into outputMsg through their own Write, instead of
      // being passed to outputMsg.Add like plain elements.
      if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
      {
         if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0)
         {
            m_ConceptNameCodeSequence.Write(outputMsg);
         }
      }
      if (m_DateTime.Mandatory != Mandatories.DontSend)
      {
         if (m_DateTime.Mandatory == Mandatories.ReqEmpty || m_DateTime.Count > 0)
         {
            outputMsg.Add(m_DateTime, Sequence.DupFlag.Error);
         }
      }
      if (m_Date.Mandatory != Mandatories.DontSend)
      {
         if (m_Date.Mandatory == Mandatories.ReqEmpty || m_Date.Count > 0)
         {
            outputMsg.Add(m_Date, Sequence.DupFlag.Error);
         }
      }
      if (m_Time.Mandatory != Mandatories.DontSend)
      {
         if (m_Time.Mandatory == Mandatories.ReqEmpty || m_Time.Count > 0)
         {
            outputMsg.Add(m_Time, Sequence.DupFlag.Error);
         }
      }
      if (m_PersonName.Mandatory != Mandatories.DontSend)
      {
         if (m_PersonName.Mandatory == Mandatories.ReqEmpty || m_PersonName.Count > 0)
         {
            outputMsg.Add(m_PersonName, Sequence.DupFlag.Error);
         }
      }
      if (m_UID.Mandatory != Mandatories.DontSend)
      {
         if (m_UID.Mandatory == Mandatories.ReqEmpty || m_UID.Count > 0)
         {
            outputMsg.Add(m_UID, Sequence.DupFlag.Error);
         }
      }
      if (m_TextValue.Mandatory != Mandatories.DontSend)
      {
         if (m_TextValue.Mandatory == Mandatories.ReqEmpty || m_TextValue.Count > 0)
         {
            outputMsg.Add(m_TextValue, Sequence.DupFlag.Error);
         }
      }
      if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
      {
         if (m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0)
         {
            m_ConceptCodeSequence.Write(outputMsg);
         }
      }
      if (m_NumericValue.Mandatory != Mandatories.DontSend)
      {
         if (m_NumericValue.Mandatory == Mandatories.ReqEmpty || m_NumericValue.Count > 0)
         {
            outputMsg.Add(m_NumericValue, Sequence.DupFlag.Error);
         }
      }
      if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
      {
         if (m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0)
         {
            m_MeasurementUnitsCodeSequence.Write(outputMsg);
         }
      }
   }
   /// <summary>
   /// Matches each element of group 0x0040 by its element number alone, since the caller has
   /// already picked the group. Elements with other numbers are ignored without error.
   /// </summary>
   private void ReadGroup0040(Group group)
   {
      foreach (DataElementBase element in group)
      {
         switch (element.Tag.Element)
         {
         // SetDataElement receives the field by reference along with the expected element class,
         // so the call can replace the field object itself.
         case (ushort)0xa040:
            SetDataElement(ref m_ValueType, element, typeof(CS));
            break;
         case (ushort)0xa043:
            // A sequence tag whose element is not an SQ is skipped, leaving the collection as it
            // was.
            if (element is SQ)
            {
               m_ConceptNameCodeSequence.Read((SQ)element);
            }
            break;
         case (ushort)0xa120:
            SetDataElement(ref m_DateTime, element, typeof(DT));
            break;
         case (ushort)0xa121:
            SetDataElement(ref m_Date, element, typeof(DA));
            break;
         case (ushort)0xa122:
            SetDataElement(ref m_Time, element, typeof(TM));
            break;
         case (ushort)0xa123:
            SetDataElement(ref m_PersonName, element, typeof(PN));
            break;
         case (ushort)0xa124:
            SetDataElement(ref m_UID, element, typeof(UI));
            break;
         case (ushort)0xa160:
            SetDataElement(ref m_TextValue, element, typeof(UT));
            break;
         case (ushort)0xa168:
            if (element is SQ)
            {
               m_ConceptCodeSequence.Read((SQ)element);
            }
            break;
         case (ushort)0xa30a:
            SetDataElement(ref m_NumericValue, element, typeof(DS));
            break;
         // The MeasurementUnitsCodeSequence case follows the same SQ check as the other two
         // sequence cases.
         case (ushort)0x08ea:
            if (element is SQ)
            {
               m_MeasurementUnitsCodeSequence.Read((SQ)element);
            }
            break;
         }
      }
   }
   /// <summary>
   /// Reading adds to the current field state rather than starting from a new Item. Groups other
   /// than 0x0040 are passed over, so their elements are not kept in this object.
   /// </summary>
   public void Read(Sequence inputMsg)
   {
      foreach (Group group in inputMsg)
      {
         // Only group 0x0040 carries fields of this item, so it is the only case in the switch.
         switch (group.GroupNumber)
         {
         case (ushort)0x0040:
            ReadGroup0040(group);
            break;
         }
      }
   }
   /// <summary>
   /// Checks every field in declaration order. The plain elements use ValidateCount, and the three
   /// collections use their own Validate, which covers their nested items.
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
}
}
