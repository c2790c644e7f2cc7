using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LorriNo.Tests
{
    // Invoices, dispatches, orders and returns (faturafrm and the forms it hands on to), opened
    // from the main form's document buttons.
    public class FaturaTests
    {
        // Customer 1 owes 400.00; items: water (2.50, stock 100) and bread (5.00, stock 50), VAT 18%; ekveri
        // (SQL) before the program starts; then the program opened with customer 1 chosen.
        static void Ac(string ekveri, params string[] ayarlar)
        {
            TestApp.Klasor(ayarlar);
            TestApp.CariEkle(1, "Deniz Gıda", 400, 1);
            TestApp.StokEkle(1, "Su", 2.5, "8690001", 100);
            TestApp.StokEkle(2, "Ekmek", 5, "8690002", 50);
            if (ekveri != "") TestApp.Sql(ekveri);
            TestApp.Open();
            Mainfrm.m.caribilgilerinidoldur(CYREVAN.lib.LTM_sqlsorgugetir("select * from chtanim where ID=1").Rows[0]);
        }

        class Adim { public string Form; public Action<Form> Yap; }
        static Adim A(string form, Action<Form> yap) { return new Adim { Form = form, Yap = yap }; }
        static Adim Fatura(Action<Form> yap) { return A("faturafrm", yap); }
        static Adim Evet { get { return A("mesajfrm", f => Bas(f, "btn_evet")); } }
        static Adim Hayir { get { return A("mesajfrm", f => Bas(f, "btn_hayir")); } }
        static Adim Mesaj(string parca) { return A("mesajfrm", f => { Assert.Contains(parca, K<Label>(f, "lbl_mesaj").Text); Bas(f, "btn_evet"); }); }
        // The keypad, shown at no less than its designed client size (640x480): types the value, then Kaydet.
        static Adim Miktar(string deger)
        {
            return A("miktarsecfrm", f =>
            {
                Assert.True(f.ClientSize.Width >= 640 && f.ClientSize.Height >= 480, "keypad shown at " + f.ClientSize);
                Tus(f, deger); Bas(f, "button1");
            });
        }
        static Adim Kaydet { get { return A("faturakaydetfrm", f => Bas(f, "kaydetbuton")); } }

        // Runs govde on an STA thread; each modal form that comes on top takes the next step when the step
        // names it (a form shown again counts again once it was hidden).
        static void Calistir(Action govde, params Adim[] adimlar)
        {
            var sira = new Queue<Adim>(adimlar);
            Form son = null;
            try
            {
                TestApp.Calistir(govde, (s, e) =>
                {
                    if (son != null && (son.IsDisposed || !son.Visible)) son = null;
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                    if (f == null || f == son || sira.Count == 0 || sira.Peek().Form != f.Name) return;
                    son = f;
                    f.VisibleChanged += (o, e2) => { if (o == son && !f.Visible) son = null; };
                    Adim a = sira.Dequeue();
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        try { a.Yap(f); }
                        catch (Exception ex) { TestApp.Hata(ex); f.Close(); }
                    }));
                }, 60);
            }
            catch (TimeoutException ex)
            {
                throw new TimeoutException("steps left: " + string.Join(",", sira.Select(a => a.Form)) + "; open: " +
                    string.Join(",", Application.OpenForms.Cast<Form>().Select(x => x.Name + (x.Visible ? "+" : "-") + (x.Modal ? "m" : "") + (x.Name == "mesajfrm" ? "(" + K<Label>(x, "lbl_mesaj").Text + ")" : ""))), ex);
            }
            Assert.Empty(sira.Select(a => a.Form));
        }

        static T K<T>(Control f, string ad) where T : Control { return TestApp.Kontrol<T>(f, ad); }
        static void Bas(Control f, string ad) { TestApp.Tikla(f, ad); }
        static readonly string[] tuslar = { "button0", "button11", "button10", "button3", "button4", "button5", "button6", "button7", "button8", "button9" };
        static void Tus(Form f, string deger) { foreach (char c in deger) Bas(f, c == '.' ? "buttonn" : tuslar[c - '0']); }
        // Types into the barcode box and presses the "Bk" button beside it.
        static void Barkod(Form f, string metin) { K<TextBox>(f, "btext").Text = metin; Bas(f, "btnbarkod"); }
        // Enter in the barcode box (the 7/8/9 codes).
        static void Enter(Form f, string metin)
        {
            K<TextBox>(f, "btext").Text = metin;
            f.GetType().GetMethod("btext_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, new KeyPressEventArgs('\r') });
        }
        static double Sayi(string sql) { return Convert.ToDouble(TestApp.Deger(sql), CultureInfo.InvariantCulture); }
        // A tap on a grid cell of the document: mouse down and up on the cell, then the click.
        static void Dokun(Form f, int satir, int sutun)
        {
            DataGrid g = K<DataGrid>(f, "dataGrid1");
            System.Drawing.Rectangle r = g.GetCellBounds(satir, sutun);
            var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + 3, r.Y + 3, 0);
            foreach (string olay in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGrid).GetMethod(olay, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { e });
            Assert.Equal(satir + "," + sutun, g.CurrentCell.RowNumber + "," + g.CurrentCell.ColumnNumber);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { EventArgs.Empty });
        }
        static System.Data.DataTable Satirlar(Form f) { return (System.Data.DataTable)K<DataGrid>(f, "dataGrid1").DataSource; }
        static Adim Sec(int sira) { return A("secimfrm", f => { K<ListBox>(f, "lst_secim").SelectedIndex = sira; Bas(f, "btn_tamam"); }); }

        // A sales invoice by barcode: two known codes and an unknown one in one scan from the reader (the
        // Casio one, BARKODKAPATMACIHAZTIPI=1, set up by the start; only the unknown one reported), then "3*code"
        // with a known code typed in one scan (nothing reported); the save writes the
        // header and two lines, lowers the stock and raises the customer's debt, and the invoice is printed.
        [Fact]
        public void Satis_faturasi_barkodla()
        {
            int kaydedilen = 0;
            Calistir(() => { Ac("", "BARKODKAPATMACIHAZTIPI=1"); Bas(Mainfrm.m, "button6"); kaydedilen = Mainfrm.m.KaydedilenFaturaId; },
                Fatura(f => System.IO.File.WriteAllText("OBRSCAN.TXT", "8690001A999999A8690002")),
                Miktar("2"), Miktar("1"), Mesaj("Bazı Barkodlar Bulunamadı"),
                Fatura(f => Barkod(f, "3*8690002A8690001")),
                Miktar("1"), Miktar("1"),
                Fatura(f => { Assert.Equal(2, Satirlar(f).Rows.Count); Bas(f, "kaydetbuton"); }),
                Kaydet,
                Evet);

            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(TestApp.Dizin, "print", "BSP1.prn")));
            Assert.Equal(1, Sayi("select count(*) from islem"));
            Assert.Equal(4, Sayi("select ISLEMTIPI from islem"));
            Assert.Equal(32.45, Sayi("select TUTAR from islem"));
            Assert.Equal("1", TestApp.Deger("select EVRAKNO from islem").ToString());
            Assert.Equal(2, Sayi("select count(*) from stokhareket where FATURAID=(select ID from islem)"));
            Assert.Equal(4, Sayi("select MIKTAR from stokhareket where STOKID=2"));
            Assert.Equal(97, Sayi("select MIKTAR from stoktanim where ID=1"));
            Assert.Equal(46, Sayi("select MIKTAR from stoktanim where ID=2"));
            Assert.Equal(432.45, Sayi("select BAKIYE from chtanim where ID=1"));
            Assert.Equal(Sayi("select ID from islem"), kaydedilen);
        }

        // A line from the stock list with the keypad; quantity, price and discount 1 edited by tapping
        // the grid; a line deleted; return mode ("7") adds a negative line.
        [Fact]
        public void Listeden_ekle_duzelt_sil_iade()
        {
            System.Data.DataTable son = null;
            Calistir(() => { Ac("", "KALEMISKONTO1DEGISTIR=1", "KALEMISKONTODEGISTIR=1", "FIYATDEGISTIR=1", "KALEMSILUYARI=1"); Bas(Mainfrm.m, "button6"); },
                Fatura(f => Bas(f, "button4")),
                A("stoksecfrm", f => Bas(f, "secbuton")), Miktar("5"),
                Fatura(f => Barkod(f, "8690001")), Miktar("2"),
                Fatura(f => Dokun(f, 0, 2)), Miktar("3"),
                Fatura(f => Dokun(f, 0, 3)), Miktar("4"),
                Fatura(f => Dokun(f, 0, 5)), Miktar("10"),
                Fatura(f => { K<DataGrid>(f, "dataGrid1").CurrentRowIndex = 1; Bas(f, "button1"); }), Evet,
                Fatura(f => { Enter(f, "7"); Barkod(f, "8690001"); }), Miktar("1"),
                Fatura(f => { son = Satirlar(f).Copy(); Bas(f, "iptalbuton"); }), Evet);

            Assert.Equal(2, son.Rows.Count);
            Assert.Equal("Ekmek", son.Rows[0]["STOKISIM"]);
            Assert.Equal(3.0, Convert.ToDouble(son.Rows[0]["MIKTAR"]));
            Assert.Equal(4.0, Convert.ToDouble(son.Rows[0]["FIYAT"]));
            Assert.Equal(12.0, Convert.ToDouble(son.Rows[0]["TUTAR"]));
            Assert.Equal(10.0, Convert.ToDouble(son.Rows[0]["ISKONTO1"]));
            Assert.Equal("(İ) Su", son.Rows[1]["STOKISIM"]);
            Assert.Equal(-1.0, Convert.ToDouble(son.Rows[1]["MIKTAR"]));
            Assert.Equal(0, Sayi("select count(*) from islem"));
        }

        // Delete by scan ("9", then the code): taking a line's whole quantity off removes the line and gives the
        // quantity back to the stock list.
        [Fact]
        public void Okutarak_silme_stogu_geri_verir()
        {
            int satir = -1;
            double liste = 0;
            Calistir(() => { Ac(""); Bas(Mainfrm.m, "button6"); },
                Fatura(f => Barkod(f, "8690001")), Miktar("2"),
                Fatura(f => { Enter(f, "9"); Barkod(f, "8690001"); }), Miktar("2"),
                Fatura(f =>
                {
                    satir = Satirlar(f).Rows.Count;
                    liste = Convert.ToDouble(stoksecfrm.dt.Select("ID=1")[0]["MIKTAR"]);
                    Bas(f, "iptalbuton");
                }), Evet);

            Assert.Equal(0, satir);
            Assert.Equal(100, liste);
        }

        // An empty document and a line with zero quantity are refused at save.
        [Fact]
        public void Bos_ve_sifir_miktarli_evrak_kaydedilmez()
        {
            Calistir(() => { Ac(""); Bas(Mainfrm.m, "button6"); },
                Fatura(f => Bas(f, "kaydetbuton")), Mesaj("Ürün girmeden evrağı kaydedemezsiniz"),
                Fatura(f => Barkod(f, "8690001")), Miktar("0"),
                Fatura(f => Bas(f, "kaydetbuton")), Mesaj("Miktarı belirtilmemiş ürün var"),
                Fatura(f => Bas(f, "iptalbuton")), Evet);

            Assert.Equal(0, Sayi("select count(*) from islem"));
            Assert.Equal(100, Sayi("select MIKTAR from stoktanim where ID=1"));
        }

        // A sales order with a depot and a payment type (details form) and a delivery date (date picker
        // at save) moves neither stock nor balance, and opened again it is back on its depot; a purchase
        // invoice raises the stock and lowers the customer's debt.
        [Fact]
        public void Siparis_teslim_tarihi_depo_ve_alis_faturasi()
        {
            int depo = -1;
            Calistir(() =>
                {
                    Ac("INSERT INTO siparisdepotanim (ID,DEPOID,ISIM) VALUES (7,7,'Merkez'),(9,9,'Şube'); UPDATE stoktanim SET FIYATALIS=2 WHERE ID=1",
                        "MODULSATISFATURA=0", "MODULALISFATURA=1", "MODULSATISSIPARIS=1", "MODULALISSIPARIS=0", "SIPARISDEPOCALISMASEKLI=3");
                    Bas(Mainfrm.m, "button4");
                    Bas(Mainfrm.m, "button6");
                    Bas(Mainfrm.m, "button3");
                },
                Fatura(f => Barkod(f, "8690001")), Miktar("4"),
                Fatura(f => Bas(f, "button5")),
                A("faturadetayfrm", f =>
                    {
                        K<ComboBox>(f, "depocombo").SelectedIndex = 2;
                        K<ComboBox>(f, "odemecombo").SelectedIndex = 4;
                        K<TextBox>(f, "odemeguntext").Text = "30";
                        Bas(f, "tamambuton");
                    }),
                Fatura(f => Bas(f, "kaydetbuton")),
                A("tarihsecfrm", f => { K<DateTimePicker>(f, "dtp_tarih").Value = new DateTime(2027, 1, 15); Bas(f, "btn_tamam"); }),
                Kaydet, Hayir,
                Fatura(f => Barkod(f, "8690001")), Miktar("10"),
                Fatura(f => Bas(f, "kaydetbuton")), Kaydet, Hayir,
                A("tumlistefrm", f => { K<ListView>(f, "listView1").Items[0].Selected = true; Bas(f, "acbuton"); }),
                Fatura(f => { depo = Mainfrm.m.evrakdepoid; Bas(f, "iptalbuton"); }), Evet,
                A("tumlistefrm", f => Bas(f, "kapatbuton")));

            Assert.Equal(9, depo);
            Assert.Equal(8, Sayi("select ISLEMTIPI from islem where ID=1"));
            Assert.Equal(9, Sayi("select DEPOID from islem where ID=1"));
            Assert.Equal(4, Sayi("select SIPODEMESEKLI from islem where ID=1"));
            Assert.Equal(30, Sayi("select SIPODEMEGUN from islem where ID=1"));
            Assert.Equal(new DateTime(2027, 1, 15), Convert.ToDateTime(TestApp.Deger("select TESLIMTARIH from islem where ID=1")).Date);
            Assert.Equal(6, Sayi("select ISLEMTIPI from islem where ID=2"));
            Assert.Equal(23.6, Sayi("select TUTAR from islem where ID=2"));
            Assert.Equal(110, Sayi("select MIKTAR from stoktanim where ID=1"));
            Assert.Equal(376.4, Sayi("select BAKIYE from chtanim where ID=1"));
        }

        // An item campaign (buy 3, get 1 free) is offered when the quantity reaches it; the free goods
        // come as a separate zero-priced line.
        [Fact]
        public void Urun_kampanyasi_uygulanir()
        {
            System.Data.DataTable son = null;
            Calistir(() =>
                {
                    Ac("INSERT INTO kampanya (ID,ISIM,ACIKLAMA) VALUES (1,'3 Al 1 Bedava','Su');" +
                        "INSERT INTO kampanyakalem (ID,KAMPANYAID,TIP,STOKID,MIKTAR,FIYAT) VALUES (1,1,1,1,3,0),(2,1,2,1,1,0)", "KAMPANYACALISMASEKLI=1");
                    Bas(Mainfrm.m, "button6");
                },
                Fatura(f => Barkod(f, "8690001")), Miktar("6"), Sec(0),
                Fatura(f => { son = Satirlar(f).Copy(); Bas(f, "iptalbuton"); }), Evet);

            Assert.Equal(2, son.Rows.Count);
            Assert.Equal(6.0, Convert.ToDouble(son.Rows[0]["MIKTAR"]));
            Assert.Equal(2.0, Convert.ToDouble(son.Rows[1]["MIKTAR"]));
            Assert.Equal(0.0, Convert.ToDouble(son.Rows[1]["TUTAR"]));
        }

        // DMF campaigns: 5 water earn 1 bread (TIP 8 condition, TIP 9 reward); 10 water earn 2, which the
        // campaign form offers and adds as a campaign line.
        [Fact]
        public void Dmf_kampanyasi_mal_fazlasi_ekler()
        {
            System.Data.DataTable son = null;
            Calistir(() =>
                {
                    Ac("INSERT INTO kampanya (ID,ISIM) VALUES (2,'DMF');" +
                        "INSERT INTO kampanyakalem (ID,KAMPANYAID,TIP,KOSULNO,STOKID,MIKTAR) VALUES (10,2,8,1,1,5),(11,2,9,1,2,1)");
                    Bas(Mainfrm.m, "button6");
                },
                Fatura(f => Barkod(f, "8690001")), Miktar("10"),
                Fatura(f => Bas(f, "dmfbuton")),
                A("mfkampanyafrm", f => Bas(f, "tamambuton")),
                Fatura(f => { son = Satirlar(f).Copy(); Bas(f, "iptalbuton"); }), Evet);

            Assert.Equal(2, son.Rows.Count);
            Assert.Equal("Ekmek", son.Rows[1]["STOKISIM"]);
            Assert.Equal(2.0, Convert.ToDouble(son.Rows[1]["MIKTAR"]));
            Assert.Equal(2, Convert.ToInt32(son.Rows[1]["KAMPANYAID"]));
            Assert.Equal(0.0, Convert.ToDouble(son.Rows[1]["TUTAR"]));
        }

        // A saved invoice opened again from the day's list, a line added and saved (its rows are
        // replaced), then cancelled: rows removed, stock and balance given back.
        [Fact]
        public void Kayitli_evrak_duzeltilir_ve_iptal_edilir()
        {
            double[] ara = null;
            Calistir(() => { Ac(""); Bas(Mainfrm.m, "button6"); Bas(Mainfrm.m, "button3"); },
                Fatura(f => Barkod(f, "8690001")), Miktar("2"),
                Fatura(f => Bas(f, "kaydetbuton")), Kaydet, Hayir,
                A("tumlistefrm", f => { K<ListView>(f, "listView1").Items[0].Selected = true; Bas(f, "acbuton"); }),
                Fatura(f => Barkod(f, "8690002")), Miktar("1"),
                Fatura(f => Bas(f, "kaydetbuton")), Kaydet,
                A("tumlistefrm", f =>
                {
                    ara = new[] { Sayi("select count(*) from islem"), Sayi("select count(*) from stokhareket"), Sayi("select TUTAR from islem"),
                        Sayi("select MIKTAR from stoktanim where ID=1"), Sayi("select MIKTAR from stoktanim where ID=2"), Sayi("select BAKIYE from chtanim where ID=1") };
                    K<ListView>(f, "listView1").Items[0].Selected = true;
                    Bas(f, "acbuton");
                }),
                Fatura(f => Bas(f, "silbuton")), Evet,
                A("tumlistefrm", f => Bas(f, "kapatbuton")));

            Assert.Equal(new[] { 1, 2, 11.8, 98, 49, 411.8 }, ara);
            Assert.Equal(0, Sayi("select count(*) from islem"));
            Assert.Equal(0, Sayi("select count(*) from stokhareket"));
            Assert.Equal(100, Sayi("select MIKTAR from stoktanim where ID=1"));
            Assert.Equal(50, Sayi("select MIKTAR from stoktanim where ID=2"));
            Assert.Equal(400, Sayi("select BAKIYE from chtanim where ID=1"));
        }

        // A retail sale (type 11) already sent online (DURUM 1) is cancelled: stock and balance go back, and the
        // row stays as DURUM 2 for the server.
        [Fact]
        public void Gonderilmis_perakende_satis_iptal_edilir()
        {
            Calistir(() => { Ac("", "ONLINE=1", "MODULSATISFATURA=0", "MODULPERAKENDESATIS=1"); Bas(Mainfrm.m, "button6"); Bas(Mainfrm.m, "button3"); },
                Fatura(f => Barkod(f, "8690001")), Miktar("2"),
                Fatura(f => Bas(f, "kaydetbuton")), Kaydet, Hayir,
                A("tumlistefrm", f => { TestApp.Sql("UPDATE islem SET DURUM=1"); K<ListView>(f, "listView1").Items[0].Selected = true; Bas(f, "acbuton"); }),
                Fatura(f => Bas(f, "silbuton")), Evet, Evet,
                A("tumlistefrm", f => Bas(f, "kapatbuton")));

            Assert.Equal(2, Sayi("select DURUM from islem"));
            Assert.Equal(100, Sayi("select MIKTAR from stoktanim where ID=1"));
            Assert.Equal(400, Sayi("select BAKIYE from chtanim where ID=1"));
        }

        // A packaged item scanned with no quantity: the package count typed at the second prompt is the line's,
        // not the card's multiplier.
        [Fact]
        public void Girilen_koli_sayisi_kalir()
        {
            System.Data.DataTable son = null;
            Calistir(() => { Ac("UPDATE stoktanim SET AMBALAJ=1, AMBALAJBIRIM1='KOLI', B1AMBALAJCARPAN=12 WHERE ID=1"); Bas(Mainfrm.m, "button6"); },
                Fatura(f => Barkod(f, "8690001")), Miktar("24"), Miktar("2"),
                Fatura(f => { son = Satirlar(f).Copy(); Bas(f, "iptalbuton"); }), Evet);

            Assert.Equal(2.0, Convert.ToDouble(son.Rows[0]["KOLIKASA"]));
        }

        // Lot numbers: u_partino.partinogetir offers the item's lots that still hold stock and returns the
        // chosen one.
        [Fact]
        public void Parti_no_secilir()
        {
            string sonuc = null;
            int secenek = -1;
            Calistir(() =>
                {
                    Ac("INSERT INTO partino (ID,STOKID,PARTINO,MIKTAR) VALUES (1,1,'A12',5),(2,1,'B07',0),(3,2,'C01',3)");
                    sonuc = (string)typeof(Mainfrm).Assembly.GetType("LorriNo.u_partino").GetMethod("partinogetir").Invoke(null, new object[] { 1, "Su" });
                },
                A("secimfrm", f => { secenek = K<ListBox>(f, "lst_secim").Items.Count; K<ListBox>(f, "lst_secim").SelectedIndex = 0; Bas(f, "btn_tamam"); }));

            Assert.Equal(1, secenek);
            Assert.Equal("A12", sonuc);
        }
    }
}
