/*
 * Turns entries in the invoice form's input box into changes to the shared line table
 * Mainfrm.m.faturagecici. Enter in btext goes through a fixed order of checks: the control codes
 * 9, 8 and 7 switch delete mode or return mode, delete mode removes one entry via silbarkod, and
 * "PLT" input loads a pallet from the web service and saves one line per pallet row through
 * kalemikaydet. The code "555" offers a detail printout, and any other input goes through
 * coklubarkod, which calls barkod once per contained code. The faturagecici_* helpers find a row
 * by its ID column and overwrite or remove it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using Microsoft.Win32;
using CYREVAN;
using FENLATIA;
using BRAVANIX;
using LorriNo.ledmobilsyncwebservice;
namespace LorriNo
{
	public partial class faturafrm:System.Windows.Forms.Form
	{
        /// <summary>
        /// Finds the first row whose ID equals fgduzelt_id and overwrites its amounts. It also
        /// derives the second-unit quantity and price from gorunenbirimcarpan. If no row matches,
        /// nothing changes and nothing is reported.
        /// </summary>
        private void faturagecici_miktarfiyatduzelt(int fgduzelt_id, double fg_miktar, double fg_fiyat, double fg_tutar,string gorunenbirim,double gorunenbirimcarpan)
        {
            double miktar2 = 0d, fiyat2 = 0d;

            // Both branches keep miktar2 × fiyat2 equal to fg_miktar × fg_fiyat before rounding.
            // With a multiplier of 12, a quantity of 24 and a price of 1.5 give 2 and 18, and 36
            // either way. With -5, a quantity of 3 and a price of 10 give 15 and 2, and 30 either
            // way.
            if (gorunenbirimcarpan>=0d)
            {
                miktar2 = fg_miktar / gorunenbirimcarpan;
                fiyat2 =  fg_fiyat * gorunenbirimcarpan;
            }
            else
            {
                miktar2 =  fg_miktar * Math.Abs(gorunenbirimcarpan);
                fiyat2 = fg_fiyat / Math.Abs(gorunenbirimcarpan);
            }


            // Linear search that stops at the first match, so only the first row with a duplicate
            // ID is edited.
            int kalemindex = -1;
            for (int i = 0; i < Mainfrm.m.faturagecici.Rows.Count; i++)
            {
                if (Convert.ToInt32(Mainfrm.m.faturagecici.Rows[i]["ID"]) == fgduzelt_id)
                {
                    kalemindex = i;
                    break;
                }
            }
            if (kalemindex >= 0)
            {
                // Quantities are stored to 3 decimals, prices to 8 and amounts to 2. fg_tutar is
                // stored as passed and is not recomputed from the rounded quantity and price.
                Mainfrm.m.faturagecici.Rows[kalemindex]["MIKTAR"] = Mainfrm.bizimround(fg_miktar, 3);
                Mainfrm.m.faturagecici.Rows[kalemindex]["FIYAT"] = Mainfrm.bizimround(fg_fiyat, 8);
                Mainfrm.m.faturagecici.Rows[kalemindex]["TUTAR"] = Mainfrm.bizimround(fg_tutar, 2);
                Mainfrm.m.faturagecici.Rows[kalemindex]["MIKTAR2"] = Mainfrm.bizimround(miktar2, 3);
                Mainfrm.m.faturagecici.Rows[kalemindex]["FIYAT2"] = Mainfrm.bizimround(fiyat2, 8);
                // An empty display unit leaves the row's existing BIRIM2 unchanged.
                if(gorunenbirim!="") Mainfrm.m.faturagecici.Rows[kalemindex]["BIRIM2"] = gorunenbirim;
            }
        }
        /// <summary>
        /// Sets the VAT percentage of the row with the given ID; an unknown ID is ignored.
        /// </summary>
        private void faturagecici_kdvduzelt(int fgduzelt_id, double fg_kdvyuzde)
        {
            int kalemindex = -1;
            for (int i = 0; i < Mainfrm.m.faturagecici.Rows.Count; i++)
            {
                if (Convert.ToInt32(Mainfrm.m.faturagecici.Rows[i]["ID"]) == fgduzelt_id)
                {
                    kalemindex = i;
                    break;
                }
            }
            if (kalemindex >= 0)
            {
                // Math.Round(double) rounds halves to even, so 18.5 is stored as 18 and 19.5 as
                // 20.
                Mainfrm.m.faturagecici.Rows[kalemindex]["KDVYUZDE"] = Math.Round(fg_kdvyuzde);
            }
        }
        /// <summary>
        /// Stores the package count, rounded to 2 decimals, and its unit on the row with the given
        /// ID; an unknown ID is ignored.
        /// </summary>
        private void faturagecici_kolikasaduzelt(int fgduzelt_id, double fg_kolikasa,string fg_kolikasabirim)
        {
            int kalemindex = -1;
            for (int i = 0; i < Mainfrm.m.faturagecici.Rows.Count; i++)
            {
                if (Convert.ToInt32(Mainfrm.m.faturagecici.Rows[i]["ID"]) == fgduzelt_id)
                {
                    kalemindex = i;
                    break;
                }
            }
            if (kalemindex >= 0)
            {
                Mainfrm.m.faturagecici.Rows[kalemindex]["KOLIKASA"] = Mainfrm.bizimround(fg_kolikasa, 2);
                Mainfrm.m.faturagecici.Rows[kalemindex]["KOLIKASABIRIM"] = fg_kolikasabirim;
            }
        }
        /// <summary>
        /// Removes the first row with the given ID from the table; if no row matches, nothing
        /// happens.
        /// </summary>
        private void faturagecici_sil(int fgsil_id)
        {
            int kalemindex = -1;
            for (int i = 0; i < Mainfrm.m.faturagecici.Rows.Count; i++)
            {
                if (Convert.ToInt32(Mainfrm.m.faturagecici.Rows[i]["ID"]) == fgsil_id)
                {
                    kalemindex = i;
                    break;
                }
            }
            if (kalemindex >= 0)
            {
                Mainfrm.m.faturagecici.Rows.RemoveAt(kalemindex);
            }
        }
        /// <summary>
        /// Only screen mode 1 changes anything. Offsets are added to the current positions and
        /// sizes, so a second call would move the controls a second time.
        /// </summary>
        private void ekranmodayarla()
        {
            if (Mainfrm.EKRANMOD == 1)
            {
                iptalbuton.Left += Mainfrm.KX;
                iptalbuton.Top += Mainfrm.KY;
                button1.Top += Mainfrm.KY;
                button5.Top += Mainfrm.KY;
                kaydetbuton.Top += Mainfrm.KY;
                silbuton.Top += Mainfrm.KY;
                btext.Width += Mainfrm.KX;
                button4.Left += Mainfrm.KX;
                chunvanlabel.Width += Mainfrm.KX;
                dataGrid1.Width += Mainfrm.KX;
                dataGrid1.Height += Mainfrm.KY;
                // The first grid column widens by a fixed 80 pixels, whatever the value of KX.
                dataGridTextBoxColumn1.Width += 80;

                label2.Left+=Mainfrm.KX;
                toplamlabel.Left+=Mainfrm.KX;
                miktarlabel.Left+=Mainfrm.KX;

                label2.Top += Mainfrm.KY;
                toplamlabel.Top += Mainfrm.KY;
                miktarlabel.Top += Mainfrm.KY;
                sonbarkod.Top += Mainfrm.KY;
            }
        }

		private void faturafrm_Load_1(object sender, System.EventArgs e)
		{
            // Captions are translated only when the current language is not TUR. The loop assumes
            // the grid has at least one table style.
            if (lang.CURRENTLANG!="TUR")
            {
                lang.LANGOBJ(button4);
                lang.LANGOBJ(kaydetbuton);
                lang.LANGOBJ(silbuton);
                lang.LANGOBJ(button1);
                lang.LANGOBJ(label1);
                lang.LANGOBJ(sonbarkod);
                for(int i=0;i<dataGrid1.TableStyles[0].GridColumnStyles.Count;i++)
                {
                    dataGrid1.TableStyles[0].GridColumnStyles[i].HeaderText = lang.LANG(dataGrid1.TableStyles[0].GridColumnStyles[i].HeaderText);
                }
            }
            if (Mainfrm.dmfvar) dmfbuton.Visible = true; else dmfbuton.Visible = false;
            Cursor.Current = Cursors.Default;
            // The cursor is hidden after being reset, so no pointer shows while the form is in
            // use.
            Cursor.Hide();
            if (Mainfrm.PPC)
            {
                Visible = false;
                Visible = true;
            }

            // Focus goes to btext so that entered codes land in the input box.
            btext.Focus();


		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
		
		}
		
		private void labelciz(System.Windows.Forms.PaintEventArgs e,System.Windows.Forms.Label l)
		{
		}
		
		protected void arkaplan_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
		
		protected void arkaplan2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			labelciz(e,miktarlabel);
			labelciz(e,toplamlabel);
			labelciz(e,sonbarkod);
			labelciz(e,label2);
		}
		
		private void sonbarkod_TextChanged(object sender, System.EventArgs e)
		{
		}
		
		private void miktarlabel_TextChanged(object sender, System.EventArgs e)
		{
		}
		
		private void toplamlabel_TextChanged(object sender, System.EventArgs e)
		{
		}
		
		private void chunvanlabel_TextChanged(object sender, System.EventArgs e)
		{
		}
		
		private void faturafrm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}
		
		private void arkaplan_Click(object sender, System.EventArgs e)
		{
		}
		
		private void button42_Click(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Clears and refocuses the input box before calling FENLATIA.lib.LTM_hesapmakinesi, so no
		/// half-typed code is left behind.
		/// </summary>
		private void button42_Click_1(object sender,EventArgs e)
		{
			btext.Text="";
			btext.Focus();
			FENLATIA.lib.LTM_hesapmakinesi();
		}

        /// <summary>
        /// Splits the input using the "A" separator and processes each part with barkod. With one
        /// part, barkod's own result is returned unchanged. With several parts, every part is
        /// processed even after a failure, and the result is either the summary failure text or "".
        /// </summary>
        private string coklubarkod(string barkod)
        {
            int toplambarkodadet = 0;

            // Zero parts, as for an empty input, falls through to an empty result.
            toplambarkodadet = CYREVAN.lib.LTMParamCount(barkod, "A");

            if (toplambarkodadet == 1)
            {
                //Tek Barkod var.
                return this.barkod(CYREVAN.lib.LTMParam(barkod, 1, "A"));
            }
            else if (toplambarkodadet >1)
            {
                bool varbulunamayan = false;
                string tekdonus;
                //Çok Barkodlu işlem
                for (int i = 0; i < toplambarkodadet; i++)
                {
                    // The loop runs from 0, but LTMParam is called with a 1-based index; with two
                    // parts, indexes 1 and 2 are requested.
                    tekdonus= this.barkod(CYREVAN.lib.LTMParam(barkod, i+1, "A"));
                    // A code that is too short or not found marks the batch as partly failed, and
                    // the individual messages are not passed on.
                    if ((tekdonus == "Gecersiz") || (tekdonus == "Barkod bulunamadı")) varbulunamayan = true;
                }

                if (varbulunamayan) return "Bazı Barkodlar Bulunamadı"; //bulunamamıştır.

            }
            else if (toplambarkodadet == 0)
            {
                return "";
            }

            // Reached when every part of a multi-code input succeeded, so the caller shows no
            // message.
            return "";
        }


		/// <summary>
		/// Only Enter is handled. The order of the checks matters: the control codes are tested
		/// before delete mode and "PLT" before normal entry. A code consisting only of 9, 8 or 7
		/// therefore can never be looked up or deleted.
		/// </summary>
		private void btext_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string barkoddonus;
			if (e.KeyChar==Convert.ToChar(13))
			{
                // 9 turns delete mode on and colours the box red, 8 turns it off, and 7 toggles
                // return mode with a green box. Pressing 7 while delete mode is on leaves delete
                // mode active but changes the colour.
                if (btext.Text == "9")
                {
                    silmemodu = true;
                    btext.BackColor = Color.Red;
                    btext.Text = "";
                }
                else if (btext.Text == "8")
                {
                    silmemodu = false;
                    btext.BackColor = this.orjinalrenk;
                    btext.Text = "";
                }
                else if(btext.Text=="7")
                {
                    if(iademod)
                    {
                        iademod=false;
                        btext.BackColor = this.orjinalrenk;
                        btext.Text = "";
                    }
                    else
                    {
                        iademod = true;
                        btext.BackColor = Color.Green;
                        btext.Text = "";
                    }
                }
                else if (silmemodu)
                {
                    // Delete mode lasts for one entry only: it is cleared before silbarkod runs,
                    // whether or not the deletion succeeds.
                    silmemodu = false;
                    btext.BackColor = this.orjinalrenk;
                    barkoddonus = silbarkod(btext.Text);
                    // The message for a code that was not found includes the entered text, which
                    // is still in btext because the box is cleared only afterwards.
                    if (barkoddonus == "Gecersiz")
                    {
                        BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                        FENLATIA.lib.LTM_mesaj(lang.LANG("Barkod Bulunamadı"));
                    }
                    if (barkoddonus == "Barkod bulunamadı")
                    {
                        BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                        FENLATIA.lib.LTM_mesaj(lang.LANG("Barkod Bulunamadı") + " (" + btext.Text + ")");
                    }
                    btext.Text = "";
                    btext.Focus();
                }
                else if (btext.Text.StartsWith("PLT"))
                {
                    // "PLT1+42" becomes "42", which gives pallet 42. Any text that does not parse,
                    // such as input starting "PLT2", leaves paletid at 0, and the box is cleared
                    // without a message.
                    string newIDString = btext.Text.Replace("PLT1", "");
                    newIDString = newIDString.Replace("+", "");
                    int paletid = 0;
                    try
                    {
                        paletid = Convert.ToInt32(newIDString);
                    }
                    catch { }

                    if (paletid == 0)
                    {
                        btext.Text = "";
                        btext.Focus();
                        return;
                    }
                    paletifiseekle(paletid);
                    btext.Text = "";
                    btext.Focus();
                }
				else
				{
                   
                    // "555" is kept out of barcode lookup. The text is cleared in this block, so
                    // the later "555" check can only succeed when the input was exactly 555.
                    if(btext.Text!="555")
                    {
                        // "A" is appended before splitting with the same "A" separator that
                        // coklubarkod uses.
                        barkoddonus = coklubarkod(btext.Text + "A");

                        if (barkoddonus == "Gecersiz") { BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV"); FENLATIA.lib.LTM_mesaj(lang.LANG("Barkod Bulunamadı")); }
                        if (barkoddonus == "Barkod bulunamadı") { BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV"); FENLATIA.lib.LTM_mesaj(lang.LANG("Barkod Bulunamadı") + " (" + this.btext.Text + ")"); }
                        if (barkoddonus == "Bazı Barkodlar Bulunamadı") { BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV"); FENLATIA.lib.LTM_mesaj(lang.LANG("Bazı Barkodlar Bulunamadı") + " (" + this.btext.Text + ")"); }
                        this.btext.Text = "";
                        this.btext.Focus();
                    }
                   
                    if(btext.Text=="555")
                    {
                        // Printing runs only after confirmation and a paper prompt. The print form
                        // is created just for this call and disposed at once.
                        if(FENLATIA.lib.LTM_onay(lang.LANG("Barkodlu giriş detayı yazdırılsın mı?")))
                        {
                            FENLATIA.lib.LTM_mesaj(lang.LANG("Yazıcıya kağıt yerleştirin ve Tamam'a basın"));
                            faturayazdirfrm yazdir = new faturayazdirfrm();
                            yazdir.barkoddetayyazdir();
                            yazdir.Dispose();
                        }
                        btext.Text = "";
                        this.btext.Focus();
                    }
				}
			}
		}

        /// <summary>
        /// Loads a pallet's rows from the web service and saves one invoice line per row. It needs
        /// an activated web-service user. Rows whose stock ID is missing from stoktanim are skipped
        /// silently.
        /// </summary>
        private void paletifiseekle(int paletid)
        {

            if (Mainfrm.WSKULLANICI == "")
            {
                FENLATIA.lib.LTM_mesaj("Çevrimiçi Eşitleme Lisansınız Etkinleştirilmedi");
                return;
            }
            Service1 ws = new Service1();
            ws.Url = Mainfrm.WSURL;
            tTABLERESULT sonuc;
            // The wait indicator is shown before the call, so every early return below closes it
            // first.
            FENLATIA.lib.LTM_bekleme_goster("Palet Bulunuyor");
            try
            {
                // Sends the license number, user, password, device ID, the fixed version string
                // "1.0.0" and the pallet ID. Any exception ends the method with a service-error
                // message.
                sonuc = ws.fn_paletbul(Mainfrm.WSLISANSNO, Mainfrm.WSKULLANICI, Mainfrm.WSPAROLA, BRAVANIX.lib.LTM_ver_cihazID(), "1.0.0", paletid);
            }
            catch
            {
                FENLATIA.lib.LTM_bekleme_kapat();
                FENLATIA.lib.LTM_mesaj("Palet Servis Hatası!");
                return;
            }

            if (sonuc.ERROR)
            {
                FENLATIA.lib.LTM_bekleme_kapat();
                FENLATIA.lib.LTM_mesaj("Servis Hatası\n" + sonuc.ERRORMSG);
                return;
            }
            if (sonuc.DT.Rows.Count == 0)
            {
                FENLATIA.lib.LTM_bekleme_kapat();
                FENLATIA.lib.LTM_mesaj("Palete veya Palet İçeriğine Ulaşılamadı");
                sonuc.DT.Dispose();
                return;
            }

            // Only the first row's CHID is checked. A positive value must match the current
            // account; 0 or a negative value accepts the pallet for any account.
            int paletCHID = Convert.ToInt32(sonuc.DT.Rows[0]["CHID"]);
            if (paletCHID > 0)
            {
                if (Mainfrm.m.chid != paletCHID)
                {
                    FENLATIA.lib.LTM_bekleme_kapat();
                    FENLATIA.lib.LTM_mesaj("Seçilen Palet çalışılan cari hesap için düzenlenmedi");
                    sonuc.DT.Dispose();
                    return;
                }
            }

            for (int i = 0; i < sonuc.DT.Rows.Count; i++)
            {
                // Progress counts from 1, so the second of five rows shows "(2/5)".
                FENLATIA.lib.LTM_bekleme_goster("Palet Ekleniyor", "(" + (i + 1).ToString() + "/" + sonuc.DT.Rows.Count.ToString() + ")");

                Int32 stokid = Convert.ToInt32(sonuc.DT.Rows[i]["STOKID"]);
                double maxmiktar = Convert.ToDouble(sonuc.DT.Rows[i]["MIKTAR"]);
                double ambalajmiktar = Convert.ToDouble(sonuc.DT.Rows[i]["AMBALAJMIKTAR"]);

                string sql = "select STOKISIM,FIYATALIS,BIRIM,FIYAT1,FIYAT2,FIYAT3,FIYAT4,FIYAT5,";
                sql += "KDVYUZDE,KDVYUZDE2,KDVYUZDE3,ISKONTO1,ISKONTO2,ISKONTO3,MIKTAR,KOLIKASA,FSMINFIYAT,AMBALAJBIRIM1 ";
                sql += "from stoktanim where ID=" + stokid.ToString();

                DataTable dt = CYREVAN.lib.LTM_sqlsorgugetir(sql);

                if (dt.Rows.Count == 0) { dt.Dispose(); continue; }

                DataRow dr;
                dr = dt.Rows[0];
                string stokisim = dr["STOKISIM"].ToString();
                string birim = dr["BIRIM"].ToString();
                // The fiyat_getir result is kept only when no later branch overwrites it. That
                // happens when there is no price-list price and fiyatkriter is outside 0 to 6.
                double fiyatalis = Mainfrm.m.fiyat_getir((Int32)stokid);

                // Document types 3, 4, 9 and 10 always use the FIYATALIS column and ignore the
                // price list and fiyatkriter.
                if (evraktipi == 3 || evraktipi == 4 || evraktipi == 9 || evraktipi == 10)
                {
                    fiyatalis = Convert.ToDouble(dr["FIYATALIS"]);
                }
                else
                {
                    // A value of -1 means no price-list price. In that case fiyatkriter selects
                    // FIYAT1 to FIYAT5 for 0 to 4, zero for 5, or FIYATALIS for 6.
                    if (Mainfrm.m.fiyatliste_alinanfiyat == -1)
                    {
                        if (Mainfrm.m.fiyatkriter == 0) fiyatalis = Convert.ToDouble(dr["FIYAT1"]);
                        if (Mainfrm.m.fiyatkriter == 1) fiyatalis = Convert.ToDouble(dr["FIYAT2"]);
                        if (Mainfrm.m.fiyatkriter == 2) fiyatalis = Convert.ToDouble(dr["FIYAT3"]);
                        if (Mainfrm.m.fiyatkriter == 3) fiyatalis = Convert.ToDouble(dr["FIYAT4"]);
                        if (Mainfrm.m.fiyatkriter == 4) fiyatalis = Convert.ToDouble(dr["FIYAT5"]);
                        if (Mainfrm.m.fiyatkriter == 5) fiyatalis = 0;
                        if (Mainfrm.m.fiyatkriter == 6) fiyatalis = Convert.ToDouble(dr["FIYATALIS"]);
                    }
                    else
                        fiyatalis = Mainfrm.m.fiyatliste_alinanfiyat;
                }

                // KDVYUZDE is the default. kdvkriter 1 picks KDVYUZDE2, 2 picks KDVYUZDE3 and 3
                // gives 0.
                Int32 iskonto = CYREVAN.lib.LTMFieldN(dr, "KDVYUZDE");

                if (Mainfrm.m.kdvkriter == 1) iskonto = CYREVAN.lib.LTMFieldN(dr, "KDVYUZDE2");
                if (Mainfrm.m.kdvkriter == 2) iskonto = CYREVAN.lib.LTMFieldN(dr, "KDVYUZDE3");
                if (Mainfrm.m.kdvkriter == 3) iskonto = 0;


                // Mainfrm.m.alinankalemiskonto1 to 3 are read right after this call and its return
                // value is not used, so it must stay before those reads.
                Mainfrm.m.iskonto_getir2(CYREVAN.lib.LTMFieldF(dr, "ISKONTO1"), CYREVAN.lib.LTMFieldF(dr, "ISKONTO2"), CYREVAN.lib.LTMFieldF(dr, "ISKONTO3"));

                // kolikasa comes from the stock definition's MIKTAR column, not from the pallet
                // quantity, and kolikasa2 comes from KOLIKASA.
                double kolikasa = Convert.ToDouble(dr["MIKTAR"]);
                double kolikasa2 = Convert.ToDouble(dr["KOLIKASA"]);
                double alinankalemiskonto1, alinankalemiskonto2, alinankalemiskonto3;

                alinankalemiskonto1 = Mainfrm.m.alinankalemiskonto1;
                alinankalemiskonto2 = Mainfrm.m.alinankalemiskonto2;
                alinankalemiskonto3 = Mainfrm.m.alinankalemiskonto3;

                // Each of the three discounts is chosen on its own: a price-list discount replaces
                // the shared value unless it is -1.
                if (Mainfrm.m.fiyatliste_alinaniskonto1 == -1)
                    alinankalemiskonto1 = Mainfrm.m.alinankalemiskonto1;
                else
                    alinankalemiskonto1 = Mainfrm.m.fiyatliste_alinaniskonto1;
                if (Mainfrm.m.fiyatliste_alinaniskonto2 == -1)
                    alinankalemiskonto2 = Mainfrm.m.alinankalemiskonto2;
                else
                    alinankalemiskonto2 = Mainfrm.m.fiyatliste_alinaniskonto2;

                if (Mainfrm.m.fiyatliste_alinaniskonto3 == -1)
                    alinankalemiskonto3 = Mainfrm.m.alinankalemiskonto3;
                else
                    alinankalemiskonto3 = Mainfrm.m.fiyatliste_alinaniskonto3;

                // In method 1 the discounts are folded into the price, using the pallet quantity.
                // Then each discount whose ISKONTOFIYATYANSITMA3/4/5 flag is set is zeroed before
                // the line is saved.
                if (Mainfrm.ISKONTOFIYATYANSITMA_YONTEM == 1)
                {
                    fiyatalis = faturayazdirfrm.fiyatiskontoyansit(fiyatalis, 0, 0, alinankalemiskonto1, alinankalemiskonto2, alinankalemiskonto3, maxmiktar);
                    if (Mainfrm.ISKONTOFIYATYANSITMA3) alinankalemiskonto1 = 0;
                    if (Mainfrm.ISKONTOFIYATYANSITMA4) alinankalemiskonto2 = 0;
                    if (Mainfrm.ISKONTOFIYATYANSITMA5) alinankalemiskonto3 = 0;
                }

                // The minimum-price floor runs after any discount folding, so it compares the
                // final unit price. A price of 8 with an FSMINFIYAT of 10 becomes 10.
                if (Mainfrm.MINFIYATAYAR==2 || Mainfrm.MINFIYATAYAR==3)
                {
                    if (Mainfrm.FIYATLIMITONTANIMLIFIYATLAR == 1)
                    {
                        double minfiyatv = 0d;
                        minfiyatv = CYREVAN.lib.LTMFieldF(dr, "FSMINFIYAT");
                        if (fiyatalis < minfiyatv)
                        {
                            fiyatalis = minfiyatv;
                        }
                    }
                }

                double tutar;
                // The amount uses the pallet quantity and the final price without rounding; 12 ×
                // 10 gives 120.
                tutar = maxmiktar * fiyatalis;

                // The second unit is the stock's base unit with multiplier 1, so pallet lines show
                // the same unit twice.
                double maxmiktar2 = 1;

                string birim2 = dr["BIRIM"].ToString();
                string ambalajbirim = dr["AMBALAJBIRIM1"].ToString();
                // The package quantity becomes a whole number with half-to-even rounding, so 2.5
                // becomes 2 and 3.5 becomes 4.
                int ambalajadet = Convert.ToInt32((Math.Round(ambalajmiktar, 0)).ToString());

                kalemikaydet(
                                    stokid,
                                    stokisim,
                                    birim,
                                    maxmiktar,
                                    fiyatalis,
                                    tutar,
                                    iskonto,
                                    alinankalemiskonto1,
                                    alinankalemiskonto2,
                                    alinankalemiskonto3,
                                    ambalajadet,
                                    ambalajbirim,
                                    kolikasa,
                                    kolikasa2,
                                    false,
                                    maxmiktar2,
                                    birim2,
                                    0,
                                    "",
                                    "",
                                    "",
                                    ""
                            );
            }
            FENLATIA.lib.LTM_bekleme_kapat();
        }

		private void button2_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// btncarpi shows only for 1 to 3 characters that parse to a positive integer. "12" shows
		/// it, while "0", "-5", "ab" and "1234" hide it. btnbarkod shows for any non-empty text.
		/// </summary>
		private void btext_TextChanged(object sender, EventArgs e)
		{
			if(btext.Text!="" && btext.Text.Length<4)
			{
				int value=0;
				try
				{
					value=Convert.ToInt32(btext.Text);
				}
				catch(Exception){
					value=0;
				}
				if(value>0)
					btncarpi.Visible=true;
				else
					btncarpi.Visible=false;
			}
			else
			{
				btncarpi.Visible=false;
			}

			if(btext.Text!="")
				btnbarkod.Visible=true;
			else
				btnbarkod.Visible=false;
		}

		/// <summary>
		/// The caret moves to the end so that typing continues after the appended "*".
		/// </summary>
		private void btncarpi_Click(object sender, EventArgs e)
		{
			btext.Text+="*";
			btext.Focus();
			btext.SelectionStart=btext.Text.Length;
		}

        /// <summary>
        /// Mirrors the Enter path in btext_KeyPress but has no checks for 9, 8, 7, "PLT" or "555".
        /// Those inputs go straight to coklubarkod, or to silbarkod in delete mode.
        /// </summary>
        private void btnbarkod_Click(object sender, EventArgs e)
        {
            string barkoddonus;
            if (silmemodu)
            {
                silmemodu = false;
                btext.BackColor = this.orjinalrenk;
                barkoddonus = silbarkod(btext.Text);
                if (barkoddonus == "Gecersiz")
                {
                    BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                    FENLATIA.lib.LTM_mesaj(lang.LANG("Barkod Bulunamadı"));
                }
                if (barkoddonus == "Barkod bulunamadı")
                {
                    BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                    FENLATIA.lib.LTM_mesaj(lang.LANG("Barkod Bulunamadı") + " (" + btext.Text + ")");
                }
                btext.Text = "";
                btext.Focus();
            }
            else
            {
                

                barkoddonus = coklubarkod(btext.Text + "A");

                if (barkoddonus == "Gecersiz") { BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV"); FENLATIA.lib.LTM_mesaj(lang.LANG("Barkod Bulunamadı")); }
                if (barkoddonus == "Barkod bulunamadı") { BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV"); FENLATIA.lib.LTM_mesaj(lang.LANG("Barkod Bulunamadı") + " (" + this.btext.Text + ")"); }
                if (barkoddonus == "Bazı Barkodlar Bulunamadı") { BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV"); FENLATIA.lib.LTM_mesaj(lang.LANG("Bazı Barkodlar Bulunamadı") + " (" + this.btext.Text + ")"); }
                this.btext.Text = "";
                this.btext.Focus();
            }
        }

        

      


	}
}
