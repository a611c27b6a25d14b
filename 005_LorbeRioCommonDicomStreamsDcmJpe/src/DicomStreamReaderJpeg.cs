/*
 * Decodes encapsulated JPEG frames for the reader classes that derive from it, each of which
 * supplies only its three decoder factories. CanDecode screens a data set before reading,
 * DecodeFramesStart rewrites image attributes once before the frames, and DecodeFrame runs per
 * frame. DecodeFrame sets m_ColorConvert from the photometric interpretation before it calls a
 * GetDecoder method, because the subclasses pass that field into the decoder constructor. The bit
 * depth scanned from the JPEG data, not the header, decides which of the three GetDecoder methods
 * is called.
 */
using System;
using System.IO;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.DcmJpegAsm;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    abstract class DicomStreamReaderJpeg : DicomStreamReaderEncapsulatedFrame
    {
        public abstract Decompress GetDecoder8Bit();
        public abstract Decompress GetDecoder12Bit();
        public abstract Decompress GetDecoder16Bit();

        /// <summary>
        /// Colour conversion setting used for RGB frames; subclasses that want RGB left as stored
        /// set it false in their constructors.
        /// </summary>
        protected bool m_ColorConvertRGB = true;
        /// <summary>
        /// Read by the subclasses' GetDecoder methods; it only has meaning once DecodeFrame has set
        /// it for the current frame.
        /// </summary>
        protected bool m_ColorConvert = true;

        public DicomStreamReaderJpeg(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode)
        {
        }

        public override bool CanDecode(Sequence sq)
        {
            m_Error = "";

            if (!base.CanDecode(sq))
            {
                return false;
            }

            // check any existing sequences data
            foreach (Group g in sq)
            {
                // A failing item in any nested sequence makes the whole data set fail, so one
                // unsupported embedded image blocks decoding of the outer one.
                foreach (DataElementBase de in g)
                {
                    switch (de.TypeCode)
                    {
                        case VR.SQ:
                            SQ asq = (SQ)de;
                            foreach (Sequence sqx in asq)
                            {
                                if (!CanDecode(sqx))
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

            // only handle images up to 16 bits allocated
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

            // Only encapsulated pixel data gets this far; it is refused when more than 16 bits are
            // allocated, for example 32.
            if (cg.GetFirst_BitsAllocated(8) > 16)
            {
                return false;
            }

            return true;
        }

        protected override unsafe void DecodeFrame(Sequence inputSequence, byte[] compressedData, int offset, int length, byte[] uncompressedData)
        {
            // The local flag goes to DecompressFrame and is true only for the YBR and YUV family;
            // the field also covers RGB and goes to the decoder constructor, so for RGB the two
            // can differ.
            bool colorConvert = false;

            m_ColorConvert = false;

            Decompress decompress = null;
            try
            {
                switch (m_PhotometricInterpretation)
                {
                    case "YBR_FULL":
                    case "YBR_FULL_422":
                    case "YBR_PARTIAL_422":
                    case "YBR_RCT":
                    case "YUV_RCT":
                    case "YBR_ICT":
                    case "YUV_ICT":
                    case "YBR_PARTIAL_420":
                        colorConvert = true;
                        m_ColorConvert = true;
                        break;

                    case "RGB":
                        m_ColorConvert = m_ColorConvertRGB;
                        break;

                    default:
                        break;
                }

                // Pinning takes the address of element 0, so an empty compressed or output array
                // throws IndexOutOfRangeException before any decoding.
                fixed (byte* srcBuffer = &compressedData[0], destBuffer = &uncompressedData[0])
                {
                    // Depth comes from scanning this frame's JPEG bytes; for example a scan
                    // reporting 10 selects the 12 bit decoder, 14 the 16 bit one, and 17 throws.
                    int bitLength = DcmJpegBase.scanJpegDataForBitDepth(srcBuffer + offset, (uint)length);
                    if (bitLength <= 8)
                    {
                        decompress = GetDecoder8Bit();
                    }
                    else if (bitLength <= 12)
                    {
                        decompress = GetDecoder12Bit();
                    }
                    else if (bitLength <= 16)
                    {
                        decompress = GetDecoder16Bit();
                    }
                    else
                    {
                        throw new ApplicationException("PixelDecoderDcmJpeg.DecodeFrame. Unimplemented pixel type");
                    }

                    decompress.DecompressFrame(srcBuffer + offset, (uint)length, destBuffer, (uint)m_BytesInFrame, m_IsSigned, colorConvert);
                }
            }
            finally
            {
                // If a GetDecoder method threw, as the baseline reader does for 12 bits, nothing
                // was created and nothing is disposed; otherwise the decoder is released even when
                // decompression fails.
                if (decompress != null)
                {
                    decompress.Dispose();
                }
            }
        }

        public override void DecodeFramesStart(Sequence sequence, OData oData)
        {
            base.DecodeFramesStart(sequence, oData);

            switch (m_PhotometricInterpretation)
            {
                case "YBR_FULL":
                case "YBR_FULL_422":
                case "YBR_PARTIAL_422":
                case "YBR_RCT":
                case "YUV_RCT":
                case "YBR_ICT":
                case "YUV_ICT":
                case "YBR_PARTIAL_420":
                    // Matches DecodeFrame, which passes colorConvert true for exactly these
                    // interpretations, so the decoded output is labelled RGB.
                    sequence.Add(new CS(DicomTag.PhotometricInterpretation, "RGB"));
                    break;

                default:
                    break;
            }

            // Added for every interpretation, monochrome included, so the decoded output is
            // described as interleaved (value 0).
            sequence.Add(new US(DicomTag.PlanarConfiguration, 0)); // update planarconfiguration
        }
    }
}
