/*
 * Decodes RLE-encapsulated frames without the JPEG base class: CanDecode screens the data set,
 * DecodeFramesStart marks colour output as planar once, and DecodeFrame hands each frame to a new
 * DecompressRLE. The photometric interpretation is never rewritten here, and no colour conversion
 * flag is passed to the decompressor.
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
    public class DicomStreamReaderRLE : DicomStreamReaderEncapsulatedFrame
    {
        public DicomStreamReaderRLE(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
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
                // A failing item in any nested sequence fails the outer data set as well.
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

            // Unlike the JPEG reader there is no encapsulation test, so native pixel data also
            // reaches this check and is refused above 16 bits allocated, for example 32.
            if (cg.GetFirst_BitsAllocated(8) > 16)
            {
                return false;
            }

            return true;
        }

        protected override unsafe void DecodeFrame(Sequence inputSequence, byte[] compressedData, int offset, int length, byte[] uncompressedData)
        {
            DecompressRLE decompress = new DecompressRLE();

            // Pinning element 0 means an empty input or output array throws
            // IndexOutOfRangeException; offset and length select this frame's bytes within
            // compressedData, and m_BytesInFrame is passed as the output size.
            fixed (byte* srcBuffer = &compressedData[0], destBuffer = &uncompressedData[0])
            {
                decompress.DecompressFrame(srcBuffer + offset, (uint)length, destBuffer, (uint)m_BytesInFrame, m_IsSigned);
            }
        }

        public override void DecodeFramesStart(Sequence sequence, OData oData)
        {
            base.DecodeFramesStart(sequence, oData);

            // RGB and the YBR and YUV family are labelled planar (value 1); monochrome and any
            // other interpretation get no PlanarConfiguration element from here.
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
                case "RGB":
                    sequence.Add(new US(DicomTag.PlanarConfiguration, 1)); // update planarconfiguration
                    break;

                default:
                    break;
            }
        }
    }
}
