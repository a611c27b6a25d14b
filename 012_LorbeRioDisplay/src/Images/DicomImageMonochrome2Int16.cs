/*
 * Signed 16-bit grayscale image with a pixel range of -32768 to 32767; loading builds an Int16
 * pixel store and fills it from this image.
 */
using System.Drawing.Imaging;
using LorbeRio.Display.Images.Frames;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.Images
{
    public class DicomImageMonochrome2Int16: DicomImageMonochrome2
	{
		public DicomImageMonochrome2Int16(Sequence imageSequence):base(imageSequence, -32768, 32767)
		{
		}

		protected override void DoLoad()
		{
			base.DoLoad();

			m_ImagePixels = new ImagePixelsGrayscaleInt16(m_ImagePixel, NumberOfFrames);
            m_ImagePixels.LoadPixelData(this);
		}
	}
}
