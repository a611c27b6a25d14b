namespace Reviewer.Exporters
{
    /// <summary>
    /// The job states that the Se disc robot reports in Se.JobStatus.JobState: below Complete the
    /// job is still in progress, as Se.GetJobStatus reads them.
    /// </summary>
    internal static class JobState
    {
        public const int Pending = 0;
        public const int Processing = 1;
        public const int Complete = 2;
        public const int Error = 3;
    }
}
