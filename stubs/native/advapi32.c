/* Stand-in for the advapi32.dll service control entry points that 001 Service P/Invokes.
   There is no Windows service control manager on this machine, so it cannot be opened: each
   call fails the way Windows reports a missing facility, returning 0 or NULL with the Win32
   code ERROR_CALL_NOT_IMPLEMENTED as the last error (Mono reads errno for SetLastError). */
#include <errno.h>
#include <stddef.h>
#include <stdint.h>

#define ERROR_CALL_NOT_IMPLEMENTED 120

static int fail(void)
{
    errno = ERROR_CALL_NOT_IMPLEMENTED;
    return 0;
}

void *OpenSCManagerW(const uint16_t *machine, const uint16_t *database, uint32_t access)
{
    fail();
    return NULL;
}

void *OpenServiceW(void *manager, const uint16_t *name, uint32_t access)
{
    fail();
    return NULL;
}

int CloseServiceHandle(void *handle) { return fail(); }
int StartServiceW(void *service, uint32_t argc, uint16_t **argv) { return fail(); }
int ChangeServiceConfigW(void *service, uint32_t type, uint32_t start, uint32_t error,
                         const uint16_t *path, const uint16_t *group, uint32_t *tag,
                         const uint16_t *deps, const uint16_t *account,
                         const uint16_t *password, const uint16_t *display) { return fail(); }
int DeleteService(void *service) { return fail(); }
int ControlService(void *service, uint32_t control, void *status) { return fail(); }
int QueryServiceStatusEx(void *service, int level, uint8_t *buffer, uint32_t size,
                         uint32_t *needed) { return fail(); }
