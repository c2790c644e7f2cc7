/*
 * Builds a loading, unloading or whole-stock printout as a fixed grid of characters and sends it
 * row by row to a printer on a COM or BSP port. Each public print method first checks that there
 * is data. It then copies layout settings from the static fields of mainfrm, blanks the grid, and
 * writes header captions, item rows and totals into it. Last, it streams the grid to the printer
 * with page breaks. The flag yukleme, the grid sayfa and the item counter kalemsayisi are set by
 * earlier steps and read by later ones, so those steps must run in that order. For item fields,
 * the setting ending in Y is passed as the field width, not as a row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading;
using CFPrinting;
using mainfrm = LorriNo.Mainfrm;
using STOKETIKETIBIRIMLERI = LorriNo.STOKETIKETIBIRIMLERI;

namespace SelroTia
{
    /// <summary>
    /// Borderless, maximized form with no controls. Its public methods do the printing, and the
    /// form itself draws nothing.
    /// </summary>
    public class yuklemeyazdirfrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Page buffer indexed [column, row]. SAYFABOYUX must not exceed 130 and SAYFABOYUY must
        /// not exceed 400, or writes and reads go out of range.
        /// </summary>
        private char[,] sayfa = new char[130, 400];
        /// <summary>
        /// Source of padding spaces for the width-limited writers. Padding is taken from index 1,
        /// so a field can be wider than its text by at most this string's length minus one.
        /// </summary>
        private string space = "                                                                            ";
        private string space0 = "0000000000000000000000000000000";
        /// <summary>
        /// Created anew on every call to yaziciyagonder and bound to the port that comportgetir
        /// returns.
        /// </summary>
        private SmartDevicePrintEngine SDPE;
        /// <summary>
        /// When zero or greater, every query is limited to rows whose ISLEMID equals this value.
        /// The default of -1 leaves the queries unfiltered, so all rows are printed.
        /// </summary>
        public int globalfisid = -1;

        /// <summary>
        /// True for loading and whole-stock prints, false for unloading. It picks both the source
        /// table (yukleme or bosaltma) and the caption printed at the CHKOD position.
        /// </summary>
        private bool yukleme;
        /// <summary>
        /// SAYFABOYUX and SAYFABOYUY are the page width in columns and the page height in rows.
        /// They bound every grid loop and are filled only by sayfaayar.
        /// </summary>
        private int SAYFABOYUX;
        private int SAYFABOYUY;
        /// <summary>
        /// Rows per physical sheet. Page counting and page breaks divide by it or take remainders
        /// by it.
        /// </summary>
        private int KAGITBOYU;
        private bool CHKOD;
        private int CHKOD_X;
        private int CHKOD_Y;
        private bool EKBILGI;
        private int EKBILGIX;
        private int EKBILGIY;
        private bool STOKKOD;
        private bool STOKISIM;
        private bool MIKTAR;
        private bool BIRIM;
        private bool MIKTARAMBALAJ;
        private bool BIRIMAMBALAJ;
        private bool FIYAT;
        private bool TUTAR;

        /// <summary>
        /// X is the grid column of each item field. The matching Y value is used as the field width
        /// when an item row is written, not as a row number.
        /// </summary>
        private int STOKKODX;
        private int STOKISIMX;
        private int MIKTARX;
        private int BIRIMX;
        private int MIKTARAMBALAJX;
        private int BIRIMAMBALAJX;
        private int FIYATX;
        private int TUTARX;
        private int STOKKODY;
        private int STOKISIMY;
        private int MIKTARY;
        private int BIRIMY;
        private int MIKTARAMBALAJY;
        private int BIRIMAMBALAJY;
        private int FIYATY;
        private int TUTARY;

        /// <summary>
        /// Up to three fixed texts with their own positions. Unlike the item fields, their Y value
        /// is a grid row.
        /// </summary>
        private bool METIN1 = false;
        private bool METIN2 = false;
        private bool METIN3 = false;
        private int METIN1X = 0;
        private int METIN2X = 0;
        private int METIN3X = 0;
        private int METIN1Y = 0;
        private int METIN2Y = 0;
        private int METIN3Y = 0;
        private string METIN1S = "";
        private string METIN2S = "";
        private string METIN3S = "";
        private bool TEMELBIRIM = false;
        private bool TEMELMIKTAR = false;
        private bool MIKTARGRAMAJ = false;
        private bool MIKTARBRUTGRAMAJ = false;
        private bool MIKTARUZUNLUK = false;
        private bool MIKTARALAN = false;
        private bool MIKTARHACIM = false;
        private bool MIKTARSIVIHACIM = false;
        private bool MIKTAREKNITELIK = false;

        private int TEMELBIRIMX;
        private int TEMELMIKTARX;
        private int TEMELBIRIMY;
        private int TEMELMIKTARY;
        private bool BIRIMGRAMAJ = false;
        private bool BIRIMBRUTGRAMAJ = false;
        private bool BIRIMUZUNLUK = false;
        private bool BIRIMALAN = false;
        private bool BIRIMHACIM = false;
        private bool BIRIMSIVIHACIM = false;
        private bool BIRIMEKNITELIK = false;
        private int MIKTARGRAMAJX = 0;
        private int MIKTARBRUTGRAMAJX = 0;
        private int MIKTARUZUNLUKX = 0;
        private int MIKTARALANX = 0;
        private int MIKTARHACIMX = 0;
        private int MIKTARSIVIHACIMX = 0;
        private int MIKTAREKNITELIKX = 0;

        private int BIRIMGRAMAJX = 0;
        private int BIRIMBRUTGRAMAJX = 0;
        private int BIRIMUZUNLUKX = 0;
        private int BIRIMALANX = 0;
        private int BIRIMHACIMX = 0;
        private int BIRIMSIVIHACIMX = 0;
        private int BIRIMEKNITELIKX = 0;
        private int MIKTARGRAMAJY = 0;
        private int MIKTARBRUTGRAMAJY = 0;
        private int MIKTARUZUNLUKY = 0;
        private int MIKTARALANY = 0;
        private int MIKTARHACIMY = 0;
        private int MIKTARSIVIHACIMY = 0;
        private int MIKTAREKNITELIKY = 0;

        private int BIRIMGRAMAJY = 0;
        private int BIRIMBRUTGRAMAJY = 0;
        private int BIRIMUZUNLUKY = 0;
        private int BIRIMALANY = 0;
        private int BIRIMHACIMY = 0;
        private int BIRIMSIVIHACIMY = 0;
        private int BIRIMEKNITELIKY = 0;

        /// <summary>
        /// First grid row for item lines. Item n goes to row KALEMBASLANGIC + n, and the rows above
        /// it are printed again on every new sheet.
        /// </summary>
        private int KALEMBASLANGIC;
        private bool ALTTOPLAM_MIKTAR = false;
        private bool ALTTOPLAM_MIKTARAMBALAJ = false;
        private bool ALTTOPLAM_MIKTARGRAMAJ = false;
        private bool ALTTOPLAM_MIKTARBRUTGRAMAJ = false;
        private bool ALTTOPLAM_MIKTARUZUNLUK = false;
        private bool ALTTOPLAM_MIKTARALAN = false;
        private bool ALTTOPLAM_MIKTARHACIM = false;
        private bool ALTTOPLAM_MIKTARSIVIHACIM = false;
        private bool ALTTOPLAM_TUTAR = false;
        /// <summary>
        /// Number of rows left empty between the last item and the totals block.
        /// </summary>
        private int ALTTOPLAMBASLANGIC;
        /// <summary>
        /// Count of item rows written by the last item pass. The totals methods use it to place
        /// themselves below the items.
        /// </summary>
        private int kalemsayisi;
        /// <summary>
        /// Running sums of the attribute amounts and the line amounts, rebuilt on each item pass.
        /// </summary>
        private double alttoplam_miktargramaj = 0;
        private double alttoplam_miktarbrutgramaj = 0;
        private double alttoplam_miktaruzunluk = 0;
        private double alttoplam_miktaralan = 0;
        private double alttoplam_miktarhacim = 0;
        private double alttoplam_miktarsivihacim = 0;
        private double alttoplam_tutar = 0;

        /// <summary>
        /// Date, time and actual-date switches with their column and row. All three are filled from
        /// the clock at print time.
        /// </summary>
        private bool TARIH;
        private int TARIHX;
        private int TARIHY;
        private bool SAAT;
        private int SAATX;
        private int SAATY;
        private bool FIILITARIH;
        private int FIILITARIHX;
        private int FIILITARIHY;

        public yuklemeyazdirfrm()
        {
            //
            // Windows Form Tasarımcısı için gerekli
            //
            InitializeComponent();
        }

        /// <summary>
        /// Kullanılan tüm kaynakları temizleyin.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Tasarımcı desteği için gerekli metot - bu metodun içeriğini 
        /// kod düzenleyici ile değiştirmeyin.
        /// </summary>
        private void InitializeComponent() 
        {
            this.SuspendLayout();
            // 
            // yuklemeyazdirfrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "yuklemeyazdirfrm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Hooked to Load but empty. All work starts from the public print methods.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Copies every layout switch and coordinate from the static settings on mainfrm, so the
        /// later steps read values taken at print time. It must run before sayfabosalt, whose loop
        /// bounds come from here.
        /// </summary>
        private void sayfaayar()
        {
            SAYFABOYUX = mainfrm.SAYFABOYUX;
            SAYFABOYUY = mainfrm.SAYFABOYUY;
            KAGITBOYU = mainfrm.KAGITBOYU;
            CHKOD = mainfrm.CHKOD;
            CHKOD_X = mainfrm.CHKOD_X;
            CHKOD_Y = mainfrm.CHKOD_Y;
            // Several settings arrive under other names: EKMETIN feeds EKBILGI, MAMBALAJ and
            // BAMBALAJ feed the packaging fields, and BIRIMALTTOPLAM and BIRIMAMBALAJALTTOPLAM
            // feed the two quantity total switches.
            EKBILGI = mainfrm.EKMETIN;
            EKBILGIX = mainfrm.EKMETINX;
            EKBILGIY = mainfrm.EKMETINY;
            // The item start row is also how many header rows are reprinted after each page break.
            KALEMBASLANGIC = mainfrm.KALEMBASLANGIC;
            STOKKOD = mainfrm.STOKKOD;
            STOKKODX = mainfrm.STOKKODX;
            STOKKODY = mainfrm.STOKKODY;
            STOKISIM = mainfrm.STOKISIM;
            STOKISIMX = mainfrm.STOKISIMX;
            STOKISIMY = mainfrm.STOKISIMY;
            MIKTAR = mainfrm.MIKTAR;
            MIKTARX = mainfrm.MIKTARX;
            MIKTARY = mainfrm.MIKTARY;
            BIRIM = mainfrm.BIRIM;
            BIRIMX = mainfrm.BIRIMX;
            BIRIMY = mainfrm.BIRIMY;
            MIKTARAMBALAJ = mainfrm.MAMBALAJ;
            MIKTARAMBALAJX = mainfrm.MAMBALAJX;
            MIKTARAMBALAJY = mainfrm.MAMBALAJY;
            BIRIMAMBALAJ = mainfrm.BAMBALAJ;
            BIRIMAMBALAJX = mainfrm.BAMBALAJX;
            BIRIMAMBALAJY = mainfrm.BAMBALAJY;
            FIYAT = mainfrm.FIYAT;
            FIYATX = mainfrm.FIYATX;
            FIYATY = mainfrm.FIYATY;
            TUTAR = mainfrm.TUTAR;
            TUTARX = mainfrm.TUTARX;
            TUTARY = mainfrm.TUTARY;
            TEMELMIKTAR = mainfrm.TEMELMIKTAR;
            TEMELMIKTARX = mainfrm.TEMELMIKTARX;
            TEMELMIKTARY = mainfrm.TEMELMIKTARY;
            TEMELBIRIM = mainfrm.TEMELBIRIM;
            TEMELBIRIMX = mainfrm.TEMELBIRIMX;
            TEMELBIRIMY = mainfrm.TEMELBIRIMY;
            MIKTARGRAMAJ = mainfrm.MIKTARGRAMAJ;
            MIKTARBRUTGRAMAJ = mainfrm.MIKTARBRUTGRAMAJ;
            MIKTARUZUNLUK = mainfrm.MIKTARUZUNLUK;
            MIKTARALAN = mainfrm.MIKTARALAN;
            MIKTARHACIM = mainfrm.MIKTARHACIM;
            MIKTARSIVIHACIM = mainfrm.MIKTARSIVIHACIM;
            MIKTAREKNITELIK = mainfrm.MIKTAREKNITELIK;
            BIRIMGRAMAJ = mainfrm.BIRIMGRAMAJ;
            BIRIMBRUTGRAMAJ = mainfrm.BIRIMBRUTGRAMAJ;
            BIRIMUZUNLUK = mainfrm.BIRIMUZUNLUK;
            BIRIMALAN = mainfrm.BIRIMALAN;
            BIRIMHACIM = mainfrm.BIRIMHACIM;
            BIRIMSIVIHACIM = mainfrm.BIRIMSIVIHACIM;
            BIRIMEKNITELIK = mainfrm.BIRIMEKNITELIK;
            MIKTARGRAMAJX = mainfrm.MIKTARGRAMAJX;
            MIKTARBRUTGRAMAJX = mainfrm.MIKTARBRUTGRAMAJX;
            MIKTARUZUNLUKX = mainfrm.MIKTARUZUNLUKX;
            MIKTARALANX = mainfrm.MIKTARALANX;
            MIKTARHACIMX = mainfrm.MIKTARHACIMX;
            MIKTARSIVIHACIMX = mainfrm.MIKTARSIVIHACIMX;
            MIKTAREKNITELIKX = mainfrm.MIKTAREKNITELIKX;
            BIRIMGRAMAJX = mainfrm.BIRIMGRAMAJX;
            BIRIMBRUTGRAMAJX = mainfrm.BIRIMBRUTGRAMAJX;
            BIRIMUZUNLUKX = mainfrm.BIRIMUZUNLUKX;
            BIRIMALANX = mainfrm.BIRIMALANX;
            BIRIMHACIMX = mainfrm.BIRIMHACIMX;
            BIRIMSIVIHACIMX = mainfrm.BIRIMSIVIHACIMX;
            BIRIMEKNITELIKX = mainfrm.BIRIMEKNITELIKX;
            MIKTARGRAMAJY = mainfrm.MIKTARGRAMAJY;
            MIKTARBRUTGRAMAJY = mainfrm.MIKTARBRUTGRAMAJY;
            MIKTARUZUNLUKY = mainfrm.MIKTARUZUNLUKY;
            MIKTARALANY = mainfrm.MIKTARALANY;
            MIKTARHACIMY = mainfrm.MIKTARHACIMY;
            MIKTARSIVIHACIMY = mainfrm.MIKTARSIVIHACIMY;
            MIKTAREKNITELIKY = mainfrm.MIKTAREKNITELIKY;
            BIRIMGRAMAJY = mainfrm.BIRIMGRAMAJY;
            BIRIMBRUTGRAMAJY = mainfrm.BIRIMBRUTGRAMAJY;
            BIRIMUZUNLUKY = mainfrm.BIRIMUZUNLUKY;
            BIRIMALANY = mainfrm.BIRIMALANY;
            BIRIMHACIMY = mainfrm.BIRIMHACIMY;
            BIRIMSIVIHACIMY = mainfrm.BIRIMSIVIHACIMY;
            BIRIMEKNITELIKY = mainfrm.BIRIMEKNITELIKY;
            ALTTOPLAMBASLANGIC = mainfrm.ALTTOPLAMBASLANGIC;
            // Total switches. Only the amount, unit-quantity, packaging and gross-weight totals
            // are printed by alttoplamlariayarla.
            ALTTOPLAM_MIKTAR = mainfrm.BIRIMALTTOPLAM;
            ALTTOPLAM_MIKTARAMBALAJ = mainfrm.BIRIMAMBALAJALTTOPLAM;
            ALTTOPLAM_MIKTARGRAMAJ = mainfrm.ALTTOPLAM_MIKTARGRAMAJ;
            ALTTOPLAM_MIKTARBRUTGRAMAJ = mainfrm.ALTTOPLAM_MIKTARBRUTGRAMAJ;
            ALTTOPLAM_MIKTARUZUNLUK = mainfrm.ALTTOPLAM_MIKTARUZUNLUK;
            ALTTOPLAM_MIKTARALAN = mainfrm.ALTTOPLAM_MIKTARALAN;
            ALTTOPLAM_MIKTARHACIM = mainfrm.ALTTOPLAM_MIKTARHACIM;
            ALTTOPLAM_MIKTARSIVIHACIM = mainfrm.ALTTOPLAM_MIKTARSIVIHACIM;
            ALTTOPLAM_TUTAR = mainfrm.ALTTOPLAM_TUTAR;

            TARIH = mainfrm.TARIH;
            TARIHX = mainfrm.TARIHX;
            TARIHY = mainfrm.TARIHY;
            SAAT = mainfrm.SAAT;
            SAATX = mainfrm.SAATX;
            SAATY = mainfrm.SAATY;
            FIILITARIH = mainfrm.FIILITARIH;
            FIILITARIHX = mainfrm.FIILITARIHX;
            FIILITARIHY = mainfrm.FIILITARIHY;

            METIN1 = mainfrm.METIN1;
            METIN1X = mainfrm.METIN1X;
            METIN1Y = mainfrm.METIN1Y;
            METIN1S = mainfrm.METIN1S;
            METIN2 = mainfrm.METIN2;
            METIN2X = mainfrm.METIN2X;
            METIN2Y = mainfrm.METIN2Y;
            METIN2S = mainfrm.METIN2S;
            METIN3 = mainfrm.METIN3;
            METIN3X = mainfrm.METIN3X;
            METIN3Y = mainfrm.METIN3Y;
            METIN3S = mainfrm.METIN3S;
        }
        /// <summary>
        /// Fills the used area of the grid with spaces so that text from an earlier print does not
        /// carry over. Cells outside SAYFABOYUX by SAYFABOYUY keep their old content; at first that
        /// is the NUL character, which the blank checks also treat as empty.
        /// </summary>
        private void sayfabosalt()
        {
            for (int x = 0; x < SAYFABOYUX; x++)
            {
                for (int y = 0; y < SAYFABOYUY; y++)
                {
                    sayfa[x, y] = ' ';
                }
            }
        }
        /// <summary>
        /// Writes text starting at a 1-based column, with no width limit. Column x lands in index x
        /// - 1, so x must be at least 1, and the text must end within the grid width.
        /// </summary>
        private void sayfayayerlestir(int x, int y, string m)
        {
            // Turkish letters are reduced to ASCII first, because each grid char is later cast to
            // a single byte when it is sent to the printer.
            string metin = turkcekkirp(m);
            for (int t = 0; t < metin.Length; t++)
            {
                sayfa[x+t-1, y] = metin[t];
            }
        }
        /// <summary>
        /// Right-aligns text in a field of width boy that starts at 0-based column x. For example,
        /// with boy 5, the text "12" becomes "   12", and "1234567" keeps its rightmost five
        /// characters, "34567".
        /// </summary>
        private void sayfayaayarliyerlestir(int x, int y, int boy, string m)
        {
            int t = 0;
            string metin = turkcekkirp(m);
            string metin2;
            if (metin.Length > boy)
            {
                // When the text is too long, its leftmost characters are dropped, so the low-order
                // digits of a number stay visible.
                metin2 = metin.Substring(metin.Length - boy, boy);
            }
            else
            {
                // Short text is padded on the left. boy must be at least 1 and no smaller than the
                // text length; otherwise Substring throws.
                metin2 = space.Substring(1, boy - metin.Length) + metin;
            }
            // Fills columns x to x + boy - 1 from right to left. The written span is always
            // exactly boy cells.
            for (t = boy - 1; t >= 0; t--)
            {
                sayfa[x + t, y] = metin2[t];
            }
        }
        /// <summary>
        /// Left-aligns text in a field of width boy at a 1-based column, as sayfayayerlestir does.
        /// For example, with boy 5, "ABCDEFG" becomes "ABCDE" and "AB" becomes "AB" followed by
        /// three spaces.
        /// </summary>
        private void sayfayaboyluyerlestir(int x, int y, int boy, string m)
        {
            int t = 0;
            string metin = turkcekkirp(m);
            string metin2;
            if (metin.Length > boy)
            {
                metin2 = metin.Substring(0, boy);
            }
            else
            {
                // Short text is padded on the right, so the field always covers boy cells, from
                // index x - 1 to x + boy - 2.
                metin2 = metin + space.Substring(1, boy - metin.Length);
            }
            for (t = 0; t < metin2.Length; t++)
            {
                sayfa[x + t - 1, y] = metin2[t];
            }
        }
        /// <summary>
        /// Replaces the six Turkish uppercase and six lowercase letters with plain ASCII
        /// look-alikes. For example, "Şişe" becomes "Sise" and "İade" becomes "Iade". Other
        /// characters pass through unchanged, so any character above 255 is still cut to its low
        /// byte when sent.
        /// </summary>
        private string turkcekkirp(string x)
        {
            string strturkcekarakter;
            strturkcekarakter = x;
            strturkcekarakter = strturkcekarakter.Replace("İ", "I");
            strturkcekarakter = strturkcekarakter.Replace("Ç", "C");
            strturkcekarakter = strturkcekarakter.Replace("Ö", "O");
            strturkcekarakter = strturkcekarakter.Replace("Ü", "U");
            strturkcekarakter = strturkcekarakter.Replace("Ğ", "G");
            strturkcekarakter = strturkcekarakter.Replace("Ş", "S");
            strturkcekarakter = strturkcekarakter.Replace("ı", "i");
            strturkcekarakter = strturkcekarakter.Replace("ç", "c");
            strturkcekarakter = strturkcekarakter.Replace("ö", "o");
            strturkcekarakter = strturkcekarakter.Replace("ü", "u");
            strturkcekarakter = strturkcekarakter.Replace("ğ", "g");
            strturkcekarakter = strturkcekarakter.Replace("ş", "s");
            return strturkcekarakter;
        }
        /// <summary>
        /// Writes the header texts at their configured column and row. Each item is written only if
        /// its switch is on.
        /// </summary>
        private void ustbilgileriayarla()
        {
            // The caption depends on yukleme, which the calling print method sets before this
            // runs.
            if (yukleme)
            {
                if (CHKOD) sayfayayerlestir(CHKOD_X, CHKOD_Y, "Muht.Müşt.Dağıt.Üzere Yüklenen");
            }
            else
            {
                if (CHKOD) sayfayayerlestir(CHKOD_X, CHKOD_Y, "Araçtan Depoya İade");
            }
            if (EKBILGI)
            {
                sayfayayerlestir(EKBILGIX, EKBILGIY, mainfrm.EKMETINS);
            }
            if (TARIH)
            {
                sayfayayerlestir(TARIHX, TARIHY, String.Format("{0:dd.MM.yyyy}", System.DateTime.Now));
            }
            if (SAAT)
            {
                // "hh" gives the hour on a 12-hour clock, without an AM/PM marker.
                sayfayayerlestir(SAATX, SAATY, String.Format("{0:hh:mm:ss}", System.DateTime.Now));
            }
            if (FIILITARIH)
            {
                // The actual-date field is also filled from the current clock, so it prints the
                // same day as TARIH.
                sayfayayerlestir(FIILITARIHX, FIILITARIHY, String.Format("{0:dd.MM.yyyy}", System.DateTime.Now));
            }
            if (METIN1)
            {
                sayfayayerlestir(METIN1X, METIN1Y, METIN1S);
            }
            if (METIN2)
            {
                sayfayayerlestir(METIN2X, METIN2Y, METIN2S);
            }
            if (METIN3)
            {
                sayfayayerlestir(METIN3X, METIN3Y, METIN3S);
            }
        }
        /// <summary>
        /// Fills the item rows. It builds a query for the current mode, computes a price, an amount
        /// and optional attribute amounts for each row, writes the enabled fields into the grid,
        /// and accumulates totals. At the end, kalemsayisi holds the number of rows written, which
        /// alttoplamlariayarla relies on.
        /// </summary>
        private void kalemleriayarla()
        {
            SqlCeCommand cmdp = mainfrm.m.conn.CreateCommand();
            string sql;
            // Four query variants: loading or unloading table, each with or without the stock
            // attribute columns. Apart from that they differ only in the table name.
            if (yukleme)
            {
                if (!mainfrm.STOKEKNITELIKLERKULLANILIYOR)
                {
                    sql = "Select s.*,st.STOKKOD,st.STOKISIM,st.KISAISIM,";
                    // FIYATKRITER 0 to 4 selects one of the price columns FIYAT1 to FIYAT5 as
                    // FIYATSTOK. A value of -1, or any other value, gives a constant 0.
                    if (mainfrm.FIYATKRITER == -1) sql += "0 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 0) sql += "st.FIYAT1 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 1) sql += "st.FIYAT2 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 2) sql += "st.FIYAT3 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 3) sql += "st.FIYAT4 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 4) sql += "st.FIYAT5 as FIYATSTOK ";
                    else sql += "0 as FIYATSTOK ";
                    // Each movement row is joined to its stock definition through STOKID. A
                    // movement whose stock ID has no match is not printed.
                    sql += "from yukleme s,stoktanim st where (s.STOKID=st.ID)";
                    if (globalfisid >= 0) sql = sql + " and s.ISLEMID=" + globalfisid;
                    cmdp.CommandText = sql;
                }
                else
                {
                    // The attribute variant ends the price column with a comma, because the
                    // per-unit attribute columns and their unit codes follow it.
                    sql = "Select s.*,st.STOKKOD,st.STOKISIM,st.KISAISIM,";
                    if (mainfrm.FIYATKRITER == -1) sql += "0 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 0) sql += "st.FIYAT1 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 1) sql += "st.FIYAT2 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 2) sql += "st.FIYAT3 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 3) sql += "st.FIYAT4 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 4) sql += "st.FIYAT5 as FIYATSTOK,";
                    else sql += "0 as FIYATSTOK,";
                    sql += "st.BIRIMGRAMAJ,st.BIRIMGRAMAJBIRIM,";
                    sql += "st.BIRIMBRUTGRAMAJ,st.BIRIMBRUTGRAMAJBIRIM,";
                    sql += "st.BIRIMUZUNLUK,st.BIRIMUZUNLUKBIRIM,";
                    sql += "st.BIRIMALAN,st.BIRIMALANBIRIM,";
                    sql += "st.BIRIMHACIM,st.BIRIMHACIMBIRIM,";
                    sql += "st.BIRIMSIVIHACIM,st.BIRIMSIVIHACIMBIRIM,";
                    sql += "st.BIRIMEKNITELIK,st.BIRIMEKNITELIKBIRIM";
                    sql += " from yukleme s,stoktanim st where (s.STOKID=st.ID)";
                    if (globalfisid >= 0) sql = sql + " and s.ISLEMID=" + globalfisid;
                    cmdp.CommandText = sql;
                }
            }
            else
            {
                if (!mainfrm.STOKEKNITELIKLERKULLANILIYOR)
                {
                    sql = "Select s.*,st.STOKKOD,st.STOKISIM,st.KISAISIM,";
                    if (mainfrm.FIYATKRITER == -1) sql += "0 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 0) sql += "st.FIYAT1 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 1) sql += "st.FIYAT2 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 2) sql += "st.FIYAT3 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 3) sql += "st.FIYAT4 as FIYATSTOK ";
                    else if (mainfrm.FIYATKRITER == 4) sql += "st.FIYAT5 as FIYATSTOK ";
                    else sql += "0 as FIYATSTOK ";
                    sql += "from bosaltma s,stoktanim st where (s.STOKID=st.ID)";
                    if (globalfisid >= 0) sql = sql + " and s.ISLEMID=" + globalfisid;
                    cmdp.CommandText = sql;
                }
                else
                {
                    sql = "Select s.*,st.STOKKOD,st.STOKISIM,st.KISAISIM,";
                    if (mainfrm.FIYATKRITER == -1) sql += "0 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 0) sql += "st.FIYAT1 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 1) sql += "st.FIYAT2 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 2) sql += "st.FIYAT3 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 3) sql += "st.FIYAT4 as FIYATSTOK,";
                    else if (mainfrm.FIYATKRITER == 4) sql += "st.FIYAT5 as FIYATSTOK,";
                    else sql += "0 as FIYATSTOK,";
                    sql += "st.BIRIMGRAMAJ,st.BIRIMGRAMAJBIRIM,";
                    sql += "st.BIRIMBRUTGRAMAJ,st.BIRIMBRUTGRAMAJBIRIM,";
                    sql += "st.BIRIMUZUNLUK,st.BIRIMUZUNLUKBIRIM,";
                    sql += "st.BIRIMALAN,st.BIRIMALANBIRIM,";
                    sql += "st.BIRIMHACIM,st.BIRIMHACIMBIRIM,";
                    sql += "st.BIRIMSIVIHACIM,st.BIRIMSIVIHACIMBIRIM,";
                    sql += "st.BIRIMEKNITELIK,st.BIRIMEKNITELIKBIRIM";
                    sql += " from bosaltma s,stoktanim st where (s.STOKID=st.ID)";
                    if (globalfisid >= 0) sql = sql + " and s.ISLEMID=" + globalfisid;
                    cmdp.CommandText = sql;
                }
            }
            // Fill opens the shared connection if it is closed and returns the rows in
            // ds.Tables[0].
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmdp);
            DataSet ds = new DataSet();

            da.Fill(ds);
            // The item count and all running totals are reset before the loop, so a second print
            // on the same form instance does not add to earlier results.
            kalemsayisi = 0;
            // Declared outside the loop, so each value carries over to the next row unless that
            // row sets it again.
            double birimgramaj, birimbrutgramaj, birimuzunluk, birimalan, birimhacim, birimsivihacim, birimeknitelik, miktargramaj, miktarbrutgramaj, miktaruzunluk, miktareknitelik, miktaralan, miktarhacim, miktarsivihacim;
            string gramajbirim, brutgramajbirim, uzunlukbirim, alanbirim, hacimbirim, sivihacimbirim, eknitelikbirim;
            birimgramaj = 0; birimbrutgramaj = 0; birimuzunluk = 0; birimalan = 0; birimhacim = 0; birimsivihacim = 0; birimeknitelik = 0; miktargramaj = 0; miktarbrutgramaj = 0; miktaruzunluk = 0; miktareknitelik = 0; miktaralan = 0; miktarhacim = 0; miktarsivihacim = 0;
            gramajbirim = ""; brutgramajbirim = ""; uzunlukbirim = ""; alanbirim = ""; hacimbirim = ""; sivihacimbirim = ""; eknitelikbirim = "";
            alttoplam_miktargramaj = 0;
            alttoplam_miktarbrutgramaj = 0;
            alttoplam_miktaralan = 0;
            alttoplam_miktaruzunluk = 0;
            alttoplam_miktarhacim = 0;
            alttoplam_miktarsivihacim = 0;
            alttoplam_tutar = 0;
            double gorunenmiktar, temelmiktar, fiyatstok, tutar;
            for (int kalemno = 0; kalemno < ds.Tables[0].Rows.Count; kalemno++)
            {
                DataRow dr = ds.Tables[0].Rows[kalemno];
                // MIKTAR2 is the quantity in the displayed unit and MIKTAR the quantity in the
                // base unit. These conversions are outside the try, so a value that cannot be
                // converted stops the whole method.
                gorunenmiktar = Convert.ToDouble(dr["MIKTAR2"]);
                temelmiktar = Convert.ToDouble(dr["MIKTAR"]);
                try
                {
                    // A missing or unconvertible price falls to the catch and counts as 0. Such a
                    // line then prints no price or amount.
                    fiyatstok = Convert.ToDouble(dr["FIYATSTOK"]);
                    // The price is scaled by the ratio of displayed to base quantity. For example,
                    // MIKTAR2 2, MIKTAR 24 and FIYATSTOK 12 give 2 / 24 * 12 = 1. If either
                    // quantity is zero or negative, the stored price is kept.
                    if ((temelmiktar > 0) && (gorunenmiktar > 0)) fiyatstok = (gorunenmiktar / temelmiktar) * fiyatstok;
                    fiyatstok = Math.Round(fiyatstok, 4);
                }
                catch
                {
                    fiyatstok = 0;
                }
                // Amount = base quantity × scaled price, rounded to 2 decimals. With the numbers
                // above, 24 × 1 = 24.00, which is added to the amount total.
                tutar = Math.Round(temelmiktar * fiyatstok, 2);
                alttoplam_tutar += tutar;
                if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
                {
                    // Per-unit attribute values are read through the LTMField helpers.
                    birimgramaj = CYREVAN.lib.LTMFieldF(dr, "BIRIMGRAMAJ");
                    birimbrutgramaj = CYREVAN.lib.LTMFieldF(dr, "BIRIMBRUTGRAMAJ");
                    birimuzunluk = CYREVAN.lib.LTMFieldF(dr, "BIRIMUZUNLUK");
                    birimalan = CYREVAN.lib.LTMFieldF(dr, "BIRIMALAN");
                    birimhacim = CYREVAN.lib.LTMFieldF(dr, "BIRIMHACIM");
                    birimsivihacim = CYREVAN.lib.LTMFieldF(dr, "BIRIMSIVIHACIM");
                    birimeknitelik = CYREVAN.lib.LTMFieldF(dr, "BIRIMEKNITELIK");
                    // Each attribute amount is the per-unit value times the base quantity, rounded
                    // to 3 decimals; for example, 0.25 × 24 = 6. The extra attribute is rounded to
                    // a whole number.
                    miktargramaj = Math.Round(birimgramaj * temelmiktar, 3);
                    miktarbrutgramaj = Math.Round(birimbrutgramaj * temelmiktar, 3);
                    miktaruzunluk = Math.Round(birimuzunluk * temelmiktar, 3);
                    miktaralan = Math.Round(birimalan * temelmiktar, 3);
                    miktarhacim = Math.Round(birimhacim * temelmiktar, 3);
                    miktarsivihacim = Math.Round(birimsivihacim * temelmiktar, 3);
                    miktareknitelik = Math.Round(birimeknitelik * temelmiktar, 0);

                    // Unit codes are compared with STOKETIKETIBIRIMLERI values to choose a short
                    // label. The same length codes serve area, volume and liquid volume, with a
                    // suffix or a liquid name added. A code that matches none of these leaves the
                    // label from an earlier row, or an empty label on the first row.
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.GRAM) gramajbirim = "Gr";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIGRAM) gramajbirim = "Cg";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIGRAM) gramajbirim = "Mg";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOGRAM) gramajbirim = "Kg";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.TON) gramajbirim = "Ton";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.GRAM) brutgramajbirim = "Gr";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIGRAM) brutgramajbirim = "Cg";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIGRAM) brutgramajbirim = "Mg";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOGRAM) brutgramajbirim = "Kg";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.TON) brutgramajbirim = "Ton";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMUZUNLUKBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIMETRE) uzunlukbirim = "Mm";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMUZUNLUKBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIMETRE) uzunlukbirim = "Cm";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMUZUNLUKBIRIM") == (int)STOKETIKETIBIRIMLERI.METRE) uzunlukbirim = "M";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMUZUNLUKBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOMETRE) uzunlukbirim = "Km";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMALANBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIMETRE) alanbirim = "Mm2";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMALANBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIMETRE) alanbirim = "Cm2";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMALANBIRIM") == (int)STOKETIKETIBIRIMLERI.METRE) alanbirim = "M2";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMALANBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOMETRE) alanbirim = "Km2";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIMETRE) hacimbirim = "Mm3";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIMETRE) hacimbirim = "Cm3";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.METRE) hacimbirim = "M3";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOMETRE) hacimbirim = "Km3";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMSIVIHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIMETRE) sivihacimbirim = "ml";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMSIVIHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIMETRE) sivihacimbirim = "cl";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMSIVIHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.METRE) sivihacimbirim = "l";
                    if (CYREVAN.lib.LTMFieldN(dr, "BIRIMSIVIHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOMETRE) sivihacimbirim = "kl";
                    // The extra attribute's unit is read as free text rather than mapped from a
                    // code.
                    eknitelikbirim = CYREVAN.lib.LTMFieldA(dr, "BIRIMEKNITELIKBIRIM");
                }
                // Each field goes on row KALEMBASLANGIC + kalemno. The setting ending in Y is
                // passed as the width, so long codes and names are cut to that many columns.
                if (STOKKOD) sayfayaboyluyerlestir(STOKKODX, KALEMBASLANGIC + kalemno, STOKKODY, dr["STOKKOD"].ToString());
                if (STOKISIM)
                {
                    // With URUNKISAISIMAYAR_CIKTI equal to 1, the short name is printed if it is
                    // not empty, and the full name is used otherwise. Any other value always
                    // prints the full name.
                    if (mainfrm.URUNKISAISIMAYAR_CIKTI == 1)
                    {
                        if (CYREVAN.lib.LTMFieldA(dr, "KISAISIM") == "")
                        {
                            sayfayaboyluyerlestir(STOKISIMX, KALEMBASLANGIC + kalemno, STOKISIMY, dr["STOKISIM"].ToString());
                        }
                        else
                        {
                            sayfayaboyluyerlestir(STOKISIMX, KALEMBASLANGIC + kalemno, STOKISIMY, dr["KISAISIM"].ToString());
                        }
                    }
                    else
                    {
                        sayfayaboyluyerlestir(STOKISIMX, KALEMBASLANGIC + kalemno, STOKISIMY, dr["STOKISIM"].ToString());
                    }
                }
                // BIRIM2 and MIKTAR2 are the displayed unit and quantity. BIRIM and MIKTAR,
                // written by the TEMEL fields, are the base unit and quantity.
                if (BIRIM) sayfayaboyluyerlestir(BIRIMX, KALEMBASLANGIC + kalemno, BIRIMY, dr["BIRIM2"].ToString());
                // Quantities go through mstrgetir and are right-aligned, so the digits of
                // different rows line up on the right edge of the field.
                if (MIKTAR) sayfayaayarliyerlestir(MIKTARX, KALEMBASLANGIC + kalemno, MIKTARY, mstrgetir(Convert.ToDouble(dr["MIKTAR2"])).Replace(".000", "    "));
                if (TEMELBIRIM) sayfayaboyluyerlestir(TEMELBIRIMX, KALEMBASLANGIC + kalemno, TEMELBIRIMY, dr["BIRIM"].ToString());
                if (TEMELMIKTAR) sayfayaayarliyerlestir(TEMELMIKTARX, KALEMBASLANGIC + kalemno, TEMELMIKTARY, mstrgetir(Convert.ToDouble(dr["MIKTAR"])).Replace(".000", "    "));
                // Packaging unit and count are written only for rows with a positive packaging
                // quantity, so other rows leave those columns blank.
                if (Convert.ToDouble(dr["MIKTARAMBALAJ"]) > 0)
                {
                    if (BIRIMAMBALAJ) sayfayaboyluyerlestir(BIRIMAMBALAJX, KALEMBASLANGIC + kalemno, BIRIMAMBALAJY, dr["BIRIMAMBALAJ"].ToString());
                    // "{0:0}" rounds the packaging count to a whole number.
                    if (MIKTARAMBALAJ) sayfayaayarliyerlestir(MIKTARAMBALAJX, KALEMBASLANGIC + kalemno, MIKTARAMBALAJY, String.Format("{0:0}", Convert.ToDouble(dr["MIKTARAMBALAJ"].ToString()), 3));
                }
                // Price and amount print only when a price column is selected and the scaled price
                // is positive. The amount still counts toward the total whatever is printed.
                if (mainfrm.FIYATKRITER >= 0)
                {
                    if (fiyatstok > 0)
                    {
                        // The price uses default double formatting with up to 4 decimals kept from
                        // the rounding. The amount is always shown with two decimals.
                        if (FIYAT) sayfayaayarliyerlestir(FIYATX, KALEMBASLANGIC + kalemno, FIYATY, fiyatstok.ToString());
                        if (TUTAR) sayfayaayarliyerlestir(TUTARX, KALEMBASLANGIC + kalemno, TUTARY, tutar.ToString("0.00"));
                    }
                }
                // Each attribute prints only when its amount is positive, and its total grows only
                // in that case.
                if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
                {
                    if (miktargramaj > 0)
                    {
                        // Attribute rows use kalemsayisi, which is incremented at the end of each
                        // pass, so it matches kalemno here.
                        if (MIKTARGRAMAJ) sayfayaayarliyerlestir(MIKTARGRAMAJX, KALEMBASLANGIC + kalemsayisi, MIKTARGRAMAJY, miktargramaj.ToString());
                        if (BIRIMGRAMAJ) sayfayaboyluyerlestir(BIRIMGRAMAJX, KALEMBASLANGIC + kalemsayisi, BIRIMGRAMAJY, gramajbirim);
                        alttoplam_miktargramaj += miktargramaj;
                    }
                    if (miktarbrutgramaj > 0)
                    {
                        if (MIKTARBRUTGRAMAJ) sayfayaayarliyerlestir(MIKTARBRUTGRAMAJX, KALEMBASLANGIC + kalemsayisi, MIKTARBRUTGRAMAJY, miktarbrutgramaj.ToString());
                        if (BIRIMBRUTGRAMAJ) sayfayaboyluyerlestir(BIRIMBRUTGRAMAJX, KALEMBASLANGIC + kalemsayisi, BIRIMBRUTGRAMAJY, brutgramajbirim);
                        alttoplam_miktarbrutgramaj += miktarbrutgramaj;
                    }
                    if (miktaruzunluk > 0)
                    {
                        if (MIKTARUZUNLUK) sayfayaayarliyerlestir(MIKTARUZUNLUKX, KALEMBASLANGIC + kalemsayisi, MIKTARUZUNLUKY, miktaruzunluk.ToString());
                        if (BIRIMUZUNLUK) sayfayaboyluyerlestir(BIRIMUZUNLUKX, KALEMBASLANGIC + kalemsayisi, BIRIMUZUNLUKY, uzunlukbirim);
                        alttoplam_miktaruzunluk += miktaruzunluk;
                    }
                    if (miktaralan > 0)
                    {
                        if (MIKTARALAN) sayfayaayarliyerlestir(MIKTARALANX, KALEMBASLANGIC + kalemsayisi, MIKTARALANY, miktaralan.ToString());
                        if (BIRIMALAN) sayfayaboyluyerlestir(BIRIMALANX, KALEMBASLANGIC + kalemsayisi, BIRIMALANY, alanbirim);
                        alttoplam_miktaralan += miktaralan;
                    }
                    if (miktarhacim > 0)
                    {
                        if (MIKTARHACIM) sayfayaayarliyerlestir(MIKTARHACIMX, KALEMBASLANGIC + kalemsayisi, MIKTARHACIMY, miktarhacim.ToString());
                        if (BIRIMHACIM) sayfayaboyluyerlestir(BIRIMHACIMX, KALEMBASLANGIC + kalemsayisi, BIRIMHACIMY, hacimbirim);
                        alttoplam_miktarhacim += miktarhacim;
                    }
                    if (miktarsivihacim > 0)
                    {
                        if (MIKTARSIVIHACIM) sayfayaayarliyerlestir(MIKTARSIVIHACIMX, KALEMBASLANGIC + kalemsayisi, MIKTARSIVIHACIMY, miktarsivihacim.ToString());
                        if (BIRIMSIVIHACIM) sayfayaboyluyerlestir(BIRIMSIVIHACIMX, KALEMBASLANGIC + kalemsayisi, BIRIMSIVIHACIMY, sivihacimbirim);
                        alttoplam_miktarsivihacim += miktarsivihacim;
                    }
                    // The extra attribute has no running total, so the totals block never shows
                    // it.
                    if (miktareknitelik > 0)
                    {
                        if (MIKTAREKNITELIK) sayfayaayarliyerlestir(MIKTAREKNITELIKX, KALEMBASLANGIC + kalemsayisi, MIKTAREKNITELIKY, miktareknitelik.ToString());
                        if (BIRIMEKNITELIK) sayfayaboyluyerlestir(BIRIMEKNITELIKX, KALEMBASLANGIC + kalemsayisi, BIRIMEKNITELIKY, eknitelikbirim);
                    }
                }
                kalemsayisi++;
            }
        }
        /// <summary>
        /// Fills item rows from the stock table itself, one row per stock with a positive quantity,
        /// for the whole-stock balance print. It sets kalemsayisi the same way kalemleriayarla
        /// does, so the totals land below the items.
        /// </summary>
        private void kalemleriayarlatumstok()
        {
            // Uses its own connection, built from a connection string, rather than the shared
            // mainfrm connection. Fill opens and closes it around the read.
            SqlCeConnection cnx = new SqlCeConnection("DataSource = LEDMobil_DB");
            SqlCeCommand cmdp = cnx.CreateCommand();
            cmdp.CommandText = "select * from stoktanim where MIKTAR>0";
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmdp);
            DataSet ds = new DataSet();

            da.Fill(ds);
            kalemsayisi = 0;
            for (int t = 0; t < ds.Tables[0].Rows.Count; t++)
            {
                DataRow dr = ds.Tables[0].Rows[t];
                if (STOKKOD) sayfayaboyluyerlestir(STOKKODX, KALEMBASLANGIC + t, STOKKODY, dr["STOKKOD"].ToString());
                if (STOKISIM)
                {
                    // Unlike kalemleriayarla, this method prefers the short name whenever one
                    // exists, without checking URUNKISAISIMAYAR_CIKTI.
                    if (CYREVAN.lib.LTMFieldA(dr, "KISAISIM") == "")
                    {
                        sayfayaboyluyerlestir(STOKISIMX, KALEMBASLANGIC + t, STOKISIMY, dr["STOKISIM"].ToString());
                    }
                    else
                    {
                        sayfayaboyluyerlestir(STOKISIMX, KALEMBASLANGIC + t, STOKISIMY, dr["KISAISIM"].ToString());
                    }
                }
                if (BIRIM) sayfayaboyluyerlestir(BIRIMX, KALEMBASLANGIC + t, BIRIMY, dr["BIRIM"].ToString());
                // Writes the base quantity and unit, because stock rows have no displayed-unit
                // columns.
                if (MIKTAR) sayfayaayarliyerlestir(MIKTARX, KALEMBASLANGIC + t, MIKTARY, mstrgetir(Convert.ToDouble(dr["MIKTAR"])));
                kalemsayisi++;
            }
        }
        /// <summary>
        /// Rounds to 3 decimals, formats with the current culture and swaps dots for commas. Where
        /// the culture writes a dot, 1.23456 becomes "1,235" and 3.0 becomes "3".
        /// </summary>
        private string mstrgetir(double deger)
        {
            double deger2;
            deger2 = Math.Round(deger, 3);
            string a;
            a = deger2.ToString();
            return (mainfrm.StringReplace(a, ".", ","));
        }
        /// <summary>
        /// Writes the totals block starting ALTTOPLAMBASLANGIC rows below the last item. y counts
        /// the total rows already used, so each group takes the next free row.
        /// </summary>
        private void alttoplamlariayarla()
        {
            // For example, with KALEMBASLANGIC 10, 5 items and ALTTOPLAMBASLANGIC 2, the totals
            // start at row 17.
            int x = ALTTOPLAMBASLANGIC + KALEMBASLANGIC + kalemsayisi;
            int y = 0;
            SqlCeCommand cmdp = mainfrm.m.conn.CreateCommand();
            // The amount total goes on the first totals row, in the amount column. It needs the
            // total switch, the amount column and a selected price column.
            if (ALTTOPLAM_TUTAR)
            {
                if (TUTAR)
                {
                    if (mainfrm.FIYATKRITER >= 0)
                    {
                        // Default formatting is used here, so the total may show more or fewer
                        // than two decimals, unlike the per-line amounts.
                        sayfayaayarliyerlestir(TUTARX, x, TUTARY, alttoplam_tutar.ToString());
                    }
                }
            }
            // One row for each distinct displayed unit, with its summed quantity. It uses the same
            // table and ISLEMID filter as the items. The first group shares row x with the amount
            // total, in other columns.
            if (ALTTOPLAM_MIKTAR)
            {
                if (yukleme)
                {
                    cmdp.CommandText = "Select s.BIRIM2,sum(s.MIKTAR2) as MIKTAR2 from yukleme s";
                    if (globalfisid >= 0) cmdp.CommandText = cmdp.CommandText + " where s.ISLEMID=" + globalfisid;
                    cmdp.CommandText += " GROUP BY s.BIRIM2";
                }
                else
                {
                    cmdp.CommandText = "Select s.BIRIM2,sum(s.MIKTAR2) as MIKTAR2 from bosaltma s";
                    if (globalfisid >= 0) cmdp.CommandText = cmdp.CommandText + " where s.ISLEMID=" + globalfisid;
                    cmdp.CommandText += " GROUP BY s.BIRIM2";
                }
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmdp);
                DataSet ds = new DataSet();
                da.Fill(ds);
                for (int t = 0; t < ds.Tables[0].Rows.Count; t++)
                {
                    DataRow dr = ds.Tables[0].Rows[t];
                    if (BIRIM) sayfayaboyluyerlestir(BIRIMX, x + y, BIRIMY, dr["BIRIM2"].ToString());
                    if (MIKTAR) sayfayaayarliyerlestir(MIKTARX, x + y, MIKTARY, mstrgetir(Convert.ToDouble(dr["MIKTAR2"])).Replace(".000", "    "));
                    y++;
                }
            }
            // Packaging totals are grouped per packaging unit and placed after the quantity
            // groups.
            if (ALTTOPLAM_MIKTARAMBALAJ)
            {
                if (yukleme)
                {
                    cmdp.CommandText = "Select s.BIRIMAMBALAJ,sum(s.MIKTARAMBALAJ) as MIKTARAMBALAJ from yukleme s";
                    if (globalfisid >= 0) cmdp.CommandText = cmdp.CommandText + " where s.ISLEMID=" + globalfisid;
                    cmdp.CommandText += " GROUP BY s.BIRIMAMBALAJ";
                }
                else
                {
                    cmdp.CommandText = "Select s.BIRIMAMBALAJ,sum(s.MIKTARAMBALAJ) as MIKTARAMBALAJ from bosaltma s";
                    if (globalfisid >= 0) cmdp.CommandText = cmdp.CommandText + " where s.ISLEMID=" + globalfisid;
                    cmdp.CommandText += " GROUP BY s.BIRIMAMBALAJ";
                }
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmdp);
                DataSet ds = new DataSet();
                da.Fill(ds);
                for (int t = 0; t < ds.Tables[0].Rows.Count; t++)
                {
                    DataRow dr = ds.Tables[0].Rows[t];
                    // Groups whose packaging total is zero are skipped and take no row, so y
                    // advances only for printed groups.
                    if (CYREVAN.lib.LTMFieldF(dr, "MIKTARAMBALAJ") == 0)
                    {
                    }
                    else
                    {
                        if (BIRIMAMBALAJ) sayfayaboyluyerlestir(BIRIMAMBALAJX, x + y, BIRIMAMBALAJY, dr["BIRIMAMBALAJ"].ToString());
                        if (MIKTARAMBALAJ) sayfayaayarliyerlestir(MIKTARAMBALAJX, x + y, MIKTARAMBALAJY, String.Format("{0:0}", Convert.ToDouble(dr["MIKTARAMBALAJ"].ToString()), 3));
                        y++;
                    }
                }
            }
            // Of the attribute totals, only the net weight is written, on the next free row.
            if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (ALTTOPLAM_MIKTARGRAMAJ)
                {
                    if (MIKTARGRAMAJ) sayfayaayarliyerlestir(MIKTARGRAMAJX, x + y, MIKTARGRAMAJY, alttoplam_miktargramaj.ToString());
                    // The unit label is fixed text, whatever units the item rows used.
                    if (BIRIMGRAMAJ) sayfayaboyluyerlestir(BIRIMGRAMAJX, x + y, BIRIMGRAMAJY, "Kg");
                    y++;
                }
            }
        }
        /// <summary>
        /// Totals for the whole-stock print: one row per base unit with its summed positive stock
        /// quantity, starting below the last item row.
        /// </summary>
        private void alttoplamlariayarlatumstok()
        {
            int x = ALTTOPLAMBASLANGIC + KALEMBASLANGIC + kalemsayisi;
            SqlCeConnection cnx = new SqlCeConnection("DataSource = LEDMobil_DB");
            SqlCeCommand cmdp = cnx.CreateCommand();
            cmdp.CommandText = "select s.BIRIM,sum(s.MIKTAR) as MIKTAR from stoktanim s where s.MIKTAR>0 GROUP BY s.BIRIM";
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmdp);
            DataSet ds = new DataSet();
            da.Fill(ds);
            for (int t = 0; t < ds.Tables[0].Rows.Count; t++)
            {
                DataRow dr = ds.Tables[0].Rows[t];
                if (BIRIM) sayfayaboyluyerlestir(BIRIMX, x + t, BIRIMY, dr["BIRIM"].ToString());
                if (MIKTAR) sayfayaayarliyerlestir(MIKTARX, x + t, MIKTARY, mstrgetir(Convert.ToDouble(dr["MIKTAR"])));
            }
        }

        /// <summary>
        /// Streams the grid to the printer. For each row it sends the row's bytes, ending in a line
        /// feed. After the last non-blank row it feeds to the end of the sheet and stops. At each
        /// sheet boundary it prints a fixed text line, waits for the user to load the next sheet,
        /// and reprints the header rows.
        /// </summary>
        public void yaziciyagonder()
        {
            SDPE = new SmartDevicePrintEngine();
            // The port name comes from the COMPORT setting, as built by comportgetir.
            SDPE.Port = comportgetir();
            // Warns the user when the content spans more than one sheet, so they can have extra
            // paper ready.
            if (sayfasayisigetir() > 1)
            {
                FENLATIA.lib.LTM_mesaj("Dikkat : Bu evrak " + sayfasayisigetir() + " sayfadan oluşuyor. Diğer sayfaları da hazır bulundurun");
            }
            // One byte per column plus one. The extra last byte is never written, so it stays zero
            // and is sent with every row.
            byte[] prndat = new byte[SAYFABOYUX + 1];
            // Four-byte prefix sent before rows. Its first byte stays zero. It is filled in for
            // non-Bluetooth printers and for the BTCOMBTU280 setting, which are the only cases in
            // which it is sent.
            byte[] prntop = new byte[4];
            if (!mainfrm.BLUETOOTH)
            {
                prntop[1] = 27;
                prntop[2] = 33;
                prntop[3] = 1;
            }
            if (mainfrm.YAZICIOZELAYAR == "BTCOMBTU280")
            {
                prntop[1] = 27;
                prntop[2] = 33;
                prntop[3] = 1;
            }
            // With Bluetooth the port is initialised once and stays open for the whole print.
            // Without Bluetooth it is opened and closed around each row.
            if (mainfrm.BLUETOOTH) SDPE.commDevice.Init();
            for (int y = 0; y < SAYFABOYUY; y++)
            {
                String ss = "";
                for (int x = 0; x < SAYFABOYUX; x++)
                {
                    // Each char is cast to a byte, which keeps only its low 8 bits. This is why
                    // text passes through turkcekkirp first.
                    prndat[x] = (byte)(sayfa[x, y]);
                    ss += sayfa[x, y];
                }
                // The last column is overwritten with a line feed (10), so any text in the
                // rightmost grid column is not printed.
                prndat[SAYFABOYUX - 1] = 10;
                if (!mainfrm.BLUETOOTH)
                {
                    SDPE.commDevice.Init();
                    SDPE.commDevice.Send(prntop, 4);
                }
                // With BTCOMBTU280 the prefix is sent before each row as well. On a non-Bluetooth
                // port that means it goes out twice.
                if (mainfrm.YAZICIOZELAYAR == "BTCOMBTU280")
                {
                    SDPE.commDevice.Send(prntop, 4);
                }
                SDPE.commDevice.Send(prndat, SAYFABOYUX + 1);
                // Optional pause after each row, in milliseconds, from the YAZDIRMABEKLEMEMS
                // setting.
                if (mainfrm.YAZDIRMABEKLEMEMS > 0) Thread.Sleep(mainfrm.YAZDIRMABEKLEMEMS);
                if (!mainfrm.BLUETOOTH)
                {
                    // Non-Bluetooth rows end with a carriage return (13), then the port is closed,
                    // and a fixed 150 ms pause follows before the next row.
                    SDPE.commDevice.Send(13);
                    SDPE.commDevice.ClosePort();
                    Thread.Sleep(150);
                }
                // Once nothing but blanks or NULs lies below this row, the remaining lines of the
                // current sheet are fed and printing stops, so empty grid rows are not sent.
                if (!sonrasindabilgivarmi(y))
                {
                    // Feeds until the row number is a multiple of KAGITBOYU. For example, y 40
                    // with KAGITBOYU 33 sends 26 line feeds (rows 40 to 65). If y is already a
                    // multiple, nothing is fed.
                    for (int y2 = y; (y2 % KAGITBOYU) > 0; y2++)
                    {
                        if (!mainfrm.BLUETOOTH) SDPE.commDevice.Init();
                        SDPE.commDevice.Send(10);
                        if (!mainfrm.BLUETOOTH) SDPE.commDevice.ClosePort();
                    }
                    break;
                }
                // A sheet boundary is reached when the row just printed is a nonzero multiple of
                // KAGITBOYU.
                if ((((y % KAGITBOYU) == 0) && (y > 0)))
                {
                    // Fills the buffer with spaces and a fixed 25-byte text, and keeps the line
                    // feed at the end of the row.
                    for (int x = 0; x < SAYFABOYUX; x++) prndat[x] = 32;
                    prndat[0] = 68;
                    prndat[1] = 101;
                    prndat[2] = 118;
                    prndat[3] = 97;
                    prndat[4] = 109;
                    prndat[5] = 105;
                    prndat[6] = 32;
                    prndat[7] = 84;
                    prndat[8] = 97;
                    prndat[9] = 107;
                    prndat[10] = 105;
                    prndat[11] = 112;
                    prndat[12] = 32;
                    prndat[13] = 69;
                    prndat[14] = 100;
                    prndat[15] = 101;
                    prndat[16] = 110;
                    prndat[17] = 32;
                    prndat[18] = 83;
                    prndat[19] = 97;
                    prndat[20] = 121;
                    prndat[21] = 102;
                    prndat[22] = 97;
                    prndat[23] = 100;
                    prndat[24] = 97;
                    prndat[SAYFABOYUX - 1] = 10;
                    if (!mainfrm.BLUETOOTH)
                    {
                        SDPE.commDevice.Init();
                        SDPE.commDevice.Send(prntop, 4);
                    }
                    // Only the first 29 bytes of the buffer are sent here, followed by a separate
                    // single line feed.
                    SDPE.commDevice.Send(prndat, 29);
                    prndat[0] = 10;
                    SDPE.commDevice.Send(prndat, 1);
                    if (mainfrm.YAZDIRMABEKLEMEMS > 0) Thread.Sleep(mainfrm.YAZDIRMABEKLEMEMS);
                    if (!mainfrm.BLUETOOTH) SDPE.commDevice.ClosePort();
                    // Blocks on a message box until the user confirms that the next sheet is
                    // loaded. With y 33 and KAGITBOYU 33 it asks for sheet 2.
                    FENLATIA.lib.LTM_mesaj((y / KAGITBOYU + 1).ToString() + ". sayfayı yerleştirin ve Tamam a basın");
                    prndat[0] = 10;
                    // Reprints grid rows 0 to KALEMBASLANGIC - 1, which hold the header, at the
                    // top of the new sheet, sent the same way as ordinary rows.
                    for (int y2 = 0; y2 < KALEMBASLANGIC; y2++)
                    {
                        if (!mainfrm.BLUETOOTH) SDPE.commDevice.Init();
                        for (int x = 0; x < SAYFABOYUX; x++)
                        {
                            prndat[x] = (byte)(sayfa[x, y2]);
                            ss += sayfa[x, y2];
                        }
                        prndat[SAYFABOYUX - 1] = 10;
                        if (!mainfrm.BLUETOOTH)
                        {
                            SDPE.commDevice.Init();
                            SDPE.commDevice.Send(prntop, 4);
                        }
                        if (mainfrm.YAZICIOZELAYAR == "BTCOMBTU280")
                        {
                            SDPE.commDevice.Send(prntop, 4);
                        }
                        SDPE.commDevice.Send(prndat, SAYFABOYUX + 1);
                        if (mainfrm.YAZDIRMABEKLEMEMS > 0) Thread.Sleep(mainfrm.YAZDIRMABEKLEMEMS);
                        if (!mainfrm.BLUETOOTH)
                        {
                            SDPE.commDevice.Send(13);
                            SDPE.commDevice.ClosePort();
                            Thread.Sleep(150);
                        }
                        if (!mainfrm.BLUETOOTH) SDPE.commDevice.ClosePort();
                    }
                }
            }
            // After the loop, or after the early stop, a last call passes 10 and 12 to Send, then
            // the port is closed.
            if (!mainfrm.BLUETOOTH) SDPE.commDevice.Init();
            SDPE.commDevice.Send(10, 12);
            SDPE.commDevice.ClosePort();
        }

        /// <summary>
        /// Prints a loading slip. It returns with a message if the loading table, filtered by
        /// globalfisid when that is set, has no rows.
        /// </summary>
        public void yuklemeyazdir()
        {
            yukleme = true;
            SqlCeCommand cmdp = mainfrm.m.conn.CreateCommand();
            // This grouped query serves only to check that rows exist. Its sums are not printed.
            cmdp.CommandText = "Select s.BIRIM,sum(s.MIKTAR) as MIKTAR from yukleme s";
            if (globalfisid >= 0) cmdp.CommandText = cmdp.CommandText + " where s.ISLEMID=" + globalfisid;
            cmdp.CommandText += " GROUP BY s.BIRIM";
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmdp);
            DataSet ds = new DataSet();
            da.Fill(ds);
            if (ds.Tables[0].Rows.Count == 0)
            {
                FENLATIA.lib.LTM_mesaj("Henüz Araç Yükleme Yapılmamış");
            }
            else
            {
                // The check objects are released before the print steps, which create their own
                // commands.
                cmdp.Dispose();
                da.Dispose();
                // Fixed order: load settings, blank the grid, header, items (sets kalemsayisi),
                // totals (reads it), send.
                sayfaayar();
                sayfabosalt();
                sayfaayar();
                ustbilgileriayarla();
                kalemleriayarla();
                alttoplamlariayarla();
                yaziciyagonder();
            }
        }
        /// <summary>
        /// Prints every stock with a positive quantity from the stock table. It shows a message
        /// instead if there is none.
        /// </summary>
        public void tumdepobakiyeyazdir()
        {
            // Set to true so the header shows the loading caption, since this path has no
            // unloading counterpart.
            yukleme = true;
            SqlCeConnection cnx = new SqlCeConnection("DataSource = LEDMobil_DB");
            SqlCeCommand cmdp = cnx.CreateCommand();
            cmdp.CommandText = "select st.ID,st.STOKKOD,st.STOKISIM,st.MIKTAR from stoktanim st";
            cmdp.CommandText += " where st.MIKTAR>0";
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmdp);
            DataSet ds = new DataSet();
            da.Fill(ds);
            if (ds.Tables[0].Rows.Count == 0)
            {
                // The same message as the loading print is shown when no stock has a positive
                // quantity.
                FENLATIA.lib.LTM_mesaj("Henüz Araç Yükleme Yapılmamış");
            }
            else
            {
                cmdp.Dispose();
                da.Dispose();
                sayfaayar();
                sayfabosalt();
                sayfaayar();
                ustbilgileriayarla();
                kalemleriayarlatumstok();
                alttoplamlariayarlatumstok();
                yaziciyagonder();
            }
        }

        /// <summary>
        /// Prints an unloading slip from the bosaltma table. It follows the same checks and steps
        /// as yuklemeyazdir, with yukleme false so that the queries and the caption switch.
        /// </summary>
        public void bosaltmayazdir()
        {
            yukleme = false;
            SqlCeCommand cmdp = mainfrm.m.conn.CreateCommand();
            cmdp.CommandText = "Select s.BIRIM,sum(s.MIKTAR) as MIKTAR from bosaltma s";
            if (globalfisid >= 0) cmdp.CommandText = cmdp.CommandText + " where s.ISLEMID=" + globalfisid;
            cmdp.CommandText += " GROUP BY s.BIRIM";
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmdp);
            DataSet ds = new DataSet();
            da.Fill(ds);
            if (ds.Tables[0].Rows.Count == 0)
            {
                FENLATIA.lib.LTM_mesaj("Henüz Araç Boşaltma Yapılmamış");
            }
            else
            {
                cmdp.Dispose();
                da.Dispose();
                sayfaayar();
                sayfabosalt();
                sayfaayar();
                ustbilgileriayarla();
                kalemleriayarla();
                alttoplamlariayarla();
                yaziciyagonder();
            }
        }

        /// <summary>
        /// Returns true if any row after satirno, within the page size, holds a character that is
        /// neither a space nor NUL. yaziciyagonder uses it to stop after the last filled row.
        /// </summary>
        private bool sonrasindabilgivarmi(int satirno)
        {
            bool varmi = false;
            for (int y = satirno + 1; y < SAYFABOYUY; y++)
            {
                for (int x = 0; x < SAYFABOYUX; x++)
                {
                    if ((sayfa[x, y] != ' ') && (Convert.ToInt32(sayfa[x, y]) != 0))
                    {
                        varmi = true;
                        break;
                    }
                }
                if (varmi) break;
            }
            return varmi;
        }

        /// <summary>
        /// Counts the sheets needed by finding the last filled row and dividing by KAGITBOYU. For
        /// example, with last filled row 70 and KAGITBOYU 33: 70 - 70 % 33 = 66, 66 / 33 = 2, and
        /// the method returns 3.
        /// </summary>
        private int sayfasayisigetir()
        {
            int yuks = 0;
            for (int y = SAYFABOYUY - 1; y >= 0; y--)
            {
                for (int x = 0; x < SAYFABOYUX; x++)
                {
                    if ((sayfa[x, y] != ' ') && (Convert.ToInt32(sayfa[x, y]) != 0))
                    {
                        yuks = y;
                        break;
                    }
                }
                // The scan stops at the first row found from the bottom with content. An empty
                // grid, or content only on row 0, leaves yuks at 0 and gives one sheet.
                if (yuks > 0) break;
            }
            yuks -= yuks % KAGITBOYU;
            yuks /= KAGITBOYU;
            return yuks + 1;
        }

        /// <summary>
        /// Returns the first line of aracbilgi.led from the working directory, or an empty string
        /// if the file does not exist. For an empty file ReadLine returns null.
        /// </summary>
        private string ekbilgigetir()
        {
            if (!File.Exists("aracbilgi.led"))
            {
                return "";
            }
            else
            {
                StreamReader sr = File.OpenText("aracbilgi.led");
                string s = sr.ReadLine();
                sr.Close();
                return s;
            }
        }
        /// <summary>
        /// Builds the printer port name from COMPORT. Negative values map to a BSP port with the
        /// sign removed, so -3 gives "BSP3:". Zero or positive values give a COM port, so 2 gives
        /// "COM2:".
        /// </summary>
        public string comportgetir()
        {
            string a;
            int c = 0;
            c = mainfrm.COMPORT;
            if (c < 0) a = "BSP" + (c * (-1)) + ":"; else a = "COM" + c + ":";
            return a;
        }

        public void yaziciyagonderSC600()
        {
        }
    }
}
