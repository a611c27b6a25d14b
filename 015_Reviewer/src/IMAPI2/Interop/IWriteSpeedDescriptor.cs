namespace IMAPI2.Interop {
using System.Runtime.InteropServices;
    using System;
    
    /// <summary>
    ///The IWriteSpeedDescriptor interface is implemented by classes that describe write speeds and rotational states, based on the IMAPIMediaPhysicalType format.
    ///</summary>
    [ComImport]
    [Guid("27354144-7F64-5B0F-8F00-5D77AFBE261E")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    public interface IWriteSpeedDescriptor {
        
        /// <summary>
        /// Member order sets the vtable slots of this COM interface, so keep MediaType,
        /// RotationTypeIsPureCAV and WriteSpeed in this order.
        /// </summary>
        [DispId(257)]
        IMAPI_MEDIA_PHYSICAL_TYPE MediaType {
            [DispId(257)]
            get;
        }
        
        [DispId(258)]
        bool RotationTypeIsPureCAV {
            [DispId(258)]
            get;
        }
        
        [DispId(259)]
        int WriteSpeed {
            [DispId(259)]
            get;
        }
    }
}
