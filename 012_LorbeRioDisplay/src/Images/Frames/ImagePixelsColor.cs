/*
 * Pixel access for three-sample color frames stored as 1- or 2-byte samples. Each operation opens
 * the frame through GetFrameMap, branches on the sample size, and throws for any other size.
 * Interpolation, histograms, and raw value reads walk the data as consecutive triples, so a
 * pixel's samples are found at (row * columns + column) * 3. The raw value reads use the current
 * frame, while the other operations take an explicit frame number.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;
using System.Drawing;

namespace LorbeRio.Display.Images.Frames
{
    public class ImagePixelsColor : ImagePixelsBase
	{
		public ImagePixelsColor(CImagePixelModule imagePixel, int numberOfFrames) : base(imagePixel, numberOfFrames, 3)
		{
			// A null or empty planar configuration, or a first value of 0, leaves the planar flag
			// at its inherited value; any nonzero first value sets it.
			if(m_ImagePixel.PlanarConfiguration != null && m_ImagePixel.PlanarConfiguration.Count > 0 && m_ImagePixel.PlanarConfiguration[0] != 0)
				m_PlanarData = true;
		}

		public override void GetInterpolatedPixels(ref Bitmap bitmap, int frameNumber, ImageRotateFlipArray imageRotateFlipArray, LUTValues lut, int outputBitsPerSample)
		{
			// The frame map is disposed when the block ends, so its data pointer must not be kept
			// beyond this call.
			using (FrameMap fm = GetFrameMap(frameNumber))
			{
				BilinearInterpolate interpolator = new BilinearInterpolate(
												new Size((int)m_ImageCols, (int)m_ImageRows),
												m_SourceRect, 
												m_AdjustedDestSize, 
												m_AdjustedDestViewRect,
												3,
												false,frameNumber);//false = reuseLUT

				unsafe
				{
					// Pins the LUT array so the raw pointer stays valid while the interpolator
					// runs; an empty Values array throws here.
					fixed (int *ptr = &lut.Values[0])
					{
						// A sample size of 1 uses the byte routine, and a size of 2 reinterprets
						// the frame bytes as ushort samples.
						switch (m_SampleSizeInBytes)
						{
							case 1:
								interpolator.InterpolateRGBUInt8ToUInt8(ref bitmap, imageRotateFlipArray, ptr, lut.MinPixel, lut.MaxPixel, fm.Data);
								break;
							case 2:
								interpolator.InterpolateRGBUInt16ToUInt8(ref bitmap, imageRotateFlipArray, ptr, lut.MinPixel, lut.MaxPixel, (ushort *)fm.Data);
								break;
							default:
								throw(new ApplicationException("Unimplemented"));
						}
					}
				}
			}
		}

		public override void ComputeHistogram(int frameNumber, out int[] values, out Int32 firstValue)
		{
			using (FrameMap fm = GetFrameMap(frameNumber))
			{
				unsafe
				{
					switch (m_SampleSizeInBytes)
					{
						case 1:
						{
							firstValue = 0;

							// Counts are interleaved by value then channel at value * 3 + channel,
							// so value 10 on the second channel lands in values[31].
							values = new int[256 * 3];
							for (int a = 0; a < values.Length; a++)
								values[a] = 0;

							byte *ptr = fm.Data;
							// The counter steps down by 3 bytes per pixel while three samples are
							// read, so a 6-byte frame gives two passes and six reads; the channel
							// is the position inside each triple.
							for (int multipliedByThree = m_OutputFrameLengthInBytes; multipliedByThree > 0;multipliedByThree -= 3)
									for (int multipliedByThreePlusBoo = 0; multipliedByThreePlusBoo < 3; multipliedByThreePlusBoo++)
									{
										int index = *ptr++;
										values[(index * 3)+multipliedByThreePlusBoo]++;
									}
							break;
						}
						case 2:
						{
							ushort *ptr = (ushort *)fm.Data;
							firstValue = 0;

							// Holds 65536 possible 16-bit values for each of the three channels,
							// laid out the same way as the 8-bit case.
							values = new int[256 * 256 * 3];
							for (int a = 0; a < values.Length; a++)
								values[a] = 0;

							// The loop bound is in bytes but one ushort is read per sample, so the
							// byte length is halved to give the sample count.
							for (int multipliedByThree = m_OutputFrameLengthInBytes / 2; multipliedByThree > 0;multipliedByThree -= 3)
								for (int multipliedByThreePlusBoo = 0; multipliedByThreePlusBoo < 3; multipliedByThreePlusBoo++)
								{
									int index = *ptr++;
									values[(index * 3)+multipliedByThreePlusBoo]++;
								}
							break;
						}
						default:
							throw(new ApplicationException("Unimplemented"));
					}
				}
			}
		}

		public override bool ComputeAverageBorder(int frameNumber)
		{
			switch (m_SampleSizeInBytes)
			{
				case 1:
					return ComputeAverageBorderByte(frameNumber);
				case 2:
					return ComputeAverageBorderUInt16(frameNumber);
				default:
					throw(new ApplicationException("Unimplemented"));
			}
		}
		/// <summary>
		/// Starts from the extreme values, then takes the bounds from the size-specific helper,
		/// which receives the same frame number and modality LUT.
		/// </summary>
		public override void GetMinMax(int frameNumber, LUTValues modalityLut, out int min, out int max)
		{
			min = Int32.MaxValue;
			max = Int32.MinValue;

			using (FrameMap fm = GetFrameMap(frameNumber))
			{
				switch (m_SampleSizeInBytes)
				{
					case 1:
						GetMinMaxUInt8(frameNumber, modalityLut, out min, out max);
						break;
					case 2:
						GetMinMaxUInt16(frameNumber, modalityLut, out min, out max);
						break;
					default:
						throw(new ApplicationException("Unimplemented"));
				}
			}
		}

		/// <summary>
		/// Rejects any rectangle that is not fully inside the image; Right and Bottom are
		/// exclusive, so Right may equal the column count. It returns three ints per pixel, row by
		/// row, from the current frame.
		/// </summary>
		public override int [] GetRawPixelValues(out int samplesPerPixel, Rectangle rect)
		{
			samplesPerPixel = 1;

			if (rect.Left < 0 || rect.Right > m_ImageCols) return (null);
			if (rect.Top < 0 || rect.Bottom > m_ImageRows) return (null);

			using (FrameMap fm = GetFrameMap(m_CurrentFrame))
			{
				int [] r = new int [3*rect.Width * rect.Height];

				int j = 0;

				unsafe
				{
					switch (m_SampleSizeInBytes)
					{
						case 1:
						{
							byte *p = (byte *) fm.Data;

							for (int i = rect.Top; i < rect.Bottom; i++)
							{
								// The start of each row is found in samples: with 100 columns, row
								// 2 and left edge 5, the index is (2*100+5)*3 = 615.
								int index = ((i*m_ImageCols + rect.Left) * 3);
								for (int k = rect.Left; k < rect.Right; k ++)
								{
									r[j++] = p[index++];
									r[j++] = p[index++];
									r[j++] = p[index++];
								}
							}
							break;
						}
						case 2:
						{
							ushort *p = (ushort *) fm.Data;

							for (int i = rect.Top; i < rect.Bottom; i++)
							{
								int index = ((i*m_ImageCols + rect.Left) * 3);
								for (int k = rect.Left; k < rect.Right; k ++)
								{
									r[j++] = p[index++];
									r[j++] = p[index++];
									r[j++] = p[index++];
								}
							}
							break;
						}
						default:
							throw(new ApplicationException("Unimplemented"));
					}
				}
				return (r);
			}
		}

		public override int [] GetRawPixelValue(int x, int y)
		{
			if (x < 0 || x >= m_ImageCols) return (null);
			if (y < 0 || y >= m_ImageRows) return (null);

			using (FrameMap fm = GetFrameMap(m_CurrentFrame))
			{
				int [] r = new int [3];

				// For example, x=4 and y=1 in a 10-column image give (1*10+4)*3 = 42, so the
				// pixel's samples are 42, 43 and 44.
				int index = (y * m_ImageCols + x) * 3;
				unsafe
				{
					switch (m_SampleSizeInBytes)
					{
						case 1:
						{
							byte *p = (byte *) fm.Data;
							r[0] = p[index];
							r[1] = p[index+1];
							r[2] = p[index+2];
							break;
						}
						case 2:
						{
							ushort *p = (ushort *) fm.Data;
							r[0] = p[index];
							r[1] = p[index+1];
							r[2] = p[index+2];
							break;
						}
						default:
							throw(new ApplicationException("Unimplemented"));
					}
				}
				return (r);
			}
		}
	}
}
