/*
 * A partial form that opens a modal entry window for a new or stored trade document: sales and
 * purchase invoices, dispatch notes, orders, their returns, and retail sales. yenifatura clears
 * the shared header fields on Mainfrm.m and fills them from settings and customer defaults.
 * eskifatura loads a stored record's lines and header from the database into the same fields. Both
 * then fill the stock picker list, set the captions, show the dialog and return ModalSonuc.
 * evraktipi must be set before stoksecdatasetdoldur and baslikduzenle run, because both branch on
 * it.
 */
#undef DEBUG

namespace LorriNo
{
	using System;
	using System.Data;
	using System.Windows.Forms;

    public partial class faturafrm:System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the two footer lines from the current customer's balances on Mainfrm.m. When both
        /// the cheque and note balances are zero, the first line shows the text of bakiyelabel.
        /// Otherwise it shows a compact "Bak:" form and appends each positive cheque or note
        /// balance. Example: bakiye -150, cekbakiye 20, senetbakiye 0 gives "Bak:150(A), Çek:20".
        /// </summary>
        private void bottomtextyaz()
        {
			string metin;
            if (Mainfrm.m.cekbakiye == 0 && Mainfrm.m.senetbakiye == 0)
            {
                metin = lang.LANG("Hesap Bakiyesi") + " :" + Mainfrm.m.bakiyelabel.Text;
            }
            else
            {
                if (Mainfrm.m.bakiye >= 0)
                {
                    metin = "Bak:" + Mainfrm.m.bakiye.ToString();
                }
                else
                {
                    // A negative balance is shown as its magnitude with an "(A)" suffix, so -150
                    // prints as 150(A).
                    metin = "Bak:" + (Mainfrm.m.bakiye * -1).ToString() + "(A)";
                }
                
            }
            if (Mainfrm.m.cekbakiye > 0)
            {
                metin = metin + ", Çek:" + Mainfrm.m.cekbakiye.ToString();
            }
            if (Mainfrm.m.senetbakiye > 0)
            {
                metin = metin + ", Senet:" + Mainfrm.m.senetbakiye.ToString();
            }
            
            bottomtext1.Text = metin;
            // Each limit is shown only when it is nonzero, so both zero leaves the second line
            // empty.
            if (Mainfrm.m.kredilimit != 0)
            {
                bottomtext2.Text = lang.LANG("Kredi Limiti") + " :" + Mainfrm.m.kredilimit.ToString();
            }
            else
            {
                bottomtext2.Text = "";
            }
            
            if (Mainfrm.m.risklimit != 0)
            {
                // The space separator is added only when a credit limit is already there. With
                // kredilimit 0 and risklimit 500 the line holds just the risk part, ending in "500
                // TL".
                if (bottomtext2.Text != "")
                {
                    bottomtext2.Text = bottomtext2.Text + " ";
                }
                bottomtext2.Text = bottomtext2.Text + lang.LANG("Risk Limiti") + " :"  + Mainfrm.m.risklimit.ToString() + " TL";
            }
        }

        /// <summary>
        /// Sends every row in the first table of stoktanimdataset to kalemikaydet with zero
        /// quantity, price and amount. Only ID, name, BIRIM (passed twice) and KDVYUZDE come from
        /// the row. An empty table adds nothing.
        /// </summary>
        public void adisyonmod_urunleriekle()
        {
            for (int t = 0; t < Mainfrm.m.stoktanimdataset.Tables[0].Rows.Count; t++)
            {
                DataRow row = Mainfrm.m.stoktanimdataset.Tables[0].Rows[t];

                kalemikaydet(CYREVAN.lib.LTMFieldN(row, "ID"), CYREVAN.lib.LTMFieldA(row, "STOKISIM"), CYREVAN.lib.LTMFieldA(row, "BIRIM"), 0, 0, 0, CYREVAN.lib.LTMFieldN(row, "KDVYUZDE"),
                0, 0, 0, 0, "", 0, 0, false, 1, CYREVAN.lib.LTMFieldA(row, "BIRIM"), 0, "", "", "", "");
            }
        }

        /// <summary>
        /// Prepares a new document of type tip (1–11, as captioned in baslikduzenle), shows the
        /// dialog modally and returns the ModalSonuc that the dialog leaves behind.
        /// </summary>
        public string yenifatura(int tip)
        {
            EVRAKYAZDIRILDI = false;

            bottomtextyaz();
            ekranmodayarla();

            Mainfrm.m.FATURAEVRAKTIP = tip;
            evraktipi = tip;

            Mainfrm.m.faturanintahsilati = 0;
            Mainfrm.m.faturatahsilatlari = "";
            Mainfrm.m.evraktarih = DateTime.Today;
            Mainfrm.m.evraksaat = DateTime.Now;
            // For types 1 and 11, settings 0 and 2 push the due date forward by muafiyet days, and
            // setting 1 keeps today. Example: muafiyet 30 gives today plus 30 days. Any other
            // setting value leaves faturavadetarih as it was. All other types use today.
            if (evraktipi == 1 || evraktipi == 11)
			{
				if (Mainfrm.FATURAVADETARIHCALISMASEKLI == 0)
				{
					Mainfrm.m.faturavadetarih = Mainfrm.m.evraktarih.AddDays(Mainfrm.m.muafiyet);
				}
				if (Mainfrm.FATURAVADETARIHCALISMASEKLI == 1)
				{
					Mainfrm.m.faturavadetarih = Mainfrm.m.evraktarih;
				}
				if (Mainfrm.FATURAVADETARIHCALISMASEKLI == 2)
				{
					Mainfrm.m.faturavadetarih = Mainfrm.m.evraktarih.AddDays(Mainfrm.m.muafiyet);
				}
			}
			else
			{
				Mainfrm.m.faturavadetarih = Mainfrm.m.evraktarih;
            }
			
            Mainfrm.m.evrakharozelkod = "";
            Mainfrm.m.evrakfaturaozelkod = "";
            Mainfrm.m.evrakfaturasiparisno = "";
            Mainfrm.m.evrakfaturaettn = "";
            Mainfrm.m.evrakdepoid = 0;
            Mainfrm.m.faturadepoid = 0;
            Mainfrm.m.evrakaciklama = "";
            Mainfrm.m.siparisteslimtarih = DateTime.Today;

            Mainfrm.m.faturagecici_alanolustur();
            Mainfrm.m.barkoddetayalanolustur();
            Mainfrm.m.Online_AcikEvrakDurumu = 0;
            Mainfrm.m.siparisodemesekli = 0;
            Mainfrm.m.siparisodemesekliceksenetgun = 0;

            // Zero here stands for an unsaved document; eskifatura puts the loaded record's ID
            // into eskifaturaid instead.
            kaydedilenid = 0;
            eskifaturaid = 0;
            // The stock list is filled only when BARKODONYUKLEMEMOD is 0. The call must come after
            // evraktipi is set, because the query's YUKLU filter depends on it.
            if (Mainfrm.BARKODONYUKLEMEMOD == 0)
            {
                stoksecdatasetdoldur();
            }
            eskifaturano = "";

            // Later assignments overwrite earlier ones. For tip 1 with e-invoice mode 1 or 2 and
            // efaturakullaniyor set, the irsaliyenogetir number replaces the sonfaturanogetir one.
            if (tip == 1)
            {
                eskifaturano = Mainfrm.m.sonfaturanogetir();
            }

			if ((Mainfrm.EFATURACALISMASEKLI == 1 || Mainfrm.EFATURACALISMASEKLI == 2))
			{
				if (Mainfrm.m.efaturakullaniyor)
				{
					eskifaturano = Mainfrm.m.irsaliyenogetir();
				}
			}

            if (tip == 2)
            {
                eskifaturano = Mainfrm.m.irsaliyenogetir();
            }
            if (tip == 11)
            {
                eskifaturano = Mainfrm.m.sonperakendefaturanogetir();
            }
            eskitutar = 0;

            chunvanlabel.Text = Mainfrm.m.chunvan;
            // ModalSonuc is reset so the value returned below is whatever the dialog set during
            // this session, or empty.
            ModalSonuc = "";
            faturayeni = true;

            Mainfrm.m.faturacariiskonto1 = Mainfrm.m.iskonto1;
            Mainfrm.m.faturacariiskonto2 = Mainfrm.m.iskonto2;
            Mainfrm.m.faturatevkifatvar = false;

            // Mode 1 forces prices to exclude VAT and mode 2 forces them to include it. Modes 0
            // and 3 copy the customer's kdvdahil. Mode 4 forces inclusion for retail (type 11) and
            // copies kdvdahil otherwise. Any other mode keeps the previous faturakdvdahil.
            if (Mainfrm.KDVCALISMASEKLI == 0)
            {
                Mainfrm.m.faturakdvdahil = Mainfrm.m.kdvdahil;
            }
            if (Mainfrm.KDVCALISMASEKLI == 1)
            {
                Mainfrm.m.faturakdvdahil = false;
            }
            if (Mainfrm.KDVCALISMASEKLI == 2)
            {
                Mainfrm.m.faturakdvdahil = true;
            }
            if (Mainfrm.KDVCALISMASEKLI == 3)
            {
                Mainfrm.m.faturakdvdahil = Mainfrm.m.kdvdahil;
            }
            if (Mainfrm.KDVCALISMASEKLI == 4)
            {
                if (evraktipi == 11)
                {
                    Mainfrm.m.faturakdvdahil = true;
                }
                else
                {
                    Mainfrm.m.faturakdvdahil = Mainfrm.m.kdvdahil;
                }
                
            }

            Gridi_Ac();
            // Delete is hidden for a new document; eskifatura makes it visible.
            silbuton.Visible = false;
            baslikduzenle();
            // ShowDialog blocks until the form closes, so the return reads the final ModalSonuc.
            ShowDialog();
            return ModalSonuc;
        }

        /// <summary>
        /// Sets the window caption from evraktipi and faturayeni, prefixing "Yeni " for new
        /// documents. A type outside 1–11 gives an empty name, so the caption becomes just "Yeni "
        /// or empty.
        /// </summary>
        public void baslikduzenle()
        {
            string metin="";
            if (evraktipi == 1)
                metin = "Satış Faturası";
            if (evraktipi == 2)
                metin = "Satış İrsaliyesi";
            if (evraktipi == 3)
                metin = "Alış Faturası";
            if (evraktipi == 4)
                metin = "Alış İrsaliyesi";
            if (evraktipi == 5)
                metin = "Satış Siparişi";
            if (evraktipi == 6)
                metin = "Alış Siparişi";
            if (evraktipi == 7)
                metin = "Satış İade Faturası";
            if (evraktipi == 8)
                metin = "Satış İade İrsaliyesi";
            if (evraktipi == 9)
                metin = "Alış İade Faturası";
            if (evraktipi == 10)
                metin = "Alış İade İrsaliyesi";
            if (evraktipi == 11)
                metin = "Perakende Satış";
            if (faturayeni == true)
                metin = "Yeni " + metin;
            this.Text = metin;

            // Under TUR the total label is fixed Turkish. Otherwise it goes through lang.LANG, and
            // retail uses the "Evrak Toplamı" key instead of "Fiş Toplamı". A type outside 1–11
            // leaves label2 unchanged.
            if( lang.CURRENTLANG == "TUR")
            {
                if ((evraktipi == 1) || (evraktipi == 3) || (evraktipi == 7) || (evraktipi == 9))
                    label2.Text = "Fatura Toplamı :";
                if ((evraktipi == 2) || (evraktipi == 4) || (evraktipi == 8) || (evraktipi == 10))
                    label2.Text = "İrsaliye Toplamı :";
                if ((evraktipi == 5) || (evraktipi == 6))
                    label2.Text = "Sipariş Toplamı :";
                if ((evraktipi == 11))
                    label2.Text = "Fiş Toplamı :";
            }
            else
            {
                if ((evraktipi == 1) || (evraktipi == 3) || (evraktipi == 7) || (evraktipi == 9))
                    label2.Text = lang.LANG("Fatura Toplamı") + " :";
                if ((evraktipi == 2) || (evraktipi == 4) || (evraktipi == 8) || (evraktipi == 10))
                    label2.Text = lang.LANG("İrsaliye Toplamı") + " :";
                if ((evraktipi == 5) || (evraktipi == 6))
                    label2.Text = lang.LANG("Sipariş Toplamı") + " :";
                if ((evraktipi == 11))
                    label2.Text = lang.LANG("Evrak Toplamı") + " :";
            }
        }

        /// <summary>
        /// Builds and runs the stock picker query into stoksecfrm.dt, choosing columns, join,
        /// filter and sort from settings and evraktipi.
        /// </summary>
        public void stoksecdatasetdoldur()
        {
            System.Data.SqlServerCe.SqlCeDataAdapter adap;

            string sqlstr = "SELECT st.ID,st.STOKKOD,";
            // Setting 1 returns the short name under the STOKISIM alias whenever KISAISIM is not
            // empty.
            if (Mainfrm.URUNKISAISIMAYAR_DUZENLEME == 1)
            {
                sqlstr += "CASE WHEN st.KISAISIM='' THEN st.STOKISIM WHEN st.KISAISIM<>'' THEN st.KISAISIM END as STOKISIM,";
            }
            else
            {
                sqlstr += "STOKISIM,";
            }
            sqlstr += "st.STOKISIM,st.MIKTAR,st.KOLIKASA,st.SIRA,st.YUKLU,";
            if (Mainfrm.STOKOZELKOD1SECIMVAR == true)
            {
                sqlstr += "OZELKOD1,";
            }
            if (Mainfrm.STOKOZELKOD2SECIMVAR == true)
            {
                sqlstr += "OZELKOD2,";
            }
            if (Mainfrm.STOKOZELKOD3SECIMVAR == true)
            {
                sqlstr += "OZELKOD3,";
            }
            // With priority stock on, a left join marks stocks linked to the current customer
            // (chid) through a non-null SCID. Otherwise SCID is NULL for every row.
            if (Mainfrm.ONCELIKLISTOKOPSIYONU > 0)
            {
                sqlstr += "sc.ID as SCID";
                sqlstr += " from stoktanim st";
                sqlstr += " left outer join stokcaribaglanti sc on ((sc.STOKID=st.ID) and (sc.CHID=" + Mainfrm.m.chid.ToString() + "))";
            }
            else
            {
                sqlstr += "NULL as SCID from stoktanim st";
            }
            // Types 5, 7 and 8 list every stock; all other types list only rows with YUKLU=1.
            if (evraktipi == 7 || evraktipi == 8 || evraktipi == 5)
            {
            }
            else
            {
                sqlstr += " where (st.YUKLU=1)";
            }
            // Rows are sorted by name by default, by code for setting 1 and by SIRA for setting 7.
            string siralama = " ORDER BY st.STOKISIM";
            if (Mainfrm.STOKSECIMSIRA == 1)
                siralama = " ORDER BY st.STOKKOD";
            if (Mainfrm.STOKSECIMSIRA == 7)
                siralama = " ORDER BY st.SIRA";
            sqlstr += siralama;
            adap = new System.Data.SqlServerCe.SqlCeDataAdapter(sqlstr, Mainfrm.m.conn);
            // A fresh table is assigned before the fill, so a failed fill leaves stoksecfrm.dt
            // empty rather than holding the previous list.
            stoksecfrm.dt = new DataTable();
            try
            {
                adap.Fill(stoksecfrm.dt);
            }
            catch (Exception exc)
            {
                MessageBox.Show(sqlstr);
                MessageBox.Show("Dikkat Hata!!!");
                MessageBox.Show(exc.ToString());
                if (Mainfrm.m.conn.State == System.Data.ConnectionState.Open)
                {
                    Mainfrm.m.conn.Close();
                }
            }
        }

		/// <summary>
		/// Reads the islem header row for eid into the shared document fields, including discounts,
		/// codes, warehouse, VAT flags, totals, dates and the mapped evraktipi. An ID with no row
		/// throws at Rows[0].
		/// </summary>
		public void eskifaturadantutarcariiskontoyukle(int eid)
		{
			System.Data.SqlServerCe.SqlCeCommand komut;
			System.Data.SqlServerCe.SqlCeDataAdapter adap;
			System.Data.DataSet dset;
			
			komut = Mainfrm.m.conn.CreateCommand();
			komut.CommandText = "Select * from islem where ID=" + eid.ToString();
			adap = new System.Data.SqlServerCe.SqlCeDataAdapter(komut);

			dset = new DataSet();
			adap.Fill(dset);

			Mainfrm.m.faturacariiskonto1 = System.Convert.ToDouble(dset.Tables[0].Rows[0]["ISKONTO1"]);
			Mainfrm.m.faturacariiskonto2 = System.Convert.ToDouble(dset.Tables[0].Rows[0]["ISKONTO2"]);
			Mainfrm.m.evrakharozelkod = dset.Tables[0].Rows[0]["HAROZELKOD"].ToString();
			Mainfrm.m.evrakfaturaozelkod = dset.Tables[0].Rows[0]["FATURAOZELKOD"].ToString();
			Mainfrm.m.evrakfaturasiparisno = dset.Tables[0].Rows[0]["FATURASIPARISNO"].ToString();

            // ETTN is read only when PROGRAMKOD is "LZT"; any other program clears it.
            if(Mainfrm.PROGRAMKOD == "LZT")
                Mainfrm.m.evrakfaturaettn = dset.Tables[0].Rows[0]["ETTN"].ToString();
            else
                Mainfrm.m.evrakfaturaettn = "";


			Mainfrm.m.evrakaciklama = dset.Tables[0].Rows[0]["ACIKLAMA"].ToString();

            EVRAKYAZDIRILDI = Mainfrm.CONVERTTOBOOL(dset.Tables[0].Rows[0]["YAZDIRILDI"], false);
            // Orders (stored ISLEMTIPI 8 and 9) put DEPOID in evrakdepoid, every other type puts
            // it in faturadepoid.
            if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 8 || System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 9)
            {
                Mainfrm.m.evrakdepoid = CYREVAN.lib.LTMFieldN(dset.Tables[0].Rows[0], "DEPOID");
            }
            else
            {
                Mainfrm.m.faturadepoid = CYREVAN.lib.LTMFieldN(dset.Tables[0].Rows[0], "DEPOID");
            }
            Mainfrm.m.siparisodemesekli = 0;
            Mainfrm.m.siparisodemesekliceksenetgun = 0;
            // The DURUM status is read only in online mode, and any failure to read or convert it
            // gives 0.
            if (Mainfrm.ONLINE == true)
            {
                try
                {
                    Mainfrm.m.Online_AcikEvrakDurumu = Convert.ToInt32(dset.Tables[0].Rows[0]["DURUM"]);
                }
                catch
                {
                    Mainfrm.m.Online_AcikEvrakDurumu = 0;
                }
            }

            Mainfrm.m.faturatevkifatvar = Convert.ToBoolean(dset.Tables[0].Rows[0]["TEVKIFAT"]);
            Mainfrm.m.faturakdvdahil = Convert.ToBoolean(dset.Tables[0].Rows[0]["KDVDAHIL"]);

            // Stored ISLEMTIPI 4–13 map to evraktipi 1–10 (stored value minus 3), and 18 maps to
            // 11. Example: 10 becomes 7, a sales return invoice. Any other value leaves evraktipi
            // unchanged.
            if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 4)
				evraktipi = 1;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 5)
				evraktipi = 2;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 6)
				evraktipi = 3;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 7)
				evraktipi = 4;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 8)
				evraktipi = 5;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 9)
				evraktipi = 6;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 10)
				evraktipi = 7;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 11)
				evraktipi = 8;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 12)
				evraktipi = 9;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 13)
				evraktipi = 10;
			if (System.Convert.ToInt32(dset.Tables[0].Rows[0]["ISLEMTIPI"]) == 18)
				evraktipi = 11;

            Mainfrm.m.FATURAEVRAKTIP = evraktipi;
            // A missing or non-numeric payment column resets both order payment fields to 0.
            try
            {
                Mainfrm.m.siparisodemesekli = Convert.ToInt32(dset.Tables[0].Rows[0]["SIPODEMESEKLI"]);
                Mainfrm.m.siparisodemesekliceksenetgun = Convert.ToInt32(dset.Tables[0].Rows[0]["SIPODEMEGUN"]);
            }
            catch
            {
                Mainfrm.m.siparisodemesekli = 0;
                Mainfrm.m.siparisodemesekliceksenetgun = 0;
            }

			eskitutar = System.Convert.ToDouble(dset.Tables[0].Rows[0]["TUTAR"]);
			eskifaturano = dset.Tables[0].Rows[0]["EVRAKNO"].ToString();
			Mainfrm.m.evraktarih    = Convert.ToDateTime(dset.Tables[0].Rows[0]["TARIH"]);
			Mainfrm.m.evraksaat     = Convert.ToDateTime(dset.Tables[0].Rows[0]["SAAT"]);
			Mainfrm.m.faturavadetarih = Convert.ToDateTime(dset.Tables[0].Rows[0]["VADETARIH"]);
			// Only orders (types 5 and 6) carry a stored delivery date; other types get today.
			if(evraktipi == 5 || evraktipi == 6)
                Mainfrm.m.siparisteslimtarih = Convert.ToDateTime(dset.Tables[0].Rows[0]["TESLIMTARIH"]);
            else
                Mainfrm.m.siparisteslimtarih = DateTime.Today;
        }

        /// <summary>
        /// Loads the stored lines for invoice eid, together with the stock names, through an inner
        /// join. Lines whose STOKID has no stoktanim row are therefore left out.
        /// </summary>
        public void eskifaturakalemyukle(int eid)
        {
            string stokisim;
            System.Data.SqlServerCe.SqlCeDataAdapter adap;
            System.Data.DataTable dt;

            adap = new System.Data.SqlServerCe.SqlCeDataAdapter("select s.*,st.STOKISIM from stokhareket s,stoktanim st where (FATURAID=" + eid.ToString() + ") and (st.ID=s.STOKID)", Mainfrm.m.conn);
            dt = new DataTable();
            Mainfrm.m.dtbeskifatura = new DataTable();

            adap.Fill(dt);
            // The same query fills two tables. The local one feeds faturagecici_ekle, and
            // dtbeskifatura is kept on Mainfrm.m as its own copy of the stored lines.
            adap.Fill(Mainfrm.m.dtbeskifatura);
            for (int t = 0;t<dt.Rows.Count;t++)
            {
                stokisim = CYREVAN.lib.LTMFieldA(dt.Rows[t], "STOKISIM");
                // A negative quantity marks the name with an "(İ) " prefix.
                if (CYREVAN.lib.LTMFieldF(dt.Rows[t], "MIKTAR") < 0)
                    stokisim = "(İ) " + stokisim;
                // Line numbers are given as t + 1, so they run from 1 in query result order.
                faturagecici_ekle(t + 1, Convert.ToInt32(dt.Rows[t]["STOKID"]), stokisim,
                    Convert.ToDouble(dt.Rows[t]["MIKTAR"]), Convert.ToDouble(dt.Rows[t]["FIYAT"]), Convert.ToDouble(dt.Rows[t]["TUTAR"]),
                    dt.Rows[t]["BIRIM"].ToString(), Convert.ToInt32(dt.Rows[t]["KDVYUZDE"]),
                    Convert.ToDouble(dt.Rows[t]["ISKONTO1"]), Convert.ToDouble(dt.Rows[t]["ISKONTO2"]), Convert.ToDouble(dt.Rows[t]["ISKONTO3"]),
                    Convert.ToDouble(dt.Rows[t]["KOLIKASA"]), dt.Rows[t]["AMBALAJBIRIM"].ToString(), dt.Rows[t]["BIRIM2"].ToString(), Convert.ToDouble(dt.Rows[t]["MIKTAR2"]), Convert.ToDouble(dt.Rows[t]["FIYAT2"]), CYREVAN.lib.LTMFieldN(dt.Rows[t], "KAMPANYAID"));
            }
        }

        /// <summary>
        /// Opens the stored document faturaid for editing and returns ModalSonuc in the same way as
        /// yenifatura.
        /// </summary>
        public string eskifatura(int faturaid)
        {
            Mainfrm.m.faturanintahsilati = 0;
            ekranmodayarla();
            bottomtextyaz();

            Mainfrm.m.barkoddetayalanolustur();
            Mainfrm.m.faturagecici_alanolustur();

            kaydedilenid = 0;
            ModalSonuc = "";
            eskifaturaid = faturaid;
            faturayeni = false;
            chunvanlabel.Text = Mainfrm.m.chunvan;
            // Lines are loaded before the header, and the header loader changes evraktipi from the
            // stored ISLEMTIPI. So the stock list and baslikduzenle below follow the stored type.
            eskifaturakalemyukle(eskifaturaid);
			eskifaturadantutarcariiskontoyukle(eskifaturaid);
            if (Mainfrm.BARKODONYUKLEMEMOD == 0)
            {
                stoksecdatasetdoldur();
            }
			Gridi_Ac();
            miktartoplamhesaplayaz();
            silbuton.Visible = true;
            baslikduzenle();
            // The wait indicator is closed just before the blocking dialog opens.
            FENLATIA.lib.LTM_bekleme_kapat();
            ShowDialog();
            return ModalSonuc;
        }
        /// <summary>
        /// Returns one more than the largest ID in the form's dt table, or 1 when it is empty.
        /// Example: IDs 3, 7, 5 give 8. Because maxid starts at 0, a table holding only
        /// non-positive IDs also gives 1.
        /// </summary>
        private int sonfaturageciciidgetir()
        {
            int maxid,t;

            if(dt.Rows.Count == 0)
            {
                return 1;
            }
            maxid = 0;
            for (t = 0; t < dt.Rows.Count; t++)
            {
                if (Convert.ToInt32(dt.Rows[t]["ID"]) > maxid)
                {
                    maxid = Convert.ToInt32(dt.Rows[t]["ID"]);
                }
            }
            return maxid + 1;
            
        }
        /// <summary>
        /// Reports whether the input contains an asterisk anywhere. Example: "3*ABC" gives true and
        /// "ABC" gives false. The scan stops at the first match.
        /// </summary>
        private bool barkodcarpim(string b)
        {
            bool sonuc;
            int t;

            sonuc = false;
            for (t = 0; t < b.Length; t++)
            {
                if (b.Substring(t, 1) == "*")
                {
                    sonuc = true;
                    break;
                }
            }
            return sonuc;
        }
    }
}
