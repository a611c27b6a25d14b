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
