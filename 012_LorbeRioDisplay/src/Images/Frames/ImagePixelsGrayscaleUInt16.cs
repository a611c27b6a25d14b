/*
 * Pixel access for one-sample, 16-bit unsigned grayscale frames, whose memory is reached through a
 * FrameMap that is disposed at the end of each call. A frame is rendered by bilinear interpolation
 * through a LUT to 8 or 16 bit output. The class also builds a 65536-bin histogram and copies raw
 * values of a rectangle or a single point of the current frame out as ints. Border averaging and
 * min/max go to the base class's UInt16 helpers.
 */
using System;
using System.Drawing;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;
using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Images.Frames
{
	/// <summary>
	/// Summary description for ImagePixelsGrayscaleUInt16.
	/// </summary>
	public class ImagePixelsGrayscaleUInt16 : ImagePixelsBase
	{
		public ImagePixelsGrayscaleUInt16( CImagePixelModule imagePixel, int numberOfFrames ) : base( imagePixel, numberOfFrames, 1 )
		{
		}

		unsafe override public void GetInterpolatedPixels(
			ref Bitmap bitmap,
			int frameNumber,
			ImageRotateFlipArray imageRotateFlipArray, 
			LUTValues lut, 
			int outputBitsPerSample )
		{
			// The frame pointer taken from frameMap.Data is used only inside this using block,
			// before the map is disposed.
			using ( FrameMap frameMap = GetFrameMap( frameNumber ) )
			{
				BilinearInterpolate bilinearInterpolate = new BilinearInterpolate( new Size( (int) m_ImageCols, (int) m_ImageRows ), m_SourceRect, m_AdjustedDestSize, m_AdjustedDestViewRect, (int) m_SamplesPerPixel, false, frameNumber);

				fixed (int *lutPtr = &lut.Values[0])
				{
					// Only 8 and 16 bit output are handled. Both read the frame as ushort samples
					// through the pinned LUT, bounded by its MinPixel and MaxPixel.
					switch (outputBitsPerSample)
					{
						case 8:
	
							bilinearInterpolate.InterpolateGrayscaleUInt16ToUInt8(
								ref bitmap, 
								imageRotateFlipArray, 
								lutPtr, 
								lut.MinPixel,
								lut.MaxPixel,
								(ushort *) frameMap.Data
								);
							break;
						case 16:
							bilinearInterpolate.InterpolateGrayscaleUInt16ToUInt16(
								ref bitmap, 
								imageRotateFlipArray, 
								lutPtr, 
								lut.MinPixel,
								lut.MaxPixel,
								(ushort *) frameMap.Data
								);
							break;
						default:
							throw new ApplicationException( string.Format( "Invalid outputBitsPerSample [{0}]", outputBitsPerSample ));
					}
				}
			}
		}

		override public bool ComputeAverageBorder( int frameNumber)
		{
			return ComputeAverageBorderUInt16( frameNumber );
		}

		unsafe override public void ComputeHistogram(int frameNumber, out int[] values, out int firstValue)
		{
			using( FrameMap frameMap = GetFrameMap( frameNumber ))
			{
				firstValue = 0;
				// There is one bin per possible ushort, so any sample indexes it without a range
				// check and bin i counts value i, matching firstValue 0.
				values = new int[65536];

				for ( int i  = 0; i < values.Length; i++)
					values[i] = 0;

				ushort *pixelValues = (ushort *) frameMap.Data;

				// Each sample takes two bytes; for example, a frame length of 524288 bytes walks
				// 262144 samples.
				for( int pixelCount =  m_OutputFrameLengthInBytes /2; pixelCount > 0; pixelCount-- )
				{
					int index = *pixelValues++;
					values[index]++;
				}
			}
       	}

		override public void GetMinMax( int frameNumber, LUTValues modalityLut, out int min, out int max )
		{
			GetMinMaxUInt16( frameNumber, modalityLut, out min, out max );
		}

		unsafe override public int[] GetRawPixelValues( out int samplesPerPixel, Rectangle rect )
        {
            samplesPerPixel = 1;
            
			// The whole rectangle must lie inside the image, or the result is null.
			if ( rect.Left < 0 || rect.Right > m_ImageCols ) return null;
			if ( rect.Top < 0 || rect.Bottom > m_ImageRows ) return null;

			// Reads m_CurrentFrame, not a frame passed in.
			using ( FrameMap frameMap = GetFrameMap( m_CurrentFrame ))
			{
				ushort* pPixelBase = (ushort*) frameMap.Data;

				int[] values		= new int[ ( rect.Width * rect.Height ) * samplesPerPixel ];
			
				// Now go extract the values...
				int valueAt = 0;
				for ( int y = rect.Top; y < rect.Bottom; ++y )
				{
					// Frame rows are m_ImageCols samples apart; for example, 512 columns and a
					// rect at (10, 3) start at offset 1546. Values come out row by row, rect.Width
					// per row.
					int pixelOffset = ( y * m_ImageCols ) + rect.Left;

					for ( int x = rect.Left; x < rect.Right; ++x )
					{
						values[valueAt++] = pPixelBase[pixelOffset++];
					}
				}

				return values;
			}
		}


		unsafe override public int[] GetRawPixelValue( int x, int y )
		{
			if ( x < 0 || x >= m_ImageCols ) return null;
			if ( y < 0 || y >= m_ImageRows ) return null;

			using ( FrameMap frameMap = GetFrameMap( m_CurrentFrame ))
			{
				ushort* pPixelBase	= (ushort*) frameMap.Data;
				int[] values		= new int[1];
			
				// Now go extract the values...
				int pixelOffset = ( y * m_ImageCols ) + x;
				values[0] = pPixelBase[pixelOffset];
				return values;
			}
		}
	}
}
