/*
 * Encodes frames with the extended JPEG compressors, choosing the 8 or 12 bit one by the clamped
 * depth. Limits of 12 and 16 mean CanEncode accepts up to 16 bits stored and the base clamps to
 * 12, so for example 16 becomes 12 and selects the 12 bit encoder.
 */
using LorbeRio.Common.DcmJpegAsm;
using System;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    class DicomStreamWriterJpegExtended : DicomStreamWriterJpegLossyBase
    {
        public DicomStreamWriterJpegExtended(string transferSyntax, Stream input)
            : base(transferSyntax, input, 12, 16)
        { }

        public override unsafe uint EncodeFrame(ushort columns, ushort rows, ushort bitsStored, ushort samplesPerPixel, byte* compressedData, uint compressedDataLen, byte* uncompressedData, uint uncompressedDataLen)
        {
            uint compressedBytes;

            // Depths of 8 or less use the 8 bit encoder and 9 to 12 the 12 bit one; a larger value
            // only arrives when this overload is called directly, and it throws.
            if (bitsStored <= 8)
            {
                using (Compress jEncoder8 = new CompressExtended8Bit(m_InputColorSpaceInterpretation, m_OutputColorSpaceInterpretation, columns, rows, samplesPerPixel))
                {
                    compressedBytes = EncodeFrame(jEncoder8, uncompressedData, uncompressedDataLen, compressedData, compressedDataLen);
                }
            }
            else if (bitsStored <= 12)
            {
                using (Compress jEncoder12 = new CompressExtended12Bit(m_InputColorSpaceInterpretation, m_OutputColorSpaceInterpretation, columns, rows, samplesPerPixel))
                {
                    compressedBytes = EncodeFrame(jEncoder12, uncompressedData, uncompressedDataLen, compressedData, compressedDataLen);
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
