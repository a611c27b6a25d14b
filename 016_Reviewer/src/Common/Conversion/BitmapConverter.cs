/*
 * Loads an image file with GDI+ and hands out its frames one at a time as separate bitmaps, which
 * the base class turns into pages. StartConversion opens the file into m_Bitmap and reports how
 * many frames it has. ConvertPageToBitmap selects one frame and copies it. CompleteConversion or
 * Dispose releases the loaded image. Calls must come in that order, because m_Bitmap is null
 * before StartConversion and again after CompleteConversion.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;

namespace Reviewer.Common.Conversion
{
    public class BitmapConverter : SimpleFileConverter
    {
        private Bitmap m_Bitmap = null;
        
        public BitmapConverter(string outputTransferSyntax)
            : base(outputTransferSyntax)
        {

        }

        /// <summary>
        /// Uses a fixed transfer syntax UID as the default output syntax for the base class.
        /// </summary>
        public BitmapConverter()
            : base("1.2.840.10008.1.2.4.57")
        {

        }

        public override void Dispose(bool disposing)
        {
            if (m_Bitmap != null)
            {
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }
            base.Dispose(disposing);
        }

        public override void StartConversion(string file, out int pageCount)
        {
            m_Bitmap = (Bitmap)Image.FromFile(file);
            // Only the first frame dimension is counted. For example, a three-page TIFF reports 3
            // and a plain BMP reports 1.
            FrameDimension dimension = new FrameDimension(m_Bitmap.FrameDimensionsList[0]);
            pageCount = m_Bitmap.GetFrameCount(dimension);
        }

        public override Bitmap ConvertPageToBitmap(int pageNumber)
        {
            FrameDimension dimension = new FrameDimension(m_Bitmap.FrameDimensionsList[0]);
            m_Bitmap.SelectActiveFrame(dimension, pageNumber);
            
            Rectangle cloneRect = new Rectangle(0, 0 , m_Bitmap.Width, m_Bitmap.Height);
            // The clone gives the caller its own bitmap, which it owns and must dispose, so the
            // result stays valid after CompleteConversion disposes m_Bitmap.
            Bitmap b = m_Bitmap.Clone(cloneRect, m_Bitmap.PixelFormat);

            return b;
        }

        public override void CompleteConversion()
        {
            if (m_Bitmap != null)
            {
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }
        }
    }
}
