// Stand-in for CFPrinting.SmartDevicePrintEngine (the .NET CF print engine that writes to a
// serial "COMn:" or Bluetooth serial "BSPn:" port of the handheld). It records every byte sent
// to the port in the port's file in the print folder (see PrintFolder).
using System;

namespace CFPrinting
{
    public class SmartDevicePrintEngine : IDisposable
    {
        public SmartDevicePrintEngine()
        {
            commDevice = new CommDevice(this);
        }

        public string Port { get; set; }

        public CommDevice commDevice { get; private set; }

        public void Dispose()
        {
            commDevice.ClosePort();
        }
    }
}
