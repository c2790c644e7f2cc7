/*
 * Shows the current customer's details on a full-screen form. ac builds a text block from customer
 * fields already held on Mainfrm.m, lists that customer's cheques and notes that still have an
 * amount left, and then opens the form modally. Nothing here writes to the database; Kapat only
 * closes the form.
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
	/// Customer information: the current customer's details and balances, and the open cheques
	/// and notes (ceksenet rows with TUTARKALAN>0).
	/// </summary>
	public class chislemfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label chunvanlabel;
		private System.Windows.Forms.Label bilgilabel;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button kapatbuton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public chislemfrm()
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
      this.bilgilabel = new System.Windows.Forms.Label();
      this.listView1 = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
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
      // bilgilabel
      // 
      this.bilgilabel.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.bilgilabel.Location = new System.Drawing.Point(4, 38);
      this.bilgilabel.Name = "bilgilabel";
      this.bilgilabel.Size = new System.Drawing.Size(232, 120);
      this.bilgilabel.Text = "";
      // 
      // listView1
      // 
      this.listView1.Columns.Add(this.columnHeader1);
      this.listView1.Columns.Add(this.columnHeader2);
      this.listView1.Columns.Add(this.columnHeader3);
      this.listView1.Columns.Add(this.columnHeader4);
      this.listView1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.listView1.FullRowSelect = true;
      this.listView1.Location = new System.Drawing.Point(4, 160);
      this.listView1.Name = "listView1";
      this.listView1.Size = new System.Drawing.Size(232, 92);
      this.listView1.TabIndex = 0;
      this.listView1.View = System.Windows.Forms.View.Details;
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Evrak";
      this.columnHeader1.Width = 45;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "No";
      this.columnHeader2.Width = 55;
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "Vade";
      this.columnHeader3.Width = 65;
      // 
      // columnHeader4
      // 
      this.columnHeader4.Text = "Kalan";
      this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.columnHeader4.Width = 60;
      // 
      // kapatbuton
      // 
      this.kapatbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.kapatbuton.Location = new System.Drawing.Point(159, 256);
      this.kapatbuton.Name = "kapatbuton";
      this.kapatbuton.Size = new System.Drawing.Size(76, 28);
      this.kapatbuton.TabIndex = 1;
      this.kapatbuton.Text = "Kapat";
      this.kapatbuton.Click += new System.EventHandler(this.kapatbuton_Click);
      // 
      // chislemfrm
      // 
      this.AutoScaleDimensions = Mainfrm.EKRANAUTOSCALEMODE;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.ControlBox = false;
      this.Controls.Add(this.kapatbuton);
      this.Controls.Add(this.listView1);
      this.Controls.Add(this.bilgilabel);
      this.Controls.Add(this.chunvanlabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "chislemfrm";
      this.Text = "Cari Bilgileri";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reads everything from Mainfrm.m, so a customer must already be loaded there, and the
		/// values shown are the ones held at the moment of the call.
		/// </summary>
		public void ac()
		{
			chunvanlabel.Text=Mainfrm.m.chunvan;

			string b="";
			b+="Kod : " + Mainfrm.m.chkod + "\n";
			b+="Adres : " + Mainfrm.m.adres + " " + Mainfrm.m.ilcesi + "/" + Mainfrm.m.ili + "\n";
			b+="Tel : " + Mainfrm.m.tel1 + " " + Mainfrm.m.tel2 + "\n";
			b+="V.D. : " + Mainfrm.m.vergidairesi + " " + Mainfrm.m.vergino + "\n";
			// This copies the text of the main form's balance label, so it shows exactly what that
			// label shows rather than a newly worked-out figure.
			b+="Bakiye : " + Mainfrm.m.bakiyelabel.Text + "\n";
			b+="Çek Bakiyesi : " + string.Format("{0:0.00}",Mainfrm.m.cekbakiye) + "\n";
			b+="Senet Bakiyesi : " + string.Format("{0:0.00}",Mainfrm.m.senetbakiye) + "\n";
			b+="Kredi Limiti : " + string.Format("{0:0.00}",Mainfrm.m.kredilimit) + "\n";
			b+="Risk Limiti : " + string.Format("{0:0.00}",Mainfrm.m.risklimit);
			bilgilabel.Text=b;

			// Only rows with TUTARKALAN above zero are listed, with the earliest due date first
			// and TIP breaking ties.
			SqlCeDataAdapter da=new SqlCeDataAdapter("SELECT TIP,CEKSENETNO,VADETARIH,TUTARKALAN from ceksenet where CHID=@CHID and TUTARKALAN>0 ORDER BY VADETARIH,TIP", Mainfrm.m.conn);
			da.SelectCommand.Parameters.AddWithValue("@CHID", Mainfrm.m.chid);
			DataTable dt=new DataTable();
			da.Fill(dt);

			listView1.Items.Clear();
			for (int i=0;i<dt.Rows.Count;i++)
			{
				DataRow dr=dt.Rows[i];
				// ceksenet TIP is 1 for a note and 2 for a cheque.
				string tip="";
				// Any TIP value other than 1 or 2 leaves the Evrak column empty.
				if (CYREVAN.lib.LTMFieldN(dr,"TIP")==1) tip="Senet";
				if (CYREVAN.lib.LTMFieldN(dr,"TIP")==2) tip="Çek";
				ListViewItem li=new ListViewItem(tip);
				li.SubItems.Add(CYREVAN.lib.LTMFieldA(dr,"CEKSENETNO"));
				// The due date is shown as day.month.year.
				li.SubItems.Add(String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(dr["VADETARIH"])));
				li.SubItems.Add(string.Format("{0:0.00}",CYREVAN.lib.LTMFieldF(dr,"TUTARKALAN")));
				listView1.Items.Add(li);
			}

			// Modal: ac returns only after Kapat closes the form.
			this.ShowDialog();
		}

		private void kapatbuton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
