/*
 * Supplies progressive JPEG decoders for 8, 12 and 16 bit scans, each constructed with the
 * m_ColorConvert value DecodeFrame sets just before the call. Unlike the lossless readers, it
 * leaves m_ColorConvertRGB at its default of true, so RGB frames are colour converted too.
 */
using System.IO;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.DcmJpegAsm;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    class DicomStreamReaderJpegProgressive : DicomStreamReaderJpeg
    {
        public override Decompress GetDecoder8Bit()
        {
            return new DecompressProgressive8Bit(m_ColorConvert);
        }
        public override Decompress GetDecoder12Bit()
        {
            return new DecompressProgressive12Bit(m_ColorConvert);
        }
        public override Decompress GetDecoder16Bit()
        {
            return new DecompressProgressive16Bit(m_ColorConvert);
        }

        public DicomStreamReaderJpegProgressive(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode)
        {
        }
    }
}
