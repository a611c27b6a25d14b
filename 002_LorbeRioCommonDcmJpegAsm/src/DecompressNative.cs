using System.Runtime.InteropServices;

namespace LorbeRio.Common.DcmJpegAsm
{
    // The half of the Decompress classes that was native C++/CLI. DCMTK's decoders find the
    // JPEG process in the data, so only the bit depth picks the decoder.
    public abstract partial class Decompress
    {
        protected unsafe Decompress([MarshalAs(UnmanagedType.U1)] bool convertColor)
        {
            // convertColor lets DCMTK turn colour JPEG data that it finds to be YCbCr into RGB.
            m_DJCodecParameter = NativeMethods.CreateCodecParameter(NativeMethods.ECC_lossyYCbCr,
                convertColor ? NativeMethods.EDC_guess : NativeMethods.EDC_never, NativeMethods.ESS_444);
        }

        protected unsafe void FinalDestroy()
        {
            NativeMethods.DestroyCodecParameter(m_DJCodecParameter);
            m_DJCodecParameter = null;
        }

        protected unsafe void DecompressFrame(int bits,
            byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize,
            bool isSigned, bool isYBR)
        {
            NativeMethods.Decode(m_DJCodecParameter, bits, isYBR, compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, isSigned, GetType().Name + ".DecompressFrame");
        }
    }

    public partial class Decompress8Bit
    {
        public override unsafe void DecompressFrame(
            byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize,
            [MarshalAs(UnmanagedType.U1)] bool isSigned, [MarshalAs(UnmanagedType.U1)] bool isYBR)
        {
            DecompressFrame(8, compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, isSigned, isYBR);
        }
    }

    public partial class Decompress12Bit
    {
        public override unsafe void DecompressFrame(
            byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize,
            [MarshalAs(UnmanagedType.U1)] bool isSigned, [MarshalAs(UnmanagedType.U1)] bool isYBR)
        {
            DecompressFrame(12, compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, isSigned, isYBR);
        }
    }

    public partial class Decompress16Bit
    {
        public override unsafe void DecompressFrame(
            byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize,
            [MarshalAs(UnmanagedType.U1)] bool isSigned, [MarshalAs(UnmanagedType.U1)] bool isYBR)
        {
            DecompressFrame(16, compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, isSigned, isYBR);
        }
    }

    public partial class DecompressBaseline8Bit
    {
        public DecompressBaseline8Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressLossless8Bit
    {
        public DecompressLossless8Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressExtended8Bit
    {
        public DecompressExtended8Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressLosslessSV18Bit
    {
        public DecompressLosslessSV18Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressProgressive8Bit
    {
        public DecompressProgressive8Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressLossless12Bit
    {
        public DecompressLossless12Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressExtended12Bit
    {
        public DecompressExtended12Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressLosslessSV112Bit
    {
        public DecompressLosslessSV112Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressProgressive12Bit
    {
        public DecompressProgressive12Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressLossless16Bit
    {
        public DecompressLossless16Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressLosslessSV116Bit
    {
        public DecompressLosslessSV116Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }

    public partial class DecompressProgressive16Bit
    {
        public DecompressProgressive16Bit([MarshalAs(UnmanagedType.U1)] bool convertColor) : base(convertColor) { }
    }
}
