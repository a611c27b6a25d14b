/*
 * Exports studies as JPEG files into a destination folder by handing the work to a
 * JpegFileProcessor and mirroring its status onto this queue item. export checks the path, marks
 * the job Running, creates the processor, subscribes to StatusChanged and calls Process. Processor
 * events then set the description, percent and status. While running, Cancel forwards to the
 * processor, and the processor's later Cancelled event finishes the job.
 */
using System;
using System.Collections.Generic;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Helpers;
using Reviewer.Localization;
using Reviewer.Processors;
using Reviewer.Queue;

namespace Reviewer.Exporters
{
    internal class JpegFileSystemExporter : ExporterBase
    {
        /// <summary>
        /// Settings from the constructor, held until export passes them to the processor.
        /// </summary>
        private string destinationPath;
        private bool writeFilesToOneDirectory;
        private int imageQuality;
        private JpegFileProcessor jpegFileProcessor;

        private const string jpegFileExtension = ".jpg";

        /// <summary>
        /// imageQuality must lie in 1 to 100. A null path throws here, but an empty one is caught
        /// only by export, which fails the job.
        /// </summary>
        public JpegFileSystemExporter(List<ReviewerStudy> studies, string destinationPath, bool writeFilesToOneDirectory, int imageQuality)
            : base()
        {
            if (studies == null)
            {
                throw new ArgumentNullException("studies");
            }
            if (destinationPath == null)
            {
                throw new ArgumentNullException("device");
            }
            if (imageQuality < 1 || imageQuality > 100)
            {
                throw new ArgumentOutOfRangeException("imageQuality");
            }
            this.studies = studies;
            this.destinationPath = destinationPath;
            this.writeFilesToOneDirectory = writeFilesToOneDirectory;
            this.imageQuality = imageQuality;
        }

        /// <summary>
        /// Copies the processor's description and percent on each event, then maps its status. A
        /// Cancelled or PendingCancel event while Running goes through Cancel first, which sets
        /// PendingCancel and cancels the processor, and a Cancelled event then sets Cancelled.
        /// Statuses not listed leave Status unchanged.
        /// </summary>
        private void jpegFileProcessor_StatusChanged(IProcessor sender)
        {
            this.StatusDescription = jpegFileProcessor.GetStatusDescription();
            this.PercentComplete = jpegFileProcessor.GetPercentComplete();
            if (jpegFileProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                this.Status = QueueItemStatus.Failed;
            }
            else if (jpegFileProcessor.GetStatus() == ProcessorStatus.Cancelled
              || jpegFileProcessor.GetStatus() == ProcessorStatus.PendingCancel)
            {
                if (this.Status == QueueItemStatus.Running)
                {
                    this.Cancel();
                }
                if (jpegFileProcessor.GetStatus() == ProcessorStatus.Cancelled)
                {
                    this.Status = QueueItemStatus.Cancelled;
                }
            }
            else if (jpegFileProcessor.GetStatus() == ProcessorStatus.Idle)
            {
                this.Status = QueueItemStatus.Idle;
            }
            else if (jpegFileProcessor.GetStatus() == ProcessorStatus.Paused)
            {
                this.Status = QueueItemStatus.Paused;
            }
            else if (jpegFileProcessor.GetStatus() == ProcessorStatus.Complete)
            {
                this.Status = QueueItemStatus.Complete;
            }
            ExporterTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
            this.OnStatusChanged(this);

        }

        /// <summary>
        /// Failed, Paused and PendingCancel jobs fall through to default and ignore the request.
        /// </summary>
        override public void Cancel()
        {
            switch (this.Status)
            {
                case Reviewer.Queue.QueueItemStatus.Running:
                    this.Status = Reviewer.Queue.QueueItemStatus.PendingCancel;
                    // The processor exists only after export has created it; a Running job without
                    // one just becomes PendingCancel.
                    if (jpegFileProcessor != null)
                    {
                        jpegFileProcessor.Cancel();
                    }
                    this.StatusDescription = Reviewer.Localization.LocalizationHelper.GetString("CancelPending"); ;
                    this.OnStatusChanged(this);
                    break;
                case Reviewer.Queue.QueueItemStatus.Idle:
                case Reviewer.Queue.QueueItemStatus.Queued:
                    this.Status = Reviewer.Queue.QueueItemStatus.Cancelled;
                    this.StatusDescription = Reviewer.Localization.LocalizationHelper.GetString("Cancelled"); ;
                    this.OnStatusChanged(this);
                    break;
                case Reviewer.Queue.QueueItemStatus.Complete:
                case Reviewer.Queue.QueueItemStatus.Cancelled:
                default:
                    break;
            }
        }

        override protected void export()
        {
            try
            {
                // An empty or null path fails the job before it becomes Running.
                if (string.IsNullOrEmpty(destinationPath))
                {
                    Status = Reviewer.Queue.QueueItemStatus.Failed;
                    this.StatusDescription = "Export path was undefined.";
                    this.OnStatusChanged(this);
                    return;
                }
                this.Status = Reviewer.Queue.QueueItemStatus.Running;
                this.StatusDescription = LocalizationHelper.GetString("ReadingFiles");
                this.OnStatusChanged(this);
                // A new processor is made for each export call, and its event is subscribed before
                // Process so the first status change is seen.
                jpegFileProcessor = new JpegFileProcessor(studies, destinationPath, writeFilesToOneDirectory, imageQuality);
                jpegFileProcessor.StatusChanged += jpegFileProcessor_StatusChanged;
                jpegFileProcessor.Process();
            }
            catch (Exception e)
            {
                // Any exception from creating or running the processor fails the job and shows its
                // message.
                this.Status = Reviewer.Queue.QueueItemStatus.Failed;
                this.StatusDescription = LocalizationHelper.GetString("Error0",e.Message);
                this.OnStatusChanged(this);
            }
        }

    }
}
