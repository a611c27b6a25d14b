namespace Reviewer.Controls
{
    partial class DicomStudyListView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DicomStudyListView));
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
            this.referingPhystoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emptyColumn = new System.Windows.Forms.ColumnHeader();
            this.patientNameColumn = new System.Windows.Forms.ColumnHeader();
            this.patientBirthdateColumn = new System.Windows.Forms.ColumnHeader();
            this.patientIdColumn = new System.Windows.Forms.ColumnHeader();
            this.patientSexColumn = new System.Windows.Forms.ColumnHeader();
            this.studyDateColumn = new System.Windows.Forms.ColumnHeader();
            this.studyDescriptionColumn = new System.Windows.Forms.ColumnHeader();
            this.studyIdColumn = new System.Windows.Forms.ColumnHeader();
            this.accessionNumberColumn = new System.Windows.Forms.ColumnHeader();
            this.referringPhysColumn = new System.Windows.Forms.ColumnHeader();
            this.studyTimeColumn = new System.Windows.Forms.ColumnHeader();
            this.upDownImageList = new System.Windows.Forms.ImageList(this.components);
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
            // referingPhystoolStripMenuItem
            // 
            this.referingPhystoolStripMenuItem.CheckOnClick = true;
            this.referingPhystoolStripMenuItem.Name = "referingPhystoolStripMenuItem";
            resources.ApplyResources(this.referingPhystoolStripMenuItem, "referingPhystoolStripMenuItem");
            // 
            // emptyColumn
            // 
            resources.ApplyResources(this.emptyColumn, "emptyColumn");
            // 
            // patientNameColumn
            // 
            resources.ApplyResources(this.patientNameColumn, "patientNameColumn");
            // 
            // patientBirthdateColumn
            // 
            resources.ApplyResources(this.patientBirthdateColumn, "patientBirthdateColumn");
            // 
            // patientIdColumn
            // 
            resources.ApplyResources(this.patientIdColumn, "patientIdColumn");
            // 
            // patientSexColumn
            // 
            resources.ApplyResources(this.patientSexColumn, "patientSexColumn");
            // 
            // studyDateColumn
            // 
            resources.ApplyResources(this.studyDateColumn, "studyDateColumn");
            // 
            // studyDescriptionColumn
            // 
            resources.ApplyResources(this.studyDescriptionColumn, "studyDescriptionColumn");
            // 
            // studyIdColumn
            // 
            resources.ApplyResources(this.studyIdColumn, "studyIdColumn");
            // 
            // accessionNumberColumn
            // 
            resources.ApplyResources(this.accessionNumberColumn, "accessionNumberColumn");
            // 
            // referringPhysColumn
            // 
            resources.ApplyResources(this.referringPhysColumn, "referringPhysColumn");
            // 
            // studyTimeColumn
            // 
            resources.ApplyResources(this.studyTimeColumn, "studyTimeColumn");
            // 
            // upDownImageList
            // 
            this.upDownImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("upDownImageList.ImageStream")));
            this.upDownImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.upDownImageList.Images.SetKeyName(0, "sort_down.png");
            this.upDownImageList.Images.SetKeyName(1, "sort_up.png");
            // 
            // DicomStudyListView
            // 
            this.AllowColumnReorder = true;
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.emptyColumn,
            this.patientNameColumn,
            this.patientBirthdateColumn,
            this.patientIdColumn,
            this.patientSexColumn,
            this.studyDateColumn,
            this.studyTimeColumn,
            this.studyDescriptionColumn,
            this.studyIdColumn,
            this.accessionNumberColumn,
            this.referringPhysColumn});
            this.ContextMenuStrip = this.studyListViewContextMenuStrip;
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.SmallImageList = this.upDownImageList;
            this.View = System.Windows.Forms.View.Details;
            this.studyListViewContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
