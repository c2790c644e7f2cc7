// Stand-in for the port object of CFPrinting.SmartDevicePrintEngine (commDevice): Init opens the
// port, Send writes bytes to it, ClosePort closes it. Here the port is the file of the engine's
// Port in the print folder (see PrintFolder); a Send on a closed port opens it first.
using System;
using System.IO;

namespace CFPrinting
{
    public class CommDevice
    {
        private SmartDevicePrintEngine engine;
        private FileStream port;

        public CommDevice(SmartDevicePrintEngine engine)
        {
            this.engine = engine;
        }

        public void Init()
        {
            if (port == null) port = PrintFolder.Open(engine.Port);
        }

        public void Send(byte[] data, int length)
        {
            Init();
            port.Write(data, 0, Math.Min(length, data.Length));
            port.Flush();
        }

        public void Send(params byte[] data)
        {
            Send(data, data.Length);
        }

        public void ClosePort()
        {
            if (port != null) port.Close();
            port = null;
        }
    }
}
