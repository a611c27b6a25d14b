/*
 * Loads an image's pixels as unsigned 8-bit grayscale and passes 0 and 255 to the base
 * constructor. DoLoad runs the base load first, then builds an ImagePixelsGrayscaleUInt8 store
 * from m_ImagePixel and NumberOfFrames and fills it from this image.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.Images.Frames;

namespace LorbeRio.Display.Images {

	public class DicomImageMonochrome1UInt8 : DicomImageMonochrome1 {
		/////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="imageSequence"></param>
		/////////////////////////////////////////////////////////////////////////////////////////
		public DicomImageMonochrome1UInt8(Sequence imageSequence) : base(imageSequence, 0, 255) {
		} // DicomImageMonochrome1UInt8

		protected override void DoLoad() {
			base.DoLoad();

			m_ImagePixels = new ImagePixelsGrayscaleUInt8(m_ImagePixel, NumberOfFrames);
			m_ImagePixels.LoadPixelData(this);
		} // DoLoad
	} // DicomImageMonochrome1UInt8
} // namespace
