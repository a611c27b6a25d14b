/*
 * Declares the writing side of a DICOM stream, with typed Put methods, header and element writers,
 * and encoding. Group.Write hands each element to WriteDicomElement in list order. Element lengths
 * are computed against a writer because its output can differ from what was read. SL, for example,
 * counts four bytes per value and writes each value with PutInt32.
 */
using System;
using System.IO;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.DicomStreams
{
	/// <summary>
	/// Writes DICOM data to a stream.
	/// </summary>
	public interface IDicomStreamWriter : IDisposable, IPutStreamable
	{
		Stream Stream { get; }
		string TransferSyntax { get; set; }
		Stream DumpStream { get; set; }
		string Error { get; }

		long Checkpoint();
		long BytesSinceCheckpoint(long position);
		long Position { get; }
		long StartPosition { get; set; }
		void SeekBegin();

		/// <summary>
		/// The new modifier hides IPutStreamable.PutStream, which has the same signature.
		/// </summary>
		new void PutStream(Stream data, long len);
		void PutByteArray(byte[] data, uint offset, uint len);
		void PutByteArray(byte[] data);
		void PutString(string putVal);
		void PutString(string putVal, uint len, char padChar);
		void PutByte(byte val);
		void PutChar(char putVal);
		void PutUInt16(ushort putVal);
		void PutUInt16Array(ushort[] putVals, uint offset, uint len);
		void PutUInt16Array(ushort[] putVals);
		void PutInt16(short putVal);
		void PutUInt32(uint putVal);
		void PutInt32(int putVal);
		void PutFloat(float putVal);
		void PutDouble(double putVal);

		void WriteHeader(VR typeCode, ushort group, ushort element, long valueLength);
		uint HeaderLength(VR typeCode);
		void WriteDicomElement(DataElementBase element);
		void WriteDicomSequence(Sequence msg);
		void Flush();

		bool CanEncode(Sequence sq);
		Sequence Encode(Sequence sequence);
	}
}
