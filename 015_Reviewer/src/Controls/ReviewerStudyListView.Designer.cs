using Reviewer.Localization;
namespace Reviewer.Controls {
    partial class ReviewerStudyListView {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Winforms stuffs 
        #region Component Designer generated code
        /// Required method for Designer support - do not modify
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reviewer.Controls.ReviewerStudyListView));
            this.studyListViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autoSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.patientNameStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patientDOBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patientIdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patientSexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.studyIdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.studyDescToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.studyDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.studyTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.studyImageCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.psToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referingPhystoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upDownImageList = new System.Windows.Forms.ImageList(this.components);
            //columns
            this.emptyColumn = new System.Windows.Forms.ColumnHeader();
            this.patientNameColumn = new System.Windows.Forms.ColumnHeader();
            this.patientBirthdateColumn = new System.Windows.Forms.ColumnHeader();
            this.patientIdColumn = new System.Windows.Forms.ColumnHeader();
            this.patientSexColumn = new System.Windows.Forms.ColumnHeader();
            this.studyDateColumn = new System.Windows.Forms.ColumnHeader();
            this.studyDescriptionColumn = new System.Windows.Forms.ColumnHeader();
            this.studyIdColumn = new System.Windows.Forms.ColumnHeader();
            this.sizeColumn = new System.Windows.Forms.ColumnHeader();
            this.accessionNumberColumn = new System.Windows.Forms.ColumnHeader();
            this.reportsColumn = new System.Windows.Forms.ColumnHeader();
            this.presentationStatesColumn = new System.Windows.Forms.ColumnHeader();
            this.referringPhysColumn = new System.Windows.Forms.ColumnHeader();
            this.studyTimeColumn = new System.Windows.Forms.ColumnHeader();
            this.studyImageCountColumn = new System.Windows.Forms.ColumnHeader();
            this.studyListViewContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // studyListViewContextMenuStrip
            // 
            this.studyListViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoSizeToolStripMenuItem,
            this.defaultToolStripMenuItem,
            this.toolStripSeparator1,
            this.patientNameStripMenuItem,
            this.patientDOBToolStripMenuItem,
            this.patientIdToolStripMenuItem,
            this.patientSexToolStripMenuItem,
            this.studyIdToolStripMenuItem,
            this.studyDescToolStripMenuItem,
            this.studyDateToolStripMenuItem,
            this.studyTimeToolStripMenuItem,
            this.accessionToolStripMenuItem,
            this.studyImageCountToolStripMenuItem,
            this.sizeToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.psToolStripMenuItem,
            this.referingPhystoolStripMenuItem});
            this.studyListViewContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.studyListViewContextMenuStrip, "studyListViewContextMenuStrip");
            // 
            // autoSizeToolStripMenuItem
            // 
            this.autoSizeToolStripMenuItem.Name = "autoSizeToolStripMenuItem";
            resources.ApplyResources(this.autoSizeToolStripMenuItem, "autoSizeToolStripMenuItem");
            // 
            // defaultToolStripMenuItem
            // 
            this.defaultToolStripMenuItem.Name = "defaultToolStripMenuItem";
            resources.ApplyResources(this.defaultToolStripMenuItem, "defaultToolStripMenuItem");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // patientNameStripMenuItem
            // 
            this.patientNameStripMenuItem.CheckOnClick = true;
            this.patientNameStripMenuItem.Name = "patientNameStripMenuItem";
            resources.ApplyResources(this.patientNameStripMenuItem, "patientNameStripMenuItem");
            // 
            // patientDOBToolStripMenuItem
            // 
            this.patientDOBToolStripMenuItem.CheckOnClick = true;
            this.patientDOBToolStripMenuItem.Name = "patientDOBToolStripMenuItem";
            resources.ApplyResources(this.patientDOBToolStripMenuItem, "patientDOBToolStripMenuItem");
            // 
            // patientIdToolStripMenuItem
            // 
            this.patientIdToolStripMenuItem.CheckOnClick = true;
            this.patientIdToolStripMenuItem.Name = "patientIdToolStripMenuItem";
            resources.ApplyResources(this.patientIdToolStripMenuItem, "patientIdToolStripMenuItem");
            // 
            // patientSexToolStripMenuItem
            // 
            this.patientSexToolStripMenuItem.CheckOnClick = true;
            this.patientSexToolStripMenuItem.Name = "patientSexToolStripMenuItem";
            resources.ApplyResources(this.patientSexToolStripMenuItem, "patientSexToolStripMenuItem");
            // 
            // studyIdToolStripMenuItem
            // 
            this.studyIdToolStripMenuItem.CheckOnClick = true;
            this.studyIdToolStripMenuItem.Name = "studyIdToolStripMenuItem";
            resources.ApplyResources(this.studyIdToolStripMenuItem, "studyIdToolStripMenuItem");
            // 
            // studyDescToolStripMenuItem
            // 
            this.studyDescToolStripMenuItem.CheckOnClick = true;
            this.studyDescToolStripMenuItem.Name = "studyDescToolStripMenuItem";
            resources.ApplyResources(this.studyDescToolStripMenuItem, "studyDescToolStripMenuItem");
            // 
            // studyDateToolStripMenuItem
            // 
            this.studyDateToolStripMenuItem.CheckOnClick = true;
            this.studyDateToolStripMenuItem.Name = "studyDateToolStripMenuItem";
            resources.ApplyResources(this.studyDateToolStripMenuItem, "studyDateToolStripMenuItem");
            // 
            // studyTimeToolStripMenuItem
            // 
            this.studyTimeToolStripMenuItem.CheckOnClick = true;
            this.studyTimeToolStripMenuItem.Name = "studyTimeToolStripMenuItem";
            resources.ApplyResources(this.studyTimeToolStripMenuItem, "studyTimeToolStripMenuItem");
            // 
            // accessionToolStripMenuItem
            // 
            this.accessionToolStripMenuItem.CheckOnClick = true;
            this.accessionToolStripMenuItem.Name = "accessionToolStripMenuItem";
            resources.ApplyResources(this.accessionToolStripMenuItem, "accessionToolStripMenuItem");
            // 
            // studyImageCountToolStripMenuItem
            // 
            this.studyImageCountToolStripMenuItem.CheckOnClick = true;
            this.studyImageCountToolStripMenuItem.Name = "studyImageCountToolStripMenuItem";
            resources.ApplyResources(this.studyImageCountToolStripMenuItem, "studyImageCountToolStripMenuItem");
            // 
            // sizeToolStripMenuItem
            // 
            this.sizeToolStripMenuItem.CheckOnClick = true;
            this.sizeToolStripMenuItem.Name = "sizeToolStripMenuItem";
            resources.ApplyResources(this.sizeToolStripMenuItem, "sizeToolStripMenuItem");
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.CheckOnClick = true;
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            resources.ApplyResources(this.reportsToolStripMenuItem, "reportsToolStripMenuItem");
            // 
            // psToolStripMenuItem
            // 
            this.psToolStripMenuItem.CheckOnClick = true;
            this.psToolStripMenuItem.Name = "psToolStripMenuItem";
            resources.ApplyResources(this.psToolStripMenuItem, "psToolStripMenuItem");
            // 
            // referingPhystoolStripMenuItem
            // 
            this.referingPhystoolStripMenuItem.CheckOnClick = true;
            this.referingPhystoolStripMenuItem.Name = "referingPhystoolStripMenuItem";
            resources.ApplyResources(this.referingPhystoolStripMenuItem, "referingPhystoolStripMenuItem");
            // 
            // upDownImageList
            // 
            this.upDownImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("upDownImageList.ImageStream")));
            this.upDownImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.upDownImageList.Images.SetKeyName(0, "sort_down.png");
            this.upDownImageList.Images.SetKeyName(1, "sort_up.png");
            // 
            // columns
            // 
            resources.ApplyResources(this.emptyColumn, "emptyColumn");
            resources.ApplyResources(this.patientNameColumn, "patientNameColumn");
            resources.ApplyResources(this.patientBirthdateColumn, "patientBirthdateColumn");
            resources.ApplyResources(this.patientIdColumn, "patientIdColumn");
            resources.ApplyResources(this.patientSexColumn, "patientSexColumn");
            resources.ApplyResources(this.studyDateColumn, "studyDateColumn");
            resources.ApplyResources(this.studyDescriptionColumn, "studyDescriptionColumn");
            resources.ApplyResources(this.studyIdColumn, "studyIdColumn");
            resources.ApplyResources(this.sizeColumn, "sizeColumn");
            resources.ApplyResources(this.accessionNumberColumn, "accessionNumberColumn");
            resources.ApplyResources(this.reportsColumn, "reportsColumn");
            resources.ApplyResources(this.presentationStatesColumn, "presentationStatesColumn");
            resources.ApplyResources(this.referringPhysColumn, "referringPhysColumn");
            resources.ApplyResources(this.studyTimeColumn, "studyTimeColumn");
            resources.ApplyResources(this.studyImageCountColumn, "studyImageCountColumn");
            // 
            // ReviewerStudyListView
            // 
            this.AllowColumnReorder = true;
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.emptyColumn,
            this.patientNameColumn,
            this.patientBirthdateColumn,
            this.patientIdColumn,
            this.patientSexColumn,
            this.studyDateColumn,
            this.studyDescriptionColumn,
            this.studyIdColumn,
            this.sizeColumn,
            this.accessionNumberColumn,
            this.reportsColumn,
            this.presentationStatesColumn,
            this.referringPhysColumn,
            this.studyTimeColumn,
            this.studyImageCountColumn});
            this.ContextMenuStrip = this.studyListViewContextMenuStrip;
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.SmallImageList = this.upDownImageList;
            studyListViewContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        private System.Windows.Forms.ContextMenuStrip studyListViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem patientNameStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem patientDOBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem patientIdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem studyIdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem studyDescToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem studyDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accessionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem psToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem studyTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem referingPhystoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem patientSexToolStripMenuItem;
        protected System.Windows.Forms.ImageList upDownImageList;
        private System.Windows.Forms.ToolStripMenuItem studyImageCountToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader emptyColumn;
        private System.Windows.Forms.ColumnHeader patientNameColumn;
        private System.Windows.Forms.ColumnHeader patientBirthdateColumn;
        private System.Windows.Forms.ColumnHeader patientIdColumn;
        private System.Windows.Forms.ColumnHeader patientSexColumn;
        private System.Windows.Forms.ColumnHeader studyDateColumn;
        private System.Windows.Forms.ColumnHeader studyDescriptionColumn;
        private System.Windows.Forms.ColumnHeader studyIdColumn;
        private System.Windows.Forms.ColumnHeader sizeColumn;
        private System.Windows.Forms.ColumnHeader accessionNumberColumn;
        private System.Windows.Forms.ColumnHeader reportsColumn;
        private System.Windows.Forms.ColumnHeader presentationStatesColumn;
        private System.Windows.Forms.ColumnHeader referringPhysColumn;
        private System.Windows.Forms.ColumnHeader studyTimeColumn;
        private System.Windows.Forms.ColumnHeader studyImageCountColumn;
    }
}
