/*
 * Tracks a scan from off, through in progress, to success or failure.
 */
namespace Reviewer.DicomizeContentPages
{
    public enum ScanState
    {
        Off,
        InProgress,
        Success,
        Fail
    }
}
