/*
 * Moves image data between DICOM sequences and System.Drawing bitmaps in both directions. The
 * CreateWindowsBitmap overloads load a DicomImage and render its first frame into a bitmap fitted
 * to a requested box, swapping width and height for quarter rotations. CopyBitmapToSequence goes
 * the other way: it pulls one bitmap per page through a GetNextBitmapDelegate, appends each page's
 * converted pixels to one stream, describes the layout from the first page, and writes pixel
 * module, window settings and pixel data into the output in that output's transfer syntax.
 * ReprocessSequence chains both, rendering every frame with rotation and LUTs and encoding the
 * results into a copy of the sequence.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.Misc;

using LorbeRio.Display.CLib;
using LorbeRio.Display.Filters;
using LorbeRio.Display.Images;
using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Utilities {
	public partial class BitmapUtilities {
		/// <summary>
		/// Called once per page with a zero-based index; when it returns, the bitmap held by
		/// reference must contain the page to encode.
		/// </summary>
		public delegate void GetNextBitmapDelegate( int pageNumber, ref Bitmap bitmap );

		/// <summary>
		/// Returns a copy of the Sequence with its pixel data rebuilt using the given rotation/flip and LUTs
		/// </summary>
		static public Sequence ReprocessSequence( Sequence dicomMessage, ImageRotateFlipArray imageRotateFlipArray, LUTModifier[] luts, int outputBitSize ) {
			using ( var image = DicomImage.Create( dicomMessage ) ) {
				image.Load();
				var identiyMatrix = Filter.IdentityMatrix( ( int ) Math.Pow( 2, outputBitSize ) );

				int newwidth;
				int newheight;

				// A quarter rotation swaps the output dimensions; 512 columns by 256 rows become
				// 256 wide by 512 high.
				if( imageRotateFlipArray.QuarterRotated == true ) {
					newwidth = image.ImageRows;
					newheight = image.ImageCols;
				} else {
					newwidth = image.ImageCols;
					newheight = image.ImageRows;
				}

				Bitmap outputBitmap = null;
				try {
					Size originalSize = new Size( image.ImageCols, image.ImageRows );

					var outputRect = new Rectangle( 0, 0, newwidth, newheight );

					Size newSize = new Size( newwidth, newheight );

					// The copy loses its old pixel data and is put in the fixed transfer syntax
					// before CopyBitmapToSequence adds new pixel elements converted to the copy's
					// syntax.
					Sequence newSequence = dicomMessage.Copy();
					newSequence.DeleteElement( DicomTag.PixelData );
					newSequence = Sequence.ConvertTransferSyntax( newSequence, "1.2.840.10008.1.2.1" );

					// This is where we define to the local bitmap construction function
					// how to obtain the next Bitmap object.
					void adDelegate( int adPageNumber, ref Bitmap adBitmap ) {
						// This writes into the captured outputBitmap, the same variable
						// CopyBitmapToSequence holds by reference, so each rendered page is what
						// that method reads next; adBitmap itself is not used.
						image.CreateImage( ref outputBitmap, adPageNumber, originalSize, newSize, outputRect, imageRotateFlipArray, luts, outputBitSize );
					}

					// One page is requested per frame of the source image.
					CopyBitmapToSequence( ref outputBitmap, image.Frames.Count, ref newSequence, adDelegate );
					return newSequence;
				} finally {
					// The rendered bitmap is disposed even when encoding throws.
					if( outputBitmap != null ) {
						outputBitmap.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Create a System.Drawing.Bitmap from DICOM image data at the image's own size.
		/// </summary>
		static public void CreateWindowsBitmap( ref Bitmap outputBitmap, Sequence dicomMessage ) {
			// A size of -1 in either dimension stands for the image's own column or row count, and
			// null LUTs are passed on.
			CreateWindowsBitmap( ref outputBitmap, dicomMessage, new ImageRotateFlipArray(), null, new Size( -1, -1 ) );
		}

		static public void CreateWindowsBitmap( ref Bitmap outputBitmap, Sequence dicomMessage, ImageModificationHistory imageModificationHistory ) {
			var lutModifier = new System.Collections.Generic.List<LUTModifier>();
			// The history's LUT comes first; an inversion, when flagged, is appended after it.
			lutModifier.Add( imageModificationHistory.Lut );
			if( imageModificationHistory.InvertFlag == true ) {
				lutModifier.Add( new LUTModifierInvertPixels() );
			}

			CreateWindowsBitmap( ref outputBitmap, dicomMessage, imageModificationHistory.ImageRotateFlipArray, lutModifier.ToArray(), new Size( -1, -1 ) );
		}

		static public void CreateWindowsBitmap( ref Bitmap outputBitmap, Sequence dicomMessage, ImageModificationHistory imageModificationHistory, Size requestedThumbnailSize ) {
			var lutModifier = new System.Collections.Generic.List<LUTModifier>();
			lutModifier.Add( imageModificationHistory.Lut );
			if( imageModificationHistory.InvertFlag == true ) {
				lutModifier.Add( new LUTModifierInvertPixels() );
			}

			CreateWindowsBitmap( ref outputBitmap, dicomMessage, imageModificationHistory.ImageRotateFlipArray, lutModifier.ToArray(), requestedThumbnailSize );
		}

		/// <summary>
		/// Create a System.Drawing.Bitmap from DICOM image data.
		/// </summary>
		static public void CreateWindowsBitmap( ref Bitmap outputBitmap, Sequence dicomMessage, ImageRotateFlipArray imageRotateFlipArray, LUTModifier[] luts, Size requestedThumbnailSize ) {
			CreateWindowsBitmap( ref outputBitmap, dicomMessage, imageRotateFlipArray, luts, requestedThumbnailSize, 8 );
		}
		static public void CreateWindowsBitmap( ref Bitmap outputBitmap, Sequence dicomMessage, ImageRotateFlipArray imageRotateFlipArray, LUTModifier[] luts, Size requestedThumbnailSize, int outputBitSize ) {
			using( DicomImage image = DicomImage.Create( dicomMessage ) ) {
				image.Load();

				// Each -1 is replaced on its own, so (-1, 300) on a 512 by 400 image becomes (512,
				// 300).
				if( requestedThumbnailSize.Width == -1 ) {
					requestedThumbnailSize = new Size( image.ImageCols, requestedThumbnailSize.Height );
				}
				if( requestedThumbnailSize.Height == -1 ) {
					requestedThumbnailSize = new Size( requestedThumbnailSize.Width, image.ImageRows );
				}

				var identiyMatrix = Filter.IdentityMatrix( ( int ) Math.Pow( 2, outputBitSize ) );

				// The output starts from the image size, swapped for a quarter rotation, and is
				// then fitted to the box with its aspect ratio kept: first enlarged until both
				// sides reach the box, then shrunk until both fit. For 200 wide by 100 high in a
				// 400 by 400 box, height scales 4x to 800 by 400, then width halves it to 400 by
				// 200.
				double newheight = image.ImageRows;
				double newwidth = image.ImageCols;

				if( imageRotateFlipArray.QuarterRotated == true ) {
					newwidth = image.ImageRows;
					newheight = image.ImageCols;
				} else {
					newheight = image.ImageRows;
					newwidth = image.ImageCols;
				}

				// If thumnail is expanding
				if( newheight < requestedThumbnailSize.Height ) {
					double ratioVert = requestedThumbnailSize.Height / newheight;
					newheight *= ratioVert;
					newwidth *= ratioVert;
				}
				if( newwidth < requestedThumbnailSize.Width ) {
					double ratioHoriz = requestedThumbnailSize.Width / newwidth;
					newheight *= ratioHoriz;
					newwidth *= ratioHoriz;
				}

				// If thumbnail too large, shrink it
				if( newheight > requestedThumbnailSize.Height ) {
					double ratioVert = requestedThumbnailSize.Height / newheight;
					newheight *= ratioVert;
					newwidth *= ratioVert;
				}
				if( newwidth > requestedThumbnailSize.Width ) {
					double ratioHoriz = requestedThumbnailSize.Width / newwidth;
					newheight *= ratioHoriz;
					newwidth *= ratioHoriz;
				}

				// Sizes are truncated toward zero, so a fitted 399.6 becomes 399.
				int width = ( int ) newwidth;
				int height = ( int ) newheight;

				// Only frame 0 is rendered, from the full source size into the fitted size.
				image.CreateImage( ref outputBitmap, 0, new Size( image.ImageCols, image.ImageRows ), new Size( width, height ), new Rectangle( 0, 0, width, height ), imageRotateFlipArray, luts, outputBitSize );
			}
		}

		/// <summary>
		/// Compares red, green and blue only; alpha is ignored.
		/// </summary>
		private static bool IsColor( Color color, int value ) {
			if( color.R != value ) {
				return false;
			}
			if( color.G != value ) {
				return false;
			}
			if( color.B != value ) {
				return false;
			}
			return true;
		}

		private static bool IsWhite( Color color ) {
			return IsColor( color, 255 );
		}
		private static bool IsBlack( Color color ) {
			return IsColor( color, 0 );
		}

		/// <summary>
		/// True when every entry has equal red, green and blue; an empty palette also returns true.
		/// </summary>
		private static bool IsGrayscale( Color[] colors ) {
			for( int i = 0; i < colors.Length; i++ ) {
				Color color = colors[ i ];
				if( color.R != color.B ) {
					return false;
				}
				if( color.R != color.G ) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Only the first two palette entries are inspected, so the palette needs at least two;
		/// blackIndex stays -1 unless one is pure black and the other pure white.
		/// </summary>
		private static bool IsMonochrome( Color[] colors, out int blackIndex ) {
			blackIndex = -1;

			Color transparent = Color.FromArgb( 0, 0, 0, 0 );

			Color white = Color.FromArgb( 0, 255, 255, 255 );

			if( IsBlack( colors[ 0 ] ) && IsWhite( colors[ 1 ] ) ) {
				blackIndex = 0;
				return true;
			}
			if( IsWhite( colors[ 0 ] ) && IsBlack( colors[ 1 ] ) ) {
				blackIndex = 1;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Convert one Sequence's transfer syntax to a given (known) transfer syntax
		/// </summary>
		static public void ConvertTransferSyntax( Sequence data, string desiredTransferSyntax ) {
			// Works in place: data not already in the fixed intermediate syntax is decoded into
			// it, then encoded to the desired syntax. A missing decoder or encoder raises
			// InvalidOperationException.
			if( data.TransferSyntax.UID.CompareTo( desiredTransferSyntax ) == 0 ) {
				return;
			}
			if( data.TransferSyntax.UID.CompareTo( "1.2.840.10008.1.2.1" ) != 0 ) {
				// decode to explicit vr little endian
				using( IDicomStreamReader reader = DicomStreamManager.CreateReader( ( string ) data.TransferSyntax, null, null, DicomReadMode.Normal ) ) {
					if( reader == null ) {
						throw new InvalidOperationException( string.Format( "Can not create decoder for transfer syntax {0}", data.TransferSyntax ) );
					}
					reader.Decode( data, DecodeFlags.None );
				}
			}

			// now encode to our desired transfer syntax
			if( data.TransferSyntax.UID.CompareTo( desiredTransferSyntax ) == 0 ) {
				// Reached when decoding has already produced the desired syntax.
				return;
			}

			using( IDicomStreamWriter writer = DicomStreamManager.CreateWriter( desiredTransferSyntax, null ) ) {
				if( writer == null ) {
					throw new InvalidOperationException( string.Format( "Can not create encoder for transfer syntax {0}", desiredTransferSyntax ) );
				}
				writer.Encode( data );
			}
		}

		/// <summary>
		/// Size, bit depth and photometric interpretation come from the first page only; later
		/// pages are appended to the same stream as their own converter returns them. A PixelFormat
		/// outside the handled cases throws ApplicationException.
		/// </summary>
		static public void CopyBitmapToSequence( ref Bitmap bitmap, int pageCount, ref Sequence outputSequence, GetNextBitmapDelegate getNextBitmap ) {
			var imagePixelModule = new CImagePixelModule();

			using( var pixelData = new StreamDataCopy() ) {
				var pixelKeywordValue = new OB( DicomTag.PixelData );
				bool firstTime = true;
				pixelData.CreateWriteStart();

				IS numFrames = new IS( DicomTag.NumberOfFrames, pageCount.ToString() );
				// NumberOfFrames replaces any existing value before any page is read.
				outputSequence.Add( numFrames, Sequence.DupFlag.Replace );

				// Starting from the extreme values lets the first page's range replace them at the
				// first merge.
				int minPixelValue = int.MaxValue;
				int maxPixelValue = int.MinValue;
				for( int page = 0; page < pageCount; page++ ) {
					// The converters overwrite minPixelValue and maxPixelValue through out
					// parameters, so the running range is saved here and merged back after the
					// switch; pages spanning 10 to 200 and 5 to 150 give 5 to 200.
					int priorMinPixelValue = minPixelValue;
					int priorMaxPixelValue = maxPixelValue;
					getNextBitmap( page, ref bitmap );

					// 48 and 64 bit formats become 16-bit RGB, 24 and 32 bit formats 8-bit RGB, 4
					// and 8 bit indexed formats MONOCHROME2 or PALETTE COLOR depending on the
					// palette, 1 bit indexed 1-bit MONOCHROME2, and 16 bit grayscale 16-bit
					// MONOCHROME2.
					switch( bitmap.PixelFormat ) {
					case PixelFormat.Format48bppRgb:
					case PixelFormat.Format64bppPArgb:
						byte[] buffer_Format48bppRgb = BitmapTo16BitRGB( bitmap, out minPixelValue, out maxPixelValue );
						pixelData.Write( buffer_Format48bppRgb, 0, buffer_Format48bppRgb.Length );
						if( firstTime ) {
							imagePixelModule.Set_BitsAllocated( 16 );
							imagePixelModule.Set_BitsStored( 16 );
							imagePixelModule.Set_Columns( ( ushort ) bitmap.Width );
							imagePixelModule.Set_Rows( ( ushort ) bitmap.Height );
							imagePixelModule.Set_PhotometricInterpretation( "RGB" );
							imagePixelModule.Set_SamplesPerPixel( 3 );
							imagePixelModule.Set_PixelRepresentation( 0 );
						}
						break;

					case PixelFormat.Format64bppArgb:
						byte[] buffer_Format64bppArgb = BitmapTo16BitRGB( bitmap, out minPixelValue, out maxPixelValue );
						pixelData.Write( buffer_Format64bppArgb, 0, buffer_Format64bppArgb.Length );
						if( firstTime ) {
							imagePixelModule.Set_BitsAllocated( 16 );
							imagePixelModule.Set_BitsStored( 16 );
							imagePixelModule.Set_Columns( ( ushort ) bitmap.Width );
							imagePixelModule.Set_Rows( ( ushort ) bitmap.Height );
							imagePixelModule.Set_PhotometricInterpretation( "RGB" );
							imagePixelModule.Set_SamplesPerPixel( 3 );
							imagePixelModule.Set_PixelRepresentation( 0 );
						}
						break;

					case PixelFormat.Format24bppRgb:
					case PixelFormat.Format32bppRgb:
					case PixelFormat.Format32bppArgb:
						byte[] buffer_Format24bppRgb = BitmapTo8BitRGB( bitmap, out minPixelValue, out maxPixelValue );
						pixelData.Write( buffer_Format24bppRgb, 0, buffer_Format24bppRgb.Length );
						if( firstTime ) {
							imagePixelModule.Set_BitsAllocated( 8 );
							imagePixelModule.Set_BitsStored( 8 );
							imagePixelModule.Set_Columns( ( ushort ) bitmap.Width );
							imagePixelModule.Set_Rows( ( ushort ) bitmap.Height );
							imagePixelModule.Set_PhotometricInterpretation( "RGB" );
							imagePixelModule.Set_SamplesPerPixel( 3 );
							imagePixelModule.Set_PixelRepresentation( 0 );
						}
						break;

					case PixelFormat.Format4bppIndexed: {
						// A palette of only gray entries is written as monochrome values; any
						// other palette as palette color.
						if( IsGrayscale( bitmap.Palette.Entries ) == true ) {
							byte[] buffer_Format1bppIndexed_MapToByte = BitmapIndexed4BitTo8BitMonochrome( bitmap, imagePixelModule, out minPixelValue, out maxPixelValue );
							pixelData.Write( buffer_Format1bppIndexed_MapToByte, 0, buffer_Format1bppIndexed_MapToByte.Length );
							if( firstTime ) {
								imagePixelModule.Set_BitsAllocated( 8 );
								imagePixelModule.Set_BitsStored( 8 );
								imagePixelModule.Set_Columns( ( ushort ) bitmap.Width );
								imagePixelModule.Set_Rows( ( ushort ) bitmap.Height );
								imagePixelModule.Set_PhotometricInterpretation( "MONOCHROME2" );
								imagePixelModule.Set_SamplesPerPixel( 1 );
								imagePixelModule.Set_PixelRepresentation( 0 );
							}
						} else {
							byte[] buffer_Format4bppIndexed_MapToByte = BitmapIndexed4BitTo8BitColorPalette( bitmap, imagePixelModule, out minPixelValue, out maxPixelValue );
							pixelData.Write( buffer_Format4bppIndexed_MapToByte, 0, buffer_Format4bppIndexed_MapToByte.Length );
							if( firstTime ) {
								imagePixelModule.Set_BitsAllocated( 8 );
								imagePixelModule.Set_BitsStored( 8 );
								imagePixelModule.Set_Columns( ( ushort ) bitmap.Width );
								imagePixelModule.Set_Rows( ( ushort ) bitmap.Height );
								imagePixelModule.Set_PhotometricInterpretation( "PALETTE COLOR" );
								imagePixelModule.Set_SamplesPerPixel( 1 );
								imagePixelModule.Set_PixelRepresentation( 0 );
							}
						}
						break; }

					case PixelFormat.Format8bppIndexed: {
						if( IsGrayscale( bitmap.Palette.Entries ) == true ) {
							byte[] buffer_Format8bppIndexed_MapToByte = BitmapIndexed8BitTo8BitMonochrome( bitmap, imagePixelModule, out minPixelValue, out maxPixelValue );
							pixelData.Write( buffer_Format8bppIndexed_MapToByte, 0, buffer_Format8bppIndexed_MapToByte.Length );
							if( firstTime ) {
								imagePixelModule.Set_BitsAllocated( 8 );
								imagePixelModule.Set_BitsStored( 8 );
								imagePixelModule.Set_Columns( ( ushort ) bitmap.Width );
								imagePixelModule.Set_Rows( ( ushort ) bitmap.Height );
								imagePixelModule.Set_PhotometricInterpretation( "MONOCHROME2" );
								imagePixelModule.Set_SamplesPerPixel( 1 );
								imagePixelModule.Set_PixelRepresentation( 0 );
							}
						} else {
							byte[] buffer_Format8bppIndexed_8BitColorPalette = BitmapIndexed8BitTo8BitColorPalette( bitmap, imagePixelModule, out minPixelValue, out maxPixelValue );
							pixelData.Write( buffer_Format8bppIndexed_8BitColorPalette, 0, buffer_Format8bppIndexed_8BitColorPalette.Length );
							if( firstTime ) {
								imagePixelModule.Set_BitsAllocated( 8 );
								imagePixelModule.Set_BitsStored( 8 );
								imagePixelModule.Set_Columns( ( ushort ) bitmap.Width );
								imagePixelModule.Set_Rows( ( ushort ) bitmap.Height );
								imagePixelModule.Set_PhotometricInterpretation( "PALETTE COLOR" );
								imagePixelModule.Set_SamplesPerPixel( 1 );
								imagePixelModule.Set_PixelRepresentation( 0 );
							}
						}
						break; }

					case PixelFormat.Format1bppIndexed: {
						Color[] palette = bitmap.Palette.Entries;

						// The output is always described as MONOCHROME2; a black and white
						// palette in either order maps black to 0, other palettes are not consulted.
						byte[] buffer_Format1bppIndexed_MapToBit = BitmapTo1BitMonochrome( bitmap, out minPixelValue, out maxPixelValue );
						pixelData.Write( buffer_Format1bppIndexed_MapToBit, 0, buffer_Format1bppIndexed_MapToBit.Length );
						if( firstTime ) {
							imagePixelModule.Set_BitsAllocated( 1 );
							imagePixelModule.Set_BitsStored( 1 );
							imagePixelModule.Set_Columns( ( ushort ) bitmap.Width );
							imagePixelModule.Set_Rows( ( ushort ) bitmap.Height );
							imagePixelModule.Set_PhotometricInterpretation( "MONOCHROME2" ); // Always true after a Bitmap->DICOM transformation
							imagePixelModule.Set_SamplesPerPixel( 1 );
							imagePixelModule.Set_PixelRepresentation( 0 );
						}
						break; }

					case PixelFormat.Format16bppGrayScale: {
						byte[] buffer_Format16bppGrayScale = BitmapTo16BitMonochrome( bitmap, out minPixelValue, out maxPixelValue );
						pixelData.Write( buffer_Format16bppGrayScale, 0, buffer_Format16bppGrayScale.Length );
						if( firstTime ) {
							imagePixelModule.Set_BitsAllocated( 16 );
							imagePixelModule.Set_BitsStored( 16 );
							imagePixelModule.Set_Columns( ( ushort ) bitmap.Width );
							imagePixelModule.Set_Rows( ( ushort ) bitmap.Height );
							imagePixelModule.Set_PhotometricInterpretation( "MONOCHROME2" );
							imagePixelModule.Set_SamplesPerPixel( 1 );
							imagePixelModule.Set_PixelRepresentation( 0 );
						}
						break; }

					default:
						throw new ApplicationException( "Unknown pixelformat" );
					}

					minPixelValue = Math.Min( minPixelValue, priorMinPixelValue );
					maxPixelValue = Math.Max( maxPixelValue, priorMaxPixelValue );
					firstTime = false;
				}

				// WARNING: OVERRIDE SmallestImagePixelValue and LargestImagePixelValues
				// to contain the min/max values that we encountered while building
				// up our pixel data.
				imagePixelModule.Set_SmallestImagePixelValue( new US( DicomTag.SmallestImagePixelValue, ( ushort ) minPixelValue ) );
				// Both merged values are stored as unsigned 16-bit numbers.
				imagePixelModule.Set_LargestImagePixelValue( new US( DicomTag.LargestImagePixelValue, ( ushort ) maxPixelValue ) );

				// Window values follow from the range with integer division; 10 to 200 gives width
				// 190 and center 105.
				int windowWidth = maxPixelValue - minPixelValue;
				int windowCenter = minPixelValue + ( windowWidth / 2 );

				// The stream is finished before it is attached as pixel data.
				pixelData.CreateWriteDone();
				pixelKeywordValue.SetData( pixelData, "1.2.840.10008.1.2.1", false );
				imagePixelModule.Set_PixelData( pixelKeywordValue );

				// Pixel elements and window settings are assembled in the fixed syntax first and
				// converted to the output's syntax only afterwards.
				var pixelSequence = new Sequence( new CTransferSyntax( "1.2.840.10008.1.2.1" ) );
				imagePixelModule.Write( pixelSequence );

				var vioiLutModule = new CVOILUTModule();
				vioiLutModule.Read( pixelSequence );
				vioiLutModule.Set_WindowCenter( windowCenter.ToString() );
				vioiLutModule.Set_WindowWidth( windowWidth.ToString() );
				vioiLutModule.Write( pixelSequence );

				// Convert pixel data to requested transfer syntax
				if( outputSequence == null ) {
					outputSequence = new Sequence( new LorbeRio.Common.Lib.CTransferSyntax( "1.2.840.10008.1.2.1" ) );
				}
				// The converted sequence is then merged with Replace, so its elements overwrite
				// those with the same tags already in the output.
				ConvertTransferSyntax( pixelSequence, ( string ) outputSequence.TransferSyntax );

				// Add the new PixelSequence to the Sequence
				outputSequence.Add( pixelSequence, Sequence.DupFlag.Replace );
			}
		}

		/// <summary>
		/// A negative pageNumber encodes every frame from 0 along the first frame dimension; any
		/// other value encodes that single frame, so 3 gives one page taken from frame 3.
		/// </summary>
		static public void CopyBitmapToSequence( Bitmap bitmap, int pageNumber, ref Sequence outputSequence ) {
			int page = 0;
			var frame = new FrameDimension( bitmap.FrameDimensionsList[ 0 ] );
			int pageCount = 0;
			if( pageNumber < 0 ) {
				page = 0;
				pageCount = bitmap.GetFrameCount( frame );
			} else {
				page = pageNumber;
				pageCount = 1;
			}

			// This is where we define how to obtain the next Bitmap object.
			void adDelegate( int adPageNumber, ref Bitmap adBitmap ) {
				// The delegate switches the active frame of the same bitmap instead of supplying a
				// new one, and a nonzero status throws.
				int error = adBitmap.SelectActiveFrame( frame, page + adPageNumber );
				if( error != 0 ) {
					throw new ApplicationException( "Bitmap.SelectActiveFrame failed" );
				}
			}

			CopyBitmapToSequence( ref bitmap, pageCount, ref outputSequence, adDelegate );
		}

		/// <summary>
		/// The descriptor holds the entry count, a first mapped value of 0 and 8 bits per entry; a
		/// 256-entry table gives 256, 0, 8.
		/// </summary>
		static private void CreateColorLookupTableDescriptor( US descriptor, byte[] values, OW lookupTableData ) {
			descriptor.Count = 3;
			descriptor[ 0 ] = ( ushort ) values.Length;
			descriptor[ 1 ] = ( ushort ) 0;
			descriptor[ 2 ] = ( ushort ) 8;
			using( StreamDataMemory stream = new StreamDataMemory( values ) ) {
				lookupTableData.SetData( stream, "1.2.840.10008.1.2.1", false );
			}
		}

		/// <summary>
		/// Works in place on the first length entries and needs a non-empty array. Signed data
		/// first keeps only the bits below the sign bit; values are then scaled to 8 bits, so 4
		/// stored bits shift left by 4 and 15 becomes 240, 12 stored bits shift right by 4 and 4095
		/// becomes 255, and 8 stored bits are left as they are.
		/// </summary>
		unsafe protected static void ShiftShortData( ushort[] pixels, int length, int bitsStored, bool signed ) {
			fixed( ushort* data = &( pixels[ 0 ] ) ) {
				ushort* ptr = data;
				if( signed ) {
					int mask = ( int ) ( Math.Pow( 2, bitsStored - 1 ) - 1 );
					for( int i = 0; i < length; i++ ) {
						ushort pixel = *ptr;
						*ptr++ = ( ushort ) ( pixel & mask );
					}
					ptr = data;
				}

				if( bitsStored < 8 ) {
					int shiftBits = 8 - bitsStored;
					for( int i = 0; i < length; i++ ) {
						int pixel = ( int ) *ptr;
						byte bytePixel = ( byte ) ( pixel << shiftBits );
						*ptr++ = bytePixel;
					}
				} else if( bitsStored > 8 ) {
					int shiftBits = bitsStored - 8;
					for( int i = 0; i < length; i++ ) {
						int pixel = ( int ) *ptr;
						byte bytePixel = ( byte ) ( pixel >> shiftBits );
						*ptr++ = bytePixel;
					}
				}
			}
		}

		/// <summary>
		/// Reverses the bit order of a byte, so bit 0 becomes bit 7; 00000001 becomes 10000000 and
		/// 11010000 becomes 00001011.
		/// </summary>
		static byte Reverse( byte b ) {
			// Swap the left and right nybbles.
			int temp = ( ( b >> 4 ) | ( ( b & 0x0F ) << 4 ) );

			// Swap the left and right pairs.
			temp = ( ( ( temp & 0xCC ) >> 2 ) | ( ( temp & 0x33 ) << 2 ) );

			// Swap the left and right odd bits.
			temp = ( ( ( temp & 0xAA ) >> 1 ) | ( ( temp & 0x55 ) << 1 ) );

			return ( byte ) temp;
		}
	}
}
