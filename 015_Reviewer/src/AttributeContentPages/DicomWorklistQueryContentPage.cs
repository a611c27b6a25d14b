/*
 * Runs a DICOM Modality Worklist find against a configured worklist device and shows the matches
 * in a list, so a chosen entry can fill in study and patient attributes on the parent form. A
 * search starts on the UI thread in performQuery, which clears the shared sequences list and the
 * results and then runs query on a thread-pool thread through BeginInvoke. query reads the
 * selected device and search fields back on the UI thread, then blocks in SCUFind.Query while
 * responseCallbackHandler is marshalled onto the UI thread for each response. Matching datasets
 * build up in sequences until a final response loads them into the list. Selecting a row turns its
 * dataset into a ReviewerStudy and passes it to the parent. Search field values and list layout
 * are saved to configuration when the handle is destroyed and read back on Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;

using Reviewer.Configuration.Application;
using Reviewer.Configuration;
using Reviewer.Controls;
using Reviewer.Common;
using Reviewer.Common.IOD;
using Reviewer.DicomizeContentPages;
using Reviewer.FormInterfaces;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using ScheduledProcedureStepModule = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.SCU;
using LorbeRio.Common.SCU.Common;

using Reviewer.Localization;

namespace Reviewer.AttributeContentPages
{
	public partial class DicomWorklistQueryContentPage : UserControl, IAttributeContentPage
	{
		/// <summary>
		/// SOP class passed to SCUFind as the abstract syntax for every find this page sends.
		/// </summary>
		private const string ModalityWorklistManagementSop = "1.2.840.10008.5.1.4.31"; // table K.6-1
		/// <summary>
		/// Matches the signature of query so it can be run on the thread pool with BeginInvoke.
		/// </summary>
		private delegate FindIntermediateResponses queryDelegate();
		private const string WorklistListViewKey = "dwqcp-wl";
		private const string WorklistQueryKey = "dwqcp-wlq";
		/// <summary>
		/// Index into _devices; -1 means no device, and SelectedDevice then returns null.
		/// </summary>
		private int currentDeviceIndex;
		/// <summary>
		/// Filled in the same order as worklistComboBox.Items by populateWorklistComboBox, so the
		/// two lists share indices.
		/// </summary>
		private List<DicomDeviceConfiguration> _devices;
		/// <summary>
		/// Datasets collected from intermediate responses during one query; performQuery empties it
		/// before each search.
		/// </summary>
		private List<Sequence> sequences;
		/// <summary>
		/// True from performQuery until queryCallback runs; updateDisplay uses it to disable the
		/// Search button while a query is in flight.
		/// </summary>
		private bool querying;
		/// <summary>
		/// Form that receives the attributes of the selected entry; it stays null with the
		/// parameterless constructor, and CopyAttributes then does nothing.
		/// </summary>
		private IAttributeForm parent;

		public DicomDeviceConfiguration SelectedDevice
		{
			get
			{
				// A negative index means no device, so no lookup into _devices is tried.
				if( currentDeviceIndex < 0 )
				{
					return null;
				}

				return this._devices[this.currentDeviceIndex];
			}
		}

		/// <summary>
		/// The currently selected sequence, or null if no sequence has been selected
		/// </summary>
		/// <value>The sequence.</value>
		public Sequence SelectedSequence
		{
			get
			{
				if( this.searchResultsDicomWorklistListView.SelectedItems.Count > 0 )
				{
					// The list view keeps each row's dataset in Tag, so the first selected row
					// gives the sequence directly; the as cast gives null if the Tag is not a
					// Sequence.
					return this.searchResultsDicomWorklistListView.SelectedItems[0].Tag as Sequence;
				}

				return null;
			}
		}

		#region Constructors

		public DicomWorklistQueryContentPage()
		{
			InitializeComponent();
			// Shows the procedure ID label and text box, which the designer creates hidden.
			ShowProcedureID( true );
			this._devices = new List<DicomDeviceConfiguration>();
			this.currentDeviceIndex = -1;
			this.sequences = new List<Sequence>();
		}

		/// <summary>
		/// Chains to the parameterless constructor, so the controls and lists exist before parent
		/// is stored.
		/// </summary>
		public DicomWorklistQueryContentPage( IAttributeForm parent ) : this()
		{
			this.parent = parent;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Adds only devices flagged as modality worklists, to both _devices and the combo box, and
		/// enables Search only when at least one was found.
		/// </summary>
		private void populateWorklistComboBox()
		{
			foreach( DicomDeviceConfiguration device in ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>() )
			{
				if( device.IsModalityWorklist == true )
				{
					this._devices.Add( device );
					this.worklistComboBox.Items.Add( device );
				}
			}

			if( this.worklistComboBox.Items.Count > 0 )
			{
				this.searchButton.Enabled = true;
				// Choosing the first device here means query always has a device to read when the
				// list is not empty.
				this.worklistComboBox.SelectedIndex = 0;
				this.worklistComboBox.DisplayMember = "Name";
			}
			else
			{
				this.searchButton.Enabled = false;
			}
		}

		/// <summary>
		/// begins async query
		/// </summary>
		private void performQuery()
		{
			// Set before the button state is refreshed, so updateDisplay disables Search for the
			// whole query.
			this.querying = true;
			this.sequences.Clear();
            // The list shows this message while it has no rows, so the user sees that a query is
            // running.
            this.searchResultsDicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("Querying");
			this.searchResultsDicomWorklistListView.Items.Clear();
			this.updateDisplay();

			queryDelegate d = new queryDelegate( this.query );

			AsyncCallback cb = new AsyncCallback( this.queryCallback );

			// Runs query on a thread-pool thread; queryCallback is called on that thread once
			// query returns.
			d.BeginInvoke( cb, this );
		}

		/// <summary>
		/// Runs on a thread-pool thread from BeginInvoke. The device and request parameters are
		/// read from the form controls on the UI thread, and scp.Query() then runs on the pool thread.
		/// </summary>
		private FindIntermediateResponses query()
		{
			try
			{
				DicomDeviceConfiguration ddc = null;
				WorklistQueryParameters queryParameters = null;
				// The combo box and text boxes belong to the UI thread, so they are read inside
				// this delegate, which runs there through Invoke.
				MethodInvoker readInputs = delegate
				{
					if( this.worklistComboBox.SelectedIndex >= 0 )
					{
						ddc = (DicomDeviceConfiguration)this.worklistComboBox.SelectedItem;
						queryParameters = this.GetWorklistQueryParameters();
					}
				};
				if( this.InvokeRequired )
				{
					this.Invoke( readInputs );
				}
				else
				{
					readInputs();
				}

				{
					// With no device selected the query ends at once, and only queryCallback runs
					// afterwards.
					if( ddc == null )
					{
						return null;
					}

					// Builds the find client from the device host, port and AE title, this
					// application's own AE title and the worklist SOP class.
					SCUFind scp = new SCUFind( ddc.Host, (ushort)ddc.Port, new TlsConfiguration(), ConfigurationManager.AppConfig.GeneralConfig.AeTitle
											 , ddc.AeTitle, ModalityWorklistManagementSop );

					// add the request
					scp.Requests.Add( queryParameters.GetQueryRequestSequence() );

					// add the callback
					scp.ResponseCallBack += new SCUFind.ResponseCallBackDelegate( this.responseCallbackHandler );

					// blocks until return
					scp.Query();

					// An empty Responses list after Query returns means nothing came back, so the
					// list is told there were no results.
					if( scp.Responses.Count < 1 )
					{
                            this.setEmptyMsg( LocalizationHelper.GetString("ErrorNoResults") );
						return null;
					}

					return scp.Responses[0].IntermediateResponses;
				}
			}
			catch( Exception e1 )
			{
                // Any failure while connecting or querying shows the exception message through the
                // list's empty message instead of leaving this thread.
                this.setEmptyMsg( LocalizationHelper.GetString("Error0", e1.Message) );
			}

			return null;
		}

		/// <summary>
		/// Runs on the pool thread when query finishes; updateDisplay marshals itself to the UI
		/// thread to enable Search again.
		/// </summary>
		private void queryCallback( IAsyncResult ar )
		{
			this.querying = false;
			this.updateDisplay();
		}

		/// <summary>
		/// Can be called from any thread: off the UI thread it calls itself again through Invoke
		/// and waits for it to finish.
		/// </summary>
		private void setEmptyMsg( string msg )
		{
			if( this.InvokeRequired )
			{
				this.Invoke( (MethodInvoker)delegate { this.setEmptyMsg( msg ); } );
				return;
			}

			this.searchResultsDicomWorklistListView.EmptyMsg = msg;
		}

		/// <summary>
		/// Called by SCUFind for each response. ir carries one matching dataset, response carries a
		/// status; either may be null.
		/// </summary>
		private void responseCallbackHandler( QueryRequest request, FindResponse response, FindIntermediateResponse ir )
		{
			try
			{
				if( this.InvokeRequired )
				{
					// Invoke blocks the SCUFind thread until the UI thread has handled this
					// response, so responses are handled one at a time and in order.
					this.Invoke( new SCUFind.ResponseCallBackDelegate( this.responseCallbackHandler ), request, response, ir );
					return;
				}

				if( ir != null )
				{
					// Only intermediate responses with success or pending statuses add their
					// dataset; other statuses are dropped.
					switch( ir.Rsp.GetFirst_Status() )
					{
					case CFindRsp.StatusSuccess:
					case CFindRsp.StatusPending:
					case CFindRsp.StatusPendingWarning:
						this.sequences.Add( ir.Message );
						break;
					}
				}

				// The status of response decides the message shown and whether the collected
				// datasets are loaded.
				if( response != null )
				{
					switch( response.Rsp.GetFirst_Status() )
					{
					// Pending statuses mean more results follow, so nothing is shown yet.
					case CFindRsp.StatusPending:
						break;
					case CFindRsp.StatusPendingWarning:
						break;
					case CFindRsp.StatusCancel:
                            this.searchResultsDicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("QueryCancelled");
						this.updateDisplay();
						break;
					case CFindRsp.StatusFailedSOPClassNoMatch:
                            this.searchResultsDicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("SOPClassMismatch");
						this.updateDisplay();
						break;
					case CFindRsp.StatusFailedUnableToProcess:
                            this.searchResultsDicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("ErrorRemoteServerCouldNotProcess");
						this.updateDisplay();
						break;
					case CFindRsp.StatusOutOfResources:
                            this.searchResultsDicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("ErrorDicomOutOfResources");
						this.updateDisplay();
						break;
					// Final success loads every collected dataset; for example two pending matches
					// followed by success add two rows, while zero matches shows the no-results
					// message and adds none.
					case CFindRsp.StatusSuccess:
						if( this.sequences.Count < 1 )
						{
                                this.searchResultsDicomWorklistListView.EmptyMsg = LocalizationHelper.GetString("QueryCompleteNoResults");
						}
						else
						{
							this.searchResultsDicomWorklistListView.EmptyMsg = string.Empty;
						}
						this.loadSequences();
						this.updateDisplay();
						break;
					// Any other status is shown in hexadecimal, for example a status of 255
					// appears as FF, and whatever datasets arrived are still loaded.
					default:
                            this.searchResultsDicomWorklistListView.EmptyMsg = LocalizationHelper.GetString(
                                "DicomError0FromRemoteHost", response.Rsp.GetFirst_Status().ToString( "X", System.Globalization.CultureInfo.CurrentCulture ) );
						this.loadSequences();
						this.updateDisplay();
						break;
					}
				}
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Marshals to the UI thread and adds every collected dataset as a row, with the dataset
		/// held in that row for later selection.
		/// </summary>
		private void loadSequences()
		{
			if( this.InvokeRequired )
			{
				this.Invoke( (MethodInvoker)this.loadSequences );
				return;
			}

			foreach( Sequence message in this.sequences )
			{
				this.searchResultsDicomWorklistListView.AddSequence( message );
			}
		}

		/// <summary>
		/// Ties the Search button to the querying flag; safe to call from the pool thread because
		/// it re-enters through Invoke.
		/// </summary>
		private void updateDisplay()
		{
			if( this.InvokeRequired )
			{
				this.Invoke( (MethodInvoker)this.updateDisplay );
				return;
			}

			this.searchButton.Enabled = (!querying);
		}

		/// <summary>
		/// Builds the worklist query from the form fields. Each text value is trimmed and a blank
		/// field is left unset, so it does not narrow the query; for example " 123 " becomes 123
		/// and "   " is skipped.
		/// </summary>
		public WorklistQueryParameters GetWorklistQueryParameters()
		{
			WorklistQueryParameters queryParameters = new WorklistQueryParameters();

			if( patientIdTextBox.Text.Trim().Length > 0 )
			{
				queryParameters.PatientID = new LO( (DicomTag)0x100020, patientIdTextBox.Text.Trim() );
			}

			if( patientNameTextBox.Text.Trim().Length > 0 )
			{
				PersonName pn = new PersonName();
				// The typed name is parsed into a PersonName before it is wrapped as a PN element.
				pn.ReadData( patientNameTextBox.Text.Trim().ToString() );
				queryParameters.PatientsName = new PN( (DicomTag)0x100010, pn );
			}

			if( accessionTextBox.Text.Trim().Length > 0 )
			{
				queryParameters.AccessionNumber = new SH( (DicomTag)0x80050, accessionTextBox.Text.Trim() );
			}

			if( modalityTextBox.Text.Trim().Length > 0 )
			{
				queryParameters.SPS.Modality = new CS( (DicomTag)0x80060, modalityTextBox.Text.Trim() );
			}

			if( requestedProcedureIdTextBox.Text.Trim().Length > 0 )
			{
				queryParameters.RequestedProcedureID = new SH( (DicomTag)0x401001, requestedProcedureIdTextBox.Text.Trim() );
			}

			if( this.stationAeTitleTextBox.Text.Trim().Length > 0 )
			{
				queryParameters.SPS.ScheduledStationAETitle = new AE( (DicomTag)0x400001, this.stationAeTitleTextBox.Text.Trim() );
			}

            // The selected text is compared with the localized "all dates" entry; any other entry
            // adds a one-item date range.
            if (dateRangeComboBox.SelectedItem.ToString() != LocalizationHelper.GetString("DateRangeAllDates"))
            {
                queryParameters.SPS.ScheduledProcedureStepStartDate.Count = 1;
                queryParameters.SPS.ScheduledProcedureStepStartDate[0].IsARange = true;
                // Only year, month and day are copied from the pickers, so their time of day has
                // no effect on the range.
                queryParameters.SPS.ScheduledProcedureStepStartDate[0].Start.Year = (short)this.fromDateTimePicker.Value.Year;
                queryParameters.SPS.ScheduledProcedureStepStartDate[0].Start.Month = (short)this.fromDateTimePicker.Value.Month;
                queryParameters.SPS.ScheduledProcedureStepStartDate[0].Start.Day = (short)this.fromDateTimePicker.Value.Day;
                queryParameters.SPS.ScheduledProcedureStepStartDate[0].End.Year = (short)this.toDateTimePicker.Value.Year;
                queryParameters.SPS.ScheduledProcedureStepStartDate[0].End.Month = (short)this.toDateTimePicker.Value.Month;
                queryParameters.SPS.ScheduledProcedureStepStartDate[0].End.Day = (short)this.toDateTimePicker.Value.Day;
            }

			return queryParameters;
		}

		/// <summary>
		/// Refresh repaints the list right away after the rows are removed.
		/// </summary>
		private void clearDicomWorklistListView()
		{
			this.searchResultsDicomWorklistListView.Items.Clear();
			this.searchResultsDicomWorklistListView.Refresh();
		}

		#endregion

		#region Events

		/// <summary>
		/// Reads the list layout and search fields saved under the same keys OnHandleDestroyed
		/// writes. Then it loads the worklist devices, fills the date range choices in a fixed
		/// order and selects the first one.
		/// </summary>
		private void DicomWorklistQueryContentPage_Load( object sender, EventArgs e )
		{
			try
			{
				// reapply last seen setting for list view
				ListViewSettings listSettings = (ListViewSettings)ConfigurationManager.GetObject( WorklistListViewKey, typeof( ListViewSettings ) );
				if( listSettings != null )
				{
					this.searchResultsDicomWorklistListView.ApplySettings( listSettings );
				}

				DicomWorklistSearchPanelSettings settings = (DicomWorklistSearchPanelSettings)ConfigurationManager.GetObject( WorklistQueryKey, typeof( DicomWorklistSearchPanelSettings ) );
				if( settings != null )
				{
					this.ApplySettings( settings );
				}

				this.populateWorklistComboBox();

				dateRangeComboBox.Items.Clear();
                dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeToday"));
                dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeYesturday"));
                dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastWeek"));
                dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastMonth"));
                dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastYear"));
                dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeAllDates"));
                dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeCustom"));
				dateRangeComboBox.SelectedIndex = 0;
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Search clears old rows before starting; performQuery clears them again once the query
		/// begins.
		/// </summary>
		private void searchButton_Click( object sender, EventArgs e )
		{
			this.clearDicomWorklistListView();
			this.performQuery();
		}

		/// <summary>
		/// A chosen worklist sets the static worklist flags that FileNewSeriesDicomizeContentPage
		/// reads, and results from the previous device are cleared.
		/// </summary>
		private void worklistComboBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( this.worklistComboBox.SelectedIndex != -1 )
			{
				FileNewSeriesDicomizeContentPage.FromWorklist = true;
				FileNewSeriesDicomizeContentPage.WorklistModality = this.worklistComboBox.SelectedItem.ToString();
			}

			this.clearDicomWorklistListView();
		}

        /// <summary>
        /// Raised after a selected row's attributes have been handed to the parent form.
        /// </summary>
        public event EventHandler WorklistSelectedIndexChanged;
		private void searchResultsDicomWorklistListView_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Selection changes also fire when rows are deselected; with nothing selected there is
			// no dataset to read.
			if(this.searchResultsDicomWorklistListView.SelectedItems.Count < 1)
			{
				return;
			}
			// since the sequences may have been reordered, they may not be in the same order as the sequences list
			// so read the sequence from here
			Sequence sq = (Sequence)this.searchResultsDicomWorklistListView.SelectedItems[0].Tag;
			// GetStudy also sets the static worklist flags from this dataset.
			ReviewerStudy study = this.GetStudy( sq );
			study.Read( sq );
			study.Patient = new ReviewerPatient();
			study.Patient.Read( sq );
			CopyAttributes();
            if (WorklistSelectedIndexChanged != null)
            {
                WorklistSelectedIndexChanged(sender, e);
            }
		}

		/// <summary>
		/// Enter only starts a search when Search is enabled, that is when a worklist device exists
		/// and no query is running.
		/// </summary>
		private void searchOptionsDicomWorklistSearchPanel_EnterKeyPressed( object sender, KeyPressEventArgs e )
		{
			if( this.searchButton.Enabled )
			{
				this.searchButton_Click( sender, e );
			}
		}

		/// <summary>
		/// Saves the list layout and search fields before the handle goes, using the keys Load
		/// reads.
		/// </summary>
		protected override void OnHandleDestroyed( EventArgs e )
		{
			ListViewSettings listSettings = this.searchResultsDicomWorklistListView.GetSettings();
			ConfigurationManager.SaveObject( WorklistListViewKey, listSettings );

			DicomWorklistSearchPanelSettings settings = this.GetSettings();
			ConfigurationManager.SaveObject( WorklistQueryKey, settings );
			base.OnHandleDestroyed( e );
		}

		/// <summary>
		/// Builds a study and its patient from one worklist dataset. Study date and time come from
		/// the scheduled step start date and time, description and ID come from the requested
		/// procedure, and the referring physician is copied only when that element is present with
		/// a value.
		/// </summary>
		private ReviewerStudy GetStudy(Sequence message)
		{
			ReviewerStudy Study = new ReviewerStudy();
			if (message != null)
			{
				Study.Read(message);
				Study.Patient = new ReviewerPatient();
				Study.Patient.Read(message);

				CScheduledProcedureStepModule sps = new CScheduledProcedureStepModule();
				sps.Read(message);
				CRequestedProcedureModule rpm = new CRequestedProcedureModule();
				rpm.Read(message);
				ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Item spsi = sps.GetAppend_ScheduledProcedureStepSequence();

				PN ReferringPhysiciansName = (PN)message.FindElement((DicomTag)0x321032);
				if (ReferringPhysiciansName != null && ReferringPhysiciansName.Count > 0)
				{
					Study.Set_ReferringPhysiciansName(ReferringPhysiciansName[0]);
				}
				// A new DicomDateTime is the value used when the scheduled step has no start date
				// or time; the requested procedure getters use an empty string for the same case.
				Study.Set_StudyDate(spsi.GetFirst_ScheduledProcedureStepStartDate(new LorbeRio.Common.Lib.DataElement.DicomDateTime()));
				Study.Set_StudyTime(spsi.GetFirst_ScheduledProcedureStepStartTime(new LorbeRio.Common.Lib.DataElement.DicomDateTime()));
				Study.Set_StudyDescription(rpm.GetFirst_RequestedProcedureDescription(string.Empty));
				Study.Set_StudyID(rpm.GetFirst_RequestedProcedureID(string.Empty));

				// Records the modality of the scheduled step in the static flags that the
				// new-series page reads.
				FileNewSeriesDicomizeContentPage.FromWorklist = true;
				FileNewSeriesDicomizeContentPage.WorklistModality = spsi.Modality.ToString();

			}
			return Study;
		}

		#endregion

		private void CopyAttributes()
		{
			// Needs both a selected row and a parent form to receive the attributes.
			if (this.searchResultsDicomWorklistListView.SelectedItems.Count < 1 || this.parent == null)
			{
				return;
			}

			// since the sequences may have been reordered, they may not be in the same order as the sequences list
			// so read the sequence from here
			Sequence sq = (Sequence)this.searchResultsDicomWorklistListView.SelectedItems[0].Tag;
			ReviewerStudy study = this.GetStudy(sq);
			study.Read(sq);
			study.Patient = new ReviewerPatient();
			study.Patient.Read(sq);

			// Passes the study with AttributeSource.WorkList, so the parent knows where the values
			// came from.
			this.parent.SetStudyAttributes(study, AttributeSource.WorkList);
		}

		/// <summary>
		/// Shows or hides the procedure ID label and text box together.
		/// </summary>
		public void ShowProcedureID(bool yesOrNo)
		{
			requestedProcedureIdLabel.Visible = yesOrNo;
			requestedProcedureIdTextBox.Visible = yesOrNo;
		}

		/// <summary>
		/// Clears the results and resets the search fields through ClearParameters.
		/// </summary>
		private void clearButton_Click(object sender, EventArgs e)
		{
			searchResultsDicomWorklistListView.Items.Clear();
            ClearParameters();
		}

		private void searchResultsDicomWorklistListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{

		}

		private void searchOptionsDicomWorklistSearchPanel_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Apply a collection of settings to the control
		/// </summary>
		/// <param name="settings"></param>
		public void ApplySettings(DicomWorklistSearchPanelSettings settings)
		{
			if (settings == null) throw new ArgumentNullException("settings");

			// Layout is suspended while several controls change, and the finally block always
			// resumes it, even if a setter throws.
			this.SuspendLayout();
			try
			{
				patientIdTextBox.Text = settings.PatientId;
				patientNameTextBox.Text = settings.PatientName;
				accessionTextBox.Text = settings.AccessionNumber;
				modalityTextBox.Text = settings.Modality;
				requestedProcedureIdTextBox.Text = settings.RequestedProcedureId;
				stationAeTitleTextBox.Text = settings.StationAeTitle;
				dateRangeComboBox.SelectedItem = settings.SelectedDateRange;

                // The saved picker dates are restored only when the saved range is the localized
                // "custom" entry.
                if (settings.SelectedDateRange == LocalizationHelper.GetString("DateRangeCustom"))
                {
                    fromDateTimePicker.Value = settings.StartDate;
                    toDateTimePicker.Value = settings.EndDate;
                }
            }
			finally
			{
				this.ResumeLayout();
			}
		}

		/// <summary>
		/// Gets a collection of settings representing the current control state
		/// </summary>
		public DicomWorklistSearchPanelSettings GetSettings()
		{
			// Takes a snapshot of every search field, both picker dates and the selected range
			// text, which is a string because the date range items are strings.
			return new DicomWorklistSearchPanelSettings
			{
				PatientId = patientIdTextBox.Text,
				PatientName = patientNameTextBox.Text,
				AccessionNumber = accessionTextBox.Text,
				Modality = modalityTextBox.Text,
				RequestedProcedureId = requestedProcedureIdTextBox.Text,
				StationAeTitle = stationAeTitleTextBox.Text,
				StartDate = fromDateTimePicker.Value,
				EndDate = toDateTimePicker.Value,
				SelectedDateRange = (string)dateRangeComboBox.SelectedItem
			};
		}

        /// <summary>
        /// Empties patient ID, patient name and accession, sets both pickers to the current time
        /// and selects the localized "today" range.
        /// </summary>
        public void ClearParameters()
        {
            patientIdTextBox.Text = "";
            patientNameTextBox.Text = "";
            accessionTextBox.Text = "";
            fromDateTimePicker.Value = DateTime.Now;
            toDateTimePicker.Value = DateTime.Now;
            dateRangeComboBox.SelectedIndex = dateRangeComboBox.Items.IndexOf(LocalizationHelper.GetString("DateRangeToday"));
        }
    }
}
