/* Stand-in for the kernel32.dll entry points that the parts P/Invoke, over POSIX. */
#include <errno.h>
#include <stdint.h>

#define ERROR_INVALID_HANDLE 6

/* 001 Service.KillProcess calls it after Process.Kill when the process has not exited in time.
   Mono's process handle is not a pid, and Kill has already sent SIGKILL, so there is nothing
   more to do through a handle: it fails like a call with a handle that cannot be terminated. */
int TerminateProcess(void *process, uint32_t exitCode)
{
    errno = ERROR_INVALID_HANDLE;
    return 0;
}
