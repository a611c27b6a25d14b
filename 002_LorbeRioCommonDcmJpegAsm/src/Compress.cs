/*
 * Builds native JPEG encoders for image frames and maps a managed photometric-interpretation enum
 * onto the native one. Compress holds the frame geometry, the input colour-space value and a
 * pointer to native codec parameters. The 8-, 12- and 16-bit subclasses pass 8, 12 or 16 ahead of
 * the caller's arguments to its constructor. Each concrete class implements CreateEncoder the same
 * way: allocate raw native memory, run a native constructor in place with a mode and fixed
 * arguments, and free the block if that constructor throws. Disposal walks every override up to
 * Compress.Dispose, which calls FinalDestroy only when its flag is true.
 */
using System;
using System.Runtime.InteropServices;

namespace LorbeRio.Common.DcmJpegAsm
{
    public abstract partial class Compress : DcmJpegBase
    {
        //
        // Instance Variables
        //
        protected EP_Interpretation m_InputColorSpaceInterpretation;

        /// <summary>
        /// Frame width as a 16-bit unsigned value, so no frame described here can exceed 65535
        /// columns.
        /// </summary>
        protected ushort m_Columns;

        /// <summary>
        /// Frame height, with the same 65535 ceiling as the column count.
        /// </summary>
        protected ushort m_Rows;

        /// <summary>
        /// Held as ushort like the geometry fields, so any value from 0 to 65535 fits.
        /// </summary>
        protected ushort m_SamplesPerPixel;

        /// <summary>
        /// Native codec parameters; every CreateEncoder below passes this pointer unchanged into
        /// the native encoder constructor, so it has to be in place before an encoder is built.
        /// </summary>
        protected unsafe DJCodecParameter* m_DJCodecParameter;

        //
        // Protected Instance methods
        //
        protected abstract unsafe DJEncoder* CreateEncoder();

        //
        // Public methods
        //
        public abstract unsafe void CompressFrame(byte* compressedFrameBuffer,
            uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer,
            uint uncompressedFrameBufferSize,
            uint* compressedBytes);

        //
        // Protected Helper methods
        //
        protected static EP_Interpretation Convert(PInterpretations interpretation)
        {
            // Matches on enum members, not on their numbers, so reordering PInterpretations keeps
            // the mapping intact. For example PInterpretations.RGB (2) returns EPI_RGB.
            switch (interpretation)
            {
                case PInterpretations.Monochrome1:
                    return EP_Interpretation.EPI_Monochrome1;

                case PInterpretations.Monochrome2:
                    return EP_Interpretation.EPI_Monochrome2;

                case PInterpretations.RGB:
                    return EP_Interpretation.EPI_RGB;

                case PInterpretations.YBR_Full:
                    return EP_Interpretation.EPI_YBR_Full;

                case PInterpretations.YBR_Full_422:
                    return EP_Interpretation.EPI_YBR_Full_422;

                case PInterpretations.YBR_Partial_422:
                    return EP_Interpretation.EPI_YBR_Partial_422;

                // An enum variable can hold any integer, so a cast such as (PInterpretations)6
                // lands here and throws ApplicationException rather than falling back to some
                // default interpretation.
                default:
                    throw new ApplicationException("Internal error. Compress::Convert. Invalid interpretation value");
            }
        }

        // close the unmanaged resources
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            // Only the true path calls FinalDestroy; the false path goes straight to the base
            // without touching it.
            if (t)
            {
                // The finally makes base.Dispose(true) run even when FinalDestroy throws, so the
                // base still gets its call before the exception propagates.
                try { FinalDestroy(); }
                finally { base.Dispose(true); }
            }
            else
                base.Dispose(false);
        }

        /// <summary>
        /// Numbers are set explicitly from 0 to 5 although declared in reverse, so an integer cast
        /// to this type keeps naming the same member; Convert accepts exactly these six values.
        /// </summary>
        public enum PInterpretations
        {
            YBR_Partial_422 = 5,
            YBR_Full_422 = 4,
            YBR_Full = 3,
            RGB = 2,
            Monochrome2 = 1,
            Monochrome1 = 0
        }
    }

    /////////////////////////////
    // 8 Bit Compressors
    /////////////////////////////

    public abstract class Compress8Bit : Compress
    {
        //
        // Constructors
        //
        protected Compress8Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(8, inputColorSpaceInterpretation,
                outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        /// <summary>
        /// Adds no cleanup of its own; the empty try leaves base.Dispose(true) in the finally, so
        /// the chain reaches Compress.Dispose and its FinalDestroy call.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /// <summary>
    /// Same shape as Compress8Bit but passes 12 as the leading constructor argument; the concrete
    /// 12-bit classes below build DJCompressIJG12Bit encoders on top of it.
    /// </summary>
    public abstract class Compress12Bit : Compress
    {
        //
        // Constructors
        //
        protected Compress12Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(12, inputColorSpaceInterpretation,
                outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /// <summary>
    /// Passes 16 as the leading constructor argument. Its subclasses build DJCompressIJG16Bit
    /// encoders and, unlike the 8- and 12-bit ones, pass 36u rather than 40u to NativeMethods.@new.
    /// </summary>
    public abstract class Compress16Bit : Compress
    {
        //
        // Constructors
        //
        protected Compress16Bit(PInterpretations inputColorSpaceInterpretation,
            PInterpretations outputColorSpaceInterpretation,
            ushort columns, ushort rows, ushort samplesPerPixel)
            : base(16, inputColorSpaceInterpretation,
                outputColorSpaceInterpretation, columns, rows, samplesPerPixel)
        {
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /////////////////////////////////
    // Baseline 8 Bit Compressor
    /////////////////////////////////
    public partial class CompressBaseline8Bit : Compress8Bit
    {
        /// <summary>
        /// Builds a DJCompressIJG8Bit in EJM_Sequential mode with 90 as the last argument; the
        /// Extended variant differs only in passing EJM_Extended. Nothing here keeps a copy of the
        /// result, so the caller is the sole holder of the returned pointer.
        /// </summary>
        protected override unsafe DJEncoder* CreateEncoder()
        {
            // Allocation and construction are separate steps: raw memory comes from
            // NativeMethods.@new, and the native constructor then initialises it in place. That is
            // why a failed constructor leaves a block that has to go back to NativeMethods.delete.
            DJCompressIJG8Bit* buffer = (DJCompressIJG8Bit*)NativeMethods.@new(40u);
            // Becomes true only after the constructor returns; if the constructor throws, the flag
            // is still false and the finally frees the buffer before the exception continues up.
            bool constructed = false;
            DJCompressIJG8Bit* encoder;
            try
            {
                // A null allocation skips construction and yields a null encoder without an
                // exception, so callers of CreateEncoder must check the returned pointer.
                encoder = buffer != null
                    ? NativeMethods.ConstructCompressIJG8Bit(buffer, m_DJCodecParameter, EJ_Mode.EJM_Sequential, (byte)90)
                    : null;
                constructed = true;
            }
            finally
            {
                // Only the failure path frees the buffer; after a successful construction it stays
                // allocated and is not released here.
                if (!constructed)
                    NativeMethods.delete(buffer);
            }
            // The concrete encoder pointer is widened to DJEncoder* so the abstract signature can
            // serve every bit depth and mode.
            return (DJEncoder*)encoder;
        }

        /// <summary>
        /// Forwards through Compress8Bit to Compress, where FinalDestroy runs on the true path.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /////////////////////////////////////////
    // Not Hierarchical 8 Bit Compressor
    /////////////////////////////////////////
    public partial class CompressExtended8Bit : Compress8Bit
    {
        /// <summary>
        /// Same allocate, construct-in-place and free-on-throw sequence as the baseline encoder,
        /// with EJM_Extended instead of EJM_Sequential and the same 90.
        /// </summary>
        protected override unsafe DJEncoder* CreateEncoder()
        {
            DJCompressIJG8Bit* buffer = (DJCompressIJG8Bit*)NativeMethods.@new(40u);
            bool constructed = false;
            DJCompressIJG8Bit* encoder;
            try
            {
                encoder = buffer != null
                    ? NativeMethods.ConstructCompressIJG8Bit(buffer, m_DJCodecParameter, EJ_Mode.EJM_Extended, (byte)90)
                    : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeMethods.delete(buffer);
            }
            return (DJEncoder*)encoder;
        }

        /// <summary>
        /// Adds nothing of its own; base.Dispose in the finally carries the call up to Compress.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /////////////////////////////////////////
    // Not Hierarchical 12 Bit Compressor
    /////////////////////////////////////////
    public partial class CompressExtended12Bit : Compress12Bit
    {
        /// <summary>
        /// 12-bit counterpart of CompressExtended8Bit, using DJCompressIJG12Bit and
        /// ConstructCompressIJG12Bit with the same 40u allocation, EJM_Extended mode and 90.
        /// </summary>
        protected override unsafe DJEncoder* CreateEncoder()
        {
            DJCompressIJG12Bit* buffer = (DJCompressIJG12Bit*)NativeMethods.@new(40u);
            bool constructed = false;
            DJCompressIJG12Bit* encoder;
            try
            {
                encoder = buffer != null
                    ? NativeMethods.ConstructCompressIJG12Bit(buffer, m_DJCodecParameter, EJ_Mode.EJM_Extended, (byte)90)
                    : null;
                constructed = true;
            }
            finally
            {
                // If ConstructCompressIJG12Bit throws, encoder is never assigned and the raw block
                // goes back to NativeMethods.delete here.
                if (!constructed)
                    NativeMethods.delete(buffer);
            }
            return (DJEncoder*)encoder;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /////////////////////////////////////////
    // Lossless 8 Bit Compressor
    /////////////////////////////////////////
    public partial class CompressLossless8Bit : Compress8Bit
    {
        /// <summary>
        /// Passes EJM_Lossless with two trailing arguments, 6 and 0, instead of a single 90. The
        /// SV1 classes further down are identical except that they pass 1 where this passes 6.
        /// </summary>
        protected override unsafe DJEncoder* CreateEncoder()
        {
            DJCompressIJG8Bit* buffer = (DJCompressIJG8Bit*)NativeMethods.@new(40u);
            bool constructed = false;
            DJCompressIJG8Bit* encoder;
            try
            {
                encoder = buffer != null
                    ? NativeMethods.ConstructCompressIJG8Bit(buffer, m_DJCodecParameter, EJ_Mode.EJM_Lossless, 6, 0)
                    : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeMethods.delete(buffer);
            }
            return (DJEncoder*)encoder;
        }

        /// <summary>
        /// Empty override; the finally forwards to Compress8Bit and then to Compress.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /////////////////////////////////////////
    // Lossless 12 Bit Compressor
    /////////////////////////////////////////
    public partial class CompressLossless12Bit : Compress12Bit
    {
        /// <summary>
        /// 12-bit counterpart of CompressLossless8Bit, with the same EJM_Lossless, 6 and 0
        /// arguments and the same 40u allocation.
        /// </summary>
        protected override unsafe DJEncoder* CreateEncoder()
        {
            DJCompressIJG12Bit* buffer = (DJCompressIJG12Bit*)NativeMethods.@new(40u);
            bool constructed = false;
            DJCompressIJG12Bit* encoder;
            try
            {
                encoder = buffer != null
                    ? NativeMethods.ConstructCompressIJG12Bit(buffer, m_DJCodecParameter, EJ_Mode.EJM_Lossless, 6, 0)
                    : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeMethods.delete(buffer);
            }
            return (DJEncoder*)encoder;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /////////////////////////////////////////
    // Lossless 16 Bit Compressor
    /////////////////////////////////////////
    public partial class CompressLossless16Bit : Compress16Bit
    {
        /// <summary>
        /// The 16-bit encoder type gets 36u from NativeMethods.@new instead of 40u. The lossless
        /// mode and the 6 and 0 arguments match the 8- and 12-bit lossless classes.
        /// </summary>
        protected override unsafe DJEncoder* CreateEncoder()
        {
            DJCompressIJG16Bit* buffer = (DJCompressIJG16Bit*)NativeMethods.@new(36u);
            bool constructed = false;
            DJCompressIJG16Bit* encoder;
            try
            {
                // Failure handling matches the other encoders: a throwing constructor frees the
                // buffer, and a null buffer returns null.
                encoder = buffer != null
                    ? NativeMethods.ConstructCompressIJG16Bit(buffer, m_DJCodecParameter, EJ_Mode.EJM_Lossless, 6, 0)
                    : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeMethods.delete(buffer);
            }
            return (DJEncoder*)encoder;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /////////////////////////////////////////////
    // Lossless SV1 8 Bit Compressor
    /////////////////////////////////////////////
    public partial class CompressLosslessSV18Bit : Compress8Bit
    {
        /// <summary>
        /// Identical to CompressLossless8Bit except for passing 1 where that class passes 6, with 0
        /// still last.
        /// </summary>
        protected override unsafe DJEncoder* CreateEncoder()
        {
            DJCompressIJG8Bit* buffer = (DJCompressIJG8Bit*)NativeMethods.@new(40u);
            bool constructed = false;
            DJCompressIJG8Bit* encoder;
            try
            {
                encoder = buffer != null
                    ? NativeMethods.ConstructCompressIJG8Bit(buffer, m_DJCodecParameter, EJ_Mode.EJM_Lossless, 1, 0)
                    : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeMethods.delete(buffer);
            }
            return (DJEncoder*)encoder;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /////////////////////////////////////////////
    // Lossless SV1 12 Bit Compressor
    /////////////////////////////////////////////
    public partial class CompressLosslessSV112Bit : Compress12Bit
    {
        /// <summary>
        /// 12-bit version of the SV1 encoder: EJM_Lossless with 1 and 0, built on a 40u block.
        /// </summary>
        protected override unsafe DJEncoder* CreateEncoder()
        {
            DJCompressIJG12Bit* buffer = (DJCompressIJG12Bit*)NativeMethods.@new(40u);
            bool constructed = false;
            DJCompressIJG12Bit* encoder;
            try
            {
                encoder = buffer != null
                    ? NativeMethods.ConstructCompressIJG12Bit(buffer, m_DJCodecParameter, EJ_Mode.EJM_Lossless, 1, 0)
                    : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeMethods.delete(buffer);
            }
            return (DJEncoder*)encoder;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /////////////////////////////////////////////
    // Lossless SV1 16 Bit Compressor
    /////////////////////////////////////////////
    public partial class CompressLosslessSV116Bit : Compress16Bit
    {
        /// <summary>
        /// 16-bit SV1 encoder: the 36u allocation of the 16-bit lossless class, with 1 in place of
        /// 6.
        /// </summary>
        protected override unsafe DJEncoder* CreateEncoder()
        {
            DJCompressIJG16Bit* buffer = (DJCompressIJG16Bit*)NativeMethods.@new(36u);
            bool constructed = false;
            DJCompressIJG16Bit* encoder;
            try
            {
                encoder = buffer != null
                    ? NativeMethods.ConstructCompressIJG16Bit(buffer, m_DJCodecParameter, EJ_Mode.EJM_Lossless, 1, 0)
                    : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeMethods.delete(buffer);
            }
            return (DJEncoder*)encoder;
        }

        /// <summary>
        /// Forwards to Compress16Bit and from there to Compress, where FinalDestroy runs on the
        /// true path.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }
}
