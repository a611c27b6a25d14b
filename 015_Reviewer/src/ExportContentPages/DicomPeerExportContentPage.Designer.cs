using Reviewer.Common.Activation;
namespace Reviewer.ExportContentPages
{
    partial class DicomPeerExportContentPage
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
            this.exportActionReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.exportButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.optionsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.dicomPeerLabel = new System.Windows.Forms.Label();
            this.imagesOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.keyImagesOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.deviceDestinationComboBox = new System.Windows.Forms.ComboBox();
            this.reidentReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.reidentGroupBox = new System.Windows.Forms.GroupBox();
            this.manualAnonRadioButton = new System.Windows.Forms.RadioButton();
            this.autoAnonRadioButton = new System.Windows.Forms.RadioButton();
            this.noAnonRadioButton = new System.Windows.Forms.RadioButton();
            this.studiesReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.studiesGroupBox = new System.Windows.Forms.GroupBox();
            this.selectedInstancesRadioButton = new System.Windows.Forms.RadioButton();
            this.selectedSeriesRadioButton = new System.Windows.Forms.RadioButton();
            this.selectedStudiesRadioButton = new System.Windows.Forms.RadioButton();
            this.allStudiesRadioButton = new System.Windows.Forms.RadioButton();
            this.exportActionReviewerPanel.SuspendLayout();
            this.optionsReviewerPanel.SuspendLayout();
            this.optionsGroupBox.SuspendLayout();
            this.reidentReviewerPanel.SuspendLayout();
            this.reidentGroupBox.SuspendLayout();
            this.studiesReviewerPanel.SuspendLayout();
            this.studiesGroupBox.SuspendLayout();
            this.SuspendLayout();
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
            this.exportActionReviewerPanel.TabIndex = 14;
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportButton.Location = new System.Drawing.Point(181, 2);
            this.exportButton.Margin = new System.Windows.Forms.Padding(2);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(56, 25);
            this.exportButton.TabIndex = 8;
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
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // optionsReviewerPanel
            // 
            this.optionsReviewerPanel.AutoSize = true;
            this.optionsReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.optionsReviewerPanel.Controls.Add(this.optionsGroupBox);
            this.optionsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.optionsReviewerPanel.Location = new System.Drawing.Point(0, 207);
            this.optionsReviewerPanel.Name = "optionsReviewerPanel";
            this.optionsReviewerPanel.Rotation = 0F;
            this.optionsReviewerPanel.Size = new System.Drawing.Size(300, 97);
            this.optionsReviewerPanel.TabIndex = 2;
            // 
            // optionsGroupBox
            // 
            this.optionsGroupBox.AutoSize = true;
            this.optionsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.optionsGroupBox.Controls.Add(this.dicomPeerLabel);
            this.optionsGroupBox.Controls.Add(this.imagesOnlyCheckBox);
            this.optionsGroupBox.Controls.Add(this.keyImagesOnlyCheckBox);
            this.optionsGroupBox.Controls.Add(this.deviceDestinationComboBox);
            this.optionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.optionsGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.optionsGroupBox.Size = new System.Drawing.Size(300, 97);
            this.optionsGroupBox.TabIndex = 7;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "Options";
            // 
            // dicomPeerLabel
            // 
            this.dicomPeerLabel.AutoSize = true;
            this.dicomPeerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dicomPeerLabel.Location = new System.Drawing.Point(6, 20);
            this.dicomPeerLabel.Name = "dicomPeerLabel";
            this.dicomPeerLabel.Size = new System.Drawing.Size(67, 13);
            this.dicomPeerLabel.TabIndex = 6;
            this.dicomPeerLabel.Text = "DICOM Peer";
            // 
            // imagesOnlyCheckBox
            // 
            this.imagesOnlyCheckBox.AutoSize = true;
            this.imagesOnlyCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imagesOnlyCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.imagesOnlyCheckBox.Location = new System.Drawing.Point(78, 42);
            this.imagesOnlyCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.imagesOnlyCheckBox.Name = "imagesOnlyCheckBox";
            this.imagesOnlyCheckBox.Size = new System.Drawing.Size(146, 17);
            this.imagesOnlyCheckBox.TabIndex = 5;
            this.imagesOnlyCheckBox.Text = "Send Only Image Objects";
            this.imagesOnlyCheckBox.UseVisualStyleBackColor = true;
            this.imagesOnlyCheckBox.Visible = false;
            // 
            // keyImagesOnlyCheckBox
            // 
            this.keyImagesOnlyCheckBox.AutoSize = true;
            this.keyImagesOnlyCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.keyImagesOnlyCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keyImagesOnlyCheckBox.Location = new System.Drawing.Point(78, 63);
            this.keyImagesOnlyCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.keyImagesOnlyCheckBox.Name = "keyImagesOnlyCheckBox";
            this.keyImagesOnlyCheckBox.Size = new System.Drawing.Size(180, 17);
            this.keyImagesOnlyCheckBox.TabIndex = 4;
            this.keyImagesOnlyCheckBox.Text = "Send Only Key Image Selections";
            this.keyImagesOnlyCheckBox.UseVisualStyleBackColor = true;
            this.keyImagesOnlyCheckBox.Visible = false;
            // 
            // deviceDestinationComboBox
            // 
            this.deviceDestinationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceDestinationComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceDestinationComboBox.FormattingEnabled = true;
            this.deviceDestinationComboBox.Location = new System.Drawing.Point(78, 16);
            this.deviceDestinationComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.deviceDestinationComboBox.Name = "deviceDestinationComboBox";
            this.deviceDestinationComboBox.Size = new System.Drawing.Size(158, 21);
            this.deviceDestinationComboBox.TabIndex = 0;
            // 
            // reidentReviewerPanel
            // 
            this.reidentReviewerPanel.AutoSize = true;
            this.reidentReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.reidentReviewerPanel.Controls.Add(this.reidentGroupBox);
            this.reidentReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.reidentReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.reidentReviewerPanel.Location = new System.Drawing.Point(0, 112);
            this.reidentReviewerPanel.Name = "reidentReviewerPanel";
            this.reidentReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.Deidentification;
            this.reidentReviewerPanel.Rotation = 0F;
            this.reidentReviewerPanel.Size = new System.Drawing.Size(300, 95);
            this.reidentReviewerPanel.TabIndex = 1;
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
            this.reidentGroupBox.Size = new System.Drawing.Size(300, 95);
            this.reidentGroupBox.TabIndex = 8;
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
            this.manualAnonRadioButton.TabIndex = 2;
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
            this.autoAnonRadioButton.TabIndex = 1;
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
            this.noAnonRadioButton.TabIndex = 0;
            this.noAnonRadioButton.TabStop = true;
            this.noAnonRadioButton.Text = "Do Not Re-Identify";
            this.noAnonRadioButton.UseVisualStyleBackColor = true;
            this.noAnonRadioButton.CheckedChanged += new System.EventHandler(this.anonRadioButton_CheckedChanged);
            // 
            // studiesReviewerPanel
            // 
            this.studiesReviewerPanel.AutoSize = true;
            this.studiesReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.studiesReviewerPanel.Controls.Add(this.studiesGroupBox);
            this.studiesReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.studiesReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.studiesReviewerPanel.Location = new System.Drawing.Point(0, 0);
            this.studiesReviewerPanel.Name = "studiesReviewerPanel";
            this.studiesReviewerPanel.Rotation = 0F;
            this.studiesReviewerPanel.Size = new System.Drawing.Size(300, 112);
            this.studiesReviewerPanel.TabIndex = 0;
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
            this.studiesGroupBox.Size = new System.Drawing.Size(300, 112);
            this.studiesGroupBox.TabIndex = 6;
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
            this.selectedInstancesRadioButton.TabIndex = 14;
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
            this.selectedSeriesRadioButton.TabIndex = 13;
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
            // DicomPeerExportContentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exportActionReviewerPanel);
            this.Controls.Add(this.optionsReviewerPanel);
            this.Controls.Add(this.reidentReviewerPanel);
            this.Controls.Add(this.studiesReviewerPanel);
            this.Name = "DicomPeerExportContentPage";
            this.Size = new System.Drawing.Size(300, 416);
            this.exportActionReviewerPanel.ResumeLayout(false);
            this.optionsReviewerPanel.ResumeLayout(false);
            this.optionsReviewerPanel.PerformLayout();
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            this.reidentReviewerPanel.ResumeLayout(false);
            this.reidentReviewerPanel.PerformLayout();
            this.reidentGroupBox.ResumeLayout(false);
            this.reidentGroupBox.PerformLayout();
            this.studiesReviewerPanel.ResumeLayout(false);
            this.studiesReviewerPanel.PerformLayout();
            this.studiesGroupBox.ResumeLayout(false);
            this.studiesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox studiesGroupBox;
        private System.Windows.Forms.RadioButton selectedInstancesRadioButton;
        private System.Windows.Forms.RadioButton selectedSeriesRadioButton;
        private System.Windows.Forms.RadioButton selectedStudiesRadioButton;
        private System.Windows.Forms.RadioButton allStudiesRadioButton;
        private System.Windows.Forms.GroupBox reidentGroupBox;
        private System.Windows.Forms.RadioButton manualAnonRadioButton;
        private System.Windows.Forms.RadioButton autoAnonRadioButton;
        private System.Windows.Forms.RadioButton noAnonRadioButton;
        private Reviewer.Controls.ReviewerPanel optionsReviewerPanel;
        private Reviewer.Controls.ReviewerPanel exportActionReviewerPanel;
        private Reviewer.Controls.ReviewerPanel reidentReviewerPanel;
        private Reviewer.Controls.ReviewerPanel studiesReviewerPanel;
        private System.Windows.Forms.GroupBox optionsGroupBox;
        private System.Windows.Forms.Label dicomPeerLabel;
        private System.Windows.Forms.CheckBox imagesOnlyCheckBox;
        private System.Windows.Forms.CheckBox keyImagesOnlyCheckBox;
        private System.Windows.Forms.ComboBox deviceDestinationComboBox;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button cancelButton;

    }
}
