using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Display.Images.Frames {

	public class ImagePixelsColorYBR422 : ImagePixelsColor {
		/////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="imagePixel"></param>
		/// <param name="numberOfFrames"></param>
		/////////////////////////////////////////////////////////////////////////////////////////
		public ImagePixelsColorYBR422(CImagePixelModule imagePixel, int numberOfFrames) : base(imagePixel, numberOfFrames) {
			// Multiplying before dividing keeps integer precision: 600 output bytes give 600 * 4 /
			// 6 = 400, whereas 4 / 6 alone would be 0.
			m_InputFrameLengthInBytes = m_OutputFrameLengthInBytes * 4 / 6; // Four input bytes for every six output bytes
		} // ImagePixelsColorYBR422
	} // ImagePixelsColorYBR422
} // namespace
