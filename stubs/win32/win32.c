/* Stand-in for the parts of the Windows API the Rotator program calls through DllImport:
 * kernel32.dll (CreateFile, ReadFile, WriteFile, CloseHandle, CancelIo, CreateEvent,
 * WaitForSingleObject, GetTickCount), setupapi.dll (HID interface enumeration) and hid.dll
 * (HidD_*, HidP_GetCaps), over the devices of devices.c. Mono resolves kernel32.dll in its own
 * process, so this library is loaded with LD_PRELOAD; hid.dll and setupapi.dll are found as
 * libhid.so and libsetupapi.so, links to this library (see build.sh and run.sh).
 * Strings: Mono hands CharSet.Auto/Ansi strings over as UTF-8, so the plain names take char*;
 * HidD_GetProductString writes UTF-16 as on Windows. Handles are values far above any file
 * descriptor, since Mono's SafeFileHandle tries to close them as its own. All I/O completes at
 * once; an OVERLAPPED passed to ReadFile is filled in and its event set. */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

#include "devices.h"

typedef int BOOL;
typedef unsigned char BOOLEAN;
typedef uint32_t DWORD;
typedef intptr_t HANDLE;

#define INVALID_HANDLE_VALUE ((HANDLE)-1)
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_USER_BUFFER 1784
#define WAIT_OBJECT_0 0
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu
#define HIDP_STATUS_SUCCESS 0x00110000

/* Handle ranges: files carry the device index, events the slot of the event table. */
#define FILE_BASE 0x6D000000
#define EVENT_BASE 0x6E000000
#define DEVINFO_HANDLE 0x6F000000
#define MAX_EVENTS 4096

#define EXPORT __attribute__((visibility("default")))

typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;

static const GUID hid_guid = { 0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 } };

typedef struct {
    DWORD cbSize;
    GUID InterfaceClassGuid;
    DWORD Flags;
    uintptr_t Reserved; /* device index */
} SP_DEVICE_INTERFACE_DATA;

typedef struct {
    uint32_t Size;
    uint16_t VendorID, ProductID, VersionNumber;
} HIDD_ATTRIBUTES;

typedef struct {
    uint16_t Usage, UsagePage, InputReportByteLength, OutputReportByteLength, FeatureReportByteLength;
    uint16_t Reserved[17];
    uint16_t Counts[10];
} HIDP_CAPS;

typedef struct {
    uintptr_t Internal, InternalHigh;
    DWORD Offset, OffsetHigh;
    HANDLE hEvent;
} OVERLAPPED;

static const struct hid_device *device_of(HANDLE h)
{
    intptr_t i = h - FILE_BASE;
    if (i < 0 || i >= hid_device_count)
        return NULL;
    return &hid_devices[i];
}

/* ---- events ---- */

static struct { int used, manual, signalled; } events[MAX_EVENTS];
static pthread_mutex_t event_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t event_changed = PTHREAD_COND_INITIALIZER;

static int event_slot(HANDLE h)
{
    intptr_t i = h - EVENT_BASE;
    return i >= 0 && i < MAX_EVENTS && events[i].used ? (int)i : -1;
}

static void set_event(HANDLE h)
{
    pthread_mutex_lock(&event_lock);
    int i = event_slot(h);
    if (i >= 0) {
        events[i].signalled = 1;
        pthread_cond_broadcast(&event_changed);
    }
    pthread_mutex_unlock(&event_lock);
}

EXPORT HANDLE CreateEvent(void *attributes, BOOL manual_reset, BOOL initial_state, const char *name)
{
    (void)attributes;
    (void)name;
    pthread_mutex_lock(&event_lock);
    for (int i = 0; i < MAX_EVENTS; i++)
        if (!events[i].used) {
            events[i].used = 1;
            events[i].manual = manual_reset != 0;
            events[i].signalled = initial_state != 0;
            pthread_mutex_unlock(&event_lock);
            return EVENT_BASE + i;
        }
    pthread_mutex_unlock(&event_lock);
    return 0;
}

EXPORT DWORD WaitForSingleObject(HANDLE h, DWORD ms)
{
    if (device_of(h))
        return WAIT_OBJECT_0; /* no I/O is ever pending on a file */

    struct timespec until;
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += ms / 1000;
    until.tv_nsec += (long)(ms % 1000) * 1000000L;
    until.tv_sec += until.tv_nsec / 1000000000L;
    until.tv_nsec %= 1000000000L;

    pthread_mutex_lock(&event_lock);
    int i = event_slot(h);
    DWORD result = WAIT_FAILED;
    while (i >= 0) {
        if (events[i].signalled) {
            if (!events[i].manual)
                events[i].signalled = 0;
            result = WAIT_OBJECT_0;
            break;
        }
        if (ms == 0) {
            result = WAIT_TIMEOUT;
            break;
        }
        if (ms == INFINITE)
            pthread_cond_wait(&event_changed, &event_lock);
        else if (pthread_cond_timedwait(&event_changed, &event_lock, &until) != 0 && !events[i].signalled) {
            result = WAIT_TIMEOUT;
            break;
        }
        i = event_slot(h);
    }
    pthread_mutex_unlock(&event_lock);
    return result;
}

/* ---- files ---- */

EXPORT HANDLE CreateFile(const char *name, DWORD access, DWORD share, void *security,
                         DWORD disposition, DWORD flags, HANDLE template_file)
{
    (void)access; (void)share; (void)security; (void)disposition; (void)flags; (void)template_file;
    for (int i = 0; name && i < hid_device_count; i++)
        if (strcasecmp(name, hid_devices[i].path) == 0)
            return FILE_BASE + i;
    errno = ERROR_FILE_NOT_FOUND;
    return INVALID_HANDLE_VALUE;
}

EXPORT BOOL ReadFile(HANDLE h, void *buffer, DWORD size, DWORD *read, OVERLAPPED *overlapped)
{
    const struct hid_device *d = device_of(h);
    if (!d) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (size < REPORT_SIZE) {
        errno = ERROR_INVALID_USER_BUFFER;
        return 0;
    }
    d->read((unsigned char *)buffer);
    if (read)
        *read = REPORT_SIZE;
    if (overlapped) {
        overlapped->Internal = 0;
        overlapped->InternalHigh = REPORT_SIZE;
        if (overlapped->hEvent)
            set_event(overlapped->hEvent);
    }
    return 1;
}

/* lpOverlapped is declared as int by the caller and always 0: writes are synchronous. */
EXPORT BOOL WriteFile(HANDLE h, const void *buffer, DWORD size, DWORD *written, int overlapped)
{
    (void)overlapped;
    const struct hid_device *d = device_of(h);
    if (!d) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (size < REPORT_SIZE) {
        errno = ERROR_INVALID_USER_BUFFER;
        return 0;
    }
    d->write((const unsigned char *)buffer, REPORT_SIZE);
    if (written)
        *written = REPORT_SIZE;
    return 1;
}

EXPORT BOOL CancelIo(HANDLE h)
{
    return device_of(h) != NULL;
}

EXPORT BOOL CloseHandle(HANDLE h)
{
    if (device_of(h))
        return 1;
    pthread_mutex_lock(&event_lock);
    int i = event_slot(h);
    if (i >= 0)
        events[i].used = 0;
    pthread_mutex_unlock(&event_lock);
    if (i < 0)
        errno = ERROR_INVALID_HANDLE;
    return i >= 0;
}

EXPORT DWORD GetTickCount(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (DWORD)((uint64_t)t.tv_sec * 1000u + (uint64_t)t.tv_nsec / 1000000u);
}

/* ---- setupapi.dll ---- */

EXPORT HANDLE SetupDiGetClassDevs(const GUID *class_guid, const char *enumerator, void *parent, DWORD flags)
{
    (void)enumerator; (void)parent; (void)flags;
    if (!class_guid) {
        errno = ERROR_INVALID_USER_BUFFER;
        return INVALID_HANDLE_VALUE;
    }
    return DEVINFO_HANDLE;
}

/* While the file STUB_LOGGER_ABSENT names exists, the logger interface (the last device) is unplugged. */
static int listed_devices(void)
{
    const char *absent = getenv("STUB_LOGGER_ABSENT");
    return absent && *absent && access(absent, F_OK) == 0 ? hid_device_count - 1 : hid_device_count;
}

EXPORT BOOL SetupDiEnumDeviceInterfaces(HANDLE set, void *info, const GUID *class_guid, DWORD index,
                                        SP_DEVICE_INTERFACE_DATA *data)
{
    (void)set; (void)info;
    if (!class_guid || memcmp(class_guid, &hid_guid, sizeof hid_guid) != 0 || index >= (DWORD)listed_devices()) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    data->InterfaceClassGuid = hid_guid;
    data->Flags = 1; /* SPINT_ACTIVE */
    data->Reserved = index;
    return 1;
}

/* The detail block is DWORD cbSize followed by the zero-terminated path. */
EXPORT BOOL SetupDiGetDeviceInterfaceDetail(HANDLE set, const SP_DEVICE_INTERFACE_DATA *data, void *detail,
                                            DWORD size, DWORD *required, void *info)
{
    (void)set; (void)info;
    if (!data || data->Reserved >= (uintptr_t)hid_device_count) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    const char *path = hid_devices[data->Reserved].path;
    DWORD need = 4 + (DWORD)strlen(path) + 1;
    if (required)
        *required = need;
    if (!detail || size < need) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    strcpy((char *)detail + 4, path);
    return 1;
}

EXPORT BOOL SetupDiDestroyDeviceInfoList(HANDLE set)
{
    return set == DEVINFO_HANDLE;
}

/* ---- hid.dll ---- */

EXPORT void HidD_GetHidGuid(GUID *guid)
{
    *guid = hid_guid;
}

EXPORT BOOLEAN HidD_GetAttributes(HANDLE h, HIDD_ATTRIBUTES *attributes)
{
    const struct hid_device *d = device_of(h);
    if (!d) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    attributes->Size = sizeof *attributes;
    attributes->VendorID = d->vid;
    attributes->ProductID = d->pid;
    attributes->VersionNumber = d->version;
    return 1;
}

/* The preparsed data is just the device the handle names. */
EXPORT BOOLEAN HidD_GetPreparsedData(HANDLE h, const struct hid_device **preparsed)
{
    const struct hid_device *d = device_of(h);
    if (!d) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    *preparsed = d;
    return 1;
}

EXPORT BOOLEAN HidD_FreePreparsedData(const struct hid_device *preparsed)
{
    return preparsed != NULL;
}

EXPORT int32_t HidP_GetCaps(const struct hid_device *preparsed, HIDP_CAPS *caps)
{
    if (!preparsed)
        return 0;
    memset(caps, 0, sizeof *caps);
    caps->Usage = 1;
    caps->UsagePage = 0xFF00; /* vendor-defined */
    caps->InputReportByteLength = REPORT_SIZE;
    caps->OutputReportByteLength = REPORT_SIZE;
    return HIDP_STATUS_SUCCESS;
}

/* UTF-16LE, zero-terminated; length in bytes. */
EXPORT BOOLEAN HidD_GetProductString(HANDLE h, void *buffer, DWORD length)
{
    const struct hid_device *d = device_of(h);
    if (!d) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    size_t n = strlen(d->product);
    if (length < 2 * (n + 1)) {
        errno = ERROR_INVALID_USER_BUFFER;
        return 0;
    }
    unsigned char *p = buffer;
    for (size_t i = 0; i <= n; i++) {
        p[2 * i] = (unsigned char)d->product[i];
        p[2 * i + 1] = 0;
    }
    return 1;
}
