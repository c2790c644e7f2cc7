/*
 * A modal pick list. The constructor loads the names and keeps the parallel description array. The
 * caller sets SelectedIndex before ShowDialog and reads it afterwards, and the pressed button's
 * DialogResult (OK, No for Yok, Cancel) tells lib how to read it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLATIA
{
	/// <summary>
	/// Pick list of lib.LTM_idsec, LTM_idsec_yoksecenekli (with the Yok button) and LTM_teklistringsec.
	/// The description of the selected row, when there is one, shows under the list.
	/// </summary>
	public class secimfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_baslik;
		internal System.Windows.Forms.ListBox lst_secim;
		private System.Windows.Forms.Label lbl_aciklama;
		private System.Windows.Forms.Button btn_tamam;
		private System.Windows.Forms.Button btn_yok;
		private System.Windows.Forms.Button btn_iptal;
		private string[] aciklamalar;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbl_baslik = new System.Windows.Forms.Label();
			this.lst_secim = new System.Windows.Forms.ListBox();
			this.lbl_aciklama = new System.Windows.Forms.Label();
			this.btn_tamam = new System.Windows.Forms.Button();
			this.btn_yok = new System.Windows.Forms.Button();
			this.btn_iptal = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_baslik
			// 
			this.lbl_baslik.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbl_baslik.Location = new System.Drawing.Point(8, 4);
			this.lbl_baslik.Name = "lbl_baslik";
			this.lbl_baslik.Size = new System.Drawing.Size(224, 36);
			// 
			// lst_secim
			// 
			this.lst_secim.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lst_secim.Location = new System.Drawing.Point(8, 44);
			this.lst_secim.Name = "lst_secim";
			this.lst_secim.Size = new System.Drawing.Size(224, 180);
			this.lst_secim.TabIndex = 0;
			this.lst_secim.SelectedIndexChanged += new System.EventHandler(this.lst_secim_SelectedIndexChanged);
			// 
			// lbl_aciklama
			// 
			this.lbl_aciklama.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_aciklama.Location = new System.Drawing.Point(8, 228);
			this.lbl_aciklama.Name = "lbl_aciklama";
			this.lbl_aciklama.Size = new System.Drawing.Size(224, 40);
			// 
			// btn_tamam
			// 
			this.btn_tamam.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_tamam.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btn_tamam.Location = new System.Drawing.Point(8, 276);
			this.btn_tamam.Name = "btn_tamam";
			this.btn_tamam.Size = new System.Drawing.Size(72, 40);
			this.btn_tamam.TabIndex = 1;
			this.btn_tamam.Text = "Tamam";
			// 
			// btn_yok
			// 
			this.btn_yok.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btn_yok.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btn_yok.Location = new System.Drawing.Point(84, 276);
			this.btn_yok.Name = "btn_yok";
			this.btn_yok.Size = new System.Drawing.Size(72, 40);
			this.btn_yok.TabIndex = 2;
			this.btn_yok.Text = "Yok";
			// 
			// btn_iptal
			// 
			this.btn_iptal.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_iptal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btn_iptal.Location = new System.Drawing.Point(160, 276);
			this.btn_iptal.Name = "btn_iptal";
			this.btn_iptal.Size = new System.Drawing.Size(72, 40);
			this.btn_iptal.TabIndex = 3;
			this.btn_iptal.Text = "İptal";
			// 
			// secimfrm
			// 
			this.AcceptButton = this.btn_tamam;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(225)));
			this.CancelButton = this.btn_iptal;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.lbl_baslik);
			this.Controls.Add(this.lst_secim);
			this.Controls.Add(this.lbl_aciklama);
			this.Controls.Add(this.btn_tamam);
			this.Controls.Add(this.btn_yok);
			this.Controls.Add(this.btn_iptal);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "secimfrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		// aciklamalar may be null, empty or as long as isimler.
		public secimfrm(string[] isimler, string[] aciklamalar, string baslik, bool yokvar)
		{
			InitializeComponent();
			this.aciklamalar=aciklamalar;
			lbl_baslik.Text=baslik;
			lst_secim.Items.AddRange(isimler);
			// When Yok is hidden, DialogResult.No cannot occur, so idsecimi cannot return -1.
			btn_yok.Visible=yokvar;
		}

		private void lst_secim_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i=lst_secim.SelectedIndex;
			// Setting SelectedIndex in lib before ShowDialog already runs this handler. A null or
			// short array, or -1 for no selection, blanks the label instead of throwing.
			if (aciklamalar!=null && i>=0 && i<aciklamalar.Length) lbl_aciklama.Text=aciklamalar[i];
			else lbl_aciklama.Text="";
		}
	}
}
