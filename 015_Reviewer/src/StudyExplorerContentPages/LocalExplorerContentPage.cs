/*
 * Shows the studies held in the local data store and lets the user search, view, delete, import,
 * export and rebuild them from a toolbar. A search clears the result panel, sets querying and
 * starts an asynchronous BeginGetStudies. Its callback runs off the UI thread, records error state
 * in shared fields and posts loadStudies and updateStudyDisplay back through BeginInvoke. Deletes
 * run a deleter's Run through delegate BeginInvoke, and their callbacks post list updates the same
 * way. Panel settings are saved under two keys when the handle is destroyed and restored in the
 * Load handler.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IO;
using Reviewer.Common.IOD;
using Reviewer.Common.Storage;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Reviewer.Controls;
using Reviewer.Formatting;
using Reviewer.Importers;
using Reviewer.Localization;
using Reviewer.Queue;

#endregion

namespace Reviewer.StudyExplorerContentPages
{
	/// <summary>
	/// Hosted by a StudyExplorerForm, which receives the user's view selection from doView.
	/// </summary>
	public class LocalExplorerContentPage : UserControl
	{
		#region Private Constants

		/// <summary>
		/// Keys for the result panel and search panel settings. They are written in
		/// OnHandleDestroyed and read in the Load handler, so settings saved under an old key are
		/// not found if a key changes.
		/// </summary>
		private const string DicomSearchResultPanelKey = "loc-dsrp";
		private const string DicomSearchPanelKey       = "loc-dsp";

		#endregion

		#region Private Fields

		/// <summary>
		/// Set by getStudiesCallback on the thread that completes the query and read on the UI
		/// thread by updateStudyDisplay and updateSeriesDisplay. While true, those methods show
		/// errorMessage instead of counts.
		/// </summary>
		private bool					error         = false;
		private bool					_allowDelete;
		private bool					_allowDirectoryBrowse;
		private bool					_allowImport;
		/// <summary>
		/// Matches loadStudies so the result list can be passed through Control.BeginInvoke from
		/// the query callback.
		/// </summary>
		private delegate void			loadStudiesDelegate(List<ReviewerStudy> studies);
		/// <summary>
		/// True from doSearch until getStudiesCallback runs. Meanwhile the search button stays
		/// disabled and the display methods skip their count updates.
		/// </summary>
		private bool					querying      = false;
		private string					errorMessage  = String.Empty;
		/// <summary>
		/// Re-read from StorageManager whenever the directory configuration changes. When it is
		/// null, doSearch reports an invalid database path.
		/// </summary>
		private IDataStore			_store        = null;
		private StudyExplorerForm	_parent       = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip localExplorerStatusStrip;
		private System.Windows.Forms.ToolStripStatusLabel statusToolStripStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel countToolStripStatusLabel;
		private Reviewer.Controls.ReviewerToolStrip studyReviewerToolStrip;
		private Reviewer.Controls.ReviewerToolStripButton searchReviewerToolStripButton;
		private Reviewer.Controls.ReviewerToolStripSeperator studyReviewerToolStripSeperator1;
		private Reviewer.Controls.ReviewerToolStripButton viewReviewerToolStripButton;
		private Reviewer.Controls.ReviewerToolStripButton deleteReviewerToolStripButton;
		private Reviewer.Controls.ReviewerToolStripButton rebuildReviewerToolStripButton;
		private Reviewer.Controls.ReviewerToolStripSeperator studyReviewerToolStripSeperator2;
		private Reviewer.Controls.ReviewerToolStripSeperator studyReviewerToolStripSeperator3;
		private Reviewer.Controls.ReviewerToolStripButton exportReviewerToolStripButton;
		private Reviewer.Controls.ReviewerToolStripButton importReviewerToolStripButton;
		private Reviewer.Controls.DicomSearchResultPanel  mainDicomSearchResultPanel;
		private Reviewer.Controls.CollapsiblePanel  searchOptionsCollapsiblePanel;
		private Reviewer.Controls.DicomSearchPanel mainDicomSearchPanel;

		#endregion

		#region Public Properties

		public bool AllowDirectoryBrowse
		{
			set { _allowDirectoryBrowse = value; }
			get { return _allowDirectoryBrowse; }
		}

		/// <summary>
		/// Also shows or hides the import button, but updateButtons sets that visibility again from
		/// activation features, so whichever runs last decides.
		/// </summary>
		public bool AllowImport
		{
			set
			{
				_allowImport = value;
				setAllowDicomize(value);
			}
			get { return _allowImport; }
		}

		/// <summary>
		/// Only the delete button's visibility is set here; updateButtons separately controls
		/// whether it is enabled.
		/// </summary>
		public bool AllowDelete
		{
			set
			{
				_allowDelete = value;
				setAllowDelete(value);
			}
			get { return _allowDelete; }
		}

		#endregion

		#region Construction And Destruction

		/// <summary>
		/// Takes the current local store and subscribes to directory changes before
		/// InitializeComponent builds the controls and wires their handlers.
		/// </summary>
		public LocalExplorerContentPage(StudyExplorerForm parent)
		{
			_parent = parent;

			_store = StorageManager.LocalDataStore;

			errorMessage = String.Empty;

			ConfigurationManager.DirectoryConfigurationChanged += new ConfigurationManager.DirectoryConfigurationChangedEventHandler(ConfigurationManager_DirectoryConfigurationChanged);

			InitializeComponent();
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Persists both panels' settings when the handle goes away, before base runs, so a later
		/// instance can restore them in its Load handler.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Save Main Search Result Panel Settings
			DicomSearchResultPanelSettings dsrpSettings = mainDicomSearchResultPanel.GetSettings();
			ConfigurationManager.SaveObject(DicomSearchResultPanelKey, dsrpSettings);

			// Save Main Search Panel Settings
			DicomSearchPanelSettings dspSettings = mainDicomSearchPanel.GetSettings();
			ConfigurationManager.SaveObject(DicomSearchPanelKey, dspSettings);

			base.OnHandleDestroyed(e);
		}

		#endregion

		#region Private Methods - Events

		/// <summary>
		/// Subscribed to each importer in doImport. The search is re-run only once the importer
		/// reports Complete and the control still exists, and it is posted with BeginInvoke because
		/// this handler is not assumed to run on the UI thread.
		/// </summary>
		private void importer_StatusChanged(IQueueItem sender)
		{
			if (!(sender is ImporterBase))
				return;

			QueueItemStatus status = sender.GetStatus();
			if ((status == QueueItemStatus.Complete) && (this.Created))
			{
				MethodInvoker invoker = new MethodInvoker(doSearch);
				this.BeginInvoke(invoker);
			}
		}

		/// <summary>
		/// Runs when StudyDeleter.Run finishes on a pool thread; AsyncState is the deleter passed
		/// to BeginInvoke in DeleteStudies. Both posts run in order on the UI thread, so the rows
		/// are removed before updateStudyDisplay recounts.
		/// </summary>
		private void deleteStudyCallback(IAsyncResult ar)
		{
			if (ar.AsyncState is StudyDeleter)
			{
				StudyDeleter deleter = (StudyDeleter) ar.AsyncState;

				if (deleter.GetStatus() == QueueItemStatus.Complete)
				{
					if (this.Created)
						this.BeginInvoke(new MethodInvoker(delegate
						{
							foreach (ReviewerStudy study in deleter.Studies)
								mainDicomSearchResultPanel.RemoveStudy(study);
						}));

					if (this.Created)
					{
						MethodInvoker invoker = new MethodInvoker(updateStudyDisplay);
						this.BeginInvoke(invoker);
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as deleteStudyCallback, but updateSeriesDisplay is posted for any
		/// SeriesDeleter, whether or not its status is Complete.
		/// </summary>
		private void deleteSeriesCallback(IAsyncResult ar)
		{
			if (ar.AsyncState is SeriesDeleter)
			{
				SeriesDeleter deleter = (SeriesDeleter) ar.AsyncState;

				if (deleter.GetStatus() == QueueItemStatus.Complete)
				{
					if (this.Created)
						this.BeginInvoke(new MethodInvoker(delegate
						{
							foreach (ReviewerSeries series in deleter.Series)
								mainDicomSearchResultPanel.RemoveSeries(series);
						}));
				}

				if (this.Created)
				{
					MethodInvoker invoker = new MethodInvoker(updateSeriesDisplay);
					this.BeginInvoke(invoker);
				}
			}
		}

		/// <summary>
		/// Completes the query started in doSearch and clears querying first, so the display update
		/// that follows shows counts. When the control no longer exists, the results are dropped.
		/// </summary>
		private void getStudiesCallback(IAsyncResult ar)
		{
			List<ReviewerStudy> list = new List<ReviewerStudy>();

			querying = false;

			ReviewerQueryResult results = _store.EndGetStudies(ar);

			error        = !results.Success;
			errorMessage = results.ErrorMessage;

			foreach (ReviewerStudy study in results.Studies)
				list.Add(study);

			if (this.Created)
			{
				// loadStudies is posted before updateStudyDisplay, so the count and size it shows
				// include the studies just added.
				loadStudiesDelegate loader = new loadStudiesDelegate(loadStudies);
				this.BeginInvoke(loader, new object[] { list });

				MethodInvoker invoker = new MethodInvoker(updateStudyDisplay);
				this.BeginInvoke(invoker);
			}
		}

		/// <summary>
		/// A null result means no settings were saved under that key, and the panel keeps its
		/// designer defaults. updateButtons then sets the initial enable and visibility state.
		/// </summary>
		private void LocalExplorerContentPage_Load(object sender, EventArgs e)
		{
			// Restore Main Search Result Panel Settings
			DicomSearchResultPanelSettings dsrpSettings = (DicomSearchResultPanelSettings) ConfigurationManager.GetObject(DicomSearchResultPanelKey, typeof(DicomSearchResultPanelSettings));
			if (dsrpSettings != null)
				mainDicomSearchResultPanel.ApplySettings(dsrpSettings);

			// Restore Main Search Panel Settings
			DicomSearchPanelSettings dspSettings = (DicomSearchPanelSettings) ConfigurationManager.GetObject(DicomSearchPanelKey, typeof(DicomSearchPanelSettings));
			if (dspSettings != null)
				mainDicomSearchPanel.ApplySettings(dspSettings);

			updateButtons();
		}

		/// <summary>
		/// The old results came from the previous store, so the panel is cleared once the new store
		/// is taken.
		/// </summary>
		private void ConfigurationManager_DirectoryConfigurationChanged(DirectoryConfiguration config)
		{
			_store = StorageManager.LocalDataStore;

			mainDicomSearchResultPanel.Clear();
		}

		private void mainDicomSearchResultPanel_StudyListView_StudyAdded()
		{
			exportReviewerToolStripButton.Enabled = true;
		}

		/// <summary>
		/// Export is disabled only when the last listed study is removed.
		/// </summary>
		private void mainDicomSearchResultPanel_StudyListView_StudyRemoved()
		{
			if (mainDicomSearchResultPanel.GetStudies().Count < 1)
				exportReviewerToolStripButton.Enabled = false;
		}

		/// <summary>
		/// Deletes series when the result panel reports individual series selected, otherwise
		/// deletes the selected studies.
		/// </summary>
		private void doDelete()
		{
			if (mainDicomSearchResultPanel.IndividualSeriesSelected())
				DeleteSeries();
			else
				DeleteStudies();
		}

		/// <summary>
		/// Each study is removed from the store synchronously here. A StudyDeleter then runs on a
		/// pool thread with itself as async state, while a modal QueueItemForm shows its progress.
		/// deleteStudyCallback takes the rows out of the panel afterwards.
		/// </summary>
		private void DeleteStudies()
		{
			List<ReviewerStudy> studies = mainDicomSearchResultPanel.GetSelectedStudies();

			if (studies.Count < 1)
				return;

			if (ConfigurationManager.UserConfig.DisplayConfig.ShowDeleteConfirmation)
			{
				DialogResult confirmResult;

				// Singular and plural prompts use different resource strings, and only the plural
				// one shows a question icon.
				if (studies.Count == 1)
					confirmResult = MessageBox.Show(this, LocalizationHelper.GetString("ReallyDeleteSelectedStudy", studies.Count), LocalizationHelper.GetString("ConfirmDelete"), MessageBoxButtons.OKCancel);
				else
					confirmResult = MessageBox.Show(this, LocalizationHelper.GetString("ReallyDelete0Studies", studies.Count), LocalizationHelper.GetString("ConfirmDelete"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

				if (confirmResult == DialogResult.Cancel)
					return;
			}

			foreach (ReviewerStudy study in studies)
				_store.DeleteStudy(study);

			StudyDeleter deleter = new StudyDeleter(studies);

			AsyncCallback deleteCallback = new AsyncCallback(deleteStudyCallback);
			new QueueItemRunDelegate(deleter.Run).BeginInvoke(deleteCallback, deleter);

			using(QueueItemForm form = new QueueItemForm(deleter, QueueItemFormType.Generic, true))
			{
				form.ShowDialog(this);
			}

		}

		/// <summary>
		/// All selected series are treated as belonging to the first selected study. Each one is
		/// removed from the store and from that study's Series list. When the list empties, the
		/// study itself is deleted and the search re-run. For example, with a two-series study and
		/// both series selected, the second pass brings the count to 0 and deletes the study.
		/// </summary>
		private void DeleteSeries()
		{
			List<ReviewerSeries> series = mainDicomSearchResultPanel.GetSelectedSeries();
			ReviewerStudy study = mainDicomSearchResultPanel.GetSelectedStudies()[0];

			if (series.Count < 1)
				return;

			if (ConfigurationManager.UserConfig.DisplayConfig.ShowDeleteConfirmation)
			{
				DialogResult confirmResult;

				if (series.Count == 1)
					confirmResult = MessageBox.Show(this, LocalizationHelper.GetString("ReallyDeleteSelectedSeries", series.Count), LocalizationHelper.GetString("ConfirmDelete"), MessageBoxButtons.OKCancel);
				else
					confirmResult = MessageBox.Show(this, LocalizationHelper.GetString("ReallyDelete0SelectedSeries", series.Count), LocalizationHelper.GetString("ConfirmDelete"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

				if (confirmResult == DialogResult.Cancel)
					return;
			}

			foreach (ReviewerSeries s in series)
			{
				_store.DeleteSeries(s);

				study.Series.Remove(s);

				if (study.Series.Count == 0)
				{
					_store.DeleteStudy(study);
					doSearch();
					ApplicationTracer.WriteFormatted(TraceLevel.Info, "Study: {0} has been deleted after the final Series: {1} was deleted.", study.StudyInstanceUID, s.SeriesInstanceUID);
				}

				ApplicationTracer.WriteFormatted(TraceLevel.Info, "Series: {0} has been deleted from Study: {1}", s.SeriesInstanceUID, study.StudyInstanceUID);
			}

			// Runs the same way as the study deleter, and deleteSeriesCallback removes the deleted
			// series from the panel.
			SeriesDeleter deleter = new SeriesDeleter(series);

			AsyncCallback deleteCallback = new AsyncCallback(deleteSeriesCallback);
			new QueueItemRunDelegate(deleter.Run).BeginInvoke(deleteCallback, deleter);

			using (QueueItemForm form = new QueueItemForm(deleter, QueueItemFormType.Generic, true))
			{
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// Passes every listed study together with the current study and series selections, and
		/// names the local database as the source. The exporter is queued only if the dialog
		/// returns OK and produced one.
		/// </summary>
		private void doExport()
		{
			List<ReviewerStudy> studies = new List<ReviewerStudy>();
			foreach (ReviewerStudy study in mainDicomSearchResultPanel.GetStudies())
				studies.Add(study);

			if (studies.Count < 1)
				return;

			List<ReviewerStudy> selectedStudies = new List<ReviewerStudy>();
			foreach (ReviewerStudy selectedStudy in mainDicomSearchResultPanel.GetSelectedStudies())
				selectedStudies.Add(selectedStudy);

			List<ReviewerSeries> selectedSeries = new List<ReviewerSeries>();
			foreach (ReviewerSeries series in mainDicomSearchResultPanel.GetSelectedSeries())
				selectedSeries.Add(series);

			// Declared without new, so this is a value type, and all of its fields must be
			// assigned before it is passed to ExportForm.
			DataStructure.DataSource source;
			source.SourceType = DataStructure.DataSourceType.DatabaseDataSource;
			source.Location   = ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath;
			using (ExportForm form = new ExportForm(studies, selectedStudies, selectedSeries, new List<ReviewerInstance>(), source))
			{
				form.ShowDialog(this);

				if (form.DialogResult != DialogResult.OK)
					return;

				if (form.Exporter == null)
					return;

				// Queuing is what runs the export; the optional QueueItemForm below only shows its
				// progress.
				QueueManager.Instance.Items.Add(form.Exporter);

				if (ConfigurationManager.UserConfig.DisplayConfig.ShowExportConfirmation)
				{
					using (QueueItemForm exportForm = new QueueItemForm(form.Exporter, QueueItemFormType.Export))
					{
						exportForm.ShowDialog(this);
					}
				}
			}
		}

		/// <summary>
		/// Offers the selected studies to DicomizeForm. An importer that is not an IQueueItem is
		/// ignored. StatusChanged is hooked before queuing so that completion triggers
		/// importer_StatusChanged and refreshes the list.
		/// </summary>
		private void doImport()
		{
			List<ReviewerStudy> selectedStudies = new List<ReviewerStudy>();
			foreach (ReviewerStudy selectedStudy in mainDicomSearchResultPanel.GetSelectedStudies())
				selectedStudies.Add(selectedStudy);

			IQueueItem item;

			using (DicomizeForm dialog = new DicomizeForm(selectedStudies))
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;

				if (dialog.Importer == null)
					return;

				if (!(dialog.Importer is IQueueItem))
					return;

				item = (IQueueItem) dialog.Importer;

				item.StatusChanged += new QueueItemStatusChangedHandler(importer_StatusChanged);

				QueueManager.Instance.Items.Add(item);

				if (ConfigurationManager.UserConfig.DisplayConfig.ShowImportConfirmation)
				{
					using (QueueItemForm itemForm = new QueueItemForm(item, QueueItemFormType.Import))
					{
						itemForm.ShowDialog(this);
					}
				}
			}
		}

		/// <summary>
		/// Query parameters are read before the panel is cleared. Error state is then reset and
		/// querying set, so updateStudyDisplay disables the search button. The result arrives in
		/// getStudiesCallback. A null store throws before querying is set, and that exception is
		/// logged and shown like any other.
		/// </summary>
		private void doSearch()
		{
			try
			{
				if (_store == null)
					throw new Exception(LocalizationHelper.GetString("DatabasePathInvalid"));

				QueryParameters queryParameters = mainDicomSearchPanel.GetQueryParameters();

				mainDicomSearchResultPanel.Clear();

				error			= false;
				errorMessage	= String.Empty;

				querying = true;
				statusToolStripStatusLabel.Text = LocalizationHelper.GetString("Querying");
				mainDicomSearchResultPanel.StudyEmptyMessage = LocalizationHelper.GetString("Querying");
				countToolStripStatusLabel.Text = String.Empty;
				updateStudyDisplay();

				_store.BeginGetStudies(queryParameters, new AsyncCallback(getStudiesCallback), null);
			}
			catch (Exception e)
			{
				ApplicationTracer.WriteFormatted(TraceLevel.Error, e);
				MessageBox.Show(e.Message, LocalizationHelper.GetString("ErrorLoadingStudy"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// The cast requires the local store to be a HashedDataStore and throws
		/// InvalidCastException otherwise. The results are cleared before the rebuilder is queued
		/// and its progress shown modally.
		/// </summary>
		private void doRebuildDatabase()
		{
			DatabaseRebuilder rebuilder = new DatabaseRebuilder((HashedDataStore) StorageManager.LocalDataStore, ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath);

			mainDicomSearchResultPanel.Clear();
			QueueManager.Instance.Items.Add(rebuilder);

			using (QueueItemForm itemForm = new QueueItemForm(rebuilder, QueueItemFormType.Generic))
			{
				itemForm.ShowDialog(this);
			}
		}

		/// <summary>
		/// With series selected and forceStudyView false, every series must be displayable or the
		/// view is abandoned after a message. Otherwise one selected study is viewed alone, and
		/// several go into StudyCollection after an optional confirmation. With nothing selected,
		/// result stays null and the parent is not called.
		/// </summary>
		private void doView(bool forceStudyView)
		{
			UserSelectionResult result = null;

			List<ReviewerStudy> studies = mainDicomSearchResultPanel.GetSelectedStudies();
			List<ReviewerSeries> series = mainDicomSearchResultPanel.GetSelectedSeries();

			if (series.Count > 0 && !forceStudyView)
			{
				result = new UserSelectionResult();

				foreach (ReviewerSeries s in series)
				{
					if (s.IsDisplayable())
					{
						result.SeriesCollection.Add(s);
					}
					else
					{
						MessageBox.Show(this, LocalizationHelper.GetString("UnviewableSeriesMsg"), LocalizationHelper.GetString("UnviewableSeriesCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						series.Clear();
						return;
					}
				}

				// Works on a copy so the listed study keeps its full series list. For example, if
				// 2 of 5 series are selected, only the copy is reduced to those 2.
				ReviewerStudy newStudy = studies[0].Copy() as ReviewerStudy;
				newStudy.Series.Clear();
				newStudy.Series.AddRange(series);

				if (studies.Count > 0)
					result.SelectedStudy = newStudy;
			}
			else if (studies.Count == 1)
			{
				result = new UserSelectionResult();
				result.SelectedStudy = studies[0];
			}
			else if (studies.Count > 1)
			{
				if (ConfigurationManager.UserConfig.DisplayConfig.ShowViewConfirmation)
				{
					if (MessageBox.Show(this, LocalizationHelper.GetString("View0Studies", studies.Count), LocalizationHelper.GetString("MultipleStudies"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
						return;
				}

				result = new UserSelectionResult();
				foreach (ReviewerStudy study in studies)
					result.StudyCollection.Add(study);
			}

			if (result == null)
				return;

			_parent.SetSelectionResult(result);
		}

		/// <summary>
		/// Called only through BeginInvoke from getStudiesCallback, so panel changes happen on the
		/// UI thread.
		/// </summary>
		private void loadStudies(List<ReviewerStudy> studies)
		{
			foreach(ReviewerStudy study in studies)
				mainDicomSearchResultPanel.AddStudy(study);
		}

		/// <summary>
		/// An error takes precedence and leaves the count label untouched. While querying, only the
		/// button state changes. Otherwise the label gets the study count and the summed GetSize
		/// total, e.g. three studies give "3 " + the Studies string + " (" + FormatBytes(total) +
		/// ")".
		/// </summary>
		private void updateStudyDisplay()
		{
			searchReviewerToolStripButton.Enabled = !querying;

			if (error)
			{
				statusToolStripStatusLabel.Text = errorMessage;
				mainDicomSearchResultPanel.StudyEmptyMessage = errorMessage;
				return;
			}

			if (!querying)
			{
				List<ReviewerStudy> studies = mainDicomSearchResultPanel.GetStudies();
				long size = 0;
				foreach (ReviewerStudy study in studies)
					size += study.GetSize();

				if (studies.Count == 0)
				{
					statusToolStripStatusLabel.Text = LocalizationHelper.GetString("QueryCompleteNoResults");
					mainDicomSearchResultPanel.StudyEmptyMessage = LocalizationHelper.GetString("QueryCompleteNoResults");
					countToolStripStatusLabel.Text = String.Empty;
				}
				else
				{
					statusToolStripStatusLabel.Text = LocalizationHelper.GetString("QueryComplete");
					mainDicomSearchResultPanel.StudyEmptyMessage = String.Empty;

					if (studies.Count == 1)
						countToolStripStatusLabel.Text = String.Format("{0} {1}", studies.Count, LocalizationHelper.GetString("Study"));
					else
						countToolStripStatusLabel.Text = String.Format("{0} {1}", studies.Count, LocalizationHelper.GetString("Studies"));

					countToolStripStatusLabel.Text += " (";
					countToolStripStatusLabel.Text += StringHelper.FormatBytes(size);
					countToolStripStatusLabel.Text += ")";
				}
			}
		}

		/// <summary>
		/// Series counterpart of updateStudyDisplay, writing SeriesEmptyMessage instead of
		/// StudyEmptyMessage.
		/// </summary>
		private void updateSeriesDisplay()
		{
			searchReviewerToolStripButton.Enabled = !querying;

			if (error)
			{
				statusToolStripStatusLabel.Text = errorMessage;
				mainDicomSearchResultPanel.SeriesEmptyMessage = errorMessage;
				return;
			}

			if (!querying)
			{
				List<ReviewerSeries> serieses = mainDicomSearchResultPanel.GetSeries();
				long size = 0;
				foreach (ReviewerSeries series in serieses)
					size += series.GetSize();

				if(serieses.Count == 0)
				{
					statusToolStripStatusLabel.Text = LocalizationHelper.GetString("QueryCompleteNoResults");
					mainDicomSearchResultPanel.SeriesEmptyMessage = LocalizationHelper.GetString("QueryCompleteNoResults");
					countToolStripStatusLabel.Text = String.Empty;
				}
				else
				{
					statusToolStripStatusLabel.Text = LocalizationHelper.GetString("QueryComplete");
					mainDicomSearchResultPanel.SeriesEmptyMessage = String.Empty;

					if (serieses.Count == 1)
						countToolStripStatusLabel.Text = String.Format("{0} {1}", serieses.Count, LocalizationHelper.GetString("Series"));
					else
						countToolStripStatusLabel.Text = String.Format("{0} {1}", serieses.Count, LocalizationHelper.GetString("Series"));

					countToolStripStatusLabel.Text += " (";
					countToolStripStatusLabel.Text += StringHelper.FormatBytes(size);
					countToolStripStatusLabel.Text += ")";
				}				
			}
		}

		/// <summary>
		/// Summarises the selected studies, or all listed studies when none are selected. For
		/// example, with nothing selected and 4 listed, the label shows 4. It then refreshes the
		/// buttons.
		/// </summary>
		private void updateStudySelections()
		{
			long size = 0;
			List<ReviewerStudy> studies = mainDicomSearchResultPanel.GetSelectedStudies();
			if (studies.Count == 0)
				studies = mainDicomSearchResultPanel.GetStudies();

			if (studies.Count > 0)
			{
				foreach (ReviewerStudy study in studies)
					size += study.GetSize();

				countToolStripStatusLabel.Text = studies.Count.ToString();
				countToolStripStatusLabel.Text += " ";
				if (studies.Count == 1)
					countToolStripStatusLabel.Text += LocalizationHelper.GetString("Study");
				else
					countToolStripStatusLabel.Text += LocalizationHelper.GetString("Studies");

				countToolStripStatusLabel.Text += " (";
				countToolStripStatusLabel.Text += StringHelper.FormatBytes(size);
				countToolStripStatusLabel.Text += ")";
			}
			else
			{
				countToolStripStatusLabel.Text = String.Empty;
			}
			updateButtons();
		}

		/// <summary>
		/// Summarises the selected series, or all listed series. When none are listed, it falls
		/// back to the study summary.
		/// </summary>
		private void updateSeriesSelections()
		{
			long size = 0;
			List<ReviewerSeries> serieses = mainDicomSearchResultPanel.GetSelectedSeries();
			if (serieses.Count == 0)
				serieses = mainDicomSearchResultPanel.GetSeries();

			if (serieses.Count > 0)
			{
				foreach (ReviewerSeries series in serieses)
					size += series.GetSize();

				countToolStripStatusLabel.Text = serieses.Count.ToString();
				countToolStripStatusLabel.Text += " ";
				countToolStripStatusLabel.Text += LocalizationHelper.GetString("Series");

				countToolStripStatusLabel.Text += " (";
				countToolStripStatusLabel.Text += StringHelper.FormatBytes(size);
				countToolStripStatusLabel.Text += ")";
			}
			else
			{
				updateStudySelections();
			}
			updateButtons();
		}

		private void setAllowDicomize(bool value)
		{
			importReviewerToolStripButton.Visible = value;
		}

		private void setAllowDelete(bool value)
		{
			deleteReviewerToolStripButton.Visible = value;
		}

		/// <summary>
		/// View and delete are enabled only while at least one study is selected. Import and export
		/// visibility is decided from activation features, replacing what AllowImport set.
		/// </summary>
		private void updateButtons()
		{
			if (mainDicomSearchResultPanel.GetSelectedStudies().Count > 0)
			{
				viewReviewerToolStripButton.Enabled = true;
				deleteReviewerToolStripButton.Enabled = true;
			}
			else
			{
				viewReviewerToolStripButton.Enabled = false;
				deleteReviewerToolStripButton.Enabled = false;
			}

			if (ActivationManager.Activation.HasFeature(Feature.Unavailable) || ActivationManager.Activation.HasFeature(Feature.ExportDisc) || ActivationManager.Activation.HasFeature(Feature.ConvertMixedImageFile) || ActivationManager.Activation.HasFeature(Feature.Unavailable))
				importReviewerToolStripButton.Visible = true;
			else
				importReviewerToolStripButton.Visible = false;

			if (ActivationManager.Activation.HasFeature(Feature.ExportDicomDevice) ||
				ActivationManager.Activation.HasFeature(Feature.ExportDicomFileSystem) ||
				ActivationManager.Activation.HasFeature(Feature.ExportDisc) ||
				ActivationManager.Activation.HasFeature(Feature.ExportJpegFileSystem) ||
				ActivationManager.Activation.HasFeature(Feature.ExportRemovableDicomFileSystem) ||
				ActivationManager.Activation.HasFeature(Feature.ExportIrwf) ||
				ActivationManager.Activation.HasFeature(Feature.ExportEldetec) ||
				ActivationManager.Activation.HasFeature(Feature.ExportDuet) ||
				ActivationManager.Activation.HasFeature(Feature.ExportSe) ||
				ActivationManager.Activation.HasFeature(Feature.ExportSonyUPB) ||
				ActivationManager.Activation.HasFeature(Feature.ExportPatientCD) ||
				ActivationManager.Activation.HasFeature(Feature.ExportMyBabyCD))
				exportReviewerToolStripButton.Visible = true;
			else
				exportReviewerToolStripButton.Visible = false;
		}

		#endregion

		#region Private Methods - Event Handlers

		private void searchReviewerToolStripButton_Click(object sender, EventArgs e)
		{
			doSearch();
		}

		private void viewReviewerToolStripButton_Click(object sender, EventArgs e)
		{
			doView(false);
		}

		private void deleteReviewerToolStripButton_Click(object sender, EventArgs e)
		{
			doDelete();
		}

		private void rebuildReviewerToolStripButton_Click(object sender, EventArgs e)
		{
			doRebuildDatabase();
		}

		private void exportReviewerToolStripButton_Click(object sender, EventArgs e)
		{
			doExport();
		}

		private void importReviewerToolStripButton_Click(object sender, EventArgs e)
		{
			doImport();
		}

		/// <summary>
		/// Acts only with the DicomView feature. A null from GetSeriesAt means the click hit no
		/// series. doView then uses the current selection, not just the clicked item.
		/// </summary>
		private void mainDicomSearchResultPanel_SeriesListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (ActivationManager.Activation.HasFeature(Feature.DicomView))
			{
				ReviewerSeries series = mainDicomSearchResultPanel.GetSeriesAt(e.X, e.Y);
				if (series == null)
					return;

				if (series.IsDisplayable())
					doView(false);
				else
					MessageBox.Show(this, LocalizationHelper.GetString("UnviewableSeriesMsg"), LocalizationHelper.GetString("UnviewableSeriesCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void mainDicomSearchResultPanel_SeriesListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			updateSeriesSelections();
		}

		/// <summary>
		/// Forces study view so that any series selection is ignored.
		/// </summary>
		private void mainDicomSearchResultPanel_StudyListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (ActivationManager.Activation.HasFeature(Feature.DicomView))
			{
				ReviewerStudy study = mainDicomSearchResultPanel.GetStudyAt(e.X, e.Y);
				if (study == null)
					return;

				doView(true);
			}
		}

		private void mainDicomSearchResultPanel_StudyListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			updateStudySelections();
		}

		/// <summary>
		/// Enter in the search panel behaves like the search button.
		/// </summary>
		private void mainDicomSearchPanel_EnterKeyPressed(object sender, KeyPressEventArgs e)
		{
			searchReviewerToolStripButton_Click(sender, e);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Resources supply the text, images and placement. This method also wires every panel,
		/// toolbar and Load handler used above.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalExplorerContentPage));
			this.localExplorerStatusStrip = new System.Windows.Forms.StatusStrip();
			this.statusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.countToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.mainDicomSearchResultPanel = new Reviewer.Controls.DicomSearchResultPanel();
			this.searchOptionsCollapsiblePanel = new Reviewer.Controls.CollapsiblePanel();
			this.mainDicomSearchPanel = new Reviewer.Controls.DicomSearchPanel();
			this.studyReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
			this.searchReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
			this.studyReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
			this.viewReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
			this.deleteReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
			this.studyReviewerToolStripSeperator2 = new Reviewer.Controls.ReviewerToolStripSeperator();
			this.rebuildReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
			this.studyReviewerToolStripSeperator3 = new Reviewer.Controls.ReviewerToolStripSeperator();
			this.importReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
			this.exportReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
			this.localExplorerStatusStrip.SuspendLayout();
			this.searchOptionsCollapsiblePanel.ContentPanel.SuspendLayout();
			this.searchOptionsCollapsiblePanel.SuspendLayout();
			this.studyReviewerToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// localExplorerStatusStrip
			// 
			this.localExplorerStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripStatusLabel,
            this.countToolStripStatusLabel});
			resources.ApplyResources(this.localExplorerStatusStrip, "localExplorerStatusStrip");
			this.localExplorerStatusStrip.Name = "localExplorerStatusStrip";
			this.localExplorerStatusStrip.SizingGrip = false;
			// 
			// statusToolStripStatusLabel
			// 
			resources.ApplyResources(this.statusToolStripStatusLabel, "statusToolStripStatusLabel");
			this.statusToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
			this.statusToolStripStatusLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.statusToolStripStatusLabel.Spring = true;
			// 
			// countToolStripStatusLabel
			// 
			this.countToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.countToolStripStatusLabel.Name = "countToolStripStatusLabel";
			resources.ApplyResources(this.countToolStripStatusLabel, "countToolStripStatusLabel");
			// 
			// mainDicomSearchResultPanel
			// 
			this.mainDicomSearchResultPanel.AnimationRate = 5;
			this.mainDicomSearchResultPanel.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mainDicomSearchResultPanel, "mainDicomSearchResultPanel");
			this.mainDicomSearchResultPanel.Name = "mainDicomSearchResultPanel";
			this.mainDicomSearchResultPanel.SeriesEmptyMessage = null;
			this.mainDicomSearchResultPanel.StudyEmptyMessage = null;
			this.mainDicomSearchResultPanel.TabStop = false;
			this.mainDicomSearchResultPanel.StudyListView_StudyAdded += new Reviewer.Controls.ReviewerStudyListView.StudyAddedEventHandler(this.mainDicomSearchResultPanel_StudyListView_StudyAdded);
			this.mainDicomSearchResultPanel.StudyListView_StudyRemoved += new Reviewer.Controls.ReviewerStudyListView.StudyRemovedEventHandler(this.mainDicomSearchResultPanel_StudyListView_StudyRemoved);
			this.mainDicomSearchResultPanel.SeriesListView_MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mainDicomSearchResultPanel_SeriesListView_MouseDoubleClick);
			this.mainDicomSearchResultPanel.StudyListView_MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mainDicomSearchResultPanel_StudyListView_MouseDoubleClick);
			this.mainDicomSearchResultPanel.SeriesListView_SelectedIndexChanged += new System.EventHandler(this.mainDicomSearchResultPanel_SeriesListView_SelectedIndexChanged);
			this.mainDicomSearchResultPanel.StudyListView_SelectedIndexChanged += new System.EventHandler(this.mainDicomSearchResultPanel_StudyListView_SelectedIndexChanged);
			// 
			// searchOptionsCollapsiblePanel
			// 
			this.searchOptionsCollapsiblePanel.AnimationRate = 5;
			// 
			// searchOptionsCollapsiblePanel.ContentPanel
			// 
			this.searchOptionsCollapsiblePanel.ContentPanel.Controls.Add(this.mainDicomSearchPanel);
			resources.ApplyResources(this.searchOptionsCollapsiblePanel.ContentPanel, "searchOptionsCollapsiblePanel.ContentPanel");
			this.searchOptionsCollapsiblePanel.ContentPanel.Name = "ContentPanel";
			resources.ApplyResources(this.searchOptionsCollapsiblePanel, "searchOptionsCollapsiblePanel");
			this.searchOptionsCollapsiblePanel.Name = "searchOptionsCollapsiblePanel";
			this.searchOptionsCollapsiblePanel.TitleBarStyle = Crownwood.DotNetMagic.Common.VisualStyle.IDE;
			this.searchOptionsCollapsiblePanel.TitleBarText = "Search Options";
			// 
			// mainDicomSearchPanel
			// 
			resources.ApplyResources(this.mainDicomSearchPanel, "mainDicomSearchPanel");
			this.mainDicomSearchPanel.Name = "mainDicomSearchPanel";
			this.mainDicomSearchPanel.EnterKeyPressed += new Reviewer.Controls.DicomSearchPanel.EnterKeyPressedEventHandler(this.mainDicomSearchPanel_EnterKeyPressed);
			// 
			// studyReviewerToolStrip
			// 
			this.studyReviewerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.studyReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.studyReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchReviewerToolStripButton,
            this.studyReviewerToolStripSeperator1,
            this.viewReviewerToolStripButton,
            this.deleteReviewerToolStripButton,
            this.studyReviewerToolStripSeperator2,
            this.rebuildReviewerToolStripButton,
            this.studyReviewerToolStripSeperator3,
            this.importReviewerToolStripButton,
            this.exportReviewerToolStripButton});
			resources.ApplyResources(this.studyReviewerToolStrip, "studyReviewerToolStrip");
			this.studyReviewerToolStrip.Name = "studyReviewerToolStrip";
			this.studyReviewerToolStrip.TabStop = true;
			// 
			// searchReviewerToolStripButton
			// 
			resources.ApplyResources(this.searchReviewerToolStripButton, "searchReviewerToolStripButton");
			this.searchReviewerToolStripButton.Name = "searchReviewerToolStripButton";
			this.searchReviewerToolStripButton.Click += new System.EventHandler(this.searchReviewerToolStripButton_Click);
			// 
			// studyReviewerToolStripSeperator1
			// 
			this.studyReviewerToolStripSeperator1.Name = "studyReviewerToolStripSeperator1";
			resources.ApplyResources(this.studyReviewerToolStripSeperator1, "studyReviewerToolStripSeperator1");
			// 
			// viewReviewerToolStripButton
			// 
			resources.ApplyResources(this.viewReviewerToolStripButton, "viewReviewerToolStripButton");
			this.viewReviewerToolStripButton.Name = "viewReviewerToolStripButton";
			this.viewReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
			this.viewReviewerToolStripButton.Click += new System.EventHandler(this.viewReviewerToolStripButton_Click);
			// 
			// deleteReviewerToolStripButton
			// 
			resources.ApplyResources(this.deleteReviewerToolStripButton, "deleteReviewerToolStripButton");
			this.deleteReviewerToolStripButton.Name = "deleteReviewerToolStripButton";
			this.deleteReviewerToolStripButton.Click += new System.EventHandler(this.deleteReviewerToolStripButton_Click);
			// 
			// studyReviewerToolStripSeperator2
			// 
			this.studyReviewerToolStripSeperator2.Name = "studyReviewerToolStripSeperator2";
			resources.ApplyResources(this.studyReviewerToolStripSeperator2, "studyReviewerToolStripSeperator2");
			// 
			// rebuildReviewerToolStripButton
			// 
			resources.ApplyResources(this.rebuildReviewerToolStripButton, "rebuildReviewerToolStripButton");
			this.rebuildReviewerToolStripButton.Name = "rebuildReviewerToolStripButton";
			this.rebuildReviewerToolStripButton.Click += new System.EventHandler(this.rebuildReviewerToolStripButton_Click);
			// 
			// studyReviewerToolStripSeperator3
			// 
			this.studyReviewerToolStripSeperator3.Name = "studyReviewerToolStripSeperator3";
			resources.ApplyResources(this.studyReviewerToolStripSeperator3, "studyReviewerToolStripSeperator3");
			// 
			// importReviewerToolStripButton
			// 
			resources.ApplyResources(this.importReviewerToolStripButton, "importReviewerToolStripButton");
			this.importReviewerToolStripButton.Name = "importReviewerToolStripButton";
			this.importReviewerToolStripButton.Click += new System.EventHandler(this.importReviewerToolStripButton_Click);
			// 
			// exportReviewerToolStripButton
			// 
			resources.ApplyResources(this.exportReviewerToolStripButton, "exportReviewerToolStripButton");
			this.exportReviewerToolStripButton.Name = "exportReviewerToolStripButton";
			this.exportReviewerToolStripButton.Click += new System.EventHandler(this.exportReviewerToolStripButton_Click);
			// 
			// LocalExplorerContentPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainDicomSearchResultPanel);
			this.Controls.Add(this.searchOptionsCollapsiblePanel);
			this.Controls.Add(this.localExplorerStatusStrip);
			this.Controls.Add(this.studyReviewerToolStrip);
			this.Name = "LocalExplorerContentPage";
			this.Load += new System.EventHandler(this.LocalExplorerContentPage_Load);
			this.localExplorerStatusStrip.ResumeLayout(false);
			this.localExplorerStatusStrip.PerformLayout();
			this.searchOptionsCollapsiblePanel.ContentPanel.ResumeLayout(false);
			this.searchOptionsCollapsiblePanel.ResumeLayout(false);
			this.studyReviewerToolStrip.ResumeLayout(false);
			this.studyReviewerToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
