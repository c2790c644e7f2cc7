/*
 * Wraps native functions exported by SC600SDKEVC.dll behind SC600API, a base class whose virtual
 * members return fixed defaults. SDKAPI overrides every one of those members to forward to the
 * matching native export. BarcodeMessageWindow owns its own SDKAPI instance. When that window
 * receives WM_BCS_NOTIFY, it waits one second and then reads up to 512 bytes of barcode data into
 * its public bcData buffer and length field. The static constructor sets the FullFramework flag
 * once, before any member of SC600API is first used.
 */
using Microsoft.WindowsCE.Forms;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SC600BT;

namespace SC600
{
    abstract class SC600API
    {
        /// <summary>
        /// True when the runtime platform is anything other than Windows CE; computed once in the
        /// static constructor and exposed read-only through FullFramework.
        /// </summary>
        internal static bool bFullFramework;
        static SC600API()
        {
            bFullFramework = Environment.OSVersion.Platform != PlatformID.WinCE;
        }

        /// <summary>
        /// Base defaults do no device work: getters return 0, setters do nothing, and the bool
        /// members report true, so a subclass that leaves a member un-overridden yields these fixed
        /// values.
        /// </summary>
        internal virtual ushort getLCDBacklight()
        { return 0; }
        internal virtual void setLCDBacklight(int intensity)
        { }

        internal virtual ushort getKPDBacklight()
        { return 0; }
        internal virtual void setKPDBacklight(int intensity)
        { }

        internal virtual bool sdkBarcodeSettingOpen()
        { return true; }

        internal virtual void sdkBarcodeSettingClose()
        { }

        internal virtual bool sdkScan1DBarcode()
        { return true; }

        internal virtual bool sdkScan2DBarcode()
        { return true; }

        internal virtual bool sdkAbortScanBarcode()
        { return true; }

        /// <summary>
        /// The caller owns szBcData and passes its capacity as nBcLen; returnByte is by reference
        /// so an override can write a value back, while this base version leaves it untouched and
        /// returns true.
        /// </summary>
        internal virtual bool sdkGetBarcode(byte[] szBcData, int nBcLen, ref int returnByte)
        { return true; }

        public static bool FullFramework
        {
            get { return bFullFramework; }
        }
    }

    /// <summary>
    /// Each override is a one-line pass-through to the DllImport of the same export name, returning
    /// the native result unchanged; SetLastError=true lets Marshal.GetLastWin32Error be read after
    /// any of these calls.
    /// </summary>
    class SDKAPI : SC600API
    {
        [DllImport("SC600SDKEVC.dll", EntryPoint = "getLCDBacklight", SetLastError=true)]
        static extern ushort CEgetLCDBacklight();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "setLCDBacklight", SetLastError = true)]
        static extern void CEsetLCDBacklight(int intensity);
        [DllImport("SC600SDKEVC.dll", EntryPoint = "getKPDBacklight", SetLastError = true)]
        static extern ushort CEgetKPDBacklight();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "setKPDBacklight", SetLastError = true)]
        static extern void CEsetKPDBacklight(int intensity);

        [DllImport("SC600SDKEVC.dll", EntryPoint = "sdkBarcodeSettingOpen", SetLastError = true)]
        static extern bool CEsdkBarcodeSettingOpen();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "sdkBarcodeSettingClose", SetLastError = true)]
        static extern void CEsdkBarcodeSettingClose();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "sdkScan1DBarcode", SetLastError = true)]
		static extern bool CEsdkScan1DBarcode();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "sdkScan2DBarcode", SetLastError = true)]
		static extern bool CEsdkScan2DBarcode();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "sdkAbortScanBarcode", SetLastError = true)]
		static extern bool CEsdkAbortScanBarcode();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "sdkGetBarcode", SetLastError = true)]
        static extern bool CEsdkGetBarcode(byte[] szBcData, int nBcLen, ref int returnByte);

        internal override ushort getLCDBacklight()
        { return CEgetLCDBacklight(); }
        internal override void setLCDBacklight(int intensity)
        { CEsetLCDBacklight(intensity); }

        internal override ushort getKPDBacklight()
        { return CEgetKPDBacklight(); }
        internal override void setKPDBacklight(int intensity)
        { CEsetKPDBacklight(intensity); }

        internal override bool sdkBarcodeSettingOpen()
        { return CEsdkBarcodeSettingOpen(); }

        internal override void sdkBarcodeSettingClose()
        { CEsdkBarcodeSettingClose(); }

        internal override bool sdkScan1DBarcode()
        { return CEsdkScan1DBarcode(); }

        internal override bool sdkScan2DBarcode()
        { return CEsdkScan2DBarcode(); }

        internal override bool sdkAbortScanBarcode()
        { return CEsdkAbortScanBarcode(); }

        internal override bool sdkGetBarcode(byte[] szBcData, int nBcLen, ref int returnByte)
        { return CEsdkGetBarcode(szBcData, nBcLen, ref returnByte); }
    }

    /// <summary>
    /// A hidden MessageWindow whose WndProc reacts only to WM_BCS_NOTIFY; all other messages go
    /// straight to the base handler.
    /// </summary>
    class BarcodeMessageWindow : MessageWindow
	{
        internal const int WM_APP = 0x8000;
        /// <summary>
        /// WM_APP + 0x64 = 0x8064, a value in the application-defined message range.
        /// </summary>
        internal const int WM_BCS_NOTIFY = (WM_APP + 0x64);

        internal const UInt32 MB_OK = 0x00000000;
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern int MessageBox( IntPtr hwnd,  string lpText, string lpCaption,  UInt32 uType);
		
		internal SDKAPI bcdev_sc600;
        /// <summary>
        /// Both fields are public and overwritten on every WM_BCS_NOTIFY, so readers see the data
        /// from the most recent notification.
        /// </summary>
        public int length;
        public byte[] bcData;
		
       public BarcodeMessageWindow()
       {
           bcdev_sc600 = new SDKAPI();
           length = 0;
           // The 512-byte size must stay in step with the capacity of 512 passed to sdkGetBarcode
           // in WndProc.
           bcData = new byte[512];
       }
		
        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message msg)
        {
             switch (msg.Msg)
             {
               case WM_BCS_NOTIFY:
                    // Blocks this window's message thread for one second before reading; no other
                    // messages to the window are handled during that time.
                    Thread.Sleep(1000);
                    // The bool result is not checked here, so a failed read leaves bcData and
                    // length as the native call left them.
                    bcdev_sc600.sdkGetBarcode(bcData, 512, ref length);
                 break;
               default:
                 break;
             } 
 
             // Every message, including WM_BCS_NOTIFY after the read, is still handed to
             // MessageWindow's own handling.
             base.WndProc(ref msg);
        }
    }
}
