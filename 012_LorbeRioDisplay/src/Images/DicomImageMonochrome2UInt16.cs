/*
 * Grayscale image type whose base receives the full UInt16 range of 0 to 65535. DoLoad runs the
 * base load, then creates a UInt16 pixel container sized by NumberOfFrames and fills it from this
 * image.
 */
using System;

namespace LorbeRio.Display.Images {
    public class DicomImageMonochrome2UInt16 : DicomImageMonochrome2 {
        public DicomImageMonochrome2UInt16(LorbeRio.Common.Lib.DataElement.Sequence imageSequence)
            : base(imageSequence, UInt16.MinValue, UInt16.MaxValue) {
        }

        protected override void DoLoad() {
            base.DoLoad();
            m_ImagePixels = new LorbeRio.Display.Images.Frames.ImagePixelsGrayscaleUInt16(m_ImagePixel, NumberOfFrames);
            m_ImagePixels.LoadPixelData(this);
        }
    }
}
