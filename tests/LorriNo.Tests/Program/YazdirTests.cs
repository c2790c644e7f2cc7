/*
 * Prints invoices, receipts and reports through the running program, then reads back what each
 * printer port wrote and checks it row by row and column by column. Ac builds a fresh working
 * folder, fills the database with a customer, two items and an invoice, and opens the program.
 * Calistir runs each test body on an STA thread and answers every modal form that comes up: a
 * test's own handler takes it first, otherwise its Yes or OK button is pressed. Satirlar turns a
 * port's file into rows, which the assertions index by fixed row numbers and character offsets.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LorriNo.Tests
{
    // Every print the program offers, read back from the print folder the printer stand-ins write to.
    public class YazdirTests
    {
        /// <summary>
        /// Item S01 is loaded on the vehicle with 24 in stock, 120 in general stock and KOLIKASA 2.
        /// Item S02 is not loaded (YUKLU 0), so only the lists that cover unloaded items show it.
        /// </summary>
        const string Veri =
            "INSERT INTO chtanim (ID,CHKOD,CHUNVAN,ADRES,ILI,ILCESI,VERGIDAIRESI,VERGINO) VALUES " +
            "(1,'C001','Deniz Gıda Ltd','Liman Cad. 5','İzmir','Konak','Konak VD','1234567890');" +
            "INSERT INTO stoktanim (ID,STOKKOD,STOKISIM,BIRIM,KDVYUZDE,YUKLU,MIKTAR,GENELBAKIYE,KOLIKASA,FIYAT1,B1) VALUES " +
            "(1,'S01','Ayran 200ml','AD',8,1,24,120,2,2.5,'8690001'),(2,'S02','Süt 1L','AD',8,0,0,40,0,3,'8690002');";

        // A new working folder with the database and layouts, a customer, two items and invoice 1 of satir lines
        // (line i: i x 2.50, VAT 8%), then the SQL ek; the program opened in it on this thread. profil: CIKTIPROFILSECIMI.
        static string Ac(int satir, string profil = "1", string ek = "")
        {
            // Klasor closes any program still open from an earlier Ac and makes the new folder the
            // current directory; Satirlar later looks for the print folder under it.
            string dir = TestApp.Klasor("CIKTIPROFILSECIMI=" + profil);
            var sql = new StringBuilder(Veri + ek);
            double toplam = 0;
            for (int i = 1; i <= satir; i++)
            {
                // Line i has quantity i at 2.50 and amount i*2.5. With 16 lines the amounts add up
                // to 2.5*136 = 340.00.
                sql.Append(string.Format(CultureInfo.InvariantCulture,
                    "INSERT INTO stokhareket (ID,FATURAID,CHID,STOKID,MIKTAR,BIRIM,FIYAT,MIKTAR2,BIRIM2,FIYAT2,TUTAR,KDVYUZDE) " +
                    "VALUES ({0},1,1,1,{1},'AD',2.5,{1},'AD',2.5,{2},8);", i, i, i * 2.5));
                toplam += i * 2.5;
            }
            sql.Append(string.Format(CultureInfo.InvariantCulture,
                "INSERT INTO islem (ID,CHID,ISLEMTIPI,EVRAKNO,TUTAR,TARIH,SAAT,SIPODEMESEKLI) VALUES (1,1,4,'A0001',{0},'2026-12-14','10:15:00',1);", toplam * 1.08));
            TestApp.Sql(sql.ToString());
            // The program opens only after the rows are written, so any lists it reads at start
            // already contain them.
            TestApp.Open();
            return dir;
        }

        // The rows a port's file holds: the bytes as text, a row per line feed, NULs dropped.
        static string[] Satirlar(string dir, string port)
        {
            // Each port writes to print/<port>.prn. A missing file yields no rows, which lets
            // tests assert that nothing was printed.
            string f = Path.Combine(dir, "print", port + ".prn");
            if (!File.Exists(f)) return new string[0];
            // Code page 28591 turns each byte into exactly one char, so the Substring offsets in
            // the assertions count printed columns.
            return Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(f)).Replace("\0", "").Split('\n');
        }

        // Runs the test body on an STA thread. Each modal form that comes on top is answered once: by ozel when it
        // takes it (returns true), else by its Yes/OK button.
        static void Calistir(Action govde, Func<Form, bool> ozel = null)
        {
            Form son = null;
            TestApp.Calistir(govde, (s, e) =>
            {
                // Forgets the last answered form once it is hidden or disposed, so a shared form
                // that opens again is answered again.
                if (son != null && (son.IsDisposed || !son.Visible)) son = null;
                // The last visible modal form in OpenForms is taken as the one on top.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                if (f == null || f == son) return;
                son = f;
                // BeginInvoke posts the answer so it runs after this Tick returns. An error is
                // recorded and the form is closed, so the modal loop ends and the body does not
                // hang.
                f.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        if (ozel != null && ozel(f)) return;
                        Button b = Dugmeler(f).FirstOrDefault(x => x.DialogResult == DialogResult.Yes || x.DialogResult == DialogResult.OK);
                        // If there is no Yes or OK button, setting DialogResult on a modal form
                        // closes it with OK.
                        if (b != null) b.PerformClick(); else f.DialogResult = DialogResult.OK;
                    }
                    catch (Exception ex) { TestApp.Hata(ex); f.Close(); }
                }));
            });
        }

        static Button[] Dugmeler(Control c)
        {
            // Walks the control tree in pre-order, so each button comes before the buttons nested
            // inside it, and the first Yes/OK found is the outermost one.
            return c.Controls.Cast<Control>().SelectMany(x => (x is Button ? new[] { (Button)x } : new Button[0]).Concat(Dugmeler(x))).ToArray();
        }

        // The home screen, İşlemler on it, then the button ad on its panel.
        static void Tikla(string ad)
        {
            // button2 returns to the home screen first, so ad is reached from the same place
            // whatever screen the last step left open.
            TestApp.Tikla(Mainfrm.m, "button2");
            TestApp.Tikla(Mainfrm.m, "button17");
            TestApp.Tikla(Mainfrm.m, ad);
        }

        static int Sira(string[] satirlar, string metin)
        {
            // Returns -1 when no row contains metin, so an index taken from it throws instead of
            // matching the wrong row.
            return Array.FindIndex(satirlar, s => s.Contains(metin));
        }

        [Fact]
        public void Fatura_iki_sayfa_yerlesim_ve_sayfa_sonu()
        {
            Calistir(() =>
            {
                // Sixteen lines fill more than one 15-line sheet, so the printout needs a second
                // page.
                string dir = Ac(16);
                var a = new faturayazdirfrm();
                a.faturayazdir(1);
                a.Dispose();

                string[] r = Satirlar(dir, "BSP1");
                Assert.StartsWith("C001", r[1]);
                Assert.Equal("Fatura No: A0001", r[1].Substring(39, 16));
                // The title is stored with a dotless ı but comes back with a plain i in the
                // printed text.
                Assert.StartsWith("Deniz Gida Ltd", r[2]);
                Assert.StartsWith("S01    Ayran 200ml", r[11]);
                Assert.Equal("       1 AD        2.50       2.50", r[11].Substring(29, 34));
                // 15 lines a sheet: the layout's and the printer's page-break lines, the header again, the carried total
                Assert.Equal(2, r.Count(x => x.StartsWith("Devami Takip Eden Sayfada")));
                // The customer header appears once per sheet, so two copies mean the second page
                // repeated it.
                Assert.Equal(2, r.Count(x => x.StartsWith("Deniz Gida Ltd")));
                int nakli = Sira(r, "*** Nakli Yekun : 300.00");
                Assert.True(nakli > 40);
                Assert.Equal("      16 AD        2.50      40.00", r[nakli + 1].Substring(29, 34));
                Assert.Equal("340.00", r.First(x => x.Contains("Mal Toplam      :")).Substring(53, 10).Trim());
                Assert.Equal("367.20", r.First(x => x.Contains("Genel Toplam    :")).Substring(53, 10).Trim());
                Assert.Contains("Yalniz: UcYuzAltmisYedi TL Yirmi KR", r.Select(x => x.TrimEnd()));
                // A successful print marks the invoice as printed.
                Assert.Equal(1, Convert.ToInt32(TestApp.Deger("select YAZDIRILDI from islem where ID=1")));
            });
        }

        // A VAT-inclusive invoice with the layout's per-rate base and VAT lines: 7.50 at 8% is 6.94 + 0.56.
        [Fact]
        public void Kdv_dahil_faturada_oran_dokumu()
        {
            Calistir(() =>
            {
                string dir = Ac(2);
                string led = Path.Combine(dir, "AyarLEDWindowsCE.led");
                // Adds the base and VAT variables to the copied layout file. The Open below
                // reopens the program so that it reads the edited layout.
                File.WriteAllText(led, File.ReadAllText(led).Replace("GENELTOPLAM=1", "GENELTOPLAM=1\nMATRAHDEGISKEN=1\nKDVDEGISKEN=1"));
                TestApp.Sql("UPDATE islem SET KDVDAHIL=1");
                TestApp.Open();
                var a = new faturayazdirfrm();
                a.faturayazdir(1);
                a.Dispose();

                string[] r = Satirlar(dir, "BSP1");
                // 7.50 with VAT included at 8% splits into 7.50/1.08 = 6.94 base and 0.56 VAT.
                Assert.Contains("6.94", r.First(x => x.Contains("Matrah(8)")));
                Assert.Contains("0.56", r.First(x => x.Contains("Kdv(8)")));
            });
        }

        [Fact]
        public void Fatura_ikinci_yerlesimde_profil_secilerek()
        {
            Calistir(() =>
            {
                // Profile setting 0 makes the program ask which layout to use, which brings up
                // faturaprofilsecfrm (answered in the handler below).
                string dir = Ac(2, "0");
                var a = new faturayazdirfrm();
                a.faturayazdir(1);
                a.Dispose();

                // Choosing the second profile sends the whole invoice to BSP2 and leaves BSP1
                // untouched.
                Assert.Empty(Satirlar(dir, "BSP1"));
                string[] r = Satirlar(dir, "BSP2");
                // Rows of the second layout are 39 characters wide.
                Assert.Equal(39, r[1].Length);
                Assert.Equal("Irsaliye No: A0001", r[5].Substring(0, 18));
                Assert.Equal("S01    Ayran 200ml                2.50", r[10].TrimEnd());
                Assert.Equal("               1 AD               2.50", r[11].TrimEnd());
                Assert.Equal("               2 AD               5.00", r[13].TrimEnd());
                Assert.Equal("8.10", r.First(x => x.Contains("Genel Toplam    :")).Substring(28, 10).Trim());
            }, f =>
            {
                if (!(f is faturaprofilsecfrm)) return false;
                TestApp.Tikla(f, "profil2buton");
                return true;
            });
        }

        [Fact]
        public void Gun_sonu_raporu_fatura_ve_tahsilat()
        {
            Calistir(() =>
            {
                string dir = Ac(16);
                // A cash collection of 100 is added next to the 367.20 invoice, so the report has
                // one row in each section.
                TestApp.Sql("INSERT INTO islem (ID,CHID,ISLEMTIPI,ISLEMTIPIA,EVRAKNO,TUTAR,SAAT) VALUES (2,1,0,'Nakit','T0001',100,'11:05:00');");
                Tikla("button33");

                string[] r = Satirlar(dir, "BSP1");
                Assert.StartsWith("Gunluk Hareket Raporu", r[2]);
                Assert.Equal("Deniz Gida Ltd        A0001    10:15    367.20", r[9].TrimEnd());
                Assert.Equal("367.20", r[Sira(r, "Fatura Toplam :")].Substring(32, 7).Trim());
                int t = Sira(r, "Tahsilatlar");
                Assert.Equal("Deniz Gida Ltd Nakit    T0001  11:05    100.00", r[t + 2].TrimEnd());
                Assert.Equal("100.00", r[Sira(r, "Nakit Toplam    :")].Substring(32, 7).Trim());
                Assert.Equal("100.00", r[Sira(r, "Tahsilat Toplam :")].Substring(32, 7).Trim());
            });
        }

        // notes 6.1: 15 is cash against a cheque and 16 POS against a note, as the collection form saves them
        [Fact]
        public void Makbuz_cek_senet_karsiligi_tahsilatlar()
        {
            Calistir(() =>
            {
                string dir = Ac(1);
                // Type 15 (40) and type 16 (60) add up to the 100.00 collection total checked
                // below.
                TestApp.Sql("INSERT INTO islem (ID,CHID,ISLEMTIPI,TUTAR) VALUES (2,1,15,40),(3,1,16,60);");
                // The current customer is set field by field on the main form; the address and tax
                // fields are left empty.
                Mainfrm.m.chid = 1; Mainfrm.m.chkod = "C001"; Mainfrm.m.chunvan = "Deniz Gıda Ltd";
                Mainfrm.m.adres = ""; Mainfrm.m.ili = ""; Mainfrm.m.ilcesi = ""; Mainfrm.m.vergidairesi = ""; Mainfrm.m.vergino = "";
                var a = new faturayazdirfrm();
                a.tahsilatmakbuzyazdir();
                a.Dispose();

                string[] r = Satirlar(dir, "BSP1");
                Assert.Equal("Nakit(Ceke Kars.)  :      40.00 TL", r[15].TrimEnd());
                Assert.Equal("Pos(Senede Kars.)  :      60.00 TL", r[18].TrimEnd());
                Assert.Equal("Toplam Tahsilat    :     100.00 TL", r[19].TrimEnd());
            });
        }

        [Fact]
        public void Stok_listeleri_arac_genel_ve_hareket_envanteri()
        {
            Calistir(() =>
            {
                string dir = Ac(2);
                string dosya = Path.Combine(dir, "print", "BSP1.prn");

                Tikla("button34");
                string[] r = Satirlar(dir, "BSP1");
                Assert.StartsWith("Terminal Stok Listesi", r[2]);
                // Only the loaded item is listed, with its vehicle stock 24 and KOLIKASA 2.
                Assert.Equal("Ayran 200ml                 24    AD   2", r[8].TrimEnd());
                Assert.DoesNotContain(r, x => x.StartsWith("Sut 1L"));
                // Deleting the port file means the next read holds only the next report's rows.
                File.Delete(dosya);

                Tikla("button35");
                r = Satirlar(dir, "BSP1");
                Assert.StartsWith("Terminal Deposu Genel Stok Durumu", r[2]);
                // This list uses GENELBAKIYE (120 and 40) and includes the unloaded item.
                Assert.Equal("Ayran 200ml                   120    AD", r[8].TrimEnd());
                Assert.Equal("Sut 1L                         40    AD", r[9].TrimEnd());
                File.Delete(dosya);

                Tikla("button36");
                r = Satirlar(dir, "BSP1");
                Assert.StartsWith("Terminal Stok Cikis Envanteri", r[2]);
                // The 3 and 7.50 are the invoice's two lines added together, 1+2 units at 2.50.
                Assert.Equal("S01   Ayran 200ml                  3 AD       7.50  2.50", r[8].TrimEnd());
                // the per-unit total stands under the item's quantity and unit
                Assert.Equal(r[8].Substring(27, 13), r[10].Substring(27, 13));
                Assert.DoesNotContain(r, x => x.Contains("Giris Envanteri"));
            });
        }

        // In the invoice form two items are scanned (quantities 2 and 3), then 555 prints what was scanned.
        [Fact]
        public void Barkod_detay_listesi_faturada_555()
        {
            // These are declared outside the body because the assertions below run after Calistir
            // has closed the program. adim counts how many times the invoice form has been
            // answered.
            int adim = 0;
            string dir = null;
            Calistir(() =>
            {
                // The extra SQL loads item 2 with 10 in stock so that its barcode can be scanned
                // too.
                dir = Ac(1, "1", "UPDATE stoktanim SET YUKLU=1,MIKTAR=10 WHERE ID=2;");
                Mainfrm.m.caribilgilerinidoldur(CYREVAN.lib.LTM_sqlsorgugetir("select * from chtanim where ID=1").Rows[0]);
                TestApp.Tikla(Mainfrm.m, "button6");
            }, f =>
            {
                if (f.Name == "miktarsecfrm")
                {
                    // Each scan opens miktarsecfrm. During the first scan adim is 1, so the first
                    // item gets quantity 2 and the second gets 3.
                    TestApp.Tikla(f, adim == 1 ? "button10" : "button3");   // the 2 and 3 keys
                    TestApp.Tikla(f, "button1");
                    return true;
                }
                // The invoice form comes back on top after each quantity form closes, and each
                // return moves it one step further.
                if (f.Name != "faturafrm") return false;
                TextBox b = TestApp.Kontrol<TextBox>(f, "btext");
                adim++;
                if (adim == 1) { b.Text = "8690001"; TestApp.Tikla(f, "btnbarkod"); }
                if (adim == 2) { b.Text = "8690002"; TestApp.Tikla(f, "btnbarkod"); }
                if (adim == 3)
                {
                    b.Text = "555";
                    // The private key handler is called with Enter, as if 555 had been typed and
                    // confirmed in the barcode box.
                    f.GetType().GetMethod("btext_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { b, new KeyPressEventArgs('\r') });
                }
                // Cancelling the invoice form ends the body.
                if (adim == 4) TestApp.Tikla(f, "iptalbuton");
                return true;
            });

            string[] r = Satirlar(dir, "BSP1");
            Assert.Equal("Ayran 200ml                         2 AD", r[2].TrimEnd());
            Assert.Equal("Sut 1L                              3 AD", r[3].TrimEnd());
            // The total quantity printed is 2+3 = 5.
            Assert.Equal("5", r[6].Substring(30, 7).Trim());
        }

        [Fact]
        public void Bluebird_ve_Casio_ayni_faturayi_basar()
        {
            Calistir(() =>
            {
                string dir = Ac(2);
                // Both printer settings print the same invoice: PDIONPRINTER writes to port
                // BLUEBIRD0 and CASIOBLUETOOTH writes to BSP1.
                Mainfrm.YAZICIOZELAYAR = "PDIONPRINTER";
                var a = new faturayazdirfrm();
                a.faturayazdir(1);
                a.Dispose();
                Mainfrm.YAZICIOZELAYAR = "CASIOBLUETOOTH";
                a = new faturayazdirfrm();
                a.faturayazdir(1);
                a.Dispose();

                string[] bb = Satirlar(dir, "BLUEBIRD0");
                string[] casio = Satirlar(dir, "BSP1");
                Assert.StartsWith("S01    Ayran 200ml", bb[11]);
                // The rows compared start at index 4 and cover 20 rows.
                Assert.Equal(bb.Skip(4).Take(20), casio.Skip(4).Take(20));
            });
        }

        // The two-printer Casio choice cancelled: neither the invoice nor the receipts are printed or marked printed.
        [Fact]
        public void Casio_yazici_secimi_iptal_edilince_basildi_isaretlenmez()
        {
            string dir = null;
            Calistir(() =>
            {
                // The extra SQL adds a collection row (ID 2) so the single-receipt print has a row
                // to print.
                dir = Ac(1, "1", "INSERT INTO islem (ID,CHID,ISLEMTIPI,TUTAR) VALUES (2,1,0,50);");
                Mainfrm.m.caribilgilerinidoldur(CYREVAN.lib.LTM_sqlsorgugetir("select * from chtanim where ID=1").Rows[0]);
                Mainfrm.YAZICIOZELAYAR = "CASIOBLUETOOTH";
                var a = new faturayazdirfrm();
                a.faturayazdir(1);
                a.tektahsilatmakbuzyazdir(2);
                a.tahsilatmakbuzyazdir();
                a.Dispose();
            }, f =>
            {
                if (f.Name != "secimfrm") return false;
                // Cancelling the printer choice stops all three prints: nothing reaches BSP1 and
                // neither row is marked as printed.
                TestApp.Tikla(f, "btn_iptal");
                return true;
            });

            Assert.Empty(Satirlar(dir, "BSP1"));
            Assert.Equal(0, Convert.ToInt32(TestApp.Deger("select YAZDIRILDI from islem where ID=1")));
            Assert.Equal(0, Convert.ToInt32(TestApp.Deger("select YAZDIRILDI from islem where ID=2")));
        }

        [Fact]
        public void Olmayan_fatura_basilmaz()
        {
            Calistir(() =>
            {
                string dir = Ac(1);
                var a = new faturayazdirfrm();
                // No invoice has ID 99.
                a.faturayazdir(99);
                a.Dispose();

                // Passes when the print folder was never created or exists but is empty.
                Assert.False(Directory.Exists(Path.Combine(dir, "print")) && Directory.GetFiles(Path.Combine(dir, "print")).Length > 0);
            });
        }
    }
}
