using System;
using System.Runtime.InteropServices;

using LorbeRio.Common.Lib.DataElement;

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
			Module1.opj_set_default_decoder_parameters(&parameters);
			if (Module1.opj_setup_decoder(codec, &parameters) == 0)
			{
				return null;
			}

			JP2Stream *stream = (JP2Stream *)Marshal.AllocHGlobal(sizeof(JP2Stream));
			Module1.create_jp2_stream(stream);
			opj_image *image = null;
			try
			{
				Module1.jp2_get_stream(stream).Write(compressedData, offset, length);
				Module1.jp2_get_stream(stream).Position = 0;
				void **s = Module1.open_jp2_stream(stream, true);

				if (Module1.opj_read_header(s, codec, &image) == 0
					|| Module1.opj_decode(codec, s, image) == 0
					|| Module1.opj_end_decompress(codec, s) == 0)
				{
					if (image != null)
					{
						Module1.opj_image_destroy(image);
					}
					return null;
				}
				return image;
			}
			finally
			{
				Module1.destroy_jp2_stream(stream);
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
		}

		/// <summary>
		/// Interleaves the three decoded components into the frame (R G B R G B ...), which is why
		/// DecodeFramesStart sets Planar Configuration 0.
		/// </summary>
		protected static unsafe void CopyColorImage(Sequence dicomSequence, opj_image *image, byte[] uncompressedData, short bitsAllocated)
		{
			int minPixelValue;
			int maxPixelValue;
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
				}
			}
		}
	}
}
