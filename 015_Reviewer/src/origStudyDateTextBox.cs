/*
 * Form for comparing and editing the patient and study attributes of a list of studies, until the
 * user confirms with the export button or cancels. The constructor pairs each incoming study with
 * an OriginalPatientStudy wrapper and with a copy wrapped in a NewPatientStudy, so the lists run
 * in parallel and currentStudyIndex picks one row across all of them. The navigation buttons move
 * that index and refresh both columns: the read-only original column and the editable new column.
 * The editors' change handlers write back into the current copy or, when apply-to-all is checked,
 * into every copy. Query tabs built from the device configuration can push a found study in
 * through SetStudyAttributes, and the per-attribute check boxes decide which values are copied or
 * restored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.FormInterfaces;
using Reviewer.Localization;
using System.Globalization;
using Reviewer.AttributeContentPages;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.Activation;
using System.Windows.Forms.Integration;

namespace Reviewer
{
    /// <summary>
    /// The query pages built in populatePages are handed this instance, and the archive view model
    /// receives it as its AttributeForm, which is how an outside search can reach
    /// SetStudyAttributes.
    /// </summary>
    public class origStudyDateTextBox : ReviewerForm, IAttributeForm
    {
        #region Fields
        /// <summary>
        /// Index shared by originalReviewerStudies, newReviewerStudies, origPatientStudies and
        /// newPatientStudies, which the constructor builds one-to-one in the same order. It is -1
        /// only when the study list is empty. Otherwise it stays between 0 and Count - 1 as long as
        /// it is moved through the enabled navigation buttons.
        /// </summary>
        private int currentStudyIndex;

        /// <summary>
        /// The caller's list, kept by reference. Its count drives the "Study x of y" label and the
        /// last button. The form reads each entry and copies it for editing, so the edits go to the
        /// copies.
        /// </summary>
        private List<ReviewerStudy> originalReviewerStudies;

        /// <summary>
        /// Valid only while currentStudyIndex is at least 0. With an empty study list, a read
        /// returns a detached study whose edits are discarded, and a write throws.
        /// </summary>
        private NewPatientStudy CurrentNewPatientStudy
        {
            get => currentStudyIndex < 0 ? new NewPatientStudy(new ReviewerStudy()) : newPatientStudies[currentStudyIndex];
            set => newPatientStudies[currentStudyIndex] = value;
        }

        /// <summary>
        /// Same fallback as CurrentNewPatientStudy: with no studies it yields a wrapper around a
        /// fresh empty study, so the check box handlers can still read an original value without
        /// indexing into an empty list.
        /// </summary>
        private OriginalPatientStudy CurrentOrigReviewerStudy => currentStudyIndex < 0 ? new OriginalPatientStudy(new ReviewerStudy()) : origPatientStudies[currentStudyIndex];

        /// <summary>
        /// Copies made in the constructor with CopyTo. The NewPatientStudy wrappers in
        /// newPatientStudies are built around these same objects, and Result returns this list to
        /// the caller.
        /// </summary>
        private List<ReviewerStudy> newReviewerStudies;
        public List<ReviewerStudy> Result => newReviewerStudies;

        private List<OriginalPatientStudy> origPatientStudies;

        /// <summary>
        /// The target of every edit: the editor handlers, CopyNewStudyAttributes and the check box
        /// resets all write here by position.
        /// </summary>
        private List<NewPatientStudy> newPatientStudies;

        private bool useLocationSettings = false;
        /// <summary>
        /// True only while UpdateNewPatientStudy fills the editors. The change handlers fired by
        /// those assignments then write only to the current study, instead of broadcasting one
        /// study's values to all studies when apply-to-all is checked.
        /// </summary>
        private bool studyIndexChanged = false;
        /// <summary>
        /// Read only in the Load handler, so ShowLocationSettingsCheckBox must be set before the
        /// form is shown to have any effect.
        /// </summary>
        private bool showUseLocationSettingsCheckBox = false;
		#endregion

		#region AttributeFormInterface
		/// <summary>
		/// Setting DialogResult on a form shown modally closes it, the same way the export and
		/// cancel buttons do.
		/// </summary>
		public DialogResult AttributeFormResult
        {
            get => DialogResult;
            set => DialogResult = value;
        }

        /// <summary>
        /// Follows saveOrigAttrCheckbox through its CheckedChanged handler. Both start out true.
        /// </summary>
        public bool SaveOriginalAttributes => saveOriginalAttributes;

        /// <summary>
        /// Write-only. The value is copied to the check box's visibility in the Load handler, so it
        /// has no effect if set after the form has loaded.
        /// </summary>
        public bool ShowLocationSettingsCheckBox
        {
            set => showUseLocationSettingsCheckBox = value;
        }

        public bool UseLocationSettings
        {
            get => useLocationSettings;
        }
        #endregion
        #region Constructors
        public origStudyDateTextBox(List<ReviewerStudy> studies)
		{
			if (studies == null)
			{
				throw new ArgumentNullException("studies");
			}
            InitializeComponent();
            // With a single study the apply-to-all box is hidden and the save-original box is
            // moved into its place. The hidden box keeps its designer default of checked, but
            // broadcasting over a one-item list reaches only the current study anyway.
            if(studies.Count > 1)
            {
                applyAllCheckBox.Visible = true;
            }
            else
            {
                applyAllCheckBox.Visible = false;
                saveOrigAttrCheckbox.Location = new Point(603, 23);
            }
            // populatePages only reads configuration and builds the tabs, so it can run before the
            // study lists below exist.
            populatePages();
			originalReviewerStudies = studies;
			newReviewerStudies = new List<ReviewerStudy>();
			origPatientStudies = new List<OriginalPatientStudy>();
			newPatientStudies = new List<NewPatientStudy>();
			foreach (ReviewerStudy origStudy in originalReviewerStudies)
			{
				origPatientStudies.Add(new OriginalPatientStudy(origStudy));
			}

			// Each study is copied into a fresh ReviewerStudy so that edits never touch the
			// caller's objects. The three loops add one entry per study in the same order, which
			// the shared index relies on.
			foreach (ReviewerStudy origStudy in originalReviewerStudies)
			{
				ReviewerStudy newStudy = new ReviewerStudy();
				origStudy.CopyTo(newStudy);
				newReviewerStudies.Add(newStudy);
			}

			foreach (ReviewerStudy newStudy in newReviewerStudies)
			{
				newPatientStudies.Add(new NewPatientStudy(newStudy));
			}
			// The index starts at -1 (no studies) and moves to the first study only when one
			// exists. This display pass runs before Load, so the editors are filled before the
			// check boxes are set from the user configuration.
			currentStudyIndex = -1;
			if (originalReviewerStudies.Count > 0)
			{
				currentStudyIndex = 0;
			}
			updateDisplayBasedOnStudyIndex();
		}

		#endregion

		#region Methods
		/// <summary>
		/// Builds a new list on every call: seven elements in a fixed order, each created from its
		/// tag alone.
		/// </summary>
		public static List<LorbeRio.Common.Lib.DataElement.DataElementBase> GetChangeableDEs()
		{
			List<LorbeRio.Common.Lib.DataElement.DataElementBase> result = new List<LorbeRio.Common.Lib.DataElement.DataElementBase>();
			// Patient Name 00100010 PN
			result.Add(new LorbeRio.Common.Lib.DataElement.PN((LorbeRio.Common.Lib.DataElement.DicomTag)0x00100010u));
			// Patient ID 00100020 LO
			result.Add(new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00100020u));
			// Patient Sex 00100040 CS
			result.Add(new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00100040u));
			// Patient DOB 00100030 DA
			result.Add(new LorbeRio.Common.Lib.DataElement.DA((LorbeRio.Common.Lib.DataElement.DicomTag)0x00100030u));
			// Study Description 00081030 LO
			result.Add(new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00081030u));
			// Study Date 00080020 DA
			result.Add(new LorbeRio.Common.Lib.DataElement.DA((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080020u));
			// Accession Number 00080050 SH
			result.Add(new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080050u));

			// All Other Changeable DEs should be added here
			return result;
		}

		/// <summary>
		/// Wraps the incoming study so that CopyNewStudyAttributes can read it as the source,
		/// copies the checked attributes into the current study, then refreshes the editors. With
		/// no studies the target is a detached wrapper and the refresh skips index -1, so the call
		/// has no visible effect.
		/// </summary>
		public void SetStudyAttributes(ReviewerStudy newStudy, AttributeSource attrSource)
        {
            NewPatientStudy tempStudy = new NewPatientStudy(newStudy);
            CopyNewStudyAttributes(tempStudy, CurrentNewPatientStudy);
            UpdateNewPatientStudy(currentStudyIndex);
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Each assignment that changes a box fires that box's own handler. Unchecking All
        /// therefore restores every original value and locks every editor; checking it unlocks
        /// them.
        /// </summary>
        private void allCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            patientNameCheckBox.Checked = allCheckBox.Checked;
            patientIDCheckBox.Checked = allCheckBox.Checked;
            patientSexCheckBox.Checked = allCheckBox.Checked;
            patientDOBCheckBox.Checked = allCheckBox.Checked;
            studyDateCheckBox.Checked = allCheckBox.Checked;
            studyDescCheckBox.Checked = allCheckBox.Checked;
            accNumCheckBox.Checked = allCheckBox.Checked;
        }

        /// <summary>
        /// studyA is the source and studyB the target. Only the four patient fields follow
        /// apply-to-all and are written into every study; study date, description and accession
        /// number go to studyB alone. Example: three studies, apply-to-all on, only Patient ID and
        /// Study Date checked: all three get studyA's ID, only studyB gets its date.
        /// </summary>
        private void CopyNewStudyAttributes(NewPatientStudy studyA, NewPatientStudy studyB)
        {
            if (patientDOBCheckBox.Checked)
            {
                if(applyAllCheckBox.Checked == true)
                {
                    foreach (NewPatientStudy study in newPatientStudies)
                    {
                        study.PatientDOB = studyA.PatientDOB;
                    }
                }
                else
                {
                    studyB.PatientDOB = studyA.PatientDOB;
                }
            }
            if (patientIDCheckBox.Checked)
            {
                if (applyAllCheckBox.Checked == true)
                {
                    foreach (NewPatientStudy study in newPatientStudies)
                    {
                        study.PatientId = studyA.PatientId;
                    }
                }
                else
                {
                    studyB.PatientId = studyA.PatientId;
                }
            }
            if (patientNameCheckBox.Checked)
            {
                if (applyAllCheckBox.Checked == true)
                {
                    foreach (NewPatientStudy study in newPatientStudies)
                    {
                        study.PatientName = studyA.PatientName;
                    }
                }
                else
                {
                    studyB.PatientName = studyA.PatientName;
                }
            }
            if (patientSexCheckBox.Checked)
            {
                if (applyAllCheckBox.Checked == true)
                {
                    foreach (NewPatientStudy study in newPatientStudies)
                    {
                        study.PatientSex = studyA.PatientSex;
                    }
                }
                else
                {
                    studyB.PatientSex = studyA.PatientSex;
                }
            }
            // The study-level fields stay per study even under apply-to-all, because each study
            // keeps its own date, description and accession number.
            if (studyDateCheckBox.Checked)
            {
                studyB.StudyDate = studyA.StudyDate;
            }
            if (studyDescCheckBox.Checked)
            {
                studyB.StudyDesc = studyA.StudyDesc;
            }
            if (accNumCheckBox.Checked)
            {
                studyB.AccessionNumber = studyA.AccessionNumber;
            }
        }

        /// <summary>
        /// A tab is added only when its feature is activated and a matching device is configured.
        /// Tabs are added in the order archive, PACS, Worklist. Both query content pages are
        /// created up front even when their tab is not added.
        /// </summary>
        private void populatePages()
        {
            TabPage tpAcuo;
            TabPage tpPacs;
            TabPage tpWorklist;
            QueryContentPage pacsQueryContentPage;
            DicomWorklistQueryContentPage worklistQueryContentPage;

            bool deviceMWL = false;
            bool deviceQuery = false;
            // True when any configured device is a WcfServiceConfiguration. The same device type
            // fills the archive view model's device list.
            bool anyAcuoDevice = ConfigurationManager.AppConfig.Devices.Any(d => d is WcfServiceConfiguration); //Acuo

            pacsQueryContentPage = new QueryContentPage(this, true);
            pacsQueryContentPage.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            pacsQueryContentPage.Dock = DockStyle.Fill;

            worklistQueryContentPage = new DicomWorklistQueryContentPage(this);
            worklistQueryContentPage.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            worklistQueryContentPage.Dock = DockStyle.Fill;

            // One device can set both flags. The flags stay false when no DICOM device is
            // configured, which hides both the PACS and Worklist tabs.
            foreach (DicomDeviceConfiguration deviceConfig in ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>())
            {
                if (deviceConfig.IsModalityWorklist) deviceMWL = true;
                if (deviceConfig.IsQuerySCP) deviceQuery = true;
            }

            tabControl.TabPages.Clear();
			// The single & evaluates both sides, so HasFeature is called even when no matching
			// device exists. The outcome is the same as with &&.
			if (ActivationManager.Activation.HasFeature(Feature.AcuoHisRis) & anyAcuoDevice)
			{
				tpAcuo = new TabPage();
				tpAcuo.Text = "Acuo";

				tpAcuo.Controls.Add(acuoQueryHost());
				tabControl.TabPages.Add(tpAcuo);
			}
			if (ActivationManager.Activation.HasFeature(Feature.DicomQueryForReconciliation) & deviceQuery)
                {
                    tpPacs = new TabPage();
                    tpPacs.Text = LocalizationHelper.GetString("PACS");
                    // The event is reached through the type name, so it is static. The
                    // subscription keeps this form referenced until Dispose removes it, and it is
                    // made only when the PACS tab is added.
                    QueryContentPage.PacsClearButtonClicked += ClearButton_Clicked;
                    tpPacs.Controls.Add(pacsQueryContentPage);
                    tabControl.TabPages.Add(tpPacs);
                }
            if (ActivationManager.Activation.HasFeature(Feature.DicomWorklist) & deviceMWL)
            {
                tpWorklist = new TabPage();

                tpWorklist.Text = LocalizationHelper.GetString("Worklist");
                tpWorklist.Controls.Add(worklistQueryContentPage);
                tabControl.TabPages.Add(tpWorklist);
            }
        }

        /// <summary>
        /// The archive query view is WPF, so it is hosted inside the WinForms tab through an
        /// ElementHost. Mono has no WPF, and a method that names ElementHost fails to compile at
        /// run time, so the host is made in a method of its own, called only for the Acuo page.
        /// </summary>
        private Control acuoQueryHost()
        {
            ElementHost host = new ElementHost();
            // The view model receives every WcfServiceConfiguration device and this form, so
            // results chosen in the hosted view can be written back through the attribute form.
            AcuoQueryViewModel acuoQueryViewModel = new AcuoQueryViewModel
                {
                    AcuoDevices = ConfigurationManager.AppConfig.Devices.OfType<WcfServiceConfiguration>().ToList(),
                    AttributeForm = this
                };

            host.Child = new AcuoQueryView(acuoQueryViewModel);
            host.Dock = DockStyle.Fill;
            return host;
        }

        /// <summary>
        /// Setting the check boxes here fires their handlers. A box saved unchecked therefore
        /// restores the original values and locks its editor as the form opens.
        /// </summary>
        private void AttributeForm_Load(object sender, EventArgs e)
        {
            initializeDisplay();
            useLocationSettingsCheckBox.Visible = showUseLocationSettingsCheckBox;
        }

        /// <summary>
        /// Fills the read-only original column. An index out of range, including -1, leaves the
        /// text boxes unchanged.
        /// </summary>
        private void UpdateOrigPatientStudy(int idx)
        {
            if (idx > -1 && idx < originalReviewerStudies.Count)
            {
                origPatientNameTextBox.Text = DicomUtility.PersonNameToRawString(origPatientStudies[idx].PatientName);
                origPatientIDTextBox.Text = origPatientStudies[idx].PatientId;
                origPatientDOBTextBox.Text = origPatientStudies[idx].PatientDOB;
                origPatientSexTextBox.Text = origPatientStudies[idx].PatientSex;
                origStudyDateTB.Text = origPatientStudies[idx].StudyDate;
                origStudyDescTextBox.Text = origPatientStudies[idx].StudyDesc;
                origAccNumTextBox.Text = origPatientStudies[idx].AccessionNumber;
            }
        }

        private void UpdateNewPatientStudy(int idx)
        {
            if (idx > -1 && idx < newPatientStudies.Count)
            {
                // Raised before the assignments below and cleared after them, so every change
                // handler they trigger writes only into this study.
                studyIndexChanged = true;
                NewPatientStudy curStudy = newPatientStudies[idx];
                newPatientNameTextBox.Text = DicomUtility.PersonNameToRawString(curStudy.PatientName);
                newPatientIDTextBox.Text = curStudy.PatientId;
                newPatientDOBDatePicker.Text = curStudy.PatientDOB.ToString(LocalizationHelper.dtfi);
                // IndexOf returns -1 for a value not among the combo box items, which clears the
                // selection. If that changes the selection, the handler stores an empty sex in the
                // current study.
                newPatientSexComboBox.SelectedIndex = newPatientSexComboBox.Items.IndexOf(curStudy.PatientSex);
                newStudyDescTextBox.Text = curStudy.StudyDesc;
                newStudyDatePicker.Text = curStudy.StudyDate;
                newAccNumTextBox.Text = curStudy.AccessionNumber;
                exportToolStripButton.Enabled = true;
                studyIndexChanged = false;
            }
        }

        /// <summary>
        /// Example: three studies at index 2 show "3 of 3". First and previous are enabled because
        /// the index is at least 1; next and last are disabled because 2 + 1 &lt; 3 is false.
        /// </summary>
        private void updateDisplayBasedOnStudyIndex()
        {
            if (currentStudyIndex == -1)
            {
                previousToolStripButton.Enabled = false;
                firstToolStripButton.Enabled = false;
                studyToolStripLabel.Text = LocalizationHelper.GetString("NoStudies");
                nextToolStripButton.Enabled = false;
                lastToolStripButton.Enabled = false;
            }
            else
            {
                if (currentStudyIndex < 1)
                {
                    firstToolStripButton.Enabled = false;
                    previousToolStripButton.Enabled = false;
                }
                else
                {
                    firstToolStripButton.Enabled = true;
                    previousToolStripButton.Enabled = true;
                }
                int readableIndex = currentStudyIndex + 1;
                studyToolStripLabel.Text = LocalizationHelper.GetString("Study0Of1", readableIndex, originalReviewerStudies.Count);
                if (currentStudyIndex + 1 < originalReviewerStudies.Count)
                {
                    nextToolStripButton.Enabled = true;
                    lastToolStripButton.Enabled = true;
                }
                else
                {
                    nextToolStripButton.Enabled = false;
                    lastToolStripButton.Enabled = false;
                }
                UpdateOrigPatientStudy(currentStudyIndex);
                UpdateNewPatientStudy(currentStudyIndex);
            }
        }

        /// <summary>
        /// Turns export and all four navigation buttons off, lets ValidateChildren run the child
        /// controls' validation, then has UpdateNavigation turn back on what the validity flags and
        /// the index allow.
        /// </summary>
        private void DisableNavigation()
        {
            exportToolStripButton.Enabled = false;
            firstToolStripButton.Enabled = false;
            previousToolStripButton.Enabled = false;
            nextToolStripButton.Enabled = false;
            lastToolStripButton.Enabled = false;
            ValidateChildren();
            UpdateNavigation();
        }

        private void UpdateNavigation()
        {
            // Example: three studies at index 0 with all flags true enable export, next and last,
            // and leave first and previous off. Any false flag turns all five off.
            // newReviewerStudies always has the same length as originalReviewerStudies.
            bool valid = patientDOBValid && patientSexValid && studyDateValid;
            exportToolStripButton.Enabled = valid;
            firstToolStripButton.Enabled = (valid && currentStudyIndex > 0);
            previousToolStripButton.Enabled = (valid && currentStudyIndex > 0);
            nextToolStripButton.Enabled = (valid && currentStudyIndex < (newReviewerStudies.Count - 1));
            lastToolStripButton.Enabled = (valid && currentStudyIndex < (newReviewerStudies.Count - 1));
        }

        /// <summary>
        /// Closing with OK runs AttributeForm_FormClosing, which saves the check box states. Cancel
        /// skips that save.
        /// </summary>
        private void exportToolStripButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void cancelToolStripButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Each assignment fires its editor's change handler. With apply-to-all checked, the
        /// cleared name, ID, sex and description and today's dates go into every study, while the
        /// cleared accession number goes to the current study only.
        /// </summary>
        private void ClearButton_Clicked(object sender, EventArgs e)
        {
            newPatientNameTextBox.Text = "";
            newPatientIDTextBox.Text = "";
            newPatientSexComboBox.SelectedIndex = -1;
            // The pickers are set through their text in the short date pattern, which their
            // ValueChanged handlers turn back into stored strings.
            newPatientDOBDatePicker.Text = DateTime.Now.ToString(LocalizationHelper.dtfi.ShortDatePattern);
            newStudyDatePicker.Text = DateTime.Now.ToString(LocalizationHelper.dtfi.ShortDatePattern);
            newStudyDescTextBox.Text = "";
            newAccNumTextBox.Text = "";
        }

        /// <summary>
        /// Runs on every keystroke and on every programmatic assignment. The raw text is converted
        /// with PersonNameFromRawString before it is stored.
        /// </summary>
        private void newPatientNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // if apply all is checked then apply patient name change to all studies
            if(applyAllCheckBox.Checked && !studyIndexChanged)
            {
                foreach(NewPatientStudy study in newPatientStudies)
                {
                    study.PatientName = DicomUtility.PersonNameFromRawString(newPatientNameTextBox.Text);
                }
            }
            else
            {
                CurrentNewPatientStudy.PatientName = DicomUtility.PersonNameFromRawString(newPatientNameTextBox.Text);
            }
        }

        private void newPatientIDTextBox_TextChanged(object sender, EventArgs e)
        {
            // if apply all is checked then apply patient ID change to all studies
            if (applyAllCheckBox.Checked && !studyIndexChanged)
            {
                foreach (NewPatientStudy study in newPatientStudies)
                {
                    study.PatientId = newPatientIDTextBox.Text;
                }
            }
            else
            {
                CurrentNewPatientStudy.PatientId = newPatientIDTextBox.Text;
            }
        }

        private void newPatientSexComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if apply all is checked then apply patient sex change to all studies
            if (applyAllCheckBox.Checked && !studyIndexChanged)
            {
                foreach (NewPatientStudy study in newPatientStudies)
                {
                    // A cleared selection leaves SelectedItem null, which is stored as an empty
                    // string rather than passed to ToString.
                    study.PatientSex = (newPatientSexComboBox.SelectedItem == null) ? "" : newPatientSexComboBox.SelectedItem.ToString();
                }
            }
            else
            {
                CurrentNewPatientStudy.PatientSex = (newPatientSexComboBox.SelectedItem == null) ? "" : newPatientSexComboBox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Stores the picker's Value formatted with the ShortDatePattern of
        /// LocalizationHelper.dtfi, not the control's display text.
        /// </summary>
        private void newPatientDOBDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // if apply all is checked then apply patient DOB change to all studies
            if (applyAllCheckBox.Checked && !studyIndexChanged)
            {
                foreach (NewPatientStudy study in newPatientStudies)
                {
                    study.PatientDOB = newPatientDOBDatePicker.Value.ToString(LocalizationHelper.dtfi.ShortDatePattern);
                }
            }
            else
            {
                CurrentNewPatientStudy.PatientDOB = newPatientDOBDatePicker.Value.ToString(LocalizationHelper.dtfi.ShortDatePattern);
            }
        }

        /// <summary>
        /// Same pattern as the birth date, but the shown handler broadcasts the study date under
        /// apply-to-all, unlike CopyNewStudyAttributes, which keeps it per study.
        /// </summary>
        private void newStudyDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // if apply all is checked then apply study date change to all studies
            if (applyAllCheckBox.Checked && !studyIndexChanged)
            {
                foreach (NewPatientStudy study in newPatientStudies)
                {
                    study.StudyDate = newStudyDatePicker.Value.ToString(LocalizationHelper.dtfi.ShortDatePattern);
                }
            }
            else
            {
                CurrentNewPatientStudy.StudyDate = newStudyDatePicker.Value.ToString(LocalizationHelper.dtfi.ShortDatePattern);
            }
        }

        private void newStudyDescTextBox_Changed(object sender, EventArgs e)
        {
            // if apply all is checked then apply study description change to all studies
            if (applyAllCheckBox.Checked && !studyIndexChanged)
            {
                foreach (NewPatientStudy study in newPatientStudies)
                {
                    study.StudyDesc = newStudyDescTextBox.Text;
                }
            }
            else
            {
                CurrentNewPatientStudy.StudyDesc = newStudyDescTextBox.Text;
            }
        }

        /// <summary>
        /// This handler has no apply-to-all branch, so a typed accession number reaches the current
        /// study only.
        /// </summary>
        private void newAccNumTextBox_TextChanged(object sender, EventArgs e)
        {
            CurrentNewPatientStudy.AccessionNumber = newAccNumTextBox.Text;
        }

        /// <summary>
        /// This button is disabled by updateDisplayBasedOnStudyIndex whenever the index is below 1,
        /// so it does not run on an empty list.
        /// </summary>
        private void firstToolStripButton_Click(object sender, EventArgs e)
        {
            currentStudyIndex = 0;
            updateDisplayBasedOnStudyIndex();
        }

        private void previousToolStripButton_Click(object sender, EventArgs e)
        {
            if (currentStudyIndex > 0)
            {
                --currentStudyIndex;
                updateDisplayBasedOnStudyIndex();
            }
        }

        /// <summary>
        /// With an empty list Count - 1 is -1, which updateDisplayBasedOnStudyIndex shows as
        /// "NoStudies" with every navigation button off.
        /// </summary>
        private void lastToolStripButton_Click(object sender, EventArgs e)
        {
            currentStudyIndex = originalReviewerStudies.Count - 1;
            updateDisplayBasedOnStudyIndex();
        }

        private void nextToolStripButton_Click(object sender, EventArgs e)
        {
            // No upper bound check here. This relies on the next button being disabled at the last
            // study, which updateDisplayBasedOnStudyIndex ensures.
            ++currentStudyIndex;
            updateDisplayBasedOnStudyIndex();
        }

        private void patientNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking restores the original value through the text box. Its TextChanged handler
            // writes that value back, and the loop below then puts each study's own original back.
            if (patientNameCheckBox.Checked == false)
            {
                newPatientNameTextBox.Text = DicomUtility.PersonNameToRawString(CurrentOrigReviewerStudy.PatientName);
                for (int i = 0; i < newPatientStudies.Count; ++i)
                {
                    newPatientStudies[i].PatientName = origPatientStudies[i].PatientName;
                }
            }
            newPatientNameTextBox.ReadOnly = !patientNameCheckBox.Checked;
        }

        private void patientIDCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The text assignment comes first. Its TextChanged handler may copy the current
            // original ID into every study under apply-to-all, and the loop then gives each study
            // back its own original. Reversing the two steps would leave every study with the
            // current study's ID.
            if (patientIDCheckBox.Checked == false)
            {
                newPatientIDTextBox.Text = CurrentOrigReviewerStudy.PatientId;
                for (int i = 0; i < newPatientStudies.Count; ++i)
                {
                    newPatientStudies[i].PatientId = origPatientStudies[i].PatientId;
                }
            }
            newPatientIDTextBox.ReadOnly = !patientIDCheckBox.Checked;
        }

        private void patientSexCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (patientSexCheckBox.Checked == false)
            {
                // A stored sex not found among the items selects nothing. The loop still restores
                // each study's original string, so the stored value survives even when the combo
                // box cannot show it.
                newPatientSexComboBox.SelectedIndex = newPatientSexComboBox.Items.IndexOf(CurrentOrigReviewerStudy.PatientSex);
                for (int i = 0; i < newPatientStudies.Count; ++i)
                {
                    newPatientStudies[i].PatientSex = origPatientStudies[i].PatientSex;
                }
            }
            newPatientSexComboBox.Enabled = patientSexCheckBox.Checked;
        }

        private void patientDOBCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (patientDOBCheckBox.Checked == false)
            {
                // Setting the picker's text fires its ValueChanged handler, so the loop must run
                // afterwards for the per-study originals to win.
                newPatientDOBDatePicker.Text = CurrentOrigReviewerStudy.PatientDOB.ToString(LocalizationHelper.dtfi);
                for (int i = 0; i < newPatientStudies.Count; ++i)
                {
                    newPatientStudies[i].PatientDOB = origPatientStudies[i].PatientDOB;
                }
            }
            newPatientDOBDatePicker.Enabled = patientDOBCheckBox.Checked;
        }

        private void studyDateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (studyDateCheckBox.Checked == false)
            {
                // Same order as the birth date reset: the picker is set first and the loop
                // overwrites whatever its handler broadcast.
                newStudyDatePicker.Text = CurrentOrigReviewerStudy.StudyDate.ToString(LocalizationHelper.dtfi);

                // reset all study dates from the original study dates
                for (int i = 0; i < newPatientStudies.Count; ++i)
                {
                    newPatientStudies[i].StudyDate = origPatientStudies[i].StudyDate;
                }
            }
            newStudyDatePicker.Enabled = studyDateCheckBox.Checked;
        }

        private void studyDescCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (studyDescCheckBox.Checked == false)
            {
                // The assignment fires newStudyDescTextBox_Changed, which can broadcast the
                // current original; the loop below then puts each study's own description back.
                newStudyDescTextBox.Text = CurrentOrigReviewerStudy.StudyDesc;

                // reset all study descriptions from the original study descriptions
                for (int i = 0; i < newPatientStudies.Count; ++i)
                {
                    newPatientStudies[i].StudyDesc = origPatientStudies[i].StudyDesc;
                }
            }
            newStudyDescTextBox.ReadOnly = !studyDescCheckBox.Checked;
        }

        private void accNumCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (accNumCheckBox.Checked == false)
            {
                // Here the text handler writes only to the current study, and the loop resets
                // every study.
                newAccNumTextBox.Text = CurrentOrigReviewerStudy.AccessionNumber;

                // reset all accession numbers from the original accession numbers
                for (int i = 0; i < newPatientStudies.Count; ++i)
                {
                    newPatientStudies[i].AccessionNumber = origPatientStudies[i].AccessionNumber;
                }
            }
            newAccNumTextBox.ReadOnly = !accNumCheckBox.Checked;
        }

        private void saveOrigAttrCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Kept in a field so SaveOriginalAttributes can be read after the form has closed.
            saveOriginalAttributes = saveOrigAttrCheckbox.Checked;
        }
        /// <summary>
        /// allCheckBox is set first because its handler overwrites the seven individual boxes, so
        /// the individual values that follow win. Example: All saved as checked and Study Date
        /// saved as unchecked ends with Study Date unchecked, its original values restored and its
        /// picker disabled.
        /// </summary>
        private void initializeDisplay()
        {
            AttributesContentConfiguration attributesContentConfiguration = ConfigurationManager.UserConfig.AttributesConfig;
            allCheckBox.Checked = attributesContentConfiguration.AllCBsChecked;
            patientNameCheckBox.Checked = attributesContentConfiguration.PatientNameChecked;
            patientIDCheckBox.Checked = attributesContentConfiguration.PatientIdChecked;
            patientDOBCheckBox.Checked = attributesContentConfiguration.PatientDOBChecked;
            patientSexCheckBox.Checked = attributesContentConfiguration.PatientSexChecked;
            studyDateCheckBox.Checked = attributesContentConfiguration.StudyDateChecked;
            studyDescCheckBox.Checked = attributesContentConfiguration.StudyDescChecked;
            accNumCheckBox.Checked = attributesContentConfiguration.AccNumChecked;
            saveOrigAttrCheckbox.Checked = attributesContentConfiguration.SaveOriginalChecked;
            useLocationSettingsCheckBox.Checked = attributesContentConfiguration.UserLocationSettingsChecked;
        }

        private void AttributeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close saves the check box states. Cancelling keeps the previously saved
            // choices.
            if (DialogResult == DialogResult.OK)
            {
                try
                {
                    AttributesContentConfiguration attributesContentConfiguration = ConfigurationManager.UserConfig.AttributesConfig;
                    attributesContentConfiguration.AccNumChecked = accNumCheckBox.Checked;
                    attributesContentConfiguration.AllCBsChecked = allCheckBox.Checked;
                    attributesContentConfiguration.PatientDOBChecked = patientDOBCheckBox.Checked;
                    attributesContentConfiguration.PatientIdChecked = patientIDCheckBox.Checked;
                    attributesContentConfiguration.PatientNameChecked = patientNameCheckBox.Checked;
                    attributesContentConfiguration.PatientSexChecked = patientSexCheckBox.Checked;
                    attributesContentConfiguration.SaveOriginalChecked = saveOrigAttrCheckbox.Checked;
                    attributesContentConfiguration.StudyDateChecked = studyDateCheckBox.Checked;
                    attributesContentConfiguration.StudyDescChecked = studyDescCheckBox.Checked;
                    attributesContentConfiguration.UserLocationSettingsChecked = useLocationSettingsCheckBox.Checked;
                    attributesContentConfiguration.Save();
                }
                catch (Exception ex)
                {
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, ex);
                }
            }
        }

        private void useLocationSettingsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AttributesContentConfiguration attributesContentConfiguration = ConfigurationManager.UserConfig.AttributesConfig;
            // Only the field changes here. The check box state reaches the user configuration when
            // the form closes with OK.
            useLocationSettings = useLocationSettingsCheckBox.Checked;
        }
        #endregion

        #region Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a handler that was never added does nothing, so this line runs whether
                // or not the PACS tab subscribed. It releases the static event's reference to this
                // form.
                QueryContentPage.PacsClearButtonClicked -= ClearButton_Clicked;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(origStudyDateTextBox));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.studyToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.firstToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.previousToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.nextToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.lastToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cancelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.helperLabel = new System.Windows.Forms.Label();
            this.helperLabel2 = new System.Windows.Forms.Label();
            this.applyAllCheckBox = new System.Windows.Forms.CheckBox();
            this.attributePanel = new System.Windows.Forms.Panel();
            this.useLocationSettingsCheckBox = new System.Windows.Forms.CheckBox();
            this.origStudyDateTB = new System.Windows.Forms.TextBox();
            this.origPatientDOBTextBox = new System.Windows.Forms.TextBox();
            this.newStudyDatePicker = new System.Windows.Forms.DateTimePicker();
            this.newPatientDOBDatePicker = new System.Windows.Forms.DateTimePicker();
            this.newPatientSexComboBox = new System.Windows.Forms.ComboBox();
            this.seperatorGroupBox = new System.Windows.Forms.GroupBox();
            this.saveOrigAttrCheckbox = new System.Windows.Forms.CheckBox();
            this.patientSexLabel = new System.Windows.Forms.Label();
            this.newAttributesLabel = new System.Windows.Forms.Label();
            this.origAttributesLabel = new System.Windows.Forms.Label();
            this.allCheckBox = new System.Windows.Forms.CheckBox();
            this.newAccNumTextBox = new System.Windows.Forms.TextBox();
            this.newStudyDescTextBox = new System.Windows.Forms.TextBox();
            this.newPatientIDTextBox = new System.Windows.Forms.TextBox();
            this.newPatientNameTextBox = new System.Windows.Forms.TextBox();
            this.accNumCheckBox = new System.Windows.Forms.CheckBox();
            this.studyDescCheckBox = new System.Windows.Forms.CheckBox();
            this.studyDateCheckBox = new System.Windows.Forms.CheckBox();
            this.patientDOBCheckBox = new System.Windows.Forms.CheckBox();
            this.patientSexCheckBox = new System.Windows.Forms.CheckBox();
            this.patientIDCheckBox = new System.Windows.Forms.CheckBox();
            this.patientNameCheckBox = new System.Windows.Forms.CheckBox();
            this.origAccNumTextBox = new System.Windows.Forms.TextBox();
            this.origStudyDescTextBox = new System.Windows.Forms.TextBox();
            this.origPatientSexTextBox = new System.Windows.Forms.TextBox();
            this.origPatientIDTextBox = new System.Windows.Forms.TextBox();
            this.origPatientNameTextBox = new System.Windows.Forms.TextBox();
            this.accNumLabel = new System.Windows.Forms.Label();
            this.studyDescLabel = new System.Windows.Forms.Label();
            this.studyDateLabel = new System.Windows.Forms.Label();
            this.patientDOBLabel = new System.Windows.Forms.Label();
            this.patientIDLabel = new System.Windows.Forms.Label();
            this.patientNameLabel = new System.Windows.Forms.Label();
            this.validToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.dicomNameToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip.SuspendLayout();
            this.attributePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.studyToolStripLabel,
            this.firstToolStripButton,
            this.previousToolStripButton,
            this.nextToolStripButton,
            this.lastToolStripButton,
            this.toolStripSeparator1,
            this.cancelToolStripButton,
            this.toolStripSeparator2,
            this.exportToolStripButton});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // studyToolStripLabel
            // 
            this.studyToolStripLabel.Name = "studyToolStripLabel";
            this.studyToolStripLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(this.studyToolStripLabel, "studyToolStripLabel");
            // 
            // firstToolStripButton
            // 
            resources.ApplyResources(this.firstToolStripButton, "firstToolStripButton");
            this.firstToolStripButton.Name = "firstToolStripButton";
            this.firstToolStripButton.Click += new System.EventHandler(this.firstToolStripButton_Click);
            // 
            // previousToolStripButton
            // 
            resources.ApplyResources(this.previousToolStripButton, "previousToolStripButton");
            this.previousToolStripButton.Name = "previousToolStripButton";
            this.previousToolStripButton.Click += new System.EventHandler(this.previousToolStripButton_Click);
            // 
            // nextToolStripButton
            // 
            resources.ApplyResources(this.nextToolStripButton, "nextToolStripButton");
            this.nextToolStripButton.Name = "nextToolStripButton";
            this.nextToolStripButton.Click += new System.EventHandler(this.nextToolStripButton_Click);
            // 
            // lastToolStripButton
            // 
            resources.ApplyResources(this.lastToolStripButton, "lastToolStripButton");
            this.lastToolStripButton.Name = "lastToolStripButton";
            this.lastToolStripButton.Click += new System.EventHandler(this.lastToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // cancelToolStripButton
            // 
            resources.ApplyResources(this.cancelToolStripButton, "cancelToolStripButton");
            this.cancelToolStripButton.Name = "cancelToolStripButton";
            this.cancelToolStripButton.Click += new System.EventHandler(this.cancelToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // exportToolStripButton
            // 
            resources.ApplyResources(this.exportToolStripButton, "exportToolStripButton");
            this.exportToolStripButton.Name = "exportToolStripButton";
            this.exportToolStripButton.Click += new System.EventHandler(this.exportToolStripButton_Click);
            // 
            // helperLabel
            // 
            resources.ApplyResources(this.helperLabel, "helperLabel");
            this.helperLabel.Name = "helperLabel";
            // 
            // helperLabel2
            // 
            resources.ApplyResources(this.helperLabel2, "helperLabel2");
            this.helperLabel2.Name = "helperLabel2";
            // 
            // applyAllCheckBox
            // 
            resources.ApplyResources(this.applyAllCheckBox, "applyAllCheckBox");
            this.applyAllCheckBox.Checked = true;
            this.applyAllCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.applyAllCheckBox.Name = "applyAllCheckBox";
            this.applyAllCheckBox.UseVisualStyleBackColor = true;
            // 
            // attributePanel
            // 
            this.attributePanel.BackColor = System.Drawing.SystemColors.Control;
            this.attributePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.attributePanel.Controls.Add(this.useLocationSettingsCheckBox);
            this.attributePanel.Controls.Add(this.origStudyDateTB);
            this.attributePanel.Controls.Add(this.origPatientDOBTextBox);
            this.attributePanel.Controls.Add(this.newStudyDatePicker);
            this.attributePanel.Controls.Add(this.newPatientDOBDatePicker);
            this.attributePanel.Controls.Add(this.newPatientSexComboBox);
            this.attributePanel.Controls.Add(this.seperatorGroupBox);
            this.attributePanel.Controls.Add(this.saveOrigAttrCheckbox);
            this.attributePanel.Controls.Add(this.patientSexLabel);
            this.attributePanel.Controls.Add(this.newAttributesLabel);
            this.attributePanel.Controls.Add(this.origAttributesLabel);
            this.attributePanel.Controls.Add(this.allCheckBox);
            this.attributePanel.Controls.Add(this.newAccNumTextBox);
            this.attributePanel.Controls.Add(this.newStudyDescTextBox);
            this.attributePanel.Controls.Add(this.applyAllCheckBox);
            this.attributePanel.Controls.Add(this.newPatientIDTextBox);
            this.attributePanel.Controls.Add(this.newPatientNameTextBox);
            this.attributePanel.Controls.Add(this.accNumCheckBox);
            this.attributePanel.Controls.Add(this.studyDescCheckBox);
            this.attributePanel.Controls.Add(this.studyDateCheckBox);
            this.attributePanel.Controls.Add(this.patientDOBCheckBox);
            this.attributePanel.Controls.Add(this.patientSexCheckBox);
            this.attributePanel.Controls.Add(this.patientIDCheckBox);
            this.attributePanel.Controls.Add(this.patientNameCheckBox);
            this.attributePanel.Controls.Add(this.origAccNumTextBox);
            this.attributePanel.Controls.Add(this.origStudyDescTextBox);
            this.attributePanel.Controls.Add(this.origPatientSexTextBox);
            this.attributePanel.Controls.Add(this.origPatientIDTextBox);
            this.attributePanel.Controls.Add(this.origPatientNameTextBox);
            this.attributePanel.Controls.Add(this.accNumLabel);
            this.attributePanel.Controls.Add(this.studyDescLabel);
            this.attributePanel.Controls.Add(this.studyDateLabel);
            this.attributePanel.Controls.Add(this.patientDOBLabel);
            this.attributePanel.Controls.Add(this.patientIDLabel);
            this.attributePanel.Controls.Add(this.patientNameLabel);
            resources.ApplyResources(this.attributePanel, "attributePanel");
            this.attributePanel.Name = "attributePanel";
            // 
            // useLocationSettingsCheckBox
            // 
            resources.ApplyResources(this.useLocationSettingsCheckBox, "useLocationSettingsCheckBox");
            this.useLocationSettingsCheckBox.Name = "useLocationSettingsCheckBox";
            this.useLocationSettingsCheckBox.UseVisualStyleBackColor = true;
            this.useLocationSettingsCheckBox.CheckedChanged += new System.EventHandler(this.useLocationSettingsCheckBox_CheckedChanged);
            // 
            // origStudyDateTB
            // 
            resources.ApplyResources(this.origStudyDateTB, "origStudyDateTB");
            this.origStudyDateTB.Name = "origStudyDateTB";
            this.origStudyDateTB.ReadOnly = true;
            // 
            // origPatientDOBTextBox
            // 
            this.origPatientDOBTextBox.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.origPatientDOBTextBox, "origPatientDOBTextBox");
            this.origPatientDOBTextBox.Name = "origPatientDOBTextBox";
            this.origPatientDOBTextBox.ReadOnly = true;
            // 
            // newStudyDatePicker
            // 
            resources.ApplyResources(this.newStudyDatePicker, "newStudyDatePicker");
            this.newStudyDatePicker.Name = "newStudyDatePicker";
            this.newStudyDatePicker.ValueChanged += new System.EventHandler(this.newStudyDatePicker_ValueChanged);
            // 
            // newPatientDOBDatePicker
            // 
            resources.ApplyResources(this.newPatientDOBDatePicker, "newPatientDOBDatePicker");
            this.newPatientDOBDatePicker.Name = "newPatientDOBDatePicker";
            this.newPatientDOBDatePicker.ValueChanged += new System.EventHandler(this.newPatientDOBDatePicker_ValueChanged);
            // 
            // newPatientSexComboBox
            // 
            this.newPatientSexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.newPatientSexComboBox.Items.AddRange(new object[] {
            resources.GetString("newPatientSexComboBox.Items"),
            resources.GetString("newPatientSexComboBox.Items1"),
            resources.GetString("newPatientSexComboBox.Items2")});
            resources.ApplyResources(this.newPatientSexComboBox, "newPatientSexComboBox");
            this.newPatientSexComboBox.Name = "newPatientSexComboBox";
            this.newPatientSexComboBox.SelectedIndexChanged += new System.EventHandler(this.newPatientSexComboBox_SelectedIndexChanged);
            // 
            // seperatorGroupBox
            // 
            resources.ApplyResources(this.seperatorGroupBox, "seperatorGroupBox");
            this.seperatorGroupBox.Name = "seperatorGroupBox";
            this.seperatorGroupBox.TabStop = false;
            // 
            // saveOrigAttrCheckbox
            // 
            resources.ApplyResources(this.saveOrigAttrCheckbox, "saveOrigAttrCheckbox");
            this.saveOrigAttrCheckbox.Checked = true;
            this.saveOrigAttrCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.saveOrigAttrCheckbox.Name = "saveOrigAttrCheckbox";
            this.saveOrigAttrCheckbox.UseVisualStyleBackColor = true;
            this.saveOrigAttrCheckbox.CheckedChanged += new System.EventHandler(this.saveOrigAttrCheckbox_CheckedChanged);
            // 
            // patientSexLabel
            // 
            resources.ApplyResources(this.patientSexLabel, "patientSexLabel");
            this.patientSexLabel.Name = "patientSexLabel";
            // 
            // newAttributesLabel
            // 
            resources.ApplyResources(this.newAttributesLabel, "newAttributesLabel");
            this.newAttributesLabel.Name = "newAttributesLabel";
            // 
            // origAttributesLabel
            // 
            resources.ApplyResources(this.origAttributesLabel, "origAttributesLabel");
            this.origAttributesLabel.Name = "origAttributesLabel";
            // 
            // allCheckBox
            // 
            resources.ApplyResources(this.allCheckBox, "allCheckBox");
            this.allCheckBox.Checked = true;
            this.allCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.allCheckBox.Name = "allCheckBox";
            this.allCheckBox.UseVisualStyleBackColor = true;
            this.allCheckBox.CheckedChanged += new System.EventHandler(this.allCheckBox_CheckedChanged);
            // 
            // newAccNumTextBox
            // 
            resources.ApplyResources(this.newAccNumTextBox, "newAccNumTextBox");
            this.newAccNumTextBox.Name = "newAccNumTextBox";
            this.newAccNumTextBox.TextChanged += new System.EventHandler(this.newAccNumTextBox_TextChanged);
            // 
            // newStudyDescTextBox
            // 
            resources.ApplyResources(this.newStudyDescTextBox, "newStudyDescTextBox");
            this.newStudyDescTextBox.Name = "newStudyDescTextBox";
            this.newStudyDescTextBox.TextChanged += new System.EventHandler(this.newStudyDescTextBox_Changed);
            // 
            // newPatientIDTextBox
            // 
            resources.ApplyResources(this.newPatientIDTextBox, "newPatientIDTextBox");
            this.newPatientIDTextBox.Name = "newPatientIDTextBox";
            this.newPatientIDTextBox.TextChanged += new System.EventHandler(this.newPatientIDTextBox_TextChanged);
            // 
            // newPatientNameTextBox
            // 
            resources.ApplyResources(this.newPatientNameTextBox, "newPatientNameTextBox");
            this.newPatientNameTextBox.Name = "newPatientNameTextBox";
            this.dicomNameToolTip.SetToolTip(this.newPatientNameTextBox, resources.GetString("newPatientNameTextBox.ToolTip"));
            this.newPatientNameTextBox.TextChanged += new System.EventHandler(this.newPatientNameTextBox_TextChanged);
            // 
            // accNumCheckBox
            // 
            resources.ApplyResources(this.accNumCheckBox, "accNumCheckBox");
            this.accNumCheckBox.Checked = true;
            this.accNumCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.accNumCheckBox.Name = "accNumCheckBox";
            this.accNumCheckBox.UseVisualStyleBackColor = true;
            this.accNumCheckBox.CheckedChanged += new System.EventHandler(this.accNumCheckBox_CheckedChanged);
            // 
            // studyDescCheckBox
            // 
            resources.ApplyResources(this.studyDescCheckBox, "studyDescCheckBox");
            this.studyDescCheckBox.Checked = true;
            this.studyDescCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.studyDescCheckBox.Name = "studyDescCheckBox";
            this.studyDescCheckBox.UseVisualStyleBackColor = true;
            this.studyDescCheckBox.CheckedChanged += new System.EventHandler(this.studyDescCheckBox_CheckedChanged);
            // 
            // studyDateCheckBox
            // 
            resources.ApplyResources(this.studyDateCheckBox, "studyDateCheckBox");
            this.studyDateCheckBox.Checked = true;
            this.studyDateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.studyDateCheckBox.Name = "studyDateCheckBox";
            this.studyDateCheckBox.UseVisualStyleBackColor = true;
            this.studyDateCheckBox.CheckedChanged += new System.EventHandler(this.studyDateCheckBox_CheckedChanged);
            // 
            // patientDOBCheckBox
            // 
            resources.ApplyResources(this.patientDOBCheckBox, "patientDOBCheckBox");
            this.patientDOBCheckBox.Checked = true;
            this.patientDOBCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.patientDOBCheckBox.Name = "patientDOBCheckBox";
            this.patientDOBCheckBox.UseVisualStyleBackColor = true;
            this.patientDOBCheckBox.CheckedChanged += new System.EventHandler(this.patientDOBCheckBox_CheckedChanged);
            // 
            // patientSexCheckBox
            // 
            resources.ApplyResources(this.patientSexCheckBox, "patientSexCheckBox");
            this.patientSexCheckBox.Checked = true;
            this.patientSexCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.patientSexCheckBox.Name = "patientSexCheckBox";
            this.patientSexCheckBox.UseVisualStyleBackColor = true;
            this.patientSexCheckBox.CheckedChanged += new System.EventHandler(this.patientSexCheckBox_CheckedChanged);
            // 
            // patientIDCheckBox
            // 
            resources.ApplyResources(this.patientIDCheckBox, "patientIDCheckBox");
            this.patientIDCheckBox.Checked = true;
            this.patientIDCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.patientIDCheckBox.Name = "patientIDCheckBox";
            this.patientIDCheckBox.UseVisualStyleBackColor = true;
            this.patientIDCheckBox.CheckedChanged += new System.EventHandler(this.patientIDCheckBox_CheckedChanged);
            // 
            // patientNameCheckBox
            // 
            resources.ApplyResources(this.patientNameCheckBox, "patientNameCheckBox");
            this.patientNameCheckBox.Checked = true;
            this.patientNameCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.patientNameCheckBox.Name = "patientNameCheckBox";
            this.patientNameCheckBox.UseVisualStyleBackColor = true;
            this.patientNameCheckBox.CheckedChanged += new System.EventHandler(this.patientNameCheckBox_CheckedChanged);
            // 
            // origAccNumTextBox
            // 
            resources.ApplyResources(this.origAccNumTextBox, "origAccNumTextBox");
            this.origAccNumTextBox.Name = "origAccNumTextBox";
            this.origAccNumTextBox.ReadOnly = true;
            // 
            // origStudyDescTextBox
            // 
            resources.ApplyResources(this.origStudyDescTextBox, "origStudyDescTextBox");
            this.origStudyDescTextBox.Name = "origStudyDescTextBox";
            this.origStudyDescTextBox.ReadOnly = true;
            // 
            // origPatientSexTextBox
            // 
            this.origPatientSexTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            resources.ApplyResources(this.origPatientSexTextBox, "origPatientSexTextBox");
            this.origPatientSexTextBox.Name = "origPatientSexTextBox";
            this.origPatientSexTextBox.ReadOnly = true;
            // 
            // origPatientIDTextBox
            // 
            resources.ApplyResources(this.origPatientIDTextBox, "origPatientIDTextBox");
            this.origPatientIDTextBox.Name = "origPatientIDTextBox";
            this.origPatientIDTextBox.ReadOnly = true;
            // 
            // origPatientNameTextBox
            // 
            resources.ApplyResources(this.origPatientNameTextBox, "origPatientNameTextBox");
            this.origPatientNameTextBox.Name = "origPatientNameTextBox";
            this.origPatientNameTextBox.ReadOnly = true;
            // 
            // accNumLabel
            // 
            resources.ApplyResources(this.accNumLabel, "accNumLabel");
            this.accNumLabel.Name = "accNumLabel";
            // 
            // studyDescLabel
            // 
            resources.ApplyResources(this.studyDescLabel, "studyDescLabel");
            this.studyDescLabel.Name = "studyDescLabel";
            // 
            // studyDateLabel
            // 
            resources.ApplyResources(this.studyDateLabel, "studyDateLabel");
            this.studyDateLabel.Name = "studyDateLabel";
            // 
            // patientDOBLabel
            // 
            resources.ApplyResources(this.patientDOBLabel, "patientDOBLabel");
            this.patientDOBLabel.Name = "patientDOBLabel";
            // 
            // patientIDLabel
            // 
            resources.ApplyResources(this.patientIDLabel, "patientIDLabel");
            this.patientIDLabel.Name = "patientIDLabel";
            // 
            // patientNameLabel
            // 
            resources.ApplyResources(this.patientNameLabel, "patientNameLabel");
            this.patientNameLabel.Name = "patientNameLabel";
            // 
            // validToolTip
            // 
            this.validToolTip.AutoPopDelay = 5000;
            this.validToolTip.InitialDelay = 100;
            this.validToolTip.ReshowDelay = 100;
            this.validToolTip.ToolTipTitle = "Valid Values";
            // 
            // dicomNameToolTip
            // 
            this.dicomNameToolTip.AutomaticDelay = 100;
            this.dicomNameToolTip.AutoPopDelay = 5000;
            this.dicomNameToolTip.InitialDelay = 100;
            this.dicomNameToolTip.ReshowDelay = 20;
            this.dicomNameToolTip.ToolTipTitle = "DICOM Format for a Persons\'s Name";
            // 
            // origStudyDateTextBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.attributePanel);
            this.Controls.Add(this.helperLabel2);
            this.Controls.Add(this.helperLabel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.tabControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "origStudyDateTextBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AttributeForm_FormClosing);
            this.Load += new System.EventHandler(this.AttributeForm_Load);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.attributePanel.ResumeLayout(false);
            this.attributePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Fields

        private System.ComponentModel.IContainer components;
        private DateTimeFormatInfo dtInfo = DateTimeFormatInfo.CurrentInfo;
        private TabControl tabControl;
        private ToolStrip toolStrip;
        private ToolStripButton previousToolStripButton;
        private ToolStripLabel studyToolStripLabel;
        private ToolStripButton nextToolStripButton;
        private ToolStripButton firstToolStripButton;
        private ToolStripButton lastToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton cancelToolStripButton;
        private ToolStripButton exportToolStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private Label helperLabel;
        private Label helperLabel2;
        private CheckBox applyAllCheckBox;
        private Panel attributePanel;
        private Label accNumLabel;
        private Label studyDescLabel;
        private Label studyDateLabel;
        private Label patientIDLabel;
        private Label patientNameLabel;
        /// <summary>
        /// Starts true, matching the designer default of saveOrigAttrCheckbox. It changes only
        /// through that box's CheckedChanged handler.
        /// </summary>
        private bool saveOriginalAttributes = true;
        private TextBox origAccNumTextBox;
        private TextBox origStudyDescTextBox;
        private TextBox origPatientSexTextBox;
        private TextBox origPatientIDTextBox;
        private TextBox origPatientNameTextBox;
        private CheckBox accNumCheckBox;
        private CheckBox studyDescCheckBox;
        private CheckBox studyDateCheckBox;
        private CheckBox patientDOBCheckBox;
        private CheckBox patientSexCheckBox;
        private CheckBox patientIDCheckBox;
        private CheckBox patientNameCheckBox;
        private TextBox newAccNumTextBox;
        private TextBox newStudyDescTextBox;
        private TextBox newPatientIDTextBox;
        private TextBox newPatientNameTextBox;
        private CheckBox allCheckBox;
        private Label origAttributesLabel;
        private Label newAttributesLabel;
        private Label patientDOBLabel;
        private Label patientSexLabel;
        private CheckBox saveOrigAttrCheckbox;
        private ToolTip validToolTip;
        private GroupBox seperatorGroupBox;
        private ToolTip dicomNameToolTip;
        private ComboBox newPatientSexComboBox;
        private DateTimePicker newPatientDOBDatePicker;
        private DateTimePicker newStudyDatePicker;
        private TextBox origPatientDOBTextBox;
        private TextBox origStudyDateTB;
        private CheckBox useLocationSettingsCheckBox;

        /// <summary>
        /// Read by UpdateNavigation. All three start true, so navigation and export are not blocked
        /// until something clears one of them.
        /// </summary>
        private bool patientDOBValid = true;
        private bool patientSexValid = true;
        private bool studyDateValid = true;

        private DateTime minDate = new DateTime(1753, 1, 1);
        private DateTime maxDate = DateTime.MaxValue;

        #endregion

    }
}
