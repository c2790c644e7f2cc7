using System;
using System.Drawing;
using System.Windows.Forms;

namespace LEDMobilLib_SNK
{
    /// <summary>
    /// Small status window of SyncLibrary.sync_form_ac / sync_form_kapat: one line telling what the sync does now.
    /// </summary>
    public class sync_form : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lbl_baslik;
        private System.Windows.Forms.Label lbl_durum;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lbl_baslik = new System.Windows.Forms.Label();
            this.lbl_durum = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_baslik
            // 
            this.lbl_baslik.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbl_baslik.Location = new System.Drawing.Point(8, 8);
            this.lbl_baslik.Name = "lbl_baslik";
            this.lbl_baslik.Size = new System.Drawing.Size(224, 24);
            this.lbl_baslik.Text = "Eşitleme";
            this.lbl_baslik.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_durum
            // 
            this.lbl_durum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lbl_durum.Location = new System.Drawing.Point(8, 40);
            this.lbl_durum.Name = "lbl_durum";
            this.lbl_durum.Size = new System.Drawing.Size(224, 52);
            this.lbl_durum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sync_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(225)));
            this.ClientSize = new System.Drawing.Size(240, 100);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_baslik);
            this.Controls.Add(this.lbl_durum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "sync_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion

        public sync_form()
        {
            InitializeComponent();
        }

        public void durum_yaz(string durum)
        {
            lbl_durum.Text = durum;
            lbl_durum.Refresh();
        }
    }
}
