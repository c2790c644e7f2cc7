/*
 * Lays out a document as fixed-width text in the sayfa character grid, then sends that grid row by
 * row to a printer through CFPrinting's SmartDevicePrintEngine. The public methods fisyazdir,
 * fisdokumyazdir and bosaltmayazdir read document rows from SQL Server Compact and copy page and
 * field settings from mainfrm through sayfaayar. They then blank the grid and write header, item
 * and total text with three placement helpers that differ in alignment and column base.
 * kalemleriayarla must run before alttoplamlariayarla, because it sets kalemsayisi,
 * yazdirtutartoplam and miktarformat, which the totals use. yaziciyagonder splits the grid into
 * sheets of KAGITBOYU rows, pausing for a new sheet and reprinting the header rows at each break.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlServerCe;
using CFPrinting;

namespace SelroTia
{
    /// <summary>
    /// Form with no controls of its own; its public methods do the printing, and all layout state
    /// lives in its fields, so each print method reloads the settings and clears the grid before
    /// drawing.
    /// </summary>
    public class yuklemeyazdirfrm : Form //cfprintengine kullanılıyor
    {
        /// <summary>
        /// Created anew in each yaziciyagonder call; its Port comes from comportgetir, and its
        /// commDevice carries every byte sent.
        /// </summary>
        private SmartDevicePrintEngine SDPE;

        int yazdirfisid; //Yazdirilan evrak
        string yazdirkdepoisim; //Cikis depoismi
        string yazdirhdepoisim; //Hedef depo ismi
        bool yukleme;
        //ekgorunum'den alınanlar
        int SAYFABOYUX;
        /// <summary>
        /// SAYFABOYUX is the column count and SAYFABOYUY the row count used from sayfa; they must
        /// stay within its 150 columns and 1000 rows.
        /// </summary>
        int SAYFABOYUY;
        /// <summary>
        /// Rows per physical sheet: yaziciyagonder breaks pages on it and sayfasayisigetir counts
        /// sheets with it, and both divide by it, so it must be positive.
        /// </summary>
        int KAGITBOYU;
        bool CHKOD; int CHKOD_X; int CHKOD_Y;
        bool EKBILGI; int EKBILGIX; int EKBILGIY;
        /// <summary>
        /// First grid row for item lines; it is also the number of top rows that are reprinted
        /// after each page break.
        /// </summary>
        int KALEMBASLANGIC;
        //Alt Toplami
        int ALTTOPLAMBASLANGIC;
        bool TARIH; int TARIHX; int TARIHY;
        bool SAAT; int SAATX; int SAATY;
        bool FIILITARIH; int FIILITARIHX; int FIILITARIHY;
        //Kalem Bilgileri
        bool STOKKOD; bool STOKISIM; bool MIKTAR; bool BIRIM;
        bool MIKTARAMBALAJ; bool BIRIMAMBALAJ;
        bool FIYAT; bool TUTAR; bool DEPOADRES; bool DEPOVERGIDAIRESI;
        bool DEPOVERGINO; bool METIN1; bool METIN2; bool METIN3; bool EVRAKNO;
        int STOKKODX; int STOKISIMX; int MIKTARX; int BIRIMX;
        int MIKTARAMBALAJX; int BIRIMAMBALAJX;
        int FIYATX; int TUTARX; int DEPOADRESX; int DEPOVERGIDAIRESIX;
        int DEPOVERGINOX; int METIN1X; int METIN2X; int METIN3X; int EVRAKNOX;
        /// <summary>
        /// In kalemleriayarla and alttoplamlariayarla these Y values are passed as field widths,
        /// not rows; each item's row is KALEMBASLANGIC plus its index.
        /// </summary>
        int STOKKODY; int STOKISIMY; int MIKTARY; int BIRIMY;
        int MIKTARAMBALAJY; int BIRIMAMBALAJY;
        int FIYATY; int TUTARY; int DEPOADRESY; int DEPOVERGIDAIRESIY;
        int DEPOVERGINOY; int METIN1Y; int METIN2Y; int METIN3Y; int EVRAKNOY;
        string METIN1S; string METIN2S; string METIN3S;
        bool TEMELBIRIM = false; bool TEMELMIKTAR = false;
        int TEMELBIRIMX; int TEMELMIKTARX;
        int TEMELBIRIMY; int TEMELMIKTARY;
        bool TEMELFIYAT = false; int TEMELFIYATX; int TEMELFIYATY;
        bool MIKTARGRAMAJ = false; bool MIKTARBRUTGRAMAJ = false;
        bool MIKTARUZUNLUK = false;
        bool MIKTARALAN = false; bool MIKTARHACIM = false;
        bool MIKTARSIVIHACIM = false;
        bool MIKTAREKNITELIK = false;
        //
        char[,] sayfa = new char[150, 1000];
        /// <summary>
        /// Padding source for the two aligned placement helpers; they take padding from index 1, so
        /// a pad can be at most one character shorter than this string.
        /// </summary>
        string space = "                                                                            ";
        string space0 = "0000000000000000000000000000000";
        //
        int kalemsayisi;

        bool BIRIMGRAMAJ = false; bool BIRIMBRUTGRAMAJ = false;
        bool BIRIMUZUNLUK = false; bool BIRIMALAN = false; bool BIRIMHACIM = false;
        bool BIRIMSIVIHACIM = false; bool BIRIMEKNITELIK = false;
        int MIKTARGRAMAJX = 0; int MIKTARBRUTGRAMAJX = 0;
        int MIKTARUZUNLUKX = 0;
        int MIKTARALANX = 0; int MIKTARHACIMX = 0;
        int MIKTARSIVIHACIMX = 0;
        int MIKTAREKNITELIKX = 0;
        int BIRIMGRAMAJX = 0; int BIRIMBRUTGRAMAJX = 0;
        int BIRIMUZUNLUKX = 0; int BIRIMALANX = 0; int BIRIMHACIMX = 0;
        int BIRIMSIVIHACIMX = 0; int BIRIMEKNITELIKX = 0;
        /// <summary>
        /// As with the other item fields, these Y values serve as the widths of the measure
        /// columns.
        /// </summary>
        int MIKTARGRAMAJY = 0; int MIKTARBRUTGRAMAJY = 0;
        int MIKTARUZUNLUKY = 0;
        int MIKTARALANY = 0; int MIKTARHACIMY = 0;
        int MIKTARSIVIHACIMY = 0;
        int MIKTAREKNITELIKY = 0;
        int BIRIMGRAMAJY = 0; int BIRIMBRUTGRAMAJY = 0;
        int BIRIMUZUNLUKY = 0; int BIRIMALANY = 0; int BIRIMHACIMY = 0;
        int BIRIMSIVIHACIMY = 0; int BIRIMEKNITELIKY = 0;
        /// <summary>
        /// Sum of all item amounts; kalemleriayarla resets and fills it, and alttoplamlariayarla
        /// prints it.
        /// </summary>
        double yazdirtutartoplam = 0;
        string yazdirdepoadres = "";
        string yazdirdepovergidairesi = "";
        string yazdirdepovergino = "";
        string yazdirevrakno = "";
        /// <summary>
        /// Number format for MIKTAR2 values, chosen in kalemleriayarla and reused for the unit
        /// totals, so the totals show the same number of decimals as the items.
        /// </summary>
        string miktarformat = "";
        int yazdirfiyatkriter = 0; // 0:Fiyatsız 1: Fiyat1 2: Fiyat2 3:Fiyat3 4:Fiyat4 5:Fiyat5 6:Alis 7:Perakende
        /// <summary>
        /// Price list id read by fisyazdir; when it is above zero, prices from that list override
        /// the LISTE_FIYAT column for the stocks the list contains.
        /// </summary>
        int yazdirfiyatlisteid = 0;

        public yuklemeyazdirfrm()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        //
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // Form1
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "yuklemeyazdirfrm";
            this.Text = "Form1";
            this.Load += new EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Copies every layout setting from mainfrm's static members into this form's fields, so a
        /// layout change in mainfrm takes effect only at the next print call.
        /// </summary>
        private void sayfaayar()
        {
            //Sayfa Buyuklugu
            SAYFABOYUX = mainfrm.SAYFABOYUX;
            SAYFABOYUY = mainfrm.SAYFABOYUY;
            KAGITBOYU = mainfrm.KAGITBOYU;
            //Ust Bilgiler
            CHKOD = mainfrm.CHKOD; CHKOD_X = mainfrm.CHKOD_X; CHKOD_Y = mainfrm.CHKOD_Y;
            EKBILGI = mainfrm.EKBILGI; EKBILGIX = mainfrm.EKBILGIX; EKBILGIY = mainfrm.EKBILGIY;
            KALEMBASLANGIC = mainfrm.KALEMBASLANGIC;
            //Kalem
            STOKKOD = mainfrm.STOKKOD; STOKKODX = mainfrm.STOKKODX; STOKKODY = mainfrm.STOKKODY;
            STOKISIM = mainfrm.STOKISIM; STOKISIMX = mainfrm.STOKISIMX; STOKISIMY = mainfrm.STOKISIMY;
            MIKTAR = mainfrm.MIKTAR; MIKTARX = mainfrm.MIKTARX; MIKTARY = mainfrm.MIKTARY;
            BIRIM = mainfrm.BIRIM; BIRIMX = mainfrm.BIRIMX; BIRIMY = mainfrm.BIRIMY;
            MIKTARAMBALAJ = mainfrm.MIKTARAMBALAJ; MIKTARAMBALAJX = mainfrm.MIKTARAMBALAJX; MIKTARAMBALAJY = mainfrm.MIKTARAMBALAJY;
            BIRIMAMBALAJ = mainfrm.BIRIMAMBALAJ; BIRIMAMBALAJX = mainfrm.BIRIMAMBALAJX; BIRIMAMBALAJY = mainfrm.BIRIMAMBALAJY;
            FIYAT = mainfrm.FIYAT; FIYATX = mainfrm.FIYATX; FIYATY = mainfrm.FIYATY;
            TUTAR = mainfrm.TUTAR; TUTARX = mainfrm.TUTARX; TUTARY = mainfrm.TUTARY;
            EVRAKNO = mainfrm.EVRAKNO; EVRAKNOX = mainfrm.EVRAKNOX; EVRAKNOY = mainfrm.EVRAKNOY;
            METIN1 = mainfrm.METIN1; METIN1X = mainfrm.METIN1X; METIN1Y = mainfrm.METIN1Y; METIN1S = mainfrm.METIN1S;
            METIN2 = mainfrm.METIN2; METIN2X = mainfrm.METIN2X; METIN2Y = mainfrm.METIN2Y; METIN2S = mainfrm.METIN2S;
            METIN3 = mainfrm.METIN3; METIN3X = mainfrm.METIN3X; METIN3Y = mainfrm.METIN3Y; METIN3S = mainfrm.METIN3S;
            DEPOADRES = mainfrm.DEPOADRES; DEPOADRESX = mainfrm.DEPOADRESX; DEPOADRESY = mainfrm.DEPOADRESY;
            DEPOVERGIDAIRESI = mainfrm.DEPOVERGIDAIRESI; DEPOVERGIDAIRESIX = mainfrm.DEPOVERGIDAIRESIX;
            DEPOVERGIDAIRESIY = mainfrm.DEPOVERGIDAIRESIY;
            DEPOVERGINO = mainfrm.DEPOVERGINO; DEPOVERGINOX = mainfrm.DEPOVERGINOX; DEPOVERGINOY = mainfrm.DEPOVERGINOY;

            TEMELMIKTAR = mainfrm.TEMELMIKTAR; TEMELMIKTARX = mainfrm.TEMELMIKTARX; TEMELMIKTARY = mainfrm.TEMELMIKTARY;
            TEMELBIRIM = mainfrm.TEMELBIRIM; TEMELBIRIMX = mainfrm.TEMELBIRIMX; TEMELBIRIMY = mainfrm.TEMELBIRIMY;
            TEMELFIYAT = mainfrm.TEMELFIYAT; TEMELFIYATX = mainfrm.TEMELFIYATX; TEMELFIYATY = mainfrm.TEMELFIYATY;
            //
            MIKTARGRAMAJ = mainfrm.MIKTARGRAMAJ; MIKTARBRUTGRAMAJ = mainfrm.MIKTARBRUTGRAMAJ;
            MIKTARUZUNLUK = mainfrm.MIKTARUZUNLUK;
            MIKTARALAN = mainfrm.MIKTARALAN; MIKTARHACIM = mainfrm.MIKTARHACIM;
            MIKTARSIVIHACIM = mainfrm.MIKTARSIVIHACIM;
            MIKTAREKNITELIK = mainfrm.MIKTAREKNITELIK;
            BIRIMGRAMAJ = mainfrm.BIRIMGRAMAJ; BIRIMBRUTGRAMAJ = mainfrm.BIRIMBRUTGRAMAJ;
            BIRIMUZUNLUK = mainfrm.BIRIMUZUNLUK;
            BIRIMALAN = mainfrm.BIRIMALAN; BIRIMHACIM = mainfrm.BIRIMHACIM;
            BIRIMSIVIHACIM = mainfrm.BIRIMSIVIHACIM;
            BIRIMEKNITELIK = mainfrm.BIRIMEKNITELIK;
            MIKTARGRAMAJX = mainfrm.MIKTARGRAMAJX; MIKTARBRUTGRAMAJX = mainfrm.MIKTARBRUTGRAMAJX;
            MIKTARUZUNLUKX = mainfrm.MIKTARUZUNLUKX;
            MIKTARALANX = mainfrm.MIKTARALANX; MIKTARHACIMX = mainfrm.MIKTARHACIMX;
            MIKTARSIVIHACIMX = mainfrm.MIKTARSIVIHACIMX;
            MIKTAREKNITELIKX = mainfrm.MIKTAREKNITELIKX;
            BIRIMGRAMAJX = mainfrm.BIRIMGRAMAJX; BIRIMBRUTGRAMAJX = mainfrm.BIRIMBRUTGRAMAJX;
            BIRIMUZUNLUKX = mainfrm.BIRIMUZUNLUKX;
            BIRIMALANX = mainfrm.BIRIMALANX; BIRIMHACIMX = mainfrm.BIRIMHACIMX;
            BIRIMSIVIHACIMX = mainfrm.BIRIMSIVIHACIMX;
            BIRIMEKNITELIKX = mainfrm.BIRIMEKNITELIKX;
            MIKTARGRAMAJY = mainfrm.MIKTARGRAMAJY; MIKTARBRUTGRAMAJY = mainfrm.MIKTARBRUTGRAMAJY;
            MIKTARUZUNLUKY = mainfrm.MIKTARUZUNLUKY;
            MIKTARALANY = mainfrm.MIKTARALANY; MIKTARHACIMY = mainfrm.MIKTARHACIMY;
            MIKTARSIVIHACIMY = mainfrm.MIKTARSIVIHACIMY;
            MIKTAREKNITELIKY = mainfrm.MIKTAREKNITELIKY;
            BIRIMGRAMAJY = mainfrm.BIRIMGRAMAJY; BIRIMBRUTGRAMAJY = mainfrm.BIRIMBRUTGRAMAJY;
            BIRIMUZUNLUKY = mainfrm.BIRIMUZUNLUKY;
            BIRIMALANY = mainfrm.BIRIMALANY; BIRIMHACIMY = mainfrm.BIRIMHACIMY;
            BIRIMSIVIHACIMY = mainfrm.BIRIMSIVIHACIMY;
            BIRIMEKNITELIKY = mainfrm.BIRIMEKNITELIKY;
            //Alttoplam
            ALTTOPLAMBASLANGIC = mainfrm.ALTTOPLAMBASLANGIC;
            TARIH = mainfrm.TARIH; TARIHX = mainfrm.TARIHX; TARIHY = mainfrm.TARIHY;
            SAAT = mainfrm.SAAT; SAATX = mainfrm.SAATX; SAATY = mainfrm.SAATY;
            FIILITARIH = mainfrm.FIILITARIH; FIILITARIHX = mainfrm.FIILITARIHX; FIILITARIHY = mainfrm.FIILITARIHY;
        }
        /// <summary>
        /// Fills only the used part of the grid with spaces. sonrasindabilgivarmi and
        /// sayfasayisigetir treat a space and a NUL alike as empty.
        /// </summary>
        private void sayfabosalt()
        {
            int i, j;
            for (i = 0; i < SAYFABOYUX; i++)
                for (j = 0; j < SAYFABOYUY; j++)
                    sayfa[i, j] = ' ';
        }
        /// <summary>
        /// Writes text left to right with no width limit and treats x as a 1-based column, so x = 1
        /// starts at sayfa[0, y]. Characters beyond SAYFABOYUX are stored but never printed, and
        /// text running past column 150 throws IndexOutOfRangeException.
        /// </summary>
        private void sayfayayerlestir(int x, int y, string m)
        {
            int i;
            string m2;
            m2 = turkcekkirp(m);
            for (i = 0; i < m2.Length; i++)
                sayfa[x + i - 1, y] = m2[i];
        }

        /// <summary>
        /// Right-aligns text in a field of boy cells whose first cell is column x, 0-based, unlike
        /// the other two helpers. Longer text keeps only its last boy characters. Example: with boy
        /// 7, "12,5" becomes three spaces followed by "12,5", and "123456789" becomes "3456789".
        /// </summary>
        private void sayfayaayarliyerlestir(int x, int y, int boy, string m)
        {
            int i;
            string m2;
            string m3;
            m2 = turkcekkirp(m);
            if (m2.Length > boy)
                m3 = m2.Substring(m2.Length - boy, boy);
            else
            {
                m3 = space.Substring(1, boy - m2.Length) + m2;
            }
            // Copies from the last cell back to the first; every cell of the field is written, so
            // anything already under it is replaced.
            i = boy - 1;
            while (i >= 0)
            {
                sayfa[x + i, y] = m3[i];
                i--;
            }
        }
        /// <summary>
        /// Left-aligns text in a field of boy cells starting at 1-based column x, cutting longer
        /// text to its first boy characters and padding shorter text with spaces on the right.
        /// Example: with x 7 and boy 16, "SU" fills sayfa[6..21, y] with "SU" and 14 spaces.
        /// </summary>
        private void sayfayaboyluyerlestir(int x, int y, int boy, string m)
        {
            int i;
            string m2;
            string m3;
            m2 = turkcekkirp(m);
            if (m2.Length > boy)
                m3 = m2.Substring(0, boy);
            else
            {
                m3 = m2 + space.Substring(1, boy - m2.Length);
            }
            i = 0;
            while (i < m3.Length)
            {
                sayfa[x + i - 1, y] = m3[i];
                i++;
            }
        }
        /// <summary>
        /// Replaces the twelve Turkish-specific letters with ASCII look-alikes so they survive
        /// yaziciyagonder's cast of each char to a byte, which keeps only the low 8 bits. Other
        /// non-ASCII characters are left as they are.
        /// </summary>
        private string turkcekkirp(string x)
        {
            string s = x;
            s = s.Replace("İ", "I");
            s = s.Replace("Ç", "C");
            s = s.Replace("Ö", "O");
            s = s.Replace("Ü", "U");
            s = s.Replace("Ğ", "G");
            s = s.Replace("Ş", "S");
            s = s.Replace("ı", "i");
            s = s.Replace("ç", "c");
            s = s.Replace("ö", "o");
            s = s.Replace("ü", "u");
            s = s.Replace("ğ", "g");
            s = s.Replace("ş", "s");
            return s;
        }
        /// <summary>
        /// Writes each header field that the settings enable at its own X and Y, with no width
        /// limit. The date, time and FIILITARIH fields all take the current clock, not a stored
        /// document date. The depot and document-number strings are the ones fisyazdir last set.
        /// </summary>
        private void ustbilgileriayarla()
        {
            if (CHKOD)
                sayfayayerlestir(CHKOD_X, CHKOD_Y, "Veren :" + yazdirkdepoisim);
            if (EKBILGI)
                sayfayayerlestir(EKBILGIX, EKBILGIY, "Alan :" + yazdirhdepoisim);
                  if (TARIH)
                sayfayayerlestir(TARIHX, TARIHY, System.String.Format("{0:dd.MM.yyyy}", System.DateTime.Now));
                    if (SAAT)
                sayfayayerlestir(SAATX, SAATY, System.String.Format("{0:HH:mm:ss}", System.DateTime.Now));
                        if (FIILITARIH)
                sayfayayerlestir(FIILITARIHX, FIILITARIHY, System.String.Format("{0:dd.MM.yyyy}", System.DateTime.Now));
            if (DEPOADRES)
                sayfayayerlestir(DEPOADRESX, DEPOADRESY, yazdirdepoadres);
            if (DEPOVERGIDAIRESI)
                sayfayayerlestir(DEPOVERGIDAIRESIX, DEPOVERGIDAIRESIY, yazdirdepovergidairesi);
            if (DEPOVERGINO)
                sayfayayerlestir(DEPOVERGINOX, DEPOVERGINOY, yazdirdepovergino);
            if (METIN1)
                sayfayayerlestir(METIN1X, METIN1Y, METIN1S);
            if (METIN2)
                sayfayayerlestir(METIN2X, METIN2Y, METIN2S);
            if (METIN3)
                sayfayayerlestir(METIN3X, METIN3Y, METIN3S);
            if (EVRAKNO)
                sayfayayerlestir(EVRAKNOX, EVRAKNOY, yazdirevrakno);
        }
        /// <summary>
        /// Returns how many decimals, from 0 to 4, a value needs, by testing whether rounding to
        /// that many places leaves it unchanged. Example: 3 gives 0, 2.5 gives 1 and 1.125 gives 3;
        /// any value needing more than 4 places also gives 4.
        /// </summary>
        private int scalegetir(double deger)
        {
            if (Math.Round(deger, 0) == deger) return 0;
            if (Math.Round(deger, 1) == deger) return 1;
            if (Math.Round(deger, 2) == deger) return 2;
            if (Math.Round(deger, 3) == deger) return 3;
            if (Math.Round(deger, 4) == deger) return 4;
            return 4;
        }
        /// <summary>
        /// Looks up a stock's price in a price-list table by linear search and returns the first
        /// match. It returns -1 when yazdirfiyatlisteid is not above zero, when no row matches, or
        /// when reading the table throws. Callers treat any value of 0 or more as found, so a
        /// listed price of 0 still overrides.
        /// </summary>
        private double dtbdenfiyatgetir(DataTable dtbb, int stokid)
        {
            double resultValue = -1;
            if (yazdirfiyatlisteid > 0)
            {
                try
                {
                    for (int i = 0; i < dtbb.Rows.Count; i++)
                    {
                        if (CYREVAN.lib.LTMFieldN(dtbb.Rows[i], "STOKID") == stokid)
                        {
                            resultValue = CYREVAN.lib.LTMFieldF(dtbb.Rows[i], "FIYAT");
                            break;
                        }
                    }
                }
                catch { }
            }
            return resultValue;
        }
        /// <summary>
        /// Queries the item rows of document yazdirfisid joined to stock data, picks one price for
        /// each row, and writes one grid line per item starting at KALEMBASLANGIC. It also sets
        /// kalemsayisi, yazdirtutartoplam and miktarformat, which alttoplamlariayarla reads next.
        /// </summary>
        private void kalemleriayarla()
        {
            SqlCeCommand cmd = mainfrm.m.conn.CreateCommand(); //Evrak bilgileri alınıyor.
            cmd.CommandText = "Select s.*,st.STOKKOD,st.STOKISIM,";
            cmd.CommandText += "st.BIRIMGRAMAJ,st.BIRIMGRAMAJBIRIM,";
            cmd.CommandText += "st.BIRIMBRUTGRAMAJ,st.BIRIMBRUTGRAMAJBIRIM,";
            cmd.CommandText += "st.BIRIMUZUNLUK,st.BIRIMUZUNLUKBIRIM,";
            cmd.CommandText += "st.BIRIMALAN,st.BIRIMALANBIRIM,";
            cmd.CommandText += "st.BIRIMHACIM,st.BIRIMHACIMBIRIM,";
            cmd.CommandText += "st.BIRIMSIVIHACIM,st.BIRIMSIVIHACIMBIRIM,";
            cmd.CommandText += "st.BIRIMEKNITELIK,st.BIRIMEKNITELIKBIRIM,";
            // yazdirfiyatkriter picks which stock price column is aliased as LISTE_FIYAT. A value
            // of 0 selects a constant 0, and values outside 0 to 7 add no LISTE_FIYAT column.
            if (yazdirfiyatkriter == 0)
                cmd.CommandText += "0 as LISTE_FIYAT,";
            if (yazdirfiyatkriter == 1)
                cmd.CommandText += "st.FIYAT1 as LISTE_FIYAT,";
            if (yazdirfiyatkriter == 2)
                cmd.CommandText += "st.FIYAT2 as LISTE_FIYAT,";
            if (yazdirfiyatkriter == 3)
                cmd.CommandText += "st.FIYAT3 as LISTE_FIYAT,";
            if (yazdirfiyatkriter == 4)
                cmd.CommandText += "st.FIYAT4 as LISTE_FIYAT,";
            if (yazdirfiyatkriter == 5)
                cmd.CommandText += "st.FIYAT5 as LISTE_FIYAT,";
            if (yazdirfiyatkriter == 6)
                cmd.CommandText += "st.FIYATALIS as LISTE_FIYAT,";
            if (yazdirfiyatkriter == 7)
                cmd.CommandText += "st.FIYATPERAKENDE as LISTE_FIYAT,";
            // Every price branch ends with a comma, so this closing column keeps the select list
            // valid whichever branch ran.
            cmd.CommandText += " NULL as BOS";
            cmd.CommandText += " from yukleme s,stoktanim st";
            // Because of the join, only rows whose STOKID has a match in stoktanim are returned.
            cmd.CommandText = cmd.CommandText + " where (s.STOKID=st.ID) and (s.HID=" + yazdirfisid.ToString() + ")";
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            DataSet ds = new DataSet();
            // Fill loads the joined rows into ds.Tables[0], which the loops below index directly.
            da.Fill(ds);

            DataTable dtbfiyatlisteitem = new DataTable();
            // Without a positive price list id the table stays empty, and dtbdenfiyatgetir returns
            // -1 for every stock.
            if (yazdirfiyatlisteid > 0)
            {
                dtbfiyatlisteitem = CYREVAN.lib.LTM_sqlsorgugetir("SELECT STOKID,FIYAT from fiyatliste where (FIYATLISTEID=" + yazdirfiyatlisteid.ToString() + ")");
            }

            double BIRIMGRAMAJM = 0; double BIRIMBRUTGRAMAJM = 0;
            double BIRIMUZUNLUKM = 0;
            double BIRIMALANM = 0; double BIRIMHACIMM = 0;
            double BIRIMSIVIHACIMM = 0;
            double BIRIMEKNITELIKM = 0;
            double MIKTARGRAMAJM = 0; double MIKTARBRUTGRAMAJM = 0;
            double MIKTARUZUNLUKM = 0;
            double MIKTARALANM = 0; double MIKTARHACIMM = 0;
            double MIKTARSIVIHACIMM = 0;
            double MIKTAREKNITELIKM = 0;
            string BIRIMGRAMAJME = "";
            string BIRIMBRUTGRAMAJME = ""; string BIRIMUZUNLUKE = ""; string BIRIMALANE = "";
            string BIRIMHACIME = ""; string BIRIMSIVIHACIME = ""; string BIRIMEKNITELIKE = "";
            double yazdirtutarge;

            kalemsayisi = 0; yazdirtutartoplam = 0;
            // STDIGITSTRING is chosen while STDIGIT is still 2, before the quantity scale is
            // worked out below, so item prices in this method print with two decimals.
            int STDIGIT = 2;
            string STDIGITSTRING = "{0:0.00}";
            if (STDIGIT == 3)
                STDIGITSTRING = "{0:0.000}";
            if (STDIGIT == 4)
                STDIGITSTRING = "{0:0.0000}";
            // A negative MIKTARBASAMAK means the scale comes from the data: the largest scalegetir
            // result over all MIKTAR2 values. Example: MIKTAR2 values of 2, 1.5 and 0.25 give 2,
            // so quantities use "{0:0.00}".
            if (mainfrm.MIKTARBASAMAK < 0)
            {
                STDIGIT = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (scalegetir(Convert.ToDouble(ds.Tables[0].Rows[i]["MIKTAR2"])) > STDIGIT)
                        STDIGIT = scalegetir(Convert.ToDouble(ds.Tables[0].Rows[i]["MIKTAR2"]));
                }
            }
            else
                STDIGIT = mainfrm.MIKTARBASAMAK;
            //Std digit is holding highest digit from miktar2
            miktarformat = "{0:0}";
            // A STDIGIT outside 0 to 4, which a MIKTARBASAMAK above 4 would give, keeps the
            // whole-number default set just above.
            if (STDIGIT == 0) miktarformat = "{0:0}";
            if (STDIGIT == 1) miktarformat = "{0:0.0}";
            if (STDIGIT == 2) miktarformat = "{0:0.00}";
            if (STDIGIT == 3) miktarformat = "{0:0.000}";
            if (STDIGIT == 4) miktarformat = "{0:0.0000}";

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dr = ds.Tables[0].Rows[i];
                //Miktar ve fiyat bilgilerini ayarla
                double MIKTAR2 = Convert.ToDouble(dr["MIKTAR2"]);
                // MIKTAR pairs with the unit in BIRIM and MIKTAR2 with the unit in BIRIM2, as the
                // printing below shows; the price maths uses both.
                double MIKTAR1 = Convert.ToDouble(dr["MIKTAR"]);
                double yazdirfiyatx = CYREVAN.lib.LTMFieldF(dr, "LISTE_FIYAT");

                //Önce fiyat listesinde bu stokun olup olmadığı kontrol ediliyor.
                double yazdirfiyatl = dtbdenfiyatgetir(dtbfiyatlisteitem, CYREVAN.lib.LTMFieldN(dr, "STOKID"));
                // A hit in the price list replaces the column price for this row.
                if (yazdirfiyatl >= 0) yazdirfiyatx = yazdirfiyatl;
                
                double temelfiyat = yazdirfiyatx;
                // Scaling by MIKTAR/MIKTAR2 and then multiplying back by MIKTAR2 makes the line
                // amount equal the base price times MIKTAR. Example: a price of 10 with MIKTAR 12
                // and MIKTAR2 1 prints a price of 120 and an amount of 120. A MIKTAR2 of 0 makes
                // the ratio infinite or NaN.
                yazdirfiyatx = yazdirfiyatx * (MIKTAR1 / MIKTAR2);
                yazdirtutarge = (yazdirfiyatx * MIKTAR2);
                // The running total adds unrounded line amounts; it is rounded only when printed.
                yazdirtutartoplam += yazdirtutarge;
                //Brim ve kalem miktarı hesaplanıyor.
                BIRIMGRAMAJM = CYREVAN.lib.LTMFieldF(dr, "BIRIMGRAMAJ");
                BIRIMBRUTGRAMAJM = CYREVAN.lib.LTMFieldF(dr, "BIRIMBRUTGRAMAJ");
                BIRIMUZUNLUKM = CYREVAN.lib.LTMFieldF(dr, "BIRIMUZUNLUK");
                BIRIMALANM = CYREVAN.lib.LTMFieldF(dr, "BIRIMALAN");
                BIRIMHACIMM = CYREVAN.lib.LTMFieldF(dr, "BIRIMHACIM");
                BIRIMSIVIHACIMM = CYREVAN.lib.LTMFieldF(dr, "BIRIMSIVIHACIM");
                BIRIMEKNITELIKM = CYREVAN.lib.LTMFieldF(dr, "BIRIMEKNITELIK");
                // Each line measure is the stock's per-unit measure times MIKTAR, rounded to 3
                // places, while EKNITELIK is rounded to a whole number. Example: a BIRIMGRAMAJ of
                // 250 with MIKTAR 4 gives 1000.
                MIKTARGRAMAJM = Math.Round(BIRIMGRAMAJM * MIKTAR1, 3);
                MIKTARBRUTGRAMAJM = Math.Round(BIRIMBRUTGRAMAJM * MIKTAR1, 3);
                MIKTARUZUNLUKM = Math.Round(BIRIMUZUNLUKM * MIKTAR1, 3);
                MIKTARALANM = Math.Round(BIRIMALANM * MIKTAR1, 3);
                MIKTARHACIMM = Math.Round(BIRIMHACIMM * MIKTAR1, 3);
                MIKTARSIVIHACIMM = Math.Round(BIRIMSIVIHACIMM * MIKTAR1, 3);
                MIKTAREKNITELIKM = Math.Round(BIRIMEKNITELIKM * MIKTAR1, 0);
                // The unit codes 0, -2, -3 and 3 map to labels. Any other code leaves the label
                // from the previous row, or an empty one on the first row, because these strings
                // are declared outside the loop.
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMGRAMAJBIRIM") == 0) BIRIMGRAMAJME = "Gr";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMGRAMAJBIRIM") == -2) BIRIMGRAMAJME = "Cg";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMGRAMAJBIRIM") == -3) BIRIMGRAMAJME = "Mg";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMGRAMAJBIRIM") == 3) BIRIMGRAMAJME = "Kg";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMBRUTGRAMAJBIRIM") == 0) BIRIMBRUTGRAMAJME = "Gr";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMBRUTGRAMAJBIRIM") == -2) BIRIMBRUTGRAMAJME = "Cg";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMBRUTGRAMAJBIRIM") == -3) BIRIMBRUTGRAMAJME = "Mg";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMBRUTGRAMAJBIRIM") == 3) BIRIMBRUTGRAMAJME = "Kg";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMUZUNLUKBIRIM") == 0) BIRIMUZUNLUKE = "Mm";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMUZUNLUKBIRIM") == -2) BIRIMUZUNLUKE = "Cm";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMUZUNLUKBIRIM") == -3) BIRIMUZUNLUKE = "M";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMUZUNLUKBIRIM") == 3) BIRIMUZUNLUKE = "Km";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMALANBIRIM") == 0) BIRIMALANE = "Mm2";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMALANBIRIM") == -2) BIRIMALANE = "Cm2";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMALANBIRIM") == -3) BIRIMALANE = "M2";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMALANBIRIM") == 3) BIRIMALANE = "Km2";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMHACIMBIRIM") == 0) BIRIMHACIME = "Mm3";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMHACIMBIRIM") == -2) BIRIMHACIME = "Cm3";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMHACIMBIRIM") == -3) BIRIMHACIME = "M3";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMHACIMBIRIM") == 3) BIRIMHACIME = "Km3";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMSIVIHACIMBIRIM") == 0) BIRIMSIVIHACIME = "ml";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMSIVIHACIMBIRIM") == -2) BIRIMSIVIHACIME = "cl";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMSIVIHACIMBIRIM") == -3) BIRIMSIVIHACIME = "l";
                if (CYREVAN.lib.LTMFieldN(dr, "BIRIMSIVIHACIMBIRIM") == 3) BIRIMSIVIHACIME = "kl";
                // The EKNITELIK unit label is taken as text from the stock row rather than mapped
                // from a code.
                BIRIMEKNITELIKE = CYREVAN.lib.LTMFieldA(dr, "BIRIMEKNITELIKBIRIM");

                // Item fields go on row KALEMBASLANGIC + i; code, name and unit text is
                // left-aligned, and numeric fields are right-aligned through
                // sayfayaayarliyerlestir.
                if (STOKKOD) sayfayaboyluyerlestir(STOKKODX, KALEMBASLANGIC + i, STOKKODY, dr["STOKKOD"].ToString());
                if (STOKISIM) sayfayaboyluyerlestir(STOKISIMX, KALEMBASLANGIC + i, STOKISIMY, dr["STOKISIM"].ToString());
                if (BIRIM) sayfayaboyluyerlestir(BIRIMX, KALEMBASLANGIC + i, BIRIMY, dr["BIRIM2"].ToString());
                // When the text ends in three zero decimals, ".000" becomes four spaces. The
                // field width stays the same and whole quantities read as integers. This relies on
                // "." being the decimal separator.
                if (MIKTAR) sayfayaayarliyerlestir(MIKTARX, KALEMBASLANGIC + i, MIKTARY, sondakisifirlaribosalt(String.Format(miktarformat, Convert.ToDouble(dr["MIKTAR2"]))));
                if (TEMELBIRIM) sayfayaboyluyerlestir(TEMELBIRIMX, KALEMBASLANGIC + i, TEMELBIRIMY, dr["BIRIM"].ToString());
                // mstrgetir rounds to 3 places and turns the decimal point into a comma before
                // this Replace runs.
                if (TEMELMIKTAR) sayfayaayarliyerlestir(TEMELMIKTARX, KALEMBASLANGIC + i, TEMELMIKTARY, mstrgetir(Convert.ToDouble(dr["MIKTAR"])).Replace(".000", "    "));
                if (BIRIMAMBALAJ) sayfayaboyluyerlestir(BIRIMAMBALAJX, KALEMBASLANGIC + i, BIRIMAMBALAJY, dr["BIRIMAMBALAJ"].ToString());
                // The packaging count is printed rounded to a whole number.
                if (MIKTARAMBALAJ) sayfayaayarliyerlestir(MIKTARAMBALAJX, KALEMBASLANGIC + i, MIKTARAMBALAJY, String.Format("{0:0}", Convert.ToDouble((dr["MIKTARAMBALAJ"]).ToString()), 3));
                // TEMELFIYAT prints the price before the MIKTAR/MIKTAR2 scaling, and FIYAT prints
                // the scaled price.
                if (TEMELFIYAT) sayfayaayarliyerlestir(TEMELFIYATX, KALEMBASLANGIC + i, TEMELFIYATY, String.Format(STDIGITSTRING, temelfiyat));
                if (FIYAT) sayfayaayarliyerlestir(FIYATX, KALEMBASLANGIC + i, FIYATY, String.Format(STDIGITSTRING, yazdirfiyatx));
                // Line amounts print with two decimals whatever STDIGITSTRING holds.
                if (TUTAR) sayfayaayarliyerlestir(TUTARX, KALEMBASLANGIC + i, TUTARY, String.Format("{0:0.00}", yazdirtutarge));
                // Each measure prints only when its computed line value is positive, so a zero or
                // missing measure leaves blank cells. KALEMBASLANGIC + kalemsayisi is the same row
                // as KALEMBASLANGIC + i, since both counters start at 0 and rise once per row.
                if (MIKTARGRAMAJM > 0)
                {
                    if (MIKTARGRAMAJ) sayfayaayarliyerlestir(MIKTARGRAMAJX, KALEMBASLANGIC + kalemsayisi, MIKTARGRAMAJY, MIKTARGRAMAJM.ToString());
                    if (BIRIMGRAMAJ) sayfayaboyluyerlestir(BIRIMGRAMAJX, KALEMBASLANGIC + kalemsayisi, BIRIMGRAMAJY, BIRIMGRAMAJME);
                }
                if (MIKTARBRUTGRAMAJM > 0)
                {
                    if (MIKTARBRUTGRAMAJ) sayfayaayarliyerlestir(MIKTARBRUTGRAMAJX, KALEMBASLANGIC + kalemsayisi, MIKTARBRUTGRAMAJY, MIKTARBRUTGRAMAJM.ToString());
                    if (BIRIMBRUTGRAMAJ) sayfayaboyluyerlestir(BIRIMBRUTGRAMAJX, KALEMBASLANGIC + kalemsayisi, BIRIMBRUTGRAMAJY, BIRIMBRUTGRAMAJME);
                }
                if (MIKTARUZUNLUKM > 0)
                {
                    if (MIKTARUZUNLUK) sayfayaayarliyerlestir(MIKTARUZUNLUKX, KALEMBASLANGIC + kalemsayisi, MIKTARUZUNLUKY, MIKTARUZUNLUKM.ToString());
                    if (BIRIMUZUNLUK) sayfayaboyluyerlestir(BIRIMUZUNLUKX, KALEMBASLANGIC + kalemsayisi, BIRIMUZUNLUKY, BIRIMUZUNLUKE);
                }
                if (MIKTARALANM > 0)
                {
                    if (MIKTARALAN) sayfayaayarliyerlestir(MIKTARALANX, KALEMBASLANGIC + kalemsayisi, MIKTARALANY, MIKTARALANM.ToString());
                    if (BIRIMALAN) sayfayaboyluyerlestir(BIRIMALANX, KALEMBASLANGIC + kalemsayisi, BIRIMALANY, BIRIMALANE);
                }
                if (MIKTARHACIMM > 0)
                {
                    if (MIKTARHACIM) sayfayaayarliyerlestir(MIKTARHACIMX, KALEMBASLANGIC + kalemsayisi, MIKTARHACIMY, MIKTARHACIMM.ToString());
                    if (BIRIMHACIM) sayfayaboyluyerlestir(BIRIMHACIMX, KALEMBASLANGIC + kalemsayisi, BIRIMHACIMY, BIRIMHACIME);
                }
                if (MIKTARSIVIHACIMM > 0)
                {
                    if (MIKTARSIVIHACIM) sayfayaayarliyerlestir(MIKTARSIVIHACIMX, KALEMBASLANGIC + kalemsayisi, MIKTARSIVIHACIMY, MIKTARSIVIHACIMM.ToString());
                    if (BIRIMSIVIHACIM) sayfayaboyluyerlestir(BIRIMSIVIHACIMX, KALEMBASLANGIC + kalemsayisi, BIRIMSIVIHACIMY, BIRIMSIVIHACIME);
                }
                if (MIKTAREKNITELIKM > 0)
                {
                    if (MIKTAREKNITELIK) sayfayaayarliyerlestir(MIKTAREKNITELIKX, KALEMBASLANGIC + kalemsayisi, MIKTAREKNITELIKY, MIKTAREKNITELIKM.ToString());
                    if (BIRIMEKNITELIK) sayfayaboyluyerlestir(BIRIMEKNITELIKX, KALEMBASLANGIC + kalemsayisi, BIRIMEKNITELIKY, BIRIMEKNITELIKE);
                }
                // After the loop, kalemsayisi equals the number of item rows, and
                // alttoplamlariayarla uses it to place the totals block.
                kalemsayisi++;
            }
        }
        /// <summary>
        /// Blanks only a trailing ".000", so the zeros of a longer decimal part stay.
        /// </summary>
        private static string sondakisifirlaribosalt(string s)
        {
            // The ordinal comparison keeps the match independent of culture. Example: "12.000"
            // becomes "12" followed by four spaces, while "12.50" and "12.5000" come back
            // unchanged.
            if (s.EndsWith(".000", StringComparison.Ordinal))
                return s.Substring(0, s.Length - 4) + "    ";
            return s;
        }
        /// <summary>
        /// Rounds to 3 decimals, formats the number with the current culture, and swaps any "." for
        /// "," through mainfrm.StringReplace; under a culture that uses ".", 2.5 becomes "2,5".
        /// </summary>
        private string mstrgetir(double deger)
        {
            double x = Math.Round(deger, 3);
            string s = x.ToString();
            return mainfrm.StringReplace(s, ".", ",");
        }
        /// <summary>
        /// Writes per-unit quantity totals and the amount total below the item lines. It relies on
        /// kalemsayisi, miktarformat and yazdirtutartoplam from an earlier kalemleriayarla call.
        /// </summary>
        private void alttoplamlariayarla()
        {
            // Example: with KALEMBASLANGIC 12, five items and ALTTOPLAMBASLANGIC 2, the first
            // totals row is row 19.
            int altbas = ALTTOPLAMBASLANGIC + KALEMBASLANGIC + kalemsayisi;
            //Evrak bilgileri alınıyor.
            SqlCeCommand cmd = mainfrm.m.conn.CreateCommand();
            // Each distinct BIRIM2 gets its own totals row at altbas + i, one row for each grouped
            // result.
            if ((BIRIM) || (MIKTAR))
            {
                cmd.CommandText = "Select s.BIRIM2,sum(s.MIKTAR2) as MIKTAR2 from yukleme s where s.HID=" + yazdirfisid.ToString() + " GROUP BY s.BIRIM2";
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    if (BIRIM) sayfayaboyluyerlestir(BIRIMX, altbas + i, BIRIMY, dr["BIRIM2"].ToString());
                    if (MIKTAR) sayfayaayarliyerlestir(MIKTARX, altbas + i, MIKTARY, sondakisifirlaribosalt(String.Format(miktarformat, Convert.ToDouble(dr["MIKTAR2"]))));
                }
            }
            // Base-unit totals start on the same rows as the BIRIM2 totals but use their own
            // columns, and they reuse the miktarformat that was derived from MIKTAR2.
            if ((TEMELBIRIM) || (TEMELMIKTAR))
            {
                cmd.CommandText = "Select s.BIRIM,sum(s.MIKTAR) as MIKTAR from yukleme s where s.HID=" + yazdirfisid.ToString() + " GROUP BY s.BIRIM";
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    if (TEMELBIRIM) sayfayaboyluyerlestir(TEMELBIRIMX, altbas + i, TEMELBIRIMY, dr["BIRIM"].ToString());
                    if (TEMELMIKTAR) sayfayaayarliyerlestir(TEMELMIKTARX, altbas + i, TEMELMIKTARY, sondakisifirlaribosalt(String.Format(miktarformat, Convert.ToDouble(dr["MIKTAR"]))));
                }
            }
            // The packaging totals query runs whether or not either packaging field is enabled.
            cmd.CommandText = "Select s.BIRIMAMBALAJ,sum(s.MIKTARAMBALAJ) as MIKTARAMBALAJ from yukleme s where s.HID=" + yazdirfisid.ToString() + " GROUP BY s.BIRIMAMBALAJ";
            SqlCeDataAdapter da2 = new SqlCeDataAdapter(cmd);
            DataSet ds2 = new DataSet();
            da2.Fill(ds2);

            for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
            {
                DataRow dr = ds2.Tables[0].Rows[i];
                if (BIRIMAMBALAJ) sayfayaboyluyerlestir(BIRIMAMBALAJX, altbas + i, BIRIMAMBALAJY, dr["BIRIMAMBALAJ"].ToString());
                if (MIKTARAMBALAJ) sayfayaayarliyerlestir(MIKTARAMBALAJX, altbas + i, MIKTARAMBALAJY, String.Format("{0:0}", Convert.ToDouble((dr["MIKTARAMBALAJ"]).ToString()), 3));
            }
            // The amount total goes on the first totals row, beside any first unit total.
            if (TUTAR) sayfayaayarliyerlestir(TUTARX, altbas, TUTARY, String.Format("{0:0.00}", yazdirtutartoplam));
        }
        /// <summary>
        /// Sends the grid to the printer one row at a time. Without Bluetooth, each row is wrapped
        /// in Init and ClosePort and preceded by a four-byte prefix; with Bluetooth, Init runs
        /// once. After the last non-empty row it feeds to the end of the sheet. At each KAGITBOYU
        /// boundary it prints a continuation line, waits for the next sheet and reprints the top
        /// KALEMBASLANGIC rows.
        /// </summary>
        public void yaziciyagonder()
        {
            SDPE = new SmartDevicePrintEngine();

            SDPE.Port = comportgetir();

            // sayfasayisigetir scans the grid from the bottom, so it runs twice here whenever more
            // than one sheet is needed.
            if (sayfasayisigetir() > 1)
            {
                FENLATIA.lib.LTM_mesaj("Dikkat : Bu evrak " + sayfasayisigetir().ToString() + " sayfadan oluşuyor. Diğer sayfaları da hazır bulundurun");
            }

            // Row buffer of SAYFABOYUX + 1 bytes; the whole buffer is sent for each grid row.
            byte[] aa = new byte[SAYFABOYUX + 1];
            // Index 0 is never set, so the four bytes sent are 0 followed by the three set below;
            // with Bluetooth the array stays zero and is never sent.
            byte[] sibyte = new byte[4];
            if (mainfrm.BLUETOOTH == false)
            {
                //1-ESC
                sibyte[1] = 27;
                //2-!
                sibyte[2] = 33;
                //3-effects
                sibyte[3] = 1;
            }
            int j;

            // With Bluetooth the device is initialised once here and kept open for all rows;
            // without it, Init and ClosePort wrap each row below.
            if (mainfrm.BLUETOOTH == true) SDPE.commDevice.Init();

            for (int i = 0; i < SAYFABOYUY; i++)
            {
                string m = "";
                for (j = 0; j < SAYFABOYUX; j++)
                {
                    aa[j] = (byte)sayfa[j, i];
                    m += sayfa[j, i];
                }
                // The last column is overwritten with byte 10 (ASCII line feed), so the character
                // at column SAYFABOYUX-1 is never printed.
                aa[SAYFABOYUX - 1] = 10;
                if (mainfrm.BLUETOOTH == false)
                {
                    SDPE.commDevice.Init();
                    SDPE.commDevice.Send(sibyte, 4);
                }
                SDPE.commDevice.Send(aa, SAYFABOYUX + 1);
                // A YAZDIRMABEKLEMEMS of -1 gives a 150 ms wait after each row; any other value is
                // used as the wait in milliseconds.
                if (mainfrm.YAZDIRMABEKLEMEMS == -1) Thread.Sleep(150);
                else Thread.Sleep(mainfrm.YAZDIRMABEKLEMEMS);

                // Without Bluetooth, each row ends with byte 13 and a port close, followed by a
                // fixed 150 ms pause on top of the row wait.
                if (mainfrm.BLUETOOTH == false)
                {
                    SDPE.commDevice.Send((byte)13); //Printer newline for last line
                    SDPE.commDevice.ClosePort();
                    Thread.Sleep(150);
                }

                // When only spaces or NULs follow row i, the loop ends here after sending line
                // feeds until i2 reaches a multiple of KAGITBOYU. Example: with KAGITBOYU 30 and
                // the last content on row 47, 13 feeds are sent (for i2 from 47 to 59); a last row
                // of 60 sends none.
                if (sonrasindabilgivarmi(i) == false)
                {
                    int i2 = i;
                    while ((i2 % KAGITBOYU) > 0)
                    {
                        if (mainfrm.BLUETOOTH == false) SDPE.commDevice.Init();
                        SDPE.commDevice.Send((byte)10);
                        if (mainfrm.BLUETOOTH == false) SDPE.commDevice.ClosePort();
                        i2++;
                    }
                    break;
                }
                else if (((i % KAGITBOYU) == 0) && (i > 0))
                {
                    //Yeni Sayfa
                    for (j = 0; j < SAYFABOYUX; j++)
                        aa[j] = 32;
                    // A page break follows row i when i is a positive multiple of KAGITBOYU: the
                    // buffer is blanked and the continuation text is written into its first 25
                    // bytes.
                    aa[0] = (byte)'D';
                    aa[1] = (byte)'e';
                    aa[2] = (byte)'v';
                    aa[3] = (byte)'a';
                    aa[4] = (byte)'m';
                    aa[5] = (byte)'i';
                    aa[6] = (byte)' ';
                    aa[7] = (byte)'T';
                    aa[8] = (byte)'a';
                    aa[9] = (byte)'k';
                    aa[10] = (byte)'i';
                    aa[11] = (byte)'p';
                    aa[12] = (byte)' ';
                    aa[13] = (byte)'E';
                    aa[14] = (byte)'d';
                    aa[15] = (byte)'e';
                    aa[16] = (byte)'n';
                    aa[17] = (byte)' ';
                    aa[18] = (byte)'S';
                    aa[19] = (byte)'a';
                    aa[20] = (byte)'y';
                    aa[21] = (byte)'f';
                    aa[22] = (byte)'a';
                    aa[23] = (byte)'d';
                    aa[24] = (byte)'a';
                    aa[SAYFABOYUX - 1] = 10;
                    if (mainfrm.BLUETOOTH == false)
                    {
                        SDPE.commDevice.Init();
                        SDPE.commDevice.Send(sibyte, 4);
                    }
                    // Only the first 29 bytes of the buffer are sent, followed by a single line
                    // feed.
                    SDPE.commDevice.Send(aa, 29);
                    aa[0] = (byte)10;
                    SDPE.commDevice.Send(aa, 1);
                    if (mainfrm.YAZDIRMABEKLEMEMS == -1) Thread.Sleep(150);
                    else Thread.Sleep(mainfrm.YAZDIRMABEKLEMEMS);
                    if (mainfrm.BLUETOOTH == false)
                    {
                        SDPE.commDevice.ClosePort();
                    }
                    // The sheet number shown is i / KAGITBOYU + 1, so with KAGITBOYU 30 the break
                    // after row 30 asks for sheet 2. Printing resumes only after this call
                    // returns.
                    FENLATIA.lib.LTM_mesaj((((i / KAGITBOYU) + 1).ToString()) + ". sayfayı yerleştirin ve Tamam a basın");
                    aa[0] = (byte)10;
                    // Rows 0 to KALEMBASLANGIC-1 are resent at the top of the new sheet so the
                    // header repeats; the main loop then continues with row i + 1.
                    for (int i2 = 0; i2 < KALEMBASLANGIC; i2++)
                    {
                        if (mainfrm.BLUETOOTH == false) SDPE.commDevice.Init();
                        for (j = 0; j < SAYFABOYUX; j++)
                        {
                            aa[j] = (byte)sayfa[j, i2];
                            m += sayfa[j, i2];
                        }
                        aa[SAYFABOYUX - 1] = 10;
                        if (mainfrm.BLUETOOTH == false)
                        {
                            SDPE.commDevice.Init();
                            SDPE.commDevice.Send(sibyte, 4);
                        }
                        SDPE.commDevice.Send(aa, SAYFABOYUX + 1);
                        if (mainfrm.YAZDIRMABEKLEMEMS == -1) Thread.Sleep(150);
                        else Thread.Sleep(mainfrm.YAZDIRMABEKLEMEMS);

                        if (mainfrm.BLUETOOTH == false)
                        {
                            SDPE.commDevice.Send((byte)13); //Printer newline for last line
                            SDPE.commDevice.ClosePort();
                            Thread.Sleep(150);
                        }
                        if (mainfrm.BLUETOOTH == false) SDPE.commDevice.ClosePort();
                    }
                }
            }
            // Ends the job with bytes 10 and 12 (ASCII line feed and form feed), then closes the
            // port in both modes.
            if (mainfrm.BLUETOOTH == false) SDPE.commDevice.Init();
            SDPE.commDevice.Send((byte)10, (byte)12);
            SDPE.commDevice.ClosePort();

        }


        /// <summary>
        /// Prints a fixed-layout listing of document fisid and uses the layout settings only for
        /// page size and paging, not for field positions. Two LTM_idsec selections choose a price
        /// source and, when prices are used, a VAT mode; a result of 0 from either ends the method
        /// before anything is printed.
        /// </summary>
        public void fisdokumyazdir(int fisid, string isim1, string isim2)
        {

            // Ids 1 to 7 pair with the labels in order: 1 means no price, 2 the FIYATALIS column,
            // and 3 to 7 FIYAT1 to FIYAT5, as the query branches below show.
            int[] fiyatsecimi1id = { 1, 2, 3, 4, 5, 6, 7 };
            string[] fiyatsecimi1 = { "Fiyatsız", "Alış Fiyatı", "Fiyat 1", "Fiyat 2",
                    "Fiyat 3", "Fiyat 4", "Fiyat 5" };
            int fiyatsecimi = FENLATIA.lib.LTM_idsec(fiyatsecimi1id, fiyatsecimi1,
                default(string[]), 1, "Tutarsal Değerler İçin Fiyatlandırma Seçeneği");
            // kdvsecimi stays 1 when no price is used; the VAT maths runs only when fiyatsecimi is
            // above 1.
            int kdvsecimi = 1;
            if (fiyatsecimi == 0) return;
            if (fiyatsecimi > 1)
            {
                int[] kdvsecimi1id = { 1, 2, 3 };
                string[] kdvsecimi1 = { "Fiyat KDV Hariçtir", "Fiyat KDV Dahildir", "KDV Kullanma" };
                kdvsecimi = FENLATIA.lib.LTM_idsec(kdvsecimi1id, kdvsecimi1, default(string[]),
                    1, "KDV Hesaplama Yöntemi");
                if (kdvsecimi == 0) return;
            }
            yazdirfisid = fisid;
            yazdirkdepoisim = isim1;
            yazdirhdepoisim = isim2;

            //Ekgorunumden alınanlar
            sayfaayar();
            // sayfaayar must come before sayfabosalt, because the blanking loop uses SAYFABOYUX
            // and SAYFABOYUY.
            sayfabosalt();
            sayfaayar();
            //

            CYREVAN.lib.LTM_kodsifirla();
            // The query is built in pieces through CYREVAN.lib and then run by LTM_sqlsorgugetir
            // with no argument.
            CYREVAN.lib.LTM_kodekle("SELECT s.*,st.STOKKOD,st.STOKISIM,st.KDVYUZDE,");
            if (fiyatsecimi == 1) CYREVAN.lib.LTM_kodekle("0 as FIYATST");
            if (fiyatsecimi == 2) CYREVAN.lib.LTM_kodekle("st.FIYATALIS as FIYATST");
            if (fiyatsecimi == 3) CYREVAN.lib.LTM_kodekle("st.FIYAT1 as FIYATST");
            if (fiyatsecimi == 4) CYREVAN.lib.LTM_kodekle("st.FIYAT2 as FIYATST");
            if (fiyatsecimi == 5) CYREVAN.lib.LTM_kodekle("st.FIYAT3 as FIYATST");
            if (fiyatsecimi == 6) CYREVAN.lib.LTM_kodekle("st.FIYAT4 as FIYATST");
            if (fiyatsecimi == 7) CYREVAN.lib.LTM_kodekle("st.FIYAT5 as FIYATST");
            CYREVAN.lib.LTM_kodekle("from yukleme s,stoktanim st");
            CYREVAN.lib.LTM_kodekle("where s.HID=" + fisid.ToString());
            CYREVAN.lib.LTM_kodekle("and s.STOKID=st.ID");
            DataTable dtb1 = CYREVAN.lib.LTM_sqlsorgugetir();
            // With no rows, nothing is printed and the grid stays blank.
            if (CYREVAN.lib.LTMRecCount(dtb1) == 0)
            {
                FENLATIA.lib.LTM_mesaj("Evrakta hiç hareket yok!");
                return;
            }
            else
            {
                //Fis Bastirmanin Ana Cercevesi
                //Start
                sayfayayerlestir(1, 2, "Depo Hareket Fişi");
                // Header lines on rows 2 to 6, separators on rows 8 and 10 and column titles on
                // row 9 use fixed positions; item rows start at row 11.
                sayfayayerlestir(1, 3, "Kaynak Depo" + "  :" + " " + yazdirkdepoisim);
                sayfayayerlestir(1, 4, "Hedef Depo " + "  :" + " " + yazdirhdepoisim);
                sayfayayerlestir(1, 5, "Tarih/Saat" + "   :" + " " + System.String.Format("{0:dd.MM.yyyy}", System.DateTime.Now) + " - " + System.String.Format("{0:hh:mm:ss}", System.DateTime.Now));
                sayfayayerlestir(1, 6, "Evrak No" + "     :" + " " + CYREVAN.lib.LTMFieldA(dtb1.Rows[0], "EVRAKNO"));
                sayfayayerlestir(1, 8, "==========================================================");
                sayfayayerlestir(1, 9, "Kodu  Cinsi             Mik.     Brm.  #   Fiyat  Tutar");
                sayfayayerlestir(1, 10, "==========================================================");

                int sayfay = 11;
                double ytoplam1 = 0;
                double ytoplam2 = 0;
                double ytoplammik1 = 0;
                double ytoplammik2 = 0;
                double ytoplammik3 = 0;
                for (int i = 0; i < dtb1.Rows.Count; i++)
                {
                    DataRow dr1 = dtb1.Rows[i];
                    // Fixed columns, as each helper reads its x: code at 1 (width 5), name at 7
                    // (width 16), quantity right-aligned from index 25 (width 7), unit at 34
                    // (width 4) and packaging count from index 39 (width 3); when prices are used,
                    // the price starts at index 44 (width 5) and the amount at index 51 (width 7).
                    sayfayaboyluyerlestir(1, sayfay, 5, dr1["STOKKOD"].ToString());
                    sayfayaboyluyerlestir(1 + 6, sayfay, 16, dr1["STOKISIM"].ToString());
                    sayfayaayarliyerlestir(1 + 6 + 16 + 2, sayfay, 7, mstrgetir(Convert.ToDouble(dr1["MIKTAR"])));
                    sayfayaboyluyerlestir(1 + 6 + 16 + 2 + 9, sayfay, 4, dr1["BIRIM"].ToString());
                    sayfayaayarliyerlestir(1 + 6 + 16 + 2 + 9 + 5, sayfay, 3, String.Format("{0:0}", Convert.ToDouble((dr1["MIKTARAMBALAJ"]).ToString()), 3));
                    // Quantity totals round each row first: MIKTAR to 3 places and MIKTARAMBALAJ
                    // to a whole number.
                    ytoplammik1 += Math.Round(CYREVAN.lib.LTMFieldF(dr1, "MIKTAR"), 3);
                    ytoplammik2 += Math.Round(CYREVAN.lib.LTMFieldF(dr1, "MIKTARAMBALAJ"), 0);
                    if (fiyatsecimi > 1)
                    {
                        sayfayaayarliyerlestir((44), sayfay, 5, String.Format("{0:0.00}", CYREVAN.lib.LTMFieldF(dr1, "FIYATST")));
                        sayfayaayarliyerlestir((44 + 7), sayfay, 7, String.Format("{0:0.00}", (CYREVAN.lib.LTMFieldF(dr1, "FIYATST") * CYREVAN.lib.LTMFieldF(dr1, "MIKTAR"))));
                        double KDVMIK = CYREVAN.lib.LTMFieldF(dr1, "KDVYUZDE");
                        double KDVTUT = 0;
                        // KDVTUT is the line amount, price times MIKTAR, rounded to 2 places
                        // before it enters either total.
                        KDVTUT = CYREVAN.lib.LTMFieldF(dr1, "FIYATST") * CYREVAN.lib.LTMFieldF(dr1, "MIKTAR");
                        KDVTUT = Math.Round(KDVTUT, 2);
                        // ytoplam1 collects amounts without VAT and ytoplam2 amounts with VAT.
                        // Mode 1 treats the price as excluding VAT, so 100 at 18 % adds 100 and
                        // 118. Mode 2 treats it as including VAT, so 118 at 18 % adds 100 and 118.
                        // Mode 3 adds the same amount to both.
                        if (kdvsecimi == 1)
                        {
                            ytoplam1 += KDVTUT;
                            ytoplam2 += KDVTUT * (1 + KDVMIK * 0.01);
                        }
                        if (kdvsecimi == 2)
                        {
                            ytoplam2 += KDVTUT;
                            ytoplam1 += KDVTUT / (1 + KDVMIK * 0.01);
                        }
                        if (kdvsecimi == 3)
                        {
                            ytoplam2 += KDVTUT;
                            ytoplam1 += KDVTUT;
                        }
                    }
                    sayfay++;
                }
                // VAT is the gap between the two running totals, rounded once at the end rather
                // than per line.
                double STKDV = Math.Round(ytoplam2 - ytoplam1, 2);
                double STTUT = Math.Round(ytoplam2, 2);
                double FITUT = Math.Round(ytoplam1, 2);


                sayfayayerlestir(1, sayfay, "==========================================================");
                // Quantity totals go on the row after the closing separator, using default
                // ToString formatting.
                sayfayaayarliyerlestir(1 + 6 + 16 + 2, sayfay + 1, 7, ytoplammik1.ToString());
                sayfayaayarliyerlestir(1 + 6 + 16 + 2 + 9 + 5, sayfay + 1, 3, ytoplammik2.ToString());
                // The money block starts two rows below the separator, with labels from column 32
                // and values right-aligned from index 49; mode 3 prints only the total, taken from
                // ytoplam2.
                if (fiyatsecimi > 1)
                {
                    if (kdvsecimi == 1)
                    {
                        sayfayaboyluyerlestir((32), sayfay + 2, 15, "Mal Toplam  : ");
                        sayfayaayarliyerlestir((49), sayfay + 2, 9, String.Format("{0:0.00}", FITUT));
                        sayfayaboyluyerlestir((32), sayfay + 3, 15, "KDV         : ");
                        sayfayaayarliyerlestir((49), sayfay + 3, 9, String.Format("{0:0.00}", STKDV));
                        sayfayaboyluyerlestir((32), sayfay + 4, 15, "Toplam      : ");
                        sayfayaayarliyerlestir((49), sayfay + 4, 9, String.Format("{0:0.00}", STTUT));
                    }
                    if (kdvsecimi == 2)
                    {
                        sayfayaboyluyerlestir((32), sayfay + 2, 15, "KDV Hariç   : ");
                        sayfayaayarliyerlestir((49), sayfay + 2, 9, String.Format("{0:0.00}", FITUT));
                        sayfayaboyluyerlestir((32), sayfay + 3, 15, "KDV         : ");
                        sayfayaayarliyerlestir((49), sayfay + 3, 9, String.Format("{0:0.00}", STKDV));
                        sayfayaboyluyerlestir((32), sayfay + 4, 15, "Toplam      : ");
                        sayfayaayarliyerlestir((49), sayfay + 4, 9, String.Format("{0:0.00}", STTUT));
                    }
                    if (kdvsecimi == 3)
                    {
                        sayfayaboyluyerlestir((32), sayfay + 2, 15, "Toplam      : ");
                        sayfayaayarliyerlestir((49), sayfay + 2, 9, String.Format("{0:0.00}", STTUT));
                    }
                }
                // Printing uses the same paging and sheet prompts as the layout-driven documents.
                yaziciyagonder();

            }
        }
        /// <summary>
        /// Prints document fisid with the layout settings. When isim2 is "&lt;Depo Sayım Fişi&gt;",
        /// the depot data comes from the depot in KAYNAKDEPOID; otherwise it comes from the depot
        /// in HEDEFDEPOID. Rows[0] is read directly, so the document needs at least one row with a
        /// matching depot.
        /// </summary>
        public void fisyazdir(int fisid, string isim1, string isim2)
        {
            yazdirfisid = fisid;
            yazdirkdepoisim = isim1;
            yazdirhdepoisim = isim2;
            DataTable dtb2;
            if (isim2 != "<Depo Sayım Fişi>")
            {
                dtb2 = CYREVAN.lib.LTM_sqlsorgugetir("SELECT d.FIYATKRITER,d.FIYATLISTEID,d.DEPOADRES,d.DEPOVERGIDAIRESI,d.DEPOVERGINO,y.EVRAKNO from yukleme y,depotanim d where d.ID=y.HEDEFDEPOID and y.HID=" + fisid.ToString());
                // These fields drive price selection in kalemleriayarla and the header text in
                // ustbilgileriayarla.
                yazdirfiyatkriter = CYREVAN.lib.LTMFieldN(dtb2.Rows[0], "FIYATKRITER");
                yazdirfiyatlisteid = CYREVAN.lib.LTMFieldN(dtb2.Rows[0], "FIYATLISTEID");
                yazdirdepoadres = CYREVAN.lib.LTMFieldA(dtb2.Rows[0], "DEPOADRES");
                yazdirdepovergidairesi = CYREVAN.lib.LTMFieldA(dtb2.Rows[0], "DEPOVERGIDAIRESI");
                yazdirdepovergino = CYREVAN.lib.LTMFieldA(dtb2.Rows[0], "DEPOVERGINO");
                yazdirevrakno = CYREVAN.lib.LTMFieldA(dtb2.Rows[0], "EVRAKNO");
            }
            else
            {
                dtb2 = CYREVAN.lib.LTM_sqlsorgugetir("SELECT d.FIYATKRITER,d.FIYATLISTEID,d.DEPOADRES,d.DEPOVERGIDAIRESI,d.DEPOVERGINO,y.EVRAKNO from yukleme y,depotanim d where d.ID=y.KAYNAKDEPOID and y.HID=" + fisid.ToString());
                yazdirfiyatkriter = CYREVAN.lib.LTMFieldN(dtb2.Rows[0], "FIYATKRITER");
                yazdirfiyatlisteid = CYREVAN.lib.LTMFieldN(dtb2.Rows[0], "FIYATLISTEID");
                yazdirdepoadres = CYREVAN.lib.LTMFieldA(dtb2.Rows[0], "DEPOADRES");
                yazdirdepovergidairesi = CYREVAN.lib.LTMFieldA(dtb2.Rows[0], "DEPOVERGIDAIRESI");
                yazdirdepovergino = CYREVAN.lib.LTMFieldA(dtb2.Rows[0], "DEPOVERGINO");
                yazdirevrakno = CYREVAN.lib.LTMFieldA(dtb2.Rows[0], "EVRAKNO");
            }
            //Ekgorunumden alınanlar
            sayfaayar();
            // The order is fixed: settings, blank grid, header, items, totals, then print, because
            // the totals depend on values the item pass leaves behind.
            sayfabosalt();
            sayfaayar();
            ustbilgileriayarla();
            kalemleriayarla();
            alttoplamlariayarla();
            yaziciyagonder();
        }
        /// <summary>
        /// Checks only that the bosaltma table has any rows at all; with none, it shows a message
        /// and stops. The printed content then comes from the same yukleme-based layout pass as
        /// fisyazdir, for whatever yazdirfisid and depot fields are already set.
        /// </summary>
        public void bosaltmayazdir()
        {
            yukleme = false;
            //Evrak bilgileri alınıyor.
            SqlCeCommand cmd = mainfrm.m.conn.CreateCommand();
            cmd.CommandText = "Select s.BIRIM,sum(s.MIKTAR) as MIKTAR from bosaltma s GROUP BY s.BIRIM";
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            if (ds.Tables[0].Rows.Count == 0)
            {
                FENLATIA.lib.LTM_mesaj("Henüz Araç Boşaltma Yapılmamış");
                return;
            }
            cmd.Dispose();
            da.Dispose();
            //Ekgorunumden alınanlar
            sayfaayar();
            sayfabosalt();
            sayfaayar();
            ustbilgileriayarla();
            kalemleriayarla();
            alttoplamlariayarla();
            yaziciyagonder();

        }
        /// <summary>
        /// Returns true when any row after satirno, up to SAYFABOYUY, holds a character other than
        /// a space or NUL; the scan stops at the first such cell.
        /// </summary>
        private bool sonrasindabilgivarmi(int satirno)
        {
            int i, j;
            bool b = false;
            for (i = satirno + 1; i < SAYFABOYUY; i++)
            {
                for (j = 0; j < SAYFABOYUX; j++)
                {
                    if ((!((sayfa[j, i] == ' ') || (sayfa[j, i] == 0))))
                    {
                        b = true;
                        break;
                    }
                }
                if (b == true)
                    break;
            }
            return b;
        }
        /// <summary>
        /// Counts sheets from the index mw of the last non-empty row, as mw / KAGITBOYU rounded
        /// down, plus 1. Example: the last content on row 65 with KAGITBOYU 30 gives 65 - 5 = 60,
        /// then 60 / 30 = 2, so 3 sheets. An empty grid, or content only on row 0, gives 1.
        /// </summary>
        private int sayfasayisigetir()
        {
            int i, j;
            int mw = 0;
            for (i = SAYFABOYUY - 1; i >= 0; i--)
            {
                for (j = 0; j < SAYFABOYUX; j++)
                {
                    if ((!((sayfa[j, i] == ' ') || (sayfa[j, i] == 0))))
                    {
                        mw = i;
                        break;
                    }
                }
                if (mw != 0) break;
            }
            mw = mw - (mw % KAGITBOYU);
            mw = mw / KAGITBOYU;
            return mw + 1;
        }
        /// <summary>
        /// Returns the first line of aracbilgi.led, or "" when the file does not exist; an empty
        /// file yields null from ReadLine.
        /// </summary>
        private string ekbilgigetir()
        {
            if (File.Exists("aracbilgi.led") == false) return "";
            else
            {
                string m;
                StreamReader sr = File.OpenText("aracbilgi.led");
                m = sr.ReadLine();
                sr.Close();
                return m;
            }
        }
        /// <summary>
        /// Builds the port name for SmartDevicePrintEngine. A COMPORT of 0 or above gives "COM",
        /// the number and ":", so 3 gives "COM3:"; a negative value gives "BSP" with its absolute
        /// value, so -2 gives "BSP2:".
        /// </summary>
        public string comportgetir()
        {
            string o = "";
            //COM Port Orj
            if (mainfrm.COMPORT >= 0) o = "COM" + mainfrm.COMPORT.ToString() + ":";
            //Bluetooth Printer BSP 1-x
            if (mainfrm.COMPORT < 0) o = "BSP" + (mainfrm.COMPORT * -1).ToString() + ":";
            return o;
        }
        public void yaziciyagonderSC600()
        {
        }
    }
}
