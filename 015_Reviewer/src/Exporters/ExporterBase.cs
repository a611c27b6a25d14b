/*
 * Shared base for exportable queue items. It keeps the status, percent and description that a
 * queue reads through the IQueueItem getters, and raises StatusChanged whenever a subclass or
 * Queue calls OnStatusChanged. Subclasses supply export and Cancel. The default Run calls export
 * on the caller's thread, and Queue resets an item so it can be run again.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Reviewer.Common.IOD;
using Reviewer.Queue;
using Reviewer.Localization;

using System.Runtime.CompilerServices;

namespace Reviewer.Exporters
{
    public abstract class ExporterBase : IQueueItem
    {
        public int SubErrorCount { get; set; }

        /// <summary>
        /// Set by subclasses when they are constructed and returned unchanged by GetCreationTime.
        /// </summary>
        protected DateTime timeCreated;

        /// <summary>
        /// Studies the export works on; Subjects exposes them read-only.
        /// </summary>
        protected List<ReviewerStudy> studies;

        #region Private Members
        protected int PercentComplete { get; set; }

        protected QueueItemStatus Status { get; set; }

        protected string StatusDescription { get; set; }

        #endregion



        /// <summary>
        /// Hook that subclasses call after export, as the disc exporter's Run does; the body is
        /// empty here, so overriding it is optional.
        /// </summary>
        protected virtual void clean()
        {

        }

        protected abstract void export();

        #region IQueueItem Members


        public virtual void Run()
        {
            export();
        }

        public abstract void Cancel();

        /// <summary>
        /// Every status listed below leads to the same reset: back to Queued at 0 percent with the
        /// localized waiting text, then subscribers are told. An item that has finished, failed or
        /// is even running is requeued the same way.
        /// </summary>
        public virtual void Queue()
        {
            switch (Status)
            {

                case QueueItemStatus.Idle:
                case QueueItemStatus.Running:
                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                case QueueItemStatus.PendingCancel:
                case QueueItemStatus.Paused:
                case QueueItemStatus.Failed:
                case QueueItemStatus.Queued:
                    {
                        Status = QueueItemStatus.Queued;
                        PercentComplete = 0;
                        StatusDescription = LocalizationHelper.GetString("Waiting");
                        OnStatusChanged(this);
                        break;
                    }
            }
        }

        public virtual QueueItemStatus GetStatus()
        {
            return Status;
        }

        public virtual string GetStatusDescription()
        {
            return StatusDescription;
        }

        /// <summary>
        /// Wraps the list in a read-only view, so callers see later changes to the list but cannot
        /// add or remove studies; returns null when no list was set.
        /// </summary>
        public IList<ReviewerStudy> Subjects
        {
            get
            {
                return (studies != null) ? studies.AsReadOnly() : null;
            }
        }

        public virtual DateTime GetCreationTime()
        {
            return timeCreated;
        }

        public virtual int GetPercent()
        {
            return PercentComplete;
        }

        /// <summary>
        /// Picks an embedded image for the current status; Running and every unlisted status share
        /// the same write-file image.
        /// </summary>
        public virtual System.Drawing.Bitmap GetStatusBitmap()
        {
            System.Drawing.Bitmap bmp;

            switch (Status)
            {
                case QueueItemStatus.Cancelled:
                    {
                        bmp = ResourceHelper.GetBitmap(typeof(ExporterBase),
                                    "Reviewer.Resources.ThirtyTwo.cancel.png");
                        break;
                    }
                case QueueItemStatus.Complete:
                    {
                        bmp = ResourceHelper.GetBitmap(typeof(ExporterBase),
                                    "Reviewer.Resources.ThirtyTwo.configTabs_generalTab.png");
                        break;
                    }
                case QueueItemStatus.Failed:
                    {
                        bmp = ResourceHelper.GetBitmap(typeof(ExporterBase),
                                    "Reviewer.Resources.ThirtyTwo.clear.png");
                        break;
                    }
                case QueueItemStatus.Running:
                    {
                        bmp = ResourceHelper.GetBitmap(typeof(ExporterBase),
                                    "Reviewer.Resources.ThirtyTwo.writeFile.png");
                        break;
                    }
                default:
                    {
                        bmp = ResourceHelper.GetBitmap(typeof(ExporterBase),
                                    "Reviewer.Resources.ThirtyTwo.writeFile.png");
                        break;
                    }
            }

            return bmp;
        }

        public event QueueItemStatusChangedHandler StatusChanged;

        /// <summary>
        /// Invokes subscribers with the given sender, which need not be this; with no subscribers
        /// nothing happens.
        /// </summary>
        public virtual void OnStatusChanged(IQueueItem sender)
        {
            if (StatusChanged != null)
            {
                StatusChanged(sender);
            }
        }

        #endregion
    }
}
