using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Reviewer.Common.IOD;
using Reviewer.Configuration;
using Reviewer.Configuration.User;
using Reviewer.Exporters;

namespace Reviewer.ExportContentPages
{
    /// <summary>
    /// Export of the images as JPEG files to a folder: on Export the chosen studies go to the parent
    /// form as a JpegFileSystemExporter, and the form closes with OK.
    /// </summary>
    public class JpegFileSystemExportContentPage : UserControl
    {
        public JpegFileSystemExportContentPage(ExportForm parentForm,
            List<ReviewerStudy> studies, List<ReviewerStudy> selectedStudies,
            List<ReviewerSeries> selectedSeries, List<ReviewerInstance> selectedInstances)
        {
            this.parentForm = parentForm;
            JpegFileSystemExportContentPageConfiguration config = ConfigurationManager.UserConfig.ExportConfig.JpegFileSystem;

            InitializeComponent();
            selection = new StudiesToExportSelection(this, 8, studies, selectedStudies, selectedSeries, selectedInstances, config.StudiesToExport);

            folderTextBox.Text = config.ExportFolderPath;
            sameDirectoryCheckBox.Checked = config.WriteAllFilesToSameFolder;
            jpegQualityUpDown.Value = Math.Max(1, Math.Min(100, config.ImageQuality));
        }

        private void InitializeComponent()
        {
            errorProvider = new ErrorProvider();
            folderLabel = new Label() { Text = "Folder", Left = 8, Top = 130, Width = 300 };
            folderTextBox = new TextBox() { Name = "folderTextBox", Left = 8, Top = 150, Width = 260 };
            browseButton = new Button() { Text = "...", Left = 274, Top = 149, Width = 34 };
            sameDirectoryCheckBox = new CheckBox() { Text = "Write all files to the same folder", Left = 8, Top = 180, Width = 300 };
            jpegQualityLabel = new Label() { Text = "JPEG quality", Left = 8, Top = 206, Width = 120 };
            jpegQualityUpDown = new NumericUpDown() { Left = 132, Top = 204, Width = 60, Minimum = 1, Maximum = 100 };
            exportButton = new Button() { Name = "exportButton", Text = "Export", Left = 152, Top = 240, Width = 75 };
            cancelButton = new Button() { Name = "cancelButton", Text = "Cancel", Left = 233, Top = 240, Width = 75 };

            browseButton.Click += new EventHandler(browseButton_Click);
            exportButton.Click += new EventHandler(exportButton_Click);
            cancelButton.Click += new EventHandler(cancelButton_Click);

            Controls.AddRange(new Control[] { folderLabel, folderTextBox, browseButton, sameDirectoryCheckBox, jpegQualityLabel, jpegQualityUpDown, exportButton, cancelButton });
            Name = "JpegFileSystemExportContentPage";
            Size = new System.Drawing.Size(320, 280);
        }

        private void saveExportConfig()
        {
            // A failed save never stops the export.
            try
            {
                ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;
                exportConfig.JpegFileSystem.StudiesToExport = selection.Choice;
                exportConfig.JpegFileSystem.ExportFolderPath = folderTextBox.Text;
                exportConfig.JpegFileSystem.WriteAllFilesToSameFolder = sameDirectoryCheckBox.Checked;
                exportConfig.JpegFileSystem.ImageQuality = (int)jpegQualityUpDown.Value;
                exportConfig.Save();
            }
            catch (Exception) { }
        }

        private void export()
        {
            if (folderTextBox.Text.Trim().Length < 1)
            {
                errorProvider.SetError(folderTextBox, "Folder must be defined");
                return;
            }
            errorProvider.SetError(folderTextBox, "");

            List<ReviewerStudy> studyList = selection.GetStudies();
            if (studyList.Count == 0)
                return;

            parentForm.Exporter = new JpegFileSystemExporter(studyList, folderTextBox.Text.Trim(),
                sameDirectoryCheckBox.Checked, (int)jpegQualityUpDown.Value);
            parentForm.DialogResult = DialogResult.OK;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = folderTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    folderTextBox.Text = dialog.SelectedPath;
            }
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            saveExportConfig();
            export();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            parentForm.Exporter = null;
            parentForm.DialogResult = DialogResult.Cancel;
        }

        private ExportForm parentForm;
        private StudiesToExportSelection selection;
        private ErrorProvider errorProvider;
        private Label folderLabel;
        private TextBox folderTextBox;
        private Button browseButton;
        private CheckBox sameDirectoryCheckBox;
        private Label jpegQualityLabel;
        private NumericUpDown jpegQualityUpDown;
        private Button exportButton;
        private Button cancelButton;
    }
}
