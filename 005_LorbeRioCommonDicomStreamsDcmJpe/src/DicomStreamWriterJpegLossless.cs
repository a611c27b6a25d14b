/*
 * Chooses a lossless JPEG compressor that fits the frame's stored bit depth. It passes that
 * compressor and the caller's pixel buffers to the inherited EncodeFrame overload and returns the
 * size that overload reports. The colour-space settings come from base-class fields, so they must
 * be set before a frame is encoded.
 */
using System;
using System.IO;
using LorbeRio.Common.DcmJpegAsm;

namespace LorbeRio.Common.DicomStreams.DcmJpeg {
  internal class DicomStreamWriterJpegLossless : DicomStreamWriterJpegLosslessBase {
    public DicomStreamWriterJpegLossless(string transferSyntax, Stream input) : base(transferSyntax, input) {
    }

    override public unsafe uint EncodeFrame(ushort columns, ushort rows, ushort bitsStored, ushort samplesPerPixel,
                                            byte* compressedData, uint compressedDataLen,
                                            byte* uncompressedData, uint uncompressedDataLen) {
      uint compressedSize;

      // The bounds are checked in order. A bitsStored of 10 fails the first test and takes the
      // 12-bit compressor, and 0 falls into the 8-bit branch.
      if (bitsStored <= 8) {
        using (Compress compress = new CompressLossless8Bit(m_InputColorSpaceInterpretation, m_OutputColorSpaceInterpretation, columns, rows, samplesPerPixel)) {
          compressedSize = EncodeFrame(compress, uncompressedData, uncompressedDataLen, compressedData, compressedDataLen);
        }
      } else if (bitsStored <= 12) {
        using (Compress compress = new CompressLossless12Bit(m_InputColorSpaceInterpretation, m_OutputColorSpaceInterpretation, columns, rows, samplesPerPixel)) {
          compressedSize = EncodeFrame(compress, uncompressedData, uncompressedDataLen, compressedData, compressedDataLen);
        }
      } else if (bitsStored <= 16) {
        using (Compress compress = new CompressLossless16Bit(m_InputColorSpaceInterpretation, m_OutputColorSpaceInterpretation, columns, rows, samplesPerPixel)) {
          compressedSize = EncodeFrame(compress, uncompressedData, uncompressedDataLen, compressedData, compressedDataLen);
        }
      } else {
        // Any depth above 16, such as 17, ends here and no frame is encoded.
        throw new ApplicationException("DicomStreamWriterJpegLossless.Encode. Invalid BitsAllocated");
      }
      return compressedSize;
    }
  }
}
