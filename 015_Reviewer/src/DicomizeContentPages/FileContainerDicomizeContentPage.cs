/*
 * A wizard page that shows one child page at a time in contentPanel and uses Back and Next to move
 * between an options page, a new-study page, a worklist page and a new-series page. The current
 * page is identified by the type of contentPanel.Controls[0], and the import option chosen on the
 * options page decides which way Back and Next go. Finishing on the new-series page saves recent
 * descriptions to configuration. It then hands the parent form either an importer into the local
 * data store or an exporter to a DICOM peer. TWAIN is opened when Next reads the localized
 * "Finish" and closed after finishing, and scan events lock all three buttons while a scan runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Reviewer.Common.Activation;
using Reviewer.Common.Storage;
using Reviewer.Common.IOD;
using Reviewer.Controls;
using Reviewer.DataStructure;
using Reviewer.FormInterfaces;
using LorbeRio.Common.Lib.IOD.Module;
using Reviewer.Importers;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Reviewer.Localization;
using Reviewer.Exporters;
namespace Reviewer.DicomizeContentPages
{
    public partial class FileContainerDicomizeContentPage : UserControl
    {
        private DicomizeForm parentForm;
        private FileOptionsDicomizeContentPage fileOptionsContent;
        private FileWorklistSelectDicomizeContentPage fileWorklistSelectContent;
        private FileNewStudyDicomizeContentPage fileNewStudyContent;
        private FileNewSeriesDicomizeContentPage fileNewSeriesContent;
        /// <summary>
        /// Static, so every instance shares it; it starts as "OT" and is passed to the importer or
        /// exporter on finish.
        /// </summary>
        public static string Modality { get { return modality; } set { modality = value; } } private static string modality = "OT";
        /// <summary>
        /// Static and shared by all instances; each constructor call resets it to PACS.
        /// </summary>
        public static AttributeSource AttributeSource;
        /// <summary>
        /// Null means the files are imported into the local data store; otherwise they are exported
        /// to this device. The destination combo box replaces it on every selection change.
        /// </summary>
        private DicomDeviceConfiguration dicomPeer;

        /// <summary>
        /// All four child pages are built once here and reused, so each page keeps its entries when
        /// the user goes Back and Next again.
        /// </summary>
        public FileContainerDicomizeContentPage(DicomizeForm parentForm,
             List<Reviewer.Common.IOD.ReviewerStudy> selectedStudies,
             DicomDeviceConfiguration dicomPeer)
        {
            InitializeComponent();

            AttributeSource = AttributeSource.PACS;
            this.parentForm = parentForm;
            this.dicomPeer = dicomPeer;
            this.fileOptionsContent = new FileOptionsDicomizeContentPage(selectedStudies);
            fileOptionsContent.Dock = DockStyle.Fill;
            this.fileNewStudyContent = new FileNewStudyDicomizeContentPage(this);
            fileNewStudyContent.Dock = DockStyle.Fill;
            this.fileWorklistSelectContent = new FileWorklistSelectDicomizeContentPage(this);
            fileWorklistSelectContent.Dock = DockStyle.Fill;
            this.fileNewSeriesContent = new FileNewSeriesDicomizeContentPage(parentForm, this);
            fileNewSeriesContent.Dock = DockStyle.Fill;
            // ScanEvent is static, so this handler is attached to the type rather than to
            // fileNewSeriesContent alone.
            FileNewSeriesDicomizeContentPage.ScanEvent += new FileNewSeriesDicomizeContentPage.ScanEventHandler(On_ScanEvent);
        }


        /// <summary>
        /// Shows the worklist page in place of the new study page: the new study is the picked
        /// worklist entry's, with its patient.
        /// </summary>
        public void ShowWorklistSelect()
        {
            // Clearing first keeps the shown page as the only control, which the Controls[0] type
            // checks in the button handlers rely on.
            contentPanel.Controls.Clear();
            contentPanel.Controls.Add(fileWorklistSelectContent);
        }

        /// <summary>
        /// Lets the child pages turn Next on or off from their own validation.
        /// </summary>
        public void SetNextButtonEnabled(bool value)
        {
            nextButton.Enabled = value;
        }
        private void saveConfiguration()
        {
            // Any exception is swallowed so that a failed save never stops the finish step. An
            // exception before the Save calls means nothing is written.
            try
            {
                DicomizeConfiguration appConfig = ConfigurationManager.AppConfig.DicomizeConfig;
                DicomizeFormConfiguration userConfig = ConfigurationManager.UserConfig.DicomizeFormConfig;

                userConfig.ImportOption = fileOptionsContent.GetSelectedImportOption();

                // Descriptions are stored only when finishing from the new-series page with at
                // least one series.
                if (contentPanel.Controls[0].GetType() == fileNewSeriesContent.GetType() && fileNewSeriesContent.Study.Series.Count > 0)
                {
                    if (fileOptionsContent.GetSelectedImportOption() == ImportOption.NEW_STUDY)
                    {
                        // The description is inserted only when it differs from the current head.
                        // An equal entry further down the list is left in place.
                        if (appConfig.StudyDescriptions.Count < 1 || appConfig.StudyDescriptions[0] != fileNewSeriesContent.Study.GetFirst_StudyDescription())
                        {
                            appConfig.StudyDescriptions.Insert(0, fileNewSeriesContent.Study.GetFirst_StudyDescription());
                        }

                        // Trim to the configured size
                        if (appConfig.StudyDescriptions.Count > appConfig.MaxStudyDescriptions)
                        {
                            // With MaxStudyDescriptions 10 and 11 entries, this removes one entry
                            // starting at index 9, leaving 10 entries.
                            appConfig.StudyDescriptions.RemoveRange(appConfig.MaxStudyDescriptions - 1, appConfig.StudyDescriptions.Count - appConfig.MaxStudyDescriptions);
                        }
                    }

                    // save each series description to the list
                    for (int i = fileNewSeriesContent.Study.Series.Count - 1; i >= 0; i--)
                    {
                        if (appConfig.SeriesDescriptions.Count < 1 || appConfig.SeriesDescriptions[0] != fileNewSeriesContent.Study.Series[i].GetFirst_SeriesDescription())
                        {
                            appConfig.SeriesDescriptions.Insert(0, fileNewSeriesContent.Study.Series[i].GetFirst_SeriesDescription());
                        }
                        // Removes only the first later copy of the new head. This runs even when
                        // nothing was inserted, because the head may already be this description.
                        for (int j = 1; j < appConfig.SeriesDescriptions.Count; j++)
                        {
                            if (appConfig.SeriesDescriptions[j] == appConfig.SeriesDescriptions[0])
                            {
                                appConfig.SeriesDescriptions.RemoveAt(j);
                                break;
                            }
                        }
                        if (appConfig.SeriesDescriptions.Count > appConfig.MaxSeriesDescriptions)
                        {
                            appConfig.SeriesDescriptions.RemoveRange(appConfig.MaxSeriesDescriptions - 1, appConfig.SeriesDescriptions.Count - appConfig.MaxSeriesDescriptions);
                        }
                    }
                }

                // The user config is saved before the app config, so if the app save throws, the
                // user's import option is already stored.
                ConfigurationManager.UserConfig.DicomizeFormConfig = userConfig;
                ConfigurationManager.UserConfig.Save();
                ConfigurationManager.AppConfig.DicomizeConfig = appConfig;
                ConfigurationManager.AppConfig.Save();
            }
            catch (Exception)
            {
                // dont force a configuration save
            }
        }

        /// <summary>
        /// Each load starts the wizard at the options page and sets up the destination display.
        /// </summary>
        private void FileContainerDicomizeContentPage_Load(object sender, EventArgs e)
        {
            contentPanel.Controls.Clear();
            contentPanel.Controls.Add(fileOptionsContent);
            nextButton.Enabled = true;

            // With destination selection turned off, the label shows the fixed target: local
            // studies when there is no peer, otherwise the peer's name.
            if (!ConfigurationManager.AppConfig.DicomizeConfig.SelectDicomDest)
            {
                storageSCPComboBox.Visible = false;
                if (dicomPeer == null)
                {
                    destinationLabel.Text = destinationLabel.Text + LocalizationHelper.GetString("LocalStudies");
                }
                else
                {
                    destinationLabel.Text = destinationLabel.Text + dicomPeer.Name;
                }
            }
            else
            {
                storageSCPComboBox.Visible = true;
                storageSCPComboBox.Items.Clear();

                // Without this feature there is no local entry, so index 0 is the first storage
                // SCP instead.
                if (ActivationManager.Activation.HasFeature(Common.Activation.Feature.LocalStudyExplorer))
                {
                    storageSCPComboBox.Items.Add(LocalizationHelper.GetString("LocalStudies"));
                }

                foreach (DicomDeviceConfiguration destination in ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>())
                {
                    if (destination.IsStorageSCP)
                    {
                        storageSCPComboBox.Items.Add(destination);
                    }
                }

                // With no saved target, index 0 is used when there is no peer. Otherwise the item
                // whose ToString matches the peer's is used; the last match wins, and -1 leaves
                // nothing selected.
                if (ConfigurationManager.AppConfig.DicomizeConfig.TargetDevice == null)
                {
                    int selectedIndex = -1;
                    if (dicomPeer == null)
                    {
                        selectedIndex = 0;
                    }
                    else
                    {
                        for (int i = 0; i < storageSCPComboBox.Items.Count; i++)
                        {
                            if (storageSCPComboBox.Items[i].ToString() == dicomPeer.ToString())
                            {
                                selectedIndex = i;
                            }
                        }
                    }
                    // Setting SelectedIndex raises SelectedIndexChanged. The non-null Tag tells
                    // that handler not to persist this code-made choice, and the Tag is cleared
                    // right after so later user picks are saved.
                    storageSCPComboBox.Tag = false;
                    storageSCPComboBox.SelectedIndex = selectedIndex;
                    storageSCPComboBox.Tag = null;
                }
                else
                {
                    // Tag is null here, so the change handler writes TargetDevice back and
                    // replaces dicomPeer with the selected device.
                    storageSCPComboBox.SelectedItem = ConfigurationManager.AppConfig.DicomizeConfig.TargetDevice;
                }
            }
        }



        public void CloseTwain()
        {
            fileNewSeriesContent.CloseTwain();
        }
        /// <summary>
        /// Moves forward according to the page in contentPanel. On the new-series page it instead
        /// finishes the dialog.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            if (contentPanel.Controls[0] == null)
            {
                throw new Exception("No content page loaded");
            }

            nextButton.Enabled = true;

            // Display the content page depending on the option selected
            if (contentPanel.Controls[0].GetType() == fileOptionsContent.GetType())
            {
                // NEW_STUDY goes to the new-study page and keeps "Next". NEW_SERIES_EXISTING_STUDY
                // goes straight to the new-series page with the chosen study. Any other option
                // stays on the options page.
                switch (fileOptionsContent.GetSelectedImportOption())
                {
                    case ImportOption.NEW_STUDY:
                        contentPanel.Controls.Clear();
                        contentPanel.Controls.Add(fileNewStudyContent);
                        nextButton.Text = LocalizationHelper.GetString("Next");
                        break;
                    case ImportOption.NEW_SERIES_EXISTING_STUDY:
                        // The study is assigned before the page is shown and before its Next state
                        // and default modality are set.
                        fileNewSeriesContent.Study = fileOptionsContent.GetSelectedStudy();
                        contentPanel.Controls.Clear();
                        contentPanel.Controls.Add(fileNewSeriesContent);
                        // Changing the text to "Finish" raises nextButton_TextChanged, which
                        // initializes TWAIN for the new-series page.
                        nextButton.Text = LocalizationHelper.GetString("Finish");
                        fileNewSeriesContent.SetNextButtonEnabled();
                        fileNewSeriesContent.SetDefaultModalitySelection();
                        break;
                    default:
                        break;
                }

                // Back becomes visible for every option, even when the page did not change.
                backButton.Visible = true;
            }
            else if (contentPanel.Controls[0].GetType() == fileWorklistSelectContent.GetType())
            {
                // On the worklist path, the new series is added to the study built from the picked
                // worklist entry.
                fileNewSeriesContent.Study = fileWorklistSelectContent.Study;
                contentPanel.Controls.Clear();
                contentPanel.Controls.Add(fileNewSeriesContent);
                fileNewSeriesContent.SetDefaultModalitySelection();
                fileNewSeriesContent.SetNextButtonEnabled();

                backButton.Visible = true;
                nextButton.Text = LocalizationHelper.GetString("Finish");
            }
            else if (contentPanel.Controls[0].GetType() == fileNewStudyContent.GetType())
            {
                fileNewSeriesContent.Study = fileNewStudyContent.Study;
                contentPanel.Controls.Clear();
                contentPanel.Controls.Add(fileNewSeriesContent);
                fileNewSeriesContent.SetDefaultModalitySelection();
                fileNewSeriesContent.SetNextButtonEnabled();

                backButton.Visible = true;
                nextButton.Text = LocalizationHelper.GetString("Finish");
            }
            else if (contentPanel.Controls[0].GetType() == fileNewSeriesContent.GetType())
            {
                // Save the configuration for next use
                saveConfiguration();
                // No peer means an importer into the local data store; otherwise an exporter to
                // the peer is built. Setting DialogResult on the parent form closes it when it is
                // shown modally. On an exception, the message is shown and the dialog stays open.
                try
                {
                    if (dicomPeer == null)
                    {
                        MixedReviewerStudyImporter importer = new MixedReviewerStudyImporter(StorageManager.LocalDataStore,
                        fileNewSeriesContent.Study, Modality, fileNewSeriesContent.DirectoriesToDelete);
                        parentForm.Importer = importer;
                        parentForm.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MixedReviewerStudyExporter exporter = new MixedReviewerStudyExporter(dicomPeer, fileNewSeriesContent.Study, Modality, fileNewSeriesContent.DirectoriesToDelete);

                        parentForm.Exporter = exporter;
                        parentForm.DialogResult = DialogResult.OK;
                    }

                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message);
                }
                // Close TWAIN
                if (fileNewSeriesContent != null)
                {
                    // TWAIN is closed after every finish attempt, whether or not the importer or
                    // exporter was created.
                    fileNewSeriesContent.CloseTwain();
                }
            }
        }

        /// <summary>
        /// Steps back one page. Because only the import option is consulted, it may not retrace the
        /// exact forward path.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            if (contentPanel.Controls[0] == null)
            {
                throw new Exception("No content page loaded");
            }

            nextButton.Enabled = true;

            // Display the content page depending on the option selected
            if (contentPanel.Controls[0].GetType() == fileNewStudyContent.GetType())
            {
                contentPanel.Controls.Clear();
                contentPanel.Controls.Add(fileOptionsContent);
                backButton.Visible = false;
            }
            else if (contentPanel.Controls[0].GetType() == fileWorklistSelectContent.GetType())
            {
                contentPanel.Controls.Clear();
                contentPanel.Controls.Add(fileOptionsContent);
                backButton.Visible = false;
            }
            else if (contentPanel.Controls[0].GetType() == fileNewSeriesContent.GetType())
            {
                switch (fileOptionsContent.GetSelectedImportOption())
                {
                    // The new-study page is shown even when the new-series page was reached from
                    // the worklist page, because this switch only looks at the import option.
                    case ImportOption.NEW_STUDY:
                        contentPanel.Controls.Clear();
                        contentPanel.Controls.Add(fileNewStudyContent);
                        backButton.Visible = true;
                        break;
                    case ImportOption.NEW_SERIES_EXISTING_STUDY:
                        contentPanel.Controls.Clear();
                        contentPanel.Controls.Add(fileOptionsContent);
                        backButton.Visible = false;
                        break;
                    default:
                        break;
                }
                // "Next" is not "Finish", so this text change does not initialize TWAIN again.
                nextButton.Text = LocalizationHelper.GetString("Next");
            }
        }


        /// <summary>
        /// Deletes, recursively, every directory the new-series page recorded, skipping missing
        /// ones and ignoring failures, then cancels the dialog.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Delete any directories created by the dicomizing process
            foreach (string directory in fileNewSeriesContent.DirectoriesToDelete)
            {
                if (System.IO.Directory.Exists(directory))
                {
                    try
                    {
                        System.IO.Directory.Delete(directory, true);
                    }
                    catch (Exception)
                    { // Ignore
                    }
                }
            }

            parentForm.DialogResult = DialogResult.Cancel;
        }

        private void storageSCPComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "LocalStudies" entry is a string, so the cast yields null, which selects local
            // import.
            dicomPeer = (sender as ComboBox).SelectedItem as DicomDeviceConfiguration;

            // Do not save if this has been set by code
            if (storageSCPComboBox.Tag == null)                
            {
                ConfigurationManager.AppConfig.DicomizeConfig.TargetDevice = dicomPeer;
            }
        }

        public void On_ScanEvent(object o, ScanEventArgs e)
        {
            // All three buttons are disabled while a scan is in progress. Off, Success and Fail
            // enable them all again, including Next, whatever state the page had before. Any other
            // state changes nothing.
            switch (e.State)
            {
                case ScanState.InProgress:
                    backButton.Enabled = false; nextButton.Enabled = false;
                    cancelButton.Enabled = false;
                    break;
                case ScanState.Off:
                case ScanState.Success:
                case ScanState.Fail:
                    backButton.Enabled = true;
                    nextButton.Enabled = true;
                    cancelButton.Enabled = true;
                    break;
            }
        }
        
        /// <summary>
        /// Passes through to the new-series page.
        /// </summary>
        public void SetDefaultModalitySelection()
        {
            fileNewSeriesContent.SetDefaultModalitySelection();
        }

        private void nextButton_TextChanged(object sender, EventArgs e)
        {
            // The text is compared with the same localized string that nextButton_Click sets, so
            // TWAIN starts exactly when the button switches to "Finish".
            if (nextButton.Text == LocalizationHelper.GetString("Finish"))
            {
                fileNewSeriesContent.InitializeTwain();
            }
        }
    }
}
