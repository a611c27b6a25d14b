/*
 * Rasterizes PDF pages with Aspose.Pdf.Kit and stamps secondary-capture DICOM attributes on each
 * result. StartConversion reads the page count, enforces the page limit, records the largest page
 * width and height, and binds the converter to the file. Each call to ConvertPageToBitmap renders
 * one page as a JPEG at that common size and decodes it into a bitmap. CompleteConversion and
 * Dispose close the converter.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;
using System.Reflection;
using LorbeRio.Common.Lib;
using Aspose.Pdf.Kit;
using Reviewer.Common.Activation;

namespace Reviewer.Common.Conversion
{
    public class PdfConverter : SimpleFileConverter
    {
        /// <summary>
        /// StartConversion throws when a PDF has more pages than this.
        /// </summary>
        private const int MAX_PAGE_COUNT = 300; // Limit to 300 page pdf's

        /// <summary>
        /// Largest page width and height across the document, in the units the page info reports.
        /// Every page image is produced at this size.
        /// </summary>
        int width;
        int height;
        private PdfFileInfo _pdfFileInfo;
        private Aspose.Pdf.Kit.PdfConverter _pdfConv;

        public PdfConverter(string outputTransferSyntax)
            : base(outputTransferSyntax)
        {

        }

        public PdfConverter()
            : base("1.2.840.10008.1.2.4.57")
        {

        }

        public override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Cleanup();
        }

        /// <summary>
        /// Closes the bound converter and drops both references. A second call does nothing.
        /// </summary>
        private void Cleanup()
        {
            if (_pdfFileInfo != null)
            {
                _pdfFileInfo = null;
            }
            if (_pdfConv != null)
            {
                _pdfConv.Close();
                _pdfConv = null;
            }
        }

        public override void StartConversion(string file, out int pageCount)
        {
            try
            {
                // Any failure to load the license file is swallowed, so the conversion continues
                // either way.
                License license = new License();
                license.SetLicense("Aspose.Pdf.Kit.lic");
            }
            catch (Exception)
            {
            }

            _pdfFileInfo = new PdfFileInfo(file);
            pageCount = _pdfFileInfo.NumberofPages;

            // Checked before the size scan and binding, so an over-limit PDF is never bound to the
            // converter.
            if (pageCount > MAX_PAGE_COUNT)
            {
                throw new Exception("Cannot convert documents with more than " + MAX_PAGE_COUNT + " pages");
            }

            // Must run before any page is converted, since width and height stay 0 until it does.
            getMaxPageSize();

            // Get the pdf converter from Aspose for handling the PDF stuff
            _pdfConv = new Aspose.Pdf.Kit.PdfConverter();
            _pdfConv.BindPdf(file);
        }

        public override Bitmap ConvertPageToBitmap(int pageNumber)
        {
            // Locking on the type object serializes page conversions across every PdfConverter
            // instance in the process.
            lock (typeof(Aspose.Pdf.Kit.PdfConverter))
            {
                pageNumber++; //because _pdfConv expects pages to start at 1, not 0
                
                // Set the page number to convert
                _pdfConv.StartPage = pageNumber;
                _pdfConv.EndPage = pageNumber;

                // Perform the conversion now to a Bitmap
                _pdfConv.DoConvert();
                using (MemoryStream ms = new MemoryStream())
                {
                    if (_pdfConv.HasNextImage())
                    {
                        // Each page is written at the shared maximum size with quality 100, so
                        // pages of different sizes all come out with the same dimensions.
                        _pdfConv.GetNextImage(ms, ImageFormat.Jpeg, width, height, 100);

                        // The decoded image is copied so the returned bitmap does not depend on
                        // the stream, which is disposed on return.
                        using (Bitmap decoded = new Bitmap(ms))
                        {
                            return new Bitmap(decoded);
                        }
                    }
                    else
                    {
                        // Throws when the conversion produced no image for the requested page.
                        throw new ApplicationException("Missing page");
                    }
                }
            }
        }

        public override void CompleteConversion()
        {
            Cleanup();
        }

        /// <summary>
        /// Sets the same secondary-capture attributes as DocumentConverter, replacing any value the
        /// base already wrote.
        /// </summary>
        public override Sequence PerformConversion(string file, int pageNumber)
        {
            string activationName = ActivationManager.GetEditionName();

            Sequence sequence = base.PerformConversion(file, pageNumber);

            sequence.Add(new CS(new DicomTag(0x00080064), "WSD"), Sequence.DupFlag.Replace);
            sequence.Add(new CS(new DicomTag(0x00080008), "DERIVED" + "\\" + "SECONDARY"), Sequence.DupFlag.Replace);
            sequence.Add(new LO(new DicomTag(0x00080070), "Pririren Corporation"), Sequence.DupFlag.Replace);
            sequence.Add(new LO(new DicomTag(0x00181010), System.Environment.MachineName), Sequence.DupFlag.Replace);
            sequence.Add(new LO(new DicomTag(0x00181018), activationName), Sequence.DupFlag.Replace);

            sequence.Add(new DA(new DicomTag(0x00080022), System.DateTime.Now.Date), Sequence.DupFlag.Replace);
            sequence.Add(new DA(new DicomTag(0x00080023), System.DateTime.Now.Date), Sequence.DupFlag.Replace);
            sequence.Add(new DA(new DicomTag(0x00181012), System.DateTime.Now.Date), Sequence.DupFlag.Replace);

            sequence.Add(new TM(new DicomTag(0x00181014), System.DateTime.Now), Sequence.DupFlag.Replace);

            sequence.Add(new LO(new DicomTag(0x00181016), "Pririren Corporation"), Sequence.DupFlag.Replace);
            sequence.Add(new LO(new DicomTag(0x00181019), Global.ImplementationVersionName), Sequence.DupFlag.Replace);

            return sequence;
        }

        /// <summary>
        /// Gets the maximum width and height of all the pages in a PDF to construct
        /// a page of the maximum size for all to align
        /// </summary>
        private void getMaxPageSize()
        {
            width = 0;
            height = 0;
            // Pages are numbered from 1. For example, pages of 612x792 and 842x595 give a width of
            // 842 and a height of 792. Sizes are truncated to int.
            for (int i = 1; i <= _pdfFileInfo.NumberofPages; i++)
            {
                width = Math.Max(width, (int)_pdfFileInfo.GetPageWidth(i));
                height = Math.Max(height, (int)_pdfFileInfo.GetPageHeight(i));
            }
        }
    }
}
