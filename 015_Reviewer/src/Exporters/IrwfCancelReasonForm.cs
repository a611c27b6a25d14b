/*
 * Lets the user pick a procedure discontinuation reason from a combo box limited to two codes,
 * then closes the dialog with OK to confirm the cancel or Abort to continue the job. The Load
 * handler binds that subset and preselects code 110523. CancelReason then maps the selected code
 * value back to an entry in the full reason list, so it reflects the user's choice only after Load
 * has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Reviewer.Common;

namespace Reviewer.Exporters
{
    public partial class IrwfCancelReasonForm : ReviewerForm
    {
        public Reviewer.Common.Utility.DcmrContextGroup CancelReason
        {
            get
            {
                if (cancelReasonComboBox != null)
                {
                    // Searches the full list rather than the bound subset, matching on the code
                    // value that ValueMember exposes as SelectedValue.
                    foreach (Reviewer.Common.Utility.DcmrContextGroup c in Reviewer.Common.Utility.DicomUtility.GetProcedureDiscontinuationReasons())
                    {
                        if (c.CodeValue == (string)cancelReasonComboBox.SelectedValue)
                        {
                            return c;
                        }
                    }
                }

                // Reached when there is no combo box or no entry matches the selection.
                return new Reviewer.Common.Utility.DcmrContextGroup(@"DCM", 110513.ToString(), "Discontinued for unspecified reason");
            }
        }

        public IrwfCancelReasonForm()
        {
            InitializeComponent();
        }

        private void IrwfCancelReasonForm_Load(object sender, EventArgs e)
        {
            List<Reviewer.Common.Utility.DcmrContextGroup> allReasons = Reviewer.Common.Utility.DicomUtility.GetProcedureDiscontinuationReasons();
            List<Reviewer.Common.Utility.DcmrContextGroup> subset = new List<Reviewer.Common.Utility.DcmrContextGroup>();
            foreach (Reviewer.Common.Utility.DcmrContextGroup c in allReasons)
            {
                // Keeps only codes 110523 and 110514; every other reason is skipped.
                if (!(c.CodeValue == 110523.ToString() || c.CodeValue == 110514.ToString()))
                {
                    continue;
                }
                subset.Add(c);
            }
            this.cancelReasonComboBox.DataBindings.Clear();
            this.cancelReasonComboBox.DataSource = subset;
            this.cancelReasonComboBox.DisplayMember = "CodeMeaning";
            this.cancelReasonComboBox.ValueMember = "CodeValue";
            //Set the default selection
            this.cancelReasonComboBox.SelectedValue = 110523.ToString();
        }

        private void abortCancelButton_Click(object sender, EventArgs e)
        {
            // On a modal dialog, setting DialogResult also closes the form.
            this.DialogResult = DialogResult.Abort;
        }

        private void confirmCancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
