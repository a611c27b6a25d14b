using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Media;
using Pririren.PHI.Dicom;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 017: the PHI model (patient, study, series, instance) collected from DICOM files, and
    /// DicomFileSetCreator building a file set with its DICOMDIR from that model.
    /// </summary>
    [Collection("LogMsg")]
    public class Part017PhiTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "part017-" + Guid.NewGuid().ToString("N"));

        public Part017PhiTests()
        {
            Part007Global.Start();
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// One patient with one study and one series holding the instances of two files.
        /// </summary>
        private Patient Collect(List<string> events)
        {
            Series series = new Series();
            series.PropertyChanged += (s, e) => events.Add("series." + e.PropertyName);
            foreach (int number in new[] { 1, 2 })
            {
                series.Instances.Add(Instance.Load(Part008MediaTests.MakeImage(m_Dir, "IM" + number, number)));
            }
            Study study = new Study();
            study.Series.Add(series);
            Patient patient = new Patient();
            patient.Studies.Add(study);
            return patient;
        }

        [Fact]
        public void CollectsPatientStudySeriesAndInstancesFromFiles()
        {
            List<string> events = new List<string>();
            Patient patient = Collect(events);
            Assert.Equal(new[] { "series.Instances", "series.Instances" }, events);
            Assert.Equal(2, patient.InstanceCount);
            Assert.Equal("PID-008", ((LO)patient[DicomTag.PatientID])[0]);

            Study study = patient.Studies.Study(Part008MediaTests.StudyUid);
            Assert.Equal(Part008MediaTests.StudyUid, study.Uid());
            Series series = study.Series.Series(Part008MediaTests.SeriesUid);
            Instance second = series.Instances.Instance("1.2.826.0.1.3680043.2.1143.1.2");
            Assert.Equal("2", ((IS)second[DicomTag.InstanceNumber])[0]);

            // An element added at the patient reaches every instance; saving writes them per level.
            patient.Add(new LO(DicomTag.PatientID, "PID-017"), Sequence.DupFlag.Replace);
            patient.Save(Path.Combine(m_Dir, "OUT"));
            Sequence saved = new DicomFile().ReadDicomFile(Path.Combine(m_Dir, "OUT", "ST0", "SE0", "IN1"), DicomReadMode.Normal);
            Assert.Equal("PID-017", ((LO)saved.FindElement(DicomTag.PatientID))[0]);
            Assert.Equal("1.2.826.0.1.3680043.2.1143.1.2", ((UI)saved.FindElement(DicomTag.SOPInstanceUID))[0]);
        }

        [Fact]
        public void AnElementAddedAgainWithoutAFlagReplacesTheFirst()
        {
            Instance instance = new Instance();
            SequenceSource source = new SequenceSource();
            Series series = new Series();
            series.Instances.Add(new Instance());
            foreach (string id in new[] { "PID-1", "PID-2" })
            {
                instance.Add(new LO(DicomTag.PatientID, id));
                source.Add(new LO(DicomTag.PatientID, id));
                series.Add(new LO(DicomTag.PatientID, id));
            }
            Assert.Equal("PID-2", ((LO)instance[DicomTag.PatientID])[0]);
            Assert.Equal("PID-2", ((LO)source[DicomTag.PatientID])[0]);
            Assert.Equal("PID-2", ((LO)series[DicomTag.PatientID])[0]);
        }

        [Fact]
        public void AStubKeepsWhatIsAddedUntilItIsDeleted()
        {
            DicomTag accessionNumber = new DicomTag(0x0008, 0x0050);
            StudyStub study = new StudyStub();
            Assert.Null(study[accessionNumber]);
            study.Add(new SH(accessionNumber, "ACC-017"));
            Assert.Equal("ACC-017", ((SH)study[accessionNumber])[0]);
            study.Delete(accessionNumber);
            Assert.Null(study[accessionNumber]);

            PatientStub patient = new PatientStub();
            patient.Add(new LO(DicomTag.PatientID, "PID-017"));
            Assert.Equal("PID-017", ((LO)patient[DicomTag.PatientID])[0]);
            patient.Delete(DicomTag.PatientID);
            Assert.Null(patient[DicomTag.PatientID]);
        }

        [Fact]
        public void CreatesAFileSetWithADicomDirOfItsInstances()
        {
            Patient patient = Collect(new List<string>());
            string target = Path.Combine(m_Dir, "SET");
            List<string> written = DicomFileSetCreator.CreateFileSet(new List<Patient> { patient }, target);

            string first = Path.Combine(target, "P0000001", "ST000001", "SE000001", "IN000001");
            Assert.Equal(new[] { first, Path.Combine(target, "P0000001", "ST000001", "SE000001", "IN000002"), Path.Combine(target, "DICOMDIR") }, written);
            Assert.Equal(File.ReadAllBytes(patient.Studies[0].Series[0].Instances[0].AssociatedFile), File.ReadAllBytes(first));

            Assert.Contains("[P0000001\\ST000001\\SE000001\\IN000002]", Part008MediaTests.Run(target, "dcmdump", "DICOMDIR"));
            DicomDir dicomDir = new DicomDir();
            dicomDir.BasePath = target;
            dicomDir.Read();
            Assert.Equal("PID-008", ((LorbeRio.Common.Media.DirectoryRecords.CPatientDirectoryRecord)dicomDir.DirectoryRecordCollection[0]).GetFirst_PatientID());
        }

        [Fact]
        public void AFileSetNeedsInstances()
        {
            Patient patient = new Patient();
            patient.Studies.Add(new Study());
            Assert.Throws<ArgumentException>(() => DicomFileSetCreator.CreateFileSet(new List<Patient> { patient }, Path.Combine(m_Dir, "EMPTY")));
            Assert.False(Directory.Exists(Path.Combine(m_Dir, "EMPTY")));
        }
    }
}
