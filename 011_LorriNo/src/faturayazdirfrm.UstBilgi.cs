/*
 * Lays out the header of a printed invoice on a character grid, sayfa, of 150 columns by 1000 rows
 * indexed as [column, row]. sayfabosalt fills every cell with a blank. The placement helpers first
 * convert Turkish letters to plain ASCII, then write text into the grid either as it is, padded
 * and left-aligned, or right-aligned. They overwrite only the cells they touch, so the grid is
 * cleared before a new page is built. ustbilgileriayarla reads one transaction row joined with its
 * account, sets document-type and discount state on the form, and places each header field whose
 * flag is on at its configured coordinates. fiyatiskontoyansit is a separate static helper that
 * applies the enabled discounts to a unit price.
 */
namespace LorriNo
{
    using CYREVAN;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;

    public partial class faturayazdirfrm : Form
    {
        private void sayfabosalt()
        {
            // 0x96 is 150 columns and 0x3e8 is 1000 rows, so this loop covers the whole grid. A
            // placement outside these bounds would throw IndexOutOfRangeException.
            for (int i = 0; i < 0x96; i++)
            {
                for (int j = 0; j < 0x3e8; j++)
                {
                    this.sayfa[i, j] = ' ';
                }
            }
        }

        /// <summary>
        /// Writes text as it is, starting at column x counted from 1, so x=1 lands in array column
        /// 0. No padding or truncation is done, so x plus the text length minus one must stay
        /// within the 150 columns.
        /// </summary>
        private void sayfayayerlestir(int x, int y, string m)
        {
            string str = this.turkcekkirp(m);
            for (int i = 0; i < str.Length; i++)
            {
                this.sayfa[(x + i) - 1, y] = str[i];
            }
        }

        /// <summary>
        /// Uses stringreplace to replace the six Turkish-specific letters, in both cases, with the
        /// nearest ASCII letter. Every placement helper calls it before text reaches the grid.
        /// </summary>
        private string turkcekkirp(string x)
        {
            string str = x;
            str = stringreplace(str, "İ", "I");
            str = stringreplace(str, "Ç", "C");
            str = stringreplace(str, "Ö", "O");
            str = stringreplace(str, "Ü", "U");
            str = stringreplace(str, "Ğ", "G");
            str = stringreplace(str, "Ş", "S");
            str = stringreplace(str, "ı", "i");
            str = stringreplace(str, "ç", "c");
            str = stringreplace(str, "ö", "o");
            str = stringreplace(str, "ü", "u");
            str = stringreplace(str, "ğ", "g");
            return stringreplace(str, "ş", "s");
        }

        /// <summary>
        /// Right-aligns text in a field boy cells wide that starts at array column x, not x-1. Text
        /// shorter than boy is preceded by boy minus its length characters of space, taken from
        /// index 1. Longer text keeps only its last boy characters. For example, boy 6 and
        /// "12345678" give "345678".
        /// </summary>
        private void sayfayaayarliyerlestir(int x, int y, int boy, string m)
        {
            string str = this.turkcekkirp(m);
            string str2 = (str.Length <= boy) ? (this.space.Substring(1, boy - str.Length) + str) : str.Substring(str.Length - boy, boy);
            for (int i = boy - 1; i >= 0; i--)
            {
                this.sayfa[x + i, y] = str2[i];
            }
        }

        /// <summary>
        /// Left-aligns text in a field boy cells wide that starts at column x counted from 1.
        /// Shorter text is followed by characters of space starting at index 1. Longer text is cut
        /// to its first boy characters. For example, boy 4 and "AB" give "AB" plus two characters
        /// of space.
        /// </summary>
        private void sayfayaboyluyerlestir(int x, int y, int boy, string m)
        {
            string str = this.turkcekkirp(m);
            string str2 = (str.Length <= boy) ? (str + this.space.Substring(1, boy - str.Length)) : str.Substring(0, boy);
            int index = 0;
            while (index < str2.Length)
            {
                this.sayfa[(x + index) - 1, y] = str2[index];
                index++;
            }
        }

        /// <summary>
        /// Picks one piece of a '|'-separated value through LTMParam: piece 2 when alt is true,
        /// piece 1 otherwise. It is used to split a two-line account title.
        /// </summary>
        public string altustbul(string str, bool alt)
        {
            if (alt)
            {
                return CYREVAN.lib.LTMParam(str, 2, "|");
            }
            return CYREVAN.lib.LTMParam(str, 1, "|");
        }

        /// <summary>
        /// Runs before the lines and totals are placed, because it sets FATURACHID, the discount
        /// percentages, evraktipi, tevkifatvar and kdvdahil from the invoice row. It takes only the
        /// first row of the join of islem with chtanim on the account ID for faturaid, so that join
        /// must return at least one row.
        /// </summary>
        private void ustbilgileriayarla()
        {
            SqlCeCommand selectCommand = Mainfrm.m.conn.CreateCommand();
            selectCommand.CommandText = "Select i.*,c.ID as FATURACHID,c.CHKOD,c.CHUNVAN,c.ADRES,c.ILI,c.ILCESI,c.VERGIDAIRESI,c.VERGINO,c.TAPDKNO from islem i,chtanim c where (i.CHID=c.ID) and (i.ID=" + this.faturaid.ToString() + ")";
            DataSet dataSet = new DataSet();
            new SqlCeDataAdapter(selectCommand).Fill(dataSet);
            DataRow row = dataSet.Tables[0].Rows[0];
            this.FATURACHID = Convert.ToInt32(row["FATURACHID"]);
            // Both header discount percentages are kept rounded to one decimal place through
            // bizimround.
            this.ciskonto1yuzde = Mainfrm.bizimround(Convert.ToDouble(row["ISKONTO1"]), 1);
            this.ciskonto2yuzde = Mainfrm.bizimround(Convert.ToDouble(row["ISKONTO2"]), 1);
            int num = Convert.ToInt32(row["SIPODEMESEKLI"]);
            // s stays empty for any payment code other than 1 to 4, and an empty s stops the
            // payment method from being printed further down.
            string s = "";
            if (num == 1)
            {
                s = "Nakit";
            }
            if (num == 2)
            {
                s = "Kredi Kartı";
            }
            if (num == 3)
            {
                s = "Cek";
            }
            if (num == 4)
            {
                s = "Senet";
            }
            // Maps ISLEMTIPI 4 to 13 onto evraktipi 1 to 10, and 0x12 (18) onto 11. Any other
            // value leaves evraktipi as it was before this call.
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 4)
            {
                this.evraktipi = 1;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 5)
            {
                this.evraktipi = 2;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 6)
            {
                this.evraktipi = 3;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 7)
            {
                this.evraktipi = 4;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 8)
            {
                this.evraktipi = 5;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 9)
            {
                this.evraktipi = 6;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 10)
            {
                this.evraktipi = 7;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 11)
            {
                this.evraktipi = 8;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 12)
            {
                this.evraktipi = 9;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 13)
            {
                this.evraktipi = 10;
            }
            if (Convert.ToInt32(row["ISLEMTIPI"]) == 0x12)
            {
                this.evraktipi = 11;
            }
            this.tevkifatvar = Convert.ToBoolean(row["TEVKIFAT"]);
            this.kdvdahil = Convert.ToBoolean(row["KDVDAHIL"]);
            if (this.CHKOD)
            {
                this.sayfayayerlestir(this.CHKOD_X, this.CHKOD_Y, row["CHKOD"].ToString());
            }
            if (this.CHUNVAN)
            {
                // A '|' after the first character splits the title into an upper line at CHUNVAN_Y
                // and a lower line at CHUNVAN_Y+1. A '|' at index 0 does not count as a split.
                if (row["CHUNVAN"].ToString().IndexOf('|') > 0)
                {
                    this.sayfayayerlestir(this.CHUNVAN_X, this.CHUNVAN_Y, this.altustbul(row["CHUNVAN"].ToString(), false));
                    this.sayfayayerlestir(this.CHUNVAN_X, this.CHUNVAN_Y + 1, this.altustbul(row["CHUNVAN"].ToString(), true));
                }
                else if (row["CHUNVAN"].ToString().Length > this.CHUNVANBOY)
                {
                    this.sayfayayerlestir(this.CHUNVAN_X, this.CHUNVAN_Y, row["CHUNVAN"].ToString().Substring(0, this.CHUNVANBOY));
                    this.sayfayayerlestir(this.CHUNVAN_X, this.CHUNVAN_Y + 1, row["CHUNVAN"].ToString().Substring(this.CHUNVANBOY, row["CHUNVAN"].ToString().Length - this.CHUNVANBOY));
                }
                else
                {
                    this.sayfayayerlestir(this.CHUNVAN_X, this.CHUNVAN_Y, row["CHUNVAN"].ToString());
                }
            }
            if (this.HAROZELKOD)
            {
                this.sayfayayerlestir(this.HAROZELKODX, this.HAROZELKODY, this.HAROZELKODS + row["HAROZELKOD"].ToString());
            }
            if (this.FATURAOZELKOD)
            {
                this.sayfayayerlestir(this.FATURAOZELKODX, this.FATURAOZELKODY, this.FATURAOZELKODS + row["FATURAOZELKOD"].ToString());
            }
            if (this.FATURASIPARISNO)
            {
                this.sayfayayerlestir(this.FATURASIPARISNOX, this.FATURASIPARISNOY, this.FATURASIPARISNOS + row["FATURASIPARISNO"].ToString());
            }
            if (this.EVRAKDEPO)
            {
                // A DEPOID of 0 prints the default warehouse name. Any other value looks up ISIM
                // in depotanim by that ID.
                if (CYREVAN.lib.LTMFieldN(row, "DEPOID") == 0)
                {
                    this.sayfayayerlestir(this.EVRAKDEPOX, this.EVRAKDEPOY, this.EVRAKDEPOS + Mainfrm.VARSAYILANDEPO);
                }
                else
                {
                    DataTable table = CYREVAN.lib.LTM_sqlsorgugetir("SELECT ISIM from depotanim where ID=" + CYREVAN.lib.LTMFieldN(row, "DEPOID").ToString());
                    this.sayfayayerlestir(this.EVRAKDEPOX, this.EVRAKDEPOY, this.EVRAKDEPOS + CYREVAN.lib.LTMFieldA(table, 0, "ISIM"));
                }
            }
            if (this.TERMINAL)
            {
                this.sayfayayerlestir(this.TERMINALX, this.TERMINALY, this.TERMINALS + Mainfrm.TERMINALKULLANICISI);
            }
            if (this.ADRES)
            {
                // Uses the same two-line rule as the title: the first ADRESBOY characters go on
                // ADRES_Y and the whole remainder goes on ADRES_Y+1.
                if (row["ADRES"].ToString().Length <= this.ADRESBOY)
                {
                    this.sayfayayerlestir(this.ADRES_X, this.ADRES_Y, row["ADRES"].ToString());
                }
                else
                {
                    this.sayfayayerlestir(this.ADRES_X, this.ADRES_Y, row["ADRES"].ToString().Substring(0, this.ADRESBOY));
                    this.sayfayayerlestir(this.ADRES_X, this.ADRES_Y + 1, row["ADRES"].ToString().Substring(this.ADRESBOY, row["ADRES"].ToString().Length - this.ADRESBOY));
                }
            }
            if (this.ILI)
            {
                this.sayfayayerlestir(this.ILI_X, this.ILI_Y, row["ILI"].ToString());
            }
            if (this.ILCESI)
            {
                this.sayfayayerlestir(this.ILCESI_X, this.ILCESI_Y, row["ILCESI"].ToString());
            }
            if (this.VERGIDAIRESI)
            {
                this.sayfayayerlestir(this.VERGIDAIRESI_X, this.VERGIDAIRESI_Y, row["VERGIDAIRESI"].ToString());
            }
            if (this.VERGINO)
            {
                this.sayfayayerlestir(this.VERGINO_X, this.VERGINO_Y, row["VERGINO"].ToString());
            }
            if (this.TAPDKNO)
            {
                this.sayfayayerlestir(this.TAPDKNO_X, this.TAPDKNO_Y, this.TAPDKNO_S + row["TAPDKNO"].ToString());
            }
            // The date comes from the system clock at print time, not from a field of the invoice
            // row. The same applies to FIILITARIH below.
            if (this.TARIH)
            {
                this.sayfayayerlestir(this.TARIHX, this.TARIHY, this.TARIHS + string.Format("{0:dd.MM.yyyy}", DateTime.Now));
            }
            if (this.SAAT)
            {
                // The hour is written without a leading zero before minutes and seconds, so
                // 09:05:07 prints as "9:05:07".
                string str = DateTime.Now.Hour.ToString();
                string str2 = DateTime.Now.ToString("mm:ss");
                string str3 = str + ":" + str2;
                this.sayfayayerlestir(this.SAATX, this.SAATY, this.SAATS + str3);
            }
            if (this.FIILITARIH)
            {
                this.sayfayayerlestir(this.FIILITARIHX, this.FIILITARIHY, this.FIILITARIHS + string.Format("{0:dd.MM.yyyy}", DateTime.Now));
            }
            if (this.IRSALIYENO)
            {
                this.sayfayayerlestir(this.IRSALIYENOX, this.IRSALIYENOY, Mainfrm.m.yuklemeirsaliyenogetir());
            }
            if (this.FATURANO)
            {
                this.sayfayayerlestir(this.FATURANOX, this.FATURANOY, this.FATURANOS + row["EVRAKNO"].ToString());
            }
            // The due date is today plus Mainfrm.m.muafiyet days. It is skipped when its row
            // coordinate is negative, even if the flag is on.
            if (this.VADETARIH && (this.VADETARIHY >= 0))
            {
                this.sayfayayerlestir(this.VADETARIHX, this.VADETARIHY, this.VADETARIHS + string.Format("{0:dd.MM.yyyy}", DateTime.Now.AddDays(Mainfrm.m.muafiyet)));
            }
            if (this.ETTN)
            {
                this.sayfayayerlestir(this.ETTNX, this.ETTNY, this.ETTNS + row["ETTN"].ToString());
            }
            if (this.EVRAKACIKLAMA)
            {
                this.sayfayayerlestir(this.EVRAKACIKLAMAX, this.EVRAKACIKLAMAY, this.EVRAKACIKLAMAS);
            }
            // The payment method appears only for evraktipi 1, which comes from ISLEMTIPI 4, and
            // only when the payment code gave a label.
            if (this.ODEMESEKLI && ((this.evraktipi == 1) && (s != "")))
            {
                this.sayfayayerlestir(this.ODEMESEKLIX, this.ODEMESEKLIY, this.ODEMESEKLIS + s);
            }
            if (this.EKMETIN)
            {
                this.sayfayayerlestir(this.EKMETINX, this.EKMETINY, this.ekbilgigetir());
            }
            // METIN1 to METIN9 are fixed texts that are placed without any value from the row.
            if (this.METIN1)
            {
                this.sayfayayerlestir(this.METIN1X, this.METIN1Y, this.METIN1S);
            }
            if (this.METIN2)
            {
                this.sayfayayerlestir(this.METIN2X, this.METIN2Y, this.METIN2S);
            }
            if (this.METIN3)
            {
                this.sayfayayerlestir(this.METIN3X, this.METIN3Y, this.METIN3S);
            }
            if (this.METIN4)
            {
                this.sayfayayerlestir(this.METIN4X, this.METIN4Y, this.METIN4S);
            }
            if (this.METIN5)
            {
                this.sayfayayerlestir(this.METIN5X, this.METIN5Y, this.METIN5S);
            }
            if (this.METIN6)
            {
                this.sayfayayerlestir(this.METIN6X, this.METIN6Y, this.METIN6S);
            }
            if (this.METIN7)
            {
                this.sayfayayerlestir(this.METIN7X, this.METIN7Y, this.METIN7S);
            }
            if (this.METIN8)
            {
                this.sayfayayerlestir(this.METIN8X, this.METIN8Y, this.METIN8S);
            }
            if (this.METIN9)
            {
                this.sayfayayerlestir(this.METIN9X, this.METIN9Y, this.METIN9S);
            }
        }

        /// <summary>
        /// Applies each enabled discount in turn as a multiplicative reduction, so the discounts
        /// compound rather than add. For example, a price of 100 with i1=10 and i2=5 both enabled
        /// gives 100 × 0.90 = 90, then 90 × 0.95 = 85.5.
        /// </summary>
        public static double fiyatiskontoyansit(double fiyat, double i1, double i2, double ki1, double ki2, double ki3, double miktar)
        {
            double d = fiyat;
            if (Mainfrm.ISKONTOFIYATYANSITMA1)
            {
                d *= 1.0 - (i1 / 100.0);
            }
            if (Mainfrm.ISKONTOFIYATYANSITMA2)
            {
                d *= 1.0 - (i2 / 100.0);
            }
            if (Mainfrm.ISKONTOFIYATYANSITMA3)
            {
                d *= 1.0 - (ki1 / 100.0);
            }
            if (Mainfrm.ISKONTOFIYATYANSITMA4)
            {
                d *= 1.0 - (ki2 / 100.0);
            }
            if (Mainfrm.ISKONTOFIYATYANSITMA5)
            {
                d *= 1.0 - (ki3 / 100.0);
            }
            // Rounding happens only when at least one discount was applied. Mode 0 rounds to 2
            // decimals, mode 1 to 3 and mode 2 to 4. Any other mode leaves the value unrounded.
            if (Mainfrm.ISKONTOFIYATYANSITMA1 || (Mainfrm.ISKONTOFIYATYANSITMA2 || (Mainfrm.ISKONTOFIYATYANSITMA3 || (Mainfrm.ISKONTOFIYATYANSITMA4 || Mainfrm.ISKONTOFIYATYANSITMA5))))
            {
                if (Mainfrm.ISKONTOFIYATYANSITMA_YUVARLAMA == 0)
                {
                    d = Mainfrm.bizimround(d, 2);
                }
                if (Mainfrm.ISKONTOFIYATYANSITMA_YUVARLAMA == 1)
                {
                    d = Mainfrm.bizimround(d, 3);
                }
                if (Mainfrm.ISKONTOFIYATYANSITMA_YUVARLAMA == 2)
                {
                    d = Mainfrm.bizimround(d, 4);
                }
            }
            return d;
        }
    }
}
