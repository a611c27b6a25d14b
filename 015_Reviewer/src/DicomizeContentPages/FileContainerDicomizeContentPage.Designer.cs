namespace Reviewer.DicomizeContentPages
{
    partial class FileContainerDicomizeContentPage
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

        private void InitializeComponent()
        {
            this.contentPanel = new System.Windows.Forms.Panel();
            this.actionReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.destinationPanel = new System.Windows.Forms.Panel();
            this.storageSCPComboBox = new System.Windows.Forms.ComboBox();
            this.destinationLabel = new System.Windows.Forms.Label();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.backButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.actionReviewerPanel.SuspendLayout();
            this.destinationPanel.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(727, 649);
            this.contentPanel.TabIndex = 6;
            // 
            // actionReviewerPanel
            // 
            this.actionReviewerPanel.Controls.Add(this.destinationPanel);
            this.actionReviewerPanel.Controls.Add(this.buttonsPanel);
            this.actionReviewerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.actionReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.actionReviewerPanel.Location = new System.Drawing.Point(0, 649);
            this.actionReviewerPanel.Name = "actionReviewerPanel";
            this.actionReviewerPanel.Rotation = 0F;
            this.actionReviewerPanel.Size = new System.Drawing.Size(727, 35);
            this.actionReviewerPanel.TabIndex = 5;
            // 
            // destinationPanel
            // 
            this.destinationPanel.Controls.Add(this.storageSCPComboBox);
            this.destinationPanel.Controls.Add(this.destinationLabel);
            this.destinationPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.destinationPanel.Location = new System.Drawing.Point(285, 0);
            this.destinationPanel.Name = "destinationPanel";
            this.destinationPanel.Size = new System.Drawing.Size(260, 35);
            this.destinationPanel.TabIndex = 9;
            // 
            // storageSCPComboBox
            // 
            this.storageSCPComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.storageSCPComboBox.FormattingEnabled = true;
            this.storageSCPComboBox.Location = new System.Drawing.Point(136, 8);
            this.storageSCPComboBox.Name = "storageSCPComboBox";
            this.storageSCPComboBox.Size = new System.Drawing.Size(121, 21);
            this.storageSCPComboBox.TabIndex = 9;
            this.storageSCPComboBox.SelectedIndexChanged += new System.EventHandler(this.storageSCPComboBox_SelectedIndexChanged);
            // 
            // destinationLabel
            // 
            this.destinationLabel.AutoSize = true;
            this.destinationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.destinationLabel.Location = new System.Drawing.Point(2, 11);
            this.destinationLabel.Name = "destinationLabel";
            this.destinationLabel.Size = new System.Drawing.Size(131, 13);
            this.destinationLabel.TabIndex = 8;
            this.destinationLabel.Text = "Files will be added to ";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.backButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.nextButton);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonsPanel.Location = new System.Drawing.Point(545, 0);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(182, 35);
            this.buttonsPanel.TabIndex = 8;
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.Location = new System.Drawing.Point(4, 5);
            this.backButton.Margin = new System.Windows.Forms.Padding(2);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(56, 25);
            this.backButton.TabIndex = 7;
            this.backButton.Text = "Back";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Visible = false;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(124, 5);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(56, 25);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(64, 5);
            this.nextButton.Margin = new System.Windows.Forms.Padding(2);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(56, 25);
            this.nextButton.TabIndex = 5;
            this.nextButton.Text = "Next";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.TextChanged += new System.EventHandler(this.nextButton_TextChanged);
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // FileContainerDicomizeContentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.actionReviewerPanel);
            this.Name = "FileContainerDicomizeContentPage";
            this.Size = new System.Drawing.Size(727, 684);
            this.Load += new System.EventHandler(this.FileContainerDicomizeContentPage_Load);
            this.actionReviewerPanel.ResumeLayout(false);
            this.actionReviewerPanel.PerformLayout();
            this.destinationPanel.ResumeLayout(false);
            this.destinationPanel.PerformLayout();
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Reviewer.Controls.ReviewerPanel actionReviewerPanel;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Label destinationLabel;
        private System.Windows.Forms.Panel destinationPanel;
        private System.Windows.Forms.Panel buttonsPanel;
        private System.Windows.Forms.ComboBox storageSCPComboBox;
    }
}
