/*
 * Reads a JPEG 2000 file and skips its file-format header to reach the codestream. It decodes that
 * codestream into a DICOM Sequence through the library's JPEG 2000 stream reader. If the decoded
 * result is not already in that transfer syntax, it re-encodes it. It derives from FileConverter
 * directly, so it produces a single image per call.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.DicomStreams.OpenJPEG;

namespace Reviewer.Common.Conversion
{
    public class JPEG2000Converter : FileConverter
    {
        #region Public Methods

        public JPEG2000Converter(string outputTransferSyntax)
            : base(outputTransferSyntax)
        {

        }

        /// <summary>
        /// The same fixed UID is also hard-coded for the reader, the comparison and the writer in
        /// PerformConversion.
        /// </summary>
        public JPEG2000Converter()
            : base("1.2.840.10008.1.2.4.90")
        {

        }

        public override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override Sequence PerformConversion(string jp2File, int pageNumber)
        {
            byte[] jp2;
            using (Stream jp2File_ = File.OpenRead(jp2File))
            {
                // After the skip, Position sits at the start of the codestream, and the buffer
                // takes everything that remains. For example, a 10,000-byte file whose header ends
                // at byte 85 yields 9,915 bytes.
                DicomStreamReaderOpenJpeg.SkipJ2PHeader(jp2File_);
                jp2 = new byte[jp2File_.Length - jp2File_.Position];
                jp2File_.Read(jp2, 0, jp2.Length);
            }

            Sequence inSequence;
            using (IDicomStreamReader streamReader = DicomStreamManager.CreateReader("1.2.840.10008.1.2.4.90", null, null, DicomReadMode.Normal))
            {
                
                inSequence = streamReader.DecodeRaw(jp2, 0, jp2.Length, true);
                
            }

            // When the decoded sequence is already in the JPEG 2000 syntax, it is returned without
            // being re-encoded.
            if (inSequence.TransferSyntax.UID.CompareTo("1.2.840.10008.1.2.4.90") == 0)
            {
                return inSequence;
            }

            using (IDicomStreamWriter dicomWriter = DicomStreamManager.CreateWriter("1.2.840.10008.1.2.4.90", null))
            {
                // If no writer is available or the writer rejects the sequence, the decoded
                // sequence is returned unchanged.
                if (dicomWriter == null)
                {
                    return inSequence;
                }

                if (!dicomWriter.CanEncode(inSequence))
                {
                    return inSequence;
                }

                return dicomWriter.Encode(inSequence);
            }
        }
        #endregion
    }
}
