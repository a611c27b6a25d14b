namespace IMAPI2.Interop {
using System.Runtime.InteropServices;
    using System;
    
    /// <summary>
    ///The IProgressItem interface describes one progress interval (a range of blocks) of a formatting operation.
    ///</summary>
    [ComImport]
    [Guid("2C941FD5-975B-59BE-A960-9A2A262853A5")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
    public interface IProgressItem {
        
        [DispId(1)]
        string Description {
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        uint FirstBlock {
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        uint LastBlock {
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        uint BlockCount {
            [DispId(4)]
            get;
        }
    }
}
