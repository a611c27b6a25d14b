/*
 * Deletes from disk the data files of every instance in a list of series, as one queue item. Run
 * performs the whole deletion on the calling thread. Cancel only sets a flag while the deletion is
 * running, and the loop reads that flag before each file. Each change of status, percent or
 * description raises StatusChanged so the queue view can refresh.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using Reviewer.Localization;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;

namespace Reviewer.Queue
{
	/// <summary>
	/// Deletes a series.
	/// </summary>
	internal class SeriesDeleter : IQueueItem
	{
		#region Constructor

		/// <summary>
		/// The list is stored as given, not copied. If it is null, the loop in doDelete throws, and
		/// the item ends as Failed instead of letting the exception escape.
		/// </summary>
		public SeriesDeleter(List<ReviewerSeries> series)
		{
			_series = series;
			description = string.Empty;
			status = QueueItemStatus.Idle;
			creationTime = DateTime.Now;
		}
		#endregion

		#region IQueueItem Members
		public event QueueItemStatusChangedHandler StatusChanged;

		public void Run()
		{
			doDelete();
		}

		/// <summary>
		/// A running item cannot stop at once, so it is only marked PendingCancel. Idle or queued
		/// items are cancelled straight away. Complete, Failed, Cancelled or Paused items are left
		/// unchanged.
		/// </summary>
		public void Cancel()
		{
			switch (status)
			{
				case QueueItemStatus.Running:
					status = QueueItemStatus.PendingCancel;
					description = LocalizationHelper.GetString("CancelPending");
					OnStatusChanged(this);
					break;

				case QueueItemStatus.Idle:
				case QueueItemStatus.Queued:
					status = QueueItemStatus.Cancelled;
					description = LocalizationHelper.GetString("Cancelled");
					OnStatusChanged(this);
					break;
			}
		}

		public void Queue()
		{
			// Every listed status, including Running and Complete, resets to Queued with percent
			// 0, so a finished or failed item can be queued again.
			switch (status)
			{
				case QueueItemStatus.Idle:
				case QueueItemStatus.Running:
				case QueueItemStatus.Complete:
				case QueueItemStatus.Cancelled:
				case QueueItemStatus.PendingCancel:
				case QueueItemStatus.Paused:
				case QueueItemStatus.Failed:
				case QueueItemStatus.Queued:
					status = QueueItemStatus.Queued;
					percent = 0;
					description = LocalizationHelper.GetString("Waiting");
					OnStatusChanged(this);
					break;
			}
		}

		public Bitmap GetStatusBitmap()
		{
			//Not using a status bitmap
			return null;
		}

		public QueueItemStatus GetStatus()
		{
			return status;
		}

		public int GetPercent()
		{
			return percent;
		}

		public string GetStatusDescription()
		{
			return description;
		}

		public DateTime GetCreationTime()
		{
			return creationTime;
		}

		/// <summary>
		/// Gets the contained subjects.
		/// </summary>
		public IList<ReviewerStudy> Subjects
		{
			// Always returns null, so callers get no list of studies from this item.
			get
			{
				return null;
			}
		}

		#endregion

		#region Private Methods

		private void doDelete()
		{
			try
			{
				percent = 0;
				status = QueueItemStatus.Running;
				description = LocalizationHelper.GetString("Preparing");
				OnStatusChanged(this);

				//Determine number of files to be deleted
				int totalFiles = 0;
				// The total is counted before any file is deleted, so progress can be shown as a
				// fraction of all instances.
				foreach (ReviewerSeries series in _series)
				{
					totalFiles += series.Instances.Count;
				}

				//Delete all files
				int currentFile = 0;
				if (totalFiles > 0)
				{
					foreach (ReviewerSeries series in _series)
					{
						foreach (ReviewerInstance instance in series.Instances)
						{
							// Every instance is counted, including ones with an empty path or a
							// missing file, so percent still reaches the right share when files
							// are skipped.
							currentFile++;
							if (instance.DataPath.Length > 0 && File.Exists(instance.DataPath))
							{
								// Cancellation is checked only before deleting a file that exists.
								// Files already deleted stay deleted.
								if (status == QueueItemStatus.PendingCancel)
								{
									status = QueueItemStatus.Cancelled;
									description = LocalizationHelper.GetString("Cancelled");
									OnStatusChanged(this);
									return;
								}
								// With 3 files, the first gives ceil(33.33) = 34, the second 67
								// and the third 100.
								percent = (int)Math.Ceiling(((double)currentFile / (double)totalFiles) * 100);
								OnStatusChanged(this);
								File.Delete(instance.DataPath);
							}
						}
					}
					percent = 100;
					// This text is built in code rather than taken from LocalizationHelper.
					description = _series.Count.ToString() + " Series deleted.";
				}
				else
				{
					status = QueueItemStatus.Failed;
					description = LocalizationHelper.GetString("ErrorNoFilesToDelete");
					OnStatusChanged(this);
					return;
				}

				status = QueueItemStatus.Complete;
				OnStatusChanged(this);
			}
			catch (Exception e)
			{
				ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, e);
				status = QueueItemStatus.Failed;
				description = LocalizationHelper.GetString("Error0", e.Message);
				OnStatusChanged(this);
			}
		}
		#endregion

		#region IQueueItem Members

		private List<ReviewerSeries> _series;
		private int percent;
		private string description;
		private QueueItemStatus status;
		private DateTime creationTime;

		public int SubErrorCount { get; set; }

		public List<ReviewerSeries> Series
		{
			get { return _series; }
		}
		/// <summary>
		/// Does nothing when no handler is subscribed.
		/// </summary>
		public void OnStatusChanged(IQueueItem sender)
		{
			if (StatusChanged != null)
			{
				StatusChanged(sender);
			}
		}

		#endregion
	}
}
