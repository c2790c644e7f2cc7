using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace LorriNo
{
	public partial class faturafrm : System.Windows.Forms.Form
	{
		Color orjinalrenk=Color.White;
		string ModalSonuc="";
		string okunansonbarkod="";

		private bool faturayeni;

		private int eskifaturaid;
		private string eskifaturano="";
		private double eskitutar;
		private int evraktipi;

		private double bulunanmiktar=0;
		private double bulunanmiktarambalaj=0;
		private DataTable dt;
		private int kaydedilenid;
		private double sonfaturatoplam;

		private bool silmemodu=false;
		private bool iademod=false;

		private bool kampanya3uygulandi=false;
		private bool kampanya4uygulandi=false;
		private double kampanya3eskicariiskonto1;
		private double kampanya3eskicariiskonto2;
		private double[] kampanya4eskiiskonto1=new double[0];
		private double[] kampanya4eskiiskonto2=new double[0];
		private double[] kampanya4eskiiskonto3=new double[0];

		private Panel panel5;
		private Panel panel8;
		private Panel panel1;
		private Button button42;
		private Button dmfbuton;
		private Panel panel2;
		private Panel panel3;
		private Button iptalbuton;
		private Button kaydetbuton;
		private Button button5;
		private Button button1;
		private Panel panel7;
		private Label label2;
		private Label sonbarkod;
		private Label miktarlabel;
		private Label toplamlabel;
		private Panel panel4;
		private Button btnbarkod;
		private Label chunvanlabel;
		private Button btncarpi;
		private Button button4;
		private Label label1;
		private TextBox btext;
		private Label bottomtext1;
		private Label bottomtext2;
		private DataGrid dataGrid1;
		private DataGridTableStyle dataGridTableStyle1;
		private DataGridTextBoxColumn dataGridTextBoxColumn1;
		private DataGridTextBoxColumn colKOLIKASA;
		private DataGridTextBoxColumn colMIKTAR2;
		private DataGridTextBoxColumn colFIYAT;
		private DataGridTextBoxColumn colTUTAR;
		private DataGridTextBoxColumn colISKONTO1;
		private DataGridTextBoxColumn colISKONTO2;
		private DataGridTextBoxColumn colISKONTO3;
		private DataGridTextBoxColumn colBIRIM2;
		private DataGridTextBoxColumn colKOLIKASABIRIM;
		private DataGridTextBoxColumn colMIKTAR;
		private DataGridTextBoxColumn colBIRIM;
		private DataGridTextBoxColumn colKDVYUZDE;
		private Button silbuton;
		private System.Windows.Forms.Timer barkod_timer;
		private System.ComponentModel.IContainer components = null;

		public faturafrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button42 = new System.Windows.Forms.Button();
			this.dmfbuton = new System.Windows.Forms.Button();
			this.bottomtext1 = new System.Windows.Forms.Label();
			this.bottomtext2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.silbuton = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.iptalbuton = new System.Windows.Forms.Button();
			this.kaydetbuton = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.panel7 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.sonbarkod = new System.Windows.Forms.Label();
			this.miktarlabel = new System.Windows.Forms.Label();
			this.toplamlabel = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.button4 = new System.Windows.Forms.Button();
			this.btnbarkod = new System.Windows.Forms.Button();
			this.chunvanlabel = new System.Windows.Forms.Label();
			this.btncarpi = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btext = new System.Windows.Forms.TextBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colKOLIKASA = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colMIKTAR2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colFIYAT = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colTUTAR = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colISKONTO1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colISKONTO2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colISKONTO3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colBIRIM2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colKOLIKASABIRIM = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colMIKTAR = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colBIRIM = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colKDVYUZDE = new System.Windows.Forms.DataGridTextBoxColumn();
			this.barkod_timer = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel5.Location = new System.Drawing.Point(635, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(5, 480);
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel8.Location = new System.Drawing.Point(0, 0);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(5, 480);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel1.Controls.Add(this.dmfbuton);
			this.panel1.Controls.Add(this.button42);
			this.panel1.Controls.Add(this.bottomtext1);
			this.panel1.Controls.Add(this.bottomtext2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(5, 450);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(630, 30);
			// 
			// button42
			// 
			this.button42.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.button42.Location = new System.Drawing.Point(0, 0);
			this.button42.Name = "button42";
			this.button42.Size = new System.Drawing.Size(32, 28);
			this.button42.TabIndex = 11;
			this.button42.Text = "+-x/";
			this.button42.Click += new System.EventHandler(this.button42_Click_1);
			// 
			// dmfbuton
			// 
			this.dmfbuton.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.dmfbuton.Location = new System.Drawing.Point(196, 0);
			this.dmfbuton.Name = "dmfbuton";
			this.dmfbuton.Size = new System.Drawing.Size(38, 28);
			this.dmfbuton.TabIndex = 12;
			this.dmfbuton.Text = "DMF";
			this.dmfbuton.Visible = false;
			this.dmfbuton.Click += new System.EventHandler(this.button2_Click_1);
			// 
			// bottomtext1
			// 
			this.bottomtext1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.bottomtext1.Location = new System.Drawing.Point(34, 1);
			this.bottomtext1.Name = "bottomtext1";
			this.bottomtext1.Size = new System.Drawing.Size(160, 14);
			this.bottomtext1.Text = "Cari Risk Limiti 50 TL";
			// 
			// bottomtext2
			// 
			this.bottomtext2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.bottomtext2.Location = new System.Drawing.Point(34, 13);
			this.bottomtext2.Name = "bottomtext2";
			this.bottomtext2.Size = new System.Drawing.Size(160, 16);
			this.bottomtext2.Text = "Cari Bakiyesi 300 TL";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel2.Controls.Add(this.button1);
			this.panel2.Controls.Add(this.silbuton);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.kaydetbuton);
			this.panel2.Controls.Add(this.button5);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(5, 420);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(630, 30);
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.button1.Location = new System.Drawing.Point(136, 0);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 28);
			this.button1.TabIndex = 8;
			this.button1.Text = "Çıkar";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// silbuton
			// 
			this.silbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.silbuton.Location = new System.Drawing.Point(96, 0);
			this.silbuton.Name = "silbuton";
			this.silbuton.Size = new System.Drawing.Size(38, 28);
			this.silbuton.TabIndex = 9;
			this.silbuton.Text = "Sil";
			this.silbuton.Click += new System.EventHandler(this.silbuton_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel3.Controls.Add(this.iptalbuton);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(594, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(36, 30);
			// 
			// iptalbuton
			// 
			this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.iptalbuton.Location = new System.Drawing.Point(1, 0);
			this.iptalbuton.Name = "iptalbuton";
			this.iptalbuton.Size = new System.Drawing.Size(35, 28);
			this.iptalbuton.TabIndex = 10;
			this.iptalbuton.Text = "X";
			this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
			// 
			// kaydetbuton
			// 
			this.kaydetbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.kaydetbuton.Location = new System.Drawing.Point(34, 0);
			this.kaydetbuton.Name = "kaydetbuton";
			this.kaydetbuton.Size = new System.Drawing.Size(60, 28);
			this.kaydetbuton.TabIndex = 7;
			this.kaydetbuton.Text = "Kayıt";
			this.kaydetbuton.Click += new System.EventHandler(this.kaydetbuton_Click);
			// 
			// button5
			// 
			this.button5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.button5.Location = new System.Drawing.Point(0, 0);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(32, 28);
			this.button5.TabIndex = 6;
			this.button5.Text = "...";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel7.Controls.Add(this.label2);
			this.panel7.Controls.Add(this.sonbarkod);
			this.panel7.Controls.Add(this.miktarlabel);
			this.panel7.Controls.Add(this.toplamlabel);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel7.Location = new System.Drawing.Point(5, 370);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(630, 50);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(-2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(140, 23);
			this.label2.Text = "Fatura Toplamı ";
			// 
			// sonbarkod
			// 
			this.sonbarkod.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.sonbarkod.ForeColor = System.Drawing.Color.Green;
			this.sonbarkod.Location = new System.Drawing.Point(0, 35);
			this.sonbarkod.Name = "sonbarkod";
			this.sonbarkod.Size = new System.Drawing.Size(234, 17);
			this.sonbarkod.Text = "Giriş Yapılmadı";
			// 
			// miktarlabel
			// 
			this.miktarlabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.miktarlabel.ForeColor = System.Drawing.Color.Brown;
			this.miktarlabel.Location = new System.Drawing.Point(0, 21);
			this.miktarlabel.Name = "miktarlabel";
			this.miktarlabel.Size = new System.Drawing.Size(234, 14);
			this.miktarlabel.Text = "0 (0)";
			// 
			// toplamlabel
			// 
			this.toplamlabel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.toplamlabel.ForeColor = System.Drawing.Color.Navy;
			this.toplamlabel.Location = new System.Drawing.Point(141, 0);
			this.toplamlabel.Name = "toplamlabel";
			this.toplamlabel.Size = new System.Drawing.Size(93, 23);
			this.toplamlabel.Text = "0.00";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel4.Controls.Add(this.button4);
			this.panel4.Controls.Add(this.btnbarkod);
			this.panel4.Controls.Add(this.chunvanlabel);
			this.panel4.Controls.Add(this.btncarpi);
			this.panel4.Controls.Add(this.label1);
			this.panel4.Controls.Add(this.btext);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(5, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(630, 55);
			// 
			// button4
			// 
			this.button4.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
			this.button4.Location = new System.Drawing.Point(190, 23);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(44, 28);
			this.button4.TabIndex = 3;
			this.button4.Text = "Ekle";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// btnbarkod
			// 
			this.btnbarkod.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.btnbarkod.Location = new System.Drawing.Point(165, 25);
			this.btnbarkod.Name = "btnbarkod";
			this.btnbarkod.Size = new System.Drawing.Size(20, 24);
			this.btnbarkod.TabIndex = 2;
			this.btnbarkod.Text = "Bk";
			this.btnbarkod.Visible = false;
			this.btnbarkod.Click += new System.EventHandler(this.btnbarkod_Click);
			// 
			// chunvanlabel
			// 
			this.chunvanlabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
			this.chunvanlabel.Location = new System.Drawing.Point(-1, 2);
			this.chunvanlabel.Name = "chunvanlabel";
			this.chunvanlabel.Size = new System.Drawing.Size(225, 18);
			this.chunvanlabel.Text = "Örnek Firma A.Ş.";
			// 
			// btncarpi
			// 
			this.btncarpi.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.btncarpi.Location = new System.Drawing.Point(144, 25);
			this.btncarpi.Name = "btncarpi";
			this.btncarpi.Size = new System.Drawing.Size(20, 24);
			this.btncarpi.TabIndex = 1;
			this.btncarpi.Text = "X";
			this.btncarpi.Visible = false;
			this.btncarpi.Click += new System.EventHandler(this.btncarpi_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(0, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(44, 18);
			this.label1.Text = "Barkod";
			// 
			// btext
			// 
			this.btext.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.btext.Location = new System.Drawing.Point(44, 23);
			this.btext.Name = "btext";
			this.btext.Size = new System.Drawing.Size(143, 28);
			this.btext.TabIndex = 0;
			this.btext.TextChanged += new System.EventHandler(this.btext_TextChanged);
			this.btext.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btext_KeyPress);
			this.btext.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btext_KeyUp);
			this.btext.GotFocus += new System.EventHandler(this.btext_GotFocus_1);
			this.btext.LostFocus += new System.EventHandler(this.btext_LostFocus);
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(128)), ((byte)(128)));
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Location = new System.Drawing.Point(5, 55);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RowHeadersVisible = false;
			this.dataGrid1.Size = new System.Drawing.Size(630, 315);
			this.dataGrid1.TabIndex = 19;
			this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
			this.dataGrid1.Click += new System.EventHandler(this.dataGrid1_Click);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colKOLIKASA);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colMIKTAR2);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colFIYAT);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colTUTAR);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colISKONTO1);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colISKONTO2);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colISKONTO3);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colBIRIM2);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colKOLIKASABIRIM);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colMIKTAR);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colBIRIM);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colKDVYUZDE);
			this.dataGridTableStyle1.RowHeadersVisible = false;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.HeaderText = "Stok Kartı";
			this.dataGridTextBoxColumn1.MappingName = "STOKISIM";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.Width = 120;
			// 
			// colKOLIKASA
			// 
			this.colKOLIKASA.HeaderText = "Amb.";
			this.colKOLIKASA.MappingName = "KOLIKASA";
			this.colKOLIKASA.NullText = "";
			this.colKOLIKASA.Width = 35;
			// 
			// colMIKTAR2
			// 
			this.colMIKTAR2.HeaderText = "Miktar";
			this.colMIKTAR2.MappingName = "MIKTAR2";
			this.colMIKTAR2.NullText = "";
			this.colMIKTAR2.Width = 45;
			// 
			// colFIYAT
			// 
			this.colFIYAT.HeaderText = "Fiyat";
			this.colFIYAT.MappingName = "FIYAT";
			this.colFIYAT.NullText = "";
			this.colFIYAT.Width = 50;
			// 
			// colTUTAR
			// 
			this.colTUTAR.HeaderText = "Tutar";
			this.colTUTAR.MappingName = "TUTAR";
			this.colTUTAR.NullText = "";
			this.colTUTAR.Width = 55;
			// 
			// colISKONTO1
			// 
			this.colISKONTO1.HeaderText = "İsk.1";
			this.colISKONTO1.MappingName = "ISKONTO1";
			this.colISKONTO1.NullText = "";
			this.colISKONTO1.Width = 35;
			// 
			// colISKONTO2
			// 
			this.colISKONTO2.HeaderText = "İsk.2";
			this.colISKONTO2.MappingName = "ISKONTO2";
			this.colISKONTO2.NullText = "";
			this.colISKONTO2.Width = 35;
			// 
			// colISKONTO3
			// 
			this.colISKONTO3.HeaderText = "İsk.3";
			this.colISKONTO3.MappingName = "ISKONTO3";
			this.colISKONTO3.NullText = "";
			this.colISKONTO3.Width = 35;
			// 
			// colBIRIM2
			// 
			this.colBIRIM2.HeaderText = "Birim";
			this.colBIRIM2.MappingName = "BIRIM2";
			this.colBIRIM2.NullText = "";
			this.colBIRIM2.Width = 40;
			// 
			// colKOLIKASABIRIM
			// 
			this.colKOLIKASABIRIM.HeaderText = "Amb.Birim";
			this.colKOLIKASABIRIM.MappingName = "KOLIKASABIRIM";
			this.colKOLIKASABIRIM.NullText = "";
			this.colKOLIKASABIRIM.Width = 50;
			// 
			// colMIKTAR
			// 
			this.colMIKTAR.HeaderText = "Temel Miktar";
			this.colMIKTAR.MappingName = "MIKTAR";
			this.colMIKTAR.NullText = "";
			this.colMIKTAR.Width = 45;
			// 
			// colBIRIM
			// 
			this.colBIRIM.HeaderText = "Temel Birim";
			this.colBIRIM.MappingName = "BIRIM";
			this.colBIRIM.NullText = "";
			this.colBIRIM.Width = 40;
			// 
			// colKDVYUZDE
			// 
			this.colKDVYUZDE.HeaderText = "KDV %";
			this.colKDVYUZDE.MappingName = "KDVYUZDE";
			this.colKDVYUZDE.NullText = "";
			this.colKDVYUZDE.Width = 35;
			// 
			// barkod_timer
			// 
			this.barkod_timer.Interval = 50;
			this.barkod_timer.Tick += new System.EventHandler(this.barkod_timer_Tick);
			// 
			// faturafrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.panel5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "faturafrm";
			this.Text = "Fatura";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.faturafrm_Load_1);
			this.Click += new System.EventHandler(this.faturafrm_Click);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.faturafrm_KeyUp);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
