using System;

namespace LorbeRio.Common.DcmJpegAsm
{
    // The half of the Compress classes that was native C++/CLI: the codec parameters and the
    // frame compression, done by DCMTK through the glue in NativeMethods.
    public abstract partial class Compress
    {
        protected Compress(int bits, PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
        {
            m_InputColorSpaceInterpretation = Convert(inputColorSpaceInterpretation);
            m_Columns = columns;
            m_Rows = rows;
            m_SamplesPerPixel = samplesPerPixel;
            // Colour is encoded as YCbCr when a YBR output is asked for (subsampled for 4:2:2),
            // else as it comes.
            bool ybr = outputColorSpaceInterpretation >= PInterpretations.YBR_Full;
            bool subsampled = outputColorSpaceInterpretation >= PInterpretations.YBR_Full_422;
            unsafe
            {
                m_DJCodecParameter = NativeMethods.CreateCodecParameter(ybr ? NativeMethods.ECC_lossyYCbCr : NativeMethods.ECC_lossyRGB,
                    NativeMethods.EDC_never, subsampled ? NativeMethods.ESS_422 : NativeMethods.ESS_444);
            }
        }

        protected unsafe void FinalDestroy()
        {
            NativeMethods.DestroyCodecParameter(m_DJCodecParameter);
            m_DJCodecParameter = null;
        }

        /// <summary>
        /// Compresses one frame with the given encoder, then destroys the encoder.
        /// </summary>
        protected unsafe void CompressFrame(DJEncoder* encoder, byte* compressedFrameBuffer,
            uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer,
            uint uncompressedFrameBufferSize,
            uint* compressedBytes)
        {
            try
            {
                NativeMethods.Encode(encoder, m_Columns, m_Rows, m_InputColorSpaceInterpretation, m_SamplesPerPixel,
                    uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedFrameBuffer, compressedFrameBufferSize,
                    compressedBytes, GetType().Name + ".CompressFrame");
            }
            finally
            {
                NativeMethods.DestroyEncoder(encoder);
            }
        }
    }

    public partial class CompressBaseline8Bit
    {
        public CompressBaseline8Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(inputColorSpaceInterpretation, outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        public override unsafe void CompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize, uint* compressedBytes)
        {
            CompressFrame(CreateEncoder(), compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedBytes);
        }
    }

    public partial class CompressExtended8Bit
    {
        public CompressExtended8Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(inputColorSpaceInterpretation, outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        public override unsafe void CompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize, uint* compressedBytes)
        {
            CompressFrame(CreateEncoder(), compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedBytes);
        }
    }

    public partial class CompressExtended12Bit
    {
        public CompressExtended12Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(inputColorSpaceInterpretation, outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        public override unsafe void CompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize, uint* compressedBytes)
        {
            CompressFrame(CreateEncoder(), compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedBytes);
        }
    }

    public partial class CompressLossless8Bit
    {
        public CompressLossless8Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(inputColorSpaceInterpretation, outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        public override unsafe void CompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize, uint* compressedBytes)
        {
            CompressFrame(CreateEncoder(), compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedBytes);
        }
    }

    public partial class CompressLossless12Bit
    {
        public CompressLossless12Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(inputColorSpaceInterpretation, outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        public override unsafe void CompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize, uint* compressedBytes)
        {
            CompressFrame(CreateEncoder(), compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedBytes);
        }
    }

    public partial class CompressLossless16Bit
    {
        public CompressLossless16Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(inputColorSpaceInterpretation, outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        public override unsafe void CompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize, uint* compressedBytes)
        {
            CompressFrame(CreateEncoder(), compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedBytes);
        }
    }

    public partial class CompressLosslessSV18Bit
    {
        public CompressLosslessSV18Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(inputColorSpaceInterpretation, outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        public override unsafe void CompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize, uint* compressedBytes)
        {
            CompressFrame(CreateEncoder(), compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedBytes);
        }
    }

    public partial class CompressLosslessSV112Bit
    {
        public CompressLosslessSV112Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(inputColorSpaceInterpretation, outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        public override unsafe void CompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize, uint* compressedBytes)
        {
            CompressFrame(CreateEncoder(), compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedBytes);
        }
    }

    public partial class CompressLosslessSV116Bit
    {
        public CompressLosslessSV116Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(inputColorSpaceInterpretation, outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        public override unsafe void CompressFrame(byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize, uint* compressedBytes)
        {
            CompressFrame(CreateEncoder(), compressedFrameBuffer, compressedFrameBufferSize,
                uncompressedFrameBuffer, uncompressedFrameBufferSize, compressedBytes);
        }
    }
}
