/*
 * Supplies the lossless SV1 decoders for 8, 12 and 16 bit scans, each built with the
 * m_ColorConvert value DecodeFrame has just set.
 */
using LorbeRio.Common.DcmJpegAsm;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    class DicomStreamReaderJpegLosslessSV1 : DicomStreamReaderJpeg
    {
        public override Decompress GetDecoder8Bit()
        {
            return new DecompressLosslessSV18Bit(m_ColorConvert);
        }
        public override Decompress GetDecoder12Bit()
        {
            return new DecompressLosslessSV112Bit(m_ColorConvert);
        }
        public override Decompress GetDecoder16Bit()
        {
            return new DecompressLosslessSV116Bit(m_ColorConvert);
        }

        public DicomStreamReaderJpegLosslessSV1(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode)
        {
            // Off so that RGB frames keep their samples as stored, the same choice the plain
            // lossless reader makes.
            m_ColorConvertRGB = false;
        }
    }
}
