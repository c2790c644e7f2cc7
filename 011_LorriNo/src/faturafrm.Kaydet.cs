/*
 * Applies campaign results to the invoice form's line table (dt), validates the document and hands
 * it to a save dialog, and computes line totals after discounts and VAT. Campaign routines write
 * lines through kalemikaydet, or change existing lines through iskontoduzelt and
 * miktarfiyatduzelt. They read price, discount and VAT settings from Mainfrm.m and use evraktipi
 * to choose the price source. The save handler runs its checks and prompts in a fixed order, runs
 * the bulk campaigns, then opens faturakaydetfrm. If that dialog does not save, the amount
 * campaigns are undone and the totals are redrawn.
 */
using System;
using System.Data;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlServerCe; //emin olana ce ekleyecek.,ce 1.0 ve ce 2.0 ayraç
using System.Security.Cryptography;
using System.Data.Odbc;

using System.Net.Sockets;

namespace LorriNo
{
	/// <summary>
	/// Açıklama özeti faturafrm.
	/// </summary>
	public partial class faturafrm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Reads the type-2 items of campaign kampanyaid, joined to their stock records, and writes
        /// one line per item through kalemikaydet. Each item's quantity is scaled by miktarcarpan.
        /// A price or discount stored as -1 in the campaign is filled from stock, the price list or
        /// Mainfrm.m settings.
        /// </summary>
        void malfazlasikampanyasiuygula(int kayitid, int kampanyaid, double miktarcarpan)
        {

            // The query is handed to CYREVAN.lib in pieces: LTM_kodsifirla first, then the
            // LTM_kodekle fragments in order, and LTM_sqlsorgugetir at the end returns the rows as
            // a DataTable.
            CYREVAN.lib.LTM_kodsifirla();

            CYREVAN.lib.LTM_kodekle("SELECT kk.STOKID,kk.MIKTAR,kk.FIYAT,kk.ISKONTO1,kk.ISKONTO2,kk.ISKONTO3,");
            CYREVAN.lib.LTM_kodekle("st.STOKISIM,st.KISAISIM,st.BIRIM,st.KDVYUZDE,st.KDVYUZDE2,st.KDVYUZDE3,");

            CYREVAN.lib.LTM_kodekle("st.FIYAT1 as STFIYAT1,st.FIYAT2 as STFIYAT2,st.FIYAT3 as STFIYAT3,st.FIYAT4 as STFIYAT4,st.FIYAT5 as STFIYAT5,");
            CYREVAN.lib.LTM_kodekle("st.FIYATALIS as STFIYATALIS,");

            // The ST aliases keep the stock card's discounts apart from the campaign item's
            // ISKONTO1–3 columns, which have the same names and are the ones the loop reads.
            CYREVAN.lib.LTM_kodekle("st.ISKONTO1 as STISKONTO1,st.ISKONTO2 as STISKONTO2,st.ISKONTO3 as STISKONTO3,");


            // st.MIKTAR is aliased so it does not clash with kk.MIKTAR. The loop reads MIKTAR as
            // the campaign quantity and STMIKTAR as the stock value passed on to kalemikaydet.
            CYREVAN.lib.LTM_kodekle("st.MIKTAR as STMIKTAR,st.KOLIKASA as STKOLIKASA");
            CYREVAN.lib.LTM_kodekle("from kampanyakalem kk,stoktanim st");
            CYREVAN.lib.LTM_kodekle("where kk.KAMPANYAID=" + kampanyaid.ToString());

            CYREVAN.lib.LTM_kodekle("and kk.TIP=2");

            CYREVAN.lib.LTM_kodekle("and kk.STOKID=st.ID");

            System.Data.DataTable dr;
            dr = CYREVAN.lib.LTM_sqlsorgugetir();

            double kk_miktar, fiyat;

            double kk_iskonto1;
            double kk_iskonto2;
            double kk_iskonto3;

            int urunid;

            for (int xi = 0; xi < CYREVAN.lib.LTMRecCount(dr); xi++)
            {
                urunid = CYREVAN.lib.LTMFieldN(dr, xi, "STOKID");

                kk_miktar = CYREVAN.lib.LTMFieldF(dr, xi, "MIKTAR");
                // A campaign item with quantity 0 produces no line at all.
                if (kk_miktar == 0)
                {
                    continue;
                }

                // Example: a campaign MIKTAR of 2 with miktarcarpan 3 gives a line quantity of 6.
                kk_miktar = kk_miktar * miktarcarpan;

                fiyat = CYREVAN.lib.LTMFieldF(dr, xi, "FIYAT");
                // -1 marks a campaign item with no price of its own. Any other stored value,
                // including 0, is used as it stands.
                if (fiyat == -1)
                {
                    //kampanya içinde ürün fiyatı yok.o zaman ürünle ilişkili fiyattaki fiyat alınır.
                    fiyat = Mainfrm.m.fiyat_getir(urunid);

                    // Document types 3, 4, 9 and 10 always take the stock purchase price, whatever
                    // the price list holds.
                    if (evraktipi == 3 || evraktipi == 4 || evraktipi == 9 || evraktipi == 10)
                    {//alis yada alisiade sevkiyatı
                        fiyat = CYREVAN.lib.LTMFieldF(dr, xi, "STFIYATALIS");

                    }
                    else
                    {

                        // A price-list price of -1 means none, so fiyatkriter picks a stock price
                        // column. Criterion 5 gives 0 and criterion 6 gives the purchase price.
                        if (Mainfrm.m.fiyatliste_alinanfiyat == -1)
                        {
                            if (Mainfrm.m.fiyatkriter == 0) fiyat = CYREVAN.lib.LTMFieldF(dr, xi, "STFIYAT1");
                            if (Mainfrm.m.fiyatkriter == 1) fiyat = CYREVAN.lib.LTMFieldF(dr, xi, "STFIYAT2");
                            if (Mainfrm.m.fiyatkriter == 2) fiyat = CYREVAN.lib.LTMFieldF(dr, xi, "STFIYAT3");
                            if (Mainfrm.m.fiyatkriter == 3) fiyat = CYREVAN.lib.LTMFieldF(dr, xi, "STFIYAT4");
                            if (Mainfrm.m.fiyatkriter == 4) fiyat = CYREVAN.lib.LTMFieldF(dr, xi, "STFIYAT5");
                            if (Mainfrm.m.fiyatkriter == 5) fiyat = 0;//ortalama
                            if (Mainfrm.m.fiyatkriter == 6) fiyat = CYREVAN.lib.LTMFieldF(dr, xi, "STFIYATALIS");
                        }
                        else fiyat = Mainfrm.m.fiyatliste_alinanfiyat;
                    }

                }

                double kk_tutar;
                kk_tutar = kk_miktar * fiyat;

                double kk_miktar_birim;//kalem satırına yazılan miktar
                double kk_kolikasa;
                // These stock-card values are not used in any calculation here. They go straight
                // into kalemikaydet.
                kk_miktar_birim = CYREVAN.lib.LTMFieldF(dr, xi, "STMIKTAR");
                kk_kolikasa = CYREVAN.lib.LTMFieldF(dr, xi, "STKOLIKASA");

                kk_iskonto1 = CYREVAN.lib.LTMFieldF(dr, xi, "ISKONTO1");
                kk_iskonto2 = CYREVAN.lib.LTMFieldF(dr, xi, "ISKONTO2");
                kk_iskonto3 = CYREVAN.lib.LTMFieldF(dr, xi, "ISKONTO3");

                // Discounts are resolved only when at least one of the three campaign discounts is
                // set (>= 0). If all three are -1, they reach kalemikaydet as -1.
                // iskonto_getir(urunid) is called before the alinankalemiskonto and
                // fiyatliste_alinaniskonto fields are read.
                if (kk_iskonto1 >= 0 || kk_iskonto2 >= 0 || kk_iskonto3 >= 0)
                {
                    Mainfrm.m.iskonto_getir(urunid);

                    // Example: ISKONTO1 5, ISKONTO2 -1, alinankalemiskonto2 -1 and
                    // fiyatliste_alinaniskonto2 8 leave ISKONTO1 at 5 and make ISKONTO2 8.
                    if (kk_iskonto1 == -1)
                    {
                        kk_iskonto1 = Mainfrm.m.alinankalemiskonto1;
                        if (kk_iskonto1 == -1)
                        {
                            if (Mainfrm.m.fiyatliste_alinaniskonto1 == -1) kk_iskonto1 = Mainfrm.m.alinankalemiskonto1;
                            else kk_iskonto1 = Mainfrm.m.fiyatliste_alinaniskonto1;
                        }
                    }
                    if (kk_iskonto2 == -1)
                    {
                        kk_iskonto2 = Mainfrm.m.alinankalemiskonto2;
                        if (kk_iskonto2 == -1)
                        {
                            if (Mainfrm.m.fiyatliste_alinaniskonto2 == -1) kk_iskonto2 = Mainfrm.m.alinankalemiskonto2;
                            else kk_iskonto2 = Mainfrm.m.fiyatliste_alinaniskonto2;
                        }
                    }
                    if (kk_iskonto3 == -1)
                    {
                        kk_iskonto3 = Mainfrm.m.alinankalemiskonto3;
                        if (kk_iskonto3 == -1)
                        {
                            if (Mainfrm.m.fiyatliste_alinaniskonto3 == -1) kk_iskonto3 = Mainfrm.m.alinankalemiskonto3;
                            else kk_iskonto3 = Mainfrm.m.fiyatliste_alinaniskonto3;
                        }
                    }
                }

                string kk_urunisim;
                // With setting 1, the short name is used unless it is empty. Otherwise the full
                // stock name is always used.
                if (Mainfrm.URUNKISAISIMAYAR_DUZENLEME == 1)
                {

                    if (CYREVAN.lib.LTMFieldA(dr, xi, "KISAISIM") == "") kk_urunisim = CYREVAN.lib.LTMFieldA(dr, xi, "STOKISIM");
                    else kk_urunisim = CYREVAN.lib.LTMFieldA(dr, xi, "KISAISIM");
                }
                else
                {
                    kk_urunisim = CYREVAN.lib.LTMFieldA(dr, xi, "STOKISIM");
                }


                int kk_kdvyuzde;

                // kdvkriter 1 and 2 pick the second and third VAT rate columns, and 3 forces 0.
                // Any other value keeps KDVYUZDE.
                kk_kdvyuzde = CYREVAN.lib.LTMFieldN(dr, xi, "KDVYUZDE");
                if (Mainfrm.m.kdvkriter == 1) kk_kdvyuzde = CYREVAN.lib.LTMFieldN(dr, xi, "KDVYUZDE2");
                if (Mainfrm.m.kdvkriter == 2) kk_kdvyuzde = CYREVAN.lib.LTMFieldN(dr, xi, "KDVYUZDE3");
                if (Mainfrm.m.kdvkriter == 3) kk_kdvyuzde = 0;

                // The line total is rounded to 2 decimals. kk_tutar is not used for it. The line is
                // shown in the base unit (factor 1), as the other free-goods lines are.
                kalemikaydet(CYREVAN.lib.LTMFieldN(dr,xi, "STOKID"), kk_urunisim, CYREVAN.lib.LTMFieldA(dr, xi, "BIRIM"), kk_miktar, fiyat, Mainfrm.bizimround(kk_miktar*fiyat,2), kk_kdvyuzde, kk_iskonto1, kk_iskonto2, kk_iskonto3, 0, "", kk_miktar_birim, kk_kolikasa, true, 1, CYREVAN.lib.LTMFieldA(dr, xi, "BIRIM"),0,"","","","");
            }

        }
        /// <summary>
        /// Overrides the line whose ID is kayitid: each discount that is &gt;= 0 goes through
        /// iskontoduzelt, and a fiyat &gt;= 0 reprices the line. A negative argument leaves that
        /// value unchanged.
        /// </summary>
        void sabitfiyatiskontokampanyasiniuygula(int kayitid, int kampanyaid, double fiyat, double iskonto1, double iskonto2, double iskonto3)
        {
            int urunindisi;
            int i;
            if (iskonto1 >= 0) iskontoduzelt(kayitid, 1, iskonto1);
            if (iskonto2 >= 0) iskontoduzelt(kayitid, 2, iskonto2);
            if (iskonto3 >= 0) iskontoduzelt(kayitid, 3, iskonto3);
            if (fiyat >= 0)
            {
                urunindisi = -1;
                // The scan does not stop at a match, so if IDs repeat, the last matching row wins.
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToInt32(dt.Rows[i]["ID"]) == kayitid) urunindisi = i;
                }
                // When no row matches, the discounts above have already been passed to
                // iskontoduzelt; only the repricing is skipped.
                if (urunindisi == -1) return;
                double miktar;
                miktar = Convert.ToDouble(dt.Rows[urunindisi]["MIKTAR"]);
                // The row's current quantity is passed back unchanged, so only the price changes.
                miktarfiyatduzelt(kayitid, miktar, fiyat, "", 1);
                
            }

        }

        /// <summary>
        /// Delegates to Mainfrm.m.faturagecici_alanolustur.
        /// </summary>
        void faturagecicibosalt()
        {
            Mainfrm.m.faturagecici_alanolustur();

        }
        /// <summary>
        /// Closes the form without saving, after a confirmation when Mainfrm.EVRAKKAPATUYARI is
        /// set.
        /// </summary>
        private void iptalbuton_Click(object sender, System.EventArgs e)
        {
            btext.Text = "";
            btext.Focus();
            if (Mainfrm.EVRAKKAPATUYARI)
            {
                // If the user declines, the form stays open with the input box cleared and
                // focused.
                if (!FENLATIA.lib.LTM_onay(lang.LANG("Kaydedilmemiş bilgiler kaybedilecek, emin misiniz?")))
                {
                    btext.Text = "";
                    btext.Focus();
                    return;
                }
            }
            // An empty ModalSonuc tells the caller nothing was saved. The save handler sets
            // "Kaydedildi" instead.
            ModalSonuc = "";
            this.Close();
        }

        /// <summary>
        /// Returns 0 when the document can be saved, 1 when there are no lines, 2 for the first
        /// line with quantity 0, or 3 for the first line with price 0.
        /// </summary>
        int kaydedilebilirmi()
        {
            int hn = 0;
            if (dt.Rows.Count == 0)
            {
                hn = 1;
                return hn;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Quantity is checked before price on each row, and the first failing row decides
                // the result. Example: row 0 has price 0 and row 1 has quantity 0, so the result
                // is 3.
                if (Convert.ToDouble(dt.Rows[i]["MIKTAR"]) == 0)
                {
                    hn = 2;
                    break;
                }
                if (Convert.ToDouble(dt.Rows[i]["FIYAT"]) == 0)
                {
                    hn = 3;
                    break;
                }

            }
            return hn;
        }
        /// <summary>
        /// The checks and prompts run in order, and any refusal or cancel returns before the save
        /// dialog. After that come the bulk campaigns, then faturakaydetfrm.ac.
        /// </summary>
        private void kaydetbuton_Click(object sender, System.EventArgs e)
        {


            btext.Text = "";
            btext.Focus();
            // Under program code LZT, a document with a non-empty evrakfaturaettn cannot be saved
            // again.
            if (Mainfrm.PROGRAMKOD == "LZT")
            {
                if (Mainfrm.m.evrakfaturaettn != "")
                {
                    FENLATIA.lib.LTM_mesaj("Evrak E-Arşiv'e entegre edilmiş. Değiştirilemez");
                    return;
                }
            }
            if (!faturayeni)
            {
                bool sonuc2;
                sonuc2 = true;
                if (!sonuc2) return;
            }
            // Result codes 1 and 2 are reported here with their own messages.
            int sonuc = kaydedilebilirmi();
            if (sonuc == 1)
            {
                FENLATIA.lib.LTM_mesaj(lang.LANG("Ürün girmeden evrağı kaydedemezsiniz"));
                return;
            }
            if (sonuc == 2)
            {
                FENLATIA.lib.LTM_mesaj(lang.LANG("Miktarı belirtilmemiş ürün var"));
                return;
            }
            // Type 11 is capped at Mainfrm.PERAKENDESATISMAXTUTAR. The total is compared as
            // already computed in sonfaturatoplam.
            if (evraktipi == 11)
            {
                if (sonfaturatoplam > Mainfrm.PERAKENDESATISMAXTUTAR)
                {
                    FENLATIA.lib.LTM_mesaj("Perakende Fişi İçin Tutar " + Mainfrm.PERAKENDESATISMAXTUTAR.ToString() + " TL. Üstünde Olamaz");
                    return;
                }
            }
            // The zero-price policy applies to types 1, 3, 7, 9 and 11. SIFIRFIYATLIKAYIT 0 asks
            // the user, 2 blocks the save, and any other value allows it silently.
            if (evraktipi == 1 || evraktipi == 3 || evraktipi == 7 || evraktipi == 9 || evraktipi == 11)
            {                
                if (Mainfrm.SIFIRFIYATLIKAYIT==0)
                {
                    if (sifirfiyatliurunvarmi())
                    {
                        if (!FENLATIA.lib.LTM_onay(lang.LANG("Faturada fiyatsız ürünler var. Yine de kaydedilsin mi?"))) return;
                    }                    
                }
                if (Mainfrm.SIFIRFIYATLIKAYIT==2)
                {
                    if (sifirfiyatliurunvarmi())
                    {
                        FENLATIA.lib.LTM_mesaj(lang.LANG("Faturada fiyatsız ürünler var. Bu Şekilde Kaydedemezsiniz"));
                        return;
                    }
                }
            }

            if (Mainfrm.DEPOSECIMSEKLI == 1 || Mainfrm.DEPOSECIMSEKLI == 2)
            {
                if (!(evraktipi == 5 || evraktipi == 6))//satınalma siparişi veya alınan teklif
                {
                    string[] depoisimler = new string[0];
                    // The arrays have one extra slot for the default entry at index 0, with id -1.
                    // Example: two warehouses give three entries, with the warehouses at indexes 1
                    // and 2.
                    int[] depoid = new int[Mainfrm.m.depodataset.Tables[0].Rows.Count + 1];
                    string[] depoisim = new string[Mainfrm.m.depodataset.Tables[0].Rows.Count + 1];
                    depoid[0] = -1;
                    depoisim[0] = "<Varsayılan Depo>";
                    for (int i = 0; i < Mainfrm.m.depodataset.Tables[0].Rows.Count; i++)
                    {
                        depoid[i + 1] = Convert.ToInt32(Mainfrm.m.depodataset.Tables[0].Rows[i]["ID"]);
                        depoisim[i + 1] = Mainfrm.m.depodataset.Tables[0].Rows[i]["ISIM"].ToString();
                    }
                    

                    int secilen_id;
                    int secilidepoid = 0;
                    if (Mainfrm.m.faturadepoid > 0)
                    {
                        // The stored warehouse id is the one preselected.
                        secilidepoid = Mainfrm.m.faturadepoid;
                    }
                    secilen_id = FENLATIA.lib.LTM_idsec(depoid, depoisim, depoisimler, secilidepoid, lang.LANG("Sevkiyat Deposunu Seçin"));
                    // Only a positive id is stored. Choosing the default entry, or any other
                    // non-positive result, resets faturadepoid to 0.
                    if (secilen_id > 0) Mainfrm.m.faturadepoid = secilen_id; else Mainfrm.m.faturadepoid = 0;
                }
            }
            if (evraktipi == 5 || evraktipi == 6)
            {
                DateTime g1;
                g1 = FENLATIA.lib.LTM_tarihsec(Mainfrm.m.siparisteslimtarih, lang.LANG("Sipariş Teslim Tarihi Belirtin"));
                // A date in year 1900 is treated as a cancel and stops the save. The warehouse
                // chosen above stays in Mainfrm.m.
                if (g1.Year==1900)
                {
                    return;
                }   
                Mainfrm.m.siparisteslimtarih = g1;
 

            }
            if (evraktipi == 1 || evraktipi == 11)
            {
                if (Mainfrm.FATURAVADETARIHCALISMASEKLI == 2)
                {
                    DateTime g2;
                    g2 = FENLATIA.lib.LTM_tarihsec(Mainfrm.m.faturavadetarih, lang.LANG("Fatura Vade Tarihi Belirtin"));
                    // Same cancel rule as the delivery date. The due date is asked for only when
                    // FATURAVADETARIHCALISMASEKLI is 2.
                    if (g2.Year==1900)
                    {
                        return;
                    }   
                    Mainfrm.m.faturavadetarih = g2;
 
                }
            }
            // Set as soon as the bulk campaigns have run, so that a failed save redraws the totals
            // they changed.
            bool tutarkampanyasinibosdegerlerlekullandi=false;
            if (Mainfrm.KAMPANYACALISMASEKLI > 0)
            {
                string kampanyalaris;
                kampanyalaris = toplukampanyalaricalistir();
                tutarkampanyasinibosdegerlerlekullandi = true;
                // A non-empty, non-"X" result is only shown as a message; the save goes on.
                if (kampanyalaris=="X") return;//f3 ile tutar kampanyasi ertelendi
                if (kampanyalaris != "") FENLATIA.lib.LTM_mesaj(kampanyalaris);
            }

            faturakaydetfrm k = new faturakaydetfrm();
            if (Mainfrm.PPC) k.WindowState = FormWindowState.Maximized;
            // ac receives the line table and the old document's id, amount and number. A true
            // result counts as saved and closes the form.
            if (k.ac(dt, faturayeni, eskifaturaid, eskitutar, eskifaturano,evraktipi))
            {
                ModalSonuc = "Kaydedildi";
                this.Close();
            }
            else
            {
                // The save failed, so the amount campaigns are rolled back. Type 3 restores the
                // saved account discounts, and type 4 restores line discounts from the
                // kampanya4eski arrays.
                if (kampanya3uygulandi || kampanya4uygulandi)//tutar kampanyasi iptal edilecek.load sonrasi kampanyadktr.
                {
                    if (kampanya3uygulandi)
                    {
                        kampanya3uygulandi = false;
                        Mainfrm.m.faturacariiskonto1 = kampanya3eskicariiskonto1;
                        Mainfrm.m.faturacariiskonto2 = kampanya3eskicariiskonto2;

                    }
                    if (kampanya4uygulandi)
                    {
                        kampanya4uygulandi = false;
                        for (int xi = 0; xi < dt.Rows.Count; xi++)
                        {
                            // Rows past the end of the saved arrays are set to quantity 0.
                            // Example: arrays of length 3 and five rows zero rows 3 and 4, and
                            // restore the discounts of rows 0–2.
                            if (kampanya4eskiiskonto1.Length <= xi)
                            {
                                dt.Rows[xi].BeginEdit();

                                dt.Rows[xi]["MIKTAR"] = 0;
                                dt.Rows[xi].EndEdit();


                            }
                            else
                            {
                                dt.Rows[xi].BeginEdit();

                                dt.Rows[xi]["ISKONTO1"] = kampanya4eskiiskonto1[xi];
                                dt.Rows[xi]["ISKONTO2"] = kampanya4eskiiskonto2[xi];
                                dt.Rows[xi]["ISKONTO3"] = kampanya4eskiiskonto3[xi];
                                dt.Rows[xi].EndEdit();

                            }
                        }
                        // Runs once after the loop, on the rows zeroed above.
                        sifirmiktarlikayitlarisil();
                    }
                    FENLATIA.lib.LTM_mesaj(lang.LANG("Tutar kampanyaları iptal edildi. Tekrar belirlemeniz gerekecek"));
                }
                 // Totals are redrawn only when the campaigns ran. bottomtextyaz runs on every
                 // failed save.
                 if (tutarkampanyasinibosdegerlerlekullandi)
                 {
                    toplamlabel.Text = string.Format("{0:0.00}", toplamhesapla());
                    miktartoplamhesaplayaz();
                 }
                bottomtextyaz();
            }
            // The dialog is disposed whether or not the save succeeded.
            k.Dispose();  
            btext.Text = "";
            btext.Focus();

        }
        /// <summary>
        /// Works one invoice line down through five percentage discounts, then VAT. The three line
        /// discounts (ki1, ki2, ki3) come first, then the two account discounts (cariiskonto1, cariiskonto2), each on
        /// what the previous one left. Example: tutar 100, ki1 10, cariiskonto1 5, kdv 18, kdvdahil false
        /// gives 100 → 90 → 85.5, VAT 15.39, total 100.89.
        /// </summary>
        public double st_faturasatirindanbilgigetir(int getirilecekbilgi, bool kdvdahil, double tutar, double kdv, double cariiskonto1, double cariiskonto2, double ki1, double ki2, double ki3, double tevkifat)
        {
            // getirilecekbilgi selects the result: 0 the VAT-inclusive amount, 1 the amount
            // without VAT, 2 the VAT itself. Any other value returns 0.
            double mtutar;
            mtutar = tutar;
            double kktutar;
            double kk1;
            double kk2;
            double kk3;
            double kk4;
            double kk5;
            double kdvorani;

            double kdvsiztutar;
            double kdvlitutar;
            double kdvtutari;

            double kalemisk1tutari;
            double kalemisk2tutari;
            double kalemisk3tutari;
            double cariisk1tutari;
            double cariisk2tutari;


            // Each discount is rounded to 2 decimals and turned into a multiplier. Example: 10
            // gives 0.9, and 100 gives 0, which zeroes the line.
            kk1 = (100 - Mainfrm.bizimround(cariiskonto1, 2)) / 100;
            kk2 = (100 - Mainfrm.bizimround(cariiskonto2, 2)) / 100;
            kk3 = (100 - Mainfrm.bizimround(ki1, 2)) / 100;
            kk4 = (100 - Mainfrm.bizimround(ki2, 2)) / 100;
            kk5 = (100 - Mainfrm.bizimround(ki3, 2)) / 100;


            kdvorani = (kdv / 100);

            kktutar = mtutar;
            kalemisk1tutari = kktutar - kktutar * kk3;//urun iskonto havuzu
            kktutar -= kalemisk1tutari;
            kalemisk2tutari = kktutar - kktutar * kk4;//urun iskonto havuzu
            kktutar -= kalemisk2tutari;
            kalemisk3tutari = kktutar - kktutar * kk5;//urun iskonto havuzu
            kktutar -= kalemisk3tutari;
            cariisk1tutari = kktutar - kktutar * kk1;
            kktutar -= cariisk1tutari;
            cariisk2tutari = kktutar - kktutar * kk2;
            kktutar -= cariisk2tutari;

            // With kdvdahil true, the discounted amount is taken as VAT-inclusive and the VAT is
            // extracted. Example: 118 at 18% gives 100 without VAT and 18 VAT.
            if (kdvdahil==false)
            {
                kdvsiztutar = kktutar;
                kdvlitutar = kdvsiztutar + kdvsiztutar * kdvorani;
                kdvtutari = kdvlitutar - kdvsiztutar;
            }
            else
            {
                kdvlitutar = kktutar;
                kdvtutari = kktutar - kktutar / (1 + kdvorani);
                kdvsiztutar = kktutar / (1 + kdvorani);
            }

            if (getirilecekbilgi == 0) return kdvlitutar;
            if (getirilecekbilgi == 1) return kdvsiztutar;
            if (getirilecekbilgi == 2) return kdvtutari;
            return 0;
        }
        /// <summary>
        /// Sums the amount of every line whose STOKID is urunid, so repeated lines for one product
        /// add up. toplamkriteri 0 adds the raw TUTAR, 1 the amount with VAT after all discounts,
        /// and 2 the amount without VAT; any other value adds nothing.
        /// </summary>
        private double toplukampanyaurununtutarinigetir(int urunid, int toplamkriteri)
        {
            double tutar=0;
             for (int xi = 0; xi < dt.Rows.Count; xi++)
             {
                 if (CYREVAN.lib.LTMFieldN(dt.Rows[xi], "STOKID") == urunid)
                 {
                     if (toplamkriteri==0) tutar=tutar + CYREVAN.lib.LTMFieldF(dt.Rows[xi], "TUTAR");
                     if (toplamkriteri>0)
                     {
                     // The account discounts and kdvdahil come from the current Mainfrm.m invoice
                     // settings and are the same for every matching row.
                     double cariiskonto1,cariiskonto2;
                     cariiskonto1=Mainfrm.m.faturacariiskonto1;
                     cariiskonto2=Mainfrm.m.faturacariiskonto2;
                     bool kdvdahil;
                     kdvdahil = false;
                     kdvdahil = Mainfrm.m.faturakdvdahil;

                     double iskonto1,iskonto2,iskonto3;
                     iskonto1 = CYREVAN.lib.LTMFieldF(dt.Rows[xi], "ISKONTO1");
                     iskonto2 = CYREVAN.lib.LTMFieldF(dt.Rows[xi], "ISKONTO2");
                     iskonto3 = CYREVAN.lib.LTMFieldF(dt.Rows[xi], "ISKONTO3");
                     double kdvsiztutar,kdvyuzde;
                     // The row's TUTAR is the starting amount that st_faturasatirindanbilgigetir
                     // discounts and taxes.
                     kdvsiztutar = CYREVAN.lib.LTMFieldF(dt.Rows[xi], "TUTAR");
                     kdvyuzde = CYREVAN.lib.LTMFieldF(dt.Rows[xi], "KDVYUZDE");

                     if (toplamkriteri==1)
                     {

                         // The account discounts are passed as cariiskonto1 and cariiskonto2 and the line discounts as
                         // ki1 to ki3, so the line discounts are applied first. Tevkifat is passed
                         // as 0.
                         tutar += st_faturasatirindanbilgigetir(0, kdvdahil, kdvsiztutar, kdvyuzde, cariiskonto1, cariiskonto2, iskonto1, iskonto2, iskonto3,0);

                             }
                     if (toplamkriteri==2)
                     {
                         tutar+=st_faturasatirindanbilgigetir(1, kdvdahil, kdvsiztutar, kdvyuzde, cariiskonto1, cariiskonto2, iskonto1, iskonto2, iskonto3,0);
                     }

                     }
                 }

             }
            return tutar;
        }




    }
}
