/*
 * Shows a full-screen modal status page with a header holding a logo, version text and the device
 * serial, plus four coloured rows for Bluetooth, WiFi, GPRS and battery. ShowIndicator calls
 * durum_ayarla first, which reads status codes from lib and fills each row's colour, title, detail
 * text and icon, and only then opens the form with ShowDialog. The icons are not loaded per state:
 * each row's picture box takes the Image of one of the preloaded reference picture boxes. The Load
 * handler adds the shared background image, and the ">>" button closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;

namespace BRAVANIX
{
	/// <summary>
	/// Indicator mobil form sinifi
	/// </summary>
	public class indicatorfrm : System.Windows.Forms.Form
	{
	
		/// <summary>
		/// Each status row is a black outer panel with a coloured inner panel at (1,1). For
		/// example, panel8 is 231x41 and panel_gprs is 228x38, which leaves a dark frame one pixel
		/// wide on the top and left and two pixels on the right and bottom.
		/// </summary>
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel_gprs;
		private System.Windows.Forms.PictureBox pictureBox_gprs;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		public System.Windows.Forms.Label surumlabel;
		private System.Windows.Forms.Label label_cihazid;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel_wifi;
		private System.Windows.Forms.PictureBox pictureBox_wifi;
       
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel_pil;
		private System.Windows.Forms.PictureBox pictureBox_pil;
		private System.Windows.Forms.Panel mpanel1;
		private System.Windows.Forms.Panel panel_bluetooth;
		private System.Windows.Forms.Label label_bluetooth;
		private System.Windows.Forms.PictureBox pictureBox_bt;
		/// <summary>
		/// Public so other code can reach it. The Load handler sets its Image from lib.background.
		/// It is added to Controls last, so it sits behind the rows and the button.
		/// </summary>
		public System.Windows.Forms.PictureBox arkaplan;
		private System.Windows.Forms.Button button1;

		private System.Windows.Forms.Label label_bluetooth_detay;
		/// <summary>
		/// The boxes from here down to pictureBox_pilcokiyi are read in this class only as image
		/// sources. durum_ayarla copies their Image into pictureBox_bt, pictureBox_wifi,
		/// pictureBox_gprs or pictureBox_pil, so changing one of their resource images changes the
		/// icon for that state.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox_btyok;
		private System.Windows.Forms.PictureBox pictureBox_btkapali;
		private System.Windows.Forms.PictureBox pictureBox_btacik;
		private System.Windows.Forms.Label label_gprs_detay;
		private System.Windows.Forms.Label label_gprs;
		private System.Windows.Forms.Label label_wifi_detay;
		private System.Windows.Forms.Label label_wifi;
		private System.Windows.Forms.Label label_pil_detay;
		private System.Windows.Forms.Label label_pil;
		private System.Windows.Forms.PictureBox pictureBox_wifiyok;
		private System.Windows.Forms.PictureBox pictureBox_wifikapali;
		private System.Windows.Forms.PictureBox pictureBox_wifiacik;
		private System.Windows.Forms.PictureBox pictureBox_wifibagli;
		private System.Windows.Forms.PictureBox pictureBox_gprsyok;
		private System.Windows.Forms.PictureBox pictureBox_gprskapsamdısı;
		private System.Windows.Forms.PictureBox pictureBox_gprskapalı;
		private System.Windows.Forms.PictureBox pictureBox_gprsbagli;
		private System.Windows.Forms.PictureBox pictureBox_pilcokaz;
		private System.Windows.Forms.PictureBox pictureBox_pilaz;
		private System.Windows.Forms.PictureBox pictureBox_pilorta;
		private System.Windows.Forms.PictureBox pictureBox_piliyi;
		private System.Windows.Forms.PictureBox pictureBox_pilcokiyi;

		/// <summary>
		/// Kaynakları temizler.
		/// </summary>
		protected override void Dispose( bool disposing ){
			// components is not assigned anywhere in this class, so the null check stops this from
			// throwing. The child controls are disposed through base.Dispose.
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

               /// <summary>
		/// Tasarımcı desteği için gerekli metot - bu metodun 
		/// içeriğini kod düzenleyici ile değiştirmeyin.
		/// </summary>
		private void InitializeComponent()
		{
                     System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(indicatorfrm));
                     this.panel8 = new System.Windows.Forms.Panel();
                     this.panel_gprs = new System.Windows.Forms.Panel();
                     this.label_gprs_detay = new System.Windows.Forms.Label();
                     this.label_gprs = new System.Windows.Forms.Label();
                     this.pictureBox_gprs = new System.Windows.Forms.PictureBox();
                     this.panel6 = new System.Windows.Forms.Panel();
                     this.panel7 = new System.Windows.Forms.Panel();
                     this.surumlabel = new System.Windows.Forms.Label();
                     this.label_cihazid = new System.Windows.Forms.Label();
                     this.label6 = new System.Windows.Forms.Label();
                     this.pictureBox4 = new System.Windows.Forms.PictureBox();
                     this.panel5 = new System.Windows.Forms.Panel();
                     this.panel_wifi = new System.Windows.Forms.Panel();
                     this.label_wifi_detay = new System.Windows.Forms.Label();
                     this.label_wifi = new System.Windows.Forms.Label();
                     this.pictureBox_wifi = new System.Windows.Forms.PictureBox();
                     this.panel11 = new System.Windows.Forms.Panel();
                     this.panel_pil = new System.Windows.Forms.Panel();
                     this.label_pil_detay = new System.Windows.Forms.Label();
                     this.label_pil = new System.Windows.Forms.Label();
                     this.pictureBox_pil = new System.Windows.Forms.PictureBox();
                     this.mpanel1 = new System.Windows.Forms.Panel();
                     this.panel_bluetooth = new System.Windows.Forms.Panel();
                     this.label_bluetooth_detay = new System.Windows.Forms.Label();
                     this.label_bluetooth = new System.Windows.Forms.Label();
                     this.pictureBox_bt = new System.Windows.Forms.PictureBox();
                     this.arkaplan = new System.Windows.Forms.PictureBox();
                     this.button1 = new System.Windows.Forms.Button();
                     this.pictureBox_btyok = new System.Windows.Forms.PictureBox();
                     this.pictureBox_btkapali = new System.Windows.Forms.PictureBox();
                     this.pictureBox_btacik = new System.Windows.Forms.PictureBox();
                     this.pictureBox_wifiyok = new System.Windows.Forms.PictureBox();
                     this.pictureBox_wifikapali = new System.Windows.Forms.PictureBox();
                     this.pictureBox_wifiacik = new System.Windows.Forms.PictureBox();
                     this.pictureBox_wifibagli = new System.Windows.Forms.PictureBox();
                     this.pictureBox_gprsyok = new System.Windows.Forms.PictureBox();
                     this.pictureBox_gprskapsamdısı = new System.Windows.Forms.PictureBox();
                     this.pictureBox_gprskapalı = new System.Windows.Forms.PictureBox();
                     this.pictureBox_gprsbagli = new System.Windows.Forms.PictureBox();
                     this.pictureBox_pilcokaz = new System.Windows.Forms.PictureBox();
                     this.pictureBox_pilaz = new System.Windows.Forms.PictureBox();
                     this.pictureBox_pilorta = new System.Windows.Forms.PictureBox();
                     this.pictureBox_piliyi = new System.Windows.Forms.PictureBox();
                     this.pictureBox_pilcokiyi = new System.Windows.Forms.PictureBox();
                     this.panel8.SuspendLayout();
                     this.panel_gprs.SuspendLayout();
                     this.panel6.SuspendLayout();
                     this.panel7.SuspendLayout();
                     this.panel5.SuspendLayout();
                     this.panel_wifi.SuspendLayout();
                     this.panel11.SuspendLayout();
                     this.panel_pil.SuspendLayout();
                     this.mpanel1.SuspendLayout();
                     this.panel_bluetooth.SuspendLayout();
                     this.SuspendLayout();
                     // 
                     // panel8
                     // 
                     this.panel8.BackColor = System.Drawing.Color.Black;
                     this.panel8.Controls.Add(this.panel_gprs);
                     this.panel8.Location = new System.Drawing.Point(4, 171);
                     this.panel8.Name = "panel8";
                     this.panel8.Size = new System.Drawing.Size(231, 41);
                     // 
                     // panel_gprs
                     // 
                     this.panel_gprs.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
                     this.panel_gprs.Controls.Add(this.label_gprs_detay);
                     this.panel_gprs.Controls.Add(this.label_gprs);
                     this.panel_gprs.Controls.Add(this.pictureBox_gprs);
                     this.panel_gprs.Location = new System.Drawing.Point(1, 1);
                     this.panel_gprs.Name = "panel_gprs";
                     this.panel_gprs.Size = new System.Drawing.Size(228, 38);
                     // 
                     // label_gprs_detay
                     // 
                     this.label_gprs_detay.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
                     this.label_gprs_detay.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
                     this.label_gprs_detay.Location = new System.Drawing.Point(45, 13);
                     this.label_gprs_detay.Name = "label_gprs_detay";
                     this.label_gprs_detay.Size = new System.Drawing.Size(179, 23);
                     this.label_gprs_detay.Text = "Blutooth donanımınız bulunamıyor. İşletim sistemi eski olabilirt";
                     // 
                     // label_gprs
                     // 
                     this.label_gprs.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                     this.label_gprs.Location = new System.Drawing.Point(40, 0);
                     this.label_gprs.Name = "label_gprs";
                     this.label_gprs.Size = new System.Drawing.Size(184, 13);
                     this.label_gprs.Text = "asfsdfhsdfhg  zsdfgsdfg";
                     // 
                     // pictureBox_gprs
                     // 
                     this.pictureBox_gprs.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_gprs.Image")));
                     this.pictureBox_gprs.Location = new System.Drawing.Point(2, 3);
                     this.pictureBox_gprs.Name = "pictureBox_gprs";
                     this.pictureBox_gprs.Size = new System.Drawing.Size(32, 32);
                     this.pictureBox_gprs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                     // 
                     // panel6
                     // 
                     this.panel6.BackColor = System.Drawing.Color.Black;
                     this.panel6.Controls.Add(this.panel7);
                     this.panel6.Location = new System.Drawing.Point(4, 6);
                     this.panel6.Name = "panel6";
                     this.panel6.Size = new System.Drawing.Size(231, 65);
                     // 
                     // panel7
                     // 
                     this.panel7.BackColor = System.Drawing.Color.White;
                     this.panel7.Controls.Add(this.surumlabel);
                     this.panel7.Controls.Add(this.label_cihazid);
                     this.panel7.Controls.Add(this.label6);
                     this.panel7.Controls.Add(this.pictureBox4);
                     this.panel7.Location = new System.Drawing.Point(1, 1);
                     this.panel7.Name = "panel7";
                     this.panel7.Size = new System.Drawing.Size(228, 62);
                     // 
                     // surumlabel
                     // 
                     this.surumlabel.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
                     this.surumlabel.Location = new System.Drawing.Point(99, 22);
                     this.surumlabel.Name = "surumlabel";
                     this.surumlabel.Size = new System.Drawing.Size(125, 11);
                     this.surumlabel.Text = "S4.0";
                     // 
                     // label_cihazid
                     // 
                     this.label_cihazid.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
                     this.label_cihazid.Location = new System.Drawing.Point(8, 36);
                     this.label_cihazid.Name = "label_cihazid";
                     this.label_cihazid.Size = new System.Drawing.Size(216, 21);
                     this.label_cihazid.Text = "LEDTicariMobil";
                     // 
                     // label6
                     // 
                     this.label6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
                     this.label6.Location = new System.Drawing.Point(99, 6);
                     this.label6.Name = "label6";
                     this.label6.Size = new System.Drawing.Size(120, 18);
                     this.label6.Text = "LEDTicariMobil";
                     // 
                     // pictureBox4
                     // 
                     this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
                     this.pictureBox4.Location = new System.Drawing.Point(8, 8);
                     this.pictureBox4.Name = "pictureBox4";
                     this.pictureBox4.Size = new System.Drawing.Size(88, 24);
                     this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                     // 
                     // panel5
                     // 
                     this.panel5.BackColor = System.Drawing.Color.Black;
                     this.panel5.Controls.Add(this.panel_wifi);
                     this.panel5.Location = new System.Drawing.Point(4, 124);
                     this.panel5.Name = "panel5";
                     this.panel5.Size = new System.Drawing.Size(231, 41);
                     // 
                     // panel_wifi
                     // 
                     this.panel_wifi.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
                     this.panel_wifi.Controls.Add(this.label_wifi_detay);
                     this.panel_wifi.Controls.Add(this.label_wifi);
                     this.panel_wifi.Controls.Add(this.pictureBox_wifi);
                     this.panel_wifi.Location = new System.Drawing.Point(1, 1);
                     this.panel_wifi.Name = "panel_wifi";
                     this.panel_wifi.Size = new System.Drawing.Size(228, 38);
                     // 
                     // label_wifi_detay
                     // 
                     this.label_wifi_detay.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
                     this.label_wifi_detay.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
                     this.label_wifi_detay.Location = new System.Drawing.Point(45, 13);
                     this.label_wifi_detay.Name = "label_wifi_detay";
                     this.label_wifi_detay.Size = new System.Drawing.Size(179, 23);
                     this.label_wifi_detay.Text = "Blutooth donanımınız bulunamıyor. İşletim sistemi eski olabilirt";
                     // 
                     // label_wifi
                     // 
                     this.label_wifi.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                     this.label_wifi.Location = new System.Drawing.Point(40, 0);
                     this.label_wifi.Name = "label_wifi";
                     this.label_wifi.Size = new System.Drawing.Size(184, 13);
                     this.label_wifi.Text = "asfsdfhsdfhg  zsdfgsdfg";
                     // 
                     // pictureBox_wifi
                     // 
                     this.pictureBox_wifi.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_wifi.Image")));
                     this.pictureBox_wifi.Location = new System.Drawing.Point(2, 3);
                     this.pictureBox_wifi.Name = "pictureBox_wifi";
                     this.pictureBox_wifi.Size = new System.Drawing.Size(32, 32);
                     this.pictureBox_wifi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                     // 
                     // panel11
                     // 
                     this.panel11.BackColor = System.Drawing.Color.Black;
                     this.panel11.Controls.Add(this.panel_pil);
                     this.panel11.Location = new System.Drawing.Point(4, 218);
                     this.panel11.Name = "panel11";
                     this.panel11.Size = new System.Drawing.Size(231, 41);
                     // 
                     // panel_pil
                     // 
                     this.panel_pil.BackColor = System.Drawing.Color.White;
                     this.panel_pil.Controls.Add(this.label_pil_detay);
                     this.panel_pil.Controls.Add(this.label_pil);
                     this.panel_pil.Controls.Add(this.pictureBox_pil);
                     this.panel_pil.Location = new System.Drawing.Point(1, 1);
                     this.panel_pil.Name = "panel_pil";
                     this.panel_pil.Size = new System.Drawing.Size(228, 38);
                     // 
                     // label_pil_detay
                     // 
                     this.label_pil_detay.BackColor = System.Drawing.Color.White;
                     this.label_pil_detay.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
                     this.label_pil_detay.Location = new System.Drawing.Point(45, 13);
                     this.label_pil_detay.Name = "label_pil_detay";
                     this.label_pil_detay.Size = new System.Drawing.Size(179, 23);
                     this.label_pil_detay.Text = "Blutooth donanımınız bulunamıyor. İşletim sistemi eski olabilirt";
                     // 
                     // label_pil
                     // 
                     this.label_pil.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                     this.label_pil.Location = new System.Drawing.Point(40, 0);
                     this.label_pil.Name = "label_pil";
                     this.label_pil.Size = new System.Drawing.Size(184, 13);
                     this.label_pil.Text = "asfsdfhsdfhg  zsdfgsdfg";
                     // 
                     // pictureBox_pil
                     // 
                     this.pictureBox_pil.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_pil.Image")));
                     this.pictureBox_pil.Location = new System.Drawing.Point(2, 3);
                     this.pictureBox_pil.Name = "pictureBox_pil";
                     this.pictureBox_pil.Size = new System.Drawing.Size(32, 32);
                     this.pictureBox_pil.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                     // 
                     // mpanel1
                     // 
                     this.mpanel1.BackColor = System.Drawing.Color.Black;
                     this.mpanel1.Controls.Add(this.panel_bluetooth);
                     this.mpanel1.Location = new System.Drawing.Point(4, 77);
                     this.mpanel1.Name = "mpanel1";
                     this.mpanel1.Size = new System.Drawing.Size(231, 41);
                     // 
                     // panel_bluetooth
                     // 
                     this.panel_bluetooth.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
                     this.panel_bluetooth.Controls.Add(this.label_bluetooth_detay);
                     this.panel_bluetooth.Controls.Add(this.label_bluetooth);
                     this.panel_bluetooth.Controls.Add(this.pictureBox_bt);
                     this.panel_bluetooth.Location = new System.Drawing.Point(1, 1);
                     this.panel_bluetooth.Name = "panel_bluetooth";
                     this.panel_bluetooth.Size = new System.Drawing.Size(228, 38);
                     // 
                     // label_bluetooth_detay
                     // 
                     this.label_bluetooth_detay.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
                     this.label_bluetooth_detay.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
                     this.label_bluetooth_detay.Location = new System.Drawing.Point(45, 13);
                     this.label_bluetooth_detay.Name = "label_bluetooth_detay";
                     this.label_bluetooth_detay.Size = new System.Drawing.Size(179, 23);
                     this.label_bluetooth_detay.Text = "Blutooth donanımınız bulunamıyor. İşletim sistemi eski olabilirt";
                     // 
                     // label_bluetooth
                     // 
                     this.label_bluetooth.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                     this.label_bluetooth.Location = new System.Drawing.Point(40, 0);
                     this.label_bluetooth.Name = "label_bluetooth";
                     this.label_bluetooth.Size = new System.Drawing.Size(184, 13);
                     this.label_bluetooth.Text = "asfsdfhsdfhg  zsdfgsdfg";
                     // 
                     // pictureBox_bt
                     // 
                     this.pictureBox_bt.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_bt.Image")));
                     this.pictureBox_bt.Location = new System.Drawing.Point(2, 3);
                     this.pictureBox_bt.Name = "pictureBox_bt";
                     this.pictureBox_bt.Size = new System.Drawing.Size(32, 32);
                     this.pictureBox_bt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                     // 
                     // arkaplan
                     // 
                     this.arkaplan.Location = new System.Drawing.Point(0, 0);
                     this.arkaplan.Name = "arkaplan";
                     this.arkaplan.Size = new System.Drawing.Size(239, 324);
                     this.arkaplan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                     // 
                     // button1
                     // 
                     this.button1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
                     this.button1.Location = new System.Drawing.Point(190, 265);
                     this.button1.Name = "button1";
                     this.button1.Size = new System.Drawing.Size(45, 32);
                     this.button1.TabIndex = 7;
                     this.button1.Text = ">>";
                     this.button1.Click += new System.EventHandler(this.button1_Click);
                     // 
                     // pictureBox_btyok
                     // 
                     this.pictureBox_btyok.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_btyok.Image")));
                     this.pictureBox_btyok.Location = new System.Drawing.Point(277, 77);
                     this.pictureBox_btyok.Name = "pictureBox_btyok";
                     this.pictureBox_btyok.Size = new System.Drawing.Size(41, 41);
                     // 
                     // pictureBox_btkapali
                     // 
                     this.pictureBox_btkapali.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_btkapali.Image")));
                     this.pictureBox_btkapali.Location = new System.Drawing.Point(324, 78);
                     this.pictureBox_btkapali.Name = "pictureBox_btkapali";
                     this.pictureBox_btkapali.Size = new System.Drawing.Size(48, 40);
                     // 
                     // pictureBox_btacik
                     // 
                     this.pictureBox_btacik.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_btacik.Image")));
                     this.pictureBox_btacik.Location = new System.Drawing.Point(393, 78);
                     this.pictureBox_btacik.Name = "pictureBox_btacik";
                     this.pictureBox_btacik.Size = new System.Drawing.Size(58, 40);
                     // 
                     // pictureBox_wifiyok
                     // 
                     this.pictureBox_wifiyok.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_wifiyok.Image")));
                     this.pictureBox_wifiyok.Location = new System.Drawing.Point(277, 124);
                     this.pictureBox_wifiyok.Name = "pictureBox_wifiyok";
                     this.pictureBox_wifiyok.Size = new System.Drawing.Size(39, 41);
                     // 
                     // pictureBox_wifikapali
                     // 
                     this.pictureBox_wifikapali.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_wifikapali.Image")));
                     this.pictureBox_wifikapali.Location = new System.Drawing.Point(324, 125);
                     this.pictureBox_wifikapali.Name = "pictureBox_wifikapali";
                     this.pictureBox_wifikapali.Size = new System.Drawing.Size(39, 41);
                     // 
                     // pictureBox_wifiacik
                     // 
                     this.pictureBox_wifiacik.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_wifiacik.Image")));
                     this.pictureBox_wifiacik.Location = new System.Drawing.Point(369, 124);
                     this.pictureBox_wifiacik.Name = "pictureBox_wifiacik";
                     this.pictureBox_wifiacik.Size = new System.Drawing.Size(39, 41);
                     // 
                     // pictureBox_wifibagli
                     // 
                     this.pictureBox_wifibagli.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_wifibagli.Image")));
                     this.pictureBox_wifibagli.Location = new System.Drawing.Point(414, 125);
                     this.pictureBox_wifibagli.Name = "pictureBox_wifibagli";
                     this.pictureBox_wifibagli.Size = new System.Drawing.Size(39, 41);
                     // 
                     // pictureBox_gprsyok
                     // 
                     this.pictureBox_gprsyok.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_gprsyok.Image")));
                     this.pictureBox_gprsyok.Location = new System.Drawing.Point(277, 171);
                     this.pictureBox_gprsyok.Name = "pictureBox_gprsyok";
                     this.pictureBox_gprsyok.Size = new System.Drawing.Size(41, 41);
                     // 
                     // pictureBox_gprskapsamdısı
                     // 
                     this.pictureBox_gprskapsamdısı.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_gprskapsamdısı.Image")));
                     this.pictureBox_gprskapsamdısı.Location = new System.Drawing.Point(324, 171);
                     this.pictureBox_gprskapsamdısı.Name = "pictureBox_gprskapsamdısı";
                     this.pictureBox_gprskapsamdısı.Size = new System.Drawing.Size(41, 41);
                     // 
                     // pictureBox_gprskapalı
                     // 
                     this.pictureBox_gprskapalı.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_gprskapalı.Image")));
                     this.pictureBox_gprskapalı.Location = new System.Drawing.Point(371, 169);
                     this.pictureBox_gprskapalı.Name = "pictureBox_gprskapalı";
                     this.pictureBox_gprskapalı.Size = new System.Drawing.Size(41, 41);
                     // 
                     // pictureBox_gprsbagli
                     // 
                     this.pictureBox_gprsbagli.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_gprsbagli.Image")));
                     this.pictureBox_gprsbagli.Location = new System.Drawing.Point(414, 172);
                     this.pictureBox_gprsbagli.Name = "pictureBox_gprsbagli";
                     this.pictureBox_gprsbagli.Size = new System.Drawing.Size(41, 41);
                     // 
                     // pictureBox_pilcokaz
                     // 
                     this.pictureBox_pilcokaz.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_pilcokaz.Image")));
                     this.pictureBox_pilcokaz.Location = new System.Drawing.Point(277, 222);
                     this.pictureBox_pilcokaz.Name = "pictureBox_pilcokaz";
                     this.pictureBox_pilcokaz.Size = new System.Drawing.Size(42, 41);
                     // 
                     // pictureBox_pilaz
                     // 
                     this.pictureBox_pilaz.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_pilaz.Image")));
                     this.pictureBox_pilaz.Location = new System.Drawing.Point(325, 222);
                     this.pictureBox_pilaz.Name = "pictureBox_pilaz";
                     this.pictureBox_pilaz.Size = new System.Drawing.Size(42, 41);
                     // 
                     // pictureBox_pilorta
                     // 
                     this.pictureBox_pilorta.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_pilorta.Image")));
                     this.pictureBox_pilorta.Location = new System.Drawing.Point(373, 222);
                     this.pictureBox_pilorta.Name = "pictureBox_pilorta";
                     this.pictureBox_pilorta.Size = new System.Drawing.Size(42, 41);
                     // 
                     // pictureBox_piliyi
                     // 
                     this.pictureBox_piliyi.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_piliyi.Image")));
                     this.pictureBox_piliyi.Location = new System.Drawing.Point(421, 222);
                     this.pictureBox_piliyi.Name = "pictureBox_piliyi";
                     this.pictureBox_piliyi.Size = new System.Drawing.Size(42, 41);
                     // 
                     // pictureBox_pilcokiyi
                     // 
                     this.pictureBox_pilcokiyi.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_pilcokiyi.Image")));
                     this.pictureBox_pilcokiyi.Location = new System.Drawing.Point(277, 269);
                     this.pictureBox_pilcokiyi.Name = "pictureBox_pilcokiyi";
                     this.pictureBox_pilcokiyi.Size = new System.Drawing.Size(42, 41);
                     // 
                     // indicatorfrm
                     // 
                     this.AutoScaleDimensions = lib.AUTOSCALEDIMENTIONS;
                     this.AutoScaleMode = AutoScaleMode.Dpi;
                     this.ClientSize = new System.Drawing.Size(480, 640);
                     this.ControlBox = false;
                     this.Controls.Add(this.pictureBox_pilcokiyi);
                     this.Controls.Add(this.pictureBox_piliyi);
                     this.Controls.Add(this.pictureBox_pilorta);
                     this.Controls.Add(this.pictureBox_pilaz);
                     this.Controls.Add(this.pictureBox_pilcokaz);
                     this.Controls.Add(this.pictureBox_gprsbagli);
                     this.Controls.Add(this.pictureBox_gprskapalı);
                     this.Controls.Add(this.pictureBox_gprskapsamdısı);
                     this.Controls.Add(this.pictureBox_gprsyok);
                     this.Controls.Add(this.pictureBox_wifibagli);
                     this.Controls.Add(this.pictureBox_wifiacik);
                     this.Controls.Add(this.pictureBox_wifikapali);
                     this.Controls.Add(this.pictureBox_wifiyok);
                     this.Controls.Add(this.pictureBox_btacik);
                     this.Controls.Add(this.pictureBox_btkapali);
                     this.Controls.Add(this.pictureBox_btyok);
                     this.Controls.Add(this.button1);
                     this.Controls.Add(this.panel8);
                     this.Controls.Add(this.panel6);
                     this.Controls.Add(this.panel5);
                     this.Controls.Add(this.panel11);
                     this.Controls.Add(this.mpanel1);
                     this.Controls.Add(this.arkaplan);
                     this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                     this.Location = new System.Drawing.Point(0, 0);
                     this.MinimizeBox = false;
                     this.Name = "indicatorfrm";
                     this.Text = "Form1";
                     this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                     this.Load += new System.EventHandler(this.indicatorfrm_Load);
                     this.panel8.ResumeLayout(false);
                     this.panel_gprs.ResumeLayout(false);
                     this.panel6.ResumeLayout(false);
                     this.panel7.ResumeLayout(false);
                     this.panel5.ResumeLayout(false);
                     this.panel_wifi.ResumeLayout(false);
                     this.panel11.ResumeLayout(false);
                     this.panel_pil.ResumeLayout(false);
                     this.mpanel1.ResumeLayout(false);
                     this.panel_bluetooth.ResumeLayout(false);
                     this.ResumeLayout(false);

		}
   
		/// <summary>
		/// Stays null in the shown code. It exists only for the Dispose override.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Only builds the controls. The rows still hold designer placeholder text until
		/// durum_ayarla runs.
		/// </summary>
		public indicatorfrm()
		{
			InitializeComponent();
		}
	    /// <summary>
	    /// durum_ayarla must run before ShowDialog, because ShowDialog blocks until the form
	    /// closes. Each call re-reads the statuses, but nothing refreshes them while the dialog is
	    /// open.
	    /// </summary>
	    public void ShowIndicator()
        {
            durum_ayarla();
            this.ShowDialog();
        }
        /// <summary>
        /// Sets each row from its lib status code. The colours follow one scheme: grey
        /// (200,200,200) means the state cannot be read, red (255,128,128) means off, yellow
        /// (255,255,128) means available but not connected, and green (128,255,128) means on or
        /// connected. A code with no matching case leaves that row's designer colour, placeholder
        /// text and icon in place.
        /// </summary>
        private void durum_ayarla()
        {
            // Bluetooth has three handled codes: -1 is grey, 0 is red and 1 is green. No case uses
            // the yellow "available but not connected" colour.
            switch (lib.LTM_ver_bluetoothdurum())
            {
                case -1:
                    {
                        panel_bluetooth.BackColor = Color.FromArgb(200,200,200);
                        label_bluetooth.Text = "Bluetooth Kontrol Edilemiyor";
                        label_bluetooth_detay.Text = "Bluetooth Donanımınız Bulunamıyor. İşletim Sistemi Sürümü Eski ya da Donanım Olmayabilir.";
                        pictureBox_bt.Image = pictureBox_btyok.Image;
                    }
                    break;
                case 0:
                    {
                        panel_bluetooth.BackColor = Color.FromArgb(255, 128, 128);
                        label_bluetooth.Text = "Bluetooth Kapalı.";
                        label_bluetooth_detay.Text = "Bluetooth Donanımınız Kapalı. Çevre Aygıtlarına Erişilemez";
                        pictureBox_bt.Image = pictureBox_btkapali.Image;
                    }
                    break;
                case 1:
                    {
                        panel_bluetooth.BackColor = Color.FromArgb(128, 255, 128);
                        label_bluetooth.Text = "Bluetooth Açık";
                        label_bluetooth_detay.Text = "Bluetooth Donanımınız Açık.";
                        pictureBox_bt.Image = pictureBox_btacik.Image;
                    }
                    break;
         
            }
            // The labels have their own BackColor, so they are re-synced to the panel after the
            // switch. Without this, a colour change made in a case would leave the labels showing
            // the designer colour as a block inside the row.
            label_bluetooth.BackColor = panel_bluetooth.BackColor;
            label_bluetooth_detay.BackColor = panel_bluetooth.BackColor;
             
            // WiFi uses all four colours. -1 is grey, 0 is red, 1 is yellow and 2 is green, and
            // each code has its own reference icon.
            switch (lib.LTM_ver_wifidurum())
            {
                case -1:
                    {
                        panel_wifi.BackColor = Color.FromArgb(200,200,200);
                        label_wifi.Text = "WiFi Control Edilemiyor.";
                        label_wifi_detay.Text = "Wifi Donanımınız Bulunamıyor. İşletim Sistemi Sürümü Eski ya da Donanım Olmayabilir.";
                          pictureBox_wifi.Image = pictureBox_wifiyok.Image;
                    }
                    break;
                case 0:
                    {
                        panel_wifi.BackColor = Color.FromArgb(255, 128, 128);
                        label_wifi.Text = "WiFi Kapalı";
                        label_wifi_detay.Text = "Wifi Donanımınız Kapalı. İnternet Bağlantınız Yok.";
                          pictureBox_wifi.Image = pictureBox_wifikapali.Image;
                    }
                    break;
                case 1:
                    {
                        panel_wifi.BackColor = Color.FromArgb(255, 255, 128);
                        label_wifi.Text = "WiFi Açık";
                        label_wifi_detay.Text = "Wifi Donanımınız Açık. Herhangi bir Sunucuya Bağlı Değil.";
                          pictureBox_wifi.Image = pictureBox_wifiacik.Image;
                    }
                    break;
                case 2:
                    {
                        panel_wifi.BackColor = Color.FromArgb(128, 255, 128);
                        label_wifi.Text = "WiFi Bağlı";
                        label_wifi_detay.Text = "Wifi Donanımınız Açık. Kablosuz Ağa Bağlanabilirsiniz.";
                         pictureBox_wifi.Image = pictureBox_wifibagli.Image;
                    }
                    break;
            }

            // This does the same label re-sync as for Bluetooth. It has to follow the switch so
            // that it picks up the colour just chosen.
            label_wifi.BackColor = panel_wifi.BackColor;
            label_wifi_detay.BackColor = panel_wifi.BackColor;
            // Codes -1 and 0 give the same grey colour, title and icon; only the detail text
            // differs. Code 1 is yellow but takes its icon from pictureBox_gprskapalı. Codes 2 and
            // 3 share the green colour and the pictureBox_gprsbagli icon, and differ only in the
            // text, GPRS or EDGE.
            switch (lib.GetGprsStatus())
            {
                case -1:
                    {
                        panel_gprs.BackColor = Color.FromArgb(200,200,200);
                        label_gprs.Text = "GPRS Kontrol Edilemiyor";
                        label_gprs_detay.Text = "GPRS Donanımınız Bulunamıyor. İşletim Sistemi Sürümü Eski ya da Donanım Olmayabilir.";
                        pictureBox_gprs.Image = pictureBox_gprsyok.Image;
                    }
                    break;
                case 0:
                    {
                        panel_gprs.BackColor = Color.FromArgb(200, 200, 200);
                        label_gprs.Text = "GPRS Kontrol Edilemiyor";
                        label_gprs_detay.Text = "GPRS Donanımı Olmayabilir ya da İşletim Sistemi Eski Olabilir.";
                       pictureBox_gprs.Image = pictureBox_gprsyok.Image;
                    }
                    break;
                case 1:
                    {
                        panel_gprs.BackColor = Color.FromArgb(255, 255, 128);
                        label_gprs.Text = "GPRS Kullanılabilir Durumda";
                        label_gprs_detay.Text = "GPRS Yayını İçerisindesiniz. GPRS Kullanılabilir Durumda.";
                          pictureBox_gprs.Image = pictureBox_gprskapalı.Image;
                    }
                    break;
                case 2:
                    {
                        panel_gprs.BackColor = Color.FromArgb(128, 255, 128);
                        label_gprs.Text = "GPRS Bağlı";
                        label_gprs_detay.Text = "GPRS Donanımı Bağlı. İnternete Erişebilirsiniz.";
                          pictureBox_gprs.Image = pictureBox_gprsbagli.Image;
                    }
                    break;
                case 3:
                    {
                        panel_gprs.BackColor = Color.FromArgb(128, 255, 128);
                        label_gprs.Text = "EDGE Bağlı";
                        label_gprs_detay.Text = "EDGE Donanımı Bağlı. İnternete Erişebilirsiniz.";
                          pictureBox_gprs.Image = pictureBox_gprsbagli.Image;
                    }
                    break;
          
            }

            // This re-syncs the GPRS labels to the row colour in the same way as the other rows.
            label_gprs.BackColor = panel_gprs.BackColor;
            label_gprs_detay.BackColor = panel_gprs.BackColor;
            // The battery switch never changes panel_pil.BackColor, so that row keeps the white
            // set in the designer. Code 0, the unreadable case, uses the same pilorta icon as code
            // 3. Only the detail text tells those two apart. Codes 1 to 5 step up from the "very
            // low" icon to the "very good" icon, and any other code leaves the placeholder text.
            switch (lib.LTM_ver_pildurum())
            {
                case 0:
                    {
                        label_pil.Text = "Pil Durumu Kontrol Edilemiyor";
                        label_pil_detay.Text = "Pil Durumu Kontrol Edilemiyor. İşletim Sistemi Sürümü Eski.";
                        pictureBox_pil.Image = pictureBox_pilorta.Image;
                    }
                    break;
                case 1:
                    {
                        label_pil.Text = "Pil Durumu";
                        label_pil_detay.Text = "Pil Durumu Çok Az. Cihazınızı Mutlaka Şarj Ediniz.";
                          pictureBox_pil.Image = pictureBox_pilcokaz.Image;
                    }
                    break;
                case 2:
                    {
                        label_pil.Text = "Pil Durumu";
                        label_pil_detay.Text = "Pil Durumu Az. Cihazınızı Şarj Ediniz.";

                           pictureBox_pil.Image = pictureBox_pilaz.Image;
                    }
                    break;
                case 3:
                    {
                        label_pil.Text = "Pil Durumu";
                        label_pil_detay.Text = "Pil Durumu Normal. Cihazınızı Şarj Etmeniz Tavsiye Edilir.";
                          pictureBox_pil.Image = pictureBox_pilorta.Image;
                    }
                    break;
                case 4:
                    {
                        label_pil.Text = "Pil Durumu";
                        label_pil_detay.Text = "Pil Durumu İyi.";
                          pictureBox_pil.Image = pictureBox_piliyi.Image;
                    }
                    break;
                case 5:
                    {
                        label_pil.Text = "Pil Durumu";
                        label_pil_detay.Text = "Pil Durumu Çok İyi.";
                        pictureBox_pil.Image = pictureBox_pilcokiyi.Image;
                    }
                    break;
            }
            // The serial is written on every call, after all four rows. It replaces the
            // "LEDTicariMobil" text that the designer put in label_cihazid.
            label_cihazid.Text = "S/N:" + lib.LTM_ver_cihazID();
        }
     /// <summary>
     /// Runs once, when ShowDialog first loads the form.
     /// </summary>
     private void indicatorfrm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The empty catch swallows any exception thrown while reading lib.background or
                // assigning it. In that case the form still opens, with no background image.
                arkaplan.Image = lib.background;
            }
            catch { } 
        }

        /// <summary>
        /// Closing a form shown with ShowDialog ends the modal loop, so control returns to the
        /// caller of ShowIndicator. This button is the only way this class offers to dismiss the
        /// page, because ControlBox is false and the border is removed.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
	}

	}
