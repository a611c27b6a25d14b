/*
 * Dialog that lets the user turn off the DICOM disc export warning. The checkbox starts from the
 * ShowDicomDiscExportWarning user setting, and only OK writes a changed value back and saves the
 * user configuration.
 */
using System;
using System.Windows.Forms;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Localization;

namespace Reviewer
{
    public partial class DicomDiscExportWarning : ReviewerForm
    {
        public DicomDiscExportWarning()
        {
            InitializeComponent();
            showFormCheckBox.Checked = ConfigurationManager.UserConfig.DisplayConfig.ShowDicomDiscExportWarning;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Configuration is saved only when the checkbox differs from the stored setting, and
            // Cancel discards any toggle.
            if(showFormCheckBox.Checked != ConfigurationManager.UserConfig.DisplayConfig.ShowDicomDiscExportWarning)
            {
                ConfigurationManager.UserConfig.DisplayConfig.ShowDicomDiscExportWarning = showFormCheckBox.Checked;
                ConfigurationManager.SetConfig(null, ConfigurationManager.UserConfig);
            }
            DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
