/*
 * Enumerates kinds of write failure and the stages a disc write reports; Unknown is the default
 * failure.
 */
namespace Reviewer.Nmsdvd
{
    public enum WriteError
    {
        Unknown,
        Cancelled,
        DamagedMedia,
        MediaTooSmall
    }

    public enum WriteStatus
    {
        ValidatingMedia,
        FormattingMedia,
        InitializingHardware,
        CalibratingPower,
        WritingData,
        Finalization,
        Completed,
        Verifying
    }
}
