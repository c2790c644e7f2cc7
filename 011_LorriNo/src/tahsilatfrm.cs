/*
 * Records a new plain collection from the current customer in the islem table, or opens an
 * existing one so it can only be deleted. A caller uses one instance once, through yenitahsilat or
 * eskitahsilat, which fill the controls and the shared document fields on Mainfrm.m, block in
 * ShowDialog and dispose the form afterwards. While the dialog is open, the keypad builds the
 * amount in ff, the type combo decides which cheque, note, bank or POS fields show, and the save
 * or delete buttons write islem and move the customer's balances through Mainfrm.m. The outcome
 * reaches the caller as the string in ModalSonuc.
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
	/// <summary>
	/// Form for a plain collection from the current customer: cash, cheque, note or POS (islem
	/// ISLEMTIPI 0, 1, 2, 3). It either records a new collection or shows an existing one so it
	/// can be deleted. Screen and keypad as in evraktahsilatfrm.
	/// </summary>
	public class tahsilatfrm : System.Windows.Forms.Form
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
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox evraknotext;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DateTimePicker vadetarihpicker;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox bankacombo;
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
		/// True right after the form opens or a value is loaded. The next digit or separator then
		/// starts a new amount instead of extending the shown one.
		/// </summary>
		public bool yenifiyat;

		/// <summary>
		/// The text returned to the caller: "" on cancel, "Kaydedildi" after a save, "Silindi"
		/// after a delete.
		/// </summary>
		public string ModalSonuc;
		/// <summary>
		/// 0 for a new collection until it is saved. It then holds the newly inserted ID; for a
		/// viewed collection it is the ID to delete or mark.
		/// </summary>
		public int tahsilatid;
		/// <summary>
		/// Chooses between inserting a row on save (true) and only closing (false), and is set by
		/// the two opening methods.
		/// </summary>
		public bool tahsilatyeni;
		/// <summary>
		/// The amount of the collection being viewed. It is 0 for a new collection.
		/// </summary>
		double eskitutar;
		/// <summary>
		/// ISLEMTIPI of the collection being viewed: 0 cash, 1 cheque, 2 note, 3 POS.
		/// </summary>
		int eskiislemtipi;
		/// <summary>
		/// Bank IDs in the same order as the names in bankacombo, so a combo index maps straight to
		/// an ID.
		/// </summary>
		int[] bankaidler;

		public tahsilatfrm()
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
      this.label5 = new System.Windows.Forms.Label();
      this.evraknotext = new System.Windows.Forms.TextBox();
      this.button12 = new System.Windows.Forms.Button();
      this.label6 = new System.Windows.Forms.Label();
      this.vadetarihpicker = new System.Windows.Forms.DateTimePicker();
      this.label7 = new System.Windows.Forms.Label();
      this.bankacombo = new System.Windows.Forms.ComboBox();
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
      this.button11.Location = new System.Drawing.Point(87, 226);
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
      this.label3.Location = new System.Drawing.Point(4, 205);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(68, 20);
      this.label3.Text = "Açıklama";
      this.label3.Visible = false;
      // 
      // textBox2
      // 
      this.textBox2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.textBox2.Location = new System.Drawing.Point(4, 226);
      this.textBox2.Name = "textBox2";
      this.textBox2.Size = new System.Drawing.Size(83, 21);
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
      this.comboBox1.Items.Add("Çek");
      this.comboBox1.Items.Add("Senet");
      this.comboBox1.Items.Add("Pos");
      this.comboBox1.Location = new System.Drawing.Point(72, 40);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(163, 25);
      this.comboBox1.TabIndex = 53;
      this.comboBox1.ValueMember = "0";
      this.comboBox1.SelectedIndexChanged += this.comboBox1_SelectedIndexChanged_1;
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.label2.Location = new System.Drawing.Point(2, 43);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(72, 20);
      this.label2.Text = "Tahsilat";
      this.label2.Visible = false;
      // 
      // label5
      // 
      this.label5.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.label5.Location = new System.Drawing.Point(2, 70);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(70, 20);
      this.label5.Text = "Evrak No";
      this.label5.Visible = false;
      // 
      // evraknotext
      // 
      this.evraknotext.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.evraknotext.Location = new System.Drawing.Point(72, 68);
      this.evraknotext.Name = "evraknotext";
      this.evraknotext.Size = new System.Drawing.Size(140, 21);
      this.evraknotext.TabIndex = 54;
      this.evraknotext.Visible = false;
      // 
      // button12
      // 
      this.button12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
      this.button12.Location = new System.Drawing.Point(211, 68);
      this.button12.Name = "button12";
      this.button12.Size = new System.Drawing.Size(24, 22);
      this.button12.TabIndex = 55;
      this.button12.Text = "...";
      this.button12.Visible = false;
      this.button12.Click += new System.EventHandler(this.button12_Click);
      // 
      // label6
      // 
      this.label6.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.label6.Location = new System.Drawing.Point(2, 94);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(70, 20);
      this.label6.Text = "Vade";
      this.label6.Visible = false;
      // 
      // vadetarihpicker
      // 
      this.vadetarihpicker.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.vadetarihpicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.vadetarihpicker.Location = new System.Drawing.Point(72, 92);
      this.vadetarihpicker.Name = "vadetarihpicker";
      this.vadetarihpicker.Size = new System.Drawing.Size(163, 21);
      this.vadetarihpicker.TabIndex = 56;
      this.vadetarihpicker.Visible = false;
      // 
      // label7
      // 
      this.label7.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.label7.Location = new System.Drawing.Point(2, 118);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(70, 20);
      this.label7.Text = "Banka";
      this.label7.Visible = false;
      // 
      // bankacombo
      // 
      this.bankacombo.DisplayMember = "0";
      this.bankacombo.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.bankacombo.Location = new System.Drawing.Point(72, 116);
      this.bankacombo.Name = "bankacombo";
      this.bankacombo.Size = new System.Drawing.Size(163, 19);
      this.bankacombo.TabIndex = 57;
      this.bankacombo.ValueMember = "0";
      this.bankacombo.Visible = false;
      // 
      // poscombo
      // 
      this.poscombo.DisplayMember = "0";
      this.poscombo.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.poscombo.Location = new System.Drawing.Point(72, 116);
      this.poscombo.Name = "poscombo";
      this.poscombo.Size = new System.Drawing.Size(163, 19);
      this.poscombo.TabIndex = 68;
      this.poscombo.ValueMember = "0";
      this.poscombo.Visible = false;
      // 
      // label10
      // 
      this.label10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.label10.Location = new System.Drawing.Point(3, 118);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(69, 18);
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
      // tahsilatfrm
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
      this.Controls.Add(this.bankacombo);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.vadetarihpicker);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.button12);
      this.Controls.Add(this.evraknotext);
      this.Controls.Add(this.label5);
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
      this.Name = "tahsilatfrm";
      this.Text = "Tahsilat";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += tahsilatfrm_Load;
      this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enables or disables all twelve keypad keys together: the ten digits, C and the
		/// separator.
		/// </summary>
		public void sayibutonenableayar(bool goster)
		{
			button1.Enabled=goster;
			button2.Enabled=goster;
			button3.Enabled=goster;
			button4.Enabled=goster;
			button5.Enabled=goster;
			button6.Enabled=goster;
			button7.Enabled=goster;
			button8.Enabled=goster;
			button9.Enabled=goster;
			button0.Enabled=goster;
			buttonc.Enabled=goster;
			buttonn.Enabled=goster;
		}
		
		private void bankalariyukle()
		{
			// Rebuilds bankacombo and bankaidler from bankatanim sorted by name, so both lists
			// stay aligned index by index.
			DataTable dt=new DataTable();
			SqlCeDataAdapter da=new SqlCeDataAdapter("SELECT ID,BANKAISIM from bankatanim ORDER BY BANKAISIM",Mainfrm.m.conn);
			da.Fill(dt);
			bankaidler=new int[dt.Rows.Count];
			bankacombo.Items.Clear();
			for (int i=0;i<dt.Rows.Count;i++)
			{
				bankaidler[i]=Convert.ToInt32(dt.Rows[i]["ID"]);
				bankacombo.Items.Add(dt.Rows[i]["BANKAISIM"].ToString());
			}
		}

		/// <summary>
		/// Selects the combo entry whose ID matches bid. When nothing matches, including bid 0, the
		/// selection stays at -1; with repeated IDs the last match wins.
		/// </summary>
		private void bankacombosec(int bid)
		{
			bankacombo.SelectedIndex=-1;
			for (int i=0;i<bankaidler.Length;i++)
				if (bankaidler[i]==bid) bankacombo.SelectedIndex=i;
		}

		/// <summary>
		/// Paints the label's text into the label's own bounds with its font and colour, so a
		/// hidden label still appears at its designed place on the background.
		/// </summary>
		private void labelciz(PaintEventArgs e, Label l)
		{
			e.Graphics.DrawString(l.Text, l.Font, new SolidBrush(l.ForeColor), l.Bounds);
		}
	
		/// <summary>
		/// The labels are hidden and drawn onto the background image instead. The cheque and note
		/// labels are drawn only for a cheque or note collection (the bank only for a cheque), the
		/// POS label only for a POS collection in POS modes 1 or 2.
		/// </summary>
		protected void arkaplan_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			labelciz(e, label2);
			labelciz(e, label3);
			labelciz(e, label4);
			labelciz(e, chunvanlabel);
			labelciz(e, bottomtext1);
			labelciz(e, bottomtext2);

			if (comboBox1.SelectedIndex==1 || comboBox1.SelectedIndex==2)
			{
				labelciz(e, label5);
				labelciz(e, label6);
			}
			if (comboBox1.SelectedIndex==1)
				labelciz(e, label7);
			// The POS label follows the same mode and type rule that
			// comboBox1_SelectedIndexChanged_1 uses for showing poscombo.
			if (Mainfrm.POSCALISMASEKLI==1 || Mainfrm.POSCALISMASEKLI==2)
			{
				if (comboBox1.SelectedIndex==3)
				{
					labelciz(e, label10);
				}
			}
		}


		/// <summary>
		/// Builds the two footer lines from Mainfrm.m's balances and limits. Example: with bakiye
		/// -150, cekbakiye 200 and senetbakiye 0 the first line is "Bak:150(A), Çek:200" with no "
		/// TL". With both cheque and note balances at 0 it is "Hesap Bakiyesi : " plus the main
		/// form's balance label text and " TL".
		/// </summary>
		private void bottomtextyaz()
		{
			string bottomtext;
		    
			if (Mainfrm.m.cekbakiye==0 && Mainfrm.m.senetbakiye==0)
				bottomtext=("Hesap Bakiyesi : " + Mainfrm.m.bakiyelabel.Text);
			else
			{
				// A negative balance is shown as a positive number with "(A)".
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

			// Example: kredilimit 1000 and risklimit 500 give "Kredi Limiti :1000 TL Risk Limiti
			// :500 TL". With both at 0 the line is empty.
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
		/// Resets the shared document fields on Mainfrm.m and then blocks in ShowDialog. The form
		/// is disposed afterwards. It returns "Kaydedildi" when saved, or "" on cancel.
		/// </summary>
		public string yenitahsilat()
		{
			bottomtextyaz();
			bankalariyukle();

			Mainfrm.m.evraktarih=DateTime.Today;
			Mainfrm.m.evraksaat=DateTime.Now;
			Mainfrm.m.evrakharozelkod="";
			Mainfrm.m.evrakaciklama="";
			Mainfrm.m.evrakposid=0;
			// Called with 0 so that, in POS modes 1 and 2, the first POS is preselected.
			poscombodoldursec(Mainfrm.m.evrakposid);
			Mainfrm.m.Online_AcikEvrakDurumu=0; //sıfır aktarıldı demektir.
			
			ModalSonuc="";
			tahsilatyeni=true;
			tahsilatid=0;
			// While this is true, the next digit replaces the amount instead of being appended to
			// it.
			this.yenifiyat=true;
			eskitutar=0;

			chunvanlabel.Text=Mainfrm.m.chunvan;
						
			// Setting the index raises comboBox1_SelectedIndexChanged_1, which hides the cheque,
			// note and POS fields for cash.
			comboBox1.SelectedIndex=0;

			textBox2.Text="";
			evraknotext.Text="";
			vadetarihpicker.Value=DateTime.Today;
			ff.Text="0";

			// Delete is only offered for an existing collection, so a new one can only be saved or
			// cancelled.
			silbuton.Visible=false;

			arkaplan.Image=Mainfrm.m.arkaplan.Image;

			this.ShowDialog();

			this.Dispose();
			return ModalSonuc;	
		}

		/// <summary>
		/// Opens an existing collection read-only. Only deletion is possible, because saving and
		/// input are disabled. An islem row with this ID must exist.
		/// </summary>
		public string eskitahsilat(int id)
		{
			bottomtextyaz();
			bankalariyukle();
			
			SqlCeCommand command = Mainfrm.m.conn.CreateCommand();
			command.CommandText= "SELECT * from islem where ID=@ID";
			command.Parameters.AddWithValue("@ID", id);
			
			SqlCeDataAdapter da = new SqlCeDataAdapter(command);
			DataSet ds = new DataSet();
			da.Fill(ds);
			// A missing row or an ISLEMTIPI above 3 returns "" at once, without showing or
			// disposing the form.
			if (ds.Tables[0].Rows.Count==0 || Convert.ToInt32(ds.Tables[0].Rows[0]["ISLEMTIPI"])>3) return "";
			DataRow dr=ds.Tables[0].Rows[0];
			eskitutar=Convert.ToDouble(dr["TUTAR"]);
			eskiislemtipi=Convert.ToInt32(dr["ISLEMTIPI"]);
			
			ModalSonuc="";
			tahsilatyeni=false;
			tahsilatid=id;
			this.yenifiyat=true;
			
			// DURUM is only read when online. A missing or unconvertible value counts as 0.
			Mainfrm.m.Online_AcikEvrakDurumu=0;
			if (Mainfrm.ONLINE==true)
			{
				try 
				{
					Mainfrm.m.Online_AcikEvrakDurumu=Convert.ToInt32(dr["DURUM"]);
				}
				catch 
				{
					Mainfrm.m.Online_AcikEvrakDurumu=0;
				}
			}
			
			chunvanlabel.Text=Mainfrm.m.chunvan;

			// The stored ISLEMTIPI is used directly as the combo index (0 cash to 3 POS), which
			// also sets which fields and labels show.
			comboBox1.SelectedIndex=eskiislemtipi;
			evraknotext.Text=CYREVAN.lib.LTMFieldA(dr,"CEKSENETNO");
			try
			{
				// A VADETARIH that cannot be converted to a date falls back to today, so the
				// picker gets a valid value.
				vadetarihpicker.Value=Convert.ToDateTime(dr["VADETARIH"]);
			}
			catch
			{
				vadetarihpicker.Value=DateTime.Today;
			}
			bankacombosec(CYREVAN.lib.LTMFieldN(dr,"BANKAID"));

			textBox2.Text=dr["ACIKLAMA"].ToString();
			// These shared fields are loaded from the row so that later steps on Mainfrm.m see the
			// viewed collection's date, time, code, description and POS.
			Mainfrm.m.evraktarih=Convert.ToDateTime(dr["TARIH"]);
			Mainfrm.m.evraksaat=Convert.ToDateTime(dr["SAAT"]);
			Mainfrm.m.evrakharozelkod=dr["HAROZELKOD"].ToString();
			Mainfrm.m.evrakaciklama=dr["ACIKLAMA"].ToString();
			Mainfrm.m.evrakposid=CYREVAN.lib.LTMFieldN(dr,"POSID");
			poscombodoldursec(Mainfrm.m.evrakposid);
			ff.Text=eskitutar.ToString();
			
			silbuton.Visible=true;
			
			arkaplan.Image=Mainfrm.m.arkaplan.Image;

			// Every input is disabled, which leaves only delete and cancel active.
			comboBox1.Enabled=false; 
			evraknotext.Enabled=false;
			button12.Enabled=false;
			vadetarihpicker.Enabled=false;
			bankacombo.Enabled=false;
			poscombo.Enabled=false;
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

		private void button12_Click(object sender, System.EventArgs e)
		{
			FENLATIA.lib.LTM_klavye(evraknotext);
		}

		private void sayiekle(string rakam)
		{
			if (yenifiyat==false)
			{
				if (ff.Text=="0") ff.Text=rakam;
				else ff.Text=ff.Text + rakam;
			}
			else
			{
				ff.Text=rakam;
				yenifiyat=false;
			}
			// "0" is left as typed, so that "1.0" can still go on to "1.05".
			if (rakam!="0") ff.Text=Convert.ToDouble(ff.Text).ToString();
		}

		private void button1_Click_1(object sender, System.EventArgs e) { sayiekle("1"); }
		private void button2_Click_1(object sender, System.EventArgs e) { sayiekle("2"); }
		private void button3_Click_1(object sender, System.EventArgs e) { sayiekle("3"); }
		private void button4_Click_1(object sender, System.EventArgs e) { sayiekle("4"); }
		private void button5_Click_1(object sender, System.EventArgs e) { sayiekle("5"); }
		private void button6_Click_1(object sender, System.EventArgs e) { sayiekle("6"); }
		private void button7_Click_1(object sender, System.EventArgs e) { sayiekle("7"); }
		private void button8_Click_1(object sender, System.EventArgs e) { sayiekle("8"); }
		private void button9_Click_1(object sender, System.EventArgs e) { sayiekle("9"); }
		private void button0_Click_1(object sender, System.EventArgs e) { sayiekle("0"); }
		
		/// <summary>
		/// The separator comes from Mainfrm.NOKTAAYRACSTR. Example: pressing it on "12" gives "12"
		/// plus the separator, and on "0" or a fresh amount it gives "0" plus the separator.
		/// </summary>
		private void buttonn_Click_1(object sender, System.EventArgs e)
		{
			// Only one separator is allowed. It is never at position 0, because a leading "0" is
			// always put in front of it.
			if (ff.Text.IndexOf(Mainfrm.NOKTAAYRACSTR) >0) return;
			if (yenifiyat==false)
			{
				// int.Parse only sees text without a separator, because of the check above.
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
		/// Clears only the text. yenifiyat is left as it is, so the next digit replaces the "0"
		/// through sayiekle's "0" check.
		/// </summary>
		private void buttonc_Click_1(object sender, System.EventArgs e)
		{
			ff.Text="0";
		}
	

		#endregion

		/// <summary>
		/// Hides the cursor while the form is open. On PPC the form is hidden and shown again once
		/// it loads.
		/// </summary>
		private void tahsilatfrm_Load(object sender, System.EventArgs e)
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
		
		/// <summary>
		/// The amount must be non-zero; a cheque or note needs its number, and a POS collection
		/// in POS modes 1 or 2 needs a POS. The row is written as islem ISLEMTIPI 0 cash, 1
		/// cheque, 2 note or 3 POS, the customer's balance goes down by the amount and a cheque
		/// or note raises the customer's cheque or note balance by it.
		/// </summary>
		private void kaydetbuton_Click(object sender, System.EventArgs e)
		{
			int islemtipi=comboBox1.SelectedIndex;

			// Zero is rejected before any picker or keyboard below is opened.
			if (Convert.ToDouble(ff.Text)==0)
			{
				FENLATIA.lib.LTM_mesaj("Tutar Kayıt İçin Geçersiz");
				return;
			}

			if ((islemtipi==1 || islemtipi==2) && evraknotext.Text.Trim()=="")
			{
				FENLATIA.lib.LTM_mesaj("Çek/Senet Numarası Girmelisiniz");
				return;
			}
			
			int posid=0;
			int bankaid=0;

			// Outside POS modes 1 and 2 a POS collection is saved with POSID 0. The bank ID is
			// taken only for a cheque with a chosen bank, so a note gets 0.
			if (Mainfrm.POSCALISMASEKLI==1 || Mainfrm.POSCALISMASEKLI==2)
			{
				if (islemtipi==3)
				{
					if (poscombo.SelectedIndex==-1)
					{
						FENLATIA.lib.LTM_mesaj("Pos seçmeden pos tahsilatı yapamazsınız");
						return;
					}
					// posidler is parallel to posisimler, which poscombodoldursec loaded into
					// poscombo in the same order.
					posid=Mainfrm.m.posidler[poscombo.SelectedIndex];
				}
			}
			if (islemtipi==1 && bankacombo.SelectedIndex>=0)
				bankaid=bankaidler[bankacombo.SelectedIndex];

			string hareoz;

			hareoz="";
			// Modes 2 and 3 open the same picker, preselected with the current document code, and
			// differ only in its last argument. In any other mode HAROZELKOD is saved as "".
			if (Mainfrm.HAROZELKODCALISMASEKLI==2)
				hareoz=FENLATIA.lib.LTM_teklistringsec(Mainfrm.m.harozelkodlari, "Hareket Bağlantısı Seçin", Mainfrm.m.evrakharozelkod, false);
			if (Mainfrm.HAROZELKODCALISMASEKLI==3)
				hareoz=FENLATIA.lib.LTM_teklistringsec(Mainfrm.m.harozelkodlari, "Hareket Bağlantısı Seçin", Mainfrm.m.evrakharozelkod, true);

			// A result of "/" from the picker stops the save before anything is written.
			if (hareoz=="/") return;

			string onkontroloz;
			Mainfrm.m.evrakaciklama=textBox2.Text;
			// In mode 2 the typed description is offered on the on-screen keyboard for a last edit
			// before saving.
			if (Mainfrm.EVRAKACIKLAMACALISMASEKLI==2)
			{
				onkontroloz=FENLATIA.lib.LTM_klavye("Evrak Açıklaması", Mainfrm.m.evrakaciklama);
				// "-1" means the keyboard was cancelled, so the previous description is kept.
				if (onkontroloz!="-1")
					Mainfrm.m.evrakaciklama=onkontroloz;
			}

			double evraktutari;
			evraktutari=Mainfrm.bizimround(Mainfrm.ConvertToDouble(ff.Text),2);
			
			// An existing collection is never written again. Saving it only closes the form with
			// "Kaydedildi".
			if (tahsilatyeni)
			{
				int yt;
				// The new ID is MAX(ID)+1 over islem. The same value is exposed as
				// KaydedilenTahsilatId.
				yt= this.sontahsilatidgetir();
				tahsilatid=yt;
				Mainfrm.m.KaydedilenTahsilatId=yt;
				// The document number is read before the insert, and the counter is advanced only
				// after the insert has run.
				string evrakno=Mainfrm.m.sontahsilatnogetir();

				SqlCeCommand cmd=Mainfrm.m.conn.CreateCommand();
				cmd.CommandText="INSERT INTO islem (ID,CHID,EVRAKNO,ISLEMTIPI,ISLEMTIPIA,TUTAR,TUTARA,"+
					"DURUM,TARIH,SAAT,ZIYARETID,VADETARIH,CEKSENETNO,BANKAID,HESAPNO,BORCLUSU,CIROLU,CEKID,SENETID,"+
					"HAROZELKOD,ACIKLAMA,POSID,BAGLIFATURAID,KAYITEVRAKID,YAZDIRILDI) VALUES ("+
					"@ID,@CHID,@EVRAKNO,@ISLEMTIPI,@ISLEMTIPIA,@TUTAR,@TUTARA,"+
					"0,@TARIH,@SAAT,@ZIYARETID,@VADETARIH,@CEKSENETNO,@BANKAID,'','',0,0,0,"+
					"@HAROZELKOD,@ACIKLAMA,@POSID,0,0,0)";
				cmd.Parameters.AddWithValue("@ID", yt);
				cmd.Parameters.AddWithValue("@CHID", Mainfrm.m.chid);
				cmd.Parameters.AddWithValue("@EVRAKNO", evrakno);
				cmd.Parameters.AddWithValue("@ISLEMTIPI", islemtipi);
				// ISLEMTIPIA stores the combo's caption for the type, for example "Çek" for type
				// 1.
				cmd.Parameters.AddWithValue("@ISLEMTIPIA", comboBox1.Items[islemtipi].ToString());
				// TUTAR stores the amount rounded to 2 decimals. TUTARA stores the keypad text
				// exactly as shown.
				cmd.Parameters.AddWithValue("@TUTAR", evraktutari);
				cmd.Parameters.AddWithValue("@TUTARA", ff.Text);
				cmd.Parameters.AddWithValue("@TARIH", Mainfrm.m.evraktarih.Date);
				// SAAT is stored as text in 24-hour form, for example "14:05:09".
				cmd.Parameters.AddWithValue("@SAAT", Mainfrm.m.evraksaat.ToString("HH:mm:ss"));
				cmd.Parameters.AddWithValue("@ZIYARETID", Mainfrm.ZIYARETDEGER_AKTIFZIYARETID);
				// Cash and POS have no due date of their own: VADETARIH gets the document date.
				if (islemtipi==1 || islemtipi==2)
				{
					cmd.Parameters.AddWithValue("@VADETARIH", vadetarihpicker.Value.Date);
					cmd.Parameters.AddWithValue("@CEKSENETNO", evraknotext.Text.Trim());
				}
				else
				{
					cmd.Parameters.AddWithValue("@VADETARIH", Mainfrm.m.evraktarih.Date);
					cmd.Parameters.AddWithValue("@CEKSENETNO", "");
				}
				cmd.Parameters.AddWithValue("@BANKAID", bankaid);
				cmd.Parameters.AddWithValue("@HAROZELKOD", hareoz);
				cmd.Parameters.AddWithValue("@ACIKLAMA", Mainfrm.m.evrakaciklama ?? "");
				cmd.Parameters.AddWithValue("@POSID", posid);
				cmd.ExecuteNonQuery();
				// The counter is advanced only after ExecuteNonQuery has returned, so a failed
				// insert does not use up the number.
				Mainfrm.m.tahsilatnoarttiryaz(evrakno);

				// The customer's balance goes down by the collected amount. A cheque or note is
				// still owed until it is paid, so it is added to the cheque or note balance.
				Mainfrm.m.carininalacaginaekle(evraktutari);
				if (islemtipi==1) //çek
					Mainfrm.m.caricekbakiyesineekle(evraktutari);
				if (islemtipi==2) //senet
					Mainfrm.m.carisenetbakiyesineekle(evraktutari);

				// Refreshes the main form's balance display after the balances change.
				Mainfrm.m.BorcAlacakGoster();
			}
			ModalSonuc="Kaydedildi";
			this.Close();
		}


		// An empty table gives a NULL MAXID, read as 0, so the first ID is 1.
		private int sontahsilatidgetir()
		{
			return CYREVAN.lib.LTMFieldN(CYREVAN.lib.LTM_sqlsorgugetir("Select MAX(ID) as MAXID from islem"),0,"MAXID") + 1;
		}

		/// <summary>
		/// Deletes the row and gives the customer's balance (and the cheque or note balance)
		/// back. Online with DURUM 1, 2 or 3, the row stays, is marked DURUM=2 and is sent to the
		/// server for approval, as in evraktahsilatfrm.
		/// </summary>
		private void silbuton_Click(object sender, System.EventArgs e)
		{
			// The permission check for right 6 runs only when EVRAKIPTALOPSIYON is positive and
			// YETKIOPSIYON6 is 1. A refused check ends the delete before the confirmation appears.
			if (Mainfrm.EVRAKIPTALOPSIYON>0)
			{
				if (Mainfrm.YETKIOPSIYON6==1)
				{
					if (Mainfrm.m.yetkikontrol(6)==false) return;
				}
			}
			
			if (!FENLATIA.lib.LTM_onay("Tahsilat kayıdı silinecek, emin misiniz?")) return;
			
			// Offline, or online with DURUM 0, the row is deleted at once and the balances are
			// reversed.
			if (Mainfrm.ONLINE==false || Mainfrm.m.Online_AcikEvrakDurumu==0)
			{
				//tahsilat sunucu karar bekler durumdaysa silinmesine izin verelim
				if (Mainfrm.ONLINE==true)
				{
					// No local change is made unless this returns true; it warns by itself.
					if (!Mainfrm.m.caribakiyeislemedevam(eskitutar)) return;
				}
				SqlCeCommand cmd=Mainfrm.m.conn.CreateCommand();
				cmd.CommandText="DELETE from islem where ID=@ID";
				cmd.Parameters.AddWithValue("@ID", tahsilatid);
				cmd.ExecuteNonQuery();

				// Reverses the save by applying the negative stored amount. Example: a 250 cheque
				// subtracts 250 from both the customer balance and the cheque balance.
				Mainfrm.m.carininalacaginaekle(eskitutar*-1);
				if (eskiislemtipi==1) //çek
					Mainfrm.m.caricekbakiyesineekle(eskitutar*-1);
				if (eskiislemtipi==2) //senet
					Mainfrm.m.carisenetbakiyesineekle(eskitutar*-1);
				Mainfrm.m.BorcAlacakGoster();
			}
			else
			{
				if (!FENLATIA.lib.LTM_onay("Evrak iptali sunucu onayı için beklemeye alınacak, Devam edilsin mi?")) 
				{
					return;
				}
				// The row is kept and only marked, the customer balance is still reduced by the
				// amount, and the ID is queued for the server.
				SqlCeCommand cmd=Mainfrm.m.conn.CreateCommand();
				cmd.CommandText="UPDATE islem SET DURUM=2 where ID=@ID";
				cmd.Parameters.AddWithValue("@ID", tahsilatid);
				cmd.ExecuteNonQuery();
				Mainfrm.m.carininalacaginaekle((eskitutar*-1));
				//online sunucuya işlemi gönderiyoruz
				Mainfrm.m.islemalan_yeniislemekle(tahsilatid);
			}
			ModalSonuc="Silindi";

			this.Close();
		}

		#endregion

		/// <summary>
		/// Cheque: number, due date and bank; note: number and due date; POS (modes 1 and 2): the
		/// POS picker.
		/// </summary>
		private void comboBox1_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			// Types 1 and 2 (cheque, note) show the number, its keyboard button and the due date.
			// Only type 1 adds the bank combo, which sits where the POS combo does.
			bool ceksenet=(comboBox1.SelectedIndex==1 || comboBox1.SelectedIndex==2);
			evraknotext.Visible=ceksenet;
			button12.Visible=ceksenet;
			vadetarihpicker.Visible=ceksenet;
			bankacombo.Visible=(comboBox1.SelectedIndex==1);
			poscombo.Visible=((Mainfrm.POSCALISMASEKLI==1 || Mainfrm.POSCALISMASEKLI==2) && comboBox1.SelectedIndex==3);
			// Repaints the background so the labels appear or disappear together with the fields.
			arkaplan.Refresh();
		}
		
		/// <summary>
		/// A pid of 0 selects the first POS. An unknown pid leaves nothing selected, and a POS
		/// save then stops at the POS check.
		/// </summary>
		private void poscombodoldursec(int pid)
		{
			// The list is emptied in every mode, so outside POS modes 1 and 2 poscombo stays
			// empty. Example: posidler {4, 7} with pid 7 selects index 1.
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

		/// <summary>
		/// Opens the calculator from FENLATIA. Its result is not read back into ff.
		/// </summary>
		private void button42_Click(object sender, EventArgs e)
		{
			FENLATIA.lib.LTM_hesapmakinesi();		
		}
	}
}
