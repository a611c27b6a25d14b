/*
 * Shows and edits general settings: the AE title, what each mouse button does, and which sound
 * plays on success, failure and warning, and it lists this host's IPv4 addresses and the
 * configured ports in disabled text boxes. The constructor builds the controls, keeps the two
 * configuration objects and fills the lists and sound choices. Binding of the AE title and mouse
 * combos happens later, on Load. Sound combo changes are written straight into
 * appConfig.SoundConfig, and each change also enables or disables the matching test button.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using LorbeRio.Common.Lib;
using Reviewer.Configuration.User;
using Reviewer.DataStructure;
using Reviewer.Configuration.Application;
using Reviewer.Controls;

namespace Reviewer.ConfigurationContentPages
{
    public partial class GeneralConfigurationContentPage : UserControl, IConfigurationContentPage
    {
        #region Class Fields
        UserConfiguration userConfig;
        ApplicationConfiguration appConfig;
        #endregion

        #region Constructor
        /// <summary>
        /// The order matters: controls must exist before initializeDisplay touches them, and
        /// appConfig must be set because initializeDisplay reads its SoundConfig.
        /// </summary>
        public GeneralConfigurationContentPage( ApplicationConfiguration applicationConfiguration, UserConfiguration userConfiguration )
        {
            InitializeComponent();

            appConfig = applicationConfiguration;
            userConfig = userConfiguration;

            initializeDisplay();
        }
        #endregion
        #region Private Methods
        private void initializeDisplay()
        {
            leftMouseComboBox.Items.Clear();
            rightMouseComboBox.Items.Clear();
            middleMouseButtonComboBox.Items.Clear();
            ipAddressTextBox.Text = String.Empty;

            // Each combo holds the enum values themselves, so the SelectedItem bindings made in
            // dataBind compare against MouseConfig values of the same type.
            foreach (MouseButtonFunction function in Enum.GetValues(typeof(MouseButtonFunction)))
            {
                leftMouseComboBox.Items.Add(function);
                rightMouseComboBox.Items.Add(function);
                middleMouseButtonComboBox.Items.Add(function);
            }

            // Only IPv4 entries are kept, each followed by two spaces, so two addresses produce "a
            // b  ".
            IPAddress[] addresslist = Dns.GetHostEntry(Dns.GetHostName()).AddressList;

            for (int i = 0; i < addresslist.Length; i++)
            {
                if (addresslist[i].AddressFamily == AddressFamily.InterNetwork)
                {
                    ipAddressTextBox.Text += addresslist[i];
                    ipAddressTextBox.Text += "  ";
                }
            }

            portTextBox.Text = "";

            // Each port is shown as its number, then its address in braces, then a space, for
            // example "104 {addr} ".
            for (int i = 0; i < Global.ConfigurationManager.Ports.Count; i++)
            {
                portTextBox.Text += Global.ConfigurationManager.Ports[i].PortNumber.ToString();

                portTextBox.Text += " {";

                portTextBox.Text += Global.ConfigurationManager.Ports[i].IPAddress;

                portTextBox.Text += "} ";
            }

            // The stored enum value is used directly as an index into ReviewerSoundStrs, so the
            // list order must match the ReviewerSounds order. Setting SelectedIndex fires the
            // change handler, which writes the same value back and sets the test button state.
            successSoundCombo.Items.AddRange(appConfig.SoundConfig.ReviewerSoundStrs);
            successSoundCombo.SelectedIndex = (int)appConfig.SoundConfig.SuccessSound;

            failureSoundComboBox.Items.AddRange(appConfig.SoundConfig.ReviewerSoundStrs);
            failureSoundComboBox.SelectedIndex = (int)appConfig.SoundConfig.FailureSound;
          
            warningSoundComboBox.Items.AddRange(appConfig.SoundConfig.ReviewerSoundStrs);
            warningSoundComboBox.SelectedIndex = (int)appConfig.SoundConfig.WarningSound;
        }

        /// <summary>
        /// Existing bindings are cleared first, because adding a second binding for the same
        /// property on a control throws, and Load can run more than once.
        /// </summary>
        private void dataBind()
        {
            aeTitleTextBox.DataBindings.Clear();
            portTextBox.DataBindings.Clear();
            defaultApplicationCheckBox.DataBindings.Clear();
            leftMouseComboBox.DataBindings.Clear();
            rightMouseComboBox.DataBindings.Clear();
            middleMouseButtonComboBox.DataBindings.Clear();

            aeTitleTextBox.DataBindings.Add( "Text", appConfig.GeneralConfig, "AeTitle" );

            leftMouseComboBox.DataBindings.Add( "SelectedItem", userConfig.MouseConfig, "LeftMouse");
            rightMouseComboBox.DataBindings.Add( "SelectedItem", userConfig.MouseConfig, "RightMouse" );
            middleMouseButtonComboBox.DataBindings.Add( "SelectedItem", userConfig.MouseConfig, "MiddleMouse" );
        }

        #endregion

        #region Event Handlers
        private void GeneralConfigurationContentPage_Load(object sender, EventArgs e)
        {
            dataBind();
        }

        private void defaultApplicationCheckBox_CheckedChanged( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// The index is cast straight to ReviewerSounds. Index 0 disables the test button, while
        /// any higher index enables it.
        /// </summary>
        private void transferSuccessSoundCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            appConfig.SoundConfig.SuccessSound = (ReviewerSounds)successSoundCombo.SelectedIndex;
            testSuccessSoundButton.Enabled = (successSoundCombo.SelectedIndex > 0);
        }

        private void transferFailureSoundComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            appConfig.SoundConfig.FailureSound = (ReviewerSounds)failureSoundComboBox.SelectedIndex;
            testFailureSoundButton.Enabled = (failureSoundComboBox.SelectedIndex > 0);
        }
        

        private void warningSoundComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            appConfig.SoundConfig.WarningSound = (ReviewerSounds)warningSoundComboBox.SelectedIndex;
            testWarningSoundButton.Enabled = (warningSoundComboBox.SelectedIndex > 0);
        }

        /// <summary>
        /// Plays whatever sound is currently stored in SoundConfig, which the combo handler keeps
        /// in step with the selection.
        /// </summary>
        private void testSuccessSoundButton_Click(object sender, EventArgs e)
        {
            appConfig.SoundConfig.SoundSuccess();
        }

        private void testFailureSoundButton_Click(object sender, EventArgs e)
        {
            appConfig.SoundConfig.SoundFailure();
        }

        private void testWarningSoundButton_Click(object sender, EventArgs e)
        {
            appConfig.SoundConfig.SoundWarning();
        }

        /// <summary>
        /// Each assignment goes through the SelectedIndexChanged handlers, so SoundConfig and the
        /// test buttons update as well.
        /// </summary>
        private void defaultSoundsButton_Click(object sender, EventArgs e)
        {
            successSoundCombo.SelectedIndex = 4;
            failureSoundComboBox.SelectedIndex = 3;
            warningSoundComboBox.SelectedIndex = 2;
        }

        /// <summary>
        /// Index 0 in every combo sets each sound back to the first entry and disables all three
        /// test buttons.
        /// </summary>
        private void clearSoundsButton_Click(object sender, EventArgs e)
        {
            successSoundCombo.SelectedIndex = 0;
            failureSoundComboBox.SelectedIndex = 0;
            warningSoundComboBox.SelectedIndex = 0;
        }
        #endregion
    }
}
