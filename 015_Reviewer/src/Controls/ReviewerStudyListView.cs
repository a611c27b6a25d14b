/*
 * Shows studies as list rows whose set of columns the user picks from a context menu. The designer
 * part creates fifteen columns. The constructor copies all of them into masterColumnList, then
 * trims Columns to eight defaults. Each checkable menu item mirrors whether its column is in
 * Columns: toggling it adds or removes that column and rebuilds every row through refreshDisplay.
 * refreshDisplay recreates each row from the ReviewerStudy kept in the row's Tag. AddStudy and
 * RemoveStudy may be called from any thread; they move the call onto the control's thread, match
 * studies by StudyInstanceUID, and raise StudyAdded or StudyRemoved.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;

using Reviewer.Controls;
using Reviewer.Common.IOD;
using Reviewer.Formatting;
using Reviewer.Localization;
using Reviewer.Common;
using Reviewer.Configuration;



namespace Reviewer.Controls {
    public partial class ReviewerStudyListView : ReviewerListView {
        #region IoC Constructors
        /// <summary>
        /// Handlers are wired only after InitializeComponent, because the menu-item fields are null
        /// until it runs. The master list is filled while Columns still holds all fifteen designer
        /// columns. Running loadDefaultColumns first would leave only the eight defaults to copy.
        /// </summary>
        public ReviewerStudyListView() {
            InitializeComponent();

            //Context Menu Event assignments
            this.patientNameStripMenuItem.CheckedChanged += new System.EventHandler(this.patientNameStripMenuItem_CheckedChanged);
            this.patientDOBToolStripMenuItem.CheckedChanged += new System.EventHandler(this.patientDOBToolStripMenuItem_CheckedChanged);
            this.patientIdToolStripMenuItem.CheckedChanged += new System.EventHandler(this.patientIdToolStripMenuItem_CheckedChanged);
            this.patientSexToolStripMenuItem.CheckedChanged += new System.EventHandler(this.patientSexToolStripMenuItem_CheckedChanged);
            this.studyDateToolStripMenuItem.CheckedChanged += new System.EventHandler(this.studyDateToolStripMenuItem_CheckedChanged);
            this.studyDescToolStripMenuItem.CheckedChanged += new System.EventHandler(this.studyDescToolStripMenuItem_CheckedChanged);
            this.studyIdToolStripMenuItem.CheckedChanged += new System.EventHandler(this.studyIdToolStripMenuItem_CheckedChanged);
            this.studyImageCountToolStripMenuItem.CheckedChanged += new System.EventHandler(this.studyImageCountToolStripMenuItem_CheckedChanged);
            this.sizeToolStripMenuItem.CheckedChanged += new System.EventHandler(this.sizeToolStripMenuItem_CheckedChanged);
            this.accessionToolStripMenuItem.CheckedChanged += new System.EventHandler(this.accessionToolStripMenuItem_CheckedChanged);
            this.reportsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.reportsToolStripMenuItem_CheckedChanged);
            this.psToolStripMenuItem.CheckedChanged += new System.EventHandler(this.psToolStripMenuItem_CheckedChanged);
            this.referingPhystoolStripMenuItem.CheckedChanged += new System.EventHandler(this.referingPhystoolStripMenuItem_CheckedChanged);
            this.studyTimeToolStripMenuItem.CheckedChanged += new System.EventHandler(this.studyTimeToolStripMenuItem_CheckedChanged);
            this.autoSizeToolStripMenuItem.Click += new System.EventHandler(this.autoSizeToolStripMenuItem_Click);
            this.defaultToolStripMenuItem.Click += new System.EventHandler(this.defaultToolStripMenuItem_Click);
            // A settings change only re-syncs the check marks; it adds and removes no columns and
            // rebuilds no rows.
            this.SettingsChanged += new SettingsChangedEventHandler(ReviewerStudyListView_SettingsChanged);
            // This keeps the hidden first column, which holds the item's own empty text, at zero
            // width whenever a column is resized.
            this.ColumnWidthChanged += new ColumnWidthChangedEventHandler(ReviewerStudyListView_ColumnWidthChanged);
            
            //save off all the columns to the master list
            foreach (ColumnHeader column in this.Columns) {
                // Columns added or removed later through the menu are always taken from these same
                // ColumnHeader instances, never recreated.
                this.masterColumnList.Add(column);
            }

            //load up the deafult columns
            loadDefaultColumns();
            // The CheckedChanged handlers are already wired, so setting Checked here can raise
            // them; their Contains guards find each column already present or absent and do
            // nothing.
            updateContextMenu();

        }

        #region Private Methods
        /// <summary>
        /// Builds one row for a study using the columns currently in Columns. The item's own text
        /// stays empty and fills column 0, which is emptyColumn in the default layout. Each
        /// matching column then appends one sub-item, so sub-item k lines up with column k. Example
        /// with defaults: emptyColumn takes the item text, patientIdColumn gets sub-item 1,
        /// patientNameColumn gets sub-item 2, and so on up to accessionNumberColumn at 7.
        /// </summary>
        protected ListViewItem CreateListViewItem(ReviewerStudy study) {
            ListViewItem item = new ListViewItem();

            // refreshDisplay, AddStudy and RemoveStudy all cast Tag back to ReviewerStudy, so
            // every row's Tag must hold one.
            item.Tag = study;

            

            // The loop only visits columns in Columns, so hidden columns cost nothing and get no
            // sub-item. emptyColumn matches none of the branches below and adds nothing, because
            // the item text already covers it.
            foreach (ColumnHeader column in this.Columns) {
                if (column == patientNameColumn)
                {
                    if (study.Patient != null)
                    {
                        // With no Patient, an empty sub-item still has to be added, or every later
                        // sub-item would shift one column to the left.
                        item.SubItems.Add(Reviewer.Formatting.DicomFormatter.LastFirstMiddleNameFormat(study.Patient.GetPatientsName()));
                    }
                    else
                    {
                        item.SubItems.Add(String.Empty);
                    }

                }

                // When the study has no Patient, an empty sub-item is added for this column, as
                // the name, ID and sex columns also do.
                if (column == patientBirthdateColumn)
                {
                    if (study.Patient != null)
                    {
                        if (study.Patient.PatientsBirthDate != null && study.Patient.PatientsBirthDate.Count > 0)
                        {
                            // Only the first birth-date value is used, and only its Start. The
                            // text uses the short date pattern from LocalizationHelper.dtfi, and
                            // the Tag keeps the unformatted DateTime.
                            item.SubItems.Add(study.Patient.PatientsBirthDate[0].Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern)).Tag = study.Patient.PatientsBirthDate[0].Start.ToDateTime();
                        }
                        else
                        {
                            // A missing date is tagged DateTime.MinValue rather than left null, so
                            // the Tag of every date cell holds a DateTime.
                            item.SubItems.Add(String.Empty).Tag = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        item.SubItems.Add(String.Empty).Tag = DateTime.MinValue;
                    }
                }

                if (column == patientIdColumn)
                {
                    if (study.Patient != null)
                    {
                        item.SubItems.Add(study.Patient.GetPatientID());
                    }
                    else
                    {
                        item.SubItems.Add(String.Empty);
                    }
                }

                if (column == patientSexColumn)
                {
                    if (study.Patient != null)
                    {
                        item.SubItems.Add(study.Patient.GetPatientsSex());
                    }
                    else
                    {
                        item.SubItems.Add(String.Empty);
                    }
                }

                if (column == studyDateColumn) {
                    // A null or empty StudyDate list produces empty text with a DateTime.MinValue
                    // tag, the same as a missing birth date.
                    if (study.StudyDate != null && study.StudyDate.Count > 0) {
                        item.SubItems.Add(study.StudyDate[0].Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern)).Tag = study.StudyDate[0].Start.ToDateTime();
                    }
                    else {
                        item.SubItems.Add(String.Empty).Tag = DateTime.MinValue;
                    }
                }

                if (column == studyDescriptionColumn) {
                    // GetFirst_ accessors take a fallback value; passing String.Empty makes a
                    // missing attribute show as an empty cell.
                    item.SubItems.Add(study.GetFirst_StudyDescription(String.Empty));
                }

                if (column == studyIdColumn) {
                    item.SubItems.Add(study.GetFirst_StudyID(String.Empty));
                }

                if (column == studyImageCountColumn) {
                    // Text and Tag come from two separate GetNumberOfInstances calls: the text is
                    // the count as a string, and the Tag is the count itself.
                    item.SubItems.Add(study.GetNumberOfInstances().ToString()).Tag = study.GetNumberOfInstances();
                }

                if (column == sizeColumn)
                {
                    // The text is GetSize() passed through FormatBytes with 2 as its second
                    // argument. The Tag keeps the raw value GetSize returned.
                    item.SubItems.Add(Reviewer.Formatting.StringHelper.FormatBytes(study.GetSize(),2)).Tag = study.GetSize();
                }

                if (column == accessionNumberColumn) {
                    item.SubItems.Add(study.GetFirst_AccessionNumber(String.Empty));
                }

                if (column == reportsColumn) {
                    // The column shows how many structured reports GetStructuredReports returns,
                    // and the Tag holds that same count as an int.
                    item.SubItems.Add(study.GetStructuredReports().Count.ToString()).Tag = study.GetStructuredReports().Count;
                }

                if (column == presentationStatesColumn) {
                    item.SubItems.Add(study.GetPresentationStates().Count.ToString()).Tag = study.GetPresentationStates().Count;
                }

                if (column == referringPhysColumn) {
                    // A fresh PersonName is the fallback when the study has no referring
                    // physician, so ToString is called on that default object instead of on null.
                    item.SubItems.Add((study.GetFirst_ReferringPhysiciansName(new PersonName())).ToString());
                }

                if (column == studyTimeColumn) {
                    //
                    // The Study Time attribute of the study is shown, if present.
                    //
                    if (study.StudyTime != null && study.StudyTime.Count > 0) {
                        // Display text comes from DicomFormatter.FormatTime, while the Tag
                        // converts the first value's Start to a DateTime. The two can differ in
                        // form, but both describe the same value.
                        item.SubItems.Add(DicomFormatter.FormatTime(study.StudyTime[0])).Tag = study.StudyTime[0].Start.ToDateTime();
                    }
                    else {
                        item.SubItems.Add(string.Empty).Tag = DateTime.MinValue;
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Resets Columns to exactly eight defaults, with emptyColumn first so that the row text
        /// lines up. Any columns the user added drop out. Rows are not rebuilt here, so a caller
        /// holding rows must call refreshDisplay, as the default menu item does.
        /// </summary>
        private void loadDefaultColumns() {
            //re-set the set of columns to the default ones
            this.Columns.Clear();
            this.Columns.Add(emptyColumn);
            this.Columns.Add(patientIdColumn);
            this.Columns.Add(patientNameColumn);
            this.Columns.Add(patientBirthdateColumn);
            this.Columns.Add(patientSexColumn);
            this.Columns.Add(studyDateColumn);
            this.Columns.Add(studyDescriptionColumn);
            this.Columns.Add(accessionNumberColumn);

            updateContextMenu();
        }

        /// <summary>
        /// Check marks are derived only from Columns, never stored separately. When an assignment
        /// changes an item's state, its handler runs, finds the column already present or absent,
        /// and skips the add or remove and the rebuild.
        /// </summary>
        private void updateContextMenu() {
            //update the context menu based on what columns are present
            this.patientNameStripMenuItem.Checked = this.Columns.Contains(this.patientNameColumn);
            this.patientDOBToolStripMenuItem.Checked = this.Columns.Contains(this.patientBirthdateColumn);
            this.patientIdToolStripMenuItem.Checked = this.Columns.Contains(this.patientIdColumn);
            this.patientSexToolStripMenuItem.Checked = this.Columns.Contains(this.patientSexColumn);

            this.studyDateToolStripMenuItem.Checked = this.Columns.Contains(this.studyDateColumn);
            this.studyDescToolStripMenuItem.Checked = this.Columns.Contains(this.studyDescriptionColumn);
            this.studyIdToolStripMenuItem.Checked = this.Columns.Contains(this.studyIdColumn);
            this.sizeToolStripMenuItem.Checked = this.Columns.Contains(this.sizeColumn);
            this.accessionToolStripMenuItem.Checked = this.Columns.Contains(this.accessionNumberColumn);
            this.reportsToolStripMenuItem.Checked = this.Columns.Contains(this.reportsColumn);
            this.psToolStripMenuItem.Checked = this.Columns.Contains(this.presentationStatesColumn);
            this.referingPhystoolStripMenuItem.Checked = this.Columns.Contains(this.referringPhysColumn);
            this.studyTimeToolStripMenuItem.Checked = this.Columns.Contains(this.studyTimeColumn);
            this.studyImageCountToolStripMenuItem.Checked = this.Columns.Contains(this.studyImageCountColumn);
        }

        /// <summary>
        /// Rows must be rebuilt after any column change, because each row's sub-items were laid out
        /// for the column set in place when it was created.
        /// </summary>
        private void refreshDisplay() {
            //refresh the set of study list views

            //keep a list of the studies which exist right now
            List<ReviewerStudy> studies = new List<ReviewerStudy>();
            // Studies are read from the Tags before Items.Clear, since clearing discards the items
            // and the only references to their studies.
            foreach (ListViewItem item in this.Items) {
                studies.Add((ReviewerStudy)item.Tag);
            }

            //clear out the display
            this.Items.Clear();

            //now add back the studies
            foreach (ReviewerStudy study in studies) {
                // Rows come back in their previous order. Items.Add is used directly rather than
                // AddStudy, so no StudyAdded events fire during a rebuild.
                this.Items.Add(CreateListViewItem(study));
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The resized column is matched by header Text rather than by reference, so resizing any
        /// column whose text equals emptyColumn's also resets emptyColumn to zero.
        /// </summary>
        void ReviewerStudyListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e) {
            //if the empty column grows, keep it at zero
            if (this.Columns[e.ColumnIndex].Text == this.emptyColumn.Text && this.emptyColumn.Width != 0) {
                this.emptyColumn.Width = 0;
            }
        }

        void ReviewerStudyListView_SettingsChanged() {
            //when the settings change, update the context menu
            this.updateContextMenu();
        }

        /// <summary>
        /// With rows present, widths fit the cell contents. With no rows there is no content to
        /// measure, so widths fit the header text.
        /// </summary>
        private void autoSizeToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.Items.Count > 0) {
                this.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            else {
                this.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }


        /// <summary>
        /// Rows are rebuilt after the reset because removed or reordered columns would otherwise
        /// leave sub-items under the wrong headers. Auto-sizing runs last so it measures the
        /// rebuilt rows.
        /// </summary>
        private void defaultToolStripMenuItem_Click(object sender, EventArgs e) {
            //load up the default columns
            this.loadDefaultColumns();
            this.refreshDisplay();
            //autosize them
            this.autoSizeToolStripMenuItem_Click(sender, e);

        }

        /// <summary>
        /// All column toggles follow this pattern. On check, the column is appended at the end,
        /// sized, and every row is rebuilt, because existing rows have no sub-item for it. On
        /// uncheck, the column is removed and the rows are rebuilt. The Contains guards stop
        /// duplicates when Checked is set from updateContextMenu.
        /// </summary>
        private void psToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.psToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.presentationStatesColumn)) {
                    this.Columns.Add(this.presentationStatesColumn);
                    this.UpdateColumnWidth(presentationStatesColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.presentationStatesColumn)) {
                    this.Columns.Remove(this.presentationStatesColumn);
                    this.refreshDisplay();
                }
            }
        }

        /// <summary>
        /// The reports column is appended at the end of Columns, so its sub-item is the last one in
        /// each rebuilt row.
        /// </summary>
        private void reportsToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.reportsToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.reportsColumn)) {
                    this.Columns.Add(this.reportsColumn);
                    this.UpdateColumnWidth(reportsColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.reportsColumn)) {
                    this.Columns.Remove(this.reportsColumn);
                    this.refreshDisplay();
                }
            }
        }

        private void accessionToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.accessionToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.accessionNumberColumn)) {
                    this.Columns.Add(this.accessionNumberColumn);
                    this.UpdateColumnWidth(accessionNumberColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.accessionNumberColumn)) {
                    this.Columns.Remove(this.accessionNumberColumn);
                    this.refreshDisplay();
                }
            }
        }

        /// <summary>
        /// The image-count column is not among the defaults, so it only appears after the user
        /// checks this item.
        /// </summary>
        private void studyImageCountToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.studyImageCountToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.studyImageCountColumn)) {
                    this.Columns.Add(this.studyImageCountColumn);
                    this.UpdateColumnWidth(studyImageCountColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.studyImageCountColumn)) {
                    this.Columns.Remove(this.studyImageCountColumn);
                    this.refreshDisplay();
                }
            }
        }

        /// <summary>
        /// On uncheck the rows are rebuilt as well; otherwise each row would keep the size sub-item
        /// and later sub-items would sit under the wrong headers.
        /// </summary>
        private void sizeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.sizeToolStripMenuItem.Checked)
            {
                if (!this.Columns.Contains(this.sizeColumn))
                {
                    this.Columns.Add(this.sizeColumn);
                    this.UpdateColumnWidth(sizeColumn);
                    this.refreshDisplay();
                }
            }
            else
            {
                if (this.Columns.Contains(this.sizeColumn))
                {
                    this.Columns.Remove(this.sizeColumn);
                    this.refreshDisplay();
                }
            }
        }

        private void studyIdToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.studyIdToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.studyIdColumn)) {
                    this.Columns.Add(this.studyIdColumn);
                    this.UpdateColumnWidth(studyIdColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.studyIdColumn)) {
                    this.Columns.Remove(this.studyIdColumn);
                    this.refreshDisplay();
                }
            }
        }

        private void studyDescToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.studyDescToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.studyDescriptionColumn)) {
                    this.Columns.Add(this.studyDescriptionColumn);
                    this.UpdateColumnWidth(studyDescriptionColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.studyDescriptionColumn)) {
                    this.Columns.Remove(this.studyDescriptionColumn);
                    this.refreshDisplay();
                }
            }
        }

        private void studyDateToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.studyDateToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.studyDateColumn))
                {
                    this.Columns.Add(this.studyDateColumn);
                    this.UpdateColumnWidth(studyDateColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.studyDateColumn)) {
                    this.Columns.Remove(this.studyDateColumn);
                    this.refreshDisplay();
                }
            }
        }

        /// <summary>
        /// Patient ID is a default column. Unchecking it and checking it again moves it from second
        /// place to the end of Columns.
        /// </summary>
        private void patientIdToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.patientIdToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.patientIdColumn)) {
                    this.Columns.Add(this.patientIdColumn);
                    this.UpdateColumnWidth(patientIdColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.patientIdColumn)) {
                    this.Columns.Remove(this.patientIdColumn);
                    this.refreshDisplay();
                }
            }
        }

        private void patientSexToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.patientSexToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.patientSexColumn)) {
                    this.Columns.Add(this.patientSexColumn);
                    this.UpdateColumnWidth(patientSexColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.patientSexColumn)) {
                    this.Columns.Remove(this.patientSexColumn);
                    this.refreshDisplay();
                }
            }
        }

        private void patientNameStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.patientNameStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.patientNameColumn)) {
                    this.Columns.Add(this.patientNameColumn);
                    this.UpdateColumnWidth(patientNameColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.patientNameColumn)) {
                    this.Columns.Remove(this.patientNameColumn);
                    this.refreshDisplay();
                }
            }
        }

        private void patientDOBToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.patientDOBToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.patientBirthdateColumn)) {
                    this.Columns.Add(this.patientBirthdateColumn);
                    this.UpdateColumnWidth(patientBirthdateColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.patientBirthdateColumn)) {
                    this.Columns.Remove(this.patientBirthdateColumn);
                    this.refreshDisplay();
                }
            }
        }

        /// <summary>
        /// Study time is outside the defaults; like the other columns, it is sized through
        /// UpdateColumnWidth before the rows are rebuilt.
        /// </summary>
        private void studyTimeToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.studyTimeToolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.studyTimeColumn)) {
                    this.Columns.Add(this.studyTimeColumn);
                    this.UpdateColumnWidth(studyTimeColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.studyTimeColumn)) {
                    this.Columns.Remove(this.studyTimeColumn);
                    this.refreshDisplay();
                }
            }
        }

        /// <summary>
        /// The referring physician column shows the PersonName text produced in CreateListViewItem,
        /// which is never empty-string based because a default PersonName stands in.
        /// </summary>
        private void referingPhystoolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            if (this.referingPhystoolStripMenuItem.Checked) {
                if (!this.Columns.Contains(this.referringPhysColumn)) {
                    this.Columns.Add(this.referringPhysColumn);
                    this.UpdateColumnWidth(referringPhysColumn);
                    this.refreshDisplay();
                }
            }
            else {
                if (this.Columns.Contains(this.referringPhysColumn)) {
                    this.Columns.Remove(this.referringPhysColumn);
                    this.refreshDisplay();
                }
            }
        }
        #endregion
        #endregion

        #region Public Interface
        /// <summary>
        /// Returns the row index of the study. When a study with the same StudyInstanceUID is
        /// already listed, its existing index is returned and no new row is added. From another
        /// thread, the call is re-run on the control's thread.
        /// </summary>
        public int AddStudy(ReviewerStudy study) {
            if (this.InvokeRequired) {
                // Invoke blocks until AddStudy has run on the control's thread, and its boxed
                // result is cast back to int.
                return (int)this.Invoke(new addStudyDelegate(AddStudy), study);
            }
            foreach (ListViewItem item in this.Items) {
                // Duplicates are found by a linear scan comparing StudyInstanceUID with ==. Adding
                // an existing study raises no StudyAdded event.
                if(((ReviewerStudy)item.Tag).StudyInstanceUID==study.StudyInstanceUID) {
                    //already exists, return the index
                    return item.Index;
                }
            }


            // The row is built from the columns showing right now; later column changes rebuild it
            // through refreshDisplay.
            ListViewItem newStudyItem = CreateListViewItem(study);
            this.Items.Add(newStudyItem);
            // fire the study added event
            OnStudyAdded();            
            // Index is read after the add, so it gives the position the new row actually took.
            return newStudyItem.Index;
        }

        /// <summary>
        /// Removes the first row whose study has the same StudyInstanceUID. If no row matches,
        /// nothing changes and no event fires. Off-thread calls wait on Invoke until the removal
        /// has run.
        /// </summary>
        public void RemoveStudy(ReviewerStudy study) {
            if (this.InvokeRequired) {
                this.Invoke(new removeStudyDelegate(RemoveStudy), study);
                return;
            }
            foreach (ListViewItem item in this.Items) {
                if(((ReviewerStudy)item.Tag).StudyInstanceUID==study.StudyInstanceUID) {
                    this.Items.Remove(item);
                    // fiore the study removed event
                    OnStudyRemoved();                    
                    // Leaving the loop right after Remove stops the foreach from going on over the
                    // Items collection it just changed.
                    break;
                }
            }
        }
          
        /// <summary>
        /// These private delegates exist only so AddStudy and RemoveStudy can pass themselves to
        /// Invoke.
        /// </summary>
        private delegate int addStudyDelegate(ReviewerStudy study);
        private delegate void removeStudyDelegate(ReviewerStudy study);
        public delegate void StudyAddedEventHandler();
        public delegate void StudyRemovedEventHandler();
        /// <summary>
        /// Both events start as null and carry no arguments; listeners must read the list to learn
        /// which study changed.
        /// </summary>
        public event StudyAddedEventHandler StudyAdded = null;
        public event StudyRemovedEventHandler StudyRemoved = null;        
        
        /// <summary>
        /// The null check prevents a NullReferenceException when nobody has subscribed. The method
        /// is public, so code outside this class can also raise the event.
        /// </summary>
        public void OnStudyAdded() {
            if (StudyAdded != null) {
                this.StudyAdded();
            }
        }

        /// <summary>
        /// Raised only after a matching row was actually removed, never for a study that was not
        /// listed.
        /// </summary>
        public void OnStudyRemoved() {
            if (StudyRemoved != null) {
                this.StudyRemoved();
            }
        }
        #endregion
     
    }
}
