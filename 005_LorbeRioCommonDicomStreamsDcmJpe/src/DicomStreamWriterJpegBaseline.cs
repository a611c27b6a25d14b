/*
 * Encodes frames with the 8 bit baseline JPEG compressor. Its limits of 8 and 16 let CanEncode
 * accept up to 16 bits stored while the base clamps the depth to 8, so the exception branch is not
 * reached through the base EncodeFrame.
 */
using LorbeRio.Common.DcmJpegAsm;
using System;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    class DicomStreamWriterJpegBaseline : DicomStreamWriterJpegLossyBase
    {
        public DicomStreamWriterJpegBaseline(string transferSyntax, Stream input)
            : base(transferSyntax, input, 8, 16)
        { }

        public override unsafe uint EncodeFrame(ushort columns, ushort rows, ushort bitsStored, ushort samplesPerPixel, byte* compressedData, uint compressedDataLen, byte* uncompressedData, uint uncompressedDataLen)
        {
            uint compressedBytes;

            if (bitsStored <= 8)
            {
                // The using block disposes the encoder after each frame, even when compression
                // throws.
                using (Compress jEncoder8 = new CompressBaseline8Bit(m_InputColorSpaceInterpretation, m_OutputColorSpaceInterpretation, columns, rows, samplesPerPixel))
                {
                    compressedBytes = EncodeFrame(jEncoder8, uncompressedData, uncompressedDataLen, compressedData, compressedDataLen);
                }
            }
            else
            {
                throw new ApplicationException("DicomStreamWriterJpegBaseline.Encode. Invalid BitsAllocated");
            }
            return compressedBytes;
        }
    }
}
