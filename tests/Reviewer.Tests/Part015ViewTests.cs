using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Common.Utility;
using Reviewer.Controls;
using Reviewer.Controls.StudyView;
using Reviewer.Controls.StudyView.SeriesView.ImageView;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 015, viewing and the study explorer: DICOM files made with dcmtk's dump2dcm, opened by
    /// the main window behind the licence check (a trial record of the test's own), and worked
    /// through the main window's toolbar and the study container as the program joins them.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015ViewTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "Part015View-" + Guid.NewGuid().ToString("N"));

        public Part015ViewTests()
        {
            Part007Global.Start();
            Directory.CreateDirectory(m_Dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m_Dir, "local"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m_Dir, "roaming"));
            // A trial record held in memory only: nothing is written, so no record stays behind.
            InstallationInfo info = InstallationInfo.CreateNew();
            info.SetProductCode(0xA0300000);   // product A, Administrator edition, not activated
            info.SetInstallDate(DateTime.Now);
            setInstallation(info);
        }

        public void Dispose()
        {
            setInstallation(null);
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        private static void setInstallation(InstallationInfo info)
        {
            typeof(ActivationManager).GetField("_installationInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, info);
            typeof(ActivationManager).GetField("_activationInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>A 16-bit CT image with rescale (HU = value - 1024), 64x64, a ramp.</summary>
        private string makeCT(string name)
        {
            string raw = Path.Combine(m_Dir, name + ".raw");
            byte[] pixels = new byte[64 * 64 * 2];
            for (int i = 0; i < 64 * 64; i++)
                BitConverter.GetBytes((ushort)(i % 64 * 40)).CopyTo(pixels, i * 2);
            File.WriteAllBytes(raw, pixels);
            return dump2dcm(name,
                "(0008,0016) UI =CTImageStorage\n(0008,0018) UI [1.2.826.0.1.3680043.2.1143.15.1]\n(0008,0060) CS [CT]\n" +
                "(0010,0010) PN [Doe^John]\n(0010,0020) LO [PID015]\n(0008,0020) DA [20240301]\n(0008,1030) LO [Head]\n" +
                "(0020,000d) UI [1.2.826.0.1.3680043.2.1143.15]\n(0020,000e) UI [1.2.826.0.1.3680043.2.1143.15.2]\n" +
                "(0020,0013) IS [1]\n(0028,0002) US 1\n(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 64\n(0028,0011) US 64\n" +
                "(0028,0030) DS [0.5\\0.5]\n(0028,0100) US 16\n(0028,0101) US 16\n(0028,0102) US 15\n(0028,0103) US 0\n" +
                "(0028,1050) DS [40]\n(0028,1051) DS [400]\n(0028,1052) DS [-1024]\n(0028,1053) DS [1]\n(7fe0,0010) OW =" + raw + "\n");
        }

        private string dump2dcm(string name, string dump)
        {
            string text = Path.Combine(m_Dir, name + ".txt");
            string path = Path.Combine(m_Dir, name + ".dcm");
            File.WriteAllText(text, dump);
            using (Process p = Process.Start(new ProcessStartInfo("dump2dcm", text + " " + path) { UseShellExecute = false }))
                p.WaitForExit();
            Assert.True(File.Exists(path));
            return path;
        }

        internal static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>What ApplicationInstance.OnStartup and OnCreateMainForm run, then the files as a launch's arguments.</summary>
        internal void withMainForm(string[] args, Action<MainForm, StudyContainer> job)
        {
            typeof(Program).GetMethod("InitializeLorbeRio", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            ReviewerGlobal.Start();
            // The local study store in the test's own folder.
            Configuration.ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath = Directory.CreateDirectory(Path.Combine(m_Dir, "db")).FullName;
            Common.Storage.StorageManager.Reset();
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Application.DoEvents();
                    form.SetCurrentArguments(args);
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    job(form, field<StudyContainer>(form, "studyContainer"));
                    form.Close();
                }
            }
            finally
            {
                ReviewerGlobal.Stop();
            }
        }

        /// <summary>Runs a handler of the main window as its menu or toolbar item does.</summary>
        internal static void click(MainForm form, string handler)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Pumps messages until the condition holds (images load on a thread of their own).</summary>
        internal static void waitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        [Fact]
        public void OpensFilesGivenToTheProgramAndShowsTheImage()
        {
            string ct = makeCT("ct");
            string notDicom = Path.Combine(m_Dir, "notes.txt");
            File.WriteAllText(notDicom, "not a DICOM file");
            withMainForm(new[] { ct, notDicom }, (form, container) =>
            {
                // The text file is passed over; the CT becomes one study with its image shown.
                Assert.Single(container.Studies);
                Assert.Equal("Head", container.Studies[0].GetFirst_StudyDescription(string.Empty));
                waitFor(() => container.ActiveImageViewer != null && container.ActiveImageViewer.DicomView.Image != null);
                ImageViewer viewer = container.ActiveImageViewer;
                Assert.Equal(40.0, viewer.WindowLevelCenter);
                Assert.Equal(400.0, viewer.WindowLevelWidth);
            });
        }

        [Fact]
        public void ToolbarWindowsZoomsRotatesInvertsAndResetsTheImage()
        {
            withMainForm(new[] { makeCT("ct") }, (form, container) =>
            {
                waitFor(() => container.ActiveImageViewer != null && container.ActiveImageViewer.DicomView.Image != null);
                ImageViewer viewer = container.ActiveImageViewer;

                click(form, "displayInvertColorsReviewerToolStripButton_Click");
                Assert.True(viewer.InvertColors);
                click(form, "displayRotateRightReviewerToolStripButton_Click");
                Assert.Equal(90.0, viewer.ImageRotation);
                click(form, "imageZoom200ReviewerToolStripMenuItem_Click");
                Assert.Equal(2.0, viewer.ImageScaleValue);

                click(form, "displayResetImageReviewerToolStripButton_Click");
                Assert.False(viewer.InvertColors);
                Assert.Equal(0.0, viewer.ImageRotation);
                Assert.Equal(40.0, viewer.WindowLevelCenter);
            });
        }
    
        /// <summary>A press, drag and release of the left button on the image, as the mouse gives them.</summary>
        private static void drag(Control view, System.Drawing.Point from, System.Drawing.Point to)
        {
            foreach (var step in new[] { Tuple.Create("OnMouseDown", from), Tuple.Create("OnMouseMove", to), Tuple.Create("OnMouseUp", to) })
                typeof(Control).GetMethod(step.Item1, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, step.Item2.X, step.Item2.Y, 0) });
            Application.DoEvents();
        }

        [Fact]
        public void MeasuresALineInMillimetresFromThePixelSpacingAndClearsIt()
        {
            withMainForm(new[] { makeCT("ct") }, (form, container) =>
            {
                waitFor(() => container.ActiveImageViewer != null && container.ActiveImageViewer.DicomView.Image != null);
                LorbeRio.Display.DicomViewGDI view = container.ActiveImageViewer.DicomView;
                click(form, "functionsAnnotationsLineReviewerToolStripMenuItem_Click");   // the line tool draws measured lines
                System.Drawing.Point center = new System.Drawing.Point(view.ClientSize.Width / 2, view.ClientSize.Height / 2);
                drag(view, new System.Drawing.Point(center.X - 20, center.Y), new System.Drawing.Point(center.X + 20, center.Y));

                Func<LorbeRio.Display.Annotations.MeasuredLineAnnotation> lineNearCenter = () => Enumerable.Range(-10, 21)
                    .Select(dy => view.FindSelectableObject(new LorbeRio.Display.GraphicTypes.ScreenPointF(new System.Drawing.Point(center.X, center.Y + dy))))
                    .OfType<LorbeRio.Display.Annotations.MeasuredLineAnnotation>().FirstOrDefault();
                var line = lineNearCenter();
                Assert.NotNull(line);
                Assert.Equal(Localization.LocalizationHelper.GetString("MM"), line.Units);
                Assert.Equal(0.5f, line.UnitsX);

                click(form, "functionsAnnotationsClearAllReviewerToolStripMenuItem_Click");
                Assert.Null(lineNearCenter());
            });
        }

        /// <summary>An RGB ultrasound cine of three 16x16 frames, each a grey level of its own.</summary>
        private string makeUS(string name)
        {
            string raw = Path.Combine(m_Dir, name + ".raw");
            byte[] pixels = new byte[3 * 16 * 16 * 3];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = (byte)(i / (16 * 16 * 3) * 100);
            File.WriteAllBytes(raw, pixels);
            return dump2dcm(name,
                "(0008,0016) UI =UltrasoundMultiframeImageStorage\n(0008,0018) UI [1.2.826.0.1.3680043.2.1143.16.1]\n(0008,0060) CS [US]\n" +
                "(0010,0020) LO [PID016]\n(0008,1030) LO [Cine]\n(0020,000d) UI [1.2.826.0.1.3680043.2.1143.16]\n(0020,000e) UI [1.2.826.0.1.3680043.2.1143.16.2]\n" +
                "(0028,0002) US 3\n(0028,0004) CS [RGB]\n(0028,0006) US 0\n(0028,0008) IS [3]\n(0028,0010) US 16\n(0028,0011) US 16\n" +
                "(0028,0100) US 8\n(0028,0101) US 8\n(0028,0102) US 7\n(0028,0103) US 0\n(7fe0,0010) OB =" + raw + "\n");
        }

        [Fact]
        public void CineStepsPlaysAndLaysOutTheFramesOfAMultiFrameImage()
        {
            // The flag is static and an earlier test's window set it on closing; while it is set, cine does not run.
            MainForm.Shutdown = false;
            withMainForm(new[] { makeUS("us") }, (form, container) =>
            {
                waitFor(() => container.ActiveImageViewer != null && container.ActiveImageViewer.DicomView.Image != null);
                Assert.Equal(3, container.FrameCount);
                int first = container.ActiveImageViewer.ImageFrameNumber;
                click(form, "navigationNextImageReviewerToolStripButton_Click");
                waitFor(() => container.ActiveImageViewer.ImageFrameNumber == first + 1);

                click(form, "cinePlayPauseReviewerToolStripButton_Click");
                Assert.Equal(CinePlayModes.Running, container.CinePlayMode);
                // The screen under the playing view shows the frames in turn: the first black, the others white.
                LorbeRio.Display.DicomViewGDI cine = container.ActiveSeriesViewer.GetAllChildImageViewers()[0].DicomView;
                System.Drawing.Point centre = cine.PointToScreen(new System.Drawing.Point(cine.Width / 2, cine.Height / 2));
                var seen = new System.Collections.Generic.HashSet<int>();
                using (var screen = new System.Drawing.Bitmap(1, 1))
                using (var g = System.Drawing.Graphics.FromImage(screen))
                    for (int i = 0; i < 60 && seen.Count < 2; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(25);
                        g.CopyFromScreen(centre, System.Drawing.Point.Empty, screen.Size);
                        seen.Add(screen.GetPixel(0, 0).R / 128);
                    }
                Assert.Equal(2, seen.Count);
                click(form, "cinePlayPauseReviewerToolStripButton_Click");
                Assert.Equal(CinePlayModes.Paused, container.CinePlayMode);

                // The rate steps up by a quarter and its button puts the default (16) back; the loop toggles to one way.
                click(form, "cineFpsReviewerToolStripButton_Click");
                click(form, "cineIncreaseSpeedReviewerToolStripButton_Click");
                Assert.Equal(20.0, container.CineFramesPerSec);
                click(form, "cineFpsReviewerToolStripButton_Click");
                Assert.Equal(16.0, container.CineFramesPerSec);
                CineLoopModes loop = container.ActiveSeriesViewer.CineLoopMode;
                click(form, "cineLoopBackAndForthReviewerToolStripButton_Click");
                Assert.NotEqual(loop, container.ActiveSeriesViewer.CineLoopMode);
                click(form, "cineStopReviewerToolStripButton_Click");
                Assert.Equal(CinePlayModes.Stopped, container.CinePlayMode);

                click(form, "displayLayout2x2ReviewerToolStripMenuItem_Click");
                Assert.Equal(4, container.ActiveSeriesViewer.GetAllChildImageViewers().Length);
            });
        }

        /// <summary>The local studies page's search, as its search button runs it, over all dates, with a patient name (empty: all).</summary>
        internal static System.Collections.Generic.List<Common.IOD.ReviewerStudy> searchLocal(StudyExplorerContentPages.LocalExplorerContentPage page, string patientName)
        {
            DicomSearchPanel search = field<DicomSearchPanel>(page, "mainDicomSearchPanel");
            field<TextBox>(search, "patientNameTextBox").Text = patientName;
            field<ComboBox>(search, "studyDateRangeComboBox").SelectedIndex = 5;   // all dates (it starts at today)
            DicomSearchResultPanel results = field<DicomSearchResultPanel>(page, "mainDicomSearchResultPanel");
            results.StudyEmptyMessage = "searching";
            page.GetType().GetMethod("doSearch", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);
            waitFor(() => !field<bool>(page, "querying"));
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }   // the results are handed to the page by BeginInvoke
            return results.GetStudies();
        }

        [Fact]
        public void ExplorerBrowsesAFolderImportsItFindsAndDeletesItInTheLocalStudies()
        {
            string folder = Path.Combine(m_Dir, "disc");
            Directory.CreateDirectory(folder);
            File.Move(makeCT("ct"), Path.Combine(folder, "ct.dcm"));
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "not a DICOM file");
            withMainForm(new string[0], (form, container) =>
            {
                StudyExplorerForm explorer = field<StudyExplorerForm>(form, "studyExporerForm");
                StudyExplorerContentPages.DirectoryExplorerContentPage browse = field<StudyExplorerContentPages.DirectoryExplorerContentPage>(explorer, "browseTabContent");
                StudyExplorerContentPages.LocalExplorerContentPage local = field<StudyExplorerContentPages.LocalExplorerContentPage>(explorer, "localTabContent");
                Assert.Empty(searchLocal(local, ""));

                // The folder lists its one study; the text file is passed over.
                browse.SetDisplayTextPath(folder);
                browse.UpdatePage();
                DicomSearchResultPanel found = field<DicomSearchResultPanel>(browse, "mainDicomSearchResultPanel");
                waitFor(() => found.GetStudies().Count == 1);
                Assert.Equal("Head", found.GetStudies()[0].GetFirst_StudyDescription(string.Empty));

                // Imported into the local store, as the import button queues it.
                Importers.StudyImporter importer = new Importers.StudyImporter(found.GetStudies(), Common.Storage.StorageManager.LocalDataStore);
                importer.Run();
                Assert.Equal(Queue.QueueItemStatus.Complete, importer.GetStatus());

                Assert.Empty(searchLocal(local, "Nobody"));
                Assert.Single(searchLocal(local, "Doe*"));

                // Deleted from the local studies, as the delete button does with the selected study.
                Configuration.ConfigurationManager.UserConfig.DisplayConfig.ShowDeleteConfirmation = false;
                field<ReviewerStudyListView>(field<DicomSearchResultPanel>(local, "mainDicomSearchResultPanel"), "studyListView").Items[0].Selected = true;
                local.GetType().GetMethod("DeleteStudies", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(local, null);
                Assert.Empty(searchLocal(local, ""));
            });
        }
    }
}
