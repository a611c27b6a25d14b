/*
 * Supplies extended JPEG decoders for scans up to 12 bits, each built with the m_ColorConvert
 * value DecodeFrame has just set; a scan of 13 to 16 bits reaches GetDecoder16Bit, which throws
 * ApplicationException. RGB colour conversion stays at its default, on.
 */
using LorbeRio.Common.DcmJpegAsm;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using System;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    class DicomStreamReaderJpegExtended : DicomStreamReaderJpeg
    {
        public override Decompress GetDecoder8Bit()
        {
            return new DecompressExtended8Bit(m_ColorConvert);
        }
        public override Decompress GetDecoder12Bit()
        {
            return new DecompressExtended12Bit(m_ColorConvert);
        }
        public override Decompress GetDecoder16Bit()
        {
            throw new ApplicationException("Jpeg extended does not support 16 bit");
        }

        public DicomStreamReaderJpegExtended(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode)
        {
        }
    }
}
