/*
 * Password prompt whose three buttons close the dialog with Abort, Retry or Ignore; Password
 * exposes the masked text box contents.
 */
using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Reviewer.Common.Utility
{
    internal partial class EncryptionPasswordForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        public string Password
        {
            get { return paswordTextBox.Text; }
        }
        public EncryptionPasswordForm()
        {
            InitializeComponent();

            // Double-buffered user painting reduces flicker on redraw.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// The designer also gives this button a Cancel result and makes it the CancelButton; this
        /// handler sets Abort.
        /// </summary>
        private void abortButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
        }

        private void retryButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
        }

        private void skipButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
        }
    }
}
