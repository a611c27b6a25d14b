/*
 * Turns full-range 8-bit Y, Cb, Cr samples into interleaved RGB bytes. The static Convert reads
 * interleaved or planar input and always writes interleaved output; the 4:2:2 converter calls it
 * in place on data it has spread to full Y Cb Cr pixels. Convert8 makes the output as large as the
 * input, and Convert16 passes NarrowTo8's result to Convert8 with half the length.
 */
using System;
using System.Runtime.InteropServices;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.CLib
{
	unsafe public class PixelConverterYBRFullToRGB : PixelConverter
	{
		public PixelConverterYBRFullToRGB( Sequence dicomMessage) : base( dicomMessage)
		{
		}

		unsafe static public void Convert( byte *inputData, int inputLength, byte *outputData, int outputLength, [MarshalAs(UnmanagedType.U1)] bool planarData)
		{
      const Boolean interleaved = true;

      double blue;
      double red;
      double green;

      int pixelCount;

      int offset;

      byte *pSourceRed;
      byte *pSourceGreen;
      byte *pSourceBlue;

		  if ( inputData == null || outputData == null || inputLength < 0 || outputLength < 0 || inputLength < ( outputLength / 3) * 3)
		  {
		    throw new ArgumentException( "YBR input data length is smaller than the RGB output length");
		  }

		  pSourceRed = inputData;
		  pSourceGreen = inputData + 1;
		  pSourceBlue = inputData + 2;

		  offset = 3;
		  // When planarData is true, the three samples come from separate planes of outputLength /
		  // 3 bytes and advance by 1; otherwise they sit together and advance by 3, e.g. 100
		  // pixels put the Cb plane at +100 and Cr at +200.
		  if ( planarData == interleaved)
		  {
		    int imageFrameLength = outputLength / 3;
		    pSourceRed = inputData;
		    pSourceGreen = inputData + imageFrameLength;
		    pSourceBlue = inputData + ( imageFrameLength * 2);
		    offset = 1;
		  }

		  pixelCount = outputLength / 3;
		  // The guard is needed because the do-while body runs at least once.
		  if ( pixelCount > 0)
		  {
		    do
		    {
		      double Y;
		      double Cb;
		      double Cr;

		      --pixelCount;

		      // Each pixel's three inputs are read before its outputs are written, which lets
		      // interleaved data be converted in place.
		      Y = *pSourceRed; pSourceRed += offset;
		      Cb = *pSourceGreen; pSourceGreen += offset;
		      Cr = *pSourceBlue; pSourceBlue += offset;

		      // E.g. Y 100, Cb 128, Cr 200: red 100 + 72 * 1.371 = 198.7, green 100 - 72 * 0.698 =
		      // 49.7, blue 100; the casts truncate to 198, 49 and 100.
		      Cr = Cr - 128;
		      red = Cr * 1.371 + Y;

		      Cb = Cb - 128;
		      green = Y - Cr * 0.698 - Cb * 0.336;

		      blue = Cb * 1.732 + Y;

          // Clamping keeps the casts to byte within 0..255.
          if ( red < 0)
            red = 0;
          else if ( red > 255)
            red = 255;
          if ( green < 0)
            green = 0;
          else if ( green > 255)
            green = 255;
          if ( blue < 0)
            blue = 0;
          else if ( blue > 255)
            blue = 255;

          *outputData = ( byte)red; ++outputData;
          *outputData = ( byte)green; ++outputData;
          *outputData = ( byte)blue; ++outputData;
		    }
		    while ( pixelCount > 0);
		  }
		}

		protected override void Convert8( byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
		{
		  byte[] rgb = new byte[ normalizedInputPixelsLength];
		  fixed ( byte* input = normalizedInputPixels, output = rgb)
		  {
		    Convert( input, normalizedInputPixelsLength, output, rgb.Length, planarData);
		  }
		  SetPixelData( rgb);
		}

		protected override void Convert16( byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
		{
		  Convert8( NarrowTo8( normalizedInputPixels, normalizedInputPixelsLength), normalizedInputPixelsLength / 2, planarData, signedData);
		}

		public void Convert()
		{
		  DoConvert( "RGB");
		}

	}
}
