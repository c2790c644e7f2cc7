using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// The main form's yes/no question (Mainfrm.onay): true for Evet.
	/// </summary>
	public class onayfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label mesajlabel;
		private System.Windows.Forms.Button evetbuton;
		private System.Windows.Forms.Button hayirbuton;

		public onayfrm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mesajlabel = new System.Windows.Forms.Label();
			this.evetbuton = new System.Windows.Forms.Button();
			this.hayirbuton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mesajlabel
			// 
			this.mesajlabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.mesajlabel.Location = new System.Drawing.Point(8, 8);
			this.mesajlabel.Name = "mesajlabel";
			this.mesajlabel.Size = new System.Drawing.Size(224, 256);
			this.mesajlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// evetbuton
			// 
			this.evetbuton.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.evetbuton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.evetbuton.Location = new System.Drawing.Point(8, 272);
			this.evetbuton.Name = "evetbuton";
			this.evetbuton.Size = new System.Drawing.Size(108, 40);
			this.evetbuton.TabIndex = 0;
			this.evetbuton.Text = "Evet";
			// 
			// hayirbuton
			// 
			this.hayirbuton.DialogResult = System.Windows.Forms.DialogResult.No;
			this.hayirbuton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.hayirbuton.Location = new System.Drawing.Point(124, 272);
			this.hayirbuton.Name = "hayirbuton";
			this.hayirbuton.Size = new System.Drawing.Size(108, 40);
			this.hayirbuton.TabIndex = 1;
			this.hayirbuton.Text = "Hayır";
			// 
			// onayfrm
			// 
			this.AcceptButton = this.evetbuton;
			this.CancelButton = this.hayirbuton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.mesajlabel);
			this.Controls.Add(this.evetbuton);
			this.Controls.Add(this.hayirbuton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "onayfrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		public bool onay(string metin)
		{
			this.mesajlabel.Text=lang.LANG(metin);
			this.evetbuton.Text=lang.LANG("Evet");
			this.hayirbuton.Text=lang.LANG("Hayır");
			return this.ShowDialog()==DialogResult.Yes;
		}
	}
}
