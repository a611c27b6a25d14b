using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace LorbeRio.Common.CLib
{
    /// <summary>
    /// Start types that SetStartupMode writes through ChangeServiceConfigW (SERVICE_BOOT_START to
    /// SERVICE_DISABLED).
    /// </summary>
    public enum ServiceStartTypes : uint
    {
        Boot = 0,
        System = 1,
        Automatic = 2,
        Manual = 3,
        Disabled = 4
    }

    /// <summary>
    /// Opaque handle of the service control manager or of a service; only pointers to it are used.
    /// </summary>
    internal struct SC_HANDLE__
    {
        private int unused;
    }

    /// <summary>
    /// SERVICE_STATUS_PROCESS as QueryServiceStatusEx fills it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct _SERVICE_STATUS_PROCESS
    {
        public uint dwServiceType;
        public uint dwCurrentState;
        public uint dwControlsAccepted;
        public uint dwWin32ExitCode;
        public uint dwServiceSpecificExitCode;
        public uint dwCheckPoint;
        public uint dwWaitHint;
        public uint dwProcessId;
        public uint dwServiceFlags;
    }

    /// <summary>
    /// The handles that Service opens through advapi32, and the status helpers over them.
    /// </summary>
    public partial class Service
    {
        private const uint SC_MANAGER_ALL_ACCESS = 0xF003F;
        private const uint SERVICE_CONTROL_STOP = 1;
        private const int SC_STATUS_PROCESS_INFO = 0;
        private const int MaxServiceNameLength = 257;
        private const int ShutdownTimeout = 30000;

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern unsafe SC_HANDLE__* OpenSCManagerW(char* lpMachineName, char* lpDatabaseName, uint dwDesiredAccess);

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern unsafe SC_HANDLE__* OpenServiceW(SC_HANDLE__* hSCManager, char* lpServiceName, uint dwDesiredAccess);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern unsafe int QueryServiceStatusEx(SC_HANDLE__* hService, int InfoLevel, byte* lpBuffer, uint cbBufSize, uint* pcbBytesNeeded);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern unsafe int ControlService(SC_HANDLE__* hService, uint dwControl, uint* lpServiceStatus);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe void* calloc(UIntPtr num, UIntPtr size);

        /// <summary>
        /// Opens the local service control manager once; later calls reuse the handle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool LoadManager()
        {
            if (null != m_HSCManager)
            {
                return true;
            }
            m_HSCManager = OpenSCManagerW(null, null, SC_MANAGER_ALL_ACCESS);
            if (null == m_HSCManager)
            {
                m_LastError = string.Format("OpenSCManager failed. LastError {0}", FormatLastError());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the service with the given access rights once; a handle that is already open is
        /// kept, whatever rights it was opened with.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool LoadService(int rights)
        {
            if (null != m_HService)
            {
                return true;
            }
            char* serviceName = stackalloc char[MaxServiceNameLength];
            GetChars(m_ServiceName, serviceName, MaxServiceNameLength);
            m_HService = OpenServiceW(m_HSCManager, serviceName, (uint)rights);
            if (null == m_HService)
            {
                m_LastError = string.Format("OpenService {0} failed. LastError {1}", m_ServiceName, FormatLastError());
                return false;
            }
            return true;
        }

        /// <summary>
        /// The caller releases the block with free. It is zeroed first, so a failed query reads as
        /// state 0, neither starting nor running.
        /// </summary>
        private unsafe _SERVICE_STATUS_PROCESS* GetServiceProcessInfo()
        {
            uint bytesNeeded;
            uint size = (uint)sizeof(_SERVICE_STATUS_PROCESS);
            _SERVICE_STATUS_PROCESS* info = (_SERVICE_STATUS_PROCESS*)calloc((UIntPtr)1, (UIntPtr)size);
            if (0 == QueryServiceStatusEx(m_HService, SC_STATUS_PROCESS_INFO, (byte*)info, size, &bytesNeeded))
            {
                m_LastError = string.Format("QueryServiceStatusEx failed. LastError {0}", FormatLastError());
            }
            return info;
        }

        private static string FormatLastError()
        {
            int error = Marshal.GetLastWin32Error();
            return string.Format("{0} ({1})", error, new Win32Exception(error).Message);
        }

        /// <summary>
        /// Asks the service to stop, then waits for its process; a process still there after the
        /// wait is killed.
        /// </summary>
        public unsafe void Shutdown()
        {
            if (!LoadManager() || !LoadService(983551))
            {
                return;
            }
            uint* serviceStatus = stackalloc uint[7];
            ControlService(m_HService, SERVICE_CONTROL_STOP, serviceStatus);
            if (!WaitForProcess(m_ProcessName, ShutdownTimeout))
            {
                KillProcess(m_ProcessName, ShutdownTimeout);
            }
        }
    }
}
