using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Controls;
using Reviewer.StudyExplorerContentPages;
using Xunit;
using static Reviewer.Tests.Part015ViewTests;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 015, remote DICOM devices against dcmtk on 127.0.0.1: a device configured and verified
    /// (storescp), queried from its study explorer tab and retrieved (dcmqrscp, NetworkFixture's
    /// peer; storescp as the move destination), and a worklist queried (wlmscpfs).
    /// The main window starts behind the licence check as Part015ViewTests starts it.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015DeviceTests : IClassFixture<NetworkFixture>, IDisposable
    {
        private readonly NetworkFixture m_Net;
        private readonly Part015ViewTests m_View = new Part015ViewTests();

        public Part015DeviceTests(NetworkFixture net)
        {
            m_Net = net;
        }

        public void Dispose()
        {
            m_View.Dispose();
        }

        private static object call(object o, string name, params object[] args)
        {
            Type type = o as Type ?? o.GetType();
            return type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(o is Type ? null : o, args);
        }

        private static void waitFor(Func<bool> condition)
        {
            Part015ViewTests.waitFor(condition);
        }

        /// <summary>The device is configured, then the study explorer opened from the main window gives it its tab.</summary>
        private void withDevice(DicomDeviceConfiguration device, Action<MainForm, DeviceExplorerContentPage> job)
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                ConfigurationManager.AppConfig.GeneralConfig.AeTitle = "REVIEWER";
                ConfigurationManager.AppConfig.Devices.Add(device);
                try
                {
                    // As the configuration form's OK saves it: the explorer rebuilds its tabs.
                    ConfigurationManager.SetConfig(ConfigurationManager.AppConfig, null);
                    call(form, "showStudyExplorer");
                    StudyExplorerForm explorer = field<StudyExplorerForm>(form, "studyExporerForm");
                    job(form, field<DeviceExplorerContentPage>(explorer, "tmpDeviceExplorerContent"));
                }
                finally
                {
                    ConfigurationManager.AppConfig.Devices.Remove(device);
                    ConfigurationManager.SetConfig(ConfigurationManager.AppConfig, null);
                }
            });
        }

        private static DicomDeviceConfiguration qrscp(int port)
        {
            return new DicomDeviceConfiguration() { Name = "qrscp " + port, Host = "127.0.0.1", Port = port, AeTitle = "QRSCP", IsQuerySCP = true, IsRetrieveSCP = true };
        }

        /// <summary>Sets the patient ID field (any study date: the panel starts at today), searches as the toolbar button does and waits until the search button comes back.</summary>
        private static DicomStudyListView search(DeviceExplorerContentPage page, string patientId)
        {
            DicomSearchPanel panel = field<DicomSearchPanel>(page, "mainDicomSearchPanel");
            field<ComboBox>(panel, "studyDateRangeComboBox").SelectedItem = Localization.LocalizationHelper.GetString("DateRangeAllDates");
            field<TextBox>(panel, "patientIdTextBox").Text = patientId;
            call(page, "searchReviewerToolStripButton_Click", page, EventArgs.Empty);
            ToolStripItem button = field<ToolStripItem>(page, "searchReviewerToolStripButton");
            waitFor(() => button.Enabled);
            Application.DoEvents();
            return field<DicomStudyListView>(page, "dicomStudyListView");
        }

        /// <summary>Runs a handler that ends in a message box; returns the box's caption and text, closing it.</summary>
        private static string messageOf(Action handler)
        {
            string shown = null;
            using (Timer timer = new Timer() { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (box == null)
                        return;
                    shown = box.Text + ": " + string.Join(" ", ControlsOf(box).Select(c => c.Text));
                    box.Close();
                };
                timer.Start();
                handler();
            }
            return shown;
        }

        private static System.Collections.Generic.IEnumerable<Control> ControlsOf(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(ControlsOf(c)));
        }

        [Fact]
        public void ConfiguresADeviceAndVerifiesIt()
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                // As the configuration menu opens it: the devices page under Mono is the WinForms view.
                using (ConfigurationForm config = new ConfigurationForm(ConfigurationManager.AppConfig, ConfigurationManager.UserConfig))
                {
                    Control page = (Control)typeof(ConfigurationForm).GetProperty("DeviceConfigurationForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(config);
                    int count = ConfigurationManager.AppConfig.Devices.Count;
                    call(page, "newButton_Click", page, EventArgs.Empty);
                    Assert.Equal(count + 1, ConfigurationManager.AppConfig.Devices.Count);
                    int port = NetworkFixture.FreePort();
                    field<TextBox>(page, "hostTextBox").Text = "127.0.0.1";
                    field<TextBox>(page, "portTextBox").Text = port.ToString();
                    field<TextBox>(page, "aeTextbox").Text = "STORESCP";
                    using (NetworkFixture.Peer("storescp", "-aet STORESCP " + port, port))
                        Assert.StartsWith("Success", messageOf(() => call(page, "verifyButton_Click", page, EventArgs.Empty)));
                    // Nothing listens there now.
                    Assert.StartsWith("Failure", messageOf(() => call(page, "verifyButton_Click", page, EventArgs.Empty)));
                    ConfigurationManager.AppConfig.Devices.RemoveAt(count);
                }
            });
        }

        [Fact]
        public void QueriesADeviceByPatientAndListsItsStudy()
        {
            int port;
            using (m_Net.QueryRetrievePeer(out port, NetworkFixture.FreePort()))
            {
                withDevice(qrscp(port), (form, page) =>
                {
                    DicomStudyListView list = search(page, "PID001");
                    Assert.Single(list.Items.Cast<ListViewItem>());
                    Assert.Contains(list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>(), s => s.Text.Contains("Test"));

                    Assert.Empty(search(page, "NOBODY").Items);
                    Assert.Equal(Localization.LocalizationHelper.GetString("QueryCompleteNoResults"), list.EmptyMsg);
                });
            }
        }

        [Fact]
        public void RetrievesTheSelectedStudyToTheConfiguredAe()
        {
            // The program has no storage receiver of its own: dcmqrscp moves to the AE of the
            // configuration's general page (REVIEWER), here storescp in a folder of the test's own.
            int port, destPort = NetworkFixture.FreePort();
            string dest = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(m_Net.Root, "moved" + destPort)).FullName;
            using (m_Net.QueryRetrievePeer(out port, destPort))
            using (NetworkFixture.Peer("storescp", "-aet REVIEWER -od \"" + dest + "\" " + destPort, destPort))
            {
                withDevice(qrscp(port), (form, page) =>
                {
                    DicomStudyListView list = search(page, "PID001");
                    // The list is on screen in the program: with a handle, its selection holds.
                    Assert.NotEqual(IntPtr.Zero, list.Handle);
                    list.Items[0].Selected = true;
                    // The queue item form that follows is closed as soon as it shows.
                    messageOf(() => call(page, "retreiveReviewerToolStripButton_Click", page, EventArgs.Empty));
                    waitFor(() => System.IO.Directory.GetFiles(dest).Length == 2);
                    Reviewer.Queue.DicomRetriever retriever = Reviewer.Queue.QueueManager.Instance.Items.OfType<Reviewer.Queue.DicomRetriever>().Single();
                    waitFor(() => retriever.GetStatus() == Reviewer.Queue.QueueItemStatus.Complete);
                    Reviewer.Queue.QueueManager.Instance.Items.Remove(retriever);
                });
            }
        }

        [Fact]
        public void ViewRetrievesIntoTheReceiverAndOpensTheStudyFromTheLocalStore()
        {
            // dcmqrscp moves to the General page's AE (REVIEWER): the DicomReceiver stand-in,
            // started once the settings naming the test's local database folder are saved.
            int port, destPort = NetworkFixture.FreePort();
            using (m_Net.QueryRetrievePeer(out port, destPort))
            {
                withDevice(qrscp(port), (form, page) =>
                {
                    using (m_Net.Receiver(destPort))
                    {
                        StudyExplorerForm explorer = field<StudyExplorerForm>(form, "studyExporerForm");
                        LocalExplorerContentPage local = field<LocalExplorerContentPage>(explorer, "localTabContent");
                        Assert.Empty(searchLocal(local, ""));
                        DicomStudyListView list = search(page, "PID001");
                        Assert.NotEqual(IntPtr.Zero, list.Handle);
                        list.Items[0].Selected = true;
                        call(page, "viewReviewerToolStripButton_Click", page, EventArgs.Empty);
                        Reviewer.Queue.DicomRetriever retriever = Reviewer.Queue.QueueManager.Instance.Items.OfType<Reviewer.Queue.DicomRetriever>().Single();
                        StudyContainer container = field<StudyContainer>(form, "studyContainer");
                        waitFor(() => container.Studies.Length == 1);
                        Reviewer.Queue.QueueManager.Instance.Items.Remove(retriever);

                        Common.IOD.ReviewerStudy study = container.Studies[0];
                        Assert.Equal(m_Net.Study, study.GetFirst_StudyInstanceUID());
                        Assert.Equal(2, study.Series[0].Instances.Count);
                        Assert.StartsWith(ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath, study.Series[0].Instances[0].DataPath);
                        Assert.Equal(m_Net.Study, searchLocal(local, "").Single().GetFirst_StudyInstanceUID());
                    }
                });
            }
        }

        [Fact]
        public void QueriesAWorklistFromTheDicomizeWorklistPage()
        {
            // wlmscpfs serves the worklist files in the folder named after its AE title.
            string dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(m_Net.Root, "wl", "WLMSCP")).FullName;
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "lockfile"), "");
            string dump = System.IO.Path.Combine(dir, "1.txt");
            System.IO.File.WriteAllText(dump, "(0008,0050) SH [ACC015]\n(0010,0010) PN [Work^List]\n(0010,0020) LO [WL001]\n(0010,0030) DA [19700101]\n" +
                "(0010,0040) CS [F]\n(0020,000d) UI [1.2.826.0.1.3680043.9.7.9]\n(0032,1032) PN [Ref]\n(0032,1060) LO [Exam]\n(0040,1001) SH [RP1]\n" +
                "(0040,1003) SH [LOW]\n(0040,0100) SQ\n(fffe,e000) -\n(0008,0060) CS [OT]\n(0040,0001) AE [STATION]\n" +
                "(0040,0002) DA [" + DateTime.Today.ToString("yyyyMMdd") + "]\n(0040,0003) TM [1200]\n(0040,0006) PN [Phys]\n(0040,0007) LO [Step]\n" +
                "(0040,0009) SH [SPS1]\n(0040,0010) SH [STN]\n(0040,0011) SH [LOC]\n(0040,0012) LO\n(0040,0400) LT\n(fffe,e00d) -\n(fffe,e0dd) -\n");
            Assert.Equal(0, NetworkFixture.Run("dump2dcm", "\"" + dump + "\" \"" + System.IO.Path.Combine(dir, "1.wl") + "\""));
            int port = NetworkFixture.FreePort();
            DicomDeviceConfiguration device = new DicomDeviceConfiguration() { Name = "wlmscp " + port, Host = "127.0.0.1", Port = port, AeTitle = "WLMSCP", IsModalityWorklist = true };
            using (NetworkFixture.Peer("wlmscpfs", "-dfp \"" + System.IO.Path.GetDirectoryName(dir) + "\" " + port, port))
            {
                withDevice(device, (form, explorer) =>
                {
                    // The dicomize wizard builds its worklist page (FileWorklistSelectDicomizeContentPage) around the query page.
                    using (DicomizeForm dicomize = new DicomizeForm(new System.Collections.Generic.List<Common.IOD.ReviewerStudy>(), device))
                    using (DicomizeContentPages.FileContainerDicomizeContentPage wizard = new DicomizeContentPages.FileContainerDicomizeContentPage(dicomize, new System.Collections.Generic.List<Common.IOD.ReviewerStudy>(), device))
                    {
                        Control select = field<Control>(wizard, "fileWorklistSelectContent");
                        dicomize.Controls.Add(select);
                        dicomize.Show();
                        Application.DoEvents();
                        Control page = field<Control>(select, "worklistQueryContentPage");
                        ((ComboBox)field<Control>(page, "worklistComboBox")).SelectedItem = device;
                        field<TextBox>(page, "patientIdTextBox").Text = "WL001";
                        call(page, "searchButton_Click", page, EventArgs.Empty);
                        DicomWorklistListView list = field<DicomWorklistListView>(page, "searchResultsDicomWorklistListView");
                        waitFor(() => list.Items.Count == 1);
                        Assert.Contains(list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>(), i => i.Text.Contains("Work"));

                        field<TextBox>(page, "patientIdTextBox").Text = "NOBODY";
                        call(page, "searchButton_Click", page, EventArgs.Empty);
                        waitFor(() => list.EmptyMsg == Localization.LocalizationHelper.GetString("QueryCompleteNoResults"));
                        Assert.Empty(list.Items);
                        dicomize.Close();
                    }
                });
            }
        }

        [Fact]
        public void QueryOfADeviceThatDoesNotListenSaysSo()
        {
            withDevice(qrscp(NetworkFixture.FreePort()), (form, page) =>
            {
                DicomStudyListView list = search(page, "PID001");
                Assert.Empty(list.Items);
                Assert.StartsWith(Localization.LocalizationHelper.GetString("Error0", "").Trim().Split(' ')[0], list.EmptyMsg);
            });
        }

        /// <summary>The attributes form's PACS page on the configured devices, shown in a form: the device picked, fill sets its fields, then it searches as its button does.</summary>
        private static void withQueryPage(DicomDeviceConfiguration device, Action<Control> fill, Action<DicomStudyListView> check)
        {
            using (Form host = new Form())
            using (AttributeContentPages.QueryContentPage page = new AttributeContentPages.QueryContentPage(null, true))
            {
                host.Controls.Add(page);
                host.Show();
                field<ComboBox>(page, "deviceComboBox").SelectedItem = device;
                fill(page);
                call(page, "searchButton_Click", page, EventArgs.Empty);
                check(field<DicomStudyListView>(page, "dicomStudyListView"));
            }
        }

        [Fact]
        public void AttributesQueryPageFiltersByStudyIdAndShowsAFailedSearch()
        {
            int port;
            DicomDeviceConfiguration silent = qrscp(NetworkFixture.FreePort());
            using (m_Net.QueryRetrievePeer(out port, NetworkFixture.FreePort()))
            {
                DicomDeviceConfiguration device = qrscp(port);
                Func<string, Action<Control>> studyId = id => page =>
                {
                    field<ComboBox>(page, "dateRangeComboBox").SelectedItem = Localization.LocalizationHelper.GetString("DateRangeAllDates");
                    field<TextBox>(page, "studyIdTextBox").Text = id;
                };
                withDevice(device, (form, explorer) =>
                {
                    withQueryPage(device, studyId(""), list => Assert.Single(list.Items));
                    withQueryPage(device, studyId("NOSUCH"), list => Assert.Empty(list.Items));
                });
                // Nothing listens there: the search's error stays on the list.
                withDevice(silent, (form, explorer) => withQueryPage(silent, studyId(""), list =>
                    Assert.StartsWith(Localization.LocalizationHelper.GetString("Error0", "").Trim().Split(' ')[0], list.EmptyMsg)));
            }
        }

        [Fact]
        public void AttributesQueryPageMatchesAWorklistDateRangeOnTheScheduledDate()
        {
            string dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(m_Net.Root, "qwl", "WLMSCP")).FullName;
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "lockfile"), "");
            // One entry scheduled today, one yesterday; the page's date range starts at today.
            foreach (string day in new[] { "Today", "Yesterday" })
            {
                string dump = System.IO.Path.Combine(dir, day + ".txt");
                System.IO.File.WriteAllText(dump, "(0008,0050) SH [" + day + "]\n(0010,0010) PN [" + day + "^Entry]\n(0010,0020) LO [WL" + day + "]\n(0020,000d) UI [1.2.826.0.1.3680043.9.7.9." + day.Length + "]\n" +
                    "(0032,1032) PN\n(0032,1060) LO [Exam]\n(0040,1001) SH [RP1]\n(0040,1003) SH\n(0040,0100) SQ\n(fffe,e000) -\n(0008,0060) CS [OT]\n(0040,0001) AE [STATION]\n" +
                    "(0040,0002) DA [" + DateTime.Today.AddDays(day == "Today" ? 0 : -1).ToString("yyyyMMdd") + "]\n(0040,0003) TM [1200]\n(0040,0006) PN\n(0040,0007) LO [Step]\n" +
                    "(0040,0009) SH [SPS1]\n(0040,0010) SH\n(0040,0011) SH\n(0040,0012) LO\n(0040,0400) LT\n(fffe,e00d) -\n(fffe,e0dd) -\n");
                Assert.Equal(0, NetworkFixture.Run("dump2dcm", "\"" + dump + "\" \"" + System.IO.Path.Combine(dir, day + ".wl") + "\""));
            }
            int port = NetworkFixture.FreePort();
            DicomDeviceConfiguration device = new DicomDeviceConfiguration() { Name = "wlmscp " + port, Host = "127.0.0.1", Port = port, AeTitle = "WLMSCP", IsModalityWorklist = true, IsQuerySCP = true };
            using (NetworkFixture.Peer("wlmscpfs", "-dfp \"" + System.IO.Path.GetDirectoryName(dir) + "\" " + port, port))
            {
                withDevice(device, (form, explorer) => withQueryPage(device, page => { }, list =>
                    Assert.Contains(list.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>(), s => s.Text.Contains("Today"))));
            }
        }
    }
}
