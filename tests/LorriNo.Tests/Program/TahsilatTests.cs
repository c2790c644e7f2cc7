/*
 * Drives the program's collection screens through their real forms in xUnit tests. Each test
 * builds a fresh folder and database with Ac, runs a body on the UI thread through Calistir, and
 * answers each modal form that comes up with the next scripted step. Steps are matched to forms by
 * Name and taken in order, so an unexpected form fails the test instead of leaving it waiting for
 * input. After the body returns, the tests read the database file directly through Deger and Sayi,
 * and the printer output through Baski. Several main form settings are static fields, so every Ac
 * first puts them back to their plain values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LorriNo.Tests
{
    // Collections (tahsilatfrm, evraktahsilatfrm), the daily list and the statement, opened from the main form.
    public class TahsilatTests
    {
        // Customer 1 owes 400.00; a second customer whose rows must stay out of customer 1's lists; banks and POS.
        const string Veri =
            "INSERT INTO chtanim (ID,CHKOD,CHUNVAN,BAKIYE,BORCALACAK,CEKBAKIYE,SENETBAKIYE) VALUES " +
            "(1,'C001','Deniz Gıda Ltd',400,'B',0,0),(2,'C002','Ege Market',50,'B',0,0);" +
            "INSERT INTO bankatanim (ID,BANKAISIM) VALUES (1,'Ziraat'),(2,'Akbank');" +
            "INSERT INTO postanim (ID,POSISIM) VALUES (7,'Garanti Pos'),(9,'Akbank Pos');";

        // The settings the collection screens read, at their plain values (the fields are static: another test may have set them).
        static readonly string[] Ayarlar = { "POSCALISMASEKLI=0", "CEKSENETTAHSILATAYAR=0", "HAROZELKODCALISMASEKLI=0",
            "EVRAKACIKLAMACALISMASEKLI=0", "CALISMASAATLIMITIVAR=0", "COKLUTAHSILATMAKBUZU=0", "EVRAKIPTALOPSIYON=0",
            "KREDILIMITASIMI=0", "RISKLIMITASIMI=0", "CEKSENETCALISMASEKLI=0" };

        // A new working folder and database (with ayar rows KEY=VALUE), the program opened in it on this thread, customer 1 chosen.
        static string Ac(string ekveri, params string[] ayarlar)
        {
            // The plain settings come first and the test's own settings follow, so a test lists
            // only what it changes, such as CEKSENETTAHSILATAYAR=1.
            string dir = TestApp.Klasor(Ayarlar.Concat(ayarlar).ToArray());
            // Veri is always loaded, and ekveri is appended to the same batch. This lets ekveri
            // update or refer to rows that Veri inserts, as the UPDATE of customer 1's balances
            // does.
            TestApp.Sql(Veri + ekveri);
            TestApp.Open();
            // Rows[0] throws if the query finds no row. The asserts that keep customer 2's rows
            // out of the lists rest on this customer choice.
            Mainfrm.m.caribilgilerinidoldur(CYREVAN.lib.LTM_sqlsorgugetir("select * from chtanim where ID=1").Rows[0]);
            return dir;
        }

        /// <summary>
        /// One scripted step: the Name of the form it expects, and the action to run on that form.
        /// </summary>
        class Adim { public string Form; public Action<Form> Yap; }
        static Adim A(string form, Action<Form> yap) { return new Adim { Form = form, Yap = yap }; }
        /// <summary>
        /// A property rather than a field, so each use builds a fresh step.
        /// </summary>
        static Adim Evet { get { return A("mesajfrm", f => Bas(f, "btn_evet")); } }
        static Adim Hayir { get { return A("mesajfrm", f => Bas(f, "btn_hayir")); } }
        /// <summary>
        /// Mesaj checks the message text exactly before confirming, so any other refusal message
        /// fails the test.
        /// </summary>
        static Adim Mesaj(string metin) { return A("mesajfrm", f => { Assert.Equal(metin, K<Label>(f, "lbl_mesaj").Text); Bas(f, "btn_evet"); }); }

        // Runs govde on an STA thread; each modal form that comes on top gets the next step, which must name it.
        static void Calistir(Action govde, params Adim[] adimlar)
        {
            // Each call gets its own queue, and steps are taken from the front.
            var sira = new Queue<Adim>(adimlar);
            // The callback can run again while the same form is still on top. son remembers the
            // form last handled, so that form never takes a second step.
            Form son = null;
            TestApp.Calistir(govde, (s, e) =>
            {
                // The last visible modal form created on this thread is taken as the one on top.
                // Forms that would need Invoke belong to another thread and are skipped.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !x.InvokeRequired);
                if (f == null || f == son) return;
                son = f;
                // A form that arrives with no step left, or under a different name than the next
                // step, is reported. It is then cancelled so it closes and the body can run on
                // instead of waiting forever.
                if (sira.Count == 0 || sira.Peek().Form != f.Name)
                {
                    // For a message box, the text is added to the error, so the failure shows
                    // which message came up.
                    string m = f.Name == "mesajfrm" ? ": " + K<Label>(f, "lbl_mesaj").Text : "";
                    TestApp.Hata(new Exception("unexpected form " + f.Name + m));
                    f.DialogResult = DialogResult.Cancel;
                    return;
                }
                Adim a = sira.Dequeue();
                // The step runs later on the form's own message loop, after this callback has
                // returned. An exception in the step is reported and the form is cancelled, for
                // the same reason as above.
                f.BeginInvoke((MethodInvoker)(() =>
                {
                    try { a.Yap(f); }
                    catch (Exception ex) { TestApp.Hata(ex); f.DialogResult = DialogResult.Cancel; }
                }));
            }, 100);
            // Every scripted step must have been used. The assert lists the names of any forms
            // that never appeared.
            Assert.Empty(sira.Select(a => a.Form));
        }

        /// <summary>
        /// Nested controls are searched too. A wrong name throws on [0] instead of returning null.
        /// </summary>
        static T K<T>(Form f, string ad) where T : Control { return (T)f.Controls.Find(ad, true)[0]; }
        static void Bas(Control f, string ad) { TestApp.Tikla(f, ad); }
        // Types the amount on the form's keypad.
        static void Tus(Form f, string tutar) { foreach (char c in tutar) Bas(f, c == '.' ? "buttonn" : "button" + c); }

        // A main form button; a hidden one (Ekstre) through its handler, as the Menü calls it.
        static void Tikla(string buton) { Bas(Mainfrm.m, buton); }
        static void Isle(string handler)
        {
            // GetMethod returns null for a wrong handler name, so a typo fails with a null
            // reference. The sender passed to the handler is null.
            typeof(Mainfrm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Mainfrm.m, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Reads the database file in the test folder directly, after the program has written to
        /// it.
        /// </summary>
        static object Deger(string dir, string sql) { return TestDb.Scalar(Path.Combine(dir, "LEDMobil_DB"), sql); }
        /// <summary>
        /// A value returned as text is parsed with the invariant culture, so '.' is always the
        /// separator.
        /// </summary>
        static double Sayi(string dir, string sql) { return Convert.ToDouble(Deger(dir, sql), CultureInfo.InvariantCulture); }

        // Everything the printer stand-ins were given, NULs dropped.
        static string Baski(string dir)
        {
            // With no print folder nothing was printed, and the empty string makes the Contains
            // and Matches asserts fail.
            string p = Path.Combine(dir, "print");
            if (!Directory.Exists(p)) return "";
            // Code page 28591 maps each byte to exactly one char. The files are then joined, and
            // NULs are removed so the regexes match across any padding.
            return string.Concat(Directory.GetFiles(p, "*.prn").Select(x => Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(x)))).Replace("\0", "");
        }

        // Cash 150.00 from a customer owing 400.00, receipt printed.
        [Fact]
        public void Nakit_tahsilat_bakiyeyi_dusurur_ve_makbuz_basilir()
        {
            // dir is set inside the body, which runs on another thread. It is read only after
            // Calistir has returned.
            string dir = null;
            int kaydedilen = 0;
            // The saved id is read inside the body, right after the button's handler returns.
            Calistir(() => { dir = Ac(""); Tikla("button5"); kaydedilen = Mainfrm.m.KaydedilenTahsilatId; },
                A("tahsilatfrm", f => { Tus(f, "150"); Bas(f, "kaydetbuton"); }),
                Evet);

            // Exactly one movement is written for one save.
            Assert.Equal(1, Sayi(dir, "select count(*) from islem"));
            Assert.Equal(0, Sayi(dir, "select ISLEMTIPI from islem where CHID=1"));
            Assert.Equal(150, Sayi(dir, "select TUTAR from islem where CHID=1"));
            // 400 - 150 = 250, and the balance stays on the debit side, B.
            Assert.Equal(250, Sayi(dir, "select BAKIYE from chtanim where ID=1"));
            Assert.Equal("B", Deger(dir, "select BORCALACAK from chtanim where ID=1"));
            // KaydedilenTahsilatId matches the ID of the single row.
            Assert.Equal(Sayi(dir, "select ID from islem"), kaydedilen);
            // Answering Evet to the print question marks the row as printed.
            Assert.Equal(1, Sayi(dir, "select YAZDIRILDI from islem"));
            string b = Baski(dir);
            // The name is asserted with plain i in place of ı, as it appears in the printout.
            Assert.Contains("Deniz Gida Ltd", b);
            Assert.Matches(@"Nakit Tahsilat\s+:\s+150\.00 TL", b);
        }

        // A cheque with number, due date and bank; a POS collection with a POS picked from the list (Tahsilat in the
        // collection panel); the receipt of both.
        [Fact]
        public void Cek_ve_pos_tahsilati()
        {
            // The date is today plus 30 days at midnight, so it compares equal when read back from
            // VADETARIH.
            string dir = null;
            DateTime vade = DateTime.Today.AddDays(30);
            Calistir(() =>
            {
                dir = Ac("", "POSCALISMASEKLI=1", "CEKSENETTAHSILATAYAR=1");
                // Each button5/button40 pair opens one collection form. The two pairs are answered
                // in order: first the cheque, then the POS collection.
                Tikla("button5"); Tikla("button40");
                Tikla("button5"); Tikla("button40");
            },
                A("tahsilatfrm", f =>
                {
                    // Index 1 is the kind stored as ISLEMTIPI 1, the cheque, as the asserts below
                    // show.
                    K<ComboBox>(f, "comboBox1").SelectedIndex = 1;
                    K<TextBox>(f, "evraknotext").Text = "CK-123";
                    K<DateTimePicker>(f, "vadetarihpicker").Value = vade;
                    // Akbank is bank ID 2 in Veri, which is why BANKAID is 2.
                    K<ComboBox>(f, "bankacombo").SelectedItem = "Akbank";
                    Tus(f, "200");
                    Bas(f, "kaydetbuton");
                }),
                Hayir,
                A("tahsilatfrm", f =>
                {
                    // Index 3 is the kind stored as ISLEMTIPI 3. The POS list follows the
                    // insertion order of postanim, so index 1 is Akbank Pos, ID 9.
                    K<ComboBox>(f, "comboBox1").SelectedIndex = 3;
                    Assert.Equal(new object[] { "Garanti Pos", "Akbank Pos" }, K<ComboBox>(f, "poscombo").Items.Cast<object>());
                    K<ComboBox>(f, "poscombo").SelectedIndex = 1;
                    Tus(f, "50");
                    Bas(f, "kaydetbuton");
                }),
                Evet,
                A("tahsilattopluyazdirfrm", f => Bas(f, "toplubuton")));

            // The cheque number, due date and bank are stored on the type 1 row exactly as
            // entered.
            Assert.Equal("CK-123", Deger(dir, "select CEKSENETNO from islem where ISLEMTIPI=1"));
            Assert.Equal(vade, Convert.ToDateTime(Deger(dir, "select VADETARIH from islem where ISLEMTIPI=1"), CultureInfo.InvariantCulture));
            Assert.Equal(2, Sayi(dir, "select BANKAID from islem where ISLEMTIPI=1"));
            Assert.Equal(200, Sayi(dir, "select TUTAR from islem where ISLEMTIPI=1"));
            Assert.Equal(9, Sayi(dir, "select POSID from islem where ISLEMTIPI=3"));
            // EVRAKNO counts up per saved collection: 1 for the cheque and 2 for the POS
            // collection.
            Assert.Equal("1", Deger(dir, "select EVRAKNO from islem where ISLEMTIPI=1"));
            Assert.Equal("2", Deger(dir, "select EVRAKNO from islem where ISLEMTIPI=3"));
            Assert.Equal(50, Sayi(dir, "select TUTAR from islem where ISLEMTIPI=3"));
            // The balance is 400 - 200 - 50 = 150. The cheque also adds its 200 to CEKBAKIYE,
            // which started at 0.
            Assert.Equal(150, Sayi(dir, "select BAKIYE from chtanim where ID=1"));
            Assert.Equal(200, Sayi(dir, "select CEKBAKIYE from chtanim where ID=1"));
            // the customer's two collections on one receipt
            string b = Baski(dir);
            // The first print question was answered no. The yes on the second question brought up
            // the combined print form, and its toplubuton printed both collections.
            Assert.Matches(@"Cek Tahsilat\s+:\s+200\.00 TL", b);
            Assert.Matches(@"Kredi K\. Tahsilat\s+:\s+50\.00 TL", b);
        }

        // An amount of 0 is refused and nothing is written.
        [Fact]
        public void Sifir_tutar_reddedilir()
        {
            string dir = null;
            // No key is pressed, so the amount is 0. The refusal leaves the same form open; since
            // son has moved on to the message box, that form is handled again as a new step and
            // cancelled.
            Calistir(() => { dir = Ac(""); Tikla("button5"); },
                A("tahsilatfrm", f => Bas(f, "kaydetbuton")),
                Mesaj("Tutar Kayıt İçin Geçersiz"),
                A("tahsilatfrm", f => Bas(f, "iptalbuton")));

            // No row is written and the balance is unchanged.
            Assert.Equal(0, Sayi(dir, "select count(*) from islem"));
            Assert.Equal(400, Sayi(dir, "select BAKIYE from chtanim where ID=1"));
        }

        // The movement code picker (HAROZELKODCALISMASEKLI 2) at save.
        static Adim Hareket(int sira) { return A("secimfrm", f => { K<ListBox>(f, "lst_secim").SelectedIndex = sira; Bas(f, "btn_tamam"); }); }

        // Evrak Tahsilat against an open note (part) and a cheque (its whole rest); more than the rest is refused;
        // the movement code picked at save is stored.
        [Fact]
        public void Evrak_tahsilati_senet_ve_cek()
        {
            string dir = null;
            Calistir(() =>
            {
                // Customer 1 has note S-1 open at 300 and cheque C-7 at 500, matching SENETBAKIYE
                // and CEKBAKIYE. S-9 belongs to customer 2. The two ozelkod rows are the choices
                // the movement code picker offers.
                dir = Ac("UPDATE chtanim SET CEKBAKIYE=500,SENETBAKIYE=300 WHERE ID=1;" +
                    "INSERT INTO ceksenet (ID,CHID,TIP,CEKID,SENETID,CEKSENETNO,VADETARIH,TUTARKALAN) VALUES " +
                    "(1,1,1,0,11,'S-1','2027-01-10 00:00:00',300),(2,1,2,21,0,'C-7','2027-02-10 00:00:00',500),(3,2,1,0,12,'S-9','2027-01-01 00:00:00',80);" +
                    "INSERT INTO ozelkod (OZELKOD,TIP) VALUES ('BOLGE1',1),('BOLGE2',1);",
                    "CEKSENETTAHSILATAYAR=1", "HAROZELKODCALISMASEKLI=2");
                // Three openings of the document collection form, one for each save attempt below.
                for (int i = 0; i < 3; i++) { Tikla("button5"); Tikla("button39"); }
            },
                A("evraktahsilatfrm", f =>
                {
                    // The combo has three entries while both documents are open. Index 1 is the
                    // note (SENETID 11) and index 2 is the cheque (CEKID 21), as the final asserts
                    // show.
                    Assert.Equal(3, K<ComboBox>(f, "ceksenetcombo").Items.Count);
                    K<ComboBox>(f, "ceksenetcombo").SelectedIndex = 1;
                    // This pays 120 of the note's 300. Saving brings up the movement code picker,
                    // where Hareket(1) picks the second code, BOLGE2.
                    Tus(f, "120");
                    Bas(f, "kaydetbuton");
                }),
                Hareket(1),
                Hayir,
                A("evraktahsilatfrm", f =>
                {
                    K<ComboBox>(f, "ceksenetcombo").SelectedIndex = 2;
                    // Choosing the cheque fills the amount with its whole rest, 500, so saving
                    // without typing closes the cheque.
                    Assert.Equal("500", K<TextBox>(f, "ff").Text);
                    Bas(f, "kaydetbuton");
                }),
                Hareket(0),
                Hayir,
                A("evraktahsilatfrm", f =>
                {
                    // The closed cheque has left the list, so 3 entries become 2, and index 1 is
                    // still the note.
                    Assert.Equal(2, K<ComboBox>(f, "ceksenetcombo").Items.Count);
                    K<ComboBox>(f, "ceksenetcombo").SelectedIndex = 1;
                    // 200 is more than the note's rest of 300 - 120 = 180. The save is refused
                    // before the picker appears, and nothing is written.
                    Tus(f, "200");
                    Bas(f, "kaydetbuton");
                }),
                Mesaj("Tutar, Evrak Tutarından Fazla Olamaz"),
                A("evraktahsilatfrm", f => { Assert.Equal("180", K<TextBox>(f, "ff").Text); Bas(f, "iptalbuton"); }));

            // The note's rest is 300 - 120 = 180, and the cheque's is 500 - 500 = 0.
            Assert.Equal(180, Sayi(dir, "select TUTARKALAN from ceksenet where ID=1"));
            Assert.Equal(0, Sayi(dir, "select TUTARKALAN from ceksenet where ID=2"));
            Assert.Equal(120, Sayi(dir, "select TUTAR from islem where ISLEMTIPI=14 and SENETID=11"));
            // BOLGE2 on the note row comes from Hareket(1). The cheque row got BOLGE1 from
            // Hareket(0).
            Assert.Equal("BOLGE2", Deger(dir, "select HAROZELKOD from islem where ISLEMTIPI=14"));
            Assert.Equal(500, Sayi(dir, "select TUTAR from islem where ISLEMTIPI=15 and CEKID=21"));
            // Only two rows exist, because the refused third save wrote nothing.
            Assert.Equal(2, Sayi(dir, "select count(*) from islem"));
            // The customer balances drop by the same amounts: the note's by 120 and the cheque's
            // by 500.
            Assert.Equal(180, Sayi(dir, "select SENETBAKIYE from chtanim where ID=1"));
            Assert.Equal(0, Sayi(dir, "select CEKBAKIYE from chtanim where ID=1"));
        }

        // An open note of 300 for customer 1, and the Evrak Tahsilat button.
        const string Senet = "UPDATE chtanim SET SENETBAKIYE=300 WHERE ID=1;" +
            "INSERT INTO ceksenet (ID,CHID,TIP,CEKID,SENETID,CEKSENETNO,VADETARIH,TUTARKALAN) VALUES (1,1,1,0,11,'S-1','2027-01-10 00:00:00',300);";
        static Adim Senetten(string tutar, string aciklama)
        {
            return A("evraktahsilatfrm", f =>
            {
                // Index 1 is the note, the only open document in Senet.
                K<ComboBox>(f, "ceksenetcombo").SelectedIndex = 1;
                K<TextBox>(f, "textBox2").Text = aciklama;
                Tus(f, tutar);
                Bas(f, "kaydetbuton");
            });
        }

        // The description typed in its box is stored in every EVRAKACIKLAMACALISMASEKLI; 2 asks again with it filled in
        // (cancel keeps it).
        [Fact]
        public void Evrak_tahsilati_aciklama_saklanir()
        {
            string dir = null;
            Calistir(() =>
            {
                dir = Ac(Senet, "CEKSENETTAHSILATAYAR=1");
                // The static mode is set before each opening, so the forms read 0, 1 and 2 in
                // turn. The steps below answer them in that same order.
                for (int i = 0; i < 3; i++) { Mainfrm.EVRAKACIKLAMACALISMASEKLI = i; Tikla("button5"); Tikla("button39"); }
            },
                Senetten("10", "Kapıda 0"), Hayir,
                Senetten("10", "Kapıda 1"), Hayir,
                Senetten("10", "Kapıda 2"),
                A("klavyefrm", f => { Assert.Equal("Kapıda 2", K<TextBox>(f, "txt_deger").Text); Bas(f, "btn_iptal"); }),
                Hayir);

            // group_concat in ID order gives the descriptions in save order. In mode 2, cancelling
            // the keyboard form kept the typed text.
            Assert.Equal("Kapıda 0|Kapıda 1|Kapıda 2", Deger(dir, "select group_concat(ACIKLAMA,'|') from (select ACIKLAMA from islem order by ID)"));
        }

        // On a device whose decimal separator is a comma, the separator pressed first starts "0,": ",25" is 0.25.
        [Fact]
        public void Evrak_tahsilati_virgullu_cihazda_ayrac_ile_baslar()
        {
            string dir = null;
            Calistir(() =>
            {
                dir = Ac(Senet, "CEKSENETTAHSILATAYAR=1");
                // as Program.hazirla sets them on a Turkish device
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                Mainfrm.NOKTAAYRACSTR = ",";
                // Senetten(".25") presses the separator key first, before any digit.
                Tikla("button5"); Tikla("button39");
            },
                Senetten(".25", ""), Hayir);

            // Under tr-TR the entry reads as 0,25, which is stored as 0.25.
            Assert.Equal(0.25, Sayi(dir, "select TUTAR from islem"));
            // The note's rest is 300 - 0.25 = 299.75.
            Assert.Equal(299.75, Sayi(dir, "select TUTARKALAN from ceksenet"));
        }

        // The same on the cash collection: ",25" is 0.25.
        [Fact]
        public void Nakit_tahsilat_virgullu_cihazda_ayrac_ile_baslar()
        {
            string dir = null;
            Calistir(() =>
            {
                dir = Ac("");
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                Mainfrm.NOKTAAYRACSTR = ",";
                Tikla("button5");
            },
                A("tahsilatfrm", f => { Tus(f, ".25"); Bas(f, "kaydetbuton"); }),
                Evet);

            // The same separator-first entry gives 0.25 on the cash form.
            Assert.Equal(0.25, Sayi(dir, "select TUTAR from islem"));
        }

        // A saved collection, opened from the daily list and deleted: the row goes, the balance comes back.
        [Fact]
        public void Tahsilat_silinir_bakiye_geri_gelir()
        {
            string dir = null;
            // button5 opens the collection form. button3 then opens the daily list, from which the
            // saved row is reopened.
            Calistir(() => { dir = Ac(""); Tikla("button5"); Tikla("button3"); },
                A("tahsilatfrm", f =>
                {
                    // Index 2 is a kind that takes a document number. 75.5 is typed with the
                    // separator key.
                    K<ComboBox>(f, "comboBox1").SelectedIndex = 2;
                    K<TextBox>(f, "evraknotext").Text = "SN-5";
                    Tus(f, "75.5");
                    Bas(f, "kaydetbuton");
                }),
                Hayir,
                A("tumlistefrm", f => { K<ListView>(f, "listView1").Items[0].Selected = true; Bas(f, "acbuton"); }),
                A("tahsilatfrm", f => { Assert.Equal("75.5", K<TextBox>(f, "ff").Text); Bas(f, "silbuton"); }),
                Evet,
                A("tumlistefrm", f => { Assert.Empty(K<ListView>(f, "listView1").Items.Cast<ListViewItem>()); Bas(f, "kapatbuton"); }));

            // The row is removed, BAKIYE is back to 400, and SENETBAKIYE is 0 again, as it
            // started.
            Assert.Equal(0, Sayi(dir, "select count(*) from islem"));
            Assert.Equal(400, Sayi(dir, "select BAKIYE from chtanim where ID=1"));
            Assert.Equal(0, Sayi(dir, "select SENETBAKIYE from chtanim where ID=1"));
        }

        // The daily list shows the day's invoice and collections of the customer; opening a row shows it.
        [Fact]
        public void Gunluk_liste_gosterir_ve_acar()
        {
            // Uses the same text form as the stored TARIH, with the date at midnight, so today's
            // rows match.
            string bugun = DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00";
            Calistir(() =>
            {
                // For customer 1, today brings invoice 1, cash collection 2 and cheque document
                // collection 5. Row 3 belongs to customer 2 and row 4 has an old date, so both
                // must stay out of the list.
                Ac("INSERT INTO islem (ID,CHID,ISLEMTIPI,EVRAKNO,TUTAR,TARIH,SAAT) VALUES " +
                    "(1,1,4,'A0001',118,'" + bugun + "','09:30:00')," +
                    "(2,1,0,'T0001',60,'" + bugun + "','10:15:00')," +
                    "(3,2,0,'T0002',10,'" + bugun + "','10:20:00')," +
                    "(4,1,0,'T0000',99,'2020-01-01 00:00:00','08:00:00');" +
                    "INSERT INTO islem (ID,CHID,ISLEMTIPI,EVRAKNO,TUTAR,TARIH,SAAT,CEKID) VALUES (5,1,15,'C-7',40,'" + bugun + "','11:00:00',21);" +
                    "INSERT INTO ceksenet (ID,CHID,TIP,CEKID,SENETID,CEKSENETNO,VADETARIH,TUTARKALAN) VALUES (1,1,2,21,0,'C-7','2027-02-10 00:00:00',60);");
                Tikla("button3");
            },
                A("tumlistefrm", f =>
                {
                    var l = K<ListView>(f, "listView1");
                    // Each list line is the time to the minute, the kind, the document number and
                    // the amount with two decimals, in time order.
                    Assert.Equal(new[] { "09:30 Satış Faturası A0001 118.00", "10:15 Nakit T0001 60.00", "11:00 Çek(E) C-7 40.00" },
                        l.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))));
                    // Row 1 is the cash collection T0001.
                    l.Items[1].Selected = true;
                    Bas(f, "acbuton");
                }),
                A("tahsilatfrm", f =>
                {
                    // The saved collection opens read only: amount 60, kind index 0, and save
                    // disabled.
                    Assert.Equal("60", K<TextBox>(f, "ff").Text);
                    Assert.Equal(0, K<ComboBox>(f, "comboBox1").SelectedIndex);
                    Assert.False(K<Button>(f, "kaydetbuton").Enabled);
                    Bas(f, "iptalbuton");
                }),
                A("tumlistefrm", f => { K<ListView>(f, "listView1").Items[2].Selected = true; Bas(f, "acbuton"); }),
                A("evraktahsilatfrm", f =>
                {
                    // The type 15 row opens in the document collection form with its amount of 40.
                    Assert.Equal("40", K<TextBox>(f, "ff").Text);
                    Assert.Equal("Nakit", K<ComboBox>(f, "comboBox1").Text);
                    Bas(f, "iptalbuton");
                }),
                A("tumlistefrm", f => Bas(f, "kapatbuton")));
        }

        // The statement (Ekstre) lists the movements with a running balance and prints them.
        [Fact]
        public void Ekstre_yuruyen_bakiye_ve_baski()
        {
            string dir = null;
            Calistir(() =>
            {
                // Customer 1 has a debit of 500, a credit of 150 and a debit of 50. Row 3 is
                // customer 2's and must not appear.
                dir = Ac("INSERT INTO carihareket (ID,CHID,TARIH,ISLEMTIPI,BORC,ALACAK) VALUES " +
                    "(1,1,'2026-12-01 00:00:00',4,500,0),(2,1,'2026-12-05 00:00:00',0,0,150),(3,2,'2026-12-06 00:00:00',4,70,0),(4,1,'2026-12-09 00:00:00',4,50,0);");
                // Ekstre is hidden on the main form, so its click handler is invoked directly.
                Isle("button7_Click_2");
            },
                A("chekstrefrm", f =>
                {
                    // The running balance goes 500, then 500 - 150 = 350, then 350 + 50 = 400.
                    // SubItems 2 to 4 hold debit, credit and balance.
                    Assert.Equal(new[] { "01.12.2026 500.00 0.00 500.00", "05.12.2026 0.00 150.00 350.00", "09.12.2026 50.00 0.00 400.00" },
                        K<ListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text + " " + i.SubItems[3].Text + " " + i.SubItems[4].Text));
                    // The closing balance equals the last running value.
                    Assert.Equal("Bakiye : 400.00", K<Label>(f, "bakiyelabel").Text);
                    Bas(f, "yazdirbuton");
                    Bas(f, "kapatbuton");
                }));

            string b = Baski(dir);
            Assert.Contains("Cari Hesap Dokumu", b);
            // the header rule, each movement on its own row, the closing rule, the balance
            string[] r = b.Split('\n').Select(x => x.TrimEnd()).ToArray();
            // Lines are trimmed at the end and taken after the column rule. Printed dates read
            // MM/dd/yyyy, followed by the movement type, then debit and credit right aligned. A
            // rule of 38 '=' and the balance follow the rows.
            Assert.Equal(new[] { "12/01/2026 4            500.00    0.00", "12/05/2026 0              0.00  150.00", "12/09/2026 4             50.00    0.00",
                new string('=', 38), "Bakiye : 400.00" }, r.Skip(Array.IndexOf(r, "========== ========== ======= =======") + 1).Take(5));
        }
    }
}
