/*
 * Color image type that rejects any maximum pixel value above 255 by throwing in its constructor.
 * DoLoad runs the base load, then builds a YBR 4:2:2 pixel container sized by NumberOfFrames and
 * fills it from this image.
 */
using System;

namespace LorbeRio.Display.Images {
    public class DicomImageColorYBRFull422 : DicomImageColorBase {
        public DicomImageColorYBRFull422(LorbeRio.Common.Lib.DataElement.Sequence imageSequence)
            : base(imageSequence) {
            if (m_MaxPixelValue > byte.MaxValue) {
                throw new ApplicationException("Unimplemented Color depth");
            }
        }

        protected override void DoLoad() {
            base.DoLoad();
            m_ImagePixels = new LorbeRio.Display.Images.Frames.ImagePixelsColorYBR422(m_ImagePixel, NumberOfFrames);
            m_ImagePixels.LoadPixelData(this);
        }
    }
}
