using System;
using System.Drawing;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Images.Frames
{
	/// <summary>
	/// Pixel access for single-sample frames stored as unsigned 8-bit values.
	/// </summary>
	public class ImagePixelsGrayscaleUInt8 : ImagePixelsBase
	{
		public ImagePixelsGrayscaleUInt8( CImagePixelModule imagePixel, int numberOfFrames ) : base( imagePixel, numberOfFrames, 1 )
		{
		}

		unsafe override public void GetInterpolatedPixels( ref Bitmap bitmap, int frameNumber, ImageRotateFlipArray imageRotateFlipArray, LUTValues lut, int outputBitsPerSample )
		{
			using ( FrameMap frameMap = GetFrameMap( frameNumber ) )
			{
				BilinearInterpolate bilinearInterpolate = new BilinearInterpolate( new Size( (int) m_ImageCols, (int) m_ImageRows ), m_SourceRect, m_AdjustedDestSize, m_AdjustedDestViewRect, 1, false, frameNumber);

				fixed (int *lutPtr = &lut.Values[0])
				{
					if ( outputBitsPerSample != 8 )
						throw new ApplicationException( string.Format( "Invalid outputBitsPerSample [{0}]", outputBitsPerSample ));
					bilinearInterpolate.InterpolateGrayscaleUInt8( ref bitmap, imageRotateFlipArray, lutPtr, lut.MinPixel, lut.MaxPixel, frameMap.Data );
				}
			}
		}

		override public bool ComputeAverageBorder( int frameNumber )
		{
			return ComputeAverageBorderByte( frameNumber );
		}

		unsafe override public void ComputeHistogram( int frameNumber, out int[] values, out int firstValue )
		{
			using ( FrameMap frameMap = GetFrameMap( frameNumber ) )
			{
				firstValue = 0;
				values = new int[256];
				byte *pixelValues = frameMap.Data;
				for ( int pixelCount = m_OutputFrameLengthInBytes; pixelCount > 0; pixelCount-- )
					values[*pixelValues++]++;
			}
		}

		override public void GetMinMax( int frameNumber, LUTValues modalityLut, out int min, out int max )
		{
			GetMinMaxUInt8( frameNumber, modalityLut, out min, out max );
		}

		unsafe override public int[] GetRawPixelValues( out int samplesPerPixel, Rectangle rect )
		{
			samplesPerPixel = 1;
			if ( rect.Left < 0 || rect.Right > m_ImageCols ) return null;
			if ( rect.Top < 0 || rect.Bottom > m_ImageRows ) return null;

			using ( FrameMap frameMap = GetFrameMap( m_CurrentFrame ))
			{
				byte* pPixelBase = frameMap.Data;
				int[] values = new int[ rect.Width * rect.Height ];
				int valueAt = 0;
				for ( int y = rect.Top; y < rect.Bottom; ++y )
					for ( int x = rect.Left; x < rect.Right; ++x )
						values[valueAt++] = pPixelBase[ y * m_ImageCols + x ];
				return values;
			}
		}

		unsafe override public int[] GetRawPixelValue( int x, int y )
		{
			if ( x < 0 || x >= m_ImageCols ) return null;
			if ( y < 0 || y >= m_ImageRows ) return null;

			using ( FrameMap frameMap = GetFrameMap( m_CurrentFrame ))
			{
				return new int[] { frameMap.Data[ y * m_ImageCols + x ] };
			}
		}
	}
}
