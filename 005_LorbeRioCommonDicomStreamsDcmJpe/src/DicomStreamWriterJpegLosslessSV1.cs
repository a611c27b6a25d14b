/*
 * Encodes one frame with the SV1 family of lossless compressors, picking the 8-, 12- or 16-bit
 * variant from bitsStored. The chosen compressor gets the frame size, the sample count and the
 * base class's input and output colour-space fields, then goes to the inherited EncodeFrame
 * overload. Each compressor is disposed by its using block as soon as that call returns, so only
 * one exists per frame.
 */
using System;
using System.IO;
using LorbeRio.Common.DcmJpegAsm;

namespace LorbeRio.Common.DicomStreams.DcmJpeg {
  internal class DicomStreamWriterJpegLosslessSV1 : DicomStreamWriterJpegLosslessBase {
    public DicomStreamWriterJpegLosslessSV1(string transferSyntax, Stream input) : base(transferSyntax, input) {
    }

    public override unsafe uint EncodeFrame(ushort columns, ushort rows, ushort bitsStored, ushort samplesPerPixel,
                                            byte* compressedData, uint compressedDataLen,
                                            byte* uncompressedData, uint uncompressedDataLen) {
      uint compressedSize;

      if (bitsStored <= 8) {
        using (Compress compress = new CompressLosslessSV18Bit(m_InputColorSpaceInterpretation, m_OutputColorSpaceInterpretation, columns, rows, samplesPerPixel)) {
          // The arguments are reordered here because the inherited overload takes the uncompressed
          // source before the compressed destination.
          compressedSize = EncodeFrame(compress, uncompressedData, uncompressedDataLen, compressedData, compressedDataLen);
        }
      } else if (bitsStored <= 12) {
        using (Compress compress = new CompressLosslessSV112Bit(m_InputColorSpaceInterpretation, m_OutputColorSpaceInterpretation, columns, rows, samplesPerPixel)) {
          compressedSize = EncodeFrame(compress, uncompressedData, uncompressedDataLen, compressedData, compressedDataLen);
        }
      } else if (bitsStored <= 16) {
        using (Compress compress = new CompressLosslessSV116Bit(m_InputColorSpaceInterpretation, m_OutputColorSpaceInterpretation, columns, rows, samplesPerPixel)) {
          compressedSize = EncodeFrame(compress, uncompressedData, uncompressedDataLen, compressedData, compressedDataLen);
        }
      } else {
        // This is reached only when bitsStored is above 16.
        throw new ApplicationException("DicomStreamWriterJpegLosslessSV1.Encode. Invalid BitsAllocated");
      }
      return compressedSize;
    }
  }
}
