using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Controls;
using Reviewer.Queue;
using Xunit;
using static Reviewer.Tests.Part015ViewTests;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 015, the program launched with PACS and WADO arguments (dcmqrscp for the C-FIND, a
    /// small python WADO-URI server for the objects, both on 127.0.0.1), and the DICOM devices
    /// edited and removed on the configuration form.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015LaunchTests : IClassFixture<NetworkFixture>, IDisposable
    {
        private readonly NetworkFixture m_Net;
        private readonly Part015ViewTests m_View = new Part015ViewTests();

        public Part015LaunchTests(NetworkFixture net)
        {
            m_Net = net;
        }

        public void Dispose()
        {
            m_View.Dispose();
        }

        /// <summary>
        /// A WADO-URI server on 127.0.0.1 answering ?requestType=WADO&amp;..&amp;objectUID=.. with the
        /// file of that name in its folder (404 when there is none).
        /// </summary>
        private IDisposable wadoServer(out int port, params string[] files)
        {
            port = NetworkFixture.FreePort();
            string dir = Directory.CreateDirectory(Path.Combine(m_Net.Root, "wado" + port)).FullName;
            foreach (string file in files)
                File.Copy(Path.Combine(m_Net.Root, file + ".dcm"), Path.Combine(dir, m_Net.Study + ".1." + file));
            string script = Path.Combine(m_Net.Root, "wado" + port + ".py");
            File.WriteAllText(script,
                "import http.server, os, sys, urllib.parse\n" +
                "class H(http.server.BaseHTTPRequestHandler):\n" +
                "    def do_GET(self):\n" +
                "        q = urllib.parse.parse_qs(urllib.parse.urlparse(self.path).query)\n" +
                "        f = os.path.join(sys.argv[2], os.path.basename(q['objectUID'][0]))\n" +
                "        if q.get('requestType') != ['WADO'] or not os.path.isfile(f):\n" +
                "            self.send_error(404)\n" +
                "            return\n" +
                "        data = open(f, 'rb').read()\n" +
                "        self.send_response(200)\n" +
                "        self.send_header('Content-Type', 'application/dicom')\n" +
                "        self.send_header('Content-Length', str(len(data)))\n" +
                "        self.end_headers()\n" +
                "        self.wfile.write(data)\n" +
                "http.server.HTTPServer(('127.0.0.1', int(sys.argv[1])), H).serve_forever()\n");
            return NetworkFixture.Peer("python3", "\"" + script + "\" " + port + " \"" + dir + "\"", port);
        }

        /// <summary>
        /// dcmqrscp as QRSCP holding both sample files, open only to the calling AE LAUNCHER (the
        /// launch's SCUAETITLE), and the program started with the PACS and WADO arguments and these
        /// search keys. AppInfo keeps the launch settings in statics: they are cleared afterwards.
        /// </summary>
        private void launch(int wadoPort, string[] keys, Action<StudyContainer, WadoRetriever> job)
        {
            int port = NetworkFixture.FreePort();
            string db = Directory.CreateDirectory(Path.Combine(m_Net.Root, "db" + port)).FullName;
            string cfg = Path.Combine(m_Net.Root, "qr" + port + ".cfg");
            File.WriteAllText(cfg, "NetworkTCPPort = " + port + "\nMaxPDUSize = 16384\nMaxAssociations = 16\nHostTable BEGIN\nlauncher = (LAUNCHER, 127.0.0.1, 0)\n" +
                "HostTable END\nVendorTable BEGIN\nVendorTable END\nAETable BEGIN\nQRSCP " + db + " RW (200, 1024mb) launcher\nAETable END\n");
            using (NetworkFixture.Peer("dcmqrscp", "-dhl -c \"" + cfg + "\"", port))
            {
                Assert.Equal(0, NetworkFixture.Run("storescu", "-aet LAUNCHER -aec QRSCP 127.0.0.1 " + port + " \"" + Path.Combine(m_Net.Root, "1.dcm") + "\" \"" + Path.Combine(m_Net.Root, "2.dcm") + "\""));
                try
                {
                    m_View.withMainForm(new[] { "WADOURL=http://127.0.0.1:" + wadoPort + "/wado", "PACSHOST=127.0.0.1", "PACSPORT=" + port, "SCUAETITLE=LAUNCHER", "PACSAETITLE=QRSCP" }.Concat(keys).ToArray(), (form, container) =>
                    {
                        WadoRetriever retriever = QueueManager.Instance.Items.OfType<WadoRetriever>().Single();
                        Part015ViewTests.waitFor(() => retriever.GetStatus() == QueueItemStatus.Complete || retriever.GetStatus() == QueueItemStatus.Failed);
                        job(container, retriever);
                    });
                }
                finally
                {
                    AppInfo.WadoUrl = AppInfo.PacsHost = AppInfo.ScuAeTitle = AppInfo.PacsAeTitle = string.Empty;
                    AppInfo.PacsPort = -1;
                    foreach (WadoRetriever item in QueueManager.Instance.Items.OfType<WadoRetriever>().ToList())
                        QueueManager.Instance.Items.Remove(item);
                }
            }
        }

        private static ReviewerInstance[] instancesOf(StudyContainer container)
        {
            return container.Studies.Single().Series.Cast<ReviewerSeries>().SelectMany(s => s.Instances).ToArray();
        }

        [Fact]
        public void LaunchWithPacsArgumentsFindsThePatientsStudyAndOpensIt()
        {
            int wadoPort;
            using (wadoServer(out wadoPort, "1", "2"))
            {
                launch(wadoPort, new[] { "PATIENTID=PID001" }, (container, retriever) =>
                {
                    Assert.Equal(QueueItemStatus.Complete, retriever.GetStatus());
                    Assert.Equal(m_Net.Study, container.Studies.Single().GetFirst_StudyInstanceUID());
                    Assert.Equal("Patient Test", container.Studies[0].Patient.PatientsName.ToString());
                    Assert.Equal(new[] { m_Net.Study + ".1.1", m_Net.Study + ".1.2" }, instancesOf(container).Select(i => i.GetFirst_SOPInstanceUID()).OrderBy(u => u));
                });
            }
        }

        [Fact]
        public void LaunchWithWadoUrlFetchesEachObjectOverHttpAndShowsIt()
        {
            int wadoPort;
            using (wadoServer(out wadoPort, "1", "2"))
            {
                launch(wadoPort, new[] { "STUDYUID=" + m_Net.Study }, (container, retriever) =>
                {
                    Assert.Equal(QueueItemStatus.Complete, retriever.GetStatus());
                    foreach (ReviewerInstance instance in instancesOf(container))
                        Assert.Equal(File.ReadAllBytes(Path.Combine(m_Net.Root, instance.GetFirst_SOPInstanceUID().Substring(m_Net.Study.Length + 3) + ".dcm")), File.ReadAllBytes(instance.DataPath));
                    Part015ViewTests.waitFor(() => container.ActiveImageViewer != null && container.ActiveImageViewer.DicomView.Image != null);
                });
            }
        }

        [Fact]
        public void WadoObjectTheServerDoesNotHaveFailsTheRetrieve()
        {
            int wadoPort;
            using (wadoServer(out wadoPort, "1"))
            {
                launch(wadoPort, new[] { "STUDYUID=" + m_Net.Study }, (container, retriever) =>
                {
                    Assert.Equal(QueueItemStatus.Failed, retriever.GetStatus());
                    Assert.Contains(m_Net.Study + ".1.2", retriever.GetStatusDescription());
                    Assert.Contains("404", instancesOf(container).Single(i => i.DataPath == null).ErrorReason);
                });
            }
        }

        private static object call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        [Fact]
        public void ConfigurationFormEditsAndRemovesADevice()
        {
            int port = NetworkFixture.FreePort();
            DicomDeviceConfiguration first = new DicomDeviceConfiguration() { Name = "first " + port, Host = "127.0.0.1", Port = 104, AeTitle = "FIRST", IsQuerySCP = true };
            DicomDeviceConfiguration second = new DicomDeviceConfiguration() { Name = "second " + port, Host = "127.0.0.1", Port = 105, AeTitle = "SECOND", IsQuerySCP = true };
            m_View.withMainForm(new string[0], (form, container) =>
            {
                ConfigurationManager.AppConfig.Devices.Add(first);
                ConfigurationManager.AppConfig.Devices.Add(second);
                try
                {
                    // The configuration form as the menu opens it, on its devices page (the WinForms view under Mono).
                    using (ConfigurationForm config = new ConfigurationForm(ConfigurationManager.AppConfig, ConfigurationManager.UserConfig))
                    {
                        config.Show();
                        call(config, "devicesReviewerToolStripButton_Click", config, EventArgs.Empty);
                        Control page = (Control)typeof(ConfigurationForm).GetProperty("DeviceConfigurationForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(config);
                        ListView list = field<ListView>(page, "deviceListView");
                        // As a click does: one row selected at a time, the other device first.
                        Action<DicomDeviceConfiguration> select = device =>
                        {
                            foreach (ListViewItem item in list.Items)
                                item.Selected = item.Tag == device;
                            Application.DoEvents();
                        };
                        select(second);
                        select(first);
                        ListViewItem row = list.SelectedItems[0];
                        Assert.Equal("FIRST", field<TextBox>(page, "aeTextbox").Text);
                        field<TextBox>(page, "nameTextBox").Text = "edited " + port;
                        call(page, "nameTextBox_Leave", page, EventArgs.Empty);
                        field<TextBox>(page, "hostTextBox").Text = "localhost";
                        field<TextBox>(page, "portTextBox").Text = "11112";
                        field<TextBox>(page, "aeTextbox").Text = "EDITED";
                        Assert.Equal("edited " + port, row.Text);
                        Assert.Equal(new object[] { "edited " + port, "localhost", 11112, "EDITED" }, new object[] { first.Name, first.Host, first.Port, first.AeTitle });
                        Assert.Equal(new object[] { "second " + port, 105, "SECOND" }, new object[] { second.Name, second.Port, second.AeTitle });

                        // Remove takes the selected device out of the configuration; the fields go to the last one left.
                        int count = ConfigurationManager.AppConfig.Devices.Count;
                        call(page, "removeButton_Click", page, EventArgs.Empty);
                        Assert.DoesNotContain(first, ConfigurationManager.AppConfig.Devices);
                        Assert.Equal(count - 1, ConfigurationManager.AppConfig.Devices.Count);
                        Assert.DoesNotContain(row, list.Items.Cast<ListViewItem>());
                        Assert.Same(list.Items[list.Items.Count - 1], list.SelectedItems.Cast<ListViewItem>().Single());
                        Assert.Equal("second " + port, second.Name);
                        config.Close();
                    }
                }
                finally
                {
                    ConfigurationManager.AppConfig.Devices.Remove(first);
                    ConfigurationManager.AppConfig.Devices.Remove(second);
                }
            });
        }
    }
}
