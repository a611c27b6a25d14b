/*
 * GraphicsOverlayData reads an overlay plane from a DICOM Sequence, first converting a copy to
 * Explicit VR Little Endian when the sequence uses another transfer syntax. It copies the plane's
 * size, type, origin, text and ROI statistics into fields. It then reads the packed overlay bits,
 * unpacks them into one byte per bit and builds a 24bpp bitmap from them. GraphicsOverlay takes
 * those values into an overlay on a DicomViewGDI. Each DrawTo draws the base overlay and then
 * stretches that bitmap over the image bounds.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Display.Utilities;
using System.Drawing;

namespace LorbeRio.Display.Overlays
{
	/// <summary>
	/// Summary description for GraphicsOverlayData
	/// </summary>
	public class GraphicsOverlayData
	{
		private LorbeRio.Common.Lib.IOD.Module.COverlayPlaneModule _overlayPlane;
		public Graphics g { get; set; }

		private int		_rows;
		public  int 	Rows{ get { return _rows; } }

		private int		_cols;
		public  int 	Cols{ get { return _cols; } }

		private string	_overlayType;
		public  string	OverlayType{ get { return _overlayType; } }

		private string  _overlaySubType;
		public  string	OverlaySubType { get { return _overlaySubType; } }

		private Point	_origin;
		public  Point	Origin{ get { return _origin; } }

		private int		_bitsAllocated;
		public  int		BitsAllocated{ get { return _bitsAllocated; } }

		private int		_bitPosition;
		public  int		BitePosition{ get { return _bitPosition; } }

		private string	_description;
		public  string	Description{ get { return _description; } }

		private string	_label;
		public  string	Label{ get { return _label; } }

		private int		_ROIArea;
		public  int		ROIArea{ get { return _ROIArea; } }

		private float	_ROIMean;
		public  float	ROIMean{ get { return _ROIMean; } }

		private float	_ROIStdDeviation;
		public  float	ROIStdDeviation{ get { return _ROIStdDeviation; } }
			
		
		private OData _overlayData;
		public  OData OverlayData { get { return _overlayData; } }

		private	byte[] _unpackedBytes;
		public  byte[] UnpackedBytes { get { return _unpackedBytes; } }

		
		private byte[] _packedBytes;
		public  byte[] PackedBytes { get { return _packedBytes; } }

		private	Bitmap _bmp;
		public  Bitmap Bmp { get { return _bmp; } }

		public GraphicsOverlayData(Sequence seq)
		{
			// PixelData is removed from the copy before conversion, so only the remaining
			// elements, the overlay among them, are converted.
			if (seq.TransferSyntax != "1.2.840.10008.1.2.1")
			{
				seq = seq.Copy();				    // Make sure we do not shrink the original image
				seq.DeleteElement(DicomTag.PixelData);
				seq = Sequence.ConvertTransferSyntax(seq, "1.2.840.10008.1.2.1"); // Convert to Explicit VR Little Endian
			}

			_overlayPlane = new LorbeRio.Common.Lib.IOD.Module.COverlayPlaneModule();
			_overlayPlane.Read( seq );
			_bitPosition = 0;

			_bitsAllocated	= _overlayPlane.GetFirst_OverlayBitsAllocated(	(ushort) 0 );
			_cols			= _overlayPlane.GetFirst_OverlayColumns(		(ushort) 0 );
			_description	= _overlayPlane.GetFirst_OverlayDescription(		"" );
			_label			= _overlayPlane.GetFirst_OverlayLabel(			"" );

			// The origin needs at least two values; otherwise it falls back to (1, 1).
			if( _overlayPlane.OverlayOrigin != null && _overlayPlane.OverlayOrigin.Count > 1 )
			{
				_origin = new Point( _overlayPlane.OverlayOrigin[0], _overlayPlane.OverlayOrigin[1] );
			}
			else
			{
				_origin = new Point( 1, 1 );
			}

			_rows			= _overlayPlane.GetFirst_OverlayRows(				(ushort) 0 );
			_overlaySubType = _overlayPlane.GetFirst_OverlaySubtype( "" );
			_overlayType	= _overlayPlane.GetFirst_OverlayType( "" );

			// Convert.ToInt32 throws for text that is not an integer or is beyond the Int32 range.
			_ROIArea			= Convert.ToInt32( _overlayPlane.GetFirst_ROIArea(				"0"));
			_ROIMean			= Convert.ToSingle( _overlayPlane.GetFirst_ROIMean(				"0"));
			_ROIStdDeviation	= Convert.ToSingle( _overlayPlane.GetFirst_ROIStandardDeviation(	"0"));
			_overlayData		= _overlayPlane.OverlayData;

			// Read the bytes...
			_packedBytes = new byte [ _overlayPlane.OverlayData.DataStreamLength ];

			// Three bytes per overlay pixel, e.g. 512 by 512 gives 786432 bytes; Unpack writes one
			// byte per bit into the first rows * cols of them, which Create24BppRgbBitMap reads.
			_unpackedBytes = new byte [ _rows * _cols * 3 ];		// RGB
			
			// The whole overlay data stream is read into _packedBytes, which Unpack treats as one
			// bit per overlay pixel.
			IDicomStreamReader osr = _overlayPlane.OverlayData.DataReader();
			osr.Stream.Read( _packedBytes, 0, _packedBytes.Length );
				                
			// A start of 0 begins at the lowest bit of the first packed byte.
			Unpack( _packedBytes, _unpackedBytes, 0 );
				                                                             
			_bmp = BitmapUtilities.Create24BppRgbBitMap( _unpackedBytes, _rows, _cols );
		}

		/// <summary>
		/// Spreads bits into one byte each, 1 for set and 0 for clear, lowest bit of each byte
		/// first; for example, 0x05 unpacks to 1, 0, 1, 0, 0, 0, 0, 0. It stops when unpackedBits
		/// is full or packedBits runs out, and any unfilled tail stays 0 from allocation.
		/// </summary>
		private unsafe void Unpack ( byte[] packedBits, byte[] unpackedBits, int start )  
		{
			int	 unpackedLength = unpackedBits.Length;
			int	 unpackIndex = 0;

			int packedLength = packedBits.Length;

			fixed ( byte* pPackedBits = packedBits )
			{
				fixed ( byte* pUnpackedBits = unpackedBits )
				{
					// start picks the first bit: start 10 begins in byte 1 at mask 4, and every
					// later byte starts again at bit 0.
					byte mask = (byte) (1 << (start % 8));
					
					for ( int packedIndex = start / 8; packedIndex < packedLength; ++packedIndex )  
					{
						byte packedByte = pPackedBits[ packedIndex ];

						// In a byte, maskBit <<= 1 turns 128 into 0, which ends the loop after bit
						// 7.
						for (byte maskBit = mask; maskBit > 0 && unpackIndex < unpackedLength; maskBit <<= 1)  
						{
							pUnpackedBits[ unpackIndex++ ] = ((packedByte & maskBit) > 0 ? (byte)1 : (byte)0);                       
						}

						mask = 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Summary description for GraphicsOverlay.
	/// </summary>
	internal class GraphicsOverlay : Overlay
	{
		private int		_rows;
		private int		_cols;
		private string	_overlayType;
		private string  _overlaySubType;
		private int		_ROIArea;
		private float	_ROIMean;
		private float	_ROIStdDeviation;

		private	byte[] _unpackedBytes;
		private byte[] _packedBytes;

		private Point	_origin;

		private	Bitmap _bmp;

		/// <summary>
		/// The byte arrays and the bitmap are the same objects the GraphicsOverlayData holds, not
		/// copies, so changes to them through either object show in both.
		/// </summary>
		public GraphicsOverlay( DicomViewGDI view, string overlayName, GraphicsOverlayData overlayData ) : base(view, overlayName)
		{
			_rows			= overlayData.Rows;
			_cols			= overlayData.Cols;
			_overlayType	= overlayData.OverlayType;
			_overlaySubType	= overlayData.OverlaySubType;
			_origin			= overlayData.Origin;
			_ROIArea			= overlayData.ROIArea;
			_ROIMean			= overlayData.ROIMean;
			_ROIStdDeviation	= overlayData.ROIStdDeviation;
			_unpackedBytes		= overlayData.UnpackedBytes;
			_packedBytes		= overlayData.PackedBytes;
			_bmp				= overlayData.Bmp;

		}

		public override void DrawTo( DicomViewGDI view, System.Drawing.Graphics g )
		{
			// If the viewer is on the screen, rows and cols will be scaled.
			RectangleF  imageBounds = view.GetImageBounds().Rectangle;

			int rows = this._rows;
			int cols = this._cols;

			if ( view.FitToWindow )
			{
				//scale bitmap
				double scale1	= (double) view.DisplayBounds.Height / (double) this._rows;
				double scale2	= (double) view.DisplayBounds.Width / (double) this._cols;
				double minScale = 0;

				if ( scale1 > scale2 )
				{
					minScale = scale2;
				}
				else 
				{
					minScale = scale1;
				}

				cols = (int) ( this._cols * minScale );
				rows = (int) ( this._rows * minScale );
			}
			else
			{
				double number	= rows * view.GetImageScale();
				double number2	= cols * view.GetImageScale();

				rows = (int) number;
				cols = (int) number2;
			}

			base.DrawTo( view, g );

			// Drawn after the base overlay, the bitmap is stretched over the image's current
			// bounds so it follows the image's on-screen size and position.
			g.DrawImage(_bmp, view.GetImageBounds().Rectangle);

		}

		protected override void Update()
		{
			// Update only calls Invalidate; nothing is recomputed.
			Invalidate();
		}
	
	}
}
