/*
 * Collects stock lines for a return document in the shared table mainfrm.m.aracyuklemegecici and,
 * on confirmation, replaces that document's rows in the bosaltma table. One of ac, yeniac or
 * eskiac must open the form: each sets the mode in yuklemeid, loads stored rows through
 * eskidenyukle, binds the grid through Gridi_Ac and then shows the form modally. Text typed,
 * pasted or polled from a scanner into btext goes through coklubarkod and barkod to add
 * quantities, or through silbarkod to subtract them while delete mode is on; the stock picker and
 * grid taps add or edit lines directly. Every path that changes the table ends in Gridi_Ac, which
 * rebinds the grid, recomputes the totals painted on the background and clears the input box. Unit
 * and package settings for the current item pass between methods through the shared br_ and bramb_
 * fields on mainfrm.m.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using mainfrm = LorriNo.Mainfrm;
using stoksecfrm = LorriNo.stoksecfrm;
using System.Data;
using LEDMobilLib_SNK;
using System.Collections.Generic;

namespace SelroTia
{
    /// <summary>
    /// Summary description for aracbosaltfrm.
    /// </summary>
    public class aracbosaltfrm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button iptalbuton;
        private System.Windows.Forms.TextBox btext;
        private System.Data.DataTable dt;
        /// <summary>
        /// Mode of the open document: -1 loads and rewrites every row of bosaltma, 0 starts a new
        /// document with a fresh ISLEMID, and a positive value edits the rows with that ISLEMID.
        /// Set by ac, yeniac or eskiac before eskidenyukle runs, and read again by yenifisnogetir
        /// and tamambuton when saving.
        /// </summary>
        private int yuklemeid = -1;
        private System.Data.SqlServerCe.SqlCeDataAdapter dam;
        private string ModalSonuc;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.Button tamambuton;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10;
        /// <summary>
        /// Hidden label whose text, like the two total labels, is drawn onto arkafon by
        /// arkafon_Paint; it shows the last line added or removed.
        /// </summary>
        private System.Windows.Forms.Label sonbarkod;
        private int kaydedilenid;
        /// <summary>
        /// Document number and date written with every row on save; eskidenyukle fills them from
        /// stored rows, and tamambuton replaces the number with what the user types.
        /// </summary>
        private string myevrakno = "";
        private DateTime mytarih= DateTime.Today;
        private System.Windows.Forms.Label miktartoplamlabel;
        private System.Windows.Forms.Label ambalajtoplamlabel;
        /// <summary>
        /// Both are set as side effects of urundahaoncekaydedilmismi: enbuyukid is one above the
        /// largest line ID and rowid is the index of the matching row. rowid keeps its earlier
        /// value when nothing matches, so it is only read right after a match.
        /// </summary>
        private int enbuyukid;
        private int rowid;
        /// <summary>
        /// True while btext is red; the next entry then subtracts through silbarkod instead of
        /// adding. Typing 9 turns it on and 8 turns it off, and both kalemikaydet and silbarkod
        /// reset it, so it covers a single entry.
        /// </summary>
        private bool silmemodu;
        /// <summary>
        /// Input box colour captured when the form opens, used to restore the box after delete
        /// mode.
        /// </summary>
        private System.Drawing.Color orjinalrenk;
        public System.Windows.Forms.PictureBox arkafon;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12;
        private System.Windows.Forms.Button btnbarkod;
        private System.Windows.Forms.Button btncarpi;
        private System.Windows.Forms.Panel alttoplampanel;
        private System.Windows.Forms.ListBox alttoplamlist;
        private System.Windows.Forms.Button alttoplambtn;
        /// <summary>
        /// Polls the scanner library every 50 ms while btext has focus and BARKODKAPATMACIHAZTIPI
        /// is above zero; the focus handlers start and stop it.
        /// </summary>
        private System.Windows.Forms.Timer barkod_timer;
        /// <summary>
        /// Raw text of the last input that barkod saved, count prefix included; compared with the
        /// next input for the repeated weighed-barcode warning.
        /// </summary>
        private string okunansonbarkod = "";

        /// <summary>
        /// Only builds the controls; ac, yeniac or eskiac must be called to load data and show the
        /// form.
        /// </summary>
        public aracbosaltfrm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button4 = new System.Windows.Forms.Button();
            this.iptalbuton = new System.Windows.Forms.Button();
            this.btext = new System.Windows.Forms.TextBox();
            this.tamambuton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.sonbarkod = new System.Windows.Forms.Label();
            this.miktartoplamlabel = new System.Windows.Forms.Label();
            this.ambalajtoplamlabel = new System.Windows.Forms.Label();
            this.arkafon = new System.Windows.Forms.PictureBox();
            this.btnbarkod = new System.Windows.Forms.Button();
            this.btncarpi = new System.Windows.Forms.Button();
            this.alttoplampanel = new System.Windows.Forms.Panel();
            this.alttoplamlist = new System.Windows.Forms.ListBox();
            this.alttoplambtn = new System.Windows.Forms.Button();
            this.barkod_timer = new System.Windows.Forms.Timer();
            this.alttoplampanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.button4.Location = new System.Drawing.Point(188, 4);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(46, 29);
            this.button4.TabIndex = 3;
            this.button4.Text = "Seç";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // iptalbuton
            // 
            this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.iptalbuton.Location = new System.Drawing.Point(156, 256);
            this.iptalbuton.Name = "iptalbuton";
            this.iptalbuton.Size = new System.Drawing.Size(78, 28);
            this.iptalbuton.TabIndex = 7;
            this.iptalbuton.Text = "İptal";
            this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
            // 
            // btext
            // 
            this.btext.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular);
            this.btext.Location = new System.Drawing.Point(3, 4);
            this.btext.Name = "btext";
            this.btext.Size = new System.Drawing.Size(184, 28);
            this.btext.TabIndex = 0;
            this.btext.TextChanged += new System.EventHandler(this.btext_TextChanged);
            this.btext.GotFocus += new System.EventHandler(this.btext_GotFocus);
            this.btext.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btext_KeyUp);
            this.btext.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btext_KeyPress);
            this.btext.LostFocus += new System.EventHandler(this.btext_LostFocus);
            // 
            // tamambuton
            // 
            this.tamambuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.tamambuton.Location = new System.Drawing.Point(4, 256);
            this.tamambuton.Name = "tamambuton";
            this.tamambuton.Size = new System.Drawing.Size(88, 28);
            this.tamambuton.TabIndex = 5;
            this.tamambuton.Text = "Tamam";
            this.tamambuton.Click += new System.EventHandler(this.tamambuton_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(96, 256);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 28);
            this.button1.TabIndex = 6;
            this.button1.Text = "Kl.Sil";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dataGrid1.Location = new System.Drawing.Point(4, 39);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(230, 181);
            this.dataGrid1.TabIndex = 4;
            this.dataGrid1.TableStyles.Add(this.dataGridTableStyle2);
            this.dataGrid1.Click += new System.EventHandler(this.dataGrid1_Click);
            // 
            // dataGridTableStyle2
            // 
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn6);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn7);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn8);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn9);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn10);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn11);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn12);
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "Stok İsmi";
            this.dataGridTextBoxColumn6.MappingName = "STOKISIM";
            this.dataGridTextBoxColumn6.Width = 120;
            // 
            // dataGridTextBoxColumn7
            // 
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.FormatInfo = null;
            this.dataGridTextBoxColumn7.HeaderText = "Miktar";
            this.dataGridTextBoxColumn7.MappingName = "MIKTAR";
            // 
            // dataGridTextBoxColumn8
            // 
            this.dataGridTextBoxColumn8.Format = "";
            this.dataGridTextBoxColumn8.FormatInfo = null;
            this.dataGridTextBoxColumn8.HeaderText = "Birim";
            this.dataGridTextBoxColumn8.MappingName = "BIRIM";
            this.dataGridTextBoxColumn8.Width = 30;
            // 
            // dataGridTextBoxColumn9
            // 
            this.dataGridTextBoxColumn9.Format = "";
            this.dataGridTextBoxColumn9.FormatInfo = null;
            this.dataGridTextBoxColumn9.HeaderText = "#";
            this.dataGridTextBoxColumn9.MappingName = "MIKTARAMBALAJ";
            this.dataGridTextBoxColumn9.Width = 30;
            // 
            // dataGridTextBoxColumn10
            // 
            this.dataGridTextBoxColumn10.Format = "";
            this.dataGridTextBoxColumn10.FormatInfo = null;
            this.dataGridTextBoxColumn10.HeaderText = "Amb.";
            this.dataGridTextBoxColumn10.MappingName = "BIRIMAMBALAJ";
            this.dataGridTextBoxColumn10.Width = 40;
            // 
            // dataGridTextBoxColumn11
            // 
            this.dataGridTextBoxColumn11.Format = "";
            this.dataGridTextBoxColumn11.FormatInfo = null;
            this.dataGridTextBoxColumn11.HeaderText = "Miktar2";
            this.dataGridTextBoxColumn11.MappingName = "MIKTAR2";
            // 
            // dataGridTextBoxColumn12
            // 
            this.dataGridTextBoxColumn12.Format = "";
            this.dataGridTextBoxColumn12.FormatInfo = null;
            this.dataGridTextBoxColumn12.HeaderText = "Brm2.";
            this.dataGridTextBoxColumn12.MappingName = "BIRIM2";
            this.dataGridTextBoxColumn12.Width = 40;
            // 
            // sonbarkod
            // 
            this.sonbarkod.Location = new System.Drawing.Point(4, 238);
            this.sonbarkod.Name = "sonbarkod";
            this.sonbarkod.Size = new System.Drawing.Size(232, 17);
            this.sonbarkod.Text = "Giriş Yapılmadı";
            this.sonbarkod.Visible = false;
            // 
            // miktartoplamlabel
            // 
            this.miktartoplamlabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.miktartoplamlabel.Location = new System.Drawing.Point(77, 220);
            this.miktartoplamlabel.Name = "miktartoplamlabel";
            this.miktartoplamlabel.Size = new System.Drawing.Size(76, 16);
            this.miktartoplamlabel.Text = "15";
            this.miktartoplamlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.miktartoplamlabel.Visible = false;
            // 
            // ambalajtoplamlabel
            // 
            this.ambalajtoplamlabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.ambalajtoplamlabel.Location = new System.Drawing.Point(161, 220);
            this.ambalajtoplamlabel.Name = "ambalajtoplamlabel";
            this.ambalajtoplamlabel.Size = new System.Drawing.Size(44, 16);
            this.ambalajtoplamlabel.Text = "15";
            this.ambalajtoplamlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ambalajtoplamlabel.Visible = false;
            // 
            // arkafon
            // 
            this.arkafon.Location = new System.Drawing.Point(0, 0);
            this.arkafon.Name = "arkafon";
            this.arkafon.Size = new System.Drawing.Size(239, 324);
            this.arkafon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.arkafon.Paint += new System.Windows.Forms.PaintEventHandler(this.arkafon_Paint);
            // 
            // btnbarkod
            // 
            this.btnbarkod.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.btnbarkod.Location = new System.Drawing.Point(165, 6);
            this.btnbarkod.Name = "btnbarkod";
            this.btnbarkod.Size = new System.Drawing.Size(20, 24);
            this.btnbarkod.TabIndex = 2;
            this.btnbarkod.Text = "Bk";
            this.btnbarkod.Visible = false;
            this.btnbarkod.Click += new System.EventHandler(this.btnbarkod_Click_1);
            // 
            // btncarpi
            // 
            this.btncarpi.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.btncarpi.Location = new System.Drawing.Point(144, 6);
            this.btncarpi.Name = "btncarpi";
            this.btncarpi.Size = new System.Drawing.Size(20, 24);
            this.btncarpi.TabIndex = 1;
            this.btncarpi.Text = "X";
            this.btncarpi.Visible = false;
            this.btncarpi.Click += new System.EventHandler(this.btncarpi_Click_1);
            // 
            // alttoplampanel
            // 
            this.alttoplampanel.Controls.Add(this.alttoplamlist);
            this.alttoplampanel.Location = new System.Drawing.Point(4, 39);
            this.alttoplampanel.Name = "alttoplampanel";
            this.alttoplampanel.Size = new System.Drawing.Size(230, 180);
            this.alttoplampanel.Visible = false;
            // 
            // alttoplamlist
            // 
            this.alttoplamlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alttoplamlist.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
            this.alttoplamlist.Items.Add("14,56 KG");
            this.alttoplamlist.Items.Add("21,15 KG");
            this.alttoplamlist.Items.Add("---");
            this.alttoplamlist.Items.Add("Ambalaj");
            this.alttoplamlist.Items.Add("4 AD");
            this.alttoplamlist.Items.Add("8 KO");
            this.alttoplamlist.Location = new System.Drawing.Point(0, 0);
            this.alttoplamlist.Name = "alttoplamlist";
            this.alttoplamlist.Size = new System.Drawing.Size(230, 178);
            this.alttoplamlist.TabIndex = 12;
            // 
            // alttoplambtn
            // 
            this.alttoplambtn.Location = new System.Drawing.Point(211, 221);
            this.alttoplambtn.Name = "alttoplambtn";
            this.alttoplambtn.Size = new System.Drawing.Size(23, 16);
            this.alttoplambtn.TabIndex = 11;
            this.alttoplambtn.Text = "...";
            this.alttoplambtn.Click += new System.EventHandler(this.alttoplambtn_Click_1);
            // 
            // barkod_timer
            // 
            this.barkod_timer.Interval = 50;
            this.barkod_timer.Tick += new System.EventHandler(this.barkod_timer_Tick_1);
            // 
            // aracbosaltfrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.alttoplambtn);
            this.Controls.Add(this.alttoplampanel);
            this.Controls.Add(this.btnbarkod);
            this.Controls.Add(this.btncarpi);
            this.Controls.Add(this.miktartoplamlabel);
            this.Controls.Add(this.ambalajtoplamlabel);
            this.Controls.Add(this.sonbarkod);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tamambuton);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.iptalbuton);
            this.Controls.Add(this.btext);
            this.Controls.Add(this.arkafon);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "aracbosaltfrm";
            this.Text = "Araç Boşaltma (İade)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.aracyuklefrm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.aracbosaltfrm_KeyUp);
            this.alttoplampanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Asagidaki

        /// <summary>
        /// Opens the form in the mode that loads every row of bosaltma regardless of ISLEMID and,
        /// on save, deletes them all before writing. The colour is captured before any delete-mode
        /// change, and the table must be loaded before Gridi_Ac binds it; ShowDialog blocks until
        /// the form closes.
        /// </summary>
        public void ac()
        {
            yuklemeid = -1;
            orjinalrenk= btext.BackColor;
            silmemodu = false;
            myevrakno = "";
            mytarih = DateTime.Today;
            eskidenyukle();
            Gridi_Ac();

            ShowDialog();
        }

        /// <summary>
        /// Same sequence as ac, but with mode 0: the shared table is emptied, no stored rows are
        /// read, and saving allocates a new ISLEMID as MAX(ISLEMID)+1.
        /// </summary>
        public void yeniac()
        {
            yuklemeid = 0;
            orjinalrenk = btext.BackColor;
            silmemodu = false;
            myevrakno = "";
            mytarih = DateTime.Today;
            eskidenyukle();
            Gridi_Ac();

            ShowDialog();
        }

        /// <summary>
        /// Same sequence with a given id: the rows of bosaltma whose ISLEMID equals id are loaded
        /// for editing and are replaced under that same ISLEMID on save. Passing 0 or -1 behaves
        /// like yeniac or ac.
        /// </summary>
        public void eskiac(int id)
        {
            yuklemeid = id;
            orjinalrenk = btext.BackColor;
            silmemodu = false;
            myevrakno = "";
            mytarih = DateTime.Today;
            eskidenyukle();
            Gridi_Ac();

            ShowDialog();
        }
        /// <summary>
        /// Finds the line to merge into: a row matches when STOKID, BIRIM2 and BIRIMAMBALAJ all
        /// equal the arguments, so the same item in another display unit or package unit gets its
        /// own line. The loop does not stop at a match, so with duplicates the last one wins and
        /// its index goes to rowid. Returns null when nothing matches.
        /// </summary>
        private DataRow urundahaoncekaydedilmismi(int stokid, string gorunenbirim, string birimambalaj)
        {
            int i;
            int suankiid = 0;
            DataRow bulunansatir = null;
            for (i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
            {
                if (Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["STOKID"])==stokid && 
                    CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i],"BIRIM2")==gorunenbirim &&
                    CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i], "BIRIMAMBALAJ") == birimambalaj)
                {
                    bulunansatir = mainfrm.m.aracyuklemegecici.Rows[i];
                    rowid = i;
                }
                // Tracks the largest ID across all rows, matched or not; on an empty table
                // enbuyukid becomes 1.
                if (Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["ID"]) > suankiid) suankiid = Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["ID"]);
            }
            enbuyukid = suankiid + 1;
            return bulunansatir;
        }

        /// <summary>
        /// Builds the subtotal list: MIKTAR is summed per BIRIM, and MIKTARAMBALAJ per BIRIMAMBALAJ
        /// counting only positive amounts, each group kept in first-seen order. Rows of 2.5 KG, 1.5
        /// KG and 3 AD, with 2 KO packages on one of them, list 4 KG and 3 AD, then a separator,
        /// the heading and 2 KO. Clearing the list first also drops the placeholder items set in
        /// the designer.
        /// </summary>
        private void alttoplamlisteduzenle()
        {
            // Parallel lists: blist and glist hold unit and running total for quantities, ablist
            // and aglist the same for packages; index j in one list pairs with index j in its
            // partner.
            List<string> blist = new List<string>();
            List<double> glist = new List<double>();
            List<string> ablist = new List<string>();
            List<double> aglist = new List<double>();
            for (int i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
            {
                string birim = CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i], "BIRIM");
                double miktar = CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[i], "MIKTAR");
                int yerbulundu = -1;
                for (int j = 0; j < blist.Count; j++)
                    if (birim == blist[j])
                    {
                        yerbulundu = j;
                        break;
                    }
                if (yerbulundu == -1)
                {
                    blist.Add(birim);
                    glist.Add(miktar);
                }
                else
                {
                    glist[yerbulundu] = glist[yerbulundu] + miktar;
                }
                birim = CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i], "BIRIMAMBALAJ");
                miktar = CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[i], "MIKTARAMBALAJ");
                // Package amounts of zero or less are left out, so lines without packaging add no
                // empty package group.
                if (miktar > 0)
                {
                    yerbulundu = -1;
                    for (int j = 0; j < ablist.Count; j++)
                        if (birim == ablist[j])
                        {
                            yerbulundu = j;
                            break;
                        }
                    if (yerbulundu == -1)
                    {
                        ablist.Add(birim);
                        aglist.Add(miktar);
                    }
                    else
                    {
                        aglist[yerbulundu] = aglist[yerbulundu] + miktar;
                    }
                }
            }
            alttoplamlist.Items.Clear();
            // Totals print with the default double ToString of the device culture, unlike the
            // fixed formats used for the labels in Gridi_Ac.
            for (int i = 0; i < blist.Count; i++) alttoplamlist.Items.Add(glist[i].ToString() + " " + blist[i]);
            if (ablist.Count > 0)
            {
                alttoplamlist.Items.Add("-----");
                alttoplamlist.Items.Add("Ambalajlar:");
                for (int i = 0; i < ablist.Count; i++) alttoplamlist.Items.Add(aglist[i].ToString() + " " + ablist[i]);
            }
            // Leaves no entry highlighted; any exception from setting the index is ignored.
            try { alttoplamlist.SelectedIndex = -1; }
            catch { }
        }
        /// <summary>
        /// Refills the shared table for the current mode. It always clears the table and the online
        /// id and status on mainfrm.m first, so nothing from a previous document survives. For -1
        /// every stored row is read, for a positive id only rows with that ISLEMID. The document
        /// number, online id, status and depot come from the first row read; the date comes from
        /// TARIH only in the positive-id case.
        /// </summary>
        private void eskidenyukle()
        {
            mainfrm.m.aracyuklemegecici.Rows.Clear();
            DataRow yenisatir;
            DataTable dtkayit = null;
            mainfrm.m.ONLINE_KAYITEVRAKID = 0;
            mainfrm.m.ONLINE_DURUM = 0;
            if (yuklemeid == -1)
            {
                // The join on stoktanim adds STOKISIM; a stored row whose STOKID has no stock
                // record is not returned.
                dtkayit = CYREVAN.lib.LTM_sqlsorgugetir("select s.*,st.STOKISIM from bosaltma s,stoktanim st where (st.ID=s.STOKID)");
                if (dtkayit.Rows.Count > 0) myevrakno = CYREVAN.lib.LTMFieldA(dtkayit, 0, "EVRAKNO"); else myevrakno = "";
                mainfrm.m.ONLINE_KAYITEVRAKID = CYREVAN.lib.LTMFieldN(dtkayit, 0, "ONLINE_KAYITEVRAKID");
                mainfrm.m.ONLINE_DURUM = CYREVAN.lib.LTMFieldN(dtkayit, 0, "ONLINE_DURUM");
                mainfrm.m.aracbosaltmadepoid = CYREVAN.lib.LTMFieldN(dtkayit, 0, "DEPOID");
                mytarih = DateTime.Today;
            }
            // A new document starts empty, with today's date and no depot chosen. Here dtkayit stays
            // null and no rows are copied.
            if (yuklemeid == 0)
            {
                myevrakno = "";
                mytarih = DateTime.Today;
                mainfrm.m.aracbosaltmadepoid = 0;
            }
            else
            {
                // Reached for -1 as well as positive ids; for -1 dtkayit already holds every row
                // from the query above, so the copy loop below serves both modes.
                if (yuklemeid > 0)
                {
                    dtkayit = CYREVAN.lib.LTM_sqlsorgugetir("select s.*,st.STOKISIM from bosaltma s,stoktanim st where (st.ID=s.STOKID) and (s.ISLEMID=" + yuklemeid.ToString() + ")");
                    if (dtkayit.Rows.Count > 0) myevrakno = CYREVAN.lib.LTMFieldA(dtkayit, 0, "EVRAKNO"); else myevrakno = "";
                    // An unreadable TARIH falls back to today rather than stopping the load.
                    if (dtkayit.Rows.Count > 0)
                        try { mytarih = Convert.ToDateTime(dtkayit.Rows[0]["TARIH"]); } catch { mytarih = DateTime.Today; }
                    else mytarih = DateTime.Today;
                    mainfrm.m.ONLINE_KAYITEVRAKID = CYREVAN.lib.LTMFieldN(dtkayit, 0, "ONLINE_KAYITEVRAKID");
                    mainfrm.m.ONLINE_DURUM = CYREVAN.lib.LTMFieldN(dtkayit, 0, "ONLINE_DURUM");
                    mainfrm.m.aracbosaltmadepoid = CYREVAN.lib.LTMFieldN(dtkayit, 0, "DEPOID");
                }
                // With no stored rows the table stays empty and the header fields keep what was
                // set above.
                if (dtkayit.Rows.Count == 0) return;

                for (int i = 0; i < dtkayit.Rows.Count; i++)
                {
                    yenisatir = mainfrm.m.aracyuklemegecici.NewRow();
                    // Line IDs are renumbered 1..n in read order rather than copied, and
                    // urundahaoncekaydedilmismi continues from the largest of them for new lines.
                    yenisatir["ID"] = i + 1;
                    yenisatir["STOKID"] = Convert.ToInt32(dtkayit.Rows[i]["STOKID"]);
                    yenisatir["STOKISIM"] = dtkayit.Rows[i]["STOKISIM"].ToString();
                    yenisatir["BIRIM"] = dtkayit.Rows[i]["BIRIM"].ToString();
                    yenisatir["MIKTAR"] = Convert.ToDouble(dtkayit.Rows[i]["MIKTAR"]);
                    yenisatir["BIRIMAMBALAJ"] = dtkayit.Rows[i]["BIRIMAMBALAJ"].ToString();
                    yenisatir["MIKTARAMBALAJ"] = Convert.ToDouble(dtkayit.Rows[i]["MIKTARAMBALAJ"]);
                    yenisatir["BIRIM2"] = CYREVAN.lib.LTMFieldA(dtkayit.Rows[i], "BIRIM2");
                    yenisatir["MIKTAR2"] = CYREVAN.lib.LTMFieldF(dtkayit.Rows[i], "MIKTAR2");
                    mainfrm.m.aracyuklemegecici.Rows.Add(yenisatir);
                }
            }
        }

        private int sonfaturageciciidgetir()
        {
            int max = 0;
            if (dt.Rows.Count == 0) return 1;
            for (int i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
            {
                if (Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["ID"]) > max) max = Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[i]["ID"]);
            }
            return (max + 1);
        }

        /// <summary>
        /// Closes without writing; changes stay only in the shared table, which the next open
        /// clears.
        /// </summary>
        private void iptalbuton_Click(object sender, System.EventArgs e)
        {
            Close(); 
        }

        /// <summary>
        /// Every path that changes the shared table ends here. Setting DataSource to null first
        /// forces the grid to rebind to the same table object. MIKTARAMBALAJ and MIKTAR are summed
        /// over all rows: quantities 1.25 and 2.5 give 3.750 with three decimals in the culture's
        /// separator, and package counts 2 and 3 give 5.
        /// </summary>
        private void Gridi_Ac()
        {
            dataGrid1.DataSource = null;
            dataGrid1.DataSource = mainfrm.m.aracyuklemegecici;

            dataGrid1.RowHeadersVisible = false;
            double miktarambalajtoplam = 0;
            double miktartoplam = 0;
            for (int i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
            {
                miktarambalajtoplam = miktarambalajtoplam + Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[i]["MIKTARAMBALAJ"]);
                miktartoplam = miktartoplam + Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[i]["MIKTAR"]);
            }
            ambalajtoplamlabel.Text = String.Format("{0:0}", miktarambalajtoplam);
            miktartoplamlabel.Text = String.Format("{0:0.000}", miktartoplam);

            // The labels are hidden controls, so arkafon.Refresh repaints their new text; the
            // subtotal list is rebuilt only while its panel is open, and the input box is cleared
            // and focused for the next entry.
            if (alttoplampanel.Visible) alttoplamlisteduzenle();
            arkafon.Refresh();

            btext.Text = "";
            btext.Focus();
        }
        /// <summary>
        /// Takes a row position, which button1_Click passes from the grid's current row; the grid
        /// and totals refresh afterwards.
        /// </summary>
        private void kalemisil(int kayitid)
        {
                mainfrm.m.aracyuklemegecici.Rows.RemoveAt(kayitid);
                Gridi_Ac();
        }
        /// <summary>
        /// Overwrites a line's amounts in place, with no merging or rounding. An empty display unit
        /// keeps BIRIM2, and the sign of gorunenbirimcarpan picks how MIKTAR2 is derived: positive
        /// divides, negative multiplies by its magnitude, and 0 leaves MIKTAR2 unchanged. Quantity
        /// 2 with -12 gives 24; quantity 12 with 6 gives 2.
        /// </summary>
        private void miktarduzelt(int satirno, double miktar, double miktarambalaj,string gorunenbirim,double gorunenbirimcarpan)
        {
                mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR"] = miktar;
                mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTARAMBALAJ"] = miktarambalaj;
                if (gorunenbirim != "") mainfrm.m.aracyuklemegecici.Rows[satirno]["BIRIM2"] = gorunenbirim;
                if (gorunenbirimcarpan > 0) mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR2"] = miktar / gorunenbirimcarpan;
                if (gorunenbirimcarpan < 0) mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR2"] = miktar * (gorunenbirimcarpan * -1);
                Gridi_Ac();
        }
        /// <summary>
        /// Adds a scanned or picked quantity and ends delete mode. With no line of the same stock,
        /// display unit and package unit, a new line gets ID enbuyukid, the quantity rounded to 3
        /// places and the package count to whole units. Otherwise the amounts are added to the row
        /// at rowid and rounded the same way, so 1.25 plus 0.5 gives 1.75. MIKTAR2 follows the
        /// factor's sign: 2 with -12 gives 24, 12 with 6 gives 2.
        /// </summary>
        private void kalemikaydet(int stokid, string stokisim, string birim, double miktar, string birimambalaj, double miktarambalaj,string gorunenbirim,double gorunenbirimcarpan)
        {
            silmemodu = false;
            btext.BackColor = orjinalrenk;

            // Must run before the writes below: it sets rowid and enbuyukid, which the two
            // branches use.
            DataRow varmi = urundahaoncekaydedilmismi(stokid,gorunenbirim, birimambalaj);
            if (varmi == null)
            {
                int yeniid = enbuyukid;
                DataRow yenisatir = mainfrm.m.aracyuklemegecici.NewRow();
                yenisatir["ID"] = yeniid;
                yenisatir["STOKID"] = stokid;
                yenisatir["STOKISIM"] = stokisim;
                yenisatir["BIRIM"] = birim;
                yenisatir["MIKTAR"] = Math.Round(miktar, 3);
                yenisatir["BIRIMAMBALAJ"] = birimambalaj;
                yenisatir["MIKTARAMBALAJ"] = Math.Round(miktarambalaj, 0);
                yenisatir["BIRIM2"] = gorunenbirim;

                // A factor of 0 falls into the else branch here and stores 0, unlike miktarduzelt,
                // which leaves MIKTAR2 alone for 0.
                if (gorunenbirimcarpan > 0) yenisatir["MIKTAR2"] = (Math.Round(miktar,3) / gorunenbirimcarpan); else yenisatir["MIKTAR2"] = (Math.Round(miktar,3) * (gorunenbirimcarpan * -1));
                mainfrm.m.aracyuklemegecici.Rows.Add(yenisatir);

                // Only the amount just added is shown, not the new line total.
                sonbarkod.Text = stokisim + " - " + Math.Round(miktar,3).ToString() + " " + birim;
            }
            else
            {           
                // Rounded after adding, so repeated small adds stay at three decimals.
                double anamiktar = Math.Round(miktar + Convert.ToDouble(varmi["MIKTAR"]),3);
                double anaambalaj = Math.Round(miktarambalaj + Convert.ToDouble(varmi["MIKTARAMBALAJ"]),0);
                mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR"] = anamiktar;
                mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTARAMBALAJ"] = anaambalaj;
                if (gorunenbirim != "") mainfrm.m.aracyuklemegecici.Rows[rowid]["BIRIM2"] = gorunenbirim;
                if (gorunenbirimcarpan > 0) mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR2"] = anamiktar / gorunenbirimcarpan; else mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR2"] = anamiktar * (gorunenbirimcarpan * -1);
                sonbarkod.Text = stokisim + " - " + Math.Round(miktar,3).ToString() + " " + birim;
            }
            Gridi_Ac();
        }
        /// <summary>
        /// Subtracts a scanned quantity from the matching line. With no match nothing changes apart
        /// from the refresh. A rounded remainder above zero updates the row and moves the grid
        /// cursor to it; zero or below removes the whole row, so 2 minus 2, or 2 minus 3, deletes
        /// the line. The package count is subtracted and rounded the same way but does not decide
        /// removal.
        /// </summary>
        private void kalemikaydetazalt(int stokid, string stokisim, string birim, double miktar, string birimambalaj, double miktarambalaj, string gorunenbirim, double gorunenbirimcarpan)
        {
            DataRow varmi = urundahaoncekaydedilmismi(stokid, gorunenbirim, birimambalaj);
            if (varmi == null)
            {   
            }
            else
            {       
                double anamiktar = Math.Round((Convert.ToDouble(varmi["MIKTAR"]) - miktar),3);
                double anaambalaj = Math.Round((Convert.ToDouble(varmi["MIKTARAMBALAJ"]) - miktarambalaj),0);
                if (anamiktar > 0)
                {
                    mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR"] = anamiktar;
                    mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTARAMBALAJ"] = anaambalaj;
                    if (gorunenbirim != "") mainfrm.m.aracyuklemegecici.Rows[rowid]["BIRIM2"] = gorunenbirim;
                    if (gorunenbirimcarpan > 0) mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR2"] = anamiktar / gorunenbirimcarpan; else mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR2"] = anamiktar * (gorunenbirimcarpan * -1);
                    dataGrid1.CurrentRowIndex = rowid;
                    dataGrid1.Select(dataGrid1.CurrentRowIndex);
                }
                else
                {
                    mainfrm.m.aracyuklemegecici.Rows.RemoveAt(rowid);
                }
                // The label marks the entry with (Silindi) whether the line shrank or was removed.
                sonbarkod.Text = stokisim + " - " + Math.Round(miktar,3).ToString() + " " + birim +" (Silindi)";
            }
            Gridi_Ac();
        }
        /// <summary>
        /// Applies the scaling from mainfrm, borrows the shared background image and, on PPC
        /// devices, hides and reshows the form. Focusing btext also fires btext_GotFocus, which
        /// opens the scanner.
        /// </summary>
        private void aracyuklefrm_Load(object sender, System.EventArgs e)
        {
            this.AutoScaleDimensions = mainfrm.EKRANAUTOSCALEMODE;
            this.AutoScaleMode = AutoScaleMode.Dpi;

            arkafon.Image = mainfrm.m.arkafon.Image;

            if (mainfrm.PPC)
            {
                Visible = false;
                Visible = true;
            }
            btext.Focus();
        }

        /// <summary>
        /// True when the input holds a '*' anywhere, which marks a count prefix such as 3*CODE.
        /// </summary>
        private bool barkodcarpim(string b)
        {
            bool wbarkodcarpim = false;
            for (int i = 0; i < b.Length; i++)
                if (b.Substring(i, 1) == "*")
                {
                    wbarkodcarpim = true;
                    break;
                }
            return wbarkodcarpim;
        }

        /// <summary>
        /// Handles one barcode in add mode and returns a status that the input handlers compare
        /// against: Gecersiz for a code shorter than 2 characters, Barkod bulunamadı when the
        /// lookup finds nothing, X when a prompt is cancelled, Aynı Barkod when a repeat is
        /// refused, and Kaydedildi after kalemikaydet. Steps: strip the count prefix, look up the
        /// stock record, choose the package setup, copy unit settings to mainfrm.m, prompt when the
        /// barcode carries no quantity, convert into the barcode's unit, then save.
        /// </summary>
        private string barkod(string kod)
        {
            // Keeps the raw text, prefix included, for the repeated-barcode comparison at the end.
            string okunanbarkod = kod;
            int carpan;
            // For 3*CODE, the count read by mainfrm.param from the first '*' field becomes carpan
            // and the second field becomes the code; a count that does not convert falls back to
            // 1. Both the quantity and the package amount are multiplied by carpan when saving.
            if (barkodcarpim(kod))
            {
                try
                {
                    carpan = Convert.ToInt32(mainfrm.param(kod, 1, "*"));
                }
                catch
                {
                    carpan = 1;
                }
                kod = mainfrm.param(kod, 2, "*");
            }
            else
            {
                carpan = 1;
            }
            string bstokisim = "";
            string bbirim = "";
            bool ambalajvar = false;
            string bambalajbirim = "";
            double okunanmiktar = 0;
            bool b1secili = true;
            int barkodtipi = 0;
            // Checked after the prefix is removed, so the length rule applies to the code part
            // only.
            if (kod.Length < 2) return ("Gecersiz");
            double malzemeagirlik = 0;
            
            // The lookup returns the barcode's own quantity in okunanmiktar, its kind in barkodtipi
            // and a weight in malzemeagirlik. Kind 0 means no match. Kinds 1 and 2 pick the first
            // or second package setup. Kinds 3 and 4 are detail barcodes whose weight becomes the
            // package amount.
            DataRow r = mainfrm.m.stoktanimkartgetir2(kod, ref okunanmiktar, ref barkodtipi, ref malzemeagirlik);
            // Returns before r is read; every later step relies on r being a stock record.
            if (barkodtipi == 0) return ("Barkod bulunamadı");
            int bstokid;
            if (barkodtipi == 1) b1secili = true;
            if (barkodtipi == 2) b1secili = false;
            
          
            bstokid = Convert.ToInt32(r["ID"]);
            bstokisim = r["STOKISIM"].ToString();
            bbirim = r["BIRIM"].ToString();
            // The quantity as read is kept for the threshold test below, before any prompt or unit
            // conversion changes okunanmiktar.
            double wmiktarcarpani = okunanmiktar;
            double okunanambalaj = malzemeagirlik;
            ambalajvar = CYREVAN.lib.LTMFieldB(r, "AMBALAJLI");
            int barkodbirimno = 0;
            if (ambalajvar)
            {
                if (b1secili) bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1"); else bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
            }
            else
                bambalajbirim = "";
            // For packaged items the setup may be chosen again by thresholds. With only
            // AMBALAJBIRIMESIK1 = 5, a read quantity of 7 picks setup 1 and 3 picks setup 2; a
            // positive AMBALAJBIRIMESIK2 is tested second and overrides, picking setup 2 above it
            // and setup 1 at or below it. The chosen setup's B1 or B2 unit field then picks the
            // package unit (0 for the first name, else the second) and supplies the package amount
            // per scan.
            if (ambalajvar)
            {
                bool esikvar = CYREVAN.lib.LTMFieldB(r, "AMBALAJBIRIMESIKVAR");
                if (esikvar)
                {
                    double esik1 = CYREVAN.lib.LTMFieldF(r, "AMBALAJBIRIMESIK1");
                    double esik2 = CYREVAN.lib.LTMFieldF(r, "AMBALAJBIRIMESIK2");
                    if (esik1 > 0)
                    {
                        if (wmiktarcarpani > esik1) b1secili = true; else b1secili = false;
                    }
                    if (esik2 > 0)
                    {
                        if (wmiktarcarpani > esik2) b1secili = false; else b1secili = true;
                    }
                }
                if (b1secili)
                {
                    if (CYREVAN.lib.LTMFieldN(r, "B1AMBALAJBIRIM") == 0) bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1"); else bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
                    okunanambalaj = CYREVAN.lib.LTMFieldF(r, "B1AMBALAJCARPAN");
                }
                else
                {
                    if (CYREVAN.lib.LTMFieldN(r, "B2AMBALAJBIRIM") == 0) bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1"); else bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
                    okunanambalaj = CYREVAN.lib.LTMFieldF(r, "B2AMBALAJCARPAN");
                }
            }
            else
            {
                okunanambalaj = 0;
                bambalajbirim = "";
            }
            // With extra stock attributes on, the barcode kind selects which unit the barcode
            // counts in (B1BIRIMNO, B2BIRIMNO or the detail fields), and the item's base unit and
            // units 2 to 4 with their multipliers and divisors are copied to the shared br_ fields
            // that the conversion below reads.
            if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (barkodtipi == 1)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(r, "B1BIRIMNO");
                if (barkodtipi == 2)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(r, "B2BIRIMNO");
                if (barkodtipi == 3)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(r, "DETAYBARKOD1BIRIMNO");
                if (barkodtipi == 4)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(r, "DETAYBARKOD2BIRIMNO");

                mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(r, "BIRIM");
                mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(r, "BIRIM2KULLANILIYOR");
                mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(r, "BIRIM2");
                mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM2CARPAN");
                mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM2BOLEN");
                mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(r, "BIRIM3KULLANILIYOR");
                mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(r, "BIRIM3");
                mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM3CARPAN");
                mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM3BOLEN");
                mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(r, "BIRIM4KULLANILIYOR");
                mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(r, "BIRIM4");
                mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM4CARPAN");
                mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM4BOLEN");
            }
            // Shared package settings: bramb_secili ends as 1 only for packaged items that have at
            // least one package unit name.
            mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1");
            mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
            // Detail barcodes override the package amount with the weight from the lookup,
            // replacing what the setup chose above.
            if (barkodtipi == 3)
                okunanambalaj = malzemeagirlik;
            if (barkodtipi == 4)
                okunanambalaj = malzemeagirlik;
            if (CYREVAN.lib.LTMFieldB(r, "AMBALAJLI"))
            {
                mainfrm.m.bramb_secili = 1;
            }
            else
            { mainfrm.m.bramb_secili = 0; }
            if (((mainfrm.m.bramb_1 == "") && (mainfrm.m.bramb_2 == ""))) mainfrm.m.bramb_secili = 0;

            // A barcode without its own quantity needs a prompt. br_secilibirim is first set to
            // the item unit's position among the shared units (0 base, 1 to 3 for units 2 to 4),
            // checked from unit 4 down. Cancelling either prompt (a return of -1) clears the box
            // and returns X with nothing saved. A prompted package amount replaces the one chosen
            // above and stays 0 for items without packaging.
            if (okunanmiktar == 0)
            {
                if (bbirim == mainfrm.m.br_birim4) mainfrm.m.br_secilibirim = 3;
                else
                    if (bbirim == mainfrm.m.br_birim3) mainfrm.m.br_secilibirim = 2;
                    else
                        if (bbirim == mainfrm.m.br_birim2) mainfrm.m.br_secilibirim = 1;
                        else
                            if (bbirim == mainfrm.m.br_temelbirim) mainfrm.m.br_secilibirim = 0; else mainfrm.m.br_secilibirim = 0;

                miktarsecfrm sfrm = new miktarsecfrm();
                okunanmiktar = sfrm.sec("Miktar", bstokisim, bbirim,0);
                if (okunanmiktar == -1)
                {
                    btext.Text = "";
                    btext.Focus();
                    sfrm.Dispose();
                    return "X";
                }
                okunanambalaj = 0;
                if (ambalajvar)
                {
                    okunanambalaj = sfrm.sec("AmbalajMiktar", bstokisim, bambalajbirim,0);
                    if (okunanambalaj == -1)
                    {
                        btext.Text = "";
                        btext.Focus();
                        sfrm.Dispose();
                        return "X";
                    }
                }
                sfrm.Dispose();
            }
            // Converts into the barcode's unit and records how to get back. With a divisor the
            // quantity is divided and the divisor stored negated; otherwise it is multiplied and
            // the multiplier stored as is. Divisor 12 turns a read of 24 into 2 with -12, and
            // MIKTAR2 later comes out as 2 × 12 = 24; multiplier 6 turns 2 into 12 with 6, and
            // MIKTAR2 is 12 / 6 = 2. Without extra attributes the unit stays BIRIM with factor 1.
            string snormalbirim = bbirim;
            double snormalcarpan = 1;
            if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (barkodbirimno == 1)
                {
                    if (mainfrm.m.br_birim2bolen > 0)
                    {
                        okunanmiktar = okunanmiktar / mainfrm.m.br_birim2bolen;
                        snormalcarpan = mainfrm.m.br_birim2bolen * -1;
                    }
                    else
                    {
                        okunanmiktar = okunanmiktar * mainfrm.m.br_birim2carpan;
                        snormalcarpan = mainfrm.m.br_birim2carpan;
                    }
                    snormalbirim = mainfrm.m.br_birim2;
                }
                if (barkodbirimno == 2)
                {
                    if (mainfrm.m.br_birim3bolen > 0)
                    {
                        okunanmiktar = okunanmiktar / mainfrm.m.br_birim3bolen;
                        snormalcarpan = mainfrm.m.br_birim3bolen * -1;
                    }
                    else
                    {
                        okunanmiktar = okunanmiktar * mainfrm.m.br_birim3carpan;
                        snormalcarpan = mainfrm.m.br_birim3carpan;
                    }
                    snormalbirim = mainfrm.m.br_birim3;
                }
                if (barkodbirimno == 3)
                {
                    if (mainfrm.m.br_birim4bolen > 0)
                    {
                        okunanmiktar = okunanmiktar / mainfrm.m.br_birim4bolen;
                        snormalcarpan = mainfrm.m.br_birim4bolen * -1;
                    }
                    else
                    {
                        okunanmiktar = okunanmiktar * mainfrm.m.br_birim4carpan;
                        snormalcarpan = mainfrm.m.br_birim4carpan;
                    }
                    snormalbirim = mainfrm.m.br_birim4;
                }                
            }
            // A scale flag on the chosen setup also counts as packaged here; from this point
            // ambalajvar only feeds the repeated-barcode check below.
            if (b1secili)
            {
                if (CYREVAN.lib.LTMFieldB(r, "B1TERAZIVAR")) ambalajvar = true;
            }
            if (!b1secili)
            {
                if (CYREVAN.lib.LTMFieldB(r, "B2TERAZIVAR")) ambalajvar = true;
            }



            mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1");
            mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
            // In warning mode 2, a packaged or weighed item whose raw input equals the last saved
            // input plays an error sound and asks before adding it again; refusing returns Aynı
            // Barkod and saves nothing.
            if (mainfrm.AYNITERAZIBARKODDAUYAR == 2)
            {
                if (ambalajvar)
                {
                    if (okunanbarkod == okunansonbarkod)
                    {
                        BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                        if (!(FENLATIA.lib.LTM_onay("Aynı gramajlı barkod (" + okunanbarkod + ") bir önceki taramada okutuldu. Tekrar okunsun mu?")))
                        {
                            return "Aynı Barkod";
                        }
                    }
                }
            }
            // Both amounts are scaled by the count prefix after conversion; with 3*CODE and a
            // converted quantity of 2 the line grows by 6.
            kalemikaydet(bstokid, bstokisim, bbirim, okunanmiktar * carpan, bambalajbirim, okunanambalaj * carpan, snormalbirim, snormalcarpan);
            // Stored only after a save, so a refused or failed scan never becomes the comparison
            // value.
            okunansonbarkod = okunanbarkod;
            return ("Kaydedildi");
        }
        /// <summary>
        /// Delete-mode twin of barkod: the same prefix, lookup, package and unit steps, ending in
        /// kalemikaydetazalt instead of kalemikaydet. It turns delete mode off at its start, so
        /// delete mode covers one entry. Unlike barkod it sets no br_secilibirim before prompting,
        /// has no repeated-barcode check and does not update okunansonbarkod; callers pass the text
        /// without the A suffix, so no splitting into several barcodes happens.
        /// </summary>
        private string silbarkod(string kod)
        {
            silmemodu = false;
            btext.BackColor = orjinalrenk;
            int carpan;
            if (barkodcarpim(kod))
            {
                try
                {
                    carpan = Convert.ToInt32(mainfrm.param(kod, 1, "*"));
                }
                catch
                {
                    carpan = 1;
                }
                kod = mainfrm.param(kod, 2, "*");
            }
            else
            {
                carpan = 1;
            }
            string bstokisim = "";
            string bbirim = "";
            bool ambalajvar = false;
            string bambalajbirim = "";
            double okunanmiktar = 0;
            bool b1secili = true;
            int barkodtipi = 0;
            if (kod.Length < 2) return ("Gecersiz");
            double malzemeagirlik = 0;
            
            DataRow r = mainfrm.m.stoktanimkartgetir2(kod, ref okunanmiktar, ref barkodtipi, ref malzemeagirlik);
            if (barkodtipi == 0) return ("Barkod bulunamadı");
            int bstokid;
            if (barkodtipi == 1) b1secili = true;
            if (barkodtipi == 2) b1secili = false;
            bstokid = Convert.ToInt32(r["ID"]);
            bstokisim = r["STOKISIM"].ToString();
            bbirim = r["BIRIM"].ToString();
            double wmiktarcarpani = okunanmiktar;
            double okunanambalaj = malzemeagirlik;
            ambalajvar = CYREVAN.lib.LTMFieldB(r, "AMBALAJLI");
            int barkodbirimno = 0;
            if (ambalajvar)
            {
                if (b1secili) bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1"); else bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
            }
            else
                bambalajbirim = "";
            if (ambalajvar)
            {
                bool esikvar = CYREVAN.lib.LTMFieldB(r, "AMBALAJBIRIMESIKVAR");
                if (esikvar)
                {
                    double esik1 = CYREVAN.lib.LTMFieldF(r, "AMBALAJBIRIMESIK1");
                    double esik2 = CYREVAN.lib.LTMFieldF(r, "AMBALAJBIRIMESIK2");
                    if (esik1 > 0)
                    {
                        if (wmiktarcarpani > esik1) b1secili = true; else b1secili = false;
                    }
                    if (esik2 > 0)
                    {
                        if (wmiktarcarpani > esik2) b1secili = false; else b1secili = true;
                    }
                }
                if (b1secili)
                {
                    if (CYREVAN.lib.LTMFieldN(r, "B1AMBALAJBIRIM") == 0) bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1"); else bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
                    okunanambalaj = CYREVAN.lib.LTMFieldF(r, "B1AMBALAJCARPAN");
                }
                else
                {
                    if (CYREVAN.lib.LTMFieldN(r, "B2AMBALAJBIRIM") == 0) bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1"); else bambalajbirim = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
                    okunanambalaj = CYREVAN.lib.LTMFieldF(r, "B2AMBALAJCARPAN");
                }
            }
            else
            {
                okunanambalaj = 0;
                bambalajbirim = "";
            }
            if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (barkodtipi == 1)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(r, "B1BIRIMNO");
                if (barkodtipi == 2)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(r, "B2BIRIMNO");
                if (barkodtipi == 3)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(r, "DETAYBARKOD1BIRIMNO");
                if (barkodtipi == 4)
                    barkodbirimno = CYREVAN.lib.LTMFieldN(r, "DETAYBARKOD2BIRIMNO");

                mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(r, "BIRIM");
                mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(r, "BIRIM2KULLANILIYOR");
                mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(r, "BIRIM2");
                mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM2CARPAN");
                mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM2BOLEN");
                mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(r, "BIRIM3KULLANILIYOR");
                mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(r, "BIRIM3");
                mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM3CARPAN");
                mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM3BOLEN");
                mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(r, "BIRIM4KULLANILIYOR");
                mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(r, "BIRIM4");
                mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM4CARPAN");
                mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM4BOLEN");
            }
            mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1");
            mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
            if (barkodtipi == 3)
                okunanambalaj = malzemeagirlik;
            if (barkodtipi == 4)
                okunanambalaj = malzemeagirlik;
            if (CYREVAN.lib.LTMFieldB(r, "AMBALAJLI"))
            {
                mainfrm.m.bramb_secili = 1;
            }
            else
            { mainfrm.m.bramb_secili = 0; }
            if (((mainfrm.m.bramb_1 == "") && (mainfrm.m.bramb_2 == ""))) mainfrm.m.bramb_secili = 0;

            if (okunanmiktar == 0)
            {
                miktarsecfrm sfrm = new miktarsecfrm();
                okunanmiktar = sfrm.sec("Miktar", bstokisim, bbirim, 0);
                if (okunanmiktar == -1)
                {
                    btext.Text = "";
                    btext.Focus();
                    sfrm.Dispose();
                    return "X";
                }
                okunanambalaj = 0;
                if (ambalajvar)
                {
                    okunanambalaj = sfrm.sec("AmbalajMiktar", bstokisim, bambalajbirim, 0);
                    if (okunanambalaj == -1)
                    {
                        btext.Text = "";
                        btext.Focus();
                        sfrm.Dispose();
                        return "X";
                    }
                }
                sfrm.Dispose();
            }
            string snormalbirim = bbirim;
            double snormalcarpan = 1;
            if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
            {
                if (barkodbirimno == 1)
                {
                    if (mainfrm.m.br_birim2bolen > 0)
                    {
                        okunanmiktar = okunanmiktar / mainfrm.m.br_birim2bolen;
                        snormalcarpan = mainfrm.m.br_birim2bolen * -1;
                    }
                    else
                    {
                        okunanmiktar = okunanmiktar * mainfrm.m.br_birim2carpan;
                        snormalcarpan = mainfrm.m.br_birim2carpan;
                    }
                    snormalbirim = mainfrm.m.br_birim2;
                }
                if (barkodbirimno == 2)
                {
                    if (mainfrm.m.br_birim3bolen > 0)
                    {
                        okunanmiktar = okunanmiktar / mainfrm.m.br_birim3bolen;
                        snormalcarpan = mainfrm.m.br_birim3bolen * -1;
                    }
                    else
                    {
                        okunanmiktar = okunanmiktar * mainfrm.m.br_birim3carpan;
                        snormalcarpan = mainfrm.m.br_birim3carpan;
                    }
                    snormalbirim = mainfrm.m.br_birim3;
                }
                if (barkodbirimno == 3)
                {
                    if (mainfrm.m.br_birim4bolen > 0)
                    {
                        okunanmiktar = okunanmiktar / mainfrm.m.br_birim4bolen;
                        snormalcarpan = mainfrm.m.br_birim4bolen * -1;
                    }
                    else
                    {
                        okunanmiktar = okunanmiktar * mainfrm.m.br_birim4carpan;
                        snormalcarpan = mainfrm.m.br_birim4carpan;
                    }
                    snormalbirim = mainfrm.m.br_birim4;
                }
            }
            if (b1secili)
            {
                if (CYREVAN.lib.LTMFieldB(r, "B1TERAZIVAR")) ambalajvar = true;
            }
            if (!b1secili)
            {
                if (CYREVAN.lib.LTMFieldB(r, "B2TERAZIVAR")) ambalajvar = true;
            }
            mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1");
            mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
            // The subtraction uses the same converted quantity, display unit and package unit as
            // an add, so it reaches the stored line only when those match.
            kalemikaydetazalt(bstokid, bstokisim, bbirim, okunanmiktar * carpan, bambalajbirim, okunanambalaj * carpan, snormalbirim, snormalcarpan);
            return ("Kaydedildi");
        }

        /// <summary>
        /// Adds an item chosen from the stock list instead of scanned. The shared unit fields are
        /// loaded from the chosen record, and the selected unit and factors reset, before the
        /// quantity prompt. Cancelling the quantity or the package prompt saves nothing.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            btext.Text = "";
            btext.Focus();
            stoksecfrm sfrm = new stoksecfrm();
            DataRow r = sfrm.sec();
            sfrm.Dispose();
            if (r == null)
            {
                btext.Text = "";
                btext.Focus();
                return;
            }
            double ambmiktar=0;
            mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(r, "BIRIM");
            mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(r, "BIRIM2KULLANILIYOR");
            mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(r, "BIRIM2");
            mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM2CARPAN");
            mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM2BOLEN");
            mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(r, "BIRIM3KULLANILIYOR");
            mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(r, "BIRIM3");
            mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM3CARPAN");
            mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM3BOLEN");
            mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(r, "BIRIM4KULLANILIYOR");
            mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(r, "BIRIM4");
            mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM4CARPAN");
            mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM4BOLEN");
            mainfrm.m.br_secilibirim = 0;
            mainfrm.m.br_carpan = 0;
            mainfrm.m.br_bolen = 0;
            mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM1");
            mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(r, "AMBALAJBIRIM2");
            if (CYREVAN.lib.LTMFieldB(r, "AMBALAJLI"))
            {
                mainfrm.m.bramb_secili = 1;
            }
            else
            { mainfrm.m.bramb_secili = 0; }
            if (((mainfrm.m.bramb_1 == "") && (mainfrm.m.bramb_2 == ""))) mainfrm.m.bramb_secili = 0;
            int bstokid = Convert.ToInt32(r["ID"]);
            string bstokisim = r["STOKISIM"].ToString();
            string bbirim = r["BIRIM"].ToString();
            bool ambalajvar = Convert.ToBoolean(r["AMBALAJLI"]);
            string ambalajbirimi;
            // The first package unit is the default for packaged items.
            if (ambalajvar)
                ambalajbirimi = r["AMBALAJBIRIM1"].ToString();
            else
                ambalajbirimi = "";
            miktarsecfrm sfrm2 = new miktarsecfrm();
            double miktar = sfrm2.sec("Miktar", bstokisim, bbirim,0);
            if (miktar == -1)
            {
                btext.Text = "";
                btext.Focus();
                sfrm2.Dispose();
            }
            else
            {
                if (ambalajvar)
                {
                    ambmiktar = sfrm2.sec("AmbalajMiktar", bstokisim, ambalajbirimi,0);
                    if (ambmiktar == -1)
                    {
                        btext.Text = "";
                        btext.Focus();
                        sfrm2.Dispose();
                        return;
                    }
                }
                sfrm2.Dispose();
                // The display unit and its factor are read from the shared fields after the
                // prompts, and br_secilibirim, reset to 0 above, is read again: 1 or 2 switches
                // the package unit to bramb_1 or bramb_2. The quantity is passed as entered;
                // kalemikaydet rounds it.
                double normalcarpan = 1;
                normalcarpan = mainfrm.m.br_gorunenbirimcarpan;
                string normalbirim = mainfrm.m.br_gorunenbirim;
                if (mainfrm.m.br_secilibirim == 1) ambalajbirimi = mainfrm.m.bramb_1;
                if (mainfrm.m.br_secilibirim == 2) ambalajbirimi = mainfrm.m.bramb_2;
                kalemikaydet(bstokid, bstokisim, bbirim, miktar, ambalajbirimi, ambmiktar, normalbirim, normalcarpan);
                btext.Text = "";
                btext.Focus();
            }
        }

        /// <summary>
        /// Saves the document. Order: optional target depot choice, document number entry, password
        /// or permission check, deletion of the document's old rows, then one INSERT per line.
        /// Every early return happens before the delete, so leaving at any prompt leaves the
        /// database as it was.
        /// </summary>
        private void tamambuton_Click(object sender, System.EventArgs e)
        {
            

            btext.Text = "";
            btext.Focus();

            if (mainfrm.ARACBOSALTMADEPOSECIM > 0)
            {
                int[] ids;
                string[] isims;
                string[] yazdirilacakFisTipi = new String[0];
                DataTable dtx = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from depotanim where YUKLEME=0");
                // Both arrays hold one slot more than the query rows, with the default entry at
                // index 0.
                ids = new int[dtx.Rows.Count + 1];
                isims = new string[dtx.Rows.Count + 1];
                ids[0] = -1;
                isims[0] = "<Varsayılan Depo>";
                for (int i=0;i< dtx.Rows.Count; i++)
                {
                    ids[i+1] = Convert.ToInt32(dtx.Rows[i]["ID"]);
                    isims[i+1] = dtx.Rows[i]["ISIM"].ToString();
                }

                int picker;
                int orjinaldeposid = 0;
                // A depot already stored for the document is offered as the preselected choice.
                if (mainfrm.m.aracbosaltmadepoid > 0)
                {
                    orjinaldeposid = mainfrm.m.aracbosaltmadepoid;
                }
                // Depots with YUKLEME=0 are offered behind the default entry. A return of 0 is
                // treated as cancel, a positive value as the chosen depot id, and any other value,
                // such as the default's -1, as no depot, stored as 0.
                picker = FENLATIA.lib.LTM_idsec(ids, isims, yazdirilacakFisTipi, orjinaldeposid, "İade Hedef Deposunu Seçin");
                if (picker == 0) return;
                if (picker > 0) mainfrm.m.aracbosaltmadepoid = picker; else mainfrm.m.aracbosaltmadepoid = 0;
            }
            // The entry starts from the current document number; a returned "-1" string means
            // cancel.
            string gelensonuc = FENLATIA.lib.LTM_klavye("Evrak No", myevrakno);
            if (gelensonuc == "-1") return;
            // A number over 20 characters shows a message and keeps the form open without saving.
            if (gelensonuc.Length > 20)
            { 
                FENLATIA.lib.LTM_mesaj("Evrek Numarası izin verilenden boyuttan uzun"); 
            }
            else
            {
                myevrakno = gelensonuc;
                // Without COKLUYUKLEME, password modes 1 and 2 ask for mainfrm.SIFRE; a 0 from the
                // prompt cancels quietly and -1 reports a wrong password. With COKLUYUKLEME,
                // editing an existing document needs permission 10 unless IADEDUZELT is set.
                if (!mainfrm.COKLUYUKLEME)
                {
                    if ((mainfrm.BOSALTMASIFRELEME == 1) || (mainfrm.BOSALTMASIFRELEME == 2))
                    {
                        int siparissifre;
                        siparissifre = FENLATIA.lib.LTM_sifre(mainfrm.SIFRE);
                        if (siparissifre == 0) return;
                        if (siparissifre == -1)
                        {
                            FENLATIA.lib.LTM_mesaj("Parola Geçersiz!");
                            return;
                        }
                    }
                }
                if (mainfrm.COKLUYUKLEME)
                {
                    if (yuklemeid > 0)
                    {
                        if (!mainfrm.IADEDUZELT)
                        {
                            if (!mainfrm.m.yetkikontrol(10))
                            {
                                return;
                            }
                        }
                    }
                }
                // Computed before the delete, while MAX(ISLEMID) still counts the old rows: -1 in
                // mode -1, MAX+1 for a new document, the same id when editing.
                int wfisno = yenifisnogetir();

                SqlCeCommand cmd = mainfrm.m.conn.CreateCommand();
                // Mode -1 wipes the whole table; other modes delete only rows whose ISLEMID equals
                // yuklemeid.
                if (yuklemeid == -1) cmd.CommandText = "DELETE from bosaltma";
                if (yuklemeid >= 0) cmd.CommandText = "DELETE from bosaltma where ISLEMID=" + yuklemeid.ToString();
                mainfrm.m.conn.Open();
                cmd.ExecuteNonQuery();
                mainfrm.m.conn.Close();
                // Read after the delete, so new row IDs start above the largest remaining ID: with
                // remaining IDs up to 40 and three lines, the rows get 41, 42 and 43.
                int wsonkalemno = sonkalemnogetir();
                int onlinekayitevraid = 0;
                int onlinedurum = 0;
                // ONLINE_DURUM is 1 when the document has no online id yet and 2 when it has one,
                // so it follows the ONLINE_KAYITEVRAKID loaded by eskidenyukle. With COKLUYUKLEME,
                // an ISLEMID of 0 forces status 1 and online id 0.
                if (mainfrm.COKLUYUKLEME) 
                {
                    if (wfisno == 0)
                    {
                        onlinekayitevraid = 0;
                        onlinedurum = 1;
                    }
                    else
                    {
                        if (mainfrm.m.ONLINE_KAYITEVRAKID == 0)
                            onlinedurum = 1;
                        else
                            onlinedurum = 2;
                        onlinekayitevraid = mainfrm.m.ONLINE_KAYITEVRAKID;
                    }
                }
                else
                {
                    if (mainfrm.m.ONLINE_KAYITEVRAKID == 0)
                        onlinedurum = 1;
                    else
                        onlinedurum = 2;
                    onlinekayitevraid = mainfrm.m.ONLINE_KAYITEVRAKID;
                }
                for (int i = 0; i < mainfrm.m.aracyuklemegecici.Rows.Count; i++)
                {
                    // Values come from the shared table, which holds amounts already rounded by
                    // kalemikaydet or loaded from storage.
                    double wdegercarpan = Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[i]["MIKTAR"]);
                    double wdegerambalaj = Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[i]["MIKTARAMBALAJ"]);

                    // Text values go in as parameters; numbers and the date are written into the
                    // SQL text, quantities formatted by ConvertToDoubleString to 3 places and
                    // package counts to 0.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlCeParameter("@BIRIM", mainfrm.m.aracyuklemegecici.Rows[i]["BIRIM"].ToString()));
                    cmd.Parameters.Add(new SqlCeParameter("@BIRIM2", CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[i], "BIRIM2")));
                    cmd.Parameters.Add(new SqlCeParameter("@EVRAKNO", myevrakno.ToString()));
                    cmd.Parameters.Add(new SqlCeParameter("@BIRIMAMBALAJ", mainfrm.m.aracyuklemegecici.Rows[i]["BIRIMAMBALAJ"].ToString()));
                    cmd.CommandText = "INSERT INTO bosaltma (ID,STOKID,DEPOID,MIKTAR,BIRIM,MIKTAR2,BIRIM2,ISLEMID,EVRAKNO,TARIH,MIKTARAMBALAJ,BIRIMAMBALAJ,ONLINE_KAYITEVRAKID,ONLINE_DURUM) VALUES (";
                    // Row IDs rise with the loop index from the value sonkalemnogetir returned.
                    cmd.CommandText = cmd.CommandText + (wsonkalemno + i).ToString() + ",";
                    cmd.CommandText = cmd.CommandText + mainfrm.m.aracyuklemegecici.Rows[i]["STOKID"].ToString() + ",";
                    // Depot 0 is stored when none is chosen.
                    if (mainfrm.m.aracbosaltmadepoid > 0)
                        cmd.CommandText = cmd.CommandText + mainfrm.m.aracbosaltmadepoid.ToString() + ",";
                    else
                        cmd.CommandText += "0,";
                    cmd.CommandText = cmd.CommandText + mainfrm.ConvertToDoubleString(wdegercarpan, 3) + ",";
                    cmd.CommandText = cmd.CommandText + "@BIRIM,";
                    cmd.CommandText = cmd.CommandText + mainfrm.ConvertToDoubleString(CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[i], "MIKTAR2"), 3) + ",";
                    cmd.CommandText = cmd.CommandText + "@BIRIM2,";
                    cmd.CommandText = cmd.CommandText + wfisno.ToString() + ",";
                    cmd.CommandText = cmd.CommandText + "@EVRAKNO,";
                    // The date is written as a quoted literal in month.day.year order.
                    cmd.CommandText = cmd.CommandText + "'" + mytarih.ToString("MM.dd.yyyy") + "',";
                    cmd.CommandText = cmd.CommandText + mainfrm.ConvertToDoubleString(wdegerambalaj,0) + ",";
                    cmd.CommandText = cmd.CommandText + "@BIRIMAMBALAJ,";
                    cmd.CommandText = cmd.CommandText + onlinekayitevraid.ToString() + ",";
                    cmd.CommandText = cmd.CommandText + onlinedurum.ToString() + ")";
                    mainfrm.m.conn.Open();
                    cmd.ExecuteNonQuery();
                    mainfrm.m.conn.Close();
                }
                mainfrm.m.onlinegonderbutonduzenle();
                FENLATIA.lib.LTM_mesaj("Araç Boşaltma Tamamlandı");
                Close();
            }
        }

        /// <summary>
        /// Picks the ISLEMID for the saved rows from the mode.
        /// </summary>
        private int yenifisnogetir()
        {
            DataTable dtx;
            if (yuklemeid == -1) return -1;
            if (yuklemeid == 0)
            {
                dtx = CYREVAN.lib.LTM_sqlsorgugetir("SELECT MAX(ISLEMID) as ID from bosaltma");
                if (dtx.Rows.Count == 0) return 1; else return CYREVAN.lib.LTMFieldN(dtx.Rows[0], "ID") + 1;
            }
            else
            {
                if (yuklemeid > 0)
                {
                    return yuklemeid;
                }
                return 0;
            }
        }

        /// <summary>
        /// One above the largest row ID in bosaltma, used as the first ID of the inserted lines.
        /// </summary>
        private int sonkalemnogetir()
        {
            DataTable dtx = CYREVAN.lib.LTM_sqlsorgugetir("SELECT MAX(ID) as ID from bosaltma");
            if (dtx.Rows.Count == 0) return 1; else return CYREVAN.lib.LTMFieldN(dtx.Rows[0], "ID") + 1;
        }

        /// <summary>
        /// Grid taps edit a line by column: column 0 selects the row, column 1 (MIKTAR) reopens the
        /// quantity prompt, and column 3 (MIKTARAMBALAJ) reopens the package prompt, following the
        /// order of the table style's columns. Any exception ends the handler quietly, and the
        /// input box is cleared and refocused afterwards.
        /// </summary>
        private void dataGrid1_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mainfrm.m.aracyuklemegecici.Rows.Count == 0)
                {
                    FENLATIA.lib.LTM_mesaj("Giriş Seçilmedi ya da Liste Boş");
                    return;
                }
                if (dataGrid1.CurrentCell.ColumnNumber == 0)
                {
                    dataGrid1.Select(dataGrid1.CurrentRowIndex);
                }
                if (dataGrid1.CurrentCell.ColumnNumber == 1)
                {
                    int satirno = dataGrid1.CurrentRowIndex;
                    double wambmiktar = Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTARAMBALAJ"]);
                    // The display unit and factor are reset, so if the prompt leaves them as they
                    // are, MIKTAR2 becomes the new quantity divided by 1. The attribute branch
                    // reloads the item's units and preselects the one matching the line's BIRIM2.
                    mainfrm.m.br_gorunenbirim = "";
                    mainfrm.m.br_gorunenbirimcarpan = 1;

                    if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
                    {
                        DataTable dtx = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + CYREVAN.lib.LTMFieldN(mainfrm.m.aracyuklemegecici.Rows[satirno], "STOKID").ToString());
                        // The stock record is fetched again by the line's STOKID; with no matching
                        // record, Rows[0] throws and the catch below ends the handler.
                        DataRow r= dtx.Rows[0];
                        mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(r, "BIRIM");
                        mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(r, "BIRIM2KULLANILIYOR");
                        mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(r, "BIRIM2");
                        mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM2CARPAN");
                        mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM2BOLEN");
                        mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(r, "BIRIM3KULLANILIYOR");
                        mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(r, "BIRIM3");
                        mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM3CARPAN");
                        mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM3BOLEN");
                        mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(r, "BIRIM4KULLANILIYOR");
                        mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(r, "BIRIM4");
                        mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(r, "BIRIM4CARPAN");
                        mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(r, "BIRIM4BOLEN");
                        mainfrm.m.br_secilibirim = 0;
                        mainfrm.m.br_carpan = 0;
                        mainfrm.m.br_bolen = 0;
                        // Later tests win, so a BIRIM2 equal to several unit names ends with the
                        // highest position.
                        if (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[satirno], "BIRIM2") == mainfrm.m.br_birim2) mainfrm.m.br_secilibirim = 1;
                        if (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[satirno], "BIRIM2") == mainfrm.m.br_birim3) mainfrm.m.br_secilibirim = 2;
                        if (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[satirno], "BIRIM2") == mainfrm.m.br_birim4) mainfrm.m.br_secilibirim = 3;
                    }
                    
                    miktarsecfrm sfrm = new miktarsecfrm();
                    // The prompt starts from the line's MIKTAR2, and the package count is carried
                    // over unchanged.
                    double miktar = sfrm.sec("Miktar", mainfrm.m.aracyuklemegecici.Rows[satirno]["STOKISIM"].ToString(), mainfrm.m.aracyuklemegecici.Rows[satirno]["BIRIM"].ToString(),
                        Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR2"]));
                    if (miktar > -1) miktarduzelt(satirno, miktar, wambmiktar, mainfrm.m.br_gorunenbirim, mainfrm.m.br_gorunenbirimcarpan);
                }
                if (dataGrid1.CurrentCell.ColumnNumber == 3)
                {
                    int satirno = dataGrid1.CurrentRowIndex;
                    double miktar = Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR"]);
                    miktarsecfrm sfrm = new miktarsecfrm();
                    double miktarambalaj = sfrm.sec("AmbalajMiktar", mainfrm.m.aracyuklemegecici.Rows[satirno]["STOKISIM"].ToString(), 
                        mainfrm.m.aracyuklemegecici.Rows[satirno]["BIRIMAMBALAJ"].ToString(),Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTARAMBALAJ"]));
                    // Only the package count changes here; an empty unit and factor 0 leave BIRIM2
                    // and MIKTAR2 as they are.
                    if (miktarambalaj > -1) miktarduzelt(satirno, miktar, miktarambalaj,"",0);
                }
            }
            catch
            {

            }
            btext.Text = "";
            btext.Focus();
        }

        /// <summary>
        /// Deletes the grid's current line; an empty table gets a message instead.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            btext.Text = "";
            btext.Focus();
            
            
            if (mainfrm.m.aracyuklemegecici.Rows.Count == 0)
            {
                FENLATIA.lib.LTM_mesaj("Giriş seçilmedi ya da liste boş");
                btext.Text = "";
                btext.Focus();
            }
            else
            {
                kalemisil(dataGrid1.CurrentRowIndex);
                btext.Text = "";
                btext.Focus();
            }
        }
        /// <summary>
        /// Draws a hidden label's text, in that label's bounds, font and colour, onto the
        /// background picture box.
        /// </summary>
        private void labelciz(PaintEventArgs e, Label l)
        {
            e.Graphics.DrawString(l.Text, l.Font, new SolidBrush(l.ForeColor), l.Bounds);
        }
        /// <summary>
        /// The three labels are not visible controls, so their text appears only through this paint
        /// handler, which Gridi_Ac triggers with arkafon.Refresh.
        /// </summary>
        protected void arkafon_Paint(object sender, PaintEventArgs e)
        {
            labelciz(e, miktartoplamlabel);
            labelciz(e, ambalajtoplamlabel);
            labelciz(e, sonbarkod);
        }

        /// <summary>
        /// Splits the input on "A" and handles each barcode in turn. Callers append an "A", so
        /// plain input forms a single item. With several barcodes, each one is processed whatever
        /// the earlier results were. A code the stock list knows as written (one that starts with
        /// or holds an "A") is handled whole, and empty parts are skipped.
        /// </summary>
        private string coklubarkod(string barkod)
        {
            int barkodsayisi = 0;
            // Strips the A the callers append. If the remaining text still holds an A, a probe
            // lookup runs on the code after any count prefix, and a found barcode kind sends the
            // text to barkod whole. Typed 12A34 is tried whole first, and only if unknown are 12
            // and 34 handled separately. The probe's outputs are discarded.
            string tek = barkod.Substring(0, barkod.Length - 1);
            double t1 = 0, t2 = 0; int tip = 0;
            if (tek.IndexOf("A") >= 0) mainfrm.m.stoktanimkartgetir2(barkodcarpim(tek) ? mainfrm.param(tek, 2, "*") : tek, ref t1, ref tip, ref t2);
            if (tip > 0) return this.barkod(tek);
            // RemoveEmptyEntries drops empty parts from repeated or trailing A characters, the
            // appended one included.
            string[] parcalar = barkod.Split(new char[] { 'A' }, StringSplitOptions.RemoveEmptyEntries);
            barkodsayisi = parcalar.Length;
            // A single part goes to barkod and its status is returned unchanged.
            if (barkodsayisi == 1) return this.barkod(parcalar[0]);
            if (barkodsayisi > 1)
            {
                bool birtanebulunamadi = false;
                for (int i = 0; i < barkodsayisi; i++)
                {
                    string result = this.barkod(parcalar[i]);
                    // Only lookup failures are collected; other statuses, a cancelled prompt
                    // included, count as handled.
                    if (result == "Gecersiz" || result == "Barkod bulunamadı") birtanebulunamadi = true;
                }
                if (birtanebulunamadi == true)
                {
                    // The lines added above emptied the box; the message shows what was read.
                    btext.Text = tek;
                    return ("Bazı Barkod Bulunamadı");
                }
            }
            // Input made only of A characters yields no parts and an empty status, which the
            // callers ignore.
            if (barkodsayisi == 0)
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Enter ends an entry. The codes 9 and 8 switch delete mode on and off instead of being
        /// looked up. Other text goes to coklubarkod with an A appended, or as is to silbarkod in
        /// delete mode, and the returned status picks the sound and message. The message shows
        /// btext, which a save may already have cleared, except where coklubarkod writes the read
        /// text back.
        /// </summary>
        private void btext_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (btext.Text == "9")
                {
                    silmemodu = true;
                    btext.BackColor = Color.Red;
                    btext.Text = "";
                }
                else if (btext.Text == "8")
                {
                    silmemodu = false;
                    btext.BackColor = orjinalrenk;
                    btext.Text = "";
                }
                else
                {
                    string result;
                    // The A suffix lets coklubarkod treat every input, even a single barcode, the
                    // same way.
                    if (!(silmemodu)) result = coklubarkod((btext.Text+"A"));
                    else result = silbarkod(btext.Text);
                    if (result == "Gecersiz")
                    {
                        BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                        FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı");
                    }
                    if (result == "Barkod bulunamadı")
                    {
                        BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                        FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı (" + btext.Text + ")");
                    }
                    if (result == "Bazı Barkod Bulunamadı")
                    {
                        BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                        FENLATIA.lib.LTM_mesaj("Bazı Barkodlar Bulunamadı (" + btext.Text + ")");

                    }
                    btext.Text = "";
                    btext.Focus();
                }
            }
        }

        private void btnbarkod_Click(object sender, System.EventArgs e)
        {

        }

        private void btncarpi_Click(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Appends * so the next scan is read as count*code, keeping the caret at the end.
        /// </summary>
        private void btncarpi_Click_1(object sender, System.EventArgs e)
        {
            btext.Text = btext.Text + "*";
            btext.Focus();
            btext.SelectionStart = btext.Text.Length;
        }

        /// <summary>
        /// Same dispatch as the Enter key, used by the on-screen button and by barkod_timer_Tick_1.
        /// </summary>
        private void btnbarkod_Click_1(object sender, System.EventArgs e)
        {
            if (btext.Text == "9")
            {
                silmemodu = true;
                btext.BackColor = Color.Red;
                btext.Text = "";
            }
            else if (btext.Text == "8")
            {
                silmemodu = false;
                btext.BackColor = orjinalrenk;
                btext.Text = "";
            }
            else
            {
                string result;
                if (!(silmemodu)) result = coklubarkod((btext.Text+"A"));
                else result = silbarkod(btext.Text);
                if (result == "Gecersiz")
                {
                    BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                    FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı");
                }
                if (result == "Barkod bulunamadı")
                {
                    BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                    FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı (" + btext.Text + ")");
                }
                if (result == "Bazı Barkod Bulunamadı")
                {
                    BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                    FENLATIA.lib.LTM_mesaj("Bazı Barkodlar Bulunamadı (" + btext.Text + ")");

                }
                btext.Text = "";
                btext.Focus();
            }
        }

        /// <summary>
        /// The * button appears only for 1 to 3 characters that parse as a positive integer, that
        /// is 1 to 999; 0 or a non-number hides it. The barcode button shows whenever there is
        /// text.
        /// </summary>
        private void btext_TextChanged(object sender, EventArgs e)
        {
            if (btext.Text != "" && btext.Text.Length<4)
            {
                int kontrolet;
                try
                {
                    kontrolet = Convert.ToInt32(btext.Text);
                }
                catch (Exception)
                {
                    kontrolet = 0;
                }
                if (kontrolet > 0) btncarpi.Visible = true; else btncarpi.Visible = false;
            }
            else
            {
                btncarpi.Visible = false;
            }
            if (btext.Text != "") btnbarkod.Visible = true; else btnbarkod.Visible = false;
        }

        /// <summary>
        /// V only refocuses the box. Releasing the Ctrl key replaces the whole text with the
        /// clipboard's text, or empties it when the clipboard holds none.
        /// </summary>
        private void btext_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.V)
            {
                if (!btext.Focused) btext.Focus();
            }
            if (e.KeyCode == Keys.ControlKey)
            {
                IDataObject iData = Clipboard.GetDataObject();
                string myclipboard;
                if (iData == null || !iData.GetDataPresent(DataFormats.Text))
                {
                    myclipboard = "";
                }
                else
                {
                    myclipboard = iData.GetData(DataFormats.Text).ToString();
                }
                btext.Text = myclipboard;
                btext.Focus();
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys released anywhere on the form and returns focus to
        /// btext on V.
        /// </summary>
        private void aracbosaltfrm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.V)
            {
                if (!btext.Focused) btext.Focus();
            }
        }

        private void alttoplambtn_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles the subtotal list over the grid, rebuilding it and matching the grid's height
        /// each time it opens; while open, Gridi_Ac keeps it current.
        /// </summary>
        private void alttoplambtn_Click_1(object sender, EventArgs e)
        {
            if (!alttoplampanel.Visible)
            {
                alttoplamlisteduzenle();
                alttoplampanel.Height = dataGrid1.Height;
                alttoplampanel.Visible = true;
            }
            else alttoplampanel.Visible = false;
        }

        private void barkod_timer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Polls the scanner library. The timer stops while a code is handled, so a tick cannot
        /// re-enter during prompts and saving, and restarts afterwards. Codes of 3 characters or
        /// fewer are dropped.
        /// </summary>
        private void barkod_timer_Tick_1(object sender, EventArgs e)
        {
            if (mainfrm.BARKODKAPATMACIHAZTIPI == 0) return;
            string hsbarkod;
            hsbarkod = BELVIVAN.lib.Ver_BarkodStr();
            if (hsbarkod != "")
            {
                barkod_timer.Enabled = false;
                if (hsbarkod.Length > 3)
                {
                    // When the box holds a count ending in *, such as 3*, the code is appended to
                    // it; otherwise it replaces the text. The length above 1 requires at least one
                    // character before the *.
                    if (btext.Text.Length > 1 && (btext.Text.Substring(btext.Text.Length-1,1)=="*"))
                        btext.Text = btext.Text + hsbarkod;
                    else
                        btext.Text = hsbarkod;
                    // Processing goes through the button handler, so delete mode applies as for
                    // typed input; the sender argument is not read.
                    btnbarkod_Click_1(0, EventArgs.Empty);
                }
                barkod_timer.Enabled = true;
            }
        }

        /// <summary>
        /// Scanner access follows focus: the scanner is closed and polling stops when btext loses
        /// focus.
        /// </summary>
        private void btext_LostFocus(object sender, EventArgs e)
        {
            if (mainfrm.BARKODKAPATMACIHAZTIPI > 0)
            {           
                BELVIVAN.lib.Kapat_Barkod();
                barkod_timer.Enabled = false;
            }

        }

        /// <summary>
        /// Reopens the scanner and resumes polling when btext regains focus, in the same
        /// device-type case as the close.
        /// </summary>
        private void btext_GotFocus(object sender, EventArgs e)
        {
            if (mainfrm.BARKODKAPATMACIHAZTIPI > 0)
            {
                BELVIVAN.lib.Ac_Barkod();
                barkod_timer.Enabled = true;
            }

        }
        #endregion
    }
}
