/*
 * A fixed 240 by 100 wait box with no close button. lib creates one, shows it without blocking,
 * and writes both internal labels directly on each call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLATIA
{
	/// <summary>
	/// Non-modal "please wait" box of lib.LTM_bekleme_goster / LTM_bekleme_kapat (and of LEDMobilLib_SNK.sync_form).
	/// </summary>
	public class beklemefrm : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label lbl_baslik;
		internal System.Windows.Forms.Label lbl_aciklama;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbl_baslik = new System.Windows.Forms.Label();
			this.lbl_aciklama = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbl_baslik
			// 
			this.lbl_baslik.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lbl_baslik.Location = new System.Drawing.Point(8, 12);
			this.lbl_baslik.Name = "lbl_baslik";
			this.lbl_baslik.Size = new System.Drawing.Size(224, 36);
			this.lbl_baslik.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_aciklama
			// 
			this.lbl_aciklama.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lbl_aciklama.Location = new System.Drawing.Point(8, 52);
			this.lbl_aciklama.Name = "lbl_aciklama";
			this.lbl_aciklama.Size = new System.Drawing.Size(224, 36);
			this.lbl_aciklama.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// beklemefrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(225)));
			this.ClientSize = new System.Drawing.Size(240, 100);
			this.ControlBox = false;
			this.Controls.Add(this.lbl_baslik);
			this.Controls.Add(this.lbl_aciklama);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "beklemefrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		public beklemefrm()
		{
			InitializeComponent();
		}
	}
}
