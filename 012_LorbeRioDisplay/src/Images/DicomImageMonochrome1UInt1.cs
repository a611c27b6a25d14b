/*
 * Loads pixel data through an ImagePixelsGrayscaleUInt1 built over m_ImagePixel for all
 * NumberOfFrames frames, after base.DoLoad has run.
 */
using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Display.Images.Frames;

namespace LorbeRio.Display.Images
{
    public class DicomImageMonochrome1UInt1 : DicomImageMonochrome1
    {
        public DicomImageMonochrome1UInt1(Sequence imageSequence) :
            base(imageSequence, 0, 255)
        {
        }

        protected override void DoLoad()
        {
            base.DoLoad();
            m_ImagePixels = new ImagePixelsGrayscaleUInt1(m_ImagePixel, NumberOfFrames);
            m_ImagePixels.LoadPixelData(this);
        }
    }
}
