/*
 * RLE writer built on the little-endian explicit-VR writer. CanEncode rejects every sequence and
 * stores the reason in m_Error. Encode always throws, with a different message when the sequence
 * is not yet decoded.
 */
using System;
using System.IO;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.DicomStreams.DcmJpeg {
  internal class DicomStreamWriterRLE : DicomStreamWriterLittleEndianExplicitVR {
    public DicomStreamWriterRLE(string transferSyntax, Stream input) : base(transferSyntax, input) {
    }

    override public bool CanEncode(Sequence sq) {
      m_Error = "Unimplemented";
      return false;
    }

    override public Sequence Encode(Sequence sequence) {

      if (!CheckDecoded(sequence)) {
        throw new ApplicationException("Sequence must be decoded before it can be encoded.");
      }

      throw new ApplicationException("DicomStreamWriterRLE.Encode Unimplemented");
    }
  }
}
