/*
 * Loads a selected account row into the form's fields, creates the local SQL Server CE tables, and
 * turns a scanned barcode into a stock-card row with its quantity. caribilgilerinidoldurgercek
 * fills shared fields such as bakiye, borcalacak, cekbakiye and senetbakiye, which
 * BorcAlacakGoster then reads to build its labels, so that order must hold. Barcode lookups enter
 * through stoktanimkartgetir, which picks a strategy by BARKODONYUKLEMEMOD. In mode 1,
 * stoktanimkartgetir3 tries up to four queries from stoktanimkartgetir_barkodbul in a fixed order,
 * stops at the first hit, and reports which one matched through bulunan. Scanned text is passed
 * through sqlmetinhazirla before it is placed inside quoted SQL literals.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Net.Sockets;
using LEDMobilLib_SNK;
using SelroTia;


namespace LorriNo
{
    public partial class Mainfrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Copies one account row into the form's fields, then refreshes the labels and price data
        /// for that account. Columns read by plain indexing must exist, or the indexer throws.
        /// Numeric and boolean columns read that way also throw on DBNull. Fields assigned before a
        /// throw keep their new values while later ones keep the previous account's. The try/catch
        /// blocks mark optional columns: a missing column or an unconvertible value falls back to
        /// 0, false or "".
        /// </summary>
        public void caribilgilerinidoldurgercek(DataRow d)
        {
            chid = int.Parse(d["ID"].ToString());
            chkod = d["CHKOD"].ToString();
            chunvan = d["CHUNVAN"].ToString();
            bakiye = bizimround(Convert.ToDouble(d["BAKIYE"]), 2); 
            cekbakiye = bizimround(Convert.ToDouble(d["CEKBAKIYE"]), 2); ;
            senetbakiye = bizimround(Convert.ToDouble(d["SENETBAKIYE"]), 2); ;
            kredilimit = bizimround(Convert.ToDouble(d["KREDILIMIT"]), 2);
            try
            {
                risklimit = bizimround(Convert.ToDouble(d["RISKLIMIT"]), 2);
            }
            catch
            {
                risklimit = 0;
            }
            try
            {
                vadesigecmisborc = bizimround(Convert.ToDouble(d["VADESIGECMISBORC"]), 2);
            }
            catch
            {
                vadesigecmisborc = 0;
            }
            try
            {
                chsira = Convert.ToInt32(d["SIRA"]);
            }
            catch
            {
                chsira = 0;
            }
            efaturakullaniyor = CYREVAN.lib.LTMFieldB(d, "EFATURA_KULLANIYOR");
            chtanim_ozelkod1 = CYREVAN.lib.LTMFieldA(d, "OZELKOD1");
            chtanim_ozelkod2 = CYREVAN.lib.LTMFieldA(d, "OZELKOD2");
            chtanim_ozelkod3 = CYREVAN.lib.LTMFieldA(d, "OZELKOD3");
            chtanim_ozelkod4 = CYREVAN.lib.LTMFieldA(d, "OZELKOD4");
            chtanim_ozelkod5 = CYREVAN.lib.LTMFieldA(d, "OZELKOD5");

            try
            {
                kdvdahil = Convert.ToBoolean(d["KDVDAHIL"]);
            }
            catch
            {
                kdvdahil = false;
            }
            try
            {
                muafiyet = Convert.ToInt32(d["MUAFIYET"]);
            }
            catch
            {
                muafiyet = 0;
            }
            try
            {
                altcari = Convert.ToBoolean(d["ALTCARI"]);
            }
            catch
            {
                altcari = false;
            }
            // Both GPS values sit in one try, so if GPSENLEM converts but GPSBOYLAM fails, the
            // catch also resets the latitude to 0.
            try
            {
                chgpsenlem = Convert.ToInt32(d["GPSENLEM"]);
                chgpsboylam= Convert.ToInt32(d["GPSBOYLAM"]);
            }
            catch
            {
                chgpsenlem = 0;
                chgpsboylam = 0;
            }
            try
            {
                chprogramkod = d["PROGRAMKOD"].ToString();
            }
            catch
            {
                chprogramkod = "";
            }
            // These columns have no fallback, but DBNull.ToString() gives an empty string, so only
            // a missing column fails here.
            borcalacak = d["BORCALACAK"].ToString();
            adres = d["ADRES"].ToString();
            vergidairesi = d["VERGIDAIRESI"].ToString();
            vergino = d["VERGINO"].ToString();
            tapdkno = d["TAPDKNO"].ToString();
            ili = d["ILI"].ToString();
            ilcesi = d["ILCESI"].ToString();
            tel1 = d["TEL1"].ToString();
            tel2 = d["TEL2"].ToString();
            tel3 = CYREVAN.lib.LTMFieldA(d, "TEL3");
            tel4 = CYREVAN.lib.LTMFieldA(d, "TEL4");
            ekaciklama = d["EKACIKLAMA"].ToString();
            // Unlike the string columns above, these Convert calls throw on DBNull. An account row
            // therefore needs real values for discounts, flags and FIYATLISTEID.
            iskonto1 = Convert.ToDouble(d["ISKONTO1"]);
            iskonto2 = Convert.ToDouble(d["ISKONTO2"]);
            ki1var = Convert.ToBoolean(d["KI1VAR"]);
            ki2var = Convert.ToBoolean(d["KI2VAR"]);
            ki3var = Convert.ToBoolean(d["KI3VAR"]);
            fiyatkriter = CYREVAN.lib.LTMFieldN(d, "FIYATKRITER");
            kdvkriter = CYREVAN.lib.LTMFieldN(d, "KDVKRITER");

            fiyatlisteid = Convert.ToInt32(d["FIYATLISTEID"]);

            // Labels and follow-up calls come only after every field is set, because
            // BorcAlacakGoster and the price loading for chid read those fields.
            chunvanlabel.Text = chunvan;
            label4.Text = ekaciklama;
            bottomtextyaz();
            BorcAlacakGoster();
            fiyatdatasetdoldur(chid);
            Cursor.Current = Cursors.Default;

            Cursor.Hide();
        }
        /// <summary>
        /// Writes the balance and cheque/note labels from the fields set by
        /// caribilgilerinidoldurgercek. A zero balance is shown bare. Otherwise borcalacak equal to
        /// "B" adds " (Borç)", and any other value, including empty, adds " (Alacak)".
        /// </summary>
        public void BorcAlacakGoster()
        {
            string p;
            if (bakiye == 0)
            {
                bakiyelabel.Text = bakiye.ToString();
            }
            else
            {
                if (borcalacak == "B") bakiyelabel.Text = bakiye.ToString() + " (Borç)";
                else bakiyelabel.Text = bakiye.ToString() + " (Alacak)";
            }
            p = "";
            // CEKSENETBAKIYESINIGOSTER acts as a mode: 1 shows cheques, 2 shows notes, 3 shows
            // both, and any other value leaves the label empty. Only positive balances appear.
            // Example: mode 3 with cekbakiye 150.5 and senetbakiye 20 gives "Çek: 150.50, Senet:
            // 20.00". The decimal separator follows the current culture.
            if ((CEKSENETBAKIYESINIGOSTER == 1) || (CEKSENETBAKIYESINIGOSTER == 3))
            {
                if (cekbakiye > 0) p = "Çek: " + String.Format("{0:0.00}", cekbakiye);
            }
            if ((CEKSENETBAKIYESINIGOSTER == 2 ) || (CEKSENETBAKIYESINIGOSTER == 3))
            {
                if (senetbakiye > 0)
                {
                    // The separator is added only when the cheque part was written, so mode 2 or a
                    // zero cheque balance starts directly with "Senet:".
                    if (p != "") p += ", ";
                    p += "Senet: " + String.Format("{0:0.00}", senetbakiye);
                }
            }

            ceksenetbakiyelabel.Text = p;
        }
        /// <summary>
        /// Only opens the connection through Baglanti_Yarat; no tables are created here.
        /// </summary>
        public void Veritabani_Yarat()
        {
            Baglanti_Yarat();
        }
        public void Baglanti_Yarat()
        {
            // The connection is opened immediately, so callers can run commands right after this
            // returns.
            m.conn = CYREVAN.lib.LTM_baglantiyarat("DataSource=LEDMobil_DB");
            m.conn.Open();
        }

        /// <summary>
        /// Each Tablo_Yarat_ method concatenates a CREATE TABLE statement and runs it once. None
        /// checks whether the table already exists, so a repeat call issues CREATE for an existing
        /// table.
        /// </summary>
        public void Tablo_Yarat_stokhareket()
        {
            string komut = "";
            komut = "Create TABLE stokhareket (ID int PRIMARY KEY,";
            komut += "CHID int,";
            komut += "STOKID int,";
            komut += "FATURAID int,";
            komut += "BIRIM nvarchar(20),";
            komut += "MIKTAR float,";
            komut += "KDVYUZDE float,";
            komut += "ISKONTO1 float,";
            komut += "ISKONTO2 float,";
            komut += "ISKONTO3 float,";
            komut += "CHISKONTO1 float,";
            komut += "CHISKONTO2 float,";
            komut += "FIYAT float,";
            komut += "TUTAR float,";
            komut += "KOLIKASA int,";
            komut += "ISLEMTIPI int)";

            CYREVAN.lib.LTM_sqlsorgucalistir(komut);
        }
        public void Tablo_Yarat_islem()
        {
            string komut = "";
            komut = "Create TABLE islem (ID int PRIMARY KEY,";
            komut += "CHID int,";
            komut += "EVRAKNO nvarchar(20),";
            komut += "ACIKLAMA nvarchar(250),";
            komut += "TUTAR float,";
            komut += "TUTARA nvarchar(12),";
            komut += "ISLEMTIPI int,";
            komut += "ISLEMTIPIA nvarchar(30),";
            komut += "ISKONTO1 float,";
            komut += "ISKONTO2 float)";

            CYREVAN.lib.LTM_sqlsorgucalistir(komut);
        }
        public void Tablo_Yarat_barkod()
        {
            string komut = "";
            komut = "Create TABLE barkod (ID int PRIMARY KEY,";
            komut += "STOKID int,";
            komut += "BARKOD1 nvarchar(30),";
            komut += "BARKOD2 nvarchar(30))";

            CYREVAN.lib.LTM_sqlsorgucalistir(komut);
        }
        /// <summary>
        /// Stock card table with two unit names (B1, B2), their scale multipliers and per-unit
        /// quantities, three prices and three discount rates.
        /// </summary>
        public void Tablo_Yarat_stoktanim()
        {
            string komut = "";
            komut = "Create TABLE stoktanim (ID int PRIMARY KEY,";
            komut += "STOKKOD nvarchar(100),";
            komut += "STOKISIM nvarchar(150),";

            komut += "BIRIM nvarchar(20),";
            komut += "FIYAT1 float,";
            komut += "FIYAT2 float,";
            komut += "FIYAT3 float,";
            komut += "MIKTAR float,";

            komut += "B1 nvarchar(20),";
            komut += "B2 nvarchar(20),";
            komut += "B1TERAZICARPAN integer,";
            komut += "B2TERAZICARPAN integer,";

            komut += "ISKONTO1 float,";
            komut += "ISKONTO2 float,";
            komut += "ISKONTO3 float,";
            komut += "KDVYUZDE integer,";
            komut += "B1MIKTAR float,";
            komut += "B2MIKTAR float,";
            komut += "KOLIKASA int)";

            CYREVAN.lib.LTM_sqlsorgucalistir(komut);
        }
        public void Tablo_Yarat_fiyat()
        {
            string komut = "";
            komut = "Create TABLE fiyat (ID int PRIMARY KEY,";
            komut += "STOKID int,";
            komut += "CHID int,";
            komut += "FIYAT float)";
            CYREVAN.lib.LTM_sqlsorgucalistir(komut);
        }
        /// <summary>
        /// This method and the next two run through conn.CreateCommand instead of the library
        /// helper, so conn must already be open. Here ID has no PRIMARY KEY, so duplicate IDs are
        /// accepted in carihareket.
        /// </summary>
        public void Tablo_Yarat_carihareket()
        {
            SqlCeCommand cmd = conn.CreateCommand();
            cmd.CommandText = "Create TABLE carihareket (ID int,CHID int,";
            cmd.CommandText += "ISLEMTIPI nvarchar(20),";
            cmd.CommandText += "EVRAKNO nvarchar(20),";
            cmd.CommandText += "BORC float,";
            cmd.CommandText += "ALACAK float,";
            cmd.CommandText += "TARIH nvarchar(12),";
            cmd.CommandText += "BORCALACAK nvarchar(7))";
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Temporary invoice lines: one row per stock item with quantity, price, total, three
        /// discounts and unit.
        /// </summary>
        public void Tablo_Yarat_faturagecici()
        {
            SqlCeCommand cmd = conn.CreateCommand();
            cmd.CommandText = "Create TABLE faturagecici (ID int PRIMARY KEY,";
            cmd.CommandText += "STOKID int,";
            cmd.CommandText += "STOKISIM nvarchar(100),";
            cmd.CommandText += "KDVYUZDE int,";
            cmd.CommandText += "MIKTAR float,";
            cmd.CommandText += "FIYAT float,";
            cmd.CommandText += "TUTAR float,";
            cmd.CommandText += "ISKONTO1 float,";
            cmd.CommandText += "ISKONTO2 float,";
            cmd.CommandText += "ISKONTO3 float,";
            cmd.CommandText += "BIRIM nvarchar(10))";
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Account table. Its flags KI1VAR to KI3VAR, ZYAPILDI and ONAYLI are SQL bit columns.
        /// </summary>
        public void Tablo_Yarat_chtanim()
        {
            SqlCeCommand cmd = conn.CreateCommand();
            cmd.CommandText = "Create TABLE chtanim (ID int PRIMARY KEY,";
            cmd.CommandText += "CHKOD nvarchar(100),";
            cmd.CommandText += "CHUNVAN nvarchar(250),";
            cmd.CommandText += "BAKIYE float,";
            cmd.CommandText += "BORCALACAK nvarchar(5),";
            cmd.CommandText += "ADRES nvarchar(200),";
            cmd.CommandText += "ILI nvarchar(40),";
            cmd.CommandText += "ILCESI nvarchar(40),";
            cmd.CommandText += "VERGIDAIRESI nvarchar(40),";
            cmd.CommandText += "VERGINO nvarchar(20),";
            cmd.CommandText += "TEL1 nvarchar(20),";
            cmd.CommandText += "TEL2 nvarchar(20),";
            cmd.CommandText += "ISKONTO1 float,";
            cmd.CommandText += "ISKONTO2 float,";
            cmd.CommandText += "KI1VAR bit,";
            cmd.CommandText += "KI2VAR bit,";
            cmd.CommandText += "KI3VAR bit,";
            cmd.CommandText += "BARKOD nvarchar(50),";
            cmd.CommandText += "EKACIKLAMA nvarchar(100),";
            cmd.CommandText += "FIYATKRITER int,";
            cmd.CommandText += "ZYAPILDI bit,";
            cmd.CommandText += "ONAYLI bit)";
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Static, so it replaces the shared picker forms for every Mainfrm instance. The stock and
        /// account pickers get kullanimahazirla right after construction, while miktarsecfrm is
        /// only constructed.
        /// </summary>
        public static void fatura_stoksecfrm_yarat()
        {

            main_stoksecfrm = new stoksecfrm();
            main_stoksecfrm.kullanimahazirla();

            main_miktarsecfrm = new miktarsecfrm();

            main_chsecfrm = new chsecfrm();
            main_chsecfrm.kullanimahazirla();

        }

        /// <summary>
        /// Doubles each single quote so the text stays inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null becomes an empty string, so callers can concatenate the result
        /// without a null check.
        /// </summary>
        private static string sqlmetinhazirla(string s)
        {
            if (s == null) return "";
            return s.Replace("'", "''");
        }

        /// <summary>
        /// Finds the first stock card matching a scanned code for one barcode kind, or null.
        /// barkodno 0 and 1 check the first and second unit barcodes. Values 2 and 3 check detail
        /// barcodes 1 and 2 through their layout rows in barkodtanim.
        /// </summary>
        public DataRow stoktanimkartgetir_barkodbul(string barkod, int barkodno)
        {
            DataTable t;
            barkod = sqlmetinhazirla(barkod);
            // A card matches unit 1 either by its own B1 or by a BARKOD1 row in the barkod table.
            // For scale items (B1TERAZIVAR=1), only part of the scan is compared: the piece that
            // SQL SUBSTRING cuts at 1-based B1KODBASLANGIC with length B1KODBOY. Example: scan
            // "2712345001500" with start 2 and length 5 compares "71234". Non-scale items need the
            // whole scan to match exactly.
            if (barkodno == 0)
            {
                CYREVAN.lib.LTM_kodsifirla();
                // The LEFT OUTER JOIN keeps cards that have no barkod rows, so a direct match on
                // st.B1 still works for them. A card with several barkod rows can come back more
                // than once, and only the first row is used.
                CYREVAN.lib.LTM_kodekle("SELECT st.* from stoktanim st LEFT OUTER JOIN barkod b on (b.STOKID=st.ID)");
                CYREVAN.lib.LTM_kodekle("where");
                CYREVAN.lib.LTM_kodekle("(st.ID>0) and (st.B1<>'')");
                CYREVAN.lib.LTM_kodekle("and (");
                CYREVAN.lib.LTM_kodekle("((st.B1TERAZIVAR=1) and (SUBSTRING('" + barkod + "',st.B1KODBASLANGIC,st.B1KODBOY)=st.B1))");
                CYREVAN.lib.LTM_kodekle("or");
                CYREVAN.lib.LTM_kodekle("((st.B1TERAZIVAR=0) and (st.B1='" + barkod + "'))");
                CYREVAN.lib.LTM_kodekle("or");
                CYREVAN.lib.LTM_kodekle("((st.B1TERAZIVAR=1) and (SUBSTRING('" + barkod + "',st.B1KODBASLANGIC,st.B1KODBOY)=b.BARKOD1))");
                CYREVAN.lib.LTM_kodekle("or");
                CYREVAN.lib.LTM_kodekle("((st.B1TERAZIVAR=0) and (b.BARKOD1='" + barkod + "'))");

                CYREVAN.lib.LTM_kodekle(")");//and)
            }
            // Same rules as barkodno 0, applied to the second unit's columns (B2, B2TERAZIVAR,
            // B2KODBASLANGIC, B2KODBOY) and BARKOD2.
            if (barkodno == 1)
            {
                CYREVAN.lib.LTM_kodsifirla();
                CYREVAN.lib.LTM_kodekle("SELECT st.* from stoktanim st LEFT OUTER JOIN barkod b on (b.STOKID=st.ID)");
                CYREVAN.lib.LTM_kodekle("where");
                CYREVAN.lib.LTM_kodekle("(st.ID>0) and (st.B2<>'')");
                CYREVAN.lib.LTM_kodekle("and (");
                CYREVAN.lib.LTM_kodekle("((st.B2TERAZIVAR=1) and (SUBSTRING('" + barkod + "',st.B2KODBASLANGIC,st.B2KODBOY)=st.B2))");
                CYREVAN.lib.LTM_kodekle("or");
                CYREVAN.lib.LTM_kodekle("((st.B2TERAZIVAR=0) and (st.B2='" + barkod + "'))");
                CYREVAN.lib.LTM_kodekle("or");
                CYREVAN.lib.LTM_kodekle("((st.B2TERAZIVAR=1) and (SUBSTRING('" + barkod + "',st.B2KODBASLANGIC,st.B2KODBOY)=b.BARKOD2))");
                CYREVAN.lib.LTM_kodekle("or");
                CYREVAN.lib.LTM_kodekle("((st.B2TERAZIVAR=0) and (b.BARKOD2='" + barkod + "'))");

                CYREVAN.lib.LTM_kodekle(")");//and)
            }
            // Inner join with barkodtanim: the card's DETAYBARKOD1ID picks a layout, whose
            // URUNX/URUNW (1-based start, length) cut the product code out of the scan for
            // comparison with DETAYBARKOD1. Cards without a matching layout row can't be found
            // this way.
            if (barkodno == 2)
            {
                CYREVAN.lib.LTM_kodsifirla();
                CYREVAN.lib.LTM_kodekle("SELECT st.* from stoktanim st,barkodtanim bt");
                CYREVAN.lib.LTM_kodekle("where (st.DETAYBARKOD1ID=bt.ID) and (st.DETAYBARKOD1<>'')");
                CYREVAN.lib.LTM_kodekle("and");
                CYREVAN.lib.LTM_kodekle("(");
                CYREVAN.lib.LTM_kodekle("(SUBSTRING('" + barkod + "',bt.URUNX,bt.URUNW)=st.DETAYBARKOD1)");
                CYREVAN.lib.LTM_kodekle(")");
            }
            if (barkodno == 3)
            {
                CYREVAN.lib.LTM_kodsifirla();
                CYREVAN.lib.LTM_kodekle("SELECT st.* from stoktanim st,barkodtanim bt");
                CYREVAN.lib.LTM_kodekle("where (st.DETAYBARKOD2ID=bt.ID) and (st.DETAYBARKOD2<>'')");
                CYREVAN.lib.LTM_kodekle("and");
                CYREVAN.lib.LTM_kodekle("(");
                CYREVAN.lib.LTM_kodekle("(SUBSTRING('" + barkod + "',bt.URUNX,bt.URUNW)=st.DETAYBARKOD2)");
                CYREVAN.lib.LTM_kodekle(")");
            }

            // Returns only the first matching row; when several cards match, which one comes first
            // depends on the database's row order.
            t = CYREVAN.lib.LTM_sqlsorgugetir();
            if (t.Rows.Count == 0)
            {
                t.Dispose();
                return null;
            }
            else return t.Rows[0];
        }

        /// <summary>
        /// Chooses the lookup strategy by BARKODONYUKLEMEMOD: 0 uses stoktanimkartgetir2 and is the
        /// only path given sadeceyukluler, 1 uses stoktanimkartgetir3, and 2 uses
        /// stoktanimkartgetir4. Any other mode returns null and leaves the ref arguments as the
        /// caller passed them.
        /// </summary>
        public DataRow stoktanimkartgetir(string barkod, ref double miktar, ref int bulunan, ref double ambalajmiktar, bool sadeceyukluler)
        {
            DataRow e=null;
            if (BARKODONYUKLEMEMOD == 0) e = stoktanimkartgetir2(barkod, ref miktar,ref bulunan, ref ambalajmiktar, sadeceyukluler);
            else
                if (BARKODONYUKLEMEMOD == 1) e = stoktanimkartgetir3(barkod, ref miktar, ref bulunan, ref ambalajmiktar);
                else if (BARKODONYUKLEMEMOD == 2) e = stoktanimkartgetir4(barkod, ref miktar, ref bulunan, ref ambalajmiktar);

            return e;
        }

        /// <summary>
        /// Simplest strategy: an exact match on B1, then on B2. The quantity is always 1 and the
        /// package quantity 0, and bulunan is 1 or 2 for the unit that matched. With no match it
        /// returns null and, unlike stoktanimkartgetir3, leaves miktar, bulunan and ambalajmiktar
        /// unchanged.
        /// </summary>
        public DataRow stoktanimkartgetir4(string barkod, ref double miktar, ref int bulunan, ref double ambalajmiktar)
        {
            DataRow e=null;
            DataTable t;
            t = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where B1='" + sqlmetinhazirla(barkod) + "'");
            if (t.Rows.Count > 0)
            {
                e = t.Rows[0];
                bulunan = 1;
                ambalajmiktar = 0;
                miktar = 1;
                t.Dispose();
                return e;
            }
            else
            {
                t.Dispose();
                t = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where B2='" + sqlmetinhazirla(barkod) + "'");
                if (t.Rows.Count > 0)
                {
                    e = t.Rows[0];
                    bulunan = 2;
                    ambalajmiktar = 0;
                    miktar = 1;
                    t.Dispose();
                    return e;
                }
                else
                {
                    t.Dispose();
                    return null;
                }
            }
        }

        /// <summary>
        /// Tries four lookups in order: unit 1, unit 2, detail barcode 1, detail barcode 2. It
        /// returns the first card found, with bulunan set to 1 through 4 for the lookup that
        /// matched. The outputs are reset to 0 first, so a failed search returns null with bulunan,
        /// miktar and ambalajmiktar all 0.
        /// </summary>
        public DataRow stoktanimkartgetir3(string barkod, ref double miktar, ref int bulunan, ref double ambalajmiktar)
        {
            DataRow e=null, r;
            DataRow ddb;
            int kod_mbaslangic, kod_mboy, kod_mcarpan;
            int kod_Dx, kod_Dw, kod_Ax, kod_Aw;
            bool kod_miktar, kod_ambalaj, kod_terazi;
            bool m_miktar;
            double m_miktarsabit;
            string mtag,m;

            miktar = 0;
            ambalajmiktar = 0;
            bulunan = 0;

            e = stoktanimkartgetir_barkodbul(barkod, 0);
            if (e != null) bulunan = 1;
            if (bulunan == 1)
            {

                kod_mbaslangic = Convert.ToInt32(e["B1MIKTARBASLANGIC"]);
                kod_mboy = Convert.ToInt32(e["B1MIKTARBOY"]);
                kod_terazi = Convert.ToBoolean(e["B1TERAZIVAR"]);
                kod_mcarpan = Convert.ToInt32(e["B1TERAZICARPAN"]);


                // For a scale barcode, the weight digits start at the 1-based B1MIKTARBASLANGIC,
                // hence the -1 for Substring. Example: scan "2712345001500" with start 8 and
                // length 5 gives "00150", and 150 * multiplier 10 / 1000 = 1.5.
                if (kod_terazi)
                {
                    try
                    {
                        m = barkod.Substring(kod_mbaslangic - 1, kod_mboy);
                        miktar = Convert.ToDouble(m) * kod_mcarpan / 1000;
                    }
                    catch
                    {
                        // A scan too short for the configured position, or digits that won't
                        // parse, gives quantity 0, but the card is still returned with bulunan 1.
                        miktar = 0;
                    }
                    return e;
                }
                else
                {
                    // Non-scale items take their quantity from the card's fixed B1MIKTAR rather
                    // than from the scan.
                    miktar = Convert.ToDouble(e["B1MIKTAR"]);
                    return e;
                }
            }
            else
            {
                e = stoktanimkartgetir_barkodbul(barkod, 1);
                if (e != null) bulunan = 2;
                if (bulunan == 2)
                {
                    // Same quantity rules as unit 1, using the B2 position, length, scale flag and
                    // multiplier columns; a parse failure again gives quantity 0.
                    kod_mbaslangic = Convert.ToInt32(e["B2MIKTARBASLANGIC"]);
                    kod_mboy = Convert.ToInt32(e["B2MIKTARBOY"]);
                    kod_terazi = Convert.ToBoolean(e["B2TERAZIVAR"]);
                    kod_mcarpan = Convert.ToInt32(e["B2TERAZICARPAN"]);

                    if (kod_terazi)
                    {
                        try
                        {
                            m = barkod.Substring(kod_mbaslangic - 1, kod_mboy);
                            miktar = Convert.ToDouble(m) * kod_mcarpan / 1000;
                        }
                        catch
                        {
                            miktar = 0;
                        }
                        return e;
                    }
                    else
                    {
                        miktar = Convert.ToDouble(e["B2MIKTAR"]);
                        return e;
                    }
                }
                else
                {
                    // Detail barcode 1: the layout row is fetched by the card's DETAYBARKOD1ID.
                    // The quantity is the layout's fixed MIKTARSABIT. When AMBALAJ is set, the
                    // package quantity is read from the scan at 1-based AMBALAJX with length
                    // AMBALAJW, and bad digits give 0.
                    e = stoktanimkartgetir_barkodbul(barkod, 2);
                    if (e != null) bulunan = 3;
                    if (bulunan == 3)
                    {
                        ddb = barkodtanimidgetir(CYREVAN.lib.LTMFieldN(e, "DETAYBARKOD1ID"));
                        kod_Dx = CYREVAN.lib.LTMFieldN(ddb, "URUNX");
                        kod_Dw = CYREVAN.lib.LTMFieldN(ddb, "URUNW");
                        kod_ambalaj = CYREVAN.lib.LTMFieldB(ddb, "AMBALAJ");
                        kod_Ax = CYREVAN.lib.LTMFieldN(ddb, "AMBALAJX");
                        kod_Aw = CYREVAN.lib.LTMFieldN(ddb, "AMBALAJW");
                        m_miktar = CYREVAN.lib.LTMFieldB(ddb, "MIKTAR");
                        m_miktarsabit = CYREVAN.lib.LTMFieldF(ddb, "MIKTARSABIT");

                        miktar = m_miktarsabit;
                        if (kod_ambalaj)
                        {
                            try
                            {
                                m = barkod.Substring(kod_Ax - 1, kod_Aw);
                                ambalajmiktar = Convert.ToDouble(m);
                            }
                            catch
                            {
                                ambalajmiktar = 0;
                            }
                        }

                        return e;
                    }
                    else
                    {
                        // Last attempt, the same as detail barcode 1 but through DETAYBARKOD2ID,
                        // reporting bulunan 4. If this also fails, null is returned with all
                        // outputs still 0.
                        e = stoktanimkartgetir_barkodbul(barkod, 3);
                        if (e != null) bulunan = 4;

                        if (bulunan == 4)
                        {
                            ddb = barkodtanimidgetir(CYREVAN.lib.LTMFieldN(e, "DETAYBARKOD2ID"));
                            kod_Dx = CYREVAN.lib.LTMFieldN(ddb, "URUNX");
                            kod_Dw = CYREVAN.lib.LTMFieldN(ddb, "URUNW");
                            kod_ambalaj = CYREVAN.lib.LTMFieldB(ddb, "AMBALAJ");
                            kod_Ax = CYREVAN.lib.LTMFieldN(ddb, "AMBALAJX");
                            kod_Aw = CYREVAN.lib.LTMFieldN(ddb, "AMBALAJW");
                            m_miktar = CYREVAN.lib.LTMFieldB(ddb, "MIKTAR");
                            m_miktarsabit = CYREVAN.lib.LTMFieldF(ddb, "MIKTARSABIT");

                            miktar = m_miktarsabit;
                            if (kod_ambalaj)
                            {
                                try
                                {
                                    m = barkod.Substring(kod_Ax - 1, kod_Aw);
                                    ambalajmiktar = Convert.ToDouble(m);
                                }
                                catch
                                {
                                    ambalajmiktar = 0;
                                }
                            }


                            return e;
                        }
                        else return null;
                    }
                }
            }
        }
    }
}
