/*
 * Formats a byte array as a hex dump in which each line shows an address, up to ValsPerLine bytes
 * in hex, and the same bytes as characters. Dump starts at StartIndex and stops after Lines times
 * ValsPerLine bytes or at the end of the data. Addresses print as index plus Offset, so a slice of
 * a larger buffer can show its original positions.
 */
using System.Text;

namespace LorbeRio.Common.Lib.Misc
{
    public class ByteDump
    {
        #region Private Members

        private byte[] m_Data;
        private string m_Margin = "";
        private int m_Lines = 4;
        private int m_ValsPerLine = 16;
        private int m_Offset;
        private int m_StartIndex;
        #endregion Private Members

        #region Public Properties
        public string Margin
        {
            get { return m_Margin; }
            set { m_Margin = value; }
        }

        public int Lines
        {
            get { return m_Lines; }
            set { m_Lines = value; }
        }

        public int ValsPerLine
        {
            get { return m_ValsPerLine; }
            set { m_ValsPerLine = value; }
        }

        public int Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        public int StartIndex
        {
            get { return m_StartIndex; }
            set { m_StartIndex = value; }
        }

        #endregion Public Properites

        #region Constructor and Destructors
        public ByteDump(byte[] data)
        {
            m_Data = data;
        }

        #endregion Constructor and Destructors

        #region Public Methods

        public string Dump()
        {
            StringBuilder sb = new StringBuilder();
            // With the defaults of 4 lines of 16, at most 64 bytes are shown; 20 bytes from index
            // 0 give one full line and one line of 4. A StartIndex past the end gives a negative
            // count and an empty result.
            int bytesToDisplay = m_Data.Length - m_StartIndex;    // Total number of bytes to display
            if (bytesToDisplay > (m_Lines * m_ValsPerLine))
                bytesToDisplay = (m_Lines * m_ValsPerLine);

            int idx = m_StartIndex;							// Current index used for the data array
            while (bytesToDisplay > 0)	// Continue while not through all requested
            {
                int adr = idx + m_Offset;
                sb.Append(m_Margin + adr.ToString("x04") + ". ");
                string stringval = "";
                long bpl = m_ValsPerLine;
                if (bpl > bytesToDisplay)
                    bpl = bytesToDisplay;
                int ix = (int)bpl;	// Number bytes for this line
                while (ix-- > 0)
                {
                    byte uch = m_Data[idx++];		// Get next value
                    sb.Append(uch.ToString("X02"));
                    sb.Append(" ");
                    // Bytes from 32 through '|' (124) print as themselves; every other byte prints
                    // as '~'.
                    if (uch >= 32 && uch <= (byte)'|')
                        stringval = stringval + (char)uch;
                    else
                        stringval = stringval + "~";
                }
                bytesToDisplay -= (int)(bpl);			// Deduct bytes written on this line

                // Short lines are padded with three spaces per missing byte, up to 16 columns, so
                // the character column lines up.
                for (; bpl < 16; bpl++)
                {
                    sb.Append("   ");					// Fill out the line
                }
                sb.Append(" ");
                sb.Append(stringval);
                sb.Append("\r\n");
            }
            return sb.ToString();
        }
        #endregion Public Methods
    }
} //namespace LorbeRio.Common.Lib.Misc
