using System;

namespace LorbeRio.Common.Lib.DicomStreams
{
	/// <summary>
	/// Options for reading a DICOM stream.
	/// </summary>
	[Flags]
	public enum DicomReadMode
	{
		/// <summary>
		/// These are flags, so LinkData and IgnorePixelData can be combined.
		/// </summary>
		Normal = 0,
		LinkData = 1,
		IgnorePixelData = 2,
	}
}
