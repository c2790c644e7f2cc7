/*
 * Fills a character grid with an invoice or a collection receipt, then sends it row by row to a
 * printer through a CFPrinting print engine, on a serial port or over Bluetooth. faturayazdir
 * picks a layout profile from the transaction type and calls the header, line and total fill
 * methods. tahsilatmakbuzdoldur sums the current customer's collection rows by type and lays them
 * out. Each print path runs sayfaayar, sayfabosalt and sayfaayar, fills the grid, sets
 * yazicicomportsecim, and then calls yaziciyagonder. The row data is marked YAZDIRILDI=1 only when
 * yaziciyagonder returns true. The grid state is shared across the class: sayfa, SAYFABOYUX,
 * SAYFABOYUY, KAGITBOYU and KALEMBASLANGIC.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Timers;

using System.Resources;
using CFPrinting;

namespace LorriNo
{
	public partial class faturayazdirfrm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Sends the prepared page grid to the configured printer, one row at a time. It handles
        /// multi-page output by padding to the paper length and reprinting the header rows on each
        /// new sheet. Returns false when the printer choice is cancelled and nothing is printed.
        /// </summary>
        public bool yaziciyagonder()
        {
            
            // The PDIONPRINTER setting skips the grid loop and hands output to bluebirdPrint. It
            // returns true without checking the result, so callers still mark the record printed.
            if (Mainfrm.YAZICIOZELAYAR == "PDIONPRINTER")
            {
                bluebirdPrint();
                return true;
            }
            if (Mainfrm.YAZICIOZELAYAR == "CASIOBLUETOOTH")
            {
                // cv holds the two ids the picker can return, 1 for printer 1 and 2 for printer 2.
                // The two text arrays are filled the same way.
                int[] cv=new int[2];
                cv[0]=1;
                cv[1]=2;
                string[] cv2=new string[2];
                cv2[0]=Mainfrm.param(Mainfrm.YAZICI1BLUETOOTHADRES,2,"/");
                cv2[1]=Mainfrm.param(Mainfrm.YAZICI2BLUETOOTHADRES,2,"/");
                string[] cv3=new string[2];
                cv3[0]=Mainfrm.param(Mainfrm.YAZICI1BLUETOOTHADRES,2,"/");
                cv3[1]=Mainfrm.param(Mainfrm.YAZICI2BLUETOOTHADRES,2,"/");

                // LTM_casio_IT600_bluetoothlistedoldur is called before the picker is shown. The
                // chosen printer is connected after it.
                LORDAVAN.lib.LTM_casio_IT600_bluetoothlistedoldur(); 
                // The user picks one of two configured printers. Field 2 of each "/"-separated
                // setting is what the list shows. A result of 0 means the choice was cancelled,
                // and the method returns false without printing.
                int s = FENLATIA.lib.LTM_idsec(cv, cv2,cv3,1,lang.LANG("Çıktı İçin Yazıcı Seçin"));
                if (s == 0) return false;
                string sa = "";
                // Field 1 of the chosen setting is the address passed to the connect call. If s is
                // neither 1 nor 2, the address stays empty.
                if (s == 1) sa=Mainfrm.param(Mainfrm.YAZICI1BLUETOOTHADRES,1,"/");
                if (s == 2) sa=Mainfrm.param(Mainfrm.YAZICI2BLUETOOTHADRES,1,"/");

                LORDAVAN.lib.LTM_casio_IT600_bluetoothbagla_adres(sa,"");
            }

            // A new engine is created on every call and disposed at the end. Callers set
            // yazicicomportsecim before calling this method, and the port is then taken from
            // comportgetir.
            SDPE = new CFPrinting.SmartDevicePrintEngine();

            SDPE.Port=comportgetir();
            // On a multi-sheet document the user is warned first. Turkish uses the text directly.
            // Other languages go through lang.LANG, with the page count put in place of
            // @SAYFASAYISI.
            if (sayfasayisigetir()>1)
            {
                if (lang.CURRENTLANG == "TUR")
                    Mainfrm.m.mesaj("Dikkat : Bu evrak " + sayfasayisigetir().ToString() + " sayfadan oluşuyor. Diğer sayfaları da hazır bulundurun");
                else
                    FENLATIA.lib.LTM_mesaj(lang.LANG("Dikkat : Bu evrak @SAYFASAYISI sayfadan oluşuyor. Diğer sayfaları da hazır bulundurun").Replace("@SAYFASAYISI", sayfasayisigetir().ToString()));
            }
            // Data holds one grid row plus one extra byte, so a width of 80 gives 81 bytes. Each
            // body and header row is sent at that full length.
            byte[] Data = new byte[SAYFABOYUX + 1];
            // Bytes 1 to 3 get the same three-byte sequence for non-Bluetooth ports and for
            // BTCOMBTU280. The prefix is sent before rows only in those two cases.
            byte[] initbyte=new byte[4];
            if (Mainfrm.BLUETOOTH==false)
            {
                initbyte[1]=0X1B;
                initbyte[2]=0X21;
                initbyte[3]=0X01;
            }
            if (Mainfrm.YAZICIOZELAYAR == "BTCOMBTU280")
            { 
                initbyte[1]=0X1B;
                initbyte[2]=0X21;
                initbyte[3]=0X01;
             }
            // Bluetooth keeps one connection open for the whole job. Non-Bluetooth ports are
            // opened with Init and closed with ClosePort around each row.
            if (Mainfrm.BLUETOOTH==true)
            {
                SDPE.commDevice.Init();
            }
            int i=0;
            // i walks the grid rows from 0 to SAYFABOYUY. The loop also stops early once no later
            // row holds data.
            while (i<SAYFABOYUY)
            {
                string sx="";
                // Each grid character is cast to a byte, so only its low eight bits reach the
                // printer. The last column is then overwritten with a line feed. With a width of
                // 80, indexes 0 to 78 carry text and index 79 ends the line.
                for (int j=0;j<SAYFABOYUX;j++)
                {
                    Data[j]=(byte)sayfa[j,i];
                    sx+=sayfa[j,i];
                }
                Data[SAYFABOYUX-1]=0X0A;

                if (Mainfrm.YAZICIOZELAYAR == "BTCOMBTU280")
                { 
                    Data[SAYFABOYUX-1]=0X0A;
                }
                // On a non-Bluetooth port the port is reopened and the prefix sent before each
                // row.
                if (Mainfrm.BLUETOOTH==false)
                {
                    SDPE.commDevice.Init();
                    SDPE.commDevice.Send(initbyte,4);
                }
                if (Mainfrm.YAZICIOZELAYAR == "BTCOMBTU280")
                {
                    SDPE.commDevice.Send(initbyte,4);
                }

                SDPE.commDevice.Send(Data,SAYFABOYUX+1);
                // A fixed 100 ms pause follows each body row. YAZDIRMABEKLEMEMS adds an extra
                // configurable delay when it is above zero.
                System.Threading.Thread.Sleep(100);		
                if (Mainfrm.YAZDIRMABEKLEMEMS>0)
                {
                    System.Threading.Thread.Sleep(Mainfrm.YAZDIRMABEKLEMEMS);
                }
                // On a non-Bluetooth port each row ends with a carriage return. The port is then
                // closed, and 150 ms pass before the next row reopens it.
                if (Mainfrm.BLUETOOTH==false)
                {
                    SDPE.commDevice.Send((byte)0X0D);
                    SDPE.commDevice.ClosePort();
                    System.Threading.Thread.Sleep(150);		
                }

                // When sonrasindabilgivarmi(i) is false, no later row has content. Line feeds are
                // sent until i reaches a multiple of KAGITBOYU, so the last sheet is fed to its
                // end, and the loop stops. Example: with KAGITBOYU 66 and i 40, 26 feeds are sent
                // and i ends at 66. If i is already a multiple, no feed is sent.
                if (sonrasindabilgivarmi(i)==false)
                {
                    while (i % KAGITBOYU>0)
                    {
                        if (Mainfrm.BLUETOOTH==false)
                        {
                            SDPE.commDevice.Init();
                        }
                        SDPE.commDevice.Send((byte)0X0A);	
                        if (Mainfrm.BLUETOOTH==false)
                        {
                            SDPE.commDevice.ClosePort();
                        }
                        i++;
                    };
                    break;
                }
                // After a row whose index is a positive multiple of KAGITBOYU, three things happen
                // before row i+1: a continuation caption prints, the user is asked to insert the
                // next sheet, and the header area is printed again. With KAGITBOYU 66 this happens
                // after rows 66 and 132.
                if (i % KAGITBOYU==0&&i>0)
                {
                    // The buffer is blanked with spaces (byte 32), a fixed 25-byte caption is
                    // written at its start, and a line feed goes in the last column.
                    for (int j=0;j<SAYFABOYUX;j++)
                    {
                        Data[j]=32;
                    }
                    Data[0]=68;Data[1]=101;Data[2]=118;Data[3]=97;Data[4]=109;Data[5]=105;Data[6]=32;
                    Data[7]=84;Data[8]=97;Data[9]=107;Data[10]=105;Data[11]=112;Data[12]=32;Data[13]=69;
                    Data[14]=100;Data[15]=101;Data[16]=110;Data[17]=32;Data[18]=83;Data[19]=97;Data[20]=121;
                    Data[21]=102;Data[22]=97;Data[23]=100;Data[24]=97;
                    Data[SAYFABOYUX-1]=0X0A;	

                    if (Mainfrm.BLUETOOTH==false)
                    {
                        SDPE.commDevice.Init();
                        SDPE.commDevice.Send(initbyte,4);
                    }

                    // Only the first 29 bytes of the caption row are sent, followed by a single
                    // line feed taken from Data[0].
                    SDPE.commDevice.Send(Data,29);
                    Data[0]=0X0A;
                    SDPE.commDevice.Send(Data,1);
                    if (Mainfrm.YAZDIRMABEKLEMEMS>0)
                    {
                        System.Threading.Thread.Sleep(Mainfrm.YAZDIRMABEKLEMEMS);
                    }
                    if (Mainfrm.BLUETOOTH==false)
                    {
                        SDPE.commDevice.ClosePort();
                    }
                    // The Turkish message names the sheet to insert as i / KAGITBOYU + 1. For
                    // example, i 66 with KAGITBOYU 66 gives sheet 2. Other languages get a message
                    // with no number.
                    if (lang.CURRENTLANG == "TUR")
                        Mainfrm.m.mesaj((i/KAGITBOYU+1).ToString()+". sayfayı yerleştirin ve Tamam a basın");
                    else
                        FENLATIA.lib.LTM_mesaj(lang.LANG("Kağıt yerleştirin ve Tamam a basın"));

                    Data[0]=0X0A;	
                    int f=0;
                    // Grid rows 0 to KALEMBASLANGIC-1 are resent like body rows, so each sheet
                    // starts with the header area. f counts these rows apart from i, and only
                    // YAZDIRMABEKLEMEMS delays them.
                    while (f<KALEMBASLANGIC)
                    {
                        if (Mainfrm.BLUETOOTH==false)
                        {
                            SDPE.commDevice.Init();
                        }
                        for (int j=0;j<SAYFABOYUX;j++)
                        {
                            Data[j]=(byte)sayfa[j,f];
                            sx+=sayfa[j,f];
                        }
                        Data[SAYFABOYUX-1]=0X0A;
                        if (Mainfrm.BLUETOOTH==false)
                        {
                            SDPE.commDevice.Init();
                            SDPE.commDevice.Send(initbyte,4);
                        }

                        if (Mainfrm.YAZICIOZELAYAR == "BTCOMBTU280")
                        {
                            SDPE.commDevice.Send(initbyte,4);
                        }

                        SDPE.commDevice.Send(Data,SAYFABOYUX+1);
                        if (Mainfrm.YAZDIRMABEKLEMEMS>0)
                        {
                            System.Threading.Thread.Sleep(Mainfrm.YAZDIRMABEKLEMEMS);
                        }
                        if (Mainfrm.BLUETOOTH==false)
                {
                            SDPE.commDevice.Send((byte)0X0D);
                            SDPE.commDevice.ClosePort();
                            System.Threading.Thread.Sleep(150);		
                        }
                        if (Mainfrm.BLUETOOTH==false)
                        {
                            SDPE.commDevice.ClosePort();
                        }
                        f++;
                    }
                }
                i++;
            }

            // To finish, a line feed and a form feed (0x0C) are sent and the port is closed. On
            // CASIOBLUETOOTH the link is dropped with LTM_casio_IT600_bluetoothkopar before the
            // engine is disposed.
            if (Mainfrm.BLUETOOTH==false)
            {
                SDPE.commDevice.Init();
            }
            SDPE.commDevice.Send((byte)0X0A,(byte)0X0C);
            SDPE.commDevice.ClosePort();
            if (Mainfrm.YAZICIOZELAYAR == "CASIOBLUETOOTH")
            {
                LORDAVAN.lib.LTM_casio_IT600_bluetoothkopar();
            }

            // The only false result comes from the cancelled picker. Any run that reaches here
            // returns true, whatever the send calls did.
            SDPE.Dispose();
            return true;
        }

        /// <summary>
        /// Prints the invoice for islem row fid. ayartip selects the layout profile that the fill
        /// methods use.
        /// </summary>
        public void faturayazdir(int fid)
        {
            // This flag records a type 5 or 7 transaction in the single-profile path. Port choice
            // 3 is then used even though ayartip is reset to 0.
            bool odemesiniyapilanvirisyeni = false;
            // When IKINCILAYAR is on and CIKTIPROFILSECIMI is 0, the user picks the profile
            // through faturaprofilsecfrm. Otherwise types 5 and 7 map to profile 1 and every other
            // type maps to 0.
            if (Mainfrm.IKINCILAYAR)
            {
                if (Mainfrm.CIKTIPROFILSECIMI == 0)
                {
                    faturaprofilsecfrm z;
                    z = new faturaprofilsecfrm();
                    ayartip = z.sec();
                    z.Dispose();
                }
                else
                {
                    DataTable w;
                    w = CYREVAN.lib.LTM_sqlsorgugetir("SELECT ISLEMTIPI from islem where ID=" + fid.ToString());
                    int gg = -1;
                    if (w.Rows.Count > 0) gg = CYREVAN.lib.LTMFieldN(w, 0, "ISLEMTIPI");
                    if (gg == 5 || gg == 7)
                        ayartip = 1;
                    else ayartip = 0;
                    w.Dispose();
                    // An id with no islem row leaves gg at -1. The method then ends before
                    // anything is filled or printed.
                    if (gg == -1) return;
                }

            }
            else
            {
                DataTable w;
                w = CYREVAN.lib.LTM_sqlsorgugetir("SELECT ISLEMTIPI from islem where ID=" + fid.ToString());
                ayartip = 0;
                int gg = -1;
                if (w.Rows.Count > 0) gg = CYREVAN.lib.LTMFieldN(w, 0, "ISLEMTIPI");
                if (gg == 5 || gg == 7)
                    ayartip = 1;
                else ayartip = 0;
                w.Dispose();
                if (gg == -1) return;
                // Without a second profile the layout always stays 0. Types 5 and 7 still get port
                // choice 3 through the flag.
                if (ayartip==1) odemesiniyapilanvirisyeni = true;
                ayartip = 0;
            }
            
            

            // Only faturaprofilsecfrm.sec can yield -1 here, since the other paths set 0 or 1.
            // That value stops the print.
            if (ayartip==-1) return;
            faturaid=fid;
            // sayfaayar runs both before and after sayfabosalt. The grid is then filled in order:
            // header, lines, then totals.
            sayfaayar();
            sayfabosalt();
            sayfaayar();

            ustbilgileriayarla();
            kalemleriayarla();
            alttoplamlariayarla();
            // Profile 1 uses port choice 3 and profile 0 uses choice 0. The choice is stored
            // before yaziciyagonder sets the engine port from comportgetir.
            if (ayartip==1)
                yazicicomportsecim=3;
            else
                yazicicomportsecim=0;
            if (odemesiniyapilanvirisyeni) yazicicomportsecim=3; 
            // A cancelled printer choice leaves the record unmarked.
            if (yaziciyagonder()==false) return;
            // This is reached only when yaziciyagonder returns true, and it marks just this
            // invoice row.
            CYREVAN.lib.LTM_sqlsorgucalistir("UPDATE islem SET YAZDIRILDI=1 where ID="+fid.ToString());
        }

        /// <summary>
        /// Prints a receipt for the single transaction islemid on port choice 1. After a successful
        /// print, only that row is marked printed.
        /// </summary>
        public void tektahsilatmakbuzyazdir(int islemid)
        {
            sayfaayar();
            sayfabosalt();
            sayfaayar();
            tektahsilatmakbuzdoldur(islemid);
            yazicicomportsecim=1;
            if (yaziciyagonder()==false) return;
            CYREVAN.lib.LTM_sqlsorgucalistir("UPDATE islem SET YAZDIRILDI=1 where ID="+islemid.ToString());
        }

        /// <summary>
        /// Prints a receipt for all collection rows of the current customer, Mainfrm.m.chid. Each
        /// such row is then marked printed with one update.
        /// </summary>
        public void tahsilatmakbuzyazdir()
        {
            sayfaayar();
            sayfabosalt();
            sayfaayar();
            tahsilatmakbuzdoldur();
            yazicicomportsecim=1;
            if (yaziciyagonder()==false) return;
            string sql="UPDATE islem SET YAZDIRILDI=1 ";
            sql+="where (CHID="+Mainfrm.m.chid+") ";
            sql+="and (";
            // These are types below 4 and types 14 to 17. They match the filter used by the query
            // in tahsilatmakbuzdoldur, so the marked rows are the ones summed on the receipt.
            sql+="(ISLEMTIPI<4) or (ISLEMTIPI=14) or (ISLEMTIPI=15) or (ISLEMTIPI=16) or (ISLEMTIPI=17) ";
            sql+=") ";
            CYREVAN.lib.LTM_sqlsorgucalistir(sql);
        }

        
        /// <summary>
        /// Fills the grid with a collection receipt for the current customer. It lays out the
        /// customer fields, the date and time, the totals per type, optional cheque and note lists,
        /// the grand total, the amount in words and optional balance lines.
        /// </summary>
        private void  tahsilatmakbuzdoldur()
        {
            double nakittutar=0;
            double ceksenettutar=0;
            double posuttar=0;
            double senettutar=0;

            double nakittutarcek=0;
            double nakittutarsenet=0;
            double posuttarcek=0;
            double posuttarsenet=0;


            int chid=Mainfrm.m.chid;
            
            //Tahsilatmakbuz Sorgusu

            
				SqlCeCommand chcom =Mainfrm.m.conn.CreateCommand();
				// The LEFT OUTER JOIN keeps rows with no bank, so cash and card rows are still
				// returned. BANKAISIM is null for those rows.
				chcom.CommandText = "Select i.ISLEMTIPI,i.TUTAR,i.CEKSENETNO,i.VADETARIH,b.BANKAISIM ";
            chcom.CommandText += "from islem i LEFT OUTER JOIN bankatanim b on (b.ID=i.BANKAID) where ((i.ISLEMTIPI<4) ";
            chcom.CommandText +=" or (i.ISLEMTIPI=14) or (i.ISLEMTIPI=15) or (i.ISLEMTIPI=16) or (i.ISLEMTIPI=17)) ";
				chcom.CommandText += "and (i.CHID="+chid+")";
				SqlCeDataAdapter chda =new SqlCeDataAdapter(chcom);
				DataSet chds =new DataSet();
				chda.Fill(chds);
            // Type mapping: 0 is cash, 1 is cheque, 2 is promissory note, 3 is card. Types 14 and
            // 15 are cash against a note and a cheque. Types 16 and 17 are card against a note and
            // a cheque. Each amount is rounded to 2 decimals before it is added.
            for (int i=0;i<chds.Tables[0].Rows.Count;i++)
            {
       
                if (Convert.ToInt32(chds.Tables[0].Rows[i]["ISLEMTIPI"])==0)
                    nakittutar+=Mainfrm.bizimround(Convert.ToDouble(chds.Tables[0].Rows[i]["TUTAR"]),2);
                if (Convert.ToInt32(chds.Tables[0].Rows[i]["ISLEMTIPI"]) == 1)
                    ceksenettutar += Mainfrm.bizimround(Convert.ToDouble(chds.Tables[0].Rows[i]["TUTAR"]), 2);
                if (Convert.ToInt32(chds.Tables[0].Rows[i]["ISLEMTIPI"]) == 2)
                    senettutar += Mainfrm.bizimround(Convert.ToDouble(chds.Tables[0].Rows[i]["TUTAR"]), 2);
                if (Convert.ToInt32(chds.Tables[0].Rows[i]["ISLEMTIPI"])==3)
                    posuttar+=Mainfrm.bizimround(Convert.ToDouble(chds.Tables[0].Rows[i]["TUTAR"]),2);
                if (Convert.ToInt32(chds.Tables[0].Rows[i]["ISLEMTIPI"]) == 14)
                    nakittutarsenet += Mainfrm.bizimround(Convert.ToDouble(chds.Tables[0].Rows[i]["TUTAR"]), 2);
                if (Convert.ToInt32(chds.Tables[0].Rows[i]["ISLEMTIPI"]) == 15)
                    nakittutarcek += Mainfrm.bizimround(Convert.ToDouble(chds.Tables[0].Rows[i]["TUTAR"]), 2);
                if (Convert.ToInt32(chds.Tables[0].Rows[i]["ISLEMTIPI"]) == 16)
                    posuttarsenet += Mainfrm.bizimround(Convert.ToDouble(chds.Tables[0].Rows[i]["TUTAR"]), 2);
                if (Convert.ToInt32(chds.Tables[0].Rows[i]["ISLEMTIPI"]) == 17)
                    posuttarcek += Mainfrm.bizimround(Convert.ToDouble(chds.Tables[0].Rows[i]["TUTAR"]), 2);
            }  
	   
            // Each header field prints only when its flag is set, at its configured X and Y.
            if (CHKOD==true) sayfayayerlestir(CHKOD_X,CHKOD_Y,Mainfrm.m.chkod);
            if (CHUNVAN==true) 
            {
                // A title longer than CHUNVANBOY is split across two rows. With CHUNVANBOY 30 and
                // a 45-character title, 30 characters go on CHUNVAN_Y and 15 on the row below. The
                // rest is not cut again.
                if  (Mainfrm.m.chunvan.Length<=CHUNVANBOY)
                    sayfayayerlestir(CHUNVAN_X,CHUNVAN_Y,Mainfrm.m.chunvan);
                else
                {
                    sayfayayerlestir(CHUNVAN_X,CHUNVAN_Y,Mainfrm.m.chunvan.Substring(0,CHUNVANBOY));
                    sayfayayerlestir(CHUNVAN_X,CHUNVAN_Y+1,Mainfrm.m.chunvan.Substring(CHUNVANBOY,Mainfrm.m.chunvan.Length-CHUNVANBOY));

                }
            }
            if (ADRES==true) 			
            {
                // The address is split the same way at ADRESBOY, with the rest of it on row
                // ADRES_Y+1.
                if  (Mainfrm.m.adres.Length<=ADRESBOY)
                    sayfayayerlestir(ADRES_X,ADRES_Y,Mainfrm.m.adres);
                else
                {
                    sayfayayerlestir(ADRES_X,ADRES_Y,Mainfrm.m.adres.Substring(0,ADRESBOY));
                    sayfayayerlestir(ADRES_X,ADRES_Y+1,Mainfrm.m.adres.Substring(ADRESBOY,Mainfrm.m.adres.Length-ADRESBOY));

                }
            }
            if (ILI==true) 				sayfayayerlestir(ILI_X,ILI_Y,Mainfrm.m.ili);
            if (ILCESI==true) 			sayfayayerlestir(ILCESI_X,ILCESI_Y,Mainfrm.m.ilcesi);
            if (VERGIDAIRESI==true) 	sayfayayerlestir(VERGIDAIRESI_X,VERGIDAIRESI_Y,Mainfrm.m.vergidairesi);
            if (VERGINO==true) 			sayfayayerlestir(VERGINO_X,VERGINO_Y,Mainfrm.m.vergino);			
            if (TAPDKNO==true) 			sayfayayerlestir(TAPDKNO_X,TAPDKNO_Y,TAPDKNO_S+Mainfrm.m.tapdkno);			

            if (TARIH==true) sayfayayerlestir(TARIHX,TARIHY,string.Format("{0:dd.MM.yyyy}",DateTime.Now));
            if (SAAT==true) 
            {
                // The hour has no leading zero, while the minutes and seconds come from "mm:ss".
                // At 9:05:07 the text is "9:05:07".
                string chour=DateTime.Now.Hour.ToString();
                string csecond=DateTime.Now.ToString("mm:ss");
                string stime=chour+":"+csecond;
                sayfayayerlestir(SAATX,SAATY,stime);
            }
            if (TAHSILATMETIN1==true) sayfayayerlestir(TAHSILATMETIN1X,TAHSILATMETIN1Y,TAHSILATMETIN1S);
            if (TAHSILATMETIN2==true) sayfayayerlestir(TAHSILATMETIN2X,TAHSILATMETIN2Y,TAHSILATMETIN2S);
            if (TAHSILATMETIN3==true) sayfayayerlestir(TAHSILATMETIN3X,TAHSILATMETIN3Y,TAHSILATMETIN3S);
            if (FIILITARIH==true) sayfayayerlestir(FIILITARIHX,FIILITARIHY,string.Format("{0:dd.MM.yyyy}",DateTime.Now));


            // cekkayacak counts the summary lines so far, and cekbasi counts the listed cheque and
            // note lines. A line's row is KALEMBASLANGIC plus both, so each listed item pushes the
            // later totals down one row.
            int cekbasi=0;
            int cekkayacak=0;
            int gditaraf=0;
            // For program code LZT the main summary moves right. The shift is 50 columns on pages
            // 70 or more wide and 10 columns otherwise. The four split lines and the amount in
            // words are not shifted.
            if (Mainfrm.PROGRAMKOD=="LZT")
            {
                if (SAYFABOYUX>=70) gditaraf=50; else gditaraf=10;
            }



            sayfayayerlestir(1+gditaraf,KALEMBASLANGIC+cekkayacak,"Nakit Tahsilat     :");
            // Amounts use two decimals plus " TL". sayfayaayarliyerlestir places them in an
            // 11-column field starting at column 23.
            sayfayaayarliyerlestir(23+gditaraf,KALEMBASLANGIC+cekkayacak,11,string.Format("{0:0.00}",nakittutar)+" TL");
            cekkayacak++;
            sayfayayerlestir(1+gditaraf,KALEMBASLANGIC+cekkayacak,"Çek Tahsilat       :");
            sayfayaayarliyerlestir(23+gditaraf,KALEMBASLANGIC+cekkayacak,11,string.Format("{0:0.00}",ceksenettutar)+" TL"); 
            // When CEKSENETCALISMASEKLI is above 0, each type 1 row is listed below the cheque
            // total at column 5. The list shows a running number, bank, cheque number, due date as
            // dd.MM.yyyy and amount.
            if (Mainfrm.CEKSENETCALISMASEKLI>0)
            {
                int cn=0;
                for (int i=0;i<chds.Tables[0].Rows.Count;i++)
                {
                    if (CYREVAN.lib.LTMFieldN(chds.Tables[0].Rows[i],"ISLEMTIPI")==1)
                    {
                        cekbasi++;cn++;
                        sayfayayerlestir(5+gditaraf,KALEMBASLANGIC+cekkayacak+cekbasi,cn+")"+CYREVAN.lib.LTMFieldA(chds.Tables[0].Rows[i],"BANKAISIM")+"/"+CYREVAN.lib.LTMFieldA(chds.Tables[0].Rows[i],"CEKSENETNO")+"/"+Convert.ToDateTime(chds.Tables[0].Rows[i]["VADETARIH"]).ToString("dd.MM.yyyy")+"/"+string.Format("{0:0.00}",CYREVAN.lib.LTMFieldF(chds.Tables[0].Rows[i],"TUTAR")));
                    }
                }
            }
            cekkayacak++;

            
            
            sayfayayerlestir(1+gditaraf,KALEMBASLANGIC+cekkayacak+cekbasi,"Senet Tahsilat     :");
            sayfayaayarliyerlestir(23+gditaraf,KALEMBASLANGIC+cekkayacak+cekbasi,11,string.Format("{0:0.00}",senettutar)+" TL"); 
            // Type 2 rows are listed the same way under the note total, but without the bank name.
            if (Mainfrm.CEKSENETCALISMASEKLI>0)
            {
                int cn=0;
            for (int i=0;i<chds.Tables[0].Rows.Count;i++)
                {
                    if (CYREVAN.lib.LTMFieldN(chds.Tables[0].Rows[i],"ISLEMTIPI")==2)
                    {
                        cekbasi++;cn++;
                        sayfayayerlestir(5+gditaraf,KALEMBASLANGIC+2+cekbasi,cn+")"+CYREVAN.lib.LTMFieldA(chds.Tables[0].Rows[i],"CEKSENETNO")+"/"+Convert.ToDateTime(chds.Tables[0].Rows[i]["VADETARIH"]).ToString("dd.MM.yyyy")+"/"+string.Format("{0:0.00}",CYREVAN.lib.LTMFieldF(chds.Tables[0].Rows[i],"TUTAR")));
                    }
                }
            }
            cekkayacak++;
            
            sayfayayerlestir(1+gditaraf,KALEMBASLANGIC+cekkayacak+cekbasi,"Kredi K. Tahsilat  :");
            sayfayaayarliyerlestir(23+gditaraf,KALEMBASLANGIC+cekkayacak+cekbasi,11,string.Format("{0:0.00}",posuttar)+" TL"); 

            // The four split lines print only when at least one split total is positive. Each of
            // them adds one more row.
            if (nakittutarcek>0|posuttarcek>0||nakittutarsenet>0||posuttarsenet>0)
            {
                cekkayacak++;
                sayfayayerlestir(1,KALEMBASLANGIC+cekkayacak+cekbasi,"Nakit(Çeke Karş.)  :");
                sayfayaayarliyerlestir(23,KALEMBASLANGIC+cekkayacak+cekbasi,11,string.Format("{0:0.00}",nakittutarcek)+" TL");
                cekkayacak++;
                sayfayayerlestir(1,KALEMBASLANGIC+cekkayacak+cekbasi,"Pos(Çeke Karşılık) :");
                sayfayaayarliyerlestir(23,KALEMBASLANGIC+cekkayacak+cekbasi,11,string.Format("{0:0.00}",posuttarcek)+" TL");
                cekkayacak++;
                sayfayayerlestir(1,KALEMBASLANGIC+cekkayacak+cekbasi,"Nakit(Senede Karş.):");
                sayfayaayarliyerlestir(23,KALEMBASLANGIC+cekkayacak+cekbasi,11,string.Format("{0:0.00}",nakittutarsenet)+" TL");
                cekkayacak++;
                sayfayayerlestir(1,KALEMBASLANGIC+cekkayacak+cekbasi,"Pos(Senede Karş.)  :");
                sayfayaayarliyerlestir(23,KALEMBASLANGIC+cekkayacak+cekbasi,11,string.Format("{0:0.00}",posuttarsenet)+" TL");
            }
            cekkayacak++;
            sayfayayerlestir(1+gditaraf,KALEMBASLANGIC+cekkayacak+cekbasi,"Toplam Tahsilat    :");
            // The grand total adds all eight sums. rakyazf spells out the same sum two rows below.
            sayfayaayarliyerlestir(23+gditaraf,KALEMBASLANGIC+cekkayacak+cekbasi,11,string.Format("{0:0.00}",nakittutar+ceksenettutar+senettutar+posuttar+nakittutarcek+posuttarcek+nakittutarsenet+posuttarsenet)+" TL");
            cekkayacak+=2;
            sayfayayerlestir(1,KALEMBASLANGIC+cekkayacak+cekbasi,"Yalnız:"+rakyazf(nakittutar+ceksenettutar+senettutar+posuttar+nakittutarcek+posuttarcek+nakittutarsenet+posuttarsenet));
            cekkayacak+=2;
            if (Mainfrm.ALTCARIBAKIYELERI>=2&&(Mainfrm.m.altcari==true||Mainfrm.ALTCARIBAKIYELERI!=2)) //Ana carilerde de yazılacaksa veya bu cari altcariyse
            {
                // yazilinci starts below the amount in words and moves down one row for each
                // balance line printed. cekbasi is added so the block stays below any listed
                // items.
                int yazilinci=KALEMBASLANGIC+cekkayacak;
                if (HARICBAKIYETAHSILAT==true)
                {
                    double bakoncebakiyesi=0;
                    // The balance is made signed: a "B" balance stays positive and an "A" balance
                    // becomes negative. This matches the (Borc) and (Alacak) labels below.
                    double bakiye=Mainfrm.m.bakiye;
                    if (Mainfrm.m.bakiye>0&&Mainfrm.m.borcalacak=="B") bakiye=Mainfrm.m.bakiye;
                    if (Mainfrm.m.bakiye>0&&Mainfrm.m.borcalacak=="A") bakiye=Mainfrm.m.bakiye*-1;
                    if (Mainfrm.m.bakiye==0) bakiye=0;

                    // The previous balance adds this receipt's cash, cheque, note and card totals
                    // back to the signed balance. Example: 100 with "A" gives -100; adding 250
                    // collected gives 150, printed as "150.00 (Borc)".
                    bakoncebakiyesi=bakiye+nakittutar+ceksenettutar+senettutar+posuttar;
                    if (bakoncebakiyesi==0) sayfayayerlestir(STOKKODX,yazilinci+cekbasi,"Önceki Bakiyeniz    : "+string.Format("{0:0.00}",bakoncebakiyesi));
                    if (bakoncebakiyesi<0)  sayfayayerlestir(STOKKODX,yazilinci+cekbasi,"Önceki Bakiyeniz    : "+string.Format("{0:0.00}",bakoncebakiyesi*-1)+" (Alacak)");
                    if (bakoncebakiyesi>0)  sayfayayerlestir(STOKKODX,yazilinci+cekbasi,"Önceki Bakiyeniz    : "+string.Format("{0:0.00}",bakoncebakiyesi)+" (Borc)");
                    yazilinci++;
                }

                if (SIMDIKIBAKIYETAHSILAT==true)
                {
                    sayfayayerlestir(STOKKODX,yazilinci+cekbasi,"Evrak Tutarı        : "+string.Format("{0:0.00}",nakittutar+ceksenettutar+senettutar+posuttar+nakittutarcek+posuttarcek+nakittutarsenet+posuttarsenet));
                    yazilinci++;

                }
                if (SONBAKIYETAHSILAT==true)
                {
                    // The final balance line copies the text of Mainfrm.m.bakiyelabel as it stands
                    // on the main form.
                    sayfayayerlestir(STOKKODX, yazilinci+cekbasi, "Son Hesap Bakiyeniz : " + Mainfrm.m.bakiyelabel.Text);
                    yazilinci++;
                }
                if (SONCEKBAKIYETAHSILAT==true)
                {
                    // The cheque and note balances come from Mainfrm.m and are formatted with two
                    // decimals. Each line moves yazilinci down one row.
                    sayfayayerlestir(STOKKODX, yazilinci + cekbasi, "Son Çek Bakiyeniz   : " + string.Format("{0:0.00}", Mainfrm.m.cekbakiye));
                    yazilinci++;
                }

                if (SONSENETBAKIYETAHSILAT==true)
                {
                    sayfayayerlestir(STOKKODX, yazilinci + cekbasi, "Son Senet Bakiyeniz   : " + string.Format("{0:0.00}", Mainfrm.m.senetbakiye));
                    yazilinci++;
                }

            }




        } 

    }

}
