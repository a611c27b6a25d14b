/*
 * Loads a palette color image. After the base load, it builds a palette-to-RGB converter from the
 * image sequence and sets the pixel value range from the bit depth of the red palette. It then
 * creates the palette pixel store and loads the pixel data into it.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using LorbeRio.Display.Images.Frames;

namespace LorbeRio.Display.Images
{
    public class DicomImageColorPalette : DicomImageColorBase
    {
        public DicomImageColorPalette(Sequence imageSequence)
            : base(imageSequence, 0, 255)
        {
        }

        protected override void DoLoad()
        {
            base.DoLoad();
            // Only the red palette's bit depth is checked; the green and blue palettes are not
            // examined here.
            PixelConverterColorPaletteToRGB pc = new PixelConverterColorPaletteToRGB((Sequence) m_ImageSequence);
            if (pc.Red.Bits <= 8)
            {
                // Depths up to 8 bits give range 0 to 255; 9 to 16 bits give 0 to 65535; anything
                // deeper throws before any pixels are loaded.
                m_MinPixelValue = 0;
                m_MaxPixelValue = 255;
            }
            else if (pc.Red.Bits <= 16)
            {
                m_MinPixelValue = 0;
                m_MaxPixelValue = UInt16.MaxValue;
            }
            else
            {
                throw new ApplicationException(string.Format("Unimplemented Color Palette Bit Depth {0}", pc.Red.Bits));
            }
            m_ImagePixels = new ImagePixelsColorPalette(m_ImagePixel, NumberOfFrames, pc);
            m_ImagePixels.LoadPixelData(this);
        }
    }
}
