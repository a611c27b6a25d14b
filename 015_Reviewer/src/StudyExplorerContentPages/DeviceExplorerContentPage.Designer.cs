using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Reviewer.Common.Activation;
using Reviewer.Controls;

namespace Reviewer.StudyExplorerContentPages
{
    partial class DeviceExplorerContentPage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceExplorerContentPage));
            this.searchOptionsCollapsiblePanel = new Reviewer.Controls.CollapsiblePanel();
            this.mainDicomSearchPanel = new Reviewer.Controls.DicomSearchPanel();
            this.deviceExplorerStatusStrip = new System.Windows.Forms.StatusStrip();
            this.statusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.countToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.studiesTitleBar = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.dicomStudyListView = new Reviewer.Controls.DicomStudyListView();
            this.studyReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
            this.searchReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.studyReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.viewReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.reviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.dicomizeReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.retrieveReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.searchOptionsCollapsiblePanel.ContentPanel.SuspendLayout();
            this.searchOptionsCollapsiblePanel.SuspendLayout();
            this.deviceExplorerStatusStrip.SuspendLayout();
            this.studyReviewerToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchOptionsCollapsiblePanel
            // 
            this.searchOptionsCollapsiblePanel.AnimationRate = 5;
            // 
            // searchOptionsCollapsiblePanel.ContentPanel
            // 
            this.searchOptionsCollapsiblePanel.ContentPanel.Controls.Add(this.mainDicomSearchPanel);
            resources.ApplyResources(this.searchOptionsCollapsiblePanel.ContentPanel, "searchOptionsCollapsiblePanel.ContentPanel");
            this.searchOptionsCollapsiblePanel.ContentPanel.Name = "ContentPanel";
            resources.ApplyResources(this.searchOptionsCollapsiblePanel, "searchOptionsCollapsiblePanel");
            this.searchOptionsCollapsiblePanel.Name = "searchOptionsCollapsiblePanel";
            this.searchOptionsCollapsiblePanel.TitleBarStyle = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Black;
            this.searchOptionsCollapsiblePanel.TitleBarText = "Search Options";
            // 
            // mainDicomSearchPanel
            // 
            resources.ApplyResources(this.mainDicomSearchPanel, "mainDicomSearchPanel");
            this.mainDicomSearchPanel.Name = "mainDicomSearchPanel";
            this.mainDicomSearchPanel.EnterKeyPressed += new Reviewer.Controls.DicomSearchPanel.EnterKeyPressedEventHandler(this.mainDicomSearchPanel_EnterKeyPressed);
            // 
            // deviceExplorerStatusStrip
            // 
            this.deviceExplorerStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripStatusLabel,
            this.countToolStripStatusLabel});
            resources.ApplyResources(this.deviceExplorerStatusStrip, "deviceExplorerStatusStrip");
            this.deviceExplorerStatusStrip.Name = "deviceExplorerStatusStrip";
            this.deviceExplorerStatusStrip.SizingGrip = false;
            // 
            // statusToolStripStatusLabel
            // 
            resources.ApplyResources(this.statusToolStripStatusLabel, "statusToolStripStatusLabel");
            this.statusToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
            this.statusToolStripStatusLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.statusToolStripStatusLabel.Spring = true;
            // 
            // countToolStripStatusLabel
            // 
            this.countToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.countToolStripStatusLabel.Name = "countToolStripStatusLabel";
            resources.ApplyResources(this.countToolStripStatusLabel, "countToolStripStatusLabel");
            // 
            // studiesTitleBar
            // 
            resources.ApplyResources(this.studiesTitleBar, "studiesTitleBar");
            this.studiesTitleBar.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.LightBackToDarkBackground;
            this.studiesTitleBar.MouseOverColor = System.Drawing.Color.Empty;
            this.studiesTitleBar.Name = "studiesTitleBar";
            this.studiesTitleBar.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Black;
            // 
            // dicomStudyListView
            // 
            this.dicomStudyListView.AllowColumnReorder = true;
            this.dicomStudyListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.dicomStudyListView, "dicomStudyListView");
            this.dicomStudyListView.EmptyMsg = null;
            this.dicomStudyListView.FullRowSelect = true;
            this.dicomStudyListView.Name = "dicomStudyListView";
            this.dicomStudyListView.TabStop = false;
            this.dicomStudyListView.UseCompatibleStateImageBehavior = false;
            this.dicomStudyListView.View = System.Windows.Forms.View.Details;
            this.dicomStudyListView.SelectedIndexChanged += new System.EventHandler(this.dicomStudyListView_SelectedIndexChanged);
            // 
            // studyReviewerToolStrip
            // 
            this.studyReviewerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.studyReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.studyReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchReviewerToolStripButton,
            this.studyReviewerToolStripSeperator1,
            this.viewReviewerToolStripButton,
            this.reviewerToolStripSeperator1,
            this.dicomizeReviewerToolStripButton,
            this.retrieveReviewerToolStripButton});
            resources.ApplyResources(this.studyReviewerToolStrip, "studyReviewerToolStrip");
            this.studyReviewerToolStrip.Name = "studyReviewerToolStrip";
            this.studyReviewerToolStrip.TabStop = true;
            // 
            // searchReviewerToolStripButton
            // 
            resources.ApplyResources(this.searchReviewerToolStripButton, "searchReviewerToolStripButton");
            this.searchReviewerToolStripButton.Name = "searchReviewerToolStripButton";
            this.searchReviewerToolStripButton.Click += new System.EventHandler(this.searchReviewerToolStripButton_Click);
            // 
            // studyReviewerToolStripSeperator1
            // 
            this.studyReviewerToolStripSeperator1.Name = "studyReviewerToolStripSeperator1";
            resources.ApplyResources(this.studyReviewerToolStripSeperator1, "studyReviewerToolStripSeperator1");
            // 
            // viewReviewerToolStripButton
            // 
            resources.ApplyResources(this.viewReviewerToolStripButton, "viewReviewerToolStripButton");
            this.viewReviewerToolStripButton.Name = "viewReviewerToolStripButton";
            this.viewReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.viewReviewerToolStripButton.Click += new System.EventHandler(this.viewReviewerToolStripButton_Click);
            // 
            // reviewerToolStripSeperator1
            // 
            this.reviewerToolStripSeperator1.Name = "reviewerToolStripSeperator1";
            this.reviewerToolStripSeperator1.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.reviewerToolStripSeperator1, "reviewerToolStripSeperator1");
            // 
            // dicomizeReviewerToolStripButton
            // 
            resources.ApplyResources(this.dicomizeReviewerToolStripButton, "dicomizeReviewerToolStripButton");
            this.dicomizeReviewerToolStripButton.Name = "dicomizeReviewerToolStripButton";
            this.dicomizeReviewerToolStripButton.Click += new System.EventHandler(this.dicomizeReviewerToolStripButton_Click);
            // 
            // retrieveReviewerToolStripButton
            // 
            resources.ApplyResources(this.retrieveReviewerToolStripButton, "retrieveReviewerToolStripButton");
            this.retrieveReviewerToolStripButton.Name = "retrieveReviewerToolStripButton";
            this.retrieveReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomRetrieve;
            this.retrieveReviewerToolStripButton.Click += new System.EventHandler(this.retreiveReviewerToolStripButton_Click);
            // 
            // DeviceExplorerContentPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dicomStudyListView);
            this.Controls.Add(this.studiesTitleBar);
            this.Controls.Add(this.searchOptionsCollapsiblePanel);
            this.Controls.Add(this.studyReviewerToolStrip);
            this.Controls.Add(this.deviceExplorerStatusStrip);
            this.Name = "DeviceExplorerContentPage";
            this.Load += new System.EventHandler(this.DeviceExplorerContentPage_Load);
            this.searchOptionsCollapsiblePanel.ContentPanel.ResumeLayout(false);
            this.searchOptionsCollapsiblePanel.ResumeLayout(false);
            this.deviceExplorerStatusStrip.ResumeLayout(false);
            this.deviceExplorerStatusStrip.PerformLayout();
            this.studyReviewerToolStrip.ResumeLayout(false);
            this.studyReviewerToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Crownwood.DotNetMagic.Controls.TitleBar studiesTitleBar;
        private Reviewer.Controls.DicomStudyListView dicomStudyListView;
        private System.Windows.Forms.StatusStrip deviceExplorerStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel countToolStripStatusLabel;
        private Reviewer.Controls.ReviewerToolStrip studyReviewerToolStrip;
        private Reviewer.Controls.ReviewerToolStripButton searchReviewerToolStripButton;
        private Reviewer.Controls.ReviewerToolStripSeperator studyReviewerToolStripSeperator1;
        private Reviewer.Controls.ReviewerToolStripButton retrieveReviewerToolStripButton;
        private Reviewer.Controls.CollapsiblePanel searchOptionsCollapsiblePanel;
        private Reviewer.Controls.DicomSearchPanel mainDicomSearchPanel;
        private Reviewer.Controls.ReviewerToolStripButton viewReviewerToolStripButton;
        private Reviewer.Controls.ReviewerToolStripSeperator reviewerToolStripSeperator1;
        private Reviewer.Controls.ReviewerToolStripButton dicomizeReviewerToolStripButton;
    }
}
