// Stand-in for Bluebird.BIP.Printer.Printer (the built-in thermal printer of the Bluebird
// handheld). The printer is the file "BLUEBIRD<port>.prn" in the print folder (see
// CFPrinting.PrintFolder); PrintText appends the text one byte a character.
using System;
using System.IO;
using System.Text;

namespace Bluebird.BIP.Printer
{
    public class Printer
    {
        private string port;

        public void Open(int port)
        {
            this.port = "BLUEBIRD" + port.ToString();
        }

        public bool IsOpened()
        {
            return port != null;
        }

        // Print darkness of the thermal head; a file has none.
        public void SetDensity(int density)
        {
        }

        public void PrintText(string text, int option)
        {
            if (port == null) throw new IOException("Printer is not open");
            byte[] b = Encoding.GetEncoding(28591).GetBytes(text);
            using (FileStream f = CFPrinting.PrintFolder.Open(port)) f.Write(b, 0, b.Length);
        }

        public void WaitUntilPrintEnd()
        {
        }

        public void Close()
        {
            port = null;
        }
    }
}
