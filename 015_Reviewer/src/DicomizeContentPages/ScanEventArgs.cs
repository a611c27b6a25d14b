using System;

namespace Reviewer.DicomizeContentPages
{
    /// <summary>
    /// Raised through FileNewSeriesDicomizeContentPage.ScanEvent as a scan starts and ends.
    /// </summary>
    public class ScanEventArgs : EventArgs
    {
        public ScanEventArgs(ScanState state)
        {
            State = state;
        }

        public ScanState State { get; private set; }
    }
}
