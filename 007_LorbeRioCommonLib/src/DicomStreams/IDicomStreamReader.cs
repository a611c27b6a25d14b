/*
 * Declares the reading side of a DICOM stream: sizes and position, typed reads of single values,
 * whole-element and sequence reads, and pixel decoding. Element classes use it while parsing.
 * SL.ReadData, for example, takes a checkpoint and checks its value length against
 * RemainingByteLength before it reads. It then pulls one GetInt32 per four bytes and finally
 * passes the saved checkpoint to BytesSinceCheckpoint.
 */
using System;
using System.IO;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.DicomStreams
{
	/// <summary>
	/// Reads DICOM data from a stream.
	/// </summary>
	public interface IDicomStreamReader : IDisposable
	{
		long TotalByteLength { get; }
		long RemainingByteLength { get; }
		Sequence Filter { get; }
		DicomReadMode ReadMode { get; }
		Stream Stream { get; }
		string TransferSyntax { get; set; }
		string Error { get; }

		/// <summary>
		/// Returns a position token that callers keep and later hand to BytesSinceCheckpoint.
		/// </summary>
		long Checkpoint();
		long BytesSinceCheckpoint(long position);
		long Position { get; }
		long StartPosition { get; set; }
		void SeekBegin();
		void SeekFromBeginning(long offset);
		bool NoDataLeft();

		void GetStreamData(Stream data, uint len);
		void SkipData(long len);
		string GetString(uint len);
		void GetByteArray(byte[] retVal, uint offset, uint len);
		char GetChar();
		byte GetByte();
		ushort GetUInt16();
		void GetUInt16Array(ushort[] arr, uint offset, uint len);
		float GetFloat();
		double GetDouble();
		short GetInt16();
		uint GetUInt32();
		int GetInt32();

		uint ReadDicomTag();
		DataElementBase ReadDicomElement();
		DataElementBase ReadDicomElement(DicomTag tag);
		Sequence ReadDicomSequence(Sequence msg);

		bool CanDecode(Sequence sq);
		Sequence Decode(Sequence sq, DecodeFlags decodeFlags);
		void DecodeFramesStart(Sequence sequence, OData oData);
		void DecodeNextFrame(Sequence sequence, OData oData, Stream outputStream, uint frameLengthInBytes);
		Sequence DecodeRaw(byte[] compressedData, int offset, int length, bool decodePixels);
	}
}
