// Stand-in for Microsoft.WindowsMobile.Status.SystemState (Windows Mobile state and notification broker):
// the properties the code reads, answered from this machine where it can tell. Battery: the capacity of a
// battery under /sys/class/power_supply, or VeryHigh (mains powered) when there is none. Bluetooth/WiFi
// hardware: present when /sys/class/bluetooth holds an adapter / a network interface is wireless; both radios
// are configured off on this machine, so never powered on or connected. There is no phone radio: no GPRS.
using System;
using System.IO;

namespace Microsoft.WindowsMobile.Status
{
    public static class SystemState
    {
        const string PowerSupply = "/sys/class/power_supply";

        public static BatteryLevel PowerBatteryStrength
        {
            get
            {
                if (Directory.Exists(PowerSupply))
                {
                    foreach (string d in Directory.GetDirectories(PowerSupply))
                    {
                        string type = Path.Combine(d, "type"), capacity = Path.Combine(d, "capacity");
                        if (!File.Exists(type) || File.ReadAllText(type).Trim() != "Battery" || !File.Exists(capacity)) continue;
                        int c = int.Parse(File.ReadAllText(capacity).Trim());
                        if (c <= 20) return BatteryLevel.VeryLow;
                        if (c <= 40) return BatteryLevel.Low;
                        if (c <= 60) return BatteryLevel.Medium;
                        if (c <= 80) return BatteryLevel.High;
                        return BatteryLevel.VeryHigh;
                    }
                }
                return BatteryLevel.VeryHigh;
            }
        }

        public static string ConnectionsBluetoothDescriptions
        {
            get { return ""; }
        }

        public static bool BluetoothStateHardwarePresent
        {
            get { return Directory.Exists("/sys/class/bluetooth") && Directory.GetFileSystemEntries("/sys/class/bluetooth").Length > 0; }
        }

        public static bool BluetoothStatePowerOn
        {
            get { return false; }
        }

        public static bool WiFiStateHardwarePresent
        {
            get
            {
                if (!Directory.Exists("/sys/class/net")) return false;
                foreach (string d in Directory.GetFileSystemEntries("/sys/class/net"))
                    if (Directory.Exists(Path.Combine(d, "wireless"))) return true;
                return false;
            }
        }

        public static bool WiFiStatePowerOn
        {
            get { return false; }
        }

        public static bool WiFiStateConnected
        {
            get { return false; }
        }

        public static bool PhoneGprsCoverage
        {
            get { return false; }
        }

        public static bool CellularSystemAvailableGprs
        {
            get { return false; }
        }

        public static bool CellularSystemConnectedGprs
        {
            get { return false; }
        }
    }
}
