/*
 * Draws the destViewRect part of a destSize rescale of the source image into a bitmap with
 * bilinear filtering, after mapping each source sample through a caller's LUT rescaled to 8 or 16
 * bits. The constructor works out, once per drawn column, the left source column and a 7-bit
 * horizontal weight. Each public Interpolate method scales the LUT and hands Render a lambda that
 * reads and maps one source sample. Render walks the output rows, finds each row's two source
 * lines and vertical weight, and loads the four neighbours into shared fields. Interpolate mixes
 * them, reading the horizontal weight through a pointer that Render keeps in step with the column.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LorbeRio.Display.CLib
{
	unsafe public class BilinearInterpolate
	{
		private Size m_SourceSize;
		private Rectangle m_SourceViewRect;
		private Size m_DestSize;
 		private Rectangle m_DestViewRect;

		// Source index table
		private int[] m_SrcPixelIndices;

		// horizontal fixed point offset into source image
		private int[] m_FixedAtSrcPixelIndices;

		/// <summary>
		/// Source pixels per destination pixel on each axis; 0 when the destination side is 0,
		/// which sends every position to source 0 instead of dividing by zero.
		/// </summary>
		private float m_XRatio;
		private float m_YRatio;
		/// <summary>
		/// Highest row position a destination row may map to, so y0 stays inside the image; Render
		/// clamps it again to at least 0.
		/// </summary>
		private float m_SrcSlightlyLessThanBottomMinusOne;
		private Boolean m_PlanarData;
		private int m_FrameNumber;

		/// <summary>
		/// These walk the pinned index and weight arrays column by column during Render;
		/// Interpolate reads the weight through m_FixedAtSrcPixelIndicesPtr, so both must point at
		/// the current column, and they only hold meaningful addresses inside Render's fixed block.
		/// </summary>
		private int* m_SrcPixelsIndicesPtr;
		private int* m_FixedAtSrcPixelIndicesPtr;

		/// <summary>
		/// Maps the destSize image (of which destViewRect is drawn) onto the srcSize source; the
		/// source index and the 7-bit horizontal weight of every drawn column are worked out once.
		/// </summary>
		public BilinearInterpolate( Size srcSize, Rectangle srcRect, Size destSize, Rectangle destViewRect, int samplesPerPixel, Boolean planarData, int frameNumber)
		{
		  m_SourceSize = srcSize;
		  m_SourceViewRect = srcRect;
		  m_DestSize = destSize;
		  m_DestViewRect = destViewRect;
		  m_SamplesPerPixel = samplesPerPixel;
		  m_PlanarData = planarData;
		  m_FrameNumber = frameNumber;
		  m_XRatio = destSize.Width > 0 ? ( float)srcSize.Width / destSize.Width : 0;
		  m_YRatio = destSize.Height > 0 ? ( float)srcSize.Height / destSize.Height : 0;
		  m_SrcSlightlyLessThanBottomMinusOne = srcSize.Height - 1;

		  // At least one element, so the arrays exist even for a view with no width; a fixed
		  // statement on an empty array gives a null pointer.
		  m_SrcPixelIndices = new int[ Math.Max( 1, destViewRect.Width)];
		  m_FixedAtSrcPixelIndices = new int[ m_SrcPixelIndices.Length];
		  for ( int x = 0; x < destViewRect.Width; x++)
		  {
		    // Maps the destination pixel centre into source coordinates and clamps it to the
		    // image, e.g. source width 100, destination width 200, Left 0 and x 3 give 3.5 * 0.5 -
		    // 0.5 = 1.25.
		    float sx = Math.Min( Math.Max( ( destViewRect.Left + x + 0.5f) * m_XRatio - 0.5f, 0), srcSize.Width - 1);
		    m_SrcPixelIndices[ x] = Math.Max( 0, ( int)sx);
		    // The fraction times 128 is the right neighbour's weight, 0..127; 1.25 gives index 1
		    // and weight 32.
		    m_FixedAtSrcPixelIndices[ x] = Math.Max( 0, ( int)(( sx - m_SrcPixelIndices[ x]) * 128));
		  }
		}

		private int m_SamplesPerPixel;

		/// <summary>
		/// Output value of every LUT entry, the LUT's own range scaled to 0..outputMax; lookups
		/// outside the LUT take its end entries.
		/// </summary>
		private static int[] ScaledLut( int* lut, int lutMin, int lutMax, int outputMax)
		{
		  // One entry per LUT index from lutMin to lutMax, each LUT output clamped to that same
		  // range before scaling, e.g. lutMin 0, lutMax 4095 and an entry of 2048 give 2048 * 255
		  // / 4095 = 127 for 8-bit output.
		  int[] scaled = new int[ lutMax - lutMin + 1];
		  // A range of at least 1 keeps a single-entry LUT from dividing by zero (its one entry
		  // maps to 0), and long keeps v * 65535 from overflowing int for wide LUTs.
		  long range = Math.Max( 1, lutMax - lutMin);
		  for ( int i = 0; i < scaled.Length; i++)
		  {
		    long v = Math.Min( Math.Max( lut[ i], lutMin), lutMax) - lutMin;
		    scaled[ i] = ( int)( v * outputMax / range);
		  }
		  return scaled;
		}

		private static int Lookup( int[] scaled, int lutMin, int value)
		{
		  // Sample values below lutMin or above lutMax take the first or last scaled entry.
		  int i = value - lutMin;
		  return scaled[ i < 0 ? 0 : ( i >= scaled.Length ? scaled.Length - 1 : i)];
		}

		/// <summary>
		/// Walks the bitmap laid out by BitmapCopy; sample(index) gives the scaled value of a source
		/// sample, and the four around each point are mixed by Interpolate.
		/// </summary>
		private void Render( ref Bitmap bitmap, ImageRotateFlipArray imageRotateFlipArray, PixelFormat pixelFormat, Func<int, int> sample)
		{
		  int width = m_SourceSize.Width;
		  int height = m_SourceSize.Height;
		  int planeSize = width * height;

		  using ( BitmapCopy copy = new BitmapCopy( ref bitmap, m_DestViewRect.Size, imageRotateFlipArray, pixelFormat))
		  {
		    // Output positions come only from BitmapCopy's start offsets and increments; the
		    // counts also stop at the view size, which is as far as the column tables reach.
		    byte* start = ( byte*)copy.BMData.Scan0 + copy.OutputXStartBytes + copy.OutputYStartBytes;
		    int xCount = Math.Min( copy.OutputXCount, m_DestViewRect.Width);
		    int yCount = Math.Min( copy.OutputYCount, m_DestViewRect.Height);

		    fixed ( int* srcIndices = m_SrcPixelIndices, weights = m_FixedAtSrcPixelIndices)
		    {
		      for ( int y = 0; y < yCount; y++)
		      {
		        // Row centre mapped as the columns are in the constructor; y1 is the next row
		        // down, or y0 itself on the last row, so no read goes below the image.
		        float sy = Math.Min( Math.Max( ( m_DestViewRect.Top + y + 0.5f) * m_YRatio - 0.5f, 0), Math.Max( 0, m_SrcSlightlyLessThanBottomMinusOne));
		        int y0 = ( int)sy;
		        int y1 = Math.Min( y0 + 1, height - 1);
		        // Weight of row y1, 0..127, read by Interpolate.
		        m_DyFixed = ( int)(( sy - y0) * 128);
		        byte* output = start + y * copy.OutputYIncBytes;

		        // Reset to the first column at the start of every row.
		        m_SrcPixelsIndicesPtr = srcIndices;
		        m_FixedAtSrcPixelIndicesPtr = weights;
		        for ( int x = 0; x < xCount; x++)
		        {
		          int x0 = *m_SrcPixelsIndicesPtr;
		          int x1 = Math.Min( x0 + 1, width - 1);
		          for ( int s = 0; s < m_SamplesPerPixel; s++)
		          {
		            // Planar data keeps each sample in its own plane of width * height values;
		            // interleaved data keeps a pixel's samples together, e.g. width 4, three
		            // samples, row 1, column 2, sample 1 gives 1 + (1 * 4 + 2) * 3 = 19.
		            int offset = m_PlanarData ? s * planeSize : s;
		            int step = m_PlanarData ? 1 : m_SamplesPerPixel;
		            m_Pixel00 = sample( offset + ( y0 * width + x0) * step);
		            m_Pixel01 = sample( offset + ( y0 * width + x1) * step);
		            m_Pixel10 = sample( offset + ( y1 * width + x0) * step);
		            m_Pixel11 = sample( offset + ( y1 * width + x1) * step);
		            // Interpolate reads these four fields, m_DyFixed and the current column's
		            // weight, so all of them must be set before the call.
		            int value = Interpolate( 0);

		            // The value already fits the format, as the LUT was scaled to 255 or 65535 to
		            // match it.
		            switch ( pixelFormat)
		            {
		              case PixelFormat.Format16bppGrayScale:
		                *( ushort*)output = ( ushort)value;
		                break;
		              case PixelFormat.Format24bppRgb:
		                // Windows bitmaps hold blue, green, red; a grey sample fills all three.
		                if ( m_SamplesPerPixel == 1)
		                  output[ 0] = output[ 1] = output[ 2] = ( byte)value;
		                else
		                  output[ 2 - s] = ( byte)value;
		                break;
		              default:
		                *output = ( byte)value;
		                break;
		            }
		          }
		          // Output and both table pointers advance together, so Interpolate reads the next
		          // column's weight.
		          output += copy.OutputXIncBytes;
		          m_SrcPixelsIndicesPtr++;
		          m_FixedAtSrcPixelIndicesPtr++;
		        }
		      }
		    }
		  }
		}

		/// <summary>
		/// Each public method scales the LUT to the depth of the format it writes (255 for 8-bit
		/// indexed and 24-bit RGB, 65535 for 16-bit grey) and reads src as the named sample type.
		/// </summary>
		public void InterpolateGrayscaleUInt8( ref Bitmap bitmap, ImageRotateFlipArray imageRotateFlipArray, int* lut, int lutMin, int lutMax, byte* src)
		{
		  int[] scaled = ScaledLut( lut, lutMin, lutMax, 255);
		  Render( ref bitmap, imageRotateFlipArray, PixelFormat.Format8bppIndexed, i => Lookup( scaled, lutMin, src[ i]));
		}

		public void InterpolateGrayscaleUInt16ToUInt8( ref Bitmap bitmap, ImageRotateFlipArray imageRotateFlipArray, int* lut, int lutMin, int lutMax, ushort* src)
		{
		  int[] scaled = ScaledLut( lut, lutMin, lutMax, 255);
		  Render( ref bitmap, imageRotateFlipArray, PixelFormat.Format8bppIndexed, i => Lookup( scaled, lutMin, src[ i]));
		}

		public void InterpolateGrayscaleUInt16ToUInt16( ref Bitmap bitmap, ImageRotateFlipArray imageRotateFlipArray, int* lut, int lutMin, int lutMax, ushort* src)
		{
		  int[] scaled = ScaledLut( lut, lutMin, lutMax, 65535);
		  Render( ref bitmap, imageRotateFlipArray, PixelFormat.Format16bppGrayScale, i => Lookup( scaled, lutMin, src[ i]));
		}

		public void InterpolateGrayscaleInt16ToUInt8( ref Bitmap bitmap, ImageRotateFlipArray imageRotateFlipArray, int* lut, int lutMin, int lutMax, short* src)
		{
		  int[] scaled = ScaledLut( lut, lutMin, lutMax, 255);
		  Render( ref bitmap, imageRotateFlipArray, PixelFormat.Format8bppIndexed, i => Lookup( scaled, lutMin, src[ i]));
		}

		public void InterpolateGrayscaleInt16ToUInt16( ref Bitmap bitmap, ImageRotateFlipArray imageRotateFlipArray, int* lut, int lutMin, int lutMax, short* src)
		{
		  int[] scaled = ScaledLut( lut, lutMin, lutMax, 65535);
		  Render( ref bitmap, imageRotateFlipArray, PixelFormat.Format16bppGrayScale, i => Lookup( scaled, lutMin, src[ i]));
		}

		public void InterpolateRGBUInt8ToUInt8( ref Bitmap bitmap, ImageRotateFlipArray imageRotateFlipArray, int* lut, int lutMin, int lutMax, byte* src)
		{
		  int[] scaled = ScaledLut( lut, lutMin, lutMax, 255);
		  Render( ref bitmap, imageRotateFlipArray, PixelFormat.Format24bppRgb, i => Lookup( scaled, lutMin, src[ i]));
		}

		public void InterpolateRGBUInt16ToUInt8( ref Bitmap bitmap, ImageRotateFlipArray imageRotateFlipArray, int* lut, int lutMin, int lutMax, ushort* src)
		{
		  int[] scaled = ScaledLut( lut, lutMin, lutMax, 255);
		  Render( ref bitmap, imageRotateFlipArray, PixelFormat.Format24bppRgb, i => Lookup( scaled, lutMin, src[ i]));
		}

		// linear interpolate the values of a,b to create a value in the range between a,b
		private int Interpolate( int rightShift)
		{
		  // Mixes p00 with p10 and p01 with p11 by the vertical weight, keeping both results times
		  // 128, then mixes those two by the column weight and drops the 7 fraction bits plus
		  // rightShift.
		  int a1;
		  int b1;
		  int t;
	
		  int a = m_Pixel00;
		  int b = m_DyFixed;
	
		  // inlined Mix8Linear( a, m_Pixel10, B);
		  a1 = ((( m_Pixel10 - a) * b * 128) >> 7) + (a * 128);
	
		  // inlined Mix8Linear( m_Pixel01, m_Pixel11, B);
		  t = m_Pixel01;
		  // For 16-bit samples the largest product here, 65535 * 127 * 128 = 1,065,336,960, still
		  // fits in int.
		  b1 = ((( m_Pixel11 - t) * b * 128) >> 7) + ( t * 128);
		  // E.g. p00 10, p10 20, p01 30, p11 50, vertical weight 64, column weight 32: a1 = 1920,
		  // b1 = 5120, t = 800 + 1920 = 2720, and 2720 >> 7 = 21.
		  t = ((( b1 - a1) * *m_FixedAtSrcPixelIndicesPtr) >> 7) + a1;
		  return t >> ( rightShift + 7);
		}

		/// <summary>
		/// The first digit is the row (0 for y0, 1 for y1) and the second is the column (0 for x0,
		/// 1 for x1); Render sets these fields and Interpolate reads them.
		/// </summary>
		int m_Pixel00;
		int m_Pixel01;
		int m_Pixel10;
		int m_Pixel11;
		int m_DyFixed;
	}
}
