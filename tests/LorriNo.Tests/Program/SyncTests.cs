/*
 * Tests the program's sync with a server process started on the loopback interface. Most tests go
 * through Calistir, which starts a Sunucu with its own store file and writes that server's URL
 * into the local WSURL setting. The tests seed local and server rows with SQL, then drive the
 * screens or call SyncLibrary and the private methods of frm_status through reflection. The status
 * form is created first, then Arkasi replays the settings read, then the send or sync method runs.
 * Assertions read back both the local database through TestApp and the server's store through
 * Sunucu.Deger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LEDMobilLib_SNK;
using Xunit;

namespace LorriNo.Tests
{
    // Sync with the head office (SyncLibrary, its status forms) against the stand-in server stubs/SyncServer.
    public class SyncTests
    {
        // The stand-in server on a free loopback port, its store in its own folder; stopped on Dispose.
        sealed class Sunucu : IDisposable
        {
            /// <summary>
            /// Port is found by binding a listener to port 0 and reading back the port the system
            /// assigned. Depo is the path of the server's store file, which the server receives as
            /// its second argument.
            /// </summary>
            public readonly int Port;
            public readonly string Depo;
            /// <summary>
            /// The server process, started in the constructor and killed in Dispose.
            /// </summary>
            readonly Process p;

            /// <summary>
            /// Calistir writes this into the local ayar row WSURL, so every web call the program
            /// makes goes to this process.
            /// </summary>
            public string Url { get { return "http://127.0.0.1:" + Port + "/ledmobilsync/service.asmx"; } }

            public Sunucu(string dizin)
            {
                // Port 0 makes the system choose a free port. The listener is stopped right away
                // so the server process can bind the same port.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                Port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                Directory.CreateDirectory(dizin);
                Depo = Path.Combine(dizin, "SyncServer.db");
                // The server gets three arguments: the port, the store path, and the schema script
                // from TestDb.Data. Each path is wrapped in quotes so it survives spaces. It runs
                // under mono in the store's folder.
                var si = new ProcessStartInfo("mono", "\"" + Exe() + "\" " + Port + " \"" + Depo + "\" \"" + Path.Combine(TestDb.Data, "LEDMobil_DB.sql") + "\"");
                si.UseShellExecute = false;
                si.WorkingDirectory = dizin;
                p = Process.Start(si);
                // Dispose can run from these handlers as well as from the using block in Calistir.
                // It must therefore tolerate a second call.
                AppDomain.CurrentDomain.DomainUnload += delegate { Dispose(); };   // also when a test is left hanging
                AppDomain.CurrentDomain.ProcessExit += delegate { Dispose(); };
                // Polls up to 200 times, sleeping 100 ms after each refused connect, which is
                // about 20 seconds in all. The constructor returns on the first connect that
                // succeeds.
                for (int i = 0; i < 200; i++)
                {
                    try { using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); return; } }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                // Reached only when none of the 200 connect attempts succeeded.
                throw new Exception("SyncServer did not start");
            }

            // SyncServer.exe beside the tests, else built from stubs/SyncServer.
            static string Exe()
            {
                // A prebuilt SyncServer.exe in the test output folder is used as is. Only without
                // one is the project built.
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SyncServer.exe");
                if (File.Exists(exe)) return exe;
                string proj = Path.Combine(TestDb.Root, "stubs", "SyncServer");
                exe = Path.Combine(proj, "bin", "Debug", "net48", "SyncServer.exe");
                // Builds the server project quietly in Debug and waits for the build to finish.
                var si = new ProcessStartInfo("dotnet", "build \"" + Path.Combine(proj, "SyncServer.csproj") + "\" -c Debug -nologo -v q");
                si.UseShellExecute = false;
                // Strips every environment variable whose name starts with MSBuild from the
                // child's environment. This keeps the nested build from inheriting build settings
                // from the process running the tests.
                foreach (string k in new List<string>(EnvKeys())) if (k.StartsWith("MSBuild", StringComparison.OrdinalIgnoreCase)) si.EnvironmentVariables.Remove(k);
                using (Process b = Process.Start(si)) b.WaitForExit();
                // The build's exit code is not read. The presence of the output file is the only
                // check.
                Assert.True(File.Exists(exe), "SyncServer.exe not built");
                return exe;
            }

            /// <summary>
            /// Yields the names of the current process's environment variables.
            /// </summary>
            static IEnumerable<string> EnvKeys()
            {
                foreach (System.Collections.DictionaryEntry e in Environment.GetEnvironmentVariables()) yield return (string)e.Key;
            }

            /// <summary>
            /// Sql and Deger run against the server's store file, not the program's database. Tests
            /// use them to seed server rows and to read what the server received.
            /// </summary>
            public void Sql(string sql) { TestDb.Exec(Depo, sql); }
            public object Deger(string sql) { return TestDb.Scalar(Depo, sql); }

            public void Dispose()
            {
                // Kills the process only while it still runs and waits up to 5 seconds for it to
                // end. InvalidOperationException is ignored, so a repeat call from the AppDomain
                // handlers does nothing.
                try { if (!p.HasExited) { p.Kill(); p.WaitForExit(5000); } } catch (InvalidOperationException) { }
            }
        }

        // Runs the body on its own STA thread with a new working folder and a server; the program's WSURL points at it.
        static void Calistir(Action<Sunucu> govde)
        {
            // A call to any address but this machine's fails at a dead local proxy instead of leaving it.
            IWebProxy eski = WebRequest.DefaultWebProxy;
            // Port 1 on loopback has nothing listening. The previous proxy is put back in the
            // finally block, even when the body throws.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try
            {
                // The server lives inside this call and is disposed when the body returns or
                // throws.
                TestApp.Calistir(() =>
                {
                    // Klasor gives a fresh working folder. The server's store goes in its "sunucu"
                    // subfolder, so it never shares a file with the program's database.
                    string dir = TestApp.Klasor();
                    using (var s = new Sunucu(Path.Combine(dir, "sunucu")))
                    {
                        // Written before the body runs, so any later settings read in the body
                        // sees this server's URL.
                        TestApp.Sql("UPDATE ayar SET DEGER='" + s.Url + "' WHERE TANIM='WSURL'");
                        govde(s);
                    }
                });
            }
            finally { WebRequest.DefaultWebProxy = eski; }
        }

        /// <summary>
        /// Looks up a child control of c by name and type, through TestApp.Kontrol.
        /// </summary>
        static T K<T>(Control c, string ad) where T : Control { return TestApp.Kontrol<T>(c, ad); }

        /// <summary>
        /// Invokes a non-public static or instance method by name; o is null for static ones. If
        /// the name matches more than one method, GetMethod throws AmbiguousMatchException.
        /// Exceptions thrown by the invoked method arrive wrapped in TargetInvocationException.
        /// </summary>
        static object Cagir(object o, Type t, string ad, params object[] a)
        {
            return t.GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Invoke(o, a);
        }

        // Behind the licence check: the settings read as ws_baglanti_kontrol reads them, before its modul_bilgi.
        static void Arkasi()
        {
            // Each step must return true. ayarlarioku loads the settings, wsuid is set to this
            // device's id, and ayar_kontrol then checks the settings.
            Assert.True((bool)Cagir(null, typeof(SyncLibrary), "ayarlarioku"));
            typeof(SyncLibrary).GetField("wsuid", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, BRAVANIX.lib.LTM_ver_cihazID());
            Assert.True((bool)Cagir(null, typeof(SyncLibrary), "ayar_kontrol"));
            // Both flags start false, so gonder ignores the vehicle-load and depot-movement files.
            // Tests that need those files set the flags back to true after Arkasi.
            SyncLibrary.aracyuklemevar = false;
            SyncLibrary.depohareketvar = false;
        }

        [Fact]
        public void Job1_FromTheScreen_EveryOnlineJobStopsAtTheLicenceCheck()
        {
            Calistir(s =>
            {
                // An unapproved customer (ONAYLI 0) gives the send something to do, so a job that
                // went past the licence check would change it.
                TestApp.Sql("INSERT INTO chtanim (ID,CHUNVAN,ONAYLI) VALUES (900,'Yeni Bakkal',0)");
                Mainfrm m = TestApp.Open();
                var mesajlar = new List<string>();
                // Records each message box's label text and answers it with btn_evet.
                Action<Form> mesaj = f => { mesajlar.Add(K<Label>(f, "lbl_mesaj").Text); TestApp.Tikla(f, "btn_evet"); };
                TestApp.Tikla(m, "button2");                 // home screen, then İşlemler
                TestApp.Tikla(m, "button17");
                TestApp.Dialog(mesaj);
                TestApp.Tikla(m, "button44");               // Çevrimiçi Gönder
                // button45 reopens the choice list after each message, so the four options are
                // tried one after another.
                for (int i = 0; i < 4; i++)                   // Çevrimiçi İşlemler: full sync, balances, stock, prices
                {
                    // secim copies i because the dialog handler may run after the loop variable
                    // has moved on.
                    int secim = i;
                    TestApp.Dialog(f => { K<ListBox>(f, "lst_secim").SelectedIndex = secim; TestApp.Tikla(f, "btn_tamam"); });
                    TestApp.Dialog(mesaj);
                    TestApp.Tikla(m, "button45");
                }
                // Five messages: one after button17, then one for each of the four choices.
                Assert.Equal(5, mesajlar.Count);
                foreach (string t in mesajlar) Assert.Contains("Lisans doğrulanamadı", t);
                // None of the jobs changed anything. The customer is still unapproved, the
                // server's gelen table is empty, and the main form's connection is still open.
                Assert.Equal(0L, Convert.ToInt64(TestApp.Deger("select ONAYLI from chtanim where ID=900")));
                Assert.Equal(0L, Convert.ToInt64(s.Deger("select count(*) from gelen")));
                Assert.Equal(System.Data.ConnectionState.Open, m.conn.State);
            });
        }

        // The document the server received under op, read as XML (as the head office reads it).
        static System.Xml.XmlDocument Gelen(Sunucu s, string op)
        {
            var d = new System.Xml.XmlDocument();
            d.LoadXml((string)s.Deger("select XML from gelen where ISLEM='" + op + "'"));
            return d;
        }

        [Fact]
        public void Send_AmpersandOrBracketInCustomerOrNote_ReachesTheServerAsWellFormedXml()
        {
            Calistir(s =>
            {
                const string t = "2026-12-14 00:00:00";
                // The customer's name and address, the visit result text and every islem note hold
                // & or < characters. The four islem rows, each with a different ISLEMTIPI, give
                // one document for each of the four ops checked below.
                TestApp.Sql(
                    "INSERT INTO chtanim (ID,CHUNVAN,ADRES,ILI,ONAYLI) VALUES (900,'Ak & Can <Gıda>','Çarşı 1 & 2','İzmir',0);" +
                    "INSERT INTO ziyaret (ID,CHID,BASLANGICTARIH,BASLANGICSAAT,BASLANGICDAKIKA,BITISTARIH,BITISSAAT,BITISDAKIKA,GPSONAY,ZIYARETNETICE,ZIYARETNETICESTR,KAPANMISZIYARET,DURUM) " +
                    "VALUES (1,900,'" + t + "',9,30,'" + t + "',10,5,0,1,'Ali & Veli',1,0);" +
                    "INSERT INTO islem (ID,CHID,ISLEMTIPI,EVRAKNO,TUTAR,TARIH,SAAT,VADETARIH,TESLIMTARIH,ZIYARETID,DURUM,CIROLU,ACIKLAMA) VALUES " +
                    "(1,900,8,'S-1',6,'" + t + "','10:00:00','" + t + "','" + t + "',1,0,'0','Ali & Veli')," +
                    "(2,900,4,'F-1',9,'" + t + "','10:01:00','" + t + "','" + t + "',1,0,'0','Ali & Veli')," +
                    "(3,900,0,'T-1',50,'" + t + "','10:02:00','" + t + "','" + t + "',1,0,'0','Ali & Veli')," +
                    "(4,900,14,'E-1',20,'" + t + "','10:03:00','" + t + "','" + t + "',1,0,'0','Ali & Veli');" +
                    "INSERT INTO stokhareket (ID,FATURAID,CHID,STOKID,MIKTAR,BIRIM,FIYAT,KDVYUZDE,TARIH,VADETARIH) VALUES " +
                    "(1,1,900,5,2,'AD',3,18,'" + t + "','" + t + "'),(2,2,900,5,3,'AD',3,18,'" + t + "','" + t + "');");
                var f = new frm_status();
                Arkasi();
                // gonder's first flag is set and the other two are clear. On failure, the
                // assertion shows SyncLibrary.ERRORMESSAGE.
                Assert.True((bool)Cagir(f, typeof(frm_status), "gonder", true, false, false), SyncLibrary.ERRORMESSAGE);
                f.Dispose();

                System.Xml.XmlDocument musteri = Gelen(s, "sp_musterikaydet");
                // InnerText decodes escaped characters, so a well-escaped document gives back the
                // text exactly as stored.
                Assert.Equal("Ak & Can <Gıda>", musteri.SelectSingleNode("//CHUNVAN").InnerText);
                Assert.Equal("Çarşı 1 & 2", musteri.SelectSingleNode("//ADRES").InnerText);
                Assert.Equal("Ali & Veli", Gelen(s, "sp_ziyaretkaydet").SelectSingleNode("//SONUCSTR").InnerText);
                foreach (string op in new[] { "sp_sipariskaydet", "sp_faturakaydet", "sp_tahsilatkaydet", "sp_evraktahsilatkaydet" })
                    Assert.Equal("Ali & Veli", Gelen(s, op).SelectSingleNode("//ACIKLAMA").InnerText);
            });
        }

        [Fact]
        public void Send_OrderWhoseLinesLieBetweenAnothers_GoesOnce()
        {
            Calistir(s =>
            {
                const string t = "'2026-12-14 00:00:00'";
                TestApp.Sql(
                    "INSERT INTO islem (ID,CHID,ISLEMTIPI,EVRAKNO,TUTAR,TARIH,SAAT,VADETARIH,TESLIMTARIH,DURUM,CIROLU) VALUES " +
                    "(1,900,8,'S-1',6," + t + ",'10:00:00'," + t + "," + t + ",0,'0'),(2,900,8,'S-2',6," + t + ",'10:05:00'," + t + "," + t + ",0,'0');" +
                    "INSERT INTO stokhareket (ID,FATURAID,CHID,STOKID,MIKTAR,BIRIM,FIYAT,KDVYUZDE,TARIH,VADETARIH) VALUES " +
                    "(1,1,900,5,1,'AD',3,18," + t + "," + t + "),(2,2,900,5,2,'AD',3,18," + t + "," + t + "),(3,1,900,6,1,'AD',3,18," + t + "," + t + ");");
                var f = new frm_status();
                Arkasi();
                Assert.True((bool)Cagir(f, typeof(frm_status), "gonder", true, false, false), SyncLibrary.ERRORMESSAGE);
                f.Dispose();
                // Exactly two orders arrive, one per islem row.
                Assert.Equal(2L, Convert.ToInt64(s.Deger("select count(*) from gelen where ISLEM='sp_sipariskaydet'")));
            });
        }

        // A vehicle-load (LEDMobil_DB_AY) or depot-movement (LEDMobil_DB_DHAR) file beside the database, with these rows.
        static void Dosya(string ad, string sql)
        {
            // Copies the test database so the file has the same tables, then runs the given SQL on
            // the copy.
            string dosya = Path.Combine(TestApp.Dizin, ad);
            File.Copy(TestApp.Db, dosya);
            TestDb.Exec(dosya, sql);
        }

        [Fact]
        public void Send_LoadUnloadMoveOrCountWhoseLinesLieBetweenAnothers_GoesOnce()
        {
            Calistir(s =>
            {
                const string t = "'2026-12-14 00:00:00'";
                // In both yukleme and bosaltma, ISLEMID 1 has rows 1 and 3, with ISLEMID 2's row
                // between them. So three rows should give two documents per table.
                Dosya("LEDMobil_DB_AY",
                    "INSERT INTO yukleme (ID,ISLEMID,STOKID,DEPOID,EVRAKNO,TARIH,MIKTAR,BIRIM,ONLINE_DURUM) VALUES " +
                    "(1,1,5,1,'Y-1'," + t + ",1,'AD',1),(2,2,5,1,'Y-2'," + t + ",2,'AD',1),(3,1,6,1,'Y-1'," + t + ",3,'AD',1);" +
                    "INSERT INTO bosaltma (ID,ISLEMID,STOKID,DEPOID,EVRAKNO,TARIH,MIKTAR,BIRIM,ONLINE_DURUM) VALUES " +
                    "(1,1,5,1,'B-1'," + t + ",1,'AD',1),(2,2,5,1,'B-2'," + t + ",2,'AD',1),(3,1,6,1,'B-1'," + t + ",3,'AD',1);");
                // HID 1 and 2 move goods to depot 3, while HID 3 and 4 have HEDEFDEPOID -1. Again,
                // each HID's second line comes after another HID's line.
                Dosya("LEDMobil_DB_DHAR",
                    "INSERT INTO yukleme (ID,HID,STOKID,KAYNAKDEPOID,HEDEFDEPOID,EVRAKNO,TARIH,MIKTAR,BIRIM,ONLINE_DURUM) VALUES " +
                    "(1,1,5,1,3,'D-1'," + t + ",1,'AD',1),(2,2,5,1,3,'D-2'," + t + ",2,'AD',1),(3,1,6,1,3,'D-1'," + t + ",3,'AD',1)," +
                    "(4,3,5,1,-1,'C-1'," + t + ",1,'AD',1),(5,4,5,1,-1,'C-2'," + t + ",2,'AD',1),(6,3,6,1,-1,'C-1'," + t + ",3,'AD',1);");
                var f = new frm_status();
                Arkasi();
                // Set after Arkasi, which clears both flags, so gonder also reads the two files.
                SyncLibrary.aracyuklemevar = true;
                SyncLibrary.depohareketvar = true;
                Assert.True((bool)Cagir(f, typeof(frm_status), "gonder", false, true, true), SyncLibrary.ERRORMESSAGE);
                f.Dispose();
                // Each kind must appear in exactly two received documents, one per ISLEMID or HID.
                // For example, three yukleme rows over ISLEMID 1 and 2 give two documents, not
                // three.
                foreach (string tur in new[] { "<YUKLEMEIADE>1<", "<YUKLEMEIADE>2<", "<SAYIM>1<" })
                    Assert.Equal(2L, Convert.ToInt64(s.Deger("select count(*) from gelen where instr(XML,'" + tur + "')>0")));
                // The two depot moves are the documents with YUKLEMEIADE 0 and no SAYIM 1 marker.
                Assert.Equal(2L, Convert.ToInt64(s.Deger("select count(*) from gelen where instr(XML,'<YUKLEMEIADE>0<')>0 and instr(XML,'<SAYIM>1<')=0")));
            });
        }

        [Fact]
        public void Send_CountRefusedByTheServer_IsAFailure()
        {
            Calistir(s =>
            {
                // The trigger on the server's store aborts any gelen insert whose XML carries the
                // SAYIM 1 marker, with the given message. Documents without that marker are not
                // affected.
                s.Sql("CREATE TRIGGER sayimred BEFORE INSERT ON gelen WHEN instr(NEW.XML,'<SAYIM>1<')>0 BEGIN SELECT RAISE(ABORT,'Sayım kaydedilemedi'); END;");
                Dosya("LEDMobil_DB_DHAR",
                    "INSERT INTO yukleme (ID,HID,STOKID,KAYNAKDEPOID,HEDEFDEPOID,EVRAKNO,TARIH,MIKTAR,BIRIM,ONLINE_DURUM) VALUES " +
                    "(1,1,5,1,3,'D-1','2026-12-14 00:00:00',1,'AD',1),(2,2,5,1,-1,'C-1','2026-12-14 00:00:00',4,'AD',1);");
                var f = new frm_status();
                Arkasi();
                SyncLibrary.depohareketvar = true;
                // With only the third flag set, gonder must return false. The server's refusal
                // text must also reach ERRORMESSAGE.
                Assert.False((bool)Cagir(f, typeof(frm_status), "gonder", false, false, true));
                f.Dispose();
                Assert.Contains("Sayım kaydedilemedi", SyncLibrary.ERRORMESSAGE);
            });
        }

        [Fact]
        public void Job2_SendsCustomerVisitOrderInvoiceCollection_AndMarksThemSent()
        {
            Calistir(s =>
            {
                TestApp.Sql(
                    "INSERT INTO chtanim (ID,CHUNVAN,ADRES,ILI,ONAYLI) VALUES (900,'Yeni Bakkal','Çarşı 1','İzmir',0);" +
                    "INSERT INTO ziyaret (ID,CHID,BASLANGICTARIH,BASLANGICSAAT,BASLANGICDAKIKA,BITISTARIH,BITISSAAT,BITISDAKIKA,GPSONAY,ZIYARETNETICE,ZIYARETNETICESTR,KAPANMISZIYARET,DURUM) " +
                    "VALUES (1,900,'2026-12-14 00:00:00',9,30,'2026-12-14 00:00:00',10,5,0,1,'Satış',1,0);" +
                    "INSERT INTO islem (ID,CHID,ISLEMTIPI,EVRAKNO,TUTAR,TARIH,SAAT,VADETARIH,TESLIMTARIH,ZIYARETID,DURUM,CIROLU,HESAPNO) VALUES " +
                    "(1,900,8,'S-1',6,'2026-12-14 00:00:00','10:00:00','2026-12-14 00:00:00','2026-12-15 00:00:00',1,0,'0','')," +
                    "(2,900,4,'F-1',9,'2026-12-14 00:00:00','10:01:00','2026-12-20 00:00:00','2026-12-14 00:00:00',1,0,'0','')," +
                    "(3,900,0,'T-1',50,'2026-12-14 00:00:00','10:02:00','2026-12-14 00:00:00','2026-12-14 00:00:00',1,0,'0','H-77');" +
                    "INSERT INTO stokhareket (ID,FATURAID,CHID,STOKID,MIKTAR,BIRIM,FIYAT,KDVYUZDE,TARIH,VADETARIH) VALUES " +
                    "(1,1,900,5,2,'AD',3,18,'2026-12-14 00:00:00','2026-12-14 00:00:00'),(2,2,900,5,3,'AD',3,18,'2026-12-14 00:00:00','2026-12-20 00:00:00');");
                var f = new frm_status();
                Arkasi();
                Assert.True((bool)Cagir(f, typeof(frm_status), "gonder", true, false, false), SyncLibrary.ERRORMESSAGE);
                f.Dispose();

                // The server holds the new customer under its new id, and each document.
                long yeniid = Convert.ToInt64(s.Deger("select ID from chtanim where CHUNVAN='Yeni Bakkal'"));
                Assert.Equal(1L, Convert.ToInt64(TestApp.Deger("select count(*) from chtanim where ID=" + yeniid + " and ONAYLI=1")));
                Assert.Equal(0L, Convert.ToInt64(TestApp.Deger("select count(*) from islem where CHID<>" + yeniid)));
                foreach (string op in new[] { "sp_ziyaretkaydet", "sp_sipariskaydet", "sp_faturakaydet", "sp_tahsilatkaydet" })
                    Assert.Equal(1L, Convert.ToInt64(s.Deger("select count(*) from gelen where ISLEM='" + op + "' and CHID=" + yeniid)));
                Assert.Contains("<HESAPNO>H-77</HESAPNO>", (string)s.Deger("select XML from gelen where ISLEM='sp_tahsilatkaydet'"));
                // The visit's TARIH is its start date plus BASLANGICSAAT 9 and BASLANGICDAKIKA 30,
                // so it comes to 09:30:00. The ||'' forces the value to read back as text.
                Assert.Equal("2026-12-14 09:30:00", s.Deger("select TARIH||'' from gelen where ISLEM='sp_ziyaretkaydet'"));

                // Locally: DURUM 3 and the server's ids.
                Assert.Equal(s.Deger("select KAYITID from gelen where ISLEM='sp_ziyaretkaydet'").ToString(),
                    TestApp.Deger("select KAYITZIYARETID from ziyaret where ID=1 and DURUM=3").ToString());
                // Each of the three islem rows must be DURUM 3 with a positive server document id.
                for (int id = 1; id <= 3; id++)
                    Assert.True(Convert.ToInt64(TestApp.Deger("select KAYITEVRAKID from islem where DURUM=3 and ID=" + id)) > 0);
            });
        }

        [Fact]
        public void Job3_FullSync_ReplacesTheDatabase_ReopensIt_AndRereadsTheSettings()
        {
            Calistir(s =>
            {
                // The server alone holds stock 77 and a changed FIRMAISIM. The local side alone
                // holds an unapproved customer.
                s.Sql("INSERT INTO stoktanim (ID,STOKISIM) VALUES (77,'Merkez Malı'); UPDATE ayar SET DEGER='Merkez Gıda' WHERE TANIM='FIRMAISIM';");
                TestApp.Sql("INSERT INTO chtanim (ID,CHUNVAN,ONAYLI) VALUES (900,'Yeni Bakkal',0)");
                Mainfrm m = TestApp.Open();
                var f = new frm_status();
                Arkasi();
                Assert.True((bool)Cagir(f, typeof(frm_status), "esitle", false, false), SyncLibrary.ERRORMESSAGE);
                f.Dispose();

                // After the database is replaced, the main form's connection is open again and
                // queries see the server's rows.
                Assert.Equal(System.Data.ConnectionState.Open, m.conn.State);
                Assert.Equal("Merkez Malı", CYREVAN.lib.LTM_sqlsorgugetir("select STOKISIM from stoktanim where ID=77").Rows[0][0]);
                // The local customer comes back approved inside the new database, so it was sent
                // before the file was replaced.
                Assert.Equal("Yeni Bakkal", CYREVAN.lib.LTM_sqlsorgugetir("select CHUNVAN from chtanim where ONAYLI=1").Rows[0][0]);
                // Mainfrm.FIRMAISIM holds the server's value, so the settings were read again from
                // the new database.
                Assert.Equal("Merkez Gıda", Mainfrm.FIRMAISIM);
                // WSURL still points at this server after the database was replaced.
                Assert.Equal(s.Url, TestApp.Deger("select DEGER from ayar where TANIM='WSURL'"));
                // No download folder or zip is left in the working folder.
                Assert.False(Directory.Exists("LEDMobil_DB_SUNUCU") || File.Exists("LEDMobil_DB_SUNUCU.zip"));
            });
        }

        [Fact]
        public void Job4_BalancesStockAndPricesComeFromTheServer()
        {
            Calistir(s =>
            {
                const string ortak = "INSERT INTO chtanim (ID,CHUNVAN) VALUES (1,'Bakkal A');INSERT INTO stoktanim (ID,STOKISIM) VALUES (5,'Su');";
                // The local price row, ID 1 with price 1, must disappear. The server's ID 11 row
                // must replace it, not be added beside it.
                TestApp.Sql(ortak + "INSERT INTO fiyat (ID,CHID,STOKID,FIYAT) VALUES (1,1,5,1);");
                s.Sql(ortak +
                    "UPDATE chtanim SET BAKIYE=250.5,BORCALACAK='B',KREDILIMIT=1000,FIYATLISTEID=3 WHERE ID=1;" +
                    "UPDATE stoktanim SET MIKTAR=42,FIYAT1=9.5,ISKONTO1=2 WHERE ID=5;" +
                    "INSERT INTO fiyat (ID,CHID,STOKID,FIYAT) VALUES (11,1,5,8.25);" +
                    "INSERT INTO fiyatliste (ID,FIYATLISTEID,STOKID,FIYAT,ISKONTO1,ISKONTO2,ISKONTO3) VALUES (21,3,5,7.75,1,0,0);");
                new frm_status2("").Dispose();
                Arkasi();
                Assert.True(SyncLibrary.db_caribakiyeguncelle(), SyncLibrary.ERRORMESSAGE);
                Assert.True(SyncLibrary.db_stokbakiyeguncelle(), SyncLibrary.ERRORMESSAGE);
                Assert.True(SyncLibrary.db_fiyatguncelle(0), SyncLibrary.ERRORMESSAGE);

                // KREDILIMIT and ISKONTO1 read back as 1000.0 and 2.0, so they are stored as
                // numbers and not as the text sent.
                Assert.Equal("250.5|B|1000.0|3", TestApp.Deger("select BAKIYE||'|'||BORCALACAK||'|'||KREDILIMIT||'|'||FIYATLISTEID from chtanim where ID=1"));
                Assert.Equal("42.0|9.5|2.0", TestApp.Deger("select MIKTAR||'|'||FIYAT1||'|'||ISKONTO1 from stoktanim where ID=5"));
                // group_concat gives a single entry, so only the server's price row is left.
                Assert.Equal("11|5|1|8.25", TestApp.Deger("select group_concat(ID||'|'||STOKID||'|'||CHID||'|'||FIYAT) from fiyat"));
                Assert.Equal("21|3|5|7.75", TestApp.Deger("select group_concat(ID||'|'||FIYATLISTEID||'|'||STOKID||'|'||FIYAT) from fiyatliste"));
            });
        }

        // Enter in the invoice form's barcode box, as the scanner does.
        static void Barkod(Form f, string metin)
        {
            // Sets the text, then calls the private KeyPress handler with character 13, the Enter
            // key.
            K<TextBox>(f, "btext").Text = metin;
            Cagir(f, typeof(faturafrm), "btext_KeyPress", K<TextBox>(f, "btext"), new KeyPressEventArgs((char)13));
        }

        [Fact]
        public void Job5_PalletLookupInTheInvoiceForm()
        {
            Calistir(s =>
            {
                // Pallet 7 exists only on the server, with two lines for stock 5 and 6. Both
                // stocks are also added locally so the lines can be shown.
                s.Sql("INSERT INTO palet (ID,CHID,STOKID,MIKTAR,AMBALAJMIKTAR) VALUES (7,1,5,10,0),(7,1,6,4,0)");
                TestApp.CariEkle(1, "Bakkal A", 0, 1);
                TestApp.StokEkle(5, "Su", 2.5, "8690001", 100);
                TestApp.StokEkle(6, "Çay", 4, "8690002", 100);
                Mainfrm m = TestApp.Open();
                m.caribilgilerinidoldur(CYREVAN.lib.LTM_sqlsorgugetir("select * from chtanim where ID=1").Rows[0]);
                Mainfrm.EVRAKKAPATUYARI = false;
                // The messages come up inside the invoice form's own step: a timer of its own answers them.
                var mesajlar = new List<string>();
                var gorulen = new List<Form>();
                // The message boxes open modally inside faturafrm's own handler, while
                // TestApp.Dialog is already busy with the invoice form. This timer answers them
                // instead.
                var zaman = new System.Windows.Forms.Timer { Interval = 50 };
                zaman.Tick += delegate
                {
                    // gorulen keeps a box from being counted twice before it closes. Returning
                    // after one box handles at most one per 50 ms tick.
                    foreach (Form f in Application.OpenForms)
                        if (f.GetType().Name == "mesajfrm" && f.Modal && f.Visible && !gorulen.Contains(f))
                        {
                            gorulen.Add(f);
                            mesajlar.Add(K<Label>(f, "lbl_mesaj").Text);
                            TestApp.Tikla(f, "btn_evet");
                            return;
                        }
                };
                zaman.Start();
                int satir = -1;
                string kullanici = Mainfrm.WSKULLANICI;
                TestApp.Dialog(f =>
                {
                    Barkod(f, "PLT17");                       // pallet 7: its two lines
                    // Reads the invoice's private row table right after the first scan. Both
                    // pallet lines must be there.
                    satir = ((System.Data.DataTable)typeof(faturafrm).GetField("dt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Rows.Count;
                    Barkod(f, "PLT199");                      // no such pallet
                    // An empty WSKULLANICI brings up the licence message. The value is restored
                    // before the form is closed.
                    Mainfrm.WSKULLANICI = "";
                    Barkod(f, "PLT17");                       // no online user: the licence message
                    Mainfrm.WSKULLANICI = kullanici;
                    TestApp.Tikla(f, "iptalbuton");
                });
                // yenifatura opens the invoice for customer 1. The Dialog handler above runs once
                // it shows.
                using (var fatura = new faturafrm()) fatura.yenifatura(1);
                zaman.Dispose();
                // Exactly two messages, in this order: the failed lookup for PLT199, then the
                // licence message. The first scan raised none.
                Assert.Equal(new[] { "Palete veya Palet İçeriğine Ulaşılamadı", "Çevrimiçi Eşitleme Lisansınız Etkinleştirilmedi" }, mesajlar.ToArray());
                Assert.Equal(2, satir);
            });
        }

        // A local query that fails stops the send with the SQL error, as the step's own catch reports it.
        [Fact]
        public void FailedLocalQuery_StopsTheSendWithTheSqlError()
        {
            // Runs without a server. Both sends must fail on a local query before any web call.
            TestApp.Calistir(() =>
            {
                TestApp.Klasor();
                // With chtanim gone, db_verigonder's query fails.
                TestApp.Sql("DROP TABLE chtanim");
                // An empty LEDMobil_DB_AY has no tables, so dbay_verigonder's query fails too.
                File.WriteAllBytes("LEDMobil_DB_AY", new byte[0]);     // a vehicle-load file without its tables
                new frm_status2("").Dispose();
                Assert.False(SyncLibrary.db_verigonder());
                Assert.StartsWith("Sql Sorgu Hatası:", SyncLibrary.ERRORMESSAGE);
                // Cleared so the second StartsWith can only pass on a message set by
                // dbay_verigonder.
                SyncLibrary.ERRORMESSAGE = "";
                Assert.False(SyncLibrary.dbay_verigonder());
                Assert.StartsWith("Sql Sorgu Hatası:", SyncLibrary.ERRORMESSAGE);
            });
        }

        // On a device set to Turkish (decimal comma) the downloaded balances, stock and prices keep their decimals.
        [Fact]
        public void Downloads_UnderTurkishCulture_KeepTheDecimals()
        {
            Calistir(s =>
            {
                const string ortak = "INSERT INTO chtanim (ID,CHUNVAN) VALUES (1,'Bakkal A');INSERT INTO stoktanim (ID,STOKISIM) VALUES (5,'Su');";
                TestApp.Sql(ortak);
                // Every value has a fractional part, so parsing that depends on the culture would
                // lose or distort it.
                s.Sql(ortak +
                    "UPDATE chtanim SET BAKIYE=250.5,CEKBAKIYE=1.25,RISKLIMIT=0.5 WHERE ID=1;" +
                    "UPDATE stoktanim SET MIKTAR=42.5,FIYAT1=9.5,FSMAXISK3=0.25 WHERE ID=5;" +
                    "INSERT INTO fiyat (ID,CHID,STOKID,FIYAT) VALUES (11,1,5,8.25);" +
                    "INSERT INTO fiyatliste (ID,FIYATLISTEID,STOKID,FIYAT,ISKONTO1,ISKONTO2,ISKONTO3) VALUES (21,3,5,7.75,1.5,0,0);");
                new frm_status2("").Dispose();
                Arkasi();
                // tr-TR uses a comma as its decimal separator. It is set after Arkasi, so only the
                // three downloads run under it. The finally block then sets the invariant culture,
                // not the one that was there before.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                try
                {
                    Assert.True(SyncLibrary.db_caribakiyeguncelle(), SyncLibrary.ERRORMESSAGE);
                    Assert.True(SyncLibrary.db_stokbakiyeguncelle(), SyncLibrary.ERRORMESSAGE);
                    Assert.True(SyncLibrary.db_fiyatguncelle(0), SyncLibrary.ERRORMESSAGE);
                }
                finally { Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture; }

                // 250.5, 1.25 and 0.5 come back unchanged, so the values were parsed independently
                // of the thread culture.
                Assert.Equal("250.5|1.25|0.5", TestApp.Deger("select BAKIYE||'|'||CEKBAKIYE||'|'||RISKLIMIT from chtanim where ID=1"));
                Assert.Equal("42.5|9.5|0.25", TestApp.Deger("select MIKTAR||'|'||FIYAT1||'|'||FSMAXISK3 from stoktanim where ID=5"));
                Assert.Equal("8.25", TestApp.Deger("select group_concat(FIYAT) from fiyat"));
                Assert.Equal("7.75|1.5", TestApp.Deger("select group_concat(FIYAT||'|'||ISKONTO1) from fiyatliste"));
            });
        }
    }
}
