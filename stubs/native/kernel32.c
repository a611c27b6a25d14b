/* Stand-in for the kernel32.dll entry points that the parts P/Invoke, over POSIX. */
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <sys/mman.h>
#include <unistd.h>

#define ERROR_INVALID_HANDLE 6

/* 001 Service.KillProcess calls it after Process.Kill when the process has not exited in time.
   Mono's process handle is not a pid, and Kill has already sent SIGKILL, so there is nothing
   more to do through a handle: it fails like a call with a handle that cannot be terminated. */
int TerminateProcess(void *process, uint32_t exitCode)
{
    errno = ERROR_INVALID_HANDLE;
    return 0;
}

/* 012 ImagePixelsBase and FrameMap keep every decoded frame in a file mapping: CreateFile makes
   the backing temp file, CreateFileMapping sizes it, MapViewOfFile/UnmapViewOfFile map a view of
   one frame, CloseHandle closes both handles, GetLastError reads the failure. The C# side passes
   .NET FileAccess/FileMode values, whose numbers match the Win32 ones it uses (CREATE_NEW 1). A
   handle is a pointer to a struct holding the descriptor; a mapping of the paging file (file
   handle -1) is backed by an unlinked temp file, so that every view shows the same pages. */
#define ERROR_FILE_EXISTS 80
#define ERROR_NOT_ENOUGH_MEMORY 8
#define INVALID_HANDLE ((void *)(intptr_t)-1)

typedef struct { int fd; int ownsFd; } Handle;

static __thread uint32_t lastError;

static uint32_t Fail(uint32_t error)
{
    lastError = error;
    errno = (int)error;
    return error;
}

uint32_t GetLastError(void)
{
    return lastError;
}

void *CreateFile(const char *fileName, uint32_t access, uint32_t share, void *security, uint32_t disposition, int32_t flags, void *templateFile)
{
    static const int modes[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC, O_CREAT | O_APPEND };
    int openFlags = (access & 3) == 3 ? O_RDWR : ((access & 2) ? O_WRONLY : O_RDONLY);
    Handle *handle;
    int fd;

    if (disposition < sizeof(modes) / sizeof(modes[0]))
        openFlags |= modes[disposition];
    fd = open(fileName, openFlags, 0600);
    if (fd < 0)
    {
        Fail(errno == EEXIST ? ERROR_FILE_EXISTS : 2 /* ERROR_FILE_NOT_FOUND */);
        return INVALID_HANDLE;
    }
    handle = malloc(sizeof(Handle));
    handle->fd = fd;
    handle->ownsFd = 1;
    return handle;
}

void *CreateFileMapping(void *file, void *security, int32_t protect, int32_t maximumSizeHigh, int32_t maximumSizeLow, const void *name)
{
    off_t size = ((off_t)(uint32_t)maximumSizeHigh << 32) | (uint32_t)maximumSizeLow;
    Handle *mapping;
    int fd;

    if (file == INVALID_HANDLE)
    {
        char path[] = "/tmp/winstubs-mapping-XXXXXX";
        fd = mkstemp(path);
        if (fd >= 0)
            unlink(path);
    }
    else
        fd = dup(((Handle *)file)->fd);
    if (fd < 0 || ftruncate(fd, size) != 0)
    {
        if (fd >= 0)
            close(fd);
        Fail(ERROR_NOT_ENOUGH_MEMORY);
        return 0;
    }
    mapping = malloc(sizeof(Handle));
    mapping->fd = fd;
    mapping->ownsFd = 1;
    return mapping;
}

/* munmap needs the length that UnmapViewOfFile is not given, so each view is listed. */
typedef struct View { void *address; size_t length; struct View *next; } View;
static View *views;
static pthread_mutex_t viewsLock = PTHREAD_MUTEX_INITIALIZER;

void *MapViewOfFile(void *mapping, uint32_t access, int32_t offsetHigh, int32_t offsetLow, int32_t length)
{
    off_t offset = ((off_t)(uint32_t)offsetHigh << 32) | (uint32_t)offsetLow;
    void *address = mmap(0, (size_t)length, PROT_READ | PROT_WRITE, MAP_SHARED, ((Handle *)mapping)->fd, offset);
    View *view;

    if (address == MAP_FAILED)
    {
        Fail(ERROR_NOT_ENOUGH_MEMORY);
        return 0;
    }
    view = malloc(sizeof(View));
    view->address = address;
    view->length = (size_t)length;
    pthread_mutex_lock(&viewsLock);
    view->next = views;
    views = view;
    pthread_mutex_unlock(&viewsLock);
    return address;
}

int UnmapViewOfFile(void *address)
{
    View **link;
    View *view = 0;

    pthread_mutex_lock(&viewsLock);
    for (link = &views; *link; link = &(*link)->next)
    {
        if ((*link)->address == address)
        {
            view = *link;
            *link = view->next;
            break;
        }
    }
    pthread_mutex_unlock(&viewsLock);
    if (!view)
    {
        Fail(487 /* ERROR_INVALID_ADDRESS */);
        return 0;
    }
    munmap(view->address, view->length);
    free(view);
    return 1;
}

int CloseHandle(void *handle)
{
    if (!handle || handle == INVALID_HANDLE)
    {
        Fail(ERROR_INVALID_HANDLE);
        return 0;
    }
    if (((Handle *)handle)->ownsFd)
        close(((Handle *)handle)->fd);
    free(handle);
    return 1;
}

/* The layout of the Windows SYSTEM_INFO, whose addresses and processor mask are pointer-sized,
   as FrameMap.SYSTEM_INFO declares it: only the page size and the allocation granularity (the
   page size here, the unit mmap offsets need) are read. */
typedef struct
{
    uint16_t processorArchitecture, reserved;
    uint32_t pageSize;
    void *minimumApplicationAddress, *maximumApplicationAddress;
    uintptr_t activeProcessorMask;
    uint32_t numberOfProcessors, processorType, allocationGranularity;
    uint16_t processorLevel, processorRevision;
} SystemInfo;

void GetSystemInfo(SystemInfo *info)
{
    long pageSize = sysconf(_SC_PAGESIZE);

    info->processorArchitecture = 0xFFFF;
    info->reserved = 0;
    info->pageSize = (uint32_t)pageSize;
    info->minimumApplicationAddress = 0;
    info->maximumApplicationAddress = 0;
    info->activeProcessorMask = 0;
    info->numberOfProcessors = (uint32_t)sysconf(_SC_NPROCESSORS_ONLN);
    info->processorType = 0;
    info->allocationGranularity = (uint32_t)pageSize;
    info->processorLevel = 0;
    info->processorRevision = 0;
}

/* 016 Pririren.Ini.IniFile reads and writes INI files (the disc publisher's status and job
   files) through the profile API. The file is read whole; sections and keys match without
   regard to case and around blanks, as on Windows. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *ReadWholeFile(const char *fileName)
{
    FILE *file = fopen(fileName, "rb");
    char *text;
    long length;

    if (file == NULL)
        return NULL;
    fseek(file, 0, SEEK_END);
    length = ftell(file);
    fseek(file, 0, SEEK_SET);
    text = malloc(length + 1);
    length = (long)fread(text, 1, length, file);
    text[length] = 0;
    fclose(file);
    return text;
}

/* Trims the blanks around [start, end) and compares the rest with name. */
static int SameName(const char *start, const char *end, const char *name)
{
    while (start < end && isspace((unsigned char)*start)) start++;
    while (end > start && isspace((unsigned char)end[-1])) end--;
    return (size_t)(end - start) == strlen(name) && strncasecmp(start, name, end - start) == 0;
}

/* Finds the line of key in section and frames it in [*lineStart, *lineEnd); *sectionEnd is
   where the section's last line ends (where a new key goes). Returns 0 when there is no such
   section. */
static int FindKey(const char *text, const char *section, const char *key, const char **lineStart, const char **lineEnd, const char **sectionEnd)
{
    const char *line = text;
    int inSection = 0, found = 0;

    *lineStart = *lineEnd = NULL;
    while (*line)
    {
        const char *end = strchr(line, '\n');
        const char *next = end ? end + 1 : line + strlen(line);
        const char *p = line;

        if (!end) end = next;
        while (p < end && isspace((unsigned char)*p)) p++;
        if (*p == '[')
        {
            const char *close = memchr(p, ']', end - p);
            if (inSection)
                return 1;
            inSection = close && SameName(p + 1, close, section);
            if (inSection)
            {
                found = 1;
                *sectionEnd = next;
            }
        }
        else if (inSection && p < end)
        {
            const char *equals = memchr(p, '=', end - p);
            if (equals && *lineStart == NULL && SameName(p, equals, key))
            {
                *lineStart = line;
                *lineEnd = next;
            }
            *sectionEnd = next;
        }
        line = next;
    }
    return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *returned, int size, const char *fileName)
{
    char *text = ReadWholeFile(fileName);
    const char *lineStart, *lineEnd, *sectionEnd = NULL, *value;
    size_t length;

    value = def ? def : "";
    length = strlen(value);
    if (text && FindKey(text, section, key, &lineStart, &lineEnd, &sectionEnd) && lineStart)
    {
        value = strchr(lineStart, '=') + 1;
        while (value < lineEnd && isspace((unsigned char)*value)) value++;
        length = lineEnd - value;
        while (length > 0 && isspace((unsigned char)value[length - 1])) length--;
    }
    if (size <= 0)
        length = 0;
    else if (length > (size_t)size - 1)
        length = size - 1;
    if (size > 0)
    {
        memcpy(returned, value, length);
        returned[length] = 0;
    }
    free(text);
    return (int)length;
}

/* Replaces the key's line, or adds it at the end of its section, or adds the section at the
   end of the file (which is created when missing). */
int64_t WritePrivateProfileString(const char *section, const char *key, const char *value, const char *fileName)
{
    char *text = ReadWholeFile(fileName);
    const char *lineStart, *lineEnd, *sectionEnd = NULL, *head, *tail;
    FILE *file;
    int found;

    if (text == NULL)
        text = calloc(1, 1);
    found = FindKey(text, section, key, &lineStart, &lineEnd, &sectionEnd);
    if (lineStart == NULL)
        lineStart = lineEnd = found ? sectionEnd : text + strlen(text);
    head = lineStart;
    tail = lineEnd;
    file = fopen(fileName, "wb");
    if (file == NULL)
    {
        free(text);
        return 0;
    }
    fwrite(text, 1, head - text, file);
    if (!found)
        fprintf(file, "%s[%s]\n", (head > text && head[-1] != '\n') ? "\n" : "", section);
    else if (head > text && head[-1] != '\n')
        fputc('\n', file);
    fprintf(file, "%s=%s\n", key, value);
    fputs(tail, file);
    fclose(file);
    free(text);
    return 1;
}

/* 015 DicomFrameCache.CheckMemoryUsed drops cached frames once the memory load passes its
   threshold: the load and sizes come from Linux's sysinfo. */
typedef struct
{
    uint32_t length;
    uint32_t memoryLoad;
    uint64_t totalPhys, availPhys, totalPageFile, availPageFile, totalVirtual, availVirtual, availExtendedVirtual;
} MemoryStatusEx;

#include <sys/sysinfo.h>

int GlobalMemoryStatusEx(MemoryStatusEx *status)
{
    struct sysinfo info;
    if (sysinfo(&info) != 0)
        return 0;
    uint64_t unit = info.mem_unit;
    status->totalPhys = info.totalram * unit;
    status->availPhys = (info.freeram + info.bufferram) * unit;
    status->totalPageFile = (info.totalram + info.totalswap) * unit;
    status->availPageFile = (info.freeram + info.bufferram + info.freeswap) * unit;
    status->totalVirtual = UINT64_MAX;
    status->availVirtual = UINT64_MAX;
    status->availExtendedVirtual = 0;
    status->memoryLoad = status->totalPhys == 0 ? 0 : (uint32_t)(100 - status->availPhys * 100 / status->totalPhys);
    return 1;
}
