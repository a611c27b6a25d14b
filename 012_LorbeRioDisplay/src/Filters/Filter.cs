/*
 * Builds ushort lookup tables and applies them in place to the samples of a bitmap. A Filter holds
 * one table, and ApplyTransform composes it onto another table. Starting from IdentityMatrix and
 * applying several filters in turn therefore yields one combined table, which the static ApplyTo
 * then writes over every sample of the bitmap. InvertFilter fills its table with a descending
 * ramp.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LorbeRio.Display.Filters
{
	/// <summary>
	/// Summary description for Filter.
	/// </summary>
	unsafe public abstract class Filter
	{
		/// <summary>
		/// Lookup table indexed by an input sample value; subclasses fill it in their constructors.
		/// </summary>
		protected ushort[] values;

		protected Filter(int size)
		{
			values = new ushort[size];
		}


		/// <summary>
		/// 256 entries cover every possible byte sample, which is what the 8-bit and 24/32-bit
		/// paths of ApplyTo index.
		/// </summary>
		public static ushort[] IdentityMatrix()
		{
			return IdentityMatrix(256);
		}
		public static ushort[] IdentityMatrix(int size)
		{
			ushort[] tValues = new ushort[size];
			for (int index = 0; index < tValues.Length; index++)
				tValues[index] = (ushort)index;
			return tValues;
		}
		/// <summary>
		/// Composes in place: each entry becomes this filter's value at the old entry, so the table
		/// means "previous mapping, then this filter". Every entry must be below values.Length or
		/// the lookup throws. Example: identity(256) then InvertFilter(256) turns entry 10 into
		/// 245.
		/// </summary>
		public void ApplyTransform(ushort[] tValues)
		{
			for (int index = 0; index < tValues.Length; index++)
				tValues[index] = this.values[tValues[index]];
		}
		/// <summary>
		/// Locks the whole bitmap read-write and replaces each sample s with tValues[s]. The
		/// pointer lookups are not bounds-checked, so tValues must hold an entry for the largest
		/// sample that can occur: 256 for byte formats, up to 65536 for 16-bit grayscale.
		/// </summary>
		public static void ApplyTo(Bitmap image, ushort[] tValues)
		{
		    int i, j;
		    int width  = image.Width;
		    int height = image.Height;
			
			BitmapData dstData = image.LockBits(new Rectangle(0, 0,
			    width, height), 
			    ImageLockMode.ReadWrite, image.PixelFormat);
			try 
			{
				byte* pDst = (byte *) (void *) dstData.Scan0;
				// Stride is the byte length of a row including padding, so rows advance by it
				// rather than by width times bytes per pixel.
				int dstOffset = dstData.Stride;

                // Pins the table for pointer access; an empty array throws here, before any pixel
                // is touched.
                fixed (ushort* pValues = &tValues[0])
                {
                    switch (image.PixelFormat)
                    {
                        // Four bytes per pixel: the first three channel bytes are mapped and the
                        // fourth is stepped over unchanged.
                        case PixelFormat.Format32bppRgb:
                        case PixelFormat.Format32bppArgb:
                            for (j = height; j > 0; j--)
                            {
                                byte* dst = pDst;
                                for (i = width; i > 0; i--)
                                {
                                    *dst = (byte)pValues[*dst];
                                    dst += 1;
                                    *dst = (byte)pValues[*dst];
                                    dst += 1;
                                    *dst = (byte)pValues[*dst];
                                    dst += 1;
                                    // Skips the fourth byte of the pixel (alpha or unused) without
                                    // mapping it.
                                    dst += 1;

                                }
                                pDst += dstOffset;
                            }
                            break;
                        case PixelFormat.Format24bppRgb:
                            for (j = height; j > 0; j--)
                            {
                                byte* dst = pDst;
                                for (i = width; i > 0; i--)
                                {
                                    *dst = (byte)pValues[*dst];
                                    dst += 1;
                                    *dst = (byte)pValues[*dst];
                                    dst += 1;
                                    *dst = (byte)pValues[*dst];
                                    dst += 1;
                                }
                                pDst += dstOffset;
                            }
                            break;
                        // The values mapped are palette indices, not colours, so the result
                        // depends on the bitmap's palette.
                        case PixelFormat.Format8bppIndexed:
                            for (j = height; j > 0; j--)
                            {
                                byte* dst = pDst;
                                for (i = width; i > 0; i--)
                                {
                                    *dst = (byte)pValues[*dst];
                                    dst += 1;
                                }
                                pDst += dstOffset;
                            }
                            break;
                        // Each row is read as ushort samples and the full 16-bit value indexes the
                        // table.
                        case PixelFormat.Format16bppGrayScale:
                            for (j = height; j > 0; j--)
                            {
                                ushort* dst = (ushort*)pDst;
                                for (i = width; i > 0; i--)
                                {
                                    *dst = pValues[*dst];
                                    dst++;
                                }
                                pDst += dstOffset;
                            }
                            break;
 
						// Any other pixel format throws; the finally block still unlocks the bits.
						default:
							throw new Exception(string.Format("Image format {0} not OK", image.PixelFormat.ToString()));
					}
				}
			}
			finally 
			{
				// Runs on success and on the throw above, so the bitmap is never left locked.
				image.UnlockBits(dstData);
			}
		}
	}
	/// <summary>
	/// Summary description for InvertFilter.
	/// </summary>
	public class InvertFilter: Filter
	{
		/// <summary>
		/// Index i maps to size - 1 - i; with size 256, 0 becomes 255 and 255 becomes 0.
		/// </summary>
		public InvertFilter(int size): base(size)
		{
			for (int index = 0; index < values.Length; index++)
				values[index] = (ushort)(size - index - 1);
		}
	}
}
