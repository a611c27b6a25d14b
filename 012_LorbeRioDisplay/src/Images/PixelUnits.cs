/*
 * Lists the units a pixel value may be given in, plus Unspecified.
 */
using System.Drawing.Drawing2D;

using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Images
{
    public enum PixelUnits
    {
        PX,
        OD,
        HU,
        Unspecified
    }
}
