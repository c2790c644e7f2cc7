/*
 * A compact status window that shows only the latest step, in one label. Building it hands
 * SyncLibrary's three status delegates to this instance. Each public job opens the window through
 * ac, runs the licence check and then the job, joined with &&, and closes it through
 * frm_status.bitir, which reports SyncLibrary.ERRORMESSAGE on failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LEDMobilLib_SNK
{
    /// <summary>
    /// Small status window of the online jobs that change a few tables (send, customer balances,
    /// stock balances, prices): the job's name and the step it is at. The licence check
    /// (ws_baglanti_kontrol) comes first.
    /// </summary>
    public class frm_status2 : System.Windows.Forms.Form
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
            this.lbl_baslik.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
            this.lbl_baslik.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbl_baslik.ForeColor = System.Drawing.Color.White;
            this.lbl_baslik.Location = new System.Drawing.Point(0, 0);
            this.lbl_baslik.Name = "lbl_baslik";
            this.lbl_baslik.Size = new System.Drawing.Size(240, 24);
            this.lbl_baslik.Text = "Veri Aktarımı";
            this.lbl_baslik.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_durum
            // 
            this.lbl_durum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lbl_durum.Location = new System.Drawing.Point(8, 32);
            this.lbl_durum.Name = "lbl_durum";
            this.lbl_durum.Size = new System.Drawing.Size(224, 60);
            this.lbl_durum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frm_status2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(225)));
            this.ClientSize = new System.Drawing.Size(240, 100);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_baslik);
            this.Controls.Add(this.lbl_durum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frm_status2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion

        public frm_status2(String baslik)
        {
            InitializeComponent();
            lbl_baslik.Text = baslik;
            SyncLibrary.INSERTSTATUS = new SyncLibrary.F_INSERTSTATUS(durumyaz);
            // Insert and update share durumyaz because a single label has no earlier line to keep,
            // so each report replaces the text.
            SyncLibrary.UPDATESTATUS = new SyncLibrary.F_UPDATESTATUS(durumyaz);
            SyncLibrary.ADDSTATUS = new SyncLibrary.F_ADDSTATUS(durumaekle);
        }

        // A new step, or the current one's progress "(i/n)".
        private void durumyaz(String mesaj)
        {
            lbl_durum.Text = mesaj;
            lbl_durum.Refresh();
        }

        // The outcome added to the current step ("Başarılı.", "Tamamlandı.", "TAMAMLANAMADI!").
        private void durumaekle(String mesaj)
        {
            // Example: "X (4/4)" followed by "Başarılı." gives "X (4/4) Başarılı.". When the label
            // is empty, the result starts with a space.
            lbl_durum.Text = lbl_durum.Text + " " + mesaj;
            lbl_durum.Refresh();
        }

        private static frm_status2 ac(String baslik)
        {
            frm_status2 f = new frm_status2(baslik);
            f.Show();
            // Refresh paints the window now, because the caller runs the job straight after.
            f.Refresh();
            return f;
        }

        public static bool GONDER(bool satis, bool aracyukleme, bool depohareket)
        {
            frm_status2 f = ac("Veri Aktarımı");
            // This uses frm_status.gonder, so the send steps, their order and the stop at the
            // first failure match the list window.
            bool sonuc = SyncLibrary.ws_baglanti_kontrol() && frm_status.gonder(satis, aracyukleme, depohareket);
            return frm_status.bitir(f, sonuc);
        }

        public static bool CARIBAKIYEGUNCELLE()
        {
            frm_status2 f = ac("Cari Bakiye Güncelleme");
            bool sonuc = SyncLibrary.ws_baglanti_kontrol() && SyncLibrary.db_caribakiyeguncelle();
            return frm_status.bitir(f, sonuc);
        }

        public static bool STOKBAKIYEGUNCELLE()
        {
            frm_status2 f = ac("Stok Bakiye Güncelleme");
            bool sonuc = SyncLibrary.ws_baglanti_kontrol() && SyncLibrary.db_stokbakiyeguncelle();
            return frm_status.bitir(f, sonuc);
        }

        public static bool FIYATGUNCELLE(int chid)
        {
            frm_status2 f = ac("Fiyat Güncelleme");
            bool sonuc = SyncLibrary.ws_baglanti_kontrol() && SyncLibrary.db_fiyatguncelle(chid);
            return frm_status.bitir(f, sonuc);
        }
    }
}
