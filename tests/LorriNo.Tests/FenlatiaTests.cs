/*
 * Drives each FENLATIA dialog through lib the way a user would, and checks what the call returns
 * on OK, on cancel or on the extra button, plus what the calculator shows. Sur runs the library
 * call on a fresh STA thread whose Timer, ticking inside the dialog's modal loop, finds the open
 * dialog and hands it to a step that fills and clicks controls by name through C, Tikla and Yaz.
 * Failures inside the dialog thread are carried back and rethrown on the test thread, so an
 * assertion in a step fails the test instead of leaving the dialog hanging.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FENLATIA;
using Xunit;

namespace LorriNo.Tests
{
    // The FENLATIA dialogs return the chosen value, their cancel value on cancel; the calculator computes.
    public class FenlatiaTests
    {
        // Runs cagri on its own UI thread; a Timer finds the dialog it opens and lets sur set and click its controls.
        static T Sur<T>(Func<T> cagri, Action<Form> sur, string kultur = "")
        {
            T sonuc = default(T);
            Exception hata = null;
            // Each call gets a thread of its own, so the modal dialog's message loop runs there
            // while the test thread only waits on Join.
            var t = new Thread(() =>
            {
                try
                {
                    // An empty kultur gives the invariant culture; "tr-TR" makes the decimal
                    // separator a comma.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(kultur);
                    // A WinForms Timer ticks on the thread that runs the message loop, which here
                    // is the modal loop of the dialog that cagri opens.
                    var zaman = new System.Windows.Forms.Timer { Interval = 50 };
                    zaman.Tick += (s, e) =>
                    {
                        // Only a form of this thread: other tests may have theirs open meanwhile.
                        Form f = new ArrayList(Application.OpenForms).Cast<Form>().LastOrDefault(x => x.Visible && !x.InvokeRequired);
                        if (f == null) return;
                        // Stopped before the step runs, so each dialog is handled only once even
                        // if the step itself pumps messages.
                        zaman.Stop();
                        try { sur(f); }
                        catch (Exception ex) { hata = ex; f.Close(); }
                    };
                    // With no step the timer never starts, so cagri must not open a modal dialog
                    // of its own.
                    if (sur != null) zaman.Start();
                    sonuc = cagri();
                    zaman.Dispose();
                }
                catch (Exception ex) { hata = hata ?? ex; }
            });
            // WinForms dialogs need a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Thirty seconds bounds a dialog that no step closed.
            Assert.True(t.Join(30000), "dialog left open");
            if (hata != null) throw new Exception("in the dialog thread", hata);
            return sonuc;
        }

        /// <summary>
        /// Searches nested controls too; a missing name makes the [0] index throw.
        /// </summary>
        static Control C(Form f, string ad) { return f.Controls.Find(ad, true)[0]; }
        static void Tikla(Form f, string ad) { ((Button)C(f, ad)).PerformClick(); }
        /// <summary>
        /// Types the value into the dialog's text box, then presses the named button.
        /// </summary>
        static Action<Form> Yaz(string metin, string buton) { return f => { C(f, "txt_deger").Text = metin; Tikla(f, buton); }; }

        [Fact]
        public void Mesaj_ve_onay()
        {
            // LTM_mesaj returns nothing, so the call is wrapped to give Sur a value.
            Sur(() => { lib.LTM_mesaj("Kayıt\nTamam"); return 0; }, f => { Assert.Equal("Kayıt\nTamam", C(f, "lbl_mesaj").Text); Tikla(f, "btn_evet"); });
            Assert.True(Sur(() => lib.LTM_onay("Silinsin mi?"), f => Tikla(f, "btn_evet")));
            Assert.False(Sur(() => lib.LTM_onay("Silinsin mi?"), f => Tikla(f, "btn_hayir")));
        }

        [Fact]
        public void Idsec_secilen_id_iptalde_0_yok_secenegi_minus1()
        {
            int[] idler = { -1, 7, -99 };
            string[] isimler = { "<Varsayılan Depo>", "Merkez", "Serbest" };
            Action<Form> ikinci = f => { ((ListBox)C(f, "lst_secim")).SelectedIndex = 1; Tikla(f, "btn_tamam"); };
            Assert.Equal(7, Sur(() => lib.LTM_idsec(idler, isimler, null, 0, "Depo"), ikinci));
            // Null and empty description arrays both leave the list usable.
            Assert.Equal(7, Sur(() => lib.LTM_idsec(idler, isimler, new string[0], 0, "Depo"), ikinci));
            // Preselected id comes back as is; the description of the selected row is shown.
            Assert.Equal(-99, Sur(() => lib.LTM_idsec(idler, isimler, new[] { "a", "b", "serbest fiyat" }, -99, "Depo"),
                f => { Assert.Equal("serbest fiyat", C(f, "lbl_aciklama").Text); Tikla(f, "btn_tamam"); }));
            // Cancel gives 0 even when an id was preselected.
            Assert.Equal(0, Sur(() => lib.LTM_idsec(idler, isimler, null, 7, "Depo"), f => Tikla(f, "btn_iptal")));
            // The extra "none" button answers -1, unlike cancel, which answers 0.
            Assert.Equal(-1, Sur(() => lib.LTM_idsec_yoksecenekli(new[] { 5, 6 }, new[] { "K5", "K6" }, new[] { "", "" }, -1, "Kampanya"), f => Tikla(f, "btn_yok")));
            Assert.Equal(0, Sur(() => lib.LTM_idsec_yoksecenekli(new[] { 5, 6 }, new[] { "K5", "K6" }, new[] { "", "" }, -1, "Kampanya"), f => Tikla(f, "btn_iptal")));
            Assert.Equal(6, Sur(() => lib.LTM_idsec_yoksecenekli(new[] { 5, 6 }, new[] { "K5", "K6" }, new[] { "", "" }, -1, "Kampanya"), ikinci));
        }

        [Fact]
        public void Teklistringsec_secili_iptalde_bolu()
        {
            string[] liste = { "A1", "B2", "C3" };
            Assert.Equal("B2", Sur(() => lib.LTM_teklistringsec(liste, "Hareket", "B2", false), f => Tikla(f, "btn_tamam")));
            // Cancel answers "/".
            Assert.Equal("/", Sur(() => lib.LTM_teklistringsec(liste, "Hareket", "B2", true), f => Tikla(f, "btn_iptal")));
        }

        [Fact]
        public void Klavye_sifre_yetkisifre()
        {
            Assert.Equal("EV-12", Sur(() => lib.LTM_klavye("Evrak No", "EV"), Yaz("EV-12", "btn_tamam")));
            // Cancel answers the string "-1", not the text typed.
            Assert.Equal("-1", Sur(() => lib.LTM_klavye("Evrak No", "EV"), Yaz("EV-12", "btn_iptal")));
            var kutu = new TextBox { Text = "eski" };
            Assert.Equal("yeni", Sur(() => { lib.LTM_klavye(kutu); return kutu.Text; }, Yaz("yeni", "btn_tamam")));
            // The box already holds "yeni" from the previous call; cancel leaves it unchanged
            // rather than taking "öbür".
            Assert.Equal("yeni", Sur(() => { lib.LTM_klavye(kutu); return kutu.Text; }, Yaz("öbür", "btn_iptal")));
            // The right password answers neither -1 (wrong) nor 0 (cancelled), the two answers
            // checked on the next lines.
            Assert.NotInRange(Sur(() => lib.LTM_sifre("1234"), Yaz("1234", "btn_tamam")), -1, 0);
            Assert.Equal(-1, Sur(() => lib.LTM_sifre("1234"), Yaz("9999", "btn_tamam")));
            Assert.Equal(0, Sur(() => lib.LTM_sifre("1234"), Yaz("1234", "btn_iptal")));
            Assert.Equal("K7", Sur(() => lib.LTM_yetkisifre("Fiyat Değiştirme", "ACME", ""), Yaz("K7", "btn_tamam")));
            Assert.Equal("", Sur(() => lib.LTM_yetkisifre("Program Kapatma", "", ""), Yaz("K7", "btn_iptal")));
        }

        [Fact]
        public void Tarihsec_secilen_iptalde_1900()
        {
            var ilk = new DateTime(2026, 3, 1);
            Assert.Equal(new DateTime(2026, 3, 15), Sur(() => lib.LTM_tarihsec(ilk, "Vade"),
                f => { ((DateTimePicker)C(f, "dtp_tarih")).Value = new DateTime(2026, 3, 15); Tikla(f, "btn_tamam"); }));
            // Cancel is told apart by the year 1900.
            Assert.Equal(1900, Sur(() => lib.LTM_tarihsec(ilk, "Vade"), f => Tikla(f, "btn_iptal")).Year);
        }

        [Fact]
        public void Bekleme_tek_pencere_metni_guncellenir_kapat_zararsiz()
        {
            Sur(() =>
            {
                // Closing when nothing is open must not throw, and starts the test from no wait
                // window.
                lib.LTM_bekleme_kapat();
                lib.LTM_bekleme_goster("Palet Ekleniyor", "(1/2)");
                // A second show reuses the one open window and only replaces its description.
                lib.LTM_bekleme_goster("Palet Ekleniyor", "(2/2)");
                var acik = Application.OpenForms.OfType<beklemefrm>().ToList();
                Assert.Single(acik);
                Assert.True(acik[0].Visible);
                Assert.Equal("(2/2)", C(acik[0], "lbl_aciklama").Text);
                lib.LTM_bekleme_kapat();
                // A second close, after the window is gone, is harmless.
                lib.LTM_bekleme_kapat();
                Assert.Empty(Application.OpenForms.OfType<beklemefrm>());
                return 0;
            }, null);
        }

        // Keys of hesapmakinesifrm, driven through lib.LTM_hesapmakinesi; '<' is backspace, 'M' is M+, 'R' is MR.
        [Theory]
        [InlineData("12.5x4=", "", 50)]
        [InlineData("12.5x4=", "tr-TR", 50)]
        [InlineData("1.0+1=", "", 2)]
        [InlineData("0.05x2=", "", 0.1)]
        [InlineData("1.5<.5x2=", "", 3)]
        [InlineData("5M3+R=", "", 8)]
        public void Hesapmakinesi_hesaplar(string tuslar, string kultur, double beklenen)
        {
            string ekran = null;
            Sur(() => { lib.LTM_hesapmakinesi(); return 0; }, f =>
            {
                // Digit keys are named "b" plus the digit; every other key is mapped to its button
                // name.
                foreach (char k in tuslar)
                    Tikla(f, k == '.' ? "bn" : k == 'x' ? "butoncarpi" : k == '+' ? "butonarti" : k == '=' ? "butonesit" : k == '<' ? "butonsil" : k == 'M' ? "butonmarti" : k == 'R' ? "butonmread" : "b" + k);
                ekran = C(f, "f1").Text;
                Tikla(f, "bcik");
            }, kultur);
            // Compared to 6 decimal places, so 0.05 × 2 passes as 0.1 despite floating-point
            // rounding.
            Assert.Equal(beklenen, double.Parse(ekran, new CultureInfo(kultur)), 6);
        }
    }
}
