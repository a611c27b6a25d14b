using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Reviewer.Common.Activation;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Xunit;
using static Reviewer.Tests.Part015ViewTests;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 015, the main window's own settings, log-in, help and window menus: the configuration
    /// form's pages saved by OK and read back at the next start, the administrator log-in, the
    /// activation request (refused by the activation client stand-in; the product stays a trial),
    /// About and the user's guide, the docked windows and toolbars with the layout saved at close,
    /// and the sounds. The main window starts behind the licence check as Part015ViewTests starts
    /// it. The application settings (/usr/share/Pririren/Reviewer) outlive a run: each test puts
    /// back the file it found.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015ConfigTests : IDisposable
    {
        private readonly Part015ViewTests m_View = new Part015ViewTests();
        private readonly string m_AppConfigPath = ApplicationConfiguration.ConfigPath();
        private readonly byte[] m_AppConfig;

        public Part015ConfigTests()
        {
            m_AppConfig = File.Exists(m_AppConfigPath) ? File.ReadAllBytes(m_AppConfigPath) : null;
            // The user's folder, as the start's InitializeTracing makes it.
            Directory.CreateDirectory(UserConfiguration.UserConfigurationDirectory);
        }

        public void Dispose()
        {
            if (m_AppConfig != null)
                File.WriteAllBytes(m_AppConfigPath, m_AppConfig);
            else if (File.Exists(m_AppConfigPath))
                File.Delete(m_AppConfigPath);
            restart();
            m_View.Dispose();
        }

        /// <summary>What the next start reads: the configuration loaded afresh from its files.</summary>
        private static void restart()
        {
            ConfigurationManager.AppConfig = null;
            ConfigurationManager.UserConfig = null;
        }

        private static object call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Runs a handler of the main window as its menu or toolbar item does.</summary>
        private static void click(object o, string handler)
        {
            call(o, handler, o, EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>
        /// Runs a handler that opens modal forms: each form of type T that shows is handed to
        /// answer (which ends it), a message box is closed, and the program's other forms are
        /// left to an inner withModal.
        /// </summary>
        internal static void withModal<T>(Action handler, Action<T> answer) where T : Form
        {
            bool busy = false;
            Exception failure = null;
            using (Timer timer = new Timer() { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (modal != null && !(modal is T) && modal.GetType().Namespace == typeof(Form).Namespace)
                        modal.Close();
                    if (!(modal is T) || busy)
                        return;
                    // Answered from the message queue: the timer ticks again meanwhile, for the boxes the answer opens.
                    busy = true;
                    modal.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            answer((T)modal);
                        }
                        catch (Exception ex)
                        {
                            failure = failure ?? ex;
                            modal.Close();
                        }
                        finally
                        {
                            busy = false;
                        }
                    }));
                };
                timer.Start();
                handler();
            }
            if (failure != null)
                throw new Exception("While " + typeof(T).Name + " was shown", failure);
        }

        private static string textOf(Form box)
        {
            // Mono's message box draws its text itself.
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return box.Text + ": " + (text != null ? text.GetValue(box) : string.Join(" ", controlsOf(box).Select(c => c.Text)));
        }

        /// <summary>The texts of the message boxes that a handler shows, each closed.</summary>
        private static System.Collections.Generic.List<string> messagesOf(Action handler)
        {
            var shown = new System.Collections.Generic.List<string>();
            withModal<Form>(handler, box => { shown.Add(textOf(box)); box.Close(); });
            return shown;
        }

        private static System.Collections.Generic.IEnumerable<Control> controlsOf(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(controlsOf(c)));
        }

        /// <summary>The control as the user works it: it takes the focus first (the bindings write back when it loses it).</summary>
        private static T focused<T>(T control) where T : Control
        {
            control.Focus();
            Application.DoEvents();
            return control;
        }

        [Fact]
        public void ConfigurationPagesAreSavedByOkAndReadAtTheNextStart()
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                bool toolbarText = ConfigurationManager.UserConfig.DisplayConfig.DisplayToolbarText;
                string database = Path.Combine(ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath, "moved");
                withModal<ConfigurationForm>(() => click(form, "configurationReviewerToolStripMenuItem_Click"), config =>
                {
                    focused(field<TextBox>(field<Control>(config, "generalContent"), "aeTitleTextBox")).Text = "CFGTEST";
                    click(config, "displayReviewerToolStripButton_Click");
                    CheckBox text = focused(field<CheckBox>(field<Control>(config, "displayContent"), "displayToolbarTextReviewerCheckbox"));
                    text.Checked = !text.Checked;
                    click(config, "modalitiesReviewerToolStripButton_Click");
                    PropertyGrid grid = field<PropertyGrid>(field<Control>(config, "modalityContent"), "modalityPropertyGrid");
                    ((ModalityConfiguration)grid.SelectedObject).LayoutPreset.Rows = 3;
                    click(config, "dicomizeReviewerToolStripButton_Click");
                    focused(field<TextBox>(field<Control>(config, "dicomizeContent"), "stationNameTextBox")).Text = "CFGSTATION";
                    click(config, "foldersReviewerToolStripButton_Click");
                    focused(field<TextBox>(field<Control>(config, "folderContent"), "localDbDirectoryTextBox")).Text = database;
                    click(config, "advancedReviewerToolStripButton_Click");
                    focused(field<CheckBox>(field<Control>(config, "advancedContent"), "failJobOnErrorCheckbox")).Checked = true;
                    // The lifeIMAGE page sits in the WPF devices page (DeviceConfigurationView), which Mono
                    // cannot show: it is put in the form's page panel the way that view hosts it.
                    Control lifeImage = new ConfigurationContentPages.LifeImageConfigurationContentPage(ConfigurationManager.AppConfig);
                    field<Panel>(config, "contentPanel").Controls.Add(lifeImage);
                    Application.DoEvents();
                    field<TextBox>(lifeImage, "BaseUriTextBox").Text = "http://127.0.0.1:9/cfg";
                    click(config, "generalReviewerToolStripButton_Click");
                    click(config, "okButton_Click");
                });

                // The next start reads what OK saved (read at once: other runs share the settings folder).
                restart();
                Assert.Equal("CFGTEST", ConfigurationManager.AppConfig.GeneralConfig.AeTitle);
                Assert.Equal("CFGSTATION", ConfigurationManager.AppConfig.DicomizeConfig.StationName);
                Assert.Equal(database, ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath);
                Assert.True(ConfigurationManager.AppConfig.AdvancedConfig.FailExportOnError);
                Assert.Equal("http://127.0.0.1:9/cfg", ConfigurationManager.AppConfig.EldetecConfig.BaseUrl);
                Assert.Equal(3, ConfigurationManager.UserConfig.FindModalityConfig(ConfigurationManager.UserConfig.Modalities[0]).LayoutPreset.Rows);
                Assert.Equal(!toolbarText, ConfigurationManager.UserConfig.DisplayConfig.DisplayToolbarText);
            });

        }
    
        /// <summary>The controls a user works on a page (not looking into the parts a control is made of).</summary>
        private static System.Collections.Generic.IEnumerable<Control> inputsOf(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => c is TextBoxBase || c is ButtonBase || c is ListControl || c is UpDownBase ||
                c is ListView || c is TreeView || c is PropertyGrid ? new[] { c } : inputsOf(c));
        }

        [Fact]
        public void ConfigurationPagesShowEveryInputApartAndWithinThePage()
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                var faults = new System.Collections.Generic.List<string>();
                withModal<ConfigurationForm>(() => click(form, "configurationReviewerToolStripMenuItem_Click"), config =>
                {
                    Panel panel = field<Panel>(config, "contentPanel");
                    foreach (ToolStripItem page in field<ToolStrip>(config, "configurationReviewerToolStrip").Items.OfType<ToolStripButton>().Where(b => b.Available))
                    {
                        page.PerformClick();
                        Application.DoEvents();
                        var shown = inputsOf(panel).Where(c => c.Visible).Select(c => new { c.Name, Bounds = c.Parent.RectangleToScreen(c.Bounds), c.Parent }).ToList();
                        foreach (var c in shown)
                        {
                            // Within each of its containers up to the page panel: nothing cut off.
                            for (Control p = c.Parent; p != panel.Parent; p = p.Parent)
                                if (!p.RectangleToScreen(p.ClientRectangle).Contains(c.Bounds))
                                    faults.Add(page.Text + ": " + c.Name + " outside " + p.Name);
                            faults.AddRange(shown.Where(o => string.CompareOrdinal(o.Name, c.Name) > 0 && o.Bounds.IntersectsWith(c.Bounds)).Select(o => page.Text + ": " + c.Name + " overlaps " + o.Name));
                        }
                    }
                    config.Close();
                });
                Assert.True(faults.Count == 0, string.Join("; ", faults));
            });
        }

        [Fact]
        public void AdministratorLogsInWithThePasswordSetInTheConfiguration()
        {
            try
            {
                m_View.withMainForm(new string[0], (form, container) =>
                {
                    ToolStripItem configure = field<ToolStripItem>(form, "standardConfigurationReviewerToolStripButton");
                    ToolStripItem login = field<ToolStripItem>(form, "standardLoginReviewerToolStripButton");
                    // Restricted access on, with a password, on the configuration's Advanced page.
                    withModal<ConfigurationForm>(() => click(form, "standardConfigurationReviewerToolStripButton_Click"), config =>
                    {
                        click(config, "advancedReviewerToolStripButton_Click");
                        Control page = field<Control>(config, "advancedContent");
                        focused(field<CheckBox>(page, "enableRestrictedAccessCheckBox")).Checked = true;
                        // OK waits for a password.
                        Assert.False(field<Button>(config, "okButton").Enabled);
                        focused(field<TextBox>(page, "restrictedAccessPasswordTextBox1")).Text = "s3cret";
                        call(page, "restrictedAccessPasswordTextBox1_KeyUp", page, new KeyEventArgs(Keys.T));
                        focused(field<TextBox>(page, "restrictedAccessPasswordTextBox2")).Text = "s3cret";
                        click(page, "setPasswordButton_Click");
                        Assert.True(field<Button>(config, "okButton").Enabled);
                        click(config, "okButton_Click");
                    });
                    Assert.Equal("s3cret", ApplicationConfiguration.Load().AdvancedConfig.RestrictedAccessPassword.Value);
                    Assert.DoesNotContain("s3cret", File.ReadAllText(m_AppConfigPath));
                    Assert.False(configure.Enabled);
                    Assert.True(login.Available);
                });

                // The next start: the configuration locked, the login button on the standard toolbar
                // (kept hidden as it was at close: View > Toolbars shows it).
                restart();
                m_View.withMainForm(new string[0], (form, container) =>
                {
                    ToolStripItem configure = field<ToolStripItem>(form, "standardConfigurationReviewerToolStripButton");
                    ToolStripItem login = field<ToolStripItem>(form, "standardLoginReviewerToolStripButton");
                    click(form, "toolbarsStandardReviewerToolStripMenuItem_Click");
                    Assert.True(login.Visible);
                    Assert.Equal(Localization.LocalizationHelper.GetString("Login"), login.Text);
                    Assert.False(configure.Enabled);

                    // Cancelled: no admin. Wrong passwords: six tries, then the form gives up.
                    int tries = 0;
                    withModal<LogonPasswordForm>(() => click(form, "standardLoginReviewerToolStripButton_Click"), logon => { tries++; logon.DialogResult = DialogResult.Cancel; });
                    Assert.Equal(1, tries);
                    Assert.False(configure.Enabled);
                    tries = 0;
                    withModal<LogonPasswordForm>(() => click(form, "standardLoginReviewerToolStripButton_Click"), logon =>
                    {
                        tries++;
                        field<TextBox>(logon, "passwordTextBox").Text = "wrong";
                        logon.DialogResult = DialogResult.OK;
                    });
                    Assert.Equal(6, tries);
                    Assert.False(AppInfo.AdminAuthenticated);
                    Assert.False(configure.Enabled);

                    withModal<LogonPasswordForm>(() => click(form, "standardLoginReviewerToolStripButton_Click"), logon =>
                    {
                        field<TextBox>(logon, "passwordTextBox").Text = "s3cret";
                        logon.DialogResult = DialogResult.OK;
                    });
                    Assert.True(AppInfo.AdminAuthenticated);
                    Assert.True(configure.Enabled);
                    Assert.Equal(Localization.LocalizationHelper.GetString("Logout"), login.Text);

                    // The same button logs out.
                    click(form, "standardLoginReviewerToolStripButton_Click");
                    Assert.False(configure.Enabled);
                });
            }
            finally
            {
                AppInfo.AdminAuthenticated = false;
            }
        }
    
        private static Button button(Control parent, string text)
        {
            return controlsOf(parent).OfType<Button>().Single(b => b.Text == text);
        }

        [Fact]
        public void ActivationRequestIsRefusedAndTheProductStaysATrial()
        {
            Assert.Equal("127.0.0.1", ConfigurationManager.AppConfig.AdvancedConfig.ActivationServerHost);
            m_View.withMainForm(new string[0], (form, container) =>
            {
                string status = null;
                withModal<ActivationForm>(() => click(form, "activationReviewerToolStripMenuItem_Click"), activation =>
                {
                    withModal<ActivationWizard>(() => click(activation, "activateButton_Click"), wizard =>
                    {
                        // Online, a product key of the right form, then the request to the activation client.
                        Assert.True(field<RadioButton>(wizard, "netRadioButton").Checked);
                        button(wizard, "Next >").PerformClick();
                        MaskedTextBox key = field<MaskedTextBox>(wizard, "productKeyTextBox");
                        key.Text = "ABCDE";
                        button(wizard, "Next >").PerformClick();
                        Assert.True(field<Label>(wizard, "badProductKeyFormatLabel").Visible);
                        key.Text = "ABCDE12345FGHIJ67890KLMNP";
                        button(wizard, "Next >").PerformClick();
                        Control failPage = field<Control>(wizard, "failPage");
                        Label failed = field<Label>(wizard, "failedStatusLabel");
                        Part015ViewTests.waitFor(() => failPage.Parent != null);
                        Assert.Equal(Localization.LocalizationHelper.GetString("ConnectionError"), failed.Text);

                        // By phone: back to the key, back to the choice; an activation code of the right form is refused too.
                        button(wizard, "< Back").PerformClick();
                        Assert.NotNull(field<Control>(wizard, "productKeyPage").Parent);
                        button(wizard, "< Back").PerformClick();
                        field<RadioButton>(wizard, "phoneRadioButton").Checked = true;
                        button(wizard, "Next >").PerformClick();
                        button(wizard, "Next >").PerformClick();
                        field<MaskedTextBox>(wizard, "activationCodeTextBox").Text = "0123456789ABCDEF0123456789ABCDEF";
                        button(wizard, "Next >").PerformClick();
                        Part015ViewTests.waitFor(() => failPage.Parent != null);
                        Assert.Equal("The activation code entered was not valid.", failed.Text);
                        button(wizard, "Close").PerformClick();
                    });
                    status = field<Label>(activation, "statusLabel").Text;
                    Assert.True(field<Button>(activation, "activateButton").Enabled);
                    activation.Close();
                });
                Assert.StartsWith(ActivationManager.GetEditionName() + Environment.NewLine + "Trial", status);
                Assert.False(ActivationManager.Activation.IsActivated());
                Assert.False(File.Exists(AppInfo.LicenseFilePath));
            });
        }

        [Fact]
        public void HelpShowsAboutWithTheEditionAndReportsAMissingGuide()
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                string version = null;
                withModal<AboutForm>(() => click(form, "aboutReviewerToolStripMenuItem_Click"), about =>
                {
                    version = field<Label>(about, "versionLabel").Text;
                    about.Close();
                });
                Assert.Contains("Reviewer Administrator Edition", version);

                // No guide ships in the content folder: the code says so.
                Assert.Empty(Directory.GetFiles(ConfigurationManager.GetContentRootPath(), "*.pdf"));
                Assert.Equal(new[] { "Error: Could not find user's guide" }, messagesOf(() => click(form, "usersGuideReviewerToolStripMenuItem_Click")));
                // Contents has no handler: its item is hidden at load.
                Assert.False(field<ToolStripItem>(form, "contentsReviewerToolStripMenuItem").Available);
            });
        }
    
        [Fact]
        public void DockedWindowsAndToolbarsShowHideAndTheirLayoutOutlivesTheWindow()
        {
            string[] strips = { "standardReviewerToolStrip", "cineReviewerToolStrip", "seriesFunctionsReviewerToolStrip", "seriesScaleReviewerToolStrip",
                "seriesDisplayReviewerToolStrip", "studyReviewerToolStrip", "navigationReviewerToolStrip" };
            m_View.withMainForm(new string[0], (form, container) =>
            {
                Crownwood.DotNetMagic.Docking.Content output = field<Crownwood.DotNetMagic.Docking.Content>(form, "outputFormContent");
                Crownwood.DotNetMagic.Docking.Content progress = field<Crownwood.DotNetMagic.Docking.Content>(form, "progressFormContent");
                Assert.True(output.Visible && progress.Visible);
                click(form, "propertiesWindowReviewerToolStripMenuItem_Click");
                Crownwood.DotNetMagic.Docking.Content properties = field<Crownwood.DotNetMagic.Docking.Content>(form, "propertiesFormContent");
                Assert.True(properties.Visible && properties.Control.Visible);

                click(form, "hideAllWindowsReviewerToolStripMenuItem_Click");
                Assert.False(output.Visible || progress.Visible || properties.Visible || output.Control.Visible);
                click(form, "progressQueueReviewerToolStripMenuItem_Click");
                Assert.True(progress.Visible && progress.Control.Visible);
                Assert.False(output.Visible);

                // Toolbars, one by one, then all.
                ToolStrip cine = field<ToolStrip>(form, "cineReviewerToolStrip");
                ToolStripMenuItem cineItem = field<ToolStripMenuItem>(form, "toolbarsSeriesCineReviewerToolStripMenuItem");
                Assert.True(cine.Visible && cineItem.Checked);
                click(form, "toolbarsSeriesCineReviewerToolStripMenuItem_Click");
                Assert.False(cine.Visible || cineItem.Checked);
                click(form, "toolbarsHideAllReviewerToolStripMenuItem_Click");
                Assert.DoesNotContain(strips, s => field<ToolStrip>(form, s).Visible);
                click(form, "toolbarsShowAllReviewerToolStripMenuItem_Click");
                Assert.All(strips, s => Assert.True(field<ToolStrip>(form, s).Visible));
                Assert.True(cineItem.Checked);
                click(form, "toolbarsSeriesCineReviewerToolStripMenuItem_Click");
            });
            // Saved at close: the docked windows in Dock.config, the toolbars with the user's settings.
            Assert.True(File.Exists(Path.Combine(UserConfiguration.UserConfigurationDirectory, "Dock.config")));
            restart();
            m_View.withMainForm(new string[0], (form, container) =>
            {
                Assert.True(field<Crownwood.DotNetMagic.Docking.Content>(form, "progressFormContent").Visible);
                Assert.False(field<Crownwood.DotNetMagic.Docking.Content>(form, "outputFormContent").Visible);
                Assert.False(field<ToolStrip>(form, "cineReviewerToolStrip").Visible);
                Assert.True(field<ToolStrip>(form, "navigationReviewerToolStrip").Visible);
                Assert.False(field<ToolStripMenuItem>(form, "toolbarsSeriesCineReviewerToolStripMenuItem").Checked);
            });
        }

        [Fact]
        public void ToolbarsMarkedVisibleAreLaidOutWithinTheWindowAtItsStartSize()
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                // The shipped settings mark every strip visible; Standard is skipped while restricted access is off.
                ToolStripPanel top = field<ToolStripContainer>(form, "toolStripContainer").TopToolStripPanel;
                ToolStrip[] shown = new[] { "cineReviewerToolStrip", "seriesFunctionsReviewerToolStrip", "seriesScaleReviewerToolStrip",
                    "seriesDisplayReviewerToolStrip", "studyReviewerToolStrip", "navigationReviewerToolStrip" }.Select(s => field<ToolStrip>(form, s)).ToArray();
                Action laidOut = () =>
                {
                    Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(top.RectangleToScreen(top.ClientRectangle))));
                    foreach (ToolStrip strip in shown)
                        Assert.True(strip.Visible && top.ClientRectangle.Contains(strip.Bounds) && !strip.OverflowButton.Visible && !shown.Any(s => s != strip && s.Bounds.IntersectsWith(strip.Bounds)), strip.Name + strip.Bounds);
                    // No row is left to a hidden strip.
                    Assert.Equal(shown.Max(s => s.Bottom), top.Height);
                };
                Assert.Equal(new System.Drawing.Size(1024, 740), form.ClientSize);
                laidOut();
                form.ClientSize = new System.Drawing.Size(1280, 1000);
                Application.DoEvents();
                laidOut();
                // The Standard strip's buttons change with restricted access and the log-in.
                try
                {
                    click(form, "toolbarsStandardReviewerToolStripMenuItem_Click");
                    shown = shown.Concat(new[] { field<ToolStrip>(form, "standardReviewerToolStrip") }).ToArray();
                    ConfigurationManager.AppConfig.AdvancedConfig.EnableRestrictedAccess = true;
                    AppInfo.AdminAuthenticated = true;
                    call(form, "updateButtonsBasedOnAuthentication");
                    laidOut();
                    click(form, "standardLoginReviewerToolStripButton_Click");
                    Assert.Equal(Localization.LocalizationHelper.GetString("Login"), field<ToolStripItem>(form, "standardLoginReviewerToolStripButton").Text);
                    laidOut();
                }
                finally
                {
                    AppInfo.AdminAuthenticated = false;
                }
            });
        }

        [Fact]
        public void SoundsChosenOnTheGeneralPageArePlayedOrSkipped()
        {
            m_View.withMainForm(new string[0], (form, container) =>
            {
                withModal<ConfigurationForm>(() => click(form, "configurationReviewerToolStripMenuItem_Click"), config =>
                {
                    Control page = field<Control>(config, "generalContent");
                    click(page, "defaultSoundsButton_Click");
                    SoundConfiguration sounds = ConfigurationManager.AppConfig.SoundConfig;
                    Assert.Equal(new[] { ReviewerSounds.Exclamation, ReviewerSounds.Hand, ReviewerSounds.Beep }, new[] { sounds.SuccessSound, sounds.FailureSound, sounds.WarningSound });
                    Assert.True(field<Button>(page, "testSuccessSoundButton").Enabled);
                    // Played where there is no sound device: nothing reaches the page.
                    click(page, "testSuccessSoundButton_Click");
                    click(page, "testFailureSoundButton_Click");
                    click(page, "testWarningSoundButton_Click");
                    click(page, "clearSoundsButton_Click");
                    Assert.Equal(ReviewerSounds.None, sounds.SuccessSound);
                    Assert.False(field<Button>(page, "testSuccessSoundButton").Enabled);
                    field<ComboBox>(page, "failureSoundComboBox").SelectedIndex = (int)ReviewerSounds.Beep;
                    click(config, "okButton_Click");
                });
                restart();
                Assert.Equal(ReviewerSounds.Beep, ConfigurationManager.AppConfig.SoundConfig.FailureSound);
                Assert.Equal(ReviewerSounds.None, ConfigurationManager.AppConfig.SoundConfig.SuccessSound);
            });
        }
    }
}
