using System;
using System.Drawing;
using System.Windows.Forms;
using Reviewer.Common.Activation;

namespace Reviewer
{
    /// <summary>
    /// Help > Activation: shows the edition, whether the product is activated or in its trial,
    /// and the installation id, and opens the activation wizard.
    /// </summary>
    public class ActivationForm : ReviewerForm
    {
        private Label statusLabel;
        private Button activateButton;
        private Button closeButton;

        public ActivationForm()
        {
            InitializeComponent();
            this.updateStatus();
        }

        private void updateStatus()
        {
            InstallationInfo info = ActivationManager.GetProductInfo();
            ActivationInfo activation = ActivationManager.Activation;
            string state;
            if (activation.IsActivated())
            {
                state = "Activated";
            }
            else if (activation.IsTrialExpired(info.GetInstallDate()))
            {
                state = "Trial expired";
            }
            else
            {
                state = String.Format("Trial, installed {0:d}, {1} days", info.GetInstallDate(), activation.TrialDays);
            }
            this.statusLabel.Text = String.Format("{0}{1}{2}{1}Installation id: {3}",
                ActivationManager.GetEditionName(), Environment.NewLine, state, BitConverter.ToString(info.GetInstallationId()));
            this.activateButton.Enabled = !activation.IsActivated();
        }

        private void activateButton_Click(object sender, EventArgs e)
        {
            using (ActivationWizard wizard = new ActivationWizard())
            {
                wizard.StartPosition = FormStartPosition.CenterParent;
                wizard.ShowDialog(this);
            }
            this.updateStatus();
        }

        private void InitializeComponent()
        {
            this.statusLabel = new Label();
            this.activateButton = new Button();
            this.closeButton = new Button();
            this.SuspendLayout();
            this.statusLabel.Location = new Point(12, 12);
            this.statusLabel.Size = new Size(360, 60);
            this.statusLabel.Name = "statusLabel";
            this.activateButton.Location = new Point(216, 80);
            this.activateButton.Size = new Size(75, 23);
            this.activateButton.Name = "activateButton";
            this.activateButton.Text = "Activate...";
            this.activateButton.Click += new EventHandler(this.activateButton_Click);
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(297, 80);
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.Name = "closeButton";
            this.closeButton.Text = "Close";
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(384, 115);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ActivationForm";
            this.Text = "Activation";
            this.ResumeLayout(false);
        }
    }
}
