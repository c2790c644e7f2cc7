using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.Media;
using System.Collections;
using System.Threading;
using Microsoft.WindowsMobile.Status;
namespace BRAVANIX
{
    public class lib
    {
        #region ---------------------- C Structures, Constants ----------------------

        // Return values
        const int S_OK = 0;

        // CONNMGR_PARAM_GUIDDESTNET is to say that a parameter block has been provided
        const UInt32 CONNMGR_PARAM_GUIDDESTNET = (0x00000001);

        // Defines the Flags
        const UInt32 CONNMGR_FLAG_PROXY_HTTP = 0x00000001;

        // Defines the Priority
        // priorities are only used for online requests
        const UInt32 CONNMGR_PRIORITY_USERINTERACTIVE = 0x00008000;

        // INFINITE is a constant declared in winbase.h
        const UInt32 INFINITE = 0xFFFFFFFF;
        const UInt32 CONNMGR_STATUS_CONNECTED = 0x00000010;

        const int SW_HIDE = 0;
        const int SW_SHOW = 1;

        // List devices
        const int ERROR_NOT_SUPPORTED = 50;
        const int ERROR_INSUFFICIENT_BUFFER = 122;
          
#endregion

        #region ---------------------- Structs for P/Invokes ----------------------

        // ConnMgrEstablishConnectionSync
        // http://msdn2.microsoft.com/en-us/library/ms884231.aspx
        [StructLayout(LayoutKind.Sequential)]
        public struct ConnectionInfo
        {
            /// <summary>
            /// The fields must keep this order and these sizes, because the struct is passed by
            /// reference to native code. The caller fills cbSize from Marshal.SizeOf before each
            /// use.
            /// </summary>
            public uint cbSize;
            public uint dwParams;
            public uint dwFlags;
            public uint dwPriority;
            public int bExclusive;
            public int bDisabled;
            public System.Guid guidDestNet;
            public IntPtr hWnd;
            public uint uMsg;
            public uint lParam;
            public uint ulMaxCost;
            public uint ulMinRcvBw;
            public uint ulMaxConnLatency;
        };
        #endregion
        private static System.Collections.Hashtable ht = new System.Collections.Hashtable();

        #region ---------------------- P/Invokes ----------------------

        // ConnMgrMapURL
        // http://msdn2.microsoft.com/en-us/library/ms884154.aspx
        [DllImport("cellcore.dll")]
        static extern int ConnMgrMapURL(String pwszURL, ref System.Guid pguid, IntPtr pdwIndex);

        // ConnMgrEstablishConnectionSync
        // http://msdn2.microsoft.com/en-us/library/ms884231.aspx
        [DllImport("cellcore.dll")]
        static extern int ConnMgrEstablishConnectionSync(
                                                  ref ConnectionInfo ci,
                                                  ref IntPtr phConnection,
                                                  UInt32 dwTimeout,
                                                  ref UInt32 pdwStatus);

        // ConnMgrApiReadyEvent
        // http://msdn2.microsoft.com/en-us/library/ms884104.aspx
        [DllImport("cellcore.dll")]
        static extern IntPtr ConnMgrApiReadyEvent();

        // ReleaseConnection
        // http://msdn2.microsoft.com/en-us/library/ms893062.aspx
        [DllImport("cellcore.dll")]
        static extern int ConnMgrReleaseConnection(IntPtr hConnection, int bCache);

        // CloseHandle
        [DllImport("coredll.dll")]
        static extern int CloseHandle(IntPtr hObject);

        // Win32.FindWindow()
        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        // Win32.ShowWindow()
        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);

        // Win32.EnableWindow()
        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        static extern bool EnableWindow(IntPtr hwnd, bool enabled);

        // KernelIoControl
        [DllImport("coredll.dll", SetLastError = true)]
        static extern bool KernelIoControl(
            int dwIoControlCode, 
            IntPtr lpInBuf, 
            int nInBufSize, 
            byte[] lpOutBuf, 
            int nOutBufSize, 
            ref int lpBytesReturned);
#endregion

        #region ---------------------- Constants ----------------------

        const int FILE_DEVICE_HAL = 0x00000101;
        const int FILE_ANY_ACCESS = 0;
        const int METHOD_BUFFERED = 0;
        /// <summary>
        /// Packs the device type, access, function and method fields into one control code. With
        /// 0x101 &lt;&lt; 16, 0 &lt;&lt; 14, 21 &lt;&lt; 2 and 0, this gives 0x01010054.
        /// </summary>
        static int IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL << 16) | (FILE_ANY_ACCESS << 14) | (21 << 2) | METHOD_BUFFERED);
#endregion 
        public static Image background;


        /// <summary>
        /// 96 by 96 is the default until LTM_ayar_autoscaledimentions replaces it. The value is
        /// shared by every caller.
        /// </summary>
        public static SizeF AUTOSCALEDIMENTIONS = new SizeF(96F, 96F);
        /// <summary>
        /// Connection and battery calls refuse to act unless this is 0, so LTM_ayar_OS must run
        /// before them.
        /// </summary>
        public static int Platform = -1; //pda:0 smartphone:1

        /// <summary>
        /// Runs whenever any instance is collected. Only when the program is shutting down does it
        /// release every connection in the shared static table, subject to the Platform checks in
        /// LTM_GPRSReleaseAll; an instance collected earlier leaves the connections in use.
        /// </summary>
        ~lib()
        {
            if (Environment.HasShutdownStarted) LTM_GPRSReleaseAll();
        }

        #region ---------------------- Static Methods ----------------------

        //#########################################################################################
        // Open APN
        //#########################################################################################
        private static bool Setup(Uri url)
        {



            // Uri.ToString() returns the canonical form, which can differ from the text the caller
            // typed. Opening through a Uri and releasing through a string can therefore use
            // different keys.
            return LTM_GPRSSetup(url.ToString());
        }


        //#########################################################################################
        //************************* ses çal
        //#########################################################################################
        #region sesçal
        /// <summary>
        /// *** not: ses dosyasını alma uygulaması paketi içinde olmalı veya
        /// dosyanın gideceği location ayarlı olmalı!
        /// </summary>
        /// <param name="dosyaisim">çalınmak istenen dosyanın adı! örn: "test.wav" </param>
        /// <returns></returns>
        public static bool LTM_SesCal(string dosyaisim)
        {
            // Any exception from constructing or playing returns false. True only means Play
            // returned without throwing.
            try
            {
                Sound snd = new Sound(dosyaisim);
                snd.Play();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        //#########################################################################
        //gprsestablish
        //#########################################################################

        #region gprs
             
        /// <summary>
        /// gprs bağlantı yapmak için kullanılır
        /// </summary>
        /// <param name="urlStr">ip adresimiz http://ip:adres şeklinde olmalı!</param>
        /// <returns></returns>
       
        public static bool LTM_GPRSSetup(string urlStr)
        {

            // Returns false both before LTM_ayar_OS is called and on smartphone, with no
            // connection attempt.
            if ( Platform==-1) return false;//eğer balntı setup olmamışsa!
            if ( Platform == 1) return false;//pda dışında bir ortamda!
            ConnectionInfo ci = new ConnectionInfo();
            IntPtr connection = IntPtr.Zero;
            UInt32 status = 0;
            // A URL already in the table returns true without contacting the connection manager
            // again.
            if (ht[urlStr] != null) return true;//gprs zaten setup olmu, bi daha yapmaya gerek yok!

            // Translate URL
            if (ConnMgrMapURL(urlStr, ref ci.guidDestNet, IntPtr.Zero)
                    != S_OK)
                return false; // Early out
            // Prepare the info for the connection
            ci.cbSize = (UInt32)Marshal.SizeOf(ci);
            ci.dwParams = CONNMGR_PARAM_GUIDDESTNET;
            ci.dwFlags = CONNMGR_FLAG_PROXY_HTTP;
            ci.dwPriority = CONNMGR_PRIORITY_USERINTERACTIVE;
            ci.bExclusive = 0;
            ci.bDisabled = 0;
            ci.hWnd = IntPtr.Zero;
            ci.uMsg = 0;
            ci.lParam = 0;

            


            // Try to connect
            if (ConnMgrEstablishConnectionSync(
                          ref ci,
                          ref connection,
                          INFINITE,
                          ref status) != S_OK && status != CONNMGR_STATUS_CONNECTED)
                return false; // Early out
            // Only stored after success, so a failed attempt can be retried with the same URL.
            ht[urlStr] = connection;
            return true;
        }//gprs setup

        #endregion

        //#########################################################################
        //gprsrelease
        //#########################################################################

        #region gprs
        private static bool Release(Uri url)
        {
            return LTM_GPRSRelease(url.ToString());
        }
        /// <summary>
        /// gprs bağlantıyı kapamak için kullanılır
        /// </summary>
        /// <param name="urlStr">ip adresimiz http://ip:adres şeklinde olmalı!</param>
        /// <returns></returns>
        public static bool LTM_GPRSRelease(string urlStr)
        {
            // Same Platform rule as LTM_GPRSSetup: on -1 or 1 nothing is released and false is
            // returned.
            if ( Platform==-1) return false;//eğer balntı setup olmamışsa!
            if ( Platform == 1) return false;//pda dışında bir ortamda!
             return Release(urlStr, true);
        }
  
        private static bool Release(string urlStr, bool removeNode)
        {
            
            bool r = true;
            IntPtr connection = IntPtr.Zero;
            // An unknown URL counts as released.
            if (ht[urlStr]==null) return true;
            connection = (IntPtr)ht[urlStr];
            if (ConnMgrReleaseConnection(connection, 0) != S_OK)
                r = false;
            // The handle is closed even when the release call failed. The result still reports the
            // failure.
            CloseHandle(connection);
            if(removeNode)
               ht.Remove(urlStr);
            return r;
        }

        public static void LTM_GPRSReleaseAll()
        {
            // On -1 or 1 the table is left untouched, including during finalization.
            if ( Platform==-1) return;//eğer balntı setup olmamışsa!
            if ( Platform == 1) return;//pda dışında bir ortamda!
            // Entries are not removed inside the loop, because changing a Hashtable during foreach
            // throws. The table is cleared afterwards instead.
            foreach (DictionaryEntry entry in ht)
            {
                Release((string)entry.Key,false);
            }
            ht.Clear();
        }
        #endregion

        //#########################################################################
        //FORM TASARIM ayarları
        //#########################################################################

        #region formtasarım

        public static void LTM_ayar_arkafon(Image fonimage)
        {


            background = fonimage;
        }
        public static void LTM_ayar_autoscaledimentions(SizeF autoscaledimentions)
        { AUTOSCALEDIMENTIONS = autoscaledimentions; }
        #endregion

        //#########################################################################
        //init
        //#########################################################################

        #region init
        /// <summary>
        /// *MUTLAKA KULLANILMALI!!!
        /// Bluetooth, GPRS, WiFi ve diğer bağlantılara ulaşım bu metod ile sağlanır.
        /// </summary>
        /// 
        public static void LTM_init()
        {
            
            // Only for Platform 0. This blocks with no timeout until the connection manager
            // signals that its API is ready. Call it after LTM_ayar_OS(0) and before
            // LTM_GPRSSetup.
            if(Platform==0)//sadece pda için gerekli olan kısım
            {
                ManualResetEvent ready = new ManualResetEvent(false);
                ready.Handle = ConnMgrApiReadyEvent();
                ready.WaitOne();
                // Close the handle
                CloseHandle(ready.Handle);

            }
        }
        /// <summary>
        /// windows mobil (pda /smartphone) cihazına göre uygun işlevsellik sağlaması için
        /// 0 pda, 1 smartphone olarak belirtilmelidir!
        /// </summary>
        /// <param name="osp"></param>
        public static void LTM_ayar_OS(int osp)
        {
            Platform = osp;
        }
        #endregion

        /// <summary>
        /// cihaz serial numaramızı veriri
        /// </summary>
        /// <returns>cihaz serialnumarası</returns>
        #region cihaz serialno

        public static string LTM_ver_cihazID()
        {
            // The 20 bytes hold five 4-byte ints: total size, vendor id offset, vendor id size,
            // serial offset and serial size. The id bytes are placed after these fields once the
            // buffer is large enough.
            byte[] buffer = new byte[20];
            int bytesReturned;
            bool isSuccess = false;

            // Prepare the buffer.
            int bufferSize = buffer.Length;

            // Format the buffer for the input parameter.
            BitConverter.GetBytes(bufferSize).CopyTo(buffer, 0);

            // The loop ends only on success or by throwing. Each failed call either throws or
            // grows the buffer and retries.
            for (bytesReturned = 0; !isSuccess; )
            {
                isSuccess = KernelIoControl(((int)IOCTL_HAL_GET_DEVICEID),
                                            IntPtr.Zero, 0,
                                            buffer, bufferSize,
                                            ref bytesReturned);

                if (isSuccess)
                    break; // The call is successful. Break out of the loop.

                int error = Marshal.GetLastWin32Error();

                switch (error)
                {
                    case ERROR_NOT_SUPPORTED:
                        // The function is not supported.
                        throw new NotSupportedException("IOCTL_HAL_GET_DEVICEID is not supported on this device",
                            new Win32Exception(error));

                    // The driver writes the required size into the first int of the too-small
                    // buffer. That size is read before the array is replaced, because the new
                    // array starts zeroed.
                    case ERROR_INSUFFICIENT_BUFFER:
                        // The buffer size is insufficient.
                        // Read the new buffer size from DEVICE_ID.dwSize member and reallocate the buffer.
                        bufferSize = BitConverter.ToInt32(buffer, 0);
                        buffer = new byte[bufferSize];

                        // Put the new buffer size in the buffer overwriting the previous size.
                        BitConverter.GetBytes(bufferSize).CopyTo(buffer, 0);
                        break;

                    default:
                        throw new Win32Exception(error, "Unexpected error");
                }
            }

            // The offsets are counted from the start of the buffer, so they index into the same
            // array the call filled.
            int vendorIDOffset = BitConverter.ToInt32(buffer, (int)4);
            int vendorIDSize = BitConverter.ToInt32(buffer, (int)8);
            int serialNumberOffset = BitConverter.ToInt32(buffer, (int)12);
            int serialNumberSize = BitConverter.ToInt32(buffer, (int)16);

            StringBuilder resultBuilder = new StringBuilder(); ;

            // Each byte becomes two uppercase hex digits. For example, vendor bytes 0x01, 0xAB and
            // serial bytes 0x0C, 0x20 give "01AB-0C20".
            for (int i = vendorIDOffset; i < vendorIDOffset + vendorIDSize; i++)
                resultBuilder.Append(string.Format("{0:X2}", buffer[i]));

            resultBuilder.Append("-");

            for (int i = serialNumberOffset; i < serialNumberOffset + serialNumberSize; i++)
                resultBuilder.Append(string.Format("{0:X2}", buffer[i]));

            return resultBuilder.ToString();
        }
        #endregion
        
        /// <summary>
        /// cymera win mobile library version numarasını geri veriri
        /// </summary>
        /// <returns>sürüm numarası</returns>
        public static string LTM_ver_surum()
        {
            return "1.05";
        }

        /// <summary>
        /// cihazınızda üst bölümde yer alan taskbarı göstermek ve gizlemek için kullanılır
        /// </summary>
        /// <param name="deger">true ise gösterir false ise gizler</param>
        /// 
        #region startbargoster

        public static void LTM_startbar_goster(bool deger)
        {
            IntPtr taskbar;
            if (deger)
            {
                // Looks up the taskbar by window class only, because the empty title is passed as
                // the window name.
                taskbar = FindWindow("HHTaskBar", "");
                ShowWindow(taskbar, SW_SHOW);
                EnableWindow(taskbar, true);
            }
            else
            {
                taskbar = FindWindow("HHTaskBar", "");
                ShowWindow(taskbar, SW_HIDE);
                // Disabling as well as hiding keeps the taskbar from taking input while hidden.
                EnableWindow(taskbar, false);
            }

        }

        #endregion
        /// <summary>
        /// pil durumunu gösterir! 
        /// 0   kalanpil yok yada bulunamadı
        /// 1   0-20%
        /// 2   21-40%
        /// 3   41-60%
        /// 4   61-80%
        /// 5   81-100%
        /// </summary>
        /// <returns></returns>
        #region pildurum

        public static int LTM_ver_pildurum()
        {
            // 0 here is the same value as "no battery found", so callers cannot tell the two
            // apart.
            if ( Platform==-1) return 0;
            if ( Platform == 1) return 0;//pda dışında bir ortamda!
         
            return ver_pildurum();
        }
        /// <summary>
        /// Public and without the Platform check, so it reads the battery on any platform. It
        /// returns 0 if the read throws or gives a level not listed below.
        /// </summary>
        public static int ver_pildurum()
        {
            int batarya = 0;
                try
                {
                    BatteryLevel pls = SystemState.PowerBatteryStrength;
                    switch (pls)
                    {
                        case BatteryLevel.VeryLow: batarya = 1; break;
                        case BatteryLevel.Low: batarya = 2; break;
                        case BatteryLevel.Medium: batarya = 3; break;
                        case BatteryLevel.High: batarya = 4; break;
                        case BatteryLevel.VeryHigh: batarya = 5; break;
                    }

                    return batarya;
                }
                catch
                {
                    return batarya;
                }
        }
        #endregion
        /// <summary>
        /// cihazın bluetooth'unun ismini verir. Eğer bluetooth cihazı yok yada acık değilse belli değildir.
        /// </summary>
        /// <returns>cihazın bluetooth ismi</returns>
        #region bluetooth
        public static string LTM_ver_btcon_name()
        {
            // The value is passed through as read, and may be null or empty when no Bluetooth
            // connection is described.
            string btname = SystemState.ConnectionsBluetoothDescriptions;
            return btname;
        }
        /// <summary>
        /// 1 ise donanım vardır ve açıktır.
        /// 0 donanım yok yada kapalıdır
        /// -1  bluetooth durumu okunamadı
        /// 
        /// </summary>
        /// <returns></returns>
        public static int LTM_ver_bluetoothdurum()
        {
            int btsonuc = 0;
            try
            {
                // A missing radio gives 0, not -1. Only an exception while reading gives -1.
                if (SystemState.BluetoothStateHardwarePresent)
                {
                    if (SystemState.BluetoothStatePowerOn)
                    {
                        btsonuc = 1;
                    }
                    else
                        btsonuc = 0;
                }
            }
            catch
            { btsonuc = -1; }

            return btsonuc;


        }

        #endregion
        //#######################################################################################
        //version kontrolleri
        //#######################################################################################
        
        #region burdantanı

            #region wifidurum
            /// <summary>
            /// wifi durumunu veriri -1 donanım yok 0 wifi kapalı 1 wifi açık 2 wifi bağlı 
            /// </summary>
            /// <returns></returns>


        #endregion
        public static int LTM_ver_wifidurum()
            {
                int wifisonuc = 0;
                try
                {
                    // Both missing hardware and a failed read give -1.
                    if (SystemState.WiFiStateHardwarePresent)
                    {
                        if (SystemState.WiFiStatePowerOn)
                        {
                            if (SystemState.WiFiStateConnected)
                            {
                                wifisonuc = 2;
                            }
                            else
                            {
                                wifisonuc = 1;
                            }
                        }
                        else
                        {
                            wifisonuc = 0;
                        }
                    }
                    else
                    {
                        wifisonuc = -1;
                    }
                }
                catch
                {
                    wifisonuc = -1;
                }

                return wifisonuc;
            }

            #region gprsdurum
            /// <summary>
            /// gprs durumu verir -1 gprs donanımı yok yada belli değil 0 gprs kapsamı yok 
            /// 1 gprs kapsamı var
            /// </summary>
            /// <returns></returns>
            public static int GetGprsStatus()
            {
                // Only an exception while reading gives -1. Otherwise the result is 0 or 1 from
                // the coverage flag.
                int gprssonuc;
                try
                {
                    if (SystemState.PhoneGprsCoverage)
                    {
                        gprssonuc = 1;
                    }
                    else
                    {
                        gprssonuc = 0;
                    }
                }
                catch
                {
                    gprssonuc = -1;
                }
                return gprssonuc;
            }

            #endregion
            #region gprsvar
            /// <summary>
            /// bulunulan lokasyonda gprs sinyali var mı?
            /// </summary>
            /// <returns>true gprs sinyali var!</returns>
            public static bool LTM_ver_gprsvar()
            {
                bool sonuc;
                // This has no try block, so an exception from the status read reaches the caller.
                // The same holds for the two methods below.
                if (SystemState.CellularSystemAvailableGprs)
                    sonuc = true;
                else
                    sonuc = false;
                    

                return sonuc;


            }

            #endregion

            #region gprsküllanılabilir
            /// <summary>
            /// gprs bağlantı sağlanabilir mi
            /// </summary>
            /// <returns></returns>
            public static bool LTM_ver_gprskullanılabilir()
            {
                bool sonuc;
                if (SystemState.PhoneGprsCoverage)
                    sonuc = true;
                else
                    sonuc = false;
                
                return sonuc;

            }
#endregion

            #region gprsbağlı
            /// <summary>
            /// Http destinasyonu için gprs bağlı mı?
            /// </summary>
            /// <returns></returns>
            public static bool IsGprsConnected()
            {
                bool sonuc;
                if (SystemState.CellularSystemConnectedGprs)
                    sonuc = true;
                else
                    sonuc = false;
                
                return sonuc;

            }

            #endregion

        #endregion
            #region göstergüçbilgiekranı

            public static void LTM_goster_bilgiekran()
            {
                indicatorfrm r = new indicatorfrm();
                r.ShowIndicator();
                // Disposed as soon as ShowIndicator returns, so the form cannot be reused after
                // this call.
                r.Dispose();
            }
            #endregion

    }
        #endregion
}
