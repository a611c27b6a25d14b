namespace Reviewer.ConfigurationContentPages
{
    partial class DisplayConfigurationContentPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayConfigurationContentPage));
            this.generalReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.generalGroupBox = new System.Windows.Forms.GroupBox();
            this.importConfirmReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.displayToolbarTextReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.exportConfirmReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.discExportWarnReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.deleteConfirmReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.viewConfirmReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.confiramtionDialogsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.confirmationsGroupBox = new System.Windows.Forms.GroupBox();
            this.hideNonImageSeriesCheckbox = new System.Windows.Forms.CheckBox();
            this.generalReviewerPanel.SuspendLayout();
            this.generalGroupBox.SuspendLayout();
            this.confiramtionDialogsReviewerPanel.SuspendLayout();
            this.confirmationsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // generalReviewerPanel
            // 
            this.generalReviewerPanel.Controls.Add(this.generalGroupBox);
            resources.ApplyResources(this.generalReviewerPanel, "generalReviewerPanel");
            this.generalReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.generalReviewerPanel.Name = "generalReviewerPanel";
            this.generalReviewerPanel.Rotation = 0F;
            // 
            // generalGroupBox
            // 
            this.generalGroupBox.Controls.Add(this.hideNonImageSeriesCheckbox);
            this.generalGroupBox.Controls.Add(this.importConfirmReviewerCheckbox);
            this.generalGroupBox.Controls.Add(this.displayToolbarTextReviewerCheckbox);
            this.generalGroupBox.Controls.Add(this.exportConfirmReviewerCheckbox);
            resources.ApplyResources(this.generalGroupBox, "generalGroupBox");
            this.generalGroupBox.Name = "generalGroupBox";
            this.generalGroupBox.TabStop = false;
            // 
            // importConfirmReviewerCheckbox
            // 
            resources.ApplyResources(this.importConfirmReviewerCheckbox, "importConfirmReviewerCheckbox");
            this.importConfirmReviewerCheckbox.Name = "importConfirmReviewerCheckbox";
            this.importConfirmReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // displayToolbarTextReviewerCheckbox
            // 
            resources.ApplyResources(this.displayToolbarTextReviewerCheckbox, "displayToolbarTextReviewerCheckbox");
            this.displayToolbarTextReviewerCheckbox.Name = "displayToolbarTextReviewerCheckbox";
            this.displayToolbarTextReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // exportConfirmReviewerCheckbox
            // 
            resources.ApplyResources(this.exportConfirmReviewerCheckbox, "exportConfirmReviewerCheckbox");
            this.exportConfirmReviewerCheckbox.Name = "exportConfirmReviewerCheckbox";
            this.exportConfirmReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // discExportWarnReviewerCheckbox
            // 
            resources.ApplyResources(this.discExportWarnReviewerCheckbox, "discExportWarnReviewerCheckbox");
            this.discExportWarnReviewerCheckbox.Name = "discExportWarnReviewerCheckbox";
            this.discExportWarnReviewerCheckbox.RequiredFeature = Reviewer.Common.Activation.Feature.ExportDisc;
            this.discExportWarnReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // deleteConfirmReviewerCheckbox
            // 
            resources.ApplyResources(this.deleteConfirmReviewerCheckbox, "deleteConfirmReviewerCheckbox");
            this.deleteConfirmReviewerCheckbox.Name = "deleteConfirmReviewerCheckbox";
            this.deleteConfirmReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // viewConfirmReviewerCheckbox
            // 
            resources.ApplyResources(this.viewConfirmReviewerCheckbox, "viewConfirmReviewerCheckbox");
            this.viewConfirmReviewerCheckbox.Name = "viewConfirmReviewerCheckbox";
            this.viewConfirmReviewerCheckbox.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.viewConfirmReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // confiramtionDialogsReviewerPanel
            // 
            this.confiramtionDialogsReviewerPanel.Controls.Add(this.confirmationsGroupBox);
            resources.ApplyResources(this.confiramtionDialogsReviewerPanel, "confiramtionDialogsReviewerPanel");
            this.confiramtionDialogsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.confiramtionDialogsReviewerPanel.Name = "confiramtionDialogsReviewerPanel";
            this.confiramtionDialogsReviewerPanel.Rotation = 0F;
            // 
            // confirmationsGroupBox
            // 
            this.confirmationsGroupBox.Controls.Add(this.discExportWarnReviewerCheckbox);
            this.confirmationsGroupBox.Controls.Add(this.viewConfirmReviewerCheckbox);
            this.confirmationsGroupBox.Controls.Add(this.deleteConfirmReviewerCheckbox);
            resources.ApplyResources(this.confirmationsGroupBox, "confirmationsGroupBox");
            this.confirmationsGroupBox.Name = "confirmationsGroupBox";
            this.confirmationsGroupBox.TabStop = false;
            // 
            // hideNonImageSeriesCheckbox
            // 
            resources.ApplyResources(this.hideNonImageSeriesCheckbox, "hideNonImageSeriesCheckbox");
            this.hideNonImageSeriesCheckbox.Name = "hideNonImageSeriesCheckbox";
            this.hideNonImageSeriesCheckbox.UseVisualStyleBackColor = true;
            // 
            // DisplayConfigurationContentPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.confiramtionDialogsReviewerPanel);
            this.Controls.Add(this.generalReviewerPanel);
            this.Name = "DisplayConfigurationContentPage";
            this.Load += new System.EventHandler(this.DisplayConfigurationContentPage_Load);
            this.generalReviewerPanel.ResumeLayout(false);
            this.generalGroupBox.ResumeLayout(false);
            this.generalGroupBox.PerformLayout();
            this.confiramtionDialogsReviewerPanel.ResumeLayout(false);
            this.confirmationsGroupBox.ResumeLayout(false);
            this.confirmationsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox generalGroupBox;
        private Reviewer.Controls.ReviewerPanel generalReviewerPanel;
        private Reviewer.Controls.ReviewerCheckbox viewConfirmReviewerCheckbox;
        private Reviewer.Controls.ReviewerCheckbox displayToolbarTextReviewerCheckbox;
        private Reviewer.Controls.ReviewerCheckbox exportConfirmReviewerCheckbox;
        private Reviewer.Controls.ReviewerCheckbox deleteConfirmReviewerCheckbox;
        private Reviewer.Controls.ReviewerCheckbox discExportWarnReviewerCheckbox;
        private Reviewer.Controls.ReviewerCheckbox importConfirmReviewerCheckbox;
        private Reviewer.Controls.ReviewerPanel confiramtionDialogsReviewerPanel;
        private System.Windows.Forms.GroupBox confirmationsGroupBox;
        private System.Windows.Forms.CheckBox hideNonImageSeriesCheckbox;
    }
}
