// Stand-in for part of CFPrinting (the .NET CF serial/Bluetooth print engine of the handheld):
// where the stand-in printers put what they are given. A printer here is a file per port in a
// print folder: the environment variable LORRINO_PRINT_DIR names it, else "print" under the
// working folder.
using System;
using System.IO;

namespace CFPrinting
{
    internal static class PrintFolder
    {
        public static string Dir
        {
            get
            {
                string d = Environment.GetEnvironmentVariable("LORRINO_PRINT_DIR");
                if (string.IsNullOrEmpty(d)) d = Path.Combine(Environment.CurrentDirectory, "print");
                Directory.CreateDirectory(d);
                return d;
            }
        }

        // "COM3:" -> <dir>/COM3.prn, "BSP2:" -> <dir>/BSP2.prn
        public static string FileOf(string port)
        {
            return Path.Combine(Dir, port.Replace(":", "") + ".prn");
        }

        public static FileStream Open(string port)
        {
            return new FileStream(FileOf(port), FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
        }
    }
}
