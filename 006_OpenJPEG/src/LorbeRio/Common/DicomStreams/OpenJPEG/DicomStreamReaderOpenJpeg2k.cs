/*
 * Decodes a JPEG 2000 buffer into a native opj_image. It tries the JP2 container codec first and
 * then the raw J2K codestream codec, reusing one codec handle for both attempts.
 */
using System.IO;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
    public class DicomStreamReaderOpenJpeg2k : DicomStreamReaderOpenJpeg
    {
        protected override unsafe opj_image* DecodeToImage(byte[] compressedData, int offset, int length)
        {
            void **s = null;

            try
            { 
                s = NativeMethods.opj_create_decompress(CODEC_FORMAT.OPJ_CODEC_JP2);
                opj_image* cv = DecodeToImage(compressedData, offset, length, s);
                // A non-null image from the JP2 attempt is returned at once, and the finally block
                // still destroys the JP2 codec.
                if (cv != null)
                    return cv;
                NativeMethods.opj_destroy_codec(s);
                // Clearing s keeps the finally block from destroying the JP2 codec a second time.
                s = null;

                s = NativeMethods.opj_create_decompress(CODEC_FORMAT.OPJ_CODEC_J2K);
                // The J2K result is returned as is, so null here means both attempts failed.
                return DecodeToImage(compressedData, offset, length, s);
            }
            finally
            {
                if (s != null)
                    NativeMethods.opj_destroy_codec(s);
            }
        }

        public DicomStreamReaderOpenJpeg2k(string transferSyntax, Stream input, Lib.DataElement.Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode)
        {
        }
    }
}
