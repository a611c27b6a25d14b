/*
 * MONOCHROME1 image with signed 16-bit samples whose range is the full Int16 span, loading its
 * frames through the signed 16-bit grayscale container after the base load.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display.Images.Frames;

namespace LorbeRio.Display.Images
{
    public class DicomImageMonochrome1Int16 : DicomImageMonochrome1
    {
		public DicomImageMonochrome1Int16(Sequence imageSequence) : base(imageSequence, Int16.MinValue, Int16.MaxValue) 
		{
		}
		protected override void DoLoad()
		{
			base.DoLoad ();
			m_ImagePixels = new ImagePixelsGrayscaleInt16(m_ImagePixel, NumberOfFrames);
			m_ImagePixels.LoadPixelData(this);
		}
    }
}
