using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Reviewer.Common;
using Reviewer.Configuration.Application;
using Reviewer.Nmsdvd;

namespace Reviewer.Queue
{
    /// <summary>
    /// Each Run call advances one state-machine step, so the item is driven by calling Run
    /// repeatedly and reading GetStatus between calls.
    /// </summary>
    public interface IQueueItem
    {

        // Methods

        /// <summary>
        /// Run the queue item for one step. Done in the form of a State Machine.
        /// </summary>
        void Run();

        /// <summary>
        /// Flags the queue item for canceling.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Queue item action.
        /// </summary>
        void Queue();

        /// <summary>
        /// Gets the status of the queue item.
        /// </summary>
        /// <returns>The status of the queue item.</returns>
        QueueItemStatus GetStatus();

        /// <summary>
        /// Gets the completion percent of the queue item.
        /// </summary>
        int GetPercent();
        
        /// <summary>
        /// Gets a description of the current status of the queue item.
        /// </summary>
        /// <returns>Description of the current status of the queue item.</returns>
        string GetStatusDescription();

        // Properties
        
        /// <summary>
        /// Contains the Subjects of the queue items.
        /// </summary>
        IList<Reviewer.Common.IOD.ReviewerStudy> Subjects { get; }

        /// <summary>
        /// Gets the time the queue item was created. Note that a queue item can have
        /// multiple studies, each of which may or may not have been created at
        /// different times. Consult the Creation Time property of the study for
        /// more precise information.
        /// </summary>
        DateTime GetCreationTime();

        /// <summary>
        /// Gets the status bitmap for the queue item, meaning a scaled down version
        /// of the image.
        /// </summary>
        System.Drawing.Bitmap GetStatusBitmap();
        /// <summary>
        /// OnStatusChanged is public on the interface, so code outside the item can raise its
        /// status change.
        /// </summary>
        void OnStatusChanged(IQueueItem sender);

        /// <summary>
        /// Settable from outside the item, unlike the status, which is only readable.
        /// </summary>
        int SubErrorCount { get; set; }


        /// <summary>
        /// Handlers get the item itself as sender, matching OnStatusChanged's parameter.
        /// </summary>
        event QueueItemStatusChangedHandler StatusChanged;
    }

}
