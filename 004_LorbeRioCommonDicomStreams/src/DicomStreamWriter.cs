/*
 * Serialises DICOM data into a stream, byte by byte. The abstract base supplies the building
 * blocks for writing bytes, chars, strings, byte arrays and stream copies. It counts written bytes
 * in m_Position and can mirror single bytes to a dump stream. The little-endian and big-endian
 * subclasses fix the order of multi-byte values, and the implicit-VR and explicit-VR subclasses
 * fix the element header form. WriteDicomSequence walks groups and elements, and each element
 * writes its header and value back through these Put methods. Encode prepares a decoded sequence
 * for the target transfer syntax; in the encapsulated writers it replaces pixel data with
 * fragments that a frame subclass compresses one frame at a time.
 */
using System;
using System.Collections.Generic;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using System.IO;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.DicomStreams
{
    //*************************** DicomStreamWriter ***************************

    public abstract class DicomStreamWriter : DicomStream, IDicomStreamWriter, IDisposable, IPutStreamable
    {
        /// <summary>
        /// 83 * 1024 is 84992 bytes. PutStream and both PutUInt16Array overrides never build a
        /// buffer larger than this. Because it is even, every chunk holds whole 16-bit values.
        /// </summary>
        protected const int MaxWrite = 83 * 1024;  // max. caching size before writing out, to keep under 85K
        /// <summary>
        /// Reason text set by CanEncode and read through Error: it is emptied when a writer accepts
        /// the sequence and set to "Unimplemented" where it does not.
        /// </summary>
        protected string m_Error = "";

        public string Error
        {
            get { return m_Error; }
        }

        /// <summary>
        /// This property is not virtual, so it reads false for every writer in this file, the
        /// encapsulated ones included.
        /// </summary>
        public bool Compressed
        {
            get { return false; }
        }

        /// <summary>
        /// Optional second stream. Only PutByte copies to it, so bytes from PutChar, PutString and
        /// the numeric Put methods are mirrored there. PutByteArray, PutStream and the
        /// PutUInt16Array overrides write to m_Stream alone. Flush flushes this stream as well.
        /// </summary>
        private Stream m_DumpStream;

        public Stream DumpStream
        {
            get { return m_DumpStream; }
            set { m_DumpStream = value; }
        }

        // *******************************************************
        // DicomStreamWriter - Constructor
        // *******************************************************
        public DicomStreamWriter(string transferSyntaxType, Stream output)
            : base(transferSyntaxType, output)
        {
        }

        /// <summary>
        /// Copies len bytes from data. If the target stream implements IPutStreamable, the whole
        /// transfer is handed to it and m_Position is advanced by len here. Otherwise the bytes are
        /// read in chunks and passed to PutByteArray, which advances m_Position itself.
        /// </summary>
        public void PutStream(Stream data, long len)
        {
            if (m_Stream is IPutStreamable)
            {
                IPutStreamable putStream = (IPutStreamable)m_Stream;
                putStream.PutStream(data, len);
                m_Position += len;
            }
            else
            {
                long putLen = len;
                if (putLen > MaxWrite)  // Limit caching of byte array
                    putLen = MaxWrite;

                // The buffer is sized once, to the smaller of len and MaxWrite, and reused for
                // every chunk. For example, len 100000 reads at most 84992 bytes, then at most
                // 15008.
                byte[] bytes = new byte[putLen];
                while (len > 0)
                {
                    putLen = len;
                    if (putLen > MaxWrite)  // Limit caching of byte array
                        putLen = MaxWrite;

                    // Read may return fewer bytes than asked, so only the n bytes received are
                    // written and subtracted, and the loop asks again for the rest. A return of 0
                    // before len bytes have arrived is reported as EndOfStreamException.
                    int n = data.Read(bytes, 0, (int)putLen);
                    if (n <= 0)
                        throw new EndOfStreamException();
                    PutByteArray(bytes, 0, (uint)n);
                    len -= n;
                }
            }
        }

        // *******************************************************
        // PutByteArray - Puts multiple bytes at once
        // *******************************************************
        public void PutByteArray(byte[] data, uint offset, uint len)
        {
            // Writes straight to m_Stream and advances m_Position by len; DumpStream gets no copy
            // of these bytes.
            m_Stream.Write(data, (int)offset, (int)len);
            this.m_Position += len;
        }

        public void PutByteArray(byte[] data)
        {
            // Writes the whole array. A null array throws when its Length is read.
            PutByteArray(data, 0, (uint)data.Length);
        }


        // *******************************************************
        // PutString - Allows to put a string of characters
        // *******************************************************
        public void PutString(string putVal)
        {
            // Each char is cast to a byte, so only its low 8 bits are written: 'A' (0x41) writes
            // 0x41, and U+0141 would also write 0x41. A null putVal throws on Length.
            int len = putVal.Length;
            for (int i = 0; i < len; i++)
            {
                this.PutChar((char)putVal[i]);
            }
        }

        /// <summary>
        /// Writes exactly len characters: putVal is cut to len, or followed by padChar up to len.
        /// For example, ("AB", 4, ' ') writes "AB  " and ("ABCDE", 3, ' ') writes "ABC".
        /// </summary>
        public void PutString(string putVal, uint len, char padChar)
        {
            int strLen = putVal.Length;
            if (strLen > (int)len)
                strLen = (int)len;

            int i = 0;
            for (; i < strLen; i++)
            {
                this.PutChar((char)putVal[i]);
            }

            // When putVal was cut, i already equals len, so no pad character is written.
            for (; i < (int)len; i++)
            {
                this.PutChar((char)padChar);
            }
        }

        // *******************************************************
        // PutByte - Puts a single byte at a time
        // *******************************************************
        public void PutByte(byte val)
        {
            // Every single-byte write ends here, which is why this method alone mirrors to
            // DumpStream and steps m_Position by one.
            m_Stream.WriteByte((byte)val);
            if (m_DumpStream!=null)
                m_DumpStream.WriteByte(val);
            this.m_Position++;
        }

        // *******************************************************
        // PutChar - Puts a single char
        // *******************************************************
        public void PutChar(char putVal)
        {
            // Only the low 8 bits of the char survive the cast, which PutString relies on.
            this.PutByte((byte)putVal);
        }

        // *******************************************************
        // PutUInt16Array - Allows to put an array of UInts
        // *******************************************************
        public abstract void PutUInt16Array(UInt16[] putVals, uint offset, uint len);

        /// <summary>
        /// Writes the whole array; the three-argument override decides the byte order.
        /// </summary>
        public void PutUInt16Array(UInt16[] putVals)
        {
            PutUInt16Array(putVals, 0, (uint)putVals.Length);
        }

        /// <summary>
        /// The subclass fixes the byte order: the little-endian classes put the low byte first, the
        /// big-endian classes the high byte first.
        /// </summary>
        public abstract void PutUInt16(UInt16 putVal);
        public abstract void PutInt16(Int16 putVal);
        public abstract void PutUInt32(UInt32 putVal);
        public abstract void PutInt32(Int32 putVal);
        public abstract void PutFloat(float putVal);
        public abstract void PutDouble(double putVal);

        /// <summary>
        /// Lets the element write its own header and then its value back through this writer. The
        /// position taken after the header marks where the value starts, and it is handed to
        /// BytesSinceCheckpoint once the value is written.
        /// </summary>
        public virtual void WriteDicomElement(DataElementBase element)
        {
            element.WriteHeader(this);
            long startPos = this.Checkpoint();
            element.WriteData(this);
            long newLen = element.ValueLength;
            BytesSinceCheckpoint(startPos);
        }

        /// <summary>
        /// Walks every group of the sequence, and every element in each group, in enumeration
        /// order. Each element goes through WriteDicomElement, so an override such as the
        /// implicit-VR writer's applies to each one.
        /// </summary>
        public void WriteDicomSequence(Sequence msg)
        {
            foreach (Group group in msg)
            {
                foreach (DataElementBase element in group)
                {
                    WriteDicomElement(element);
                }
            }
        }

        /// <summary>
        /// Each concrete writer throws for a valueLength above 4294967295, then writes the implicit
        /// or explicit header form.
        /// </summary>
        public abstract void WriteHeader(VR typeCode, UInt16 group, UInt16 element, Int64 valueLength);

        /// <summary>
        /// Number of bytes WriteHeader produces for this VR: 8 for implicit VR, and 8 or 12 for
        /// explicit VR depending on the VR.
        /// </summary>
        public abstract uint HeaderLength(VR typeCode);

        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// The base version only flushes; neither m_Stream nor DumpStream is closed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            Flush();
        }
        /// <summary>
        /// Implicit-VR form: group, element and a 32-bit length, 8 bytes in all, with no VR code,
        /// so typeCode goes unused. Byte order comes from the subclass; a little-endian writer
        /// writes group 0x0010 as 10 00.
        /// </summary>
        protected void WriteHeaderImplicitVR(VR typeCode, UInt16 group, UInt16 element, UInt32 valueLength)
        {
            this.PutUInt16(group);
            this.PutUInt16(element);
            this.PutUInt32(valueLength);
        }

        //VRs OB, OF, SQ, OW, UT, and UN are the only VRs that use the 32 bit length format.
        protected void WriteHeaderExplicitVR(VR typeCode, UInt16 group, UInt16 element, UInt32 valueLength)
        {
            this.PutUInt16(group);
            this.PutUInt16(element);

            // Long-form VRs write the two-letter code, 2 zero reserved bytes and a 32-bit length,
            // 12 header bytes in all. The other VRs write the code and a 16-bit length, 8 bytes in
            // all.
            switch (typeCode)
            {
                case VR.OB:
                    this.PutString("OB");
                    this.PutUInt16(0);
                    this.PutUInt32(valueLength);
                    break;
                case VR.OF:
                    this.PutString("OF");
                    this.PutUInt16(0);
                    this.PutUInt32(valueLength);
                    break;
                case VR.OW:
                    this.PutString("OW");
                    this.PutUInt16(0);
                    this.PutUInt32(valueLength);

                    break;
                case VR.SQ:
                    this.PutString("SQ");
                    this.PutUInt16(0);
                    this.PutUInt32(valueLength);
                    break;
                case VR.UT:
                    this.PutString("UT");
                    this.PutUInt16(0);
                    this.PutUInt32(valueLength);
                    break;
                case VR.Undefined:
                    // Undefined is written as UN in long form, except for the sequence
                    // delimitation tag (FFFE,E0DD). That tag gets only its group, element and
                    // 32-bit length, with no VR code or reserved bytes.
                    if (group != 0xFFFE || element != 0xE0DD)
                    {
                        this.PutString("UN");
                        this.PutUInt16(0);
                    }
                    this.PutUInt32(valueLength);
                    break;
                case VR.AE:
                    this.PutString("AE");
                    // The length is cast to 16 bits, here and in every short-form case below, so
                    // these values must stay below 65536; 70000 would be written as 4464.
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.AS:
                    this.PutString("AS");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.AT:
                    this.PutString("AT");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.CS:
                    this.PutString("CS");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.DA:
                    this.PutString("DA");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.DS:
                    this.PutString("DS");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.DT:
                    this.PutString("DT");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.FD:
                    this.PutString("FD");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.FL:
                    this.PutString("FL");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.IS:
                    this.PutString("IS");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.LO:
                    this.PutString("LO");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.LT:
                    this.PutString("LT");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.PN:
                    this.PutString("PN");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.SH:
                    this.PutString("SH");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.SL:
                    this.PutString("SL");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.SS:
                    this.PutString("SS");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.ST:
                    this.PutString("ST");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.TM:
                    this.PutString("TM");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.UI:
                    this.PutString("UI");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.UL:
                    this.PutString("UL");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                case VR.US:
                    this.PutString("US");
                    this.PutUInt16((UInt16)valueLength);
                    break;
                // Any other VR throws an ArgumentException naming it, after the group and element
                // bytes have already been written.
                default:
                    string text = String.Format("Unknown VR type '{0}' received", typeCode.ToString());
                    throw new ArgumentException(text, "typeCode");
            }

        }

        /// <summary>
        /// Counts explicit-VR header bytes using the same VR grouping as WriteHeaderExplicitVR. For
        /// example, OB gives 2+2+2+2+4 = 12 and US gives 2+2+2+2 = 8.
        /// </summary>
        protected uint HeaderLengthExplicitVR(VR typeCode)
        {
            uint length = 0;

            length += 2; // Group
            length += 2; // Element

            // Two-letter VR code.
            length += 2;

            switch (typeCode)
            {
                case VR.OB:
                case VR.OF:
                case VR.OW:
                case VR.SQ:
                case VR.UT:
                case VR.Undefined:
                    // 2 reserved bytes, then the 4-byte length.
                    length += 2;
                    length += 4;
                    break;
                case VR.AE:
                case VR.AS:
                case VR.AT:
                case VR.CS:
                case VR.DA:
                case VR.DS:
                case VR.DT:
                case VR.FD:
                case VR.FL:
                case VR.IS:
                case VR.LO:
                case VR.LT:
                case VR.PN:
                case VR.SH:
                case VR.SL:
                case VR.SS:
                case VR.ST:
                case VR.TM:
                case VR.UI:
                case VR.UL:
                case VR.US:
                    // 16-bit length.
                    length += 2;
                    break;
                // Unknown VRs throw here as well, so HeaderLength fails for the same values that
                // WriteHeader rejects.
                default:
                    string text = String.Format("Unknown VR type '{0}' received", typeCode.ToString());
                    throw new ArgumentException(text, "typeCode");
            }

            return length;
        }

        /// <summary>
        /// Always returns 8 whatever the VR, because an implicit-VR header carries no code.
        /// </summary>
        protected uint HeaderLengthImplicitVR(VR typeCode)
        {
            uint length = 0;

            length += 2; // Group
            length += 2; // Element
            length += 4; // Length (one 32 bit instead of explicit 16+16bit)

            return length;
        }

        /// <summary>
        /// Does nothing until a target stream exists; otherwise flushes it, then DumpStream if one
        /// is set. Dispose runs this too.
        /// </summary>
        public void Flush()
        {
            if (m_Stream == null)
                return;

            m_Stream.Flush();
            if (m_DumpStream != null)
                m_DumpStream.Flush();
        }

        /// <summary>
        /// Reports whether Encode can handle the sequence and leaves the reason in Error.
        /// </summary>
        public abstract bool CanEncode(Sequence sq);

        /// <summary>
        /// Prepares a decoded sequence for this writer's transfer syntax and returns it.
        /// </summary>
        public abstract Sequence Encode(Sequence sequence);

    }

    //*************************** DicomStreamWriterLittleEndian ***************************

    public abstract class DicomStreamWriterLittleEndian : DicomStreamWriter
    {
        // *******************************************************
        // DicomStreamWriterLittleEndian - Constructor
        // *******************************************************
        public DicomStreamWriterLittleEndian(string transferSyntaxType, Stream output)
            : base(transferSyntaxType, output)
        {
        }

        // *******************************************************
        // PutUInt16 - Puts a single uint
        // *******************************************************
        public override void PutUInt16(UInt16 putVal)
        {
            // Low byte first: 0x1234 writes 34 12.
            this.PutByte((byte)(putVal & 0x00FF));
            this.PutByte((byte)(putVal >> 8));
        }

        // *******************************************************
        // PutUInt16Array - Allows to put an array of UInts
        // *******************************************************
        public override unsafe void PutUInt16Array(UInt16[] putVals, uint offset, uint len)
        {
            // An empty request returns before &putVals[offset] is taken, because that would throw
            // on an empty array.
            if (len == 0) return;
            uint lenBytes = len * 2;    // Bytes to write
            unsafe
            {
                fixed (UInt16* writevals = &putVals[offset])
                {
                    byte* pData = (byte*)writevals;
                    byte[] bytes = null;

                    // Copies the values' in-memory bytes unchanged, into a fresh array of at most
                    // MaxWrite bytes per chunk; on a little-endian host this is already the output
                    // order. For example, 50000 values are 100000 bytes, sent as 84992 and then
                    // 15008.
                    while (lenBytes > 0) // Limit caching of byte array
                    {
                        int wlen = MaxWrite;
                        if (wlen > lenBytes)
                            wlen = (int)lenBytes;
                        lenBytes -= (uint)wlen;   // Remaining bytes to output

                        bytes = new byte[wlen];
                        int fullwlen = wlen;
                        fixed (byte* bwritevals = bytes)
                        {
                            byte* pByte = bwritevals;
                            for (; wlen > 0; wlen--)
                            {
                                *(pByte++) = *(pData++);
                            }
                        }
                        PutByteArray(bytes, 0, (uint)fullwlen);
                    }
                }
            }
        }

        // *******************************************************
        // PutInt16 - Allows to put an int.
        // *******************************************************
        public override void PutInt16(Int16 putVal)
        {
            // Same split as PutUInt16. A negative value keeps its sign bits when shifted, but the
            // cast keeps only the low 8, so -2 (0xFFFE) writes FE FF.
            PutByte((byte)(putVal & 0x00FF));
            PutByte((byte)(putVal >> 8));
        }


        // *******************************************************
        // PutUInt32 - Allows to put an unsigned integer.
        // *******************************************************
        public override void PutUInt32(UInt32 putVal)
        {
            // Least significant byte first: 0x12345678 writes 78 56 34 12.
            this.PutByte((byte)(putVal & 0x00FF));
            this.PutByte((byte)((putVal >> 8) & 0x00FF));
            this.PutByte((byte)((putVal >> 16) & 0x00FF));
            this.PutByte((byte)(putVal >> 24));

        }

        // *******************************************************
        // PutInt32 - Allows to put an signed integer.
        // *******************************************************
        public override void PutInt32(Int32 putVal)
        {
            // Same order as PutUInt32; the cast keeps only 8 bits of each shift, so -1 writes FF
            // FF FF FF.
            PutByte((byte)(putVal & 0x00FF));
            PutByte((byte)((putVal >> 8) & 0x00FF));
            PutByte((byte)((putVal >> 16) & 0x00FF));
            PutByte((byte)(putVal >> 24));
        }

        // *******************************************************
        // PutFloat - Puts a single float
        // *******************************************************
        public override unsafe void PutFloat(Single putVal)
        {
            // Writes the float's four bytes in the host's memory order, which gives little-endian
            // output on a little-endian host.
            unsafe
            {
                float* val = &putVal;
                {
                    byte* pData = (byte*)val;
                    PutByte(*(pData + 0));
                    PutByte(*(pData + 1));
                    PutByte(*(pData + 2));
                    PutByte(*(pData + 3));
                }
            }
        }

        // *******************************************************
        // PutDouble - Puts a doube
        // *******************************************************
        public override unsafe void PutDouble(double putVal)
        {
            // Same as PutFloat for the eight bytes of a double: memory order, lowest address
            // first.
            double* val = &putVal;
            {
                byte* pData = (byte*)val;

                PutByte(*(pData + 0));
                PutByte(*(pData + 1));
                PutByte(*(pData + 2));
                PutByte(*(pData + 3));
                PutByte(*(pData + 4));
                PutByte(*(pData + 5));
                PutByte(*(pData + 6));
                PutByte(*(pData + 7));
            }
        }

        /// <summary>
        /// Clears the error text and accepts any sequence.
        /// </summary>
        public override bool CanEncode(Sequence sq)
        {
            m_Error = "";
            return true;
        }

        /// <summary>
        /// The sequence must already be decoded. ConvertEndian then runs for TransferSyntax with
        /// false (the big-endian writer passes true), and the same sequence object is returned.
        /// </summary>
        public override Sequence Encode(Sequence sequence)
        {
            if (CheckDecoded(sequence)==false)
                throw new ApplicationException("Sequence must be decoded before it can be encoded.");
            ConvertEndian(sequence, TransferSyntax, false);

            return sequence;
        }

    }

    //*************************** DicomStreamWriterLittleEndianImplicitVR ***************************

    public class DicomStreamWriterLittleEndianImplicitVR : DicomStreamWriterLittleEndian
    {
        // *******************************************************
        // DicomStreamWriterLittleEndianImplicitVR - Constructor
        // *******************************************************
        public DicomStreamWriterLittleEndianImplicitVR(string transferSyntax, Stream output)
            : base(transferSyntax, output)
        {
        }

        /// <summary>
        /// Lengths above 4294967295, the largest UInt32, throw. Any other value is cast and written
        /// as group, element and a 32-bit length.
        /// </summary>
        public override void WriteHeader(VR typeCode, UInt16 group, UInt16 element, Int64 valueLength)
        {
            if (valueLength > 4294967295)
                throw new ApplicationException("DicomStreamWriterImplicitVR.WriteHeader. Length overflow");

            WriteHeaderImplicitVR(typeCode, group, element, (UInt32)valueLength);
        }

        /// <summary>
        /// Always 8 bytes.
        /// </summary>
        public override uint HeaderLength(VR typeCode)
        {
            return HeaderLengthImplicitVR(typeCode);
        }

        /// <summary>
        /// Pixel, waveform and overlay data held as OB are converted to OW before writing; every
        /// other element passes through unchanged. The overlay mask clears the low byte of the
        /// group, so (6000,3000) through (60FF,3000) all match: 0x60023000 &amp; 0xFF00FFFF is
        /// 0x60003000.
        /// </summary>
        public override void WriteDicomElement(DataElementBase element)
        {
            if (element.Tag.Tag == (uint)DicomTag.PixelData ||
                element.Tag.Tag == 0x54001010 ||   // Waveform data
                (((uint)element.Tag & 0xFF00FFFF) == 0x60003000))   // Overlay data
            {
                if (element is OB)
                {
                    OB ob = (OB)element;
                    // Only the local reference is replaced, so the caller's variable still refers
                    // to the OB element.
                    element = (OW)ob.ConvertTo(typeof(OW));
                }
            }
            base.WriteDicomElement(element);
        }
    }

    //*************************** DicomStreamWriterLittleEndianExplicitVR ***************************

    public class DicomStreamWriterLittleEndianExplicitVR : DicomStreamWriterLittleEndian
    {
        public DicomStreamWriterLittleEndianExplicitVR(string transferSyntax, Stream output)
            : base(transferSyntax, output)
        {
        }

        // *******************************************************
        // WriteHeader - Writes an element header
        // *******************************************************
        public override void WriteHeader(VR typeCode, UInt16 group, UInt16 element, Int64 valueLength)
        {
            // Same length limit as the implicit writer, but the header takes the explicit form of
            // 8 or 12 bytes, depending on the VR.
            if (valueLength > 4294967295)
                throw new ApplicationException("DicomStreamWriterExplicitVR.WriteHeader. Length overflow");

            WriteHeaderExplicitVR(typeCode, group, element, (UInt32)valueLength);
        }

        public override uint HeaderLength(VR typeCode)
        {
            return HeaderLengthExplicitVR(typeCode);
        }

    }

    //*************************** DicomStreamWriterBigEndian ***************************

    public abstract class DicomStreamWriterBigEndian : DicomStreamWriter
    {
        // *******************************************************
        // DicomStreamWriterBigEndian - Constructor
        // *******************************************************
        public DicomStreamWriterBigEndian(string transferSyntaxType, Stream output)
            : base(transferSyntaxType, output)
        {
        }

        // *******************************************************
        // PutUInt16 - Puts a single uint
        // *******************************************************
        public override void PutUInt16(UInt16 putVal)
        {
            // High byte first: 0x1234 writes 12 34.
            this.PutByte((byte)(putVal >> 8));
            this.PutByte((byte)(putVal & 0x00FF));
        }

        // *******************************************************
        // PutUInt16Array - Allows to put an array of UInts
        // *******************************************************
        public override unsafe void PutUInt16Array(UInt16[] putVals, uint offset, uint len)
        {
            // An empty request returns before &putVals[offset] is taken, because that would throw
            // on an empty array.
            if (len == 0) return;
            uint lenBytes = len * 2;    // Bytes to write
            unsafe
            {
                fixed (UInt16* writevals = &putVals[offset])
                {
                    byte* pData = (byte*)writevals;
                    byte[] bytes = null;

                    // Each chunk swaps every byte pair while copying, so on a little-endian host
                    // each value leaves high byte first. Because MaxWrite is even, no pair is
                    // split between chunks.
                    while (lenBytes > 0) // Limit caching of byte array
                    {
                        int wlen = MaxWrite;
                        if (wlen > lenBytes)
                            wlen = (int)lenBytes;
                        lenBytes -= (uint)wlen;   // Remaining bytes to output

                        bytes = new byte[wlen];
                        int fullwlen = wlen;
                        fixed (byte* bwritevals = bytes)
                        {
                            byte* pByte = bwritevals;
                            // fullwlen is even here, so fullwlen / 2 values exactly fill the
                            // chunk, and pData advances two bytes per value.
                            for (wlen = fullwlen / 2; wlen > 0; wlen--)
                            {
                                *(pByte++) = *(pData + 1);
                                *(pByte++) = *(pData);
                                pData += 2;
                            }
                        }
                        PutByteArray(bytes, 0, (uint)fullwlen);
                    }
                }
            }
        }


        // *******************************************************
        // PutInt16 - Allows to put an int.
        // *******************************************************
        public override void PutInt16(Int16 putVal)
        {
            // -2 (0xFFFE) writes FF FE.
            PutByte((byte)(putVal >> 8));
            PutByte((byte)(putVal & 0x00FF));
        }


        // *******************************************************
        // PutUInt32 - Allows to put an unsigned integer.
        // *******************************************************
        public override void PutUInt32(UInt32 putVal)
        {
            // 0x12345678 writes 12 34 56 78.
            this.PutByte((byte)(putVal >> 24));
            this.PutByte((byte)((putVal >> 16) & 0x00FF));
            this.PutByte((byte)((putVal >> 8) & 0x00FF));
            this.PutByte((byte)(putVal & 0x00FF));

        }

        // *******************************************************
        // PutInt32 - Allows to put an signed integer.
        // *******************************************************
        public override void PutInt32(Int32 putVal)
        {
            PutByte((byte)(putVal >> 24));
            PutByte((byte)((putVal >> 16) & 0x00FF));
            PutByte((byte)((putVal >> 8) & 0x00FF));
            PutByte((byte)(putVal & 0x00FF));
        }

        // *******************************************************
        // PutFloat - Puts a single float
        // *******************************************************
        public override unsafe void PutFloat(float putVal)
        {
            unsafe
            {
                float* val = &putVal;
                {
                    byte* pData = (byte*)val;
                    // Takes the bytes from the last in memory to the first, which reverses a
                    // little-endian host layout into big-endian order.
                    PutByte(*(pData + 3));
                    PutByte(*(pData + 2));
                    PutByte(*(pData + 1));
                    PutByte(*(pData + 0));
                }
            }
        }

        // *******************************************************
        // PutDouble - Puts a doube
        // *******************************************************
        public override unsafe void PutDouble(double putVal)
        {
            unsafe
            {
                double* val = &putVal;
                {
                    byte* pData = (byte*)val;

                    // Same reversal as PutFloat, over the eight bytes of the double.
                    PutByte(*(pData + 7));
                    PutByte(*(pData + 6));
                    PutByte(*(pData + 5));
                    PutByte(*(pData + 4));
                    PutByte(*(pData + 3));
                    PutByte(*(pData + 2));
                    PutByte(*(pData + 1));
                    PutByte(*(pData + 0));
                }
            }
        }

        public override bool CanEncode(Sequence sq)
        {
            m_Error = "";
            return true;
        }

        public override Sequence Encode(Sequence sequence)
        {
            if (CheckDecoded(sequence) == false)
                throw new ApplicationException("Sequence must be decoded before it can be encoded.");
            // Same steps as the little-endian Encode, except that ConvertEndian receives true.
            ConvertEndian(sequence, TransferSyntax, true);

            return sequence;
        }

    }

    //*************************** DicomStreamWriterBigEndianExplicitVR ***************************

    public class DicomStreamWriterBigEndianExplicitVR : DicomStreamWriterBigEndian
    {
        public DicomStreamWriterBigEndianExplicitVR(string transferSyntax, Stream output)
            : base(transferSyntax, output)
        {
        }

        // *******************************************************
        // WriteHeader - Writes an element header
        // *******************************************************
        public override void WriteHeader(VR typeCode, UInt16 group, UInt16 element, Int64 valueLength)
        {
            // Same limit and explicit header as the little-endian explicit writer; only the byte
            // order differs.
            if (valueLength > 4294967295)
                throw new ApplicationException("DicomStreamWriterImplicitVR.WriteHeader. Length overflow");

            WriteHeaderExplicitVR(typeCode, group, element, (UInt32)valueLength);
        }

        public override uint HeaderLength(VR typeCode)
        {
            return HeaderLengthExplicitVR(typeCode);
        }
    }


    /// <summary>
    /// Explicit-VR little-endian writer whose Encode replaces pixel data through the per-element
    /// Encode overload. This class's own overload throws; DicomStreamWriterEncapsulatedFrame
    /// overrides it.
    /// </summary>
    public class DicomStreamWriterEncapsulated : DicomStreamWriterLittleEndianExplicitVR
    {

        public DicomStreamWriterEncapsulated(string transferSyntax, Stream input)
            : base(transferSyntax, input)
        {
        }

        /// <summary>
        /// Checks that the sequence is decoded and updates its transfer syntax elements, then
        /// visits each element of a snapshot of its groups. OB or OW pixel data is re-encoded by
        /// the per-element overload, and every OB and OW element, pixel data or not, is then given
        /// this TransferSyntax. Each item of an SQ element is handled by recursing into this
        /// method.
        /// </summary>
        public override Sequence Encode(Sequence sequence)
        {
            if (CheckDecoded(sequence) == false)
                throw new ApplicationException("Sequence must be decoded before it can be encoded.");
            ChangeTransferSyntaxElements(sequence, this.TransferSyntax);
            // The groups are taken before encoding: an encoder may add a group (e.g. 0020) in
            // front of the pixel data, which would shift it under an index walk.
            List<Group> groups = new List<Group>();
            foreach (Group group in sequence)
                groups.Add(group);
            foreach (Group group in groups)
            {
                foreach (DataElementBase dataElement in group)
                {
                    switch (dataElement.TypeCode)
                    {
                        case VR.OB:
                        case VR.OW:
                            OData oData = (OData)dataElement;
                            if (oData.Tag == (DicomTag)DicomTag.PixelData)
                            {
                                Encode(sequence, (OData)dataElement);
                            }
                            oData.TransferSyntax = TransferSyntax;
                            break;
                        case VR.SQ:
                            SQ sq = (SQ)dataElement;
                            foreach (Sequence subSequence in sq)
                            {
                                // The recursion repeats the decoded check and the transfer syntax
                                // update for each nested item.
                                Encode(subSequence);
                            }
                            break;

                    }

                }
            }

            return sequence;
        }

        /// <summary>
        /// Writes the item tag (FFFE,E000) and its 32-bit length, 8 bytes in all, through the given
        /// writer rather than this one.
        /// </summary>
        protected void PutFragmentHeader(IDicomStreamWriter writer, uint length)
        {
            writer.PutUInt16((ushort)0xFFFE);
            writer.PutUInt16((ushort)0xE000);
            writer.PutUInt32(length);
        }

        /// <summary>
        /// Sequence delimitation tag (FFFE,E0DD) with length 0, which closes the run of fragments.
        /// </summary>
        protected void PutItemDelimiter(IDicomStreamWriter writer)
        {
            writer.PutUInt16((ushort)0xFFFE);
            writer.PutUInt16((ushort)0xE0DD);
            writer.PutUInt32(0);
        }
        public override bool CanEncode(Sequence sq)
        {
            m_Error = "Unimplemented";
            return false;
        }
        protected virtual void Encode(Sequence sequence, OData oData)
        {
            throw new ApplicationException("Unimplemented");
        }
    }

    /// <summary>
    /// Encodes pixel data frame by frame. A subclass supplies EncodeFrame for a single frame, and
    /// may use the Start and Complete hooks around the whole run.
    /// </summary>
    public abstract class DicomStreamWriterEncapsulatedFrame : DicomStreamWriterEncapsulated
    {

        /// <summary>
        /// The pixel element being encoded. It is set only while Encode runs, and EncodeFrames
        /// reads the raw frames from it.
        /// </summary>
        private OData m_Data;

        public byte FramePadChar
        {
            get { return m_FramePadChar; }
            set { m_FramePadChar = value; }
        }

        /// <summary>
        /// Default 0xFF pads a frame of odd length; it can be replaced through FramePadChar.
        /// </summary>
        private byte m_FramePadChar = 0xff;

        public DicomStreamWriterEncapsulatedFrame(string transferSyntax, Stream input)
            : base(transferSyntax, input)
        {
        }

        /// <summary>
        /// Hooks that run before any frame is encoded and after the new pixel data has been stored;
        /// both are empty by default.
        /// </summary>
        protected virtual void EncodeFramesStart(Sequence sequence) { }

        protected virtual void EncodeFramesComplete(Sequence sequence) { }

        /// <summary>
        /// Reads the image geometry from the sequence. For each frame it then reads one frame of
        /// raw bytes from m_Data, has EncodeFrame compress it and writes the result as one
        /// fragment. The output is an empty first item, one item per frame, then a delimiter.
        /// </summary>
        private void EncodeFrames(Sequence sequence, Stream outputStream)
        {
            ushort Columns;
            ushort Rows;
            int numFrames;
            int uncompressedSize;

            CImagePixelModule pixelModule = new CImagePixelModule();
            pixelModule.Read(sequence);

            int frames = 1;
            IS framesTag = (IS)sequence.FindElement(DicomTag.NumberOfFrames);
            // A missing or empty NumberOfFrames leaves frames at 1. A value TryParse cannot read
            // sets frames to 0, and the next check raises that, like any value below 1, to 1.
            if (framesTag != null && framesTag.Count > 0)
                int.TryParse(framesTag[0], out frames);
            if (frames < 1)
                frames = 1;
            // data encode method:
            Columns = pixelModule.GetFirst_Columns();
            Rows = pixelModule.GetFirst_Rows();
            ushort bitsAllocated = pixelModule.GetFirst_BitsAllocated();

            // Zero columns or rows would give an empty frame, so both throw.
            if (Columns < 1)
                throw new ApplicationException("PixelDecoderEncapsulated. Invalid DICOM Columns");
            if (Rows < 1)
                throw new ApplicationException("PixelDecoderEncapsulated. Invalid DICOM Rows");
            ushort samplesPerPixel = pixelModule.GetFirst_SamplesPerPixel();

            // Despite its name numFrames holds the pixel count of one frame. Beyond 8 bits
            // allocated, each sample takes two bytes; for 512 x 512 x 16 bits this gives 524288
            // bytes.
            numFrames = Rows * Columns;
            // For example, 8-bit RGB at 256 x 256 gives 65536 x 3 = 196608 bytes.
            uncompressedSize = numFrames * samplesPerPixel;
            if (bitsAllocated > 8)
                uncompressedSize = numFrames * samplesPerPixel * 2;

            // Reader and writer are disposed at the end of the block. The writer is made for this
            // transfer syntax and writes into outputStream.
            using (IDicomStreamReader reader = m_Data.DataReader())
            using (IDicomStreamWriter writer = DicomStreamManager.CreateWriter(this.TransferSyntax, outputStream))
            {
                // The first item has length 0, an empty Basic Offset Table, so no per-frame
                // offsets are recorded.
                PutFragmentHeader(writer, (uint)0);
                // Now create a buffer for the uncompressed data
                byte[] uncompressedData = new byte[uncompressedSize];
                // The compressed buffer leaves room for the codec's headers and for data that grows
                // when compressed, as a small or noisy frame's does.
                byte[] compressedData = new byte[uncompressedSize * 2 + 1024];
                // Both buffers are reused for every frame. Each pass reads exactly
                // uncompressedSize bytes, which is one frame.
                for (int frame = 0; frame < frames; frame++)
                {
                    uint frameCompSize = 0;
                    reader.GetByteArray(uncompressedData, 0, (uint)uncompressedData.Length);
                    // EncodeFrame must fill compressedData and report in frameCompSize how many
                    // bytes it used, and that count must fit in the buffer.
                    EncodeFrame(sequence, uncompressedData, compressedData, out frameCompSize);
                    // If needed zero pad after each compression frame
                    uint compressedSizeWithPadding = frameCompSize;
                    bool MadePad = false;
                    // Each frame of odd length gets one pad byte, so that every fragment, and so
                    // the whole run, has an even length.
                    if ((frameCompSize & 0x1) != 0)
                    {
                        compressedSizeWithPadding++;
                        MadePad = true;
                    }

                    // For example, 1001 compressed bytes give a fragment header of 1002, followed
                    // by the 1001 bytes and one FramePadChar.
                    PutFragmentHeader(writer, compressedSizeWithPadding);
                    writer.PutByteArray(compressedData, 0, frameCompSize);
                    if (MadePad)
                        writer.PutByte(FramePadChar);
                }
                // Closes the fragment run after the last frame.
                PutItemDelimiter(writer);
            }
        }


        /// <summary>
        /// Collects the encoded frames in a StreamDataCopy between CreateWriteStart and
        /// CreateWriteDone, then stores them as the element's data for this transfer syntax. m_Data
        /// must be set first because EncodeFrames reads from it, and it is cleared after SetData.
        /// The Start hook runs before any frame, and the Complete hook runs once the new data is in
        /// place.
        /// </summary>
        protected override void Encode(Sequence sequence, OData oData)
        {
            m_Data = oData;
            using (StreamDataCopy stream = new StreamDataCopy())
            {
                stream.CreateWriteStart();
                EncodeFramesStart(sequence);
                EncodeFrames(sequence, stream);
                stream.CreateWriteDone();
                m_Data.SetData(stream, this.TransferSyntax, true);
                m_Data = null;
                EncodeFramesComplete(sequence);
            }

        }

        /// <summary>
        /// Compresses one frame of uncompressedData into compressedData and returns the byte count
        /// in compressedBytes; sequence gives access to the image attributes.
        /// </summary>
        protected abstract void EncodeFrame(LorbeRio.Common.Lib.DataElement.Sequence sequence, byte[] uncompressedData, byte[] compressedData, out uint compressedBytes);

    }

    //*************************** DicomStreamWriterRLE ***************************
    public class DicomStreamWriterRLE : DicomStreamWriterLittleEndianExplicitVR
    {
        public DicomStreamWriterRLE(string transferSyntax, Stream input)
            : base(transferSyntax, input)
        {
        }

        public override bool CanEncode(Sequence sq)
        {
            m_Error = "Unimplemented";
            return false;
        }

        public override Sequence Encode(Sequence sequence)
        {
            if (CheckDecoded(sequence) == false)
                throw new ApplicationException("Sequence must be decoded before it can be encoded.");
            
            throw new ApplicationException("DicomStreamWriterRLE.Encode Unimplemented");
        }
    }
}
