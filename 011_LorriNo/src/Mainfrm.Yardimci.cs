using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		#region AYAR OKUMA
		// The ayar*oku helpers of ayaroku(): each parses the stored text into the setting and keeps
		// the setting as it was when the text is empty or not valid. In the layout files a label value
		// is "flag,X,Y[,TOP]" or "flag,X,Y,text" and a total is "flag[,text]"; a flag is 1/0 or True/False.

		public static void ayarintegeroku(ref int hedef, string deger)
		{
			int x;
			if (int.TryParse(deger, NumberStyles.Integer, CultureInfo.InvariantCulture, out x)) hedef=x;
		}

		public static void ayarbooleanoku(ref bool hedef, string deger)
		{
			string d=deger.Trim().ToUpperInvariant();
			if (d=="1" || d=="TRUE") hedef=true;
			if (d=="0" || d=="FALSE") hedef=false;
		}

		public static void ayardoubleoku(ref double hedef, string deger)
		{
			double x;
			if (double.TryParse(deger.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out x)) hedef=x;
		}

		public static void ayarbooleanoku2(ref bool hedef, ref string metin, string deger)
		{
			ayarbooleanoku(ref hedef, param(deger, 1, ","));
			metin=parcadansonra(deger, 1);
		}

		public static void ayarlabeloku(ref bool goster, ref int x, ref int y, string deger)
		{
			ayarbooleanoku(ref goster, param(deger, 1, ","));
			ayarintegeroku(ref x, param(deger, 2, ","));
			ayarintegeroku(ref y, param(deger, 3, ","));
		}

		public static void ayarlabeloku(ref bool goster, ref int x, ref int y, ref int top, string deger)
		{
			ayarlabeloku(ref goster, ref x, ref y, deger);
			ayarintegeroku(ref top, param(deger, 4, ","));
		}

		public static void ayarlabeloku2(ref bool goster, ref int x, ref int y, ref string metin, string deger)
		{
			ayarlabeloku(ref goster, ref x, ref y, deger);
			metin=parcadansonra(deger, 3);
		}

		// The text after the first "adet" commas (the caption may hold commas itself); "" if none.
		private static string parcadansonra(string deger, int adet)
		{
			string[] parcalar=deger.Split(new char[] {','}, adet+1);
			return parcalar.Length>adet ? parcalar[adet] : "";
		}
		#endregion

		public static string param(string s, int no, string ayrac)
		{
			return CYREVAN.lib.LTMParam(s, no, ayrac);
		}

		/// <summary>
		/// A number as SQL text: rounded to basamak decimals, "." as the separator, no grouping.
		/// </summary>
		public static string ConvertToDoubleString(double deger, int basamak)
		{
			return Math.Round(deger, basamak, MidpointRounding.AwayFromZero).ToString("F"+basamak.ToString(), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A typed number ("," or "." as the separator); 0 when empty or not a number.
		/// </summary>
		public static double ConvertToDouble(string s)
		{
			double x;
			double.TryParse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out x);
			return x;
		}

		public static string StringReplace(string s, string eski, string yeni)
		{
			return s.Replace(eski, yeni);
		}

		/// <summary>
		/// Scales the flagged position/size values of a control by the screen factors.
		/// </summary>
		public void ScaleObject(Control c, bool left, bool width, bool top, bool height)
		{
			if (left) c.Left=SCALE_X(c.Left);
			if (width) c.Width=SCALE_X(c.Width);
			if (top) c.Top=SCALE_Y(c.Top);
			if (height) c.Height=SCALE_Y(c.Height);
		}

		/// <summary>
		/// Battery icons of the home screen: the one for the level the device reports (1-5) is shown,
		/// pil0 when the level is not known. Only a change of level touches the icons.
		/// </summary>
		public void pilgostergeayarla()
		{
			int pil=BRAVANIX.lib.LTM_ver_pildurum();
			if (pil==oncekipildurum) return;
			oncekipildurum=pil;
			PictureBox[] ikonlar={pil0,pil1,pil2,pil3,pil4};
			int gosterilen=pil<1 ? 0 : (pil>5 ? 4 : pil-1);
			for (int i=0; i<ikonlar.Length; i++) ikonlar[i].Visible=(i==gosterilen);
		}

		/// <summary>
		/// true when work is allowed now: no working-hours limit, or now between CALISMASAATIBASI and
		/// CALISMASAATISONU ("HH:mm"). A limit with an unreadable hour does not stop work.
		/// </summary>
		public bool calismasaatikontrol()
		{
			if (CALISMASAATLIMITIVAR==0) return true;
			TimeSpan bas, son;
			if (!TimeSpan.TryParse(CALISMASAATIBASI, out bas)) return true;
			if (!TimeSpan.TryParse(CALISMASAATISONU, out son)) return true;
			TimeSpan simdi=DateTime.Now.TimeOfDay;
			return (simdi>=bas && simdi<=son);
		}

		/// <summary>
		/// More than one collection of the customer on the terminal (the rows the combined receipt prints).
		/// </summary>
		public bool ikitahsilatvarmi(int cariid)
		{
			SqlCeCommand cmd=conn.CreateCommand();
			cmd.CommandText="SELECT count(*) as SAYI from islem where CHID=@CHID and ((ISLEMTIPI<4) or (ISLEMTIPI>=14 and ISLEMTIPI<=17))";
			cmd.Parameters.AddWithValue("@CHID", cariid);
			DataTable dt=new DataTable();
			new SqlCeDataAdapter(cmd).Fill(dt);
			return CYREVAN.lib.LTMFieldN(dt, 0, "SAYI")>1;
		}

		/// <summary>
		/// Whether the rep's GPS position (read now from the GPS file, today's) lies within GPSAYAR of
		/// the customer's stored position; a customer with no position cannot be confirmed.
		/// </summary>
		public bool carigpsonaylimi_acmadan(DataRow dr)
		{
			int enlem=0, boylam=0;
			try
			{
				enlem=Convert.ToInt32(dr["GPSENLEM"]);
				boylam=Convert.ToInt32(dr["GPSBOYLAM"]);
			}
			catch
			{
				return false;
			}
			return gpskonumuygunmu(boylam, enlem);
		}

		private bool gpskonumuygunmu(int boylam, int enlem)
		{
			if (boylam==0 || enlem==0) return false;
			if (!dosyadangpsoku()) return false;
			if (okunangpszaman.Date!=DateTime.Now.Date) return false;
			return Math.Abs(okunangpsx-boylam)<=GPSAYAR && Math.Abs(okunangpsy-enlem)<=GPSAYAR;
		}

		/// <summary>
		/// Visit panel. 1: the chosen customer before the visit starts (Ziyarete Başla / X), with its
		/// balance, note, time and GPS state. 2: the end of the open visit, with its start and end
		/// time and what was done (documents carrying the visit's id), or the reason when nothing was.
		/// </summary>
		public void ziyaretpanelayar(int durum)
		{
			ziyaretpaneldurum=durum;
			if (durum==1)
			{
				ziyaretpanelsonuc=false;
				ziyaretmusterilabel.Text=chunvan;
				ziyaretbakiyelabel.Text=bakiyelabel.Text;
				ziyarettalimatlabel.Text=ekaciklama;
				z1zaman1label.Text=DateTime.Now.ToString("dd.MM.yyyy - HH:mm");
				ziyaretsecbuton.Text=lang.LANG("Ziyarete Başla");
				ziyaretgpsdurumunuyaz();
				ziyaretpanel2.Visible=false;
				ziyaretpanel1.Visible=true;
				ziyaretgpskontroltimer.Enabled=true;
				ziyaretgpsmesajtimer.Enabled=true;
			}
			if (durum==2)
			{
				ziyaretmusteri2label.Text=chunvan;
				z2zaman1label.Text=ZIYARETDEGER_BASLANGIC.ToString("dd.MM.yyyy - HH:mm");
				z2zaman2label.Text=DateTime.Now.ToString("dd.MM.yyyy - HH:mm");
				ziyarettoplamlarinioku();
				ziyaretsatislabel.Text=String.Format("{0:0.00}", ZIYARETDEGER_SATIS);
				ziyarettahsilatlabel.Text=String.Format("{0:0.00}", ZIYARETDEGER_TAHSILAT);
				ziyaretsiparislabel.Text=String.Format("{0:0.00}", ZIYARETDEGER_SIPARIS);
				ziyaretpanelsonuc=(ZIYARETDEGER_SATIS!=0 || ZIYARETDEGER_TAHSILAT!=0 || ZIYARETDEGER_SIPARIS!=0);
				basariliziyaretsonucpanel.Visible=ziyaretpanelsonuc;
				basarisizziyaretsonucpanel.Visible=!ziyaretpanelsonuc;
				z2combo.SelectedIndex=0;
				ziyaretnottext.Text="";
				ziyaretsecbuton.Text=lang.LANG("Ziyareti Bitir");
				ziyaretpanel1.Visible=false;
				ziyaretpanel2.Left=ziyaretpanel1.Left;
				ziyaretpanel2.Top=ziyaretpanel1.Top;
				ziyaretpanel2.Visible=true;
				ziyaretgpskontroltimer.Enabled=false;
				ziyaretgpsmesajtimer.Enabled=false;
			}
			ziyaretzamantimer.Enabled=true;
			ziyaretpanel.Left=0;
			ziyaretpanel.Top=0;
			ziyaretpanel.Visible=true;
			ziyaretpanel.BringToFront();
		}

		// Sales (invoice, dispatch, retail), collections and sales orders saved during the open visit.
		private void ziyarettoplamlarinioku()
		{
			SqlCeCommand cmd=conn.CreateCommand();
			cmd.CommandText="SELECT ISLEMTIPI,TUTAR from islem where ZIYARETID=@ZIYARETID";
			cmd.Parameters.AddWithValue("@ZIYARETID", ZIYARETDEGER_AKTIFZIYARETID);
			DataTable dt=new DataTable();
			new SqlCeDataAdapter(cmd).Fill(dt);
			ZIYARETDEGER_SATIS=0;
			ZIYARETDEGER_TAHSILAT=0;
			ZIYARETDEGER_SIPARIS=0;
			for (int i=0; i<dt.Rows.Count; i++)
			{
				int tip=CYREVAN.lib.LTMFieldN(dt.Rows[i], "ISLEMTIPI");
				double tutar=CYREVAN.lib.LTMFieldF(dt.Rows[i], "TUTAR");
				if (tip==4 || tip==5 || tip==18) ZIYARETDEGER_SATIS+=tutar;
				if (tip<4 || (tip>=14 && tip<=17)) ZIYARETDEGER_TAHSILAT+=tutar;
				if (tip==8) ZIYARETDEGER_SIPARIS+=tutar;
			}
		}

		// Reads the GPS position against the current customer's and shows it on the visit panel.
		private void ziyaretgpsdurumunuyaz()
		{
			ZIYARETDEGER_GPSONAYLI=gpskonumuygunmu(chgpsboylam, chgpsenlem);
			ziyaretgpsimageacik.Visible=ZIYARETDEGER_GPSONAYLI;
			ziyaretgpsimagekapali.Visible=!ZIYARETDEGER_GPSONAYLI;
			if (ZIYARETDEGER_GPSONAYLI) ziyaretgpsmesajlabel.Visible=false;
		}

		/// <summary>
		/// Before a cancel raises the customer's debt by tutar: the new balance against the credit limit
		/// (KREDILIMITASIMI) and, with cheques and notes, against the risk limit (RISKLIMITASIMI).
		/// 1 asks, 2 refuses, 3 asks for permission 4 / 41. true = go on.
		/// </summary>
		public bool caribakiyeislemedevam(double tutar)
		{
			double yenibakiye=(borcalacak=="A" ? -bakiye : bakiye)+tutar;
			if (KREDILIMITASIMI>0 && kredilimit>0 && yenibakiye>kredilimit)
			{
				if (!limitasimionay(KREDILIMITASIMI, 4, lang.LANG("Kredi Limiti Aşılıyor")+" ("+lang.LANG("Kredi Limiti")+" : "+kredilimit.ToString()+")")) return false;
			}
			if (RISKLIMITASIMI>0 && risklimit>0 && yenibakiye+cekbakiye+senetbakiye>risklimit)
			{
				if (!limitasimionay(RISKLIMITASIMI, 41, lang.LANG("Risk Limiti Aşılıyor")+" ("+lang.LANG("Risk Limiti")+" : "+risklimit.ToString()+")")) return false;
			}
			return true;
		}

		private bool limitasimionay(int calismasekli, int yetkino, string mesaj)
		{
			if (calismasekli==1) return FENLATIA.lib.LTM_onay(mesaj+" "+lang.LANG("Devam Edilsin mi?"));
			if (calismasekli==2)
			{
				FENLATIA.lib.LTM_mesaj(mesaj);
				return false;
			}
			if (calismasekli==3) return yetkikontrol(yetkino);
			return true;
		}

		/// <summary>
		/// Puts a saved document on the online sending list (islemdetay), replacing an earlier entry.
		/// </summary>
		public void islemalan_yeniislemekle(int islemid)
		{
			if (islemdetay==null) islemalan_olustur();
			islemalan_islemsil(islemid);
			SqlCeCommand cmd=conn.CreateCommand();
			cmd.CommandText="SELECT ISLEMTIPI,BAGLIFATURAID,EVRAKNO from islem where ID=@ID";
			cmd.Parameters.AddWithValue("@ID", islemid);
			DataTable dt=new DataTable();
			new SqlCeDataAdapter(cmd).Fill(dt);
			DataRow dr=islemdetay.NewRow();
			dr["ID"]=islemid;
			dr["TABLEID"]=CYREVAN.lib.LTMFieldN(dt, 0, "ISLEMTIPI");
			dr["BAGLIFATURAID"]=CYREVAN.lib.LTMFieldN(dt, 0, "BAGLIFATURAID");
			dr["VERI"]=CYREVAN.lib.LTMFieldA(dt, 0, "EVRAKNO");
			islemdetay.Rows.Add(dr);
		}

		/// <summary>
		/// Takes a document off the online sending list.
		/// </summary>
		public void islemalan_islemsil(int islemid)
		{
			if (islemdetay==null) return;
			for (int i=islemdetay.Rows.Count-1; i>=0; i--)
			{
				if (Convert.ToInt32(islemdetay.Rows[i]["ID"])==islemid) islemdetay.Rows.RemoveAt(i);
			}
		}

		/// <summary>
		/// With LOGCALISMASEKLI on, adds a line to the terminal's log file (Log.led):
		/// date time|type|text|customer|document|amount.
		/// </summary>
		public void logekle(int tip, string aciklama, string chkod, string evrakno, double tutar)
		{
			if (LOGCALISMASEKLI==0) return;
			try
			{
				StreamWriter sw=File.AppendText("Log.led");
				sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")+"|"+tip.ToString()+"|"+aciklama+"|"+chkod+"|"+evrakno+"|"+ConvertToDoubleString(tutar, 2));
				sw.Close();
			}
			catch (IOException)
			{
			}
		}
	}
}
