/*
 * Exercises the device-facing libraries: the device id and error sound, the TCP client against
 * loopback servers of the test's own, and the handheld's backlight, scanner and Bluetooth serial
 * parts. Each test first makes a fresh working directory with TestDb.NewWorkDir, and the files the
 * test writes are relative to it. The TCP test repoints the client with LTM_ayar_port before every
 * exchange, because each Sunucu listener serves a single connection on a port of its own and then
 * stops.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace LorriNo.Tests
{
    // The device parts: BRAVANIX (device id, sound; its status screen: CihazTests), BELVIVAN (scanner: FaturaTests), LORDAVAN (Bluetooth printer),
    // LEDM_TCP (TCP client, against a loopback server of the test's own), SC600 (handheld SDK).
    public class DeviceTests
    {
        [Fact]
        public void Device_CihazIDSes()
        {
            // the device id: the same, non-empty, twice (the status screen showing it: CihazTests)
            string cihaz = BRAVANIX.lib.LTM_ver_cihazID();
            // The id is eight hex digits, a dash, then twenty-four hex digits, uppercase only.
            Assert.Matches("^[0-9A-F]{8}-[0-9A-F]{24}$", cihaz);
            Assert.Equal(cihaz, BRAVANIX.lib.LTM_ver_cihazID());

            // the error sound: a missing file answers false, a tenth of a second of silence (8-bit mono 8 kHz) plays
            TestDb.NewWorkDir(false);
            // Runs in the fresh directory, so the file cannot exist yet.
            Assert.False(BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV"));
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            // The RIFF size is everything after its own 8 bytes: 4 for "WAVE", 24 for the fmt
            // chunk and 8 plus the 800 data bytes for the data chunk, hence 36 + 800.
            w.Write("RIFF".ToCharArray()); w.Write(36 + 800); w.Write("WAVEfmt ".ToCharArray()); w.Write(16);
            w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
            w.Write("data".ToCharArray()); w.Write(800); w.Write(new byte[800]);
            File.WriteAllBytes("BarkodHata.WAV", ms.ToArray());
            Assert.True(BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV"));
        }

        // A loopback server that serves one connection with sunucu, on a port of its own; returns the port.
        static int Sunucu(Action<NetworkStream> sunucu)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint once
            // Start has bound it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            new Thread(() =>
            {
                using (var c = l.AcceptTcpClient())
                    sunucu(c.GetStream());
                // Stopping after one client means a second connection to this port is refused.
                l.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)l.LocalEndpoint).Port;
        }

        static string Satir(NetworkStream s)
        {
            var b = new StringBuilder();
            // Reads up to a line feed, which is dropped; an early end of stream (-1) ends the line
            // too, so a closed socket cannot loop forever.
            for (int c = s.ReadByte(); c != 10 && c != -1; c = s.ReadByte()) b.Append((char)c);
            return b.ToString();
        }

        static void Kayit(NetworkStream s, string kayit)
        {
            // Each answer record is a fixed 50 bytes, the text followed by zero padding; a text
            // longer than 50 bytes would make CopyTo throw.
            var b = new byte[50];
            Encoding.ASCII.GetBytes(kayit).CopyTo(b, 0);
            s.Write(b, 0, b.Length);
        }

        [Fact]
        public void Device_TcpGonderAl()
        {
            string dir = TestDb.NewWorkDir(false);
            LEDM_TCP.GprsTcpClient.LTM_ayar_host("127.0.0.1");

            string gelen = null;
            LEDM_TCP.GprsTcpClient.LTM_ayar_port(Sunucu(s => { gelen = Satir(s); Kayit(s, "TAMAM/"); }));
            Assert.Equal("TAMAM/", LEDM_TCP.GprsTcpClient.LTM_string_gonder("SIPARIS|12", true, false));
            Assert.Equal("SIPARIS|12", gelen);

            string dosya = Path.Combine(dir, "veri.txt");
            File.WriteAllText(dosya, "1;Ayran;24\n2;Süt;12");
            byte[] beklenen = File.ReadAllBytes(dosya), alinan = null;
            string onmetin = null, boy = null;
            LEDM_TCP.GprsTcpClient.LTM_ayar_port(Sunucu(s =>
            {
                onmetin = Satir(s);
                boy = Satir(s);
                // The size line is "BOY=" followed by the byte count, so Substring(4) leaves the
                // number.
                alinan = new byte[int.Parse(boy.Substring(4))];
                // Read may return fewer bytes than asked for, so the loop keeps reading until the
                // whole file has come.
                for (int n = 0; n < alinan.Length; ) n += s.Read(alinan, n, alinan.Length - n);
                Kayit(s, "ALINDI/");
            }));
            Assert.Equal("ALINDI/", LEDM_TCP.GprsTcpClient.LTM_dosya_gonder(dosya, "DOSYA veri.txt", true, false));
            Assert.Equal("DOSYA veri.txt", onmetin);
            Assert.Equal("BOY=" + beklenen.Length, boy);
            Assert.Equal(beklenen, alinan);

            // The server keeps the line open after "//": only the end marker ends the list.
            var bitti = new ManualResetEvent(false);
            LEDM_TCP.GprsTcpClient.LTM_ayar_port(Sunucu(s =>
            {
                Satir(s);
                Kayit(s, "1|Ayran/");
                Kayit(s, "2|Sut/");
                Kayit(s, "//");
                // The server holds the connection open until the client has returned, so the list
                // must end on the "//" record and not on the socket closing; the 5-second wait
                // bounds the thread if it never does.
                bitti.WaitOne(5000);
            }));
            var kayitlar = LEDM_TCP.GprsTcpClient.LTM_data_al("STOKLAR", false);
            // Releases the server thread only after LTM_data_al has come back.
            bitti.Set();
            Assert.Equal(new[] { "1|Ayran/", "2|Sut/" }, kayitlar);

            // Records sent unpadded, each on its own: a shorter one after a longer one comes back without its leftovers.
            LEDM_TCP.GprsTcpClient.LTM_ayar_port(Sunucu(s =>
            {
                Satir(s);
                foreach (string k in new[] { "1|Ayran|24", "2|Sut", "//" })
                {
                    s.Write(Encoding.ASCII.GetBytes(k), 0, k.Length);
                    // The pause makes each record arrive in a read of its own, so "2|Sut" lands
                    // where "1|Ayran|24" was.
                    Thread.Sleep(300);
                }
            }));
            Assert.Equal(new[] { "1|Ayran|24", "2|Sut" }, LEDM_TCP.GprsTcpClient.LTM_data_al("STOKLAR", false));

            // Binding and then stopping a listener yields a port that nothing is listening on.
            var bos = new TcpListener(IPAddress.Loopback, 0);
            bos.Start();
            int kapali = ((IPEndPoint)bos.LocalEndpoint).Port;
            bos.Stop();
            LEDM_TCP.GprsTcpClient.LTM_ayar_port(kapali);
            // A connection that fails answers "X".
            Assert.Equal("X", LEDM_TCP.GprsTcpClient.LTM_string_gonder("SIPARIS|12", true, false));
        }

        [Fact]
        public void Device_SC600IsikTaramaBluetooth()
        {
            TestDb.NewWorkDir(false);
            var lcd = new SC600.LCD();
            lcd.LCD_BKLIGHT = 3;
            var kpd = new SC600.KPD();
            kpd.KBD_BKLIGHT = 1;
            Assert.Equal(3, lcd.LCD_BKLIGHT);
            Assert.Equal(1, kpd.KBD_BKLIGHT);

            var barkod = new SC600.BARCODE();
            Assert.True(barkod.Open());
            File.WriteAllText("SC600SCAN.TXT", "8690504001234");
            // The code written to SC600SCAN.TXT is what the scan is expected to return.
            Assert.True(barkod.Scan1D());
            // The scan result comes in later: the loop polls BarcodeLength up to 50 times 100 ms,
            // five seconds in all.
            for (int i = 0; i < 50 && barkod.BarcodeLength == 0; i++) Thread.Sleep(100);
            // BarcodeData may be longer than the code, so only BarcodeLength characters are
            // compared.
            Assert.Equal("8690504001234", barkod.BarcodeData.Substring(0, barkod.BarcodeLength));
            barkod.Close();

            var bt = new SC600BT.BTSPP();
            Assert.Equal(0, bt.Enable());
            Assert.True(bt.Open());
            byte[] giden = Encoding.ASCII.GetBytes("! 0 200 200 1\r\nPRINT\r\n");
            Assert.Equal(giden.Length, bt.Write(giden, (uint)giden.Length));
            // Bytes written to the port are expected byte for byte in SC600BTSPP.OUT, and bytes to
            // read are supplied through SC600BTSPP.IN.
            Assert.Equal(giden, File.ReadAllBytes("SC600BTSPP.OUT"));
            File.WriteAllText("SC600BTSPP.IN", "OK");
            byte[] gelen = new byte[16];
            Assert.Equal(2, bt.Read(gelen, 16));
            Assert.Equal("OK", Encoding.ASCII.GetString(gelen, 0, 2));
            bt.Close();
            bt.Disable();
        }
    }
}
