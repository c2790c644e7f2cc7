/*
 * An about dialog whose labels are filled only when ac() runs: ac translates the captions through
 * lang.LANG, reads the version from the running assembly, copies the company and user from Mainfrm
 * and shows the form modally.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// About screen (the main screen's "..." button): program, version, company and terminal user.
	/// </summary>
	public class hakkindafrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label programlabel;
		private System.Windows.Forms.Label surumlabel;
		private System.Windows.Forms.Label firmalabel;
		private System.Windows.Forms.Label kullanicilabel;
		private System.Windows.Forms.Button tamambuton;

		public hakkindafrm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.programlabel = new System.Windows.Forms.Label();
			this.surumlabel = new System.Windows.Forms.Label();
			this.firmalabel = new System.Windows.Forms.Label();
			this.kullanicilabel = new System.Windows.Forms.Label();
			this.tamambuton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// programlabel
			// 
			this.programlabel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.programlabel.Location = new System.Drawing.Point(8, 40);
			this.programlabel.Name = "programlabel";
			this.programlabel.Size = new System.Drawing.Size(224, 30);
			this.programlabel.Text = "LorriNo";
			this.programlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// surumlabel
			// 
			this.surumlabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.surumlabel.Location = new System.Drawing.Point(8, 80);
			this.surumlabel.Name = "surumlabel";
			this.surumlabel.Size = new System.Drawing.Size(224, 20);
			this.surumlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// firmalabel
			// 
			this.firmalabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.firmalabel.Location = new System.Drawing.Point(8, 130);
			this.firmalabel.Name = "firmalabel";
			this.firmalabel.Size = new System.Drawing.Size(224, 40);
			this.firmalabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// kullanicilabel
			// 
			this.kullanicilabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.kullanicilabel.Location = new System.Drawing.Point(8, 180);
			this.kullanicilabel.Name = "kullanicilabel";
			this.kullanicilabel.Size = new System.Drawing.Size(224, 40);
			this.kullanicilabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			// hakkindafrm
			// 
			this.AcceptButton = this.tamambuton;
			this.CancelButton = this.tamambuton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.programlabel);
			this.Controls.Add(this.surumlabel);
			this.Controls.Add(this.firmalabel);
			this.Controls.Add(this.kullanicilabel);
			this.Controls.Add(this.tamambuton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "hakkindafrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Hakkında";
			this.ResumeLayout(false);
		}
		#endregion

		public void ac()
		{
			this.Text=lang.LANG("Hakkında");
			this.surumlabel.Text=lang.LANG("Sürüm")+" "+Assembly.GetExecutingAssembly().GetName().Version.ToString();
			this.firmalabel.Text=Mainfrm.FIRMAISIM;
			this.kullanicilabel.Text=Mainfrm.TERMINALKULLANICISI;
			this.tamambuton.Text=lang.LANG("Tamam");
			// Tamam closes the dialog through its DialogResult, and because it is both
			// AcceptButton and CancelButton, Enter and Escape close it too.
			this.ShowDialog();
		}
	}
}
