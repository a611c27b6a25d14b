namespace IMAPI2.Interop {
using System.Runtime.InteropServices;
    
    /// <summary>
    ///The FILETIME structure is a 64-bit value that represents the number of 100-nanosecond intervals that have  elapsed since January 1, 1601, Coordinated Universal Time (UTC). The system records file time as time stamps that denote such time values for file creation, file access, and file write operations.
    ///</summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
public struct _FILETIME {

        /// <summary>
        /// The low half comes first. The value is ((ulong)dwHighDateTime &lt;&lt; 32) |
        /// dwLowDateTime, so high 1 and low 0 give 4294967296.
        /// </summary>
        public uint dwLowDateTime;

        public uint dwHighDateTime;
    }
}
