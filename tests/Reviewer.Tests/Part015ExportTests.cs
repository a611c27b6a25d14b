using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.DataStructure;
using Reviewer.DicomizeContentPages;
using Reviewer.ExportContentPages;
using Reviewer.Exporters;
using Reviewer.Nmsdvd;
using Reviewer.Queue;
using Xunit;
using static Reviewer.Tests.Part015ViewTests;

namespace Reviewer.Tests
{
    /// <summary>
    /// The export and dicomize jobs of 015, behind the licence check (a trial Administrator
    /// record set by the test), with the user's folders in a temporary folder of the test's own
    /// and the common settings folder put back as it was. DICOM peers are dcmtk's storescp on
    /// 127.0.0.1.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015ExportTests : IDisposable
    {
        private readonly string m_Dir;
        private readonly string m_Settings;
        private readonly Dictionary<string, byte[]> m_SavedSettings = new Dictionary<string, byte[]>();
        private readonly string m_DataHome;
        private readonly string m_ConfigHome;
        private readonly List<ReviewerStudy> m_Studies;
        private readonly object m_SavedInstallation;
        private readonly object m_SavedActivation;

        private static readonly FieldInfo s_Installation = typeof(ActivationManager).GetField("_installationInfo", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo s_Activation = typeof(ActivationManager).GetField("_activationInfo", BindingFlags.NonPublic | BindingFlags.Static);

        public Part015ExportTests()
        {
            Part007Global.Start();
            m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Part015Export-" + Guid.NewGuid().ToString("N"))).FullName;
            m_DataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            m_ConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m_Dir, "local"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m_Dir, "roaming"));

            // The installation record and the application configuration (which the dicomize
            // wizard saves) live in the common application data folder: put back what was there.
            m_Settings = ConfigurationManager.GetApplicationSettingsPath();
            if (Directory.Exists(m_Settings))
                foreach (string file in Directory.GetFiles(m_Settings))
                    m_SavedSettings[file] = File.ReadAllBytes(file);
            m_SavedInstallation = s_Installation.GetValue(null);
            m_SavedActivation = s_Activation.GetValue(null);
            InstallationInfo info = InstallationInfo.CreateNew();
            info.SetProductCode(0xA0300000);   // product A, Administrator edition, not activated
            info.SetInstallDate(DateTime.Now);
            // The record is set in memory first; writing the licence file fails here (RSACrypt's
            // key is a placeholder), as in Part015StartTests.
            try { ActivationManager.SetProductInfo(info); } catch (FormatException) { }
            s_Activation.SetValue(null, null);
            ConfigurationManager.AppConfig = null;
            ConfigurationManager.UserConfig = null;

            // One secondary capture image of patient ORIG1, made by dcmtk.
            string bmp = Path.Combine(m_Dir, "image.bmp");
            Assert.Equal(0, NetworkFixture.Run("convert", "-size 16x16 xc:gray BMP3:\"" + bmp + "\""));
            string dcm = Path.Combine(m_Dir, "image.dcm");
            Assert.Equal(0, NetworkFixture.Run("img2dcm", "-i BMP \"" + bmp + "\" \"" + dcm + "\" -k PatientID=ORIG1 -k PatientName=Orig^Name"));
            m_Studies = new List<ReviewerStudy> { loadStudy(dcm) };
        }

        public void Dispose()
        {
            if (Directory.Exists(m_Settings))
                foreach (string file in Directory.GetFiles(m_Settings))
                    if (!m_SavedSettings.ContainsKey(file))
                        File.Delete(file);
            foreach (KeyValuePair<string, byte[]> saved in m_SavedSettings)
                File.WriteAllBytes(saved.Key, saved.Value);
            s_Installation.SetValue(null, m_SavedInstallation);
            s_Activation.SetValue(null, m_SavedActivation);
            ConfigurationManager.AppConfig = null;
            ConfigurationManager.UserConfig = null;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_DataHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_ConfigHome);
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        /// <summary>A study as the explorer holds it: patient, study, series and the instance's file.</summary>
        private static ReviewerStudy loadStudy(string file)
        {
            Sequence sequence = new DicomUtility().GetSequenceFromPart10File(file, DicomReadMode.Normal);
            ReviewerStudy study = new ReviewerStudy();
            study.Read(sequence);
            study.Patient = new ReviewerPatient();
            study.Patient.Read(sequence);
            ReviewerSeries series = new ReviewerSeries();
            series.Read(sequence);
            ReviewerInstance instance = new ReviewerInstance();
            instance.Read(sequence);
            instance.SetDataPath(file);
            series.Instances.Add(instance);
            study.Series.Add(series);
            return study;
        }

        private static DicomDeviceConfiguration peer(int port)
        {
            DicomDeviceConfiguration device = new DicomDeviceConfiguration() { Name = "storescp " + port, Host = "127.0.0.1", Port = port, AeTitle = "STORESCP", IsStorageSCP = true };
            ConfigurationManager.AppConfig.Devices.Add(device);
            return device;
        }

        private static string dump(string file)
        {
            ProcessStartInfo start = new ProcessStartInfo("dcmdump", "\"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        private static void call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args.Length == 0 ? null : args);
        }

        private ExportForm exportForm()
        {
            return new ExportForm(m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>(), new DataSource());
        }

        [Fact]
        public void PeerExportSendsAutoAnonymisedCopiesAndUnreachablePeerFails()
        {
            int port = NetworkFixture.FreePort();
            string received = Directory.CreateDirectory(Path.Combine(m_Dir, "received")).FullName;
            DicomDeviceConfiguration device = peer(port);
            using (NetworkFixture.Peer("storescp", "+xa -aet STORESCP -od \"" + received + "\" " + port, port))
            {
                ExporterBase exporter = peerExport(device, "autoAnonRadioButton");
                exporter.Run();
                Assert.Equal(QueueItemStatus.Complete, exporter.GetStatus());
            }
            string sent = dump(Directory.GetFiles(received).Single());
            Assert.DoesNotContain("ORIG1", sent);
            Assert.DoesNotContain("Orig^Name", sent);
            // The study in the explorer keeps its identity.
            Assert.Equal("ORIG1", m_Studies[0].Patient.GetPatientID());

            // Nothing listens any more: the queue item ends in its error.
            ExporterBase again = peerExport(device, "noAnonRadioButton");
            again.Run();
            Assert.Equal(QueueItemStatus.Failed, again.GetStatus());
        }

        private ExporterBase peerExport(DicomDeviceConfiguration device, string anonymisation)
        {
            using (ExportForm form = exportForm())
            using (DicomPeerExportContentPage page = new DicomPeerExportContentPage(form, m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>()))
            {
                field<ComboBox>(page, "deviceDestinationComboBox").SelectedItem = device.Name;
                field<RadioButton>(page, anonymisation).Checked = true;
                call(page, "export");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                return form.Exporter;
            }
        }

        [Fact]
        public void PeerExportSendsThePatientSetOnTheAttributesForm()
        {
            int port = NetworkFixture.FreePort();
            string received = Directory.CreateDirectory(Path.Combine(m_Dir, "received")).FullName;
            DicomDeviceConfiguration device = peer(port);
            ExporterBase exporter = null;
            Part015ConfigTests.withModal<origStudyDateTextBox>(() => exporter = peerExport(device, "manualAnonRadioButton"), form =>
            {
                field<CheckBox>(form, "patientNameCheckBox").Checked = true;
                field<CheckBox>(form, "patientIDCheckBox").Checked = true;
                field<TextBox>(form, "newPatientNameTextBox").Text = "Typed^Name";
                field<TextBox>(form, "newPatientIDTextBox").Text = "TYPED1";
                field<ToolStripButton>(form, "exportToolStripButton").PerformClick();
            });
            using (NetworkFixture.Peer("storescp", "+xa -aet STORESCP -od \"" + received + "\" " + port, port))
            {
                exporter.Run();
                Assert.Equal(QueueItemStatus.Complete, exporter.GetStatus());
            }
            string sent = dump(Directory.GetFiles(received).Single());
            Assert.Contains("[TYPED1]", sent);
            Assert.Contains("[Typed^Name]", sent);
        }

        [Fact]
        public void AttributesFormPutsEachStudysOwnOriginalBackAndTakesAnEmptyList()
        {
            List<ReviewerStudy> studies = new[] { "ORIG1", "ORIG2" }.Select(id =>
            {
                ReviewerStudy study = new ReviewerStudy { Patient = new ReviewerPatient() };
                study.Patient.SetPatientID(id);
                return study;
            }).ToList();
            using (origStudyDateTextBox form = new origStudyDateTextBox(studies))
            {
                // An ID typed for all studies, then the field unchecked again.
                field<CheckBox>(form, "applyAllCheckBox").Checked = true;
                field<CheckBox>(form, "patientIDCheckBox").Checked = true;
                field<TextBox>(form, "newPatientIDTextBox").Text = "TYPED1";
                field<CheckBox>(form, "patientIDCheckBox").Checked = false;
                Assert.Equal(new[] { "ORIG1", "ORIG2" }, form.Result.Select(study => study.Patient.GetPatientID()));
            }
            using (origStudyDateTextBox form = new origStudyDateTextBox(new List<ReviewerStudy>()))
            {
                field<CheckBox>(form, "patientIDCheckBox").Checked = true;
                field<TextBox>(form, "newPatientIDTextBox").Text = "TYPED1";
                field<CheckBox>(form, "patientIDCheckBox").Checked = false;
                Assert.Empty(form.Result);
            }
        }

        [Fact]
        public void FolderExportAfterAutoAnonymisedSendKeepsThePatient()
        {
            int port = NetworkFixture.FreePort();
            DicomDeviceConfiguration device = peer(port);
            // A folder export first: the explorer's instance then holds its data set, as a viewed study's does.
            Assert.Equal(QueueItemStatus.Complete, folderExport(Path.Combine(m_Dir, "before")));
            using (NetworkFixture.Peer("storescp", "+xa -aet STORESCP -od \"" + m_Dir + "\" " + port, port))
            {
                ExporterBase exporter = peerExport(device, "autoAnonRadioButton");
                exporter.Run();
                Assert.Equal(QueueItemStatus.Complete, exporter.GetStatus());
            }
            string folder = Path.Combine(m_Dir, "after");
            Assert.Equal(QueueItemStatus.Complete, folderExport(folder));
            string after = dump(Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Single());
            Assert.Contains("[ORIG1]", after);
            Assert.Contains("[Orig^Name]", after);
        }

        /// <summary>The studies exported as DICOM files to the folder; the queue item's end status.</summary>
        private QueueItemStatus folderExport(string folder)
        {
            using (ExportForm form = exportForm())
            using (DicomFileSystemExportContentPage page = new DicomFileSystemExportContentPage(form, m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>()))
            {
                field<TextBox>(page, "folderTextBox").Text = folder;
                call(page, "export");
                form.Exporter.Run();
                return form.Exporter.GetStatus();
            }
        }

        [Fact]
        public void FolderExportWritesDicomFilesWithDicomdirAndUnwritableFolderFails()
        {
            string folder = Path.Combine(m_Dir, "export");
            ConfigurationManager.UserConfig.ExportConfig.DicomFileSystem.CreateDicomDir = true;
            using (ExportForm form = exportForm())
            using (DicomFileSystemExportContentPage page = new DicomFileSystemExportContentPage(form, m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>()))
            {
                // No folder: the page says so and queues nothing.
                field<TextBox>(page, "folderTextBox").Text = "";
                call(page, "export");
                Assert.Null(form.Exporter);

                field<TextBox>(page, "folderTextBox").Text = folder;
                call(page, "export");
                form.Exporter.Run();
                Assert.Equal(QueueItemStatus.Complete, form.Exporter.GetStatus());
            }
            string dicomDir = Directory.GetFiles(folder, "DICOMDIR", SearchOption.AllDirectories).Single();
            Assert.Contains("ORIG1", dump(dicomDir));
            Assert.Contains(Directory.GetFiles(folder, "*", SearchOption.AllDirectories), f => f != dicomDir && dump(f).Contains("ORIG1"));

            // A file where the folder should be: the queue item ends in its error.
            string blocked = Path.Combine(m_Dir, "blocked");
            File.WriteAllText(blocked, "not a folder");
            Assert.Equal(QueueItemStatus.Failed, folderExport(blocked));
        }

        [Fact]
        public void JpegExportWritesJpegFiles()
        {
            string folder = Path.Combine(m_Dir, "jpeg");
            using (ExportForm form = exportForm())
            using (JpegFileSystemExportContentPage page = new JpegFileSystemExportContentPage(form, m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>()))
            {
                field<TextBox>(page, "folderTextBox").Text = folder;
                call(page, "export");
                form.Exporter.Run();
                Assert.Equal(QueueItemStatus.Complete, form.Exporter.GetStatus());
            }
            string jpeg = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Single();
            byte[] bytes = File.ReadAllBytes(jpeg);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, bytes.Take(2).ToArray());
        }

        [Fact]
        public void ExportDialogOffersItsDestinationsAndTheirPages()
        {
            peer(NetworkFixture.FreePort());
            ReviewerGlobal.Start();
            try
            {
                using (ExportForm form = exportForm())
                {
                    form.Show();
                    ListView destinations = field<ListView>(form, "destinationListView");
                    ListView types = field<ListView>(form, "typeListView");
                    Panel content = field<Panel>(form, "contentReviewerPanel");
                    // The destinations are gathered on a thread of the form's own, then posted back.
                    for (int i = 0; i < 100 && !(content.Controls.Count > 0 && !(content.Controls[0] is FormLoadProgressExportContentPage)); i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                    // No disc recorder here: no DISC destination.
                    Assert.Equal(new[] { "DICOM", "Folder" }, destinations.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray());
                    Assert.IsType<DicomPeerExportContentPage>(content.Controls[0]);

                    destinations.Items[1].Selected = true;
                    Assert.Equal(new[] { "DICOM Files", "JPEG Files" }, types.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray());
                    Assert.IsType<DicomFileSystemExportContentPage>(content.Controls[0]);
                    types.Items[1].Selected = true;
                    Assert.IsType<JpegFileSystemExportContentPage>(content.Controls[0]);
                    form.Close();
                }
            }
            finally
            {
                ReviewerGlobal.Stop();
            }
        }

        [Fact]
        public void RemovableDiskAndDiscExportsRefuseWithoutTheirDevice()
        {
            using (ExportForm form = exportForm())
            {
                // No removable disk here: the page asks for one and queues nothing.
                using (RemovableDiskDicomExportContentPage page = new RemovableDiskDicomExportContentPage(form, m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>()))
                {
                    field<TextBox>(page, "folderTextBox").Text = "Exports";
                    call(page, "export");
                    Assert.Null(form.Exporter);
                    Assert.Equal("Disk must be selected", field<ErrorProvider>(page, "errorProvider").GetError(field<ComboBox>(page, "diskComboBox")));
                }

                // No disc recorder: it does not initialise and lists no drive, so the form offers
                // no DISC destination, and a burn asked of it fails in the queue.
                using (ImapiDiscRecorder recorder = new ImapiDiscRecorder())
                {
                    Assert.False(recorder.Initialize());
                    Assert.Equal(0, recorder.GetNumberOfAvailableWritableDevices());
                    using (BurnDiscExportContentPage page = new BurnDiscExportContentPage(form, m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>(), DataDestinationType.DicomDisc, new DataSource(), recorder))
                    {
                        call(page, "export");
                        Assert.Null(form.Exporter);
                    }
                    DiscExporter burn = new DiscExporter(m_Studies, recorder, DataDestinationType.DicomDisc, "", false, null, false, false, null);
                    burn.Run();
                    Assert.Equal(QueueItemStatus.Failed, burn.GetStatus());
                }
            }
        }

        [Fact]
        public void DicomizeMakesSecondaryCaptureOfNewStudyAndRequiresPatient()
        {
            int port = NetworkFixture.FreePort();
            string received = Directory.CreateDirectory(Path.Combine(m_Dir, "dicomized")).FullName;
            DicomDeviceConfiguration device = peer(port);
            string png = Path.Combine(m_Dir, "photo.png");
            Assert.Equal(0, NetworkFixture.Run("convert", "-size 32x24 xc:red \"" + png + "\""));

            using (NetworkFixture.Peer("storescp", "+xa -aet STORESCP -od \"" + received + "\" " + port, port))
            using (DicomizeForm form = new DicomizeForm(new List<ReviewerStudy>(), device))
            using (FileContainerDicomizeContentPage wizard = new FileContainerDicomizeContentPage(form, new List<ReviewerStudy>(), device))
            {
                form.Controls.Add(wizard);
                form.Show();
                call(wizard, "nextButton_Click", null, EventArgs.Empty);
                Button next = field<Button>(wizard, "nextButton");
                FileNewStudyDicomizeContentPage newStudy = field<FileNewStudyDicomizeContentPage>(wizard, "fileNewStudyContent");
                // The patient's ID is required: Next stays off until it is given.
                field<TextBox>(newStudy, "lastNameTextBox").Text = "New";
                Assert.False(next.Enabled);
                field<TextBox>(newStudy, "patientIdTextBox").Text = "NEW1";
                Assert.True(next.Enabled);

                call(wizard, "nextButton_Click", null, EventArgs.Empty);
                FileNewSeriesDicomizeContentPage newSeries = field<FileNewSeriesDicomizeContentPage>(wizard, "fileNewSeriesContent");
                Assert.False(next.Enabled);
                newSeries.AddFiles(new[] { png });
                Assert.True(next.Enabled);
                call(wizard, "nextButton_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);

                form.Exporter.Run();
                Assert.Equal(QueueItemStatus.Complete, form.Exporter.GetStatus());
            }
            string made = dump(Directory.GetFiles(received).Single());
            Assert.Contains("NEW1", made);
            Assert.Contains("SecondaryCapture", made);
        }
    }
}
