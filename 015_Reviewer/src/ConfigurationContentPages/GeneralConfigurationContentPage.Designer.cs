using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Reviewer.Controls;

namespace Reviewer.ConfigurationContentPages
{
    partial class GeneralConfigurationContentPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralConfigurationContentPage));
            this.mouseSettingsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.soundSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.clearSoundsButton = new System.Windows.Forms.Button();
            this.defaultSoundsButton = new System.Windows.Forms.Button();
            this.testWarningSoundButton = new System.Windows.Forms.Button();
            this.warningSoundComboBox = new System.Windows.Forms.ComboBox();
            this.testFailureSoundButton = new System.Windows.Forms.Button();
            this.failureSoundComboBox = new System.Windows.Forms.ComboBox();
            this.testSuccessSoundButton = new System.Windows.Forms.Button();
            this.successSoundCombo = new System.Windows.Forms.ComboBox();
            this.warningLabel = new System.Windows.Forms.Label();
            this.failureLabel = new System.Windows.Forms.Label();
            this.succesLabel = new System.Windows.Forms.Label();
            this.mouseSettingGroupBox = new System.Windows.Forms.GroupBox();
            this.middleMouseButtonComboBox = new System.Windows.Forms.ComboBox();
            this.middleMouseButtonLabel = new System.Windows.Forms.Label();
            this.rightMouseComboBox = new System.Windows.Forms.ComboBox();
            this.rightMouseButtonLabel = new System.Windows.Forms.Label();
            this.leftMouseComboBox = new System.Windows.Forms.ComboBox();
            this.leftMouseButtonLabel = new System.Windows.Forms.Label();
            this.defaultApplicationReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.defaultApplicationGroupBox = new System.Windows.Forms.GroupBox();
            this.defaultApplicationCheckBox = new System.Windows.Forms.CheckBox();
            this.communicationSettingsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.communicationSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.ipAddressTextBox = new System.Windows.Forms.TextBox();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.aeTitleTextBox = new System.Windows.Forms.TextBox();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.aeTitleLabel = new System.Windows.Forms.Label();
            this.mouseSettingsReviewerPanel.SuspendLayout();
            this.soundSettingsGroupBox.SuspendLayout();
            this.mouseSettingGroupBox.SuspendLayout();
            this.defaultApplicationReviewerPanel.SuspendLayout();
            this.defaultApplicationGroupBox.SuspendLayout();
            this.communicationSettingsReviewerPanel.SuspendLayout();
            this.communicationSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mouseSettingsReviewerPanel
            // 
            this.mouseSettingsReviewerPanel.Controls.Add(this.soundSettingsGroupBox);
            this.mouseSettingsReviewerPanel.Controls.Add(this.mouseSettingGroupBox);
            this.mouseSettingsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mouseSettingsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.mouseSettingsReviewerPanel.Location = new System.Drawing.Point(10, 191);
            this.mouseSettingsReviewerPanel.Name = "mouseSettingsReviewerPanel";
            this.mouseSettingsReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.Configuration;
            this.mouseSettingsReviewerPanel.Rotation = 0F;
            this.mouseSettingsReviewerPanel.Size = new System.Drawing.Size(430, 218);
            this.mouseSettingsReviewerPanel.TabIndex = 5;
            // 
            // soundSettingsGroupBox
            // 
            this.soundSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.soundSettingsGroupBox.Controls.Add(this.clearSoundsButton);
            this.soundSettingsGroupBox.Controls.Add(this.defaultSoundsButton);
            this.soundSettingsGroupBox.Controls.Add(this.testWarningSoundButton);
            this.soundSettingsGroupBox.Controls.Add(this.warningSoundComboBox);
            this.soundSettingsGroupBox.Controls.Add(this.testFailureSoundButton);
            this.soundSettingsGroupBox.Controls.Add(this.failureSoundComboBox);
            this.soundSettingsGroupBox.Controls.Add(this.testSuccessSoundButton);
            this.soundSettingsGroupBox.Controls.Add(this.successSoundCombo);
            this.soundSettingsGroupBox.Controls.Add(this.warningLabel);
            this.soundSettingsGroupBox.Controls.Add(this.failureLabel);
            this.soundSettingsGroupBox.Controls.Add(this.succesLabel);
            this.soundSettingsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.soundSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.soundSettingsGroupBox.Location = new System.Drawing.Point(2, 110);
            this.soundSettingsGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 10, 2);
            this.soundSettingsGroupBox.Name = "soundSettingsGroupBox";
            this.soundSettingsGroupBox.Padding = new System.Windows.Forms.Padding(5);
            this.soundSettingsGroupBox.Size = new System.Drawing.Size(429, 106);
            this.soundSettingsGroupBox.TabIndex = 7;
            this.soundSettingsGroupBox.TabStop = false;
            this.soundSettingsGroupBox.Text = "Sound Settings";
            // 
            // clearSoundsButton
            // 
            this.clearSoundsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clearSoundsButton.Location = new System.Drawing.Point(341, 68);
            this.clearSoundsButton.Name = "clearSoundsButton";
            this.clearSoundsButton.Size = new System.Drawing.Size(75, 23);
            this.clearSoundsButton.TabIndex = 10;
            this.clearSoundsButton.Text = "Clear";
            this.clearSoundsButton.UseVisualStyleBackColor = true;
            this.clearSoundsButton.Click += new System.EventHandler(this.clearSoundsButton_Click);
            // 
            // defaultSoundsButton
            // 
            this.defaultSoundsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultSoundsButton.Location = new System.Drawing.Point(341, 26);
            this.defaultSoundsButton.Name = "defaultSoundsButton";
            this.defaultSoundsButton.Size = new System.Drawing.Size(75, 23);
            this.defaultSoundsButton.TabIndex = 9;
            this.defaultSoundsButton.Text = "Defaults";
            this.defaultSoundsButton.UseVisualStyleBackColor = true;
            this.defaultSoundsButton.Click += new System.EventHandler(this.defaultSoundsButton_Click);
            // 
            // testWarningSoundButton
            // 
            this.testWarningSoundButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testWarningSoundButton.Image = ((System.Drawing.Image)(resources.GetObject("testWarningSoundButton.Image")));
            this.testWarningSoundButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.testWarningSoundButton.Location = new System.Drawing.Point(138, 73);
            this.testWarningSoundButton.Name = "testWarningSoundButton";
            this.testWarningSoundButton.Size = new System.Drawing.Size(21, 21);
            this.testWarningSoundButton.TabIndex = 8;
            this.testWarningSoundButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.testWarningSoundButton.UseVisualStyleBackColor = true;
            this.testWarningSoundButton.Click += new System.EventHandler(this.testWarningSoundButton_Click);
            // 
            // warningSoundComboBox
            // 
            this.warningSoundComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warningSoundComboBox.FormattingEnabled = true;
            this.warningSoundComboBox.Location = new System.Drawing.Point(165, 74);
            this.warningSoundComboBox.Name = "warningSoundComboBox";
            this.warningSoundComboBox.Size = new System.Drawing.Size(169, 21);
            this.warningSoundComboBox.TabIndex = 7;
            this.warningSoundComboBox.SelectedIndexChanged += new System.EventHandler(this.warningSoundComboBox_SelectedIndexChanged);
            // 
            // testFailureSoundButton
            // 
            this.testFailureSoundButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testFailureSoundButton.Image = ((System.Drawing.Image)(resources.GetObject("testFailureSoundButton.Image")));
            this.testFailureSoundButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.testFailureSoundButton.Location = new System.Drawing.Point(138, 50);
            this.testFailureSoundButton.Name = "testFailureSoundButton";
            this.testFailureSoundButton.Size = new System.Drawing.Size(21, 21);
            this.testFailureSoundButton.TabIndex = 7;
            this.testFailureSoundButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.testFailureSoundButton.UseVisualStyleBackColor = true;
            this.testFailureSoundButton.Click += new System.EventHandler(this.testFailureSoundButton_Click);
            // 
            // failureSoundComboBox
            // 
            this.failureSoundComboBox.AllowDrop = true;
            this.failureSoundComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.failureSoundComboBox.FormattingEnabled = true;
            this.failureSoundComboBox.Location = new System.Drawing.Point(165, 50);
            this.failureSoundComboBox.Name = "failureSoundComboBox";
            this.failureSoundComboBox.Size = new System.Drawing.Size(169, 21);
            this.failureSoundComboBox.TabIndex = 6;
            this.failureSoundComboBox.SelectedIndexChanged += new System.EventHandler(this.transferFailureSoundComboBox_SelectedIndexChanged);
            // 
            // testSuccessSoundButton
            // 
            this.testSuccessSoundButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testSuccessSoundButton.Image = ((System.Drawing.Image)(resources.GetObject("testSuccessSoundButton.Image")));
            this.testSuccessSoundButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.testSuccessSoundButton.Location = new System.Drawing.Point(138, 26);
            this.testSuccessSoundButton.Name = "testSuccessSoundButton";
            this.testSuccessSoundButton.Size = new System.Drawing.Size(21, 21);
            this.testSuccessSoundButton.TabIndex = 6;
            this.testSuccessSoundButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.testSuccessSoundButton.UseVisualStyleBackColor = true;
            this.testSuccessSoundButton.Click += new System.EventHandler(this.testSuccessSoundButton_Click);
            // 
            // successSoundCombo
            // 
            this.successSoundCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.successSoundCombo.FormattingEnabled = true;
            this.successSoundCombo.Location = new System.Drawing.Point(165, 26);
            this.successSoundCombo.Name = "successSoundCombo";
            this.successSoundCombo.Size = new System.Drawing.Size(169, 21);
            this.successSoundCombo.TabIndex = 5;
            this.successSoundCombo.SelectedIndexChanged += new System.EventHandler(this.transferSuccessSoundCombo_SelectedIndexChanged);
            // 
            // warningLabel
            // 
            this.warningLabel.AutoSize = true;
            this.warningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warningLabel.Location = new System.Drawing.Point(7, 78);
            this.warningLabel.Margin = new System.Windows.Forms.Padding(5);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(47, 13);
            this.warningLabel.TabIndex = 4;
            this.warningLabel.Text = "Warning";
            // 
            // failureLabel
            // 
            this.failureLabel.AutoSize = true;
            this.failureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.failureLabel.Location = new System.Drawing.Point(7, 54);
            this.failureLabel.Margin = new System.Windows.Forms.Padding(5);
            this.failureLabel.Name = "failureLabel";
            this.failureLabel.Size = new System.Drawing.Size(38, 13);
            this.failureLabel.TabIndex = 2;
            this.failureLabel.Text = "Failure";
            // 
            // succesLabel
            // 
            this.succesLabel.AutoSize = true;
            this.succesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.succesLabel.Location = new System.Drawing.Point(7, 30);
            this.succesLabel.Margin = new System.Windows.Forms.Padding(5);
            this.succesLabel.Name = "succesLabel";
            this.succesLabel.Size = new System.Drawing.Size(48, 13);
            this.succesLabel.TabIndex = 0;
            this.succesLabel.Text = "Success";
            // 
            // mouseSettingGroupBox
            // 
            this.mouseSettingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mouseSettingGroupBox.Controls.Add(this.middleMouseButtonComboBox);
            this.mouseSettingGroupBox.Controls.Add(this.middleMouseButtonLabel);
            this.mouseSettingGroupBox.Controls.Add(this.rightMouseComboBox);
            this.mouseSettingGroupBox.Controls.Add(this.rightMouseButtonLabel);
            this.mouseSettingGroupBox.Controls.Add(this.leftMouseComboBox);
            this.mouseSettingGroupBox.Controls.Add(this.leftMouseButtonLabel);
            this.mouseSettingGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mouseSettingGroupBox.Location = new System.Drawing.Point(2, 5);
            this.mouseSettingGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 10, 2);
            this.mouseSettingGroupBox.Name = "mouseSettingGroupBox";
            this.mouseSettingGroupBox.Padding = new System.Windows.Forms.Padding(5);
            this.mouseSettingGroupBox.Size = new System.Drawing.Size(429, 106);
            this.mouseSettingGroupBox.TabIndex = 2;
            this.mouseSettingGroupBox.TabStop = false;
            this.mouseSettingGroupBox.Text = "Mouse Settings";
            // 
            // middleMouseButtonComboBox
            // 
            this.middleMouseButtonComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.middleMouseButtonComboBox.FormattingEnabled = true;
            this.middleMouseButtonComboBox.Location = new System.Drawing.Point(165, 69);
            this.middleMouseButtonComboBox.Margin = new System.Windows.Forms.Padding(5);
            this.middleMouseButtonComboBox.Name = "middleMouseButtonComboBox";
            this.middleMouseButtonComboBox.Size = new System.Drawing.Size(169, 21);
            this.middleMouseButtonComboBox.TabIndex = 5;
            // 
            // middleMouseButtonLabel
            // 
            this.middleMouseButtonLabel.AutoSize = true;
            this.middleMouseButtonLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.middleMouseButtonLabel.Location = new System.Drawing.Point(7, 69);
            this.middleMouseButtonLabel.Margin = new System.Windows.Forms.Padding(5);
            this.middleMouseButtonLabel.Name = "middleMouseButtonLabel";
            this.middleMouseButtonLabel.Size = new System.Drawing.Size(107, 13);
            this.middleMouseButtonLabel.TabIndex = 4;
            this.middleMouseButtonLabel.Text = "Middle Mouse Button";
            // 
            // rightMouseComboBox
            // 
            this.rightMouseComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rightMouseComboBox.FormattingEnabled = true;
            this.rightMouseComboBox.Location = new System.Drawing.Point(165, 46);
            this.rightMouseComboBox.Margin = new System.Windows.Forms.Padding(5);
            this.rightMouseComboBox.Name = "rightMouseComboBox";
            this.rightMouseComboBox.Size = new System.Drawing.Size(169, 21);
            this.rightMouseComboBox.TabIndex = 3;
            // 
            // rightMouseButtonLabel
            // 
            this.rightMouseButtonLabel.AutoSize = true;
            this.rightMouseButtonLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rightMouseButtonLabel.Location = new System.Drawing.Point(7, 46);
            this.rightMouseButtonLabel.Margin = new System.Windows.Forms.Padding(5);
            this.rightMouseButtonLabel.Name = "rightMouseButtonLabel";
            this.rightMouseButtonLabel.Size = new System.Drawing.Size(101, 13);
            this.rightMouseButtonLabel.TabIndex = 2;
            this.rightMouseButtonLabel.Text = "Right Mouse Button";
            // 
            // leftMouseComboBox
            // 
            this.leftMouseComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leftMouseComboBox.FormattingEnabled = true;
            this.leftMouseComboBox.Location = new System.Drawing.Point(165, 23);
            this.leftMouseComboBox.Margin = new System.Windows.Forms.Padding(5);
            this.leftMouseComboBox.Name = "leftMouseComboBox";
            this.leftMouseComboBox.Size = new System.Drawing.Size(169, 21);
            this.leftMouseComboBox.TabIndex = 1;
            // 
            // leftMouseButtonLabel
            // 
            this.leftMouseButtonLabel.AutoSize = true;
            this.leftMouseButtonLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leftMouseButtonLabel.Location = new System.Drawing.Point(7, 23);
            this.leftMouseButtonLabel.Margin = new System.Windows.Forms.Padding(5);
            this.leftMouseButtonLabel.Name = "leftMouseButtonLabel";
            this.leftMouseButtonLabel.Size = new System.Drawing.Size(94, 13);
            this.leftMouseButtonLabel.TabIndex = 0;
            this.leftMouseButtonLabel.Text = "Left Mouse Button";
            // 
            // defaultApplicationReviewerPanel
            // 
            this.defaultApplicationReviewerPanel.Controls.Add(this.defaultApplicationGroupBox);
            this.defaultApplicationReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.defaultApplicationReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.defaultApplicationReviewerPanel.Location = new System.Drawing.Point(10, 125);
            this.defaultApplicationReviewerPanel.Name = "defaultApplicationReviewerPanel";
            this.defaultApplicationReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.Configuration;
            this.defaultApplicationReviewerPanel.Rotation = 0F;
            this.defaultApplicationReviewerPanel.Size = new System.Drawing.Size(430, 66);
            this.defaultApplicationReviewerPanel.TabIndex = 4;
            // 
            // defaultApplicationGroupBox
            // 
            this.defaultApplicationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.defaultApplicationGroupBox.Controls.Add(this.defaultApplicationCheckBox);
            this.defaultApplicationGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultApplicationGroupBox.Location = new System.Drawing.Point(2, 2);
            this.defaultApplicationGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 10, 2);
            this.defaultApplicationGroupBox.Name = "defaultApplicationGroupBox";
            this.defaultApplicationGroupBox.Padding = new System.Windows.Forms.Padding(5);
            this.defaultApplicationGroupBox.Size = new System.Drawing.Size(425, 57);
            this.defaultApplicationGroupBox.TabIndex = 1;
            this.defaultApplicationGroupBox.TabStop = false;
            this.defaultApplicationGroupBox.Text = "Default Application";
            // 
            // defaultApplicationCheckBox
            // 
            this.defaultApplicationCheckBox.AutoSize = true;
            this.defaultApplicationCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultApplicationCheckBox.Location = new System.Drawing.Point(12, 23);
            this.defaultApplicationCheckBox.Margin = new System.Windows.Forms.Padding(5);
            this.defaultApplicationCheckBox.Name = "defaultApplicationCheckBox";
            this.defaultApplicationCheckBox.Size = new System.Drawing.Size(260, 17);
            this.defaultApplicationCheckBox.TabIndex = 0;
            this.defaultApplicationCheckBox.Text = "Make Reviewer My Default DICOM Image Viewer";
            this.defaultApplicationCheckBox.UseVisualStyleBackColor = true;
            this.defaultApplicationCheckBox.CheckedChanged += new System.EventHandler(this.defaultApplicationCheckBox_CheckedChanged);
            // 
            // communicationSettingsReviewerPanel
            // 
            this.communicationSettingsReviewerPanel.Controls.Add(this.communicationSettingsGroupBox);
            this.communicationSettingsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.communicationSettingsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.communicationSettingsReviewerPanel.Location = new System.Drawing.Point(10, 10);
            this.communicationSettingsReviewerPanel.Name = "communicationSettingsReviewerPanel";
            this.communicationSettingsReviewerPanel.Rotation = 0F;
            this.communicationSettingsReviewerPanel.Size = new System.Drawing.Size(430, 115);
            this.communicationSettingsReviewerPanel.TabIndex = 3;
            // 
            // communicationSettingsGroupBox
            // 
            this.communicationSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.communicationSettingsGroupBox.Controls.Add(this.ipAddressTextBox);
            this.communicationSettingsGroupBox.Controls.Add(this.portTextBox);
            this.communicationSettingsGroupBox.Controls.Add(this.aeTitleTextBox);
            this.communicationSettingsGroupBox.Controls.Add(this.ipAddressLabel);
            this.communicationSettingsGroupBox.Controls.Add(this.portLabel);
            this.communicationSettingsGroupBox.Controls.Add(this.aeTitleLabel);
            this.communicationSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.communicationSettingsGroupBox.Location = new System.Drawing.Point(2, 2);
            this.communicationSettingsGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 10, 2);
            this.communicationSettingsGroupBox.Name = "communicationSettingsGroupBox";
            this.communicationSettingsGroupBox.Padding = new System.Windows.Forms.Padding(5);
            this.communicationSettingsGroupBox.Size = new System.Drawing.Size(425, 106);
            this.communicationSettingsGroupBox.TabIndex = 0;
            this.communicationSettingsGroupBox.TabStop = false;
            this.communicationSettingsGroupBox.Text = "My Communication Settings";
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.Enabled = false;
            this.ipAddressTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipAddressTextBox.Location = new System.Drawing.Point(168, 69);
            this.ipAddressTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(169, 20);
            this.ipAddressTextBox.TabIndex = 5;
            // 
            // portTextBox
            // 
            this.portTextBox.Enabled = false;
            this.portTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.portTextBox.Location = new System.Drawing.Point(168, 46);
            this.portTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(169, 20);
            this.portTextBox.TabIndex = 4;
            // 
            // aeTitleTextBox
            // 
            this.aeTitleTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aeTitleTextBox.Location = new System.Drawing.Point(168, 23);
            this.aeTitleTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.aeTitleTextBox.Name = "aeTitleTextBox";
            this.aeTitleTextBox.Size = new System.Drawing.Size(169, 20);
            this.aeTitleTextBox.TabIndex = 3;
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipAddressLabel.Location = new System.Drawing.Point(10, 69);
            this.ipAddressLabel.Margin = new System.Windows.Forms.Padding(5);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Size = new System.Drawing.Size(75, 13);
            this.ipAddressLabel.TabIndex = 2;
            this.ipAddressLabel.Text = "My IP Address";
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.portLabel.Location = new System.Drawing.Point(10, 46);
            this.portLabel.Margin = new System.Windows.Forms.Padding(5);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(93, 13);
            this.portLabel.TabIndex = 1;
            this.portLabel.Text = "My Listening Ports";
            // 
            // aeTitleLabel
            // 
            this.aeTitleLabel.AutoSize = true;
            this.aeTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aeTitleLabel.Location = new System.Drawing.Point(10, 23);
            this.aeTitleLabel.Margin = new System.Windows.Forms.Padding(5);
            this.aeTitleLabel.Name = "aeTitleLabel";
            this.aeTitleLabel.Size = new System.Drawing.Size(61, 13);
            this.aeTitleLabel.TabIndex = 0;
            this.aeTitleLabel.Text = "My AE Title";
            // 
            // GeneralConfigurationContentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mouseSettingsReviewerPanel);
            this.Controls.Add(this.defaultApplicationReviewerPanel);
            this.Controls.Add(this.communicationSettingsReviewerPanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "GeneralConfigurationContentPage";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(450, 453);
            this.Load += new System.EventHandler(this.GeneralConfigurationContentPage_Load);
            this.mouseSettingsReviewerPanel.ResumeLayout(false);
            this.soundSettingsGroupBox.ResumeLayout(false);
            this.soundSettingsGroupBox.PerformLayout();
            this.mouseSettingGroupBox.ResumeLayout(false);
            this.mouseSettingGroupBox.PerformLayout();
            this.defaultApplicationReviewerPanel.ResumeLayout(false);
            this.defaultApplicationGroupBox.ResumeLayout(false);
            this.defaultApplicationGroupBox.PerformLayout();
            this.communicationSettingsReviewerPanel.ResumeLayout(false);
            this.communicationSettingsGroupBox.ResumeLayout(false);
            this.communicationSettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Class Fields
        private GroupBox communicationSettingsGroupBox;
        private GroupBox defaultApplicationGroupBox;
        private Label ipAddressLabel;
        private Label portLabel;
        private Label aeTitleLabel;
		private TextBox aeTitleTextBox;
		private TextBox portTextBox;
		private TextBox ipAddressTextBox;
        private CheckBox defaultApplicationCheckBox;
        private ReviewerPanel communicationSettingsReviewerPanel;
        private ReviewerPanel defaultApplicationReviewerPanel;
        private ReviewerPanel mouseSettingsReviewerPanel;
        private GroupBox mouseSettingGroupBox;
        private ComboBox middleMouseButtonComboBox;
        private Label middleMouseButtonLabel;
        private ComboBox rightMouseComboBox;
        private Label rightMouseButtonLabel;
        private ComboBox leftMouseComboBox;
        private Label leftMouseButtonLabel;
        private GroupBox soundSettingsGroupBox;
        private ComboBox warningSoundComboBox;
        private ComboBox failureSoundComboBox;
        private ComboBox successSoundCombo;
        private Label warningLabel;
        private Label failureLabel;
        private Label succesLabel;
        private Button testSuccessSoundButton;
        private Button testWarningSoundButton;
        private Button testFailureSoundButton;
        private Button defaultSoundsButton;
        private Button clearSoundsButton;
        #endregion
    }
}
