/*
 * Drives the main screen: on load it translates control texts, places the order, invoice, stock
 * and collection pop-up button panels, shifts the layout for the screen mode and working mode, and
 * enables the order and invoice buttons from the module flags. The order, invoice and collection
 * buttons hide the other pop-up panels and toggle their own. The order and invoice panels stack
 * one button per enabled module, and when only one module is enabled they call faturabutonclick
 * with that module's code straight away. Other handlers open helper forms and, after a
 * "Kaydedildi" result, offer to print. beklemeekranayar resets the panels and can show the waiting
 * panel stamped with the current time.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using FENLATIA;
using BELVIVAN;
using LORDAVAN;
using CYREVAN;
using lib = FENLATIA.lib;

namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Puts the four pop-up panels back at the same base coordinates Form1_Load uses and scales
		/// them; unlike Form1_Load, no EKRANMOD offset is added afterwards. durum 0 only hides the
		/// waiting panel, 1 moves it to the top-left corner, writes the current time into its label
		/// and shows it, and any other value only resets the panels.
		/// </summary>
		public void beklemeekranayar(int durum)
		{
			siparisbutonpanel.Top = 158;
			siparisbutonpanel.Left = 4;
			faturabutonpanel.Top = 16;
			faturabutonpanel.Left = 100;
			stokbutonpanel.Top = 24;
			stokbutonpanel.Left = 100;
			tahsilatbutonpanel.Top = 158;
			tahsilatbutonpanel.Left = 47;
			ScaleObject(siparisbutonpanel,true,false,true,false);
			ScaleObject(faturabutonpanel,true,false,true,false);
			ScaleObject(stokbutonpanel,true,false,true,false);
			ScaleObject(tahsilatbutonpanel,true,false,true,false);
			if(durum==0)
			{
				this.beklemepanel.Visible=false;
			}
			if(durum==1)
			{
				// The panel is hidden first and shown last, so the move and the time update happen
				// while it is not visible.
				this.beklemepanel.Visible=false;
				this.beklemepanel.Top=0;
				this.beklemepanel.Left=0;
				this.beklemezamanlabel.Text=System.DateTime.Now.ToString();
				this.beklemepanel.Visible=true;
			}
		}



		/// <summary>
		/// Runs once when the form loads; the panel positions below must be set before
		/// ekranmodayarla, because that method adds its offsets to them.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Each listed control gets its text from the lang lookup; a control left out of this
			// list keeps its designer text.
			lang.LANGOBJ(this.label1);
			lang.LANGOBJ(this.label2);
			lang.LANGOBJ(this.button4);
			lang.LANGOBJ(this.button5);
			lang.LANGOBJ(this.button6);

			lang.LANGOBJ(this.faturabuton1);
			lang.LANGOBJ(this.faturabuton2);
			lang.LANGOBJ(this.faturabuton3);
			lang.LANGOBJ(this.faturabuton4);
			lang.LANGOBJ(this.faturabuton5);
			lang.LANGOBJ(this.faturabuton6);
			lang.LANGOBJ(this.faturabuton7);
			lang.LANGOBJ(this.faturabuton8);
			lang.LANGOBJ(this.faturabuton9);
			
			lang.LANGOBJ(this.button39);
			lang.LANGOBJ(this.button40);

			lang.LANGOBJ(this.siparisbuton1);
			lang.LANGOBJ(this.siparisbuton2);

			lang.LANGOBJ(this.label15);
			lang.LANGOBJ(this.label31);
			lang.LANGOBJ(this.label19);
			lang.LANGOBJ(this.label28);
			lang.LANGOBJ(this.label18);
			lang.LANGOBJ(this.label17);
			lang.LANGOBJ(this.label25);
			lang.LANGOBJ(this.label24);
			lang.LANGOBJ(this.label16);
			lang.LANGOBJ(this.label29);
			lang.LANGOBJ(this.label30);
			
			lang.LANGOBJ(this.menubutton);

			lang.LANGOBJ(this.caribilgileributon);

			lang.LANGOBJ(this.ziyaretgpsmesajlabel);

			lang.LANGOBJ(this.label9);
			lang.LANGOBJ(this.button20);
			lang.LANGOBJ(this.label7);
			lang.LANGOBJ(this.button17);
			lang.LANGOBJ(this.label5);
			lang.LANGOBJ(this.button16);
			lang.LANGOBJ(this.label8);
			lang.LANGOBJ(this.button19);

			lang.LANGOBJ(this.button1);
			lang.LANGOBJ(this.button3);

			lang.LANGOBJ(this.tusacbuton1);
			lang.LANGOBJ(this.tusacbuton2);
			lang.LANGOBJ(this.label14);

			// Only in Turkish mode is z2combo refilled; item 0 is the prompt entry and the rest
			// are visit outcomes, all passed through lang.LANG.
			if(lang.CURRENTLANG=="TUR")
			{
				this.z2combo.Items.Clear();

				this.z2combo.Items.Add(lang.LANG("<Ziyaret Sonucu Seçin>"));
				this.z2combo.Items.Add(lang.LANG("Ürün İstemiyor"));
				this.z2combo.Items.Add(lang.LANG("Rafta Ürün Var"));
				this.z2combo.Items.Add(lang.LANG("İşyeri Kapalı"));
				this.z2combo.Items.Add(lang.LANG("Sorumlu Yok"));
				this.z2combo.Items.Add(lang.LANG("Stoğu Fazla"));
				this.z2combo.Items.Add(lang.LANG("Rakip Stoğu Fazla"));
				this.z2combo.Items.Add(lang.LANG("Ürünlerimizi Tercih Etmiyor"));
				this.z2combo.Items.Add(lang.LANG("Sorumlu Yok"));
				this.z2combo.Items.Add(lang.LANG("Ürün Çalışıldı, Sipariş Alınamadı"));
			}



			// SAKLANACAK OLAN PANELLER
			this.ziyaretpanel.Top=0;
			this.ziyaretpanel.Left=0;			
			this.tusacpanel.Left=0;
			this.tusacpanel.Top=0;
			this.beklemepanel.Left=0;
			this.beklemepanel.Top=0;


			pilgostergeayarla();

			//POS BUTONLARI TESPİT ET
			poslariyukle();

			// Base positions are set and scaled first, and ekranmodayarla then adds 320 to Top and
			// 240 to Left of the invoice, order and collection panels, so the offsets land on the
			// already scaled values; stokbutonpanel is not shifted.
			siparisbutonpanel.Top=158;
			siparisbutonpanel.Left=4;
			faturabutonpanel.Top=16;
			faturabutonpanel.Left=100;
			stokbutonpanel.Top=24;
			stokbutonpanel.Left=100;
			tahsilatbutonpanel.Top=158;
			tahsilatbutonpanel.Left=47;
			ScaleObject(siparisbutonpanel,true,false,true,false);
			ScaleObject(faturabutonpanel,true,false,true,false);
			ScaleObject(stokbutonpanel,true,false,true,false);
			ScaleObject(tahsilatbutonpanel,true,false,true,false);
			ekranmodayarla();

			// Working modes 2 and 3 show the previous/next buttons, and the title label moves to
			// x=32 and loses 56 pixels of width to make room for them.
			if(ROOTCALISMASEKLI==2 || ROOTCALISMASEKLI==3)
			{
				this.geributon.Visible=true;
				this.ileributon.Visible=true;
				this.chunvanlabel.Left=32;
				this.chunvanlabel.Width-=56;
			}


			// Mode 3 hides button1 and widens button3 to 196 so it takes button1's space.
			if(ROOTCALISMASEKLI==3)
			{
				this.button1.Visible=false;
				this.button3.Width=196;
				this.ScaleObject(button3 ,false,true,false,false);
			}


			int moduladetsayisi=0;
			// Online mode copies GPRSMETOD into m.Online_CalismaSekli, shows the GPRS strip and
			// creates the work area; offline mode sets the value to 3 and hides the strip.
			if(ONLINE==true)
			{
				m.Online_CalismaSekli=GPRSMETOD;
				this.gprspanel.Visible=true;
				//ANA THREAD CALISMASINI BASLATMAK ICIN
				islemalan_olustur();
			}
			else
			{
				m.Online_CalismaSekli=3;
				this.gprspanel.Visible=false; 
			}

			this.button5.Enabled=true;

			// The invoice button is enabled only when at least one of the nine invoice, waybill,
			// return or retail module flags is set; the counter is then reset and reused for the
			// two order modules that control button4.
			if(MODULSATISFATURA==true){moduladetsayisi+=1;}
			if(MODULSATISIRSALIYE==true){moduladetsayisi+=1;}
			if(MODULALISFATURA==true){moduladetsayisi+=1;}
			if(MODULALISIRSALIYE==true){moduladetsayisi+=1;}
			if(MODULSATISIADEFATURA==true){moduladetsayisi+=1;}
			if(MODULSATISIADEIRSALIYE==true){moduladetsayisi+=1;}
			if(MODULALISIADEFATURA==true){moduladetsayisi+=1;}
			if(MODULALISIADEIRSALIYE==true){moduladetsayisi+=1;}
			if(MODULPERAKENDESATIS==true){moduladetsayisi+=1;}
			if(moduladetsayisi==0){this.button6.Enabled=false;}
			else {this.button6.Enabled=true;}
			moduladetsayisi=0;
			if(MODULSATISSIPARIS==true){moduladetsayisi+=1;}
			if(MODULALISSIPARIS==true){moduladetsayisi+=1;}
			if(moduladetsayisi==0){this.button4.Enabled=false;}
			else {this.button4.Enabled=true;}
			
			this.button4.Visible=true;
			this.button5.Visible=true;
			this.button6.Visible=true;
		}

		/// <summary>
		/// Switches the form to DPI auto-scaling using EKRANAUTOSCALEMODE. For any non-zero
		/// EKRANMOD, controls near the bottom move down 320 and right 240, horizontal strips grow
		/// 240 wider, and the background is fixed at 480x640. For example, a button at Top 209 ends
		/// at 529.
		/// </summary>
		private void ekranmodayarla()
		{
			base.AutoScaleDimensions=EKRANAUTOSCALEMODE;
			base.AutoScaleMode=AutoScaleMode.Dpi;
			if(EKRANMOD!=0)
			{
				button1.Top += 320;
				button1.Left += 240;
				button2.Top += 320;
				button2.Left += 240;
				button3.Top += 320;
				button3.Left += 240;
				chunvanlabel.Width += 240;
				pictureBox1.Left += 240;
				panel1.Width += 240; panel1.Height += 320;
				panel2.Width += 240; panel2.Height += 320;
				gprspanel.Width += 240;
				panel3.Width += 240;
				gprsbuton.Left += 240;
				gprslabel.Width += 240;
				gprspanel.Top += 320;
				faturabutonpanel.Top+=320;
				faturabutonpanel.Left+=240;

				siparisbutonpanel.Top+=320;
				siparisbutonpanel.Left+=240;

				tahsilatbutonpanel.Top+=320;
				tahsilatbutonpanel.Left+=240;

				button4.Top+=320;
				button4.Left+=240;

				button5.Top+=320;
				button5.Left+=240;

				button6.Top+=320;
				button6.Left+=240;

				label4.Width   += 240;
				bakiyelabel.Width += 240;

				arkaplan.Width=480; arkaplan.Height=640;
				arkaplan.Refresh();
			}
		}


		/// <summary>
		/// Closing the main form ends the whole application.
		/// </summary>
		private void Mainfrm_Closed(object sender, System.EventArgs e)
		{
			 System.Windows.Forms.Application.Exit();
		}


		/// <summary>
		/// Shows the wait cursor while the modal new-collection form runs, and reports success only
		/// when it returns "Kaydedildi".
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			System.Windows.Forms.Cursor.Show();
			tahsilatfrm a1=new tahsilatfrm();
			string sonuc;
			sonuc=a1.yenitahsilat();
			System.Windows.Forms.Cursor.Current=Cursors.Default;
			System.Windows.Forms.Cursor.Hide();
			if(sonuc=="Kaydedildi")lib.LTM_mesaj(lang.LANG("Tahsilat Kaydedildi"));
		}


		/// <summary>
		/// Hides every pop-up panel before opening the list form, then disposes that form once Ac
		/// returns.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			this.stokbutonpanel.Visible=false;
			this.faturabutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;
			this.tahsilatbutonpanel.Visible=false;

			tumlistefrm a1=new tumlistefrm();
			a1.Ac();
			a1.Dispose();
		}

		/// <summary>
		/// Opens an existing collection through eskitahsilat(1); "Kaydedildi" and "Silindi" each
		/// get their own message, and any other result is silent.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			System.Windows.Forms.Cursor.Show();
			string sonuc;
			tahsilatfrm a1=new tahsilatfrm();
			sonuc=a1.eskitahsilat(1);
			System.Windows.Forms.Cursor.Current=Cursors.Default;
			System.Windows.Forms.Cursor.Hide();
			if(sonuc=="Kaydedildi"){lib.LTM_mesaj(lang.LANG("Tahsilat Kaydedildi"));}
			if(sonuc=="Silindi"){lib.LTM_mesaj(lang.LANG("Tahsilat Silindi"));}
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// ADISYONMOD_FATURA 0 uses faturafrm and any other value uses faturaadisyonfrm; both are
		/// called with yenifatura(1). On "Kaydedildi" the user may print the invoice whose id is
		/// read from m.KaydedilenFaturaId after the form is disposed.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			System.Windows.Forms.Cursor.Show();
			string sonuc;
			if(this.ADISYONMOD_FATURA==0)
			{
				faturafrm a1=new faturafrm();
				sonuc=a1.yenifatura(1);
				a1.Dispose();
			}
			else
			{
				faturaadisyonfrm a1=new faturaadisyonfrm();
				sonuc=a1.yenifatura(1);
				a1.Dispose();
			}
			System.Windows.Forms.Cursor.Current=Cursors.Default;
			System.Windows.Forms.Cursor.Hide();

			if(sonuc=="Kaydedildi")
			{
				if(lib.LTM_onay(lang.LANG("Fatura Kaydedildi, Şimdi Yazdırılsın mı?"))==true)
				{
					faturayazdirfrm a2=new faturayazdirfrm();
					a2.faturayazdir(m.KaydedilenFaturaId);
					a2.Dispose();
				}
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			mesajfrm.mesaj("Sample User");
		}

		/// <summary>
		/// Toggles the invoice panel: a second click while it is open only closes it, via the early
		/// return.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			this.stokbutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;
			this.tahsilatbutonpanel.Visible=false;

			if(this.faturabutonpanel.Visible==true)
			{
				this.faturabutonpanel.Visible=false;
				return;
			}
			int modulsayisi=0;
			int ust=2;
			if(MODULSATISFATURA==true){modulsayisi+=1;}
			if(MODULSATISIRSALIYE==true){modulsayisi+=1;}
			if(MODULALISFATURA==true){modulsayisi+=1;}
			if(MODULALISIRSALIYE==true){modulsayisi+=1;}
			if(MODULSATISIADEFATURA==true){modulsayisi+=1;}
			if(MODULSATISIADEIRSALIYE==true){modulsayisi+=1;}
			if(MODULALISIADEFATURA==true){modulsayisi+=1;}
			if(MODULALISIADEIRSALIYE==true){modulsayisi+=1;}
			if(MODULPERAKENDESATIS==true){modulsayisi+=1;}
			// With more than one module the panel height is modules*20+2, so 3 modules give 62.
			// The height is then scaled and the panel is raised so its bottom edge meets button6's
			// top, measured as panel1.Top+button6.Top. With one module the height is left
			// unchanged.
			if(modulsayisi>1){this.faturabutonpanel.Height=modulsayisi*20+2;ScaleObject(faturabutonpanel,false,false,false,true);faturabutonpanel.Top=this.panel1.Top+this.button6.Top-this.faturabutonpanel.Height;}
			// ust starts at 2 and grows by 20 for each visible button, so with only sales invoice
			// and retail enabled, faturabuton1 sits at 2 and faturabuton9 at 22, each before
			// scaling.
			if(MODULSATISFATURA==true)
			{
				this.faturabuton1.Visible=true;
				this.faturabuton1.Top=ust;
				ScaleObject(faturabuton1,false,false,true,false);
				ust+=20;
			}
			else
			{
				this.faturabuton1.Visible=false;
			}

			if(MODULSATISIRSALIYE==true)
			{
				this.faturabuton2.Visible=true;
				this.faturabuton2.Top=ust;
				ScaleObject(faturabuton2,false,false,true,false);
				ust+=20;
			}
			else
			{
				this.faturabuton2.Visible=false;
			}

			if(MODULALISFATURA==true)
			{
				this.faturabuton3.Visible=true;
				this.faturabuton3.Top=ust;
				ScaleObject(faturabuton3,false,false,true,false);
				ust+=20;
			}
			else
			{
				this.faturabuton3.Visible=false;
			}

			if(MODULALISIRSALIYE==true)
			{
				this.faturabuton4.Visible=true;
				this.faturabuton4.Top=ust;
				ScaleObject(faturabuton4,false,false,true,false);
				ust+=20;
			}
			else
			{
				this.faturabuton4.Visible=false;
			}

			if(MODULSATISIADEFATURA==true)
			{
				this.faturabuton5.Visible=true;
				this.faturabuton5.Top=ust;
				ScaleObject(faturabuton5,false,false,true,false);
				ust+=20;
			}
			else
			{
				this.faturabuton5.Visible=false;
			}
					

			if(MODULSATISIADEIRSALIYE==true)
			{
				this.faturabuton6.Visible=true;
				this.faturabuton6.Top=ust;
				ScaleObject(faturabuton6,false,false,true,false);
				ust+=20;
			}
			else
			{
				this.faturabuton6.Visible=false;
			}
					

			if(MODULALISIADEFATURA==true)
			{
				this.faturabuton7.Visible=true;
				this.faturabuton7.Top=ust;
				ScaleObject(faturabuton7,false,false,true,false);
				ust+=20;
			}
			else
			{
				this.faturabuton7.Visible=false;
			}
					

			if(MODULALISIADEIRSALIYE==true)
			{
				this.faturabuton8.Visible=true;
				this.faturabuton8.Top=ust;
				ScaleObject(faturabuton8,false,false,true,false);
				ust+=20;
			}
			else
			{
				this.faturabuton8.Visible=false;
			}

			if(MODULPERAKENDESATIS==true)
			{
				this.faturabuton9.Visible=true;
				this.faturabuton9.Top=ust;
				ScaleObject(faturabuton9,false,false,true,false);
				ust+=20;
			}
			else
			{
				this.faturabuton9.Visible=false;
			}
			if(modulsayisi>0){this.faturabutonpanel.Visible=true;}
			// With exactly one module the panel is shown and that module opens at once. The first
			// four modules use codes 1–4 and the last five use 7–11; codes 5 and 6 belong to the
			// order panel.
			if(modulsayisi==1)
			{
				if(MODULSATISFATURA==true){faturabutonclick(1);}
				if(MODULSATISIRSALIYE==true){faturabutonclick(2);}
				if(MODULALISFATURA==true){faturabutonclick(3);}
				if(MODULALISIRSALIYE==true){faturabutonclick(4);}
				if(MODULSATISIADEFATURA==true){faturabutonclick(7);}
				if(MODULSATISIADEIRSALIYE==true){faturabutonclick(8);}
				if(MODULALISIADEFATURA==true){faturabutonclick(9);}
				if(MODULALISIADEIRSALIYE==true){faturabutonclick(10);}
				if(MODULPERAKENDESATIS==true){faturabutonclick(11);}
			}
		}


		private void menuItem6_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// When CEKSENETTAHSILATAYAR is above zero the collection panel toggles so a type can be
		/// chosen; otherwise the panel stays hidden and a new collection opens directly.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			this.stokbutonpanel.Visible=false;
			this.faturabutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;

			if(CEKSENETTAHSILATAYAR>0)
			{
				if(this.tahsilatbutonpanel.Visible==true)
				{
					this.tahsilatbutonpanel.Visible=false;
				}
				else
				{
					this.tahsilatbutonpanel.Visible=true;
				}
			}
			else
			{
				tahsilatbutonpanel.Visible=false;
				ac_yenitahsilat();
			}
		}

		/// <summary>
		/// Refuses to start outside the allowed working hours; the Turkish message also shows the
		/// CALISMASAATIBASI–CALISMASAATISONU range. button5 is disabled while the collection form
		/// runs and is enabled again on every exit after that point.
		/// </summary>
		public void ac_yenitahsilat()
		{
			if(calismasaatikontrol()==false)
			{
				if(lang.CURRENTLANG=="TUR"){lib.LTM_mesaj("İzin Verilen İşlem Saatlerinde Değilsiniz. Çalışma Saatleri:"+CALISMASAATIBASI+"-"+CALISMASAATISONU);}
				else {lib.LTM_mesaj(lang.LANG("İzin Verilen İşlem Saatlerinde Değilsiniz"));}
				return;
			}
			this.tahsilatbutonpanel.Visible=false;
			this.button5.Enabled=false;
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			System.Windows.Forms.Cursor.Show();
			tahsilatfrm a1=new tahsilatfrm();
			string sonuc;
			sonuc=a1.yenitahsilat();
			System.Windows.Forms.Cursor.Current=Cursors.Default;
			System.Windows.Forms.Cursor.Hide();
			int secim=-1;
			if(sonuc=="Kaydedildi")
			{
				if(lib.LTM_onay(lang.LANG("Tahsilat Kaydedildi, Şimdi Tahsilat Makbuzu Yazdırılsın mı?"))==true)
				{
					bool ikitahsilat=false;
					// With COKLUTAHSILATMAKBUZU 0 the code checks whether the current account chid
					// has more than one collection; any other setting always prints a single
					// receipt.
					if(COKLUTAHSILATMAKBUZU==0){ikitahsilat=ikitahsilatvarmi(chid);}
					else {ikitahsilat=false;}
					if(ikitahsilat==true)
					{
						// The chooser returns -1 to cancel without printing, 0 for a receipt of
						// just this collection and 1 for the combined receipt; any other value
						// prints nothing.
						secim=tahsilattopluyazdirfrm.ac();
						if(secim==-1)
						{
							this.button5.Enabled=true;
							return;
						}
						if(secim==0)
						{
							faturayazdirfrm a2=new faturayazdirfrm();
							a2.tektahsilatmakbuzyazdir(a1.tahsilatid);
							a2.Dispose();
						}
						if(secim==1)
						{
							faturayazdirfrm a2=new faturayazdirfrm();
							a2.tahsilatmakbuzyazdir();
							a2.Dispose();
						}
					}
					else
					{
						faturayazdirfrm a2=new faturayazdirfrm();
						a2.tektahsilatmakbuzyazdir(a1.tahsilatid);
						a2.Dispose();
					}
				}
			}
			this.button5.Enabled=true;
		}

		/// <summary>
		/// Shows the price returned by fiyat_getir(1) in a message box.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(fiyat_getir(1).ToString());
		}

		private void button7_Click_1(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Opens chislemfrm modally and disposes it when ac returns.
		/// </summary>
		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			chislemfrm a=new chislemfrm();
			a.ac();
			a.Dispose();

		}

		private void menuItem4_Click_1(object sender, System.EventArgs e)
		{
		}

		private void button2_Click_1(object sender, System.EventArgs e)
		{
		}

	
		/// <summary>
		/// Works like the invoice toggle, but for the two order modules. The height is modules*24
		/// and the top is 209 minus that height, so two modules give 48 and 161 before scaling.
		/// Buttons are spaced 22 apart from 2, and a single module opens at once with code 5 for
		/// sales or 6 for purchase orders.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			this.stokbutonpanel.Visible=false;
			this.faturabutonpanel.Visible=false;
			this.tahsilatbutonpanel.Visible=false;

			if(this.siparisbutonpanel.Visible==true)
			{
				this.siparisbutonpanel.Visible=false;
				return;
			}
			int modulsayisi=0;
			int ust=2;
			if(MODULSATISSIPARIS==true){modulsayisi+=1;}
			if(MODULALISSIPARIS==true){modulsayisi+=1;}
			if(modulsayisi>0)
			{
				this.siparisbutonpanel.Height=modulsayisi*24;
				siparisbutonpanel.Top=209-siparisbutonpanel.Height;
				ScaleObject(siparisbutonpanel  ,false,false,true,true);
			}
			if(MODULSATISSIPARIS==true)
			{
				this.siparisbuton1.Visible=true;
				this.siparisbuton1.Top=ust;
				ScaleObject(siparisbuton1,false,false,true,false);
				ust+=22;
			}
			else
			{
				this.siparisbuton1.Visible=false;
			}

			if(MODULALISSIPARIS==true)
			{
				this.siparisbuton2.Visible=true;
				this.siparisbuton2.Top=ust;
				ScaleObject(siparisbuton2,false,false,true,false);
				ust+=22;
			}
			else
			{
				this.siparisbuton2.Visible=false;
			}
			if(modulsayisi>0){this.siparisbutonpanel.Visible=true;}
			if(modulsayisi==1)
			{
				if(MODULSATISSIPARIS==true){faturabutonclick(5);}
				if(MODULALISSIPARIS==true){faturabutonclick(6);}
			}

		}

		private void button2_Click_2(object sender, EventArgs e)
		{
		}

		private void menuItem8_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Clears veritransfermesajfrm.threadcalis, closes all pop-up panels and shows the waiting
		/// screen through beklemeekranayar(1).
		/// </summary>
		private void button2_Click_4(object sender, EventArgs e)
		{
			veritransfermesajfrm.threadcalis=false;
			this.stokbutonpanel.Visible=false;
			this.faturabutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;
			this.tahsilatbutonpanel.Visible=false;

			beklemeekranayar(1);
		}

		/// <summary>
		/// Opens the account statement for m.chid after closing the pop-up panels.
		/// </summary>
		private void button7_Click_2(object sender, EventArgs e)
		{
			this.stokbutonpanel.Visible=false;
			this.faturabutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;
			this.tahsilatbutonpanel.Visible=false;

			chekstrefrm a=new chekstrefrm();
			a.ekstre(m.chid);
			a.Dispose();
		}

		/// <summary>
		/// Declining the confirmation returns before the paper prompt, so nothing is printed.
		/// </summary>
		private void button8_Click(object sender, EventArgs e)
		{
			this.stokbutonpanel.Visible=false;
			this.faturabutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;
			this.tahsilatbutonpanel.Visible=false;

			if(lib.LTM_onay(lang.LANG("Gün sonu raporu yazdırılsın mı?"))==false)return;
			lib.LTM_mesaj(lang.LANG("Kağıdı yazıcıya yerleştirin ve Tamam'a basın"));
			faturayazdirfrm a=new faturayazdirfrm();
			a.gunlukyazdir();
			a.Dispose();
		}

		/// <summary>
		/// The about form opens maximized only when PPC is set.
		/// </summary>
		private void button9_Click(object sender, EventArgs e)
		{
			this.stokbutonpanel.Visible=false;
			this.faturabutonpanel.Visible=false;
			this.siparisbutonpanel.Visible=false;
			this.tahsilatbutonpanel.Visible=false;

			hakkindafrm a=new hakkindafrm();
			if(PPC==true){a.WindowState=FormWindowState.Maximized;}
			a.ac();
			a.Dispose();
		}



		private void button2_Click_3(object sender, System.EventArgs e)
		{

		}
    }
}
