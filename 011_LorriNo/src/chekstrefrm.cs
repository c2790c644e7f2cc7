/*
 * Shows one customer's account statement on a full-screen form. ekstre reads that customer's
 * carihareket rows in ID order and lists each row's date, type, debit, credit and running balance,
 * puts the final balance under the list, then opens the form modally. The customer ID is kept so
 * the Yazdır button can have faturayazdirfrm print the same statement.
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
	/// Customer statement: the customer's carihareket rows in ID order with a running balance of
	/// BORC minus ALACAK, as faturayazdirfrm.ekstreyazdir prints it.
	/// </summary>
	public class chekstrefrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label chunvanlabel;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.Label bakiyelabel;
		private System.Windows.Forms.Button yazdirbuton;
		private System.Windows.Forms.Button kapatbuton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Customer ID of the statement on screen; set by ekstre and read by yazdirbuton_Click, so
		/// ekstre must run before printing.
		/// </summary>
		int ekstrechid;

		public chekstrefrm()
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
      this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
      this.bakiyelabel = new System.Windows.Forms.Label();
      this.yazdirbuton = new System.Windows.Forms.Button();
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
      this.listView1.Columns.Add(this.columnHeader5);
      this.listView1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
      this.listView1.FullRowSelect = true;
      this.listView1.Location = new System.Drawing.Point(4, 40);
      this.listView1.Name = "listView1";
      this.listView1.Size = new System.Drawing.Size(232, 188);
      this.listView1.TabIndex = 0;
      this.listView1.View = System.Windows.Forms.View.Details;
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Tarih";
      this.columnHeader1.Width = 62;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "İşlem";
      this.columnHeader2.Width = 30;
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "Borç";
      this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.columnHeader3.Width = 45;
      // 
      // columnHeader4
      // 
      this.columnHeader4.Text = "Alacak";
      this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.columnHeader4.Width = 45;
      // 
      // columnHeader5
      // 
      this.columnHeader5.Text = "Bakiye";
      this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.columnHeader5.Width = 50;
      // 
      // bakiyelabel
      // 
      this.bakiyelabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.bakiyelabel.Location = new System.Drawing.Point(4, 232);
      this.bakiyelabel.Name = "bakiyelabel";
      this.bakiyelabel.Size = new System.Drawing.Size(232, 20);
      this.bakiyelabel.Text = "Bakiye :";
      // 
      // yazdirbuton
      // 
      this.yazdirbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.yazdirbuton.Location = new System.Drawing.Point(4, 256);
      this.yazdirbuton.Name = "yazdirbuton";
      this.yazdirbuton.Size = new System.Drawing.Size(76, 28);
      this.yazdirbuton.TabIndex = 1;
      this.yazdirbuton.Text = "Yazdır";
      this.yazdirbuton.Click += new System.EventHandler(this.yazdirbuton_Click);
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
      // chekstrefrm
      // 
      this.AutoScaleDimensions = Mainfrm.EKRANAUTOSCALEMODE;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.ControlBox = false;
      this.Controls.Add(this.kapatbuton);
      this.Controls.Add(this.yazdirbuton);
      this.Controls.Add(this.bakiyelabel);
      this.Controls.Add(this.listView1);
      this.Controls.Add(this.chunvanlabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "chekstrefrm";
      this.Text = "Ekstre";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.ResumeLayout(false);

		}
		#endregion

		public void ekstre(int chid)
		{
			ekstrechid=chid;
			chunvanlabel.Text=Mainfrm.m.chunvan;

			// The ID order sets the order in which the running balance builds up, so changing the
			// ORDER BY changes every Bakiye figure.
			SqlCeDataAdapter da=new SqlCeDataAdapter("select ID,TARIH,ISLEMTIPI,BORC,ALACAK from carihareket where CHID=@CHID ORDER BY ID", Mainfrm.m.conn);
			da.SelectCommand.Parameters.AddWithValue("@CHID", chid);
			DataTable dt=new DataTable();
			da.Fill(dt);

			listView1.Items.Clear();
			double bakiyehesap=0;
			for (int i=0;i<dt.Rows.Count;i++)
			{
				DataRow dr=dt.Rows[i];
				double borc=CYREVAN.lib.LTMFieldF(dr,"BORC");
				double alacak=CYREVAN.lib.LTMFieldF(dr,"ALACAK");
				// Each row adds its debit and takes away its credit, and the result goes through
				// Mainfrm.bizimround with 2 before the next row builds on it; for example,
				// 0+100-30 gives 70, and then 70+0-50 gives 20.
				bakiyehesap=Mainfrm.bizimround(bakiyehesap+borc-alacak,2);
				string tarih;
				try
				{
					// A TARIH that Convert.ToDateTime cannot turn into a date falls to the catch,
					// which shows the raw field text instead.
					tarih=Convert.ToDateTime(dr["TARIH"]).ToString("dd.MM.yyyy");
				}
				catch
				{
					tarih=CYREVAN.lib.LTMFieldA(dr,"TARIH");
				}
				ListViewItem li=new ListViewItem(tarih);
				li.SubItems.Add(CYREVAN.lib.LTMFieldA(dr,"ISLEMTIPI"));
				li.SubItems.Add(string.Format("{0:0.00}",borc));
				li.SubItems.Add(string.Format("{0:0.00}",alacak));
				li.SubItems.Add(string.Format("{0:0.00}",bakiyehesap));
				listView1.Items.Add(li);
			}
			bakiyelabel.Text="Bakiye : " + string.Format("{0:0.00}",bakiyehesap);

			// Modal: ekstre returns only after Kapat closes the form.
			this.ShowDialog();
		}

		private void yazdirbuton_Click(object sender, System.EventArgs e)
		{
			faturayazdirfrm a=new faturayazdirfrm();
			// The statement is printed from the stored ID, not from the rows in the list.
			a.ekstreyazdir(ekstrechid);
			a.Dispose();
		}

		private void kapatbuton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
