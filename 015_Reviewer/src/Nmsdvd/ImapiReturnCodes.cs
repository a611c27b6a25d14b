/*
 * Collects HRESULT values reported by the disc-mastering API as named constants, so results can be
 * compared by name. They are uint rather than int, so codes with the high bit set fit without
 * going negative; an int HRESULT must be cast, as in unchecked((uint)hr), before comparing, and
 * cast back to int before passing to Marshal.ThrowExceptionForHR.
 */
#region Using Directives
#endregion

#region Common ImapiInterop Namespace
namespace Reviewer.Nmsdvd
{
    /// <summary>
    /// Contains definitions of IMAPI specific HRESULT codes.  Use the
    /// Marshal.ThrowExceptionForHR exception to convert these to .NET exceptions.
    /// </summary>
    public static class ImapiReturnCodes
    {
        /// <summary>
        /// S_OK is the only zero value; every other constant here has the high bit set, which marks
        /// a failure.
        /// </summary>
        public const uint S_OK = 0;
        public const uint E_FAIL = 0x80004005;
        public const uint E_OUTOFMEMORY = 0x8007000E;
        public const uint E_IMAPI_DF2DATA_STREAM_TOO_LARGE_FOR_CURRENT_MEDIA = 0xC0AA0404;
        public const uint E_IMAPI_DF2DATA_MEDIA_NOT_BLANK = 0xC0AA0405;
        public const uint E_IMAPI_RECORDER_COMMAND_TIMEOUT = 0xC0AA020D;
        public const uint E_IMAPI_RECORDER_MEDIA_UPSIDE_DOWN = 0xC0AA0204;
        public const uint E_IMAPI_RECORDER_MEDIA_BECOMING_READY = 0xC0AA0205;
        public const uint E_IMAPI_RECORDER_MEDIA_NO_MEDIA = 0xC0AA0202;
        public const uint E_IMAPI_RECORDER_MEDIA_BUSY = 0xC0AA0207;
        public const uint E_IMAPI_RECORDER_MEDIA_INCOMPATIBLE = 0xC0AA0203;
        public const uint E_IMAPI_RECORDER_LOCKED = 0xC0AA0210;
        public const uint E_IMAPI_REQUEST_CANCELLED = 0xC0AA0002;
        public const uint E_IMAPI_UNEXPECTED_RESPONSE_FROM_DEVICE = 0xC0AA0301;
        public const uint IMAPI_E_IMAGE_SIZE_LIMIT = 0xC0AAB120;
    }
    #endregion
}
