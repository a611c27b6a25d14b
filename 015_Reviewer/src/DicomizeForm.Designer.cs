namespace Reviewer
{
    partial class DicomizeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DicomizeForm));
            this.sourceListView = new System.Windows.Forms.ListView();
            this.typeImageList = new System.Windows.Forms.ImageList(this.components);
            this.contentReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.SuspendLayout();
            // 
            // sourceListView
            // 
            this.sourceListView.Dock = System.Windows.Forms.DockStyle.Left;
            this.sourceListView.HideSelection = false;
            this.sourceListView.LargeImageList = this.typeImageList;
            this.sourceListView.Location = new System.Drawing.Point(0, 0);
            this.sourceListView.Margin = new System.Windows.Forms.Padding(2);
            this.sourceListView.MultiSelect = false;
            this.sourceListView.Name = "sourceListView";
            this.sourceListView.Size = new System.Drawing.Size(100, 668);
            this.sourceListView.TabIndex = 1;
            this.sourceListView.UseCompatibleStateImageBehavior = false;
            this.sourceListView.SelectedIndexChanged += new System.EventHandler(this.sourceListView_SelectedIndexChanged);
            this.sourceListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sourceListView_MouseUp);
            // 
            // typeImageList
            // 
            this.typeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("typeImageList.ImageStream")));
            this.typeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.typeImageList.Images.SetKeyName(0, "dicomize.png");
            // 
            // contentReviewerPanel
            // 
            this.contentReviewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.contentReviewerPanel.Location = new System.Drawing.Point(100, 0);
            this.contentReviewerPanel.Name = "contentReviewerPanel";
            this.contentReviewerPanel.Rotation = 0F;
            this.contentReviewerPanel.Size = new System.Drawing.Size(727, 668);
            this.contentReviewerPanel.TabIndex = 2;
            // 
            // DicomizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 668);
            this.Controls.Add(this.contentReviewerPanel);
            this.Controls.Add(this.sourceListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DicomizeForm";
            this.Text = "2DICOM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DicomizeForm_FormClosing);
            this.Load += new System.EventHandler(this.DicomizeForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ListView sourceListView;
        private Reviewer.Controls.ReviewerPanel contentReviewerPanel;
        private System.Windows.Forms.ImageList typeImageList;
    }
}
