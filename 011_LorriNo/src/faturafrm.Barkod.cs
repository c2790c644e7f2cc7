/*
 * Turns one scanned barcode into a saved document line. barkod splits off an optional multiplier
 * prefix and looks the code up with Mainfrm.m.stoktanimkartgetir. It then works out quantity,
 * unit, packaging, price, VAT and discounts, and passes them to kalemikaydet. Along the way it
 * reads and writes state shared on Mainfrm.m (the br_* unit fields, the bramb_* packaging names,
 * the price list and discount values) and on the form (evraktipi, okunansonbarkod, btext,
 * button4). The returned string reports the outcome: "Gecersiz", "Barkod bulunamadı", "" when the
 * user cancels a prompt, "Aynı Barkod" when a repeated scale barcode is refused, or "Kaydedildi"
 * after saving.
 */
using System;
using System.Windows.Forms;
using System.Data; 
using SelroTia;


namespace LorriNo
{
	public partial class faturafrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// b is the raw scanned text; the duplicate-scan checks compare and display all of it,
		/// multiplier included, while only the code part is looked up.
		/// </summary>
		private string barkod(string b)
		{ 
			// When barkodcarpim finds a multiplier, the code and the multiplier come from the
			// *-separated parts; a multiplier that does not parse as an integer falls back to 1.
			bool ambalajli = this.barkodcarpim(b); //*ile beraber ambalaj giriliyormu?
			int ambcarpan;
			string parbarkod;

			if (ambalajli == true ){
				parbarkod = Mainfrm.param(b, 2, "*"); //asil barkodu al
				try {
					ambcarpan = Convert.ToInt32(Mainfrm.param(b, 1 , "*"));  // ambalaj carpanı
				}
				catch{
					ambcarpan = 1;
				}
			}
			else {
				// Without a prefix the whole text is the code and every later amount is multiplied
				// by 1.
				parbarkod = b;
				ambcarpan= 1;
			}

			string ea, eb, ec ;
			bool teraziurunu = false;
			ea="";
			eb="";
			ec ="";

			double birimdeger = 0 ;
			int stokbirimtikriter =0;
			bool baruyar = true;
			int girilenbirimtipi = 0;

			// Codes shorter than two characters, including an empty one, are rejected before any
			// lookup.
			if (parbarkod.Length < 2 ) return "Gecersiz";				
			DataRow dRow;

			bool ftipikontrol ;
			ftipikontrol = false;

			// The lookup gets ftipikontrol true for every document type except 3, 4, 7, 8, 9 and
			// 10; what the flag changes is decided inside stoktanimkartgetir.
			if  ( evraktipi!=3  && evraktipi!=4 && evraktipi!=7 && evraktipi!=8  && evraktipi != 9  && evraktipi != 10 ) {
                ftipikontrol = true;
			}
			else {
				ftipikontrol = false;
			}

            // The lookup fills three values by reference: birimdeger (a quantity to use directly,
            // 0 meaning the user must be asked), stokbirimtikriter (which barcode field matched)
            // and Mainfrm.m.bramb_secili.
            dRow = Mainfrm.m.stoktanimkartgetir(parbarkod, ref birimdeger, ref stokbirimtikriter, ref Mainfrm.m.bramb_secili, ftipikontrol);

			// 0 means no match; 1 and 2 pick the first or second barcode row, held in baruyar,
			// while 3 and 4 pick detail barcodes and leave baruyar at its initial true.
			if (stokbirimtikriter == 0) return "Barkod bulunamadı";
			if (stokbirimtikriter == 1) baruyar = true;
			if (stokbirimtikriter == 2) baruyar = false; // ikinci satır barkodu	

			if (stokbirimtikriter == 1 || stokbirimtikriter == 2)
			{
                // Only the matched row's unit number and scale flag are read; for 3 and 4
                // teraziurunu stays false, so the duplicate scale checks never apply to detail
                // barcodes.
                if (baruyar == true) girilenbirimtipi = CYREVAN.lib.LTMFieldN(dRow, "B1BIRIMNO");
                if (baruyar == false) girilenbirimtipi = CYREVAN.lib.LTMFieldN(dRow, "B2BIRIMNO");
                if (baruyar == true)  teraziurunu = CYREVAN.lib.LTMFieldB(dRow, "B1TERAZIVAR");
                if (baruyar == false) teraziurunu = CYREVAN.lib.LTMFieldB(dRow, "B2TERAZIVAR");
            }
			//bara benzeyen ama feature barkodları 
            if (stokbirimtikriter == 3 || stokbirimtikriter == 4)
			{
				if (stokbirimtikriter == 3) girilenbirimtipi = CYREVAN.lib.LTMFieldN(dRow, "DETAYBARKOD1BIRIMNO");
				if (stokbirimtikriter == 4) girilenbirimtipi = CYREVAN.lib.LTMFieldN(dRow, "DETAYBARKOD2BIRIMNO");
			}	

            Mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(dRow, "AMBALAJBIRIM1");
            Mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(dRow, "AMBALAJBIRIM2");
					
			//Stoğun Birim bilgilerini stok nesnesindeki ilgili alanlara atıyoruz
			if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR == true )
			{
                // With extra attributes on, the alternate unit definitions are copied into
                // Mainfrm.m; later a positive bolen means divide, otherwise the carpan multiplies.
                if (stokbirimtikriter == 1) girilenbirimtipi = CYREVAN.lib.LTMFieldN(dRow, "B1BIRIMNO");
                if (stokbirimtikriter == 2) girilenbirimtipi = CYREVAN.lib.LTMFieldN(dRow, "B2BIRIMNO");
                if (stokbirimtikriter == 3) girilenbirimtipi = CYREVAN.lib.LTMFieldN(dRow, "DETAYBARKOD1BIRIMNO");
                if (stokbirimtikriter == 4) girilenbirimtipi = CYREVAN.lib.LTMFieldN(dRow, "DETAYBARKOD2BIRIMNO");

                Mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(dRow, "BIRIM");
                Mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(dRow, "BIRIM2KULLANILIYOR");
                Mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(dRow, "BIRIM2");
                Mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(dRow, "BIRIM2CARPAN");
                Mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(dRow, "BIRIM2BOLEN");
                Mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(dRow, "BIRIM3KULLANILIYOR");
                Mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(dRow, "BIRIM3");
                Mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(dRow, "BIRIM3CARPAN");
                Mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(dRow, "BIRIM3BOLEN");
                Mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(dRow, "BIRIM4KULLANILIYOR");
                Mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(dRow, "BIRIM4");
                Mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(dRow, "BIRIM4CARPAN");
                Mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(dRow, "BIRIM4BOLEN");

                // The selected unit is reset to the base unit here and only moved in the prompt
                // branch below.
                Mainfrm.m.br_secilibirim = 0;
                Mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(dRow, "AMBALAJBIRIM1");
                Mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(dRow, "AMBALAJBIRIM2");

			}
			else
			{
                Mainfrm.m.br_secilibirim = 0;
			}

			// With no packaging unit names at all, any packaging selection the lookup set is
			// cleared to 0.
			if ( Mainfrm.m.bramb_1 == "" && Mainfrm.m.bramb_2 =="") Mainfrm.m.bramb_secili = 0;

			double olcbirim=birimdeger;
			double ambalajbirim = 0;
			
			// If the barcode carried no quantity, the user is prompted for one. A nonzero value is
			// used unchanged and skips the packaging prompt, so ambalajbirim stays 0.
			if (birimdeger == 0) {  //0 dan farklıysa yani asıl birimden ise direk miktar girer
				// Unit types 1 to 3 are copied to br_secilibirim as they are; anything else, e.g.
				// 5, falls back to the base unit 0.
				if ( girilenbirimtipi ==0 ) {
					Mainfrm.m.br_secilibirim = 0;
				}
				else {
					if (girilenbirimtipi == 1) Mainfrm.m.br_secilibirim = 1;
					else if (girilenbirimtipi == 2) Mainfrm.m.br_secilibirim = 2;
					else if (girilenbirimtipi == 3) Mainfrm.m.br_secilibirim = 3;
					else Mainfrm.m.br_secilibirim = 0;
				}
				
                miktarsecfrm miktarformu = new miktarsecfrm();

                olcbirim = miktarformu.sec("Miktar", dRow["STOKISIM"].ToString(), dRow["BIRIM"].ToString(), 0, 0, 0);

				// The prompt returns -1 on cancel. The entry controls are reset and an empty
				// string is returned, so nothing is saved and okunansonbarkod stays unchanged.
				if (olcbirim == -1 ) {
                    button4.Enabled = true;
                    btext.Text = "";
					btext.Focus();
                    miktarformu.Dispose();
                    return "";
				}
                // Ambalaj İşlemleri
                if (Convert.ToBoolean(dRow["AMBALAJ"]) == true)  // Ambalajlı/Kolili ürün ise
                {

                    //var ise      birim 1'i ambalaj olarak alır  b1 <--> b2 teyit edilmeli
                    if (baruyar == true) ambalajbirim = Convert.ToInt32(Mainfrm.bizimround(miktarformu.sec("KoliKasa", dRow["STOKISIM"].ToString(), dRow["AMBALAJBIRIM1"].ToString(), 0, 0, 0), 0));
                    //yok ise      birim 2'yi ambalaj olarak alır
                    else ambalajbirim = Convert.ToInt32(Mainfrm.bizimround(miktarformu.sec("KoliKasa", dRow["STOKISIM"].ToString(), dRow["AMBALAJBIRIM2"].ToString(), 0, 0, 0), 0));

                    // For packaged items a box count is asked against the first or second
                    // packaging name chosen by baruyar and rounded to a whole number; -1 again
                    // cancels the whole entry.
                    if (ambalajbirim == -1)
                    {
                        button4.Enabled = true;
                        btext.Text = "";
                        btext.Focus();
                        miktarformu.Dispose();
                        return "";
                    }
                }
                else
                {
                    ambalajbirim = 0;
                }

                // The prompt form is disposed on every way out of this branch.
                miktarformu.Dispose();
			}//if (birimdeger == 0)
			
			string isimdeger="";
				int stokid = Convert.ToInt32(dRow["ID"]);
				// With URUNKISAISIMAYAR_DUZENLEME at 1 the short name is used when filled; any
				// other setting, or an empty short name, uses the full stock name.
				if ( Mainfrm.URUNKISAISIMAYAR_DUZENLEME  == 1 )
				{
					if ( dRow["KISAISIM"].ToString() == "" )
						isimdeger = dRow["STOKISIM"].ToString();
					else 
						isimdeger = dRow["KISAISIM"].ToString();
				}
				else
				{
					isimdeger = dRow["STOKISIM"].ToString();
				}

                string birimdegeri = dRow["BIRIM"].ToString();
				// The fiyat_getir price survives only when no price list price is set and
				// fiyatkriter is outside 0 to 6, because every other path overwrites it.
				double fiyat = Mainfrm.m.fiyat_getir(stokid);
                if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR == true)
                {
                    Mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(dRow, "BIRIM");
                    Mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(dRow, "BIRIM2KULLANILIYOR");
                    Mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(dRow, "BIRIM2");
                    Mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(dRow, "BIRIM2CARPAN");
                    Mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(dRow, "BIRIM2BOLEN");
                    Mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(dRow, "BIRIM3KULLANILIYOR");
                    Mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(dRow, "BIRIM3");
                    Mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(dRow, "BIRIM3CARPAN");
                    Mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(dRow, "BIRIM3BOLEN");
                    Mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(dRow, "BIRIM4KULLANILIYOR");
                    Mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(dRow, "BIRIM4");
                    Mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(dRow, "BIRIM4CARPAN");
                    Mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(dRow, "BIRIM4BOLEN");
                }

				// stok toptan fiyat direk atanıyor bu iki evrakta
				if ( evraktipi == 3 || evraktipi == 4 || evraktipi == 9 || evraktipi == 10)
				{
                    // Document types 3, 4, 9 and 10 always take the purchase price column and
                    // ignore price lists.
                    fiyat = Convert.ToDouble(dRow["FIYATALIS"]); 
				}
				else 
				{
					// -1 in fiyatliste_alinanfiyat means no price list price. fiyatkriter then
					// picks a column: 0 to 4 map to FIYAT1 to FIYAT5, 5 forces a zero price and 6
					// uses FIYATALIS.
					if ( Mainfrm.m.fiyatliste_alinanfiyat == -1 )
					{
						if (Mainfrm.m.fiyatkriter == 0) fiyat = Convert.ToDouble(dRow["FIYAT1"]);
						if (Mainfrm.m.fiyatkriter == 1) fiyat = Convert.ToDouble(dRow["FIYAT2"]);
						if (Mainfrm.m.fiyatkriter == 2) fiyat = Convert.ToDouble(dRow["FIYAT3"]);
						if (Mainfrm.m.fiyatkriter == 3) fiyat = Convert.ToDouble(dRow["FIYAT4"]);
						if (Mainfrm.m.fiyatkriter == 4) fiyat = Convert.ToDouble(dRow["FIYAT5"]);
						if (Mainfrm.m.fiyatkriter == 5) fiyat = 0;
						//piyasa kodu
						if (Mainfrm.m.fiyatkriter == 6) fiyat = Convert.ToDouble(dRow["FIYATALIS"]);
					}
					else fiyat = Mainfrm.m.fiyatliste_alinanfiyat;
				}

				string ambalajbirimleri = "";
				int ambalajcarpani;
                try
                {
                    // ambalajbirim is a double, so Convert.ToInt32 rounds it; an out-of-range
                    // value throws, and the catch turns that into 0.
                    ambalajcarpani = Convert.ToInt32(ambalajbirim);
                }
                catch (Exception)
                {
                    ambalajcarpani = 0;
                }

                double vEsikMik1 = 0;
                double vEsikMik2 = 0;

                // With thresholds enabled, the entered quantity picks the packaging row. Above a
                // positive ESIK1 selects the first row, otherwise the second; a positive ESIK2 is
                // checked afterwards and wins, and above it selects the second. E.g. ESIK1 10,
                // ESIK2 0: quantity 12 gives true, 8 gives false.
                if (CYREVAN.lib.LTMFieldB(dRow, "AMBALAJBIRIMESIKVAR") == true)
                {
                    vEsikMik1 = CYREVAN.lib.LTMFieldF(dRow, "AMBALAJBIRIMESIK1");
                    vEsikMik2 = CYREVAN.lib.LTMFieldF(dRow, "AMBALAJBIRIMESIK2");

                    if (vEsikMik1 > 0 ) { if (olcbirim > vEsikMik1) { baruyar = true; } else { baruyar = false; } }
                    if (vEsikMik2 > 0) { if (olcbirim > vEsikMik2) { baruyar = false; } else { baruyar = true; } }

                }

				if ( baruyar == true )
				{
                    // Each row's AMBALAJBIRIM field picks the first packaging name when 0 and the
                    // second otherwise.
                    if (CYREVAN.lib.LTMFieldN(dRow, "B1AMBALAJBIRIM") == 0) ambalajbirimleri = Mainfrm.m.bramb_1; else ambalajbirimleri = Mainfrm.m.bramb_2;
				}
				else
				{
                    if (CYREVAN.lib.LTMFieldN(dRow, "B2AMBALAJBIRIM") == 0) ambalajbirimleri = Mainfrm.m.bramb_1; else ambalajbirimleri = Mainfrm.m.bramb_2;
				} 
               
                // When no box count was entered, or it was 0, the stored multiplier of the chosen
                // row is used.
                if (ambalajcarpani == 0)
                {
                    if (baruyar == true)  ambalajcarpani = CYREVAN.lib.LTMFieldN(dRow, "B1AMBALAJCARPAN");
                    else ambalajcarpani = CYREVAN.lib.LTMFieldN(dRow, "B2AMBALAJCARPAN");
                }

                // kdvkriter 1 and 2 switch to the second or third VAT column and 3 zeroes VAT; any
                // other value keeps KDVYUZDE.
                int kdvdeger =  CYREVAN.lib.LTMFieldN(dRow, "KDVYUZDE");
				if ( Mainfrm.m.kdvkriter == 1)  kdvdeger =  CYREVAN.lib.LTMFieldN(dRow, "KDVYUZDE2");
				if ( Mainfrm.m.kdvkriter == 2)  kdvdeger =  CYREVAN.lib.LTMFieldN(dRow, "KDVYUZDE3");
				if ( Mainfrm.m.kdvkriter == 3)  kdvdeger =  0;
				
				//STOKA ÖZEL İSKONTOLARI BELİRLEME
				Mainfrm.m.iskonto_getir(stokid);
				//STOK KARTINDA BULUNAN İSKONTOLARIN ALIŞ FİYAT İSKONTOLARINA ATANMASI O ANLIK GEÇİCİ YÜZDELER
				double iskonto1 = Mainfrm.m.alinankalemiskonto1;
				double iskonto2 = Mainfrm.m.alinankalemiskonto2;
                double iskonto3 = Mainfrm.m.alinankalemiskonto3;
				//FİYATLİSTESİ YÜZDELERİ ALIYOR İSE O YÜZDELERİ ATIYOR
				if ( Mainfrm.m.fiyatliste_alinaniskonto1 == -1 ) iskonto1 = Mainfrm.m.alinankalemiskonto1;
				else iskonto1 = Mainfrm.m.fiyatliste_alinaniskonto1;

				// Each price list discount replaces the stock discount that iskonto_getir loaded,
				// unless it holds -1, the same not-set marker used for the price.
				if ( Mainfrm.m.fiyatliste_alinaniskonto2 == -1 ) iskonto2 = Mainfrm.m.alinankalemiskonto2;
				else iskonto2 = Mainfrm.m.fiyatliste_alinaniskonto2;

				if ( Mainfrm.m.fiyatliste_alinaniskonto3 == -1 ) iskonto3 = Mainfrm.m.alinankalemiskonto3;
				else iskonto3 = Mainfrm.m.fiyatliste_alinaniskonto3;

				// İSKONTUDAN KAYNAKLI SONUCU ORTAYA ÇIKAN FİYATIN HESAPLANILIP FİYATIN YANSITILMA İŞLEMİ
				if ( Mainfrm.ISKONTOFIYATYANSITMA_YONTEM == 1)
				{
					// With method 1 the discounts are folded into the unit price. The
					// ISKONTOFIYATYANSITMA3 to 5 flags then zero the matching discounts, so the
					// saved line does not carry them as well.
					fiyat = faturayazdirfrm.fiyatiskontoyansit(fiyat, 0, 0, iskonto1, iskonto2, iskonto3, olcbirim);
					if ( Mainfrm.ISKONTOFIYATYANSITMA3 == true) iskonto1 = 0;
					if ( Mainfrm.ISKONTOFIYATYANSITMA4 == true) iskonto2 = 0;
					if ( Mainfrm.ISKONTOFIYATYANSITMA5 == true) iskonto3 = 0;

				}
                
                // With MINFIYATAYAR 2 or 3 and FIYATLIMITONTANIMLIFIYATLAR 1, a price below
                // FSMINFIYAT is raised to it: price 8 with minimum 10 saves 10.
                if (Mainfrm.MINFIYATAYAR == 2 || Mainfrm.MINFIYATAYAR == 3)
                {
                    if (Mainfrm.FIYATLIMITONTANIMLIFIYATLAR == 1)
                    {
                        double minfiyat1;
                        minfiyat1 = 0;
                        
                            minfiyat1 = CYREVAN.lib.LTMFieldF(dRow, "FSMINFIYAT");
                            if (fiyat < minfiyat1)
                            {
                                fiyat = minfiyat1;
                            }
                        
                    }
                }
				// This total uses the quantity before unit conversion and is recomputed before
				// saving.
				double kdvtoptan = (olcbirim) * fiyat;

				double kolikasa = Convert.ToDouble(dRow["KOLIKASA"]);
                double kolikasamiktarary = Convert.ToDouble(dRow["MIKTAR"]);

				// olcubirimi starts as the base unit name and ekbirimcarpan as 1; they change only
				// for unit types 1 to 3 when extra attributes are on.
				string olcubirimi = birimdegeri;
				double ekbirimcarpan = 1;
                if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR == true)
                {
                    if (girilenbirimtipi == 1)
                    {
                        // A positive divisor divides the quantity and is saved negated to mark
                        // division: 6 with bolen 12 gives 0.5 and -12. Otherwise the multiplier
                        // applies: 2 with carpan 1000 gives 2000.
                        if (Mainfrm.m.br_birim2bolen > 0)
                        {
                            olcbirim = olcbirim / Mainfrm.m.br_birim2bolen;
                            ekbirimcarpan = -1 * Mainfrm.m.br_birim2bolen;
                        }
                        else
                        {
                            olcbirim = olcbirim * Mainfrm.m.br_birim2carpan;
                            ekbirimcarpan = Mainfrm.m.br_birim2carpan;
                        }

                        olcubirimi = Mainfrm.m.br_birim2;
                    }

                    // Unit types 2 and 3 follow the same rule with the third and fourth unit
                    // definitions.
                    if (girilenbirimtipi == 2)
                    {
                        if (Mainfrm.m.br_birim3bolen > 0)
                        {
                            olcbirim = olcbirim / Mainfrm.m.br_birim3bolen;
                            ekbirimcarpan = -1 * Mainfrm.m.br_birim3bolen;
                        }
                        else
                        {
                            olcbirim = olcbirim * Mainfrm.m.br_birim3carpan;
                            ekbirimcarpan = Mainfrm.m.br_birim3carpan;
                        }

                        olcubirimi = Mainfrm.m.br_birim3;
                    }

                    if (girilenbirimtipi == 3)
                    {
                        if (Mainfrm.m.br_birim4bolen > 0)
                        {
                            olcbirim = olcbirim / Mainfrm.m.br_birim4bolen;
                            ekbirimcarpan = -1 * Mainfrm.m.br_birim4bolen;
                        }
                        else
                        {
                            olcbirim = olcbirim * Mainfrm.m.br_birim4carpan;
                            ekbirimcarpan = Mainfrm.m.br_birim4carpan;
                        }

                        olcubirimi = Mainfrm.m.br_birim4;
                    }
                }

				
				//AYNI TERAZİ BARKODUNU DAHA ÖNCE GÖSTERMESİN
				if (Mainfrm.AYNITERAZIBARKODDAUYAR == 1 )
				{
					// Applies only to scale items. Mode 1 asks barkoddetaykontrol whether this
					// stock already has a line with the same converted quantity; on a match a
					// sound plays and the user confirms or refuses the repeat.
					if ( teraziurunu == true)
					{
						if ( barkoddetaykontrol(stokid,olcbirim) == true )
						{
                            BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                            if (FENLATIA.lib.LTM_onay("Aynı gramajlı barkod (" + b + ") daha önce okutuldu. Tekrar okunsun mu?") == false)
							{
								return "Aynı Barkod";
							}
						}
					}
				}

				if (  Mainfrm.AYNITERAZIBARKODDAUYAR == 2 )
				{
					if ( teraziurunu == true)
					{
						// Mode 2 compares the raw text with the last accepted scan, so a prefixed
						// "2*X" after "X" does not count as a repeat.
						if (b == okunansonbarkod)
						{
                            BRAVANIX.lib.LTM_SesCal("BarkodHata.WAV");
                            if (FENLATIA.lib.LTM_onay("Aynı gramajlı barkod (" + b + ") bir önceki taramada okutuldu. Tekrar okunsun mu?") == false)
							{
								return "Aynı Barkod";
							}
						}
					}
				}
				

				// Updated only after every check has passed, so cancelled or refused scans never
				// become the comparison value.
				okunansonbarkod = b;

				// Hesaplanan tüm Değerlerin dokümandaki satırlara yazdırılıp, üst toplamların güncellendirmesi
				kdvtoptan = olcbirim * fiyat;
				// Quantity, total and packaging multiplier are scaled by the prefix: prefix 3,
				// quantity 2 and price 5 save quantity 6 and total 30, while the price stays per
				// unit.
				kalemikaydet(stokid, isimdeger, birimdegeri, olcbirim * ambcarpan, fiyat, kdvtoptan * ambcarpan, kdvdeger, iskonto1, iskonto2, iskonto3, ambalajcarpani * ambcarpan, ambalajbirimleri, kolikasamiktarary, kolikasa, false, ekbirimcarpan, olcubirimi,0,ea,eb,ec,"" );

				// A saved scan leaves delete mode and restores the entry box colour.
				silmemodu = false;
				
				btext.BackColor = orjinalrenk ;
				return "Kaydedildi";
		}		
	}
}
