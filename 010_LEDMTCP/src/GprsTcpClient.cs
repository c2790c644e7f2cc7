/*
 * Sends a text line, a file, or a command to one TCP endpoint and reads the reply, optionally
 * bringing up a cellular data connection through the Windows CE connection manager first. Each
 * public send call starts OpenTCPConn on a worker thread and polls once a second, up to TIMEOUT
 * times, until that thread sets _BAGLI or clears _BAGLA_DEVAM. The caller's thread then uses the
 * static mainSocket and closes it. Connection-manager handles are cached in ht, keyed by URL
 * string, so repeated setups reuse one connection until it is released. All state is static, so
 * every caller shares one socket, one flag set and the settings made by the LTM_ayar_ setters.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;

namespace LEDM_TCP
{
    public class GprsTcpClient
    {
        /// <summary>
        /// The field order and types are read by position under Sequential layout when the struct
        /// is passed by reference to ConnMgrEstablishConnectionSync, so reordering or retyping
        /// fields changes what the native side sees.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ConnectionInfo
        {
            public uint cbSize;
            public uint dwParams;
            public uint dwFlags;
            public uint dwPriority;
            public int bExclusive;
            public int bDisabled;
            public Guid guidDestNet;
            public IntPtr hWnd;
            public uint uMsg;
            public uint lParam;
            public uint ulMaxCost;
            public uint ulMinRcvBw;
            public uint ulMaxConnLatency;
        }
        [DllImport("cellcore.dll")]
        private static extern int ConnMgrMapURL(string pwszURL, ref Guid pguid, IntPtr pdwIndex);
        [DllImport("cellcore.dll")]
        private static extern int ConnMgrEstablishConnectionSync(ref ConnectionInfo ci, ref IntPtr phConnection, uint dwTimeout, ref uint pdwStatus);
        [DllImport("cellcore.dll")]
        private static extern IntPtr ConnMgrApiReadyEvent();
        [DllImport("cellcore.dll")]
        private static extern int ConnMgrReleaseConnection(IntPtr hConnection, int bCache);
        [DllImport("coredll.dll")]
        private static extern int CloseHandle(IntPtr hObject);
        /// <summary>
        /// S_OK (zero) is the success result checked after each connection-manager call.
        /// </summary>
        private const int S_OK = 0;
        private const uint CONNMGR_PARAM_GUIDDESTNET = 0x00000001;
        private const uint CONNMGR_FLAG_PROXY_HTTP = 0x00000001;
        private const uint CONNMGR_PRIORITY_USERINTERACTIVE = 0x00008000;
        private const uint INFINITE = 0xffffffff;
        private const uint CONNMGR_STATUS_CONNECTED = 0x00000010;
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 1;

        /// <summary>
        /// Maps a URL string to its boxed connection handle; an entry exists only between a
        /// successful setup and its release.
        /// </summary>
        private static Hashtable ht = new Hashtable();
        private static bool Setup(Uri url)
        {
            return LTM_GPRSSetup(url.ToString());
        }
        public static bool LTM_GPRSSetup(string urlStr)
        {
            ConnectionInfo ci;
            IntPtr hConnection;
            uint status;
            if (platformCode == -1) return false;
            if (platformCode == 1) return true;
            ci = new ConnectionInfo();
            hConnection = IntPtr.Zero;
            status = 0;

            // If already have one, just leave
            if (ht[urlStr] != null)
                return true;

            // Map the URL for connetion information
            if (ConnMgrMapURL(urlStr, ref ci.guidDestNet, IntPtr.Zero) != S_OK)
                return false;

            // cbSize is set from the marshalled size of the struct itself, so it stays correct if
            // the layout changes.
            ci.cbSize = (uint)Marshal.SizeOf(ci);
            ci.dwParams = CONNMGR_PARAM_GUIDDESTNET;
            ci.dwFlags = CONNMGR_FLAG_PROXY_HTTP;
            ci.dwPriority = CONNMGR_PRIORITY_USERINTERACTIVE;
            ci.bExclusive = 0;
            ci.bDisabled = 0;
            ci.hWnd = IntPtr.Zero;
            ci.uMsg = 0;
            ci.lParam = 0;

            // Create the actual connection (sync)
            if ((ConnMgrEstablishConnectionSync(ref ci, ref hConnection, INFINITE, ref status) != S_OK) && (status != CONNMGR_STATUS_CONNECTED))
                return false;
            // Add to the hashtable
            ht[urlStr] = hConnection;
            // Execution gets here when the connect call returned S_OK or its status reported
            // connected; the handle is cached under the exact string, so a different spelling of
            // the same URL gets its own entry.
            return true;
        }
        private static bool Release(Uri url)
        {
            if (platformCode == -1) return false;
            if (platformCode == 1) return true;
            return LTM_GPRSRelease(url.ToString());
        }
        /// <summary>
        /// This public entry point always removes the table entry after releasing it.
        /// </summary>
        public static bool LTM_GPRSRelease(string urlStr)
        {
            return Release(urlStr, true);
        }
        /// <summary>
        /// The result is false only when ConnMgrReleaseConnection fails. The handle is closed
        /// either way, and a URL with no entry counts as success. removeNode is false only when
        /// called from LTM_GPRSReleaseAll.
        /// </summary>
        private static bool Release(string urlStr, bool removeNode)
        {
            bool bResult = true;
            IntPtr hConnection;
            if (platformCode == -1) return false;
            if (platformCode == 1) return true;
            hConnection = IntPtr.Zero;

            // If the entry is not in there, just leave
            if (ht[urlStr] == null)
                return true;
            // The table stores the handle boxed as object, so it is unboxed back to IntPtr here.
            hConnection = (IntPtr)ht[urlStr];

            //Release handle
            if (ConnMgrReleaseConnection(hConnection, 0) != S_OK)
                bResult = false;
            //// close handle
            CloseHandle(hConnection);// return value not checked for this call

            // remove from the hashtable
            if (removeNode)
                ht.Remove(urlStr);

            return bResult;
        }
        /// <summary>
        /// Entries are released inside the loop but not removed, because changing a Hashtable while
        /// enumerating it makes the next MoveNext throw.
        /// </summary>
        public static void LTM_GPRSReleaseAll()
        {
            DictionaryEntry de;
            if (platformCode == -1) return;
            if (platformCode == 1) return;
            System.Collections.IDictionaryEnumerator _enum = ht.GetEnumerator();
            while (_enum.MoveNext())
            {
                de = (DictionaryEntry)_enum.Current;
                // close the connection but leave the node
                // so it can be re-opened later
                Release((string)de.Key, false);
            }
            // After the clear, the next LTM_GPRSSetup finds no entry and opens a new connection.
            ht.Clear();
        }
        /// <summary>
        /// When the program is shutting down, the finalizer releases every cached cellular
        /// connection. The table is static and shared by every caller, so an instance collected
        /// earlier leaves it alone.
        /// </summary>
        ~GprsTcpClient()
        {
            if (Environment.HasShutdownStarted) LTM_GPRSReleaseAll();
        }
        public static Image background = null;
        public static SizeF AUTOSCALEDIMENTIONS = new SizeF(96.0F, 96.0F);
        /// <summary>
        /// At the default of -1, every connection-manager path returns false until LTM_ayar_OS sets
        /// another value.
        /// </summary>
        public static int platformCode = -1;
        /// <summary>
        /// Receive buffer length in bytes. String_gonder and Dosya_gonder read a single Receive
        /// into it, while Data_al refills it once per record.
        /// </summary>
        public static long ALINANTAMPONGENISLIGI = 50;
        public static void LTM_ayar_arkafon(Image fonimage)
        {
            background = fonimage;
        }
        public static void LTM_ayar_autoscaledimentions(SizeF autoscaledimentions)
        {
            AUTOSCALEDIMENTIONS = autoscaledimentions;
        }
        /// <summary>
        /// Only for platformCode 0, this wraps the native ready event in a ManualResetEvent so
        /// WaitOne can block on it, with no timeout, until the connection manager API can be used.
        /// The native handle is closed afterwards.
        /// </summary>
        public static void LTM_init()
        {
            if (platformCode == 0)
            {
                ManualResetEvent connMgrReady = new ManualResetEvent(false);
                connMgrReady.Handle = ConnMgrApiReadyEvent();
                connMgrReady.WaitOne();
                CloseHandle(connMgrReady.Handle);
            }
        }
        public static void LTM_ayar_OS(int osp)
        {
            platformCode = osp;
        }
        /// <summary>
        /// The value is the number of one-second polls a send makes, so 10 allows roughly ten
        /// seconds for the connect.
        /// </summary>
        public static void LTM_ayar_timeout(int saniye)
        {
            TIMEOUT = saniye;
        }
        /// <summary>
        /// Zero or negative widths are ignored, so the previous buffer size stays.
        /// </summary>
        public static void LTM_ayar_tampongenisligi(int genislik)
        {
            if (genislik > 0)
            {
                ALINANTAMPONGENISLIGI = genislik;
            }
        }
        public static string LTM_ver_surum()
        {
            return "1.05";
        }

        private static int TIMEOUT = 10;
        /// <summary>
        /// IPAddress.Parse accepts only an address literal and throws FormatException on other
        /// text. Until this is called, TCP_IP is null, and building the IPEndPoint throws inside
        /// OpenTCPConn, which ends in a failed connect.
        /// </summary>
        public static void LTM_ayar_host(string host)
        {
            TCP_IP = IPAddress.Parse(host);
        }
        public static void LTM_ayar_port(int port)
        {
            TCP_PORT = port;
        }
        private static IPAddress TCP_IP;
        private static int TCP_PORT = 5640;
        static Thread mythread = null;
        /// <summary>
        /// Set from the gprs argument of the current send and read by the worker thread.
        /// </summary>
        private static bool _GPRS;
        /// <summary>
        /// Set to true by the worker only after Connect succeeded.
        /// </summary>
        private static bool _BAGLI;
        /// <summary>
        /// Stays true while the worker is still trying and is cleared once it finishes, whether it
        /// succeeded or gave up.
        /// </summary>
        private static bool _BAGLA_DEVAM;
        /// <summary>
        /// Returns "X" when no connection is made within TIMEOUT seconds; otherwise it returns what
        /// Dosya_gonder returns.
        /// </summary>
        public static string LTM_dosya_gonder(string dosyayoluismi, string onmetin, bool sonucbekle, bool gprs)
        {
            _GPRS = gprs;
            _BAGLA_DEVAM = true;
            _BAGLI = false;
            mythread = new Thread(new ThreadStart(OpenTCPConn));
            mythread.Start();
            // Each pass sleeps one second while the worker is still trying, and breaks as soon as
            // it has connected or given up. For example, with a connect that takes 2.5 seconds,
            // passes 0 to 2 sleep and pass 3 sees _BAGLI and breaks.
            for (int i = 0; i < TIMEOUT; i++)
                if (!_BAGLI)
                    if (_BAGLA_DEVAM) Thread.Sleep(1 * 1000);
                    else break;
                else break;
            // Stops a worker that is still blocked in Connect when the polls run out; a finished
            // worker is unaffected.
            mythread.Abort();
            if (_BAGLI == false) return "X";
            return Dosya_gonder(dosyayoluismi, onmetin, sonucbekle, gprs);
        }
        /// <summary>
        /// Same connect-and-poll sequence as LTM_dosya_gonder, then hands off to String_gonder.
        /// </summary>
        public static string LTM_string_gonder(string data, bool sonucbekle, bool gprs)
        {
            _GPRS = gprs;
            _BAGLA_DEVAM = true;
            _BAGLI = false;
            mythread = new Thread(new ThreadStart(OpenTCPConn));
            mythread.Start();
            for (int i = 0; i < TIMEOUT; i++)
                if (!_BAGLI)
                    if (_BAGLA_DEVAM) Thread.Sleep(1 * 1000);
                    else break;
                else break;
            mythread.Abort();
            if (_BAGLI == false) return "X";
            return String_gonder(data, sonucbekle, gprs);
        }
        /// <summary>
        /// Same connect-and-poll sequence, but a failed connect returns null instead of "X".
        /// </summary>
        public static System.Collections.Generic.List<string> LTM_data_al(string komut, bool gprs)
        {
            System.Collections.Generic.List<string> ret = new System.Collections.Generic.List<string>();
            _GPRS = gprs;
            _BAGLA_DEVAM = true;
            _BAGLI = false;
            mythread = new Thread(new ThreadStart(OpenTCPConn));
            mythread.Start();
            for (int i = 0; i < TIMEOUT; i++)
                if (!_BAGLI)
                    if (_BAGLA_DEVAM) Thread.Sleep(1 * 1000);
                    else break;
                else break;
            mythread.Abort();
            if (_BAGLI == false) return null;
            return Data_al(komut, gprs);
        }

        /// <summary>
        /// Each byte becomes one char. Reading stops at the first zero byte or the end of the
        /// array, and a '/' is kept and ends the string. For example, bytes "OK/xyz" give "OK/",
        /// "AB\0CD" gives "AB", and an all-zero buffer gives "".
        /// </summary>
        private static string stringcevir(Byte[] x)
        {
            string sonuc = "";
            for (int p = 0; ((p < x.GetLength(0)) && (x[p] != '\x0000')); p++)
            {
                sonuc += (char)x[p];
                if ((x[p] == '/')) break;
            }
            return sonuc;
        }
        /// <summary>
        /// Each char keeps only its low byte, and a newline byte (10) is appended. For example,
        /// "ABC" becomes 41 42 43 0A, four bytes.
        /// </summary>
        private static Byte[] bytecevir2(string x)
        {
            Byte[] sonuc = new byte[x.Length + 1];
            for (int i = 0; i < x.Length; i++)
                sonuc[i] = (byte)x[i];
            sonuc[x.Length] = 10;
            return sonuc;
        }
        public static void LTM_GPRS_init()
        {
            if (platformCode == 0)
            {
                ManualResetEvent connMgrReady = new ManualResetEvent(false);
                connMgrReady.Handle = ConnMgrApiReadyEvent();
                connMgrReady.WaitOne();
                CloseHandle(connMgrReady.Handle);
            }
        }
        /// <summary>
        /// The stream is closed here, so callers do not close it. A length beyond int range makes
        /// Convert.ToInt32 throw, which Dosya_gonder turns into "X".
        /// </summary>
        static Byte[] stream2byte(System.IO.Stream resim)
        {
            int length = Convert.ToInt32(resim.Length);
            byte[] data = new byte[length];
            resim.Read(data, 0, length);
            resim.Close();
            return data;
        }
        /// <summary>
        /// Created by OpenTCPConn on the worker thread, then used and closed by the send methods on
        /// the caller's thread.
        /// </summary>
        static Socket mainSocket;

        /// <summary>
        /// With GPRS, a cached connection for a fixed URL string is set up first. If the first
        /// Connect throws, every cached connection is released, the method waits for the connection
        /// manager to be ready, sets up again and retries Connect once. A failed setup skips the
        /// connect entirely and leaves _BAGLI false with _BAGLA_DEVAM cleared, which ends the
        /// caller's polling at once.
        /// </summary>
        private static void OpenTCPConn()
        {
            _BAGLI = false;
            _BAGLA_DEVAM = true;

            bool bagla;
            // If its GPRS then set it up
            if (_GPRS)
                if (!LTM_GPRSSetup("http://www.com")) _BAGLA_DEVAM = false;

            if (_BAGLA_DEVAM)
            {
                // Connect...release and retry in failure on GPRS
                bagla = false;
                mainSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    mainSocket.Connect(new IPEndPoint(TCP_IP, TCP_PORT));
                    bagla = true;
                }
                catch
                {
                    if (_GPRS)
                    {
                        LTM_GPRSReleaseAll();
                        LTM_GPRS_init();
                        if (!LTM_GPRSSetup("http://www.com")) _BAGLA_DEVAM = false;
                        if (_BAGLA_DEVAM)
                        {
                            mainSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                            try
                            {
                                mainSocket.Connect(new IPEndPoint(TCP_IP, TCP_PORT));
                                bagla = true;
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        bagla = false;
                    }
                }

                // Both branches clear _BAGLA_DEVAM, so the polling loop always stops once this
                // point is reached.
                if (!bagla)
                {
                    _BAGLI = false;
                    _BAGLA_DEVAM = false;
                }
                else
                {
                    _BAGLI = true;
                    _BAGLA_DEVAM = false;
                }
            }
        }
        /// <summary>
        /// The data is sent as one newline-terminated line. With sonucbekle, a single Receive is
        /// read and the reply is returned up to its first zero byte or '/'; otherwise the result is
        /// "OK". Any socket exception gives "X".
        /// </summary>
        private static string String_gonder(string data, bool sonucbekle, bool gprs)
        {
            // Build command and convert it to byte[]
            Byte[] byteData = bytecevir2(data);
            try
            {
                // Send command over this sockets
                mainSocket.Send(byteData, byteData.Length, SocketFlags.None);
                if (sonucbekle)
                {
                    byteData = new Byte[ALINANTAMPONGENISLIGI];//receive buffer size
                    // Read output stream from socket
                    mainSocket.Receive(byteData);
                }
                if (mainSocket.Connected) mainSocket.Close();
                // If the peer closed without sending anything, the buffer stays zeroed and the
                // result is "".
                if (sonucbekle) return stringcevir(byteData);
                return "OK";
            }
            catch (System.Exception)
            {
                if (mainSocket.Connected) mainSocket.Close();
                return "X";
            }
        }
        /// <summary>
        /// The wire order is the onmetin line, then a "BOY=&lt;length&gt;" line, then the raw file
        /// bytes. For example, a 1234-byte file sends "BOY=1234\n" followed by 1234 bytes. A file
        /// that cannot be opened returns "Z" before anything is sent.
        /// </summary>
        private static string Dosya_gonder(string dosyayoluismi, string onmetin, bool sonucbekle, bool gprs)
        {
            // Build command and convert it to byte[]
            // Send command  and file data

            Byte[] byteData;
            System.IO.Stream str = null;
            Byte[] fData;
            try
            {
                // read file into Byte array
                try
                {
                    // The inner try separates an open failure, which gives "Z", from a socket
                    // failure, which gives "X".
                    str = new System.IO.FileStream(dosyayoluismi, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                }
                catch
                {
                    return "Z";
                }
                fData = stream2byte(str);

                // Create command and convert it to byte[];
                byteData = bytecevir2(onmetin);
                mainSocket.Send(byteData, byteData.Length, SocketFlags.None);

                // Send header of the file stream here...
                string hdr = "BOY=" + fData.Length.ToString();
                byteData = bytecevir2(hdr);

                // Send file size, then the file data
                mainSocket.Send(byteData, byteData.Length, SocketFlags.None);
                mainSocket.Send(fData, fData.Length, SocketFlags.None);
                if (sonucbekle)
                {
                    byteData = new Byte[ALINANTAMPONGENISLIGI];
                    mainSocket.Receive(byteData);
                }
                if (mainSocket.Connected) mainSocket.Close();
                if (sonucbekle) return stringcevir(byteData);
                return "OK";
            }
            catch (System.Exception)
            {
                if (mainSocket.Connected) mainSocket.Close();
                return "X";
            }
        }
        /// <summary>
        /// Sends komut as one line, then treats each Receive as one record. Each record is added
        /// after being cut at its first zero byte or '/'. Reading stops when the peer closes
        /// (Receive returns 0) or a record starts with "//". Returns null on any exception, unlike
        /// the empty list returned when no records arrive.
        /// </summary>
        private static System.Collections.Generic.List<string> Data_al(string komut, bool gprs)
        {
            System.Collections.Generic.List<string> ret = new System.Collections.Generic.List<string>();
            Byte[] byteData;
            string value;
            int alinan;
            try
            {
                byteData = bytecevir2(komut);
                mainSocket.Send(byteData, byteData.Length, SocketFlags.None);
                value = "";
                // The buffer is reused between receives; the bytes past what each receive brought
                // are cleared, so a shorter record does not carry leftovers of a longer earlier one.
                byteData = new Byte[ALINANTAMPONGENISLIGI];
                while (true)
                {
                    if ((alinan = mainSocket.Receive(byteData)) == 0) break;
                    Array.Clear(byteData, alinan, byteData.Length - alinan);
                    value = stringcevir(byteData);
                    // stringcevir stops after the first '/', so the "//" end marker reads as "/".
                    if ((value == "/") && (byteData[1] == '/')) break;
                    // A record starting with '/' and then any byte other than '/' is still added,
                    // as "/".
                    ret.Add(value);
                };
                // Reached after the end marker or the peer's close; records collected so far are
                // returned.
                if (mainSocket.Connected) mainSocket.Close();
                return ret;
            }
            catch (System.Exception)
            {
                if (mainSocket.Connected) mainSocket.Close();
                return null;
            }
        }
    }
}
