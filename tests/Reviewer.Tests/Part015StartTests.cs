using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Common.Utility;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// The start of the program (015): the licence check that Program's doActivation runs, the main
    /// window that OnStartup and OnCreateMainForm bring up behind it, and the command line. The
    /// installation record lives where the code keeps it (the common application data folder);
    /// each test starts without one, sets its own where it needs one, and removes it again, putting
    /// back a record that was there before. The user's folders go to a temporary folder.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015StartTests : IDisposable
    {
        const uint TrialAdministratorCode = 0xA0300000;   // product A, Administrator edition, not activated
        const uint ForeignProductCode = 0x50300000;       // another product's record

        private readonly string m_Dir;
        private readonly string m_Licence;
        private readonly byte[] m_SavedLicence;
        private readonly string m_DataHome;
        private readonly string m_ConfigHome;

        public Part015StartTests()
        {
            Part007Global.Start();
            m_Dir = Path.Combine(Path.GetTempPath(), "Part015-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            m_DataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            m_ConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m_Dir, "local"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m_Dir, "roaming"));

            m_Licence = AppInfo.LicenseFilePath;
            if (File.Exists(m_Licence))
            {
                m_SavedLicence = File.ReadAllBytes(m_Licence);
                File.Delete(m_Licence);
            }
            forgetInstallation();
        }

        public void Dispose()
        {
            if (File.Exists(m_Licence))
                File.Delete(m_Licence);
            if (m_SavedLicence != null)
                File.WriteAllBytes(m_Licence, m_SavedLicence);
            forgetInstallation();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_DataHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_ConfigHome);
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        /// <summary>The licence path reads the record once per process; a new start reads it again.</summary>
        private static void forgetInstallation()
        {
            foreach (string name in new[] { "_installationInfo", "_activationInfo" })
                typeof(ActivationManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Writes an installation record as the installer and the activation do, then starts reading afresh.</summary>
        private static void writeInstallation(uint productCode, DateTime installed)
        {
            InstallationInfo info = InstallationInfo.CreateNew();
            info.SetProductCode(productCode);
            info.SetInstallDate(installed);
            ActivationManager.SetProductInfo(info);
            forgetInstallation();
        }

        [Fact]
        public void LicenceCheckRefusesMissingAndForeignRecords()
        {
            // No record: doActivation shows the tamper warning and stops.
            Assert.Null(ActivationManager.GetProductInfo());

            // A record of another product decrypts but is not valid: the same refusal.
            writeInstallation(ForeignProductCode, DateTime.Now);
            InstallationInfo info = ActivationManager.GetProductInfo();
            Assert.NotNull(info);
            Assert.False(info.IsValid());
        }

        [Fact]
        public void NagFormOffersTheTrialOnlyWithinItsDays()
        {
            writeInstallation(TrialAdministratorCode, DateTime.Now.AddDays(-40));
            Assert.True(ActivationManager.GetProductInfo().IsValid());
            Assert.False(ActivationManager.Activation.IsActivated());
            using (NagForm nag = new NagForm())
            {
                Assert.False(nag.TrialOffered);
            }

            writeInstallation(TrialAdministratorCode, DateTime.Now.AddDays(-2));
            using (NagForm nag = new NagForm())
            {
                Assert.True(nag.TrialOffered);
            }
        }

        [Fact]
        public void MainWindowStartsBehindTheCheckWithItsMenus()
        {
            writeInstallation(TrialAdministratorCode, DateTime.Now);
            Assert.True(ActivationManager.GetProductInfo().IsValid());

            // What ApplicationInstance.OnStartup runs, then OnCreateMainForm.
            typeof(Program).GetMethod("InitializeLorbeRio", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            ReviewerGlobal.Start();
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.SetCurrentArguments(new string[0]);
                    form.Show();
                    Application.DoEvents();

                    MenuStrip menu = form.Controls.OfType<MenuStrip>().Single();
                    string[] menus = menu.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text).ToArray();
                    Assert.Equal(new[] { "&File", "&Edit", "&View", "&Study", "&Series", "&Image", "&Help" }, menus);
                    ToolStripMenuItem help = (ToolStripMenuItem)menu.Items.Cast<ToolStripItem>().Last();
                    Assert.Contains("About", help.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    form.Close();
                }
            }
            finally
            {
                ReviewerGlobal.Stop();
            }
        }

        [Fact]
        public void CommandLineSplitsFilesServersStudiesAndSwitches()
        {
            AppInfo.ProcessCommandLine(new[] { "/data/a.dcm", "PACSHOST=pacs.example", "PACSPORT=11112", "STUDYUID=1.2.3", "STUDYUID=1.2.4", "-senddelay", "7", "b=c=d" }, true);

            Assert.Equal(new[] { "/data/a.dcm", "b=c=d" }, AppInfo.CommandLineFiles);
            Assert.Equal("pacs.example", AppInfo.PacsHost);
            Assert.Equal(11112, AppInfo.PacsPort);
            Assert.Equal(new[] { "1.2.3", "1.2.4" }, AppInfo.CommandLineStudyUids);
            Assert.Equal(7, AppInfo.SendDelay);
            Assert.Throws<FormatException>(() => AppInfo.ProcessCommandLine(new[] { "PACSPORT=x" }, true));
        }
    }
}
