/*
 * Serves signed 16-bit grayscale frames. Each method maps the requested frame with GetFrameMap
 * inside a using block and reads its memory as Int16 values. Rendering passes the pixels through a
 * bilinear interpolator with a LUT into an 8-bit or 16-bit bitmap. The histogram and min/max scans
 * walk every pixel of the frame, and the raw value getters read from the current frame, returning
 * null for out-of-range positions.
 */
using System;
using System.Drawing;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Images.Frames
{
    public class ImagePixelsGrayscaleInt16  :ImagePixelsBase
    {
        public ImagePixelsGrayscaleInt16(CImagePixelModule imagePixel, int numberOfFrames)
            : base(imagePixel, numberOfFrames, 1)
        {
        }

        public override unsafe void GetInterpolatedPixels(ref Bitmap bitmap, int frameNumber,
            ImageRotateFlipArray imageRotateFlipArray, LUTValues lut, int outputBitsPerSample)
        {
            // The using block disposes the frame mapping once rendering is done.
            using (FrameMap map = GetFrameMap(frameNumber))
            {
                // Built from the full image size plus the source rectangle and the adjusted
                // destination size and view held by the base; the 1 is passed through as given.
                BilinearInterpolate bInterpolate = new BilinearInterpolate(
                    new Size((int) m_ImageCols, (int) m_ImageRows), m_SourceRect,
                    m_AdjustedDestSize, m_AdjustedDestViewRect, 1, false, frameNumber);
                Int16* inPixData = (Int16*) map.Data;
                // Only 8 and 16 bits per sample are supported; any other depth throws. The LUT
                // array is pinned for the native interpolation call.
                switch (outputBitsPerSample)
                {
                    case 8:
                        fixed (int* rgb = &lut.Values[0])
                        {
                            bInterpolate.InterpolateGrayscaleInt16ToUInt8(ref bitmap, imageRotateFlipArray, rgb,
                                lut.MinPixel, lut.MaxPixel, inPixData);
                        }
                        break;
                    case 16:
                        fixed (int* rgb = &lut.Values[0])
                        {
                            bInterpolate.InterpolateGrayscaleInt16ToUInt16(ref bitmap, imageRotateFlipArray, rgb,
                                lut.MinPixel, lut.MaxPixel, inPixData);
                        }
                        break;
                    default:
                        throw new ApplicationException(string.Format("Invalid outputBitsPerSample [{0}]",
                            outputBitsPerSample));
                }
            }
        }

        /// <summary>
        /// Delegates to the shared Int16 border routine in the base class.
        /// </summary>
        public override bool ComputeAverageBorder(int frameNumber)
        {
            return (ComputeAverageBorderInt16(frameNumber));
        }

        public override unsafe void ComputeHistogram(int frameNumber, out int[] values, out int firstValue)
        {
            using (FrameMap map = GetFrameMap(frameNumber))
            {
                // One bin per Int16 value, offset by 32768: a pixel of -1000 goes to bin 31768,
                // and firstValue tells callers which value bin 0 stands for.
                firstValue = -32768;
                values = new int[65536];
                for (int i = 0; i < values.Length; i++)
                    values[i] = 0;
                Int16* data = (Int16*) map.Data;
                // The frame length is in bytes, and each pixel takes two of them.
                for (int i = m_OutputFrameLengthInBytes/2; i > 0; i--)
                {
                    int value = *data++;
                    values[value + 32768]++;
                }
            }
        }

        public override unsafe void GetMinMax(int frameNumber, LUTValues modalityLut, out int min, out int max)
        {
            // min and max start at opposite extremes so the first pixel replaces both.
            min = 32767;
            max = -32768;
            using (FrameMap map = GetFrameMap(frameNumber))
            {
                Int16* data = (Int16*) map.Data;
                int pixmin = modalityLut.MinPixel;
                int pixmax = modalityLut.MaxPixel;
                fixed (int* lut = &modalityLut.Values[0])
                {
                    // Shifts the base pointer so that lutp[value] reads Values[value - pixmin]:
                    // with pixmin -1024, a value of -1000 reads index 24.
                    int* lutp = lut - pixmin;
                    for (int i = m_OutputFrameLengthInBytes/2; i > 0; i--)
                    {
                        int value = *data++;
                        // Clamps to the LUT's range before the lookup, so the index stays inside
                        // the array. The results are LUT outputs, not raw pixels.
                        if (value <= pixmin)
                            value = pixmin;
                        else if (value >= pixmax)
                            value = pixmax;
                        value = lutp[value];
                        if (value < min)
                            min = value;
                        if (value > max)
                            max = value;
                    }
                }
            }
        }

        public override unsafe int[] GetRawPixelValues(out int samplesPerPixel, Rectangle rect)
        {
            samplesPerPixel = 1;
            // Right and Bottom are exclusive, so a rectangle that ends exactly at the image edge
            // is accepted; anything outside returns null.
            if (rect.Left < 0 || rect.Right > m_ImageCols)
                return null;
            if (rect.Top < 0 || rect.Bottom > m_ImageRows)
                return null;
            using (FrameMap map = GetFrameMap(m_CurrentFrame))
            {
                Int16* data = (Int16*) map.Data;
                int[] values = new int[rect.Width*rect.Height];
                int cnt = 0;
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    // Row-major indexing: the start of row y plus the left column.
                    int idx = y*m_ImageCols + rect.Left;
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        values[cnt++] = data[idx++];
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Returns a one-element array, matching the single sample per pixel of this format.
        /// </summary>
        public override unsafe int[] GetRawPixelValue(int x, int y)
        {
            if (x < 0 || x >= m_ImageCols)
                return null;
            if (y < 0 || y >= m_ImageRows)
                return null;
            using (FrameMap map = GetFrameMap(m_CurrentFrame))
            {
                Int16* data = (Int16*) map.Data;
                int[] values = new int[1];
                int idx = y*m_ImageCols + x;
                values[0] = data[idx];
                return values;
            }
        }
    }
}
