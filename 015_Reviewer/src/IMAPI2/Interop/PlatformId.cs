namespace IMAPI2.Interop {
    /// <summary>
    ///Identifies the PlatformId file system extension field.
    ///</summary>
public enum PlatformId {

        /// <summary>
        ///Indicates the PlatformId was created for an x86-based computer.
        ///</summary>
        PlatformX86 = 0,

        /// <summary>
        ///Indicates the PlatformId was created for an Apple PowerPC–based computer.
        ///</summary>
        PlatformPowerPC = 1,

        /// <summary>
        ///Indicates the PlatformId was created for an Apple Mac-based computer that uses a 680x0 family microprocessor. Apple no longer ships Mac computers with 680x0 microprocessors. A 680x0 family microprocessor executes 680x0 instructions directly.
        ///</summary>
        PlatformMac = 2,

        /// <summary>
        ///Indicates the PlatformId was created for an EFI-based computer.
        ///</summary>
        PlatformEFI = 239,
    }
}
