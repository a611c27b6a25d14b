/*
 * Presents grayscale frames with one bit stored per pixel to the display pipeline. The constructor
 * sizes input frames as packed bits and output frames as one byte per pixel. The other methods
 * read the frame from GetFrameMap as one byte per pixel. Rendering hands that frame and a lookup
 * table to a bilinear resizer, while histogram, min/max and raw pixel queries work in a 0..1
 * range. The raw queries read the current frame, not a frame number passed by the caller.
 */
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;
using System;
using System.Drawing;

namespace LorbeRio.Display.Images.Frames
{
	/// <summary>
	/// This class implements a DisplayImage in which the pixel data is
	/// BitsStored=1, BitsAllocated=1, and HighBit=0.
	/// </summary>
	public class ImagePixelsGrayscaleUInt1 : ImagePixelsBase
	{
		/// <summary>
		/// Constructs an ImagePixels to manage un-compressed (native) Grayscale pixel data.
		/// as an Monochrome1 image.
		/// </summary>
		/// <param name="imagePixel">The Image Pixel Module.</param>
		/// <param name="numberOfFrames"></param>
		/// <exception cref="ArgumentNullException"></exception>
		public ImagePixelsGrayscaleUInt1(CImagePixelModule imagePixel, int numberOfFrames)
			: base(imagePixel, numberOfFrames, 1)
		{
			// Eight pixels pack into each input byte, rounding up: 10 pixels need (10+7)/8 = 2
			// bytes, while the output keeps 10 bytes, one per pixel.
			m_InputFrameLengthInBytes = (m_PixelsPerFrame + 7) / 8;
			m_OutputFrameLengthInBytes = m_PixelsPerFrame;
		}

		public unsafe override void GetInterpolatedPixels(ref Bitmap bitmap, int frameNumber,
			ImageRotateFlipArray imageRotateFlipArray, LUTValues lut, int outputBitsPerSample)
		{
			using (FrameMap frameMap = GetFrameMap(frameNumber))
			{
				// Create the BilinearInterpolation class, a class which does an image resize
				BilinearInterpolate bilinearInterpolate = new BilinearInterpolate(
					new Size((int)m_ImageCols, (int)m_ImageRows), m_SourceRect, m_AdjustedDestSize,
					m_AdjustedDestViewRect, 1, false, frameNumber);

				// Pinning the LUT array keeps its address fixed while the interpolator reads it
				// through the raw pointer.
				fixed (int* pLutValues = &lut.Values[0])
				{
					// Only 8-bit output is handled; any other depth throws instead of rendering.
					switch (outputBitsPerSample)
					{
						case 8:
							bilinearInterpolate.InterpolateGrayscaleUInt8(ref bitmap, imageRotateFlipArray,
								pLutValues, lut.MinPixel, lut.MaxPixel, frameMap.Data);

							break;

						default:
							throw new ApplicationException(
								string.Format("Invalid outputBitsPerSample [{0}]", outputBitsPerSample));
					}
				}
			}
		}

		public override bool ComputeAverageBorder(int frameNumber)
		{
			return ComputeAverageBorderByte(frameNumber);
		}

		public unsafe override void ComputeHistogram(int frameNumber, out int[] values, out int firstValue)
		{
			using (FrameMap frameMap = GetFrameMap(frameNumber))
			{
				firstValue = 0;
				values = new int[2];

				int index;
				for (index = 0; index < values.Length; index++)
				{
					values[index] = 0;
				}

				byte* pValues = frameMap.Data;
				// Any byte above 1 is counted as 1, so the two bins hold counts of zero and
				// nonzero pixels; firstValue 0 means bin 0 stands for pixel value 0.
				for (int loop = m_OutputFrameLengthInBytes; loop > 0; loop--)
				{
					int value = *pValues++;
					if (value > 1)
						value = 1;

					values[value]++;
				}
			}
		}

		/// <summary>
		/// The range is 0..1 for every frame, and the modality LUT is not consulted.
		/// </summary>
		public override void GetMinMax(int frameNumber, LUTValues modalityLut, out int min, out int max)
		{
			min = 0;
			max = 1;
		}

		public unsafe override int[] GetRawPixelValues(out int samplesPerPixel, Rectangle rect)
		{
			samplesPerPixel = 1;

			// Right and Bottom are exclusive, so a rectangle ending exactly at the image edge
			// passes; any part outside yields null rather than a partial result.
			if (rect.Left < 0 || rect.Right > m_ImageCols)
				return null;
			if (rect.Top < 0 || rect.Bottom > m_ImageRows)
				return null;

			using (FrameMap frameData = GetFrameMap(m_CurrentFrame))
			{
				byte* pData = frameData.Data;
				int[] rawValues = new int[rect.Width * rect.Height];
				int index = 0;
				for (int y = rect.Top; y < rect.Bottom; y++)
				{
					// Each row starts at y times the column count plus the left edge; with 512
					// columns, row 3 starting at column 10 begins at byte 1546.
					int dataOffset = y * m_ImageCols + rect.Left;
					for (int x = rect.Left; x < rect.Right; x++)
					{
						rawValues[index++] = pData[dataOffset++];
					}
				}

				return rawValues;
			}
		}

		public unsafe override int[] GetRawPixelValue(int x, int y)
		{
			if (x < 0 || x >= m_ImageCols)
				return null;
			if (y < 0 || y >= m_ImageRows)
				return null;

			using (FrameMap frameData = GetFrameMap(m_CurrentFrame))
			{
				byte* pData = frameData.Data;
				int[] rawValues = new int[1];
				// Uses the same row-major, one-byte-per-pixel layout as the rectangle read.
				int dataOffset = y * m_ImageCols + x;
				rawValues[0] = pData[dataOffset];
				return rawValues;
			}
		}
	}
}
