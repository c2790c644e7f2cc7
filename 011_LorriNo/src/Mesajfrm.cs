using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// The main form's message box (Mainfrm.mesaj): the text and one Tamam button.
	/// </summary>
	public class Mesajfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label mesajlabel;
		private System.Windows.Forms.Button tamambuton;

		public Mesajfrm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mesajlabel = new System.Windows.Forms.Label();
			this.tamambuton = new System.Windows.Forms.Button();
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
			// tamambuton
			// 
			this.tamambuton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.tamambuton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.tamambuton.Location = new System.Drawing.Point(66, 272);
			this.tamambuton.Name = "tamambuton";
			this.tamambuton.Size = new System.Drawing.Size(108, 40);
			this.tamambuton.TabIndex = 0;
			this.tamambuton.Text = "Tamam";
			// 
			// Mesajfrm
			// 
			this.AcceptButton = this.tamambuton;
			this.CancelButton = this.tamambuton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.mesajlabel);
			this.Controls.Add(this.tamambuton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "Mesajfrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		public void mesaj(string metin)
		{
			this.mesajlabel.Text=lang.LANG(metin);
			this.tamambuton.Text=lang.LANG("Tamam");
			this.ShowDialog();
		}
	}
}
