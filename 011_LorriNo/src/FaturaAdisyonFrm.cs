/*
 * A borderless, maximized modal form for entering a trade document: a barcode box, a grid of stock
 * names and quantities, a total area and a footer showing the current account's balance and
 * limits. yenifatura is the entry point. It clears the document fields held on Mainfrm.m, records
 * the document type, builds the footer text through bottomtextyaz, sets the title through
 * baslikduzenle, and then shows the form modally. After the form closes it returns ModalSonuc.
 * Most of the state read and written here lives on the shared Mainfrm.m instance rather than on
 * the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

namespace LorriNo
{
	public class faturaadisyonfrm : System.Windows.Forms.Form
	{
		Color orjinalrenk=Color.White;
		/// <summary>
		/// Cleared just before ShowDialog in yenifatura and returned once the dialog closes, so
		/// whatever the form stores here while open becomes the caller's result.
		/// </summary>
		string ModalSonuc;
		string okunansonbarkod="";

		/// <summary>
		/// Set to true by yenifatura; baslikduzenle then adds the "Yeni " prefix to the title.
		/// </summary>
		private bool faturayeni;
		
		private int eskifaturaid;
		/// <summary>
		/// Filled for type 1 from sonfaturanogetir and for type 2 from irsaliyenogetir; for every
		/// other type it stays "".
		/// </summary>
		private string eskifaturano;
		private double eskitutar;
		/// <summary>
		/// Document type code from 1 to 11, read by baslikduzenle to choose the title and the total
		/// label.
		/// </summary>
		private int evraktipi;
		private bool tevkifatvar=false;

		private double bulunanmiktar=0;
		private double bulunanmiktarambalaj=0;
		private DataTable dt;
		private SqlCeDataAdapter dam;
		private int kaydedilenid;
		private double sonfaturatoplam;
		private Panel panel5;
		private Panel panel8;
		private Panel panel1;
		private Button button42;
		private Panel panel2;
		private Panel panel3;
		private Button iptalbuton;
		private Button kaydetbuton;
		private Button button5;
		private Panel panel7;
		private Label label2;
		private Label sonbarkod;
		private Label miktarlabel;
		private Label toplamlabel;
		private Panel panel4;
		private Button btnbarkod;
		private Label chunvanlabel;
		private Button btncarpi;
		private Label label1;
		private TextBox btext;
		private Label bottomtext1;
		private Label bottomtext2;
		private DataGrid dataGrid1;
		private DataGridTableStyle dataGridTableStyle1;
		private DataGridTextBoxColumn colISIM;
		private DataGridTextBoxColumn colMIKTAR;
		private Button silbuton;

		private bool silmemodu=false;
		private Panel pnl_ozelkod3;
		private ComboBox cmb_ozelkod3;
		private Panel pnl_ozelkod2;
		private ComboBox cmb_ozelkod2;
		private Panel pnl_ozelkod1;
		private ComboBox cmb_ozelkod1;
		private System.ComponentModel.IContainer components = null;

		public faturaadisyonfrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void button42_Click_1(object sender, System.EventArgs e)
		{
	

		}

		
		private void bottomtext1_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		private void iptalbuton_Click(object sender, System.EventArgs e)
		{
		
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void kaydetbuton_Click(object sender, System.EventArgs e)
		{
		
		}
		
		private void silbuton_Click(object sender, System.EventArgs e)
		{
		  
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
		
		}

		private void button2_Click_1(object sender, System.EventArgs e)
		{
		
		}

		private void sonbarkod_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void miktarlabel_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void toplamlabel_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
		
		}

		private void btnbarkod_Click(object sender, System.EventArgs e)
		{
		   
		}

		private void chunvanlabel_TextChanged(object sender, System.EventArgs e)
		{
		 
		}

		private void btncarpi_Click(object sender, System.EventArgs e)
		{

		}

		private void btext_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btext_GotFocus_1(object sender, System.EventArgs e)
		{
		
		}

		private void btext_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		
		}

	
		private void btext_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

		}

		private void btext_LostFocus(object sender, System.EventArgs e)
		{
		
		}

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
		 
		}

		private void dataGrid1_Click(object sender, System.EventArgs e)
		{
			
		}

		private void cmb_ozelkod3_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void cmb_ozelkod2_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void cmb_ozelkod1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void kaydetbuton_Click_1(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Resets the per-document state, opens the form modally and blocks until it closes. The
		/// type must be stored before baslikduzenle runs, because that method reads evraktipi.
		/// </summary>
		public string yenifatura(int tip)
		{
			// Runs before any reset and reads only the current account's balance and limit fields
			// on Mainfrm.m, so the footer reflects the account as it stands on entry.
			bottomtextyaz();
			evraktipi=tip;
			Mainfrm.m.faturanintahsilati=0;
			Mainfrm.m.faturatahsilatlari="";
			Mainfrm.m.evraktarih=DateTime.Today;
			Mainfrm.m.evraksaat=DateTime.Now;
			Mainfrm.m.evrakharozelkod="";
			Mainfrm.m.evrakfaturaozelkod="";
			Mainfrm.m.evrakfaturasiparisno="";
			Mainfrm.m.evrakdepoid=0;
			Mainfrm.m.faturadepoid=0;
			Mainfrm.m.evrakaciklama="";
			Mainfrm.m.siparisteslimtarih=DateTime.Today;
			// Rebuilds the temporary document fields and the barcode detail fields on the shared
			// form before any lines are entered.
			Mainfrm.m.faturagecici_alanolustur();
			Mainfrm.m.barkoddetayalanolustur();
			Mainfrm.m.Online_AcikEvrakDurumu=0;
			Mainfrm.m.siparisodemesekli=0;
			Mainfrm.m.siparisodemesekliceksenetgun=0;
			this.kaydedilenid=0;
			this.eskifaturaid=0;
			this.eskifaturano="";
			if (tip==1) eskifaturano=Mainfrm.m.sonfaturanogetir();
			if (tip==2) eskifaturano=Mainfrm.m.irsaliyenogetir();
			this.eskitutar=0;
			this.chunvanlabel.Text=Mainfrm.m.chunvan;

			this.ModalSonuc="";
			this.faturayeni=true;
			// Seeds the document's two discount rates and its VAT-inclusive flag from the
			// account's defaults, and turns off withholding.
			Mainfrm.m.faturacariiskonto1=Mainfrm.m.iskonto1;
			Mainfrm.m.faturacariiskonto2=Mainfrm.m.iskonto2;
			Mainfrm.m.faturatevkifatvar=false;
			Mainfrm.m.faturakdvdahil=Mainfrm.m.kdvdahil;
			// The delete button is hidden because a new document has nothing saved to delete.
			silbuton.Visible=false;
			baslikduzenle();
			this.ShowDialog();
			return ModalSonuc;
		}

		/// <summary>
		/// Builds the two footer lines. Example: cheque and note balances 0 and the balance label
		/// reads 300 gives "Hesap Bakiyesi : 300 TL". Example: bakiye -150 with cheque balance 200
		/// gives "Bak:150(A), Çek:200" and no " TL" suffix.
		/// </summary>
		private void bottomtextyaz()
		{

			string metin="";
			// Any non-zero cheque or note balance, including a negative one, switches to the short
			// "Bak:" form. Negative cheque or note amounts are not appended, because only values
			// above zero are.
			if (Mainfrm.m.cekbakiye==0 && Mainfrm.m.senetbakiye==0)
				metin="Hesap Bakiyesi : "+Mainfrm.m.bakiyelabel.Text;
			else if (Mainfrm.m.bakiye>=0) metin="Bak:"+Mainfrm.m.bakiye.ToString(); else
				metin="Bak:"+(Mainfrm.m.bakiye*-1).ToString()+"(A)";

			if (Mainfrm.m.cekbakiye>0) metin=metin+", Çek:"+Mainfrm.m.cekbakiye.ToString();
			if (Mainfrm.m.senetbakiye>0) metin=metin+", Senet:"+Mainfrm.m.senetbakiye.ToString();

			if (Mainfrm.m.cekbakiye==0 && Mainfrm.m.senetbakiye==0) metin+=" TL";

			bottomtext1.Text=metin;

			// The credit limit and risk limit are each shown only when non-zero and are joined by
			// one space; if both are 0, the second line is empty.
			if (Mainfrm.m.kredilimit!=0)
				bottomtext2.Text="Kredi Limiti :"+Mainfrm.m.kredilimit.ToString()+" TL"; else
				bottomtext2.Text="";

			if (Mainfrm.m.risklimit!=0) 
			{
				if (bottomtext2.Text!="") 
					bottomtext2.Text=bottomtext2.Text+" ";
				bottomtext2.Text=bottomtext2.Text+"Risk Limiti :"+Mainfrm.m.risklimit.ToString()+" TL";
			}
		}

		/// <summary>
		/// Example: type 7 on a new document gives the title "Yeni Satış İade Faturası" and the
		/// label "Fatura Toplamı :". A type outside 1 to 11 leaves the title empty, or just "Yeni
		/// ", and leaves label2 unchanged.
		/// </summary>
		public void baslikduzenle()
		{
			string baslik="";
			if (evraktipi==1) baslik="Satış Faturası";
			if (evraktipi==2) baslik="Satış İrsaliyesi";
			if (evraktipi==3) baslik="Alış Faturası";
			if (evraktipi==4) baslik="Alış İrsaliyesi";
			if (evraktipi==5) baslik="Satış Siparişi";
			if (evraktipi==6) baslik="Alış Siparişi";
			if (evraktipi==7) baslik="Satış İade Faturası";
			if (evraktipi==8) baslik="Satış İade İrsaliyesi";
			if (evraktipi==9) baslik="Alış İade Faturası";
			if (evraktipi==10) baslik="Alış İade İrsaliyesi";
			if (evraktipi==11) baslik="Perakende Satış";
			// Relies on faturayeni already being set, so callers must set it before calling this
			// method.
			if (faturayeni) baslik="Yeni "+baslik;
			this.Text=baslik;

			if (evraktipi==1 || evraktipi==3 || evraktipi==7 || evraktipi==9) label2.Text="Fatura Toplamı :";
			if (evraktipi==2 || evraktipi==4 || evraktipi==8 || evraktipi==10) label2.Text="İrsaliye Toplamı :";
			if (evraktipi==5 || evraktipi==6) label2.Text="Sipariş Toplamı :";
			if (evraktipi==11) label2.Text="Fiş Toplamı :";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button42 = new System.Windows.Forms.Button();
			this.bottomtext1 = new System.Windows.Forms.Label();
			this.bottomtext2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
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
			this.btnbarkod = new System.Windows.Forms.Button();
			this.chunvanlabel = new System.Windows.Forms.Label();
			this.btncarpi = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btext = new System.Windows.Forms.TextBox();
			this.pnl_ozelkod3 = new System.Windows.Forms.Panel();
			this.cmb_ozelkod3 = new System.Windows.Forms.ComboBox();
			this.pnl_ozelkod2 = new System.Windows.Forms.Panel();
			this.cmb_ozelkod2 = new System.Windows.Forms.ComboBox();
			this.pnl_ozelkod1 = new System.Windows.Forms.Panel();
			this.cmb_ozelkod1 = new System.Windows.Forms.ComboBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.colISIM = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colMIKTAR = new System.Windows.Forms.DataGridTextBoxColumn();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel4.SuspendLayout();
			this.pnl_ozelkod3.SuspendLayout();
			this.pnl_ozelkod2.SuspendLayout();
			this.pnl_ozelkod1.SuspendLayout();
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
			// 
			// bottomtext1
			// 
			this.bottomtext1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.bottomtext1.Location = new System.Drawing.Point(34, 1);
			this.bottomtext1.Name = "bottomtext1";
			this.bottomtext1.Size = new System.Drawing.Size(180, 14);
			this.bottomtext1.Text = "Cari Risk Limiti 50 TL";
			// 
			// bottomtext2
			// 
			this.bottomtext2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.bottomtext2.Location = new System.Drawing.Point(34, 13);
			this.bottomtext2.Name = "bottomtext2";
			this.bottomtext2.Size = new System.Drawing.Size(180, 16);
			this.bottomtext2.Text = "Cari Bakiyesi 300 TL";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel2.Controls.Add(this.silbuton);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.kaydetbuton);
			this.panel2.Controls.Add(this.button5);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(5, 420);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(630, 30);
			// 
			// silbuton
			// 
			this.silbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.silbuton.Location = new System.Drawing.Point(96, 0);
			this.silbuton.Name = "silbuton";
			this.silbuton.Size = new System.Drawing.Size(38, 28);
			this.silbuton.TabIndex = 9;
			this.silbuton.Text = "Sil";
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
			// 
			// kaydetbuton
			// 
			this.kaydetbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.kaydetbuton.Location = new System.Drawing.Point(34, 0);
			this.kaydetbuton.Name = "kaydetbuton";
			this.kaydetbuton.Size = new System.Drawing.Size(60, 28);
			this.kaydetbuton.TabIndex = 7;
			this.kaydetbuton.Text = "Kayıt";
			this.kaydetbuton.Click += new System.EventHandler(this.kaydetbuton_Click_1);
			// 
			// button5
			// 
			this.button5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.button5.Location = new System.Drawing.Point(0, 0);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(32, 28);
			this.button5.TabIndex = 6;
			this.button5.Text = "...";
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
			this.miktarlabel.Text = "1050.75";
			// 
			// toplamlabel
			// 
			this.toplamlabel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.toplamlabel.ForeColor = System.Drawing.Color.Navy;
			this.toplamlabel.Location = new System.Drawing.Point(141, 0);
			this.toplamlabel.Name = "toplamlabel";
			this.toplamlabel.Size = new System.Drawing.Size(93, 23);
			this.toplamlabel.Text = "1050.75";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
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
			// btnbarkod
			// 
			this.btnbarkod.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.btnbarkod.Location = new System.Drawing.Point(208, 25);
			this.btnbarkod.Name = "btnbarkod";
			this.btnbarkod.Size = new System.Drawing.Size(20, 24);
			this.btnbarkod.TabIndex = 2;
			this.btnbarkod.Text = "Bk";
			this.btnbarkod.Visible = false;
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
			this.btncarpi.Location = new System.Drawing.Point(187, 25);
			this.btncarpi.Name = "btncarpi";
			this.btncarpi.Size = new System.Drawing.Size(20, 24);
			this.btncarpi.TabIndex = 1;
			this.btncarpi.Text = "X";
			this.btncarpi.Visible = false;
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
			this.btext.Size = new System.Drawing.Size(186, 28);
			this.btext.TabIndex = 0;
			// 
			// pnl_ozelkod3
			// 
			this.pnl_ozelkod3.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.pnl_ozelkod3.Controls.Add(this.cmb_ozelkod3);
			this.pnl_ozelkod3.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_ozelkod3.Location = new System.Drawing.Point(5, 97);
			this.pnl_ozelkod3.Name = "pnl_ozelkod3";
			this.pnl_ozelkod3.Size = new System.Drawing.Size(630, 21);
			this.pnl_ozelkod3.Visible = false;
			// 
			// cmb_ozelkod3
			// 
			this.cmb_ozelkod3.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.cmb_ozelkod3.Items.Add("<Tümü>");
			this.cmb_ozelkod3.Items.Add("BEYAZ ET ÜRÜNLERİ");
			this.cmb_ozelkod3.Items.Add("KIRMIZI ET ÜRÜNLERİ");
			this.cmb_ozelkod3.Location = new System.Drawing.Point(0, 0);
			this.cmb_ozelkod3.Name = "cmb_ozelkod3";
			this.cmb_ozelkod3.Size = new System.Drawing.Size(230, 19);
			this.cmb_ozelkod3.TabIndex = 0;
			// 
			// pnl_ozelkod2
			// 
			this.pnl_ozelkod2.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.pnl_ozelkod2.Controls.Add(this.cmb_ozelkod2);
			this.pnl_ozelkod2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_ozelkod2.Location = new System.Drawing.Point(5, 76);
			this.pnl_ozelkod2.Name = "pnl_ozelkod2";
			this.pnl_ozelkod2.Size = new System.Drawing.Size(630, 21);
			this.pnl_ozelkod2.Visible = false;
			// 
			// cmb_ozelkod2
			// 
			this.cmb_ozelkod2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.cmb_ozelkod2.Items.Add("<Tümü>");
			this.cmb_ozelkod2.Items.Add("BEYAZ ET ÜRÜNLERİ");
			this.cmb_ozelkod2.Items.Add("KIRMIZI ET ÜRÜNLERİ");
			this.cmb_ozelkod2.Location = new System.Drawing.Point(0, 0);
			this.cmb_ozelkod2.Name = "cmb_ozelkod2";
			this.cmb_ozelkod2.Size = new System.Drawing.Size(230, 19);
			this.cmb_ozelkod2.TabIndex = 0;
			// 
			// pnl_ozelkod1
			// 
			this.pnl_ozelkod1.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.pnl_ozelkod1.Controls.Add(this.cmb_ozelkod1);
			this.pnl_ozelkod1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_ozelkod1.Location = new System.Drawing.Point(5, 55);
			this.pnl_ozelkod1.Name = "pnl_ozelkod1";
			this.pnl_ozelkod1.Size = new System.Drawing.Size(630, 21);
			this.pnl_ozelkod1.Visible = false;
			// 
			// cmb_ozelkod1
			// 
			this.cmb_ozelkod1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.cmb_ozelkod1.Items.Add("<Tümü>");
			this.cmb_ozelkod1.Items.Add("BEYAZ ET ÜRÜNLERİ");
			this.cmb_ozelkod1.Items.Add("KIRMIZI ET ÜRÜNLERİ");
			this.cmb_ozelkod1.Location = new System.Drawing.Point(0, 0);
			this.cmb_ozelkod1.Name = "cmb_ozelkod1";
			this.cmb_ozelkod1.Size = new System.Drawing.Size(230, 19);
			this.cmb_ozelkod1.TabIndex = 0;
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(128)), ((byte)(128)));
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Location = new System.Drawing.Point(5, 118);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(630, 252);
			this.dataGrid1.TabIndex = 19;
			this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colISIM);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colMIKTAR);
			// 
			// colISIM
			// 
			this.colISIM.HeaderText = "Stok Kartı";
			this.colISIM.MappingName = "ISIM";
			this.colISIM.NullText = "";
			this.colISIM.Width = 120;
			// 
			// colMIKTAR
			// 
			this.colMIKTAR.HeaderText = "Miktar";
			this.colMIKTAR.MappingName = "MIKTAR";
			this.colMIKTAR.NullText = "";
			// 
			// faturaadisyonfrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.pnl_ozelkod3);
			this.Controls.Add(this.pnl_ozelkod2);
			this.Controls.Add(this.pnl_ozelkod1);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.panel5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "faturaadisyonfrm";
			this.Text = "faturaadisyon";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.pnl_ozelkod3.ResumeLayout(false);
			this.pnl_ozelkod2.ResumeLayout(false);
			this.pnl_ozelkod1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
