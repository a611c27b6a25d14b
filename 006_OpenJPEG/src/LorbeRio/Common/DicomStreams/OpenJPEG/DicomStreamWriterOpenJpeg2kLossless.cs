/*
 * Sets up OpenJPEG for lossless JPEG 2000 with one layer and the reversible wavelet, then creates
 * a raw J2K codestream compressor.
 */
using System.IO;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
    public class DicomStreamWriterOpenJpeg2kLossless : DicomStreamWriterOpenJpeg
    {
        protected override unsafe void** CreateCompressor(opj_cparameters* s)
        {
            // For Jpeg2000 Lossless, we use reversible mode with a single layer
            s->tcp_numlayers=1;
            // A rate of 0 sets no rate limit on the single layer, so no data is dropped.
            s->tcp_rates[0] = 0;
            s->irreversible=0;

            return NativeMethods.opj_create_compress(CODEC_FORMAT.OPJ_CODEC_J2K);
        }

        public DicomStreamWriterOpenJpeg2kLossless(string transferSyntax, Stream input)
            : base(transferSyntax, input, 16)
        {
        }
    }

}
