/*
 * Stand-in for coredll.dll, the Windows CE core library of the handheld (only the entry points the code declares).
 * Built with gcc into the program's output folder as libcoredll.so; Mono finds DllImport("coredll") and
 * DllImport("coredll.dll") by that name.
 *   KernelIoControl(IOCTL_HAL_GET_DEVICEID): a DEVICE_ID block whose ids are the bytes of /etc/machine-id
 *     (or /var/lib/dbus/machine-id)
 *     (preset/vendor id = first 4 bytes, platform/serial id = the other 12), so the id is stable per machine.
 *   CreateWindowExW/PostMessageW/PeekMessageW: the windows and the message queue of the process,
 *     enough for a device library to post its notification (to one window, or HWND_BROADCAST = every window)
 *     and for the MessageWindow stand-in to take it off the queue (its own window's messages, in order).
 *   Every other entry point answers "nothing there": no window, no handle, nothing shown.
 */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define IOCTL_HAL_GET_DEVICEID 0x01010054
#define ERROR_NOT_SUPPORTED 50
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_PARAMETER 87

/* Mono reads errno for SetLastError=true on Linux. */
static int fail(int code) { errno = code; return 0; }

static int machine_id(unsigned char id[16])
{
    char hex[33] = {0};
    FILE *f = fopen("/etc/machine-id", "r");
    if (!f) f = fopen("/var/lib/dbus/machine-id", "r");
    if (!f) return 0;
    size_t n = fread(hex, 1, 32, f);
    fclose(f);
    if (n != 32) return 0;
    for (int i = 0; i < 16; i++) {
        unsigned int b;
        if (sscanf(hex + 2 * i, "%2x", &b) != 1) return 0;
        id[i] = (unsigned char)b;
    }
    return 1;
}

int KernelIoControl(int code, void *inBuf, int inSize, unsigned char *outBuf, int outSize, int *bytesReturned)
{
    /* DEVICE_ID: dwSize, dwPresetIDOffset, dwPresetIDBytes, dwPlatformIDOffset, dwPlatformIDBytes, then the ids. */
    const int32_t head = 20, preset = 4, platform = 12, total = head + preset + platform;
    unsigned char id[16];
    if (code != IOCTL_HAL_GET_DEVICEID) return fail(ERROR_NOT_SUPPORTED);
    if (!machine_id(id)) return fail(ERROR_NOT_SUPPORTED);
    if (outBuf == NULL || outSize < 4) return fail(ERROR_INVALID_PARAMETER);
    if (outSize < total) {
        memcpy(outBuf, &total, 4);
        if (bytesReturned) *bytesReturned = 4;
        return fail(ERROR_INSUFFICIENT_BUFFER);
    }
    int32_t fields[5] = { total, head, preset, head + preset, platform };
    memcpy(outBuf, fields, sizeof fields);
    memcpy(outBuf + head, id, 16);
    if (bytesReturned) *bytesReturned = total;
    return 1;
}

void *GetForegroundWindow(void) { return NULL; }
int CloseHandle(void *h) { (void)h; return 0; }
void *FindWindow(const char *cls, const char *name) { (void)cls; (void)name; return NULL; }
int ShowWindow(void *hwnd, int cmd) { (void)hwnd; (void)cmd; return 0; }
int EnableWindow(void *hwnd, int enable) { (void)hwnd; (void)enable; return 0; }
int MessageBox(void *hwnd, const char *text, const char *caption, unsigned int type)
{ (void)hwnd; (void)text; (void)caption; (void)type; return 0; }

/* ---- windows and their message queue ---- */
#define HWND_BROADCAST ((void *)0xffff)
#define MAXWND 64
#define MAXMSG 256

typedef struct { void *hwnd; unsigned int message; uintptr_t wParam; intptr_t lParam; uint32_t time; int32_t x, y; } MSG;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static void *windows[MAXWND];
static intptr_t nexthwnd = 0x10000;
static MSG queue[MAXMSG];
static int queued;

void *CreateWindowExW(uint32_t exStyle, const void *cls, const void *name, uint32_t style, int x, int y, int w, int h,
                      void *parent, void *menu, void *inst, void *param)
{
    void *hwnd = NULL;
    pthread_mutex_lock(&mu);
    for (int i = 0; i < MAXWND; i++)
        if (windows[i] == NULL) { hwnd = windows[i] = (void *)nexthwnd++; break; }
    pthread_mutex_unlock(&mu);
    return hwnd;
}

static int post(void *hwnd, unsigned int msg, uintptr_t w, intptr_t l)
{
    if (queued == MAXMSG) return 0;
    MSG m = { hwnd, msg, w, l, 0, 0, 0 };
    queue[queued++] = m;
    return 1;
}

int PostMessageW(void *hwnd, unsigned int msg, uintptr_t w, intptr_t l)
{
    int ok = 0;
    pthread_mutex_lock(&mu);
    for (int i = 0; i < MAXWND; i++)
        if (windows[i] != NULL && (hwnd == HWND_BROADCAST || windows[i] == hwnd)) ok = post(windows[i], msg, w, l) || ok;
    pthread_mutex_unlock(&mu);
    return ok;
}

int PeekMessageW(MSG *out, void *hwnd, unsigned int min, unsigned int max, unsigned int remove)
{
    int found = 0;
    pthread_mutex_lock(&mu);
    for (int i = 0; i < queued && !found; i++) {
        if (queue[i].hwnd != hwnd) continue;
        *out = queue[i];
        memmove(queue + i, queue + i + 1, (size_t)(queued - i - 1) * sizeof(MSG));
        queued--;
        found = 1;
    }
    pthread_mutex_unlock(&mu);
    return found;
}
