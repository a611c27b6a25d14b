/*
 * Runs one DICOM file-system export as a queue item by handing the work to a DicomFileProcessor
 * built from the constructor's settings. export() checks the destination, marks the item Running,
 * then creates the processor, subscribes to its StatusChanged event and calls Process. Each
 * processor status change is copied onto this item's Status, StatusDescription and PercentComplete
 * and raised again through OnStatusChanged, so listeners only need to watch the exporter. Cancel
 * either stops an item that has not started or, while running, passes the request on to the
 * processor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

using LorbeRio.Common.Lib.DataElement;

using Reviewer.Common.Storage;
using Reviewer.Common.Diagnostics;
using Reviewer.Localization;
using Reviewer.Queue;
using Reviewer.Common.IOD;
using Reviewer.Processors;

namespace Reviewer.Exporters
{
    class DicomFileSystemExporter : ExporterBase
    {
        string destinationPath;
        string dicomDirDestinationPath;
        bool writeFilesToOneDirectory;
        bool createDicomDir;

        string password;
        /// <summary>
        /// Created anew by each export call and null before that, which is why Cancel checks it
        /// before forwarding.
        /// </summary>
        DicomFileProcessor dicomFileProcessor;
        /// <summary>
        /// forceLEE, password and savedOrigAttrs are not used here and are passed to the processor
        /// unchanged.
        /// </summary>
        bool forceLEE;
        List<SQ> savedOrigAttrs;
        /// <summary>
        /// Only studies and destinationPath are checked for null; an empty destinationPath gets
        /// through here and is rejected later by export. The item starts Idle with an empty
        /// description.
        /// </summary>
        public DicomFileSystemExporter(List<ReviewerStudy> studies, 
            string destinationPath, string dicomDirDestinationPath, bool writeFilesToOneDirectory, bool createDicomDir, bool forceLEE, string password, List<SQ> savedOrigAttrs)
        {
            if (studies == null)
                throw new ArgumentNullException("studies");
            if (destinationPath == null)
                throw new ArgumentNullException("destinationPath");

            timeCreated = DateTime.Now;
            this.studies = studies;
            this.destinationPath = destinationPath;
            this.dicomDirDestinationPath = dicomDirDestinationPath;
            this.writeFilesToOneDirectory = writeFilesToOneDirectory;
            this.createDicomDir = createDicomDir;
            this.password = password;
            this.forceLEE = forceLEE;
            Status = QueueItemStatus.Idle;
            StatusDescription = "";
            this.savedOrigAttrs = savedOrigAttrs;
        }

        /// <summary>
        /// Handles every processor status change. The description and percent are copied first,
        /// then the switch forces percent to 100 for Cancelled, Complete and Failed, so a failure
        /// reported at 40 percent still shows as 100. Any status not listed leaves Status as it
        /// was.
        /// </summary>
        private void dicomFileProcessor_StatusChanged(IProcessor sender)
        {
            StatusDescription = dicomFileProcessor.GetStatusDescription();
            PercentComplete = dicomFileProcessor.GetPercentComplete();
            switch (dicomFileProcessor.GetStatus())
            {
                case ProcessorStatus.Cancelled:
                    Status = QueueItemStatus.Cancelled;
                    PercentComplete = 100;
                    break;
                case ProcessorStatus.Complete:
                    Status = QueueItemStatus.Complete;
                    PercentComplete = 100;
                    break;
                case ProcessorStatus.Failed:
                    Status = QueueItemStatus.Failed;
                    PercentComplete = 100;
                    break;
                case ProcessorStatus.Idle:
                    Status = QueueItemStatus.Idle;
                    break;
                case ProcessorStatus.Paused:
                    Status = QueueItemStatus.Paused;
                    break;
                case ProcessorStatus.PendingCancel:
                    Status = QueueItemStatus.PendingCancel;
                    break;
                case ProcessorStatus.Queued:
                    Status = QueueItemStatus.Queued;
                    break;
                case ProcessorStatus.Running:
                    Status = QueueItemStatus.Running;
                    break;
            }

            // Logs each change at Verbose level before notifying listeners.
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, StatusDescription + " " + LocalizationHelper.GetString("Percent0", PercentComplete));

            OnStatusChanged(this);
        }

        /// <summary>
        /// A running item becomes PendingCancel, and its final state then arrives through the
        /// processor's status event. Idle or Queued items become Cancelled at once because no
        /// processor work has begun. Any other status, such as Complete, Failed or PendingCancel,
        /// is left unchanged.
        /// </summary>
        public override void Cancel()
        {
            switch (Status)
            {
                case QueueItemStatus.Running:
                    Status = QueueItemStatus.PendingCancel;
                    // The processor stays null until export has created it.
                    if (dicomFileProcessor != null)
                        dicomFileProcessor.Cancel();
                    StatusDescription = LocalizationHelper.GetString("CancelPending");
                    OnStatusChanged(this);
                    return;
                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                    Status = QueueItemStatus.Cancelled;
                    StatusDescription = LocalizationHelper.GetString("Cancelled");
                    OnStatusChanged(this);
                    return;
                // Done, terminal states
                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                default:
                    return;
            }
        }

        protected override void export()
        {

            try
            {
                // The constructor already rejects null, so this catches an empty string and fails
                // the item without creating a processor.
                if (String.IsNullOrEmpty(destinationPath))
                {
                    Status = QueueItemStatus.Failed;
                    StatusDescription = "Export path was undefined.";
                    OnStatusChanged(this); return;
                }
                Status = QueueItemStatus.Running;
                StatusDescription = LocalizationHelper.GetString("ReadingFiles");
                OnStatusChanged(this);

                dicomFileProcessor = new DicomFileProcessor(studies, destinationPath, dicomDirDestinationPath, writeFilesToOneDirectory, createDicomDir, forceLEE, password, savedOrigAttrs);
                // Subscribing before Process lets status changes raised during processing reach
                // this item.
                dicomFileProcessor.StatusChanged += dicomFileProcessor_StatusChanged;
                dicomFileProcessor.Process();
            }
            catch (Exception e)
            {
                // Any exception thrown while creating or running the processor marks the item
                // Failed and puts the exception message into the localized error text.
                Status = QueueItemStatus.Failed;
                StatusDescription = LocalizationHelper.GetString("Error0", e.Message);
                OnStatusChanged(this);
            }
            return;


        }
    }
}
