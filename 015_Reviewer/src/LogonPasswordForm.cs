using System.Drawing;
using System.Windows.Forms;
using Reviewer.Localization;

namespace Reviewer
{
    /// <summary>
    /// Asks for the restricted-access password; the caller compares it.
    /// </summary>
    public class LogonPasswordForm : ReviewerForm
    {
        private Label passwordLabel;
        private TextBox passwordTextBox;
        private Button okButton;
        private Button cancelButton;

        public LogonPasswordForm()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return this.passwordTextBox.Text; }
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            this.passwordTextBox.Clear();
            this.passwordTextBox.Focus();
        }

        private void InitializeComponent()
        {
            this.passwordLabel = new Label();
            this.passwordTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new Point(12, 15);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Text = LocalizationHelper.GetString(LStrings.PleaseEnterPassword);
            this.passwordTextBox.Location = new Point(12, 36);
            this.passwordTextBox.Size = new Size(260, 20);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(116, 68);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(197, 68);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(284, 103);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "LogonPasswordForm";
            this.Text = LocalizationHelper.GetString(LStrings.Login);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
