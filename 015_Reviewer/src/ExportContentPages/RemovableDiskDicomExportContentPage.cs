using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Reviewer.Common.IOD;
using Reviewer.Configuration;
using Reviewer.Configuration.User;
using Reviewer.Exporters;

namespace Reviewer.ExportContentPages
{
    /// <summary>
    /// Export of DICOM files (with a DICOMDIR if asked) to a folder of a removable disk, the DICOM
    /// twin of RemovableDiskJpegExportContentPage: on Export the chosen studies go to the parent form
    /// as a DicomFileSystemExporter, and the form closes with OK.
    /// </summary>
    public class RemovableDiskDicomExportContentPage : UserControl
    {
        public RemovableDiskDicomExportContentPage(ExportForm parentForm,
            List<ReviewerStudy> studies, List<ReviewerStudy> selectedStudies,
            List<ReviewerSeries> selectedSeries, List<ReviewerInstance> selectedInstances)
        {
            this.parentForm = parentForm;
            RemoveableDiskDicomExportContentPageConfiguration config = ConfigurationManager.UserConfig.ExportConfig.RemoveableDiskDicom;

            InitializeComponent();
            selection = new StudiesToExportSelection(this, 8, studies, selectedStudies, selectedSeries, selectedInstances, config.StudiesToExport);

            // Removable drives are listed as RemovableDiskJpegExportContentPage lists them; the saved
            // drive is selected when it is still there.
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string driveLetter = drive.RootDirectory.FullName.Substring(0, 1);
                if (String.Compare(driveLetter, "a", true) != 0 && String.Compare(driveLetter, "b", true) != 0
                    && drive.DriveType == DriveType.Removable)
                {
                    diskComboBox.Items.Add(drive.RootDirectory.ToString());
                }
            }
            if (diskComboBox.Items.Count > 0)
            {
                diskComboBox.SelectedIndex = Math.Max(0, diskComboBox.Items.IndexOf(config.DriveLetter));
            }

            // An empty saved folder falls back to the application's default folder.
            folderTextBox.Text = config.ExportFolderName.Length < 1 ? ConfigurationManager.AppConfig.DirectoryConfig.RemovableJpegExportFolder : config.ExportFolderName;
            sameDirectoryCheckBox.Checked = config.WriteAllFilesToSameFolder;
            dicomDirCheckBox.Checked = config.CreateDicomDir;
        }

        private void InitializeComponent()
        {
            errorProvider = new ErrorProvider();
            diskComboBox = new ComboBox() { Name = "diskComboBox", Left = 8, Top = 126, Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
            folderLabel = new Label() { Text = "Folder", Left = 96, Top = 129, Width = 60 };
            folderTextBox = new TextBox() { Name = "folderTextBox", Left = 8, Top = 150, Width = 300 };
            sameDirectoryCheckBox = new CheckBox() { Text = "Write all files to the same folder", Left = 8, Top = 180, Width = 300 };
            dicomDirCheckBox = new CheckBox() { Text = "Create DICOMDIR", Left = 8, Top = 204, Width = 300 };
            exportButton = new Button() { Name = "exportButton", Text = "Export", Left = 152, Top = 240, Width = 75 };
            cancelButton = new Button() { Name = "cancelButton", Text = "Cancel", Left = 233, Top = 240, Width = 75 };

            folderTextBox.KeyPress += new KeyPressEventHandler(folderTextBox_KeyPress);
            exportButton.Click += new EventHandler(exportButton_Click);
            cancelButton.Click += new EventHandler(cancelButton_Click);

            Controls.AddRange(new Control[] { diskComboBox, folderLabel, folderTextBox, sameDirectoryCheckBox, dicomDirCheckBox, exportButton, cancelButton });
            Name = "RemovableDiskDicomExportContentPage";
            Size = new System.Drawing.Size(320, 280);
        }

        private void saveExportConfig()
        {
            // A failed save never stops the export.
            try
            {
                ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;
                exportConfig.RemoveableDiskDicom.StudiesToExport = selection.Choice;
                exportConfig.RemoveableDiskDicom.ExportFolderName = folderTextBox.Text;
                if (diskComboBox.SelectedItem != null)
                    exportConfig.RemoveableDiskDicom.DriveLetter = diskComboBox.SelectedItem.ToString();
                exportConfig.RemoveableDiskDicom.WriteAllFilesToSameFolder = sameDirectoryCheckBox.Checked;
                exportConfig.RemoveableDiskDicom.CreateDicomDir = dicomDirCheckBox.Checked;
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

            if (diskComboBox.SelectedItem == null)
            {
                errorProvider.SetError(diskComboBox, "Disk must be selected");
                return;
            }
            errorProvider.SetError(diskComboBox, "");

            List<ReviewerStudy> studyList = selection.GetStudies();
            if (studyList.Count == 0)
                return;

            // The DICOMDIR goes at the root of the export folder, e.g. "E:\Exports".
            string folder = Path.Combine(diskComboBox.SelectedItem.ToString(), folderTextBox.Text);
            parentForm.Exporter = new DicomFileSystemExporter(studyList, folder, folder,
                sameDirectoryCheckBox.Checked, dicomDirCheckBox.Checked, false, null, null);
            parentForm.DialogResult = DialogResult.OK;
        }

        private void folderTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The folder stays a single name on the disk.
            e.Handled = e.KeyChar == '\\' || e.KeyChar == '/' || e.KeyChar == ':' || e.KeyChar == '?' ||
                e.KeyChar == '*' || e.KeyChar == '"' || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '|';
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
        private ComboBox diskComboBox;
        private CheckBox sameDirectoryCheckBox;
        private CheckBox dicomDirCheckBox;
        private Button exportButton;
        private Button cancelButton;
    }
}
