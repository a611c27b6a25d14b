/*
 * A search panel that collects patient and study criteria and turns them into a QueryParameters
 * object when GetQueryParameters is called. Each of the two date range combo boxes drives a pair
 * of from/to date pickers. Choosing a preset fills the pickers, while a user edit to a picker
 * switches its combo box to the custom entry. Two flags tell user edits apart from the handlers'
 * own value changes. Pressing Enter raises EnterKeyPressed, ApplySettings and GetSettings copy the
 * field values to and from DicomSearchPanelSettings, and the Clear All button restores the
 * defaults the constructor sets.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using Reviewer.Common;
using Reviewer.Localization;

namespace Reviewer.Controls
{
    public partial class DicomSearchPanel : UserControl
    {
        #region Event Handlers
        /// <summary>
        /// The sender passed through is the text box, combo box or date picker in which Enter was
        /// typed, not the panel itself.
        /// </summary>
        public delegate void EnterKeyPressedEventHandler(object sender, KeyPressEventArgs e);
        #endregion

        #region Public Events
        /// <summary>
        /// Raised when the user hits enter in a field
        /// </summary>
        public event EnterKeyPressedEventHandler EnterKeyPressed;
        #endregion
        #region Constructors
        /// <summary>
        ///	Creates the search panel and fills the date range lists.
        /// </summary>
        public DicomSearchPanel()
        {
            // InitializeComponent must run first because it creates the combo boxes and wires
            // their SelectedIndexChanged handlers. Each SelectedIndex assignment below therefore
            // already runs the matching range handler. The item order matters: index 5 is All
            // Dates and index 0 is Today, and every later comparison matches items by their
            // localized text.
            InitializeComponent();
            patientDateRangeComboBox.Items.Clear();
            patientDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeToday"));
            patientDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeYesturday"));
            patientDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastWeek"));
            patientDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastMonth"));
            patientDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastYear"));
            patientDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeAllDates"));
            patientDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeCustom"));
            // Selecting All Dates disables both patient pickers, so by default no birth date
            // filter is sent.
            patientDateRangeComboBox.SelectedIndex = 5;
            studyDateRangeComboBox.Items.Clear();
            studyDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeToday"));
            studyDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeYesturday"));
            studyDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastWeek"));
            studyDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastMonth"));
            studyDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastYear"));
            studyDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeAllDates"));
            studyDateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeCustom"));
            // Selecting Today makes the handler set both study pickers to today, so by default the
            // study date filter covers the current day only.
            studyDateRangeComboBox.SelectedIndex = 0;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Each date filter is added as a single range item unless its combo box shows All Dates.
        /// For example, with Last Week the range runs from today minus 7 days to today. Each text
        /// field is sent trimmed and only when it is not blank, so a field holding just spaces adds
        /// no criterion.
        /// </summary>
        public QueryParameters GetQueryParameters()
        {
            QueryParameters parms = new QueryParameters();

            // Are we querying PATIENT BIRTH DATE
            if (patientDateRangeComboBox.SelectedItem.ToString() != LocalizationHelper.GetString("DateRangeAllDates"))
            {
                // Set the count to 1
                parms.PatientsBirthDate.Count = 1;
                // Set up the range
                parms.PatientsBirthDate[0].IsARange = true;
                // Only year, month and day are copied, each cast to short, so the time part of the
                // picker value never reaches the query.
                parms.PatientsBirthDate[0].Start.Year = (short)patientFromDateTimePicker.Value.Year;
                parms.PatientsBirthDate[0].Start.Month = (short)patientFromDateTimePicker.Value.Month;
                parms.PatientsBirthDate[0].Start.Day = (short)patientFromDateTimePicker.Value.Day;
                parms.PatientsBirthDate[0].End.Year = (short)patientToDateTimePicker.Value.Year;
                parms.PatientsBirthDate[0].End.Month = (short)patientToDateTimePicker.Value.Month;
                parms.PatientsBirthDate[0].End.Day = (short)patientToDateTimePicker.Value.Day;
            }

            if (patientIdTextBox.Text.Trim().Length > 0)
            {
                // The trimmed text is wrapped with the DicomTag.PatientID tag. The other text
                // fields below follow the same pattern, each with its own tag.
                parms.PatientID = new LO(DicomTag.PatientID, patientIdTextBox.Text.Trim());
            }

            if (studyIdTextBox.Text.Trim().Length > 0)
            {
                parms.StudyID = new SH(DicomTag.StudyID, studyIdTextBox.Text.Trim());
            }

            // Are we querying STUDY DATE
            if (studyDateRangeComboBox.SelectedItem.ToString() != LocalizationHelper.GetString("DateRangeAllDates"))
            {
                // Set the count to 1
                parms.StudyDate.Count = 1;
                // Set up the range
                parms.StudyDate[0].IsARange = true;
                parms.StudyDate[0].Start.Year = (short)studyFromDateTimePicker.Value.Year;
                parms.StudyDate[0].Start.Month = (short)studyFromDateTimePicker.Value.Month;
                parms.StudyDate[0].Start.Day = (short)studyFromDateTimePicker.Value.Day;
                parms.StudyDate[0].End.Year = (short)studyToDateTimePicker.Value.Year;
                parms.StudyDate[0].End.Month = (short)studyToDateTimePicker.Value.Month;
                parms.StudyDate[0].End.Day = (short)studyToDateTimePicker.Value.Day;
            }

            if (accessionTextBox.Text.Trim().Length > 0)
            {
                parms.AccessionNumber = new SH(DicomTag.AccessionNumber, accessionTextBox.Text.Trim());
            }

            if (patientNameTextBox.Text.Trim().Length > 0)
            {
                PersonName pn = new PersonName();
                // The trimmed name text is handed to PersonName.ReadData for parsing rather than
                // being stored as a raw string.
                pn.ReadData(patientNameTextBox.Text.Trim());
                parms.PatientsName = new PN(DicomTag.PatientName, pn);
            }

            if (studyDescTextBox.Text.Trim().Length > 0)
            {
                parms.StudyDescription = new LO(DicomTag.StudyDescription, studyDescTextBox.Text.Trim());
            }

            if (modalityTextBox.Text.Trim().Length > 0)
            {
                parms.ModalitiesInStudy = new CS(DicomTag.ModalitiesInStudy, modalityTextBox.Text.Trim());
            }

            return parms;
        }
        #endregion

        #region User interface event handlers

        /// <summary>
        /// The flag is cleared first because the Value assignments below raise ValueChanged. With
        /// the flag false, those handlers leave the combo box alone instead of switching it to
        /// Custom. The presets work as follows: Today and Yesterday set both pickers to one day,
        /// while Last Week, Last Month and Last Year run from the computed start date to today.
        /// </summary>
        private void patientDateRangeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // set to false so date picker dates don't get changed.
            manualPatientDateChange = false;

            DateTime futureDate;
            if (patientDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeToday"))
            {
                patientFromDateTimePicker.Enabled = true;
                patientToDateTimePicker.Enabled = true;
                patientFromDateTimePicker.Value = DateTime.Today;
                patientToDateTimePicker.Value = DateTime.Today;
            }
            else if (patientDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeAllDates"))
            {
                patientFromDateTimePicker.Enabled = true;
                patientToDateTimePicker.Enabled = true;
                // For All Dates the pickers end up disabled and keep their previous values, which
                // GetQueryParameters then ignores.
                patientFromDateTimePicker.Enabled = false;
                patientToDateTimePicker.Enabled = false;
            }
            else if (patientDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeYesturday"))
            {
                patientFromDateTimePicker.Enabled = true;
                patientToDateTimePicker.Enabled = true;
                futureDate = DateTime.Today.AddDays(-1);
                patientFromDateTimePicker.Value = futureDate;
                patientToDateTimePicker.Value = futureDate;
            }
            else if (patientDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeLastWeek"))
            {
                patientFromDateTimePicker.Enabled = true;
                patientToDateTimePicker.Enabled = true;
                futureDate = DateTime.Today.AddDays(-7);
                patientFromDateTimePicker.Value = futureDate;
                patientToDateTimePicker.Value = DateTime.Today;
            }
            else if (patientDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeLastMonth"))
            {
                patientFromDateTimePicker.Enabled = true;
                patientToDateTimePicker.Enabled = true;
                // AddMonths keeps the end of the month in range. For example, from the 31st of a
                // month it yields the last day of a shorter previous month.
                futureDate = DateTime.Today.AddMonths(-1);
                patientFromDateTimePicker.Value = futureDate;
                patientToDateTimePicker.Value = DateTime.Today;
            }
            else if (patientDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeLastYear"))
            {
                patientFromDateTimePicker.Enabled = true;
                patientToDateTimePicker.Enabled = true;
                futureDate = DateTime.Today.AddYears(-1);
                patientFromDateTimePicker.Value = futureDate;
                patientToDateTimePicker.Value = DateTime.Today;
            }
            else
            {
                // This branch handles the custom entry. It only re-enables the pickers and keeps
                // the dates the user chose.
                patientFromDateTimePicker.Enabled = true;
                patientToDateTimePicker.Enabled = true;
            }

        }

        /// <summary>
        /// This only acts after a drop-down, key down or key press has set the flag. A user-chosen
        /// start date also becomes the end date, so the range collapses to one day. Setting the end
        /// picker raises its ValueChanged while the flag is still true, and that handler clears the
        /// flag and selects Custom. The two lines after it then repeat both steps with no further
        /// event.
        /// </summary>
        private void patientFromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (manualPatientDateChange)
            {
                patientToDateTimePicker.Value = patientFromDateTimePicker.Value;
                manualPatientDateChange = false;
                patientDateRangeComboBox.SelectedItem = LocalizationHelper.GetString("DateRangeCustom");
            }
        }

        private void patientFromDateTimePicker_DropDown(object sender, EventArgs e)
        {
            // DropDown fires before the user picks a date in the calendar, so the flag is already
            // set when ValueChanged arrives.
            manualPatientDateChange = true;
        }

        private void patientFromDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            manualPatientDateChange = true;
        }

        /// <summary>
        /// Unlike the start picker, a user edit here does not touch the other picker. It only
        /// switches the range to Custom.
        /// </summary>
        private void patientToDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (manualPatientDateChange)
            {
                manualPatientDateChange = false;
                patientDateRangeComboBox.SelectedItem = LocalizationHelper.GetString("DateRangeCustom");
            }
        }

        private void patientToDateTimePicker_DropDown(object sender, EventArgs e)
        {
            manualPatientDateChange = true;
        }

        private void patientToDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            manualPatientDateChange = true;
        }

        /// <summary>
        /// Works the same way as the patient range handler, using the study pickers and the study
        /// flag.
        /// </summary>
        private void studyDateRangeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // set to false so date picker dates don't get changed.
            manualStudyDateChange = false;

            DateTime futureDate;

            if (studyDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeToday"))
            {
                studyFromDateTimePicker.Enabled = true;
                studyToDateTimePicker.Enabled = true;
                studyFromDateTimePicker.Value = DateTime.Today;
                studyToDateTimePicker.Value = DateTime.Today;
            }
            else if (studyDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeAllDates"))
            {
                studyFromDateTimePicker.Enabled = true;
                studyToDateTimePicker.Enabled = true;
                studyFromDateTimePicker.Enabled = false;
                studyToDateTimePicker.Enabled = false;
            }

            else if (studyDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeYesturday"))
            {
                studyFromDateTimePicker.Enabled = true;
                studyToDateTimePicker.Enabled = true;
                futureDate = DateTime.Today.AddDays(-1);
                studyFromDateTimePicker.Value = futureDate;
                studyToDateTimePicker.Value = futureDate;
            }
            else if (studyDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeLastWeek"))
            {
                studyFromDateTimePicker.Enabled = true;
                studyToDateTimePicker.Enabled = true;
                futureDate = DateTime.Today.AddDays(-7);
                studyFromDateTimePicker.Value = futureDate;
                studyToDateTimePicker.Value = DateTime.Today;
            }
            else if (studyDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeLastMonth"))
            {
                studyFromDateTimePicker.Enabled = true;
                studyToDateTimePicker.Enabled = true;
                futureDate = DateTime.Today.AddMonths(-1);
                studyFromDateTimePicker.Value = futureDate;
                studyToDateTimePicker.Value = DateTime.Today;
            }
            else if (studyDateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeLastYear"))
            {
                studyFromDateTimePicker.Enabled = true;
                studyToDateTimePicker.Enabled = true;
                futureDate = DateTime.Today.AddYears(-1);
                studyFromDateTimePicker.Value = futureDate;
                studyToDateTimePicker.Value = DateTime.Today;
            }
            else
            {
                studyFromDateTimePicker.Enabled = true;
                studyToDateTimePicker.Enabled = true;
            }


        }

        /// <summary>
        /// Each flag is true from a user gesture on its pair of pickers (drop-down, key down or a
        /// non-Enter key press) until the next ValueChanged handler on that pair clears it. The
        /// range handlers also clear it.
        /// </summary>
        private bool manualStudyDateChange = false;
        private bool manualPatientDateChange = false;
        /// <summary>
        /// Same logic as the patient start picker: a manual start date is copied to the end picker
        /// and the range switches to Custom.
        /// </summary>
        private void studyFromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (manualStudyDateChange)
            {
                studyToDateTimePicker.Value = studyFromDateTimePicker.Value;
                manualStudyDateChange = false;
                studyDateRangeComboBox.SelectedItem = LocalizationHelper.GetString("DateRangeCustom");
            }
        }

        private void studyFromDateTimePicker_DropDown(object sender, EventArgs e)
        {
            manualStudyDateChange = true;
        }

        private void studyFromDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            manualStudyDateChange = true;
        }

        /// <summary>
        /// Switches the study range to Custom after a manual end date edit, without changing the
        /// start date.
        /// </summary>
        private void studyToDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (manualStudyDateChange)
            {
                manualStudyDateChange = false;
                studyDateRangeComboBox.SelectedItem = LocalizationHelper.GetString("DateRangeCustom");
            }
        }

        private void studyToDateTimePicker_DropDown(object sender, EventArgs e)
        {
            manualStudyDateChange = true;
        }

        private void studyToDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            manualStudyDateChange = true;
        }

        /// <summary>
        /// Shared by the text boxes and both combo boxes. Only Enter is acted on; all other keys
        /// pass through untouched.
        /// </summary>
        private void queryKeyPressEvent(object sender, KeyPressEventArgs e)
        {
            if (checkForEnterKey(sender, e))
            {
                EnterKeyPressed(sender, e);
            }
        }

        /// <summary>
        /// On a date picker, any key other than Enter counts as a manual edit and arms the flag.
        /// Because checkForEnterKey also needs a subscriber, Enter with no subscriber also arms the
        /// flag.
        /// </summary>
        private void patientFromDateTimePicker_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (checkForEnterKey(sender, e))
            {
                EnterKeyPressed(sender, e);
            }
            else
            {
                manualPatientDateChange = true;
            }
        }

        private void patientToDateTimePicker_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (checkForEnterKey(sender, e))
            {
                EnterKeyPressed(sender, e);
            }
            else
            {
                manualPatientDateChange = true;
            }
        }

        private void studyFromDateTimePicker_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (checkForEnterKey(sender, e))
            {
                EnterKeyPressed(sender, e);
            }
            else
            {
                manualStudyDateChange = true;
            }
        }

        private void studyToDateTimePicker_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (checkForEnterKey(sender, e))
            {
                EnterKeyPressed(sender, e);
            }
            else
            {
                manualStudyDateChange = true;
            }
        }

        /// <summary>
        /// Keys.Enter cast to char gives the carriage return character that KeyPress reports for
        /// Enter. Requiring a subscriber here is what lets callers invoke EnterKeyPressed without
        /// their own null check.
        /// </summary>
        private bool checkForEnterKey(object sender, KeyPressEventArgs e)
        {
            return e.KeyChar == (char)Keys.Enter && EnterKeyPressed != null;
        }

        #endregion

        #region Settings Persistence

        /// <summary>
        /// Applies settings to the control.
        /// </summary>
        /// <param name="settings">Settings to apply.</param>
        public void ApplySettings(DicomSearchPanelSettings settings)
        {
            // A null settings object is rejected before any control is touched.
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // The try/finally resumes layout even if an assignment throws. For example, a
            // DateTimePicker throws when given a value outside its MinDate and MaxDate.
            this.SuspendLayout();
            try
            {
                this.patientIdTextBox.Text = settings.PatientId;
                this.patientNameTextBox.Text = settings.PatientName;
                // The range is selected by its localized text before the dates are set. This
                // matters because a preset's handler overwrites the pickers. Only for Custom are
                // the stored dates then written over the handler's result.
                this.patientDateRangeComboBox.SelectedItem = settings.SelectedPatientDateRange;
                if (settings.SelectedPatientDateRange == LocalizationHelper.GetString("DateRangeCustom"))
                {
                    // The end value is assigned after the start value, because a manual-edit flag
                    // still set from earlier would make the start picker copy its value onto the
                    // end picker.
                    this.patientFromDateTimePicker.Value = settings.PatientDateStart;
                    this.patientToDateTimePicker.Value = settings.PatientDateEnd;
                }

                this.studyDateRangeComboBox.SelectedItem = settings.SelectedStudyDateRange;
                if (settings.SelectedStudyDateRange == LocalizationHelper.GetString("DateRangeCustom"))
                {
                    this.studyFromDateTimePicker.Value = settings.StudyDateStart;
                    this.studyToDateTimePicker.Value = settings.StudyDateEnd;
                }

                this.studyIdTextBox.Text = settings.StudyId;
                this.studyDescTextBox.Text = settings.StudyDescription;
                this.modalityTextBox.Text = settings.Modality;
                this.accessionTextBox.Text = settings.AccessionNumber;
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Retrieves the current control settings.
        /// </summary>
        /// <returns>The current control settings.</returns>
        public DicomSearchPanelSettings GetSettings()
        {
            // Text is captured untrimmed and both picker values are stored whatever range is
            // selected. A selected item that is not a string becomes null through the as cast.
            return new DicomSearchPanelSettings
                       {
                           AccessionNumber = this.accessionTextBox.Text,
                           Modality = this.modalityTextBox.Text,
                           PatientDateEnd = this.patientToDateTimePicker.Value,
                           PatientDateStart = this.patientFromDateTimePicker.Value,
                           PatientId = this.patientIdTextBox.Text,
                           PatientName = this.patientNameTextBox.Text,
                           SelectedPatientDateRange = this.patientDateRangeComboBox.SelectedItem as string,
                           SelectedStudyDateRange = this.studyDateRangeComboBox.SelectedItem as string,
                           StudyDateEnd = this.studyToDateTimePicker.Value,
                           StudyDateStart = this.studyFromDateTimePicker.Value,
                           StudyDescription = this.studyDescTextBox.Text,
                           StudyId = this.studyIdTextBox.Text
                       };
        }
        #endregion

        /// <summary>
        /// Restores the same defaults the constructor sets: empty text, all pickers at today,
        /// patient range All Dates and study range Today. The study pickers are set to today
        /// explicitly, because if Today was already selected no SelectedIndexChanged fires to set
        /// them.
        /// </summary>
        private void ClearSettings()
        {
            accessionTextBox.Text = "";
            modalityTextBox.Text = "";
            patientToDateTimePicker.Value = System.DateTime.Today;
            patientFromDateTimePicker.Value = System.DateTime.Today;
            patientIdTextBox.Text = "";
            patientNameTextBox.Text = "";
            patientDateRangeComboBox.SelectedItem = LocalizationHelper.GetString("DateRangeAllDates");
            studyDateRangeComboBox.SelectedItem = LocalizationHelper.GetString("DateRangeToday");
            studyToDateTimePicker.Value = System.DateTime.Today;
            studyFromDateTimePicker.Value = System.DateTime.Today;
            studyDescTextBox.Text = "";
            studyIdTextBox.Text = "";
        }
        /// <summary>
        /// The Clear All button simply delegates to ClearSettings, which does not raise
        /// EnterKeyPressed or start a query.
        /// </summary>
        private void btnClearSettings_Click(object sender, EventArgs e)
        {
            ClearSettings();
        }
    }
}
