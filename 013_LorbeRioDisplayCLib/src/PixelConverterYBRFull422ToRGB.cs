using System;
using System.Drawing.Imaging;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Display.CLib
{
	unsafe public class PixelConverterYBRFull422ToRGB : PixelConverter
	{
		public PixelConverterYBRFull422ToRGB( Sequence dicomMessage) : base( dicomMessage)
		{
		}

		/// <summary>
		/// Each Y1 Y2 Cb Cr group gives two RGB pixels; the group is first spread to two full
		/// Y Cb Cr pixels in the output, which the full-range converter then turns to RGB in place.
		/// </summary>
		unsafe static public void Convert( byte *inputData, int inputLength, byte *outputData, int outputLength)
		{
		  int pairs = Math.Min( inputLength / 4, outputLength / 6);
		  byte *output = outputData;

		  for ( int i = 0; i < pairs; i++, inputData += 4, output += 6)
		  {
		    output[ 0] = inputData[ 0];
		    output[ 3] = inputData[ 1];
		    output[ 1] = output[ 4] = inputData[ 2];
		    output[ 2] = output[ 5] = inputData[ 3];
		  }
		  PixelConverterYBRFullToRGB.Convert( outputData, pairs * 6, outputData, pairs * 6, false);
		}

		protected override void Convert8( byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
		{
		  byte[] rgb = new byte[ normalizedInputPixelsLength / 4 * 6];
		  fixed ( byte* input = normalizedInputPixels, output = rgb)
		  {
		    Convert( input, normalizedInputPixelsLength, output, rgb.Length);
		  }
		  SetPixelData( rgb);
		}

		protected override void Convert16( byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
		{
		  Convert8( NarrowTo8( normalizedInputPixels, normalizedInputPixelsLength), normalizedInputPixelsLength / 2, planarData, signedData);
		}

		public void Convert()
		{
		  // Only the target photometric interpretation is supplied; the conversion work happens in
		  // DoConvert.
		  DoConvert( "RGB");
      return;
		}
	}
}
