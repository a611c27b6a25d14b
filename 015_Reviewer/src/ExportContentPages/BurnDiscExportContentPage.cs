using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Reviewer.Common.IOD;
using Reviewer.Configuration;
using Reviewer.Configuration.User;
using Reviewer.DataStructure;
using Reviewer.Exporters;
using Reviewer.Nmsdvd;

namespace Reviewer.ExportContentPages
{
    /// <summary>
    /// Burning a DICOM disc, Patient CD or MyBabyCD on a local recorder: the page lists the
    /// recorder's writable drives (less the drive being read from), and on Export hands the chosen
    /// studies to the parent form as a DiscExporter on the chosen drive. The recorder belongs to
    /// the parent form.
    /// </summary>
    public class BurnDiscExportContentPage : UserControl
    {
        public BurnDiscExportContentPage(ExportForm parentForm,
            List<ReviewerStudy> studies, List<ReviewerStudy> selectedStudies,
            List<ReviewerSeries> selectedSeries, List<ReviewerInstance> selectedInstances,
            DataDestinationType type, DataSource dataSource, IDiscRecorder discRecorder)
        {
            this.parentForm = parentForm;
            this.type = type;
            this.discRecorder = discRecorder;
            BurnDiscExportContentPageConfiguration config = ConfigurationManager.UserConfig.ExportConfig.BurnDisc;

            InitializeComponent();
            selection = new StudiesToExportSelection(this, 8, studies, selectedStudies, selectedSeries, selectedInstances, config.StudiesToExport);

            if (discRecorder != null)
            {
                foreach (IDiscRecorderInfo recorderInfo in discRecorder.GetAvailableWritingDevices())
                {
                    string drive = recorderInfo.VolumePathNames[0].Substring(0, 1);
                    if (dataSource.SourceType != DataSourceType.Disc || dataSource.Location != drive)
                        driveComboBox.Items.Add(drive);
                }
            }
            if (driveComboBox.Items.Count > 0)
                driveComboBox.SelectedIndex = Math.Max(0, driveComboBox.Items.IndexOf(config.RecordingDriveLetter ?? string.Empty));

            ejectCheckBox.Checked = config.EjectOnCompletion;
            displayApplicationTextBox.Text = config.DisplayApplicationName;
            includeXdsCheckBox.Checked = config.IncludeXdsDocs;
        }

        private void InitializeComponent()
        {
            errorProvider = new ErrorProvider();
            driveLabel = new Label() { Text = "Recorder drive", Left = 8, Top = 129, Width = 120 };
            driveComboBox = new ComboBox() { Name = "driveComboBox", Left = 132, Top = 126, Width = 60, DropDownStyle = ComboBoxStyle.DropDownList };
            ejectCheckBox = new CheckBox() { Text = "Eject the disc when done", Left = 8, Top = 154, Width = 300 };
            includeXdsCheckBox = new CheckBox() { Text = "Include XDS documents", Left = 8, Top = 178, Width = 300 };
            displayApplicationLabel = new Label() { Text = "Viewer application folder", Left = 8, Top = 204, Width = 300 };
            displayApplicationTextBox = new TextBox() { Name = "displayApplicationTextBox", Left = 8, Top = 224, Width = 300 };
            exportButton = new Button() { Name = "exportButton", Text = "Burn", Left = 152, Top = 256, Width = 75 };
            cancelButton = new Button() { Name = "cancelButton", Text = "Cancel", Left = 233, Top = 256, Width = 75 };

            exportButton.Click += new EventHandler(exportButton_Click);
            cancelButton.Click += new EventHandler(cancelButton_Click);

            Controls.AddRange(new Control[] { driveLabel, driveComboBox, ejectCheckBox, includeXdsCheckBox, displayApplicationLabel, displayApplicationTextBox, exportButton, cancelButton });
            Name = "BurnDiscExportContentPage";
            Size = new System.Drawing.Size(320, 290);
        }

        private void saveExportConfig()
        {
            // A failed save never stops the export.
            try
            {
                ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;
                exportConfig.BurnDisc.StudiesToExport = selection.Choice;
                if (driveComboBox.SelectedItem != null)
                    exportConfig.BurnDisc.RecordingDriveLetter = driveComboBox.SelectedItem.ToString();
                exportConfig.BurnDisc.EjectOnCompletion = ejectCheckBox.Checked;
                exportConfig.BurnDisc.DisplayApplicationName = displayApplicationTextBox.Text;
                exportConfig.BurnDisc.IncludeXdsDocs = includeXdsCheckBox.Checked;
                exportConfig.Save();
            }
            catch (Exception) { }
        }

        private void export()
        {
            if (driveComboBox.SelectedItem == null || !discRecorder.SetDeviceByLetter(driveComboBox.SelectedItem.ToString()))
            {
                errorProvider.SetError(driveComboBox, "A recorder drive must be selected");
                return;
            }
            errorProvider.SetError(driveComboBox, "");

            // A DICOM disc is for DICOM viewers only; the warning says so until the user turns it off.
            if (type == DataDestinationType.DicomDisc && ConfigurationManager.UserConfig.DisplayConfig.ShowDicomDiscExportWarning)
            {
                using (DicomDiscExportWarning warning = new DicomDiscExportWarning())
                {
                    if (warning.ShowDialog(this) != DialogResult.OK)
                        return;
                }
            }

            List<ReviewerStudy> studyList = selection.GetStudies();
            if (studyList.Count == 0)
                return;

            parentForm.Exporter = new DiscExporter(studyList, discRecorder, type, displayApplicationTextBox.Text.Trim(),
                ejectCheckBox.Checked, null, includeXdsCheckBox.Checked, false, null);
            parentForm.DialogResult = DialogResult.OK;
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
        private DataDestinationType type;
        private IDiscRecorder discRecorder;
        private StudiesToExportSelection selection;
        private ErrorProvider errorProvider;
        private Label driveLabel;
        private ComboBox driveComboBox;
        private CheckBox ejectCheckBox;
        private CheckBox includeXdsCheckBox;
        private Label displayApplicationLabel;
        private TextBox displayApplicationTextBox;
        private Button exportButton;
        private Button cancelButton;
    }
}
