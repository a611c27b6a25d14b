using System;
using System.IO;
using System.Runtime.InteropServices;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
	public abstract partial class DicomStreamWriterOpenJpeg
	{
		/// <summary>
		/// Compresses one frame into a J2K codestream with the compressor and parameters that the
		/// subclass chooses in CreateCompressor. The codestream must fit in compressedData.
		/// </summary>
		protected override unsafe void EncodeFrame(Sequence sequence, byte[] uncompressedData, byte[] compressedData, out uint compressedBytes)
		{
			compressedBytes = 0;

			opj_cparameters parameters;
			NativeMethods.opj_set_default_encoder_parameters(&parameters);
			// The rates of the layers are used only with distortion allocation on.
			parameters.cp_disto_alloc = 1;
			// Each resolution level halves the image, so small images take fewer levels.
			while (parameters.numresolution > 1 && (1 << (parameters.numresolution - 1)) > Math.Min(m_Rows, m_Columns))
			{
				--parameters.numresolution;
			}

			void **codec = null;
			opj_image *image = null;
			IntPtr handle;
			NativeMethods.create_writer_handle(&handle);
			NativeMethods.set_writer_handle(&handle, this);
			JP2Stream *stream = (JP2Stream *)Marshal.AllocHGlobal(sizeof(JP2Stream));
			NativeMethods.create_jp2_stream(stream);
			try
			{
				codec = CreateCompressor(&parameters);
				NativeMethods.opj_set_error_handler(codec, NativeMethods.s_ErrorFn, &handle);
				NativeMethods.opj_set_warning_handler(codec, NativeMethods.s_WarningFn, &handle);
				NativeMethods.opj_set_info_handler(codec, NativeMethods.s_InfoFn, &handle);

				image = CreateImage(uncompressedData, 0, uncompressedData.Length);
				if (NativeMethods.opj_setup_encoder(codec, &parameters, image) == 0)
				{
					throw new ApplicationException("DicomStreamWriterOpenJpeg::EncodeFrame. Invalid encoder parameters");
				}

				void **s = NativeMethods.open_jp2_stream(stream, false);
				if (NativeMethods.opj_start_compress(codec, image, s) == 0
					|| NativeMethods.opj_encode(codec, s) == 0
					|| NativeMethods.opj_end_compress(codec, s) == 0)
				{
					throw new ApplicationException("DicomStreamWriterOpenJpeg::EncodeFrame. Jpeg 2000 compression failed");
				}

				MemoryStream output = NativeMethods.jp2_get_stream(stream);
				if (output.Length > compressedData.Length)
				{
					throw new ApplicationException(string.Format("DicomStreamWriterOpenJpeg::EncodeFrame. Compressed frame ({0} bytes) larger than the frame", output.Length));
				}
				output.Position = 0;
				output.Read(compressedData, 0, (int)output.Length);
				compressedBytes = (uint)output.Length;
			}
			finally
			{
				NativeMethods.destroy_jp2_stream(stream);
				Marshal.FreeHGlobal((IntPtr)stream);
				if (image != null)
				{
					NativeMethods.opj_image_destroy(image);
				}
				if (codec != null)
				{
					NativeMethods.opj_destroy_codec(codec);
				}
				GCHandle.FromIntPtr(handle).Free();
			}
		}

		/// <summary>
		/// One grey component of Rows x Columns samples of Bits Stored bits.
		/// </summary>
		protected unsafe opj_image *CreateImageMonochrome(byte[] uncompressedData, int offset, int length)
		{
			return CreateImage(uncompressedData, offset, length, 1, COLOR_SPACE.CLRSPC_GRAY);
		}

		/// <summary>
		/// Three components in the given colour space, from interleaved or planar samples.
		/// </summary>
		protected unsafe opj_image *CreateImageColor(byte[] uncompressedData, int offset, int length, COLOR_SPACE colorSpace)
		{
			return CreateImage(uncompressedData, offset, length, 3, colorSpace);
		}

		private unsafe opj_image *CreateImage(byte[] uncompressedData, int offset, int length, int components, COLOR_SPACE colorSpace)
		{
			opj_image_comptparm *parameters = stackalloc opj_image_comptparm[components];
			for (int i = 0; i < components; i++)
			{
				parameters[i].dx = 1;
				parameters[i].dy = 1;
				parameters[i].w = m_Columns;
				parameters[i].h = m_Rows;
				parameters[i].x0 = 0;
				parameters[i].y0 = 0;
				parameters[i].prec = m_BitsStored;
				parameters[i].bpp = m_BitsStored;
				parameters[i].sgnd = m_Signed;
			}

			opj_image *image = NativeMethods.opj_image_create((uint)components, parameters, colorSpace);
			if (image == null)
			{
				throw new ApplicationException("DicomStreamWriterOpenJpeg::CreateImage. Cannot create the image");
			}
			image->x0 = 0;
			image->y0 = 0;
			image->x1 = m_Columns;
			image->y1 = m_Rows;

			fixed (byte *data = &uncompressedData[offset])
			{
				CopyData(image, data, length);
			}
			return image;
		}
	}
}
