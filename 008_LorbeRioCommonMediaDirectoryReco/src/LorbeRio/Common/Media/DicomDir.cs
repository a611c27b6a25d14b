/*
 * Keeps a DICOMDIR as an in-memory tree of directory records and converts it to and from the file
 * form, where the records sit in one flat sequence linked by byte offsets. Records are added
 * directly with the Append methods or from a DICOM dataset through AddPatient, AddStudy, AddSeries
 * and AddComposite, which return an existing record with the same patient ID or UID instead of
 * adding a second one. Write flattens the tree into the directory record sequence, measures the
 * encoded elements to find each item's byte position, and turns the link fields from item numbers
 * into those positions before writing. Read takes the item positions recorded while decoding, then
 * follows the root, next-record and lower-level links to rebuild the tree. The writer, sequence
 * and offset fields are scratch state filled during Write(Stream) or Read(Stream) and used by the
 * offset helpers within that same call.
 */
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Media.DirectoryRecords;
using LorbeRio.Logger;
using System;
using System.Collections.Generic;
using System.IO;
using DirectoryInformationModule = LorbeRio.Common.Lib.IOD.Module.DirectoryInformationModule;

namespace LorbeRio.Common.Media
{
    #region DicomDir
    public partial class DicomDir
    {
        /// <summary>
        /// Upper bound on the number of components in a referenced file ID; AddPatient, AddStudy,
        /// AddSeries and AddImage throw when asked for a file reference with a longer fileId array.
        /// </summary>
        public const ushort MaxFileIdLen = 8;

        /// <summary>
        /// Transfer syntax for every written DICOMDIR: Write(Stream) stores it in the meta
        /// information, builds the dataset with it and creates the length-measuring writer from it.
        /// </summary>
        public const string TransferSyntaxUid = "1.2.840.10008.1.2.1";

        // The size of the standard DICOM preamble header
        private const ushort PREAMBLE_SIZE = 128;

        /// <summary>
        /// Writer for the active transfer syntax, passed to TotalLength, HeaderLength and
        /// ItemLength so encoded sizes can be measured without writing; created in Write(Stream)
        /// and Read(Stream), and set back to null at the end of Write(Stream).
        /// </summary>
        IDicomStreamWriter m_NullWriter = null;

        /// <summary>
        /// Byte position of each item in the directory record sequence, index-aligned with that
        /// sequence; filled by ComputeDirectoryOffsets when writing and by FindDirectoryOffsets
        /// when reading.
        /// </summary>
        IList<uint> m_DirectoryRecordOffsets = new List<uint>();
        /// <summary>
        /// The directory record sequence element located in the dataset being written or read;
        /// FixDirectoryOffsets edits the link values inside its items.
        /// </summary>
        SQ m_DirectoryRecordSequence = null;
        /// <summary>
        /// Running position of the directory record sequence element: starts at the base offset
        /// given to ComputeDirectoryOffsets or FindDirectoryOffsets and grows by each preceding
        /// element's encoded length.
        /// </summary>
        uint m_DirectoryRecordSequenceOffset = 0;

        /// <summary>
        /// File type, password callback and password are copied into every DicomFile this class
        /// creates; after a read, the callback and password are copied back from that DicomFile, so
        /// a later read or write reuses them.
        /// </summary>
        DicomFile.FileTypes m_FileType = DicomFile.FileTypes.AutoDetect;
        RequestPassword m_RequestPassword;
        string m_Password;

        public DicomFile.FileTypes FileType
        {
            get { return m_FileType; }
            set { m_FileType = value; }
        }

        public RequestPassword RequestPassword
        {
            get { return m_RequestPassword; }
            set { m_RequestPassword = value; }
        }

        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }


        /// <summary>
        /// Replaced with the file's meta information by Read(Stream); Write(Stream) builds its meta
        /// information on a new DicomFile and does not use this instance.
        /// </summary>
        CMetaInformation m_MetaInformation = new CMetaInformation();
        public CMetaInformation MetaInformation { get { return m_MetaInformation; } }

        /// <summary>
        /// Root level of the record tree; Write(Stream) flattens it into the directory record
        /// sequence and Read adds the parsed root chain to it.
        /// </summary>
        private DirectoryRecordCollection m_DirectoryRecords = new DirectoryRecordCollection();
        public DirectoryRecordCollection DirectoryRecordCollection { get { return m_DirectoryRecords; } }

        private CDirectoryInformationModule m_DirectoryInformation = new CDirectoryInformationModule();
        public CDirectoryInformationModule DirectoryInformation { get { return m_DirectoryInformation; } }

        private CFileSetIdentificationModule m_FileSetIdentification = new CFileSetIdentificationModule();
        public CFileSetIdentificationModule FileSetIdentification { get { return m_FileSetIdentification; } }
        /// <summary>
        /// Record type strings; ParseDirectoryEntry switches on the same strings written as
        /// literals, so a new type must be added in both places.
        /// </summary>
        public class DirectoryRecordType
        {
            public const string EncapDoc = "ENCAP DOC";
            public const string Fiducial = "FIDUCIAL";
            public const string HangingProtocol = "HANGING PROTOCOL";
            public const string HL7StrucDoc = "HL7 STRUC DOC";
            public const string Image = "IMAGE";
            public const string KeyObjectDoc = "KEY OBJECT DOC";
            public const string Patient = "PATIENT";
            public const string Private = "PRIVATE";
            public const string Presentation = "PRESENTATION";
            public const string RawData = "RAW DATA";
            public const string Registration = "REGISTRATION";
            public const string RTDose = "RT DOSE";
            public const string RTPlan = "RT PLAN";
            public const string RTStructureSet = "RT STRUCTURE SET";
            public const string RTTreatRecord = "RT TREAT RECORD";
            public const string Series = "SERIES";
            public const string Spectroscopy = "SPECTROSCOPY";
            public const string SRDocument = "SR DOCUMENT";
            public const string Stereometric = "STEREOMETRIC";
            public const string Study = "STUDY";
            public const string ValueMap = "VALUE MAP";
            public const string Waveform = "WAVEFORM";
        }

        /// <summary>
        /// Folder holding the DICOMDIR file; the default "." is relative and is resolved through
        /// Global.Path when Read() or Write() opens the file.
        /// </summary>
        string m_BasePath = ".";

        public string BasePath
        {
            get { return m_BasePath; }
            set { m_BasePath = value; }
        }

        /// <summary>
        /// Path.Combine joins the folder and the fixed file name, so BasePath "." yields "."
        /// followed by the separator and "DICOMDIR".
        /// </summary>
        public string DICOMDIRPath
        {
            get
            {
                return Path.Combine(m_BasePath, "DICOMDIR");
            }
        }

        /// <summary>
        /// Every new instance starts with the file-set ID "DICOMDIR"; SetFileSetId can change it
        /// before Write.
        /// </summary>
        public DicomDir()
        {
            SetFileSetId("DICOMDIR");
        }

        public void SetFileSetId(string val)
        {
            m_FileSetIdentification.Set_FileSetID(val);
        }
    }
    #endregion

    #region DicomDir : Directory Helpers
    public partial class DicomDir
    {
        /// <summary>
        /// Returns the byte position of the item at a zero-based index; an index outside the list
        /// throws from the list indexer.
        /// </summary>
        private uint GetDirectoryRecordOffset(int index)
        {
            return m_DirectoryRecordOffsets[index];
        }

        /// <summary>
        /// Maps a byte position read from a link field back to the index of the item that starts
        /// there, by linear search, so each lookup costs one pass over all items.
        /// </summary>
        private int FindDirectoryIndex(int offset)
        {
            for (var i = 0; i < m_DirectoryRecordOffsets.Count; i++)
            {
                var o = GetDirectoryRecordOffset(i);
                // o is uint and offset is int; both widen to long for the comparison, so a
                // negative offset never matches and ends in the exception below.
                if (o == offset)
                {
                    return i;
                }
            }
            // No item starts at the given position; for example, link 0x1A2 with no item at 418
            // throws with "0x'1A2'" in the message.
            throw new Exception(string.Format("Record Directory offset 0x'{0}' is invalid", offset.ToString("X")));
        }
    }
    #endregion

    #region DicomDir : Append Helper Methods
    public partial class DicomDir
    {
        /// <summary>
        /// Each Append method creates an empty record of one type and adds it to the root
        /// collection whatever its type; records under a parent come from the parent's own Append
        /// methods, as the Add methods below use them.
        /// </summary>
        public CImageDirectoryRecord AppendImage()
        {
            CImageDirectoryRecord record = new CImageDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CKeyObjectDocumentDirectoryRecord AppendKeyObjectDocument()
        {
            CKeyObjectDocumentDirectoryRecord record = new CKeyObjectDocumentDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CPatientDirectoryRecord AppendPatient()
        {
            CPatientDirectoryRecord record = new CPatientDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CPrivateDirectoryRecord AppendPrivate()
        {
            CPrivateDirectoryRecord record = new CPrivateDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CRTDoseDirectoryRecord AppendRTDose()
        {
            CRTDoseDirectoryRecord record = new CRTDoseDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CRTPlanDirectoryRecord AppendRTPlan()
        {
            CRTPlanDirectoryRecord record = new CRTPlanDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CRTStructureSetDirectoryRecord AppendRTStructure()
        {
            CRTStructureSetDirectoryRecord record = new CRTStructureSetDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CRTTreatmentDirectoryRecord AppendRTTreatment()
        {
            CRTTreatmentDirectoryRecord record = new CRTTreatmentDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CSeriesDirectoryRecord AppendSeries()
        {
            CSeriesDirectoryRecord record = new CSeriesDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CSRDocumentDirectoryRecord AppendSRDocument()
        {
            CSRDocumentDirectoryRecord record = new CSRDocumentDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CStudyDirectoryRecord AppendStudy()
        {
            CStudyDirectoryRecord record = new CStudyDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        public CWaveformDirectoryRecord AppendWaveform()
        {
            CWaveformDirectoryRecord record = new CWaveformDirectoryRecord();
            m_DirectoryRecords.Add(record);
            return record;
        }

        /// <summary>
        /// Searches only the given collection, not deeper levels, skips records of other types, and
        /// returns the first record for which CompareTo reports a match, or null.
        /// </summary>
        private CPatientDirectoryRecord FindPatient(LO patientId, DirectoryRecordCollection children)
        {
            foreach (DirectoryRecordBase dirRec in children)
            {
                if (dirRec is CPatientDirectoryRecord)
                {
                    CPatientDirectoryRecord rec = (CPatientDirectoryRecord)dirRec;
                    if (rec.PatientID.CompareTo(patientId))
                    {
                        return rec;
                    }
                }
            }
            return null;
        }

        private CStudyDirectoryRecord FindStudy(UI studyInstanceUid, DirectoryRecordCollection children)
        {
            foreach (DirectoryRecordBase dirRec in children)
            {
                if (dirRec is CStudyDirectoryRecord)
                {
                    CStudyDirectoryRecord rec = (CStudyDirectoryRecord)dirRec;
                    if (rec.StudyInstanceUID.CompareTo(studyInstanceUid))
                        return rec;
                }
            }
            return null;
        }

        private CSeriesDirectoryRecord FindSeries(UI seriesInstanceUid, DirectoryRecordCollection children)
        {
            foreach (DirectoryRecordBase dirRec in children)
            {
                if (dirRec is CSeriesDirectoryRecord)
                {
                    CSeriesDirectoryRecord rec = (CSeriesDirectoryRecord)dirRec;
                    if (rec.SeriesInstanceUID.CompareTo(seriesInstanceUid))
                        return rec;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the other Find helpers, accepts a record of any type, matching on the referenced
        /// SOP instance UID in file held in its sequence item.
        /// </summary>
        private DirectoryRecordBase FindChild(UI instanceUid, DirectoryRecordCollection children)
        {
            foreach (DirectoryRecordBase dirRec in children)
            {
                if (dirRec.DirectoryRecordSequenceItem.ReferencedSOPInstanceUIDInFile.CompareTo(instanceUid))
                    return dirRec;
            }
            return null;
        }

        /// <summary>
        /// Matches only image records, by their referenced SOP instance UID in file; other record
        /// types with the same UID are not returned.
        /// </summary>
        private CImageDirectoryRecord FindImage(UI imageInstanceUid, DirectoryRecordCollection children)
        {
            foreach (DirectoryRecordBase dirRec in children)
            {
                if (dirRec is CImageDirectoryRecord)
                {
                    CImageDirectoryRecord rec = (CImageDirectoryRecord)dirRec;
                    if (rec.DirectoryRecordSequenceItem.ReferencedSOPInstanceUIDInFile.CompareTo(imageInstanceUid))
                        return rec;
                }
            }
            return null;
        }
    }
    #endregion

    #region DicomDir : Add Helper Methods
    public partial class DicomDir
    {
        /// <summary>
        /// Requires SOP class UID (0008,0016), SOP instance UID (0008,0018) and patient ID
        /// (0010,0020), each with at least one value, even when no file reference is asked for; a
        /// missing one throws ApplicationException before anything is added.
        /// </summary>
        public CPatientDirectoryRecord AddPatient(Sequence seq, string[] fileId, bool includeFileReference)
        {
            UI sopClassUid = (UI)seq.FindElement(new DicomTag(0x0008, 0x0016));
            if ((null == sopClassUid) || sopClassUid.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopClassUID field");
            }
            UI sopInstanceUID = (UI)seq.FindElement(new DicomTag(0x0008, 0x0018));
            if ((null == sopInstanceUID) || sopInstanceUID.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopInstanceUID field");
            }

            LO patientId = (LO)seq.FindElement(new DicomTag(0x0010, 0x0020));
            if ((null == patientId) || (patientId.Count == 0))
            {
                throw new ApplicationException("Missing DICOM PatientId field");
            }

            // The lookup covers the root level only; an existing patient is returned unchanged,
            // without Read(seq) or a file reference, so the first dataset seen for a patient
            // supplies its fields.
            CPatientDirectoryRecord patientRec = FindPatient(patientId, m_DirectoryRecords);
            if (null != patientRec) return patientRec;

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Info(LogInfo.Subsystem, "Creating new Patient Directory Record for patient '{0}'",
                                patientId[0]);
            }

            // The record is appended before the fields are read and before the fileId length
            // check, so if that check throws, the new record stays in the collection without a
            // file reference.
            patientRec = AppendPatient();
            patientRec.Read(seq);
            if (includeFileReference)
            {
                // A fileId such as {"DIR1", "IMG0001"} has 2 components and passes; 9 components
                // throw.
                if (fileId.Length > MaxFileIdLen)
                {
                    throw new ApplicationException(string.Format("FileId can only contain {0} elements", MaxFileIdLen));
                }
                patientRec.DirectoryRecordSequenceItem.ReferencedFileID.Set(fileId);
                patientRec.DirectoryRecordSequenceItem.ReferencedFileID.Set(fileId);
                patientRec.DirectoryRecordSequenceItem.Set_ReferencedSOPClassUIDInFile(sopClassUid[0]);
                patientRec.DirectoryRecordSequenceItem.Set_ReferencedSOPInstanceUIDInFile(sopInstanceUID[0]);
                // The recorded transfer syntax is the source dataset's, not the TransferSyntaxUid
                // used for the DICOMDIR itself.
                patientRec.DirectoryRecordSequenceItem.Set_ReferencedTransferSyntaxUIDInFile((string)seq.TransferSyntax);
            }
            return patientRec;
        }

        /// <summary>
        /// Same pattern as AddPatient, but the key is the study instance UID (0020,000D) and the
        /// search and append are scoped to patientRecord's children, so the same UID under two
        /// patients gives two study records.
        /// </summary>
        public CStudyDirectoryRecord AddStudy(CPatientDirectoryRecord patientRecord, Sequence seq, string[] fileId, bool includeFileReference)
        {
            UI sopClassUid = (UI)seq.FindElement(new DicomTag(0x0008, 0x0016));
            if ((null == sopClassUid) || sopClassUid.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopClassUID field");
            }
            UI sopInstanceUID = (UI)seq.FindElement(new DicomTag(0x0008, 0x0018));
            if ((null == sopInstanceUID) || sopInstanceUID.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopInstanceUID field");
            }

            UI studyInstanceUid = (UI)seq.FindElement(new DicomTag(0x0020, 0x000D));
            if ((null == studyInstanceUid) || (studyInstanceUid.Count == 0))
            {
                throw new ApplicationException("Missing DICOM StudyInstanceUid field");
            }
            var studyRecord = FindStudy(studyInstanceUid, patientRecord.Children);
            if (null != studyRecord) return studyRecord;

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Info(LogInfo.Subsystem, "Creating new Study Directory Record for StudyInstance '{0}'",
                                studyInstanceUid[0]);
            }

            studyRecord = patientRecord.AppendStudy();
            studyRecord.Read(seq);
            if (includeFileReference)
            {
                if (fileId.Length > MaxFileIdLen)
                {
                    throw new ApplicationException(string.Format("FileId can only contain {0} elements", MaxFileIdLen));
                }
                studyRecord.DirectoryRecordSequenceItem.ReferencedFileID.Set(fileId);
                studyRecord.DirectoryRecordSequenceItem.ReferencedFileID.Set(fileId);
                studyRecord.DirectoryRecordSequenceItem.Set_ReferencedSOPClassUIDInFile(sopClassUid[0]);
                studyRecord.DirectoryRecordSequenceItem.Set_ReferencedSOPInstanceUIDInFile(sopInstanceUID[0]);
                studyRecord.DirectoryRecordSequenceItem.Set_ReferencedTransferSyntaxUIDInFile((string)seq.TransferSyntax);
            }
            // Set explicitly from the dataset value after Read(seq); only newly created records
            // reach this line.
            studyRecord.Set_StudyInstanceUID(studyInstanceUid[0]);
            return studyRecord;
        }

        /// <summary>
        /// Same pattern keyed by the series instance UID (0020,000E), searched and appended under
        /// studyRecord only.
        /// </summary>
        public CSeriesDirectoryRecord AddSeries(CStudyDirectoryRecord studyRecord, Sequence seq, string[] fileId, bool includeFileReference)
        {
            UI sopClassUid = (UI)seq.FindElement(new DicomTag(0x0008, 0x0016));
            if ((null == sopClassUid) || sopClassUid.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopClassUID field");
            }
            UI sopInstanceUID = (UI)seq.FindElement(new DicomTag(0x0008, 0x0018));
            if ((null == sopInstanceUID) || sopInstanceUID.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopInstanceUID field");
            }

            // A series record is found or created under the given study; the same UID under a
            // different study is not matched.
            UI seriesInstanceUid = (UI)seq.FindElement(new DicomTag(0x0020, 0x000E));
            if ((null == seriesInstanceUid) || (seriesInstanceUid.Count == 0))
            {
                throw new ApplicationException("Missing DICOM SeriesInstanceUid field");
            }

            CSeriesDirectoryRecord seriesRecord = FindSeries(seriesInstanceUid, studyRecord.Children);
            if (null != seriesRecord) return seriesRecord;

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Info(LogInfo.Subsystem, "Creating new Series Directory Record for SeriesInstance '{0}'",
                                seriesInstanceUid[0]);
            }

            seriesRecord = studyRecord.AppendSeries();
            seriesRecord.Read(seq);
            if (includeFileReference)
            {
                if (fileId.Length > MaxFileIdLen)
                {
                    throw new ApplicationException(string.Format("FileId can only contain {0} elements", MaxFileIdLen));
                }
                seriesRecord.DirectoryRecordSequenceItem.ReferencedFileID.Set(fileId);
                seriesRecord.DirectoryRecordSequenceItem.ReferencedFileID.Set(fileId);
                seriesRecord.DirectoryRecordSequenceItem.Set_ReferencedSOPClassUIDInFile(sopClassUid[0]);
                seriesRecord.DirectoryRecordSequenceItem.Set_ReferencedSOPInstanceUIDInFile(sopInstanceUID[0]);
                seriesRecord.DirectoryRecordSequenceItem.Set_ReferencedTransferSyntaxUIDInFile((string)seq.TransferSyntax);
            }
            seriesRecord.Set_SeriesInstanceUID(seriesInstanceUid[0]);
            return seriesRecord;
        }

        /// <summary>
        /// Keyed by the SOP instance UID itself, so no third tag is required; a match is only
        /// looked for among image records of this series.
        /// </summary>
        public CImageDirectoryRecord AddImage(CSeriesDirectoryRecord seriesRecord, Sequence seq, string[] fileId, bool includeFileReference)
        {
            UI sopClassUid = (UI)seq.FindElement(new DicomTag(0x0008, 0x0016));
            if ((null == sopClassUid) || sopClassUid.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopClassUID field");
            }
            UI sopInstanceUID = (UI)seq.FindElement(new DicomTag(0x0008, 0x0018));
            if ((null == sopInstanceUID) || sopInstanceUID.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopInstanceUID field");
            }

            CImageDirectoryRecord imageRecord = FindImage(sopInstanceUID, seriesRecord.Children);
            if (null != imageRecord) return imageRecord;

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Info(LogInfo.Subsystem, "Creating new Image Directory Record for ImageInstance '{0}'",
                                sopInstanceUID[0]);
            }

            imageRecord = seriesRecord.AppendImage();
            imageRecord.Read(seq);
            if (includeFileReference)
            {
                if (fileId.Length > MaxFileIdLen)
                {
                    throw new ApplicationException(string.Format("FileId can only contain {0} elements", MaxFileIdLen));
                }
                imageRecord.DirectoryRecordSequenceItem.ReferencedFileID.Set(fileId);
                imageRecord.DirectoryRecordSequenceItem.ReferencedFileID.Set(fileId);
                imageRecord.DirectoryRecordSequenceItem.Set_ReferencedSOPClassUIDInFile(sopClassUid[0]);
                imageRecord.DirectoryRecordSequenceItem.Set_ReferencedSOPInstanceUIDInFile(sopInstanceUID[0]);
                imageRecord.DirectoryRecordSequenceItem.Set_ReferencedTransferSyntaxUIDInFile((string)seq.TransferSyntax);
            }
            return imageRecord;
        }

        /// <summary>
        /// Finds or creates the instance-level record under a series; any record type with the same
        /// SOP instance UID counts as a match, and a new record's type is chosen by
        /// seriesRecord.AddComposite from the SOP class UID.
        /// </summary>
        public DirectoryRecordBase AddComposite(CSeriesDirectoryRecord seriesRecord, Sequence seq, string[] fileId)
        {
            UI sopClassUid = (UI)seq.FindElement(new DicomTag(0x0008, 0x0016));
            if ((null == sopClassUid) || sopClassUid.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopClassUID field");
            }
            UI sopInstanceUID = (UI)seq.FindElement(new DicomTag(0x0008, 0x0018));
            if ((null == sopInstanceUID) || sopInstanceUID.Count == 0)
            {
                throw new ApplicationException("Missing DICOM sopInstanceUID field");
            }

            DirectoryRecordBase compRecord = FindChild(sopInstanceUID, seriesRecord.Children);
            if (null != compRecord) return compRecord;

            // The file reference is supplied to the series at creation; unlike the other Add
            // methods, no MaxFileIdLen check is made here.
            compRecord = seriesRecord.AddComposite(sopClassUid[0], sopInstanceUID[0], fileId, (string)seq.TransferSyntax);
            compRecord.Read(seq);
            return compRecord;
        }

        /// <summary>
        /// Applies the stored file type, password callback and password to a new DicomFile, so
        /// every read and write uses the same settings.
        /// </summary>
        private DicomFile CreateDicomFile()
        {
            DicomFile dicomFile = new DicomFile();
            dicomFile.RequestPassword = m_RequestPassword;
            dicomFile.Password = m_Password;
            dicomFile.FileType = m_FileType;
            return dicomFile;
        }

        /// <summary>
        /// Reads the instance from disk without pixel data, keeps the callback and password the
        /// read ended with, then builds the patient to composite chain exactly as the dataset
        /// overload does.
        /// </summary>
        public void AddComposite(string path, string[] fileId, out CPatientDirectoryRecord patientRecord, out CStudyDirectoryRecord studyRecord, out CSeriesDirectoryRecord seriesRecord, out DirectoryRecordBase compositeRecord)
        {
            // Read the object
            DicomFile dicomFile = CreateDicomFile();
            Sequence meta = dicomFile.ReadDicomFile(path, DicomReadMode.IgnorePixelData);
            RequestPassword = dicomFile.RequestPassword;
            Password = dicomFile.Password;

            AddComposite(meta, fileId, out patientRecord, out studyRecord, out seriesRecord, out compositeRecord);
        }

        /// <summary>
        /// The three parent levels are called with includeFileReference false, so only the
        /// composite leaf gets a file ID; an existing patient, study, series or instance is reused
        /// at each level.
        /// </summary>
        public void AddComposite(Sequence seq, string[] fileId, out CPatientDirectoryRecord patientRecord, out CStudyDirectoryRecord studyRecord, out CSeriesDirectoryRecord seriesRecord, out DirectoryRecordBase compositeRecord)
        {
            patientRecord = AddPatient(seq, fileId, false);
            studyRecord = AddStudy(patientRecord, seq, fileId, false);
            seriesRecord = AddSeries(studyRecord, seq, fileId, false);
            compositeRecord = AddComposite(seriesRecord, seq, fileId);
        }

        #endregion

        #region DicomDir : Build Stream Methods
        /// <summary>
        /// At this point each link field holds a 1-based item number; the switch replaces it with
        /// that item's byte position, and 0 means no link and is left as is.
        /// </summary>
        private void FixDirectoryOffsets()
        {
            // Walks every item, group and element of the sequence but only the two link tags are
            // touched; any other element passes through.
            foreach (Sequence s in m_DirectoryRecordSequence)
            {
                foreach (Group g in s)
                {
                    foreach (DataElementBase de in g)
                    {
                        uint tag = (uint)de.Tag;

                        switch (tag)
                        {
                            // OffsetOfReferencedLowerLevelDirectoryEntity
                            case DicomTag.OffsetOfReferencedLowerLevelDirectoryEntity:
                            // OffsetOfTheNextDirectoryRecord
                            case DicomTag.OffsetOfTheNextDirectoryRecord:
                                {
                                    UL offset = (UL)de;
                                    int index = (int)offset[0];
                                    // For example, a link value of 3 becomes
                                    // m_DirectoryRecordOffsets[2], the position of the third item.
                                    // Each UL keeps its single value, so the lengths measured for
                                    // the offsets stay the same.
                                    if (index > 0) offset[0] = GetDirectoryRecordOffset(index - 1);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a group length element (gggg,0000) with value 0 to every group, replacing any
        /// existing one, so the offset pass counts these elements among the bytes that precede the
        /// records.
        /// </summary>
        private void AddGroupLengths(Sequence msg)
        {
            foreach (Group g in msg)
            {
                DicomTag tag = new DicomTag(g.GroupNumber, 0x0000);
                msg.Add(new UL(tag, 0), Sequence.DupFlag.Replace);
            }
        }

        /// <summary>
        /// Sums the encoded length of each element in stream order until it reaches the directory
        /// record sequence; for example, baseOffset 300 with 110 bytes of elements ahead of it
        /// leaves the sequence offset at 410.
        /// </summary>
        private void ComputeDirectoryOffsets(Sequence msg, uint baseOffset)
        {
            m_DirectoryRecordSequenceOffset = baseOffset;
            foreach (Group g in msg)
            {
                foreach (DataElementBase de in g)
                {
                    if (de.Tag.Tag == DicomTag.DirectoryRecordSequence)
                    {
                        // Begin computing offsets from the DirectoryRecordSequence offset
                        m_DirectoryRecordSequence = (SQ)de;
                        // Item positions are derived from the sequence position just found, so
                        // this must run after the preceding elements have been summed.
                        ComputeDirectoryOffsets();
                        return;
                    }
                    // Each element's length must fit in uint; the running sum is held in uint as
                    // well.
                    long len = de.TotalLength(m_NullWriter);
                    if (len > UInt32.MaxValue) throw new ApplicationException("DicomDir.ComputeDirectoryOffsets. Length overflow");
                    m_DirectoryRecordSequenceOffset += (uint)len;
                }
            }
            // Reached only when the dataset has no directory record sequence, which Write always
            // puts in through the directory information module.
            throw new Exception("DirectoryRecordSequence element missing");
        }

        private void ComputeDirectoryOffsets()
        {
            m_DirectoryRecordOffsets.Clear();
            // Positions are calculated, not read: for example, a sequence at 410 with a 12-byte
            // header puts the first item at 430, and if that item's ItemLength is 100 the second
            // starts at 530.
            uint curOffset = m_DirectoryRecordSequenceOffset;
            // Header for the directory record sequence
            curOffset += m_DirectoryRecordSequence.HeaderLength(m_NullWriter);
            // Length of the UNDEFINED_LENGTH delimiter
            curOffset += 8;
            // Sum up all of the attribute tags to compute offset of each directory record
            for (int i = 0; i < m_DirectoryRecordSequence.Count; i++)
            {
                m_DirectoryRecordOffsets.Add(curOffset);
                curOffset += (uint)m_DirectoryRecordSequence.ItemLength(m_NullWriter, i);
            }
        }

        /// <summary>
        /// Used when reading: takes the position the decoder recorded for each item instead of
        /// measuring, so the list matches what FindDirectoryIndex must look up.
        /// </summary>
        private void FindDirectoryOffsets()
        {
            m_DirectoryRecordOffsets.Clear();
            for (int i = 0; i < m_DirectoryRecordSequence.Count; i++)
            {
                // FindDirectoryIndex only finds items when these positions are in the same
                // coordinates as the offsets stored in the file's link fields.
                uint offset = (uint)m_DirectoryRecordSequence[i].Offset;
                m_DirectoryRecordOffsets.Add(offset);
            }
        }

        /// <summary>
        /// Walks to the directory record sequence the same way ComputeDirectoryOffsets does, then
        /// takes the recorded item positions; a dataset without the sequence throws.
        /// </summary>
        private void FindDirectoryOffsets(Sequence msg, uint baseOffset)
        {
            m_DirectoryRecordSequenceOffset = baseOffset;
            foreach (Group g in msg)
            {
                foreach (DataElementBase de in g)
                {
                    if (de.Tag.Tag == DicomTag.DirectoryRecordSequence)
                    {
                        // Begin computing offsets from the DirectoryRecordSequence offset
                        m_DirectoryRecordSequence = (SQ)de;
                        FindDirectoryOffsets();
                        return;
                    }
                    long len = de.TotalLength(m_NullWriter);
                    if (len > UInt32.MaxValue) throw new ApplicationException("DicomDir.FindDirectoryOffsets. Length overflow");
                    m_DirectoryRecordSequenceOffset += (uint)len;
                }
            }
            throw new Exception("DirectoryRecordSequence element missing");
        }
        #endregion

        #region DicomDir : Write
        /// <summary>
        /// Any exception while writing is passed on to the caller. The half-written file is deleted, so a failed
        /// write leaves no DICOMDIR behind.
        /// </summary>
        public void Write()
        {
            // The stream variable tells the catch block whether the file was opened and must be
            // removed.
            FileStream stream = null;
            try
            {
                string path = Global.Path(DICOMDIRPath);
                // FileMode.Create replaces an existing DICOMDIR, FileShare.None keeps others out
                // while writing, and the buffer is 128 KiB.
                stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 128 * 1024);
                Write(stream);
            }
            catch
            {
                if (null != stream)
                {
                    stream.Close();
                    // Deletes DICOMDIRPath after closing the stream; the exception then reaches
                    // the caller unchanged.
                    File.Delete(DICOMDIRPath);
                }
                throw;
            }
            finally
            {
                // Runs after the catch block as well; closing an already closed FileStream has no
                // further effect.
                if (null != stream) stream.Close();
            }
        }

        public void Write(Stream outStream)
        {
            // Image order inside each series is fixed by instance number before flattening, so the
            // item order and link chain follow it; only series reached through patient then study
            // records are sorted.
            foreach (DirectoryRecordBase patRec in m_DirectoryRecords)
            {
                if (patRec is CPatientDirectoryRecord)
                {
                    foreach (DirectoryRecordBase studyRec in patRec.Children)
                    {
                        if (studyRec is CStudyDirectoryRecord)
                        {
                            // A study can have multiple series
                            foreach (DirectoryRecordBase seriesRecord in studyRec.Children)
                            {
                                if (seriesRecord is CSeriesDirectoryRecord)
                                {
                                    CSeriesDirectoryRecord rec = (CSeriesDirectoryRecord)seriesRecord;
                                    rec.SortImagesByInstanceNumber();
                                }
                            }
                        }
                    }
                }
            }
            //
            // Metaheader, DICOMDIR has no pixel data
            //
            DicomFile dicomFile = null;
            // The DicomFile's meta information is set here; the class's own MetaInformation
            // property is not used for writing.
            dicomFile = CreateDicomFile();
            // A new media storage SOP instance UID is created on every write, so two writes of the
            // same tree get different UIDs.
            dicomFile.MetaInformation.Set_MediaStorageSOPClassUID("1.2.840.10008.1.3.10");
            dicomFile.MetaInformation.Set_MediaStorageSOPInstanceUID(Unique.CreateUniqueUID());
            dicomFile.MetaInformation.Set_TransferSyntaxUID(TransferSyntaxUid);
            // Created before any length is measured; the offset helpers below read it.
            m_NullWriter = DicomStreamManager.CreateWriter(TransferSyntaxUid, null);
            //
            // Create file set identification and directory information module IOD messages
            //
            Sequence msg = new Sequence((CTransferSyntax)TransferSyntaxUid);
            // File-set identification elements go into the dataset first; their encoded lengths
            // count toward the position of the directory record sequence.
            m_FileSetIdentification.Write(msg);
            //
            // First pass computes the values that reference the
            // Directory records
            //
            m_DirectoryInformation.Set_FileSetConsistencyFlag(0);
            m_DirectoryInformation.Set_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity(0);
            m_DirectoryInformation.Set_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity(0);
            m_DirectoryInformation.DirectoryRecordSequence.Clear();
            int firstItem = 0;
            int lastItem = 0;
            // Flattens the tree into the record sequence and reports, through the ref arguments,
            // the items used below as zero-based indexes of the first and last root-level records.
            DirectoryRecordBase.AppendChildren(m_DirectoryInformation, m_DirectoryRecords, ref firstItem, ref lastItem);
            m_DirectoryInformation.Write(msg);
            //
            // Compute file positions for the directory records
            //
            uint baseOffset = (uint)dicomFile.DicomHeaderLength();
            // New UL objects replace the module's root offset elements, and because msg holds
            // these same objects, values set on them after the offsets are known are the ones
            // written.
            UL offsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity = new UL(DicomTag.OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity);
            msg.Add(offsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity, Sequence.DupFlag.Replace);
            UL offsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity = new UL(DicomTag.OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity);
            msg.Add(offsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity, Sequence.DupFlag.Replace);
            // Group lengths are switched on for the file and placeholders added now, so their
            // bytes are included when positions are summed.
            dicomFile.AddGroupLengths = true;
            AddGroupLengths(msg);
            // Positions must be computed before the link fields are rewritten, because
            // FixDirectoryOffsets reads the list this call fills.
            ComputeDirectoryOffsets(msg, baseOffset);
            FixDirectoryOffsets();      // This step is a slight performance hit
            //
            // Second pass sets the positions of the directory records
            //
            offsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Count = 1;
            if (m_DirectoryRecordOffsets.Count > 0)
            {
                offsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity[0] = GetDirectoryRecordOffset(firstItem);
            }
            else
            {
                offsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity[0] = 0;
            }
            offsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Count = 1;
            if (m_DirectoryRecordOffsets.Count > 0)
            {
                offsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity[0] = GetDirectoryRecordOffset(lastItem);
            }
            else
            {
                offsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity[0] = 0;
            }

            // The dataset is written with all links resolved; outStream is left open here, while
            // Write() closes the stream it opened.
            dicomFile.WriteDicomFile(outStream, msg);
            dicomFile = null;

            m_NullWriter = null;
        }
        #endregion

        #region DicomDir : Read
        /// <summary>
        /// Indexes of items already turned into records during one ParseDirectory call; a second
        /// visit throws, which stops loops and shared subtrees in the link chains.
        /// </summary>
        HashSet<int> m_ParsedDirectoryIndexes = new HashSet<int>();

        /// <summary>
        /// Builds one record from a sequence item and, through ParseDirectoryLevel, all records
        /// below it, so recursion depth follows the depth of the hierarchy.
        /// </summary>
        DirectoryRecordBase ParseDirectoryEntry(DirectoryInformationModule.DirectoryRecordSequence.Item directoryItem)
        {
            //
            // Create the object for this directory entry
            //
            DirectoryRecordBase dirEntry = null;

            string normalizedDirectoryRecordType;

            // The type string is upper-cased before matching, so "image" and "IMAGE" select the
            // same record class.
            normalizedDirectoryRecordType = directoryItem.GetFirst_DirectoryRecordType().ToUpper();

            switch (normalizedDirectoryRecordType)
            {
                case "ENCAP DOC": dirEntry = new CEncapsulatedDocumentDirectoryRecord(); break;
                case "FIDUCIAL": dirEntry = new CFiducialDirectoryRecord(); break;
                case "HANGING PROTOCOL": dirEntry = new CHangingProtocolDirectoryRecord(); break;
                case "HL7 STRUC DOC": dirEntry = new CStructuredDocumentDirectoryRecord(); break;
                case "IMAGE": dirEntry = new CImageDirectoryRecord(); break;
                case "KEY OBJECT DOC": dirEntry = new CKeyObjectDocumentDirectoryRecord(); break;
                case "PATIENT": dirEntry = new CPatientDirectoryRecord(); break;
                case "PRIVATE": dirEntry = new CPrivateDirectoryRecord(); break;
                case "PRESENTATION": dirEntry = new CPresentationDirectoryRecord(); break;
                case "RAW DATA": dirEntry = new CRawDataDirectoryRecord(); break;
                case "REGISTRATION": dirEntry = new CRegistrationDirectoryRecord(); break;
                case "RT DOSE": dirEntry = new CRTDoseDirectoryRecord(); break;
                case "RT PLAN": dirEntry = new CRTPlanDirectoryRecord(); break;
                case "RT STRUCTURE SET": dirEntry = new CRTStructureSetDirectoryRecord(); break;
                case "RT TREAT RECORD": dirEntry = new CRTTreatmentDirectoryRecord(); break;
                case "SERIES": dirEntry = new CSeriesDirectoryRecord(); break;
                case "SPECTROSCOPY": dirEntry = new CSpectroscopyDirectoryRecord(); break;
                case "SR DOCUMENT": dirEntry = new CSRDocumentDirectoryRecord(); break;
                case "STEREOMETRIC": dirEntry = new CStereometricRelationshipDirectoryRecord(); break;
                case "STUDY": dirEntry = new CStudyDirectoryRecord(); break;
                case "VALUE MAP": dirEntry = new CRealWorldValueMappingDirectoryRecord(); break;
                case "WAVEFORM": dirEntry = new CWaveformDirectoryRecord(); break;
                // An unknown type is not rejected: the record keeps its type string and still has
                // its keys read and its children parsed.
                default: dirEntry = new CUnknownDirectoryRecord(normalizedDirectoryRecordType); break;
            }
            // The record keeps the item it was parsed from, and its fields are read from the
            // item's record selection keys.
            dirEntry.DirectoryRecordSequenceItem = directoryItem;
            dirEntry.Read(directoryItem.RecordSelectionKeys);
            //
            // Process the next lower level
            //
            int offsetOfReferencedLowerLevelDirectoryEntity = (int)dirEntry.DirectoryRecordSequenceItem.GetFirst_OffsetOfReferencedLowerLevelDirectoryEntity(0);
            // A lower-level offset of 0 means the record has no children.
            if (offsetOfReferencedLowerLevelDirectoryEntity != 0)
            {
                ParseDirectoryLevel(offsetOfReferencedLowerLevelDirectoryEntity, dirEntry.Children);
            }
            return dirEntry;
        }

        /// <summary>
        /// Follows the next-record chain from directoryOffset until a 0 link, adding each record to
        /// siblings in chain order rather than sequence order; for example, root offset 0x1A2
        /// selects the item recorded at 418, and that item's next link selects the following
        /// sibling.
        /// </summary>
        void ParseDirectoryLevel(int directoryOffset, DirectoryRecordCollection siblings)
        {
            while (directoryOffset != 0)
            {
                int index = FindDirectoryIndex(directoryOffset);
                // HashSet.Add returns false for an index already parsed, which would otherwise
                // loop forever or share a subtree.
                if (!m_ParsedDirectoryIndexes.Add(index))
                {
                    throw new Exception(string.Format("Record Directory offset 0x'{0}' is referenced more than once", directoryOffset.ToString("X")));
                }
                DirectoryInformationModule.DirectoryRecordSequence.Item item = m_DirectoryInformation.DirectoryRecordSequence[index];
                DirectoryRecordBase dirEntry = ParseDirectoryEntry(item);
                siblings.Add(dirEntry);
                // Items not reached through any chain are never added to the tree.
                directoryOffset = (int)item.GetFirst_OffsetOfTheNextDirectoryRecord();
            }
        }

        /// <summary>
        /// Starts from the root's first-record offset; the parsed root records are added to
        /// m_DirectoryRecords without clearing it, so any records already present stay ahead of
        /// them.
        /// </summary>
        private void ParseDirectory()
        {
            int directoryOffset = (int)m_DirectoryInformation.GetFirst_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity();
            m_ParsedDirectoryIndexes.Clear();
            // With an empty sequence nothing is parsed; with items but a root offset of 0 the loop
            // in ParseDirectoryLevel adds nothing.
            if (m_DirectoryInformation.DirectoryRecordSequence.Count > 0)
            {
                ParseDirectoryLevel(directoryOffset, m_DirectoryRecords);
            }
        }

        /// <summary>
        /// Opens the DICOMDIR at BasePath read-only, allowing other readers, with a 128 KiB buffer;
        /// Read(Stream) closes the stream and the finally block closes it again.
        /// </summary>
        public void Read()
        {
            FileStream stream = null;
            try
            {
                string path = Global.Path(DICOMDIRPath);
                stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 128 * 1024);
                stream.Seek(0, SeekOrigin.Begin);
                Read(stream);
            }
            finally
            {
                if (null != stream) stream.Close();
            }
        }

        public void Read(Stream data)
        {
            DicomFile dicomFile = null;
            try
            {
                // The DicomFile gets the stored file type and password settings; the callback and
                // password it ends with are copied back after reading.
                dicomFile = CreateDicomFile();
                //
                // Interpret the meta & directory
                //
                uint positionOfMsgStart = (uint)data.Position;
                Sequence metaMsg = new Sequence();
                Sequence dirMsg = new Sequence();
                // ReadDicomFile returns the meta information and the dataset separately; only the
                // dataset is searched for the directory records.
                dicomFile.ReadDicomFile(data, default(DicomReadMode), out metaMsg, out dirMsg);
                RequestPassword = dicomFile.RequestPassword;
                Password = dicomFile.Password;
                // The meta information read from the file replaces the stored one, and its
                // transfer syntax selects the writer used for measuring lengths.
                m_MetaInformation = dicomFile.MetaInformation;
                m_NullWriter = DicomStreamManager.CreateWriter(dicomFile.MetaInformation.GetFirst_TransferSyntaxUID(), null);
                m_FileSetIdentification.Read(dirMsg);
                // Item i of the module's DirectoryRecordSequence must correspond to position i
                // found in dirMsg, because ParseDirectoryLevel uses the index from the position
                // lookup to fetch the item from the module.
                m_DirectoryInformation.Read(dirMsg);
                //
                // Locate the directory records in stream
                //
                FindDirectoryOffsets(dirMsg, positionOfMsgStart);
                //
                // Decode the directory records
                // 
                ParseDirectory();
            }
            finally
            {
                // The given stream is closed whether or not decoding succeeds, so a caller cannot
                // reuse it after Read(Stream).
                if (null != data) data.Close();
            }
        }
        #endregion
    }
}
