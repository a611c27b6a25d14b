namespace Reviewer.Common.IO
{
    /// <summary>
    /// Specifies whattype of DICOM file set will be critical to a DicomDirReader.
    /// </summary>
    public enum DicomDirReadMode
    {
        /// <summary>
        /// DoNotRead is the default value of an unset mode.
        /// </summary>
        DoNotRead,
        UseIfAvailable,
        UseOnlyDicomDir
    }
}
