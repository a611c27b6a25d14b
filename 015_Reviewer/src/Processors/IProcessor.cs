/*
 * Defines a processor that can be run and cancelled, reports percent complete, a status and a
 * description, and raises StatusChanged with itself as sender. ProcessorStatus has the same
 * members, in the same order, as QueueItemStatus.
 */
namespace Reviewer.Processors
{
    public interface IProcessor
    {
        void Process();
        void Cancel();
        int GetPercentComplete();
        ProcessorStatus GetStatus();
        string GetStatusDescription();
        void OnStatusChanged(IProcessor sender);

        event ProcessorStatusChangedEventHandler StatusChanged;
    }

    public enum ProcessorStatus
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

    public delegate void ProcessorStatusChangedEventHandler(IProcessor sender);
}
