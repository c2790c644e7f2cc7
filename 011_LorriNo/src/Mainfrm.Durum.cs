using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// Summary description for Mainfrm.
	/// </summary>
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		private int ziyaretpaneldurum = 0;
		/// <summary>
		/// Only meaningful together with ziyaretpaneldurum; false also means not yet decided.
		/// </summary>
		private bool ziyaretpanelsonuc = false; // true ise ziyaret edilecek
		// false ise ziyaret edilmeyecek

		public int FATURAEVRAKTIP = 0;

		/// <summary>
		/// Three states, 0 closed, 1 open, 2 unknown, so this cannot be reduced to a bool; any
		/// check must handle the unknown case.
		/// </summary>
		public int Online_AcikEvrakDurumu = 0; // 0: Kapali, 1: Acik,2: Bilinmiyor
		public int Online_CalismaSekli = 0; // 0:WindowsCeC'den Ara,1: WinWedge'den Ara

		public double faturanintahsilati = 0;


		public string endusukenyuksekaltdegerstr = "";

		/// <summary>
		/// Starts at -2, a value no real state takes, so the first state read always counts as a
		/// change.
		/// </summary>
		public int oncekipildurum = -2;



		public string evrakaciklama = ""; // Baz form icin...cekte istendiginde kullanilacak...




		public string chtanim_ozelkod1 = "";
		public string chtanim_ozelkod2 = "";
		public string chtanim_ozelkod3 = "";
		public string chtanim_ozelkod4 = "";
		public string chtanim_ozelkod5 = "";

		public bool veritransferformacik = false;


		public int siparisodemesekli = 0;
		public int siparisodemesekliceksenetgun = 0;


		#region BIRIMDE KULLANILACAK DEGISKENLER
		public int br_secilibirim = 0; // Ilk acilinca STOK_BIRIM_1.BirimAdi hangi sirada ise o deger = 0

		public string br_birim = "";
		public double br_miktar = 0;
		public double br_carpan = 0;
		public double br_bolen = 0;

		// Miktarin ekranda gorulmesi icin kullanilacak bilgiler
		public String br_gorunenbirim = "";
		/// <summary>
		/// Starts at 1 so a quantity shown before any unit is chosen stays unscaled.
		/// </summary>
		public double br_gorunenbirimcarpan = 1;

		public string bramb_1 = "";
		public string bramb_2 = "";
		/// <summary>
		/// Held as a double but used as a selector: 0 picks the first packaging (bramb_1), 1 picks
		/// the second (bramb_2).
		/// </summary>
		public double bramb_secili = 0;//0:1.Ambalaj 1.si secili 1:2.Ambalaj 2. si secili
		#endregion


		public Mainfrm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
	}
}
