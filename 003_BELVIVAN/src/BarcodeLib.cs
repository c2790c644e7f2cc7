/*
 * Picks a barcode reader by a model string, then opens, closes and reads it through the static
 * Calib.OBReadLibNet API. Ayar_Cihaz stores that model in shared static state. Ac_Barkod,
 * Kapat_Barkod and Ver_BarkodStr all branch on that state, so Ayar_Cihaz must be called first.
 * Only one model string reaches the reader library; the other recognized string opens and closes
 * without any device call, and it never yields a scan.
 */
namespace BELVIVAN
{
    using System;
    using System.Runtime.InteropServices;
    using Calib.OBReadLibNet;

    public class lib
    {
        public bool ExactSpelling;
        /// <summary>
        /// Handle of the window that is in front when the reader is opened; OBROpen receives it.
        /// </summary>
        private static IntPtr DepoHWND = new IntPtr();
        public static string deviceModel;

        [DllImport("coredll", EntryPoint="GetForegroundWindow", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern IntPtr GetForegroundWindow();
        private static bool Open_Casio_Brk()
        {
            int num = 0;
            bool flag = true;

            DepoHWND = GetForegroundWindow();
            // These setup calls have their return codes overwritten without a check, so only the
            // OBROpen code below decides the result.
            num = Calib.OBReadLibNet.Api.OBRLoadConfigFile();
            num = Calib.OBReadLibNet.Api.OBRSetDefaultSymbology();
            num = Calib.OBReadLibNet.Api.OBRSetScanningKey(0x83);
            num = Calib.OBReadLibNet.Api.OBRSetScanningCode(0x1ffff);
            num = Calib.OBReadLibNet.Api.OBRSetBuffType(0);
            num = Calib.OBReadLibNet.Api.OBROpen(DepoHWND, 0);
            // These two codes return false, as any other nonzero code does, so the method returns
            // true only when OBROpen returns 0.
            switch (num)
            {
                case -63739:
                case -63727:
                    flag = false;
                    return flag;
            }
            if (num == 0)
            {
                flag = true;
                return flag;
            }
            flag = false;
            return flag;
        }

        /// <summary>
        /// Returns false only when OBRClose throws; the value that OBRClose returns is not
        /// examined.
        /// </summary>
        private static bool Close_Casio_Brk()
        {
            try
            {
                Calib.OBReadLibNet.Api.OBRClose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void Ayar_Cihaz(string cihazmodel)
        {
            deviceModel = cihazmodel;
        }

        public static bool Ac_Barkod()
        {
            bool flag = true;

            // A null model, left when Ayar_Cihaz was never called, passes this test, matches
            // neither name below and returns true.
            if (deviceModel == "")
                return false;

            if (deviceModel == "CASIOIT600")
            {
                flag = Open_Casio_Brk() == true ? true : false;
                return flag;
            }
            if (deviceModel == "BLUEBIRD")
            {
                return true;
            }

            return flag;

            
        }

        public static bool Kapat_Barkod()
        {

            bool flag = true;

            // Same dispatch as Ac_Barkod, including the true result for a null or unrecognized
            // model.
            if (deviceModel == "")
                return false;

            if (deviceModel == "CASIOIT600")
            {
                flag = Close_Casio_Brk() == true ? true : false;
                return flag;
            }
            if (deviceModel == "BLUEBIRD")
            {
                return true;
            }

            return flag;
            
        }

        public static string Ver_BarkodStr()
        {
            // The scan waiting in the reader, or "" when nothing was scanned (never null: callers
            // test for "" and then read Length).
            if (deviceModel == "CASIOIT600")
            {
                byte[] buf = new byte[256];
                int len = 0;
                // OBRGets fills buf and sets len. A nonzero result or a len of 0 gives "". When
                // len is 12, the first 12 bytes are decoded as ASCII.
                if (Calib.OBReadLibNet.Api.OBRGets(buf, ref len) == 0 && len > 0)
                    return System.Text.Encoding.ASCII.GetString(buf, 0, len);
            }
            return "";
        }
    }
}
