/*
 * Wraps one Windows service for starting it, changing its start type, checking whether it runs and
 * removing it, and adds static helpers that kill or wait for processes by name. The public service
 * operations first call LoadManager and then LoadService with an access-rights value, and act
 * through the handles those calls leave in m_HSCManager and m_HService. The handles persist across
 * calls on the same instance until RemoveService reopens the service handle or Dispose closes
 * both. Failure is reported by a false result or an ApplicationException, and only SetStartupMode
 * writes a message into m_LastError.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace LorbeRio.Common.CLib
{
    public partial class Service : IDisposable
    {
        /// <summary>
        /// Starts empty and is set only by SetStartupMode here, so GetLastError returns an empty
        /// string after any other failure.
        /// </summary>
        private string m_LastError;

        private string m_ServiceName;
        private string m_DisplayName;
        private string m_ProcessName;
        /// <summary>
        /// Both handles start as null, and the close methods reset them to null, so a null value
        /// means there is nothing to close.
        /// </summary>
        private unsafe SC_HANDLE__* m_HSCManager;
        private unsafe SC_HANDLE__* m_HService;

        private const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;
        /// <summary>
        /// IsServiceRunning counts both this pending state and the running state as running.
        /// </summary>
        private const uint SERVICE_START_PENDING = 2;
        private const uint SERVICE_RUNNING = 4;

        [DllImport("kernel32.dll")]
        private static extern unsafe int TerminateProcess(void* hProcess, uint uExitCode);

        [DllImport("advapi32.dll")]
        private static extern unsafe int CloseServiceHandle(SC_HANDLE__* hSCObject);

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern unsafe int StartServiceW(SC_HANDLE__* hService, uint dwNumServiceArgs, char** lpServiceArgVectors);

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern unsafe int ChangeServiceConfigW(SC_HANDLE__* hService, uint dwServiceType, uint dwStartType, uint dwErrorControl, char* lpBinaryPathName, char* lpLoadOrderGroup, uint* lpdwTagId, char* lpDependencies, char* lpServiceStartName, char* lpPassword, char* lpDisplayName);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern unsafe int DeleteService(SC_HANDLE__* hService);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe void free(void* memblock);

    [return: MarshalAs(UnmanagedType.U1)]
    private unsafe bool Load(int rights)
    {
        // Returns true only when both the manager and the service open; the service is opened with
        // the given rights.
        if(!LoadManager())
        {
            return false;
        }
        if( LoadService(rights) )
        {
          return true;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool KillProcess(string processName, int waitToStopTimeout)
    {
        // Every matching process is attempted even after one fails, and an empty match list
        // returns true.
        int i;
	    bool allExited;
        Process[] processList = Process.GetProcessesByName(processName);
        int length = processList.Length;
        allExited = true;
	      i = 0;
	      if(0 < length)
	      {
	          do
	          {
              	if(!KillProcess(processList[i], waitToStopTimeout))
	              {	
		              allExited = false;
	              }
	              i = i + 1;
	          } while(i < length);
	      }
        return allExited;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private static unsafe bool KillProcess(Process p, int waitToStopTimeout)
    {
        // Kill is tried first; if the process has not exited within the timeout, TerminateProcess
        // forces it with exit code 1 and the wait repeats. With a 5000 ms timeout the call can
        // block for up to 10 s.
        bool exited = true;
        p.Kill();
        if(  p.WaitForExit(waitToStopTimeout) == exited )
        {
            return true;
        }
        Console.WriteLine("Service::KillProcess. Process {0} did not exit within timeout period", p.ProcessName);
        TerminateProcess( (void*)p.Handle, 1 );
        if( p.WaitForExit(waitToStopTimeout) == exited  )
        {
            return true;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool WaitForProcess(string processName, int waitToStopTimeout)
    {
        int i;
	    bool allExited;
        bool exited = true;
        Process[] processList = Process.GetProcessesByName(processName);
        int length = processList.Length;
        allExited = true;
	      i = 0;
	      if(0 < length)
	      {
	          do
	          {
              	// The waits run one after another, so the total can reach the count times the
              	// timeout: three processes at 1000 ms can block for up to 3 s.
              	if(processList[i].WaitForExit(waitToStopTimeout) != exited )
	              {	
		              allExited = false;
	              }
	              i = i + 1;
	          } while(i < length);
	      }
        return allExited;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private static bool WaitForProcess(Process p, int waitToStopTimeout)
    {
        bool exited = true;
        return p.WaitForExit(waitToStopTimeout) == exited;
    }

    private unsafe void CloseService()
    {
        SC_HANDLE__* hService;
        hService = m_HService;
        if( null != hService)
        {
            CloseServiceHandle(hService);
            m_HService = null;
        }
    }

    private unsafe void CloseManager()
    {
        SC_HANDLE__* hSCManager;
        hSCManager = m_HSCManager;
        if(null != hSCManager)
        {
            CloseServiceHandle(hSCManager);
            m_HSCManager = null;
        }
    }

    private unsafe void GetChars(string s, char* buffer, int  bufferLength)
    {
        // One slot is reserved for the terminating zero. With a buffer length of 10 and a
        // 20-character string, 9 characters are copied and index 9 gets the terminator; a
        // 3-character string fills indexes 0 to 2 and puts the terminator at 3.
        bufferLength = bufferLength - 1;
        if(bufferLength > s.Length)
        {
            bufferLength = s.Length;
        }
	      int i = 0;
	      if(0 < bufferLength)
	      {
	          do
	          {
        	    buffer[i] = (char) (sbyte) s[i];	      
              i = i + 1;
	          } while(i < bufferLength);
	      }
	      buffer[i] = '\x0000';
        return;
    }

    /// <summary>
    /// The display name defaults to the service name.
    /// </summary>
    public unsafe Service(string serviceName, string processName)
    {
        m_LastError = "";
        m_ServiceName = serviceName;
        m_DisplayName = serviceName;
        m_ProcessName = processName;
        m_HSCManager = (SC_HANDLE__* ) 0;
        m_HService = (SC_HANDLE__* )0;
    }

    public unsafe Service(string serviceName, string displayName, string processName) 
    {
        m_LastError = "";
        m_ServiceName = serviceName;
        m_DisplayName = displayName;
        m_ProcessName = processName;
        m_HSCManager = (SC_HANDLE__* ) 0;
        m_HService = (SC_HANDLE__* )0;
    }

    private unsafe void di()
    {
        SC_HANDLE__* ptrToHandle;
        SC_HANDLE__* ptrToHandle2;
        // The service handle is closed before the manager handle it was opened through.
        ptrToHandle = m_HService;
        if(null != ptrToHandle)
        {
            CloseServiceHandle(ptrToHandle);
            m_HService = null;
        }
        ptrToHandle2 = m_HSCManager;
        if(null != ptrToHandle2)
        {
            CloseServiceHandle(ptrToHandle2);
            m_HSCManager = null;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Startup()
    {
        if(!LoadManager() || !LoadService(0))
        {
          return false;
        }
        // The service is started with no arguments, so the argument vector is null.
        if(StartServiceW(m_HService, 0, null) != 0 )
        {
          return true;
        }
        return false;
    }

    public string GetLastError()
    {
        return m_LastError;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetStartupMode(ServiceStartTypes p)
    {
        if(!LoadManager() || !LoadService(983551))
        {
          return false;
        }
        // SERVICE_NO_CHANGE and the null pointers leave every setting but the start type as they
        // are; the enum value is passed as the new start type.
        if(0 == ChangeServiceConfigW(m_HService, SERVICE_NO_CHANGE, (uint)p, SERVICE_NO_CHANGE, null, null, null, null, null, null, null) )
        {
            m_LastError = string.Format("SetStartupMode failed. LastError {0}", FormatLastError());
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Returns true when the service is installed and can be opened.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool ServiceExists()
    {
        // Also returns false when the service control manager itself cannot be opened.
        if (!LoadManager() || !LoadService(983551))
        {
            return false;
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsServiceRunning()
    {
        _SERVICE_STATUS_PROCESS *serviceStatusInfo;
        uint currentState;
        if(!LoadManager() || !LoadService(0))
        {
          return false;
        }
        bool isRunning = false;
        // The status buffer is released with the C runtime free once the state has been read.
        serviceStatusInfo = GetServiceProcessInfo();
        // dwCurrentState follows dwServiceType
        currentState = ((uint*)serviceStatusInfo)[1];
        if(currentState == SERVICE_START_PENDING || currentState == SERVICE_RUNNING)
        {
            isRunning = true;
        }
        free(serviceStatusInfo);
        return isRunning;
    }

    public unsafe void RemoveService()
    {
        // A manager failure throws, while a service that cannot be opened returns quietly, so
        // removing an absent service does nothing.
        if(!LoadManager())
        {
            throw new ApplicationException("Error opening Windows Service Manager.");
        }
        if(!LoadService(983551))
        {
            return;
        }
        // The service is shut down, then its handle is closed and reopened with a different rights
        // value before DeleteService is called on it.
        Shutdown();
        SC_HANDLE__ *handleToDestroy;
        handleToDestroy = m_HService;
        if(null != handleToDestroy)
        {
            CloseServiceHandle(handleToDestroy);
            m_HService = null;
        }
        if(!LoadService(65536))
        {
            throw new ApplicationException("Error opening Windows Service.");
        }
        // After a successful delete, the reopened handle stays in m_HService until Dispose closes
        // it.
        if(DeleteService(m_HService) == 0)
        {
            throw new ApplicationException("Error removing Windows Service.");
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) 
    {
        // With disposing false nothing is released, so the handles are closed only through the
        // public Dispose.
        if (disposing)
        {
            di();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}


}
