// Stand-in for CFPrinting.SmartDevicePrintEngine (the .NET CF print engine that writes to a
// serial "COMn:" or Bluetooth serial "BSPn:" port of the handheld). It records every byte sent
// to the port in the port's file in the print folder (see PrintFolder).
using System;

namespace CFPrinting
{
    public class SmartDevicePrintEngine : IDisposable
    {
        private string port;
        private CommDevice comm;

        public SmartDevicePrintEngine()
        {
            comm = new CommDevice(this);
        }

        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        public CommDevice commDevice
        {
            get { return comm; }
        }

        public void Dispose()
        {
            comm.ClosePort();
        }
    }
}
