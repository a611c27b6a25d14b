/*
 * Shows the BaseUrl and RequestTimeout settings of the application configuration's EldetecConfig
 * on one WinForms page, inside a group box hosted by a ReviewerPanel whose RequiredFeature is
 * ExportEldetec. The constructor builds the controls and keeps the configuration object. The Load
 * event then binds both controls two-way to EldetecConfig.
 */
namespace Reviewer.ConfigurationContentPages
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Reviewer.Configuration.Application;
    using Common.Activation;
    using Controls;

    public class LifeImageConfigurationContentPage : UserControl
    {
        /// <summary>
        /// appCfg must not be null, because its EldetecConfig is bound when the page loads.
        /// </summary>
        public LifeImageConfigurationContentPage(ApplicationConfiguration appCfg)
        {
            this.InitializeComponent();

            // Assigned after InitializeComponent, which works because nothing reads this field
            // until the Load event fires.
            this.applicationConfiguration = appCfg;
        }

        private void LifeImageConfigurationContentPage_Load(object sender, EventArgs e)
        {
            this.dataBind();
        }

        private void dataBind()
        {
            // Clearing first means a repeated Load does not add a second binding on the same
            // control property, which WinForms rejects with an exception.
            this.BaseUriTextBox.DataBindings.Clear();
            this.requestTimeoutNumericUpDown.DataBindings.Clear();

            // OnPropertyChanged writes every keystroke straight into EldetecConfig, and this page has
            // no separate save or cancel step.
            this.BaseUriTextBox.DataBindings.Add("Text", this.applicationConfiguration.EldetecConfig, "BaseUrl", false, DataSourceUpdateMode.OnPropertyChanged);
            // The control's Maximum of 9999999 and its step of 1000 bound what this binding can
            // write back.
            this.requestTimeoutNumericUpDown.DataBindings.Add("Value", this.applicationConfiguration.EldetecConfig, "RequestTimeout", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.eldetecReviewerPanel = new Controls.ReviewerPanel();
            this.eldetecGroupBox = new System.Windows.Forms.GroupBox();
            this.requestTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.requestTimeoutLabel = new System.Windows.Forms.Label();
            this.baseUriLabel = new System.Windows.Forms.Label();
            this.BaseUriTextBox = new System.Windows.Forms.TextBox();
            this.eldetecReviewerPanel.SuspendLayout();
            this.eldetecGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.requestTimeoutNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // eldetecReviewerPanel
            // 
            this.eldetecReviewerPanel.AutoSize = true;
            this.eldetecReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.eldetecReviewerPanel.Controls.Add(this.eldetecGroupBox);
            this.eldetecReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.eldetecReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.eldetecReviewerPanel.Location = new System.Drawing.Point(10, 10);
            this.eldetecReviewerPanel.Name = "eldetecReviewerPanel";
            this.eldetecReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportEldetec;
            this.eldetecReviewerPanel.Rotation = 0F;
            this.eldetecReviewerPanel.Size = new System.Drawing.Size(560, 88);
            this.eldetecReviewerPanel.TabIndex = 10;
            // 
            // eldetecGroupBox
            // 
            this.eldetecGroupBox.AutoSize = true;
            this.eldetecGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.eldetecGroupBox.Controls.Add(this.requestTimeoutNumericUpDown);
            this.eldetecGroupBox.Controls.Add(this.requestTimeoutLabel);
            this.eldetecGroupBox.Controls.Add(this.baseUriLabel);
            this.eldetecGroupBox.Controls.Add(this.BaseUriTextBox);
            this.eldetecGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eldetecGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.eldetecGroupBox.Location = new System.Drawing.Point(0, 0);
            this.eldetecGroupBox.Name = "eldetecGroupBox";
            this.eldetecGroupBox.Size = new System.Drawing.Size(560, 88);
            this.eldetecGroupBox.TabIndex = 0;
            this.eldetecGroupBox.TabStop = false;
            this.eldetecGroupBox.Text = "ELDETEC";
            // 
            // requestTimeoutNumericUpDown
            // 
            this.requestTimeoutNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.requestTimeoutNumericUpDown.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.requestTimeoutNumericUpDown.Location = new System.Drawing.Point(158, 49);
            this.requestTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.requestTimeoutNumericUpDown.Name = "requestTimeoutNumericUpDown";
            this.requestTimeoutNumericUpDown.Size = new System.Drawing.Size(300, 20);
            this.requestTimeoutNumericUpDown.TabIndex = 10;
            this.requestTimeoutNumericUpDown.Value = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            // 
            // requestTimeoutLabel
            // 
            this.requestTimeoutLabel.AutoSize = true;
            this.requestTimeoutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.requestTimeoutLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.requestTimeoutLabel.Location = new System.Drawing.Point(10, 53);
            this.requestTimeoutLabel.Margin = new System.Windows.Forms.Padding(5);
            this.requestTimeoutLabel.Name = "requestTimeoutLabel";
            this.requestTimeoutLabel.Size = new System.Drawing.Size(110, 13);
            this.requestTimeoutLabel.TabIndex = 6;
            this.requestTimeoutLabel.Text = "Request Timeout (ms)";
            // 
            // baseUriLabel
            // 
            this.baseUriLabel.AutoSize = true;
            this.baseUriLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.baseUriLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.baseUriLabel.Location = new System.Drawing.Point(10, 25);
            this.baseUriLabel.Margin = new System.Windows.Forms.Padding(5);
            this.baseUriLabel.Name = "baseUriLabel";
            this.baseUriLabel.Size = new System.Drawing.Size(53, 13);
            this.baseUriLabel.TabIndex = 4;
            this.baseUriLabel.Text = "Base URI";
            // 
            // BaseUriTextBox
            // 
            this.BaseUriTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.BaseUriTextBox.Location = new System.Drawing.Point(158, 21);
            this.BaseUriTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.BaseUriTextBox.Name = "BaseUriTextBox";
            this.BaseUriTextBox.Size = new System.Drawing.Size(300, 20);
            this.BaseUriTextBox.TabIndex = 5;
            // 
            // LifeImageConfigurationContentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.eldetecReviewerPanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "LifeImageConfigurationContentPage";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(580, 350);
            this.Load += new System.EventHandler(this.LifeImageConfigurationContentPage_Load);
            this.eldetecReviewerPanel.ResumeLayout(false);
            this.eldetecReviewerPanel.PerformLayout();
            this.eldetecGroupBox.ResumeLayout(false);
            this.eldetecGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.requestTimeoutNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Controls.ReviewerPanel eldetecReviewerPanel;
        private System.Windows.Forms.GroupBox eldetecGroupBox;
        private System.Windows.Forms.NumericUpDown requestTimeoutNumericUpDown;
        private System.Windows.Forms.Label requestTimeoutLabel;
        private System.Windows.Forms.Label baseUriLabel;
        private System.Windows.Forms.TextBox BaseUriTextBox;
        #region Private Instance Fields

        private Reviewer.Configuration.Application.ApplicationConfiguration applicationConfiguration;
        private IContainer components;

        #endregion Private Instance Fields
    }
}
