/*
 * Stand-in for cellcore.dll, the Windows Mobile connection manager (ConnMgr*), for the calls DeviceHelper
 * (BRAVANIX) and GprsTcpClient (LEDM_TCP) declare. This machine has no connection manager and no cellular
 * radio: a URL maps to no destination network, no connection can be made (status "disconnected"), there is
 * no ready event, and there is no connection to release.
 * Built with gcc into the program's output folder as libcellcore.so (DllImport("cellcore.dll")).
 */
#include <stdint.h>
#include <stddef.h>

#define E_FAIL ((int)0x80004005)
#define E_INVALIDARG ((int)0x80070057)
#define CONNMGR_STATUS_DISCONNECTED 0x20

int ConnMgrMapURL(const char *url, void *guid, uint32_t *index)
{
    (void)url; (void)guid; (void)index;
    return E_FAIL;
}

int ConnMgrEstablishConnectionSync(void *info, void **connection, uint32_t timeout, uint32_t *status)
{
    (void)info; (void)timeout;
    if (connection) *connection = NULL;
    if (status) *status = CONNMGR_STATUS_DISCONNECTED;
    return E_FAIL;
}

void *ConnMgrApiReadyEvent(void)
{
    return NULL;
}

int ConnMgrReleaseConnection(void *connection, int cache)
{
    (void)connection; (void)cache;
    return E_INVALIDARG;
}
