using System;
using System.Runtime.InteropServices;

namespace LorbeRio.Common.DcmJpegAsm
{
    // The half of DecompressRLE that was native C++/CLI: one RLE frame decoded by the glue over
    // DCMTK's DcmRLEDecoder.
    public unsafe partial class DecompressRLE
    {
        /// <summary>
        /// Decodes one RLE frame into little-endian samples, colour by plane while m_PlanarData is
        /// set. isSigned does not change RLE bytes.
        /// </summary>
        public void DecompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize,
            [MarshalAs(UnmanagedType.U1)] bool isSigned)
        {
            NativeMethods.DecodeRLE(compressedFrameBuffer, compressedFrameBufferSize, uncompressedFrameBuffer, uncompressedFrameBufferSize,
                m_PlanarData, m_DJCodecParameter->ReverseDecompressionByteOrder, "DecompressRLE.DecompressFrame");
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (m_DJCodecParameter != null)
            {
                Marshal.FreeHGlobal((IntPtr)m_DJCodecParameter);
                m_DJCodecParameter = null;
            }
        }

        ~DecompressRLE()
        {
            Dispose(false);
        }
    }
}
