/*
 * A modal date dialog. The constructor sets the title and the starting date, and after OK the
 * caller reads dtp_tarih.Value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLATIA
{
	/// <summary>
	/// Date picker of lib.LTM_tarihsec.
	/// </summary>
	public class tarihsecfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_baslik;
		internal System.Windows.Forms.DateTimePicker dtp_tarih;
		private System.Windows.Forms.Button btn_tamam;
		private System.Windows.Forms.Button btn_iptal;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbl_baslik = new System.Windows.Forms.Label();
			this.dtp_tarih = new System.Windows.Forms.DateTimePicker();
			this.btn_tamam = new System.Windows.Forms.Button();
			this.btn_iptal = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_baslik
			// 
			this.lbl_baslik.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lbl_baslik.Location = new System.Drawing.Point(8, 8);
			this.lbl_baslik.Name = "lbl_baslik";
			this.lbl_baslik.Size = new System.Drawing.Size(224, 60);
			// 
			// dtp_tarih
			// 
			this.dtp_tarih.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dtp_tarih.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtp_tarih.Location = new System.Drawing.Point(8, 76);
			this.dtp_tarih.Name = "dtp_tarih";
			this.dtp_tarih.Size = new System.Drawing.Size(224, 26);
			this.dtp_tarih.TabIndex = 0;
			// 
			// btn_tamam
			// 
			this.btn_tamam.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_tamam.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btn_tamam.Location = new System.Drawing.Point(8, 272);
			this.btn_tamam.Name = "btn_tamam";
			this.btn_tamam.Size = new System.Drawing.Size(108, 40);
			this.btn_tamam.TabIndex = 1;
			this.btn_tamam.Text = "Tamam";
			// 
			// btn_iptal
			// 
			this.btn_iptal.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_iptal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btn_iptal.Location = new System.Drawing.Point(124, 272);
			this.btn_iptal.Name = "btn_iptal";
			this.btn_iptal.Size = new System.Drawing.Size(108, 40);
			this.btn_iptal.TabIndex = 2;
			this.btn_iptal.Text = "İptal";
			// 
			// tarihsecfrm
			// 
			this.AcceptButton = this.btn_tamam;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(225)));
			this.CancelButton = this.btn_iptal;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.lbl_baslik);
			this.Controls.Add(this.dtp_tarih);
			this.Controls.Add(this.btn_tamam);
			this.Controls.Add(this.btn_iptal);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "tarihsecfrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		public tarihsecfrm(DateTime ilktarih, string baslik)
		{
			InitializeComponent();
			lbl_baslik.Text=baslik;
			// A DateTimePicker throws when Value is set outside its MinDate to MaxDate range, so
			// ilktarih must fall inside that range.
			dtp_tarih.Value=ilktarih;
		}
	}
}
