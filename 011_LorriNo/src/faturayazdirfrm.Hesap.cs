/*
 * Computes an invoice's goods, discount, VAT-base, VAT and withholding totals from its detail rows
 * into shared form fields, and can spell an amount out in Turkish number words. It also lays out a
 * daily movement report of invoices and collections, with optional start and end kilometre values,
 * in the form's character grid `sayfa`. That grid is scanned to find whether text follows a row
 * and how many paper pages it fills. The report sets `yazicicomportsecim` before calling
 * `yaziciyagonder`, so `comportgetir` resolves the report printer's port name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;
using System.Net.Sockets;
using System.Security.Cryptography;
using BELVIVAN;
using System.Timers;
using FENLATIA;
using LORDAVAN;
using CYREVAN;
using BRAVANIX;
using System.Linq;

namespace LorriNo
{
	public partial class faturayazdirfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every accumulator is zeroed first, so each call starts fresh; an empty table therefore
		/// returns with all totals at zero. Per row, the amount passes through a cascade of five
		/// discounts: three line discounts (ISKONTO1..3) and then the two form-level percentages
		/// `ciskonto1yuzde` and `ciskonto2yuzde`. Each discount applies to what the previous one
		/// left: 100 with 10% then 5% gives 10 off (90), then 4.5 off (85.5). The `kdvdahil` flag
		/// picks whether the discounted amount is net of VAT or already includes it.
		/// </summary>
		public void detayhesapla( System.Data.DataTable dtb )
		{
			maltoplam = 0;
			ci1t = 0;
			ci2t = 0;
			cit = 0;
			ki1t = 0;
			ki2t = 0;
			ki3t = 0;
			kit = 0;
			it = 0;
			kdvtoplam = 0;
			kdv1toplam = 0;
			kdv8toplam = 0;
			kdv18toplam = 0;
			kdv25toplam = 0;
			aratoplam = 0;
			matrah1 = 0;
			matrah8 = 0;
			matrah18 = 0;
			matrah25 = 0;
			faturatoplam = 0;
			tevkifattoplam = 0;
			tevkifatbeyankdv = 0;
			int i;
			double tutar;
			double iskonto1;
			double iskonto2;
			double iskonto3;
			double kdvyuzde;
			double iskontox;
			double kdvx;
			int durum;
			int j;

			// The per-rate lists are only rebuilt when their flag is set; otherwise they keep
			// their previous contents and are not touched below.
			if( MATRAHDEGISKEN == true )
			{
				/* matrah değişkense sıfırlama */
				degiskenmatrah_oran = new System.Collections.Generic.List<double>();
				degiskenmatrah_tutar = new System.Collections.Generic.List<double>();
			}

			if( KDVDEGISKEN == true )
			{
				/* kdv değişkense sıfırlama */
				degiskenkdv_oran = new System.Collections.Generic.List<double>();
				degiskenkdv_tutar = new System.Collections.Generic.List<double>();
			}

			if( dtb.Rows.Count == 0 )
				return;
			/* değişkenler */
			tutar = 0;
			iskontox = 0;
			kdvx = 0;
			i = 0;
			/* değişkenler */
			while( i < dtb.Rows.Count )
			{
				if( kdvdahil == false )
				{
					/* fatura - senet kdv hariç */
					tutar = LorriNo.Mainfrm.bizimround( Convert.ToDouble( dtb.Rows[ i ][ "TUTAR" ] ), 2 );
					maltoplam += tutar;
					iskonto1 = Convert.ToDouble( dtb.Rows[ i ][ "ISKONTO1" ] );
					iskonto2 = Convert.ToDouble( dtb.Rows[ i ][ "ISKONTO2" ] );
					iskonto3 = Convert.ToDouble( dtb.Rows[ i ][ "ISKONTO3" ] );
					kdvyuzde = Convert.ToDouble( dtb.Rows[ i ][ "KDVYUZDE" ] );
					iskontox = tutar * ( iskonto1 * 0.01 );
					ki1t += iskontox;
					tutar -= iskontox;
					iskontox = tutar * ( iskonto2 * 0.01 );
					ki2t += iskontox;
					tutar -= iskontox;
					iskontox = tutar * ( iskonto3 * 0.01 );
					ki3t += iskontox;
					tutar -= iskontox;
					iskontox = tutar * ( ciskonto1yuzde * 0.01 );
					ci1t += iskontox;
					tutar -= iskontox;
					iskontox = tutar * ( ciskonto2yuzde * 0.01 );
					ci2t += iskontox;
					tutar -= iskontox;
					aratoplam += tutar;
					// Only rates 1, 8, 18 and 25 have fixed base and VAT buckets; a row with any
					// other rate still counts in `aratoplam`, `kdvtoplam` and the variable lists,
					// but in no fixed bucket.
					if( kdvyuzde == 1 )
						matrah1 += tutar;
					if( kdvyuzde == 8 )
						matrah8 += tutar;
					if( kdvyuzde == 18 )
						matrah18 += tutar;
					if( kdvyuzde == 25 )
						matrah25 += tutar;

					if( MATRAHDEGISKEN == true )
					{
						/* matrah değişken */
						durum = -1;
						j = 0;
						// Linear search for the row's rate using exact double equality; the first
						// row of a rate appends a new rate/amount pair, and later rows add to that
						// index, so the two lists stay the same length and aligned.
						while( j < degiskenmatrah_oran.Count )
						{
							if( degiskenmatrah_oran[ j ] == kdvyuzde )
							{
								durum = j;
								break;
							}
							j = j + 1;
						}
						if( durum == -1 )
						{
							degiskenmatrah_oran.Add( kdvyuzde );
							degiskenmatrah_tutar.Add( tutar );
						}
						else
							degiskenmatrah_tutar[ durum ] = degiskenmatrah_tutar[ durum ] + tutar;
					}

					// VAT is added on top of the net amount: 85.5 at 18% gives 15.39 VAT, and
					// 100.89 goes into `faturatoplam`.
					kdvx = tutar * ( kdvyuzde * 0.01 );
					tutar += kdvx;
					kdvtoplam += kdvx;
					if( kdvyuzde == 1 )
						kdv1toplam += kdvx;
					if( kdvyuzde == 8 )
						kdv8toplam += kdvx;
					if( kdvyuzde == 18 )
						kdv18toplam += kdvx;
					if( kdvyuzde == 25 )
						kdv25toplam += kdvx;

					// This collects VAT per rate the same way as the base list above. The
					// VAT-inclusive branch fills both variable lists the same way.
					if( KDVDEGISKEN == true )
					{
						/* kdv değişken */
						durum = -1;
						j = 0;
						while( j < degiskenkdv_oran.Count )
						{
							if( degiskenkdv_oran[ j ] == kdvyuzde )
							{
								durum = j;
								break;
							}
							j = j + 1;
						}
						if( durum == -1 )
						{
							degiskenkdv_oran.Add( kdvyuzde );
							degiskenkdv_tutar.Add( kdvx );
						}
						else
							degiskenkdv_tutar[ durum ] = degiskenkdv_tutar[ durum ] + kdvx;
					}

					faturatoplam += tutar;
				}
				else
				{
					/* fatura - senet kdv dahil */
					tutar = LorriNo.Mainfrm.bizimround( Convert.ToDouble( dtb.Rows[ i ][ "TUTAR" ] ), 2 );
					maltoplam += tutar;
					iskonto1 = Convert.ToDouble( dtb.Rows[ i ][ "ISKONTO1" ] );
					iskonto2 = Convert.ToDouble( dtb.Rows[ i ][ "ISKONTO2" ] );
					iskonto3 = Convert.ToDouble( dtb.Rows[ i ][ "ISKONTO3" ] );
					kdvyuzde = Convert.ToDouble( dtb.Rows[ i ][ "KDVYUZDE" ] );
					// iskonto hesapla
					iskontox = tutar * ( iskonto1 * 0.01 );
					ki1t += iskontox;
					tutar -= iskontox;
					iskontox = tutar * ( iskonto2 * 0.01 );
					ki2t += iskontox;
					tutar -= iskontox;
					iskontox = tutar * ( iskonto3 * 0.01 );
					ki3t += iskontox;
					tutar -= iskontox;
					iskontox = tutar * ( ciskonto1yuzde * 0.01 );
					ci1t += iskontox;
					tutar -= iskontox;
					iskontox = tutar * ( ciskonto2yuzde * 0.01 );
					ci2t += iskontox;
					tutar -= iskontox;
					// iskonto hesapla
					faturatoplam += tutar;
					// Extracts the VAT share from a gross amount: 85.5 at 18% gives 85.5 - 85.5 /
					// 1.18 ≈ 85.5 - 72.46 = 13.04, and 72.46 becomes the base.
					kdvx = tutar - ( tutar / ( 1 + ( kdvyuzde * 0.01 ) ) );
					if( kdvyuzde == 1 )
						kdv1toplam += kdvx;
					if( kdvyuzde == 8 )
						kdv8toplam += kdvx;
					if( kdvyuzde == 18 )
						kdv18toplam += kdvx;
					if( kdvyuzde == 25 )
						kdv25toplam += kdvx;
					kdvtoplam += kdvx;
					aratoplam += tutar - kdvx;
					if( kdvyuzde == 1 )
						matrah1 += tutar - kdvx;
					if( kdvyuzde == 8 )
						matrah8 += tutar - kdvx;
					if( kdvyuzde == 18 )
						matrah18 += tutar - kdvx;
					if( kdvyuzde == 25 )
						matrah25 += tutar - kdvx;
					if( MATRAHDEGISKEN == true )
					{
						/* matrah değişken */
						durum = -1;
						j = 0;
						while( j < degiskenmatrah_oran.Count )
						{
							if( degiskenmatrah_oran[ j ] == kdvyuzde )
							{
								durum = j;
								break;
							}
							j = j + 1;
						}
						if( durum == -1 )
						{
							degiskenmatrah_oran.Add( kdvyuzde );
							degiskenmatrah_tutar.Add( tutar - kdvx );
						}
						else
							degiskenmatrah_tutar[ durum ] = degiskenmatrah_tutar[ durum ] + ( tutar - kdvx );
					}
					if( KDVDEGISKEN == true )
					{
						/* kdv değişken */
						durum = -1;
						j = 0;
						while( j < degiskenkdv_oran.Count )
						{
							if( degiskenkdv_oran[ j ] == kdvyuzde )
							{
								durum = j;
								break;
							}
							j = j + 1;
						}
						if( durum == -1 )
						{
							degiskenkdv_oran.Add( kdvyuzde );
							degiskenkdv_tutar.Add( kdvx );
						}
						else
							degiskenkdv_tutar[ durum ] = degiskenkdv_tutar[ durum ] + kdvx;
					}
				}
				i += 1;
			}
			/* iskontolar fiyatla emsallenmiş ise */
			if( Mainfrm.ISKONTOFIYATYANSITMA1 == true )
			{
				maltoplam -= ci1t;
				ci1t = 0;
			}
			if( Mainfrm.ISKONTOFIYATYANSITMA2 == true )
			{
				maltoplam -= ci2t;
				ci2t = 0;
			}
			if( Mainfrm.ISKONTOFIYATYANSITMA3 == true )
			{
				maltoplam -= ki1t;
				ki1t = 0;
			}
			if( Mainfrm.ISKONTOFIYATYANSITMA4 == true )
			{
				maltoplam -= ki2t;
				ki2t = 0;
			}
			if( Mainfrm.ISKONTOFIYATYANSITMA5 == true )
			{
				maltoplam -= ki3t;
				ki3t = 0;
			}
			// Zeroing the form discount percentages happens after the loop, so this call has
			// already applied them. Any later call on this form skips those discounts in the
			// cascade.
			if( Mainfrm.ISKONTOFIYATYANSITMA1 == true )
				ciskonto1yuzde = 0;
			if( Mainfrm.ISKONTOFIYATYANSITMA2 == true )
				ciskonto2yuzde = 0;
			/* iskontolar fiyatla emsallenmiş ise */
			cit = ci1t + ci2t;
			kit = ki1t + ki2t + ki3t;
			it = cit + kit;
			maltoplam = Mainfrm.bizimround( maltoplam, 2 );
			cit = Mainfrm.bizimround( cit, 2 );
			kit = Mainfrm.bizimround( kit, 2 );
			it = Mainfrm.bizimround( it, 2 );
			aratoplam = Mainfrm.bizimround( aratoplam, 2 );
			kdvtoplam = Mainfrm.bizimround( kdvtoplam, 2 );
			// With withholding, half of the already rounded VAT total is withheld and subtracted
			// from the invoice total. The other half is kept as `tevkifatbeyankdv`: VAT 15.39
			// splits into two halves of about 7.70 each.
			if( tevkifatvar == true )
			{
				/* tevkifat var */
				tevkifattoplam = Mainfrm.bizimround( kdvtoplam / 2, 2 );
				tevkifatbeyankdv = Mainfrm.bizimround( kdvtoplam / 2, 2 );
				faturatoplam = Mainfrm.bizimround( faturatoplam - tevkifattoplam, 2 );
			}
			else
			{
				tevkifattoplam = 0;
				tevkifatbeyankdv = 0;
				faturatoplam = Mainfrm.bizimround( faturatoplam, 2 );
			}

		}
		
		/// <summary>
		/// Scans every row after `satirno` to the bottom of the grid, stopping at the first cell
		/// that is neither a space nor NUL. The grid is indexed as `sayfa[column, row]`.
		/// </summary>
		private bool sonrasindabilgivarmi( int satirno )
		{
			int i;
			int j;
			bool bilgivar = false;
			i = satirno + 1;
			while( i < SAYFABOYUY )
			{
				j = 0;
				while( j < SAYFABOYUX )
				{
					if( ( ( sayfa[ j,i ] != ' ' ) && ( sayfa[ j,i ] != 0 ) ) )
					{
						bilgivar = true;
						break;
					}
					j += 1;
				}
				if( bilgivar == true )
					break;
				i += 1;
			}
			return bilgivar;
		}

		/// <summary>
		/// Finds the last row holding any non-blank cell, then counts pages as whole paper lengths
		/// before it plus one. With `KAGITBOYU` 66 and last filled row 70, the row drops to 66,
		/// divides to 1, and the result is 2. A blank grid gives 1.
		/// </summary>
		private int sayfasayisigetir()
		{
			/* son dolu satırın kağıt boyuna bölünmesiyle
			*  kaç sayfalık olduğu bulunur */
			int i;
			int j;
			int x = 0;
			i = SAYFABOYUY - 1;
			while( i >= 0 )
			{
				j = 0;
				while( j < SAYFABOYUX )
				{
					if( ( ( sayfa[ j,i ] != ' ' ) && ( sayfa[ j,i ] != 0 ) ) )
					{
						x = i;
						break;
					}
					j += 1;
				}
				// A match in row 0 leaves `x` at 0, so the scan does not break there, but the
				// result is still 1.
				if( x != 0 )
					break;
				i -= 1;
			}
			x = x - ( x % KAGITBOYU );
			x /= KAGITBOYU;
			return x + 1;
		}
		
		/// <summary>
		/// Returns an empty string for zero. Otherwise the amount is formatted with two decimals,
		/// the lira part is left-padded to 18 characters and cut into six three-digit groups, and
		/// each group is spelled as hundreds, tens and ones with its scale word. For 1250.75 the
		/// last two groups are 001 and 250. They give "BirBin" (turned into "Bin") and
		/// "IkiYüzElli", for "BinIkiYüzElli TL YetmisBes KR".
		/// </summary>
		public string rakyazf( double tutar )
		{
			if( tutar == 0 )
				return "";
			string[] rk1 = new string[ 10 ];
			string[] rk10 = new string[ 10 ];
			string[] rk100 = new string[ 7 ];
			// Index 0 of each word table stays unused, because a zero digit is skipped before any
			// lookup.
			rk1[ 1 ] = "Bir";
			rk1[ 2 ] = "Iki";
			rk1[ 3 ] = "Uc";
			rk1[ 4 ] = "Dort";
			rk1[ 5 ] = "Bes";
			rk1[ 6 ] = "Alti";
			rk1[ 7 ] = "Yedi";
			rk1[ 8 ] = "Sekiz";
			rk1[ 9 ] = "Dokuz";
			rk10[ 1 ] = "On";
			rk10[ 2 ] = "Yirmi";
			rk10[ 3 ] = "Otuz";
			rk10[ 4 ] = "Kirk";
			rk10[ 5 ] = "Elli";
			rk10[ 6 ] = "Altmis";
			rk10[ 7 ] = "Yetmis";
			rk10[ 8 ] = "Seksen";
			rk10[ 9 ] = "Doksan";
			// Scale words are indexed by group position, from the leftmost group (1) to the
			// rightmost (6). The last group gets no scale word.
			rk100[ 1 ] = "Katrilyon";
			rk100[ 2 ] = "Trilyon";
			rk100[ 3 ] = "Milyar";
			rk100[ 4 ] = "Milyon";
			rk100[ 5 ] = "Bin";
			rk100[ 6 ] = "";
			string[] uclugruplar = new string[ 7 ];
			string[] grupyazilari = new string[ 7 ];
			string kontrol = "";
			string kurusyazisi = "";
			string tutarmetni = "";
			string liraparcasi = "";
			string kurusparcasi = "";
			// Whatever decimal separator the format produces, a dot is turned into a comma so the
			// later split can always look for a comma.
			tutarmetni = stringreplace( string.Format( "{0:0.00}", tutar ),".", "," );
			if( stringindexof( tutarmetni, "," ) == 0 )
			{
				tutarmetni = tutarmetni + ",00";
			}
			liraparcasi = tutarmetni.Substring( 0, stringindexof( tutarmetni, "," ) );
			kurusparcasi = tutarmetni.Substring( stringindexof( tutarmetni, "," ) + 1, 2 );
			// Padding to 18 characters gives exactly six groups of three for the loop below. The
			// kuruş part is right-padded to two characters.
			liraparcasi = space0.Substring( 0, 18 - liraparcasi.Length ) + liraparcasi;
			kurusparcasi = kurusparcasi + space0.Substring( 0, 2 - kurusparcasi.Length );
			int i = 1;
			/* liraparcasi yi 3er parçalara ayır */
			while( i < 7 )
			{
				uclugruplar[ i ] = liraparcasi.Substring( 3 * ( i - 1 ),3 );
				i++;
			}
			/* liraparcasi yi 3er parçalara ayır */
			i = 1;
			int x;
			int y;
			int z;
			/* her bir grup 3 haneyi düzelt */
			while( i < 7 )
			{
				grupyazilari[ i ] = "";
				x = int.Parse( uclugruplar[ i ].Substring( 0, 1 ) );
				if( x != 0 )
				{
					if( x != 1 )
						grupyazilari[ i ] = grupyazilari[ i ] + rk1[ x ] + "Yüz";
					else
						grupyazilari[ i ] = grupyazilari[ i ] + "Yüz";
				}
				y = int.Parse( uclugruplar[ i ].Substring( 1, 1 ) );
				if( y != 0 )
					grupyazilari[ i ] = grupyazilari[ i ] + rk10[ y ];
				z = int.Parse( uclugruplar[ i ].Substring( 2, 1 ) );
				if( z != 0 )
					grupyazilari[ i ] = grupyazilari[ i ] + rk1[ z ];
				/* grup boş değilse katrilyon trilyon milyon bin vs. ekle */
				if( grupyazilari[ i ].Length != 0 )
				{
					grupyazilari[ i ] = grupyazilari[ i ] + rk100[ i ];
				}
				i++;
			}
			/* birbin varsa Bin yaz */
			if( grupyazilari[ 5 ] == "BirBin" )
				grupyazilari[ 5 ] = "Bin";
			/* birbin varsa Bin yaz */
			i = 1;
			/* tüm diziyi kontrole topla */
			while( i < 7 )
			{
				kontrol = kontrol + grupyazilari[ i ];
				i++;
			}
			/* tüm diziyi kontrole topla */
			/* noktadan sonraki kontrolü yap */
			if( int.Parse( kurusparcasi.Substring( 0, 1 ) ) != 0 )
				kurusyazisi = kurusyazisi + rk10[ int.Parse( kurusparcasi.Substring( 0, 1 ) ) ];
			if( int.Parse( kurusparcasi.Substring( 1, 1 ) ) != 0 )
				kurusyazisi = kurusyazisi + rk1[ int.Parse( kurusparcasi.Substring( 1, 1 ) ) ];
			/* eğer bir şeyler yazıyorsa noktadan sonra KR ifadesi eklenir */
			if( kurusyazisi == "" )
				return kontrol + " TL";
			return kontrol + " TL " + kurusyazisi + " KR";
		}
		
		/// <summary>
		/// Builds a new string character by character. `eski` is compared with one-character
		/// substrings, so it only matches when it is a single character.
		/// </summary>
		public string stringreplace( string s, string eski, string yeni )
		{
			int i;
			string t = "";
			for( i = 0; i < s.Length; i += 1 )
			{
				string x = s.Substring( i, 1 );
				if( x == eski )
					t += yeni;
				else
					t += x;
			}
			return t;
		}

		/// <summary>
		/// Returns the first position where `aranan` occurs, or -1 when it does not.
		/// </summary>
		public int stringindexof( string s, string aranan )
		{
			int i = -1;
			for( int j = 0; j < s.Length; j += 1 )
			{
				if( s.Substring( j,aranan.Length ) == aranan )
				{
					i = j;
					break;
				}
			}
			return i;
		}
		
		/// <summary>
		/// Prints the daily report. Invoices are operation types 4, 18 and 10; collections are
		/// types 0 to 3 and 14 to 17, ordered by type and then ID. Both lists are joined to the
		/// account table for the account title.
		/// </summary>
		public void gunlukyazdir()
		{
			System.Data.DataTable dtfatura = CYREVAN.lib.LTM_sqlsorgugetir( "select i.ID,i.CHID,c.CHUNVAN,i.EVRAKNO,i.TUTAR,i.SAAT from islem i,chtanim c where ((i.ISLEMTIPI=4) or (i.ISLEMTIPI=18) or (i.ISLEMTIPI=10))  and (i.CHID=c.ID)" );
			int x;
			double faturalartoplam = 0;
			System.Data.DataTable dttahsilat = CYREVAN.lib.LTM_sqlsorgugetir( "select i.ID,i.CHID,c.CHUNVAN,i.ISLEMTIPI,i.ISLEMTIPIA,i.TUTAR,i.EVRAKNO,i.SAAT from islem i,chtanim c where ((i.ISLEMTIPI<4) or (i.ISLEMTIPI=14) or (i.ISLEMTIPI=15) or (i.ISLEMTIPI=16) or (i.ISLEMTIPI=17)) and (i.CHID=c.ID) ORDER BY i.ISLEMTIPI ASC,i.ID ASC" );
			double toplam = 0;
			double nakittoplam=0;
			double cektoplam=0;
			double senettoplam=0;
			double postoplam=0;
			double nakitsenettoplam=0;
			double nakitcektoplam=0;
			double possenettoplam=0;
			double poscektoplam=0;
			/* tüm sayfa dizi başlangıç */
			sayfaayar();
			sayfabosalt();
			/* tüm sayfa dizi başlangıç */
			sayfaayar();	/* sayfa ayarlarını yükle */		
			KALEMBASLANGIC = 4;			
			sayfayayerlestir( 1, 2, "Günlük Hareket Raporu" );
			sayfayayerlestir( 1, 3, "=======================================" );
			sayfayayerlestir( 1, 4, "Tarih     : " + string.Format("{0:dd.MM.yyyy}",System.DateTime.Now) );
			sayfayayerlestir( 1, 5, "Plasiyer  : " + ekbilgigetir() );
			sayfayayerlestir( 1, 6, "=======================================" );
			sayfayayerlestir( 1, 7, "Faturalar" );
			sayfayayerlestir( 1, 8, "=========" );
			// `i` is the current grid row. The header fills rows 2 to 8, so the first invoice goes
			// on row 9, and each later block moves `i` on by one row per line.
			int i = 9;	/* satır numarası */
			for( x = 0; x < dtfatura.Rows.Count; x += 1 )
			{
				sayfayaboyluyerlestir( 1, i, 21, dtfatura.Rows[ x ][ "CHUNVAN" ].ToString() );
				sayfayaboyluyerlestir( 23, i, 8, dtfatura.Rows[ x ][ "EVRAKNO" ].ToString() );
				// A grid narrower than 41 columns shows only the amount, at column 32. A wider
				// grid adds the time at column 32 and moves the amount to column 39. The total
				// lines below stay at column 32 in both layouts.
				if( SAYFABOYUX < 41 )
				{
					sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", Convert.ToDouble( dtfatura.Rows[ x ][ "TUTAR" ] ) ) );
				}
				else
				{
					string saatstr;
					try
					{
						DateTime dtr = Convert.ToDateTime( dtfatura.Rows[ x ][ "SAAT" ] );
						string s1 = dtr.Hour.ToString();
						string s2 = dtr.ToString("mm");
						// The hour is not zero-padded while minutes always have two digits, so
						// 9:05 prints as "9:05".
						saatstr = s1 + ":" + s2;
					}
					catch
					{
						// An unreadable or missing time prints as a placeholder instead of
						// stopping the report.
						saatstr = "??:??";
					}
					sayfayaboyluyerlestir( 32, i, 5, saatstr );
					sayfayaayarliyerlestir( 39, i, 7, string.Format( "{0:0.00}", Convert.ToDouble( dtfatura.Rows[ x ][ "TUTAR" ] ) ) );
				}
				faturalartoplam += Convert.ToDouble( dtfatura.Rows[ x ][ "TUTAR" ] );
				/* sonrakine geç */
				i += 1;
			}
			faturalartoplam = LorriNo.Mainfrm.bizimround( faturalartoplam, 2 );
			sayfayaayarliyerlestir( 32, i, 7, "================" );
			i += 1;
			sayfayaboyluyerlestir( 1, i, 24, "Fatura Toplam :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", faturalartoplam ) );
			i += 1;
			sayfayayerlestir( 1, i, "=======================================" );
			i += 1;
			sayfayayerlestir( 1, i, "Tahsilatlar" );
			i += 1;
			sayfayayerlestir( 1, i, "=========" );
			i += 1;
			for( x = 0; x < dttahsilat.Rows.Count; x += 1 )
			{
				sayfayaboyluyerlestir( 1, i, 14, dttahsilat.Rows[ x ][ "CHUNVAN" ].ToString() );
				sayfayaboyluyerlestir( 16, i, 7, dttahsilat.Rows[ x ][ "ISLEMTIPIA" ].ToString() );
				sayfayaboyluyerlestir( 25, i, 6, dttahsilat.Rows[ x ][ "EVRAKNO" ].ToString() );
				if( SAYFABOYUX < 41 )
				{
					sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] ) ) );
				}
				else
				{
					string saatstr;
					try
					{
						DateTime dtr = Convert.ToDateTime( dttahsilat.Rows[ x ][ "SAAT" ] );
						string s1 = dtr.Hour.ToString();
						string s2 = dtr.ToString("mm");
						saatstr = s1 + ":" + s2;
					}
					catch
					{
						saatstr = "??:??";
					}
					sayfayaboyluyerlestir( 32, i, 5, saatstr );
					sayfayaayarliyerlestir( 39, i, 7, string.Format( "{0:0.00}", Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] ) ) );
				}
				int islemtipi = Convert.ToInt32( dttahsilat.Rows[ x ][ "ISLEMTIPI" ] );
				// Each collection goes into one bucket by its type: 0 cash, 1 cheque, 2 note, 3
				// POS, and 14 to 17 the combined cash/POS note and cheque rows. Every row also
				// counts toward `toplam`.
				if( Convert.ToInt32( dttahsilat.Rows[ x ][ "ISLEMTIPI" ] ) == 0 )
					nakittoplam += Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] );
				if( Convert.ToInt32( dttahsilat.Rows[ x ][ "ISLEMTIPI" ] ) == 1 )
					cektoplam += Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] );
				if( Convert.ToInt32( dttahsilat.Rows[ x ][ "ISLEMTIPI" ] ) == 2 )
					senettoplam += Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] );
				if( Convert.ToInt32( dttahsilat.Rows[ x ][ "ISLEMTIPI" ] ) == 3 )
					postoplam += Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] );
				if( Convert.ToInt32( dttahsilat.Rows[ x ][ "ISLEMTIPI" ] ) == 14 )
					nakitsenettoplam += Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] );
				if( Convert.ToInt32( dttahsilat.Rows[ x ][ "ISLEMTIPI" ] ) == 15 )
					nakitcektoplam += Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] );
				if( Convert.ToInt32( dttahsilat.Rows[ x ][ "ISLEMTIPI" ] ) == 16 )
					possenettoplam += Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] );
				if( Convert.ToInt32( dttahsilat.Rows[ x ][ "ISLEMTIPI" ] ) == 17 )
					poscektoplam += Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] );
				toplam += Convert.ToDouble( dttahsilat.Rows[ x ][ "TUTAR" ] );
				/* sonrakine geç */
				i += 1;
			}
			toplam = LorriNo.Mainfrm.bizimround( toplam, 2 );
			nakittoplam = LorriNo.Mainfrm.bizimround( nakittoplam, 2 );
			cektoplam = LorriNo.Mainfrm.bizimround( cektoplam, 2 );
			senettoplam = LorriNo.Mainfrm.bizimround( senettoplam, 2 );
			postoplam = LorriNo.Mainfrm.bizimround( postoplam, 2 );
			nakitsenettoplam = LorriNo.Mainfrm.bizimround( nakitsenettoplam, 2 );
			nakitcektoplam = LorriNo.Mainfrm.bizimround( nakitcektoplam, 2 );
			possenettoplam = LorriNo.Mainfrm.bizimround( possenettoplam, 2 );
			poscektoplam = LorriNo.Mainfrm.bizimround( poscektoplam, 2 );
			sayfayaayarliyerlestir( 32, i, 7, "================" );
			i += 1;
			sayfayaboyluyerlestir( 1, i, 24, "Nakit Toplam    :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", nakittoplam ) );
			i += 1;
			sayfayaboyluyerlestir( 1, i, 24, "Cek Toplam      :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", cektoplam ) );
			i += 1;
			sayfayaboyluyerlestir( 1, i, 24, "Senet Toplam    :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", senettoplam ) );
			i += 1;			
			sayfayaboyluyerlestir( 1, i, 24, "Pos Toplam :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", postoplam ) );
			i += 1;
			sayfayaboyluyerlestir( 1, i, 24, "Nakit(Snt) Top. :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", nakitsenettoplam ) );
			i += 1;
			sayfayaboyluyerlestir( 1, i, 24, "Nakit(Cek) Top. :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", nakitcektoplam ) );
			i += 1;
			sayfayaboyluyerlestir( 1, i, 24, "Pos(Snt) Toplam :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", possenettoplam ) );
			i += 1;
			sayfayaboyluyerlestir( 1, i, 24, "Pos(Cek) Toplam :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", poscektoplam ) );
			i += 1;
			sayfayaboyluyerlestir( 1, i, 24, "Tahsilat Toplam :" );
			sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0.00}", toplam ) );
			i += 1;
			sayfayayerlestir( 1, i, "=======================================" );
			i += 1;
			/* başlangıç ve bitiş kilometre değerlerini yaz */
			if( LorriNo.Mainfrm.KILOMETREAYAR == 1 )
			{
				try
				{
					System.Data.DataTable dtilkkm = CYREVAN.lib.LTM_sqlsorgugetir( "SELECT DEGER from ayar where TANIM='KMDEGER_YENIKM'" );
					System.Data.DataTable dtsonkm = CYREVAN.lib.LTM_sqlsorgugetir( "SELECT DEGER from ayar where TANIM='KMDEGER_SONKM'" );
					int ilkkm = CYREVAN.lib.LTMFieldN( dtilkkm.Rows[ 0 ], "DEGER" );
					int sonkm = CYREVAN.lib.LTMFieldN( dtsonkm.Rows[ 0 ], "DEGER" );
					sayfayaboyluyerlestir( 1, i, 24, "Başlangıç Km    :" );
					sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0}", ilkkm.ToString() ) );
					i += 1;
					sayfayaboyluyerlestir( 1, i, 24, "Son Km          :" );
					sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0}", sonkm.ToString() ) );
					i += 1;
					sayfayaboyluyerlestir( 1, i, 24, "Fark Km         :" );
					sayfayaayarliyerlestir( 32, i, 7, string.Format( "{0:0}", ( sonkm - ilkkm ).ToString() ) );
					i += 1;
					sayfayayerlestir( 1, i, "=======================================" );
				}
				catch
				{
					MessageBox.Show( "Km Değerleri hesaplanamadı" ); 
				} 				
			}
			/* başlangıç ve bitiş kilometre değerlerini yaz */
			/* sayfaya yerleştirme işlemi bitti */
			yazicicomportsecim = 2;
			yaziciyagonder();
			/* sayfayı yazıcıya gönder bitti */
		}
			
		private string ekbilgigetir()
		{
			// This value is printed on the report's "Plasiyer" line.
			return LorriNo.Mainfrm.EKMETINS;
		}

		private static string CharArrayToString( char[] ch )
		{
			StringBuilder output = new StringBuilder();
			output.Append( ch );
			return output.ToString();
		}
		
		/// <summary>
		/// Maps `yazicicomportsecim` to a configured port number: 0 `COMPORT`, 1 `COMPORTTAHSILAT`,
		/// 2 `COMPORTRAPOR`, and 3 `COMPORTIRSALIYE`, falling back to `COMPORT` when that is 0. Any
		/// other value leaves the number at 0, giving "COM0:".
		/// </summary>
		public string comportgetir()
		{
			string s;
			int x = 0;
			if( yazicicomportsecim == 0 )
				x = LorriNo.Mainfrm.COMPORT;
			if( yazicicomportsecim == 1 )
				x = LorriNo.Mainfrm.COMPORTTAHSILAT;
			if( yazicicomportsecim == 2 )
				x = LorriNo.Mainfrm.COMPORTRAPOR;
			if( yazicicomportsecim == 3 )
			{
				if( LorriNo.Mainfrm.COMPORTIRSALIYE == 0 )
					x = LorriNo.Mainfrm.COMPORT;
				else
					x = LorriNo.Mainfrm.COMPORTIRSALIYE;
			}
			// A negative number selects a "BSP" name from its absolute value, so -2 gives "BSP2:"
			// while 3 gives "COM3:".
			if( x < 0 )
				s = "BSP" + ( x * -1 ).ToString() + ":";
			else
				s = "COM" + x.ToString() + ":";
			return s;
		}

		
		public void yaziciyagonderSC600()
		{
		}
	}
}
