namespace Reviewer.Common.IO
{
    public enum DicomDirWriteMode
    {
        /// <summary>
        /// No DICOMDIR file will be written.
        /// </summary>
        DoNotWrite,
        /// <summary>
        /// A DICOMDIR file will be written if it is allowed by Part 10 File Meta Information.
        /// </summary>
        WriteIfPossible,
        /// <summary>
        /// A DICOMDIR file will be written and the Media Storage SOP Class UID will be changed to the
        /// value corresponding to medial storage DICOMDIR, if needed.
        /// </summary>
        ForceWrite
    }
}
