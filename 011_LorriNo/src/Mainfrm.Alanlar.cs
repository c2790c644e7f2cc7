using System;
using System.Data;
using SelroTia;

namespace LorriNo
{
    public partial class Mainfrm
    {
        /// <summary>
        /// Item-column offsets of the second print layout. ayaroku reads the second layout with the
        /// three-reference label form, so these are never loaded and stay 0.
        /// </summary>
        public static int      _STOKKOD_TOP;
        public static int      _STOKISIM_TOP;
        public static int      _MIKTAR_TOP;
        public static int      _BIRIM_TOP;
        public static int      _FIYAT_TOP;
        public static int      _KI_TOP;
        public static int      _KI2_TOP;
        public static int      _KI3_TOP;
        public static int      _KDV_TOP;
        public static int      _TUTAR_TOP;
        public static int      _MAMBALAJ_TOP;
        public static int      _BAMBALAJ_TOP;
        public static int      _TEMELMIKTAR_TOP;
        public static int      _TEMELFIYAT_TOP;
        public static int      _MIKTARGRAMAJ_TOP;
        public static int      _MIKTARHACIM_TOP;
        public static int      _BIRIMGRAMAJ_TOP;
        public static int      _BIRIMHACIM_TOP;
        public static int      _SATIRCARIISKONTO1_TOP;
        public static int      _SATIRCARIISKONTO2_TOP;
        public static bool     _SATIRCARIISKONTO1;
        public static bool     _SATIRCARIISKONTO2;

        /// <summary>
        /// Screen scale factors (SCALE_X/SCALE_Y, ScaleObject); set at start.
        /// </summary>
        public static double   EKRANSCALEX;
        public static double   EKRANSCALEY;

        /// <summary>
        /// The last position read from the GPS file, kept for the whole program (with globalokunangpszaman).
        /// </summary>
        public static int      globalokunangpsx;
        public static int      globalokunangpsy;

        #region ZİYARET
        /// <summary>
        /// The open visit: its ziyaret row, the totals done during it, its result (-1 none) and
        /// note, and whether the GPS position confirmed it.
        /// </summary>
        public static int      ZIYARETDEGER_AKTIFZIYARETID;
        public static double   ZIYARETDEGER_SATIS;
        public static double   ZIYARETDEGER_TAHSILAT;
        public static double   ZIYARETDEGER_SIPARIS;
        public static int      ZIYARETDEGER_SONUC=-1;
        public static string   ZIYARETDEGER_SONUCSTR="";
        public static bool     ZIYARETDEGER_GPSONAYLI;
        #endregion

        /// <summary>
        /// true when a campaign of type 8 or 9 exists (kampanyadatasetdoldur).
        /// </summary>
        public static bool     dmfvar;

        /// <summary>
        /// The shared pickers, made once at start by fatura_stoksecfrm_yarat().
        /// </summary>
        public static stoksecfrm   main_stoksecfrm;
        public static miktarsecfrm main_miktarsecfrm;
        public static chsecfrm     main_chsecfrm;

        /// <summary>
        /// Not 0: documents open in ticket mode (faturaadisyonfrm). Nothing sets it.
        /// </summary>
        public int ADISYONMOD_FATURA;

        /// <summary>
        /// Key lock: which "Aç" button (1 or 2) was pressed first while the timer runs; 0 none.
        /// </summary>
        private int tuskilidiilkbuton;
    }
}
