using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using LEDMobilLib_SNK;

namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		#region ANA EKRAN
		private void labelciz(PaintEventArgs e, Label l)
		{
			e.Graphics.DrawString(l.Text, l.Font, new SolidBrush(l.ForeColor), l.Bounds);
		}

		/// <summary>
		/// The customer's title and the limits line are hidden labels drawn onto the background.
		/// </summary>
		private void arkaplan_Paint(object sender, PaintEventArgs e)
		{
			labelciz(e, chunvanlabel);
			labelciz(e, bottomtext2);
		}

		private void Mainfrm_GotFocus(object sender, EventArgs e)
		{
		}

		private void panel2_GotFocus(object sender, EventArgs e)
		{
		}

		private void beklemepanel_GotFocus(object sender, EventArgs e)
		{
		}

		private void nulp_ParentChanged(object sender, EventArgs e)
		{
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
		}

		private void button13_Click_2(object sender, EventArgs e)
		{
		}

		private void button15_Click(object sender, EventArgs e)
		{
		}

		// < : the previous customer of the route (SIRA).
		private void geributon_Click(object sender, EventArgs e)
		{
			oncekicariyigetir();
		}

		// > : the next customer of the route (SIRA).
		private void ileributon_Click(object sender, EventArgs e)
		{
			sonrakicariyigetir();
		}

		// Stok: the stock buttons' panel, opened and closed like the order panel.
		private void button10_Click_1(object sender, EventArgs e)
		{
			this.faturabutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;
			this.tahsilatbutonpanel.Visible=false;
			this.stokbutonpanel.Visible=!this.stokbutonpanel.Visible;
			if (this.stokbutonpanel.Visible) this.stokbutonpanel.BringToFront();
		}

		// +-x/ : the calculator.
		private void button42_Click(object sender, EventArgs e)
		{
			FENLATIA.lib.LTM_hesapmakinesi();
		}

		// The GPRS strip's button: reads the connection state again.
		private void gprsbuton_Click(object sender, EventArgs e)
		{
			gprsdurumunuyaz();
		}
		#endregion

		#region BEKLEME EKRANI
		// Müşteri Seç
		private void button20_Click(object sender, EventArgs e)
		{
			musteridegistirbutonclick();
		}

		// İşlemler
		private void button17_Click(object sender, EventArgs e)
		{
			this.islemlerpanel.Left=4;
			this.islemlerpanel.Top=64;
			this.islemlerpanel.Visible=true;
			this.islemlerpanel.BringToFront();
			this.button46.Visible=(HARITALARIGOSTER>0);
			onlinegonderbutonduzenle();
		}

		// İşlemler: Geri Dön >>
		private void button37_Click(object sender, EventArgs e)
		{
			this.islemlerpanel.Visible=false;
		}

		// İşlemler: Günlük
		private void button32_Click(object sender, EventArgs e)
		{
			button3_Click(sender, e);
		}

		// Geri Dön: back to the customer screen.
		private void button18_Click(object sender, EventArgs e)
		{
			this.islemlerpanel.Visible=false;
			beklemeekranayar(0);
		}

		// Kapat: ends the program, with permission 99 when that option is on.
		private void button19_Click(object sender, EventArgs e)
		{
			if (YETKIOPSIYON99==1)
			{
				if (!yetkikontrol(99)) return;
			}
			this.Close();
		}

		// Çevrimiçi Gönder: sends what waits to the head office.
		private void button44_Click(object sender, EventArgs e)
		{
			SyncLibrary.LTM_VERIGONDER(true, true, false);
			onlinegonderbutonduzenle();
		}

		// Çevrimiçi İşlemler: the online jobs.
		private void button45_Click(object sender, EventArgs e)
		{
			int[] idler={1,2,3,4};
			string[] isimler={lang.LANG("Tam Eşitleme"), lang.LANG("Cari Bakiye Güncelle"), lang.LANG("Stok Bakiye Güncelle"), lang.LANG("Fiyat Güncelle")};
			int secim=FENLATIA.lib.LTM_idsec(idler, isimler, new string[0], 0, lang.LANG("Çevrimiçi İşlemler"));
			bool sonuc=false;
			if (secim==1) sonuc=SyncLibrary.LTM_TAMESITLE(true, false, false);
			if (secim==2) sonuc=SyncLibrary.LTM_CARIBAKIYEGUNCELLE();
			if (secim==3) sonuc=SyncLibrary.LTM_STOKBAKIYEGUNCELLE();
			if (secim==4) sonuc=SyncLibrary.LTM_FIYATGUNCELLE(chid);
			if (!sonuc) return;
			listeleriyenidenoku();
			if (chid>0)
			{
				// The customer on the screen is shown with its new balance and prices.
				SqlCeCommand cmd=conn.CreateCommand();
				cmd.CommandText="SELECT * from chtanim where ID=@ID";
				cmd.Parameters.AddWithValue("@ID", chid);
				DataTable dt=new DataTable();
				new SqlCeDataAdapter(cmd).Fill(dt);
				if (dt.Rows.Count>0) caribilgilerinidoldurziyaretsiz(dt.Rows[0]);
			}
			onlinegonderbutonduzenle();
		}

		// The tables changed under the program (a sync, a vehicle load or unload): the lists it keeps are read again.
		public void listeleriyenidenoku()
		{
			ozelkodlariyukle();
			stoktanimdatasetdoldur();
			barkoddetaydatasetdoldur();
			kampanyadatasetdoldur();
			depodatasetdoldur();
			main_stoksecfrm.kullanimahazirla();
			main_chsecfrm.kullanimahazirla();
		}
		#endregion

		#region TUŞ KİLİDİ
		// Tuş Kilidi: covers the screen; the two "Aç" buttons in opposite corners open it only
		// when both are pressed within the lock timer's interval.
		private void button16_Click(object sender, EventArgs e)
		{
			tuskilidiilkbuton=0;
			timertuskilidi.Enabled=false;
			tuskilidizamanlabel.Text=DateTime.Now.ToString("HH:mm");
			tusacpanel.Left=0;
			tusacpanel.Top=0;
			tusacpanel.Visible=true;
			tusacpanel.BringToFront();
		}

		private void tusacbuton1_Click(object sender, EventArgs e)
		{
			tuskilidibutonbasildi(1);
		}

		private void tusacbuton2_Click(object sender, EventArgs e)
		{
			tuskilidibutonbasildi(2);
		}

		private void tuskilidibutonbasildi(int buton)
		{
			if (tuskilidiilkbuton!=0 && tuskilidiilkbuton!=buton)
			{
				timertuskilidi.Enabled=false;
				tuskilidiilkbuton=0;
				tusacpanel.Visible=false;
				return;
			}
			tuskilidiilkbuton=buton;
			timertuskilidi.Enabled=false;
			timertuskilidi.Enabled=true;
		}

		private void timertuskilidi_Tick(object sender, EventArgs e)
		{
			timertuskilidi.Enabled=false;
			tuskilidiilkbuton=0;
		}
		#endregion

		#region KM
		// Km pad digits.
		private void button31_Click(object sender, EventArgs e) { kmrakamekle("1"); }
		private void button30_Click(object sender, EventArgs e) { kmrakamekle("2"); }
		private void button29_Click(object sender, EventArgs e) { kmrakamekle("3"); }
		private void button28_Click(object sender, EventArgs e) { kmrakamekle("4"); }
		private void button27_Click(object sender, EventArgs e) { kmrakamekle("5"); }
		private void button26_Click(object sender, EventArgs e) { kmrakamekle("6"); }
		private void button25_Click(object sender, EventArgs e) { kmrakamekle("7"); }
		private void button24_Click(object sender, EventArgs e) { kmrakamekle("8"); }
		private void button23_Click(object sender, EventArgs e) { kmrakamekle("9"); }
		private void button0_Click(object sender, EventArgs e) { kmrakamekle("0"); }

		private void kmrakamekle(string rakam)
		{
			if (yenikmlabel.Text=="-") yenikmlabel.Text="";
			if (yenikmlabel.Text.Length>=9) return;
			yenikmlabel.Text+=rakam;
		}

		// C
		private void buttonc_Click(object sender, EventArgs e)
		{
			yenikmlabel.Text="-";
		}

		// Tamam: the day's starting km, not below the last one; kept in ayar as KMDEGER_YENIKM.
		private void button22_Click(object sender, EventArgs e)
		{
			int km;
			if (!int.TryParse(yenikmlabel.Text, out km))
			{
				FENLATIA.lib.LTM_mesaj(lang.LANG("Kilometre Girin"));
				return;
			}
			if (km<KMDEGER_ESKIKM)
			{
				FENLATIA.lib.LTM_mesaj(lang.LANG("Yeni Km Eski Km'den Küçük Olamaz"));
				yenikmlabel.Text="-";
				return;
			}
			SqlCeCommand cmd=conn.CreateCommand();
			cmd.CommandText="DELETE from ayar where TANIM=@TANIM";
			cmd.Parameters.AddWithValue("@TANIM", "KMDEGER_YENIKM");
			cmd.ExecuteNonQuery();
			cmd=conn.CreateCommand();
			cmd.CommandText="INSERT INTO ayar (TANIM,DEGER) VALUES (@TANIM,@DEGER)";
			cmd.Parameters.AddWithValue("@TANIM", "KMDEGER_YENIKM");
			cmd.Parameters.AddWithValue("@DEGER", km.ToString());
			cmd.ExecuteNonQuery();
			KMDEGER_YENIKM=km;
			kmpanelayar(false);
		}
		#endregion

		#region ZİYARET
		// Ziyareti Bitir (visit strip of the customer screen).
		private void button21_Click_1(object sender, EventArgs e)
		{
			if (ZIYARETDEGER_AKTIFZIYARETID==0) return;
			ziyaretpanelayar(2);
		}

		// "..." on the visit strip: the daily list, which the hidden Günlük button gives otherwise.
		private void button41_Click(object sender, EventArgs e)
		{
			button3_Click(sender, e);
		}

		// "..." beside the visit note: the keyboard.
		private void button43_Click(object sender, EventArgs e)
		{
			FENLATIA.lib.LTM_klavye(ziyaretnottext);
		}

		// Ziyarete Başla / Ziyareti Bitir
		private void ziyaret_secbuton_Click(object sender, EventArgs e)
		{
			if (ziyaretpaneldurum==1)
			{
				ziyaretbaslat();
				return;
			}
			if (ziyaretpaneldurum==2)
			{
				if (!ziyaretpanelsonuc && z2combo.SelectedIndex<1)
				{
					FENLATIA.lib.LTM_mesaj(lang.LANG("Ziyaret Sonucu Seçin"));
					return;
				}
				ziyaretbitir();
			}
		}

		// X: the panel closes; before a visit starts the home screen comes back.
		private void ziyaret_iptalbuton_Click(object sender, EventArgs e)
		{
			ziyaretpanelkapat();
			if (ziyaretpaneldurum==1) beklemeekranayar(1);
			ziyaretpaneldurum=0;
		}

		private void ziyaretpanelkapat()
		{
			ziyaretgpskontroltimer.Enabled=false;
			ziyaretgpsmesajtimer.Enabled=false;
			ziyaretzamantimer.Enabled=false;
			ziyaretpanel.Visible=false;
		}

		// Writes the new visit (ziyaret row, DURUM 2 = started) and goes to the customer screen.
		private void ziyaretbaslat()
		{
			DateTime simdi=DateTime.Now;
			DataTable dt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT MAX(ID) as ID from ziyaret");
			int yeniid=CYREVAN.lib.LTMFieldN(dt, 0, "ID")+1;
			SqlCeCommand cmd=conn.CreateCommand();
			cmd.CommandText="INSERT INTO ziyaret (ID,CHID,BASLANGICTARIH,BASLANGICSAAT,BASLANGICDAKIKA,GPSONAY,ZIYARETNETICE,ZIYARETNETICESTR,KAPANMISZIYARET,DURUM) VALUES (@ID,@CHID,@TARIH,@SAAT,@DAKIKA,@GPSONAY,-1,'',0,2)";
			cmd.Parameters.AddWithValue("@ID", yeniid);
			cmd.Parameters.AddWithValue("@CHID", chid);
			cmd.Parameters.AddWithValue("@TARIH", simdi.Date);
			cmd.Parameters.AddWithValue("@SAAT", simdi.Hour);
			cmd.Parameters.AddWithValue("@DAKIKA", simdi.Minute);
			cmd.Parameters.AddWithValue("@GPSONAY", ZIYARETDEGER_GPSONAYLI ? 1 : 0);
			cmd.ExecuteNonQuery();
			ZIYARETDEGER_AKTIFZIYARETID=yeniid;
			ZIYARETDEGER_BASLANGIC=simdi;
			ZIYARETDEGER_BITIS=simdi;
			ZIYARETDEGER_SATIS=0;
			ZIYARETDEGER_TAHSILAT=0;
			ZIYARETDEGER_SIPARIS=0;
			ZIYARETDEGER_SONUC=-1;
			ZIYARETDEGER_SONUCSTR="";
			ziyaretpanelkapat();
			ziyaretpaneldurum=0;
			beklemeekranayar(0);
			this.arkaplan.Refresh();
		}

		// Closes the open visit with its end time, result and note and goes to the home screen.
		private void ziyaretbitir()
		{
			DateTime simdi=DateTime.Now;
			ZIYARETDEGER_BITIS=simdi;
			ZIYARETDEGER_SONUC=ziyaretpanelsonuc ? 0 : z2combo.SelectedIndex;
			ZIYARETDEGER_SONUCSTR=ziyaretnottext.Text;
			SqlCeCommand cmd=conn.CreateCommand();
			cmd.CommandText="UPDATE ziyaret SET BITISTARIH=@TARIH,BITISSAAT=@SAAT,BITISDAKIKA=@DAKIKA,ZIYARETNETICE=@SONUC,ZIYARETNETICESTR=@SONUCSTR,KAPANMISZIYARET=1 where ID=@ID";
			cmd.Parameters.AddWithValue("@TARIH", simdi.Date);
			cmd.Parameters.AddWithValue("@SAAT", simdi.Hour);
			cmd.Parameters.AddWithValue("@DAKIKA", simdi.Minute);
			cmd.Parameters.AddWithValue("@SONUC", ZIYARETDEGER_SONUC);
			cmd.Parameters.AddWithValue("@SONUCSTR", ZIYARETDEGER_SONUCSTR);
			cmd.Parameters.AddWithValue("@ID", ZIYARETDEGER_AKTIFZIYARETID);
			cmd.ExecuteNonQuery();
			ZIYARETDEGER_AKTIFZIYARETID=0;
			ziyaretpanelkapat();
			ziyaretpaneldurum=0;
			beklemeekranayar(1);
		}

		// GPS check of the visit panel.
		private void ziyaretgpskontroltimer_Tick(object sender, EventArgs e)
		{
			ziyaretgpsdurumunuyaz();
		}

		// The warning blinks while the position does not confirm the visit.
		private void ziyaretgpsmesajtimer_Tick(object sender, EventArgs e)
		{
			if (ZIYARETDEGER_GPSONAYLI) ziyaretgpsmesajlabel.Visible=false;
			else ziyaretgpsmesajlabel.Visible=!ziyaretgpsmesajlabel.Visible;
		}

		// The visit panel's "now" time.
		private void ziyaretzamantimer_Tick(object sender, EventArgs e)
		{
			string simdi=DateTime.Now.ToString("dd.MM.yyyy - HH:mm");
			if (ziyaretpaneldurum==1) z1zaman1label.Text=simdi;
			if (ziyaretpaneldurum==2) z2zaman2label.Text=simdi;
		}
		#endregion

		#region ZAMANLAYICILAR
		// Every 10 s: the GPRS strip.
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (this.gprspanel.Visible) gprsdurumunuyaz();
		}

		// Every 0.4 s: the clock of the lock screen.
		private void timer2_Tick(object sender, EventArgs e)
		{
			if (this.tusacpanel.Visible) tuskilidizamanlabel.Text=DateTime.Now.ToString("HH:mm");
		}

		// Every 200 s: the battery icons.
		private void dakikaliktimer_Tick(object sender, EventArgs e)
		{
			pilgostergeayarla();
		}

		// Connection state on the GPRS strip: WiFi connected, GPRS coverage or none, and the
		// documents waiting to be sent.
		private void gprsdurumunuyaz()
		{
			int wifi=BRAVANIX.lib.LTM_ver_wifidurum();
			int gprs=BRAVANIX.lib.GetGprsStatus();
			gprs_iconwifi.Visible=(wifi==2);
			gprs_iconhazir.Visible=(wifi!=2 && gprs==1);
			gprs_iconkapali.Visible=(wifi!=2 && gprs!=1);
			string s;
			if (wifi==2) s=lang.LANG("WiFi Bağlı");
			else if (gprs==1) s=lang.LANG("GPRS Hazır");
			else s=lang.LANG("Bağlantı Yok");
			if (islemdetay!=null && islemdetay.Rows.Count>0) s+=" ("+islemdetay.Rows.Count.ToString()+")";
			gprslabel.Text=s;
		}
		#endregion
	}
}
