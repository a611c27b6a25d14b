/*
 * Full YBR color image that accepts only 8-bit samples and loads its frames through the
 * interleaved color pixel container after the base load.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display.Images.Frames;

namespace LorbeRio.Display.Images
{
	/// <summary>
	/// Color image with full YBR pixel data.
	/// </summary>
	public class DicomImageColorYBRFull : DicomImageColorBase
	{
		public DicomImageColorYBRFull(Sequence imageSequence) : base(imageSequence) 
		{
			// The base constructor sets 65535 for 9 to 16 stored bits, so this check rejects any
			// depth above 8.
			if (m_MaxPixelValue > 255)
			{
				throw(new ApplicationException("Unimplemented Color depth"));
			}
		}
		protected override void DoLoad()
		{
			base.DoLoad ();
			m_ImagePixels = new ImagePixelsColor(m_ImagePixel, NumberOfFrames);
			m_ImagePixels.LoadPixelData(this);
		}
	}
}
