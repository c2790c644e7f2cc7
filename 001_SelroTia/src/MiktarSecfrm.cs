/*
 * Shows a full-screen numeric keypad dialog that asks for a quantity, a package count or a plain
 * value such as a price, VAT percent or discount, and returns the number typed. The four-argument
 * sec sets the title, colour and secimtip from the prompt kind, fills the unit or package radio
 * rows from fields on mainfrm.m, and blocks in ShowDialog. The six-argument sec first resets the
 * reused controls, the balance line and the partial-quantity box, then calls the four-argument one
 * with altiparametre set. Digit and dot keys build the text in ff. Kaydet parses it, may convert a
 * quantity to the base unit and writes the chosen unit back to mainfrm.m, while İptal returns -1.
 * Callers therefore fill the unit fields on mainfrm.m before sec and read them after it returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe; 
using mainfrm = LorriNo.Mainfrm;
namespace SelroTia
{
 public class miktarsecfrm : System.Windows.Forms.Form
 {
  private System.Windows.Forms.Button button2;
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
  private System.Windows.Forms.Button button10;
  private System.Windows.Forms.Button button11;
  private System.Windows.Forms.Label label4;
  private System.Windows.Forms.Label stokisimlabel;
  private System.Windows.Forms.Button button1;
 
  /// <summary>
  /// Result handed back by sec: zeroed before each show, then set by Kaydet (possibly
  /// unit-converted) or to -1 by İptal.
  /// </summary>
  public double modalsonuc=0;
  private System.Windows.Forms.Label birimlabel;
  private System.Windows.Forms.Button brmbuton;
  private System.Windows.Forms.Panel brmpaneldis;
  private System.Windows.Forms.Panel brmpanelic;
  private System.Windows.Forms.RadioButton brm4;
  private System.Windows.Forms.RadioButton brm3;
  private System.Windows.Forms.RadioButton brm2;
  private System.Windows.Forms.RadioButton brm1;
    
  /// <summary>
  /// True while ff still shows the untouched starting value, so the first digit or dot replaces it
  /// instead of appending to it.
  /// </summary>
  private bool yenifiyat;
  private System.Windows.Forms.Timer brmpaneltimer;

  /// <summary>
  /// 0 = quantity, 1 = package count, 2 = plain value; the click handlers use it to pick which unit
  /// fields to read and write. The four-argument sec sets it only for "Miktar" and "AmbalajMiktar",
  /// so any other prompt keeps the previous value unless the six-argument overload sets 2.
  /// </summary>
  public int secimtip=0;

  // LorriNo's documents: birimdegistirmemod lets the quantity prompt change the unit (and
  // convert to the base unit); sonramiktarsec tells a price or discount prompt's caller to
  // apply the value to only part of the line's quantity.
  public bool birimdegistirmemod=false;
  public bool sonramiktarsec=false;
  /// <summary>
  /// True only while the six-argument sec is running, which includes the whole modal session, so
  /// the four-argument sec and Kaydet can tell which overload started the prompt.
  /// </summary>
  private bool altiparametre=false;
  private System.Windows.Forms.CheckBox sonramiktarcheck;
  private System.Windows.Forms.Label bakiyelabel;

  public miktarsecfrm()
  {
   InitializeComponent();
  }
 
  protected override void Dispose(bool disposing)
  {
   base.Dispose(disposing);
  }
 

  /// <summary>
  /// Button captions, not names, give the digit: button11 types 1 and button10 types 2. ff is
  /// read-only, so only the keypad changes it. The unit panel starts hidden behind brmbuton, and
  /// the 300 ms timer closes it again after a row is picked.
  /// </summary>
  private void InitializeComponent()
  {
            button2 = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            ff = new System.Windows.Forms.TextBox();
            buttonc = new System.Windows.Forms.Button();
            buttonn = new System.Windows.Forms.Button();
            button0 = new System.Windows.Forms.Button();
            button9 = new System.Windows.Forms.Button();
            button8 = new System.Windows.Forms.Button();
            button7 = new System.Windows.Forms.Button();
            button6 = new System.Windows.Forms.Button();
            button5 = new System.Windows.Forms.Button();
            button4 = new System.Windows.Forms.Button();
            button3 = new System.Windows.Forms.Button();
            button10 = new System.Windows.Forms.Button();
            button11 = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            birimlabel = new System.Windows.Forms.Label();
            stokisimlabel = new System.Windows.Forms.Label();
            brmbuton = new System.Windows.Forms.Button();
            brmpaneldis = new System.Windows.Forms.Panel();
            brmpanelic = new System.Windows.Forms.Panel();
            brm4 = new System.Windows.Forms.RadioButton();
            brm3 = new System.Windows.Forms.RadioButton();
            brm2 = new System.Windows.Forms.RadioButton();
            brm1 = new System.Windows.Forms.RadioButton();
            brmpaneltimer = new System.Windows.Forms.Timer();
            sonramiktarcheck = new System.Windows.Forms.CheckBox();
            bakiyelabel = new System.Windows.Forms.Label();
            this.brmpaneldis.SuspendLayout();
            this.brmpanelic.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            button2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            button2.Location = new System.Drawing.Point(164, 188);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(70, 28);
            button2.TabIndex = 16;
            button2.Text = "İptal";
            button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            button1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            button1.Location = new System.Drawing.Point(84, 188);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(76, 28);
            button1.TabIndex = 17;
            button1.Text = "Kaydet";
            button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ff
            // 
            ff.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            ff.Location = new System.Drawing.Point(3, 81);
            ff.Name = "ff";
            ff.ReadOnly = true;
            this.ff.Size = new System.Drawing.Size(104, 28);
            ff.TabIndex = 2;
            ff.Text = "0";
            ff.WordWrap = false;
            // 
            // buttonc
            // 
            buttonc.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            buttonc.Location = new System.Drawing.Point(192, 144);
            buttonc.Name = "buttonc";
            buttonc.Size = new System.Drawing.Size(40, 28);
            buttonc.TabIndex = 3;
            buttonc.Text = "C";
            buttonc.Click += new System.EventHandler(this.buttonc_Click);
            // 
            // buttonn
            // 
            buttonn.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            buttonn.Location = new System.Drawing.Point(152, 144);
            buttonn.Name = "buttonn";
            buttonn.Size = new System.Drawing.Size(40, 28);
            buttonn.TabIndex = 4;
            buttonn.Text = ".";
            buttonn.Click += new System.EventHandler(this.buttonn_Click);
            // 
            // button0
            // 
            button0.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button0.Location = new System.Drawing.Point(112, 144);
            button0.Name = "button0";
            button0.Size = new System.Drawing.Size(40, 28);
            button0.TabIndex = 5;
            button0.Text = "0";
            button0.Click += new System.EventHandler(this.button0_Click);
            // 
            // button9
            // 
            button9.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button9.Location = new System.Drawing.Point(192, 116);
            button9.Name = "button9";
            button9.Size = new System.Drawing.Size(40, 28);
            button9.TabIndex = 6;
            button9.Text = "9";
            button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button8
            // 
            button8.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button8.Location = new System.Drawing.Point(152, 116);
            button8.Name = "button8";
            button8.Size = new System.Drawing.Size(40, 28);
            button8.TabIndex = 7;
            button8.Text = "8";
            button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button7
            // 
            button7.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button7.Location = new System.Drawing.Point(112, 116);
            button7.Name = "button7";
            button7.Size = new System.Drawing.Size(40, 28);
            button7.TabIndex = 8;
            button7.Text = "7";
            button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            button6.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button6.Location = new System.Drawing.Point(192, 88);
            button6.Name = "button6";
            button6.Size = new System.Drawing.Size(40, 28);
            button6.TabIndex = 9;
            button6.Text = "6";
            button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            button5.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button5.Location = new System.Drawing.Point(152, 88);
            button5.Name = "button5";
            button5.Size = new System.Drawing.Size(40, 28);
            button5.TabIndex = 10;
            button5.Text = "5";
            button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            button4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button4.Location = new System.Drawing.Point(112, 88);
            button4.Name = "button4";
            button4.Size = new System.Drawing.Size(40, 28);
            button4.TabIndex = 11;
            button4.Text = "4";
            button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            button3.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button3.Location = new System.Drawing.Point(192, 60);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(40, 28);
            button3.TabIndex = 12;
            button3.Text = "3";
            button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button10
            // 
            button10.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button10.Location = new System.Drawing.Point(152, 60);
            button10.Name = "button10";
            button10.Size = new System.Drawing.Size(40, 28);
            button10.TabIndex = 13;
            button10.Text = "2";
            button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            button11.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            button11.Location = new System.Drawing.Point(112, 60);
            button11.Name = "button11";
            button11.Size = new System.Drawing.Size(40, 28);
            button11.TabIndex = 14;
            button11.Text = "1";
            button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // label4
            // 
            label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            label4.Location = new System.Drawing.Point(3, 57);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(97, 20);
            label4.Text = "Miktar";
            // 
            // birimlabel
            // 
            birimlabel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            birimlabel.Location = new System.Drawing.Point(4, 116);
            birimlabel.Name = "birimlabel";
            birimlabel.Size = new System.Drawing.Size(104, 20);
            birimlabel.Text = "KG.";
            birimlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // stokisimlabel
            // 
            stokisimlabel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular);
            stokisimlabel.Location = new System.Drawing.Point(3, 4);
            stokisimlabel.Name = "stokisimlabel";
            stokisimlabel.Size = new System.Drawing.Size(232, 48);
            stokisimlabel.Text = "Ürün ismi";
            // 
            // brmbuton
            // 
            brmbuton.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            brmbuton.Location = new System.Drawing.Point(3, 116);
            brmbuton.Name = "brmbuton";
            brmbuton.Size = new System.Drawing.Size(104, 29);
            brmbuton.TabIndex = 33;
            brmbuton.Text = "ADET";
            brmbuton.Visible = false;
            brmbuton.Click += new System.EventHandler(this.brmbuton_Click_1);
            // 
            // brmpaneldis
            // 
            brmpaneldis.BackColor = System.Drawing.Color.Black;
            brmpaneldis.Controls.Add(brmpanelic);
            brmpaneldis.Location = new System.Drawing.Point(106, 116);
            brmpaneldis.Name = "brmpaneldis";
            brmpaneldis.Size = new System.Drawing.Size(128, 90);
            brmpaneldis.Visible = false;
            // 
            // brmpanelic
            // 
            brmpanelic.BackColor = System.Drawing.Color.White;
            brmpanelic.Controls.Add(brm4);
            brmpanelic.Controls.Add(brm3);
            brmpanelic.Controls.Add(brm2);
            brmpanelic.Controls.Add(brm1);
            brmpanelic.Location = new System.Drawing.Point(1, 1);
            brmpanelic.Name = "brmpanelic";
            brmpanelic.Size = new System.Drawing.Size(125, 87);
            // 
            // brm4
            // 
            brm4.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            brm4.Location = new System.Drawing.Point(3, 63);
            brm4.Name = "brm4";
            brm4.Size = new System.Drawing.Size(115, 20);
            brm4.TabIndex = 3;
            brm4.Text = "KOLİ (x4000)";
            brm4.Click += new System.EventHandler(this.brm4_Click_1);
            // 
            // brm3
            // 
            brm3.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            brm3.Location = new System.Drawing.Point(3, 43);
            brm3.Name = "brm3";
            brm3.Size = new System.Drawing.Size(115, 20);
            brm3.TabIndex = 2;
            brm3.Text = "KARTON (x200)";
            brm3.Click += new System.EventHandler(this.brm3_Click_1);
            // 
            // brm2
            // 
            brm2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            brm2.Location = new System.Drawing.Point(3, 23);
            brm2.Name = "brm2";
            brm2.Size = new System.Drawing.Size(113, 20);
            brm2.TabIndex = 1;
            brm2.Text = "PAKET (x20)";
            brm2.Click += new System.EventHandler(this.brm2_Click_1);
            // 
            // brm1
            // 
            brm1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            brm1.Location = new System.Drawing.Point(3, 3);
            brm1.Name = "brm1";
            brm1.Size = new System.Drawing.Size(85, 20);
            brm1.TabIndex = 0;
            brm1.Text = "ADET";
            brm1.Click += new System.EventHandler(this.brm1_Click_1);
            brm1.CheckedChanged += new System.EventHandler(this.brm1_CheckedChanged_1);
            // 
            // sonramiktarcheck
            // 
            sonramiktarcheck.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            sonramiktarcheck.Location = new System.Drawing.Point(3, 148);
            sonramiktarcheck.Name = "sonramiktarcheck";
            sonramiktarcheck.Size = new System.Drawing.Size(105, 20);
            sonramiktarcheck.TabIndex = 34;
            sonramiktarcheck.Text = "Kısmi Miktar";
            sonramiktarcheck.Visible = false;
            // 
            // bakiyelabel
            // 
            bakiyelabel.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            bakiyelabel.Location = new System.Drawing.Point(3, 170);
            bakiyelabel.Name = "bakiyelabel";
            bakiyelabel.Size = new System.Drawing.Size(105, 16);
            bakiyelabel.Text = "";
            // 
            // brmpaneltimer
            // 
            this.brmpaneltimer.Interval = 300;
            this.brmpaneltimer.Tick += new System.EventHandler(this.brmpaneltimer_Tick_1);
            // 
            // miktarsecfrm
            // 
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScaleDimensions = mainfrm.EKRANAUTOSCALEMODE;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.brmpaneldis);
            this.Controls.Add(this.sonramiktarcheck);
            this.Controls.Add(this.bakiyelabel);
            this.Controls.Add(this.brmbuton);
            this.Controls.Add(this.stokisimlabel);
            this.Controls.Add(this.birimlabel);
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
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 50);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "miktarsecfrm";
            this.Text = "Miktar Seç";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.miktarsecfrm_Load);
            this.brmpaneldis.ResumeLayout(false);
            this.brmpanelic.ResumeLayout(false);
            this.ResumeLayout(false);

            
  }
  /// <summary>
  /// LorriNo's prompts: "Miktar", "KoliKasa" (package count, the package picker of
  /// "AmbalajMiktar"), and the plain values "Fiyat", "KdvYuzde", "İskonto 1/2/3". A positive
  /// baslangic replaces def as the value shown; a positive bakiye (stock balance or the line's
  /// quantity) is shown under the value. Returns -1 on cancel.
  /// </summary>
  public double sec(string secilen,string stokisim,string birim,double def,double baslangic,double bakiye)
  {
   altiparametre=true;
   sonramiktarsec=false;
   sonramiktarcheck.Checked=false;
   // StartsWith lets every discount label, such as "İskonto 2", show the box.
   sonramiktarcheck.Visible=(secilen=="Fiyat" || secilen.StartsWith("İskonto"));
   // A zero or negative balance leaves the line blank.
   if (bakiye>0) bakiyelabel.Text="Bakiye : "+bakiye.ToString(); else bakiyelabel.Text="";
   if (baslangic>0) def=baslangic;
   // The shared instance is reused, so the unit list starts from the designer's rows each time.
   brmbuton.Visible=false;
   brmpaneldis.Visible=false;
   // 90/87 is the height for all four rows, and each hidden row later takes 20 off; for example, a
   // stock with only a second unit ends at 90-20-20 = 50 outer height.
   brmpaneldis.Height=90;
   brmpanelic.Height=87;
   brm2.Visible=true;
   brm3.Visible=true;
   brm4.Visible=true;
   string mod=secilen;
   // Mapping "KoliKasa" to "AmbalajMiktar" gives it the package picker. Every other non-quantity
   // label becomes a green plain-value prompt with secimtip 2, which skips both unit blocks below.
   if (secilen=="KoliKasa") mod="AmbalajMiktar";
   if (mod!="Miktar" && mod!="AmbalajMiktar")
   {
    this.Text=secilen+" Seç";
    this.BackColor=Color.Green;
    secimtip=2;
   }
   double sonuc=sec(mod,stokisim,birim,def);
   // ShowDialog inside the call has already returned here, so handlers ran with the flag still
   // true.
   altiparametre=false;
   return sonuc;
  }
  public double sec(string secilen,string stokisim,string birim,double def)
  {
   
   // Only the two known kinds set title, colour and secimtip here; a plain-value prompt keeps what
   // the six-argument overload set.
   if (secilen == "Miktar") this.Text="Miktar Seç";
   if (secilen == "AmbalajMiktar") this.Text="Ambalaj Miktar Seç";
   
   if (secilen == "Miktar") this.BackColor=Color.Blue;
   if (secilen == "AmbalajMiktar") this.BackColor=Color.Yellow;

   if (secilen=="Miktar") secimtip=0;
   if (secilen=="AmbalajMiktar") secimtip=1;

   //miktar seçimi stoğun esnek bir ölçek birimi varsa ordan seçim için...
   if (secimtip==0)
   {
    // In six-argument calls the unit rows appear only in unit-change mode. The base unit is
    // recorded so that Kaydet can fall back to it.
    if (mainfrm.STOKEKNITELIKLERKULLANILIYOR && (!altiparametre || birimdegistirmemod))
    {
     
     mainfrm.m.br_temelbirim=birim;
     brmpaneldis.Height=90;
     brmpanelic.Height=87;
     brm1.Visible=true;
     brm1.Text=birim;
     if (mainfrm.m.br_birim2var)
     {
      // A row shows a multiplier when one is set, otherwise the divisor: unit "BOX" with
      // multiplier 12 reads "BOX (x12)", and with multiplier 0 and divisor 4 it reads "BOX (/4)".
      if (mainfrm.m.br_birim2carpan>0) brm2.Text=mainfrm.m.br_birim2+" (x"+mainfrm.m.br_birim2carpan.ToString()+")";
      else brm2.Text=mainfrm.m.br_birim2+" (/"+mainfrm.m.br_birim2bolen.ToString()+")";
      brm2.Visible=true;
     }
     else
     {
      brmpanelic.Height=brmpanelic.Height-20;
      brmpaneldis.Height=brmpaneldis.Height-20;
      brm2.Visible=false;
     }
     if (mainfrm.m.br_birim3var)
     {
      if (mainfrm.m.br_birim3carpan>0) brm3.Text=mainfrm.m.br_birim3+" (x"+mainfrm.m.br_birim3carpan.ToString()+")";
      else brm3.Text=mainfrm.m.br_birim3+" (/"+mainfrm.m.br_birim3bolen.ToString()+")";
      brm3.Visible=true;
     }
     else
     {
      brmpanelic.Height=brmpanelic.Height-20;
      brmpaneldis.Height=brmpaneldis.Height-20;
      brm3.Visible=false;
     }
     if (mainfrm.m.br_birim4var)
     {
      if (mainfrm.m.br_birim4carpan>0) brm4.Text=mainfrm.m.br_birim4+" (x"+mainfrm.m.br_birim4carpan.ToString()+")";
      else brm4.Text=mainfrm.m.br_birim4+" (/"+mainfrm.m.br_birim4bolen.ToString()+")";
      brm4.Visible=true;
     }
     else
     {
      brmpanelic.Height=brmpanelic.Height-20;
      brmpaneldis.Height=brmpaneldis.Height-20;
      brm4.Visible=false;
     }
     // br_secilibirim 0 to 3 picks the caption and the pre-checked row; any other value leaves the
     // caption and check from the previous use.
     if (mainfrm.m.br_secilibirim==0) brmbuton.Text=birim;
     if (mainfrm.m.br_secilibirim==1) brmbuton.Text=mainfrm.m.br_birim2;
     if (mainfrm.m.br_secilibirim==2) brmbuton.Text=mainfrm.m.br_birim3;
     if (mainfrm.m.br_secilibirim==3) brmbuton.Text=mainfrm.m.br_birim4;
     if (mainfrm.m.br_secilibirim==0) brm1.Checked=true;
     if (mainfrm.m.br_secilibirim==1) brm2.Checked=true;
     if (mainfrm.m.br_secilibirim==2) brm3.Checked=true;
     if (mainfrm.m.br_secilibirim==3) brm4.Checked=true;
     brmbuton.Visible=true;
    }
   }
   //ambalaj seçimi Ana Yükleme ve Ana Boşaltma için...
   if (secimtip==1)
   {
    brmpaneldis.Height=90;
    brmpanelic.Height=87;
    brmpanelic.Height=brmpanelic.Height-40;
    brmpaneldis.Height=brmpaneldis.Height-40;
    brm3.Visible=false;
    brm4.Visible=false;
    if (mainfrm.m.bramb_2=="")
    { 
     brmpanelic.Height=brmpanelic.Height-20;
     brmpaneldis.Height=brmpaneldis.Height-20;
     brm2.Visible=false; 
    } 
    else 
    {
        brm2.Visible = true;
    }
    if (mainfrm.m.bramb_1=="")
    {
     brmpanelic.Height=brmpanelic.Height-20;
     brmpaneldis.Height=brmpaneldis.Height-20;
     brm1.Visible=false; 
    } 
    else 
    {
        brm1.Visible = true;
    }

    brm1.Text=mainfrm.m.bramb_1;
    brm2.Text=mainfrm.m.bramb_2;
    // With bramb_secili 0 the picker button stays hidden, and in six-argument calls Kaydet also
    // leaves the package fields alone.
    if (mainfrm.m.bramb_secili==1) { brmbuton.Text=(mainfrm.m.bramb_1); brm1.Checked=true; brmbuton.Visible=true; }
    if (mainfrm.m.bramb_secili==2) { brmbuton.Text=(mainfrm.m.bramb_2); brm2.Checked=true; brmbuton.Visible=true; }
    if (mainfrm.m.bramb_secili==0) { brmbuton.Visible=false; }
   }

   label4.Text=secilen;
   // Reset per show so the starting value is overwritten by the first key and a close without a
   // button returns 0.
   yenifiyat=true;modalsonuc=0;
   ff.Text=def.ToString();stokisimlabel.Text=stokisim;
   birimlabel.Text=birim;
   this.ShowDialog();
   return modalsonuc;
  }
  private void button2_Click(object sender, System.EventArgs e)
  {
   modalsonuc=-1;
   this.Close();
   
  }

  private void button1_Click(object sender, System.EventArgs e)
  {
   modalsonuc=System.Convert.ToDouble(ff.Text);
   // Stays false for prompts where the box was hidden, even if it was checked earlier.
   sonramiktarsec=sonramiktarcheck.Visible && sonramiktarcheck.Checked;
   // LorriNo's prompts leave the unit fields alone, except the quantity in unit-change mode
   // and the package choice of "KoliKasa".
   if (altiparametre)
   {
    // In six-argument package prompts, row 1 or 2 is written to both the unit index and the
    // package index.
    if (secimtip==1 && mainfrm.m.bramb_secili>0)
    {
     if (brm1.Checked) { mainfrm.m.br_secilibirim=1; mainfrm.m.bramb_secili=1; }
     if (brm2.Checked) { mainfrm.m.br_secilibirim=2; mainfrm.m.bramb_secili=2; }
    }
    // Every other six-argument prompt closes here without touching the unit fields; only quantity
    // in unit-change mode goes on to the conversion.
    if (!(secimtip==0 && birimdegistirmemod))
    {
     this.Close();
     return;
    }
   }
   // Everything starts from the base unit, so a prompt with no unit row checked ends with divisor
   // 1 and shown multiplier 1.
   mainfrm.m.br_bolen=1;
   mainfrm.m.br_secilibirim=0;
   mainfrm.m.br_birim=mainfrm.m.br_temelbirim;
   mainfrm.m.br_gorunenbirim=mainfrm.m.br_temelbirim;
   mainfrm.m.br_gorunenbirimcarpan=1;

   // Reached only from four-argument package prompts; it records which package row was checked.
   if (secimtip==1)
   {
        if (brm1.Checked)
        {
            mainfrm.m.br_secilibirim = 1;
        }
        if (brm2.Checked)
        {
            mainfrm.m.br_secilibirim = 2;
        }
   }

   // A row's divisor wins when positive, otherwise its multiplier scales the result. Typing 3 with
   // multiplier 12 returns 36; with divisor 4 it returns 0.75 and stores a shown multiplier of -4,
   // the sign separating the two cases.
   if (secimtip==0)
   {
    if (mainfrm.STOKEKNITELIKLERKULLANILIYOR)
    {
    
     // Multiplier 1 and divisor 0 leave the typed value unchanged.
     if (brm1.Checked)
     {
      mainfrm.m.br_carpan=1;
      mainfrm.m.br_bolen=0;
      mainfrm.m.br_birim=mainfrm.m.br_temelbirim;
      mainfrm.m.br_gorunenbirim=mainfrm.m.br_temelbirim;
      mainfrm.m.br_gorunenbirimcarpan=1;
     }
     if (brm2.Checked)
     {
      mainfrm.m.br_carpan=mainfrm.m.br_birim2carpan;
      mainfrm.m.br_bolen=mainfrm.m.br_birim2bolen;
      mainfrm.m.br_birim=mainfrm.m.br_birim2;
      mainfrm.m.br_gorunenbirim=mainfrm.m.br_birim2;
      mainfrm.m.br_secilibirim=1;
      if (mainfrm.m.br_bolen>0) mainfrm.m.br_gorunenbirimcarpan=-1*mainfrm.m.br_birim2bolen;else mainfrm.m.br_gorunenbirimcarpan=mainfrm.m.br_birim2carpan;
      if (mainfrm.m.br_bolen>0) modalsonuc=modalsonuc/mainfrm.m.br_bolen;
      else modalsonuc=modalsonuc*mainfrm.m.br_carpan;
     }
     if (brm3.Checked)
     {
      mainfrm.m.br_carpan=mainfrm.m.br_birim3carpan;
      mainfrm.m.br_bolen=mainfrm.m.br_birim3bolen;
      mainfrm.m.br_birim=mainfrm.m.br_birim3;
      mainfrm.m.br_gorunenbirim=mainfrm.m.br_birim3;
      mainfrm.m.br_secilibirim=2;
      if (mainfrm.m.br_bolen>0) mainfrm.m.br_gorunenbirimcarpan=-1*mainfrm.m.br_birim3bolen;else mainfrm.m.br_gorunenbirimcarpan=mainfrm.m.br_birim3carpan;
      
      if (mainfrm.m.br_bolen>0) modalsonuc=modalsonuc/mainfrm.m.br_bolen;
      else modalsonuc=modalsonuc*mainfrm.m.br_carpan;
     }
     if (brm4.Checked)
     {
      mainfrm.m.br_carpan=mainfrm.m.br_birim4carpan;
      mainfrm.m.br_bolen=mainfrm.m.br_birim4bolen;
      mainfrm.m.br_birim=mainfrm.m.br_birim4;
      mainfrm.m.br_gorunenbirim=mainfrm.m.br_birim4;
      mainfrm.m.br_secilibirim=3;
      if (mainfrm.m.br_bolen>0) mainfrm.m.br_gorunenbirimcarpan=-1*mainfrm.m.br_birim4bolen;else mainfrm.m.br_gorunenbirimcarpan=mainfrm.m.br_birim4carpan;
      if (mainfrm.m.br_bolen>0) modalsonuc=modalsonuc/mainfrm.m.br_bolen;
      else modalsonuc=modalsonuc*mainfrm.m.br_carpan;
     }
    }
   }

   this.Close();
   
  }
  /// <summary>
  /// Every digit key follows this pattern: replace the starting value or a lone "0", otherwise
  /// append, then round-trip through double to normalise. For example, "12" plus 1 gives "121", and
  /// a fresh default of 5 plus 1 gives "1".
  /// </summary>
  private void button11_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="1";else ff.Text=ff.Text+"1";
   }
   else
   {
    ff.Text="1";yenifiyat=false;
   }
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  private void button10_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="2";else ff.Text=ff.Text+"2";
   }
   else
   {
    ff.Text="2";yenifiyat=false;
   }  
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  private void button3_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="3";else ff.Text=ff.Text+"3";
   }
   else
   {
    ff.Text="3";yenifiyat=false;
   }
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  private void button4_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="4";else ff.Text=ff.Text+"4";
   }
   else
   {
    ff.Text="4";yenifiyat=false;
   } 
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  private void button5_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="5";else ff.Text=ff.Text+"5";
   }
   else
   {
    ff.Text="5";yenifiyat=false;
   }   
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  private void button6_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="6";else ff.Text=ff.Text+"6";
   }
   else
   {
    ff.Text="6";yenifiyat=false;
   }
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  private void button7_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="7";else ff.Text=ff.Text+"7";
   }
   else
   {
    ff.Text="7";yenifiyat=false;
   } 
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  private void button8_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="8";else ff.Text=ff.Text+"8";
   }
   else
   {
    ff.Text="8";yenifiyat=false;
   }  
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  private void button9_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="9";else ff.Text=ff.Text+"9";
   }
   else
   {
    ff.Text="9";yenifiyat=false;
   }   
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  /// <summary>
  /// Unlike the other digits it skips the double round trip, which would turn "0.0" back into "0"
  /// and make values like 0.05 impossible to type.
  /// </summary>
  private void button0_Click(object sender, System.EventArgs e)
  {
   if (!yenifiyat)
   {
    if (ff.Text=="0") ff.Text="0";else ff.Text=ff.Text+"0";
   }
   else
   {
    ff.Text="0";yenifiyat=false;
   }
   
  }

  private void buttonn_Click(object sender, System.EventArgs e)
  {
   // The text always starts with a digit, so a separator already present is found past index 0 and
   // a second one is refused.
   if (ff.Text.IndexOf(mainfrm.NOKTAAYRACSTR) > 0) return;
   if (!yenifiyat)
   {
    // With no separator yet the text is a whole number, so ToInt32 can parse it; a zero value
    // becomes "0" plus the separator.
    if (0==System.Convert.ToInt32(ff.Text)) ff.Text="0"+mainfrm.NOKTAAYRACSTR;else ff.Text=ff.Text+mainfrm.NOKTAAYRACSTR;
   }
   else
   {
    ff.Text="0"+mainfrm.NOKTAAYRACSTR;yenifiyat=false;
   }
   
  }

  private void buttonc_Click(object sender, System.EventArgs e)
  {
   // Leaves yenifiyat as it is; the next digit still replaces the "0" through the lone-zero check.
   ff.Text="0";
   ff.Text=System.Convert.ToDouble(ff.Text).ToString();
  }

  private void miktarsecfrm_Load(object sender, System.EventArgs e)
  {
      // Scaling is applied again on load with the values from mainfrm; on PPC the form is hidden
      // and shown once more.
      this.AutoScaleDimensions = mainfrm.EKRANAUTOSCALEMODE;
      this.AutoScaleMode = AutoScaleMode.Dpi;      
      if (mainfrm.PPC)
      {
          this.Visible = false;
          this.Visible = true;
      }
  }

  private void brmbuton_Click(object sender, System.EventArgs e)
  {
   
   

  }

  private void brm4_Click(object sender, System.EventArgs e)
  {
   
  }

  private void brm4_CheckedChanged(object sender, System.EventArgs e)
  {
  
  }

  private void brm3_Click(object sender, System.EventArgs e)
  {
  
  }

  private void brm3_CheckedChanged(object sender, System.EventArgs e)
  {
   
  }

  private void brm2_Click(object sender, System.EventArgs e)
  {
   
  }

  private void brm2_CheckedChanged(object sender, System.EventArgs e)
  {
   
  }

  private void brm1_Click(object sender, System.EventArgs e)
  {
  
  }

  private void brm1_CheckedChanged(object sender, System.EventArgs e)
  {
   
  }

  private void brmbuton_Click_1(object sender, System.EventArgs e)
  {
   // Toggles the unit panel; picking a row starts the timer that closes it.
   if (brmpaneldis.Visible) brmpaneldis.Visible=false;else brmpaneldis.Visible=true;
   
  }

  private void brmpaneltimer_Tick(object sender, System.EventArgs e)
  { 

  }

  private void brmpaneltimer_Tick_1(object sender, System.EventArgs e)
  {
   // One-shot: the panel hides and the timer disables itself, so it runs again only after the next
   // row click.
   brmpaneldis.Visible=false;
   brmpaneltimer.Enabled=false;
  }

  private void brm1_Click_1(object sender, System.EventArgs e)
  {
   if (secimtip==0)
   {
    // In quantity mode row 1 is the base unit passed to sec, which is also shown in birimlabel.
    brmbuton.Text=birimlabel.Text;
   }
   if (secimtip==1)
   {
    brmbuton.Text=mainfrm.m.bramb_1;
   }
   brmpaneltimer.Enabled=true;
  }

  private void brm2_Click_1(object sender, System.EventArgs e)
  {
   if (secimtip==0)
   {
    brmbuton.Text=mainfrm.m.br_birim2;
   }
     if (secimtip==1)
     {
      brmbuton.Text=mainfrm.m.bramb_2;
     }
     brmpaneltimer.Enabled=true;
  }

  private void brm3_Click_1(object sender, System.EventArgs e)
  {
   // Rows 3 and 4 appear only in quantity mode, so they read the quantity unit names without
   // checking secimtip.
   brmbuton.Text=mainfrm.m.br_birim3;
   brmpaneltimer.Enabled=true;
  }

  private void brm4_Click_1(object sender, System.EventArgs e)
  {
   brmbuton.Text=mainfrm.m.br_birim4;
   brmpaneltimer.Enabled=true;
  }

  private void brm1_CheckedChanged_1(object sender, System.EventArgs e)
  {
   
  }

 }
}
