namespace LorbeRio.Common.Lib.DicomStreams
{
    using System;

    /// <summary>
    /// This enumeration denotes the capabilities of a stream
    /// </summary>
    [Flags]
    public enum StreamCapabilities
    {
        /// <summary>
        /// Values are distinct bits, so capabilities combine with bitwise OR, e.g. Read | Decode is
        /// 9.
        /// </summary>
        Read = 1,
        Write = 2,
        Encode = 4,
        Decode = 8
    }
}
