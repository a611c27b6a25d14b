using System;
using System.Collections.Generic;
using System.IO;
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
    /// Burning a disc and printing its label on a disc publisher (Duet, Se robot or Sony UP-B): on
    /// Export the chosen studies go to the parent form as the publisher's exporter, with the label
    /// file to print. The disc type is asked for the Se robot only, whose job names it.
    /// </summary>
    public class BurnAndPrintExportContentPage : UserControl
    {
        public BurnAndPrintExportContentPage(ExportForm parentForm,
            List<ReviewerStudy> studies, List<ReviewerStudy> selectedStudies,
            List<ReviewerSeries> selectedSeries, List<ReviewerInstance> selectedInstances,
            DataDestinationDevice destinationDevice, DataDestinationType type, IDiscRecorder discRecorder)
        {
            this.parentForm = parentForm;
            this.destinationDevice = destinationDevice;
            this.type = type;
            this.discRecorder = discRecorder;
            BurnAndPrintExportContentPageConfiguration config = ConfigurationManager.UserConfig.ExportConfig.BurnAndPrint;

            InitializeComponent();
            selection = new StudiesToExportSelection(this, 8, studies, selectedStudies, selectedSeries, selectedInstances, config.StudiesToExport);

            labelFileTextBox.Text = config.LabelFilePath;
            foreach (DiscType discType in new DiscType[] { DiscType.CdrImage, DiscType.CdrData, DiscType.DvdRw, DiscType.DvdrAnnotation, DiscType.DvdrNoAnnotation, DiscType.DvdSa })
                discTypeComboBox.Items.Add(discType);
            discTypeComboBox.SelectedIndex = Math.Max(0, discTypeComboBox.Items.IndexOf(config.DiscType));
            discTypeComboBox.Enabled = destinationDevice == DataDestinationDevice.Se;
            displayApplicationTextBox.Text = config.DisplayApplicationName;
            includeXdsCheckBox.Checked = config.IncludeXdsDocs;
        }

        private void InitializeComponent()
        {
            errorProvider = new ErrorProvider();
            labelFileLabel = new Label() { Text = "Label file", Left = 8, Top = 126, Width = 300 };
            labelFileTextBox = new TextBox() { Name = "labelFileTextBox", Left = 8, Top = 146, Width = 260 };
            browseButton = new Button() { Text = "...", Left = 274, Top = 145, Width = 34 };
            discTypeLabel = new Label() { Text = "Disc type", Left = 8, Top = 177, Width = 120 };
            discTypeComboBox = new ComboBox() { Name = "discTypeComboBox", Left = 132, Top = 174, Width = 176, DropDownStyle = ComboBoxStyle.DropDownList };
            includeXdsCheckBox = new CheckBox() { Text = "Include XDS documents", Left = 8, Top = 202, Width = 300 };
            displayApplicationLabel = new Label() { Text = "Viewer application folder", Left = 8, Top = 228, Width = 300 };
            displayApplicationTextBox = new TextBox() { Name = "displayApplicationTextBox", Left = 8, Top = 248, Width = 300 };
            exportButton = new Button() { Name = "exportButton", Text = "Burn", Left = 152, Top = 280, Width = 75 };
            cancelButton = new Button() { Name = "cancelButton", Text = "Cancel", Left = 233, Top = 280, Width = 75 };

            browseButton.Click += new EventHandler(browseButton_Click);
            exportButton.Click += new EventHandler(exportButton_Click);
            cancelButton.Click += new EventHandler(cancelButton_Click);

            Controls.AddRange(new Control[] { labelFileLabel, labelFileTextBox, browseButton, discTypeLabel, discTypeComboBox, includeXdsCheckBox, displayApplicationLabel, displayApplicationTextBox, exportButton, cancelButton });
            Name = "BurnAndPrintExportContentPage";
            Size = new System.Drawing.Size(320, 314);
        }

        private void saveExportConfig()
        {
            // A failed save never stops the export.
            try
            {
                ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;
                exportConfig.BurnAndPrint.StudiesToExport = selection.Choice;
                exportConfig.BurnAndPrint.LabelFilePath = labelFileTextBox.Text;
                exportConfig.BurnAndPrint.DiscType = (DiscType)discTypeComboBox.SelectedItem;
                exportConfig.BurnAndPrint.DisplayApplicationName = displayApplicationTextBox.Text;
                exportConfig.BurnAndPrint.IncludeXdsDocs = includeXdsCheckBox.Checked;
                exportConfig.Save();
            }
            catch (Exception) { }
        }

        private void export()
        {
            if (!File.Exists(labelFileTextBox.Text))
            {
                errorProvider.SetError(labelFileTextBox, "Label file not found");
                return;
            }
            errorProvider.SetError(labelFileTextBox, "");

            List<ReviewerStudy> studyList = selection.GetStudies();
            if (studyList.Count == 0)
                return;

            string displayApplicationPath = displayApplicationTextBox.Text.Trim();
            switch (destinationDevice)
            {
                case DataDestinationDevice.Duet:
                    parentForm.Exporter = new DuetExporter(studyList, discRecorder, type, displayApplicationPath, labelFileTextBox.Text,
                        null, includeXdsCheckBox.Checked, false, null);
                    break;
                case DataDestinationDevice.Se:
                    parentForm.Exporter = new SeExporter(studyList, (DiscType)discTypeComboBox.SelectedItem, type, displayApplicationPath, labelFileTextBox.Text,
                        null, includeXdsCheckBox.Checked, false, null);
                    break;
                case DataDestinationDevice.SonyUPB:
                    parentForm.Exporter = new SonyUPBExporter(studyList, displayApplicationPath, labelFileTextBox.Text,
                        null, false, includeXdsCheckBox.Checked, null);
                    break;
            }
            parentForm.DialogResult = DialogResult.OK;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.FileName = labelFileTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    labelFileTextBox.Text = dialog.FileName;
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
        private DataDestinationDevice destinationDevice;
        private DataDestinationType type;
        private IDiscRecorder discRecorder;
        private StudiesToExportSelection selection;
        private ErrorProvider errorProvider;
        private Label labelFileLabel;
        private TextBox labelFileTextBox;
        private Button browseButton;
        private Label discTypeLabel;
        private ComboBox discTypeComboBox;
        private CheckBox includeXdsCheckBox;
        private Label displayApplicationLabel;
        private TextBox displayApplicationTextBox;
        private Button exportButton;
        private Button cancelButton;
    }
}
