/*
 * Declares the state and window setup of a borderless Windows Forms form that holds a CFPrinting
 * SmartDevicePrintEngine reference, with System.Drawing printing and SQL Server Compact namespaces
 * imported for the rest of the class. Nearly all state is per-instance layout settings: boolean
 * switches, X and Y integer positions, column-total integers and label strings, mostly starting at
 * false, zero or empty, plus double accumulators that start at zero. The constructor only calls
 * InitializeComponent, which sizes the window and attaches Form1_Load to the Load event. Any
 * reading of settings or data therefore has to happen in that handler or later, and each new form
 * instance starts again from these defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using CFPrinting;

namespace LorriNo
{
	public partial class faturayazdirfrm : System.Windows.Forms.Form
	{
		#region System Variable

		/// <summary>
		/// The field initializer leaves this null, so it must be assigned before any call through
		/// it, or a NullReferenceException follows.
		/// </summary>
		private CFPrinting.SmartDevicePrintEngine SDPE;
		private double ciskonto1yuzde = 0;	
		private double ciskonto2yuzde = 0;
		private bool tevkifatvar = false;
		private bool kdvdahil = false;
		/// <summary>
		/// A 150 by 1000 character grid, 150,000 cells, is allocated with every form instance.
		/// Since char takes two bytes, that is about 300 KB. Every cell starts as '\0', not a
		/// space, so a cell that is never written stays a null character.
		/// </summary>
		private char[,] sayfa = new char[150,1000];
		private int SAYFABOYUX	= 0;
        private int SAYFABOYUY  = 0;
        private int KAGITBOYU   = 76200;
		private int ayartip		= 0;
		/// <summary>
		/// These doubles are running sums that start at zero and belong to the instance, so adding
		/// into them a second time on the same form keeps the earlier total. As binary floating
		/// point, they do not hold decimal amounts exactly: adding 0.1 three times gives
		/// 0.30000000000000004, not 0.3.
		/// </summary>
		private double maltoplam= 0;
		private int kalemsayisi = 0;
		private double ci1t		= 0;
		private double ci2t		= 0;
		private double cit		= 0;
		private double ki1t		= 0;
		private double ki2t		= 0;
		private double ki3t		= 0;
		private double kit		= 0;
		private double it		= 0;
		private double kdvtoplam= 0;
		private double aratoplam= 0;
		private double faturatoplam = 0;
		private double kdv1toplam = 0;
		private double kdv8toplam = 0;
		private double kdv18toplam = 0;
		private double kdv25toplam = 0;
		private double matrah1 = 0;
		private double matrah8 = 0;
		private double matrah18 = 0;
		private double matrah25 = 0;
		/// <summary>
		/// None of the four lists is created here, so each is null until assigned, and calling Add
		/// or Count before that throws NullReferenceException.
		/// </summary>
		private List<double> degiskenkdv_oran;
        private List<double> degiskenkdv_tutar;
        private List<double> degiskenmatrah_oran;
        private List<double> degiskenmatrah_tutar;

		/// <summary>
		/// All four start at 0, so code that reads them before assignment sees 0 rather than any
		/// marker of a missing value.
		/// </summary>
		private int yazicicomportsecim = 0;
		private int evraktipi = 0;
		private int faturaid = 0;
		private int FATURACHID = 0;

		private string ciktidepoisim = "";
        /// <summary>
        /// These are fixed runs of spaces and of '0' characters. Substring(0, n) on either works
        /// only while n is no greater than that string's length, otherwise
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        private string space = "                                                                            ";
        private string space0 = "0000000000000000000000000000000";
		/// <summary>
		/// Unlike the other strings, this one has no initializer, so it is null, not empty, until
		/// assigned.
		/// </summary>
		private string miktarformat;

		private double tevkifattoplam = 0;
		private double tevkifatbeyankdv = 0;

		/// <summary>
		/// It starts at 1 rather than 0 like the other layout integers, so multiplying by it leaves
		/// a value unchanged until it is set.
		/// </summary>
		private int KALEMDIKEYGENISLIK 	= 1;
		private bool KALEMDETAYTASARIM	= false;
		private int YATAY               = 0;
        private int DIKEY               = 0;

		#region TEXT TASARIM

		#region TOP WIDGETS

		// ÜST WIDGETS

		// GENIS KULLANIM YAZDIRMA
		private bool GENISCIKTI = false;

		// CARI KODU

		private bool CHKOD 		  = false;
		private bool CHUNVAN	  = false;
		private bool ADRES		  = false;
		private bool ILI		  = false;
		private bool ILCESI		  = false;
		private bool VERGIDAIRESI = false;
        private bool VERGINO      = false;
        private bool TAPDKNO      = false;

		/// <summary>
		/// Each of the eight items flagged above has a matching _X and _Y integer in this block and
		/// the next, listed in the same order.
		/// </summary>
		private int CHKOD_X 		 = 0;
		private int CHUNVAN_X 		 = 0;
		private int ADRES_X 		 = 0;
		private int ILI_X 		 	 = 0;
		private int ILCESI_X 		 = 0;
		private int VERGIDAIRESI_X   = 0;
        private int VERGINO_X        = 0;
        private int TAPDKNO_X        = 0;

		private int CHKOD_Y 		 = 0;
		private int CHUNVAN_Y 		 = 0;
		private int ADRES_Y 		 = 0;
		private int ILI_Y 		 	 = 0;
		private int ILCESI_Y 		 = 0;
		private int VERGIDAIRESI_Y   = 0;
        private int VERGINO_Y        = 0;
        private int TAPDKNO_Y        = 0;
        /// <summary>
        /// Of this customer block, only TAPDKNO carries its own label string.
        /// </summary>
        private string TAPDKNO_S      = "";

		// OZEL KODLAR
		private bool FATURAOZELKOD 	 = false;
		private bool HAROZELKOD		 = false;
		private bool FATURASIPARISNO = false;

		/// <summary>
		/// Here the X, Y and S suffixes attach without an underscore, unlike the _X and _Y of the
		/// block above. Code that builds field names from a pattern has to follow each group's own
		/// spelling.
		/// </summary>
		private int FATURAOZELKODX 	   = 0;
		private int FATURAOZELKODY     = 0;
		private int HAROZELKODX	 	   = 0;
		private int HAROZELKODY		   = 0;
		private int FATURASIPARISNOX   = 0;
		private int FATURASIPARISNOY   = 0;
		private string FATURAOZELKODS  = "";
		private string HAROZELKODS 	   = "";
		private string FATURASIPARISNOS= "";


		private int CHUNVANBOY = 0;
		private int ADRESBOY   = 0;

		//FATURA DETAYLARİ
		private bool STOKKOD 	 = false;
		private bool STOKISIM    = false;
		private bool MIKTAR 	 = false;
		private bool BIRIM 		 = false;
		private bool KDV 		 = false;
		private bool FIYAT 		 = false;
		private bool KI 		 = false;
		private bool KI1		 = false;
		private bool KI2		 = false;
		private bool KI3		 = false;
		private bool TUTAR 		 = false;
		private bool MAMBALAJ	 = false;
		private bool BAMBALAJ	 = false;
		private int  KALEMBASLANGIC = 0;
		/// <summary>
		/// This field differs only in case from kalemsayisi near the top of the class. C# is
		/// case-sensitive, so they are two separate fields, and setting one leaves the other at 0.
		/// </summary>
		private int  KALEMSAYISI 	= 0;

		private bool STOKISIM_WORDWRAP = false;
		//x kordinatları
		private int STOKKODX  	 = 0;
		private int STOKISIMX  	 = 0;
		private int MIKTARX   	 = 0;
		private int BIRIMX   	 = 0;
		private int KDVX   	  	 = 0;
		private int FIYATX   	 = 0;
		private int KIX  		 = 0;
		private int KI1X  		 = 0;
		private int KI2X		 = 0;
		private int KI3X   		 = 0;
		private int TUTARX   	 = 0;
		private int MAMBALAJX	 = 0;
		private int BAMBALAJX	 = 0;
		//y kordinatları
		private int STOKKODY  	= 0;
		private int STOKISIMY  	= 0;
		private int MIKTARY   	= 0;
		private int BIRIMY   	= 0;
		private int KDVY   	  	= 0;
		private int FIYATY   	= 0;
		private int KIY  		= 0;
		private int KI1Y  		= 0;
		private int KI2Y		= 0;
		private int KI3Y   		= 0;
		private int TUTARY   	= 0;
		private int MAMBALAJY	= 0;
		private int BAMBALAJY	= 0;

		//SATIR CARI ISKONTO
		private bool SATIRCARIISKONTO1       = false;
		private bool SATIRCARIISKONTO2       = false;
		private int SATIRCARIISKONTO1X 		 = 0;
        private int SATIRCARIISKONTO1Y  	 = 0;
		private int SATIRCARIISKONTO2X 		 = 0;
		private int SATIRCARIISKONTO2Y		 = 0;
		private int SATIRCARIISKONTO1_TOP 	 = 0;
		private int SATIRCARIISKONTO2_TOP	 = 0;

		//KOLON TOPLAMLARI
		private int STOKKOD_TOP 	 	= 0;
		private int STOKISIM_TOP 	 	= 0;
		private int MIKTAR_TOP 		 	= 0;
		private int BIRIM_TOP 		 	= 0;
		private int KDV_TOP 		 	= 0;
		private int FIYAT_TOP 		 	= 0;
		private int KI_TOP 			 	= 0;
		private int KI1_TOP 		 	= 0;
		private int KI2_TOP				= 0;
		private int KI3_TOP 			 = 0;
		private int TUTAR_TOP 		 	= 0;
		private int MAMBALAJ_TOP 		= 0;
		private int BAMBALAJ_TOP	 	= 0;

		//TEMEL MIKTAR
		private bool TEMELBIRIM 		= false;
		private bool TEMELMIKTAR 		= false;
		private bool TEMELFIYAT 		= false;
		private int TEMELBIRIMX 		= 0;
		private int TEMELMIKTARX 		= 0;
		private int TEMELFIYATX 		= 0;
		private int TEMELBIRIMY 		= 0;
		private int TEMELMIKTARY 		= 0;
		private int TEMELFIYATY 		= 0;
		private int TEMELBIRIM_TOP 		= 0;
		private int TEMELMIKTAR_TOP 	= 0;
		private int TEMELFIYAT_TOP 		= 0;

		//ALT TOPLAM-ARATOPLAM

		private int ALTTOPLAMBASLANGIC	= 0;
		private bool ALTTOPLAMACIKLAMALARIYAZ		= false;
		private bool MALTOPLAM			= false;
		private bool KALEMISKONTOTOPLAM	= false;
		private bool CARIISKONTOTOPLAM	= false;
		private bool CARIISKONTO1TOPLAM	= false;
		private bool CARIISKONTO2TOPLAM	= false;
		private bool ISKONTOTOPLAM		= false;
		private bool MATRAH				= false;
		private bool KDVTOPLAM			= false;
		private bool GENELTOPLAM		= false;

		private string MALTOPLAMS			= "";
		private string KALEMISKONTOTOPLAMS	= "";
		private string CARIISKONTOTOPLAMS	= "";
		private string CARIISKONTO1TOPLAMS	= "";
		private string CARIISKONTO2TOPLAMS	= "";
		private string ISKONTOTOPLAMS		= "";
		private string MATRAHS				= "";
		private string KDVTOPLAMS			= "";
		private string GENELTOPLAMS			= "";

		private bool FATURAALTIGENELTOPLAMYAZIYLA	= false;


		/// <summary>
		/// The suffixes 1, 8, 18 and 25 recur in these flags, their S labels, the MATRAH flags
		/// below and the double accumulators kdv1toplam to matrah25 at the top of the class. A new
		/// suffix therefore needs an entry in each of those places to line up.
		/// </summary>
		private bool KDV1TOPLAM	= false;
		private bool KDV8TOPLAM	= false;
		private bool KDV18TOPLAM= false;
		private bool KDV25TOPLAM= false;

		private string KDV1TOPLAMS	= "";
		private string KDV8TOPLAMS	= "";
		private string KDV18TOPLAMS	= "";
		private string KDV25TOPLAMS	= "";

		private bool MATRAH1 = false;
		private bool MATRAH8 = false;
		private bool MATRAH18 = false;
		private bool MATRAH25 = false;

		private string MATRAH1S = "";
		private string MATRAH8S = "";
		private string MATRAH18S = "";
		private string MATRAH25S = "";


		/// <summary>
		/// Each of the two flags has an S label but no X or Y.
		/// </summary>
		private bool MATRAHDEGISKEN = false;
		private bool KDVDEGISKEN	= false;

		private string MATRAHDEGISKENS = "";
		private string KDVDEGISKENS = "";

		/// <summary>
		/// These two are separate from GENELTOPLAM and FATURAALTIGENELTOPLAMYAZIYLA above, and
		/// unlike those two they carry their own X and Y.
		/// </summary>
		private bool GENELTOPLAMRAKAMLA	= false;
		private int GENELTOPLAMRAKAMLAX	= 0;
		private int GENELTOPLAMRAKAMLAY	= 0;

		private bool GENELTOPLAMYAZIYLA	= false;
		private int GENELTOPLAMYAZIYLAX	= 0;
		private int GENELTOPLAMYAZIYLAY	= 0;

		/// <summary>
		/// From here through EKMETIN, each item is a set of four fields: a flag, an X, a Y and an S
		/// string.
		/// </summary>
		private bool FATURANO  	 		= false;
		private int  FATURANOX   		= 0;
		private int  FATURANOY  	 	= 0;
		private string  FATURANOS  	 	= "";

		private bool EVRAKDEPO  		= false;
		private int  EVRAKDEPOX   		= 0;
		private int  EVRAKDEPOY  	 	= 0;
		private string  EVRAKDEPOS   	= "";

		private bool TERMINAL  		 	= false;
		private int  TERMINALX   		= 0;
		private int  TERMINALY  	 	= 0;
		private string  TERMINALS   	= "";

		private bool TARIH  		 	= false;
		private int  TARIHX   		 	= 0;
		private int  TARIHY  	 		= 0;
		private string  TARIHS   	 	= "";

		private bool FIILITARIH  		= false;
		private int  FIILITARIHX   		= 0;
		private int  FIILITARIHY  	 	= 0;
		private string  FIILITARIHS   	= "";

		private bool ETTN  		 	    = false;
		private int  ETTNX   		 	= 0;
		private int  ETTNY  	 		= 0;
		private string  ETTNS   	 	= "";

		private bool VADETARIH  		= false;
		private int  VADETARIHX   		= 0;
		private int  VADETARIHY  	 	= 0;
		private string  VADETARIHS   	= "";

		private bool EVRAKACIKLAMA  	= false;   	 		
		private int  EVRAKACIKLAMAX  	= 0;
		private int  EVRAKACIKLAMAY 	= 0;
		private string  EVRAKACIKLAMAS  = "";

		private bool ODEMESEKLI  		= false;
		private int  ODEMESEKLIX  		= 0;
		private int  ODEMESEKLIY 	 	= 0;
		private string  ODEMESEKLIS  	= "";

		private bool SAAT  		 	    = false;
		private int  SAATX   		 	= 0;
		private int  SAATY  	 		= 0;
		private string  SAATS   	 	= "";

		private bool EKMETIN  		 	= false;
		private int  EKMETINX   		= 0;
		private int  EKMETINY  	 		= 0;
		private string  EKMETINS   	 	= "";

		/// <summary>
		/// METIN1 to METIN9 are declared by kind rather than by item, in blocks of three and then
		/// six. Only the digit in each name ties a flag to its X, Y and S, so a new text slot needs
		/// an entry in all four blocks.
		/// </summary>
		private bool METIN1 			= false;
		private bool METIN2				= false;
		private bool METIN3				= false;

		private int  METIN1X  		 	= 0;
		private int  METIN2X   		 	= 0;
		private int  METIN3X  	 		= 0;

		private int  METIN1Y   		 	= 0;
		private int  METIN2Y  	 		= 0;
		private int  METIN3Y   	 		= 0;

		private string  METIN1S   		= "";
		private string  METIN2S  	 	= "";
		private string  METIN3S   	 	= "";

		private bool METIN4 			= false;
		private bool METIN5				= false;
		private bool METIN6				= false;
		private bool METIN7 			= false;
		private bool METIN8				= false;
		private bool METIN9				= false;

		private int  METIN4X  		 	= 0;
		private int  METIN5X  		 	= 0;
		private int  METIN6X  		 	= 0;
		private int  METIN7X  		 	= 0;
		private int  METIN8X  		 	= 0;
		private int  METIN9X  		 	= 0;

		private int  METIN4Y  		 	= 0;
		private int  METIN5Y  		 	= 0;
		private int  METIN6Y  		 	= 0;
		private int  METIN7Y  		 	= 0;
		private int  METIN8Y  		 	= 0;
		private int  METIN9Y  		 	= 0;

		private string  METIN4S  		 = "";
		private string  METIN5S  		 = "";
		private string  METIN6S  		 = "";
		private string  METIN7S  		 = "";
		private string  METIN8S  		 = "";
		private string  METIN9S  		 = "";

		private bool  TAHSILATMETIN1       = false;
		private bool  TAHSILATMETIN2	   = false;
		private bool  TAHSILATMETIN3	   = false;

		/// <summary>
		/// The TAHSILATMETIN items use the same by-kind layout, and the digit again links each flag
		/// to its X, Y and S.
		/// </summary>
		private int   TAHSILATMETIN1X      = 0;
		private int   TAHSILATMETIN2X      = 0;
		private int   TAHSILATMETIN3X	   = 0;
							  
		private int   TAHSILATMETIN1Y      = 0;
		private int   TAHSILATMETIN2Y	   = 0;
		private int   TAHSILATMETIN3Y      = 0;
							  
		private string  TAHSILATMETIN1S	   = "";
		private string  TAHSILATMETIN2S	   = "";
		private string  TAHSILATMETIN3S    = "";

		private bool SONBAKIYE			   = false;
		private bool SONBAKIYETAHSILAT     = false;
		private bool SIMDIKIBAKIYE		   = false;
		private bool SIMDIKIBAKIYETAHSILAT = false;
		private bool HARICBAKIYE		   = false;
		private bool HARICBAKIYETAHSILAT   = false;

		private bool SONCEKBAKIYE		   = false;
		private string SONCEKBAKIYES       = "";
		private bool SONSENETBAKIYE		   = false;
		private string SONSENETBAKIYES     = "";
		/// <summary>
		/// Each flag in this group has a string of the same name plus S. The exceptions are the two
		/// SONCEK and SONSENET TAHSILAT strings, which put S before TAHSILAT, while
		/// SONBAKIYETAHSILATS puts it after.
		/// </summary>
		private bool SONCEKBAKIYETAHSILAT  = false;
		private string SONCEKBAKIYESTAHSILAT  = "";
		private bool SONSENETBAKIYETAHSILAT= false;
		private string SONSENETBAKIYESTAHSILAT = "";

		private string SONBAKIYES			  = "";
		private string SONBAKIYETAHSILATS	  = "";
		private string SIMDIKIBAKIYES		  = "";
		private string SIMDIKIBAKIYETAHSILATS = "";
		private string HARICBAKIYES			  = "";
		private string HARICBAKIYETAHSILATS	  = "";


		private bool BIRIMALTTOPLAM			  = false; // birim başına alt toplam yazılır
		private bool BIRIMAMBALAJALTTOPLAM	  = false; // standart birim başına alt toplam içinde ambalaj birim mik toplamı yazılır.

		/// <summary>
		/// IRSALIYENO has a position but, unlike the header items above it, no S string.
		/// </summary>
		private bool IRSALIYENO				  = false;
		private int  IRSALIYENOX   		 	  = 0;
		private int  IRSALIYENOY  	 		  = 0;

		private bool FATURATAHSILAT			  = false; // fatura tahsilatı
		private string FATURATAHSILATS   	  = ""; // fatura tahsilatı
		/// <summary>
		/// This pair differs from FATURATAHSILAT and FATURATAHSILATS only by the leading
		/// underscore. They are separate fields, so a change to one pair leaves the other
		/// untouched.
		/// </summary>
		private bool _FATURATAHSILAT		  = false; // iadeden düşülecek ara içi değişkenler
		private string _FATURATAHSILATS   	  = ""; // iadeden düşülecek ara içi değişkenler
		#endregion

		#region MIKTAR WIDGETS
		/// <summary>
		/// Seven measures, from GRAMAJ to EKNITELIK, repeat in the same order across eight lists:
		/// MIKTAR and BIRIM flags, X, Y and _TOP. The BIRIM-prefixed fields here are separate from
		/// the BIRIM column and its BIRIMX, BIRIMY and BIRIM_TOP.
		/// </summary>
		private bool MIKTARGRAMAJ 		= false;
		private bool MIKTARBRUTGRAMAJ 	= false;
		private bool MIKTARUZUNLUK 		= false;
		private bool MIKTARALAN 		= false;
		private bool MIKTARHACIM 		= false;
		private bool MIKTARSIVIHACIM 	= false;
		private bool MIKTAREKNITELIK 	= false;

		private int MIKTARGRAMAJX 		= 0;
		private int MIKTARBRUTGRAMAJX 	= 0;
		private int MIKTARUZUNLUKX 		= 0;
		private int MIKTARALANX 		= 0;
		private int MIKTARHACIMX 		= 0;
		private int MIKTARSIVIHACIMX 	= 0;
		private int MIKTAREKNITELIKX 	= 0;

		private bool BIRIMGRAMAJ 		= false;
		private bool BIRIMBRUTGRAMAJ 	= false;
		private bool BIRIMUZUNLUK 		= false;
		private bool BIRIMALAN 			= false;
		private bool BIRIMHACIM 		= false;
		private bool BIRIMSIVIHACIM 	= false;
		private bool BIRIMEKNITELIK 	= false;

		private int BIRIMGRAMAJX 		= 0;
		private int BIRIMBRUTGRAMAJX 	= 0;
		private int BIRIMUZUNLUKX 		= 0;
		private int BIRIMALANX 			= 0;
		private int BIRIMHACIMX 		= 0;
		private int BIRIMSIVIHACIMX 	= 0;
		private int BIRIMEKNITELIKX 	= 0;

		private int MIKTARGRAMAJY 		= 0;
		private int MIKTARBRUTGRAMAJY 	= 0;
		private int MIKTARUZUNLUKY 		= 0;
		private int MIKTARALANY 		= 0;
		private int MIKTARHACIMY 		= 0;
		private int MIKTARSIVIHACIMY 	= 0;
		private int MIKTAREKNITELIKY 	= 0;

		private int BIRIMGRAMAJY 		= 0;
		private int BIRIMBRUTGRAMAJY 	= 0;
		private int BIRIMUZUNLUKY 		= 0;
		private int BIRIMALANY 			= 0;
		private int BIRIMHACIMY 		= 0;
		private int BIRIMSIVIHACIMY 	= 0;
		private int BIRIMEKNITELIKY 	= 0;

		private int MIKTARGRAMAJ_TOP 		= 0;
		private int MIKTARBRUTGRAMAJ_TOP 	= 0;
		private int MIKTARUZUNLUK_TOP 		= 0;
		private int MIKTARALAN_TOP 			= 0;
		private int MIKTARHACIM_TOP 		= 0;
		private int MIKTARSIVIHACIM_TOP 	= 0;
		private int MIKTAREKNITELIK_TOP 	= 0;

		private int BIRIMGRAMAJ_TOP 		= 0;
		private int BIRIMBRUTGRAMAJ_TOP 	= 0;
		private int BIRIMUZUNLUK_TOP 		= 0;
		private int BIRIMALAN_TOP 			= 0;
		private int BIRIMHACIM_TOP 			= 0;
		private int BIRIMSIVIHACIM_TOP 		= 0;
		private int BIRIMEKNITELIK_TOP 		= 0;
		#endregion

		#endregion

		#endregion

		#region Init
		/// <summary>
		/// Field initializers run before this body, so sayfa is already allocated and every setting
		/// holds its default when InitializeComponent wires the Load handler.
		/// </summary>
		public faturayazdirfrm()
		{
				
			InitializeComponent();
		}


		/// <summary>
		/// Kullanılan tüm kaynakları temizleyin.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The base Form disposal does all the releasing here, and no field of this class is
			// touched.
			base.Dispose( disposing );		
		}

		#region Designer generated code
		/// <summary>
		/// Tasarımcı desteği için gerekli bir yöntem - bu yöntemin içeriğini
		/// kod düzenleyici ile değiştirmeyin.
		/// </summary>
		private void InitializeComponent()
		{	
			this.SuspendLayout();
			// 
			// Form1
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(162, 135);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "faturayazdirfrm";
			this.Text = "Fatura Yazdır";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}

		#endregion
		#endregion
	}
}
