/*
 * Reads implicit-VR little-endian DICOM: byte-level reads come from DicomStreamReaderLittleEndian,
 * and each element is parsed by ReadElementImplicitVR, since the stream carries no VR field.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib;
using LorbeRio.Logger;

namespace LorbeRio.Common.DicomStreams
{
    public class DicomStreamReaderLittleEndianImplicitVR : DicomStreamReaderLittleEndian
    {
        public DicomStreamReaderLittleEndianImplicitVR
            (string transferSyntax, System.IO.Stream input,
            Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode) {}

        public override DataElementBase ReadDicomElement(DicomTag tag)
        {
            return ( ReadElementImplicitVR(tag) );
        }
    }
}
