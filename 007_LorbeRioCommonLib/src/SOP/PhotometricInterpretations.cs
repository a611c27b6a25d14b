/*
 * String constants for Photometric Interpretation values, spelled as they appear in the data.
 * PALETTE_COLOR, for example, holds "PALETTE COLOR" with a space, so compare against these values
 * and not against the identifier names.
 */
namespace LorbeRio.Common.Lib.SOP
{
	public class PhotometricInterpretations
	{
		public const string MONOCHROME1	= "MONOCHROME1";
		public const string MONOCHROME2	= "MONOCHROME2";
		public const string RGB			= "RGB";
		public const string HSV			= "HSV";
		public const string CMYK		= "CMYK";
		public const string PALETTE_COLOR = "PALETTE COLOR";
		public const string YBR_FULL	= "YBR_FULL";
		public const string YBR_FULL_422 = "YBR_FULL_422";
		public const string YBR_PARTIAL_422 = "YBR_PARTIAL_422";
		public const string YBR_RCT		= "YBR_RCT";
		public const string YUV_RCT		= "YUV_RCT";
		public const string YBR_ICT		= "YBR_ICT";
		public const string YUV_ICT		= "YUV_ICT";
		public const string YBR_PARTIAL_420	= "YBR_PARTIAL_420";
	}
}
