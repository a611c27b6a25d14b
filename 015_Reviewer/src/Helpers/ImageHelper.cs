/*
 * Renders a scaled preview bitmap from a DICOM instance's Part 10 file, with overloads that
 * default to 256 pixels wide and no square padding.
 */
using System.Drawing;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.Images;

using Reviewer.Common.IOD;
using Reviewer.Common.Utility;

namespace Reviewer.Helpers
{
    internal static class ImageHelper
    {
        public const int DefaultPreviewSize = 256;
        public static Bitmap GetPreviewImage(ReviewerInstance instance)
        {
            return GetPreviewImage(instance, DefaultPreviewSize);
        }

        public static Bitmap GetPreviewImage(ReviewerInstance instance, int previewSize)
        {
            return GetPreviewImage(instance, previewSize, false);
        }

        /// <summary>
        /// Reads the file into a sequence, appends it to a temporary image series, loads the image
        /// and builds a bitmap with the default VOI LUT. It then scales the bitmap to previewSize
        /// wide, keeping the aspect ratio. Returns null for a null instance, when no image is
        /// produced, or when a DicomImageException is thrown; the image series is disposed on every
        /// path.
        /// </summary>
        public static Bitmap GetPreviewImage(ReviewerInstance instance, int previewSize, bool squareAspect)
        {
            DicomUtility du = new DicomUtility();
            DicomImageSeries dis = new DicomImageSeries();

            int w;
            int h;
            float ratio;
            Bitmap tmp = null;
            Bitmap output;



            try
            {
                if (instance == null)
                    return null;
                Sequence instanceSequence = du.GetSequenceFromPart10File(instance, DicomReadMode.Normal);
                DicomImage image = dis.AppendImage(instanceSequence);
                if (image == null)
                    return null;
                image.Load();
                image.CreateWindowsBitmap(ref tmp, 0, image.VOILutDefault);
                // Example: a 512x1024 image with previewSize 256 gives ratio 0.5, so w = 256 and h
                // = 512.
                ratio = previewSize / (float)tmp.Width;
                w = previewSize;
                h = (int)(tmp.Height * ratio);
                var newSize = new Size(w, h);
                // When squared, the scaled image is centred on a previewSize square filled with
                // black; 256x128 content is drawn at y = 64. A scaled height above previewSize
                // gives a negative offset, so the image is cut off at the top and bottom.
                if (squareAspect)
                {
                    // pad with blackness
                    output = new Bitmap(previewSize, previewSize);
                    var point = new Point((output.Width - w)/2, (output.Height - h)/2);
                    var destRect = new Rectangle(point, newSize);
                    using (var g = Graphics.FromImage(output))
                    {
                        g.FillRectangle(Brushes.Black, new Rectangle(0, 0, output.Width, output.Height));
                        g.DrawImage(tmp, destRect);
                    }
        
                }
                else
                {
                    output = new Bitmap(tmp, newSize);
                }
                return output;
            }
            catch (DicomImageException)
            {
                return null;
            }
            finally
            {
                if (dis != null)
                {
                    dis.Dispose();
                    dis = null;
                }
            }
        }
    }
}
