using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Common.Utility;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// The start of the program (015): the nag form that Program's doActivation shows for a product
    /// that is not activated, the main window that OnStartup and OnCreateMainForm bring up behind
    /// the check, and the command line. Each test sets its own installation record through
    /// ActivationManager.SetProductInfo; the licence file it is written to cannot be written here
    /// (RSACrypt's key is a placeholder), so the record stays in memory and none is left behind.
    /// The record that was set before is put back afterwards; the user's folders go to a
    /// temporary folder of the test's own.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015StartTests : IDisposable
    {
        const uint TrialAdministratorCode = (ActivationCodes.ProductCode << 28) | (ActivationCodes.AdministratorEditionCode << 20);

        private static readonly FieldInfo s_Installation = typeof(ActivationManager).GetField("_installationInfo", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo s_Activation = typeof(ActivationManager).GetField("_activationInfo", BindingFlags.NonPublic | BindingFlags.Static);

        private readonly object m_SavedInstallation;
        private readonly object m_SavedActivation;
        private readonly string m_SavedDataHome;
        private readonly string m_Dir;
        private readonly ParseErrorDelegate m_SavedParseError;
        private readonly string m_SavedClassUid;
        private readonly string m_SavedVersionName;

        public Part015StartTests()
        {
            Part007Global.Start();
            m_SavedInstallation = s_Installation.GetValue(null);
            m_SavedActivation = s_Activation.GetValue(null);
            m_SavedDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // What the start sets process-wide in 007 is put back too.
            m_SavedParseError = Global.ParseError.ParseErrorDelegate;
            m_SavedClassUid = Global.ImplementationClassUID;
            m_SavedVersionName = Global.ImplementationVersionName;
            m_Dir = Path.Combine(Path.GetTempPath(), "part015-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_Dir);
        }

        public void Dispose()
        {
            s_Installation.SetValue(null, m_SavedInstallation);
            s_Activation.SetValue(null, m_SavedActivation);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_SavedDataHome);
            Global.ParseError.ParseErrorDelegate = m_SavedParseError;
            Global.ImplementationClassUID = m_SavedClassUid;
            Global.ImplementationVersionName = m_SavedVersionName;
            if (Directory.Exists(m_Dir))
                Directory.Delete(m_Dir, true);
        }

        /// <summary>A record of this machine as the installer makes it: the edition, no option (a trial), the install date.</summary>
        private static void setTrial(DateTime installed)
        {
            InstallationInfo info = InstallationInfo.CreateNew();
            info.SetInstallDate(installed);
            info.SetProductCode(TrialAdministratorCode);
            Assert.Throws<FormatException>(() => ActivationManager.SetProductInfo(info));
            Assert.False(File.Exists(AppInfo.LicenseFilePath));
            s_Activation.SetValue(null, null);
        }

        [Fact]
        public void NagFormOffersTheTrialOnlyWithinItsDays()
        {
            setTrial(DateTime.Now.AddDays(-40));
            Assert.True(ActivationManager.GetProductInfo().IsValid());
            Assert.False(ActivationManager.Activation.IsActivated());
            using (NagForm nag = new NagForm())
            {
                // Activate (OK) and quit (Cancel) only: the trial (Ignore) that lets doActivation start the program is gone.
                Assert.False(nag.TrialOffered);
            }

            setTrial(DateTime.Now.AddDays(-2));
            using (NagForm nag = new NagForm())
            {
                Assert.True(nag.TrialOffered);
            }
        }

        [Fact]
        public void MainWindowStartsBehindTheCheckWithItsMenus()
        {
            setTrial(DateTime.Now);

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
            Assert.Throws<ApplicationException>(() => AppInfo.ProcessCommandLine(new[] { "-senddelay" }, true));
        }
    }
}
