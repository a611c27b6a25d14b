using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Display.Utilities {
	/// <summary>
	/// Bitmap pixels to DICOM pixel data: samples in row order with no row padding, the smallest
	/// and largest sample value found returned beside them.
	/// </summary>
	public partial class BitmapUtilities {
		/// <summary>
		/// Copies the rows of the bitmap, locked in the given format, one after another without
		/// their stride padding.
		/// </summary>
		static private byte[] LockedRows( Bitmap bitmap, PixelFormat format, int bytesPerRow ) {
			BitmapData data = bitmap.LockBits( new Rectangle( 0, 0, bitmap.Width, bitmap.Height ), ImageLockMode.ReadOnly, format );
			try {
				byte[] rows = new byte[ bytesPerRow * bitmap.Height ];
				for( int y = 0; y < bitmap.Height; y++ ) {
					Marshal.Copy( data.Scan0 + y * data.Stride, rows, y * bytesPerRow, bytesPerRow );
				}
				return rows;
			} finally {
				bitmap.UnlockBits( data );
			}
		}

		static private void MinMax( int value, ref int min, ref int max ) {
			if( value < min ) min = value;
			if( value > max ) max = value;
		}

		/// <summary>
		/// Blue, green, red byte triples become red, green, blue samples.
		/// </summary>
		static public byte[] BitmapTo8BitRGB( Bitmap bitmap, out int min, out int max ) {
			byte[] pixels = LockedRows( bitmap, PixelFormat.Format24bppRgb, bitmap.Width * 3 );
			min = int.MaxValue;
			max = int.MinValue;
			for( int i = 0; i < pixels.Length; i += 3 ) {
				byte blue = pixels[ i ];
				pixels[ i ] = pixels[ i + 2 ];
				pixels[ i + 2 ] = blue;
				MinMax( pixels[ i ], ref min, ref max );
				MinMax( pixels[ i + 1 ], ref min, ref max );
				MinMax( blue, ref min, ref max );
			}
			return pixels;
		}

		/// <summary>
		/// 48 and 64 bit pixels (blue, green, red and, for 64 bits, alpha words) become red, green,
		/// blue 16-bit samples.
		/// </summary>
		static public byte[] BitmapTo16BitRGB( Bitmap bitmap, out int min, out int max ) {
			int wordsPerPixel = Image.GetPixelFormatSize( bitmap.PixelFormat ) / 16;
			byte[] pixels = LockedRows( bitmap, bitmap.PixelFormat, bitmap.Width * wordsPerPixel * 2 );
			byte[] rgb = new byte[ bitmap.Width * bitmap.Height * 6 ];
			min = int.MaxValue;
			max = int.MinValue;
			for( int p = 0, o = 0; o < rgb.Length; p += wordsPerPixel * 2, o += 6 ) {
				for( int s = 0; s < 3; s++ ) {
					ushort value = BitConverter.ToUInt16( pixels, p + ( 2 - s ) * 2 );
					rgb[ o + s * 2 ] = ( byte ) value;
					rgb[ o + s * 2 + 1 ] = ( byte ) ( value >> 8 );
					MinMax( value, ref min, ref max );
				}
			}
			return rgb;
		}

		static public byte[] BitmapTo16BitMonochrome( Bitmap bitmap, out int min, out int max ) {
			byte[] pixels = LockedRows( bitmap, PixelFormat.Format16bppGrayScale, bitmap.Width * 2 );
			min = int.MaxValue;
			max = int.MinValue;
			for( int i = 0; i < pixels.Length; i += 2 ) {
				MinMax( BitConverter.ToUInt16( pixels, i ), ref min, ref max );
			}
			return pixels;
		}

		/// <summary>
		/// Windows packs 1-bit pixels from the top bit of each row's bytes, DICOM from the bottom
		/// bit of one run over all rows; the palette index (0 or 1) is the sample, flipped when the
		/// palette puts white before black, so that black is 0 as MONOCHROME2 reads it.
		/// </summary>
		static public byte[] BitmapTo1BitMonochrome( Bitmap bitmap, out int min, out int max ) {
			int blackIndex;
			int flip = IsMonochrome( bitmap.Palette.Entries, out blackIndex ) && blackIndex == 1 ? 1 : 0;
			int bytesPerRow = ( bitmap.Width + 7 ) / 8;
			byte[] rows = LockedRows( bitmap, PixelFormat.Format1bppIndexed, bytesPerRow );
			int count = bitmap.Width * bitmap.Height;
			byte[] bits = new byte[ ( count + 7 ) / 8 ];
			min = int.MaxValue;
			max = int.MinValue;
			for( int i = 0; i < count; i++ ) {
				int x = i % bitmap.Width;
				int bit = ( ( Reverse( rows[ ( i / bitmap.Width ) * bytesPerRow + x / 8 ] ) >> ( x % 8 ) ) & 1 ) ^ flip;
				bits[ i / 8 ] |= ( byte ) ( bit << ( i % 8 ) );
				MinMax( bit, ref min, ref max );
			}
			return bits;
		}

		/// <summary>
		/// One palette index per pixel, from 4 or 8 bit indexed rows.
		/// </summary>
		static private byte[] Indices( Bitmap bitmap, int bitsPerIndex ) {
			int bytesPerRow = ( bitmap.Width * bitsPerIndex + 7 ) / 8;
			byte[] rows = LockedRows( bitmap, bitmap.PixelFormat, bytesPerRow );
			byte[] indices = new byte[ bitmap.Width * bitmap.Height ];
			for( int i = 0; i < indices.Length; i++ ) {
				int x = i % bitmap.Width;
				byte packed = rows[ ( i / bitmap.Width ) * bytesPerRow + x * bitsPerIndex / 8 ];
				indices[ i ] = ( byte ) ( bitsPerIndex == 8 ? packed : ( x % 2 == 0 ? packed >> 4 : packed & 0x0F ) );
			}
			return indices;
		}

		/// <summary>
		/// A grey palette is applied: each pixel becomes the grey level of its entry.
		/// </summary>
		static private byte[] IndexedToMonochrome( Bitmap bitmap, int bitsPerIndex, out int min, out int max ) {
			byte[] pixels = Indices( bitmap, bitsPerIndex );
			Color[] palette = bitmap.Palette.Entries;
			min = int.MaxValue;
			max = int.MinValue;
			for( int i = 0; i < pixels.Length; i++ ) {
				pixels[ i ] = palette[ pixels[ i ] ].R;
				MinMax( pixels[ i ], ref min, ref max );
			}
			return pixels;
		}

		/// <summary>
		/// The indices stay the samples, and the palette goes into the module as the red, green
		/// and blue lookup tables.
		/// </summary>
		static private byte[] IndexedToColorPalette( Bitmap bitmap, int bitsPerIndex, CImagePixelModule imagePixelModule, out int min, out int max ) {
			byte[] pixels = Indices( bitmap, bitsPerIndex );
			Color[] palette = bitmap.Palette.Entries;
			byte[][] tables = { new byte[ palette.Length ], new byte[ palette.Length ], new byte[ palette.Length ] };
			for( int i = 0; i < palette.Length; i++ ) {
				tables[ 0 ][ i ] = palette[ i ].R;
				tables[ 1 ][ i ] = palette[ i ].G;
				tables[ 2 ][ i ] = palette[ i ].B;
			}
			US red = new US( DicomTag.RedPaletteColorLookupTableDescriptor );
			US green = new US( DicomTag.GreenPaletteColorLookupTableDescriptor );
			US blue = new US( DicomTag.BluePaletteColorLookupTableDescriptor );
			CreateColorLookupTableDescriptor( red, tables[ 0 ], imagePixelModule.RedPaletteColorLookupTableData );
			CreateColorLookupTableDescriptor( green, tables[ 1 ], imagePixelModule.GreenPaletteColorLookupTableData );
			CreateColorLookupTableDescriptor( blue, tables[ 2 ], imagePixelModule.BluePaletteColorLookupTableData );
			imagePixelModule.Set_RedPaletteColorLookupTableDescriptor( red );
			imagePixelModule.Set_GreenPaletteColorLookupTableDescriptor( green );
			imagePixelModule.Set_BluePaletteColorLookupTableDescriptor( blue );

			min = int.MaxValue;
			max = int.MinValue;
			foreach( byte index in pixels ) {
				MinMax( index, ref min, ref max );
			}
			return pixels;
		}

		static public byte[] BitmapIndexed4BitTo8BitMonochrome( Bitmap bitmap, CImagePixelModule imagePixelModule, out int min, out int max ) {
			return IndexedToMonochrome( bitmap, 4, out min, out max );
		}

		static public byte[] BitmapIndexed8BitTo8BitMonochrome( Bitmap bitmap, CImagePixelModule imagePixelModule, out int min, out int max ) {
			return IndexedToMonochrome( bitmap, 8, out min, out max );
		}

		static public byte[] BitmapIndexed4BitTo8BitColorPalette( Bitmap bitmap, CImagePixelModule imagePixelModule, out int min, out int max ) {
			return IndexedToColorPalette( bitmap, 4, imagePixelModule, out min, out max );
		}

		static public byte[] BitmapIndexed8BitTo8BitColorPalette( Bitmap bitmap, CImagePixelModule imagePixelModule, out int min, out int max ) {
			return IndexedToColorPalette( bitmap, 8, imagePixelModule, out min, out max );
		}

		/// <summary>
		/// One byte per overlay bit (0 or 1), row after row, becomes a black bitmap with the set
		/// bits white.
		/// </summary>
		static public Bitmap Create24BppRgbBitMap( byte[] unpacked, int rows, int cols ) {
			Bitmap bitmap = new Bitmap( Math.Max( cols, 1 ), Math.Max( rows, 1 ), PixelFormat.Format24bppRgb );
			BitmapData data = bitmap.LockBits( new Rectangle( 0, 0, bitmap.Width, bitmap.Height ), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb );
			try {
				byte[] row = new byte[ cols * 3 ];
				for( int y = 0; y < rows; y++ ) {
					for( int x = 0; x < cols; x++ ) {
						byte value = ( y * cols + x < unpacked.Length && unpacked[ y * cols + x ] != 0 ) ? ( byte ) 255 : ( byte ) 0;
						row[ x * 3 ] = row[ x * 3 + 1 ] = row[ x * 3 + 2 ] = value;
					}
					Marshal.Copy( row, 0, data.Scan0 + y * data.Stride, row.Length );
				}
			} finally {
				bitmap.UnlockBits( data );
			}
			return bitmap;
		}
	}
}
