/*
 * A modal stock picker over a list shared by every instance. sec() loads the static dt if needed,
 * clears the search, binds the full list and blocks in ShowDialog. Typing filters through a new
 * DataView, and Enter, double-click or Seç store the current view row in secilen and close the
 * form. sec then re-reads that card from stoktanim by ID through Mainfrm.m.conn, so the returned
 * row has all columns, not just the list's seven.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// Stock pick list. The list itself is the static dt: kullanimahazirla loads every stock card,
	/// and an open document replaces it with its own list (faturafrm.stoksecdatasetdoldur), whose
	/// MIKTAR the document lowers as lines are added. sec() shows the list and returns the chosen
	/// stock card, or null when the user closes the list without a choice.
	/// </summary>
	public class stoksecfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so a loaded or replaced list outlives each form instance.
		/// </summary>
		public static DataTable dt;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox aratext;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button secbuton;
		private System.Windows.Forms.Button iptalbuton;

		private DataView gorunum;
		private DataRow secilen;

		public stoksecfrm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.aratext = new System.Windows.Forms.TextBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.panel2 = new System.Windows.Forms.Panel();
			this.secbuton = new System.Windows.Forms.Button();
			this.iptalbuton = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel1.Controls.Add(this.aratext);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 30);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(2, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 18);
			this.label1.Text = "Ara";
			// 
			// aratext
			// 
			this.aratext.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.aratext.Location = new System.Drawing.Point(44, 3);
			this.aratext.Name = "aratext";
			this.aratext.Size = new System.Drawing.Size(192, 24);
			this.aratext.TabIndex = 0;
			this.aratext.TextChanged += new System.EventHandler(this.aratext_TextChanged);
			this.aratext.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.aratext_KeyPress);
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(128)), ((byte)(128)));
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Location = new System.Drawing.Point(0, 30);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RowHeadersVisible = false;
			this.dataGrid1.Size = new System.Drawing.Size(240, 260);
			this.dataGrid1.TabIndex = 1;
			this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
			this.dataGrid1.DoubleClick += new System.EventHandler(this.secbuton_Click);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
			this.dataGridTableStyle1.RowHeadersVisible = false;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.HeaderText = "Stok Kartı";
			this.dataGridTextBoxColumn1.MappingName = "STOKISIM";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.Width = 130;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.HeaderText = "Miktar";
			this.dataGridTextBoxColumn2.MappingName = "MIKTAR";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 50;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.HeaderText = "Kod";
			this.dataGridTextBoxColumn3.MappingName = "STOKKOD";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.Width = 60;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.panel2.Controls.Add(this.iptalbuton);
			this.panel2.Controls.Add(this.secbuton);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 290);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 30);
			// 
			// secbuton
			// 
			this.secbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.secbuton.Location = new System.Drawing.Point(0, 0);
			this.secbuton.Name = "secbuton";
			this.secbuton.Size = new System.Drawing.Size(100, 28);
			this.secbuton.TabIndex = 2;
			this.secbuton.Text = "Seç";
			this.secbuton.Click += new System.EventHandler(this.secbuton_Click);
			// 
			// iptalbuton
			// 
			this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.iptalbuton.Location = new System.Drawing.Point(200, 0);
			this.iptalbuton.Name = "iptalbuton";
			this.iptalbuton.Size = new System.Drawing.Size(38, 28);
			this.iptalbuton.TabIndex = 3;
			this.iptalbuton.Text = "X";
			this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
			// 
			// stoksecfrm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "stoksecfrm";
			this.Text = "Stok Seç";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Loads every stock card into the list (after a sync, or before the first use).
		/// </summary>
		public void kullanimahazirla()
		{
			dt = CYREVAN.lib.LTM_sqlsorgugetir("SELECT st.ID,st.STOKKOD,st.STOKISIM,st.MIKTAR,st.KOLIKASA,st.SIRA,st.YUKLU from stoktanim st ORDER BY st.STOKISIM");
			// An empty table stands in for a failed query, so sec does not query again on every
			// call.
			if (dt == null) dt = new DataTable();
		}

		/// <summary>
		/// Shows the list and returns the stock card (every stoktanim column) of the chosen line,
		/// with STOKISIM as the list shows it; null when closed without a choice.
		/// </summary>
		public DataRow sec()
		{
			if (dt == null) kullanimahazirla();
			aratext.Text = "";
			listele("");
			// Cleared first so that a cancel never returns an earlier call's choice.
			secilen = null;
			this.ShowDialog();
			if (secilen == null) return null;

			int stokid = CYREVAN.lib.LTMFieldN(secilen, "ID");
			SqlCeCommand cmd = Mainfrm.m.conn.CreateCommand();
			cmd.CommandText = "SELECT * from stoktanim where ID=@ID";
			cmd.Parameters.AddWithValue("@ID", stokid);
			DataTable kart = new DataTable();
			new SqlCeDataAdapter(cmd).Fill(kart);
			// An ID without a stoktanim row gives null, the same as a cancel.
			if (kart.Rows.Count == 0) return null;
			DataRow r = kart.Rows[0];
			// This changes only the filled copy, not the database.
			r["STOKISIM"] = CYREVAN.lib.LTMFieldA(secilen, "STOKISIM");
			return r;
		}

		private void aratext_TextChanged(object sender, System.EventArgs e)
		{
			if (dt == null) return;
			// Escapes the text for a DataView filter: a quote is doubled, and [, * and % are
			// bracketed so they match literally; typing 50% gives STOKISIM LIKE '%50[%]%'.
			string a = aratext.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
			if (a == "") listele("");
			else listele("STOKISIM LIKE '%" + a + "%' OR STOKKOD LIKE '%" + a + "%'");
		}

		/// <summary>
		/// Shows the lines that pass the filter. Each search binds a new view, and an empty result
		/// leaves the grid unbound: a read-only DataGrid on Mono stops taking a tapped row once the
		/// list it is bound to goes from empty to filled.
		/// </summary>
		private void listele(string filtre)
		{
			gorunum = new DataView(dt);
			gorunum.RowFilter = filtre;
			gorunum.AllowNew = false;
			if (gorunum.Count > 0) dataGrid1.DataSource = gorunum;
			else dataGrid1.DataSource = null;
		}

		private void aratext_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == Convert.ToChar(13)) secbuton_Click(sender, EventArgs.Empty);
		}

		private void secbuton_Click(object sender, System.EventArgs e)
		{
			if (gorunum == null || gorunum.Count == 0) return;
			int i = dataGrid1.CurrentRowIndex;
			// An index outside the view, such as -1 when no row is current, falls back to the
			// first line, so Enter after a search picks the top match.
			if (i < 0 || i >= gorunum.Count) i = 0;
			secilen = gorunum[i].Row;
			this.Close();
		}

		private void iptalbuton_Click(object sender, System.EventArgs e)
		{
			secilen = null;
			this.Close();
		}
	}
}
