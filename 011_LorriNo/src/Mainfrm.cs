/*
 * Holds the state of the Mainfrm Windows Form: a large set of process-wide static settings, a
 * second static set with underscore-prefixed names, per-instance lists and single values, and the
 * form's controls, timers, data tables, data sets and SQL Server Compact connection. The class as
 * given is only field declarations, so its rules are those of C# types and initial values. Nearly
 * every field is public, so any class can read or change it, and the static m gives code with no
 * form reference a way to reach one form's public instance members. Static values are shared by
 * every form for the life of the process, while instance values belong to each form separately.
 * Reference fields start null, except the strings given "" initializers, and value fields start at
 * their defaults until something assigns them.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace LorriNo
{
    public partial class Mainfrm : Form
    {
        /// <summary>
        /// Static reference of the form's own type. It is null until some code stores an instance
        /// in it, so dereferencing it before then throws NullReferenceException. There is one slot
        /// for the whole process, so storing a second form replaces the first, and every later read
        /// through m sees the new form's instance fields.
        /// </summary>
        public static Mainfrm m;

        #region AYARLAR
        /// <summary>
        /// Every field in this region is static. The values are shared by all instances and last
        /// for the life of the process, so one form's settings change is visible everywhere. Until
        /// something assigns them, bools read false, ints read 0, the layout captions (…S) read ""
        /// and other strings null.
        /// </summary>
        public static bool     PPC;
        /// <summary>
        /// A plain static bool with no property or validation in front of it, so any class may
        /// change it at any moment and every reader sees the change at once.
        /// </summary>
        public static bool     EKSISATABILIR;
        /// <summary>
        /// Int-coded options such as this and the three after it accept any int. Nothing in the
        /// declaration limits the range, so code that switches on them must handle values outside
        /// the cases it expects, including the default 0.
        /// </summary>
        public static int      KDVCALISMASEKLI;
        public static int      ROOTCALISMASEKLI;
        public static int      ALTCARIBAKIYELERI;
        public static int      COKLUROOT;
        /// <summary>
        /// Eight separate fields, numbered 1 to 7 and then 99. Because they are distinct fields and
        /// not an array, they cannot be visited by index. Adding one means a new declaration and an
        /// edit in every place that reads the set.
        /// </summary>
        public static int      YETKIOPSIYON1;
        public static int      YETKIOPSIYON2;
        public static int      YETKIOPSIYON3;
        public static int      YETKIOPSIYON4;
        public static int      YETKIOPSIYON5;
        public static int      YETKIOPSIYON6;
        public static int      YETKIOPSIYON7;
        public static int      YETKIOPSIYON99;
        /// <summary>
        /// These three ints start at 0. Dividing by one of them before it is assigned throws
        /// DivideByZeroException, because integer division does not give Infinity the way the float
        /// and double fields further down do.
        /// </summary>
        public static int      SAYFABOYUX;
        public static int      SAYFABOYUY;
        public static int      KAGITBOYU;
        public static bool     GENISCIKTI;
        /// <summary>
        /// From here each item follows one shape: a bool, then an _X and a _Y int further down, and
        /// for two of them a …BOY int. The bool and its ints are independent fields, so turning a
        /// flag on without assigning X and Y leaves both at 0.
        /// </summary>
        public static bool     CHKOD;
        public static bool     CHUNVAN;
        public static bool     ADRES;
        public static bool     ILI;
        public static bool     ILCESI;
        public static bool     VERGIDAIRESI;
        public static bool     VERGINO;
        public static int      CHKOD_X;
        public static int      CHUNVAN_X;
        public static int      ADRES_X;
        public static int      ILI_X;
        public static int      ILCESI_X;
        public static int      VERGIDAIRESI_X;
        public static int      VERGINO_X;
        public static int      CHKOD_Y;
        public static int      CHUNVAN_Y;
        public static int      ADRES_Y;
        public static int      ILI_Y;
        public static int      ILCESI_Y;
        public static int      VERGIDAIRESI_Y;
        public static int      VERGINO_Y;
        public static int      CHUNVANBOY;
        public static int      ADRESBOY;
        public static int      EVRAKACIKLAMAX;
        public static int      EVRAKACIKLAMAY;
        /// <summary>
        /// Static initializers like this one run once per process, in the order they appear in the
        /// text, before the class's statics are first used. These strings therefore read "" and not
        /// null unless something later assigns null.
        /// </summary>
        public static string   EVRAKACIKLAMAS = "";
        public static int      FATURASIPARISNOX;
        public static int      FATURASIPARISNOY;
        public static string   FATURASIPARISNOS = "";
        public static bool     METIN1;
        public static bool     METIN2;
        public static bool     METIN3;
        public static int      METIN1X;
        public static int      METIN2X;
        public static int      METIN3X;
        public static int      METIN1Y;
        public static int      METIN2Y;
        public static int      METIN3Y;
        public static string   METIN1S = "";
        public static string   METIN2S = "";
        public static string   METIN3S = "";
        /// <summary>
        /// METIN4 to METIN9 repeat the shape of METIN1 to METIN3: a bool, an X, a Y and a string
        /// per number, each a separate field. That makes nine in all, with no index connecting
        /// them.
        /// </summary>
        public static bool     METIN4;
        public static bool     METIN5;
        public static bool     METIN6;
        public static bool     METIN7;
        public static bool     METIN8;
        public static bool     METIN9;
        public static int      METIN4X;
        public static int      METIN5X;
        public static int      METIN6X;
        public static int      METIN7X;
        public static int      METIN8X;
        public static int      METIN9X;
        public static int      METIN4Y;
        public static int      METIN5Y;
        public static int      METIN6Y;
        public static int      METIN7Y;
        public static int      METIN8Y;
        public static int      METIN9Y;
        public static string   METIN4S = "";
        public static string   METIN5S = "";
        public static string   METIN6S = "";
        public static string   METIN7S = "";
        public static string   METIN8S = "";
        public static string   METIN9S = "";
        /// <summary>
        /// The same bool, X, Y and string shape as the METIN fields, but with separate storage, so
        /// setting METIN1S has no effect on TAHSILATMETIN1S.
        /// </summary>
        public static bool     TAHSILATMETIN1;
        public static bool     TAHSILATMETIN2;
        public static bool     TAHSILATMETIN3;
        public static int      TAHSILATMETIN1X;
        public static int      TAHSILATMETIN2X;
        public static int      TAHSILATMETIN3X;
        public static int      TAHSILATMETIN1Y;
        public static int      TAHSILATMETIN2Y;
        public static int      TAHSILATMETIN3Y;
        public static string   TAHSILATMETIN1S = "";
        public static string   TAHSILATMETIN2S = "";
        public static string   TAHSILATMETIN3S = "";
        public static int      KALEMBASLANGIC;
        public static bool     STOKKOD;
        public static bool     STOKISIM;
        public static bool     MIKTAR;
        public static bool     BIRIM;
        public static bool     KDV;
        public static bool     FIYAT;
        public static bool     KI1;
        public static bool     KI2;
        public static bool     KI3;
        public static bool     TUTAR;
        public static bool     MAMBALAJ;
        public static bool     BAMBALAJ;
        public static int      STOKKODX;
        public static int      STOKISIMX;
        public static int      MIKTARX;
        public static int      BIRIMX;
        public static int      KDVX;
        public static int      FIYATX;
        /// <summary>
        /// KIX and KIY below have no matching bool KI, unlike KI1 to KI3, which each have a bool,
        /// an X and a Y. No field here turns KIX and KIY on or off.
        /// </summary>
        public static int      KIX;
        public static int      KI1X;
        public static int      KI2X;
        public static int      KI3X;
        public static int      TUTARX;
        public static int      MAMBALAJX;
        public static int      BAMBALAJX;
        public static int      STOKKODY;
        public static int      STOKISIMY;
        public static int      MIKTARY;
        public static int      BIRIMY;
        public static int      KDVY;
        public static int      FIYATY;
        public static int      KIY;
        public static int      KI1Y;
        public static int      KI2Y;
        public static int      KI3Y;
        public static int      TUTARY;
        public static int      MAMBALAJY;
        public static int      BAMBALAJY;
        /// <summary>
        /// The SATIRCARIISKONTO, FATURAOZELKOD, HAROZELKOD and TEMEL… ints come as X and Y pairs
        /// with no bool beside them. TEMELBIRIM_TOP is a lone int with no partner.
        /// </summary>
        public static int      SATIRCARIISKONTO1X;
        public static int      SATIRCARIISKONTO1Y;
        public static int      SATIRCARIISKONTO2X;
        public static int      SATIRCARIISKONTO2Y;
        public static int      FATURAOZELKODX;
        public static int      FATURAOZELKODY;
        public static int      HAROZELKODX;
        public static int      HAROZELKODY;
        public static int      TEMELBIRIMX;
        public static int      TEMELMIKTARX;
        public static int      TEMELFIYATX;
        public static int      TEMELBIRIMY;
        public static int      TEMELMIKTARY;
        public static int      TEMELFIYATY;
        public static int      TEMELBIRIM_TOP;
        public static int      ALTTOPLAMBASLANGIC;
        public static bool     ALTTOPLAMACIKLAMALARIYAZ;
        public static bool     MALTOPLAM;
        public static bool     KALEMISKONTOTOPLAM;
        public static bool     CARIISKONTOTOPLAM;
        public static bool     ISKONTOTOPLAM;
        public static bool     MATRAH;
        public static bool     KDVTOPLAM;
        public static bool     GENELTOPLAM;
        public static bool     FATURAALTIGENELTOPLAMYAZIYLA;
        /// <summary>
        /// Eight separate flags with no collection grouping them, so any combination has to be
        /// tested field by field.
        /// </summary>
        public static bool     KDV1TOPLAM;
        public static bool     KDV8TOPLAM;
        public static bool     KDV18TOPLAM;
        public static bool     KDV25TOPLAM;
        public static bool     MATRAH1;
        public static bool     MATRAH8;
        public static bool     MATRAH18;
        public static bool     MATRAH25;
        public static bool     GENELTOPLAMRAKAMLA;
        public static int      GENELTOPLAMRAKAMLAX;
        public static int      GENELTOPLAMRAKAMLAY;
        public static bool     GENELTOPLAMYAZIYLA;
        public static int      GENELTOPLAMYAZIYLAX;
        public static int      GENELTOPLAMYAZIYLAY;
        public static bool     FATURANO;
        public static int      FATURANOX;
        public static int      FATURANOY;
        public static string   FATURANOS = "";
        public static bool     EVRAKDEPO;
        public static int      EVRAKDEPOX;
        public static int      EVRAKDEPOY;
        public static string   EVRAKDEPOS = "";
        public static bool     TARIH;
        public static int      TARIHX;
        public static int      TARIHY;
        public static bool     FIILITARIH;
        public static int      FIILITARIHX;
        public static int      FIILITARIHY;
        public static bool     VADETARIH;
        public static int      VADETARIHX;
        public static int      VADETARIHY;
        public static bool     ODEMESEKLI;
        public static int      ODEMESEKLIX;
        public static int      ODEMESEKLIY;
        public static bool     SAAT;
        public static int      SAATX;
        public static int      SAATY;
        public static bool     EKMETIN;
        public static int      EKMETINX;
        public static int      EKMETINY;
        /// <summary>
        /// Bools in pairs, one plain and one ending TAHSILAT, stored separately so each can be set
        /// on its own. The SONCEK… and SONSENET… pairs also have string partners ending in S, and
        /// only in this set.
        /// </summary>
        public static bool     SONBAKIYE;
        public static bool     SONBAKIYETAHSILAT;
        public static bool     SIMDIKIBAKIYE;
        public static bool     SIMDIKIBAKIYETAHSILAT;
        public static bool     HARICBAKIYE;
        public static bool     HARICBAKIYETAHSILAT;
        public static bool     SONCEKBAKIYE;
        public static bool     SONCEKBAKIYETAHSILAT;
        public static string   SONCEKBAKIYES = "";
        public static string   SONCEKBAKIYETAHSILATS = "";
        public static bool     SONSENETBAKIYE;
        public static bool     SONSENETBAKIYETAHSILAT;
        public static string   SONSENETBAKIYES = "";
        public static string   SONSENETBAKIYETAHSILATS = "";
        public static bool     BIRIMALTTOPLAM;
        public static bool     BIRIMAMBALAJALTTOPLAM;
        public static bool     IRSALIYENO;
        public static int      IRSALIYENOX;
        public static int      IRSALIYENOY;
        public static bool     FIYATDEGISTIR;
        public static bool     CARIISKONTODEGISTIR;
        public static bool     KALEMISKONTODEGISTIR;
        public static bool     ISKONTOYOK;
        /// <summary>
        /// The underscore-prefixed set starts here, and it does not match the set above one to one.
        /// It lacks FIYATDEGISTIR, CARIISKONTODEGISTIR, KALEMISKONTODEGISTIR, ISKONTOYOK and the
        /// SONCEK…S and SONSENET…S strings. Only this set has _MATRAHDEGISKEN and _KDVDEGISKEN with
        /// their strings, _VADETARIHS, _ODEMESEKLIS and _EKMETINS. Code that copies between the two
        /// sets field by field must account for each difference.
        /// </summary>
        public static int      _SAYFABOYUX;
        public static int      _SAYFABOYUY;
        public static int      _KAGITBOYU;
        public static bool     _GENISCIKTI;
        public static bool     _CHKOD;
        public static bool     _CHUNVAN;
        public static bool     _ADRES;
        public static bool     _ILI;
        public static bool     _ILCESI;
        public static bool     _VERGIDAIRESI;
        public static bool     _VERGINO;
        public static int      _CHKOD_X;
        public static int      _CHUNVAN_X;
        public static int      _ADRES_X;
        public static int      _ILI_X;
        public static int      _ILCESI_X;
        public static int      _VERGIDAIRESI_X;
        public static int      _VERGINO_X;
        public static int      _CHKOD_Y;
        public static int      _CHUNVAN_Y;
        public static int      _ADRES_Y;
        public static int      _ILI_Y;
        public static int      _ILCESI_Y;
        public static int      _VERGIDAIRESI_Y;
        public static int      _VERGINO_Y;
        public static int      _CHUNVANBOY;
        public static int      _ADRESBOY;
        public static int      _EVRAKACIKLAMAX;
        public static int      _EVRAKACIKLAMAY;
        public static string   _EVRAKACIKLAMAS = "";
        public static int      _FATURASIPARISNOX;
        public static int      _FATURASIPARISNOY;
        public static string   _FATURASIPARISNOS = "";
        public static int      _FATURAOZELKODX;
        public static int      _FATURAOZELKODY;
        public static int      _HAROZELKODX;
        public static int      _HAROZELKODY;
        public static bool     _STOKKOD;
        public static bool     _STOKISIM;
        public static bool     _MIKTAR;
        public static bool     _BIRIM;
        public static bool     _KDV;
        public static bool     _FIYAT;
        public static bool     _KI1;
        public static bool     _KI2;
        public static bool     _KI3;
        public static bool     _TUTAR;
        public static bool     _MAMBALAJ;
        public static bool     _BAMBALAJ;
        public static int      _KALEMBASLANGIC;
        public static int      _SATIRCARIISKONTO1X;
        public static int      _SATIRCARIISKONTO1Y;
        public static int      _SATIRCARIISKONTO2X;
        public static int      _SATIRCARIISKONTO2Y;
        public static int      _TEMELBIRIM_TOP;
        public static int      _STOKKODX;
        public static int      _STOKISIMX;
        public static int      _MIKTARX;
        public static int      _BIRIMX;
        public static int      _KDVX;
        public static int      _FIYATX;
        public static int      _KIX;
        public static int      _KI1X;
        public static int      _KI2X;
        public static int      _KI3X;
        public static int      _TUTARX;
        public static int      _MAMBALAJX;
        public static int      _BAMBALAJX;
        public static int      _STOKKODY;
        public static int      _STOKISIMY;
        public static int      _MIKTARY;
        public static int      _BIRIMY;
        public static int      _KDVY;
        public static int      _FIYATY;
        public static int      _KIY;
        public static int      _KI1Y;
        public static int      _KI2Y;
        public static int      _KI3Y;
        public static int      _TUTARY;
        public static int      _MAMBALAJY;
        public static int      _BAMBALAJY;
        public static int      _TEMELBIRIMX;
        public static int      _TEMELMIKTARX;
        public static int      _TEMELFIYATX;
        public static int      _TEMELBIRIMY;
        public static int      _TEMELMIKTARY;
        public static int      _TEMELFIYATY;
        public static bool     _METIN1;
        public static bool     _METIN2;
        public static bool     _METIN3;
        public static int      _METIN1X;
        public static int      _METIN2X;
        public static int      _METIN3X;
        public static int      _METIN1Y;
        public static int      _METIN2Y;
        public static int      _METIN3Y;
        public static string   _METIN1S = "";
        public static string   _METIN2S = "";
        public static string   _METIN3S = "";
        public static bool     _METIN4;
        public static bool     _METIN5;
        public static bool     _METIN6;
        public static bool     _METIN7;
        public static bool     _METIN8;
        public static bool     _METIN9;
        public static int      _METIN4X;
        public static int      _METIN5X;
        public static int      _METIN6X;
        public static int      _METIN7X;
        public static int      _METIN8X;
        public static int      _METIN9X;
        public static int      _METIN4Y;
        public static int      _METIN5Y;
        public static int      _METIN6Y;
        public static int      _METIN7Y;
        public static int      _METIN8Y;
        public static int      _METIN9Y;
        public static string   _METIN4S = "";
        public static string   _METIN5S = "";
        public static string   _METIN6S = "";
        public static string   _METIN7S = "";
        public static string   _METIN8S = "";
        public static string   _METIN9S = "";
        public static bool     _TAHSILATMETIN1;
        public static bool     _TAHSILATMETIN2;
        public static bool     _TAHSILATMETIN3;
        public static int      _TAHSILATMETIN1X;
        public static int      _TAHSILATMETIN2X;
        public static int      _TAHSILATMETIN3X;
        public static int      _TAHSILATMETIN1Y;
        public static int      _TAHSILATMETIN2Y;
        public static int      _TAHSILATMETIN3Y;
        public static string   _TAHSILATMETIN1S = "";
        public static string   _TAHSILATMETIN2S = "";
        public static string   _TAHSILATMETIN3S = "";
        public static int      _ALTTOPLAMBASLANGIC;
        public static bool     _ALTTOPLAMACIKLAMALARIYAZ;
        public static bool     _MALTOPLAM;
        public static bool     _KALEMISKONTOTOPLAM;
        public static bool     _CARIISKONTOTOPLAM;
        public static bool     _ISKONTOTOPLAM;
        public static bool     _MATRAH;
        public static bool     _KDVTOPLAM;
        public static bool     _GENELTOPLAM;
        public static bool     _FATURAALTIGENELTOPLAMYAZIYLA;
        public static bool     _KDV1TOPLAM;
        public static bool     _KDV8TOPLAM;
        public static bool     _KDV18TOPLAM;
        public static bool     _KDV25TOPLAM;
        public static bool     _MATRAH1;
        public static bool     _MATRAH8;
        public static bool     _MATRAH18;
        public static bool     _MATRAH25;
        /// <summary>
        /// These four exist only in the underscore set. The bools read false and the strings ""
        /// until assigned.
        /// </summary>
        public static bool     _MATRAHDEGISKEN;
        public static bool     _KDVDEGISKEN;
        public static string   _MATRAHDEGISKENS = "";
        public static string   _KDVDEGISKENS = "";
        public static bool     _GENELTOPLAMRAKAMLA;
        public static int      _GENELTOPLAMRAKAMLAX;
        public static int      _GENELTOPLAMRAKAMLAY;
        public static bool     _GENELTOPLAMYAZIYLA;
        public static int      _GENELTOPLAMYAZIYLAX;
        public static int      _GENELTOPLAMYAZIYLAY;
        public static bool     _FATURANO;
        public static int      _FATURANOX;
        public static int      _FATURANOY;
        public static string   _FATURANOS = "";
        public static bool     _EVRAKDEPO;
        public static int      _EVRAKDEPOX;
        public static int      _EVRAKDEPOY;
        public static string   _EVRAKDEPOS = "";
        public static bool     _TARIH;
        public static int      _TARIHX;
        public static int      _TARIHY;
        public static bool     _FIILITARIH;
        public static int      _FIILITARIHX;
        public static int      _FIILITARIHY;
        public static bool     _VADETARIH;
        public static int      _VADETARIHX;
        public static int      _VADETARIHY;
        public static string   _VADETARIHS = "";
        public static bool     _ODEMESEKLI;
        public static int      _ODEMESEKLIX;
        public static int      _ODEMESEKLIY;
        public static string   _ODEMESEKLIS = "";
        public static bool     _SAAT;
        public static int      _SAATX;
        public static int      _SAATY;
        public static bool     _EKMETIN;
        public static int      _EKMETINX;
        public static int      _EKMETINY;
        public static string   _EKMETINS = "";
        public static bool     _SONBAKIYE;
        public static bool     _SONBAKIYETAHSILAT;
        public static bool     _SIMDIKIBAKIYE;
        public static bool     _SIMDIKIBAKIYETAHSILAT;
        public static bool     _HARICBAKIYE;
        public static bool     _HARICBAKIYETAHSILAT;
        public static bool     _SONCEKBAKIYE;
        public static bool     _SONCEKBAKIYETAHSILAT;
        public static bool     _SONSENETBAKIYE;
        public static bool     _SONSENETBAKIYETAHSILAT;
        public static bool     _BIRIMALTTOPLAM;
        public static bool     _BIRIMAMBALAJALTTOPLAM;
        public static bool     _IRSALIYENO;
        public static int      _IRSALIYENOX;
        public static int      _IRSALIYENOY;
        /// <summary>
        /// The flag and the string are two unlinked fields, so the flag can be true while
        /// NOKTAAYRACSTR is still null.
        /// </summary>
        public static bool     NOKTAAYRAC;
        public static string   NOKTAAYRACSTR;
        /// <summary>
        /// Eleven separate bools, all false until set, so in a fresh process every one starts
        /// switched off.
        /// </summary>
        public static bool     MODULSATISFATURA;
        public static bool     MODULSATISIRSALIYE;
        public static bool     MODULALISFATURA;
        public static bool     MODULALISIRSALIYE;
        public static bool     MODULSATISSIPARIS;
        public static bool     MODULALISSIPARIS;
        public static bool     MODULSATISIADEFATURA;
        public static bool     MODULSATISIADEIRSALIYE;
        public static bool     MODULALISIADEFATURA;
        public static bool     MODULALISIADEIRSALIYE;
        public static bool     MODULPERAKENDESATIS;
        public static bool     YENICARIACABILIR;
        public static string   YAZICIOZELAYAR;
        public static int      YAZDIRMABEKLEMEMS;
        public static int      CHSECIMSIRA;
        public static bool     CHSECIMKLAVYE;
        public static int      STOKSECIMSIRA;
        public static bool     STOKSECIMKLAVYE;
        /// <summary>
        /// STOKSECIMSIFIRLARIGOSTER is an int, unlike the bool STOKSECIMKLAVYE beside it, so it can
        /// hold more than two states.
        /// </summary>
        public static int      STOKSECIMSIFIRLARIGOSTER;
        public static int      BARKODLUCARISECIM;
        public static int      GPSAYAR;
        public static int      GPSETIKETLEMECH;
        public static int      GPSETIKETLEMEEVRAK;
        public static int      GPSETIKETLEMEZIYARET;
        /// <summary>
        /// Four independent ints, each 0 until assigned. Nothing prevents the same value from being
        /// stored in more than one of them.
        /// </summary>
        public static int      COMPORT;
        public static int      COMPORTTAHSILAT;
        public static int      COMPORTRAPOR;
        public static int      COMPORTIRSALIYE;
        /// <summary>
        /// BLUETOOTH is a bool starting false, and BLUETOOTHMOD is a string starting null.
        /// </summary>
        public static bool     BLUETOOTH;
        public static string   BLUETOOTHMOD;
        public static bool     TEVKIFATUYGULANABILIR;
        public static bool     KALEMSILUYARI;
        public static bool     EVRAKKAPATUYARI;
        public static int      SIFIRFIYATLIKAYIT;
        public static bool     YAZDIRMASOR;
        /// <summary>
        /// These three strings have no initializer and start null. Calling a string method such as
        /// Split on one before it is assigned throws NullReferenceException.
        /// </summary>
        public static string   CARISECIMALANLAR;
        public static string   STOKSECIMALANLAR;
        public static string   ZIYARETSONUCLAR;
        /// <summary>
        /// DateTime is a value type, so these two read DateTime.MinValue, not null, until assigned.
        /// Nothing here orders them, so a BITIS earlier than BASLANGIC is accepted.
        /// </summary>
        public static DateTime ZIYARETDEGER_BASLANGIC;
        public static DateTime ZIYARETDEGER_BITIS;
        public static bool     IKINCILAYAR;

        /// <summary>
        /// Seven more process-wide statics. LANSERVERIP and WANSERVERIP start null, and PORT and
        /// TERMINALID start 0.
        /// </summary>
        public static  bool   ONLINE;
        public static  int    GPRSMETOD;
        public static  string LANSERVERIP;
        public static  string WANSERVERIP;
        public static  int    PORT;
        public static  int    TERMINALID;
        public static  int    EKRANMOD;
        #endregion

        #region AYARLAR KOPYASI
        /// <summary>
        /// Unlike the region above, these are instance fields: each Mainfrm has its own copy, and
        /// read through m they are the values of whichever form m holds. Every array starts null,
        /// not empty, so a Length check needs a null check first.
        /// </summary>
        public string[]        harozelkodlari;
        public string[]        faturaozelkodlari;

        /// <summary>
        /// posidler and posisimler are separate arrays, and nothing here keeps their lengths equal.
        /// Indexing one with a position taken from the other throws IndexOutOfRangeException if
        /// they differ.
        /// </summary>
        public int[]           posidler;
        public string[]        posisimler;

        public string[]        stokozelkod1listesi;
        public string[]        stokozelkod2listesi;
        public string[]        stokozelkod3listesi;

        /// <summary>
        /// Single values per form: the strings are null and the ints 0 until assigned.
        /// </summary>
        public string          evrakharozelkod;
        public string          evrakfaturaozelkod;
        public string          evrakfaturasiparisno;
        public string          evrakfaturaettn;
        public int             evrakposid;

        public int             evrakdepoid;
        public int             faturadepoid;

        #endregion

        /// <summary>
        /// KX, KY, EKRANX and EKRANY are static ints at 0 until set. EKRANAUTOSCALEMODE is a SizeF,
        /// the type Form.AutoScaleDimensions uses, and it starts with Width and Height at 0.
        /// Dividing a float by either before assignment therefore gives Infinity, or NaN for 0/0,
        /// rather than an exception.
        /// </summary>
        public static int KX;
        public static int KY;
        public static int EKRANX;
        public static int EKRANY;                             
        public static System.Drawing.SizeF EKRANAUTOSCALEMODE;      

        /// <summary>
        /// Control fields like this one are private, belong to the instance and are null until
        /// assigned. As Windows Forms controls, they may only be touched on the thread that created
        /// them.
        /// </summary>
        private Label chunvanlabel;

        private Button button1;
        private Button button3;

        private Panel panel1;
        private Panel panel2;
        private Label label4;
        /// <summary>
        /// Public, unlike most controls here, so other classes can reach it, for example through m.
        /// A write from another thread must go through Control.Invoke to reach the creating thread.
        /// </summary>
        public Label bakiyelabel;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button button4;
        private Button button5;

        /// <summary>
        /// A public reference to a Mesajfrm, one per form instance and null until assigned.
        /// </summary>
        public Mesajfrm mesajfrm;
        private Button button2;
        private Button button7;
        private Button button8;
        private PictureBox pictureBox1;
        private Button button9;


        private Button button10;

        #region SATIR BUTON PANELLERİ
        private Panel stokbutonpanel;
        private Button button11;
        private Button button12;

        private Panel siparisbutonpanel;
        private Button siparisbuton2;
        private Button siparisbuton1;
        private Panel faturabutonpanel;
        private Button faturabuton8;
        private Button faturabuton7;
        private Button faturabuton6;
        private Button faturabuton5;
        private Button faturabuton4;
        private Button faturabuton3;
        private Button faturabuton2;
        private Button faturabuton1;
        #endregion

        /// <summary>
        /// Per-form values: two ints and a DateTime that starts at DateTime.MinValue. A double cast
        /// into either int loses its fraction, truncating toward zero, so 12.9 becomes 12 and -12.9
        /// becomes -12.
        /// </summary>
        public int okunangpsx;
        public int okunangpsy;
        public DateTime okunangpszaman;
        /// <summary>
        /// The static counterpart of okunangpszaman, one value shared by every form. The instance
        /// field above belongs to each form separately, so the two can hold different times.
        /// </summary>
        public static DateTime globalokunangpszaman;
        /// <summary>
        /// Timer resolves to System.Windows.Forms.Timer, because the usings import neither
        /// System.Threading nor System.Timers. Its Tick runs on the UI thread and does not fire
        /// until Enabled is true or Start is called. The field is public, so other classes can
        /// start or stop it.
        /// </summary>
        public Timer timer1;
        private Panel gprspanel;
        private Panel panel3;
        private Button gprsbuton;
        private Label gprslabel;
        private PictureBox gprs_iconhazir;
        private PictureBox gprs_iconwifi;
        /// <summary>
        /// Three separate picture boxes, each with its own Visible setting, so showing one does not
        /// hide the others.
        /// </summary>
        private PictureBox gprs_iconkapali;
        public PictureBox arkaplan;
        private Button button13;
        private Button button14;
        private Button geributon;
        private Button ileributon;
        public PictureBox nulp;
        private Button menubutton;
        private Button button15;
        private Panel panel8;
        private Panel panel9;
        private Button button16;
        private Label label5;
        private PictureBox pictureBox5;
        private Panel panel6;
        private Panel panel7;
        private Label label6;
        private PictureBox pictureBox4;
        private Panel panel5;
        private Panel panel10;
        private Button button17;
        private Label label7;
        private PictureBox pictureBox3;
        private Panel panel11;
        private Panel panel12;
        private Button button18;
        private Button button19;
        private Label label8;
        private PictureBox pictureBox2;
        /// <summary>
        /// A public label that other classes can reach, like bakiyelabel.
        /// </summary>
        public Label surumlabel;
        private Panel mpanel1;
        private Panel panel13;
        private Button button20;
        private Label label9;
        private PictureBox pictureBox6;

        /// <summary>
        /// A group of per-form fields: ints and doubles start at 0, bools false and strings null.
        /// Read alone, a chid of 0 cannot be told apart from an unassigned one.
        /// </summary>
        public int      chid;
        public string   chkod;
        public string   chunvan;
        public string   adres;
        public string   vergidairesi;
        public string   vergino;
        public string   tapdkno;
        public string   ili;
        public string   ilcesi;
        public string   tel1;
        public string   tel2;
        public string   tel3;
        public string   tel4;
        /// <summary>
        /// These doubles use binary floating point, so arithmetic on them can carry rounding; 0.1 +
        /// 0.2 gives 0.30000000000000004. Equality tests on such values need a tolerance or
        /// rounding first.
        /// </summary>
        public double   bakiye;
        public double   cekbakiye;
        public double   senetbakiye;
        public string   borcalacak;
        public double   kredilimit;
        public double   risklimit;
        public double   vadesigecmisborc;
        public bool     kdvdahil;
        public bool     efaturakullaniyor;
        public double   iskonto1;
        public double   iskonto2;
        public bool     ki1var;
        public bool     ki2var;
        public bool     ki3var;
        public string   ekaciklama;
        /// <summary>
        /// fiyatkriter, kdvkriter, fiyatlisteid and muafiyet are ints that accept any value;
        /// nothing here restricts them to a fixed set of cases.
        /// </summary>
        public int      fiyatkriter;
        public int      kdvkriter;
        public bool     zyapildi;
        public bool     onayli;
        public int      fiyatlisteid;
        public int      muafiyet;
        public bool     altcari;

        public string   chprogramkod;

        /// <summary>
        /// Both ids start at 0, so 0 reads the same as never assigned. Code that treats 0 as
        /// "nothing saved" relies on real ids never being 0.
        /// </summary>
        public int KaydedilenFaturaId;
        public int KaydedilenTahsilatId;

        /// <summary>
        /// These DataTable fields start null, not empty, so reading Rows before assignment throws
        /// NullReferenceException. Each is a separate object, so rows added to one never appear in
        /// another.
        /// </summary>
        public DataTable barkoddetay;
        public DataTable islemdetay;
        public DataTable ziyaretdetay;
        public DataTable gpsetiketlemedetay;
        public DataTable faturagecici; 

        public DataTable tablopos;

        /// <summary>
        /// A public reference to a veritransfermesajfrm, null until assigned.
        /// </summary>
        public veritransfermesajfrm veritransferform;

        /// <summary>
        /// Three ints starting at 0; being ints, they hold only whole numbers.
        /// </summary>
        public int chsira;
        public int chgpsenlem;
        public int chgpsboylam;

        private Panel beklemepanel;
        private Panel panel16;
        private Panel panel17;
        private Label label12;
        private PictureBox pictureBox8;

        private Button tusacbuton2;
        private Button tusacbuton1;
        private Panel tusacpanel;
        /// <summary>
        /// Private timers like this one are also Windows Forms timers. Their Tick handlers run one
        /// at a time on the UI thread, so a slow handler delays other ticks and freezes the form
        /// while it runs. Interval is an int in milliseconds.
        /// </summary>
        private Timer timer2;
        private Label beklemezamanlabel;
        private Label tuskilidizamanlabel;
        private Panel ziyaretbitirbutonpanel;
        private Panel panel14;
        private Button button21;
        private PictureBox pictureBox7;
        private Panel ziyaretpanel;
        private Panel panel15;
        private Button button22;
        private Label label10;
        private Label label11;
        private Label label13;
        private Panel kmpanel;
        private Button buttonc;
        private Button button0;
        private Button button23;
        private Button button24;
        private Button button25;
        private Button button26;
        private Button button27;
        private Button button28;
        private Button button29;
        private Button button30;
        private Button button31;
        private Label yenikmlabel;
        private Label eskikmlabel;
        /// <summary>
        /// Another Windows Forms timer; it ticks only after it is enabled.
        /// </summary>
        private Timer timertuskilidi;
        private Label label14;
        private PictureBox pictureBox9;
        private Panel ziyaretpanel1;
        private Panel panel4;
        private PictureBox pictureBox11;
        private Label label15;
        private Label z1zaman1label;
        private Label label16;
        private Label ziyarettalimatlabel;
        private Label label17;
        private Label ziyaretbakiyelabel;
        private Label label18;
        private Label ziyaretmusterilabel;
        private Label label19;
        private Panel ziyaretpanel2;
        private Panel panel18;
        private Label label28;
        private Label label29;
        private Label z2zaman1label;
        private Label label30;
        private PictureBox pictureBox12;
        private Label z2zaman2label;
        private PictureBox pictureBox13;
        private Label label31;
        private Label ziyaretgpsmesajlabel;
        private PictureBox ziyaretgpsimagekapali;
        private PictureBox ziyaretgpsimageacik;
        private Button ziyaretsecbuton;
        private Button ziyaretiptalbuton;
        /// <summary>
        /// Three separate timers, each with its own Interval and Enabled state, so stopping one
        /// does not stop the others.
        /// </summary>
        private Timer ziyaretgpsmesajtimer;
        private Timer ziyaretgpskontroltimer;
        private Timer ziyaretzamantimer;
        private Label ziyaretmusteri2label;
        private Panel panel20;
        private Button button32;
        private Button button33;
        private Button button34;
        private Button button35;
        private Button button36;
        private Button button37;
        private Panel islemlerpanel;
        private Button button38;

        private Panel tahsilatbutonpanel;
        private Button button39;
        private Button button40;
        private Label bottomtext2;
        private Button button41;
        private PictureBox pil0;
        private PictureBox pil4;
        private PictureBox pil3;
        private PictureBox pil2;
        private PictureBox pil1;
        private Timer dakikaliktimer;

        /// <summary>
        /// A public DataTable, null until assigned and separate from every other table field.
        /// </summary>
        public DataTable dtbeskifatura;

        #region Fatura Nesnesi
        /// <summary>
        /// Three doubles starting at 0.0, stored per form.
        /// </summary>
        public double               alinankalemiskonto1;
        public double               alinankalemiskonto2;
        public double               alinankalemiskonto3;

        public double               faturacariiskonto1;
        public double               faturacariiskonto2;

        /// <summary>
        /// faturatevkifatvar and faturakdvdahil are separate from kdvdahil above, so setting one
        /// leaves the others unchanged.
        /// </summary>
        public bool                 faturatevkifatvar;
        public bool                 faturakdvdahil;

        /// <summary>
        /// Four DateTime values, each DateTime.MinValue until assigned; a comparison against an
        /// unassigned one sees the earliest possible value.
        /// </summary>
        public DateTime             siparisteslimtarih;
        public DateTime             faturavadetarih;
        public DateTime             evraktarih;
        public DateTime             evraksaat;

        /// <summary>
        /// A string that starts null. Concatenating onto it while it is null still works in C#,
        /// because null concatenates as an empty string: null + "x" gives "x".
        /// </summary>
        public string               faturatahsilatlari;
        #endregion

        private Button button42;
        private Button caribilgileributon;

        #region FIYATLISTE
        /// <summary>
        /// Four doubles at 0.0 until set.
        /// </summary>
        public double fiyatliste_alinanfiyat;
        public double fiyatliste_alinaniskonto1;
        public double fiyatliste_alinaniskonto2;
        public double fiyatliste_alinaniskonto3;
        #endregion

        #region BIRIM

        /// <summary>
        /// The br_birim2var to br_birim4var flags and the names, multipliers and divisors beside
        /// them are separate fields, so a true flag does not guarantee a non-null name or non-zero
        /// numbers. The doubles start at 0, so dividing by a divisor before it is set yields
        /// Infinity, or NaN when the numerator is also 0, rather than an exception.
        /// </summary>
        public string br_temelbirim;
        public bool br_birim2var;
        public bool br_birim3var;
        public bool br_birim4var;
        public string br_birim2;
        public string br_birim3;
        public string br_birim4;
        public double br_birim2carpan;
        public double br_birim3carpan;
        public double br_birim4carpan;
        public double br_birim2bolen;
        public double br_birim3bolen;
        public double br_birim4bolen;
        #endregion

        /// <summary>
        /// basarisizziyaretsonucpanel and basariliziyaretsonucpanel are separate panels, and each
        /// one's Visible is set on its own.
        /// </summary>
        private Panel basarisizziyaretsonucpanel;
        private ComboBox z2combo;
        private Label label23;
        private Panel basariliziyaretsonucpanel;
        private Label ziyaretsiparislabel;
        private Label ziyarettahsilatlabel;
        private Label ziyaretsatislabel;
        private Label label24;
        private Label label25;
        private Label label26;
        private Button button43;
        /// <summary>
        /// Once created, a TextBox returns "" from Text when it is empty, not null.
        /// </summary>
        private TextBox ziyaretnottext;
        private Label label20;
        private Label ceksenetbakiyelabel;
        #region XLS TABLOLARI
        /// <summary>
        /// A separate DataTable from barkoddetay above; assigning one leaves the other as it was.
        /// </summary>
        public DataTable barkoddetaydatatable;

        #endregion

            #region MEVCUT DATA SETLER


        /// <summary>
        /// A single public connection object per form, null until assigned. A SqlCeConnection must
        /// be open before commands run on it, and since it implements IDisposable it holds its
        /// resources until Close or Dispose. ADO.NET connections must not be used from two threads
        /// at once.
        /// </summary>
        public SqlCeConnection conn;

        /// <summary>
        /// These DataSet fields are null until assigned. Each DataSet can hold several tables,
        /// reached through its Tables collection by index or name. stoktanimdataset and
        /// tumstoktanimdataset are distinct fields, as are fiyatdataset and ozelfiyatdataset.
        /// </summary>
        public DataSet fiyatdataset;
        public DataSet ozelfiyatdataset;
        public DataSet stoktanimdataset;
        public DataSet tumstoktanimdataset;
        public DataSet kampanyadataset;
        public DataSet kampanyakalemdataset;
        public DataSet depodataset;
        public DataSet siparisdepodataset;
              
        #endregion

        /// <summary>
        /// More private controls, null until assigned.
        /// </summary>
        private Button faturabuton9;
        private Panel panel21;
        private Label label22;
        private Panel panel19;
        private Label label21;
        private Button button45;
        private Panel panel22;
        private Label label27;
        private Button button44;
        private Button button46;
        private Button button47;
        /// <summary>
        /// Public, unlike the other numbered picture boxes in this class.
        /// </summary>
        public PictureBox pictureBox10;

        /// <summary>
        /// Field order only matters for initializers, which run in the order they appear in the
        /// text. A field with none, like this one, takes its default no matter where it stands.
        /// </summary>
        private Button button6;
    }
}
