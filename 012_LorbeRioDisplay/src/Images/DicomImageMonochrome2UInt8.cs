/*
 * MONOCHROME2 image with unsigned 8-bit samples in the range 0..255, loading its frames through
 * the 8-bit grayscale container after the base load.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display.Images.Frames;

namespace LorbeRio.Display.Images
{
    public class DicomImageMonochrome2UInt8 : DicomImageMonochrome2
    {
		public DicomImageMonochrome2UInt8(Sequence imageSequence) : base(imageSequence, 0, 255) 
		{
		}
		protected override void DoLoad()
		{
			base.DoLoad ();
			m_ImagePixels = new ImagePixelsGrayscaleUInt8(m_ImagePixel, NumberOfFrames);
			m_ImagePixels.LoadPixelData(this);
		}
    }
}
