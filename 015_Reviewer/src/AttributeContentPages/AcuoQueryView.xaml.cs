/*
 * Lets a user enter patient, accession, modality, AE title, procedure ID and scheduled-date
 * criteria, run them against a chosen configured device, and list the matching records. The view
 * makes the view model its DataContext and listens to its PropertyChanged. Each property change
 * re-checks whether the commands can run. A change of SelectedQueryResult copies that record into
 * the attached attribute form. QueryAcuoDevice builds one sequence of filters from the non-blank
 * fields and one of the attributes to return, and replaces QueryResults only when the response
 * status is zero.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration.Application;
using Reviewer.FormInterfaces;
using Reviewer.Query;
using Pririren.Client;
using Pririren.Client.Util;

namespace Reviewer.AttributeContentPages
{
    public partial class AcuoQueryView : UserControl
    {
        public static RoutedCommand Query = new RoutedCommand();
        public static RoutedCommand ClearForm = new RoutedCommand();

        protected AcuoQueryViewModel ViewModel { get; set; }

        /// <summary>
        /// AcuoDevices must already be non-null when the view is built, because its Count is read
        /// here. Picking the first device after InitializeComponent raises PropertyChanged, and the
        /// handler then re-queries the commands, so Query is enabled at once whenever at least one
        /// device is configured.
        /// </summary>
        public AcuoQueryView(AcuoQueryViewModel viewModel)
        {
            ViewModel = viewModel;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            DataContext = ViewModel;
            InitializeComponent();
            if (ViewModel.AcuoDevices.Count > 0)
                ViewModel.ActiveAcuoDevice = ViewModel.AcuoDevices[0];
        }

        /// <summary>
        /// Every property change re-runs CanExecute, since the Query command depends on
        /// ActiveAcuoDevice. A SelectedQueryResult change pushes to the attribute form even when
        /// the new value is null, which sends an empty study; ClearFormExecuted relies on this.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            CommandManager.InvalidateRequerySuggested();
            if (e.PropertyName == "SelectedQueryResult")
                ViewModel.PushResult2AttributeForm();
        }

        /// <summary>
        /// Query stays disabled until a device is chosen, so QueryAcuoDevice never builds a user
        /// with a null configuration from this path.
        /// </summary>
        private void QueryCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ViewModel.ActiveAcuoDevice != null;
        }

        /// <summary>
        /// The previous cursor is saved and restored in finally, so the wait cursor goes away even
        /// when the query throws. The error box prefers the inner exception's message, so a wrapped
        /// failure shows its underlying cause rather than the wrapper text.
        /// </summary>
        private void QueryExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Cursor prevCursor = Cursor;
            try
            {
                Cursor = Cursors.Wait;
                ViewModel.QueryAcuoDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.InnerException != null ? ex.InnerException.Message : ex.Message, "Failure", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Cursor = prevCursor;
            }
        }

        private void ClearFormCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ViewModel != null;
        }

        /// <summary>
        /// SelectedQueryResult is cleared first. Through ViewModel_PropertyChanged this pushes an
        /// empty study to the attribute form before the results list is dropped. QueryStartDateFrom
        /// and QueryStartDateTo are not reset by this method; only the range choice goes back to
        /// None.
        /// </summary>
        private void ClearFormExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ViewModel.SelectedQueryResult = null;
                ViewModel.QueryResults = null;
                ViewModel.QueryPatientId = null;
                ViewModel.QueryPatientName = null;
                ViewModel.QueryAccession = null;
                ViewModel.QueryModality = null;
                ViewModel.QueryAeTitle = null;
                ViewModel.QueryProcedureId = null;
                ViewModel.SelectedDateRange = DateQuerySelection.None;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.InnerException != null ? ex.InnerException.Message : ex.Message, "Failure", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// For Custom, only missing bounds are filled, so dates the user already typed survive. Any
        /// other preset overwrites both bounds with the values DateRange computes for that preset.
        /// </summary>
        void StartDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel.SelectedDateRange == DateQuerySelection.Custom)
            {
                if (!ViewModel.QueryStartDateFrom.HasValue)
                    ViewModel.QueryStartDateFrom = DateRange.DateRangeStart(ViewModel.SelectedDateRange);
                if (!ViewModel.QueryStartDateTo.HasValue)
                    ViewModel.QueryStartDateTo = DateRange.DateRangeEnd(ViewModel.SelectedDateRange);
            }
            else
            {
                ViewModel.QueryStartDateFrom = DateRange.DateRangeStart(ViewModel.SelectedDateRange);
                ViewModel.QueryStartDateTo = DateRange.DateRangeEnd(ViewModel.SelectedDateRange);
            }
        }

        /// <summary>
        /// Opening a calendar marks the range as Custom, so a later run of
        /// StartDate_SelectionChanged takes the branch that keeps existing dates instead of
        /// overwriting them from a preset.
        /// </summary>
        void DatePicker_CalendarOpened(object sender, RoutedEventArgs e)
        {
            ViewModel.SelectedDateRange = DateQuerySelection.Custom;
        }
    }

    public class AcuoQueryViewModel : ViewModel
    {
        /// <summary>
        /// Wraps one response record. Each property looks up its tag in ResultSequence and converts
        /// it to text on every read, so ResultSequence must be set before any property is read.
        /// </summary>
        public class QueryResult
        {
            public Sequence ResultSequence { get; set; }
            public string Name { get { return DicomUtility.DataElementToStringRepresentation(ResultSequence.FindElement(DicomTag.PatientName)); } }
            public string DateOfBirth { get { return DicomUtility.DataElementToStringRepresentation(ResultSequence.FindElement(DicomTag.PatientBirthDate)); } }
            public string Sex { get { return DicomUtility.DataElementToStringRepresentation(ResultSequence.FindElement(DicomTag.PatientSex)); } }
            public string PatientId { get { return DicomUtility.DataElementToStringRepresentation(ResultSequence.FindElement(DicomTag.PatientID)); } }
            public string ScheduledProceedureStepDate { get { return DicomUtility.DataElementToStringRepresentation(ResultSequence.FindElement(DicomTag.ScheduledProcedureStepStartDate)); } }
            public string ReferringPhysician { get { return DicomUtility.DataElementToStringRepresentation(ResultSequence.FindElement(DicomTag.ReferringPhysicianName)); } }
            public string AccessionNumber { get { return DicomUtility.DataElementToStringRepresentation(ResultSequence.FindElement(DicomTag.AccessionNumber)); } }
            public string RequestedProceedureDescription { get { return DicomUtility.DataElementToStringRepresentation(ResultSequence.FindElement(DicomTag.RequestedProcedureDescription)); } }
        }

        /// <summary>
        /// Must be set before any result is selected, since PushResult2AttributeForm calls it
        /// without a null check.
        /// </summary>
        IAttributeForm _attributeForm;
        public IAttributeForm AttributeForm
        {
            get { return _attributeForm; }
            set
            {
                _attributeForm = value;
                OnPropertyChanged("AttributeForm");
            }
        }
        #region Acuo HisRis Query Properties
        string _queryPatientName;
        public string QueryPatientName
        {
            get { return _queryPatientName; }
            set
            {
                _queryPatientName = value;
                OnPropertyChanged("QueryPatientName");
            }
        }
        string _queryPatientId;
        public string QueryPatientId
        {
            get { return _queryPatientId; }
            set
            {
                _queryPatientId = value;
                OnPropertyChanged("QueryPatientId");
            }
        }
        
        string _queryAccession;
        public string QueryAccession
        {
            get { return _queryAccession; }
            set 
            { 
                _queryAccession = value; 
                OnPropertyChanged("QueryAccession"); 
            }
        }
        
        string _queryModality;
        public string QueryModality
        {
            get { return _queryModality; }
            set 
            { 
                _queryModality = value; 
                OnPropertyChanged("QueryModality"); 
            }
        }
        
        string _queryAeTitle;
        public string QueryAeTitle
        {
            get { return _queryAeTitle; }
            set 
            { 
                _queryAeTitle = value; 
                OnPropertyChanged("QueryAeTitle"); 
            }
        }
        
        string _queryProcedureId;
        public string QueryProcedureId
        {
            get { return _queryProcedureId; }
            set 
            { 
                _queryProcedureId = value; 
                OnPropertyChanged("QueryProcedureId"); 
            }
        }
        
        /// <summary>
        /// The lower bound of the scheduled-date filter. QueryStartDateTo is only used when this
        /// has a value.
        /// </summary>
        DateTime? _queryStartDateFrom;
        public DateTime? QueryStartDateFrom
        {
            get { return _queryStartDateFrom; }
            set 
            { 
                _queryStartDateFrom = value; 
                OnPropertyChanged("QueryStartDateFrom"); 
            }
        }
        
        DateTime? _queryStartDateTo;
        public DateTime? QueryStartDateTo
        {
            get { return _queryStartDateTo; }
            set 
            { 
                _queryStartDateTo = value; 
                OnPropertyChanged("QueryStartDateTo"); 
            }
        }
        #endregion

        #region Query Settings Properties
        /// <summary>
        /// The devices the user can query; the view reads it in its constructor to pick a default.
        /// </summary>
        IList<WcfServiceConfiguration> _acuoDevices;
        public IList<WcfServiceConfiguration> AcuoDevices
        {
            get { return _acuoDevices; }
            set
            {
                _acuoDevices = value;
                OnPropertyChanged("AcuoDevices");
            }
        }

        WcfServiceConfiguration _activeAcuoDevice;
        public WcfServiceConfiguration ActiveAcuoDevice
        {
            get { return _activeAcuoDevice; }
            set
            {
                _activeAcuoDevice = value;
                OnPropertyChanged("ActiveAcuoDevice");
            }
        }

        /// <summary>
        /// Replaced wholesale by each successful query and set to null by ClearForm; never edited
        /// item by item here.
        /// </summary>
        ObservableCollection<QueryResult> _queryResults;
        public ObservableCollection<QueryResult> QueryResults
        {
            get { return _queryResults; }
            set
            {
                _queryResults = value;
                OnPropertyChanged("QueryResults");
            }
        }

        QueryResult _selectedQueryResult;
        public QueryResult SelectedQueryResult
        {
            get { return _selectedQueryResult; }
            set
            {
                _selectedQueryResult = value;
                OnPropertyChanged("SelectedQueryResult");
            }
        }

        DateQuerySelection _selectedDateRange;
        public DateQuerySelection SelectedDateRange
        {
            get { return _selectedDateRange; }
            set
            {
                _selectedDateRange = value;
                OnPropertyChanged("SelectedDateRange");
            }
        }
        #endregion

        object syncRoot = new object();

        public AcuoQueryViewModel()
        {
        }

        public void QueryAcuoDevice()
        {
            // Initiate the query
            AcuoHisRisUser user = new AcuoHisRisUser { AcuoServiceConfiguration = ActiveAcuoDevice };
            Sequence requestAttributes = new Sequence();
            // Starts from the user's default return attributes and adds study description, ID,
            // date and time so those come back in each record.
            Sequence resultValues = user.GetDefaultRequestValues();

            resultValues.Add(new LO(DicomTag.StudyDescription));
            resultValues.Add(new SH(DicomTag.StudyID));
            resultValues.Add(new DA(DicomTag.StudyDate));
            resultValues.Add(new TM(DicomTag.StudyTime));

            // Null or whitespace-only fields add no filter, so an empty form sends an empty
            // request sequence.
            if (!string.IsNullOrWhiteSpace(QueryPatientId))
                requestAttributes.Add(new LO(DicomTag.PatientID, QueryPatientId));
            if (!string.IsNullOrWhiteSpace(QueryPatientName))
            {
                // The free-text name is parsed into a PersonName before it becomes a PN element.
                PersonName name = new PersonName();
                name.ReadData(QueryPatientName);
                requestAttributes.Add(new PN(DicomTag.PatientName, name));
            }
            if (!string.IsNullOrWhiteSpace(QueryAccession))
                requestAttributes.Add(new SH(DicomTag.AccessionNumber, QueryAccession));
            if (!string.IsNullOrWhiteSpace(QueryModality))
                requestAttributes.Add(new CS(DicomTag.Modality, QueryModality));
            if (!string.IsNullOrWhiteSpace(QueryAeTitle))
                requestAttributes.Add(new AE(DicomTag.ScheduledStationAETitle, QueryAeTitle));
            if (!string.IsNullOrWhiteSpace(QueryProcedureId))
                requestAttributes.Add(new SH(DicomTag.RequestedProcedureID, QueryProcedureId));

            // From plus To gives a range, and From alone gives a single date. To alone adds no
            // date filter: for example, only To set to 5 March means no date constraint is sent.
            if (QueryStartDateFrom.HasValue)
            {
                DicomDateTime date = QueryStartDateTo.HasValue ?
                    new DicomDateTime(QueryStartDateFrom.Value, QueryStartDateTo.Value) :
                    new DicomDateTime(QueryStartDateFrom.Value);
                requestAttributes.Add(new DA(DicomTag.ScheduledProcedureStepStartDate, date));
            }

            // Exceptions from the query are not caught here; they reach QueryExecuted, which shows
            // them in a message box.
            PhiQueryResponse results = user.Query(requestAttributes, resultValues);
            // Results are replaced only when the status value is 0x0000. Any other status leaves
            // the previous results in place with no message shown.
            if ((results.Status.FindElement(DicomTag.Status) as US)[0] == 0x0000)
            {
                QueryResults = new ObservableCollection<QueryResult>(results.Results.Select(r => new QueryResult { ResultSequence = r }));
            }
        }

        /// <summary>
        /// Copies query results into the IAttribute form.
        /// </summary>
        public void PushResult2AttributeForm()
        {
            // A fresh study and patient are built on each call, so no values remain from an
            // earlier selection. With no selection, both stay unread and the form receives an
            // empty study.
            ReviewerStudy study = new ReviewerStudy();
            study.Patient = new ReviewerPatient();
            if (SelectedQueryResult != null)
            {
                ((IODModuleBase)study).Read(SelectedQueryResult.ResultSequence);
                study.Patient.Read(SelectedQueryResult.ResultSequence);
            }
            // The study is handed over tagged as coming from the Acuo source.
            AttributeForm.SetStudyAttributes(study, AttributeSource.Acuo);
        }
    }
}
