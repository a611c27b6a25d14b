using System.IO;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.DicomStreams
{
	/// <summary>
	/// Creates readers and writers for transfer syntaxes.
	/// </summary>
	public interface IDicomStreamFactory
	{
		/// <summary>
		/// The two arrays pair up by index, one precedence for each transfer syntax UID.
		/// </summary>
		void Load(string[] transferSyntaxUids, int[] precedences);
		IDicomStreamReader CreateReader(string transferSyntax, Stream stream, Sequence filter, DicomReadMode readMode);
		IDicomStreamWriter CreateWriter(string transferSyntax, Stream stream);
	}
}
