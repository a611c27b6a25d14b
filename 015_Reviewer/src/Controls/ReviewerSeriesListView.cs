/*
 * A ListView of series whose visible columns the user picks from a right-click menu. Each row is
 * built by CreateListViewItem, which walks the current Columns in order and appends one cell per
 * known column, keeping the series itself in the row's Tag. Every column toggle adds or removes
 * one header and then calls refreshDisplay, which rebuilds all rows from their Tags so the cells
 * keep matching the column order. updateContextMenu derives the check marks from the columns
 * present, and AddSeries and RemoveSeries move onto the UI thread before touching Items.
 */
using System;
using System.Collections.Generic;
using System.Resources; // Required for attaching resources to the designed object
using System.Windows.Forms;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

using Reviewer.Common.IOD;
using Reviewer.Formatting;


namespace Reviewer.Controls
{
    public partial class ReviewerSeriesListView : ReviewerListView
    {

		/// <summary>
		/// Used with Invoke so AddSeries can call itself again on the UI thread; the parameter is
		/// named study but receives the series being added.
		/// </summary>
		private delegate int addSeriesDelegate(ReviewerSeries study);
		/// <summary>
		/// Used with Invoke so RemoveSeries can call itself again on the UI thread.
		/// </summary>
		private delegate void removeSeriesDelegate(ReviewerSeries series);

        /// <summary>
        /// InitializeComponent puts all fifteen designer columns in place; they are copied into
        /// masterColumnList before loadDefaultColumns cuts the visible set down to five.
        /// </summary>
        public ReviewerSeriesListView()
            : base()
        {
            // Initialize the components - hooks the designer objects into our libraries
            InitializeComponent();

			// we want to override item click events for our custom context menu
			this.autoResizeToolStripMenuItem.Click += new EventHandler(autoResizeToolStripMenuItem_Click);
			// Handlers are attached before loadDefaultColumns and updateContextMenu run, so
			// setting Checked from code in those methods already raises these CheckedChanged
			// events.
			this.defaultToolStripMenuItem.Click += new EventHandler(defaultToolStripMenuItem_Click);
			this.imagesToolStripMenuItem.CheckedChanged += new EventHandler(imagesToolStripMenuItem_CheckedChanged);
			this.seriesDescToolStripMenuItem.CheckedChanged += new EventHandler(seriesDescToolStripMenuItem_CheckedChanged);
            this.modalityToolStripMenuItem.CheckedChanged += new EventHandler(modalityToolStripMenuItem_CheckedChanged);
            this.bodyPartToolStripMenuItem.CheckedChanged += new EventHandler(bodyPartToolStripMenuItem_CheckedChanged);
            this.lateralityToolStripMenuItem.CheckedChanged += new EventHandler(lateralityToolStripMenuItem_CheckedChanged);
            this.operatorToolStripMenuItem.CheckedChanged += new EventHandler(operatorToolStripMenuItem_CheckedChanged);
            this.positionToolStripMenuItem.CheckedChanged += new EventHandler(positionToolStripMenuItem_CheckedChanged);
            this.ppsDescToolStripMenuItem.CheckedChanged += new EventHandler(ppsDescToolStripMenuItem_CheckedChanged);
            this.ppsStarDateToolStripMenuItem.CheckedChanged += new EventHandler(ppsStarDateToolStripMenuItem_CheckedChanged);
            this.ppsStartTimeToolStripMenuItem.CheckedChanged += new EventHandler(ppsStartTimeToolStripMenuItem_CheckedChanged);
			this.seriesDateToolStripMenuItem.CheckedChanged += new EventHandler(seriesDateToolStripMenuItem_CheckedChanged);
            this.seriesTimeToolStripMenuItem.CheckedChanged += new EventHandler(seriesTimeToolStripMenuItem_CheckedChanged);
            this.sizeToolStripMenuItem.CheckedChanged += new EventHandler(sizeToolStripMenuItem_CheckedChanged);
            this.seriesNumberToolStripMenuItem.CheckedChanged += new EventHandler(seriesNumberToolStripMenuItem_CheckedChanged);
            
            // Keeps the check marks in line when settings change outside this control.
            this.SettingsChanged += new ReviewerListView.SettingsChangedEventHandler(ReviewerSeriesListView_SettingsChanged);
			// Lets the zero-width empty column snap back whenever it is resized.
			this.ColumnWidthChanged += new ColumnWidthChangedEventHandler(ReviewerSeriesListView_ColumnWidthChanged);

            
			// add our default columns to the master column list
            foreach (ColumnHeader column in this.Columns)
            {
                // All fifteen headers are collected here, including the ones loadDefaultColumns is
                // about to remove.
                masterColumnList.Add(column);
            }

			// add our default configuration to the list
			loadDefaultColumns();

            // update the context menu
            updateContextMenu();
        }

		// Adds a new series to the series list
        public int AddSeries(ReviewerSeries series)
        {
			// When called from another thread, marshal the call to the UI thread
			// and wait for it to return.

            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run AddSeries and hands back its result
                // boxed as an object, hence the cast to int.
                return (int)this.Invoke(new addSeriesDelegate(AddSeries), new object[] { series });
            }

			// go through the listed items and check for duplicates
			foreach (ListViewItem item in this.Items)
			{
				// Duplicates are found with the == operator against each row's Tag; a match
				// returns the existing row's index and adds nothing.
				if ((ReviewerSeries)item.Tag == series)
				{
					// this series already exists in the display
					// do not add another
					return item.Index;
				}
            }

			// create a new listview item for the display
            ListViewItem newItem = CreateListViewItem(series);

			// add to the list
			this.Items.Add(newItem);

            // return the index of the newly added item
			return newItem.Index;
        }

        /// <summary>
        /// Removes the first row whose series has the same SeriesInstanceUID as the given one; when
        /// no row matches, nothing changes.
        /// </summary>
        public void RemoveSeries(ReviewerSeries series)
        {
			// Off the UI thread, the call is re-run on the UI thread through Invoke and this call
			// returns once that one has finished.
			if (this.InvokeRequired)
			{
				this.Invoke(new removeSeriesDelegate(RemoveSeries), new object[] { series });
				return;
			}

			// go through the listed items and look for the series we're supposed to delete
			foreach (ListViewItem item in this.Items)
			{
				// Matching here is by SeriesInstanceUID rather than the == test AddSeries uses.
				if (((ReviewerSeries)item.Tag).SeriesInstanceUID == series.SeriesInstanceUID)
				{
					// we've found our series to delete. Remove the series
					this.Items.Remove(item);
                    // Returning at once stops the loop after the first removal, so at most one row
                    // is removed.
                    return;
				}
			}
        }
        
        /// <summary>
        /// A new ListViewItem already owns its first cell, which sits under column 0; emptyColumn
        /// never leaves index 0, since it has no menu item and loadDefaultColumns adds it first.
        /// Each later column in Columns order appends exactly one cell, so cell n lines up with
        /// column n.
        /// </summary>
        private ListViewItem CreateListViewItem(ReviewerSeries series)
        {
			// The item text stays empty, which is what the hidden first column shows.
			ListViewItem newItem = new ListViewItem();
			// refreshDisplay rebuilds rows from this Tag, and AddSeries and RemoveSeries match on
			// it.
			newItem.Tag = series;

			// go through each column and add the appropriate fields
			foreach (ColumnHeader column in this.Columns)
			{
				// The cell's Tag keeps the count as a number next to its text form, so e.g. 12 is
				// stored both as "12" and as the integer 12.
				if (column == imageColumn)
				{
                    // ImageCount is called twice, once for the text and once for the Tag.
                    newItem.SubItems.Add(series.ImageCount().ToString()).Tag = series.ImageCount();
                }

				// Each GetFirst_ call takes the value to return when the attribute has none;
				// passing String.Empty leaves the cell blank.
				if (column == seriesDescColumn)
				{
					newItem.SubItems.Add(series.GetFirst_SeriesDescription(String.Empty));
                }

                if (column == seriesNumberColumn)
                {
                    newItem.SubItems.Add(series.GetFirst_SeriesNumber(String.Empty));
                }

				if (column == modalityColumn)
				{
					newItem.SubItems.Add(series.GetFirst_Modality(String.Empty));
                }

				if (column == bodyPartColumn)
				{
					newItem.SubItems.Add(series.GetFirst_BodyPartExamined(String.Empty));
                }

				if (column == lateralityColumn)
				{
					newItem.SubItems.Add(series.GetFirst_Laterality(String.Empty));
                }

				if (column == operatorColumn)
				{
                    // A new PersonName is the fallback, so the cell shows whatever an empty
                    // PersonName turns into as a string.
                    newItem.SubItems.Add(series.GetFirst_OperatorsName(new PersonName()).ToString());
                }

				if (column == patientPositionColumn)
				{
					newItem.SubItems.Add(series.GetFirst_PatientPosition(String.Empty));
                }

				if (column == ppsDescColumn)
				{
					newItem.SubItems.Add(series.GetFirst_PerformedProcedureStepDescription(String.Empty));
                }

				if (column == ppsStartDateColumn)
				{
					// Null and empty lists both give a blank cell tagged DateTime.MinValue, so
					// every date or time cell carries a DateTime Tag either way.
					if (series.PerformedProcedureStepStartDate != null && series.PerformedProcedureStepStartDate.Count > 0)
					{
						// The text uses the first entry's start formatted with the short date
						// pattern of LocalizationHelper.dtfi, while the Tag comes from
						// GetFirst_PerformedProcedureStepStartDate.
						newItem.SubItems.Add(
                            series.PerformedProcedureStepStartDate[0].Start.ToDateTime().ToString(Localization.LocalizationHelper.dtfi.ShortDatePattern)).Tag
                            = series.GetFirst_PerformedProcedureStepStartDate(new DicomDateTime()).Start.ToDateTime();
                    }
					else
					{
						// DateTime.MinValue marks a missing value in the Tag.
						newItem.SubItems.Add(String.Empty).Tag = DateTime.MinValue;
                    }
                }

				if (column == ppsStartTimeColumn)
				{
					if (series.PerformedProcedureStepStartTime != null && series.PerformedProcedureStepStartTime.Count > 0)
					{
						// The text comes from DicomFormatter.FormatTime and the Tag holds the
						// first entry's start as a DateTime.
						newItem.SubItems.Add(DicomFormatter.FormatTime(series.PerformedProcedureStepStartTime[0])).Tag = series.PerformedProcedureStepStartTime[0].Start.ToDateTime();
					}
					else
					{
						newItem.SubItems.Add(String.Empty).Tag = DateTime.MinValue;
					}
				}

				if (column == seriesDateColumn)
				{
					if (series.SeriesDate != null && series.SeriesDate.Count > 0)
					{
                        // Same pattern as the procedure step date: short date pattern for the
                        // text, the first entry's start for the Tag.
                        newItem.SubItems.Add(series.SeriesDate[0].Start.ToDateTime().ToString(Localization.LocalizationHelper.dtfi.ShortDatePattern)).Tag = series.SeriesDate[0].Start.ToDateTime();
					}
					else
                    {
						newItem.SubItems.Add(String.Empty).Tag = DateTime.MinValue;
					}
				}

				if (column == seriesTimeColumn)
				{
					if (series.SeriesTime != null && series.SeriesTime.Count > 0)
					{
						// Same pattern as the procedure step time: formatted text, DateTime Tag,
						// MinValue when missing.
						newItem.SubItems.Add(DicomFormatter.FormatTime(series.SeriesTime[0])).Tag = series.SeriesTime[0].Start.ToDateTime();
					}
					else
					{
						newItem.SubItems.Add(String.Empty).Tag = DateTime.MinValue;
					}
				}

				if (column == sizeColumn)
                {
                    // The text is GetSize formatted by StringHelper.FormatBytes with 2 passed as
                    // the second argument, and the Tag keeps the raw size.
                    newItem.SubItems.Add(StringHelper.FormatBytes(series.GetSize(), 2)).Tag = series.GetSize();
				}
			}

			// The item is not added to the list here; callers add it.
			return newItem;
        }

		// reload the default column headers
		private void loadDefaultColumns()
		{
			// Clearing drops every visible header, including any the user turned on; only the five
			// below come back.
			this.Columns.Clear();
            
            // add the blank column
            this.Columns.Add(emptyColumn);

            // add the left text column    
			this.Columns.Add(seriesNumberColumn);

			// add the image count column
			this.Columns.Add(imageColumn);
			
            // add the second text column to the end
            this.Columns.Add(seriesDescColumn);
			
			// add the third text column to the end
			this.Columns.Add(modalityColumn);

			// rebuild the rows for the restored columns
			refreshDisplay();

			// update the context menu
			updateContextMenu();
		}

		// update the context menu
		private void updateContextMenu()
		{
			// Setting Checked raises CheckedChanged, but each handler first tests
			// Columns.Contains, and because every value here is read from Columns the handlers
			// find nothing to add or remove. The autoResize and default items are not check items
			// and are left alone.
			this.imagesToolStripMenuItem.Checked = this.Columns.Contains(imageColumn);
			this.seriesDescToolStripMenuItem.Checked = this.Columns.Contains(seriesDescColumn);
			this.seriesNumberToolStripMenuItem.Checked = this.Columns.Contains(seriesNumberColumn);
			this.modalityToolStripMenuItem.Checked = this.Columns.Contains(modalityColumn);
			this.bodyPartToolStripMenuItem.Checked = this.Columns.Contains(bodyPartColumn);
			this.lateralityToolStripMenuItem.Checked = this.Columns.Contains(lateralityColumn);
			this.operatorToolStripMenuItem.Checked = this.Columns.Contains(operatorColumn);
			this.positionToolStripMenuItem.Checked = this.Columns.Contains(patientPositionColumn);
			this.ppsDescToolStripMenuItem.Checked = this.Columns.Contains(ppsDescColumn);
			this.ppsStarDateToolStripMenuItem.Checked = this.Columns.Contains(ppsStartDateColumn);
			this.ppsStartTimeToolStripMenuItem.Checked = this.Columns.Contains(ppsStartTimeColumn);
			this.seriesDateToolStripMenuItem.Checked = this.Columns.Contains(seriesDateColumn);
			this.seriesTimeToolStripMenuItem.Checked = this.Columns.Contains(seriesTimeColumn);
			this.sizeToolStripMenuItem.Checked = this.Columns.Contains(sizeColumn);
		}


		// rebuild all the listview for display
        private void refreshDisplay()
        {
			// we'll store all of our items in this array - it's easier to keep track of than accessing the tags in the listview
			List<ReviewerSeries> allSeries = new List<ReviewerSeries>();

			// go through our opened series and store them away
			foreach (ListViewItem item in this.Items)
			{
				// The series are gathered first because Items.Clear below discards the rows that
				// hold them in their Tags.
				allSeries.Add((ReviewerSeries)item.Tag);
			}

			// clear everything out
			this.Items.Clear();

			// go back through each series and rebuild the series
			foreach (ReviewerSeries series in allSeries)
			{
				// Rows are rebuilt in their old order, each through CreateListViewItem against the
				// current column set.
				this.Items.Add(CreateListViewItem(series));
			}
		}

        // Make sure an invisible column is never sizeable
        void ReviewerSeriesListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
			// The test compares header text, so any column whose Text equals the empty column's
			// also counts as a match. Setting the width to 0 raises this event again, but the
			// Width != 0 test then stops it repeating.
			if (this.Columns[e.ColumnIndex].Text == emptyColumn.Text && emptyColumn.Width != 0)
            {
                // The empty column is therefore held at zero width, which keeps the item's own
                // first cell out of view.
                emptyColumn.Width = 0;
            }
        }

        // update the context menu in case the series settings have been changed elsewhere
        void ReviewerSeriesListView_SettingsChanged()
        {
            // Only the check marks are refreshed; columns and rows stay as they are.
            updateContextMenu();
        }

        // auto resize the column to the item's width
        private void autoResizeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // With rows present, columns fit their content; with no rows, they fit the header
            // text. Any width given to the empty column is set back to 0 by the width-changed
            // handler.
            if (this.Items.Count > 0)
            {
                // Sizing runs over every visible column, not just the one under the mouse.
                this.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            else
            {
                // With no rows there is no content to measure, so the header text sets the widths.
                this.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

		/// <summary>
		/// Restores the five default columns, rebuilds the rows, then sizes them as autoResize
		/// would.
		/// </summary>
		private void defaultToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Running the defaults first means the resize measures the rebuilt rows.
			loadDefaultColumns();
			// The menu item's sender and event args are passed on unchanged.
			autoResizeToolStripMenuItem_Click(sender, e);
		}

		#region check menu change

		// handles modality changes
		private void modalityToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each toggle below follows one pattern: the new column goes at the right end,
			// UpdateColumnWidth is called for it, and the rows are rebuilt because existing rows
			// have one cell per old column.
			if (this.modalityToolStripMenuItem.Checked)
			{
				// The Contains guard makes the handler do nothing when Checked was set by
				// updateContextMenu to match a column already present.
				if (!this.Columns.Contains(this.modalityColumn))
				{
					this.Columns.Add(modalityColumn);
					this.UpdateColumnWidth(modalityColumn);
					refreshDisplay();
				}
			}
			else
			{
				// Clearing the check removes the column only if it is present, so a repeated
				// uncheck does nothing.
				if (this.Columns.Contains(this.modalityColumn))
				{
					// Removing a column also rebuilds the rows.
					this.Columns.Remove(modalityColumn);
					refreshDisplay();
				}
			}
		}

		// handles series description changes
		private void seriesDescToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same add and remove pattern as modality, for the series description column.
			if (this.seriesDescToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.seriesDescColumn))
				{
					this.Columns.Add(this.seriesDescColumn);
					this.UpdateColumnWidth(seriesDescColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.seriesDescColumn))
				{
					this.Columns.Remove(this.seriesDescColumn);
					refreshDisplay();
				}
			}

		}

		// handles image count column changes
		private void imagesToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same pattern, for the image count column.
			if (this.imagesToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.imageColumn))
				{
					this.Columns.Add(this.imageColumn);
					this.UpdateColumnWidth(imageColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.imageColumn))
				{	
					this.Columns.Remove(this.imageColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the series time column.
		/// </summary>
		private void seriesTimeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.seriesTimeToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.seriesTimeColumn))
				{
					this.Columns.Add(this.seriesTimeColumn);
					this.UpdateColumnWidth(seriesTimeColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.seriesTimeColumn))
				{
					this.Columns.Remove(this.seriesTimeColumn);
					refreshDisplay();
				}
			}

		}

		/// <summary>
		/// Same pattern, for the series date column.
		/// </summary>
		private void seriesDateToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.seriesDateToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.seriesDateColumn))
				{
					this.Columns.Add(this.seriesDateColumn);
					this.UpdateColumnWidth(seriesDateColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.seriesDateColumn))
				{
					this.Columns.Remove(this.seriesDateColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the procedure step start time column.
		/// </summary>
		private void ppsStartTimeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ppsStartTimeToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.ppsStartTimeColumn))
				{
					this.Columns.Add(this.ppsStartTimeColumn);
					this.UpdateColumnWidth(ppsStartTimeColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.ppsStartTimeColumn))
				{
					this.Columns.Remove(this.ppsStartTimeColumn);
					refreshDisplay();
				}
			}

		}

		/// <summary>
		/// Handles ppsStarDateToolStripMenuItem, which drives ppsStartDateColumn; same add and
		/// remove pattern.
		/// </summary>
		private void ppsStarDateToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ppsStarDateToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.ppsStartDateColumn))
				{
					this.Columns.Add(this.ppsStartDateColumn);
					this.UpdateColumnWidth(ppsStartDateColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.ppsStartDateColumn))
				{
					this.Columns.Remove(this.ppsStartDateColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the procedure step description column.
		/// </summary>
		private void ppsDescToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ppsDescToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.ppsDescColumn))
				{
					this.Columns.Add(this.ppsDescColumn);
					this.UpdateColumnWidth(ppsDescColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.ppsDescColumn))
				{
					this.Columns.Remove(this.ppsDescColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Handles positionToolStripMenuItem, which drives patientPositionColumn; same add and
		/// remove pattern.
		/// </summary>
		private void positionToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.positionToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.patientPositionColumn))
				{
					this.Columns.Add(this.patientPositionColumn);
					this.UpdateColumnWidth(patientPositionColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.patientPositionColumn))
				{
					this.Columns.Remove(this.patientPositionColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the operator column.
		/// </summary>
		private void operatorToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.operatorToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.operatorColumn))
				{
					this.Columns.Add(this.operatorColumn);
					this.UpdateColumnWidth(operatorColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.operatorColumn))
				{
					this.Columns.Remove(this.operatorColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the laterality column.
		/// </summary>
		private void lateralityToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.lateralityToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.lateralityColumn))
				{
					this.Columns.Add(this.lateralityColumn);
					this.UpdateColumnWidth(lateralityColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.lateralityColumn))
				{
					this.Columns.Remove(this.lateralityColumn);
					refreshDisplay();
				}
			}
		}

		/// <summary>
		/// Same pattern, for the body part column.
		/// </summary>
		private void bodyPartToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.bodyPartToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.bodyPartColumn))
				{
					this.Columns.Add(this.bodyPartColumn);
					this.UpdateColumnWidth(bodyPartColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.bodyPartColumn))
				{
					this.Columns.Remove(this.bodyPartColumn);
					refreshDisplay();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, for the size column.
		/// </summary>
		private void sizeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.sizeToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.sizeColumn))
				{
					this.Columns.Add(this.sizeColumn);
					this.UpdateColumnWidth(sizeColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.sizeColumn))
				{
					this.Columns.Remove(this.sizeColumn);
					refreshDisplay();
				}
			}
		}


		/// <summary>
		/// Same pattern, for the series number column, which loadDefaultColumns normally places
		/// second rather than at the end.
		/// </summary>
		private void seriesNumberToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.seriesNumberToolStripMenuItem.Checked)
			{
				if (!this.Columns.Contains(this.seriesNumberColumn))
				{
					this.Columns.Add(this.seriesNumberColumn);
					this.UpdateColumnWidth(seriesNumberColumn);
					refreshDisplay();
				}
			}
			else
			{
				if (this.Columns.Contains(this.seriesNumberColumn))
				{
					this.Columns.Remove(this.seriesNumberColumn);
					refreshDisplay();
				}
			}
		}

		#endregion

	}
}
