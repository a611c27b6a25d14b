/*
 * Models one directory record as ten typed data elements with fixed tags in group 0x0004, plus a
 * Sequence that collects every other element. Create builds these elements and marks them all
 * Optional. Read sorts incoming groups: group 0x0004 elements with known element numbers go to
 * their fields, and everything else goes into RecordSelectionKeys. DoWrite emits the ten fields in
 * a fixed order under a Mandatory/Count rule, then the collected keys. Each field has a Set_
 * method that stores a single value and two GetFirst_ readers that differ only in how they handle
 * an empty element.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence {
    public class Item : ItemBase {
        #region Defined Elements
        /// <summary>
        /// These fields are assigned in Create and replaced by CopyTo or by SetDataElement during
        /// Read, so external code holding an element from a property getter may end up with a stale
        /// object.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.UL             m_OffsetOfTheNextDirectoryRecord;
        private LorbeRio.Common.Lib.DataElement.US             m_RecordInUseFlag;
        private LorbeRio.Common.Lib.DataElement.UL             m_OffsetOfReferencedLowerLevelDirectoryEntity;
        private LorbeRio.Common.Lib.DataElement.CS             m_DirectoryRecordType;
        private LorbeRio.Common.Lib.DataElement.UI             m_PrivateRecordUID;
        private LorbeRio.Common.Lib.DataElement.CS             m_ReferencedFileID;
        private LorbeRio.Common.Lib.DataElement.UI             m_ReferencedSOPClassUIDInFile;
        private LorbeRio.Common.Lib.DataElement.UI             m_ReferencedSOPInstanceUIDInFile;
        private LorbeRio.Common.Lib.DataElement.UI             m_ReferencedTransferSyntaxUIDInFile;
        private LorbeRio.Common.Lib.DataElement.UI             m_ReferencedRelatedGeneralSOPClassUIDInFile;

        #endregion
        #region Internal Sequences
        /// <summary>
        /// Receives every element and group that Read does not map to a named field. DoWrite writes
        /// it only when it holds something.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Sequence       m_RecordSelectionKeys;

        #endregion
        #region Properties

        public LorbeRio.Common.Lib.DataElement.UL OffsetOfTheNextDirectoryRecord {
            get {
                return m_OffsetOfTheNextDirectoryRecord;
            }
        }

        /// <summary>
        /// Empties the element, sets its value count to one and stores the value at index 0, so any
        /// earlier values are discarded. Every Set_ method below follows the same three steps.
        /// </summary>
        public void Set_OffsetOfTheNextDirectoryRecord(UInt32 value) {
            m_OffsetOfTheNextDirectoryRecord.Empty();
            m_OffsetOfTheNextDirectoryRecord.Count          = 1;
            m_OffsetOfTheNextDirectoryRecord[0]             = value;
        }

        /// <summary>
        /// An element with no values returns defaultValue. Otherwise only the first value is
        /// returned, even when more are present. For example, a record read with an empty element
        /// and called with 0 returns 0.
        /// </summary>
        public UInt32 GetFirst_OffsetOfTheNextDirectoryRecord(UInt32 defaultValue) {
            if (m_OffsetOfTheNextDirectoryRecord.Count == 0) {
                return defaultValue;
            }

            return m_OffsetOfTheNextDirectoryRecord[0];
        }

        /// <summary>
        /// Use this form when a value is required, because an empty element throws
        /// ApplicationException naming the field.
        /// </summary>
        public UInt32 GetFirst_OffsetOfTheNextDirectoryRecord() {
            if (m_OffsetOfTheNextDirectoryRecord.Count == 0) {
                throw new ApplicationException("OffsetOfTheNextDirectoryRecord is empty");
            }

            return m_OffsetOfTheNextDirectoryRecord[0];
        }

        public LorbeRio.Common.Lib.DataElement.US RecordInUseFlag {
            get {
                return m_RecordInUseFlag;
            }
        }

        /// <summary>
        /// The value is a 16-bit unsigned integer stored in a US element.
        /// </summary>
        public void Set_RecordInUseFlag(UInt16 value) {
            m_RecordInUseFlag.Empty();
            m_RecordInUseFlag.Count                         = 1;
            m_RecordInUseFlag[0]                            = value;
        }

        /// <summary>
        /// An empty element returns the supplied default.
        /// </summary>
        public UInt16 GetFirst_RecordInUseFlag(UInt16 defaultValue) {
            if (m_RecordInUseFlag.Count == 0) {
                return defaultValue;
            }

            return m_RecordInUseFlag[0];
        }

        /// <summary>
        /// An empty element throws ApplicationException.
        /// </summary>
        public UInt16 GetFirst_RecordInUseFlag() {
            if (m_RecordInUseFlag.Count == 0) {
                throw new ApplicationException("RecordInUseFlag is empty");
            }

            return m_RecordInUseFlag[0];
        }

        public LorbeRio.Common.Lib.DataElement.UL OffsetOfReferencedLowerLevelDirectoryEntity {
            get {
                return m_OffsetOfReferencedLowerLevelDirectoryEntity;
            }
        }

        /// <summary>
        /// The value is a 32-bit unsigned integer, and the same empty-then-set steps are used.
        /// </summary>
        public void Set_OffsetOfReferencedLowerLevelDirectoryEntity(UInt32 value) {
            m_OffsetOfReferencedLowerLevelDirectoryEntity.Empty();
            m_OffsetOfReferencedLowerLevelDirectoryEntity.Count = 1;
            m_OffsetOfReferencedLowerLevelDirectoryEntity[0]  = value;
        }

        /// <summary>
        /// An empty element returns the caller's default. Otherwise the first stored value is
        /// returned.
        /// </summary>
        public UInt32 GetFirst_OffsetOfReferencedLowerLevelDirectoryEntity(UInt32 defaultValue) {
            if (m_OffsetOfReferencedLowerLevelDirectoryEntity.Count == 0) {
                return defaultValue;
            }

            return m_OffsetOfReferencedLowerLevelDirectoryEntity[0];
        }

        public UInt32 GetFirst_OffsetOfReferencedLowerLevelDirectoryEntity() {
            if (m_OffsetOfReferencedLowerLevelDirectoryEntity.Count == 0) {
                throw new ApplicationException("OffsetOfReferencedLowerLevelDirectoryEntity is empty");
            }

            return m_OffsetOfReferencedLowerLevelDirectoryEntity[0];
        }

        public LorbeRio.Common.Lib.DataElement.CS DirectoryRecordType {
            get {
                return m_DirectoryRecordType;
            }
        }

        /// <summary>
        /// The value goes into a CS element. The string is stored as given.
        /// </summary>
        public void Set_DirectoryRecordType(string value) {
            m_DirectoryRecordType.Empty();
            m_DirectoryRecordType.Count                     = 1;
            m_DirectoryRecordType[0]                        = value;
        }

        /// <summary>
        /// An empty element returns defaultValue, which may be null if the caller passes null.
        /// </summary>
        public string GetFirst_DirectoryRecordType(string defaultValue) {
            if (m_DirectoryRecordType.Count == 0) {
                return defaultValue;
            }

            return m_DirectoryRecordType[0];
        }

        public string GetFirst_DirectoryRecordType() {
            if (m_DirectoryRecordType.Count == 0) {
                throw new ApplicationException("DirectoryRecordType is empty");
            }

            return m_DirectoryRecordType[0];
        }

        public LorbeRio.Common.Lib.DataElement.UI PrivateRecordUID {
            get {
                return m_PrivateRecordUID;
            }
        }

        /// <summary>
        /// The UID string is stored as given, with no format check here.
        /// </summary>
        public void Set_PrivateRecordUID(string value) {
            m_PrivateRecordUID.Empty();
            m_PrivateRecordUID.Count                        = 1;
            m_PrivateRecordUID[0]                           = value;
        }

        public string GetFirst_PrivateRecordUID(string defaultValue) {
            if (m_PrivateRecordUID.Count == 0) {
                return defaultValue;
            }

            return m_PrivateRecordUID[0];
        }

        public string GetFirst_PrivateRecordUID() {
            if (m_PrivateRecordUID.Count == 0) {
                throw new ApplicationException("PrivateRecordUID is empty");
            }

            return m_PrivateRecordUID[0];
        }

        public LorbeRio.Common.Lib.DataElement.CS ReferencedFileID {
            get {
                return m_ReferencedFileID;
            }
        }

        /// <summary>
        /// The value is a single string at index 0. Any earlier values are removed first.
        /// </summary>
        public void Set_ReferencedFileID(string value) {
            m_ReferencedFileID.Empty();
            m_ReferencedFileID.Count                        = 1;
            m_ReferencedFileID[0]                           = value;
        }

        public string GetFirst_ReferencedFileID(string defaultValue) {
            if (m_ReferencedFileID.Count == 0) {
                return defaultValue;
            }

            return m_ReferencedFileID[0];
        }

        /// <summary>
        /// An empty element throws ApplicationException rather than returning null.
        /// </summary>
        public string GetFirst_ReferencedFileID() {
            if (m_ReferencedFileID.Count == 0) {
                throw new ApplicationException("ReferencedFileID is empty");
            }

            return m_ReferencedFileID[0];
        }

        public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPClassUIDInFile {
            get {
                return m_ReferencedSOPClassUIDInFile;
            }
        }

        /// <summary>
        /// This setter follows the same empty-then-set pattern as the other UID fields.
        /// </summary>
        public void Set_ReferencedSOPClassUIDInFile(string value) {
            m_ReferencedSOPClassUIDInFile.Empty();
            m_ReferencedSOPClassUIDInFile.Count             = 1;
            m_ReferencedSOPClassUIDInFile[0]                = value;
        }

        public string GetFirst_ReferencedSOPClassUIDInFile(string defaultValue) {
            if (m_ReferencedSOPClassUIDInFile.Count == 0) {
                return defaultValue;
            }

            return m_ReferencedSOPClassUIDInFile[0];
        }

        public string GetFirst_ReferencedSOPClassUIDInFile() {
            if (m_ReferencedSOPClassUIDInFile.Count == 0) {
                throw new ApplicationException("ReferencedSOPClassUIDInFile is empty");
            }

            return m_ReferencedSOPClassUIDInFile[0];
        }

        public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPInstanceUIDInFile {
            get {
                return m_ReferencedSOPInstanceUIDInFile;
            }
        }

        public void Set_ReferencedSOPInstanceUIDInFile(string value) {
            m_ReferencedSOPInstanceUIDInFile.Empty();
            m_ReferencedSOPInstanceUIDInFile.Count          = 1;
            m_ReferencedSOPInstanceUIDInFile[0]             = value;
        }

        public string GetFirst_ReferencedSOPInstanceUIDInFile(string defaultValue) {
            if (m_ReferencedSOPInstanceUIDInFile.Count == 0) {
                return defaultValue;
            }

            return m_ReferencedSOPInstanceUIDInFile[0];
        }

        /// <summary>
        /// An empty element throws ApplicationException naming this field.
        /// </summary>
        public string GetFirst_ReferencedSOPInstanceUIDInFile() {
            if (m_ReferencedSOPInstanceUIDInFile.Count == 0) {
                throw new ApplicationException("ReferencedSOPInstanceUIDInFile is empty");
            }

            return m_ReferencedSOPInstanceUIDInFile[0];
        }

        public LorbeRio.Common.Lib.DataElement.UI ReferencedTransferSyntaxUIDInFile {
            get {
                return m_ReferencedTransferSyntaxUIDInFile;
            }
        }

        /// <summary>
        /// The value replaces any previous contents of the element.
        /// </summary>
        public void Set_ReferencedTransferSyntaxUIDInFile(string value) {
            m_ReferencedTransferSyntaxUIDInFile.Empty();
            m_ReferencedTransferSyntaxUIDInFile.Count       = 1;
            m_ReferencedTransferSyntaxUIDInFile[0]          = value;
        }

        public string GetFirst_ReferencedTransferSyntaxUIDInFile(string defaultValue) {
            if (m_ReferencedTransferSyntaxUIDInFile.Count == 0) {
                return defaultValue;
            }

            return m_ReferencedTransferSyntaxUIDInFile[0];
        }

        public string GetFirst_ReferencedTransferSyntaxUIDInFile() {
            if (m_ReferencedTransferSyntaxUIDInFile.Count == 0) {
                throw new ApplicationException("ReferencedTransferSyntaxUIDInFile is empty");
            }

            return m_ReferencedTransferSyntaxUIDInFile[0];
        }

        public LorbeRio.Common.Lib.DataElement.UI ReferencedRelatedGeneralSOPClassUIDInFile {
            get {
                return m_ReferencedRelatedGeneralSOPClassUIDInFile;
            }
        }

        /// <summary>
        /// Only one value is kept after this call.
        /// </summary>
        public void Set_ReferencedRelatedGeneralSOPClassUIDInFile(string value) {
            m_ReferencedRelatedGeneralSOPClassUIDInFile.Empty();
            m_ReferencedRelatedGeneralSOPClassUIDInFile.Count = 1;
            m_ReferencedRelatedGeneralSOPClassUIDInFile[0]  = value;
        }

        public string GetFirst_ReferencedRelatedGeneralSOPClassUIDInFile(string defaultValue) {
            if (m_ReferencedRelatedGeneralSOPClassUIDInFile.Count == 0) {
                return defaultValue;
            }

            return m_ReferencedRelatedGeneralSOPClassUIDInFile[0];
        }

        /// <summary>
        /// An empty element throws ApplicationException. Otherwise the first value is returned.
        /// </summary>
        public string GetFirst_ReferencedRelatedGeneralSOPClassUIDInFile() {
            if (m_ReferencedRelatedGeneralSOPClassUIDInFile.Count == 0) {
                throw new ApplicationException("ReferencedRelatedGeneralSOPClassUIDInFile is empty");
            }

            return m_ReferencedRelatedGeneralSOPClassUIDInFile[0];
        }

        /// <summary>
        /// The property exposes the live Sequence, so elements added through it will be written by
        /// DoWrite.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Sequence RecordSelectionKeys {
            get {
                return m_RecordSelectionKeys;
            }
        }

        #endregion
        #region Constructors
        /// <summary>
        /// Calling Create here means no field is ever null after construction. Property getters and
        /// DoWrite rely on that.
        /// </summary>
        public Item() {
            Create();
        }

        #endregion
        #region Public methods

        private void Create() {
            // Each element gets its tag and Optional status. Under DoWrite's rule, an Optional
            // element is written only when it has at least one value, so a fresh Item with nothing
            // set writes none of these ten fields.
            m_OffsetOfTheNextDirectoryRecord                = new UL((DicomTag)0x00041400u);
            m_OffsetOfTheNextDirectoryRecord.Mandatory      = Mandatories.Optional;
            m_RecordInUseFlag                               = new US((DicomTag)0x00041410u);
            m_RecordInUseFlag.Mandatory                     = Mandatories.Optional;
            m_OffsetOfReferencedLowerLevelDirectoryEntity   = new UL((DicomTag)0x00041420u);
            m_OffsetOfReferencedLowerLevelDirectoryEntity.Mandatory = Mandatories.Optional;
            m_DirectoryRecordType                           = new CS((DicomTag)0x00041430u);
            m_DirectoryRecordType.Mandatory                 = Mandatories.Optional;
            m_PrivateRecordUID                              = new UI((DicomTag)0x00041432u);
            m_PrivateRecordUID.Mandatory                    = Mandatories.Optional;
            m_ReferencedFileID                              = new CS((DicomTag)0x00041500u);
            m_ReferencedFileID.Mandatory                    = Mandatories.Optional;
            m_ReferencedSOPClassUIDInFile                   = new UI((DicomTag)0x00041510u);
            m_ReferencedSOPClassUIDInFile.Mandatory         = Mandatories.Optional;
            m_ReferencedSOPInstanceUIDInFile                = new UI((DicomTag)0x00041511u);
            m_ReferencedSOPInstanceUIDInFile.Mandatory      = Mandatories.Optional;
            m_ReferencedTransferSyntaxUIDInFile             = new UI((DicomTag)0x00041512u);
            m_ReferencedTransferSyntaxUIDInFile.Mandatory   = Mandatories.Optional;
            m_ReferencedRelatedGeneralSOPClassUIDInFile     = new UI((DicomTag)0x0004151Au);
            m_ReferencedRelatedGeneralSOPClassUIDInFile.Mandatory = Mandatories.Optional;
            // The collecting Sequence is built with the transfer syntax string shown. It starts
            // with a count of zero, which keeps it out of DoWrite's output until something is
            // added.
            m_RecordSelectionKeys                           = new Sequence((CTransferSyntax)"1.2.840.10008.1.2");
        }

        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
            // A new item is added to the SQ for each call, then this record's elements are written
            // into it. Collection.Write calls this once per stored Item, which keeps the list
            // order.
            Sequence item                                   = outputSq.AddItem();

            DoWrite(item);
        }

        public string Dump(String margin) {
            return "Unimplemented";
        }

        public Item CopyTo(Item to) {
            // Every element of the target is replaced by a copy of this record's element and cast
            // back to its declared type. The elements the target built in its own Create are
            // dropped.
            to.m_OffsetOfTheNextDirectoryRecord             = (UL)m_OffsetOfTheNextDirectoryRecord.Copy();
            to.m_RecordInUseFlag                            = (US)m_RecordInUseFlag.Copy();
            to.m_OffsetOfReferencedLowerLevelDirectoryEntity = (UL)m_OffsetOfReferencedLowerLevelDirectoryEntity.Copy();
            to.m_DirectoryRecordType                        = (CS)m_DirectoryRecordType.Copy();
            to.m_PrivateRecordUID                           = (UI)m_PrivateRecordUID.Copy();
            to.m_ReferencedFileID                           = (CS)m_ReferencedFileID.Copy();
            to.m_ReferencedSOPClassUIDInFile                = (UI)m_ReferencedSOPClassUIDInFile.Copy();
            to.m_ReferencedSOPInstanceUIDInFile             = (UI)m_ReferencedSOPInstanceUIDInFile.Copy();
            to.m_ReferencedTransferSyntaxUIDInFile          = (UI)m_ReferencedTransferSyntaxUIDInFile.Copy();
            to.m_ReferencedRelatedGeneralSOPClassUIDInFile  = (UI)m_ReferencedRelatedGeneralSOPClassUIDInFile.Copy();
            to.m_RecordSelectionKeys                        = m_RecordSelectionKeys.Copy();
            return to;
        }

        /// <summary>
        /// Returns object rather than Item, so callers such as Collection.CopyTo must cast the
        /// result or store it untyped.
        /// </summary>
        public object Copy() {
            return CopyTo(new Item());
        }

        #endregion
        #region Read/Write methods
        /// <summary>
        /// The fields are written in a fixed order, each added with the Replace flag. The collected
        /// keys are written last.
        /// </summary>
        public void DoWrite(Sequence outputMsg) {
            // A DontSend element is never written. Otherwise it is written when its Mandatory
            // value is ReqEmpty, even with no values, or when it has at least one value. For
            // example, Optional with Count 0 is skipped, ReqEmpty with Count 0 is written empty,
            // and Optional with Count 1 is written.
            if (m_OffsetOfTheNextDirectoryRecord.Mandatory  != Mandatories.DontSend) {
                if (m_OffsetOfTheNextDirectoryRecord.Mandatory == Mandatories.ReqEmpty || m_OffsetOfTheNextDirectoryRecord.Count > 0) {
                    outputMsg.Add(m_OffsetOfTheNextDirectoryRecord, Sequence.DupFlag.Replace);
                }
            }

            if (m_RecordInUseFlag.Mandatory                 != Mandatories.DontSend) {
                if (m_RecordInUseFlag.Mandatory == Mandatories.ReqEmpty || m_RecordInUseFlag.Count > 0) {
                    outputMsg.Add(m_RecordInUseFlag, Sequence.DupFlag.Replace);
                }
            }

            if (m_OffsetOfReferencedLowerLevelDirectoryEntity.Mandatory != Mandatories.DontSend) {
                if (m_OffsetOfReferencedLowerLevelDirectoryEntity.Mandatory == Mandatories.ReqEmpty || m_OffsetOfReferencedLowerLevelDirectoryEntity.Count > 0) {
                    outputMsg.Add(m_OffsetOfReferencedLowerLevelDirectoryEntity, Sequence.DupFlag.Replace);
                }
            }

            if (m_DirectoryRecordType.Mandatory             != Mandatories.DontSend) {
                if (m_DirectoryRecordType.Mandatory == Mandatories.ReqEmpty || m_DirectoryRecordType.Count > 0) {
                    outputMsg.Add(m_DirectoryRecordType, Sequence.DupFlag.Replace);
                }
            }

            if (m_PrivateRecordUID.Mandatory                != Mandatories.DontSend) {
                if (m_PrivateRecordUID.Mandatory == Mandatories.ReqEmpty || m_PrivateRecordUID.Count > 0) {
                    outputMsg.Add(m_PrivateRecordUID, Sequence.DupFlag.Replace);
                }
            }

            if (m_ReferencedFileID.Mandatory                != Mandatories.DontSend) {
                if (m_ReferencedFileID.Mandatory == Mandatories.ReqEmpty || m_ReferencedFileID.Count > 0) {
                    outputMsg.Add(m_ReferencedFileID, Sequence.DupFlag.Replace);
                }
            }

            if (m_ReferencedSOPClassUIDInFile.Mandatory     != Mandatories.DontSend) {
                if (m_ReferencedSOPClassUIDInFile.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUIDInFile.Count > 0) {
                    outputMsg.Add(m_ReferencedSOPClassUIDInFile, Sequence.DupFlag.Replace);
                }
            }

            if (m_ReferencedSOPInstanceUIDInFile.Mandatory  != Mandatories.DontSend) {
                if (m_ReferencedSOPInstanceUIDInFile.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUIDInFile.Count > 0) {
                    outputMsg.Add(m_ReferencedSOPInstanceUIDInFile, Sequence.DupFlag.Replace);
                }
            }

            if (m_ReferencedTransferSyntaxUIDInFile.Mandatory != Mandatories.DontSend) {
                if (m_ReferencedTransferSyntaxUIDInFile.Mandatory == Mandatories.ReqEmpty || m_ReferencedTransferSyntaxUIDInFile.Count > 0) {
                    outputMsg.Add(m_ReferencedTransferSyntaxUIDInFile, Sequence.DupFlag.Replace);
                }
            }

            if (m_ReferencedRelatedGeneralSOPClassUIDInFile.Mandatory != Mandatories.DontSend) {
                if (m_ReferencedRelatedGeneralSOPClassUIDInFile.Mandatory == Mandatories.ReqEmpty || m_ReferencedRelatedGeneralSOPClassUIDInFile.Count > 0) {
                    outputMsg.Add(m_ReferencedRelatedGeneralSOPClassUIDInFile, Sequence.DupFlag.Replace);
                }
            }

            // Added without a duplicate flag, and only when something was collected by Read or
            // through the property.
            if (m_RecordSelectionKeys.Count > 0) {
                outputMsg.Add(m_RecordSelectionKeys);
            }
        }

        private void ReadGroup0004(Group group) {

            // Elements are matched on their element number alone. The caller has already limited
            // the input to group 0x0004. Each match hands the field by reference, along with its
            // expected element type, to SetDataElement in the base class.
            foreach (DataElementBase de in group) {
                switch (de.Tag.Element) {
                    case 0x1400:    // Element:(0004, 1400), Name:OffsetOfTheNextDirectoryRecord
                        SetDataElement(ref m_OffsetOfTheNextDirectoryRecord, de, new Type [] { typeof(UL) });
                        break;
                    case 0x1410:    // Element:(0004, 1410), Name:RecordInUseFlag
                        SetDataElement(ref m_RecordInUseFlag, de, new Type [] { typeof(US) });
                        break;
                    case 0x1420:    // Element:(0004, 1420), Name:OffsetOfReferencedLowerLevelDirectoryEntity
                        SetDataElement(ref m_OffsetOfReferencedLowerLevelDirectoryEntity, de, new Type [] { typeof(UL) });
                        break;
                    case 0x1430:    // Element:(0004, 1430), Name:DirectoryRecordType
                        SetDataElement(ref m_DirectoryRecordType, de, new Type [] { typeof(CS) });
                        break;
                    case 0x1432:    // Element:(0004, 1432), Name:PrivateRecordUID
                        SetDataElement(ref m_PrivateRecordUID, de, new Type [] { typeof(UI) });
                        break;
                    case 0x1500:    // Element:(0004, 1500), Name:ReferencedFileID
                        SetDataElement(ref m_ReferencedFileID, de, new Type [] { typeof(CS) });
                        break;
                    case 0x1510:    // Element:(0004, 1510), Name:ReferencedSOPClassUIDInFile
                        SetDataElement(ref m_ReferencedSOPClassUIDInFile, de, new Type [] { typeof(UI) });
                        break;
                    case 0x1511:    // Element:(0004, 1511), Name:ReferencedSOPInstanceUIDInFile
                        SetDataElement(ref m_ReferencedSOPInstanceUIDInFile, de, new Type [] { typeof(UI) });
                        break;
                    case 0x1512:    // Element:(0004, 1512), Name:ReferencedTransferSyntaxUIDInFile
                        SetDataElement(ref m_ReferencedTransferSyntaxUIDInFile, de, new Type [] { typeof(UI) });
                        break;
                    // The lowercase hex literal is the same number as 0x151A.
                    case 0x151a:    // Element:(0004, 151A), Name:ReferencedRelatedGeneralSOPClassUIDInFile
                        SetDataElement(ref m_ReferencedRelatedGeneralSOPClassUIDInFile, de, new Type [] { typeof(UI) });
                        break;
                    default:
                        // Group 0x0004 elements with any other element number are kept here rather
                        // than dropped, so DoWrite can write them back.
                        RecordSelectionKeys.Add(de);
                        break;
                }
            }
        }

        /// <summary>
        /// Read the item's data elements
        /// </summary>
        /// <param name="inputMsg"></param>
        public void Read(Sequence inputMsg) {
            // Fields are not reset first. Elements missing from inputMsg keep their current
            // values, and RecordSelectionKeys keeps anything collected before, so calling Read
            // twice adds to it.
            foreach (Group group in inputMsg) {
                switch (group.GroupNumber) {
                    case 0x0004:
                        ReadGroup0004(group);
                        break;
                    default:
                        // Every group other than 0x0004 is added whole to the collected keys.
                        RecordSelectionKeys.Add(group); 
                        break;
                }
            }
        }
        #endregion
        #region Support Methods
        /// <summary>
        /// Calls ValidateCount on each of the ten named fields. RecordSelectionKeys is not checked.
        /// Collection.Validate runs this for every item in order.
        /// </summary>
        public void Validate() {
            m_OffsetOfTheNextDirectoryRecord.ValidateCount();
            m_RecordInUseFlag.ValidateCount();
            m_OffsetOfReferencedLowerLevelDirectoryEntity.ValidateCount();
            m_DirectoryRecordType.ValidateCount();
            m_PrivateRecordUID.ValidateCount();
            m_ReferencedFileID.ValidateCount();
            m_ReferencedSOPClassUIDInFile.ValidateCount();
            m_ReferencedSOPInstanceUIDInFile.ValidateCount();
            m_ReferencedTransferSyntaxUIDInFile.ValidateCount();
            m_ReferencedRelatedGeneralSOPClassUIDInFile.ValidateCount();
        }
        #endregion
    }
}
