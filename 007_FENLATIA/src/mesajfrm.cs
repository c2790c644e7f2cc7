/*
 * A modal message box whose answer is the DialogResult of the pressed button: Evet gives Yes and
 * Hayır gives No. Enter and Escape map to those two buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLATIA
{
	/// <summary>
	/// Message box of lib.LTM_mesaj (Tamam) and lib.LTM_onay (Evet = Yes, Hayır = No); LorriNo's
	/// Mesajfrm and onayfrm are this box too.
	/// </summary>
	public class mesajfrm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label lbl_mesaj;
		protected System.Windows.Forms.Button btn_evet;
		protected System.Windows.Forms.Button btn_hayir;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbl_mesaj = new System.Windows.Forms.Label();
			this.btn_evet = new System.Windows.Forms.Button();
			this.btn_hayir = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_mesaj
			// 
			this.lbl_mesaj.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lbl_mesaj.Location = new System.Drawing.Point(8, 8);
			this.lbl_mesaj.Name = "lbl_mesaj";
			this.lbl_mesaj.Size = new System.Drawing.Size(224, 256);
			this.lbl_mesaj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btn_evet
			// 
			this.btn_evet.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btn_evet.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btn_evet.Location = new System.Drawing.Point(8, 272);
			this.btn_evet.Name = "btn_evet";
			this.btn_evet.Size = new System.Drawing.Size(108, 40);
			this.btn_evet.TabIndex = 0;
			this.btn_evet.Text = "Evet";
			// 
			// btn_hayir
			// 
			this.btn_hayir.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btn_hayir.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btn_hayir.Location = new System.Drawing.Point(124, 272);
			this.btn_hayir.Name = "btn_hayir";
			this.btn_hayir.Size = new System.Drawing.Size(108, 40);
			this.btn_hayir.TabIndex = 1;
			this.btn_hayir.Text = "Hayır";
			// 
			// mesajfrm
			// 
			this.AcceptButton = this.btn_evet;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(225)));
			this.CancelButton = this.btn_hayir;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.lbl_mesaj);
			this.Controls.Add(this.btn_evet);
			this.Controls.Add(this.btn_hayir);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "mesajfrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		public mesajfrm(string mesaj, bool onay)
		{
			InitializeComponent();
			lbl_mesaj.Text=mesaj;
			// A plain message has only the one button, Tamam.
			if (!onay)
			{
				btn_evet.Text="Tamam";
				btn_evet.DialogResult=DialogResult.OK;
				btn_hayir.Visible=false;
				// With Hayır hidden, Escape has to go to the only remaining button, so it closes
				// the box with OK rather than No.
				this.CancelButton=btn_evet;
			}
		}
	}
}
