/*
 * Tests that drive the main form through TestApp, each body running on its own STA thread via
 * TestApp.Calistir. A test first builds a fresh working folder with Klasor, seeding ayar rows and
 * sometimes customers, then starts the program with Open. Assertions read form controls, static
 * Mainfrm settings and database rows fetched with Deger. A dialog step is queued with
 * TestApp.Dialog before the click or start that opens that modal, because a timer hands each step
 * the modal form while its loop runs. Close followed by Open restarts the program in the same
 * folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LorriNo.Tests
{
    // The program starts, the main screen, home screen, key lock, km pad, visits, about/calculator.
    public class MainfrmTests
    {
        /// <summary>
        /// Returns the first control named ad anywhere under c; throws ArgumentException when none
        /// exists, and the cast fails when it has another type.
        /// </summary>
        static T K<T>(Control c, string ad) where T : Control { return TestApp.Kontrol<T>(c, ad); }

        // The customer picker: chooses the customer with the given title (null = Vazgeç).
        static void CariSec(string unvan)
        {
            // Only queues the step; the picker opens on the caller's next click (button1 or
            // button20), so CariSec must come before that click.
            TestApp.Dialog(f =>
            {
                if (unvan == null) { TestApp.Tikla(f, "iptalbuton"); return; }
                ListBox l = K<ListBox>(f, "chlistbox");
                // Matches on displayed text and does not stop at the first hit, so with duplicate
                // titles the last one is selected; with no match the selection is left unchanged
                // and secbuton is still clicked.
                for (int i = 0; i < l.Items.Count; i++) if (l.GetItemText(l.Items[i]) == unvan) l.SelectedIndex = i;
                TestApp.Tikla(f, "secbuton");
            });
        }

        static void Musteriler()
        {
            // A positive balance is stored with BORCALACAK 'B'; SIRA 1 and 2 set the route order
            // that geributon and ileributon follow in Job2.
            TestApp.CariEkle(1, "Bakkal A", 400, 1);
            TestApp.CariEkle(2, "Bakkal B", 250, 2);
            // This cheque balance is what Job2 expects to see as "Çek: 30.00".
            TestApp.Sql("UPDATE chtanim SET CEKBAKIYE=30 WHERE ID=2");
        }

        [Fact]
        public void Job1_ProgramStartsWithSettingsFromAyarAndLedFiles()
        {
            TestApp.Calistir(() =>
            {
                // Klasor returns the new folder, so the LED file below can be written next to the
                // database before Open reads it; SERVERPORT=x is not a number.
                string dir = TestApp.Klasor("FIRMAISIM=Deneme Gida", "MODULSATISIRSALIYE=1", "PERAKENDESATISMAXTUTAR=1500.5", "SERVERPORT=x");
                // The asserts below show how these lines load: SAYFABOYUX as a number, and the
                // FATURANO line into FATURANO, FATURANOX and FATURANOS.
                File.WriteAllText(Path.Combine(dir, "AyarLEDWindowsCE.led"), "SAYFABOYUX=64\nFATURANO=1,40,2,Fatura No: \nSTOKISIM=1,8,22,1\n//\n");
                Mainfrm m = TestApp.Open();
                Assert.Same(m, Mainfrm.m);
                Assert.True(m.Visible);
                Assert.Equal("Deneme Gida", Mainfrm.FIRMAISIM);
                Assert.True(Mainfrm.MODULSATISIRSALIYE);
                Assert.Equal(1500.5, Mainfrm.PERAKENDESATISMAXTUTAR);
                // WANSERVERIP is not seeded, so this is the value Open leaves in place without
                // that setting.
                Assert.Equal("127.0.0.1", Mainfrm.WANSERVERIP);
                Assert.Equal(5616, Mainfrm.SERVERPORT);           // a bad value keeps the default
                Assert.Equal(64, Mainfrm.SAYFABOYUX);
                Assert.True(Mainfrm.FATURANO);
                Assert.Equal(40, Mainfrm.FATURANOX);
                Assert.Equal("Fatura No: ", Mainfrm.FATURANOS);
                Assert.Equal(1, Mainfrm.STOKISIM_TOP);
                // Open leaves the database connection open on the form.
                Assert.Equal(System.Data.ConnectionState.Open, m.conn.State);
                Assert.True(K<Button>(m, "button6").Enabled);   // Fatura: a module is on
                Assert.True(K<Panel>(m, "beklemepanel").Visible);   // first screen: the home screen
            });
        }

        [Fact]
        public void Job2_ChangeCustomerAndStepByRoute()
        {
            TestApp.Calistir(() =>
            {
                TestApp.Klasor("ROOTCALISMASEKLI=2", "CEKSENETBAKIYESINIGOSTER=3");
                Musteriler();
                Mainfrm m = TestApp.Open();
                CariSec("Bakkal B");
                TestApp.Tikla(m, "button1");
                Assert.Equal("Bakkal B", K<Label>(m, "chunvanlabel").Text);
                // 250 was stored as a debt ('B'), and the label shows it as "250 (Borç)".
                Assert.Equal("250 (Borç)", m.bakiyelabel.Text);
                Assert.Equal("Çek: 30.00", K<Label>(m, "ceksenetbakiyelabel").Text);

                // Cancelling the picker leaves the current customer as it was.
                CariSec(null);
                TestApp.Tikla(m, "button1");
                Assert.Equal("Bakkal B", K<Label>(m, "chunvanlabel").Text);

                // From Bakkal B (SIRA 2) geributon goes back to Bakkal A (SIRA 1); ileributon then
                // returns to id 2.
                TestApp.Tikla(m, "geributon");
                Assert.Equal("Bakkal A", K<Label>(m, "chunvanlabel").Text);
                Assert.Equal("400 (Borç)", m.bakiyelabel.Text);
                TestApp.Tikla(m, "ileributon");
                Assert.Equal(2, m.chid);
            });
        }

        [Fact]
        public void Job3_HomeScreenKeyLockAndClose()
        {
            TestApp.Calistir(() =>
            {
                TestApp.Klasor();
                Mainfrm m = TestApp.Open();
                TestApp.Tikla(m, "button2");
                Assert.True(K<Panel>(m, "beklemepanel").Visible);
                TestApp.Tikla(m, "button17");
                Assert.True(K<Panel>(m, "islemlerpanel").Visible);
                TestApp.Tikla(m, "button37");
                Assert.False(K<Panel>(m, "islemlerpanel").Visible);

                // Key lock: the same button twice, or the second after the timer ran out, keeps it locked.
                var kilitzaman = (System.Windows.Forms.Timer)typeof(Mainfrm).GetField("timertuskilidi", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m);
                TestApp.Tikla(m, "button16");
                Panel kilit = K<Panel>(m, "tusacpanel");
                Assert.True(kilit.Visible);
                TestApp.Tikla(m, "tusacbuton1");
                TestApp.Tikla(m, "tusacbuton1");
                Assert.True(kilit.Visible);
                // Shortening the private timer lets it run out inside the wait below: 20 rounds of
                // Bekle, about 50 ms each, give it about one second.
                kilitzaman.Interval = 50;
                TestApp.Tikla(m, "tusacbuton1");
                for (int i = 0; i < 20 && kilitzaman.Enabled; i++) TestApp.Bekle();
                // Pressed after the timer has stopped, this second key does not unlock.
                TestApp.Tikla(m, "tusacbuton2");
                Assert.True(kilit.Visible);
                // A tusacbuton1 click straight after tusacbuton2 hides the lock panel.
                TestApp.Tikla(m, "tusacbuton1");
                Assert.False(kilit.Visible);

                TestApp.Tikla(m, "button18");
                Assert.False(K<Panel>(m, "beklemepanel").Visible);

                // Kapat asks permission 99 (on by default): cancelled it stays open, the day's code closes it.
                TestApp.Tikla(m, "button2");
                // The step is queued before button19; cancelling the permission prompt leaves the
                // form undisposed and visible.
                TestApp.Dialog(f => TestApp.Tikla(f, "btn_iptal"));
                TestApp.Tikla(m, "button19");
                Assert.False(m.IsDisposed);
                Assert.True(m.Visible);
                // Typing the code from yetkikontrolgetir(99) grants the permission, and the form
                // is then hidden.
                TestApp.Dialog(f => { K<TextBox>(f, "txt_deger").Text = m.yetkikontrolgetir(99); TestApp.Tikla(f, "btn_tamam"); });
                TestApp.Tikla(m, "button19");
                Assert.False(m.Visible);
            });
        }

        [Fact]
        public void Job4_KmPadRefusesLowerKmAndKeepsValidOne()
        {
            TestApp.Calistir(() =>
            {
                TestApp.Klasor("KILOMETREAYAR=1", "KMDEGER_ESKIKM=1000");
                Mainfrm m = TestApp.Open();   // the km pad on the first screen
                Panel pad = K<Panel>(m, "kmpanel");
                Assert.True(pad.Visible);
                Assert.Equal("1000", K<Label>(m, "eskikmlabel").Text);
                string mesaj = null;
                // Queued first, because the warning appears during the clicks below; the step
                // keeps the message text for the assert.
                TestApp.Dialog(f => { mesaj = K<Label>(f, "lbl_mesaj").Text; TestApp.Tikla(f, "btn_evet"); });
                // 999 is lower than the old 1000, so the pad refuses it and stays open.
                foreach (string b in new[] { "button23", "button23", "button23", "button22" }) TestApp.Tikla(m, b); // 999, Tamam
                Assert.Contains("Küçük", mesaj);
                Assert.True(pad.Visible);
                foreach (string b in new[] { "button31", "button30", "button0", "button0", "button22" }) TestApp.Tikla(m, b); // 1200
                Assert.False(pad.Visible);
                // An accepted reading is written to ayar as KMDEGER_YENIKM, and the restart below
                // loads it and does not show the pad again.
                Assert.Equal("1200", TestApp.Deger("SELECT DEGER FROM ayar WHERE TANIM='KMDEGER_YENIKM'"));

                TestApp.Close();
                m = TestApp.Open();
                Assert.Equal(1200, Mainfrm.KMDEGER_YENIKM);
                Assert.False(K<Panel>(m, "kmpanel").Visible);
            });
        }

        [Fact]
        public void Job5_VisitStartsIsRestoredAndEndsWithResultAndNote()
        {
            TestApp.Calistir(() =>
            {
                TestApp.Klasor("ZIYARETAYAR=1");
                Musteriler();
                Mainfrm m = TestApp.Open();
                Assert.True(K<Panel>(m, "beklemepanel").Visible);
                CariSec("Bakkal A");
                TestApp.Tikla(m, "button20");
                Assert.True(K<Panel>(m, "ziyaretpanel").Visible);
                TestApp.Tikla(m, "ziyaretsecbuton");
                // The visit is stored as an open row (KAPANMISZIYARET=0) for customer 1.
                Assert.Equal(1L, Convert.ToInt64(TestApp.Deger("SELECT CHID FROM ziyaret WHERE KAPANMISZIYARET=0")));

                TestApp.Close();
                // Queued before Open because the unfinished-visit question comes up during
                // startup; answering yes restores visit 1 and its customer.
                TestApp.Dialog(f => TestApp.Tikla(f, "btn_evet"));   // "Sonlandırılmamış bir ziyaret ..."
                m = TestApp.Open();
                Assert.Equal(1, Mainfrm.ZIYARETDEGER_AKTIFZIYARETID);
                Assert.Equal("Bakkal A", K<Label>(m, "chunvanlabel").Text);

                TestApp.Tikla(m, "button21");
                Assert.True(K<Panel>(m, "basarisizziyaretsonucpanel").Visible);
                // The selected index is stored as ZIYARETNETICE (3) and the note as
                // ZIYARETNETICESTR, closing the visit.
                K<ComboBox>(m, "z2combo").SelectedIndex = 3;
                K<TextBox>(m, "ziyaretnottext").Text = "Kapalıydı";
                TestApp.Tikla(m, "ziyaretsecbuton");
                Assert.Equal(0L, Convert.ToInt64(TestApp.Deger("SELECT count(*) FROM ziyaret WHERE KAPANMISZIYARET=0")));
                Assert.Equal(3L, Convert.ToInt64(TestApp.Deger("SELECT ZIYARETNETICE FROM ziyaret WHERE ID=1")));
                Assert.Equal("Kapalıydı", TestApp.Deger("SELECT ZIYARETNETICESTR FROM ziyaret WHERE ID=1"));
                Assert.True(K<Panel>(m, "beklemepanel").Visible);
            });
        }

        [Fact]
        public void Job6_AboutScreenAndCalculator()
        {
            TestApp.Calistir(() =>
            {
                TestApp.Klasor("FIRMAISIM=Deneme Gida");
                Mainfrm m = TestApp.Open();
                string firma = null;
                // Queued before button9 so the step can read the company label on the about dialog
                // and close it.
                TestApp.Dialog(f => { firma = K<Label>(f, "firmalabel").Text; TestApp.Tikla(f, "tamambuton"); });
                TestApp.Tikla(m, "button9");
                Assert.Equal("Deneme Gida", firma);

                string sonuc = null;
                TestApp.Dialog(f =>
                {
                    // Enters 2 + 3 =, so the display label f1 shows 5.
                    foreach (string b in new[] { "b2", "butonarti", "b3", "butonesit" }) TestApp.Tikla(f, b);
                    sonuc = K<Label>(f, "f1").Text;
                    TestApp.Tikla(f, "bcik");
                });
                TestApp.Tikla(m, "button42");
                Assert.Equal("5", sonuc);
            });
        }

        [Fact]
        public void CounterFilesKeepTheNextNumber()
        {
            TestApp.Calistir(() =>
            {
                TestApp.Klasor();
                Mainfrm m = TestApp.Open();
                // The counter keeps the text prefix and zero padding: A0005 gives A0006, and T9
                // gives T10 with one more digit.
                m.faturanoarttiryaz("A0005");
                Assert.Equal("A0006", m.sonfaturanogetir());
                m.tahsilatnoarttiryaz("T9");
                Assert.Equal("T10", m.sontahsilatnogetir());
            });
        }

        [Fact]
        public void PermissionShowsTheRiskSumAndCoversLoadEditing()
        {
            TestApp.Calistir(() =>
            {
                TestApp.Klasor();
                TestApp.CariEkle(1, "Bakkal A", 100, 1);
                TestApp.Sql("UPDATE chtanim SET CEKBAKIYE=20, SENETBAKIYE=5, RISKLIMIT=110 WHERE ID=1");
                Mainfrm m = TestApp.Open();
                // Loads the customer row straight into the form rather than through the picker.
                m.caribilgilerinidoldur(CYREVAN.lib.LTM_sqlsorgugetir("select * from chtanim where ID=1").Rows[0]);
                string metin = null;
                TestApp.Dialog(f => { metin = K<Label>(f, "lbl_baslik").Text; TestApp.Tikla(f, "btn_iptal"); });
                // Risk is balance 100 + cheque 20 + note 5 = 125, above RISKLIMIT 110, so
                // permission 41 is asked and the cancelled prompt makes it false.
                Assert.False(m.yetkikontrol(41));
                Assert.Contains("Mevcut Risk : 125", metin);
                // For permission 10 the code from yetkikontrolgetir is entered, so yetkikontrol
                // returns true.
                TestApp.Dialog(f => { K<TextBox>(f, "txt_deger").Text = m.yetkikontrolgetir(10); TestApp.Tikla(f, "btn_tamam"); });
                Assert.True(m.yetkikontrol(10));
            });
        }
    }
}
