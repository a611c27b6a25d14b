using System;
using System.Drawing;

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

		private float m_XRatio;
		private float m_YRatio;
		private float m_SrcSlightlyLessThanBottomMinusOne;
		private Boolean m_PlanarData;
		private int m_FrameNumber;

		private int* m_SrcPixelsIndicesPtr;
		private int* m_FixedAtSrcPixelIndicesPtr;

		// linear interpolate the values of a,b to create a value in the range between a,b
		private int Interpolate( int rightShift)
		{
		  int a1;
		  int b1;
		  int t;
	
		  int a = m_Pixel00;
		  int b = m_DyFixed;
	
		  // inlined Mix8Linear( a, m_Pixel10, B);
		  a1 = ((( m_Pixel10 - a) * b * 128) >> 7) + (a * 128);
	
		  // inlined Mix8Linear( m_Pixel01, m_Pixel11, B);
		  t = m_Pixel01;
		  b1 = ((( m_Pixel11 - t) * b * 128) >> 7) + ( t * 128);
		  // The horizontal weight is read through m_FixedAtSrcPixelIndicesPtr, so that pointer
		  // must already sit on the entry for the current output column.
		  t = ((( b1 - a1) * *m_FixedAtSrcPixelIndicesPtr * 128) >> 7) + a1;
		  return t >> ( rightShift + 7);
		}

		int m_Pixel00;
		int m_Pixel01;
		int m_Pixel10;
		int m_Pixel11;
		int m_DyFixed;
	}
}
