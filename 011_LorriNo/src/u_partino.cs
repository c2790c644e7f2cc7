/*
 * Lets the user pick a lot for a stock item from those with positive quantity, and returns that
 * lot's number or "X" when there is no choice.
 */
using System;
using CYREVAN;
using FENLATIA;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LorriNo
{
    class u_partino
    {

        public static string partinogetir(int stokid,string stokisim)
        {
            DataTable dt = CYREVAN.lib.LTM_sqlsorgugetir("SELECT ID,PARTINO,MIKTAR from partino where MIKTAR>0 and STOKID=" + stokid.ToString());

            // A null table and a cancelled pick both return "X", so callers must treat "X" as no
            // selection.
            if (dt == null)
                return "X";


            int[] dt_id = new int[dt.Rows.Count];
            string[] dt_isim = new string[dt.Rows.Count];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt_id[i] = Convert.ToInt32(dt.Rows[i]["ID"]);
                // Each label shows lot and quantity, so lot A12 holding 5 reads "A12 (5)", and ids
                // and labels share each index.
                dt_isim[i] = dt.Rows[i]["PARTINO"].ToString() + " (" + dt.Rows[i]["MIKTAR"].ToString() + ")";
            }
            dt.Dispose();
            int sid = FENLATIA.lib.LTM_idsec(dt_id, dt_isim, null, -1, stokisim + "\nParti No Seçin");


            if (sid == 0)
                return "X";

            // Reads the row again to get the lot number without the quantity suffix.
            dt = CYREVAN.lib.LTM_sqlsorgugetir("SELECT PARTINO from partino where ID=" + sid.ToString());
            string partino = dt.Rows[0]["PARTINO"].ToString();
            dt.Dispose();

            return partino;
        }

    }
}
