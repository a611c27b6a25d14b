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

        public Part015DicomizeTests(NetworkFixture net)
        {
            m_Net = net;
        }

        public void Dispose()
        {
            m_View.Dispose();
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        private static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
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
                case ".pdf": File.WriteAllText(path, Part016CommonTests.Pdf); break;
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
                // The PDF's page (100 by 200 points) as an image; the text drawn as one.
                Assert.Single(dumps, d => d.Contains("(0028,0010) US 200") && d.Contains("(0028,0011) US 100"));
                Assert.Single(dumps, d => d.Contains("(0028,0010) US 13"));
            });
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
                field<ListView>(series, "fileListView").Items[0].Selected = true;
                System.Drawing.Image shown = null;
                int ticks = 0;
                using (Timer timer = new Timer() { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        DicomizeHelpers.ImagePreviewForm preview = Application.OpenForms.OfType<DicomizeHelpers.ImagePreviewForm>().FirstOrDefault();
                        if (preview != null && ((shown = field<PictureBox>(preview, "previewPictureBox").Image) != null || ++ticks > 50))
                            preview.Close();
                    };
                    timer.Start();
                    call(series, "previewButton_Click", series, EventArgs.Empty);
                }
                // The blue picture, drawn to the preview's size.
                System.Drawing.Color middle = ((System.Drawing.Bitmap)shown).GetPixel(shown.Width / 2, shown.Height / 2);
                Assert.True(middle.B > 200 && middle.R < 50, middle.ToString());
            }));
        }
    }
}
