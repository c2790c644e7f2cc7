/*
 * Loads the program's settings into static fields of Mainfrm in three passes. It first assigns
 * hard-coded defaults. It then reads every TANIM/DEGER row of the ayar table in the SQL Server CE
 * database and overwrites the matching field. Next it parses name=value lines from
 * AyarLEDWindowsCE.led into the first set of layout fields. Last, if AyarLEDWindowsCE2.led exists,
 * it fills the underscore-prefixed second set and sets IKINCILAYAR; each later pass can overwrite
 * what an earlier one left, so a key found in no source keeps its default.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;

namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The method is static and returns nothing, so callers see its result only through the
		/// static fields it assigns. Fields left out of the defaults region, such as FIRMAISIM, PPC
		/// or TERMINALID, are not reset here. On a second call they keep the previous run's value
		/// unless a row or line sets them again.
		/// </summary>
		public static void ayaroku()
		{
			// The connection is created but never opened explicitly. SqlCeDataAdapter.Fill opens a
			// closed connection itself and closes it again when it is done.
			SqlCeConnection lokalcon=new SqlCeConnection("DataSource=LEDMobil_DB");
		
					#region Variable initializations
				// Defaults are assigned before anything is read, so a setting with no row in the
				// table and no line in a file still has a defined value. A row or line found later
				// overwrites only its own field. Of the module flags, only MODULSATISFATURA starts
				// enabled.
				MODULSATISFATURA=true;
				MODULSATISIRSALIYE=false;
				MODULALISFATURA=false;
				MODULALISIRSALIYE=false;
				MODULSATISSIPARIS=false;
				MODULALISSIPARIS=false;
				MODULSATISIADEFATURA=false;
				MODULSATISIADEIRSALIYE=false;
				MODULALISIADEFATURA=false;
				MODULALISIADEIRSALIYE=false;
				MODULPERAKENDESATIS=false;
				YENICARIACABILIR=false;
				YAZICIOZELAYAR="";
				YAZDIRMABEKLEMEMS=0;
				// TEVKIFATUYGULANABILIR starts true and KDVDEGISTIREBILIR starts false. Both can
				// be replaced by table rows with the same key.
				TEVKIFATUYGULANABILIR=true;
				KDVDEGISTIREBILIR=false;
				KREDILIMITASIMI=0;
				VADELIMITASIMI=0;
				CHSECIMSIRA=0;
				CHSECIMKLAVYE=false;
				STOKSECIMSIRA=0;
				STOKSECIMKLAVYE=false;
				STOKSECIMSIFIRLARIGOSTER=0;
				BARKODLUCARISECIM=0;
				EKRANMOD=0;
				SIFIRFIYATLIKAYIT=0;
				KALEMSILUYARI=false;
				// EVRAKKAPATUYARI and YAZDIRMASOR start true, while KALEMSILUYARI just above
				// starts false. These are the only warning or prompt flags set to true by default
				// here.
				EVRAKKAPATUYARI=true;
				YAZDIRMASOR=true;
				ROOTCALISMASEKLI=0;
				COKLUROOT=0;
				// Both selection-field settings are plain strings. A table row replaces each one
				// whole with its DEGER text, with no length or content check in this method.
				CARISECIMALANLAR=@"00";
				STOKSECIMALANLAR=@"000";
				// This default is an integer literal, but the field is later filled through
				// ayardoubleoku rather than ayarintegeroku.
				PERAKENDESATISMAXTUTAR=600000;
				ALTCARIBAKIYELERI=0;
				ZIYARETAYAR=0;
				GPSAYAR=0;
				GPSETIKETLEMECH=0;
				GPSETIKETLEMEEVRAK=0;
				GPSETIKETLEMEZIYARET=0;
				KILOMETREAYAR=0;
				KMDEGER_ESKIKM=0;
				// KMDEGER_YENIKM starts at -1 while KMDEGER_ESKIKM starts at 0, so an untouched
				// KMDEGER_YENIKM differs from a stored 0.
				KMDEGER_YENIKM=-1;
				CEKSENETCALISMASEKLI=0;
				CEKSENETTAHSILATAYAR=0;
				// All of the numbered permission options, 1 through 7 and 99, start at 1, while
				// most other integer settings in this region start at 0.
				YETKIOPSIYON1=1;
				YETKIOPSIYON2=1;
				YETKIOPSIYON3=1;
				YETKIOPSIYON4=1;
				YETKIOPSIYON5=1;
				YETKIOPSIYON6=1;
				YETKIOPSIYON7=1;
				YETKIOPSIYON99=1;
				ONLINE=false;
				// The server addresses, SERVERPORT and GPRSMETOD are only fallbacks. Table rows
				// with the same key replace them.
				WANSERVERIP=@"203.0.113.10";
				LANSERVERIP=@"192.168.1.99";
				SERVERPORT=5616;
				GPRSMETOD=1;
				// All three port numbers start at 0. After the first layout file is read, a value
				// of 0 in the collection or report port is treated as "use COMPORT".
				COMPORT=0;
				COMPORTTAHSILAT=0;
				COMPORTRAPOR=0;
				#endregion
				
				
			
			
			// Everything in this block runs under an empty catch. A missing table, a failing query
			// or a conversion that throws ends the row loop without any message. Rows already
			// processed keep their new values, and every later row is skipped, so those fields
			// stay at their defaults.
			try
			{
				SqlCeCommand lokalcom=lokalcon.CreateCommand();
				// The query selects every column of every row, but only TANIM and DEGER are used
				// below. With no ORDER BY, rows arrive in whatever order the engine returns them.
				lokalcom.CommandText=@"select a.* from ayar a";
				SqlCeDataAdapter lokaldataadapter=new SqlCeDataAdapter(lokalcom);
				DataSet lokaldataset=new DataSet();
				// Fill loads the whole result into one table, Tables[0], which the loop then walks
				// by index.
				lokaldataadapter.Fill(lokaldataset);
				// The connection is disposed as soon as Fill returns. The DataSet holds its own
				// copy of the rows, so the loop below needs no open connection.
				lokalcon.Dispose();
				
				// Each row is tested against every key below, because the ifs have no else. A
				// TANIM that matches no key is ignored. If two rows share a TANIM, the later one
				// in the result wins because it is applied last.
				for (int i=0; i<lokaldataset.Tables[0].Rows.Count; i++)
				{
					string tanim=lokaldataset.Tables[0].Rows[i][@"TANIM"].ToString();
					// ToString turns a DBNull DEGER into an empty string rather than null, so
					// every helper below receives a string.
					string deger=lokaldataset.Tables[0].Rows[i][@"DEGER"].ToString();
					
					
					#region Ayar dosyasindan okuma
					//Ayarlardan boolean okuma
					if (tanim==@"POCKETPC") ayarbooleanoku(ref PPC, deger);
					// Plain string settings are copied verbatim, with no trimming or conversion.
					// The test on tanim is exact and case-sensitive, so a key stored in a
					// different case matches nothing.
					if (tanim==@"FIRMAISIM") FIRMAISIM=deger;
					if (tanim==@"TERMINALKULLANICISI") TERMINALKULLANICISI=deger;
					
					if (tanim==@"CARISECIMALANLAR") CARISECIMALANLAR=deger;
					if (tanim==@"STOKSECIMALANLAR") STOKSECIMALANLAR=deger;
					
					if (tanim==@"EKSISATABILIR") ayarbooleanoku(ref EKSISATABILIR, deger);
					if (tanim==@"FIYATDEGISTIR") ayarbooleanoku(ref FIYATDEGISTIR, deger);
					if (tanim==@"CARIISKONTODEGISTIR") ayarbooleanoku(ref CARIISKONTODEGISTIR, deger);
					if (tanim==@"KALEMISKONTODEGISTIR") ayarbooleanoku(ref KALEMISKONTODEGISTIR, deger);
					if (tanim==@"KALEMISKONTO1DEGISTIR") ayarbooleanoku(ref KALEMISKONTO1DEGISTIR, deger);
					if (tanim==@"KALEMISKONTO2DEGISTIR") ayarbooleanoku(ref KALEMISKONTO2DEGISTIR, deger);
					if (tanim==@"KALEMISKONTO3DEGISTIR") ayarbooleanoku(ref KALEMISKONTO3DEGISTIR, deger);
					// The module flags use table keys identical to their field names. A row for
					// any of them overrides the default set at the top of the method.
					if (tanim==@"MODULSATISFATURA") ayarbooleanoku(ref MODULSATISFATURA, deger);
					if (tanim==@"MODULSATISIRSALIYE") ayarbooleanoku(ref MODULSATISIRSALIYE, deger);
					if (tanim==@"MODULALISFATURA") ayarbooleanoku(ref MODULALISFATURA, deger);
					if (tanim==@"MODULALISIRSALIYE") ayarbooleanoku(ref MODULALISIRSALIYE, deger);
					if (tanim==@"MODULSATISSIPARIS") ayarbooleanoku(ref MODULSATISSIPARIS, deger);
					if (tanim==@"MODULALISSIPARIS") ayarbooleanoku(ref MODULALISSIPARIS, deger);
					if (tanim==@"MODULSATISIADEFATURA") ayarbooleanoku(ref MODULSATISIADEFATURA, deger);
					if (tanim==@"MODULSATISIADEIRSALIYE") ayarbooleanoku(ref MODULSATISIADEIRSALIYE, deger);
					if (tanim==@"MODULALISIADEFATURA") ayarbooleanoku(ref MODULALISIADEFATURA, deger);
					if (tanim==@"MODULALISIADEIRSALIYE") ayarbooleanoku(ref MODULALISIADEIRSALIYE, deger);
					if (tanim==@"MODULPERAKENDESATIS") ayarbooleanoku(ref MODULPERAKENDESATIS, deger);
					// The row key EKBILGI is stored in the field EKMETINS, so the key and the
					// field name differ here.
					if (tanim==@"EKBILGI") EKMETINS=deger;
					if (tanim==@"YENICARIACABILIR") ayarbooleanoku(ref YENICARIACABILIR, deger);
					if (tanim==@"IADEDEPOHAREKETLENDIR") ayarbooleanoku(ref IADEDEPOHAREKETLENDIR, deger);
					if (tanim==@"ALISIADEDEPOHAREKETLENDIR") ayarbooleanoku(ref ALISIADEDEPOHAREKETLENDIR, deger);
					// Whatever this row sets does not last, because ONLINE is set to true again
					// once the table pass ends.
					if (tanim==@"ONLINE") ayarbooleanoku(ref ONLINE, deger);
					if (tanim==@"WANSERVERIP") WANSERVERIP=deger;
					if (tanim==@"LANSERVERIP") LANSERVERIP=deger;
					// Numeric settings pass the static field by ref, so ayarintegeroku assigns the
					// field directly instead of returning a value.
					if (tanim==@"SERVERPORT") ayarintegeroku(ref SERVERPORT, deger);
					if (tanim==@"GPRSMETOD") ayarintegeroku(ref GPRSMETOD, deger);
					if (tanim==@"PORT") ayarintegeroku(ref PORT, deger);
					if (tanim==@"WSSATIS_ONLINEMETOD") ayarintegeroku(ref WSSATIS_ONLINEMETOD, deger);
					if (tanim==@"TERMINALID") ayarintegeroku(ref TERMINALID, deger);
					
					//Ayarlardan tamsayı okuma
					if (tanim==@"TEVKIFATUYGULANABILIR") ayarbooleanoku(ref TEVKIFATUYGULANABILIR, deger);
					if (tanim==@"KDVDEGISTIREBILIR") ayarbooleanoku(ref KDVDEGISTIREBILIR, deger);
					// KREDILIMITASIMI and VADELIMITASIMI get defaults at the top of the method.
					// RISKLIMITASIMI and KDVCALISMASEKLI do not, so without a row they keep
					// whatever value they already had.
					if (tanim==@"KREDILIMITASIMI") ayarintegeroku(ref KREDILIMITASIMI, deger);
					if (tanim==@"VADELIMITASIMI") ayarintegeroku(ref VADELIMITASIMI, deger);
					if (tanim==@"RISKLIMITASIMI") ayarintegeroku(ref RISKLIMITASIMI, deger);
					if (tanim==@"KDVCALISMASEKLI") ayarintegeroku(ref KDVCALISMASEKLI, deger);
					if (tanim==@"CHSECIMSIRA") ayarintegeroku(ref CHSECIMSIRA, deger);
					if (tanim==@"STOKSECIMSIRA") ayarintegeroku(ref STOKSECIMSIRA, deger);
					if (tanim==@"CHSECIMKLAVYE") ayarbooleanoku(ref CHSECIMKLAVYE, deger);
					if (tanim==@"STOKSECIMKLAVYE") ayarbooleanoku(ref STOKSECIMKLAVYE, deger);
					if (tanim==@"STOKSECIMSIFIRLARIGOSTER") ayarintegeroku(ref STOKSECIMSIFIRLARIGOSTER, deger);
					if (tanim==@"BARKODLUCARISECIM") ayarintegeroku(ref BARKODLUCARISECIM, deger);
					if (tanim==@"ALTCARIBAKIYELERI") ayarintegeroku(ref ALTCARIBAKIYELERI, deger);
					
					if (tanim==@"EVRAKKAPATUYARI") ayarbooleanoku(ref EVRAKKAPATUYARI, deger);
					if (tanim==@"KALEMSILUYARI") ayarbooleanoku(ref KALEMSILUYARI, deger);
					if (tanim==@"SIFIRFIYATLIKAYIT") ayarintegeroku(ref SIFIRFIYATLIKAYIT, deger);
					if (tanim==@"YAZDIRMASOR") ayarbooleanoku(ref YAZDIRMASOR, deger);
					if (tanim==@"ROOTCALISMASEKLI") ayarintegeroku(ref ROOTCALISMASEKLI, deger);
					
					if (tanim==@"ZIYARETAYAR") ayarintegeroku(ref ZIYARETAYAR, deger);
					if (tanim==@"GPSAYAR") ayarintegeroku(ref GPSAYAR, deger);
					if (tanim==@"GPSETIKETLEMECH") ayarintegeroku(ref GPSETIKETLEMECH, deger);
					if (tanim==@"GPSETIKETLEMEEVRAK") ayarintegeroku(ref GPSETIKETLEMEEVRAK, deger);
					if (tanim==@"GPSETIKETLEMEZIYARET") ayarintegeroku(ref GPSETIKETLEMEZIYARET, deger);
					if (tanim==@"KILOMETREAYAR") ayarintegeroku(ref KILOMETREAYAR, deger);
					if (tanim==@"KMDEGER_ESKIKM") ayarintegeroku(ref KMDEGER_ESKIKM, deger);
					if (tanim==@"KMDEGER_YENIKM") ayarintegeroku(ref KMDEGER_YENIKM, deger);
					
					if (tanim==@"COKLUROOT") ayarintegeroku(ref COKLUROOT, deger);

					if (tanim==@"CEKSENETCALISMASEKLI") ayarintegeroku(ref CEKSENETCALISMASEKLI, deger);
					if (tanim==@"CEKSENETTAHSILATAYAR") ayarintegeroku(ref CEKSENETTAHSILATAYAR, deger);
					if (tanim==@"CEKSENETBAKIYESINIGOSTER") ayarintegeroku(ref CEKSENETBAKIYESINIGOSTER, deger);
					if (tanim==@"CEKSENETVADELIMITASIMI") ayarintegeroku(ref CEKSENETVADELIMITASIMI, deger);
					
					// The keys SIPARISTAHSILATTIPSOR and FATURATAHSILATTIPSOR are stored in fields
					// named SIPARISODEMETIPISOR and FATURAODEMETIPISOR. Searching for the key name
					// will not find where these fields are used.
					if (tanim==@"SIPARISTAHSILATTIPSOR") ayarintegeroku(ref SIPARISODEMETIPISOR, deger);
					if (tanim==@"FATURATAHSILATTIPSOR") ayarintegeroku(ref FATURAODEMETIPISOR, deger);

					if (tanim==@"SIPARISKREDILIMITUYGULA") ayarintegeroku(ref SIPARISKREDILIMITUYGULA, deger);
					if (tanim==@"IRSALIYEKREDILIMITUYGULA") ayarintegeroku(ref IRSALIYEKREDILIMITUYGULA, deger);
					
					if (tanim==@"HAROZELKODCALISMASEKLI") ayarintegeroku(ref HAROZELKODCALISMASEKLI, deger);
					if (tanim==@"FATURAOZELKODCALISMASEKLI") ayarintegeroku(ref FATURAOZELKODCALISMASEKLI, deger);
					if (tanim==@"FATURASIPARISNOSOR") ayarintegeroku(ref FATURASIPARISNOSOR, deger);

					if (tanim==@"POSCALISMASEKLI") ayarintegeroku(ref POSCALISMASEKLI, deger);
					if (tanim==@"KAMPANYACALISMASEKLI") ayarintegeroku(ref KAMPANYACALISMASEKLI, deger);
					if (tanim==@"SIPARISDEPOCALISMASEKLI") ayarintegeroku(ref SIPARISDEPOCALISMASEKLI, deger);

					if (tanim==@"KAMPANYASIPARISOPSIYON") ayarintegeroku(ref KAMPANYASIPARISOPSIYON, deger);
					if (tanim==@"EVRAKIPTALOPSIYON") ayarintegeroku(ref EVRAKIPTALOPSIYON, deger);
					
					if (tanim==@"GPSZIYARETAYAR") ayarintegeroku(ref GPSZIYARETAYAR, deger);
					if (tanim==@"GPSETIKETGONDERIM") ayarintegeroku(ref GPSETIKETGONDERIM, deger);
					if (tanim==@"TAPDKKONTROLU") ayarintegeroku(ref TAPDKKONTROLU, deger);
										
					// Every permission option has a key equal to its field name. Only options 1
					// through 7 and 99 are read; no other number is recognised.
					if (tanim==@"YETKIOPSIYON1") ayarintegeroku(ref YETKIOPSIYON1, deger);
					if (tanim==@"YETKIOPSIYON2") ayarintegeroku(ref YETKIOPSIYON2, deger);
					if (tanim==@"YETKIOPSIYON3") ayarintegeroku(ref YETKIOPSIYON3, deger);
					if (tanim==@"YETKIOPSIYON4") ayarintegeroku(ref YETKIOPSIYON4, deger);
					if (tanim==@"YETKIOPSIYON5") ayarintegeroku(ref YETKIOPSIYON5, deger);
					if (tanim==@"YETKIOPSIYON6") ayarintegeroku(ref YETKIOPSIYON6, deger);
					if (tanim==@"YETKIOPSIYON7") ayarintegeroku(ref YETKIOPSIYON7, deger);
					if (tanim==@"YETKIOPSIYON99") ayarintegeroku(ref YETKIOPSIYON99, deger);
					
					if (tanim==@"EKRANMOD") ayarintegeroku(ref EKRANMOD, deger);
					if (tanim==@"YAZDIRMABEKLEMEMS") ayarintegeroku(ref YAZDIRMABEKLEMEMS, deger);				
					// This row and FIYATLIMITYUZDEKONTROL are the only settings in the table pass
					// read through ayardoubleoku. All other numeric rows go through
					// ayarintegeroku.
					if (tanim==@"PERAKENDESATISMAXTUTAR") ayardoubleoku(ref PERAKENDESATISMAXTUTAR, deger);				
					if (tanim==@"STOKEKNITELIKLERKULLANILIYOR") ayarbooleanoku(ref STOKEKNITELIKLERKULLANILIYOR, deger);				
					if (tanim==@"ONCELIKLISTOKOPSIYONU") ayarintegeroku(ref ONCELIKLISTOKOPSIYONU, deger);	
					
					if (tanim==@"LOGCALISMASEKLI") ayarintegeroku(ref LOGCALISMASEKLI, deger);	
					if (tanim==@"ALISFIYATLARINIGOSTER") ayarintegeroku(ref ALISFIYATLARINIGOSTER, deger);					
					if (tanim==@"AYNITERAZIBARKODDAUYAR") ayarintegeroku(ref AYNITERAZIBARKODDAUYAR, deger);
					if (tanim==@"HARITALARIGOSTER") ayarintegeroku(ref HARITALARIGOSTER, deger);
					// HARITASUNUCU, like the other string settings, is taken from DEGER unchanged.
					if (tanim==@"HARITASUNUCU") HARITASUNUCU=deger;
					if (tanim==@"COKLUYUKLEME") ayarbooleanoku(ref COKLUYUKLEME, deger);
					if (tanim==@"YUKLEMESIFRELEME") ayarintegeroku(ref YUKLEMESIFRELEME, deger);
					if (tanim==@"BOSALTMASIFRELEME") ayarintegeroku(ref BOSALTMASIFRELEME, deger);
					if (tanim==@"SIFRE") SIFRE=deger;
					if (tanim==@"YUKLEMEDUZELT") ayarbooleanoku(ref YUKLEMEDUZELT, deger);
					if (tanim==@"IADEDUZELT") ayarbooleanoku(ref IADEDUZELT, deger);
					if (tanim==@"ARACYUKLEMEDEPOSECIM") ayarintegeroku(ref ARACYUKLEMEDEPOSECIM, deger);
					if (tanim==@"ARACBOSALTMADEPOSECIM") ayarintegeroku(ref ARACBOSALTMADEPOSECIM, deger);
					if (tanim==@"FIYATKRITER") ayarintegeroku(ref FIYATKRITER, deger);
					
					if (tanim==@"MAXFIYATAYAR") ayarintegeroku(ref MAXFIYATAYAR, deger);
					if (tanim==@"MAXISK1AYAR") ayarintegeroku(ref MAXISK1AYAR, deger);
					if (tanim==@"MAXISK2AYAR") ayarintegeroku(ref MAXISK2AYAR, deger);
					if (tanim==@"MAXISK3AYAR") ayarintegeroku(ref MAXISK3AYAR, deger);
					if (tanim==@"MINFIYATAYAR") ayarintegeroku(ref MINFIYATAYAR, deger);
					if (tanim==@"MINISK1AYAR") ayarintegeroku(ref MINISK1AYAR, deger);
					if (tanim==@"MINISK2AYAR") ayarintegeroku(ref MINISK2AYAR, deger);
					if (tanim==@"MINISK3AYAR") ayarintegeroku(ref MINISK3AYAR, deger);
					
					if (tanim==@"FIYATLIMITISKONTODUS") ayarintegeroku(ref FIYATLIMITISKONTODUS, deger);
					if (tanim==@"FIYATLIMITONTANIMLIFIYATLAR") ayarintegeroku(ref FIYATLIMITONTANIMLIFIYATLAR, deger);
					if (tanim==@"FIYATLIMITYUZDEKONTROL") ayardoubleoku(ref FIYATLIMITYUZDEKONTROL, deger);
					
					if (tanim==@"DEPOSECIMSEKLI") ayarintegeroku(ref DEPOSECIMSEKLI, deger);
					if (tanim==@"VARSAYILANDEPO") VARSAYILANDEPO=deger;
					
					if (tanim==@"BARKODKAPATMACIHAZTIPI") ayarintegeroku(ref BARKODKAPATMACIHAZTIPI, deger);

					if (tanim==@"CIKTIPROFILSECIMI") ayarintegeroku(ref CIKTIPROFILSECIMI, deger);
					
					if (tanim==@"CALISMASAATLIMITIVAR") ayarintegeroku(ref CALISMASAATLIMITIVAR, deger);
					// The working-hour bounds and AKTARIMTARIH are kept as raw strings. This
					// method does not parse them into times or dates.
					if (tanim==@"CALISMASAATIBASI") CALISMASAATIBASI=deger;
					if (tanim==@"CALISMASAATISONU") CALISMASAATISONU=deger;
					if (tanim==@"AKTARIMTARIH") AKTARIMTARIH=deger;
					
					if (tanim==@"STOKOZELKOD1SECIMVAR") ayarbooleanoku(ref STOKOZELKOD1SECIMVAR, deger);
					if (tanim==@"STOKOZELKOD2SECIMVAR") ayarbooleanoku(ref STOKOZELKOD2SECIMVAR, deger);
					if (tanim==@"STOKOZELKOD3SECIMVAR") ayarbooleanoku(ref STOKOZELKOD3SECIMVAR, deger);
					
					if (tanim==@"ISKONTOFIYATYANSITMA1") ayarbooleanoku(ref ISKONTOFIYATYANSITMA1, deger);
					if (tanim==@"ISKONTOFIYATYANSITMA2") ayarbooleanoku(ref ISKONTOFIYATYANSITMA2, deger);
					if (tanim==@"ISKONTOFIYATYANSITMA3") ayarbooleanoku(ref ISKONTOFIYATYANSITMA3, deger);
					if (tanim==@"ISKONTOFIYATYANSITMA4") ayarbooleanoku(ref ISKONTOFIYATYANSITMA4, deger);
					if (tanim==@"ISKONTOFIYATYANSITMA5") ayarbooleanoku(ref ISKONTOFIYATYANSITMA5, deger);
					if (tanim==@"ISKONTOFIYATYANSITMA_YUVARLAMA") ayarintegeroku(ref ISKONTOFIYATYANSITMA_YUVARLAMA, deger);
					if (tanim==@"ISKONTOFIYATYANSITMA_YONTEM") ayarintegeroku(ref ISKONTOFIYATYANSITMA_YONTEM, deger);
					
					if (tanim==@"URUNKISAISIMAYAR_DUZENLEME") ayarintegeroku(ref URUNKISAISIMAYAR_DUZENLEME, deger);
					if (tanim==@"URUNKISAISIMAYAR_CIKTI") ayarintegeroku(ref URUNKISAISIMAYAR_CIKTI, deger);

					if (tanim==@"MIKTARDEGISTIRMEKISITLAMASI") ayarintegeroku(ref MIKTARDEGISTIRMEKISITLAMASI, deger);
					
					if (tanim==@"YENICARIKDVOPSIYONU") ayarintegeroku(ref YENICARIKDVOPSIYONU, deger);
					
					if (tanim==@"BARKODONYUKLEMEMOD") ayarintegeroku(ref BARKODONYUKLEMEMOD, deger);
					
					if (tanim==@"COKLUTAHSILATMAKBUZU") ayarintegeroku(ref COKLUTAHSILATMAKBUZU, deger);
					
					if (tanim==@"EFATURACALISMASEKLI") ayarintegeroku(ref EFATURACALISMASEKLI, deger);

					if (tanim==@"EKSIMIKTARCALISMASEKLI") ayarintegeroku(ref EKSIMIKTARCALISMASEKLI, deger);
					if (tanim==@"BARKODDETAYCALISMASEKLI") ayarintegeroku(ref BARKODDETAYCALISMASEKLI, deger);

					// The key VADETARIHICALISMASEKLI is stored in FATURAVADETARIHCALISMASEKLI, so
					// the key and the field name differ.
					if (tanim==@"VADETARIHICALISMASEKLI") ayarintegeroku(ref FATURAVADETARIHCALISMASEKLI, deger);
					if (tanim==@"EVRAKACIKLAMACALISMASEKLI") ayarintegeroku(ref EVRAKACIKLAMACALISMASEKLI, deger);
					if (tanim==@"EVRAKACIKLAMAMETIN") EVRAKACIKLAMAMETIN=deger;
					
					// The program code and the web-service settings are plain string copies of
					// DEGER. None of them has a default in this method.
					if (tanim==@"PROGRAMKOD") PROGRAMKOD=deger;
					if (tanim==@"WSLISANSNO") WSLISANSNO=deger;
					if (tanim==@"WSKULLANICI") WSKULLANICI=deger;
					if (tanim==@"WSPAROLA") WSPAROLA=deger;
					if (tanim==@"WSURL") WSURL=deger;
					#endregion
					
					#region Dil ayarları okuma
					// The language row is written into another class's static, lang.CURRENTLANG,
					// instead of a Mainfrm field.
					if (tanim==@"DIL") lang.CURRENTLANG=deger;
					#endregion		
				}
				
			}
			catch{}
			
			// This line runs after the try/catch whatever happened there. ONLINE therefore ends
			// true regardless of its default or the ONLINE row.
			ONLINE=true;
			// Only EKRANMOD 1 changes KX and KY here, to 240 and 320. With any other value,
			// including the default 0, both keep whatever they held before the call.
			if (EKRANMOD==1)
			{
				KX=240;
				KY=320;
			}
			
			// The first layout file is optional. If it is absent, the layout fields and the port
			// fallback below are left untouched. This part runs outside the try, so an I/O error
			// here propagates to the caller.
			if (File.Exists(@"AyarLEDWindowsCE.led")) 
			{
				int ocnt=0;
				string satir="";
				
				// File.OpenText reads the file as UTF-8 text.
				StreamReader sr=File.OpenText(@"AyarLEDWindowsCE.led");	
				
				
				#region Dosyadan yazıcı alanı ayarlarinin okunması
				
				// The loop ends after processing the line that reads exactly "//", so the marker
				// is parsed like any other line, or when the 200-line cap is reached. ocnt is 1
				// for the first line and 200 for the two-hundredth. On the next pass it becomes
				// 201 and breaks before reading again.
				for (ocnt=0; satir!=@"//"; )
				{
					ocnt++;
					if (ocnt>200) break;
					// At end of file ReadLine returns null, which never equals "//". A file
					// without the marker keeps looping until the 200-line cap, passing null to
					// param on each remaining pass.
					satir=sr.ReadLine();
					
					// tanim and deger come from the same line through param, with "=" as the
					// separator and indexes 1 and 2.
					string tanim=param(satir, 1, "=");
					string deger=param(satir, 2, "=");
					
					if (tanim==@"SAYFABOYUX") ayarintegeroku(ref SAYFABOYUX, deger);
					if (tanim==@"SAYFABOYUY") ayarintegeroku(ref SAYFABOYUY, deger);
					if (tanim==@"KAGITBOYU") ayarintegeroku(ref KAGITBOYU, deger);

					if (tanim==@"GENISCIKTI") ayarbooleanoku(ref GENISCIKTI, deger);

					// The three-ref ayarlabeloku fills a label's name, X and Y fields from one
					// value. The four-ref ayarlabeloku2 calls also fill an S field.
					if (tanim==@"CHKOD") ayarlabeloku(ref CHKOD, ref CHKOD_X, ref CHKOD_Y, deger);
					if (tanim==@"CHUNVAN") ayarlabeloku(ref CHUNVAN, ref CHUNVAN_X, ref CHUNVAN_Y, deger); 
					if (tanim==@"ADRES") ayarlabeloku(ref ADRES, ref ADRES_X, ref ADRES_Y, deger); 
					if (tanim==@"ILI") ayarlabeloku(ref ILI, ref ILI_X, ref ILI_Y, deger); 
					if (tanim==@"ILCESI") ayarlabeloku(ref ILCESI, ref ILCESI_X, ref ILCESI_Y, deger); 
					if (tanim==@"VERGIDAIRESI") ayarlabeloku(ref VERGIDAIRESI, ref VERGIDAIRESI_X, ref VERGIDAIRESI_Y, deger); 
					if (tanim==@"VERGINO") ayarlabeloku(ref VERGINO, ref VERGINO_X, ref VERGINO_Y, deger); 
					if (tanim==@"TAPDKNO") ayarlabeloku2(ref TAPDKNO, ref TAPDKNO_X, ref TAPDKNO_Y,ref TAPDKNO_S,deger);
				
					// The title and address lengths are plain integers read from the same kind of
					// line as the label entries.
					if (tanim==@"CHUNVANBOY") ayarintegeroku(ref CHUNVANBOY,deger);
					if (tanim==@"ADRESBOY") ayarintegeroku(ref ADRESBOY,deger);

					if (tanim==@"FATURANO") ayarlabeloku2(ref FATURANO, ref FATURANOX, ref FATURANOY, ref FATURANOS, deger);
					if (tanim==@"IRSALIYENO") ayarlabeloku(ref IRSALIYENO, ref IRSALIYENOX, ref IRSALIYENOY, deger);

					if (tanim==@"TARIH") ayarlabeloku2(ref TARIH, ref TARIHX, ref TARIHY, ref TARIHS, deger);
					if (tanim==@"SAAT") ayarlabeloku2(ref SAAT, ref SAATX, ref SAATY, ref SAATS, deger);
					if (tanim==@"FIILITARIH") ayarlabeloku2(ref FIILITARIH, ref FIILITARIHX, ref FIILITARIHY, ref FIILITARIHS, deger);
					if (tanim==@"VADETARIH") ayarlabeloku2(ref VADETARIH, ref VADETARIHX, ref VADETARIHY, ref VADETARIHS, deger);
					if (tanim==@"EVRAKACIKLAMA") ayarlabeloku2(ref EVRAKACIKLAMA, ref EVRAKACIKLAMAX, ref EVRAKACIKLAMAY, ref EVRAKACIKLAMAS, deger);
					if (tanim==@"ODEMESEKLI") ayarlabeloku2(ref ODEMESEKLI, ref ODEMESEKLIX, ref ODEMESEKLIY, ref ODEMESEKLIS, deger);
					if (tanim==@"EKMETIN") ayarlabeloku(ref EKMETIN, ref EKMETINX, ref EKMETINY, deger);

					if (tanim==@"EVRAKDEPO") ayarlabeloku2(ref EVRAKDEPO, ref EVRAKDEPOX, ref EVRAKDEPOY, ref EVRAKDEPOS, deger);
					if (tanim==@"TERMINAL") ayarlabeloku2(ref TERMINAL, ref TERMINALX, ref TERMINALY, ref TERMINALS, deger);

					if (tanim==@"METIN1") ayarlabeloku2(ref METIN1, ref METIN1X, ref METIN1Y, ref METIN1S, deger);
					if (tanim==@"METIN2") ayarlabeloku2(ref METIN2, ref METIN2X, ref METIN2Y, ref METIN2S, deger);
					if (tanim==@"METIN3") ayarlabeloku2(ref METIN3, ref METIN3X, ref METIN3Y, ref METIN3S, deger);
					if (tanim==@"METIN4") ayarlabeloku2(ref METIN4, ref METIN4X, ref METIN4Y, ref METIN4S, deger);
					if (tanim==@"METIN5") ayarlabeloku2(ref METIN5, ref METIN5X, ref METIN5Y, ref METIN5S, deger);
					if (tanim==@"METIN6") ayarlabeloku2(ref METIN6, ref METIN6X, ref METIN6Y, ref METIN6S, deger);
					if (tanim==@"METIN7") ayarlabeloku2(ref METIN7, ref METIN7X, ref METIN7Y, ref METIN7S, deger);
					if (tanim==@"METIN8") ayarlabeloku2(ref METIN8, ref METIN8X, ref METIN8Y, ref METIN8S, deger);
					if (tanim==@"METIN9") ayarlabeloku2(ref METIN9, ref METIN9X, ref METIN9Y, ref METIN9S, deger);
					
					if (tanim==@"TAHSILATMETIN1") ayarlabeloku2(ref TAHSILATMETIN1, ref TAHSILATMETIN1X, ref TAHSILATMETIN1Y, ref TAHSILATMETIN1S, deger);
					if (tanim==@"TAHSILATMETIN2") ayarlabeloku2(ref TAHSILATMETIN2, ref TAHSILATMETIN2X, ref TAHSILATMETIN2Y, ref TAHSILATMETIN2S, deger);
					if (tanim==@"TAHSILATMETIN3") ayarlabeloku2(ref TAHSILATMETIN3, ref TAHSILATMETIN3X, ref TAHSILATMETIN3Y, ref TAHSILATMETIN3S, deger);
					
					if (tanim==@"ETTN") ayarlabeloku2(ref ETTN, ref ETTNX, ref ETTNY, ref ETTNS, deger);
					
					// The item-area settings KALEMBASLANGIC, KALEMSAYISI and KALEMDIKEYGENISLIK
					// are integers. KALEMDETAYTASARIM is a flag.
					if (tanim==@"KALEMBASLANGIC") ayarintegeroku(ref KALEMBASLANGIC,deger);
					if (tanim==@"KALEMSAYISI") ayarintegeroku(ref KALEMSAYISI,deger);
					if (tanim==@"KALEMDIKEYGENISLIK") ayarintegeroku(ref KALEMDIKEYGENISLIK,deger);
					if (tanim==@"KALEMDETAYTASARIM") ayarbooleanoku(ref KALEMDETAYTASARIM,deger);

					
					if (tanim==@"STOKISIM_WORDWRAP") ayarbooleanoku(ref STOKISIM_WORDWRAP,deger);
					// The item-column entries use the ayarlabeloku overload with a fourth _TOP
					// field, so each column gets four outputs from one line instead of three.
					if (tanim==@"STOKKOD") ayarlabeloku(ref STOKKOD, ref STOKKODX, ref STOKKODY, ref STOKKOD_TOP, deger);
					if (tanim==@"STOKISIM") ayarlabeloku(ref STOKISIM, ref STOKISIMX, ref STOKISIMY, ref STOKISIM_TOP, deger);
					if (tanim==@"MIKTAR") ayarlabeloku(ref MIKTAR, ref MIKTARX, ref MIKTARY, ref MIKTAR_TOP, deger);
					if (tanim==@"BIRIM") ayarlabeloku(ref BIRIM, ref BIRIMX, ref BIRIMY, ref BIRIM_TOP, deger);
					if (tanim==@"FIYAT") ayarlabeloku(ref FIYAT, ref FIYATX, ref FIYATY, ref FIYAT_TOP, deger);
					if (tanim==@"KDV") ayarlabeloku(ref KDV, ref KDVX, ref KDVY, ref KDV_TOP, deger);
					if (tanim==@"KI") ayarlabeloku(ref KI, ref KIX, ref KIY, ref KI_TOP, deger);
					if (tanim==@"KI1") ayarlabeloku(ref KI1, ref KI1X, ref KI1Y, ref KI1_TOP, deger);
					if (tanim==@"KI2") ayarlabeloku(ref KI2, ref KI2X, ref KI2Y, ref KI2_TOP, deger);
					if (tanim==@"KI3") ayarlabeloku(ref KI3, ref KI3X, ref KI3Y, ref KI3_TOP, deger);
					if (tanim==@"SATIRCARIISKONTO1") ayarlabeloku(ref SATIRCARIISKONTO1, ref SATIRCARIISKONTO1X, ref SATIRCARIISKONTO1Y, ref SATIRCARIISKONTO1_TOP, deger);
					if (tanim==@"SATIRCARIISKONTO2") ayarlabeloku(ref SATIRCARIISKONTO2, ref SATIRCARIISKONTO2X, ref SATIRCARIISKONTO2Y, ref SATIRCARIISKONTO2_TOP, deger);
					if (tanim==@"TUTAR") ayarlabeloku(ref TUTAR, ref TUTARX, ref TUTARY, ref TUTAR_TOP, deger);
					if (tanim==@"MAMBALAJ") ayarlabeloku(ref MAMBALAJ, ref MAMBALAJX, ref MAMBALAJY, ref MAMBALAJ_TOP, deger);
					if (tanim==@"BAMBALAJ") ayarlabeloku(ref BAMBALAJ, ref BAMBALAJX, ref BAMBALAJY, ref BAMBALAJ_TOP, deger);
					if (tanim==@"TEMELMIKTAR") ayarlabeloku(ref TEMELMIKTAR, ref TEMELMIKTARX, ref TEMELMIKTARY, ref TEMELMIKTAR_TOP, deger);
					if (tanim==@"TEMELBIRIM") ayarlabeloku(ref TEMELBIRIM, ref TEMELBIRIMX, ref TEMELBIRIMY, ref TEMELBIRIM_TOP, deger);
					if (tanim==@"TEMELFIYAT") ayarlabeloku(ref TEMELFIYAT, ref TEMELFIYATX, ref TEMELFIYATY, ref TEMELFIYAT_TOP, deger);
					

					// MIKTARBASAMAK is read only from this first file. The second layout has no
					// key for it.
					if (tanim==@"MIKTARBASAMAK") ayarintegeroku(ref MIKTARBASAMAK, deger);

					if (tanim==@"MIKTARGRAMAJ") ayarlabeloku(ref MIKTARGRAMAJ, ref MIKTARGRAMAJX, ref MIKTARGRAMAJY, ref MIKTARGRAMAJ_TOP, deger);
					if (tanim==@"BIRIMGRAMAJ") ayarlabeloku(ref BIRIMGRAMAJ, ref BIRIMGRAMAJX, ref BIRIMGRAMAJY, ref BIRIMGRAMAJ_TOP, deger);
					if (tanim==@"MIKTARBRUTGRAMAJ") ayarlabeloku(ref MIKTARBRUTGRAMAJ, ref MIKTARBRUTGRAMAJX, ref MIKTARBRUTGRAMAJY, ref MIKTARBRUTGRAMAJ_TOP, deger);
					if (tanim==@"BIRIMBRUTGRAMAJ") ayarlabeloku(ref BIRIMBRUTGRAMAJ, ref BIRIMBRUTGRAMAJX, ref BIRIMBRUTGRAMAJY, ref BIRIMBRUTGRAMAJ_TOP, deger);
					if (tanim==@"MIKTARUZUNLUK") ayarlabeloku(ref MIKTARUZUNLUK, ref MIKTARUZUNLUKX, ref MIKTARUZUNLUKY, ref MIKTARUZUNLUK_TOP, deger);
					if (tanim==@"BIRIMUZUNLUK") ayarlabeloku(ref BIRIMUZUNLUK, ref BIRIMUZUNLUKX, ref BIRIMUZUNLUKY, ref BIRIMUZUNLUK_TOP, deger);
					if (tanim==@"MIKTARALAN") ayarlabeloku(ref MIKTARALAN, ref MIKTARALANX, ref MIKTARALANY, ref MIKTARALAN_TOP, deger);
					if (tanim==@"BIRIMALAN") ayarlabeloku(ref BIRIMALAN, ref BIRIMALANX, ref BIRIMALANY, ref BIRIMALAN_TOP, deger);
					if (tanim==@"MIKTARHACIM") ayarlabeloku(ref MIKTARHACIM, ref MIKTARHACIMX, ref MIKTARHACIMY, ref MIKTARHACIM_TOP, deger);
					if (tanim==@"BIRIMHACIM") ayarlabeloku(ref BIRIMHACIM, ref BIRIMHACIMX, ref BIRIMHACIMY, ref BIRIMHACIM_TOP, deger);
					if (tanim==@"MIKTARSIVIHACIM") ayarlabeloku(ref MIKTARSIVIHACIM, ref MIKTARSIVIHACIMX, ref MIKTARSIVIHACIMY, ref MIKTARSIVIHACIM_TOP, deger);
					if (tanim==@"BIRIMSIVIHACIM") ayarlabeloku(ref BIRIMSIVIHACIM, ref BIRIMSIVIHACIMX, ref BIRIMSIVIHACIMY, ref BIRIMSIVIHACIM_TOP, deger);
					if (tanim==@"MIKTAREKNITELIK") ayarlabeloku(ref MIKTAREKNITELIK, ref MIKTAREKNITELIKX, ref MIKTAREKNITELIKY, ref MIKTAREKNITELIK_TOP, deger);
					if (tanim==@"BIRIMEKNITELIK") ayarlabeloku(ref BIRIMEKNITELIK, ref BIRIMEKNITELIKX, ref BIRIMEKNITELIKY, ref BIRIMEKNITELIK_TOP, deger);
					
					
					if (tanim==@"ALTTOPLAMBASLANGIC") ayarintegeroku(ref ALTTOPLAMBASLANGIC,deger);
					if (tanim==@"ALTTOPLAMACIKLAMALARIYAZ") ayarbooleanoku(ref ALTTOPLAMACIKLAMALARIYAZ,deger);
					// Most totals here use ayarbooleanoku2, which fills a flag and a second S
					// field from one value. The second layout file reads most of these totals with
					// plain ayarbooleanoku.
					if (tanim==@"MALTOPLAM") ayarbooleanoku2(ref MALTOPLAM, ref MALTOPLAMS, deger);
					if (tanim==@"KALEMISKONTOTOPLAM") ayarbooleanoku2(ref KALEMISKONTOTOPLAM, ref KALEMISKONTOTOPLAMS, deger);
					if (tanim==@"CARIISKONTOTOPLAM") ayarbooleanoku2(ref CARIISKONTOTOPLAM, ref CARIISKONTOTOPLAMS, deger);
					if (tanim==@"CARIISKONTO1TOPLAM") ayarbooleanoku2(ref CARIISKONTO1TOPLAM, ref CARIISKONTO1TOPLAMS, deger);
					if (tanim==@"CARIISKONTO2TOPLAM") ayarbooleanoku2(ref CARIISKONTO2TOPLAM, ref CARIISKONTO2TOPLAMS, deger);
					if (tanim==@"ISKONTOTOPLAM") ayarbooleanoku2(ref ISKONTOTOPLAM, ref	ISKONTOTOPLAMS, deger);
					if (tanim==@"MATRAH") ayarbooleanoku2(ref MATRAH, ref MATRAHS, deger);
					if (tanim==@"MATRAH1") ayarbooleanoku2(ref MATRAH1, ref MATRAH1S, deger);
					if (tanim==@"MATRAH8") ayarbooleanoku2(ref MATRAH8, ref MATRAH8S, deger);
					if (tanim==@"MATRAH18") ayarbooleanoku2(ref MATRAH18, ref MATRAH18S, deger);
					if (tanim==@"MATRAHDEGISKEN") ayarbooleanoku2(ref MATRAHDEGISKEN, ref MATRAHDEGISKENS, deger);
					if (tanim==@"KDVTOPLAM") ayarbooleanoku2(ref KDVTOPLAM, ref KDVTOPLAMS, deger);
					if (tanim==@"KDV1") ayarbooleanoku2(ref KDV1TOPLAM, ref KDV1TOPLAMS, deger);
					if (tanim==@"KDV8") ayarbooleanoku2(ref KDV8TOPLAM, ref KDV8TOPLAMS, deger);
					if (tanim==@"KDV18") ayarbooleanoku2(ref KDV18TOPLAM, ref KDV18TOPLAMS, deger);
					if (tanim==@"KDVDEGISKEN") ayarbooleanoku2(ref KDVDEGISKEN, ref KDVDEGISKENS, deger);
					
					if (tanim==@"GENELTOPLAM") ayarbooleanoku2(ref GENELTOPLAM, ref GENELTOPLAMS, deger);

					if(tanim==@"FATURAALTIGENELTOPLAMYAZIYLA") ayarbooleanoku(ref FATURAALTIGENELTOPLAMYAZIYLA, deger);
					
					if (tanim==@"SONBAKIYE") ayarbooleanoku2(ref SONBAKIYE, ref SONBAKIYES, deger);
					if (tanim==@"SONBAKIYETAHSILAT") ayarbooleanoku2(ref SONBAKIYETAHSILAT, ref SONBAKIYETAHSILATS, deger);
					
					if (tanim==@"SIMDIKIBAKIYE") ayarbooleanoku2(ref SIMDIKIBAKIYE, ref SIMDIKIBAKIYES, deger);
					if (tanim==@"SIMDIKIBAKIYETAHSILAT") ayarbooleanoku2(ref SIMDIKIBAKIYETAHSILAT, ref SIMDIKIBAKIYETAHSILATS, deger);

					if (tanim==@"HARICBAKIYE") ayarbooleanoku2(ref HARICBAKIYE, ref HARICBAKIYES, deger);
					if (tanim==@"HARICBAKIYETAHSILAT") ayarbooleanoku2(ref HARICBAKIYETAHSILAT, ref HARICBAKIYETAHSILATS, deger);

					if (tanim==@"SONCEKBAKIYE") ayarbooleanoku2(ref SONCEKBAKIYE, ref SONCEKBAKIYES, deger);
					if (tanim==@"SONCEKBAKIYETAHSILAT") ayarbooleanoku2(ref SONCEKBAKIYETAHSILAT, ref SONCEKBAKIYETAHSILATS, deger);

					if (tanim==@"SONSENETBAKIYE") ayarbooleanoku2(ref SONSENETBAKIYE, ref SONSENETBAKIYES, deger);
					if (tanim==@"SONSENETBAKIYETAHSILAT") ayarbooleanoku2(ref SONSENETBAKIYETAHSILAT, ref SONSENETBAKIYETAHSILATS, deger);

					if (tanim==@"BIRIMALTTOPLAM") ayarbooleanoku(ref BIRIMALTTOPLAM, deger);
					if (tanim==@"BIRIMAMBALAJALTTOPLAM") ayarbooleanoku(ref BIRIMAMBALAJALTTOPLAM, deger);

					// Unlike the totals above, the two grand-total labels use the three-ref
					// ayarlabeloku and so carry a position but no S field.
					if (tanim==@"GENELTOPLAMRAKAMLA") ayarlabeloku(ref GENELTOPLAMRAKAMLA, ref GENELTOPLAMRAKAMLAX, ref GENELTOPLAMRAKAMLAY, deger); 
					if (tanim==@"GENELTOPLAMYAZIYLA") ayarlabeloku(ref GENELTOPLAMYAZIYLA, ref GENELTOPLAMYAZIYLAX, ref GENELTOPLAMYAZIYLAY, deger);
					
					// The Bluetooth, COM port and printer-address settings are read only from this
					// first file. The second layout file has no such keys, so both layouts share
					// these values.
					if (tanim==@"BLUETOOTH") ayarbooleanoku(ref BLUETOOTH, deger);
					if (tanim==@"COMPORT") ayarintegeroku(ref COMPORT, deger);
					if (tanim==@"COMPORTTAHSILAT") ayarintegeroku(ref COMPORTTAHSILAT, deger);
					if (tanim==@"COMPORTRAPOR") ayarintegeroku(ref COMPORTRAPOR, deger);
					if (tanim==@"COMPORTIRSALIYE") ayarintegeroku(ref COMPORTIRSALIYE, deger);
					if (tanim==@"CIKTIISIM") CIKTIISIM=deger; 
					if (tanim==@"HAROZELKOD") ayarlabeloku2(ref HAROZELKOD, ref HAROZELKODX, ref HAROZELKODY, ref HAROZELKODS, deger); 
					if (tanim==@"FATURAOZELKOD") ayarlabeloku2(ref FATURAOZELKOD, ref FATURAOZELKODX, ref FATURAOZELKODY, ref FATURAOZELKODS, deger); 
					if (tanim==@"FATURASIPARISNO") ayarlabeloku2(ref FATURASIPARISNO, ref FATURASIPARISNOX, ref FATURASIPARISNOY, ref FATURASIPARISNOS, deger); 
					// This replaces the empty-string default from the top of the method whenever
					// the key appears in the file.
					if (tanim==@"YAZICIOZELAYAR") YAZICIOZELAYAR=deger; 
					if (tanim==@"YAZICI1BLUETOOTHADRES") YAZICI1BLUETOOTHADRES=deger; 
					if (tanim==@"YAZICI2BLUETOOTHADRES") YAZICI2BLUETOOTHADRES=deger; 
					if (tanim==@"FATURATAHSILAT") ayarbooleanoku2(ref FATURATAHSILAT, ref FATURATAHSILATS, deger);
				}
				#endregion
				
				// A collection or report port left at 0 takes COMPORT. For example, COMPORT=3 with
				// no COMPORTTAHSILAT line gives COMPORTTAHSILAT=3. This runs only when the first
				// file exists, so without that file all three ports stay 0.
				if (COMPORTTAHSILAT==0) COMPORTTAHSILAT=COMPORT;
				if (COMPORTRAPOR==0) COMPORTRAPOR=COMPORT;
				
				
				// Close releases the file once the parsing loop has finished.
				sr.Close();

			}
			
			//IKINCILAYAR var mı?
			if (File.Exists(@"AyarLEDWindowsCE2.led")) 
			{
				// IKINCILAYAR is set as soon as the file exists, before any line is parsed, so it
				// is true even when the file holds no usable keys.
				IKINCILAYAR=true;
				
				int ocnt=0;
				string satir="";
				
				// The second file uses the same name=value format, the same "//" marker and the
				// same 200-line cap as the first.
				StreamReader sr=File.OpenText(@"AyarLEDWindowsCE2.led");	
				
				
				#region Dosyadan yazıcı alanı ayarlarinin okunması
				
				for (ocnt=0; satir!=@"//"; )
				{
					ocnt++;
					if (ocnt>200) break;
					satir=sr.ReadLine();
					
					string tanim=param(satir, 1, "=");
					string deger=param(satir, 2, "=");
					
					
					// The keys match those of the first file, but every value goes into the
					// underscore-prefixed field. Both layouts can therefore be held at the same
					// time.
					if (tanim==@"SAYFABOYUX") ayarintegeroku(ref _SAYFABOYUX, deger);
					if (tanim==@"SAYFABOYUY") ayarintegeroku(ref _SAYFABOYUY, deger);
					if (tanim==@"KAGITBOYU") ayarintegeroku(ref _KAGITBOYU, deger);

					if (tanim==@"GENISCIKTI") ayarbooleanoku(ref _GENISCIKTI, deger);

					if (tanim==@"CHKOD") ayarlabeloku(ref _CHKOD, ref _CHKOD_X, ref _CHKOD_Y, deger);
					if (tanim==@"CHUNVAN") ayarlabeloku(ref _CHUNVAN, ref _CHUNVAN_X, ref _CHUNVAN_Y, deger); 
					if (tanim==@"ADRES") ayarlabeloku(ref _ADRES, ref _ADRES_X, ref _ADRES_Y, deger); 
					if (tanim==@"ILI") ayarlabeloku(ref _ILI, ref _ILI_X, ref _ILI_Y, deger); 
					if (tanim==@"ILCESI") ayarlabeloku(ref _ILCESI, ref _ILCESI_X, ref _ILCESI_Y, deger); 
					if (tanim==@"VERGIDAIRESI") ayarlabeloku(ref _VERGIDAIRESI, ref _VERGIDAIRESI_X, ref _VERGIDAIRESI_Y, deger); 
					if (tanim==@"VERGINO") ayarlabeloku(ref _VERGINO, ref _VERGINO_X, ref _VERGINO_Y, deger); 
					if (tanim==@"TAPDKNO") ayarlabeloku2(ref _TAPDKNO, ref _TAPDKNO_X, ref _TAPDKNO_Y,ref _TAPDKNO_S,deger);
				
					if (tanim==@"CHUNVANBOY") ayarintegeroku(ref _CHUNVANBOY,deger);
					if (tanim==@"ADRESBOY") ayarintegeroku(ref _ADRESBOY,deger);

					if (tanim==@"FATURANO") ayarlabeloku2(ref _FATURANO, ref _FATURANOX, ref _FATURANOY, ref _FATURANOS, deger);
					if (tanim==@"IRSALIYENO") ayarlabeloku(ref _IRSALIYENO, ref _IRSALIYENOX, ref _IRSALIYENOY, deger);

					// TARIH, SAAT and FIILITARIH use the three-ref ayarlabeloku here, so this pass
					// sets no S field for them. In the first file the same keys go through
					// ayarlabeloku2.
					if (tanim==@"TARIH") ayarlabeloku(ref _TARIH, ref _TARIHX, ref _TARIHY, deger);
					if (tanim==@"SAAT") ayarlabeloku(ref _SAAT, ref _SAATX, ref _SAATY, deger);
					if (tanim==@"FIILITARIH") ayarlabeloku(ref _FIILITARIH, ref _FIILITARIHX, ref _FIILITARIHY, deger);
					if (tanim==@"VADETARIH") ayarlabeloku2(ref _VADETARIH, ref _VADETARIHX, ref _VADETARIHY, ref _VADETARIHS, deger);
					if (tanim==@"EVRAKACIKLAMA") ayarlabeloku2(ref _EVRAKACIKLAMA, ref _EVRAKACIKLAMAX, ref _EVRAKACIKLAMAY, ref _EVRAKACIKLAMAS, deger);
					if (tanim==@"ODEMESEKLI") ayarlabeloku2(ref _ODEMESEKLI, ref _ODEMESEKLIX, ref _ODEMESEKLIY, ref _ODEMESEKLIS, deger);
					if (tanim==@"EKMETIN") ayarlabeloku(ref _EKMETIN, ref _EKMETINX, ref _EKMETINY, deger);

					if (tanim==@"EVRAKDEPO") ayarlabeloku2(ref _EVRAKDEPO, ref _EVRAKDEPOX, ref _EVRAKDEPOY, ref _EVRAKDEPOS, deger);
					if (tanim==@"TERMINAL") ayarlabeloku2(ref _TERMINAL, ref _TERMINALX, ref _TERMINALY, ref _TERMINALS, deger);
					
					// KALEMDIKEYGENISLIK, KALEMDETAYTASARIM and STOKISIM_WORDWRAP are not read in
					// this pass, so the second layout has no counterpart for them.
					if (tanim==@"KALEMBASLANGIC") ayarintegeroku(ref _KALEMBASLANGIC,deger);
					if (tanim==@"KALEMSAYISI") ayarintegeroku(ref _KALEMSAYISI,deger);
					
					// The item columns here fill name, X and Y only. The _TOP values set from the
					// first file have no counterpart in this pass, and SATIRCARIISKONTO1 and
					// SATIRCARIISKONTO2 are not read.
					if (tanim==@"STOKKOD") ayarlabeloku(ref _STOKKOD, ref _STOKKODX, ref _STOKKODY, deger);
					if (tanim==@"STOKISIM") ayarlabeloku(ref _STOKISIM, ref _STOKISIMX, ref _STOKISIMY, deger);
					if (tanim==@"MIKTAR") ayarlabeloku(ref _MIKTAR, ref _MIKTARX, ref _MIKTARY, deger);
					if (tanim==@"BIRIM") ayarlabeloku(ref _BIRIM, ref _BIRIMX, ref _BIRIMY, deger);
					if (tanim==@"KDV") ayarlabeloku(ref _KDV, ref _KDVX, ref _KDVY, deger);
					if (tanim==@"FIYAT") ayarlabeloku(ref _FIYAT, ref _FIYATX, ref _FIYATY, deger);
					if (tanim==@"KI") ayarlabeloku(ref _KI, ref _KIX, ref _KIY, deger);
					if (tanim==@"KI1") ayarlabeloku(ref _KI1, ref _KI1X, ref _KI1Y, deger);
					if (tanim==@"KI2") ayarlabeloku(ref _KI2, ref _KI2X, ref _KI2Y, deger);
					if (tanim==@"KI3") ayarlabeloku(ref _KI3, ref _KI3X, ref _KI3Y, deger);
					if (tanim==@"TUTAR") ayarlabeloku(ref _TUTAR, ref _TUTARX, ref _TUTARY, deger);
					if (tanim==@"MAMBALAJ") ayarlabeloku(ref _MAMBALAJ, ref _MAMBALAJX, ref _MAMBALAJY, deger);
					if (tanim==@"BAMBALAJ") ayarlabeloku(ref _BAMBALAJ, ref _BAMBALAJX, ref _BAMBALAJY, deger);
					if (tanim==@"TEMELMIKTAR") ayarlabeloku(ref _TEMELMIKTAR, ref _TEMELMIKTARX, ref _TEMELMIKTARY, deger);
					if (tanim==@"TEMELBIRIM") ayarlabeloku(ref _TEMELBIRIM, ref _TEMELBIRIMX, ref _TEMELBIRIMY, deger);
					if (tanim==@"TEMELFIYAT") ayarlabeloku(ref _TEMELFIYAT, ref _TEMELFIYATX, ref _TEMELFIYATY, deger);

					if (tanim==@"MIKTARGRAMAJ") ayarlabeloku(ref _MIKTARGRAMAJ, ref _MIKTARGRAMAJX, ref _MIKTARGRAMAJY, deger);
					if (tanim==@"BIRIMGRAMAJ") ayarlabeloku(ref _BIRIMGRAMAJ, ref _BIRIMGRAMAJX, ref _BIRIMGRAMAJY, deger);
					if (tanim==@"MIKTARBRUTGRAMAJ") ayarlabeloku(ref _MIKTARBRUTGRAMAJ, ref _MIKTARBRUTGRAMAJX, ref _MIKTARBRUTGRAMAJY, deger);
					if (tanim==@"BIRIMBRUTGRAMAJ") ayarlabeloku(ref _BIRIMBRUTGRAMAJ, ref _BIRIMBRUTGRAMAJX, ref _BIRIMBRUTGRAMAJY, deger);
					if (tanim==@"MIKTARUZUNLUK") ayarlabeloku(ref _MIKTARUZUNLUK, ref _MIKTARUZUNLUKX, ref _MIKTARUZUNLUKY, deger);
					if (tanim==@"BIRIMUZUNLUK") ayarlabeloku(ref _BIRIMUZUNLUK, ref _BIRIMUZUNLUKX, ref _BIRIMUZUNLUKY, deger);
					if (tanim==@"MIKTARALAN") ayarlabeloku(ref _MIKTARALAN, ref _MIKTARALANX, ref _MIKTARALANY, deger);
					if (tanim==@"BIRIMALAN") ayarlabeloku(ref _BIRIMALAN, ref _BIRIMALANX, ref _BIRIMALANY, deger);
					if (tanim==@"MIKTARHACIM") ayarlabeloku(ref _MIKTARHACIM, ref _MIKTARHACIMX, ref _MIKTARHACIMY, deger);
					if (tanim==@"BIRIMHACIM") ayarlabeloku(ref _BIRIMHACIM, ref _BIRIMHACIMX, ref _BIRIMHACIMY, deger);
					if (tanim==@"MIKTARSIVIHACIM") ayarlabeloku(ref _MIKTARSIVIHACIM, ref _MIKTARSIVIHACIMX, ref _MIKTARSIVIHACIMY, deger);
					if (tanim==@"BIRIMSIVIHACIM") ayarlabeloku(ref _BIRIMSIVIHACIM, ref _BIRIMSIVIHACIMX, ref _BIRIMSIVIHACIMY, deger);
					if (tanim==@"MIKTAREKNITELIK") ayarlabeloku(ref _MIKTAREKNITELIK, ref _MIKTAREKNITELIKX, ref _MIKTAREKNITELIKY, deger);
					if (tanim==@"BIRIMEKNITELIK") ayarlabeloku(ref _BIRIMEKNITELIK, ref _BIRIMEKNITELIKX, ref _BIRIMEKNITELIKY, deger);
					
					if (tanim==@"ALTTOPLAMBASLANGIC") ayarintegeroku(ref _ALTTOPLAMBASLANGIC,deger);
					if (tanim==@"ALTTOPLAMACIKLAMALARIYAZ") ayarbooleanoku(ref _ALTTOPLAMACIKLAMALARIYAZ,deger);
					// Most totals in this file are plain flags. Only MATRAHDEGISKEN, KDVDEGISKEN
					// and FATURATAHSILAT use ayarbooleanoku2 and so also set an S field.
					if (tanim==@"MALTOPLAM") ayarbooleanoku(ref _MALTOPLAM, deger);
					if (tanim==@"KALEMISKONTOTOPLAM") ayarbooleanoku(ref _KALEMISKONTOTOPLAM, deger);
					if (tanim==@"CARIISKONTOTOPLAM") ayarbooleanoku(ref _CARIISKONTOTOPLAM, deger);
					if (tanim==@"CARIISKONTO1TOPLAM") ayarbooleanoku(ref _CARIISKONTO1TOPLAM, deger);
					if (tanim==@"CARIISKONTO2TOPLAM") ayarbooleanoku(ref _CARIISKONTO2TOPLAM, deger);
					if (tanim==@"ISKONTOTOPLAM") ayarbooleanoku(ref _ISKONTOTOPLAM, deger);
					if (tanim==@"MATRAH") ayarbooleanoku(ref _MATRAH, deger);
					if (tanim==@"MATRAH1") ayarbooleanoku(ref _MATRAH1, deger);
					if (tanim==@"MATRAH8") ayarbooleanoku(ref _MATRAH8, deger);
					if (tanim==@"MATRAH18") ayarbooleanoku(ref _MATRAH18, deger);
					if (tanim==@"MATRAHDEGISKEN") ayarbooleanoku2(ref _MATRAHDEGISKEN, ref _MATRAHDEGISKENS, deger);
					if (tanim==@"KDVTOPLAM") ayarbooleanoku(ref _KDVTOPLAM, deger);
					if (tanim==@"KDV1") ayarbooleanoku(ref _KDV1TOPLAM, deger);
					if (tanim==@"KDV8") ayarbooleanoku(ref _KDV8TOPLAM, deger);
					if (tanim==@"KDV18") ayarbooleanoku(ref _KDV18TOPLAM, deger);
					if (tanim==@"KDVDEGISKEN") ayarbooleanoku2(ref _KDVDEGISKEN, ref _KDVDEGISKENS, deger);
					if (tanim==@"GENELTOPLAM") ayarbooleanoku(ref _GENELTOPLAM, deger);
					if (tanim==@"FATURAALTIGENELTOPLAMYAZIYLA") ayarbooleanoku(ref _FATURAALTIGENELTOPLAMYAZIYLA, deger);
					if (tanim==@"SONBAKIYE") ayarbooleanoku(ref _SONBAKIYE, deger);
					if (tanim==@"SONBAKIYETAHSILAT") ayarbooleanoku(ref _SONBAKIYETAHSILAT, deger);
					if (tanim==@"SIMDIKIBAKIYE") ayarbooleanoku(ref _SIMDIKIBAKIYE, deger);
					if (tanim==@"SIMDIKIBAKIYETAHSILAT") ayarbooleanoku(ref _SIMDIKIBAKIYETAHSILAT, deger);
					if (tanim==@"HARICBAKIYE") ayarbooleanoku(ref _HARICBAKIYE, deger);
					if (tanim==@"HARICBAKIYETAHSILAT") ayarbooleanoku(ref _HARICBAKIYETAHSILAT, deger);
					if (tanim==@"SONCEKBAKIYE") ayarbooleanoku(ref _SONCEKBAKIYE, deger);
					if (tanim==@"SONCEKBAKIYETAHSILAT") ayarbooleanoku(ref _SONCEKBAKIYETAHSILAT, deger);
					if (tanim==@"SONSENETBAKIYE") ayarbooleanoku(ref _SONSENETBAKIYE, deger);
					if (tanim==@"SONSENETBAKIYETAHSILAT") ayarbooleanoku(ref _SONSENETBAKIYETAHSILAT, deger);
					if (tanim==@"BIRIMALTTOPLAM") ayarbooleanoku(ref _BIRIMALTTOPLAM, deger);
					if (tanim==@"BIRIMAMBALAJALTTOPLAM") ayarbooleanoku(ref _BIRIMAMBALAJALTTOPLAM, deger);
					if (tanim==@"GENELTOPLAMRAKAMLA") ayarlabeloku(ref _GENELTOPLAMRAKAMLA, ref _GENELTOPLAMRAKAMLAX, ref _GENELTOPLAMRAKAMLAY, deger); 
					if (tanim==@"GENELTOPLAMYAZIYLA") ayarlabeloku(ref _GENELTOPLAMYAZIYLA, ref _GENELTOPLAMYAZIYLAX, ref _GENELTOPLAMYAZIYLAY, deger);
					// The output name for the second layout is copied as a raw string, like
					// CIKTIISIM in the first file.
					if (tanim==@"CIKTIISIM") _CIKTIISIM = deger; 
					// The free-text, collection-text, ETTN and special-code entries follow the
					// first file's pattern, each filling name, X, Y and S through ayarlabeloku2.
					if (tanim==@"METIN1") ayarlabeloku2(ref _METIN1, ref _METIN1X, ref _METIN1Y, ref _METIN1S, deger);
					if (tanim==@"METIN2") ayarlabeloku2(ref _METIN2, ref _METIN2X, ref _METIN2Y, ref _METIN2S, deger);
					if (tanim==@"METIN3") ayarlabeloku2(ref _METIN3, ref _METIN3X, ref _METIN3Y, ref _METIN3S, deger);
					if (tanim==@"METIN4") ayarlabeloku2(ref _METIN4, ref _METIN4X, ref _METIN4Y, ref _METIN4S, deger);
					if (tanim==@"METIN5") ayarlabeloku2(ref _METIN5, ref _METIN5X, ref _METIN5Y, ref _METIN5S, deger);
					if (tanim==@"METIN6") ayarlabeloku2(ref _METIN6, ref _METIN6X, ref _METIN6Y, ref _METIN6S, deger);
					if (tanim==@"METIN7") ayarlabeloku2(ref _METIN7, ref _METIN7X, ref _METIN7Y, ref _METIN7S, deger);
					if (tanim==@"METIN8") ayarlabeloku2(ref _METIN8, ref _METIN8X, ref _METIN8Y, ref _METIN8S, deger);
					if (tanim==@"METIN9") ayarlabeloku2(ref _METIN9, ref _METIN9X, ref _METIN9Y, ref _METIN9S, deger);
					if (tanim==@"TAHSILATMETIN1") ayarlabeloku2(ref _TAHSILATMETIN1, ref _TAHSILATMETIN1X, ref _TAHSILATMETIN1Y, ref _TAHSILATMETIN1S, deger);
					if (tanim==@"TAHSILATMETIN2") ayarlabeloku2(ref _TAHSILATMETIN2, ref _TAHSILATMETIN2X, ref _TAHSILATMETIN2Y, ref _TAHSILATMETIN2S, deger);
					if (tanim==@"TAHSILATMETIN3") ayarlabeloku2(ref _TAHSILATMETIN3, ref _TAHSILATMETIN3X, ref _TAHSILATMETIN3Y, ref _TAHSILATMETIN3S, deger);
					if (tanim==@"ETTN") ayarlabeloku2(ref _ETTN, ref _ETTNX, ref _ETTNY, ref _ETTNS, deger);
					if (tanim==@"HAROZELKOD") ayarlabeloku2(ref _HAROZELKOD, ref _HAROZELKODX, ref _HAROZELKODY, ref _HAROZELKODS, deger); 
					if (tanim==@"FATURAOZELKOD") ayarlabeloku2(ref _FATURAOZELKOD, ref _FATURAOZELKODX, ref _FATURAOZELKODY, ref _FATURAOZELKODS, deger); 
					if (tanim==@"FATURASIPARISNO") ayarlabeloku2(ref _FATURASIPARISNO, ref _FATURASIPARISNOX, ref _FATURASIPARISNOY, ref _FATURASIPARISNOS, deger); 
					if (tanim==@"FATURATAHSILAT") ayarbooleanoku2(ref _FATURATAHSILAT, ref _FATURATAHSILATS, deger);
					
				}
				
				#endregion
				
				// Close releases the second file once its loop has finished.
				sr.Close();

			}
			else
			{
				// Without the second file, IKINCILAYAR is cleared explicitly, so a true value left
				// by an earlier call does not persist. The underscore fields themselves are not
				// reset.
				IKINCILAYAR=false;
			}
		}
		
		
	}
}
