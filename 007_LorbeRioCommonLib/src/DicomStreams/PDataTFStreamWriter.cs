/*
 * Turns bytes written to it into P-DATA-TF PDUs on an underlying DICOM writer, each carrying at
 * most one buffer's worth of data. Write and PutStream collect data in a fixed buffer sized from
 * the maximum PDV length. A full buffer is sent when more data needs room, while large Write calls
 * send full-sized chunks straight from the caller's array. Flush sends whatever is buffered, and
 * FlushLast sends it marked as the last fragment, so callers write a message and then end it with
 * FlushLast. Reading, seeking and length queries throw.
 */
using System;
using System.IO;

using LorbeRio.Common.Lib.PDU;

namespace LorbeRio.Common.Lib.DicomStreams
{
    /// <summary>
    /// Write-only stream that sends its data as P-DATA-TF PDUs.
    /// </summary>
    public class PDataTFStreamWriter : Stream, IPutStreamable
    {
        /// <summary>
        /// Bytes of each PDV that the payload cannot use; the payload buffer is maxPDVLength minus
        /// this.
        /// </summary>
        const int HeaderLength = 6;
        private byte[] m_Buffer = null;
        private int m_BufferIndex = 0;

        private IDicomStreamWriter m_OutputStream = null;
        private byte m_PresentationContext = 0;
        private int m_MaxPDVLength;
        private bool m_Command = true;
        private Stream m_DumpStream = null;
        private bool m_Last = false;

        public override bool CanRead
        {
            get
            {
                return false;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return true;
            }
        }

        public override long Length
        {
            get
            {
                throw new System.ApplicationException("Unimplemented");
            }
        }

        public override long Position
        {
            get
            {
                throw new System.ApplicationException("Unimplemented");
            }

            set
            {
                throw new System.ApplicationException("Unimplemented");
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new System.ApplicationException("Unimplemented");
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new System.ApplicationException("Unimplemented");
        }

        public override void SetLength(long value)
        {
            throw new System.ApplicationException("Unimplemented");
        }

        public System.IO.Stream DumpStream
        {
            get
            {
                return m_DumpStream;
            }

            set
            {
                m_DumpStream = value;
            }
        }

        public bool Last
        {
            get
            {
                return m_Last;
            }

            set
            {
                m_Last = value;
            }
        }

        public PDataTFStreamWriter(IDicomStreamWriter outputStream, int maxPDVLength, byte presentationContext, bool command)
        {
            m_OutputStream = outputStream;
            m_MaxPDVLength = maxPDVLength;
            m_PresentationContext = presentationContext;
            m_Command = command;
            // With maxPDVLength 16384 each PDU carries at most 16378 payload bytes; a maxPDVLength
            // of 6 or less gives an empty or invalid buffer.
            m_Buffer = new byte[maxPDVLength - HeaderLength];
            m_BufferIndex = 0;
        }

        // Copy alot of data from buffer, taking into account PDU sizes
        private void CopyData(Byte[] buffer, ref int offset, ref int count)
        {
            // A full buffer is only sent when more bytes need room, so data that fills it exactly
            // stays buffered until the next write or a flush.
            FlushIfFull();

            int c = m_Buffer.Length - m_BufferIndex;

            if (c > count)
                c = count;
            Buffer.BlockCopy(buffer, offset, m_Buffer, m_BufferIndex, c);
            offset = offset + c;
            m_BufferIndex += c;
            count = count - c;
        }

        private void CopyData(System.IO.Stream s, ref long len)
        {
            FlushIfFull();

            int c = m_Buffer.Length - m_BufferIndex;
            if (c > len)
                c = (int)len;
            int n = s.Read(m_Buffer, m_BufferIndex, c);
            // A source that ends before len bytes have been read throws EndOfStreamException
            // rather than looping forever.
            if (n <= 0)
                throw new EndOfStreamException();
            m_BufferIndex += n;
            len = len - n;
        }

        public void PutStream(Stream data, long len)
        {
            while( len > 0 )
            {
                // Data from the stream is buffered in pieces of at most the free space, and full
                // buffers are sent as the loop goes on.
                CopyData(data, ref len);
            }
        }


        // Main write routine
        public override void Write(Byte[] buffer, int offset, int count)
        {
            // Buffered bytes are completed first so that data keeps its order. For example, with a
            // 100-byte buffer holding 30 bytes, a 250-byte write tops it up with 70 and sends it,
            // sends 100 directly, and buffers the last 80.
            if (m_BufferIndex > 0)
            {
                // Some left over from first write
                CopyData(buffer, ref offset, ref count);
                FlushIfFull();
            }

            while (count >= m_Buffer.Length)
            {
                // We can write chunks without copying into buffer anymore
                int t = count;
                if (t > m_Buffer.Length)
                    t = m_Buffer.Length;
                WritePDataPDU(buffer, offset, t);
                offset += t;
                count -= t;
            }

            if (count > 0)
            {
                // Wasn't the full length, copy this into the buffer for later
                CopyData(buffer, ref offset, ref count);
            }
        }

        private void WritePDataPDU(Byte[] buffer, int start, int length)
        {
            byte pdvStatus = 0x00;

            // In the message control header, bit 0 marks a command rather than a data set and bit
            // 1 marks the last fragment.
            if (m_Command)
                pdvStatus |= 0x01;
            if (m_Last)
                pdvStatus |= 0x02;

            // The dump stream gets a copy of every payload byte before it is wrapped in a PDU.
            if (m_DumpStream != null)
                m_DumpStream.Write(buffer, start, length);

            PDataTF p = new PDataTF("WritePDataPDU");
            p.SetData(buffer, start, length, pdvStatus, m_PresentationContext, m_OutputStream.TransferSyntax);
            p.Write(m_OutputStream);
        }

        // Flush next PDU if buffer full
        private void FlushIfFull()
        {
            if (m_BufferIndex >= m_Buffer.Length)
            {
                WritePDataPDU(m_Buffer, 0, m_BufferIndex);
                m_BufferIndex = 0;
            }
        }

        // Flush what is left (i.e. not aligned to m_MaxPDVLength)
        private void FlushPDU()
        {
            WritePDataPDU(m_Buffer, 0, m_BufferIndex);
            m_BufferIndex = 0;
        }

        public override void Flush()
        {
            if (m_BufferIndex > 0)
            {
                // An empty buffer sends no PDU here, but the underlying writer is flushed either
                // way.
                FlushPDU();
            }
            m_OutputStream.Flush();
        }

        public void FlushLast()
        {
            // The buffer is sent even when empty, so a zero-length PDV can carry the last-fragment
            // flag; resetting the flag afterwards keeps later PDUs from being marked last, and the
            // underlying writer is not flushed here.
            m_Last = true;
            FlushPDU();
            m_Last = false;
        }
    }
}
