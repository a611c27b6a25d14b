/*
 * Allocates an unmanaged RLE codec parameter block on construction and releases resources through
 * the dispose pattern.
 */
using System;
using System.Runtime.InteropServices;

namespace LorbeRio.Common.DcmJpegAsm
{
    public unsafe partial class DecompressRLE : IDisposable
    {
        protected DcmRLECodecParameter* m_DJCodecParameter = null;

        protected bool m_PlanarData = true;

        public DecompressRLE()
        {
            // Unmanaged memory is not collected by the garbage collector, so it must be freed
            // explicitly.
            DcmRLECodecParameter* parameter = (DcmRLECodecParameter*)Marshal.AllocHGlobal(16);
            try
            {
                *parameter = new DcmRLECodecParameter(false, false, 0u, true, false, false);
            }
            catch
            {
                // On failure the block is freed and the exception rethrown, so nothing leaks.
                Marshal.FreeHGlobal((IntPtr)parameter);
                throw;
            }
            // Assigned only after the write succeeds.
            m_DJCodecParameter = parameter;
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime that no finalizer call is needed once explicit cleanup has run.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
