/*
 * Lays out the footer lines of an invoice form and prints the form's character grid on a mobile
 * printer. alttoplamlariayarla reads the totals fields and places each footer line through
 * sayfayayerlestir at row KALEMBASLANGIC plus the shared kalemsayisi counter. Every placed line
 * advances that counter, so the order of the steps is also the order of the rows. The
 * variable-rate helpers sort their parallel rate and amount lists and feed each pair to the same
 * line writer, alttoplamaciklamayaz. bluebirdPrint then sends the sayfa grid row by row, splitting
 * it into sheets of KAGITBOYU rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace LorriNo
{
    public partial class faturayazdirfrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rounds to three decimals with Mainfrm.bizimround, converts the value with ToString and
        /// swaps every "." for ",", so text "12.5" comes back as "12,5".
        /// </summary>
        private string mstrgetir(double deger)
        {
            deger = Mainfrm.bizimround(deger, 3);
            string s=deger.ToString();
            return Mainfrm.StringReplace(s,".",",");
        }
        /// <summary>
        /// Returns the first decimal count from 0 to 3 at which bizimround leaves the value
        /// unchanged. If none of them does, it returns 4, which is also what the check at 4
        /// returns.
        /// </summary>
        private int scalegetir(double deger)
        {
            if (Mainfrm.bizimround(deger, 0) == deger) return 0;
            if (Mainfrm.bizimround(deger, 1) == deger) return 1;
            if (Mainfrm.bizimround(deger, 2) == deger) return 2;
            if (Mainfrm.bizimround(deger, 3) == deger) return 3;
            if (Mainfrm.bizimround(deger, 4) == deger) return 4;
            return 4;
        }
        /// <summary>
        /// Writes the footer in a fixed order, one line per enabled flag. A non-empty matching *S
        /// field replaces the default label. Lines passed with sifirsaatla true are dropped when
        /// their amount is zero and use no row.
        /// </summary>
        private void alttoplamlariayarla()
        {
            // Shifts the row counter by ALTTOPLAMBASLANGIC, so the first footer line lands that
            // many rows further down than the counter would otherwise point.
            kalemsayisi += ALTTOPLAMBASLANGIC;
            string cariiskonto1metni, scarifark1, scarifark2, cariiskonto2metni,tahsilattipi, sorgu;
            if (MALTOPLAM)
                if (MALTOPLAMS == "") alttoplamaciklamayaz("Mal Toplam      :", maltoplam,false); else alttoplamaciklamayaz(MALTOPLAMS, maltoplam,false);
            if (KALEMISKONTOTOPLAM)
                if (KALEMISKONTOTOPLAMS == "") alttoplamaciklamayaz("Kalem Isk.Top.  :", kit, true); else alttoplamaciklamayaz(KALEMISKONTOTOPLAMS, kit, true);
            if (CARIISKONTOTOPLAM)
                if (CARIISKONTOTOPLAMS == "") alttoplamaciklamayaz("Cari Iskonto    :", cit, true); else alttoplamaciklamayaz(CARIISKONTOTOPLAMS, cit, true);
            // Both labels start empty, so a percentage text whose length matches no branch leaves
            // an empty label.
            scarifark1 = ""; scarifark2 = "";
            if (CARIISKONTO1TOPLAM)
            {
                cariiskonto1metni = ciskonto1yuzde.ToString();
                // The padding keeps every label 17 characters wide, like "Mal Toplam      :".
                // Example: the text "12.5" has length 4 and gives "Ch.İsk1 (%12.5) :" (10 + 4 + 3
                // characters).
                if (CARIISKONTO1TOPLAMS == "")
                {
                    if (cariiskonto1metni.Length == 0) scarifark1 = "Ch.İsk1 (%0)    :";
                    if (cariiskonto1metni.Length == 1) scarifark1 = "Ch.İsk1 (%" + cariiskonto1metni + ")    :";
                    if (cariiskonto1metni.Length == 2) scarifark1 = "Ch.İsk1 (%" + cariiskonto1metni + ")   :";
                    if (cariiskonto1metni.Length == 3) scarifark1 = "Ch.İsk1 (%" + cariiskonto1metni + ")  :";
                    if (cariiskonto1metni.Length == 4) scarifark1 = "Ch.İsk1 (%" + cariiskonto1metni + ") :";
                    if (cariiskonto1metni.Length == 5) scarifark1 = "Ch.İsk1(%" + cariiskonto1metni + ") :";
                    if (cariiskonto1metni.Length == 6) scarifark1 = "Ch.İsk1(%" + cariiskonto1metni + "):";
                }
                else
                {
                    scarifark1 = CARIISKONTO1TOPLAMS;
                }
            }
            if (CARIISKONTO2TOPLAM)
            {
                cariiskonto2metni = ciskonto2yuzde.ToString();
                if (cariiskonto2metni.Length == 0) scarifark2 = "Ch.İsk2 (%0)    :";
                if (cariiskonto2metni.Length == 1) scarifark2 = "Ch.İsk2 (%" + cariiskonto2metni + ")    :";
                if (cariiskonto2metni.Length == 2) scarifark2 = "Ch.İsk2 (%" + cariiskonto2metni + ")   :";
                if (cariiskonto2metni.Length == 3) scarifark2 = "Ch.İsk2 (%" + cariiskonto2metni + ")  :";
                if (cariiskonto2metni.Length == 4) scarifark2 = "Ch.İsk2 (%" + cariiskonto2metni + ") :";
                if (cariiskonto2metni.Length == 5) scarifark2 = "Ch.İsk2(%" + cariiskonto2metni + ") :";
                if (cariiskonto2metni.Length == 6) scarifark2 = "Ch.İsk2(%" + cariiskonto2metni + "):";
                // The custom label is applied after the default is built, which has the same
                // effect as the if/else used for discount 1.
                if (CARIISKONTO2TOPLAMS != "") scarifark2 = CARIISKONTO2TOPLAMS;
            }
            // Both labels are ready before either line is placed. With sifirsaatla true, a zero
            // discount prints nothing.
            if (CARIISKONTO1TOPLAM) alttoplamaciklamayaz(scarifark1, ci1t, true);
            if (CARIISKONTO2TOPLAM) alttoplamaciklamayaz(scarifark2, ci2t, true);

            if (ISKONTOTOPLAM)
                if (ISKONTOTOPLAMS == "") alttoplamaciklamayaz("Iskonto Toplam  :", it, true); else alttoplamaciklamayaz(ISKONTOTOPLAMS, it, true);
            // The fixed-rate base and KDV lines also skip zero amounts, while the overall Matrah
            // and KDV Toplam lines print even at zero.
            if (MATRAH1) alttoplamaciklamayaz("Matrah(%1)      :", matrah1, true);
            if (MATRAH8) alttoplamaciklamayaz("Matrah(%8)      :", matrah8, true);
            if (MATRAH18) alttoplamaciklamayaz("Matrah(%18)     :", matrah18, true);
            if (MATRAH25) alttoplamaciklamayaz("Matrah(%25)     :", matrah25, true);
            if (MATRAHDEGISKEN) { alttoplamdegiskenmatrahyaz(); }
            if (MATRAH)
                if (MATRAHS == "") alttoplamaciklamayaz("Matrah          :", aratoplam, false); else alttoplamaciklamayaz(MATRAHS, aratoplam, false);
            if (KDV1TOPLAM) alttoplamaciklamayaz("KDV(%1)         :", kdv1toplam, true);
            if (KDV8TOPLAM) alttoplamaciklamayaz("KDV(%8)         :", kdv8toplam, true);
            if (KDV18TOPLAM) alttoplamaciklamayaz("KDV(%18)        :", kdv18toplam, true);
            if (KDV25TOPLAM) alttoplamaciklamayaz("KDV(%25)        :", kdv25toplam, true);
            if (KDVDEGISKEN) { alttoplamdegiskenkdvyaz(); }
            if (KDVTOPLAM)
                if (KDVTOPLAMS == "") alttoplamaciklamayaz("KDV Toplam      :", kdvtoplam, false); else alttoplamaciklamayaz(KDVTOPLAMS, kdvtoplam, false);

            // The withholding lines also need KDVTOPLAM to be enabled, and they print even when
            // zero.
            if (tevkifatvar)
            {
                if (KDVTOPLAM) alttoplamaciklamayaz("Tevkifat        :", tevkifattoplam, false);
                if (KDVTOPLAM) alttoplamaciklamayaz("Tev.Beyan KDV   :", tevkifatbeyankdv, false);
            }


            if (GENELTOPLAM)
                if (GENELTOPLAMS == "") alttoplamaciklamayaz("Genel Toplam    :", faturatoplam, false); else alttoplamaciklamayaz(GENELTOPLAMS, faturatoplam, false);

            if (FATURAALTIGENELTOPLAMYAZIYLA)
            {
                // Placed at KALEMBASLANGIC + kalemsayisi with no +1 and at column STOKKODX, then
                // the counter advances.
                sayfayayerlestir(STOKKODX, KALEMBASLANGIC + kalemsayisi, "Yalnız: " + rakyazf(faturatoplam)); kalemsayisi++;
            }

            if (FATURATAHSILAT)
            {
                // Returns one row per ISLEMTIPI from 0 to 3, tagged N, C, S and P, each holding
                // the sum of TUTAR over islem rows linked by BAGLIFATURAID. There is no ORDER BY,
                // so the print order follows whatever order the database returns.
                sorgu = "select 'N' as TIP,SUM(i.TUTAR) as TUTAR from islem i";
                sorgu += " where i.BAGLIFATURAID=" + faturaid.ToString();
                sorgu += " and i.ISLEMTIPI=0";
                sorgu += " UNION";
                sorgu += " select 'C' as TIP,SUM(i.TUTAR) as TUTAR from islem i";                
                sorgu += " where i.BAGLIFATURAID=" + faturaid.ToString();
                sorgu += " and i.ISLEMTIPI=1";
                sorgu += " UNION";
                sorgu += " select 'S' as TIP,SUM(i.TUTAR) as TUTAR from islem i";
                sorgu += " where i.BAGLIFATURAID=" + faturaid.ToString();
                sorgu += " and i.ISLEMTIPI=2";
                sorgu += " UNION";
                sorgu += " select 'P' as TIP,SUM(i.TUTAR) as TUTAR from islem i";
                sorgu += " where i.BAGLIFATURAID=" + faturaid.ToString();
                sorgu += " and i.ISLEMTIPI=3";
                
                DataTable d = CYREVAN.lib.LTM_sqlsorgugetir(sorgu);
                
                for (int j = 0; j < d.Rows.Count; j++)
                {
                    tahsilattipi = d.Rows[j]["TIP"].ToString();
                    double tutar;
                    try
                    {
                        tutar = Convert.ToDouble(d.Rows[j]["TUTAR"]);
                    }
                    catch
                    {
                        tutar = 0;
                    }
                    if (tutar <= 0) continue;
                    if (tahsilattipi == "N")
                    {
                        // The +1 leaves one empty row after the last line from
                        // alttoplamaciklamayaz, whose counter already points at the next free row.
                        // Each printed payment advances the counter, so payment lines follow one
                        // another.
                        sayfayayerlestir(STOKKODX, KALEMBASLANGIC + kalemsayisi + 1, "Nakit Tahsilat      : " + string.Format("{0:0.00}", tutar)); kalemsayisi++;
                    }

                    if (tahsilattipi == "C")
                    {
                        sayfayayerlestir(STOKKODX, KALEMBASLANGIC + kalemsayisi + 1, "Çek Tahsilat        : " + string.Format("{0:0.00}", tutar)); kalemsayisi++;
                    }

                    if (tahsilattipi == "S")
                    {
                        sayfayayerlestir(STOKKODX, KALEMBASLANGIC + kalemsayisi + 1, "Senet Tahsilat      : " + string.Format("{0:0.00}", tutar)); kalemsayisi++;
                    }

                    if (tahsilattipi == "P")
                    {
                        sayfayayerlestir(STOKKODX, KALEMBASLANGIC + kalemsayisi + 1, "Pos Tahsilat        : " + string.Format("{0:0.00}", tutar)); kalemsayisi++;
                    }
                }
                d.Dispose();
            }

            // Runs when ALTCARIBAKIYELERI is below 2, or exactly 2 with altcari false. Any value
            // above 2 skips the whole balance block.
            if (!(Mainfrm.ALTCARIBAKIYELERI >= 2 && (Mainfrm.m.altcari || Mainfrm.ALTCARIBAKIYELERI != 2)))
            {
                if (HARICBAKIYE)
                {
                    // sonbakiye starts as the raw balance; an "A" side flips it negative, so positive
                    // means Borc and negative means Alacak in the lines below. Example: bakiye 150
                    // with "A" gives sonbakiye = -150.
                    double sonbakiye=Mainfrm.m.bakiye; if (Mainfrm.m.bakiye > 0 && Mainfrm.m.borcalacak=="B") sonbakiye=Mainfrm.m.bakiye;
                    if (Mainfrm.m.bakiye > 0 && Mainfrm.m.borcalacak == "A") sonbakiye = Mainfrm.m.bakiye * (-1);
                    if (Mainfrm.m.bakiye == 0) sonbakiye = 0;
                    double oncekibakiye=0;
                    // sonbakiye is the balance after this document, so the previous balance is recovered
                    // by undoing the document: types 1, 9 and 11 subtract the total, types 3 and 7
                    // add it back. For any other type oncekibakiye stays 0 and prints as a zero balance.
                    if (evraktipi == 1 || evraktipi == 9 || evraktipi==11) oncekibakiye = sonbakiye - faturatoplam;
                    if (evraktipi == 3 || evraktipi == 7) oncekibakiye = sonbakiye + faturatoplam;

                	// Prints one line: zero as is, negative as its absolute value with "(Alacak)",
                	// positive with "(Borc)". Example: sonbakiye -150, evraktipi 1, faturatoplam
                	// 100 gives -250, printed as "250.00 (Alacak)". With evraktipi 3 it gives -50,
                	// printed as "50.00 (Alacak)".
                	if (HARICBAKIYES!="")
                	{
		                if (oncekibakiye==0) sayfayayerlestir(STOKKODX,(KALEMBASLANGIC+kalemsayisi+1), HARICBAKIYES+string.Format("{0:0.00}", oncekibakiye));
		                if (oncekibakiye<0) sayfayayerlestir(STOKKODX,(KALEMBASLANGIC+kalemsayisi+1), HARICBAKIYES+string.Format("{0:0.00}", (oncekibakiye*-1)) +" (Alacak)");
		                if (oncekibakiye>0) sayfayayerlestir(STOKKODX,(KALEMBASLANGIC+kalemsayisi+1), HARICBAKIYES+string.Format("{0:0.00}", oncekibakiye) +" (Borc)");
                	}
                	else
                	{
		                if (oncekibakiye==0) sayfayayerlestir(STOKKODX,(KALEMBASLANGIC+kalemsayisi+1), "Önceki Bakiyeniz    : "+string.Format("{0:0.00}", oncekibakiye));
		                if (oncekibakiye<0) sayfayayerlestir(STOKKODX,(KALEMBASLANGIC+kalemsayisi+1), "Önceki Bakiyeniz    : "+string.Format("{0:0.00}", (oncekibakiye*-1)) +" (Alacak)");
		                if (oncekibakiye>0) sayfayayerlestir(STOKKODX,(KALEMBASLANGIC+kalemsayisi+1), "Önceki Bakiyeniz    : "+string.Format("{0:0.00}", oncekibakiye) +" (Borc)");
                	}
                	// For any number, exactly one of the three comparisons holds, so the block
                	// uses exactly one row.
                	kalemsayisi++;
                }
                

                if (SIMDIKIBAKIYE)
                {
                    // Type 11 gets a previous-balance line above but no document-amount line here.
                    if (evraktipi == 1 || evraktipi == 9 || evraktipi == 3 || evraktipi == 7)
                    {
                    	if (SIMDIKIBAKIYES!="")
                    	{
		                    sayfayayerlestir(STOKKODX,(KALEMBASLANGIC+kalemsayisi+1), SIMDIKIBAKIYES+string.Format("{0:0.00}", faturatoplam));
		                }
		                else
		                {
		                    sayfayayerlestir(STOKKODX,(KALEMBASLANGIC+kalemsayisi+1), "Evrak Tutarı        : "+string.Format("{0:0.00}", faturatoplam));
		                }
		                kalemsayisi++;
                    }
                }

                if (SONBAKIYE)
                {
                	if (SONBAKIYES!="")
                	{
                    	// The text comes straight from bakiyelabel, so its format and sign follow
                    	// whatever that label currently shows.
                    	sayfayayerlestir(STOKKODX, (KALEMBASLANGIC + kalemsayisi + 1), SONBAKIYES +Mainfrm.m.bakiyelabel.Text);
                	}
	                else
	                {
                    	sayfayayerlestir(STOKKODX, (KALEMBASLANGIC + kalemsayisi + 1), "Son Hesap Bakiyeniz : " +Mainfrm.m.bakiyelabel.Text);
	                }
                    kalemsayisi++;
                }

                if (SONCEKBAKIYE)
                {
                    // A zero or negative cheque balance prints nothing and uses no row. The same
                    // rule applies to the promissory-note balance below.
                    if (Mainfrm.m.cekbakiye > 0)
                    {
                    	if (SONCEKBAKIYES!="")
                    	{
		                    sayfayayerlestir(STOKKODX, (KALEMBASLANGIC + kalemsayisi + 1), SONCEKBAKIYES + string.Format("{0:0.00}", Mainfrm.m.cekbakiye));
		                }
		                else
		                {
		                    sayfayayerlestir(STOKKODX, (KALEMBASLANGIC + kalemsayisi + 1), "Son Çek Bakiyeniz : " + string.Format("{0:0.00}", Mainfrm.m.cekbakiye));
		                }
                        kalemsayisi++;
                    }
                }

                if (SONSENETBAKIYE)
                {
                    if (Mainfrm.m.senetbakiye > 0)
                    {
                    	if (SONSENETBAKIYES!="")
                    	{
		                    sayfayayerlestir(STOKKODX, (KALEMBASLANGIC + kalemsayisi + 1), SONSENETBAKIYES + string.Format("{0:0.00}", Mainfrm.m.senetbakiye));
		                }
		                else
		                {
		                    sayfayayerlestir(STOKKODX, (KALEMBASLANGIC + kalemsayisi + 1), "Son Senet Bakiyeniz : " + string.Format("{0:0.00}", Mainfrm.m.senetbakiye));
		                }
                        kalemsayisi++;
                    }
                }
            }

            if (VADETARIH)
            {
                // Only the value -1 produces a line here. The date is today plus
                // Mainfrm.m.muafiyet days, and the label VADETARIHS has no default text.
                if (VADETARIHY == -1)
                {
                    sayfayayerlestir(STOKKODX, (KALEMBASLANGIC + kalemsayisi + 1), VADETARIHS + string.Format("{0:dd.MM.yyyy}", DateTime.Now.AddDays(Mainfrm.m.muafiyet)));
                    kalemsayisi++;
                }
            }
        }
        /// <summary>
        /// Puts the label 21 columns left of the amount, clamped to column 1: TUTARX 60 gives 39,
        /// and TUTARX 15 gives 1. The zero check comes before any write, so a skipped line uses no
        /// row. With labels turned off, the amount still prints and the row is still used.
        /// </summary>
        private void alttoplamaciklamayaz(string aciklama, double tutar, bool sifirsaatla)
        {
            int altx;
            if (TUTARX > 21) altx = TUTARX - 21; else altx = 1;
            if (sifirsaatla && tutar == 0) return;
            if (ALTTOPLAMACIKLAMALARIYAZ) { sayfayayerlestir(altx, (KALEMBASLANGIC + kalemsayisi), aciklama); }
            sayfayaayarliyerlestir(TUTARX, (KALEMBASLANGIC + kalemsayisi), TUTARY, string.Format("{0:0.00}", tutar));
            kalemsayisi++;
            return;
        }
        /// <summary>
        /// Row i pairs degiskenmatrah_oran[i] with degiskenmatrah_tutar[i]. The DataView sorts the
        /// pairs by ascending rate, and one line is placed per rate.
        /// </summary>
        private void alttoplamdegiskenmatrahyaz()
        {
            string aciklama = "Matrah";
            DataTable dtt;
            int i;
            DataView dvv;
            string satir;
            double tutar;
            if (MATRAHDEGISKENS != "") aciklama = MATRAHDEGISKENS;
            dtt = new DataTable();
            dtt.Columns.Add("ORAN", typeof(double));
            dtt.Columns.Add("TUTAR", typeof(double));
            for (i = 0; i < degiskenmatrah_oran.Count; i++) dtt.Rows.Add(new object[] { degiskenmatrah_oran[i], degiskenmatrah_tutar[i] });
            dvv = dtt.DefaultView;
            dvv.Sort = "ORAN";
            for (i = 0; i < dvv.Count; i++)
            {
                satir = aciklama + "(" + dvv[i]["ORAN"].ToString() + ")";
                // Pads the label to 16 characters and adds ":", giving 17 like the fixed labels:
                // "Matrah(8)" has 9 characters and gets 7 spaces. A label of 16 or more characters
                // gets no padding.
                satir = satir + stringofchar(" ", 16 - satir.Length) + ":";
                tutar = 0;
                try
                {
                    // A failed conversion leaves the amount at 0, which still prints because
                    // sifirsaatla is false.
                    tutar = Convert.ToDouble(dvv[i]["TUTAR"]);
                }
                catch
                {
                }
                alttoplamaciklamayaz(satir, tutar, false);
            }
            dvv.Dispose(); dtt.Dispose();
        }
        /// <summary>
        /// Repeats s count times, so a count of zero or less returns "".
        /// </summary>
        private string stringofchar(string s, int count)
        {
            string sonuc = "";
            for (int i = 0; i < count; i++) { sonuc = sonuc + s; }
            return sonuc;
        }
        /// <summary>
        /// Works the same way as the variable base lines, using the degiskenkdv lists and the
        /// default label "Kdv".
        /// </summary>
        private void alttoplamdegiskenkdvyaz()
        {
            string aciklama = "Kdv";
            DataTable dtt;
            int i;
            DataView dvv;
            string satir;
            double tutar;
            if (KDVDEGISKENS != "") aciklama = KDVDEGISKENS;
            dtt = new DataTable();
            dtt.Columns.Add("ORAN", typeof(double));
            dtt.Columns.Add("TUTAR", typeof(double));
            for (i = 0; i < degiskenkdv_oran.Count; i++) dtt.Rows.Add(new object[] { degiskenkdv_oran[i], degiskenkdv_tutar[i] });
            dvv = dtt.DefaultView;
            dvv.Sort = "ORAN";
            for (i = 0; i < dvv.Count; i++)
            {
                satir = aciklama + "(" + dvv[i]["ORAN"].ToString() + ")";
                satir = satir + stringofchar(" ", 16 - satir.Length) + ":";
                tutar = 0;
                try
                {
                    tutar = Convert.ToDouble(dvv[i]["TUTAR"]);
                }
                catch
                {
                }
                alttoplamaciklamayaz(satir, tutar, false);
            }
            dvv.Dispose(); dtt.Dispose();
        }
        public void gonderilenishowet(byte[] b)
        {
            string s = "";
            // Each byte becomes the char with the same code. The ">" and "<" marks make leading
            // and trailing spaces visible: bytes 65 and 66 show as ">AB<".
            for (int j = 0; j < b.Length; j++) s = s + (char)b[j];
            s = ">" + s + "<";
            MessageBox.Show(s);
        }
        /// <summary>
        /// Prints the sayfa grid one row per call. It stops early once sonrasindabilgivarmi reports
        /// no more content, and it prompts for a new sheet every KAGITBOYU rows.
        /// </summary>
        public void bluebirdPrint()
        {
            System.Threading.Thread.Sleep(1000);
            Bluebird.BIP.Printer.Printer rp = new Bluebird.BIP.Printer.Printer();
            // Waits one second, then opens port 0. Only IsOpened returning false stops the print,
            // with a message that blames the battery.
            rp.Open(0);
            int vi;
            string scount;

            if (!rp.IsOpened())
            {
                MessageBox.Show("Fiş Yazdırılamıyor, Pil Yetersiz");
                return;
            }
            else if (sayfasayisigetir() > 1)
            {
                Mainfrm.m.mesaj("Dikkat : Bu evrak " + sayfasayisigetir().ToString() + " sayfadan oluşuyor. Diğer sayfaları da hazır bulundurun");
            }
            // The buffer is one element longer than the row width. Its last element is never
            // assigned, so it stays 0 and is sent with each full row.
            byte[] b = new byte[SAYFABOYUX + 1];

            rp.SetDensity(4);

            for (vi = 0; vi < SAYFABOYUY; vi++)
            {
                scount = "";
                for (int oi = 0; oi < SAYFABOYUX; oi++)
                {
                    // The (byte) cast keeps only the low 8 bits of each grid character.
                    b[oi] = (byte)sayfa[oi, vi];
                    scount += sayfa[oi, vi];
                }

                // The line feed overwrites the last grid column, so column SAYFABOYUX-1 never
                // reaches the printer.
                b[SAYFABOYUX - 1] = 10;
                rp.PrintText(bytestostring(b, SAYFABOYUX + 1), 2);

                if (!sonrasindabilgivarmi(vi))
                {
                    // Feeds single line feeds until vi reaches a multiple of KAGITBOYU, then
                    // stops. With KAGITBOYU 60 and vi 45 it sends 15 feeds, and if vi is already a
                    // multiple it sends none.
                    while (vi % KAGITBOYU > 0) { b[0] = 10; rp.PrintText(bytestostring(b, 1), 2); vi++; }
                    break;
                }

                // The check runs after row vi has printed. With KAGITBOYU 60, rows 0 to 60 go on
                // the first sheet, then the prompt asks for sheet 2 (60 / 60 + 1).
                if (vi % KAGITBOYU == 0 && vi > 0)
                {
                    // Blanks the row to spaces, then writes the continuation notice into its first
                    // 25 bytes.
                    for (int oi = 0; oi < SAYFABOYUX; oi++) b[oi] = (byte)32;

                    b[0] = (byte)'D';
                    b[1] = (byte)'e';
                    b[2] = (byte)'v';
                    b[3] = (byte)'a';
                    b[4] = (byte)'m';
                    b[5] = (byte)'i';
                    b[6] = (byte)' ';
                    b[7] = (byte)'T';
                    b[8] = (byte)'a';
                    b[9] = (byte)'k';
                    b[10] = (byte)'i';
                    b[11] = (byte)'p';
                    b[12] = (byte)' ';
                    b[13] = (byte)'E';
                    b[14] = (byte)'d';
                    b[15] = (byte)'e';
                    b[16] = (byte)'n';
                    b[17] = (byte)' ';
                    b[18] = (byte)'S';
                    b[19] = (byte)'a';
                    b[20] = (byte)'y';
                    b[21] = (byte)'f';
                    b[22] = (byte)'a';
                    b[23] = (byte)'d';
                    b[24] = (byte)'a';

                    b[SAYFABOYUX - 1] = 10;
                    rp.PrintText(bytestostring(b, SAYFABOYUX + 1), 2);
                    Mainfrm.m.mesaj((vi / KAGITBOYU + 1).ToString() + ". sayfayı yerleştirin ve Tamam a basın");

                    b[0] = 10;
                    // Sends KALEMBASLANGIC + 1 line feed and carriage return pairs to advance the
                    // new sheet before the next grid row.
                    for (int j = 0; j <= KALEMBASLANGIC; j++) { b[0] = 10; b[1] = 13; rp.PrintText(bytestostring(b, 2), 2); }
                }
            }
            // Waits for the printer to finish before closing it.
            rp.WaitUntilPrintEnd();
            rp.Close();
        }
        /// <summary>
        /// Converts the first length bytes one char per byte. Callers pass SAYFABOYUX + 1 for a
        /// full row, 1 for a lone line feed and 2 for a line feed and carriage return pair.
        /// </summary>
        private string bytestostring(byte[] bytes, int length)
        {
            string s = "";
            for (int j = 0; j < length; j++)
            {
                s = s + (char)bytes[j];
            }
            return s;
        }
    }
}
