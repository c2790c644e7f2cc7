namespace LorriNo
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for Mainfrm.
    /// </summary>
    public partial class Mainfrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every panel's layout stays suspended until all its children are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mainfrm));
            this.button1 = new Button();
            this.chunvanlabel = new Label();
            this.button3 = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.ceksenetbakiyelabel = new Label();
            this.button15 = new Button();
            this.gprspanel = new Panel();
            this.panel3 = new Panel();
            this.gprsbuton = new Button();
            this.gprslabel = new Label();
            this.gprs_iconhazir = new PictureBox();
            this.gprs_iconkapali = new PictureBox();
            this.gprs_iconwifi = new PictureBox();
            this.button6 = new Button();
            this.button5 = new Button();
            this.button4 = new Button();
            this.label4 = new Label();
            this.bakiyelabel = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.button13 = new Button();
            this.siparisbutonpanel = new Panel();
            this.siparisbuton2 = new Button();
            this.siparisbuton1 = new Button();
            this.button2 = new Button();
            this.button7 = new Button();
            this.button8 = new Button();
            this.pictureBox1 = new PictureBox();
            this.button9 = new Button();
            this.button10 = new Button();
            this.stokbutonpanel = new Panel();
            this.button14 = new Button();
            this.button12 = new Button();
            this.button11 = new Button();
            this.faturabutonpanel = new Panel();
            this.faturabuton9 = new Button();
            this.faturabuton8 = new Button();
            this.faturabuton7 = new Button();
            this.faturabuton6 = new Button();
            this.faturabuton5 = new Button();
            this.faturabuton4 = new Button();
            this.faturabuton3 = new Button();
            this.faturabuton2 = new Button();
            this.faturabuton1 = new Button();
            this.timer1 = new Timer();
            this.arkaplan = new PictureBox();
            this.geributon = new Button();
            this.ileributon = new Button();
            this.nulp = new PictureBox();
            this.menubutton = new Button();
            this.beklemepanel = new Panel();
            this.pil4 = new PictureBox();
            this.pil3 = new PictureBox();
            this.pil2 = new PictureBox();
            this.pil1 = new PictureBox();
            this.pil0 = new PictureBox();
            this.kmpanel = new Panel();
            this.panel15 = new Panel();
            this.buttonc = new Button();
            this.button0 = new Button();
            this.button23 = new Button();
            this.button24 = new Button();
            this.button25 = new Button();
            this.button26 = new Button();
            this.button27 = new Button();
            this.button28 = new Button();
            this.button29 = new Button();
            this.button30 = new Button();
            this.button31 = new Button();
            this.yenikmlabel = new Label();
            this.eskikmlabel = new Label();
            this.label13 = new Label();
            this.label11 = new Label();
            this.label10 = new Label();
            this.button22 = new Button();
            this.islemlerpanel = new Panel();
            this.panel20 = new Panel();
            this.button47 = new Button();
            this.button46 = new Button();
            this.button45 = new Button();
            this.panel22 = new Panel();
            this.label27 = new Label();
            this.button44 = new Button();
            this.panel21 = new Panel();
            this.label22 = new Label();
            this.panel19 = new Panel();
            this.label21 = new Label();
            this.button38 = new Button();
            this.button37 = new Button();
            this.button36 = new Button();
            this.button35 = new Button();
            this.button34 = new Button();
            this.button33 = new Button();
            this.button32 = new Button();
            this.panel8 = new Panel();
            this.panel9 = new Panel();
            this.button16 = new Button();
            this.label5 = new Label();
            this.pictureBox5 = new PictureBox();
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.surumlabel = new Label();
            this.beklemezamanlabel = new Label();
            this.label6 = new Label();
            this.pictureBox4 = new PictureBox();
            this.panel5 = new Panel();
            this.panel10 = new Panel();
            this.button17 = new Button();
            this.label7 = new Label();
            this.pictureBox3 = new PictureBox();
            this.panel11 = new Panel();
            this.panel12 = new Panel();
            this.button19 = new Button();
            this.pictureBox2 = new PictureBox();
            this.button18 = new Button();
            this.label8 = new Label();
            this.mpanel1 = new Panel();
            this.panel13 = new Panel();
            this.button20 = new Button();
            this.label9 = new Label();
            this.pictureBox6 = new PictureBox();
            this.tusacpanel = new Panel();
            this.tusacbuton2 = new Button();
            this.tusacbuton1 = new Button();
            this.panel16 = new Panel();
            this.panel17 = new Panel();
            this.pictureBox9 = new PictureBox();
            this.label14 = new Label();
            this.tuskilidizamanlabel = new Label();
            this.label12 = new Label();
            this.pictureBox8 = new PictureBox();
            this.timer2 = new Timer();
            this.ziyaretbitirbutonpanel = new Panel();
            this.panel14 = new Panel();
            this.button41 = new Button();
            this.pictureBox7 = new PictureBox();
            this.button21 = new Button();
            this.ziyaretpanel = new Panel();
            this.ziyaretpanel2 = new Panel();
            this.panel18 = new Panel();
            this.button43 = new Button();
            this.ziyaretnottext = new TextBox();
            this.label20 = new Label();
            this.ziyaretmusteri2label = new Label();
            this.label28 = new Label();
            this.label29 = new Label();
            this.z2zaman1label = new Label();
            this.label30 = new Label();
            this.pictureBox12 = new PictureBox();
            this.z2zaman2label = new Label();
            this.pictureBox13 = new PictureBox();
            this.label31 = new Label();
            this.basariliziyaretsonucpanel = new Panel();
            this.ziyaretsiparislabel = new Label();
            this.ziyarettahsilatlabel = new Label();
            this.ziyaretsatislabel = new Label();
            this.label24 = new Label();
            this.label25 = new Label();
            this.label26 = new Label();
            this.basarisizziyaretsonucpanel = new Panel();
            this.z2combo = new ComboBox();
            this.label23 = new Label();
            this.ziyaretsecbuton = new Button();
            this.ziyaretiptalbuton = new Button();
            this.ziyaretpanel1 = new Panel();
            this.panel4 = new Panel();
            this.pictureBox11 = new PictureBox();
            this.label15 = new Label();
            this.z1zaman1label = new Label();
            this.label16 = new Label();
            this.ziyaretgpsmesajlabel = new Label();
            this.ziyarettalimatlabel = new Label();
            this.label17 = new Label();
            this.ziyaretbakiyelabel = new Label();
            this.label18 = new Label();
            this.ziyaretmusterilabel = new Label();
            this.label19 = new Label();
            this.ziyaretgpsimageacik = new PictureBox();
            this.ziyaretgpsimagekapali = new PictureBox();
            this.timertuskilidi = new Timer();
            this.ziyaretgpsmesajtimer = new Timer();
            this.ziyaretgpskontroltimer = new Timer();
            this.ziyaretzamantimer = new Timer();
            this.tahsilatbutonpanel = new Panel();
            this.button39 = new Button();
            this.button40 = new Button();
            this.bottomtext2 = new Label();
            this.dakikaliktimer = new Timer();
            this.button42 = new Button();
            this.caribilgileributon = new Button();
            this.pictureBox10 = new PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gprspanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.siparisbutonpanel.SuspendLayout();
            this.stokbutonpanel.SuspendLayout();
            this.faturabutonpanel.SuspendLayout();
            this.beklemepanel.SuspendLayout();
            this.kmpanel.SuspendLayout();
            this.panel15.SuspendLayout();
            this.islemlerpanel.SuspendLayout();
            this.panel20.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.mpanel1.SuspendLayout();
            this.panel13.SuspendLayout();
            this.tusacpanel.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel17.SuspendLayout();
            this.ziyaretbitirbutonpanel.SuspendLayout();
            this.panel14.SuspendLayout();
            this.ziyaretpanel.SuspendLayout();
            this.ziyaretpanel2.SuspendLayout();
            this.panel18.SuspendLayout();
            this.basariliziyaretsonucpanel.SuspendLayout();
            this.basarisizziyaretsonucpanel.SuspendLayout();
            this.ziyaretpanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tahsilatbutonpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.button1.Location = new Point(80, 257);
            this.button1.Name = "button1";
            this.button1.Size = new Size(119, 32);
            this.button1.TabIndex = 19;
            this.button1.Text = "Müş. Değiştir";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // chunvanlabel
            // 
            this.chunvanlabel.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.chunvanlabel.Location = new Point(4, 32);
            this.chunvanlabel.Name = "chunvanlabel";
            this.chunvanlabel.Size = new Size(232, 39);
            this.chunvanlabel.Text = "Örnek Firma A.Ş.";
            this.chunvanlabel.Visible = false;
            // 
            // button3
            // 
            this.button3.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.button3.Location = new Point(4, 257);
            this.button3.Name = "button3";
            this.button3.Size = new Size(72, 32);
            this.button3.TabIndex = 17;
            this.button3.Text = "Günlük";
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Black;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new Point(4, 77);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(231, 176);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.ceksenetbakiyelabel);
            this.panel2.Controls.Add(this.button15);
            this.panel2.Controls.Add(this.gprspanel);
            this.panel2.Controls.Add(this.button6);
            this.panel2.Controls.Add(this.button5);
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.bakiyelabel);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.button13);
            this.panel2.Location = new Point(1, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(228, 173);
            this.panel2.GotFocus += new EventHandler(this.panel2_GotFocus);
            // 
            // ceksenetbakiyelabel
            // 
            this.ceksenetbakiyelabel.Font = new Font("Arial", 10F, FontStyle.Regular);
            this.ceksenetbakiyelabel.Location = new Point(6, 32);
            this.ceksenetbakiyelabel.Name = "ceksenetbakiyelabel";
            this.ceksenetbakiyelabel.Size = new Size(215, 20);
            this.ceksenetbakiyelabel.Text = "121.00 Senet, 4500.00 Çek";
            this.ceksenetbakiyelabel.TextAlign = ContentAlignment.TopRight;
            // 
            // button15
            // 
            this.button15.Location = new Point(79, 82);
            this.button15.Name = "button15";
            this.button15.Size = new Size(72, 20);
            this.button15.TabIndex = 0;
            this.button15.Text = "button15";
            this.button15.Visible = false;
            this.button15.Click += new EventHandler(this.button15_Click);
            // 
            // gprspanel
            // 
            this.gprspanel.BackColor = Color.Black;
            this.gprspanel.Controls.Add(this.panel3);
            this.gprspanel.Location = new Point(6, 104);
            this.gprspanel.Name = "gprspanel";
            this.gprspanel.Size = new Size(216, 24);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.gprsbuton);
            this.panel3.Controls.Add(this.gprslabel);
            this.panel3.Controls.Add(this.gprs_iconhazir);
            this.panel3.Controls.Add(this.gprs_iconkapali);
            this.panel3.Controls.Add(this.gprs_iconwifi);
            this.panel3.Location = new Point(2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(212, 20);
            // 
            // gprsbuton
            // 
            this.gprsbuton.Enabled = false;
            this.gprsbuton.Location = new Point(182, 2);
            this.gprsbuton.Name = "gprsbuton";
            this.gprsbuton.Size = new Size(29, 16);
            this.gprsbuton.TabIndex = 0;
            this.gprsbuton.Text = "...";
            this.gprsbuton.Click += new EventHandler(this.gprsbuton_Click);
            // 
            // gprslabel
            // 
            this.gprslabel.Font = new Font("Arial", 7F, FontStyle.Regular);
            this.gprslabel.Location = new Point(26, 5);
            this.gprslabel.Name = "gprslabel";
            this.gprslabel.Size = new Size(150, 14);
            this.gprslabel.Text = "GPRS Hazır";
            // 
            // gprs_iconhazir
            // 
            this.gprs_iconhazir.Image = (Image)resources.GetObject("gprs_iconhazir.Image");
            this.gprs_iconhazir.Location = new Point(2, 1);
            this.gprs_iconhazir.Name = "gprs_iconhazir";
            this.gprs_iconhazir.Size = new Size(18, 18);
            this.gprs_iconhazir.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // gprs_iconkapali
            // 
            this.gprs_iconkapali.Image = (Image)resources.GetObject("gprs_iconkapali.Image");
            this.gprs_iconkapali.Location = new Point(1, 1);
            this.gprs_iconkapali.Name = "gprs_iconkapali";
            this.gprs_iconkapali.Size = new Size(18, 18);
            this.gprs_iconkapali.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // gprs_iconwifi
            // 
            this.gprs_iconwifi.Image = (Image)resources.GetObject("gprs_iconwifi.Image");
            this.gprs_iconwifi.Location = new Point(0, 1);
            this.gprs_iconwifi.Name = "gprs_iconwifi";
            this.gprs_iconwifi.Size = new Size(18, 18);
            this.gprs_iconwifi.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // button6
            // 
            this.button6.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.button6.Location = new Point(152, 132);
            this.button6.Name = "button6";
            this.button6.Size = new Size(72, 36);
            this.button6.TabIndex = 2;
            this.button6.Text = "Fatura";
            this.button6.Visible = false;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.button5.Location = new Point(76, 132);
            this.button5.Name = "button5";
            this.button5.Size = new Size(72, 36);
            this.button5.TabIndex = 3;
            this.button5.Text = "Tahsilat";
            this.button5.Visible = false;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.button4.Location = new Point(4, 132);
            this.button4.Name = "button4";
            this.button4.Size = new Size(68, 36);
            this.button4.TabIndex = 4;
            this.button4.Text = "Sipariş";
            this.button4.Visible = false;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // label4
            // 
            this.label4.Font = new Font("Arial", 9.75F, FontStyle.Regular);
            this.label4.Location = new Point(77, 52);
            this.label4.Name = "label4";
            this.label4.Size = new Size(145, 48);
            this.label4.Text = "Nakit Çalışılacak";
            // 
            // bakiyelabel
            // 
            this.bakiyelabel.Font = new Font("Arial", 14.25F, FontStyle.Regular);
            this.bakiyelabel.Location = new Point(76, 8);
            this.bakiyelabel.Name = "bakiyelabel";
            this.bakiyelabel.Size = new Size(148, 24);
            this.bakiyelabel.Text = "81.350,45 (Borç)";
            // 
            // label3
            // 
            this.label3.Location = new Point(4, 105);
            this.label3.Name = "label3";
            this.label3.Size = new Size(220, 20);
            // 
            // label2
            // 
            this.label2.Font = new Font("Arial", 9.75F, FontStyle.Bold | FontStyle.Underline);
            this.label2.Location = new Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new Size(60, 20);
            this.label2.Text = "Talimat";
            // 
            // label1
            // 
            this.label1.Font = new Font("Arial", 14.25F, FontStyle.Bold | FontStyle.Underline);
            this.label1.Location = new Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(72, 28);
            this.label1.Text = "Bakiye";
            // 
            // button13
            // 
            this.button13.Location = new Point(6, 82);
            this.button13.Name = "button13";
            this.button13.Size = new Size(72, 20);
            this.button13.TabIndex = 10;
            this.button13.Text = "button13";
            this.button13.Visible = false;
            this.button13.Click += new EventHandler(this.button13_Click_2);
            // 
            // siparisbutonpanel
            // 
            this.siparisbutonpanel.BackColor = Color.WhiteSmoke;
            this.siparisbutonpanel.Controls.Add(this.siparisbuton2);
            this.siparisbutonpanel.Controls.Add(this.siparisbuton1);
            this.siparisbutonpanel.Location = new Point(0, 325);
            this.siparisbutonpanel.Name = "siparisbutonpanel";
            this.siparisbutonpanel.Size = new Size(132, 51);
            this.siparisbutonpanel.Visible = false;
            // 
            // siparisbuton2
            // 
            this.siparisbuton2.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.siparisbuton2.Location = new Point(4, 28);
            this.siparisbuton2.Name = "siparisbuton2";
            this.siparisbuton2.Size = new Size(124, 20);
            this.siparisbuton2.TabIndex = 0;
            this.siparisbuton2.Text = "Alış Sipariş";
            this.siparisbuton2.Click += new EventHandler(this.siparisbuton2_Click);
            // 
            // siparisbuton1
            // 
            this.siparisbuton1.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.siparisbuton1.Location = new Point(4, 4);
            this.siparisbuton1.Name = "siparisbuton1";
            this.siparisbuton1.Size = new Size(124, 20);
            this.siparisbuton1.TabIndex = 1;
            this.siparisbuton1.Text = "Satış Sipariş";
            this.siparisbuton1.Click += new EventHandler(this.siparisbuton1_Click);
            // 
            // button2
            // 
            this.button2.Font = new Font("Arial", 14.25F, FontStyle.Regular);
            this.button2.Location = new Point(203, 257);
            this.button2.Name = "button2";
            this.button2.Size = new Size(32, 32);
            this.button2.TabIndex = 16;
            this.button2.Text = ">";
            this.button2.Click += new EventHandler(this.button2_Click_4);
            // 
            // button7
            // 
            this.button7.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.button7.Location = new Point(4, 4);
            this.button7.Name = "button7";
            this.button7.Size = new Size(44, 20);
            this.button7.TabIndex = 15;
            this.button7.Text = "Ekstre";
            this.button7.Visible = false;
            this.button7.Click += new EventHandler(this.button7_Click_2);
            // 
            // button8
            // 
            this.button8.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.button8.Location = new Point(39, 3);
            this.button8.Name = "button8";
            this.button8.Size = new Size(44, 20);
            this.button8.TabIndex = 14;
            this.button8.Text = "Rapor";
            this.button8.Visible = false;
            this.button8.Click += new EventHandler(this.button8_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(157, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(78, 20);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox1.Validating += new System.ComponentModel.CancelEventHandler(this.pictureBox1_Validating);
            // 
            // button9
            // 
            this.button9.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.button9.Location = new Point(130, 4);
            this.button9.Name = "button9";
            this.button9.Size = new Size(24, 20);
            this.button9.TabIndex = 12;
            this.button9.Text = "...";
            this.button9.Click += new EventHandler(this.button9_Click);
            // 
            // button10
            // 
            this.button10.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.button10.Location = new Point(89, 4);
            this.button10.Name = "button10";
            this.button10.Size = new Size(36, 20);
            this.button10.TabIndex = 11;
            this.button10.Text = "Stok";
            this.button10.Click += new EventHandler(this.button10_Click_1);
            // 
            // stokbutonpanel
            // 
            this.stokbutonpanel.BackColor = Color.WhiteSmoke;
            this.stokbutonpanel.Controls.Add(this.button14);
            this.stokbutonpanel.Controls.Add(this.button12);
            this.stokbutonpanel.Controls.Add(this.button11);
            this.stokbutonpanel.Location = new Point(172, 408);
            this.stokbutonpanel.Name = "stokbutonpanel";
            this.stokbutonpanel.Size = new Size(132, 76);
            this.stokbutonpanel.Visible = false;
            // 
            // button14
            // 
            this.button14.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.button14.Location = new Point(4, 52);
            this.button14.Name = "button14";
            this.button14.Size = new Size(124, 20);
            this.button14.TabIndex = 0;
            this.button14.Text = "Hareket Envanteri";
            this.button14.Click += new EventHandler(this.button14_Click_2);
            // 
            // button12
            // 
            this.button12.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.button12.Location = new Point(4, 28);
            this.button12.Name = "button12";
            this.button12.Size = new Size(124, 20);
            this.button12.TabIndex = 1;
            this.button12.Text = "Genel Stok Bakiyesi";
            this.button12.Click += new EventHandler(this.button12_Click);
            // 
            // button11
            // 
            this.button11.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.button11.Location = new Point(4, 4);
            this.button11.Name = "button11";
            this.button11.Size = new Size(124, 20);
            this.button11.TabIndex = 2;
            this.button11.Text = "Araç Deposu";
            this.button11.Click += new EventHandler(this.button11_Click);
            // 
            // faturabutonpanel
            // 
            this.faturabutonpanel.BackColor = Color.WhiteSmoke;
            this.faturabutonpanel.Controls.Add(this.faturabuton9);
            this.faturabutonpanel.Controls.Add(this.faturabuton8);
            this.faturabutonpanel.Controls.Add(this.faturabuton7);
            this.faturabutonpanel.Controls.Add(this.faturabuton6);
            this.faturabutonpanel.Controls.Add(this.faturabuton5);
            this.faturabutonpanel.Controls.Add(this.faturabuton4);
            this.faturabutonpanel.Controls.Add(this.faturabuton3);
            this.faturabutonpanel.Controls.Add(this.faturabuton2);
            this.faturabutonpanel.Controls.Add(this.faturabuton1);
            this.faturabutonpanel.Location = new Point(97, 425);
            this.faturabutonpanel.Name = "faturabutonpanel";
            this.faturabutonpanel.Size = new Size(132, 196);
            this.faturabutonpanel.Visible = false;
            // 
            // faturabuton9
            // 
            this.faturabuton9.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.faturabuton9.Location = new Point(4, 173);
            this.faturabuton9.Name = "faturabuton9";
            this.faturabuton9.Size = new Size(124, 18);
            this.faturabuton9.TabIndex = 8;
            this.faturabuton9.Text = "Perakende Satış";
            this.faturabuton9.Click += new EventHandler(this.faturabuton9_Click);
            // 
            // faturabuton8
            // 
            this.faturabuton8.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.faturabuton8.Location = new Point(4, 152);
            this.faturabuton8.Name = "faturabuton8";
            this.faturabuton8.Size = new Size(124, 18);
            this.faturabuton8.TabIndex = 0;
            this.faturabuton8.Text = "Alış İade İrsaliyesi";
            this.faturabuton8.Click += new EventHandler(this.faturabutton8_Click);
            // 
            // faturabuton7
            // 
            this.faturabuton7.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.faturabuton7.Location = new Point(4, 131);
            this.faturabuton7.Name = "faturabuton7";
            this.faturabuton7.Size = new Size(124, 18);
            this.faturabuton7.TabIndex = 1;
            this.faturabuton7.Text = "Alış İade Faturası";
            this.faturabuton7.Click += new EventHandler(this.faturabutton7_Click);
            // 
            // faturabuton6
            // 
            this.faturabuton6.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.faturabuton6.Location = new Point(4, 110);
            this.faturabuton6.Name = "faturabuton6";
            this.faturabuton6.Size = new Size(124, 18);
            this.faturabuton6.TabIndex = 2;
            this.faturabuton6.Text = "Satış İade İrsaliyesi";
            this.faturabuton6.Click += new EventHandler(this.faturabutton6_Click);
            // 
            // faturabuton5
            // 
            this.faturabuton5.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.faturabuton5.Location = new Point(4, 89);
            this.faturabuton5.Name = "faturabuton5";
            this.faturabuton5.Size = new Size(124, 18);
            this.faturabuton5.TabIndex = 3;
            this.faturabuton5.Text = "Satış İade Faturası";
            this.faturabuton5.Click += new EventHandler(this.faturabutton5_Click);
            // 
            // faturabuton4
            // 
            this.faturabuton4.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.faturabuton4.Location = new Point(4, 68);
            this.faturabuton4.Name = "faturabuton4";
            this.faturabuton4.Size = new Size(124, 18);
            this.faturabuton4.TabIndex = 4;
            this.faturabuton4.Text = "Alış İrsaliyesi";
            this.faturabuton4.Click += new EventHandler(this.faturabuton4_Click);
            // 
            // faturabuton3
            // 
            this.faturabuton3.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.faturabuton3.Location = new Point(4, 47);
            this.faturabuton3.Name = "faturabuton3";
            this.faturabuton3.Size = new Size(124, 18);
            this.faturabuton3.TabIndex = 5;
            this.faturabuton3.Text = "Alış Faturası";
            this.faturabuton3.Click += new EventHandler(this.faturabuton3_Click);
            // 
            // faturabuton2
            // 
            this.faturabuton2.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.faturabuton2.Location = new Point(4, 26);
            this.faturabuton2.Name = "faturabuton2";
            this.faturabuton2.Size = new Size(124, 18);
            this.faturabuton2.TabIndex = 6;
            this.faturabuton2.Text = "Satış İrsaliyesi";
            this.faturabuton2.Click += new EventHandler(this.faturabuton2_Click);
            // 
            // faturabuton1
            // 
            this.faturabuton1.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.faturabuton1.Location = new Point(4, 5);
            this.faturabuton1.Name = "faturabuton1";
            this.faturabuton1.Size = new Size(124, 18);
            this.faturabuton1.TabIndex = 7;
            this.faturabuton1.Text = "Satış Faturası";
            this.faturabuton1.Click += new EventHandler(this.faturabuton1_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // arkaplan
            // 
            this.arkaplan.Location = new Point(0, 0);
            this.arkaplan.Name = "arkaplan";
            this.arkaplan.Size = new Size(239, 324);
            this.arkaplan.SizeMode = PictureBoxSizeMode.StretchImage;
            this.arkaplan.Paint += new PaintEventHandler(this.arkaplan_Paint);
            // 
            // geributon
            // 
            this.geributon.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.geributon.Location = new Point(4, 32);
            this.geributon.Name = "geributon";
            this.geributon.Size = new Size(24, 40);
            this.geributon.TabIndex = 10;
            this.geributon.Text = "<";
            this.geributon.Visible = false;
            this.geributon.Click += new EventHandler(this.geributon_Click);
            // 
            // ileributon
            // 
            this.ileributon.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.ileributon.Location = new Point(211, 32);
            this.ileributon.Name = "ileributon";
            this.ileributon.Size = new Size(24, 40);
            this.ileributon.TabIndex = 9;
            this.ileributon.Text = ">";
            this.ileributon.Visible = false;
            this.ileributon.Click += new EventHandler(this.ileributon_Click);
            // 
            // nulp
            // 
            this.nulp.Location = new Point(904, -124);
            this.nulp.Name = "nulp";
            this.nulp.Size = new Size(239, 324);
            this.nulp.SizeMode = PictureBoxSizeMode.StretchImage;
            this.nulp.ParentChanged += new EventHandler(this.nulp_ParentChanged);
            // 
            // menubutton
            // 
            this.menubutton.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.menubutton.Location = new Point(4, 4);
            this.menubutton.Name = "menubutton";
            this.menubutton.Size = new Size(82, 20);
            this.menubutton.TabIndex = 7;
            this.menubutton.Text = "Menü";
            this.menubutton.Click += new EventHandler(this.menubutton_Click);
            // 
            // beklemepanel
            // 
            this.beklemepanel.BackColor = Color.FromArgb(192, 192, 225);
            this.beklemepanel.Controls.Add(this.pil4);
            this.beklemepanel.Controls.Add(this.pil3);
            this.beklemepanel.Controls.Add(this.pil2);
            this.beklemepanel.Controls.Add(this.pil1);
            this.beklemepanel.Controls.Add(this.pil0);
            this.beklemepanel.Controls.Add(this.kmpanel);
            this.beklemepanel.Controls.Add(this.islemlerpanel);
            this.beklemepanel.Controls.Add(this.panel8);
            this.beklemepanel.Controls.Add(this.panel6);
            this.beklemepanel.Controls.Add(this.panel5);
            this.beklemepanel.Controls.Add(this.panel11);
            this.beklemepanel.Controls.Add(this.mpanel1);
            this.beklemepanel.Location = new Point(349, 32);
            this.beklemepanel.Name = "beklemepanel";
            this.beklemepanel.Size = new Size(508, 368);
            this.beklemepanel.Visible = false;
            this.beklemepanel.GotFocus += new EventHandler(this.beklemepanel_GotFocus);
            // 
            // pil4
            // 
            this.pil4.Image = (Image)resources.GetObject("pil4.Image");
            this.pil4.Location = new Point(38, 340);
            this.pil4.Name = "pil4";
            this.pil4.Size = new Size(25, 21);
            // 
            // pil3
            // 
            this.pil3.Image = (Image)resources.GetObject("pil3.Image");
            this.pil3.Location = new Point(76, 340);
            this.pil3.Name = "pil3";
            this.pil3.Size = new Size(25, 21);
            // 
            // pil2
            // 
            this.pil2.Image = (Image)resources.GetObject("pil2.Image");
            this.pil2.Location = new Point(114, 340);
            this.pil2.Name = "pil2";
            this.pil2.Size = new Size(25, 21);
            // 
            // pil1
            // 
            this.pil1.Image = (Image)resources.GetObject("pil1.Image");
            this.pil1.Location = new Point(154, 340);
            this.pil1.Name = "pil1";
            this.pil1.Size = new Size(25, 21);
            // 
            // pil0
            // 
            this.pil0.Image = (Image)resources.GetObject("pil0.Image");
            this.pil0.Location = new Point(186, 340);
            this.pil0.Name = "pil0";
            this.pil0.Size = new Size(25, 21);
            // 
            // kmpanel
            // 
            this.kmpanel.BackColor = Color.Black;
            this.kmpanel.Controls.Add(this.panel15);
            this.kmpanel.Location = new Point(269, -30);
            this.kmpanel.Name = "kmpanel";
            this.kmpanel.Size = new Size(231, 161);
            this.kmpanel.Visible = false;
            // 
            // panel15
            // 
            this.panel15.BackColor = Color.White;
            this.panel15.Controls.Add(this.buttonc);
            this.panel15.Controls.Add(this.button0);
            this.panel15.Controls.Add(this.button23);
            this.panel15.Controls.Add(this.button24);
            this.panel15.Controls.Add(this.button25);
            this.panel15.Controls.Add(this.button26);
            this.panel15.Controls.Add(this.button27);
            this.panel15.Controls.Add(this.button28);
            this.panel15.Controls.Add(this.button29);
            this.panel15.Controls.Add(this.button30);
            this.panel15.Controls.Add(this.button31);
            this.panel15.Controls.Add(this.yenikmlabel);
            this.panel15.Controls.Add(this.eskikmlabel);
            this.panel15.Controls.Add(this.label13);
            this.panel15.Controls.Add(this.label11);
            this.panel15.Controls.Add(this.label10);
            this.panel15.Controls.Add(this.button22);
            this.panel15.Location = new Point(1, 1);
            this.panel15.Name = "panel15";
            this.panel15.Size = new Size(228, 158);
            // 
            // buttonc
            // 
            this.buttonc.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.buttonc.Location = new Point(184, 96);
            this.buttonc.Name = "buttonc";
            this.buttonc.Size = new Size(40, 24);
            this.buttonc.TabIndex = 0;
            this.buttonc.Text = "C";
            this.buttonc.Click += new EventHandler(this.buttonc_Click);
            // 
            // button0
            // 
            this.button0.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button0.Location = new Point(104, 96);
            this.button0.Name = "button0";
            this.button0.Size = new Size(40, 24);
            this.button0.TabIndex = 1;
            this.button0.Text = "0";
            this.button0.Click += new EventHandler(this.button0_Click);
            // 
            // button23
            // 
            this.button23.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button23.Location = new Point(184, 72);
            this.button23.Name = "button23";
            this.button23.Size = new Size(40, 24);
            this.button23.TabIndex = 2;
            this.button23.Text = "9";
            this.button23.Click += new EventHandler(this.button23_Click);
            // 
            // button24
            // 
            this.button24.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button24.Location = new Point(144, 72);
            this.button24.Name = "button24";
            this.button24.Size = new Size(40, 24);
            this.button24.TabIndex = 3;
            this.button24.Text = "8";
            this.button24.Click += new EventHandler(this.button24_Click);
            // 
            // button25
            // 
            this.button25.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button25.Location = new Point(104, 72);
            this.button25.Name = "button25";
            this.button25.Size = new Size(40, 24);
            this.button25.TabIndex = 4;
            this.button25.Text = "7";
            this.button25.Click += new EventHandler(this.button25_Click);
            // 
            // button26
            // 
            this.button26.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button26.Location = new Point(184, 48);
            this.button26.Name = "button26";
            this.button26.Size = new Size(40, 24);
            this.button26.TabIndex = 5;
            this.button26.Text = "6";
            this.button26.Click += new EventHandler(this.button26_Click);
            // 
            // button27
            // 
            this.button27.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button27.Location = new Point(144, 48);
            this.button27.Name = "button27";
            this.button27.Size = new Size(40, 24);
            this.button27.TabIndex = 6;
            this.button27.Text = "5";
            this.button27.Click += new EventHandler(this.button27_Click);
            // 
            // button28
            // 
            this.button28.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button28.Location = new Point(104, 48);
            this.button28.Name = "button28";
            this.button28.Size = new Size(40, 24);
            this.button28.TabIndex = 7;
            this.button28.Text = "4";
            this.button28.Click += new EventHandler(this.button28_Click);
            // 
            // button29
            // 
            this.button29.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button29.Location = new Point(184, 24);
            this.button29.Name = "button29";
            this.button29.Size = new Size(40, 24);
            this.button29.TabIndex = 8;
            this.button29.Text = "3";
            this.button29.Click += new EventHandler(this.button29_Click);
            // 
            // button30
            // 
            this.button30.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button30.Location = new Point(144, 24);
            this.button30.Name = "button30";
            this.button30.Size = new Size(40, 24);
            this.button30.TabIndex = 9;
            this.button30.Text = "2";
            this.button30.Click += new EventHandler(this.button30_Click);
            // 
            // button31
            // 
            this.button31.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.button31.Location = new Point(104, 24);
            this.button31.Name = "button31";
            this.button31.Size = new Size(40, 24);
            this.button31.TabIndex = 10;
            this.button31.Text = "1";
            this.button31.Click += new EventHandler(this.button31_Click);
            // 
            // yenikmlabel
            // 
            this.yenikmlabel.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            this.yenikmlabel.Location = new Point(24, 85);
            this.yenikmlabel.Name = "yenikmlabel";
            this.yenikmlabel.Size = new Size(72, 16);
            this.yenikmlabel.Text = "-";
            this.yenikmlabel.TextAlign = ContentAlignment.TopRight;
            // 
            // eskikmlabel
            // 
            this.eskikmlabel.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            this.eskikmlabel.Location = new Point(24, 53);
            this.eskikmlabel.Name = "eskikmlabel";
            this.eskikmlabel.Size = new Size(72, 16);
            this.eskikmlabel.Text = "141836";
            this.eskikmlabel.TextAlign = ContentAlignment.TopRight;
            // 
            // label13
            // 
            this.label13.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.label13.Location = new Point(2, 74);
            this.label13.Name = "label13";
            this.label13.Size = new Size(70, 16);
            this.label13.Text = "Yeni Km";
            // 
            // label11
            // 
            this.label11.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.label11.Location = new Point(2, 40);
            this.label11.Name = "label11";
            this.label11.Size = new Size(70, 16);
            this.label11.Text = "Önceki Km";
            // 
            // label10
            // 
            this.label10.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.label10.Location = new Point(2, 2);
            this.label10.Name = "label10";
            this.label10.Size = new Size(206, 30);
            this.label10.Text = "Çalışmaya Başlamak İçin Araç Km'si Belirtin.";
            // 
            // button22
            // 
            this.button22.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.button22.Location = new Point(104, 128);
            this.button22.Name = "button22";
            this.button22.Size = new Size(120, 24);
            this.button22.TabIndex = 16;
            this.button22.Text = "Tamam";
            this.button22.Click += new EventHandler(this.button22_Click);
            // 
            // islemlerpanel
            // 
            this.islemlerpanel.BackColor = Color.Black;
            this.islemlerpanel.Controls.Add(this.panel20);
            this.islemlerpanel.Location = new Point(260, 128);
            this.islemlerpanel.Name = "islemlerpanel";
            this.islemlerpanel.Size = new Size(231, 216);
            this.islemlerpanel.Visible = false;
            // 
            // panel20
            // 
            this.panel20.BackColor = Color.White;
            this.panel20.Controls.Add(this.button47);
            this.panel20.Controls.Add(this.button46);
            this.panel20.Controls.Add(this.button45);
            this.panel20.Controls.Add(this.panel22);
            this.panel20.Controls.Add(this.label27);
            this.panel20.Controls.Add(this.button44);
            this.panel20.Controls.Add(this.panel21);
            this.panel20.Controls.Add(this.label22);
            this.panel20.Controls.Add(this.panel19);
            this.panel20.Controls.Add(this.label21);
            this.panel20.Controls.Add(this.button38);
            this.panel20.Controls.Add(this.button37);
            this.panel20.Controls.Add(this.button36);
            this.panel20.Controls.Add(this.button35);
            this.panel20.Controls.Add(this.button34);
            this.panel20.Controls.Add(this.button33);
            this.panel20.Controls.Add(this.button32);
            this.panel20.Location = new Point(1, 1);
            this.panel20.Name = "panel20";
            this.panel20.Size = new Size(228, 213);
            // 
            // button47
            // 
            this.button47.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button47.Location = new Point(121, 99);
            this.button47.Name = "button47";
            this.button47.Size = new Size(98, 24);
            this.button47.TabIndex = 34;
            this.button47.Text = "Yük.Sat.İade Rap.";
            this.button47.Click += new EventHandler(this.button47_Click);
            // 
            // button46
            // 
            this.button46.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button46.Location = new Point(64, 184);
            this.button46.Name = "button46";
            this.button46.Size = new Size(51, 24);
            this.button46.TabIndex = 27;
            this.button46.Text = "Harita";
            this.button46.Click += new EventHandler(this.button46_Click);
            // 
            // button45
            // 
            this.button45.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button45.Location = new Point(121, 148);
            this.button45.Name = "button45";
            this.button45.Size = new Size(98, 24);
            this.button45.TabIndex = 20;
            this.button45.Text = "Çevrimiçi İşlemler";
            this.button45.Click += new EventHandler(this.button45_Click);
            // 
            // panel22
            // 
            this.panel22.BackColor = Color.Black;
            this.panel22.Location = new Point(7, 142);
            this.panel22.Name = "panel22";
            this.panel22.Size = new Size(212, 2);
            // 
            // label27
            // 
            this.label27.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label27.Location = new Point(4, 128);
            this.label27.Name = "label27";
            this.label27.Size = new Size(149, 20);
            this.label27.Text = "Çevrimiçi Çalışma";
            // 
            // button44
            // 
            this.button44.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button44.Location = new Point(7, 148);
            this.button44.Name = "button44";
            this.button44.Size = new Size(108, 24);
            this.button44.TabIndex = 17;
            this.button44.Text = "Çevimriçi Gönder";
            this.button44.Click += new EventHandler(this.button44_Click);
            // 
            // panel21
            // 
            this.panel21.BackColor = Color.Black;
            this.panel21.Location = new Point(8, 17);
            this.panel21.Name = "panel21";
            this.panel21.Size = new Size(212, 2);
            // 
            // label22
            // 
            this.label22.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label22.Location = new Point(5, 3);
            this.label22.Name = "label22";
            this.label22.Size = new Size(149, 16);
            this.label22.Text = "İşlemler";
            // 
            // panel19
            // 
            this.panel19.BackColor = Color.Black;
            this.panel19.Location = new Point(7, 64);
            this.panel19.Name = "panel19";
            this.panel19.Size = new Size(212, 2);
            // 
            // label21
            // 
            this.label21.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label21.Location = new Point(4, 50);
            this.label21.Name = "label21";
            this.label21.Size = new Size(149, 20);
            this.label21.Text = "Stok";
            // 
            // button38
            // 
            this.button38.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button38.Location = new Point(7, 184);
            this.button38.Name = "button38";
            this.button38.Size = new Size(54, 24);
            this.button38.TabIndex = 6;
            this.button38.Text = "Sistem";
            this.button38.Click += new EventHandler(this.button38_Click);
            // 
            // button37
            // 
            this.button37.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.button37.Location = new Point(121, 184);
            this.button37.Name = "button37";
            this.button37.Size = new Size(98, 24);
            this.button37.TabIndex = 0;
            this.button37.Text = "Geri Dön >>";
            this.button37.Click += new EventHandler(this.button37_Click);
            // 
            // button36
            // 
            this.button36.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button36.Location = new Point(7, 99);
            this.button36.Name = "button36";
            this.button36.Size = new Size(108, 24);
            this.button36.TabIndex = 1;
            this.button36.Text = "Stok Har. Env.";
            this.button36.Click += new EventHandler(this.button36_Click);
            // 
            // button35
            // 
            this.button35.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button35.Location = new Point(121, 70);
            this.button35.Name = "button35";
            this.button35.Size = new Size(98, 24);
            this.button35.TabIndex = 2;
            this.button35.Text = "Genel Stok";
            this.button35.Click += new EventHandler(this.button35_Click);
            // 
            // button34
            // 
            this.button34.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button34.Location = new Point(7, 70);
            this.button34.Name = "button34";
            this.button34.Size = new Size(108, 24);
            this.button34.TabIndex = 3;
            this.button34.Text = "Araç Deposu";
            this.button34.Click += new EventHandler(this.button34_Click);
            // 
            // button33
            // 
            this.button33.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button33.Location = new Point(121, 23);
            this.button33.Name = "button33";
            this.button33.Size = new Size(98, 24);
            this.button33.TabIndex = 4;
            this.button33.Text = "Gün Sonu Rap.";
            this.button33.Click += new EventHandler(this.button33_Click);
            // 
            // button32
            // 
            this.button32.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button32.Location = new Point(7, 23);
            this.button32.Name = "button32";
            this.button32.Size = new Size(108, 24);
            this.button32.TabIndex = 5;
            this.button32.Text = "Günlük";
            this.button32.Click += new EventHandler(this.button32_Click);
            // 
            // panel8
            // 
            this.panel8.BackColor = Color.Black;
            this.panel8.Controls.Add(this.panel9);
            this.panel8.Location = new Point(4, 183);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(231, 53);
            // 
            // panel9
            // 
            this.panel9.BackColor = Color.White;
            this.panel9.Controls.Add(this.button16);
            this.panel9.Controls.Add(this.label5);
            this.panel9.Controls.Add(this.pictureBox5);
            this.panel9.Location = new Point(1, 1);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(228, 50);
            // 
            // button16
            // 
            this.button16.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.button16.Location = new Point(88, 22);
            this.button16.Name = "button16";
            this.button16.Size = new Size(136, 24);
            this.button16.TabIndex = 0;
            this.button16.Text = "Tuş Kilidi";
            this.button16.Click += new EventHandler(this.button16_Click);
            // 
            // label5
            // 
            this.label5.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.label5.Location = new Point(43, 5);
            this.label5.Name = "label5";
            this.label5.Size = new Size(182, 33);
            this.label5.Text = "Ekranı Kilitle ve Kullanıma Kapat";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = (Image)resources.GetObject("pictureBox5.Image");
            this.pictureBox5.Location = new Point(8, 9);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(32, 32);
            this.pictureBox5.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // panel6
            // 
            this.panel6.BackColor = Color.Black;
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Location = new Point(4, 6);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(231, 65);
            // 
            // panel7
            // 
            this.panel7.BackColor = Color.White;
            this.panel7.Controls.Add(this.surumlabel);
            this.panel7.Controls.Add(this.beklemezamanlabel);
            this.panel7.Controls.Add(this.label6);
            this.panel7.Controls.Add(this.pictureBox4);
            this.panel7.Location = new Point(1, 1);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(228, 62);
            // 
            // surumlabel
            // 
            this.surumlabel.Font = new Font("Arial", 7F, FontStyle.Regular);
            this.surumlabel.Location = new Point(99, 19);
            this.surumlabel.Name = "surumlabel";
            this.surumlabel.Size = new Size(125, 11);
            this.surumlabel.Text = "S4.0";
            // 
            // beklemezamanlabel
            // 
            this.beklemezamanlabel.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.beklemezamanlabel.Location = new Point(8, 40);
            this.beklemezamanlabel.Name = "beklemezamanlabel";
            this.beklemezamanlabel.Size = new Size(216, 17);
            this.beklemezamanlabel.Text = "ZalneFen";
            this.beklemezamanlabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // label6
            // 
            this.label6.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.label6.Location = new Point(99, 5);
            this.label6.Name = "label6";
            this.label6.Size = new Size(120, 18);
            this.label6.Text = "ZalneFen";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = (Image)resources.GetObject("pictureBox4.Image");
            this.pictureBox4.Location = new Point(8, 8);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(88, 21);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // panel5
            // 
            this.panel5.BackColor = Color.Black;
            this.panel5.Controls.Add(this.panel10);
            this.panel5.Location = new Point(4, 129);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(231, 53);
            // 
            // panel10
            // 
            this.panel10.BackColor = Color.White;
            this.panel10.Controls.Add(this.button17);
            this.panel10.Controls.Add(this.label7);
            this.panel10.Controls.Add(this.pictureBox3);
            this.panel10.Location = new Point(1, 1);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(228, 50);
            // 
            // button17
            // 
            this.button17.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.button17.Location = new Point(88, 22);
            this.button17.Name = "button17";
            this.button17.Size = new Size(136, 24);
            this.button17.TabIndex = 0;
            this.button17.Text = "İşlemler";
            this.button17.Click += new EventHandler(this.button17_Click);
            // 
            // label7
            // 
            this.label7.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.label7.Location = new Point(43, 5);
            this.label7.Name = "label7";
            this.label7.Size = new Size(182, 33);
            this.label7.Text = "İşlemler, Raporlar ve Ayarlar";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = (Image)resources.GetObject("pictureBox3.Image");
            this.pictureBox3.Location = new Point(8, 9);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(32, 32);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // panel11
            // 
            this.panel11.BackColor = Color.Black;
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Location = new Point(4, 238);
            this.panel11.Name = "panel11";
            this.panel11.Size = new Size(231, 53);
            // 
            // panel12
            // 
            this.panel12.BackColor = Color.White;
            this.panel12.Controls.Add(this.button19);
            this.panel12.Controls.Add(this.pictureBox2);
            this.panel12.Controls.Add(this.button18);
            this.panel12.Controls.Add(this.label8);
            this.panel12.Location = new Point(1, 1);
            this.panel12.Name = "panel12";
            this.panel12.Size = new Size(228, 50);
            // 
            // button19
            // 
            this.button19.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.button19.Location = new Point(88, 22);
            this.button19.Name = "button19";
            this.button19.Size = new Size(136, 24);
            this.button19.TabIndex = 0;
            this.button19.Text = "Kapat";
            this.button19.Click += new EventHandler(this.button19_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(8, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(32, 32);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // button18
            // 
            this.button18.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.button18.Location = new Point(147, 22);
            this.button18.Name = "button18";
            this.button18.Size = new Size(77, 24);
            this.button18.TabIndex = 2;
            this.button18.Text = "Geri Dön";
            this.button18.Click += new EventHandler(this.button18_Click);
            // 
            // label8
            // 
            this.label8.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.label8.Location = new Point(43, 4);
            this.label8.Name = "label8";
            this.label8.Size = new Size(182, 24);
            this.label8.Text = "Uygulamayı Kapat / Geri Dön";
            // 
            // mpanel1
            // 
            this.mpanel1.BackColor = Color.Black;
            this.mpanel1.Controls.Add(this.panel13);
            this.mpanel1.Location = new Point(4, 75);
            this.mpanel1.Name = "mpanel1";
            this.mpanel1.Size = new Size(231, 53);
            // 
            // panel13
            // 
            this.panel13.BackColor = Color.White;
            this.panel13.Controls.Add(this.button20);
            this.panel13.Controls.Add(this.label9);
            this.panel13.Controls.Add(this.pictureBox6);
            this.panel13.Location = new Point(1, 1);
            this.panel13.Name = "panel13";
            this.panel13.Size = new Size(228, 50);
            // 
            // button20
            // 
            this.button20.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.button20.Location = new Point(88, 22);
            this.button20.Name = "button20";
            this.button20.Size = new Size(136, 24);
            this.button20.TabIndex = 0;
            this.button20.Text = "Müşteri Seç";
            this.button20.Click += new EventHandler(this.button20_Click);
            // 
            // label9
            // 
            this.label9.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.label9.Location = new Point(44, 5);
            this.label9.Name = "label9";
            this.label9.Size = new Size(182, 32);
            this.label9.Text = "Devam Etmek için Müşteri Seçin";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = (Image)resources.GetObject("pictureBox6.Image");
            this.pictureBox6.Location = new Point(8, 9);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(32, 32);
            this.pictureBox6.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // tusacpanel
            // 
            this.tusacpanel.BackColor = Color.FromArgb(192, 192, 225);
            this.tusacpanel.Controls.Add(this.tusacbuton2);
            this.tusacpanel.Controls.Add(this.tusacbuton1);
            this.tusacpanel.Controls.Add(this.panel16);
            this.tusacpanel.Location = new Point(744, 452);
            this.tusacpanel.Name = "tusacpanel";
            this.tusacpanel.Size = new Size(260, 368);
            this.tusacpanel.Visible = false;
            // 
            // tusacbuton2
            // 
            this.tusacbuton2.Font = new Font("Arial", 14.25F, FontStyle.Regular);
            this.tusacbuton2.Location = new Point(160, 252);
            this.tusacbuton2.Name = "tusacbuton2";
            this.tusacbuton2.Size = new Size(72, 36);
            this.tusacbuton2.TabIndex = 0;
            this.tusacbuton2.Text = "Aç";
            this.tusacbuton2.Click += new EventHandler(this.tusacbuton2_Click);
            // 
            // tusacbuton1
            // 
            this.tusacbuton1.Font = new Font("Arial", 14.25F, FontStyle.Regular);
            this.tusacbuton1.Location = new Point(8, 252);
            this.tusacbuton1.Name = "tusacbuton1";
            this.tusacbuton1.Size = new Size(72, 36);
            this.tusacbuton1.TabIndex = 1;
            this.tusacbuton1.Text = "Aç";
            this.tusacbuton1.Click += new EventHandler(this.tusacbuton1_Click);
            // 
            // panel16
            // 
            this.panel16.BackColor = Color.Black;
            this.panel16.Controls.Add(this.panel17);
            this.panel16.Location = new Point(4, 6);
            this.panel16.Name = "panel16";
            this.panel16.Size = new Size(231, 163);
            // 
            // panel17
            // 
            this.panel17.BackColor = Color.White;
            this.panel17.Controls.Add(this.pictureBox9);
            this.panel17.Controls.Add(this.label14);
            this.panel17.Controls.Add(this.tuskilidizamanlabel);
            this.panel17.Controls.Add(this.label12);
            this.panel17.Controls.Add(this.pictureBox8);
            this.panel17.Location = new Point(1, 1);
            this.panel17.Name = "panel17";
            this.panel17.Size = new Size(228, 160);
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = (Image)resources.GetObject("pictureBox9.Image");
            this.pictureBox9.Location = new Point(102, 107);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new Size(32, 32);
            this.pictureBox9.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // label14
            // 
            this.label14.Location = new Point(6, 142);
            this.label14.Name = "label14";
            this.label14.Size = new Size(218, 17);
            this.label14.Text = "Ekran Kilitli";
            this.label14.TextAlign = ContentAlignment.TopCenter;
            // 
            // tuskilidizamanlabel
            // 
            this.tuskilidizamanlabel.Font = new Font("Arial", 21.75F, FontStyle.Bold);
            this.tuskilidizamanlabel.Location = new Point(8, 40);
            this.tuskilidizamanlabel.Name = "tuskilidizamanlabel";
            this.tuskilidizamanlabel.Size = new Size(216, 64);
            this.tuskilidizamanlabel.Text = "ZalneFen";
            this.tuskilidizamanlabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // label12
            // 
            this.label12.Font = new Font("Arial", 12F, FontStyle.Regular);
            this.label12.Location = new Point(96, 12);
            this.label12.Name = "label12";
            this.label12.Size = new Size(128, 17);
            this.label12.Text = "ZalneFen";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = (Image)resources.GetObject("pictureBox8.Image");
            this.pictureBox8.Location = new Point(8, 9);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new Size(88, 22);
            this.pictureBox8.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 400;
            this.timer2.Tick += new EventHandler(this.timer2_Tick);
            // 
            // ziyaretbitirbutonpanel
            // 
            this.ziyaretbitirbutonpanel.BackColor = Color.Black;
            this.ziyaretbitirbutonpanel.Controls.Add(this.panel14);
            this.ziyaretbitirbutonpanel.Location = new Point(348, 480);
            this.ziyaretbitirbutonpanel.Name = "ziyaretbitirbutonpanel";
            this.ziyaretbitirbutonpanel.Size = new Size(231, 33);
            this.ziyaretbitirbutonpanel.Visible = false;
            // 
            // panel14
            // 
            this.panel14.BackColor = Color.White;
            this.panel14.Controls.Add(this.button41);
            this.panel14.Controls.Add(this.pictureBox7);
            this.panel14.Controls.Add(this.button21);
            this.panel14.Location = new Point(1, 1);
            this.panel14.Name = "panel14";
            this.panel14.Size = new Size(228, 30);
            // 
            // button41
            // 
            this.button41.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.button41.Location = new Point(40, 4);
            this.button41.Name = "button41";
            this.button41.Size = new Size(47, 22);
            this.button41.TabIndex = 2;
            this.button41.Text = "...";
            this.button41.Click += new EventHandler(this.button41_Click);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = (Image)resources.GetObject("pictureBox7.Image");
            this.pictureBox7.Location = new Point(2, -1);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Size(32, 32);
            this.pictureBox7.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // button21
            // 
            this.button21.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.button21.Location = new Point(93, 4);
            this.button21.Name = "button21";
            this.button21.Size = new Size(131, 22);
            this.button21.TabIndex = 1;
            this.button21.Text = "Ziyareti Bitir";
            this.button21.Click += new EventHandler(this.button21_Click_1);
            // 
            // ziyaretpanel
            // 
            this.ziyaretpanel.BackColor = Color.FromArgb(192, 192, 225);
            this.ziyaretpanel.Controls.Add(this.ziyaretpanel2);
            this.ziyaretpanel.Controls.Add(this.ziyaretsecbuton);
            this.ziyaretpanel.Controls.Add(this.ziyaretiptalbuton);
            this.ziyaretpanel.Controls.Add(this.ziyaretpanel1);
            this.ziyaretpanel.Location = new Point(331, 462);
            this.ziyaretpanel.Name = "ziyaretpanel";
            this.ziyaretpanel.Size = new Size(496, 368);
            this.ziyaretpanel.Visible = false;
            // 
            // ziyaretpanel2
            // 
            this.ziyaretpanel2.BackColor = Color.Black;
            this.ziyaretpanel2.Controls.Add(this.panel18);
            this.ziyaretpanel2.Location = new Point(257, 44);
            this.ziyaretpanel2.Name = "ziyaretpanel2";
            this.ziyaretpanel2.Size = new Size(231, 244);
            // 
            // panel18
            // 
            this.panel18.BackColor = Color.White;
            this.panel18.Controls.Add(this.button43);
            this.panel18.Controls.Add(this.ziyaretnottext);
            this.panel18.Controls.Add(this.label20);
            this.panel18.Controls.Add(this.ziyaretmusteri2label);
            this.panel18.Controls.Add(this.label28);
            this.panel18.Controls.Add(this.label29);
            this.panel18.Controls.Add(this.z2zaman1label);
            this.panel18.Controls.Add(this.label30);
            this.panel18.Controls.Add(this.pictureBox12);
            this.panel18.Controls.Add(this.z2zaman2label);
            this.panel18.Controls.Add(this.pictureBox13);
            this.panel18.Controls.Add(this.label31);
            this.panel18.Controls.Add(this.basariliziyaretsonucpanel);
            this.panel18.Controls.Add(this.basarisizziyaretsonucpanel);
            this.panel18.Location = new Point(1, 1);
            this.panel18.Name = "panel18";
            this.panel18.Size = new Size(228, 241);
            // 
            // button43
            // 
            this.button43.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.button43.Location = new Point(196, 114);
            this.button43.Name = "button43";
            this.button43.Size = new Size(24, 19);
            this.button43.TabIndex = 21;
            this.button43.Text = "...";
            this.button43.Click += new EventHandler(this.button43_Click);
            // 
            // ziyaretnottext
            // 
            this.ziyaretnottext.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.ziyaretnottext.Location = new Point(43, 114);
            this.ziyaretnottext.MaxLength = 30;
            this.ziyaretnottext.Name = "ziyaretnottext";
            this.ziyaretnottext.Size = new Size(153, 19);
            this.ziyaretnottext.TabIndex = 22;
            // 
            // label20
            // 
            this.label20.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.label20.Location = new Point(6, 116);
            this.label20.Name = "label20";
            this.label20.Size = new Size(44, 16);
            this.label20.Text = "Not";
            // 
            // ziyaretmusteri2label
            // 
            this.ziyaretmusteri2label.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.ziyaretmusteri2label.Location = new Point(66, 32);
            this.ziyaretmusteri2label.Name = "ziyaretmusteri2label";
            this.ziyaretmusteri2label.Size = new Size(158, 13);
            this.ziyaretmusteri2label.Text = "ÖRNEK MARKET";
            // 
            // label28
            // 
            this.label28.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label28.Location = new Point(6, 32);
            this.label28.Name = "label28";
            this.label28.Size = new Size(59, 16);
            this.label28.Text = "Müşteri";
            // 
            // label29
            // 
            this.label29.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.label29.Location = new Point(43, 199);
            this.label29.Name = "label29";
            this.label29.Size = new Size(163, 16);
            this.label29.Text = "Ziyaret Bitiş Saati";
            // 
            // z2zaman1label
            // 
            this.z2zaman1label.Font = new Font("Arial", 14.25F, FontStyle.Regular);
            this.z2zaman1label.Location = new Point(51, 175);
            this.z2zaman1label.Name = "z2zaman1label";
            this.z2zaman1label.Size = new Size(172, 24);
            this.z2zaman1label.Text = "25.11.2008 - 00:21";
            this.z2zaman1label.TextAlign = ContentAlignment.TopRight;
            // 
            // label30
            // 
            this.label30.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.label30.Location = new Point(43, 160);
            this.label30.Name = "label30";
            this.label30.Size = new Size(163, 16);
            this.label30.Text = "Ziyaret Başlangıç Saati";
            // 
            // pictureBox12
            // 
            this.pictureBox12.Image = (Image)resources.GetObject("pictureBox12.Image");
            this.pictureBox12.Location = new Point(6, 161);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new Size(32, 32);
            this.pictureBox12.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // z2zaman2label
            // 
            this.z2zaman2label.Font = new Font("Arial", 14.25F, FontStyle.Regular);
            this.z2zaman2label.Location = new Point(51, 214);
            this.z2zaman2label.Name = "z2zaman2label";
            this.z2zaman2label.Size = new Size(172, 24);
            this.z2zaman2label.Text = "25.11.2008 - 00:21";
            this.z2zaman2label.TextAlign = ContentAlignment.TopRight;
            // 
            // pictureBox13
            // 
            this.pictureBox13.Image = (Image)resources.GetObject("pictureBox13.Image");
            this.pictureBox13.Location = new Point(6, 200);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new Size(32, 32);
            this.pictureBox13.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // label31
            // 
            this.label31.Font = new Font("Arial", 14.25F, FontStyle.Regular);
            this.label31.Location = new Point(3, 2);
            this.label31.Name = "label31";
            this.label31.Size = new Size(189, 22);
            this.label31.Text = "Ziyaret Sonu";
            // 
            // basariliziyaretsonucpanel
            // 
            this.basariliziyaretsonucpanel.BackColor = Color.White;
            this.basariliziyaretsonucpanel.Controls.Add(this.ziyaretsiparislabel);
            this.basariliziyaretsonucpanel.Controls.Add(this.ziyarettahsilatlabel);
            this.basariliziyaretsonucpanel.Controls.Add(this.ziyaretsatislabel);
            this.basariliziyaretsonucpanel.Controls.Add(this.label24);
            this.basariliziyaretsonucpanel.Controls.Add(this.label25);
            this.basariliziyaretsonucpanel.Controls.Add(this.label26);
            this.basariliziyaretsonucpanel.Location = new Point(3, 50);
            this.basariliziyaretsonucpanel.Name = "basariliziyaretsonucpanel";
            this.basariliziyaretsonucpanel.Size = new Size(222, 58);
            // 
            // ziyaretsiparislabel
            // 
            this.ziyaretsiparislabel.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.ziyaretsiparislabel.Location = new Point(67, 37);
            this.ziyaretsiparislabel.Name = "ziyaretsiparislabel";
            this.ziyaretsiparislabel.Size = new Size(150, 16);
            this.ziyaretsiparislabel.Text = "55.00";
            // 
            // ziyarettahsilatlabel
            // 
            this.ziyarettahsilatlabel.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.ziyarettahsilatlabel.Location = new Point(67, 21);
            this.ziyarettahsilatlabel.Name = "ziyarettahsilatlabel";
            this.ziyarettahsilatlabel.Size = new Size(150, 16);
            this.ziyarettahsilatlabel.Text = "100.00";
            // 
            // ziyaretsatislabel
            // 
            this.ziyaretsatislabel.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.ziyaretsatislabel.Location = new Point(67, 5);
            this.ziyaretsatislabel.Name = "ziyaretsatislabel";
            this.ziyaretsatislabel.Size = new Size(150, 16);
            this.ziyaretsatislabel.Text = "117,25";
            // 
            // label24
            // 
            this.label24.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label24.Location = new Point(3, 37);
            this.label24.Name = "label24";
            this.label24.Size = new Size(59, 16);
            this.label24.Text = "Sipariş";
            // 
            // label25
            // 
            this.label25.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label25.Location = new Point(3, 21);
            this.label25.Name = "label25";
            this.label25.Size = new Size(58, 16);
            this.label25.Text = "Tahsilat";
            // 
            // label26
            // 
            this.label26.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label26.Location = new Point(3, 5);
            this.label26.Name = "label26";
            this.label26.Size = new Size(54, 16);
            this.label26.Text = "Fatura";
            // 
            // basarisizziyaretsonucpanel
            // 
            this.basarisizziyaretsonucpanel.BackColor = Color.White;
            this.basarisizziyaretsonucpanel.Controls.Add(this.z2combo);
            this.basarisizziyaretsonucpanel.Controls.Add(this.label23);
            this.basarisizziyaretsonucpanel.Location = new Point(3, 50);
            this.basarisizziyaretsonucpanel.Name = "basarisizziyaretsonucpanel";
            this.basarisizziyaretsonucpanel.Size = new Size(222, 58);
            // 
            // z2combo
            // 
            this.z2combo.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.z2combo.Items.Add("<Ziyaret Sonucu Seçin>");
            this.z2combo.Items.Add("Ürün İstemiyor");
            this.z2combo.Items.Add("Rafta Ürün Var");
            this.z2combo.Items.Add("İşyeri Kapalı");
            this.z2combo.Items.Add("Sorumlu Yok");
            this.z2combo.Items.Add("Stoğu Fazla");
            this.z2combo.Items.Add("Rakip Stoğu Fazla");
            this.z2combo.Items.Add("Ürünlerimizi Tercih Etmiyor");
            this.z2combo.Items.Add("Sorumlu Yok");
            this.z2combo.Items.Add("Ürün Çalışıldı, Sipariş Alınamadı");
            this.z2combo.Location = new Point(3, 33);
            this.z2combo.Name = "z2combo";
            this.z2combo.Size = new Size(216, 20);
            this.z2combo.TabIndex = 5;
            // 
            // label23
            // 
            this.label23.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label23.Location = new Point(3, 16);
            this.label23.Name = "label23";
            this.label23.Size = new Size(172, 16);
            this.label23.Text = "İşlem Yapılmadı. Sepeb:";
            // 
            // ziyaretsecbuton
            // 
            this.ziyaretsecbuton.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.ziyaretsecbuton.Location = new Point(4, 257);
            this.ziyaretsecbuton.Name = "ziyaretsecbuton";
            this.ziyaretsecbuton.Size = new Size(120, 32);
            this.ziyaretsecbuton.TabIndex = 1;
            this.ziyaretsecbuton.Text = "Ziyarete Başla";
            this.ziyaretsecbuton.Click += new EventHandler(this.ziyaret_secbuton_Click);
            // 
            // ziyaretiptalbuton
            // 
            this.ziyaretiptalbuton.Font = new Font("Arial", 14F, FontStyle.Regular);
            this.ziyaretiptalbuton.Location = new Point(190, 257);
            this.ziyaretiptalbuton.Name = "ziyaretiptalbuton";
            this.ziyaretiptalbuton.Size = new Size(44, 32);
            this.ziyaretiptalbuton.TabIndex = 2;
            this.ziyaretiptalbuton.Text = "X";
            this.ziyaretiptalbuton.Click += new EventHandler(this.ziyaret_iptalbuton_Click);
            // 
            // ziyaretpanel1
            // 
            this.ziyaretpanel1.BackColor = Color.Black;
            this.ziyaretpanel1.Controls.Add(this.panel4);
            this.ziyaretpanel1.Location = new Point(3, 6);
            this.ziyaretpanel1.Name = "ziyaretpanel1";
            this.ziyaretpanel1.Size = new Size(231, 218);
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.White;
            this.panel4.Controls.Add(this.pictureBox11);
            this.panel4.Controls.Add(this.label15);
            this.panel4.Controls.Add(this.z1zaman1label);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.ziyaretgpsmesajlabel);
            this.panel4.Controls.Add(this.ziyarettalimatlabel);
            this.panel4.Controls.Add(this.label17);
            this.panel4.Controls.Add(this.ziyaretbakiyelabel);
            this.panel4.Controls.Add(this.label18);
            this.panel4.Controls.Add(this.ziyaretmusterilabel);
            this.panel4.Controls.Add(this.label19);
            this.panel4.Controls.Add(this.ziyaretgpsimageacik);
            this.panel4.Controls.Add(this.ziyaretgpsimagekapali);
            this.panel4.Location = new Point(1, 1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(228, 215);
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = (Image)resources.GetObject("pictureBox11.Image");
            this.pictureBox11.Location = new Point(6, 90);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new Size(32, 32);
            this.pictureBox11.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // label15
            // 
            this.label15.Font = new Font("Arial", 14.25F, FontStyle.Regular);
            this.label15.Location = new Point(3, 2);
            this.label15.Name = "label15";
            this.label15.Size = new Size(189, 22);
            this.label15.Text = "Ziyaret Başlangıcı";
            // 
            // z1zaman1label
            // 
            this.z1zaman1label.Font = new Font("Arial", 14.25F, FontStyle.Regular);
            this.z1zaman1label.Location = new Point(49, 104);
            this.z1zaman1label.Name = "z1zaman1label";
            this.z1zaman1label.Size = new Size(172, 32);
            this.z1zaman1label.Text = "25.11.2008 - 00:21";
            this.z1zaman1label.TextAlign = ContentAlignment.TopRight;
            // 
            // label16
            // 
            this.label16.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.label16.Location = new Point(43, 88);
            this.label16.Name = "label16";
            this.label16.Size = new Size(163, 16);
            this.label16.Text = "Ziyaret Başlangıç Saati";
            // 
            // ziyaretgpsmesajlabel
            // 
            this.ziyaretgpsmesajlabel.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.ziyaretgpsmesajlabel.ForeColor = Color.FromArgb(192, 0, 0);
            this.ziyaretgpsmesajlabel.Location = new Point(32, 183);
            this.ziyaretgpsmesajlabel.Name = "ziyaretgpsmesajlabel";
            this.ziyaretgpsmesajlabel.Size = new Size(192, 29);
            this.ziyaretgpsmesajlabel.Text = "Dikkat! Ziyaretiniz GPS tarafından onaylanmıyor";
            // 
            // ziyarettalimatlabel
            // 
            this.ziyarettalimatlabel.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.ziyarettalimatlabel.Location = new Point(60, 64);
            this.ziyarettalimatlabel.Name = "ziyarettalimatlabel";
            this.ziyarettalimatlabel.Size = new Size(164, 16);
            this.ziyarettalimatlabel.Text = "Nakit Çalışılacak";
            // 
            // label17
            // 
            this.label17.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label17.Location = new Point(4, 64);
            this.label17.Name = "label17";
            this.label17.Size = new Size(52, 16);
            this.label17.Text = "Talimat";
            // 
            // ziyaretbakiyelabel
            // 
            this.ziyaretbakiyelabel.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.ziyaretbakiyelabel.Location = new Point(60, 48);
            this.ziyaretbakiyelabel.Name = "ziyaretbakiyelabel";
            this.ziyaretbakiyelabel.Size = new Size(164, 16);
            this.ziyaretbakiyelabel.Text = "104,75 (Borç)";
            // 
            // label18
            // 
            this.label18.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label18.Location = new Point(4, 48);
            this.label18.Name = "label18";
            this.label18.Size = new Size(52, 16);
            this.label18.Text = "Bakiye";
            // 
            // ziyaretmusterilabel
            // 
            this.ziyaretmusterilabel.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.ziyaretmusterilabel.Location = new Point(60, 32);
            this.ziyaretmusterilabel.Name = "ziyaretmusterilabel";
            this.ziyaretmusterilabel.Size = new Size(164, 13);
            this.ziyaretmusterilabel.Text = "ÖRNEK MARKET";
            // 
            // label19
            // 
            this.label19.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label19.Location = new Point(4, 32);
            this.label19.Name = "label19";
            this.label19.Size = new Size(52, 16);
            this.label19.Text = "Müşteri";
            // 
            // ziyaretgpsimageacik
            // 
            this.ziyaretgpsimageacik.Image = (Image)resources.GetObject("ziyaretgpsimageacik.Image");
            this.ziyaretgpsimageacik.Location = new Point(6, 189);
            this.ziyaretgpsimageacik.Name = "ziyaretgpsimageacik";
            this.ziyaretgpsimageacik.Size = new Size(18, 18);
            this.ziyaretgpsimageacik.SizeMode = PictureBoxSizeMode.StretchImage;
            this.ziyaretgpsimageacik.Visible = false;
            // 
            // ziyaretgpsimagekapali
            // 
            this.ziyaretgpsimagekapali.Image = (Image)resources.GetObject("ziyaretgpsimagekapali.Image");
            this.ziyaretgpsimagekapali.Location = new Point(6, 189);
            this.ziyaretgpsimagekapali.Name = "ziyaretgpsimagekapali";
            this.ziyaretgpsimagekapali.Size = new Size(18, 18);
            this.ziyaretgpsimagekapali.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // timertuskilidi
            // 
            this.timertuskilidi.Interval = 3000;
            this.timertuskilidi.Tick += new EventHandler(this.timertuskilidi_Tick);
            // 
            // ziyaretgpsmesajtimer
            // 
            this.ziyaretgpsmesajtimer.Interval = 750;
            this.ziyaretgpsmesajtimer.Tick += new EventHandler(this.ziyaretgpsmesajtimer_Tick);
            // 
            // ziyaretgpskontroltimer
            // 
            this.ziyaretgpskontroltimer.Interval = 1500;
            this.ziyaretgpskontroltimer.Tick += new EventHandler(this.ziyaretgpskontroltimer_Tick);
            // 
            // ziyaretzamantimer
            // 
            this.ziyaretzamantimer.Interval = 3000;
            this.ziyaretzamantimer.Tick += new EventHandler(this.ziyaretzamantimer_Tick);
            // 
            // tahsilatbutonpanel
            // 
            this.tahsilatbutonpanel.BackColor = Color.WhiteSmoke;
            this.tahsilatbutonpanel.Controls.Add(this.button39);
            this.tahsilatbutonpanel.Controls.Add(this.button40);
            this.tahsilatbutonpanel.Location = new Point(57, 381);
            this.tahsilatbutonpanel.Name = "tahsilatbutonpanel";
            this.tahsilatbutonpanel.Size = new Size(132, 51);
            this.tahsilatbutonpanel.Visible = false;
            // 
            // button39
            // 
            this.button39.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.button39.Location = new Point(4, 28);
            this.button39.Name = "button39";
            this.button39.Size = new Size(124, 20);
            this.button39.TabIndex = 0;
            this.button39.Text = "Evrak Tahsilat";
            this.button39.Click += new EventHandler(this.button39_Click);
            // 
            // button40
            // 
            this.button40.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.button40.Location = new Point(4, 4);
            this.button40.Name = "button40";
            this.button40.Size = new Size(124, 20);
            this.button40.TabIndex = 1;
            this.button40.Text = "Tahsilat";
            this.button40.Click += new EventHandler(this.button40_Click);
            // 
            // bottomtext2
            // 
            this.bottomtext2.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.bottomtext2.Location = new Point(40, 289);
            this.bottomtext2.Name = "bottomtext2";
            this.bottomtext2.Size = new Size(181, 16);
            this.bottomtext2.Text = "Cari Bakiyesi 300 TL";
            this.bottomtext2.Visible = false;
            // 
            // dakikaliktimer
            // 
            this.dakikaliktimer.Enabled = true;
            this.dakikaliktimer.Interval = 200000;
            this.dakikaliktimer.Tick += new EventHandler(this.dakikaliktimer_Tick);
            // 
            // button42
            // 
            this.button42.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.button42.Location = new Point(4, 291);
            this.button42.Name = "button42";
            this.button42.Size = new Size(32, 21);
            this.button42.TabIndex = 22;
            this.button42.Text = "+-x/";
            this.button42.Click += new EventHandler(this.button42_Click);
            // 
            // caribilgileributon
            // 
            this.caribilgileributon.Font = new Font("Arial", 8.25F, FontStyle.Regular);
            this.caribilgileributon.Location = new Point(89, 4);
            this.caribilgileributon.Name = "caribilgileributon";
            this.caribilgileributon.Size = new Size(38, 20);
            this.caribilgileributon.TabIndex = 23;
            this.caribilgileributon.Text = "Cari";
            this.caribilgileributon.Click += new EventHandler(this.caribilgileributon_Click);
            // 
            // pictureBox10
            // 
            this.pictureBox10.Location = new Point(884, 221);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new Size(239, 324);
            this.pictureBox10.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // Mainfrm
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.FromArgb(192, 192, 225);
            this.ClientSize = new Size(834, 627);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox10);
            this.Controls.Add(this.tusacpanel);
            this.Controls.Add(this.ziyaretpanel);
            this.Controls.Add(this.beklemepanel);
            this.Controls.Add(this.caribilgileributon);
            this.Controls.Add(this.button42);
            this.Controls.Add(this.bottomtext2);
            this.Controls.Add(this.tahsilatbutonpanel);
            this.Controls.Add(this.ziyaretbitirbutonpanel);
            this.Controls.Add(this.faturabutonpanel);
            this.Controls.Add(this.siparisbutonpanel);
            this.Controls.Add(this.stokbutonpanel);
            this.Controls.Add(this.menubutton);
            this.Controls.Add(this.nulp);
            this.Controls.Add(this.ileributon);
            this.Controls.Add(this.geributon);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.chunvanlabel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.arkaplan);
            this.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Mainfrm";
            this.Text = "ZalneFen V4.0";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Form1_Load);
            this.Closed += new EventHandler(this.Mainfrm_Closed);
            this.GotFocus += new EventHandler(this.Mainfrm_GotFocus);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gprspanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.siparisbutonpanel.ResumeLayout(false);
            this.stokbutonpanel.ResumeLayout(false);
            this.faturabutonpanel.ResumeLayout(false);
            this.beklemepanel.ResumeLayout(false);
            this.kmpanel.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.islemlerpanel.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.mpanel1.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.tusacpanel.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.ziyaretbitirbutonpanel.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.ziyaretpanel.ResumeLayout(false);
            this.ziyaretpanel2.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            this.basariliziyaretsonucpanel.ResumeLayout(false);
            this.basarisizziyaretsonucpanel.ResumeLayout(false);
            this.ziyaretpanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tahsilatbutonpanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
