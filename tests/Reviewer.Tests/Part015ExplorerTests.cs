using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Reviewer.Common.IOD;
using Reviewer.Controls;
using Reviewer.Queue;
using Reviewer.StudyExplorerContentPages;
using Xunit;
using static Reviewer.Tests.Part015ViewTests;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 015, the study explorer as the main window opens it: a DICOMDIR (dcmmkdir) browsed,
    /// viewed and imported; the local studies searched, viewed, a series deleted and the index
    /// rebuilt; the progress queue. The main window starts behind the licence check as
    /// Part015ViewTests starts it.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015ExplorerTests : IDisposable
    {
        private readonly Part015ViewTests m_View = new Part015ViewTests();
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "Part015Explorer-" + Guid.NewGuid().ToString("N"));

        public Part015ExplorerTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            m_View.Dispose();
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        private static void call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
            Application.DoEvents();
        }

        /// <summary>An 8x8 image of the patient, study, series and instance numbers given (UIDs made from them), written by dump2dcm in explicit little endian.</summary>
        private string image(string path, string patient, string date, string modality, int study, int series, int instance)
        {
            string raw = Path.Combine(m_Dir, "px.raw");
            File.WriteAllBytes(raw, new byte[8 * 8 * 2]);
            string uid = "1.2.826.0.1.3680043.2.1143.77." + study;
            string dump = Path.Combine(m_Dir, "dump.txt");
            File.WriteAllText(dump, "(0008,0016) UI =SecondaryCaptureImageStorage\n(0008,0018) UI [" + uid + "." + series + "." + instance + "]\n" +
                "(0008,0020) DA [" + date + "]\n(0008,0030) TM [101010]\n(0008,0050) SH [ACC" + study + "]\n(0008,0060) CS [" + modality + "]\n" +
                "(0008,1030) LO [Study" + study + "]\n(0010,0010) PN [" + patient + "^Pat]\n(0010,0020) LO [PID" + study + "]\n" +
                "(0020,000d) UI [" + uid + "]\n(0020,000e) UI [" + uid + "." + series + "]\n(0020,0010) SH [" + study + "]\n(0020,0011) IS [" + series + "]\n" +
                "(0020,0013) IS [" + instance + "]\n(0028,0002) US 1\n(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 8\n(0028,0011) US 8\n" +
                "(0028,0100) US 16\n(0028,0101) US 16\n(0028,0102) US 15\n(0028,0103) US 0\n(7fe0,0010) OW =" + raw + "\n");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Assert.Equal(0, NetworkFixture.Run("dump2dcm", "+te \"" + dump + "\" \"" + path + "\""));
            return path;
        }

        /// <summary>Two patients' studies in a folder: study 1 (CT, 2024-03-01) of two series, study 2 (MR, 2023-05-10) of one.</summary>
        private string disc()
        {
            string folder = Path.Combine(m_Dir, "disc");
            image(Path.Combine(folder, "IMAGES", "IM1"), "Doe", "20240301", "CT", 1, 1, 1);
            image(Path.Combine(folder, "IMAGES", "IM2"), "Doe", "20240301", "CT", 1, 2, 1);
            image(Path.Combine(folder, "IMAGES", "IM3"), "Roe", "20230510", "MR", 2, 1, 1);
            return folder;
        }

        private static StudyExplorerForm explorer(MainForm form)
        {
            return field<StudyExplorerForm>(form, "studyExporerForm");
        }

        private static DicomSearchResultPanel results(Control page)
        {
            return field<DicomSearchResultPanel>(page, "mainDicomSearchResultPanel");
        }

        /// <summary>The page's study list, whose rows the user selects.</summary>
        private static ListView studyList(Control page)
        {
            return field<ListView>(results(page), "studyListView");
        }

        /// <summary>Shows the explorer's tab of the page, as a click on the tab does (its lists keep a selection on screen only).</summary>
        private static T tab<T>(MainForm form, string name) where T : Control
        {
            T page = field<T>(explorer(form), name);
            field<Crownwood.DotNetMagic.Controls.TabControl>(explorer(form), "tabControl").SelectedTab = (Crownwood.DotNetMagic.Controls.TabPage)page.Parent;
            Application.DoEvents();
            return page;
        }

        /// <summary>Browses the folder on the explorer's browse tab, waits for its studies.</summary>
        private static DirectoryExplorerContentPage browse(MainForm form, string folder, int studies)
        {
            DirectoryExplorerContentPage page = tab<DirectoryExplorerContentPage>(form, "browseTabContent");
            page.SetDisplayTextPath(folder);
            page.UpdatePage();
            Part015ViewTests.waitFor(() => results(page).GetStudies().Count == studies && !field<bool>(page, "searching"));
            Application.DoEvents();
            return page;
        }

        /// <summary>The local page's search as its button runs it; the fields named are set on the search panel first.</summary>
        private static List<ReviewerStudy> searchLocal(MainForm form, params string[] fieldsAndValues)
        {
            LocalExplorerContentPage page = tab<LocalExplorerContentPage>(form, "localTabContent");
            DicomSearchPanel search = field<DicomSearchPanel>(page, "mainDicomSearchPanel");
            call(search, "btnClearSettings_Click", search, EventArgs.Empty);
            field<ComboBox>(search, "studyDateRangeComboBox").SelectedItem = Localization.LocalizationHelper.GetString("DateRangeAllDates");
            for (int i = 0; i < fieldsAndValues.Length; i += 2)
            {
                Control control = field<Control>(search, fieldsAndValues[i]);
                if (control is DateTimePicker)
                    ((DateTimePicker)control).Value = DateTime.ParseExact(fieldsAndValues[i + 1], "yyyyMMdd", null);
                else if (control is ComboBox)
                    ((ComboBox)control).SelectedItem = Localization.LocalizationHelper.GetString(fieldsAndValues[i + 1]);
                else
                    control.Text = fieldsAndValues[i + 1];
            }
            call(page, "searchReviewerToolStripButton_Click", page, EventArgs.Empty);
            Part015ViewTests.waitFor(() => !field<bool>(page, "querying"));
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }   // handed over by BeginInvoke
            return results(page).GetStudies();
        }

        /// <summary>Runs a handler that opens a modal form; closes the form once the condition holds.</summary>
        private static void closingModal(Action handler, Func<bool> done)
        {
            using (Timer timer = new Timer() { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (box != null && done())
                        box.Close();
                };
                timer.Start();
                handler();
            }
        }

        [Fact]
        public void BrowsesADicomDirListsItsPatientsStudiesAndSeriesViewsAndImportsThem()
        {
            string folder = disc();
            Assert.Equal(0, NetworkFixture.Run("dcmmkdir", "+r +id \"" + folder + "\" +D \"" + Path.Combine(folder, "DICOMDIR") + "\" IMAGES"));
            // A file the DICOMDIR does not list is not shown from a disc that has one.
            image(Path.Combine(folder, "OTHER", "IM9"), "Extra", "20240301", "CT", 9, 1, 1);
            m_View.withMainForm(new string[0], (form, container) =>
            {
                // With no study open, the toolbar's explorer button shows the explorer as the one tab of the study area.
                call(form, "standardStudyExplorerReviewerToolStripButton_Click", form, EventArgs.Empty);
                Assert.Same(explorer(form), container.ActiveLeaf.TabPages.Cast<Crownwood.DotNetMagic.Controls.TabPage>().Single().Control);
                DirectoryExplorerContentPage page = field<DirectoryExplorerContentPage>(explorer(form), "browseTabContent");
                page.Browser.DcmDirReadMode = Common.IO.DicomDirReadMode.UseIfAvailable;   // as the explorer's disc and drive tabs read
                browse(form, folder, 2);
                List<ReviewerStudy> studies = results(page).GetStudies().OrderBy(s => s.GetFirst_StudyDescription(string.Empty)).ToList();
                Assert.Equal(new[] { "Pat Doe", "Pat Roe" }, studies.Select(s => s.Patient.PatientsName.ToString()));
                Assert.Equal(new[] { 2, 1 }, studies.Select(s => s.Series.Count));

                // Viewed in the main window, as the study's double-click opens it.
                studyList(page).Items.Cast<ListViewItem>().First(i => (ReviewerStudy)i.Tag == studies[0]).Selected = true;
                call(page, "doView", true);
                Part015ViewTests.waitFor(() => container.Studies.Length == 1);
                Assert.Equal("Study1", container.Studies[0].GetFirst_StudyDescription(string.Empty));

                // Imported into the local studies.
                Configuration.ConfigurationManager.UserConfig.DisplayConfig.ShowImportConfirmation = false;
                call(page, "importReviewerToolStripButton_Click", page, EventArgs.Empty);
                Part015ViewTests.waitFor(() => searchLocal(form).Count == 1);
                Assert.Equal(2, searchLocal(form, "patientIdTextBox", "PID1")[0].Series.Count);
            });
        }

        /// <summary>The disc's studies browsed and imported into the local studies, as the browse tab's import button does with all of them selected.</summary>
        private void importDisc(MainForm form)
        {
            DirectoryExplorerContentPage page = browse(form, disc(), 2);
            foreach (ListViewItem item in studyList(page).Items)
                item.Selected = true;
            Configuration.ConfigurationManager.UserConfig.DisplayConfig.ShowImportConfirmation = false;
            call(page, "importReviewerToolStripButton_Click", page, EventArgs.Empty);
            Part015ViewTests.waitFor(() => searchLocal(form).Count == 2);
        }

        /// <summary>Selects the study's row, then the series' row (the series list showing the selected study's series).</summary>
        private static void select(Control page, int study, int series)
        {
            ListView studies = studyList(page);
            studies.SelectedItems.Clear();
            studies.Items.Cast<ListViewItem>().First(i => ((ReviewerStudy)i.Tag).GetFirst_StudyDescription(string.Empty) == "Study" + study).Selected = true;
            Application.DoEvents();
            if (series == 0)
                return;
            ListView list = field<ListView>(results(page), "seriesListView");
            list.Items.Cast<ListViewItem>().First(i => ((ReviewerSeries)i.Tag).GetFirst_SeriesNumber(string.Empty) == series.ToString()).Selected = true;
            results(page).ActiveControl = list;   // a click on the series list gives it the focus
            Application.DoEvents();
        }

        [Fact]
        public void SearchesLocalStudiesByIdDatesModalityAndAccessionViewsASeriesAndDeletesIt()
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                importDisc(form);
                Func<List<ReviewerStudy>, string> descriptions = list => string.Join(",", list.Select(s => s.GetFirst_StudyDescription(string.Empty)).OrderBy(d => d));
                Assert.Equal("Study2", descriptions(searchLocal(form, "patientIdTextBox", "PID2")));
                Assert.Equal("Study1", descriptions(searchLocal(form, "accessionTextBox", "ACC1")));
                Assert.Equal("Study2", descriptions(searchLocal(form, "modalityTextBox", "MR")));
                Assert.Equal("Study2", descriptions(searchLocal(form, "studyDateRangeComboBox", "DateRangeCustom", "studyFromDateTimePicker", "20230101", "studyToDateTimePicker", "20231231")));
                Assert.Empty(searchLocal(form, "studyDateRangeComboBox", "DateRangeCustom", "studyFromDateTimePicker", "20220101", "studyToDateTimePicker", "20221231"));

                // The second series of study 1 viewed alone, as the view button opens the selected series.
                LocalExplorerContentPage page = tab<LocalExplorerContentPage>(form, "localTabContent");
                Assert.Equal("Study1,Study2", descriptions(searchLocal(form)));
                select(page, 1, 2);
                call(page, "viewReviewerToolStripButton_Click", page, EventArgs.Empty);
                Part015ViewTests.waitFor(() => container.Studies.Length == 1);
                Assert.Equal("2", container.Studies[0].Series.Single().GetFirst_SeriesNumber(string.Empty));

                // The first series deleted (not its study): its file goes, the study keeps the other series.
                Configuration.ConfigurationManager.UserConfig.DisplayConfig.ShowDeleteConfirmation = false;
                select(page, 1, 1);
                string file = results(page).GetSelectedSeries().Single().Instances[0].DataPath;
                call(page, "deleteReviewerToolStripButton_Click", page, EventArgs.Empty);
                Part015ViewTests.waitFor(() => !File.Exists(file));
                ReviewerStudy study = searchLocal(form, "patientIdTextBox", "PID1").Single();
                Assert.Equal("2", study.Series.Single().GetFirst_SeriesNumber(string.Empty));
            });
        }

        [Fact]
        public void AnExplorerClosedWithItsWindowIsNotRebuiltWhenTheDevicesChange()
        {
            StudyExplorerForm closed = null;
            m_View.withMainForm(new string[0], (form, container) =>
            {
                call(form, "standardStudyExplorerReviewerToolStripButton_Click", form, EventArgs.Empty);
                closed = explorer(form);
            });
            Crownwood.DotNetMagic.Controls.TabControl tabs = field<Crownwood.DotNetMagic.Controls.TabControl>(closed, "tabControl");
            int count = tabs.TabPages.Count;
            // As the configuration form's OK saves a new query device.
            Configuration.Application.DicomDeviceConfiguration device = new Configuration.Application.DicomDeviceConfiguration() { Name = "qrscp", Host = "127.0.0.1", Port = 104, AeTitle = "QRSCP", IsQuerySCP = true };
            Configuration.ConfigurationManager.AppConfig.Devices.Add(device);
            try
            {
                Configuration.ConfigurationManager.SetConfig(Configuration.ConfigurationManager.AppConfig, null);
                Assert.Equal(count, tabs.TabPages.Count);
            }
            finally
            {
                Configuration.ConfigurationManager.AppConfig.Devices.Remove(device);
                Configuration.ConfigurationManager.SetConfig(Configuration.ConfigurationManager.AppConfig, null);
            }
        }

        [Fact]
        public void RebuildsTheLocalDatabaseFromItsFolder()
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                importDisc(form);
                // A file put into the database folder by hand is not in the index until it is rebuilt.
                string db = Configuration.ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath;
                image(Path.Combine(db, "extra", "IM9"), "Extra", "20240301", "CT", 9, 1, 1);
                Assert.Equal(2, searchLocal(form).Count);
                // A file that is no DICOM file there is passed over.
                File.WriteAllText(Path.Combine(db, "extra", "notes.txt"), "not a DICOM file");

                LocalExplorerContentPage page = tab<LocalExplorerContentPage>(form, "localTabContent");
                DatabaseRebuilder rebuilder = null;
                closingModal(() => call(page, "rebuildReviewerToolStripButton_Click", page, EventArgs.Empty),
                    () => (rebuilder = QueueManager.Instance.Items.OfType<DatabaseRebuilder>().Last()).GetStatus() == QueueItemStatus.Complete || rebuilder.GetStatus() == QueueItemStatus.Cancelled);
                Assert.Equal(QueueItemStatus.Complete, rebuilder.GetStatus());
                QueueManager.Instance.Items.Remove(rebuilder);
                Assert.Equal(new[] { "Study1", "Study2", "Study9" }, searchLocal(form).Select(s => s.GetFirst_StudyDescription(string.Empty)).OrderBy(d => d));
            });
        }

        private static IEnumerable<string> texts(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(texts(c)));
        }

        /// <summary>The progress queue, shown as its menu item shows it.</summary>
        private static ProgressForm progressQueue(MainForm form)
        {
            call(form, "progressQueueReviewerToolStripMenuItem_Click", form, EventArgs.Empty);
            return field<ProgressForm>(form, "progressForm");
        }

        private static ProgressItemContainer queueItems(ProgressForm queue)
        {
            return field<ProgressItemContainer>(queue, "progressItemContainer");
        }

        /// <summary>The texts the queue shows for the item.</summary>
        private static string shown(ProgressForm queue, IQueueItem item)
        {
            return string.Join(" ", texts(queueItems(queue).Controls.OfType<ProgressItem>().Single(p => p.Item == item)));
        }

        /// <summary>Selects the item in the queue, then presses the toolbar button.</summary>
        private static void click(ProgressForm queue, IQueueItem item, string button)
        {
            queueItems(queue).SelectedItem = item;
            call(queue, button, queue, EventArgs.Empty);
        }

        [Fact]
        public void ProgressQueueShowsAFailureRetriesItAndCancelsAQueuedItem()
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                ProgressForm queue = progressQueue(form);

                // A rebuild whose index file cannot be written (a folder stands in its place) fails, and says why.
                string folder = Path.Combine(m_Dir, "store");
                Directory.CreateDirectory(Path.Combine(folder, "reviewer.db"));
                Common.Storage.HashedDataStore store = new Common.Storage.HashedDataStore(folder);
                DatabaseRebuilder failing = new DatabaseRebuilder(store, folder);
                QueueManager.Instance.Items.Add(failing);
                Part015ViewTests.waitFor(() => failing.GetStatus() == QueueItemStatus.Failed && shown(queue, failing).Contains("Failed"));
                Assert.Contains(Localization.LocalizationHelper.GetString("Error0", "").Trim(), shown(queue, failing));
                Assert.Contains("reviewer.db", shown(queue, failing));

                // Retried once the way is clear, it completes.
                Directory.Delete(Path.Combine(folder, "reviewer.db"));
                click(queue, failing, "retryToolStripButton_Click");
                Part015ViewTests.waitFor(() => failing.GetStatus() == QueueItemStatus.Complete);

                // While one item runs (held at the store's lock), the next waits in the queue; cancelled there, it never runs.
                object storeLock = field<object>(store, "_syncRoot");
                DatabaseRebuilder running = new DatabaseRebuilder(store, folder), waiting = new DatabaseRebuilder(store, folder);
                System.Threading.Monitor.Enter(storeLock);
                try
                {
                    QueueManager.Instance.Items.Add(running);
                    QueueManager.Instance.Items.Add(waiting);
                    Part015ViewTests.waitFor(() => running.GetStatus() == QueueItemStatus.Running);
                    Assert.Equal(QueueItemStatus.Queued, waiting.GetStatus());
                    click(queue, waiting, "cancelToolStripButton_Click");
                    Assert.Equal(QueueItemStatus.Cancelled, waiting.GetStatus());
                }
                finally
                {
                    System.Threading.Monitor.Exit(storeLock);
                }
                Part015ViewTests.waitFor(() => running.GetStatus() == QueueItemStatus.Complete);
                System.Threading.Thread.Sleep(200);
                Assert.Equal(QueueItemStatus.Cancelled, waiting.GetStatus());
                foreach (IQueueItem item in new[] { failing, running, waiting })
                    QueueManager.Instance.Items.Remove(item);
            });
        }

        [Fact]
        public void AFailedImportSaysWhyInTheQueueAndItsRetryStoresBothStudies()
        {
            string folder = Path.Combine(m_Dir, "two");
            image(Path.Combine(folder, "IM1"), "Doe", "20240301", "CT", 1, 1, 1);
            string second = image(Path.Combine(folder, "IM2"), "Roe", "20230510", "MR", 2, 1, 1);
            m_View.withMainForm(new string[0], (form, container) =>
            {
                ProgressForm queue = progressQueue(form);
                DirectoryExplorerContentPage page = browse(form, folder, 2);
                // A file gone after the folder was listed: the import fails and the queue says why.
                File.Move(second, second + ".aside");
                foreach (ListViewItem item in studyList(page).Items)
                    item.Selected = true;
                Configuration.ConfigurationManager.UserConfig.DisplayConfig.ShowImportConfirmation = false;
                call(page, "importReviewerToolStripButton_Click", page, EventArgs.Empty);
                Importers.StudyImporter importer = null;
                Part015ViewTests.waitFor(() => (importer = QueueManager.Instance.Items.OfType<Importers.StudyImporter>().LastOrDefault()) != null && importer.GetStatus() == QueueItemStatus.Failed);
                Application.DoEvents();
                Assert.Contains(Localization.LocalizationHelper.GetString("Failed Importing Files:") + " Error importing instance '1.2.826.0.1.3680043.2.1143.77.2.1.1'", shown(queue, importer));

                // The file back, Retry reads it again and stores both studies.
                File.Move(second + ".aside", second);
                click(queue, importer, "retryToolStripButton_Click");
                Part015ViewTests.waitFor(() => importer.GetStatus() == QueueItemStatus.Complete);
                Assert.Equal(new[] { "Study1", "Study2" }, searchLocal(form).Select(s => s.GetFirst_StudyDescription(string.Empty)).OrderBy(d => d));
                QueueManager.Instance.Items.Remove(importer);
            });
        }

        /// <summary>The text of the first row under the named column.</summary>
        private static string cell(ListView list, string column)
        {
            return list.Items[0].SubItems[field<ColumnHeader>(list, column).Index].Text;
        }

        [Fact]
        public void StudyAndSeriesListsShowEachValueUnderItsOwnColumn()
        {
            // A study with no patient record, then its patient ID column unchecked as the list's menu does.
            using (ReviewerStudyListView studies = new ReviewerStudyListView())
            {
                ReviewerStudy study = new ReviewerStudy();
                study.Set_StudyInstanceUID("1.2.826.0.1.3680043.2.1143.77.9");
                study.Set_StudyDescription("Head");
                studies.AddStudy(study);
                Assert.Equal("Head", cell(studies, "studyDescriptionColumn"));
                field<ToolStripMenuItem>(studies, "patientIdToolStripMenuItem").Checked = false;
                Assert.Equal("Head", cell(studies, "studyDescriptionColumn"));
            }

            // A series with its image count column unchecked.
            using (ReviewerSeriesListView list = new ReviewerSeriesListView())
            using (ReviewerSeries series = new ReviewerSeries())
            {
                series.Set_SeriesDescription("Axial");
                series.Set_Modality("CT");
                list.AddSeries(series);
                field<ToolStripMenuItem>(list, "imagesToolStripMenuItem").Checked = false;
                Assert.Equal("Axial", cell(list, "seriesDescColumn"));
                Assert.Equal("CT", cell(list, "modalityColumn"));
            }
        }
    }
}
