namespace Reviewer.AttributeContentPages {
    partial class DicomWorklistQueryContentPage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.searchParametersPanel = new System.Windows.Forms.Panel();
            this.dateRangeComboBox = new System.Windows.Forms.ComboBox();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.dashLabel = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.startDateLabel = new System.Windows.Forms.Label();
            this.requestedProcedureIdTextBox = new System.Windows.Forms.TextBox();
            this.requestedProcedureIdLabel = new System.Windows.Forms.Label();
            this.stationAeTitleTextBox = new System.Windows.Forms.TextBox();
            this.stationAeTitleLabel = new System.Windows.Forms.Label();
            this.modalityTextBox = new System.Windows.Forms.TextBox();
            this.modalityLabel = new System.Windows.Forms.Label();
            this.accessionTextBox = new System.Windows.Forms.TextBox();
            this.accessionLabel = new System.Windows.Forms.Label();
            this.patientNameTextBox = new System.Windows.Forms.TextBox();
            this.patientNameLabel = new System.Windows.Forms.Label();
            this.patientIdTextBox = new System.Windows.Forms.TextBox();
            this.patientIdLabel = new System.Windows.Forms.Label();
            this.worklistLabel = new System.Windows.Forms.Label();
            this.worklistComboBox = new System.Windows.Forms.ComboBox();
            this.clearButton = new System.Windows.Forms.Button();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchResultsDicomWorklistListView = new Reviewer.Controls.DicomWorklistListView();
            this.searchParametersPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchParametersPanel
            // 
            this.searchParametersPanel.Controls.Add(this.dateRangeComboBox);
            this.searchParametersPanel.Controls.Add(this.toDateTimePicker);
            this.searchParametersPanel.Controls.Add(this.dashLabel);
            this.searchParametersPanel.Controls.Add(this.fromDateTimePicker);
            this.searchParametersPanel.Controls.Add(this.startDateLabel);
            this.searchParametersPanel.Controls.Add(this.requestedProcedureIdTextBox);
            this.searchParametersPanel.Controls.Add(this.requestedProcedureIdLabel);
            this.searchParametersPanel.Controls.Add(this.stationAeTitleTextBox);
            this.searchParametersPanel.Controls.Add(this.stationAeTitleLabel);
            this.searchParametersPanel.Controls.Add(this.modalityTextBox);
            this.searchParametersPanel.Controls.Add(this.modalityLabel);
            this.searchParametersPanel.Controls.Add(this.accessionTextBox);
            this.searchParametersPanel.Controls.Add(this.accessionLabel);
            this.searchParametersPanel.Controls.Add(this.patientNameTextBox);
            this.searchParametersPanel.Controls.Add(this.patientNameLabel);
            this.searchParametersPanel.Controls.Add(this.patientIdTextBox);
            this.searchParametersPanel.Controls.Add(this.patientIdLabel);
            this.searchParametersPanel.Controls.Add(this.worklistLabel);
            this.searchParametersPanel.Controls.Add(this.worklistComboBox);
            this.searchParametersPanel.Controls.Add(this.clearButton);
            this.searchParametersPanel.Controls.Add(this.searchButton);
            this.searchParametersPanel.Location = new System.Drawing.Point( 0, 102 );
            this.searchParametersPanel.Name = "searchParametersPanel";
            this.searchParametersPanel.Size = new System.Drawing.Size( 705, 143 );
            this.searchParametersPanel.TabIndex = 7;
            // 
            // dateRangeComboBox
            // 
            this.dateRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateRangeComboBox.FormattingEnabled = true;
            this.dateRangeComboBox.Location = new System.Drawing.Point( 426, 80 );
            this.dateRangeComboBox.Name = "dateRangeComboBox";
            this.dateRangeComboBox.Size = new System.Drawing.Size( 214, 21 );
            this.dateRangeComboBox.TabIndex = 75;
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDateTimePicker.Location = new System.Drawing.Point( 240, 80 );
            this.toDateTimePicker.Margin = new System.Windows.Forms.Padding( 2 );
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size( 103, 20 );
            this.toDateTimePicker.TabIndex = 74;
            // 
            // dashLabel
            // 
            this.dashLabel.AutoSize = true;
            this.dashLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dashLabel.Location = new System.Drawing.Point( 227, 84 );
            this.dashLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.dashLabel.Name = "dashLabel";
            this.dashLabel.Size = new System.Drawing.Size( 10, 13 );
            this.dashLabel.TabIndex = 73;
            this.dashLabel.Text = "-";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDateTimePicker.Location = new System.Drawing.Point( 120, 80 );
            this.fromDateTimePicker.Margin = new System.Windows.Forms.Padding( 2 );
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size( 103, 20 );
            this.fromDateTimePicker.TabIndex = 72;
            // 
            // startDateLabel
            // 
            this.startDateLabel.AutoSize = true;
            this.startDateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.startDateLabel.Location = new System.Drawing.Point( 13, 68 );
            this.startDateLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new System.Drawing.Size( 55, 13 );
            this.startDateLabel.TabIndex = 71;
            this.startDateLabel.Text = "Start Date";
            // 
            // requestedProcedureIdTextBox
            // 
            this.requestedProcedureIdTextBox.Location = new System.Drawing.Point( 426, 54 );
            this.requestedProcedureIdTextBox.Margin = new System.Windows.Forms.Padding( 2 );
            this.requestedProcedureIdTextBox.Name = "requestedProcedureIdTextBox";
            this.requestedProcedureIdTextBox.Size = new System.Drawing.Size( 223, 20 );
            this.requestedProcedureIdTextBox.TabIndex = 70;
            this.requestedProcedureIdTextBox.Visible = false;
            // 
            // requestedProcedureIdLabel
            // 
            this.requestedProcedureIdLabel.AutoSize = true;
            this.requestedProcedureIdLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.requestedProcedureIdLabel.Location = new System.Drawing.Point( 351, 58 );
            this.requestedProcedureIdLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.requestedProcedureIdLabel.Name = "requestedProcedureIdLabel";
            this.requestedProcedureIdLabel.Size = new System.Drawing.Size( 70, 13 );
            this.requestedProcedureIdLabel.TabIndex = 69;
            this.requestedProcedureIdLabel.Text = "Procedure ID";
            this.requestedProcedureIdLabel.Visible = false;
            // 
            // stationAeTitleTextBox
            // 
            this.stationAeTitleTextBox.Location = new System.Drawing.Point( 120, 54 );
            this.stationAeTitleTextBox.Margin = new System.Windows.Forms.Padding( 2 );
            this.stationAeTitleTextBox.Name = "stationAeTitleTextBox";
            this.stationAeTitleTextBox.Size = new System.Drawing.Size( 223, 20 );
            this.stationAeTitleTextBox.TabIndex = 68;
            // 
            // stationAeTitleLabel
            // 
            this.stationAeTitleLabel.AutoSize = true;
            this.stationAeTitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.stationAeTitleLabel.Location = new System.Drawing.Point( 13, 48 );
            this.stationAeTitleLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.stationAeTitleLabel.Name = "stationAeTitleLabel";
            this.stationAeTitleLabel.Size = new System.Drawing.Size( 44, 13 );
            this.stationAeTitleLabel.TabIndex = 67;
            this.stationAeTitleLabel.Text = "AE Title";
            // 
            // modalityTextBox
            // 
            this.modalityTextBox.Location = new System.Drawing.Point( 426, 29 );
            this.modalityTextBox.Margin = new System.Windows.Forms.Padding( 2 );
            this.modalityTextBox.Name = "modalityTextBox";
            this.modalityTextBox.Size = new System.Drawing.Size( 223, 20 );
            this.modalityTextBox.TabIndex = 66;
            // 
            // modalityLabel
            // 
            this.modalityLabel.AutoSize = true;
            this.modalityLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.modalityLabel.Location = new System.Drawing.Point( 351, 33 );
            this.modalityLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.modalityLabel.Name = "modalityLabel";
            this.modalityLabel.Size = new System.Drawing.Size( 46, 13 );
            this.modalityLabel.TabIndex = 65;
            this.modalityLabel.Text = "Modality";
            // 
            // accessionTextBox
            // 
            this.accessionTextBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.accessionTextBox.Location = new System.Drawing.Point( 120, 29 );
            this.accessionTextBox.Margin = new System.Windows.Forms.Padding( 2 );
            this.accessionTextBox.Name = "accessionTextBox";
            this.accessionTextBox.Size = new System.Drawing.Size( 223, 20 );
            this.accessionTextBox.TabIndex = 64;
            // 
            // accessionLabel
            // 
            this.accessionLabel.AutoSize = true;
            this.accessionLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.accessionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.accessionLabel.Location = new System.Drawing.Point( 13, 28 );
            this.accessionLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.accessionLabel.Name = "accessionLabel";
            this.accessionLabel.Size = new System.Drawing.Size( 96, 13 );
            this.accessionLabel.TabIndex = 63;
            this.accessionLabel.Text = "Accession Number";
            // 
            // patientNameTextBox
            // 
            this.patientNameTextBox.Location = new System.Drawing.Point( 426, 5 );
            this.patientNameTextBox.Margin = new System.Windows.Forms.Padding( 2 );
            this.patientNameTextBox.Name = "patientNameTextBox";
            this.patientNameTextBox.Size = new System.Drawing.Size( 223, 20 );
            this.patientNameTextBox.TabIndex = 54;
            // 
            // patientNameLabel
            // 
            this.patientNameLabel.AutoSize = true;
            this.patientNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.patientNameLabel.Location = new System.Drawing.Point( 351, 9 );
            this.patientNameLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.patientNameLabel.Name = "patientNameLabel";
            this.patientNameLabel.Size = new System.Drawing.Size( 71, 13 );
            this.patientNameLabel.TabIndex = 53;
            this.patientNameLabel.Text = "Patient Name";
            // 
            // patientIdTextBox
            // 
            this.patientIdTextBox.Location = new System.Drawing.Point( 120, 5 );
            this.patientIdTextBox.Margin = new System.Windows.Forms.Padding( 2 );
            this.patientIdTextBox.Name = "patientIdTextBox";
            this.patientIdTextBox.Size = new System.Drawing.Size( 223, 20 );
            this.patientIdTextBox.TabIndex = 52;
            // 
            // patientIdLabel
            // 
            this.patientIdLabel.AutoSize = true;
            this.patientIdLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.patientIdLabel.Location = new System.Drawing.Point( 13, 8 );
            this.patientIdLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.patientIdLabel.Name = "patientIdLabel";
            this.patientIdLabel.Size = new System.Drawing.Size( 54, 13 );
            this.patientIdLabel.TabIndex = 51;
            this.patientIdLabel.Text = "Patient ID";
            // 
            // worklistLabel
            // 
            this.worklistLabel.AutoSize = true;
            this.worklistLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.worklistLabel.Location = new System.Drawing.Point( 13, 88 );
            this.worklistLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.worklistLabel.Name = "worklistLabel";
            this.worklistLabel.Size = new System.Drawing.Size( 45, 13 );
            this.worklistLabel.TabIndex = 15;
            this.worklistLabel.Text = "Worklist";
            // 
            // worklistComboBox
            // 
            this.worklistComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.worklistComboBox.FormattingEnabled = true;
            this.worklistComboBox.Location = new System.Drawing.Point( 120, 109 );
            this.worklistComboBox.Margin = new System.Windows.Forms.Padding( 2 );
            this.worklistComboBox.Name = "worklistComboBox";
            this.worklistComboBox.Size = new System.Drawing.Size( 214, 21 );
            this.worklistComboBox.TabIndex = 16;
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point( 565, 110 );
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size( 75, 23 );
            this.clearButton.TabIndex = 17;
            this.clearButton.Text = "Clear All";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler( this.clearButton_Click );
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point( 426, 108 );
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size( 56, 25 );
            this.searchButton.TabIndex = 0;
            this.searchButton.Text = "Search";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler( this.searchButton_Click );
            // 
            // searchResultsDicomWorklistListView
            // 
            this.searchResultsDicomWorklistListView.AllowColumnReorder = true;
            this.searchResultsDicomWorklistListView.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchResultsDicomWorklistListView.EmptyMsg = "";
            this.searchResultsDicomWorklistListView.FullRowSelect = true;
            this.searchResultsDicomWorklistListView.HideSelection = false;
            this.searchResultsDicomWorklistListView.Location = new System.Drawing.Point( 0, 0 );
            this.searchResultsDicomWorklistListView.MultiSelect = false;
            this.searchResultsDicomWorklistListView.Name = "searchResultsDicomWorklistListView";
            this.searchResultsDicomWorklistListView.Size = new System.Drawing.Size( 705, 100 );
            this.searchResultsDicomWorklistListView.TabIndex = 6;
            this.searchResultsDicomWorklistListView.UseCompatibleStateImageBehavior = false;
            this.searchResultsDicomWorklistListView.View = System.Windows.Forms.View.Details;
            this.searchResultsDicomWorklistListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.searchResultsDicomWorklistListView_ColumnClick );
            this.searchResultsDicomWorklistListView.SelectedIndexChanged += new System.EventHandler( this.searchResultsDicomWorklistListView_SelectedIndexChanged );
            // 
            // DicomWorklistQueryContentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.searchResultsDicomWorklistListView );
            this.Controls.Add( this.searchParametersPanel );
            this.Name = "DicomWorklistQueryContentPage";
            this.Size = new System.Drawing.Size( 705, 241 );
            this.Load += new System.EventHandler( this.DicomWorklistQueryContentPage_Load );
            this.searchParametersPanel.ResumeLayout( false );
            this.searchParametersPanel.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private Reviewer.Controls.DicomWorklistListView searchResultsDicomWorklistListView;
        private System.Windows.Forms.Panel searchParametersPanel;
        private System.Windows.Forms.ComboBox worklistComboBox;
        private System.Windows.Forms.Label worklistLabel;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Label patientIdLabel;
        private System.Windows.Forms.TextBox patientIdTextBox;
        private System.Windows.Forms.Label patientNameLabel;
        private System.Windows.Forms.TextBox patientNameTextBox;
        private System.Windows.Forms.Label accessionLabel;
        private System.Windows.Forms.TextBox accessionTextBox;
        private System.Windows.Forms.Label modalityLabel;
        private System.Windows.Forms.TextBox modalityTextBox;
        private System.Windows.Forms.Label stationAeTitleLabel;
        private System.Windows.Forms.TextBox stationAeTitleTextBox;
        private System.Windows.Forms.Label requestedProcedureIdLabel;
        private System.Windows.Forms.TextBox requestedProcedureIdTextBox;
        private System.Windows.Forms.Label startDateLabel;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.Label dashLabel;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.ComboBox dateRangeComboBox;
    }
}
