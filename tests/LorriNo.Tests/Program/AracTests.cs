/*
 * Drives vehicle loading, unloading and the printed sheets through the program's own forms, then
 * checks the message texts, the rows in the SQLite file and the printer output. Calistir seeds two
 * stock cards plus each test's SQL, opens the program and runs a body that presses the Menü
 * button. A timer handler then gives the listed steps, one at a time, to the form on top, and
 * answers every mesajfrm box, recording its text in mesajlar. Small builders make the usual steps
 * (choice list, keyboard, barcode entry, grid tap, keypad). Satirlar and Baski read back the
 * database and the print file. Tests that set static Mainfrm switches reset them in finally,
 * because the switches outlive the test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LorriNo.Tests
{
    // Vehicle loading, unloading and their sheets (001_SelroTia), opened from the Menü as a person would.
    public class AracTests
    {
        /// <summary>
        /// Both stock cards start with quantity 0 and not loaded. Their B1 codes, A11 and 222, are
        /// the codes the tests scan. Each test's own SQL runs after this, so it can UPDATE these
        /// rows.
        /// </summary>
        const string Stok =
            "INSERT INTO stoktanim (ID,STOKKOD,STOKISIM,BIRIM,B1,B1MIKTAR,MIKTAR,YUKLU) VALUES " +
            "(1,'S01','Ayran 200ml','AD','A11',1,0,0),(2,'S02','Süt 1L','AD','222',1,0,0);";

        /// <summary>
        /// Form is the Name the form on top must have; Is is run on that form.
        /// </summary>
        class Adim { public string Form; public Action<Form> Is; }

        static Adim A(string form, Action<Form> ne) { return new Adim { Form = form, Is = ne }; }

        /// <summary>
        /// xUnit makes a new instance of the test class for each test, so this list starts empty
        /// every time.
        /// </summary>
        readonly List<string> mesajlar = new List<string>();

        // Opens the program in a new folder with veri, runs govde on an STA thread; a Timer takes the steps in
        // order, each when its form is the one on top (posted, so a dialog it opens does not hold the Timer up),
        // and reads and confirms every message box on the way.
        void Calistir(string veri, Action govde, params Adim[] adimlar)
        {
            // sira moves on only when a step is handed out. The assert at the end uses it to check
            // that every step ran.
            int sira = 0;
            // mesgul holds the forms whose posted action has not finished yet, so later ticks do
            // not give a busy form a second action.
            var mesgul = new HashSet<Form>();
            var sure = Stopwatch.StartNew();
            TestApp.Calistir(() =>
            {
                // The order matters: new folder, seed SQL, open the program, and only then the
                // body that opens menus.
                TestApp.Klasor();
                TestApp.Sql(Stok + veri);
                TestApp.Open();
                govde();
            }, (s, e) =>
            {
                Form ust = null;
                // The last visible form in OpenForms is taken as the one on top.
                foreach (Form f in Application.OpenForms) if (f.Visible) ust = f;
                // After 60 seconds the failure is reported with the step number and the form's
                // name. Every modal form is then closed so that the body's pending dialogs return
                // and the run can end.
                if (sure.Elapsed.TotalSeconds > 60)
                {
                    TestApp.Hata(new TimeoutException("stuck at step " + sira + " on " + (ust == null ? "-" : ust.Name)));
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) if (f.Modal) f.Close();
                    return;
                }
                // A form already carrying a DialogResult is closing and gets no step.
                if (ust == null || mesgul.Contains(ust) || ust.DialogResult != DialogResult.None) return;
                Action<Form> ne = null;
                // Message boxes are answered whenever they appear and use up no step, so the step
                // lists name only the forms the test drives.
                if (ust.Name == "mesajfrm")
                    ne = f => { mesajlar.Add(TestApp.Kontrol<Label>(f, "lbl_mesaj").Text); TestApp.Tikla(f, "btn_evet"); };
                else if (sira < adimlar.Length && ust.Name == adimlar[sira].Form)
                    ne = adimlar[sira++].Is;
                if (ne == null) return;
                mesgul.Add(ust);
                Form u = ust;
                // The action is posted, so the Tick handler returns at once. If the action opens a
                // modal dialog, the timer goes on ticking inside that dialog's loop and can drive
                // it. The finally frees the form for its next step, since one form such as
                // aracyuklefrm takes several.
                u.BeginInvoke((MethodInvoker)delegate
                {
                    try { ne(u); }
                    catch (Exception ex) { TestApp.Hata(ex); }
                    finally { mesgul.Remove(u); }
                });
            });
            // A step left over here means its form never came on top, or only came on top after
            // the body had finished.
            Assert.Equal(adimlar.Length, sira);
        }

        static void Menu()
        {
            // The menu shows a secimfrm, so a Sec step must follow each call.
            TestApp.Tikla(Mainfrm.m, "menubutton");
        }

        static Adim Sec(string secim)
        {
            return A("secimfrm", f =>
            {
                var l = TestApp.Kontrol<ListBox>(f, "lst_secim");
                // A text missing from the list gives index -1, meaning no selection, and OK is
                // pressed anyway.
                l.SelectedIndex = l.Items.IndexOf(secim);
                TestApp.Tikla(f, "btn_tamam");
            });
        }

        static Adim Yaz(string metin)
        {
            return A("klavyefrm", f => { TestApp.Kontrol<TextBox>(f, "txt_deger").Text = metin; TestApp.Tikla(f, "btn_tamam"); });
        }

        // Typed into the entry box and sent with the Bk button.
        static Adim Okut(string form, string barkod)
        {
            return A(form, f => { TestApp.Kontrol<TextBox>(f, "btext").Text = barkod; TestApp.Tikla(f, "btnbarkod"); });
        }

        static Adim Dokun(string form, int satir, int sutun)
        {
            return A(form, f =>
            {
                var g = TestApp.Kontrol<DataGrid>(f, "dataGrid1");
                g.CurrentCell = new DataGridCell(satir, sutun);
                // OnClick is protected, so it is called through reflection after the cell is set.
                // Row and column count from 0.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { EventArgs.Empty });
            });
        }

        static Adim Tus(string form, string ad) { return A(form, f => TestApp.Tikla(f, ad)); }

        static Adim Tuslar(params string[] yazilar)
        {
            return A("miktarsecfrm", f =>
            {
                // Buttons are found by their text, and hidden ones are skipped. First throws when
                // there is no match, and Calistir reports that through TestApp.Hata.
                foreach (string y in yazilar)
                    Dugmeler(f).First(b => b.Text == y && b.Visible).PerformClick();
            });
        }

        static Button[] Dugmeler(Control c)
        {
            // The search is recursive, so it also finds buttons placed inside child controls.
            return c.Controls.Cast<Control>().SelectMany(x => (x is Button ? new[] { (Button)x } : new Button[0]).Concat(Dugmeler(x))).ToArray();
        }

        static string Satirlar(string tablo)
        {
            var sb = new StringBuilder();
            // The database file is read directly through Mono.Data.Sqlite, not through the
            // program, so the result shows what was actually written.
            using (var c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + TestApp.Db))
            {
                c.Open();
                var cmd = new Mono.Data.Sqlite.SqliteCommand(tablo, c);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        // Fields are joined with "|" and each row ends with ";". The invariant
                        // culture makes 2.5 print as "2.5" and bits print as True or False, giving
                        // strings such as "1|5|True;".
                        for (int i = 0; i < r.FieldCount; i++) sb.Append(i == 0 ? "" : "|").Append(Convert.ToString(r[i], System.Globalization.CultureInfo.InvariantCulture));
                        sb.Append(";");
                    }
            }
            return sb.ToString();
        }

        static string[] Baski()
        {
            string f = Path.Combine(TestApp.Dizin, "print", "BSP1.prn");
            if (!File.Exists(f)) return new string[0];
            // The file is decoded as code page 28591, NULs are removed and it is split into lines.
            // It is then deleted, so when the sheets test prints three times in a row, each call
            // reads only its own print.
            string[] r = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(f)).Replace("\0", "").Split('\n');
            File.Delete(f);
            return r;
        }

        // A code starting with "A", then two codes in one scan of which one is unknown (one message), the
        // first line's quantity changed on the keypad, saved: rows written, stock raised and marked loaded.
        [Fact]
        public void Yukleme_okut_miktar_degistir_kaydet()
        {
            // The keypad step on row 0, column 1 sets the first line to 5. tamambuton saves and
            // Yaz gives the document number E1.
            Calistir("", () => Menu(),
                Sec("Araç Yükleme"),
                Okut("aracyuklefrm", "A11"),
                Okut("aracyuklefrm", "222A999"),
                Dokun("aracyuklefrm", 0, 1),
                Tuslar("5", "Kaydet"),
                Tus("aracyuklefrm", "tamambuton"),
                Yaz("E1"));

            // Of the three scanned codes only 999 is reported as unknown.
            Assert.Equal(new[] { "Bazı Barkodlar Bulunamadı (222A999)", "Araç Yüklemesi Tamamlandı" }, mesajlar);
            // Item 1 is written with 5 and item 2 with 1, both with ISLEMID -1, EVRAKNO E1 and
            // ONLINE_DURUM 1.
            Assert.Equal("1|5|-1|E1|1;2|1|-1|E1|1;", Satirlar("select STOKID,MIKTAR,ISLEMID,EVRAKNO,ONLINE_DURUM from yukleme order by STOKID"));
            // The stock starts at 0, so it now equals the loaded amounts, 5 and 1, and both items
            // are marked loaded.
            Assert.Equal("1|5|True;2|1|True;", Satirlar("select ID,MIKTAR,YUKLU from stoktanim order by ID"));
        }

        // The stored load opens again, a line is deleted, saved: its row goes and its stock is taken back.
        [Fact]
        public void Yukleme_ac_satir_sil_kaydet()
        {
            // MIKTAR=ID+1 gives stocks of 2 and 3, matching the stored load Y7 with lines of 2 and
            // 3.
            Calistir("UPDATE stoktanim SET MIKTAR=ID+1,YUKLU=1;" +
                "INSERT INTO yukleme (ID,ISLEMID,STOKID,MIKTAR,BIRIM,MIKTAR2,BIRIM2,EVRAKNO,TARIH) VALUES " +
                "(1,-1,1,2,'AD',2,'AD','Y7','2026-12-14'),(2,-1,2,3,'AD',3,'AD','Y7','2026-12-14');",
                () => Menu(),
                Sec("Araç Yükleme"),
                A("aracyuklefrm", f => { TestApp.Kontrol<DataGrid>(f, "dataGrid1").CurrentRowIndex = 1; TestApp.Tikla(f, "button1"); }),
                Tus("aracyuklefrm", "tamambuton"),
                A("klavyefrm", f => { Assert.Equal("Y7", TestApp.Kontrol<TextBox>(f, "txt_deger").Text); TestApp.Tikla(f, "btn_tamam"); }));

            Assert.Equal(new[] { "Araç Yüklemesi Tamamlandı" }, mesajlar);
            Assert.Equal("1|2|Y7;", Satirlar("select STOKID,MIKTAR,EVRAKNO from yukleme"));
            // Item 2's stock goes from 3 to 0 when its deleted line of 3 is taken back. Item 1
            // keeps 2.
            Assert.Equal("1|2;2|0;", Satirlar("select ID,MIKTAR from stoktanim order by ID"));
        }

        // Unloading, the target depot picked when saving: bosaltma rows written to that depot.
        [Fact]
        public void Bosaltma_depoya()
        {
            try
            {
                // Depot 6 has YUKLEME 1, and the choice list checked below leaves it out. Scanning
                // 222 twice gives one line of quantity 2.
                Calistir("INSERT INTO depotanim (ID,ISIM,YUKLEME) VALUES (5,'Merkez Depo',0),(6,'Araç',1);",
                    () => { Mainfrm.ARACBOSALTMADEPOSECIM = 1; Menu(); },
                    Sec("Araç Boşaltma"),
                    Okut("aracbosaltfrm", "222"),
                    Okut("aracbosaltfrm", "222"),
                    Tus("aracbosaltfrm", "tamambuton"),
                    A("secimfrm", f =>
                    {
                        var l = TestApp.Kontrol<ListBox>(f, "lst_secim");
                        Assert.Equal(new[] { "<Varsayılan Depo>", "Merkez Depo" }, l.Items.Cast<string>());
                        // Index 1 is Merkez Depo, ID 5, which becomes DEPOID in the check below.
                        l.SelectedIndex = 1;
                        TestApp.Tikla(f, "btn_tamam");
                    }),
                    Yaz("B1"));
            }
            finally { Mainfrm.ARACBOSALTMADEPOSECIM = 0; }

            Assert.Equal(new[] { "Araç Boşaltma Tamamlandı" }, mesajlar);
            Assert.Equal("2|5|2|-1|B1|1;", Satirlar("select STOKID,DEPOID,MIKTAR,ISLEMID,EVRAKNO,ONLINE_DURUM from bosaltma"));
        }

        // The load sheet, the unload sheet and the vehicle stock, each printed from the Menü to the printer's file.
        [Fact]
        public void Yukleme_bosaltma_ve_arac_stok_fisleri()
        {
            string[] yuk = null, bos = null, stok = null;
            // Item 2's stock of 1234567.5 is too long for its column on the stock sheet.
            Calistir("UPDATE stoktanim SET MIKTAR=3 WHERE ID=1; UPDATE stoktanim SET MIKTAR=1234567.5 WHERE ID=2;" +
                "INSERT INTO yukleme (ID,ISLEMID,STOKID,MIKTAR,BIRIM,MIKTAR2,BIRIM2,EVRAKNO) VALUES (1,-1,1,3,'AD',3,'AD','Y1'),(2,-1,2,2,'AD',2,'AD','Y1');" +
                "INSERT INTO bosaltma (ID,ISLEMID,STOKID,MIKTAR,BIRIM,MIKTAR2,BIRIM2,EVRAKNO) VALUES (1,-1,2,1,'AD',1,'AD','B1');",
                () =>
                {
                    // Each Menu call is followed by reading its print. The three Sec steps answer
                    // these three menus in order.
                    Menu(); yuk = Baski();
                    Menu(); bos = Baski();
                    Menu(); stok = Baski();
                },
                Sec("Yükleme Fişi"), Sec("Boşaltma Fişi"), Sec("Araç Stok"));

            Assert.StartsWith("Muht.Must.Dagit.Uzere Yuklenen", yuk[1]);
            Assert.Equal("S01    Ayran 200ml                  3 AD", yuk[11].TrimEnd());
            // The sheet shows Süt as Sut.
            Assert.Equal("S02    Sut 1L                       2 AD", yuk[12].TrimEnd());
            Assert.StartsWith("Aractan Depoya Iade", bos[1]);
            Assert.Equal("S02    Sut 1L                       1 AD", bos[11].TrimEnd());
            Assert.Equal("S01    Ayran 200ml                  3 AD", stok[11].TrimEnd());
            // an over-long number keeps its last characters
            Assert.Equal("S02    Sut 1L                 34567,5 AD", stok[12].TrimEnd());
        }

        // With the load password on, a wrong password is refused and nothing is saved.
        [Fact]
        public void Yukleme_yanlis_parola_reddedilir()
        {
            try
            {
                // The keyboard asks first for the document number (E5) and then for the password.
                // "1111" does not match SIFRE, so the save is refused and iptalbuton leaves the
                // form.
                Calistir("", () => { Mainfrm.YUKLEMESIFRELEME = 1; Mainfrm.SIFRE = "4321"; Menu(); },
                    Sec("Araç Yükleme"),
                    Okut("aracyuklefrm", "A11"),
                    Tus("aracyuklefrm", "tamambuton"),
                    Yaz("E5"),
                    Yaz("1111"),
                    Tus("aracyuklefrm", "iptalbuton"));
            }
            finally { Mainfrm.YUKLEMESIFRELEME = 0; Mainfrm.SIFRE = ""; }

            Assert.Equal(new[] { "Parola Geçersiz!" }, mesajlar);
            Assert.Equal("", Satirlar("select * from yukleme"));
            // The stock stays at 0 because nothing was loaded.
            Assert.Equal("1|0;2|0;", Satirlar("select ID,MIKTAR from stoktanim order by ID"));
        }

        // An item loaded from the Menü is found by its barcode on an invoice opened right after.
        [Fact]
        public void Yuklenen_hemen_satilir()
        {
            Calistir("INSERT INTO chtanim (ID,CHKOD,CHUNVAN) VALUES (1,'C1','Bakkal');", () =>
                {
                    // A customer is chosen first, for the invoice opened from the second menu.
                    Mainfrm.m.caribilgilerinidoldur(CYREVAN.lib.LTM_sqlsorgugetir("select * from chtanim").Rows[0]);
                    // The load steps run inside the first Menu call. The second call then opens
                    // Fatura.
                    Menu(); Menu();
                },
                Sec("Araç Yükleme"),
                Okut("aracyuklefrm", "222"),
                Tus("aracyuklefrm", "tamambuton"),
                Yaz("E1"),
                Sec("Fatura"),
                Okut("faturafrm", "222"),
                A("faturafrm", f =>
                {
                    // The invoice's grid holds one line, the code 222 scanned on it.
                    Assert.Equal(1, ((System.Data.DataTable)TestApp.Kontrol<DataGrid>(f, "dataGrid1").DataSource).Rows.Count);
                    TestApp.Tikla(f, "iptalbuton");
                }));

            Assert.Equal("Araç Yüklemesi Tamamlandı", mesajlar[0]);
        }

        // With COKLUYUKLEME a new load is picked and saved under the next ISLEMID, and a saved
        // unload is picked by its number, changed and saved back under it.
        [Fact]
        public void Coklu_yukleme_yeni_ve_eski()
        {
            try
            {
                // A load and an unload, each with ISLEMID 1, are stored before the program starts.
                Calistir("INSERT INTO yukleme (ID,ISLEMID,STOKID,MIKTAR,BIRIM,MIKTAR2,BIRIM2,EVRAKNO,MIKTARAMBALAJ) VALUES (1,1,1,2,'AD',2,'AD','E1',0);" +
                    "INSERT INTO bosaltma (ID,ISLEMID,STOKID,MIKTAR,BIRIM,MIKTAR2,BIRIM2,EVRAKNO,MIKTARAMBALAJ) VALUES (1,1,2,1,'AD',1,'AD','B1',0);",
                    () => { Mainfrm.COKLUYUKLEME = Mainfrm.IADEDUZELT = true; Menu(); Menu(); },
                    Sec("Araç Yükleme"), Sec("<Yeni Yükleme>"),
                    Okut("aracyuklefrm", "222"),
                    Tus("aracyuklefrm", "tamambuton"),
                    Yaz("E2"),
                    Sec("Araç Boşaltma"), Sec("1 - B1"),
                    Okut("aracbosaltfrm", "A11"),
                    Tus("aracbosaltfrm", "tamambuton"),
                    Yaz("B1"));
            }
            finally { Mainfrm.COKLUYUKLEME = Mainfrm.IADEDUZELT = false; }

            Assert.Equal(new[] { "Araç Yüklemesi Tamamlandı", "Araç Boşaltma Tamamlandı" }, mesajlar);
            Assert.Equal("1|1|E1;2|2|E2;", Satirlar("select ISLEMID,STOKID,EVRAKNO from yukleme order by ISLEMID"));
            // The unload now holds item 2 and the added item 1, both still under ISLEMID 1 and B1.
            Assert.Equal("1|1|1|B1;1|2|1|B1;", Satirlar("select ISLEMID,STOKID,MIKTAR,EVRAKNO from bosaltma order by STOKID"));
        }
    }
}
