/*
 * Adds campaign-based free or discounted goods to the invoice, and feeds the barcode text box from
 * the clipboard or a barcode reader. The button handler finds the campaigns that match the current
 * customer and passes them, with the current lines, to mfkampanyafrm. If the user confirms there,
 * earlier campaign rows are removed from Mainfrm.m.faturagecici and each chosen item goes through
 * dmf_listeyeekle, which prices it and records it through kalemikaydet. Pricing, discount and tax
 * choices all come from shared settings on Mainfrm.m and static Mainfrm flags rather than from
 * this form.
 */
namespace LorriNo
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class faturafrm : Form
    {
        /// <summary>
        /// Static, so one value is shared by every faturafrm instance and survives after any single
        /// form closes.
        /// </summary>
        public static bool EVRAKYAZDIRILDI = false;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; a null argument becomes an empty string via Convert.ToString.
        /// </summary>
        private static string sql_metin(object deger)
        {
            return Convert.ToString(deger).Replace("'", "''");
        }

        /// <summary>
        /// Builds the campaign query, copies the current lines from dt into a three-column table,
        /// and lets mfkampanyafrm choose the items to add.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            DataTable _kalemler = new DataTable();

            CYREVAN.lib.LTM_kodsifirla();
            CYREVAN.lib.LTM_kodekle("SELECT k.ID,k.KOSULNO,k.STOKID,");
            CYREVAN.lib.LTM_kodekle("st.STOKISIM,k.MIKTAR,k.TIP,k.KAMPANYAID");
            CYREVAN.lib.LTM_kodekle("from kampanya kt,kampanyakalem k LEFT OUTER JOIN stoktanim st");
            CYREVAN.lib.LTM_kodekle("on (k.STOKID=st.ID)");
            // Only campaign rows of type 8 or 9 are offered.
            CYREVAN.lib.LTM_kodekle("where ((TIP=8) or (TIP=9))");
            CYREVAN.lib.LTM_kodekle("and kt.ID=k.KAMPANYAID");
            // Each of the five special-code conditions passes when the campaign does not require
            // that code (VAR=0) or when its code equals the current customer's code, so a campaign
            // needing only code 2 ignores codes 1 and 3 to 5.
            CYREVAN.lib.LTM_kodekle("and (((kt.CHOZELKOD1VAR=1) and (kt.CHOZELKOD1='" + sql_metin(Mainfrm.m.chtanim_ozelkod1) + "')) or (kt.CHOZELKOD1VAR=0))");
            CYREVAN.lib.LTM_kodekle("and (((kt.CHOZELKOD2VAR=1) and (kt.CHOZELKOD2='" + sql_metin(Mainfrm.m.chtanim_ozelkod2) + "')) or (kt.CHOZELKOD2VAR=0))");
            CYREVAN.lib.LTM_kodekle("and (((kt.CHOZELKOD3VAR=1) and (kt.CHOZELKOD3='" + sql_metin(Mainfrm.m.chtanim_ozelkod3) + "')) or (kt.CHOZELKOD3VAR=0))");
            CYREVAN.lib.LTM_kodekle("and (((kt.CHOZELKOD4VAR=1) and (kt.CHOZELKOD4='" + sql_metin(Mainfrm.m.chtanim_ozelkod4) + "')) or (kt.CHOZELKOD4VAR=0))");
            CYREVAN.lib.LTM_kodekle("and (((kt.CHOZELKOD5VAR=1) and (kt.CHOZELKOD5='" + sql_metin(Mainfrm.m.chtanim_ozelkod5) + "')) or (kt.CHOZELKOD5VAR=0))");
            DataTable _kampanyasorgula = CYREVAN.lib.LTM_sqlsorgugetir();

            _kalemler.Columns.Add("STOKID");
            _kalemler.Columns.Add("MIKTAR");
            _kalemler.Columns.Add("KAMPANYAID");

            // Every dt row must have convertible STOKID, MIKTAR and KAMPANYAID values, because
            // Convert throws on values it cannot convert.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                _kalemler.Rows.Add(Convert.ToInt32(dt.Rows[i]["STOKID"]), Convert.ToDouble(dt.Rows[i]["MIKTAR"]), Convert.ToInt32(dt.Rows[i]["KAMPANYAID"]));
            }

            mfkampanyafrm mf = new mfkampanyafrm();
            if (mf.ac(_kampanyasorgula, _kalemler))
            {
                // If the user declines to drop the earlier campaign rows, nothing is added.
                if (dmf_oncekikapmanyalarisil() == false) { return; }
                // The three result lists are read at the same index, so they are expected to have
                // equal lengths.
                for (int i = 0; i < mf.sonuc_stokid.Count; i++)
                {
                    dmf_listeyeekle(mf.sonuc_stokid[i], mf.sonuc_miktar[i], mf.sonuc_kampanyaid[i]);
                }

            }
            mf.Dispose();
        }

        /// <summary>
        /// Returns true when there is nothing to remove or the user agrees and the rows are
        /// removed, and false when the user declines. A row counts as a campaign row when its
        /// KAMPANYAID converts to a value above zero; values that cannot be converted count as
        /// zero.
        /// </summary>
        private bool dmf_oncekikapmanyalarisil()
        {
            bool _bulduurunvar = false;
            for (int i = 0; i < Mainfrm.m.faturagecici.Rows.Count; i++)
            {
                int kampanyaid = 0;
                try { kampanyaid = Convert.ToInt32(Mainfrm.m.faturagecici.Rows[i]["KAMPANYAID"]); }
                catch { }

                if (kampanyaid > 0)
                    _bulduurunvar = true;
            }

            // With no campaign rows the user is not asked anything.
            if (_bulduurunvar == false) { return true; }


            if (FENLATIA.lib.LTM_onay("Daha önce girilmiş mal fazlası kampanyaları var. Bu satırlar iptal edilecek. Onaylıyor musunuz?") == false) { return false; }
            for (int i = 0; i < Mainfrm.m.faturagecici.Rows.Count; i++)
            {
                // Rows whose KAMPANYAID is zero are kept; the others are marked deleted and then
                // committed by AcceptChanges.
                if (CYREVAN.lib.LTMFieldN(Mainfrm.m.faturagecici.Rows[i], "KAMPANYAID") == 0) continue;
                Mainfrm.m.faturagecici.Rows[i].Delete();
            }
            Mainfrm.m.faturagecici.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Looks up the stock item and the campaign's promotion type, picks a price, discounts and
        /// VAT rate, then applies the promotion and records one invoice line. A zero quantity
        /// returns before anything is recorded.
        /// </summary>
        private void dmf_listeyeekle(int stokid, double miktar, int kampanyaid)
        {
            CYREVAN.lib.LTM_kodsifirla();
            CYREVAN.lib.LTM_kodekle("SELECT st.ID as STOKID,");
            CYREVAN.lib.LTM_kodekle("st.STOKISIM,st.BIRIM,st.KDVYUZDE,st.KDVYUZDE2,st.KDVYUZDE3,st.KISAISIM,");
            CYREVAN.lib.LTM_kodekle("st.FIYAT1 as STFIYAT1,st.FIYAT2 as STFIYAT2,st.FIYAT3 as STFIYAT3,st.FIYAT4 as STFIYAT4,st.FIYAT5 as STFIYAT5,");
            CYREVAN.lib.LTM_kodekle("st.FIYATALIS as STFIYATALIS,");
            CYREVAN.lib.LTM_kodekle("st.ISKONTO1 as STISKONTO1,st.ISKONTO2 as STISKONTO2,st.ISKONTO3 as STISKONTO3");
            CYREVAN.lib.LTM_kodekle("from stoktanim st");
            CYREVAN.lib.LTM_kodekle("where st.ID=" + Convert.ToString(stokid));
            DataTable _stoktanim = CYREVAN.lib.LTM_sqlsorgugetir();

            CYREVAN.lib.LTM_kodsifirla();
            CYREVAN.lib.LTM_kodekle("SELECT KDMFPROMOSYONTIP from kampanya where ID=" + Convert.ToString(kampanyaid));
            DataTable _kampanyasorgula = CYREVAN.lib.LTM_sqlsorgugetir();

            // The promotion type decides below whether the price is zeroed (0) or which discount
            // is set to 100 (1 to 3).
            int kdmfpromosyontip = CYREVAN.lib.LTMFieldN(_kampanyasorgula, 0, "KDMFPROMOSYONTIP");

            double alfiyat = 0, tutar = 0, iskonto1 = 0, iskonto2 = 0, iskonto3 = 0, otviyuzde = 0, otvimiktar = 0;
            int stid = CYREVAN.lib.LTMFieldN(_stoktanim, 0, "STOKID"); string kismi = ""; int kdvyuzde = 0;

            if (miktar == 0) return;

            alfiyat = -1;
            if (alfiyat == -1)
            {
                alfiyat = Mainfrm.m.fiyat_getir(stid);
                // Document types 3, 4, 9 and 10 always use the stock purchase price. Other types
                // use the price-list price unless it is -1, in which case fiyatkriter chooses the
                // price column: 0 to 4 map to FIYAT1 to FIYAT5, 5 gives 0, and 6 gives the
                // purchase price.
                if ((evraktipi == 3) ||
                  (evraktipi == 4) ||
                  (evraktipi == 9) ||
                  (evraktipi == 10))
                    alfiyat = CYREVAN.lib.LTMFieldF(_stoktanim, 0, "STFIYATALIS");
                else
                {
                    if (Mainfrm.m.fiyatliste_alinanfiyat == -1)
                    {
                        if (Mainfrm.m.fiyatkriter == 0)// /fiyat1den
                            alfiyat = CYREVAN.lib.LTMFieldF(_stoktanim, 0, "STFIYAT1");
                        if (Mainfrm.m.fiyatkriter == 1)//fiyat2den
                            alfiyat = CYREVAN.lib.LTMFieldF(_stoktanim, 0, "STFIYAT2");
                        if (Mainfrm.m.fiyatkriter == 2)//fiyat3den
                            alfiyat = CYREVAN.lib.LTMFieldF(_stoktanim, 0, "STFIYAT3");
                        if (Mainfrm.m.fiyatkriter == 3)//fiyat4den
                            alfiyat = CYREVAN.lib.LTMFieldF(_stoktanim, 0, "STFIYAT4");
                        if (Mainfrm.m.fiyatkriter == 4)//fiyat5den
                            alfiyat = CYREVAN.lib.LTMFieldF(_stoktanim, 0, "STFIYAT5");
                        if (Mainfrm.m.fiyatkriter == 5)//fiyat_yok
                            alfiyat = 0;
                        if (Mainfrm.m.fiyatkriter == 6)//fiyat_alisfiyat
                            alfiyat = CYREVAN.lib.LTMFieldF(_stoktanim, 0, "STFIYATALIS");
                    }
                    else
                        alfiyat = Mainfrm.m.fiyatliste_alinanfiyat;
                }
            }

            tutar = miktar * alfiyat;
            iskonto1 = -1;
            iskonto2 = -1;
            iskonto3 = -1;
            otviyuzde = 0;
            otvimiktar = 0;

            if ((iskonto1 >= 0) || (iskonto2 >= 0) || (iskonto3 >= 0))
            {
                Mainfrm.m.iskonto_getir(stid);

                if (iskonto1 == -1)
                {
                    iskonto1 = Mainfrm.m.alinankalemiskonto1;
                    if (iskonto1 == -1)
                    {
                        if (Mainfrm.m.fiyatliste_alinaniskonto1 == -1)
                            iskonto1 = Mainfrm.m.alinankalemiskonto1;
                        else
                            iskonto1 = Mainfrm.m.fiyatliste_alinaniskonto1;
                    }
                }

                if (iskonto2 == -1)
                {
                    iskonto2 = Mainfrm.m.alinankalemiskonto2;
                    if (iskonto2 == -1)
                    {
                        if (Mainfrm.m.fiyatliste_alinaniskonto2 == -1)
                            iskonto2 = Mainfrm.m.alinankalemiskonto2;
                        else
                            iskonto2 = Mainfrm.m.fiyatliste_alinaniskonto2;
                    }
                }

                if (iskonto3 == -1)
                {
                    iskonto3 = Mainfrm.m.alinankalemiskonto3;
                    if (iskonto3 == -1)
                    {
                        if (Mainfrm.m.fiyatliste_alinaniskonto3 == -1)
                            iskonto3 = Mainfrm.m.alinankalemiskonto3;
                        else
                            iskonto3 = Mainfrm.m.fiyatliste_alinaniskonto3;
                    }
                }
            }

            // -1 marks "not set"; any value still unset here is treated as zero.
            if (alfiyat == -1)
                alfiyat = 0;
            if (iskonto1 == -1)
                iskonto1 = 0;
            if (iskonto2 == -1)
                iskonto2 = 0;
            if (iskonto3 == -1)
                iskonto3 = 0;

            // Example with quantity 3 and price 12.5: type 0 gives a price of 0 and a line total
            // of 0, while type 1 keeps the price, a total of 37.5 and sets discount 1 to 100.
            if (kdmfpromosyontip == 0)
                alfiyat = 0;
            if (kdmfpromosyontip == 1)
                iskonto1 = 100;
            if (kdmfpromosyontip == 2)
                iskonto2 = 100;
            if (kdmfpromosyontip == 3)
                iskonto3 = 100;


            // When the short-name setting is 1, the short name is used if it is not empty;
            // otherwise the full stock name is used.
            if (Mainfrm.URUNKISAISIMAYAR_DUZENLEME == 1)
            {
                if (CYREVAN.lib.LTMFieldA(_stoktanim, 0, "KISAISIM") == "") kismi = CYREVAN.lib.LTMFieldA(_stoktanim, 0, "STOKISIM");
                else kismi = CYREVAN.lib.LTMFieldA(_stoktanim, 0, "KISAISIM");
            }
            else
            {
                kismi = CYREVAN.lib.LTMFieldA(_stoktanim, 0, "STOKISIM");
            }
            // kdvkriter 1 and 2 select the second and third VAT rates, 3 forces zero, and any
            // other value keeps the first rate.
            kdvyuzde = CYREVAN.lib.LTMFieldN(_stoktanim, 0, "KDVYUZDE");
            if (Mainfrm.m.kdvkriter == 1)
                kdvyuzde = CYREVAN.lib.LTMFieldN(_stoktanim, 0, "KDVYUZDE2");
            if (Mainfrm.m.kdvkriter == 2)
                kdvyuzde = CYREVAN.lib.LTMFieldN(_stoktanim, 0, "KDVYUZDE3");
            if (Mainfrm.m.kdvkriter == 3)
                kdvyuzde = 0;

            // The line total is rounded to two places from the final price, so it already includes
            // a zeroed price from promotion type 0.
            kalemikaydet(CYREVAN.lib.LTMFieldN(_stoktanim, 0, "STOKID"),
                        kismi, CYREVAN.lib.LTMFieldA(_stoktanim, 0, "BIRIM"), miktar, alfiyat,
                        Mainfrm.bizimround(miktar * alfiyat, 2), kdvyuzde, iskonto1, iskonto2, iskonto3, (int)otviyuzde,
                        "", otvimiktar, 0, true, 1, CYREVAN.lib.LTMFieldA(_stoktanim, 0, "BIRIM"), kampanyaid,
                        "", "", "", "");
        }

        /// <summary>
        /// Pressing V moves focus to the barcode box. Releasing Control replaces the box's text
        /// with the clipboard text, or with an empty string when the clipboard holds no text, so
        /// after Ctrl+V the box ends up holding exactly the clipboard content.
        /// </summary>
        private void btext_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.V)
                if (btext.Focused == false)
                    btext.Focus();

            if (e.KeyCode == Keys.ControlKey)
            {
                System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();

                string aktxt = "";
                if (iData != null && iData.GetDataPresent(DataFormats.Text))
                {
                    aktxt = iData.GetData(DataFormats.Text).ToString();
                }
                else
                    aktxt = "";

                this.btext.Text = aktxt;
                btext.Focus();
            }
        }

        /// <summary>
        /// Lets a V key press anywhere on the form bring focus to the barcode box.
        /// </summary>
        private void faturafrm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.V)
                if (btext.Focused == false)
                    btext.Focus();
        }

        private void bottomtext1_ParentChanged(object sender, System.EventArgs e)
        {

        }

        private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// When a barcode device type is configured, the device is opened and polling starts only
        /// while the box has focus.
        /// </summary>
        private void btext_GotFocus_1(object sender, System.EventArgs e)
        {
            if (Mainfrm.BARKODKAPATMACIHAZTIPI > 0)
            {
                BELVIVAN.lib.Ac_Barkod();
                barkod_timer.Enabled = true;
            }
        }

        /// <summary>
        /// Mirrors the focus handler: the device is closed and polling stops when the box loses
        /// focus.
        /// </summary>
        private void btext_LostFocus(object sender, System.EventArgs e)
        {
            if (Mainfrm.BARKODKAPATMACIHAZTIPI > 0)
            {
                BELVIVAN.lib.Kapat_Barkod();
                barkod_timer.Enabled = false;
            }
        }

        /// <summary>
        /// Polls the device for a barcode string; an empty string means nothing was read on this
        /// tick.
        /// </summary>
        private void barkod_timer_Tick(object sender, System.EventArgs e)
        {
            if (Mainfrm.BARKODKAPATMACIHAZTIPI == 0) return;

            String barkod_;
            barkod_ = BELVIVAN.lib.Ver_BarkodStr();
            if (barkod_ != "")
            {
                barkod_timer.Enabled = false; // uzun sürerse mesajı 2. kez açıp kilitliyor.
                // Reads of three characters or fewer are dropped. If the box text is longer than
                // one character and ends with "*", the barcode is appended, so "5*" plus "8690"
                // becomes "5*8690"; otherwise the barcode replaces the text.
                if (barkod_.Length > 3)
                {
                    if ((btext.Text.Length > 1) && btext.Text.Substring(btext.Text.Length - 1, 1) == "*")
                        btext.Text = btext.Text + barkod_;
                    else
                        btext.Text = barkod_;
                    // Runs the same handler as the barcode button, passing 0 as the sender.
                    btnbarkod_Click(0, EventArgs.Empty);
                }

                // Polling resumes only after the barcode has been handled.
                barkod_timer.Enabled = true;
            }
        }

        private void button2_Click_2(object sender, EventArgs e)
        {

        }

        private void panel4_GotFocus(object sender, EventArgs e)
        {

        }


    }
}
