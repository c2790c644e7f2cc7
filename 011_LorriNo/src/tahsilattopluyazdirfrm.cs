using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// Asks which receipt to print when the customer has more than one collection: only the
	/// collection just saved, or one receipt for all of the customer's collections.
	/// </summary>
	public class tahsilattopluyazdirfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button tekbuton;
		private System.Windows.Forms.Button toplubuton;
		private System.Windows.Forms.Button iptalbuton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public int secim;

		public tahsilattopluyazdirfrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.label1 = new System.Windows.Forms.Label();
      this.tekbuton = new System.Windows.Forms.Button();
      this.toplubuton = new System.Windows.Forms.Button();
      this.iptalbuton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.label1.Location = new System.Drawing.Point(8, 40);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(224, 60);
      this.label1.Text = "Bu cariye ait birden fazla tahsilat var. Hangi makbuz yazdırılsın?";
      // 
      // tekbuton
      // 
      this.tekbuton.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.tekbuton.Location = new System.Drawing.Point(20, 110);
      this.tekbuton.Name = "tekbuton";
      this.tekbuton.Size = new System.Drawing.Size(200, 34);
      this.tekbuton.TabIndex = 0;
      this.tekbuton.Text = "Sadece Bu Tahsilat";
      this.tekbuton.Click += new System.EventHandler(this.tekbuton_Click);
      // 
      // toplubuton
      // 
      this.toplubuton.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
      this.toplubuton.Location = new System.Drawing.Point(20, 152);
      this.toplubuton.Name = "toplubuton";
      this.toplubuton.Size = new System.Drawing.Size(200, 34);
      this.toplubuton.TabIndex = 1;
      this.toplubuton.Text = "Tüm Tahsilatlar";
      this.toplubuton.Click += new System.EventHandler(this.toplubuton_Click);
      // 
      // iptalbuton
      // 
      this.iptalbuton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.iptalbuton.Location = new System.Drawing.Point(159, 256);
      this.iptalbuton.Name = "iptalbuton";
      this.iptalbuton.Size = new System.Drawing.Size(76, 28);
      this.iptalbuton.TabIndex = 2;
      this.iptalbuton.Text = "İptal";
      this.iptalbuton.Click += new System.EventHandler(this.iptalbuton_Click);
      // 
      // tahsilattopluyazdirfrm
      // 
      this.AutoScaleDimensions = Mainfrm.EKRANAUTOSCALEMODE;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.ControlBox = false;
      this.Controls.Add(this.iptalbuton);
      this.Controls.Add(this.toplubuton);
      this.Controls.Add(this.tekbuton);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "tahsilattopluyazdirfrm";
      this.Text = "Tahsilat Makbuzu";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns -1 when cancelled, 0 for only the collection just saved and 1 for one receipt
		/// of all of the customer's collections.
		/// </summary>
		public static int ac()
		{
			tahsilattopluyazdirfrm a=new tahsilattopluyazdirfrm();
			a.secim=-1;
			a.ShowDialog();
			int sonuc=a.secim;
			a.Dispose();
			return sonuc;
		}

		private void tekbuton_Click(object sender, System.EventArgs e)
		{
			secim=0;
			this.Close();
		}

		private void toplubuton_Click(object sender, System.EventArgs e)
		{
			secim=1;
			this.Close();
		}

		private void iptalbuton_Click(object sender, System.EventArgs e)
		{
			secim=-1;
			this.Close();
		}
	}
}
