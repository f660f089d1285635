/* Stand-in for coredll.dll, the Windows CE core library: only the calls the programs make.
 * GetTickCount counts milliseconds from a fixed point. SetLocalTime leaves the host clock alone:
 * it writes the time it is given (yyyyMMddHHmmss) to the file named by the setting
 * DEVICE_CLOCK_FILE, if set. CreateFile/DeviceIoControl/CloseHandle serve only the card reader's
 * power switch "LMD1:"; its state ("1" on, "0" off) goes to the file named by DEVICE_POWER_FILE.
 * Built as libcoredll.so and libCoredll.so, the names Mono tries for coredll.dll / Coredll.dll. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <time.h>

typedef struct {
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

#define POWER_HANDLE ((void *)0x4D44)
#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)
/* CTL_CODE(FILE_DEVICE_HAL, GSR_ON_FLASH / GSR_OFF_FLASH, METHOD_BUFFERED, FILE_ANY_ACCESS) */
#define IOCTL_POWER_ON ((0x101u << 16) | (0xE19u << 2))
#define IOCTL_POWER_OFF ((0x101u << 16) | (0xE1Au << 2))

static int write_setting_file(const char *setting, const char *text)
{
    const char *path = getenv(setting);
    FILE *f;
    if (path == NULL || *path == 0)
        return 1;
    f = fopen(path, "w");
    if (f == NULL)
        return 0;
    fputs(text, f);
    return fclose(f) == 0;
}

uint32_t GetTickCount(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint32_t)((uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

int SetLocalTime(const SYSTEMTIME *t)
{
    char text[32];
    if (t == NULL || t->wMonth < 1 || t->wMonth > 12 || t->wDay < 1 || t->wDay > 31
        || t->wHour > 23 || t->wMinute > 59 || t->wSecond > 59)
        return 0;
    snprintf(text, sizeof text, "%04u%02u%02u%02u%02u%02u", t->wYear, t->wMonth, t->wDay,
             t->wHour, t->wMinute, t->wSecond);
    return write_setting_file("DEVICE_CLOCK_FILE", text);
}

void *CreateFile(const char *name, uint32_t access, uint32_t share, void *security,
                 uint32_t disposition, uint32_t flags, void *temp)
{
    return name != NULL && strcmp(name, "LMD1:") == 0 ? POWER_HANDLE : INVALID_HANDLE_VALUE;
}

uint32_t DeviceIoControl(void *device, uint32_t code, void *in, uint32_t inSize, void *out,
                         uint32_t outSize, uint32_t *returned, void *overlapped)
{
    if (device != POWER_HANDLE)
        return 0;
    if (code == IOCTL_POWER_ON)
        return write_setting_file("DEVICE_POWER_FILE", "1");
    if (code == IOCTL_POWER_OFF)
        return write_setting_file("DEVICE_POWER_FILE", "0");
    return 0;
}

int CloseHandle(void *handle)
{
    return handle == POWER_HANDLE;
}
