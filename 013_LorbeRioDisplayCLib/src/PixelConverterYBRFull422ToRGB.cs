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

		public void Convert()
		{
		  // Only the target photometric interpretation is supplied; the conversion work happens in
		  // DoConvert.
		  DoConvert( "RGB");
      return;
		}
	}
}
