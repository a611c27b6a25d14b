/*
 * Signature for StatusChanged handlers; the changed queue item is passed as sender.
 */
namespace Reviewer.Queue
{
    public delegate void QueueItemStatusChangedHandler(IQueueItem sender);
}
