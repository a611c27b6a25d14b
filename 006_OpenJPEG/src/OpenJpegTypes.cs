using System;
using System.Runtime.InteropServices;

namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
	// The OpenJPEG 2.5 structures and enumerations that NativeMethods and the readers and writers use,
	// laid out as openjpeg.h declares them for 64-bit machines (LP64: pointers and size_t are 8 bytes).

	/// <summary>
	/// OPJ_COLOR_SPACE, under the names the callers use.
	/// </summary>
	public enum COLOR_SPACE
	{
		CLRSPC_UNSPECIFIED = 0,
		CLRSPC_SRGB = 1,
		CLRSPC_GRAY = 2,
		CLRSPC_SYCC = 3,
	}

	/// <summary>
	/// OPJ_CODEC_FORMAT: J2K is the bare codestream, JP2 the file format around it.
	/// </summary>
	public enum CODEC_FORMAT
	{
		OPJ_CODEC_J2K = 0,
		OPJ_CODEC_JP2 = 2,
	}

	/// <summary>
	/// opj_image_t (48 bytes).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct opj_image
	{
		public uint x0;
		public uint y0;
		public uint x1;
		public uint y1;
		public uint numcomps;
		public COLOR_SPACE color_space;
		public opj_image_comp* comps;
		public byte* icc_profile_buf;
		public uint icc_profile_len;
	}

	/// <summary>
	/// opj_image_comp_t (64 bytes).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct opj_image_comp
	{
		public uint dx;
		public uint dy;
		public uint w;
		public uint h;
		public uint x0;
		public uint y0;
		public int prec;
		public uint bpp;
		public uint sgnd;
		public uint resno_decoded;
		public uint factor;
		public int* data;
		public ushort alpha;
	}

	/// <summary>
	/// opj_image_cmptparm_t (36 bytes): one component's geometry for opj_image_create.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct opj_image_comptparm
	{
		public uint dx;
		public uint dy;
		public uint w;
		public uint h;
		public uint x0;
		public uint y0;
		public uint prec;
		public uint bpp;
		public uint sgnd;
	}

	/// <summary>
	/// opj_cparameters_t (18720 bytes). Filled by opj_set_default_encoder_parameters; the fields
	/// the writers set are named, the rest are kept as raw space in their places.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct opj_cparameters
	{
		public int tile_size_on;
		public int cp_tx0;
		public int cp_ty0;
		public int cp_tdx;
		public int cp_tdy;
		public int cp_disto_alloc;
		public int cp_fixed_alloc;
		public int cp_fixed_quality;
		public int* cp_matrice;
		public sbyte* cp_comment;
		public int csty;
		public int prog_order;
		public fixed byte POC[32 * 148];
		public uint numpocs;
		public int tcp_numlayers;
		public fixed float tcp_rates[100];
		public fixed float tcp_distoratio[100];
		public int numresolution;
		public int cblockw_init;
		public int cblockh_init;
		public int mode;
		public int irreversible;
		public int roi_compno;
		public int roi_shift;
		public int res_spec;
		public fixed int prcw_init[33];
		public fixed int prch_init[33];
		public fixed sbyte infile[4096];
		public fixed sbyte outfile[4096];
		public int index_on;
		public fixed sbyte index[4096];
		public int image_offset_x0;
		public int image_offset_y0;
		public int subsampling_dx;
		public int subsampling_dy;
		public int decod_format;
		public int cod_format;
		public int jpwl_epc_on;
		public int jpwl_hprot_MH;
		public fixed int jpwl_hprot_TPH_tileno[16];
		public fixed int jpwl_hprot_TPH[16];
		public fixed int jpwl_pprot_tileno[16];
		public fixed int jpwl_pprot_packno[16];
		public fixed int jpwl_pprot[16];
		public int jpwl_sens_size;
		public int jpwl_sens_addr;
		public int jpwl_sens_range;
		public int jpwl_sens_MH;
		public fixed int jpwl_sens_TPH_tileno[16];
		public fixed int jpwl_sens_TPH[16];
		public int cp_cinema;
		public int max_comp_size;
		public int cp_rsiz;
		public sbyte tp_on;
		public sbyte tp_flag;
		public sbyte tcp_mct;
		public int jpip_on;
		public void* mct_data;
		public int max_cs_size;
		public ushort rsiz;
	}

	/// <summary>
	/// opj_dparameters_t (8252 bytes), filled by opj_set_default_decoder_parameters.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct opj_dparameters
	{
		public uint cp_reduce;
		public uint cp_layer;
		public fixed sbyte infile[4096];
		public fixed sbyte outfile[4096];
		public int decod_format;
		public int cod_format;
		public uint DA_x0;
		public uint DA_x1;
		public uint DA_y0;
		public uint DA_y1;
		public int m_verbose;
		public uint tile_index;
		public uint nb_tile_to_decode;
		public int jpwl_correct;
		public int jpwl_exp_comps;
		public int jpwl_max_tiles;
		public uint flags;
	}

	/// <summary>
	/// The user data of an OpenJPEG memory stream: f is the ObjectRegistry key of the MemoryStream
	/// that holds the bytes, s the codec's opj_stream_t. It lives in unmanaged memory, because the
	/// codec keeps its address.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct JP2Stream
	{
		public Guid f;
		public void** s;
	}
}
