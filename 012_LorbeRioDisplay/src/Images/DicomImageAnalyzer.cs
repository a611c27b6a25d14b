/*
 * Computes pixel count, mean, population standard deviation, minimum and maximum for an image
 * region given as a GraphicsPath, with each value passed through the image's modality LUT. Update
 * clips the path's bounding box to the image and paints the path black on a white 32bpp ARGB mask
 * of that box. It then fetches the raw pixel values of the same box and lets ComputeRaw walk mask
 * and pixels in step, counting only black mask pixels. Results stay in fields behind read-only
 * properties, and Valid is true only after an Update that counted at least one pixel. Dispose
 * clears the image reference that Update reads.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Images
{
	/// <summary>
	/// Summary description for DicomImageAnalyzer.
	/// </summary>
	public class DicomImageAnalyzer : IDisposable
	{
        private DicomImage m_Image;
        private PixelUnits m_PixelUnits;
        private bool m_Valid;
        public PixelUnits PixelUnits { get { return m_PixelUnits; } }
        public bool Valid { get { return m_Valid; } }
        /// <summary>
        /// Until an Update reaches ComputeRaw, all four statistics read Double.MinValue.
        /// </summary>
        private double _Mean = Double.MinValue;
        public double Mean { get { return _Mean; } }
        private double _StandardDeviation = Double.MinValue;
        public double StandardDeviation { get { return _StandardDeviation; } }
        private double _Minimum	= Double.MinValue;
        public double Minimum { get { return _Minimum; } }
        private double _Maximum	= Double.MinValue;
        public double Maximum { get { return _Maximum; } }
        private int _PixelCount;
        public int PixelCount { get { return _PixelCount; } }

        public DicomImageAnalyzer( DicomImage image )
        {
            m_Image = image;
            m_PixelUnits = m_Image.GetPixelUnits();
        }
        public void Dispose()
        {
            m_Image = null;
        }

        /// <summary>
        /// Expects width * height * samplesPerPixel pixel values packed row after row with no gaps,
        /// while mask rows are pixelMastStride bytes apart. The pixel pointer moves by
        /// samplesPerPixel for every mask pixel, inside or outside, so both pointers stay on the
        /// same column.
        /// </summary>
        unsafe private void ComputeRaw(
            int width, 
            int height, 
            int samplesPerPixel, 
            byte* pixelMaskRowPtr, 
            int pixelMastStride,
            int* pixelBasePtr,
            int* lutPtr,
            int minLut,
            int maxLut
            )
        {
            _PixelCount = 0;
            _Mean = 0;
            _StandardDeviation = 0;
            _Minimum = Double.MaxValue;
            _Maximum = Double.MinValue;

            // Each 32bpp ARGB mask pixel is compared as one uint against this value, so only
            // pixels that FillPath painted opaque black count as inside.
            uint blackArgbAsUint = (uint)(Color.Black.ToArgb());

            int* originalBasePtr = pixelBasePtr;
            // Rebasing lets lutPtr[pixel] be indexed by raw pixel value.
            lutPtr -=  minLut;
            for ( int rowIndex = 0 ; rowIndex < height ; ++rowIndex )
            {
                uint* pixelMaskPixelPtr = (uint*)pixelMaskRowPtr;
                for ( int colIndex = 0 ; colIndex < width ; ++colIndex )
                {
                    if ( *pixelMaskPixelPtr++ == blackArgbAsUint )
                    {
                        ++_PixelCount;

                        double value = 0;

                        for ( int i = 0 ; i < samplesPerPixel ; ++i )
                        {
                            int output = *pixelBasePtr++;

                            // Clamping keeps the index within minLut..maxLut, which after rebasing
                            // are LUT entries 0 to maxLut - minLut. For example, with minLut
                            // -1024, a raw value of -2000 reads entry 0.
                            if ( output < minLut ) output = minLut;
                            else if ( output > maxLut ) output = maxLut;
                            value += lutPtr[output];
                        }
                        // A multi-sample pixel contributes the mean of its LUT outputs; for
                        // example, 30, 60 and 90 give 60.
                        value /= samplesPerPixel;

                        if ( value < _Minimum )
                        {
                            _Minimum = value;
                        }
                        if ( value > _Maximum )
                        {
                            _Maximum = value;
                        }

                        _Mean += value;
                        _StandardDeviation += value * value;
                    }
                    else
                    {
                        pixelBasePtr += samplesPerPixel;
                    }
                }

                pixelMaskRowPtr += pixelMastStride;
            }
            // With no pixel counted, 0/0 leaves Mean and StandardDeviation as NaN, and Minimum and
            // Maximum keep their start values.
            _Mean /= _PixelCount;
            _StandardDeviation /= _PixelCount;
            // Variance is E[x²] - mean². For example, values 2 and 4 give mean 3, then 10 - 9 = 1,
            // so the deviation is 1. Abs keeps rounding from handing Sqrt a negative number.
            _StandardDeviation -= Math.Pow( _Mean, 2 );
            _StandardDeviation = Math.Abs( _StandardDeviation );
            _StandardDeviation = Math.Sqrt( _StandardDeviation );
        }

        unsafe public void Update( GraphicsPath path )
        {
            // Valid is cleared first, so any early return leaves it false while the statistics
            // keep the values from the last region that was computed.
            m_Valid = false;
            RectangleF bounds;
            // A curve is flattened first: Mono's GetBounds takes a curve's bounds from the points
            // it passes through, which leaves out where it bulges past them.
            using ( GraphicsPath flat = (GraphicsPath)path.Clone() )
            {
                flat.Flatten();
                bounds = flat.GetBounds();
            }

            double left = bounds.Left;
            double right = bounds.Right;
            if ( left > right )
            {
                double tempDouble;
                tempDouble = left;
                left = right;
                right = tempDouble;
            }

            double top = bounds.Top;
            double bottom = bounds.Bottom;
            if ( top > bottom )
            {
                double tempDouble;
                tempDouble = top;
                top = bottom;
                bottom = tempDouble;
            }

            if ( 
                left >= m_Image.ImageCols || 
                top >= m_Image.ImageRows ||
                bottom <= 0 ||
                right <= 0
                )
            {
                return;
            }

            if ( left < 0 ) left = 0;
            if ( top < 0 ) top = 0;
            if ( bottom > m_Image.ImageRows ) bottom = m_Image.ImageRows;
            if ( right > m_Image.ImageCols ) right = m_Image.ImageCols;

            // Casting to int drops fractions on each edge. For example, left 10.7 and right 20.2
            // give X 10 and Width 9, which covers columns 10 to 18.
            Rectangle boundsRect = new Rectangle( (int)left, (int)top, (int)( right - left ), (int)( bottom - top ));

            // A box under one pixel wide or high after truncation ends here, before a zero-sized
            // Bitmap is made.
            if ( boundsRect.Width <= 0 || boundsRect.Height <= 0 ) return;

            using ( Bitmap pixelMaskBitmap = new Bitmap( boundsRect.Width, boundsRect.Height, PixelFormat.Format32bppArgb ))
            {
                // Draw a mask using the DICOM ROI...
                using ( Graphics g = Graphics.FromImage( pixelMaskBitmap ))
                {
                    // first fill with white...
                    using ( Brush brush = new SolidBrush( Color.White ))
                    {
                        g.FillRectangle( brush, 0, 0, pixelMaskBitmap.Width, pixelMaskBitmap.Height );
                    }

                    // Shifts the path's image coordinates so the box's top-left corner lands on
                    // mask pixel (0, 0), lining the mask up with the fetched pixel rectangle.
                    g.TranslateTransform( -boundsRect.Left, -boundsRect.Top );

                    // now fill the path with black...
                    using ( Brush brush = new SolidBrush( Color.Black ))
                    {
                        g.FillPath( brush, path );
                    }
                }

				BitmapData pixelMaskBitmapData	= null;
				int[]		imagePixelValues	= null;
				int			samplesPerPixel		= 0;

				try
				{
					
					// Pixels are fetched for the same boundsRect as the mask. A null result leaves
					// Valid false, and the finally block then has nothing to unlock.
					imagePixelValues = m_Image.GetRawPixelValues( out samplesPerPixel, boundsRect );
					if (imagePixelValues == null) return;

					// The mask is locked in its own 32bpp ARGB format so each pixel reads as one
					// uint. Stride is passed on rather than assumed to be Width * 4.
					pixelMaskBitmapData = pixelMaskBitmap.LockBits(
						new Rectangle( 0, 0, pixelMaskBitmap.Width, pixelMaskBitmap.Height ), 
						ImageLockMode.ReadOnly,
						pixelMaskBitmap.PixelFormat );

					byte* pixelBasePtr			= (byte*)(void*)pixelMaskBitmapData.Scan0;
					LUTValues modalityLUT		= m_Image.GetModalityLUT();

					// Both arrays stay pinned for the whole ComputeRaw call, which reads them
					// through raw pointers.
					fixed (int *imagePixelBasePtr = imagePixelValues) 
					fixed (int *lutPtr= modalityLUT.Values)
					{
                        ComputeRaw( 
                            pixelMaskBitmap.Width, 
                            pixelMaskBitmap.Height, 
                            samplesPerPixel,
                            pixelBasePtr, 
                            pixelMaskBitmapData.Stride, 
                            imagePixelBasePtr,
                            lutPtr,
                            modalityLUT.MinPixel,
                            modalityLUT.MaxPixel
                            );
					}
				}
				finally
				{
					if (pixelMaskBitmapData != null )
					{
						pixelMaskBitmap.UnlockBits( pixelMaskBitmapData );
						pixelMaskBitmapData = null;
					}
                    
				}

                if ( _PixelCount > 0 ) m_Valid = true;
            }
        }
	}
}
