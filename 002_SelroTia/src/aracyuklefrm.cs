/*
 * Builds one document of stock lines from barcode scans, manual stock picks and grid edits, keyed
 * by the two ids kdepoid and hdepoid, and saves it as rows of the yukleme table that share one
 * HID. The lines live in the shared table mainfrm.m.aracyuklemegecici. barkod and silbarkod
 * resolve an entered code to a stock card, a unit and a package. kalemikaydet or kalemikaydetazalt
 * then merge that amount into a matching line found by urundahaoncekaydedilmismi, or add or remove
 * a line, and Gridi_Ac rebinds the grid and redraws the totals. When
 * mainfrm.BARKODDETAYCALISMASEKLI is 1, each change to MIKTAR is also logged as a signed amount in
 * mainfrm.m.DT_BARKODETAY. Callers open the form through yeniac, yenisayimac or eskiac, which set
 * the document state before ShowDialog; tamambuton_Click then writes the lines and the log to the
 * database.
 */
namespace SelroTia
{
    using CYREVAN;
    using FENLATIA;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Windows.Forms;

    public class aracyuklefrm : Form
    {
        private int kaydedilenid = 0;
        private DataGrid dataGrid1;
        private DataGridTableStyle dataGridTableStyle1;
        private DataGridTextBoxColumn dataGridTextBoxColumn1;
        private DataGridTextBoxColumn dataGridTextBoxColumn2;
        private DataGridTextBoxColumn dataGridTextBoxColumn3;
        private Button button4;
        private Button tamambuton;
        private Button iptalbuton;
        private TextBox btext;
        private DataGridTextBoxColumn dataGridTextBoxColumn4;
        private DataGridTextBoxColumn dataGridTextBoxColumn5;
        private Button button1;
        private Label ambalajtoplamlabel;
        private Label sonbarkod;
        /// <summary>
        /// ID given to a line added by kalemikaydet. urundahaoncekaydedilmismi sets it to 1 when no
        /// line in the table has an ID above 0; otherwise it keeps its last value.
        /// </summary>
        private int enbuyukid = 0;
        /// <summary>
        /// Default offered in the document number prompt at save time. It comes from evraknogetir
        /// in yeniac, from the first stored row in eskidenyukle, and is empty in yenisayimac.
        /// </summary>
        private string myevrakno = "";
        private DateTime myevraktarih = DateTime.Today;
        /// <summary>
        /// Index of the line matched by the latest urundahaoncekaydedilmismi call. kalemikaydet and
        /// kalemikaydetazalt write through this index, so it only points at the right line straight
        /// after that call has returned a row.
        /// </summary>
        private int rowid = 0;
        /// <summary>
        /// True for documents opened by yeniac or yenisayimac; on save it makes tamambuton_Click
        /// hand the typed number to evraknoarttiryaz.
        /// </summary>
        private bool yenikayit = false;
        /// <summary>
        /// Set by kdepobuton_Click or eskiac; 0 means not chosen and blocks saving.
        /// </summary>
        private int kdepoid = 0;
        /// <summary>
        /// 0 means not chosen and blocks saving. -1 marks the mode opened by yenisayimac, where the
        /// target button is hidden, no document number is asked and the save message differs.
        /// </summary>
        private int hdepoid = 0;
        /// <summary>
        /// Value returned by eskiac; set true only after a completed save or delete.
        /// </summary>
        private bool modalsonuc = false;
        /// <summary>
        /// HID of the document being edited, 0 for a new one. Saving deletes its stored rows first
        /// and maxidler reuses it, so the rewritten rows keep this HID.
        /// </summary>
        private int eskifisid = 0;
        /// <summary>
        /// ONLINE_KAYITEVRAKID from the stored rows. A nonzero value makes silbuton_Click mark the
        /// rows instead of deleting them, and it is written back on every inserted row.
        /// </summary>
        private int onlinefisid = 0;
        /// <summary>
        /// Highest ID in yukleme, found by maxidler just before inserting; new rows get IDs from
        /// this value plus one upwards.
        /// </summary>
        private int kayitmaxid = 0;
        /// <summary>
        /// HID base found by maxidler; every row saved in one pass gets this value plus one.
        /// </summary>
        private int kayitmaxhid = 0;
        /// <summary>
        /// When true, the next entered code is subtracted instead of added. Entering "9" turns it
        /// on and paints the input box red, "8" turns it off. It is cleared again by the next
        /// silbarkod or kalemikaydet call.
        /// </summary>
        private bool silmemodu = false;
        private Label miktartoplamlabel;
        private Button kdepobuton;
        private Button hdepobuton;
        private Label label1;
        private Button silbuton;
        public PictureBox arkafon;
        private Button button2;
        private Button btnbarkod;
        private Button btncarpi;
        private Timer barkod_timer;
        private Panel alttoplampanel;
        private ListBox alttoplamlist;
        /// <summary>
        /// Background of the input box, captured by the open methods so that delete mode's red can
        /// be undone.
        /// </summary>
        private Color orjinalrenk;
        private Button alttoplambtn;
        private DataGridTextBoxColumn dataGridTextBoxColumn6;
        private DataGridTextBoxColumn dataGridTextBoxColumn7;
        private DataTable dt;
        private SqlCeDataAdapter dam;
        private string ModalSonuc;
        /// <summary>
        /// Raw input text of the last code saved by barkod, compared against the next input for the
        /// repeated scale barcode prompt.
        /// </summary>
        private string okunansonbarkod = "";

        public aracyuklefrm()
        {
            // Only builds the controls; the document state is set later by yeniac, yenisayimac or
            // eskiac.
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void alttoplambtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the subtotal panel that covers the grid. The list is rebuilt each time the panel
        /// opens so it matches the current lines, and its height is copied from the grid.
        /// </summary>
        private void alttoplambtn_Click_1(object sender, EventArgs e)
        {
            if (!this.alttoplampanel.Visible)
            {
                this.alttoplamlisteduzenle();
                this.alttoplampanel.Height = this.dataGrid1.Height;
                this.alttoplampanel.Visible = true;
            }
            else
            {
                this.alttoplampanel.Visible = false;
            }
        }

        /// <summary>
        /// Sums MIKTAR per BIRIM and MIKTARAMBALAJ per BIRIMAMBALAJ over all lines and lists the
        /// results, each as the amount, a space, and then the unit. Parallel lists are used: a
        /// unit's index in birimler is the index of its running sum in miktarlar.
        /// </summary>
        private void alttoplamlisteduzenle()
        {
            List<string> birimler = new List<string>();
            List<double> miktarlar = new List<double>();
            List<string> ambalajbirimler = new List<string>();
            List<double> ambalajmiktarlar = new List<double>();
            for (int i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
            {
                string birim = CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i], "BIRIM");
                double miktar = CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[i], "MIKTAR");
                // A linear search keeps units in the order they first appear; for example, lines
                // of 2 KG, 1 AD and 3 KG give "5 KG" and then "1 AD".
                int index = -1;
                for (int j = 0; j < birimler.Count; j++)
                {
                    if (birim == birimler[j])
                    {
                        index = j;
                        break;
                    }
                }
                if (index == -1)
                {
                    birimler.Add(birim);
                    miktarlar.Add(miktar);
                }
                else
                {
                    miktarlar[index] = miktarlar[index] + miktar;
                }
                birim = CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i], "BIRIMAMBALAJ");
                miktar = CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[i], "MIKTARAMBALAJ");
                // Only lines with a positive package amount count here, so lines without packaging
                // add no empty unit entry to the package part.
                if (miktar > 0.0)
                {
                    index = -1;
                    for (int j = 0; j < ambalajbirimler.Count; j++)
                    {
                        if (birim == ambalajbirimler[j])
                        {
                            index = j;
                            break;
                        }
                    }
                    if (index == -1)
                    {
                        ambalajbirimler.Add(birim);
                        ambalajmiktarlar.Add(miktar);
                    }
                    else
                    {
                        ambalajmiktarlar[index] = ambalajmiktarlar[index] + miktar;
                    }
                }
            }
            this.alttoplamlist.Items.Clear();
            for (int k = 0; k < birimler.Count; k++)
            {
                this.alttoplamlist.Items.Add(miktarlar[k].ToString() + ' ' + birimler[k]);
            }
            // The separator and the package heading appear only when at least one packaged line
            // exists.
            if (ambalajbirimler.Count > 0)
            {
                this.alttoplamlist.Items.Add("-----");
                this.alttoplamlist.Items.Add("Ambalajlar:");
                for (int k = 0; k < ambalajbirimler.Count; k++)
                {
                    this.alttoplamlist.Items.Add(ambalajmiktarlar[k].ToString() + ' ' + ambalajbirimler[k]);
                }
            }
            // Any exception from clearing the selection is ignored.
            try
            {
                this.alttoplamlist.SelectedIndex = -1;
            }
            catch
            {
            }
        }

        /// <summary>
        /// KeyPreview is on, so releasing V anywhere on the form sends focus back to the input box.
        /// </summary>
        private void aracyuklefrm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.V)
            {
                if (!this.btext.Focused)
                {
                    this.btext.Focus();
                }
            }
        }

        /// <summary>
        /// Load runs when ShowDialog is called, after the open method has set the state. Emptying
        /// DT_BARKODETAY here means the log holds only changes made while this form is open. The
        /// background image comes from mainfrm.m, and on PPC the form is hidden and shown once
        /// more.
        /// </summary>
        private void aracyuklefrm_Load(object sender, EventArgs e)
        {
            mainfrm.m.DT_BARKODETAY.Rows.Clear();
            this.AutoScaleDimensions = mainfrm.EKRANAUTOSCALEMODE;
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.arkafon.Image = mainfrm.m.arkafon.Image;
            if (mainfrm.PPC)
            {
                base.Visible = false;
                base.Visible = true;
            }
            this.btext.Focus();
        }

        private void arkafon_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The four labels are hidden in InitializeComponent; their text is drawn onto the
        /// background picture here. A label change therefore shows only after arkafon repaints,
        /// which Gridi_Ac triggers with Refresh.
        /// </summary>
        protected void arkafon_Paint(object sender, PaintEventArgs e)
        {
            this.labelciz(e, this.label1);
            this.labelciz(e, this.miktartoplamlabel);
            this.labelciz(e, this.ambalajtoplamlabel);
            this.labelciz(e, this.sonbarkod);
        }

        /// <summary>
        /// Returns true when the input holds an asterisk, the multiplier*code form split by barkod
        /// and silbarkod.
        /// </summary>
        private bool barkodcarpim(string b)
        {
            bool flag = false;
            for (int i = 0; i < b.Length; i++)
            {
                if (b.Substring(i, 1) == "*")
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Resolves one entered code and adds it to the lines. It returns "Gecersiz" for a code
        /// shorter than 2 characters and "Barkod bulunamadı" when stoktanimkartgetir2 reports type
        /// 0. It returns "X" when a quantity prompt is cancelled, "Aynı Barkod" when a repeated
        /// scale code is declined, and "Kaydedildi" after kalemikaydet. Callers show a message only
        /// for the first two.
        /// </summary>
        private string barkod(string b)
        {
            int carpan;
            string barkodno;
            // For input such as "3*code", field 1 becomes the multiplier and field 2 the code. A
            // multiplier that fails integer conversion falls back to 1; input without an asterisk
            // uses 1.
            if (this.barkodcarpim(b))
            {
                barkodno = mainfrm.m.param(b, 2, "*");
                try
                {
                    carpan = Convert.ToInt32(mainfrm.m.param(b, 1, "*"));
                }
                catch
                {
                    carpan = 1;
                }
            }
            else
            {
                barkodno = b;
                carpan = 1;
            }
            bool terazivar = false;
            double okunanmiktar = 0.0;
            int barkodtipi = 0;
            bool birincibarkod = true;
            if (barkodno.Length < 2)
            {
                return "Gecersiz";
            }
            double okunanambalaj = 0.0;
            // stoktanimkartgetir2 fills the quantity, the barcode type and a package amount
            // through ref parameters. Type 0 stops here. Types 1 and 2 set birincibarkod to true
            // and false. Types 3 and 4 pick DETAYBARKOD1BIRIMNO or DETAYBARKOD2BIRIMNO further
            // down.
            DataRow row = mainfrm.m.stoktanimkartgetir2(barkodno, ref okunanmiktar, ref barkodtipi, ref okunanambalaj);
            if (barkodtipi == 0)
            {
                return "Barkod bulunamadı";
            }
            if (barkodtipi == 1)
            {
                birincibarkod = true;
            }
            if (barkodtipi == 2)
            {
                birincibarkod = false;
            }
            int stokid = Convert.ToInt32(row["ID"]);
            string stokisim = row["STOKISIM"].ToString();
            string birim = row["BIRIM"].ToString();
            double miktar = okunanmiktar;
            double miktarambalaj = okunanambalaj;
            bool ambalajli = CYREVAN.lib.LTMFieldB(row, "AMBALAJLI");
            int birimno = 0;
            string birimambalaj;
            if (ambalajli)
            {
                if (birincibarkod)
                {
                    birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM1");
                }
                else
                {
                    birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM2");
                }
            }
            else
            {
                birimambalaj = "";
            }
            if (ambalajli)
            {
                // With thresholds enabled, the read quantity can override birincibarkod. Above a
                // positive ESIK1 gives true, otherwise false; a positive ESIK2 is checked
                // afterwards and wins, with above it giving false. With ESIK1 5 and ESIK2 10,
                // quantity 7 ends true, 12 ends false, and 3 ends true because ESIK2 overrides the
                // false from ESIK1.
                if (CYREVAN.lib.LTMFieldB(row, "AMBALAJBIRIMESIKVAR"))
                {
                    double esik1 = CYREVAN.lib.LTMFieldF(row, "AMBALAJBIRIMESIK1");
                    double esik2 = CYREVAN.lib.LTMFieldF(row, "AMBALAJBIRIMESIK2");
                    if (esik1 > 0.0)
                    {
                        if (miktar > esik1)
                        {
                            birincibarkod = true;
                        }
                        else
                        {
                            birincibarkod = false;
                        }
                    }
                    if (esik2 > 0.0)
                    {
                        if (miktar > esik2)
                        {
                            birincibarkod = false;
                        }
                        else
                        {
                            birincibarkod = true;
                        }
                    }
                }
                // The chosen side decides the package unit: a B1/B2AMBALAJBIRIM of 0 picks
                // AMBALAJBIRIM1, any other value AMBALAJBIRIM2. The package amount read from the
                // code is replaced by B1AMBALAJCARPAN or B2AMBALAJCARPAN.
                if (birincibarkod)
                {
                    if (CYREVAN.lib.LTMFieldN(row, "B1AMBALAJBIRIM") == 0)
                    {
                        birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM1");
                    }
                    else
                    {
                        birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM2");
                    }
                    miktarambalaj = CYREVAN.lib.LTMFieldF(row, "B1AMBALAJCARPAN");
                }
                else
                {
                    if (CYREVAN.lib.LTMFieldN(row, "B2AMBALAJBIRIM") == 0)
                    {
                        birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM1");
                    }
                    else
                    {
                        birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM2");
                    }
                    miktarambalaj = CYREVAN.lib.LTMFieldF(row, "B2AMBALAJCARPAN");
                }
            }
            else
            {
                miktarambalaj = 0.0;
                birimambalaj = "";
            }
            // With STOKEKNITELIKLERKULLANILIYOR on, birimno picks which of units 2 to 4 the
            // quantity is converted with below. The card's unit names, multipliers and divisors
            // are copied into the mainfrm.m.br_* fields that this conversion and the zero quantity
            // branch read.
            if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (birincibarkod)
                {
                    birimno = CYREVAN.lib.LTMFieldN(row, "B1BIRIMNO");
                }
                else
                {
                    birimno = CYREVAN.lib.LTMFieldN(row, "B2BIRIMNO");
                }
                if ((barkodtipi == 1) || (barkodtipi == 2))
                {
                    if (birincibarkod)
                    {
                        birimno = CYREVAN.lib.LTMFieldN(row, "B1BIRIMNO");
                    }
                    else
                    {
                        birimno = CYREVAN.lib.LTMFieldN(row, "B2BIRIMNO");
                    }
                    if (birincibarkod)
                    {
                        terazivar = CYREVAN.lib.LTMFieldB(row, "B1TERAZIVAR");
                    }
                    else
                    {
                        terazivar = CYREVAN.lib.LTMFieldB(row, "B2TERAZIVAR");
                    }
                }
                if ((barkodtipi == 3) || (barkodtipi == 4))
                {
                    if (barkodtipi == 3)
                    {
                        birimno = CYREVAN.lib.LTMFieldN(row, "DETAYBARKOD1BIRIMNO");
                    }
                    if (barkodtipi == 4)
                    {
                        birimno = CYREVAN.lib.LTMFieldN(row, "DETAYBARKOD2BIRIMNO");
                    }
                }
                mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(row, "BIRIM");
                mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(row, "BIRIM2KULLANILIYOR");
                mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(row, "BIRIM2");
                mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM2CARPAN");
                mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM2BOLEN");
                mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(row, "BIRIM3KULLANILIYOR");
                mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(row, "BIRIM3");
                mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM3CARPAN");
                mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM3BOLEN");
                mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(row, "BIRIM4KULLANILIYOR");
                mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(row, "BIRIM4");
                mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM4CARPAN");
                mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM4BOLEN");
            }
            // gorunenbirim starts as the card's base unit with factor 1, so without a unit
            // conversion MIKTAR2 ends up equal to MIKTAR.
            string gorunenbirim = birim;
            double gorunenbirimcarpan = 1.0;
            mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM1");
            mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM2");
            // bramb_secili ends as 1 only when the card is packaged and at least one of the two
            // package unit names is not empty.
            if (CYREVAN.lib.LTMFieldB(row, "AMBALAJLI"))
            {
                mainfrm.m.bramb_secili = 1;
            }
            else
            {
                mainfrm.m.bramb_secili = 0;
            }
            if (birincibarkod)
            {
                terazivar = CYREVAN.lib.LTMFieldB(row, "B1TERAZIVAR");
            }
            else
            {
                terazivar = CYREVAN.lib.LTMFieldB(row, "B2TERAZIVAR");
            }
            if ((mainfrm.m.bramb_1 == "") && (mainfrm.m.bramb_2 == ""))
            {
                mainfrm.m.bramb_secili = 0;
            }
            // A code that carries no quantity asks the user for one. br_secilibirim is preset from
            // the card unit name, checking units 4, 3 and 2 and then the base unit. A -1 from
            // either prompt clears the input and returns "X" without saving; an accepted quantity
            // prompt also replaces the package amount, with 0 for unpackaged cards.
            if (miktar == 0.0)
            {
                if (birim == mainfrm.m.br_birim4)
                {
                    mainfrm.m.br_secilibirim = 3;
                }
                else if (birim == mainfrm.m.br_birim3)
                {
                    mainfrm.m.br_secilibirim = 2;
                }
                else if (birim == mainfrm.m.br_birim2)
                {
                    mainfrm.m.br_secilibirim = 1;
                }
                else if (birim == mainfrm.m.br_temelbirim)
                {
                    mainfrm.m.br_secilibirim = 0;
                }
                else
                {
                    mainfrm.m.br_secilibirim = 0;
                }
                miktarsecfrm sf = new miktarsecfrm();
                miktar = sf.sec("Miktar", stokisim, birim, 0.0);
                if (miktar == -1.0)
                {
                    this.btext.Text = "";
                    this.btext.Focus();
                    sf.Dispose();
                    return "X";
                }
                miktarambalaj = 0.0;
                if (ambalajli)
                {
                    miktarambalaj = sf.sec("AmbalajMiktar", stokisim, birimambalaj, 0.0);
                    if (miktarambalaj == -1.0)
                    {
                        this.btext.Text = "";
                        this.btext.Focus();
                        sf.Dispose();
                        return "X";
                    }
                }
                sf.Dispose();
            }
            // Converts the entered quantity into the value stored in MIKTAR and keeps in
            // gorunenbirimcarpan how to get back. A positive divisor D gives quantity/D and factor
            // -D; otherwise the multiplier C gives quantity*C and factor C. For example, divisor
            // 12 turns 24 into 2 with factor -12, and kalemikaydet then stores MIKTAR2 = 2*12 =
            // 24. Multiplier 1000 turns 0.5 into 500, and MIKTAR2 becomes 500/1000 = 0.5.
            if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (birimno == 1)
                {
                    if (mainfrm.m.br_birim2bolen > 0.0)
                    {
                        miktar /= mainfrm.m.br_birim2bolen;
                        gorunenbirimcarpan = -1.0 * mainfrm.m.br_birim2bolen;
                    }
                    else
                    {
                        miktar *= mainfrm.m.br_birim2carpan;
                        gorunenbirimcarpan = mainfrm.m.br_birim2carpan;
                    }
                    gorunenbirim = mainfrm.m.br_birim2;
                }
                if (birimno == 2)
                {
                    if (mainfrm.m.br_birim3bolen > 0.0)
                    {
                        miktar /= mainfrm.m.br_birim3bolen;
                        gorunenbirimcarpan = -1.0 * mainfrm.m.br_birim3bolen;
                    }
                    else
                    {
                        miktar *= mainfrm.m.br_birim3carpan;
                        gorunenbirimcarpan = mainfrm.m.br_birim3carpan;
                    }
                    gorunenbirim = mainfrm.m.br_birim3;
                }
                if (birimno == 3)
                {
                    if (mainfrm.m.br_birim4bolen > 0.0)
                    {
                        miktar /= mainfrm.m.br_birim4bolen;
                        gorunenbirimcarpan = -1.0 * mainfrm.m.br_birim4bolen;
                    }
                    else
                    {
                        miktar *= mainfrm.m.br_birim4carpan;
                        gorunenbirimcarpan = mainfrm.m.br_birim4carpan;
                    }
                    gorunenbirim = mainfrm.m.br_birim4;
                }
            }
            // When AYNITERAZIBARKODDAUYAR is 2 and the chosen side's TERAZIVAR is set, entering
            // exactly the same text as the last saved code asks for confirmation. The prompt is
            // reached only when the earlier conditions hold. Declining returns "Aynı Barkod" and
            // leaves okunansonbarkod unchanged.
            if (((mainfrm.AYNITERAZIBARKODDAUYAR == 2) && terazivar) && ((b == this.okunansonbarkod) && !FENLATIA.lib.LTM_onay("Aynı gramajlı barkod (" + b + ") bir önceki taramada okutuldu. Tekrar okunsun mu?")))
            {
                return "Aynı Barkod";
            }
            this.okunansonbarkod = b;
            // The prefix multiplier scales both amounts after unit conversion; "3*code" with a
            // converted quantity of 2 adds 6.
            this.kalemikaydet(stokid, stokisim, birim, miktar * carpan, birimambalaj, miktarambalaj * carpan, gorunenbirim, gorunenbirimcarpan);
            return "Kaydedildi";
        }

        /// <summary>
        /// Polls the scanner every 50 ms while enabled. The timer is stopped while a read is
        /// handled, so ticks cannot start a second read while prompts from processing are open.
        /// Reads of 3 characters or fewer are dropped. When the box already holds more than one
        /// character ending in "*", such as "3*", the read is appended to give "3*code"; otherwise
        /// it replaces the text. btnbarkod_Click_1 then processes it.
        /// </summary>
        private void barkod_timer_Tick(object sender, EventArgs e)
        {
            if (mainfrm.BARKODKAPATMACIHAZTIPI != 0)
            {
                string okunan = BELVIVAN.lib.Ver_BarkodStr();
                if (okunan != "")
                {
                    this.barkod_timer.Enabled = false;
                    if (okunan.Length > 3)
                    {
                        if (this.btext.Text.Length > 1)
                        {
                            if (this.btext.Text.Substring(this.btext.Text.Length - 1, 1) == "*")
                            {
                                this.btext.Text = this.btext.Text + okunan;
                            }
                            else
                            {
                                this.btext.Text = okunan;
                            }
                        }
                        else
                        {
                            this.btext.Text = okunan;
                        }
                        this.btnbarkod_Click_1(0, EventArgs.Empty);
                    }
                    this.barkod_timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The scanner is opened and polling starts only while the input box has focus;
        /// btext_LostFocus undoes both.
        /// </summary>
        private void btext_GotFocus(object sender, EventArgs e)
        {
            if (mainfrm.BARKODKAPATMACIHAZTIPI > 0)
            {
                BELVIVAN.lib.Ac_Barkod();
                this.barkod_timer.Enabled = true;
            }
        }

        private void btext_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Enter handles the input. "9" and "8" only switch delete mode; any other text goes to
        /// silbarkod or barkod. Only "Gecersiz" and "Barkod bulunamadı" produce a message, and the
        /// box is then cleared and refocused. btnbarkod_Click_1 repeats this logic, so the two have
        /// to change together.
        /// </summary>
        private void btext_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                string sonuc;
                if (this.btext.Text == "9")
                {
                    this.silmemodu = true;
                    this.btext.BackColor = Color.Red;
                    this.btext.Text = "";
                    return;
                }
                if (this.btext.Text == "8")
                {
                    this.silmemodu = false;
                    this.btext.BackColor = this.orjinalrenk;
                    this.btext.Text = "";
                    return;
                }
                if (this.silmemodu)
                {
                    sonuc = this.silbarkod(this.btext.Text);
                }
                else
                {
                    sonuc = this.barkod(this.btext.Text);
                }
                if (sonuc == "Gecersiz")
                {
                    FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı");
                }
                if (sonuc == "Barkod bulunamadı")
                {
                    FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı (" + this.btext.Text + ")");
                }
                this.btext.Text = "";
                this.btext.Focus();
            }
        }

        private void btext_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.V)
            {
                if (!this.btext.Focused)
                {
                    this.btext.Focus();
                }
            }
            // Releasing Ctrl replaces the box text with the clipboard text, or empties it when the
            // clipboard holds no text. Nothing is processed until Enter or the button.
            if (e.KeyCode == Keys.ControlKey)
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                string metin = "";
                if ((dataObject == null) || !dataObject.GetDataPresent(DataFormats.Text))
                {
                    metin = "";
                }
                else
                {
                    metin = dataObject.GetData(DataFormats.Text).ToString();
                }
                this.btext.Text = metin;
                this.btext.Focus();
            }
        }

        private void btext_LostFocus(object sender, EventArgs e)
        {
            if (mainfrm.BARKODKAPATMACIHAZTIPI > 0)
            {
                BELVIVAN.lib.Kapat_Barkod();
                this.barkod_timer.Enabled = false;
            }
        }

        /// <summary>
        /// btncarpi shows only for 1 to 3 characters that parse as a positive integer: "12" shows
        /// it, while "0", "ab" and "1234" hide it. btnbarkod shows whenever the box is not empty.
        /// </summary>
        private void btext_TextChanged(object sender, EventArgs e)
        {
            if ((this.btext.Text != "") && (this.btext.Text.Length < 4))
            {
                int sayi;
                try
                {
                    sayi = Convert.ToInt32(this.btext.Text);
                }
                catch (Exception)
                {
                    sayi = 0;
                }
                if (sayi > 0)
                {
                    this.btncarpi.Visible = true;
                }
                else
                {
                    this.btncarpi.Visible = false;
                }
            }
            else
            {
                this.btncarpi.Visible = false;
            }
            if (this.btext.Text != "")
            {
                this.btnbarkod.Visible = true;
            }
            else
            {
                this.btnbarkod.Visible = false;
            }
        }

        private void btnbarkod_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Button form of the Enter handling, also called by barkod_timer_Tick with 0 as sender
        /// once a scanner read is in the box.
        /// </summary>
        private void btnbarkod_Click_1(object sender, EventArgs e)
        {
            if (this.btext.Text == "9")
            {
                this.silmemodu = true;
                this.btext.BackColor = Color.Red;
                this.btext.Text = "";
            }
            else if (this.btext.Text == "8")
            {
                this.silmemodu = false;
                this.btext.BackColor = this.orjinalrenk;
                this.btext.Text = "";
            }
            else
            {
                string sonuc;
                if (this.silmemodu)
                {
                    sonuc = this.silbarkod(this.btext.Text);
                }
                else
                {
                    sonuc = this.barkod(this.btext.Text);
                }
                if (sonuc == "Gecersiz")
                {
                    FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı");
                }
                if (sonuc == "Barkod bulunamadı")
                {
                    FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı (" + this.btext.Text + ")");
                }
                this.btext.Text = "";
                this.btext.Focus();
            }
        }

        private void btncarpi_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Appends "*" and moves the cursor to the end, so the next scan or typed code follows the
        /// multiplier.
        /// </summary>
        private void btncarpi_Click_1(object sender, EventArgs e)
        {
            this.btext.Text = this.btext.Text + "*";
            this.btext.Focus();
            this.btext.SelectionStart = this.btext.Text.Length;
        }

        /// <summary>
        /// Empties the shared line table; the new-document open methods call it before Gridi_Ac.
        /// </summary>
        public void bosfisac()
        {
            mainfrm.m.aracyuklemegecici.Rows.Clear();
        }

        /// <summary>
        /// The grid is bound straight to the line table, so its current row index is passed to
        /// kalemisil as the table row index. An empty table only shows a message.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.btext.Text = "";
            this.btext.Focus();
            if (mainfrm.m.aracyuklemegecici.Rows.Count == 0)
            {
                FENLATIA.lib.LTM_mesaj("Giriş seçilmedi ya da liste boş");
                this.btext.Text = "";
                this.btext.Focus();
            }
            else
            {
                this.kalemisil(this.dataGrid1.CurrentRowIndex);
                this.btext.Text = "";
                this.btext.Focus();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Manual pick: stoksecfrm returns a stock row, or null on cancel. The br_* and bramb_*
        /// fields are loaded from the card, and br_secilibirim, br_carpan and br_bolen are reset
        /// before the quantity prompt opens.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.btext.Text = "";
            this.btext.Focus();
            stoksecfrm sf = new stoksecfrm();
            DataRow row = sf.sec();
            sf.Dispose();
            if (row == null)
            {
                this.btext.Text = "";
                this.btext.Focus();
            }
            else
            {
                double miktarambalaj = 0.0;
                mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(row, "BIRIM");
                mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(row, "BIRIM2KULLANILIYOR");
                mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(row, "BIRIM2");
                mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM2CARPAN");
                mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM2BOLEN");
                mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(row, "BIRIM3KULLANILIYOR");
                mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(row, "BIRIM3");
                mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM3CARPAN");
                mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM3BOLEN");
                mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(row, "BIRIM4KULLANILIYOR");
                mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(row, "BIRIM4");
                mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM4CARPAN");
                mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM4BOLEN");
                mainfrm.m.br_secilibirim = 0;
                mainfrm.m.br_carpan = 0.0;
                mainfrm.m.br_bolen = 0.0;
                mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM1");
                mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM2");
                if (CYREVAN.lib.LTMFieldB(row, "AMBALAJLI"))
                {
                    mainfrm.m.bramb_secili = 1;
                }
                else
                {
                    mainfrm.m.bramb_secili = 0;
                }
                if ((mainfrm.m.bramb_1 == "") && (mainfrm.m.bramb_2 == ""))
                {
                    mainfrm.m.bramb_secili = 0;
                }
                int stokid = Convert.ToInt32(row["ID"]);
                string stokisim = row["STOKISIM"].ToString();
                string birim = row["BIRIM"].ToString();
                bool ambalajli = Convert.ToBoolean(row["AMBALAJLI"]);
                string birimambalaj = "";
                if (ambalajli)
                {
                    birimambalaj = row["AMBALAJBIRIM1"].ToString();
                }
                // Unlike barkod, no conversion runs here. The quantity is saved as returned, with
                // gorunenbirim and its factor read from br_gorunenbirim and br_gorunenbirimcarpan
                // after the prompt. br_secilibirim 1 or 2 switches the package unit to bramb_1 or
                // bramb_2.
                miktarsecfrm sf2 = new miktarsecfrm();
                double miktar = sf2.sec("Miktar", stokisim, birim, 0.0);
                if (miktar == -1.0)
                {
                    this.btext.Text = "";
                    this.btext.Focus();
                    sf2.Dispose();
                }
                else
                {
                    if (ambalajli)
                    {
                        miktarambalaj = sf2.sec("AmbalajMiktar", stokisim, birimambalaj, 0.0);
                        if (miktarambalaj == -1.0)
                        {
                            this.btext.Text = "";
                            this.btext.Focus();
                            sf2.Dispose();
                            return;
                        }
                    }
                    sf2.Dispose();
                    double gorunenbirimcarpan = 1.0;
                    gorunenbirimcarpan = mainfrm.m.br_gorunenbirimcarpan;
                    string gorunenbirim = mainfrm.m.br_gorunenbirim;
                    if (mainfrm.m.br_secilibirim == 1)
                    {
                        birimambalaj = mainfrm.m.bramb_1;
                    }
                    if (mainfrm.m.br_secilibirim == 2)
                    {
                        birimambalaj = mainfrm.m.bramb_2;
                    }
                    this.kalemikaydet(stokid, stokisim, birim, miktar, birimambalaj, miktarambalaj, gorunenbirim, gorunenbirimcarpan);
                    this.btext.Text = "";
                    this.btext.Focus();
                }
            }
        }

        /// <summary>
        /// Handles a tap on the grid. Column 0 selects the row; column 1 (MIKTAR) and column 3
        /// (MIKTARAMBALAJ) open the quantity prompt for that row. Column numbers follow the column
        /// style order in InitializeComponent. Any exception is swallowed, and the input box is
        /// cleared and refocused afterwards.
        /// </summary>
        private void dataGrid1_Click(object sender, EventArgs e)
        {
            try
            {
                double miktar;
                if (mainfrm.m.aracyuklemegecici.Rows.Count == 0)
                {
                    FENLATIA.lib.LTM_mesaj("Giriş Seçilmedi ya da Liste Boş");
                }
                if (this.dataGrid1.CurrentCell.ColumnNumber == 0)
                {
                    this.dataGrid1.Select(this.dataGrid1.CurrentRowIndex);
                }
                if (this.dataGrid1.CurrentCell.ColumnNumber == 1)
                {
                    // The stock card is read again by STOKID so the br_* unit fields match this
                    // line. br_secilibirim is set by comparing the line's BIRIM2 with units 2, 3
                    // and 4, where a later match wins, and the prompt starts at MIKTAR2.
                    int rownum = this.dataGrid1.CurrentRowIndex;
                    double ambalajmiktar = Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[rownum]["MIKTARAMBALAJ"]);
                    DataTable table = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + Convert.ToString(CYREVAN.lib.LTMFieldN(mainfrm.m.aracyuklemegecici.Rows[rownum], "STOKID")));
                    DataRow row = table.Rows[0];
                    mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(row, "BIRIM");
                    mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(row, "BIRIM2KULLANILIYOR");
                    mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(row, "BIRIM2");
                    mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM2CARPAN");
                    mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM2BOLEN");
                    mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(row, "BIRIM3KULLANILIYOR");
                    mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(row, "BIRIM3");
                    mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM3CARPAN");
                    mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM3BOLEN");
                    mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(row, "BIRIM4KULLANILIYOR");
                    mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(row, "BIRIM4");
                    mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM4CARPAN");
                    mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM4BOLEN");
                    mainfrm.m.br_secilibirim = 0;
                    mainfrm.m.br_carpan = 0.0;
                    mainfrm.m.br_bolen = 0.0;
                    if (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[rownum], "BIRIM2") == mainfrm.m.br_birim2)
                    {
                        mainfrm.m.br_secilibirim = 1;
                    }
                    if (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[rownum], "BIRIM2") == mainfrm.m.br_birim3)
                    {
                        mainfrm.m.br_secilibirim = 2;
                    }
                    if (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[rownum], "BIRIM2") == mainfrm.m.br_birim4)
                    {
                        mainfrm.m.br_secilibirim = 3;
                    }
                    miktarsecfrm sf2 = new miktarsecfrm();
                    miktar = sf2.sec("Miktar", mainfrm.m.aracyuklemegecici.Rows[rownum]["STOKISIM"].ToString(), mainfrm.m.aracyuklemegecici.Rows[rownum]["BIRIM"].ToString(), Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[rownum]["MIKTAR2"]));
                    // On accept, miktarduzelt overwrites the line with the values from the prompt.
                    // With the detail log on, the change is logged as the old MIKTAR negated plus
                    // the new MIKTAR; changing 5 to 8 logs -5 and +8.
                    if (miktar > -1.0)
                    {
                        double eskimiktar = CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[rownum], "MIKTAR");
                        this.miktarduzelt(rownum, miktar, ambalajmiktar, mainfrm.m.br_gorunenbirim, mainfrm.m.br_gorunenbirimcarpan);
                        double yenimiktar = CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[rownum], "MIKTAR");
                        int stokid = CYREVAN.lib.LTMFieldN(mainfrm.m.aracyuklemegecici.Rows[rownum], "STOKID");
                        if (mainfrm.BARKODDETAYCALISMASEKLI == 1)
                        {
                            DataRowCollection rows = mainfrm.m.DT_BARKODETAY.Rows;
                            object[] values = new object[] { stokid, eskimiktar * -1.0 };
                            rows.Add(values);
                            DataRowCollection rows2 = mainfrm.m.DT_BARKODETAY.Rows;
                            values = new object[] { stokid, yenimiktar };
                            rows2.Add(values);
                        }
                    }
                }
                // Column 3 keeps MIKTAR and replaces only the package amount. Passing "" and 0
                // makes miktarduzelt leave BIRIM2 and MIKTAR2 untouched.
                if (this.dataGrid1.CurrentCell.ColumnNumber == 3)
                {
                    int rownum = this.dataGrid1.CurrentRowIndex;
                    miktar = Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[rownum]["MIKTAR"]);
                    miktarsecfrm sf2 = new miktarsecfrm();
                    double mktambalaj = sf2.sec("AmbalajMiktar", mainfrm.m.aracyuklemegecici.Rows[rownum]["STOKISIM"].ToString(), mainfrm.m.aracyuklemegecici.Rows[rownum]["BIRIMAMBALAJ"].ToString(), Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[rownum]["MIKTARAMBALAJ"]));
                    if (mktambalaj > -1.0)
                    {
                        this.miktarduzelt(rownum, miktar, mktambalaj, "", 0.0);
                    }
                }
            }
            catch
            {
            }
            this.btext.Text = "";
            this.btext.Focus();
        }

        /// <summary>
        /// Finds the line to merge with. STOKID, BIRIM2 and BIRIMAMBALAJ must all match, so the
        /// same stock in another display or package unit gets a line of its own. The loop does not
        /// stop at a match: the last matching row is returned and its index left in rowid. null
        /// means no match, and rowid keeps its earlier value.
        /// </summary>
        private DataRow urundahaoncekaydedilmismi(int stokid, string gorunenbirim, string birimambalaj)
        {
            int maxid = 0;
            DataRow row = null;
            for (int i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
            {
                if ((Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["STOKID"]) == stokid) && (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i], "BIRIM2") == gorunenbirim) && (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i], "BIRIMAMBALAJ") == birimambalaj))
                {
                    row = mainfrm.m.aracyuklemegecici.Rows[i];
                    this.rowid = i;
                }
                if (Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["ID"]) > maxid)
                {
                    maxid = Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["ID"]);
                }
            }
            if (maxid == 0)
            {
                this.enbuyukid = 1;
            }
            return row;
        }

        /// <summary>
        /// Reloads a stored document: yukleme rows with HID eskifisid, joined to stoktanim for the
        /// name, are copied into the line table with IDs renumbered 1 to n. EVRAKNO, TARIH and
        /// ONLINE_KAYITEVRAKID come from the first row. With no rows the number becomes empty and
        /// the date stays unchanged.
        /// </summary>
        private void eskidenyukle()
        {
            mainfrm.m.aracyuklemegecici.Rows.Clear();
            DataRow row;
            SqlCeDataAdapter adapter = new SqlCeDataAdapter("select s.*,st.STOKISIM from yukleme s,stoktanim st where (st.ID=s.STOKID) and (s.HID=" + this.eskifisid.ToString() + ")", mainfrm.m.conn);
            DataTable dataTable = new DataTable();
            mainfrm.m.conn.Open();
            adapter.Fill(dataTable);
            mainfrm.m.conn.Close();
            this.myevrakno = "";
            if (dataTable.Rows.Count != 0)
            {
                this.myevrakno = CYREVAN.lib.LTMFieldA(dataTable.Rows[0], "EVRAKNO");
                this.myevraktarih = Convert.ToDateTime(dataTable.Rows[0]["TARIH"]);
                this.onlinefisid = 0;
                // onlinefisid stays 0 when the stored value cannot be converted to an integer.
                try
                {
                    this.onlinefisid = Convert.ToInt32(dataTable.Rows[0]["ONLINE_KAYITEVRAKID"]);
                }
                catch
                {
                }
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    row = mainfrm.m.aracyuklemegecici.NewRow();
                    row["ID"] = i + 1;
                    row["STOKID"] = Convert.ToInt32(dataTable.Rows[i]["STOKID"]);
                    row["STOKISIM"] = dataTable.Rows[i]["STOKISIM"].ToString();
                    row["BIRIM"] = dataTable.Rows[i]["BIRIM"].ToString();
                    row["MIKTAR"] = Convert.ToDouble(dataTable.Rows[i]["MIKTAR"]);
                    row["BIRIMAMBALAJ"] = dataTable.Rows[i]["BIRIMAMBALAJ"].ToString();
                    row["MIKTARAMBALAJ"] = Convert.ToDouble(dataTable.Rows[i]["MIKTARAMBALAJ"]);
                    row["BIRIM2"] = CYREVAN.lib.LTMFieldA(dataTable.Rows[i], "BIRIM2");
                    row["MIKTAR2"] = CYREVAN.lib.LTMFieldF(dataTable.Rows[i], "MIKTAR2");
                    mainfrm.m.aracyuklemegecici.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Setting DataSource to null first makes the grid bind the same table again, so added and
        /// removed lines show. The totals add all lines across units: package amounts are shown
        /// without decimals and quantities with three, so 1.5 and 2.25 show as "3.750". Refresh
        /// repaints arkafon so the hidden labels are drawn again.
        /// </summary>
        private void Gridi_Ac()
        {
            this.dataGrid1.DataSource = null;
            this.dataGrid1.DataSource = mainfrm.m.aracyuklemegecici;
            this.dataGrid1.RowHeadersVisible = false;
            double ambalajtoplam = 0.0;
            double miktartoplam = 0.0;
            for (int i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
            {
                ambalajtoplam += Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[i]["MIKTARAMBALAJ"]);
                miktartoplam += Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[i]["MIKTAR"]);
            }
            this.ambalajtoplamlabel.Text = string.Format("{0:0}", ambalajtoplam);
            this.miktartoplamlabel.Text = string.Format("{0:0.000}", miktartoplam);
            this.arkafon.Refresh();
            this.btext.Text = "";
            this.btext.Focus();
        }

        /// <summary>
        /// A cancelled pick keeps the previous id and button text.
        /// </summary>
        private void hdepobuton_Click(object sender, EventArgs e)
        {
            this.btext.Text = "";
            this.btext.Focus();
            deposecfrm sf = new deposecfrm();
            DataRow row = sf.sec();
            sf.Dispose();
            if (row != null)
            {
                this.hdepoid = Convert.ToInt32(row["ID"]);
                this.hdepobuton.Text = row["DEPOISIM"].ToString();
            }
        }

        private void iptalbuton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Adds an amount to the lines and leaves delete mode. With the detail log on, the amount
        /// is logged as positive before the lines change. A new line gets ID enbuyukid, MIKTAR
        /// rounded to 3 decimals and the package amount rounded to a whole number. An existing line
        /// is summed and then rounded: 0.5 plus 1.25 gives 1.75, and packages 2.4 plus 1 give 3.
        /// </summary>
        private void kalemikaydet(int stokid, string stokisim, string birim, double miktar, string birimambalaj, double miktarambalaj, string gorunenbirim, double gorunenbirimcarpan)
        {
            this.silmemodu = false;
            this.btext.BackColor = this.orjinalrenk;
            DataRow row = this.urundahaoncekaydedilmismi(stokid, gorunenbirim, birimambalaj);
            if (mainfrm.BARKODDETAYCALISMASEKLI == 1)
            {
                DataRowCollection rows = mainfrm.m.DT_BARKODETAY.Rows;
                object[] values = new object[] { stokid, miktar };
                rows.Add(values);
            }
            if (row == null)
            {
                int kayitid = this.enbuyukid;
                DataRow newRow = mainfrm.m.aracyuklemegecici.NewRow();
                newRow["ID"] = kayitid;
                newRow["STOKID"] = stokid;
                newRow["STOKISIM"] = stokisim;
                newRow["BIRIM"] = birim;
                newRow["MIKTAR"] = Math.Round(miktar, 3);
                newRow["BIRIMAMBALAJ"] = birimambalaj;
                newRow["MIKTARAMBALAJ"] = Math.Round(miktarambalaj, 0);
                newRow["BIRIM2"] = gorunenbirim;
                // The sign of the factor decides how MIKTAR2 is rebuilt: a positive factor
                // divides, and a negative one multiplies by its absolute value. See the worked
                // numbers in barkod.
                if (gorunenbirimcarpan > 0.0)
                {
                    newRow["MIKTAR2"] = Math.Round(miktar, 3) / gorunenbirimcarpan;
                }
                else
                {
                    newRow["MIKTAR2"] = Math.Round(miktar, 3) * (gorunenbirimcarpan * -1.0);
                }
                mainfrm.m.aracyuklemegecici.Rows.Add(newRow);
                this.sonbarkod.Text = stokisim + " - " + Math.Round(miktar, 3).ToString() + " " + birim;
            }
            else
            {
                double yenimiktar = Math.Round(miktar + Convert.ToDouble(row["MIKTAR"]), 3);
                double yeniambalaj = Math.Round(miktarambalaj + Convert.ToDouble(row["MIKTARAMBALAJ"]), 0);
                mainfrm.m.aracyuklemegecici.Rows[this.rowid]["MIKTAR"] = yenimiktar;
                mainfrm.m.aracyuklemegecici.Rows[this.rowid]["MIKTARAMBALAJ"] = yeniambalaj;
                if (gorunenbirim != "")
                {
                    mainfrm.m.aracyuklemegecici.Rows[this.rowid]["BIRIM2"] = gorunenbirim;
                }
                if (gorunenbirimcarpan > 0.0)
                {
                    mainfrm.m.aracyuklemegecici.Rows[this.rowid]["MIKTAR2"] = yenimiktar / gorunenbirimcarpan;
                }
                else
                {
                    mainfrm.m.aracyuklemegecici.Rows[this.rowid]["MIKTAR2"] = yenimiktar * (gorunenbirimcarpan * -1.0);
                }
                // The status text shows the amount just added, not the new line total.
                this.sonbarkod.Text = stokisim + " - " + Math.Round(miktar, 3).ToString() + " " + birim;
            }
            this.Gridi_Ac();
        }

        /// <summary>
        /// Subtracts an amount from the matching line. The log records only what the line actually
        /// lost. A line of 5 minus 2 keeps 3, logs -2, and becomes the grid's current row. A line
        /// of 5 minus 8 gives -3, logs -5, and the line is removed. Without a matching line only
        /// the grid is refreshed.
        /// </summary>
        private void kalemikaydetazalt(int stokid, string stokisim, string birim, double miktar, string birimambalaj, double miktarambalaj, string gorunenbirim, double gorunenbirimcarpan)
        {
            DataRow row = this.urundahaoncekaydedilmismi(stokid, gorunenbirim, birimambalaj);
            if (row != null)
            {
                double yenimiktar = Math.Round(Convert.ToDouble(row["MIKTAR"]) - miktar, 3);
                double yeniambalaj = Math.Round(Convert.ToDouble(row["MIKTARAMBALAJ"]) - miktarambalaj, 0);
                if (mainfrm.BARKODDETAYCALISMASEKLI == 1)
                {
                    double silinen = Convert.ToDouble(row["MIKTAR"]) - Math.Max(yenimiktar, 0.0);
                    DataRowCollection rows = mainfrm.m.DT_BARKODETAY.Rows;
                    object[] values = new object[] { stokid, silinen * -1.0 };
                    rows.Add(values);
                }
                if (yenimiktar > 0.0)
                {
                    mainfrm.m.aracyuklemegecici.Rows[this.rowid]["MIKTAR"] = yenimiktar;
                    mainfrm.m.aracyuklemegecici.Rows[this.rowid]["MIKTARAMBALAJ"] = yeniambalaj;
                    if (gorunenbirim != "")
                    {
                        mainfrm.m.aracyuklemegecici.Rows[this.rowid]["BIRIM2"] = gorunenbirim;
                    }
                    if (gorunenbirimcarpan > 0.0)
                    {
                        mainfrm.m.aracyuklemegecici.Rows[this.rowid]["MIKTAR2"] = yenimiktar / gorunenbirimcarpan;
                    }
                    else
                    {
                        mainfrm.m.aracyuklemegecici.Rows[this.rowid]["MIKTAR2"] = yenimiktar * (gorunenbirimcarpan * -1.0);
                    }
                    this.dataGrid1.CurrentRowIndex = this.rowid;
                    this.dataGrid1.Select(this.dataGrid1.CurrentRowIndex);
                }
                else
                {
                    mainfrm.m.aracyuklemegecici.Rows.RemoveAt(this.rowid);
                }
                this.sonbarkod.Text = stokisim + " - " + Math.Round(miktar, 3).ToString() + " " + birim + " (Silindi)";
            }
            this.Gridi_Ac();
        }

        /// <summary>
        /// Logs the row's full MIKTAR negated and then removes the row. kayitid is a table row
        /// index, not the ID column, and must be in range.
        /// </summary>
        private void kalemisil(int kayitid)
        {
            if (mainfrm.BARKODDETAYCALISMASEKLI == 1)
            {
                int stokid = CYREVAN.lib.LTMFieldN(mainfrm.m.aracyuklemegecici.Rows[kayitid], "STOKID");
                double miktar = CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[kayitid], "MIKTAR");
                DataRowCollection rows = mainfrm.m.DT_BARKODETAY.Rows;
                object[] values = new object[] { stokid, miktar * -1.0 };
                rows.Add(values);
            }
            mainfrm.m.aracyuklemegecici.Rows.RemoveAt(kayitid);
            this.Gridi_Ac();
        }

        private void kdepobuton_Click(object sender, EventArgs e)
        {
            this.btext.Text = "";
            this.btext.Focus();
            deposecfrm sf = new deposecfrm();
            DataRow row = sf.sec();
            sf.Dispose();
            if (row != null)
            {
                this.kdepoid = Convert.ToInt32(row["ID"]);
                this.kdepobuton.Text = row["DEPOISIM"].ToString();
            }
        }

        /// <summary>
        /// Draws a label's text with its own font and color inside its bounds onto the painted
        /// surface; a new brush is created on every call.
        /// </summary>
        private void labelciz(PaintEventArgs e, Label l)
        {
            e.Graphics.DrawString(l.Text, l.Font, new SolidBrush(l.ForeColor), l.Bounds);
        }

        /// <summary>
        /// Finds the highest ID and HID over all yukleme rows. Fill is called on a closed
        /// connection, which the adapter opens and closes itself. When editing, the HID base is
        /// forced to eskifisid - 1 so the rewritten rows get HID eskifisid again. Editing document
        /// 7 therefore writes HID 7, while a new document after highest HID 12 gets 13.
        /// </summary>
        private void maxidler()
        {
            SqlCeCommand command = mainfrm.m.conn.CreateCommand();
            command.CommandText = "select * from yukleme";
            SqlCeDataAdapter adapter = new SqlCeDataAdapter(command);
            DataTable dataTable = new DataTable();
            adapter.Fill(dataTable);
            this.kayitmaxid = 0;
            this.kayitmaxhid = 0;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                if (Convert.ToInt32(dataTable.Rows[i]["ID"]) > this.kayitmaxid)
                {
                    this.kayitmaxid = Convert.ToInt32(dataTable.Rows[i]["ID"]);
                }
                if (Convert.ToInt32(dataTable.Rows[i]["HID"]) > this.kayitmaxhid)
                {
                    this.kayitmaxhid = Convert.ToInt32(dataTable.Rows[i]["HID"]);
                }
            }
            if (this.eskifisid > 0)
            {
                this.kayitmaxhid = this.eskifisid - 1;
            }
        }

        /// <summary>
        /// Overwrites a line with the given amounts, without rounding or logging. A factor of 0
        /// leaves MIKTAR2 as it was, and an empty gorunenbirim leaves BIRIM2.
        /// </summary>
        private void miktarduzelt(int satirno, double miktar, double miktarambalaj, string gorunenbirim, double gorunenbirimcarpan)
        {
            mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR"] = miktar;
            mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTARAMBALAJ"] = miktarambalaj;
            if (gorunenbirim != "")
            {
                mainfrm.m.aracyuklemegecici.Rows[satirno]["BIRIM2"] = gorunenbirim;
            }
            if (gorunenbirimcarpan > 0.0)
            {
                mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR2"] = miktar / gorunenbirimcarpan;
            }
            if (gorunenbirimcarpan < 0.0)
            {
                mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR2"] = miktar * (gorunenbirimcarpan * -1.0);
            }
            this.Gridi_Ac();
        }

        /// <summary>
        /// Shown only for documents opened by eskiac. After confirmation, a document with
        /// onlinefisid 0 is deleted by HID; otherwise its rows stay and get ONLINE_DURUM -1. Either
        /// way modalsonuc is set and the form closes, so eskiac returns true.
        /// </summary>
        private void silbuton_Click(object sender, EventArgs e)
        {
            this.btext.Text = "";
            this.btext.Focus();
            if (FENLATIA.lib.LTM_onay("Fiş silinecek, emin misiniz?"))
            {
                SqlCeCommand command = mainfrm.m.conn.CreateCommand();
                if (this.onlinefisid == 0)
                {
                    command.CommandText = "DELETE from yukleme where HID=" + this.eskifisid.ToString();
                    mainfrm.m.conn.Open();
                    command.ExecuteNonQuery();
                    mainfrm.m.conn.Close();
                    FENLATIA.lib.LTM_mesaj("Fiş Silindi");
                }
                else
                {
                    command.CommandText = "UPDATE yukleme SET ONLINE_DURUM=-1 where HID=" + this.eskifisid.ToString();
                    mainfrm.m.conn.Open();
                    command.ExecuteNonQuery();
                    mainfrm.m.conn.Close();
                    FENLATIA.lib.LTM_mesaj("Evrak çevrimiçi gönderilmiş durumda. Bir sonraki çevrimiçi eşitleme ile iptal edilecek");
                }
                this.modalsonuc = true;
                this.Close();
            }
        }

        private int sonfaturageciciidgetir()
        {
            if (this.dt.Rows.Count == 0)
            {
                return 1;
            }
            int maxid = 0;
            for (int i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
            {
                if (Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["ID"]) > maxid)
                {
                    maxid = Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["ID"]);
                }
            }
            return (maxid + 1);
        }

        /// <summary>
        /// Resolves a code the same way as barkod (multiplier, thresholds, package unit, unit
        /// conversion) but passes the result to kalemikaydetazalt. It leaves delete mode first, so
        /// each "9" covers one code. It neither presets br_secilibirim nor checks repeated scale
        /// codes. It returns "Kaydedildi" even when no line matched.
        /// </summary>
        private string silbarkod(string b)
        {
            this.silmemodu = false;
            this.btext.BackColor = this.orjinalrenk;
            int carpan;
            string barkodno;
            if (this.barkodcarpim(b))
            {
                barkodno = mainfrm.m.param(b, 2, "*");
                try
                {
                    carpan = Convert.ToInt32(mainfrm.m.param(b, 1, "*"));
                }
                catch
                {
                    carpan = 1;
                }
            }
            else
            {
                barkodno = b;
                carpan = 1;
            }
            double okunanmiktar = 0.0;
            int barkodtipi = 0;
            bool birincibarkod = true;
            if (barkodno.Length < 2)
            {
                return "Gecersiz";
            }
            double okunanambalaj = 0.0;
            DataRow row = mainfrm.m.stoktanimkartgetir2(barkodno, ref okunanmiktar, ref barkodtipi, ref okunanambalaj);
            if (barkodtipi == 0)
            {
                return "Barkod bulunamadı";
            }
            if (barkodtipi == 1)
            {
                birincibarkod = true;
            }
            if (barkodtipi == 2)
            {
                birincibarkod = false;
            }
            int stokid = Convert.ToInt32(row["ID"]);
            string stokisim = row["STOKISIM"].ToString();
            string birim = row["BIRIM"].ToString();
            double miktar = okunanmiktar;
            double miktarambalaj = okunanambalaj;
            bool ambalajli = CYREVAN.lib.LTMFieldB(row, "AMBALAJLI");
            int birimno = 0;
            string birimambalaj;
            if (ambalajli)
            {
                if (birincibarkod)
                {
                    birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM1");
                }
                else
                {
                    birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM2");
                }
            }
            else
            {
                birimambalaj = "";
            }
            if (ambalajli)
            {
                if (CYREVAN.lib.LTMFieldB(row, "AMBALAJBIRIMESIKVAR"))
                {
                    double esik1 = CYREVAN.lib.LTMFieldF(row, "AMBALAJBIRIMESIK1");
                    double esik2 = CYREVAN.lib.LTMFieldF(row, "AMBALAJBIRIMESIK2");
                    if (esik1 > 0.0)
                    {
                        if (miktar > esik1)
                        {
                            birincibarkod = true;
                        }
                        else
                        {
                            birincibarkod = false;
                        }
                    }
                    if (esik2 > 0.0)
                    {
                        if (miktar > esik2)
                        {
                            birincibarkod = false;
                        }
                        else
                        {
                            birincibarkod = true;
                        }
                    }
                }
                if (birincibarkod)
                {
                    if (CYREVAN.lib.LTMFieldN(row, "B1AMBALAJBIRIM") == 0)
                    {
                        birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM1");
                    }
                    else
                    {
                        birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM2");
                    }
                    miktarambalaj = CYREVAN.lib.LTMFieldF(row, "B1AMBALAJCARPAN");
                }
                else
                {
                    if (CYREVAN.lib.LTMFieldN(row, "B2AMBALAJBIRIM") == 0)
                    {
                        birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM1");
                    }
                    else
                    {
                        birimambalaj = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM2");
                    }
                    miktarambalaj = CYREVAN.lib.LTMFieldF(row, "B2AMBALAJCARPAN");
                }
            }
            else
            {
                miktarambalaj = 0.0;
                birimambalaj = "";
            }
            if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (birincibarkod)
                {
                    birimno = CYREVAN.lib.LTMFieldN(row, "B1BIRIMNO");
                }
                else
                {
                    birimno = CYREVAN.lib.LTMFieldN(row, "B2BIRIMNO");
                }
                // Types 3 and 4 override the birimno chosen from the barcode side.
                if (barkodtipi == 3)
                {
                    birimno = CYREVAN.lib.LTMFieldN(row, "DETAYBARKOD1BIRIMNO");
                }
                if (barkodtipi == 4)
                {
                    birimno = CYREVAN.lib.LTMFieldN(row, "DETAYBARKOD2BIRIMNO");
                }
                mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(row, "BIRIM");
                mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(row, "BIRIM2KULLANILIYOR");
                mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(row, "BIRIM2");
                mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM2CARPAN");
                mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM2BOLEN");
                mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(row, "BIRIM3KULLANILIYOR");
                mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(row, "BIRIM3");
                mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM3CARPAN");
                mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM3BOLEN");
                mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(row, "BIRIM4KULLANILIYOR");
                mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(row, "BIRIM4");
                mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(row, "BIRIM4CARPAN");
                mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(row, "BIRIM4BOLEN");
            }
            string gorunenbirim = birim;
            double gorunenbirimcarpan = 1.0;
            mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM1");
            mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(row, "AMBALAJBIRIM2");
            if (CYREVAN.lib.LTMFieldB(row, "AMBALAJLI"))
            {
                mainfrm.m.bramb_secili = 1;
            }
            else
            {
                mainfrm.m.bramb_secili = 0;
            }
            if ((mainfrm.m.bramb_1 == "") && (mainfrm.m.bramb_2 == ""))
            {
                mainfrm.m.bramb_secili = 0;
            }
            if (miktar == 0.0)
            {
                miktarsecfrm sf = new miktarsecfrm();
                miktar = sf.sec("Miktar", stokisim, birim, 0.0);
                if (miktar == -1.0)
                {
                    this.btext.Text = "";
                    this.btext.Focus();
                    sf.Dispose();
                    return "X";
                }
                miktarambalaj = 0.0;
                if (ambalajli)
                {
                    miktarambalaj = sf.sec("AmbalajMiktar", stokisim, birimambalaj, 0.0);
                    if (miktarambalaj == -1.0)
                    {
                        this.btext.Text = "";
                        this.btext.Focus();
                        sf.Dispose();
                        return "X";
                    }
                }
                sf.Dispose();
            }
            if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (birimno == 1)
                {
                    if (mainfrm.m.br_birim2bolen > 0.0)
                    {
                        miktar /= mainfrm.m.br_birim2bolen;
                        gorunenbirimcarpan = -1.0 * mainfrm.m.br_birim2bolen;
                    }
                    else
                    {
                        miktar *= mainfrm.m.br_birim2carpan;
                        gorunenbirimcarpan = mainfrm.m.br_birim2carpan;
                    }
                    gorunenbirim = mainfrm.m.br_birim2;
                }
                if (birimno == 2)
                {
                    if (mainfrm.m.br_birim3bolen > 0.0)
                    {
                        miktar /= mainfrm.m.br_birim3bolen;
                        gorunenbirimcarpan = -1.0 * mainfrm.m.br_birim3bolen;
                    }
                    else
                    {
                        miktar *= mainfrm.m.br_birim3carpan;
                        gorunenbirimcarpan = mainfrm.m.br_birim3carpan;
                    }
                    gorunenbirim = mainfrm.m.br_birim3;
                }
                if (birimno == 3)
                {
                    if (mainfrm.m.br_birim4bolen > 0.0)
                    {
                        miktar /= mainfrm.m.br_birim4bolen;
                        gorunenbirimcarpan = -1.0 * mainfrm.m.br_birim4bolen;
                    }
                    else
                    {
                        miktar *= mainfrm.m.br_birim4carpan;
                        gorunenbirimcarpan = mainfrm.m.br_birim4carpan;
                    }
                    gorunenbirim = mainfrm.m.br_birim4;
                }
            }
            this.kalemikaydetazalt(stokid, stokisim, birim, miktar * carpan, birimambalaj, miktarambalaj * carpan, gorunenbirim, gorunenbirimcarpan);
            return "Kaydedildi";
        }

        /// <summary>
        /// Checks run in order: both ids chosen, ids different, and at least one line; the first
        /// failure shows a message and nothing is saved. Because hdepoid -1 is nonzero, the mode
        /// from yenisayimac passes the target check.
        /// </summary>
        private void tamambuton_Click(object sender, EventArgs e)
        {
            this.btext.Text = "";
            this.btext.Focus();
            if (this.kdepoid == 0)
            {
                FENLATIA.lib.LTM_mesaj("Kaynak Depo Seçili Değil");
            }
            else if (this.hdepoid == 0)
            {
                FENLATIA.lib.LTM_mesaj("Hedef Depo Seçili Değil");
            }
            else if (this.kdepoid == this.hdepoid)
            {
                FENLATIA.lib.LTM_mesaj("Kaynak ve Hedef Depolar Aynı");
            }
            else if (mainfrm.m.aracyuklemegecici.Rows.Count == 0)
            {
                FENLATIA.lib.LTM_mesaj("Henüz bir giriş yapılmadı");
            }
            else
            {
                string evrakno = "";
                // The number is asked only when hdepoid is positive, so the -1 mode saves with an
                // empty number; a prompt result of "-1" cancels the save.
                if (this.hdepoid > 0)
                {
                    evrakno = FENLATIA.lib.LTM_klavye("Evrak No", this.myevrakno);
                }
                if (!(evrakno == "-1"))
                {
                    // The date is written into the SQL as a quoted literal in month.day.year form.
                    string tarih = this.myevraktarih.ToString("MM.dd.yyyy");
                    if (this.yenikayit)
                    {
                        mainfrm.m.evraknoarttiryaz(evrakno);
                    }
                    this.myevrakno = evrakno;
                    SqlCeCommand command = mainfrm.m.conn.CreateCommand();
                    // Editing replaces the stored rows: they are deleted before maxidler runs, so
                    // the highest ID is taken from the remaining rows only.
                    if (this.eskifisid > 0)
                    {
                        command.CommandText = "DELETE from yukleme where HID=" + this.eskifisid.ToString();
                        mainfrm.m.conn.Open();
                        command.ExecuteNonQuery();
                        mainfrm.m.conn.Close();
                    }
                    this.maxidler();
                    for (int i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
                    {
                        double miktar = Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[i]["MIKTAR"]);
                        double mktambalaj = Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[i]["MIKTARAMBALAJ"]);
                        // Each line becomes one INSERT with ID kayitmaxid + 1 + i, the shared HID
                        // kayitmaxhid + 1 and ONLINE_DURUM 1. Unit names and the number go through
                        // parameters, and numbers through ConvertToDoubleString. The same command
                        // object is reused, so its parameters are cleared on every pass, and the
                        // connection is opened and closed around each row.
                        command.CommandText = "INSERT INTO yukleme (ID,STOKID,MIKTAR,BIRIM,MIKTAR2,BIRIM2,MIKTARAMBALAJ,BIRIMAMBALAJ,KAYNAKDEPOID,HEDEFDEPOID,EVRAKNO,TARIH,ONLINE_KAYITEVRAKID,ONLINE_DURUM,HID) VALUES (";
                        command.CommandText = command.CommandText + (i + this.kayitmaxid + 1).ToString() + ",";
                        command.CommandText = command.CommandText + mainfrm.m.aracyuklemegecici.Rows[i]["STOKID"].ToString() + ",";
                        command.CommandText = command.CommandText + mainfrm.ConvertToDoubleString(miktar, 3) + ",";
                        command.CommandText = command.CommandText + "@birim,";
                        command.CommandText = command.CommandText + mainfrm.ConvertToDoubleString(CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[i], "MIKTAR2"), 3) + ",";
                        command.CommandText = command.CommandText + "@birim2,";
                        command.CommandText = command.CommandText + mainfrm.ConvertToDoubleString(mktambalaj, 0) + ",";
                        command.CommandText = command.CommandText + "@birimambalaj,";
                        command.CommandText = command.CommandText + this.kdepoid.ToString() + ",";
                        command.CommandText = command.CommandText + this.hdepoid.ToString() + ",";
                        command.CommandText = command.CommandText + "@evrakno,";
                        command.CommandText = command.CommandText + "'" + tarih + "',";
                        command.CommandText = command.CommandText + this.onlinefisid.ToString() + ",";
                        command.CommandText = command.CommandText + "1,";
                        command.CommandText = command.CommandText + (this.kayitmaxhid + 1).ToString() + ")";
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@birim", mainfrm.m.aracyuklemegecici.Rows[i]["BIRIM"].ToString());
                        command.Parameters.AddWithValue("@birim2", CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i], "BIRIM2"));
                        command.Parameters.AddWithValue("@birimambalaj", mainfrm.m.aracyuklemegecici.Rows[i]["BIRIMAMBALAJ"].ToString());
                        command.Parameters.AddWithValue("@evrakno", this.myevrakno);
                        mainfrm.m.conn.Open();
                        command.ExecuteNonQuery();
                        mainfrm.m.conn.Close();
                    }
                    // Each logged change becomes a barkoddetay row under ISLEMID equal to the new
                    // HID. Afterwards, rows whose ISLEMID equals eskifisid are set to that same
                    // id.
                    if (mainfrm.BARKODDETAYCALISMASEKLI == 1)
                    {
                        int islemid = this.kayitmaxhid + 1;
                        string sql = "";
                        for (int j = 0; j < mainfrm.m.DT_BARKODETAY.Rows.Count; j++)
                        {
                            sql = "INSERT INTO barkoddetay (ISLEMID,STOKID,MIKTAR) VALUES (";
                            sql = sql + Convert.ToString(islemid) + ",";
                            sql = sql + Convert.ToInt32(mainfrm.m.DT_BARKODETAY.Rows[j]["STOKID"]).ToString() + ",";
                            sql = sql + mainfrm.ConvertToDoubleString(CYREVAN.lib.LTMFieldF(mainfrm.m.DT_BARKODETAY, j, "MIKTAR"), 3) + ")";
                            mainfrm.m.conn.Open();
                            CYREVAN.lib.LTM_sqlsorgucalistir(sql);
                            mainfrm.m.conn.Close();
                        }
                        sql = "UPDATE barkoddetay SET ISLEMID=" + Convert.ToString(islemid) + " where ISLEMID=" + this.eskifisid.ToString();
                        mainfrm.m.conn.Open();
                        CYREVAN.lib.LTM_sqlsorgucalistir(sql);
                        mainfrm.m.conn.Close();
                    }
                    // The confirmation text depends on the hdepoid -1 mode. Printing passes the
                    // new HID and both button texts to yuklemeyazdirfrm.
                    string mesaj = "Depolar Arası Hareket Fişi Kaydedildi. Şimdi Yazdırılsın mı?";
                    if (this.hdepoid == -1)
                    {
                        mesaj = "Depo Sayım Fişi Kaydedildi. Şimdi Yazdırılsın mı?";
                    }
                    if (FENLATIA.lib.LTM_onay(mesaj))
                    {
                        FENLATIA.lib.LTM_mesaj("Yazıcıya kağıt yerleştirin ve Tamam'a basın");
                        yuklemeyazdirfrm sf = new yuklemeyazdirfrm();
                        sf.fisyazdir(this.kayitmaxhid + 1, this.kdepobuton.Text, this.hdepobuton.Text);
                        sf.Dispose();
                    }
                    this.modalsonuc = true;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Opens an empty document: the next number from evraknogetir, today's date, both ids 0,
        /// the delete button hidden and the line table cleared, then shows the form modally.
        /// </summary>
        public void yeniac()
        {
            this.yenikayit = true;
            this.myevrakno = mainfrm.m.evraknogetir();
            this.myevraktarih = DateTime.Today;
            this.silbuton.Visible = false;
            this.eskifisid = 0;
            this.onlinefisid = 0;
            this.kdepoid = 0;
            this.hdepoid = 0;
            this.orjinalrenk = this.btext.BackColor;
            this.silmemodu = false;
            this.hdepobuton.Visible = true;
            this.label1.Text = ">";
            this.bosfisac();
            this.Gridi_Ac();
            ShowDialog();
        }

        /// <summary>
        /// Opens the stored document with HID fisid and returns true only when it was saved or
        /// deleted. hid -1 switches the form to the look used by yenisayimac. The lines are loaded
        /// before the form is shown.
        /// </summary>
        public bool eskiac(int fisid, int kid, int hid, string kdepoisim, string hdepoisim)
        {
            this.yenikayit = false;
            this.silbuton.Visible = true;
            this.modalsonuc = false;
            this.eskifisid = fisid;
            this.kdepoid = kid;
            this.hdepoid = hid;
            this.kdepobuton.Text = kdepoisim;
            this.hdepobuton.Text = hdepoisim;
            this.orjinalrenk = this.btext.BackColor;
            this.silmemodu = false;
            if (this.hdepoid == -1)
            {
                this.hdepobuton.Visible = false;
                this.hdepobuton.Text = "<Depo Sayım Fişi>";
                this.label1.Text = "Depo Sayım Fişi";
            }
            this.eskidenyukle();
            this.Gridi_Ac();
            ShowDialog();
            return this.modalsonuc;
        }

        /// <summary>
        /// Opens an empty document in the hdepoid -1 mode: the target button is hidden, no number
        /// is preset and only kdepoid needs choosing.
        /// </summary>
        public void yenisayimac()
        {
            this.hdepobuton.Visible = false;
            this.hdepobuton.Text = "<Depo Sayım Fişi>";
            this.label1.Text = "Depo Sayım Fişi";
            this.yenikayit = true;
            this.myevrakno = "";
            this.myevraktarih = DateTime.Today;
            this.silbuton.Visible = false;
            this.eskifisid = 0;
            this.onlinefisid = 0;
            this.kdepoid = 0;
            this.hdepoid = -1;
            this.orjinalrenk = this.btext.BackColor;
            this.silmemodu = false;
            this.bosfisac();
            this.Gridi_Ac();
            ShowDialog();
        }

        /// <summary>
        /// Creates the controls and wires their handlers. The grid column styles map, in order,
        /// STOKISIM, MIKTAR, BIRIM, MIKTARAMBALAJ, BIRIMAMBALAJ, MIKTAR2 and BIRIM2, the order
        /// dataGrid1_Click relies on. The totals and status labels start hidden because
        /// arkafon_Paint draws them. btnbarkod and btncarpi start hidden until btext_TextChanged
        /// shows them. The scanner timer ticks every 50 ms, and KeyPreview lets the form see key
        /// releases first.
        /// </summary>
        private void InitializeComponent()
        {

            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.button4 = new System.Windows.Forms.Button();
            this.iptalbuton = new System.Windows.Forms.Button();
            this.btext = new System.Windows.Forms.TextBox();
            this.tamambuton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ambalajtoplamlabel = new System.Windows.Forms.Label();
            this.sonbarkod = new System.Windows.Forms.Label();
            this.miktartoplamlabel = new System.Windows.Forms.Label();
            this.kdepobuton = new System.Windows.Forms.Button();
            this.hdepobuton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.silbuton = new System.Windows.Forms.Button();
            this.arkafon = new System.Windows.Forms.PictureBox();
            this.button2 = new System.Windows.Forms.Button();
            this.btnbarkod = new System.Windows.Forms.Button();
            this.btncarpi = new System.Windows.Forms.Button();
            this.barkod_timer = new System.Windows.Forms.Timer();
            this.alttoplampanel = new System.Windows.Forms.Panel();
            this.alttoplamlist = new System.Windows.Forms.ListBox();
            this.alttoplambtn = new System.Windows.Forms.Button();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.alttoplampanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dataGrid1.Location = new System.Drawing.Point(4, 62);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(230, 154);
            this.dataGrid1.TabIndex = 6;
            this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
            this.dataGrid1.Click += new System.EventHandler(this.dataGrid1_Click);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn6);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn7);
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "Ürün";
            this.dataGridTextBoxColumn1.MappingName = "STOKISIM";
            this.dataGridTextBoxColumn1.Width = 120;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Miktar";
            this.dataGridTextBoxColumn2.MappingName = "MIKTAR";
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "Birim";
            this.dataGridTextBoxColumn3.MappingName = "BIRIM";
            this.dataGridTextBoxColumn3.Width = 30;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            this.dataGridTextBoxColumn4.HeaderText = "#";
            this.dataGridTextBoxColumn4.MappingName = "MIKTARAMBALAJ";
            this.dataGridTextBoxColumn4.Width = 30;
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.FormatInfo = null;
            this.dataGridTextBoxColumn5.HeaderText = "Amb.";
            this.dataGridTextBoxColumn5.MappingName = "BIRIMAMBALAJ";
            this.dataGridTextBoxColumn5.Width = 40;
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.button4.Location = new System.Drawing.Point(188, 28);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(46, 29);
            this.button4.TabIndex = 5;
            this.button4.Text = "Seç";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // iptalbuton
            // 
            this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.iptalbuton.Location = new System.Drawing.Point(196, 252);
            this.iptalbuton.Name = "iptalbuton";
            this.iptalbuton.Size = new System.Drawing.Size(38, 28);
            this.iptalbuton.TabIndex = 10;
            this.iptalbuton.Text = "X";
            this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
            // 
            // btext
            // 
            this.btext.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular);
            this.btext.Location = new System.Drawing.Point(4, 28);
            this.btext.Name = "btext";
            this.btext.Size = new System.Drawing.Size(183, 28);
            this.btext.TabIndex = 2;
            this.btext.TextChanged += new System.EventHandler(this.btext_TextChanged);
            this.btext.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btext_KeyPress);
            this.btext.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btext_KeyUp);
            this.btext.GotFocus += new System.EventHandler(this.btext_GotFocus);
            this.btext.LostFocus += new System.EventHandler(this.btext_LostFocus);
            // 
            // tamambuton
            // 
            this.tamambuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.tamambuton.Location = new System.Drawing.Point(4, 252);
            this.tamambuton.Name = "tamambuton";
            this.tamambuton.Size = new System.Drawing.Size(84, 28);
            this.tamambuton.TabIndex = 7;
            this.tamambuton.Text = "Kaydet";
            this.tamambuton.Click += new System.EventHandler(this.tamambuton_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(136, 252);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 28);
            this.button1.TabIndex = 9;
            this.button1.Text = "Kl.Sil";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ambalajtoplamlabel
            // 
            this.ambalajtoplamlabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.ambalajtoplamlabel.Location = new System.Drawing.Point(162, 219);
            this.ambalajtoplamlabel.Name = "ambalajtoplamlabel";
            this.ambalajtoplamlabel.Size = new System.Drawing.Size(44, 16);
            this.ambalajtoplamlabel.Text = "15";
            this.ambalajtoplamlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ambalajtoplamlabel.Visible = false;
            // 
            // sonbarkod
            // 
            this.sonbarkod.Location = new System.Drawing.Point(4, 236);
            this.sonbarkod.Name = "sonbarkod";
            this.sonbarkod.Size = new System.Drawing.Size(232, 16);
            this.sonbarkod.Text = "Giriş Yapılmadı";
            this.sonbarkod.Visible = false;
            // 
            // miktartoplamlabel
            // 
            this.miktartoplamlabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.miktartoplamlabel.Location = new System.Drawing.Point(74, 219);
            this.miktartoplamlabel.Name = "miktartoplamlabel";
            this.miktartoplamlabel.Size = new System.Drawing.Size(76, 16);
            this.miktartoplamlabel.Text = "15";
            this.miktartoplamlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.miktartoplamlabel.Visible = false;
            // 
            // kdepobuton
            // 
            this.kdepobuton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.kdepobuton.Location = new System.Drawing.Point(4, 4);
            this.kdepobuton.Name = "kdepobuton";
            this.kdepobuton.Size = new System.Drawing.Size(108, 20);
            this.kdepobuton.TabIndex = 0;
            this.kdepobuton.Text = "...";
            this.kdepobuton.Click += new System.EventHandler(this.kdepobuton_Click);
            // 
            // hdepobuton
            // 
            this.hdepobuton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.hdepobuton.Location = new System.Drawing.Point(129, 4);
            this.hdepobuton.Name = "hdepobuton";
            this.hdepobuton.Size = new System.Drawing.Size(105, 20);
            this.hdepobuton.TabIndex = 1;
            this.hdepobuton.Text = "...";
            this.hdepobuton.Click += new System.EventHandler(this.hdepobuton_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(116, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 18);
            this.label1.Text = ">";
            this.label1.Visible = false;
            // 
            // silbuton
            // 
            this.silbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.silbuton.Location = new System.Drawing.Point(92, 252);
            this.silbuton.Name = "silbuton";
            this.silbuton.Size = new System.Drawing.Size(40, 28);
            this.silbuton.TabIndex = 8;
            this.silbuton.Text = "Sil";
            this.silbuton.Click += new System.EventHandler(this.silbuton_Click);
            // 
            // arkafon
            // 
            this.arkafon.Location = new System.Drawing.Point(0, 0);
            this.arkafon.Name = "arkafon";
            this.arkafon.Size = new System.Drawing.Size(239, 324);
            this.arkafon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.arkafon.Click += new System.EventHandler(this.arkafon_Click);
            this.arkafon.Paint += new System.Windows.Forms.PaintEventHandler(this.arkafon_Paint);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(4, 286);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 20);
            this.button2.TabIndex = 14;
            this.button2.Text = "button2";
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnbarkod
            // 
            this.btnbarkod.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.btnbarkod.Location = new System.Drawing.Point(165, 30);
            this.btnbarkod.Name = "btnbarkod";
            this.btnbarkod.Size = new System.Drawing.Size(20, 24);
            this.btnbarkod.TabIndex = 4;
            this.btnbarkod.Text = "Bk";
            this.btnbarkod.Visible = false;
            this.btnbarkod.Click += new System.EventHandler(this.btnbarkod_Click_1);
            // 
            // btncarpi
            // 
            this.btncarpi.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.btncarpi.Location = new System.Drawing.Point(144, 30);
            this.btncarpi.Name = "btncarpi";
            this.btncarpi.Size = new System.Drawing.Size(20, 24);
            this.btncarpi.TabIndex = 3;
            this.btncarpi.Text = "X";
            this.btncarpi.Visible = false;
            this.btncarpi.Click += new System.EventHandler(this.btncarpi_Click_1);
            // 
            // barkod_timer
            // 
            this.barkod_timer.Interval = 50;
            this.barkod_timer.Tick += new System.EventHandler(this.barkod_timer_Tick);
            // 
            // alttoplampanel
            // 
            this.alttoplampanel.Controls.Add(this.alttoplamlist);
            this.alttoplampanel.Location = new System.Drawing.Point(4, 62);
            this.alttoplampanel.Name = "alttoplampanel";
            this.alttoplampanel.Size = new System.Drawing.Size(230, 154);
            this.alttoplampanel.Visible = false;
            // 
            // alttoplamlist
            // 
            this.alttoplamlist.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.alttoplamlist.Items.Add("14,56 KG");
            this.alttoplamlist.Items.Add("21,15 KG");
            this.alttoplamlist.Items.Add("---");
            this.alttoplamlist.Items.Add("Ambalaj");
            this.alttoplamlist.Items.Add("4 AD");
            this.alttoplamlist.Items.Add("8 KO");
            this.alttoplamlist.Location = new System.Drawing.Point(0, 0);
            this.alttoplamlist.Name = "alttoplamlist";
            this.alttoplamlist.Size = new System.Drawing.Size(230, 156);
            this.alttoplamlist.TabIndex = 12;
            // 
            // alttoplambtn
            // 
            this.alttoplambtn.Location = new System.Drawing.Point(211, 220);
            this.alttoplambtn.Name = "alttoplambtn";
            this.alttoplambtn.Size = new System.Drawing.Size(23, 16);
            this.alttoplambtn.TabIndex = 22;
            this.alttoplambtn.Text = "...";
            this.alttoplambtn.Click += new System.EventHandler(this.alttoplambtn_Click_1);
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "Miktar2";
            this.dataGridTextBoxColumn6.MappingName = "MIKTAR2";
            this.dataGridTextBoxColumn6.NullText = "";
            // 
            // dataGridTextBoxColumn7
            // 
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.FormatInfo = null;
            this.dataGridTextBoxColumn7.HeaderText = "Brm2";
            this.dataGridTextBoxColumn7.MappingName = "BIRIM2";
            this.dataGridTextBoxColumn7.Width = 40;
            // 
            // aracyuklefrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.alttoplambtn);
            this.Controls.Add(this.kdepobuton);
            this.Controls.Add(this.btnbarkod);
            this.Controls.Add(this.btncarpi);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.hdepobuton);
            this.Controls.Add(this.silbuton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.miktartoplamlabel);
            this.Controls.Add(this.sonbarkod);
            this.Controls.Add(this.ambalajtoplamlabel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tamambuton);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.iptalbuton);
            this.Controls.Add(this.btext);
            this.Controls.Add(this.arkafon);
            this.Controls.Add(this.alttoplampanel);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "aracyuklefrm";
            this.Text = "Depolar Arası Hareket";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.aracyuklefrm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.aracyuklefrm_KeyUp);
            this.alttoplampanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
