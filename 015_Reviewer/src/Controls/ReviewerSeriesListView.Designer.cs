namespace Reviewer.Controls
{
    partial class ReviewerSeriesListView
    {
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

        #region Generated Windows Form Designer code

        /// <summary> 
        ///   Required method for Designer support - do not modify 
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewerSeriesListView));
            this.seriesListViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autoResizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.imagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seriesDescToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seriesDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seriesTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seriesNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modalityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bodyPartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lateralityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.positionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppsDescToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppsStarDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppsStartTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upDownImageList = new System.Windows.Forms.ImageList(this.components);
            this.emptyColumn = new System.Windows.Forms.ColumnHeader();
            this.imageColumn = new System.Windows.Forms.ColumnHeader();
            this.seriesDescColumn = new System.Windows.Forms.ColumnHeader();
            this.modalityColumn = new System.Windows.Forms.ColumnHeader();
            this.bodyPartColumn = new System.Windows.Forms.ColumnHeader();
            this.lateralityColumn = new System.Windows.Forms.ColumnHeader();
            this.operatorColumn = new System.Windows.Forms.ColumnHeader();
            this.patientPositionColumn = new System.Windows.Forms.ColumnHeader();
            this.ppsDescColumn = new System.Windows.Forms.ColumnHeader();
            this.ppsStartDateColumn = new System.Windows.Forms.ColumnHeader();
            this.ppsStartTimeColumn = new System.Windows.Forms.ColumnHeader();
            this.seriesDateColumn = new System.Windows.Forms.ColumnHeader();
            this.seriesTimeColumn = new System.Windows.Forms.ColumnHeader();
            this.sizeColumn = new System.Windows.Forms.ColumnHeader();
            this.seriesNumberColumn = new System.Windows.Forms.ColumnHeader();
            this.seriesListViewContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // seriesListViewContextMenuStrip
            // 
            this.seriesListViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoResizeToolStripMenuItem,
            this.defaultToolStripMenuItem,
            this.toolStripSeparator1,
            this.imagesToolStripMenuItem,
            this.seriesDescToolStripMenuItem,
            this.seriesDateToolStripMenuItem,
            this.seriesTimeToolStripMenuItem,
            this.seriesNumberToolStripMenuItem,
            this.modalityToolStripMenuItem,
            this.bodyPartToolStripMenuItem,
            this.lateralityToolStripMenuItem,
            this.operatorToolStripMenuItem,
            this.positionToolStripMenuItem,
            this.ppsDescToolStripMenuItem,
            this.ppsStarDateToolStripMenuItem,
            this.ppsStartTimeToolStripMenuItem,
            this.sizeToolStripMenuItem});
            this.seriesListViewContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.seriesListViewContextMenuStrip, "seriesListViewContextMenuStrip");
            // 
            // autoResizeToolStripMenuItem
            // 
            this.autoResizeToolStripMenuItem.Name = "autoResizeToolStripMenuItem";
            resources.ApplyResources(this.autoResizeToolStripMenuItem, "autoResizeToolStripMenuItem");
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
            // imagesToolStripMenuItem
            // 
            this.imagesToolStripMenuItem.CheckOnClick = true;
            this.imagesToolStripMenuItem.Name = "imagesToolStripMenuItem";
            resources.ApplyResources(this.imagesToolStripMenuItem, "imagesToolStripMenuItem");
            // 
            // seriesDescToolStripMenuItem
            // 
            this.seriesDescToolStripMenuItem.CheckOnClick = true;
            this.seriesDescToolStripMenuItem.Name = "seriesDescToolStripMenuItem";
            resources.ApplyResources(this.seriesDescToolStripMenuItem, "seriesDescToolStripMenuItem");
            // 
            // seriesDateToolStripMenuItem
            // 
            this.seriesDateToolStripMenuItem.CheckOnClick = true;
            this.seriesDateToolStripMenuItem.Name = "seriesDateToolStripMenuItem";
            resources.ApplyResources(this.seriesDateToolStripMenuItem, "seriesDateToolStripMenuItem");
            // 
            // seriesTimeToolStripMenuItem
            // 
            this.seriesTimeToolStripMenuItem.CheckOnClick = true;
            this.seriesTimeToolStripMenuItem.Name = "seriesTimeToolStripMenuItem";
            resources.ApplyResources(this.seriesTimeToolStripMenuItem, "seriesTimeToolStripMenuItem");
            // 
            // seriesNumberToolStripMenuItem
            // 
            this.seriesNumberToolStripMenuItem.CheckOnClick = true;
            this.seriesNumberToolStripMenuItem.Name = "seriesNumberToolStripMenuItem";
            resources.ApplyResources(this.seriesNumberToolStripMenuItem, "seriesNumberToolStripMenuItem");
            // 
            // modalityToolStripMenuItem
            // 
            this.modalityToolStripMenuItem.CheckOnClick = true;
            this.modalityToolStripMenuItem.Name = "modalityToolStripMenuItem";
            resources.ApplyResources(this.modalityToolStripMenuItem, "modalityToolStripMenuItem");
            // 
            // bodyPartToolStripMenuItem
            // 
            this.bodyPartToolStripMenuItem.CheckOnClick = true;
            this.bodyPartToolStripMenuItem.Name = "bodyPartToolStripMenuItem";
            resources.ApplyResources(this.bodyPartToolStripMenuItem, "bodyPartToolStripMenuItem");
            // 
            // lateralityToolStripMenuItem
            // 
            this.lateralityToolStripMenuItem.CheckOnClick = true;
            this.lateralityToolStripMenuItem.Name = "lateralityToolStripMenuItem";
            resources.ApplyResources(this.lateralityToolStripMenuItem, "lateralityToolStripMenuItem");
            // 
            // operatorToolStripMenuItem
            // 
            this.operatorToolStripMenuItem.CheckOnClick = true;
            this.operatorToolStripMenuItem.Name = "operatorToolStripMenuItem";
            resources.ApplyResources(this.operatorToolStripMenuItem, "operatorToolStripMenuItem");
            // 
            // positionToolStripMenuItem
            // 
            this.positionToolStripMenuItem.CheckOnClick = true;
            this.positionToolStripMenuItem.Name = "positionToolStripMenuItem";
            resources.ApplyResources(this.positionToolStripMenuItem, "positionToolStripMenuItem");
            // 
            // ppsDescToolStripMenuItem
            // 
            this.ppsDescToolStripMenuItem.CheckOnClick = true;
            this.ppsDescToolStripMenuItem.Name = "ppsDescToolStripMenuItem";
            resources.ApplyResources(this.ppsDescToolStripMenuItem, "ppsDescToolStripMenuItem");
            // 
            // ppsStarDateToolStripMenuItem
            // 
            this.ppsStarDateToolStripMenuItem.CheckOnClick = true;
            this.ppsStarDateToolStripMenuItem.Name = "ppsStarDateToolStripMenuItem";
            resources.ApplyResources(this.ppsStarDateToolStripMenuItem, "ppsStarDateToolStripMenuItem");
            // 
            // ppsStartTimeToolStripMenuItem
            // 
            this.ppsStartTimeToolStripMenuItem.CheckOnClick = true;
            this.ppsStartTimeToolStripMenuItem.Name = "ppsStartTimeToolStripMenuItem";
            resources.ApplyResources(this.ppsStartTimeToolStripMenuItem, "ppsStartTimeToolStripMenuItem");
            // 
            // sizeToolStripMenuItem
            // 
            this.sizeToolStripMenuItem.CheckOnClick = true;
            this.sizeToolStripMenuItem.Name = "sizeToolStripMenuItem";
            resources.ApplyResources(this.sizeToolStripMenuItem, "sizeToolStripMenuItem");
            // 
            // upDownImageList
            // 
            this.upDownImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("upDownImageList.ImageStream")));
            this.upDownImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.upDownImageList.Images.SetKeyName(0, "sort_down.png");
            this.upDownImageList.Images.SetKeyName(1, "sort_up.png");
            // 
            // emptyColumn
            // 
            resources.ApplyResources(this.emptyColumn, "emptyColumn");
            // 
            // imageColumn
            // 
            resources.ApplyResources(this.imageColumn, "imageColumn");
            // 
            // seriesDescColumn
            // 
            resources.ApplyResources(this.seriesDescColumn, "seriesDescColumn");
            // 
            // modalityColumn
            // 
            resources.ApplyResources(this.modalityColumn, "modalityColumn");
            // 
            // bodyPartColumn
            // 
            resources.ApplyResources(this.bodyPartColumn, "bodyPartColumn");
            // 
            // lateralityColumn
            // 
            resources.ApplyResources(this.lateralityColumn, "lateralityColumn");
            // 
            // operatorColumn
            // 
            resources.ApplyResources(this.operatorColumn, "operatorColumn");
            // 
            // patientPositionColumn
            // 
            resources.ApplyResources(this.patientPositionColumn, "patientPositionColumn");
            // 
            // ppsDescColumn
            // 
            resources.ApplyResources(this.ppsDescColumn, "ppsDescColumn");
            // 
            // ppsStartDateColumn
            // 
            resources.ApplyResources(this.ppsStartDateColumn, "ppsStartDateColumn");
            // 
            // ppsStartTimeColumn
            // 
            resources.ApplyResources(this.ppsStartTimeColumn, "ppsStartTimeColumn");
            // 
            // seriesDateColumn
            // 
            resources.ApplyResources(this.seriesDateColumn, "seriesDateColumn");
            // 
            // seriesTimeColumn
            // 
            resources.ApplyResources(this.seriesTimeColumn, "seriesTimeColumn");
            // 
            // sizeColumn
            // 
            resources.ApplyResources(this.sizeColumn, "sizeColumn");
            // 
            // seriesNumberColumn
            // 
            resources.ApplyResources(this.seriesNumberColumn, "seriesNumberColumn");
            // 
            // ReviewerSeriesListView
            // 
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.emptyColumn,
            this.imageColumn,
            this.seriesDescColumn,
            this.modalityColumn,
            this.bodyPartColumn,
            this.lateralityColumn,
            this.operatorColumn,
            this.patientPositionColumn,
            this.ppsDescColumn,
            this.ppsStartDateColumn,
            this.ppsStartTimeColumn,
            this.seriesDateColumn,
            this.seriesTimeColumn,
            this.sizeColumn,
            this.seriesNumberColumn});
            this.ContextMenuStrip = this.seriesListViewContextMenuStrip;
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.SmallImageList = this.upDownImageList;
            this.seriesListViewContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip seriesListViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem autoResizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem imagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seriesDescToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modalityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seriesDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seriesTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bodyPartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lateralityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem operatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem positionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ppsDescToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ppsStarDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ppsStartTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sizeToolStripMenuItem;
        protected System.Windows.Forms.ImageList upDownImageList;
		private System.Windows.Forms.ColumnHeader emptyColumn;
		private System.Windows.Forms.ColumnHeader imageColumn;
		private System.Windows.Forms.ColumnHeader seriesDescColumn;
		private System.Windows.Forms.ColumnHeader modalityColumn;
		private System.Windows.Forms.ColumnHeader bodyPartColumn;
		private System.Windows.Forms.ColumnHeader lateralityColumn;
		private System.Windows.Forms.ColumnHeader operatorColumn;
		private System.Windows.Forms.ColumnHeader patientPositionColumn;
		private System.Windows.Forms.ColumnHeader ppsDescColumn;
		private System.Windows.Forms.ColumnHeader ppsStartDateColumn;
		private System.Windows.Forms.ColumnHeader ppsStartTimeColumn;
		private System.Windows.Forms.ColumnHeader seriesDateColumn;
		private System.Windows.Forms.ColumnHeader seriesTimeColumn;
		private System.Windows.Forms.ColumnHeader sizeColumn;
		private System.Windows.Forms.ColumnHeader seriesNumberColumn;
        private System.Windows.Forms.ToolStripMenuItem seriesNumberToolStripMenuItem;
		
    }
}
