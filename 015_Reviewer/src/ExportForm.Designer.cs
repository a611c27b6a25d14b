namespace Reviewer
{
    partial class ExportForm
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
            Cleanup();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            this.destinationImageList = new System.Windows.Forms.ImageList(this.components);
            this.contentReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.destinationListView = new System.Windows.Forms.ListView();
            this.typeListView = new System.Windows.Forms.ListView();
            this.typeImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // destinationImageList
            // 
            this.destinationImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("destinationImageList.ImageStream")));
            this.destinationImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.destinationImageList.Images.SetKeyName(0, "DCM.png");
            this.destinationImageList.Images.SetKeyName(1, "cdBurn.png");
            this.destinationImageList.Images.SetKeyName(2, "directory.png");
            this.destinationImageList.Images.SetKeyName(3, "duet400.bmp");
            this.destinationImageList.Images.SetKeyName(4, "SEicon.png");
            this.destinationImageList.Images.SetKeyName(5, "externalDrive.png");
            this.destinationImageList.Images.SetKeyName(6, "LifeImageLogo.png");
            this.destinationImageList.Images.SetKeyName(7, "SonyUPB-C10.png");
            // 
            // contentReviewerPanel
            // 
            resources.ApplyResources(this.contentReviewerPanel, "contentReviewerPanel");
            this.contentReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.contentReviewerPanel.Name = "contentReviewerPanel";
            this.contentReviewerPanel.Rotation = 0F;
            // 
            // destinationListView
            // 
            resources.ApplyResources(this.destinationListView, "destinationListView");
            this.destinationListView.HideSelection = false;
            this.destinationListView.LargeImageList = this.destinationImageList;
            this.destinationListView.MultiSelect = false;
            this.destinationListView.Name = "destinationListView";
            this.destinationListView.UseCompatibleStateImageBehavior = false;
            this.destinationListView.SelectedIndexChanged += new System.EventHandler(this.destinationListView_SelectedIndexChanged);
            this.destinationListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.destinationListView_MouseUp);
            // 
            // typeListView
            // 
            resources.ApplyResources(this.typeListView, "typeListView");
            this.typeListView.HideSelection = false;
            this.typeListView.LargeImageList = this.typeImageList;
            this.typeListView.MultiSelect = false;
            this.typeListView.Name = "typeListView";
            this.typeListView.UseCompatibleStateImageBehavior = false;
            this.typeListView.SelectedIndexChanged += new System.EventHandler(this.typeListView_SelectedIndexChanged);
            this.typeListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.typeListView_MouseUp);
            // 
            // typeImageList
            // 
            this.typeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("typeImageList.ImageStream")));
            this.typeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.typeImageList.Images.SetKeyName(0, "configTabs_devicesTab.png");
            this.typeImageList.Images.SetKeyName(1, "DCMCD.png");
            this.typeImageList.Images.SetKeyName(2, "patientcd.png");
            this.typeImageList.Images.SetKeyName(3, "myBabyCdFoot.png");
            this.typeImageList.Images.SetKeyName(4, "directory_dcm.png");
            this.typeImageList.Images.SetKeyName(5, "directory_jpeg.png");
            this.typeImageList.Images.SetKeyName(6, "ELDETEC.png");
            // 
            // ExportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentReviewerPanel);
            this.Controls.Add(this.typeListView);
            this.Controls.Add(this.destinationListView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportForm_FormClosing);
            this.Load += new System.EventHandler(this.ExportForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList destinationImageList;
        private Reviewer.Controls.ReviewerPanel contentReviewerPanel;
        private System.Windows.Forms.ListView destinationListView;
        private System.Windows.Forms.ListView typeListView;
        private System.Windows.Forms.ImageList typeImageList;
    }
}
