/*
 * Ac puts the current customer's title in the header, fills the list and shows the form modally
 * until Kapat closes it. listedoldur reads every islem row of Mainfrm.m.chid and keeps only those
 * dated today, storing each listed row's ID and ISLEMTIPI in two arrays that run parallel to the
 * ListView rows. secilenac uses the selected row's index to look up those arrays, opens the record
 * in the form for its type and then rebuilds the list and both arrays together, so the rows and
 * arrays stay in step.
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
	/// Daily list: the day's documents and collections of the current customer from islem.
	/// Opening a row shows it in its own form: invoices, waybills and orders in faturafrm,
	/// plain collections (ISLEMTIPI 0-3) in tahsilatfrm, cheque/note collections (14-17) in
	/// evraktahsilatfrm.
	/// </summary>
	public class tumlistefrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label chunvanlabel;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button acbuton;
		private System.Windows.Forms.Button kapatbuton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Index i of both arrays belongs to ListView row i. Only listedoldur fills them, and it
		/// rebuilds them whenever it rebuilds the rows.
		/// </summary>
		int[] islemidler;
		int[] islemtipleri;

		public tumlistefrm()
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
      this.chunvanlabel = new System.Windows.Forms.Label();
      this.listView1 = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
      this.acbuton = new System.Windows.Forms.Button();
      this.kapatbuton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // chunvanlabel
      // 
      this.chunvanlabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
      this.chunvanlabel.Location = new System.Drawing.Point(3, 4);
      this.chunvanlabel.Name = "chunvanlabel";
      this.chunvanlabel.Size = new System.Drawing.Size(232, 32);
      this.chunvanlabel.Text = "Örnek Firma";
      // 
      // listView1
      // 
      this.listView1.Columns.Add(this.columnHeader1);
      this.listView1.Columns.Add(this.columnHeader2);
      this.listView1.Columns.Add(this.columnHeader3);
      this.listView1.Columns.Add(this.columnHeader4);
      this.listView1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.listView1.FullRowSelect = true;
      this.listView1.Location = new System.Drawing.Point(4, 40);
      this.listView1.MultiSelect = false;
      this.listView1.Name = "listView1";
      this.listView1.Size = new System.Drawing.Size(232, 208);
      this.listView1.TabIndex = 0;
      this.listView1.View = System.Windows.Forms.View.Details;
      this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Saat";
      this.columnHeader1.Width = 40;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Evrak";
      this.columnHeader2.Width = 82;
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "No";
      this.columnHeader3.Width = 45;
      // 
      // columnHeader4
      // 
      this.columnHeader4.Text = "Tutar";
      this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.columnHeader4.Width = 60;
      // 
      // acbuton
      // 
      this.acbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.acbuton.Location = new System.Drawing.Point(4, 256);
      this.acbuton.Name = "acbuton";
      this.acbuton.Size = new System.Drawing.Size(76, 28);
      this.acbuton.TabIndex = 1;
      this.acbuton.Text = "Aç";
      this.acbuton.Click += new System.EventHandler(this.acbuton_Click);
      // 
      // kapatbuton
      // 
      this.kapatbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.kapatbuton.Location = new System.Drawing.Point(159, 256);
      this.kapatbuton.Name = "kapatbuton";
      this.kapatbuton.Size = new System.Drawing.Size(76, 28);
      this.kapatbuton.TabIndex = 2;
      this.kapatbuton.Text = "Kapat";
      this.kapatbuton.Click += new System.EventHandler(this.kapatbuton_Click);
      // 
      // tumlistefrm
      // 
      this.AutoScaleDimensions = Mainfrm.EKRANAUTOSCALEMODE;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.ControlBox = false;
      this.Controls.Add(this.kapatbuton);
      this.Controls.Add(this.acbuton);
      this.Controls.Add(this.listView1);
      this.Controls.Add(this.chunvanlabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "tumlistefrm";
      this.Text = "Günlük";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Names of the stored ISLEMTIPI values: 0-3 collections, 4-13 and 18 the documents of
		/// faturafrm (ISLEMTIPI-3 is its evraktipi, 18 is retail), 14-17 cheque/note collections.
		/// </summary>
		static readonly string[] islemisimleri = {
			"Nakit","Çek","Senet","Pos",
			"Satış Faturası","Satış İrsaliyesi","Alış Faturası","Alış İrsaliyesi","Satış Siparişi","Alış Siparişi",
			"Satış İade Faturası","Satış İade İrsaliyesi","Alış İade Faturası","Alış İade İrsaliyesi",
			"Senet(E)","Çek(E)","Senet(P)","Çek(P)","Perakende Satış" };

		public void Ac()
		{
			chunvanlabel.Text=Mainfrm.m.chunvan;
			listedoldur();
			this.ShowDialog();
		}

		/// <summary>
		/// Only rows dated today are listed, in the order they were written.
		/// </summary>
		private void listedoldur()
		{
			SqlCeCommand cmd=Mainfrm.m.conn.CreateCommand();
			// The SQL filters by customer only. The date check runs in the loop below, where a
			// TARIH that Convert.ToDateTime rejects, DBNull included, skips that row instead of
			// stopping the fill.
			cmd.CommandText="SELECT ID,ISLEMTIPI,EVRAKNO,TUTAR,TARIH,SAAT from islem where CHID=@CHID ORDER BY ID";
			cmd.Parameters.AddWithValue("@CHID", Mainfrm.m.chid);
			SqlCeDataAdapter da=new SqlCeDataAdapter(cmd);
			DataTable dt=new DataTable();
			da.Fill(dt);

			listView1.Items.Clear();
			System.Collections.ArrayList idler=new System.Collections.ArrayList();
			System.Collections.ArrayList tipler=new System.Collections.ArrayList();
			for (int i=0;i<dt.Rows.Count;i++)
			{
				DataRow dr=dt.Rows[i];
				DateTime tarih;
				try
				{
					tarih=Convert.ToDateTime(dr["TARIH"]);
				}
				catch
				{
					continue;
				}
				// Only the date parts are compared, so a TARIH of today at 23:59 is still listed.
				if (tarih.Date!=DateTime.Today) continue;

				int tip=CYREVAN.lib.LTMFieldN(dr,"ISLEMTIPI");
				string saat="";
				try
				{
					// An unreadable or empty SAAT leaves the time column blank but still lists the
					// row.
					saat=Convert.ToDateTime(dr["SAAT"]).ToString("HH:mm");
				}
				catch
				{
					saat="";
				}
				ListViewItem li=new ListViewItem(saat);
				// A type outside the name table is shown as its number: 25 appears as "25".
				li.SubItems.Add(tip>=0 && tip<islemisimleri.Length ? islemisimleri[tip] : tip.ToString());
				li.SubItems.Add(CYREVAN.lib.LTMFieldA(dr,"EVRAKNO"));
				// 12.5 is shown as "12.50", using the current culture's decimal separator.
				li.SubItems.Add(string.Format("{0:0.00}",CYREVAN.lib.LTMFieldF(dr,"TUTAR")));
				listView1.Items.Add(li);
				// The ID and type are added only for rows that reach the list, which keeps the
				// arrays aligned with the ListView indices.
				idler.Add(CYREVAN.lib.LTMFieldN(dr,"ID"));
				tipler.Add(tip);
			}
			// When nothing is dated today, both arrays end up empty rather than null.
			islemidler=(int[])idler.ToArray(typeof(int));
			islemtipleri=(int[])tipler.ToArray(typeof(int));
		}

		/// <summary>
		/// Opens the selected row in its own form and reloads the list afterwards, because the
		/// document may have been deleted there.
		/// </summary>
		private void secilenac()
		{
			if (listView1.SelectedIndices.Count==0)
			{
				FENLATIA.lib.LTM_mesaj("Evrak Seçmelisiniz");
				return;
			}
			int s=listView1.SelectedIndices[0];
			int id=islemidler[s];
			int tip=islemtipleri[s];

			FENLATIA.lib.LTM_bekleme_goster("Evrak Açılıyor","Lütfen Bekleyin");
			// Every type not in 0-3 or 14-17 goes to faturafrm, including 18 and any number
			// outside the name table.
			if (tip>=0 && tip<=3)
			{
				tahsilatfrm a=new tahsilatfrm();
				a.eskitahsilat(id);
			}
			else if (tip>=14 && tip<=17)
			{
				evraktahsilatfrm a=new evraktahsilatfrm();
				a.eskitahsilat(id);
			}
			else
			{
				faturafrm a=new faturafrm();
				a.eskifatura(id);
				a.Dispose();
			}
			listedoldur();
		}

		private void acbuton_Click(object sender, System.EventArgs e)
		{
			secilenac();
		}

		/// <summary>
		/// ItemActivate, from a tap or Enter on a row, takes the same path as the Aç button.
		/// </summary>
		private void listView1_ItemActivate(object sender, System.EventArgs e)
		{
			secilenac();
		}

		private void kapatbuton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
