// Stand-in for Calib.OBReadLibNet.Api, the Casio handheld's optical barcode reader library (OBReadLibNet.dll):
// the calls BELVIVAN makes. The reader is opened and closed; a scan is the code written to the file OBRSCAN.TXT
// in the working folder (the stand-in's trigger): OBRGets hands it over once and removes the file.
using System;
using System.IO;
using System.Text;

namespace Calib.OBReadLibNet
{
    public static class Api
    {
        const string ScanFile = "OBRSCAN.TXT";
        const int OBR_OK = 0;
        const int OBR_NOT_OPEN = -1;

        static bool open;

        public static int OBRLoadConfigFile() { return OBR_OK; }

        public static int OBRSetDefaultSymbology() { return OBR_OK; }

        public static int OBRSetScanningKey(int key) { return OBR_OK; }

        public static int OBRSetScanningCode(int code) { return OBR_OK; }

        public static int OBRSetBuffType(int type) { return OBR_OK; }

        public static int OBROpen(IntPtr hwnd, int mode)
        {
            open = true;
            return OBR_OK;
        }

        public static int OBRClose()
        {
            if (!open) return OBR_NOT_OPEN;
            open = false;
            return OBR_OK;
        }

        // Copies the pending scan into data and its byte count into length (0 when nothing was scanned).
        public static int OBRGets(byte[] data, ref int length)
        {
            length = 0;
            if (!open) return OBR_NOT_OPEN;
            if (!File.Exists(ScanFile)) return OBR_OK;
            byte[] code = Encoding.ASCII.GetBytes(File.ReadAllText(ScanFile).Trim());
            File.Delete(ScanFile);
            length = Math.Min(code.Length, data.Length);
            Array.Copy(code, data, length);
            return OBR_OK;
        }
    }
}
