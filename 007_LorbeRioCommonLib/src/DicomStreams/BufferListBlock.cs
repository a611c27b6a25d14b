/*
 * Holds a byte array plus three indexes: where the live data starts, the next write position, and
 * the last usable index. Length and FreeSpace are both derived from these indexes. CopyTo compacts
 * the live region into a new array of exactly that size, starting at zero. Dump prints the live
 * region as hex lines, each followed by a character column.
 */
using System;
using System.Text;
using LorbeRio.Logger;


namespace LorbeRio.Common.Lib.DicomStreams
{
    /// <summary>A block of buffer data that will be put in a BufferList</summary>
    public class BufferListBlock
    {
        private uint m_StartIndex;
        private uint m_EndIndex;
        private uint m_MaxIndex;
        private byte[] m_Data;


        /// <summary>Start of Block</summary>
        public uint StartIndex
        {
            get { return m_StartIndex; }
            set { m_StartIndex = value; }
        }


        /// <summary>'next' write position</summary>
        public uint EndIndex
        {
            get { return m_EndIndex; }
            set { m_EndIndex = value; }
        }


        /// <summary>Maximum valid index</summary>
        public uint MaxIndex
        {
            get { return m_MaxIndex; }
            set { m_MaxIndex = value; }
        }


        /// <summary>Data buffer of this block</summary>
        public byte[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }


        /// <summary>Length of data</summary>
        public uint Length
        {
            // Unsigned subtraction: if EndIndex were below StartIndex this would wrap to a huge
            // value rather than go negative.
            get { return m_EndIndex - m_StartIndex; }
        }


        /// <summary>Space available at end of block</summary>
        public uint FreeSpace
        {
            // Same unsigned rule: MaxIndex must be at least EndIndex, or the result wraps.
            get { return m_MaxIndex - m_EndIndex; }
        }


        /// <summary>Create a blockInstance of memory</summary>
        public BufferListBlock(byte[] data, uint start, uint end, uint max)
        {
            m_StartIndex = start;
            m_EndIndex = end;
            m_MaxIndex = max;
            Data = data;
        }


        /// <summary>Copy contents of this to other block</summary>
        public BufferListBlock CopyTo(BufferListBlock to)
        {
            // The copy is compacted: a source with start 10 and end 30 gives a target with start
            // 0, end 20 and max 20, so the copy has no free space.
            to.m_StartIndex = 0;
            to.m_EndIndex = m_EndIndex - m_StartIndex;
            to.m_MaxIndex = to.m_EndIndex;
            byte[] newData = new byte[to.m_EndIndex];
            to.Data = newData;
            for (int i = 0 ; i < to.m_EndIndex ; i++)
            {
                // Copies byte by byte from the source's start offset, so bytes before StartIndex
                // are not carried over.
                to.m_Data[i] = m_Data[m_StartIndex + i];
            }
            return to;
        }

        /// <summary>Copy this to new object</summary>
        public BufferListBlock Copy()
        {
            // A placeholder block with null data is enough, because CopyTo overwrites every field
            // and allocates the array.
            return CopyTo(new BufferListBlock(null, 0, 0, 0));
        }

        /// <summary>Dump Contents</summary>
        public string Dump(string margin)
        {
            try
            {
				StringBuilder buffer = new StringBuilder();
				// The offset printed at the start of each line is an index into Data, beginning at
				// StartIndex rather than at zero.
				uint fileOffset = m_StartIndex;
				uint nLength = m_EndIndex - m_StartIndex;
				while (nLength > 0)
                {
                    buffer.Append(margin + fileOffset.ToString("x4")); // Start Message line with file offset
                    string charBuf = "";
                    long bytesToProcess = 16;
                    // Each line takes up to 16 bytes and the last line takes the rest, so 20 bytes
                    // give one line of 16 and one of 4.
                    if (bytesToProcess > nLength) bytesToProcess = nLength;
                    int nData = (int) bytesToProcess;
                    while (nData-- > 0)
                    {
                        buffer.Append(" ");
                        byte nValue = m_Data[fileOffset];
                        buffer.Append(nValue.ToString("x2"));
                        // Only bytes 32 through 124 appear as characters; every other byte is
                        // shown as '~'.
                        if (nValue >= 32 && nValue <= 124)
                        {
                            charBuf += (char) nValue;
                        }
                        else
                        {
                            charBuf += "~";
                        }
                        fileOffset++;
                    }
                    nLength -= (uint) bytesToProcess;
                    // A short last line is padded with three spaces per missing byte, keeping its
                    // character column aligned with full lines.
                    for (; bytesToProcess < 16; bytesToProcess++)
                    {
                        buffer.Append("   ");
                    }
                    buffer.Append(" ");
                    buffer.Append(charBuf);
                    buffer.Append("\r\n");
                }
                return buffer.ToString();
            }
            catch (Exception exp)
            {
                // Failures are logged and a marker string is returned, so Dump does not throw.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, exp);
                }
                return "*** Dump Error ***";
            }
        }
    }
}
