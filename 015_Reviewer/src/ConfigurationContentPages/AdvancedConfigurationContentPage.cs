/*
 * Edits the advanced settings held in an ApplicationConfiguration: log level, restricted-access
 * password, memory load threshold, fail-export-on-error and minimum password length. The
 * constructor fills the log level list and selects the memory threshold; Load then binds the
 * remaining controls to the configuration objects and sets which password boxes are enabled. The
 * two password boxes unlock in sequence, are checked by Validating handlers, and are checked again
 * by the set button before the password is written and the static PasswordChangeEvent is raised.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Reviewer.Configuration.Application;
using Reviewer.Common.Activation;
using Reviewer.Common.Diagnostics;
using Reviewer.Localization;
using Reviewer.Controls;

namespace Reviewer.ConfigurationContentPages
{
    public partial class AdvancedConfigurationContentPage : UserControl, IConfigurationContentPage
    {
        private ApplicationConfiguration applicationConfiguration = null;
        /// <summary>
        /// True only after a successful set; setPasswordTextBoxesEnabled resets it to false
        /// whenever restricted access is checked.
        /// </summary>
        private Boolean _passwordSet = false;

        public delegate void PasswordChangeHandler(object o, SettingPasswordArgs e);
        /// <summary>
        /// Static, so handlers are attached to the class rather than to one page; the sender
        /// argument identifies the raising page.
        /// </summary>
        public static event PasswordChangeHandler PasswordChangeEvent;

        public AdvancedConfigurationContentPage(ApplicationConfiguration appCfg)
        {
            InitializeComponent();
            applicationConfiguration = appCfg;
            initializeDisplay();
            // With EnableAllowFocusChange, a cancelled Validating shows the error icon but still
            // lets focus leave the box.
            AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
        }

        public class SettingPasswordArgs : EventArgs
        {
            public Boolean UseRestrictedAccessChecked { get; set; }
            public Boolean PasswordSet { get; set; }
        }

        /// <summary>
        /// Sends a snapshot of _passwordSet and the checkbox state; raised from CheckedChanged
        /// before the boxes are cleared, and after a successful set.
        /// </summary>
        private void OnPasswordChanged()
        {
            if (PasswordChangeEvent != null)
            {
                SettingPasswordArgs args = new SettingPasswordArgs();
                args.PasswordSet = _passwordSet;
                args.UseRestrictedAccessChecked = this.enableRestrictedAccessCheckBox.Checked;
                PasswordChangeEvent(this, args);
            }
        }
        

        private void initializeDisplay() {
            this.logLevelComboBox.Items.Clear();
            foreach (ReviewerTraceLevel level in Enum.GetValues(typeof(ReviewerTraceLevel))) {
                this.logLevelComboBox.Items.Add(level);
            }

            // Items are resource strings, so the threshold is matched as text: a threshold of 75
            // selects the item "75" if one exists. The combo box has no data binding; its change
            // handler writes the value back.
            this.memPctgComboBox.SelectedIndex = this.memPctgComboBox.Items.IndexOf(applicationConfiguration.AdvancedConfig.MemLoadThreshold.ToString());
        }

        /// <summary>
        /// Existing bindings are cleared first because Load can run again, and adding a second
        /// binding for the same property throws ArgumentException.
        /// </summary>
        private void dataBind()
        {
            this.enableRestrictedAccessCheckBox.DataBindings.Clear();
            this.logLevelComboBox.DataBindings.Clear();
            this.failJobOnErrorCheckbox.DataBindings.Clear();
            this.minPWLengthUpDown.DataBindings.Clear();
            this.enforceMinPWCheckBox.DataBindings.Clear();
            // Works because the items are the enum values themselves, so SelectedItem matches
            // TraceLevel directly.
            this.logLevelComboBox.DataBindings.Add("SelectedItem", applicationConfiguration.GeneralConfig, "TraceLevel");
            this.enableRestrictedAccessCheckBox.DataBindings.Add("Checked", applicationConfiguration.AdvancedConfig, "EnableRestrictedAccess");
            this.failJobOnErrorCheckbox.DataBindings.Add("Checked", applicationConfiguration.AdvancedConfig, "FailExportOnError");
            this.minPWLengthUpDown.DataBindings.Add("Value", applicationConfiguration.AdvancedConfig, "MinPasswordLength");
            this.enforceMinPWCheckBox.DataBindings.Add("Checked", applicationConfiguration.AdvancedConfig, "EnforceMinPasswordLength");
        }

        /// <summary>
        /// The confirmation box is enabled only once the first box has text, and both are disabled
        /// when restricted access is off.
        /// </summary>
        private void setPasswordTextBoxesEnabled() 
        {
            if (enableRestrictedAccessCheckBox.Checked)
            {
                _passwordSet = false;
                restrictedAccessPasswordTextBox1.Enabled = true;

                if (restrictedAccessPasswordTextBox1.Text.Length > 0)
                    restrictedAccessPasswordTextBox2.Enabled = true;
                else
                    restrictedAccessPasswordTextBox2.Enabled = false;
            }
            else
            {
                restrictedAccessPasswordTextBox1.Enabled = false;
                restrictedAccessPasswordTextBox2.Enabled = false;
            }
        }

        /// <summary>
        /// Fails only when restricted access is checked and the first box is empty; minimum length
        /// is not checked here.
        /// </summary>
        private bool validatePassword(out string errorMessage)
        {
            bool validated = true;
            errorMessage = string.Empty;

            bool passwordEntered = (this.restrictedAccessPasswordTextBox1.Text.Length >= 1);
            bool userRestrictAccess = enableRestrictedAccessCheckBox.Checked;

            if ((passwordEntered == false) && (userRestrictAccess == true)) {
                validated = false;
                errorMessage = LocalizationHelper.GetString("PleaseEnterPassword");

            }

            return validated;
        }

        /// <summary>
        /// Exact string comparison, applied only while restricted access is checked.
        /// </summary>
        private bool validatePasswordConfirmation(out string errorMessage) {
            bool validated = true;
            errorMessage = string.Empty;

            if ((restrictedAccessPasswordTextBox2.Text != this.restrictedAccessPasswordTextBox1.Text) && enableRestrictedAccessCheckBox.Checked)
            {
                errorMessage = LocalizationHelper.GetString("PasswordsDoNotMatch");
                validated = false;
            }
            
            return validated;
        }
        

        private void AdvancedConfigurationContentPage_Load(object sender, EventArgs e)
        {
            dataBind();
            setPasswordTextBoxesEnabled();
        }
       
        private void restrictedAccessPasswordTextBox2_Validated(object sender, EventArgs e)
        {
            this.errorProvider.SetError((Control)sender, "");
        }

        /// <summary>
        /// On mismatch the text is selected so the user can retype it; the Validated handler clears
        /// the error once validation passes.
        /// </summary>
        private void restrictedAccessPasswordTextBox2_Validating(object sender, CancelEventArgs e)
        {
            string errorMessage = "";

            if (!validatePasswordConfirmation(out errorMessage))
            {
                e.Cancel = true;
                this.restrictedAccessPasswordTextBox2.Select(0, this.restrictedAccessPasswordTextBox2.Text.Length);
                this.errorProvider.SetError((Control)this.restrictedAccessPasswordTextBox2, errorMessage);
            }
        }           

        private void restrictedAccessPasswordTextBox1_Validated(object sender, EventArgs e)
        {
            this.errorProvider.SetError((Control)sender, "");
        }

        private void restrictedAccessPasswordTextBox1_Validating(object sender, CancelEventArgs e)
        {
            string errorMessage = "";

            if (!validatePassword(out errorMessage))
            {
                e.Cancel = true;
                this.restrictedAccessPasswordTextBox1.Select(0, this.restrictedAccessPasswordTextBox1.Text.Length);
                this.errorProvider.SetError((Control)this.restrictedAccessPasswordTextBox1, errorMessage);
            }
        }

        /// <summary>
        /// Every key release empties the confirmation so an earlier confirmation can't match the
        /// new password, then enables box two as soon as box one has text.
        /// </summary>
        private void restrictedAccessPasswordTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            this.restrictedAccessPasswordTextBox2.Text = string.Empty;
            setPasswordTextBoxesEnabled();
        }

        /// <summary>
        /// The event reports _passwordSet as it stood before the change; the password boxes are
        /// then cleared and the button follows the checkbox.
        /// </summary>
        private void enableRestrictedAccessCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnPasswordChanged();
            restrictedAccessPasswordTextBox1.Text = string.Empty;
            restrictedAccessPasswordTextBox2.Text = string.Empty;
            setPasswordButton.Enabled = enableRestrictedAccessCheckBox.Checked;
            setPasswordTextBoxesEnabled();
        }

        /// <summary>
        /// Repeats both checks, since the Validating handlers can be bypassed by clicking the
        /// button.
        /// </summary>
        private void setPasswordButton_Click(object sender, EventArgs e)
        {
            string errorMessage = "";

            if (!validatePassword(out errorMessage)) 
            {
                MessageBox.Show(this, errorMessage, "Unable to set Password");
            }
            else if (!validatePasswordConfirmation(out errorMessage)) 
            {
                MessageBox.Show(this, errorMessage, "Unable to set Password");
            }
            else
            {
                // Set Password!
                applicationConfiguration.AdvancedConfig.RestrictedAccessPassword.Value = this.restrictedAccessPasswordTextBox2.Text;
                // The stored value is box two's text, which equals box one's after confirmation
                // passed.
                this.restrictedAccessPasswordTextBox1.Text = string.Empty;
                this.restrictedAccessPasswordTextBox2.Text = string.Empty;
                // Must run before _passwordSet is set to true: with restricted access checked it
                // resets the flag to false, so the event would otherwise report no password set.
                setPasswordTextBoxesEnabled();
                _passwordSet = true;
                OnPasswordChanged();
                MessageBox.Show(this, "Password Successfully Set", "Success");
            }
        }

        /// <summary>
        /// Convert.ToInt32 parses the selected item string, so each resource item must hold an
        /// integer.
        /// </summary>
        private void memPctgComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            applicationConfiguration.AdvancedConfig.MemLoadThreshold = System.Convert.ToInt32(this.memPctgComboBox.Items[this.memPctgComboBox.SelectedIndex]);
        }
        
    }
}
