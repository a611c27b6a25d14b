/*
 * Deletes from disk the data files of every instance in every series of a list of studies,
 * reporting progress as a queue item. Run first counts all instances and fails without deleting
 * anything when there are none. It then walks study, series and instance in order, checking for a
 * pending cancel before each existing file. Before each deletion the description names the patient
 * and study being deleted. Cancel, Queue and the getters share the status, percent and description
 * fields with that loop, and each change raises StatusChanged.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using Reviewer.Localization;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Formatting;

namespace Reviewer.Queue
{
	/// <summary>
	/// Deletes a study.
	/// </summary>
	public class StudyDeleter : IQueueItem
	{
		#region Constructor

		/// <summary>
		/// The list is kept by reference. A null list makes doDelete throw inside its try block, so
		/// the item ends as Failed.
		/// </summary>
		public StudyDeleter(List<ReviewerStudy> studies)
		{
			_studies = studies;
			description = string.Empty;
			status = QueueItemStatus.Idle;
			creationTime = DateTime.Now;
		}
		#endregion

		#region IQueueItem Members
		public event QueueItemStatusChangedHandler StatusChanged;

		/// <summary>
		/// Runs synchronously, so the caller is blocked until deletion finishes, fails or is
		/// cancelled.
		/// </summary>
		public void Run()
		{
			doDelete();
		}

		/// <summary>
		/// Only a running item is moved to PendingCancel. The deletion loop turns that into
		/// Cancelled before its next file. Idle or queued items are cancelled immediately.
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

		/// <summary>
		/// Any status is reset to Queued with percent 0, which allows a finished, failed or
		/// cancelled item to be run again.
		/// </summary>
		public void Queue()
		{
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
			// Always returns null, even though the item holds studies. Use Studies to read them.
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
				foreach (ReviewerStudy study in _studies)
				{
					foreach (ReviewerSeries series in study.Series)
					{
						totalFiles += series.Instances.Count;
					}
				}

				// An empty study list, or studies whose series hold no instances, ends here as
				// Failed before any file is touched.
				if (totalFiles < 1)
				{
					status = QueueItemStatus.Failed;
					description = LocalizationHelper.GetString("ErrorNoFilesToDelete");
					OnStatusChanged(this);
					return;
				}

				//Delete all files
				int currentFile = 0;
				foreach (ReviewerStudy study in _studies)
				{
					foreach (ReviewerSeries series in study.Series)
					{
						foreach (ReviewerInstance instance in series.Instances)
						{
							// The counter rises for skipped instances too, so percent matches the
							// position among all instances, not only existing files.
							currentFile++;
							if (instance.DataPath.Length > 0 && File.Exists(instance.DataPath))
							{
								if (status == QueueItemStatus.PendingCancel)
								{
									status = QueueItemStatus.Cancelled;
									description = LocalizationHelper.GetString("Cancelled");
									OnStatusChanged(this);
									return;
								}
								// For example, 4 files give 25, 50, 75 and 100.
								percent = (int)Math.Ceiling(((double)currentFile / (double)totalFiles) * 100);
								// Without a patient, only the first study description is shown.
								// Otherwise the formatted patient name comes first, joined to it
								// with " - ".
								if (study.Patient == null)
								{
									description = LocalizationHelper.GetString("Deleting0", study.GetFirst_StudyDescription(String.Empty));
								}
								else
								{
									description = LocalizationHelper.GetString("Deleting0",
										String.Format("{0} - {1}", DicomFormatter.FormatPersonName(study.Patient.GetPatientsName()), study.GetFirst_StudyDescription(String.Empty)));
								}
								
								OnStatusChanged(this);
								File.Delete(instance.DataPath);
							}
						}
					}
				}
				percent = 100;
				// Exactly one study selects the singular message. Any other count uses the plural
				// one.
				if (_studies.Count == 1)
				{
					description = LocalizationHelper.GetString("Deleted0Study", _studies.Count);
				}
				else
				{
					description = LocalizationHelper.GetString("Deleted0Studies", _studies.Count);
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

		private List<ReviewerStudy> _studies;
		private int percent;
		private string description;
		private QueueItemStatus status;
		private DateTime creationTime;

		/// <summary>
		/// Nothing in this class reads or sets this value.
		/// </summary>
		public int SubErrorCount { get; set; }

		public List<ReviewerStudy> Studies
		{
			get { return _studies; }
		}
		/// <summary>
		/// Raises StatusChanged with the given sender, and does nothing when no handler is
		/// subscribed.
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
