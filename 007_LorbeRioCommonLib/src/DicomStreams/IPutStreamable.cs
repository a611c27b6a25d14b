using System.IO;

namespace LorbeRio.Common.Lib.DicomStreams
{
	/// <summary>
	/// Target that stream data can be copied into.
	/// </summary>
	public interface IPutStreamable
	{
		/// <summary>
		/// Copies len bytes from data into this target.
		/// </summary>
		void PutStream(Stream data, long len);
	}
}
