/* Stand-in for cellcore.dll, the Windows Mobile cellular core library: only the calls the
 * programs make. lineGetGeneralInfo answers the device's IMEI from the setting DEVICE_IMEI (none
 * set: the line reports it unavailable). The connection manager opens one packet-data connection;
 * with the setting DEVICE_GPRS=off there is no network and it fails. Built as libcellcore.so. */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define LINEERR_INVALLINEHANDLE 0x8000002B
#define LINEERR_OPERATIONUNAVAIL 0x80000048
#define LINEERR_STRUCTURETOOSMALL 0x8000004D
#define E_FAIL ((int32_t)0x80004005)
#define E_INVALIDARG ((int32_t)0x80070057)
#define CONNMGR_STATUS_CONNECTED 0x10
#define CONNMGR_STATUS_DISCONNECTED 0x20
#define CONNECTION ((void *)0x4750)

/* LINEGENERALINFO: thirteen DWORDs (total, needed and used size, then size/offset pairs for
 * manufacturer, model, revision, serial number and subscriber number), strings after them. */
#define HEADER_SIZE 52
#define SERIAL_SIZE 36
#define SERIAL_OFFSET 40

static int connected;

int32_t lineGetGeneralInfo(void *line, uint8_t *info)
{
    const char *imei = getenv("DEVICE_IMEI");
    uint32_t total, size, i;
    if (line == NULL)
        return (int32_t)LINEERR_INVALLINEHANDLE;
    if (imei == NULL || *imei == 0)
        return (int32_t)LINEERR_OPERATIONUNAVAIL;
    memcpy(&total, info, 4);
    if (total < HEADER_SIZE)
        return (int32_t)LINEERR_STRUCTURETOOSMALL;
    size = (uint32_t)(strlen(imei) + 1) * 2;
    memset(info + 4, 0, HEADER_SIZE - 4);
    i = HEADER_SIZE + size;
    memcpy(info + 4, &i, 4);
    if (i > total)
    {
        i = HEADER_SIZE;
        memcpy(info + 8, &i, 4);
        return 0;
    }
    memcpy(info + 8, &i, 4);
    for (i = 0; i < size / 2; i++)
    {
        info[HEADER_SIZE + 2 * i] = (uint8_t)imei[i];
        info[HEADER_SIZE + 2 * i + 1] = 0;
    }
    i = HEADER_SIZE;
    memcpy(info + SERIAL_SIZE, &size, 4);
    memcpy(info + SERIAL_OFFSET, &i, 4);
    return 0;
}

static int network_up(void)
{
    const char *gprs = getenv("DEVICE_GPRS");
    return gprs == NULL || strcmp(gprs, "off") != 0;
}

int32_t ConnMgrEstablishConnectionSync(void *info, void **connection, uint32_t timeout, uint32_t *status)
{
    if (info == NULL || connection == NULL || status == NULL)
        return E_INVALIDARG;
    connected = network_up();
    *status = connected ? CONNMGR_STATUS_CONNECTED : CONNMGR_STATUS_DISCONNECTED;
    *connection = connected ? CONNECTION : NULL;
    return connected ? 0 : E_FAIL;
}

int32_t ConnMgrConnectionStatus(void *connection, uint32_t *status)
{
    if (connection != CONNECTION || status == NULL)
        return E_INVALIDARG;
    *status = connected && network_up() ? CONNMGR_STATUS_CONNECTED : CONNMGR_STATUS_DISCONNECTED;
    return 0;
}

int32_t ConnMgrReleaseConnection(void *connection, int32_t cache)
{
    if (connection != CONNECTION)
        return E_INVALIDARG;
    connected = 0;
    return 0;
}
