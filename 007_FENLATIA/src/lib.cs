using System;
using System.Windows.Forms;

namespace FENLATIA
{
	/// <summary>
	/// Dialog library: message, yes/no, pick lists, keyboard, date, password, wait box and calculator.
	/// </summary>
	public class lib
	{
		private static beklemefrm bekleme;

		public static void LTM_mesaj(string mesaj)
		{
			using (mesajfrm f=new mesajfrm(mesaj,false)) f.ShowDialog();
		}

		public static bool LTM_onay(string mesaj)
		{
			using (mesajfrm f=new mesajfrm(mesaj,true)) return f.ShowDialog()==DialogResult.Yes;
		}

		// "" when cancelled; the caller compares the typed code itself.
		public static string LTM_yetkisifre(string islemadi, string cariunvan, string bilgi)
		{
			using (klavyefrm f=new klavyefrm(islemadi+"\n"+cariunvan+"\n"+bilgi,"",true))
			{
				if (f.ShowDialog()==DialogResult.OK) return f.txt_deger.Text;
				return "";
			}
		}

		public static void LTM_bekleme_goster()
		{
			LTM_bekleme_goster("Lütfen Bekleyin","");
		}

		public static void LTM_bekleme_goster(string baslik)
		{
			LTM_bekleme_goster(baslik,"");
		}

		// Called again while open, it only changes the text. The caller works on straight after, so it paints now.
		public static void LTM_bekleme_goster(string baslik, string aciklama)
		{
			if (bekleme==null || bekleme.IsDisposed)
			{
				bekleme=new beklemefrm();
				bekleme.Show();
			}
			bekleme.lbl_baslik.Text=baslik;
			bekleme.lbl_aciklama.Text=aciklama;
			bekleme.Refresh();
			Application.DoEvents();
		}

		public static void LTM_bekleme_kapat()
		{
			if (bekleme!=null) bekleme.Dispose();
			bekleme=null;
		}

		// The chosen id, 0 on cancel.
		public static int LTM_idsec(int[] idler, string[] isimler, string[] aciklamalar, int seciliid, string baslik)
		{
			return idsecimi(idler,isimler,aciklamalar,seciliid,baslik,false);
		}

		// As LTM_idsec, with a "Yok" (none) button that returns -1.
		public static int LTM_idsec_yoksecenekli(int[] idler, string[] isimler, string[] aciklamalar, int seciliid, string baslik)
		{
			return idsecimi(idler,isimler,aciklamalar,seciliid,baslik,true);
		}

		private static int idsecimi(int[] idler, string[] isimler, string[] aciklamalar, int seciliid, string baslik, bool yokvar)
		{
			using (secimfrm f=new secimfrm(isimler,aciklamalar,baslik,yokvar))
			{
				f.lst_secim.SelectedIndex=Array.IndexOf(idler,seciliid);
				DialogResult sonuc=f.ShowDialog();
				if (sonuc==DialogResult.No) return -1;
				if (sonuc==DialogResult.OK && f.lst_secim.SelectedIndex>=0) return idler[f.lst_secim.SelectedIndex];
				return 0;
			}
		}

		// The chosen string ("" when none is chosen), "/" on cancel.
		public static string LTM_teklistringsec(string[] liste, string baslik, string secili, bool bayrak)
		{
			using (secimfrm f=new secimfrm(liste,null,baslik,false))
			{
				f.lst_secim.SelectedIndex=Array.IndexOf(liste,secili);
				if (f.ShowDialog()!=DialogResult.OK) return "/";
				if (f.lst_secim.SelectedIndex<0) return "";
				return liste[f.lst_secim.SelectedIndex];
			}
		}

		public static void LTM_klavye(TextBox kutu)
		{
			using (klavyefrm f=new klavyefrm("",kutu.Text,false))
			{
				if (f.ShowDialog()==DialogResult.OK) kutu.Text=f.txt_deger.Text;
			}
		}

		// The text, "-1" on cancel.
		public static string LTM_klavye(string baslik, string deger)
		{
			using (klavyefrm f=new klavyefrm(baslik,deger,false))
			{
				if (f.ShowDialog()==DialogResult.OK) return f.txt_deger.Text;
				return "-1";
			}
		}

		// The date, a date in 1900 on cancel.
		public static DateTime LTM_tarihsec(DateTime ilktarih, string baslik)
		{
			using (tarihsecfrm f=new tarihsecfrm(ilktarih,baslik))
			{
				if (f.ShowDialog()==DialogResult.OK) return f.dtp_tarih.Value;
				return new DateTime(1900,1,1);
			}
		}

		// 0 cancelled, -1 wrong password, 1 right.
		public static int LTM_sifre(string sifre)
		{
			using (klavyefrm f=new klavyefrm("Parola","",true))
			{
				if (f.ShowDialog()!=DialogResult.OK) return 0;
				if (f.txt_deger.Text!=sifre) return -1;
				return 1;
			}
		}

		public static void LTM_hesapmakinesi()
		{
			using (hesapmakinesifrm f=new hesapmakinesifrm()) f.ac(false);
		}
	}
}
