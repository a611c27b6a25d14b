/*
 * Color pixel container for palette images: the frame holds palette indexes, and a palette frame
 * stream turns them into RGB output. The constructor separates the index size read from the image
 * from the output sample size, which comes from the blue palette entry's bit length, and sizes the
 * input and output frames to match.
 */
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Images.Frames
{
    public class ImagePixelsColorPalette : ImagePixelsColor
	{
		PixelConverterColorPaletteToRGB m_DicomColorPalette;
		int m_PalletteIndexSizeInBytes;

		public ImagePixelsColorPalette(CImagePixelModule imagePixel, int numberOfFrames, PixelConverterColorPaletteToRGB dicomColorPalette) : base(imagePixel, numberOfFrames)
		{
			m_DicomColorPalette = dicomColorPalette;

			// The index size must be saved before m_SampleSizeInBytes is replaced with the output
			// size below; without it, the input length and stream would use the palette's depth
			// instead.
			m_PalletteIndexSizeInBytes = m_SampleSizeInBytes;

			//
			// Get modified SamplesPerPixel, InputFrameLengthInBytes, OutputFrameLengthInBytes);
			//
			if (m_DicomColorPalette.Blue.Bits <= 8)
				m_SampleSizeInBytes = 1;
			else if (m_DicomColorPalette.Blue.Bits <= 16)
				m_SampleSizeInBytes = 2;
			else
				throw(new ApplicationException(string.Format("Unsupported Pallette BitLength {0}",m_DicomColorPalette.Blue.Bits.ToString())));

			// For a 512x512 frame with 1-byte indexes and a 16-bit palette, the input is 262144
			// bytes and the output is 3*2*262144 = 1572864 bytes.
			m_InputFrameLengthInBytes = m_PixelsPerFrame * m_PalletteIndexSizeInBytes;
			m_OutputFrameLengthInBytes = 3 * m_SampleSizeInBytes * m_PixelsPerFrame;
		}

		protected override FrameStream CreateFrameStream(FrameMap fm)
		{
			// The stream gets both the index size and the output sample size so it can read
			// indexes of one width and write RGB samples of another.
			return(new FrameStreamColorPalette(fm, m_PalletteIndexSizeInBytes, m_SampleSizeInBytes, m_DicomColorPalette));
		}
	}
}
