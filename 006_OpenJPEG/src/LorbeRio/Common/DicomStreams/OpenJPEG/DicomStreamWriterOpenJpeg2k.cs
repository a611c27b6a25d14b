/*
 * Sets up OpenJPEG for lossy JPEG 2000 and creates a raw J2K codestream compressor. It uses five
 * quality layers with falling rate values, the irreversible wavelet, and a component transform for
 * pixels with three or more samples.
 */
using System.IO;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
    public class DicomStreamWriterOpenJpeg2k : DicomStreamWriterOpenJpeg
    {
        protected override unsafe void** CreateCompressor(opj_cparameters* s)
        {
            // For Jpeg2000 lossy, we use irreversible mode with five quality layers
            s->tcp_numlayers = 5;
            s->tcp_rates[0] = 1920;
            s->tcp_rates[1] = 480;
            s->tcp_rates[2] = 120;
            s->tcp_rates[3] = 30;
            s->tcp_rates[4] = 10;

            s->irreversible = 1;
            // Images with fewer than three samples per pixel leave tcp_mct unchanged, since the
            // component transform works on three components.
            if (m_SamplesPerPixel >= 3)
                s->tcp_mct = 1;

            return NativeMethods.opj_create_compress(CODEC_FORMAT.OPJ_CODEC_J2K);
        }

        public DicomStreamWriterOpenJpeg2k(string transferSyntax, Stream input)
            : base(transferSyntax, input, 16)
        {
        }
    }

}
