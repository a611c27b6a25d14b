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

    public void Convert()
    {
      // DoConvert carries out the whole conversion to RGB.
      DoConvert("RGB");
    }
  }
}
