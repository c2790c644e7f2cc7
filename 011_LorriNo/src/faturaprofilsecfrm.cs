/*
 * A modal two-way choice whose answer travels through one field. sec() writes both captions from
 * Mainfrm.CIKTIISIM and Mainfrm._CIKTIISIM, resets modalsonuc and blocks in ShowDialog. Whichever
 * button is pressed stores its value in modalsonuc and closes the form, and sec then returns that
 * field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// Asks which print layout a document goes out on: the first layout (AyarLEDWindowsCE.led)
	/// or the second (AyarLEDWindowsCE2.led), each shown by its CIKTIISIM. sec() returns 0, 1,
	/// or -1 when cancelled.
	/// </summary>
	public class faturaprofilsecfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button profil1buton;
		private System.Windows.Forms.Button profil2buton;
		private System.Windows.Forms.Button iptalbuton;

		/// <summary>
		/// Stays -1 unless a profile button is pressed.
		/// </summary>
		private int modalsonuc = -1;

		public faturaprofilsecfrm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.profil1buton = new System.Windows.Forms.Button();
			this.profil2buton = new System.Windows.Forms.Button();
			this.iptalbuton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(224, 20);
			this.label1.Text = "Çıktı Profili Seçin";
			// 
			// profil1buton
			// 
			this.profil1buton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.profil1buton.Location = new System.Drawing.Point(8, 40);
			this.profil1buton.Name = "profil1buton";
			this.profil1buton.Size = new System.Drawing.Size(224, 40);
			this.profil1buton.TabIndex = 0;
			this.profil1buton.Click += new System.EventHandler(this.profil1buton_Click);
			// 
			// profil2buton
			// 
			this.profil2buton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.profil2buton.Location = new System.Drawing.Point(8, 88);
			this.profil2buton.Name = "profil2buton";
			this.profil2buton.Size = new System.Drawing.Size(224, 40);
			this.profil2buton.TabIndex = 1;
			this.profil2buton.Click += new System.EventHandler(this.profil2buton_Click);
			// 
			// iptalbuton
			// 
			this.iptalbuton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.iptalbuton.Location = new System.Drawing.Point(8, 144);
			this.iptalbuton.Name = "iptalbuton";
			this.iptalbuton.Size = new System.Drawing.Size(224, 32);
			this.iptalbuton.TabIndex = 2;
			this.iptalbuton.Text = "İptal";
			this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
			// 
			// faturaprofilsecfrm
			// 
			this.ClientSize = new System.Drawing.Size(240, 188);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.profil1buton);
			this.Controls.Add(this.profil2buton);
			this.Controls.Add(this.iptalbuton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "faturaprofilsecfrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Çıktı Profili";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Shows the two layouts by name and waits for a choice.
		/// </summary>
		public int sec()
		{
			this.profil1buton.Text = "1 - " + Mainfrm.CIKTIISIM;
			this.profil2buton.Text = "2 - " + Mainfrm._CIKTIISIM;
			// Reset on each call, since a reused form would otherwise keep the last choice.
			this.modalsonuc = -1;
			this.ShowDialog();
			return this.modalsonuc;
		}

		private void profil1buton_Click(object sender, System.EventArgs e)
		{
			this.modalsonuc = 0;
			this.Close();
		}

		private void profil2buton_Click(object sender, System.EventArgs e)
		{
			this.modalsonuc = 1;
			this.Close();
		}

		private void iptalbuton_Click(object sender, System.EventArgs e)
		{
			this.modalsonuc = -1;
			this.Close();
		}
	}
}
