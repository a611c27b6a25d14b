/*
 * Turns 4:2:2 studio-range Y Cb Cr bytes into interleaved RGB: every four input bytes, two lumas
 * and one shared chroma pair, become six output bytes. Convert8 sizes its output from that ratio,
 * and Convert16 narrows through NarrowTo8 first.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.CLib
{
  unsafe public
    class PixelConverterYBRPartial422ToRGB : PixelConverter
  {
    public PixelConverterYBRPartial422ToRGB(Sequence dicomMessage)
      : base(dicomMessage)
    {
    }

    /// <summary>
    /// Each Y1 Y2 Cb Cr group of studio-range samples (Y 16..235, chroma 16..240) gives two RGB
    /// pixels.
    /// </summary>
    unsafe static public void Convert(byte* inputData, int inputLength, byte* outputData, int outputLength)
    {
      // Stops at whichever buffer runs out first; trailing bytes short of a whole group are
      // skipped.
      int pairs = Math.Min(inputLength / 4, outputLength / 6);

      for (int i = 0; i < pairs; i++, inputData += 4)
      {
        double cb = inputData[2] - 128.0;
        double cr = inputData[3] - 128.0;

        for (int k = 0; k < 2; k++)
        {
          // Luma 16..235 is stretched to 0..255, e.g. 235 gives 219 * 1.1644 = 255.0 and 16 gives
          // 0.
          double y = (inputData[k] - 16.0) * 1.1644;

          *outputData++ = Clamp(y + cr * 1.596);
          *outputData++ = Clamp(y - cb * 0.3918 - cr * 0.813);
          *outputData++ = Clamp(y + cb * 2.0172);
        }
      }
    }

    private static byte Clamp(double value)
    {
      // Adds 0.5 so the cast rounds to nearest; values outside 0..255 saturate.
      return (byte)(value < 0 ? 0 : (value > 255 ? 255 : value + 0.5));
    }

    protected override void Convert8(byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
    {
      byte[] rgb = new byte[normalizedInputPixelsLength / 4 * 6];
      fixed (byte* input = normalizedInputPixels, output = rgb)
      {
        Convert(input, normalizedInputPixelsLength, output, rgb.Length);
      }
      SetPixelData(rgb);
    }

    protected override void Convert16(byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
    {
      Convert8(NarrowTo8(normalizedInputPixels, normalizedInputPixelsLength), normalizedInputPixelsLength / 2, planarData, signedData);
    }

    public void Convert()
    {
      DoConvert("RGB");
    }
  }
}
