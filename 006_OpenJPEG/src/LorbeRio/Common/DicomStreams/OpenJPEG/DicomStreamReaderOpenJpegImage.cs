using System;
using System.Runtime.InteropServices;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
	public abstract partial class DicomStreamReaderOpenJpeg
	{
		/// <summary>
		/// Decodes one compressed frame with the given decompressor. Returns null when the data is
		/// not a stream that this codec reads, so the caller can try another codec.
		/// </summary>
		protected unsafe opj_image *DecodeToImage(byte[] compressedData, int offset, int length, void **codec)
		{
			opj_dparameters parameters;
			NativeMethods.opj_set_default_decoder_parameters(&parameters);
			if (NativeMethods.opj_setup_decoder(codec, &parameters) == 0)
			{
				return null;
			}

			JP2Stream *stream = (JP2Stream *)Marshal.AllocHGlobal(sizeof(JP2Stream));
			NativeMethods.create_jp2_stream(stream);
			opj_image *image = null;
			try
			{
				NativeMethods.jp2_get_stream(stream).Write(compressedData, offset, length);
				NativeMethods.jp2_get_stream(stream).Position = 0;
				void **s = NativeMethods.open_jp2_stream(stream, true);

				if (NativeMethods.opj_read_header(s, codec, &image) == 0
					|| NativeMethods.opj_decode(codec, s, image) == 0
					|| NativeMethods.opj_end_decompress(codec, s) == 0)
				{
					if (image != null)
					{
						NativeMethods.opj_image_destroy(image);
					}
					return null;
				}
				return image;
			}
			finally
			{
				NativeMethods.destroy_jp2_stream(stream);
				Marshal.FreeHGlobal((IntPtr)stream);
			}
		}

		/// <summary>
		/// Copies the one decoded component into the frame, one byte per pixel up to 8 bits
		/// allocated and two above.
		/// </summary>
		protected static unsafe void CopyMonochromeImage(Sequence dicomSequence, opj_image *image, byte[] uncompressedData, short bitsAllocated)
		{
			int minPixelValue;
			int maxPixelValue;
			fixed (byte *data = uncompressedData)
			{
				if (bitsAllocated <= 8)
				{
					CopyDataTo8BitBuffer(image->comps, data, uncompressedData.Length, 1, &minPixelValue, &maxPixelValue);
				}
				else
				{
					CopyDataTo16BitBuffer(image->comps, (ushort *)data, uncompressedData.Length / 2, 1, &minPixelValue, &maxPixelValue);
				}
			}
			SetPixelRange(dicomSequence, image, minPixelValue, maxPixelValue);
		}

		/// <summary>
		/// Records the range the copy found as Smallest and Largest Image Pixel Value, which the
		/// thumbnails and the preview window the pixels with.
		/// </summary>
		private static unsafe void SetPixelRange(Sequence dicomSequence, opj_image *image, int smallest, int largest)
		{
			if (image->comps->sgnd != 0)
			{
				dicomSequence.Add(new SS(DicomTag.SmallestImagePixelValue, (short)smallest));
				dicomSequence.Add(new SS(DicomTag.LargestImagePixelValue, (short)largest));
			}
			else
			{
				dicomSequence.Add(new US(DicomTag.SmallestImagePixelValue, (ushort)smallest));
				dicomSequence.Add(new US(DicomTag.LargestImagePixelValue, (ushort)largest));
			}
		}

		/// <summary>
		/// Interleaves the three decoded components into the frame (R G B R G B ...), which is why
		/// DecodeFramesStart sets Planar Configuration 0.
		/// </summary>
		protected static unsafe void CopyColorImage(Sequence dicomSequence, opj_image *image, byte[] uncompressedData, short bitsAllocated)
		{
			int minPixelValue;
			int maxPixelValue;
			int smallest = int.MaxValue;
			int largest = int.MinValue;
			fixed (byte *data = uncompressedData)
			{
				for (int sample = 0; sample < 3; sample++)
				{
					opj_image_comp *component = image->comps + sample;
					if (bitsAllocated <= 8)
					{
						if (component->sgnd == 1)
						{
							CopySignedDataTo8BitBuffer(component, data + sample, uncompressedData.Length - sample, 3, &minPixelValue, &maxPixelValue);
						}
						else
						{
							CopyUnsignedDataTo8BitBuffer(component, data + sample, uncompressedData.Length - sample, 3, &minPixelValue, &maxPixelValue);
						}
					}
					else
					{
						CopyDataTo16BitBuffer(component, (ushort *)data + sample, uncompressedData.Length / 2 - sample, 3, &minPixelValue, &maxPixelValue);
					}
					smallest = Math.Min(smallest, minPixelValue);
					largest = Math.Max(largest, maxPixelValue);
				}
			}
			SetPixelRange(dicomSequence, image, smallest, largest);
		}

		/// <summary>
		/// Decodes a bare JPEG 2000 codestream, with no DICOM around it, into a data set in explicit
		/// VR little endian that holds the Image Pixel module and, with decodePixels, the pixels.
		/// </summary>
		public override unsafe Sequence DecodeRaw(byte[] compressedData, int offset, int length, bool decodePixels)
		{
			opj_image *image = DecodeToImage(compressedData, offset, length);
			if (image == null)
			{
				throw new ApplicationException("Invalid Jpeg 2000 bitstream");
			}
			try
			{
				if (image->numcomps != 1 && image->numcomps != 3)
				{
					throw new ApplicationException(string.Format("Unsupported number of Jpeg 2000 components ({0})", image->numcomps));
				}
				ushort samplesPerPixel = (ushort)image->numcomps;
				ushort rows = (ushort)(image->y1 - image->y0);
				ushort columns = (ushort)(image->x1 - image->x0);
				ushort bitsStored = (ushort)image->comps->prec;
				ushort bitsAllocated = (ushort)(bitsStored > 8 ? 16 : 8);

				Sequence sequence = new Sequence((CTransferSyntax)TransferSyntaxInfo.LittleEndianExplicitVR);
				CImagePixelModule imagePixelModule = new CImagePixelModule();
				imagePixelModule.Set_SamplesPerPixel(samplesPerPixel);
				imagePixelModule.Set_PhotometricInterpretation(samplesPerPixel == 3 ? "RGB" : "MONOCHROME2");
				imagePixelModule.Set_Rows(rows);
				imagePixelModule.Set_Columns(columns);
				imagePixelModule.Set_BitsAllocated(bitsAllocated);
				imagePixelModule.Set_BitsStored(bitsStored);
				imagePixelModule.Set_HighBit((ushort)(bitsStored - 1));
				imagePixelModule.Set_PixelRepresentation((ushort)image->comps->sgnd);
				if (samplesPerPixel == 3)
				{
					imagePixelModule.Set_PlanarConfiguration(0);
				}
				imagePixelModule.Write(sequence);

				if (decodePixels)
				{
					byte[] pixels = new byte[rows * columns * samplesPerPixel * (bitsAllocated / 8)];
					CopyImage(sequence, image, pixels);
					OData pixelData = bitsAllocated > 8 ? (OData)new OW(DicomTag.PixelData) : new OB(DicomTag.PixelData);
					using (StreamDataMemory data = new StreamDataMemory(pixels))
					{
						pixelData.SetData(data, TransferSyntaxInfo.LittleEndianExplicitVR, false);
					}
					sequence.Add(pixelData);
				}
				return sequence;
			}
			finally
			{
				NativeMethods.opj_image_destroy(image);
			}
		}
	}
}
