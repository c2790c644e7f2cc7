/*
 * Edits, deletes and totals the line items of an invoice, waybill or order form, and cancels the
 * whole document. Line edits look up rows by ID in the shared Mainfrm.m.faturagecici table and
 * then call Gridi_Ac to redraw the grid. Other methods read the form's dt table, which the grid
 * shows. Where the document type moves stock, quantity changes go through miktaridatasettedegistir
 * first. Cancelling checks rights, writes a log entry, reverses the stock held in
 * Mainfrm.m.dtbeskifatura, adjusts the account balance and closes the form with ModalSonuc set to
 * "Silindi". Totals apply five discounts in a chain, then VAT, with an optional withholding rule.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using FENLATIA;
using CYREVAN;
namespace LorriNo
{
	public partial class faturafrm : System.Windows.Forms.Form
	{
         /// <summary>
         /// Finds the row whose ID equals kalemid and sets one of its three discount percentages,
         /// chosen by iskonto (1, 2 or 3), rounded to two decimals. If iskonto is any other value
         /// or no row matches, nothing changes, but the grid is still redrawn.
         /// </summary>
         private void iskontoduzelt(int kalemid,int iskonto,double iskontoyuzde)
         {          
            // Stays at -1 when no row has this ID, which the check below uses to skip the update.
            int kayar=-1;
            for (int x=0;x<Mainfrm.m.faturagecici.Rows.Count;x++)
            {
               if (Convert.ToInt32(Mainfrm.m.faturagecici.Rows[x]["ID"]) == kalemid) 
               {
                  kayar=x;
                  break;
               }
            }
            if (kayar>=0)
            {
                 if (iskonto == 1) Mainfrm.m.faturagecici.Rows[kayar]["ISKONTO1"] = Mainfrm.bizimround(iskontoyuzde, 2);
                 if (iskonto == 2) Mainfrm.m.faturagecici.Rows[kayar]["ISKONTO2"] = Mainfrm.bizimround(iskontoyuzde, 2);
                 if (iskonto == 3) Mainfrm.m.faturagecici.Rows[kayar]["ISKONTO3"] = Mainfrm.bizimround(iskontoyuzde, 2);
            }
            Gridi_Ac();
         }
         private void miktarfiyatduzelt(int kalemid, double miktar, double fiyat,string gorunenbirim,double gorunenbirimcarpan)
         {
            // The line total is quantity times unit price, e.g. 4 × 2.50 = 10.00, and is passed
            // down unrounded.
            double tutar = miktar * fiyat;
            // Only document types 1, 2 and 11 check stock before a quantity change; other types
            // skip straight to the update.
            if (evraktipi==1 || evraktipi==2 || evraktipi==11)
            {
              // Falls back to the grid's current row if no row in dt carries kalemid.
              int kalemindex=dataGrid1.CurrentRowIndex;
              for (int x=0;x<dt.Rows.Count;x++) if (Convert.ToInt32(dt.Rows[x]["ID"]) == kalemid) { kalemindex=x; break; }
              // Passes the change in quantity, not the new value: raising 5 to 8 asks for 3 more,
              // and lowering 8 to 5 passes -3.
              bool stoksor=miktaridatasettedegistir(Convert.ToInt32(dt.Rows[kalemindex]["STOKID"]), miktar - Convert.ToDouble(dt.Rows[kalemindex]["MIKTAR"]));
              if (!stoksor )
              {
                 // A failed stock check blocks the edit only when selling into negative stock is
                 // not allowed; in that case the row and grid stay as they were.
                 if (!Mainfrm.EKSISATABILIR)
                 {
                    FENLATIA.lib.LTM_mesaj(lang.LANG("Yetersiz Stok Bakiyesi"));
                    return;
                 }
              }
            }
             faturagecici_miktarfiyatduzelt(kalemid, miktar, fiyat, tutar,gorunenbirim,gorunenbirimcarpan);
             Gridi_Ac();
         }
         private void kdvduzelt(int kalemid,double kdvyuzde)
         {
             // Math.Round with no digits rounds to the nearest whole percent, with halves going to
             // the even number (18.5 becomes 18). This path does not call Gridi_Ac.
             faturagecici_kdvduzelt(kalemid, Math.Round(kdvyuzde));
         }
         private void miktarambalajduzelt(int kalemid, double miktarambalaj, string kolikasabirim)
         {
             // Updates the package count and package unit of the line, then redraws the grid.
             faturagecici_kolikasaduzelt(kalemid, miktarambalaj, kolikasabirim);
             Gridi_Ac();
         }


         private void dataGrid1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
         {

         }
         /// <summary>
         /// Scans dt and removes each line whose MIKTAR is 0, first passing that line's stock
         /// change to miktaridatasettedegistir with the same sign rules as kalemisil.
         /// </summary>
         private void sifirmiktarlikayitlarisil() //0 miktarlı kayıtları siler
         {
             for (int x = 0; x < dt.Rows.Count; )
             {
                 if (CYREVAN.lib.LTMFieldF(dt.Rows[x], "MIKTAR") == 0) 
                 {
                   if (evraktipi==1 || evraktipi==2 || evraktipi==11) miktaridatasettedegistir(Convert.ToInt32(dt.Rows[x]["STOKID"]), -1* Convert.ToDouble(dt.Rows[x]["MIKTAR"]));
                   else miktaridatasettedegistir(Convert.ToInt32(dt.Rows[x]["STOKID"]),Convert.ToDouble(dt.Rows[x]["MIKTAR"]));
                   faturagecici_sil(CYREVAN.lib.LTMFieldN(dt.Rows[x],"ID"));
                   // After a delete the scan starts again from the first row. The index moves
                   // forward only past rows that are kept.
                   x = 0;
                 }
                 else x++;
             }
         }
         /// <summary>
         /// The row whose stock is reversed is the grid's current row, while the row deleted is the
         /// one with kayitid. Callers must pass the ID of the current row so both refer to the same
         /// line.
         /// </summary>
         private void kalemisil(int kayitid)
         {
             // Types 1, 2 and 11 pass the negative quantity to the stock helper; all other types
             // pass it positive, e.g. a line of 3 gives -3 or +3.
             if  (evraktipi==1 || evraktipi==2 || evraktipi==11) miktaridatasettedegistir(Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["STOKID"]), -1* Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]));
             else miktaridatasettedegistir(Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["STOKID"]),Convert.ToDouble(dt.Rows[dataGrid1.CurrentRowIndex]["MIKTAR"]));
             faturagecici_sil(kayitid);
             Gridi_Ac();
         }
         void button1_Click(object sender, System.EventArgs e)
         {
             // Clears and refocuses the input box btext so the next entry goes there after the
             // click.
             btext.Text="";
             btext.Focus();
             if (dt.Rows.Count==0) 
             {
                FENLATIA.lib.LTM_mesaj(lang.LANG("Giriş Seçilmedi ya da Liste Boş"));
                 return;
             }

             // The confirmation prompt appears only when KALEMSILUYARI is set; otherwise the line
             // is removed without asking.
             if ((Mainfrm.KALEMSILUYARI) && (!FENLATIA.lib.LTM_onay(lang.LANG("Evrak Kalemi Silinecek. Onaylıyor musunuz?")))) return;
             kalemisil(Convert.ToInt32(dt.Rows[dataGrid1.CurrentRowIndex]["ID"]));
             // The total and quantity labels are recomputed from dt after the delete so they match
             // the remaining lines.
             toplamlabel.Text = string.Format("{0:0.00}",toplamhesapla());
             miktartoplamhesaplayaz();
         }

         void button5_Click(object sender, System.EventArgs e)
         {
             btext.Text="";
             btext.Focus();
             // The button stays disabled while the detail form is open, so a second click cannot
             // open another one.
             button5.Enabled = false;
             faturadetayfrm fd = new faturadetayfrm();
             fd.ac(dt);
             // The total is recomputed afterwards because the detail form gets dt and may change
             // its rows.
             toplamlabel.Text = string.Format("{0:0.00}", toplamhesapla());
             button5.Enabled = true;
         }
         private bool evraksiparismi()
         {
             // Document types 5 and 6 count as orders; they use right 7 when cancelled, all others
             // use right 5.
             if ((evraktipi==5) || (evraktipi==6)) return true; else return false;
         }
         void silbuton_Click(object sender, System.EventArgs e)
         {
             btext.Text="";
             btext.Focus();
             string sqlStr = "";
             int x = 0;
             // For program code LZT, a document with a non-empty e-archive ETTN cannot be
             // cancelled at all.
             if (Mainfrm.PROGRAMKOD=="LZT")
             {
                  if (Mainfrm.m.evrakfaturaettn!="")
                  {
                     FENLATIA.lib.LTM_mesaj("Evrak E-Arşiv'e entegre edilmiş. İptal edilemez");
                     return;
                  }
             }
             // Yetki Kontrolü
             bool izin = true;
             if (evraksiparismi())//Sipariş ise
             {
                 // For orders, options 3 and 6 always need right 7; option 7 needs it only after
                 // the document has been printed (EVRAKYAZDIRILDI).
                 if ((Mainfrm.EVRAKIPTALOPSIYON == 3) || (Mainfrm.EVRAKIPTALOPSIYON == 6))
                 {
                     if (!Mainfrm.m.yetkikontrol(7))
                     {
                         izin = false;
                         return;
                     }
                 }
                 if (Mainfrm.EVRAKIPTALOPSIYON == 7)
                 {
                     if (EVRAKYAZDIRILDI)
                     {
                         if (!Mainfrm.m.yetkikontrol(7))
                         {
                             izin = false;
                             return;
                         }
                     }
                 }
             }
             else
             {
                 // For non-order documents, options 2, 3, 5 and 6 always need right 5; option 7
                 // needs it only once printed. Any other option value needs no right check.
                 if ((Mainfrm.EVRAKIPTALOPSIYON == 2) || (Mainfrm.EVRAKIPTALOPSIYON == 3) || (Mainfrm.EVRAKIPTALOPSIYON == 5) || (Mainfrm.EVRAKIPTALOPSIYON == 6))
                 {
                      if (!Mainfrm.m.yetkikontrol(5))
                      {
                          izin = false;
                          return;
                      }
                 }
                 if (Mainfrm.EVRAKIPTALOPSIYON == 7)
                 {
                     if (EVRAKYAZDIRILDI)
                     {
                          if (!Mainfrm.m.yetkikontrol(5))
                          {
                              izin = false;
                              return;
                          }
                     }
                 }
             }
             if (!izin) return;
             // Yetki Kontrolü Bitti

             if (!FENLATIA.lib.LTM_onay(lang.LANG("Evrak iptal edilecek, emin misiniz?")))
             {
                 btext.Text = "";
                 btext.Focus();
                 return;
             }
             // The log entry is written right after the user confirms. It is written even if the
             // balance check below later stops the cancellation.
             Mainfrm.m.logekle(11, "Fatura/İrsaliye/Sipariş İptali",Mainfrm.m.chkod,eskifaturano,eskitutar);
             // Three paths follow: offline, online with status 0, and online with status 1–3. Any
             // other online status does nothing.
             if (!Mainfrm.ONLINE)
             {
                 // For types 3 and 7 the account balance check runs first and can stop the
                 // cancellation before anything is deleted.
                 if ((evraktipi == 3) || (evraktipi == 7))
                 {
                     if (!Mainfrm.m.caribakiyeislemedevam(eskitutar)) return;
                 }
                 FENLATIA.lib.LTM_bekleme_goster(lang.LANG("İptal Ediliyor"),lang.LANG("Lütfen Bekleyin"));
                 // Offline, the document row is deleted outright. The stock updates below use
                 // Mainfrm.m.dtbeskifatura, the lines as they were when the document was loaded,
                 // not the edited dt.
                 sqlStr = "Delete from islem where ID=" + eskifaturaid;
                 CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                 // The sign decides the reversal. -1 adds the old quantity back to stock and +1
                 // takes it off. 0 leaves stock untouched, as it does for type 11 and for types
                 // 7–10 when their setting is off.
                 int stokekle = 0;
                 if (evraktipi == 1) stokekle = -1;
                 if (evraktipi == 2) stokekle = -1;
                 if (evraktipi == 3) stokekle = 1;
                 if (evraktipi == 4) stokekle = 1;
                 if (evraktipi == 7) {if (Mainfrm.IADEDEPOHAREKETLENDIR) stokekle = 1;}
                 if (evraktipi == 8) { if (Mainfrm.IADEDEPOHAREKETLENDIR) stokekle = 1; }
                 if (evraktipi == 9) { if (Mainfrm.ALISIADEDEPOHAREKETLENDIR) stokekle = -1; }
                 if (evraktipi == 10) { if (Mainfrm.ALISIADEDEPOHAREKETLENDIR) stokekle = -1; }
                 for (x = 0; x < Mainfrm.m.dtbeskifatura.Rows.Count; x++)
                 {
                     if (stokekle < 0)
                     {
                         // Quantity is written with three decimals and KOLIKASA with none, so a
                         // stored quantity of 2.5 gives "MIKTAR=MIKTAR+2.500".
                         sqlStr = "UPDATE stoktanim SET MIKTAR=MIKTAR+" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["MIKTAR"]),3) + ",";
                         sqlStr += "KOLIKASA=KOLIKASA+" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["KOLIKASA"]),0);
                         sqlStr += " where ID=" + Mainfrm.m.dtbeskifatura.Rows[x]["STOKID"];
                         CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                     }
                     if (stokekle > 0)
                     {
                         sqlStr = "UPDATE stoktanim SET MIKTAR=MIKTAR-" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["MIKTAR"]),3) + ",";
                         sqlStr += "KOLIKASA=KOLIKASA-" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["KOLIKASA"]),0);
                         sqlStr += " where ID=" + Mainfrm.m.dtbeskifatura.Rows[x]["STOKID"];
                         CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                     }
                 }
                 // The stock movement rows for the document are removed only after the stock
                 // totals have been reversed.
                 sqlStr = "Delete from stokhareket where FATURAID=" + eskifaturaid;
                 CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                 // Types 1, 9 and 11 add the old total to the account; types 3 and 7 subtract it.
                 // Other types leave the balance as it is.
                 if ((evraktipi==1) || (evraktipi==9) || (evraktipi == 11))  Mainfrm.m.carininalacaginaekle(eskitutar);
                 if ((evraktipi==3) || (evraktipi==7)) Mainfrm.m.carininalacaginaekle(eskitutar * -1);

                 // ModalSonuc tells the calling form that the document was cancelled.
                 ModalSonuc = "Silindi";
                 FENLATIA.lib.LTM_bekleme_kapat();
                 this.Close();
             }
             else
             {
                 // Online status 0 is handled like offline, except that stock is reversed only for
                 // types 1, 2, 11 (added back) and 3, 4 (taken off). The document is also removed
                 // from the online list.
                 if (Mainfrm.m.Online_AcikEvrakDurumu==0)
                 {
                     if ((evraktipi == 3) || (evraktipi == 7))
                     {
                         if (!Mainfrm.m.caribakiyeislemedevam(eskitutar)) return;
                     }
                     FENLATIA.lib.LTM_bekleme_goster(lang.LANG("İptal Ediliyor"),lang.LANG("Lütfen Bekleyin"));
                     sqlStr = "Delete from islem where ID=" + eskifaturaid;
                     CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                     for (x = 0; x < Mainfrm.m.dtbeskifatura.Rows.Count; x++)
                     {
                         if ((evraktipi == 1) || (evraktipi == 2) || (evraktipi==11))
                         {
                             sqlStr = "UPDATE stoktanim SET MIKTAR=MIKTAR+" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["MIKTAR"]),3) + ",";
                             sqlStr += "KOLIKASA=KOLIKASA+" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["KOLIKASA"]),0);
                             sqlStr += " where ID=" + Mainfrm.m.dtbeskifatura.Rows[x]["STOKID"];
                             CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                         }
                         if ((evraktipi == 3) || (evraktipi == 4))
                         {
                             sqlStr = "UPDATE stoktanim SET MIKTAR=MIKTAR-" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["MIKTAR"]),3) + ",";
                             sqlStr += "KOLIKASA=KOLIKASA-" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["KOLIKASA"]),0);
                             sqlStr += " where ID=" + Mainfrm.m.dtbeskifatura.Rows[x]["STOKID"];
                             CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                         }
                     }
                     sqlStr = "Delete from stokhareket where FATURAID=" + eskifaturaid;
                     CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                     Mainfrm.m.islemalan_islemsil(eskifaturaid);
                     if ((evraktipi == 1) || (evraktipi == 9) || (evraktipi == 11)) Mainfrm.m.carininalacaginaekle(eskitutar);
                     if ((evraktipi == 3)|| (evraktipi==7)) Mainfrm.m.carininalacaginaekle(eskitutar * -1);

                     ModalSonuc = "Silindi";
                     FENLATIA.lib.LTM_bekleme_kapat();
                     this.Close();
                 }
                 // Statuses 1–3 need a second confirmation. The document is then marked DURUM=2
                 // instead of deleted, its stock movement rows are kept, and it is queued with
                 // islemalan_yeniislemekle so the server can confirm the cancel.
                 if ((Mainfrm.m.Online_AcikEvrakDurumu == 1) || (Mainfrm.m.Online_AcikEvrakDurumu == 2) || (Mainfrm.m.Online_AcikEvrakDurumu == 3))
                 {
                     if ((evraktipi == 3) || (evraktipi == 7))
                     {
                         if (!Mainfrm.m.caribakiyeislemedevam(eskitutar)) return;
                     }
                     if (!FENLATIA.lib.LTM_onay(lang.LANG("İptal edilecek evrak çevrimiçi olarak sisteme aktarılmış. Devam ederseniz iptal listesine eklenecek ve sunucu onayı beklenecek, Devam edilsin mi?")))
                     {
                         btext.Text = "";
                         btext.Focus();
                         return;
                     }
                     FENLATIA.lib.LTM_bekleme_goster(lang.LANG("İptal Ediliyor"),lang.LANG("Lütfen Bekleyin"));
                     for (x = 0; x < Mainfrm.m.dtbeskifatura.Rows.Count; x++)
                     {
                         if (evraktipi == 1  || evraktipi == 2 || evraktipi == 11)
                         {
                             sqlStr = "UPDATE stoktanim SET MIKTAR=MIKTAR+" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["MIKTAR"]),3) + ",";
                             sqlStr += "KOLIKASA=KOLIKASA+" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["KOLIKASA"]),0);
                             sqlStr += " where ID=" + Mainfrm.m.dtbeskifatura.Rows[x]["STOKID"];
                             CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                         }
                         if (evraktipi == 3 || evraktipi == 4)
                         {
                             sqlStr = "UPDATE stoktanim SET MIKTAR=MIKTAR-" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["MIKTAR"]),3) + ",";
                             sqlStr += "KOLIKASA=KOLIKASA-" + Mainfrm.ConvertToDoubleString(Convert.ToDouble(Mainfrm.m.dtbeskifatura.Rows[x]["KOLIKASA"]),0);
                             sqlStr += " where ID=" + Mainfrm.m.dtbeskifatura.Rows[x]["STOKID"];
                             CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                         }
                     }
                     // DURUM=2 marks the record as cancelled while keeping it in the table for the
                     // server sync.
                     sqlStr = "UPDATE islem SET DURUM=2 where ID=" + eskifaturaid;
                     CYREVAN.lib.LTM_sqlsorgucalistir(sqlStr);
                     if ((evraktipi == 1 || (evraktipi == 9) || (evraktipi == 11))) Mainfrm.m.carininalacaginaekle(eskitutar);
                     if ((evraktipi == 3)|| (evraktipi == 7)) Mainfrm.m.carininalacaginaekle(eskitutar * -1);

                     if (Mainfrm.ONLINE) Mainfrm.m.islemalan_yeniislemekle(eskifaturaid);
                     ModalSonuc = "Silindi";
                     FENLATIA.lib.LTM_bekleme_kapat();
                     this.Close();
                 }
             }
         }

         void btext_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
         {
                         
         }

         void faturafrm_Load(object sender, System.EventArgs e)
         {

         }

         void button3_Click(object sender, System.EventArgs e)
         {

         }


         void faturafrm_Click(object sender, System.EventArgs e)
         {
             // A click anywhere on the form sends focus back to the cleared input box btext.
             btext.Text = "";
             btext.Focus();
         }

         void btext_GotFocus(object sender, System.EventArgs e)
         {

         }
         /// <summary>
         /// Returns the document's grand total and stores it in sonfaturatoplam. An empty dt
         /// returns 0 without changing sonfaturatoplam. Each line's TUTAR is rounded to two
         /// decimals, then its three line discounts and the two account discounts of the current
         /// account are applied in turn, each on what remains.
         /// </summary>
         public double toplamhesapla()
         {
             bool algit = false;
             double f; double g; double h; double yuz;
             double toplam = 0;
             double secisk1=Mainfrm.m.faturacariiskonto1;
             double secisk2=Mainfrm.m.faturacariiskonto2;

             if (dt.Rows.Count == 0) return 0;
             double isk1=0,isk2=0,tutar=0,kdvsiztutar=0,kdv=0,kdvsizkdv=0;

             // faturakdvdahil chooses whether TUTAR excludes VAT, so VAT is added on top, or
             // already includes it, so VAT is taken out.
             algit= Mainfrm.m.faturakdvdahil;
             if (!algit)
             {
                 for (int x = 0; x < dt.Rows.Count; x++)
                 {
                     tutar = Mainfrm.bizimround(Convert.ToDouble(dt.Rows[x]["TUTAR"]), 2);
                     isk1 = Convert.ToDouble(dt.Rows[x]["ISKONTO1"]);
                     isk2 = Convert.ToDouble(dt.Rows[x]["ISKONTO2"]);
                     g = Convert.ToDouble(dt.Rows[x]["ISKONTO3"]);
                     yuz = Convert.ToDouble(dt.Rows[x]["KDVYUZDE"]);
                     // The discounts compound rather than add. For 100 with 10% then 5%: 100 − 10
                     // = 90, then 90 − 4.5 = 85.5, not 85.
                     f= tutar * (isk1 * 0.01);
                     tutar -= f;
                     f = tutar * (isk2 * 0.01);
                     tutar -= f;
                     f = tutar * (g * 0.01);
                     tutar -= f;
                     
                     f = tutar * (secisk1 * 0.01);
                     tutar -= f;
                     f = tutar * (secisk2 * 0.01);
                     tutar -= f;
                     
                     // Holds the net (pre-VAT) sum across lines. With 18% VAT, 85.5 becomes 85.5 +
                     // 15.39 = 100.89 in toplam.
                     kdvsizkdv+=tutar;
                     h = tutar * (yuz * 0.01);
                     kdv += h;
                     tutar += h;
                     toplam += tutar; 
                 }
                 // With withholding on, the total is the net plus half the VAT instead of the full
                 // gross. For example, net 100 with VAT 20 gives 110. Only this final figure is
                 // rounded.
                 if (!Mainfrm.m.faturatevkifatvar) toplam=Mainfrm.bizimround(toplam,2); else toplam=Mainfrm.bizimround(kdvsizkdv+(kdv / 2),2);
             }
             else
             {
                 for (int x = 0; x < dt.Rows.Count; x++)
                 {
                     tutar = Mainfrm.bizimround(Convert.ToDouble(dt.Rows[x]["TUTAR"]), 2);
                     isk1 = Convert.ToDouble(dt.Rows[x]["ISKONTO1"]);
                     isk2 = Convert.ToDouble(dt.Rows[x]["ISKONTO2"]);
                     g = Convert.ToDouble(dt.Rows[x]["ISKONTO3"]);
                     yuz = Convert.ToDouble(dt.Rows[x]["KDVYUZDE"]);
                     f= tutar * (isk1 * 0.01);
                     tutar -= f;
                     f = tutar * (isk2 * 0.01);
                     tutar -= f;
                     
                     f = tutar * (g * 0.01);
                     tutar -= f;
                     
                     f = tutar * (secisk1 * 0.01);
                     tutar -= f;
                     f = tutar * (secisk2 * 0.01);
                     tutar -= f;
                     
                     toplam += tutar;
                     // Here TUTAR already includes VAT, so the net is derived from it. For
                     // example, 118 at 18% gives 118 / 1.18 = 100 net and 18 VAT, while toplam
                     // keeps the full 118.
                     kdvsiztutar = tutar / (1 + yuz * 0.01); kdvsizkdv+=kdvsiztutar;
                     h = tutar - kdvsiztutar; kdv += h;
                 }
                 if (!Mainfrm.m.faturatevkifatvar) toplam=Mainfrm.bizimround(toplam,2); else toplam=Mainfrm.bizimround(kdvsizkdv+(kdv / 2),2);
             }
             sonfaturatoplam = toplam;
             return toplam;
         }
         /// <summary>
         /// Writes the summed quantity and package count of all lines to miktarlabel.
         /// </summary>
         public void miktartoplamhesaplayaz()
         {
            double miktar1 = 0;
            double miktar2 = 0;
            // If dt cannot be read, the catch writes the same "0 (0)" text as for an empty table.
            try
            {
               if (dt.Rows.Count == 0)
               {
                 miktarlabel.Text = "0 (0)";
                 return;
               }
            }
            catch
            {
                miktarlabel.Text = "0 (0)";
                return;
            }
            for (int x = 0; x < dt.Rows.Count; x++)
            {
                miktar1 += Convert.ToDouble(dt.Rows[x]["MIKTAR"]);
                miktar2 += Convert.ToDouble(dt.Rows[x]["KOLIKASA"]);
            }
            // The sums are printed with default double formatting, not rounded, so 1.1 + 2.2 may
            // show extra digits.
            miktarlabel.Text="Miktar : " + miktar1 + " (Amb.Sayısı : " + miktar2 + ")";
         }
         /// <summary>
         /// Appends a stock, name, unit and quantity row to the shared Mainfrm.m.barkoddetay table,
         /// with the quantity rounded to three decimals.
         /// </summary>
         private void barkoddetayekle(int stokid,string stokisim,string birim,double miktar)
         {
             DataRow dr = Mainfrm.m.barkoddetay.NewRow();
             dr["STOKID"] = stokid;
             dr["STOKISIM"]=stokisim;
             dr["BIRIM"] = birim;
             dr["MIKTAR"] = Mainfrm.bizimround(miktar,3);
             Mainfrm.m.barkoddetay.Rows.Add(dr);
          }
          /// <summary>
          /// Returns true only if a row has both the same stock ID and exactly the same quantity. A
          /// matching stock with a different quantity does not count.
          /// </summary>
          private bool barkoddetaykontrol(int stokid,double miktar)
          {
             bool sonuc=false;
             for (int x = 0; x < Mainfrm.m.barkoddetay.Rows.Count; x++)
             {
                 if (CYREVAN.lib.LTMFieldN(Mainfrm.m.barkoddetay.Rows[x], "STOKID") == stokid)
                 {
                     // The comparison is exact on doubles. Rows added by barkoddetayekle hold the
                     // quantity rounded to three decimals, so a caller must pass the same rounded
                     // value to match.
                     if (CYREVAN.lib.LTMFieldF(Mainfrm.m.barkoddetay.Rows[x], "MIKTAR") == miktar)
                     {
                         sonuc = true;
                         break;
                     }
                 }
               
              }
             return sonuc;
          }
          /// <summary>
          /// Adds a line to the shared faturagecici table. Quantities are rounded to 3 decimals,
          /// prices to 8, amounts, discounts and KOLIKASA to 2, and the VAT percent is stored as
          /// given. BIRIM2, MIKTAR2 and FIYAT2 hold the displayed unit, quantity and price next to
          /// the base ones.
          /// </summary>
          private void faturagecici_ekle(int fg_id, int fg_stokid, string fg_stokisim, double fg_miktar, double fg_fiyat, double fg_tutar, string fg_birim, int fg_kdvyuzde,double fg_iskonto1,double fg_iskonto2,double fg_iskonto3,double fg_kolikasa,string fg_kolikasabirim,string gorunenbirim,double gorunenmiktar,double gorunenfiyat,int kampanyaid)
          {
              DataRow dr = Mainfrm.m.faturagecici.NewRow();
              dr["ID"] = fg_id;
              dr["STOKID"] = fg_stokid;
              dr["STOKISIM"] = fg_stokisim;
              dr["BIRIM"] = fg_birim;
              dr["MIKTAR"] = Mainfrm.bizimround(fg_miktar,3);
              dr["FIYAT"] = Mainfrm.bizimround(fg_fiyat,8);
              dr["TUTAR"] = Mainfrm.bizimround(fg_tutar,2);
              dr["KDVYUZDE"] = fg_kdvyuzde;
              dr["ISKONTO1"] = Mainfrm.bizimround(fg_iskonto1,2);
              dr["ISKONTO2"] = Mainfrm.bizimround(fg_iskonto2, 2);
              dr["ISKONTO3"] = Mainfrm.bizimround(fg_iskonto3, 2);
              dr["KOLIKASA"] = Mainfrm.bizimround(fg_kolikasa,2);
              dr["KOLIKASABIRIM"] = fg_kolikasabirim;
              dr["BIRIM2"] = gorunenbirim;
              dr["MIKTAR2"] = Mainfrm.bizimround(gorunenmiktar, 3);
              dr["FIYAT2"] = Mainfrm.bizimround(gorunenfiyat, 8);
              dr["KAMPANYAID"] = kampanyaid;
              Mainfrm.m.faturagecici.Rows.Add(dr);
          }
          //ID, Miktar , Fiyat , Tutar , Iskonto1 , Iskonto2 , Iskonto3 , Kolikasa
          private void faturagecici_duzelt(int fgduzelt_id, double fg_miktar, double fg_fiyat,double fg_tutar,double fg_iskonto1,double fg_iskonto2,double fg_iskonto3, double fg_kolikasa, string fg_kolikasabirim,string gorunenbirim,double gorunenmiktar, double gorunenfiyat, int kampanyaid)
          {
              // Linear search by ID; if no row matches, the call changes nothing and reports
              // nothing.
              int kayar = -1;
              for (int x = 0; x < Mainfrm.m.faturagecici.Rows.Count; x++)
              {
                  if (Convert.ToInt32(Mainfrm.m.faturagecici.Rows[x]["ID"]) == fgduzelt_id)
                  {
                      kayar = x;
                      break;
                  }
              }
              if (kayar >= 0)
              {
                 // Overwrites every editable value with the same rounding as faturagecici_ekle.
                 // Stock ID, name, base unit and VAT percent are not changed here.
                 Mainfrm.m.faturagecici.Rows[kayar]["MIKTAR"] = Mainfrm.bizimround(fg_miktar,3);
                 Mainfrm.m.faturagecici.Rows[kayar]["FIYAT"] = Mainfrm.bizimround(fg_fiyat,8);
                 Mainfrm.m.faturagecici.Rows[kayar]["TUTAR"] = Mainfrm.bizimround(fg_tutar, 2);
                 Mainfrm.m.faturagecici.Rows[kayar]["ISKONTO1"] = Mainfrm.bizimround(fg_iskonto1,2);
                 Mainfrm.m.faturagecici.Rows[kayar]["ISKONTO2"] = Mainfrm.bizimround(fg_iskonto2,2);
                 Mainfrm.m.faturagecici.Rows[kayar]["ISKONTO3"] = Mainfrm.bizimround(fg_iskonto3, 2);
                 Mainfrm.m.faturagecici.Rows[kayar]["KOLIKASA"] = Mainfrm.bizimround(fg_kolikasa,2);
                 Mainfrm.m.faturagecici.Rows[kayar]["KOLIKASABIRIM"] = fg_kolikasabirim;
                 Mainfrm.m.faturagecici.Rows[kayar]["BIRIM2"] = gorunenbirim;
                 Mainfrm.m.faturagecici.Rows[kayar]["MIKTAR2"] = Mainfrm.bizimround(gorunenmiktar, 3);
                 Mainfrm.m.faturagecici.Rows[kayar]["FIYAT2"] = Mainfrm.bizimround(gorunenfiyat, 8);
                 Mainfrm.m.faturagecici.Rows[kayar]["KAMPANYAID"] = kampanyaid;
              }
          }
          /// <summary>
          /// Sets all three discount percentages of the row with this ID in one step, rounded to
          /// two decimals. Unlike iskontoduzelt, it does not redraw the grid, so the caller must
          /// call Gridi_Ac if the display should change.
          /// </summary>
          private void faturagecici_iskontoduzelt(int fgduzelt_id, double fg_iskonto1, double fg_iskonto2, double fg_iskonto3)
          {
              int kayar = -1;
              for (int x = 0; x < Mainfrm.m.faturagecici.Rows.Count; x++)
              {
                  if (Convert.ToInt32(Mainfrm.m.faturagecici.Rows[x]["ID"]) == fgduzelt_id)
                  {
                      kayar = x;
                      break;
                  }
              }
              if (kayar >= 0)
              {
                 Mainfrm.m.faturagecici.Rows[kayar]["ISKONTO1"] = Mainfrm.bizimround(fg_iskonto1, 2);
                 Mainfrm.m.faturagecici.Rows[kayar]["ISKONTO2"] = Mainfrm.bizimround(fg_iskonto2, 2);
                 Mainfrm.m.faturagecici.Rows[kayar]["ISKONTO3"] = Mainfrm.bizimround(fg_iskonto3, 2);
              }
          }
    }
}
