/******************************************************************************
                        FATURAYAZDIRFRM.CS
******************************************************************************/
using System;
using CYREVAN;

using System.Data;
using System.Windows.Forms;


using System.Security.Cryptography;
using System.Data.SqlServerCe;
namespace LorriNo
{
	public partial class faturayazdirfrm : System.Windows.Forms.Form
	{

		// Replaces only a trailing ".000" with bosluk, so the zeros of a longer decimal part stay.
		private static string sondakisifirlaribosalt(string s, string bosluk)
		{
			// The check is ordinal, so it matches only a literal dot followed by three zeros; for
			// example "12.000" with "   " becomes "12   ", while "12.500" and "12.0000" come back
			// unchanged.
			if (s.EndsWith(".000", StringComparison.Ordinal))
				return s.Substring(0, s.Length - 4) + bosluk;
			return s;
		}

		/// <summary>
		/// Reads every line of invoice faturaid, picks decimal formats from the values it read, and
		/// places each line's fields on the page rows counted by kalemsayisi. It also breaks pages
		/// with a carried-forward total, then prints the grand total and the grouped unit and
		/// package subtotals below the last line. It writes the shared fields kalemsayisi,
		/// miktarformat and, in the fixed layout, the *_TOP row offsets.
		/// </summary>
		void kalemleriayarla()
		{

			// One command object serves the line query and the grouped subtotal queries at the
			// end, so its parameters are cleared after the first fill.
			SqlCeCommand _SCM = Mainfrm.m.conn.CreateCommand();
			// Four query variants. STOKEKNITELIKLERKULLANILIYOR decides whether the per-unit
			// measure columns of stoktanim are selected. Program code LZT with a non-empty
			// chprogramkod adds the join to per-group code and name overrides. The else below
			// pairs with this outer if.
			if (!Mainfrm.STOKEKNITELIKLERKULLANILIYOR)
				if ((Mainfrm.PROGRAMKOD == "LZT") && (Mainfrm.m.chprogramkod != ""))
				{
					string sqlstr;
					sqlstr = "SELECT s.*,";

					sqlstr += "CASE ";
					// When an override row exists for the stock and the group, its KOD and ISIM
					// replace the stock's own code and name. KISAISIM also takes chs.ISIM, so both
					// name columns then hold the same text.
					sqlstr += "WHEN chs.STOKID IS NOT NULL THEN chs.KOD ";
					sqlstr += "ELSE st.STOKKOD END as STOKKOD,";

					sqlstr += "CASE ";
					sqlstr += "WHEN chs.STOKID IS NOT NULL THEN chs.ISIM ";
					sqlstr += "ELSE st.STOKISIM END as STOKISIM,";

					sqlstr += "CASE ";
					sqlstr += "WHEN chs.STOKID IS NOT NULL THEN chs.ISIM ";
					sqlstr += "ELSE st.KISAISIM END as KISAISIM ";

					// The left join hangs off stoktanim, so a stock with no override row still
					// yields its line, with the CASE falling back to the stoktanim columns.
					sqlstr += "from stokhareket s,stoktanim st ";

					sqlstr += "LEFT OUTER JOIN chtanim_stokkodisim chs on ";
					sqlstr += "(chs.STOKID=st.ID) and ";
					sqlstr += "(chs.STOKKODGRUBU=@STOKKODGRUBU) ";

					sqlstr += "where ";
					sqlstr += "(s.STOKID=st.ID) and ";
					// Only the group code goes in as a parameter; the invoice id is written into
					// the SQL text as a number.
					sqlstr += "(s.FATURAID=" + faturaid.ToString() + ")";

                    _SCM.CommandText = sqlstr;
					_SCM.Parameters.AddWithValue("@STOKKODGRUBU", Mainfrm.m.chprogramkod);
				}
				else
					_SCM.CommandText = "Select s.*,st.STOKKOD,st.STOKISIM,st.KISAISIM from stokhareket s,stoktanim st where (s.STOKID=st.ID) and (s.FATURAID=" + faturaid.ToString() + ")";
			else
				if ((Mainfrm.PROGRAMKOD == "LZT") && (Mainfrm.m.chprogramkod != ""))
			{
				string sqlstr;
				sqlstr = "SELECT s.*,";

				sqlstr += "CASE ";
				sqlstr += "WHEN chs.STOKID IS NOT NULL THEN chs.KOD ";
				sqlstr += "ELSE st.STOKKOD END as STOKKOD,";

				sqlstr += "CASE ";
				sqlstr += "WHEN chs.STOKID IS NOT NULL THEN chs.ISIM ";
				sqlstr += "ELSE st.STOKISIM END as STOKISIM,";

				sqlstr += "CASE ";
				sqlstr += "WHEN chs.STOKID IS NOT NULL THEN chs.ISIM ";
				sqlstr += "ELSE st.KISAISIM END as KISAISIM,";

				// These per-unit measures and their unit codes are read in the line loop and
				// multiplied by the base quantity.
				sqlstr += "st.BIRIMGRAMAJ,st.BIRIMGRAMAJBIRIM,";
				sqlstr += "st.BIRIMBRUTGRAMAJ,st.BIRIMBRUTGRAMAJBIRIM,";
				sqlstr += "st.BIRIMUZUNLUK,st.BIRIMUZUNLUKBIRIM,";
				sqlstr += "st.BIRIMALAN,st.BIRIMALANBIRIM,";
				sqlstr += "st.BIRIMHACIM,st.BIRIMHACIMBIRIM,";
				sqlstr += "st.BIRIMSIVIHACIM,st.BIRIMSIVIHACIMBIRIM,";
				sqlstr += "st.BIRIMEKNITELIK,st.BIRIMEKNITELIKBIRIM,st.BIRIMEKNITELIKBOLEN ";

				sqlstr += "from stokhareket s,stoktanim st ";

				sqlstr += "LEFT OUTER JOIN chtanim_stokkodisim chs on ";
				sqlstr += "(chs.STOKID=st.ID) and ";
				sqlstr += "(chs.STOKKODGRUBU=@STOKKODGRUBU) ";

				sqlstr += "where ";
				sqlstr += "(s.STOKID=st.ID) and ";
				sqlstr += "(s.FATURAID=" + faturaid.ToString() + ")";

                _SCM.CommandText = sqlstr;
				_SCM.Parameters.AddWithValue("@STOKKODGRUBU", Mainfrm.m.chprogramkod);
			}
			else
			{
				_SCM.CommandText = "Select s.*,st.STOKKOD,st.STOKISIM,st.KISAISIM,";

				_SCM.CommandText += "st.BIRIMGRAMAJ,st.BIRIMGRAMAJBIRIM,";
				_SCM.CommandText += "st.BIRIMBRUTGRAMAJ,st.BIRIMBRUTGRAMAJBIRIM,";
				_SCM.CommandText += "st.BIRIMUZUNLUK,st.BIRIMUZUNLUKBIRIM,";
				_SCM.CommandText += "st.BIRIMALAN,st.BIRIMALANBIRIM,";
				_SCM.CommandText += "st.BIRIMHACIM,st.BIRIMHACIMBIRIM,";
				_SCM.CommandText += "st.BIRIMSIVIHACIM,st.BIRIMSIVIHACIMBIRIM,";
				_SCM.CommandText += "st.BIRIMEKNITELIK,st.BIRIMEKNITELIKBIRIM,st.BIRIMEKNITELIKBOLEN";

				_SCM.CommandText += " from stokhareket s,stoktanim st where (s.STOKID=st.ID) and (s.FATURAID=" + faturaid.ToString() + ")";
			}

			// The adapter puts the result into the first table of a new DataSet, and all later
			// loops index Tables[0].
			SqlCeDataAdapter _tablo = new SqlCeDataAdapter(_SCM);
			System.Data.DataSet _dsKALEM = new System.Data.DataSet();
			_tablo.Fill(_dsKALEM);
			// Clearing here means the grouped queries that reuse _SCM later run with no leftover
			// @STOKKODGRUBU parameter.
			_SCM.Parameters.Clear();

			// Line total of the current row: MIKTAR2 times the discounted FIYAT2, rounded to two
			// places.
			double TtTUTAR;

			double TtMIKTARGRAMAJ, TtMIKTARBRUTGRAMAJ, TtMIKTARUZUNLUK;
			double TtMIKTARALAN, TtMIKTARHACIM, TtMIKTARSIVIHACIM;
			double TtMIKTAREKNITELIK;

			string TtBIRIMGRAMAJ, TtBIRIMBRUTGRAMAJ, TtBIRIMUZUNLUK;
			string TtBIRIMALAN, TtBIRIMHACIM, TtBIRIMSIVIHACIM;
			string TtBIRIMEKNITELIK;

			double miktar;

			// The measure totals start at zero and are overwritten per row only when stock
			// measures are in use. The measures are printed only under the same flag and only when
			// positive.
			TtMIKTARGRAMAJ = 0;
			TtMIKTARBRUTGRAMAJ = 0;
			TtMIKTARUZUNLUK = 0;
			TtMIKTARALAN = 0;
			TtMIKTARHACIM = 0;
			TtMIKTARSIVIHACIM = 0;
			TtMIKTAREKNITELIK = 0;

			TtBIRIMGRAMAJ = "";
			TtBIRIMBRUTGRAMAJ = "";
			TtBIRIMUZUNLUK = "";
			TtBIRIMALAN = "";
			TtBIRIMHACIM = "";
			TtBIRIMSIVIHACIM = "";
			TtBIRIMEKNITELIK = "";

			// First pass: find the most decimal places among the discounted FIYAT2 unit prices,
			// with at least two. For example, if one line's discounted price has scale 3, every
			// unit price prints with three places.
			int ondalikbasamak = 2;
			int ri = 0;

			while (ri < _dsKALEM.Tables[0].Rows.Count)
			{
				double deger, deger1, deger2, deger3;

				deger1 = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "ISKONTO1");
				deger2 = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "ISKONTO2");
				deger3 = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "ISKONTO3");

				deger = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "FIYAT2");
				miktar = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "MIKTAR2");
				// The price is measured after the same discount call used when printing, so the
				// format fits the printed value.
				deger = fiyatiskontoyansit(deger, ciskonto1yuzde, ciskonto2yuzde, deger1, deger2, deger3, miktar);
				if (scalegetir(deger) > ondalikbasamak) ondalikbasamak = scalegetir(deger);

				ri++;
			}
			string BIRIMFIYATFORMAT;

			// Only 3 and 4 choose a wider pattern; any other count keeps two places.
			BIRIMFIYATFORMAT = "{0:0.00}";
			if (ondalikbasamak == 3) BIRIMFIYATFORMAT = "{0:0.000}";
			if (ondalikbasamak == 4) BIRIMFIYATFORMAT = "{0:0.0000}";

			// Second pass does the same for the base price FIYAT with base quantity MIKTAR, giving
			// a separate format for the TEMELFIYAT column.
			ondalikbasamak = 2;
			ri = 0;
			while (ri < _dsKALEM.Tables[0].Rows.Count)
			{
				double deger, deger1, deger2, deger3;

				deger1 = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "ISKONTO1");
				deger2 = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "ISKONTO2");
				deger3 = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "ISKONTO3");

				deger = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "FIYAT");
				miktar = lib.LTMFieldF(_dsKALEM.Tables[0].Rows[ri], "MIKTAR");
				deger = fiyatiskontoyansit(deger, ciskonto1yuzde, ciskonto2yuzde, deger1, deger2, deger3, miktar);

				if (scalegetir(deger) > ondalikbasamak) ondalikbasamak = scalegetir(deger);

				ri++;
			}
			string BRUTBIRIMFIYATFORMAT;

			BRUTBIRIMFIYATFORMAT = "{0:0.00}";
			if (ondalikbasamak == 3) BRUTBIRIMFIYATFORMAT = "{0:0.000}";
			if (ondalikbasamak == 4) BRUTBIRIMFIYATFORMAT = "{0:0.0000}";

			// A negative MIKTARBASAMAK means the quantity decimals come from the widest MIKTAR2
			// value, starting from 0; otherwise the configured count is used as is.
			ondalikbasamak = 0;

			if (Mainfrm.MIKTARBASAMAK < 0)
			{
				ri = 0;

				while (ri < _dsKALEM.Tables[0].Rows.Count)
				{

					if (scalegetir(Convert.ToDouble(_dsKALEM.Tables[0].Rows[ri]["MIKTAR2"])) > ondalikbasamak)
						ondalikbasamak = scalegetir(Convert.ToDouble(_dsKALEM.Tables[0].Rows[ri]["MIKTAR2"]));

					ri++;
				}
			}
			else ondalikbasamak = Mainfrm.MIKTARBASAMAK;

			// miktarformat is a field and is reused below for the grouped quantity subtotals.
			// Counts outside 0 to 4 keep the whole-number pattern.
			miktarformat = "{0:0}"; ;

			if (ondalikbasamak == 0) miktarformat = "{0:0}";
			if (ondalikbasamak == 1) miktarformat = "{0:0.0}";
			if (ondalikbasamak == 2) miktarformat = "{0:0.00}";
			if (ondalikbasamak == 3) miktarformat = "{0:0.000}";
			if (ondalikbasamak == 4) miktarformat = "{0:0.0000}";

			// kalemsayisi is the row offset from KALEMBASLANGIC where the next line prints, and it
			// restarts at zero on each call. sayfakalemsayisi counts lines on the current page for
			// the page break.
			kalemsayisi = 0;

			double toplam = 0;

			int sayfakalemsayisi = 0;

			ri = 0;

			// Main pass: one iteration places one invoice line.
			while (ri < _dsKALEM.Tables[0].Rows.Count)
			{
				DataRow _dr = _dsKALEM.Tables[0].Rows[ri];
				double deger, deger1, deger2, deger3;
				double birimfiyat, temelfiyat;
				double kolikasa;

				double kdvyuzde;
				double temelmiktar;

				string ambalajbirim;

				// FIYAT2 pairs with MIKTAR2 (unit BIRIM2), and FIYAT pairs with MIKTAR (unit
				// BIRIM). Each price is discounted with its own quantity.
				birimfiyat = lib.LTMFieldF(_dr, "FIYAT2");
				temelfiyat = lib.LTMFieldF(_dr, "FIYAT");
				deger1 = lib.LTMFieldF(_dr, "ISKONTO1");
				deger2 = lib.LTMFieldF(_dr, "ISKONTO2");
				deger3 = lib.LTMFieldF(_dr, "ISKONTO3");
				kdvyuzde = lib.LTMFieldF(_dr, "KDVYUZDE");
				kolikasa = lib.LTMFieldF(_dr, "KOLIKASA");
				ambalajbirim = Convert.ToString(_dr["AMBALAJBIRIM"]);

				miktar = lib.LTMFieldF(_dr, "MIKTAR2");
				// temelmiktar holds the base quantity MIKTAR, not a price. It is passed as the quantity
				// for the base-price discount and is multiplied by the per-unit measures.
				temelmiktar = lib.LTMFieldF(_dr, "MIKTAR");

				birimfiyat = fiyatiskontoyansit(birimfiyat, ciskonto1yuzde, ciskonto2yuzde, deger1, deger2, deger3, miktar);
				temelfiyat = fiyatiskontoyansit(temelfiyat, ciskonto1yuzde, ciskonto2yuzde, deger1, deger2, deger3, temelmiktar);

				// These switches zero a line discount only after both prices have been computed
				// with it. That affects only the printed discount columns and the combined KI
				// value.
				if (Mainfrm.ISKONTOFIYATYANSITMA3) deger1 = 0;
				if (Mainfrm.ISKONTOFIYATYANSITMA4) deger2 = 0;
				if (Mainfrm.ISKONTOFIYATYANSITMA5) deger3 = 0;

				deger = 0;
				// The combined discount chains the three line discounts on a base of 100, rounding
				// to two places at each step. For example, 10 and 5 and 0 give 90, then 85.5, then
				// 85.5, so the printed KI is 14.5.
				if (KI)
				{
					double ss1, ss2, ss3, ss4, ss5;
					ss1 = 100;
					ss2 = ss1 * (100 - deger1) / 100;
					ss2 = Mainfrm.bizimround(ss2, 2);
					ss3 = ss2 * (100 - deger2) / 100;
					ss3 = Mainfrm.bizimround(ss3, 2);
					ss4 = ss3 * (100 - deger3) / 100;
					ss4 = Mainfrm.bizimround(ss4, 2);
					ss5 = 100 - ss4;
					deger = ss5;
				}

				// For example, 3 units at a discounted 12.5 give 37.5. The same rounded value is
				// later added to the page's running total.
				TtTUTAR = Mainfrm.bizimround(miktar * birimfiyat, 2);

				if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR)
				{
					// Per-unit measures are multiplied by the base quantity temelmiktar and
					// rounded to three places.
					TtMIKTARGRAMAJ = lib.LTMFieldF(_dr, "BIRIMGRAMAJ");
					TtMIKTARBRUTGRAMAJ = lib.LTMFieldF(_dr, "BIRIMBRUTGRAMAJ");
					TtMIKTARUZUNLUK = lib.LTMFieldF(_dr, "BIRIMUZUNLUK");
					TtMIKTARALAN = lib.LTMFieldF(_dr, "BIRIMALAN");
					TtMIKTARHACIM = lib.LTMFieldF(_dr, "BIRIMHACIM");
					TtMIKTARSIVIHACIM = lib.LTMFieldF(_dr, "BIRIMSIVIHACIM");
					TtMIKTAREKNITELIK = lib.LTMFieldF(_dr, "BIRIMEKNITELIK");
					double BIRIMEKNITELIKBOLEN = lib.LTMFieldF(_dr, "BIRIMEKNITELIKBOLEN");

					TtMIKTARGRAMAJ = Mainfrm.bizimround(TtMIKTARGRAMAJ * temelmiktar, 3);
					TtMIKTARBRUTGRAMAJ = Mainfrm.bizimround(TtMIKTARBRUTGRAMAJ * temelmiktar, 3);
					TtMIKTARUZUNLUK = Mainfrm.bizimround(TtMIKTARUZUNLUK * temelmiktar, 3);
					TtMIKTARALAN = Mainfrm.bizimround(TtMIKTARALAN * temelmiktar, 3);
					TtMIKTARHACIM = Mainfrm.bizimround(TtMIKTARHACIM * temelmiktar, 3);
					TtMIKTARSIVIHACIM = Mainfrm.bizimround(TtMIKTARSIVIHACIM * temelmiktar, 3);

					// A positive per-unit value is multiplied by the quantity. Otherwise the
					// quantity is divided by BIRIMEKNITELIKBOLEN, for example 120 / 24 = 5. Both
					// results are rounded to whole numbers. With neither value positive the result
					// is 0, and it is not printed.
					if (TtMIKTAREKNITELIK > 0)
						TtMIKTAREKNITELIK = Mainfrm.bizimround(TtMIKTAREKNITELIK * temelmiktar, 0);
					else
					{
						if (BIRIMEKNITELIKBOLEN > 0)
							TtMIKTAREKNITELIK = Mainfrm.bizimround((temelmiktar / BIRIMEKNITELIKBOLEN), 0);
						else
							TtMIKTAREKNITELIK = 0;
					}

					// Unit codes are mapped to short labels. A code that matches none leaves the
					// label unchanged.
					if (lib.LTMFieldN(_dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.GRAM) TtBIRIMGRAMAJ = "Gr";
					if (lib.LTMFieldN(_dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIGRAM) TtBIRIMGRAMAJ = "Cg";
					if (lib.LTMFieldN(_dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIGRAM) TtBIRIMGRAMAJ = "Mg";
					if (lib.LTMFieldN(_dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOGRAM) TtBIRIMGRAMAJ = "Kg";
					if (lib.LTMFieldN(_dr, "BIRIMGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.TON) TtBIRIMGRAMAJ = "Ton";

					if (lib.LTMFieldN(_dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.GRAM) TtBIRIMBRUTGRAMAJ = "Gr";
					if (lib.LTMFieldN(_dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIGRAM) TtBIRIMBRUTGRAMAJ = "Cg";
					if (lib.LTMFieldN(_dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIGRAM) TtBIRIMBRUTGRAMAJ = "Mg";
					if (lib.LTMFieldN(_dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOGRAM) TtBIRIMBRUTGRAMAJ = "Kg";
					if (lib.LTMFieldN(_dr, "BIRIMBRUTGRAMAJBIRIM") == (int)STOKETIKETIBIRIMLERI.TON) TtBIRIMBRUTGRAMAJ = "Ton";

					if (lib.LTMFieldN(_dr, "BIRIMUZUNLUKBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIMETRE) TtBIRIMUZUNLUK = "Mm";
					if (lib.LTMFieldN(_dr, "BIRIMUZUNLUKBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIMETRE) TtBIRIMUZUNLUK = "Cm";
					if (lib.LTMFieldN(_dr, "BIRIMUZUNLUKBIRIM") == (int)STOKETIKETIBIRIMLERI.METRE) TtBIRIMUZUNLUK = "M";
					if (lib.LTMFieldN(_dr, "BIRIMUZUNLUKBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOMETRE) TtBIRIMUZUNLUK = "Km";

					if (lib.LTMFieldN(_dr, "BIRIMALANBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIMETRE) TtBIRIMALAN = "Mm2";
					if (lib.LTMFieldN(_dr, "BIRIMALANBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIMETRE) TtBIRIMALAN = "Cm2";
					if (lib.LTMFieldN(_dr, "BIRIMALANBIRIM") == (int)STOKETIKETIBIRIMLERI.METRE) TtBIRIMALAN = "M2";
					if (lib.LTMFieldN(_dr, "BIRIMALANBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOMETRE) TtBIRIMALAN = "Km2";

					if (lib.LTMFieldN(_dr, "BIRIMHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIMETRE) TtBIRIMHACIM = "Mm3";
					if (lib.LTMFieldN(_dr, "BIRIMHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIMETRE) TtBIRIMHACIM = "Cm3";
					if (lib.LTMFieldN(_dr, "BIRIMHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.METRE) TtBIRIMHACIM = "M3";
					if (lib.LTMFieldN(_dr, "BIRIMHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOMETRE) TtBIRIMHACIM = "Km3";

					// Liquid volume reuses the length codes: millimetre, centimetre, metre and
					// kilometre print as ml, cl, l and kl.
					if (lib.LTMFieldN(_dr, "BIRIMSIVIHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.MILIMETRE) TtBIRIMSIVIHACIM = "ml";
					if (lib.LTMFieldN(_dr, "BIRIMSIVIHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.CENTIMETRE) TtBIRIMSIVIHACIM = "cl";
					if (lib.LTMFieldN(_dr, "BIRIMSIVIHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.METRE) TtBIRIMSIVIHACIM = "l";
					if (lib.LTMFieldN(_dr, "BIRIMSIVIHACIMBIRIM") == (int)STOKETIKETIBIRIMLERI.KILOMETRE) TtBIRIMSIVIHACIM = "kl";

					// The extra measure's unit is free text stored on the stock, not a code.
					TtBIRIMEKNITELIK = lib.LTMFieldA(_dr, "BIRIMEKNITELIKBIRIM");
				}

				string stokisim;

				// With setting 1 the short name is printed when present, falling back to the full
				// name when it is empty.
				if (Mainfrm.URUNKISAISIMAYAR_CIKTI == 1)
					if (lib.LTMFieldA(_dr, "KISAISIM") == "")
					{
						stokisim = lib.LTMFieldA(_dr, "STOKISIM");
					}
					else
						stokisim = lib.LTMFieldA(_dr, "KISAISIM");
				else
				{
					stokisim = lib.LTMFieldA(_dr, "STOKISIM");
				}
				// A negative base quantity marks a return line, and the name gets an "(IADE) "
				// prefix.
				if (lib.LTMFieldF(_dr, "MIKTAR") < 0)
				{
					stokisim = "(IADE) " + stokisim;
				}

				// Without a detail layout, fixed offsets are forced on every row. Narrow output
				// uses two print rows per line, with code, name, price and the cari discounts on
				// the first row and the rest on the second. Wide output puts everything on one
				// row. TEMELBIRIM_TOP and TEMELFIYAT_TOP are not set here and keep their current
				// values.
				if (KALEMDETAYTASARIM == false)
				{
					if (GENISCIKTI == false)
					{
						KALEMDIKEYGENISLIK = 2;
						STOKKOD_TOP = 0;
						STOKISIM_TOP = 0;
                        STOKISIM_WORDWRAP = false;
						BIRIM_TOP = 1;
						MIKTAR_TOP = 1;
						TEMELMIKTAR_TOP = 1;
						FIYAT_TOP = 0;
						KI_TOP = 1;
						KI1_TOP = 1;
						KI2_TOP = 1;
						KI3_TOP = 1;
						KDV_TOP = 1;
						TUTAR_TOP = 1;
						MAMBALAJ_TOP = 1;
						BAMBALAJ_TOP = 1;
						SATIRCARIISKONTO1_TOP = 0;
						SATIRCARIISKONTO2_TOP = 0;
						MIKTARGRAMAJ_TOP = 1;
						BIRIMGRAMAJ_TOP = 1;
						MIKTARBRUTGRAMAJ_TOP = 1;
						BIRIMBRUTGRAMAJ_TOP = 1;
						MIKTARUZUNLUK_TOP = 1;
						BIRIMUZUNLUK_TOP = 1;
						MIKTARALAN_TOP = 1;
						BIRIMALAN_TOP = 1;
						MIKTARHACIM_TOP = 1;
						BIRIMHACIM_TOP = 1;
						MIKTARSIVIHACIM_TOP = 1;
						BIRIMSIVIHACIM_TOP = 1;
						MIKTAREKNITELIK_TOP = 1;
						BIRIMEKNITELIK_TOP = 1;
					}
					else
					{
						KALEMDIKEYGENISLIK = 1;
						STOKKOD_TOP = 0;
						STOKISIM_TOP = 0;
                        STOKISIM_WORDWRAP = false;
						BIRIM_TOP = 0;
						MIKTAR_TOP = 0;
						TEMELMIKTAR_TOP = 0;
						FIYAT_TOP = 0;
						KI_TOP = 0;
						KI1_TOP = 0;
						KI2_TOP = 0;
						KI3_TOP = 0;
						KDV_TOP = 0;
						TUTAR_TOP = 0;
						MAMBALAJ_TOP = 0;
						BAMBALAJ_TOP = 0;
						SATIRCARIISKONTO1_TOP = 0;
						SATIRCARIISKONTO2_TOP = 0;
						MIKTARGRAMAJ_TOP = 0;
						BIRIMGRAMAJ_TOP = 0;
						MIKTARBRUTGRAMAJ_TOP = 0;
						BIRIMBRUTGRAMAJ_TOP = 0;
						MIKTARUZUNLUK_TOP = 0;
						BIRIMUZUNLUK_TOP = 0;
						MIKTARALAN_TOP = 0;
						BIRIMALAN_TOP = 0;
						MIKTARHACIM_TOP = 0;
						BIRIMHACIM_TOP = 0;
						MIKTARSIVIHACIM_TOP = 0;
						BIRIMSIVIHACIM_TOP = 0;
						MIKTAREKNITELIK_TOP = 0;
						BIRIMEKNITELIK_TOP = 0;
					}
				}

				// Each enabled field prints at column X, at row KALEMBASLANGIC + kalemsayisi + its
				// _TOP offset, with width Y. Text goes through sayfayaboyluyerlestir and numbers
				// through sayfayaayarliyerlestir.
				if (STOKKOD)
					sayfayaboyluyerlestir(STOKKODX, KALEMBASLANGIC + kalemsayisi + STOKKOD_TOP,
						STOKKODY, _dr["STOKKOD"].ToString());

				if (STOKISIM)
				{
                        if (STOKISIM_WORDWRAP == false)
                            sayfayaboyluyerlestir(STOKISIMX, KALEMBASLANGIC + kalemsayisi + STOKISIM_TOP,
                                STOKISIMY, stokisim);
                        else
                        {
                            // The name is padded with spaces so both Substring calls stay within
                            // the string for names shorter than the padding. s1 is the first
                            // STOKISIMY characters, and s2, starting at character STOKISIMY, goes
                            // on the row below.
                            string s = (stokisim + "                                                                                                                                                                                                    ");
                            string s1 = s.Substring(0, STOKISIMY);
                            string s2 = s.Substring(STOKISIMY, STOKISIMY + STOKISIMY);
                            sayfayaboyluyerlestir(STOKISIMX, KALEMBASLANGIC + kalemsayisi + STOKISIM_TOP,
                                STOKISIMY, s1);
                            sayfayaboyluyerlestir(STOKISIMX, (KALEMBASLANGIC + kalemsayisi + STOKISIM_TOP + 1),
                                STOKISIMY, s2);
                        }
                }


                if (BIRIM)
					sayfayaboyluyerlestir(BIRIMX, KALEMBASLANGIC + kalemsayisi + BIRIM_TOP,
						BIRIMY, _dr["BIRIM2"].ToString());
				if (TEMELBIRIM)
					sayfayaboyluyerlestir(TEMELBIRIMX, KALEMBASLANGIC + kalemsayisi + TEMELBIRIM_TOP,
						TEMELBIRIMY, _dr["BIRIM"].ToString());

				// For example, with three decimals a quantity of 5 formats as "5.000" and prints
				// as "5   ", while 5.25 prints as "5.250".
				if (MIKTAR)
					sayfayaayarliyerlestir(MIKTARX, KALEMBASLANGIC + kalemsayisi + MIKTAR_TOP,
						MIKTARY, sondakisifirlaribosalt(string.Format(miktarformat, miktar), "   "));
				if (TEMELMIKTAR)
					sayfayaayarliyerlestir(TEMELMIKTARX, KALEMBASLANGIC + kalemsayisi + TEMELMIKTAR_TOP,
						TEMELMIKTARY, mstrgetir(temelmiktar));

				if (FIYAT)
					sayfayaayarliyerlestir(FIYATX, KALEMBASLANGIC + kalemsayisi + FIYAT_TOP,
						FIYATY, string.Format(BIRIMFIYATFORMAT, birimfiyat));
				if (TEMELFIYAT)
					sayfayaayarliyerlestir(TEMELFIYATX, KALEMBASLANGIC + kalemsayisi + TEMELFIYAT_TOP,
						TEMELFIYATY, string.Format(BRUTBIRIMFIYATFORMAT, temelfiyat));


				// The discount percentages print with default ToString formatting, not with a
				// fixed pattern.
				if (KI)
					sayfayaayarliyerlestir(KIX, KALEMBASLANGIC + kalemsayisi + KI_TOP,
						KIY, deger.ToString());
				if (KI1)
					sayfayaayarliyerlestir(KI1X, KALEMBASLANGIC + kalemsayisi + KI1_TOP,
						KI1Y, deger1.ToString());
				if (KI2)
					sayfayaayarliyerlestir(KI2X, KALEMBASLANGIC + kalemsayisi + KI2_TOP,
						KI2Y, deger2.ToString());
                if (KI3)
					sayfayaayarliyerlestir(KI3X, KALEMBASLANGIC + kalemsayisi + KI3_TOP,
						KI3Y, deger3.ToString());
				// The cari discount percentages come from the invoice, not the row, so every line
				// shows the same values.
				if (SATIRCARIISKONTO1)
                    sayfayaayarliyerlestir(SATIRCARIISKONTO1X, KALEMBASLANGIC + kalemsayisi + SATIRCARIISKONTO1_TOP,
					SATIRCARIISKONTO1Y, ciskonto1yuzde.ToString());
				if (SATIRCARIISKONTO2)
                    sayfayaayarliyerlestir(SATIRCARIISKONTO2X, KALEMBASLANGIC + kalemsayisi + SATIRCARIISKONTO2_TOP,
					SATIRCARIISKONTO2Y, ciskonto2yuzde.ToString());

				if (KDV)
					sayfayaayarliyerlestir(KDVX, KALEMBASLANGIC + kalemsayisi + KDV_TOP,
						KDVY, kdvyuzde.ToString());
				// The line total always prints with two decimals, whatever width the unit price
				// uses.
				if (TUTAR)
					sayfayaayarliyerlestir(TUTARX, KALEMBASLANGIC + kalemsayisi + TUTAR_TOP,
						TUTARY, string.Format("{0:0.00}", TtTUTAR));


				// Package count and package unit print only for lines with a positive KOLIKASA.
				if (kolikasa > 0)
				{
					if (MAMBALAJ)
						sayfayaayarliyerlestir(MAMBALAJX, KALEMBASLANGIC + kalemsayisi + MAMBALAJ_TOP,
						MAMBALAJY, string.Format("{0:0}", kolikasa, 3));

					if (BAMBALAJ)
						sayfayaboyluyerlestir(BAMBALAJX, KALEMBASLANGIC + kalemsayisi + BAMBALAJ_TOP,
						BAMBALAJY, ambalajbirim);
				}

				// EKNITELIKLERI AYARLA

				if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR)
				{

					// Each measure and its unit print only when the computed amount is positive.
					if (TtMIKTARGRAMAJ > 0)
					{
						if (MIKTARGRAMAJ)
							sayfayaayarliyerlestir(MIKTARGRAMAJX, KALEMBASLANGIC + kalemsayisi + MIKTARGRAMAJ_TOP,
								MIKTARGRAMAJY, TtMIKTARGRAMAJ.ToString());
						if (BIRIMGRAMAJ)
							sayfayaboyluyerlestir(BIRIMGRAMAJX, KALEMBASLANGIC + kalemsayisi + BIRIMGRAMAJ_TOP,
								BIRIMGRAMAJY, TtBIRIMGRAMAJ);
					}
					if (TtMIKTARBRUTGRAMAJ > 0)
					{
						if (MIKTARBRUTGRAMAJ)
							sayfayaayarliyerlestir(MIKTARBRUTGRAMAJX, KALEMBASLANGIC + kalemsayisi + MIKTARBRUTGRAMAJ_TOP,
								MIKTARBRUTGRAMAJY, TtMIKTARBRUTGRAMAJ.ToString());
						if (BIRIMBRUTGRAMAJ)
							sayfayaboyluyerlestir(BIRIMBRUTGRAMAJX, KALEMBASLANGIC + kalemsayisi + BIRIMBRUTGRAMAJ_TOP,
								BIRIMBRUTGRAMAJY, TtBIRIMBRUTGRAMAJ);
					}

					if (TtMIKTARUZUNLUK > 0)
					{
						if (MIKTARUZUNLUK)
							sayfayaayarliyerlestir(MIKTARUZUNLUKX, KALEMBASLANGIC + kalemsayisi + MIKTARUZUNLUK_TOP,
								MIKTARUZUNLUKY, TtMIKTARUZUNLUK.ToString());
						if (BIRIMUZUNLUK)
							sayfayaboyluyerlestir(BIRIMUZUNLUKX, KALEMBASLANGIC + kalemsayisi + BIRIMUZUNLUK_TOP,
								BIRIMUZUNLUKY, TtBIRIMUZUNLUK);
					}

					if (TtMIKTARALAN > 0)
					{
						if (MIKTARALAN)
							sayfayaayarliyerlestir(MIKTARALANX, KALEMBASLANGIC + kalemsayisi + MIKTARALAN_TOP,
								MIKTARALANY, TtMIKTARALAN.ToString());
						if (BIRIMALAN)
							sayfayaboyluyerlestir(BIRIMALANX, KALEMBASLANGIC + kalemsayisi + BIRIMALAN_TOP,
								BIRIMALANY, TtBIRIMALAN);
					}

					if (TtMIKTARHACIM > 0)
					{
						if (MIKTARHACIM)
							sayfayaayarliyerlestir(MIKTARHACIMX, KALEMBASLANGIC + kalemsayisi + MIKTARHACIM_TOP,
								MIKTARHACIMY, TtMIKTARHACIM.ToString());
						if (BIRIMHACIM)
							sayfayaboyluyerlestir(BIRIMHACIMX, KALEMBASLANGIC + kalemsayisi + BIRIMHACIM_TOP,
								BIRIMHACIMY, TtBIRIMHACIM);
					}

					if (TtMIKTARSIVIHACIM > 0)
					{
						if (MIKTARSIVIHACIM)
							sayfayaayarliyerlestir(MIKTARSIVIHACIMX, KALEMBASLANGIC + kalemsayisi + MIKTARSIVIHACIM_TOP,
								MIKTARSIVIHACIMY, TtMIKTARSIVIHACIM.ToString());
						if (BIRIMSIVIHACIM)
							sayfayaboyluyerlestir(BIRIMSIVIHACIMX, KALEMBASLANGIC + kalemsayisi + BIRIMSIVIHACIM_TOP,
								BIRIMSIVIHACIMY, TtBIRIMSIVIHACIM);
					}

					if (TtMIKTAREKNITELIK > 0)
					{
						if (MIKTAREKNITELIK)
							sayfayaayarliyerlestir(MIKTAREKNITELIKX, KALEMBASLANGIC + kalemsayisi + MIKTAREKNITELIK_TOP,
								MIKTAREKNITELIKY, TtMIKTAREKNITELIK.ToString());
						if (BIRIMEKNITELIK)
							sayfayaboyluyerlestir(BIRIMEKNITELIKX, KALEMBASLANGIC + kalemsayisi + BIRIMEKNITELIK_TOP,
								BIRIMEKNITELIKY, TtBIRIMEKNITELIK);
					}
				}

				// Advance by the line height, so narrow output takes two rows per line and wide
				// output one.
				kalemsayisi += KALEMDIKEYGENISLIK;

				sayfakalemsayisi++;

				// toplam is the running sum of the rounded line totals, printed as the
				// carried-forward total at each page break.
				toplam = toplam + TtTUTAR;

				// KALEMSAYISI is the number of lines per page, and zero turns the page break off.
				// On reaching it, a continuation note goes one row below the last line. The offset
				// then skips to the next page, where the carried-forward total prints before the
				// lines continue.
				if (KALEMSAYISI > 0)
					if (sayfakalemsayisi == KALEMSAYISI)
					{
						sayfayayerlestir(1, KALEMBASLANGIC + kalemsayisi + 1, "Devami Takip Eden Sayfada");

						// For example, KAGITBOYU 66, KALEMBASLANGIC 20, KALEMSAYISI 20 and a line
						// height of 2 give j = 66 - (20 + 40 + 2) = 4, and 5 after the increment.
						// So kalemsayisi goes 40, then 45, then 47. The total prints at row 67 and
						// the next line starts at offset 48. A j of zero or less adds nothing in
						// the loop below.
						int j = KAGITBOYU - (KALEMBASLANGIC + sayfakalemsayisi * KALEMDIKEYGENISLIK + KALEMDIKEYGENISLIK);
						j++;

						int k;
						for (k = 0; k < j; k++) kalemsayisi++;

						kalemsayisi += 2;

						sayfayayerlestir(1, KALEMBASLANGIC + kalemsayisi, "*** Nakli Yekün : " + toplam.ToString("0.00"));
						kalemsayisi++;
						sayfakalemsayisi = 0;
					}


				ri++;
			}

			// This runs after all lines are placed and before the grand total, which reads
			// faturatoplam.
			detayhesapla(_dsKALEM.Tables[0]);

			// The grand total, in digits and in words, uses fixed page coordinates, not the row
			// offset.
			if (GENELTOPLAMRAKAMLA)
				sayfayayerlestir(GENELTOPLAMRAKAMLAX, GENELTOPLAMRAKAMLAY,
					string.Format("{0:0.00}", faturatoplam));

			if (GENELTOPLAMYAZIYLA)
				sayfayayerlestir(GENELTOPLAMYAZIYLAX, GENELTOPLAMYAZIYLAY,
					rakyazf(faturatoplam));

			// All subtotal blocks start on this same row, one below the last line, and each of
			// their rows is offset by its index ri. The blocks share rows and differ only by
			// column. kalemsayisi keeps counting, but its value does not move these rows.
			int tempkalemsy = kalemsayisi + 1;

			if (BIRIMAMBALAJALTTOPLAM)
			{
				kalemsayisi++;

				// Package counts are summed per package unit over all lines of the invoice, giving
				// one printed row per distinct unit.
				_SCM.CommandText = "Select s.AMBALAJBIRIM, sum(s.KOLIKASA) as KOLIKASA from stokhareket s where (s.FATURAID=" +
					faturaid.ToString() + ") GROUP BY s.AMBALAJBIRIM";

				_tablo = new SqlCeDataAdapter(_SCM);
				_dsKALEM = new System.Data.DataSet();
				_tablo.Fill(_dsKALEM);

				ri = 0;
				while (ri < _dsKALEM.Tables[0].Rows.Count)
				{
					DataRow _dr = _dsKALEM.Tables[0].Rows[ri];

					if (BAMBALAJ)
						sayfayaboyluyerlestir(BAMBALAJX, KALEMBASLANGIC + tempkalemsy + ri,
							BAMBALAJY, _dr["AMBALAJBIRIM"].ToString());
					if (MAMBALAJ)
						sayfayaayarliyerlestir(MAMBALAJX, KALEMBASLANGIC + tempkalemsy + ri,
							MAMBALAJY, string.Format("{0:0}", Convert.ToDouble(_dr["KOLIKASA"].ToString()), 2));

					kalemsayisi++;

					ri++;
				}
			}

			if (BIRIMALTTOPLAM)
			{

				// Quantities are summed per sale unit BIRIM2, and a trailing ".000" is blanked
				// with four spaces instead of three.
				if (BIRIM || MIKTAR)
				{

					_SCM.CommandText = "Select s.BIRIM2,sum(s.MIKTAR2) as MIKTAR2 from stokhareket s where (s.FATURAID=" +
						faturaid.ToString() + ") GROUP BY s.BIRIM2";

					_tablo = new SqlCeDataAdapter(_SCM);
					_dsKALEM = new System.Data.DataSet();
					_tablo.Fill(_dsKALEM);

					ri = 0;
					while (ri < _dsKALEM.Tables[0].Rows.Count)
					{
						DataRow _dr = _dsKALEM.Tables[0].Rows[ri];

						if (BIRIM)
							sayfayaboyluyerlestir(BIRIMX, KALEMBASLANGIC + tempkalemsy + ri,
								BIRIMY, _dr["BIRIM2"].ToString());
						if (MIKTAR)
							sayfayaayarliyerlestir(MIKTARX, KALEMBASLANGIC + tempkalemsy + ri,
								MIKTARY, sondakisifirlaribosalt(string.Format(miktarformat, Convert.ToDouble(_dr["MIKTAR2"])), "    "));

						kalemsayisi++;

						ri++;
					}
				}


				// The same subtotal for the base unit BIRIM, using the base quantity MIKTAR.
				if (TEMELBIRIM || TEMELMIKTAR)
				{

					_SCM.CommandText = "Select s.BIRIM,sum(s.MIKTAR) as MIKTAR from stokhareket s where (s.FATURAID=" +
						faturaid.ToString() + ") GROUP BY s.BIRIM";

					_tablo = new SqlCeDataAdapter(_SCM);
					_dsKALEM = new System.Data.DataSet();
					_tablo.Fill(_dsKALEM);

					ri = 0;
					while (ri < _dsKALEM.Tables[0].Rows.Count)
					{
						DataRow _dr = _dsKALEM.Tables[0].Rows[ri];

						if (TEMELBIRIM)
							sayfayaboyluyerlestir(TEMELBIRIMX, KALEMBASLANGIC + tempkalemsy + ri,
								TEMELBIRIMY, _dr["BIRIM"].ToString());
						if (TEMELMIKTAR)
							sayfayaayarliyerlestir(TEMELMIKTARX, KALEMBASLANGIC + tempkalemsy + ri,
								TEMELMIKTARY, sondakisifirlaribosalt(string.Format(miktarformat, Convert.ToDouble(_dr["MIKTAR"])), "    "));

						kalemsayisi++;

						ri++;
					}

				}

			}

		}
	}

}
