/*
 * Shared base for color DICOM images: the protected constructor derives the pixel value range from
 * the stored bit depth, and CreateImage builds a LUT, places the source rectangles for the
 * requested view, then asks the pixel container for an interpolated bitmap.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;
using System.Drawing;

namespace LorbeRio.Display.Images
{
	public class DicomImageColorBase : DicomImage
	{
		protected DicomImageColorBase(Sequence imageSequence) : base(imageSequence, 0, 0) 
		{
			int BitsStored = m_ImagePixel.GetFirst_BitsStored(UInt16.MaxValue);

			// Picks the range from the bit depth: 8 bits or fewer gives 0..255, 9 to 16 bits gives
			// 0..65535, and anything deeper throws.
			if (BitsStored <= 8)
			{
				m_MinPixelValue = 0;
				m_MaxPixelValue = 255;
			}
			else if (BitsStored <= 16)
			{
				m_MinPixelValue = 0;
				m_MaxPixelValue = 65535;
			}
			else
				throw(new ApplicationException("Unimplemented Color depth"));
		}

		public DicomImageColorBase(Sequence imageSequence, int minPixel, int maxPixel) : base(imageSequence, minPixel, maxPixel) {}

		public override void CreateImage(ref Bitmap bitmap, int frameNumber, Size sourceSize, Size destSize, Rectangle destViewRect, ImageRotateFlipArray imageRotateFlipArray, LUTModifier[] luts, int outputBitsPerSample)
		{
			LUTValues lut = GetModalityLUT();

			// Modifiers change the modality LUT in array order, so a different order can give a
			// different final table; luts must not be null.
			foreach (LUTModifier modifier in luts)
				lut.Modify(modifier);

			// Source rectangles are placed for this destination before interpolation, because the
			// interpolation step reads the source and adjusted destination rectangles.
			m_ImagePixels.CalculatedAdjustedSourceRects(destSize, destViewRect, imageRotateFlipArray);
			m_ImagePixels.GetInterpolatedPixels(ref bitmap, frameNumber, imageRotateFlipArray, lut, outputBitsPerSample);
		}

	}
}
