/*
 * Base list view that adds click-to-sort through ReviewerListViewColumnSorter and can save and
 * restore the visible column layout as ListViewSettings. Restored columns are matched by header
 * text against masterColumnList, which subclasses fill. When the list has no rows, EmptyMsg is
 * drawn centred near the top. The EmptyMsg setter, the Resize handler and WndProc share the
 * invalidateForEmptyMessage flag to repaint at the right times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Reviewer.Controls
{
	public class ReviewerListView : ListView
	{
		#region Subtypes
		#region Event Handler
		protected delegate void SettingsChangedEventHandler();
		protected event SettingsChangedEventHandler SettingsChanged;
		#endregion
		#endregion

		#region Member Variables
		/// <summary>
		/// Installed as ListViewItemSorter, so Sort() uses it. OnColumnClick updates its SortColumn
		/// and Order.
		/// </summary>
		private ReviewerListViewColumnSorter lvColumnSorter;
		/// <summary>
		/// Every column the view can show, including hidden ones. ApplySettings can add only
		/// columns found here.
		/// </summary>
		protected List<ColumnHeader> masterColumnList;
		private IContainer components;
		private bool invalidateForEmptyMessage = true;
		private string _emptyMsg = string.Empty;
		#endregion
		
		#region Constants
		/// <summary>
		/// Image indexes for column headers, where -1 clears the sort arrow.
		/// </summary>
		protected const int NoImageIndex = -1;
		protected const int UpImageIndex = 0;
		protected const int DownImageIndex = 1;
		#endregion

		#region Properties
		/// <summary>
		/// If you set this property, then empty message is invalidated
		/// so that an invalidate process is triggered after the drawings
		/// </summary>
		public string EmptyMsg
		{
			get { return _emptyMsg; }
			// DoEvents processes pending messages, so the new message is painted before the setter
			// returns.
			set { _emptyMsg = value; invalidateForEmptyMessage = true; this.Invalidate(); Application.DoEvents(); }
		}
		#endregion

		public ReviewerListView()
		{
			lvColumnSorter = new ReviewerListViewColumnSorter();
			this.ListViewItemSorter = lvColumnSorter;
			this.masterColumnList = new List<ColumnHeader>();
			this.Resize += new EventHandler(ReviewerListView_Resize);
		}

		#region Method:ApplySettings(ListViewSettings):void
		/// <summary>
		/// Throws on null. Otherwise it clears Columns and re-adds master columns whose Text
		/// matches each setting, in the order given by sorting ColumnSettings in place. Settings
		/// that match no master column are skipped. The finally block ensures EndUpdate runs even
		/// if adding a column throws.
		/// </summary>
		public void ApplySettings(ListViewSettings settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			this.BeginUpdate();
			try
			{
				this.Columns.Clear();

				settings.ColumnSettings.Sort();
				foreach (ListViewColumnSetting column in settings.ColumnSettings)
				{
					// find the matching column in the master list
					foreach (ColumnHeader lvColumn in masterColumnList)
					{
						if (column.HeaderText == lvColumn.Text)
						{
							this.Columns.Add(lvColumn);
							if (!string.IsNullOrEmpty(lvColumn.Text))
							{
								lvColumn.Width = column.Width; 
							}
							else
							{
								// A column with empty header text is always restored with width 0,
								// whatever width was saved.
								lvColumn.Width = 0; // empty column
							}
						}
					}
				}
				OnSettingsChanged();
			}
			finally
			{
				this.EndUpdate();
			}
		}
		#endregion

		#region Method:ListViewSettings GetSettings()
		/// <summary>
		/// Records text, width and DisplayIndex of the visible columns only. Applying the result
		/// later therefore hides any column not visible now.
		/// </summary>
		public ListViewSettings GetSettings()
		{
			// save out selected settings
			ListViewSettings lvSettings = new ListViewSettings();

			foreach (ColumnHeader column in this.Columns)
			{
				ListViewColumnSetting columnSetting = new ListViewColumnSetting(column.Text, column.Width, column.DisplayIndex);
				lvSettings.ColumnSettings.Add(columnSetting);
			}
			return lvSettings;
		}
		#endregion



		#region Method:OnSettingsChanged():void
		protected void OnSettingsChanged()
		{
			if (SettingsChanged != null)
			{
				SettingsChanged();
			}
		}
		#endregion



		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);

			// Clicking the sorted column again flips its order. A different column becomes the
			// sort column, starting ascending.
			if (e.Column == lvColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (lvColumnSorter.Order == SortOrder.Ascending)
				{
					lvColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvColumnSorter.SortColumn = e.Column;
				lvColumnSorter.Order = SortOrder.Ascending;
			}

			this.BeginUpdate();
			try
			{
				// Each column is removed and reinserted at the same index to clear its header
				// image. Its width is saved first and restored afterwards.
				for (int i = 0; i < this.Columns.Count; i++)
				{
					ColumnHeader column = this.Columns[i];
					int width = column.Width;
					column.ImageIndex = NoImageIndex;
					this.Columns.RemoveAt(i);
					this.Columns.Insert(i, column);
					column.Width = width;
				}
			}
			finally
			{
				this.EndUpdate();
			}

			ColumnHeader clickedColumn = this.Columns[e.Column];
			// The arrow is set only when the column has an ImageList, then the rows are re-sorted.
			if ((clickedColumn != null) && (clickedColumn.ImageList != null))
			{
				if (lvColumnSorter.Order == SortOrder.Ascending)
				{
					clickedColumn.ImageIndex = UpImageIndex;
				}
				else
				{
					clickedColumn.ImageIndex = DownImageIndex;
				}
			}
			Sort();
		}

		/// <summary>
		/// Widths fit content when there are rows, and fit the header otherwise. With four columns
		/// and this column at index 3, index 2 is resized and then index 3. A column not in Columns
		/// gets index -1, which fails both conditions, so nothing happens.
		/// </summary>
		protected void UpdateColumnWidth(ColumnHeader column)
		{
			int index = this.Columns.IndexOf(column);

			// we must adjust the width of the second to last column
			if (this.Columns.IndexOf(column) + 1 == this.Columns.Count  && this.Columns.Count > 1)
			{
				if (this.Items.Count > 0)
				{
					this.AutoResizeColumn(index-1,ColumnHeaderAutoResizeStyle.ColumnContent);
				}
				else
				{
					// make the column fit the header (no data to base column width
					this.AutoResizeColumn(index - 1, ColumnHeaderAutoResizeStyle.HeaderSize);
				}
			}

			if (index > -1)
			{
				if (this.Items.Count > 0)
				{
					this.AutoResizeColumn(index, ColumnHeaderAutoResizeStyle.ColumnContent);
				}
				else
				{
					// make the column fit the header (no data to base column width
					this.AutoResizeColumn(index, ColumnHeaderAutoResizeStyle.HeaderSize);
				}
			}
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);

			// Trap WM_ERASEBKGND messages.
			if (m.Msg == 0x0014)
			{
				// With no rows, the message is centred horizontally at y = 30. For example, a
				// width of 300 and text 100 wide gives x = 100.
				if (this.Items.Count == 0)
				{
					invalidateForEmptyMessage = true;

					Graphics graph = CreateGraphics();
					int start = 0;

					start = this.Width;
					start = start - graph.MeasureString(EmptyMsg, this.Font).ToSize().Width;
					start = start / 2;
					graph.DrawString(EmptyMsg, this.Font, SystemBrushes.ControlText, start, 30);
					graph.Dispose();
				}
				else if (invalidateForEmptyMessage)
				{
					this.Invalidate();
					invalidateForEmptyMessage = false;
				}
			}

			// to override any resizing garbage...
			if(m.Msg == 0x101f)
			{
				this.Invalidate();
			}
		}

		#region EventHandler
		/// <summary>
		/// Let's always override the empty message after a resize
		/// </summary>
		private void ReviewerListView_Resize(object sender, System.EventArgs e)
		{
			// Repaints after a resize only while the flag is set, so the centred message moves
			// with the new width.
			if (invalidateForEmptyMessage)
			{
				this.Invalidate();
			}
		}
		#endregion

		/// <summary>
		/// Disposes components when called from Dispose() and then the ListView itself.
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
			base.Dispose( disposing );
		}
	}
}
