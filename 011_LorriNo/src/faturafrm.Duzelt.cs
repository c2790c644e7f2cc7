/*
 * Handles clicks on dataGrid1, whose rows come from the DataTable dt, and lets the user change one
 * field of the clicked line through a miktarsecfrm dialog chosen by column: KOLIKASA (1), quantity
 * (2), FIYAT (3), ISKONTO1 to ISKONTO3 (5, 6, 7) and KDVYUZDE (12). Each branch first passes its
 * gates: Mainfrm switches, yetkikontrol permissions, a lock on campaign lines,
 * dmf_oncekikapmanyalarisil and, for price and discounts, the two limit checks on Mainfrm.m. Unit
 * data for the line's stock is read from stoktanim into shared fields on Mainfrm.m before a dialog
 * opens. The result is written through miktarambalajduzelt, miktarfiyatduzelt, iskontoduzelt or
 * kdvduzelt. Price and discount edits can also split the line, moving part of its quantity to a
 * new line saved by kalemikaydet. A dialog result of -1 leaves the line unchanged.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing.Printing;
using System.Windows.Forms;
using CYREVAN;
using SelroTia;

namespace LorriNo
{
    public partial class faturafrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs on every click in the grid. dataGrid1.CurrentCell.ColumnNumber picks the branch,
        /// and each column has its own independent if. The row is read through
        /// dataGrid1.CurrentRowIndex at every use rather than being stored once, so each read
        /// follows whichever row is current at that moment. Columns with no branch, such as 4, 8 to
        /// 11 and anything above 12, only reach the btext reset at the end.
        /// </summary>
        private void dataGrid1_Click(object sender, System.EventArgs e)
        {
            // With an empty table nothing runs, not even the btext reset at the end, so
            // CurrentRowIndex is never used to index an empty dt.Rows.
            if (dt.Rows.Count > 0)
            {
                // Column 0 works like a row header: clicking it selects the whole row. No later
                // branch matches 0, so no dialog opens.
                if (dataGrid1.CurrentCell.ColumnNumber == 0)
                {
                    dataGrid1.Select(dataGrid1.CurrentRowIndex);
                }

                // Read once, before any branch. Columns 2, 3, 5, 6 and 7 use it for the campaign
                // lock, while columns 1 and 12 don't look at it.
                int kampanyaid = 0;
                try
                {
                    // If KAMPANYAID is missing or can't be converted, kampanyaid stays 0. The line is
                    // then treated as a non-campaign line, so the campaign lock below does not
                    // block it.
                    kampanyaid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["KAMPANYAID"]);
                }
                catch { }

                // Column 1 edits the line's KOLIKASA value in the unit stored in its KOLIKASABIRIM
                // column. Unlike the quantity column, it has no campaign lock and no
                // dmf_oncekikapmanyalarisil call.
                if (dataGrid1.CurrentCell.ColumnNumber == 1)
                {
                    // Document types 5 and 6 skip the quantity restriction entirely. For every
                    // other type, a positive MIKTARDEGISTIRMEKISITLAMASI makes permission 31 from
                    // yetkikontrol mandatory. A refusal returns with no message from this code and
                    // also skips the btext reset.
                    if (evraktipi != 5 && evraktipi != 6)
                    {
                        if (Mainfrm.MIKTARDEGISTIRMEKISITLAMASI > 0)
                        {
                            bool yetkili = Mainfrm.m.yetkikontrol(31);
                            if (yetkili == false)
                            {
                                return;
                            }
                        }
                    }

                    // The write at the end targets this captured ID, not whatever row is current
                    // after the dialog closes.
                    int secilisatirid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["ID"]);
                    // Runs for the line's STOKID before the dialog is built. bulunanmiktarambalaj,
                    // the dialog's last argument, is read only after this call has finished.
                    stokunbakiyesinigetir(System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["STOKID"]));

                    miktarsecfrm mf = new miktarsecfrm();

                    // Loads the stock definition for the line's STOKID. Rows[0] expects the query
                    // to return a row; with no matching stoktanim record it throws and the handler
                    // ends.
                    System.Data.DataTable dtstok = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID").ToString());
                    System.Data.DataRow drstok = dtstok.Rows[0];

                    // Both package unit names are put on the shared Mainfrm.m object before the
                    // dialog opens, together with bramb_secili set below.
                    Mainfrm.m.bramb_1 = CYREVAN.lib.LTMFieldA(drstok, "AMBALAJBIRIM1");
                    Mainfrm.m.bramb_2 = CYREVAN.lib.LTMFieldA(drstok, "AMBALAJBIRIM2");
                    // bramb_secili records which package unit the line uses. It is 0 when the
                    // stock's AMBALAJ flag is off. Otherwise it is 1 by default, and 2 only when
                    // the line's KOLIKASABIRIM equals AMBALAJBIRIM2. Example: AMBALAJ on,
                    // AMBALAJBIRIM2 equal to the line's KOLIKASABIRIM, gives 2.
                    if (CYREVAN.lib.LTMFieldB(drstok, "AMBALAJ") == true)
                    {
                        Mainfrm.m.bramb_secili = 1;
                        if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "KOLIKASABIRIM") == Mainfrm.m.bramb_2)
                            Mainfrm.m.bramb_secili = 2;
                    }
                    else
                    {
                        Mainfrm.m.bramb_secili = 0;
                    }

                    double yenikolikasa = mf.sec("KoliKasa", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), dt.Rows[dataGrid1.CurrentRowIndex]["KOLIKASABIRIM"].ToString(), System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["KOLIKASA"]), 0, bulunanmiktarambalaj);
                    // Only -1 is treated as no input; 0 and any larger value are written.
                    // bramb_secili is read after the dialog returns and picks the unit name sent
                    // to miktarambalajduzelt: empty for 0, AMBALAJBIRIM1 for 1, AMBALAJBIRIM2 for
                    // 2.
                    if (yenikolikasa >= 0)
                    {
                        if (Mainfrm.m.bramb_secili == 0)
                            miktarambalajduzelt(secilisatirid, yenikolikasa, "");
                        if (Mainfrm.m.bramb_secili == 1)
                            miktarambalajduzelt(secilisatirid, yenikolikasa, Mainfrm.m.bramb_1);
                        if (Mainfrm.m.bramb_secili == 2)
                            miktarambalajduzelt(secilisatirid, yenikolikasa, Mainfrm.m.bramb_2);
                    }
                    mf.Dispose();




                }
                // Column 12 edits the KDV rate. It is gated only by the KDVDEGISTIREBILIR switch:
                // no campaign lock, no dmf_oncekikapmanyalarisil, no yetkikontrol call.
                if (dataGrid1.CurrentCell.ColumnNumber == 12)
                {
                    if (Mainfrm.KDVDEGISTIREBILIR == false)
                    {
                        FENLATIA.lib.LTM_mesaj("KDV Oranı Değiştirme Yetkiniz Yok");
                        return;
                    }

                    int secilisatirid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["ID"]);
                    // A missing or non-numeric KDVYUZDE falls back to 0, so the dialog still opens
                    // with a starting value instead of throwing.
                    double eskikdvyuzde = 0;
                    try
                    {
                        eskikdvyuzde = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["KDVYUZDE"]);
                    }
                    catch { }
                    miktarsecfrm mf = new miktarsecfrm();
                    // The dialog gets the unit label "%" and -1 and 0 as its last two arguments,
                    // the same pattern the price and discount dialogs use.
                    double yenikdvyuzde = mf.sec("KdvYuzde", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), "%", eskikdvyuzde, -1, 0);
                    // A result of 0 is accepted and written; only negative results are dropped.
                    if (yenikdvyuzde >= 0)
                    {
                        kdvduzelt(secilisatirid, yenikdvyuzde);
                    }
                    mf.Dispose();
                }
                // Column 2 changes the line's quantity. The price is read from FIYAT before the
                // dialog opens and passed back unchanged, so only the quantity side of
                // miktarfiyatduzelt changes.
                if (dataGrid1.CurrentCell.ColumnNumber == 2)
                {
                    // A line with KAMPANYAID above 0 can't be edited here. The message tells the
                    // user to cancel the line instead, and nothing else in the branch runs.
                    if (kampanyaid > 0)
                    {
                        FENLATIA.lib.LTM_mesaj("Kampanya Satırında Değişiklik Yapamazsınız.Satırı İptal Etmeyi Deneyin");
                        return;
                    }

                    // dmf_oncekikapmanyalarisil must return true or the edit stops. It runs before
                    // the permission-31 check below, so it has already run even when that
                    // permission is then refused.
                    if (dmf_oncekikapmanyalarisil() == false) return;
                    if (evraktipi != 5 && evraktipi != 6)
                    {
                        if (Mainfrm.MIKTARDEGISTIRMEKISITLAMASI > 0)
                        {
                            bool yetkili = Mainfrm.m.yetkikontrol(31);
                            if (yetkili == false)
                            {
                                return;
                            }
                        }
                    }

                    int secilisatirid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["ID"]);

                    Double satirfiyat = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);

                    stokunbakiyesinigetir(System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["STOKID"]));

                    // These are the display unit and multiplier later handed to miktarfiyatduzelt.
                    // If nothing changes these shared fields while the dialog is open, the write
                    // gets an empty unit and a multiplier of 1.
                    Mainfrm.m.br_gorunenbirim = "";
                    Mainfrm.m.br_gorunenbirimcarpan = 1;
                    // When extra stock attributes are in use, the base unit and units 2 to 4 of
                    // the line's stock are copied from stoktanim into Mainfrm.m before the dialog
                    // opens. Each unit brings its name, in-use flag, multiplier and divisor.
                    if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR == true)
                    {
                        System.Data.DataTable dtstok = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID").ToString());
                        System.Data.DataRow drstok = dtstok.Rows[0];

                        Mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(drstok, "BIRIM");
                        Mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM2KULLANILIYOR");
                        Mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM2");
                        Mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2CARPAN");
                        Mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2BOLEN");
                        Mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM3KULLANILIYOR");
                        Mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM3");
                        Mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3CARPAN");
                        Mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3BOLEN");
                        Mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM4KULLANILIYOR");
                        Mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM4");
                        Mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4CARPAN");
                        Mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4BOLEN");

                        // The selected unit, multiplier and divisor are reset to 0, so values left
                        // by an earlier line don't carry over.
                        Mainfrm.m.br_secilibirim = 0;
                        Mainfrm.m.br_carpan = 0;
                        Mainfrm.m.br_bolen = 0;

                        // br_secilibirim is set by matching the line's BIRIM2 against the stock's
                        // unit 2, 3 and 4 names, in that order. A later match overwrites an
                        // earlier one, so if two names are equal the higher unit wins. Unlike the
                        // price branch, the in-use flags are not checked here.
                        if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim2)
                            Mainfrm.m.br_secilibirim = 1;
                        if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim3)
                            Mainfrm.m.br_secilibirim = 2;
                        if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim4)
                            Mainfrm.m.br_secilibirim = 3;

                    }

                    miktarsecfrm mf = new miktarsecfrm();
                    Double yenimiktar = mf.sec("Miktar", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), dt.Rows[dataGrid1.CurrentRowIndex]["BIRIM"].ToString(), System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR2"]), 0, bulunanmiktar);

                    // Any result above -1 is written, including 0. The price stays the one read
                    // before the dialog.
                    if (yenimiktar > -1)
                        miktarfiyatduzelt(secilisatirid, yenimiktar, satirfiyat, Mainfrm.m.br_gorunenbirim, Mainfrm.m.br_gorunenbirimcarpan);

                    mf.Dispose();


                }
                // Column 3 edits the unit price FIYAT. It can either rewrite the price for the
                // whole line or, when the dialog asks for it, move part of the quantity to a new
                // line at the new price.
                if (dataGrid1.CurrentCell.ColumnNumber == 3)
                {
                    // yetkbool starts true and is only set false just before a return. So once the
                    // permission block is passed, the edit always goes ahead.
                    bool yetkbool = true;


                    if (kampanyaid > 0)
                    {
                        FENLATIA.lib.LTM_mesaj("Kampanya Satırında Değişiklik Yapamazsınız.Satırı İptal Etmeyi Deneyin");
                        return;
                    }

                    // As in the quantity column, this runs after the campaign lock and before any
                    // permission check.
                    if (dmf_oncekikapmanyalarisil() == false) return;


                    // FIYATDEGISTIR allows the edit outright. Otherwise, only when YETKIOPSIYON1
                    // is 1 is yetkikontrol(1) required, and a refusal returns at once. In every
                    // other case the edit is allowed.
                    if (Mainfrm.FIYATDEGISTIR == true)
                        yetkbool = true;
                    else
                    {
                        if (Mainfrm.YETKIOPSIYON1 == 1)
                        {
                            bool yetkili = Mainfrm.m.yetkikontrol(1);
                            if (yetkili == false)
                            {
                                yetkbool = false;
                                return;
                            }
                        }
                    }

                    if (yetkbool == true)
                    {
                        // This multiplier is passed to miktarfiyatduzelt for the original line. It
                        // stays 1 unless the line's BIRIM2 matches an in-use alternative unit
                        // below.
                        Double birimcarpan01 = 1;
                        // The line's values are captured in locals before anything is written. In
                        // a split, the new line is built from these locals, not from the row after
                        // the original line has been rewritten.
                        int secilisatirid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["ID"]);
                        Double satirmiktar = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]);
                        Double satirfiyat = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);
                        int stokid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["STOKID"]);
                        string stokisim = dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString();
                        string stokbirim = dt.Rows[dataGrid1.CurrentRowIndex]["BIRIM"].ToString();
                        // This read has no try block, unlike the KDV column, so a value that can't
                        // be converted throws out of the handler. Convert.ToInt32 rounds a
                        // fractional value to the nearest whole number, with halves going to even.
                        int stokkdv = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["KDVYUZDE"]);
                        Double stokfiyat = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);

                        Double stokiskonto1 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO1"]);
                        Double stokiskonto2 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO2"]);
                        Double stokiskonto3 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO3"]);
                        Double stokkolikasa = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["KOLIKASA"]);
                        Double ayrilanmiktar = 0;

                        if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR == true)
                        {
                            System.Data.DataTable dtstok = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID").ToString());
                            System.Data.DataRow drstok = dtstok.Rows[0];

                            Mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(drstok, "BIRIM");
                            Mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM2KULLANILIYOR");
                            Mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM2");
                            Mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2CARPAN");
                            Mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2BOLEN");
                            Mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM3KULLANILIYOR");
                            Mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM3");
                            Mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3CARPAN");
                            Mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3BOLEN");
                            Mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM4KULLANILIYOR");
                            Mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM4");
                            Mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4CARPAN");
                            Mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4BOLEN");

                            Mainfrm.m.br_secilibirim = 0;
                            Mainfrm.m.br_carpan = 0;
                            Mainfrm.m.br_bolen = 0;
                            // Each alternative unit is considered only when its in-use flag is
                            // set. A unit's multiplier is used when positive; otherwise its
                            // divisor is negated, so a negative birimcarpan01 stands for a
                            // divisor. Example: BIRIM2CARPAN 12 gives 12, while BIRIM2CARPAN 0
                            // with BIRIM2BOLEN 4 gives -4.
                            if (Mainfrm.m.br_birim2var == true)
                            {
                                if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim2)
                                {
                                    Mainfrm.m.br_secilibirim = 1;
                                    if (Mainfrm.m.br_birim2carpan > 0) birimcarpan01 = Mainfrm.m.br_birim2carpan;
                                    else birimcarpan01 = Mainfrm.m.br_birim2bolen * -1;
                                }
                            }
                            // Checked after unit 2, so a match here overwrites a unit 2 match. The
                            // same holds for unit 4 over unit 3.
                            if (Mainfrm.m.br_birim3var == true)
                            {
                                if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim3)
                                {
                                    Mainfrm.m.br_secilibirim = 2;
                                    if (Mainfrm.m.br_birim3carpan > 0) birimcarpan01 = Mainfrm.m.br_birim3carpan;
                                    else birimcarpan01 = Mainfrm.m.br_birim3bolen * -1;
                                }
                            }
                            if (Mainfrm.m.br_birim4var == true)
                            {
                                if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim4)
                                {
                                    Mainfrm.m.br_secilibirim = 3;
                                    if (Mainfrm.m.br_birim4carpan > 0) birimcarpan01 = Mainfrm.m.br_birim4carpan;
                                    else birimcarpan01 = Mainfrm.m.br_birim4bolen * -1;
                                }
                            }
                        }

                        miktarsecfrm mf = new miktarsecfrm();
                        // The dialog starts from the current FIYAT with the unit label "TL". A
                        // result of -1 disposes the dialog and cancels the whole edit before any
                        // check runs.
                        Double yenifiyat = mf.sec("Fiyat", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), "TL", System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]), -1, 0);
                        if (yenifiyat == -1)
                        {
                            mf.Dispose();
                            return;
                        }

                        // First limit check. The second argument 0 marks the price as the changed
                        // field, and the new price goes into the price slot. The line's three
                        // current discounts and the two shared faturacariiskonto values fill the
                        // rest. False returns without writing anything.
                        bool boolsonuc = Mainfrm.m.stokmaxminfiyatiskontokontrol(CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID")
                                                           , 0, yenifiyat
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO1")
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO2")
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO3")
                                                           , Mainfrm.m.faturacariiskonto1
                                                           , Mainfrm.m.faturacariiskonto2);
                        if (boolsonuc == false) return;

                        // Document types 3, 4, 9 and 10 skip the percentage minimum-price check.
                        // For every other type it runs only when FIYATLIMITYUZDEKONTROL is
                        // positive.
                        if (evraktipi != 3 && evraktipi != 4 && evraktipi != 9 && evraktipi != 10)
                        {
                            if (Mainfrm.FIYATLIMITYUZDEKONTROL > 0)
                            {

                                // This call takes no slot number, unlike the check above. It gets
                                // the new price together with the row's current discounts and the
                                // shared faturacariiskonto values. False returns without writing.
                                boolsonuc = Mainfrm.m.stokminfiyatyuzdekontrol(CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID")
                                                                   , yenifiyat
                                                                   , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO1")
                                                                   , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO2")
                                                                   , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO3")
                                                                   , Mainfrm.m.faturacariiskonto1
                                                                   , Mainfrm.m.faturacariiskonto2);
                                if (boolsonuc == false) return;
                            }
                        }

                        // sonramiktarsec is read from the price dialog after it returns and
                        // decides whether the line is split. The first dialog is disposed and a
                        // fresh one asks for the quantity to move. That dialog uses BIRIM2 as its
                        // label, starts from 0, and gets the current MIKTAR as both its fifth and
                        // sixth arguments. A result of -1 cancels.
                        if (mf.sonramiktarsec == true)
                        {
                            mf.Dispose();
                            mf = new miktarsecfrm();
                            ayrilanmiktar = mf.sec("Miktar", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), dt.Rows[dataGrid1.CurrentRowIndex]["BIRIM2"].ToString(), 0, System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]), System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]));
                            if (ayrilanmiktar == -1) return;

                            if (yenifiyat == -1) return;

                            // If some quantity remains, the original line keeps it at its old
                            // price and a new line gets the moved part at the new price. Example:
                            // MIKTAR 10, FIYAT 5, new price 4.5, moved 3. The line becomes 7 at 5,
                            // and the new line is 3 at 4.5 with amount bizimround(3 * 4.5, 2) =
                            // 13.5.
                            if (satirmiktar - ayrilanmiktar > 0)
                            {
                                miktarfiyatduzelt(secilisatirid, satirmiktar - ayrilanmiktar, satirfiyat, "", birimcarpan01);
                                // The new line copies the stock, name, BIRIM, KDV and all three
                                // discounts from the captured locals. Its amount is ayrilanmiktar
                                // times the new price, rounded to 2 places. Its unit fields come
                                // from the shared br_gorunenbirim values as they stand at this
                                // point.
                                kalemikaydet(stokid, stokisim, stokbirim, ayrilanmiktar, yenifiyat, Mainfrm.bizimround(ayrilanmiktar * yenifiyat,2), stokkdv
                                             , stokiskonto1, stokiskonto2, stokiskonto3, 0, "", -1, -1, true
                                             , Mainfrm.m.br_gorunenbirimcarpan, Mainfrm.m.br_gorunenbirim
                                    , 0, "", "", "","");
                            }
                            else
                            {
                                // Moving the whole quantity or more, such as 10 of 10 or 12 of 10,
                                // doesn't split. The line keeps its full satirmiktar and simply
                                // takes the new price.
                                miktarfiyatduzelt(secilisatirid
                                                   , satirmiktar
                                                   , yenifiyat
                                                   , ""
                                                     , birimcarpan01);

                            }
                        }
                        else
                        {
                            // Without a split request, the new price is written for the line's
                            // full current quantity, using the unit multiplier found above.
                            if (yenifiyat > -1)
                            {
                                miktarfiyatduzelt(secilisatirid
                                                  , satirmiktar
                                                  , yenifiyat
                                                  , ""
                                                  , birimcarpan01);
                            }
                        }


                        // In a split, mf by now refers to the second dialog, the first one having
                        // been disposed before it was created.
                        mf.Dispose();
                    }
                    else
                    {
                        FENLATIA.lib.LTM_mesaj(lang.LANG("Fiyat Değiştirme Yetkiniz Yok"));
                    }

                }
                // Column 5 edits ISKONTO1. The KALEMISKONTO1DEGISTIR switch is checked before the
                // campaign lock, so a disabled switch is what gets reported on a campaign line.
                if (dataGrid1.CurrentCell.ColumnNumber == 5)
                {
                    if (Mainfrm.KALEMISKONTO1DEGISTIR == false)
                    {
                        FENLATIA.lib.LTM_mesaj("Kalem İskonto 1 Değişikliğine İzin Verilmiyor");
                        return;
                    }

                    if (kampanyaid > 0)
                    {
                        FENLATIA.lib.LTM_mesaj("Kampanya Satırında Değişiklik Yapamazsınız.Satırı İptal Etmeyi Deneyin");
                        return;
                    }

                    if (dmf_oncekikapmanyalarisil() == false) return;

                    bool yetkbool = true;
                    // KALEMISKONTODEGISTIR allows all three discount columns outright. Otherwise,
                    // only when YETKIOPSIYON3 is 1 is yetkikontrol(3) required; the same rule
                    // repeats for columns 6 and 7.
                    if (Mainfrm.KALEMISKONTODEGISTIR == true)
                        yetkbool = true;
                    else
                    {
                        if (Mainfrm.YETKIOPSIYON3 == 1)
                        {
                            bool yetkili = Mainfrm.m.yetkikontrol(3);
                            if (yetkili == false)
                            {
                                yetkbool = false;
                                return;
                            }
                        }
                    }

                    if (yetkbool == true)
                    {
                        // As in the price column, the line's values are captured before any write
                        // so that a split builds its new line from the original row.
                        Double ayrilanmiktar = 0;
                        Double birimcarpan01 = 1;
                        int secilisatirid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["ID"]);
                        Double satirmiktar = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]);
                        Double satirfiyat = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);
                        int stokid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["STOKID"]);
                        string stokisim = dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString();
                        string stokbirim = dt.Rows[dataGrid1.CurrentRowIndex]["BIRIM"].ToString();
                        int stokkdv = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["KDVYUZDE"]);
                        Double stokfiyat = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);
                        Double stokiskonto1 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO1"]);
                        Double stokiskonto2 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO2"]);
                        Double stokiskonto3 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO3"]);
                        Double stokkolikasa = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["KOLIKASA"]);

                        if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR == true)
                        {
                            System.Data.DataTable dtstok = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID").ToString());
                            System.Data.DataRow drstok = dtstok.Rows[0];

                            Mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(drstok, "BIRIM");
                            Mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM2KULLANILIYOR");
                            Mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM2");
                            Mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2CARPAN");
                            Mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2BOLEN");
                            Mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM3KULLANILIYOR");
                            Mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM3");
                            Mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3CARPAN");
                            Mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3BOLEN");
                            Mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM4KULLANILIYOR");
                            Mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM4");
                            Mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4CARPAN");
                            Mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4BOLEN");

                            Mainfrm.m.br_secilibirim = 0;
                            Mainfrm.m.br_carpan = 0;
                            Mainfrm.m.br_bolen = 0;

                            // This uses the same unit matching as the price column but without the
                            // in-use flags. A line's BIRIM2 that matches the name of an unused
                            // unit still sets that unit's multiplier.
                            if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim2)
                            {
                                Mainfrm.m.br_secilibirim = 1;
                                if (Mainfrm.m.br_birim2carpan > 0) birimcarpan01 = Mainfrm.m.br_birim2carpan;
                                else birimcarpan01 = Mainfrm.m.br_birim2bolen * -1;
                            }
                            if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim3)
                            {
                                Mainfrm.m.br_secilibirim = 2;
                                if (Mainfrm.m.br_birim3carpan > 0) birimcarpan01 = Mainfrm.m.br_birim3carpan;
                                else birimcarpan01 = Mainfrm.m.br_birim3bolen * -1;
                            }
                            if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim4)
                            {
                                Mainfrm.m.br_secilibirim = 3;
                                if (Mainfrm.m.br_birim4carpan > 0) birimcarpan01 = Mainfrm.m.br_birim4carpan;
                                else birimcarpan01 = Mainfrm.m.br_birim4bolen * -1;
                            }
                        }

                        miktarsecfrm mf = new miktarsecfrm();
                        // The dialog starts from the current ISKONTO1 with the label "%". A result
                        // of -1 disposes it and ends the edit.
                        Double yeniiskonto = mf.sec("İskonto 1", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), "%", System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO1"]), -1, 0);
                        if (yeniiskonto == -1)
                        {
                            mf.Dispose();
                            return;
                        }

                        // The second argument 1 marks ISKONTO1 as the changed field. The new value
                        // takes its slot, while price, ISKONTO2 and ISKONTO3 come from the row as
                        // it is.
                        bool boolsonuc = Mainfrm.m.stokmaxminfiyatiskontokontrol(CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID")
                                                           , 1
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "FIYAT")
                                                           , yeniiskonto
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO2")
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO3")
                                                           , Mainfrm.m.faturacariiskonto1
                                                           , Mainfrm.m.faturacariiskonto2);
                        if (boolsonuc == false) return;

                        // This is the same document-type and FIYATLIMITYUZDEKONTROL gate as for
                        // the price. Here the percentage check gets the row's price with the new
                        // ISKONTO1.
                        if (evraktipi != 3 && evraktipi != 4 && evraktipi != 9 && evraktipi != 10)
                        {
                            if (Mainfrm.FIYATLIMITYUZDEKONTROL > 0)
                            {

                                boolsonuc = Mainfrm.m.stokminfiyatyuzdekontrol(CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID")
                                                                 , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "FIYAT")
                                                                 , yeniiskonto
                                                                 , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO2")
                                                                 , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO3")
                                                                 , Mainfrm.m.faturacariiskonto1
                                                                 , Mainfrm.m.faturacariiskonto2);
                                if (boolsonuc == false) return;
                            }
                        }

                        // In a split, the second dialog asks for the quantity to move in the
                        // line's BIRIM, starting from 0. A result of -1 cancels without writing.
                        if (mf.sonramiktarsec == true)
                        {
                            mf.Dispose();
                            mf = new miktarsecfrm();
                            ayrilanmiktar = mf.sec("Miktar", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), dt.Rows[dataGrid1.CurrentRowIndex]["BIRIM"].ToString(), 0, System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]), System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]));
                            if (ayrilanmiktar == -1) return;

                            if (yeniiskonto == -1) return;

                            // The original line keeps the rest at its old price and old discounts.
                            // A new line gets the moved quantity at the same price with ISKONTO1
                            // replaced. Example: MIKTAR 10, moving 4 leaves 6 on the old line, and
                            // a new line of 4 at stokfiyat carries the new ISKONTO1 with amount
                            // bizimround(4 * stokfiyat, 2).
                            if (satirmiktar - ayrilanmiktar > 0)
                            {

                                miktarfiyatduzelt(secilisatirid, satirmiktar - ayrilanmiktar, satirfiyat, "", birimcarpan01);

                                kalemikaydet(stokid, stokisim, stokbirim, ayrilanmiktar, stokfiyat, Mainfrm.bizimround(ayrilanmiktar * stokfiyat, 2), stokkdv
                                             , yeniiskonto, stokiskonto2, stokiskonto3, 0, "", -1, -1, true
                                             , Mainfrm.m.br_gorunenbirimcarpan, Mainfrm.m.br_gorunenbirim
                                    , 0, "", "", "", "");
                            }
                            else
                            {
                                // Moving all or more of the quantity updates ISKONTO1 on the
                                // existing line instead. iskontoduzelt's second argument names the
                                // discount slot, 1 here.
                                iskontoduzelt(secilisatirid, 1, yeniiskonto);
                            }
                        }
                        else
                        {
                            // Without a split, ISKONTO1 is rewritten on the whole line; a result
                            // of 0 is accepted.
                            if (yeniiskonto > -1)
                                iskontoduzelt(secilisatirid, 1, yeniiskonto);
                        }
                        mf.Dispose();
                    }
                    else
                    {
                        FENLATIA.lib.LTM_mesaj(lang.LANG("Kalem İskontoları Değiştirme Yetkiniz Yok"));
                    }

                }
                // Column 6 follows the same flow as column 5, but for ISKONTO2, with its own
                // KALEMISKONTO2DEGISTIR switch and slot number 2.
                if (dataGrid1.CurrentCell.ColumnNumber == 6)
                {
                    if (Mainfrm.KALEMISKONTO2DEGISTIR == false)
                    {
                        FENLATIA.lib.LTM_mesaj("Kalem İskonto 2 Değişikliğine İzin Verilmiyor");
                        return;
                    }

                    if (kampanyaid > 0)
                    {
                        FENLATIA.lib.LTM_mesaj("Kampanya Satırında Değişiklik Yapamazsınız.Satırı İptal Etmeyi Deneyin");
                        return;
                    }
                    if (dmf_oncekikapmanyalarisil() == false) return;

                    bool yetkbool = true;
                    if (Mainfrm.KALEMISKONTODEGISTIR == true)
                        yetkbool = true;
                    else
                    {
                        if (Mainfrm.YETKIOPSIYON3 == 1)
                        {
                            bool yetkili = Mainfrm.m.yetkikontrol(3);
                            if (yetkili == false)
                            {
                                yetkbool = false;
                                return;
                            }
                        }
                    }

                    if (yetkbool == true)
                    {
                        Double ayrilanmiktar = 0;
                        Double birimcarpan01 = 1;
                        int secilisatirid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["ID"]);
                        Double satirmiktar = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]);
                        Double satirfiyat = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);
                        int stokid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["STOKID"]);
                        string stokisim = dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString();
                        string stokbirim = dt.Rows[dataGrid1.CurrentRowIndex]["BIRIM"].ToString();
                        int stokkdv = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["KDVYUZDE"]);
                        Double stokfiyat = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);
                        Double stokiskonto1 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO1"]);
                        Double stokiskonto2 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO2"]);
                        Double stokiskonto3 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO3"]);
                        Double stokkolikasa = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["KOLIKASA"]);

                        if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR == true)
                        {
                            System.Data.DataTable dtstok = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID").ToString());
                            System.Data.DataRow drstok = dtstok.Rows[0];

                            Mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(drstok, "BIRIM");
                            Mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM2KULLANILIYOR");
                            Mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM2");
                            Mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2CARPAN");
                            Mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2BOLEN");
                            Mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM3KULLANILIYOR");
                            Mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM3");
                            Mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3CARPAN");
                            Mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3BOLEN");
                            Mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM4KULLANILIYOR");
                            Mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM4");
                            Mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4CARPAN");
                            Mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4BOLEN");

                            Mainfrm.m.br_secilibirim = 0;
                            Mainfrm.m.br_carpan = 0;
                            Mainfrm.m.br_bolen = 0;

                            // The line's BIRIM2 is matched against units 2, 3 and 4 with no in-use
                            // check. The last match sets birimcarpan01, a positive multiplier or a
                            // negated divisor.
                            if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim2)
                            {
                                Mainfrm.m.br_secilibirim = 1;
                                if (Mainfrm.m.br_birim2carpan > 0) birimcarpan01 = Mainfrm.m.br_birim2carpan;
                                else birimcarpan01 = Mainfrm.m.br_birim2bolen * -1;
                            }
                            if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim3)
                            {
                                Mainfrm.m.br_secilibirim = 2;
                                if (Mainfrm.m.br_birim3carpan > 0) birimcarpan01 = Mainfrm.m.br_birim3carpan;
                                else birimcarpan01 = Mainfrm.m.br_birim3bolen * -1;
                            }
                            if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim4)
                            {
                                Mainfrm.m.br_secilibirim = 3;
                                if (Mainfrm.m.br_birim4carpan > 0) birimcarpan01 = Mainfrm.m.br_birim4carpan;
                                else birimcarpan01 = Mainfrm.m.br_birim4bolen * -1;
                            }
                        }

                        miktarsecfrm mf = new miktarsecfrm();
                        // The dialog starts from the current ISKONTO2. A result of -1 disposes it
                        // and ends the edit before the checks.
                        Double yeniiskonto = mf.sec("İskonto 2", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), "%", System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO2"]), -1, 0);
                        if (yeniiskonto == -1)
                        {
                            mf.Dispose();
                            return;
                        }

                        // Slot 2: the new value replaces ISKONTO2 in the argument list, and price,
                        // ISKONTO1 and ISKONTO3 are taken from the row.
                        bool boolsonuc = Mainfrm.m.stokmaxminfiyatiskontokontrol(CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID")
                                                           , 2, CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "FIYAT")
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO1")
                                                           , yeniiskonto
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO3")
                                                           , Mainfrm.m.faturacariiskonto1
                                                           , Mainfrm.m.faturacariiskonto2);
                        if (boolsonuc == false) return;

                        if (evraktipi != 3 && evraktipi != 4 && evraktipi != 9 && evraktipi != 10)
                        {
                            if (Mainfrm.FIYATLIMITYUZDEKONTROL > 0)
                            {

                                // The percentage check gets the row's price and ISKONTO1, the new
                                // ISKONTO2 and the row's ISKONTO3.
                                boolsonuc = Mainfrm.m.stokminfiyatyuzdekontrol(CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID")
                                                                 , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "FIYAT")
                                                                 , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO1")
                                                                 , yeniiskonto
                                                                 , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO3")
                                                                 , Mainfrm.m.faturacariiskonto1
                                                                 , Mainfrm.m.faturacariiskonto2);
                                if (boolsonuc == false) return;
                            }
                        }

                        if (mf.sonramiktarsec == true)
                        {
                            mf.Dispose();
                            mf = new miktarsecfrm();
                            ayrilanmiktar = mf.sec("Miktar", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), dt.Rows[dataGrid1.CurrentRowIndex]["BIRIM"].ToString(), 0, System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]), System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]));
                            if (ayrilanmiktar == -1) return;

                            if (yeniiskonto == -1) return;

                            // With quantity left over, the old line keeps it unchanged and a new
                            // line gets the moved part with the new ISKONTO2. The other discounts
                            // and the price come from the captured locals.
                            if (satirmiktar - ayrilanmiktar > 0)
                            {

                                miktarfiyatduzelt(secilisatirid, satirmiktar - ayrilanmiktar, satirfiyat, "", birimcarpan01);

                                kalemikaydet(stokid, stokisim, stokbirim, ayrilanmiktar, stokfiyat, Mainfrm.bizimround(ayrilanmiktar * stokfiyat, 2), stokkdv
                                             , stokiskonto1, yeniiskonto, stokiskonto3, 0, "", -1, -1, true
                                             , Mainfrm.m.br_gorunenbirimcarpan, Mainfrm.m.br_gorunenbirim
                                    , 0, "", "", "", "");
                            }
                            else
                            {

                                // Moving the whole quantity or more just rewrites ISKONTO2 on the
                                // existing line.
                                iskontoduzelt(secilisatirid, 2, yeniiskonto);
                            }
                        }
                        else
                        {
                            if (yeniiskonto > -1)
                                iskontoduzelt(secilisatirid, 2, yeniiskonto);
                        }
                        mf.Dispose();


                    }
                    else
                    {
                        FENLATIA.lib.LTM_mesaj(lang.LANG("Kalem İskontoları Değiştirme Yetkiniz Yok"));
                    }
                }
                // Column 7 follows the same flow as columns 5 and 6, but for ISKONTO3, with its
                // own KALEMISKONTO3DEGISTIR switch and slot number 3.
                if (dataGrid1.CurrentCell.ColumnNumber == 7)
                {
                    if (Mainfrm.KALEMISKONTO3DEGISTIR == false)
                    {
                        FENLATIA.lib.LTM_mesaj("Kalem İskonto 3 Değişikliğine İzin Verilmiyor");
                        return;
                    }

                    if (kampanyaid > 0)
                    {
                        FENLATIA.lib.LTM_mesaj("Kampanya Satırında Değişiklik Yapamazsınız.Satırı İptal Etmeyi Deneyin");
                        return;
                    }

                    if (dmf_oncekikapmanyalarisil() == false) return;

                    bool yetkbool = true;
                    if (Mainfrm.KALEMISKONTODEGISTIR == true)
                        yetkbool = true;
                    else
                    {
                        if (Mainfrm.YETKIOPSIYON3 == 1)
                        {
                            bool yetkili = Mainfrm.m.yetkikontrol(3);
                            if (yetkili == false)
                            {
                                yetkbool = false;
                                return;
                            }
                        }
                    }

                    if (yetkbool == true)
                    {
                        Double ayrilanmiktar = 0;
                        Double birimcarpan01 = 1;
                        int secilisatirid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["ID"]);
                        Double satirmiktar = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]);
                        Double satirfiyat = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);
                        int stokid = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["STOKID"]);
                        string stokisim = dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString();
                        string stokbirim = dt.Rows[dataGrid1.CurrentRowIndex]["BIRIM"].ToString();
                        int stokkdv = System.Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["KDVYUZDE"]);
                        Double stokfiyat = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["FIYAT"]);
                        Double stokiskonto1 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO1"]);
                        Double stokiskonto2 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO2"]);
                        Double stokiskonto3 = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO3"]);
                        Double stokkolikasa = System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["KOLIKASA"]);

                        if (Mainfrm.STOKEKNITELIKLERKULLANILIYOR == true)
                        {
                            System.Data.DataTable dtstok = CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from stoktanim where ID=" + CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID").ToString());
                            System.Data.DataRow drstok = dtstok.Rows[0];

                            Mainfrm.m.br_temelbirim = CYREVAN.lib.LTMFieldA(drstok, "BIRIM");
                            Mainfrm.m.br_birim2var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM2KULLANILIYOR");
                            Mainfrm.m.br_birim2 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM2");
                            Mainfrm.m.br_birim2carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2CARPAN");
                            Mainfrm.m.br_birim2bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM2BOLEN");
                            Mainfrm.m.br_birim3var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM3KULLANILIYOR");
                            Mainfrm.m.br_birim3 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM3");
                            Mainfrm.m.br_birim3carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3CARPAN");
                            Mainfrm.m.br_birim3bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM3BOLEN");
                            Mainfrm.m.br_birim4var = CYREVAN.lib.LTMFieldB(drstok, "BIRIM4KULLANILIYOR");
                            Mainfrm.m.br_birim4 = CYREVAN.lib.LTMFieldA(drstok, "BIRIM4");
                            Mainfrm.m.br_birim4carpan = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4CARPAN");
                            Mainfrm.m.br_birim4bolen = CYREVAN.lib.LTMFieldF(drstok, "BIRIM4BOLEN");

                            Mainfrm.m.br_secilibirim = 0;
                            Mainfrm.m.br_carpan = 0;
                            Mainfrm.m.br_bolen = 0;

                            // Same unit matching as columns 5 and 6. A later unit name match
                            // overwrites the multiplier set by an earlier one.
                            if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim2)
                            {
                                Mainfrm.m.br_secilibirim = 1;
                                if (Mainfrm.m.br_birim2carpan > 0) birimcarpan01 = Mainfrm.m.br_birim2carpan;
                                else birimcarpan01 = Mainfrm.m.br_birim2bolen * -1;
                            }
                            if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim3)
                            {
                                Mainfrm.m.br_secilibirim = 2;
                                if (Mainfrm.m.br_birim3carpan > 0) birimcarpan01 = Mainfrm.m.br_birim3carpan;
                                else birimcarpan01 = Mainfrm.m.br_birim3bolen * -1;
                            }
                            if (CYREVAN.lib.LTMFieldA(dt.Rows[dataGrid1.CurrentRowIndex], "BIRIM2") == Mainfrm.m.br_birim4)
                            {
                                Mainfrm.m.br_secilibirim = 3;
                                if (Mainfrm.m.br_birim4carpan > 0) birimcarpan01 = Mainfrm.m.br_birim4carpan;
                                else birimcarpan01 = Mainfrm.m.br_birim4bolen * -1;
                            }
                        }

                        miktarsecfrm mf = new miktarsecfrm();
                        // The dialog starts from the current ISKONTO3. A result of -1 disposes it
                        // and ends the edit.
                        Double yeniiskonto = mf.sec("İskonto 3", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), "%", System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["ISKONTO3"]), -1, 0);
                        if (yeniiskonto == -1)
                        {
                            mf.Dispose();
                            return;
                        }

                        // Slot 3: the new value goes into the ISKONTO3 position, and price,
                        // ISKONTO1 and ISKONTO2 come from the row.
                        bool boolsonuc = Mainfrm.m.stokmaxminfiyatiskontokontrol(CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID")
                                                           , 3
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "FIYAT")
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO1")
                                                           , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO2")
                                                           , yeniiskonto
                                                           , Mainfrm.m.faturacariiskonto1
                                                           , Mainfrm.m.faturacariiskonto2);
                        if (boolsonuc == false) return;

                        if (evraktipi != 3 && evraktipi != 4 && evraktipi != 9 && evraktipi != 10)
                        {
                            if (Mainfrm.FIYATLIMITYUZDEKONTROL > 0)
                            {

                                // The percentage check gets the row's price, ISKONTO1 and ISKONTO2
                                // and the new ISKONTO3, plus the shared faturacariiskonto values.
                                boolsonuc = Mainfrm.m.stokminfiyatyuzdekontrol(CYREVAN.lib.LTMFieldN(dt.Rows[dataGrid1.CurrentRowIndex], "STOKID")
                                                                 , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "FIYAT")
                                                                 , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO1")
                                                                 , CYREVAN.lib.LTMFieldF(dt.Rows[dataGrid1.CurrentRowIndex], "ISKONTO2")
                                                                 , yeniiskonto
                                                                 , Mainfrm.m.faturacariiskonto1
                                                                 , Mainfrm.m.faturacariiskonto2);
                                if (boolsonuc == false) return;
                            }
                        }

                        if (mf.sonramiktarsec == true)
                        {
                            mf.Dispose();
                            mf = new miktarsecfrm();
                            ayrilanmiktar = mf.sec("Miktar", dt.Rows[dataGrid1.CurrentRowIndex]["STOKISIM"].ToString(), dt.Rows[dataGrid1.CurrentRowIndex]["BIRIM"].ToString(), 0, System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]), System.Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]));
                            if (ayrilanmiktar == -1) return;

                            if (yeniiskonto == -1) return;

                            // A split keeps the remaining quantity on the old line at its old
                            // values. The new line takes the moved quantity with ISKONTO3 replaced
                            // and its amount rounded to 2 places.
                            if (satirmiktar - ayrilanmiktar > 0)
                            {
                                miktarfiyatduzelt(secilisatirid, satirmiktar - ayrilanmiktar, satirfiyat, "", birimcarpan01);

                                kalemikaydet(stokid, stokisim, stokbirim, ayrilanmiktar, stokfiyat, Mainfrm.bizimround(ayrilanmiktar * stokfiyat, 2), stokkdv
                                             , stokiskonto1, stokiskonto2, yeniiskonto, 0, "", -1, -1, true
                                                , Mainfrm.m.br_gorunenbirimcarpan, Mainfrm.m.br_gorunenbirim
                            , 0, "", "", "", "");
                            }
                            else
                            {
                                // Moving the whole quantity or more rewrites ISKONTO3 on the
                                // existing line instead of splitting.
                                iskontoduzelt(secilisatirid, 3, yeniiskonto);
                            }
                        }
                        else
                        {
                            if (yeniiskonto > -1)
                                iskontoduzelt(secilisatirid, 3, yeniiskonto);
                        }
                        mf.Dispose();

                    }
                    else
                    {
                        FENLATIA.lib.LTM_mesaj("Kalem İskontoları Değiştirme Yetkiniz Yok");
                    }
                }
                // Reached only when no branch returned early. The btext box is cleared and gets
                // focus back after each handled click, including clicks on columns that have no
                // branch.
                btext.Text = "";
                btext.Focus();
            }
        }
    }
}
