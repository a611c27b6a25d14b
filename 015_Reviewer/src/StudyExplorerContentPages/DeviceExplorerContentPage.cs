/*
 * Hosts one remote DICOM device's study search, letting the user query it, browse the matches and
 * view, retrieve or dicomize the selected studies. A search runs doQuery on a thread-pool thread;
 * the find operation reports each reply to responseCallbackHandler, which collects matching study
 * sequences into the shared sequences list and, on a final status, sets statusMessage and fills
 * the list view. doUpdateDisplay and updateButtons turn that state into labels and button states,
 * marshalling to the UI thread when needed. View and retrieve queue a WADO or DICOM retriever on
 * the shared queue manager, and their completion handlers pass the local copies back to the parent
 * form. Column layout and search panel settings are restored on Load and saved when the handle is
 * destroyed, under keys built from the device name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.SCU;
using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Common;
using Reviewer.Common.IOD;
using Reviewer.Localization;
using Reviewer.Controls;
using Reviewer.Queue;
using Reviewer.Common.Storage;
using Reviewer.Common.Activation;
using System.Globalization;

namespace Reviewer.StudyExplorerContentPages
{
    /// <summary>
    /// A <see cref="DeviceExplorerContentPage"/> displays results from devices
    /// </summary>
    public partial class DeviceExplorerContentPage : UserControl
    {
        /// <summary>
        /// Appended to the device name to form per-device settings keys, so a device named "CT1"
        /// stores under "CT1-stlv" and "CT1-dsp" and each device page keeps its own layout.
        /// </summary>
        static private string StudyListViewKeySuffix = "-stlv";
        static private string DicomSearchPanelKeySuffix = "-dsp";
        /// <summary>
        /// Describes the method signature for performing a query.
        /// </summary>
        public delegate FindIntermediateResponses doQueryDelegate(QueryParameters parameters);
        /// <summary>
        /// True from performQuery until doQueryCallback runs; it disables the search button and
        /// makes the Enter key in the search panel do nothing.
        /// </summary>
        private bool querying = false;
        private string statusMessage;
        private StudyExplorerForm parent;
        /// <summary>
        /// Filled by responseCallbackHandler on the query thread, cleared by performQuery before
        /// each search, and read by loadSequences and the study count label.
        /// </summary>
        private List<Sequence> sequences;
        private DicomDeviceConfiguration _device;
        private string studyListViewKey = null;
        private string dicomSearchPanelKey = null;
        /// <summary>
        /// Initializes a new instance the <see cref="DeviceExplorerContentPage"/> class.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="device"></param>
        public DeviceExplorerContentPage(StudyExplorerForm parent, DicomDeviceConfiguration device)
        {
            InitializeComponent();
            this.parent = parent;
            statusMessage = string.Empty;
            _device = device;
            sequences = new List<Sequence>();
            // Both keys depend on the device name, so the device must be non-null here even though
            // later methods test _device for null.
            studyListViewKey = _device.Name + StudyListViewKeySuffix;
            dicomSearchPanelKey = _device.Name + DicomSearchPanelKeySuffix;
            // Runs before any selection exists, so retrieve and view start disabled.
            updateButtons();
            // Double-click is wired here rather than in InitializeComponent; it opens the selected
            // studies only when the DicomView feature is active.
            dicomStudyListView.MouseDoubleClick += dicomStudyListView_MouseDoubleClick;
        }

        /// <summary>
        /// Saves the list view and search panel settings under the per-device keys;
        /// DeviceExplorerContentPage_Load reads them back on the next load.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            ListViewSettings listViewSettings = dicomStudyListView.GetSettings();
            ConfigurationManager.SaveObject(studyListViewKey, listViewSettings);
            
            DicomSearchPanelSettings dicomSearchPanelSettings = mainDicomSearchPanel.GetSettings();
            ConfigurationManager.SaveObject(dicomSearchPanelKey, dicomSearchPanelSettings);
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// Query for fecth studies.
        /// </summary>
        /// <param name="parameters">The parameters of query.</param>
        /// <returns>return results</returns>
        private FindIntermediateResponses doQuery(QueryParameters parameters)
        {
            // Runs on a thread-pool thread via doQueryDelegate.BeginInvoke; matches reach the page
            // through responseCallbackHandler while Query runs, and doQueryCallback ignores the
            // returned value.
            try
            {
                // With no device there is nothing to query, and statusMessage keeps the "Querying"
                // text set by performQuery.
                if (_device == null)
                {
                    return null;
                }

                // Opens the find association with this application's AE title as caller and the
                // device's AE title as the called title.
                SCUFind query = new SCUFind(_device.Host, (ushort)_device.Port, new TlsConfiguration(), ConfigurationManager.AppConfig.GeneralConfig.AeTitle, _device.AeTitle, "1.2.840.10008.5.1.4.1.2.2.1");

                //add request
                QueryRequest request = query.Requests.AddStudyRootStudyLevel();
                // Each search field is added to a study-level request, so all thirteen attributes
                // are part of every query.
                request.Add(parameters.StudyDate);
                request.Add(parameters.StudyTime);
                request.Add(parameters.AccessionNumber);
                request.Add(parameters.PatientID);
                request.Add(parameters.PatientsName);
                request.Add(parameters.StudyID);
                request.Add(parameters.StudyInstanceUID);
                request.Add(parameters.ReferringPhysiciansName);
                request.Add(parameters.StudyDescription);
                request.Add(parameters.NameOfPhysiciansReadingStudy);
                request.Add(parameters.PatientsBirthDate);
                request.Add(parameters.PatientsSex);
                request.Add(parameters.ModalitiesInStudy);
                
                //add callback handler
                query.ResponseCallBack += new SCUFind.ResponseCallBackDelegate(responseCallbackHandler);
                
                //query
                query.Query();

                //get status
                if (query.Responses.Count < 1)
                {
                    // No final response at all is reported as no results; doQueryCallback then
                    // shows this message.
                    statusMessage = LocalizationHelper.GetString("ErrorNoResults");
                    return null;
                }
                // The returned intermediates are unused by doQueryCallback, which only resets
                // state and refreshes the display.
                return query.Responses[0].IntermediateResponses;
            }
            catch (Exception ex)
            {
                // Any failure during connect or query becomes the status text instead of
                // propagating, since no caller would catch it on the pool thread.
                statusMessage = LocalizationHelper.GetString("Error0", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Completion callback of the async doQuery call, invoked off the UI thread;
        /// doUpdateDisplay does the marshalling.
        /// </summary>
        private void doQueryCallback(IAsyncResult ar)
        {
            // Clearing the flag before refreshing is what re-enables the search button.
            querying = false;
            doUpdateDisplay();
        }

        /// <summary>
        /// Callable from any thread: off the UI thread it re-invokes itself synchronously and
        /// returns.
        /// </summary>
        private void updateButtons()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(updateButtons));
                return;
            }

            // don't enable buttons if there aren't any studies selected
            if (dicomStudyListView.SelectedItems.Count < 1)
            {
                // With nothing selected both actions are disabled regardless of device
                // capabilities.
                retrieveReviewerToolStripButton.Enabled = false;
                viewReviewerToolStripButton.Enabled = false;
            }
            else
            {
                // Retrieve is only switched on for devices that act as retrieve SCPs; otherwise it
                // keeps its current state.
                if (_device.IsRetrieveSCP)
                    retrieveReviewerToolStripButton.Enabled = true;
                viewReviewerToolStripButton.Enabled = true;
            }

            // The dicomize button is shown when any export feature is licensed.
            if (ActivationManager.Activation.HasFeature(Feature.ExportDisc)
                    || ActivationManager.Activation.HasFeature(Feature.ExportDisc)
                    || ActivationManager.Activation.HasFeature(Feature.ExportDicomDevice)
                    || ActivationManager.Activation.HasFeature(Feature.ExportDicomFileSystem))
            {
                dicomizeReviewerToolStripButton.Visible = true;
            }
            else
            {
                dicomizeReviewerToolStripButton.Visible = false;
            }
            // Enabled when the device accepts storage or when the dicomize configuration lets the
            // user pick a destination.
            dicomizeReviewerToolStripButton.Enabled = (_device.IsStorageSCP || ConfigurationManager.AppConfig.DicomizeConfig.SelectDicomDest);
        }

        /// <summary>
        /// Pushes statusMessage, the querying flag and the sequence count into the controls; safe
        /// to call from the query thread.
        /// </summary>
        private void doUpdateDisplay()
        {
            // Invoke blocks until the UI thread has run the update, then control falls through to
            // updateButtons.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(doUpdateDisplay));
            }
            else
            {
                // update controls
                searchReviewerToolStripButton.Enabled = !querying;

                // update labels
                statusToolStripStatusLabel.Text = statusMessage;
                dicomStudyListView.EmptyMsg = statusMessage;
                // Builds the count label with singular or plural text: 1 sequence gives "1 " plus
                // the Study string, 3 give "3 " plus the Studies string; an empty or null list
                // clears the label.
                if ((sequences != null) && (sequences.Count > 0))
                {
                    if (sequences.Count == 1)
                    {
                        countToolStripStatusLabel.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", sequences.Count, LocalizationHelper.GetString("Study"));
                    }
                    else
                    {
                        countToolStripStatusLabel.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", sequences.Count, LocalizationHelper.GetString("Studies"));
                    }
                }
                else
                {
                    countToolStripStatusLabel.Text = string.Empty;
                }
            }

            // Runs on both paths; updateButtons marshals to the UI thread itself.
            updateButtons();
        }

        /// <summary>
        /// Called by the find operation for each reply, on the query thread; ir carries one
        /// intermediate match and response carries the overall status.
        /// </summary>
        private void responseCallbackHandler(QueryRequest request, FindResponse response, FindIntermediateResponse ir)
        {
            // All exceptions are swallowed so a bad reply cannot break the find operation's
            // callback loop.
            try
            {
                // The match is collected whenever an intermediate exists, even when response is
                // null.
                if (null != ir)
                {
                    UInt16 temp;
                    // Only success or pending statuses keep the matched sequence; any other status
                    // drops it.
                    temp = ir.Rsp.GetFirst_Status();
                    // Success and pending (0xFF00 and 0xFF01) intermediates are kept, so a 0xFF01
                    // pending match is collected too.
                    if (temp == 0x0000 || temp == 0xff00 || temp == 0xff01)
                        sequences.Add(ir.Message);
                }

                // Without a response there is no status to act on, so the intermediate alone has
                // been recorded.
                if (null == response)
                    return;

                // Pending statuses wait for more replies; the others are final, setting status
                // text and refreshing the display.
                switch (response.Rsp.GetFirst_Status())
                {
                    case 0xFF00:
                    case 0xFF01:
                        // pending
                        break;

                    // Cancel, mismatch, processing failure and out-of-resources each set their
                    // message but do not load any collected sequences.
                    case 0xFE00:
                        // cancel
                        statusMessage = LocalizationHelper.GetString("QueryCancelled");
                        dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("QueryCancelled");
                        doUpdateDisplay();
                        break;

                    case 0xA900:
                        // identifier did not match
                        statusMessage = LocalizationHelper.GetString("SOPClassMismatch");
                        dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("SOPClassMismatch");
                        doUpdateDisplay();
                        break;

                    case 0xC000:
                        // failed to process the query
                        statusMessage = LocalizationHelper.GetString("ErrorRemoteServerCouldNotProcess");
                        dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("ErrorRemoteServerCouldNotProcess");
                        doUpdateDisplay();
                        break;

                    case 0xA702:
                        // OUTOFRESOURCES ERROR
                        statusMessage = LocalizationHelper.GetString("ErrorDicomOutOfResources");
                        dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("ErrorDicomOutOfResources");
                        doUpdateDisplay();
                        break;

                    // Success loads the collected sequences; an empty list shows the
                    // completed-with-no-results message in the list view, while a non-empty one
                    // clears it.
                    case 0x0000:
                        if (sequences.Count < 1)
                        {
                            statusMessage = LocalizationHelper.GetString("QueryCompleteNoResults");
                            dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("QueryCompleteNoResults");
                        }
                        else
                        {
                            statusMessage = LocalizationHelper.GetString("QueryComplete");
                            dicomStudyListView.EmptyMsg = string.Empty;
                        }

                        // populate the list view
                        loadSequences();

                        // update display
                        doUpdateDisplay();
                        break;

                    // Unknown statuses show the status code in hexadecimal, for example 0xB000 as
                    // "B000", and still load whatever sequences arrived.
                    default:
                        statusMessage = LocalizationHelper.GetString("DicomError0FromRemoteHost", new object[] { response.Rsp.GetFirst_Status().ToString("X", CultureInfo.CurrentCulture) });
                        dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("DicomError0FromRemoteHost", new object[] { response.Rsp.GetFirst_Status().ToString("X", CultureInfo.CurrentCulture) });

                        // populate the list view
                        loadSequences();

                        // update display
                        doUpdateDisplay();
                        break;
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Adds every collected sequence to the list view on the UI thread; performQuery clears the
        /// view before each search.
        /// </summary>
        private void loadSequences()
        {
            // Invoke waits for the UI thread, so the list view is filled before the caller goes on
            // to doUpdateDisplay.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(loadSequences));
                return;
            }

            // Each item's Tag holds its Sequence, which GetSelectedStudies and doDicomize cast
            // back.
            foreach (Sequence sequence in sequences)
            {
                dicomStudyListView.AddSequence(sequence);
            }
        }

        /// <summary>
        /// Opens selected studies: local copies are selected at once, and the others are fetched
        /// through the queue and selected when fetching completes.
        /// </summary>
        private void doView()
        {
            // Nothing to do without a selection or device; the double-click path reaches here
            // without the button's checks.
            if (dicomStudyListView.SelectedItems.Count <= 0)
                return;

            if (_device == null)
                return;

            // Study modules are rebuilt from the selected items' Sequence tags.
            List<CGeneralStudyModule> studiesInDevice = GetSelectedStudies();

            List<CGeneralStudyModule> studyNotInComputer = new List<CGeneralStudyModule>();
            foreach (CGeneralStudyModule selectedStudy in studiesInDevice)
            {
                
                // Lookup is by Study Instance UID against the studies already known to the parent
                // form.
                ReviewerStudy studyInContainer = parent.FindStudyInStudyContainer(selectedStudy.GetFirst_StudyInstanceUID());
                if (studyInContainer == null)
                {
                    // Collected for a single retriever below instead of being opened now.
                    studyNotInComputer.Add(selectedStudy);
                    continue; 
                }
                UserSelectionResult result = new UserSelectionResult();
                result.SelectedStudy = studyInContainer;
                parent.SetSelectionResult(result);
            }

            // Every selected study was local, so nothing is queued.
            if (studyNotInComputer.Count < 1)
                return;
           
            IQueueItem retriever = null;
                
            // WADO-capable devices use the HTTP retriever, whose FindComplete delivers a
            // ReviewerStudy; others use the DICOM retriever, whose completion gives only a study
            // UID.
            if(_device.IsWadoSCP)
            {
                WadoRetriever wadoRetriever = new WadoRetriever(false,
                                                                ConfigurationManager.AppConfig.GeneralConfig.AeTitle,
                                                                _device.AeTitle,
                                                                _device.Host,
                                                                _device.Port,
                                                                _device.WadoGetUrl,
                                                                studyNotInComputer);
                retriever = wadoRetriever;
                wadoRetriever.FindComplete += WadoFindComplete;            
            }
            else
            {
                // A fresh configuration holding only this application's AE title stands for the
                // local side of the DICOM retrieve.
                DicomDeviceConfiguration device = new DicomDeviceConfiguration();
                device.AeTitle = ConfigurationManager.AppConfig.GeneralConfig.AeTitle;
                DicomRetriever dicomRetriever = new DicomRetriever(device, _device, device.AeTitle, studyNotInComputer);
                retriever = dicomRetriever;
                dicomRetriever.RetrieveComplete += DicomRetrieveComplete;
            }
            // The queue runs the retriever; selection happens later in WadoFindComplete or
            // DicomRetrieveComplete.
            QueueManager.Instance.Items.Add(retriever);
            
        }
        /// <summary>
        /// Builds studies from the selected list items and hands them to the dicomize dialog,
        /// queueing the exporter it produces.
        /// </summary>
        private void doDicomize()
        {
            // Patient and study data are both read from the same Sequence stored in each item's
            // Tag.
            List<ReviewerStudy> exportStudies = new List<ReviewerStudy>();
            foreach (ListViewItem item in dicomStudyListView.SelectedItems)
            {
                ReviewerStudy exportStudy = new ReviewerStudy();
                exportStudy.Patient = new ReviewerPatient();
                exportStudy.Patient.Read((Sequence)item.Tag);
                exportStudy.Read((Sequence)item.Tag);
                
                exportStudies.Add(exportStudy);
            }
            using (DicomizeForm dicomizeDialog = new DicomizeForm(exportStudies, _device))
            {
                // Cancelling the dialog, or closing it without an exporter, queues nothing.
                if (dicomizeDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                if (dicomizeDialog.Exporter == null)
                    return;

                if (dicomizeDialog.Exporter == null)
                    return;

                IQueueItem import = dicomizeDialog.Exporter;

                // add it to the queue
                QueueManager.Instance.Items.Add(import);

                // The confirmation dialog is optional per user setting; the exporter is queued
                // either way.
                if (ConfigurationManager.UserConfig.DisplayConfig.ShowImportConfirmation)
                {
                    using (QueueItemForm confirmationDialog = new QueueItemForm(import,
                                                                                QueueItemFormType.Import))
                    {
                        confirmationDialog.ShowDialog(this);
                    }
                }
            }
        }
     
        /// <summary>
        /// Called when the DICOM retriever finishes a study; the study is then looked up in the
        /// local store, asynchronously.
        /// </summary>
        private void DicomRetrieveComplete(DicomRetriever retriever, string studyInstanceUID)
        {
            QueryParameters parameters = new QueryParameters();
            // Only the Study Instance UID is set, so the local query matches just the retrieved
            // study.
            parameters.StudyInstanceUID.Append(studyInstanceUID);
           
            StorageManager.LocalDataStore.BeginGetStudies(parameters,
                                                          new AsyncCallback(getStudiesCallback),
                                                          null);
        }

        /// <summary>
        /// Runs when the local store query completes, on whatever thread the store uses, so it
        /// calls the parent's BeginInvoke variant.
        /// </summary>
        private void getStudiesCallback(IAsyncResult ar)
        {
            foreach (ReviewerStudy selectedStudy in StorageManager.LocalDataStore.EndGetStudies(ar).Studies)
            {
                UserSelectionResult result = new UserSelectionResult();
                // Reports are attached before the study is handed to the parent.
                selectedStudy.Reports = selectedStudy.GetDisplayableStructuredReports();
                result.SelectedStudy = selectedStudy;
                parent.SetSelectionResultBeginInvoke(result);
            }
            
        }

        /// <summary>
        /// WADO completion handler; it may run off the UI thread, so it re-posts itself with
        /// BeginInvoke, which does not block the retriever.
        /// </summary>
        private void WadoFindComplete(WadoRetriever retriever, ReviewerStudy study)
        {
            if (InvokeRequired)
            {
                WadoRetriever.FindCompleteDelegate d = new WadoRetriever.FindCompleteDelegate(WadoFindComplete);
                BeginInvoke(d, new Object[]{retriever, study});
                return;
            }

            UserSelectionResult result = new UserSelectionResult();
            result.SelectedStudy = study;
            parent.SetSelectionResult(result);
        }
        
        /// <summary>
        /// Starts a search: resets state on the UI thread, then runs doQuery asynchronously so the
        /// UI stays responsive.
        /// </summary>
        private void performQuery()
        {
            querying = true;

            // Clearing before the async call means responseCallbackHandler starts from an empty
            // list.
            sequences.Clear();
            dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("Querying");
            statusMessage = LocalizationHelper.GetString("Querying");
            dicomStudyListView.Items.Clear();
            doUpdateDisplay();
            // Parameters are read from the search panel here, on the UI thread, before the work
            // moves to the pool thread.
            QueryParameters parameters = mainDicomSearchPanel.GetQueryParameters();

            // The delegate's BeginInvoke runs doQuery on a thread-pool thread and calls
            // doQueryCallback when it returns.
            doQueryDelegate method = doQuery;
            AsyncCallback callback = doQueryCallback;

            // we do an async operation because find dont respond right away 
            method.BeginInvoke(parameters, callback, this);
        }

        /// <summary>
        /// Converts each selected item's Sequence into a study module; returns an empty list when
        /// nothing is selected.
        /// </summary>
        private List<CGeneralStudyModule> GetSelectedStudies()
        {
            List<CGeneralStudyModule> fetchStudies = new List<CGeneralStudyModule>();
            foreach(ListViewItem item in dicomStudyListView.SelectedItems)
            {
                // The Tag is set by the list view when loadSequences adds a sequence.
                Sequence selectedSequence = (Sequence) item.Tag;
                CGeneralStudyModule fetchStudy = new CGeneralStudyModule();
                fetchStudy.Read(selectedSequence);
                fetchStudies.Add(fetchStudy);
            }
            return fetchStudies;
        }
        /// <summary>
        /// Queues a fetch of all selected studies, unlike doView, without checking local copies or
        /// opening them afterwards.
        /// </summary>
        private void doRetrieve()
        {
            List<CGeneralStudyModule> fetchStudies = GetSelectedStudies();
            // An empty selection queues nothing and shows no dialog.
            if(fetchStudies.Count <1)
                return ;

            IQueueItem retriever = null;

            // Like doView, the local side of the retrieve carries only this application's AE
            // title.
            DicomDeviceConfiguration selfDevice =  new DicomDeviceConfiguration();
            selfDevice.AeTitle =  ConfigurationManager.AppConfig.GeneralConfig.AeTitle;

            if (_device == null)
                return;
            // The WADO retriever gets true here where doView passes false, and no completion
            // handler is attached on either path.
            if(_device.IsWadoSCP)
            {
                 retriever = new WadoRetriever(true,
                                               ConfigurationManager.AppConfig.GeneralConfig.AeTitle,
                                               _device.AeTitle,
                                               _device.Host,
                                               _device.Port,
                                               _device.WadoGetUrl,
                                               fetchStudies);
            }
            else
            {
                retriever = new DicomRetriever(selfDevice, _device, selfDevice.AeTitle, fetchStudies);
            }
            
              // Queued first, then the queue item form shows this retriever's progress.
              QueueManager.Instance.Items.Add(retriever);

            // show the queue item form
            using (QueueItemForm confirmationDialog = new QueueItemForm(retriever,
                                                                        QueueItemFormType.Generic))
            {
                confirmationDialog.ShowDialog(this);
            }
            
        }

        /// <summary>
        /// Double-click opens studies only when the DicomView feature is licensed, matching the
        /// view button's required feature.
        /// </summary>
        private void dicomStudyListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if(ActivationManager.Activation.HasFeature(Feature.DicomView))
                doView();
        }

        /// <summary>
        /// Search button handler, also reached from the Enter key in the search panel.
        /// </summary>
        private void searchReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            // The list is cleared and repainted at once so old results vanish before the query
            // starts.
            dicomStudyListView.Items.Clear();
            dicomStudyListView.Refresh();
            performQuery();
        }

        private void retreiveReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            doRetrieve();
        }

        /// <summary>
        /// Restores per-device settings saved by OnHandleDestroyed; a missing entry leaves the
        /// designer defaults.
        /// </summary>
        private void DeviceExplorerContentPage_Load(object sender, EventArgs e)
        {
            ListViewSettings listViewSettings =
                (ListViewSettings)ConfigurationManager.GetObject(studyListViewKey, typeof (ListViewSettings));
            // Null when no settings were ever saved for this device key.
            if (listViewSettings != null)
            {
                dicomStudyListView.ApplySettings(listViewSettings);
            }
            
            DicomSearchPanelSettings dicomSearchPanelSettings =
                (DicomSearchPanelSettings)ConfigurationManager.GetObject(dicomSearchPanelKey, typeof(DicomSearchPanelSettings));
            if (dicomSearchPanelSettings != null)
            {
                mainDicomSearchPanel.ApplySettings(dicomSearchPanelSettings);
            }
        }


        /// <summary>
        /// Selection changes drive the enabled state of view and retrieve.
        /// </summary>
        private void dicomStudyListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateButtons();
        }

        /// <summary>
        /// Enter key handler of the search panel.
        /// </summary>
        private void mainDicomSearchPanel_EnterKeyPressed(object sender, KeyPressEventArgs e)
        {
            // Enter in the search panel takes the same path as the search button, and like the
            // disabled button it does nothing while a query runs.
            if (querying)
                return;
            searchReviewerToolStripButton_Click(sender, e);
        }

        /// <summary>
        /// View button handler; its visibility is tied to the DicomView feature.
        /// </summary>
        private void viewReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            doView();
        }

        /// <summary>
        /// Dicomize button handler; the button's visibility and enabled state come from
        /// updateButtons.
        /// </summary>
        private void dicomizeReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            doDicomize();
        }
    }
}
