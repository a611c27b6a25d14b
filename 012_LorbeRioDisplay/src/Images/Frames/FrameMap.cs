/*
 * Maps a window of a Windows file-mapping object into memory and exposes a byte pointer to a
 * requested offset inside it. The static constructor reads the allocation granularity once with
 * GetSystemInfo. Map rounds the offset down to that granularity, maps the extra leading bytes, and
 * moves Data forward past them. Each Map unmaps any earlier view first, so only one view is live
 * and earlier Data pointers stop being valid. Dispose and the finalizer unmap the view; the
 * mapping handle passed in is never closed here.
 */
using System;
using System.Runtime.InteropServices;

namespace LorbeRio.Display.Images.Frames
{
    public class FrameMap : IDisposable
    {

        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool UnmapViewOfFile(IntPtr map);

        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, myenumFileMap dwDesiredAccess, Int32 dwFileOffsetHigh, Int32 dwFileOffsetLow, Int32 dwNumberOfBytesToMap);
        /// <summary>
        /// Access flags passed to MapViewOfFile; Map always asks for all access.
        /// </summary>
        protected enum myenumFileMap
        {
            FILE_MAP_READ = 4,
            FILE_MAP_WRITE = 2,
            FILE_MAP_COPY = 1,
            FILE_MAP_ALL_ACCESS = 0xF001F,
        }

        [DllImport("Kernel32.dll")]
        public static extern void GetSystemInfo(ref SYSTEM_INFO SystemInfo);

        private IntPtr m_FileMapping;
        /// <summary>
        /// -1 marks that no view is mapped; Map and Dispose test it before unmapping.
        /// </summary>
        private IntPtr m_View = new IntPtr(-1);
        /// <summary>
        /// Points inside m_View, past the rounding remainder; valid only until the next Map or
        /// Dispose.
        /// </summary>
        private unsafe byte* m_Data;
        public unsafe byte* Data
        {
            get { return m_Data; }
        }

        /// <summary>
        /// Holds the offset the caller asked for, not the rounded one actually mapped.
        /// </summary>
        private long m_CurrentOffset;
        public long CurrentOffset
        {
            get { return m_CurrentOffset; }
        }

        private long m_CurrentLength;
        public long CurrentLength
        {
            get { return m_CurrentLength; }
        }

        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern Int32 GetLastError();


        public FrameMap(IntPtr fileMapping)
        {
            this.m_FileMapping = fileMapping;
        }

        /// <summary>
        /// Unmaps a view that was never disposed.
        /// </summary>
        ~FrameMap()
        {
            this.Dispose();
        }

        public void Dispose()
        {
            if (m_View != new IntPtr(-1))
            {
                UnmapViewOfFile(m_View);
                m_View = new IntPtr(-1);
            }
            GC.SuppressFinalize(this);
        }

        public unsafe void Map(long offset, uint length)
        {
            // With a granularity of 65536 and offset 200000, the remainder is 3392, the view
            // starts at 196608, and 3392 extra bytes are mapped ahead of the data.
            int flooredOffsetValue = (int)(offset % s_AllocationGranularity);
            long flooredOffset = offset - flooredOffsetValue;
            Int32 mapLength = (Int32)(length + flooredOffsetValue);

            if (m_View != new IntPtr(-1))
            {
                UnmapViewOfFile(m_View);
                m_View = new IntPtr(-1);
            }
            // The 64-bit start offset is split into its high and low 32-bit halves.
            this.m_View = MapViewOfFile(this.m_FileMapping, myenumFileMap.FILE_MAP_ALL_ACCESS,
                (Int32)(flooredOffset >> 32), (Int32)(flooredOffset & 0xFFFFFFFF), (Int32)(mapLength));
            // A zero return means the mapping failed; the Win32 error code is reported in hex.
            if (m_View == IntPtr.Zero)
            {
                Int32 errorCode = GetLastError();
                throw new ApplicationException(string.Format("MapViewOfFile failed. Error 0x{0}",
                                                      errorCode.ToString("X")));
            }
            // Skips the leading bytes that the rounding added, so Data points at the requested
            // offset.
            m_Data = (byte*)(m_View.ToPointer()) + flooredOffsetValue;
            m_CurrentOffset = offset;
            m_CurrentLength = length;
        }
        /// <summary>
        /// Filled once by the static constructor before any Map call uses it.
        /// </summary>
        private static uint s_AllocationGranularity;
        static FrameMap()
        {
            SYSTEM_INFO sysInfo = new SYSTEM_INFO();

            GetSystemInfo(ref sysInfo);
            s_AllocationGranularity = sysInfo.dwAllocationGranularity;
        }
        public enum PROCESSOR_ARCHITECTURE : ushort
        {
            Intel = 0,
            MIPS = 1,
            Alpha = 2,
            PPC = 3,
            SHX = 4,
            ARM = 5,
            IA64 = 6,
            Alpha64 = 7,
            Unknown = 0xFFFF
        }
        public enum PROCESSOR_TYPE : UInt32
        {
            INTEL_386 = 386,
            INTEL_486 = 486,
            INTEL_PENTIUM = 586,
            INTEL_PENTIUMII = 686,
            MIPS_R4000 = 4000,
            ALPHA_21064 = 21064,
            PPC_403 = 403,
            PPC_601 = 601,
            PPC_603 = 603,
            PPC_604 = 604,
            PPC_620 = 620,
            HITACHI_SH3 = 10003,
            HITACHI_SH3E = 10004,
            HITACHI_SH4 = 10005,
            MOTOROLA_821 = 821,
            SHx_SH3 = 103,
            SHx_SH4 = 104,
            STRONGARM = 2577,
            ARM720 = 1824,
            ARM820 = 2080,
            ARM920 = 2336,
            ARM_7TDMI = 70001
        }
        /// <summary>
        /// Fields follow the Win32 SYSTEM_INFO layout in order so GetSystemInfo can fill them; only
        /// dwAllocationGranularity is read here.
        /// </summary>
        public struct SYSTEM_INFO
        {
            public PROCESSOR_ARCHITECTURE wProcessorArchitecture;
            public ushort wReserved;
            public uint dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public PROCESSOR_TYPE dwProcessorType;
            public uint dwAllocationGranularity;
            public ushort wProcessorLevel;
            public ushort wProcessorRevision;
        }

    }
}
