/*
 * Decodes big-endian DICOM data. Each multi-byte read is built from single GetByte calls, most
 * significant byte first. Bulk 16-bit reads pull bytes through GetByteArray in chunks and swap
 * each byte pair into the caller's array. Decode rewrites a whole sequence as little-endian
 * explicit VR, reads the pixel module from it and hands its pixel data to the photometric
 * conversion. The explicit-VR subclass adds element parsing by delegating to
 * ReadElementExplicitVR.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib;
using LorbeRio.Logger;

namespace LorbeRio.Common.DicomStreams
{
    /// <summary>
    /// Abstract; the explicit-VR subclass below supplies ReadDicomElement.
    /// </summary>
    public abstract class DicomStreamReaderBigEndian : DicomStreamReader
    {
        public DicomStreamReaderBigEndian
            (string transferSyntax, System.IO.Stream input,
            Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode) {}

        #region IDicomStreamReader Members

        /// <summary>
        /// The first byte read becomes the high byte, so bytes 0x12 then 0x34 give 0x1234.
        /// </summary>
        public override ushort GetUInt16()
        {
            uint t = 0;
            t = ((uint)GetByte()) << 8;
            t |= GetByte();
            return ((ushort)t);
        }

        /// <summary>
        /// Fills arr[offset] through arr[offset+len-1] from 2*len stream bytes. A len of zero
        /// returns before arr[offset] is pinned, so an empty read never indexes the array.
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
                    // Each pass reads at most MaxRead bytes, so a large pixel array is never
                    // staged in a single buffer.
                    uint chunklen = MaxRead;
                    if (chunklen > totleninbytes)
                    {
                        chunklen = totleninbytes;
                    }
                    totleninbytes -= chunklen;
                    // The buffer is sized by the first chunk, which is the largest, and every
                    // later chunk is equal or shorter, so it is reused.
                    if (data == null)
                    {
                        data = new Byte[chunklen];
                    }
                    GetByteArray(data, 0, chunklen);
                    fixed (byte* srcptr = data)
                    {
                        byte* srptr = (byte*) srcptr;
                        // Each stream pair is stored swapped: stream bytes 0x12 0x34 land in
                        // memory as 0x34 0x12, which a little-endian host reads as 0x1234.
                        uint pixelcounter = chunklen/2;
                        while (pixelcounter-- > 0)
                        {
                            *tgtptr = *(srptr + 1);
                            *(tgtptr + 1) = *srptr;
                            tgtptr += 2;
                            srptr += 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first stream byte lands in the highest-addressed byte of the result, so on a
        /// little-endian host it becomes the most significant byte of the IEEE value. GetDouble
        /// does the same across eight bytes.
        /// </summary>
        public override unsafe float GetFloat()
        {
            float retval;
            byte* pb = (byte*) &retval;
            *(pb + 3) = GetByte();
            *(pb + 2) = GetByte();
            *(pb + 1) = GetByte();
            *(pb + 0) = GetByte();
            return retval;
        }

        public override unsafe double GetDouble()
        {
            double retval;
            byte* pb = (byte*) &retval;
            *(pb + 7) = GetByte();
            *(pb + 6) = GetByte();
            *(pb + 5) = GetByte();
            *(pb + 4) = GetByte();
            *(pb + 3) = GetByte();
            *(pb + 2) = GetByte();
            *(pb + 1) = GetByte();
            *(pb + 0) = GetByte();
            return retval;
        }

        public override short GetInt16()
        {
            uint t = 0;
            t = ((uint)GetByte()) << 8;
            t |= GetByte();
            // The value is built unsigned and then narrowed, so bytes 0xFF 0xFE give 0xFFFE, which
            // becomes -2.
            return ((short)t);
        }

        public override uint GetUInt32()
        {
            uint t = 0;
            t = ((uint)GetByte()) << 24;
            t |= ((uint)GetByte()) << 16;
            t |= ((uint)GetByte()) << 8;
            t |= GetByte();
            return t;
        }

        public override int GetInt32()
        {
            uint t = 0;
            t = ((uint)GetByte()) << 24;
            t |= ((uint)GetByte()) << 16;
            t |= ((uint)GetByte()) << 8;
            t |= GetByte();
            // The cast reinterprets the bits, so four 0xFF bytes give -1.
            return ((int)t);
        }

        #endregion

        #region Compression merhods

        #region Overrides of DicomStreamReader

        /// <summary>
        /// Accepts any sequence and resets the error text so that an earlier message does not
        /// linger.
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
                                "DicomStreamReaderBigEndian.Decode Image transfer syntax {0}",
                                TransferSyntax));
            }
            // The pixel module below is read from the converted sequence. The little-endian reader
            // makes this same call with false in place of true.
            ConvertEndian(sequence, TransferSyntaxInfo.LittleEndianExplicitVR, true);
            CImagePixelModule pm = new CImagePixelModule();
            pm.Read(sequence);
            ConvertPhotometricType(pm.PixelData, sequence, decodeFlags);
            return sequence;
        }

        #endregion

        #endregion
    }

    public class DicomStreamReaderBigEndianExplicitVR : DicomStreamReaderBigEndian
    {
        public DicomStreamReaderBigEndianExplicitVR
            (string transferSyntax, System.IO.Stream input,
            Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode) {}

        /// <summary>
        /// In explicit VR the VR is written in the stream, so parsing goes to the shared
        /// explicit-VR reader.
        /// </summary>
        public override DataElementBase ReadDicomElement(DicomTag tag)
        {
            return ReadElementExplicitVR(tag);
        }
    }
}
