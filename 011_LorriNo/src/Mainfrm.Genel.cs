/*
 * Gives the main form its shared helpers: screen scaling, loading special-code lists and cached
 * datasets from the local SQL Server CE database, permission-code checks, restoring an unfinished
 * visit, GPS tagging of the current customer, and stepping between customers by their SIRA order.
 * Most methods read and write form fields set elsewhere in the class, such as chid, chsira,
 * ZIYARETAYAR and the datasets. caribilgilerinidoldur is the common entry that loads a customer
 * row and, in visit mode, also refreshes the visit panel. A permission check pairs yetkikontrol,
 * which asks the user for a code, with yetkikontrolgetir, which computes the expected code from
 * the operation, date, terminal, customer and current quarter hour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Net.NetworkInformation;
using System.Web.Services.Protocols;
using System.Drawing.Printing;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Net.Sockets;


namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Multiplies a design-size pixel value by the horizontal screen factor. Convert.ToInt32
		/// rounds halves to even, so 3 at factor 1.5 gives 4.5, which becomes 4.
		/// </summary>
		public static int SCALE_X(int deger)
		{
			return Convert.ToInt32(deger * EKRANSCALEX);
		}
		public static int SCALE_Y(int deger)
		{
			return Convert.ToInt32(deger * EKRANSCALEY);
		}
		private void bottomtextyaz()
		{
			// A zero limit counts as not set and is left out. The risk part gets a leading space
			// only when credit text is already there.
			if(m.kredilimit!=0) bottomtext2.Text="Kredi Limiti : "+m.kredilimit.ToString()+" TL"; else bottomtext2.Text="";
			if(m.risklimit!=0)
			{
				if(bottomtext2.Text!="") bottomtext2.Text+=" ";
				bottomtext2.Text+="Risk Limiti :"+m.risklimit.ToString()+" TL";
			}
			this.arkaplan.Refresh();
		}
		public void ozelkodlariyukle()
		{
			// Only modes 2 and 3 load the movement codes. Other modes get an empty array, so
			// readers can rely on a non-null list of length zero.
			if(HAROZELKODCALISMASEKLI==2||HAROZELKODCALISMASEKLI==3)
			{
				DataTable dthar=CYREVAN.lib.LTM_sqlsorgugetir("SELECT OZELKOD from ozelkod where TIP=1");
				harozelkodlari=new string[dthar.Rows.Count];
				for (int i=0; i<dthar.Rows.Count;i++)
				{
					harozelkodlari[i]=dthar.Rows[i]["OZELKOD"].ToString();
				}
			}
			else
			{
				harozelkodlari=new string[0];
			}
			// Invoice codes follow the same rule: modes 2 and 3 load TIP 2 rows, and any other
			// mode gets an empty array.
			if(FATURAOZELKODCALISMASEKLI==2||FATURAOZELKODCALISMASEKLI==3)
			{
				DataTable dtfatura=CYREVAN.lib.LTM_sqlsorgugetir("SELECT OZELKOD from ozelkod where TIP=2");
				faturaozelkodlari=new string[dtfatura.Rows.Count];
				for (int i=0; i<dtfatura.Rows.Count;i++)
				{
					faturaozelkodlari[i]=dtfatura.Rows[i]["OZELKOD"].ToString();
				}
			}
			else
			{
				faturaozelkodlari=new string[0];
			}
			// Stock code lists use TIP 11, 12 and 13. When a flag is off, its list is not
			// reassigned and keeps whatever it held before.
			if(STOKOZELKOD1SECIMVAR)
			{
				DataTable dtstok=CYREVAN.lib.LTM_sqlsorgugetir("SELECT OZELKOD from ozelkod where TIP=11");
				stokozelkod1listesi=new string[dtstok.Rows.Count];
				for (int i=0; i<dtstok.Rows.Count;i++)
				{
					stokozelkod1listesi[i]=CYREVAN.lib.LTMFieldA(dtstok.Rows[i],"OZELKOD");
				}
			}
			if(STOKOZELKOD2SECIMVAR)
			{
				DataTable dtstok=CYREVAN.lib.LTM_sqlsorgugetir("SELECT OZELKOD from ozelkod where TIP=12");
				stokozelkod2listesi=new string[dtstok.Rows.Count];
				for (int i=0; i<dtstok.Rows.Count;i++)
				{
					stokozelkod2listesi[i]=CYREVAN.lib.LTMFieldA(dtstok.Rows[i],"OZELKOD");
				}
			}
			if(STOKOZELKOD3SECIMVAR)
			{
				DataTable dtstok=CYREVAN.lib.LTM_sqlsorgugetir("SELECT OZELKOD from ozelkod where TIP=13");
				stokozelkod3listesi=new string[dtstok.Rows.Count];
				for (int i=0; i<dtstok.Rows.Count;i++)
				{
					stokozelkod3listesi[i]=CYREVAN.lib.LTMFieldA(dtstok.Rows[i],"OZELKOD");
				}
			}
		}
		public void transfermesaj(bool acik,string mesaj1,string mesaj2,string mesaj3)
		{
			// Keeps a single progress form. veritransferformacik records whether it exists, so
			// repeated calls with acik true only replace the three labels, and Update paints them
			// before the caller's work continues.
			if(acik==true)
			{
				if(veritransferformacik==false)
				{
					veritransferform=new veritransfermesajfrm();
					veritransferform.arkaplan.Image=this.arkaplan.Image;
				}
				veritransferform.label1.Text=mesaj1;
				veritransferform.label2.Text=mesaj2;
				veritransferform.label3.Text=mesaj3;
				veritransferformacik=true;
				veritransferform.Show();
				veritransferform.Update();
			}
			else
			{
				// Closing when no form is open does nothing. Closing also disposes the form and
				// clears the flag, so the next open call builds a new one.
				if(veritransferformacik==true)
				{
					veritransferform.Close();
					veritransferform.Dispose();
					veritransferformacik=false;
				}
			}						
		}
		public void formilkacilis()
		{
			// ZIYARETAYAR 1 is visit mode: the three buttons are hidden, the finish-visit panel is
			// placed at a fixed spot, and any open visit is restored. Any other value shows the
			// buttons and the wait screen.
			if(ZIYARETAYAR==1)
			{
				button3.Visible=false;	
				button2.Visible=false;	
				button1.Visible=false;	
				this.ziyaretbitirbutonpanel.Top=256;
				this.ziyaretbitirbutonpanel.Left=4;
				this.ziyaretbitirbutonpanel.Visible=true;
				ziyaretdurumunuyukle();
			}
			else
			{
				button3.Visible=true;	
				button2.Visible=true;	
				button1.Visible=true;	
				this.ziyaretbitirbutonpanel.Visible=false;
				beklemeekranayar(1);
			}
		}
		public string yetkikontrolgetir(int yetkiislem)
		{
			// Builds a digit string: operation number, day, month, the last two year digits,
			// terminal id and, except for operation 99, the current customer id.
			string x=yetkiislem.ToString();
			string tarih=string.Format("{0:dd.MM.yyyy}", DateTime.Now);
			x+=tarih.Substring(0, 1);
			x+=tarih.Substring(1, 1);
			x+=tarih.Substring(3, 1);
			x+=tarih.Substring(4, 1);
			x+=tarih.Substring(8, 1);
			x+=tarih.Substring(9, 1);
			x+=TERMINALID.ToString();
			if (yetkiislem!=99) x+=chid.ToString();
			int ag=0;
			int x1=1;
			// Sums all digits and multiplies the non-zero ones; a zero digit adds nothing and is
			// skipped in the product. For example, digits 1,2,0,3 give a sum of 6 and a product of
			// 6.
			for (int i=0; i<x.Length;i++)
			{
				string z=x.Substring(i,1);
				ag+=Convert.ToInt32(z);
				if (Convert.ToInt32(z)!=0) x1*=Convert.ToInt32(z);
			}
			// After taking each value modulo 97, their product is at most 96*96=9216, so it always
			// fits the four-digit padding below.
			ag=ag%97;
			x1=x1%97;
			tarih=DateTime.Now.ToString("HH:mm:ss");
			string saat=tarih.Substring(0, 1)+tarih.Substring(1, 1);
			int saat_int=Convert.ToInt32(saat);
			string dakika=tarih.Substring(3, 1)+tarih.Substring(4, 1);
			int dakika_int=Convert.ToInt32(dakika);
			// tolerans is the quarter-hour index of the day, from 0 to 95. For example, 09:40
			// gives 9*4+2=38. A code is therefore only valid within the quarter hour in which it
			// was produced.
			int tolerans=saat_int*4;
			if ((dakika_int>=15)&&(dakika_int<30)) tolerans+=1;
			if ((dakika_int>=30)&&(dakika_int<45)) tolerans+=2;
			if ((dakika_int>=45)&&(dakika_int<60)) tolerans+=3;
			int x2=ag*x1;
			tarih=x2.ToString();
			if (tarih.Length==3) tarih="0"+tarih;
			if (tarih.Length==2) tarih="00"+tarih;
			if (tarih.Length==1) tarih="000"+tarih;
			string tolerans_x=tolerans.ToString();
			if (tolerans_x.Length==1) tolerans_x="0"+tolerans_x;
			// Interleaves the two parts. With x2=720 ("0720") and tolerans 38, the result is
			// 0,3,7,2,8,0, giving "037280".
			x=tarih.Substring(0,1);
			x+=tolerans_x.Substring(0,1);
			x+=tarih.Substring(1,1);
			x+=tarih.Substring(2,1);
			x+=tolerans_x.Substring(1,1);
			x+=tarih.Substring(3,1);

			return x;
		}

		public static bool CONVERTTOBOOL(object VALUE)
		{
			// Any conversion failure, such as an unparseable string or DBNull, yields false
			// instead of an exception.
			try
			{
				return Convert.ToBoolean(VALUE);
			}
			catch
			{
				return false;
			}
		}
		public static bool CONVERTTOBOOL(object VALUE,bool DEFAULT)
		{
			try
			{
				return Convert.ToBoolean(VALUE);
			}
			catch
			{
				// Same as the one-argument overload, but the caller chooses the fallback value.
				return DEFAULT;
			}
		}		
		public bool yetkikontrol(int yetkiislem)
		{
			// Each known operation number opens a prompt showing a title, the customer title
			// (chunvan) and context figures such as balance against limit. An unknown number
			// leaves the input empty.
			int yetkiislemi=yetkiislem;
			string gelenyetkikontrol="";
			if (yetkiislem==1) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Fiyat Değiştirme"),chunvan,"");
			if (yetkiislem==2) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Cari İskonto Değiştirme"),chunvan,"");
			if (yetkiislem==3) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Kalem İskonto Değiştirme"),chunvan,"");
			if (yetkiislem==4) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Kredi Limit Üstü İşlem"),chunvan,lang.LANG("Mevcut Bakiye")+" : "+bakiye.ToString()+", "+lang.LANG("Kredi Limiti")+" : "+kredilimit.ToString());
			if (yetkiislem==41) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Risk Limit Üstü İşlem"),chunvan,lang.LANG("Mevcut Risk")+" : "+(bakiye+cekbakiye+senetbakiye).ToString()+", "+lang.LANG("Risk Limiti")+" : "+risklimit.ToString());
			if(yetkiislem==40) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Vadesi Geçmiş Borç"),chunvan,"Vadesi Geçmiş Borç : "+vadesigecmisborc.ToString());
			if(yetkiislem==42) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Vade Limitini Aşan Çek/Senet"),chunvan,lang.LANG("Muafiyet")+" : "+muafiyet.ToString()+lang.LANG(" Gün"));

			if (yetkiislem==5) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Fatura/İrsaliye İptali"),chunvan,"");
			if (yetkiislem==6) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Tahsilat İptali"),chunvan,"");
			if (yetkiislem==7) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Sipariş İptali"),chunvan,"");
			if (yetkiislem==8) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("GPSsiz ziyaret başlatma"),chunvan,"");
			if (yetkiislem==99) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Program Kapatma"),"","");

			if (yetkiislem==10) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Araç Yükleme Düzeltme"),"","");
			if (yetkiislem==16) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Fatura/İrsaliye Düzeltme"),chunvan,"");
			if (yetkiislem==17) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Tahsilat Düzeltme"),chunvan,"");
			if (yetkiislem==18) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Sipariş Düzeltme"),chunvan,"");
			if (yetkiislem==19) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("En Düşük Fiyat Altına İnme"),chunvan,lang.LANG("İzin Verilen En Düşük Fiyat")+" : "+endusukenyuksekaltdegerstr+"");
			if (yetkiislem==20) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("En Yüksek Fiyat Üstüne Çıkma"),chunvan,lang.LANG("İzin Verilen En Yüksek Fiyat")+" : "+endusukenyuksekaltdegerstr+"");
			if (yetkiislem==21) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("En Yüksek İskonto1% Üstüne Çıkma"),chunvan,lang.LANG("İzin Verilen En Yüksek İskonto1 %")+" : "+endusukenyuksekaltdegerstr+" %");
			if (yetkiislem==22) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("En Yüksek İskonto2% Üstüne Çıkma"),chunvan,lang.LANG("İzin Verilen En Yüksek İskonto2 %")+" : "+endusukenyuksekaltdegerstr+" %");
			if (yetkiislem==23) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("En Yüksek İskonto3% Üstüne Çıkma"),chunvan,lang.LANG("İzin Verilen En Yüksek İskonto3 %")+" : "+endusukenyuksekaltdegerstr+" %");
			if (yetkiislem==24) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("En Düşük İskonto1% Altına İnme"),chunvan,lang.LANG("İzin Verilen En Düşük İskonto1 %")+" : "+endusukenyuksekaltdegerstr+" %");
			if (yetkiislem==25) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("En Düşük İskonto2% Altına İnme"),chunvan,lang.LANG("İzin Verilen En Düşük İskonto2 %")+" : "+endusukenyuksekaltdegerstr+" %");
			if (yetkiislem==26) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("En Düşük İskonto3% Altına İnme"),chunvan,lang.LANG("İzin Verilen En Düşük İskonto3 %")+" : "+endusukenyuksekaltdegerstr+" %");
			if (yetkiislem==31) gelenyetkikontrol=FENLATIA.lib.LTM_yetkisifre(lang.LANG("Miktar Değiştirme"),chunvan,"");
			
			// An empty entry, or an unknown operation, is refused silently without a message.
			if(gelenyetkikontrol=="") return false;
			// The expected code is computed at the moment of checking, so a code entered after a
			// quarter-hour boundary no longer matches and is refused.
			if(gelenyetkikontrol==yetkikontrolgetir(yetkiislemi))
			{
				return true;
			}
			else
			{
				FENLATIA.lib.LTM_mesaj(lang.LANG("Yetkiniz Kabul Edilmedi!"));
				return false;
			}
		}		
		public void ziyaretdurumunuyukle()
		{
			SqlCeCommand cmd=m.conn.CreateCommand();
			// Only the first unclosed visit row is used.
			cmd.CommandText="Select ID,CHID,GPSONAY from ziyaret where KAPANMISZIYARET=0";
			SqlCeDataAdapter da=new SqlCeDataAdapter(cmd);
			DataSet ds=new DataSet();		
			da.Fill(ds);
			int x;
			// With no open visit, Rows[0] throws and x becomes 0, which leads to the wait screen.
			try
			{
				x=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
			}
			catch
			{
				x=0;
			}
			if(x>0)
			{
				ZIYARETDEGER_AKTIFZIYARETID=x;
				// Start and end times and the totals are reset to the present rather than read
				// back from the visit row.
				ZIYARETDEGER_BASLANGIC=System.DateTime.Now;
				ZIYARETDEGER_BITIS=System.DateTime.Now;
				ZIYARETDEGER_SATIS=0;
				ZIYARETDEGER_TAHSILAT=0;		
				ZIYARETDEGER_SIPARIS=0;		
				ZIYARETDEGER_SONUC=-1;		
				ZIYARETDEGER_SONUCSTR="";
				ZIYARETDEGER_GPSONAYLI=Convert.ToBoolean(ds.Tables[0].Rows[0]["GPSONAY"]);
				// ZIYARETAYAR is held at 0 while the customer loads, so caribilgilerinidoldur
				// skips the visit panel. It is set back to 1 afterwards.
				ZIYARETAYAR=0;
				int chidduzelt=Convert.ToInt32(ds.Tables[0].Rows[0]["CHID"]);
				FENLATIA.lib.LTM_mesaj(lang.LANG("Sonlandırılmamış bir ziyaret girişiniz var. Bu giriş geri yüklenecek"));
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				Cursor.Show();				
				// Rows[0] throws if the customer row for the visit's CHID is absent.
				DataTable dtchduzelt=CYREVAN.lib.LTM_sqlsorgugetir("select * from chtanim where ID="+chidduzelt.ToString());
				caribilgilerinidoldur(dtchduzelt.Rows[0]);
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				Cursor.Hide();				
				this.arkaplan.Refresh();
				ZIYARETAYAR=1;
				beklemeekranayar(0);
			}
			else
			{
				beklemeekranayar(1);
			}
		}
		public static double bizimround(double deger,int level)
		{
			// Rounds halves upward via Floor. For example, 1.25 at level 1 gives 12.5, which
			// becomes 13 and then 1.3. For -1.25 it gives -12.5, Floor gives -13, and the 0.5
			// fraction lifts it to -12, so the result is -1.2.
			double carpan=System.Math.Pow(10,level);
			double olceklideger=deger*carpan;
			double tamkisim=System.Math.Floor(olceklideger);
			double kesir=olceklideger-tamkisim;
			if (kesir>=0.5) tamkisim+=1;
			return tamkisim/carpan;
		}
		public void kmpanelayar(bool goster)
		{
			if(goster==true)
			{
				// -1 marks that no new odometer value has been started. Setting it to 0 means
				// later show calls leave the panel untouched until something resets it to -1.
				if(KMDEGER_YENIKM==-1)
				{
					eskikmlabel.Text=KMDEGER_ESKIKM.ToString();
					KMDEGER_YENIKM=0;
					yenikmlabel.Text="-";
					kmpanel.Left=4;
					kmpanel.Top=75;
					kmpanel.Visible=true;
				}
			}
			else
			{
				kmpanel.Visible=false;
			}
		}
		public int gps_etiketle()
		{
			// Returns 1 when the customer is tagged, 0 when GPS data is missing or not from today,
			// and -1 when the user declines.
			if(dosyadangpsoku()==false)
			{
				mesaj("GPS verisi alınamadı. Donanımınızı kontrol edin");
				return 0;
			}
			DateTime dtokunan=okunangpszaman.Date;
			DateTime dtsimdi=System.DateTime.Now.Date;
			if(dtokunan!=dtsimdi)
			{
				mesaj("Okunan GPS Verisi Güncel Değil! ("+(string.Format("{0:dd.MM.yyyy}",dtokunan))+" tarihli)");
				return 0;
			}
			int saat=System.DateTime.Now.Hour;
			int dakika=System.DateTime.Now.Minute;
			int gpssaat=okunangpszaman.Hour;
			int gpsdakika=okunangpszaman.Minute;
			// Both times are turned into minutes since midnight. This is valid because the dates
			// were already required to match. For example, a GPS fix at 10:05 with the clock at
			// 10:47 gives 42 minutes.
			int simdidakika=saat*60+dakika;
			int gpsdakikasi=gpssaat*60+gpsdakika;
			int gecendakika=simdidakika-gpsdakikasi;
			if(gecendakika==0)
			{
				if(FENLATIA.lib.LTM_onay("Okunan GPS Verisi Güncel. ("+"X:"+okunangpsx.ToString()+"-Y:"+okunangpsy.ToString()+") Müşteriye Etikenlensin mi?")==false) return -1;
			}
			else
			{
				if(lang.CURRENTLANG=="TUR")
				{
					if(FENLATIA.lib.LTM_onay("Dikkat! Okunan GPS Verisi "+gecendakika.ToString()+" dakika önce alınmış. Şimdi Müşteriye Etiketlensin mi?")==false) return -1;
				}
				else
				{
					if(FENLATIA.lib.LTM_onay(lang.LANG("Dikkat! Okunan GPS Verisi @DAKIKA dakika önce alınmış. Şimdi Müşteriye Etiketlensin mi?").Replace("@DAKIKA",gecendakika.ToString()))==false) return -1;
				}
			}
			string sql;
			// X is stored as longitude and Y as latitude. The two flags mark the row as changed
			// and not yet transferred.
			sql="Update chtanim SET GPSBOYLAM="+okunangpsx.ToString()+",GPSENLEM="+okunangpsy.ToString();
			sql+=",GPSGUNCELLENDI=1,GPSAKTARILDI=0";
			sql+=" where ID="+chid.ToString();
			CYREVAN.lib.LTM_sqlsorgucalistir(sql);
			mesaj(lang.LANG("GPS Başarıyla Etiketlendi"));			
			return 1;
		}

		public void sonrakicariyigetir()
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			Cursor.Show();
			// MIN over an empty set returns one row holding NULL. Convert.ToInt32 throws on
			// DBNull, so x becomes -1 and the end-of-list message is shown. For example, with
			// chsira 5 and orders 3, 7 and 9, the next order is 7.
			DataTable dt=CYREVAN.lib.LTM_sqlsorgugetir("select MIN(SIRA) as SIRA from chtanim where SIRA>"+chsira.ToString());
			int x;
			try
			{
				x=Convert.ToInt32(dt.Rows[0]["SIRA"]);
			}
			catch
			{
				x=-1;
			}
			
			
			// Every exit path restores the default cursor before returning.
			if(x==-1)
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				Cursor.Hide();				
				FENLATIA.lib.LTM_mesaj(lang.LANG("Liste Sonu"));
				return;
			}	
			dt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from chtanim where SIRA="+x.ToString());
			if(dt.Rows.Count==0)
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				Cursor.Hide();				
				return;
			}
			caribilgilerinidoldur(dt.Rows[0]);
			System.Windows.Forms.Cursor.Current = Cursors.Default;
			Cursor.Hide();				
			this.arkaplan.Refresh();
		}
		public void oncekicariyigetir()
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			Cursor.Show();
			// Mirrors the next-customer lookup using MAX below the current order. For example,
			// with chsira 5 and orders 3, 7 and 9, the previous order is 3.
			DataTable dt=CYREVAN.lib.LTM_sqlsorgugetir("select MAX(SIRA) as SIRA from chtanim where SIRA<"+chsira.ToString());
			int x;
			try
			{
				x=Convert.ToInt32(dt.Rows[0]["SIRA"]);
			}
			catch
			{
				x=-1;
			}
			if(x==-1)
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				Cursor.Hide();				
				FENLATIA.lib.LTM_mesaj(lang.LANG("Liste Başı"));
				return;
			}	
			dt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from chtanim where SIRA="+x.ToString());
			if(dt.Rows.Count==0)
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				Cursor.Hide();				
				return;
			}
			caribilgilerinidoldur(dt.Rows[0]);
			System.Windows.Forms.Cursor.Current = Cursors.Default;
			Cursor.Hide();				
			this.arkaplan.Refresh();
		}
		public void mesaj(string x)
		{
			Mesajfrm m=new Mesajfrm();
			// On the PPC layout the dialog is maximised. A new form is created for every message
			// and disposed after mesaj returns.
			if (PPC==true) m.WindowState=FormWindowState.Maximized;				
			m.mesaj(x);
			m.Dispose();
		}
		public bool onay(string x)
		{
			bool cikti;
			onayfrm o=new onayfrm();
			if (PPC==true) o.WindowState=FormWindowState.Maximized;				
			// The dialog's result is read before disposal, because it cannot be used afterwards.
			cikti=o.onay(x);
			o.Dispose();
			return cikti;			
		}
		public void stoktanimdatasetdoldur()
		{
			SqlCeCommand cmd=conn.CreateCommand();
			// The left join keeps stock items without a barcode row, so B1 or B2 alone is enough
			// to include them. An item with several barcode rows appears once per row.
			cmd.CommandText="select s.*,b.BARKOD1,b.BARKOD2 from stoktanim s left outer join barkod b";
			cmd.CommandText+=" on (s.ID=b.STOKID)";
			// "(1=1)" lets every later condition be appended with "and".
			cmd.CommandText+=" where (1=1)";
			cmd.CommandText+=" and ((s.B1<>'') or (s.B2<>'') or (b.BARKOD1<>'') or (b.BARKOD2<>''))";
			SqlCeDataAdapter adap=new SqlCeDataAdapter(cmd);
			stoktanimdataset=new DataSet();
			adap.Fill(stoktanimdataset);
		}	
		public void fiyatdatasetdoldur(int cariid)
		{
			SqlCeCommand cmd=conn.CreateCommand();
			cmd.CommandText="SELECT STOKID,FIYAT,ISKONTO1,ISKONTO2,ISKONTO3";
			// The list price set comes from the fiyatlisteid field, not from the parameter. Only
			// the customer-specific prices use cariid.
			cmd.CommandText+=" from fiyatliste where FIYATLISTEID="+fiyatlisteid.ToString();
			SqlCeDataAdapter adap=new SqlCeDataAdapter(cmd);
			fiyatdataset=new DataSet();
			adap.Fill(fiyatdataset);
			cmd=conn.CreateCommand();
			cmd.CommandText="select * from fiyat where (CHID="+cariid.ToString()+")";
			SqlCeDataAdapter adap1=new SqlCeDataAdapter(cmd);
			ozelfiyatdataset=new DataSet();
			adap1.Fill(ozelfiyatdataset);
		}	
		public void kampanyadatasetdoldur()
		{
			if(KAMPANYACALISMASEKLI>0)
			{
				SqlCeCommand cmd=conn.CreateCommand();
				cmd.CommandText="SELECT * from kampanya";
				SqlCeDataAdapter adap=new SqlCeDataAdapter(cmd);
				kampanyadataset=new DataSet();
				adap.Fill(kampanyadataset);
				// The same command is reused with new text for a second adapter that joins each
				// campaign line to its campaign's code, name and description.
				cmd.CommandText="SELECT kk.*,k.KOD,k.ISIM,k.ACIKLAMA from kampanyakalem kk,kampanya k where (k.ID=kk.KAMPANYAID)";
				SqlCeDataAdapter adap3=new SqlCeDataAdapter(cmd);
				kampanyakalemdataset=new DataSet();
				adap3.Fill(kampanyakalemdataset);
			}
			// dmfvar is recomputed even when campaigns are off. It becomes true when any campaign
			// line has TIP 8 or 9.
			CYREVAN.lib.LTM_kodsifirla();
			CYREVAN.lib.LTM_kodekle("SELECT k.ID from kampanyakalem k");
			CYREVAN.lib.LTM_kodekle("where ((k.TIP=8) or (k.TIP=9))");
			DataTable dtdmf=CYREVAN.lib.LTM_sqlsorgugetir();
			if(dtdmf.Rows.Count==0) dmfvar=false; else dmfvar=true;
		}

		public void depodatasetdoldur()
		{

			// Order warehouses load only in modes 3 and 4, and all warehouses load only when
			// DEPOSECIMSEKLI is positive. Otherwise the existing datasets are left unchanged.
			if(SIPARISDEPOCALISMASEKLI==3||SIPARISDEPOCALISMASEKLI==4)
			{
				SqlCeCommand cmd=conn.CreateCommand();
				cmd.CommandText="SELECT * from siparisdepotanim";
				SqlCeDataAdapter adap=new SqlCeDataAdapter(cmd);
				siparisdepodataset=new DataSet();
				adap.Fill(siparisdepodataset);
			}

			if(DEPOSECIMSEKLI>0)
			{
				SqlCeCommand cmd=conn.CreateCommand();
				cmd.CommandText="SELECT * from depotanim";
				SqlCeDataAdapter adap=new SqlCeDataAdapter(cmd);
				depodataset=new DataSet();
				adap.Fill(depodataset);
			}
		}
		public static DataTable DB_sqlsorgugetir(string kod,SqlCeConnection con)
		{
			// Runs against the given connection rather than the form's own. Any error returns
			// null, so callers must check for null before using Rows.
			try
			{
				DataSet dssorgu;
				SqlCeCommand cmd=con.CreateCommand();
				cmd.CommandText=kod;
				SqlCeDataAdapter adap=new SqlCeDataAdapter(cmd);
				dssorgu=new DataSet();
				adap.Fill(dssorgu);
				return dssorgu.Tables[0];
			}
			catch
			{
				return null;
			}
		}
		public void caribilgilerinidoldur(DataRow d)
		{
			caribilgilerinidoldurgercek(d);
			// In visit mode the visit panel is refreshed after the customer fields are filled.
			if (ZIYARETAYAR==1) ziyaretpanelayar(1);
		}
		public void caribilgilerinidoldurziyaretsiz(DataRow d)
		{
			// Fills the customer fields without touching the visit panel, whatever ZIYARETAYAR
			// holds.
			caribilgilerinidoldurgercek(d);
		}
	}
}
