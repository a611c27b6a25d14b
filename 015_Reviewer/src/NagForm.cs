using System;
using System.Drawing;
using System.Windows.Forms;
using Reviewer.Common.Activation;
using Reviewer.Configuration;
using Reviewer.Localization;

namespace Reviewer
{
    /// <summary>
    /// Reminder shown at start while the product is not activated. OK activates now, Ignore goes
    /// on with the trial, Cancel quits. Once the trial days are over, the trial is not offered.
    /// </summary>
    public class NagForm : ReviewerForm
    {
        private Label messageLabel;
        private Button activateButton;
        private Button trialButton;
        private Button exitButton;
        private bool trialOffered = true;

        public NagForm()
        {
            InitializeComponent();
            InstallationInfo productInfo = ActivationManager.GetProductInfo();
            DateTime installDate = productInfo.GetInstallDate();
            if (ActivationManager.Activation.IsTrialExpired(installDate))
            {
                this.messageLabel.Text = LocalizationHelper.GetString(LStrings.NagFormProductExpired);
                this.trialButton.Visible = false;
                this.trialOffered = false;
            }
            else
            {
                int daysLeft = ActivationManager.Activation.TrialDays - (int)(DateTime.Now - installDate).TotalDays;
                this.messageLabel.Text = LocalizationHelper.GetString(LStrings.NagFormProductExpiring0, Math.Max(daysLeft, 0));
            }
        }

        /// <summary>
        /// True while the trial may still be chosen.
        /// </summary>
        public bool TrialOffered
        {
            get { return this.trialOffered; }
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.activateButton = new Button();
            this.trialButton = new Button();
            this.exitButton = new Button();
            this.SuspendLayout();
            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.Size = new Size(396, 70);
            this.messageLabel.Name = "messageLabel";
            this.activateButton.DialogResult = DialogResult.OK;
            this.activateButton.Location = new Point(90, 92);
            this.activateButton.Size = new Size(100, 25);
            this.activateButton.Name = "activateButton";
            this.activateButton.Text = "Activate";
            this.trialButton.DialogResult = DialogResult.Ignore;
            this.trialButton.Location = new Point(196, 92);
            this.trialButton.Size = new Size(100, 25);
            this.trialButton.Name = "trialButton";
            this.trialButton.Text = "Continue trial";
            this.exitButton.DialogResult = DialogResult.Cancel;
            this.exitButton.Location = new Point(302, 92);
            this.exitButton.Size = new Size(100, 25);
            this.exitButton.Name = "exitButton";
            this.exitButton.Text = "Exit";
            this.AcceptButton = this.activateButton;
            this.CancelButton = this.exitButton;
            this.ClientSize = new Size(420, 130);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.trialButton);
            this.Controls.Add(this.exitButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = true;
            this.Name = "NagForm";
            this.Text = ConfigurationManager.AppConfig.OemConfig.ProgramName;
            this.ResumeLayout(false);
        }
    }
}
