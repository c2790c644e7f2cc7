/*
 * Stand-in for SC600SDKEVC.dll, the SC600 handheld's SDK, for the calls 012_SC600 declares.
 * Built with gcc into the program's output folder as libSC600SDKEVC.so, linked against the coredll stand-in
 * (libcoredll.so beside it) for PostMessageW.
 *   Backlight: the LCD and keypad levels are kept in memory.
 *   Scanner: a scan reads the code written to the file SC600SCAN.TXT in the working folder (the code under the
 *     scanner; the file is used up), then posts WM_APP+0x64 to every window as the SDK does; sdkGetBarcode hands
 *     the code over.
 *   Bluetooth serial port: what is written goes to the end of SC600BTSPP.OUT, what is read comes from
 *     SC600BTSPP.IN (from where the last read stopped) in the working folder.
 */
#include <stdio.h>
#include <string.h>
#include <stdint.h>

#define SCAN_FILE "SC600SCAN.TXT"
#define SPP_OUT "SC600BTSPP.OUT"
#define SPP_IN "SC600BTSPP.IN"
#define WM_BCS_NOTIFY (0x8000 + 0x64)
#define HWND_BROADCAST ((void *)0xffff)

int PostMessageW(void *hwnd, unsigned int msg, uintptr_t w, intptr_t l);

static unsigned short lcd = 5, kpd = 5;

unsigned short getLCDBacklight(void) { return lcd; }
void setLCDBacklight(int level) { lcd = (unsigned short)level; }
unsigned short getKPDBacklight(void) { return kpd; }
void setKPDBacklight(int level) { kpd = (unsigned short)level; }

/* ---- scanner ---- */
static int scanner_open;
static char code[512];
static int code_len;

int sdkBarcodeSettingOpen(void) { scanner_open = 1; return 1; }
void sdkBarcodeSettingClose(void) { scanner_open = 0; code_len = 0; }

static int scan(void)
{
    if (!scanner_open) return 0;
    FILE *f = fopen(SCAN_FILE, "rb");
    if (!f) return 0;
    int n = (int)fread(code, 1, sizeof code, f);
    fclose(f);
    remove(SCAN_FILE);
    while (n > 0 && (code[n - 1] == '\n' || code[n - 1] == '\r')) n--;
    code_len = n;
    if (n == 0) return 0;
    PostMessageW(HWND_BROADCAST, WM_BCS_NOTIFY, 0, 0);
    return 1;
}

int sdkScan1DBarcode(void) { return scan(); }
int sdkScan2DBarcode(void) { return scan(); }
int sdkAbortScanBarcode(void) { return scanner_open; }

int sdkGetBarcode(unsigned char *buf, int len, int *returned)
{
    int n = code_len < len ? code_len : len;
    *returned = n;
    if (n == 0) return 0;
    memcpy(buf, code, (size_t)n);
    code_len = 0;
    return 1;
}

/* ---- Bluetooth serial port ---- */
static int bt_enabled, spp_open;
static long read_pos;

int BTDeviceEnable(void) { bt_enabled = 1; return 0; }
int BTDeviceDisable(void) { bt_enabled = 0; spp_open = 0; return 0; }

int OpenBTSPP(void)
{
    if (!bt_enabled) return 0;
    spp_open = 1;
    read_pos = 0;
    return 1;
}

void CloseBTSPP(void) { spp_open = 0; }

int BTSPPWrite(const unsigned char *buf, uint32_t len)
{
    if (!spp_open) return -1;
    FILE *f = fopen(SPP_OUT, "ab");
    if (!f) return -1;
    int n = (int)fwrite(buf, 1, len, f);
    fclose(f);
    return n;
}

int BTSPPRead(unsigned char *buf, uint32_t len)
{
    if (!spp_open) return -1;
    FILE *f = fopen(SPP_IN, "rb");
    if (!f) return 0;
    fseek(f, read_pos, SEEK_SET);
    int n = (int)fread(buf, 1, len, f);
    fclose(f);
    read_pos += n;
    return n;
}
