using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using Pririren.Ini;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Common.Conversion;
using Reviewer.Common.Devices;
using Reviewer.Common.IHE;
using Reviewer.Common.IOD;
using Reviewer.Common.Storage;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Reviewer.DataStructure;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Behind the licence check as the program passes it: a trial (not activated) installation
    /// record of the Administrator edition, installed today, set once through
    /// ActivationManager.SetProductInfo. The per-user settings go to a temporary folder; at the
    /// end the application settings folder is removed if the tests made it.
    /// </summary>
    public class Part016Trial : IDisposable
    {
        private static bool s_Started;
        private static string s_UserDir;
        private static readonly List<string> s_Made = new List<string>();

        public Part016Trial()
        {
            Start();
        }

        public static void Start()
        {
            if (s_Started)
                return;
            // What the tests may make in the application settings folder (Mono's common
            // application data is /usr/share), innermost first.
            string settings = ConfigurationManager.GetApplicationSettingsPath();
            foreach (string path in new[] { Path.Combine(settings, "Reviewer.Oem.config"), Path.Combine(settings, "OverlayTag"), Path.Combine(settings, "Data"), settings, Path.GetDirectoryName(settings) })
            {
                if (!File.Exists(path) && !Directory.Exists(path))
                    s_Made.Add(path);
            }
            s_UserDir = Path.Combine(Path.GetTempPath(), "part016-user-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", s_UserDir);
            Part004StreamsTests.StartStreams();
            SetTrial(ActivationCodes.AdministratorEditionCode, DateTime.Now);
            Directory.CreateDirectory(settings);
            s_Started = true;
        }

        /// <summary>
        /// Removes what the tests made; folders only when nothing else has been put in them.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(s_UserDir))
                Directory.Delete(s_UserDir, true);
            foreach (string path in s_Made)
            {
                try
                {
                    if (File.Exists(path))
                        File.Delete(path);
                    else if (Directory.Exists(path))
                        Directory.Delete(path);
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// A new installation record of this machine (as the installer makes it) for the edition,
        /// with no option (not activated), installed on the date. The licence file that
        /// SetProductInfo writes it to cannot be written here (the RSA key of RSACrypt is a
        /// placeholder), so it stays in memory only and none is left behind.
        /// </summary>
        public static void SetTrial(uint edition, DateTime installed)
        {
            InstallationInfo info = InstallationInfo.CreateNew();
            info.SetInstallDate(installed);
            info.SetProductCode((ActivationCodes.ProductCode << 28) | (edition << 20));
            SetRecord(info);
        }

        public static void SetRecord(InstallationInfo info)
        {
            Assert.Throws<FormatException>(() => ActivationManager.SetProductInfo(info));
        }
    }

    [Collection("LogMsg")]
    public class Part016CommonTests : IClassFixture<Part016Trial>, IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "part016-" + Guid.NewGuid().ToString("N"));

        public Part016CommonTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        #region licence

        /// <summary>
        /// Runs in an application domain of its own, so that it starts with no installation record:
        /// what Program.doActivation and the nag form check (a valid record of this machine and
        /// product, a trial not past its days), for the record the scenario sets.
        /// </summary>
        private static void CheckLicence()
        {
            switch ((string)AppDomain.CurrentDomain.GetData("scenario"))
            {
                case "foreign":
                    // A trial record of another machine: its installation id is not this one's.
                    byte[] bytes = InstallationInfo.CreateNew().GetBytes();
                    bytes[4] ^= 0xFF;
                    InstallationInfo other = new InstallationInfo();
                    other.ReadBytes(bytes);
                    other.SetProductCode((ActivationCodes.ProductCode << 28) | (ActivationCodes.AdministratorEditionCode << 20));
                    Part016Trial.SetRecord(other);
                    break;
                case "expired":
                    Part016Trial.SetTrial(ActivationCodes.AdministratorEditionCode, DateTime.Now.AddDays(-31));
                    break;
                case "fresh":
                    Part016Trial.SetTrial(ActivationCodes.AdministratorEditionCode, DateTime.Now);
                    break;
            }
            InstallationInfo info = ActivationManager.GetProductInfo();
            bool accepted = info != null && info.IsValid() && !ActivationManager.Activation.IsTrialExpired(info.GetInstallDate());
            AppDomain.CurrentDomain.SetData("accepted", accepted);
            AppDomain.CurrentDomain.SetData("record", File.Exists(AppInfo.LicenseFilePath));
        }

        [Theory]
        [InlineData("missing", false)]
        [InlineData("foreign", false)]
        [InlineData("expired", false)]
        [InlineData("fresh", true)]
        public void LicenceCheckAcceptsOnlyAFreshTrialOfThisProduct(string scenario, bool accepted)
        {
            AppDomain domain = AppDomain.CreateDomain("licence-" + scenario, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("scenario", scenario);
                domain.DoCallBack(CheckLicence);
                Assert.Equal(accepted, (bool)domain.GetData("accepted"));
                Assert.False((bool)domain.GetData("record"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        #endregion

        #region configuration

        /// <summary>
        /// The configuration form's OK: ConfigurationManager.SetConfig saves both configurations
        /// and tells of the sections that changed; they load back, the password encrypted on disk.
        /// </summary>
        [Fact]
        public void ConfigurationIsSavedAndLoadedBack()
        {
            ApplicationConfiguration app = ConfigurationManager.AppConfig;
            Assert.Equal("127.0.0.1", app.AdvancedConfig.ActivationServerHost);
            UserConfiguration user = ConfigurationManager.UserConfig;
            Directory.CreateDirectory(UserConfiguration.UserConfigurationDirectory);

            ApplicationConfiguration changed = ApplicationConfiguration.Load();
            changed.GeneralConfig.AeTitle = "PART016";
            changed.AdvancedConfig.RestrictedAccessPassword.Value = "secret";
            changed.Devices.Add(new DicomDeviceConfiguration { Name = "PACS", AeTitle = "STORESCP", Host = "127.0.0.1", Port = 11112, IsStorageSCP = true });
            UserConfiguration changedUser = UserConfiguration.Load();
            changedUser.MouseConfig.LeftMouse = MouseButtonFunction.Zoom;

            List<string> events = new List<string>();
            ConfigurationManager.DeviceConfigurationChangedEventHandler devices = c => events.Add("devices");
            ConfigurationManager.MouseConfigurationChangedEventHandler mouse = c => events.Add("mouse");
            ConfigurationManager.DirectoryConfigurationChangedEventHandler directories = c => events.Add("directories");
            ConfigurationManager.DeviceConfigurationChanged += devices;
            ConfigurationManager.MouseConfigurationChanged += mouse;
            ConfigurationManager.DirectoryConfigurationChanged += directories;
            try
            {
                ConfigurationManager.SetConfig(changed, changedUser);
                Assert.Contains("devices", events);
                Assert.Contains("mouse", events);
                Assert.DoesNotContain("directories", events);
                Assert.DoesNotContain("secret", File.ReadAllText(ApplicationConfiguration.ConfigPath()));

                ApplicationConfiguration loaded = ApplicationConfiguration.Load();
                Assert.Equal("PART016", loaded.GeneralConfig.AeTitle);
                Assert.Equal("secret", loaded.AdvancedConfig.RestrictedAccessPassword.Value);
                Assert.Equal(changed.Devices[0], Assert.IsType<DicomDeviceConfiguration>(Assert.Single(loaded.Devices)));
                Assert.Equal(MouseButtonFunction.Zoom, UserConfiguration.Load().MouseConfig.LeftMouse);
            }
            finally
            {
                ConfigurationManager.DeviceConfigurationChanged -= devices;
                ConfigurationManager.MouseConfigurationChanged -= mouse;
                ConfigurationManager.DirectoryConfigurationChanged -= directories;
                File.Delete(ApplicationConfiguration.ConfigPath());
                File.Delete(UserConfiguration.ConfigPath());
            }
        }

        [Fact]
        public void UnreadableSettingsFallBackToTheShippedDefaults()
        {
            File.WriteAllText(ApplicationConfiguration.ConfigPath(), "<ApplicationConfiguration><GeneralConfig>");
            try
            {
                ApplicationConfiguration loaded = ApplicationConfiguration.Load();
                Assert.Equal("REVIEWER", loaded.GeneralConfig.AeTitle);
                Assert.Equal("127.0.0.1", loaded.AdvancedConfig.ActivationServerHost);
            }
            finally
            {
                File.Delete(ApplicationConfiguration.ConfigPath());
            }
        }

        #endregion

        [Fact]
        public void VolumeWatcherStartsAndStops()
        {
            ReviewerGlobal.Start();
            Assert.NotNull(ReviewerGlobal.VolumeWatcher);
            ReviewerGlobal.Stop();
            Assert.Null(ReviewerGlobal.VolumeWatcher);
        }

        #region local store

        private const string Study1 = "1.2.826.0.1.3680043.2.1143.16.1";
        private const string Study2 = "1.2.826.0.1.3680043.2.1143.16.2";

        /// <summary>
        /// An image made with dcmtk's dump2dcm: the patient, study date and modality given, UIDs
        /// from the study's and the instance's numbers.
        /// </summary>
        private string MakeImage(string name, string patient, string patientId, string study, int series, int instance, string date, string modality)
        {
            string dump = Path.Combine(m_Dir, name + ".txt");
            File.WriteAllText(dump,
                "(0008,0016) UI =SecondaryCaptureImageStorage\n" +
                "(0008,0018) UI [" + study + "." + series + "." + instance + "]\n" +
                "(0008,0020) DA [" + date + "]\n(0008,0060) CS [" + modality + "]\n(0008,0064) CS [WSD]\n" +
                "(0010,0010) PN [" + patient + "]\n(0010,0020) LO [" + patientId + "]\n" +
                "(0020,000d) UI [" + study + "]\n(0020,000e) UI [" + study + "." + series + "]\n" +
                "(0020,0011) IS [" + series + "]\n(0020,0013) IS [" + instance + "]\n" +
                "(0028,0002) US 1\n(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 2\n(0028,0011) US 2\n" +
                "(0028,0100) US 16\n(0028,0101) US 12\n(0028,0102) US 11\n(0028,0103) US 0\n" +
                "(7fe0,0010) OW 0001\\0002\\0003\\0004\n");
            string path = Path.Combine(m_Dir, name + ".dcm");
            Part008MediaTests.Run(m_Dir, "dump2dcm", dump + " " + path);
            return path;
        }

        /// <summary>
        /// Two studies stored as the importers store them: Doe's CT of 2024 (two series, three
        /// images) and Roe's MR of 2023.
        /// </summary>
        private HashedDataStore MakeStore()
        {
            HashedDataStore store = new HashedDataStore(Path.Combine(m_Dir, "db"));
            string[] files =
            {
                MakeImage("a", "Doe^Jane", "PID1", Study1, 1, 1, "20240102", "CT"),
                MakeImage("b", "Doe^Jane", "PID1", Study1, 1, 2, "20240102", "CT"),
                MakeImage("c", "Doe^Jane", "PID1", Study1, 2, 1, "20240102", "CT"),
                MakeImage("d", "Roe^Richard", "PID2", Study2, 1, 1, "20230505", "MR"),
            };
            DicomUtility dicomUtility = new DicomUtility();
            foreach (string file in files)
            {
                Sequence message = dicomUtility.GetSequenceFromPart10File(file, DicomReadMode.Normal);
                CSOPCommonOf(message, out string sopClass, out string sopInstance);
                store.Store(message, sopClass, sopInstance, "PART016");
            }
            return store;
        }

        private static void CSOPCommonOf(Sequence message, out string sopClass, out string sopInstance)
        {
            LorbeRio.Common.Lib.IOD.Module.CSOPCommon sop = new LorbeRio.Common.Lib.IOD.Module.CSOPCommon();
            sop.Read(message);
            sopClass = sop.GetFirst_SOPClassUID();
            sopInstance = sop.GetFirst_SOPInstanceUID();
        }

        private static List<string> Query(IDataStore store, QueryParameters parameters)
        {
            ReviewerQueryResult result = store.EndGetStudies(store.BeginGetStudies(parameters, null, null));
            Assert.True(result.Success, result.ErrorMessage);
            return result.Studies.Select(s => s.GetFirst_StudyInstanceUID()).OrderBy(s => s).ToList();
        }

        [Fact]
        public void StoredStudiesAreFoundByPatientDateAndModality()
        {
            HashedDataStore store = MakeStore();
            Assert.Equal(new[] { Study1, Study2 }, Query(store, new QueryParameters()));

            QueryParameters byName = new QueryParameters();
            PersonName name = new PersonName();
            name.ReadData("doe");
            byName.PatientsName = new PN(DicomTag.PatientName, name);
            ReviewerQueryResult result = store.GetStudies(byName);
            ReviewerStudy study = Assert.Single(result.Studies);
            Assert.Equal("PID1", study.Patient.GetPatientID());
            Assert.Equal(3, study.GetNumberOfInstances());
            Assert.Equal("CT", study.DetermineStudyModality());
            Assert.All(study.Series.SelectMany(s => s.Instances), i => Assert.True(File.Exists(i.DataPath)));
            Assert.Equal(new[] { "1", "2" }, study.Series[0].Instances.Select(i => i.GetFirst_InstanceNumber()));

            QueryParameters byId = new QueryParameters();
            byId.PatientID = new LO(DicomTag.PatientID, "PID2");
            Assert.Equal(new[] { Study2 }, Query(store, byId));

            QueryParameters byDate = new QueryParameters();
            byDate.StudyDate = new DA(DicomTag.StudyDate, new DicomDateTime(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31)));
            Assert.Equal(new[] { Study1 }, Query(store, byDate));

            QueryParameters byModality = new QueryParameters();
            byModality.ModalitiesInStudy = new CS(DicomTag.ModalitiesInStudy, "MR");
            Assert.Equal(new[] { Study2 }, Query(store, byModality));
        }

        [Fact]
        public void DeletedSeriesAndStudiesLeaveTheIndex()
        {
            HashedDataStore store = MakeStore();
            ReviewerStudy doe = store.GetStudies(new QueryParameters()).Studies.Single(s => s.GetFirst_StudyInstanceUID() == Study1);
            store.DeleteSeries(doe.Series.Single(s => s.GetFirst_SeriesInstanceUID() == Study1 + ".2"));
            store.DeleteStudy(store.GetStudies(new QueryParameters()).Studies.Single(s => s.GetFirst_StudyInstanceUID() == Study2));

            ReviewerStudy left = Assert.Single(new HashedDataStore(Path.Combine(m_Dir, "db")).GetStudies(new QueryParameters()).Studies);
            Assert.Equal(Study1 + ".1", Assert.Single(left.Series).GetFirst_SeriesInstanceUID());
        }

        /// <summary>
        /// As DatabaseRebuilder does: the tables dropped and made again, then every file under the
        /// database folder but the index stored again, without writing it.
        /// </summary>
        [Fact]
        public void IndexIsRebuiltFromTheFolder()
        {
            HashedDataStore store = MakeStore();
            string folder = Path.Combine(m_Dir, "db");
            store.DropTables();
            store.CreateTables();
            Assert.Empty(store.GetStudies(new QueryParameters()).Studies);

            DicomUtility dicomUtility = new DicomUtility();
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Where(f => Path.GetFileName(f) != "reviewer.db"))
            {
                Sequence dataset, meta;
                Assert.True(dicomUtility.GetSequenceFromPart10File(file, out dataset, out meta));
                CSOPCommonOf(dataset, out string sopClass, out string sopInstance);
                store.Store(dataset, sopClass, sopInstance, "PART016", false);
            }
            Assert.Equal(new[] { Study1, Study2 }, Query(store, new QueryParameters()));
        }

        /// <summary>
        /// The directory explorer's search: every DICOM file below the folder read into its
        /// study; a folder without DICOMDIR read only through one fails.
        /// </summary>
        [Fact]
        public void FolderIsBrowsedIntoStudies()
        {
            string folder = Path.Combine(m_Dir, "disc");
            Directory.CreateDirectory(Path.Combine(folder, "IMAGES"));
            File.Move(MakeImage("a", "Doe^Jane", "PID1", Study1, 1, 1, "20240102", "CT"), Path.Combine(folder, "IMAGES", "IM1"));
            File.Move(MakeImage("b", "Doe^Jane", "PID1", Study1, 1, 2, "20240102", "CT"), Path.Combine(folder, "IM2"));
            File.WriteAllText(Path.Combine(folder, "README.TXT"), "not an image");

            Reviewer.Common.IO.DICOMDirectoryBrowser browser = new Reviewer.Common.IO.DICOMDirectoryBrowser(folder);
            List<string> searched = new List<string>();
            browser.SearchItemChanged += item => searched.Add(Path.GetFileName(item));
            ReviewerQueryResult result = browser.EndGetStudies(browser.BeginGetStudies(null, null));
            Assert.True(result.Success, result.ErrorMessage);
            Assert.Equal(2, Assert.Single(result.Studies).GetNumberOfInstances());
            Assert.Equal(new[] { "IM1", "IM2", "README.TXT" }, searched.OrderBy(s => s));
            Assert.Equal(Reviewer.Common.IO.DICOMDirectoryBrowser.DicomDirectoryBrowserState.Idle, browser.State);

            browser.DcmDirReadMode = Reviewer.Common.IO.DicomDirReadMode.UseOnlyDicomDir;
            result = browser.EndGetStudies(browser.BeginGetStudies(null, null));
            Assert.False(result.Success);
            Assert.Empty(result.Studies);
        }

        [Fact]
        public void ObjectWithoutStudyIsNotStored()
        {
            HashedDataStore store = new HashedDataStore(Path.Combine(m_Dir, "db"));
            Sequence message = new Sequence();
            message.Add(new UI(DicomTag.SOPInstanceUID, "1.2.3"));
            Assert.Throws<ApplicationException>(() => store.Store(message, "1.2.840.10008.5.1.4.1.1.7", "1.2.3", "PART016"));
            Assert.Empty(store.GetStudies(new QueryParameters()).Studies);
        }

        #endregion

        [Fact]
        public void IniValuesAreWrittenAndReadBack()
        {
            string path = Path.Combine(m_Dir, "SystemStatus.txt");
            Assert.ThrowsAny<Exception>(() => new IniFile(path));
            File.WriteAllText(path, "[Robot]\nDiscsRemaining = 12\n");
            IniFile ini = new IniFile(path);
            Assert.Equal("12", ini.Read("robot", "discsremaining"));
            ini.Write("Robot", "DiscsRemaining", "11");
            ini.Write("Job1", "Status", "Done");
            Assert.Equal("11", new IniFile(path).Read("Robot", "DiscsRemaining"));
            Assert.Equal("Done", ini.Read("Job1", "Status"));
            Assert.Throws<IniKeyNotFoundException>(() => ini.Read("Job1", "Missing"));
        }

        /// <summary>
        /// A job request that cannot be written (the robot's job folder is missing) fails, so the
        /// export does not wait for a job that was never submitted.
        /// </summary>
        [Fact]
        public void JobRequestThatCannotBeWrittenFails()
        {
            Environment.SetEnvironmentVariable("REVIEWER_SHARES", m_Dir);
            try
            {
                using (Se se = new Se())
                    Assert.ThrowsAny<IOException>(() => se.CreateJobRequest("1", DiscType.CdrData, new StringDictionary(), "label.std", "merge.txt"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("REVIEWER_SHARES", null);
            }
        }

        #region conversion

        private string MakeSource(string extension)
        {
            string path = Path.Combine(m_Dir, "source" + extension);
            switch (extension)
            {
                case ".bmp":
                    using (Bitmap bitmap = new Bitmap(16, 12, PixelFormat.Format24bppRgb))
                    {
                        for (int y = 0; y < 12; y++)
                            for (int x = 0; x < 16; x++)
                                bitmap.SetPixel(x, y, Color.FromArgb(x * 16, y * 20, 128));
                        bitmap.Save(path, ImageFormat.Bmp);
                    }
                    break;
                case ".txt":
                    File.WriteAllText(path, "Findings: none.\nImpression: normal study.\n");
                    break;
                case ".pdf":
                    File.WriteAllText(path, Pdf);
                    break;
                case ".jp2":
                    // A JP2 file (signature and codestream boxes) around the codestream that the
                    // JPEG 2000 writer makes of a 16 by 12 grey image.
                    string dicom = Path.Combine(m_Dir, "j2k.dcm");
                    Part004StreamsTests.Write(Part004StreamsTests.CreateImage(12, 16, 1, 8, 8, Enumerable.Range(0, 192).Select(i => (byte)i).ToArray()), "1.2.840.10008.1.2.4.90", dicom);
                    byte[] file = File.ReadAllBytes(dicom);
                    int start = Enumerable.Range(0, file.Length - 4).First(i => file[i] == 0xFF && file[i + 1] == 0x4F && file[i + 2] == 0xFF && file[i + 3] == 0x51);
                    int length = BitConverter.ToInt32(file, start - 4);
                    using (FileStream jp2 = File.Create(path))
                    {
                        jp2.Write(new byte[] { 0, 0, 0, 12, (byte)'j', (byte)'P', (byte)' ', (byte)' ', 0x0D, 0x0A, 0x87, 0x0A }, 0, 12);
                        jp2.Write(new byte[] { (byte)((length + 8) >> 24), (byte)((length + 8) >> 16), (byte)((length + 8) >> 8), (byte)(length + 8), (byte)'j', (byte)'p', (byte)'2', (byte)'c' }, 0, 8);
                        jp2.Write(file, start, length);
                    }
                    break;
            }
            return path;
        }

        /// <summary>
        /// A one-page PDF (100 by 200 points) with a line of text.
        /// </summary>
        internal const string Pdf = "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n" +
            "2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n" +
            "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 100 200]/Contents 4 0 R/Resources<</Font<</F1 5 0 R>>>>>>endobj\n" +
            "4 0 obj<</Length 44>>stream\nBT /F1 18 Tf 20 40 Td (Report text) Tj ET\nendstream endobj\n" +
            "5 0 obj<</Type/Font/Subtype/Type1/BaseFont/Helvetica>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n";

        /// <summary>
        /// As the dicomizer converts a file: the converter for its extension makes an image data
        /// set, which is written as a Part 10 file that dcmtk reads.
        /// </summary>
        [Theory]
        [InlineData(".bmp")]
        [InlineData(".txt")]
        [InlineData(".pdf")]
        [InlineData(".jp2")]
        public void FilesAreConvertedToDicomImages(string extension)
        {
            string source = MakeSource(extension);
            Sequence image;
            using (FileConverter converter = ConverterFactory.Create(extension))
            {
                image = converter.Convert(source, -1);
            }
            Assert.True(((US)image.FindElement(DicomTag.Rows))[0] > 0);
            Assert.True(((US)image.FindElement(DicomTag.Columns))[0] > 0);
            Assert.NotNull(image.FindElement(DicomTag.PixelData));

            string output = Path.Combine(m_Dir, "converted.dcm");
            image.Add(new UI(DicomTag.SOPClassUID, "1.2.840.10008.5.1.4.1.1.7"));
            image.Add(new UI(DicomTag.SOPInstanceUID, "1.2.826.0.1.3680043.2.1143.16.9"));
            DicomUtility.WriteSequenceToPart10File(output, image);
            Assert.Contains("(7fe0,0010)", Part008MediaTests.Run(m_Dir, "dcmdump", output));
        }

        /// <summary>
        /// An empty text file is dicomized too, as a blank page.
        /// </summary>
        [Fact]
        public void EmptyTextFileIsConvertedToADicomImage()
        {
            string source = Path.Combine(m_Dir, "empty.txt");
            File.WriteAllText(source, "");
            using (FileConverter converter = ConverterFactory.Create(".txt"))
            {
                Sequence image = converter.Convert(source, -1);
                Assert.NotNull(image.FindElement(DicomTag.PixelData));
            }
        }

        /// <summary>
        /// A one-bit image whose palette puts white first (a white page with one black dot) keeps
        /// its black and white when it is dicomized as MONOCHROME2.
        /// </summary>
        [Fact]
        public void WhiteFirstOneBitImageIsNotInverted()
        {
            string path = Path.Combine(m_Dir, "page.bmp");
            using (Bitmap bitmap = new Bitmap(16, 2, PixelFormat.Format1bppIndexed))
            {
                ColorPalette palette = bitmap.Palette;
                palette.Entries[0] = Color.White;
                palette.Entries[1] = Color.Black;
                bitmap.Palette = palette;
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, 16, 2), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
                byte[] rows = new byte[data.Stride * 2];
                rows[0] = 0x80;
                System.Runtime.InteropServices.Marshal.Copy(rows, 0, data.Scan0, rows.Length);
                bitmap.UnlockBits(data);
                bitmap.Save(path, ImageFormat.Bmp);
            }
            Sequence image;
            using (FileConverter converter = new BitmapConverter("1.2.840.10008.1.2.1"))
            {
                image = converter.Convert(path, -1);
            }
            LorbeRio.Display.Utilities.BitmapUtilities.ConvertTransferSyntax(image, "1.2.840.10008.1.2.1");
            Assert.Equal("MONOCHROME2", ((CS)image.FindElement(DicomTag.PhotometricInterpretation))[0].Trim());
            Assert.Equal(new byte[] { 0xFE, 0xFF, 0xFF, 0xFF }, Part004StreamsTests.PixelBytes(image));
        }

        /// <summary>
        /// A one-bit image dicomized in the converter's own syntax (JPEG lossless) comes back with
        /// each pixel as the source has it.
        /// </summary>
        [Fact]
        public void OneBitImageIsDicomizedLosslessly()
        {
            string path = Path.Combine(m_Dir, "page.bmp");
            byte[] expected = new byte[64 * 64];
            using (Bitmap bitmap = new Bitmap(64, 64, PixelFormat.Format1bppIndexed))
            {
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, 64, 64), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
                byte[] rows = Enumerable.Range(0, data.Stride * 64).Select(i => (byte)(i * 37)).ToArray();
                System.Runtime.InteropServices.Marshal.Copy(rows, 0, data.Scan0, rows.Length);
                bitmap.UnlockBits(data);
                bitmap.Save(path, ImageFormat.Bmp);
                for (int i = 0; i < expected.Length; i++)
                    expected[i] = (byte)(bitmap.GetPixel(i % 64, i / 64).R > 0 ? 1 : 0);
            }
            Sequence image;
            using (FileConverter converter = ConverterFactory.Create(".bmp"))
            {
                image = converter.Convert(path, -1);
            }
            Assert.Equal("1.2.840.10008.1.2.4.57", image.TransferSyntax.UID);
            LorbeRio.Display.Utilities.BitmapUtilities.ConvertTransferSyntax(image, "1.2.840.10008.1.2.1");
            Assert.Equal(expected, Part004StreamsTests.PixelBytes(image));
        }

        [Fact]
        public void UnknownFileTypeHasNoConverter()
        {
            Assert.Null(ConverterFactory.Create(".xyz"));
        }

        #endregion

        #region studies

        /// <summary>
        /// A copied series writes the equipment (manufacturer) of the series it was copied from.
        /// </summary>
        [Fact]
        public void CopiedSeriesKeepsItsEquipment()
        {
            Sequence data = new Sequence();
            data.Add(new UI(DicomTag.SeriesInstanceUID, "1.2.826.0.1.3680043.2.1143.16.2"));
            data.Add(new LO(DicomTag.Manufacturer, "ACME"));
            using (ReviewerSeries series = new ReviewerSeries())
            {
                series.Read(data);
                using (ReviewerSeries copy = (ReviewerSeries)series.Copy())
                {
                    Sequence written = new Sequence();
                    copy.Write(written);
                    Assert.Equal("ACME", ((LO)written.FindElement(DicomTag.Manufacturer))[0]);
                }
            }
        }

        /// <summary>
        /// An instance with no data set in memory is copied with the file it names, whether that
        /// file is gone or no file is set yet.
        /// </summary>
        [Fact]
        public void InstanceWithoutItsFileIsCopied()
        {
            string gone = Path.Combine(m_Dir, "gone.dcm");
            File.WriteAllText(gone, "x");
            ReviewerInstance instance = new ReviewerInstance();
            Assert.Null(((ReviewerInstance)instance.Copy()).DataPath);
            instance.SetDataPath(gone);
            File.Delete(gone);
            Assert.Equal(gone, ((ReviewerInstance)instance.Copy()).DataPath);
        }

        /// <summary>
        /// An image is loaded into the import procedure step for a worklist entry that names no
        /// referenced study: the scheduled step takes the image's study, with no referenced study.
        /// </summary>
        [Fact]
        public void ImportStepTakesAWorklistEntryWithoutReferencedStudy()
        {
            Sequence image = new Sequence();
            image.Add(new UI(DicomTag.SOPClassUID, "1.2.840.10008.5.1.4.1.1.7"));
            image.Add(new UI(DicomTag.SOPInstanceUID, "1.2.826.0.1.3680043.2.1143.16.3"));
            image.Add(new UI(DicomTag.StudyInstanceUID, "1.2.826.0.1.3680043.2.1143.16.1"));
            image.Add(new UI(DicomTag.SeriesInstanceUID, "1.2.826.0.1.3680043.2.1143.16.2"));
            image.Add(new SH(DicomTag.AccessionNumber, "A100"));
            image.Add(new LO(DicomTag.PatientID, "P100"));
            Sequence worklist = new Sequence();
            worklist.Add(new SH(DicomTag.AccessionNumber, "A100"));
            worklist.Add(new LO(DicomTag.PatientID, "P100"));
            using (SCUImportProcedureStep step = new SCUImportProcedureStep("localhost", 11112, "REVIEWER", "MPPS"))
            {
                step.LoadSOPInstance(image, worklist);
                var scheduled = step.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence[0];
                Assert.Equal("1.2.826.0.1.3680043.2.1143.16.1", scheduled.StudyInstanceUID[0]);
                Assert.Equal(0, scheduled.ReferencedStudySequence.Count);
            }
        }

        /// <summary>
        /// Images of two series, one of them loaded twice: the step lists each series with its own
        /// images, each image once.
        /// </summary>
        [Fact]
        public void ImportStepListsEachImageOnceUnderItsSeries()
        {
            using (SCUImportProcedureStep step = new SCUImportProcedureStep("localhost", 11112, "REVIEWER", "MPPS"))
            {
                foreach (string uid in new[] { "2.1", "2.2", "2.1", "3.1" })
                {
                    Sequence image = new Sequence();
                    image.Add(new UI(DicomTag.SOPClassUID, "1.2.840.10008.5.1.4.1.1.7"));
                    image.Add(new UI(DicomTag.SOPInstanceUID, "1.2.826.0.1.3680043.2.1143.16." + uid));
                    image.Add(new UI(DicomTag.StudyInstanceUID, "1.2.826.0.1.3680043.2.1143.16.1"));
                    image.Add(new UI(DicomTag.SeriesInstanceUID, "1.2.826.0.1.3680043.2.1143.16." + uid[0]));
                    image.Add(new SH(DicomTag.AccessionNumber, "A100"));
                    step.LoadSOPInstance(image, new Sequence());
                }
                var series = step.ImageAcquisitionResultsModule.PerformedSeriesSequence;
                Assert.Equal(2, series.Count);
                Assert.Equal("1.2.826.0.1.3680043.2.1143.16.2", series[0].SeriesInstanceUID[0]);
                Assert.Equal(new[] { "1.2.826.0.1.3680043.2.1143.16.2.1", "1.2.826.0.1.3680043.2.1143.16.2.2" },
                    new[] { series[0].ReferencedImageSequence[0].ReferencedSOPInstanceUID[0], series[0].ReferencedImageSequence[1].ReferencedSOPInstanceUID[0] });
                Assert.Equal(2, series[0].ReferencedImageSequence.Count);
                Assert.Equal("1.2.826.0.1.3680043.2.1143.16.3", series[1].SeriesInstanceUID[0]);
                Assert.Equal("1.2.826.0.1.3680043.2.1143.16.3.1", series[1].ReferencedImageSequence[0].ReferencedSOPInstanceUID[0]);
            }
        }

        #endregion
    }
}
