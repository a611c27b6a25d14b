namespace IMAPI2.Interop {
using System.Runtime.InteropServices;
    
    /// <summary>
    ///An 8-byte unsigned value available on all platforms.
    ///</summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
public struct _ULARGE_INTEGER {
        
        /// <summary>
        /// A single unsigned 64-bit field, so values above long.MaxValue stay positive.
        /// </summary>
        public ulong QuadPart;
    }
}
