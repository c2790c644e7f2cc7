using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// The main form's side of vehicle loading and unloading (001_SelroTia): the working list and
	/// state those forms share, their settings, the Menü button and the load-sheet report button.
	/// </summary>
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		// Settings only the loading, unloading and load-sheet forms read (ayaroku fills the first nine).
		public static bool     COKLUYUKLEME;
		public static int      YUKLEMESIFRELEME;
		public static int      BOSALTMASIFRELEME;
		public static string   SIFRE = "";
		public static bool     YUKLEMEDUZELT;
		public static bool     IADEDUZELT;
		public static int      ARACYUKLEMEDEPOSECIM;
		public static int      ARACBOSALTMADEPOSECIM;
		public static int      FIYATKRITER;
		public static bool     ALTTOPLAM_TUTAR;
		public static bool     ALTTOPLAM_MIKTARGRAMAJ;
		public static bool     ALTTOPLAM_MIKTARBRUTGRAMAJ;
		public static bool     ALTTOPLAM_MIKTARUZUNLUK;
		public static bool     ALTTOPLAM_MIKTARALAN;
		public static bool     ALTTOPLAM_MIKTARHACIM;
		public static bool     ALTTOPLAM_MIKTARSIVIHACIM;

		// Depot and online state of the load or unload that is open.
		public int aracyuklemedepoid;
		public int aracbosaltmadepoid;
		public int ONLINE_KAYITEVRAKID;
		public int ONLINE_DURUM;

		private DataTable _aracyuklemegecici;

		/// <summary>
		/// The working list of the loading and unloading screens, made the first time it is used
		/// (no TableName, so the screens' table style, MappingName "", applies). The forms only clear and fill it.
		/// </summary>
		public DataTable aracyuklemegecici
		{
			get
			{
				if (_aracyuklemegecici==null)
				{
					_aracyuklemegecici = new DataTable();
					_aracyuklemegecici.Columns.Add("ID", typeof(Int32));
					_aracyuklemegecici.Columns.Add("STOKID", typeof(Int32));
					_aracyuklemegecici.Columns.Add("STOKISIM", typeof(String));
					_aracyuklemegecici.Columns.Add("BIRIM", typeof(String));
					_aracyuklemegecici.Columns.Add("MIKTAR", typeof(Double));
					_aracyuklemegecici.Columns.Add("BIRIMAMBALAJ", typeof(String));
					_aracyuklemegecici.Columns.Add("MIKTARAMBALAJ", typeof(Double));
					_aracyuklemegecici.Columns.Add("BIRIM2", typeof(String));
					_aracyuklemegecici.Columns.Add("MIKTAR2", typeof(Double));
				}
				return _aracyuklemegecici;
			}
		}

		/// <summary>
		/// The SelroTia forms call the background picture arkafon.
		/// </summary>
		public PictureBox arkafon
		{
			get { return arkaplan; }
		}

		/// <summary>
		/// Marks the online-send button red while loads or unloads wait to be sent (ONLINE_DURUM 1
		/// new, 2 changed), as the sync library picks them.
		/// </summary>
		public void onlinegonderbutonduzenle()
		{
			int bekleyen=0;
			DataTable dt=CYREVAN.lib.LTM_sqlsorgugetir("select count(*) as SAYI from yukleme where ((coalesce(ONLINE_DURUM,0)=1) or (coalesce(ONLINE_DURUM,0)=2))");
			bekleyen+=CYREVAN.lib.LTMFieldN(dt,0,"SAYI");
			dt=CYREVAN.lib.LTM_sqlsorgugetir("select count(*) as SAYI from bosaltma where ((coalesce(ONLINE_DURUM,0)=1) or (coalesce(ONLINE_DURUM,0)=2))");
			bekleyen+=CYREVAN.lib.LTMFieldN(dt,0,"SAYI");
			dt=CYREVAN.lib.LTM_sqlsorgugetir("select count(*) as SAYI from chtanim where coalesce(ONAYLI,0)<>1");
			bekleyen+=CYREVAN.lib.LTMFieldN(dt,0,"SAYI");
			dt=CYREVAN.lib.LTM_sqlsorgugetir("select count(*) as SAYI from ziyaret where coalesce(DURUM,0)<>3");
			bekleyen+=CYREVAN.lib.LTMFieldN(dt,0,"SAYI");
			dt=CYREVAN.lib.LTM_sqlsorgugetir("select count(*) as SAYI from islem where coalesce(DURUM,0)<>3 and ISLEMTIPI between 0 and 18");
			bekleyen+=CYREVAN.lib.LTMFieldN(dt,0,"SAYI");
			if (bekleyen>0)
				button44.ForeColor=Color.Red;
			else
				button44.ForeColor=SystemColors.ControlText;
		}

		/// <summary>
		/// Menü: what no button of the main screen reaches, picked from a list.
		/// </summary>
		private void menubutton_Click(object sender, System.EventArgs e)
		{
			int[] ids={1,2,3,4,5,6,7,8,9,10,11};
			string[] isimler={
				lang.LANG("Araç Yükleme"),
				lang.LANG("Araç Boşaltma"),
				lang.LANG("Yükleme Fişi"),
				lang.LANG("Boşaltma Fişi"),
				lang.LANG("Araç Stok"),
				lang.LANG("Ekstre"),
				lang.LANG("Rapor"),
				lang.LANG("Fatura"),
				lang.LANG("Tahsilat"),
				lang.LANG("Eski Tahsilat"),
				lang.LANG("Cari İşlemler")};
			int secim=FENLATIA.lib.LTM_idsec(ids,isimler,new string[0],0,lang.LANG("Menü"));
			if (secim==1)
			{
				SelroTia.aracyuklefrm a=new SelroTia.aracyuklefrm();
				int islemid=islemidsec("yukleme",lang.LANG("Yeni Yükleme"),isimler[0]);
				if (islemid==-2) a.ac();
				if (islemid==-1) a.yeniac();
				if (islemid>0) a.eskiac(islemid);
				a.Dispose();
				listeleriyenidenoku();
			}
			if (secim==2)
			{
				SelroTia.aracbosaltfrm a=new SelroTia.aracbosaltfrm();
				int islemid=islemidsec("bosaltma",lang.LANG("Yeni Boşaltma"),isimler[1]);
				if (islemid==-2) a.ac();
				if (islemid==-1) a.yeniac();
				if (islemid>0) a.eskiac(islemid);
				a.Dispose();
				listeleriyenidenoku();
			}
			if (secim==3) button47_Click(sender,e);
			if (secim==4)
			{
				SelroTia.yuklemeyazdirfrm a=new SelroTia.yuklemeyazdirfrm();
				a.bosaltmayazdir();
				a.Dispose();
			}
			if (secim==5)
			{
				SelroTia.yuklemeyazdirfrm a=new SelroTia.yuklemeyazdirfrm();
				a.tumdepobakiyeyazdir();
				a.Dispose();
			}
			if (secim==6) button7_Click_2(sender,e);
			if (secim==7) button8_Click(sender,e);
			if (secim==8) menuItem2_Click(sender,e);
			if (secim==9) menuItem3_Click(sender,e);
			if (secim==10) menuItem4_Click(sender,e);
			if (secim==11) menuItem10_Click(sender,e);
		}

		/// <summary>
		/// Which load of tablo (yukleme or bosaltma) the Menü opens: without COKLUYUKLEME -2, every stored
		/// row as one load (ac()); with it picked from a list, -1 a new load, a saved ISLEMID, 0 on cancel.
		/// </summary>
		private int islemidsec(string tablo, string yeni, string baslik)
		{
			if (!COKLUYUKLEME) return -2;
			DataTable dt=CYREVAN.lib.LTM_sqlsorgugetir("select ISLEMID,max(EVRAKNO) as EVRAKNO from "+tablo+" where ISLEMID>0 group by ISLEMID order by ISLEMID");
			int[] ids=new int[dt.Rows.Count+1];
			string[] isimler=new string[dt.Rows.Count+1];
			ids[0]=-1;
			isimler[0]="<"+yeni+">";
			for (int i=0;i<dt.Rows.Count;i++)
			{
				ids[i+1]=CYREVAN.lib.LTMFieldN(dt,i,"ISLEMID");
				isimler[i+1]=ids[i+1].ToString()+" - "+CYREVAN.lib.LTMFieldA(dt,i,"EVRAKNO");
			}
			return FENLATIA.lib.LTM_idsec(ids,isimler,new string[0],-1,baslik);
		}

		/// <summary>
		/// Yük.Sat.İade Rap.: prints the load sheet.
		/// </summary>
		private void button47_Click(object sender, System.EventArgs e)
		{
			SelroTia.yuklemeyazdirfrm a=new SelroTia.yuklemeyazdirfrm();
			a.yuklemeyazdir();
			a.Dispose();
		}
	}
}
