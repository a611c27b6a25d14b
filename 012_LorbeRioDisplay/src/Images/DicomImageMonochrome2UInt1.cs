using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Display.Images.Frames;

namespace LorbeRio.Display.Images
{
    /// <summary>
    /// Monochrome2 image with 1-bit samples, passed a 0 to 255 range.
    /// </summary>
    public class DicomImageMonochrome2UInt1 : DicomImageMonochrome2
    {
        public DicomImageMonochrome2UInt1(Sequence imageSequence) :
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
