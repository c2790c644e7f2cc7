/*
 * Builds print pages for a single collection receipt, a customer account statement and three stock
 * listings, then sends each page to the printer. Each public entry point that ends in yazdir runs
 * the same sequence: sayfaayar, sayfabosalt, sayfaayar again, KALEMBASLANGIC set to 1, its
 * matching fill method, then yazicicomportsecim set to 2 before yaziciyagonder. Fill methods read
 * SQL Server Compact tables through Mainfrm.m.conn, or take DataTables from the caller. They write
 * each text at a column and row through sayfayayerlestir, sayfayaayarliyerlestir and
 * sayfayaboyluyerlestir. Customer data comes from the shared Mainfrm.m state, while print switches
 * and coordinates come from fields of this form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace LorriNo
{
    public partial class faturayazdirfrm : Form
    {

        /// <summary>
        /// Fills one collection receipt from the islem row whose ID is islemid, using the current
        /// customer in Mainfrm.m and the form's on/off flags and X/Y coordinates. It reads Rows[0]
        /// directly, so islemid must match an existing row or the first lookup throws. The line
        /// block starts at KALEMBASLANGIC, which this method does not set; the caller has to set it
        /// first.
        /// </summary>
        private void tektahsilatmakbuzdoldur(int islemid)
        {
            double nakittutar=0.00;
            double ceklotutar=0.00;
            double senetlotutar=0.00;
            double kredikartitutar=0.00;
            double cek_nakit_karsilik_tutar=0.00;
            double cek_pos_karsilik_tutar=0.00;
            double senet_nakit_tutar=0.00;
            double senet_pos_tutar=0.00;

            int i = Mainfrm.m.chid;

            

            SqlCeCommand cmd = Mainfrm.m.conn.CreateCommand();
            // The LEFT OUTER JOIN keeps the islem row even when BANKAID has no bankatanim match,
            // and BANKAISIM is then null. That matters because note rows carry no bank but still
            // need their amount and due date.
            cmd.CommandText = "Select i.ISLEMTIPI,i.TUTAR,i.CEKSENETNO,i.VADETARIH,b.BANKAISIM from islem i LEFT OUTER JOIN bankatanim b on (b.ID=i.BANKAID) where (i.ID=@ID)";
            cmd.Parameters.AddWithValue("@ID", islemid);
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            DataSet clds = new DataSet();
            da.Fill(clds);

            // Each ISLEMTIPI code adds to exactly one bucket: 0 cash, 1 cheque, 2 note, 3 credit
            // card, 14/15 cash against a note/cheque, 16/17 POS against a note/cheque, as the
            // collection form saves them. Any other code leaves every total
            // at zero. Amounts are rounded to 2 decimals before they are added, so the printed
            // total is a sum of already rounded values.
            if (Convert.ToInt32(clds.Tables[0].Rows[0]["ISLEMTIPI"]) == 0) { nakittutar = nakittutar + Mainfrm.bizimround(Convert.ToDouble(clds.Tables[0].Rows[0]["TUTAR"]), 2); }
            if (Convert.ToInt32(clds.Tables[0].Rows[0]["ISLEMTIPI"]) == 1) { ceklotutar = ceklotutar + Mainfrm.bizimround(Convert.ToDouble(clds.Tables[0].Rows[0]["TUTAR"]), 2); }
            if (Convert.ToInt32(clds.Tables[0].Rows[0]["ISLEMTIPI"]) == 2) { senetlotutar = senetlotutar + Mainfrm.bizimround(Convert.ToDouble(clds.Tables[0].Rows[0]["TUTAR"]), 2); }
            if (Convert.ToInt32(clds.Tables[0].Rows[0]["ISLEMTIPI"]) == 3) { kredikartitutar = kredikartitutar + Mainfrm.bizimround(Convert.ToDouble(clds.Tables[0].Rows[0]["TUTAR"]), 2); }
            if (Convert.ToInt32(clds.Tables[0].Rows[0]["ISLEMTIPI"]) == 14) { senet_nakit_tutar = senet_nakit_tutar + Mainfrm.bizimround(Convert.ToDouble(clds.Tables[0].Rows[0]["TUTAR"]), 2); }
            if (Convert.ToInt32(clds.Tables[0].Rows[0]["ISLEMTIPI"]) == 15) { cek_nakit_karsilik_tutar = cek_nakit_karsilik_tutar + Mainfrm.bizimround(Convert.ToDouble(clds.Tables[0].Rows[0]["TUTAR"]), 2); }
            if (Convert.ToInt32(clds.Tables[0].Rows[0]["ISLEMTIPI"]) == 16) { senet_pos_tutar = senet_pos_tutar + Mainfrm.bizimround(Convert.ToDouble(clds.Tables[0].Rows[0]["TUTAR"]), 2); }
            if (Convert.ToInt32(clds.Tables[0].Rows[0]["ISLEMTIPI"]) == 17) { cek_pos_karsilik_tutar = cek_pos_karsilik_tutar + Mainfrm.bizimround(Convert.ToDouble(clds.Tables[0].Rows[0]["TUTAR"]), 2); }

            if (CHKOD == true)
            {
                sayfayayerlestir(CHKOD_X, CHKOD_Y, "" + Mainfrm.m.chkod);
            }

            if (CHUNVAN == true)
            {
                // Titles longer than CHUNVANBOY wrap once: the first CHUNVANBOY characters go on
                // CHUNVAN_Y and the rest go on the next row, uncut. Example: a 50-character title
                // with CHUNVANBOY 30 prints 30 characters, then 20 below.
                if (Mainfrm.m.chunvan.Length <= CHUNVANBOY)
                {
                    sayfayayerlestir(CHUNVAN_X, CHUNVAN_Y, "" + Mainfrm.m.chunvan);
                }
                else
                {
                    sayfayayerlestir(CHUNVAN_X, CHUNVAN_Y, "" + Mainfrm.m.chunvan.Substring(0, CHUNVANBOY));
                    sayfayayerlestir(CHUNVAN_X, CHUNVAN_Y+1, "" + Mainfrm.m.chunvan.Substring(CHUNVANBOY, Mainfrm.m.chunvan.Length - CHUNVANBOY));
                }
            }

            if (ADRES == true)
            {
                // The address wraps the same way as the title, at ADRESBOY characters onto ADRES_Y
                // + 1, and only once.
                if (Mainfrm.m.adres.Length <= ADRESBOY)
                {
                    sayfayayerlestir(ADRES_X, ADRES_Y, "" + Mainfrm.m.adres);
                }
                else
                {
                    sayfayayerlestir(ADRES_X, ADRES_Y, "" + Mainfrm.m.adres.Substring(0, ADRESBOY));
                    sayfayayerlestir(ADRES_X, ADRES_Y + 1, "" + Mainfrm.m.adres.Substring(ADRESBOY, Mainfrm.m.adres.Length - ADRESBOY));
                }
            }

            if (ILI == true)
            {
                sayfayayerlestir(ILI_X, ILI_Y, "" + Mainfrm.m.ili);
            }

            if (ILCESI == true)
            {
                sayfayayerlestir(ILCESI_X, ILCESI_Y, "" + Mainfrm.m.ilcesi);
            }

            if (VERGIDAIRESI == true)
            {
                sayfayayerlestir(VERGIDAIRESI_X, VERGIDAIRESI_Y, "" + Mainfrm.m.vergidairesi);
            }
            if (VERGINO == true)
            {
                sayfayayerlestir(VERGINO_X, VERGINO_Y, "" + Mainfrm.m.vergino);
            }

            if (TAPDKNO == true)
            {
                // TAPDKNO_S is printed directly before the number, with no separator added.
                sayfayayerlestir(TAPDKNO_X, TAPDKNO_Y, "" + TAPDKNO_S + Mainfrm.m.tapdkno);
            }

            if (TARIH == true)
            {
                sayfayayerlestir(TARIHX, TARIHY, string.Format("{0:dd.MM.yyyy}", DateTime.Now));
            }

            if (SAAT == true)
            {
                // The hour is not zero-padded while minutes and seconds are, so 09:05:07 prints as
                // "9:05:07".
                string saatdakika = DateTime.Now.Hour.ToString();
                string saatsaniye = DateTime.Now.ToString("mm:ss");
                string saatver = saatdakika + ":" + saatsaniye;
                sayfayayerlestir(SAATX, SAATY, saatver);
            }

            if (FIILITARIH == true)
            {
                sayfayayerlestir(FIILITARIHX, FIILITARIHY, string.Format("{0:dd.MM.yyyy}", DateTime.Now));
            }

            if (TAHSILATMETIN1 == true)
            {
                sayfayayerlestir(TAHSILATMETIN1X, TAHSILATMETIN1Y, "" + TAHSILATMETIN1S);
            }
            if (TAHSILATMETIN2 == true)
            {
                sayfayayerlestir(TAHSILATMETIN2X, TAHSILATMETIN2Y, "" + TAHSILATMETIN2S);
            }
            if (TAHSILATMETIN3 == true)
            {
                sayfayayerlestir(TAHSILATMETIN3X, TAHSILATMETIN3Y, "" + TAHSILATMETIN3S);
            }

            // ceklotutarsayisi counts every cheque and note detail line printed below, and kalem
            // counts the summary lines. Each later row is KALEMBASLANGIC + kalem +
            // ceklotutarsayisi, so every detail line pushes everything after it down one row.
            int ceklotutarsayisi = 0;
            int kalem = 0;
            int EXTRAKALEY = 0;
            int EXTRAKALEX = 0;
            // With PROGRAMKOD "LZT", the summary columns shift right by 50 on pages at least 70
            // wide (SAYFABOYUX), or by 10 otherwise. In all other cases the offset stays 0.
            if (Mainfrm.PROGRAMKOD == "LZT") { if (SAYFABOYUX >= 70) { EXTRAKALEX = 50; } else { EXTRAKALEX = 10; } }  //terminal yazici x degiseni

            sayfayayerlestir(1+EXTRAKALEX, KALEMBASLANGIC + kalem, "Nakit Tahsilat     :");
            sayfayaayarliyerlestir(23+EXTRAKALEX, KALEMBASLANGIC + kalem, 11, string.Format("{0:0.00}", nakittutar) + " TL");

            kalem = kalem + 1;

            // Example with KALEMBASLANGIC 10, one cheque row and detail printing on: cash is on
            // row 10, the cheque total on 11, its detail on 12, the note total on 13, the credit
            // card total on 14, the overall total on 16 and the Yalnız line on 18.
            sayfayayerlestir(1 + EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, "Çek Tahsilat       :");
            sayfayaayarliyerlestir(23 + EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, 11, string.Format("{0:0.00}", ceklotutar) + " TL");

            // Detail lines are printed only when CEKSENETCALISMASEKLI is above zero; otherwise
            // only the cheque and note totals appear.
            if (Mainfrm.CEKSENETCALISMASEKLI > 0)
            {
                int extrakal = 0;
                // Each returned row of type 1 gets a numbered line with bank, number and due date.
                // Convert.ToDateTime needs VADETARIH to be set, because a null due date throws
                // here.
                for (int k = 0; k < clds.Tables[0].Rows.Count; k++)
                {
                    if (CYREVAN.lib.LTMFieldN(clds.Tables[0].Rows[k], "ISLEMTIPI") == 1)
                    {
                        ceklotutarsayisi = ceklotutarsayisi + 1;
                        extrakal = extrakal + 1;
                        sayfayayerlestir(5+EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, extrakal + ")" + CYREVAN.lib.LTMFieldA(clds.Tables[0].Rows[k], "BANKAISIM") + " No:" + CYREVAN.lib.LTMFieldA(clds.Tables[0].Rows[k], "CEKSENETNO") + " Vade:"  + Convert.ToDateTime(clds.Tables[0].Rows[k]["VADETARIH"]).ToString("dd.MM.yyyy"));
                    }
                }
            }

            kalem = kalem + 1;


            sayfayayerlestir(1 + EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, "Senet Tahsilat     :");
            sayfayaayarliyerlestir(23 + EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, 11, string.Format("{0:0.00}", senetlotutar) + " TL");


            if (Mainfrm.CEKSENETCALISMASEKLI > 0)
            {
                // Numbering restarts at 1 for notes, but ceklotutarsayisi keeps counting on from
                // the cheque lines, so note details sit below the note total.
                int extrakal=0;
                for (int k = 0; k < clds.Tables[0].Rows.Count; k++)
                {
                    if (CYREVAN.lib.LTMFieldN(clds.Tables[0].Rows[k], "ISLEMTIPI") == 2)
                    {
                        ceklotutarsayisi = ceklotutarsayisi + 1;
                        extrakal = extrakal + 1;
                        sayfayayerlestir(5+EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, extrakal + ") No:" + CYREVAN.lib.LTMFieldA(clds.Tables[0].Rows[k], "CEKSENETNO") + " Vade:"  + Convert.ToDateTime(clds.Tables[0].Rows[k]["VADETARIH"]).ToString("dd.MM.yyyy"));
                    }
                }
            }

            kalem = kalem + 1;

            sayfayayerlestir(1 + EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, "Kredi K. Tahsilat  :");
            sayfayaayarliyerlestir(23 + EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, 11, string.Format("{0:0.00}", kredikartitutar) + " TL");

            // When any of the four offset amounts is non-zero, all four lines are printed,
            // including the zero ones. These lines use columns 1 and 23 without the EXTRAKALEX
            // shift.
            if (cek_nakit_karsilik_tutar > 0.00 || cek_pos_karsilik_tutar > 0.00 || senet_nakit_tutar > 0.00 || senet_pos_tutar > 0.00)
            {
                kalem = kalem + 1;
                sayfayayerlestir(1, KALEMBASLANGIC + kalem + ceklotutarsayisi, "Nakit(Çeke Karş.)  :");
                sayfayaayarliyerlestir(23, KALEMBASLANGIC + kalem + ceklotutarsayisi, 11, string.Format("{0:0.00}", cek_nakit_karsilik_tutar) + " TL");
                kalem = kalem + 1;
                sayfayayerlestir(1, KALEMBASLANGIC + kalem + ceklotutarsayisi, "Pos(Çeke Karşılık) :");
                sayfayaayarliyerlestir(23, KALEMBASLANGIC + kalem + ceklotutarsayisi, 11, string.Format("{0:0.00}", cek_pos_karsilik_tutar) + " TL");
                kalem = kalem + 1;
                sayfayayerlestir(1, KALEMBASLANGIC + kalem + ceklotutarsayisi, "Nakit(Senede Karş.):");
                sayfayaayarliyerlestir(23, KALEMBASLANGIC + kalem + ceklotutarsayisi, 11, string.Format("{0:0.00}", senet_nakit_tutar) + " TL");
                kalem = kalem + 1;
                sayfayayerlestir(1, KALEMBASLANGIC + kalem + ceklotutarsayisi, "Pos(Senede Karş.)  :");
                sayfayaayarliyerlestir(23, KALEMBASLANGIC + kalem + ceklotutarsayisi, 11, string.Format("{0:0.00}", senet_pos_tutar) + " TL");
            }


            // Skipping two rows leaves a blank row above the total.
            kalem = kalem + 2;
            sayfayayerlestir(1 + EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, "Toplam Tahsilat    :");
            // The total sums all eight buckets. Since each was rounded when it was added, the
            // total equals the sum of the printed figures.
            sayfayaayarliyerlestir(23 + EXTRAKALEX, KALEMBASLANGIC + kalem + ceklotutarsayisi, 11, string.Format("{0:0.00}", nakittutar + ceklotutar + senetlotutar + kredikartitutar + cek_nakit_karsilik_tutar + cek_pos_karsilik_tutar + senet_nakit_tutar + senet_pos_tutar) + " TL");

            kalem = kalem + 2;
            // rakyazf receives the same eight-bucket sum as the printed total.
            sayfayayerlestir(1, KALEMBASLANGIC + kalem + ceklotutarsayisi, "Yalnız:" + rakyazf(nakittutar+ceklotutar+senetlotutar+kredikartitutar+cek_nakit_karsilik_tutar+cek_pos_karsilik_tutar+senet_nakit_tutar+senet_pos_tutar));
         
            kalem = kalem + 2;


            #region "bakiye bilgileri"


            // The balance block prints when ALTCARIBAKIYELERI is below 2, or when it is exactly 2
            // and the customer is not marked altcari. For 2 with altcari set, or for any value
            // above 2, nothing is printed.
            if ((Mainfrm.ALTCARIBAKIYELERI < 2) || ((Mainfrm.m.altcari == false) && (Mainfrm.ALTCARIBAKIYELERI == 2)))
            {
                int ekyerlestirsatir1 = KALEMBASLANGIC + kalem;

                if (HARICBAKIYETAHSILAT == true)
                {

                    double hariccaribakiye = 0;
                    // biyaz turns the unsigned balance into a signed one: a positive balance stays
                    // positive for "B" and becomes negative for "A", and zero stays zero. A
                    // negative balance, or a positive one with any other flag, is kept as it is.
                    double biyaz = Mainfrm.m.bakiye;

                    if ((Mainfrm.m.bakiye > 0) && (Mainfrm.m.borcalacak == "B")) { biyaz = Mainfrm.m.bakiye; }
                    if ((Mainfrm.m.bakiye > 0) && (Mainfrm.m.borcalacak == "A")) { biyaz = Mainfrm.m.bakiye * -1; }
                    if (Mainfrm.m.bakiye==0) {biyaz=0;}
                    // This figure is printed as the previous balance: the signed balance plus the
                    // cash, cheque, note and card amounts, without the four offset buckets.
                    // Example: balance 500 "B" with 200 cash gives 700, printed "700.00 (Borc)";
                    // balance 100 "A" with 50 cash gives -50, printed "50.00 (Alacak)".
                    hariccaribakiye = biyaz + nakittutar + ceklotutar + senetlotutar + kredikartitutar;
                    // Exactly one of these three lines fires. A negative value is printed as its
                    // absolute value, marked Alacak.
                    if (hariccaribakiye == 0) { sayfayayerlestir(STOKKODX, ekyerlestirsatir1 + ceklotutarsayisi, "Önceki Bakiyeniz    : " + string.Format("{0:0.00}", hariccaribakiye)); }
                    if (hariccaribakiye < 0) { sayfayayerlestir(STOKKODX, ekyerlestirsatir1 + ceklotutarsayisi, "Önceki Bakiyeniz    : " + string.Format("{0:0.00}", hariccaribakiye * -1) + " (Alacak)"); }
                    if (hariccaribakiye > 0) { sayfayayerlestir(STOKKODX, ekyerlestirsatir1 + ceklotutarsayisi, "Önceki Bakiyeniz    : " + string.Format("{0:0.00}", hariccaribakiye) + " (Borc)"); }
                    ekyerlestirsatir1 = ekyerlestirsatir1 + 1;
                }
                // Each enabled balance line advances ekyerlestirsatir1, so the lines stack without
                // gaps whichever flags are on.
                if (SIMDIKIBAKIYETAHSILAT == true)
                {
                    sayfayayerlestir(STOKKODX, ekyerlestirsatir1 + ceklotutarsayisi, "Evrak Tutarı        : " + string.Format("{0:0.00}", (nakittutar + ceklotutar + senetlotutar + kredikartitutar + cek_nakit_karsilik_tutar + cek_pos_karsilik_tutar + senet_nakit_tutar + senet_pos_tutar)));
                    ekyerlestirsatir1 = ekyerlestirsatir1 + 1;
                }
                if (SONBAKIYETAHSILAT == true)
                {
                    // The final balance is copied as displayed from bakiyelabel on the main form,
                    // not recomputed here.
                    sayfayayerlestir(STOKKODX, ekyerlestirsatir1 + ceklotutarsayisi, "Son Hesap Bakiyeniz : " + Mainfrm.m.bakiyelabel.Text);
                    ekyerlestirsatir1 = ekyerlestirsatir1 + 1;
                }

            }
            #endregion

        }


        private void Form1_Load(object sender, EventArgs e)
        {

        }

        //------------------------------------------
        public void barkoddetayyazdir()
        {
            // The same call order appears in every print entry point here, and the fill step comes
            // between page preparation and sending.
            this.sayfaayar();
            this.sayfabosalt();
            this.sayfaayar();

            KALEMBASLANGIC = 1;

            barkoddetaykalemleriayarla();

            // yazicicomportsecim is set before yaziciyagonder in each entry point in this file,
            // and always to 2.
            yazicicomportsecim = 2;
            yaziciyagonder();
            

        }
        
        //------------------------------------------
        public void ekstreyazdir(int cid)
        {
            this.sayfaayar();
            this.sayfabosalt();
            this.sayfaayar();

            KALEMBASLANGIC = 1;

            // cid is passed on as the CHID filter for the account movements.
            ekstrekalemleriayarla(cid);

            yazicicomportsecim = 2;
            yaziciyagonder();
        }

        /// <summary>
        /// Prints every carihareket row of account cid in ID order, with a running balance. The
        /// title and header come from Mainfrm.m, so they show the current customer whatever cid is.
        /// </summary>
        public void ekstrekalemleriayarla(int cid)
        {
            string chunvan = Mainfrm.m.chunvan;

            int charecid = cid;
            // Ordering by ID lists the movements in the order they were stored.
            SqlCeDataAdapter da = new SqlCeDataAdapter("select ID,TARIH,ISLEMTIPI,BORC,ALACAK from carihareket where CHID=@CHID ORDER BY ID", Mainfrm.m.conn);
            da.SelectCommand.Parameters.AddWithValue("@CHID", charecid);
            DataSet cha_ds = new DataSet();
            da.Fill(cha_ds);
            kalemsayisi = 0;

            sayfayayerlestir(1, 2, "Cari Hesap Dokumu");
            sayfayayerlestir(1, 3, "Hesap Kodu : " + Mainfrm.m.chkod);
            sayfayayerlestir(1, 4, "Hesap İsmi : " + Mainfrm.m.chunvan);
            
            sayfayaboyluyerlestir(1, 6, 10, "Tarih");
            sayfayaboyluyerlestir(12, 6, 10, "Islem");
            sayfayaboyluyerlestir(23, 6, 7, "Borc");
            sayfayaboyluyerlestir(31, 6, 7, "Alacak");
            sayfayaboyluyerlestir(1, 7, 10, "==============");
            sayfayaboyluyerlestir(12, 7, 10, "=============");
            sayfayaboyluyerlestir(23, 7, 7, "============");
            sayfayaboyluyerlestir(31, 7, 7, "============");
            

            double bakiyehesap = 0;
            DataRow dr;
            for (int k = 0; k < cha_ds.Tables[0].Rows.Count; k++)
            {
                dr = cha_ds.Tables[0].Rows[k];
                bakiyehesap = bakiyehesap + (Convert.ToDouble(dr["BORC"]) - Convert.ToDouble(dr["ALACAK"]));
                // Movement rows are placed from row 8 + k.
                sayfayaboyluyerlestir(1, 8 + k, 10, "" + dr["TARIH"]);
                sayfayaboyluyerlestir(12, 8 + k, 10, "" + dr["ISLEMTIPI"]);
                sayfayaayarliyerlestir(23, 8 + k, 7, string.Format("{0:0.00}", Convert.ToDouble("" + dr["BORC"]), 2));
                sayfayaayarliyerlestir(31, 8 + k, 7, string.Format("{0:0.00}", Convert.ToDouble("" + dr["ALACAK"]), 2));
            }
            // The last movement is on row 7 + count, so the rule sits directly under it and the
            // balance one row lower. With no movements they land on rows 8 and 9, and the balance
            // prints 0.00.
            sayfayaboyluyerlestir(1, 7 + cha_ds.Tables[0].Rows.Count + 1, 38, "========================================================================");
            sayfayayerlestir(1, 7 + cha_ds.Tables[0].Rows.Count + 2 , "Bakiye : " + string.Format("{0:0.00}", bakiyehesap, 2));
        }
        //------------------------------------------

        

        //------------------------------------------
        public void stoklisteyazdir()
        {
            this.sayfaayar();
            this.sayfabosalt();
            this.sayfaayar();

            KALEMBASLANGIC = 1;

            stoklistekalemleriayarla();

            yazicicomportsecim = 2;
            yaziciyagonder();
        }
        //------------------------------------------



        //------------------------------------------
        public void stokenvanteryazdir(DataTable tablo, DataTable tabloalt, bool giris)
        {
            this.sayfaayar();
            this.sayfabosalt();
            this.sayfaayar();

            KALEMBASLANGIC = 1;

            stokenvanterkalemleriayarla(tablo, tabloalt, giris);

            yazicicomportsecim = 2;
            yaziciyagonder();
        }
        //------------------------------------------


        

        //------------------------------------------
        public void genelstoklisteyazdir()
        {
            this.sayfaayar();
            this.sayfabosalt();
            this.sayfaayar();

            KALEMBASLANGIC = 1;

            genelstoklistekalemleriayarla();

            yazicicomportsecim = 2;
            yaziciyagonder();
        }
        //------------------------------------------

        public void stokenvanterkalemleriayarla(DataTable tablo, DataTable tabloalt, bool giris)
        {
            DataRow dr;

            // giris picks the title; the rest of the layout is the same for entry and exit
            // inventories.
            if (giris == false) sayfayayerlestir(1, 2, "Terminal Stok Çıkış Envanteri");
            if (giris == true) sayfayayerlestir(1, 2, "Terminal Stok Giriş Envanteri");
            
            sayfayayerlestir(1, 3, "Terminal Kartı : " + Mainfrm.EKMETINS);

            

            string dakikare = System.DateTime.Now.Hour.ToString();
            string saniyesim = System.DateTime.Now.ToString("mm:ss");
            string saat = string.Format("{0:dd.MM.yyyy}", System.DateTime.Now) + " / " + dakikare + ":" + saniyesim;

            sayfayayerlestir(1, 4, "Tarih/Saat     : " + saat);


            sayfayaboyluyerlestir(1, 6, 5, "Kodu");
            sayfayaboyluyerlestir(7, 6, 20, "Ürün Cinsi");
            sayfayaboyluyerlestir(28, 6, 9, "Miktar");
            sayfayaboyluyerlestir(38, 6, 3, "Brm");
            sayfayaboyluyerlestir(42, 6, 9, "Tutar");
            sayfayaboyluyerlestir(52, 6, 6, "Fiyat");
            sayfayaboyluyerlestir(1, 7, 5, "=====");
            sayfayaboyluyerlestir(7, 7, 20, "===================================");
            sayfayaboyluyerlestir(28, 7, 9, "=========");
            sayfayaboyluyerlestir(38, 7, 3, "===");
            sayfayaboyluyerlestir(42, 7, 9, "=========");
            sayfayaboyluyerlestir(52, 7, 6, "======");

            for (int k = 0; k < tablo.Rows.Count; k++)
            {
                dr = tablo.Rows[k];
                sayfayaboyluyerlestir(1, 8 + k, 5, "" + dr["STOKKOD"]);
                sayfayaboyluyerlestir(7, 8 + k, 20, "" + dr["STOKISIM"]);
                sayfayaayarliyerlestir(27,8 + k,9,""+dr["MIKTAR"]);
                sayfayaboyluyerlestir(38, 8 + k, 3, "" + dr["BIRIM"]);

                sayfayaayarliyerlestir(41, 8 + k, 9, string.Format("{0:0.00}", Convert.ToDouble(dr["TUTAR"])));
                sayfayaayarliyerlestir(51, 8 + k, 5, string.Format("{0:0.00}", Convert.ToDouble(dr["FIYAT"])));
            }

            // The last main row is on 7 + count, so tabloalt starts after one blank row. Example:
            // 3 main rows on rows 8 to 10, then tabloalt from row 12.
            int satirdevam = tablo.Rows.Count + 9;

            for (int k = 0; k < tabloalt.Rows.Count; k++)
            {
                dr = tabloalt.Rows[k];
                // Only quantity and unit are taken from tabloalt, placed under the Miktar and Brm
                // columns.
                sayfayaayarliyerlestir(27, satirdevam +k, 9, "" + dr["MIKTAR"]);
                sayfayaboyluyerlestir(38, satirdevam + k, 3, "" + dr["BIRIM"]);
            }


        }
        

        //------------------------------------------
        public void stoklistekalemleriayarla()
        {
            // Lists only items with YUKLU = 1, sorted by name.
            SqlCeDataAdapter da = new SqlCeDataAdapter("select STOKISIM,MIKTAR,BIRIM,KOLIKASA from stoktanim where YUKLU=1 ORDER BY STOKISIM", Mainfrm.m.conn);
            DataSet st_ds = new DataSet();
            da.Fill(st_ds);

            sayfayayerlestir(1, 2, "Terminal Stok Listesi");
            
            sayfayayerlestir(1, 3, "Terminal Kartı : " + Mainfrm.EKMETINS);

            DataRow dr;
            
            string dakikare = System.DateTime.Now.Hour.ToString();
            string saniyesim = System.DateTime.Now.ToString("mm:ss");
            string saat = string.Format("{0:dd.MM.yyyy}", System.DateTime.Now) + " / " + dakikare + ":" + saniyesim;

            sayfayayerlestir(1, 4, "Tarih/Saat     : " + saat);
            sayfayaboyluyerlestir(1, 6, 20, "Ürün Cinsi");
            sayfayaboyluyerlestir(22, 6, 8, "Miktar");
            sayfayaboyluyerlestir(31, 6, 5, "Birim");
            sayfayaboyluyerlestir(37, 6, 3, "Amb");
            sayfayaboyluyerlestir(1, 7, 20, "=======================================");
            sayfayaboyluyerlestir(22, 7, 8, "=============");
            sayfayaboyluyerlestir(31, 7, 5, "============");
            sayfayaboyluyerlestir(37, 7, 3, "============");

            for (int k = 0; k < st_ds.Tables[0].Rows.Count; k++)
            {
                dr = st_ds.Tables[0].Rows[k];
                sayfayaboyluyerlestir(1, 8 + k, 20, "" + dr["STOKISIM"]);
                sayfayaayarliyerlestir(22, 8 + k, 8, "" + dr["MIKTAR"]);
                sayfayaayarliyerlestir(31, 8 + k, 5, "" + dr["BIRIM"]);
                sayfayaayarliyerlestir(37, 8 + k, 3, "" + dr["KOLIKASA"]);
            }
            // The closing rule is on row 9 + count, leaving one blank row after the last item on 7
            // + count.
            sayfayaboyluyerlestir(1, 8 + st_ds.Tables[0].Rows.Count + 1, 38, "========================================================================");
        }


        //------------------------------------------

        //------------------------------------------
        public void genelstoklistekalemleriayarla()
        {
            // Items whose GENELBAKIYE is exactly zero are left out.
            SqlCeDataAdapter da = new SqlCeDataAdapter("select STOKISIM,GENELBAKIYE,BIRIM from stoktanim where GENELBAKIYE<>0 ORDER BY STOKISIM", Mainfrm.m.conn);
            DataSet st_ds = new DataSet();
            da.Fill(st_ds);

            sayfayayerlestir(1, 2, "Terminal Deposu Genel Stok Durumu");
            
            sayfayayerlestir(1, 3, "Terminal Kartı : " + Mainfrm.EKMETINS);

            DataRow dr;

            string dakikare = System.DateTime.Now.Hour.ToString();
            string saniyesim = System.DateTime.Now.ToString("mm:ss");
            string saat = string.Format("{0:dd.MM.yyyy}", System.DateTime.Now) + " / " + dakikare + ":" + saniyesim;

            sayfayayerlestir(1, 4, "Tarih/Saat     : " + saat);


            sayfayaboyluyerlestir(1, 6, 23, "Ürün Cinsi");
            sayfayaboyluyerlestir(25, 6, 8, "Bakiye");
            sayfayaboyluyerlestir(34, 6, 5, "Birim");
            sayfayaboyluyerlestir(1, 7, 23, "=======================================");
            sayfayaboyluyerlestir(25, 7, 8, "=============");
            sayfayaboyluyerlestir(34, 7, 5, "============");
            
            for (int k = 0; k < st_ds.Tables[0].Rows.Count; k++)
            {
                dr = st_ds.Tables[0].Rows[k];
                sayfayaboyluyerlestir(1, 8 + k, 23, "" + dr["STOKISIM"]);
                sayfayaayarliyerlestir(25,8+k,8, "" + dr["GENELBAKIYE"]);
                sayfayaayarliyerlestir(34,8+k,5, "" + dr["BIRIM"]);
            }
            
            // The closing rule is on row 10 + count, so two blank rows separate it from the last
            // item.
            sayfayaboyluyerlestir(1, 9 + st_ds.Tables[0].Rows.Count + 1, 38, "========================================================================");
        }


        //------------------------------------------

        //------------------------------------------
        public void barkoddetaykalemleriayarla()
        {
            string siralama = "STOKISIM ASC";
            // An empty filter with the "STOKISIM ASC" sort returns the rows of barkoddetay ordered
            // by name. The table itself is not reordered.
            DataRow[] foundRows = Mainfrm.m.barkoddetay.Select("", siralama);

            double toplammiktar = 0.00;

            // The loop runs to barkoddetay.Rows.Count while indexing the sorted array.
            for (int k = 0; k < Mainfrm.m.barkoddetay.Rows.Count; k++)
            {
                DataRow dr = foundRows[k];

                // Items start on row 2 with no header row. STOKKODY + STOKISIMY is passed as the
                // name field's width.
                sayfayaboyluyerlestir(STOKKODX, 2 + k, STOKKODY + STOKISIMY, "" + dr["STOKISIM"]);
                sayfayaboyluyerlestir(BIRIMX, 2 + k, BIRIMY, "" + dr["BIRIM"]);
                sayfayaayarliyerlestir(MIKTARX, 2 + k, MIKTARY, "" + dr["MIKTAR"]);
               
                toplammiktar += Convert.ToDouble(dr["MIKTAR"]);
            }

            // The total quantity sits two rows below the last item, on row 4 + count, and uses the
            // default double ToString rather than the two-decimal format used elsewhere.
            sayfayaayarliyerlestir(MIKTARX, 2 + Mainfrm.m.barkoddetay.Rows.Count + 2, MIKTARY, toplammiktar.ToString());



            
        }
        //------------------------------------------

    }
}
