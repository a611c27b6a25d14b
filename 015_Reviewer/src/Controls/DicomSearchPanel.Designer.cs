namespace Reviewer.Controls
{
    partial class DicomSearchPanel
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.studyDescTextBox = new System.Windows.Forms.TextBox();
            this.studyDescLabel = new System.Windows.Forms.Label();
            this.modalityTextBox = new System.Windows.Forms.TextBox();
            this.modalityLabel = new System.Windows.Forms.Label();
            this.accessionTextBox = new System.Windows.Forms.TextBox();
            this.patientNameTextBox = new System.Windows.Forms.TextBox();
            this.studyDateRangeComboBox = new System.Windows.Forms.ComboBox();
            this.accessionLabel = new System.Windows.Forms.Label();
            this.studyIdTextBox = new System.Windows.Forms.TextBox();
            this.patientNameLabel = new System.Windows.Forms.Label();
            this.studyDashLabel = new System.Windows.Forms.Label();
            this.patientIdTextBox = new System.Windows.Forms.TextBox();
            this.studyToDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.studyIdLabel = new System.Windows.Forms.Label();
            this.studyFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.patientIdLabel = new System.Windows.Forms.Label();
            this.studyDateLabel = new System.Windows.Forms.Label();
            this.patientDateRangeComboBox = new System.Windows.Forms.ComboBox();
            this.patientDashLabel = new System.Windows.Forms.Label();
            this.patientToDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.patientFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.patientDobLabel = new System.Windows.Forms.Label();
            this.patietnGroupBox = new System.Windows.Forms.GroupBox();
            this.btnClearSettings = new System.Windows.Forms.Button();
            this.studyGroupBox = new System.Windows.Forms.GroupBox();
            this.patietnGroupBox.SuspendLayout();
            this.studyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // studyDescTextBox
            // 
            this.studyDescTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDescTextBox.Location = new System.Drawing.Point(437, 35);
            this.studyDescTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.studyDescTextBox.Name = "studyDescTextBox";
            this.studyDescTextBox.Size = new System.Drawing.Size(223, 20);
            this.studyDescTextBox.TabIndex = 10;
            this.studyDescTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // studyDescLabel
            // 
            this.studyDescLabel.AutoSize = true;
            this.studyDescLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDescLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.studyDescLabel.Location = new System.Drawing.Point(340, 39);
            this.studyDescLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.studyDescLabel.Name = "studyDescLabel";
            this.studyDescLabel.Size = new System.Drawing.Size(90, 13);
            this.studyDescLabel.TabIndex = 65;
            this.studyDescLabel.Text = "Study Description";
            // 
            // modalityTextBox
            // 
            this.modalityTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modalityTextBox.Location = new System.Drawing.Point(100, 58);
            this.modalityTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.modalityTextBox.Name = "modalityTextBox";
            this.modalityTextBox.Size = new System.Drawing.Size(223, 20);
            this.modalityTextBox.TabIndex = 11;
            this.modalityTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // modalityLabel
            // 
            this.modalityLabel.AutoSize = true;
            this.modalityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modalityLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.modalityLabel.Location = new System.Drawing.Point(9, 62);
            this.modalityLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.modalityLabel.Name = "modalityLabel";
            this.modalityLabel.Size = new System.Drawing.Size(46, 13);
            this.modalityLabel.TabIndex = 64;
            this.modalityLabel.Text = "Modality";
            // 
            // accessionTextBox
            // 
            this.accessionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.accessionTextBox.Location = new System.Drawing.Point(437, 58);
            this.accessionTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.accessionTextBox.Name = "accessionTextBox";
            this.accessionTextBox.Size = new System.Drawing.Size(223, 20);
            this.accessionTextBox.TabIndex = 12;
            this.accessionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // patientNameTextBox
            // 
            this.patientNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientNameTextBox.Location = new System.Drawing.Point(437, 12);
            this.patientNameTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.patientNameTextBox.Name = "patientNameTextBox";
            this.patientNameTextBox.Size = new System.Drawing.Size(223, 20);
            this.patientNameTextBox.TabIndex = 2;
            this.patientNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // studyDateRangeComboBox
            // 
            this.studyDateRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.studyDateRangeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDateRangeComboBox.FormattingEnabled = true;
            this.studyDateRangeComboBox.Location = new System.Drawing.Point(465, 12);
            this.studyDateRangeComboBox.Name = "studyDateRangeComboBox";
            this.studyDateRangeComboBox.Size = new System.Drawing.Size(195, 21);
            this.studyDateRangeComboBox.TabIndex = 8;
            this.studyDateRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.studyDateRangeComboBox_SelectedIndexChanged);
            this.studyDateRangeComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // accessionLabel
            // 
            this.accessionLabel.AutoSize = true;
            this.accessionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.accessionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.accessionLabel.Location = new System.Drawing.Point(340, 62);
            this.accessionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.accessionLabel.Name = "accessionLabel";
            this.accessionLabel.Size = new System.Drawing.Size(96, 13);
            this.accessionLabel.TabIndex = 62;
            this.accessionLabel.Text = "Accession Number";
            // 
            // studyIdTextBox
            // 
            this.studyIdTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyIdTextBox.Location = new System.Drawing.Point(100, 35);
            this.studyIdTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.studyIdTextBox.Name = "studyIdTextBox";
            this.studyIdTextBox.Size = new System.Drawing.Size(223, 20);
            this.studyIdTextBox.TabIndex = 9;
            this.studyIdTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // patientNameLabel
            // 
            this.patientNameLabel.AutoSize = true;
            this.patientNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.patientNameLabel.Location = new System.Drawing.Point(346, 16);
            this.patientNameLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.patientNameLabel.Name = "patientNameLabel";
            this.patientNameLabel.Size = new System.Drawing.Size(71, 13);
            this.patientNameLabel.TabIndex = 59;
            this.patientNameLabel.Text = "Patient Name";
            // 
            // studyDashLabel
            // 
            this.studyDashLabel.AutoSize = true;
            this.studyDashLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDashLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.studyDashLabel.Location = new System.Drawing.Point(275, 16);
            this.studyDashLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.studyDashLabel.Name = "studyDashLabel";
            this.studyDashLabel.Size = new System.Drawing.Size(10, 13);
            this.studyDashLabel.TabIndex = 63;
            this.studyDashLabel.Text = "-";
            // 
            // patientIdTextBox
            // 
            this.patientIdTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientIdTextBox.Location = new System.Drawing.Point(100, 12);
            this.patientIdTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.patientIdTextBox.Name = "patientIdTextBox";
            this.patientIdTextBox.Size = new System.Drawing.Size(223, 20);
            this.patientIdTextBox.TabIndex = 1;
            this.patientIdTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // studyToDateTimePicker
            // 
            this.studyToDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.studyToDateTimePicker.Location = new System.Drawing.Point(286, 12);
            this.studyToDateTimePicker.Margin = new System.Windows.Forms.Padding(2);
            this.studyToDateTimePicker.Name = "studyToDateTimePicker";
            this.studyToDateTimePicker.Size = new System.Drawing.Size(174, 20);
            this.studyToDateTimePicker.TabIndex = 7;
            this.studyToDateTimePicker.ValueChanged += new System.EventHandler(this.studyToDateTimePicker_ValueChanged);
            this.studyToDateTimePicker.DropDown += new System.EventHandler(this.studyToDateTimePicker_DropDown);
            this.studyToDateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.studyToDateTimePicker_KeyPress);
            this.studyToDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.studyToDateTimePicker_KeyDown);
            // 
            // studyIdLabel
            // 
            this.studyIdLabel.AutoSize = true;
            this.studyIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyIdLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.studyIdLabel.Location = new System.Drawing.Point(9, 39);
            this.studyIdLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.studyIdLabel.Name = "studyIdLabel";
            this.studyIdLabel.Size = new System.Drawing.Size(48, 13);
            this.studyIdLabel.TabIndex = 61;
            this.studyIdLabel.Text = "Study ID";
            // 
            // studyFromDateTimePicker
            // 
            this.studyFromDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyFromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.studyFromDateTimePicker.Location = new System.Drawing.Point(100, 12);
            this.studyFromDateTimePicker.Margin = new System.Windows.Forms.Padding(2);
            this.studyFromDateTimePicker.Name = "studyFromDateTimePicker";
            this.studyFromDateTimePicker.Size = new System.Drawing.Size(174, 20);
            this.studyFromDateTimePicker.TabIndex = 6;
            this.studyFromDateTimePicker.ValueChanged += new System.EventHandler(this.studyFromDateTimePicker_ValueChanged);
            this.studyFromDateTimePicker.DropDown += new System.EventHandler(this.studyFromDateTimePicker_DropDown);
            this.studyFromDateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.studyFromDateTimePicker_KeyPress);
            this.studyFromDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.studyFromDateTimePicker_KeyDown);
            // 
            // patientIdLabel
            // 
            this.patientIdLabel.AutoSize = true;
            this.patientIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientIdLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.patientIdLabel.Location = new System.Drawing.Point(9, 16);
            this.patientIdLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.patientIdLabel.Name = "patientIdLabel";
            this.patientIdLabel.Size = new System.Drawing.Size(54, 13);
            this.patientIdLabel.TabIndex = 58;
            this.patientIdLabel.Text = "Patient ID";
            // 
            // studyDateLabel
            // 
            this.studyDateLabel.AutoSize = true;
            this.studyDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.studyDateLabel.Location = new System.Drawing.Point(9, 16);
            this.studyDateLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.studyDateLabel.Name = "studyDateLabel";
            this.studyDateLabel.Size = new System.Drawing.Size(60, 13);
            this.studyDateLabel.TabIndex = 60;
            this.studyDateLabel.Text = "Study Date";
            // 
            // patientDateRangeComboBox
            // 
            this.patientDateRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.patientDateRangeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientDateRangeComboBox.FormattingEnabled = true;
            this.patientDateRangeComboBox.Location = new System.Drawing.Point(465, 35);
            this.patientDateRangeComboBox.Name = "patientDateRangeComboBox";
            this.patientDateRangeComboBox.Size = new System.Drawing.Size(195, 21);
            this.patientDateRangeComboBox.TabIndex = 5;
            this.patientDateRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.patientDateRangeComboBox_SelectedIndexChanged);
            this.patientDateRangeComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryKeyPressEvent);
            // 
            // patientDashLabel
            // 
            this.patientDashLabel.AutoSize = true;
            this.patientDashLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientDashLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.patientDashLabel.Location = new System.Drawing.Point(275, 39);
            this.patientDashLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.patientDashLabel.Name = "patientDashLabel";
            this.patientDashLabel.Size = new System.Drawing.Size(10, 13);
            this.patientDashLabel.TabIndex = 70;
            this.patientDashLabel.Text = "-";
            // 
            // patientToDateTimePicker
            // 
            this.patientToDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.patientToDateTimePicker.Location = new System.Drawing.Point(286, 35);
            this.patientToDateTimePicker.Margin = new System.Windows.Forms.Padding(2);
            this.patientToDateTimePicker.Name = "patientToDateTimePicker";
            this.patientToDateTimePicker.Size = new System.Drawing.Size(174, 20);
            this.patientToDateTimePicker.TabIndex = 4;
            this.patientToDateTimePicker.ValueChanged += new System.EventHandler(this.patientToDateTimePicker_ValueChanged);
            this.patientToDateTimePicker.DropDown += new System.EventHandler(this.patientToDateTimePicker_DropDown);
            this.patientToDateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.patientToDateTimePicker_KeyPress);
            this.patientToDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.patientToDateTimePicker_KeyDown);
            // 
            // patientFromDateTimePicker
            // 
            this.patientFromDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientFromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.patientFromDateTimePicker.Location = new System.Drawing.Point(100, 35);
            this.patientFromDateTimePicker.Margin = new System.Windows.Forms.Padding(2);
            this.patientFromDateTimePicker.Name = "patientFromDateTimePicker";
            this.patientFromDateTimePicker.Size = new System.Drawing.Size(174, 20);
            this.patientFromDateTimePicker.TabIndex = 3;
            this.patientFromDateTimePicker.ValueChanged += new System.EventHandler(this.patientFromDateTimePicker_ValueChanged);
            this.patientFromDateTimePicker.DropDown += new System.EventHandler(this.patientFromDateTimePicker_DropDown);
            this.patientFromDateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.patientFromDateTimePicker_KeyPress);
            this.patientFromDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.patientFromDateTimePicker_KeyDown);
            // 
            // patientDobLabel
            // 
            this.patientDobLabel.AutoSize = true;
            this.patientDobLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientDobLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.patientDobLabel.Location = new System.Drawing.Point(9, 39);
            this.patientDobLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.patientDobLabel.Name = "patientDobLabel";
            this.patientDobLabel.Size = new System.Drawing.Size(66, 13);
            this.patientDobLabel.TabIndex = 69;
            this.patientDobLabel.Text = "Patient DOB";
            // 
            // patietnGroupBox
            // 
            this.patietnGroupBox.Controls.Add(this.btnClearSettings);
            this.patietnGroupBox.Controls.Add(this.patientIdTextBox);
            this.patietnGroupBox.Controls.Add(this.patientDateRangeComboBox);
            this.patietnGroupBox.Controls.Add(this.patientIdLabel);
            this.patietnGroupBox.Controls.Add(this.patientDashLabel);
            this.patietnGroupBox.Controls.Add(this.patientNameLabel);
            this.patietnGroupBox.Controls.Add(this.patientToDateTimePicker);
            this.patietnGroupBox.Controls.Add(this.patientNameTextBox);
            this.patietnGroupBox.Controls.Add(this.patientFromDateTimePicker);
            this.patietnGroupBox.Controls.Add(this.patientDobLabel);
            this.patietnGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.patietnGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patietnGroupBox.Location = new System.Drawing.Point(0, 0);
            this.patietnGroupBox.Name = "patietnGroupBox";
            this.patietnGroupBox.Size = new System.Drawing.Size(800, 62);
            this.patietnGroupBox.TabIndex = 71;
            this.patietnGroupBox.TabStop = false;
            this.patietnGroupBox.Text = "Patient";
            // 
            // btnClearSettings
            // 
            this.btnClearSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearSettings.ForeColor = System.Drawing.Color.Black;
            this.btnClearSettings.Location = new System.Drawing.Point(677, 12);
            this.btnClearSettings.Name = "btnClearSettings";
            this.btnClearSettings.Size = new System.Drawing.Size(79, 20);
            this.btnClearSettings.TabIndex = 66;
            this.btnClearSettings.Text = "Clear All";
            this.btnClearSettings.UseVisualStyleBackColor = true;
            this.btnClearSettings.Click += new System.EventHandler(this.btnClearSettings_Click);
            // 
            // studyGroupBox
            // 
            this.studyGroupBox.Controls.Add(this.studyDateLabel);
            this.studyGroupBox.Controls.Add(this.studyFromDateTimePicker);
            this.studyGroupBox.Controls.Add(this.studyDescTextBox);
            this.studyGroupBox.Controls.Add(this.studyIdLabel);
            this.studyGroupBox.Controls.Add(this.studyDescLabel);
            this.studyGroupBox.Controls.Add(this.studyToDateTimePicker);
            this.studyGroupBox.Controls.Add(this.modalityTextBox);
            this.studyGroupBox.Controls.Add(this.studyDashLabel);
            this.studyGroupBox.Controls.Add(this.modalityLabel);
            this.studyGroupBox.Controls.Add(this.studyIdTextBox);
            this.studyGroupBox.Controls.Add(this.accessionTextBox);
            this.studyGroupBox.Controls.Add(this.accessionLabel);
            this.studyGroupBox.Controls.Add(this.studyDateRangeComboBox);
            this.studyGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.studyGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyGroupBox.Location = new System.Drawing.Point(0, 62);
            this.studyGroupBox.Name = "studyGroupBox";
            this.studyGroupBox.Size = new System.Drawing.Size(800, 89);
            this.studyGroupBox.TabIndex = 72;
            this.studyGroupBox.TabStop = false;
            this.studyGroupBox.Text = "Study";
            // 
            // DicomSearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.studyGroupBox);
            this.Controls.Add(this.patietnGroupBox);
            this.Name = "DicomSearchPanel";
            this.Size = new System.Drawing.Size(800, 154);
            this.patietnGroupBox.ResumeLayout(false);
            this.patietnGroupBox.PerformLayout();
            this.studyGroupBox.ResumeLayout(false);
            this.studyGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox studyDescTextBox;
        private System.Windows.Forms.Label studyDescLabel;
        private System.Windows.Forms.TextBox modalityTextBox;
        private System.Windows.Forms.Label modalityLabel;
        private System.Windows.Forms.TextBox accessionTextBox;
        private System.Windows.Forms.TextBox patientNameTextBox;
        private System.Windows.Forms.ComboBox studyDateRangeComboBox;
        private System.Windows.Forms.Label accessionLabel;
        private System.Windows.Forms.TextBox studyIdTextBox;
        private System.Windows.Forms.Label patientNameLabel;
        private System.Windows.Forms.Label studyDashLabel;
        private System.Windows.Forms.TextBox patientIdTextBox;
        private System.Windows.Forms.DateTimePicker studyToDateTimePicker;
        private System.Windows.Forms.Label studyIdLabel;
        private System.Windows.Forms.DateTimePicker studyFromDateTimePicker;
        private System.Windows.Forms.Label patientIdLabel;
        private System.Windows.Forms.Label studyDateLabel;
        private System.Windows.Forms.ComboBox patientDateRangeComboBox;
        private System.Windows.Forms.Label patientDashLabel;
        private System.Windows.Forms.DateTimePicker patientToDateTimePicker;
        private System.Windows.Forms.DateTimePicker patientFromDateTimePicker;
        private System.Windows.Forms.Label patientDobLabel;
        private System.Windows.Forms.GroupBox patietnGroupBox;
        private System.Windows.Forms.GroupBox studyGroupBox;
        private System.Windows.Forms.Button btnClearSettings;
    }
}
