/*
 * Builds and saves a vehicle loading list. Products are scanned by barcode or picked from a stock
 * list, collected in the shared table aracyuklemegecici held on mainfrm.m, and shown in the grid
 * with totals. ac, yeniac and eskiac set yuklemeid to choose which stored loading to edit, fill
 * the table through eskidenyukle, bind it with Gridi_Ac and show the form modally. Each scan goes
 * through barkod or silbarkod, which read the stock card, pick the barcode set, package unit and
 * display unit, and ask for amounts the barcode lacks. They then call kalemikaydet to add or
 * merge, or kalemikaydetazalt to reduce or remove; the four list-changing methods all end in
 * Gridi_Ac. tamambuton_Click takes the stored lines' amounts back out of stoktanim, adds the
 * current ones, and rewrites the yukleme rows for the same scope.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using mainfrm = LorriNo.Mainfrm;
using stoksecfrm = LorriNo.stoksecfrm;

namespace SelroTia
{
	public class aracyuklefrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button iptalbuton;
		private System.Windows.Forms.TextBox btext;
		private System.Data.DataTable dt;
		/// <summary>
		/// Selects which stored loading the form edits. -1 takes every row of yukleme, 0 starts an
		/// empty loading, and a positive value selects rows by ISLEMID. eskidenyukle,
		/// yenifisnogetir and tamambuton_Click all branch on it.
		/// </summary>
		private int yuklemeid=-1;
		/// <summary>
		/// Document number. It is read from the first stored row, offered as the default in the
		/// prompt on confirm, and written into every inserted row.
		/// </summary>
		private string myevrakno="";
		/// <summary>
		/// Date written into TARIH on save. It comes from the first stored row when editing by
		/// ISLEMID and is today otherwise.
		/// </summary>
		private DateTime mytarih=DateTime.Today;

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
		private System.Windows.Forms.Label ambalajtoplamlabel;
		private System.Windows.Forms.Label sonbarkod;
		/// <summary>
		/// Background colour of the entry box, captured when the form opens. It is put back
		/// whenever delete mode ends.
		/// </summary>
		private Color orjinalrenk;
		private int kaydedilenid=0;
		/// <summary>
		/// Set by urundahaoncekaydedilmismi to one more than the highest line ID; kalemikaydet
		/// gives this ID to a new line.
		/// </summary>
		private int enbuyukid=0;
		/// <summary>
		/// Index of the match found by the last urundahaoncekaydedilmismi call. kalemikaydet and
		/// kalemikaydetazalt write through this index, so the lookup must run right before them.
		/// </summary>
		private int rowid=0;
		/// <summary>
		/// When true, the next scan subtracts instead of adds. Scanning 9 turns it on; 8 or any
		/// delete scan turns it off.
		/// </summary>
		private bool silmemodu=false;
        /// <summary>
        /// Raw text of the last scan that reached the save step in barkod. It is compared with the
        /// next scan to warn about a repeated scale barcode.
        /// </summary>
        private string okunansonbarkod="";
		private System.Windows.Forms.Label miktartoplamlabel;
		public System.Windows.Forms.PictureBox arkafon;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.Button btnbarkod;
		private System.Windows.Forms.Button btncarpi;
        private System.Windows.Forms.Button alttoplambtn;
        private System.Windows.Forms.Panel alttoplampanel;
        private System.Windows.Forms.ListBox alttoplamlist;
        /// <summary>
        /// Polls the external barcode reader every 50 ms, but only while the entry box has focus.
        /// </summary>
        private System.Windows.Forms.Timer barkod_timer;

		public aracyuklefrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.button4 = new System.Windows.Forms.Button();
            this.iptalbuton = new System.Windows.Forms.Button();
            this.btext = new System.Windows.Forms.TextBox();
            this.tamambuton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ambalajtoplamlabel = new System.Windows.Forms.Label();
            this.sonbarkod = new System.Windows.Forms.Label();
            this.miktartoplamlabel = new System.Windows.Forms.Label();
            this.arkafon = new System.Windows.Forms.PictureBox();
            this.btnbarkod = new System.Windows.Forms.Button();
            this.btncarpi = new System.Windows.Forms.Button();
            this.alttoplambtn = new System.Windows.Forms.Button();
            this.alttoplampanel = new System.Windows.Forms.Panel();
            this.alttoplamlist = new System.Windows.Forms.ListBox();
            this.barkod_timer = new System.Windows.Forms.Timer();
            this.alttoplampanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrid1.Location = new System.Drawing.Point(4, 40);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(230, 180);
            this.dataGrid1.TabIndex = 5;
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
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "Miktar2";
            this.dataGridTextBoxColumn6.MappingName = "MIKTAR2";
            // 
            // dataGridTextBoxColumn7
            // 
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.FormatInfo = null;
            this.dataGridTextBoxColumn7.HeaderText = "Brm2";
            this.dataGridTextBoxColumn7.MappingName = "BIRIM2";
            this.dataGridTextBoxColumn7.Width = 40;
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.button4.Location = new System.Drawing.Point(188, 4);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(46, 29);
            this.button4.TabIndex = 4;
            this.button4.Text = "Seç";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // iptalbuton
            // 
            this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.iptalbuton.Location = new System.Drawing.Point(156, 256);
            this.iptalbuton.Name = "iptalbuton";
            this.iptalbuton.Size = new System.Drawing.Size(78, 28);
            this.iptalbuton.TabIndex = 8;
            this.iptalbuton.Text = "İptal";
            this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
            // 
            // btext
            // 
            this.btext.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular);
            this.btext.Location = new System.Drawing.Point(3, 4);
            this.btext.Name = "btext";
            this.btext.Size = new System.Drawing.Size(184, 28);
            this.btext.TabIndex = 1;
            this.btext.TabStop = false;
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
            this.tamambuton.TabIndex = 6;
            this.tamambuton.Text = "Tamam";
            this.tamambuton.Click += new System.EventHandler(this.tamambuton_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(96, 256);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 28);
            this.button1.TabIndex = 7;
            this.button1.Text = "Kl.Sil";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ambalajtoplamlabel
            // 
            this.ambalajtoplamlabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.ambalajtoplamlabel.Location = new System.Drawing.Point(160, 220);
            this.ambalajtoplamlabel.Name = "ambalajtoplamlabel";
            this.ambalajtoplamlabel.Size = new System.Drawing.Size(44, 16);
            this.ambalajtoplamlabel.Text = "15";
            this.ambalajtoplamlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ambalajtoplamlabel.Visible = false;
            // 
            // sonbarkod
            // 
            this.sonbarkod.Location = new System.Drawing.Point(4, 238);
            this.sonbarkod.Name = "sonbarkod";
            this.sonbarkod.Size = new System.Drawing.Size(232, 18);
            this.sonbarkod.Text = "Giriş Yapılmadı";
            this.sonbarkod.Visible = false;
            // 
            // miktartoplamlabel
            // 
            this.miktartoplamlabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.miktartoplamlabel.Location = new System.Drawing.Point(76, 220);
            this.miktartoplamlabel.Name = "miktartoplamlabel";
            this.miktartoplamlabel.Size = new System.Drawing.Size(76, 16);
            this.miktartoplamlabel.Text = "15";
            this.miktartoplamlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.miktartoplamlabel.Visible = false;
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
            this.btnbarkod.TabIndex = 3;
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
            this.btncarpi.TabIndex = 2;
            this.btncarpi.Text = "X";
            this.btncarpi.Visible = false;
            this.btncarpi.Click += new System.EventHandler(this.btncarpi_Click_1);
            // 
            // alttoplambtn
            // 
            this.alttoplambtn.Location = new System.Drawing.Point(211, 221);
            this.alttoplambtn.Name = "alttoplambtn";
            this.alttoplambtn.Size = new System.Drawing.Size(23, 16);
            this.alttoplambtn.TabIndex = 10;
            this.alttoplambtn.Text = "...";
            this.alttoplambtn.Click += new System.EventHandler(this.alttoplambtn_Click);
            // 
            // alttoplampanel
            // 
            this.alttoplampanel.Controls.Add(this.alttoplamlist);
            this.alttoplampanel.Location = new System.Drawing.Point(4, 40);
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
            // barkod_timer
            // 
            this.barkod_timer.Interval = 50;
            this.barkod_timer.Tick += new System.EventHandler(this.barkod_timer_Tick_1);
            // 
            // aracyuklefrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.alttoplampanel);
            this.Controls.Add(this.alttoplambtn);
            this.Controls.Add(this.btnbarkod);
            this.Controls.Add(this.btncarpi);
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
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "aracyuklefrm";
            this.Text = "Araç Yükleme";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.aracyuklefrm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.aracyuklefrm_KeyUp);
            this.alttoplampanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


			/// <summary>
			/// Opens the form on every stored loading row at once (mode -1). orjinalrenk is
			/// captured here before delete mode can turn the box red.
			/// </summary>
			public void ac()
			{
				yuklemeid=-1;
				orjinalrenk=btext.BackColor;
				silmemodu=false;
				myevrakno="";
				mytarih=DateTime.Today;
				eskidenyukle();
				Gridi_Ac();
				this.ShowDialog();
			}

			/// <summary>
			/// Opens an empty loading. Clearing the shared depot id makes the depot prompt on
			/// confirm start at the default entry.
			/// </summary>
			public void yeniac()
			{
				yuklemeid=0;
				orjinalrenk=btext.BackColor;
				silmemodu=false;
				mainfrm.m.aracyuklemedepoid=0;
				myevrakno="";
				mytarih=DateTime.Today;
				eskidenyukle();
				Gridi_Ac();
				this.ShowDialog();
			}

			/// <summary>
			/// Opens the stored loading whose ISLEMID is id. An id of 0 behaves like yeniac,
			/// because eskidenyukle also clears the depot id in that mode.
			/// </summary>
			public void eskiac(int id)
			{
				yuklemeid=id;
				orjinalrenk=btext.BackColor;
				silmemodu=false;
				myevrakno="";
				mytarih=DateTime.Today;
				eskidenyukle();
				Gridi_Ac();
				this.ShowDialog();
			}

			/// <summary>
			/// Scans the whole list for a line with the same STOKID, BIRIM2 and BIRIMAMBALAJ and
			/// returns it, or null. The loop does not stop early, so the last match wins and rowid
			/// holds its index. The same pass finds the highest ID: with IDs 1, 2 and 5, enbuyukid
			/// becomes 6; on an empty list it becomes 1.
			/// </summary>
			private DataRow urundahaoncekaydedilmismi(int stokid,string gorunenbirim,string birimambalaj)
			{
				int cnt;
				int enbuyuk;
				DataRow r;
				r=null;
				enbuyuk=0;
				for (cnt=0;cnt<mainfrm.m.aracyuklemegecici.Rows.Count;cnt++)
				{
					// All three fields must agree, so the same product in another display unit or
					// package unit stays on a line of its own.
					if ((Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[cnt]["STOKID"])==stokid) 
						&& (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[cnt],"BIRIM2")==gorunenbirim)
						&& (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[cnt],"BIRIMAMBALAJ")==birimambalaj))
					{
						r=mainfrm.m.aracyuklemegecici.Rows[cnt];
						rowid=cnt;
					}
					if (Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[cnt]["ID"])>enbuyuk)
						enbuyuk=Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[cnt]["ID"]);
				}
				// A new line takes the next ID after the highest one in the list.
				enbuyukid=enbuyuk+1;
				return r;
			}

			/// <summary>
			/// Rebuilds the shared list from yukleme for the mode in yuklemeid, and resets the
			/// online fields and depot id kept on mainfrm.m. Rows get fresh IDs 1..n in query order
			/// rather than their stored IDs.
			/// </summary>
			private void eskidenyukle()
			{
				// The list is shared, so it is cleared first; otherwise lines from an earlier
				// opening would remain.
				mainfrm.m.aracyuklemegecici.Rows.Clear();

				int cnt;
				DataRow r;
				DataTable dt=null;
				mainfrm.m.ONLINE_KAYITEVRAKID=0;
				mainfrm.m.ONLINE_DURUM=0;
				string s="";
				// In mode -1 the document number, online fields and depot come from the first of
				// all stored rows. Control then also enters the else branch below and, since -1 is
				// not greater than 0, copies the rows of this same dt.
				if (yuklemeid==-1)
				{
					s="select s.*,st.STOKISIM from yukleme s,stoktanim st where (st.ID=s.STOKID)";
					dt=CYREVAN.lib.LTM_sqlsorgugetir(s);
					if (dt.Rows.Count>0)
						myevrakno=CYREVAN.lib.LTMFieldA(dt,0,"EVRAKNO");
					else
						myevrakno="";
					mainfrm.m.ONLINE_KAYITEVRAKID=CYREVAN.lib.LTMFieldN(dt,0,"ONLINE_KAYITEVRAKID");
					mainfrm.m.ONLINE_DURUM=CYREVAN.lib.LTMFieldN(dt,0,"ONLINE_DURUM");
					mainfrm.m.aracyuklemedepoid=CYREVAN.lib.LTMFieldN(dt,0,"DEPOID");
					mytarih=DateTime.Today;
				}
				// Mode 0 reads nothing and leaves the list empty.
				if (yuklemeid==0)
				{
					//bos bir yukleme yap
					myevrakno="";
					mytarih=DateTime.Today;
					mainfrm.m.aracyuklemedepoid=0;
				}
				else
				{
					if (yuklemeid>0)
					{
						// A positive mode reads only the lines saved under that ISLEMID, joined to
						// stoktanim for the product name.
						s="select s.*,st.STOKISIM from yukleme s,stoktanim st where (st.ID=s.STOKID) and (s.ISLEMID="+yuklemeid.ToString()+")";
						dt=CYREVAN.lib.LTM_sqlsorgugetir(s);
						if (dt.Rows.Count>0)
							myevrakno=CYREVAN.lib.LTMFieldA(dt,0,"EVRAKNO");
						else
							myevrakno="";
						if (dt.Rows.Count>0)
						{
							try
							{
								// An unreadable TARIH falls back to today instead of aborting the
								// load.
								mytarih=Convert.ToDateTime(dt.Rows[0]["TARIH"]);
							}
							catch
							{
								mytarih=DateTime.Today;
							}
						}
						else
							mytarih=DateTime.Today;
							mainfrm.m.ONLINE_KAYITEVRAKID=CYREVAN.lib.LTMFieldN(dt,0,"ONLINE_KAYITEVRAKID");
							mainfrm.m.ONLINE_DURUM=CYREVAN.lib.LTMFieldN(dt,0,"ONLINE_DURUM");
						mainfrm.m.aracyuklemedepoid=CYREVAN.lib.LTMFieldN(dt,0,"DEPOID");
					}
					// Reached in both mode -1 and positive modes; dt holds whichever query ran.
					if (dt.Rows.Count==0)
						return;
					for (cnt=0;cnt<dt.Rows.Count;cnt++)
					{
						r=mainfrm.m.aracyuklemegecici.NewRow();
						// Lines are renumbered from 1, so three stored rows get IDs 1, 2 and 3.
						r["ID"]=cnt+1;
						r["STOKID"]=Convert.ToInt32(dt.Rows[cnt]["STOKID"]);
						r["STOKISIM"]=dt.Rows[cnt]["STOKISIM"].ToString();
						r["BIRIM"]=dt.Rows[cnt]["BIRIM"].ToString();
						r["MIKTAR"]=Convert.ToDouble(dt.Rows[cnt]["MIKTAR"]);
						r["BIRIMAMBALAJ"]=dt.Rows[cnt]["BIRIMAMBALAJ"].ToString();
						r["MIKTARAMBALAJ"]=Convert.ToDouble(dt.Rows[cnt]["MIKTARAMBALAJ"]);
						r["BIRIM2"]=CYREVAN.lib.LTMFieldA(dt.Rows[cnt],"BIRIM2");
						r["MIKTAR2"]=CYREVAN.lib.LTMFieldF(dt.Rows[cnt],"MIKTAR2");
						mainfrm.m.aracyuklemegecici.Rows.Add(r);
					}
				}

			}

			/// <summary>
			/// Returns 1 when the form's dt table has no rows. Otherwise it returns one more than
			/// the highest ID in the shared list, for example 5 for IDs 1 and 4.
			/// </summary>
			int sonfaturageciciidgetir()
			{
				int enbuyuk;
				int cnt;
				if (dt.Rows.Count==0)
					return 1;
				enbuyuk=0;
				for (cnt=0;cnt<mainfrm.m.aracyuklemegecici.Rows.Count;cnt++)
				{
					if (Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[cnt]["ID"])>enbuyuk)
						enbuyuk=Convert.ToInt32(mainfrm.m.aracyuklemegecici.Rows[cnt]["ID"]);
				}
				return enbuyuk+1;
			}

		private void iptalbuton_Click(object sender, System.EventArgs e)
		{
			// Closing writes nothing to the database. The shared list keeps its lines until the
			// next opening clears them.
			this.Close();
		}


		/// <summary>
		/// Rebinds the grid and recomputes the totals after every list change. Setting DataSource
		/// to null first makes the grid rebind even though the table is the same. Package counts
		/// are summed and shown as whole numbers, quantities with three decimals: 2.5 plus 1.25
		/// shows 3.750.
		/// </summary>
		private void Gridi_Ac()
		{
			dataGrid1.DataSource=null;
			dataGrid1.DataSource=mainfrm.m.aracyuklemegecici;
			dataGrid1.RowHeadersVisible=false;

			double miktartoplam,ambalajtoplam;
			int cnt;

			ambalajtoplam=0;
			miktartoplam=0;
			for (cnt=0;cnt<mainfrm.m.aracyuklemegecici.Rows.Count;cnt++)
			{
				ambalajtoplam=ambalajtoplam+Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[cnt]["MIKTARAMBALAJ"]);
				miktartoplam=miktartoplam+Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[cnt]["MIKTAR"]);
			}

			ambalajtoplamlabel.Text=String.Format("{0:0}",ambalajtoplam);
			miktartoplamlabel.Text=String.Format("{0:0.000}",miktartoplam);

			// The unit breakdown is rebuilt only while its panel is visible; alttoplambtn_Click
			// rebuilds it when the panel opens.
			if (alttoplampanel.Visible==true)
				alttoplamlisteduzenle();

			// The totals labels are hidden and drawn by arkafon_Paint, so the picture box must
			// repaint to show the new values.
			arkafon.Refresh();

			// Empties and focuses the entry box so the next scan starts clean.
			btext.Text="";
			btext.Focus();
		}


        /// <summary>
        /// Groups the list by unit. Quantities are summed per BIRIM, then package amounts per
        /// BIRIMAMBALAJ, using parallel name and sum lists in first-seen order. Lines of 2 KG, 3 AD
        /// and 1.5 KG give "3.5 KG" and "3 AD". Package units follow a separator and a heading, and
        /// only when at least one exists.
        /// </summary>
        private void alttoplamlisteduzenle()
        {


            List<string> birimler = new List<string>();
            List<double> birimlermiktar = new List<double>();
            List<string> ambalajbirimler = new List<string>();
            List<double> ambalajbirimlermiktar = new List<double>();

            for (int a = 0; a < mainfrm.m.aracyuklemegecici.Rows.Count; a++)
            {
                string b = CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[a], "BIRIM");
                double m = CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[a], "MIKTAR");
                int dongu = -1;

                for (int c = 0; c < birimler.Count; c++)
                {
                    if (b == birimler[c])
                    {
                        dongu = c;
                        break;
                    }
                }

                if (dongu == -1)
                {
                    birimler.Add(b);
                    birimlermiktar.Add(m);
                }
                else
                {
                    birimlermiktar[dongu] = birimlermiktar[dongu] + m;
                }


                b = CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[a], "BIRIMAMBALAJ");
                m = CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[a], "MIKTARAMBALAJ");

                // Lines with a zero or negative package amount are left out of the package totals.
                if (m > 0)
                {

                    dongu = -1;

                    for (int c = 0; c < ambalajbirimler.Count; c++)
                    {
                        if (b == ambalajbirimler[c])
                        {
                            dongu = c;
                            break;
                        }
                    }



                    if (dongu == -1)
                    {
                        ambalajbirimler.Add(b);
                        ambalajbirimlermiktar.Add(m);
                    }
                    else
                    {
                        ambalajbirimlermiktar[dongu] = ambalajbirimlermiktar[dongu] + m;
                    }

                   
                }
            }

            alttoplamlist.Items.Clear();

            for (int c = 0; c < birimler.Count; c++)
            {
                alttoplamlist.Items.Add(birimlermiktar[c].ToString() + " " + birimler[c]);
            }

            if (ambalajbirimler.Count > 0)
            {
                alttoplamlist.Items.Add("-----");
                alttoplamlist.Items.Add("Ambalajlar:");

                for (int c = 0; c < ambalajbirimler.Count; c++)
                {
                    alttoplamlist.Items.Add(ambalajbirimlermiktar[c].ToString() + " " + ambalajbirimler[c]);
                }
            }

            try
            {
                // Clears the selection so no line looks picked; any error from this is ignored.
                alttoplamlist.SelectedIndex = -1;
            }
            catch
            {
            }


        }


        /// <summary>
        /// Removes the line at position kayitid in the shared table, then redraws and recomputes
        /// the totals.
        /// </summary>
        void kalemisil(int kayitid)
		{
			mainfrm.m.aracyuklemegecici.Rows.RemoveAt(kayitid);
			Gridi_Ac();
		}


		/// <summary>
		/// Overwrites a line's quantity and package amount with values from the edit dialog. BIRIM2
		/// changes only when a non-empty unit is passed. MIKTAR2 follows the factor's sign: a
		/// positive factor divides, a negative one multiplies by its absolute value, and 0 leaves
		/// MIKTAR2 as it was. A quantity of 12 gives MIKTAR2 2 with factor 6 and 72 with factor -6.
		/// </summary>
		void miktarduzelt(int satirno,double miktar,double miktarambalaj,string gorunenbirim,double gorunenbirimcarpan)
		{
			mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR"]=miktar;
			mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTARAMBALAJ"]=miktarambalaj;
			string s;
			try
			{
				s=gorunenbirim;
			}
			catch
			{
				s="";
			}
			if (s!="")
			{
				mainfrm.m.aracyuklemegecici.Rows[satirno]["BIRIM2"]=gorunenbirim;
			}
			if (gorunenbirimcarpan>0)
				mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR2"]=miktar/gorunenbirimcarpan;
			if (gorunenbirimcarpan<0)
				mainfrm.m.aracyuklemegecici.Rows[satirno]["MIKTAR2"]=miktar*(gorunenbirimcarpan*-1);

			
			Gridi_Ac();
		}

		/// <summary>
		/// Adds a scanned or picked amount to the list. A new line gets ID enbuyukid; otherwise the
		/// amount is added to the matching line. Quantities round to three decimals and package
		/// amounts to whole numbers. Adding 1.0004 to an existing 2 stores 3, and adding 0.4
		/// packages to 2 stores 2.
		/// </summary>
		void kalemikaydet(int stokid,string stokisim,string birim,double miktar,string birimambalaj,double miktarambalaj,string gorunenbirim,double gorunenbirimcarpan)
		{
			// Any save ends delete mode and restores the box colour.
			silmemodu=false;
			btext.BackColor=orjinalrenk;

			DataRow r;
			int kaydetilid;

			// Must run immediately before the writes below, which depend on the enbuyukid and
			// rowid it sets.
			r=urundahaoncekaydedilmismi(stokid,gorunenbirim,birimambalaj);

			if (r==null)
			{
				kaydetilid=enbuyukid;

				DataRow newRow=mainfrm.m.aracyuklemegecici.NewRow();
				newRow["ID"]=kaydetilid;
				newRow["STOKID"]=stokid;
				newRow["STOKISIM"]=stokisim;
				newRow["BIRIM"]=birim;
				newRow["MIKTAR"]=Math.Round(miktar,3);
				newRow["BIRIMAMBALAJ"]=birimambalaj;
				newRow["MIKTARAMBALAJ"]=Math.Round(miktarambalaj,0);
				newRow["BIRIM2"]=gorunenbirim;
				// A zero or negative factor takes the multiply branch, so a factor of 0 stores
				// MIKTAR2 as 0.
				if (gorunenbirimcarpan>0)
					newRow["MIKTAR2"]=Math.Round(miktar,3)/gorunenbirimcarpan;
				else
					newRow["MIKTAR2"]=Math.Round(miktar,3)*(gorunenbirimcarpan*-1);
				mainfrm.m.aracyuklemegecici.Rows.Add(newRow);

				// The status text shows only the amount just added, not the line's new total.
				sonbarkod.Text=stokisim+" - "+Math.Round(miktar,3).ToString()+" "+birim;

			}
			else
			{
				double yenimiktar,yeniambalaj;
				
				yenimiktar=Math.Round(miktar+Convert.ToDouble(r["MIKTAR"]),3);

				yeniambalaj=Math.Round(miktarambalaj+Convert.ToDouble(r["MIKTARAMBALAJ"]),0);

				kaydetilid=Convert.ToInt32(r["ID"]);
				// Writes go through rowid, the index the lookup set, which is the row r points at.
				mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR"]=yenimiktar;
				mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTARAMBALAJ"]=yeniambalaj;
				if (gorunenbirim!="")
					mainfrm.m.aracyuklemegecici.Rows[rowid]["BIRIM2"]=gorunenbirim;
				if (gorunenbirimcarpan>0)
					mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR2"]=yenimiktar/gorunenbirimcarpan;
				else
					mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR2"]=yenimiktar*(gorunenbirimcarpan*-1);

				sonbarkod.Text=stokisim+" - "+Math.Round(miktar,3).ToString()+" "+birim;

			}
			Gridi_Ac();
		}


		/// <summary>
		/// Subtracts an amount from the matching line in delete mode; with no match, only the
		/// redraw happens. When the remaining quantity is zero or less, the line is removed
		/// whatever its package count: 5 minus 2 leaves 3, while 5 minus 5 removes the line.
		/// </summary>
		void kalemikaydetazalt(int stokid,string stokisim,string birim,double miktar,string birimambalaj,double miktarambalaj,string gorunenbirim,double gorunenbirimcarpan)
		{
			DataRow r;

			r=urundahaoncekaydedilmismi(stokid,gorunenbirim,birimambalaj);
			if (r==null)
			{
			}
			else
			{
				double yenimiktar,yeniambalaj;
				
				yenimiktar=Math.Round(Convert.ToDouble(r["MIKTAR"])-miktar,3);
				yeniambalaj=Math.Round(Convert.ToDouble(r["MIKTARAMBALAJ"])-miktarambalaj,0);

				if (yenimiktar>0)
				{
					mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR"]=yenimiktar;
					mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTARAMBALAJ"]=yeniambalaj;


					if (gorunenbirim!="")
						mainfrm.m.aracyuklemegecici.Rows[rowid]["BIRIM2"]=gorunenbirim;
					if (gorunenbirimcarpan>0)
						mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR2"]=yenimiktar/gorunenbirimcarpan;
					else
						mainfrm.m.aracyuklemegecici.Rows[rowid]["MIKTAR2"]=yenimiktar*(gorunenbirimcarpan*-1);

					// Selects the reduced line so the user can see which one changed; a removed
					// line has no row to select.
					dataGrid1.CurrentRowIndex=rowid;
					dataGrid1.Select(dataGrid1.CurrentRowIndex);
				}
				else
				{
					mainfrm.m.aracyuklemegecici.Rows.RemoveAt(rowid);
				}

				// The status text says "(Silindi)" even when the line was only reduced.
				sonbarkod.Text=stokisim+" - "+Math.Round(miktar,3).ToString()+" "+birim+" (Silindi)";

			}
			Gridi_Ac();

		}



		/// <summary>
		/// Takes the scale settings and background image from mainfrm. When mainfrm.PPC is true,
		/// the form is hidden and shown once more before the box takes focus.
		/// </summary>
		private void aracyuklefrm_Load(object sender, System.EventArgs e)
		{
			this.AutoScaleDimensions = mainfrm.EKRANAUTOSCALEMODE;
			this.AutoScaleMode=AutoScaleMode.Dpi;

			arkafon.Image=mainfrm.m.arkafon.Image;

			//----------Size duzeltmesi--------------
			if (mainfrm.PPC==true)
			{
				this.Visible=false;
				this.Visible=true;
			}

			btext.Focus();
		}

		/// <summary>
		/// Enter handler like btext_KeyPress, except that normal mode passes the text straight to
		/// barkod, so an "A" in the input is not split. Inputs 9 and 8 are reserved for turning
		/// delete mode on and off.
		/// </summary>
		private void btext_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==System.Windows.Forms.Keys.Enter)
			{
				string mesaj;
				if (btext.Text=="9")
				{
					silmemodu=true;
					btext.BackColor=Color.Red;
					btext.Text="";
					return;
				}
				if (btext.Text=="8")
				{
					silmemodu=false;
					btext.BackColor=orjinalrenk;
					btext.Text="";
					return;
				}
				//barkod girilmis
				if (silmemodu==false)
					mesaj=barkod(btext.Text);
				else
					mesaj=silbarkod(btext.Text);

				// Only "Gecersiz" and "Barkod bulunamadı" beep and show a message; results such as
				// "X" or "Aynı Barkod" pass silently.
				if (mesaj=="Gecersiz")
				{
					BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
					FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı");
				}

				if (mesaj=="Barkod bulunamadı")
				{
					BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
					FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı ("+btext.Text+")");
				}

				btext.Text="";
				btext.Focus();
			}
		}

    /// <summary>
    /// True when the input contains a "*", which marks a count prefix such as "3*" in front of a
    /// code.
    /// </summary>
    private bool barkodcarpim(string b)
	{
		bool r; int cnt;
		r=false;
		for (cnt=0;cnt<b.Length;cnt++)
		{
			if (b.Substring(cnt,1)=="*")
			{
				r=true;
				break;
			}
		}
		return r;
	}

	/// <summary>
	/// Turns one scanned text into a list addition. It splits off an optional count, looks up the
	/// stock card, picks barcode set 1 or 2 with its package unit and amount, and loads unit data
	/// into shared fields. It then asks for amounts the barcode lacks, converts to the barcode's
	/// display unit, checks for a repeated scale barcode and calls kalemikaydet. Returns
	/// "Gecersiz", "Barkod bulunamadı", "X" for a cancelled prompt, "Aynı Barkod" or "Kaydedildi".
	/// </summary>
	private string barkod(string b)
	{
		int miktar;
		int terazi; //terazi==1 -> terazi barkodu
		bool b1secili;
		string kod;
		double tartilanmiktar;
		DataRow r;
		// With a "*", part 2 of the text is the code and part 1 the count. A count that does not
		// convert to an integer becomes 1.
		if (barkodcarpim(b))
		{
			kod=mainfrm.param(b,2,"*");
			try
			{
				miktar=Convert.ToInt32(mainfrm.param(b,1,"*"));
			}
			catch
			{
				miktar=1;
			}
		}
		else
		{
			kod=b;
			miktar=1;
		}

		terazi=0;
		tartilanmiktar=0;
		b1secili=true;
		// Codes shorter than two characters are rejected before any lookup.
		if (kod.Length<2)
			return "Gecersiz";

		//onemli satir
		int barkodtipi=0;
		double tartilanmktarikincikontrol=0;

		// barkodtipi reports which barcode of the card matched: 0 none, 1 the B1 fields, 2 the B2
		// fields, 3 and 4 the DETAYBARKOD fields. tartilanmiktar and tartilanmktarikincikontrol come
		// back by ref and seed the quantity and package amount.
		r=mainfrm.m.stoktanimkartgetir2(kod,ref tartilanmiktar,ref barkodtipi,ref tartilanmktarikincikontrol);

			// Type 1 chooses the first barcode set and type 2 the second; types 3 and 4 keep the
			// first set as the default.
			if (barkodtipi==0)
				return "Barkod bulunamadı";
			if (barkodtipi==1)
				b1secili=true;
			if (barkodtipi==2)
				b1secili=false;

			int stokid; string stokisim;string birim;
			double okunanmiktar;

			stokid=Convert.ToInt32(r["ID"]);
			stokisim=r["STOKISIM"].ToString();
			birim=r["BIRIM"].ToString();
			// The quantity the barcode carries, such as a weight. A value of 0 means the user is
			// asked for it below.
			okunanmiktar=tartilanmiktar;
			
			double okunanambalaj;
			bool ambalajli;
			string ambalajbirim="";
			okunanambalaj=tartilanmktarikincikontrol;

			ambalajli=CYREVAN.lib.LTMFieldB(r,"AMBALAJLI");

			int barkodbirimno=0;
			if (ambalajli==true)
			{
				if (b1secili==true)
					ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
				else
					ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");
			}
			else
				ambalajbirim="";


			// When thresholds are on, the read quantity overrides the barcode's own set choice,
			// and esik2 is checked last, so it wins when both are set. With esik1 5 and esik2 10,
			// a reading of 12 ends on set 2, while 7 ends on set 1.
			if (ambalajli==true)
			{
				if (CYREVAN.lib.LTMFieldB(r,"AMBALAJBIRIMESIKVAR")==true)
				{
					double esik1,esik2;

					esik1=CYREVAN.lib.LTMFieldF(r,"AMBALAJBIRIMESIK1");
					esik2=CYREVAN.lib.LTMFieldF(r,"AMBALAJBIRIMESIK2");
					if (esik1 > 0 )
					{
						if (okunanmiktar > esik1 )
							b1secili=true;
						else
							b1secili=false;
					}

					if (esik2 > 0 )
					{
						if (okunanmiktar > esik2 )
							b1secili=false;
						else
							b1secili=true;
					}
				}


				// A B1AMBALAJBIRIM or B2AMBALAJBIRIM value of 0 picks package unit 1, and any
				// other value picks unit 2. The package amount per scan comes from the chosen
				// set's AMBALAJCARPAN field.
				if (b1secili==true)
				{
					if (CYREVAN.lib.LTMFieldN(r,"B1AMBALAJBIRIM")==0)
						ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
					else
						ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");
					okunanambalaj=CYREVAN.lib.LTMFieldF(r,"B1AMBALAJCARPAN");
				}
				else
				{
					if (CYREVAN.lib.LTMFieldN(r,"B2AMBALAJBIRIM")==0)
						ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
					else
						ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");
					okunanambalaj=CYREVAN.lib.LTMFieldF(r,"B2AMBALAJCARPAN");
				}
			}
			else
			{
				
				// Without packaging, the package unit is empty and the amount is 0; barcode types
				// 3 and 4 set the amount again further down.
				okunanambalaj=0;
				ambalajbirim="";
			}



			// The unit conversion below reads these shared fields, so they must be loaded first.
			// When the flag is off, they keep an earlier product's values and barkodbirimno stays
			// 0, which skips the conversion.
			if (mainfrm.STOKEKNITELIKLERKULLANILIYOR==true)
			{
				//geri kalan degerleri al
				if(barkodtipi==1)		barkodbirimno=CYREVAN.lib.LTMFieldN(r,"B1BIRIMNO");
				if(barkodtipi==2)		barkodbirimno=CYREVAN.lib.LTMFieldN(r,"B2BIRIMNO");
				if(barkodtipi==3)		barkodbirimno=CYREVAN.lib.LTMFieldN(r,"DETAYBARKOD1BIRIMNO");
				if(barkodtipi==4)		barkodbirimno=CYREVAN.lib.LTMFieldN(r,"DETAYBARKOD2BIRIMNO");

				mainfrm.m.br_temelbirim=CYREVAN.lib.LTMFieldA(r,"BIRIM");
				mainfrm.m.br_birim2var=CYREVAN.lib.LTMFieldB(r,"BIRIM2KULLANILIYOR");
				mainfrm.m.br_birim2=CYREVAN.lib.LTMFieldA(r,"BIRIM2");
				mainfrm.m.br_birim2carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM2CARPAN");
				mainfrm.m.br_birim2bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM2BOLEN");
				mainfrm.m.br_birim3var=CYREVAN.lib.LTMFieldB(r,"BIRIM3KULLANILIYOR");
				mainfrm.m.br_birim3=CYREVAN.lib.LTMFieldA(r,"BIRIM3");
				mainfrm.m.br_birim3carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM3CARPAN");
				mainfrm.m.br_birim3bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM3BOLEN");
				mainfrm.m.br_birim4var=CYREVAN.lib.LTMFieldB(r,"BIRIM4KULLANILIYOR");
				mainfrm.m.br_birim4=CYREVAN.lib.LTMFieldA(r,"BIRIM4");
				mainfrm.m.br_birim4carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM4CARPAN");
				mainfrm.m.br_birim4bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM4BOLEN");
			}
			mainfrm.m.bramb_1=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
			mainfrm.m.bramb_2=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");

			// Types 3 and 4 take the package amount from the barcode itself, replacing the amount
			// chosen above.
			if(barkodtipi==3)		okunanambalaj=tartilanmktarikincikontrol;
			if(barkodtipi==4)		okunanambalaj=tartilanmktarikincikontrol;

			// bramb_secili ends as 1 only for a packaged product that has at least one package
			// unit name.
			if (CYREVAN.lib.LTMFieldB(r,"AMBALAJLI")==true)
				mainfrm.m.bramb_secili=1;
			else		
				mainfrm.m.bramb_secili=0;

			if ((mainfrm.m.bramb_1=="") && (mainfrm.m.bramb_2==""))
				mainfrm.m.bramb_secili=0;



			// A barcode without a quantity opens the amount dialog. br_secilibirim is set first by
			// comparing the base unit with units 4, 3 and 2, then the base unit, in that order,
			// falling back to 0.
			if (okunanmiktar==0)
			{

						if (birim==mainfrm.m.br_birim4)
							mainfrm.m.br_secilibirim=3;
						else
							if (birim==mainfrm.m.br_birim3)
								mainfrm.m.br_secilibirim=2;
						else
							if (birim==mainfrm.m.br_birim2)
								mainfrm.m.br_secilibirim=1;
						else
							if (birim==mainfrm.m.br_temelbirim)
								mainfrm.m.br_secilibirim=0;
						else
							mainfrm.m.br_secilibirim=0;


					miktarsecfrm m;
					m=new miktarsecfrm();
					okunanmiktar=m.sec("Miktar",stokisim,birim,0);

					// -1 from the dialog means cancelled: the scan is dropped and "X" is returned,
					// which shows no message.
					if (okunanmiktar==-1)
					{
						btext.Text="";
						btext.Focus();
						m.Dispose();
						return "X";
					}

					okunanambalaj=0;
					if (ambalajli==true)
					{
						okunanambalaj=m.sec("AmbalajMiktar",stokisim,ambalajbirim,0);
						if (okunanambalaj==-1)
						{
							btext.Text="";
							btext.Focus();
							m.Dispose();
							return "X";
						}

					}


					m.Dispose();
			}


	
			string gorunenbirim="";
			double gorunenbirimcarpan=1;
			gorunenbirim=birim;
			// barkodbirimno values 1 to 3 map to units 2 to 4. A positive divisor divides the
			// quantity and is stored negated as the factor; otherwise the multiplier is used. With
			// divisor 12, a reading of 24 becomes 2 and the factor -12, so kalemikaydet stores
			// MIKTAR 2 and MIKTAR2 24. With multiplier 6, a reading of 2 becomes 12 and MIKTAR2
			// becomes 2.
			if(mainfrm.STOKEKNITELIKLERKULLANILIYOR==true)
			{
				if(barkodbirimno==1)
				{
					if (mainfrm.m.br_birim2bolen>0)
					{
						okunanmiktar=okunanmiktar/mainfrm.m.br_birim2bolen;
						gorunenbirimcarpan=(-1)*mainfrm.m.br_birim2bolen;
					}
					else
					{
						okunanmiktar=okunanmiktar*mainfrm.m.br_birim2carpan;
						gorunenbirimcarpan=mainfrm.m.br_birim2carpan;
					}

					gorunenbirim=mainfrm.m.br_birim2;
				}
				if(barkodbirimno==2)
				{
					if (mainfrm.m.br_birim3bolen>0)
					{
						okunanmiktar=okunanmiktar/mainfrm.m.br_birim3bolen;
						gorunenbirimcarpan=(-1)*mainfrm.m.br_birim3bolen;
					}
					else
					{
						okunanmiktar=okunanmiktar*mainfrm.m.br_birim3carpan;
						gorunenbirimcarpan=mainfrm.m.br_birim3carpan;
					}
						gorunenbirim=mainfrm.m.br_birim3;
				}
				if(barkodbirimno==3)
				{
					if (mainfrm.m.br_birim4bolen>0)
					{
						okunanmiktar=okunanmiktar/mainfrm.m.br_birim4bolen;
						gorunenbirimcarpan=(-1)*mainfrm.m.br_birim4bolen;
					}
					else
					{
						okunanmiktar=okunanmiktar*mainfrm.m.br_birim4carpan;
						gorunenbirimcarpan=mainfrm.m.br_birim4carpan;
					}
						gorunenbirim=mainfrm.m.br_birim4;
				}
			}

			// terazi marks a scale barcode, taken from the TERAZIVAR flag of the chosen set.
			if (b1secili==true)
			{
				if (CYREVAN.lib.LTMFieldB(r,"B1TERAZIVAR")==true)
					terazi=1;
			}

			if (b1secili==false)
			{
				if (CYREVAN.lib.LTMFieldB(r,"B2TERAZIVAR")==true)
					terazi=1;
			}

			mainfrm.m.bramb_1=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
			mainfrm.m.bramb_2=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");

			// With setting 2, a scale barcode identical to the previous scan asks for
			// confirmation, and declining saves nothing. The comparison uses the full text, count
			// prefix included.
			if (mainfrm.AYNITERAZIBARKODDAUYAR==2)
			{
				if (terazi==1)
				{
					if (b==okunansonbarkod)
					{
							BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
							if (FENLATIA.lib.LTM_onay("Aynı gramajlı barkod ("+b+") bir önceki taramada okutuldu. Tekrar okunsun mu?")==false)
							{
								return "Aynı Barkod";
							}
					}
				}
			}
            // Set only on the save path, so a cancelled or declined scan never becomes the next
            // comparison value.
            okunansonbarkod=b;


			// The count multiplies both amounts: "3*" in front of a barcode carrying 0.5 adds 1.5.
			kalemikaydet(stokid,stokisim,birim,okunanmiktar*miktar,ambalajbirim,okunanambalaj*miktar,gorunenbirim,gorunenbirimcarpan);
			return "Kaydedildi";
	}

		/// <summary>
		/// Delete-mode counterpart of barkod, with the same lookup, set choice, prompts and unit
		/// conversion, ending in kalemikaydetazalt. It has no repeated-scale-barcode check, does
		/// not update okunansonbarkod, and does not set br_secilibirim before the quantity prompt.
		/// </summary>
		private string silbarkod(string b)
		{
			// Delete mode covers only this one scan, even when the lookup below fails.
			silmemodu=false;
			btext.BackColor=orjinalrenk;

			int miktar;
			int terazi; //terazi==1 -> terazi barkodu
			bool b1secili;
			string kod;
			double tartilanmiktar;
			DataRow r;
			if (barkodcarpim(b))
			{
				kod=mainfrm.param(b,2,"*");
				try
				{
					miktar=Convert.ToInt32(mainfrm.param(b,1,"*"));
				}
				catch
				{
					miktar=1;
				}
			}
			else
			{
				kod=b;
				miktar=1;
			}

			terazi=0;
			tartilanmiktar=0;
			b1secili=true;
			if (kod.Length<2)
				return "Gecersiz";

			//onemli satir
			int barkodtipi=0;
			double tartilanmktarikincikontrol=0;

			r=mainfrm.m.stoktanimkartgetir2(kod,ref tartilanmiktar,ref barkodtipi,ref tartilanmktarikincikontrol);

			if (barkodtipi==0)
				return "Barkod bulunamadı";
			if (barkodtipi==1)
				b1secili=true;
			if (barkodtipi==2)
				b1secili=false;

			int stokid; string stokisim;string birim;
			double okunanmiktar;

			stokid=Convert.ToInt32(r["ID"]);
			stokisim=r["STOKISIM"].ToString();
			birim=r["BIRIM"].ToString();
			okunanmiktar=tartilanmiktar;
			
			double okunanambalaj;
			bool ambalajli;
			string ambalajbirim="";
			okunanambalaj=tartilanmktarikincikontrol;

			ambalajli=CYREVAN.lib.LTMFieldB(r,"AMBALAJLI");

			int barkodbirimno=0;
			if (ambalajli==true)
			{
				if (b1secili==true)
					ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
				else
					ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");
			}
			else
				ambalajbirim="";


			if (ambalajli==true)
			{
				if (CYREVAN.lib.LTMFieldB(r,"AMBALAJBIRIMESIKVAR")==true)
				{
					double esik1,esik2;

					esik1=CYREVAN.lib.LTMFieldF(r,"AMBALAJBIRIMESIK1");
					esik2=CYREVAN.lib.LTMFieldF(r,"AMBALAJBIRIMESIK2");
					if (esik1 > 0 )
					{
						if (okunanmiktar > esik1 )
							b1secili=true;
						else
							b1secili=false;
					}

					if (esik2 > 0 )
					{
						if (okunanmiktar > esik2 )
							b1secili=false;
						else
							b1secili=true;
					}
				}


				if (b1secili==true)
				{
					if (CYREVAN.lib.LTMFieldN(r,"B1AMBALAJBIRIM")==0)
						ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
					else
						ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");
					okunanambalaj=CYREVAN.lib.LTMFieldF(r,"B1AMBALAJCARPAN");
				}
				else
				{
					if (CYREVAN.lib.LTMFieldN(r,"B2AMBALAJBIRIM")==0)
						ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
					else
						ambalajbirim=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");
					okunanambalaj=CYREVAN.lib.LTMFieldF(r,"B2AMBALAJCARPAN");
				}
			}
			else
			{
				
				okunanambalaj=0;
				ambalajbirim="";
			}



			if (mainfrm.STOKEKNITELIKLERKULLANILIYOR==true)
			{
				//geri kalan degerleri al
				if(barkodtipi==1)		barkodbirimno=CYREVAN.lib.LTMFieldN(r,"B1BIRIMNO");
				if(barkodtipi==2)		barkodbirimno=CYREVAN.lib.LTMFieldN(r,"B2BIRIMNO");
				if(barkodtipi==3)		barkodbirimno=CYREVAN.lib.LTMFieldN(r,"DETAYBARKOD1BIRIMNO");
				if(barkodtipi==4)		barkodbirimno=CYREVAN.lib.LTMFieldN(r,"DETAYBARKOD2BIRIMNO");

				mainfrm.m.br_temelbirim=CYREVAN.lib.LTMFieldA(r,"BIRIM");
				mainfrm.m.br_birim2var=CYREVAN.lib.LTMFieldB(r,"BIRIM2KULLANILIYOR");
				mainfrm.m.br_birim2=CYREVAN.lib.LTMFieldA(r,"BIRIM2");
				mainfrm.m.br_birim2carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM2CARPAN");
				mainfrm.m.br_birim2bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM2BOLEN");
				mainfrm.m.br_birim3var=CYREVAN.lib.LTMFieldB(r,"BIRIM3KULLANILIYOR");
				mainfrm.m.br_birim3=CYREVAN.lib.LTMFieldA(r,"BIRIM3");
				mainfrm.m.br_birim3carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM3CARPAN");
				mainfrm.m.br_birim3bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM3BOLEN");
				mainfrm.m.br_birim4var=CYREVAN.lib.LTMFieldB(r,"BIRIM4KULLANILIYOR");
				mainfrm.m.br_birim4=CYREVAN.lib.LTMFieldA(r,"BIRIM4");
				mainfrm.m.br_birim4carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM4CARPAN");
				mainfrm.m.br_birim4bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM4BOLEN");
			}
			mainfrm.m.bramb_1=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
			mainfrm.m.bramb_2=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");

			if(barkodtipi==3)		okunanambalaj=tartilanmktarikincikontrol;
			if(barkodtipi==4)		okunanambalaj=tartilanmktarikincikontrol;

			if (CYREVAN.lib.LTMFieldB(r,"AMBALAJLI")==true)
				mainfrm.m.bramb_secili=1;
			else		
				mainfrm.m.bramb_secili=0;

			if ((mainfrm.m.bramb_1=="") && (mainfrm.m.bramb_2==""))
				mainfrm.m.bramb_secili=0;



			if (okunanmiktar==0)
			{
				miktarsecfrm m;
				m=new miktarsecfrm();
				okunanmiktar=m.sec("Miktar",stokisim,birim,0);

				if (okunanmiktar==-1)
				{
					btext.Text="";
					btext.Focus();
					m.Dispose();
					return "X";
				}

				okunanambalaj=0;
				if (ambalajli==true)
				{
					okunanambalaj=m.sec("AmbalajMiktar",stokisim,ambalajbirim,0);
					if (okunanambalaj==-1)
					{
						btext.Text="";
						btext.Focus();
						m.Dispose();
						return "X";
					}

				}


				m.Dispose();
			}


	
			string gorunenbirim="";
			double gorunenbirimcarpan=1;
			gorunenbirim=birim;
			if(mainfrm.STOKEKNITELIKLERKULLANILIYOR==true)
			{
				if(barkodbirimno==1)
				{
					if (mainfrm.m.br_birim2bolen>0)
					{
						okunanmiktar=okunanmiktar/mainfrm.m.br_birim2bolen;
						gorunenbirimcarpan=(-1)*mainfrm.m.br_birim2bolen;
					}
					else
					{
						okunanmiktar=okunanmiktar*mainfrm.m.br_birim2carpan;
						gorunenbirimcarpan=mainfrm.m.br_birim2carpan;
					}

					gorunenbirim=mainfrm.m.br_birim2;
				}
				if(barkodbirimno==2)
				{
					if (mainfrm.m.br_birim3bolen>0)
					{
						okunanmiktar=okunanmiktar/mainfrm.m.br_birim3bolen;
						gorunenbirimcarpan=(-1)*mainfrm.m.br_birim3bolen;
					}
					else
					{
						okunanmiktar=okunanmiktar*mainfrm.m.br_birim3carpan;
						gorunenbirimcarpan=mainfrm.m.br_birim3carpan;
					}
					gorunenbirim=mainfrm.m.br_birim3;
				}
				if(barkodbirimno==3)
				{
					if (mainfrm.m.br_birim4bolen>0)
					{
						okunanmiktar=okunanmiktar/mainfrm.m.br_birim4bolen;
						gorunenbirimcarpan=(-1)*mainfrm.m.br_birim4bolen;
					}
					else
					{
						okunanmiktar=okunanmiktar*mainfrm.m.br_birim4carpan;
						gorunenbirimcarpan=mainfrm.m.br_birim4carpan;
					}
					gorunenbirim=mainfrm.m.br_birim4;
				}
			}

			if (b1secili==true)
			{
				if (CYREVAN.lib.LTMFieldB(r,"B1TERAZIVAR")==true)
					terazi=1;
			}

			if (b1secili==false)
			{
				if (CYREVAN.lib.LTMFieldB(r,"B2TERAZIVAR")==true)
					terazi=1;
			}

			mainfrm.m.bramb_1=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
			mainfrm.m.bramb_2=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");
			
			kalemikaydetazalt(stokid,stokisim,birim,okunanmiktar*miktar,ambalajbirim,okunanambalaj*miktar,gorunenbirim,gorunenbirimcarpan);
			return "Kaydedildi";
		}


		/// <summary>
		/// Adds a product chosen from the stock list instead of a scan. It loads the chosen row's
		/// unit and package data into shared fields, asks for the quantity and, for packaged
		/// products, the package amount, then saves through kalemikaydet.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			btext.Text="";
			btext.Focus();

			stoksecfrm s=new stoksecfrm();
			DataRow r;
			r=s.sec();
			s.Dispose();

			if (r==null)
			{
				btext.Text="";
				btext.Focus();
				return;
			}
			mainfrm.m.br_temelbirim=CYREVAN.lib.LTMFieldA(r,"BIRIM");
			mainfrm.m.br_birim2var=CYREVAN.lib.LTMFieldB(r,"BIRIM2KULLANILIYOR");
			mainfrm.m.br_birim2=CYREVAN.lib.LTMFieldA(r,"BIRIM2");
			mainfrm.m.br_birim2carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM2CARPAN");
			mainfrm.m.br_birim2bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM2BOLEN");
			mainfrm.m.br_birim3var=CYREVAN.lib.LTMFieldB(r,"BIRIM3KULLANILIYOR");
			mainfrm.m.br_birim3=CYREVAN.lib.LTMFieldA(r,"BIRIM3");
			mainfrm.m.br_birim3carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM3CARPAN");
			mainfrm.m.br_birim3bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM3BOLEN");
			mainfrm.m.br_birim4var=CYREVAN.lib.LTMFieldB(r,"BIRIM4KULLANILIYOR");
			mainfrm.m.br_birim4=CYREVAN.lib.LTMFieldA(r,"BIRIM4");
			mainfrm.m.br_birim4carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM4CARPAN");
			mainfrm.m.br_birim4bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM4BOLEN");
			// Reset before the dialog; if br_secilibirim is still 0 afterwards, the package unit
			// stays AMBALAJBIRIM1.
			mainfrm.m.br_secilibirim=0;
			mainfrm.m.br_carpan=0;
			mainfrm.m.br_bolen=0;

			mainfrm.m.bramb_1=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM1");
			mainfrm.m.bramb_2=CYREVAN.lib.LTMFieldA(r,"AMBALAJBIRIM2");

			if (CYREVAN.lib.LTMFieldB(r,"AMBALAJLI")==true)
				mainfrm.m.bramb_secili=1;
			else		
				mainfrm.m.bramb_secili=0;

			if ((mainfrm.m.bramb_1=="") && (mainfrm.m.bramb_2==""))
				mainfrm.m.bramb_secili=0;


			string gorunenbirim="";
			double gorunenbirimcarpan=0;
			string birimambalaj="";
			double miktarambalaj=0;

					double s_miktar;
					int s_stokid;
					string s_stokisim;
					string s_birim;
					s_stokid=Convert.ToInt32(r["ID"]);
					s_stokisim=r["STOKISIM"].ToString();
					s_birim=r["BIRIM"].ToString();
					bool ambalajli=Convert.ToBoolean(r["AMBALAJLI"]);
					if (ambalajli==true)
					    birimambalaj=r["AMBALAJBIRIM1"].ToString();
                    else
						birimambalaj="";

					miktarsecfrm m;
					m=new miktarsecfrm();
					s_miktar=m.sec("Miktar",s_stokisim,s_birim,0);


					if (s_miktar==-1)
					{
						btext.Text="";
						btext.Focus();
						m.Dispose();
						return;
					}

					if (ambalajli==true)
					{
						miktarambalaj=m.sec("AmbalajMiktar",s_stokisim,birimambalaj,0);
						if (miktarambalaj==-1)
						{
							btext.Text="";
							btext.Focus();
							m.Dispose();
							return;
						}

				}

				m.Dispose();

						// This method never sets these two fields itself; it takes whatever they
						// hold after the quantity dialog closes.
						gorunenbirimcarpan=mainfrm.m.br_gorunenbirimcarpan;
						gorunenbirim=mainfrm.m.br_gorunenbirim;
						// A selected unit of 1 or 2 switches the package unit to bramb_1 or
						// bramb_2.
						if (mainfrm.m.br_secilibirim==1)
						{
							birimambalaj=mainfrm.m.bramb_1;
						}
						if (mainfrm.m.br_secilibirim==2)
						{
							birimambalaj=mainfrm.m.bramb_2;
						}




			kalemikaydet(s_stokid,s_stokisim,s_birim,s_miktar,birimambalaj,miktarambalaj,gorunenbirim,gorunenbirimcarpan);

			btext.Text="";
			btext.Focus();
		}

		/// <summary>
		/// Commits the list in a fixed order: optional depot choice, document number, password or
		/// permission check, stock updates, then delete and reinsert of the yukleme rows. The
		/// stored lines' amounts are first subtracted from stoktanim and the current lines' amounts
		/// then added, so saving an unchanged list leaves stoktanim as it was.
		/// </summary>
		private void tamambuton_Click(object sender, System.EventArgs e)
		{

			btext.Text="";
			btext.Focus();
			//-------------depo sec-------------------
			if (mainfrm.ARACYUKLEMEDEPOSECIM>0)
			{
				int []depoid;
				string []depoisim;
				string []depobarkod;
				int secilidepoid=0;

				depobarkod=new string[0];

				DataTable depodt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from depotanim where YUKLEME=1");
				// Slot 0 is the default-depot entry with id -1, so depot rows sit at index a+1.
				depoid=new int[depodt.Rows.Count+1];
				depoisim=new string[depodt.Rows.Count+1];
				depoid[0]=-1;
				depoisim[0]="<Varsayılan Depo>";

				for (int a=0;a<depodt.Rows.Count;a++)
				{
					depoid[a+1]=Convert.ToInt32(depodt.Rows[a]["ID"]);
					depoisim[a+1]=depodt.Rows[a]["ISIM"].ToString();
				}
					

				secilidepoid=0;
				if (mainfrm.m.aracyuklemedepoid>0)
				{
					secilidepoid=mainfrm.m.aracyuklemedepoid;
				}

				// A return of 0 cancels the whole save. A positive value is stored as the depot
				// id, and -1 (the default entry) stores 0.
				int depono=FENLATIA.lib.LTM_idsec(depoid,depoisim,depobarkod,secilidepoid,"Yükleme Kaynak Deposunu Seçin");
				if (depono==0)
					return;

				if (depono>0)
					mainfrm.m.aracyuklemedepoid=depono;
				else
					mainfrm.m.aracyuklemedepoid=0;

			}


			
			string klavyemesaj;


			// "-1" from the keyboard dialog means cancel. A number longer than 20 characters is
			// refused before anything is written.
			klavyemesaj=FENLATIA.lib.LTM_klavye("Evrak No",myevrakno);
			if (klavyemesaj=="-1")
				return;

			if (klavyemesaj.Length>20)
			{
				FENLATIA.lib.LTM_mesaj("Evrek Numarası izin verilenden boyuttan uzun");
				return;
			}

			myevrakno=klavyemesaj;

			// For single loading, settings 1 and 2 require the password. A result of 0 cancels,
			// and -1 shows an error and stops.
			if (mainfrm.COKLUYUKLEME==false)
			{
				
				if (mainfrm.YUKLEMESIFRELEME==1 || mainfrm.YUKLEMESIFRELEME==2)
				{
					int sifresonuc;
					sifresonuc=FENLATIA.lib.LTM_sifre(mainfrm.SIFRE);
					if (sifresonuc==0)
						return;
					if (sifresonuc==-1)
					{
						//hata
						FENLATIA.lib.LTM_mesaj("Parola Geçersiz!");
						return;
					}
				}
			}

			// For multiple loading, editing an existing loading needs permission 10 unless
			// YUKLEMEDUZELT allows edits.
			if (mainfrm.COKLUYUKLEME==true)
			{
				if (yuklemeid>0)
				{
					
					if (mainfrm.YUKLEMEDUZELT==false)
						if (mainfrm.m.yetkikontrol(10)==false)
						return;

				}
			}

			int serverid;
			// Computed before the delete below, so MAX(ISLEMID) still sees the existing rows. The
			// result is -1 in mode -1, the next free ISLEMID for a new loading, and the same id
			// when editing.
			serverid=yenifisnogetir();


			SqlCeConnection sqlsercon = new SqlCeConnection("DataSource = LEDMobil_DB");

			SqlCeCommand sqlsercom=sqlsercon.CreateCommand();

			SqlCeCommand statcom=mainfrm.m.conn.CreateCommand();
			

			// Reads the stored lines in the same scope that is deleted below, so their amounts can
			// be taken back out of stoktanim first.
			if (yuklemeid==-1)
				statcom.CommandText="Select s.STOKID,s.MIKTAR,s.MIKTARAMBALAJ from yukleme s";

			if (yuklemeid>=0)
				statcom.CommandText="Select s.STOKID,s.MIKTAR,s.MIKTARAMBALAJ from yukleme s where s.ISLEMID="+yuklemeid.ToString();

			SqlCeDataAdapter yuklemetablo=new SqlCeDataAdapter(statcom);

			DataSet dset=new DataSet();
			yuklemetablo.Fill(dset);

			for (int cnt=0;cnt<dset.Tables[0].Rows.Count;cnt++)
			{

				//update
				double miktar;
				double miktarambalaj;

				miktar=Convert.ToDouble(dset.Tables[0].Rows[cnt]["MIKTAR"]);
				miktarambalaj=Convert.ToDouble(dset.Tables[0].Rows[cnt]["MIKTARAMBALAJ"]);


				sqlsercom.CommandText="UPDATE stoktanim ";
				sqlsercom.CommandText+="SET ";
				// Amounts go through mainfrm.ConvertToDoubleString with 3 digits for the quantity
				// and 0 for packages, matching the list's rounding.
				sqlsercom.CommandText+="MIKTAR=MIKTAR-"+mainfrm.ConvertToDoubleString(miktar,3)+",";
				sqlsercom.CommandText+="KOLIKASA=KOLIKASA-"+mainfrm.ConvertToDoubleString(miktarambalaj,0);
				sqlsercom.CommandText+=" where ID="+dset.Tables[0].Rows[cnt]["STOKID"];


				// The connection is opened and closed around each single statement.
				sqlsercon.Open();
				sqlsercom.ExecuteNonQuery();

				sqlsercon.Close();

			}

			for (int cnt=0;cnt<mainfrm.m.aracyuklemegecici.Rows.Count;cnt++)
			{

				//update
				double miktar;
				double miktarambalaj;

				miktar=Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[cnt]["MIKTAR"]);
				miktarambalaj=Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[cnt]["MIKTARAMBALAJ"]);

				sqlsercom.CommandText="UPDATE stoktanim ";
				sqlsercom.CommandText+="SET ";
				sqlsercom.CommandText+="MIKTAR=MIKTAR+"+mainfrm.ConvertToDoubleString(miktar,3)+",";
				sqlsercom.CommandText+="KOLIKASA=KOLIKASA+"+mainfrm.ConvertToDoubleString(miktarambalaj,0)+",";
				// Each product in the current list is flagged YUKLU=1; products dropped from the
				// list keep whatever flag they had.
				sqlsercom.CommandText+="YUKLU=1";
				sqlsercom.CommandText+=" where ID="+mainfrm.m.aracyuklemegecici.Rows[cnt]["STOKID"];


				sqlsercon.Open();
				sqlsercom.ExecuteNonQuery();

				sqlsercon.Close();

			}

			sqlsercon.Dispose();


			//sil
			SqlCeCommand delcom=mainfrm.m.conn.CreateCommand();

			// Mode -1 empties the whole table; otherwise only rows with this ISLEMID are deleted.
			if (yuklemeid==-1)
				delcom.CommandText="DELETE from yukleme";

			if (yuklemeid>=0)
				delcom.CommandText="DELETE from yukleme where ISLEMID="+yuklemeid.ToString();

			mainfrm.m.conn.Open();
			delcom.ExecuteNonQuery();
			mainfrm.m.conn.Close();

			int ONLINE_KAYITEVRAKID;
			int ONLINE_DURUM;
			// ONLINE_DURUM is 1 when no online document id is known and 2 when one is. For
			// multiple loading with serverid 0, it is always 1 with id 0.
			if ((mainfrm.COKLUYUKLEME==true))
			{
				if (serverid==0)
				{
					ONLINE_KAYITEVRAKID=0;
					ONLINE_DURUM=1;
				}
				else
				{
					if (mainfrm.m.ONLINE_KAYITEVRAKID==0)
						ONLINE_DURUM=1;
					else
						ONLINE_DURUM=2;
					ONLINE_KAYITEVRAKID=mainfrm.m.ONLINE_KAYITEVRAKID;
				}
			}
			else
			{
				if (mainfrm.m.ONLINE_KAYITEVRAKID==0)
					ONLINE_DURUM=1;
				else
					ONLINE_DURUM=2;
				ONLINE_KAYITEVRAKID=mainfrm.m.ONLINE_KAYITEVRAKID;
			}


			//kaydet

			int kalemno=sonkalemnogetir();
			for (int cnt=0;cnt<mainfrm.m.aracyuklemegecici.Rows.Count;cnt++)
			{
				double miktar=Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[cnt]["MIKTAR"]);
				double miktarambalaj=Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[cnt]["MIKTARAMBALAJ"]);

				delcom.Parameters.Clear();
				delcom.CommandText="INSERT INTO yukleme (ID,STOKID,DEPOID,MIKTAR,BIRIM,MIKTAR2,BIRIM2,ISLEMID,EVRAKNO,TARIH,MIKTARAMBALAJ,BIRIMAMBALAJ,ONLINE_KAYITEVRAKID,ONLINE_DURUM) VALUES (";
				delcom.CommandText+=(kalemno+cnt).ToString()+",";
				delcom.CommandText+=mainfrm.m.aracyuklemegecici.Rows[cnt]["STOKID"].ToString()+",";
				if (mainfrm.m.aracyuklemedepoid>0)
					delcom.CommandText+=mainfrm.m.aracyuklemedepoid.ToString()+",";
				else
					delcom.CommandText+="0,";
				delcom.CommandText+=mainfrm.ConvertToDoubleString(miktar,3)+",";
				// Text values are passed as parameters. Numbers and the date are written into the
				// command text, the date in MM.dd.yyyy form.
				delcom.CommandText+="@BIRIM,";
				delcom.CommandText+=mainfrm.ConvertToDoubleString(CYREVAN.lib.LTMFieldF(mainfrm.m.aracyuklemegecici.Rows[cnt],"MIKTAR2"),3)+",";
				delcom.CommandText+="@BIRIM2,";
				// Every line of this save shares ISLEMID serverid, which is -1 in mode -1.
				delcom.CommandText+=serverid.ToString()+",";
				delcom.CommandText+="@EVRAKNO,";
				delcom.CommandText+="'"+mytarih.ToString("MM.dd.yyyy")+"',";
				delcom.CommandText+=mainfrm.ConvertToDoubleString(miktarambalaj,0)+",";
				delcom.CommandText+="@BIRIMAMBALAJ";
				delcom.CommandText+=","+ONLINE_KAYITEVRAKID.ToString();
				delcom.CommandText+=","+ONLINE_DURUM.ToString();
				delcom.CommandText+=")";
				delcom.Parameters.Add(new SqlCeParameter("@BIRIM",mainfrm.m.aracyuklemegecici.Rows[cnt]["BIRIM"].ToString()));
				delcom.Parameters.Add(new SqlCeParameter("@BIRIM2",CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[cnt],"BIRIM2")));
				delcom.Parameters.Add(new SqlCeParameter("@EVRAKNO",myevrakno));
				delcom.Parameters.Add(new SqlCeParameter("@BIRIMAMBALAJ",mainfrm.m.aracyuklemegecici.Rows[cnt]["BIRIMAMBALAJ"].ToString()));

				mainfrm.m.conn.Open();
				delcom.ExecuteNonQuery();
				mainfrm.m.conn.Close();

			}
			
			mainfrm.m.onlinegonderbutonduzenle();

			FENLATIA.lib.LTM_mesaj("Araç Yüklemesi Tamamlandı");

			this.Close();
		}

		/// <summary>
		/// Chooses the ISLEMID for the save. Mode -1 keeps -1, a new loading takes MAX(ISLEMID)+1
		/// (7 after 6), and an existing loading keeps its own id.
		/// </summary>
		int yenifisnogetir()
		{
			if (yuklemeid==-1)
				return -1;
			if (yuklemeid==0)
			{
				DataTable dt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT MAX(ISLEMID) as ID from yukleme");
				if (dt.Rows.Count==0)
					return 1;
				return CYREVAN.lib.LTMFieldN(dt.Rows[0],"ID")+1;
			}
			else
			{
				if (yuklemeid>0)
				{
					return yuklemeid;
				}
				else
					return 0;
			}
		}

		/// <summary>
		/// Next free line ID in yukleme, one above MAX(ID).
		/// </summary>
		int sonkalemnogetir()
		{
			DataTable dt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT MAX(ID) as ID from yukleme");
			if (dt.Rows.Count==0)
				return 1;
			return CYREVAN.lib.LTMFieldN(dt.Rows[0],"ID")+1;
		}

		/// <summary>
		/// Edits the clicked line by column. Column 0 selects the row, column 1 (quantity) reopens
		/// the quantity dialog seeded with MIKTAR2, and column 3 (package count) reopens the
		/// package dialog. Any exception is swallowed, so a bad click only refocuses the entry box.
		/// </summary>
		private void dataGrid1_Click(object sender, System.EventArgs e)
		{

			try
			{
				int rw;
				double miktar,mik2;
				if (mainfrm.m.aracyuklemegecici.Rows.Count==0)
				{
					FENLATIA.lib.LTM_mesaj("Giriş Seçilmedi ya da Liste Boş");
					return;
				}

				if (dataGrid1.CurrentCell.ColumnNumber==0)
				{
					dataGrid1.Select(dataGrid1.CurrentRowIndex);

				}
		 


				if (dataGrid1.CurrentCell.ColumnNumber==1)
				{
					rw=dataGrid1.CurrentRowIndex;
					
					// The package amount is kept unchanged when the quantity is edited.
					mik2=Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[rw]["MIKTARAMBALAJ"]);
					// Cleared before the dialog. Unless the dialog sets them, miktarduzelt keeps
					// BIRIM2 and divides by 1, so MIKTAR2 equals the new quantity.
					mainfrm.m.br_gorunenbirim="";
					mainfrm.m.br_gorunenbirimcarpan=1;
					// Reloads the product's unit data and sets br_secilibirim to the unit whose
					// name matches the line's BIRIM2. The checks run for units 2, 3 and then 4,
					// and a later match wins.
					if (mainfrm.STOKEKNITELIKLERKULLANILIYOR==true)
					{
						DataTable dt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID="+CYREVAN.lib.LTMFieldN(mainfrm.m.aracyuklemegecici.Rows[rw],"STOKID").ToString());
						DataRow r;
						r=dt.Rows[0];
						mainfrm.m.br_temelbirim=CYREVAN.lib.LTMFieldA(r,"BIRIM");
						mainfrm.m.br_birim2var=CYREVAN.lib.LTMFieldB(r,"BIRIM2KULLANILIYOR");
						mainfrm.m.br_birim2=CYREVAN.lib.LTMFieldA(r,"BIRIM2");
						mainfrm.m.br_birim2carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM2CARPAN");
						mainfrm.m.br_birim2bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM2BOLEN");
						mainfrm.m.br_birim3var=CYREVAN.lib.LTMFieldB(r,"BIRIM3KULLANILIYOR");
						mainfrm.m.br_birim3=CYREVAN.lib.LTMFieldA(r,"BIRIM3");
						mainfrm.m.br_birim3carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM3CARPAN");
						mainfrm.m.br_birim3bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM3BOLEN");
						mainfrm.m.br_birim4var=CYREVAN.lib.LTMFieldB(r,"BIRIM4KULLANILIYOR");
						mainfrm.m.br_birim4=CYREVAN.lib.LTMFieldA(r,"BIRIM4");
						mainfrm.m.br_birim4carpan=CYREVAN.lib.LTMFieldF(r,"BIRIM4CARPAN");
						mainfrm.m.br_birim4bolen=CYREVAN.lib.LTMFieldF(r,"BIRIM4BOLEN");
						mainfrm.m.br_secilibirim=0;
						mainfrm.m.br_carpan=0;
						mainfrm.m.br_bolen=0;

						if (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[rw],"BIRIM2")==mainfrm.m.br_birim2)
							mainfrm.m.br_secilibirim=1;
						if (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[rw],"BIRIM2")==mainfrm.m.br_birim3)
							mainfrm.m.br_secilibirim=2;
						if (CYREVAN.lib.LTMFieldA(mainfrm.m.aracyuklemegecici.Rows[rw],"BIRIM2")==mainfrm.m.br_birim4)
							mainfrm.m.br_secilibirim=3;
					}


					miktarsecfrm mk;
					mk=new miktarsecfrm();
					miktar=mk.sec("Miktar",mainfrm.m.aracyuklemegecici.Rows[rw]["STOKISIM"].ToString(),
						mainfrm.m.aracyuklemegecici.Rows[rw]["BIRIM"].ToString(),Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[rw]["MIKTAR2"]));
					// -1 means cancelled; any other value, including 0, is written.
					if (miktar>-1)
						miktarduzelt(rw,miktar,mik2,mainfrm.m.br_gorunenbirim,mainfrm.m.br_gorunenbirimcarpan);
				}
				if (dataGrid1.CurrentCell.ColumnNumber==3)
				{
					rw=dataGrid1.CurrentRowIndex;
					
					miktar=Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[rw]["MIKTAR"]);

					miktarsecfrm mk;
					mk=new miktarsecfrm();
					mik2=mk.sec("AmbalajMiktar",mainfrm.m.aracyuklemegecici.Rows[rw]["STOKISIM"].ToString(),
						mainfrm.m.aracyuklemegecici.Rows[rw]["BIRIMAMBALAJ"].ToString(),Convert.ToDouble(mainfrm.m.aracyuklemegecici.Rows[rw]["MIKTARAMBALAJ"]));
					// Passing an empty unit and factor 0 leaves BIRIM2 and MIKTAR2 untouched, so
					// only the package count changes.
					if (mik2>-1)
						miktarduzelt(rw,miktar,mik2,"",0);

				}
			}
			catch
			{
				//hata
			}

			btext.Text="";
			btext.Focus();

		}

		/// <summary>
		/// Deletes the grid's current line after checking that the list is not empty.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			btext.Text="";
			btext.Focus();
			if (mainfrm.m.aracyuklemegecici.Rows.Count==0)
			{
				FENLATIA.lib.LTM_mesaj("Giriş seçilmedi ya da liste boş");
				btext.Text="";
				btext.Focus();
				return;
			}
			kalemisil(dataGrid1.CurrentRowIndex);
			btext.Text="";
			btext.Focus();
		}


		/// <summary>
		/// Draws a label's text onto the background at the label's own bounds. The labels
		/// themselves are hidden, so this is how the totals and last-scan text become visible.
		/// </summary>
		private void labelciz(PaintEventArgs e,Label l)
		{
			e.Graphics.DrawString(l.Text,l.Font,new SolidBrush(l.ForeColor),l.Bounds);
		}

		protected void arkafon_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			labelciz(e,miktartoplamlabel);
			labelciz(e,ambalajtoplamlabel);
			labelciz(e,sonbarkod);
		}


		/// <summary>
		/// Splits the input on "A" and scans each part. Callers append an "A", so a single code
		/// counts as one part. A code the stock list knows as written (one that starts with or
		/// holds an "A") is scanned whole, and empty parts are skipped.
		/// </summary>
		private string coklubarkod(string barkod)
		{
			int cnt=0;
			// tek is the input without the trailing "A" that callers append.
			string tek=barkod.Substring(0,barkod.Length-1);
			double t1=0,t2=0; int barkodtipi=0;
			// If tek contains an "A", the whole text is first tried as a code, with any count
			// prefix removed; a hit skips the split.
			if (tek.IndexOf("A")>=0)
				mainfrm.m.stoktanimkartgetir2(barkodcarpim(tek)?mainfrm.param(tek,2,"*"):tek,ref t1,ref barkodtipi,ref t2);
			if (barkodtipi>0)
				return this.barkod(tek);
			// "111A222A" yields "111" and "222". Doubled or trailing "A"s produce empty parts,
			// which are dropped.
			string[] parcalar=barkod.Split(new char[]{'A'},StringSplitOptions.RemoveEmptyEntries);
			cnt=parcalar.Length;
			if (cnt==1)
				return this.barkod(parcalar[0]);

			if (cnt>1)
			{
				bool hatavar=false;
				string sonuc;
				// Every part is scanned even after a failure, so the valid codes are still added.
				for (int c=0;c<cnt;c++)
				{
					sonuc=this.barkod(parcalar[c]);
					if ((sonuc=="Gecersiz") || (sonuc=="Barkod bulunamadı"))
						hatavar=true;
				}

				if (hatavar==true)
				{
					// The lines added above emptied the box; the message shows what was read.
					btext.Text=tek;
					return "Bazı Barkod Bulunamadı";
				}
			}

			// Input made only of "A"s yields no parts and returns an empty result, which shows no
			// message.
			if (cnt==0)
			{
				return "";
			}

			return "";
		}

		/// <summary>
		/// Enter key handler for the entry box. "9" and "8" turn delete mode on and off; anything
		/// else is scanned. Normal mode goes through coklubarkod, while delete mode goes straight
		/// to silbarkod, so multi-code input is not split when deleting.
		/// </summary>
		private void btext_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
                string mesaj;

				if (btext.Text=="9")
				{
					silmemodu=true;
					btext.BackColor=Color.Red;
					btext.Text="";
					return;
				}
				if (btext.Text=="8")
				{
					silmemodu=false;
					btext.BackColor=orjinalrenk;
					btext.Text="";
					return;
				}
				//barkod girilmis
				if (silmemodu==false)
					mesaj=coklubarkod(btext.Text+"A");
				else
					mesaj=silbarkod(btext.Text);

				if (mesaj=="Gecersiz")
				{
					BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
					FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı");
				}

				if (mesaj=="Barkod bulunamadı")
				{
					BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
					// For a code that was not found, the box still holds the typed text, because
					// only the save path (via Gridi_Ac) clears it.
					FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı ("+btext.Text+")");
				}

				if (mesaj=="Bazı Barkod Bulunamadı")
				{
					BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
					FENLATIA.lib.LTM_mesaj("Bazı Barkodlar Bulunamadı ("+btext.Text+")");
				}


				btext.Text="";
				btext.Focus();
			}
		}

		private void btnbarkod_Click(object sender, System.EventArgs e)
		{
		}

		private void btncarpi_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Appends "*" so a typed count becomes the prefix of the next scan, and moves the caret to
		/// the end.
		/// </summary>
		private void btncarpi_Click_1(object sender, System.EventArgs e)
		{
			btext.Text+="*";
			btext.Focus();
			btext.SelectionStart=btext.Text.Length;
		}

		/// <summary>
		/// Same handling as the Enter key. The reader timer also calls it after placing a code in
		/// the box.
		/// </summary>
		private void btnbarkod_Click_1(object sender, System.EventArgs e)
		{
		
				string mesaj;

				if (btext.Text=="9")
				{
					silmemodu=true;
					btext.BackColor=Color.Red;
					btext.Text="";
					return;
				}
				if (btext.Text=="8")
				{
					silmemodu=false;
					btext.BackColor=orjinalrenk;
					btext.Text="";
					return;
				}
				//barkod girilmis
				if (silmemodu==false)
					mesaj=coklubarkod(btext.Text+"A");
				else
					mesaj=silbarkod(btext.Text);

				if (mesaj=="Gecersiz")
				{
					BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
					FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı");
				}

				if (mesaj=="Barkod bulunamadı")
				{
					BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
					FENLATIA.lib.LTM_mesaj("Barkod Bulunamadı ("+btext.Text+")");
				}

				if (mesaj=="Bazı Barkod Bulunamadı")
				{
					BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
					FENLATIA.lib.LTM_mesaj("Bazı Barkodlar Bulunamadı ("+btext.Text+")");
				}


				btext.Text="";
				btext.Focus();
		}

		/// <summary>
		/// Shows the "*" button only while the box holds a positive whole number of one to three
		/// characters: "12" shows it, "0" and "1000" do not. The submit button shows whenever the
		/// box is not empty.
		/// </summary>
		private void btext_TextChanged(object sender, System.EventArgs e)
		{
			int c;
			if (((btext.Text!="") && (btext.Text.Length<4)))
			{
				try
				{
					c=Convert.ToInt32(btext.Text);
				}
				catch(Exception)
				{
					c=0;
				}
				if (c>0)
					btncarpi.Visible=true;
				else
					btncarpi.Visible=false;

			}
			else
			{
				btncarpi.Visible=false;
			}


			if (btext.Text!="")
				btnbarkod.Visible=true;
			else
				btnbarkod.Visible=false;

		}

		/// <summary>
		/// Releasing Ctrl replaces the box with clipboard text, or empties it if the clipboard
		/// holds no text. Releasing V refocuses the box.
		/// </summary>
		private void btext_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.V)
			{
				if (!btext.Focused)
				btext.Focus();
			}

			if (e.KeyCode==Keys.ControlKey)
			{
				string s;

				System.Windows.Forms.IDataObject r;
					r=Clipboard.GetDataObject();
				if (r==null || !r.GetDataPresent(System.Windows.Forms.DataFormats.Text))
				{
					s="";
				}
				else
				{
					s=r.GetData(System.Windows.Forms.DataFormats.Text).ToString();
				}
				btext.Text=s;
				btext.Focus();
			}
		}

		private void aracyuklefrm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.V)
			{
				if (!btext.Focused)
				btext.Focus();
			}		
		}

        private void alttoplamlist_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the unit breakdown over the grid, rebuilding it and matching the grid's height
        /// before it is shown.
        /// </summary>
        private void alttoplambtn_Click(object sender, EventArgs e)
        {
            if (!alttoplampanel.Visible)
            {
                alttoplamlisteduzenle();
                alttoplampanel.Height = dataGrid1.Height;
                alttoplampanel.Visible = true;
            }
            else
                alttoplampanel.Visible = false;

        }

		private void barkod_timer_Tick(object sender, EventArgs e)
		{

		}

        /// <summary>
        /// Polls the reader and pauses the timer while a non-empty read is handled. Reads of three
        /// characters or fewer are ignored. If the box has more than one character and ends with
        /// "*" (such as "3*"), the code is appended to form "3*CODE"; otherwise the code replaces
        /// the box. The result is then submitted like the button.
        /// </summary>
        private void barkod_timer_Tick_1(object sender, EventArgs e)
        {
            // Device type 0 means there is no reader to poll.
            if (mainfrm.BARKODKAPATMACIHAZTIPI == 0)
                return;

            string s=BELVIVAN.lib.Ver_BarkodStr();

            if (s != "")
            {
                barkod_timer.Enabled = false;
                if (s.Length > 3)
                {
                    if (btext.Text.Length > 1)
                        if (btext.Text.Substring(btext.Text.Length - 1, 1) == "*")
                            btext.Text = btext.Text + s;
                        else
                            btext.Text = s;
                    else
                        btext.Text = s;
                    btnbarkod_Click_1(0, EventArgs.Empty);
                }
                barkod_timer.Enabled = true;
            }
        }

		/// <summary>
		/// Leaving the box closes the reader and stops polling; GotFocus reopens both, so reader
		/// input arrives only while the box has focus.
		/// </summary>
		private void btext_LostFocus(object sender, EventArgs e)
		{
			if (mainfrm.BARKODKAPATMACIHAZTIPI>0)
			{
				BELVIVAN.lib.Kapat_Barkod();
				barkod_timer.Enabled=false;
			}
        }

		private void btext_GotFocus(object sender, EventArgs e)
		{
            if (mainfrm.BARKODKAPATMACIHAZTIPI > 0)
            {
                BELVIVAN.lib.Ac_Barkod();
                barkod_timer.Enabled = true;
            }
        }
	}
}
