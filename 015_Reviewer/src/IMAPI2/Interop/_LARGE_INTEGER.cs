namespace IMAPI2.Interop {
using System.Runtime.InteropServices;
    
    /// <summary>
    ///An 8-byte signed value available on all platforms.
    ///</summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
public struct _LARGE_INTEGER {
        
        /// <summary>
        /// Only QuadPart is declared, so both halves are read together as one long.
        /// </summary>
        public long QuadPart;
    }
}
