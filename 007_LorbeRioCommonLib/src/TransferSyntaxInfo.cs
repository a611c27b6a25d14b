/*
 * Names the DICOM transfer syntax UIDs as string constants and turns a UID into a readable
 * description through a single switch.
 */
namespace LorbeRio.Common.Lib
{
    public class TransferSyntaxInfo
    {
        /// <summary>
        /// These must stay const because GetDescription uses them as case labels, which accept only
        /// compile-time constants; OB.ReadDataXml also assigns LittleEndianImplicitVR as the
        /// transfer syntax for data read from XML.
        /// </summary>
        public const string LittleEndianImplicitVR = "1.2.840.10008.1.2";
        public const string LittleEndianExplicitVR = "1.2.840.10008.1.2.1";
        public const string BigEndianExplicitVR = "1.2.840.10008.1.2.2";
        public const string JpegProcess1Baseline = "1.2.840.10008.1.2.4.50"; // jpeg baseline
        public const string JpegProcessExt24 = "1.2.840.10008.1.2.4.51"; // jpeg extended
        public const string JpegProcess14Lossless = "1.2.840.10008.1.2.4.57"; // jpeg lossless non hierarchical
        public const string JpegProcess14LosslessSV1 = "1.2.840.10008.1.2.4.70"; // jpeg lossless non hierarchical first order prediction
        public const string JpegLossless = "1.2.840.10008.1.2.4.80"; // jpeg lossless default
        public const string JpegNearLossless = "1.2.840.10008.1.2.4.81"; // jpeg near lossless
        public const string Jpeg2000Lossless = "1.2.840.10008.1.2.4.90"; // jpeg 2000 lossless
        public const string Jpeg2000 = "1.2.840.10008.1.2.4.91"; // jpeg 2000 default
        public const string Mpeg2 = "1.2.840.10008.1.2.4.100"; // mpeg2 main @ main
        public const string RunLengthEncoding = "1.2.840.10008.1.2.5";

        /// <summary>
        /// Matching is by exact, case-sensitive string value, so a UID with a trailing space or
        /// null character does not match its case and falls through to the default.
        /// </summary>
        public static string GetDescription( string transferSyntax )
        {
            switch( transferSyntax )
            {
                case LittleEndianImplicitVR:
                    return "Little Endian Implicit VR";
                case LittleEndianExplicitVR:
                    return "Little Endian Explicit VR";
                case BigEndianExplicitVR:
                    return "Big Endian Explicit VR";
                case Jpeg2000:
                    return "JPEG 2000";
                case Jpeg2000Lossless:
                    return "JPEG 2000 Lossless";
                case JpegNearLossless:
                    return "JPEG 2000 Near Lossless";
                case JpegProcess14Lossless:
                    return "JPEG Lossless, Non-hierachical";
                case JpegProcess14LosslessSV1:
                    return "JPEG Lossless, Non-hierarchical, First order prediction";
                case JpegProcess1Baseline:
                    return "JPEG Baseline";
                case JpegProcessExt24:
                    return "JPEG Extended";
                case Mpeg2:
                    return "MPEG2 MP@ML";
                case RunLengthEncoding:
                    return "Run-Length Encoding";
                // Null input also lands here, since a switch on a null string matches no case
                // label.
                default:
                    return "Unknown";
            }
        }
    }
}
