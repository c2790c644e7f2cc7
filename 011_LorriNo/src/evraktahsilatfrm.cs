/*
 * Modal form that records a payment against one outstanding row of the ceksenet table for the
 * current account (Mainfrm.m.chid), or shows an existing such payment so it can be deleted.
 * Callers use yenitahsilat for a new entry or eskitahsilat(id) for a stored islem row. Each fills
 * ceksenettable and ceksenetcombo, sets shared Mainfrm.m evrak fields, blocks in ShowDialog, then
 * disposes the form and returns ModalSonuc. Saving inserts an islem row and lowers TUTARKALAN on
 * the matching ceksenet row. Deleting reverses both, or, online with a non-zero status, only marks
 * the islem row for server approval.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

using FENLATIA;
using CYREVAN;

namespace LorriNo
{
	public class evraktahsilatfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button silbuton;
		private System.Windows.Forms.Button kaydetbuton;
		private System.Windows.Forms.Button iptalbuton;
		private System.Windows.Forms.TextBox ff;
		private System.Windows.Forms.Button buttonc;
		private System.Windows.Forms.Button buttonn;
		private System.Windows.Forms.Button button0;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox2;
		public System.Windows.Forms.PictureBox arkaplan;
		private System.Windows.Forms.Label chunvanlabel;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox ceksenetcombo;
		private System.Windows.Forms.ComboBox poscombo;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button button42;
		private System.Windows.Forms.Label bottomtext2;
		private System.Windows.Forms.Label bottomtext1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// When true, the next keypad press replaces the amount in ff instead of appending to it;
		/// set true on open and cleared by the first digit or separator press.
		/// </summary>
		public bool yenifiyat;
    
		/// <summary>
		/// Value handed back to the caller after ShowDialog returns: "Kaydedildi" after a save,
		/// "Silindi" after a delete, empty on cancel.
		/// </summary>
		public string ModalSonuc;
		public int tahsilatid;
		public bool tahsilatyeni;
		/// <summary>
		/// TUTAR of the loaded existing islem row, 0 for a new entry; added back to TUTARKALAN for
		/// display and on delete.
		/// </summary>
		double eskitutar;
		/// <summary>
		/// SENETID or CEKID of the loaded record; which of the two is decided by
		/// eskiceksenetevraktip.
		/// </summary>
		public int ceksenetid;
		public int eskiceksenetevraktip; // 0 SENET, 1 ÇEK
		/// <summary>
		/// Rows behind ceksenetcombo; in the new-entry list, combo item i (i &gt; 0) is row i-1
		/// because item 0 is a placeholder.
		/// </summary>
		DataTable ceksenettable;

		public evraktahsilatfrm()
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
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.button11 = new System.Windows.Forms.Button();
      this.silbuton = new System.Windows.Forms.Button();
      this.kaydetbuton = new System.Windows.Forms.Button();
      this.iptalbuton = new System.Windows.Forms.Button();
      this.ff = new System.Windows.Forms.TextBox();
      this.buttonc = new System.Windows.Forms.Button();
      this.buttonn = new System.Windows.Forms.Button();
      this.button0 = new System.Windows.Forms.Button();
      this.button9 = new System.Windows.Forms.Button();
      this.button8 = new System.Windows.Forms.Button();
      this.button7 = new System.Windows.Forms.Button();
      this.button6 = new System.Windows.Forms.Button();
      this.button5 = new System.Windows.Forms.Button();
      this.button4 = new System.Windows.Forms.Button();
      this.button3 = new System.Windows.Forms.Button();
      this.button2 = new System.Windows.Forms.Button();
      this.button1 = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.textBox2 = new System.Windows.Forms.TextBox();
      this.arkaplan = new System.Windows.Forms.PictureBox();
      this.chunvanlabel = new System.Windows.Forms.Label();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.ceksenetcombo = new System.Windows.Forms.ComboBox();
      this.poscombo = new System.Windows.Forms.ComboBox();
      this.label10 = new System.Windows.Forms.Label();
      this.button42 = new System.Windows.Forms.Button();
      this.bottomtext2 = new System.Windows.Forms.Label();
      this.bottomtext1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // button11
      // 
      this.button11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
      this.button11.Location = new System.Drawing.Point(211, 99);
      this.button11.Name = "button11";
      this.button11.Size = new System.Drawing.Size(24, 22);
      this.button11.TabIndex = 24;
      this.button11.Text = "...";
      this.button11.Click += new System.EventHandler(this.button11_Click_1);
      // 
      // silbuton
      // 
      this.silbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.silbuton.Location = new System.Drawing.Point(4, 256);
      this.silbuton.Name = "silbuton";
      this.silbuton.Size = new System.Drawing.Size(40, 28);
      this.silbuton.TabIndex = 25;
      this.silbuton.Text = "Sil";
      this.silbuton.Click += new System.EventHandler(this.silbuton_Click);
      // 
      // kaydetbuton
      // 
      this.kaydetbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.kaydetbuton.Location = new System.Drawing.Point(80, 256);
      this.kaydetbuton.Name = "kaydetbuton";
      this.kaydetbuton.Size = new System.Drawing.Size(76, 28);
      this.kaydetbuton.TabIndex = 26;
      this.kaydetbuton.Text = "Kaydet";
      this.kaydetbuton.Click += new System.EventHandler(this.kaydetbuton_Click);
      // 
      // iptalbuton
      // 
      this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.iptalbuton.Location = new System.Drawing.Point(159, 256);
      this.iptalbuton.Name = "iptalbuton";
      this.iptalbuton.Size = new System.Drawing.Size(76, 28);
      this.iptalbuton.TabIndex = 27;
      this.iptalbuton.Text = "İptal";
      this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
      // 
      // ff
      // 
      this.ff.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.ff.Location = new System.Drawing.Point(4, 173);
      this.ff.Name = "ff";
      this.ff.ReadOnly = true;
      this.ff.Size = new System.Drawing.Size(104, 28);
      this.ff.TabIndex = 28;
      this.ff.Text = "0";
      this.ff.WordWrap = false;
      // 
      // buttonc
      // 
      this.buttonc.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.buttonc.Location = new System.Drawing.Point(195, 224);
      this.buttonc.Name = "buttonc";
      this.buttonc.Size = new System.Drawing.Size(40, 25);
      this.buttonc.TabIndex = 29;
      this.buttonc.Text = "C";
      this.buttonc.Click += new System.EventHandler(this.buttonc_Click_1);
      // 
      // buttonn
      // 
      this.buttonn.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.buttonn.Location = new System.Drawing.Point(155, 224);
      this.buttonn.Name = "buttonn";
      this.buttonn.Size = new System.Drawing.Size(40, 25);
      this.buttonn.TabIndex = 30;
      this.buttonn.Text = ".";
      this.buttonn.Click += new System.EventHandler(this.buttonn_Click_1);
      // 
      // button0
      // 
      this.button0.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button0.Location = new System.Drawing.Point(115, 224);
      this.button0.Name = "button0";
      this.button0.Size = new System.Drawing.Size(40, 25);
      this.button0.TabIndex = 31;
      this.button0.Text = "0";
      this.button0.Click += new System.EventHandler(this.button0_Click_1);
      // 
      // button9
      // 
      this.button9.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button9.Location = new System.Drawing.Point(195, 199);
      this.button9.Name = "button9";
      this.button9.Size = new System.Drawing.Size(40, 25);
      this.button9.TabIndex = 32;
      this.button9.Text = "9";
      this.button9.Click += new System.EventHandler(this.button9_Click_1);
      // 
      // button8
      // 
      this.button8.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button8.Location = new System.Drawing.Point(155, 199);
      this.button8.Name = "button8";
      this.button8.Size = new System.Drawing.Size(40, 25);
      this.button8.TabIndex = 33;
      this.button8.Text = "8";
      this.button8.Click += new System.EventHandler(this.button8_Click_1);
      // 
      // button7
      // 
      this.button7.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button7.Location = new System.Drawing.Point(115, 199);
      this.button7.Name = "button7";
      this.button7.Size = new System.Drawing.Size(40, 25);
      this.button7.TabIndex = 34;
      this.button7.Text = "7";
      this.button7.Click += new System.EventHandler(this.button7_Click_1);
      // 
      // button6
      // 
      this.button6.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button6.Location = new System.Drawing.Point(195, 174);
      this.button6.Name = "button6";
      this.button6.Size = new System.Drawing.Size(40, 25);
      this.button6.TabIndex = 35;
      this.button6.Text = "6";
      this.button6.Click += new System.EventHandler(this.button6_Click_1);
      // 
      // button5
      // 
      this.button5.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button5.Location = new System.Drawing.Point(155, 174);
      this.button5.Name = "button5";
      this.button5.Size = new System.Drawing.Size(40, 25);
      this.button5.TabIndex = 36;
      this.button5.Text = "5";
      this.button5.Click += new System.EventHandler(this.button5_Click_1);
      // 
      // button4
      // 
      this.button4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button4.Location = new System.Drawing.Point(115, 174);
      this.button4.Name = "button4";
      this.button4.Size = new System.Drawing.Size(40, 25);
      this.button4.TabIndex = 37;
      this.button4.Text = "4";
      this.button4.Click += new System.EventHandler(this.button4_Click_1);
      // 
      // button3
      // 
      this.button3.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button3.Location = new System.Drawing.Point(195, 149);
      this.button3.Name = "button3";
      this.button3.Size = new System.Drawing.Size(40, 25);
      this.button3.TabIndex = 38;
      this.button3.Text = "3";
      this.button3.Click += new System.EventHandler(this.button3_Click_1);
      // 
      // button2
      // 
      this.button2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button2.Location = new System.Drawing.Point(155, 149);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(40, 25);
      this.button2.TabIndex = 39;
      this.button2.Text = "2";
      this.button2.Click += new System.EventHandler(this.button2_Click_1);
      // 
      // button1
      // 
      this.button1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.button1.Location = new System.Drawing.Point(115, 149);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(40, 25);
      this.button1.TabIndex = 40;
      this.button1.Text = "1";
      this.button1.Click += new System.EventHandler(this.button1_Click_1);
      // 
      // label4
      // 
      this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
      this.label4.Location = new System.Drawing.Point(2, 149);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(60, 20);
      this.label4.Text = "Tutar";
      this.label4.Visible = false;
      // 
      // label3
      // 
      this.label3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.label3.Location = new System.Drawing.Point(4, 101);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(68, 20);
      this.label3.Text = "Açıklama";
      this.label3.Visible = false;
      // 
      // textBox2
      // 
      this.textBox2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.textBox2.Location = new System.Drawing.Point(72, 99);
      this.textBox2.Name = "textBox2";
      this.textBox2.Size = new System.Drawing.Size(140, 21);
      this.textBox2.TabIndex = 43;
      // 
      // arkaplan
      // 
      this.arkaplan.Location = new System.Drawing.Point(0, 0);
      this.arkaplan.Name = "arkaplan";
      this.arkaplan.Size = new System.Drawing.Size(239, 324);
      this.arkaplan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.arkaplan.Paint += arkaplan_Paint;
      // 
      // chunvanlabel
      // 
      this.chunvanlabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
      this.chunvanlabel.Location = new System.Drawing.Point(3, 4);
      this.chunvanlabel.Name = "chunvanlabel";
      this.chunvanlabel.Size = new System.Drawing.Size(232, 32);
      this.chunvanlabel.Text = "Örnek Firma";
      this.chunvanlabel.Visible = false;
      // 
      // comboBox1
      // 
      this.comboBox1.DisplayMember = "0";
      this.comboBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.comboBox1.Items.Add("Nakit");
      this.comboBox1.Items.Add("Pos");
      this.comboBox1.Location = new System.Drawing.Point(72, 72);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(163, 25);
      this.comboBox1.TabIndex = 53;
      this.comboBox1.ValueMember = "0";
      this.comboBox1.SelectedIndexChanged += this.comboBox1_SelectedIndexChanged_1;
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.label2.Location = new System.Drawing.Point(2, 75);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(72, 20);
      this.label2.Text = "Tahsilat";
      this.label2.Visible = false;
      // 
      // ceksenetcombo
      // 
      this.ceksenetcombo.DisplayMember = "0";
      this.ceksenetcombo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
      this.ceksenetcombo.Location = new System.Drawing.Point(4, 47);
      this.ceksenetcombo.Name = "ceksenetcombo";
      this.ceksenetcombo.Size = new System.Drawing.Size(231, 22);
      this.ceksenetcombo.TabIndex = 60;
      this.ceksenetcombo.ValueMember = "0";
      this.ceksenetcombo.SelectedIndexChanged += this.ceksenetcombo_SelectedIndexChanged;
      // 
      // poscombo
      // 
      this.poscombo.DisplayMember = "0";
      this.poscombo.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.poscombo.Items.Add("Akbank");
      this.poscombo.Items.Add("Yapı Kredi");
      this.poscombo.Items.Add("Garanti");
      this.poscombo.Location = new System.Drawing.Point(72, 122);
      this.poscombo.Name = "poscombo";
      this.poscombo.Size = new System.Drawing.Size(163, 19);
      this.poscombo.TabIndex = 68;
      this.poscombo.ValueMember = "0";
      this.poscombo.Visible = false;
      // 
      // label10
      // 
      this.label10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.label10.Location = new System.Drawing.Point(3, 124);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(93, 18);
      this.label10.Text = "Pos";
      this.label10.Visible = false;
      // 
      // button42
      // 
      this.button42.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.button42.Location = new System.Drawing.Point(4, 291);
      this.button42.Name = "button42";
      this.button42.Size = new System.Drawing.Size(32, 21);
      this.button42.TabIndex = 72;
      this.button42.Text = "+-x/";
      this.button42.Click += new System.EventHandler(this.button42_Click);
      // 
      // bottomtext2
      // 
      this.bottomtext2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.bottomtext2.Location = new System.Drawing.Point(40, 300);
      this.bottomtext2.Name = "bottomtext2";
      this.bottomtext2.Size = new System.Drawing.Size(181, 16);
      this.bottomtext2.Text = "Cari Bakiyesi 300 TL";
      this.bottomtext2.Visible = false;
      // 
      // bottomtext1
      // 
      this.bottomtext1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.bottomtext1.Location = new System.Drawing.Point(40, 289);
      this.bottomtext1.Name = "bottomtext1";
      this.bottomtext1.Size = new System.Drawing.Size(181, 25);
      this.bottomtext1.Text = "Cari Risk Limiti 50 TL";
      this.bottomtext1.Visible = false;
      // 
      // evraktahsilatfrm
      // 
      this.AutoScaleDimensions = Mainfrm.EKRANAUTOSCALEMODE;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(640, 480);
      this.ControlBox = false;
      this.Controls.Add(this.button42);
      this.Controls.Add(this.bottomtext2);
      this.Controls.Add(this.bottomtext1);
      this.Controls.Add(this.poscombo);
      this.Controls.Add(this.label10);
      this.Controls.Add(this.ceksenetcombo);
      this.Controls.Add(this.comboBox1);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.chunvanlabel);
      this.Controls.Add(this.button11);
      this.Controls.Add(this.silbuton);
      this.Controls.Add(this.kaydetbuton);
      this.Controls.Add(this.iptalbuton);
      this.Controls.Add(this.ff);
      this.Controls.Add(this.buttonc);
      this.Controls.Add(this.buttonn);
      this.Controls.Add(this.button0);
      this.Controls.Add(this.button9);
      this.Controls.Add(this.button8);
      this.Controls.Add(this.button7);
      this.Controls.Add(this.button6);
      this.Controls.Add(this.button5);
      this.Controls.Add(this.button4);
      this.Controls.Add(this.button3);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.textBox2);
      this.Controls.Add(this.arkaplan);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "evraktahsilatfrm";
      this.Text = "Evrak Tahsilat";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += evraktahsilatfrm_Load;
      this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enables or disables all twelve keypad buttons (digits, separator and clear) together;
		/// when disabled, the amount in ff cannot be typed.
		/// </summary>
		public void sayibutonenableayar(bool goster)
		{
			if (goster==false)
			{
				button1.Enabled=false;
				button2.Enabled=false;
				button3.Enabled=false;
				button4.Enabled=false;
				button5.Enabled=false;
				button6.Enabled=false;
				button7.Enabled=false;
				button8.Enabled=false;
				button9.Enabled=false;
				button0.Enabled=false;
				buttonc.Enabled=false;
				buttonn.Enabled=false;
			}
			else
			{
				button1.Enabled=true;
				button2.Enabled=true;
				button3.Enabled=true;
				button4.Enabled=true;
				button5.Enabled=true;
				button6.Enabled=true;
				button7.Enabled=true;
				button8.Enabled=true;
				button9.Enabled=true;
				button0.Enabled=true;
				buttonc.Enabled=true;
				buttonn.Enabled=true;
			}
		}
		
		/// <summary>
		/// Loads only the ceksenet row referenced by the existing record, filtered on SENETID or
		/// CEKID by eskiceksenetevraktip. TUTARKALAN is shown with eskitutar added back, e.g. 40
		/// left plus a 60 payment shows T:100. Rows[0] must exist.
		/// </summary>
		private void evragicomboboxadoldur(int id)
		{
			string strsql;
			SqlCeDataAdapter da;
		
			strsql="SELECT ID,TIP,CEKID,SENETID,CEKSENETNO,VADETARIH,TUTARKALAN+" + Mainfrm.ConvertToDoubleString(eskitutar,2) + " as TUTARKALAN";
			strsql+=" from ceksenet";
			if (eskiceksenetevraktip==0)
				strsql+=" where SENETID="+ceksenetid.ToString();
			if (eskiceksenetevraktip==1)
				strsql+=" where CEKID="+ceksenetid.ToString();
			// No placeholder item is added here, so the single document is item 0; selecting it
			// fires the selection handler, which leaves the keypad disabled at index 0.
			strsql+=" ORDER BY VADETARIH,TIP";
			da = new SqlCeDataAdapter(strsql,Mainfrm.m.conn);
			ceksenettable=new DataTable();
			da.Fill(ceksenettable);
						
			string y;
			
			y="";
			if (Convert.ToInt32(ceksenettable.Rows[0]["TIP"])==1)
				y="Senet ";
			if (Convert.ToInt32(ceksenettable.Rows[0]["TIP"])==2)
				y="Çek ";
			y+="(" + ceksenettable.Rows[0]["CEKSENETNO"].ToString() + ") ";
			y+="V:" + String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(ceksenettable.Rows[0]["VADETARIH"]));
			y+=" T:" + ceksenettable.Rows[0]["TUTARKALAN"].ToString();
				
			this.ceksenetcombo.Items.Add(y);

			sayibutonenableayar(false);

			this.ceksenetcombo.SelectedIndex=0;		
		}
		
		/// <summary>
		/// Lists every ceksenet row of the current account with TUTARKALAN above 0, ordered by due
		/// date and then TIP, behind an "&lt;Evrak Seçin&gt;" placeholder at item 0.
		/// </summary>
		private void evrakdatatabledoldur()
		{
			string strsql;
			SqlCeDataAdapter da;

			strsql="SELECT ID,TIP,CEKID,SENETID,CEKSENETNO,VADETARIH,TUTARKALAN from ceksenet";
			strsql+=" where CHID="+Mainfrm.m.chid.ToString();
			strsql+=" and TUTARKALAN>0";
			strsql+=" ORDER BY VADETARIH,TIP";
			da = new SqlCeDataAdapter(strsql,Mainfrm.m.conn);
			this.ceksenettable=new DataTable();
			da.Fill(ceksenettable);
			
			this.ceksenetcombo.Items.Clear();
			this.ceksenetcombo.Items.Add("<Evrak Seçin>");
						
			string y="";
			for (int i=0;i<this.ceksenettable.Rows.Count;i++)
			{
				if (Convert.ToInt32(ceksenettable.Rows[i]["TIP"])==1)
					y="Senet ";
				if (Convert.ToInt32(ceksenettable.Rows[i]["TIP"])==2)
					y="Çek ";
				y+="(" + ceksenettable.Rows[i]["CEKSENETNO"].ToString() + ") ";
				// Item text is type label, document number in parentheses, V: due date as
				// dd.MM.yyyy and T: remaining amount.
				y+="V:" + String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(ceksenettable.Rows[i]["VADETARIH"]));
				y+=" T:" + ceksenettable.Rows[i]["TUTARKALAN"].ToString();
				
				this.ceksenetcombo.Items.Add(y);
			}
			// Selecting the placeholder runs comboseciliyirakamlarayansit, which disables the
			// keypad until a real document is chosen.
			this.ceksenetcombo.SelectedIndex=0;		
		}

		/// <summary>
		/// The labels are hidden and arkaplan covers the form, so their text appears only by being
		/// drawn onto the picture box in its own bounds and font.
		/// </summary>
		private void labelciz(PaintEventArgs e, Label l)
		{
			e.Graphics.DrawString(l.Text, l.Font, new SolidBrush(l.ForeColor), l.Bounds);
		}
	
		protected void arkaplan_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			labelciz(e, label2);
			labelciz(e, label3);
			labelciz(e, label4);
			labelciz(e, chunvanlabel);
			labelciz(e, bottomtext1);
			labelciz(e, bottomtext2);

			
			// label10 is drawn only under the same condition that makes poscombo visible: POS mode
			// 1 or 2 with the second payment type selected.
			if (Mainfrm.POSCALISMASEKLI==1 || Mainfrm.POSCALISMASEKLI==2)
			{
				if (comboBox1.SelectedIndex==1)
				{
					labelciz(e, label10);
				}
			}
		}


		/// <summary>
		/// Builds the footer text from Mainfrm.m balances. With bakiye -250, cekbakiye 100 and
		/// senetbakiye 0 the result is "Bak:250(A), Çek:100"; with both document balances 0 it is
		/// "Hesap Bakiyesi : " plus bakiyelabel text plus " TL".
		/// </summary>
		private void bottomtextyaz()
		{
			string bottomtext;
		    
			if (Mainfrm.m.cekbakiye==0 && Mainfrm.m.senetbakiye==0)
				bottomtext=("Hesap Bakiyesi : " + Mainfrm.m.bakiyelabel.Text);
			else
			{
				if (Mainfrm.m.bakiye>=0)
					bottomtext=("Bak:" + Mainfrm.m.bakiye.ToString());
				else
					bottomtext=("Bak:" + (Mainfrm.m.bakiye*Convert.ToDouble(-1)).ToString() + "(A)");
			}

			if (Mainfrm.m.cekbakiye>0)
				bottomtext+=", Çek:" + Mainfrm.m.cekbakiye.ToString();
			if (Mainfrm.m.senetbakiye>0)
				bottomtext+=", Senet:" + Mainfrm.m.senetbakiye.ToString();
			
			if (Mainfrm.m.cekbakiye==0 && Mainfrm.m.senetbakiye==0)
				bottomtext+=(" TL");
			
			bottomtext1.Text = bottomtext;

			// Limits are appended only when non-zero, e.g. 500 and 200 give "Kredi Limiti :500 TL
			// Risk Limiti :200 TL".
			if (Mainfrm.m.kredilimit!=0)
				bottomtext2.Text=("Kredi Limiti :" + Mainfrm.m.kredilimit.ToString() + " TL");
			else
				bottomtext2.Text="";
			if (Mainfrm.m.risklimit!=0)
			{
				if (bottomtext2.Text!="")
					bottomtext2.Text=bottomtext2.Text + " ";
				bottomtext2.Text=bottomtext2.Text + "Risk Limiti :" + Mainfrm.m.risklimit.ToString() + " TL";
			}
		}


		/// <summary>
		/// Entry point for a new payment. The shared evrak date, time, code, description and POS
		/// fields are reset before showing, because kaydetbuton_Click reads them when it builds the
		/// insert.
		/// </summary>
		public string yenitahsilat()
		{
			bottomtextyaz();
			evrakdatatabledoldur();

			
			
			Mainfrm.m.evraktarih=DateTime.Today;
			Mainfrm.m.evraksaat=DateTime.Now;
			Mainfrm.m.evrakharozelkod="";
			Mainfrm.m.evrakaciklama="";
			Mainfrm.m.evrakposid=0;
			poscombodoldursec(Mainfrm.m.evrakposid);
			Mainfrm.m.Online_AcikEvrakDurumu=0; //sıfır aktarıldı demektir.
			
			ModalSonuc="";
			tahsilatyeni=true;
			tahsilatid=0;
			this.yenifiyat=true;
			eskitutar=0;

			chunvanlabel.Text=Mainfrm.m.chunvan;
						
			// Setting index 0 fires comboBox1_SelectedIndexChanged_1, which hides the POS combo.
			comboBox1.SelectedIndex=0;

			textBox2.Text="";
			ff.Text="0";

			silbuton.Visible=false;

			arkaplan.Image=Mainfrm.m.arkaplan.Image;

			// Blocks until a button handler calls Close; the form is then disposed, so an instance
			// serves one call only.
			this.ShowDialog();

			this.Dispose();
			return ModalSonuc;	
		}

		/// <summary>
		/// Entry point for viewing a stored payment; the islem row with this ID must exist, as
		/// Rows[0] is read without a check.
		/// </summary>
		public string eskitahsilat(int id)
		{
			bottomtextyaz();
			
			Mainfrm.m.evraktarih=DateTime.Today;
			
			SqlCeCommand command = Mainfrm.m.conn.CreateCommand();
			command.CommandText= "SELECT * from islem where ID=" + id.ToString();
			
			SqlCeDataAdapter da = new SqlCeDataAdapter(command);
            DataSet ds = new DataSet();
            da.Fill(ds);
			eskitutar=Convert.ToDouble(ds.Tables[0].Rows[0]["TUTAR"]);
			
			ModalSonuc="";
			tahsilatyeni=false;
			tahsilatid=id;
			this.yenifiyat=true;
			
			// Online, DURUM is copied into Online_AcikEvrakDurumu (0 if it cannot be converted);
			// silbuton_Click later branches on this value.
			if (Mainfrm.ONLINE==true)
			{
				try 
				{
					Mainfrm.m.Online_AcikEvrakDurumu=Convert.ToInt32(ds.Tables[0].Rows[0]["DURUM"]);
				}
				catch 
				{
					Mainfrm.m.Online_AcikEvrakDurumu=0;
				}
				
				if (Mainfrm.m.Online_AcikEvrakDurumu>0)
				{
					comboBox1.Enabled=false;
				}
			}
			
			chunvanlabel.Text=Mainfrm.m.chunvan;

			// ISLEMTIPI codes match those written on save: 14 and 15 are payment type 0 with
			// SENETID and CEKID, 16 and 17 are payment type 1 (Pos) with SENETID and CEKID.
			if (Convert.ToInt32(ds.Tables[0].Rows[0]["ISLEMTIPI"])==14)
			{
				comboBox1.SelectedIndex=0;
				eskiceksenetevraktip=0;
				ceksenetid=Convert.ToInt32(ds.Tables[0].Rows[0]["SENETID"]);
			}
			if (Convert.ToInt32(ds.Tables[0].Rows[0]["ISLEMTIPI"])==15)
			{
				comboBox1.SelectedIndex=0;
				eskiceksenetevraktip=1;
				ceksenetid=Convert.ToInt32(ds.Tables[0].Rows[0]["CEKID"]);
			}
			if (Convert.ToInt32(ds.Tables[0].Rows[0]["ISLEMTIPI"])==16)
			{
				comboBox1.SelectedIndex=1;
				eskiceksenetevraktip=0;
				ceksenetid=Convert.ToInt32(ds.Tables[0].Rows[0]["SENETID"]);
			}
			if (Convert.ToInt32(ds.Tables[0].Rows[0]["ISLEMTIPI"])==17)
			{
				comboBox1.SelectedIndex=1;
				eskiceksenetevraktip=1;
				ceksenetid=Convert.ToInt32(ds.Tables[0].Rows[0]["CEKID"]);
			}
			
			// Must run after eskitutar, eskiceksenetevraktip and ceksenetid are set, since its
			// query is built from them.
			evragicomboboxadoldur(ceksenetid);
			

			textBox2.Text=ds.Tables[0].Rows[0]["ACIKLAMA"].ToString();
			Mainfrm.m.evraktarih=Convert.ToDateTime(ds.Tables[0].Rows[0]["TARIH"]);
			Mainfrm.m.evraksaat=Convert.ToDateTime(ds.Tables[0].Rows[0]["SAAT"]);
			Mainfrm.m.evrakharozelkod=ds.Tables[0].Rows[0]["HAROZELKOD"].ToString();
			Mainfrm.m.evrakaciklama=ds.Tables[0].Rows[0]["ACIKLAMA"].ToString();
			Mainfrm.m.evrakposid=Convert.ToInt32(ds.Tables[0].Rows[0]["POSID"]);
			poscombodoldursec(Mainfrm.m.evrakposid);
			ff.Text=eskitutar.ToString();
			
			silbuton.Visible=true;
			
			arkaplan.Image=Mainfrm.m.arkaplan.Image;

			// Every editing control and the save button are disabled, so an existing payment can
			// only be viewed, deleted or left.
			ceksenetcombo.Enabled=false;
			comboBox1.Enabled=false; 
			textBox2.Enabled=false;
			ff.Enabled=false;
			button11.Enabled=false;

			sayibutonenableayar(false);
			kaydetbuton.Enabled=false;
			
			FENLATIA.lib.LTM_bekleme_kapat();
			
			this.ShowDialog();
			
			this.Dispose();
					
			return ModalSonuc;	
		}
		

		#region buttonclick
		private void button11_Click_1(object sender, System.EventArgs e)
		{
			FENLATIA.lib.LTM_klavye(textBox2);
		}

		private void button1_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="1";
				else ff.Text=ff.Text + "1";
			}
			else
			{
				ff.Text="1";
				yenifiyat=false;
			}
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}

		private void button2_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="2";
				else ff.Text=ff.Text + "2";
			}
			else
			{
				ff.Text="2";
				yenifiyat=false;
			}
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}
		private void button3_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="3";
				else ff.Text=ff.Text + "3";
			}
			else
			{
				ff.Text="3";
				yenifiyat=false;
			}
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}

		private void button4_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="4";
				else ff.Text=ff.Text + "4";
			}
			else
			{
				ff.Text="4";
				yenifiyat=false;
			}
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}
		
		private void button5_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="5";
				else ff.Text=ff.Text + "5";
			}
			else
			{
				ff.Text="5";
				yenifiyat=false;
			}
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}

		private void button6_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="6";
				else ff.Text=ff.Text + "6";
			}
			else
			{
				ff.Text="6";
				yenifiyat=false;
			}
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}
		
		private void button7_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="7";
				else ff.Text=ff.Text + "7";
			}
			else
			{
				ff.Text="7";
				yenifiyat=false;
			}
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}

		private void button8_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="8";
				else ff.Text=ff.Text + "8";
			}
			else
			{
				ff.Text="8";
				yenifiyat=false;
			}
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}
		
		private void button9_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="9";
				else ff.Text=ff.Text + "9";
			}
			else
			{
				ff.Text="9";
				yenifiyat=false;
			}
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}
		
		private void button0_Click_1(object sender, System.EventArgs e)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text="0";
				else ff.Text=ff.Text + "0";
			}
			else
			{
				ff.Text="0";
				yenifiyat=false;
			}
		}
		
		/// <summary>
		/// A second separator is ignored once one is present after the first character; with
		/// yenifiyat set the text becomes "0" plus the separator.
		/// </summary>
		private void buttonn_Click_1(object sender, System.EventArgs e)
		{
			if (ff.Text.IndexOf(Mainfrm.NOKTAAYRACSTR) >0) return;
			if (yenifiyat==false)
			{
				if (int.Parse(ff.Text)==0) ff.Text="0" + Mainfrm.NOKTAAYRACSTR;
				else ff.Text=ff.Text + Mainfrm.NOKTAAYRACSTR;
			}
			else
			{
				ff.Text="0" + Mainfrm.NOKTAAYRACSTR;
				yenifiyat=false;
			}
		}

		/// <summary>
		/// Resets the amount to "0" without touching yenifiyat, so later digits append to the zero
		/// and replace it.
		/// </summary>
		private void buttonc_Click_1(object sender, System.EventArgs e)
		{
			ff.Text="0";
			ff.Text=Convert.ToDouble(ff.Text).ToString();
		}
	
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		#endregion

		/// <summary>
		/// Sets the keypad and amount for the selected document. Index 0 disables the keypad. A TIP
		/// 1 row enables the keypad and clears ff to 0 for a partial amount; any other TIP disables
		/// it and fixes ff to the full remaining amount, e.g. a TIP 2 row with 150 left shows 150.
		/// </summary>
		private void comboseciliyirakamlarayansit()
		{
			double evraktutar=0;
			
			if (ceksenetcombo.SelectedIndex==0)
			{
				sayibutonenableayar(false);
			}
			else
			{
		        
				bool odemelisimi=false;
				try 
				{
					odemelisimi=Convert.ToInt32(ceksenettable.Rows[ceksenetcombo.SelectedIndex-1]["TIP"])==1;
					evraktutar=Convert.ToDouble(ceksenettable.Rows[ceksenetcombo.SelectedIndex-1]["TUTARKALAN"]);
				}
				catch 
				{
					odemelisimi=false;
				}
				

				sayibutonenableayar(odemelisimi);

				if (odemelisimi==false)
				{
					ff.Text=evraktutar.ToString();
				}
				else
				{
					ff.Text="0";
				}
				
				
			}


		}
		
		private void evraktahsilatfrm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.Default;
			Cursor.Hide();
			if (Mainfrm.PPC) { this.Visible=false;this.Visible=true; }
		}

		#region butonevents
		
		
		private void iptalbuton_Click(object sender, System.EventArgs e)
		{
			ModalSonuc="";
			this.Close();
		}
		
		private void ceksenetcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comboseciliyirakamlarayansit();		
		}
		
		/// <summary>
		/// Checks run in order: a document must be selected, the amount must be non-zero, and it
		/// may not exceed the remaining amount; e.g. 100 against 80 left resets ff to 80 and
		/// aborts.
		/// </summary>
		private void kaydetbuton_Click(object sender, System.EventArgs e)
		{
			if (ceksenetcombo.SelectedIndex==0)
			{
				FENLATIA.lib.LTM_mesaj("Evrak Seçmelisiniz");
				return;
			}
	
			if (Convert.ToDouble(ff.Text)==0)
			{
				FENLATIA.lib.LTM_mesaj("Tutar Kayıt İçin Geçersiz");
				return;
			}
			
			if (secilievraktutarinigetir()<Convert.ToDouble(ff.Text))
			{
				FENLATIA.lib.LTM_mesaj("Tutar, Evrak Tutarından Fazla Olamaz");
				ff.Text=secilievraktutarinigetir().ToString();
				return;
			} 
			
			int senetid=0;
			int cekid=0;
			int posid=0;

			// In POS modes 1 and 2 a Pos payment needs a POS choice; posidler is indexed in step
			// with the posisimler names filled into poscombo.
			if (Mainfrm.POSCALISMASEKLI==1 || Mainfrm.POSCALISMASEKLI==2)
			{
				if (comboBox1.SelectedIndex==1)
				{
					if (poscombo.SelectedIndex==-1)
					{
						FENLATIA.lib.LTM_mesaj("Pos seçmeden pos tahsilatı yapamazsınız");
						return;
					}
					posid=Mainfrm.m.posidler[poscombo.SelectedIndex];
				}
			}

			// TIP 1 fills senetid and TIP 2 fills cekid; the other id stays 0 and is written as 0.
			if (secilievraktipinigetir()==1)
			{
				cekid=0;
				senetid=secilievraksenetidsinigetir();
			}
			if (secilievraktipinigetir()==2)
			{
				senetid=0;
				cekid=secilievrakcekidsinigetir();
			}
			
			string datetekin;
			string timetekin;
			string datetekin2;
			
			// Dates are written as MM.dd.yyyy and the time as HH:mm:ss string literals; VADETARIH
			// also takes evraktarih.
			datetekin=Mainfrm.m.evraktarih.ToString("MM.dd.yyyy");
			timetekin=Mainfrm.m.evraksaat.ToString("HH:mm:ss");
			datetekin2=Mainfrm.m.evraktarih.ToString("MM.dd.yyyy");

			string hareoz;
			

			hareoz="";
			// In modes 2 and 3 the user picks a code from harozelkodlari, starting from
			// evrakharozelkod; a "/" result cancels the save before anything is written.
			if (Mainfrm.HAROZELKODCALISMASEKLI==2)
				hareoz=FENLATIA.lib.LTM_teklistringsec(Mainfrm.m.harozelkodlari, "Hareket Bağlantısı Seçin", Mainfrm.m.evrakharozelkod, false);
			if (Mainfrm.HAROZELKODCALISMASEKLI==3)
				hareoz=FENLATIA.lib.LTM_teklistringsec(Mainfrm.m.harozelkodlari, "Hareket Bağlantısı Seçin", Mainfrm.m.evrakharozelkod, true);

			if (hareoz=="/") return;

			string onkontroloz;
			onkontroloz="";
			// Modes 0 and 1 take textBox2 as is; mode 2 also opens the on-screen keyboard
			// pre-filled with it, and a "-1" result keeps the textBox2 text.
			if (Mainfrm.EVRAKACIKLAMACALISMASEKLI==0)
				Mainfrm.m.evrakaciklama=textBox2.Text;
			else							
			if (Mainfrm.EVRAKACIKLAMACALISMASEKLI==1)
				Mainfrm.m.evrakaciklama=textBox2.Text;		
			else							
			if (Mainfrm.EVRAKACIKLAMACALISMASEKLI==2)
			{
				Mainfrm.m.evrakaciklama=textBox2.Text;
				onkontroloz=FENLATIA.lib.LTM_klavye("Evrak Açıklaması", Mainfrm.m.evrakaciklama);
				if (onkontroloz!="-1")
					Mainfrm.m.evrakaciklama=onkontroloz;
			}

			double evraktutari;
			evraktutari=Mainfrm.ConvertToDouble(ff.Text);
			
			string updatestring;
			updatestring="";
			// A new row gets ID = MAX(ID)+1, also stored in KaydedilenTahsilatId. Payment type 0
			// writes 14 or 15 with an (E) label, type 1 writes 16 or 17 with a (P) label, chosen
			// by TIP.
			if (tahsilatyeni)
			{
				int yt;
				yt= this.sontahsilatnogetir();
				tahsilatid=yt;
				Mainfrm.m.KaydedilenTahsilatId=yt;

				updatestring="INSERT INTO islem (ID,CHID,EVRAKNO,ISLEMTIPI,ISLEMTIPIA,TUTAR,TUTARA,";
				updatestring+="DURUM,TARIH,SAAT,ZIYARETID,VADETARIH,CEKID,SENETID,HAROZELKOD,ACIKLAMA,POSID,KAYITEVRAKID) VALUES (";
				updatestring+=yt.ToString() + ",";
				updatestring+=Mainfrm.m.chid + ",";
				updatestring+="'" + this.secilievrakevraknumarasinigetir().Replace("'", "''") + "',";
			
				if (comboBox1.SelectedIndex==0)
				{
					if (secilievraktipinigetir()==1)
						updatestring+="14,";
					if (secilievraktipinigetir()==2)
						updatestring+="15,";
						
					if (secilievraktipinigetir()==1)
						updatestring+="'Senet(E)',";
					if (secilievraktipinigetir()==2)
						updatestring+="'Çek(E)',";
				}
				if (comboBox1.SelectedIndex==1)
				{
					if (secilievraktipinigetir()==1)
						updatestring+="16,";
					if (secilievraktipinigetir()==2)
						updatestring+="17,";
						
					if (secilievraktipinigetir()==1)
						updatestring+="'Senet(P)',";
					if (secilievraktipinigetir()==2)
						updatestring+="'Çek(P)',";
				}



				// TUTAR is the parsed amount with two decimals, TUTARA the raw text from ff; DURUM
				// and KAYITEVRAKID start at 0.
				updatestring+= Mainfrm.ConvertToDoubleString(evraktutari,2) + ",";
				updatestring+="'" + ff.Text + "',";
				updatestring+="0,";
				updatestring+="'" + datetekin + "',";
				updatestring+="'" + timetekin + "',";
				updatestring+= Mainfrm.ZIYARETDEGER_AKTIFZIYARETID.ToString() + ",";
				updatestring+="'" + datetekin2 + "',";
				updatestring+= cekid.ToString() + ",";
				updatestring+= senetid.ToString() + ",";
				updatestring+="'" + hareoz.Replace("'", "''") + "',";
				updatestring+="'" + (Mainfrm.m.evrakaciklama ?? "").Replace("'", "''") + "',";
				updatestring+= posid.ToString() + ",";
				updatestring+= "0)";
				CYREVAN.lib.LTM_sqlsorgucalistir(updatestring);
				
				// Lowers the document's remaining amount by the same value, e.g. 100 left and 30
				// paid leaves 70; the row is matched by SENETID or CEKID.
				updatestring= "UPDATE ceksenet ";
				updatestring= updatestring + "SET TUTARKALAN=TUTARKALAN-" + Mainfrm.ConvertToDoubleString(evraktutari,2);
				if (secilievraktipinigetir()==1) //senet
					updatestring= updatestring + " where SENETID=" + senetid.ToString();
				if (secilievraktipinigetir()==2) //çek
					updatestring= updatestring + " where CEKID=" + cekid.ToString();
				CYREVAN.lib.LTM_sqlsorgucalistir(updatestring);
				
				// The account's note or cheque balance is reduced by the amount, then
				// BorcAlacakGoster is called.
				if (secilievraktipinigetir()==1) //senet
					Mainfrm.m.carisenetbakiyesineekle((Convert.ToDouble(-1) * Convert.ToDouble(ff.Text)));
				if (secilievraktipinigetir()==2) //çek
					Mainfrm.m.caricekbakiyesineekle((Convert.ToDouble(-1) * Convert.ToDouble(ff.Text)));

				Mainfrm.m.BorcAlacakGoster();								
				ModalSonuc="Kaydedildi";
				this.Close();

			}
			else
			{
				// For an existing record the save button is disabled by eskitahsilat; this branch
				// only sets the result and closes without writing.
				ModalSonuc="Kaydedildi";
				this.Close();
			}
			
			
		}


		/// <summary>
		/// Returns the next free islem ID, e.g. 42 when the highest is 41; on an empty table
		/// MAX(ID) gives no number, int.Parse throws and 1 is returned.
		/// </summary>
		private int sontahsilatnogetir()
		{
			string strsql;
			int bulunan;
			DataTable dt;

			strsql="Select MAX(ID) as MAXID from islem";
			dt=CYREVAN.lib.LTM_sqlsorgugetir(strsql);
			try 
			{
				bulunan=int.Parse(dt.Rows[0]["MAXID"].ToString()) + 1;
				return bulunan;
			}
			catch
			{
				return 1;
			}
		}



	
		/// <summary>
		/// Each secilievrak helper maps combo item i (i &gt; 0) to ceksenettable row i-1 and
		/// returns 0, or an empty string, for item 0.
		/// </summary>
		private int secilievraktipinigetir()
		{
			if (ceksenetcombo.SelectedIndex==0)
				return 0;
			else
				return Convert.ToInt32(ceksenettable.Rows[ceksenetcombo.SelectedIndex-1]["TIP"]);
		}		
		private double secilievraktutarinigetir()
		{
			if (ceksenetcombo.SelectedIndex==0)
				return 0;
			else
				return Convert.ToDouble(ceksenettable.Rows[ceksenetcombo.SelectedIndex-1]["TUTARKALAN"]);
		}		
		private int secilievrakidsinigetir()
		{
			if (ceksenetcombo.SelectedIndex==0)
				return 0;
			else
				return Convert.ToInt32(ceksenettable.Rows[ceksenetcombo.SelectedIndex-1]["ID"]);
		}		
		private int secilievrakcekidsinigetir()
		{
			if (ceksenetcombo.SelectedIndex==0)
				return 0;
			else
				return Convert.ToInt32(ceksenettable.Rows[ceksenetcombo.SelectedIndex-1]["CEKID"]);
		}		
		private int secilievraksenetidsinigetir()
		{
			if (ceksenetcombo.SelectedIndex==0)
				return 0;
			else
				return Convert.ToInt32(ceksenettable.Rows[ceksenetcombo.SelectedIndex-1]["SENETID"]);
		}		
		private string secilievrakevraknumarasinigetir()
		{
			if (ceksenetcombo.SelectedIndex==0)
				return "";
			else
				return ceksenettable.Rows[ceksenetcombo.SelectedIndex-1]["CEKSENETNO"].ToString();
		}		
		
		/// <summary>
		/// Deletion needs the permission check to pass when EVRAKIPTALOPSIYON is above 0 and
		/// YETKIOPSIYON6 is 1, followed by a confirmation.
		/// </summary>
		private void silbuton_Click(object sender, System.EventArgs e)
		{
			FENLATIA.lib.LTM_mesaj("Güncelleme Gerekiyor");
			bool silmeyetkilisi=true;
			if (Mainfrm.EVRAKIPTALOPSIYON>0)
			{
				if (Mainfrm.YETKIOPSIYON6==1)
				{
					if (Mainfrm.m.yetkikontrol(6)==false)
					{
						silmeyetkilisi=false;
						return;
					}
				}
			}
			if (silmeyetkilisi==false) return;
			
			if (!FENLATIA.lib.LTM_onay("Tahsilat kayıdı silinecek, emin misiniz?")) return;
			
			string updatestring;
			updatestring="";
			
			// Offline, the islem row is deleted, eskitutar is added back to TUTARKALAN on the
			// document, and the account's note or cheque balance is restored.
			if (Mainfrm.ONLINE==false)
			{
				updatestring="DELETE from islem where ID=" + tahsilatid.ToString();
				CYREVAN.lib.LTM_sqlsorgucalistir(updatestring);
			
				updatestring= "UPDATE ceksenet ";
				updatestring= updatestring + "SET TUTARKALAN=TUTARKALAN+" + Mainfrm.ConvertToDoubleString(eskitutar,2);
				if (eskiceksenetevraktip==0) //senet
					updatestring= updatestring + " where SENETID=" + ceksenetid.ToString();
				if (eskiceksenetevraktip==1) //çek
					updatestring= updatestring + " where CEKID=" + ceksenetid.ToString();
				CYREVAN.lib.LTM_sqlsorgucalistir(updatestring);
				
				if (eskiceksenetevraktip==0) //senet
					Mainfrm.m.carisenetbakiyesineekle(eskitutar);
				if (eskiceksenetevraktip==1) //çek
					Mainfrm.m.caricekbakiyesineekle(eskitutar);
				
				Mainfrm.m.BorcAlacakGoster();			
			}
			else
			{
				//tahsilat sunucu karar bekler durumdaysa silinmesine izin verelim
				if (Mainfrm.m.Online_AcikEvrakDurumu==0)
				{
					if (!Mainfrm.m.caribakiyeislemedevam(eskitutar)) 
					{
						//bakiyede bir sıkıntı varsa gerekli
						//warning mesajı yukarıda verildiğinden 
						//biz sadece return edip işlemi kesiyoruz
						return;
					}
					
					updatestring="DELETE from islem where ID=" + tahsilatid.ToString();
					CYREVAN.lib.LTM_sqlsorgucalistir(updatestring);
			
					updatestring= "UPDATE ceksenet ";
					updatestring= updatestring + "SET TUTARKALAN=TUTARKALAN+" + Mainfrm.ConvertToDoubleString(eskitutar,2);
					if (eskiceksenetevraktip==0) //senet
						updatestring= updatestring + " where SENETID=" + ceksenetid.ToString();
					if (eskiceksenetevraktip==1) //çek
						updatestring= updatestring + " where CEKID=" + ceksenetid.ToString();
					CYREVAN.lib.LTM_sqlsorgucalistir(updatestring);
				
					if (eskiceksenetevraktip==0) //senet
						Mainfrm.m.carisenetbakiyesineekle(eskitutar);
					if (eskiceksenetevraktip==1) //çek
						Mainfrm.m.caricekbakiyesineekle(eskitutar);
					Mainfrm.m.BorcAlacakGoster();			
				}
				// For status 1, 2 or 3 the row is kept and only marked DURUM=2 and queued to the
				// server. TUTARKALAN is left as is and eskitutar is subtracted through
				// carininalacaginaekle.
				if (Mainfrm.m.Online_AcikEvrakDurumu==1 || Mainfrm.m.Online_AcikEvrakDurumu==2 || Mainfrm.m.Online_AcikEvrakDurumu==3)
				{
					if (!FENLATIA.lib.LTM_onay("Evrak iptali sunucu onayı için beklemeye alınacak, Devam edilsin mi?")) 
					{
						return;
					}
					updatestring="UPDATE islem SET DURUM=2 where ID=" + tahsilatid.ToString();
					CYREVAN.lib.LTM_sqlsorgucalistir(updatestring);
					Mainfrm.m.carininalacaginaekle((eskitutar*-1));
					//online sunucuya işlemi gönderiyoruz
					if (Mainfrm.ONLINE==true)
						Mainfrm.m.islemalan_yeniislemekle(tahsilatid);
				}
			}
			ModalSonuc="Silindi";

			this.Close();
		}

		#endregion

		/// <summary>
		/// In POS modes 1 and 2, poscombo is shown only for payment type 1; arkaplan is repainted
		/// so label10 appears or disappears with it.
		/// </summary>
		private void comboBox1_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			if (Mainfrm.POSCALISMASEKLI==1 || Mainfrm.POSCALISMASEKLI==2)
			{
				if (comboBox1.SelectedIndex==1)
				{
					poscombo.Visible=true;
				}
				else
				{
					poscombo.Visible=false;
				}
				arkaplan.Refresh();
			}
		}
		
		/// <summary>
		/// Refills poscombo from posisimler in POS modes 1 and 2, else leaves it empty. A pid above
		/// 0 selects the entry whose posidler value matches, e.g. ids {3,7} and pid 7 give index 1,
		/// or -1 if none matches; pid 0 selects the first entry.
		/// </summary>
		private void poscombodoldursec(int pid)
		{
			poscombo.Items.Clear();
			if (Mainfrm.POSCALISMASEKLI==1 || Mainfrm.POSCALISMASEKLI==2)
			{
				int seciliyapilacak=-1;
				for (int i=0;i<Mainfrm.m.posisimler.Length;i++)
				{
					poscombo.Items.Add(Mainfrm.m.posisimler[i]);
					if (pid>0)
					{
						if (Mainfrm.m.posidler[i]==pid)
							seciliyapilacak=i;
					}
				}
				if (pid>0)
					poscombo.SelectedIndex=seciliyapilacak;
				else
				{
					if (poscombo.Items.Count>0)
						poscombo.SelectedIndex=0;
				}
			}
		}

		private void button42_Click_1(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// The "+-x/" button opens LTM_hesapmakinesi; nothing here reads its result into ff.
		/// </summary>
		private void button42_Click(object sender, EventArgs e)
		{
			FENLATIA.lib.LTM_hesapmakinesi();		
		}



	}
}
