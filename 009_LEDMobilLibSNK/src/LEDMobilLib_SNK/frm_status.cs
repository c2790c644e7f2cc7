/*
 * Lists the sync steps while GONDER or ESITLE runs on the calling thread. The constructor points
 * SyncLibrary's three static status delegates at this instance, so the status window built last
 * receives the reports. Each entry point opens the window, runs the licence check and then the
 * job, and finishes in bitir. gonder and bitir are shared with frm_status2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LEDMobilLib_SNK
{
    /// <summary>
    /// Status window of the send (GONDER) and the full sync (ESITLE): one line per step, as SyncLibrary
    /// reports them through its status delegates. The licence check (ws_baglanti_kontrol) comes first.
    /// </summary>
    public class frm_status : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lbl_baslik;
        private System.Windows.Forms.ListBox lst_durum;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lbl_baslik = new System.Windows.Forms.Label();
            this.lst_durum = new System.Windows.Forms.ListBox();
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
            // lst_durum
            // 
            this.lst_durum.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lst_durum.Location = new System.Drawing.Point(4, 28);
            this.lst_durum.Name = "lst_durum";
            this.lst_durum.Size = new System.Drawing.Size(232, 236);
            // 
            // frm_status
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_baslik);
            this.Controls.Add(this.lst_durum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frm_status";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion

        public frm_status()
        {
            InitializeComponent();
            // Assignment replaces any handler set earlier, including one set by frm_status2.
            SyncLibrary.INSERTSTATUS = new SyncLibrary.F_INSERTSTATUS(satirekle);
            SyncLibrary.UPDATESTATUS = new SyncLibrary.F_UPDATESTATUS(satirdegistir);
            SyncLibrary.ADDSTATUS = new SyncLibrary.F_ADDSTATUS(satirasonekle);
        }

        // A new line.
        private void satirekle(String mesaj)
        {
            lst_durum.Items.Add(mesaj);
            // Selecting the last row scrolls it into view. Refresh paints now because the caller
            // keeps the thread busy.
            lst_durum.SelectedIndex = lst_durum.Items.Count - 1;
            lst_durum.Refresh();
        }

        // The current line replaced (progress "(i/n)").
        private void satirdegistir(String mesaj)
        {
            // Progress that arrives before any line exists has nothing to replace, so it starts
            // the first line instead.
            if (lst_durum.Items.Count == 0)
            {
                satirekle(mesaj);
                return;
            }
            lst_durum.Items[lst_durum.Items.Count - 1] = mesaj;
            lst_durum.Refresh();
        }

        // The outcome added to the current line ("Başarılı.", "Tamamlandı.", "TAMAMLANAMADI!").
        private void satirasonekle(String mesaj)
        {
            if (lst_durum.Items.Count == 0)
            {
                satirekle(mesaj);
                return;
            }
            // Example: a line "X (3/3)" given "Tamamlandı." becomes "X (3/3) Tamamlandı.".
            lst_durum.Items[lst_durum.Items.Count - 1] = lst_durum.Items[lst_durum.Items.Count - 1].ToString() + " " + mesaj;
            lst_durum.Refresh();
        }

        // What follows the licence check of GONDER (frm_status2's too).
        internal static bool gonder(bool satis, bool aracyukleme, bool depohareket)
        {
            // The steps run in this order and stop at the first failure. Each optional step runs
            // only when both the caller's flag and SyncLibrary's flag are true; a skipped step
            // counts as success.
            if (satis && !SyncLibrary.db_verigonder())
            {
                return false;
            }
            if (aracyukleme && SyncLibrary.aracyuklemevar && !SyncLibrary.dbay_verigonder())
            {
                return false;
            }
            if (depohareket && SyncLibrary.depohareketvar && !SyncLibrary.dhar_verigonder())
            {
                return false;
            }
            return true;
        }

        // What follows the licence check of ESITLE: the program's connection is let go while the
        // database file is replaced, then opened again and the settings read from the new file.
        private bool esitle(bool aracyukleme, bool depohareket)
        {
            // Each static flag stays true only when the caller also passed true.
            SyncLibrary.aracyuklemevar = SyncLibrary.aracyuklemevar && aracyukleme;
            SyncLibrary.depohareketvar = SyncLibrary.depohareketvar && depohareket;
            // The connection is reopened whether tamesitle succeeds or fails, and this happens
            // before ayaroku runs.
            LorriNo.Mainfrm.m.conn.Close();
            bool sonuc = SyncLibrary.tamesitle();
            LorriNo.Mainfrm.m.conn.Open();
            LorriNo.Mainfrm.ayaroku();
            return sonuc;
        }

        internal static bool bitir(Form f, bool sonuc)
        {
            // The window is closed before the error box, so the error shows alone. Because f is
            // disposed here, callers must not use it afterwards.
            f.Hide();
            f.Dispose();
            if (!sonuc)
            {
                FENLATIA.lib.LTM_mesaj(SyncLibrary.ERRORMESSAGE);
            }
            return sonuc;
        }

        public static bool GONDER(bool satis, bool aracyukleme, bool depohareket)
        {
            frm_status f = new frm_status();
            f.Show();
            f.Refresh();
            // With &&, a failed licence check skips the job and goes straight to bitir.
            bool sonuc = SyncLibrary.ws_baglanti_kontrol() && gonder(satis, aracyukleme, depohareket);
            return bitir(f, sonuc);
        }

        public static bool ESITLE(bool satis, bool aracyukleme, bool depohareket)
        {
            frm_status f = new frm_status();
            f.lbl_baslik.Text = "Tam Eşitleme";
            f.Show();
            f.Refresh();
            bool sonuc = SyncLibrary.ws_baglanti_kontrol() && f.esitle(aracyukleme, depohareket);
            return bitir(f, sonuc);
        }
    }
}
