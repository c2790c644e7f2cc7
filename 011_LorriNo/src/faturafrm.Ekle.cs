/*
 * Adds lines to the document on this form through two paths: a campaign that turns a discount
 * amount into extra free units, and a manual pick of a stock item followed by quantity and package
 * dialogs. Both paths read the stock row, choose a price and a VAT rate from the same settings on
 * Mainfrm.m, work out discounts, and pass the result to kalemikaydet. Gridi_Ac binds the line
 * table to the grid and recomputes totals. The last method sets a line's first discount from
 * price-list segments or a typed rate capped by the price-list limit.
 */
using System;
using SelroTia;
namespace LorriNo
{
	public partial class faturafrm : System.Windows.Forms.Form
	{
		private void kampanya4ilemalfazlasiuygula(int kampanyaid,string kampanyaisim,double malfazlasitutar,int kampanyaiskontouygulamasekli,int kstokid,double iskonto1oran,double iskonto2oran,double iskonto3oran)
		{
			//kalan tutardan fazla alınabilecek ürün adedinin bulunup eklenmesi


			if(
				iskonto1oran==-1 && 
				iskonto2oran==-1 && 
				iskonto3oran==-1									
				)
			{
				// When all three campaign rates are -1 there is no discount to turn into extra
				// units, so nothing is added.
				return;
			}

			CYREVAN.lib.LTM_kodsifirla();
			CYREVAN.lib.LTM_kodekle("SELECT st.ID as STOKID,st.STOKISIM,st.BIRIM,st.KDVYUZDE,st.KDVYUZDE2,st.KDVYUZDE3,st.KISAISIM,");
			CYREVAN.lib.LTM_kodekle("st.FIYAT1 as STFIYAT1,st.FIYAT2 as STFIYAT2,st.FIYAT3 as STFIYAT3,st.FIYAT4 as STFIYAT4,st.FIYAT5 as STFIYAT5,");						
			CYREVAN.lib.LTM_kodekle("st.FIYATALIS as STFIYATALIS,");				
			CYREVAN.lib.LTM_kodekle("st.ISKONTO1 as STISKONTO1,st.ISKONTO2 as STISKONTO2,st.ISKONTO3 as STISKONTO3,");
			CYREVAN.lib.LTM_kodekle("st.MIKTAR as STMIKTAR,st.KOLIKASA as STKOLIKASA");			
			CYREVAN.lib.LTM_kodekle("from stoktanim st");
			CYREVAN.lib.LTM_kodekle("where st.ID=" + kstokid.ToString());			
			System.Data.DataTable s=CYREVAN.lib.LTM_sqlsorgugetir();

			// The amount the campaign takes off is worked out in one of two ways, chosen by
			// kampanyaiskontouygulamasekli; a rate of -1 skips that step.
			double iskontotutar=malfazlasitutar;
			double iskontosizvar=iskontotutar;
			// Below 5 the rates are chained, each applied to what the previous one left: for 100
			// with 10 and 10, 100*0.9*0.9=81 remains, so the discount is 19.
			if(kampanyaiskontouygulamasekli<5)
			{
				if(iskonto1oran>=0)
				{
					iskontosizvar=iskontosizvar*(1-(0.01*iskonto1oran));
				}

				if(iskonto2oran>=0)
				{
					iskontosizvar=iskontosizvar*(1-(0.01*iskonto2oran));
				}

				if(iskonto3oran>=0)
				{
					iskontosizvar=iskontosizvar*(1-(0.01*iskonto3oran));
				}

				iskontotutar=malfazlasitutar-iskontosizvar;
			}
			else
			{
				// From 5 up the rates are each taken of the full amount and added: for 100 with 10
				// and 10 the discount is 10+10=20.
				double topiskonto=0;
				if(iskonto1oran>=0)
				{
					topiskonto=topiskonto+(iskontotutar*(0.01*iskonto1oran));
				}

				if(iskonto2oran>=0)
				{
					topiskonto=topiskonto+(iskontotutar*(0.01*iskonto2oran));
				}

				if(iskonto3oran>=0)
				{
					topiskonto=topiskonto+(iskontotutar*(0.01*iskonto3oran));
				}

				iskontotutar=topiskonto;
			}

			
			int stokid=kstokid;			
			double isflfiyat=Mainfrm.m.fiyat_getir(stokid);

			// Document types 3, 4, 9 and 10 use the purchase price; the others use the price-list
			// price when one was found (not -1), otherwise the price column picked by fiyatkriter,
			// where 5 means a zero price.
			if(evraktipi==3 || evraktipi==4 ||
				evraktipi==9 || evraktipi==10 )
			{
				isflfiyat=CYREVAN.lib.LTMFieldF(s,0,"STFIYATALIS");
			}
			else
			{				
				if(Mainfrm.m.fiyatliste_alinanfiyat==-1)
				{

					if(Mainfrm.m.fiyatkriter==0)
						isflfiyat=CYREVAN.lib.LTMFieldF(s,0,"STFIYAT1");
					if(Mainfrm.m.fiyatkriter==1)
						isflfiyat=CYREVAN.lib.LTMFieldF(s,0,"STFIYAT2");
					if(Mainfrm.m.fiyatkriter==2)
						isflfiyat=CYREVAN.lib.LTMFieldF(s,0,"STFIYAT3");
					if(Mainfrm.m.fiyatkriter==3)
						isflfiyat=CYREVAN.lib.LTMFieldF(s,0,"STFIYAT4");
					if(Mainfrm.m.fiyatkriter==4)
						isflfiyat=CYREVAN.lib.LTMFieldF(s,0,"STFIYAT5");
					if(Mainfrm.m.fiyatkriter==5)
						isflfiyat=0;
					if(Mainfrm.m.fiyatkriter==6)
						isflfiyat=CYREVAN.lib.LTMFieldF(s,0,"STFIYATALIS");
				}
				else
				{
					isflfiyat=Mainfrm.m.fiyatliste_alinanfiyat;
				}
			}

			// A zero price would divide by zero below, and yields no extra units, so the campaign
			// stops here.
			if(isflfiyat==0)
			{
				return;
			}

			// Only whole units fit in the discount amount: 19 at a price of 4 gives Floor(4.75)=4
			// units.
			double malfazlasiadet=System.Math.Floor(iskontotutar/isflfiyat);
			double malfazlasiadetyuvarla=Mainfrm.bizimround(malfazlasiadet,2);

			// Ways 1, 3 and 5 give the extra units at a zero price; the quantity was already
			// worked out with the real price above.
			switch(kampanyaiskontouygulamasekli)
			{
				case 1:
				case 3:
				case 5:
					isflfiyat=0;
					break;
			}


			double isflkalemtutari=malfazlasiadetyuvarla*isflfiyat;

			double stmiktar=CYREVAN.lib.LTMFieldF(s,0,"STMIKTAR");
			double stkolikasa=CYREVAN.lib.LTMFieldF(s,0,"STKOLIKASA");

			double iskontooran1=CYREVAN.lib.LTMFieldF(s,0,"STISKONTO1");
			double iskontooran2=CYREVAN.lib.LTMFieldF(s,0,"STISKONTO2");
			double iskontooran3=CYREVAN.lib.LTMFieldF(s,0,"STISKONTO3");

			// Ways 2, 4 and 6 keep the price and instead set every stock discount that is not -1
			// to 100, so the line is fully discounted.
			switch(kampanyaiskontouygulamasekli)
			{
				case 2:
				case 4:
				case 6:
				{
					if(iskontooran1>=0)
						iskontooran1=100;
					if(iskontooran2>=0)
						iskontooran2=100;
					if(iskontooran3>=0)
						iskontooran3=100;				
					break;
				}
				default:
				{
					// Otherwise, if the stock row has any discount of 0 or more, each -1 slot is
					// filled from the item discounts loaded by iskonto_getir, and from the
					// price-list discount when the item discount is still -1 and the price-list
					// one is not.
					if(iskontooran1>=0 ||
						iskontooran2>=0 ||
						iskontooran3>=0)
					{
						Mainfrm.m.iskonto_getir(stokid);


						if(iskontooran1==-1)
						{
							iskontooran1=Mainfrm.m.alinankalemiskonto1;
							if(iskontooran1==-1)
							{
								if(Mainfrm.m.fiyatliste_alinaniskonto1==-1)
									iskontooran1=Mainfrm.m.alinankalemiskonto1;
								else
									iskontooran1=Mainfrm.m.fiyatliste_alinaniskonto1;
							}
						}

                        
						if(iskontooran2==-1)						
						{
							iskontooran2=Mainfrm.m.alinankalemiskonto2;
							if(iskontooran2==-1)
							{
								if(Mainfrm.m.fiyatliste_alinaniskonto2==-1)
									iskontooran2=Mainfrm.m.alinankalemiskonto2;
								else
									iskontooran2=Mainfrm.m.fiyatliste_alinaniskonto2;
							}
						}

						if(iskontooran3==-1)						
						{
							iskontooran3=Mainfrm.m.alinankalemiskonto3;
							if(iskontooran3==-1)
							{
								if(Mainfrm.m.fiyatliste_alinaniskonto3==-1)
									iskontooran3=Mainfrm.m.alinankalemiskonto3;
								else
									iskontooran3=Mainfrm.m.fiyatliste_alinaniskonto3;
							}
						}

					}				
					break;
				}
			}



			// The user must confirm the number of extra units and the unit; declining adds
			// nothing.
			string sor="Evrağınızda "+kampanyaisim+" dahilinde "+
				CYREVAN.lib.LTMFieldA(s,0,"STOKISIM")+" ürününden "+malfazlasiadetyuvarla.ToString()+
				" "+CYREVAN.lib.LTMFieldA(s,0,"BIRIM")+" mal fazlası uygulansın mı?";
			if(FENLATIA.lib.LTM_onay(sor)==false)
			{
				return;
			}


			string urunkisaisim;

			// The short name is used only when the setting is 1 and the stock row has a non-empty
			// short name.
			if(Mainfrm.URUNKISAISIMAYAR_DUZENLEME==1)
			{
				if(CYREVAN.lib.LTMFieldA(s,0,"KISAISIM")!="")
				{
					urunkisaisim=CYREVAN.lib.LTMFieldA(s,0,"KISAISIM");
				}
				else
				{
					urunkisaisim=CYREVAN.lib.LTMFieldA(s,0,"STOKISIM");
				}
			}
			else
			{
				urunkisaisim=CYREVAN.lib.LTMFieldA(s,0,"STOKISIM");
			}



			// kdvkriter picks the VAT column: 1 and 2 choose the second and third rate, 3 means no
			// VAT, anything else keeps the first.
			int isflepkdv=CYREVAN.lib.LTMFieldN(s,0,"KDVYUZDE");
			
			if(Mainfrm.m.kdvkriter==1)
				isflepkdv=CYREVAN.lib.LTMFieldN(s,0,"KDVYUZDE2");

			if(Mainfrm.m.kdvkriter==2)
				isflepkdv=CYREVAN.lib.LTMFieldN(s,0,"KDVYUZDE3");

			if(Mainfrm.m.kdvkriter==3)
				isflepkdv=0;

			// The line is saved with the flag set to true, a unit multiplier of 1, no package
			// count and the rounded quantity times price as its total.
			kalemikaydet(kstokid,urunkisaisim,CYREVAN.lib.LTMFieldA(s,0,"BIRIM"),
				malfazlasiadetyuvarla,isflfiyat,Mainfrm.bizimround((malfazlasiadetyuvarla*isflfiyat),2),isflepkdv,
				iskontooran1,iskontooran2,iskontooran3,0,
				"",
				stmiktar,stkolikasa,
				true,1,CYREVAN.lib.LTMFieldA(s,0,"BIRIM"), 0, "", "","","");
		}







		private void Gridi_Ac()
		{
			dt=Mainfrm.m.faturagecici;
			// A read-only DataGrid on Mono stops taking a tapped cell once a line is added to an
			// empty table it is bound to, so an empty document leaves the grid unbound.
			if(dt.Rows.Count>0) dataGrid1.DataSource=dt; else dataGrid1.DataSource=null;
			dataGrid1.RowHeadersVisible=false;			
			toplamlabel.Text=string.Format("{0:0.00}",toplamhesapla());
			miktartoplamhesaplayaz();
			// After a save, the grid cursor moves back to the line whose ID matches kaydedilenid;
			// if no row matches, the cursor is left where it is.
			if(kaydedilenid!=0)
			{
				for(int i=0;i<dt.Rows.Count ;i++)
				{
					if(System.Convert.ToInt32(dt.Rows[i]["ID"])==kaydedilenid)
					{
						dataGrid1.CurrentRowIndex=i;
						break;
					}
				}
			}
			// The barcode box is cleared and focused so the next scan goes straight into it.
			btext.Text="";
			btext.Focus();

		}


		/// <summary>
		/// Sets bulunanmiktar and bulunanmiktarambalaj to the stock and package balance of one
		/// item, taken from the rows already loaded in stoksecfrm.dt.
		/// </summary>
		private void stokunbakiyesinigetir(int stokid)
		{
			bulunanmiktar=0;
			bulunanmiktarambalaj=0;
			// In barcode preload mode the loaded table is not searched, and 99999 is used for both
			// balances.
			if(Mainfrm.BARKODONYUKLEMEMOD!=0)
			{
				bulunanmiktar=99999;
				bulunanmiktarambalaj=99999;
				return;
			}
			// Scans rows in order and stops at the first ID match; an item that is not found keeps
			// both balances at 0.
			for(int i=0;i<stoksecfrm.dt.Rows.Count ;i++)
			{
				if(System.Convert.ToInt32(stoksecfrm.dt.Rows[i]["ID"])==stokid)
				{
                    bulunanmiktar=System.Convert.ToDouble(stoksecfrm.dt.Rows[i]["MIKTAR"]);
					bulunanmiktarambalaj=System.Convert.ToDouble(stoksecfrm.dt.Rows[i]["KOLIKASA"]);
					return;
				}
			}
		}


		/// <summary>
		/// Adds a line by manual item selection: pick an item, enter a quantity and, for packaged
		/// items, a package count, then price and discount it and save it.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			// Outside document types 5 and 6, a nonzero quantity-change restriction requires
			// permission 31 before anything is picked.
			if(evraktipi!=5 && evraktipi!=6)
			{
				if(Mainfrm.MIKTARDEGISTIRMEKISITLAMASI>0)
				{

					if(Mainfrm.m.yetkikontrol(31)==false)
					{
						return;
					}

				}
			}

			
			if(Mainfrm.BARKODONYUKLEMEMOD!=0)
			{
				FENLATIA.lib.LTM_mesaj("Ürün Seçme Kapalı (Barkod Ön Yükleme Modu Kullanılmıyor)");
				return;
			}

			btext.Text="";
			btext.Focus();
			// The button stays disabled while the dialogs are open; each exit path below turns it
			// back on.
			button4.Enabled=false;
			System.Data.DataRow r=Mainfrm.main_stoksecfrm.sec();
			if(r==null)
			{
				button4.Enabled=true;
				btext.Text="";
				btext.Focus();
				return;

			}
			
			// The picker's row gives only the ID, so the full stock row is read again for units,
			// prices, VAT and discounts.
			System.Data.DataTable s1=CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + 
				CYREVAN.lib.LTMFieldN(r,"ID").ToString());
			System.Data.DataRow s=s1.Rows[0];
			s1.Dispose();


			// The item's unit setup is stored on Mainfrm.m with the selected unit reset to 0,
			// before the quantity dialog runs.
			Mainfrm.m.br_temelbirim=CYREVAN.lib.LTMFieldA(s,"BIRIM");
			Mainfrm.m.br_birim2var=CYREVAN.lib.LTMFieldB(s,"BIRIM2KULLANILIYOR");
			Mainfrm.m.br_birim2=CYREVAN.lib.LTMFieldA(s,"BIRIM2");
			Mainfrm.m.br_birim2carpan=CYREVAN.lib.LTMFieldF(s,"BIRIM2CARPAN");
			Mainfrm.m.br_birim2bolen=CYREVAN.lib.LTMFieldF(s,"BIRIM2BOLEN");

			Mainfrm.m.br_birim3var=CYREVAN.lib.LTMFieldB(s,"BIRIM3KULLANILIYOR");
			Mainfrm.m.br_birim3=CYREVAN.lib.LTMFieldA(s,"BIRIM3");
			Mainfrm.m.br_birim3carpan=CYREVAN.lib.LTMFieldF(s,"BIRIM3CARPAN");
			Mainfrm.m.br_birim3bolen=CYREVAN.lib.LTMFieldF(s,"BIRIM3BOLEN");

			Mainfrm.m.br_birim4var=CYREVAN.lib.LTMFieldB(s,"BIRIM4KULLANILIYOR");
			Mainfrm.m.br_birim4=CYREVAN.lib.LTMFieldA(s,"BIRIM4");
			Mainfrm.m.br_birim4carpan=CYREVAN.lib.LTMFieldF(s,"BIRIM4CARPAN");
			Mainfrm.m.br_birim4bolen=CYREVAN.lib.LTMFieldF(s,"BIRIM4BOLEN");

			Mainfrm.m.br_secilibirim=0;


			Mainfrm.m.bramb_1=CYREVAN.lib.LTMFieldA(s,"AMBALAJBIRIM1");
			Mainfrm.m.bramb_2=CYREVAN.lib.LTMFieldA(s,"AMBALAJBIRIM2");

			// A package is selected only when the item is marked as packaged and at least one
			// package unit name is non-empty.
			if(CYREVAN.lib.LTMFieldB(s,"AMBALAJ")==true)
			{				
				Mainfrm.m.bramb_secili=1;				
			}
			else
			{				
				Mainfrm.m.bramb_secili=0;				
			}

			if(Mainfrm.m.bramb_1=="" && Mainfrm.m.bramb_2=="")
				Mainfrm.m.bramb_secili=0;

			// The unit multiplier and divisor are cleared and the balances loaded so the quantity
			// dialog starts from this item's figures.
			Mainfrm.m.br_carpan=0;
			Mainfrm.m.br_bolen=0;
			stokunbakiyesinigetir(System.Convert.ToInt32(r["ID"]));

			Mainfrm.main_miktarsecfrm.birimdegistirmemod=true;
			double miktar=Mainfrm.main_miktarsecfrm.sec("Miktar",s["STOKISIM"].ToString(),s["BIRIM"].ToString(),0,0,bulunanmiktar);
			// -1 from the dialog means cancel; the button is turned back on and nothing is saved.
			if(miktar==-1)
			{
				button4.Enabled=true;
				btext.Text="";
				btext.Focus();
				return;
			}

			int kolikasa;
			// Packaged items ask a second time for a package count, rounded to a whole number; -1
			// cancels again.
			if(System.Convert.ToBoolean(s["AMBALAJ"]))
			{
				kolikasa=System.Convert.ToInt32(
					Mainfrm.bizimround(Mainfrm.main_miktarsecfrm.sec("KoliKasa",s["STOKISIM"].ToString(),Mainfrm.m.bramb_1,0,0,
					bulunanmiktarambalaj)
					,0));

				if(kolikasa==-1)
				{
					button4.Enabled=true;
					btext.Text="";
					btext.Focus();
					return;
				}
			}
			else
			{
				kolikasa=0;
			}


			int islstokid=System.Convert.ToInt32(s["ID"]);
			string islstokisim=r["STOKISIM"].ToString();
			string islstokbirim=s["BIRIM"].ToString();
			double islstokmiktar=miktar;
			double islstokmiktar2=kolikasa;
			double islstokfiyat=Mainfrm.m.fiyat_getir(islstokid);
		
		

			// Price choice follows the same rules as the campaign path but reads the columns of
			// the full stock row.
			if(evraktipi==3 || evraktipi==4 ||
				evraktipi==9 || evraktipi==10 )
			{
				islstokfiyat=System.Convert.ToDouble(s["FIYATALIS"]);
			}
			else
			{
				if(Mainfrm.m.fiyatliste_alinanfiyat==-1)
				{

					if(Mainfrm.m.fiyatkriter==0)
						islstokfiyat=System.Convert.ToDouble(s["FIYAT1"]);
					if(Mainfrm.m.fiyatkriter==1)
						islstokfiyat=System.Convert.ToDouble(s["FIYAT2"]);
					if(Mainfrm.m.fiyatkriter==2)
						islstokfiyat=System.Convert.ToDouble(s["FIYAT3"]);
					if(Mainfrm.m.fiyatkriter==3)
						islstokfiyat=System.Convert.ToDouble(s["FIYAT4"]);
					if(Mainfrm.m.fiyatkriter==4)
						islstokfiyat=System.Convert.ToDouble(s["FIYAT5"]);
					if(Mainfrm.m.fiyatkriter==5)
						islstokfiyat=0;
					if(Mainfrm.m.fiyatkriter==6)
						islstokfiyat=System.Convert.ToDouble(s["FIYATALIS"]);
				}
				else
				{
					islstokfiyat=Mainfrm.m.fiyatliste_alinanfiyat;
				}
			}

			int islstokkdvyuzde=CYREVAN.lib.LTMFieldN(s,"KDVYUZDE");

			if(Mainfrm.m.kdvkriter==1)
				islstokkdvyuzde=CYREVAN.lib.LTMFieldN(s,"KDVYUZDE2");

			if(Mainfrm.m.kdvkriter==2)
				islstokkdvyuzde=CYREVAN.lib.LTMFieldN(s,"KDVYUZDE3");

			if(Mainfrm.m.kdvkriter==3)
				islstokkdvyuzde=0;

				// iskonto_getir2 starts from the stock row's three discounts; each one is then
				// replaced by the price-list discount when that is not -1.
				Mainfrm.m.iskonto_getir2(
					CYREVAN.lib.LTMFieldF(s,"ISKONTO1"),
					CYREVAN.lib.LTMFieldF(s,"ISKONTO2"),
					CYREVAN.lib.LTMFieldF(s,"ISKONTO3"));

				double islistokmiktar=System.Convert.ToDouble(s["MIKTAR"]);
				double islistokkolikasa=System.Convert.ToDouble(s["KOLIKASA"]);

				double islstokiskonto1=Mainfrm.m.alinankalemiskonto1;
				double islstokiskonto2=Mainfrm.m.alinankalemiskonto2;
				double islstokiskonto3=Mainfrm.m.alinankalemiskonto3;

				if(Mainfrm.m.fiyatliste_alinaniskonto1==-1)
					islstokiskonto1=Mainfrm.m.alinankalemiskonto1;
				else
					islstokiskonto1=Mainfrm.m.fiyatliste_alinaniskonto1;

				if(Mainfrm.m.fiyatliste_alinaniskonto2==-1)
					islstokiskonto2=Mainfrm.m.alinankalemiskonto2;
				else
					islstokiskonto2=Mainfrm.m.fiyatliste_alinaniskonto2;

				if(Mainfrm.m.fiyatliste_alinaniskonto3==-1)
					islstokiskonto3=Mainfrm.m.alinankalemiskonto3;
				else
					islstokiskonto3=Mainfrm.m.fiyatliste_alinaniskonto3;

			// With method 1 the discounts are built into the unit price, and each discount the
			// flags mark is zeroed so the line does not apply it again.
			if(Mainfrm.ISKONTOFIYATYANSITMA_YONTEM==1)
			{
				islstokfiyat=faturayazdirfrm.fiyatiskontoyansit(islstokfiyat,
					0,0,islstokiskonto1,islstokiskonto2,islstokiskonto3,
					islstokmiktar);

				if(Mainfrm.ISKONTOFIYATYANSITMA3==true)
					islstokiskonto1=0;

				if(Mainfrm.ISKONTOFIYATYANSITMA4==true)
					islstokiskonto2=0;

				if(Mainfrm.ISKONTOFIYATYANSITMA5==true)
					islstokiskonto3=0;
			}
			//FIYAT LIMIT AYARLAMASI----
			if(Mainfrm.MINFIYATAYAR==2 || Mainfrm.MINFIYATAYAR==3)
			{
				if(Mainfrm.FIYATLIMITONTANIMLIFIYATLAR==1)
				{
					double minfiyat=0;
					minfiyat=CYREVAN.lib.LTMFieldF(s,"FSMINFIYAT");
					if(islstokfiyat<minfiyat)
					{
						islstokfiyat=minfiyat;
					}
				}
			}

			double totaltutar=islstokmiktar*islstokfiyat;

			// The displayed unit name and multiplier are read after the quantity dialog, together
			// with the selected unit.
			double brcarpan=1;
			brcarpan=Mainfrm.m.br_gorunenbirimcarpan;
			string brisim=Mainfrm.m.br_gorunenbirim;

			string brkambalaj1="";

			// br_secilibirim was set to 0 before the quantity dialog, so 1 or 2 here comes after
			// that reset and picks the first or second package unit name.
			if(Mainfrm.m.br_secilibirim==1)
					brkambalaj1=Mainfrm.m.bramb_1;

			if(Mainfrm.m.br_secilibirim==2)
				brkambalaj1=Mainfrm.m.bramb_2;



			// Unlike the campaign path, the flag is false and the package count, package unit and
			// stock balances are passed on.
			kalemikaydet(islstokid,islstokisim,islstokbirim,
				islstokmiktar,islstokfiyat,totaltutar,islstokkdvyuzde,
				islstokiskonto1,islstokiskonto2,islstokiskonto3,kolikasa,brkambalaj1,
				islistokmiktar,islistokkolikasa,
				false,
				brcarpan,brisim,0,"","","","");

			button4.Enabled=true;








		}

		/// <summary>
		/// Returns true as soon as any line has a TUTAR of exactly 0; an empty document returns
		/// false.
		/// </summary>
		private bool sifirfiyatliurunvarmi()
		{
			bool v=false;
			if(dt.Rows.Count==0)
				return false;

			for(int i=0;i<dt.Rows.Count;i++)
			{
				if(System.Convert.ToDouble(dt.Rows[i]["TUTAR"])==0)
				{
					v=true;
					break;
				}						
			}
			return v;
		}



		/// <summary>
		/// Lets the user set the first discount of the current grid line, either from a price-list
		/// segment or by typing a rate no higher than the price-list limit.
		/// </summary>
		private void lzt_tuccarplasiyer_fiyatiskontoayarla()
		{
			int fptp=Mainfrm.m.fiyatlisteid;
			int stokid=System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["STOKID"]);
			int kalemsirano=System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["ID"]);			
			double eskiiskonto1=System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO1"]);
			double eskiiskonto2=System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO2"]);
			double eskiiskonto3=System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO3"]);
			
		
			
			double birimfiyat=System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);


			// The current price list's non-negative first discount for this item is the upper
			// limit; if no row is found, the caught exception leaves the limit at 0.
			string sqlekle="SELECT ISKONTO1 from fiyatliste where STOKID=" + stokid.ToString()	 + " ";
			sqlekle=sqlekle+" and FIYATLISTEID=" + fptp.ToString();

			sqlekle=sqlekle+" and ISKONTO1>="+"0";

			System.Data.DataTable sdt0=CYREVAN.lib.LTM_sqlsorgugetir(sqlekle);
			double isk0=0;
			try
			{
				isk0=System.Convert.ToDouble(sdt0.Rows[0]["ISKONTO1"]);

			}
			catch
			{

			}
			sdt0.Dispose();


			sqlekle="SELECT FIYATKODU,ISKONTO1 from fiyatliste where STOKID=" + stokid.ToString() ;

			// The decimal comma is replaced with a dot so the number reads correctly inside the
			// SQL text.
			sqlekle=sqlekle+" and ISKONTO1<="+isk0.ToString().Replace(",",".");

			sqlekle=sqlekle+" and ISKONTO1>="+"0";

			// Segments from all price lists for this item that fall between 0 and the limit are
			// listed highest first.
			sqlekle=sqlekle+" ORDER BY ISKONTO1 DESC ";

			System.Data.DataTable s=CYREVAN.lib.LTM_sqlsorgugetir(sqlekle);			

			// The arrays hold one extra slot for the free-entry choice.
			string[] sec=new string[s.Rows.Count+1];
			string[] secaciklama=new string[s.Rows.Count+1];
			int[] secid=new int[s.Rows.Count+1];
			double[] isk1=new double[s.Rows.Count+1];

			for(int i=0;i<s.Rows.Count;i++)
			{
				// Segment IDs start at 1, so the chosen ID minus 1 is its index: with segments 15,
				// 10 and 5, picking ID 2 gives a rate of 10.
				secid[i]=i+1;
				sec[i]=s.Rows[i]["FIYATKODU"].ToString();
				secaciklama[i]=s.Rows[i]["FIYATKODU"]+ " Segment (%" + System.Convert.ToDouble(s.Rows[i]["ISKONTO1"]).ToString() + ")";
				isk1[i]=System.Convert.ToDouble(s.Rows[i]["ISKONTO1"]);
			}
			s.Dispose();

			// The free-entry choice gets ID -99 so it can be told apart from the segments.
			secid[s.Rows.Count]=-99;
			sec[s.Rows.Count]="Serbest";
			secaciklama[s.Rows.Count]="Serbest";
			isk1[s.Rows.Count]=0;


			int idsec=FENLATIA.lib.LTM_idsec(secid,secaciklama,null,0,"Segment İskonto Seçimi");
			// 0 means the choice was cancelled and nothing changes.
			if(idsec==0)
				return;

			if(idsec>0)	
			{
				double yenisec=isk1[idsec-1];
				iskontoduzelt(kalemsirano,1,yenisec);
			}
			else
			{
				miktarsecfrm ms=new miktarsecfrm();				
				// Free entry opens the quantity dialog with the line's current first discount; -1
				// cancels.
				double sonuc=ms.sec("İskonto 1",((dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString())),"%",System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO1"]),-1,0);
				if(sonuc==-1)
				{
					ms.Dispose();
					return;
				}

				// A typed rate above the limit is refused with a message showing the highest rate
				// allowed, and the line is left unchanged.
				if(sonuc>isk0)
				{
					FENLATIA.lib.LTM_mesaj("İskonto Oranı Geçersiz, En Yüksek İskonto %" + isk0.ToString());
					return;
				}
				
				iskontoduzelt(kalemsirano,1,sonuc);
			}
			
			return;

		}

	}//class faturafrm



}
