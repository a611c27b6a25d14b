using System;
using System.Runtime.InteropServices;

namespace LorbeRio.Common.DcmJpegAsm
{
    // Opaque DCMTK objects, only ever handled through pointers into the native glue
    // (native/lorberio_dcmjpeg.cpp, built to liblorberio_dcmjpeg.so beside this assembly).
    public struct DJEncoder { }
    public struct DJCompressIJG8Bit { }
    public struct DJCompressIJG12Bit { }
    public struct DJCompressIJG16Bit { }
    public struct DJCodecParameter { }

    /// <summary>DCMTK's EP_Interpretation (dcmimgle/diutils.h), same values.</summary>
    public enum EP_Interpretation
    {
        EPI_Monochrome1 = 2,
        EPI_Monochrome2 = 3,
        EPI_RGB = 5,
        EPI_YBR_Full = 9,
        EPI_YBR_Full_422 = 10,
        EPI_YBR_Partial_422 = 11
    }

    /// <summary>DCMTK's EJ_Mode: baseline, sequential (extended) and lossless.</summary>
    public enum EJ_Mode
    {
        EJM_Sequential = 0,
        EJM_Extended = 1,
        EJM_Lossless = 4
    }

    /// <summary>
    /// Parameters of the RLE decoder, the fields of DCMTK's DcmRLECodecParameter; it is held in
    /// an unmanaged block by DecompressRLE.
    /// </summary>
    public struct DcmRLECodecParameter
    {
        public bool Verbose;
        public bool CreateSOPInstanceUID;
        public uint FragmentSize;
        public bool CreateOffsetTable;
        public bool ConvertToSC;
        public bool ReverseDecompressionByteOrder;

        public DcmRLECodecParameter(bool verbose, bool createSOPInstanceUID, uint fragmentSize, bool createOffsetTable, bool convertToSC, bool reverseDecompressionByteOrder)
        {
            Verbose = verbose;
            CreateSOPInstanceUID = createSOPInstanceUID;
            FragmentSize = fragmentSize;
            CreateOffsetTable = createOffsetTable;
            ConvertToSC = convertToSC;
            ReverseDecompressionByteOrder = reverseDecompressionByteOrder;
        }
    }

    internal static unsafe class NativeMethods
    {
        private const string Glue = "lorberio_dcmjpeg";

        // DCMTK's E_CompressionColorSpaceConversion, E_DecompressionColorSpaceConversion, E_SubSampling
        internal const int ECC_lossyYCbCr = 0, ECC_lossyRGB = 1;
        internal const int EDC_guess = 5, EDC_never = 3;
        internal const int ESS_444 = 0, ESS_422 = 1;

        /// <summary>Raw block for an encoder; the glue enlarges it to the size of its largest encoder class.</summary>
        [DllImport(Glue, EntryPoint = "lr_new")]
        public static extern void* @new(UIntPtr size);

        public static void* @new(uint size)
        {
            return @new((UIntPtr)size);
        }

        [DllImport(Glue, EntryPoint = "lr_delete")]
        public static extern void delete(void* block);

        [DllImport(Glue, EntryPoint = "lr_construct_ijg8_quality")]
        public static extern DJCompressIJG8Bit* ConstructCompressIJG8Bit(DJCompressIJG8Bit* block, DJCodecParameter* cp, EJ_Mode mode, byte quality);

        [DllImport(Glue, EntryPoint = "lr_construct_ijg8_lossless")]
        public static extern DJCompressIJG8Bit* ConstructCompressIJG8Bit(DJCompressIJG8Bit* block, DJCodecParameter* cp, EJ_Mode mode, int prediction, int ptrans);

        [DllImport(Glue, EntryPoint = "lr_construct_ijg12_quality")]
        public static extern DJCompressIJG12Bit* ConstructCompressIJG12Bit(DJCompressIJG12Bit* block, DJCodecParameter* cp, EJ_Mode mode, byte quality);

        [DllImport(Glue, EntryPoint = "lr_construct_ijg12_lossless")]
        public static extern DJCompressIJG12Bit* ConstructCompressIJG12Bit(DJCompressIJG12Bit* block, DJCodecParameter* cp, EJ_Mode mode, int prediction, int ptrans);

        [DllImport(Glue, EntryPoint = "lr_construct_ijg16_lossless")]
        public static extern DJCompressIJG16Bit* ConstructCompressIJG16Bit(DJCompressIJG16Bit* block, DJCodecParameter* cp, EJ_Mode mode, int prediction, int ptrans);

        [DllImport(Glue, EntryPoint = "lr_encoder_destroy")]
        public static extern void DestroyEncoder(DJEncoder* encoder);

        [DllImport(Glue, EntryPoint = "lr_codec_parameter_create")]
        public static extern DJCodecParameter* CreateCodecParameter(int compressionColorSpace, int decompressionColorSpace, int sampleFactors);

        [DllImport(Glue, EntryPoint = "lr_codec_parameter_destroy")]
        public static extern void DestroyCodecParameter(DJCodecParameter* parameter);

        [DllImport(Glue, EntryPoint = "lr_encode")]
        private static extern IntPtr Encode(DJEncoder* encoder, ushort columns, ushort rows, EP_Interpretation interpretation, ushort samplesPerPixel,
            byte* input, uint inputSize, byte* output, uint outputSize, uint* written);

        [DllImport(Glue, EntryPoint = "lr_decode")]
        private static extern IntPtr Decode(DJCodecParameter* cp, int bits, int isYBR, byte* input, uint inputSize, byte* output, uint outputSize, int isSigned);

        [DllImport(Glue, EntryPoint = "lr_rle_decode")]
        private static extern IntPtr DecodeRLE(byte* input, uint inputSize, byte* output, uint outputSize, int planar, int reverseByteOrder);

        public static void Encode(DJEncoder* encoder, ushort columns, ushort rows, EP_Interpretation interpretation, ushort samplesPerPixel,
            byte* input, uint inputSize, byte* output, uint outputSize, uint* written, string caller)
        {
            Check(Encode(encoder, columns, rows, interpretation, samplesPerPixel, input, inputSize, output, outputSize, written), caller);
        }

        public static void Decode(DJCodecParameter* cp, int bits, bool isYBR, byte* input, uint inputSize, byte* output, uint outputSize, bool isSigned, string caller)
        {
            Check(Decode(cp, bits, isYBR ? 1 : 0, input, inputSize, output, outputSize, isSigned ? 1 : 0), caller);
        }

        public static void DecodeRLE(byte* input, uint inputSize, byte* output, uint outputSize, bool planar, bool reverseByteOrder, string caller)
        {
            Check(DecodeRLE(input, inputSize, output, outputSize, planar ? 1 : 0, reverseByteOrder ? 1 : 0), caller);
        }

        private static void Check(IntPtr error, string caller)
        {
            if (error != IntPtr.Zero)
                throw new ApplicationException(string.Format("{0}. {1}", caller, Marshal.PtrToStringAnsi(error)));
        }
    }
}
