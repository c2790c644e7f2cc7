/*
 * Implements BaseAPI for Bluetooth SPP by forwarding each operation directly to the export of the
 * same name in SC600SDKEVC.dll and returning the native result unchanged. The read and write
 * wrappers pass the caller's byte array with a length typed as uint. The [In] and [Out] attributes
 * tell the marshaler which direction the array contents travel.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace SC600BT
{
    class BTAPI : BaseAPI
    {
        [DllImport("SC600SDKEVC.dll", EntryPoint = "OpenBTSPP", SetLastError = true)]
        static extern bool EVCOpenBTSPP();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "CloseBTSPP", SetLastError = true)]
        static extern void EVCCloseBTSPP();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "BTSPPWrite", SetLastError = true)]
        static extern int EVCBTSPPWrite([In] byte[] buff, [In] UInt32 len);
        /// <summary>
        /// Because buff is marked [Out], its contents are copied back into the managed array after
        /// the native call; len is the count the caller allows, and the int result is returned as
        /// is.
        /// </summary>
        [DllImport("SC600SDKEVC.dll", EntryPoint = "BTSPPRead", SetLastError = true)]
        static extern int EVCBTSPPRead([Out] byte[] buff, [In] UInt32 len);
        [DllImport("SC600SDKEVC.dll", EntryPoint = "BTDeviceEnable", SetLastError = true)]
        static extern int EVCBTDeviceEnable();
        [DllImport("SC600SDKEVC.dll", EntryPoint = "BTDeviceDisable", SetLastError = true)]
        static extern int EVCBTDeviceDisable();

        internal override bool OpenBTSPP()
        { return EVCOpenBTSPP(); }
        internal override void CloseBTSPP()
        { EVCCloseBTSPP(); }
        internal override int BTSPPWrite(byte[] buff, uint len)
        { return EVCBTSPPWrite(buff, len); }
        internal override int BTSPPRead(byte[] buff, uint len)
        { return EVCBTSPPRead(buff, len); }
        internal override int BTDeviceEnable()
        { return EVCBTDeviceEnable(); }
        internal override int BTDeviceDisable()
        { return EVCBTDeviceDisable(); }
    }
}
