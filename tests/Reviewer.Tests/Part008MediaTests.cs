using System;
using System.Diagnostics;
using System.IO;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Media;
using LorbeRio.Common.Media.DirectoryRecords;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 008: DICOM files and DICOMDIRs through DicomFile and DicomDir, checked against what
    /// Debian's dcmtk (dump2dcm, dcmmkdir, dcmdump) writes and reads.
    /// </summary>
    [Collection("LogMsg")]
    public class Part008MediaTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "part008-" + Guid.NewGuid().ToString("N"));

        public Part008MediaTests()
        {
            Part007Global.Start();
            Directory.CreateDirectory(Path.Combine(m_Dir, "DATA"));
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        internal const string StudyUid = "1.2.826.0.1.3680043.2.1143.2";
        internal const string SeriesUid = "1.2.826.0.1.3680043.2.1143.3";

        /// <summary>
        /// A small secondary capture image written by dcmtk's dump2dcm as a Part10 file.
        /// </summary>
        internal static string MakeImage(string dir, string relativePath, int number)
        {
            string dump = Path.Combine(dir, "im" + number + ".txt");
            File.WriteAllText(dump,
                "(0008,0016) UI =SecondaryCaptureImageStorage\n" +
                "(0008,0018) UI [1.2.826.0.1.3680043.2.1143.1." + number + "]\n" +
                "(0008,0020) DA [20240102]\n(0008,0030) TM [101500]\n(0008,0050) SH [ACC1]\n" +
                "(0008,0060) CS [OT]\n(0008,0064) CS [WSD]\n(0010,0010) PN [Doe^Jane]\n(0010,0020) LO [PID-008]\n" +
                "(0020,000d) UI [" + StudyUid + "]\n(0020,000e) UI [" + SeriesUid + "]\n" +
                "(0020,0010) SH [ST1]\n(0020,0011) IS [1]\n(0020,0013) IS [" + number + "]\n" +
                "(0028,0002) US 1\n(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 2\n(0028,0011) US 2\n" +
                "(0028,0100) US 16\n(0028,0101) US 12\n(0028,0102) US 11\n(0028,0103) US 0\n" +
                "(7fe0,0010) OW 0001\\0002\\0003\\0004\n");
            string path = Path.Combine(dir, relativePath);
            Run(dir, "dump2dcm", dump + " " + path);
            File.Delete(dump);
            return path;
        }

        internal static string Run(string dir, string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.WorkingDirectory = dir;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, program + " " + arguments + ": " + output);
                return output;
            }
        }

        private static DirectoryRecordBase Only(DirectoryRecordCollection records)
        {
            Assert.Equal(1, records.Count);
            return records[0];
        }

        /// <summary>
        /// The patient, study, series and image levels of a directory read back, with the file IDs
        /// of the images.
        /// </summary>
        internal static DirectoryRecordCollection AssertHierarchy(DicomDir dicomDir, params string[] fileIds)
        {
            CPatientDirectoryRecord patient = Assert.IsType<CPatientDirectoryRecord>(Only(dicomDir.DirectoryRecordCollection));
            Assert.Equal("PID-008", patient.GetFirst_PatientID());
            CStudyDirectoryRecord study = Assert.IsType<CStudyDirectoryRecord>(Only(patient.Children));
            Assert.Equal(StudyUid, study.GetFirst_StudyInstanceUID());
            CSeriesDirectoryRecord series = Assert.IsType<CSeriesDirectoryRecord>(Only(study.Children));
            Assert.Equal(SeriesUid, series.SeriesInstanceUID[0]);
            Assert.Equal(fileIds.Length, series.Children.Count);
            for (int i = 0; i < fileIds.Length; i++)
            {
                CImageDirectoryRecord image = Assert.IsType<CImageDirectoryRecord>(series.Children[i]);
                CS fileId = image.DirectoryRecordSequenceItem.ReferencedFileID;
                Assert.Equal(fileIds[i], string.Join("\\", fileId[0], fileId[1]));
            }
            return series.Children;
        }

        [Fact]
        public void ReadsTheRecordsOfADicomDirThatDcmtkMade()
        {
            MakeImage(m_Dir, "DATA/IM1", 1);
            MakeImage(m_Dir, "DATA/IM2", 2);
            Run(m_Dir, "dcmmkdir", "+r DATA");

            DicomDir dicomDir = new DicomDir();
            dicomDir.BasePath = m_Dir;
            dicomDir.Read();

            DirectoryRecordCollection images = AssertHierarchy(dicomDir, "DATA\\IM1", "DATA\\IM2");
            // The file a record names is opened and holds the instance the record refers to.
            DirectoryRecordBase second = images[1];
            Sequence data = new DicomFile().ReadDicomFile(Path.Combine(m_Dir, "DATA", "IM2"), DicomReadMode.Normal);
            Assert.Equal(second.DirectoryRecordSequenceItem.GetFirst_ReferencedSOPInstanceUIDInFile(), ((UI)data.FindElement(DicomTag.SOPInstanceUID))[0]);
        }

        [Fact]
        public void WritesADicomDirThatDcmtkReadsAndExtends()
        {
            DicomDir dicomDir = new DicomDir();
            dicomDir.BasePath = m_Dir;
            foreach (int number in new[] { 2, 1 })
            {
                string path = MakeImage(m_Dir, "DATA/IM" + number, number);
                CPatientDirectoryRecord patient;
                CStudyDirectoryRecord study;
                CSeriesDirectoryRecord series;
                DirectoryRecordBase image;
                dicomDir.AddComposite(path, new[] { "DATA", "IM" + number }, out patient, out study, out series, out image);
            }
            dicomDir.Write();

            string dump = Run(m_Dir, "dcmdump", "DICOMDIR");
            Assert.Contains("[PATIENT]", dump);
            Assert.Contains("[DATA\\IM1]", dump);
            // dcmmkdir follows the record offsets when it appends to the directory.
            MakeImage(m_Dir, "DATA/IM3", 3);
            Run(m_Dir, "dcmmkdir", "+A DATA/IM3");

            DicomDir readBack = new DicomDir();
            readBack.BasePath = m_Dir;
            readBack.Read();
            // Images are sorted by instance number on writing.
            AssertHierarchy(readBack, "DATA\\IM1", "DATA\\IM2", "DATA\\IM3");
        }

        [Fact]
        public void ADicomDirThatCannotBeWrittenFailsTheWrite()
        {
            DicomDir dicomDir = new DicomDir();
            dicomDir.BasePath = Path.Combine(m_Dir, "gone");
            CPatientDirectoryRecord patient;
            CStudyDirectoryRecord study;
            CSeriesDirectoryRecord series;
            DirectoryRecordBase image;
            dicomDir.AddComposite(MakeImage(m_Dir, "DATA/IM1", 1), new[] { "DATA", "IM1" }, out patient, out study, out series, out image);
            Assert.ThrowsAny<IOException>(() => dicomDir.Write());
        }

        [Fact]
        public void ReadsAPart10FileInTwoPiecesAndWritesOneDcmtkReads()
        {
            string path = MakeImage(m_Dir, "DATA/IM1", 1);
            DicomFile file = new DicomFile();
            Assert.True(file.IsAPart10File(path));
            Sequence header, data;
            file.ReadDicomFile(path, DicomReadMode.Normal, out header, out data);
            Assert.Equal("1.2.840.10008.1.2.1", file.MetaInformation.GetFirst_TransferSyntaxUID());
            Assert.Equal("PID-008", ((LO)data.FindElement(DicomTag.PatientID))[0]);
            Assert.Null(data.FindElement(new DicomTag(0x0002, 0x0010)));

            string copy = Path.Combine(m_Dir, "COPY");
            new DicomFile().WriteDicomFile(copy, data);
            string dump = Run(m_Dir, "dcmdump", "+L " + copy);
            Assert.Contains("(0010,0020) LO [PID-008]", dump);
            Assert.Contains("(7fe0,0010) OW 0001\\0002\\0003\\0004", dump);
            Assert.Contains("(0002,0003) UI [1.2.826.0.1.3680043.2.1143.1.1]", dump);
        }

        [Fact]
        public void FilesOfNeitherSignatureAreNotRead()
        {
            string path = Path.Combine(m_Dir, "notdicom.txt");
            File.WriteAllText(path, new string('x', 300));
            DicomFile file = new DicomFile();
            Assert.False(file.IsAPart10File(path));
            Assert.Null(file.ReadDicomFile(path, DicomReadMode.Normal));
        }

        [Fact]
        public void AnEncryptedFileReadsBackWithThePasswordItIsGiven()
        {
            Sequence data = new DicomFile().ReadDicomFile(MakeImage(m_Dir, "DATA/IM1", 1), DicomReadMode.Normal);
            string path = Path.Combine(m_Dir, "SECRET");
            DicomFile writer = new DicomFile();
            writer.FileType = DicomFile.FileTypes.EncryptedPart10;
            writer.Password = "s3cret";
            writer.WriteDicomFile(path, data);
            Assert.DoesNotContain("PID-008", File.ReadAllText(path));
            Assert.True(new DicomFile().IsAPart10File(path));

            // The password is asked for when none is set; the reader decrypts with what it gets.
            DicomFile reader = new DicomFile();
            reader.RequestPassword = decryptor => { decryptor.Password = "s3cret"; return true; };
            Sequence read = reader.ReadDicomFile(path, DicomReadMode.Normal);
            Assert.Equal("PID-008", ((LO)read.FindElement(DicomTag.PatientID))[0]);

            // A declined request reads nothing; a wrong password does not decrypt.
            DicomFile declined = new DicomFile();
            declined.RequestPassword = decryptor => false;
            Assert.Null(declined.ReadDicomFile(path, DicomReadMode.Normal));
            DicomFile wrong = new DicomFile();
            wrong.Password = "guess";
            Assert.ThrowsAny<Exception>(() => wrong.ReadDicomFile(path, DicomReadMode.Normal));
        }

        [Fact]
        public void WritingNeedsTheSopUidsAndADirectoryLimitsFileIdDepth()
        {
            Sequence noClass = new Sequence((CTransferSyntax)"1.2.840.10008.1.2.1");
            noClass.Add(new UI(DicomTag.SOPInstanceUID, "1.2.3"));
            ApplicationException missing = Assert.Throws<ApplicationException>(() => new DicomFile().WriteDicomFile(new MemoryStream(), noClass));
            Assert.Contains("SOPClassUID", missing.Message);

            Sequence data = new DicomFile().ReadDicomFile(MakeImage(m_Dir, "DATA/IM1", 1), DicomReadMode.Normal);
            string[] deep = { "A", "B", "C", "D", "E", "F", "G", "H", "I" };
            Assert.Throws<ApplicationException>(() => new DicomDir().AddPatient(data, deep, true));
        }
    }
}
