/*
 * Loads colour pixel data: the constructor rejects images whose maximum pixel value exceeds 65535,
 * and loading runs the base load before creating and filling a colour pixel store for every frame.
 */
using System;


using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display.Images.Frames;

namespace LorbeRio.Display.Images
{
    public class DicomImageColor : DicomImageColorBase
    {
        public DicomImageColor(Sequence imageSequence) : base(imageSequence)
        {
            if (m_MaxPixelValue > 65535)
                throw new ApplicationException("Unimplemented Color depth");
        }

        protected override void DoLoad()
        {
            base.DoLoad();
        
            m_ImagePixels = new ImagePixelsColor(m_ImagePixel, NumberOfFrames);
            m_ImagePixels.LoadPixelData(this);
        }
    }
}
