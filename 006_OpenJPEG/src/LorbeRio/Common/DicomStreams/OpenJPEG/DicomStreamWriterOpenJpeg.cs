/*
 * Prepares raw DICOM frames for JPEG 2000 encoding. EncodeFramesStart hands YBR and palette-color
 * data to pixel converters, then caches rows, columns, sample layout and bit depth in fields that
 * later calls read, so it must run before CreateImage or CopyData. CreateImage dispatches to a
 * monochrome or color builder by photometric interpretation. The CopyData overloads fill each
 * native component from planar or interleaved source bytes, masking or sign-extending samples to
 * the component precision. CanEncode checks nested sequences and the Bits Stored limit given at
 * construction, and the callbacks pass native library messages to the shared log subsystem.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;

using LorbeRio.Logger;
using LorbeRio.Display.CLib;

namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
	public abstract partial class DicomStreamWriterOpenJpeg: DicomStreamWriterEncapsulatedFrame
	{
		/// <summary>
		/// Read in EncodeFramesStart and read again after any conversion; CreateImage dispatches on
		/// it.
		/// </summary>
		private string                m_PhotometricInterpretation;
		/// <summary>
		/// Created in EncodeFramesStart and used by EncodeFramesComplete, so it stays null until
		/// the start call.
		/// </summary>
		protected PixelConverter      m_PixelConverter = null;
		/// <summary>
		/// Highest Bits Stored that CanEncode accepts for encapsulated pixel data.
		/// </summary>
		protected int                 m_MaximumAcceptableBitLength = 0;

		/// <summary>
		/// Geometry and sample format cached by EncodeFramesStart from the Image Pixel module after
		/// any conversion.
		/// </summary>
		protected ushort              m_Rows = 0;
		protected ushort              m_Columns = 0;
		protected ushort              m_SamplesPerPixel = 0;
		/// <summary>
		/// 1 when Bits Stored is at most 8, 2 when at most 16; CopyData dispatches on it.
		/// </summary>
		protected ushort              m_BytesPerSample = 0;
		protected ushort              m_BitsStored = 0;
		protected ushort              m_BitsAllocated = 0;
		protected ushort              m_HighBit = 0;
		protected ushort              m_Signed = 0;
		/// <summary>
		/// True when Planar Configuration is nonzero, so each sample occupies its own plane of the
		/// frame.
		/// </summary>
		protected bool                m_PlanarConfiguration = false;

		/// <summary>
		/// Implemented by subclasses; receives the native compression parameters and returns a
		/// native pointer.
		/// </summary>
		protected unsafe abstract void **CreateCompressor(opj_cparameters *p);
		protected override void EncodeFramesStart(Sequence sequence)
		{
			base.EncodeFramesStart(sequence);

			// Create a pixel converter
			m_PixelConverter = new PixelConverter(sequence);
			CImagePixelModule imagePixelModule = new CImagePixelModule();
			imagePixelModule.Read(sequence);

			// Check the photometric interpretation if we have to convert to a different color space
			m_PhotometricInterpretation = imagePixelModule.GetFirst_PhotometricInterpretation("");
			// MONOCHROME1, MONOCHROME2 and RGB pass through, the four listed forms go to their
			// converters, and any other value throws before a field is cached.
			if (m_PhotometricInterpretation.CompareTo("MONOCHROME1") == 0
				 || m_PhotometricInterpretation.CompareTo("MONOCHROME2") == 0 )
			{
				// Nothing to do
			}
			else if (m_PhotometricInterpretation.CompareTo("YBR_PARTIAL_422") == 0)
			{
				using (PixelConverterYBRPartial422ToRGB converter = new PixelConverterYBRPartial422ToRGB(sequence) )
				{
					converter.Convert();
				}
			}
			else if (m_PhotometricInterpretation.CompareTo("YBR_FULL_422") == 0)
			{
				using (PixelConverterYBRFull422ToRGB converter = new PixelConverterYBRFull422ToRGB(sequence))
				{
					converter.Convert();
				}
			}
			else if (m_PhotometricInterpretation.CompareTo("PALETTE COLOR") == 0)
			{
				using (PixelConverterColorPaletteToRGB converter = new PixelConverterColorPaletteToRGB(sequence))
				{
					// Only the palette converter is given the pixel data element explicitly.
					converter.Convert(imagePixelModule.PixelData);
				}
			}
			else if (m_PhotometricInterpretation.CompareTo("YBR_FULL") == 0)
			{
				using ( PixelConverterYBRFullToRGB converter = new PixelConverterYBRFullToRGB(sequence))
				{
					converter.Convert();
				}
			}
			else if (m_PhotometricInterpretation.CompareTo("RGB") == 0)
			{
				// Nothing to do
			}
			else
			{
				throw new ApplicationException(string.Format("DicomStreamWriterOpenJpeg::EncodeFrame. Invalid PhotometricInterpretation ({0})", this.m_PhotometricInterpretation));
			}

			// Update the image pixel because phometric interpretation may have changed
			imagePixelModule.Read(sequence);

			// Save the image info in the object itself
			m_Rows = imagePixelModule.GetFirst_Rows();
			m_Columns = imagePixelModule.GetFirst_Columns();
			m_SamplesPerPixel = imagePixelModule.GetFirst_SamplesPerPixel();
			m_BitsStored = imagePixelModule.GetFirst_BitsStored();
			m_BitsAllocated = imagePixelModule.GetFirst_BitsAllocated();
			// The defaults passed here are Bits Stored minus one for High Bit and 0 (unsigned) for
			// Pixel Representation; Planar Configuration defaults to 0 below.
			m_HighBit = imagePixelModule.GetFirst_HighBit((ushort)(m_BitsStored-1) );
			m_Signed = imagePixelModule.GetFirst_PixelRepresentation(0);
			m_PhotometricInterpretation = imagePixelModule.GetFirst_PhotometricInterpretation("");

			// Example: Bits Stored 12 gives 2 bytes per sample; 17 or more throws.
			if (m_BitsStored <= 8)
			{
				m_BytesPerSample = 1;
			}
			else if (m_BitsStored <= 16)
			{
				m_BytesPerSample = 2;
			}
			else
			{
				throw new ApplicationException(string.Format("Unsupported bits stored {0}", this.m_BitsStored) );
			}

			m_PlanarConfiguration = (imagePixelModule.GetFirst_PlanarConfiguration(0) != 0);
		}
		/// <summary>
		/// Base completion runs first, then the converter writes its changed values into the
		/// sequence; EncodeFramesStart must already have created m_PixelConverter.
		/// </summary>
		protected override void EncodeFramesComplete(Sequence sequence)
		{
			base.EncodeFramesComplete(sequence);
			m_PixelConverter.UpdateSequenceWithModifiedValues();
		}
		/// <summary>
		/// Uses the interpretation cached by EncodeFramesStart: the ICT and RCT forms build a color
		/// image with CLRSPC_SYCC, RGB one with CLRSPC_SRGB, and other values throw.
		/// </summary>
		protected unsafe opj_image *CreateImage(byte[] uncompressedData, int offset, int length)
		{
			if (m_PhotometricInterpretation.CompareTo("MONOCHROME1") == 0
				 || m_PhotometricInterpretation.CompareTo("MONOCHROME2") == 0)
			{
				return CreateImageMonochrome(uncompressedData, offset, length);
			}
			else if (m_PhotometricInterpretation.CompareTo("YBR_ICT") == 0
				|| m_PhotometricInterpretation.CompareTo("YUV_ICT") == 0
				|| m_PhotometricInterpretation.CompareTo("YBR_RCT") == 0
				|| m_PhotometricInterpretation.CompareTo("YUV_RCT") == 0 )
			{
				return CreateImageColor(uncompressedData, offset, length, COLOR_SPACE.CLRSPC_SYCC);
			}
			else if (m_PhotometricInterpretation.CompareTo("RGB") == 0 )
			{
				return CreateImageColor(uncompressedData, offset, length, COLOR_SPACE.CLRSPC_SRGB);
			}
			throw new ApplicationException(string.Format("DicomStreamWriterOpenJpeg::EncodeFrame. Invalid PhotometricInterpretation ({0})", this.m_PhotometricInterpretation));
		}
		/// <summary>
		/// Same clamp as the reader's; called here with inc 1, so the count is capped at w*h
		/// samples.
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
		/// Reads one byte per sample at the given byte stride, sign-extends it from prec bits and
		/// stores it as an int; bytesToCopy counts samples.
		/// </summary>
		protected unsafe void Copy8BitSignedData(opj_image_comp *component, byte *uncompressedData, int bytesToCopy, int bytesToNextPixel)
		{
			int value;

			byte sizesIdentical = (component->w * component->h <= bytesToCopy) ? (byte)1 : (byte)0;
			Debug.Assert(sizesIdentical != 0);
			bytesToCopy = LimitToComponentSize(component, bytesToCopy, 1);

			int bits = 1 << (component->prec - 1);
			int valueMask = bits - 1;
			int signMask = ~valueMask;

			int *imageBuffer = component->data;

			while (bytesToCopy > 0)
			{
				value = *uncompressedData;
				if ( (value & bits) != 0)
				{
					value |= signMask;
				}
				else
				{
					value &= valueMask;
				}
				*imageBuffer = value;

				uncompressedData += bytesToNextPixel;
				--bytesToCopy;
				++imageBuffer;
			}
		}
		/// <summary>
		/// Each source byte at the stride is masked to prec bits, e.g. prec 7 turns 0xFF into 0x7F.
		/// </summary>
		protected unsafe void Copy8BitUnsignedData(opj_image_comp *component, byte *uncompressedData, int bytesToCopy, int bytesToNextPixel)
		{
			byte sizesIdentical = (component->w * component->h <= bytesToCopy) ? (byte)1 : (byte)0;
			Debug.Assert(sizesIdentical != 0);
			bytesToCopy = LimitToComponentSize(component, bytesToCopy, 1);

			int valueMask = (1 << component->prec) - 1;

			int *imageBuffer = component->data;

			while (bytesToCopy > 0)
			{
				*imageBuffer = *uncompressedData & valueMask;

				uncompressedData += bytesToNextPixel;
				--bytesToCopy;
				++imageBuffer;
			}
		}
		protected unsafe void Copy8BitData(opj_image_comp *component, byte *uncompressedData, int bytesToCopy, int bytesToNextPixel)
		{
			// Only sgnd equal to 1 selects sign extension.
			if (component->sgnd == 1)
			{
				Copy8BitSignedData(component, uncompressedData, bytesToCopy, bytesToNextPixel);
			}
			else
			{
				Copy8BitUnsignedData(component, uncompressedData, bytesToCopy, bytesToNextPixel);
			}
		}
		/// <summary>
		/// Reads 16-bit words at a stride given in words, doubled to bytes when advancing, masks
		/// each to prec bits and stores it; shortsToCopy counts samples.
		/// </summary>
		protected unsafe void Copy16BitUnsignedData(opj_image_comp *component, ushort *uncompressedData, int shortsToCopy, int shortsToNextPixel)
		{
			byte sizesIdentical = ((uint)(component->w * component->h) <= (uint)shortsToCopy) ? (byte)1 : (byte)0;
			Debug.Assert(sizesIdentical != 0);
			shortsToCopy = LimitToComponentSize(component, shortsToCopy, 1);

			int valueMask = (1 << component->prec) - 1;

			int *imageBuffer = component->data;

			if (shortsToCopy > 0)
			{
				int bytesToNextPixel = shortsToNextPixel * 2;
				do
				{
					*imageBuffer = *uncompressedData & valueMask;

					uncompressedData = (ushort*)((byte*)uncompressedData + bytesToNextPixel);
					--shortsToCopy;
					++imageBuffer;
				}
				while (shortsToCopy > 0);
			}
		}
		/// <summary>
		/// Sign-extends each word from bit prec-1, e.g. prec 12 reads 0x800 as -2048 and 0x7FF as
		/// 2047.
		/// </summary>
		protected unsafe void Copy16BitSignedData(opj_image_comp *component, ushort *uncompressedData, int shortsToCopy, int shortsToNextPixel)
		{
			byte sizesIdentical = ((uint)(component->w * component->h) <= (uint)shortsToCopy) ? (byte)1 : (byte)0;
			Debug.Assert(sizesIdentical != 0);
			shortsToCopy = LimitToComponentSize(component, shortsToCopy, 1);

			int value;

			int bits = 1 << (component->prec - 1) ;
			int valueMask = bits - 1;
			int signMask = ~valueMask;

			int *imageBuffer = component->data;

			if (shortsToCopy > 0)
			{
				int bytesToNextPixel = shortsToNextPixel * 2;
				do
				{
					value = *uncompressedData;
					if ( (value & bits) != 0)
					{
						value |= signMask;
					}
					else
					{
						value &= valueMask;
					}
					*imageBuffer = value;

					uncompressedData = (ushort *) ((byte *)uncompressedData + bytesToNextPixel);
					--shortsToCopy;
					++imageBuffer;
				}
				while (shortsToCopy > 0);
			}
		}
		protected unsafe void Copy16BitData(opj_image_comp *component, ushort *uncompressedData, int shortsToCopy, int shortsToNextPixel)
		{
			if (component->sgnd != 0)
			{
				Copy16BitSignedData(component, uncompressedData, shortsToCopy, shortsToNextPixel);
			}
			else
			{
				Copy16BitUnsignedData(component, uncompressedData, shortsToCopy, shortsToNextPixel);
			}
		}
		/// <summary>
		/// Picks the sample width from m_BytesPerSample; for 2 it converts byte counts to words, so
		/// 1024 bytes at stride 6 become 512 words at stride 3. Other widths copy nothing.
		/// </summary>
		protected unsafe void CopyData(opj_image_comp *component, byte *uncompressedData, int uncompressedDataLengthInBytes, int bytesToNextPixel)
		{
			switch (m_BytesPerSample)
			{
				case 1:
					Copy8BitData(component, uncompressedData, uncompressedDataLengthInBytes, bytesToNextPixel);
					break;

				case 2:
					Copy16BitData(component, (ushort *)uncompressedData, uncompressedDataLengthInBytes / 2, bytesToNextPixel / 2);
					break;

				default:
					Debug.Assert(false);
					break;
			}
		}
		/// <summary>
		/// Splits bytesToCopy evenly across the samples of a pixel and fills the components in
		/// order.
		/// </summary>
		protected unsafe void CopyData(opj_image *image, byte *uncompressedData, int bytesToCopy)
		{
			int bytesPerPixel;
			uint noOfComponents;

			ushort samplesPerPixel = this.m_SamplesPerPixel;

			int bytesToCopyPerSample = bytesToCopy / samplesPerPixel;

			// Planar example: 3 samples of 2 bytes over 100 pixels is 600 bytes, 200 per plane, so
			// plane k starts at byte 200k and is read at a 2-byte stride.
			if (m_PlanarConfiguration == true)
			{
				// Check number of component planes
				noOfComponents = (uint)image->numcomps;
				// Planar data needs exactly one native component per sample; a mismatch throws.
				if (noOfComponents != samplesPerPixel)
				{
					throw new ApplicationException(string.Format("Invalid number of color planes ({0}) detected. Expected ({1})", samplesPerPixel, noOfComponents) );
				}

				// Separate
				int currentSample = 0;
				if (0 < samplesPerPixel) {
					opj_image_comp *component = image->comps;
					do {
						CopyData(component, uncompressedData, bytesToCopyPerSample, this.m_BytesPerSample);

						// Planes follow one another, so the next component starts a whole plane
						// later and is read with a stride of one sample.
						uncompressedData += bytesToCopyPerSample;
						++currentSample;
						component += 1;
					}
					while (currentSample < this.m_SamplesPerPixel);
				}
			}
			else
			{
				// Interleaved
				bytesPerPixel = this.m_BytesPerSample * samplesPerPixel;
				// Interleaved example with the same frame: the stride is 6 bytes and components
				// start at bytes 0, 2 and 4, each taking 200 bytes, which become 100 words at
				// stride 3.
				int currentSample = 0;
				if (0 < samplesPerPixel) {
					opj_image_comp *component = image->comps;
					do {
						CopyData(component, uncompressedData, bytesToCopyPerSample, bytesPerPixel);

						uncompressedData += this.m_BytesPerSample;
						++currentSample;
						++component;
					}
					while (currentSample < this.m_SamplesPerPixel);
				}
			}
		}
		public DicomStreamWriterOpenJpeg(string transferSyntax, Stream input, int maximumAcceptableBitLength)
			: base(transferSyntax, input)
		{
			this.m_MaximumAcceptableBitLength = maximumAcceptableBitLength;
		}
		/// <summary>
		/// Clears m_Error, then checks every item of every nested SQ element first, returning false
		/// as soon as one fails. The dataset passes when it has missing, empty or non-encapsulated
		/// pixel data; otherwise Bits Stored (8 if absent) must not exceed the limit, so a limit of
		/// 12 accepts 12 and rejects 16.
		/// </summary>
		public override bool CanEncode(Sequence sq)
		{
			m_Error = "";

			// Find all sequences
			for (int groupIndex = 0; groupIndex < sq.Count; ++groupIndex)
			{
				Group group = sq[groupIndex];

				// Find sequences in this group
				for (int itemIndex = 0; itemIndex < group.Count; ++itemIndex)
				{
					DataElementBase dataElement = group[itemIndex];
					if (dataElement.TypeCode == VR.SQ)
					{
						SQ sqElement = (SQ)dataElement;
						for (int subItemIndex = 0; subItemIndex < sqElement.Count; ++subItemIndex)
						{
							Sequence subSequence = sqElement[subItemIndex];
							if (CanEncode(subSequence) == false)
							{
								return false;
							}
						}
					}
				}
			}

			CImagePixelModule imagePixelModule = new CImagePixelModule();
			imagePixelModule.Read(sq);
			if (imagePixelModule.PixelData == null)
			{
				return true;
			}
			if (imagePixelModule.PixelData.Count == 0)
			{
				// Empty pixel data
				return true;
			}
			if (imagePixelModule.PixelData.Encapsulated == false)
			{
				// Pixel data is not encapsulated
				return true;
			}
			if (imagePixelModule.GetFirst_BitsStored(8) <= this.m_MaximumAcceptableBitLength)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Turns the native null-terminated text into a string and logs it only when the matching
		/// level is enabled; the two callbacks below work the same way.
		/// </summary>
		public unsafe void ErrorCallback(sbyte *msg)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
			{
				LogMsg.Error(LogInfo.Subsystem, new string(msg));
			}
		}
		public unsafe void WarningCallback(sbyte *msg)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				LogMsg.Warn(LogInfo.Subsystem, new string(msg));
			}
		}
		public unsafe void InfoCallback(sbyte *msg)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
				LogMsg.Info(LogInfo.Subsystem, new string(msg));
			}
		}

	}
}
