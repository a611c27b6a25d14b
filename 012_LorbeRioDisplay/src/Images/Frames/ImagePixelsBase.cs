/*
 * Decodes every frame of an image's pixel data into one uncompressed block held in a Windows file
 * mapping backed by a temporary disk file, then hands out per-frame views of that block for
 * min/max, border-brightness and display-rectangle work. The constructor derives the frame
 * geometry and byte sizes from the pixel module. LoadPixelData creates the mapping and picks a
 * loader by bits allocated. Each loader decodes frame after frame into its mapped window,
 * registers the frame with the parent image and keeps a per-frame error message instead of
 * aborting. LoadPixelData must run before GetFrameMap and the readers that use it. Dispose or the
 * finalizer closes the handles and deletes the temporary file.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Images.Frames {
	/// <summary>
	/// Base for the pixel stores; subclasses supply rendering, histogram and raw-value access and
	/// can call the typed helpers below on the frames already stored.
	/// </summary>
	public abstract class ImagePixelsBase : System.IDisposable {
		// Private Fields

		nint m_ImageFileHandle;
		/// <summary>
		/// Path of the temporary backing file; CloseFileMapping deletes the file and then sets this
		/// to null.
		/// </summary>
		string m_ImageFileName;

		// Protected fields

		protected nint						m_FileMapping;
		/// <summary>
		/// Source of rows, columns, bits allocated and the encoded pixel data element.
		/// </summary>
		protected CImagePixelModule			m_ImagePixel;

		/// <summary>
		/// Chooses the loader in LoadPixelData, where only 1, 8 and 16 are accepted.
		/// </summary>
		protected short						m_BitsPerSample;
		protected int						m_SampleSizeInBytes; // BitsPerSample rounded up to the nearest byte (multiple of 8bits)
		protected short						m_SamplesPerPixel;
		/// <summary>
		/// Rows times columns; one frame holds this many pixels per sample plane.
		/// </summary>
		protected int						m_PixelsPerFrame;
		protected int						m_NumberOfFrames;
		protected bool						m_PlanarData;
		protected string					m_PhotometricInterpretation;
		/// <summary>
		/// Bytes the reader is asked for per frame; starts equal to the output length.
		/// </summary>
		protected int						m_InputFrameLengthInBytes;
		/// <summary>
		/// Uncompressed bytes per frame and also the spacing between frames in the mapping, so
		/// frame n starts at n times this value.
		/// </summary>
		protected int						m_OutputFrameLengthInBytes;
		protected UInt16					m_ImageRows;
		protected UInt16					m_ImageCols;
		/// <summary>
		/// Set by GetFrameMap to the frame most recently mapped.
		/// </summary>
		protected int						m_CurrentFrame;

		/// <summary>
		/// These six fields are filled only by CalculatedAdjustedSourceRects and hold default
		/// values until it is called.
		/// </summary>
		protected ImageRotateFlipArray		m_ImageRotateFlipArray;
		protected Size						m_DestSize;
		protected Rectangle					m_DestViewRect;
		protected Rectangle					m_SourceRect;
		protected Size						m_AdjustedDestSize;
		protected Rectangle					m_AdjustedDestViewRect;

		// Exposed properties

		public Size					DestSize			{ get { return m_DestSize; } }
		public Rectangle			DestViewRect		{ get { return m_DestViewRect; } }
		public Rectangle			SourceRect			{ get { return m_SourceRect; } }
		public Size					AdjustedDestSize	{ get { return m_AdjustedDestSize; } }
		public Rectangle			AdjustedDestViewRect{ get { return m_AdjustedDestViewRect; } }

		// Windows api for using Memory Mapped IO.

		protected enum myEnumProtect: int {
			 PAGE_NOACCESS  =  0x01,     
			 PAGE_READONLY  =  0x02,     
			 PAGE_READWRITE  =   0x04,     
			 PAGE_WRITECOPY  =   0x08,     
			 PAGE_EXECUTE    =  0x10,    
		}     
     
		protected enum enumStd: int {
			STD_INPUT_HANDLE  = -10,   
			STD_OUTPUT_HANDLE = -11,   
			STD_ERROR_HANDLE  = -12
		}   

		/// <summary>
		/// The mapping size is passed as separate high and low 32-bit halves of a 64-bit byte
		/// count.
		/// </summary>
		[DllImport("Kernel32.dll", SetLastError=true, CharSet=CharSet.Unicode, EntryPoint = "CreateFileMapping")]
		protected static extern nint CreateFileMapping(nint hFile, nint secAttributes, myEnumProtect dwProtect, int dwMaximumSizeHigh, int dwMaximumSizeLow, string lpName); 

		[DllImport("Kernel32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint = "CreateFile")]
        public static extern nint 	CreateFile(String fileName, [MarshalAs(UnmanagedType.U4)] FileAccess fileAccess, [MarshalAs(UnmanagedType.U4)] FileShare fileShare, nint securityAttributes, [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition, Int32 flags, nint template);

		[DllImport("Kernel32.dll", SetLastError=true, EntryPoint = "CloseHandle")]
		protected static extern bool CloseHandle(nint handle); 

		[DllImport("Kernel32.dll", SetLastError=true, EntryPoint = "GetStdHandle")]
		protected static extern nint GetStdHandle( enumStd std);  

		[DllImport("Kernel32.dll", SetLastError=true, EntryPoint = "GetFileSize")]
		protected static extern int GetFileSize( nint hFile, out int lpFileSizeHigh);

		[DllImport("Kernel32.dll", SetLastError=true, EntryPoint = "GetFileSizeEx")]
		protected static extern bool GetFileSizeEx( nint hFile, out long lpFileSize);

		[DllImport("Kernel32.dll", SetLastError=true, EntryPoint = "GetLastError")]
		protected static extern int GetLastError();

		// Constructor/Destructor

		protected ImagePixelsBase (CImagePixelModule imagePixel, int numberOfFrames, Int16 samplesPerPixel)	{
			m_NumberOfFrames = numberOfFrames;
			m_FileMapping = System.IntPtr.Zero;
			
			// Bits allocated, not bits stored, so a 12-bit image is handled as 16.
			m_BitsPerSample = (Int16)imagePixel.GetFirst_BitsAllocated(8);
	
			m_SamplesPerPixel = samplesPerPixel;
			m_ImagePixel = imagePixel;
			
			m_ImageRows = m_ImagePixel.GetFirst_Rows();
			m_ImageCols = m_ImagePixel.GetFirst_Columns();

			// Both ushort values widen to int; checked makes an oversize product such as 65535 x
			// 65535 throw OverflowException instead of wrapping.
			m_PixelsPerFrame = checked(m_ImageRows * m_ImageCols);
			
			// Rounds up to whole bytes: 1 bit gives 1, 8 gives 1, 12 gives 2, 16 gives 2.
			m_SampleSizeInBytes = (m_BitsPerSample + 7)/8;

			// Example: 512 x 512 pixels, 16 bits, 1 sample gives 262144 x 2 x 1 = 524288 bytes per
			// frame. A 1-bit image gets one byte per pixel here, matching the unpacking in
			// LoadBitData.
			m_OutputFrameLengthInBytes = checked(m_PixelsPerFrame * m_SampleSizeInBytes * samplesPerPixel);

			// m_InputFrameLengthInBytes will be adjusted for RLE, JPEG, etc.
			m_InputFrameLengthInBytes = m_OutputFrameLengthInBytes;
		}
	
		/// <summary>
		/// The finalizer goes through the same Dispose path, so the handles and the temporary file
		/// are released even if Dispose is never called.
		/// </summary>
		~ImagePixelsBase () { Dispose(); }
	
		public void Dispose ()							{ Dispose(true); }
	
		protected virtual void Dispose (bool disposing) {
			// Suppressing finalization here stops a later finalizer run; CloseFileMapping zeroes
			// what it releases, so repeated calls do nothing further.
			GC.SuppressFinalize(this);
			CloseFileMapping();
		}
	
		// Abstract routines

		public abstract void GetInterpolatedPixels (ref Bitmap bitmap, int frameNumber, ImageRotateFlipArray imageRotateFlipArray, LUTValues lut, int outputBitsPerSample);
		public abstract void GetMinMax (int frameNumber, LUTValues modalityLut, out int min, out int max);
		public abstract int[] GetRawPixelValue (int x, int y);
		public abstract void ComputeHistogram (int frameNumber, out int[] values, out int firstValue);
		public abstract bool ComputeAverageBorder (int frameNumber);
		public abstract int[] GetRawPixelValues (out int samplesPerPixel, Rectangle rect);

		// After the modalityLUT is applied the image pixels - clamp any pixel to the corrcet MinPixel/MaxPixel range

		protected unsafe void GetMinMaxInt16 (int frameNumber, LUTValues modalityLut, out int min, out int max) {
			// Starts inverted so the first pixel sets both; an empty frame returns min 32767 and
			// max -32768.
			min = short.MaxValue;
			max = short.MinValue;

			// The using block releases the mapped window of this frame when the scan ends.
			using (FrameMap fm = GetFrameMap(frameNumber)) {
				short* pixelPtr = (short*)fm.Data;

				int minPixel = modalityLut.MinPixel;
				int maxPixel = modalityLut.MaxPixel;

				// Pins the LUT array so the raw pointer stays valid for the whole loop.
				fixed ( int *rawLut = &modalityLut.Values[0]) {
					// Shifting the base by MinPixel lets a raw value index the table directly:
					// with MinPixel -1024, raw -1024 reads Values[0]. The clamp below keeps the
					// index within 0..MaxPixel-MinPixel, so Values must hold that many entries
					// plus one.
					int *lut = rawLut - minPixel;

					// Two bytes per sample; this counts every sample of the frame, including all
					// samples of multi-sample pixels.
					int pixelsLeft = m_OutputFrameLengthInBytes / 2;
					while ( pixelsLeft-- > 0) {
						int val = *pixelPtr++;
						// Clamps raw values into the LUT's input range before the lookup, so
						// out-of-range pixels read the first or last entry.
						if ( val <= minPixel)	val = minPixel;
						else if ( val >= maxPixel)	val = maxPixel;

						// Min and max are taken after the LUT, so they are output values, not raw
						// pixel values.
						val = lut[val];

						if ( val < min) min = val;
						if ( val > max) max = val;
					}
				}
				}
	
			return;
		}

		protected unsafe void GetMinMaxUInt8 (int frameNumber, LUTValues modalityLut, out int min, out int max) {
			// Same scan as the signed version, with one byte per sample and a start of 255 and 0.
			min = byte.MaxValue;
			max = byte.MinValue;

			using (FrameMap fm = GetFrameMap(frameNumber)) {
				byte* pixelPtr = fm.Data;

				int minPixel = modalityLut.MinPixel;
				int maxPixel = modalityLut.MaxPixel;

				fixed ( int *rawLut = &modalityLut.Values[0]) {
					int *lut = rawLut - minPixel;

					// One byte per sample, so the byte length is the sample count.
					int pixelsLeft = m_OutputFrameLengthInBytes;
					while ( pixelsLeft-- > 0) {
						int val = *pixelPtr++;
						if ( val <= minPixel)	val = minPixel;
						else if ( val >= maxPixel)	val = maxPixel;

						val = lut[val];

						if ( val < min) min = val;
						if ( val > max) max = val;
					}
				}
			}
	
			return;
		}

			
		protected unsafe void GetMinMaxUInt16 (int frameNumber, LUTValues modalityLut, out int min, out int max) {
			// Same as the signed version but reads unsigned 16-bit samples; an empty frame returns
			// min 65535 and max 0.
			min = UInt16.MaxValue;
			max = UInt16.MinValue;

			using (FrameMap fm = GetFrameMap(frameNumber)) {
				UInt16* pixelPtr = (UInt16*)fm.Data;

				int minPixel = modalityLut.MinPixel;
				int maxPixel = modalityLut.MaxPixel;

				fixed ( int *rawLut = &modalityLut.Values[0]) {
					int *lut = rawLut - minPixel;
	
					int pixelsLeft = m_OutputFrameLengthInBytes / 2;
					while ( pixelsLeft-- > 0) {
						int val = *pixelPtr++;
						if ( val <= minPixel)	val = minPixel;
						else if ( val >= maxPixel)	val = maxPixel;

						val = lut[val];

						if ( val < min) min = val;
						if ( val > max) max = val;
					}
				}
			}
	
			return;
		}

		// private routines

		void CloseFileMapping() {
			// Closes the mapping before the file handle, then deletes the file; the file was
			// opened with FileShare.None, so it must be closed before File.Delete.
			if ( m_FileMapping != System.IntPtr.Zero)  {
				CloseHandle(m_FileMapping);
				m_FileMapping = System.IntPtr.Zero;
			}

			// A handle of -1 marks a pagefile-backed mapping with no file of its own, so there is
			// nothing to close.
			if ( m_ImageFileHandle != System.IntPtr.Zero && m_ImageFileHandle != new System.IntPtr(-1)) {
				CloseHandle(m_ImageFileHandle);
				m_ImageFileHandle = System.IntPtr.Zero;
			}
				
			if ( m_ImageFileName != null)  {
				File.Delete(m_ImageFileName);
				m_ImageFileName = null;
			}
		}
	
		// Pre-allocate the entire (uncompressed) pixel image using a temp disk file as the backing file
		void CreateFileMapping() {
			// Computed in long so large studies don't overflow: 10 frames of 524288 bytes need
			// 5242880 bytes.
			long maxSize = (long)m_NumberOfFrames * (long)m_OutputFrameLengthInBytes;

			// A file handle of -1 makes CreateFileMapping back the mapping with the paging file;
			// it remains so only when the size is negative and no temporary file is made.
			m_ImageFileHandle = new System.IntPtr(-1); // output file is in the pagefile since there is no file handle

			if ( maxSize >= 0) {
				// The name is kept so CloseFileMapping can delete the file.
				m_ImageFileName = TempStream.GetTempFileName("ImgPix");

				m_ImageFileHandle = CreateFile(	m_ImageFileName,
											System.IO.FileAccess.ReadWrite,
											System.IO.FileShare.None,
											System.IntPtr.Zero, 
											System.IO.FileMode.CreateNew, 
											0,
											System.IntPtr.Zero);
			}

			// Example split: 5 GiB = 0x140000000 gives a high half of 1 and a low half of
			// 0x40000000. A read/write mapping larger than the new empty file grows the file to
			// that size.
			m_FileMapping = CreateFileMapping(	m_ImageFileHandle,
												System.IntPtr.Zero, 
												myEnumProtect.PAGE_READWRITE, 
												(int)(maxSize>>32),
												(int)maxSize,
												null);
			// On failure the Win32 error is turned into an ApplicationException; code 1455 gets
			// its own message carrying the requested size.
			if ( m_FileMapping == System.IntPtr.Zero) {
				int lastError = GetLastError();

				switch (lastError ) {
					case 1455:
						throw new ApplicationException(string.Format("LoadPixelData failed. Pageing file too small for file of length {0}", maxSize.ToString()));
		
					default:
						throw new ApplicationException(string.Format("LoadPixelData failed. LastError {0}", lastError.ToString()));
				}
			}
		}
		
		//***************************************************************************
		// Create a filemapping object, decompress the compressed pixel data using a DicomStreamDecompress
		// then generate the final (uncompressed) pixels using the correct format
		//***************************************************************************

		public virtual void LoadPixelData (DicomImage parentImage) {
			// Must come first, because every loader writes its frames through GetFrameMap views of
			// this mapping.
			CreateFileMapping();

			// One reader serves all frames in order and is disposed after the last frame.
			using ( IDicomStreamReader rdr = m_ImagePixel.PixelData.DataReader()) {
				// Any other bit depth throws after the mapping already exists; Dispose still
				// releases it.
				switch (m_BitsPerSample) {
					case 1:
						LoadBitData(parentImage, rdr, m_ImagePixel.PixelData);
						break;

					case 8:
						LoadByteData(parentImage, rdr, m_ImagePixel.PixelData);
						break;

					case 16:
						LoadShortData(parentImage, rdr, m_ImagePixel.PixelData);
						break;

					default:
						throw new ApplicationException("Unimplemented bitsPerPixel");
				}
			}
		}

		/// <summary>
		/// Returns a view of one frame's bytes that the caller must dispose. The offset is computed
		/// in long, so frame 3 of 524288-byte frames starts at 1572864.
		/// </summary>
		protected FrameMap GetFrameMap (int frameNumber) {
			m_CurrentFrame = frameNumber;
			long ptr = (long)frameNumber * m_OutputFrameLengthInBytes;
			FrameMap frameMap = new FrameMap(m_FileMapping);
			frameMap.Map(ptr, (uint) m_OutputFrameLengthInBytes); 
			return frameMap;
		}

		/// <summary>
		/// Picks the stream that writes decoded samples into the frame view, keyed by the
		/// PhotometricInterpretation read in PostProcessSettings. An unknown or missing value ("?")
		/// throws; the loaders catch this and record it as that frame's error.
		/// </summary>
		protected virtual FrameStream CreateFrameStream (FrameMap fm) {
			switch (m_PhotometricInterpretation) {
				case "MONOCHROME1":
				case "MONOCHROME2":
					return new FrameStream(fm);

				case "RGB":
					return new FrameStreamRGB(fm, m_PlanarData);

				case "YBR_RCT":				// JPEG2000 uses this code
					return new FrameStreamRGB(fm, false); // YCBCR_RCT is never planar per the standard

				case "YBR_FULL":
					return new FrameStreamYBRFull(fm, m_PlanarData);

				case "YBR_FULL_422":
					return new FrameStreamYBRFull422(fm);

				case "YBR_PARTIAL_422":
					return new FrameStreamYBRPartial422(fm);

				default:
					throw new ApplicationException(string.Format("Unsupported PhotometricInterpretation {0}", m_PhotometricInterpretation));
			}
		}

		/// <summary>
		/// Loaders call this after DecodeFramesStart and before the first CreateFrameStream. It
		/// falls back to "?" and to non-planar when the elements are absent or empty.
		/// </summary>
		private void PostProcessSettings (DicomImage parentImage) {
			m_PhotometricInterpretation = "?";
			CS photomInt = (CS) parentImage.ImageSequence.FindElement(DicomTag.PhotometricInterpretation);
			if ( photomInt != null && photomInt.Count > 0)
				m_PhotometricInterpretation = photomInt[0];

			// OPTIONAL a non-zero PlanarConfiguration is planar
			m_PlanarData = false;
			// Any non-zero first value counts as planar; only the RGB and YBR_FULL streams receive
			// this flag.
			US planarConfiguration = (US) parentImage.ImageSequence.FindElement(DicomTag.PlanarConfiguration);
			
			if ( planarConfiguration != null && planarConfiguration.Count > 0 && planarConfiguration[0] != 0)
				m_PlanarData = true;
		}
	
		/// <summary>
		/// Unpacks 1-bit pixels, most significant bit first, into one byte per pixel holding 0 or
		/// 1.
		/// </summary>
		protected virtual unsafe void LoadBitData (DicomImage parentImage, IDicomStreamReader rdr, OData pixelData) {
			pixelData.DataType = OData.DataTypes.ByteData;
			rdr.DecodeFramesStart(parentImage.ImageSequence, pixelData);
			PostProcessSettings(parentImage);

			// Packed size rounded up to whole bytes: 10 x 10 pixels = 100 bits, which need 13
			// bytes. The buffer is reused for every frame.
			byte[] inputPixels = new byte[(parentImage.ImageCols*parentImage.ImageRows+7)/8];

			for ( int currFramNum = 0; currFramNum < m_NumberOfFrames; currFramNum++) {
				string errorReason = null;
				try {
					using (FrameMap fm = GetFrameMap(currFramNum)) {
						// A MemoryStream over a fixed array cannot grow, so a decoder that writes
						// more than the buffer holds throws, and the error is recorded for that
						// frame.
						using ( MemoryStream stream = new MemoryStream(inputPixels)) {
							rdr.DecodeNextFrame(parentImage.ImageSequence, pixelData, stream, (uint)m_InputFrameLengthInBytes);
						}
	
						fixed (byte *inputPtr = inputPixels) {
							byte *inPixels = inputPtr;
							byte *outPixels = fm.Data;
							// Caps the number of bytes written so the output never runs past the
							// mapped frame.
							int totalPixels = Math.Min(parentImage.ImageCols * parentImage.ImageRows, m_OutputFrameLengthInBytes);
		
							// Example for 10 pixels: the first input byte yields 8 pixels; the
							// second yields 2, tested with masks 0x80 and 0x40.
							while ( totalPixels > 0 ) {
								byte inBits = *inPixels++;
								byte mask = 0x80;
								int pixelsThisByte = 8;
								if ( pixelsThisByte > totalPixels)
									pixelsThisByte = totalPixels;
								totalPixels -= pixelsThisByte;
								while ( --pixelsThisByte >= 0) {
									if ( (inBits & mask) == 0)
										*outPixels = 0;
									else
										*outPixels = 1;
									mask >>= 1;
									outPixels++;
								}
							}
						}
					}
				}
				catch (System.Exception e) {
					// Any failure in this frame is kept as text; the frame is still added so later
					// frames can load.
					errorReason = e.Message;
				}
	
				DicomImageFrame frame;
				// A false return stops the loop, and the remaining frames are not decoded.
				if ( !parentImage.AddFrame(currFramNum, m_NumberOfFrames, out frame))
					break;
				
				if ( errorReason != null)
					frame.FrameErrorReason = errorReason;
			}
		}
		
		/// <summary>
		/// Decodes straight into the mapped frame through the photometric-specific stream, with no
		/// intermediate buffer.
		/// </summary>
		protected virtual void LoadByteData (DicomImage parentImage, IDicomStreamReader rdr, OData pixelData) {
			pixelData.DataType = OData.DataTypes.ByteData;
			rdr.DecodeFramesStart(parentImage.ImageSequence, pixelData);
			PostProcessSettings(parentImage);
	
			for ( int currFramNum = 0; currFramNum < m_NumberOfFrames; currFramNum++) {
				string errorReason = null;
				try {
					using (FrameMap fm = GetFrameMap(currFramNum)) {
						using ( FrameStream stream = CreateFrameStream(fm)) {
							rdr.DecodeNextFrame(parentImage.ImageSequence, pixelData, stream, (uint)m_InputFrameLengthInBytes);
						}
					}
				}
				catch (System.Exception e) {
					errorReason = e.Message;
				}
	
				DicomImageFrame frame;
				if ( !parentImage.AddFrame(currFramNum, m_NumberOfFrames, out frame))
					break;
				
				if ( errorReason != null)
					frame.FrameErrorReason = errorReason;
			}
		}
	
		/// <summary>
		/// Same flow as LoadByteData, but declares the pixel data as 16-bit before decoding starts.
		/// </summary>
		protected virtual void LoadShortData (DicomImage parentImage, IDicomStreamReader rdr, OData pixelData) {
			pixelData.DataType = OData.DataTypes.ShortData;
			rdr.DecodeFramesStart(parentImage.ImageSequence, pixelData);
			PostProcessSettings(parentImage);
	
			for ( int currFramNum = 0; currFramNum < m_NumberOfFrames; currFramNum++) {
				string errorReason = null;
				try {
					using (FrameMap fm = GetFrameMap(currFramNum)) {
						using ( FrameStream stream = CreateFrameStream(fm)) {
							rdr.DecodeNextFrame(parentImage.ImageSequence, pixelData, stream, (uint)m_InputFrameLengthInBytes);
						}
					}
				}
				catch (System.Exception e) {
					errorReason = e.Message;
				}
	
				DicomImageFrame frame;
				if ( !parentImage.AddFrame(currFramNum, m_NumberOfFrames, out frame))
					break;
				
				if ( errorReason != null)
					frame.FrameErrorReason = errorReason;
			}
		}

		/// <summary>
		/// Stores the destination size and view rectangle, then maps them back to the image's
		/// unrotated orientation. The corner of the flip array holding 0 and the neighbour holding
		/// Values.TopRight decide whether width and height swap and which edges mirror. The source
		/// rectangle is then scaled from the adjusted view. Any other layout throws.
		/// </summary>
		public void CalculatedAdjustedSourceRects (Size destSize, Rectangle destViewRect, ImageRotateFlipArray imageRotateFlipArray) {
			m_DestSize = destSize;
			m_DestViewRect = destViewRect;

			m_ImageRotateFlipArray = imageRotateFlipArray;

			// Zero at top left: TopRight in place keeps the rectangle; TopRight at bottom left
			// swaps the x and y axes.
			if ( imageRotateFlipArray.TopLeft == 0) {
				if ( imageRotateFlipArray.TopRight == ImageRotateFlipArray.Values.TopRight) {
					m_AdjustedDestSize = new Size(destSize.Width, destSize.Height);
					m_AdjustedDestViewRect = new Rectangle(destViewRect.Left, destViewRect.Top, destViewRect.Width, destViewRect.Height);
				}
				else if ( imageRotateFlipArray.BottomLeft == ImageRotateFlipArray.Values.TopRight) {
					m_AdjustedDestSize = new Size(destSize.Height, destSize.Width);
					m_AdjustedDestViewRect = new Rectangle(destViewRect.Top, destViewRect.Left, destViewRect.Height, destViewRect.Width);
				}
				else {
					throw new ApplicationException("CalculatedAdjustedSourceRects Internal Error 1");
				}
			}
			else if ( imageRotateFlipArray.TopRight == 0) {
				if ( imageRotateFlipArray.TopLeft == ImageRotateFlipArray.Values.TopRight) {
					m_AdjustedDestSize = new Size(destSize.Width, destSize.Height);
					m_AdjustedDestViewRect = new Rectangle(destSize.Width-destViewRect.Right, destViewRect.Top, destViewRect.Width, destViewRect.Height);
				}
				else if ( imageRotateFlipArray.BottomRight == ImageRotateFlipArray.Values.TopRight) {
					m_AdjustedDestSize = new Size(destSize.Height,destSize.Width);
					m_AdjustedDestViewRect = new Rectangle(destViewRect.Top, destSize.Width-destViewRect.Right, destViewRect.Height, destViewRect.Width);
				}
				else {
					throw new ApplicationException("CalculatedAdjustedSourceRectsInternal Error 2");
				}
			}
			else if ( imageRotateFlipArray.BottomRight == 0) {
				if ( imageRotateFlipArray.BottomLeft == ImageRotateFlipArray.Values.TopRight) {
					m_AdjustedDestSize = new Size(destSize.Width, destSize.Height);
					m_AdjustedDestViewRect = new Rectangle(destSize.Width-destViewRect.Right, destSize.Height-destViewRect.Bottom, destViewRect.Width, destViewRect.Height);
				}
				else if ( imageRotateFlipArray.TopRight == ImageRotateFlipArray.Values.TopRight) {
					m_AdjustedDestSize = new Size(destSize.Height,destSize.Width);
					m_AdjustedDestViewRect = new Rectangle(destSize.Height-destViewRect.Bottom, destSize.Width-destViewRect.Right, destViewRect.Height, destViewRect.Width);
				}
				else {
					throw new ApplicationException("CalculatedAdjustedSourceRects Internal Error 3");
				}
			}
			else if ( imageRotateFlipArray.BottomLeft == 0) {
				if ( imageRotateFlipArray.TopLeft == ImageRotateFlipArray.Values.TopRight) {
					m_AdjustedDestSize = new Size(destSize.Height, destSize.Width);
					m_AdjustedDestViewRect = new Rectangle(destSize.Height-destViewRect.Bottom, destViewRect.Left, destViewRect.Height, destViewRect.Width);
				}
				else if ( imageRotateFlipArray.BottomRight == ImageRotateFlipArray.Values.TopRight) {
					m_AdjustedDestSize = new Size(destSize.Width, destSize.Height);
					m_AdjustedDestViewRect = new Rectangle(destViewRect.Left, destSize.Height-destViewRect.Bottom, destViewRect.Width, destViewRect.Height);
				}
				else {
					throw new ApplicationException("CalculatedAdjustedSourceRects Internal Error 4");
				}
			}
			else {
				throw new ApplicationException("CalculatedAdjustedSourceRects Internal Error 5");
			}

			// Now, based on the adjusted dest rect compute the source rect being used
			double fractionalLeft = ((double)m_AdjustedDestViewRect.Left / (double)m_AdjustedDestSize.Width);
			double fractionalWidth = ((double)m_AdjustedDestViewRect.Width / (double)m_AdjustedDestSize.Width);
			double fractionalTop = ((double)m_AdjustedDestViewRect.Top / (double)m_AdjustedDestSize.Height);
			double fractionalHeight = ((double)m_AdjustedDestViewRect.Height / (double)m_AdjustedDestSize.Height);

			m_SourceRect = new System.Drawing.Rectangle((int)((double)m_ImageCols * fractionalLeft), 
														(int)((double)m_ImageRows * fractionalTop), 
														(int)((double)m_ImageCols * fractionalWidth), 
														(int)((double)m_ImageRows * fractionalHeight));
		}

		// Average the pixels of a rectangle to deterine if some border is lighter or darker

		unsafe double AverageValue (Int16 *framePtr, Rectangle rect) {
			// Addresses pixel (x, y) as y times m_ImageCols plus x in the given sample type. An
			// empty rectangle divides 0 by 0 and returns NaN.
			double totalPixels = 0.0;
			int countPixels = 0;

			for ( int y = rect.Top; y < rect.Bottom; y++) {
				Int16 *linePtr = framePtr + y * m_ImageCols;
				Int16 *pixelPtr = linePtr+rect.Left;

				for ( int x = rect.Left; x < rect.Right; x++) {
					totalPixels += *pixelPtr++;
					countPixels++;
				}
			}

			// NaN compares false in the border tests, so an empty region counts toward the bottom
			// tally.
			return totalPixels / countPixels;
		}

		unsafe double AverageValue (UInt16 *framePtr, Rectangle rect) {
			// Same average for unsigned 16-bit samples.
			double totalPixels = 0.0;
			int countPixels = 0;

			for ( int y = rect.Top; y < rect.Bottom; y++) {
				UInt16 *linePtr = framePtr + y * m_ImageCols;
				UInt16 *pixelPtr = linePtr+rect.Left;

				for ( int x = rect.Left; x < rect.Right; x++) {
					totalPixels += *pixelPtr++;
					countPixels++;
				}
			}

			return totalPixels / countPixels;
		}

		unsafe double AverageValue (byte *framePtr, Rectangle rect) {
			// Same average for 8-bit samples.
			double totalPixels = 0.0;
			int countPixels = 0;

			for ( int y = rect.Top; y < rect.Bottom; y++) {
				byte *linePtr = framePtr + y * m_ImageCols;
				byte *pixelPtr = linePtr+rect.Left;

				for ( int x = rect.Left; x < rect.Right; x++) {
					totalPixels += *pixelPtr++;
					countPixels++;
				}
			}

			return totalPixels / countPixels;
		}

		/// <summary>
		/// Compares the mean of each corner square with the mean of the central area. Returns true
		/// when at least three corners are darker than the centre; a 2-2 split returns false.
		/// </summary>
		public unsafe bool ComputeAverageBorderUInt16 (int frameNumber)  {
			int countTop = 0, countBottom = 0;

			using (FrameMap fm = GetFrameMap(frameNumber)) {
				// The corner square side is the smaller of a tenth of the width and half the
				// height: 512 x 512 gives 51.
				int cornerSize = Math.Min(m_ImageCols/10, m_ImageRows/2);
				UInt16 *framePtr = (UInt16*)fm.Data;

				double topLeft = AverageValue(framePtr, new Rectangle(0,0,cornerSize,cornerSize));
				double topRight = AverageValue(framePtr, new Rectangle(m_ImageCols-cornerSize,0,cornerSize,cornerSize));
				double bottomLeft = AverageValue(framePtr, new Rectangle(0,m_ImageRows-cornerSize,cornerSize,cornerSize));
				double bottomRight = AverageValue(framePtr, new Rectangle(m_ImageCols-cornerSize,m_ImageRows-cornerSize,cornerSize,cornerSize));

				// The centre excludes a margin of cornerSize on every side.
				double center = AverageValue(framePtr, new Rectangle(cornerSize,cornerSize,m_ImageCols-2*cornerSize,m_ImageRows-2*cornerSize));

				if (topLeft < center) countTop++; else countBottom++;
				if (topRight < center) countTop++; else countBottom++;
				if (bottomLeft < center) countTop++; else countBottom++;
				if (bottomRight < center) countTop++; else countBottom++;
			}

			return countTop > countBottom;
		}

		/// <summary>
		/// Same corner-versus-centre vote for signed 16-bit frames.
		/// </summary>
		public unsafe bool ComputeAverageBorderInt16 (int frameNumber)  {
			int countTop = 0, countBottom = 0;

			using (FrameMap fm = GetFrameMap(frameNumber)) {
				int cornerSize = Math.Min(m_ImageCols/10, m_ImageRows/2);
				Int16 *framePtr = (Int16*)fm.Data;

				double topLeft = AverageValue(framePtr, new Rectangle(0,0,cornerSize,cornerSize));
				double topRight = AverageValue(framePtr, new Rectangle(m_ImageCols-cornerSize,0,cornerSize,cornerSize));
				double bottomLeft = AverageValue(framePtr, new Rectangle(0,m_ImageRows-cornerSize,cornerSize,cornerSize));
				double bottomRight = AverageValue(framePtr, new Rectangle(m_ImageCols-cornerSize,m_ImageRows-cornerSize,cornerSize,cornerSize));

				double center = AverageValue(framePtr, new Rectangle(cornerSize,cornerSize,m_ImageCols-2*cornerSize,m_ImageRows-2*cornerSize));

				if (topLeft < center) countTop++; else countBottom++;
				if (topRight < center) countTop++; else countBottom++;
				if (bottomLeft < center) countTop++; else countBottom++;
				if (bottomRight < center) countTop++; else countBottom++;
			}

			return countTop > countBottom;
		}

		/// <summary>
		/// Same corner-versus-centre vote for 8-bit frames.
		/// </summary>
		public unsafe bool ComputeAverageBorderByte (int frameNumber)  {
			int countTop = 0, countBottom = 0;

			using (FrameMap fm = GetFrameMap(frameNumber)) {
				int cornerSize = Math.Min(m_ImageCols/10, m_ImageRows/2);
				byte *framePtr = (byte*)fm.Data;

				double topLeft = AverageValue(framePtr, new Rectangle(0,0,cornerSize,cornerSize));
				double topRight = AverageValue(framePtr, new Rectangle(m_ImageCols-cornerSize,0,cornerSize,cornerSize));
				double bottomLeft = AverageValue(framePtr, new Rectangle(0,m_ImageRows-cornerSize,cornerSize,cornerSize));
				double bottomRight = AverageValue(framePtr, new Rectangle(m_ImageCols-cornerSize,m_ImageRows-cornerSize,cornerSize,cornerSize));

				double center = AverageValue(framePtr, new Rectangle(cornerSize,cornerSize,m_ImageCols-2*cornerSize,m_ImageRows-2*cornerSize));

				if (topLeft < center) countTop++; else countBottom++;
				if (topRight < center) countTop++; else countBottom++;
				if (bottomLeft < center) countTop++; else countBottom++;
				if (bottomRight < center) countTop++; else countBottom++;
			}

			return countTop > countBottom;
		}
	}
}
