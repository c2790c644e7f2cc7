/*
 * Discovers nearby Bluetooth devices, keeps their addresses in static lists, and binds a chosen
 * device as the default serial port profile (SPP) port. The discovery method must run first
 * because it fills the shared arrays that the lookup and binding methods index into. Results come
 * back as integer codes, 0 for success and negative values for failure. Some errors are shown to
 * the user in message boxes instead.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using Calib;
using System.Windows.Forms;
using System.Threading;

namespace LORDAVAN
{
    public class lib
    {
        /// <summary>
        /// Address strings kept in the same index order as DeviceInfo, so a match found by Kontrol
        /// can index DeviceInfo directly.
        /// </summary>
        static String[] liste;
        /// <summary>
        /// Goes into the inquiry as the buffer capacity, 16, and is passed by ref so the count it
        /// holds afterwards sizes liste.
        /// </summary>
        static int DeviceNumber;
        private static BluetoothLibNet.BTST_DEVICEINFO[] DeviceInfo;
        private static int[] DeviceHandle;
      /// <summary>
      /// Holds the most recent library return code, and each call overwrites it.
      /// </summary>
      static int rs=0;
        #region Yardımcı Functionlar
        public static string LTM_ver_surum()
        {
            return "1.00";
        }
        public static int LTM_casio_IT600_bluetoothkopar()
        {
            return BluetoothLibNet.Api.BTDeInitialize();
        }
        public static int LTM_casio_IT600_bluetoothlistedoldur()
        {
            Thread.Sleep(500);
            try
            {
                rs = BluetoothLibNet.Api.BTInitialize();
                if (rs == 0)
                {
                    DeviceNumber = 16;
                    DeviceInfo = new BluetoothLibNet.BTST_DEVICEINFO[DeviceNumber];
                    DeviceHandle = new int[DeviceNumber];

                    for (int i = 0; i < DeviceNumber; i++)
                    {
                        DeviceInfo[i] = new BluetoothLibNet.BTST_DEVICEINFO();
                        DeviceHandle[i] = 0;
                    }

                    // If three devices answer and DeviceNumber comes back as 3, liste gets three
                    // slots and only DeviceInfo[0..2] are read.
                    rs = BluetoothLibNet.Api.BTInquiry(DeviceHandle, ref DeviceNumber, 5000);
                    liste = new string[DeviceNumber];
                    rs = BluetoothLibNet.Api.BTGetDeviceInfo(DeviceInfo, DeviceNumber, DeviceHandle);
                    for (int i = 0; i < DeviceNumber; i++)
                    {
                        liste[i] = CharArrayToString(DeviceInfo[i].DeviceAddress);
                        // Keeps the first 17 characters, the length of a colon-separated address
                        // such as AA:BB:CC:DD:EE:FF, so callers must pass exactly that form to
                        // match.
                        liste[i] = liste[i].Substring(0, 17);
                    }
                    return 0;
                }
                else return -1;

            }
            catch (Exception d)
            {
                MessageBox.Show(d.Message); return -2;
            }
            finally
            {
                // Runs on success too, so the stack is shut after every scan while the static
                // lists stay filled.
                BluetoothLibNet.Api.BTDeInitialize();
            }
        }
        public static int LTM_casio_IT600_bluetoothbagla_adres(string adres, string pass)
        {
            // Binds once and deinitializes, then the lines below bind the same slot again and
            // leave the library initialized.
            WriteMacAddress(adres);
            // Binds the list slot that matches the address, or returns -1 when it is absent; pass
            // is never used.
            int sira = Kontrol(adres);
            if (sira == -1) return -1;
            ConnectDeviceByIndex(sira);
            return 0;
        }
        #endregion
        public static void WriteMacAddress(string macadress)
        {

            int sstatus = -1;

            rs = BluetoothLibNet.Api.BTInitialize();

            if (rs == 0)
            {

                sstatus = Kontrol(macadress);
                if (sstatus != -1)
                {
                    Thread.Sleep(200);
                    try
                    {



                        rs = BluetoothLibNet.Api.BTSetDefaultDevice(DeviceInfo[sstatus], "BTPORT_SERIAL"); //bind the selected devices as a SPP serial port

                        rs = BluetoothLibNet.Api.BTInitialize(); //initialize the SPP port of the selected device  


                    }
                    catch (Exception)
                    {
                        MessageBox.Show("HATA:Port Açılamadı.");
                        BluetoothLibNet.Api.BTDeInitialize();
                    }
                    finally
                    {
                        BluetoothLibNet.Api.BTDeInitialize();
                    }
                }

            }
            else
            {
                // Shown only when initialization fails; an address missing from the list returns
                // silently.
                MessageBox.Show("Seçili Yazıcı Bulunamadı!");
                BluetoothLibNet.Api.BTDeInitialize();

            }

        }

        static int Kontrol(string macadress)
        {
            int index = -1;
            // Uses exact, case-sensitive string equality, and the first match wins if an address
            // appears twice.
            for (int i = 0; i < liste.Length; i++)
            {
                if (macadress == liste[i])
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        public static void ConnectDeviceByIndex(int sira)
        {
            // Does no bounds check, so sira should come from Kontrol. The library stays
            // initialized until LTM_casio_IT600_bluetoothkopar is called.
            rs = BluetoothLibNet.Api.BTSetDefaultDevice(DeviceInfo[sira], "BTPORT_SERIAL"); //bind the selected devices as a SPP serial port
            rs = BluetoothLibNet.Api.BTInitialize(); //initialize the SPP port of the selected device  
        }

        static string CharArrayToString(char[] ch)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ch);
            return sb.ToString();
        }

        /// <summary>
        /// Returns true when ad is a prefix of ch, and also when ad is empty. Any exception, such
        /// as ch being shorter than ad, gives false.
        /// </summary>
        static bool karsilastir(char[] ch, String ad)
        {
            try
            {
                Boolean onay = true;

                for (int i = 0; i < ad.Length; i++)
                {
                    if (ad[i] != ch[i])
                    {
                        onay = false;
                        break;
                    }
                }
                return onay;
            }
            catch { return false; }
        }
    }
}
