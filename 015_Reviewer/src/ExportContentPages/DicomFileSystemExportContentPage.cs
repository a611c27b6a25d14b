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
    /// Export of DICOM files (with a DICOMDIR if asked) to a folder: on Export the chosen studies go
    /// to the parent form as a DicomFileSystemExporter, and the form closes with OK.
    /// </summary>
    public class DicomFileSystemExportContentPage : UserControl
    {
        public DicomFileSystemExportContentPage(ExportForm parentForm,
            List<ReviewerStudy> studies, List<ReviewerStudy> selectedStudies,
            List<ReviewerSeries> selectedSeries, List<ReviewerInstance> selectedInstances)
        {
            this.parentForm = parentForm;
            DicomFileSystemExportContentPageConfiguration config = ConfigurationManager.UserConfig.ExportConfig.DicomFileSystem;

            InitializeComponent();
            selection = new StudiesToExportSelection(this, 8, studies, selectedStudies, selectedSeries, selectedInstances, config.StudiesToExport);

            folderTextBox.Text = config.ExportFolderPath;
            sameDirectoryCheckBox.Checked = config.WriteAllFilesToSameFolder;
            dicomDirCheckBox.Checked = config.CreateDicomDir;
        }

        private void InitializeComponent()
        {
            errorProvider = new ErrorProvider();
            folderLabel = new Label() { Text = "Folder", Left = 8, Top = 130, Width = 300 };
            folderTextBox = new TextBox() { Name = "folderTextBox", Left = 8, Top = 150, Width = 260 };
            browseButton = new Button() { Text = "...", Left = 274, Top = 149, Width = 34 };
            sameDirectoryCheckBox = new CheckBox() { Text = "Write all files to the same folder", Left = 8, Top = 180, Width = 300 };
            dicomDirCheckBox = new CheckBox() { Text = "Create DICOMDIR", Left = 8, Top = 204, Width = 300 };
            exportButton = new Button() { Name = "exportButton", Text = "Export", Left = 152, Top = 240, Width = 75 };
            cancelButton = new Button() { Name = "cancelButton", Text = "Cancel", Left = 233, Top = 240, Width = 75 };

            browseButton.Click += new EventHandler(browseButton_Click);
            exportButton.Click += new EventHandler(exportButton_Click);
            cancelButton.Click += new EventHandler(cancelButton_Click);

            Controls.AddRange(new Control[] { folderLabel, folderTextBox, browseButton, sameDirectoryCheckBox, dicomDirCheckBox, exportButton, cancelButton });
            Name = "DicomFileSystemExportContentPage";
            Size = new System.Drawing.Size(320, 280);
        }

        private void saveExportConfig()
        {
            // A failed save never stops the export.
            try
            {
                ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;
                exportConfig.DicomFileSystem.StudiesToExport = selection.Choice;
                exportConfig.DicomFileSystem.ExportFolderPath = folderTextBox.Text;
                exportConfig.DicomFileSystem.WriteAllFilesToSameFolder = sameDirectoryCheckBox.Checked;
                exportConfig.DicomFileSystem.CreateDicomDir = dicomDirCheckBox.Checked;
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

            // The DICOMDIR goes at the root of the export folder.
            string folder = folderTextBox.Text.Trim();
            parentForm.Exporter = new DicomFileSystemExporter(studyList, folder, folder,
                sameDirectoryCheckBox.Checked, dicomDirCheckBox.Checked, false, null, null);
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
        private CheckBox dicomDirCheckBox;
        private Button exportButton;
        private Button cancelButton;
    }
}
