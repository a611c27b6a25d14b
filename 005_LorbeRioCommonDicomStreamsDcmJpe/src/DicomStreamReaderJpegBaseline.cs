/*
 * Supplies the baseline JPEG decoder for 8 bit scans only; GetDecoder12Bit and GetDecoder16Bit
 * throw ApplicationException, so DecodeFrame fails for any frame whose scanned depth is above 8.
 * m_ColorConvertRGB keeps its default of true.
 */
using LorbeRio.Common.DcmJpegAsm;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using System;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    class DicomStreamReaderJpegBaseline : DicomStreamReaderJpeg
    {
        public override Decompress GetDecoder8Bit()
        {
            return new DecompressBaseline8Bit(m_ColorConvert);
        }
        public override Decompress GetDecoder12Bit()
        {
            throw new ApplicationException("Jpeg baseline does not support 12 bit");
        }
        public override Decompress GetDecoder16Bit()
        {
            throw new ApplicationException("Jpeg baseline does not support 16 bit");
        }

        public DicomStreamReaderJpegBaseline(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode)
        {
        }
    }
}
