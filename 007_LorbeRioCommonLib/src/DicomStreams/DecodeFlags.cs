using System;

namespace LorbeRio.Common.Lib.DicomStreams
{
	/// <summary>
	/// Options for decoding pixel data.
	/// </summary>
	[Flags]
	public enum DecodeFlags
	{
		/// <summary>
		/// These are flags, so future options can be combined with ConvertToRGB.
		/// </summary>
		None = 0,
		ConvertToRGB = 1,
	}
}
