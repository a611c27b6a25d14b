/*
 * Supplies lossless JPEG decoders for 8, 12 and 16 bit scans, so every depth DecodeFrame accepts
 * has a decoder.
 */
using LorbeRio.Common.DcmJpegAsm;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    class DicomStreamReaderJpegLossless : DicomStreamReaderJpeg
    {
        public override Decompress GetDecoder8Bit()
        {
            return new DecompressLossless8Bit(m_ColorConvert);
        }
        public override Decompress GetDecoder12Bit()
        {
            return new DecompressLossless12Bit(m_ColorConvert);
        }
        public override Decompress GetDecoder16Bit()
        {
            return new DecompressLossless16Bit(m_ColorConvert);
        }

        public DicomStreamReaderJpegLossless(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode)
        {
            // With this off, RGB frames are decoded without colour conversion, while the YBR and
            // YUV family is still converted.
            m_ColorConvertRGB = false;
        }
    }
}
