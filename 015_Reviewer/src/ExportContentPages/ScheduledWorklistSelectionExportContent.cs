/*
 * Lets the user run a modality worklist query against a configured DICOM peer and pick one
 * returned item for a scheduled export page. The Search button clears the list and starts query on
 * a delegate; query rebuilds the request from the filter controls, and the SCUFind response
 * callback collects pending items into the shared sequences list. On a final success status,
 * loadSequences copies them into the list view. The querying flag and updateDisplay keep Search
 * disabled while a query runs. manualDateChange links the two date pickers to the date-range combo
 * box. Selecting exactly one row enables the parent page's Next button.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Controls;
using Reviewer.Localization;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.SCU;
using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.Sockets;

namespace Reviewer.ExportContentPages
{
    public partial class ScheduledWorklistSelectionExportContent : UserControl
    {
        /// <summary>
        /// Passed as the last SCUFind constructor argument, so every query from this control uses
        /// this one SOP class UID.
        /// </summary>
        private const string ModalityWorklistManagementSop = "1.2.840.10008.5.1.4.31";
        /// <summary>
        /// Configuration key under which the list view's settings are read in the Load handler and
        /// written back in OnHandleDestroyed.
        /// </summary>
        private const string StudyListViewKey = "sch-st";

        /// <summary>
        /// Owning wizard page, whose Next button this control turns on only while a worklist row is
        /// selected.
        /// </summary>
        private ScheduledContainerExportContentPage parentPage;
        /// <summary>
        /// Response messages collected during one query; performQuery clears it before each query,
        /// the response callback adds to it, and loadSequences copies it into the list view.
        /// </summary>
        private System.Collections.ArrayList sequences;
        /// <summary>
        /// Set by KeyDown or DropDown on either picker, so a picker ValueChanged can tell a user
        /// edit from a value set by the date-range combo box, whose handler resets this flag first.
        /// </summary>
        private bool manualDateChange;
        /// <summary>
        /// True from performQuery until queryCallback; updateDisplay reads it to disable Search
        /// while a query runs.
        /// </summary>
        private bool querying;

        /// <summary>
        /// parentPage must be non-null, since the Load handler and clearDicomWorklistListView set
        /// its NextButtonEnabled.
        /// </summary>
        public ScheduledWorklistSelectionExportContent(ScheduledContainerExportContentPage parentPage)
        {
            InitializeComponent();
            this.parentPage = parentPage;
            this.sequences = new System.Collections.ArrayList();
        }

        public Sequence GetSelectedWorklistSequence()
        {
            // The list view is single-select, so this returns null when no row is selected.
            if (dicomWorklistListView.SelectedItems.Count != 1)
            {
                return null;
            }
            // Returns the selected row's Tag cast to Sequence.
            return (Sequence)(dicomWorklistListView.SelectedItems[0].Tag);
        }

        public DicomDeviceConfiguration GetSelectedWorkListPeer()
        {
            // SelectedIndex is -1 when the combo box is empty or has no selection; null tells
            // query to stop without contacting any peer.
            if(worklistComboBox.SelectedIndex < 0)
            {
                return null;
            }
            return (DicomDeviceConfiguration)worklistComboBox.SelectedItem;
        }

        private void populateWorklistComboBox()
        {
            // Only DICOM devices flagged as modality worklist peers are listed, in configuration
            // order.
            foreach (DicomDeviceConfiguration device in ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>())
            {
                if (device.IsModalityWorklist)
                {
                    worklistComboBox.Items.Add(device);
                }
            }

            if (worklistComboBox.Items.Count > 0)
            {
                searchButton.Enabled = true;
                // Selecting index 0 raises worklistComboBox_SelectedIndexChanged, which clears the
                // list and disables Next.
                worklistComboBox.SelectedIndex = 0;
                worklistComboBox.DisplayMember = "Name";
            }
            else
            {
                // With no worklist peers configured, Search stays disabled.
                searchButton.Enabled = false;
            }
        }

        private void performQuery()
        {
            // querying is set before updateDisplay so Search is disabled at once, which blocks a
            // second query from starting over this one.
            querying = true;
            sequences.Clear();
            dicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("Querying");
            dicomWorklistListView.Items.Clear();
            updateDisplay();

            queryDelegate qd = new queryDelegate(query);
            AsyncCallback callback = new AsyncCallback(queryCallback);
            // query runs on a thread-pool thread, and queryCallback runs once it finishes.
            qd.BeginInvoke(callback,this);
        }

        private delegate FindIntermediateResponses queryDelegate();

        /// <summary>
        /// Builds a worklist request in which filled elements restrict matches and empty elements
        /// ask the peer to return that attribute. It sends the request and reports the outcome by
        /// setting the list view's EmptyMsg. Any exception is caught and its message shown as the
        /// EmptyMsg.
        /// </summary>
        private FindIntermediateResponses query()
        {
            DA da = null;
            LO lo = null;
            PN pn = null;
            da = null;
            CS modality = null;
            AE ae = null;

            try
            {
                // Called through BeginInvoke, this re-runs query on the UI thread, so the controls
                // are read and the network exchange runs there while the pool thread waits for the
                // result.
                if (this.InvokeRequired)
                {
                    return (FindIntermediateResponses)Invoke(new queryDelegate(query));
                }
                DicomDeviceConfiguration ddc = GetSelectedWorkListPeer();
                if(ddc == null)
                {
                    return null;
                }
                // The local AE title comes from the general configuration, while the remote host,
                // port and AE title come from the selected device.
                SCUFind finder = new SCUFind(ddc.Host, (ushort)ddc.Port, new TlsConfiguration(), ConfigurationManager.AppConfig.GeneralConfig.AeTitle, ddc.AeTitle,ModalityWorklistManagementSop);
                
                // Each filter below becomes a matching key only when its text box is non-empty;
                // otherwise an empty return key with the same tag is added later.
                if (patientIdTextBox.Text.Length > 0)
                {
                    lo = new LO(new DicomTag(0x00100020), patientIdTextBox.Text);
                }

                // A date filter is sent unless "All Dates" is chosen, even though the pickers
                // still hold today's date for that option.
                if (dateRangeComboBox.SelectedItem.ToString() != LocalizationHelper.GetString("DateRangeAllDates"))
                {
                    da = new DA(new DicomTag(0x00400002));
                    da.Count = 1;
                    // One range value built from the pickers' calendar dates only; "Today" gives a
                    // start and end on the same day.
                    da[0].IsARange = true;
                    da[0].Start.Year = (short)fromDateTimePicker.Value.Year;
                    da[0].Start.Month = (short)fromDateTimePicker.Value.Month;
                    da[0].Start.Day = (short)fromDateTimePicker.Value.Day;
                    da[0].End.Year = (short)toDateTimePicker.Value.Year;
                    da[0].End.Month = (short)toDateTimePicker.Value.Month;
                    da[0].End.Day = (short)toDateTimePicker.Value.Day;
                }

                if (modalityTextBox.Text.Length > 0)
                {
                    modality = new CS(new DicomTag(0x00080060), modalityTextBox.Text);
                }

                if (patientNameTextBox.Text.Length > 0)
                {
                    // The typed name is parsed through PersonName.ReadData instead of being stored
                    // as a raw string.
                    PersonName pName = new PersonName();
                    pName.ReadData(patientNameTextBox.Text);
                    pn = new PN(new DicomTag(0x00100010), pName);
                }

                if (stationAeTitleTextBox.Text.Length > 0)
                {
                    ae = new AE(new DicomTag(0x00400001), stationAeTitleTextBox.Text);
                }

                //create worklist query
                Sequence querySeq = new Sequence();
                // Nested items: workItem goes inside the scheduled procedure step SQ, and each
                // code or reference item goes inside its own SQ, so each SQ carries exactly one
                // item.
                Sequence workItem = new Sequence();
                Sequence scheduledProtocolCodeSeq = new Sequence();
                Sequence requestedProcedureCodeSeq = new Sequence();
                Sequence referencedStudySeq = new Sequence();
                Sequence referencedPatientSeq = new Sequence();

                SQ scheduledProcedureStepSequence = new SQ(new DicomTag(0x00400100));
                SQ scheduledProtocolCodeSequence = new SQ(new DicomTag(0x00400008));
                SQ requestedProcedureCodeSequence = new SQ(new DicomTag(0x00321064));
                SQ referencedStudySequence = new SQ(new DicomTag(0x00081110));
                SQ referencedPatientSequence = new SQ(new DicomTag(0x00081120));

                // This filter-or-empty pattern keeps every tag in the request whether or not the
                // user filled its field.
                if (ae != null)
                {
                    workItem.Add(ae);
                }
                else
                {
                    workItem.Add(new AE(new DicomTag(0x00400001)));
                }
                
                if(da != null)
                {
                    workItem.Add(da);
                }
                else
                {
                    workItem.Add(new DA(new DicomTag(0x00400002)));
                }
                // Time is always sent empty, so only the date range filters by schedule.
                workItem.Add(new TM(new DicomTag(0x00400003)));
                if (modality != null)
                {
                    workItem.Add(modality);
                }
                else
                {
                    workItem.Add(new CS(new DicomTag(0x00080060)));
                }

                workItem.Add(new PN(new DicomTag(0x00400006)));
                workItem.Add(new LO(new DicomTag(0x00400007)));
                workItem.Add(new SH(new DicomTag(0x00400010)));
                workItem.Add(new SH(new DicomTag(0x00400011)));
                workItem.Add(new LO(new DicomTag(0x00400012)));
                workItem.Add(new SH(new DicomTag(0x00400009)));
                workItem.Add(new LO(new DicomTag(0x00321070)));

                scheduledProtocolCodeSeq.Add(new SH(new DicomTag(0x00080100)));
                scheduledProtocolCodeSeq.Add(new LO(new DicomTag(0x00080102)));
                scheduledProtocolCodeSeq.Add(new LO(new DicomTag(0x00080104)));
                scheduledProtocolCodeSequence.AddItem(scheduledProtocolCodeSeq);
                workItem.Add(scheduledProtocolCodeSequence);
                
                // The step item is wrapped only after all its elements, including the protocol
                // code sequence, have been added.
                scheduledProcedureStepSequence.AddItem(workItem);
                querySeq.Add(scheduledProcedureStepSequence);

                querySeq.Add(new SH(new DicomTag(0x00401001)));
                querySeq.Add(new LO(new DicomTag(0x00321060)));

                requestedProcedureCodeSeq.Add(new SH(new DicomTag(0x00080100)));
                requestedProcedureCodeSeq.Add(new LO(new DicomTag(0x00080102)));
                requestedProcedureCodeSeq.Add(new LO(new DicomTag(0x00080104)));
                requestedProcedureCodeSequence.AddItem(requestedProcedureCodeSeq);

                querySeq.Add(requestedProcedureCodeSequence);
                querySeq.Add(new UI(new DicomTag(0x0020000D)));

                referencedStudySeq.Add(new UI(new DicomTag(0x00081150)));
                referencedStudySeq.Add(new UI(new DicomTag(0x00081155)));
                referencedStudySeq.Add(new SH(new DicomTag(0x00401003)));
                referencedStudySeq.Add(new LO(new DicomTag(0x00401004)));
                referencedStudySequence.AddItem(referencedStudySeq);

                querySeq.Add(referencedStudySequence);
                querySeq.Add(new SH(new DicomTag(0x00080050)));

                querySeq.Add(new PN(new DicomTag(0x00321032)));
                querySeq.Add(new PN(new DicomTag(0x00080090)));
                querySeq.Add(new LO(new DicomTag(0x00380010)));
                querySeq.Add(new LO(new DicomTag(0x00380300)));

                referencedPatientSeq.Add(new UI(new DicomTag(0x00081150)));
                referencedPatientSeq.Add(new UI(new DicomTag(0x00081155)));
                referencedPatientSequence.AddItem(referencedPatientSeq);
                querySeq.Add(referencedPatientSequence);


                // Patient name and ID are top-level keys, unlike station AE title, date and
                // modality, which sit inside the step item.
                if (pn != null)
                {
                    querySeq.Add(pn);
                }
                else
                {
                    querySeq.Add(new PN(new DicomTag(0x00100010)));
                }

                if(lo != null)
                {
                    querySeq.Add(lo);
                }
                else
                {
                    querySeq.Add(new LO(new DicomTag(0x00100020)));
                }
                querySeq.Add(new LO(new DicomTag(0x00101000)));
                querySeq.Add(new DA(new DicomTag(0x00100030)));
                querySeq.Add(new CS(new DicomTag(0x00100040)));
                querySeq.Add(new DS(new DicomTag(0x00101030)));
                querySeq.Add(new LO(new DicomTag(0x00403001)));
                querySeq.Add(new LO(new DicomTag(0x00380500)));
                querySeq.Add(new US(new DicomTag(0x001021C0)));
                querySeq.Add(new LO(new DicomTag(0x00102000)));
                querySeq.Add(new LO(new DicomTag(0x00102110)));
                querySeq.Add(new LO(new DicomTag(0x00380050)));
                
                // A single request is added, so the code below reads only the first entry of
                // Responses.
                finder.Requests.Add(querySeq);

                // Called for intermediate and final responses, and either argument may be null.
                // Exceptions inside are swallowed, so a failure here leaves the current EmptyMsg
                // shown.
                finder.ResponseCallBack += (QueryRequest qr, FindResponse response, FindIntermediateResponse ir) =>
                {
                    try
                    {
                        if (ir != null)
                        {
                            // Intermediate messages with status 0x0000, 0xFF00 or 0xFF01 are kept;
                            // others are dropped.
                            switch (ir.Rsp.GetFirst_Status())
                            {
                                case 0x0000:
                                case 0xFF00:
                                case 0xFF01:
                                    sequences.Add(ir.Message);
                                    break;
                            }
                        }
                        // The final response's status picks the EmptyMsg; only the success case
                        // and the default case load the collected items into the list view.
                        if (response != null)
                        {
                            switch (response.Rsp.GetFirst_Status())
                            {
                                // The code ignores the pending statuses 0xFF00 and 0xFF01 on the
                                // final response.
                                case 0xFF00:
                                case 0xFF01:
                                    break;
                                case 0xFE00:
                                    dicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("QueryCancelled"); ;
                                    updateDisplay();
                                    break;
                                case 0xA900:
                                    dicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("SOPClassMismatch");
                                    updateDisplay();
                                    break;
                                case 0xC000:
                                    dicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("ErrorRemoteServerCouldNotProcess");
                                    updateDisplay();
                                    break;
                                case 0xA700:
                                    dicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("ErrorDicomOutOfResources");
                                    updateDisplay();
                                    break;
                                // On success the message is blank when items exist, so the
                                // empty-list text stays hidden behind the rows.
                                case 0x0000:
                                    if (sequences.Count < 1)
                                    {
                                        dicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("QueryCompleteNoResults");
                                    }
                                    else
                                    {
                                        dicomWorklistListView.EmptyMsg = string.Empty;
                                    }
                                    loadSequences();
                                    updateDisplay();
                                    break;
                                // Unlisted statuses are shown in uppercase hex without leading
                                // zeros, e.g. 0x0122 becomes "122", and any collected items are
                                // still loaded.
                                default:
                                    dicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("DicomError0FromRemoteHost", response.Rsp.GetFirst_Status().ToString("X"));
                                    loadSequences();
                                    updateDisplay();
                                    break;
                            }
                        }
                    }
                    catch (Exception)
                    { }
                };

                // Responses are read after Query returns; an empty Responses list means no
                // response was recorded, which is shown as an error.
                finder.Query();
                if (finder.Responses.Count < 1)
                {
                    dicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("ErrorNoResults");
                    return null;
                }
                return finder.Responses[0].IntermediateResponses;
            }
            catch (Exception ex)
            {
                // Only EmptyMsg is set here; the Search button is re-enabled by queryCallback once
                // the delegate completes.
                dicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("Error0", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Runs on the pool thread when the query delegate completes, whether or not the query
        /// succeeded; updateDisplay marshals the button update to the UI thread.
        /// </summary>
        private void queryCallback(IAsyncResult ar)
        {
            querying = false;
            updateDisplay();
        }

        private void loadSequences()
        {
            // The response callback may run off the UI thread, so the call is re-posted through
            // Invoke before the list view is touched.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(loadSequences));
                return;
            }
            // Rows are appended, not replaced; the list was cleared by performQuery before the
            // query started.
            foreach (var seq in sequences)
            {
                dicomWorklistListView.AddSequence((Sequence)seq);
            }
        }

        private void updateDisplay()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(updateDisplay));
                return;
            }

            // The only state this refreshes is the Search button's enabled flag.
            searchButton.Enabled = (!querying);
        }

        private void clearDicomWorklistListView()
        {
            // Clearing the rows removes any selection, so Next is disabled here to match.
            parentPage.NextButtonEnabled = false;
            dicomWorklistListView.Items.Clear();
            dicomWorklistListView.Refresh();
        }

        private void ScheduledWorklistSelectionExportContent_Load(object sender, System.EventArgs e)
        {
            // Column settings saved earlier under StudyListViewKey are applied if any exist.
            ListViewSettings settings = (ListViewSettings)ConfigurationManager.GetObject(StudyListViewKey, typeof(ListViewSettings));
            if (settings != null)
            { dicomWorklistListView.ApplySettings(settings); }


            // Must run before the date-range setup; selecting the first peer clears the list and
            // disables Next.
            populateWorklistComboBox();
            // The order of these items is the order shown; index 0 (Today) is chosen below.
            dateRangeComboBox.Items.Clear();
            dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeToday"));
            dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeYesturday"));
            dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastWeek"));
            dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastMonth"));
            dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastYear"));
            dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeAllDates"));
            dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeCustom"));
            // Raises dateRangeComboBox_SelectedIndexChanged, which sets both pickers to today.
            dateRangeComboBox.SelectedIndex = 0;
            parentPage.NextButtonEnabled = false;
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // The list is cleared and Next disabled before the query starts, so a stale selection
            // cannot carry into the new results.
            clearDicomWorklistListView();
            performQuery();
        }

        /// <summary>
        /// Moves both pickers to match the chosen preset. "Custom" matches no branch here, so the
        /// pickers keep the user's dates.
        /// </summary>
        private void dateRangeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset first, so the picker ValueChanged events raised below are treated as preset
            // changes and do not switch the combo box to Custom.
            manualDateChange = false;
            string item = dateRangeComboBox.SelectedItem.ToString();
            // "All Dates" also moves the pickers to today, but query sends no date filter for that
            // option.
            if (item == LocalizationHelper.GetString("DateRangeToday")
                    || item == LocalizationHelper.GetString("DateRangeAllDates"))
            {
                fromDateTimePicker.Value = DateTime.Today;
                toDateTimePicker.Value = DateTime.Today;
            }
            else if (item == LocalizationHelper.GetString("DateRangeYesturday"))
            {
                // Yesterday gives a one-day range: both ends are today minus one day.
                DateTime yesterday = DateTime.Today.AddDays(-1);
                this.fromDateTimePicker.Value = yesterday;
                this.toDateTimePicker.Value = yesterday;
            }
            else if (item == LocalizationHelper.GetString("DateRangeLastWeek"))
            {
                // Last Week spans eight calendar days: from today minus 7 through today.
                this.fromDateTimePicker.Value = DateTime.Today.AddDays(-7);
                this.toDateTimePicker.Value = DateTime.Today;
            }
            else if (item == LocalizationHelper.GetString("DateRangeLastMonth"))
            {
                this.fromDateTimePicker.Value = DateTime.Today.AddMonths(-1);
                this.toDateTimePicker.Value = DateTime.Today;
            }
            else if (item == LocalizationHelper.GetString("DateRangeLastYear"))
            {
                this.fromDateTimePicker.Value = DateTime.Today.AddYears(-1);
                this.toDateTimePicker.Value = DateTime.Today;
            }
        }

        /// <summary>
        /// A user edit of the start date collapses the range to that single day and switches the
        /// combo box to Custom.
        /// </summary>
        private void fromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (this.manualDateChange)
            {
                // Setting the end date while the flag is still true raises
                // toDateTimePicker_ValueChanged, which clears the flag and selects Custom first;
                // the two lines after it then repeat those steps, and reselecting the same item
                // raises no event.
                this.toDateTimePicker.Value = this.fromDateTimePicker.Value;
                this.manualDateChange = false;
                this.dateRangeComboBox.SelectedItem = LocalizationHelper.GetString("DateRangeCustom");
            }
        }

        /// <summary>
        /// Key presses and opening the calendar are treated as user edits; the next ValueChanged
        /// consumes the flag.
        /// </summary>
        private void fromDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            this.manualDateChange = true;
        }

        private void fromDateTimePicker_DropDown(object sender, EventArgs e)
        {
            this.manualDateChange = true;
        }

        /// <summary>
        /// A user edit of the end date keeps the start date as it is and marks the range as Custom.
        /// </summary>
        private void toDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (this.manualDateChange)
            {
                this.manualDateChange = false;
                this.dateRangeComboBox.SelectedItem = LocalizationHelper.GetString("DateRangeCustom");
            }
        }

        private void toDateTimePicker_DropDown(object sender, EventArgs e)
        {
            this.manualDateChange = true;
        }

        private void toDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            this.manualDateChange = true;
        }

        /// <summary>
        /// Saves the list view settings under the key the Load handler reads, so column changes
        /// carry over to the next time this control is shown.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            ListViewSettings settings = dicomWorklistListView.GetSettings();
            ConfigurationManager.SaveObject(StudyListViewKey, settings);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Results belong to one peer, so changing the peer discards them and disables Next.
        /// </summary>
        private void worklistComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.clearDicomWorklistListView();
        }

        /// <summary>
        /// Next is enabled while any row is selected; with MultiSelect off that is at most one row.
        /// </summary>
        private void dicomWorklistListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dicomWorklistListView.SelectedItems.Count > 0)
            {
                this.parentPage.NextButtonEnabled = true;
            }
            else
            {
                this.parentPage.NextButtonEnabled = false;
            }
        }
    }
}
