/*
 * Provides the page of the export dialog that collects options for writing studies as JPEG files
 * to a removable drive. The constructor stores the study lists and calls initializeDisplay, which
 * restores earlier choices from the user export configuration and lists the removable drives. The
 * Export click first saves the current choices back to that configuration, then export() checks
 * the folder and disk. It builds the list of studies for the chosen scope and hands a
 * JpegFileSystemExporter to the parent form. Cancel clears the form's exporter instead; both paths
 * end by setting the parent's DialogResult.
 */
using Reviewer.Common.IOD;
using LorbeRio.Common.Lib.IOD;
using Reviewer.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Reviewer.ExportContentPages
{
	public partial class RemovableDiskJpegExportContentPage : UserControl
	{
		public RemovableDiskJpegExportContentPage(ExportForm parentForm,
			List<ReviewerStudy> studies, List<ReviewerStudy> selectedStudies,
			List<ReviewerSeries> selectedSeries, List<ReviewerInstance> selectedInstances)
		{
			// The designer controls must exist before initializeDisplay writes to them.
			InitializeComponent();

			// Set member variables
			this.parentForm = parentForm;
			this.studies = studies;
			this.selectedStudies = selectedStudies;
			this.selectedSeries = selectedSeries;
			this.selectedInstances = selectedInstances;

			initializeDisplay();
		}

#region Private Member Variables

		private ExportForm parentForm;
		private List<ReviewerStudy> studies;
		private List<ReviewerStudy> selectedStudies;
		private List<ReviewerSeries> selectedSeries;
		private List<ReviewerInstance> selectedInstances;

#endregion

#region Private Methods

		private void initializeDisplay()
		{
			Configuration.User.ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;

			string diskRoot = "";

			// The designer checks Selected Studies by default, so with no selected studies the
			// page falls back to All Studies before that button is disabled.
			if (selectedStudies.Count < 1) {
				allStudiesRadioButton.Checked = true;
				selectedStudiesRadioButton.Enabled = false;
			}
			if (selectedSeries.Count < 1)
				selectedSeriesRadioButton.Enabled = false;
			if (selectedInstances.Count < 1)
				selectedInstancesRadioButton.Enabled = false;

			// A saved scope is applied only when its button is enabled; otherwise the check set
			// above or by the designer stays.
			if ((exportConfig.RemoveableDiskJpeg.StudiesToExport == Configuration.User.StudiesToExport.AllStudies) && allStudiesRadioButton.Enabled)
				allStudiesRadioButton.Checked = true;
			else if ((exportConfig.RemoveableDiskJpeg.StudiesToExport == Configuration.User.StudiesToExport.SelectedStudies) && selectedStudiesRadioButton.Enabled)
				selectedStudiesRadioButton.Checked = true;
			else if ((exportConfig.RemoveableDiskJpeg.StudiesToExport == Configuration.User.StudiesToExport.SelectedSeries) && selectedSeriesRadioButton.Enabled)
				selectedSeriesRadioButton.Checked = true;
			else if ((exportConfig.RemoveableDiskJpeg.StudiesToExport == Configuration.User.StudiesToExport.SelectedInstances) && selectedInstancesRadioButton.Enabled)
				selectedInstancesRadioButton.Checked = true;

			diskComboBox.Items.Clear();
			// Items are root paths such as "E:\"; the first character of the root gives the
			// letter, and letters A and B are skipped whatever their case.
			foreach (DriveInfo drive in DriveInfo.GetDrives()) {
				string driveLetter = drive.RootDirectory.FullName.Substring(0, 1);
				if (   (String.Compare(driveLetter, "a", true, System.Threading.Thread.CurrentThread.CurrentCulture) != 0)
					&& (String.Compare(driveLetter, "b", true, System.Threading.Thread.CurrentThread.CurrentCulture) != 0)
					&& (drive.DriveType == DriveType.Removable) ) {
					diskRoot = drive.RootDirectory.ToString();
					diskComboBox.Items.Add(diskRoot);
				}
			}
			// Selects the first drive, then moves to the saved drive only if its text equals a
			// listed root exactly.
			if (diskComboBox.Items.Count > 0) {
				diskComboBox.SelectedIndex = 0;
				for (int i = 0; i < diskComboBox.Items.Count; ++i) {
					if (diskComboBox.Items[i].ToString() == exportConfig.RemoveableDiskJpeg.DriveLetter) {
						diskComboBox.SelectedIndex = i;
						break;
					}
				}
			}

			// An empty saved folder name falls back to the application's default export folder.
			if (exportConfig.RemoveableDiskJpeg.ExportFolderName.Length < 1)
				folderTextBox.Text = ConfigurationManager.AppConfig.DirectoryConfig.RemovableJpegExportFolder;
			else
				folderTextBox.Text = exportConfig.RemoveableDiskJpeg.ExportFolderName;

			// A NumericUpDown throws when given a value outside its Minimum and Maximum, which the
			// designer leaves at their defaults of 0 and 100.
			jpegQualityUpDown.Value = exportConfig.RemoveableDiskJpeg.ImageQuality;
			sameDirectoryCheckBox.Checked = exportConfig.RemoveableDiskJpeg.WriteAllFilesToSameFolder;
		}

		private void saveExportConfig()
		{
			// Any failure while saving is swallowed, so export() still runs afterwards.
			try {
				Configuration.User.ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;

				if (allStudiesRadioButton.Checked)
					exportConfig.RemoveableDiskJpeg.StudiesToExport = Configuration.User.StudiesToExport.AllStudies;
				else if (selectedStudiesRadioButton.Checked)
					exportConfig.RemoveableDiskJpeg.StudiesToExport = Configuration.User.StudiesToExport.SelectedStudies;
				else if (selectedSeriesRadioButton.Checked)
					exportConfig.RemoveableDiskJpeg.StudiesToExport = Configuration.User.StudiesToExport.SelectedSeries;
				else if (selectedInstancesRadioButton.Checked)
					exportConfig.RemoveableDiskJpeg.StudiesToExport = Configuration.User.StudiesToExport.SelectedInstances;

				exportConfig.RemoveableDiskJpeg.ExportFolderName = folderTextBox.Text;
				exportConfig.RemoveableDiskJpeg.ImageQuality = (int)jpegQualityUpDown.Value;
				exportConfig.RemoveableDiskJpeg.WriteAllFilesToSameFolder = sameDirectoryCheckBox.Checked;

				exportConfig.Save();
			}
			catch (Exception) { }
		}

		private void export()
		{
			List<ReviewerStudy> studyList = null;

			// A blank or whitespace-only folder selects the text, shows an error icon and returns
			// without closing the dialog.
			if (folderTextBox.Text.Trim().Length < 1) {
				folderTextBox.Select(0, folderTextBox.Text.Length);
				errorProvider.SetError(folderTextBox, "Folder must be defined");
				return;
			}
			// Setting an empty message removes an icon left by an earlier failed attempt.
			errorProvider.SetError(folderTextBox, "");

			if (diskComboBox.SelectedItem == null) {
				errorProvider.SetError(diskComboBox, "Disk must be selected");
				return;
			}
			errorProvider.SetError(diskComboBox, "");

			if (allStudiesRadioButton.Checked)
				studyList = studies;
			else if (selectedStudiesRadioButton.Checked)
				studyList = selectedStudies;
			else if (selectedSeriesRadioButton.Checked) {
				// Build partial study containing selected study and series
				bool readStudy;
				readStudy = true;
				studyList = new List<ReviewerStudy>();
				ReviewerStudy study = new ReviewerStudy();
				foreach (ReviewerSeries series in selectedSeries) {
					if (readStudy && (series.Instances.Count > 0)) {
						readStudy = false;
						study.Read(series.Instances[0].DicomMsg);
						study.Patient = new ReviewerPatient();
						study.Patient.Read(series.Instances[0].DicomMsg);
                    }
					study.Series.Add(series);
				}
				if (study.Series.Count > 0)
					studyList.Add(study);
			}
			else if (selectedInstancesRadioButton.Checked) {
				// Build partial study containing selected study, series, and instances
				bool readStudy;
				readStudy = true;
				studyList = new List<ReviewerStudy>();
				ReviewerStudy study = new ReviewerStudy();
				ReviewerSeries series = new ReviewerSeries();
				foreach (ReviewerInstance instance in selectedInstances) {
					if (readStudy)
					{
						readStudy = false;
						series.Read(instance.DicomMsg);
						study.Read(instance.DicomMsg);
						study.Patient = new ReviewerPatient();
						study.Patient.Read(instance.DicomMsg);
					}
					series.Instances.Add(instance);
				}
				study.Series.Add(series);
				studyList.Add(study);
			}
			// An empty study list returns without setting a result, so the dialog stays open.
			if ((studyList != null) && (studyList.Count == 0))
				return;

			// The output folder joins the drive root and the folder name, for example "E:\" and
			// "Images" give "E:\Images". The decimal quality is cast to int.
			parentForm.Exporter = new Reviewer.Exporters.JpegFileSystemExporter(studyList, Path.Combine(diskComboBox.SelectedItem.ToString(), folderTextBox.Text),
				sameDirectoryCheckBox.Checked, (int)jpegQualityUpDown.Value);
			parentForm.DialogResult = DialogResult.OK;
		}

		private void cancel()
		{
			// Clearing Exporter leaves the caller without an exporter from an earlier call.
			parentForm.Exporter = null;
			parentForm.DialogResult = DialogResult.Cancel;
		}		

#endregion

#region Private Methods - Event Handlers

		private void exportButton_Click(object sender, System.EventArgs e)
		{
			// The configuration is saved before export() checks anything, so choices persist even
			// when export() returns early.
			saveExportConfig();
			export();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			cancel();
		}

		private void folderTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Setting Handled drops characters that Windows does not allow in file names,
			// including both path separators, so typing yields a single folder name.
			e.Handled = e.KeyChar == '\\' || e.KeyChar == '/' || e.KeyChar == ':' || e.KeyChar == '?' ||
				e.KeyChar == '*' || e.KeyChar == '"' || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '|';
		}

#endregion

	}

}
