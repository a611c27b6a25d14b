using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Common.Devices;
using Reviewer.Common.IOD;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.DataStructure;
using Reviewer.Devices.ElesysDevices;
using Reviewer.ExportContentPages;
using Reviewer.Exporters;
using Reviewer.Nmsdvd;
using Reviewer.Queue;
using Xunit;
using static Reviewer.Tests.Part015ViewTests;

namespace Reviewer.Tests
{
    /// <summary>
    /// The export jobs to devices and services, each from the export dialog as the explorer's
    /// export opens it, queued as it queues the dialog's exporter: a disc burned on the recorder
    /// stand-in (a folder), burn and print on the Se robot and the Sony UP-B through their job
    /// folders (the test plays the device), the Duet with no device, and the lifeIMAGE upload into
    /// its local service folder. Set up as Part015ExportTests (its trial record and study).
    /// </summary>
    [Collection("LogMsg")]
    public class Part015ExportDevicesTests : IDisposable
    {
        private readonly Part015ExportTests m_Export = new Part015ExportTests();
        private readonly List<ReviewerStudy> m_Studies;
        private readonly string m_Dir;

        public Part015ExportDevicesTests()
        {
            m_Studies = field<List<ReviewerStudy>>(m_Export, "m_Studies");
            m_Dir = field<string>(m_Export, "m_Dir");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(ImapiDiscRecorder.FolderVariable, null);
            Environment.SetEnvironmentVariable("REVIEWER_SHARES", null);
            m_Export.Dispose();
        }

        private static void call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        private static void waitFor(Func<bool> condition)
        {
            Part015ViewTests.waitFor(condition);
        }

        /// <summary>The export dialog, shown, once its thread has gathered the destinations.</summary>
        private void withExportForm(Action<ExportForm> job)
        {
            using (ExportForm form = new ExportForm(m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>(), new DataSource()))
            {
                form.Show();
                Panel content = field<Panel>(form, "contentReviewerPanel");
                waitFor(() => content.Controls.Count > 0 && !(content.Controls[0] is FormLoadProgressExportContentPage));
                job(form);
                form.Close();
            }
        }

        private static string[] destinations(ExportForm form)
        {
            return field<ListView>(form, "destinationListView").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
        }

        private static T page<T>(ExportForm form, string destination)
        {
            field<ListView>(form, "destinationListView").Items.Cast<ListViewItem>().Single(item => item.Text == destination).Selected = true;
            Application.DoEvents();
            return (T)(object)field<Panel>(form, "contentReviewerPanel").Controls[0];
        }

        /// <summary>The page's Export button; the dialog's exporter goes to the queue.</summary>
        private static IQueueItem queue(ExportForm form, Control page)
        {
            call(page, "exportButton_Click", page, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            QueueManager.Instance.Items.Add(form.Exporter);
            return form.Exporter;
        }

        private static void complete(IQueueItem item)
        {
            waitFor(() => item.GetStatus() == QueueItemStatus.Complete || item.GetStatus() == QueueItemStatus.Failed);
            QueueManager.Instance.Items.Remove(item);
            Assert.Equal(QueueItemStatus.Complete, item.GetStatus());
        }

        /// <summary>A DICOM file of the test's patient under the folder.</summary>
        private static void holdsTheStudy(string folder)
        {
            Assert.Contains(Directory.GetFiles(folder, "*", SearchOption.AllDirectories), f => Path.GetFileName(f) != "DICOMDIR" &&
                NetworkFixture.Run("dcmdump", "-q \"" + f + "\"") == 0 && File.ReadAllText(f).Contains("ORIG1"));
        }

        [Fact]
        public void BurnsADiscOnTheRecorderFolder()
        {
            string disc = Directory.CreateDirectory(Path.Combine(m_Dir, "disc")).FullName;
            Environment.SetEnvironmentVariable(ImapiDiscRecorder.FolderVariable, disc);
            ConfigurationManager.UserConfig.DisplayConfig.ShowDicomDiscExportWarning = false;
            ReviewerGlobal.Start();
            try
            {
                withExportForm(form => complete(queue(form, page<BurnDiscExportContentPage>(form, "DISC"))));
            }
            finally
            {
                ReviewerGlobal.Stop();
            }
            holdsTheStudy(disc);
        }

        [Fact]
        public void BurnsAndPrintsOnTheSeAndSonyJobFoldersAndNotWithoutTheDuet()
        {
            // The shares of this machine: the Se robot's job folder with its status files, and the
            // Sony UP-B's with its status file and jobs folder.
            string shares = Path.Combine(m_Dir, "shares");
            string se = Directory.CreateDirectory(Path.Combine(shares, "PTBurnJobs", "Status")).Parent.FullName;
            File.WriteAllText(Path.Combine(se, "Status", "SystemStatus.txt"), "[RobotList]\nRobot0=SE1\n");
            string robot = Path.Combine(se, "Status", "SE1.txt");
            File.WriteAllText(robot, "[System]\nSystemStatus=Idle\nSystemDesc=Test robot\nDriveState0=0\n");
            string upb = Directory.CreateDirectory(Path.Combine(shares, "UPB_ShareFolder", "Jobs")).Parent.FullName;
            File.WriteAllText(Path.Combine(upb, "Status.ini"), "[Unit]\nName=UPB1\n");
            Environment.SetEnvironmentVariable("REVIEWER_SHARES", shares);
            string label = Path.Combine(m_Dir, "label.std");
            File.WriteAllText(label, "label");

            using (Part015ViewTests view = new Part015ViewTests())
            {
                // A trial Administrator record with the Duet, Se and Sony options.
                InstallationInfo info = InstallationInfo.CreateNew();
                info.SetProductCode(0xA030000E);
                info.SetInstallDate(DateTime.Now);
                typeof(ActivationManager).GetField("_installationInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, info);
                typeof(ActivationManager).GetField("_activationInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                view.withMainForm(new string[0], (main, container) =>
                {
                    IQueueItem seJob = null, sonyJob = null;
                    withExportForm(form =>
                    {
                        // No Duet publisher is attached: the dialog does not offer it.
                        Assert.Equal(new[] { "SE", "Sony UPB-C10" }, destinations(form).Intersect(new[] { "DUET", "SE", "Sony UPB-C10" }).ToArray());
                        BurnAndPrintExportContentPage sePage = page<BurnAndPrintExportContentPage>(form, "SE");
                        field<TextBox>(sePage, "labelFileTextBox").Text = label;
                        seJob = queue(form, sePage);
                    });

                    // The robot takes the job request, burns its data and reports the job done.
                    waitFor(() => Directory.GetFiles(se, "*.jrq").Length == 1);
                    string request = Directory.GetFiles(se, "*.jrq").Single();
                    string id = Path.GetFileNameWithoutExtension(request);
                    string data = File.ReadAllLines(request).Single(line => line.StartsWith("Data=")).Substring(5).Split('>')[0];
                    holdsTheStudy(data);
                    Assert.Contains("PrintLabel=", File.ReadAllText(request));
                    File.WriteAllText(robot, "[System]\nSystemStatus=Idle\nSystemDesc=Test robot\nDriveState0=8\nDriveJob0=" + id +
                        "\n[" + id + "]\nJobState=2\nCurrentStatus=The job is complete\n");
                    complete(seJob);
                    SeMonitorForm seMonitor = field<SeMonitorForm>(main, "seMonitorForm");
                    waitFor(() => field<Label>(seMonitor, "driveSateValueLabel").Text == "Record Complete");

                    withExportForm(form =>
                    {
                        BurnAndPrintExportContentPage sonyPage = page<BurnAndPrintExportContentPage>(form, "Sony UPB-C10");
                        field<TextBox>(sonyPage, "labelFileTextBox").Text = label;
                        sonyJob = queue(form, sonyPage);
                    });
                    waitFor(() => Directory.GetFiles(Path.Combine(upb, "Jobs")).Length == 1);
                    string job = Directory.GetFiles(Path.Combine(upb, "Jobs")).Single();
                    holdsTheStudy(File.ReadAllLines(job).Single(line => line.StartsWith("Data=")).Substring(5));
                    id = Path.GetFileNameWithoutExtension(job);
                    File.WriteAllText(Path.Combine(upb, "Status.ini"), "[Unit]\nName=UPB1\n[" + id + "]\nStatus=J000\nProgress=100\n");
                    complete(sonyJob);
                    SonyMonitorForm sonyMonitor = field<SonyMonitorForm>(main, "sonyMonitorForm");
                    waitFor(() => field<ListBox>(sonyMonitor, "jobStatusListBox").Items.Contains(SonyUPB.UPBEnumToStr(JobStatusEnums.J000)));
                    Assert.Equal(id, field<Label>(sonyMonitor, "jobIdValLabel").Text);

                    // A Sony job cancelled as it starts ends cancelled, with no job file.
                    SonyUPBExporter cancelled = new SonyUPBExporter(m_Studies, "", label, null, false, false, null);
                    cancelled.StatusChanged += item => { if (item.GetStatus() == QueueItemStatus.Running) cancelled.Cancel(); };
                    System.Threading.Thread run = new System.Threading.Thread(cancelled.Run) { IsBackground = true };
                    run.Start();
                    Assert.True(run.Join(TimeSpan.FromSeconds(30)));
                    Assert.Equal(QueueItemStatus.Cancelled, cancelled.GetStatus());
                    Assert.Single(Directory.GetFiles(Path.Combine(upb, "Jobs")));

                    // The Duet monitor knows no publisher, and a Duet burn asked for anyway fails.
                    Assert.Contains("Unknown", field<TextBox>(field<DuetMonitorForm>(main, "duetMonitorForm"), "currentStatusValueTextBox").Text);
                    using (ExportForm form = new ExportForm(m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>(), new DataSource()))
                    using (ImapiDiscRecorder recorder = new ImapiDiscRecorder())
                    using (BurnAndPrintExportContentPage duetPage = new BurnAndPrintExportContentPage(form, m_Studies, m_Studies, new List<ReviewerSeries>(), new List<ReviewerInstance>(),
                        DataDestinationDevice.Duet, DataDestinationType.DicomDisc, recorder))
                    {
                        field<TextBox>(duetPage, "labelFileTextBox").Text = label;
                        call(duetPage, "exportButton_Click", duetPage, EventArgs.Empty);
                        form.Exporter.Run();
                        Assert.Equal(QueueItemStatus.Failed, form.Exporter.GetStatus());
                    }
                });
            }
        }

        /// <summary>
        /// The Duet job's label print, the device reporting the given states in turn: the job ends
        /// cancelled when the device cancels the print, and failed when it had no disc and aborted.
        /// </summary>
        [Fact]
        public void TheDuetPrintEndsAsTheDeviceReportsIt()
        {
            Duet saved = MainForm.Duet;
            ConfigurationManager.AppConfig.AdvancedConfig.DuetPrintWaitTime = 0;
            try
            {
                Assert.Equal(QueueItemStatus.Cancelled, duetPrint(Duet.DuetStatus.PrintingCancelled));
                Assert.Equal(QueueItemStatus.Failed, duetPrint(Duet.DuetStatus.NoDiscMedia, Duet.DuetStatus.PrintingCancelled));
            }
            finally
            {
                MainForm.Duet = saved;
            }
        }

        private QueueItemStatus duetPrint(params Duet.DuetStatus[] states)
        {
            // A Duet with one print job whose progress it cannot read.
            Duet duet = MainForm.Duet = new Duet();
            field<System.Collections.IList>(duet, "printJobs").Add(null);
            IQueueItem job = (IQueueItem)Activator.CreateInstance(typeof(ExporterBase).Assembly.GetType("Reviewer.Exporters.DuetExporter"),
                m_Studies, new ImapiDiscRecorder(), DataDestinationType.DicomDisc, "", "label.std", null, false, false, null);
            System.Threading.Thread printing = new System.Threading.Thread(() => call(job, "print"));
            printing.Start();
            waitFor(() => field<Delegate>(duet, "StatusChanged") != null);
            foreach (Duet.DuetStatus state in states)
            {
                duet.CurrentStatus.Clear();
                duet.CurrentStatus.Add(state);
                call(duet, "OnStatusChanged");
            }
            printing.Join();
            return job.GetStatus();
        }

        [Fact]
        public void UploadsToTheLifeImageInboxOfTheLocalService()
        {
            string service = Path.Combine(m_Dir, "lifeimage");
            string inbox = Directory.CreateDirectory(Path.Combine(service, "Inbox1")).FullName;
            ConfigurationManager.AppConfig.EldetecConfig.BaseUrl = new Uri(service).AbsoluteUri;
            ReviewerGlobal.Start();
            try
            {
                withExportForm(form =>
                {
                    EldetecExportContentPage page = page<EldetecExportContentPage>(form, "LifeImage");
                    field<TextBox>(page, "eldetecUsernameTextBox").Text = "user";
                    field<TextBox>(page, "eldetecPasswordTextBox").Text = "secret";
                    call(page, "eldetecLoginButton_Click", page, EventArgs.Empty);
                    Assert.StartsWith("Inbox1", field<ComboBox>(page, "eldetecInboxComboBox").Items[0].ToString());
                    field<RadioButton>(page, "noAnonRadioButton").Checked = true;
                    complete(queue(form, page));
                });
            }
            finally
            {
                ReviewerGlobal.Stop();
            }
            string upload = Directory.GetDirectories(inbox).Single();
            Assert.True(File.Exists(Path.Combine(upload, "manifest.txt")));
            holdsTheStudy(upload);
        }
        [Fact]
        public void ScheduledImportTakesTheWorklistItemAndFailsWhenTheStepIsRefused()
        {
            // wlmscpfs serves one item scheduled today, in the folder named after its AE title.
            string worklist = Directory.CreateDirectory(Path.Combine(m_Dir, "wl", "WLMSCP")).FullName;
            File.WriteAllText(Path.Combine(worklist, "lockfile"), "");
            string dump = Path.Combine(worklist, "item.txt");
            File.WriteAllText(dump, "(0008,0050) SH [ACC016]\n(0010,0010) PN [Sched^Uled]\n(0010,0020) LO [WL016]\n(0010,0030) DA [19800101]\n(0010,0040) CS [M]\n" +
                "(0020,000d) UI [1.2.826.0.1.3680043.9.7.16]\n(0008,1110) SQ\n(fffe,e000) -\n(0008,1150) UI [1.2.840.10008.3.1.2.3.1]\n(0008,1155) UI [1.2.826.0.1.3680043.9.7.16.1]\n(fffe,e00d) -\n(fffe,e0dd) -\n(0032,1032) PN [Ref]\n(0032,1060) LO [Import]\n(0040,1001) SH [RP16]\n(0040,1003) SH [LOW]\n" +
                "(0040,0100) SQ\n(fffe,e000) -\n(0008,0060) CS [OT]\n(0040,0001) AE [STATION]\n(0040,0002) DA [" + DateTime.Today.ToString("yyyyMMdd") +
                "]\n(0040,0003) TM [0900]\n(0040,0006) PN [Phys]\n(0040,0007) LO [Step]\n(0040,0009) SH [SPS16]\n(0040,0010) SH [STN]\n(0040,0011) SH [LOC]\n" +
                "(0040,0012) LO\n(0040,0400) LT\n(fffe,e00d) -\n(fffe,e0dd) -\n");
            Assert.Equal(0, NetworkFixture.Run("dump2dcm", "\"" + dump + "\" \"" + Path.Combine(worklist, "item.wl") + "\""));
            int wlPort = NetworkFixture.FreePort(), storePort = NetworkFixture.FreePort();
            string received = Directory.CreateDirectory(Path.Combine(m_Dir, "received")).FullName;
            // storescp stores, and is named the procedure step peer too: it refuses the N-CREATE.
            ConfigurationManager.AppConfig.Devices.Add(new DicomDeviceConfiguration() { Name = "wlmscp " + wlPort, Host = "127.0.0.1", Port = wlPort, AeTitle = "WLMSCP", IsModalityWorklist = true });
            ConfigurationManager.AppConfig.Devices.Add(new DicomDeviceConfiguration() { Name = "storescp " + storePort, Host = "127.0.0.1", Port = storePort, AeTitle = "STORESCP", IsStorageSCP = true, IsMppsSCP = true });
            IQueueItem import = null;
            using (NetworkFixture.Peer("wlmscpfs", "-dfp \"" + Path.GetDirectoryName(worklist) + "\" " + wlPort, wlPort))
            using (NetworkFixture.Peer("storescp", "-aet STORESCP -od \"" + received + "\" " + storePort, storePort))
            {
                ReviewerGlobal.Start();
                try
                {
                    withExportForm(form =>
                    {
                        page<Control>(form, "DICOM");
                        field<ListView>(form, "typeListView").Items.Cast<ListViewItem>().Single(item => item.Text == "Scheduled Import").Selected = true;
                        ScheduledContainerExportContentPage page = (ScheduledContainerExportContentPage)field<Panel>(form, "contentReviewerPanel").Controls[0];
                        ScheduledWorklistSelectionExportContent worklistPage = field<ScheduledWorklistSelectionExportContent>(page, "scheduledWorklistSelectionContent");
                        Controls.DicomWorklistListView items = field<Controls.DicomWorklistListView>(worklistPage, "dicomWorklistListView");
                        // The page lists the worklist devices when it loads.
                        ComboBox devices = field<ComboBox>(worklistPage, "worklistComboBox");
                        waitFor(() => devices.Items.Count > 0);
                        devices.SelectedItem = devices.Items.Cast<DicomDeviceConfiguration>().Single(device => device.Port == wlPort);
                        call(worklistPage, "searchButton_Click", worklistPage, EventArgs.Empty);
                        waitFor(() => items.Items.Count == 1);
                        items.Items[0].Selected = true;
                        call(page, "exportButton_Click", page, EventArgs.Empty);
                        ScheduledPeerSelectionExportContent peers = field<ScheduledPeerSelectionExportContent>(page, "scheduledPeerSelectionContent");
                        field<ComboBox>(peers, "deviceDestinationComboBox").SelectedItem = "storescp " + storePort;
                        field<ComboBox>(peers, "mppsPeerComboBox").SelectedItem = "storescp " + storePort;
                        import = queue(form, page);
                    });
                    waitFor(() => import.GetStatus() == QueueItemStatus.Failed);
                    // The item has ended: the queue is free for the next one.
                    waitFor(() => field<int>(QueueManager.Instance, "activeItems") == 0);
                    QueueManager.Instance.Items.Remove(import);
                }
                finally
                {
                    ReviewerGlobal.Stop();
                }
            }
            // The procedure step is put in progress before anything is sent: refused, nothing is stored.
            Assert.Contains("No Abstract Syntaxes Accepted", import.GetStatusDescription());
            Assert.Empty(Directory.GetFiles(received));
        }
    }
}
