using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.PDU;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.Lib.SOP;
using LorbeRio.Common.SCU;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Writes two sample files with dcmtk and starts the peers: dcmtk's tools and the DicomReceiver
    /// stand-in (009's Verification SCP and its storage SCP, hosted through 003's Local).
    /// </summary>
    public class NetworkFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "reviewer-net-" + Guid.NewGuid().ToString("N"));
        public readonly string Study = "1.2.826.0.1.3680043.9.7.1";

        public NetworkFixture()
        {
            // Global starts once per process (Part007Global); the tests' socket reads time out
            // after 3 s.
            Part007Global.Start();
            Directory.CreateDirectory(Root);
            Global.ConfigurationManager.SocketSettings.ReceiveTimeout = 3000;

            string pixels = string.Join("\\", Enumerable.Range(0, 256).Select(p => (p % 16 * 16).ToString("x2")));
            for (int i = 1; i <= 2; i++)
            {
                string dump = Path.Combine(Root, i + ".txt");
                File.WriteAllText(dump,
                    "(0008,0016) UI =SecondaryCaptureImageStorage\n(0008,0018) UI [" + Study + ".1." + i + "]\n(0008,0060) CS [OT]\n" +
                    "(0010,0010) PN [Test^Patient]\n(0010,0020) LO [PID001]\n(0020,000d) UI [" + Study + "]\n(0020,000e) UI [" + Study + ".1]\n" +
                    "(0020,0013) IS [" + i + "]\n(0028,0002) US 1\n(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 16\n(0028,0011) US 16\n" +
                    "(0028,0100) US 8\n(0028,0101) US 8\n(0028,0102) US 7\n(0028,0103) US 0\n(7fe0,0010) OB " + pixels + "\n");
                Run("dump2dcm", "\"" + dump + "\" \"" + Path.Combine(Root, i + ".dcm") + "\"");
            }
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("nothing listens on port " + port);
        }

        public static int Run(string tool, string args)
        {
            using (var p = Process.Start(new ProcessStartInfo(tool, args) { UseShellExecute = false }))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>A dcmtk peer on 127.0.0.1, stopped (by its own process) at Dispose.</summary>
        public static IDisposable Peer(string tool, string args, int port)
        {
            var p = Process.Start(new ProcessStartInfo(tool, args) { UseShellExecute = false });
            WaitForPort(port);
            return new Stopper(p);
        }

        class Stopper : IDisposable
        {
            readonly Process m_Process;
            public Stopper(Process p) { m_Process = p; }
            public void Dispose() { if (!m_Process.HasExited) m_Process.Kill(); m_Process.WaitForExit(); m_Process.Dispose(); }
        }

        /// <summary>dcmqrscp as QRSCP on a free port, loaded with both sample files; REVIEWER is a move destination.</summary>
        public IDisposable QueryRetrievePeer(out int port, int reviewerPort)
        {
            port = FreePort();
            string db = Directory.CreateDirectory(Path.Combine(Root, "db" + port)).FullName;
            string cfg = Path.Combine(Root, "qr" + port + ".cfg");
            File.WriteAllText(cfg, "NetworkTCPPort = " + port + "\nMaxPDUSize = 16384\nMaxAssociations = 16\n" +
                "HostTable BEGIN\nreviewer = (REVIEWER, 127.0.0.1, " + reviewerPort + ")\nHostTable END\nVendorTable BEGIN\nVendorTable END\n" +
                "AETable BEGIN\nQRSCP " + db + " RW (200, 1024mb) ANY\nAETable END\n");
            IDisposable peer = Peer("dcmqrscp", "-c \"" + cfg + "\"", port);
            Assert.Equal(0, Run("storescu", "-aec QRSCP 127.0.0.1 " + port + " \"" + Path.Combine(Root, "1.dcm") + "\" \"" + Path.Combine(Root, "2.dcm") + "\""));
            return peer;
        }

        /// <summary>
        /// The DicomReceiver stand-in on its own configuration (ReceiverConfig beside it), copied
        /// with the given port in place of its own.
        /// </summary>
        public IDisposable Receiver(int port)
        {
            string config = Path.Combine(Root, "receiver" + port);
            Directory.CreateDirectory(Path.Combine(config, "Assemblies"));
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReceiverConfig");
            foreach (string file in Directory.GetFiles(shipped, "*.xml", SearchOption.AllDirectories))
                File.Copy(file, config + file.Substring(shipped.Length));
            string xml = Path.Combine(config, "LorbeRio.Config.xml");
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("<portnumber>11112<", "<portnumber>" + port + "<"));
            return Peer("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DicomReceiver.exe") + "\" \"" + config + "\"", port);
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    public class PartNetworkTests : IClassFixture<NetworkFixture>
    {
        readonly NetworkFixture m_Net;

        public PartNetworkTests(NetworkFixture net)
        {
            m_Net = net;
        }

        [Fact]
        public void EchoScuGetsSuccessFromStorescp()
        {
            int port = NetworkFixture.FreePort();
            using (NetworkFixture.Peer("storescp", "-aet STORESCP -od \"" + m_Net.Root + "\" " + port, port))
            {
                var user = new PDUUser("REVIEWER", "STORESCP");
                foreach (string ts in DicomStreamManager.RequiredTransferSyntaxes())
                    user.RequestAbstractSyntax(SOPClassUID.SOPVerification, ts);
                Assert.Equal(PDUUser.AssociationResults.AllAbstractSyntaxesAccepted,
                    user.ConnectViaSocket(new SocketConfiguration { IPAddress = IPAddress.Loopback, Port = port, TlsConfig = new TlsConfiguration() }));

                var rq = new CEchoRq();
                rq.Set_AffectedSOPClassUID(SOPClassUID.SOPVerification);
                rq.Set_MessageID(7);
                var msg = new Sequence();
                rq.Write(msg);
                Assert.True(user.SelectPresentationContext(SOPClassUID.SOPVerification, null));
                user.SendData(msg);
                var rsp = new CEchoRsp();
                rsp.Read(user.ExpectPDataTFPdu(Commands.CEchoRSP));
                user.Release();

                Assert.Equal(0, rsp.GetFirst_Status());
                Assert.Equal(7, rsp.GetFirst_MessageIDBeingRespondedTo());
            }
        }

        [Fact]
        public void VerificationScpAnswersEchoscu()
        {
            int port = NetworkFixture.FreePort();
            using (m_Net.Receiver(port))
                Assert.Equal(0, NetworkFixture.Run("echoscu", "-aet ECHOSCU -aec REVIEWER 127.0.0.1 " + port));
        }

        [Fact]
        public void FindStudyLevelCollectsOnePendingMatch()
        {
            int port;
            using (m_Net.QueryRetrievePeer(out port, NetworkFixture.FreePort()))
            {
                var find = new SCUFind("127.0.0.1", (ushort)port, new TlsConfiguration(), "REVIEWER", "QRSCP", SOPClassUID.SOPQRStudyRootFind);
                find.Requests.AddStudyRootStudyLevel();
                find.Query();

                Assert.Equal(1, find.Responses.Count);
                Assert.Equal(CFindRsp.StatusSuccess, find.Responses[0].Rsp.GetFirst_Status());
                Assert.Equal(1, find.Responses[0].IntermediateResponses.Count);
                var uid = (UI)find.Responses[0].IntermediateResponses[0].Message.FindElement(DicomTag.StudyInstanceUID);
                Assert.Equal(m_Net.Study, uid[0].Trim());
            }
        }

        [Fact]
        public void FindImageLevelMatchesOnlyTheKeyedSeries()
        {
            int port;
            using (m_Net.QueryRetrievePeer(out port, NetworkFixture.FreePort()))
            {
                var find = new SCUFind("127.0.0.1", (ushort)port, new TlsConfiguration(), "REVIEWER", "QRSCP", SOPClassUID.SOPQRStudyRootFind);
                find.Requests.AddStudyRootImageLevel(m_Net.Study, m_Net.Study + ".1");
                find.Requests.AddStudyRootImageLevel(m_Net.Study, m_Net.Study + ".9");
                find.Query();

                Assert.Equal(2, find.Responses.Count);
                Assert.Equal(2, find.Responses[0].IntermediateResponses.Count);
                Assert.Equal(0, find.Responses[1].IntermediateResponses.Count);
            }
        }

        [Fact]
        public void MoveStudySendsItsImagesToTheDestination()
        {
            int port, destPort = NetworkFixture.FreePort();
            string dest = Directory.CreateDirectory(Path.Combine(m_Net.Root, "moved")).FullName;
            using (NetworkFixture.Peer("storescp", "-aet REVIEWER -od \"" + dest + "\" " + destPort, destPort))
            using (m_Net.QueryRetrievePeer(out port, destPort))
            {
                var move = new SCUMove("127.0.0.1", (ushort)port, new TlsConfiguration(), "REVIEWER", "QRSCP", "REVIEWER");
                move.SOPClass = SOPClassUID.SOPQRStudyRootMove;
                move.Requests.AddStudyRootStudyLevel();
                move.Requests[0].Add(new UI(DicomTag.StudyInstanceUID, m_Net.Study));
                move.Open();
                move.Move();
                move.Close();

                Assert.Equal(CMoveRsp.StatusSubOperationsCompleteNoFailures, move.Responses[0].Rsp.GetFirst_Status());
                Assert.Equal(2u, move.Responses[0].CompletedCount);
                Assert.True(File.Exists(Path.Combine(dest, "SC." + m_Net.Study + ".1.2")));
            }
        }

        [Fact]
        public void StoreSendsFilesAndReportsEachResponse()
        {
            int port = NetworkFixture.FreePort();
            string dest = Directory.CreateDirectory(Path.Combine(m_Net.Root, "stored")).FullName;
            using (NetworkFixture.Peer("storescp", "-aet STORESCP -od \"" + dest + "\" " + port, port))
            {
                var store = new SCUStore("127.0.0.1", (ushort)port, new TlsConfiguration(), "REVIEWER", "STORESCP");
                int calls = 0;
                store.ResponseCallBack += (request, response) => calls++;
                store.Requests.Add(new StoreRequest(Path.Combine(m_Net.Root, "1.dcm")));
                store.Requests.Add(new StoreRequest(Path.Combine(m_Net.Root, "2.dcm")).Message);
                store.Store();

                Assert.Equal(2, calls);
                Assert.All(store.Responses, r => Assert.Equal(StoreResponseState.Success, r.StoreResponseState));
                Assert.True(File.Exists(Path.Combine(dest, "SC." + m_Net.Study + ".1.1")));
                Assert.True(File.Exists(Path.Combine(dest, "SC." + m_Net.Study + ".1.2")));
            }
        }

        [Fact]
        public void StoreSendsACompressedDataSetInItsOwnTransferSyntax()
        {
            const string j2kLossless = "1.2.840.10008.1.2.4.90";
            int port = NetworkFixture.FreePort();
            string dest = Directory.CreateDirectory(Path.Combine(m_Net.Root, "storedj2k")).FullName;
            using (NetworkFixture.Peer("storescp", "+xa -aet STORESCP -od \"" + dest + "\" " + port, port))
            {
                Sequence image = new StoreRequest(Path.Combine(m_Net.Root, "1.dcm")).Message;
                using (IDicomStreamWriter writer = DicomStreamManager.CreateWriter(j2kLossless, null))
                    image = writer.Encode(image);
                var store = new SCUStore("127.0.0.1", (ushort)port, new TlsConfiguration(), "REVIEWER", "STORESCP");
                store.Requests.Add(image);
                store.Store();

                Assert.Equal(StoreResponseState.Success, store.Responses[0].StoreResponseState);
                var dump = new ProcessStartInfo("dcmdump", "-M \"" + Path.Combine(dest, "SC." + m_Net.Study + ".1.1") + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                using (var p = Process.Start(dump))
                    Assert.Contains("JPEG2000LosslessOnly", p.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void StoreSendsAJpegLosslessFileDecompressedToAPeerThatRefusesItsSyntax()
        {
            // storescp +xa takes the other compressed syntaxes as they are, but not JPEG Lossless
            // process 14 (1.2.840.10008.1.2.4.57), the syntax dicomized images are written in.
            int port = NetworkFixture.FreePort();
            string dest = Directory.CreateDirectory(Path.Combine(m_Net.Root, "storedjpll")).FullName;
            string jpll = Path.Combine(m_Net.Root, "1.jpll.dcm");
            Assert.Equal(0, NetworkFixture.Run("dcmcjpeg", "+el \"" + Path.Combine(m_Net.Root, "1.dcm") + "\" \"" + jpll + "\""));
            using (NetworkFixture.Peer("storescp", "+xa -aet STORESCP -od \"" + dest + "\" " + port, port))
            {
                var store = new SCUStore("127.0.0.1", (ushort)port, new TlsConfiguration(), "REVIEWER", "STORESCP");
                store.Requests.Add(new StoreRequest(jpll));
                store.Store();

                Assert.Equal(StoreResponseState.Success, store.Responses[0].StoreResponseState);
                var dump = new ProcessStartInfo("dcmdump", "-M +P 0002,0010 +P 7fe0,0010 \"" + Path.Combine(dest, "SC." + m_Net.Study + ".1.1") + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                using (var p = Process.Start(dump))
                {
                    string received = p.StandardOutput.ReadToEnd();
                    Assert.Contains("=LittleEndianExplicit", received);
                    Assert.Contains("OB 00\\10\\20\\30\\40", received);
                }
            }
        }

        [Fact]
        public void StoreResponseStatusClasses()
        {
            Assert.Equal(StoreResponseState.Success, StoreResponse.StateOf(0x0000));
            Assert.Equal(StoreResponseState.Warning, StoreResponse.StateOf(0xB007));
            Assert.Equal(StoreResponseState.Refused, StoreResponse.StateOf(0xA702));
            Assert.Equal(StoreResponseState.Refused, StoreResponse.StateOf(0x0122));
            Assert.Equal(StoreResponseState.Failure, StoreResponse.StateOf(0xC005));
            Assert.Equal(StoreResponseState.Failure, StoreResponse.StateOf(0xA900));
            Assert.Equal(StoreResponseState.Unknown, StoreResponse.StateOf(0xFF00));
        }

        [Fact]
        public void WrongCalledAeIsRejected()
        {
            int port;
            using (m_Net.QueryRetrievePeer(out port, NetworkFixture.FreePort()))
            {
                var find = new SCUFind("127.0.0.1", (ushort)port, new TlsConfiguration(), "REVIEWER", "NOSUCHAE", SOPClassUID.SOPQRStudyRootFind);
                find.Requests.AddStudyRootStudyLevel();
                var e = Assert.Throws<ApplicationException>(() => find.Query());
                Assert.Contains("Association rejected", e.Message);
                Assert.Contains("Called AETitle Not Recognized", e.Message);
            }
        }

        [Fact]
        public void PeerNotListeningFailsTheAssociation()
        {
            var store = new SCUStore("127.0.0.1", (ushort)NetworkFixture.FreePort(), new TlsConfiguration(), "REVIEWER", "STORESCP");
            store.Requests.Add(new StoreRequest(Path.Combine(m_Net.Root, "1.dcm")));
            var e = Assert.Throws<ApplicationException>(() => store.Store());
            Assert.StartsWith("Association failed", e.Message);
            Assert.Empty(store.Responses);
        }

        [Fact]
        public void SilentPeerTimesOut()
        {
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // SocketCommon reads the receive timeout once, at the first socket of the process: a
            // test that made one before the fixture set 3 s would leave this read unbounded.
            FieldInfo timeout = typeof(SocketCommon).GetField("m_ReceiveTimeout", BindingFlags.NonPublic | BindingFlags.Static);
            object saved = timeout.GetValue(null);
            timeout.SetValue(null, 3000);
            try
            {
                var find = new SCUFind("127.0.0.1", (ushort)((IPEndPoint)silent.LocalEndpoint).Port, new TlsConfiguration(), "REVIEWER", "QRSCP", SOPClassUID.SOPQRStudyRootFind);
                find.Requests.AddStudyRootStudyLevel();
                var watch = Stopwatch.StartNew();
                Assert.ThrowsAny<IOException>(() => find.Query());
                Assert.InRange(watch.Elapsed.TotalSeconds, 2, 20);
            }
            finally
            {
                timeout.SetValue(null, saved);
                silent.Stop();
            }
        }
    }
}
