using System;
using System.Windows.Forms;

namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Opens a new document of type tip (1..11, see faturafrm.baslikduzenle) the way
		/// menuItem2_Click opens a sales invoice, and offers to print it once it is saved.
		/// </summary>
		public void faturabutonclick(int tip)
		{
			this.faturabutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;

			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			System.Windows.Forms.Cursor.Show();
			string sonuc;
			if(this.ADISYONMOD_FATURA==0)
			{
				faturafrm a1=new faturafrm();
				sonuc=a1.yenifatura(tip);
				a1.Dispose();
			}
			else
			{
				faturaadisyonfrm a1=new faturaadisyonfrm();
				sonuc=a1.yenifatura(tip);
				a1.Dispose();
			}
			System.Windows.Forms.Cursor.Current=Cursors.Default;
			System.Windows.Forms.Cursor.Hide();

			if(sonuc=="Kaydedildi")
			{
				if(FENLATIA.lib.LTM_onay(lang.LANG("Evrak Kaydedildi, Şimdi Yazdırılsın mı?"))==true)
				{
					faturayazdirfrm a2=new faturayazdirfrm();
					a2.faturayazdir(m.KaydedilenFaturaId);
					a2.Dispose();
				}
			}
		}

		// Satış Faturası
		private void faturabuton1_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(1);
		}

		// Satış İrsaliyesi
		private void faturabuton2_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(2);
		}

		// Alış Faturası
		private void faturabuton3_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(3);
		}

		// Alış İrsaliyesi
		private void faturabuton4_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(4);
		}

		// Satış İade Faturası
		private void faturabutton5_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(7);
		}

		// Satış İade İrsaliyesi
		private void faturabutton6_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(8);
		}

		// Alış İade Faturası
		private void faturabutton7_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(9);
		}

		// Alış İade İrsaliyesi
		private void faturabutton8_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(10);
		}

		// Perakende Satış
		private void faturabuton9_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(11);
		}

		// Satış Siparişi
		private void siparisbuton1_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(5);
		}

		// Alış Siparişi
		private void siparisbuton2_Click(object sender, System.EventArgs e)
		{
			faturabutonclick(6);
		}
	}
}
