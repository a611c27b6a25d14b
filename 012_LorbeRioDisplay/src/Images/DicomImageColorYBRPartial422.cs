/*
 * YBR 4:2:2 color image that accepts only 8-bit samples and loads its frames through the 4:2:2
 * pixel container after the base load.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.Images.Frames;

namespace LorbeRio.Display.Images
{
	/// <summary>
	/// Color image with YBR partial 4:2:2 pixel data.
	/// </summary>
	public class DicomImageColorYBRPartial422 : DicomImageColorBase
	{
		public DicomImageColorYBRPartial422(Sequence imageSequence) : base(imageSequence) 
		{
			// A maximum above 255 means more than 8 stored bits, which this type rejects with an
			// exception.
			if (m_MaxPixelValue > 255)
			{
				throw(new ApplicationException("Unimplemented Color depth"));
			}
		}
		protected override void DoLoad()
		{
			base.DoLoad ();
			m_ImagePixels = new ImagePixelsColorYBR422(m_ImagePixel, NumberOfFrames);
			m_ImagePixels.LoadPixelData(this);
		}
	}
}
