/*
 * Runs the amount-based promotions for the invoice held by this form and applies the ones the user
 * chooses. toplukampanyalaricalistir loads every promotion line of type 5 or 7 and may ask for a
 * depot to filter them by. It then totals the invoice lines in dt and keeps the promotions whose
 * total falls in their MINTUTAR/MAXTUTAR range. The user picks from these one at a time in a
 * dialog. Type 5 picks change the invoice's current-account discounts, which are written to
 * Mainfrm.m only at the end. Type 7 picks change line discounts in dt right away or pass them to
 * kampanya4ilemalfazlasiuygula.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing.Printing;
using CYREVAN;
using FENLATIA;
using BRAVANIX;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace LorriNo
{
  public partial class faturafrm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Returns "" when no promotion runs, "X" when the depot choice or the first promotion choice
    /// ends with 0, and a status message when at least one promotion was applied. It reads and
    /// changes the form's dt rows, the kampanya3/kampanya4 fields and Mainfrm.m's invoice discount
    /// settings.
    /// </summary>
    private String toplukampanyalaricalistir()
    {
      // Resets the library's query buffer so the LTM_kodekle pieces below build a new statement.
      // Each piece adds one part of a single SELECT.
      CYREVAN.lib.LTM_kodsifirla();
      CYREVAN.lib.LTM_kodekle("SELECT k.ID,kk.ID as KKID,k.ISIM,k.ACIKLAMA,k.K3STOKSECIM,k.K4STOKSECIM,kk.TIP,k.DEPOID,");
      CYREVAN.lib.LTM_kodekle("kk.MINTUTAR,kk.MAXTUTAR,kk.CHISKONTO1,kk.CHISKONTO2,kk.CHISKONTO1EK,kk.CHISKONTO2EK,");
      CYREVAN.lib.LTM_kodekle("kk.ISKONTO1,kk.ISKONTO2,kk.ISKONTO3,kk.ISKONTO1EK,kk.ISKONTO2EK,kk.ISKONTO3EK,k.K4ISKONTOUYGULAMASEKLI,");
      CYREVAN.lib.LTM_kodekle("k.K3TOPLAMKRITERI,k.K4TOPLAMKRITERI,");
      CYREVAN.lib.LTM_kodekle("kk.STOKID,st.STOKISIM as STOKISIM");
      // This mixes an implicit join (the comma, filtered by the where clause) with an explicit
      // LEFT OUTER JOIN. A promotion line with no STOKID, or one with no matching stock record,
      // still comes back, with STOKISIM empty.
      CYREVAN.lib.LTM_kodekle("from kampanya k,kampanyakalem kk");
      CYREVAN.lib.LTM_kodekle("LEFT OUTER JOIN stoktanim st");
      CYREVAN.lib.LTM_kodekle("on (st.ID=kk.STOKID)");
      CYREVAN.lib.LTM_kodekle("where k.ID=kk.KAMPANYAID");
      // Only promotion lines of type 5 or type 7 are loaded. The main loop gives each type its own
      // branch. Any other TIP would be ignored there.
      CYREVAN.lib.LTM_kodekle("and ((kk.TIP=5) or (kk.TIP=7))");
      DataTable dtkampanya = CYREVAN.lib.LTM_sqlsorgugetir();

      // With no promotion rows the method falls through to the final return "" without touching
      // any form state.
      if (CYREVAN.lib.LTMRecCount(dtkampanya) > 0)
      {
        // A value of 0 here means "no depot filter". A positive value keeps only promotions whose
        // DEPOID is 0 or equal to it.
        int filtrelenmisdepoid = 0;

        if (Mainfrm.KAMPANYASIPARISOPSIYON == 1)//siparise depodan basildigi icin 
        //kampanya hesabinda hangi deponun degerlendirildigi bilinirse, uygulamali seciliyor
        {
          // The depot question is asked only when evraktipi is 5 and the order-depot mode is 3 or
          // 4. In every other case the filter is cleared.
          if ((evraktipi == 5) && ((Mainfrm.SIPARISDEPOCALISMASEKLI == 3) || (Mainfrm.SIPARISDEPOCALISMASEKLI == 4)))
          {
            String[] sectab = new String[0];
            // The arrays are one longer than the depot table, because slot 0 holds the "<Tüm
            // Depolar>" choice with ID -1. Depot row i goes to slot i+1. With three depots, the
            // arrays have four entries.
            int[] sectabID = new int[Mainfrm.m.siparisdepodataset.Tables[0].Rows.Count + 1];
            String[] sectabISIM = new String[Mainfrm.m.siparisdepodataset.Tables[0].Rows.Count + 1];
            sectabID[0] = -1;
            sectabISIM[0] = "<Tüm Depolar>";
            for (int i = 0; i < Mainfrm.m.siparisdepodataset.Tables[0].Rows.Count; i++)
            {
              sectabID[i + 1] = Convert.ToInt32(Mainfrm.m.siparisdepodataset.Tables[0].Rows[i]["ID"]);
              sectabISIM[i + 1] = Mainfrm.m.siparisdepodataset.Tables[0].Rows[i]["ISIM"].ToString();
            }

            // The current filter value (0 at this point) is passed as the preselected ID. The
            // result is the chosen depot ID, -1 for all depots, or 0.
            int secilendepoid = FENLATIA.lib.LTM_idsec(sectabID, sectabISIM, sectab, filtrelenmisdepoid,
            "Kampanya Deposunu Seçin");

            // A 0 from the picker makes the whole method return "X" before any totals are computed
            // or any state is reset.
            if (secilendepoid == 0)
            {
              return ("X");
            }
            // A -1 from the "<Tüm Depolar>" entry is stored here and is turned back into 0 just
            // below.
            filtrelenmisdepoid = secilendepoid;
          }
          else
          {
            filtrelenmisdepoid = 0;
          }
        }
        if (filtrelenmisdepoid == -1)//girilmedigi takdirde, "<Tüm Depolar>" girilmis varsayilmistir
        {
          filtrelenmisdepoid = 0;
        }


        // uygunsatirlar and uyguntutarlar are parallel "|"-separated lists. Entry k of uygunsatirlar is a row number in
        // dtkampanya, and entry k of uyguntutarlar is the amount that row qualified with. They must always be
        // appended together, or the lookup by position further down reads the wrong amount.
        String uygunsatirlar = "";
        String uyguntutarlar = "";
        // These are whole-invoice totals, built once before the promotion loop. The first is raw
        // TUTAR. The next two are the sums of st_faturasatirindanbilgigetir's mode-0 and mode-1
        // results. The last one is the per-promotion base amount and is reset for each promotion.
        double toplamsatirtutari = 0;
        double toplamsatirtutarisonracariiskonto = 0;
        double toplamsatirtutarisonrakdv = 0;
        double toplamsatirtutarifiyat = 0;

        // Both flags start false on every run. Only the success branch at the end sets them to
        // true again.
        kampanya3uygulandi = false;
        kampanya4uygulandi = false;

        // These arrays are index-aligned with dt rows and sized to the current line count. They
        // capture each line's ISKONTO1-3 before this run changes any line discount.
        kampanya4eskiiskonto1=new double[dt.Rows.Count];
        kampanya4eskiiskonto2=new double[dt.Rows.Count];
        kampanya4eskiiskonto3=new double[dt.Rows.Count];


        // A single pass over the invoice lines fills the three whole-invoice totals and the saved
        // discounts. Lines with type-7 selection lists are summed again per promotion later.
        for (int tablocap=0; tablocap < dt.Rows.Count; tablocap++)
        {
          toplamsatirtutari = toplamsatirtutari + CYREVAN.lib.LTMFieldF(dt.Rows[tablocap], "TUTAR");

          kampanya4eskiiskonto1[tablocap] = CYREVAN.lib.LTMFieldF(dt.Rows[tablocap], "ISKONTO1");
          kampanya4eskiiskonto2[tablocap] = CYREVAN.lib.LTMFieldF(dt.Rows[tablocap], "ISKONTO2");
          kampanya4eskiiskonto3[tablocap] = CYREVAN.lib.LTMFieldF(dt.Rows[tablocap], "ISKONTO3");

          // The helper gets the invoice-level current-account discounts and the invoice-wide
          // KDV-included flag together with the line's own discounts, amount and KDV rate.
          double tmpkalemcariiskonto1 = Mainfrm.m.faturacariiskonto1;
          double tmpkalemcariiskonto2 = Mainfrm.m.faturacariiskonto2;
          bool tmpkalemkdvdahil = false;
          tmpkalemkdvdahil = Mainfrm.m.faturakdvdahil;

          double tmpkalemiskonto1 = CYREVAN.lib.LTMFieldF(dt.Rows[tablocap], "ISKONTO1");
          double tmpkalemiskonto2 = CYREVAN.lib.LTMFieldF(dt.Rows[tablocap], "ISKONTO2");
          double tmpkalemiskonto3 = CYREVAN.lib.LTMFieldF(dt.Rows[tablocap], "ISKONTO3");
          double tmpkalemhareket = CYREVAN.lib.LTMFieldF(dt.Rows[tablocap], "TUTAR");
          double tmpkalemkdv = CYREVAN.lib.LTMFieldF(dt.Rows[tablocap], "KDVYUZDE");

          // Mode 0 of st_faturasatirindanbilgigetir feeds the total that total criterion 1 uses.
          toplamsatirtutarisonracariiskonto = toplamsatirtutarisonracariiskonto +
                      st_faturasatirindanbilgigetir(
                      0,
                           tmpkalemkdvdahil,
                           tmpkalemhareket,
                           tmpkalemkdv,
                           tmpkalemcariiskonto1,
                           tmpkalemcariiskonto2,
                           tmpkalemiskonto1,
                           tmpkalemiskonto2,
                           tmpkalemiskonto3,
                           0);

          // Mode 1 of st_faturasatirindanbilgigetir feeds the total that total criterion 2 uses.
          toplamsatirtutarisonrakdv = toplamsatirtutarisonrakdv +
                      st_faturasatirindanbilgigetir(
                      1,
                           tmpkalemkdvdahil,
                           tmpkalemhareket,
                           tmpkalemkdv,
                           tmpkalemcariiskonto1,
                           tmpkalemcariiskonto2,
                           tmpkalemiskonto1,
                           tmpkalemiskonto2,
                           tmpkalemiskonto3,
                           0);

        }
      
        // Each dtkampanya row is one promotion line. Its index i is what goes into uygunsatirlar
        // when it qualifies.
        for (int i=0; i<dtkampanya.Rows.Count; i=i+1)
        {        
          // The base amount must start at 0 for each promotion. The selected-stock branches add to
          // it instead of assigning it.
          toplamsatirtutarifiyat=0;

          int CK3SEC=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "K3STOKSECIM");
          int CK4SEC=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "K4STOKSECIM");
          int CK3TPLKRTR=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "K3TOPLAMKRITERI");
          int CK4TPLKRTR=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "K4TOPLAMKRITERI");
          int CK4ISKUYGULAMA=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "K4ISKONTOUYGULAMASEKLI");

          double maxtutar=CYREVAN.lib.LTMFieldF(dtkampanya.Rows[i], "MAXTUTAR");
          double mintutar=CYREVAN.lib.LTMFieldF(dtkampanya.Rows[i], "MINTUTAR");
          int kampid=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "ID");
          int tip=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "TIP");

          // The depot filter skips a promotion only when both the filter and the promotion's
          // DEPOID are positive and they differ. A DEPOID of 0 matches any depot.
          if ( (filtrelenmisdepoid>0) && 
                    (CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "DEPOID")>0) && 
                    (CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "DEPOID")!=filtrelenmisdepoid))
          {
                continue;
          }

          // Type 5 works on the invoice's current-account discounts. K3STOKSECIM picks
          // whole-invoice totals (0) or only lines whose stock is in the promotion's TIP=4 list
          // (1). Any other value leaves the base at 0.
          if (tip==5)
          {
            //deger3 toplama
            if (CK3SEC==0)
            {
              // Criterion 0 uses the raw TUTAR total, 1 uses the mode-0 total and 2 uses the
              // mode-1 total. Any other criterion leaves the base at 0.
              if (CK3TPLKRTR==0)
              {
                 toplamsatirtutarifiyat=toplamsatirtutari;
              }
              if (CK3TPLKRTR==1)
              {
                 toplamsatirtutarifiyat=toplamsatirtutarisonracariiskonto;
              }
              if (CK3TPLKRTR==2)
              {
                  toplamsatirtutarifiyat=toplamsatirtutarisonrakdv;
              }
            }
            // Selected-stock mode sums only invoice lines whose STOKID appears in this promotion's
            // TIP=4 rows. For example, with lines of stock 7 (TUTAR 200) and 9 (TUTAR 300) and a
            // list holding only 7, criterion 0 gives 200.
            if (CK3SEC==1)
            {          
              // The query is built by concatenating the numeric promotion ID. It runs once per
              // qualifying type-5 promotion with selection mode 1.
              DataTable cbdt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT STOKID from kampanyakalem where TIP=4 and KAMPANYAID="+kampid.ToString());

              // The outer loop runs over invoice lines, so a stock that appears on several lines
              // adds every one of those lines.
              for (int can=0; can<dt.Rows.Count; can=can+1)
              {
                bool bulundu=false;
                for (int cbn=0; cbn<cbdt.Rows.Count; cbn=cbn+1)
                {
                  // The inner search stops at the first match. Duplicate STOKIDs in the TIP=4 list
                  // therefore do not count a line twice.
                  if (CYREVAN.lib.LTMFieldN(dt.Rows[can], "STOKID")==CYREVAN.lib.LTMFieldN(cbdt.Rows[cbn], "STOKID"))
                  {
                    bulundu=true;
                    break;
                  }
                }

                if (bulundu)
                {
                  // Criterion 0 adds the line's raw TUTAR. Criteria 1 and 2 rebuild the helper
                  // inputs for this line and add the matching mode's result, as the whole-invoice
                  // pass does.
                  if (CK3TPLKRTR==0)
                  {
                      toplamsatirtutarifiyat=toplamsatirtutarifiyat+CYREVAN.lib.LTMFieldF(dt.Rows[can], "TUTAR");
                  }

                  if (CK3TPLKRTR>0)
                  {
                    double tmpkalemcariiskonto1 = Mainfrm.m.faturacariiskonto1;
                    double tmpkalemcariiskonto2 = Mainfrm.m.faturacariiskonto2;
                    bool tmpkalemkdvdahil = false;
                    tmpkalemkdvdahil = Mainfrm.m.faturakdvdahil;

                    double tmpkalemiskonto1 = CYREVAN.lib.LTMFieldF(dt.Rows[can], "ISKONTO1");
                    double tmpkalemiskonto2 = CYREVAN.lib.LTMFieldF(dt.Rows[can], "ISKONTO2");
                    double tmpkalemiskonto3 = CYREVAN.lib.LTMFieldF(dt.Rows[can], "ISKONTO3");
                    double tmpkalemhareket = CYREVAN.lib.LTMFieldF(dt.Rows[can], "TUTAR");
                    double tmpkalemkdv = CYREVAN.lib.LTMFieldF(dt.Rows[can], "KDVYUZDE");

                    // This mirrors the whole-invoice totals for just this line, with mode 0 for
                    // criterion 1 and mode 1 for criterion 2.
                    if (CK3TPLKRTR==1)
                    {
                        toplamsatirtutarifiyat=toplamsatirtutarifiyat+st_faturasatirindanbilgigetir(
                                                                                               0,
                                                                                               tmpkalemkdvdahil, 
                                                                                               tmpkalemhareket, 
                                                                                               tmpkalemkdv,
                                                                                               tmpkalemcariiskonto1,
                                                                                               tmpkalemcariiskonto2,
                                                                                               tmpkalemiskonto1,
                                                                                               tmpkalemiskonto2,
                                                                                               tmpkalemiskonto3,
                                                                                               0);
                    }
                    if (CK3TPLKRTR==2)
                    {
                        toplamsatirtutarifiyat=toplamsatirtutarifiyat+st_faturasatirindanbilgigetir(
                                                                                                        1,
                                                                                               tmpkalemkdvdahil, 
                                                                                               tmpkalemhareket, 
                                                                                               tmpkalemkdv,
                                                                                               tmpkalemcariiskonto1,
                                                                                               tmpkalemcariiskonto2,
                                                                                               tmpkalemiskonto1,
                                                                                               tmpkalemiskonto2,
                                                                                               tmpkalemiskonto3,
                                                                                               0);
                    }
                  }                   
                }
              
              }            
            
            }

            // MINTUTAR is inclusive and MAXTUTAR is exclusive. For min 1000 and max 5000, a base
            // of 1000 qualifies and 5000 does not. Only -1 means "no bound". The four branches
            // cover each mix of bounded and unbounded ends.
            if (mintutar>=0 && maxtutar>=0)
            {
              if (toplamsatirtutarifiyat>=mintutar && toplamsatirtutarifiyat<maxtutar)
              {
                uygunsatirlar=uygunsatirlar+i.ToString()+"|";
                uyguntutarlar=uyguntutarlar+toplamsatirtutarifiyat.ToString()+"|";
              }
            }
            // With no minimum, only the upper limit applies. For max 5000, any base below 5000
            // qualifies, including 0.
            if (mintutar==-1 && maxtutar>=0)
            {
              if (toplamsatirtutarifiyat<maxtutar)
              {
                uygunsatirlar=uygunsatirlar+i.ToString()+"|";
                uyguntutarlar=uyguntutarlar+toplamsatirtutarifiyat.ToString()+"|";
              }
            }
            // With no maximum, a base at or above the minimum qualifies.
            if (mintutar>=0 && maxtutar==-1)
            {
              if (toplamsatirtutarifiyat>=mintutar)
              {
                uygunsatirlar=uygunsatirlar+i.ToString()+"|";
                uyguntutarlar=uyguntutarlar+toplamsatirtutarifiyat.ToString()+"|";
              }
            }
            // With both bounds at -1, the promotion always qualifies, whatever the base amount is.
            if (mintutar==-1 && maxtutar==-1)
            {
              uygunsatirlar=uygunsatirlar+i.ToString()+"|";
              uyguntutarlar=uyguntutarlar+toplamsatirtutarifiyat.ToString()+"|";
            }
          }
          
          
          // Type 7 works on line discounts. Its base amount is built exactly as in type 5, but
          // from the K4 selection and criterion columns.
          if (tip==7)
          {
            //deger4 toplama
            if (CK4SEC==0)
            {
              if (CK4TPLKRTR==0)
              {
                 toplamsatirtutarifiyat=toplamsatirtutari;
              }
              if (CK4TPLKRTR==1)
              {
                 toplamsatirtutarifiyat=toplamsatirtutarisonracariiskonto;
              }
              if (CK4TPLKRTR==2)
              {
                  toplamsatirtutarifiyat=toplamsatirtutarisonrakdv;
              }
            }
            // As with type 5, only lines whose stock appears in this promotion's TIP=4 list count
            // toward the base amount.
            if (CK4SEC==1)
            {          
              DataTable cbdt=CYREVAN.lib.LTM_sqlsorgugetir("SELECT STOKID from kampanyakalem where TIP=4 and KAMPANYAID="+kampid.ToString());

              for (int can=0; can<dt.Rows.Count; can=can+1)
              {
                bool bulundu=false;
                for (int cbn=0; cbn<cbdt.Rows.Count; cbn=cbn+1)
                {
                  if (CYREVAN.lib.LTMFieldN(dt.Rows[can], "STOKID")==CYREVAN.lib.LTMFieldN(cbdt.Rows[cbn], "STOKID"))
                  {
                    bulundu=true;
                    break;
                  }
                }
                if (bulundu)
                {
                  if (CK4TPLKRTR==0)
                  {
                      toplamsatirtutarifiyat=toplamsatirtutarifiyat+CYREVAN.lib.LTMFieldF(dt.Rows[can], "TUTAR");
                  }

                  if (CK4TPLKRTR>0)
                  {
                    double tmpkalemcariiskonto1 = Mainfrm.m.faturacariiskonto1;
                    double tmpkalemcariiskonto2 = Mainfrm.m.faturacariiskonto2;
                    bool tmpkalemkdvdahil = false;
                    tmpkalemkdvdahil = Mainfrm.m.faturakdvdahil;

                    double tmpkalemiskonto1 = CYREVAN.lib.LTMFieldF(dt.Rows[can], "ISKONTO1");
                    double tmpkalemiskonto2 = CYREVAN.lib.LTMFieldF(dt.Rows[can], "ISKONTO2");
                    double tmpkalemiskonto3 = CYREVAN.lib.LTMFieldF(dt.Rows[can], "ISKONTO3");
                    double tmpkalemhareket = CYREVAN.lib.LTMFieldF(dt.Rows[can], "TUTAR");
                    double tmpkalemkdv = CYREVAN.lib.LTMFieldF(dt.Rows[can], "KDVYUZDE");

                    if (CK4TPLKRTR==1)
                    {
                        toplamsatirtutarifiyat=toplamsatirtutarifiyat+st_faturasatirindanbilgigetir(
                                                                                               0,
                                                                                               tmpkalemkdvdahil, 
                                                                                               tmpkalemhareket, 
                                                                                               tmpkalemkdv,
                                                                                               tmpkalemcariiskonto1,
                                                                                               tmpkalemcariiskonto2,
                                                                                               tmpkalemiskonto1,
                                                                                               tmpkalemiskonto2,
                                                                                               tmpkalemiskonto3,
                                                                                               0);
                    }
                    if (CK4TPLKRTR==2)
                    {
                        toplamsatirtutarifiyat=toplamsatirtutarifiyat+st_faturasatirindanbilgigetir(
                                                                                                        1,
                                                                                               tmpkalemkdvdahil, 
                                                                                               tmpkalemhareket, 
                                                                                               tmpkalemkdv,
                                                                                               tmpkalemcariiskonto1,
                                                                                               tmpkalemcariiskonto2,
                                                                                               tmpkalemiskonto1,
                                                                                               tmpkalemiskonto2,
                                                                                               tmpkalemiskonto3,
                                                                                               0);
                    }
                  }                   
                }
              
              }            
            
            }
            
            // This holds the product amount used instead of the invoice total in discount modes 3
            // and 4.
            double tmpposintutari;

            // For type 7 the range check sets a flag instead of appending directly, because modes
            // 3 and 4 still need the product check before the promotion is listed.
            bool tmpbulundu=false;
            if (mintutar>=0 && maxtutar>=0)
            {
              if (toplamsatirtutarifiyat>=mintutar && toplamsatirtutarifiyat<maxtutar)
              {
                tmpbulundu=true;
              }
            }
            if (mintutar==-1 && maxtutar>=0)
            {
              if (toplamsatirtutarifiyat<maxtutar)
              {
                tmpbulundu=true;
              }
            }
            if (mintutar>=0 && maxtutar==-1)
            {
              if (toplamsatirtutarifiyat>=mintutar)
              {
                tmpbulundu=true;
              }
            }
            if (mintutar==-1 && maxtutar==-1)
            {
              tmpbulundu=true;
            }

            // In modes 3 and 4, a promotion that passed the range is dropped again when
            // toplukampanyaurununtutarinigetir returns 0 for its STOKID under this criterion.
            if (tmpbulundu)
            {
              if (CK4ISKUYGULAMA==3 || CK4ISKUYGULAMA==4)
              {
                //fazlalik skontosuna bak, eger 0 ise uygulama
                if (toplukampanyaurununtutarinigetir(CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "STOKID"), CK4TPLKRTR)==0)
                {
                  tmpbulundu=false;
                }
              }
            }
            // The row index and its amount are appended in the same step, which keeps the parallel
            // lists aligned.
            if (tmpbulundu)
            {
              uygunsatirlar=uygunsatirlar+i.ToString()+"|";
              if (CK4ISKUYGULAMA==3 || CK4ISKUYGULAMA==4)
              {
                // In modes 3 and 4, uyguntutarlar stores that product amount instead of the invoice
                // total. kampanya4ilemalfazlasiuygula later receives this value as
                // kampanyaanitutari.
                tmpposintutari=toplukampanyaurununtutarinigetir(CYREVAN.lib.LTMFieldN(dtkampanya.Rows[i], "STOKID"), CK4TPLKRTR);
                uyguntutarlar=uyguntutarlar+tmpposintutari.ToString()+"|";
              }
              else
              {
                // In every other mode, the stored amount is the base total that was tested against
                // the range.
                uyguntutarlar=uyguntutarlar+toplamsatirtutarifiyat.ToString()+"|";
              }
            }
          }
        }//egerki kriterlerden birisi sagliyor ise
        
        //fiyati hesaplandi

        int filtereliscedistoplam=CYREVAN.lib.LTMParamCount(uygunsatirlar,"|");
        if (filtereliscedistoplam==0)
        {
            // No promotion qualified, so the method returns "" and leaves the discounts untouched.
            // The flags were already reset above.
            return ""; 
        }

        // This collects the KKIDs the user picks, each followed by "|". It becomes "X" if the
        // dialog is closed with 0 before any pick, and "" if the dialog returns -1.
        String sonkampanyalar="";
        // The current-account discounts are changed on these local copies as type-5 picks are
        // confirmed. They are copied to Mainfrm.m only if the run ends successfully.
        double yenicariiskonto1=Mainfrm.m.faturacariiskonto1;
        double yenicariiskonto2=Mainfrm.m.faturacariiskonto2;
        // This counts the candidates not yet picked. It sizes each dialog's arrays and decides
        // whether to offer another round.
        int kalaneliscedistoplam=filtereliscedistoplam;
        // Each array below has one slot per qualifying promotion line, in the order they were
        // appended.
        int[] kampanyakalemid=new int[filtereliscedistoplam];
        String[] kampanyaisim=new String[filtereliscedistoplam];
        String[] kampanyaaciklama=new String[filtereliscedistoplam];
        double[] chisk1=new double[filtereliscedistoplam];
        double[] chisk2=new double[filtereliscedistoplam];
        bool[] chisk1ek=new bool[filtereliscedistoplam];
        bool[] chisk2ek=new bool[filtereliscedistoplam];
        double[] isk1=new double[filtereliscedistoplam];
        double[] isk2=new double[filtereliscedistoplam];
        double[] isk3=new double[filtereliscedistoplam];
        bool[] isk1ek=new bool[filtereliscedistoplam];
        bool[] isk2ek=new bool[filtereliscedistoplam];
        bool[] isk3ek=new bool[filtereliscedistoplam];
        int[] stokid=new int[filtereliscedistoplam];        
        int[] kampanyatip=new int[filtereliscedistoplam];
        int[] iskontouygulamasekli=new int[filtereliscedistoplam];
        double[] kampanyaanitutari=new double[filtereliscedistoplam];
        bool[] bilgicekildi=new bool[filtereliscedistoplam];

        // This unpacks the parallel lists into per-candidate arrays. Position bi in every array
        // describes the same promotion row, dtkampanya.Rows[kampanyasatiri].
        for (int bi=0; bi<filtereliscedistoplam; bi=bi+1)
        {
          // Entries are read by a 1-based position, hence bi+1. The value read is a row index into
          // dtkampanya.
          int kampanyasatiri=CYREVAN.lib.LTMParamN(uygunsatirlar, bi+1, "|");

          kampanyakalemid[bi]=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[kampanyasatiri], "KKID");
          
          // When the promotion line has a stock, its name is prefixed to the promotion name, for
          // example "STOKISIM-ISIM". Otherwise the promotion name is used alone. The description
          // follows the same rule.
          if (CYREVAN.lib.LTMFieldA(dtkampanya.Rows[kampanyasatiri], "STOKISIM")=="")
          {
            kampanyaisim[bi]=CYREVAN.lib.LTMFieldA(dtkampanya.Rows[kampanyasatiri], "ISIM");  
          }
          else
          {
            kampanyaisim[bi]=CYREVAN.lib.LTMFieldA(dtkampanya.Rows[kampanyasatiri], "STOKISIM")+"-"+CYREVAN.lib.LTMFieldA(dtkampanya.Rows[kampanyasatiri], "ISIM");  
          }

          if (CYREVAN.lib.LTMFieldA(dtkampanya.Rows[kampanyasatiri], "STOKISIM")=="")
          {
            kampanyaaciklama[bi]=CYREVAN.lib.LTMFieldA(dtkampanya.Rows[kampanyasatiri], "ACIKLAMA");  
          }
          else
          {
            kampanyaaciklama[bi]=CYREVAN.lib.LTMFieldA(dtkampanya.Rows[kampanyasatiri], "STOKISIM")+"-"+CYREVAN.lib.LTMFieldA(dtkampanya.Rows[kampanyasatiri], "ACIKLAMA");  
          }
         
          chisk1[bi]=CYREVAN.lib.LTMFieldF(dtkampanya.Rows[kampanyasatiri], "CHISKONTO1");  
          chisk2[bi]=CYREVAN.lib.LTMFieldF(dtkampanya.Rows[kampanyasatiri], "CHISKONTO2");
          chisk1ek[bi]=CYREVAN.lib.LTMFieldB(dtkampanya.Rows[kampanyasatiri], "CHISKONTO1EK");
          chisk2ek[bi]=CYREVAN.lib.LTMFieldB(dtkampanya.Rows[kampanyasatiri], "CHISKONTO2EK");

          isk1[bi]=CYREVAN.lib.LTMFieldF(dtkampanya.Rows[kampanyasatiri], "ISKONTO1");
          isk2[bi]=CYREVAN.lib.LTMFieldF(dtkampanya.Rows[kampanyasatiri], "ISKONTO2");
          isk3[bi]=CYREVAN.lib.LTMFieldF(dtkampanya.Rows[kampanyasatiri], "ISKONTO3");
          isk1ek[bi]=CYREVAN.lib.LTMFieldB(dtkampanya.Rows[kampanyasatiri], "ISKONTO1EK");
          isk2ek[bi]=CYREVAN.lib.LTMFieldB(dtkampanya.Rows[kampanyasatiri], "ISKONTO2EK");
          isk3ek[bi]=CYREVAN.lib.LTMFieldB(dtkampanya.Rows[kampanyasatiri], "ISKONTO3EK");

          stokid[bi]=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[kampanyasatiri], "STOKID");           
          kampanyatip[bi]=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[kampanyasatiri], "TIP");
          iskontouygulamasekli[bi]=CYREVAN.lib.LTMFieldN(dtkampanya.Rows[kampanyasatiri], "K4ISKONTOUYGULAMASEKLI");
          
          // The amount string is parsed back with the same position bi+1. A mismatch between the
          // two lists would give this candidate another row's amount.
          kampanyaanitutari[bi]=Convert.ToDouble(CYREVAN.lib.LTMParam(uyguntutarlar,bi+1,"|"));
          
          // A flag of false means the candidate is still offered in the dialog. Picking it sets
          // the flag, so it is never offered twice.
          bilgicekildi[bi]=false;

          
        }//geniz
        
        // Each pass shows the remaining candidates and handles one pick. The loop repeats only
        // while devammi stays 1.
        int devammi;
        do
        {      
          devammi=0;
          int kalaneliscedistoplamtb=0;
          // These arrays are sized by the remaining count. The loop below fills them with exactly
          // that many unpicked candidates, keyed by KKID.
          int[] inddxtb=new int[kalaneliscedistoplam];
          String[] ismitb=new String[kalaneliscedistoplam];
          String[] acikltb=new String[kalaneliscedistoplam];
          for (int bi=0; bi<filtereliscedistoplam; bi=bi+1)
          {
            if (bilgicekildi[bi])
            {continue;}
            inddxtb[kalaneliscedistoplamtb]=kampanyakalemid[bi];
            ismitb[kalaneliscedistoplamtb]=kampanyaisim[bi];
            acikltb[kalaneliscedistoplamtb]=kampanyaaciklama[bi];
            kalaneliscedistoplamtb=kalaneliscedistoplamtb+1;
          }
          // The dialog returns the picked KKID, 0 or -1. The -1 argument is passed as the
          // preselected value.
          int nasileskikockaydi=FENLATIA.lib.LTM_idsec_yoksecenekli(inddxtb, ismitb, acikltb,-1,
            lang.LANG("Aşağıdaki kampanya seçeneklerini uygulayabilirsiniz"));
          // A 0 ends the selection. If something was already picked, those picks stand. Otherwise
          // the method later returns "X".
          if (nasileskikockaydi==0)
          {
            if (sonkampanyalar=="")
            {
              sonkampanyalar="X";
            }
            break; 
          }    
          else if (nasileskikockaydi==-1)
          {
            // A -1 discards every pick made so far for the return value and final cari update.
            // Line discounts already written into dt and calls already made to
            // kampanya4ilemalfazlasiuygula are not undone here.
            sonkampanyalar="";
            break; 
          }
          else
          {
            // devammi is set here, but the remaining-count check below decides whether another
            // pass really happens.
            devammi=1;
            sonkampanyalar=sonkampanyalar+nasileskikockaydi.ToString()+"|";

            // The picked KKID is matched back to its candidate slot. The first match is handled,
            // and the loop then exits.
            for (int bi=0; bi<filtereliscedistoplam; bi=bi+1)
            {
              if (kampanyakalemid[bi]==nasileskikockaydi)
              {
                String tmpstr="";

                bilgicekildi[bi]=true;
                devammi=1;

                // For type 5, each of the two current-account discounts is offered only when the
                // promotion's value is 0 or more. A negative value skips that discount without a
                // question.
                if (kampanyatip[bi]==5)
                {
                                
                  if (chisk1[bi] >= 0)
                  {
                    if (chisk1ek[bi])
                    {
                      tmpstr = kampanyaisim[bi] +
                        " kampanyası ile %" + chisk1[bi].ToString() +
                        " EK Cari İskonto 1 uygulansın m?";
                    }
                    else
                    {
                      tmpstr = kampanyaisim[bi] +
                        " kampanyası ile %" + chisk1[bi].ToString() +
                        " Cari İskonto 1 uygulansın m?";
                    }

                    if (FENLATIA.lib.LTM_onay(tmpstr))
                    {
                      // EK combines the rates instead of replacing them: new = 1 - (1 - old/100)(1
                      // - rate/100), as a percent rounded to 2 places. For an old 10 and a rate 5,
                      // that is 1 - 0.9 × 0.95 = 0.145, so 14.5.
                      if (chisk1ek[bi])
                      {
                        yenicariiskonto1 = Mainfrm.
                          bizimround(
                          (1 - (1 - yenicariiskonto1 * 0.01) *
                          (1 - (chisk1[bi] * 0.01))) * 100, 2);
                      }
                      else
                      {
                        // Without EK, the promotion's rate replaces the running value outright.
                        // Any earlier type-5 pick in this run is overwritten.
                        yenicariiskonto1 = Mainfrm.
                          bizimround(
                          (chisk1[bi]), 2);
                      }
                    }
                  }

                  // Discount 2 follows the same rules as discount 1, applied to yenicariiskonto2.
                  if (chisk2[bi] >= 0)
                  {
                    if (chisk2ek[bi])
                    {
                      tmpstr = kampanyaisim[bi] +
                        " kampanyası ile %" + chisk2[bi].ToString() +
                        " EK Cari İskonto 2 uygulansın m?";
                    }
                    else
                    {
                      tmpstr = kampanyaisim[bi] +
                        " kampanyası ile %" + chisk2[bi].ToString() +
                        " Cari İskonto 2 uygulansın m?";
                    }

                    if (FENLATIA.lib.LTM_onay(tmpstr))
                    {
                      if (chisk2ek[bi])
                      {
                        yenicariiskonto2 = Mainfrm.
                          bizimround(
                          (1 - (1 - yenicariiskonto2 * 0.01) *
                          (1 - (chisk2[bi] * 0.01))) * 100, 2);
                      }
                      else
                      {
                        yenicariiskonto2 = Mainfrm.
                          bizimround(
                          (chisk2[bi]), 2);
                      }
                    }
                  }
                }//5
                
                if (kampanyatip[bi]==7)
                {    
                  // A value of -1 tells kampanya4ilemalfazlasiuygula that this line discount is
                  // not set. Only modes other than 0 replace it with the promotion's rate.
                  double tmpisk1=-1;
                  double tmpisk2=-1;
                  double tmpisk3=-1;

                  // Each of ISKONTO1-3 is handled independently and only when the promotion value
                  // is 0 or more. Mode 0 edits the invoice line here, and every other mode defers
                  // to kampanya4ilemalfazlasiuygula.
                  if (isk1[bi] >= 0)
                  {
                    if (iskontouygulamasekli[bi]==0)
                    {
                      // The search stops at the first invoice line with the promotion's STOKID.
                      // Later lines with the same stock are not offered this discount.
                      for (int kalemno = 0; kalemno < dt.Rows.Count; kalemno = kalemno + 1)
                      {
                        if (CYREVAN.lib.LTMFieldN(dt.Rows[kalemno], "STOKID") == stokid[bi])
                        {
                          if (isk1ek[bi])
                          {
                            tmpstr = kampanyaisim[bi] + " kampanyası ile "
                              + dt.Rows[kalemno]["STOKISIM"].ToString()
                              + " ürününe %" +isk1[bi].ToString()+ " EK Kalem İskonto 1 uygulansın m?";
                          }
                          else
                          {
                            tmpstr = kampanyaisim[bi] + " kampanyası ile "
                              + dt.Rows[kalemno]["STOKISIM"].ToString()
                              + " ürününe %" + isk1[bi].ToString()+ " Kalem İskonto 1 uygulansın m?";
                          }

                          if (FENLATIA.lib.LTM_onay(tmpstr))
                          {
                            double mevcutiskonto=0;
                            double yeniiskonto=0;

                            // EK uses the same combining formula as the cari discounts, with the
                            // line's current ISKONTO1 as the old rate. Without EK, the line's
                            // value is replaced.
                            if (isk1ek[bi])
                            {
                              mevcutiskonto = CYREVAN.lib.LTMFieldF(dt.Rows[kalemno], "ISKONTO1");
                              yeniiskonto = Mainfrm.
                                bizimround(
                                (1 - (1 - mevcutiskonto * 0.01) *
                                (1 - (isk1[bi] * 0.01))) * 100, 2);
                            }
                            else
                            {
                              yeniiskonto = Mainfrm.
                                bizimround(
                                (isk1[bi]), 2);
                            }

                            // The change is written into dt immediately on confirmation and is not
                            // deferred like the cari discounts.
                            dt.Rows[kalemno].BeginEdit();
                            dt.Rows[kalemno]["ISKONTO1"] = yeniiskonto;
                            dt.Rows[kalemno].EndEdit();
                          }
                          // This break is reached whether or not the user confirmed, so a declined
                          // question is not repeated for another line.
                          break;
                        }
                      }
                    }
                    else
                    {
                      // In modes other than 0, no question is asked here. The rate is only passed
                      // on.
                      tmpisk1 = isk1[bi];
                    }
                  }

                  // Discount 2 follows the same rules as discount 1, on the ISKONTO2 column.
                  if (isk2[bi] >= 0)
                  {
                    if (iskontouygulamasekli[bi]==0)
                    {
                      for (int kalemno = 0; kalemno < dt.Rows.Count; kalemno = kalemno + 1)
                      {
                        if (CYREVAN.lib.LTMFieldN(dt.Rows[kalemno], "STOKID") == stokid[bi])
                        {
                          if (isk2ek[bi])
                          {
                            tmpstr =kampanyaisim[bi] + " kampanyası ile "
                              + dt.Rows[kalemno]["STOKISIM"].ToString()
                              + " ürününe %" +isk2[bi].ToString()+ " EK Kalem İskonto 2 uygulansın m?";
                          }
                          else
                          {
                            tmpstr = kampanyaisim[bi] + " kampanyası ile "
                              + dt.Rows[kalemno]["STOKISIM"].ToString()
                              + " ürününe %" + isk2[bi].ToString() + " Kalem İskonto 2 uygulansın m?";
                          }

                          if (FENLATIA.lib.LTM_onay(tmpstr))
                          {
                            double mevcutiskonto=0;
                            double yeniiskonto=0;

                            if (isk2ek[bi])
                            {
                              mevcutiskonto = CYREVAN.lib.LTMFieldF(dt.Rows[kalemno], "ISKONTO2");
                              yeniiskonto = Mainfrm.
                                bizimround(
                                (1 - (1 - mevcutiskonto * 0.01) *
                                (1 - (isk2[bi] * 0.01))) * 100, 2);
                            }
                            else
                            {
                              yeniiskonto = Mainfrm.
                                bizimround(
                                (isk2[bi]), 2);
                            }

                            dt.Rows[kalemno].BeginEdit();
                            dt.Rows[kalemno]["ISKONTO2"] = yeniiskonto;
                            dt.Rows[kalemno].EndEdit();
                          }
                          break;
                        }
                      }
                    }
                    else
                    {
                      tmpisk2 = isk2[bi];
                    }
                  }

                  // Discount 3 follows the same rules as discount 1, on the ISKONTO3 column.
                  if (isk3[bi] >= 0)
                  {
                    if (iskontouygulamasekli[bi]==0)
                    {
                      for (int kalemno = 0; kalemno < dt.Rows.Count; kalemno = kalemno + 1)
                      {
                        if (CYREVAN.lib.LTMFieldN(dt.Rows[kalemno], "STOKID") == stokid[bi])
                        {
                          if (isk3ek[bi])
                          {
                            tmpstr = kampanyaisim[bi] + " kampanyası ile "
                              + dt.Rows[kalemno]["STOKISIM"].ToString()
                              + " ürününe %" +isk3[bi].ToString()+ " EK Kalem İskonto 3 uygulansın m?";
                          }
                          else
                          {
                            tmpstr =kampanyaisim[bi] + " kampanyası ile "
                              + dt.Rows[kalemno]["STOKISIM"].ToString()
                              + " ürününe %" + isk3[bi].ToString()+ " Kalem İskonto 3 uygulansın m?";
                          }

                          if (FENLATIA.lib.LTM_onay(tmpstr))
                          {
                            double mevcutiskonto=0;
                            double yeniiskonto=0;

                            if (isk3ek[bi])
                            {
                              mevcutiskonto = CYREVAN.lib.LTMFieldF(dt.Rows[kalemno], "ISKONTO3");
                              yeniiskonto = Mainfrm.
                                bizimround(
                                (1 - (1 - mevcutiskonto * 0.01) *
                                (1 - (isk3[bi] * 0.01))) * 100, 2);
                            }
                            else
                            {
                              yeniiskonto = Mainfrm.
                                bizimround(
                                (isk3[bi]), 2);
                            }

                            dt.Rows[kalemno].BeginEdit();
                            dt.Rows[kalemno]["ISKONTO3"] = yeniiskonto;
                            dt.Rows[kalemno].EndEdit();
                          }
                          break;
                        }
                      }
                    }
                    else
                    {
                      tmpisk3 = isk3[bi];
                    }
                  }

                  
                  // This runs for every picked type-7 promotion, including mode 0, where all three
                  // rates stay -1. kampanyaanitutari is the product amount in modes 3 and 4 and
                  // the base total otherwise.
                  kampanya4ilemalfazlasiuygula(
                    kampanyakalemid[bi], 
                    kampanyaisim[bi],
                    kampanyaanitutari[bi],
                    iskontouygulamasekli[bi],  
                    stokid[bi],                  
                    tmpisk1,
                    tmpisk2,
                    tmpisk3);
                }

                // The count goes down once per handled pick. This decides the array sizes of the
                // next dialog and whether to offer more.
                kalaneliscedistoplam=kalaneliscedistoplam-1;
                
                // This break ends only the slot search. Control then reaches the "offer more"
                // question below.
                break;
              }//esitlik sagliyorsa
            }//geniz dongusu
            
            // When candidates remain, the user is asked whether to apply more of them. Declining,
            // or having none left, exits the do-while with the picks made so far.
            if (kalaneliscedistoplam > 0)
            {
              if (FENLATIA.lib.LTM_onay(lang.LANG("Uygun başka kampanyalar da var. Ek olarak uygulansın mı?")))
              {devammi=1;}
              else
              {break;}
            }
            else
            {break;}
          }          
                    
        }while (devammi==1);
        

        // Success means at least one pick and no -1 from the dialog. In that case the form records
        // the previous cari discounts and installs the new ones.
        if (sonkampanyalar!="X")
        {
          if (sonkampanyalar!="")
          {
            kampanya3uygulandi=true;
            // The invoice's cari discounts are saved before they are overwritten, so the old
            // values stay available in the kampanya3 fields.
            kampanya3eskicariiskonto1 = Mainfrm.m.faturacariiskonto1;
            kampanya3eskicariiskonto2 = Mainfrm.m.faturacariiskonto2;

            kampanya4uygulandi=true;            

            // Only here do the type-5 results reach the invoice. Both values are written even if
            // the user declined every cari question, in which case they equal the saved ones.
            Mainfrm.m.faturacariiskonto1 = yenicariiskonto1;
            Mainfrm.m.faturacariiskonto2 = yenicariiskonto2;
            return ("Tutara Bağlı Kampanya(lar) Uygulandı");
          }
          else
          {
            // An empty result after a -1 leaves both flags false. The "X" case skips this branch
            // but keeps the false values set at the start of the run.
            kampanya3uygulandi = false;     
            kampanya4uygulandi = false;   
          }
        }

        // This returns either "X" or "" at this point, because the success path returned its
        // message above.
        return (sonkampanyalar);
      }
      
      // Reached only when the promotion query returned no rows.
      return ("");
    }
  }
}
