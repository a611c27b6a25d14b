/*
 * Base for grayscale DICOM images. Loading reads the VOI LUT module after the base load. Rendering
 * starts from the modality LUT, applies the caller's modifiers, interpolates the frame into the
 * bitmap, and then attaches the 8-bit palette the subclass supplied (a normal or an inverted gray
 * ramp).
 */
using System.Drawing;
using System.Drawing.Imaging;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display.Images.Frames;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.LUT;
using LorbeRio.Display.CLib;

namespace LorbeRio.Display.Images
{
	public abstract class DicomImageMonochrome: DicomImage
	{
		protected CVOILUTModule	m_VoiLut = null;
		protected CModalityLUTModule m_ModalityLut = null;
		/// <summary>
		/// Palette supplied by the subclass constructor and assigned to every bitmap this class
		/// renders.
		/// </summary>
		private ColorPalette m_ColorPalette = null;

		public DicomImageMonochrome(Sequence imageSequence, int minPixelValue, int maxPixelValue, ColorPalette colorPalette)
            : base(imageSequence, minPixelValue, maxPixelValue)
		{
			m_ColorPalette = colorPalette;
		}

		protected override void DoLoad()
		{
			// The base load runs first, so base state is in place before the VOI LUT is read from
			// the same sequence.
			base.DoLoad();

			m_VoiLut = new CVOILUTModule();
			m_VoiLut.Read(m_ImageSequence);
		}
		/// <summary>
		/// Ramp where index 0 is white and 255 is black; the * 255 / 255 leaves the value
		/// unchanged.
		/// </summary>
		protected static ColorPalette CreateGrayscalePalette8Inv()
		{
			using (Bitmap image = new Bitmap(1, 1, PixelFormat.Format8bppIndexed))
			{
				ColorPalette colorPalette = image.Palette;
				for (uint index = 0; index < 256; index++)
				{
					uint gray = (255 - index) * 255 / 255;
					colorPalette.Entries[index] = Color.FromArgb((int)gray, (int)gray, (int)gray);
				}
				return colorPalette;
			}
		}
		/// <summary>
		/// Identity gray ramp: index n has red, green and blue all equal to n.
		/// </summary>
		protected static ColorPalette CreateGrayscalePallete8()
		{
			using (Bitmap image = new Bitmap(1, 1, PixelFormat.Format8bppIndexed))
			{
				ColorPalette colorPalette = image.Palette;
				for (uint index = 0; index < 256; index++)
				{
					uint gray = index * 255 / 255;
					colorPalette.Entries[index] = Color.FromArgb((int)gray, (int)gray, (int)gray);
				}
				return colorPalette;
			}
		}
		/// <summary>
		/// Builds the lookup by starting from the modality LUT and applying each modifier in array
		/// order, so order matters. Source rectangles are computed for the destination size, view
		/// and rotation before pixels are interpolated. The bitmap is passed by ref, so the palette
		/// is set afterwards on whatever bitmap results.
		/// </summary>
		public override void CreateImage(ref Bitmap bitmap, int frameNumber, Size sourceSize, Size destSize, Rectangle destViewRect, ImageRotateFlipArray imageRotateFlipArray, LUTModifier[] luts, int outputBitsPerSample)
		{
			LUTValues lutValues = GetModalityLUT();
			foreach (LUTModifier lut in luts)
			{
				lutValues.Modify(lut);
			}
			m_ImagePixels.CalculatedAdjustedSourceRects(destSize, destViewRect, imageRotateFlipArray);
			m_ImagePixels.GetInterpolatedPixels(ref bitmap, frameNumber, imageRotateFlipArray, lutValues, outputBitsPerSample);
			bitmap.Palette = m_ColorPalette;
		}
	}
}
