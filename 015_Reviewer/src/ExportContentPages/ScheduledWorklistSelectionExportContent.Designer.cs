namespace Reviewer.ExportContentPages
{
    partial class ScheduledWorklistSelectionExportContent
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dicomWorklistListView = new Reviewer.Controls.DicomWorklistListView();
            this.searchOptionsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.searchButton = new System.Windows.Forms.Button();
            this.worklistComboBox = new System.Windows.Forms.ComboBox();
            this.worklistLabel = new System.Windows.Forms.Label();
            this.modalityLabel = new System.Windows.Forms.Label();
            this.modalityTextBox = new System.Windows.Forms.TextBox();
            this.stationAeTitleTextBox = new System.Windows.Forms.TextBox();
            this.stationAeTitleLabel = new System.Windows.Forms.Label();
            this.patientNameLabel = new System.Windows.Forms.Label();
            this.patientNameTextBox = new System.Windows.Forms.TextBox();
            this.patientIdLabel = new System.Windows.Forms.Label();
            this.patientIdTextBox = new System.Windows.Forms.TextBox();
            this.dashLabel = new System.Windows.Forms.Label();
            this.dateRangeComboBox = new System.Windows.Forms.ComboBox();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.startDateLabel = new System.Windows.Forms.Label();
            this.searchOptionsReviewerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dicomWorklistListView
            // 
            this.dicomWorklistListView.AllowColumnReorder = true;
            this.dicomWorklistListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dicomWorklistListView.EmptyMsg = null;
            this.dicomWorklistListView.FullRowSelect = true;
            this.dicomWorklistListView.HideSelection = false;
            this.dicomWorklistListView.Location = new System.Drawing.Point(0, 0);
            this.dicomWorklistListView.MultiSelect = false;
            this.dicomWorklistListView.Name = "dicomWorklistListView";
            this.dicomWorklistListView.Size = new System.Drawing.Size(300, 174);
            this.dicomWorklistListView.TabIndex = 18;
            this.dicomWorklistListView.UseCompatibleStateImageBehavior = false;
            this.dicomWorklistListView.View = System.Windows.Forms.View.Details;
            this.dicomWorklistListView.SelectedIndexChanged += new System.EventHandler(this.dicomWorklistListView_SelectedIndexChanged);
            // 
            // searchOptionsReviewerPanel
            // 
            this.searchOptionsReviewerPanel.Controls.Add(this.searchButton);
            this.searchOptionsReviewerPanel.Controls.Add(this.worklistComboBox);
            this.searchOptionsReviewerPanel.Controls.Add(this.worklistLabel);
            this.searchOptionsReviewerPanel.Controls.Add(this.modalityLabel);
            this.searchOptionsReviewerPanel.Controls.Add(this.modalityTextBox);
            this.searchOptionsReviewerPanel.Controls.Add(this.stationAeTitleTextBox);
            this.searchOptionsReviewerPanel.Controls.Add(this.stationAeTitleLabel);
            this.searchOptionsReviewerPanel.Controls.Add(this.patientNameLabel);
            this.searchOptionsReviewerPanel.Controls.Add(this.patientNameTextBox);
            this.searchOptionsReviewerPanel.Controls.Add(this.patientIdLabel);
            this.searchOptionsReviewerPanel.Controls.Add(this.patientIdTextBox);
            this.searchOptionsReviewerPanel.Controls.Add(this.dashLabel);
            this.searchOptionsReviewerPanel.Controls.Add(this.dateRangeComboBox);
            this.searchOptionsReviewerPanel.Controls.Add(this.toDateTimePicker);
            this.searchOptionsReviewerPanel.Controls.Add(this.fromDateTimePicker);
            this.searchOptionsReviewerPanel.Controls.Add(this.startDateLabel);
            this.searchOptionsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.searchOptionsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.searchOptionsReviewerPanel.Location = new System.Drawing.Point(0, 174);
            this.searchOptionsReviewerPanel.Name = "searchOptionsReviewerPanel";
            this.searchOptionsReviewerPanel.Rotation = 0F;
            this.searchOptionsReviewerPanel.Size = new System.Drawing.Size(300, 213);
            this.searchOptionsReviewerPanel.TabIndex = 17;
            // 
            // searchButton
            // 
            this.searchButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.searchButton.Location = new System.Drawing.Point(242, 179);
            this.searchButton.Margin = new System.Windows.Forms.Padding(2);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(56, 25);
            this.searchButton.TabIndex = 49;
            this.searchButton.Text = "Search";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // worklistComboBox
            // 
            this.worklistComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.worklistComboBox.FormattingEnabled = true;
            this.worklistComboBox.Location = new System.Drawing.Point(84, 154);
            this.worklistComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.worklistComboBox.Name = "worklistComboBox";
            this.worklistComboBox.Size = new System.Drawing.Size(214, 21);
            this.worklistComboBox.TabIndex = 48;
            this.worklistComboBox.SelectedIndexChanged += new System.EventHandler(this.worklistComboBox_SelectedIndexChanged);
            // 
            // worklistLabel
            // 
            this.worklistLabel.AutoSize = true;
            this.worklistLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.worklistLabel.Location = new System.Drawing.Point(6, 158);
            this.worklistLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.worklistLabel.Name = "worklistLabel";
            this.worklistLabel.Size = new System.Drawing.Size(45, 13);
            this.worklistLabel.TabIndex = 47;
            this.worklistLabel.Text = "Worklist";
            // 
            // modalityLabel
            // 
            this.modalityLabel.AutoSize = true;
            this.modalityLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.modalityLabel.Location = new System.Drawing.Point(6, 83);
            this.modalityLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.modalityLabel.Name = "modalityLabel";
            this.modalityLabel.Size = new System.Drawing.Size(46, 13);
            this.modalityLabel.TabIndex = 45;
            this.modalityLabel.Text = "Modality";
            // 
            // modalityTextBox
            // 
            this.modalityTextBox.Location = new System.Drawing.Point(84, 79);
            this.modalityTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.modalityTextBox.Name = "modalityTextBox";
            this.modalityTextBox.Size = new System.Drawing.Size(214, 20);
            this.modalityTextBox.TabIndex = 46;
            // 
            // stationAeTitleTextBox
            // 
            this.stationAeTitleTextBox.Location = new System.Drawing.Point(84, 55);
            this.stationAeTitleTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.stationAeTitleTextBox.Name = "stationAeTitleTextBox";
            this.stationAeTitleTextBox.Size = new System.Drawing.Size(214, 20);
            this.stationAeTitleTextBox.TabIndex = 44;
            // 
            // stationAeTitleLabel
            // 
            this.stationAeTitleLabel.AutoSize = true;
            this.stationAeTitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.stationAeTitleLabel.Location = new System.Drawing.Point(6, 59);
            this.stationAeTitleLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.stationAeTitleLabel.Name = "stationAeTitleLabel";
            this.stationAeTitleLabel.Size = new System.Drawing.Size(80, 13);
            this.stationAeTitleLabel.TabIndex = 43;
            this.stationAeTitleLabel.Text = "Station AE Title";
            // 
            // patientNameLabel
            // 
            this.patientNameLabel.AutoSize = true;
            this.patientNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.patientNameLabel.Location = new System.Drawing.Point(6, 35);
            this.patientNameLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.patientNameLabel.Name = "patientNameLabel";
            this.patientNameLabel.Size = new System.Drawing.Size(71, 13);
            this.patientNameLabel.TabIndex = 41;
            this.patientNameLabel.Text = "Patient Name";
            // 
            // patientNameTextBox
            // 
            this.patientNameTextBox.Location = new System.Drawing.Point(84, 31);
            this.patientNameTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.patientNameTextBox.Name = "patientNameTextBox";
            this.patientNameTextBox.Size = new System.Drawing.Size(214, 20);
            this.patientNameTextBox.TabIndex = 42;
            // 
            // patientIdLabel
            // 
            this.patientIdLabel.AutoSize = true;
            this.patientIdLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.patientIdLabel.Location = new System.Drawing.Point(6, 11);
            this.patientIdLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.patientIdLabel.Name = "patientIdLabel";
            this.patientIdLabel.Size = new System.Drawing.Size(54, 13);
            this.patientIdLabel.TabIndex = 39;
            this.patientIdLabel.Text = "Patient ID";
            // 
            // patientIdTextBox
            // 
            this.patientIdTextBox.Location = new System.Drawing.Point(84, 7);
            this.patientIdTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.patientIdTextBox.Name = "patientIdTextBox";
            this.patientIdTextBox.Size = new System.Drawing.Size(214, 20);
            this.patientIdTextBox.TabIndex = 40;
            // 
            // dashLabel
            // 
            this.dashLabel.AutoSize = true;
            this.dashLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dashLabel.Location = new System.Drawing.Point(186, 107);
            this.dashLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dashLabel.Name = "dashLabel";
            this.dashLabel.Size = new System.Drawing.Size(10, 13);
            this.dashLabel.TabIndex = 38;
            this.dashLabel.Text = "-";
            // 
            // dateRangeComboBox
            // 
            this.dateRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateRangeComboBox.FormattingEnabled = true;
            this.dateRangeComboBox.Location = new System.Drawing.Point(84, 128);
            this.dateRangeComboBox.Name = "dateRangeComboBox";
            this.dateRangeComboBox.Size = new System.Drawing.Size(214, 21);
            this.dateRangeComboBox.TabIndex = 37;
            this.dateRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.dateRangeComboBox_SelectedIndexChanged);
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDateTimePicker.Location = new System.Drawing.Point(195, 103);
            this.toDateTimePicker.Margin = new System.Windows.Forms.Padding(2);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(103, 20);
            this.toDateTimePicker.TabIndex = 36;
            this.toDateTimePicker.ValueChanged += new System.EventHandler(this.toDateTimePicker_ValueChanged);
            this.toDateTimePicker.DropDown += new System.EventHandler(this.toDateTimePicker_DropDown);
            this.toDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toDateTimePicker_KeyDown);
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDateTimePicker.Location = new System.Drawing.Point(84, 103);
            this.fromDateTimePicker.Margin = new System.Windows.Forms.Padding(2);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(103, 20);
            this.fromDateTimePicker.TabIndex = 35;
            this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.fromDateTimePicker_ValueChanged);
            this.fromDateTimePicker.DropDown += new System.EventHandler(this.fromDateTimePicker_DropDown);
            this.fromDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fromDateTimePicker_KeyDown);
            // 
            // startDateLabel
            // 
            this.startDateLabel.AutoSize = true;
            this.startDateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.startDateLabel.Location = new System.Drawing.Point(6, 107);
            this.startDateLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new System.Drawing.Size(55, 13);
            this.startDateLabel.TabIndex = 34;
            this.startDateLabel.Text = "Start Date";
            // 
            // ScheduledWorklistSelectionExportContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dicomWorklistListView);
            this.Controls.Add(this.searchOptionsReviewerPanel);
            this.Name = "ScheduledWorklistSelectionExportContent";
            this.Size = new System.Drawing.Size(300, 387);
            this.Load += new System.EventHandler(this.ScheduledWorklistSelectionExportContent_Load);
            this.searchOptionsReviewerPanel.ResumeLayout(false);
            this.searchOptionsReviewerPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Reviewer.Controls.ReviewerPanel searchOptionsReviewerPanel;
        private System.Windows.Forms.ComboBox dateRangeComboBox;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.Label startDateLabel;
        private System.Windows.Forms.Label dashLabel;
        private System.Windows.Forms.Label patientIdLabel;
        private System.Windows.Forms.TextBox patientIdTextBox;
        private System.Windows.Forms.Label patientNameLabel;
        private System.Windows.Forms.TextBox patientNameTextBox;
        private System.Windows.Forms.TextBox stationAeTitleTextBox;
        private System.Windows.Forms.Label stationAeTitleLabel;
        private System.Windows.Forms.Label modalityLabel;
        private System.Windows.Forms.TextBox modalityTextBox;
        private System.Windows.Forms.ComboBox worklistComboBox;
        private System.Windows.Forms.Label worklistLabel;
        private System.Windows.Forms.Button searchButton;
        private Reviewer.Controls.DicomWorklistListView dicomWorklistListView;
    }
}
