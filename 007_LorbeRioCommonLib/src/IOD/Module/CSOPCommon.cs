/*
 * Holds the SOP Common module of a DICOM data set as one typed field per attribute, plus one item
 * collection per sequence attribute, and moves those values between a parsed message and this
 * object. The constructor runs Create, which builds every field with its tag and a Req or Optional
 * flag, so all accessors can use the fields without null checks. Read passes each group of an
 * incoming Sequence to a per-group method, and that method matches element numbers to fields.
 * DoWrite adds each field back to an outgoing Sequence, subject to its flag and value count.
 * Validate, CopyTo, Copy and Dump each go through the same field list in the same order.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD.Module.SOPCommon;
using LorbeRio.Logger;
using System.Text;
using CodingSchemeIdentificationSequence = LorbeRio.Common.Lib.IOD.Module.SOPCommon.CodingSchemeIdentificationSequence;
using ContributingEquipmentSequence = LorbeRio.Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence;
using DigitalSignaturesSequence = LorbeRio.Common.Lib.IOD.Module.SOPCommon.DigitalSignaturesSequence;
using EncryptedAttributesSequence = LorbeRio.Common.Lib.IOD.Module.SOPCommon.EncryptedAttributesSequence;
using MACParametersSequence = LorbeRio.Common.Lib.IOD.Module.SOPCommon.MACParametersSequence;
using OriginalAttributesSequence = LorbeRio.Common.Lib.IOD.Module.SOPCommon.OriginalAttributesSequence;
using HL7StructuredDocumentReferenceSequence = LorbeRio.Common.Lib.IOD.Module.SOPCommon.HL7StructuredDocumentReferenceSequence;
namespace LorbeRio.Common.Lib.IOD.Module {
  /// <summary>
  /// C# class for SOPCommon
  /// </summary>
  public class CSOPCommon : IODModuleBase {
    /// <summary>
/// Access to DataElement SOPClassUID
/// </summary>
    private UI m_SOPClassUID;

    /// <summary>
/// Access to DataElement SOPClassUID
/// </summary>
    public UI SOPClassUID {
      // The getter returns the field itself, not a copy, so changes made through it are what
      // Validate, DoWrite and Dump later see. CopyTo assigns new instances to the target's fields,
      // so a reference taken from the target before CopyTo no longer reflects it afterwards.
      get {
        return m_SOPClassUID;
      }
    }

    /// <summary>
    /// Empty clears any values the element already held, and Count is set to 1 before index 0 is
    /// written, so the element always ends with exactly one value. For example, an element read
    /// with two UIDs holds only the new string after this call. No count or format check is made
    /// here; the only count check this class calls is ValidateCount, from Validate.
    /// </summary>
    public void Set_SOPClassUID(string value) {
      this.m_SOPClassUID.Empty();
      this.m_SOPClassUID.Count = 1;
      this.m_SOPClassUID[0] = value;
    }

    /// <summary>
/// Get first value of SOPClassUID
/// </summary>
    public string GetFirst_SOPClassUID(string defaultValue) {
      if (this.m_SOPClassUID.Count == 0)
        return defaultValue;
      return this.m_SOPClassUID[0];
    }
    /// <summary>
    /// This overload has no fallback: an element with Count 0 raises ApplicationException naming
    /// the attribute. A caller that needs the value to exist therefore fails at the read site
    /// rather than carrying an empty result forward.
    /// </summary>
    public string GetFirst_SOPClassUID() {
      if (this.m_SOPClassUID.Count == 0)
        throw new System.ApplicationException("SOPClassUID is empty");
      return this.m_SOPClassUID[0];
    }
    /// <summary>
/// Access to DataElement SOPInstanceUID
/// </summary>
    private UI m_SOPInstanceUID;

    /// <summary>
/// Access to DataElement SOPInstanceUID
/// </summary>
    public UI SOPInstanceUID {
      // Returns the same live instance that Set_SOPInstanceUID rewrites, so a reference held by a
      // caller sees later Set calls.
      get {
        return m_SOPInstanceUID;
      }
    }

    /// <summary>
    /// Uses the same clear, size to one, assign order as Set_SOPClassUID. This element and
    /// SOPClassUID are the only two that Create marks Req.
    /// </summary>
    public void Set_SOPInstanceUID(string value) {
      this.m_SOPInstanceUID.Empty();
      this.m_SOPInstanceUID.Count = 1;
      this.m_SOPInstanceUID[0] = value;
    }

    /// <summary>
/// Get first value of SOPInstanceUID
/// </summary>
    public string GetFirst_SOPInstanceUID(string defaultValue) {
      // With no values the supplied fallback comes back unchanged; otherwise the first stored UID
      // does.
      if (this.m_SOPInstanceUID.Count == 0)
        return defaultValue;
      return this.m_SOPInstanceUID[0];
    }
    /// <summary>
    /// Throws ApplicationException on an empty element. Because SOPInstanceUID is Req, an empty
    /// value here usually means Read found no group 0x0008 element 0x0018 and nothing was set.
    /// </summary>
    public string GetFirst_SOPInstanceUID() {
      if (this.m_SOPInstanceUID.Count == 0)
        throw new System.ApplicationException("SOPInstanceUID is empty");
      return this.m_SOPInstanceUID[0];
    }
    /// <summary>
/// Access to DataElement SpecificCharacterSet
/// </summary>
    private CS m_SpecificCharacterSet;

    /// <summary>
/// Access to DataElement SpecificCharacterSet
/// </summary>
    public CS SpecificCharacterSet {
      get {
        return m_SpecificCharacterSet;
      }
    }

    /// <summary>
    /// Stores a single CS value. A second value previously read from the message is dropped by the
    /// Empty call, so this setter cannot be used to keep more than one value.
    /// </summary>
    public void Set_SpecificCharacterSet(string value) {
      this.m_SpecificCharacterSet.Empty();
      this.m_SpecificCharacterSet.Count = 1;
      this.m_SpecificCharacterSet[0] = value;
    }

    /// <summary>
/// Get first value of SpecificCharacterSet
/// </summary>
    public string GetFirst_SpecificCharacterSet(string defaultValue) {
      // Returns only index 0; if the element was read with several values, the others are
      // reachable only through the SpecificCharacterSet property.
      if (this.m_SpecificCharacterSet.Count == 0)
        return defaultValue;
      return this.m_SpecificCharacterSet[0];
    }
    /// <summary>
    /// Raises ApplicationException when Count is 0; SpecificCharacterSet is Optional, so this
    /// overload throws for any instance that did not carry it.
    /// </summary>
    public string GetFirst_SpecificCharacterSet() {
      if (this.m_SpecificCharacterSet.Count == 0)
        throw new System.ApplicationException("SpecificCharacterSet is empty");
      return this.m_SpecificCharacterSet[0];
    }
    /// <summary>
/// Access to DataElement InstanceCreationDate
/// </summary>
    private DA m_InstanceCreationDate;

    /// <summary>
/// Access to DataElement InstanceCreationDate
/// </summary>
    public DA InstanceCreationDate {
      get {
        return m_InstanceCreationDate;
      }
    }

    /// <summary>
    /// Takes a DicomDateTime even though the field is a DA. Creation date and creation time live in
    /// two separate elements, DA and TM, which are set, read and written independently.
    /// </summary>
    public void Set_InstanceCreationDate(DicomDateTime value) {
      this.m_InstanceCreationDate.Empty();
      this.m_InstanceCreationDate.Count = 1;
      this.m_InstanceCreationDate[0] = value;
    }

    /// <summary>
/// Get first value of InstanceCreationDate
/// </summary>
    public DicomDateTime GetFirst_InstanceCreationDate(DicomDateTime defaultValue) {
      // Falls back to defaultValue when no date is held; otherwise returns the single stored
      // DicomDateTime at index 0.
      if (this.m_InstanceCreationDate.Count == 0)
        return defaultValue;
      return this.m_InstanceCreationDate[0];
    }
    /// <summary>
    /// Throws ApplicationException instead of returning a fallback when no creation date is
    /// present.
    /// </summary>
    public DicomDateTime GetFirst_InstanceCreationDate() {
      if (this.m_InstanceCreationDate.Count == 0)
        throw new System.ApplicationException("InstanceCreationDate is empty");
      return this.m_InstanceCreationDate[0];
    }
    /// <summary>
/// Access to DataElement InstanceCreationTime
/// </summary>
    private TM m_InstanceCreationTime;

    /// <summary>
/// Access to DataElement InstanceCreationTime
/// </summary>
    public TM InstanceCreationTime {
      get {
        return m_InstanceCreationTime;
      }
    }

    /// <summary>
    /// Also takes a DicomDateTime, stored in the TM element. Setting only the time leaves
    /// InstanceCreationDate untouched, and each is written only if it has a value or is flagged
    /// ReqEmpty.
    /// </summary>
    public void Set_InstanceCreationTime(DicomDateTime value) {
      this.m_InstanceCreationTime.Empty();
      this.m_InstanceCreationTime.Count = 1;
      this.m_InstanceCreationTime[0] = value;
    }

    /// <summary>
/// Get first value of InstanceCreationTime
/// </summary>
    public DicomDateTime GetFirst_InstanceCreationTime(DicomDateTime defaultValue) {
      // Empty element gives defaultValue; otherwise the value at index 0.
      if (this.m_InstanceCreationTime.Count == 0)
        return defaultValue;
      return this.m_InstanceCreationTime[0];
    }
    /// <summary>
    /// Throws ApplicationException on an empty element rather than returning a fallback.
    /// </summary>
    public DicomDateTime GetFirst_InstanceCreationTime() {
      if (this.m_InstanceCreationTime.Count == 0)
        throw new System.ApplicationException("InstanceCreationTime is empty");
      return this.m_InstanceCreationTime[0];
    }
    /// <summary>
/// Access to DataElement InstanceCreatorUID
/// </summary>
    private UI m_InstanceCreatorUID;

    /// <summary>
/// Access to DataElement InstanceCreatorUID
/// </summary>
    public UI InstanceCreatorUID {
      get {
        return m_InstanceCreatorUID;
      }
    }

    /// <summary>
    /// Same reset-then-assign pattern: after this call the element holds exactly one UID string.
    /// </summary>
    public void Set_InstanceCreatorUID(string value) {
      this.m_InstanceCreatorUID.Empty();
      this.m_InstanceCreatorUID.Count = 1;
      this.m_InstanceCreatorUID[0] = value;
    }

    /// <summary>
/// Get first value of InstanceCreatorUID
/// </summary>
    public string GetFirst_InstanceCreatorUID(string defaultValue) {
      // Fallback overload; when the element holds a value, defaultValue is never used.
      if (this.m_InstanceCreatorUID.Count == 0)
        return defaultValue;
      return this.m_InstanceCreatorUID[0];
    }
    public string GetFirst_InstanceCreatorUID() {
      if (this.m_InstanceCreatorUID.Count == 0)
        throw new System.ApplicationException("InstanceCreatorUID is empty");
      return this.m_InstanceCreatorUID[0];
    }
    /// <summary>
/// Access to DataElement RelatedGeneralSOPClassUID
/// </summary>
    private UI m_RelatedGeneralSOPClassUID;

    /// <summary>
/// Access to DataElement RelatedGeneralSOPClassUID
/// </summary>
    public UI RelatedGeneralSOPClassUID {
      get {
        return m_RelatedGeneralSOPClassUID;
      }
    }

    /// <summary>
    /// Replaces any earlier values with one UID. Read fills this field from group 0x0008 element
    /// 0x001A.
    /// </summary>
    public void Set_RelatedGeneralSOPClassUID(string value) {
      this.m_RelatedGeneralSOPClassUID.Empty();
      this.m_RelatedGeneralSOPClassUID.Count = 1;
      this.m_RelatedGeneralSOPClassUID[0] = value;
    }

    /// <summary>
/// Get first value of RelatedGeneralSOPClassUID
/// </summary>
    public string GetFirst_RelatedGeneralSOPClassUID(string defaultValue) {
      if (this.m_RelatedGeneralSOPClassUID.Count == 0)
        return defaultValue;
      return this.m_RelatedGeneralSOPClassUID[0];
    }
    public string GetFirst_RelatedGeneralSOPClassUID() {
      if (this.m_RelatedGeneralSOPClassUID.Count == 0)
        throw new System.ApplicationException("RelatedGeneralSOPClassUID is empty");
      return this.m_RelatedGeneralSOPClassUID[0];
    }
    /// <summary>
/// Access to DataElement OriginalSpecializedSOPClassUID
/// </summary>
    private UI m_OriginalSpecializedSOPClassUID;

    /// <summary>
/// Access to DataElement OriginalSpecializedSOPClassUID
/// </summary>
    public UI OriginalSpecializedSOPClassUID {
      get {
        return m_OriginalSpecializedSOPClassUID;
      }
    }

    /// <summary>
    /// Replaces any earlier values with one UID. Read fills this field from group 0x0008 element
    /// 0x001B.
    /// </summary>
    public void Set_OriginalSpecializedSOPClassUID(string value) {
      this.m_OriginalSpecializedSOPClassUID.Empty();
      this.m_OriginalSpecializedSOPClassUID.Count = 1;
      this.m_OriginalSpecializedSOPClassUID[0] = value;
    }

    /// <summary>
/// Get first value of OriginalSpecializedSOPClassUID
/// </summary>
    public string GetFirst_OriginalSpecializedSOPClassUID(string defaultValue) {
      if (this.m_OriginalSpecializedSOPClassUID.Count == 0)
        return defaultValue;
      return this.m_OriginalSpecializedSOPClassUID[0];
    }
    public string GetFirst_OriginalSpecializedSOPClassUID() {
      if (this.m_OriginalSpecializedSOPClassUID.Count == 0)
        throw new System.ApplicationException("OriginalSpecializedSOPClassUID is empty");
      return this.m_OriginalSpecializedSOPClassUID[0];
    }
    /// <summary>
/// Access to DataElement CodingSchemeIdentificationSequence
/// </summary>
    private CodingSchemeIdentificationSequence.Collection m_CodingSchemeIdentificationSequence;

    /// <summary>
/// Access to DataElement CodingSchemeIdentificationSequence
/// </summary>
    public CodingSchemeIdentificationSequence.Collection CodingSchemeIdentificationSequence {
      // Returns the live item collection. Items appended through it make Count greater than 0, and
      // that alone is enough for DoWrite to emit the sequence.
      get {
        return m_CodingSchemeIdentificationSequence;
      }
    }

    /// <summary>
/// Get/Create new Item of CodingSchemeIdentificationSequence
/// </summary>
    public CodingSchemeIdentificationSequence.Item GetAppend_CodingSchemeIdentificationSequence() {
      // Appends only when the collection is empty, then always returns index 0. Repeated calls
      // therefore return the same first item and never grow the collection past one; a second item
      // must be added through the collection itself.
      if (this.m_CodingSchemeIdentificationSequence.Count == 0)
        this.m_CodingSchemeIdentificationSequence.Append();
      return this.m_CodingSchemeIdentificationSequence[0];
    }

    /// <summary>
/// Get first value of CodingSchemeIdentificationSequence
/// </summary>
    public CodingSchemeIdentificationSequence.Item GetFirst_CodingSchemeIdentificationSequence() {
      // Throws ApplicationException on an empty collection instead of creating an item, unlike
      // GetAppend_CodingSchemeIdentificationSequence.
      if (this.m_CodingSchemeIdentificationSequence.Count == 0)
        throw new System.ApplicationException("CodingSchemeIdentificationSequence is empty");
      return this.m_CodingSchemeIdentificationSequence[0];
    }
    /// <summary>
    /// Returns defaultValue for an empty collection without appending, so calling it leaves Count
    /// at 0 and the sequence stays unwritten.
    /// </summary>
    public CodingSchemeIdentificationSequence.Item GetFirst_CodingSchemeIdentificationSequence(CodingSchemeIdentificationSequence.Item defaultValue) {
      if (this.m_CodingSchemeIdentificationSequence.Count == 0)
        return defaultValue;
      return this.m_CodingSchemeIdentificationSequence[0];
    }
    /// <summary>
/// Access to DataElement TimezoneOffsetFromUTC
/// </summary>
    private SH m_TimezoneOffsetFromUTC;

    /// <summary>
/// Access to DataElement TimezoneOffsetFromUTC
/// </summary>
    public SH TimezoneOffsetFromUTC {
      get {
        return m_TimezoneOffsetFromUTC;
      }
    }

    /// <summary>
    /// Stores the offset as a plain string in an SH element; nothing here parses or checks its
    /// form. Read fills this field from group 0x0008 element 0x0201.
    /// </summary>
    public void Set_TimezoneOffsetFromUTC(string value) {
      this.m_TimezoneOffsetFromUTC.Empty();
      this.m_TimezoneOffsetFromUTC.Count = 1;
      this.m_TimezoneOffsetFromUTC[0] = value;
    }

    /// <summary>
/// Get first value of TimezoneOffsetFromUTC
/// </summary>
    public string GetFirst_TimezoneOffsetFromUTC(string defaultValue) {
      // Returns the stored string as is, or defaultValue when the element has no values.
      if (this.m_TimezoneOffsetFromUTC.Count == 0)
        return defaultValue;
      return this.m_TimezoneOffsetFromUTC[0];
    }
    public string GetFirst_TimezoneOffsetFromUTC() {
      if (this.m_TimezoneOffsetFromUTC.Count == 0)
        throw new System.ApplicationException("TimezoneOffsetFromUTC is empty");
      return this.m_TimezoneOffsetFromUTC[0];
    }
    /// <summary>
/// Access to DataElement ContributingEquipmentSequence
/// </summary>
    private ContributingEquipmentSequence.Collection m_ContributingEquipmentSequence;

    /// <summary>
/// Access to DataElement ContributingEquipmentSequence
/// </summary>
    public ContributingEquipmentSequence.Collection ContributingEquipmentSequence {
      get {
        return m_ContributingEquipmentSequence;
      }
    }

    /// <summary>
/// Get/Create new Item of ContributingEquipmentSequence
/// </summary>
    public ContributingEquipmentSequence.Item GetAppend_ContributingEquipmentSequence() {
      // Gets or creates the first item, on the same rule as the other GetAppend methods. This
      // collection is filled on Read from group 0x0018 element 0xA001.
      if (this.m_ContributingEquipmentSequence.Count == 0)
        this.m_ContributingEquipmentSequence.Append();
      return this.m_ContributingEquipmentSequence[0];
    }

    /// <summary>
/// Get first value of ContributingEquipmentSequence
/// </summary>
    public ContributingEquipmentSequence.Item GetFirst_ContributingEquipmentSequence() {
      // Throws when no item exists; the collection is not changed.
      if (this.m_ContributingEquipmentSequence.Count == 0)
        throw new System.ApplicationException("ContributingEquipmentSequence is empty");
      return this.m_ContributingEquipmentSequence[0];
    }
    /// <summary>
    /// Returns the fallback item for an empty collection without appending one.
    /// </summary>
    public ContributingEquipmentSequence.Item GetFirst_ContributingEquipmentSequence(ContributingEquipmentSequence.Item defaultValue) {
      if (this.m_ContributingEquipmentSequence.Count == 0)
        return defaultValue;
      return this.m_ContributingEquipmentSequence[0];
    }
    /// <summary>
/// Access to DataElement InstanceNumber
/// </summary>
    private IS m_InstanceNumber;

    /// <summary>
/// Access to DataElement InstanceNumber
/// </summary>
    public IS InstanceNumber {
      get {
        return m_InstanceNumber;
      }
    }

    /// <summary>
    /// The number is stored as a string in an IS element and is not converted here. For example,
    /// "7" is kept as the text "7".
    /// </summary>
    public void Set_InstanceNumber(string value) {
      this.m_InstanceNumber.Empty();
      this.m_InstanceNumber.Count = 1;
      this.m_InstanceNumber[0] = value;
    }

    /// <summary>
/// Get first value of InstanceNumber
/// </summary>
    public string GetFirst_InstanceNumber(string defaultValue) {
      // Returns the first stored string, or defaultValue if none is held. Any numeric conversion
      // is left to the caller.
      if (this.m_InstanceNumber.Count == 0)
        return defaultValue;
      return this.m_InstanceNumber[0];
    }
    public string GetFirst_InstanceNumber() {
      if (this.m_InstanceNumber.Count == 0)
        throw new System.ApplicationException("InstanceNumber is empty");
      return this.m_InstanceNumber[0];
    }
    /// <summary>
/// Access to DataElement SOPInstanceStatus
/// </summary>
    private CS m_SOPInstanceStatus;

    /// <summary>
/// Access to DataElement SOPInstanceStatus
/// </summary>
    public CS SOPInstanceStatus {
      get {
        return m_SOPInstanceStatus;
      }
    }

    /// <summary>
    /// One CS value replaces any others. Read fills this field from group 0x0100 element 0x0410.
    /// </summary>
    public void Set_SOPInstanceStatus(string value) {
      this.m_SOPInstanceStatus.Empty();
      this.m_SOPInstanceStatus.Count = 1;
      this.m_SOPInstanceStatus[0] = value;
    }

    /// <summary>
/// Get first value of SOPInstanceStatus
/// </summary>
    public string GetFirst_SOPInstanceStatus(string defaultValue) {
      if (this.m_SOPInstanceStatus.Count == 0)
        return defaultValue;
      return this.m_SOPInstanceStatus[0];
    }
    public string GetFirst_SOPInstanceStatus() {
      if (this.m_SOPInstanceStatus.Count == 0)
        throw new System.ApplicationException("SOPInstanceStatus is empty");
      return this.m_SOPInstanceStatus[0];
    }
    /// <summary>
/// Access to DataElement SOPAuthorizationDateAndTime
/// </summary>
    private DT m_SOPAuthorizationDateAndTime;

    /// <summary>
/// Access to DataElement SOPAuthorizationDateAndTime
/// </summary>
    public DT SOPAuthorizationDateAndTime {
      get {
        return m_SOPAuthorizationDateAndTime;
      }
    }

    /// <summary>
    /// A single DT value holds both the date and the time, unlike the separate DA and TM creation
    /// fields.
    /// </summary>
    public void Set_SOPAuthorizationDateAndTime(DicomDateTime value) {
      this.m_SOPAuthorizationDateAndTime.Empty();
      this.m_SOPAuthorizationDateAndTime.Count = 1;
      this.m_SOPAuthorizationDateAndTime[0] = value;
    }

    /// <summary>
/// Get first value of SOPAuthorizationDateAndTime
/// </summary>
    public DicomDateTime GetFirst_SOPAuthorizationDateAndTime(DicomDateTime defaultValue) {
      // Falls back to defaultValue when no authorization timestamp is held.
      if (this.m_SOPAuthorizationDateAndTime.Count == 0)
        return defaultValue;
      return this.m_SOPAuthorizationDateAndTime[0];
    }
    public DicomDateTime GetFirst_SOPAuthorizationDateAndTime() {
      if (this.m_SOPAuthorizationDateAndTime.Count == 0)
        throw new System.ApplicationException("SOPAuthorizationDateAndTime is empty");
      return this.m_SOPAuthorizationDateAndTime[0];
    }
    /// <summary>
/// Access to DataElement SOPAuthorizationComment
/// </summary>
    private LT m_SOPAuthorizationComment;

    /// <summary>
/// Access to DataElement SOPAuthorizationComment
/// </summary>
    public LT SOPAuthorizationComment {
      get {
        return m_SOPAuthorizationComment;
      }
    }

    /// <summary>
    /// Writes one LT string at index 0 after clearing the element; an earlier comment is discarded.
    /// </summary>
    public void Set_SOPAuthorizationComment(string value) {
      this.m_SOPAuthorizationComment.Empty();
      this.m_SOPAuthorizationComment.Count = 1;
      this.m_SOPAuthorizationComment[0] = value;
    }

    /// <summary>
/// Get first value of SOPAuthorizationComment
/// </summary>
    public string GetFirst_SOPAuthorizationComment(string defaultValue) {
      if (this.m_SOPAuthorizationComment.Count == 0)
        return defaultValue;
      return this.m_SOPAuthorizationComment[0];
    }
    public string GetFirst_SOPAuthorizationComment() {
      if (this.m_SOPAuthorizationComment.Count == 0)
        throw new System.ApplicationException("SOPAuthorizationComment is empty");
      return this.m_SOPAuthorizationComment[0];
    }
    /// <summary>
/// Access to DataElement AuthorizationEquipmentCertificationNumber
/// </summary>
    private LO m_AuthorizationEquipmentCertificationNumber;

    /// <summary>
/// Access to DataElement AuthorizationEquipmentCertificationNumber
/// </summary>
    public LO AuthorizationEquipmentCertificationNumber {
      get {
        return m_AuthorizationEquipmentCertificationNumber;
      }
    }

    /// <summary>
    /// Stores one LO string. Read fills this field from group 0x0100 element 0x0426.
    /// </summary>
    public void Set_AuthorizationEquipmentCertificationNumber(string value) {
      this.m_AuthorizationEquipmentCertificationNumber.Empty();
      this.m_AuthorizationEquipmentCertificationNumber.Count = 1;
      this.m_AuthorizationEquipmentCertificationNumber[0] = value;
    }

    /// <summary>
/// Get first value of AuthorizationEquipmentCertificationNumber
/// </summary>
    public string GetFirst_AuthorizationEquipmentCertificationNumber(string defaultValue) {
      if (this.m_AuthorizationEquipmentCertificationNumber.Count == 0)
        return defaultValue;
      return this.m_AuthorizationEquipmentCertificationNumber[0];
    }
    public string GetFirst_AuthorizationEquipmentCertificationNumber() {
      if (this.m_AuthorizationEquipmentCertificationNumber.Count == 0)
        throw new System.ApplicationException("AuthorizationEquipmentCertificationNumber is empty");
      return this.m_AuthorizationEquipmentCertificationNumber[0];
    }
    /// <summary>
/// Access to DataElement MACParametersSequence
/// </summary>
    private MACParametersSequence.Collection m_MACParametersSequence;

    /// <summary>
/// Access to DataElement MACParametersSequence
/// </summary>
    public MACParametersSequence.Collection MACParametersSequence {
      get {
        return m_MACParametersSequence;
      }
    }

    /// <summary>
/// Get/Create new Item of MACParametersSequence
/// </summary>
    public MACParametersSequence.Item GetAppend_MACParametersSequence() {
      // Ensures at least one item and returns the first one. This collection is read from group
      // 0x4FFE element 0x0001.
      if (this.m_MACParametersSequence.Count == 0)
        this.m_MACParametersSequence.Append();
      return this.m_MACParametersSequence[0];
    }

    /// <summary>
/// Get first value of MACParametersSequence
/// </summary>
    public MACParametersSequence.Item GetFirst_MACParametersSequence() {
      if (this.m_MACParametersSequence.Count == 0)
        throw new System.ApplicationException("MACParametersSequence is empty");
      return this.m_MACParametersSequence[0];
    }
    public MACParametersSequence.Item GetFirst_MACParametersSequence(MACParametersSequence.Item defaultValue) {
      if (this.m_MACParametersSequence.Count == 0)
        return defaultValue;
      return this.m_MACParametersSequence[0];
    }
    /// <summary>
/// Access to DataElement DigitalSignaturesSequence
/// </summary>
    private DigitalSignaturesSequence.Collection m_DigitalSignaturesSequence;

    /// <summary>
/// Access to DataElement DigitalSignaturesSequence
/// </summary>
    public DigitalSignaturesSequence.Collection DigitalSignaturesSequence {
      get {
        return m_DigitalSignaturesSequence;
      }
    }

    /// <summary>
/// Get/Create new Item of DigitalSignaturesSequence
/// </summary>
    public DigitalSignaturesSequence.Item GetAppend_DigitalSignaturesSequence() {
      // Same get-or-create rule for the first item. This collection is read from group 0xFFFA
      // element 0xFFFA.
      if (this.m_DigitalSignaturesSequence.Count == 0)
        this.m_DigitalSignaturesSequence.Append();
      return this.m_DigitalSignaturesSequence[0];
    }

    /// <summary>
/// Get first value of DigitalSignaturesSequence
/// </summary>
    public DigitalSignaturesSequence.Item GetFirst_DigitalSignaturesSequence() {
      if (this.m_DigitalSignaturesSequence.Count == 0)
        throw new System.ApplicationException("DigitalSignaturesSequence is empty");
      return this.m_DigitalSignaturesSequence[0];
    }
    public DigitalSignaturesSequence.Item GetFirst_DigitalSignaturesSequence(DigitalSignaturesSequence.Item defaultValue) {
      if (this.m_DigitalSignaturesSequence.Count == 0)
        return defaultValue;
      return this.m_DigitalSignaturesSequence[0];
    }
    /// <summary>
/// Access to DataElement EncryptedAttributesSequence
/// </summary>
    private EncryptedAttributesSequence.Collection m_EncryptedAttributesSequence;

    /// <summary>
/// Access to DataElement EncryptedAttributesSequence
/// </summary>
    public EncryptedAttributesSequence.Collection EncryptedAttributesSequence {
      get {
        return m_EncryptedAttributesSequence;
      }
    }

    /// <summary>
/// Get/Create new Item of EncryptedAttributesSequence
/// </summary>
    public EncryptedAttributesSequence.Item GetAppend_EncryptedAttributesSequence() {
      // Same get-or-create rule. This collection is read from group 0x0400 element 0x0500.
      if (this.m_EncryptedAttributesSequence.Count == 0)
        this.m_EncryptedAttributesSequence.Append();
      return this.m_EncryptedAttributesSequence[0];
    }

    /// <summary>
/// Get first value of EncryptedAttributesSequence
/// </summary>
    public EncryptedAttributesSequence.Item GetFirst_EncryptedAttributesSequence() {
      if (this.m_EncryptedAttributesSequence.Count == 0)
        throw new System.ApplicationException("EncryptedAttributesSequence is empty");
      return this.m_EncryptedAttributesSequence[0];
    }
    public EncryptedAttributesSequence.Item GetFirst_EncryptedAttributesSequence(EncryptedAttributesSequence.Item defaultValue) {
      if (this.m_EncryptedAttributesSequence.Count == 0)
        return defaultValue;
      return this.m_EncryptedAttributesSequence[0];
    }
    /// <summary>
/// Access to DataElement OriginalAttributesSequence
/// </summary>
    private OriginalAttributesSequence.Collection m_OriginalAttributesSequence;

    /// <summary>
/// Access to DataElement OriginalAttributesSequence
/// </summary>
    public OriginalAttributesSequence.Collection OriginalAttributesSequence {
      get {
        return m_OriginalAttributesSequence;
      }
    }

    /// <summary>
/// Get/Create new Item of OriginalAttributesSequence
/// </summary>
    public OriginalAttributesSequence.Item GetAppend_OriginalAttributesSequence() {
      // Same get-or-create rule. This collection is read from group 0x0400 element 0x0561.
      if (this.m_OriginalAttributesSequence.Count == 0)
        this.m_OriginalAttributesSequence.Append();
      return this.m_OriginalAttributesSequence[0];
    }

    /// <summary>
/// Get first value of OriginalAttributesSequence
/// </summary>
    public OriginalAttributesSequence.Item GetFirst_OriginalAttributesSequence() {
      if (this.m_OriginalAttributesSequence.Count == 0)
        throw new System.ApplicationException("OriginalAttributesSequence is empty");
      return this.m_OriginalAttributesSequence[0];
    }
    public OriginalAttributesSequence.Item GetFirst_OriginalAttributesSequence(OriginalAttributesSequence.Item defaultValue) {
      if (this.m_OriginalAttributesSequence.Count == 0)
        return defaultValue;
      return this.m_OriginalAttributesSequence[0];
    }
    /// <summary>
/// Access to DataElement HL7StructuredDocumentReferenceSequence
/// </summary>
    private HL7StructuredDocumentReferenceSequence.Collection m_HL7StructuredDocumentReferenceSequence;

    /// <summary>
/// Access to DataElement HL7StructuredDocumentReferenceSequence
/// </summary>
    public HL7StructuredDocumentReferenceSequence.Collection HL7StructuredDocumentReferenceSequence {
      get {
        return m_HL7StructuredDocumentReferenceSequence;
      }
    }

    /// <summary>
/// Get/Create new Item of HL7StructuredDocumentReferenceSequence
/// </summary>
    public HL7StructuredDocumentReferenceSequence.Item GetAppend_HL7StructuredDocumentReferenceSequence() {
      // Same get-or-create rule. This collection is read from group 0x0040 element 0xA390.
      if (this.m_HL7StructuredDocumentReferenceSequence.Count == 0)
        this.m_HL7StructuredDocumentReferenceSequence.Append();
      return this.m_HL7StructuredDocumentReferenceSequence[0];
    }

    /// <summary>
/// Get first value of HL7StructuredDocumentReferenceSequence
/// </summary>
    public HL7StructuredDocumentReferenceSequence.Item GetFirst_HL7StructuredDocumentReferenceSequence() {
      if (this.m_HL7StructuredDocumentReferenceSequence.Count == 0)
        throw new System.ApplicationException("HL7StructuredDocumentReferenceSequence is empty");
      return this.m_HL7StructuredDocumentReferenceSequence[0];
    }
    public HL7StructuredDocumentReferenceSequence.Item GetFirst_HL7StructuredDocumentReferenceSequence(HL7StructuredDocumentReferenceSequence.Item defaultValue) {
      if (this.m_HL7StructuredDocumentReferenceSequence.Count == 0)
        return defaultValue;
      return this.m_HL7StructuredDocumentReferenceSequence[0];
    }
    /// <summary>
    /// Create must run here, before any other member is used, because the getters, setters,
    /// Validate and DoWrite all dereference the fields without null checks.
    /// </summary>
    public CSOPCommon() : base() {
      Create();
    }
    /// <summary>
    /// Builds a fresh element for each field, then sets its Mandatory flag. The flag is what
    /// DoWrite checks for DontSend and ReqEmpty.
    /// </summary>
    private void Create() {
      // The cast value pairs group 0x0008 with element 0x0016, which is exactly the pair
      // ReadGroup0008 matches for this field.
      m_SOPClassUID = new UI((DicomTag)0x00080016); // SOP Class UID
      // SOPClassUID and SOPInstanceUID are the only fields set to Req; every other value field is
      // set to Optional.
      m_SOPClassUID.Mandatory=Mandatories.Req;
      m_SOPInstanceUID = new UI((DicomTag)0x00080018); // SOP Instance UID
      m_SOPInstanceUID.Mandatory=Mandatories.Req;
      m_SpecificCharacterSet = new CS((DicomTag)0x00080005); // Specific Character Set
      m_SpecificCharacterSet.Mandatory=Mandatories.Optional;
      m_InstanceCreationDate = new DA((DicomTag)0x00080012); // Instance Creation Date
      m_InstanceCreationDate.Mandatory=Mandatories.Optional;
      m_InstanceCreationTime = new TM((DicomTag)0x00080013); // Instance Creation Time
      m_InstanceCreationTime.Mandatory=Mandatories.Optional;
      m_InstanceCreatorUID = new UI((DicomTag)0x00080014); // Instance Creator UID
      m_InstanceCreatorUID.Mandatory=Mandatories.Optional;
      m_RelatedGeneralSOPClassUID = new UI((DicomTag)0x0008001A); // Related General SOP Class UID
      m_RelatedGeneralSOPClassUID.Mandatory=Mandatories.Optional;
      m_OriginalSpecializedSOPClassUID = new UI((DicomTag)0x0008001B); // Original Specialized SOP Class UID
      m_OriginalSpecializedSOPClassUID.Mandatory=Mandatories.Optional;
      // Collections are built without a tag or a Mandatory assignment here, so DoWrite's flag test
      // on them uses whatever value the collection starts with.
      m_CodingSchemeIdentificationSequence = new CodingSchemeIdentificationSequence.Collection(); // Coding Scheme Identification Sequence
      m_TimezoneOffsetFromUTC = new SH((DicomTag)0x00080201); // Timezone Offset From UTC
      m_TimezoneOffsetFromUTC.Mandatory=Mandatories.Optional;
      m_ContributingEquipmentSequence = new ContributingEquipmentSequence.Collection(); // Contributing Equipment Sequence
      // This tag lies in group 0x0020, so Read sends it through ReadGroup0020 and not the group
      // 0x0008 reader, even though Instance Number sits beside the other instance fields.
      m_InstanceNumber = new IS((DicomTag)0x00200013); // Instance Number
      m_InstanceNumber.Mandatory=Mandatories.Optional;
      // Group 0x0100 holds all four authorization and status fields, and ReadGroup0100 dispatches
      // all of them.
      m_SOPInstanceStatus = new CS((DicomTag)0x01000410); // SOP Instance Status
      m_SOPInstanceStatus.Mandatory=Mandatories.Optional;
      m_SOPAuthorizationDateAndTime = new DT((DicomTag)0x01000420); // SOP Authorization Date and Time
      m_SOPAuthorizationDateAndTime.Mandatory=Mandatories.Optional;
      m_SOPAuthorizationComment = new LT((DicomTag)0x01000424); // SOP Authorization Comment
      m_SOPAuthorizationComment.Mandatory=Mandatories.Optional;
      m_AuthorizationEquipmentCertificationNumber = new LO((DicomTag)0x01000426); // Authorization Equipment Certification Number
      m_AuthorizationEquipmentCertificationNumber.Mandatory=Mandatories.Optional;
      m_MACParametersSequence = new MACParametersSequence.Collection(); // MAC Parameters Sequence
      m_DigitalSignaturesSequence = new DigitalSignaturesSequence.Collection(); // Digital Signatures Sequence
      m_EncryptedAttributesSequence = new EncryptedAttributesSequence.Collection(); // Encrypted Attributes Sequence
      m_OriginalAttributesSequence = new OriginalAttributesSequence.Collection(); // Original Attributes Sequence
      m_HL7StructuredDocumentReferenceSequence = new HL7StructuredDocumentReferenceSequence.Collection(); // HL7 Structured Document Reference Sequence
    }
    /// <summary>
    /// Calls ValidateCount on each value element and Validate on each collection, in declaration
    /// order. If any call throws, the later fields go unchecked.
    /// </summary>
    public void Validate() {
      m_SOPClassUID.ValidateCount();
      m_SOPInstanceUID.ValidateCount();
      m_SpecificCharacterSet.ValidateCount();
      m_InstanceCreationDate.ValidateCount();
      m_InstanceCreationTime.ValidateCount();
      m_InstanceCreatorUID.ValidateCount();
      m_RelatedGeneralSOPClassUID.ValidateCount();
      m_OriginalSpecializedSOPClassUID.ValidateCount();
      // Collections check themselves through their own Validate rather than ValidateCount.
      m_CodingSchemeIdentificationSequence.Validate();
      m_TimezoneOffsetFromUTC.ValidateCount();
      m_ContributingEquipmentSequence.Validate();
      m_InstanceNumber.ValidateCount();
      m_SOPInstanceStatus.ValidateCount();
      m_SOPAuthorizationDateAndTime.ValidateCount();
      m_SOPAuthorizationComment.ValidateCount();
      m_AuthorizationEquipmentCertificationNumber.ValidateCount();
      m_MACParametersSequence.Validate();
      m_DigitalSignaturesSequence.Validate();
      m_EncryptedAttributesSequence.Validate();
      m_OriginalAttributesSequence.Validate();
      m_HL7StructuredDocumentReferenceSequence.Validate();
    }
    /// <summary>
    /// Looks at every element in the group and matches on element number alone, since Read has
    /// already chosen the group. Element numbers with no case are ignored.
    /// </summary>
    private void ReadGroup0008(Group group) {
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
          // dTypes lists the element class accepted for this field. SetDataElement receives the
          // field by ref, so the instance the field points to can be replaced, not only filled.
          case 0x0016: { // SOP Class UID
            Type[] dTypes = new Type[] {typeof(UI)};
            SetDataElement(ref m_SOPClassUID, de, dTypes);
          }
          break;
          case 0x0018: { // SOP Instance UID
            Type[] dTypes = new Type[] {typeof(UI)};
            SetDataElement(ref m_SOPInstanceUID, de, dTypes);
          }
          break;
          case 0x0005: { // Specific Character Set
            Type[] dTypes = new Type[] {typeof(CS)};
            SetDataElement(ref m_SpecificCharacterSet, de, dTypes);
          }
          break;
          case 0x0012: { // Instance Creation Date
            Type[] dTypes = new Type[] {typeof(DA)};
            SetDataElement(ref m_InstanceCreationDate, de, dTypes);
          }
          break;
          case 0x0013: { // Instance Creation Time
            Type[] dTypes = new Type[] {typeof(TM)};
            SetDataElement(ref m_InstanceCreationTime, de, dTypes);
          }
          break;
          case 0x0014: { // Instance Creator UID
            Type[] dTypes = new Type[] {typeof(UI)};
            SetDataElement(ref m_InstanceCreatorUID, de, dTypes);
          }
          break;
          case 0x001A: { // Related General SOP Class UID
            Type[] dTypes = new Type[] {typeof(UI)};
            SetDataElement(ref m_RelatedGeneralSOPClassUID, de, dTypes);
          }
          break;
          case 0x001B: { // Original Specialized SOP Class UID
            Type[] dTypes = new Type[] {typeof(UI)};
            SetDataElement(ref m_OriginalSpecializedSOPClassUID, de, dTypes);
          }
          break;
          // Only an element that actually is an SQ is handed to the collection; anything else with
          // this tag is skipped without error.
          case 0x0110: { // Coding Scheme Identification Sequence
            if (de is SQ) m_CodingSchemeIdentificationSequence.Read((SQ)de);
          }
          break;
          case 0x0201: { // Timezone Offset From UTC
            Type[] dTypes = new Type[] {typeof(SH)};
            SetDataElement(ref m_TimezoneOffsetFromUTC, de, dTypes);
          }
          break;
        }
      }
    }
    /// <summary>
    /// Group 0x0018 contributes only the Contributing Equipment sequence to this module.
    /// </summary>
    private void ReadGroup0018(Group group) {
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
          case 0xA001: { // Contributing Equipment Sequence
            if (de is SQ) m_ContributingEquipmentSequence.Read((SQ)de);
          }
          break;
        }
      }
    }
    /// <summary>
    /// Group 0x0020 contributes only Instance Number here.
    /// </summary>
    private void ReadGroup0020(Group group) {
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
          case 0x0013: { // Instance Number
            Type[] dTypes = new Type[] {typeof(IS)};
            SetDataElement(ref m_InstanceNumber, de, dTypes);
          }
          break;
        }
      }
    }
    /// <summary>
    /// Dispatches the group 0x0100 fields, each accepting a single element class.
    /// </summary>
    private void ReadGroup0100(Group group) {
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
          case 0x0410: { // SOP Instance Status
            Type[] dTypes = new Type[] {typeof(CS)};
            SetDataElement(ref m_SOPInstanceStatus, de, dTypes);
          }
          break;
          case 0x0420: { // SOP Authorization Date and Time
            Type[] dTypes = new Type[] {typeof(DT)};
            SetDataElement(ref m_SOPAuthorizationDateAndTime, de, dTypes);
          }
          break;
          case 0x0424: { // SOP Authorization Comment
            Type[] dTypes = new Type[] {typeof(LT)};
            SetDataElement(ref m_SOPAuthorizationComment, de, dTypes);
          }
          break;
          case 0x0426: { // Authorization Equipment Certification Number
            Type[] dTypes = new Type[] {typeof(LO)};
            SetDataElement(ref m_AuthorizationEquipmentCertificationNumber, de, dTypes);
          }
          break;
          case 0x0425: {
          }
          break;
        }
      }
    }
    /// <summary>
    /// Group 0x4FFE contributes only the MAC Parameters sequence, read under the same SQ check.
    /// </summary>
    private void ReadGroup4FFE(Group group) {
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
          case 0x0001: { // MAC Parameters Sequence
            if (de is SQ) m_MACParametersSequence.Read((SQ)de);
          }
          break;
        }
      }
    }
    /// <summary>
    /// Both the group and the element number are 0xFFFA for the Digital Signatures sequence.
    /// </summary>
    private void ReadGroupFFFA(Group group) {
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
          case 0xFFFA: { // Digital Signatures Sequence
            if (de is SQ) m_DigitalSignaturesSequence.Read((SQ)de);
          }
          break;
        }
      }
    }
    /// <summary>
    /// Group 0x0400 feeds two separate collections, one for element 0x0500 and one for element
    /// 0x0561.
    /// </summary>
    private void ReadGroup0400(Group group) {
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
          case 0x0500: { // Encrypted Attributes Sequence
            if (de is SQ) m_EncryptedAttributesSequence.Read((SQ)de);
          }
          break;
          case 0x0561: { // Original Attributes Sequence
            if (de is SQ) m_OriginalAttributesSequence.Read((SQ)de);
          }
          break;
        }
      }
    }
    /// <summary>
    /// Group 0x0040 contributes only the HL7 Structured Document Reference sequence.
    /// </summary>
    private void ReadGroup0040(Group group) {
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
          case 0xA390: { // HL7 Structured Document Reference Sequence
            if (de is SQ) m_HL7StructuredDocumentReferenceSequence.Read((SQ)de);
          }
          break;
        }
      }
    }
    /// <summary>
    /// base.Read runs first, then each group in the message is routed by its number. Groups not
    /// listed in the switch, and elements not matched inside a listed group, leave the fields as
    /// they were.
    /// </summary>
    public override void Read(Sequence inputMsg) {
      base.Read(inputMsg);
      // One pass over the groups is enough, because each group reader covers all of this module's
      // elements in that group.
      foreach (Group group in inputMsg) {
        switch (group.GroupNumber) {
          case 0x0008: {
            ReadGroup0008(group);
          }
          break;
          case 0x0018: {
            ReadGroup0018(group);
          }
          break;
          case 0x0020: {
            ReadGroup0020(group);
          }
          break;
          case 0x0100: {
            ReadGroup0100(group);
          }
          break;
          case 0x4FFE: {
            ReadGroup4FFE(group);
          }
          break;
          case 0xFFFA: {
            ReadGroupFFFA(group);
          }
          break;
          case 0x0400: {
            ReadGroup0400(group);
          }
          break;
          case 0x0040: {
            ReadGroup0040(group);
          }
          break;
        }
      }
    }
    /// <summary>
    /// base.DoWrite runs first, then each field is tested in declaration order. DontSend suppresses
    /// the field. Otherwise the field is written if it has at least one value or is flagged
    /// ReqEmpty. For example, SOPClassUID flagged Req with Count 0 passes the first test, fails the
    /// second, and is not added at all.
    /// </summary>
    public override void DoWrite(Sequence outputMsg) {
      base.DoWrite(outputMsg);
      // Only ReqEmpty lets an element with zero values reach the output. Req alone does not force
      // an empty element out.
      if (m_SOPClassUID.Mandatory!=Mandatories.DontSend) {
        if (m_SOPClassUID.Mandatory==Mandatories.ReqEmpty ||
          m_SOPClassUID.Count>0)
          outputMsg.Add(m_SOPClassUID, Sequence.DupFlag.Replace);
      }
      if (m_SOPInstanceUID.Mandatory!=Mandatories.DontSend) {
        if (m_SOPInstanceUID.Mandatory==Mandatories.ReqEmpty ||
          m_SOPInstanceUID.Count>0)
          outputMsg.Add(m_SOPInstanceUID, Sequence.DupFlag.Replace);
      }
      if (m_SpecificCharacterSet.Mandatory!=Mandatories.DontSend) {
        if (m_SpecificCharacterSet.Mandatory==Mandatories.ReqEmpty ||
          m_SpecificCharacterSet.Count>0)
          outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Replace);
      }
      if (m_InstanceCreationDate.Mandatory!=Mandatories.DontSend) {
        if (m_InstanceCreationDate.Mandatory==Mandatories.ReqEmpty ||
          m_InstanceCreationDate.Count>0)
          outputMsg.Add(m_InstanceCreationDate, Sequence.DupFlag.Replace);
      }
      if (m_InstanceCreationTime.Mandatory!=Mandatories.DontSend) {
        if (m_InstanceCreationTime.Mandatory==Mandatories.ReqEmpty ||
          m_InstanceCreationTime.Count>0)
          outputMsg.Add(m_InstanceCreationTime, Sequence.DupFlag.Replace);
      }
      if (m_InstanceCreatorUID.Mandatory!=Mandatories.DontSend) {
        if (m_InstanceCreatorUID.Mandatory==Mandatories.ReqEmpty ||
          m_InstanceCreatorUID.Count>0)
          outputMsg.Add(m_InstanceCreatorUID, Sequence.DupFlag.Replace);
      }
      if (m_RelatedGeneralSOPClassUID.Mandatory!=Mandatories.DontSend) {
        if (m_RelatedGeneralSOPClassUID.Mandatory==Mandatories.ReqEmpty ||
          m_RelatedGeneralSOPClassUID.Count>0)
          outputMsg.Add(m_RelatedGeneralSOPClassUID, Sequence.DupFlag.Replace);
      }
      if (m_OriginalSpecializedSOPClassUID.Mandatory!=Mandatories.DontSend) {
        if (m_OriginalSpecializedSOPClassUID.Mandatory==Mandatories.ReqEmpty ||
          m_OriginalSpecializedSOPClassUID.Count>0)
          outputMsg.Add(m_OriginalSpecializedSOPClassUID, Sequence.DupFlag.Replace);
      }
      // Collections write themselves into outputMsg through their own Write, instead of being
      // added with Sequence.DupFlag.Replace like the value elements.
      if (m_CodingSchemeIdentificationSequence.Mandatory!=Mandatories.DontSend) {
        if (m_CodingSchemeIdentificationSequence.Mandatory==Mandatories.ReqEmpty ||
          m_CodingSchemeIdentificationSequence.Count>0)
          m_CodingSchemeIdentificationSequence.Write(outputMsg);
      }
      if (m_TimezoneOffsetFromUTC.Mandatory!=Mandatories.DontSend) {
        if (m_TimezoneOffsetFromUTC.Mandatory==Mandatories.ReqEmpty ||
          m_TimezoneOffsetFromUTC.Count>0)
          outputMsg.Add(m_TimezoneOffsetFromUTC, Sequence.DupFlag.Replace);
      }
      if (m_ContributingEquipmentSequence.Mandatory!=Mandatories.DontSend) {
        if (m_ContributingEquipmentSequence.Mandatory==Mandatories.ReqEmpty ||
          m_ContributingEquipmentSequence.Count>0)
          m_ContributingEquipmentSequence.Write(outputMsg);
      }
      if (m_InstanceNumber.Mandatory!=Mandatories.DontSend) {
        if (m_InstanceNumber.Mandatory==Mandatories.ReqEmpty ||
          m_InstanceNumber.Count>0)
          outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Replace);
      }
      if (m_SOPInstanceStatus.Mandatory!=Mandatories.DontSend) {
        if (m_SOPInstanceStatus.Mandatory==Mandatories.ReqEmpty ||
          m_SOPInstanceStatus.Count>0)
          outputMsg.Add(m_SOPInstanceStatus, Sequence.DupFlag.Replace);
      }
      if (m_SOPAuthorizationDateAndTime.Mandatory!=Mandatories.DontSend) {
        if (m_SOPAuthorizationDateAndTime.Mandatory==Mandatories.ReqEmpty ||
          m_SOPAuthorizationDateAndTime.Count>0)
          outputMsg.Add(m_SOPAuthorizationDateAndTime, Sequence.DupFlag.Replace);
      }
      if (m_SOPAuthorizationComment.Mandatory!=Mandatories.DontSend) {
        if (m_SOPAuthorizationComment.Mandatory==Mandatories.ReqEmpty ||
          m_SOPAuthorizationComment.Count>0)
          outputMsg.Add(m_SOPAuthorizationComment, Sequence.DupFlag.Replace);
      }
      if (m_AuthorizationEquipmentCertificationNumber.Mandatory!=Mandatories.DontSend) {
        if (m_AuthorizationEquipmentCertificationNumber.Mandatory==Mandatories.ReqEmpty ||
          m_AuthorizationEquipmentCertificationNumber.Count>0)
          outputMsg.Add(m_AuthorizationEquipmentCertificationNumber, Sequence.DupFlag.Replace);
      }
      if (m_MACParametersSequence.Mandatory!=Mandatories.DontSend) {
        if (m_MACParametersSequence.Mandatory==Mandatories.ReqEmpty ||
          m_MACParametersSequence.Count>0)
          m_MACParametersSequence.Write(outputMsg);
      }
      if (m_DigitalSignaturesSequence.Mandatory!=Mandatories.DontSend) {
        if (m_DigitalSignaturesSequence.Mandatory==Mandatories.ReqEmpty ||
          m_DigitalSignaturesSequence.Count>0)
          m_DigitalSignaturesSequence.Write(outputMsg);
      }
      if (m_EncryptedAttributesSequence.Mandatory!=Mandatories.DontSend) {
        if (m_EncryptedAttributesSequence.Mandatory==Mandatories.ReqEmpty ||
          m_EncryptedAttributesSequence.Count>0)
          m_EncryptedAttributesSequence.Write(outputMsg);
      }
      if (m_OriginalAttributesSequence.Mandatory!=Mandatories.DontSend) {
        if (m_OriginalAttributesSequence.Mandatory==Mandatories.ReqEmpty ||
          m_OriginalAttributesSequence.Count>0)
          m_OriginalAttributesSequence.Write(outputMsg);
      }
      if (m_HL7StructuredDocumentReferenceSequence.Mandatory!=Mandatories.DontSend) {
        if (m_HL7StructuredDocumentReferenceSequence.Mandatory==Mandatories.ReqEmpty ||
          m_HL7StructuredDocumentReferenceSequence.Count>0)
          m_HL7StructuredDocumentReferenceSequence.Write(outputMsg);
      }
    }
    /// <summary>
    /// Calls base.CopyTo first, then replaces every field of the target with a Copy of this
    /// object's field, cast back to the field's type. Returns the target so that Copy can return it
    /// directly.
    /// </summary>
    public CSOPCommon CopyTo(CSOPCommon to) {
      base.CopyTo(to);
      // The target's existing instance is dropped and a new one is assigned, so a reference
      // previously taken from the target's getter keeps the old values.
      to.m_SOPClassUID=(UI)m_SOPClassUID.Copy();
      to.m_SOPInstanceUID=(UI)m_SOPInstanceUID.Copy();
      to.m_SpecificCharacterSet=(CS)m_SpecificCharacterSet.Copy();
      to.m_InstanceCreationDate=(DA)m_InstanceCreationDate.Copy();
      to.m_InstanceCreationTime=(TM)m_InstanceCreationTime.Copy();
      to.m_InstanceCreatorUID=(UI)m_InstanceCreatorUID.Copy();
      to.m_RelatedGeneralSOPClassUID=(UI)m_RelatedGeneralSOPClassUID.Copy();
      to.m_OriginalSpecializedSOPClassUID=(UI)m_OriginalSpecializedSOPClassUID.Copy();
      // Collection Copy needs no cast here, unlike the value elements above.
      to.m_CodingSchemeIdentificationSequence=m_CodingSchemeIdentificationSequence.Copy();
      to.m_TimezoneOffsetFromUTC=(SH)m_TimezoneOffsetFromUTC.Copy();
      to.m_ContributingEquipmentSequence=m_ContributingEquipmentSequence.Copy();
      to.m_InstanceNumber=(IS)m_InstanceNumber.Copy();
      to.m_SOPInstanceStatus=(CS)m_SOPInstanceStatus.Copy();
      to.m_SOPAuthorizationDateAndTime=(DT)m_SOPAuthorizationDateAndTime.Copy();
      to.m_SOPAuthorizationComment=(LT)m_SOPAuthorizationComment.Copy();
      to.m_AuthorizationEquipmentCertificationNumber=(LO)m_AuthorizationEquipmentCertificationNumber.Copy();
      to.m_MACParametersSequence=m_MACParametersSequence.Copy();
      to.m_DigitalSignaturesSequence=m_DigitalSignaturesSequence.Copy();
      to.m_EncryptedAttributesSequence=m_EncryptedAttributesSequence.Copy();
      to.m_OriginalAttributesSequence=m_OriginalAttributesSequence.Copy();
      to.m_HL7StructuredDocumentReferenceSequence=m_HL7StructuredDocumentReferenceSequence.Copy();
      return to;
    }
    /// <summary>
    /// new CSOPCommon runs Create, and CopyTo then overwrites every field the constructor just
    /// built.
    /// </summary>
    public override object Copy() {
      return CopyTo(new CSOPCommon());
    }
    /// <summary>
    /// Builds one block per field: a header line made of the margin, two spaces, the field name and
    /// CRLF, followed by the field's own Dump at the margin plus two spaces. For example, with an
    /// empty margin the first header is "  SOPClassUID" followed by CRLF.
    /// </summary>
    public string Dump(string margin) {
      try {
        StringBuilder sb = new StringBuilder();
        sb.Append(margin + "  SOPClassUID\r\n");
        // The margin grows by two spaces for each nested dump, so nested sequence items indent
        // further at each level.
        sb.Append(m_SOPClassUID.Dump(margin + "  "));
        sb.Append(margin + "  SOPInstanceUID\r\n");
        sb.Append(m_SOPInstanceUID.Dump(margin + "  "));
        sb.Append(margin + "  SpecificCharacterSet\r\n");
        sb.Append(m_SpecificCharacterSet.Dump(margin + "  "));
        sb.Append(margin + "  InstanceCreationDate\r\n");
        sb.Append(m_InstanceCreationDate.Dump(margin + "  "));
        sb.Append(margin + "  InstanceCreationTime\r\n");
        sb.Append(m_InstanceCreationTime.Dump(margin + "  "));
        sb.Append(margin + "  InstanceCreatorUID\r\n");
        sb.Append(m_InstanceCreatorUID.Dump(margin + "  "));
        sb.Append(margin + "  RelatedGeneralSOPClassUID\r\n");
        sb.Append(m_RelatedGeneralSOPClassUID.Dump(margin + "  "));
        sb.Append(margin + "  OriginalSpecializedSOPClassUID\r\n");
        sb.Append(m_OriginalSpecializedSOPClassUID.Dump(margin + "  "));
        sb.Append(margin + "  CodingSchemeIdentificationSequence\r\n");
        sb.Append(m_CodingSchemeIdentificationSequence.Dump(margin + "  "));
        sb.Append(margin + "  TimezoneOffsetFromUTC\r\n");
        sb.Append(m_TimezoneOffsetFromUTC.Dump(margin + "  "));
        sb.Append(margin + "  ContributingEquipmentSequence\r\n");
        sb.Append(m_ContributingEquipmentSequence.Dump(margin + "  "));
        sb.Append(margin + "  InstanceNumber\r\n");
        sb.Append(m_InstanceNumber.Dump(margin + "  "));
        sb.Append(margin + "  SOPInstanceStatus\r\n");
        sb.Append(m_SOPInstanceStatus.Dump(margin + "  "));
        sb.Append(margin + "  SOPAuthorizationDateAndTime\r\n");
        sb.Append(m_SOPAuthorizationDateAndTime.Dump(margin + "  "));
        sb.Append(margin + "  SOPAuthorizationComment\r\n");
        sb.Append(m_SOPAuthorizationComment.Dump(margin + "  "));
        sb.Append(margin + "  AuthorizationEquipmentCertificationNumber\r\n");
        sb.Append(m_AuthorizationEquipmentCertificationNumber.Dump(margin + "  "));
        sb.Append(margin + "  MACParametersSequence\r\n");
        sb.Append(m_MACParametersSequence.Dump(margin + "  "));
        sb.Append(margin + "  DigitalSignaturesSequence\r\n");
        sb.Append(m_DigitalSignaturesSequence.Dump(margin + "  "));
        sb.Append(margin + "  EncryptedAttributesSequence\r\n");
        sb.Append(m_EncryptedAttributesSequence.Dump(margin + "  "));
        sb.Append(margin + "  OriginalAttributesSequence\r\n");
        sb.Append(m_OriginalAttributesSequence.Dump(margin + "  "));
        sb.Append(margin + "  HL7StructuredDocumentReferenceSequence\r\n");
        sb.Append(m_HL7StructuredDocumentReferenceSequence.Dump(margin + "  "));
        return sb.ToString();
      }
      catch (Exception ex) {
        // The error is logged only when the subsystem's level allows Error. Nothing is rethrown,
        // so the caller receives a string either way.
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
          LogMsg.Error(LogInfo.Subsystem, ex);
      }
      // Reached only after an exception. Any text built before the failure is discarded and the
      // fixed marker is returned in its place.
      return "*** Dump Error ***";
    }
  } // CSOPCommon
} // LorbeRio.Common.Lib.IOD.Module
