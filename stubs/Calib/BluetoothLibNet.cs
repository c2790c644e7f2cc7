// Stand-in for Calib.BluetoothLibNet, the Casio handheld's Bluetooth library (BluetoothLibNet.dll): the calls
// LORDAVAN's printer helper makes. The stack initialises and shuts down; this machine has no Bluetooth radio
// in reach, so an inquiry finds no device and binding a device that was not found fails.
using System;

namespace Calib
{
    public class BluetoothLibNet
    {
        public struct BTST_DEVICEINFO
        {
            public char[] DeviceAddress;
        }

        public static class Api
        {
            const int BT_OK = 0;
            const int BT_ERR_NOT_INITIALIZED = -1;
            const int BT_ERR_NO_DEVICE = -2;

            static bool initialized;

            public static int BTInitialize()
            {
                initialized = true;
                return BT_OK;
            }

            public static int BTDeInitialize()
            {
                initialized = false;
                return BT_OK;
            }

            // Searches for devices for up to timeoutMs; count comes in as the room in handles and goes out as
            // the number found.
            public static int BTInquiry(int[] handles, ref int count, int timeoutMs)
            {
                if (!initialized) return BT_ERR_NOT_INITIALIZED;
                count = 0;
                return BT_OK;
            }

            public static int BTGetDeviceInfo(BTST_DEVICEINFO[] info, int count, int[] handles)
            {
                if (!initialized) return BT_ERR_NOT_INITIALIZED;
                return count == 0 ? BT_OK : BT_ERR_NO_DEVICE;
            }

            // Binds a found device as the default device of the given port: no device is ever found.
            public static int BTSetDefaultDevice(BTST_DEVICEINFO info, string port)
            {
                if (!initialized) return BT_ERR_NOT_INITIALIZED;
                return BT_ERR_NO_DEVICE;
            }
        }
    }
}
