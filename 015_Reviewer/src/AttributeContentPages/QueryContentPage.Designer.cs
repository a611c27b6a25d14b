namespace Reviewer.AttributeContentPages
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Common.Lib.IOD;
    using LorbeRio.Common.Lib.IOD.Module;
    using LorbeRio.Common.SCU;
    using LorbeRio.Common.SCU.Common;
    using Reviewer.Common;
    using Reviewer.Common.IOD;
    using Reviewer.Common.Utility;
    using Reviewer.Configuration;
    using Reviewer.Configuration.Application;
    using Reviewer.Controls;
    using Reviewer.DicomizeContentPages;
    using Reviewer.FormInterfaces;
    using Reviewer.Localization;

    public class QueryContentPage : UserControl           
    {
        public delegate LorbeRio.Common.SCU.FindIntermediateResponses doQueryDelegate();
        private delegate void AddSequenceToDicomStudyListViewDelegate(LorbeRio.Common.Lib.DataElement.Sequence seq);
        private const string ModalityWorklistManagementSop = "1.2.840.10008.5.1.4.31";   
        private System.Collections.ArrayList sequences;            
        private int currentDeviceIndex;
        private List<DicomDeviceConfiguration> _devices;
        private IAttributeForm parent;     
        private bool manualDateChange;
        private bool querying;
        private System.ComponentModel.IContainer components = null;
        private DicomStudyListView dicomStudyListView;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Label patientIdLabel;
        private System.Windows.Forms.Label patientNameLabel;
        private System.Windows.Forms.Label studyDateLabel;
        private System.Windows.Forms.Label studyIdLabel;
        private System.Windows.Forms.Label accessionLabel;
        private System.Windows.Forms.TextBox patientIdTextBox;
        private System.Windows.Forms.TextBox patientNameTextBox;
        private System.Windows.Forms.TextBox studyIdTextBox;
        private System.Windows.Forms.TextBox accessionTextBox;
        private System.Windows.Forms.Label deviceLabel;
        private System.Windows.Forms.ComboBox deviceComboBox;
        private DateTimePicker fromDateTimePicker;
        private DateTimePicker toDateTimePicker;
        private Label dashLabel;
        private Panel optionsPanel;
        private ComboBox dateRangeComboBox;
        private Button clearButtton;

        public static event EventHandler PacsClearButtonClicked;

        public DicomDeviceConfiguration SelectedDevice
        {
            get
            {
                if(this.currentDeviceIndex < 0)
                {
                    return null;
                }
                else
                {
                    return _devices[this.currentDeviceIndex];
                }
            }
        }      

        public QueryContentPage(IAttributeForm parentForm, bool showApplyAllStudiesCheckbox)
        {
            this.InitializeComponent();           
            this.parent = parentForm;
            _devices = new List<DicomDeviceConfiguration>();
            this.currentDeviceIndex = -1;
            this.sequences = new System.Collections.ArrayList();           
            this.updateDisplay();

            DateTime.Now.ToString(LocalizationHelper.dtfi.ShortDatePattern);
        }

        protected void AddDevice(DicomDeviceConfiguration device)
        {
            int i = this.deviceComboBox.Items.Add(device);

            if (i > -1)
            {
                this.deviceComboBox.SelectedIndex = i;
            }
        }

        protected void RemoveDevice(DicomDeviceConfiguration device)
        {
            this.deviceComboBox.Items.Remove(device);           

            if (this.deviceComboBox.Items.Count > -1)
            {
                this.deviceComboBox.SelectedIndex = this.deviceComboBox.Items.Count - 1;
            }
        }

        private FindIntermediateResponses doQuery()
        {
            LorbeRio.Common.Lib.DataElement.LO pId = null;
            LorbeRio.Common.Lib.DataElement.PN pName = null;
            LorbeRio.Common.Lib.DataElement.DA studyDate = null;
            LorbeRio.Common.Lib.DataElement.SH aNumber = null;
            LorbeRio.Common.Lib.DataElement.SH sId = null;

            try
            {
                Reviewer.Configuration.Application.DicomDeviceConfiguration selectedDevice = this.SelectedDevice;

                if (selectedDevice == null)
                {
                    return null;
                }                      
                
                if (this.patientIdTextBox.Text.Length > 0)
                {
                    pId = new LorbeRio.Common.Lib.DataElement.LO(Tags.PatientID, this.patientIdTextBox.Text); 
                }

                if (this.dateRangeComboBox.SelectedItem.ToString() != LocalizationHelper.GetString("DateRangeAllDates"))
                {
                    studyDate = new LorbeRio.Common.Lib.DataElement.DA(selectedDevice.IsModalityWorklist ? Tags.ScheduledProcedureStepStartDate : Tags.StudyDate);
                    studyDate.Count = 1;
                    studyDate[0].IsARange = true;
                    studyDate[0].Start.Year = (short)this.fromDateTimePicker.Value.Year;
                    studyDate[0].Start.Month = (short)this.fromDateTimePicker.Value.Month;
                    studyDate[0].Start.Day = (short)this.fromDateTimePicker.Value.Day;
                    studyDate[0].End.Year = (short)this.toDateTimePicker.Value.Year;
                    studyDate[0].End.Month = (short)this.toDateTimePicker.Value.Month;
                    studyDate[0].End.Day = (short)this.toDateTimePicker.Value.Day;
                }

                if (this.accessionTextBox.Text.Length > 0)
                {
                    aNumber = new LorbeRio.Common.Lib.DataElement.SH(Tags.AccessionNumber, this.accessionTextBox.Text); 
                }

                if (this.studyIdTextBox.Text.Length > 0)
                {
                    sId = new LorbeRio.Common.Lib.DataElement.SH(Tags.StudyID, this.studyIdTextBox.Text);
                }

                if (this.patientNameTextBox.Text.Length > 0)
                {
                    LorbeRio.Common.Lib.DataElement.PersonName pn = new LorbeRio.Common.Lib.DataElement.PersonName();
                    pn.ReadData(this.patientNameTextBox.Text);
                    pName = new LorbeRio.Common.Lib.DataElement.PN(Tags.PatientName, pn);
                }

                SCUFind find;

                if (selectedDevice.IsModalityWorklist)
                {
                    Sequence s = new Sequence();

                    find = new SCUFind(selectedDevice.Host, (ushort)selectedDevice.Port,
                        new LorbeRio.Common.Lib.Sockets.TlsConfiguration(),
                        ConfigurationManager.AppConfig.GeneralConfig.AeTitle, 
                        selectedDevice.AeTitle, ModalityWorklistManagementSop);                

                    //Add Attributes
                    if (aNumber != null)  
                    {
                        s.Add(aNumber);
                    }
                    else
                    {
                        s.Add(new LorbeRio.Common.Lib.DataElement.SH(Tags.AccessionNumber));  
                    }
                    
                    s.Add(new LorbeRio.Common.Lib.DataElement.PN(Tags.ReferringPhysicianName));

                    if (pName != null) 
                    {
                        s.Add(pName);
                    }
                    else
                    {
                        s.Add(new LorbeRio.Common.Lib.DataElement.PN(Tags.PatientName));
                    }

                    if (pId != null)   
                    {
                        s.Add(pId);
                    }
                    else
                    {
                        s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.PatientID));
                    }

                    s.Add(new LorbeRio.Common.Lib.DataElement.DA(Tags.PatientBirthDate));
                    s.Add(new LorbeRio.Common.Lib.DataElement.CS(Tags.PatientSex));
                    s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.OtherPatientIDs));
                    s.Add(new LorbeRio.Common.Lib.DataElement.DS(Tags.PatientWeight));
                    s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.MedicalAlerts));
                    s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.Allergies));
                    s.Add(new LorbeRio.Common.Lib.DataElement.UI(Tags.StudyInstanceUID));
                    s.Add(new LorbeRio.Common.Lib.DataElement.CS(Tags.StudyStatusID));
                    s.Add(new LorbeRio.Common.Lib.DataElement.PN(Tags.RequestingPhysician));
                    s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.RequestedProcedureDescription));
                    s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.AdmissionID));
                    s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.SpecialNeeds));
                    s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.CurrentPatientLocation));
                    s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.PatientState));

                    //Sequence Attributes
                    SQ procedureSQ = new SQ(Tags.ScheduledProcedureStepSequence);
                    Sequence procedureSeq = new Sequence();
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.CS(Tags.Modality));
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.RequestedContrastAgent));
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.AE(Tags.ScheduledStationAETitle));

                    if(studyDate != null)
                    {
                        procedureSeq.Add(studyDate);
                    }
                    else
                    {
                        procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.DA(Tags.ScheduledProcedureStepStartDate));
                    }
                    
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.TM(Tags.ScheduledProcedureStepStartTime));
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.PN(Tags.ScheduledPerformingPhysicianName));
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.ScheduledProcedureStepDescription));
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.SH(Tags.ScheduledProcedureStepID));
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.SH(Tags.ScheduledStationName));
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.SH(Tags.ScheduledProcedureStepLocation));
                    procedureSeq.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.PreMedication));
                    procedureSQ.AddItem(procedureSeq);

                    s.Add(procedureSQ);

                    s.Add(new LorbeRio.Common.Lib.DataElement.SH(Tags.RequestedProcedureID));
                    s.Add(new LorbeRio.Common.Lib.DataElement.SH(Tags.RequestedProcedurePriority));
                    s.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.PatientTransportArrangements));

                    find.Requests.Add(s);
                }
                else
                {
                    find = new SCUFind(selectedDevice.Host, (ushort)selectedDevice.Port, 
                        new LorbeRio.Common.Lib.Sockets.TlsConfiguration(),
                        ConfigurationManager.AppConfig.GeneralConfig.AeTitle, 
                        selectedDevice.AeTitle, "1.2.840.10008.5.1.4.1.2.2.1");
                    
                    find.Requests.Clear();

                    QueryRequest request = find.Requests.AddStudyRootStudyLevel();

                    if (pId != null) 
                    {
                        request.Add(pId);
                    }
                    else
                    {
                        request.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.PatientID));  
                    }

                    if (studyDate != null) 
                    {
                        request.Add(studyDate);
                    }
                    else
                    {
                        request.Add(new LorbeRio.Common.Lib.DataElement.DA(Tags.StudyDate));   
                    }

                    if (aNumber != null)  
                    {
                        request.Add(aNumber); 
                    }
                    else
                    {
                        request.Add(new LorbeRio.Common.Lib.DataElement.SH(Tags.AccessionNumber));  
                    }

                    request.Add(new LorbeRio.Common.Lib.DataElement.TM(Tags.StudyTime));	    

                    if (sId != null)
                    {
                        request.Add(sId);
                    }
                    else
                    {
                        request.Add(new LorbeRio.Common.Lib.DataElement.SH(Tags.StudyID));
                    }

                    request.Add(new LorbeRio.Common.Lib.DataElement.UI(Tags.StudyInstanceUID));    
                    request.Add(new LorbeRio.Common.Lib.DataElement.PN(Tags.ReferringPhysicianName));	    
                    request.Add(new LorbeRio.Common.Lib.DataElement.LO(Tags.StudyDescription));   
                    request.Add(new LorbeRio.Common.Lib.DataElement.PN(Tags.NameOfPhysiciansReadingStudy));
                    request.Add(new LorbeRio.Common.Lib.DataElement.DA(Tags.PatientBirthDate));
                    request.Add(new LorbeRio.Common.Lib.DataElement.CS(Tags.PatientSex));            

                    if (pName != null)
                    {
                        request.Add(pName);   
                    }
                    else
                    {
                        request.Add(new LorbeRio.Common.Lib.DataElement.PN(Tags.PatientName));	   
                    }
                }

                this.sequences.Clear();
                find.ResponseCallBack += new SCUFind.ResponseCallBackDelegate(this.responseCallbackHandler);
                find.Query();                          

                if (find.Responses.Count < 1)
                {
                    this.dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("ErrorNoResults");
                }

                return find.Responses[0].IntermediateResponses;
            }
            catch (Exception ex)
            {
                this.dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("Error0", ex.Message);
            }

            return null;
        }

        private void updateDisplay()
        {		               
            if (this.InvokeRequired == true)
            {  
                this.Invoke(new MethodInvoker(this.updateDisplay));
            }
            else
            {
                this.searchButton.Enabled = !this.querying;
            }
        }	

        private void responseCallbackHandler(QueryRequest request, FindResponse response, FindIntermediateResponse ir)
        {
            try
            {
                if (ir != null)
                {
                    switch (ir.Rsp.GetFirst_Status())
                    {
                        case 0x0000:    // done
                        case 0xFF00:   //pending
                        case 0xFF01:
                            // process this rsp
                            this.sequences.Add(ir.Message);
                            break;
                    }
                }

                if(response != null)
                {
                    ushort statusCode = response.Rsp.GetFirst_Status();

                    switch (statusCode)
                    {
                        case 0xFF00:
                        case 0xFF01:                                
                            break;
                        case 0xFE00:
                            dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("QueryCancelled");                                                        
                            break;
                        case 0xA900:
                            dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("SOPClassMismatch");                                                         
                            break;
                        case 0xC000:
                            dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("ErrorRemoteServerCouldNotProcess");                                                         
                            break;
                        case 0xA700:
                            dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("ErrorDicomOutOfResources");                                                           
                            break;
                        case 0x0000:
                            dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("NoStudies");                                
                            this.loadSequences();                                                       
                            break;                                  
                        default:
                            dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("DicomError0FromRemoteHost", response.Rsp.GetFirst_Status().ToString("X"));
                            this.loadSequences();                                                       
                            break;
                    }
                }              
            }            
            catch (Exception ex) { }
        }

        private void loadSequences()
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(this.loadSequences));
            }
            else
            {
                foreach (Sequence seq in this.sequences)
                {
                    this.dicomStudyListView.AddSequence(seq);
                }
            }
        }
        
        private void searchButton_Click(object sender, EventArgs e)
        {
            using (new AutoCursor(this))
            {
                this.dicomStudyListView.Items.Clear();
                this.dicomStudyListView.Refresh();
                this.dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("Searching");
                querying = true;
                updateDisplay();
                doQuery();

                if (this.dicomStudyListView.EmptyMsg == LocalizationHelper.GetString("Searching"))
                {
                    this.dicomStudyListView.EmptyMsg = LocalizationHelper.GetString("NoStudies");
                }

                querying = false;
                updateDisplay();
            }
        }
        
        private void deviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.currentDeviceIndex = this.deviceComboBox.SelectedIndex;
            this.updateDisplay();
        }
      
        private void dicomStudyListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CopyAttributes();
            this.updateDisplay();            
        }

        private void QueryContentPage_Load(object sender, EventArgs e)
        {
            this.dateRangeComboBox.Items.Clear();
            this.dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeToday"));
            this.dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeYesturday"));
            this.dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastWeek"));
            this.dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastMonth"));
            this.dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeLastYear"));
            this.dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeAllDates"));
            this.dateRangeComboBox.Items.Add(LocalizationHelper.GetString("DateRangeCustom"));
            this.dateRangeComboBox.SelectedIndex = 0;

            var devices = ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>();

            foreach(DicomDeviceConfiguration device in devices)
            {
                if(device.IsQuerySCP)
                {
                    this._devices.Add(device);
                    this.deviceComboBox.Items.Add(device);
                }
            }

            if (this.deviceComboBox.Items.Count > 0)
            {
                this.searchButton.Enabled = true;
                this.deviceComboBox.SelectedIndex = 0;
                this.deviceComboBox.DisplayMember = "Name";
            }
            else
            {
                this.searchButton.Enabled = false;
            }
        }

        private void dateRangeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.manualDateChange = false;

            if (this.dateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeToday"))
            {
                this.fromDateTimePicker.Value = DateTime.Today;
                this.toDateTimePicker.Value = DateTime.Today;
            }
            else if (this.dateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeYesturday"))
            {
                DateTime dt = DateTime.Today.AddDays(-1);
                this.fromDateTimePicker.Value = dt;
                this.toDateTimePicker.Value = dt;
            }
            else if (this.dateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeLastWeek"))
            {
                DateTime dt = DateTime.Today.AddDays(-7);
                this.fromDateTimePicker.Value = dt;
                this.toDateTimePicker.Value = DateTime.Today;
            }
            else if (this.dateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeLastMonth"))
            {
                DateTime dt = DateTime.Today.AddMonths(-1);
                this.fromDateTimePicker.Value = dt;
                this.toDateTimePicker.Value = DateTime.Today;
            }
            else if (this.dateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeLastYear"))
            {
                DateTime dt = DateTime.Today.AddYears(-1);
                this.fromDateTimePicker.Value = dt;
                this.toDateTimePicker.Value = DateTime.Today;
            }
            else if (this.dateRangeComboBox.SelectedItem.ToString() == LocalizationHelper.GetString("DateRangeAllDates"))
            {
                this.fromDateTimePicker.Value = DateTime.Today;
                this.toDateTimePicker.Value = DateTime.Today;
            }
        }

        private void fromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (this.manualDateChange == true)
            {
                this.manualDateChange = false;
                this.dateRangeComboBox.SelectedItem = LocalizationHelper.GetString("DateRangeCustom");
            }           
        }

        private void fromDateTimePicker_DropDown(object sender, EventArgs e)
        {
            this.manualDateChange = true;
        }

        private void fromDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            this.manualDateChange = true;
        }

        private void toDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (this.manualDateChange == true)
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

        private void queryKeyPressEvent(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                this.searchButton_Click(sender, e);
            }
        }

        private void CopyAttributes()
        {
            FileContainerDicomizeContentPage.AttributeSource = FormInterfaces.AttributeSource.PACS;
            if (dicomStudyListView.SelectedItems.Count < 1)
                return;

            Sequence searchseq = (Sequence)dicomStudyListView.SelectedItems[0].Tag;
            ReviewerStudy iodStudy = new ReviewerStudy();
            iodStudy.Read(searchseq);

            iodStudy.Patient = new ReviewerPatient();
            iodStudy.Patient.Read(searchseq);

            this.parent.SetStudyAttributes(iodStudy, FormInterfaces.AttributeSource.PACS);
        }
        
        private void clearButtton_Click(object sender, EventArgs e)
        {
            dicomStudyListView.Items.Clear();
            this.patientIdTextBox.Text = "";
            this.patientNameTextBox.Text = "";
            this.accessionTextBox.Text = "";
            this.studyIdTextBox.Text = "";
            this.fromDateTimePicker.Value = DateTime.Now;
            this.toDateTimePicker.Value = DateTime.Now;
            this.dateRangeComboBox.SelectedIndex = this.dateRangeComboBox.Items.IndexOf(LocalizationHelper.GetString("DateRangeToday"));
        }

        private void optionsPanel_Paint(object sender, PaintEventArgs e)
        {

        }      

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryContentPage));
            this.searchButton = new System.Windows.Forms.Button();
            this.patientIdLabel = new System.Windows.Forms.Label();
            this.patientNameLabel = new System.Windows.Forms.Label();
            this.studyDateLabel = new System.Windows.Forms.Label();
            this.studyIdLabel = new System.Windows.Forms.Label();
            this.accessionLabel = new System.Windows.Forms.Label();
            this.patientIdTextBox = new System.Windows.Forms.TextBox();
            this.patientNameTextBox = new System.Windows.Forms.TextBox();
            this.studyIdTextBox = new System.Windows.Forms.TextBox();
            this.accessionTextBox = new System.Windows.Forms.TextBox();
            this.deviceLabel = new System.Windows.Forms.Label();
            this.deviceComboBox = new System.Windows.Forms.ComboBox();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.dashLabel = new System.Windows.Forms.Label();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.clearButtton = new System.Windows.Forms.Button();
            this.dateRangeComboBox = new System.Windows.Forms.ComboBox();
            this.dicomStudyListView = new Reviewer.Controls.DicomStudyListView();
            this.optionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // patientIdLabel
            // 
            resources.ApplyResources(this.patientIdLabel, "patientIdLabel");
            this.patientIdLabel.Name = "patientIdLabel";
            // 
            // patientNameLabel
            // 
            resources.ApplyResources(this.patientNameLabel, "patientNameLabel");
            this.patientNameLabel.Name = "patientNameLabel";
            // 
            // studyDateLabel
            // 
            resources.ApplyResources(this.studyDateLabel, "studyDateLabel");
            this.studyDateLabel.Name = "studyDateLabel";
            // 
            // studyIdLabel
            // 
            resources.ApplyResources(this.studyIdLabel, "studyIdLabel");
            this.studyIdLabel.Name = "studyIdLabel";
            // 
            // accessionLabel
            // 
            resources.ApplyResources(this.accessionLabel, "accessionLabel");
            this.accessionLabel.Name = "accessionLabel";
            // 
            // patientIdTextBox
            // 
            resources.ApplyResources(this.patientIdTextBox, "patientIdTextBox");
            this.patientIdTextBox.Name = "patientIdTextBox";
            this.patientIdTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // patientNameTextBox
            // 
            resources.ApplyResources(this.patientNameTextBox, "patientNameTextBox");
            this.patientNameTextBox.Name = "patientNameTextBox";
            this.patientNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // studyIdTextBox
            // 
            resources.ApplyResources(this.studyIdTextBox, "studyIdTextBox");
            this.studyIdTextBox.Name = "studyIdTextBox";
            this.studyIdTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // accessionTextBox
            // 
            resources.ApplyResources(this.accessionTextBox, "accessionTextBox");
            this.accessionTextBox.Name = "accessionTextBox";
            this.accessionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // deviceLabel
            // 
            resources.ApplyResources(this.deviceLabel, "deviceLabel");
            this.deviceLabel.Name = "deviceLabel";
            // 
            // deviceComboBox
            // 
            this.deviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.deviceComboBox, "deviceComboBox");
            this.deviceComboBox.Name = "deviceComboBox";
            this.deviceComboBox.SelectedIndexChanged += new System.EventHandler(this.deviceComboBox_SelectedIndexChanged);
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.fromDateTimePicker, "fromDateTimePicker");
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.fromDateTimePicker_ValueChanged);
            this.fromDateTimePicker.DropDown += new System.EventHandler(this.fromDateTimePicker_DropDown);
            this.fromDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fromDateTimePicker_KeyDown);
            this.fromDateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.toDateTimePicker, "toDateTimePicker");
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.ValueChanged += new System.EventHandler(this.toDateTimePicker_ValueChanged);
            this.toDateTimePicker.DropDown += new System.EventHandler(this.toDateTimePicker_DropDown);
            this.toDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toDateTimePicker_KeyDown);
            this.toDateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // dashLabel
            // 
            resources.ApplyResources(this.dashLabel, "dashLabel");
            this.dashLabel.Name = "dashLabel";
            // 
            // optionsPanel
            // 
            this.optionsPanel.Controls.Add(this.clearButtton);
            this.optionsPanel.Controls.Add(this.dateRangeComboBox);
            this.optionsPanel.Controls.Add(this.studyIdTextBox);
            this.optionsPanel.Controls.Add(this.searchButton);
            this.optionsPanel.Controls.Add(this.dashLabel);
            this.optionsPanel.Controls.Add(this.toDateTimePicker);
            this.optionsPanel.Controls.Add(this.patientIdLabel);
            this.optionsPanel.Controls.Add(this.fromDateTimePicker);
            this.optionsPanel.Controls.Add(this.patientNameLabel);
            this.optionsPanel.Controls.Add(this.studyDateLabel);
            this.optionsPanel.Controls.Add(this.deviceComboBox);
            this.optionsPanel.Controls.Add(this.studyIdLabel);
            this.optionsPanel.Controls.Add(this.deviceLabel);
            this.optionsPanel.Controls.Add(this.accessionLabel);
            this.optionsPanel.Controls.Add(this.accessionTextBox);
            this.optionsPanel.Controls.Add(this.patientIdTextBox);
            this.optionsPanel.Controls.Add(this.patientNameTextBox);
            resources.ApplyResources(this.optionsPanel, "optionsPanel");
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.optionsPanel_Paint);
            // 
            // clearButtton
            // 
            resources.ApplyResources(this.clearButtton, "clearButtton");
            this.clearButtton.Name = "clearButtton";
            this.clearButtton.UseVisualStyleBackColor = true;
            this.clearButtton.Click += new System.EventHandler(this.clearButtton_Click);
            // 
            // dateRangeComboBox
            // 
            this.dateRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateRangeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.dateRangeComboBox, "dateRangeComboBox");
            this.dateRangeComboBox.Name = "dateRangeComboBox";
            this.dateRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.dateRangeComboBox_SelectedIndexChanged);
            // 
            // dicomStudyListView
            // 
            this.dicomStudyListView.AllowColumnReorder = true;
            resources.ApplyResources(this.dicomStudyListView, "dicomStudyListView");
            this.dicomStudyListView.EmptyMsg = null;
            this.dicomStudyListView.FullRowSelect = true;
            this.dicomStudyListView.HideSelection = false;
            this.dicomStudyListView.MultiSelect = false;
            this.dicomStudyListView.Name = "dicomStudyListView";
            this.dicomStudyListView.UseCompatibleStateImageBehavior = false;
            this.dicomStudyListView.View = System.Windows.Forms.View.Details;
            this.dicomStudyListView.SelectedIndexChanged += new System.EventHandler(this.dicomStudyListView_SelectedIndexChanged);
            // 
            // QueryContentPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dicomStudyListView);
            this.Controls.Add(this.optionsPanel);
            this.Name = "QueryContentPage";
            this.Load += new System.EventHandler(this.QueryContentPage_Load);
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
