/*
 * Lists one row per added instance, taking name, type, creation time and size from the file at
 * SourcePath, and number and frame count from the instance. AddInstance, RemoveInstance and
 * ClearInstances keep the instances list and Items in step, with each row's Tag holding its
 * instance. Typed sub-item Tags let ReviewerListViewColumnSorter sort by value instead of by
 * display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Reviewer.Common.IOD;
using System.Windows.Forms;
using System.IO;
using Reviewer.Formatting;
using Reviewer.DicomizeHelpers;

namespace Reviewer.Controls
{
  /// <summary>
  /// Custom list view that allows your to add file source files into the list
  /// with attachment and thumbnail information.
  /// </summary>
  public class ReviewerFileListView : ReviewerListView
  {
    /// <summary>
    /// Instances already shown, used to reject duplicates; changed only alongside Items.
    /// </summary>
    private List<ReviewerInstance> instances;
    private System.ComponentModel.IContainer components;
    protected System.Windows.Forms.ImageList upDownImageList;
    /// <summary>
    /// Leading dots are stripped from extensions, so ".pdf" becomes "PDF" in the type column.
    /// </summary>
    private char[] extensionTrimStart = new char[] { '.' };
    private ColumnHeader emptyColumnHeader;
    private ColumnHeader numberColumnHeader;
    private ColumnHeader nameColumnHeader;
    private ColumnHeader typeColumnHeader;
    private ColumnHeader dateCreatedColumnHeader;
    private ColumnHeader sizeColumnHeader;
    private ColumnHeader pagesColumnHeader;
  
    /// <summary>
    /// Constructor
    /// </summary>
    public ReviewerFileListView()
    {
      InitializeComponent();

      instances = new List<ReviewerInstance>();
      this.ColumnWidthChanged += new ColumnWidthChangedEventHandler(ReviewerFileListView_ColumnWidthChanged);
      foreach (ColumnHeader ch in masterColumnList)
        this.Columns.Add(ch);
    }

    /// <summary>
    /// Adds a Instance to the list view.
    /// </summary>
    /// <param name="instance">Instance to add</param>
    public void AddInstance(DicomizeReviewerInstance instance)
    {
      // Contains matches by Equals, so re-adding an instance that is already present does nothing.
      if (instances.Contains(instance))
        return;
      instances.Add(instance);
      ListViewItem item = CreateListViewItem(instance);
      this.Items.Add(item);
    }

    public void RemoveInstance(ReviewerInstance instance)
    {
      if (instances.Contains(instance))
      {
        // Only the first row whose Tag is the instance is removed; the cast expects every row's
        // Tag to be a ReviewerInstance, as rows from CreateListViewItem are.
        foreach (ListViewItem item in this.Items)
          if ((ReviewerInstance)item.Tag == instance)
          {
            this.Items.Remove(item);
            break;
          }
        instances.Remove(instance);
      }
    }


    public void ClearInstances()
    {
      instances.Clear();

      this.Items.Clear();
    }


    /// <summary>
    /// Creates a list view item with attachment information as well as 
    /// thumbnail information.
    /// </summary>
    /// <param name="instance">Instance to create the list view item for</param>
    /// <returns>The Created list view item</returns>
    protected ListViewItem CreateListViewItem(DicomizeReviewerInstance instance)
    {
        // The item's own text stays empty and fills the first cell. Each recognised column then
        // appends one sub-item in Columns order, so a column that matches no header adds nothing
        // and, unless it comes first, later cells shift left.
        ListViewItem item = new ListViewItem();

        item.Tag = instance;

        ListViewItem.ListViewSubItem subItem;
        // FileInfo reads the file lazily; Length throws FileNotFoundException if nothing exists at
        // SourcePath.
        FileInfo fileInfo = new FileInfo(instance.SourcePath);

        foreach (ColumnHeader ch in Columns)
        {
          if (ch == numberColumnHeader)
          {
            // The int Tag lets the sorter compare numerically, e.g. "9" before "10"; a value like
            // "9a" stays a string Tag, so rows compare by text when either side is not an int.
            subItem = item.SubItems.Add(instance.GetFirst_InstanceNumber(string.Empty));
            int number_value;
            if (int.TryParse(instance.GetFirst_InstanceNumber(string.Empty), out number_value))
              subItem.Tag = number_value;
            else
              subItem.Tag = instance.GetFirst_InstanceNumber(string.Empty);
          }
          else if (ch == nameColumnHeader)
            item.SubItems.Add(Path.GetFileNameWithoutExtension(instance.SourcePath));
          else if (ch == typeColumnHeader)
            item.SubItems.Add(Path.GetExtension(instance.SourcePath).TrimStart(extensionTrimStart).ToUpperInvariant());
          else if (ch == dateCreatedColumnHeader)
          {
            subItem = item.SubItems.Add(fileInfo.CreationTime.ToShortDateString() + " " + fileInfo.CreationTime.ToShortTimeString());
            subItem.Tag = fileInfo.CreationTime;
          }
          else if (ch == sizeColumnHeader)
          {
            // The formatted text is for display; the long Tag lets the sorter order by exact byte
            // count.
            subItem = item.SubItems.Add(StringHelper.FormatBytes(fileInfo.Length, 2));
            subItem.Tag = fileInfo.Length;
          }
          else if (ch == pagesColumnHeader)
          {
            subItem = item.SubItems.Add(instance.FrameCount.ToString());
            subItem.Tag = instance.FrameCount;
          }
        }

        return item;
    }


    /// <summary>
    /// Handles when the empty column is resized it shouldn't contain length
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ReviewerFileListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
    {
      // Matching is by header Text, so any column sharing the empty header's text triggers the
      // reset; the Width check stops a second reset if the event fires again.
      if (Columns[e.ColumnIndex].Text == emptyColumnHeader.Text && emptyColumnHeader.Width != 0)
        emptyColumnHeader.Width = 0;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // Disposing components also disposes upDownImageList, which InitializeComponent creates
        // inside that container.
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewerFileListView));
      this.upDownImageList = new System.Windows.Forms.ImageList(this.components);
      this.emptyColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.numberColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.typeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.dateCreatedColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.sizeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.pagesColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.SuspendLayout();
      // 
      // upDownImageList
      // 
      this.upDownImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("upDownImageList.ImageStream")));
      this.upDownImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.upDownImageList.Images.SetKeyName(0, "sort_down.png");
      this.upDownImageList.Images.SetKeyName(1, "sort_up.png");
      // 
      // emptyColumnHeader
      // 
      resources.ApplyResources(this.emptyColumnHeader, "emptyColumnHeader");
      // 
      // numberColumnHeader
      // 
      resources.ApplyResources(this.numberColumnHeader, "numberColumnHeader");
      // 
      // nameColumnHeader
      // 
      resources.ApplyResources(this.nameColumnHeader, "nameColumnHeader");
      // 
      // typeColumnHeader
      // 
      resources.ApplyResources(this.typeColumnHeader, "typeColumnHeader");
      // 
      // dateCreatedColumnHeader
      // 
      resources.ApplyResources(this.dateCreatedColumnHeader, "dateCreatedColumnHeader");
      // 
      // sizeColumnHeader
      // 
      resources.ApplyResources(this.sizeColumnHeader, "sizeColumnHeader");
      // 
      // pagesColumnHeader
      // 
      resources.ApplyResources(this.pagesColumnHeader, "pagesColumnHeader");
      // 
      // ReviewerFileListView
      // 
      this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.emptyColumnHeader,
            this.numberColumnHeader,
            this.nameColumnHeader,
            this.typeColumnHeader,
            this.pagesColumnHeader,
            this.dateCreatedColumnHeader,
            this.sizeColumnHeader});
      this.SmallImageList = this.upDownImageList;
      this.ResumeLayout(false);
    }
    #endregion
  }
}
