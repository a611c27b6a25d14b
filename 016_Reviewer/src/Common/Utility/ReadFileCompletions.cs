/*
 * Outcomes of reading a file, ranging from Success to stopping all further reads.
 */
namespace Reviewer.Common.Utility
{
    public enum ReadFileCompletions
    {
        Success,
        Failure,
        SkipFile,
        AbortFurtherReads
    }
}
