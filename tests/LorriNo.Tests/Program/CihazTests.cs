using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LorriNo.Tests
{
    // The Harita button (map form on the stand-in map service, stubs/MapServer) and the
    // Sistem button (device status screen).
    public class CihazTests
    {
        // Runs the body on an STA thread with the program open; every modal form that opens is handed to kapat,
        // which reads it and closes it.
        static void Calistir(Action govde, Action<Form> kapat)
        {
            TestApp.Calistir(govde, (s, e) =>
            {
                // The forms are copied to an array first, because the callback closes forms and
                // changes OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Visible && f.Modal) kapat(f);
            }, 100);
        }

        static void Tikla(string handler)
        {
            // The handlers are private instance methods of Mainfrm. They are called on Mainfrm.m
            // with a null sender, as the buttons would call them.
            typeof(Mainfrm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Mainfrm.m, new object[] { null, EventArgs.Empty });
        }

        static void Musteri(int id)
        {
            // The customer row is loaded into the main form, as choosing that customer would. The
            // id is written into the SQL text.
            Mainfrm.m.caribilgilerinidoldur(CYREVAN.lib.LTM_sqlsorgugetir("select * from chtanim where ID=" + id).Rows[0]);
        }

        // The map stand-in, compiled from stubs/MapServer and started on a free port; its request lines go to istekler.
        static Process HaritaSunucusu(string dir, List<string> istekler, out int port)
        {
            string kaynak = Path.Combine(TestDb.Root, "stubs", "MapServer");
            string exe = Path.Combine(dir, "MapServer.exe");
            // The compiler's exit is awaited so that the exe exists before it is started.
            using (var mcs = Process.Start(new ProcessStartInfo("mcs", "-out:\"" + exe + "\" -r:System.Drawing \"" + Path.Combine(kaynak, "MapServer.cs") + "\"") { UseShellExecute = false }))
                mcs.WaitForExit();
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var hazir = new ManualResetEvent(false);
            var p = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + Path.Combine(kaynak, "adresler.txt") + "\"") { UseShellExecute = false, RedirectStandardOutput = true } };
            p.OutputDataReceived += (s, e) =>
            {
                // Data is null when the stream ends. The LISTENING line marks the server as ready.
                // Any other line is a request, added under a lock because this handler runs on
                // another thread.
                if (e.Data == null) return;
                if (e.Data.StartsWith("LISTENING")) hazir.Set();
                else lock (istekler) istekler.Add(e.Data);
            };
            p.Start();
            p.BeginOutputReadLine();
            // The test fails if the server is not ready within 20 seconds.
            Assert.True(hazir.WaitOne(20000), "map stand-in did not start");
            return p;
        }

        // The stand-in writes a request before answering it; its line reaches the test shortly after.
        static bool Istendi(List<string> istekler, string istek)
        {
            // The list is checked up to 50 times, 100 ms apart, which is about 5 seconds.
            for (int i = 0; i < 50; i++, Thread.Sleep(100))
                lock (istekler) if (istekler.Contains(istek)) return true;
            return false;
        }

        [Fact]
        public void Cihaz_HaritaKonumdanVeAdrestenAcilir()
        {
            string dir = TestDb.NewWorkDir();
            var istekler = new List<string>();
            int port;
            Process sunucu = HaritaSunucusu(dir, istekler, out port);
            var acilan = new List<string>();
            var gorulen = new HashSet<Form>();
            // The map form is expected to show this same Bitmap object, checked by reference
            // below. The finally clears it.
            var arka = new System.Drawing.Bitmap(4, 4);
            NORRAFEN.MapLibrary.LTM_ayar_arkafon(arka);
            try
            {
                Calistir(() =>
                {
                    TestDb.Exec(Path.Combine(dir, "LEDMobil_DB"),
                        "INSERT INTO ayar (TANIM,DEGER) VALUES ('HARITASUNUCU','http://127.0.0.1:" + port + "');" +
                        "INSERT INTO chtanim (ID,CHKOD,CHUNVAN,ADRES,GPSENLEM,GPSBOYLAM) VALUES " +
                        "(1,'C001','Deniz Gıda Ltd','Liman Cad. 5',38419000,27128700),(2,'C002','Ege Market','Liman Cad. 5',0,0)," +
                        "(3,'C003','Yeni Bakkal','Bilinmeyen Sok. 9',0,0);");
                    TestApp.Open();

                    Musteri(1);
                    Tikla("button46_Click");
                    // A customer with coordinates gets the map with no geocoding request.
                    lock (istekler) Assert.DoesNotContain(istekler, x => x.StartsWith("GET /maps/geo"));

                    Musteri(2);
                    Tikla("button46_Click");
                    Assert.True(Istendi(istekler, "GET /maps/geo?q=Liman%20Cad.%205%20&output=csv&key="));

                    Musteri(3);
                    Tikla("button46_Click");
                    // The server does not find customer 3's address, so a message opens instead of
                    // the map.
                    Assert.True(Istendi(istekler, "GET /maps/geo?q=Bilinmeyen%20Sok.%209%20&output=csv&key="));
                }, f =>
                {
                    if (f is NORRAFEN.haritafrm)
                    {
                        // closed on the next tick: the map's own 10 ms timer must run while the form is open
                        if (gorulen.Add(f)) return;
                        acilan.Add("harita:" + TestApp.Kontrol<Label>(f, "lbl_metin").Text + (TestApp.Kontrol<PictureBox>(f, "arkaplan").Image == arka ? "+arkafon" : ""));
                        TestApp.Tikla(f, "btn_kapat");
                    }
                    else if (f is FENLATIA.mesajfrm)
                    {
                        acilan.Add("mesaj:" + TestApp.Kontrol<Label>(f, "lbl_mesaj").Text);
                        TestApp.Tikla(f, "btn_evet");
                    }
                });
            }
            finally
            {
                NORRAFEN.MapLibrary.LTM_ayar_arkafon(null);
                // The server is killed in finally, even if the run failed.
                sunucu.Kill();
                sunucu.Dispose();
            }
            // Forms are listed in the order they opened: two maps with the background, then the
            // not-found message.
            Assert.Equal(new[] { "harita:Deniz Gıda Ltd+arkafon", "harita:Ege Market+arkafon", "mesaj:Adres Haritada Bulunamadı!" }, acilan);
        }

        // The status screen shows the state it reads.
        [Fact]
        public void Cihaz_SistemDurumEkraniniAcar()
        {
            string bt = null, gprs = null, id = null;
            Calistir(() =>
            {
                TestDb.NewWorkDir();
                TestApp.Open();
                Tikla("button38_Click");
            }, f =>
            {
                if (!(f is BRAVANIX.indicatorfrm)) return;
                bt = TestApp.Kontrol<Label>(f, "label_bluetooth").Text;
                gprs = TestApp.Kontrol<Label>(f, "label_gprs_detay").Text;
                id = TestApp.Kontrol<Label>(f, "label_cihazid").Text;
                TestApp.Tikla(f, "button1");
            });
            // The Bluetooth and GPRS texts follow SystemState, which reports Bluetooth off and no
            // GPRS coverage or cellular system.
            Assert.Equal("Bluetooth Kapalı.", bt);
            Assert.Equal("GPRS Donanımı Olmayabilir ya da İşletim Sistemi Eski Olabilir.", gprs);
            // The shown serial is the device ID the library itself reports.
            Assert.Equal("S/N:" + BRAVANIX.lib.LTM_ver_cihazID(), id);
        }
    }
}
