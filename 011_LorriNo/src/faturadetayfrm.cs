/*
 * Copies the open document's header values from the shared Mainfrm.m fields into the controls,
 * then shows itself modally. Tamam writes the controls back into those same fields, and İptal
 * closes without writing anything. Whether the document is an order (FATURAEVRAKTIP 5 or 6)
 * decides three things: which depot list is shown, which depot field is written, and whether the
 * delivery-date and payment controls are enabled. Tamam writes those fields only when their
 * controls were enabled. The depot combo is matched by index to depoidler, where slot 0 stands for
 * the default depot with id 0.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// Document details ("..." on faturafrm): the header fields kept on Mainfrm.m while a document
	/// is open (dates, the two customer discounts, VAT-inclusive prices, tevkifat, the special
	/// codes, the order number, an order's payment type and days, and the note). Tamam writes
	/// them back; the caller then recomputes the total, as the discounts may have changed.
	/// </summary>
	public class faturadetayfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label kalemlabel;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox depocombo;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox odemecombo;
		private System.Windows.Forms.TextBox odemeguntext;
		/// <summary>
		/// Depot ids in the same order as depocombo's items, so tamambuton_Click can look one up by
		/// SelectedIndex.
		/// </summary>
		private int[] depoidler = new int[0];
		private System.Windows.Forms.DateTimePicker tarihpicker;
		private System.Windows.Forms.DateTimePicker vadepicker;
		private System.Windows.Forms.DateTimePicker teslimpicker;
		private System.Windows.Forms.TextBox iskonto1text;
		private System.Windows.Forms.TextBox iskonto2text;
		private System.Windows.Forms.CheckBox kdvdahilcheck;
		private System.Windows.Forms.CheckBox tevkifatcheck;
		private System.Windows.Forms.ComboBox harozelkodcombo;
		private System.Windows.Forms.TextBox faturaozelkodtext;
		private System.Windows.Forms.TextBox siparisnotext;
		private System.Windows.Forms.TextBox aciklamatext;
		private System.Windows.Forms.Button tamambuton;
		private System.Windows.Forms.Button iptalbuton;

		public faturadetayfrm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.kalemlabel = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.depocombo = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.odemecombo = new System.Windows.Forms.ComboBox();
			this.odemeguntext = new System.Windows.Forms.TextBox();
			this.tarihpicker = new System.Windows.Forms.DateTimePicker();
			this.vadepicker = new System.Windows.Forms.DateTimePicker();
			this.teslimpicker = new System.Windows.Forms.DateTimePicker();
			this.iskonto1text = new System.Windows.Forms.TextBox();
			this.iskonto2text = new System.Windows.Forms.TextBox();
			this.kdvdahilcheck = new System.Windows.Forms.CheckBox();
			this.tevkifatcheck = new System.Windows.Forms.CheckBox();
			this.harozelkodcombo = new System.Windows.Forms.ComboBox();
			this.faturaozelkodtext = new System.Windows.Forms.TextBox();
			this.siparisnotext = new System.Windows.Forms.TextBox();
			this.aciklamatext = new System.Windows.Forms.TextBox();
			this.tamambuton = new System.Windows.Forms.Button();
			this.iptalbuton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(2, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.Text = "Evrak Tarihi";
			// 
			// tarihpicker
			// 
			this.tarihpicker.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.tarihpicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.tarihpicker.Location = new System.Drawing.Point(84, 2);
			this.tarihpicker.Name = "tarihpicker";
			this.tarihpicker.Size = new System.Drawing.Size(152, 22);
			this.tarihpicker.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(2, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.Text = "Vade Tarihi";
			// 
			// vadepicker
			// 
			this.vadepicker.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.vadepicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.vadepicker.Location = new System.Drawing.Point(84, 26);
			this.vadepicker.Name = "vadepicker";
			this.vadepicker.Size = new System.Drawing.Size(152, 22);
			this.vadepicker.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(2, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.Text = "Teslim Tarihi";
			// 
			// teslimpicker
			// 
			this.teslimpicker.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.teslimpicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.teslimpicker.Location = new System.Drawing.Point(84, 50);
			this.teslimpicker.Name = "teslimpicker";
			this.teslimpicker.Size = new System.Drawing.Size(152, 22);
			this.teslimpicker.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(2, 78);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.Text = "Cari İsk. 1 / 2";
			// 
			// iskonto1text
			// 
			this.iskonto1text.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.iskonto1text.Location = new System.Drawing.Point(84, 74);
			this.iskonto1text.Name = "iskonto1text";
			this.iskonto1text.Size = new System.Drawing.Size(74, 20);
			this.iskonto1text.TabIndex = 3;
			// 
			// iskonto2text
			// 
			this.iskonto2text.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.iskonto2text.Location = new System.Drawing.Point(162, 74);
			this.iskonto2text.Name = "iskonto2text";
			this.iskonto2text.Size = new System.Drawing.Size(74, 20);
			this.iskonto2text.TabIndex = 4;
			// 
			// kdvdahilcheck
			// 
			this.kdvdahilcheck.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.kdvdahilcheck.Location = new System.Drawing.Point(2, 98);
			this.kdvdahilcheck.Name = "kdvdahilcheck";
			this.kdvdahilcheck.Size = new System.Drawing.Size(110, 20);
			this.kdvdahilcheck.TabIndex = 5;
			this.kdvdahilcheck.Text = "KDV Dahil";
			// 
			// tevkifatcheck
			// 
			this.tevkifatcheck.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.tevkifatcheck.Location = new System.Drawing.Point(120, 98);
			this.tevkifatcheck.Name = "tevkifatcheck";
			this.tevkifatcheck.Size = new System.Drawing.Size(110, 20);
			this.tevkifatcheck.TabIndex = 6;
			this.tevkifatcheck.Text = "Tevkifat";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(2, 126);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.Text = "Har. Özel Kod";
			// 
			// harozelkodcombo
			// 
			this.harozelkodcombo.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.harozelkodcombo.Location = new System.Drawing.Point(84, 122);
			this.harozelkodcombo.Name = "harozelkodcombo";
			this.harozelkodcombo.Size = new System.Drawing.Size(152, 21);
			this.harozelkodcombo.TabIndex = 7;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(2, 150);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.Text = "Fat. Özel Kod";
			// 
			// faturaozelkodtext
			// 
			this.faturaozelkodtext.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.faturaozelkodtext.Location = new System.Drawing.Point(84, 146);
			this.faturaozelkodtext.Name = "faturaozelkodtext";
			this.faturaozelkodtext.Size = new System.Drawing.Size(152, 20);
			this.faturaozelkodtext.TabIndex = 8;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(2, 174);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 16);
			this.label7.Text = "Sipariş No";
			// 
			// siparisnotext
			// 
			this.siparisnotext.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.siparisnotext.Location = new System.Drawing.Point(84, 170);
			this.siparisnotext.Name = "siparisnotext";
			this.siparisnotext.Size = new System.Drawing.Size(152, 20);
			this.siparisnotext.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label8.Location = new System.Drawing.Point(2, 198);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.Text = "Açıklama";
			// 
			// aciklamatext
			// 
			this.aciklamatext.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.aciklamatext.Location = new System.Drawing.Point(84, 194);
			this.aciklamatext.Multiline = true;
			this.aciklamatext.Name = "aciklamatext";
			this.aciklamatext.Size = new System.Drawing.Size(152, 20);
			this.aciklamatext.TabIndex = 10;
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label11.Location = new System.Drawing.Point(2, 222);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.Text = "Ödeme / Gün";
			// 
			// odemecombo
			// 
			this.odemecombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.odemecombo.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.odemecombo.Items.Add("");
			this.odemecombo.Items.Add("Nakit");
			this.odemecombo.Items.Add("Kredi Kartı");
			this.odemecombo.Items.Add("Cek");
			this.odemecombo.Items.Add("Senet");
			this.odemecombo.Location = new System.Drawing.Point(84, 218);
			this.odemecombo.Name = "odemecombo";
			this.odemecombo.Size = new System.Drawing.Size(100, 21);
			this.odemecombo.TabIndex = 14;
			// 
			// odemeguntext
			// 
			this.odemeguntext.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.odemeguntext.Location = new System.Drawing.Point(188, 218);
			this.odemeguntext.Name = "odemeguntext";
			this.odemeguntext.Size = new System.Drawing.Size(48, 20);
			this.odemeguntext.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label9.Location = new System.Drawing.Point(2, 242);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.Text = "Kalem Sayısı";
			// 
			// kalemlabel
			// 
			this.kalemlabel.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
			this.kalemlabel.Location = new System.Drawing.Point(84, 242);
			this.kalemlabel.Name = "kalemlabel";
			this.kalemlabel.Size = new System.Drawing.Size(152, 16);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label10.Location = new System.Drawing.Point(2, 264);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 16);
			this.label10.Text = "Depo";
			// 
			// depocombo
			// 
			this.depocombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.depocombo.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.depocombo.Location = new System.Drawing.Point(84, 260);
			this.depocombo.Name = "depocombo";
			this.depocombo.Size = new System.Drawing.Size(152, 21);
			this.depocombo.TabIndex = 13;
			// 
			// tamambuton
			// 
			this.tamambuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.tamambuton.Location = new System.Drawing.Point(2, 286);
			this.tamambuton.Name = "tamambuton";
			this.tamambuton.Size = new System.Drawing.Size(110, 30);
			this.tamambuton.TabIndex = 11;
			this.tamambuton.Text = "Tamam";
			this.tamambuton.Click += new System.EventHandler(this.tamambuton_Click);
			// 
			// iptalbuton
			// 
			this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.iptalbuton.Location = new System.Drawing.Point(126, 286);
			this.iptalbuton.Name = "iptalbuton";
			this.iptalbuton.Size = new System.Drawing.Size(110, 30);
			this.iptalbuton.TabIndex = 12;
			this.iptalbuton.Text = "İptal";
			this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
			// 
			// faturadetayfrm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.iptalbuton);
			this.Controls.Add(this.tamambuton);
			this.Controls.Add(this.kalemlabel);
			this.Controls.Add(this.depocombo);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.odemeguntext);
			this.Controls.Add(this.odemecombo);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.aciklamatext);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.siparisnotext);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.faturaozelkodtext);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.harozelkodcombo);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.tevkifatcheck);
			this.Controls.Add(this.kdvdahilcheck);
			this.Controls.Add(this.iskonto2text);
			this.Controls.Add(this.iskonto1text);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.teslimpicker);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.vadepicker);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tarihpicker);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "faturadetayfrm";
			this.Text = "Evrak Detayı";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the open document's header; dt is its line table (the line count is shown).
		/// </summary>
		public void ac(DataTable dt)
		{
			tarihpicker.Value = Mainfrm.m.evraktarih;
			vadepicker.Value = Mainfrm.m.faturavadetarih;
			teslimpicker.Value = Mainfrm.m.siparisteslimtarih;
			// The delivery date belongs to orders only (faturafrm reads it back only for them).
			teslimpicker.Enabled = siparismi();
			iskonto1text.Text = Mainfrm.m.faturacariiskonto1.ToString();
			iskonto2text.Text = Mainfrm.m.faturacariiskonto2.ToString();
			kdvdahilcheck.Checked = Mainfrm.m.faturakdvdahil;
			tevkifatcheck.Checked = Mainfrm.m.faturatevkifatvar;
			harozelkodcombo.Items.Clear();
			if (Mainfrm.m.harozelkodlari != null)
			{
				for (int i = 0; i < Mainfrm.m.harozelkodlari.Length; i++) harozelkodcombo.Items.Add(Mainfrm.m.harozelkodlari[i]);
			}
			// Uses Text rather than SelectedItem, so a stored code that is missing from the list
			// still shows.
			harozelkodcombo.Text = Mainfrm.m.evrakharozelkod ?? "";
			faturaozelkodtext.Text = Mainfrm.m.evrakfaturaozelkod ?? "";
			siparisnotext.Text = Mainfrm.m.evrakfaturasiparisno ?? "";
			aciklamatext.Text = Mainfrm.m.evrakaciklama ?? "";
			// The order's payment type (1 Nakit .. 4 Senet, as the print names them) and its cheque/bond days.
			int odeme = Mainfrm.m.siparisodemesekli;
			// Values outside 0..4 fall back to the blank first item. For example, a stored 7 shows
			// as blank, and Tamam on an order then stores 0.
			odemecombo.SelectedIndex = (odeme >= 0 && odeme <= 4) ? odeme : 0;
			odemeguntext.Text = Mainfrm.m.siparisodemesekliceksenetgun.ToString();
			odemecombo.Enabled = siparismi();
			odemeguntext.Enabled = siparismi();
			kalemlabel.Text = (dt == null ? 0 : dt.Rows.Count).ToString();
			// The depot: an order's from the order depots (SIPARISDEPOCALISMASEKLI 3/4), any other
			// document's from the depots (DEPOSECIMSEKLI), when that list was read at start.
			DataSet depolar = siparismi() ? Mainfrm.m.siparisdepodataset : Mainfrm.m.depodataset;
			int secili = siparismi() ? Mainfrm.m.evrakdepoid : Mainfrm.m.faturadepoid;
			depocombo.Items.Clear();
			if (depolar != null && depolar.Tables.Count > 0)
			{
				DataTable t = depolar.Tables[0];
				// One extra slot holds the default entry: three depots give {0, id1, id2, id3}. If
				// the saved id matches none of them, the default entry stays selected.
				depoidler = new int[t.Rows.Count + 1];
				depoidler[0] = 0;
				depocombo.Items.Add("<Varsayılan Depo>");
				depocombo.SelectedIndex = 0;
				for (int i = 0; i < t.Rows.Count; i++)
				{
					depoidler[i + 1] = CYREVAN.lib.LTMFieldN(t.Rows[i], "ID");
					depocombo.Items.Add(CYREVAN.lib.LTMFieldA(t.Rows[i], "ISIM"));
					if (depoidler[i + 1] == secili) depocombo.SelectedIndex = i + 1;
				}
			}
			else
			{
				depoidler = new int[0];
				// With no list the combo stays empty with SelectedIndex -1, so Tamam leaves both
				// depot fields unchanged.
				depocombo.Enabled = false;
			}
			// The controls are laid out with Turkish text, so they are translated only when
			// another language is active.
			if (lang.CURRENTLANG != "TUR")
			{
				lang.LANGOBJ(label1); lang.LANGOBJ(label2); lang.LANGOBJ(label3); lang.LANGOBJ(label4);
				lang.LANGOBJ(label5); lang.LANGOBJ(label6); lang.LANGOBJ(label7); lang.LANGOBJ(label8);
				lang.LANGOBJ(label9); lang.LANGOBJ(label10); lang.LANGOBJ(label11); lang.LANGOBJ(kdvdahilcheck); lang.LANGOBJ(tevkifatcheck);
				lang.LANGOBJ(tamambuton); lang.LANGOBJ(iptalbuton);
			}
			// Blocks until Tamam or İptal calls Close. ac returns nothing, so the caller sees
			// changes only through Mainfrm.m.
			this.ShowDialog();
		}

		private bool siparismi()
		{
			return (Mainfrm.m.FATURAEVRAKTIP == 5 || Mainfrm.m.FATURAEVRAKTIP == 6);
		}

		private void tamambuton_Click(object sender, System.EventArgs e)
		{
			// This bounds check also covers the empty-depoidler case built when no depot list was
			// available.
			if (depocombo.SelectedIndex >= 0 && depocombo.SelectedIndex < depoidler.Length)
			{
				if (siparismi()) Mainfrm.m.evrakdepoid = depoidler[depocombo.SelectedIndex];
				else Mainfrm.m.faturadepoid = depoidler[depocombo.SelectedIndex];
			}
			// Date drops the picker's time part, so the stored dates are at midnight.
			Mainfrm.m.evraktarih = tarihpicker.Value.Date;
			Mainfrm.m.faturavadetarih = vadepicker.Value.Date;
			if (teslimpicker.Enabled) Mainfrm.m.siparisteslimtarih = teslimpicker.Value.Date;
			if (odemecombo.Enabled)
			{
				Mainfrm.m.siparisodemesekli = odemecombo.SelectedIndex;
				// The parsed value is cut to a whole number of days by the int cast, which
				// truncates toward zero.
				Mainfrm.m.siparisodemesekliceksenetgun = (int)Mainfrm.ConvertToDouble(odemeguntext.Text);
			}
			Mainfrm.m.faturacariiskonto1 = Mainfrm.ConvertToDouble(iskonto1text.Text);
			Mainfrm.m.faturacariiskonto2 = Mainfrm.ConvertToDouble(iskonto2text.Text);
			Mainfrm.m.faturakdvdahil = kdvdahilcheck.Checked;
			Mainfrm.m.faturatevkifatvar = tevkifatcheck.Checked;
			// The combo can be typed into, so a code that is not in harozelkodlari is stored
			// exactly as typed.
			Mainfrm.m.evrakharozelkod = harozelkodcombo.Text;
			Mainfrm.m.evrakfaturaozelkod = faturaozelkodtext.Text;
			Mainfrm.m.evrakfaturasiparisno = siparisnotext.Text;
			Mainfrm.m.evrakaciklama = aciklamatext.Text;
			this.Close();
		}

		private void iptalbuton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
