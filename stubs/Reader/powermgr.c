/* Stand-in for PowerMgr-A300.dll, the A300 card reader's power switch (built as
 * libPowerMgr-A300.so, the name Mono tries for it): powerOn and powerOff write the switch's
 * state, "1" on or "0" off, to the file named by the setting DEVICE_POWER_FILE, as the coredll
 * stand-in does for "LMD1:"; the reader stand-in does not answer while it reads "0".
 * Each returns non-zero on success. */
#include <stdio.h>
#include <stdlib.h>

static int set_power(const char *state)
{
    const char *path = getenv("DEVICE_POWER_FILE");
    FILE *f;
    if (path == NULL || *path == 0)
        return 1;
    f = fopen(path, "w");
    if (f == NULL)
        return 0;
    fputs(state, f);
    return fclose(f) == 0;
}

int powerOn(void)
{
    return set_power("1");
}

int powerOff(void)
{
    return set_power("0");
}
