namespace IMAPI2.Interop {
using System.Runtime.InteropServices;
    using System;
    
    /// <summary>
    ///The IEnumProgressItems interface enumerates a collection of progress items.
    ///</summary>
    [ComImport]
    [Guid("2C941FD6-975B-59BE-A960-9A2A262853A5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumProgressItems {
        
        void Next([In] uint celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IProgressItem[] rgelt, out uint pceltFetched);
        
        void Skip([In] uint celt);
        
        void Reset();
        
        IEnumProgressItems Clone();
    }
}
