using System;
using System.Data;
using System.Windows.Forms;

namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Row offset of the KI1 column in the second layout (faturayazdirfrm.sayfaayar). The
		/// second layout file has no _TOP values, so it stays 0 like its neighbours.
		/// </summary>
		public static int _KI1_TOP;

		/// <summary>
		/// Araç Deposu (stok panel): prints the stock loaded on the vehicle.
		/// </summary>
		private void button11_Click(object sender, EventArgs e)
		{
			this.stokbutonpanel.Visible=false;

			faturayazdirfrm a=new faturayazdirfrm();
			a.stoklisteyazdir();
			a.Dispose();
		}

		/// <summary>
		/// Genel Stok Bakiyesi (stok panel): prints every stock with a general balance.
		/// </summary>
		private void button12_Click(object sender, EventArgs e)
		{
			this.stokbutonpanel.Visible=false;

			faturayazdirfrm a=new faturayazdirfrm();
			a.genelstoklisteyazdir();
			a.Dispose();
		}

		/// <summary>
		/// Hareket Envanteri (stok panel): prints the stock that went out with the documents
		/// (sales, retail sales and purchase returns, ISLEMTIPI 4, 5, 18, 12, 13), then, when there
		/// is any, the stock that came in (purchases and sales returns, ISLEMTIPI 6, 7, 10, 11).
		/// Orders move no stock and are left out.
		/// </summary>
		private void button14_Click_2(object sender, EventArgs e)
		{
			this.stokbutonpanel.Visible=false;

			DataTable cikis=stokenvantertablosu("4,5,12,13,18", false);
			DataTable cikisalt=stokenvantertablosu("4,5,12,13,18", true);
			DataTable giris=stokenvantertablosu("6,7,10,11", false);
			DataTable girisalt=stokenvantertablosu("6,7,10,11", true);

			faturayazdirfrm a=new faturayazdirfrm();
			a.stokenvanteryazdir(cikis, cikisalt, false);
			if (giris.Rows.Count>0) a.stokenvanteryazdir(giris, girisalt, true);
			a.Dispose();
		}

		/// <summary>
		/// Builds a table for stokenvanteryazdir from stokhareket: per stock, unit and price
		/// (STOKKOD, STOKISIM, MIKTAR, BIRIM, TUTAR, FIYAT), or with birimtoplam the quantity per
		/// unit (MIKTAR, BIRIM), of the documents whose ISLEMTIPI is in the list.
		/// </summary>
		private DataTable stokenvantertablosu(string islemtipleri, bool birimtoplam)
		{
			string sql;
			if (birimtoplam)
			{
				sql="select SUM(s.MIKTAR) as MIKTAR,s.BIRIM from stokhareket s,islem i ";
				sql+="where (s.FATURAID=i.ID) and (i.ISLEMTIPI in ("+islemtipleri+")) ";
				sql+="GROUP BY s.BIRIM ORDER BY s.BIRIM";
			}
			else
			{
				sql="select st.STOKKOD,st.STOKISIM,SUM(s.MIKTAR) as MIKTAR,s.BIRIM,SUM(s.TUTAR) as TUTAR,s.FIYAT ";
				sql+="from stokhareket s,islem i,stoktanim st ";
				sql+="where (s.FATURAID=i.ID) and (s.STOKID=st.ID) and (i.ISLEMTIPI in ("+islemtipleri+")) ";
				sql+="GROUP BY st.STOKKOD,st.STOKISIM,s.BIRIM,s.FIYAT ORDER BY st.STOKISIM";
			}
			return CYREVAN.lib.LTM_sqlsorgugetir(sql, m.conn);
		}

		/// <summary>
		/// Gün Sonu Rap. (işlemler panel): the same end-of-day report as Rapor (button8).
		/// </summary>
		private void button33_Click(object sender, EventArgs e)
		{
			button8_Click(sender, e);
		}

		/// <summary>
		/// Araç Deposu (işlemler panel): as button11.
		/// </summary>
		private void button34_Click(object sender, EventArgs e)
		{
			button11_Click(sender, e);
		}

		/// <summary>
		/// Genel Stok (işlemler panel): as button12.
		/// </summary>
		private void button35_Click(object sender, EventArgs e)
		{
			button12_Click(sender, e);
		}

		/// <summary>
		/// Stok Har. Env. (işlemler panel): as button14.
		/// </summary>
		private void button36_Click(object sender, EventArgs e)
		{
			button14_Click_2(sender, e);
		}
	}
}
