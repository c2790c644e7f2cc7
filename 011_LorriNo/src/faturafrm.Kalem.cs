/*
 * Handles item lines on the invoice form. silbarkod turns a barcode scanned in delete mode into a
 * quantity in the stock's base unit, and kalemikaydetazalt then lowers or deletes the matching
 * line in Mainfrm.m.faturagecici. kalemikaydet adds a scanned quantity, either as a new line or
 * merged into a matching row of dt found by urundahaoncekaydedilmismi, and may apply a campaign
 * through kampanyalaribulgetir. Both paths adjust the in-memory stock list stoksecfrm.dt through
 * miktaridatasettedegistir. They share state on Mainfrm.m (br_* unit definitions, bramb_*
 * packaging names, price-list values) and on the form (evraktipi, iademod).
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using SelroTia;

namespace LorriNo
{
	public partial class faturafrm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Returns a status text. It gives "Gecersiz" for a barcode part shorter than two
        /// characters, "Barkod bulunamadı" when the lookup finds nothing, and "" when the user
        /// cancels a dialog. Otherwise it gives "Kaydedildi", whether or not kalemikaydetazalt
        /// actually found and reduced a line.
        /// </summary>
        private string silbarkod(string b)
        {
            int carpan;
            
            string barkod;
            // When barkodcarpim accepts the input, Mainfrm.param splits it on "*": part 2 is the
            // barcode and part 1 the multiplier. A multiplier that does not convert to an integer
            // falls back to 1.
            if (barkodcarpim(b))
            {
                barkod = Mainfrm.param(b,2,"*");
                try
                {
                    carpan = Convert.ToInt32(Mainfrm.param(b,1,"*"));
                }
                catch
                {
                    carpan = 1;
                }
            }
            else
            {
                barkod = b;
                carpan = 1;
            }
            string isim = "";
            string birim = "";
            bool terazivarmi = false;
            double fiyat1 = 0;
            int barkodtipi = 0;
            bool b1secili = true;
            int barkodbirimno = 0;
            
            // This check runs after the multiplier is split off, so only the barcode part must
            // reach two characters.
            if (barkod.Length < 2) return "Gecersiz";

            DataRow rw;
            
            bool kullanicbm = false;
            // kullanicbm is false for document types 3, 4, 7, 8, 9 and 10 and true for every other
            // type. It is passed as the last argument of the stock card lookup.
            if ((evraktipi == 3) || (evraktipi == 4) || (evraktipi == 7) || (evraktipi == 8) || (evraktipi == 9) || (evraktipi == 10))
                kullanicbm = false;
            else
                kullanicbm = true;
            // The lookup returns the stock row and fills fiyat1, barkodtipi and
            // Mainfrm.m.bramb_secili by ref. Below, fiyat1 is used as the quantity, and 0 means
            // the user must be asked for it.
            rw = Mainfrm.m.stoktanimkartgetir(barkod, ref fiyat1, ref barkodtipi, ref Mainfrm.m.bramb_secili, kullanicbm);
            // Type 0 means no match. Types 1 and 2 take the unit number and TERAZIVAR from the B1
            // or B2 fields; types 3 and 4 take the unit number from the detail barcode fields and
            // leave b1secili true.
            if (barkodtipi == 0) return "Barkod bulunamadı";
            
            if (barkodtipi == 1) b1secili = true;
            if (barkodtipi == 2) b1secili = false;
            
            if ((barkodtipi == 1) || (barkodtipi == 2))
            {
                if (b1secili)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(rw,"B1BIRIMNO");
                else
                    barkodbirimno = CYREVAN.lib.LTMFieldN(rw,"B2BIRIMNO");
                
                if (b1secili)
                    terazivarmi = CYREVAN.lib.LTMFieldB(rw,"B1TERAZIVAR");
                else
                    terazivarmi = CYREVAN.lib.LTMFieldB(rw,"B2TERAZIVAR");
            }
            
            if ((barkodtipi == 3) || (barkodtipi == 4))
            {
                if (barkodtipi == 3)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(rw,"DETAYBARKOD1BIRIMNO");
                if (barkodtipi == 4)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(rw,"DETAYBARKOD2BIRIMNO");
            }
            
            // The two packaging names are kept on Mainfrm.m for the packaging choice further down.
            // When both are empty, the selected packaging index is reset to 0.
            Mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(rw,"AMBALAJBIRIM1");
            Mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(rw,"AMBALAJBIRIM2");
            if ((Mainfrm.m.bramb_1 == "") && (Mainfrm.m.bramb_2 == "")) Mainfrm.m.bramb_secili = 0;

            double miktar = fiyat1;
            double kolikasa = 0;

                // A zero quantity from the lookup opens miktarsecfrm to ask for the quantity. For
                // packaged items (AMBALAJ) it also asks for a package count, labelled with the B1
                // or B2 packaging unit. A -1 from either dialog cancels the removal: it clears and
                // refocuses the barcode box, re-enables button4 and disposes the dialog.
                if (fiyat1 == 0)
                {
                    miktarsecfrm frm = new miktarsecfrm();
                    miktar = frm.sec("Miktar",rw["STOKISIM"].ToString(),rw["BIRIM"].ToString(),0,0,0);
                    if (miktar == -1)
                    {
                        button4.Enabled = true;
                        btext.Text = "";
                        btext.Focus();
                        frm.Dispose();
                        return "";
                    }
                    if (Convert.ToBoolean(rw["AMBALAJ"]))
                    {
                        if (b1secili)
                            kolikasa = Convert.ToInt32(Mainfrm.bizimround(frm.sec("KoliKasa",rw["STOKISIM"].ToString(),rw["AMBALAJBIRIM1"].ToString(),0,0,0),0));
                        else
                            kolikasa = Convert.ToInt32(Mainfrm.bizimround(frm.sec("KoliKasa",rw["STOKISIM"].ToString(),rw["AMBALAJBIRIM2"].ToString(),0,0,0),0));
                        if (kolikasa == -1)
                        {
                            button4.Enabled = true;
                            btext.Text = "";
                            btext.Focus();
                            frm.Dispose();
                            return "";
                        }
                    }
                    else
                        kolikasa = 0;
                    frm.Dispose();
                }
            
            fiyat1 = miktar;
            
            int sid = Convert.ToInt32(rw["ID"]);
            string stokisim = rw["STOKISIM"].ToString();
            string stokbirim = rw["BIRIM"].ToString();

            
            double miktar_hesaplanan = miktar;
            
            double fiyat = Mainfrm.m.fiyat_getir(sid);

            
            // With extended stock attributes on, units 2 to 4 and their multipliers and divisors
            // are copied onto Mainfrm.m. The unit conversion near the end of this method reads
            // them from there, so this copy must come first.
            if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                Mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(rw,"BIRIM");
                Mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(rw,"BIRIM2KULLANILIYOR");
                Mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(rw,"BIRIM2");
                Mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(rw,"BIRIM2CARPAN");
                Mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(rw,"BIRIM2BOLEN");
                Mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(rw,"BIRIM3KULLANILIYOR");
                Mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(rw,"BIRIM3");
                Mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(rw,"BIRIM3CARPAN");
                Mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(rw,"BIRIM3BOLEN");
                Mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(rw,"BIRIM4KULLANILIYOR");
                Mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(rw,"BIRIM4");
                Mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(rw,"BIRIM4CARPAN");
                Mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(rw,"BIRIM4BOLEN");
            }

            
            // Document types 3, 4, 9 and 10 take FIYATALIS. Other types take the price-list price
            // when fiyatliste_alinanfiyat is not -1. Otherwise fiyatkriter picks the column: 0 to
            // 4 give FIYAT1 to FIYAT5, 5 gives 0, 6 gives FIYATALIS, and any other value keeps the
            // fiyat_getir result.
            if ((evraktipi == 3) || (evraktipi == 4) || (evraktipi == 9) || (evraktipi == 10))
            {
                fiyat = Convert.ToDouble(rw["FIYATALIS"]);
            }
            else
            {
                //Fiyat Liste Kullanimi
                if (Mainfrm.m.fiyatliste_alinanfiyat == -1)
                {
                    if (Mainfrm.m.fiyatkriter == 0) fiyat = Convert.ToDouble(rw["FIYAT1"]);
                    if (Mainfrm.m.fiyatkriter == 1) fiyat = Convert.ToDouble(rw["FIYAT2"]);
                    if (Mainfrm.m.fiyatkriter == 2) fiyat = Convert.ToDouble(rw["FIYAT3"]);
                    if (Mainfrm.m.fiyatkriter == 3) fiyat = Convert.ToDouble(rw["FIYAT4"]);
                    if (Mainfrm.m.fiyatkriter == 4) fiyat = Convert.ToDouble(rw["FIYAT5"]);
                    if (Mainfrm.m.fiyatkriter == 5) fiyat = 0;
                    if (Mainfrm.m.fiyatkriter == 6) fiyat = Convert.ToDouble(rw["FIYATALIS"]);
                }
                else
                    fiyat = Mainfrm.m.fiyatliste_alinanfiyat;
            }
            
            string ambalajbirim = "";
            int ambalajmiktar;
            try
            {
                ambalajmiktar = Convert.ToInt32(kolikasa);
            }
            catch (Exception)
            {
                ambalajmiktar = 0;
            }
            // With packaging thresholds on, a positive first threshold selects B1 when the
            // quantity is above it and B2 otherwise. A positive second threshold is checked after
            // it and overrides that choice, selecting B2 above it and B1 at or below it. Example
            // with thresholds 10 and 0 and quantity 12: B1 is selected. Zero thresholds keep the
            // side chosen by the barcode type.
            if (CYREVAN.lib.LTMFieldB(rw,"AMBALAJBIRIMESIKVAR"))
            {
                double ab1esik = CYREVAN.lib.LTMFieldF(rw,"AMBALAJBIRIMESIK1");
                double ab2esik = CYREVAN.lib.LTMFieldF(rw,"AMBALAJBIRIMESIK2");

                
                if (ab1esik > 0)
                {
                    if (miktar_hesaplanan > ab1esik)
                        b1secili = true;
                    else
                        b1secili = false;
                }
                
                if (ab2esik > 0)
                {
                    if (miktar_hesaplanan > ab2esik)
                        b1secili = false;
                    else
                        b1secili = true;
                }
            }

            // For the chosen side, a B1AMBALAJBIRIM or B2AMBALAJBIRIM of 0 picks the first
            // packaging name, and any other value picks the second.
            if (b1secili)
            {
                if (CYREVAN.lib.LTMFieldN(rw,"B1AMBALAJBIRIM") == 0)
                    ambalajbirim = Mainfrm.m.bramb_1;
                else
                    ambalajbirim = Mainfrm.m.bramb_2;
            }
            else
            {
                if (CYREVAN.lib.LTMFieldN(rw,"B2AMBALAJBIRIM") == 0)
                    ambalajbirim = Mainfrm.m.bramb_1;
                else
                    ambalajbirim = Mainfrm.m.bramb_2;
            }
            
            // ambalajmiktar ends up as the chosen side's packaging multiplier, replacing the
            // package count converted above.
            if (b1secili)
                ambalajmiktar = CYREVAN.lib.LTMFieldN(rw,"B1AMBALAJCARPAN");
            else
                ambalajmiktar = CYREVAN.lib.LTMFieldN(rw,"B2AMBALAJCARPAN");
            
            // kdvkriter 0 to 2 choose one of the three percentage columns. A value of 3, or any
            // value not listed, leaves 0.
            int kdvyuzde = 0;
            if (Mainfrm.m.kdvkriter == 0) kdvyuzde = CYREVAN.lib.LTMFieldN(rw,"KDVYUZDE");
            if (Mainfrm.m.kdvkriter == 1) kdvyuzde = CYREVAN.lib.LTMFieldN(rw,"KDVYUZDE2");
            if (Mainfrm.m.kdvkriter == 2) kdvyuzde = CYREVAN.lib.LTMFieldN(rw,"KDVYUZDE3");
            if (Mainfrm.m.kdvkriter == 3) kdvyuzde = 0;

            double ki1;
            double ki2;
            double ki3;

            // iskonto_getir fills the three alinankalemiskonto fields on Mainfrm.m, so it must run
            // before they are read. Each price-list discount that is not -1 then replaces the
            // matching item discount.
            Mainfrm.m.iskonto_getir(sid);
            ki1 = Mainfrm.m.alinankalemiskonto1;
            ki2 = Mainfrm.m.alinankalemiskonto2;
            ki3 = Mainfrm.m.alinankalemiskonto3;

            if (Mainfrm.m.fiyatliste_alinaniskonto1 == -1)
                ki1 = Mainfrm.m.alinankalemiskonto1;
            else
                ki1 = Mainfrm.m.fiyatliste_alinaniskonto1;
            if (Mainfrm.m.fiyatliste_alinaniskonto2 == -1)
                ki2 = Mainfrm.m.alinankalemiskonto2;
            else
                ki2 = Mainfrm.m.fiyatliste_alinaniskonto2;
            if (Mainfrm.m.fiyatliste_alinaniskonto3 == -1)
                ki3 = Mainfrm.m.alinankalemiskonto3;
            else
                ki3 = Mainfrm.m.fiyatliste_alinaniskonto3;
            
            // With method 1, fiyatiskontoyansit folds the discounts into the unit price. Each
            // discount whose ISKONTOFIYATYANSITMA3, 4 or 5 flag is set is then zeroed.
            if (Mainfrm.ISKONTOFIYATYANSITMA_YONTEM == 1)
            {
                fiyat = faturayazdirfrm.fiyatiskontoyansit(fiyat,0,0,ki1,ki2,ki3,miktar);
                if (Mainfrm.ISKONTOFIYATYANSITMA3) ki1 = 0;
                if (Mainfrm.ISKONTOFIYATYANSITMA4) ki2 = 0;
                if (Mainfrm.ISKONTOFIYATYANSITMA5) ki3 = 0;
            }
            double tutar = miktar * fiyat;


            double mevcutbakiye = Convert.ToDouble(rw["MIKTAR"]);
            double mevcutbakiyeambalaj = Convert.ToDouble(rw["KOLIKASA"]);
            
            string gorunenbirim = stokbirim;
            double gorunenbirimcarpan = 1;
            double miktar_gercek = miktar;
            // This converts the entered quantity to the base unit for the barcode's unit number: 1
            // to 3 stand for units 2 to 4, and 0 changes nothing. A positive divisor divides and
            // is stored as a negative gorunenbirimcarpan; otherwise the multiplier multiplies.
            // Example: divisor 12 and quantity 24 give 2 base units and a factor of -12. With no
            // divisor and multiplier 6, quantity 2 gives 12.
            if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (barkodbirimno == 1)
                {
                    if (Mainfrm.m.br_birim2bolen > 0)
                    {
                        miktar_gercek = miktar/Mainfrm.m.br_birim2bolen;
                        gorunenbirimcarpan = 0 - Mainfrm.m.br_birim2bolen;
                    }
                    else
                    {
                        miktar_gercek = miktar*Mainfrm.m.br_birim2carpan;
                        gorunenbirimcarpan = Mainfrm.m.br_birim2carpan;
                    }
                    gorunenbirim = Mainfrm.m.br_birim2;
                }
                if (barkodbirimno == 2)
                {
                    if (Mainfrm.m.br_birim3bolen > 0)
                    {
                        miktar_gercek = miktar_gercek/Mainfrm.m.br_birim3bolen;
                        gorunenbirimcarpan = 0 - Mainfrm.m.br_birim3bolen;
                    }
                    else
                    {
                        miktar_gercek = miktar_gercek*Mainfrm.m.br_birim3carpan;
                        gorunenbirimcarpan = Mainfrm.m.br_birim3carpan;
                    }
                    gorunenbirim = Mainfrm.m.br_birim3;
                }
                if (barkodbirimno == 3)
                {
                    if (Mainfrm.m.br_birim4bolen > 0)
                    {
                        miktar_gercek = miktar_gercek/Mainfrm.m.br_birim4bolen;
                        gorunenbirimcarpan = 0 - Mainfrm.m.br_birim4bolen;
                    }
                    else
                    {
                        miktar_gercek = miktar_gercek*Mainfrm.m.br_birim4carpan;
                        gorunenbirimcarpan = Mainfrm.m.br_birim4carpan;
                    }
                    gorunenbirim = Mainfrm.m.br_birim4;
                }
            }

            tutar = miktar_gercek * fiyat;

            // Both the quantity and the package multiplier are scaled by the barcode multiplier:
            // multiplier 3 with a converted quantity of 2 removes 6. The line is matched by the
            // stock's base unit name and the packaging name.
            kalemikaydetazalt(sid, miktar_gercek * carpan, ambalajmiktar * carpan, ambalajbirim, stokbirim);
            // This path alone turns delete mode off and restores the barcode box colour. The
            // earlier returns leave both as they were.
            silmemodu = false;
            btext.BackColor = orjinalrenk;
            return "Kaydedildi";
        }
        /// <summary>
        /// Removes mik units and ambalajmiktar packages from the first line in
        /// Mainfrm.m.faturagecici whose STOKID, KOLIKASABIRIM and BIRIM all match. It shows a
        /// message and returns false when no line matches or the line holds less than mik.
        /// </summary>
        bool kalemikaydetazalt(int stokid, double mik, double ambalajmiktar, string ambalajbirim, string birim)
        {
            int bulunansatir = -1;
            int satir = 0;
            while (satir < Mainfrm.m.faturagecici.Rows.Count)
            {
                if ((CYREVAN.lib.LTMFieldN(Mainfrm.m.faturagecici.Rows[satir],"STOKID")== stokid) && (CYREVAN.lib.LTMFieldA(Mainfrm.m.faturagecici.Rows[satir],"KOLIKASABIRIM") == ambalajbirim) && (CYREVAN.lib.LTMFieldA(Mainfrm.m.faturagecici.Rows[satir],"BIRIM") == birim))
                {
                    bulunansatir = satir;
                    break;
                }
                satir++;
            }
            if (bulunansatir == -1)
            {
                FENLATIA.lib.LTM_mesaj(lang.LANG("Ürün Evrakta Bulunamadı. (Birim veya Ambalaj Birim değerleri karşılanmıyor olabilir)"));
                return false;
            }
            else
            {
                // Example: a line with MIKTAR 10 keeps 6 after removing 4 and is deleted after
                // removing 10. Removing 11 is refused and changes nothing.
                double bakiyemiktar = CYREVAN.lib.LTMFieldF(Mainfrm.m.faturagecici.Rows[bulunansatir],"MIKTAR");
                double bakiyeambalaj =  CYREVAN.lib.LTMFieldF(Mainfrm.m.faturagecici.Rows[bulunansatir],"KOLIKASA");
                
                double yenimikbakiye = bakiyemiktar - mik;
                double yeniambalajbakiye = bakiyeambalaj - ambalajmiktar;
                
                if (yenimikbakiye < 0)
                {
                    FENLATIA.lib.LTM_mesaj(lang.LANG("Evrakta Belirtilen Miktar Kadar Ürün Yok. Silme İptal Edildi"));
                    return false;
                }
                // Only a remainder of exactly zero deletes the line; the stock list then gets the
                // quantity back with -mik for document types 1, 2 and 11 and with mik for all
                // other types, as kalemisil does.
                if (yenimikbakiye == 0)
                {
                    faturagecici_sil(CYREVAN.lib.LTMFieldN(Mainfrm.m.faturagecici.Rows[bulunansatir],"ID"));
                    if ((evraktipi == 1) || (evraktipi == 2) || (evraktipi == 11))
                    {
                        miktaridatasettedegistir(stokid, mik*-1);
                    }
                    else
                    {
                        miktaridatasettedegistir(stokid, mik);
                    }
                    return true;
                }
                // A positive remainder keeps the line and rewrites it in place with its stored
                // FIYAT. No stock-list adjustment happens on this path.
                if (yenimikbakiye > 0)
                {
                    int kayitid = CYREVAN.lib.LTMFieldN(Mainfrm.m.faturagecici.Rows[bulunansatir],"ID");
                    double fiyat = CYREVAN.lib.LTMFieldF(Mainfrm.m.faturagecici.Rows[bulunansatir],"FIYAT");
                    stokunbakiyesinigetir(CYREVAN.lib.LTMFieldN(Mainfrm.m.faturagecici.Rows[bulunansatir],"STOKID"));

                    // The display unit is reset to empty with factor 1, and nothing in this method
                    // sets it again before the rewrite.
                    Mainfrm.m.br_gorunenbirim = "";
                    Mainfrm.m.br_gorunenbirimcarpan = 1;
                    if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR)
                    {
                        // The line's stock definition is read again from stoktanim, so the br_*
                        // fields no longer depend on which item loaded them last.
                        DataTable tb = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + CYREVAN.lib.LTMFieldN(Mainfrm.m.faturagecici.Rows[bulunansatir],"STOKID").ToString());
                        DataRow rw = tb.Rows[0];

                        Mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(rw,"BIRIM");
                        Mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(rw,"BIRIM2KULLANILIYOR");
                        Mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(rw,"BIRIM2");
                        Mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(rw,"BIRIM2CARPAN");
                        Mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(rw,"BIRIM2BOLEN");
                        Mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(rw,"BIRIM3KULLANILIYOR");
                        Mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(rw,"BIRIM3");
                        Mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(rw,"BIRIM3CARPAN");
                        Mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(rw,"BIRIM3BOLEN");
                        Mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(rw,"BIRIM4KULLANILIYOR");
                        Mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(rw,"BIRIM4");
                        Mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(rw,"BIRIM4CARPAN");
                        Mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(rw,"BIRIM4BOLEN");

                        // br_secilibirim becomes 1, 2 or 3 when the line's BIRIM2 text equals the
                        // name of unit 2, 3 or 4. The checks run in that order, so when names
                        // repeat the later unit wins, and no match leaves 0.
                        Mainfrm.m.br_secilibirim = 0;
                        Mainfrm.m.br_carpan = 0;
                        Mainfrm.m.br_bolen = 0;

                        if (CYREVAN.lib.LTMFieldA(Mainfrm.m.faturagecici.Rows[bulunansatir],"BIRIM2") == Mainfrm.m.br_birim2) Mainfrm.m.br_secilibirim = 1;
                        if (CYREVAN.lib.LTMFieldA(Mainfrm.m.faturagecici.Rows[bulunansatir],"BIRIM2") == Mainfrm.m.br_birim3) Mainfrm.m.br_secilibirim = 2;
                        if (CYREVAN.lib.LTMFieldA(Mainfrm.m.faturagecici.Rows[bulunansatir],"BIRIM2") == Mainfrm.m.br_birim4) Mainfrm.m.br_secilibirim = 3;
                    }

                    double miktar_degisti = yenimikbakiye;
                    if (miktar_degisti > -1)
                    {
                        // The line gets the remaining quantity, and its package count gets the
                        // remaining packages together with the packaging name passed in.
                        miktarfiyatduzelt(kayitid, miktar_degisti, fiyat, Mainfrm.m.br_gorunenbirim, Mainfrm.m.br_gorunenbirimcarpan);
                        miktarambalajduzelt(kayitid, yeniambalajbakiye, ambalajbirim);
                    }
                    return true;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the first row of dt with the same stock, displayed unit (BIRIM2), campaign and
        /// packaging unit, or null if there is none. In return mode, rows with positive MIKTAR are
        /// skipped; otherwise rows with negative MIKTAR are skipped. So return and sale lines of
        /// one item stay apart, while a row with MIKTAR 0 can match in either mode.
        /// </summary>
        DataRow urundahaoncekaydedilmismi(int stokid, string birim, int kampanyaid, string kolikasabirim)
        {
            DataRow rw = null;
            for (int raw = 0;raw < dt.Rows.Count;raw++)
            {
                if (CYREVAN.lib.LTMFieldN(dt.Rows[raw],"STOKID") != stokid) continue;
                if (CYREVAN.lib.LTMFieldA(dt.Rows[raw],"BIRIM2") != birim) continue;
                if (CYREVAN.lib.LTMFieldN(dt.Rows[raw],"KAMPANYAID") != kampanyaid) continue;
                if (CYREVAN.lib.LTMFieldA(dt.Rows[raw],"KOLIKASABIRIM") != kolikasabirim) continue;

                if (iademod)
                    if (CYREVAN.lib.LTMFieldF(dt.Rows[raw],"MIKTAR") > 0) continue;

                if (!iademod)
                    if (CYREVAN.lib.LTMFieldF(dt.Rows[raw],"MIKTAR") < 0) continue;
                
                rw = dt.Rows[raw];
                break;
            }
            return rw;
        }
        
        /// <summary>
        /// Subtracts miktar, rounded to 3 decimals, from the MIKTAR of the stock list row whose ID
        /// is stokid; a negative miktar adds stock. It returns true and changes nothing when
        /// BARKODONYUKLEMEMOD is not 0 or when no row has that ID.
        /// </summary>
        bool miktaridatasettedegistir(int stokid, double miktar)
        {
            if (Mainfrm.BARKODONYUKLEMEMOD != 0) return true;
            
            int raw;
            bool sonuc = true;
            double eskimiktar = 0;
            double gercekmiktar;
            double yenimiktar;

            double eksisatilabilir = 0;
            
            miktar = Mainfrm.bizimround(miktar,3);
            
            for (raw=0;raw < stoksecfrm.dt.Rows.Count;raw++)
            {
                if (Convert.ToInt32(stoksecfrm.dt.Rows[raw]["ID"]) == stokid)
                {
                    eskimiktar = Mainfrm.bizimround(Convert.ToDouble(stoksecfrm.dt.Rows[raw]["MIKTAR"]),3);
                    gercekmiktar = eskimiktar - miktar;

                    // The lowest allowed balance is 0, or -1 when EKSIMIKTARCALISMASEKLI is 1. A
                    // result below it leaves the row unchanged and returns false. Example: balance
                    // 5 minus 6 gives -1, which mode 1 accepts and other modes refuse.
                    eksisatilabilir = 0;
                    if (Mainfrm.EKSIMIKTARCALISMASEKLI == 1)
                        eksisatilabilir = -1;
                    
                    if (gercekmiktar < eksisatilabilir)
                    {
                        sonuc = false;
                    }
                    else
                    {
                        yenimiktar = Convert.ToDouble(Convert.ToDecimal(Mainfrm.bizimround(gercekmiktar,3)));
                        stoksecfrm.dt.Rows[raw]["MIKTAR"] = yenimiktar;
                        sonuc = true;
                    }
                    break;
                }
            }
            return sonuc;
        }
		/// <summary>
		/// Adds a scanned quantity to the document. In return mode, miktar and tutar are negated
		/// first. The stock list is then adjusted by document type, and the quantity opens a new
		/// line or is added to a matching one. Each call that gets past the stock check ends by
		/// logging the scan, updating the last-scan label and refreshing the grid.
		/// </summary>
		private void kalemikaydet(int stokid, string stokisim, string birim, double miktar, 
            double fiyat, double tutar, int kdvyuzde, double ki1, double ki2, double ki3,
            int kolikasa, string kolikasabirim, double mevcutbakiye, double mevcutbakiyeambalaj,
            bool ayrik, double gorunenbirimcarpan, string gorunenbirim, int kampanyaid,
            string fiyatkodu,string iskonto1kodu, string iskonto2kodu, string iskonto3kodu)
		{
            DataRow rw;
            if (iademod)
            {
                miktar = miktar * -1;
                tutar = tutar * -1;
            }
            

            // Types 1, 2 and 11 take the quantity out of the stock list. If that is refused, the
            // call stops with a message unless EKSISATABILIR is set, in which case the item is
            // still added and the list is left unchanged. Types 3 and 4 put the quantity back and
            // ignore the result. In return mode miktar is already negative here, so both
            // directions flip.
            if ((evraktipi == 1) || (evraktipi == 2) || (evraktipi == 11))
            {
                bool sonuc = miktaridatasettedegistir(stokid, miktar);
                if (!sonuc)
                {
                    if (!Mainfrm.EKSISATABILIR)
                    {
                        FENLATIA.lib.LTM_mesaj(lang.LANG("Yetersiz Stok Bakiyesi"));
                        return;
                    }
                }
            }
            if ((evraktipi == 3) || (evraktipi == 4))
            {
                miktaridatasettedegistir(stokid, miktar * -1);
            }
            
            double gerekgorunenbirimcarpan;
            double gerekfiyat;
            int id;
                // ayrik forces a separate line. Otherwise an existing line with the same stock,
                // displayed unit, campaign, packaging unit and sign is reused.
                if (!ayrik)
                    rw=urundahaoncekaydedilmismi(stokid,gorunenbirim,kampanyaid,kolikasabirim);
                else
                    rw = null;
                if (rw == null)
                {
                    // A negative factor holds a divisor, as silbarkod stores it: the displayed
                    // quantity is miktar times the divisor, and the displayed price is fiyat
                    // divided by it. Example: factor -12 with 2 units at 120 gives 24 at 10. A
                    // positive factor works the other way: factor 6 with 12 units at 5 gives 2 at
                    // 30.
                    if (gorunenbirimcarpan < 0)
                    {
                        gerekgorunenbirimcarpan = miktar * (gorunenbirimcarpan*-1);
                        gerekfiyat = fiyat / (gorunenbirimcarpan*-1);
                    }
                    else
                    {
                        gerekgorunenbirimcarpan = miktar / gorunenbirimcarpan;
                        gerekfiyat = fiyat * gorunenbirimcarpan;
                    }
                    
                    // New lines take their id from sonfaturageciciidgetir. The "(İ) " prefix added
                    // in return mode also reaches barkoddetayekle and the last-scan label below.
                    id = sonfaturageciciidgetir();
                    if (iademod)
                        stokisim = "(İ) " + stokisim;
                    faturagecici_ekle(id, stokid, stokisim, miktar, fiyat, tutar, birim, kdvyuzde, ki1, ki2, ki3, kolikasa, kolikasabirim, gorunenbirim, gerekgorunenbirimcarpan, gerekfiyat, kampanyaid);
                    // Campaigns are checked only outside return mode.
                    if (!iademod)
                        kampanyalaribulgetir(id,stokid,miktar);
                }
                else
                {
                    double geciciMiktar;
                    double enson_fiyat;
                    double enson_tutar;
                    double enson_iskonto1;
                    double enson_iskonto2;
                    double enson_iskonto3;
                    int enson_koliKasa;
                    
                    // A merged line keeps its stored price and discounts, rounded to 2 and 1
                    // decimals; the fiyat, tutar and discounts passed in are not used here. The
                    // quantity is summed to 3 decimals and the total recomputed. Example: stored 3
                    // at 4.50 plus 2 gives 5 and a total of 22.50.
                    geciciMiktar = Mainfrm.bizimround(miktar + Convert.ToDouble(rw["MIKTAR"]),3);
                    enson_fiyat = Mainfrm.bizimround(Convert.ToDouble(rw["FIYAT"]),2);
                    enson_tutar = Mainfrm.bizimround(geciciMiktar * enson_fiyat,2);
                    enson_iskonto1 = Mainfrm.bizimround(Convert.ToDouble(rw["ISKONTO1"]),1);
                    enson_iskonto2 = Mainfrm.bizimround(Convert.ToDouble(rw["ISKONTO2"]),1);
                    enson_iskonto3 = Mainfrm.bizimround(Convert.ToDouble(rw["ISKONTO3"]),1);
                    // Package counts are added as integers.
                    enson_koliKasa = Convert.ToInt32(rw["KOLIKASA"]) + kolikasa;
                    id = Convert.ToInt32(rw["ID"]);
                    
                    if (gorunenbirimcarpan < 0)
                    {
                        gerekgorunenbirimcarpan = geciciMiktar * (gorunenbirimcarpan*-1);
                        gerekfiyat = enson_fiyat / (gorunenbirimcarpan*-1);
                    }
                    else
                    {
                        gerekgorunenbirimcarpan = geciciMiktar / gorunenbirimcarpan;
                        gerekfiyat = enson_fiyat * gorunenbirimcarpan;
                    }
                    
                    faturagecici_duzelt(id, geciciMiktar, enson_fiyat, enson_tutar, enson_iskonto1, enson_iskonto2, enson_iskonto3, enson_koliKasa, kolikasabirim, gorunenbirim, gerekgorunenbirimcarpan, gerekfiyat, kampanyaid);
                    // Campaign matching sees the merged quantity, not only the scanned part.
                    if (!iademod)
                        kampanyalaribulgetir(id,stokid,geciciMiktar);
                }
			// The detail log and the label receive only this call's signed quantity, not the
			// merged total.
			barkoddetayekle(stokid,stokisim,birim,miktar);
            sonbarkod.Text = stokisim + " (" + Convert.ToString(miktar) + " " + birim + ")";
            
            Gridi_Ac();
            
            return;
		}
        /// <summary>
        /// Offers the campaigns that apply to stock sid at quantity mik and applies the one the
        /// user picks to line kayitid. It does nothing when KAMPANYACALISMASEKLI is 0, when the
        /// query returns null or no rows, or when no campaign is picked.
        /// </summary>
        void kampanyalaribulgetir(int kayitid,int sid,double mik)
        {
            if (Mainfrm.KAMPANYACALISMASEKLI == 0) return;
            
            int satir;
            DataTable dttrkmpanyakalem;
            
            //Kampanya Malfazlasi
            CYREVAN.lib.LTM_kodsifirla();
            // Selects campaign items of type 1 or 3 for this stock whose MIKTAR threshold is at
            // most mik. mik is written into the text through Mainfrm.ConvertToDoubleString with 3
            // decimals.
            CYREVAN.lib.LTM_kodekle("SELECT k.ID as ID,kk.ID as KKID,");
            CYREVAN.lib.LTM_kodekle("k.ISIM,k.ACIKLAMA,kk.TIP,");
            CYREVAN.lib.LTM_kodekle("kk.MIKTAR,kk.FIYAT,kk.ISKONTO1,kk.ISKONTO2,kk.ISKONTO3 from kampanya k,kampanyakalem kk");
            CYREVAN.lib.LTM_kodekle("where kk.KAMPANYAID=k.ID");
            CYREVAN.lib.LTM_kodekle("and kk.STOKID=" + sid.ToString());
            CYREVAN.lib.LTM_kodekle("and ((kk.TIP=1) or (kk.TIP=3))");
            CYREVAN.lib.LTM_kodekle("and (" + Mainfrm.ConvertToDoubleString(mik,3) + ">=kk.MIKTAR)");
            dttrkmpanyakalem = CYREVAN.lib.LTM_sqlsorgugetir();
            if (dttrkmpanyakalem == null) return ;
            if (CYREVAN.lib.LTMRecCount(dttrkmpanyakalem) == 0) return;

            // The three arrays are parallel, with one entry per query row, and feed the selection
            // dialog. A campaign with several matching items therefore appears once per item.
            int[] kampanyano = new int[dttrkmpanyakalem.Rows.Count];
            string[] kampanyaismi = new string[dttrkmpanyakalem.Rows.Count];
            string[] kampanyaaciklama = new string[dttrkmpanyakalem.Rows.Count];
            for (satir=0;satir<dttrkmpanyakalem.Rows.Count;satir++)
            {
                kampanyano[satir] = CYREVAN.lib.LTMFieldN(dttrkmpanyakalem,satir,"ID");
                kampanyaismi[satir] = CYREVAN.lib.LTMFieldA(dttrkmpanyakalem,satir,"ISIM");
                kampanyaaciklama[satir] = CYREVAN.lib.LTMFieldA(dttrkmpanyakalem,satir,"ACIKLAMA");
            }
            
            // Only a result above 0 counts as a choice. kkid then holds the index of that
            // campaign's first row. kampatip maps item type 1 to 0 and type 3 to 1.
            int kampaid = FENLATIA.lib.LTM_idsec(kampanyano, kampanyaismi, kampanyaaciklama, -1, lang.LANG("Ürünle ilgili kampanya seçenekleri belirlenmiştir"));
            
            int kampatip = -1;
            int kkid = -1;
            if (kampaid > 0)
            {
                for (satir=0;satir<dttrkmpanyakalem.Rows.Count;satir++)
                {
                    if (CYREVAN.lib.LTMFieldN(dttrkmpanyakalem,satir,"ID") == kampaid)
                    {
                        kkid = satir;
                        if (CYREVAN.lib.LTMFieldN(dttrkmpanyakalem,satir,"TIP") == 1) kampatip = 0;
                        if (CYREVAN.lib.LTMFieldN(dttrkmpanyakalem,satir,"TIP") == 3) kampatip = 1;
                        break;
                    }
                }
            }
            
            
            //Malfazlasi kampanyasi uygula
            if (kampatip == 0)
            {
                // The line is looked up in dt by ID; if it is missing, nothing is applied.
                int temmikwr = -1; //Evraktaki ürünü cekmek için
                for (satir=0;satir<CYREVAN.lib.LTMRecCount(dt);satir++)
                {
                    if (CYREVAN.lib.LTMFieldN(dt,satir,"ID") == kayitid)
                    {
                        temmikwr = satir;
                        break;
                    }
                }
                if (temmikwr == -1) return;
                
                double gmik = CYREVAN.lib.LTMFieldF(dt,temmikwr,"MIKTAR");
                double gmkm = CYREVAN.lib.LTMFieldF(dttrkmpanyakalem,kkid,"MIKTAR");

                // The count applied is the whole number of times the threshold fits into the line
                // quantity: 25 with threshold 10 gives 2. A threshold of 0 or less skips this
                // step.
                if (gmkm > 0)
                {
                    double adet = Math.Floor(gmik/gmkm);
                    malfazlasikampanyasiuygula(kayitid,kampaid,adet);
                }
            }
            
            //Sabit Fiyatlı İskontolu ürün
            if (kampatip == 1)
            {
               // The fixed price is passed as read, and the three discounts are converted to
               // integers with Convert.ToInt32.
               sabitfiyatiskontokampanyasiniuygula(kayitid,kampaid,
               Convert.ToDouble(dttrkmpanyakalem.Rows[kkid]["FIYAT"]),
               Convert.ToInt32(dttrkmpanyakalem.Rows[kkid]["ISKONTO1"]),
               Convert.ToInt32(dttrkmpanyakalem.Rows[kkid]["ISKONTO2"]),
               Convert.ToInt32(dttrkmpanyakalem.Rows[kkid]["ISKONTO3"]));
            }
        }
	}
}
