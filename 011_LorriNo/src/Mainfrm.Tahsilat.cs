using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tahsilat (tahsilat panel): a plain collection, as button5 opens it without the panel.
		/// </summary>
		private void button40_Click(object sender, EventArgs e)
		{
			ac_yenitahsilat();
		}

		/// <summary>
		/// Evrak Tahsilat (tahsilat panel): a collection against an open cheque or note; when it
		/// is saved, its receipt is offered as ac_yenitahsilat offers one.
		/// </summary>
		private void button39_Click(object sender, EventArgs e)
		{
			this.tahsilatbutonpanel.Visible=false;
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			System.Windows.Forms.Cursor.Show();
			evraktahsilatfrm a1=new evraktahsilatfrm();
			string sonuc;
			sonuc=a1.yenitahsilat();
			System.Windows.Forms.Cursor.Current=Cursors.Default;
			System.Windows.Forms.Cursor.Hide();
			if(sonuc=="Kaydedildi")
			{
				if(FENLATIA.lib.LTM_onay(lang.LANG("Tahsilat Kaydedildi, Şimdi Tahsilat Makbuzu Yazdırılsın mı?"))==true)
				{
					faturayazdirfrm a2=new faturayazdirfrm();
					a2.tektahsilatmakbuzyazdir(a1.tahsilatid);
					a2.Dispose();
				}
			}
		}

		/// <summary>
		/// Cari: the current customer's details and open cheques/notes, as the menu's menuItem10 shows them.
		/// </summary>
		private void caribilgileributon_Click(object sender, EventArgs e)
		{
			this.stokbutonpanel.Visible=false;
			this.faturabutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;
			this.tahsilatbutonpanel.Visible=false;

			menuItem10_Click(sender,e);
		}

		/// <summary>
		/// POS BUTONLARI TESPİT ET: fills the POS list (posidler and posisimler in the same order)
		/// from table postanim. Without that table the list stays empty.
		/// </summary>
		public void poslariyukle()
		{
			tablopos=new DataTable();
			try
			{
				SqlCeDataAdapter da=new SqlCeDataAdapter("SELECT ID,POSISIM from postanim ORDER BY ID",m.conn);
				da.Fill(tablopos);
			}
			catch (SqlCeException)
			{
				tablopos=new DataTable();
			}
			posidler=new int[tablopos.Rows.Count];
			posisimler=new string[tablopos.Rows.Count];
			for (int i=0;i<tablopos.Rows.Count;i++)
			{
				posidler[i]=Convert.ToInt32(tablopos.Rows[i]["ID"]);
				posisimler[i]=tablopos.Rows[i]["POSISIM"].ToString();
			}
		}
	}
}
