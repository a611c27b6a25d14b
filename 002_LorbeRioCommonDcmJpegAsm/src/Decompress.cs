/*
 * Defines the decoding side. Decompress holds a pointer to native codec parameters and declares
 * DecompressFrame, which takes a compressed input and an output buffer, each as a raw pointer with
 * its size, plus signedness and YBR flags. The 8-, 12- and 16-bit subclasses forward a
 * convertColor flag to the base constructor. The baseline, extended, lossless, SV1 and progressive
 * classes override Dispose in the same forwarding way. Every override calls its base, so disposal
 * always ends in Decompress.Dispose, which calls FinalDestroy on the true path before calling its
 * own base.
 */
using System.Runtime.InteropServices;

namespace LorbeRio.Common.DcmJpegAsm
{
    public abstract partial class Decompress : DcmJpegBase
    {
        /// <summary>
        /// Native codec parameters for decoding, declared once here so every bit-depth subclass
        /// reaches the same field.
        /// </summary>
        protected unsafe DJCodecParameter* m_DJCodecParameter;

        /// <summary>
        /// Each buffer arrives as a raw pointer with a separate size, since a pointer carries no
        /// length. The two flags are marked U1 so they marshal as one-byte booleans, matching the
        /// attribute on every Dispose(bool) here.
        /// </summary>
        public abstract unsafe void DecompressFrame(
            byte* compressedFrameBuffer, uint compressedFrameBufferSize,
            byte* uncompressedFrameBuffer, uint uncompressedFrameBufferSize,
            [MarshalAs(UnmanagedType.U1)] bool isSigned, [MarshalAs(UnmanagedType.U1)] bool isYBR);

        // close the unmanaged resources
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            // Only the true path runs FinalDestroy.
            if (t)
            {
                // The finally keeps base.Dispose(true) running even if FinalDestroy throws.
                try { FinalDestroy(); }
                finally { base.Dispose(true); }
            }
            else
            {
                // The false path skips FinalDestroy and forwards only to the base.
                base.Dispose(false);
            }
        }
    }

    /////////////////////////////
    // 8 Bit Images
    /////////////////////////////
    public partial class Decompress8Bit : Decompress
    {
        /// <summary>
        /// Forwards convertColor unchanged to the Decompress constructor; unlike the encoder bases,
        /// no bit-depth value is passed here.
        /// </summary>
        protected Decompress8Bit([MarshalAs(UnmanagedType.U1)] bool convertColor)
            : base(convertColor)
        {
        }

        /// <summary>
        /// No cleanup of its own; the finally carries the call to Decompress.Dispose, where
        /// FinalDestroy runs.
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

    public partial class DecompressBaseline8Bit : Decompress8Bit
    {
        /// <summary>
        /// Forwards through Decompress8Bit to Decompress.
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

    public partial class DecompressLossless8Bit : Decompress8Bit
    {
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

    public partial class DecompressExtended8Bit : Decompress8Bit
    {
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

    public partial class DecompressLosslessSV18Bit : Decompress8Bit
    {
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

    public partial class DecompressProgressive8Bit : Decompress8Bit
    {
        /// <summary>
        /// Like the other 8-bit decoders, the progressive one only forwards disposal up the chain.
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

    /////////////////////////////
    // 12 Bit Images
    /////////////////////////////
    public partial class Decompress12Bit : Decompress
    {
        /// <summary>
        /// Same as the 8-bit base: convertColor is the only value passed up.
        /// </summary>
        protected Decompress12Bit([MarshalAs(UnmanagedType.U1)] bool convertColor)
            : base(convertColor)
        {
        }

        /// <summary>
        /// Forwards to Decompress, the first class in this chain that calls FinalDestroy.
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

    public partial class DecompressLossless12Bit : Decompress12Bit
    {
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

    public partial class DecompressExtended12Bit : Decompress12Bit
    {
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

    public partial class DecompressLosslessSV112Bit : Decompress12Bit
    {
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

    public partial class DecompressProgressive12Bit : Decompress12Bit
    {
        /// <summary>
        /// Forwards through Decompress12Bit to Decompress.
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

    /////////////////////////////
    // 16 Bit Images
    /////////////////////////////
    public partial class Decompress16Bit : Decompress
    {
        /// <summary>
        /// 16-bit base with the same single convertColor argument as the 8- and 12-bit bases.
        /// </summary>
        protected Decompress16Bit([MarshalAs(UnmanagedType.U1)] bool convertColor)
            : base(convertColor)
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

    public partial class DecompressLossless16Bit : Decompress16Bit
    {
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

    public partial class DecompressLosslessSV116Bit : Decompress16Bit
    {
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

    public partial class DecompressProgressive16Bit : Decompress16Bit
    {
        /// <summary>
        /// Last override in the 16-bit chain; the call still ends in Decompress.Dispose and
        /// FinalDestroy.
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
