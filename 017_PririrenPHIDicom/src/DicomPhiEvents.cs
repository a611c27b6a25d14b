/*
 * Argument types for the provider's events: one carries the sequence source that became ready, the
 * other the exception from a failed retrieve.
 */
using System;
using Pririren.Misc;


namespace Pririren.PHI.Dicom
{
    // Custom EventArgs class
    public class DicomPhiEventArgs : EventArgs
    {
        public ISequenceSource Subject { get; set; }

        public DicomPhiEventArgs() : base() { }
        public DicomPhiEventArgs(ISequenceSource subject) : this()
        {
            Subject = subject;
        }
    }

    public class DicomPhiErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor, so handlers can read the exception but not replace it.
        /// </summary>
        public Exception Exception { get; private set; }

        public DicomPhiErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }
}
