/*
 * Loads a small customer list (ID, CHKOD, CHUNVAN, SIRA) into a DataTable wrapped by a DataView.
 * Each chsec call clears the filter, binds the list box to that view and waits on ShowDialog.
 * Typing narrows the view through RowFilter. Seç, Enter or a double-click closes with OK only when
 * an item is selected. kullanimahazirla must run before chsec, because chsec sets dv.RowFilter
 * without a null check.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// Customer picker (Müş. Değiştir). kullanimahazirla() reads the customer list once at start;
	/// chsec() shows it (in route order, SIRA), filters it by the typed text and gives back the
	/// chosen customer's chtanim row, read again so balances are current, or null on Vazgeç.
	/// </summary>
	public class chsecfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox aratext;
		private System.Windows.Forms.ListBox chlistbox;
		private System.Windows.Forms.Button secbuton;
		private System.Windows.Forms.Button iptalbuton;
		private DataTable dt;
		private DataView dv;

		public chsecfrm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.aratext = new System.Windows.Forms.TextBox();
			this.chlistbox = new System.Windows.Forms.ListBox();
			this.secbuton = new System.Windows.Forms.Button();
			this.iptalbuton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// aratext
			// 
			this.aratext.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.aratext.Location = new System.Drawing.Point(4, 4);
			this.aratext.Name = "aratext";
			this.aratext.Size = new System.Drawing.Size(232, 23);
			this.aratext.TabIndex = 0;
			this.aratext.TextChanged += new System.EventHandler(this.aratext_TextChanged);
			// 
			// chlistbox
			// 
			this.chlistbox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.chlistbox.Location = new System.Drawing.Point(4, 32);
			this.chlistbox.Name = "chlistbox";
			this.chlistbox.Size = new System.Drawing.Size(232, 238);
			this.chlistbox.TabIndex = 1;
			this.chlistbox.DoubleClick += new System.EventHandler(this.secbuton_Click);
			// 
			// secbuton
			// 
			this.secbuton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.secbuton.Location = new System.Drawing.Point(4, 276);
			this.secbuton.Name = "secbuton";
			this.secbuton.Size = new System.Drawing.Size(112, 40);
			this.secbuton.TabIndex = 2;
			this.secbuton.Text = "Seç";
			this.secbuton.Click += new System.EventHandler(this.secbuton_Click);
			// 
			// iptalbuton
			// 
			this.iptalbuton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.iptalbuton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.iptalbuton.Location = new System.Drawing.Point(124, 276);
			this.iptalbuton.Name = "iptalbuton";
			this.iptalbuton.Size = new System.Drawing.Size(112, 40);
			this.iptalbuton.TabIndex = 3;
			this.iptalbuton.Text = "Vazgeç";
			// 
			// chsecfrm
			// 
			this.AcceptButton = this.secbuton;
			this.CancelButton = this.iptalbuton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.aratext);
			this.Controls.Add(this.chlistbox);
			this.Controls.Add(this.secbuton);
			this.Controls.Add(this.iptalbuton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "chsecfrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Müşteri Seç";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public void kullanimahazirla()
		{
			dt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT ID,CHKOD,CHUNVAN,SIRA from chtanim order by SIRA,CHUNVAN");
			// If the query fails, an empty table is used instead, so the view and its filter still
			// work with no rows.
			if (dt==null) dt=new DataTable();
			dv=new DataView(dt);
			this.Text=lang.LANG("Müşteri Seç");
			this.secbuton.Text=lang.LANG("Seç");
			this.iptalbuton.Text=lang.LANG("Vazgeç");
		}

		public DataRow chsec()
		{
			this.aratext.Text="";
			dv.RowFilter="";
			this.chlistbox.DataSource=dv;
			this.chlistbox.DisplayMember="CHUNVAN";
			this.aratext.Focus();
			if (this.ShowDialog()!=DialogResult.OK) return null;
			DataRowView secilen=this.chlistbox.SelectedItem as DataRowView;
			if (secilen==null) return null;
			// Reads the full row again by ID, so the caller gets every column and not only the
			// four kept in the list.
			SqlCeCommand cmd=Mainfrm.m.conn.CreateCommand();
			cmd.CommandText="SELECT * from chtanim where ID=@ID";
			cmd.Parameters.AddWithValue("@ID", Convert.ToInt32(secilen.Row["ID"]));
			DataTable dtch=new DataTable();
			new SqlCeDataAdapter(cmd).Fill(dtch);
			if (dtch.Rows.Count==0) return null;
			return dtch.Rows[0];
		}

		private void aratext_TextChanged(object sender, EventArgs e)
		{
			if (dv==null) return;
			// Escapes input for the DataView filter language. Brackets are replaced first, because
			// otherwise the brackets added for * and % would be escaped again. For example, typing
			// 50% gives CHUNVAN LIKE '%50[%]%'.
			string s=aratext.Text.Replace("'","''").Replace("[","[[]").Replace("*","[*]").Replace("%","[%]");
			dv.RowFilter=s=="" ? "" : "CHUNVAN LIKE '%"+s+"%' OR CHKOD LIKE '%"+s+"%'";
		}

		private void secbuton_Click(object sender, EventArgs e)
		{
			// With nothing selected the dialog stays open, so chsec's OK path normally finds a
			// selected row.
			if (this.chlistbox.SelectedItem==null) return;
			this.DialogResult=DialogResult.OK;
		}
	}
}
