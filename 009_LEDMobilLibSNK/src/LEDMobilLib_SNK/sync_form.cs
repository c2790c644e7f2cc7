using System;
using System.Windows.Forms;

namespace LEDMobilLib_SNK
{
    /// <summary>
    /// Small status window of SyncLibrary.sync_form_ac / sync_form_kapat: FENLATIA's wait box, one line
    /// telling what the sync does now.
    /// </summary>
    public class sync_form : FENLATIA.beklemefrm
    {
        public sync_form()
        {
            lbl_baslik.Text = "Eşitleme";
            this.TopMost = true;
        }

        public void durum_yaz(string durum)
        {
            lbl_aciklama.Text = durum;
            lbl_aciklama.Refresh();
        }
    }
}
