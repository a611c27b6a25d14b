/*
 * Shared encoding path for the JPEG writers: it screens data sets, captures image geometry once,
 * normalises each frame's samples and hands them to an encoder that a subclass chooses.
 * EncodeFramesStart must run before any frame, because it creates m_PixelConverter and fills the
 * row, column, bit and colour fields that EncodeFrame and EncodeFramesComplete read. Two limits
 * set by each subclass govern depth: m_MaximumAcceptableBitLength decides in CanEncode whether
 * BitsStored is allowed at all, and m_MaximumEncodableBitLength caps the depth actually given to
 * the encoder.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using System;
using System.Text;
using LorbeRio.Common.DcmJpegAsm;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    abstract class DicomStreamWriterJpeg : DicomStreamWriterEncapsulatedFrame
    {
        private ushort m_Rows;
        private ushort m_Columns;
        private ushort m_SamplesPerPixel;
        private ushort m_BitsStored;
        private ushort m_BitsAllocated;
        private ushort m_HighBit;
        /// <summary>
        /// 1 for interleaved samples, otherwise SamplesPerPixel; it multiplies the sample count
        /// handed to Normalize.
        /// </summary>
        private int m_ColorPlanes;
        private PixelConverter m_PixelConverter;
        /// <summary>
        /// Colour space the encoder writes; the lossy base replaces RGB here with YBR_Full_422
        /// after this class has set it.
        /// </summary>
        protected Compress.PInterpretations m_OutputColorSpaceInterpretation;
        /// <summary>
        /// Colour space of the normalised input, left as derived from the photometric
        /// interpretation.
        /// </summary>
        protected Compress.PInterpretations m_InputColorSpaceInterpretation;

        /// <summary>
        /// The depth passed to the encoder is clamped to this: baseline uses 8, extended 12,
        /// lossless 16.
        /// </summary>
        protected int m_MaximumEncodableBitLength = 8;
        /// <summary>
        /// Highest BitsStored CanEncode lets through; all shown subclasses use 16, so for example
        /// 12 bit data passes a baseline writer and is then clamped to 8.
        /// </summary>
        protected int m_MaximumAcceptableBitLength = 8;

        public DicomStreamWriterJpeg(string transferSyntax, Stream input, int maximumEncodableBitLength, int maximumAcceptableBitLength)
            : base(transferSyntax, input)
        {
            m_MaximumEncodableBitLength = maximumEncodableBitLength;
            m_MaximumAcceptableBitLength = maximumAcceptableBitLength;
        }

        public override bool CanEncode(Sequence sq)
        {
            m_Error = "";

            // double check any existing sequences data
            foreach (Group g in sq)
            {
                foreach (DataElementBase de in g)
                {
                    switch (de.TypeCode)
                    {
                        case VR.SQ:
                            SQ asq = (SQ)de;
                            foreach (Sequence sqx in asq)
                            {
                                // Any nested item that fails rejects the whole data set.
                                if (!CanEncode(sqx))
                                {
                                    return false;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            CImagePixelModule cg = new CImagePixelModule();
            cg.Read(sq);
            if (cg.PixelData == null)
            {
                return true; // blank image, passthru
            }
            if (cg.PixelData.Count == 0)
            {
                return true; // blank image, passthru
            }

            if (!cg.PixelData.Encapsulated)
            {
                return true; // not encapsulated, passthru
            }

            // Only encapsulated pixel data reaches this test; absent, empty and native data all
            // pass before it.
            if (cg.GetFirst_BitsStored(8) > m_MaximumAcceptableBitLength)
            {
                return false;
            }

            return true;
        }

        protected override void EncodeFramesStart(Sequence sequence)
        {
            base.EncodeFramesStart(sequence);

            // Created here and used by every frame's Normalize and by EncodeFramesComplete, so
            // calling those before this method meets a null converter.
            m_PixelConverter = new PixelConverter(sequence);

            CImagePixelModule cg = new CImagePixelModule();
            cg.Read(sequence);

            m_Rows = cg.GetFirst_Rows();
            m_Columns = cg.GetFirst_Columns();
            m_SamplesPerPixel = cg.GetFirst_SamplesPerPixel();
            m_BitsStored = cg.GetFirst_BitsStored();
            m_BitsAllocated = cg.GetFirst_BitsAllocated();
            // BitsStored − 1 is supplied as the argument, e.g. 11 for 12 bits stored.
            m_HighBit = cg.GetFirst_HighBit((ushort)(m_BitsStored - 1));
            string photometricInterpretation = cg.GetFirst_PhotometricInterpretation("");
            switch (photometricInterpretation)
            {
                case "MONOCHROME1":
                    m_OutputColorSpaceInterpretation = Compress.PInterpretations.Monochrome1;
                    m_InputColorSpaceInterpretation = Compress.PInterpretations.Monochrome1;
                    break;
                case "MONOCHROME2":
                    m_OutputColorSpaceInterpretation = Compress.PInterpretations.Monochrome2;
                    m_InputColorSpaceInterpretation = Compress.PInterpretations.Monochrome2;
                    break;
                case "YBR_PARTIAL_422":
                    m_OutputColorSpaceInterpretation = Compress.PInterpretations.YBR_Partial_422;
                    m_InputColorSpaceInterpretation = Compress.PInterpretations.YBR_Partial_422;
                    break;
                case "YBR_FULL_422":
                    m_OutputColorSpaceInterpretation = Compress.PInterpretations.YBR_Full_422;
                    m_InputColorSpaceInterpretation = Compress.PInterpretations.YBR_Full_422;
                    break;
                case "PALETTE COLOR":
                    m_OutputColorSpaceInterpretation = Compress.PInterpretations.RGB;
                    m_InputColorSpaceInterpretation = Compress.PInterpretations.RGB;
                    // conversion of palette to RGB before jpeg encoding
                    cg.Set_PhotometricInterpretation("RGB");
                    // Palette data is expanded to three samples before encoding, so both colour
                    // spaces are RGB and the sample count follows the converted pixels.
                    m_SamplesPerPixel = 3;
                    PixelConverterColorPaletteToRGB m_PixelConverterPalette = new PixelConverterColorPaletteToRGB(sequence);
                    m_PixelConverterPalette.Convert(cg.PixelData);
                    break;

                case "YBR_ICT":
                case "YUV_ICT":
                case "YBR_RCT":
                case "YUV_RCT":
                case "YBR_FULL":
                    m_OutputColorSpaceInterpretation = Compress.PInterpretations.YBR_Full;
                    m_InputColorSpaceInterpretation = Compress.PInterpretations.YBR_Full;
                    break;
                case "RGB":
                    m_OutputColorSpaceInterpretation = Compress.PInterpretations.RGB;
                    m_InputColorSpaceInterpretation = Compress.PInterpretations.RGB;
                    break;
                default:
                    // Any other interpretation, an empty one included, stops encoding with
                    // ApplicationException before any frame is written.
                    throw new ApplicationException(string.Format("DicomStreamWriterJpegLossless.EncodeFrame. Invalid PhotometricInterpretation ({0})", photometricInterpretation));
            }

            m_ColorPlanes = 1;
            // Example: RGB with PlanarConfiguration 1 gives 3 planes; interleaved RGB or any
            // monochrome image gives 1.
            if (cg.GetFirst_PlanarConfiguration(0) != 0)
            {
                m_ColorPlanes = m_SamplesPerPixel;
            }
        }

        protected override void EncodeFramesComplete(Sequence sequence)
        {
            base.EncodeFramesComplete(sequence);
            // Runs after the base completion, so the converter's modified values are written into
            // the sequence last.
            m_PixelConverter.UpdateSequenceWithModifiedValues();
        }

        public abstract unsafe uint EncodeFrame(ushort columns, ushort rows, ushort bitsStored, ushort samplesPerPixel, byte* compressedData, uint compressedDataLen, byte* uncompressedData, uint uncompressedDataLen);

        protected virtual unsafe uint EncodeFrame(Compress encoder, byte* uncompressedData, uint uncompressedDataLen, byte* compressedData, uint compressedDataLen)
        {
            uint compressedBytes = 0;
            // The encoder reports bytes written through a pointer to the local, which becomes the
            // return value; compressedDataLen passes the buffer's capacity.
            encoder.CompressFrame(compressedData, compressedDataLen, uncompressedData, uncompressedDataLen, &compressedBytes);
            return compressedBytes;
        }

        protected override unsafe void EncodeFrame(Sequence sequence, byte[] uncompressedData, byte[] compressedData, out uint compressedBytes)
        {
            compressedBytes = 0;

            int bitStored = m_BitsStored;
            // Example: with BitsStored 12 a baseline writer encodes at 8, an extended writer at
            // 12, and a lossless writer keeps 12.
            if (bitStored > m_MaximumEncodableBitLength)
            {
                bitStored = m_MaximumEncodableBitLength;
            }

            byte[] normalizedUncompressedData = null;
            int normalizedLength = 0;
            // Sample count is Columns × Rows × ColorPlanes, e.g. 512 × 512 × 3 = 786432 for planar
            // RGB and 262144 for interleaved; the normalised array and its length come back
            // through the ref parameters.
            m_PixelConverter.Normalize(uncompressedData, uncompressedData.Length, m_Columns * m_Rows * m_ColorPlanes, m_BitsAllocated, m_HighBit, bitStored, m_ColorPlanes, ref normalizedUncompressedData, ref normalizedLength);

            fixed (byte* compDataPtr = &compressedData[0], unCompDataPtr = &normalizedUncompressedData[0])
            {
                // The full compressed buffer length is offered to the encoder, while for the input
                // only the normalised length is passed, not the array size.
                compressedBytes = EncodeFrame(m_Columns, m_Rows, (ushort)bitStored, m_SamplesPerPixel, compDataPtr, (uint)compressedData.Length, unCompDataPtr, (uint)normalizedLength);
            }
        }
    }
}
