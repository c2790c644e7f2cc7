using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// DMF campaigns (faturafrm's dmfbuton). The campaign rows of TIP 8 are conditions and of TIP 9
	/// rewards; rows with the same KOSULNO form one group whose items count together. A campaign is
	/// earned as many times (HAKEDILIS) as every condition group's quantity fits into the document's
	/// quantity of its items; each reward group then gives HAKEDILIS times its quantity, spread by
	/// the user over the group's items. ac returns true when the user accepts, with the reward lines
	/// in sonuc_stokid / sonuc_miktar / sonuc_kampanyaid.
	/// </summary>
	public class mfkampanyafrm : System.Windows.Forms.Form
	{
		public List<int> sonuc_stokid = new List<int>();
		public List<double> sonuc_miktar = new List<double>();
		public List<int> sonuc_kampanyaid = new List<int>();

		private System.Windows.Forms.Label baslik;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn colSTOKISIM;
		private System.Windows.Forms.DataGridTextBoxColumn colHAK;
		private System.Windows.Forms.DataGridTextBoxColumn colMIKTAR;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button tamambuton;
		private System.Windows.Forms.Button iptalbuton;

		private DataTable oduller;
		private bool sonuc;

		public mfkampanyafrm()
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
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.colSTOKISIM = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colHAK = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colMIKTAR = new System.Windows.Forms.DataGridTextBoxColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tamambuton = new System.Windows.Forms.Button();
			this.iptalbuton = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// baslik
			// 
			this.baslik.Dock = System.Windows.Forms.DockStyle.Top;
			this.baslik.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.baslik.Location = new System.Drawing.Point(0, 0);
			this.baslik.Name = "baslik";
			this.baslik.Size = new System.Drawing.Size(240, 22);
			this.baslik.Text = "Mal Fazlası Kampanyaları";
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(128)), ((byte)(128)));
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Location = new System.Drawing.Point(0, 22);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.RowHeadersVisible = false;
			this.dataGrid1.Size = new System.Drawing.Size(240, 268);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colSTOKISIM);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colHAK);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.colMIKTAR);
			// 
			// colSTOKISIM
			// 
			this.colSTOKISIM.HeaderText = "Ürün";
			this.colSTOKISIM.MappingName = "STOKISIM";
			this.colSTOKISIM.NullText = "";
			this.colSTOKISIM.ReadOnly = true;
			this.colSTOKISIM.Width = 130;
			// 
			// colHAK
			// 
			this.colHAK.HeaderText = "Hak";
			this.colHAK.MappingName = "HAK";
			this.colHAK.NullText = "";
			this.colHAK.ReadOnly = true;
			this.colHAK.Width = 45;
			// 
			// colMIKTAR
			// 
			this.colMIKTAR.HeaderText = "Miktar";
			this.colMIKTAR.MappingName = "MIKTAR";
			this.colMIKTAR.NullText = "";
			this.colMIKTAR.Width = 55;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.iptalbuton);
			this.panel1.Controls.Add(this.tamambuton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 290);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 30);
			// 
			// tamambuton
			// 
			this.tamambuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.tamambuton.Location = new System.Drawing.Point(0, 0);
			this.tamambuton.Name = "tamambuton";
			this.tamambuton.Size = new System.Drawing.Size(100, 28);
			this.tamambuton.TabIndex = 1;
			this.tamambuton.Text = "Tamam";
			this.tamambuton.Click += new System.EventHandler(this.tamambuton_Click);
			// 
			// iptalbuton
			// 
			this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.iptalbuton.Location = new System.Drawing.Point(200, 0);
			this.iptalbuton.Name = "iptalbuton";
			this.iptalbuton.Size = new System.Drawing.Size(38, 28);
			this.iptalbuton.TabIndex = 2;
			this.iptalbuton.Text = "X";
			this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
			// 
			// mfkampanyafrm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(225)));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.baslik);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "mfkampanyafrm";
			this.Text = "Mal Fazlası Kampanyaları";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// kampanyalar: ID, KOSULNO, STOKID, STOKISIM, MIKTAR, TIP (8/9), KAMPANYAID;
		/// kalemler: the document's STOKID, MIKTAR, KAMPANYAID (lines of earlier campaigns do not count).
		/// </summary>
		public bool ac(DataTable kampanyalar, DataTable kalemler)
		{
			sonuc_stokid.Clear();
			sonuc_miktar.Clear();
			sonuc_kampanyaid.Clear();
			sonuc = false;

			oduller = new DataTable();
			oduller.Columns.Add("KAMPANYAID", typeof(int));
			oduller.Columns.Add("GRUP", typeof(int));
			oduller.Columns.Add("STOKID", typeof(int));
			oduller.Columns.Add("STOKISIM", typeof(string));
			oduller.Columns.Add("HAK", typeof(double));
			oduller.Columns.Add("MIKTAR", typeof(double));

			foreach (tkampanya k in kampanyalarioku(kampanyalar))
			{
				int hak = hakedilis(k, kalemler);
				if (hak <= 0) continue;
				for (int g = 0; g < k.SONUCLAR.Count; g++)
				{
					tsonuc s = k.SONUCLAR[g];
					double toplam = hak * s.MASTERMIKTAR;
					for (int i = 0; i < s.KALEMLER.Count; i++)
					{
						// The whole reward is put on the group's first item; the user may spread it.
						oduller.Rows.Add(k.ID, g, s.KALEMLER[i].STOKID, s.KALEMLER[i].STOKISIM, toplam, i == 0 ? toplam : 0);
					}
				}
			}
			if (oduller.Rows.Count == 0)
			{
				FENLATIA.lib.LTM_mesaj(lang.LANG("Uygun Kampanya Bulunamadı"));
				return false;
			}
			dataGrid1.DataSource = oduller;
			this.ShowDialog();
			return sonuc;
		}

		/// <summary>
		/// One tkampanya per KAMPANYAID; its condition (TIP 8) and reward (TIP 9) groups by KOSULNO.
		/// A group's quantity is the MIKTAR of its first row.
		/// </summary>
		private List<tkampanya> kampanyalarioku(DataTable kampanyalar)
		{
			List<tkampanya> liste = new List<tkampanya>();
			if (kampanyalar == null) return liste;
			Dictionary<string, List<tkalem>> gruplar = new Dictionary<string, List<tkalem>>();
			for (int x = 0; x < kampanyalar.Rows.Count; x++)
			{
				DataRow r = kampanyalar.Rows[x];
				int kid = CYREVAN.lib.LTMFieldN(r, "KAMPANYAID");
				int tip = CYREVAN.lib.LTMFieldN(r, "TIP");
				int sira = liste.FindIndex(t => t.ID == kid);
				if (sira < 0)
				{
					tkampanya k = new tkampanya();
					k.ID = kid;
					k.KOSULLAR = new List<tkosul>();
					k.SONUCLAR = new List<tsonuc>();
					sira = liste.Count;
					liste.Add(k);
				}
				tkalem kalem = new tkalem();
				kalem.STOKID = CYREVAN.lib.LTMFieldN(r, "STOKID");
				kalem.STOKISIM = CYREVAN.lib.LTMFieldA(r, "STOKISIM");
				kalem.MIKTAR = CYREVAN.lib.LTMFieldF(r, "MIKTAR");
				string anahtar = kid + "|" + tip + "|" + CYREVAN.lib.LTMFieldN(r, "KOSULNO");
				List<tkalem> grup;
				if (!gruplar.TryGetValue(anahtar, out grup))
				{
					grup = new List<tkalem>();
					gruplar[anahtar] = grup;
					if (tip == 8) { tkosul g = new tkosul(); g.MASTERMIKTAR = kalem.MIKTAR; g.KALEMLER = grup; liste[sira].KOSULLAR.Add(g); }
					if (tip == 9) { tsonuc g = new tsonuc(); g.MASTERMIKTAR = kalem.MIKTAR; g.KALEMLER = grup; liste[sira].SONUCLAR.Add(g); }
				}
				grup.Add(kalem);
			}
			return liste;
		}

		/// <summary>
		/// How many times the document earns the campaign: the smallest whole number of times a
		/// condition group's quantity fits into the document's quantity of that group's items.
		/// A campaign without conditions or rewards is not earned.
		/// </summary>
		private int hakedilis(tkampanya k, DataTable kalemler)
		{
			if (k.KOSULLAR.Count == 0 || k.SONUCLAR.Count == 0) return 0;
			int hak = int.MaxValue;
			foreach (tkosul ks in k.KOSULLAR)
			{
				double toplam = 0;
				for (int x = 0; x < kalemler.Rows.Count; x++)
				{
					if (CYREVAN.lib.LTMFieldN(kalemler.Rows[x], "KAMPANYAID") > 0) continue;
					int stokid = CYREVAN.lib.LTMFieldN(kalemler.Rows[x], "STOKID");
					foreach (tkalem kl in ks.KALEMLER)
					{
						if (kl.STOKID == stokid)
						{
							toplam += CYREVAN.lib.LTMFieldF(kalemler.Rows[x], "MIKTAR");
							break;
						}
					}
				}
				if (ks.MASTERMIKTAR <= 0) return 0;
				int kez = (int)Math.Floor(toplam / ks.MASTERMIKTAR);
				if (kez < hak) hak = kez;
			}
			return hak;
		}

		private void tamambuton_Click(object sender, System.EventArgs e)
		{
			// A typed quantity still in the grid's editor is taken into the table first.
			this.BindingContext[oduller].EndCurrentEdit();
			// Each reward group may not give more than it earned.
			Dictionary<string, double> gruptoplam = new Dictionary<string, double>();
			for (int x = 0; x < oduller.Rows.Count; x++)
			{
				DataRow r = oduller.Rows[x];
				double miktar = CYREVAN.lib.LTMFieldF(r, "MIKTAR");
				if (miktar < 0)
				{
					FENLATIA.lib.LTM_mesaj(lang.LANG("Miktar Geçersiz"));
					return;
				}
				string anahtar = r["KAMPANYAID"].ToString() + "|" + r["GRUP"].ToString();
				if (!gruptoplam.ContainsKey(anahtar)) gruptoplam[anahtar] = 0;
				gruptoplam[anahtar] += miktar;
				if (gruptoplam[anahtar] > CYREVAN.lib.LTMFieldF(r, "HAK"))
				{
					FENLATIA.lib.LTM_mesaj(lang.LANG("Hak Edilen Miktar Aşıldı") + " (" + CYREVAN.lib.LTMFieldA(r, "STOKISIM") + ")");
					return;
				}
			}
			for (int x = 0; x < oduller.Rows.Count; x++)
			{
				DataRow r = oduller.Rows[x];
				double miktar = CYREVAN.lib.LTMFieldF(r, "MIKTAR");
				if (miktar <= 0) continue;
				sonuc_stokid.Add(CYREVAN.lib.LTMFieldN(r, "STOKID"));
				sonuc_miktar.Add(miktar);
				sonuc_kampanyaid.Add(CYREVAN.lib.LTMFieldN(r, "KAMPANYAID"));
			}
			sonuc = true;
			this.Close();
		}

		private void iptalbuton_Click(object sender, System.EventArgs e)
		{
			sonuc = false;
			this.Close();
		}
	}
}
