namespace Reviewer.ConfigurationContentPages
{
    partial class AdvancedConfigurationContentPage
    {

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedConfigurationContentPage));
            this.loggingGroupBox = new System.Windows.Forms.GroupBox();
            this.logLevelComboBox = new System.Windows.Forms.ComboBox();
            this.logLabel = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.loggingReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.restrictAccessReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.memConfigGroupbox = new System.Windows.Forms.GroupBox();
            this.enableRestrictedAccessCheckBox = new System.Windows.Forms.CheckBox();
            this.restrictedAccessPasswordTextBox1 = new System.Windows.Forms.TextBox();
            this.restrictedAccessPasswordLabel1 = new System.Windows.Forms.Label();
            this.restrictedAccessPasswordTextBox2 = new System.Windows.Forms.TextBox();
            this.restrictedAccessPasswordLabel2 = new System.Windows.Forms.Label();
            this.setPasswordButton = new System.Windows.Forms.Button();
            this.memoryConfigGroupbox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.memPctgComboBox = new System.Windows.Forms.ComboBox();
            this.dicomConfigGroupBox = new System.Windows.Forms.GroupBox();
            this.failJobOnErrorCheckbox = new System.Windows.Forms.CheckBox();
            this.pwGroupBox = new System.Windows.Forms.GroupBox();
            this.enforceMinPWCheckBox = new System.Windows.Forms.CheckBox();
            this.minPWLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.minPWLabel = new System.Windows.Forms.Label();
            this.loggingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.loggingReviewerPanel.SuspendLayout();
            this.restrictAccessReviewerPanel.SuspendLayout();
            this.memConfigGroupbox.SuspendLayout();
            this.memoryConfigGroupbox.SuspendLayout();
            this.dicomConfigGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minPWLengthUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // loggingGroupBox
            // 
            resources.ApplyResources(this.loggingGroupBox, "loggingGroupBox");
            this.loggingGroupBox.Controls.Add(this.logLevelComboBox);
            this.loggingGroupBox.Controls.Add(this.logLabel);
            this.loggingGroupBox.Name = "loggingGroupBox";
            this.loggingGroupBox.TabStop = false;
            // 
            // logLevelComboBox
            // 
            this.logLevelComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.logLevelComboBox, "logLevelComboBox");
            this.logLevelComboBox.Name = "logLevelComboBox";
            // 
            // logLabel
            // 
            resources.ApplyResources(this.logLabel, "logLabel");
            this.logLabel.Name = "logLabel";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // loggingReviewerPanel
            // 
            resources.ApplyResources(this.loggingReviewerPanel, "loggingReviewerPanel");
            this.loggingReviewerPanel.Controls.Add(this.loggingGroupBox);
            this.loggingReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.loggingReviewerPanel.Name = "loggingReviewerPanel";
            this.loggingReviewerPanel.Rotation = 0F;
            // 
            // restrictAccessReviewerPanel
            // 
            resources.ApplyResources(this.restrictAccessReviewerPanel, "restrictAccessReviewerPanel");
            this.restrictAccessReviewerPanel.Controls.Add(this.memConfigGroupbox);
            this.restrictAccessReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.restrictAccessReviewerPanel.Name = "restrictAccessReviewerPanel";
            this.restrictAccessReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.RestrictedAccess;
            this.restrictAccessReviewerPanel.Rotation = 0F;
            // 
            // memConfigGroupbox
            // 
            resources.ApplyResources(this.memConfigGroupbox, "memConfigGroupbox");
            this.memConfigGroupbox.Controls.Add(this.setPasswordButton);
            this.memConfigGroupbox.Controls.Add(this.restrictedAccessPasswordTextBox2);
            this.memConfigGroupbox.Controls.Add(this.restrictedAccessPasswordLabel2);
            this.memConfigGroupbox.Controls.Add(this.restrictedAccessPasswordTextBox1);
            this.memConfigGroupbox.Controls.Add(this.restrictedAccessPasswordLabel1);
            this.memConfigGroupbox.Controls.Add(this.enableRestrictedAccessCheckBox);
            this.memConfigGroupbox.Name = "memConfigGroupbox";
            this.memConfigGroupbox.TabStop = false;
            // 
            // enableRestrictedAccessCheckBox
            // 
            resources.ApplyResources(this.enableRestrictedAccessCheckBox, "enableRestrictedAccessCheckBox");
            this.enableRestrictedAccessCheckBox.Name = "enableRestrictedAccessCheckBox";
            this.enableRestrictedAccessCheckBox.UseVisualStyleBackColor = true;
            this.enableRestrictedAccessCheckBox.CheckedChanged += new System.EventHandler(this.enableRestrictedAccessCheckBox_CheckedChanged);
            // 
            // restrictedAccessPasswordTextBox1
            // 
            resources.ApplyResources(this.restrictedAccessPasswordTextBox1, "restrictedAccessPasswordTextBox1");
            this.restrictedAccessPasswordTextBox1.Name = "restrictedAccessPasswordTextBox1";
            this.restrictedAccessPasswordTextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.restrictedAccessPasswordTextBox1_Validating);
            this.restrictedAccessPasswordTextBox1.Validated += new System.EventHandler(this.restrictedAccessPasswordTextBox1_Validated);
            this.restrictedAccessPasswordTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.restrictedAccessPasswordTextBox1_KeyUp);
            // 
            // restrictedAccessPasswordLabel1
            // 
            resources.ApplyResources(this.restrictedAccessPasswordLabel1, "restrictedAccessPasswordLabel1");
            this.restrictedAccessPasswordLabel1.Name = "restrictedAccessPasswordLabel1";
            // 
            // restrictedAccessPasswordTextBox2
            // 
            resources.ApplyResources(this.restrictedAccessPasswordTextBox2, "restrictedAccessPasswordTextBox2");
            this.restrictedAccessPasswordTextBox2.Name = "restrictedAccessPasswordTextBox2";
            this.restrictedAccessPasswordTextBox2.Validating += new System.ComponentModel.CancelEventHandler(this.restrictedAccessPasswordTextBox2_Validating);
            this.restrictedAccessPasswordTextBox2.Validated += new System.EventHandler(this.restrictedAccessPasswordTextBox2_Validated);
            // 
            // restrictedAccessPasswordLabel2
            // 
            resources.ApplyResources(this.restrictedAccessPasswordLabel2, "restrictedAccessPasswordLabel2");
            this.restrictedAccessPasswordLabel2.Name = "restrictedAccessPasswordLabel2";
            // 
            // setPasswordButton
            // 
            resources.ApplyResources(this.setPasswordButton, "setPasswordButton");
            this.setPasswordButton.Name = "setPasswordButton";
            this.setPasswordButton.UseVisualStyleBackColor = true;
            this.setPasswordButton.Click += new System.EventHandler(this.setPasswordButton_Click);
            // 
            // memoryConfigGroupbox
            // 
            resources.ApplyResources(this.memoryConfigGroupbox, "memoryConfigGroupbox");
            this.memoryConfigGroupbox.Controls.Add(this.label1);
            this.memoryConfigGroupbox.Controls.Add(this.memPctgComboBox);
            this.memoryConfigGroupbox.Name = "memoryConfigGroupbox";
            this.memoryConfigGroupbox.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // memPctgComboBox
            // 
            this.memPctgComboBox.FormattingEnabled = true;
            this.memPctgComboBox.Items.AddRange(new object[] {
            resources.GetString("memPctgComboBox.Items"),
            resources.GetString("memPctgComboBox.Items1"),
            resources.GetString("memPctgComboBox.Items2"),
            resources.GetString("memPctgComboBox.Items3"),
            resources.GetString("memPctgComboBox.Items4"),
            resources.GetString("memPctgComboBox.Items5"),
            resources.GetString("memPctgComboBox.Items6"),
            resources.GetString("memPctgComboBox.Items7"),
            resources.GetString("memPctgComboBox.Items8"),
            resources.GetString("memPctgComboBox.Items9"),
            resources.GetString("memPctgComboBox.Items10"),
            resources.GetString("memPctgComboBox.Items11"),
            resources.GetString("memPctgComboBox.Items12"),
            resources.GetString("memPctgComboBox.Items13"),
            resources.GetString("memPctgComboBox.Items14"),
            resources.GetString("memPctgComboBox.Items15")});
            resources.ApplyResources(this.memPctgComboBox, "memPctgComboBox");
            this.memPctgComboBox.Name = "memPctgComboBox";
            this.memPctgComboBox.SelectedIndexChanged += new System.EventHandler(this.memPctgComboBox_SelectedIndexChanged);
            // 
            // dicomConfigGroupBox
            // 
            resources.ApplyResources(this.dicomConfigGroupBox, "dicomConfigGroupBox");
            this.dicomConfigGroupBox.Controls.Add(this.failJobOnErrorCheckbox);
            this.dicomConfigGroupBox.Name = "dicomConfigGroupBox";
            this.dicomConfigGroupBox.TabStop = false;
            // 
            // failJobOnErrorCheckbox
            // 
            resources.ApplyResources(this.failJobOnErrorCheckbox, "failJobOnErrorCheckbox");
            this.failJobOnErrorCheckbox.Name = "failJobOnErrorCheckbox";
            this.failJobOnErrorCheckbox.UseVisualStyleBackColor = true;
            // 
            // pwGroupBox
            // 
            resources.ApplyResources(this.pwGroupBox, "pwGroupBox");
            this.pwGroupBox.Name = "pwGroupBox";
            this.pwGroupBox.TabStop = false;
            // 
            // enforceMinPWCheckBox
            // 
            resources.ApplyResources(this.enforceMinPWCheckBox, "enforceMinPWCheckBox");
            this.enforceMinPWCheckBox.Name = "enforceMinPWCheckBox";
            this.enforceMinPWCheckBox.UseVisualStyleBackColor = true;
            // 
            // minPWLengthUpDown
            // 
            resources.ApplyResources(this.minPWLengthUpDown, "minPWLengthUpDown");
            this.minPWLengthUpDown.Name = "minPWLengthUpDown";
            this.minPWLengthUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // minPWLabel
            // 
            resources.ApplyResources(this.minPWLabel, "minPWLabel");
            this.minPWLabel.Name = "minPWLabel";
            // 
            // AdvancedConfigurationContentPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.enforceMinPWCheckBox);
            this.Controls.Add(this.minPWLengthUpDown);
            this.Controls.Add(this.minPWLabel);
            this.Controls.Add(this.pwGroupBox);
            this.Controls.Add(this.dicomConfigGroupBox);
            this.Controls.Add(this.memoryConfigGroupbox);
            this.Controls.Add(this.restrictAccessReviewerPanel);
            this.Controls.Add(this.loggingReviewerPanel);
            this.Name = "AdvancedConfigurationContentPage";
            this.Load += new System.EventHandler(this.AdvancedConfigurationContentPage_Load);
            this.loggingGroupBox.ResumeLayout(false);
            this.loggingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.loggingReviewerPanel.ResumeLayout(false);
            this.loggingReviewerPanel.PerformLayout();
            this.restrictAccessReviewerPanel.ResumeLayout(false);
            this.restrictAccessReviewerPanel.PerformLayout();
            this.memConfigGroupbox.ResumeLayout(false);
            this.memConfigGroupbox.PerformLayout();
            this.memoryConfigGroupbox.ResumeLayout(false);
            this.memoryConfigGroupbox.PerformLayout();
            this.dicomConfigGroupBox.ResumeLayout(false);
            this.dicomConfigGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minPWLengthUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label logLabel;
        private System.Windows.Forms.GroupBox loggingGroupBox;
        private System.Windows.Forms.ComboBox logLevelComboBox;
        private Reviewer.Controls.ReviewerPanel loggingReviewerPanel;
        private Reviewer.Controls.ReviewerPanel restrictAccessReviewerPanel;
        private System.Windows.Forms.GroupBox memConfigGroupbox;
        private System.Windows.Forms.CheckBox enableRestrictedAccessCheckBox;
        private System.Windows.Forms.TextBox restrictedAccessPasswordTextBox1;
        private System.Windows.Forms.Label restrictedAccessPasswordLabel1;
        private System.Windows.Forms.TextBox restrictedAccessPasswordTextBox2;
        private System.Windows.Forms.Label restrictedAccessPasswordLabel2;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button setPasswordButton;
        private System.Windows.Forms.GroupBox memoryConfigGroupbox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox memPctgComboBox;
        private System.Windows.Forms.GroupBox dicomConfigGroupBox;
        private System.Windows.Forms.CheckBox failJobOnErrorCheckbox;
        private System.Windows.Forms.CheckBox enforceMinPWCheckBox;
        private System.Windows.Forms.NumericUpDown minPWLengthUpDown;
        private System.Windows.Forms.Label minPWLabel;
        private System.Windows.Forms.GroupBox pwGroupBox;
    }
}
