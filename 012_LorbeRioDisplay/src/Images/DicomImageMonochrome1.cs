/*
 * Grayscale image variant rendered with the inverted palette, so low pixel values appear light.
 */
using System.Drawing.Imaging;
using LorbeRio.Display.Images.Frames;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Display.Images
{
	public abstract class DicomImageMonochrome1: DicomImageMonochrome
	{
		/// <summary>
		/// Created once when the type is initialised and shared by every instance.
		/// </summary>
		private static ColorPalette s_GrayscalePallete8Inv = CreateGrayscalePalette8Inv();

		public DicomImageMonochrome1(Sequence imageSequence, int minPixelValue, int maxPixelValue): base(imageSequence, minPixelValue, maxPixelValue, s_GrayscalePallete8Inv)
		{
		}

		protected override void DoLoad()
		{
			base.DoLoad();
		}
	}
}
