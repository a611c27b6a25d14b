namespace IMAPI2.Interop {
using System.Runtime.InteropServices;
    using System;
    
    /// <summary>
    ///Contains the metadata for a storage, stream, or byte array object. Used by the Storage.Stat and Stream.Stat methods.
    ///</summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
public struct tagSTATSTG {
        
        /// <summary>
        /// Field order and Pack=8 mirror the native struct. Moving or dropping any field, even
        /// reserved, shifts every later offset.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
public string pwcsName;

        public uint type;

/// <summary>
/// The byte size is held as one unsigned 64-bit value in QuadPart.
/// </summary>
public _ULARGE_INTEGER cbSize;

        /// <summary>
        ///The last modification time of the storage, stream, or byte array object.
        ///</summary>
public _FILETIME mtime;

        /// <summary>
        ///The creation time of the storage, stream, or byte array object.
        ///</summary>
public _FILETIME ctime;

        /// <summary>
        ///The last access time of the storage, stream or byte array object.
        ///</summary>
public _FILETIME atime;

        public uint grfMode;

        public uint grfLocksSupported;

        /// <summary>
        ///The CLSID (class identifier) assigned to the storage object. This class identifier is assigned to the storage object, which was previously stored in the storage by using the IStorage.SetClass method.
        ///</summary>
public Guid clsid;

        public uint grfStateBits;

        public uint reserved;
}
}
