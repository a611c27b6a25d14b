using System;

namespace LorbeRio.Common.DcmJpegAsm
{
    public class DcmJpegBase : IDisposable
    {
        public String m_OutputPhotometric = null;

        protected DcmJpegBase(){}

        /// <summary>
        /// Reads two bytes big-endian, first byte high: 0x12, 0x34 gives 0x1234. Both bytes must be
        /// readable.
        /// </summary>
        public static unsafe ushort readUint16(byte* data)
        {
            return (ushort)((*data)<<8 | *(data+1));
        }

        /// <summary>
        /// Walks the JPEG markers of a fragment up to the first start-of-frame marker and returns
        /// its sample precision (e.g. 8, 12 or 16); 0 when there is none or the markers are not
        /// well formed.
        /// </summary>
        public static unsafe int scanJpegDataForBitDepth(byte* data, uint fragmentLength)
        {
            if (data == null) return 0;
            uint offset = 0;
            while (offset + 4 < fragmentLength)
            {
                ushort marker = readUint16(data + offset);
                if (marker >= 0xffc0 && marker <= 0xffcf && marker != 0xffc4 && marker != 0xffc8 && marker != 0xffcc)
                    return data[offset + 4]; // SOFn: length, then the precision
                if (marker == 0xffd8 || marker == 0xffd9 || marker == 0xff01 || (marker >= 0xffd0 && marker <= 0xffd7))
                    offset += 2; // SOI, EOI, TEM, RSTn stand alone
                else if (marker == 0xffff)
                    offset++; // fill byte
                else if (marker > 0xffc0 && marker != 0xffda)
                    offset += 2u + readUint16(data + offset + 2); // DHT, DAC, DQT, DRI, APPn, COM ...: skip the segment
                else
                    return 0; // scan data before a frame header, or no marker
            }
            return 0;
        }

        #region IDisposable Members

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool t)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
