/*
 * Turns a text file into a DICOM image by drawing its whole content as one page of antialiased
 * gray text on white. StartConversion stores the path and reports one page, then the base
 * conversion calls ConvertPageToBitmap, which reads the file and returns the drawn bitmap.
 * CompleteConversion does nothing. PerformConversion then adds secondary-capture descriptive tags
 * to the dataset that the base conversion returns.
 */
using LorbeRio.Common.Lib.DataElement;
using Reviewer.Common.Activation;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using Bitmap=System.Drawing.Bitmap;
using Rectangle=System.Drawing.Rectangle;

namespace Reviewer.Common.Conversion
{
    internal class TxtConverter : SimpleFileConverter    
    {
        /// <summary>
        /// Set by StartConversion and read by ConvertPageToBitmap, so StartConversion must run
        /// first.
        /// </summary>
        private string m_FileName = null;

        /// <summary>
        /// The transfer syntax goes to the base class, whose conversion later re-encodes the pixel
        /// data into it.
        /// </summary>
        public TxtConverter(string outputTransferSyntax)
            : base(outputTransferSyntax)
        {
        }

        /// <summary>
        /// Initializes the converter to convert into Jpeg Lossless data.
        /// </summary>
        public TxtConverter() : base("1.2.840.10008.1.2.4.57")
        {
        }


        public override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override void StartConversion(string file, out int pageCount)
        {
            m_FileName = file;
            // A text file always counts as one page, so the base conversion draws one bitmap and
            // fills the page number vector with just "1".
            pageCount = 1;
        }

        /// <summary>
        /// The page number is not used; each call reads the whole file again and draws all of it.
        /// </summary>
        public override Bitmap ConvertPageToBitmap(int pageNumber)
        {
            System.IO.StreamReader objReader = new System.IO.StreamReader(m_FileName);

            string textLine = objReader.ReadToEnd();
            objReader.Close();
            // This 1x1 bitmap supplies a Graphics for measuring. It is then scaled to the measured
            // size as the starting image, which is cleared white.
            Bitmap measure = new Bitmap(1, 1);

            int width = 0;
            int height = 0;
            
            // Pixel units keep the measured size in the same units as the bitmap size.
            Font font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);

            Graphics drawing = Graphics.FromImage(measure);
            // Measured sizes are truncated to whole pixels; an empty file measures as zero, so each
            // size is kept at one pixel or more for the bitmap constructor.
            width = Math.Max(1, (int)drawing.MeasureString(textLine, font).Width);
            height = Math.Max(1, (int)drawing.MeasureString(textLine, font).Height);

            Bitmap newImage = new Bitmap(measure, new System.Drawing.Size(width, height));
            Graphics drawing2 = Graphics.FromImage(newImage);
            drawing2.Clear(Color.White);
            drawing2.SmoothingMode = SmoothingMode.AntiAlias;
            drawing2.TextRenderingHint = TextRenderingHint.AntiAlias;
            // Text is drawn in mid-gray from the top-left corner, so the measured size is enough
            // to fit it.
            drawing2.DrawString(textLine, font, new SolidBrush(Color.FromArgb(102, 102, 102)), 0, 0);
            drawing2.Flush();
            return newImage;
        }

        /// <summary>
        /// Nothing is held open between calls, because the reader is closed right after reading.
        /// </summary>
        public override void CompleteConversion()
        {
        }

        /// <summary>
        /// The base conversion builds the pixel data and the image tags. This override adds the
        /// capture-device, date and version tags.
        /// </summary>
        public override Sequence PerformConversion(string file, int pageNumber)
        {
            string editionName = ActivationManager.GetEditionName();
            Sequence conversion = base.PerformConversion(file, pageNumber);
            // These tags are added with Ignore after the base conversion, so they only apply where
            // the base dataset did not already set them.
            conversion.Add(new CS(DicomTag.ConversionType, "WSD"), Sequence.DupFlag.Ignore);
            conversion.Add(new CS(DicomTag.ImageType, "DERIVED\\SECONDARY"), Sequence.DupFlag.Ignore);
            conversion.Add(new LO(DicomTag.Manufacturer, "Pririren Corporation"), Sequence.DupFlag.Ignore);
            conversion.Add(new LO(DicomTag.SecondaryCaptureDeviceID, Environment.MachineName), Sequence.DupFlag.Ignore);
            conversion.Add(new LO(DicomTag.SecondaryCaptureDeviceManufacturerModelName, editionName), Sequence.DupFlag.Ignore);
            // The dates and the time come from the local clock at conversion time.
            conversion.Add(new DA(DicomTag.AcquisitionDate, DateTime.Now.Date), Sequence.DupFlag.Ignore);
            conversion.Add(new DA(DicomTag.ContentDate, DateTime.Now.Date), Sequence.DupFlag.Ignore);
            conversion.Add(new DA(DicomTag.DateOfSecondaryCapture, DateTime.Now.Date), Sequence.DupFlag.Ignore);
            conversion.Add(new TM(DicomTag.TimeOfSecondaryCapture, DateTime.Now), Sequence.DupFlag.Ignore);
            conversion.Add(new LO(DicomTag.SecondaryCaptureDeviceManufacturer, "Pririren Corporation"), Sequence.DupFlag.Ignore);
            conversion.Add(new LO(DicomTag.SecondaryCaptureDeviceSoftwareVersions, LorbeRio.Common.Lib.Global.ImplementationVersionName), Sequence.DupFlag.Ignore);
            return conversion;
        }
    }
}
