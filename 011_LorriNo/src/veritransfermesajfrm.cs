/*
 * Holds only the notice's layout: three centred labels over a 240x320 picture box, added before it
 * so they sit above it in z-order. It has no handlers, so its caller fills and closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// The "data transfer" notice the main form shows (Mainfrm.transfermesaj) over its own
	/// background picture, with three lines of text. threadcalis tells the background transfer to
	/// go on (true) or stop (false).
	/// </summary>
	public class veritransfermesajfrm : System.Windows.Forms.Form
	{
		public static bool threadcalis;

		public System.Windows.Forms.PictureBox arkaplan;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.Label label3;

		public veritransfermesajfrm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.arkaplan = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 100);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(224, 30);
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(8, 140);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(224, 30);
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(8, 180);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(224, 30);
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// arkaplan
			// 
			this.arkaplan.Location = new System.Drawing.Point(0, 0);
			this.arkaplan.Name = "arkaplan";
			this.arkaplan.Size = new System.Drawing.Size(240, 320);
			// 
			// veritransfermesajfrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.arkaplan);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "veritransfermesajfrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
