/*
 * Turns one JPEG 2000 frame into raw DICOM pixel bytes. DecodeFrame asks a subclass to decode the
 * compressed slice into a native opj_image. CopyImage then rewrites Rows and Columns from the
 * image bounds and picks a copy by component count, and the Copy*To8BitBuffer and
 * Copy*To16BitBuffer helpers unpack each component's int samples into the output at a caller-given
 * stride while tracking min and max. DecodeFrame owns the native image and destroys it whenever
 * one was returned. DecodeFramesStart adjusts the photometric interpretation and planar
 * configuration before frames are decoded, and SkipJ2PHeader walks JP2 boxes up to the codestream.
 */
using System;
using System.Diagnostics;
using System.IO;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;

using LorbeRio.Logger;


namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
	public abstract partial class DicomStreamReaderOpenJpeg: DicomStreamReaderEncapsulatedFrame
	{
		/// <summary>
		/// Decodes length bytes of compressedData starting at offset into a native image.
		/// DecodeFrame treats a null result as an invalid bitstream, and it destroys whatever is
		/// returned.
		/// </summary>
		protected abstract unsafe opj_image *DecodeToImage(byte[] compressedData, int offset, int length);

		/// <summary>
		/// Caps length at the component's pixel count times inc, computed as a long; a negative
		/// product counts as zero, which skips the copy. Example: w=4, h=3, inc=2 gives 24, so a
		/// length of 30 becomes 24 and 10 stays 10. The copy loops subtract inc per sample, so this
		/// keeps them within w*h entries of component data.
		/// </summary>
		private static unsafe int LimitToComponentSize(opj_image_comp *component, int length, int inc)
		{
			long limit = (long)component->w * component->h * inc;
			if (limit < 0)
			{
				limit = 0;
			}
			return (length > limit) ? (int)limit : length;
		}
		/// <summary>
		/// Sign-extends each prec-bit sample of the component, stores its low 8 bits at every
		/// inc-th output byte and reports the smallest and largest extended values.
		/// uncompressedDataLength counts output bytes.
		/// </summary>
		protected static unsafe void CopySignedDataTo8BitBuffer(opj_image_comp *component, byte *uncompressedData, int uncompressedDataLength, ushort inc, int *minPixelValue, int *maxPixelValue)
		{
			// Debug builds check that the output can hold w*h samples; in every build the clamp
			// below bounds the loop.
			byte sizesIdentical = (component->w * component->h <= uncompressedDataLength) ? (byte)1 : (byte)0;
			Debug.Assert(sizesIdentical != 0);
			uncompressedDataLength = LimitToComponentSize(component, uncompressedDataLength, inc);

			int value;

			// Example for prec 8: bits is 0x80, valueMask 0x7F and signMask ~0x7F, so a stored
			// 0xF0 has the sign bit set and becomes -16, while 0x70 is masked and stays 112.
			int bits = 1 << (component->prec - 1);
			int valueMask = bits - 1;
			int signMask = ~valueMask;

			int *imageBuffer = component->data;

			// Starting at the extremes lets the first sample set both; with nothing copied the
			// caller gets int.MaxValue and int.MinValue back.
			int minValue = int.MaxValue;
			int maxValue = int.MinValue;

			// A zero length, including one clamped to zero, skips the do-while entirely.
			if (uncompressedDataLength > 0)
			{
				do
				{
					value = *imageBuffer;
					if ( (value & bits) != 0)
					{
						value |= signMask;
					}
					else
					{
						value &= valueMask;
					}

					if (value < minValue)
					{
						minValue = value;
					}
					if (value > maxValue)
					{
						maxValue = value;
					}

					*(sbyte *)uncompressedData = (sbyte)value;

					// With inc 3 samples land at bytes 0, 3, 6 and so on, and a 30-byte length
					// covers 10 samples.
					uncompressedData += inc;
					uncompressedDataLength -= inc;
					++imageBuffer;
				}
				while (uncompressedDataLength > 0);
			}

			*minPixelValue = minValue;
			*maxPixelValue = maxValue;
		}
		/// <summary>
		/// Unsigned counterpart of the signed 8-bit copy: keeps the low prec bits of each sample,
		/// writes its low byte at stride inc and tracks min and max.
		/// </summary>
		protected static unsafe void CopyUnsignedDataTo8BitBuffer(opj_image_comp *component, byte *uncompressedData, int uncompressedDataLength, ushort inc, int *minPixelValue, int *maxPixelValue)
		{
			byte sizesIdentical = (component->w * component->h <= uncompressedDataLength) ? (byte)1 : (byte)0;
			Debug.Assert(sizesIdentical != 0);
			uncompressedDataLength = LimitToComponentSize(component, uncompressedDataLength, inc);

			int value;

			// For prec 8 the mask is 0xFF, so a stored 0x1F3 is read as 0xF3.
			int valueMask = (1 << component->prec) - 1;

			int *imageBuffer = component->data;

			int minValue = *imageBuffer;
			int maxValue = *imageBuffer;

			if (uncompressedDataLength > 0)
			{
				do
				{
					value = *imageBuffer & valueMask;

					if (value < minValue)
					{
						minValue = value;
					}
					if (value > maxValue)
					{
						maxValue = value;
					}

					*(sbyte *)uncompressedData = (sbyte)value;

					uncompressedData += inc;
					uncompressedDataLength -= inc;
					++imageBuffer;
				}
				while (uncompressedDataLength > 0);
			}

			*minPixelValue = minValue;
			*maxPixelValue = maxValue;
		}
		/// <summary>
		/// The 8-bit path passes inc on as the step between written samples.
		/// </summary>
		protected static unsafe void CopyDataTo8BitBuffer(opj_image_comp *component, byte *uncompressedData, int uncompressedDataLength, ushort inc, int *minPixelValue, int *maxPixelValue)
		{
			// Only sgnd equal to 1 takes the sign-extending path; any other value is copied as
			// unsigned.
			if (component->sgnd == 1)
			{
				CopySignedDataTo8BitBuffer(component, uncompressedData, uncompressedDataLength, inc, minPixelValue, maxPixelValue);
			}
			else
			{
				CopyUnsignedDataTo8BitBuffer(component, uncompressedData, uncompressedDataLength, inc, minPixelValue, maxPixelValue);
			}
		}
		/// <summary>
		/// Masks each sample to prec bits and writes it as a 16-bit word; here
		/// uncompressedDataLength and inc count 16-bit words, not bytes.
		/// </summary>
		protected static unsafe void CopyUnsignedDataTo16BitBuffer(opj_image_comp *component, ushort *uncompressedData, int uncompressedDataLength, ushort inc, int *minPixelValue, int *maxPixelValue)
		{
			byte sizesIdentical = ((uint)(component->w * component->h) <= (uint)uncompressedDataLength) ? (byte)1 : (byte)0;
			Debug.Assert(sizesIdentical != 0);
			uncompressedDataLength = LimitToComponentSize(component, uncompressedDataLength, inc);

			int value;

			int valueMask = (1 << component->prec) - 1;

			int *imageBuffer = component->data;

			int minValue = *imageBuffer;
			int maxValue = *imageBuffer;

			if (uncompressedDataLength > 0)
			{
				// inc is in words, so the pointer moves inc*2 bytes; with inc 3 the samples go to
				// words 0, 3, 6 and so on.
				int bytesToNextPixel = inc * 2;
				do
				{
					value = *imageBuffer & valueMask;
					if (value < minValue)
					{
						minValue = value;
					}
					if (value > maxValue)
					{
						maxValue = value;
					}

					*(short *)uncompressedData = (short)value;

					uncompressedData = (ushort *)((byte *)uncompressedData + bytesToNextPixel);
					uncompressedDataLength -= inc;
					++imageBuffer;
				}
				while (uncompressedDataLength > 0);
			}

			*minPixelValue = minValue;
			*maxPixelValue = maxValue;
		}
		/// <summary>
		/// Sign-extends each prec-bit sample the same way as the 8-bit path, e.g. prec 12 turns
		/// 0xFFF into -1, and stores the low 16 bits.
		/// </summary>
		protected static unsafe void CopySignedDataTo16BitBuffer(opj_image_comp *component, ushort *uncompressedData, int uncompressedDataLength, ushort inc, int *minPixelValue, int *maxPixelValue)
		{
			byte sizesIdentical = ((uint)(component->w * component->h) <= (uint)uncompressedDataLength) ? (byte)1 : (byte)0;
			Debug.Assert(sizesIdentical != 0);
			uncompressedDataLength = LimitToComponentSize(component, uncompressedDataLength, inc);

			int value;

			int bits = 1 << (component->prec - 1) ;
			int valueMask = bits - 1;
			int signMask = ~valueMask;

			int *imageBuffer = component->data;

			int minValue = int.MaxValue;
			int maxValue = int.MinValue;

			if (uncompressedDataLength > 0)
			{
				int bytesToNextPixel = inc * 2;
				do
				{
					value = *imageBuffer;
					if ( (value & bits) != 0)
					{
						value |= signMask;
					}
					else
					{
						value &= valueMask;
					}

					if (value < minValue)
					{
						minValue = value;
					}
					if (value > maxValue)
					{
						maxValue = value;
					}

					*(short *)uncompressedData = (short)value;

					uncompressedData = (ushort *)((byte *)uncompressedData + bytesToNextPixel);
					uncompressedDataLength -= inc;
					++imageBuffer;
				}
				while (uncompressedDataLength > 0);
			}
			*minPixelValue = minValue;
			*maxPixelValue = maxValue;
		}
		protected static unsafe void CopyDataTo16BitBuffer(opj_image_comp *component, ushort *uncompressedData, int uncompressedDataLength, ushort inc, int *minPixelValue, int *maxPixelValue)
		{
			// Any nonzero sgnd selects the signed copy.
			if (component->sgnd != 0)
			{
				CopySignedDataTo16BitBuffer(component, uncompressedData, uncompressedDataLength, inc, minPixelValue, maxPixelValue);
			}
			else
			{
				CopyUnsignedDataTo16BitBuffer(component, uncompressedData, uncompressedDataLength, inc, minPixelValue, maxPixelValue);
			}
		}
		/// <summary>
		/// Columns and Rows become x1-x0 and y1-y0 (x0 0 and x1 512 give 512 columns), then the
		/// Bits Allocated value is passed on as the sample width for the copy.
		/// </summary>
		protected static unsafe void CopyImage(Sequence dicomSequence, opj_image *image, byte[] uncompressedData)
		{
			// Reset image size
			CImagePixelModule imagePixelModule = new CImagePixelModule();
			if (dicomSequence != null)
			{
				imagePixelModule.Read(dicomSequence);
				imagePixelModule.Set_Columns((ushort)((int)image->x1 - (int)image->x0));
				imagePixelModule.Set_Rows((ushort)((int)image->y1 - (int)image->y0));
				imagePixelModule.Write(dicomSequence);
			}

			// (0028,0100) is the DICOM Bits Allocated tag, read as its first US value.
			ushort bitsAllocated = ((LorbeRio.Common.Lib.DataElement.US)dicomSequence.FindElement(new DicomTag(0x00280100) ) )[0];

			// One component is copied as monochrome, three as color; any other count leaves
			// uncompressedData as it was.
			switch (image->numcomps)
			{
				case 1:
					CopyMonochromeImage(dicomSequence, image, uncompressedData, (short)bitsAllocated);
					break;

				case 3:
					CopyColorImage(dicomSequence, image, uncompressedData, (short)bitsAllocated);
					break;
			}
		}
		/// <summary>
		/// The native image is destroyed in the finally block whether the copy succeeds or throws,
		/// so nothing may keep it past this call.
		/// </summary>
		protected override unsafe void DecodeFrame(Sequence inputSequence, byte[] compressedData, int offset, int length, byte[] uncompressedData)
		{
			opj_image *image = null;
			try
			{
				image = DecodeToImage(compressedData, offset, length);
				if (image == null)
				{
					throw new ApplicationException("Invalid Jpeg 2000 bitstream");
				}
 
				// Move the pixels back to the data element
				CopyImage(inputSequence, image, uncompressedData);
			}
			finally
			{
				if (image != null)
				{
					NativeMethods.opj_image_destroy(image);
				}
			}
		}
		/// <summary>
		/// Reads four bytes as a big-endian unsigned integer, e.g. 00 00 00 14 gives 20.
		/// </summary>
		protected static uint ReadJpegInt(Stream s)
		{
			int ret = 0;
			uint n = 4;
			do
			{
				ret = (ret << 8) | (int)(s.ReadByte() & 0xff);
			}
			while (--n > 0);

			return (uint)ret;
		}
		public DicomStreamReaderOpenJpeg(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
			: base(transferSyntax, input, filter, readMode)
		{}
		/// <summary>
		/// Returns true for every input; the sequence passed in is disposed here, so callers must
		/// not use it afterwards.
		/// </summary>
		public virtual bool CanDecode(Sequence sq)
		{
			if (sq != null)
			{
				sq.Dispose();
			}
			return true;
		}

		/// <summary>
		/// After the base setup, a stored interpretation in the listed YBR or YUV forms gets
		/// (0028,0004) Photometric Interpretation RGB added. (0028,0006) Planar Configuration 0,
		/// the interleaved layout, is added in every case.
		/// </summary>
		public override void DecodeFramesStart(Sequence sequence, OData oData)
		{
			base.DecodeFramesStart(sequence, oData);

			// Make sure the photometric interpretation is correct
			CImagePixelModule imagePixelModule = new CImagePixelModule();
			imagePixelModule.Read(sequence);
			if ((this.m_PhotometricInterpretation.CompareTo("YBR_FULL") == 0)
				|| (this.m_PhotometricInterpretation.CompareTo("YBR_FULL_422") == 0) 
				|| (this.m_PhotometricInterpretation.CompareTo("YBR_PARTIAL_422") == 0) 
				|| (this.m_PhotometricInterpretation.CompareTo("YUV_RCT") == 0) 
				|| (this.m_PhotometricInterpretation.CompareTo("YBR_RCT") == 0) 
				|| (this.m_PhotometricInterpretation.CompareTo("YBR_ICT") == 0) 
				|| (this.m_PhotometricInterpretation.CompareTo("YUV_ICT") == 0) 
				|| (this.m_PhotometricInterpretation.CompareTo("YBR_PARTIAL_420") == 0) )
			{
				sequence.Add(new CS(new DicomTag(0x00280004), "RGB"));
			}
			sequence.Add(new US(new DicomTag(0x00280006), (ushort)0));
		}
		/// <summary>
		/// Each JP2 box begins with a 4-byte big-endian length and a 4-byte type; the loop stops
		/// right after the header of the codestream box, leaving s at its first codestream byte.
		/// </summary>
		public static void SkipJ2PHeader(Stream s)
		{
			long streamSize = s.Length;
			while (s.Position < streamSize)
			{
				uint length = ReadJpegInt(s);
				uint jp2Type = ReadJpegInt(s);

				if (jp2Type == 0x6a703263) // jp2c
				{
					return;
				}

				// The length includes its own 8-byte header, so anything smaller is rejected, 0
				// and 1 among them; a 20-byte box skips 12 more bytes.
				if (length < 8)
				{
					throw new ApplicationException("Invalid J2p header box length");
				}
				s.Seek(length - 8, SeekOrigin.Current);
			}
			// Reached when the stream ends without a codestream box.
			throw new ApplicationException("Invalid J2p header box name");
		}
	}

	/// <summary>
	/// Adds no behavior; it only passes its constructor arguments to DicomStreamWriterOpenJpeg2k's
	/// reader counterpart, DicomStreamReaderOpenJpeg2k.
	/// </summary>
	public class DicomStreamReaderOpenJpeg2kLossless: DicomStreamReaderOpenJpeg2k
	{
		public DicomStreamReaderOpenJpeg2kLossless(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
			: base(transferSyntax, input, filter, readMode)
		{ }
	}
}
