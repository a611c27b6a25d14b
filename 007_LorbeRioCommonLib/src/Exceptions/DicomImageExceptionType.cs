/*
 * Names the image failure kinds: two general cases, then missing, invalid or unsupported cases for
 * each image attribute, such as bit depths, rows and columns, pixel layout and pixel data.
 */
namespace LorbeRio.Common.Lib.Exceptions
{
    /// <summary>
    /// Enumeration defining specific types of exceptions that occur when processing a DICOM image
    /// </summary>
    public enum DicomImageExceptionType
    {
        /// <summary>
        /// No explicit values are set, so members number from zero in declaration order; inserting
        /// or reordering members shifts the values of those after.
        /// </summary>
        ErrorDecodingImage,
        ErrorProcessingImage,
        BitsStoredInvalid,
        BitsStoredUnsupported,
        BitsStoredMissing,
        BitsAllocatedInvalid,
        BitsAllocatedUnsupported,
        BitsAllocatedMissing,
        ColumnsMissing,
        PhotometricInterpretationUnknown,
        PhotometricInterpretationInvalid,
        PhotometricInterpretationMissing,
        PixelDataMissing,
        PlanarConfigurationMissing,
        PlanarConfigurationInvalid,
        PlanarConfigurationNotSupported,
        RowsMissing,
        SamplesPerPixelInvalid,
        SamplesPerPixelMissing,
        SamplesPerPixelUnsupported,
        UnsupportedSamplesPerPixel
    }
}
