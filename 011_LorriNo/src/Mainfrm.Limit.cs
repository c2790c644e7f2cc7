/*
 * Builds the empty in-memory DataTable layouts that the form keeps in its fields, and checks an
 * entered sales price or discount against limits stored per stock. Each table builder replaces its
 * field with a new, empty table, so these builders must run before other code adds rows. The two
 * check methods read prices and limits from the stoktanim table and compare them with the entered
 * price and discounts. They return true to let the entry stand and false to reject it. On some
 * breaches they first store the breached limit as text in endusukenyuksekaltdegerstr and then let
 * a numbered m.yetkikontrol call decide. Form settings steer all limit behaviour:
 * FIYATLIMITYUZDEKONTROL, FIYATLIMITISKONTODUS and the MAX*AYAR and MIN*AYAR fields.
 */
using System;



using System.Windows.Forms;





namespace LorriNo

{
	public partial class Mainfrm : System.Windows.Forms.Form

	{

        /// <summary>
        /// Creates barkoddetay with seven columns in this order: integer ID and STOKID, string
        /// STOKISIM and BIRIM, double MIKTAR, string BIRIMAMBALAJ and double MIKTARAMBALAJ. The
        /// order here is also the order of each row's ItemArray.
        /// </summary>
        public void barkoddetayalanolustur()

        {

        	// Assigning a new table drops the rows the field held before. Any code still holding a
        	// reference to the old table keeps the old object, not this one.
        	barkoddetay = new System.Data.DataTable();

			// The columns get no default value and keep AllowDBNull true, so a field left unset in
			// a new row holds DBNull rather than zero or an empty string.
			System.Data.DataColumn C = new System.Data.DataColumn(); 

			C.DataType = System.Type.GetType("System.Int32"); 

			C.ColumnName = "ID"; 

			barkoddetay.Columns.Add(C);

			// A fresh DataColumn is needed for every Add. A column instance can belong to only one
			// table, so adding the same C object again would throw instead of creating a second
			// column.
			C = new System.Data.DataColumn(); 

			C.DataType = System.Type.GetType("System.Int32"); 

			C.ColumnName = "STOKID"; 

			barkoddetay.Columns.Add(C);

			C = new System.Data.DataColumn(); 

			C.DataType = System.Type.GetType("System.String"); 

			C.ColumnName = "STOKISIM"; 

			barkoddetay.Columns.Add(C);

            C = new System.Data.DataColumn();

			C.DataType = System.Type.GetType("System.String"); 

			C.ColumnName = "BIRIM"; 

			barkoddetay.Columns.Add(C);

			C = new System.Data.DataColumn(); 

			C.DataType = System.Type.GetType("System.Double"); 

			C.ColumnName = "MIKTAR"; 

			barkoddetay.Columns.Add(C);

			C = new System.Data.DataColumn(); 

			C.DataType = System.Type.GetType("System.String"); 

			C.ColumnName = "BIRIMAMBALAJ"; 

			barkoddetay.Columns.Add(C);

			C = new System.Data.DataColumn(); 

			C.DataType = System.Type.GetType("System.Double"); 

			C.ColumnName = "MIKTARAMBALAJ"; 

			barkoddetay.Columns.Add(C);
        }

        /// <summary>
        /// Creates faturagecici with nineteen columns. Five are integers (ID, STOKID, KDVYUZDE,
        /// AMBALAJBIRIMNO, KAMPANYAID), five are strings (STOKISIM, BIRIM, KOLIKASABIRIM, BIRIM2,
        /// AMBALAJBIRIM), and the rest are doubles, including the three ISKONTO fields.
        /// </summary>
        public void faturagecici_alanolustur()
        {
            // As with barkoddetay, each call discards the previous table and its rows.
            faturagecici = new System.Data.DataTable();

            System.Data.DataColumn C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Int32");

            C.ColumnName = "ID";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Int32");

            C.ColumnName = "STOKID";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.String");

            C.ColumnName = "STOKISIM";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            // KDVYUZDE is typed Int32 while the amount and price fields are Double. A value stored
            // here goes through the DataRow's conversion to Int32, and text that cannot be
            // converted throws on assignment.
            C.DataType = System.Type.GetType("System.Int32");

            C.ColumnName = "KDVYUZDE";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Double");

            C.ColumnName = "MIKTAR";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Double");

            C.ColumnName = "FIYAT";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Double");

            C.ColumnName = "TUTAR";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Double");

            C.ColumnName = "ISKONTO1";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Double");

            C.ColumnName = "ISKONTO2";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Double");

            C.ColumnName = "ISKONTO3";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.String");

            C.ColumnName = "BIRIM";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Double");

            C.ColumnName = "KOLIKASA";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.String");

            C.ColumnName = "KOLIKASABIRIM";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.String");

            C.ColumnName = "BIRIM2";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Double");

            C.ColumnName = "MIKTAR2";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Double");

            C.ColumnName = "FIYAT2";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.String");

            C.ColumnName = "AMBALAJBIRIM";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Int32");

            C.ColumnName = "AMBALAJBIRIMNO";

            faturagecici.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Int32");

            C.ColumnName = "KAMPANYAID";

            faturagecici.Columns.Add(C);
        }

        /// <summary>
        /// Builds three tables in one call. islemdetay gets integer ID, TABLEID and BAGLIFATURAID
        /// plus a string VERI. ziyaretdetay and gpsetiketlemedetay each get only an integer ID and
        /// a string VERI. All three are replaced together, so calling this empties every one of
        /// them.
        /// </summary>
        private void islemalan_olustur()
        {
            islemdetay = new System.Data.DataTable();

            System.Data.DataColumn C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Int32");

            C.ColumnName = "ID";

            islemdetay.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Int32");

            C.ColumnName = "TABLEID";

            islemdetay.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.Int32");

            C.ColumnName = "BAGLIFATURAID";

            islemdetay.Columns.Add(C);

            C = new System.Data.DataColumn();

            C.DataType = System.Type.GetType("System.String");

            C.ColumnName = "VERI";

            islemdetay.Columns.Add(C);


            // The same variable C is reused across the three tables. Each Add still receives a
            // newly constructed column, because a column cannot be shared between tables.
            ziyaretdetay = new System.Data.DataTable();
            C = new System.Data.DataColumn();
            C.DataType = System.Type.GetType("System.Int32");
            C.ColumnName = "ID";
            ziyaretdetay.Columns.Add(C);
            C = new System.Data.DataColumn();
            C.DataType = System.Type.GetType("System.String");
            C.ColumnName = "VERI";
            ziyaretdetay.Columns.Add(C);


            gpsetiketlemedetay = new System.Data.DataTable();
            C = new System.Data.DataColumn();
            C.DataType = System.Type.GetType("System.Int32");
            C.ColumnName = "ID";
            gpsetiketlemedetay.Columns.Add(C);
            C = new System.Data.DataColumn();
            C.DataType = System.Type.GetType("System.String");
            C.ColumnName = "VERI";
            gpsetiketlemedetay.Columns.Add(C);


        }
        private void pictureBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Returns false only when the net entered price falls below a floor taken from the stock's
        /// base price and the holder lacks permission code 19. For example, a base of 100 with a
        /// list discount of 5 and a limit of 10 percent gives a floor of 85.5. An entered price of
        /// 100 with iskonto1 20 and ciskonto1 5 nets 76, so the decision passes to the permission
        /// check.
        /// </summary>
        public bool stokminfiyatyuzdekontrol(int stokid, double fiyat, double iskonto1, double iskonto2, double iskonto3, double ciskonto1, double ciskonto2)
        {
            // A limit percentage of zero or below turns the check off before any price lookup or
            // query runs.
            if (FIYATLIMITYUZDEKONTROL <= 0) return true;

            // The m.fiyatliste_alinan fields are read only after this call. For fiyatkriter 0 to
            // 6, and in the else branch, the returned value is replaced below. If there is no list
            // price and fiyatkriter is any other value, the returned value is kept.
            double dalinacakfiyat = m.fiyat_getir(stokid);
            // A value of -1 marks that there is no list price, and the stock's own price column is
            // then chosen by m.fiyatkriter.
            if (m.fiyatliste_alinanfiyat == -1)
            {
                // Rows[0] is read directly, so stokid is expected to match an existing stoktanim
                // row.
                System.Data.DataTable sdt = CYREVAN.lib.LTM_sqlsorgugetir("SELECT FIYAT1,FIYAT2,FIYAT3,FIYAT4,FIYAT5,FIYATALIS from stoktanim where ID=" + stokid.ToString());
                System.Data.DataRow sdr = sdt.Rows[0];
                // fiyatkriter 0 to 4 select FIYAT1 to FIYAT5, 5 gives a base of 0, and 6 selects
                // FIYATALIS.
                if (m.fiyatkriter == 0)
                    dalinacakfiyat = Convert.ToDouble(sdr["FIYAT1"]);
                if (m.fiyatkriter == 1)
                    dalinacakfiyat = Convert.ToDouble(sdr["FIYAT2"]);
                if (m.fiyatkriter == 2)
                    dalinacakfiyat = Convert.ToDouble(sdr["FIYAT3"]);
                if (m.fiyatkriter == 3)
                    dalinacakfiyat = Convert.ToDouble(sdr["FIYAT4"]);
                if (m.fiyatkriter == 4)
                    dalinacakfiyat = Convert.ToDouble(sdr["FIYAT5"]);
                // A base of 0 makes the floor 0, so any non-negative net price passes at the
                // comparison below.
                if (m.fiyatkriter == 5)
                    dalinacakfiyat = 0;
                if (m.fiyatkriter == 6)
                    dalinacakfiyat = Convert.ToDouble(sdr["FIYATALIS"]);
            }
            else
                dalinacakfiyat = m.fiyatliste_alinanfiyat;

            // The base is reduced by the price list's own discount percentages, but only in the
            // slots where the entered discount is positive. For example, a base of 100, iskonto1
            // entered as 20 and a list discount 1 of 5 give 95; with iskonto1 at 0 the base stays
            // 100.
            double yuzdelimitfiyat = dalinacakfiyat;

            if (iskonto1 > 0)
                yuzdelimitfiyat *= (1.0 - m.fiyatliste_alinaniskonto1 * 0.01);
            if (iskonto2 > 0)
                yuzdelimitfiyat *= (1.0 - m.fiyatliste_alinaniskonto2 * 0.01);
            if (iskonto3 > 0)
                yuzdelimitfiyat *= (1.0 - m.fiyatliste_alinaniskonto3 * 0.01); 

            // The floor is the discounted base less FIYATLIMITYUZDEKONTROL percent: with 95 and a
            // limit of 10 it is 95 × 0.90 = 85.5.
            double minfiyat = yuzdelimitfiyat*(1.0-FIYATLIMITYUZDEKONTROL*0.01);


            // All five entered discounts apply in sequence, so they compound rather than add: 100
            // with 20 and 5 gives 100 × 0.80 × 0.95 = 76, not 75. Zero discounts leave the price
            // unchanged, and there is no positivity test here, so a negative discount raises it.
            fiyat *= (1.0 - iskonto1 * 0.01); 
            fiyat *= (1.0 - iskonto2 * 0.01);
            fiyat *= (1.0 - iskonto3 * 0.01);
            fiyat *= (1.0 - ciskonto1 * 0.01);
            fiyat *= (1.0 - ciskonto2 * 0.01);

            // Equality passes, so only a net price strictly below the floor moves on to the
            // permission check.
            if (fiyat >= minfiyat) return true;

            // The floor is stored as text using the current culture before the permission call, so
            // it is set whether that call allows or refuses.
            endusukenyuksekaltdegerstr = minfiyat.ToString();
            if (!m.yetkikontrol(19))
                return false;
        	return true;
        }

        /// <summary>
        /// Checks one entered value against the stock's maximum and minimum in stoktanim and
        /// returns false to reject it. When FIYATLIMITISKONTODUS is 0, islemtip picks either the
        /// price or one of the three discounts, along with the matching FS columns. Otherwise the
        /// net price after all five discounts is tested against FSMAXFIYAT and FSMINFIYAT. A
        /// breached bound then acts according to its AYAR setting: ask, require a permission, or
        /// refuse.
        /// </summary>
        public bool stokmaxminfiyatiskontokontrol(int stokid, int islemtip,double fiyat,double iskonto1,double iskonto2,double iskonto3,double ciskonto1, double ciskonto2)
        {
            System.Data.DataTable sdt;
            int IST = 0;

            // In per-value mode, islemtip 0 checks the price and 1 to 3 check iskonto1 to
            // iskonto3. In the other mode IST is forced to 0, so only price limits are used.
            if (FIYATLIMITISKONTODUS == 0)
                IST = islemtip;
            else
                IST = 0;

            // ISV is the value under test. The three string variables map IST to the max column,
            // the min column and the label used in messages, so islemtip is expected to be 0 to 3.
            double ISV = 0;
            if (IST == 0) ISV = fiyat;
            if (IST == 1) ISV = iskonto1;
            if (IST == 2) ISV = iskonto2;
            if (IST == 3) ISV = iskonto3;

            string ALANADMAXM="", ALANADMINM = "",ALANADM ="";
            if (IST == 0) ALANADMAXM = "FSMAXFIYAT";
            if (IST == 1) ALANADMAXM = "FSMAXISK1";
            if (IST == 2) ALANADMAXM = "FSMAXISK2";
            if (IST == 3) ALANADMAXM = "FSMAXISK3";

            if (IST == 0) ALANADMINM = "FSMINFIYAT";
            if (IST == 1) ALANADMINM = "FSMINISK1";
            if (IST == 2) ALANADMINM = "FSMINISK2";
            if (IST == 3) ALANADMINM = "FSMINISK3";

            if (IST == 0) ALANADM = "Fiyat";
            if (IST == 1) ALANADM = "İskonto 1";
            if (IST == 2) ALANADM = "İskonto 2";
            if (IST == 3) ALANADM = "İskonto 3";

            // -1 means no limit. A bound is enforced only when it is 0 or more, so a negative
            // limit stored in stoktanim also switches that side off.
            double MAXISKVAL=-1, MINISKVAL=-1;

            // The chosen columns are aliased as DEGERMAX and DEGERMIN, so the same reading code
            // serves every IST value.
            if (FIYATLIMITISKONTODUS == 0)
            {
                sdt = CYREVAN.lib.LTM_sqlsorgugetir("SELECT " + ALANADMAXM + " as DEGERMAX," + ALANADMINM + " as DEGERMIN from stoktanim where ID=" + stokid.ToString());
                // A stock with no stoktanim row is rejected outright, without any message to the
                // user.
                if (sdt.Rows.Count == 0) return false;
                MAXISKVAL = CYREVAN.lib.LTMFieldF(sdt.Rows[0], "DEGERMAX");
                MINISKVAL = CYREVAN.lib.LTMFieldF(sdt.Rows[0], "DEGERMIN");
            }
            else
            {
                if (IST > 0)
                {
                    return true;//değişken max fiyatçoklama satırlarının olduğu tablo ile kıyaslama şimdilik yapılmayacak
                }
                else
                {
                    // Only the price limits are read in this mode, because the compared value is
                    // the net price.
                    sdt = CYREVAN.lib.LTM_sqlsorgugetir("SELECT FSMAXFIYAT as DEGERMAX,FSMINFIYAT as DEGERMIN from stoktanim where ID=" + stokid.ToString());
                    if (sdt.Rows.Count == 0) return false;
                    MAXISKVAL = CYREVAN.lib.LTMFieldF(sdt.Rows[0], "DEGERMAX");
                    MINISKVAL = CYREVAN.lib.LTMFieldF(sdt.Rows[0], "DEGERMIN");
                    // Only positive discounts are applied, and they compound. A price of 200 with
                    // iskonto1 10 and ciskonto1 5 is tested as 200 × 0.90 × 0.95 = 171, while
                    // negative discounts are ignored here.
                    if (iskonto1 > 0)
                        ISV *= (1.0 - iskonto1 * 0.01);
                    if (iskonto2 > 0)
                        ISV *= (1.0 - iskonto2 * 0.01);
                    if (iskonto3 > 0)
                        ISV *= (1.0 - iskonto3 * 0.01);
                    if (ciskonto1 > 0)
                        ISV *= (1.0 - ciskonto1 * 0.01);
                    if (ciskonto2 > 0)
                        ISV *= (1.0 - ciskonto2 * 0.01); 
                }
            }

            // Each bound follows one pattern. Setting 1 asks the user and rejects on No. Setting 2
            // stores the limit and requires a numbered permission. Setting 3 shows a message and
            // rejects. Any other setting lets the value through.
            if (FIYATLIMITISKONTODUS == 0)
            {
                // The max check runs first. If the user confirms under setting 1, the settings 2
                // and 3 tests for the same IST cannot match, so control moves on to the min check.
                if (MAXISKVAL >= 0)
                    if (ISV > MAXISKVAL)
                    {
                        // Each IST has its own setting field: MAXFIYATAYAR for the price, and
                        // MAXISK1AYAR to MAXISK3AYAR for discounts 1 to 3.
                        if (IST == 0 && MAXFIYATAYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen " + ALANADM + " değeri izin verilen en yüksek " + ALANADM + " değerinin (" + MAXISKVAL.ToString() + ") üzerinde. Devam edilsin mi?"))
                                return false;
                        }
                        if (IST == 1 && MAXISK1AYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen " + ALANADM + " değeri izin verilen en yüksek " + ALANADM + " değerinin (" + MAXISKVAL.ToString() + ") üzerinde. Devam edilsin mi?"))
                                return false;
                        }
                        if (IST == 2 && MAXISK2AYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen " + ALANADM + " değeri izin verilen en yüksek " + ALANADM + " değerinin (" + MAXISKVAL.ToString() + ") üzerinde. Devam edilsin mi?"))
                                return false;
                        }
                        if (IST == 3 && MAXISK3AYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen " + ALANADM + " değeri izin verilen en yüksek " + ALANADM + " değerinin (" + MAXISKVAL.ToString() + ") üzerinde. Devam edilsin mi?"))
                                return false;
                        }

                        // Under setting 2 the breached maximum is stored as text. The permission
                        // code for this IST then decides: 20 for price, 21 to 23 for discounts 1
                        // to 3. Holding the permission accepts the value.
                        if ((IST == 0 && MAXFIYATAYAR == 2) || (IST == 1 && MAXISK1AYAR == 2) || (IST == 2 && MAXISK2AYAR == 2) || (IST == 3 && MAXISK3AYAR == 2))
                        {
                            endusukenyuksekaltdegerstr = MAXISKVAL.ToString();

                            if (IST == 0)//FIYATLIMITISKONTODUS==0 guvenlik kontrolu, ayarlara bagli bindiği için sadece IST değeri üzerinden kontrol ediliyor
                            {
                                if (!m.yetkikontrol(20))
                                    return false;
                            }
                            if (IST == 1)
                            {
                                if (!m.yetkikontrol(21))
                                    return false;
                            }
                            if (IST == 2)
                            {
                                if (!m.yetkikontrol(22))
                                    return false;
                            }
                            if (IST == 3)
                            {
                                if (!m.yetkikontrol(23))
                                    return false;
                            }

                        }

                        // Setting 3 is a hard stop. The message is shown and false is returned
                        // whatever permissions the user holds.
                        if (IST == 0 && MAXFIYATAYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen " + ALANADM + " değeri izin verilen en yüksek " + ALANADM + " değerinin (" + MAXISKVAL.ToString() + ") üzerinde");
                            return false;
                        }
                        if (IST == 1 && MAXISK1AYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen " + ALANADM + " değeri izin verilen en yüksek " + ALANADM + " değerinin (" + MAXISKVAL.ToString() + ") üzerinde");
                            return false;
                        }
                        if (IST == 2 && MAXISK2AYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen " + ALANADM + " değeri izin verilen en yüksek " + ALANADM + " değerinin (" + MAXISKVAL.ToString() + ") üzerinde");
                            return false;
                        }
                        if (IST == 3 && MAXISK3AYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen " + ALANADM + " değeri izin verilen en yüksek " + ALANADM + " değerinin (" + MAXISKVAL.ToString() + ") üzerinde");
                            return false;
                        }
                    }

                // The min check mirrors the max check using the MIN*AYAR settings, and it is
                // reached only if the max check did not return false.
                if (MINISKVAL >= 0)
                    if (ISV < MINISKVAL)
                    {
                        if (IST == 0 && MINFIYATAYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen " + ALANADM + " değeri izin verilen en düşük " + ALANADM + " değerinin (" + MINISKVAL.ToString() + ") altında. Devam edilsin mi?"))
                                return false;
                        }
                        if (IST == 1 && MINISK1AYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen " + ALANADM + " değeri izin verilen en düşük " + ALANADM + " değerinin (" + MINISKVAL.ToString() + ") altında. Devam edilsin mi?"))
                                return false;
                        }
                        if (IST == 2 && MINISK2AYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen " + ALANADM + " değeri izin verilen en düşük " + ALANADM + " değerinin (" + MINISKVAL.ToString() + ") altında. Devam edilsin mi?"))
                                return false;
                        }
                        if (IST == 3 && MINISK3AYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen " + ALANADM + " değeri izin verilen en düşük " + ALANADM + " değerinin (" + MINISKVAL.ToString() + ") altında. Devam edilsin mi?"))
                                return false;
                        }

                        // The below-minimum permission codes are 19 for price, the same code
                        // stokminfiyatyuzdekontrol uses, and 24 to 26 for discounts 1 to 3.
                        if ((IST == 0 && MINFIYATAYAR == 2) || (IST == 1 && MINISK1AYAR == 2) || (IST == 2 && MINISK2AYAR == 2) || (IST == 3 && MINISK3AYAR == 2))
                        {
                            endusukenyuksekaltdegerstr = MINISKVAL.ToString();

                            if (IST == 0)//FIYATLIMITISKONTODUS==0 guvenlik kontrolu, ayarlara bagli bindiği için sadece IST değeri üzerinden kontrol ediliyor
                            {
                                if (!m.yetkikontrol(19))
                                    return false;
                            }
                            if (IST == 1)
                            {
                                if (!m.yetkikontrol(24))
                                    return false;
                            }
                            if (IST == 2)
                            {
                                if (!m.yetkikontrol(25))
                                    return false;
                            }
                            if (IST == 3)
                            {
                                if (!m.yetkikontrol(26))
                                    return false;
                            }

                        }

                        if (IST == 0 && MINFIYATAYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen " + ALANADM + " değeri izin verilen en düşük " + ALANADM + " değerinin (" + MINISKVAL.ToString() + ") altında");
                            return false;
                        }
                        if (IST == 1 && MINISK1AYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen " + ALANADM + " değeri izin verilen en düşük " + ALANADM + " değerinin (" + MINISKVAL.ToString() + ") altında");
                            return false;
                        }
                        if (IST == 2 && MINISK2AYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen " + ALANADM + " değeri izin verilen en düşük " + ALANADM + " değerinin (" + MINISKVAL.ToString() + ") altında");
                            return false;
                        }
                        if (IST == 3 && MINISK3AYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen " + ALANADM + " değeri izin verilen en düşük " + ALANADM + " değerinin (" + MINISKVAL.ToString() + ") altında");
                            return false;
                        }
                    }
            }
            else
            {
                // In the discount-folded mode IST is 0, so only MAXFIYATAYAR and MINFIYATAYAR
                // apply, and the messages always name the price. The compared value is the net
                // price after discounts.
                if (MAXISKVAL >= 0)
                    if (ISV > MAXISKVAL)
                    {
                        if (IST == 0 && MAXFIYATAYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen fiyat değeri izin verilen en yüksek fiyat değerinin (" + MAXISKVAL.ToString() + ") üzerinde. Devam edilsin mi?"))
                                return false;
                        }

                        // This uses the same permission code 20 as per-value mode, and the inner
                        // IST test always holds here.
                        if (IST == 0 && MAXFIYATAYAR == 2) 
                        {
                            endusukenyuksekaltdegerstr = MAXISKVAL.ToString();

                            if (IST == 0)//FIYATLIMITISKONTODUS==0 guvenlik kontrolu, ayarlara bagli bindiği için sadece IST değeri üzerinden kontrol ediliyor
                            {
                                if (!m.yetkikontrol(20))
                                    return false;
                            }
                        }

                        if (IST == 0 && MAXFIYATAYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen fiyat değeri izin verilen en yüksek fiyat değerinin (" + MAXISKVAL.ToString() + ") üzerinde");
                            return false;
                        }
                    }

                // A net price below FSMINFIYAT follows the same three settings, with permission
                // code 19 under setting 2.
                if (MINISKVAL >= 0)
                    if (ISV < MINISKVAL)
                    {
                        if (IST == 0 && MINFIYATAYAR == 1)
                        {
                            if (!FENLATIA.lib.LTM_onay("Belirtilen fiyat değeri izin verilen en düşük fiyat değerinin (" + MINISKVAL.ToString() + ") altında. Devam edilsin mi?"))
                                return false;
                        }

                        if (IST == 0 && MINFIYATAYAR == 2)
                        {
                            endusukenyuksekaltdegerstr = MINISKVAL.ToString();

                            if (IST == 0)//FIYATLIMITISKONTODUS==0 guvenlik kontrolu, ayarlara bagli bindiği için sadece IST değeri üzerinden kontrol ediliyor
                            {
                                if (!m.yetkikontrol(19))
                                    return false;
                            }
                        }

                        if (IST == 0 && MINFIYATAYAR == 3)
                        {
                            FENLATIA.lib.LTM_mesaj("Belirtilen fiyat değeri izin verilen en düşük fiyat değerinin (" + MINISKVAL.ToString() + ") altında");
                            return false;
                        }
                    }
            }

            // Reached when no bound was breached, a bound was switched off, the user confirmed, or
            // the needed permission was held.
            return true;
        }


	}

}
