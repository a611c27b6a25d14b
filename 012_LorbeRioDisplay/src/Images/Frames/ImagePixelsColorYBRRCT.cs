/*
 * A YBR_RCT colour pixel variant whose frames are read through an RGB frame stream built with
 * false as its second argument.
 */
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Display.Images.Frames
{
  internal class ImagePixelsColorYBRRCT : ImagePixelsColor
  {
    public ImagePixelsColorYBRRCT(CImagePixelModule imagePixel, int numberOfFrames) : base(imagePixel, numberOfFrames)
    {
    }

    protected override FrameStream CreateFrameStream(FrameMap fm)
    {
      FrameStreamRGB fsr = new FrameStreamRGB(fm, false);

      return fsr;
    }
  }
}
