namespace IMAPI2.Interop {
using System.Runtime.InteropServices;
    
    /// <summary>
    ///Contains information about a connected external connection. Used by the IEnumConnections interface.
    ///</summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
public struct tagCONNECTDATA {
        
        /// <summary>
        /// Marshalled as a raw IUnknown pointer, not as a dispatch or variant object.
        /// </summary>
        [MarshalAs(UnmanagedType.IUnknown)]
public object pUnk;

        public uint dwCookie;
}
}
