/*
 * Colour image that accepts pixel values only up to 255 and throws otherwise. Loading runs the
 * base load first, then builds an ImagePixelsColorYBRRCT for every frame and fills it from this
 * image.
 */
using System;
using LorbeRio.Display.Images.Frames;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.Images
{
  /// <summary>
  /// Summary description for DicomImageColorYBRRCT.
  /// </summary>
  internal class DicomImageColorYBRRCT : DicomImageColorBase
  {
    public DicomImageColorYBRRCT(Sequence imageSequence)
      : base(imageSequence)
    {
      if (m_MaxPixelValue > 255)
      {
        throw new ApplicationException("Unimplemented Color depth");
      }
    }

    protected override void DoLoad()
    {
      base.DoLoad();

      // Uses pixel data and frame count prepared by base.DoLoad.
      m_ImagePixels = new ImagePixelsColorYBRRCT(m_ImagePixel, NumberOfFrames);
      m_ImagePixels.LoadPixelData(this);
    }
  }
}
