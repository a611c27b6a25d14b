using System;
using System.Drawing;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display;
using LorbeRio.Display.Utilities;

namespace Reviewer.Common.Conversion
{
    /// <summary>
    /// The <see cref="SimpleFileConverter"/> class provides functions that on their own can be used to convert simple files
    /// from a file format such as Tif or Pdfs, and convert them into their Dicom representations.
    /// </summary>
    public abstract class SimpleFileConverter : FileConverter
    {
        /// <summary>
        /// This method takes a source file, and prepares it for conversion.
        /// </summary>
        public abstract void StartConversion(string file, out int pageCount);

        /// <summary>
        /// This function returns a <see cref="Bitmap"/> for a given page number. 
        /// </summary>
        public abstract Bitmap ConvertPageToBitmap(int pageNumber);

        /// <summary>
        /// This method releases any resources that were used during the conversion process
        /// </summary>
        public abstract void CompleteConversion();

        
        /// <summary>
        /// Initializes the converter by telling it what transfer syntax to save the output as. 
        /// </summary>
        public SimpleFileConverter(string outputTransferSyntax) : base(outputTransferSyntax)
        {
            
        }


        /// <summary>
        /// Performs the conversion on the given file.
        /// </summary>
        public override Sequence PerformConversion(string file, int pageNumber)
        {
            // The working dataset is built as Explicit VR Little Endian and only re-encoded to the
            // requested output syntax once all frames have been copied in.
            int pageCount;
            Sequence conversion = new Sequence(new CTransferSyntax("1.2.840.10008.1.2.1"));
            StartConversion(file, out pageCount);
            Bitmap currentBitmap = null;
            IS snippets = new IS(DicomTag.PageNumberVector);
            try
            {
                int page = 0;
                int copyCount = pageCount;

                // A negative page number converts every page; zero or more converts that single
                // page, and its frame is then numbered 1 in the page vector.
                if (pageNumber >= 0)
                {
                    page = pageNumber;
                    copyCount = 1;
                }

                BitmapUtilities.CopyBitmapToSequence(ref currentBitmap, copyCount, ref conversion,
                                                     delegate(int adPageNumber, ref Bitmap adBitmap)
                                                         {
                                                             // The callback runs once per frame and replaces the
                                                             // shared bitmap, so the previous page's bitmap is
                                                             // released before the next is loaded.
                                                             if (adBitmap != null)
                                                             {
                                                                 adBitmap.Dispose();
                                                                 adBitmap = null;
                                                             }
                                                             // Frame indexes passed in are relative to the first
                                                             // page, so the source page is the starting page plus
                                                             // that offset.
                                                             adBitmap = ConvertPageToBitmap(page + adPageNumber);
                                                         });

                // Page numbers are one-based and count frames written, not source pages, so
                // converting page 5 alone still yields a vector of "1".
                for (int i = 1; i <= copyCount; i++)
                {
                    snippets.Append(i.ToString());
                }

            }
            finally
            {
                // The last bitmap and the converter's resources are released even when a page
                // fails to convert, and the exception still propagates.
                if (currentBitmap != null)
                {
                    currentBitmap.Dispose();
                    currentBitmap = null;
                }
                CompleteConversion();
            }
            
            BitmapUtilities.ConvertTransferSyntax(conversion, m_OutputTransferSyntax);

            US samplesPerPixelElement = (US)conversion.FindElement(DicomTag.SamplesPerPixel);
            // Planar configuration is only set when a positive samples-per-pixel value and a
            // photometric interpretation exist after re-encoding; any other interpretation, such
            // as a monochrome one, gets none.
            if (samplesPerPixelElement != null && samplesPerPixelElement.Count > 0 && samplesPerPixelElement[0] > 0)
            {
                CS photometricInterpretationElement = (CS)conversion.FindElement(DicomTag.PhotometricInterpretation);
                if (photometricInterpretationElement != null && photometricInterpretationElement.Count > 0)
                {
                    US planarConfiguration = null; 

                    switch (photometricInterpretationElement[0].ToUpper())
                    {
                        case "YBR_FULL":
                            planarConfiguration = new US(DicomTag.PlanarConfiguration, (ushort)1);
                            break;
                        case "RGB":
                        case "YBR_FULL_422":
                        case "YBR_PARTIAL_422":
                        case "YBR_RCT":
                        case "YBR_ICT":
                        case "YBR_PARTIAL_420":
                            planarConfiguration = new US(DicomTag.PlanarConfiguration,
                                                         (ushort)0);
                            break;
                        default:
                            break;
                    }
                    if (planarConfiguration != null)
                    {
                        // Any planar configuration already present is replaced so the value
                        // matches the interpretation chosen above.
                        conversion.Add(planarConfiguration, Sequence.DupFlag.Replace);
                    }
                }
            }

            // Each frame is indexed by the page number vector added next, which is what this
            // pointer refers to.
            conversion.Add(new AT(DicomTag.FrameIncrementPointer, 0x0018, 0x2001));
            conversion.Add(snippets, Sequence.DupFlag.Ignore);
            conversion.Add(new CS(DicomTag.BurnedInAnnotation, "YES"));

            return conversion;
        }
    }
}
