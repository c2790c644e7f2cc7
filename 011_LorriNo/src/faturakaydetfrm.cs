/*
 * A modal save dialog for a document's lines. ac stores the line table and the caller's edit
 * state, computes the totals and blocks in ShowDialog until Kaydet or İptal closes the form, then
 * returns whether the save ran. kaydet writes the islem header, then one stokhareket row per line,
 * then the stock quantities, then the customer balance, all through the shared Mainfrm.m.conn
 * connection. The totals are kept in fields because kaydet stores geneltoplam as TUTAR and books
 * it, or its difference from the old amount, to the balance. Most document settings are read from
 * Mainfrm.m rather than passed in.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// Save step of a document (faturafrm.kaydetbuton_Click): shows the totals and, on Kaydet,
	/// writes the islem header and the stokhareket lines, moves the stock and the customer balance
	/// and sets Mainfrm.m.KaydedilenFaturaId. A saved (edited) document is written over: its old
	/// lines, stock movement and balance are taken back first.
	/// The stored ISLEMTIPI is evraktipi+3, 18 for retail (11), as faturafrm reads it back.
	/// </summary>
	public class faturakaydetfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label baslik;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label evraknolabel;
		private System.Windows.Forms.Label aratoplamlabel;
		private System.Windows.Forms.Label kdvlabel;
		private System.Windows.Forms.Label toplamlabel;
		private System.Windows.Forms.Button kaydetbuton;
		private System.Windows.Forms.Button iptalbuton;

		/// <summary>
		/// Line rows with TUTAR, KDVYUZDE, the three line discounts, quantities and STOKID; read by
		/// both toplamhesapla and kaydet.
		/// </summary>
		private DataTable kalemler;
		private bool yeni;
		private int eskifaturaid;
		private double eskitutar;
		private string eskifaturano;
		private int evraktipi;
		/// <summary>
		/// Result handed back by ac; only a completed kaydet sets it true.
		/// </summary>
		private bool sonuc;

		/// <summary>
		/// Set by toplamhesapla before the dialog opens and reused unchanged by kaydet.
		/// </summary>
		private double aratoplam;
		private double kdvtoplam;
		private double geneltoplam;

		public faturakaydetfrm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.baslik = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.evraknolabel = new System.Windows.Forms.Label();
			this.aratoplamlabel = new System.Windows.Forms.Label();
			this.kdvlabel = new System.Windows.Forms.Label();
			this.toplamlabel = new System.Windows.Forms.Label();
			this.kaydetbuton = new System.Windows.Forms.Button();
			this.iptalbuton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// baslik
			// 
			this.baslik.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.baslik.Location = new System.Drawing.Point(4, 4);
			this.baslik.Name = "baslik";
			this.baslik.Size = new System.Drawing.Size(232, 40);
			this.baslik.Text = "Evrak Kaydet";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(4, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.Text = "Evrak No";
			// 
			// evraknolabel
			// 
			this.evraknolabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.evraknolabel.Location = new System.Drawing.Point(108, 52);
			this.evraknolabel.Name = "evraknolabel";
			this.evraknolabel.Size = new System.Drawing.Size(128, 20);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(4, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Ara Toplam";
			// 
			// aratoplamlabel
			// 
			this.aratoplamlabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.aratoplamlabel.Location = new System.Drawing.Point(108, 76);
			this.aratoplamlabel.Name = "aratoplamlabel";
			this.aratoplamlabel.Size = new System.Drawing.Size(128, 20);
			this.aratoplamlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(4, 100);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 20);
			this.label3.Text = "KDV";
			// 
			// kdvlabel
			// 
			this.kdvlabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.kdvlabel.Location = new System.Drawing.Point(108, 100);
			this.kdvlabel.Name = "kdvlabel";
			this.kdvlabel.Size = new System.Drawing.Size(128, 20);
			this.kdvlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(4, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 24);
			this.label4.Text = "Toplam";
			// 
			// toplamlabel
			// 
			this.toplamlabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.toplamlabel.ForeColor = System.Drawing.Color.Navy;
			this.toplamlabel.Location = new System.Drawing.Point(108, 128);
			this.toplamlabel.Name = "toplamlabel";
			this.toplamlabel.Size = new System.Drawing.Size(128, 24);
			this.toplamlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// kaydetbuton
			// 
			this.kaydetbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.kaydetbuton.Location = new System.Drawing.Point(4, 180);
			this.kaydetbuton.Name = "kaydetbuton";
			this.kaydetbuton.Size = new System.Drawing.Size(110, 32);
			this.kaydetbuton.TabIndex = 0;
			this.kaydetbuton.Text = "Kaydet";
			this.kaydetbuton.Click += new System.EventHandler(this.kaydetbuton_Click);
			// 
			// iptalbuton
			// 
			this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.iptalbuton.Location = new System.Drawing.Point(126, 180);
			this.iptalbuton.Name = "iptalbuton";
			this.iptalbuton.Size = new System.Drawing.Size(110, 32);
			this.iptalbuton.TabIndex = 1;
			this.iptalbuton.Text = "İptal";
			this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
			// 
			// faturakaydetfrm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.iptalbuton);
			this.Controls.Add(this.kaydetbuton);
			this.Controls.Add(this.toplamlabel);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.kdvlabel);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.aratoplamlabel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.evraknolabel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.baslik);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "faturakaydetfrm";
			this.Text = "Evrak Kaydet";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the totals of kalemler; true once Kaydet has written the document.
		/// </summary>
		public bool ac(DataTable kalemler, bool yeni, int eskifaturaid, double eskitutar, string eskifaturano, int evraktipi)
		{
			// sonuc is reset here, so a reused form returns false unless this showing completes a
			// save.
			this.kalemler = kalemler;
			this.yeni = yeni;
			this.eskifaturaid = eskifaturaid;
			this.eskitutar = eskitutar;
			this.eskifaturano = eskifaturano == null ? "" : eskifaturano;
			this.evraktipi = evraktipi;
			sonuc = false;

			toplamhesapla();
			baslik.Text = lang.LANG(evrakisim(evraktipi)) + " - " + Mainfrm.m.chunvan;
			evraknolabel.Text = this.eskifaturano;
			aratoplamlabel.Text = string.Format("{0:0.00}", aratoplam);
			kdvlabel.Text = string.Format("{0:0.00}", kdvtoplam);
			toplamlabel.Text = string.Format("{0:0.00}", geneltoplam);
			// The designer texts are Turkish, so the labels and buttons are only passed to
			// translation for other languages.
			if (lang.CURRENTLANG != "TUR")
			{
				lang.LANGOBJ(label1);
				lang.LANGOBJ(label2);
				lang.LANGOBJ(label3);
				lang.LANGOBJ(label4);
				lang.LANGOBJ(kaydetbuton);
				lang.LANGOBJ(iptalbuton);
			}
			// Blocks until one of the buttons calls Close; with no control box and no border,
			// those buttons are the only visible way out.
			this.ShowDialog();
			return sonuc;
		}

		private static string evrakisim(int tip)
		{
			// Types 1 to 11 get a name; any other value gives an empty string.
			switch (tip)
			{
				case 1: return "Satış Faturası";
				case 2: return "Satış İrsaliyesi";
				case 3: return "Alış Faturası";
				case 4: return "Alış İrsaliyesi";
				case 5: return "Satış Siparişi";
				case 6: return "Alış Siparişi";
				case 7: return "Satış İade Faturası";
				case 8: return "Satış İade İrsaliyesi";
				case 9: return "Alış İade Faturası";
				case 10: return "Alış İade İrsaliyesi";
				case 11: return "Perakende Satış";
			}
			return "";
		}

		/// <summary>
		/// The totals as faturafrm.toplamhesapla makes them: line discounts, then the two customer
		/// discounts, each on what is left; VAT added on (or taken out when prices include it);
		/// with tevkifat only half of the VAT is added.
		/// </summary>
		private void toplamhesapla()
		{
			double net = 0, kdv = 0, toplam = 0;
			double c1 = Mainfrm.m.faturacariiskonto1;
			double c2 = Mainfrm.m.faturacariiskonto2;
			for (int x = 0; x < kalemler.Rows.Count; x++)
			{
				// TUTAR is rounded to 2 places before any discount. Example: TUTAR 100, ISKONTO1
				// 10 and customer discount 5 give 90, then 85.5; at KDVYUZDE 18 without VAT
				// included, net 85.5, VAT 15.39 and total 100.89.
				double tutar = Mainfrm.bizimround(Convert.ToDouble(kalemler.Rows[x]["TUTAR"]), 2);
				double yuz = Convert.ToDouble(kalemler.Rows[x]["KDVYUZDE"]);
				tutar -= tutar * (Convert.ToDouble(kalemler.Rows[x]["ISKONTO1"]) * 0.01);
				tutar -= tutar * (Convert.ToDouble(kalemler.Rows[x]["ISKONTO2"]) * 0.01);
				tutar -= tutar * (Convert.ToDouble(kalemler.Rows[x]["ISKONTO3"]) * 0.01);
				tutar -= tutar * (c1 * 0.01);
				tutar -= tutar * (c2 * 0.01);
				if (!Mainfrm.m.faturakdvdahil)
				{
					net += tutar;
					kdv += tutar * (yuz * 0.01);
					toplam += tutar + tutar * (yuz * 0.01);
				}
				else
				{
					// With prices including VAT the same 85.5 splits into 85.5 / 1.18 ≈ 72.46 net
					// and ≈ 13.04 VAT, and the total stays 85.5.
					double kdvsiz = tutar / (1 + yuz * 0.01);
					net += kdvsiz;
					kdv += tutar - kdvsiz;
					toplam += tutar;
				}
			}
			// This replaces the summed total, so it also applies when prices include VAT; net 85.5
			// and VAT 15.39 give 93.195 before rounding.
			if (Mainfrm.m.faturatevkifatvar) toplam = net + kdv / 2;
			aratoplam = Mainfrm.bizimround(net, 2);
			kdvtoplam = Mainfrm.bizimround(kdv, 2);
			geneltoplam = Mainfrm.bizimround(toplam, 2);
		}

		private void iptalbuton_Click(object sender, System.EventArgs e)
		{
			sonuc = false;
			this.Close();
		}

		private void kaydetbuton_Click(object sender, System.EventArgs e)
		{
			// Disabled while writing so a second tap cannot save twice. Only SqlCeException is
			// caught; either way the form closes and ac returns sonuc.
			kaydetbuton.Enabled = false;
			try
			{
				kaydet();
				sonuc = true;
			}
			catch (SqlCeException exc)
			{
				FENLATIA.lib.LTM_mesaj(lang.LANG("Evrak Kaydedilemedi") + " " + exc.Message);
				sonuc = false;
			}
			kaydetbuton.Enabled = true;
			this.Close();
		}

		/// <summary>
		/// Sign of the stock movement of a document type: sales take stock away, purchases add it,
		/// returns move the depot only with the matching return setting on; orders move nothing.
		/// </summary>
		private int stokyonu()
		{
			if (evraktipi == 1 || evraktipi == 2 || evraktipi == 11) return -1;
			if (evraktipi == 3 || evraktipi == 4) return 1;
			// When the setting is off, control falls through to return 0, so a type 7 return then
			// moves no stock.
			if (evraktipi == 7 || evraktipi == 8) { if (Mainfrm.IADEDEPOHAREKETLENDIR) return 1; }
			if (evraktipi == 9 || evraktipi == 10) { if (Mainfrm.ALISIADEDEPOHAREKETLENDIR) return -1; }
			return 0;
		}

		/// <summary>
		/// The customer's debt goes up by the total for sales invoices, purchase returns and
		/// retail (1, 9, 11) and down for purchase invoices and sales returns (3, 7), the reverse
		/// of what silbuton does on a cancel.
		/// </summary>
		private void bakiyeisle(double tutar)
		{
			if (evraktipi == 1 || evraktipi == 9 || evraktipi == 11) Mainfrm.m.carininalacaginaekle(tutar * -1);
			if (evraktipi == 3 || evraktipi == 7) Mainfrm.m.carininalacaginaekle(tutar);
		}

		private void stokisle(DataTable satirlar, int yon)
		{
			// A zero direction covers orders and returns with the depot setting off.
			if (yon == 0 || satirlar == null) return;
			for (int x = 0; x < satirlar.Rows.Count; x++)
			{
				SqlCeCommand cmd = Mainfrm.m.conn.CreateCommand();
				cmd.CommandText = "UPDATE stoktanim SET MIKTAR=MIKTAR+@MIKTAR,KOLIKASA=KOLIKASA+@KOLIKASA where ID=@ID";
				// One UPDATE per row. The signed MIKTAR is rounded to 3 places; KOLIKASA is only
				// multiplied. A sale of 2.5 adds −2.5 to the stock row named by STOKID.
				cmd.Parameters.AddWithValue("@MIKTAR", Mainfrm.bizimround(yon * CYREVAN.lib.LTMFieldF(satirlar.Rows[x], "MIKTAR"), 3));
				cmd.Parameters.AddWithValue("@KOLIKASA", yon * CYREVAN.lib.LTMFieldF(satirlar.Rows[x], "KOLIKASA"));
				cmd.Parameters.AddWithValue("@ID", CYREVAN.lib.LTMFieldN(satirlar.Rows[x], "STOKID"));
				cmd.ExecuteNonQuery();
			}
		}

		private int yeniidgetir(string tablo)
		{
			// The table name is concatenated into the query; callers pass only the literals islem
			// and stokhareket.
			DataTable t = CYREVAN.lib.LTM_sqlsorgugetir("SELECT MAX(ID) as MAXID from " + tablo);
			return CYREVAN.lib.LTMFieldN(t, 0, "MAXID") + 1;
		}

		private void kaydet()
		{
			// For example, type 1 is stored as 4 and type 7 as 10.
			int islemtipi = evraktipi + 3;
			if (evraktipi == 11) islemtipi = 18;
			int depoid = Mainfrm.m.faturadepoid;
			// Orders take their depot from evrakdepoid; all other types use faturadepoid.
			if (evraktipi == 5 || evraktipi == 6) depoid = Mainfrm.m.evrakdepoid;
			int yon = stokyonu();
			int id;

			// Every command below is created on this one connection, so it has to be open before
			// the first one.
			if (Mainfrm.m.conn.State != ConnectionState.Open) Mainfrm.m.conn.Open();

			SqlCeCommand cmd = Mainfrm.m.conn.CreateCommand();
			if (yeni)
			{
				id = yeniidgetir("islem");
				cmd.CommandText = "INSERT INTO islem (ID,CHID,EVRAKNO,ISLEMTIPI,TUTAR,ISKONTO1,ISKONTO2,KDVDAHIL,TEVKIFAT," +
					"TARIH,SAAT,VADETARIH,TESLIMTARIH,HAROZELKOD,FATURAOZELKOD,FATURASIPARISNO,ETTN,ACIKLAMA,DEPOID,DURUM," +
					"YAZDIRILDI,SIPODEMESEKLI,SIPODEMEGUN,ZIYARETID,KAYITEVRAKID,BAGLIFATURAID) VALUES (" +
					"@ID,@CHID,@EVRAKNO,@ISLEMTIPI,@TUTAR,@ISKONTO1,@ISKONTO2,@KDVDAHIL,@TEVKIFAT," +
					"@TARIH,@SAAT,@VADETARIH,@TESLIMTARIH,@HAROZELKOD,@FATURAOZELKOD,@FATURASIPARISNO,@ETTN,@ACIKLAMA,@DEPOID,0," +
					"0,@SIPODEMESEKLI,@SIPODEMEGUN,@ZIYARETID,0,0)";
				// Only the INSERT has @ZIYARETID. DURUM, YAZDIRILDI, KAYITEVRAKID and
				// BAGLIFATURAID are written as literal 0, and the UPDATE leaves all of these
				// columns as they are.
				cmd.Parameters.AddWithValue("@ZIYARETID", Mainfrm.ZIYARETDEGER_AKTIFZIYARETID);
			}
			else
			{
				id = eskifaturaid;
				// The old lines are taken back before the document is written again.
				stokisle(Mainfrm.m.dtbeskifatura, yon * -1);
				// The new lines are all inserted again under the same FATURAID, so deleting the
				// old rows keeps them from appearing twice.
				SqlCeCommand sil = Mainfrm.m.conn.CreateCommand();
				sil.CommandText = "DELETE from stokhareket where FATURAID=@ID";
				sil.Parameters.AddWithValue("@ID", id);
				sil.ExecuteNonQuery();
				cmd.CommandText = "UPDATE islem SET CHID=@CHID,EVRAKNO=@EVRAKNO,ISLEMTIPI=@ISLEMTIPI,TUTAR=@TUTAR," +
					"ISKONTO1=@ISKONTO1,ISKONTO2=@ISKONTO2,KDVDAHIL=@KDVDAHIL,TEVKIFAT=@TEVKIFAT,TARIH=@TARIH,SAAT=@SAAT," +
					"VADETARIH=@VADETARIH,TESLIMTARIH=@TESLIMTARIH,HAROZELKOD=@HAROZELKOD,FATURAOZELKOD=@FATURAOZELKOD," +
					"FATURASIPARISNO=@FATURASIPARISNO,ETTN=@ETTN,ACIKLAMA=@ACIKLAMA,DEPOID=@DEPOID," +
					"SIPODEMESEKLI=@SIPODEMESEKLI,SIPODEMEGUN=@SIPODEMEGUN where ID=@ID";
			}
			// These parameters serve both the INSERT and the UPDATE, where @ID selects the
			// existing row.
			cmd.Parameters.AddWithValue("@ID", id);
			cmd.Parameters.AddWithValue("@CHID", Mainfrm.m.chid);
			cmd.Parameters.AddWithValue("@EVRAKNO", eskifaturano);
			cmd.Parameters.AddWithValue("@ISLEMTIPI", islemtipi);
			cmd.Parameters.AddWithValue("@TUTAR", geneltoplam);
			cmd.Parameters.AddWithValue("@ISKONTO1", Mainfrm.m.faturacariiskonto1);
			cmd.Parameters.AddWithValue("@ISKONTO2", Mainfrm.m.faturacariiskonto2);
			cmd.Parameters.AddWithValue("@KDVDAHIL", Mainfrm.m.faturakdvdahil ? 1 : 0);
			cmd.Parameters.AddWithValue("@TEVKIFAT", Mainfrm.m.faturatevkifatvar ? 1 : 0);
			cmd.Parameters.AddWithValue("@TARIH", Mainfrm.m.evraktarih.Date);
			cmd.Parameters.AddWithValue("@SAAT", Mainfrm.m.evraksaat.ToString("HH:mm:ss"));
			cmd.Parameters.AddWithValue("@VADETARIH", Mainfrm.m.faturavadetarih.Date);
			cmd.Parameters.AddWithValue("@TESLIMTARIH", Mainfrm.m.siparisteslimtarih.Date);
			cmd.Parameters.AddWithValue("@HAROZELKOD", Mainfrm.m.evrakharozelkod ?? "");
			cmd.Parameters.AddWithValue("@FATURAOZELKOD", Mainfrm.m.evrakfaturaozelkod ?? "");
			cmd.Parameters.AddWithValue("@FATURASIPARISNO", Mainfrm.m.evrakfaturasiparisno ?? "");
			cmd.Parameters.AddWithValue("@ETTN", Mainfrm.m.evrakfaturaettn ?? "");
			cmd.Parameters.AddWithValue("@ACIKLAMA", Mainfrm.m.evrakaciklama ?? "");
			cmd.Parameters.AddWithValue("@DEPOID", depoid);
			cmd.Parameters.AddWithValue("@SIPODEMESEKLI", Mainfrm.m.siparisodemesekli);
			cmd.Parameters.AddWithValue("@SIPODEMEGUN", Mainfrm.m.siparisodemesekliceksenetgun);
			cmd.ExecuteNonQuery();

			// The maximum is read once, and each line takes the next number: with MAX(ID) 40,
			// three lines get 41, 42 and 43.
			int hid = yeniidgetir("stokhareket");
			for (int x = 0; x < kalemler.Rows.Count; x++)
			{
				DataRow r = kalemler.Rows[x];
				SqlCeCommand k = Mainfrm.m.conn.CreateCommand();
				k.CommandText = "INSERT INTO stokhareket (ID,FATURAID,CHID,STOKID,MIKTAR,BIRIM,FIYAT,MIKTAR2,BIRIM2,FIYAT2,TUTAR," +
					"KDVYUZDE,ISKONTO1,ISKONTO2,ISKONTO3,KOLIKASA,AMBALAJBIRIM,KAMPANYAID,TARIH,VADETARIH) VALUES (" +
					"@ID,@FATURAID,@CHID,@STOKID,@MIKTAR,@BIRIM,@FIYAT,@MIKTAR2,@BIRIM2,@FIYAT2,@TUTAR," +
					"@KDVYUZDE,@ISKONTO1,@ISKONTO2,@ISKONTO3,@KOLIKASA,@AMBALAJBIRIM,@KAMPANYAID,@TARIH,@VADETARIH)";
				k.Parameters.AddWithValue("@ID", hid + x);
				k.Parameters.AddWithValue("@FATURAID", id);
				k.Parameters.AddWithValue("@CHID", Mainfrm.m.chid);
				k.Parameters.AddWithValue("@STOKID", CYREVAN.lib.LTMFieldN(r, "STOKID"));
				k.Parameters.AddWithValue("@MIKTAR", CYREVAN.lib.LTMFieldF(r, "MIKTAR"));
				k.Parameters.AddWithValue("@BIRIM", CYREVAN.lib.LTMFieldA(r, "BIRIM"));
				k.Parameters.AddWithValue("@FIYAT", CYREVAN.lib.LTMFieldF(r, "FIYAT"));
				k.Parameters.AddWithValue("@MIKTAR2", CYREVAN.lib.LTMFieldF(r, "MIKTAR2"));
				k.Parameters.AddWithValue("@BIRIM2", CYREVAN.lib.LTMFieldA(r, "BIRIM2"));
				k.Parameters.AddWithValue("@FIYAT2", CYREVAN.lib.LTMFieldF(r, "FIYAT2"));
				k.Parameters.AddWithValue("@TUTAR", CYREVAN.lib.LTMFieldF(r, "TUTAR"));
				k.Parameters.AddWithValue("@KDVYUZDE", CYREVAN.lib.LTMFieldN(r, "KDVYUZDE"));
				k.Parameters.AddWithValue("@ISKONTO1", CYREVAN.lib.LTMFieldF(r, "ISKONTO1"));
				k.Parameters.AddWithValue("@ISKONTO2", CYREVAN.lib.LTMFieldF(r, "ISKONTO2"));
				k.Parameters.AddWithValue("@ISKONTO3", CYREVAN.lib.LTMFieldF(r, "ISKONTO3"));
				k.Parameters.AddWithValue("@KOLIKASA", CYREVAN.lib.LTMFieldF(r, "KOLIKASA"));
				k.Parameters.AddWithValue("@AMBALAJBIRIM", CYREVAN.lib.LTMFieldA(r, "KOLIKASABIRIM"));
				k.Parameters.AddWithValue("@KAMPANYAID", CYREVAN.lib.LTMFieldN(r, "KAMPANYAID"));
				k.Parameters.AddWithValue("@TARIH", Mainfrm.m.evraktarih.Date);
				k.Parameters.AddWithValue("@VADETARIH", Mainfrm.m.faturavadetarih.Date);
				k.ExecuteNonQuery();
			}
			// Stock moves only after every line has been inserted, in the direction given by
			// stokyonu.
			stokisle(kalemler, yon);

			if (yeni)
			{
				// A new document books its whole total through bakiyeisle, so the sign depends on
				// the document type.
				bakiyeisle(geneltoplam);
				// The number came from the counter file the new document read (faturafrm.yenifatura),
				// so that counter moves on.
				if (eskifaturano != "")
				{
					if (evraktipi == 11) Mainfrm.m.perakendefaturanoarttiryaz(eskifaturano);
					else if (evraktipi == 2 || ((Mainfrm.EFATURACALISMASEKLI == 1 || Mainfrm.EFATURACALISMASEKLI == 2) && Mainfrm.m.efaturakullaniyor)) Mainfrm.m.irsaliyenoarttiryaz(eskifaturano);
					else if (evraktipi == 1) Mainfrm.m.faturanoarttiryaz(eskifaturano);
				}
			}
			else
			{
				// An edit books only the change: a sales invoice going from 100 to 120 passes 20,
				// which bakiyeisle turns into carininalacaginaekle(-20).
				bakiyeisle(geneltoplam - eskitutar);
			}
			// Set only when every write above has completed without an exception.
			Mainfrm.m.KaydedilenFaturaId = id;
			// In online mode the saved id is also handed on through islemalan_yeniislemekle.
			if (Mainfrm.ONLINE) Mainfrm.m.islemalan_yeniislemekle(id);
		}
	}
}
