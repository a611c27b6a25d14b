using System.Windows.Forms;

namespace Reviewer.ExportContentPages
{
    /// <summary>
    /// Shown in the export dialog's content pane while the dialog gathers its destinations: a
    /// progress bar (0 to 100) and the step being done.
    /// </summary>
    public class FormLoadProgressExportContentPage : UserControl
    {
        public FormLoadProgressExportContentPage()
        {
            descriptionLabel = new Label() { Name = "descriptionLabel", Left = 8, Top = 8, Width = 300, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
            progressBar = new ProgressBar() { Name = "progressBar", Left = 8, Top = 32, Width = 300, Minimum = 0, Maximum = 100, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
            Controls.Add(descriptionLabel);
            Controls.Add(progressBar);
            Name = "FormLoadProgressExportContentPage";
        }

        public void SetProgress(int progress)
        {
            progressBar.Value = progress;
        }

        public void SetDescription(string description)
        {
            descriptionLabel.Text = description;
        }

        private Label descriptionLabel;
        private ProgressBar progressBar;
    }
}
