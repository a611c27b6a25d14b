namespace Reviewer.ExportContentPages
{
    partial class EldetecExportContentPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.eldetecReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.eldetecGroupBox = new System.Windows.Forms.GroupBox();
            this.eldetecInboxComboBox = new System.Windows.Forms.ComboBox();
            this.eldetecInboxLabel = new System.Windows.Forms.Label();
            this.eldetecPasswordLabel = new System.Windows.Forms.Label();
            this.eldetecUserNameLabel = new System.Windows.Forms.Label();
            this.eldetecPasswordTextBox = new System.Windows.Forms.TextBox();
            this.eldetecUsernameTextBox = new System.Windows.Forms.TextBox();
            this.eldetecLoginButton = new System.Windows.Forms.Button();
            this.reidentReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.reidentGroupBox = new System.Windows.Forms.GroupBox();
            this.manualAnonRadioButton = new System.Windows.Forms.RadioButton();
            this.autoAnonRadioButton = new System.Windows.Forms.RadioButton();
            this.noAnonRadioButton = new System.Windows.Forms.RadioButton();
            this.exportActionReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.exportButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.studiesReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.studiesGroupBox = new System.Windows.Forms.GroupBox();
            this.selectedInstancesRadioButton = new System.Windows.Forms.RadioButton();
            this.selectedSeriesRadioButton = new System.Windows.Forms.RadioButton();
            this.selectedStudiesRadioButton = new System.Windows.Forms.RadioButton();
            this.allStudiesRadioButton = new System.Windows.Forms.RadioButton();
            this.eldetecReviewerPanel.SuspendLayout();
            this.eldetecGroupBox.SuspendLayout();
            this.reidentReviewerPanel.SuspendLayout();
            this.reidentGroupBox.SuspendLayout();
            this.exportActionReviewerPanel.SuspendLayout();
            this.studiesReviewerPanel.SuspendLayout();
            this.studiesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // eldetecReviewerPanel
            // 
            this.eldetecReviewerPanel.Controls.Add(this.eldetecGroupBox);
            this.eldetecReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.eldetecReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.eldetecReviewerPanel.Location = new System.Drawing.Point(0, 186);
            this.eldetecReviewerPanel.Name = "eldetecReviewerPanel";
            this.eldetecReviewerPanel.Rotation = 0F;
            this.eldetecReviewerPanel.Size = new System.Drawing.Size(300, 111);
            this.eldetecReviewerPanel.TabIndex = 9;
            // 
            // eldetecGroupBox
            // 
            this.eldetecGroupBox.Controls.Add(this.eldetecInboxComboBox);
            this.eldetecGroupBox.Controls.Add(this.eldetecInboxLabel);
            this.eldetecGroupBox.Controls.Add(this.eldetecPasswordLabel);
            this.eldetecGroupBox.Controls.Add(this.eldetecUserNameLabel);
            this.eldetecGroupBox.Controls.Add(this.eldetecPasswordTextBox);
            this.eldetecGroupBox.Controls.Add(this.eldetecUsernameTextBox);
            this.eldetecGroupBox.Controls.Add(this.eldetecLoginButton);
            this.eldetecGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eldetecGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eldetecGroupBox.Location = new System.Drawing.Point(0, 0);
            this.eldetecGroupBox.Name = "eldetecGroupBox";
            this.eldetecGroupBox.Size = new System.Drawing.Size(300, 111);
            this.eldetecGroupBox.TabIndex = 0;
            this.eldetecGroupBox.TabStop = false;
            this.eldetecGroupBox.Text = "ELDETEC";
            // 
            // eldetecInboxComboBox
            // 
            this.eldetecInboxComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eldetecInboxComboBox.Enabled = false;
            this.eldetecInboxComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eldetecInboxComboBox.FormattingEnabled = true;
            this.eldetecInboxComboBox.Location = new System.Drawing.Point(66, 81);
            this.eldetecInboxComboBox.Name = "eldetecInboxComboBox";
            this.eldetecInboxComboBox.Size = new System.Drawing.Size(228, 21);
            this.eldetecInboxComboBox.Sorted = true;
            this.eldetecInboxComboBox.TabIndex = 11;
            this.eldetecInboxComboBox.SelectedIndexChanged += new System.EventHandler(this.eldetecInboxComboBox_SelectedIndexChanged);
            // 
            // eldetecInboxLabel
            // 
            this.eldetecInboxLabel.AutoSize = true;
            this.eldetecInboxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eldetecInboxLabel.Location = new System.Drawing.Point(10, 85);
            this.eldetecInboxLabel.Name = "eldetecInboxLabel";
            this.eldetecInboxLabel.Size = new System.Drawing.Size(33, 13);
            this.eldetecInboxLabel.TabIndex = 5;
            this.eldetecInboxLabel.Text = "Inbox";
            // 
            // eldetecPasswordLabel
            // 
            this.eldetecPasswordLabel.AutoSize = true;
            this.eldetecPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eldetecPasswordLabel.Location = new System.Drawing.Point(7, 49);
            this.eldetecPasswordLabel.Name = "eldetecPasswordLabel";
            this.eldetecPasswordLabel.Size = new System.Drawing.Size(53, 13);
            this.eldetecPasswordLabel.TabIndex = 4;
            this.eldetecPasswordLabel.Text = "Password";
            // 
            // eldetecUserNameLabel
            // 
            this.eldetecUserNameLabel.AutoSize = true;
            this.eldetecUserNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eldetecUserNameLabel.Location = new System.Drawing.Point(7, 23);
            this.eldetecUserNameLabel.Name = "eldetecUserNameLabel";
            this.eldetecUserNameLabel.Size = new System.Drawing.Size(55, 13);
            this.eldetecUserNameLabel.TabIndex = 3;
            this.eldetecUserNameLabel.Text = "Username";
            // 
            // eldetecPasswordTextBox
            // 
            this.eldetecPasswordTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eldetecPasswordTextBox.Location = new System.Drawing.Point(66, 45);
            this.eldetecPasswordTextBox.Name = "eldetecPasswordTextBox";
            this.eldetecPasswordTextBox.PasswordChar = '*';
            this.eldetecPasswordTextBox.Size = new System.Drawing.Size(171, 20);
            this.eldetecPasswordTextBox.TabIndex = 9;
            this.eldetecPasswordTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.eldetecPasswordTextBox_KeyPress);
            // 
            // eldetecUsernameTextBox
            // 
            this.eldetecUsernameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eldetecUsernameTextBox.Location = new System.Drawing.Point(66, 19);
            this.eldetecUsernameTextBox.Name = "eldetecUsernameTextBox";
            this.eldetecUsernameTextBox.Size = new System.Drawing.Size(171, 20);
            this.eldetecUsernameTextBox.TabIndex = 8;
            this.eldetecUsernameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.eldetecUsernameTextBox_KeyPress);
            // 
            // eldetecLoginButton
            // 
            this.eldetecLoginButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eldetecLoginButton.Location = new System.Drawing.Point(241, 44);
            this.eldetecLoginButton.Name = "eldetecLoginButton";
            this.eldetecLoginButton.Size = new System.Drawing.Size(56, 23);
            this.eldetecLoginButton.TabIndex = 10;
            this.eldetecLoginButton.Text = "Login";
            this.eldetecLoginButton.UseVisualStyleBackColor = true;
            this.eldetecLoginButton.Click += new System.EventHandler(this.eldetecLoginButton_Click);
            // 
            // reidentReviewerPanel
            // 
            this.reidentReviewerPanel.Controls.Add(this.reidentGroupBox);
            this.reidentReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.reidentReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.reidentReviewerPanel.Location = new System.Drawing.Point(0, 101);
            this.reidentReviewerPanel.Name = "reidentReviewerPanel";
            this.reidentReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.Deidentification;
            this.reidentReviewerPanel.Rotation = 0F;
            this.reidentReviewerPanel.Size = new System.Drawing.Size(300, 85);
            this.reidentReviewerPanel.TabIndex = 16;
            // 
            // reidentGroupBox
            // 
            this.reidentGroupBox.AutoSize = true;
            this.reidentGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.reidentGroupBox.Controls.Add(this.manualAnonRadioButton);
            this.reidentGroupBox.Controls.Add(this.autoAnonRadioButton);
            this.reidentGroupBox.Controls.Add(this.noAnonRadioButton);
            this.reidentGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reidentGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reidentGroupBox.Location = new System.Drawing.Point(0, 0);
            this.reidentGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.reidentGroupBox.Name = "reidentGroupBox";
            this.reidentGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.reidentGroupBox.Size = new System.Drawing.Size(300, 85);
            this.reidentGroupBox.TabIndex = 9;
            this.reidentGroupBox.TabStop = false;
            this.reidentGroupBox.Text = "Re-Identification";
            // 
            // manualAnonRadioButton
            // 
            this.manualAnonRadioButton.AutoSize = true;
            this.manualAnonRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.manualAnonRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.manualAnonRadioButton.Location = new System.Drawing.Point(9, 61);
            this.manualAnonRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.manualAnonRadioButton.Name = "manualAnonRadioButton";
            this.manualAnonRadioButton.Size = new System.Drawing.Size(88, 17);
            this.manualAnonRadioButton.TabIndex = 7;
            this.manualAnonRadioButton.TabStop = true;
            this.manualAnonRadioButton.Text = "Set Attributes";
            this.manualAnonRadioButton.UseVisualStyleBackColor = true;
            this.manualAnonRadioButton.CheckedChanged += new System.EventHandler(this.anonRadioButton_CheckedChanged);
            // 
            // autoAnonRadioButton
            // 
            this.autoAnonRadioButton.AutoSize = true;
            this.autoAnonRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.autoAnonRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.autoAnonRadioButton.Location = new System.Drawing.Point(9, 39);
            this.autoAnonRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.autoAnonRadioButton.Name = "autoAnonRadioButton";
            this.autoAnonRadioButton.Size = new System.Drawing.Size(143, 17);
            this.autoAnonRadioButton.TabIndex = 6;
            this.autoAnonRadioButton.TabStop = true;
            this.autoAnonRadioButton.Text = "Automatically Re-Identifiy";
            this.autoAnonRadioButton.UseVisualStyleBackColor = true;
            this.autoAnonRadioButton.CheckedChanged += new System.EventHandler(this.anonRadioButton_CheckedChanged);
            // 
            // noAnonRadioButton
            // 
            this.noAnonRadioButton.AutoSize = true;
            this.noAnonRadioButton.Checked = true;
            this.noAnonRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noAnonRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.noAnonRadioButton.Location = new System.Drawing.Point(9, 17);
            this.noAnonRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.noAnonRadioButton.Name = "noAnonRadioButton";
            this.noAnonRadioButton.Size = new System.Drawing.Size(113, 17);
            this.noAnonRadioButton.TabIndex = 5;
            this.noAnonRadioButton.TabStop = true;
            this.noAnonRadioButton.Text = "Do Not Re-Identify";
            this.noAnonRadioButton.UseVisualStyleBackColor = true;
            this.noAnonRadioButton.CheckedChanged += new System.EventHandler(this.anonRadioButton_CheckedChanged);
            // 
            // exportActionReviewerPanel
            // 
            this.exportActionReviewerPanel.Controls.Add(this.exportButton);
            this.exportActionReviewerPanel.Controls.Add(this.cancelButton);
            this.exportActionReviewerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.exportActionReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.exportActionReviewerPanel.Location = new System.Drawing.Point(0, 387);
            this.exportActionReviewerPanel.Name = "exportActionReviewerPanel";
            this.exportActionReviewerPanel.Rotation = 0F;
            this.exportActionReviewerPanel.Size = new System.Drawing.Size(300, 29);
            this.exportActionReviewerPanel.TabIndex = 15;
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportButton.Enabled = false;
            this.exportButton.Location = new System.Drawing.Point(181, 2);
            this.exportButton.Margin = new System.Windows.Forms.Padding(2);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(56, 25);
            this.exportButton.TabIndex = 12;
            this.exportButton.Text = "Export";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(241, 2);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(56, 25);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // studiesReviewerPanel
            // 
            this.studiesReviewerPanel.Controls.Add(this.studiesGroupBox);
            this.studiesReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.studiesReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.studiesReviewerPanel.Location = new System.Drawing.Point(0, 0);
            this.studiesReviewerPanel.Name = "studiesReviewerPanel";
            this.studiesReviewerPanel.Rotation = 0F;
            this.studiesReviewerPanel.Size = new System.Drawing.Size(300, 101);
            this.studiesReviewerPanel.TabIndex = 8;
            // 
            // studiesGroupBox
            // 
            this.studiesGroupBox.AutoSize = true;
            this.studiesGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.studiesGroupBox.Controls.Add(this.selectedInstancesRadioButton);
            this.studiesGroupBox.Controls.Add(this.selectedSeriesRadioButton);
            this.studiesGroupBox.Controls.Add(this.selectedStudiesRadioButton);
            this.studiesGroupBox.Controls.Add(this.allStudiesRadioButton);
            this.studiesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.studiesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studiesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.studiesGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.studiesGroupBox.Name = "studiesGroupBox";
            this.studiesGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.studiesGroupBox.Size = new System.Drawing.Size(300, 101);
            this.studiesGroupBox.TabIndex = 7;
            this.studiesGroupBox.TabStop = false;
            this.studiesGroupBox.Text = "Studies";
            // 
            // selectedInstancesRadioButton
            // 
            this.selectedInstancesRadioButton.AutoSize = true;
            this.selectedInstancesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedInstancesRadioButton.Location = new System.Drawing.Point(9, 77);
            this.selectedInstancesRadioButton.Name = "selectedInstancesRadioButton";
            this.selectedInstancesRadioButton.Size = new System.Drawing.Size(116, 17);
            this.selectedInstancesRadioButton.TabIndex = 4;
            this.selectedInstancesRadioButton.Text = "Selected Instances";
            this.selectedInstancesRadioButton.UseVisualStyleBackColor = true;
            this.selectedInstancesRadioButton.Visible = false;
            // 
            // selectedSeriesRadioButton
            // 
            this.selectedSeriesRadioButton.AutoSize = true;
            this.selectedSeriesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedSeriesRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectedSeriesRadioButton.Location = new System.Drawing.Point(9, 57);
            this.selectedSeriesRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.selectedSeriesRadioButton.Name = "selectedSeriesRadioButton";
            this.selectedSeriesRadioButton.Size = new System.Drawing.Size(99, 17);
            this.selectedSeriesRadioButton.TabIndex = 3;
            this.selectedSeriesRadioButton.Text = "Selected Series";
            this.selectedSeriesRadioButton.UseVisualStyleBackColor = true;
            // 
            // selectedStudiesRadioButton
            // 
            this.selectedStudiesRadioButton.AutoSize = true;
            this.selectedStudiesRadioButton.Checked = true;
            this.selectedStudiesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedStudiesRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectedStudiesRadioButton.Location = new System.Drawing.Point(9, 37);
            this.selectedStudiesRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.selectedStudiesRadioButton.Name = "selectedStudiesRadioButton";
            this.selectedStudiesRadioButton.Size = new System.Drawing.Size(105, 17);
            this.selectedStudiesRadioButton.TabIndex = 1;
            this.selectedStudiesRadioButton.TabStop = true;
            this.selectedStudiesRadioButton.Text = "Selected Studies";
            this.selectedStudiesRadioButton.UseVisualStyleBackColor = true;
            // 
            // allStudiesRadioButton
            // 
            this.allStudiesRadioButton.AutoSize = true;
            this.allStudiesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allStudiesRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.allStudiesRadioButton.Location = new System.Drawing.Point(9, 17);
            this.allStudiesRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.allStudiesRadioButton.Name = "allStudiesRadioButton";
            this.allStudiesRadioButton.Size = new System.Drawing.Size(74, 17);
            this.allStudiesRadioButton.TabIndex = 0;
            this.allStudiesRadioButton.Text = "All Studies";
            this.allStudiesRadioButton.UseVisualStyleBackColor = true;
            // 
            // EldetecExportContentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.eldetecReviewerPanel);
            this.Controls.Add(this.reidentReviewerPanel);
            this.Controls.Add(this.exportActionReviewerPanel);
            this.Controls.Add(this.studiesReviewerPanel);
            this.Name = "EldetecExportContentPage";
            this.Size = new System.Drawing.Size(300, 416);
            this.Load += new System.EventHandler(this.EldetecExportContentPage_Load);
            this.eldetecReviewerPanel.ResumeLayout(false);
            this.eldetecGroupBox.ResumeLayout(false);
            this.eldetecGroupBox.PerformLayout();
            this.reidentReviewerPanel.ResumeLayout(false);
            this.reidentReviewerPanel.PerformLayout();
            this.reidentGroupBox.ResumeLayout(false);
            this.reidentGroupBox.PerformLayout();
            this.exportActionReviewerPanel.ResumeLayout(false);
            this.studiesReviewerPanel.ResumeLayout(false);
            this.studiesReviewerPanel.PerformLayout();
            this.studiesGroupBox.ResumeLayout(false);
            this.studiesGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox studiesGroupBox;
        private System.Windows.Forms.RadioButton selectedInstancesRadioButton;
        private System.Windows.Forms.RadioButton selectedSeriesRadioButton;
        private System.Windows.Forms.RadioButton selectedStudiesRadioButton;
        private System.Windows.Forms.RadioButton allStudiesRadioButton;
        private Reviewer.Controls.ReviewerPanel studiesReviewerPanel;
        private Reviewer.Controls.ReviewerPanel eldetecReviewerPanel;
        private Reviewer.Controls.ReviewerPanel exportActionReviewerPanel;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox eldetecGroupBox;
        private System.Windows.Forms.Button eldetecLoginButton;
        private System.Windows.Forms.TextBox eldetecPasswordTextBox;
        private System.Windows.Forms.TextBox eldetecUsernameTextBox;
        private System.Windows.Forms.Label eldetecUserNameLabel;
        private System.Windows.Forms.Label eldetecPasswordLabel;
        private System.Windows.Forms.Label eldetecInboxLabel;
        private System.Windows.Forms.ComboBox eldetecInboxComboBox;
        private Reviewer.Controls.ReviewerPanel reidentReviewerPanel;
        private System.Windows.Forms.GroupBox reidentGroupBox;
        private System.Windows.Forms.RadioButton manualAnonRadioButton;
        private System.Windows.Forms.RadioButton autoAnonRadioButton;
        private System.Windows.Forms.RadioButton noAnonRadioButton;
    }
}
