using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace LorriNo.Tests
{
    /// <summary>
    /// Opens the program the way Program.Main does, without Application.Run blocking, for the tests.
    ///
    ///   TestApp.Klasor("ZIYARETAYAR=1");       // new working folder (TestDb.NewWorkDir) + ayar rows KEY=VALUE
    ///   TestApp.CariEkle(1, "Bakkal A", 400, 1); // customer (id, title, balance as debt, route order SIRA)
    ///   TestApp.StokEkle(1, "Su", 2.5, "8690001", 100); // item (id, name, price FIYAT1, barcode B1, stock)
    ///   Mainfrm m = TestApp.Open();             // in the current working folder: Program.hazirla() + the
    ///                                           // first opening (Shown); the form is shown, Mainfrm.m set
    ///   ... drive it: TestApp.Tikla(m, "button1"), TestApp.Kontrol&lt;Label&gt;(m, "bakiyelabel").Text ...
    ///   TestApp.Close();                        // closes the program (the folder stays: Open() again = restart)
    ///   TestApp.Calistir(() => { ... }, tik, 100); // the body on its own STA thread, tik on a WinForms Timer there
    ///                                           // every 100 ms (drives the dialogs), then Close(); the first error of
    ///                                           // the body or of TestApp.Hata(ex) (a dialog step's) fails the test
    ///
    /// Open() works in any folder made by TestDb.NewWorkDir(). Data added after Open is in the database
    /// but not in the lists read at start (customer/stock pickers) until those are read again.
    /// Modal dialogs: TestApp.Dialog(f => ...) queues one step per dialog, in the order they open;
    /// each step gets the next modal form of this thread (then click its buttons with Tikla). Sql/Deger reach the
    /// database file directly. Culture is the invariant one, as start.sh runs the program (LANG=C.UTF-8).
    /// </summary>
    public static class TestApp
    {
        public static string Dizin;

        public static string Db { get { return Path.Combine(Dizin, "LEDMobil_DB"); } }

        public static string Klasor(params string[] ayarlar)
        {
            Close();
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Dizin = TestDb.NewWorkDir();
            foreach (string a in ayarlar)
            {
                int i = a.IndexOf('=');
                string tanim = a.Substring(0, i).Replace("'", "''"), deger = a.Substring(i + 1).Replace("'", "''");
                Sql("DELETE FROM ayar WHERE TANIM='" + tanim + "'; INSERT INTO ayar (TANIM,DEGER) VALUES ('" + tanim + "','" + deger + "')");
            }
            return Dizin;
        }

        public static void CariEkle(int id, string unvan, double bakiye, int sira)
        {
            Sql(string.Format(CultureInfo.InvariantCulture,
                "INSERT INTO chtanim (ID,CHKOD,CHUNVAN,BAKIYE,BORCALACAK,SIRA) VALUES ({0},'C{0}','{1}',{2},'{3}',{4})",
                id, unvan.Replace("'", "''"), Math.Abs(bakiye), bakiye > 0 ? "B" : (bakiye < 0 ? "A" : ""), sira));
        }

        public static void StokEkle(int id, string isim, double fiyat, string barkod, double miktar)
        {
            Sql(string.Format(CultureInfo.InvariantCulture,
                "INSERT INTO stoktanim (ID,STOKKOD,STOKISIM,BIRIM,KDVYUZDE,FIYAT1,B1,MIKTAR,YUKLU) VALUES ({0},'S{0}','{1}','AD',18,{2},'{3}',{4},1)",
                id, isim.Replace("'", "''"), fiyat, barkod, miktar));
        }

        public static Mainfrm Open()
        {
            Close();
            Dizin = Environment.CurrentDirectory;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Program.hazirla();
            Mainfrm.m.Shown += new EventHandler(Program.ilkacilis);
            Mainfrm.m.Show();
            Bekle();
            return Mainfrm.m;
        }

        public static void Close()
        {
            if (Mainfrm.m == null) return;
            dialoglar.Clear();
            gorulen.Clear();
            if (dialogtimer != null) { dialogtimer.Dispose(); dialogtimer = null; }
            Mainfrm m = Mainfrm.m;
            Mainfrm.m = null;
            if (m.conn != null) m.conn.Close();
            // A program left open by a test whose thread is gone (or hangs) is only let go.
            if (m.InvokeRequired) return;
            foreach (Form f in new List<Form>(ToList(Application.OpenForms))) if (f != m && !f.InvokeRequired) f.Dispose();
            Form[] secim = { Mainfrm.main_chsecfrm, Mainfrm.main_stoksecfrm, Mainfrm.main_miktarsecfrm };
            foreach (Form f in secim) if (f != null && !f.InvokeRequired) f.Dispose();
            m.Hide();
            m.Dispose();
        }

        private static Exception hata;

        /// <summary>Keeps the first error of the body Calistir runs (for errors caught in dialog steps).</summary>
        public static void Hata(Exception ex) { if (hata == null) hata = ex; }

        /// <summary>Runs govde on its own STA thread, tik (if any) on a Timer there every aralik ms, then Close().</summary>
        public static void Calistir(Action govde, EventHandler tik = null, int aralik = 50)
        {
            hata = null;
            var t = new Thread(() =>
            {
                var zaman = new System.Windows.Forms.Timer { Interval = aralik };
                if (tik != null) { zaman.Tick += tik; zaman.Start(); }
                try { govde(); }
                catch (Exception ex) { Hata(ex); }
                finally { zaman.Dispose(); Close(); }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            if (!t.Join(120000)) throw new TimeoutException("timed out" + (hata != null ? "; " + hata : ""));
            if (hata != null) throw new Exception("test failed", hata);
        }

        public static void Sql(string sql) { TestDb.Exec(Db, sql); }

        public static object Deger(string sql) { return TestDb.Scalar(Db, sql); }

        /// <summary>Pumps the message loop (Shown, timers, painting).</summary>
        public static void Bekle()
        {
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>The control named ad anywhere under kap.</summary>
        public static T Kontrol<T>(Control kap, string ad) where T : Control
        {
            Control[] c = kap.Controls.Find(ad, true);
            if (c.Length == 0) throw new ArgumentException("no control " + ad);
            return (T)c[0];
        }

        /// <summary>Clicks a button as a person would: it must be visible and enabled.</summary>
        public static void Tikla(Control kap, string ad)
        {
            Button b = Kontrol<Button>(kap, ad);
            if (!b.Visible || !b.Enabled) throw new InvalidOperationException(ad + " cannot be clicked");
            b.PerformClick();
        }

        private static readonly Queue<Action<Form>> dialoglar = new Queue<Action<Form>>();
        private static readonly List<Form> gorulen = new List<Form>();
        private static System.Windows.Forms.Timer dialogtimer;

        // A handled dialog may open again (the shared pickers): once hidden it counts as new.
        private static void gizlendi(object sender, EventArgs e)
        {
            Form f = (Form)sender;
            if (!f.Visible) gorulen.Remove(f);
        }

        /// <summary>Queues a step for the next modal dialog that opens.</summary>
        public static void Dialog(Action<Form> adim)
        {
            dialoglar.Enqueue(adim);
            if (dialogtimer != null) return;
            dialogtimer = new System.Windows.Forms.Timer();
            dialogtimer.Interval = 50;
            dialogtimer.Tick += delegate
            {
                if (dialoglar.Count == 0) { dialogtimer.Stop(); dialogtimer.Dispose(); dialogtimer = null; return; }
                gorulen.RemoveAll(f => f.IsDisposed || !f.Visible);
                Form acik = null;
                foreach (Form f in ToList(Application.OpenForms))
                    if (f.Modal && f.Visible && !f.InvokeRequired && !gorulen.Contains(f)) acik = f;
                if (acik == null) return;
                gorulen.Add(acik);
                acik.VisibleChanged -= gizlendi;
                acik.VisibleChanged += gizlendi;
                dialoglar.Dequeue()(acik);
            };
            dialogtimer.Start();
        }

        private static List<Form> ToList(FormCollection c)
        {
            List<Form> l = new List<Form>();
            foreach (Form f in c) l.Add(f);
            return l;
        }
    }
}
