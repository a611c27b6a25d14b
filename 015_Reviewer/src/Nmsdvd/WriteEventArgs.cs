using System;

namespace Reviewer.Nmsdvd
{
    /// <summary>
    /// Progress of a burn, raised by IDiscRecorder.WriteStatus. WriteProgress is a percentage
    /// (0 to 100) of the blocks written.
    /// </summary>
    public class WriteStatusEventArgs : EventArgs
    {
        public WriteStatusEventArgs(WriteStatus writeStatus, long blocksWritten, long totalBlocks)
        {
            WriteStatus = writeStatus;
            BlocksWritten = blocksWritten;
            TotalBlocks = totalBlocks;
        }

        public WriteStatus WriteStatus { get; private set; }
        public long BlocksWritten { get; private set; }
        public long TotalBlocks { get; private set; }

        public double WriteProgress
        {
            get { return TotalBlocks > 0 ? BlocksWritten * 100.0 / TotalBlocks : 0; }
        }
    }

    /// <summary>
    /// A failed burn, raised by IDiscRecorder.WriteError; ErrorCode is the recorder's HRESULT
    /// (see ImapiReturnCodes).
    /// </summary>
    public class WriteErrorEventArgs : EventArgs
    {
        public WriteErrorEventArgs(WriteError error, uint errorCode, string errorMessage)
        {
            Error = error;
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public WriteError Error { get; private set; }
        public uint ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }
    }
}
