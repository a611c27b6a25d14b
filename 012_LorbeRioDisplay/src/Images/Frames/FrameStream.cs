/*
 * A write-only stream that copies written bytes straight into a frame map's memory at a running
 * offset. Each Write continues where the last one ended. Read, Seek, Length and Position throw,
 * while Flush and SetLength do nothing. Subclasses can override WriteToFrame to convert the data
 * as it is written.
 */
using System;
using System.IO;

namespace LorbeRio.Display.Images.Frames
{
    public class FrameStream : Stream
    {
        private const long MaxMapping = (128 * 1024);
        protected FrameMap m_FrameMap;
        /// <summary>
        /// Byte offset into the frame map where the next write lands; it only grows.
        /// </summary>
        protected int m_MapOffset;

        public override bool CanRead
        {
            get { return (false); }
        }

        public override bool CanSeek
        {
            get { return (false); }
        }

        public override bool CanWrite
        {
            get { return (true); }
        }

        public override long Length
        {
            get { throw new ApplicationException("Unimplemented"); }
        }

        public override long Position
        {
            get { throw new ApplicationException("Unimplemented"); }
            set { throw new ApplicationException("Unimplemented"); }
        }

        /// <summary>
        /// Nothing is buffered, since every write goes directly into the frame memory.
        /// </summary>
        public override void Flush()
        {
            return;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new ApplicationException("Unimplemented");
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            WriteToFrame(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new ApplicationException("Unimplemented");
        }

        public override void SetLength(long value)
        {
            return;
        }

        public FrameStream(FrameMap map)
        {
            m_FrameMap = map;
        }

        protected virtual unsafe void WriteToFrame(byte[] buffer, int offset, int count)
        {
            // Pinning buffer[0] fails on an empty array, even when count is zero.
            fixed (byte* bp = &buffer[0])
            {
                byte* buf = bp + offset;
                // Room left in the frame; when it is used up, the write throws instead of copying.
                int chunkSize = (int) (m_FrameMap.CurrentLength - m_MapOffset);
                if (chunkSize <= 0)
                {
                    throw new ApplicationException("Frame buffer underrun");
                }
                // Copies at most the remaining room: with 100 bytes left and count 300, 100 bytes
                // are copied, the offset reaches the end, and the next write throws.
                if (chunkSize > count)
                    chunkSize = count;
                byte* ptr = m_FrameMap.Data + m_MapOffset;
                // Update immediately for next call
                count -= chunkSize;
                m_MapOffset += chunkSize;
                while (chunkSize-- > 0)
                    *ptr++ = *buf++;
                return;
            }
        }
    }
}
