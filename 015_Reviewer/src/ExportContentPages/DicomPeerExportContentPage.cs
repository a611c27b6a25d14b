/*
 * Fills and runs the DICOM peer export page, reached from the parent ExportForm. The constructor
 * stores the study, series and instance lists, then initializeDisplay sets the radio buttons, peer
 * list and check boxes from the saved user export settings and from which selections are
 * non-empty. Clicking Export first writes the current choices back to the settings through
 * saveExportConfig, then export builds the list of studies to send, optionally re-identifies it,
 * and hands a DicomPeerExporter to the parent form. The outcome goes back only through the
 * parent's Exporter and DialogResult: OK on success, Abort on any exception, Cancel from the
 * Cancel button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Reviewer.Controls;
using Reviewer.Exporters;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.DataElement;
using Reviewer.Localization;

namespace Reviewer.ExportContentPages
{
    public partial class DicomPeerExportContentPage : UserControl
    {
        /// <summary>
        /// Receives the chosen exporter and the page's DialogResult; export and Cancel write to it
        /// and nothing else.
        /// </summary>
        private ExportForm parentForm = null;
        /// <summary>
        /// Every study on offer, sent unchanged when "All Studies" is checked.
        /// </summary>
        private List<ReviewerStudy> studies = null;
        /// <summary>
        /// The selection lists below must be non-null, because initializeDisplay reads Count on
        /// each one.
        /// </summary>
        private List<ReviewerStudy> selectedStudies = null;
        private List<ReviewerSeries> selectedSeries = null;
        private List<ReviewerInstance> selectedInstances = null;

        #region public DicomPeerExportContentPage()
        /// <summary>
        /// InitializeComponent must run before initializeDisplay, because initializeDisplay sets
        /// properties on controls that InitializeComponent creates.
        /// </summary>
        public DicomPeerExportContentPage(ExportForm parentForm,
                                            List<ReviewerStudy> studies,
                                            List<ReviewerStudy> selectedStudies,
                                            List<ReviewerSeries> selectedSeries,
                                            List<ReviewerInstance> selectedInstances)
        {
            // Required for designer support.
            InitializeComponent();

            // Save reference to parent form
            this.parentForm = parentForm;

            this.studies = studies;
            this.selectedStudies = selectedStudies;
            this.selectedSeries = selectedSeries;
            this.selectedInstances = selectedInstances;

            // Initialize
            this.initializeDisplay();
        }
        #endregion public DicomPeerExportContentPage()

        #region private void initializeDisplay()
        /// <summary>
        /// Turns the user's saved DicomPeer export settings and the current selections into the
        /// starting state of the controls.
        /// </summary>
        private void initializeDisplay()
        {
            ApplicationConfiguration appConfig = ConfigurationManager.AppConfig;
            ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;

            // Determine which studies radio button to check
            if (this.selectedStudies.Count < 1)
            {
            	// With no selected studies, "All Studies" is checked in place of the designer
            	// default, "Selected Studies".
            	this.allStudiesRadioButton.Checked = true;
            	this.selectedStudiesRadioButton.Enabled = false;
           }
            if (this.selectedSeries.Count < 1)
            {
                this.selectedSeriesRadioButton.Enabled = false;
            }
            if(this.selectedInstances.Count<1)
            {
                this.selectedInstancesRadioButton.Enabled = false;
            }

            // A saved choice is applied only if its button is still enabled. If it is not, for
            // example SelectedSeries is saved but no series is selected, the button checked above
            // or by the designer stays checked.
            if (exportConfig.DicomPeer.StudiesToExport == StudiesToExport.AllStudies && this.allStudiesRadioButton.Enabled)
            {
                this.allStudiesRadioButton.Checked = true;
            }
            else if (exportConfig.DicomPeer.StudiesToExport == StudiesToExport.SelectedStudies && this.selectedStudiesRadioButton.Enabled)
            {
                this.selectedStudiesRadioButton.Checked = true;
            }
            else if (exportConfig.DicomPeer.StudiesToExport == StudiesToExport.SelectedSeries && this.selectedSeriesRadioButton.Enabled)
            {
                this.selectedSeriesRadioButton.Checked = true;
            }
            else if (exportConfig.DicomPeer.StudiesToExport == StudiesToExport.SelectedInstances && this.selectedInstancesRadioButton.Enabled)
            {
            	this.selectedInstancesRadioButton.Checked = true;
            }

            // Determine which anonymization radio button to check
            if (exportConfig.DicomPeer.Reidentification == Reidentification.Automatic)
            {
                // Setting Checked raises anonRadioButton_CheckedChanged, so the Export button text
                // already matches the saved choice. If none of the three values match, the
                // designer default "Do Not Re-Identify" stays checked.
                this.autoAnonRadioButton.Checked = true;
            }
            else if (exportConfig.DicomPeer.Reidentification == Reidentification.Manual)
            {
                this.manualAnonRadioButton.Checked = true;
            }
            else if (exportConfig.DicomPeer.Reidentification == Reidentification.None)
            {
                this.noAnonRadioButton.Checked = true;
            }

            // Add storage peers
            this.deviceDestinationComboBox.Items.Clear();
            // Lists only DICOM devices flagged as storage SCPs, by name. getSelectedPeer later
            // finds the device again by that name.
            foreach (DicomDeviceConfiguration device in appConfig.Devices.OfType<DicomDeviceConfiguration>())
            {
                if (device.IsStorageSCP == true)
                {
                    this.deviceDestinationComboBox.Items.Add(device.Name);
                }
            }

            // Export is enabled only when at least one storage peer exists.
            if (this.deviceDestinationComboBox.Items.Count > 0)
            {
                this.deviceDestinationComboBox.Enabled = true;
                this.exportButton.Enabled = true;
                // Index 0 is the fallback. For items "A" and "B" with a saved name "B", the loop
                // moves the selection to index 1. With a saved name that is not listed, "A" stays
                // selected.
                this.deviceDestinationComboBox.SelectedIndex = 0;
                for (int i = 0; i < this.deviceDestinationComboBox.Items.Count; i++)
                {
                    if (this.deviceDestinationComboBox.Items[i].ToString() == exportConfig.DicomPeer.DestinationDeviceName)
                    {
                        this.deviceDestinationComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                this.deviceDestinationComboBox.Enabled = false;
                this.exportButton.Enabled = false;
            }

            // These check boxes are hidden in the designer, but their saved values are still
            // loaded here and written back by saveExportConfig.
            this.imagesOnlyCheckBox.Checked = exportConfig.DicomPeer.SendOnlyImageObjects;
            this.keyImagesOnlyCheckBox.Checked = exportConfig.DicomPeer.SendOnlyKeyImageSelections;
        }
        #endregion private void initializeDisplay()

        #region private void saveExportConfig()
        /// <summary>
        /// Writes the page's current choices into the user export configuration and saves it. It is
        /// called before export, so the choices are stored even when export later returns early.
        /// </summary>
        private void saveExportConfig()
        {
            // Any exception, including one from reading Name when getSelectedPeer returns null,
            // silently ends the method before Save is reached.
            try
            {
                ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;

                // Determine which studies radio button is checked
                if (this.allStudiesRadioButton.Checked)
                {
                    // Each group is a chain of radio buttons, so at most one value is written per
                    // setting. If nothing is checked, the stored value is left as it was.
                    exportConfig.DicomPeer.StudiesToExport = StudiesToExport.AllStudies;
                }
                else if (this.selectedStudiesRadioButton.Checked)
                {
                    exportConfig.DicomPeer.StudiesToExport = StudiesToExport.SelectedStudies;
                }
                else if (this.selectedSeriesRadioButton.Checked)
                {
                    exportConfig.DicomPeer.StudiesToExport = StudiesToExport.SelectedSeries;
                }
                else if (selectedInstancesRadioButton.Checked)
                {
                    exportConfig.DicomPeer.StudiesToExport = StudiesToExport.SelectedInstances;
                }

                // Determine which anonymization radio button is checked
                if (this.noAnonRadioButton.Checked)
                {
                    exportConfig.DicomPeer.Reidentification = Reidentification.None;
                }
                else if (this.manualAnonRadioButton.Checked)
                {
                    exportConfig.DicomPeer.Reidentification = Reidentification.Manual;
                }
                else if (this.autoAnonRadioButton.Checked)
                {
                    exportConfig.DicomPeer.Reidentification = Reidentification.Automatic;
                }

                // Determine storage peer to send files to
                exportConfig.DicomPeer.DestinationDeviceName = this.getSelectedPeer().Name;

                exportConfig.DicomPeer.SendOnlyImageObjects = this.imagesOnlyCheckBox.Checked;
                exportConfig.DicomPeer.SendOnlyKeyImageSelections = this.keyImagesOnlyCheckBox.Checked;

                // Save the configuration
                exportConfig.Save();
            }
            catch (Exception)
            {
                
            }
            
        }
        #endregion private void saveExportConfig()

        #region private DicomDeviceConfiguration getSelectedPeer()
        /// <summary>
        /// Gets the selected DICOM peer. If the selected peer isn't found, returns null.
        /// </summary>
        /// <returns>DicomDeviceConfiguration</returns>
        private DicomDeviceConfiguration getSelectedPeer()
        {
            // A negative SelectedIndex means the list is empty or nothing is selected.
            if (this.deviceDestinationComboBox.SelectedIndex < 0)
            {
                return null;
            }

            string deviceName = this.deviceDestinationComboBox.SelectedItem.ToString();

            ApplicationConfiguration appConfig = ConfigurationManager.AppConfig;
            // Returns the first device whose name matches, so with duplicate names the earlier
            // entry in Devices wins.
            foreach (DicomDeviceConfiguration device in appConfig.Devices.OfType<DicomDeviceConfiguration>())
            {
                if (deviceName == device.Name)
                {
                    return device;
                }
            }

            return null;
        }
        #endregion private DicomDeviceConfiguration getSelectedPeer()

        #region private void updateExportButton()
        /// <summary>
        /// Manual re-identification opens a further dialog in export, so the button reads as "Next"
        /// for that choice and "Export" for the other two.
        /// </summary>
        private void updateExportButton()
        {
            if (this.noAnonRadioButton.Checked)
            {
                this.exportButton.Text = LocalizationHelper.GetString("Export");
            }
            else if (this.autoAnonRadioButton.Checked)
            {
                this.exportButton.Text = LocalizationHelper.GetString("Export");
            }
            else 
            {
                this.exportButton.Text = LocalizationHelper.GetString("NextEllipsis");
            }
        }
        #endregion private void updateExportButton()

        #region private void anonRadioButton_CheckedChanged(object sender, EventArgs e)
        private void anonRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.updateExportButton();
        }
        #endregion private void anonRadioButton_CheckedChanged(object sender, EventArgs e)

        #region private void exportButton_Click(object sender, EventArgs e)
        /// <summary>
        /// The settings are saved before exporting, so a failed or cancelled export still stores
        /// the user's choices.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            this.saveExportConfig();
            this.export();
        }
        #endregion private void exportButton_Click(object sender, EventArgs e)

        #region private void cancelButton_Click(object sender, EventArgs e)
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }
        #endregion private void cancelButton_Click(object sender, EventArgs e)

        #region export()
        /// <summary>
        /// Exports content to the chosen destination via parent form.
        /// </summary>
        private void export()
        {
            // originalAttributesSequences stays null unless manual re-identification asks to keep
            // the original attributes.
            DicomUtility dicomUtility = new DicomUtility();
            List<SQ> originalAttributesSequences = null;
            try
            {
                // With no matching peer the method returns without touching the parent form's
                // Exporter or DialogResult.
                DicomDeviceConfiguration peer = this.getSelectedPeer();
                if (peer == null)
                {
                    return;
                }

                // Get the list of studies to export
                List<ReviewerStudy> exportingStudies = null;
                if (this.allStudiesRadioButton.Checked)
                {
                    exportingStudies = studies;
                }
                else if (this.selectedStudiesRadioButton.Checked)
                {
                    exportingStudies = selectedStudies;
                }
                else if (this.selectedSeriesRadioButton.Checked)
                {
                    // Every selected series is grouped under one new study. Its study and patient
                    // attributes are read from the Part 10 file of the first instance of the first
                    // series that has any instances.
                    bool first = true;
                    exportingStudies = new List<ReviewerStudy>();
                    ReviewerStudy currentStudy = new ReviewerStudy();
                    foreach (ReviewerSeries series in this.selectedSeries)
                    {
                        if (first && series.Instances.Count > 0)
                        {
                            Sequence instanceSequence = dicomUtility.GetSequenceFromPart10File(series.Instances[0], DicomReadMode.Normal);
                            first = false;

                            // ReviewerStudy
                            currentStudy.Read(instanceSequence);

                            // ReviewerPatient
                            currentStudy.Patient = new ReviewerPatient();
                            currentStudy.Patient.Read(instanceSequence);
                        }
                        // Series are added whether or not they have instances, including empty
                        // ones that come before the series the attributes are read from.
                        currentStudy.Series.Add(series);
                    }
                    exportingStudies.Add(currentStudy);
                }
                else if (this.selectedInstancesRadioButton.Checked)
                {
                    // All selected instances are put into one new series under one new study. The
                    // series, study and patient attributes are all read from the first instance's
                    // file.
                    bool first = true;
                    exportingStudies = new List<ReviewerStudy>();
                    ReviewerStudy currentStudy = new ReviewerStudy();
                    ReviewerSeries currentSeries = new ReviewerSeries();
                    foreach (ReviewerInstance instance in this.selectedInstances)
                    {
                        if (first)
                        {
                            Sequence instanceSequence = dicomUtility.GetSequenceFromPart10File(instance, DicomReadMode.Normal);
                            first = false;

                            // ReviewerSeries and ReviewerStudy
                            currentSeries.Read(instanceSequence);
                            currentStudy.Read(instanceSequence);

                            // ReviewerPatient
                            currentStudy.Patient = new ReviewerPatient();
                            currentStudy.Patient.Read(instanceSequence);
                        }
                        currentSeries.Instances.Add(instance);
                    }
                    currentStudy.Series.Add(currentSeries);
                    exportingStudies.Add(currentStudy);
                }
               

                // No studies to export
                if ((exportingStudies != null) && (exportingStudies.Count == 0))
                {
                    // Returns here only for an empty, non-null list, again leaving the parent
                    // form's result unset.
                    return;
                }

                // Sorting uses ReviewerStudy's own default ordering.
                exportingStudies.Sort();

                // Create exporter
                if (this.manualAnonRadioButton.Checked)
                {
                    // The dialog edits copies of the studies, and its Result holds the
                    // re-identified list. It is disposed when the block ends.
                    using (origStudyDateTextBox scrubDataForm = new origStudyDateTextBox(exportingStudies))
                    {
                        scrubDataForm.ShowLocationSettingsCheckBox = true;
                        scrubDataForm.ShowDialog(this);

                        // A cancelled dialog or a null Result ends the export with no exporter
                        // assigned.
                        if (scrubDataForm.DialogResult != DialogResult.OK)
                        {
                            // Dialog was canceled, just return.
                            return;
                        }

                        if (scrubDataForm.Result == null)
                        {
                            // no changes, just return
                            return;
                        }

                        List<ReviewerStudy> reidentifiedStudies = scrubDataForm.Result;

                        bool useLocationSettings = scrubDataForm.UseLocationSettings;
                        // The original attribute sequences are built from both the unedited and
                        // the re-identified lists, so this must run before exportingStudies is
                        // replaced below.
                        if (scrubDataForm.SaveOriginalAttributes)
                        {
                            // Creates the original attributes sequence for each study
                            originalAttributesSequences = OriginalAttributesCreator.GetOriginalAttributeSequences(exportingStudies, reidentifiedStudies);
                        }
                        if (useLocationSettings)
                        {
                            // Add location settings
                            DicomizeConfiguration dicomizeConfig = ConfigurationManager.AppConfig.DicomizeConfig;

                            // Overwrites the station, institution, address and department on every
                            // series of the re-identified studies with the values from the
                            // application's Dicomize settings.
                            foreach (ReviewerStudy study in reidentifiedStudies)
                            {
                                for (int i = 0; i < study.Series.Count; i++)
                                {
                                    ReviewerSeries series = study.Series[i];
                                    series.GeneralEquipmentModule.Set_StationName(dicomizeConfig.StationName);
                                    series.GeneralEquipmentModule.Set_InstitutionName(dicomizeConfig.InstitutionName);
                                    series.GeneralEquipmentModule.Set_InstitutionAddress(dicomizeConfig.InstitutionAddress);
                                    series.GeneralEquipmentModule.Set_InstitutionalDepartmentName(dicomizeConfig.DepartmentName);
                                }
                            }
                        }
                        exportingStudies = reidentifiedStudies;
                        // Only the manual path passes original attribute sequences to the
                        // exporter; the other two paths pass null.
                        this.parentForm.Exporter = new DicomPeerExporter(reidentifiedStudies, peer, originalAttributesSequences);
                    }
                }
                else if (this.autoAnonRadioButton.Checked)
                {
                    AutoAnonymizer anonymizer = new AutoAnonymizer();
                    // The exporter receives the list returned by Anonymize rather than
                    // exportingStudies.
                    this.parentForm.Exporter = new DicomPeerExporter(anonymizer.Anonymize(exportingStudies), peer, null);
                }
                else
                {
                    this.parentForm.Exporter = new DicomPeerExporter(exportingStudies, peer, null);
                }

                // Success is reported only after an exporter has been assigned on one of the three
                // paths.
                this.parentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                // Any failure, including an error reading a Part 10 file, clears the exporter so
                // the parent has nothing to run, and reports Abort.
                this.parentForm.Exporter = null;
                this.parentForm.DialogResult = DialogResult.Abort;
            }
        }
        #endregion export()

        #region private void Cancel()
        /// <summary>
        /// User cancelled export at this page.
        /// </summary>
        private void Cancel()
        {
            // Clears any exporter so that a Cancel result never comes with one.
            this.parentForm.Exporter = null;
            this.parentForm.DialogResult = DialogResult.Cancel;
        }
        #endregion private void Cancel()
    }
}
