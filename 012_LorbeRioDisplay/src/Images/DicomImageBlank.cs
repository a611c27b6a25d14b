/*
 * An image with no pixel data: 256 by 256 with a single frame, built from an empty sequence. Raw
 * pixel queries return null with zero samples per pixel, so callers must handle that. CreateImage
 * only makes sure the output bitmap exists at the destination size.
 */
using System.Drawing;
using System.Drawing.Imaging;

using LorbeRio.Display.CLib;

using LorbeRio.Display.GraphicTypes;

using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Images
{
    public class DicomImageBlank : DicomImage
    {
        public DicomImageBlank() : base(new Common.Lib.DataElement.Sequence(), 0, 255)
        {
            m_ImageRows = 256;
            m_ImageCols = 256;

            var imageFrame = new DicomImageFrame(this, 0);
            Frames.Add(imageFrame);
        }

        public override int[] GetRawPixelValue(int x, int y)
        {
            return null;
        }

        public override int[] GetRawPixelValues(out int samplesPerPixel, Rectangle rect)
        {
            samplesPerPixel = 0;
            return null;
        }

        public override void CreateImage(ref Bitmap bitmap, int frameNumber, Size sourceSize, Size destSize,
                                         Rectangle destViewRect,
                                         ImageRotateFlipArray imageRotateFlipArray, LUTModifier[] luts, int outputBitsPerSample)
        {
            // Reallocates only when the bitmap is missing or sized differently, disposing the old
            // one first; nothing is drawn into it here.
            if (bitmap == null || bitmap.Width != destSize.Width || bitmap.Height != destSize.Height)
            {
                if (bitmap != null)
                    bitmap.Dispose();
                bitmap = new Bitmap(destSize.Width, destSize.Height, PixelFormat.Format24bppRgb);
            }
        }
    }
}
