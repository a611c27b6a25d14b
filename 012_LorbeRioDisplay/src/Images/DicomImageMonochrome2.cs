/*
 * Grayscale image variant rendered with the normal palette, so low pixel values appear dark.
 */
using System.Drawing.Imaging;
using LorbeRio.Display.Images.Frames;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;

namespace LorbeRio.Display.Images
{
	public abstract class DicomImageMonochrome2: DicomImageMonochrome
	{
		/// <summary>
		/// Built once per type and shared by all instances; index n shows gray level n.
		/// </summary>
		private static ColorPalette s_GrayscalePallete8 = CreateGrayscalePallete8();

		public DicomImageMonochrome2(Sequence imageSequence, int minPixelValue, int maxPixelValue)
            : base(imageSequence, minPixelValue, maxPixelValue, s_GrayscalePallete8)
		{

		}

		protected override void DoLoad()
		{
			base.DoLoad();
		}
	}
}
