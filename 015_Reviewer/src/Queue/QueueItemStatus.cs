/*
 * Lists queue item states, in the same order as ProcessorStatus.
 */
namespace Reviewer.Queue
{
    public enum QueueItemStatus
    {
        Idle,
        Running,
        Complete,
        Cancelled,
        PendingCancel,
        Paused,
        Failed,
        Queued
    }
}
