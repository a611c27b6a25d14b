/*
 * Prepares a GDI+ bitmap as the target of a pixel copy that may rotate or flip the image, and
 * describes how to walk its locked pixel memory. The constructor resizes or reuses the caller's
 * bitmap and locks all of its bits for reading and writing. From the pixel format and the corner
 * layout in an ImageRotateFlipArray, it then derives a start byte offset, a byte step and a count
 * for each of two output axes. Callers write pixels through BMData and those values while the lock
 * is held. Dispose unlocks the bitmap but does not dispose it; the bitmap stays owned by the
 * caller.
 */
namespace LorbeRio.Display.CLib
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    public class BitmapCopy : IDisposable
    {
        private System.Drawing.Bitmap _outputBitmap = null;
        private BitmapData _bitmapData = null;
        private ImageRotateFlipArray m_ImageRotateFlipArray;

        private int _outputSamplesPerPixel;
        private int _outputXStartBytes;
        private int _outputXIncBytes;
        private int _outputXCount;
        private int _outputYStartBytes;
        private int _outputYIncBytes;
        private int _outputYCount;
        private int _outputBytesPerPixel;

        /// <summary>
        /// Leaves bitmap untouched when it already has the requested width, height and format, so a
        /// caller that passes the same bitmap each time avoids reallocation. Otherwise the old
        /// bitmap is disposed and the caller's reference is replaced by a new one, so any other
        /// reference to the old bitmap must no longer be used.
        /// </summary>
        private void ConfigureBitmap(ref System.Drawing.Bitmap bitmap, int width, int height, PixelFormat pixelFormat)
        {
            // Reuse the bitmap if it matches,
            // or create new.
            if (((bitmap != null) &&
                ((bitmap.Width != width) ||
                (bitmap.Height != height) ||
                (bitmap.PixelFormat != pixelFormat))) ||
                (bitmap == null))
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();
                }

                bitmap = new Bitmap(
                    width,
                    height,
                    pixelFormat);
            }
        }

        /// <summary>
        /// Refers to the locked pixel memory and becomes null once Dispose has unlocked the bitmap,
        /// so Scan0 and the offsets below are usable only between construction and Dispose.
        /// </summary>
        public System.Drawing.Imaging.BitmapData BMData => _bitmapData;

        /// <summary>
        /// These values give, in bytes from Scan0 of BMData, where the walk starts and how far one
        /// step moves along each output axis. A step may be negative, and it may equal Stride, in
        /// which case output X moves along a column rather than a row.
        /// </summary>
        public int OutputXStartBytes => _outputXStartBytes;

        public int OutputXIncBytes => _outputXIncBytes;

        public int OutputXCount => _outputXCount;

        public int OutputYStartBytes => _outputYStartBytes;

        public int OutputYIncBytes => _outputYIncBytes;

        public int OutputYCount => _outputYCount;

        public int SamplesPerPixel => _outputSamplesPerPixel;

        /// <summary>
        /// outputBitmap may be null or have the wrong size. After the call it refers to the locked
        /// bitmap used here, which the caller keeps and must dispose itself after this object is
        /// disposed.
        /// </summary>
        public BitmapCopy(
            ref System.Drawing.Bitmap outputBitmap,
            System.Drawing.Size destSize,
            ImageRotateFlipArray imageRotateFlipArray,
            PixelFormat pixelFormat)
        {
            m_ImageRotateFlipArray = imageRotateFlipArray;
            int bitsXBytes;
            System.Drawing.Bitmap priv_outputBitmap;
            int localHeight = destSize.Height;
            int localWidth = destSize.Width;

            // A quarter turn swaps the axes, so the bitmap takes destSize's height as its width;
            // for example, destSize 640 by 480 gives a 480 by 640 bitmap.
            if (imageRotateFlipArray.QuarterRotated)
            {
                int stepper;

                stepper = localHeight;
                localHeight = localWidth;
                localWidth = stepper;
            }

            ConfigureBitmap(ref outputBitmap, localWidth, localHeight, pixelFormat);
            priv_outputBitmap = outputBitmap;
            _outputBitmap = priv_outputBitmap;
            Rectangle rect = new Rectangle(0, 0, outputBitmap.Width, priv_outputBitmap.Height);

            // The whole bitmap is locked in its own format, so Stride in _bitmapData is the real
            // row pitch, which can exceed Width times the pixel size because rows may be padded.
            this._bitmapData = outputBitmap.LockBits(
                rect,
                ImageLockMode.ReadWrite,
                outputBitmap.PixelFormat);

            // Only these five formats are accepted; any other format throws before any offsets are
            // set. The product of the two sizes set here, bitsXBytes, is the byte size of one
            // pixel: 1 for 8bpp indexed, 2 for 16bpp gray, 3 for 24bpp and 4 for both 32bpp
            // formats.
            switch (outputBitmap.PixelFormat)
            {
                case PixelFormat.Format8bppIndexed:
                {
                    _outputSamplesPerPixel = 1;
                    _outputBytesPerPixel = 1;
                    break;
                }
                case PixelFormat.Format24bppRgb:
                {
                    _outputSamplesPerPixel = 3;
                    _outputBytesPerPixel = 1;
                    break;
                }
                case PixelFormat.Format16bppGrayScale:
                {
                    _outputSamplesPerPixel = 1;
                    _outputBytesPerPixel = 2;
                    break;
                }
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppRgb:
                {
                    _outputSamplesPerPixel = 4;
                    _outputBytesPerPixel = 1;
                    break;
                }
                default:
                {
                    throw new ApplicationException("BitmapCopy. Unimplemented pixelformat");
                }
            }

            bitsXBytes = _outputBytesPerPixel * _outputSamplesPerPixel;

            // The corner whose entry is 0 picks the start: TopLeft gives offset 0, TopRight the
            // last pixel of row 0, BottomRight the last pixel of the last row, and BottomLeft the
            // first pixel of the last row. The neighbouring corner that equals Values.TopRight
            // then decides whether output X walks along a row (one pixel per step, count Width) or
            // along a column (one Stride per step, count Height). Any other layout throws.
            if (imageRotateFlipArray.TopLeft == 0)
            {
                _outputXStartBytes = 0;
                _outputYStartBytes = 0;

                // Identity walk: output X moves right one pixel and output Y moves down one row.
                if (imageRotateFlipArray.TopRight == ImageRotateFlipArray.Values.TopRight)
                {
                    _outputXIncBytes = bitsXBytes;
                    _outputYIncBytes = this._bitmapData.Stride;
                    _outputXCount = outputBitmap.Width;
                    _outputYCount = outputBitmap.Height;
                }
                else if (imageRotateFlipArray.BottomLeft == ImageRotateFlipArray.Values.TopRight)
                {
                    // Transposed walk: output X steps down the column by Stride and output Y moves
                    // right one pixel, so the counts swap.
                    _outputXIncBytes = this._bitmapData.Stride;
                    _outputYIncBytes = bitsXBytes;
                    _outputXCount = outputBitmap.Height;
                    _outputYCount = outputBitmap.Width;
                }
                else
                {
                    throw new ApplicationException("DrawImage Internal Error 1");
                }
            }
            else if (imageRotateFlipArray.TopRight == 0)
            {
                // Example: width 100 at 32bpp gives a start of 99 * 4 = 396 bytes, and the step of
                // -4 walks row 0 from right to left.
                _outputXStartBytes = (outputBitmap.Width - 1) * bitsXBytes;
                _outputYStartBytes = 0;

                if (imageRotateFlipArray.TopLeft == ImageRotateFlipArray.Values.TopRight)
                {
                    _outputXIncBytes = -bitsXBytes;
                    _outputYIncBytes = _bitmapData.Stride;
                    _outputXCount = outputBitmap.Width;
                    _outputYCount = outputBitmap.Height;
                }
                else if (imageRotateFlipArray.BottomRight == ImageRotateFlipArray.Values.TopRight)
                {
                    _outputXIncBytes = _bitmapData.Stride;
                    _outputYIncBytes = -bitsXBytes;
                    _outputXCount = outputBitmap.Height;
                    _outputYCount = outputBitmap.Width;
                }
                else
                {
                    throw new ApplicationException("DrawImage Internal Error 2");
                }
            }
            else if (imageRotateFlipArray.BottomRight == 0)
            {
                _outputXStartBytes = (outputBitmap.Width - 1) * bitsXBytes;
                // Example: Stride 1200 and height 50 give 1200 * 49 = 58800, the start of the last
                // row, and the negative steps then walk back toward Scan0.
                _outputYStartBytes = (this._bitmapData.Stride) * (outputBitmap.Height - 1);

                if (imageRotateFlipArray.BottomLeft == ImageRotateFlipArray.Values.TopRight)
                {
                    _outputXIncBytes = -bitsXBytes;
                    _outputYIncBytes = -this._bitmapData.Stride;
                    _outputXCount = outputBitmap.Width;
                    _outputYCount = outputBitmap.Height;
                }
                else if (imageRotateFlipArray.TopRight == ImageRotateFlipArray.Values.TopRight)
                {
                    _outputXIncBytes = -this._bitmapData.Stride;
                    _outputYIncBytes = -bitsXBytes;
                    _outputXCount = outputBitmap.Height;
                    _outputYCount = outputBitmap.Width;
                }
                else
                {
                    throw new ApplicationException("DrawImage Internal Error 3");
                }
            }
            else if (imageRotateFlipArray.BottomLeft == 0)
            {
                _outputXStartBytes = 0;
                // Starting at the last row, the X step of -Stride in the first branch walks a
                // column upward while Y moves right one pixel at a time.
                _outputYStartBytes = (this._bitmapData.Stride) * (outputBitmap.Height - 1);

                if (imageRotateFlipArray.TopLeft == ImageRotateFlipArray.Values.TopRight)
                {
                    _outputXCount = outputBitmap.Height;
                    _outputYCount = outputBitmap.Width;

                    _outputXIncBytes = -this._bitmapData.Stride;
                    _outputYIncBytes = bitsXBytes;
                }
                else if (imageRotateFlipArray.BottomRight == ImageRotateFlipArray.Values.TopRight)
                {
                    _outputXIncBytes = bitsXBytes;
                    _outputYIncBytes = -this._bitmapData.Stride;
                    _outputXCount = outputBitmap.Width;
                    _outputYCount = outputBitmap.Height;
                }
                else
                {
                    throw new ApplicationException("DrawImage Internal Error 4");
                }
            }
            else
            {
                throw new ApplicationException("DrawImage Internal Error 5");
            }
        }

        private void ReleaseBitmap()
        {
            System.Drawing.Bitmap priv_outputBitmap = _outputBitmap;

            if (priv_outputBitmap != null)
            {
                priv_outputBitmap.UnlockBits(this._bitmapData);
                _outputBitmap = null;
                _bitmapData = null;
            }
        }

        /// <summary>
        /// Unlocks and drops the references only once; when _outputBitmap is already null, a
        /// repeated call does nothing.
        /// </summary>
        private void FinalizeBitmap()
        {
            System.Drawing.Bitmap priv_outputBitmap = _outputBitmap;

            if (priv_outputBitmap != null)
            {
                priv_outputBitmap.UnlockBits(this._bitmapData);
                _outputBitmap = null;
                _bitmapData = null;
            }
        }

        /// <summary>
        /// Both branches unlock the bits in the same way. The bitmap itself is never disposed here
        /// because it belongs to the caller through the constructor's ref parameter.
        /// </summary>
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)]
            bool disposing)
        {
            if (disposing)
            {
                System.Drawing.Bitmap priv_outputBitmap = _outputBitmap;

                if (priv_outputBitmap != null)
                {
                    priv_outputBitmap.UnlockBits(this._bitmapData);
                    _outputBitmap = null;
                    _bitmapData = null;
                }
            }
            else
            {
                FinalizeBitmap();
            }
        }

        /// <summary>
        /// Calling this twice is harmless because the second call finds _outputBitmap null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
