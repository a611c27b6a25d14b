/*
 * Decodes little-endian DICOM data. Each multi-byte read is built from single GetByte calls, least
 * significant byte first. Bulk 16-bit reads copy stream bytes straight into the caller's array in
 * MaxRead-sized chunks, with no swapping. Decode rewrites the sequence as little-endian explicit
 * VR and then applies the photometric conversion to its pixel data. The explicit-VR subclass adds
 * element parsing, and the encapsulated and RLE readers build on that subclass.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib;
using LorbeRio.Logger;
 

namespace LorbeRio.Common.DicomStreams
{
    public abstract class DicomStreamReaderLittleEndian : DicomStreamReader
    {
        #region IDicomStreamReader Members

        public DicomStreamReaderLittleEndian
            (string transferSyntax, System.IO.Stream input,
            Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode) {}

        /// <summary>
        /// Bytes 0x34 then 0x12 give 0x1234.
        /// </summary>
        public override ushort GetUInt16()
        {
            uint t = 0;
            t = GetByte();
            t |= ((uint)GetByte()) << 8;
            return ((ushort)t);
        }

        /// <summary>
        /// Uses the same chunking as the big-endian reader, but bytes keep their stream order,
        /// which is already the in-memory order of a ushort on a little-endian host.
        /// </summary>
        public override unsafe void GetUInt16Array(ushort[] arr, uint offset, uint len)
        {
            if (len == 0)
            {
                return;
            }
            uint totleninbytes = len * 2;
            fixed (ushort* arrptr = &arr[offset])
            {
                byte* tgtptr = (byte*) arrptr;
                byte[] data = null;
                while (totleninbytes > 0)
                {
                    uint chunklen = MaxRead;
                    if (chunklen > totleninbytes)
                    {
                        chunklen = totleninbytes;
                    }
                    totleninbytes -= chunklen;
                    // Allocated once at the size of the first and largest chunk, and reused for
                    // every later chunk.
                    if (data == null)
                    {
                        data = new Byte[chunklen];
                    }
                    GetByteArray(data, 0, chunklen);
                    fixed (byte* srcptr = data)
                    {
                        byte* srptr = (byte*) srcptr;
                        // Counts bytes rather than samples, because each byte is copied on its
                        // own.
                        uint pixelcounter = chunklen;
                        while (pixelcounter-- > 0)
                        {
                            *tgtptr++ = *srptr++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stream byte order is kept in memory, so a little-endian host reads the IEEE value
        /// directly. GetDouble does the same across eight bytes.
        /// </summary>
        public override unsafe float GetFloat()
        {
            float retval;
            byte* pb = (byte*) &retval;
            *pb = GetByte();
            *(pb + 1) = GetByte();
            *(pb + 2) = GetByte();
            *(pb + 3) = GetByte();
            return retval;
        }

        public override unsafe double GetDouble()
        {
            double retval;
            byte* pb = (byte*) &retval;
            *pb = GetByte();
            *(pb + 1) = GetByte();
            *(pb + 2) = GetByte();
            *(pb + 3) = GetByte();
            *(pb + 4) = GetByte();
            *(pb + 5) = GetByte();
            *(pb + 6) = GetByte();
            *(pb + 7) = GetByte();
            return retval;
        }

        public override short GetInt16()
        {
            uint t = 0;
            t = GetByte();
            t |= ((uint)GetByte()) << 8;
            // Bytes 0xFE then 0xFF form 0xFFFE, which narrows to -2.
            return ((short)t);
        }

        public override uint GetUInt32()
        {
            uint t = 0;
            t = GetByte();
            t |= ((uint)GetByte()) << 8;
            t |= ((uint)GetByte()) << 16;
            t |= ((uint)GetByte()) << 24;
            return t;
        }

        public override int GetInt32()
        {
            uint t = 0;
            t = GetByte();
            t |= ((uint)GetByte()) << 8;
            t |= ((uint)GetByte()) << 16;
            t |= ((uint)GetByte()) << 24;
            return ((int)t);
        }

        #endregion

        #region Methods

        #region Overrides of DicomStreamReader

        /// <summary>
        /// Accepts any sequence and clears the error text.
        /// </summary>
        public override bool CanDecode(Sequence sq)
        {
            m_Error = "";
            return (true);
        }

        public override Sequence Decode(Sequence sequence, DecodeFlags decodeFlags)
        {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Info(LogInfo.Subsystem,
                            String.Format(
                                "DicomStreamLittleBigEndian.Decode Image transfer syntax {0}",
                                TransferSyntax));
            }
            // Passes false where the big-endian reader passes true. The pixel module is then read
            // from the converted sequence.
            ConvertEndian(sequence, TransferSyntaxInfo.LittleEndianExplicitVR, false);
            CImagePixelModule pm = new CImagePixelModule();
            pm.Read(sequence);
            ConvertPhotometricType(pm.PixelData, sequence, decodeFlags);
            return sequence;
        }

        #endregion

        #endregion
    }

    public class DicomStreamReaderLittleEndianExplicitVR : DicomStreamReaderLittleEndian
    {
        public DicomStreamReaderLittleEndianExplicitVR
            (string transferSyntax, System.IO.Stream input,
            Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode) {}

        /// <summary>
        /// Explicit VR: element parsing goes through the shared ReadElementExplicitVR.
        /// </summary>
        public override DataElementBase ReadDicomElement(DicomTag tag)
        {
            return ReadElementExplicitVR(tag);
        }
    }
}
