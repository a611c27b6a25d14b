namespace IMAPI2.Interop {
using System.Runtime.InteropServices;
    using System;
    
    /// <summary>
    ///The IProgressItems interface defines the collection of media format-specific progress intervals that are used to define tasks for formatting operations. Use IProgressItems.EnumProgressItems to access the objects that contain the progress items. This interface is designed to be the default collection interface for implementations designed for use with the Microsoft Visual Basic for Applications (VBA) scripting environment.
    ///</summary>
    [ComImport]
    [Guid("2C941FD7-975B-59BE-A960-9A2A262853A5")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
    public interface IProgressItems {
        
        /// <summary>
        /// DispId -4 is the standard COM enumerator id, so a foreach over this dispatch interface
        /// goes through GetEnumerator.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(((short)(65)))]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 makes the indexer the default member for dispatch callers.
        /// </summary>
        [DispId(0)]
        IProgressItem this[int Index] {
            [DispId(0)]
            get;
        }
        
        [DispId(1)]
        int Count {
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Looks an item up by block number rather than by position, unlike the indexer.
        /// </summary>
        [DispId(2)]
        IProgressItem ProgressItemFromBlock([In] uint block);
        
        [DispId(3)]
        IProgressItem ProgressItemFromDescription([In] string Description);
        
        [DispId(4)]
        IEnumProgressItems EnumProgressItems {
            [DispId(4)]
            get;
        }
    }
}
