using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Reviewer.Configuration;
using Reviewer.Controls;
using Reviewer.Controls.StudyView;
using Reviewer.DicomizeContentPages;
using Reviewer.StudyExplorerContentPages;
using Xunit;
using static Reviewer.Tests.Part015ViewTests;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 015, dicomize: the wizard opened by the local studies page's import button, as the
    /// program joins it, with the main window started behind the licence check as
    /// Part015ViewTests starts it. The new study is stored in the local store (checked with
    /// dcmdump), found in the local studies and viewed; its patient may come from a worklist
    /// entry (wlmscpfs).
    /// </summary>
    [Collection("LogMsg")]
    public class Part015DicomizeTests : IClassFixture<NetworkFixture>, IDisposable
    {
        private readonly NetworkFixture m_Net;
        private readonly Part015ViewTests m_View = new Part015ViewTests();
        private readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Part015Dicomize-" + Guid.NewGuid().ToString("N"))).FullName;

        // Finishing the wizard saves the application configuration in the common settings folder: what was there is put back.
        private readonly string m_Settings = ConfigurationManager.GetApplicationSettingsPath();
        private readonly Dictionary<string, byte[]> m_Saved;

        public Part015DicomizeTests(NetworkFixture net)
        {
            m_Net = net;
            m_Saved = (Directory.Exists(m_Settings) ? Directory.GetFiles(m_Settings) : new string[0]).ToDictionary(f => f, File.ReadAllBytes);
        }

        public void Dispose()
        {
            foreach (string added in (Directory.Exists(m_Settings) ? Directory.GetFiles(m_Settings) : new string[0]).Except(m_Saved.Keys))
                File.Delete(added);
            foreach (KeyValuePair<string, byte[]> saved in m_Saved)
                File.WriteAllBytes(saved.Key, saved.Value);
            m_View.Dispose();
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        private static void call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args.Length == 0 ? null : args);
        }

        /// <summary>The local studies page of the main window's study explorer.</summary>
        private void withLocal(Action<StudyContainer, LocalExplorerContentPage> job)
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                ConfigurationManager.UserConfig.DisplayConfig.ShowImportConfirmation = false;
                job(container, field<LocalExplorerContentPage>(field<StudyExplorerForm>(form, "studyExporerForm"), "localTabContent"));
            });
        }

        /// <summary>
        /// The page's import button opens the dicomize dialog; once it shows, the wizard is worked
        /// through by steps and finished, which closes it, and the queued importer run to its end.
        /// </summary>
        private static void dicomize(LocalExplorerContentPage local, Action<FileContainerDicomizeContentPage> steps)
        {
            Exception failure = null;
            int queued = Queue.QueueManager.Instance.Items.Count;
            using (Timer timer = new Timer() { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    DicomizeForm form = Application.OpenForms.OfType<DicomizeForm>().FirstOrDefault();
                    FileContainerDicomizeContentPage wizard = form == null ? null : field<FileContainerDicomizeContentPage>(form, "fileContainerContentPage");
                    if (wizard == null || !wizard.Visible)
                        return;
                    timer.Stop();
                    try { steps(wizard); field<Button>(wizard, "nextButton").PerformClick(); }
                    catch (Exception ex) { failure = ex; form.DialogResult = DialogResult.Cancel; }
                };
                timer.Start();
                call(local, "importReviewerToolStripButton_Click", local, EventArgs.Empty);
            }
            if (failure != null)
                throw new Exception("wizard", failure);
            Queue.IQueueItem importer = Queue.QueueManager.Instance.Items[queued];
            Part015ViewTests.waitFor(() => importer.GetStatus() == Queue.QueueItemStatus.Complete || importer.GetStatus() == Queue.QueueItemStatus.Failed);
            Assert.Equal(Localization.LocalizationHelper.GetString("Imported0Study", 1), importer.GetStatusDescription());
        }

        /// <summary>Runs what opens modal forms over the wizard; each of type T is looked at, then closed.</summary>
        private static void whileShown<T>(Action open, Action<T> look) where T : Form
        {
            using (Timer timer = new Timer() { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    T shown = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && !(f is DicomizeForm));
                    if (shown == null)
                        return;
                    look(shown);
                    shown.Close();
                };
                timer.Start();
                open();
            }
        }

        /// <summary>The new study page's patient, then the files on the new series page.</summary>
        private static void newStudy(FileContainerDicomizeContentPage wizard, string patientId, params string[] files)
        {
            Button next = field<Button>(wizard, "nextButton");
            next.PerformClick();
            FileNewStudyDicomizeContentPage study = field<FileNewStudyDicomizeContentPage>(wizard, "fileNewStudyContent");
            field<TextBox>(study, "lastNameTextBox").Text = "Dicomized";
            field<TextBox>(study, "patientIdTextBox").Text = patientId;
            next.PerformClick();
            field<FileNewSeriesDicomizeContentPage>(wizard, "fileNewSeriesContent").AddFiles(files);
        }

        /// <summary>dcmdump of every file the local store holds.</summary>
        private static string[] storedDumps()
        {
            string db = ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath;
            return Directory.GetFiles(db, "*", SearchOption.AllDirectories).Where(f => Path.GetFileName(f) != "reviewer.db")
                .Select(f => Part008MediaTests.Run(db, "dcmdump", "\"" + f + "\"")).ToArray();
        }

        private string source(string name)
        {
            string path = Path.Combine(m_Dir, name);
            switch (Path.GetExtension(name))
            {
                case ".txt": File.WriteAllText(path, "Findings: none.\n"); break;
                case ".rtf": case ".xyz": File.WriteAllText(path, "{\\rtf1 Letter}"); break;
                case ".pdf": File.WriteAllText(path, Part016CommonTests.Pdf); break;
                case ".tif": Assert.Equal(0, NetworkFixture.Run("convert", "-size 40x30 xc:blue xc:red xc:green \"" + path + "\"")); break;   // three pages
                case ".jp2": Assert.Equal(0, NetworkFixture.Run("convert", "-size 40x30 xc:blue -depth 8 \"" + path + "\"")); break;
                default: Assert.Equal(0, NetworkFixture.Run("convert", "-size 40x30 xc:blue \"" + path + "\"")); break;
            }
            return path;
        }

        [Fact]
        public void DicomizesBmpTiffTextAndPdfIntoTheLocalStore()
        {
            withLocal((container, local) =>
            {
                dicomize(local, wizard => newStudy(wizard, "DZ1", source("a.bmp"), source("b.tif"), source("c.txt"), source("d.pdf")));
                string[] dumps = storedDumps();
                Assert.Equal(4, dumps.Length);
                Assert.All(dumps, d => Assert.Contains("[DZ1]", d));
                Assert.All(dumps, d => Assert.Contains("SecondaryCapture", d));
                // The PDF's page (100 by 200 points) as an image; the BMP and TIFF as they are; the text drawn as an image.
                Assert.Single(dumps, d => d.Contains("(0028,0010) US 200") && d.Contains("(0028,0011) US 100"));
                Assert.Equal(2, dumps.Count(d => d.Contains("(0028,0010) US 30") && d.Contains("(0028,0011) US 40")));
                // Each page of the three-page TIFF is a frame.
                Assert.Single(dumps, d => d.Contains("(0028,0008) IS [3]"));
            });
        }

        [Fact]
        public void WizardButtonsLieWithinTheForm()
        {
            withLocal((container, local) => dicomize(local, wizard =>
            {
                newStudy(wizard, "DZ6", source("a.png"));
                // On the last page Back, Finish and Cancel show, each inside every control that holds it, up to the form.
                foreach (string name in new[] { "backButton", "nextButton", "cancelButton" })
                    for (Control c = field<Button>(wizard, name); !(c is Form); c = c.Parent)
                        Assert.True(c.Visible && c.Parent.ClientRectangle.Contains(c.Bounds), name + ": " + c.Name + " " + c.Bounds + " outside " + c.Parent.ClientRectangle);
            }));
        }

        [Fact]
        public void StoredStudyIsFoundInTheLocalStudiesAndViewed()
        {
            withLocal((container, local) =>
            {
                dicomize(local, wizard => newStudy(wizard, "DZ2", source("a.png")));
                // The finished import searches the local studies again (today's, as the page starts).
                DicomSearchResultPanel results = field<DicomSearchResultPanel>(local, "mainDicomSearchResultPanel");
                Part015ViewTests.waitFor(() => results.GetStudies().Count == 1);
                Assert.Equal("DZ2", results.GetStudies()[0].Patient.GetPatientID());

                field<ReviewerStudyListView>(results, "studyListView").Items[0].Selected = true;
                call(local, "viewReviewerToolStripButton_Click", local, EventArgs.Empty);
                Part015ViewTests.waitFor(() => container.ActiveImageViewer != null && container.ActiveImageViewer.DicomView.Image != null);
                Assert.Equal("DZ2", container.Studies.Single().Patient.GetPatientID());
            });
        }

        [Fact]
        public void PreviewShowsTheAddedImage()
        {
            withLocal((container, local) => dicomize(local, wizard =>
            {
                newStudy(wizard, "DZ4", source("a.jpg"));
                FileNewSeriesDicomizeContentPage series = field<FileNewSeriesDicomizeContentPage>(wizard, "fileNewSeriesContent");
                ListView files = field<ListView>(series, "fileListView");
                Assert.Single(files.LargeImageList.Images);   // the file's thumbnail
                files.Items[0].Selected = true;
                System.Drawing.Image shown = null;
                whileShown<DicomizeHelpers.ImagePreviewForm>(() => call(series, "previewButton_Click", series, EventArgs.Empty), preview => shown = field<PictureBox>(preview, "previewPictureBox").Image);
                // The blue picture, drawn to the preview's size.
                System.Drawing.Color middle = ((System.Drawing.Bitmap)shown).GetPixel(shown.Width / 2, shown.Height / 2);
                Assert.True(middle.B > 200 && middle.R < 50, middle.ToString());
            }));
        }

        [Fact]
        public void JpegTwoThousandThumbnailShowsThePicture()
        {
            withLocal((container, local) => dicomize(local, wizard =>
            {
                newStudy(wizard, "DZ7", source("a.jp2"));
                ImageList thumbnails = field<ListView>(field<FileNewSeriesDicomizeContentPage>(wizard, "fileNewSeriesContent"), "fileListView").LargeImageList;
                // The blue picture, 8 bits a sample, windowed by the range its decoding found.
                System.Drawing.Color middle = ((System.Drawing.Bitmap)thumbnails.Images[0]).GetPixel(32, 32);
                Assert.True(middle.B > 200 && middle.R < 50, middle.ToString());
            }));
        }

        [Fact]
        public void NewSeriesIsAddedToAnExistingLocalStudy()
        {
            withLocal((container, local) =>
            {
                dicomize(local, wizard => newStudy(wizard, "DZ3", source("a.png")));
                DicomSearchResultPanel results = field<DicomSearchResultPanel>(local, "mainDicomSearchResultPanel");
                Part015ViewTests.waitFor(() => results.GetStudies().Count == 1);
                field<ReviewerStudyListView>(results, "studyListView").Items[0].Selected = true;
                // With a study selected the options page offers a new series for it.
                dicomize(local, wizard =>
                {
                    field<Button>(wizard, "nextButton").PerformClick();
                    field<FileNewSeriesDicomizeContentPage>(wizard, "fileNewSeriesContent").AddFiles(new[] { source("b.bmp") });
                });
                string[] dumps = storedDumps();
                Assert.Equal(2, dumps.Length);
                Func<string, string, string> value = (dump, tag) => dump.Split('\n').Single(line => line.StartsWith(tag));
                Assert.Equal(value(dumps[0], "(0020,000d)"), value(dumps[1], "(0020,000d)"));
                Assert.NotEqual(value(dumps[0], "(0020,000e)"), value(dumps[1], "(0020,000e)"));
                Assert.All(dumps, d => Assert.Contains("[DZ3]", d));
            });
        }

        [Fact]
        public void NewStudyTakesAWorklistEntry()
        {
            // wlmscpfs serves the worklist files in the folder named after its AE title.
            string dir = Directory.CreateDirectory(Path.Combine(m_Net.Root, "dzwl", "WLMSCP")).FullName;
            File.WriteAllText(Path.Combine(dir, "lockfile"), "");
            string dump = Path.Combine(dir, "1.txt");
            // wlmscpfs serves only entries that hold the attributes a worklist needs.
            File.WriteAllText(dump, "(0008,0050) SH [ACC017]\n(0010,0010) PN [Work^List]\n(0010,0020) LO [WL017]\n(0020,000d) UI [1.2.826.0.1.3680043.9.7.17]\n" +
                "(0032,1032) PN\n(0032,1060) LO [Photo]\n(0040,1001) SH [RP17]\n(0040,1003) SH\n(0040,0100) SQ\n(fffe,e000) -\n(0008,0060) CS [XC]\n(0040,0001) AE [STATION]\n" +
                "(0040,0002) DA [" + DateTime.Today.ToString("yyyyMMdd") + "]\n(0040,0003) TM [0900]\n(0040,0006) PN\n(0040,0007) LO [Photo]\n(0040,0009) SH [SPS17]\n" +
                "(0040,0010) SH\n(0040,0011) SH\n(0040,0012) LO\n(0040,0400) LT\n(fffe,e00d) -\n(fffe,e0dd) -\n");
            Assert.Equal(0, NetworkFixture.Run("dump2dcm", "\"" + dump + "\" \"" + Path.Combine(dir, "1.wl") + "\""));
            int port = NetworkFixture.FreePort();
            using (NetworkFixture.Peer("wlmscpfs", "-dfp \"" + Path.GetDirectoryName(dir) + "\" " + port, port))
            withLocal((container, local) =>
            {
                Configuration.Application.DicomDeviceConfiguration device = new Configuration.Application.DicomDeviceConfiguration() { Name = "wlmscp " + port, Host = "127.0.0.1", Port = port, AeTitle = "WLMSCP", IsModalityWorklist = true };
                ConfigurationManager.AppConfig.Devices.Add(device);
                ConfigurationManager.AppConfig.DicomizeConfig.UseWorklistModality = true;
                try
                {
                    dicomize(local, wizard =>
                    {
                        Button next = field<Button>(wizard, "nextButton");
                        next.PerformClick();
                        field<Button>(field<FileNewStudyDicomizeContentPage>(wizard, "fileNewStudyContent"), "worklistButton").PerformClick();
                        // No entry picked: Next stays off.
                        Assert.False(next.Enabled);
                        Control page = field<Control>(field<FileWorklistSelectDicomizeContentPage>(wizard, "fileWorklistSelectContent"), "worklistQueryContentPage");
                        ((ComboBox)field<Control>(page, "worklistComboBox")).SelectedItem = device;
                        field<TextBox>(page, "patientIdTextBox").Text = "WL017";
                        call(page, "searchButton_Click", page, EventArgs.Empty);
                        DicomWorklistListView list = field<DicomWorklistListView>(page, "searchResultsDicomWorklistListView");
                        Part015ViewTests.waitFor(() => list.Items.Count == 1);
                        list.Items[0].Selected = true;
                        Assert.True(next.Enabled);
                        next.PerformClick();
                        field<FileNewSeriesDicomizeContentPage>(wizard, "fileNewSeriesContent").AddFiles(new[] { source("a.png") });
                    });
                }
                finally
                {
                    ConfigurationManager.AppConfig.Devices.Remove(device);
                    ConfigurationManager.AppConfig.DicomizeConfig.UseWorklistModality = false;
                }
                string stored = storedDumps().Single();
                Assert.Contains("[WL017]", stored);
                Assert.Contains("[Work^List]", stored);
                Assert.Contains("[ACC017]", stored);
                Assert.Contains("[1.2.826.0.1.3680043.9.7.17]", stored);
                Assert.Contains("(0008,0060) CS [XC]", stored);   // the entry's modality, as configured
            });
        }

        [Fact]
        public void FilesNoConverterTakesAreRefusedWithTheirMessage()
        {
            withLocal((container, local) => dicomize(local, wizard =>
            {
                newStudy(wizard, "DZ5");
                FileNewSeriesDicomizeContentPage series = field<FileNewSeriesDicomizeContentPage>(wizard, "fileNewSeriesContent");
                List<string> shown = new List<string>();
                // No word-processing layout here (the Aspose.Words stand-in refuses it); no converter at all for .xyz.
                // Mono's message box draws its text itself, from a field of its own.
                whileShown<Form>(() => series.AddFiles(new[] { source("letter.rtf"), source("data.xyz") }),
                    box => shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)));
                Assert.False(field<Button>(wizard, "nextButton").Enabled);
                Assert.Contains("Cannot convert file", shown[0]);
                Assert.Contains("unsupported type", shown[1]);
                // The wizard finishes with a file that converts.
                series.AddFiles(new[] { source("a.png") });
            }));
        }
    }
}
