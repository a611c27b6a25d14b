/*
 * Shows one row per ReviewerInstance and lets the user pick which of a fixed set of columns are
 * visible through a context menu. Rows are keyed by SOPInstanceUID, so adding an instance already
 * present returns the existing row's index and raises no event. Every column change goes through
 * refreshDisplay, which rebuilds all rows from the instances held in their Tag so that sub items
 * follow the current column order. The menu check marks mirror Columns, and their handlers change
 * Columns only when the two disagree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using Reviewer.Common.IOD;
using Reviewer.Formatting;

namespace Reviewer.Controls
{
	public class ReviewerInstanceListView : ReviewerListView
	{
		
		#region Event Handler
		#region Delegates
		public delegate void InstanceAddedEventHandler();
		public delegate void InstanceRemovedEventHandler();
		#endregion

		#region Controllers
		/// <summary>
		/// Raised only when a row is really added. A duplicate passed to AddInstance does not raise
		/// it.
		/// </summary>
		public event InstanceAddedEventHandler InstanceAdded;
		public event InstanceRemovedEventHandler InstanceRemoved;
		#endregion
		#endregion
		
		protected System.Windows.Forms.ImageList upDownImageList;
		private System.Windows.Forms.ContextMenuStrip instanceListViewContextMenuStrip;
		/// <summary>
		/// Kept as the first column in the default layout with width 0. It takes the item's own,
		/// always empty, Text, because CreateListViewItem adds no sub item for it.
		/// </summary>
		private System.Windows.Forms.ColumnHeader emptyColumn;
		private System.Windows.Forms.ColumnHeader numberColumn;
		private System.Windows.Forms.ColumnHeader uidColumn;
		private System.Windows.Forms.ColumnHeader sopClassUidColumn;
		private System.Windows.Forms.ColumnHeader creationDateColumn;
		private System.Windows.Forms.ColumnHeader creationTimeColumn;
		private System.Windows.Forms.ColumnHeader sizeColumn;
		private System.Windows.Forms.ToolStripMenuItem autoSizeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem defaultToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem creationDateToolStripMenuItem;
		private ToolStripMenuItem creationTimeToolStripMenuItem;
		private ToolStripMenuItem sizeToolStripMenuItem;
		private ToolStripMenuItem sopClassUidToolStripMenuItem;
		private ToolStripMenuItem numberToolStripMenuItem;
		private ToolStripMenuItem uidToolStripMenuItem;
		private IContainer components;

		/// <summary>
		/// InitializeComponent must run first, since it creates the columns and menu items that the
		/// handlers and masterColumnList refer to.
		/// </summary>
		public ReviewerInstanceListView()
		{
			InitializeComponent();
			#region Event Handler
			numberToolStripMenuItem.CheckedChanged += new EventHandler(numberToolStripMenuItem_CheckedChanged);
			uidToolStripMenuItem.CheckedChanged += new EventHandler(uidToolStripMenuItem_CheckedChanged);
			sopClassUidToolStripMenuItem.CheckedChanged += new EventHandler(sopClassUidToolStripMenuItem_CheckedChanged);
			creationDateToolStripMenuItem.CheckedChanged += new EventHandler(creationDateToolStripMenuItem_CheckedChanged);
			creationTimeToolStripMenuItem.CheckedChanged += new EventHandler(creationTimeToolStripMenuItem_CheckedChanged);
			sizeToolStripMenuItem.CheckedChanged += new EventHandler(sizeToolStripMenuItem_CheckedChanged);
			defaultToolStripMenuItem.Click += new EventHandler(defaultToolStripMenuItem_Click);
			autoSizeToolStripMenuItem.Click += new EventHandler(autoSizeToolStripMenuItem_Click);
			ColumnWidthChanged += new ColumnWidthChangedEventHandler(ReviewerInstanceListView_ColumnWidthChanged);
			#endregion

			// All seven designer columns are copied into masterColumnList before
			// loadDefaultColumns hides some of them. ApplySettings in the base class can only
			// restore columns found in this list.
			foreach (ColumnHeader column in this.Columns)
			{
				masterColumnList.Add(column);
			}

			// by default, load default settings
			loadDefaultColumns();
			updateContextMenu();
		}

		#region Method:AddInstance(ReviewerInstance):int
		/// <summary>
		/// Linear scan by SOPInstanceUID. A match returns that row's index unchanged, without
		/// adding a row or raising InstanceAdded.
		/// </summary>
		public int AddInstance(ReviewerInstance instance)
		{
			foreach (ListViewItem item in this.Items)
			{
				if (((ReviewerInstance)item.Tag).SOPInstanceUID == instance.SOPInstanceUID)
				{
					return item.Index;
				}
			}
			
			ListViewItem lvi = CreateListViewItem(instance);

			this.Items.Add(lvi);
			OnInstanceAdded();
			// The index is read after Add, so it is the position where the item ended up in the
			// list.
			return lvi.Index;			
		}
		#endregion

		#region Method:RemoveInstance(ReviewerInstance):void
		/// <summary>
		/// Removes only the first row whose SOPInstanceUID matches. When nothing matches, nothing
		/// changes and no event is raised.
		/// </summary>
		public void RemoveInstance(ReviewerInstance instance)
		{
			foreach (ListViewItem item in this.Items)
			{
				if (((ReviewerInstance)item.Tag).SOPInstanceUID == instance.SOPInstanceUID)
				{
					this.Items.Remove(item);
					OnInstanceRemoved();
					break;
				}
			}
		}
		#endregion



		#region Method:void OnInstanceAdded()
		/// <summary>
		/// Invokes subscribers with no arguments and does nothing when there are none.
		/// </summary>
		public void OnInstanceAdded()
		{
			if (InstanceAdded != null)
			{
				InstanceAdded();
			}
		}
		#endregion

		#region Method:void OnInstanceRemoved()
		public void OnInstanceRemoved()
		{
			if (InstanceRemoved != null)
			{
				InstanceRemoved();
			}
		}
		#endregion



		/// <summary>
		/// Adds one sub item per visible non-empty column, in Columns order, after the item's own
		/// empty text. The alignment therefore assumes emptyColumn sits first.
		/// </summary>
		protected System.Windows.Forms.ListViewItem CreateListViewItem(ReviewerInstance instance)
		{
			ListViewItem item = new ListViewItem();
			item.Tag = instance;

			foreach (ColumnHeader column in Columns)
			{
				if (column == numberColumn)
				{
					ListViewItem.ListViewSubItem subItem = item.SubItems.Add(instance.GetFirst_InstanceNumber(string.Empty));
					int instanceNumber;
					// Tag keeps a typed value beside the display text. For example, "12" stores
					// the int 12, while "" or "3a" stores the string itself.
					if (int.TryParse(instance.GetFirst_InstanceNumber(string.Empty), out instanceNumber))
					{
						subItem.Tag = instanceNumber;
					}
					else
					{
						subItem.Tag = instance.GetFirst_InstanceNumber(string.Empty);
					}
				}

				if (column == uidColumn)
				{
					item.SubItems.Add(instance.GetFirst_SOPInstanceUID(string.Empty));
				}

				else if (column == sopClassUidColumn)
				{
					item.SubItems.Add(instance.GetFirst_SOPClassUID(string.Empty));
				}

				else if (column == creationDateColumn)
				{
					// An instance without a creation date falls back to a new DicomDateTime. The
					// text is the short date, and Tag holds the full DateTime.
					ListViewItem.ListViewSubItem subItem = item.SubItems.Add(instance.GetFirst_InstanceCreationDate(new DicomDateTime()).Start.ToDateTime().ToShortDateString());
					subItem.Tag = instance.GetFirst_InstanceCreationDate(new DicomDateTime()).Start.ToDateTime();
				}

				else if (column == creationTimeColumn)
				{
					ListViewItem.ListViewSubItem subItem = item.SubItems.Add(instance.GetFirst_InstanceCreationTime(new DicomDateTime()).Start.ToDateTime().ToShortTimeString());
					subItem.Tag = instance.GetFirst_InstanceCreationTime(new DicomDateTime()).Start.ToDateTime();
				}

				else if (column == sizeColumn)
				{
					// The text is the formatted byte count, and Tag keeps the raw Size value.
					ListViewItem.ListViewSubItem subItem = item.SubItems.Add(StringHelper.FormatBytes(instance.Size));
					subItem.Tag = instance.Size;
				}
			}

			return item;
		}

		/// <summary>
		/// Resets to empty, number, uid and size in that order. It then rebuilds the rows and syncs
		/// the check marks, but it does not raise SettingsChanged.
		/// </summary>
		private void loadDefaultColumns()
		{
			Columns.Clear();

			Columns.Add(this.emptyColumn);
			Columns.Add(this.numberColumn);
			Columns.Add(this.uidColumn);
			Columns.Add(this.sizeColumn);
			refreshDisplay();

			updateContextMenu();
		}

		/// <summary>
		/// Setting Checked fires the CheckedChanged handlers. Each value equals Columns.Contains,
		/// so their guards make those calls no-ops.
		/// </summary>
		private void updateContextMenu()
		{
			numberToolStripMenuItem.Checked = Columns.Contains(numberColumn);
			uidToolStripMenuItem.Checked = Columns.Contains(uidColumn);
			sopClassUidToolStripMenuItem.Checked = Columns.Contains(sopClassUidColumn);
			creationDateToolStripMenuItem.Checked = Columns.Contains(creationDateColumn);
			creationTimeToolStripMenuItem.Checked = Columns.Contains(creationTimeColumn);
			sizeToolStripMenuItem.Checked = Columns.Contains(sizeColumn);
		}

		/// <summary>
		/// used to refresh all the column items when a column is added or removed
		/// </summary>
		private void refreshDisplay()
		{
			// The instances are collected from the Tags before Items.Clear, because clearing drops
			// the items that hold them.
			List<ReviewerInstance> instances = new List<ReviewerInstance>();
			foreach (ListViewItem item in Items)
			{
				instances.Add((ReviewerInstance)item.Tag);
			}

			Items.Clear();
			foreach (ReviewerInstance instance in instances)
			{
				Items.Add(CreateListViewItem(instance));
			}
		}

		/// <summary>
		/// Some trickery to make sure the empty column doesn't show up after a column has been deleted and
		/// the width changed
		/// </summary>
		private void ReviewerInstanceListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			// Setting Width raises this event again. On that second pass emptyColumn.Width is
			// already 0, so the handler stops.
			if ((Columns[e.ColumnIndex].Text == emptyColumn.Text) && (emptyColumn.Width != 0))
			{
				emptyColumn.Width = 0;
			}
		}

		#region Eventhandler
		private void autoSizeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// With rows, columns fit their content. With no rows there is no content to measure,
			// so they fit their header text.
			if (Items.Count > 0)
			{
				AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			}
			else
			{
				AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
			}
		}

		private void defaultToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			loadDefaultColumns();
		}

		/// <summary>
		/// The Contains guards keep a repeated check, or the sync from updateContextMenu, from
		/// adding a column twice. A new column is appended last, and UpdateColumnWidth then sizes
		/// it and its left neighbour.
		/// </summary>
		private void uidToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
		{
			// Add and remove both rebuild all rows, so each column shows its own sub items.
			if (uidToolStripMenuItem.Checked == true)
			{
				if (!(Columns.Contains(this.uidColumn)))
				{
					Columns.Add(this.uidColumn);
					refreshDisplay();
					UpdateColumnWidth(this.uidColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.uidColumn))
				{
					Columns.Remove(this.uidColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same add, rebuild and size pattern as the uid handler, for the size column.
		/// </summary>
		private void sizeToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sizeToolStripMenuItem.Checked == true)
			{
				if (!(Columns.Contains(sizeColumn)))
				{
					Columns.Add(sizeColumn);
					refreshDisplay();
					UpdateColumnWidth(sizeColumn);
				}
			}
			else
			{
				if (Columns.Contains(sizeColumn))
				{
					Columns.Remove(sizeColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the creation time column.
		/// </summary>
		private void creationTimeToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
		{
			if (creationTimeToolStripMenuItem.Checked == true)
			{
				if (!(Columns.Contains(creationTimeColumn)))
				{
					Columns.Add(creationTimeColumn);
					refreshDisplay();
					UpdateColumnWidth(creationTimeColumn);
				}
			}
			else
			{
				if (Columns.Contains(creationTimeColumn))
				{
					Columns.Remove(creationTimeColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the creation date column.
		/// </summary>
		private void creationDateToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
		{
			if (creationDateToolStripMenuItem.Checked == true)
			{
				if (!(Columns.Contains(creationDateColumn)))
				{
					Columns.Add(creationDateColumn);
					refreshDisplay();
					UpdateColumnWidth(creationDateColumn);
				}
			}
			else
			{
				if (Columns.Contains(creationDateColumn))
				{
					Columns.Remove(creationDateColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the SOP class UID column.
		/// </summary>
		private void sopClassUidToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sopClassUidToolStripMenuItem.Checked == true)
			{
				if (!(Columns.Contains(this.sopClassUidColumn)))
				{
					Columns.Add(this.sopClassUidColumn);
					refreshDisplay();
					UpdateColumnWidth(this.sopClassUidColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.sopClassUidColumn))
				{
					Columns.Remove(this.sopClassUidColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the number column.
		/// </summary>
		private void numberToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
		{
			if (numberToolStripMenuItem.Checked == true)
			{
				if (!(Columns.Contains(this.numberColumn)))
				{
					Columns.Add(this.numberColumn);
					refreshDisplay();
					UpdateColumnWidth(this.numberColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.numberColumn))
				{
					Columns.Remove(this.numberColumn);
					refreshDisplay();
				}
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// The image list and the context menu strip were created inside components, so disposing
		/// it releases them and the strip's menu items.
		/// </summary>
		protected override void Dispose( bool disposing )
		{	
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Code using Designer
		/// <summary>
		/// Header texts, widths and menu texts come from the resource file through ApplyResources.
		/// The AddRange order near the end fixes the order of masterColumnList.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewerInstanceListView));
			this.upDownImageList = new System.Windows.Forms.ImageList(this.components);
			this.instanceListViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.autoSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.numberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.creationDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.creationTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sopClassUidToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uidToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.emptyColumn = new System.Windows.Forms.ColumnHeader();
			this.numberColumn = new System.Windows.Forms.ColumnHeader();
			this.uidColumn = new System.Windows.Forms.ColumnHeader();
			this.sopClassUidColumn = new System.Windows.Forms.ColumnHeader();
			this.creationDateColumn = new System.Windows.Forms.ColumnHeader();
			this.creationTimeColumn = new System.Windows.Forms.ColumnHeader();
			this.sizeColumn = new System.Windows.Forms.ColumnHeader();
			this.instanceListViewContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// upDownImageList
			// 
			this.upDownImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("upDownImageList.ImageStream")));
			this.upDownImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.upDownImageList.Images.SetKeyName(0, "sort_down.png");
			this.upDownImageList.Images.SetKeyName(1, "sort_up.png");
			// 
			// instanceListViewContextMenuStrip
			// 
			this.instanceListViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoSizeToolStripMenuItem,
            this.defaultToolStripMenuItem,
            this.toolStripSeparator1,
            this.numberToolStripMenuItem,
            this.creationDateToolStripMenuItem,
            this.creationTimeToolStripMenuItem,
            this.sopClassUidToolStripMenuItem,
            this.sizeToolStripMenuItem,
            this.uidToolStripMenuItem});
			this.instanceListViewContextMenuStrip.Name = "contextMenuStrip1";
			resources.ApplyResources(this.instanceListViewContextMenuStrip, "instanceListViewContextMenuStrip");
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
			// numberToolStripMenuItem
			// 
			this.numberToolStripMenuItem.CheckOnClick = true;
			this.numberToolStripMenuItem.Name = "numberToolStripMenuItem";
			resources.ApplyResources(this.numberToolStripMenuItem, "numberToolStripMenuItem");
			// 
			// creationDateToolStripMenuItem
			// 
			this.creationDateToolStripMenuItem.CheckOnClick = true;
			this.creationDateToolStripMenuItem.Name = "creationDateToolStripMenuItem";
			resources.ApplyResources(this.creationDateToolStripMenuItem, "creationDateToolStripMenuItem");
			// 
			// creationTimeToolStripMenuItem
			// 
			this.creationTimeToolStripMenuItem.CheckOnClick = true;
			this.creationTimeToolStripMenuItem.Name = "creationTimeToolStripMenuItem";
			resources.ApplyResources(this.creationTimeToolStripMenuItem, "creationTimeToolStripMenuItem");
			// 
			// sopClassUidToolStripMenuItem
			// 
			this.sopClassUidToolStripMenuItem.CheckOnClick = true;
			this.sopClassUidToolStripMenuItem.Name = "sopClassUidToolStripMenuItem";
			resources.ApplyResources(this.sopClassUidToolStripMenuItem, "sopClassUidToolStripMenuItem");
			// 
			// sizeToolStripMenuItem
			// 
			this.sizeToolStripMenuItem.CheckOnClick = true;
			this.sizeToolStripMenuItem.Name = "sizeToolStripMenuItem";
			resources.ApplyResources(this.sizeToolStripMenuItem, "sizeToolStripMenuItem");
			// 
			// uidToolStripMenuItem
			// 
			this.uidToolStripMenuItem.CheckOnClick = true;
			this.uidToolStripMenuItem.Name = "uidToolStripMenuItem";
			resources.ApplyResources(this.uidToolStripMenuItem, "uidToolStripMenuItem");
			// 
			// emptyColumn
			// 
			resources.ApplyResources(this.emptyColumn, "emptyColumn");
			// 
			// numberColumn
			// 
			resources.ApplyResources(this.numberColumn, "numberColumn");
			// 
			// uidColumn
			// 
			resources.ApplyResources(this.uidColumn, "uidColumn");
			// 
			// sopClassUidColumn
			// 
			resources.ApplyResources(this.sopClassUidColumn, "sopClassUidColumn");
			// 
			// creationDateColumn
			// 
			resources.ApplyResources(this.creationDateColumn, "creationDateColumn");
			// 
			// creationTimeColumn
			// 
			resources.ApplyResources(this.creationTimeColumn, "creationTimeColumn");
			// 
			// sizeColumn
			// 
			resources.ApplyResources(this.sizeColumn, "sizeColumn");
			// 
			// ReviewerInstanceListView
			// 
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.emptyColumn,
            this.numberColumn,
            this.uidColumn,
            this.sopClassUidColumn,
            this.creationDateColumn,
            this.creationTimeColumn,
            this.sizeColumn});
			this.ContextMenuStrip = this.instanceListViewContextMenuStrip;
			this.SmallImageList = this.upDownImageList;
			this.instanceListViewContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
