/*
 * Shows one row per DICOM study sequence, with a user-chosen set of patient and study columns.
 * AddSequence is the entry point; CreateListViewItem reads the patient and general study modules
 * from the sequence kept in each row's Tag and adds one sub-item per column in Columns order. The
 * context menu's check marks mirror which columns are present: toggling a mark adds or removes a
 * column and refreshDisplay rebuilds every row from the stored sequences, while updateContextMenu
 * pushes the column state back into the marks. loadDefaultColumns puts a hidden column at index 0,
 * under the item's own empty text, and no toggle moves it.
 */
namespace Reviewer.Controls
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Reviewer.Formatting;
	using Reviewer.Localization;
	using System.Collections.Generic;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD.Module;

	public partial class DicomStudyListView : ReviewerListView
	{
		/// <summary>
		/// Holds the context menu and image list; the Dispose method in the designer half releases
		/// it.
		/// </summary>
		private IContainer components;
		private ContextMenuStrip studyListViewContextMenuStrip;
		private ToolStripMenuItem patientNameStripMenuItem;
		private ToolStripMenuItem patientDOBToolStripMenuItem;
		private ToolStripMenuItem autoSizeToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem patientIdToolStripMenuItem;
		private ToolStripMenuItem studyIdToolStripMenuItem;
		private ToolStripMenuItem studyDescToolStripMenuItem;
		private ToolStripMenuItem studyDateToolStripMenuItem;
		private ToolStripMenuItem accessionToolStripMenuItem;
		private ToolStripMenuItem studyTimeToolStripMenuItem;
		private ToolStripMenuItem referingPhystoolStripMenuItem;
		private ToolStripMenuItem defaultToolStripMenuItem;
		private ToolStripMenuItem patientSexToolStripMenuItem;
		/// <summary>
		/// Carries no data: CreateListViewItem adds no sub-item for it, so it lines up with the
		/// item's own empty text, and the width handler pins it to zero.
		/// </summary>
		private ColumnHeader emptyColumn;
		private ColumnHeader patientNameColumn;
		private ColumnHeader patientBirthdateColumn;
		private ColumnHeader patientIdColumn;
		private ColumnHeader patientSexColumn;
		private ColumnHeader studyDateColumn;
		private ColumnHeader studyDescriptionColumn;
		private ColumnHeader studyIdColumn;
		private ColumnHeader accessionNumberColumn;
		private ColumnHeader referringPhysColumn;
		private ColumnHeader studyTimeColumn;
		/// <summary>
		/// Assigned as SmallImageList, with two images keyed sort_down.png and sort_up.png at
		/// indexes 0 and 1; protected, so derived views can reach it.
		/// </summary>
		protected ImageList upDownImageList;

		public DicomStudyListView()
		{
			InitializeComponent();

			// Handlers are wired before loadDefaultColumns, so the Checked changes made by
			// updateContextMenu reach them; their Contains guards turn those calls into no-ops.
			this.patientNameStripMenuItem.CheckedChanged += new EventHandler(this.patientNameStripMenuItem_CheckedChanged);
			this.patientDOBToolStripMenuItem.CheckedChanged += new EventHandler(this.patientDOBToolStripMenuItem_CheckedChanged);
			this.patientIdToolStripMenuItem.CheckedChanged += new EventHandler(this.patientIdToolStripMenuItem_CheckedChanged);
			this.patientSexToolStripMenuItem.CheckedChanged += new EventHandler(this.patientSexToolStripMenuItem_CheckedChanged);
			this.studyDateToolStripMenuItem.CheckedChanged += new EventHandler(this.studyDateToolStripMenuItem_CheckedChanged);
			this.studyDescToolStripMenuItem.CheckedChanged += new EventHandler(this.studyDescToolStripMenuItem_CheckedChanged);
			this.studyIdToolStripMenuItem.CheckedChanged += new EventHandler(this.studyIdToolStripMenuItem_CheckedChanged);
			this.accessionToolStripMenuItem.CheckedChanged += new EventHandler(this.accessionToolStripMenuItem_CheckedChanged);
			this.referingPhystoolStripMenuItem.CheckedChanged += new EventHandler(this.referingPhystoolStripMenuItem_CheckedChanged);
			this.studyTimeToolStripMenuItem.CheckedChanged += new EventHandler(this.studyTimeToolStripMenuItem_CheckedChanged);
			this.autoSizeToolStripMenuItem.Click += new EventHandler(this.autoSizeToolStripMenuItem_Click);
			this.defaultToolStripMenuItem.Click += new EventHandler(this.defaultToolStripMenuItem_Click);
			this.SettingsChanged += new SettingsChangedEventHandler(this.DicomStudyListView_SettingsChanged);
			this.ColumnWidthChanged += new ColumnWidthChangedEventHandler(this.DicomStudyListView_ColumnWidthChanged);
			
			// Copies all eleven designer columns, including those left out of the defaults, into
			// masterColumnList before loadDefaultColumns clears Columns.
			foreach (ColumnHeader ch in Columns)
			{
				this.masterColumnList.Add(ch);
			}
			
			this.loadDefaultColumns();
			// Repeats the sync already done at the end of loadDefaultColumns; with the columns
			// unchanged it sets no new check state.
			this.updateContextMenu();
		}

        /// <summary>
        /// Sub-items are positional: one is appended per column in Columns collection order, so
        /// sub-item i belongs to column i. Columns are matched by reference, so a column with no
        /// branch below would get no sub-item and shift every later value one column left.
        /// </summary>
        protected ListViewItem CreateListViewItem(Sequence sequence)
        {
            var lvi = new ListViewItem();
            // AddSequence and refreshDisplay read this Tag back with a cast to Sequence, so every
            // item in the list must carry one.
            lvi.Tag = sequence;
            var pm = new CPatientModule();
            var gsm = new CGeneralStudyModule();

            // Both modules are filled from the same sequence before any column is visited.
            pm.Read(sequence);
            gsm.Read(sequence);

            foreach (ColumnHeader ch in this.Columns)
            {
                if (ch == this.patientNameColumn)
                {
                    if (!(pm.PatientsName is null) && pm.PatientsName.Count > 0)
                        lvi.SubItems.Add(DicomFormatter.LastFirstMiddleNameFormat(pm.PatientsName[0]));
                    else
                        lvi.SubItems.Add(string.Empty);
                }
                if (ch == this.patientBirthdateColumn)
                {
                    // The text uses the short date pattern while Tag keeps the DateTime itself; a
                    // missing date gets DateTime.MinValue, which orders before any real date.
                    if (!(pm.PatientsBirthDate is null) && pm.PatientsBirthDate.Count > 0)
                        lvi.SubItems.Add(pm.PatientsBirthDate[0].Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern)).Tag = pm.PatientsBirthDate[0].Start.ToDateTime();
					else
                        lvi.SubItems.Add(string.Empty).Tag = DateTime.MinValue;
                }
                if (ch == this.patientIdColumn)
                {
                    if (!(pm.PatientID is null) && pm.PatientID.Count > 0)
                        lvi.SubItems.Add(pm.GetFirst_PatientID(string.Empty));
                    else
                        lvi.SubItems.Add(string.Empty);
                }
                if (ch == this.patientSexColumn)
                {
                    if (!(pm.PatientID is null))
                        lvi.SubItems.Add(pm.GetFirst_PatientsSex(string.Empty));
                    else
                        lvi.SubItems.Add(string.Empty);
                }
                // Same text-plus-DateTime-Tag pairing as the birth date, with MinValue when no
                // study date is present.
                if (ch == this.studyDateColumn)
                {
                    if (!(gsm.StudyDate is null) && gsm.StudyDate.Count > 0)
                        lvi.SubItems.Add(gsm.StudyDate[0].Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern)).Tag = gsm.StudyDate[0].Start.ToDateTime();
					else
                        lvi.SubItems.Add(string.Empty).Tag = DateTime.MinValue;
                }
                if (ch == this.studyDescriptionColumn)
                {
                    // These GetFirst_ helpers receive string.Empty as the fallback argument, so
                    // the three columns have no separate null or count check.
                    lvi.SubItems.Add(gsm.GetFirst_StudyDescription(string.Empty));
                }
                if (ch == this.studyIdColumn)
                {
                    lvi.SubItems.Add(gsm.GetFirst_StudyID(string.Empty));
                }
                if (ch == this.accessionNumberColumn)
                {
                    lvi.SubItems.Add(gsm.GetFirst_AccessionNumber(string.Empty));
                }
                if (ch == this.referringPhysColumn)
                {
                    // A blank PersonName is the fallback, so the formatter is given a name object
                    // even when no referring physician is recorded.
                    lvi.SubItems.Add(DicomFormatter.LastFirstMiddleNameFormat(gsm.GetFirst_ReferringPhysiciansName(new PersonName())));
                }
                if (ch == this.studyTimeColumn)
                {
                    // The text comes from DicomFormatter.FormatTime, but the Tag is the range
                    // start as a DateTime, as for the date columns.
                    if (!(gsm.StudyTime is null) && gsm.StudyTime.Count > 0)
						lvi.SubItems.Add(DicomFormatter.FormatTime(gsm.StudyTime[0])).Tag = gsm.StudyTime[0].Start.ToDateTime();
                    else
						lvi.SubItems.Add(string.Empty).Tag = DateTime.MinValue;
                }
            }
            return lvi;
        }

		/// <summary>
		/// Returns the row index of s, adding a row only when no existing item's Tag equals s under
		/// ==. The scan is linear, so adding n new sequences one by one costs n(n-1)/2 comparisons;
		/// 100 new sequences take 4,950 checks.
		/// </summary>
		public int AddSequence(Sequence s)
		{
            foreach (ListViewItem item in Items)
            {
                if ((Sequence)item.Tag == s)
                {
                    return item.Index;
                }
            }
            var lvi = CreateListViewItem(s);
            Items.Add(lvi);
            // The index is read back with IndexOf rather than taken as Count - 1, which also holds
            // if the list places the item somewhere other than the end.
            return Items.IndexOf(lvi);
        }

		/// <summary>
		/// Resets Columns to eight: the hidden column, patient ID, name, birth date, sex, study
		/// date, description and accession number; study ID, study time and referring physician are
		/// dropped. Rows are not rebuilt here, so the Default menu item follows with
		/// refreshDisplay.
		/// </summary>
		private void loadDefaultColumns()
		{
			Columns.Clear();
			Columns.Add(this.emptyColumn);
			Columns.Add(this.patientIdColumn);
			Columns.Add(this.patientNameColumn);
			Columns.Add(this.patientBirthdateColumn);
			Columns.Add(this.patientSexColumn);
			Columns.Add(this.studyDateColumn);
			Columns.Add(this.studyDescriptionColumn);
			Columns.Add(this.accessionNumberColumn);
			this.updateContextMenu();
		}

		/// <summary>
		/// Each assignment can raise CheckedChanged; because the value always equals the column's
		/// presence, the toggle handlers' Contains guards find nothing to add or remove.
		/// </summary>
		private void updateContextMenu()
		{
			this.patientNameStripMenuItem.Checked = Columns.Contains(this.patientNameColumn);
			this.patientDOBToolStripMenuItem.Checked = Columns.Contains(this.patientBirthdateColumn);
			this.patientIdToolStripMenuItem.Checked = Columns.Contains(this.patientIdColumn);
			this.patientSexToolStripMenuItem.Checked = Columns.Contains(this.patientSexColumn);
			this.studyDateToolStripMenuItem.Checked = Columns.Contains(this.studyDateColumn);
			this.studyDescToolStripMenuItem.Checked = Columns.Contains(this.studyDescriptionColumn);
			this.studyIdToolStripMenuItem.Checked = Columns.Contains(this.studyIdColumn);
			this.accessionToolStripMenuItem.Checked = Columns.Contains(this.accessionNumberColumn);
			this.referingPhystoolStripMenuItem.Checked = Columns.Contains(this.referringPhysColumn);
			this.studyTimeToolStripMenuItem.Checked = Columns.Contains(this.studyTimeColumn);
		}

		/// <summary>
		/// Rebuilds every row from its Tag so sub-items match the current column set. The old items
		/// are discarded and new ones re-added in their previous order, so selection on the old
		/// items is lost.
		/// </summary>
		private void refreshDisplay()
		{
			List<Sequence> sl = new List<Sequence>();
			foreach (ListViewItem item in Items)
			{
				sl.Add((Sequence)item.Tag);
			}
			Items.Clear();
			foreach (Sequence s in sl)
			{
				Items.Add(this.CreateListViewItem(s));
			}
		}

		/// <summary>
		/// A width change on any column whose text equals the hidden column's text snaps the hidden
		/// column back to zero. Setting Width raises this event again, but the Width != 0 test ends
		/// that second call.
		/// </summary>
		private void DicomStudyListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			//Always invisible the emptyColumn
			if (Columns[e.ColumnIndex].Text == this.emptyColumn.Text && this.emptyColumn.Width != 0)
			{
				this.emptyColumn.Width = 0;
			}
		}

		/// <summary>
		/// Re-derives the check marks from the columns present whenever settings change.
		/// </summary>
		private void DicomStudyListView_SettingsChanged()
		{
			this.updateContextMenu();
		}

		/// <summary>
		/// With no rows there is no content to measure, so columns are sized to their header text
		/// instead.
		/// </summary>
		private void autoSizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.Items.Count > 0)
				this.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			else 
				this.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		/// <summary>
		/// Rows are rebuilt before auto-sizing so content widths are measured on sub-items that
		/// match the default columns.
		/// </summary>
		void defaultToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.loadDefaultColumns();
			refreshDisplay();
			this.autoSizeToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// All column toggles below share one pattern: on check, add the column if absent, rebuild
		/// rows so they gain the new sub-item, then set its width. On uncheck, remove it if
		/// present and rebuild the rows, so later columns keep their own values.
		/// </summary>
		private void accessionToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.accessionToolStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.accessionNumberColumn))
				{
					// Columns.Add appends, so a column turned back on lands after all current
					// columns, not at its default position.
					Columns.Add(this.accessionNumberColumn);
					refreshDisplay();
					this.UpdateColumnWidth(this.accessionNumberColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.accessionNumberColumn))
				{
					// Removing shifts later columns down one index; without the rebuild, rows
					// would still hold the removed column's sub-item in that slot.
					Columns.Remove(this.accessionNumberColumn);
					refreshDisplay();
				}
			}
		}

		private void studyIdToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.studyIdToolStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.studyIdColumn))
				{
					// Study ID is outside the defaults, so on a fresh view this add branch is the
					// one taken first.
					Columns.Add(this.studyIdColumn);
					refreshDisplay();
					this.UpdateColumnWidth(this.studyIdColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.studyIdColumn))
				{
					Columns.Remove(this.studyIdColumn);
					refreshDisplay();
				}
			}
		}

		private void studyDescToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.studyDescToolStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.studyDescriptionColumn))
				{
					Columns.Add(this.studyDescriptionColumn);
					refreshDisplay();
					this.UpdateColumnWidth(this.studyDescriptionColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.studyDescriptionColumn))
				{
					Columns.Remove(this.studyDescriptionColumn);
					refreshDisplay();
				}
			}
		}

		private void studyDateToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.studyDateToolStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.studyDateColumn))
				{
					Columns.Add(this.studyDateColumn);
					// The rebuild restores the study date sub-item together with its DateTime Tag.
					refreshDisplay();
					this.UpdateColumnWidth(this.studyDateColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.studyDateColumn))
				{
					Columns.Remove(this.studyDateColumn);
					refreshDisplay();
				}
			}
		}

		private void patientIdToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.patientIdToolStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.patientIdColumn))
				{
					Columns.Add(this.patientIdColumn);
					refreshDisplay();
					this.UpdateColumnWidth(this.patientIdColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.patientIdColumn))
				{
					Columns.Remove(this.patientIdColumn);
					refreshDisplay();
				}
			}
		}

		private void patientSexToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.patientSexToolStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.patientSexColumn))
				{
					Columns.Add(this.patientSexColumn);
					refreshDisplay();
					this.UpdateColumnWidth(this.patientSexColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.patientSexColumn))
				{
					Columns.Remove(this.patientSexColumn);
					refreshDisplay();
				}
			}
		}

		private void patientNameStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.patientNameStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.patientNameColumn))
				{
					Columns.Add(this.patientNameColumn);
					refreshDisplay();
					this.UpdateColumnWidth(this.patientNameColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.patientNameColumn))
				{
					Columns.Remove(this.patientNameColumn);
					refreshDisplay();
				}
			}
		}

		private void patientDOBToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.patientDOBToolStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.patientBirthdateColumn))
				{
					Columns.Add(this.patientBirthdateColumn);
					refreshDisplay();
					this.UpdateColumnWidth(this.patientBirthdateColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.patientBirthdateColumn))
				{
					// The rebuild also drops the birth date sub-item and its DateTime Tag from
					// every row.
					Columns.Remove(this.patientBirthdateColumn);
					refreshDisplay();
				}
			}
		}

		private void studyTimeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.studyTimeToolStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.studyTimeColumn))
				{
					Columns.Add(this.studyTimeColumn);
					refreshDisplay();
					// Study time is outside the defaults, so the Default menu item removes it
					// again.
					this.UpdateColumnWidth(this.studyTimeColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.studyTimeColumn))
				{
					Columns.Remove(this.studyTimeColumn);
					refreshDisplay();
				}
			}
		}

		private void referingPhystoolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (this.referingPhystoolStripMenuItem.Checked)
			{
				if (! Columns.Contains(this.referringPhysColumn))
				{
					Columns.Add(this.referringPhysColumn);
					refreshDisplay();
					// Referring physician is outside the defaults, so the Default menu item
					// removes it again.
					this.UpdateColumnWidth(this.referringPhysColumn);
				}
			}
			else
			{
				if (Columns.Contains(this.referringPhysColumn))
				{
					Columns.Remove(this.referringPhysColumn);
					refreshDisplay();
				}
			}
		}
	}
}
