/*
 * Unsigned 16-bit inverted-grayscale image with a pixel range of 0 to 65535; loading builds a
 * UInt16 pixel store and fills it from this image.
 */
using System.Drawing.Imaging;
using LorbeRio.Display.Images.Frames;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.Images
{
    public class DicomImageMonochrome1UInt16: DicomImageMonochrome1
	{
		public DicomImageMonochrome1UInt16(Sequence imageSequence):base(imageSequence, 0, 65535)
		{
		}

		protected override void DoLoad()
		{
			base.DoLoad();

			m_ImagePixels = new ImagePixelsGrayscaleUInt16(m_ImagePixel, NumberOfFrames);
            m_ImagePixels.LoadPixelData(this);
		}
	}
}
