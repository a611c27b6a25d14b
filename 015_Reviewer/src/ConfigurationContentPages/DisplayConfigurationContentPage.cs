/*
 * Presents display and confirmation settings as checkboxes and binds each one to a property of the
 * user configuration's display section. The designer part builds the checkboxes inside two grouped
 * panels and hooks Load to the handler here. Binding happens only at Load, so the configuration
 * passed to the constructor must already hold its display section by then.
 */
using System;
using System.Windows.Forms;
using Reviewer.Configuration.User;
using Reviewer.Common.Activation;
namespace Reviewer.ConfigurationContentPages
{
    public partial class DisplayConfigurationContentPage : UserControl, IConfigurationContentPage
    {
        /// <summary>
        /// Shared configuration whose DisplayConfig the checkboxes read and write.
        /// </summary>
        private UserConfiguration config;

        public DisplayConfigurationContentPage(UserConfiguration c)
        {
            InitializeComponent();
            config = c;
        }

        /// <summary>
        /// Data bind all the fields in the form to the configuration object
        /// </summary>
        private void dataBind()
        {
            // Clearing first lets binding run again, since adding a second "Checked" binding to
            // the same control would throw.
            displayToolbarTextReviewerCheckbox.DataBindings.Clear();
            exportConfirmReviewerCheckbox.DataBindings.Clear();
            importConfirmReviewerCheckbox.DataBindings.Clear();
            hideNonImageSeriesCheckbox.DataBindings.Clear();
            deleteConfirmReviewerCheckbox.DataBindings.Clear();
            discExportWarnReviewerCheckbox.DataBindings.Clear();
            viewConfirmReviewerCheckbox.DataBindings.Clear();

            // Property names are strings, so a renamed DisplayConfig property fails only at
            // runtime.
            displayToolbarTextReviewerCheckbox.DataBindings.Add("Checked", config.DisplayConfig, "DisplayToolbarText");
            exportConfirmReviewerCheckbox.DataBindings.Add("Checked", config.DisplayConfig, "ShowExportConfirmation");
            importConfirmReviewerCheckbox.DataBindings.Add("Checked", config.DisplayConfig, "ShowImportConfirmation");
            hideNonImageSeriesCheckbox.DataBindings.Add("Checked", config.DisplayConfig, "HideNonImageSeries");
            discExportWarnReviewerCheckbox.DataBindings.Add("Checked", config.DisplayConfig, "ShowDicomDiscExportWarning");
            deleteConfirmReviewerCheckbox.DataBindings.Add("Checked", config.DisplayConfig, "ShowDeleteConfirmation");
            viewConfirmReviewerCheckbox.DataBindings.Add("Checked", config.DisplayConfig, "ShowViewConfirmation");
        }

        private void DisplayConfigurationContentPage_Load(object sender, EventArgs e)
        {
            dataBind();
        }
    }
}
