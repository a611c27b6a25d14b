namespace Reviewer.Queue
{
    /// <summary>
    /// Queue item delegate for internal use.
    /// </summary>
    public delegate void QueueItemRunDelegate();
}
