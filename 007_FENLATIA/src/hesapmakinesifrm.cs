/*
 * Runs a four-function calculator with memory as a borderless, maximized modal dialog whose
 * display is the label f1. Digit, point and backspace handlers edit f1's text. Each operator
 * handler folds the displayed value into oncekisayi using the operator already pending in islem,
 * then records its own, so chains evaluate left to right with no precedence. The flag yenisayi
 * makes the next digit start a fresh number, and nokta holds back the decimal separator until a
 * digit follows. Callers open the dialog through ac, which can return the final displayed value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLATIA
{
	/// <summary>
	/// Summary description for hesapmakinesifrm.
	/// </summary>
	public class hesapmakinesifrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butonbolu;
		private System.Windows.Forms.Button butoncarpi;
		private System.Windows.Forms.Button butoneksi;
		private System.Windows.Forms.Button butonarti;
		private System.Windows.Forms.Button butonesit;
		private System.Windows.Forms.Button b9;
		private System.Windows.Forms.Button b6;
		private System.Windows.Forms.Button b3;
		private System.Windows.Forms.Button bn;
		private System.Windows.Forms.Button b8;
		private System.Windows.Forms.Button b5;
		private System.Windows.Forms.Button b2;
		private System.Windows.Forms.Button b0;
		private System.Windows.Forms.Button b7;
		private System.Windows.Forms.Button b4;
		private System.Windows.Forms.Button b1;
		private System.Windows.Forms.Button bc;
		private System.Windows.Forms.Button butonsil;
		private System.Windows.Forms.Button bcik;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label f1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button butonmarti;
		private System.Windows.Forms.Button butonmeksi;
		private System.Windows.Forms.Button butonmread;
		private System.Windows.Forms.Label lbl_hafiza;
		/// <summary>
		/// Pending operator, applied when the next operator or = arrives: 0 add, 1 subtract, 2
		/// multiply, 3 divide, -1 none.
		/// </summary>
		private int islem;
		/// <summary>
		/// Set when the point key was pressed; no separator is shown until the next digit arrives.
		/// </summary>
		private bool nokta;
		/// <summary>
		/// Set once a separator has been appended; cleared by C and on load.
		/// </summary>
		private bool noktavar;
		/// <summary>
		/// When true, the next digit replaces the display, and an operator press only swaps islem.
		/// </summary>
		private bool yenisayi;
		/// <summary>
		/// Left operand and running result of the chain.
		/// </summary>
		private double oncekisayi;
		/// <summary>
		/// Memory register for M+, M- and MR.
		/// </summary>
		private double hafiza;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.butonbolu = new System.Windows.Forms.Button();
			this.butoncarpi = new System.Windows.Forms.Button();
			this.butoneksi = new System.Windows.Forms.Button();
			this.butonarti = new System.Windows.Forms.Button();
			this.butonesit = new System.Windows.Forms.Button();
			this.b9 = new System.Windows.Forms.Button();
			this.b6 = new System.Windows.Forms.Button();
			this.b3 = new System.Windows.Forms.Button();
			this.bn = new System.Windows.Forms.Button();
			this.b8 = new System.Windows.Forms.Button();
			this.b5 = new System.Windows.Forms.Button();
			this.b2 = new System.Windows.Forms.Button();
			this.b0 = new System.Windows.Forms.Button();
			this.b7 = new System.Windows.Forms.Button();
			this.b4 = new System.Windows.Forms.Button();
			this.b1 = new System.Windows.Forms.Button();
			this.bc = new System.Windows.Forms.Button();
			this.butonsil = new System.Windows.Forms.Button();
			this.bcik = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.f1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.butonmarti = new System.Windows.Forms.Button();
			this.butonmeksi = new System.Windows.Forms.Button();
			this.butonmread = new System.Windows.Forms.Button();
			this.lbl_hafiza = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// butonbolu
			// 
			this.butonbolu.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.butonbolu.Location = new System.Drawing.Point(179, 66);
			this.butonbolu.Name = "butonbolu";
			this.butonbolu.Size = new System.Drawing.Size(49, 34);
			this.butonbolu.TabIndex = 0;
			this.butonbolu.Text = "/";
			this.butonbolu.Click += new System.EventHandler(this.button1_Click);
			// 
			// butoncarpi
			// 
			this.butoncarpi.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.butoncarpi.Location = new System.Drawing.Point(179, 105);
			this.butoncarpi.Name = "butoncarpi";
			this.butoncarpi.Size = new System.Drawing.Size(49, 34);
			this.butoncarpi.TabIndex = 1;
			this.butoncarpi.Text = "x";
			this.butoncarpi.Click += new System.EventHandler(this.button2_Click);
			// 
			// butoneksi
			// 
			this.butoneksi.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.butoneksi.Location = new System.Drawing.Point(179, 144);
			this.butoneksi.Name = "butoneksi";
			this.butoneksi.Size = new System.Drawing.Size(49, 34);
			this.butoneksi.TabIndex = 2;
			this.butoneksi.Text = "-";
			this.butoneksi.Click += new System.EventHandler(this.button3_Click);
			// 
			// butonarti
			// 
			this.butonarti.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.butonarti.Location = new System.Drawing.Point(179, 183);
			this.butonarti.Name = "butonarti";
			this.butonarti.Size = new System.Drawing.Size(49, 33);
			this.butonarti.TabIndex = 3;
			this.butonarti.Text = "+";
			this.butonarti.Click += new System.EventHandler(this.button4_Click);
			// 
			// butonesit
			// 
			this.butonesit.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.butonesit.Location = new System.Drawing.Point(179, 222);
			this.butonesit.Name = "butonesit";
			this.butonesit.Size = new System.Drawing.Size(49, 34);
			this.butonesit.TabIndex = 4;
			this.butonesit.Text = "=";
			this.butonesit.Click += new System.EventHandler(this.button5_Click);
			// 
			// b9
			// 
			this.b9.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b9.Location = new System.Drawing.Point(124, 105);
			this.b9.Name = "b9";
			this.b9.Size = new System.Drawing.Size(49, 34);
			this.b9.TabIndex = 5;
			this.b9.Text = "9";
			this.b9.Click += new System.EventHandler(this.button6_Click);
			// 
			// b6
			// 
			this.b6.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b6.Location = new System.Drawing.Point(124, 144);
			this.b6.Name = "b6";
			this.b6.Size = new System.Drawing.Size(49, 34);
			this.b6.TabIndex = 6;
			this.b6.Text = "6";
			this.b6.Click += new System.EventHandler(this.button7_Click);
			// 
			// b3
			// 
			this.b3.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b3.Location = new System.Drawing.Point(124, 183);
			this.b3.Name = "b3";
			this.b3.Size = new System.Drawing.Size(49, 34);
			this.b3.TabIndex = 7;
			this.b3.Text = "3";
			this.b3.Click += new System.EventHandler(this.button8_Click);
			// 
			// bn
			// 
			this.bn.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.bn.Location = new System.Drawing.Point(124, 222);
			this.bn.Name = "bn";
			this.bn.Size = new System.Drawing.Size(49, 34);
			this.bn.TabIndex = 8;
			this.bn.Text = ".";
			this.bn.Click += new System.EventHandler(this.button9_Click);
			// 
			// b8
			// 
			this.b8.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b8.Location = new System.Drawing.Point(69, 105);
			this.b8.Name = "b8";
			this.b8.Size = new System.Drawing.Size(49, 34);
			this.b8.TabIndex = 9;
			this.b8.Text = "8";
			this.b8.Click += new System.EventHandler(this.button10_Click);
			// 
			// b5
			// 
			this.b5.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b5.Location = new System.Drawing.Point(69, 144);
			this.b5.Name = "b5";
			this.b5.Size = new System.Drawing.Size(49, 34);
			this.b5.TabIndex = 10;
			this.b5.Text = "5";
			this.b5.Click += new System.EventHandler(this.button11_Click);
			// 
			// b2
			// 
			this.b2.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b2.Location = new System.Drawing.Point(69, 183);
			this.b2.Name = "b2";
			this.b2.Size = new System.Drawing.Size(49, 34);
			this.b2.TabIndex = 11;
			this.b2.Text = "2";
			this.b2.Click += new System.EventHandler(this.button12_Click);
			// 
			// b0
			// 
			this.b0.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b0.Location = new System.Drawing.Point(69, 222);
			this.b0.Name = "b0";
			this.b0.Size = new System.Drawing.Size(49, 34);
			this.b0.TabIndex = 12;
			this.b0.Text = "0";
			this.b0.Click += new System.EventHandler(this.button13_Click);
			// 
			// b7
			// 
			this.b7.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b7.Location = new System.Drawing.Point(14, 105);
			this.b7.Name = "b7";
			this.b7.Size = new System.Drawing.Size(49, 34);
			this.b7.TabIndex = 13;
			this.b7.Text = "7";
			this.b7.Click += new System.EventHandler(this.button14_Click);
			// 
			// b4
			// 
			this.b4.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b4.Location = new System.Drawing.Point(14, 144);
			this.b4.Name = "b4";
			this.b4.Size = new System.Drawing.Size(49, 34);
			this.b4.TabIndex = 14;
			this.b4.Text = "4";
			this.b4.Click += new System.EventHandler(this.button15_Click);
			// 
			// b1
			// 
			this.b1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.b1.Location = new System.Drawing.Point(14, 183);
			this.b1.Name = "b1";
			this.b1.Size = new System.Drawing.Size(49, 34);
			this.b1.TabIndex = 15;
			this.b1.Text = "1";
			this.b1.Click += new System.EventHandler(this.button16_Click);
			// 
			// bc
			// 
			this.bc.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.bc.Location = new System.Drawing.Point(14, 222);
			this.bc.Name = "bc";
			this.bc.Size = new System.Drawing.Size(49, 34);
			this.bc.TabIndex = 16;
			this.bc.Text = "C";
			this.bc.Click += new System.EventHandler(this.button17_Click);
			// 
			// butonsil
			// 
			this.butonsil.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.butonsil.Location = new System.Drawing.Point(179, 20);
			this.butonsil.Name = "butonsil";
			this.butonsil.Size = new System.Drawing.Size(49, 40);
			this.butonsil.TabIndex = 17;
			this.butonsil.Text = "<";
			this.butonsil.Click += new System.EventHandler(this.button18_Click);
			// 
			// bcik
			// 
			this.bcik.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.bcik.Location = new System.Drawing.Point(3, 0);
			this.bcik.Name = "bcik";
			this.bcik.Size = new System.Drawing.Size(104, 27);
			this.bcik.TabIndex = 18;
			this.bcik.Text = ">>>";
			this.bcik.Click += new System.EventHandler(this.button19_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Black;
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Location = new System.Drawing.Point(14, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(159, 40);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.f1);
			this.panel2.Location = new System.Drawing.Point(1, 1);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(156, 37);
			// 
			// f1
			// 
			this.f1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.f1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.f1.Location = new System.Drawing.Point(8, 7);
			this.f1.Name = "f1";
			this.f1.Size = new System.Drawing.Size(143, 24);
			this.f1.Text = "0";
			this.f1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(225)));
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 448);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(640, 32);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(225)));
			this.panel4.Controls.Add(this.bcik);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel4.Location = new System.Drawing.Point(527, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(113, 32);
			// 
			// butonmarti
			// 
			this.butonmarti.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.butonmarti.Location = new System.Drawing.Point(14, 66);
			this.butonmarti.Name = "butonmarti";
			this.butonmarti.Size = new System.Drawing.Size(49, 34);
			this.butonmarti.TabIndex = 21;
			this.butonmarti.Text = "M+";
			this.butonmarti.Click += new System.EventHandler(this.butonmarti_Click);
			// 
			// butonmeksi
			// 
			this.butonmeksi.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.butonmeksi.Location = new System.Drawing.Point(69, 66);
			this.butonmeksi.Name = "butonmeksi";
			this.butonmeksi.Size = new System.Drawing.Size(49, 34);
			this.butonmeksi.TabIndex = 22;
			this.butonmeksi.Text = "M-";
			this.butonmeksi.Click += new System.EventHandler(this.butonmeksi_Click);
			// 
			// butonmread
			// 
			this.butonmread.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.butonmread.Location = new System.Drawing.Point(124, 66);
			this.butonmread.Name = "butonmread";
			this.butonmread.Size = new System.Drawing.Size(49, 34);
			this.butonmread.TabIndex = 23;
			this.butonmread.Text = "MR";
			this.butonmread.Click += new System.EventHandler(this.butonmread_Click_1);
			// 
			// lbl_hafiza
			// 
			this.lbl_hafiza.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.lbl_hafiza.ForeColor = System.Drawing.Color.Red;
			this.lbl_hafiza.Location = new System.Drawing.Point(12, 260);
			this.lbl_hafiza.Name = "lbl_hafiza";
			this.lbl_hafiza.Size = new System.Drawing.Size(100, 20);
			this.lbl_hafiza.Text = "M : 0";
			this.lbl_hafiza.Visible = false;
			// 
			// hesapmakinesifrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(225)));
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.lbl_hafiza);
			this.Controls.Add(this.butonmread);
			this.Controls.Add(this.butonmeksi);
			this.Controls.Add(this.butonmarti);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.butonsil);
			this.Controls.Add(this.bc);
			this.Controls.Add(this.b1);
			this.Controls.Add(this.b4);
			this.Controls.Add(this.b7);
			this.Controls.Add(this.b0);
			this.Controls.Add(this.b2);
			this.Controls.Add(this.b5);
			this.Controls.Add(this.b8);
			this.Controls.Add(this.bn);
			this.Controls.Add(this.b3);
			this.Controls.Add(this.b6);
			this.Controls.Add(this.b9);
			this.Controls.Add(this.butonesit);
			this.Controls.Add(this.butonarti);
			this.Controls.Add(this.butoneksi);
			this.Controls.Add(this.butoncarpi);
			this.Controls.Add(this.butonbolu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimizeBox = false;
			this.Name = "hesapmakinesifrm";
			this.Text = "v";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.hesapmakinesi_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		
		public hesapmakinesifrm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}
		/// <summary>
		/// Clears memory and blocks until the dialog closes. It then parses the display with the
		/// current culture; with sonuclu false it returns 0 whatever the display holds.
		/// </summary>
		public double ac(bool sonuclu)
		{
			hafiza=0;
			this.ShowDialog();
			if (sonuclu) return Convert.ToDouble(f1.Text);
			else return 0;
		}
		/// <summary>
		/// Divide key. If nothing was typed since the last operator, only the pending operator is
		/// replaced, so "6 + /" divides. Otherwise the pending operation runs: 8, /, 2, / shows 4,
		/// keeps 4 in oncekisayi and leaves divide pending. With islem -1 no branch matches, so
		/// sonuc stays the displayed value.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			double sonuc;
			if (yenisayi) islem=3;
			else
			{
				sonuc=Convert.ToDouble(f1.Text);
				if (islem==0) sonuc=oncekisayi+Convert.ToDouble(f1.Text);
				if (islem==1) sonuc=oncekisayi-Convert.ToDouble(f1.Text);
				if (islem==2) sonuc=oncekisayi*Convert.ToDouble(f1.Text);
				if (islem==3)
				{
					// A zero divisor shows a message and resets the display. It returns before
					// islem and oncekisayi change, so the pending divide and its left operand
					// survive.
					if (Convert.ToDouble(f1.Text)==0)
					{
						lib.LTM_mesaj("Sıfıra bölme hatası");
						yenisayi=true;
						nokta=false;
						f1.Text="0";
						return;
					}
					// Quotients are rounded to 6 decimal places; 1/3 becomes 0.333333.
					sonuc=Math.Round(oncekisayi/Convert.ToDouble(f1.Text),6);
				}
				f1.Text=sonuc.ToString();
				islem=3;
				// Reparsed from the display text, so the stored operand matches what the user
				// sees.
				oncekisayi=Convert.ToDouble(f1.Text);
				yenisayi=true;
				nokta=false;
			}
		}

		/// <summary>
		/// Starts with no operator pending and the next digit beginning a new number.
		/// </summary>
		private void hesapmakinesi_Load(object sender, System.EventArgs e)
		{
			islem=-1;
			nokta=false;
			noktavar=false;
			yenisayi=true;
			oncekisayi=0;
		}

		/// <summary>
		/// C resets both the calculation and the memory. It hides the memory label, which also
		/// disables MR.
		/// </summary>
		private void button17_Click(object sender, System.EventArgs e)
		{
			f1.Text="0";
			hafiza=0;
			lbl_hafiza.Visible=false;
			islem=-1;
			nokta=false;
			noktavar=false;
			yenisayi=true;
			oncekisayi=0;
		}

		/// <summary>
		/// The zero key has its own handler so a 0 typed onto "0" doesn't give "00". With a point
		/// pending it appends the separator and 0, so 5, ., 0 shows "5.0".
		/// </summary>
		private void button13_Click(object sender, System.EventArgs e)
		{
			if (yenisayi)
			{
				f1.Text="0";
				yenisayi=false;
			}
			else
			{
				if (nokta)
				{
					f1.Text=f1.Text+System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator+"0";
					nokta=false;
					noktavar=true;
				}
				else if (f1.Text!="0") f1.Text=f1.Text+'0';
			}
		}

		/// <summary>
		/// This handler only raises nokta; the next digit appends the separator, so 5 then . still
		/// shows "5". After an operator, a point first starts a new number at "0", so ., 7 shows
		/// "0.7".
		/// </summary>
		private void button9_Click(object sender, System.EventArgs e)
		{
			if (yenisayi)
			{
				f1.Text="0";
				yenisayi=false;
				nokta=true;
			}
			else
			{
				nokta=true;
			}
		}

		private void sayiyabasildi(int s)
		{
			string c;
			c=s.ToString();
			if (yenisayi)
			{
				f1.Text=c;
				yenisayi=false;
			}
			else
			{
				if (nokta)
				{
					f1.Text=f1.Text+System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator+c;
					nokta=false;
					noktavar=true;
				}
				else if (f1.Text=="0") f1.Text=c;
				else f1.Text=f1.Text+(c);
			}
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			butonesitclick();
		}

		/// <summary>
		/// Add key; same flow as the divide handler, leaving add pending.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			double sonuc;
			if (yenisayi) islem=0;
			else
			{
				sonuc=Convert.ToDouble(f1.Text);

				if (islem==0) sonuc=oncekisayi+Convert.ToDouble(f1.Text);
				if (islem==1) sonuc=oncekisayi-Convert.ToDouble(f1.Text);
				if (islem==2) sonuc=oncekisayi*Convert.ToDouble(f1.Text);
				if (islem==3)
				{
					if (Convert.ToDouble(f1.Text)==0)
					{
						lib.LTM_mesaj("Sıfıra bölme hatası");
						yenisayi=true;
						nokta=false;
						f1.Text="0";
						return;
					}
					sonuc=Math.Round(oncekisayi/Convert.ToDouble(f1.Text),6);
				}
				f1.Text=sonuc.ToString();
				islem=0;
				oncekisayi=Convert.ToDouble(f1.Text);
				yenisayi=true;
				nokta=false;
			}
		}

		/// <summary>
		/// Subtract key; same flow, leaving subtract pending.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			double sonuc;
			if (yenisayi) islem=1;
			else
			{
				sonuc=Convert.ToDouble(f1.Text);
				if (islem==0) sonuc=oncekisayi+Convert.ToDouble(f1.Text);
				if (islem==1) sonuc=oncekisayi-(Convert.ToDouble(f1.Text));
				if (islem==2) sonuc=oncekisayi*(Convert.ToDouble(f1.Text));
				if (islem==3)
				{
					if (Convert.ToDouble(f1.Text)==0)
					{
						lib.LTM_mesaj("Sıfıra bölme hatası");
						yenisayi=true;
						nokta=false;
						f1.Text="0";
						return;
					}
					sonuc=Math.Round(oncekisayi/Convert.ToDouble(f1.Text),6);
				}
				f1.Text=sonuc.ToString();
				islem=1;
				oncekisayi=Convert.ToDouble(f1.Text);
				yenisayi=true;
				nokta=false;
			}
		}

		/// <summary>
		/// Multiply key; same flow, leaving multiply pending.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			double sonuc;
			if (yenisayi) islem=2;
			else
			{
				sonuc=Convert.ToDouble(f1.Text);
				if (islem==0) sonuc=oncekisayi+Convert.ToDouble(f1.Text);
				if (islem==1) sonuc=oncekisayi-Convert.ToDouble(f1.Text);
				if (islem==2) sonuc=oncekisayi*Convert.ToDouble(f1.Text);
				if (islem==3)
				{
					if (Convert.ToDouble(f1.Text)==0)
					{
						lib.LTM_mesaj("Sıfıra bölme hatası");
						yenisayi=true;
						nokta=false;
						f1.Text="0";
						return;
					}
					sonuc=Math.Round(oncekisayi/Convert.ToDouble(f1.Text),6);
				}
				f1.Text=sonuc.ToString();
				islem=2;
				oncekisayi=Convert.ToDouble(f1.Text);
				yenisayi=true;
				nokta=false;
			}
		}

		/// <summary>
		/// Backspace. If a point is pending, it only cancels that, since nothing was displayed yet.
		/// Otherwise it drops the last character and any separator left at the end, so "2.5"
		/// becomes "2"; a one-character display becomes "0".
		/// </summary>
		private void button18_Click(object sender, System.EventArgs e)
		{
			if (nokta)
			{
				nokta=false;
			}
			else
			{
				if (f1.Text.Length==1)
				{
					f1.Text="0";
				}
				else
				{
					f1.Text=f1.Text.Substring(0,f1.Text.Length-1);
					if (f1.Text.EndsWith(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
					{
						f1.Text=f1.Text.Substring(0,f1.Text.Length-1);
					}
				}
			}

		}

		/// <summary>
		/// The &gt;&gt;&gt; key closes the dialog, which lets ac continue.
		/// </summary>
		private void button19_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Each digit handler passes its key's value to sayiyabasildi. The designer wiring decides
		/// which key a handler serves; button16 is the 1 key.
		/// </summary>
		private void button16_Click(object sender, System.EventArgs e)
		{
			sayiyabasildi(1);
		}

		private void button12_Click(object sender, System.EventArgs e)
		{
			sayiyabasildi(2);
		}

		private void button8_Click(object sender, System.EventArgs e)
		{
			sayiyabasildi(3);
		}

		private void button15_Click(object sender, System.EventArgs e)
		{
			sayiyabasildi(4);
		}

		private void button11_Click(object sender, System.EventArgs e)
		{
			sayiyabasildi(5);
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			sayiyabasildi(6);
		}

		private void button14_Click(object sender, System.EventArgs e)
		{
			sayiyabasildi(7);
		}

		private void button10_Click(object sender, System.EventArgs e)
		{
			sayiyabasildi(8);
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			sayiyabasildi(9);
		}

		/// <summary>
		/// Equals applies the pending operation like the operator keys but leaves none pending.
		/// Pressed straight after an operator, it drops that operator, so "5 + =" keeps 5.
		/// oncekisayi keeps the result, so a following operator continues from it.
		/// </summary>
		private void butonesitclick()
		{
			double sonuc;
			if (yenisayi) islem=-1;
			else
			{
				sonuc=Convert.ToDouble(f1.Text);
				if (islem==0) sonuc=oncekisayi+Convert.ToDouble(f1.Text);
				if (islem==1) sonuc=oncekisayi-Convert.ToDouble(f1.Text);
				if (islem==2) sonuc=oncekisayi*Convert.ToDouble(f1.Text);
				if (islem==3)
				{
					if (Convert.ToDouble(f1.Text)==0)
					{
						lib.LTM_mesaj("Sıfıra bölme hatası");
						yenisayi=true;
						nokta=false;
						f1.Text="0";
						return;
					}
					sonuc=Math.Round(oncekisayi/Convert.ToDouble(f1.Text),6);
				}
				f1.Text=sonuc.ToString();
				islem=-1;
				oncekisayi=Convert.ToDouble(f1.Text);
				yenisayi=true;
				nokta=false;
			}
		}

		/// <summary>
		/// Evaluates any pending operation first so memory gets the shown result: 2, +, 3, M+ adds
		/// 5.
		/// </summary>
		private void butonmarti_Click(object sender, System.EventArgs e)
		{
			butonesitclick();
			hafiza+=Convert.ToDouble(f1.Text);
			lbl_hafiza.Text="M:"+hafiza.ToString();
			lbl_hafiza.Visible=true;
		}

		/// <summary>
		/// Evaluates first, then subtracts the shown result from memory.
		/// </summary>
		private void butonmeksi_Click(object sender, System.EventArgs e)
		{
          	butonesitclick();
			hafiza-=Convert.ToDouble(f1.Text);
			lbl_hafiza.Text="M:"+hafiza.ToString();
			lbl_hafiza.Visible=true;
		}

		/// <summary>
		/// Recall works only while the memory label is visible, that is after M+ or M- and before
		/// C. Clearing yenisayi lets an operator use the recalled value, but a digit typed next is
		/// appended to it.
		/// </summary>
		private void butonmread_Click_1(object sender, System.EventArgs e)
		{
			if (lbl_hafiza.Visible) { f1.Text=hafiza.ToString(); yenisayi=false; }
		}
	}
}
